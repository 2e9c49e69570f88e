/// <summary>
/// Another name of LicenseState's edition and its update and registration dialog.
/// </summary>
internal static class ProgramInfo
{
	internal static Edition Edition => LicenseState.Edition;
	internal static void CheckForUpdates() => LicenseState.ShowRegistrationInfo();
}
