// The pages and the registration the update dialog (UpdateAndUpgradeForm) offers: the free edition
// and latest build pages are WebSiteHelper's, the rest LicenseState's.
internal static partial class ProductInfo
{
	internal static string FreeEditionUrl => WebSiteHelper.FreeEditionsUrl;
	internal static string LatestBuildUrl => WebSiteHelper.UpdateInfoUrl;
	internal static long BuildDateTicks => LicenseState.BuildDateTicks;
	internal static void ApplyRegistrationCode(string code, bool showInfo) => LicenseState.ApplyRegistrationCode(code, showInfo);
}
