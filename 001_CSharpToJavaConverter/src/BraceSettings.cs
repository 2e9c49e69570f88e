/// <summary>
/// The name TargetSnippets uses for the brace options of Settings_ConvertedCode (ctlBraces); each
/// member reads the existing one.
/// </summary>
internal static class BraceSettings
{
    internal static bool OpenBraceOnSameLine { get { return CSharpToJavaConverter.Settings_ConvertedCode._OpeningBraces_Statement; } }
}
