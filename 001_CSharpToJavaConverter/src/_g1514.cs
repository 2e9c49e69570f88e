/// <summary>
/// ConversionUtilities under the name ParsingHelper's build uses (as _g1781 in another build, 30
/// lower): _g1544 IndentString, _g1553 NextTempVariableName.
/// </summary>
internal static class _g1514
{
	internal static string _g1544 { get => ConversionUtilities.IndentString; set => ConversionUtilities.IndentString = value; }
	internal static string _g1553 => ConversionUtilities.NextTempVariableName;
	// LanguageSettings's name of the indexed collection test (TargetLanguage asks CollectionTypes at
	// the same place).
	internal static bool _g1531(string typeName) => CollectionTypes.IsCollection(typeName);
}
