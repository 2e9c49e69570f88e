using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

/// <summary>The settings store (TorbeLio) and the licence's line limit.</summary>
public class SettingsAndLicenceTests
{
	[Fact]
	public void ASettingWrittenThroughTorbeLioIsReadBack()
	{
		TorbeLio.SetUserValue("Settings test", "written");
		Assert.Equal("written", TorbeLio.GetUserValue("Settings test", "missing"));

		TorbeLio.RemoveUserSetting("Settings test");
		Assert.Equal("missing", TorbeLio.GetUserValue("Settings test", "missing"));
	}

	[Fact]
	public void AboutShowsTheEditionAndTheBuildDate()
	{
		using (var window = new frmMain())
		{
			Program.MainForm = window;
			Program.StartUp(new string[0]);
			// The about box is modal; a timer on its message loop reads and closes it.
			string shown = "";
			var timer = new System.Windows.Forms.Timer { Interval = 100 };
			timer.Tick += (sender, e) =>
			{
				foreach (Form about in Application.OpenForms.OfType<SplashForm>().ToList())
				{
					timer.Stop();
					shown = Texts(about);
					about.Close();
				}
			};
			timer.Start();
			Item(window, "mnuAbout").PerformClick();

			Assert.Contains("Build date: " + File.GetLastWriteTime(typeof(Program).Assembly.Location).ToShortDateString(), shown);
			Assert.Contains("This is the Free Edition of C# to Java Converter", shown);
		}
	}

	[Fact]
	public void TheNewBuildButtonShowsWhenTheSupportPageNamesALaterBuild()
	{
		using (SupportPage.Start(48023, "2030-03-01"))
		using (var window = new frmMain())
		{
			ToolStripItem newBuild = Item(window, "tbNewBuild");
			var toolbar = (ctlMenuAndToolbarControl)newBuild.Owner.Parent;
			LicenseState.CurrentVersion = new DateTime(2030, 2, 28).ToShortDateString();
			toolbar.SetupMenuAndToolbar();
			Assert.True(newBuild.Available);

			LicenseState.CurrentVersion = new DateTime(2030, 3, 1).ToShortDateString();
			toolbar.SetupMenuAndToolbar();
			Assert.False(newBuild.Available);
		}
	}

	private static string Texts(Control control) => control.Text + "\n" + string.Join("\n", control.Controls.Cast<Control>().Select(Texts));

	// A menu or toolbar item of the window by its name, its drop-downs included.
	private static ToolStripItem Item(Control control, string name) =>
		Items((control as ToolStrip)?.Items).Concat(control.Controls.Cast<Control>().Select(child => Item(child, name))).FirstOrDefault(item => item?.Name == name);

	private static IEnumerable<ToolStripItem> Items(ToolStripItemCollection items) =>
		items == null ? Enumerable.Empty<ToolStripItem>() : items.Cast<ToolStripItem>().SelectMany(item => new[] { item }.Concat(Items((item as ToolStripDropDownItem)?.DropDownItems)));
}
