/// <summary>
/// ConverterSettings under the name HelperMethods.ReplaceTypeNames uses: a syntax-only conversion
/// keeps the qualified .NET type names.
/// </summary>
internal static partial class ConverterSettings
{
	internal static bool UseQualifiedTypeNames => Settings.SyntaxOnlyConversion;
}
