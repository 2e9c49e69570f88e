/// <summary>
/// A frm manual key setup as frmUpdateAndUpgrade uses it, with the fields its callers read and set.
/// </summary>
internal class frmManualKeySetup
{
	internal frmUpdateAndUpgrade This;
	internal bool Value1;
	internal out bool ProductKeyWasConfirmed;
	internal out string ProductKeyFilePath;

	internal frmManualKeySetup(frmUpdateAndUpgrade this, bool value1, out bool productKeyWasConfirmed, out string productKeyFilePath)
	{
		This = this;
		Value1 = value1;
		ProductKeyWasConfirmed = productKeyWasConfirmed;
		ProductKeyFilePath = productKeyFilePath;
	}
}
