/// <summary>
/// A dot net interface as CommentConversionProcess uses it, with the fields its callers read and set.
/// </summary>
internal class DotNetInterface
{
	internal string TypeName;
	internal string TypeFullName;
	internal int TypeGenericParameters;

	internal DotNetInterface(string typeName, string typeFullName, int typeGenericParameters)
	{
		TypeName = typeName;
		TypeFullName = typeFullName;
		TypeGenericParameters = typeGenericParameters;
	}
}
