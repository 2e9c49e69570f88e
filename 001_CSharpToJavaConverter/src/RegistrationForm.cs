/// <summary>
/// A registration form as z_a4, UpdateAndUpgradeForm use it, with the fields its callers read and set.
/// </summary>
internal class RegistrationForm
{
	internal Windows.Forms.Form MyParentForm;
	internal string ProductName;
	internal long MBuildTicks;
	internal string MRegistrationString;
	internal string DisplayString;
	internal string DisplaybuttonString;
	internal bool Value0;
	internal out bool Ok;
	internal out string NewCode;

	internal RegistrationForm(Windows.Forms.Form myParentForm, string productName, long mBuildTicks, string mRegistrationString, string displayString, string displaybuttonString)
	{
		MyParentForm = myParentForm;
		ProductName = productName;
		MBuildTicks = mBuildTicks;
		MRegistrationString = mRegistrationString;
		DisplayString = displayString;
		DisplaybuttonString = displaybuttonString;
	}

	internal RegistrationForm(bool value0, out bool ok, out string newCode)
	{
		Value0 = value0;
		Ok = ok;
		NewCode = newCode;
	}
}
