using System.Collections.Generic;

/// <summary>
/// The using imports under the name QualifiedNameMatcher and the member lookups use (ProjectTypes
/// order, as _g396 and _a213 in other builds): _g432 the import groups, _g433 the groups with the
/// library's type names, _g436 the qualifying of types imported through a namespace part. Each
/// member calls ProjectTypes.
/// </summary>
internal static class _g408
{
	internal static List<List<string>> _g432 => ProjectTypes.ProjectTypeNames;
	internal static List<List<string>> _g433 => ProjectTypes.AllTypeNames;
	internal static void _g436(ref string name, bool convertOption) => ProjectTypes.ConvertTypesFromMissingNamespace(ref name, convertOption);
}
