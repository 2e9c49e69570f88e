/// <summary>
/// A method access adjuster as RegularExpressionsHelper uses it, with the fields its callers read and set.
/// </summary>
internal class MethodAccessAdjuster
{
	internal string MethodAccess;
	internal string TypeAccess;
	internal string FieldAccess;
	internal bool ChangesAccess;
	internal bool IsActive;

	internal MethodAccessAdjuster(string methodAccess, string typeAccess, string fieldAccess)
	{
		MethodAccess = methodAccess;
		TypeAccess = typeAccess;
		FieldAccess = fieldAccess;
	}
}
