/// <summary>
/// A CS variable as JavaHelperFunctions uses it, with the fields its callers read and set.
/// </summary>
internal class CSVariable
{
	internal bool IsStatic;
	internal string Name;
	internal object TypeInfo;
}
