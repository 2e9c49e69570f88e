// The brace option JavaHelperFunctions reads under the name of this class; it reads the existing
// one of Settings_ConvertedCode (ctlBraces).
static partial class Options
{
    internal static bool CheckTrailingBrace { get { return CSharpToJavaConverter.Settings_ConvertedCode._OpeningBraces_Statement; } }
}
