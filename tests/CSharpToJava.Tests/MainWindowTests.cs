using System.Linq;
using System.Windows.Forms;
using Xunit;

// Windows Forms under Mono and the tools' child processes are not to run side by side.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>The program's main window, as Main creates it.</summary>
public class MainWindowTests
{
	// The window's conversion waits for its worker while it pumps this thread's messages (as on the
	// program's own window thread), so each test gets a Windows Forms context of its own.
	public MainWindowTests() => System.Threading.SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());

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
		using (var window = new frmMain())
		{
			Program.MainForm = window;
			window._g704 = "public class Counter\n{\n    private List<string> names = new List<string>();\n    public int Count() { return names.Count; }\n}";
			window.ConvertSnippet();
			Assert.Contains("private ArrayList<String> names = new ArrayList<String>();", window.Copyright_LorriVik_g705);
			Assert.Contains("return names.size();", window.Copyright_LorriVik_g705);
		}
	}
}
