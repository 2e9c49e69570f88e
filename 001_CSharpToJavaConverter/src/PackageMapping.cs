/// <summary>
/// A package mapping as RegularExpressionsHelper uses it, with the fields its callers read and set.
/// </summary>
internal class PackageMapping
{
	internal string TypeName;
	internal string TypeParameters;
	internal string FullTypeName;
	internal bool Value3;
	internal AccessOptions AccessOptions;
	internal bool IsNested;
	internal ConverterOptions Options;
	internal bool IsActive;

	internal PackageMapping(string typeName, string typeParameters, string fullTypeName, bool value3, AccessOptions accessOptions, bool isNested, ConverterOptions options)
	{
		TypeName = typeName;
		TypeParameters = typeParameters;
		FullTypeName = fullTypeName;
		Value3 = value3;
		AccessOptions = accessOptions;
		IsNested = isNested;
		Options = options;
	}
}
