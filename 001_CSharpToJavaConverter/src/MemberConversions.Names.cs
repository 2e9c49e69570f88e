// The private members MemberConversions.cs and _g524._g557.cs use that no piece of the class
// declares. MemberConversions is the readable piece of _g524 (_g548 to _g557); its other steps are
// _g524's, and the comparisons of the wrapper types are _g797's (as _g524.cs calls them).
internal static partial class MemberConversions
{
    private static bool TryConvertWrapperMember(ref string line, string variableName, PrimitiveType type, ref int startIndex, ref int endIndex) { return _g797.ConvertEqualityComparison(ref line, variableName, type, false, ref startIndex, ref endIndex); }
    private static void ConvertWrapperMember(ref string line, string variableName, PrimitiveType type, int startIndex, int endIndex) { _g797.ConvertRelationalComparison(ref line, variableName, type, startIndex, endIndex); }
    private static bool TryConvertLinqMember(ref string line, string variableName, string typeArguments, ref int startIndex, ref int endIndex) { return _g524._g581(ref line, variableName, typeArguments, ref startIndex, ref endIndex); }
    private static string WrapperTypeFor(string typeName) { return _g524._g586(typeName); }
    private static void ConvertStringComparisons(ref string code) { _g524.ConvertStringComparisons(ref code); }
    private static void ConvertStringFormatting(ref string code) { _g524.ConvertStringFormatting(ref code); }
    private static void ConvertNumericParsing(ref string code) { _g524.ConvertNumericParsing(ref code); }
    private static void ConvertNumericConversions(ref string code) { _g524.Copyright_LorriVik_g565(ref code); }
    private static void ConvertMathMethods(ref string code) { _g524.ConvertMathMethods(ref code); }
    private static void ConvertNowReference(ref string code, string typeName, ref int position, int searchStart) { _g706.ConvertCallResultMember(ref code, typeName, ref position, searchStart); }
}
