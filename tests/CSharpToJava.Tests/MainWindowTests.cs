using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

// Windows Forms under Mono and the tools' child processes are not to run side by side.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>The program's main window, as Main creates it, driven through its menus.</summary>
public class MainWindowTests : IDisposable
{
	private readonly string dir = Path.Combine(Path.GetTempPath(), "c2j-window-" + Guid.NewGuid().ToString("N"));

	public MainWindowTests() => Directory.CreateDirectory(this.dir);

	public void Dispose() => Directory.Delete(this.dir, true);

	// The window's conversion waits for its worker while it pumps this thread's messages (as on the
	// program's own window thread), so the window gets a Windows Forms context of its own. It is
	// set in the test, not in the constructor, where xUnit's context would wrap it and wait for the
	// worker's end on a thread that no longer pumps.
	/// <summary>The window as Main makes and shows it; its Load sets up the menu and the samples.</summary>
	internal static frmMain Show()
	{
		System.Threading.SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
		Program.MainForm = new frmMain();
		Program.StartUp(new string[0]);
		Program.MainForm.Show();
		return Program.MainForm;
	}

	internal static T Field<T>(object owner, string name) => (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);

	internal static void Click(frmMain window, string menuItem) => Field<ToolStripMenuItem>(Field<ctlMenuAndToolbarControl>(window, "ctlMenuAndToolbar"), menuItem).PerformClick();

	/// <summary>
	/// Answers the first dialog the program shows while the timer runs, and closes any other (an error
	/// message): the timer ticks in the dialogs' own message loops while the program's handler waits
	/// in ShowDialog.
	/// </summary>
	internal static Timer Answer(Action<Form> answer)
	{
		Timer timer = new Timer { Interval = 50 };
		Form answered = null;
		timer.Tick += (sender, e) =>
		{
			Form dialog = Application.OpenForms.Cast<Form>().LastOrDefault(form => form.Modal);
			if (dialog == null || dialog == answered)
				return;
			if (answered != null)
			{
				dialog.Close();
				return;
			}
			// Answered from the loop rather than the tick, so that the timer closes what the answer opens.
			answered = dialog;
			dialog.BeginInvoke(answer, dialog);
		};
		timer.Start();
		return timer;
	}

	/// <summary>
	/// Types into the dialog's focused box and presses its default button (a file dialog, Find); a
	/// dialog that stays open is closed.
	/// </summary>
	internal static void Enter(Form dialog, string text)
	{
		dialog.ActiveControl.Text = text;
		((Button)dialog.AcceptButton).PerformClick();
		if (dialog.Visible)
			dialog.Close();
	}

	private static ctlSnippetConverter Snippet(frmMain window) => Field<ctlSnippetConverter>(window, "ctlSnippet");

	[Fact]
	public void TheMainWindowHasTheSnippetProjectAndFolderTabs()
	{
		using (var window = new frmMain())
		{
			Assert.Equal(new[] { "Snippet", "Project", "Folder" }, window.tabControl.TabPages.Cast<TabPage>().Select(tab => tab.Text));
		}
	}

	[Fact]
	public void TheSnippetTabConvertsItsSourceIntoJava()
	{
		System.Threading.SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
		using (var window = new frmMain())
		{
			Program.MainForm = window;
			window._g704 = "public class Counter\n{\n    private List<string> names = new List<string>();\n    public int Count() { return names.Count; }\n}";
			window.ConvertSnippet();
			Assert.Contains("private ArrayList<String> names = new ArrayList<String>();", window.Copyright_LorriVik_g705);
			Assert.Contains("return names.size();", window.Copyright_LorriVik_g705);
		}
	}

	[Fact]
	public void ASampleChosenFromTheSamplesMenuFillsTheSourceAndIsConverted()
	{
		using (frmMain window = Show())
		{
			Field<ToolStripMenuItem>(Snippet(window), "mnuSamples").DropDownItems.Cast<ToolStripItem>().First(item => item.Text == "Collections").PerformClick();
			Assert.Contains("List<int> myList = new List<int>();", window._g704);
			Assert.Contains("ArrayList<Integer> myList = new ArrayList<Integer>();", window.Copyright_LorriVik_g705);
		}
	}

	[Fact]
	public void InsertFileFillsTheSourceAndSaveWritesTheConvertedCodeToTheFileChosen()
	{
		string codeFile = Path.Combine(this.dir, "Square.cs");
		string javaFile = Path.Combine(this.dir, "Square.java");
		File.WriteAllText(codeFile, "class Square {}");
		using (frmMain window = Show())
		{
			using (Answer(dialog => Enter(dialog, codeFile)))
				Click(window, "mnuInsertFile");
			Assert.Equal("class Square {}", window._g704);

			window.Copyright_LorriVik_g705 = "public class Square {}";
			using (Answer(dialog => Enter(dialog, javaFile)))
				Click(window, "mnuSave");
			Assert.Equal("public class Square {}", File.ReadAllText(javaFile));
		}
	}

	[Fact]
	public void FindSelectsTheTermAndFindAgainItsNextPlace()
	{
		using (frmMain window = Show())
		{
			window.Copyright_LorriVik_g705 = "x = size; y = size;";
			using (Answer(dialog => Enter(dialog, "size")))
				Click(window, "mnuFind");
			RichTextBox converted = Snippet(window).txtTargetCodeRichTextBox;
			Assert.Equal(4, converted.SelectionStart);

			Click(window, "mnuFindAgain");
			Assert.Equal(14, converted.SelectionStart);
		}
	}

	[Fact]
	public void ASnippetOverTheDemoEditionsLineLimitShowsTheLimitDialogInsteadOfConverting()
	{
		int limit = LicenseState.DemoSnippetLineLimit;
		using (frmMain window = Show())
		{
			window._g704 = string.Join("\n", Enumerable.Repeat("int x;", limit + 1));
			string message = null;
			using (Answer(dialog => { message = Field<Label>(dialog, "lblMessage").Text; dialog.Close(); }))
				Click(window, "mnuConvertSnippet");
			Assert.Contains("more than " + limit + " lines", message);
			Assert.Equal("", window.Copyright_LorriVik_g705);
		}
	}

	[Fact]
	public void AFolderConversionIsAddedToTheHistoryWhichRemoveAndClearEmpty()
	{
		string source = Path.Combine(this.dir, "src");
		Directory.CreateDirectory(source);
		File.WriteAllText(Path.Combine(source, "A.cs"), "class A {}");
		using (frmMain window = Show())
		{
			window.tabControl.SelectedTab = window.tabFolder;
			Field<ctlBrowseConvertProgress>(window, "ctlFolderConvert").SourcePath = source;
			Field<ctlBrowseConvertProgress>(window, "ctlFolderConvert").TargetPath = Path.Combine(this.dir, "out");
			CtlHistoryList history = Field<CtlHistoryList>(window, "ctlFolderHistory");
			ListView list = Field<ListView>(history, "lsvHistory");

			using (Answer(summary => summary.Close()))
				Click(window, "mnuConvertFolder");
			ListViewItem item = list.Items.Cast<ListViewItem>().Single(entry => entry.Text == source);

			item.Selected = true;
			Field<ToolStripMenuItem>(history, "mnuDeleteFromList").PerformClick();
			Assert.DoesNotContain(list.Items.Cast<ListViewItem>(), entry => entry.Text == source);

			using (Answer(summary => summary.Close()))
				Click(window, "mnuConvertFolder");
			Field<ToolStripMenuItem>(history, "mnuClearEntireList").PerformClick();
			Assert.Empty(list.Items);
		}
	}

	[Fact]
	public void EditClearEmptiesBothSnippetPanes()
	{
		using (frmMain window = Show())
		{
			window._g704 = "int x;";
			window.Copyright_LorriVik_g705 = "int x;";
			Click(window, "mnuClear");
			Assert.Equal("", window._g704 + window.Copyright_LorriVik_g705);
		}
	}

	[Fact]
	public void FileExitSavesTheWindowsPlaceWhichTheNextStartRestores()
	{
		// A place other than the one saved before, so that only this Exit can have saved it.
		Rectangle place = new Rectangle(TorbeLio.GetUserValue("Main Window Left", "") == "30" ? 40 : 30, 20, 500, 400);
		using (frmMain window = Show())
		{
			window.Bounds = place;
			Click(window, "mnuExit");
		}

		// The next start reads the settings file that Exit saved.
		TorbeLio.LoadFromPath((string)typeof(TorbeLio).GetField("storagePath", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null));
		using (frmMain window = Show())
			Assert.Equal(place, window.Bounds);
	}
}
