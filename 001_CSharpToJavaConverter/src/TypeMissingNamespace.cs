using System.Collections.Generic;

/// <summary>
/// A type missing namespace as ProjectTypes uses it, with the fields its callers read and set.
/// </summary>
internal class TypeMissingNamespace
{
	internal string ShortTypeName;
	internal string UsingPart;
	internal object Value2;
	internal string NamespaceOrParentType;
	internal List<TypeConversion> TypesToConvert;

	internal TypeMissingNamespace(string shortTypeName, string usingPart, object value2)
	{
		ShortTypeName = shortTypeName;
		UsingPart = usingPart;
		Value2 = value2;
	}
}
