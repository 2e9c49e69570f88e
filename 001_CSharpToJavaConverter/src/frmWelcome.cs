/// <summary>
/// A frm welcome as ctlMenuAndToolbarControl uses it, with the fields its callers read and set.
/// </summary>
internal class frmWelcome
{
	internal object FrmThis;
	internal bool Value1;
	internal object StrAppDataFolder;

	internal frmWelcome(object frmThis, bool value1, object strAppDataFolder)
	{
		FrmThis = frmThis;
		Value1 = value1;
		StrAppDataFolder = strAppDataFolder;
	}
}
