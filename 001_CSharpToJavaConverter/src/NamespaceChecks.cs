/// <summary>
/// The check ProjectTypes.AddUsingForTypesToReplace makes before it lower-cases a dotted tail of a
/// namespace as Java packages are: a tail that names a type of that namespace (namespace "A.B"
/// with a type "B") stays, so the type's references keep their case.
/// </summary>
internal static class NamespaceChecks
{
	internal static bool CanLowercase(string namespaceTail, string namespaceName) => !ProjectTypes.IsProjectType(namespaceTail, namespaceName, out _);
}
