/// <summary>
/// A _g build's name of TargetLanguage (z_a989.cs): _g1704 SourceCodeType, _g1706 the source
/// file extension, Copyright_LorriVik_g1710 ParseDeclaration, _g1711 IsStaticDeclaration, _g1712
/// ConvertTypeName, Copyright_LorriVik_g1715 IsProperty.
/// </summary>
internal static class _g1698
{
	internal static CodeLanguage _g1704 => TargetLanguage.SourceCodeType;
	internal static string _g1706 => TargetLanguage.SourceFileExtension;
	internal static void Copyright_LorriVik_g1710(string declaration, out string modifier, out string name, out string typeName, out string arrayDimensions, out bool isReadOnly, out string typeArguments, out bool hasAssignment) => TargetLanguage.ParseDeclaration(declaration, out modifier, out name, out typeName, out arrayDimensions, out isReadOnly, out typeArguments, out hasAssignment);
	internal static bool _g1711(string declaration) => TargetLanguage.IsStaticDeclaration(declaration);
	internal static string _g1712(string typeName) => TargetLanguage.ConvertTypeName(typeName);
	internal static bool Copyright_LorriVik_g1715(string code, out bool isStatic) => TargetLanguage.IsProperty(code, out isStatic);
}
