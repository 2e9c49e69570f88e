/// <summary>
/// A frm reg code as frmUpdateAndUpgrade uses it, with the fields its callers read and set.
/// </summary>
internal class frmRegCode
{
	internal bool Value0;
	internal out bool OKayPushed;
	internal out string RegCode;

	internal frmRegCode(bool value0, out bool oKayPushed, out string regCode)
	{
		Value0 = value0;
		OKayPushed = oKayPushed;
		RegCode = regCode;
	}
}
