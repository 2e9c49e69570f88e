/// <summary>
/// The menu and toolbar's (version A) names of the edition, the build dates, the cancel flag, the
/// web pages and the main window; each member calls the holder (LicenseState, App, WebSiteHelper,
/// Program). Only the direct-download choice had no holder: nothing sets it, so the new-build button
/// of a paid edition opens the update page.
/// </summary>
internal static class dorbevo_Tools
{
	internal static bool blnDirectDownload;

	internal static Edition Edition => LicenseState.Edition;
	internal static string strLatestBuildDate => LicenseState.LatestBuildDate;
	internal static string strCurrentBuildDate => LicenseState.CurrentVersion;
	internal static bool blnCancelConversion { get => App.CancelRequested; set => App.CancelRequested = value; }
	internal static string strUpdateLocation => WebSiteHelper.FreeEditionsUrl;
	internal static string strWebLocation => WebSiteHelper.UpdateInfoUrl;
	internal static string strWebsiteLocation => WebSiteHelper.BaseUrl;
	internal static string strVBNetProLocation => WebSiteHelper.OrderUrl;
	internal static frmMain frmThis => Program.MainForm;
	internal static void CheckWebForNewBuild(bool showIfCurrent) => LicenseState.ShowRegistrationInfo();
	internal static void ApplyUpdatedSettings(frmMain mainForm) => mainForm.RefreshSettings();
}
