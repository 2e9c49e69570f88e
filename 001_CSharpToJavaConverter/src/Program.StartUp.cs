using System.Collections.Generic;

/// <summary>
/// The start-up between making the main window and showing it: the registration settles the
/// edition before the window gets its title, and the arguments of a command line are converted
/// without the window.
/// </summary>
internal static partial class Program
{
	internal static void StartUp(string[] args)
	{
		// The build's date is the date its build wrote the program's file.
		LicenseState.CurrentVersion = System.IO.File.GetLastWriteTime(typeof(Program).Assembly.Location).ToShortDateString();
		// Without a valid registration the edition stays the free one, with its limits.
		if (LicenseState.LoadRegistration())
			LicenseState.Edition = Edition.StandardEdition;
		LicenseState.MainForm = MainForm;

		if (args.Length > 0)
		{
			RunningFromCommandLine = true;
			AppUI.IsCommandLine = true;
			ProjectConverter.RunCommandLine(args, new List<string>(), new List<string>(), false);
			// A project given alone turns the command line off, so the window opens with it.
			RunningFromCommandLine = AppUI.IsCommandLine;
			if (RunningFromCommandLine)
			{
				// No window closes to save them, so the history of the run is saved here.
				TorbeLio.SaveToStoragePath();
				return;
			}
		}

		WindowSettings.RestoreMainWindow(MainForm);
	}
}
