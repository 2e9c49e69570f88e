/// <summary>
/// Another name of the program-wide flags: converting (UserSettings), cancelled (App) and whether
/// the conversion runs on the calling thread (the command line, LicenseState).
/// </summary>
internal static class AppVar
{
	internal static bool ConversionInProgress { get => UserSettings.IsConverting; set => UserSettings.IsConverting = value; }
	internal static bool ConversionCancelledFlag { get => App.CancelRequested; set => App.CancelRequested = value; }
	internal static bool RunSynchronously => LicenseState.IsCommandLine;
}
