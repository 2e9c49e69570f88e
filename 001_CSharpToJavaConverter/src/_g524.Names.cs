using System.Collections.Generic;

// The members _g524 uses that no piece of it declares. This version of the class numbers its
// members in its own way; its tables are those of _g462.Tables.cs (_g462), and its enum names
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

    // The steps of _g587 that other versions and pieces of this class hold: the string member and
    // GetBytes conversions of MemberConversion (the readable piece of this class), the file-system
    // calls of _g462 and the Convert calls of _g706 (other versions, numbered 60 lower and 182
    // higher), and the delegate instance builder of _g524.DelegateInstances.cs.
    private static void _m26(ref string code) { MemberConversion._m26(ref code); }
    private static void _m27(ref string code) { MemberConversion._m27(ref code); }
    private static void _m18(ref string code, _g786 fileInfo) { _g462.ConvertFileSystemCalls(ref code, fileInfo); }
    internal static void Copyright_LorriVik_g565(ref string code) { _g706._g747(ref code); }
    internal static string _m34(string delegateName, string typeArguments, string indent, string typeParameters, bool returnsValue, string parameterList, string methodSignature, string callArguments, string methodName, bool isDirectCall, bool isMethodReference, List<string> bodyLines, string lambdaParameters) { return BuildDelegateInstance(delegateName, typeArguments, indent, typeParameters, returnsValue, parameterList, methodSignature, callArguments, methodName, isDirectCall, isMethodReference, bodyLines, lambdaParameters); }

    /// <summary>
    /// Adds the date types to TypeMap, with the Java names the java.time option chooses (as _g706's
    /// Copyright_LorriVik_g750 does for the type table of _g462.Tables.cs).
    /// </summary>
    private static void _g568()
    {
        if (_g776._g779)
        {
            TypeMap.Add("System.DateTime", new _g529("System", "java.time.LocalDateTime", false));
            TypeMap.Add("DateTime", new _g529("System", "java.time.LocalDateTime", false));
            TypeMap.Add("System.DayOfWeek", new _g529("System", "java.time.DayOfWeek", false));
            TypeMap.Add("DayOfWeek", new _g529("System", "java.time.DayOfWeek", false));
        }
        else
        {
            TypeMap.Add("System.DateTime", new _g529("System", "java.util.Date", false));
            TypeMap.Add("DateTime", new _g529("System", "java.util.Date", false));
        }
    }

    // The names MemberConversions (the readable piece of this class that holds _g548 to _g557)
    // uses for the steps of this class.
    internal static void ConvertStringComparisons(ref string code) { Copyright_LorriVik_m10(ref code); }
    internal static void ConvertStringFormatting(ref string code) { _m11(ref code); }
    internal static void ConvertNumericParsing(ref string code) { _m22(ref code); }
    internal static void ConvertMathMethods(ref string code) { _m23(ref code); }

    private static class _g523
    {
        internal const CodeLanguage _g37 = CodeLanguage.VBCode;
    }

    private static class _g618
    {
        internal const CodeLanguage VBToJava = CodeLanguage.VBCode;
    }
}
