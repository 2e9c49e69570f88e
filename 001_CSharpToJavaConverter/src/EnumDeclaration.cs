/// <summary>
/// An enum declaration as SyntaxTree.vb and TargetSnippets use it, with the fields its callers read and set.
/// </summary>
internal class EnumDeclaration
{
	internal bool AllowsUndefinedValues;
	internal bool HasExplicitValues;
	internal bool IsSynchronized;
	internal string Name;
	internal string UnderlyingType;
}
