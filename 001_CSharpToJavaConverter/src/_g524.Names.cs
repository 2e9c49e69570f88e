using System.Collections.Generic;

// The members _g524 uses that no piece of it declares. This version of the class numbers its
// members in its own way; its tables are those of Program.2.cs (_g462), and its enum names
// _g523._g37 and _g618.VBToJava are other builds' names of CodeLanguage.VBCode.
internal static partial class _g524
{
    private static string Copyright_LorriVik_g525 { get { return _g462.CloneMethodName; } }
    private static Dictionary<string, string> _m13 { get { return _g462.UnicodeCategoryNames; } }
    private static string[] _m21 { get { return _g462.Copyright_LorriVik_m25; } }
    private static Dictionary<string, string> _m24 { get { return _g462._m28; } }
    private static Dictionary<string, string> Copyright_LorriVik_m25 { get { return _g462._m29; } }

    private static List<string> Copyright_LorriVik_m35 { get { return ListTypeNames; } }
    private static List<string> _m36 { get { return DictionaryTypeNames; } }
    internal static List<string> ListTypes { get { return ListTypeNames; } }
    internal static List<string> DictionaryTypes { get { return DictionaryTypeNames; } }

    private static bool _g578(string formatArgument) { return MemberConversion.IsNumericFormatSpecifier(formatArgument); }
    internal static string _g574(string encoding) { return MemberConversion.GetJavaCharset(encoding); }
    internal static void _m32(string line, int arrowIndex, out List<string> bodyLines) { GetLambdaBody(line, arrowIndex, out bodyLines); }
    internal static void _m33(string line, int newIndex, out string argument, out bool needsWrapper, out int openParen, out int closeParen, out bool isLambda) { ParseConstructorArgument(line, newIndex, out argument, out needsWrapper, out openParen, out closeParen, out isLambda); }

    private static class _g523
    {
        internal const CodeLanguage _g37 = CodeLanguage.VBCode;
    }

    private static class _g618
    {
        internal const CodeLanguage VBToJava = CodeLanguage.VBCode;
    }
}
