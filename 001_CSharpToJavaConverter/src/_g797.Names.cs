using System.Collections.Generic;

// The private members _g797.InterfacesAndComparisons.cs reads that no piece of _g797 declares: the operator characters
// that, just before an operand, make it part of a larger expression (the lists of _g462.Tables.cs),
// and the delegate interface arities, which DelegateConverter, another version of the same step, keeps.
internal static partial class _g797
{
    private static List<char> Copyright_LorriVik_m0 { get { return _g462._m1; } }
    private static List<char> _m1 { get { return _g462._m2; } }

    // The Action and Func arities that DelegateConverter records, and its names for their interfaces.
    private static List<int> _m6 { get { return DelegateConverter._m4; } }
    private static List<int> _m7 { get { return DelegateConverter.Copyright_LorriVik_m5; } }
    private static string _m21(int parameterCount) { return DelegateConverter.ActionInterfaceName(parameterCount); }
    private static string _m22(int typeArgumentCount) { return DelegateConverter.FuncInterfaceName(typeArgumentCount); }

    // The members of TargetSnippets, the readable version of this class, that _g797 and the other
    // versions of the library-call conversions use under this build's numbers.
    private static OperatorKind _g811(string line) { return Java_Target.TargetSnippets.GetOverloadedOperator(line); }
    internal static List<OperatorOverload> _g812 { get { return Java_Target.TargetSnippets.bigDecimalOperators; } }
    internal static List<OperatorOverload> _g813 { get { return Java_Target.TargetSnippets.bigIntegerOperators; } }
    internal static string _g838(string typeName) { return Java_Target.TargetSnippets.GetWrapperTypeName(typeName); }
    private static string _g839(PrimitiveType type) { return Java_Target.TargetSnippets.GetWrapperTypeName(type); }
    internal static string _g867(string typeName, out HelperClass helperClass) { return Java_Target.TargetSnippets.GetPrimitiveListsHelperClass(typeName, out helperClass); }
    internal static bool Copyright_LorriVik_g870(ref string line, string identifier, PrimitiveType identifierType, bool isNullable, ref int identifierStart, ref int identifierEnd) { return ConvertEqualityComparison(ref line, identifier, identifierType, isNullable, ref identifierStart, ref identifierEnd); }
    internal static void _g871(ref string line, string identifier, PrimitiveType identifierType, int identifierStart, int identifierEnd) { ConvertRelationalComparison(ref line, identifier, identifierType, identifierStart, identifierEnd); }
}
