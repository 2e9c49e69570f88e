/// <summary>
/// The stack of packages and types being read under its _a build name (TypeInfo_2.cs order, _a843
/// CurrentType, _a847 FullNamespace, _a848 QualifiedTypeName); _a842 is the scope the current type
/// is declared in, which its callers take as the enclosing type. Each member calls the existing one.
/// </summary>
internal static class _a821
{
	internal static string _a842() => ConversionContext.CurrentScopeName;
	internal static string _a843 => TypeInfo_2.CurrentType;
	internal static string _a847 => TypeInfo_2.FullNamespace;
	internal static string _a848 => TypeInfo_2.QualifiedTypeName;
}
