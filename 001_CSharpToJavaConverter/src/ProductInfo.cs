/// <summary>
/// Another name of LicenseState's edition and build dates, used by the splash and update forms.
/// </summary>
internal static partial class ProductInfo
{
	internal static Edition Edition => LicenseState.Edition;
	internal static string BuildDate => LicenseState.CurrentVersion;
	internal static string LatestBuildDate => LicenseState.LatestBuildDate;
}
