/*
 * A static facade over Java_Target.TargetSnippets: each property or method hands its arguments to
 * one TargetSnippets member and returns that member's result, with no state or checks of its own.
 * The ref parameters are passed through by reference, so any changes TargetSnippets makes to code
 * and positions reach the original caller.
 */
using System.Collections.Generic;
using Java_Target;

/// <summary>
/// The name some callers use for TargetSnippets; each member calls the existing one.
/// </summary>
internal static class _g731
{
    internal static List<OperatorMethod> Copyright_LorriVik_g745 { get { return TargetSnippets.bigDecimalOperators; } }
    internal static List<OperatorMethod> _g746 { get { return TargetSnippets.bigIntegerOperators; } }
    internal static void _g234() { TargetSnippets.Reset(); }
    internal static OverloadableOperator _g744(string code) { return TargetSnippets.GetOverloadedOperator(code); }
    /// <summary>
    /// code, lineIndex, start and end are all ref, so the caller sees whatever text and positions
    /// TargetSnippets leaves in them.
    /// </summary>
    internal static void _g747(ref string code, string variableName, string ownerType, List<OperatorMethod> operatorMethods, List<string> lines, ref int lineIndex, ref int start, ref int end) { TargetSnippets.ConvertOperatorUsage(ref code, variableName, ownerType, operatorMethods, lines, ref lineIndex, ref start, ref end); }
    internal static string Copyright_LorriVik_g770(string typeName) { return TargetSnippets.GetWrapperTypeName(typeName); }
    internal static void Copyright_LorriVik_g780(ref string code, string methodName, bool isStatic, string className, ref string qualifier, ref int methodStart, ref int expressionStart, ref int expressionEnd) { TargetSnippets.QualifyGenericMethodCall(ref code, methodName, isStatic, className, ref qualifier, ref methodStart, ref expressionStart, ref expressionEnd); }
    /// <summary>
    /// usedNames is the caller's own dictionary object, so anything TargetSnippets adds to it is
    /// visible to the caller afterwards.
    /// </summary>
    internal static string _g787(string typeName, bool useTypeName, Dictionary<string, int> usedNames) { return TargetSnippets.GetTempRefName(typeName, useTypeName, usedNames); }
    internal static void _g791(ref string code, string name, string enumType) { TargetSnippets.ConvertEnumConstructorZero(ref code, name, enumType); }
}
