/// <summary>
/// MemberMappingsMap under the name the type scans (_g272.cs) use for it; each member calls the
/// existing one. Pass 0 records each type (_g1348) and the static members of its headers (_g1349);
/// the BaseClasses pass gives a type the entries of its base class (_g1347).
/// </summary>
internal static class Copyright_LorriVik_g1345
{
	internal static void _g1347(string typeName, string baseClass) => MemberMappingsMap.CopyBaseClassMappings(typeName, baseClass);
	internal static void _g1348(string typeName, bool isPublic) => MemberMappingsMap.AddClass(typeName, isPublic);
	internal static void _g1349(string name, string typeName, bool belongsToComName, bool isDefaultString, bool isDefaultMember, int variableArityParameterCount, int parameterCount, bool isClassName, bool isStatic) => MemberMappingsMap.AddMapping(name, typeName, belongsToComName, isDefaultString, isDefaultMember, variableArityParameterCount, parameterCount, isClassName, isStatic);
}
