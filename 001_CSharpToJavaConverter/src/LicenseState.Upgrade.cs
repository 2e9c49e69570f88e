// What the update dialog (UpdateAndUpgradeForm) asks of the licence: the build date, and the
// registration of a new code entered after ordering an upgrade.
static partial class LicenseState
{
	internal static long BuildDateTicks => buildDateTicks;

	/// <summary>
	/// The code as entered is registered like a stored one (with no detail); Register checks it,
	/// stores it when valid and keeps the old code when not.
	/// </summary>
	internal static void ApplyRegistrationCode(string enteredCode, bool showInfo)
	{
		Register(enteredCode.Trim(), "", showInfo);
	}
}
