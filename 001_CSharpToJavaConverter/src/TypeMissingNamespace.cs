using System.Collections.Generic;

/// <summary>
/// A type missing namespace as ProjectTypes uses it: the namespace or parent type that qualifies
/// the members, the using part (the type arguments) written after it, and the member mappings of
/// the type (MemberMappingsMap.GetMemberMappings) whose names are to be qualified.
/// </summary>
internal class TypeMissingNamespace
{
	internal string UsingPart;
	internal string NamespaceOrParentType;
	internal List<MemberMappings> TypesToConvert;

	internal TypeMissingNamespace(string namespaceOrParentType, string usingPart, List<MemberMappings> typesToConvert)
	{
		NamespaceOrParentType = namespaceOrParentType;
		UsingPart = usingPart;
		TypesToConvert = typesToConvert;
	}
}
