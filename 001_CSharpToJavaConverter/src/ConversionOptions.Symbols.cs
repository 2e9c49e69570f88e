/// <summary>
/// The conditional-compilation symbol lists under the names the block helpers (Program.BlockHelpers.cs) use;
/// _g336 reads the same two settings as _g178._g182 and _g183.
/// </summary>
internal partial class ConversionOptions
{
    internal static string SymbolsToRemove => ConverterSettings.OmitTag;
    internal static string SymbolsToCopy => ConverterSettings.CopyUnconvertedTag;
}
