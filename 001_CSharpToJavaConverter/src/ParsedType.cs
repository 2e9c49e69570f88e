/// <summary>
/// A parsed type as Info.2 uses it, with the fields its callers read and set.
/// </summary>
internal class ParsedType
{
	internal string TypeText;
	internal string TypeNamespace;
	internal string TypeArguments;
	internal bool Value3;
	internal TypeContext Context;
	internal bool IsNullable;
	internal OperatorPrecedence None;

	internal ParsedType(string typeText, string typeNamespace, string typeArguments, bool value3, TypeContext context, bool isNullable, OperatorPrecedence none)
	{
		TypeText = typeText;
		TypeNamespace = typeNamespace;
		TypeArguments = typeArguments;
		Value3 = value3;
		Context = context;
		IsNullable = isNullable;
		None = none;
	}
}
