using System.Collections.Generic;

/// <summary>
/// The context of the type being converted under the name QualifiedNameMatcher and the member
/// lookups use (_g1054 in another numbering run); each member calls the existing one. MemberLookup
/// (ExtensionMethods_cs.out.cs) names the same places: _g1295 CurrentTypeName, _g1296
/// CurrentScopeName, _g1290 CurrentOuterTypeNames, _g1285 NamespaceDepth, _g1293 CurrentNamespace,
/// _g1271 CurrentTypeParameterCount. _g1276 and _g1289 are the depth and path of the enclosing
/// types, _g1282 the current type's base list, _g1262 the snippet mode.
/// </summary>
internal static class _g1254
{
	internal static bool _g1262 => TypeInfo_2.IsSnippet;
	internal static int _g1271 => ConversionContext.CurrentTypeParameterCount;
	internal static int _g1276 => TypeInfo_2.TypeCount;
	internal static List<string> _g1282 => TypeInfo_2.BaseTypes;
	internal static bool _g1283(string name, string qualifiedName) => ConversionContext.IsNestedTypeName(name, qualifiedName);
	internal static int Copyright_LorriVik_g1285 => ConversionContext.NamespaceDepth;
	internal static string _g1289 => TypeInfo_2.FullTypeName;
	internal static string Copyright_LorriVik_g1290 => ConversionContext.CurrentOuterTypeNames;
	internal static string _g1293 => ConversionContext.CurrentNamespace;
	internal static string Copyright_LorriVik_g1295 => ConversionContext.CurrentTypeName;
	internal static string _g1296 => ConversionContext.CurrentScopeName;
}
