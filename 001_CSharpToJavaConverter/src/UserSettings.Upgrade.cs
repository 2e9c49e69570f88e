using System;

// The update dialog's "Don't show this notification again" choice (UpdateAndUpgradeForm, which
// calls this class UserOptions), kept like the other settings: read at once, saved when set.
static partial class UserSettings
{
	const string BypassUpgradeNotificationKey = "Bypass Upgrade Notification";

	internal static bool BypassUpgradeNotification
	{
		get { return Convert.ToBoolean(TorbeLio.GetUserValue(BypassUpgradeNotificationKey, "false")); }
		set { TorbeLio.SetUserValue(BypassUpgradeNotificationKey, value.ToString().ToLower()); }
	}
}
