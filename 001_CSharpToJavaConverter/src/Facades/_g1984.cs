/// <summary>
/// A _g build's name of TargetLanguage (z_a989.cs): _g1987 LineComment, _g1989 TargetCodeType,
/// Copyright_LorriVik_g1990 SourceCodeType, _g1998 IsStaticDeclaration, _g1999 ConvertTypeName.
/// </summary>
internal static class _g1984
{
	internal const string _g1987 = TargetLanguage.LineComment;
	internal static CodeLanguage _g1989 => TargetLanguage.TargetCodeType;
	internal static CodeLanguage Copyright_LorriVik_g1990 => TargetLanguage.SourceCodeType;
	internal static bool _g1998(string declaration) => TargetLanguage.IsStaticDeclaration(declaration);
	internal static string _g1999(string typeName) => TargetLanguage.ConvertTypeName(typeName);
}
