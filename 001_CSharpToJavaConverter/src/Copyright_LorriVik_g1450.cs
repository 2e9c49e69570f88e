/// <summary>
/// The line and type parsing helpers under another _g build name (ParsingHelper order, numbered
/// 27 lower than _g1477; the type scans of _g272.cs name GetLastNameSegment Copyright_LorriVik_g1475);
/// each member calls ParsingHelper.
/// </summary>
internal static class Copyright_LorriVik_g1450
{
    internal static string Copyright_LorriVik_g1475(string name) { return CSharpToJavaConverter.ParsingHelper.GetLastNameSegment(name); }
    internal static void _g1478(ref string line, out string comment) { CSharpToJavaConverter.ParsingHelper.SplitTrailingComment(ref line, out comment); }
    internal static string _g1492(string text, int index) { return CSharpToJavaConverter.ParsingHelper.GetOperandBefore(text, index); }
    internal static string _g1493(string text, int index) { return CSharpToJavaConverter.ParsingHelper.GetOperandAfter(text, index); }
    internal static bool _g1504(string text) { return CSharpToJavaConverter.ParsingHelper.MightBeExpression(text); }
}
