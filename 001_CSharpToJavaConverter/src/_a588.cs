using System.Windows.Forms;

/// <summary>
/// The _a build's name of the update and registration dialog, opened by
/// LicenseState.ShowRegistrationInfo: it is UpdateAndUpgradeForm showing the product's update page
/// and the registration code, with no upgrade notice and no bypass option.
/// </summary>
internal class _a588 : UpdateAndUpgradeForm
{
	internal _a588(Form owner, string productName, long registrationTicks, string registrationCode, string updateUrl, string upgradeUrl)
		: base(owner, productName, false, registrationCode, updateUrl, false)
	{
	}
}
