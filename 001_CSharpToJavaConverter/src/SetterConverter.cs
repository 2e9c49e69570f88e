using System.Collections.Generic;

/// <summary>
/// The property setter and delegate declaration steps the member tracker (Method_AST) calls under
/// this name; each member calls the existing one (_g462, _g524). A setter of a decimal property
/// takes its arithmetic as BigDecimal calls, of a long integer one as BigInteger calls.
/// </summary>
internal static class SetterConverter
{
	internal static void ConvertSetterCall(ref string code, ReturnTypeInfo propertyType, int position, ref int memberEnd) => _g462.AddNarrowingCast(ref code, propertyType, position, ref memberEnd);
	internal static bool IsPreserved(string name) => _g462.Copyright_LorriVik_g505(name);
	internal static void ConvertIncrementSetter(ref string code, string setterName, bool isDeclaration, ref int expressionStart, ref int expressionEnd) => _g462.ConvertDecimalVariable(ref code, setterName, isDeclaration, ref expressionStart, ref expressionEnd);
	internal static void ConvertDecrementSetter(ref string code, string setterName, bool isDeclaration, ref int expressionStart, ref int expressionEnd) => _g462.ConvertBigIntegerVariable(ref code, setterName, isDeclaration, ref expressionStart, ref expressionEnd);
	internal static void ParseDelegateDeclaration(string line, string delegateName, List<string> lines, int lineIndex, out DelegateDeclaration declaration) => _g524._g588(line, delegateName, lines, lineIndex, out declaration);
}
