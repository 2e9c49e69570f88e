using System;
using System.IO;
using Xunit;

/// <summary>The settings store (TorbeLio), through the main window's File menu.</summary>
public class SettingsAndLicenceTests
{
	[Fact]
	public void FileImportRestoresASettingChangedSinceFileExport()
	{
		string backup = Path.Combine(Path.GetTempPath(), "c2j-backup-" + Guid.NewGuid().ToString("N") + ".tangible");
		string original = JavaTargetOptions.PackageNameIfNoNamespace;
		using (frmMain window = MainWindowTests.Show())
		{
			JavaTargetOptions.PackageNameIfNoNamespace = "exported";
			using (MainWindowTests.Answer(dialog => MainWindowTests.Enter(dialog, backup)))
				MainWindowTests.Click(window, "mnuExportSettingsToBackupFile");

			JavaTargetOptions.PackageNameIfNoNamespace = "changed";
			using (MainWindowTests.Answer(dialog => MainWindowTests.Enter(dialog, backup)))
				MainWindowTests.Click(window, "mnuImportSettingsFromBackupFile");
			string imported = JavaTargetOptions.PackageNameIfNoNamespace;
			JavaTargetOptions.PackageNameIfNoNamespace = original;
			File.Delete(backup);
			Assert.Equal("exported", imported);
		}
	}
}
