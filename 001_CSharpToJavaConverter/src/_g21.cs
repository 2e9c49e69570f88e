/// <summary>
/// The program state under the name the type scans (_g272.cs) use: _g28 the command-line run,
/// Copyright_LorriVik_g25 the cancel request (AppUI.IsCommandLine and App.IsCancelled, as the
/// readable scan names them). Each member reads the existing one.
/// </summary>
internal static class _g21
{
	internal static bool _g28 => AppUI.IsCommandLine;
	internal static bool Copyright_LorriVik_g25 => App.IsCancelled;
}
