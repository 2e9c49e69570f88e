/// <summary>
/// Describes one named, typed entry such as a parameter, with its type text, generic context,
/// optional mapped name and, when its type is a delegate, the matching DelegateData.
/// </summary>
internal class IdentifierTypeTypeName
{
	internal string Identifier;
	internal bool IsAnonymous;
	internal bool Ambiguous;
	internal bool HasMappedName;
	internal string MappedName;
	internal string TypeName;
	internal string TypeNamesAndDataTypes;
	internal string ContainingGenerics;
	internal int TypeParameters;
	internal int ContainingParents;
	internal DelegateData DelegateData;


	internal IdentifierTypeTypeName(string identifier, bool isAnonymous, bool ambiguous, string mappedName, string typeName, string typeNamesAndDataTypes, string containingGenerics, int typeParameters, int containingParents, DelegateData delegateData)
	{
		Identifier = identifier;
		IsAnonymous = isAnonymous;
		Ambiguous = ambiguous;
		MappedName = mappedName;
		// mappedName must not be null; an empty string means there is no mapped name, so
		// HasMappedName is false.
		HasMappedName = mappedName.Length > 0;
		TypeName = typeName;
		TypeNamesAndDataTypes = typeNamesAndDataTypes;
		ContainingGenerics = containingGenerics;
		TypeParameters = typeParameters;
		ContainingParents = containingParents;
		DelegateData = delegateData;
	}
}
