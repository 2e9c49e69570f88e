/// <summary>
/// A variable info as UserTypeRegistry and HelperMethods use it, with the fields its callers read and set.
/// </summary>
internal class VariableInfo
{
	internal object Conversion;
	internal string DeclaredType;
	internal bool HasConversion;
	internal bool HasDeclaredType;
	internal bool IsResolved;
	internal string Name;
	internal object Reader;
}
