/// <summary>
/// A _g build's name of LicenseState, as AssemblyInfoHelper and AssemblyReference use it (the same
/// members _a17 names in the _a build: _g29 IsCommandLine, _g31 ShowMessage, Copyright_LorriVik_g35
/// FrameworkDirectory, _g37 IsClr4), with _g23 the conversion's cancel flag (App).
/// </summary>
internal static class _g22
{
	internal static bool _g23 => App.CancelRequested;
	internal static bool _g29 => LicenseState.IsCommandLine;
	internal static void _g31(string message) => LicenseState.ShowMessage(message);
	internal static string Copyright_LorriVik_g35 => LicenseState.FrameworkDirectory;
	internal static bool _g37 => LicenseState.IsClr4;
}
