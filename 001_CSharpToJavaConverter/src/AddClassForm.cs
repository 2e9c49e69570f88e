using System.Collections.Generic;

/// <summary>
/// A add class form as MemberReplacementHandler uses it, with the fields its callers read and set.
/// </summary>
internal class AddClassForm
{
	internal Windows.Forms.Form MainForm;
	internal List<string> MemberReplacementKeys;
	internal out bool FullClassFlag;
	internal string CurrentFullClass;
	internal string CurrentClassName;
	internal out string FullClassName;
	internal out string ClassName;

	internal AddClassForm(Windows.Forms.Form mainForm, List<string> memberReplacementKeys, out bool fullClassFlag, string currentFullClass, string currentClassName, out string fullClassName, out string className)
	{
		MainForm = mainForm;
		MemberReplacementKeys = memberReplacementKeys;
		FullClassFlag = fullClassFlag;
		CurrentFullClass = currentFullClass;
		CurrentClassName = currentClassName;
		FullClassName = fullClassName;
		ClassName = className;
	}
}
