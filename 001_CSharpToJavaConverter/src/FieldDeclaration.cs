/// <summary>
/// A field declaration as DelegateManager uses it, with the fields its callers read and set.
/// </summary>
internal class FieldDeclaration
{
	internal object DelegateInfo;
	internal bool IsInitialized;
	internal bool IsProtected;
	internal bool IsStatic;
	internal string Modifiers;
	internal string Name;
	internal int ParameterCount;
	internal object Parameters;
	internal int TypeIndex;
}
