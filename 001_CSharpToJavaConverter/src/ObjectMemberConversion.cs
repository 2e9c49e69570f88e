/// <summary>
/// The name MemberConversion uses for the conversions that apply to a value of any type; each
/// member calls the existing one in _g797 or _g462.
/// </summary>
internal static class ObjectMemberConversion
{
    internal static bool ConvertCommonMember(ref string code, string expression, DataKind expressionType, bool isNullable, ref int expressionStart, ref int expressionEnd) { return _g797.ConvertEqualityComparison(ref code, expression, expressionType, isNullable, ref expressionStart, ref expressionEnd); }
    internal static bool ConvertStaticMember(ref string code, string expression, DataKind expressionType, int expressionStart, int expressionEnd) { return _g797.ConvertRelationalComparison(ref code, expression, expressionType, expressionStart, expressionEnd); }
    internal static void ConvertRemainingMember(ref string code, int memberPosition) { _g462.ConvertRemainingMember(ref code, memberPosition); }
}
