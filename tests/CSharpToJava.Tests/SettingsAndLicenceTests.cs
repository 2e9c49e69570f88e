/*
 * Tests the main window's settings backup export and import, the About dialog's text, and the
 * toolbar's new-build button. Each test drives a menu item by name through the MainWindowTests
 * helpers. A dialog that a click opens is handled by a callback registered before that click.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

/// <summary>The settings store (TorbeLio) through the main window's File menu; the build date and the update check.</summary>
public class SettingsAndLicenceTests
{
	[Fact]
	public void FileImportRestoresASettingChangedSinceFileExport()
	{
		// A fresh GUID keeps each run's backup file apart from others in the temp folder.
		string backup = Path.Combine(Path.GetTempPath(), "c2j-backup-" + Guid.NewGuid().ToString("N") + ".tangible");
		string original = JavaTargetOptions.PackageNameIfNoNamespace;
		using (frmMain window = MainWindowTests.Show())
		{
			JavaTargetOptions.PackageNameIfNoNamespace = "exported";
			using (MainWindowTests.Answer(dialog => MainWindowTests.Enter(dialog, backup)))
				MainWindowTests.Click(window, "mnuExportSettingsToBackupFile");

			// Changing the value after export lets the assertion tell an import apart from an
			// untouched setting.
			JavaTargetOptions.PackageNameIfNoNamespace = "changed";
			using (MainWindowTests.Answer(dialog => MainWindowTests.Enter(dialog, backup)))
				MainWindowTests.Click(window, "mnuImportSettingsFromBackupFile");
			string imported = JavaTargetOptions.PackageNameIfNoNamespace;
			// The shared option is restored and the file deleted before asserting, so a failed
			// assertion leaves neither behind.
			JavaTargetOptions.PackageNameIfNoNamespace = original;
			File.Delete(backup);
			Assert.Equal("exported", imported);
		}
	}

	[Fact]
	public void AboutShowsTheEditionAndTheBuildDate()
	{
		using (frmMain window = MainWindowTests.Show())
		{
			string shown = "";
			// The callback gathers every text in the About dialog and then closes it.
			using (MainWindowTests.Answer(about => { shown = Texts(about); about.Close(); }))
				MainWindowTests.Click(window, "mnuAbout");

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
			var toolbar = MainWindowTests.Field<ctlMenuAndToolbarControl>(window, "ctlMenuAndToolbar");
			ToolStripItem newBuild = MainWindowTests.Field<ToolStripItem>(toolbar, "tbNewBuild");
			// 2030-02-28 is one day before the page's 2030-03-01, so the button shows; the same
			// date hides it.
			LicenseState.CurrentVersion = new DateTime(2030, 2, 28).ToShortDateString();
			toolbar.SetupMenuAndToolbar();
			Assert.True(newBuild.Available);

			LicenseState.CurrentVersion = new DateTime(2030, 3, 1).ToShortDateString();
			toolbar.SetupMenuAndToolbar();
			Assert.False(newBuild.Available);
		}
	}

	/// <summary>
	/// Walks the control tree depth-first, joining each control's text with newlines.
	/// </summary>
	private static string Texts(Control control) => control.Text + "\n" + string.Join("\n", control.Controls.Cast<Control>().Select(Texts));
}
