/*
 * Hands each call, unchanged and with arguments in the same order, to the JavaHelperFunctions
 * member of the matching name and returns its result, so the class holds no state and adds no
 * checks of its own. Ref and out parameters pass straight through, which means any position, flag
 * or rewritten line the helper produces lands directly in the caller's variables. Properties are
 * evaluated on every read rather than cached, so a caller always sees the helper's current value.
 */
using System.Collections.Generic;
using System.Text;

/// <summary>
/// The Java helper functions under a z_a build name (JavaHelperFunctions order); each member calls JavaHelperFunctions.
/// </summary>
internal static class z_a392
{
    /// <summary>
    /// Returns nothing, so any outcome of CheckVariableName reaches the caller only through what
    /// that method itself does.
    /// </summary>
    internal static void z_a400(string variableName) { JavaHelperFunctions.CheckVariableName(variableName); }
    /// <summary>
    /// Read through the getter on every access; the wrapper keeps no copy of the header text.
    /// </summary>
    internal static string z_a401 { get { return JavaHelperFunctions.OperatorOverloadInstructionsHeader; } }
    internal static OverloadableOperator z_a402(string lineOfCode) { return JavaHelperFunctions.GetOperatorType(lineOfCode); }
    /// <summary>
    /// Hands back the list object the getter yields and makes no copy of its own, so a caller that
    /// changes it works on that same object.
    /// </summary>
    internal static List<OperatorOverload> z_a403 { get { return JavaHelperFunctions.OperatorMethodNames; } }
    /// <summary>
    /// Both pos and operatorPos are ref, so after the call the caller's indices hold whatever
    /// positions InsertOperatorMethods leaves in them, alongside the rewritten lineOfCode.
    /// </summary>
    internal static void z_a404(ref string lineOfCode, string tempRefVariable, string typeName, List<OperatorOverload> listOfOperatorMethods, ref int pos, ref int operatorPos) { JavaHelperFunctions.InsertOperatorMethods(ref lineOfCode, tempRefVariable, typeName, listOfOperatorMethods, ref pos, ref operatorPos); }
    internal static void z_a405(ref string lineOfCode) { JavaHelperFunctions.ReplaceOperatorDeclaration(ref lineOfCode); }
    /// <summary>
    /// All ten arguments pass through in the same order; lineIndex and propertyPos are ref, and
    /// inLineAlreadyProcessed is out, so C# guarantees it is assigned when the call returns and the
    /// caller can read it at once.
    /// </summary>
    internal static void z_a406(ref string lineOfCode, string propertyName, ref int propertyPos, List<OperatorOverload> listOfOperatorMethods, bool hasObjectQualifier, List<string> allLines, ref int lineIndex, StringBuilder preAppend, bool inControlStatement, out bool inLineAlreadyProcessed) { JavaHelperFunctions.FixIncrementUnaryOperators(ref lineOfCode, propertyName, ref propertyPos, listOfOperatorMethods, hasObjectQualifier, allLines, ref lineIndex, preAppend, inControlStatement, out inLineAlreadyProcessed); }
    internal static bool z_a407(string lineOfCode) { return JavaHelperFunctions.IsControlStatement(lineOfCode); }
    internal static void z_a408(ref string lineOfCode) { JavaHelperFunctions.RemoveCaseLabelParentheses(ref lineOfCode); }
    internal static void z_a409(StringBuilder finalCode, string lineOfCode, string enumName, bool hasExplicitValues) { JavaHelperFunctions.AppendEnumValueMethods(finalCode, lineOfCode, enumName, hasExplicitValues); }
    /// <summary>
    /// tryStart and tryEnd travel by value, so lineOfCode is the only parameter that can come back
    /// changed.
    /// </summary>
    internal static void z_a410(ref string lineOfCode, List<string> allLines, int tryStart, int tryEnd) { JavaHelperFunctions.ConvertCatchStatements(ref lineOfCode, allLines, tryStart, tryEnd); }
    /// <summary>
    /// alreadyCloned, pos and posEnd are copies; the caller's own values stay as they were,
    /// whatever the helper does with them.
    /// </summary>
    internal static void z_a411(ref string lineOfCode, bool alreadyCloned, int pos, int posEnd) { JavaHelperFunctions.InsertClonedVariables(ref lineOfCode, alreadyCloned, pos, posEnd); }
    internal static void z_a412(string className, StringBuilder finalCode, string indent) { JavaHelperFunctions.InsertCloneableFunction(className, finalCode, indent); }
    internal static void z_a414(string lineOfCode, List<string> allLines, int lineIndex) { JavaHelperFunctions.ConvertEnumeratorCurrent(lineOfCode, allLines, lineIndex); }
    internal static void z_a415(ref string lineOfCode) { JavaHelperFunctions.ConvertSubstringArguments(ref lineOfCode); }
    internal static void z_a416(ref string lineOfCode) { JavaHelperFunctions.ConvertGenericTypeArguments(ref lineOfCode); }
    internal static void z_a417(ref string lineOfCode) { JavaHelperFunctions.RemoveArraySizesBeforeInitializers(ref lineOfCode); }
    internal static bool z_a418(string lineOfCode) { return JavaHelperFunctions.IsPreprocessorDirective(lineOfCode); }
    internal static void z_a419(ref string lineOfCode) { JavaHelperFunctions.ConvertPrimitiveTypeMembers(ref lineOfCode); }
    /// <summary>
    /// Each of the type tests here takes a bare type name and returns the helper's bool directly,
    /// with no normalising of the name on the way in.
    /// </summary>
    internal static bool z_a420(string typeName) { return JavaHelperFunctions.IsIntegerType(typeName); }
    internal static bool z_a421(string typeName) { return JavaHelperFunctions.IsSimpleType(typeName); }
    internal static bool z_a422(string typeName) { return JavaHelperFunctions.IsPrimitiveType(typeName); }
    internal static string z_a423(string typeName) { return JavaHelperFunctions.GetWrapperType(typeName); }
    internal static string z_a424(string wrapperType) { return JavaHelperFunctions.GetWrapperTypeDefaultValue(wrapperType); }
    internal static bool z_a425(string lineOfCode) { return JavaHelperFunctions.StartsWithAccessModifier(lineOfCode); }
    internal static string z_a426(string lineOfCode) { return JavaHelperFunctions.GetAccessModifier(lineOfCode); }
    internal static void z_a427(ref string lineOfCode, List<string> refParameters) { JavaHelperFunctions.AppendArgValueToRefParameters(ref lineOfCode, refParameters); }
    internal static void z_a428(ref string lineOfCode) { JavaHelperFunctions.ConvertHexEscapeSequences(ref lineOfCode); }
    internal static void z_a429(ref string lineOfCode) { JavaHelperFunctions.MoveGenericMethodTypeArguments(ref lineOfCode); }
    internal static void z_a430(ref string lineOfCode) { JavaHelperFunctions.ConvertStringComparisons(ref lineOfCode); }
    /// <summary>
    /// Both results come back as out strings, so the caller receives the for statement and the
    /// element assignment separately; the wrapper itself writes nothing into allLines.
    /// </summary>
    internal static void z_a431(string collection, string indent, string variableName, string variableType, string genericArgs, List<string> allLines, int lineIndex, out string forStatement, out string elementAssignment) { JavaHelperFunctions.ConvertForEachToIterator(collection, indent, variableName, variableType, genericArgs, allLines, lineIndex, out forStatement, out elementAssignment); }
    /// <summary>
    /// lineOfCode is the only ref argument; target and the two positions are copies, so they are
    /// unchanged in the caller afterwards.
    /// </summary>
    internal static void z_a432(ref string lineOfCode, string target, int targetPos, int methodPos, StringBuilder preAppend, bool inControlStatement) { JavaHelperFunctions.ConvertStringRemove(ref lineOfCode, target, targetPos, methodPos, preAppend, inControlStatement); }
    internal static void z_a433(string lineOfCode, string libraryName, List<string> loadedLibraries, StringBuilder finalCode) { JavaHelperFunctions.InsertLoadLibrary(lineOfCode, libraryName, loadedLibraries, finalCode); }
    internal static void z_a434(ref string lineOfCode, Dictionary<string, string> replacements) { JavaHelperFunctions.ApplyReplacements(ref lineOfCode, replacements); }
    /// <summary>
    /// readerDeclared and importsNeeded are ref, so a caller that keeps the same two variables
    /// across lines carries the helper's settings from one call into the next.
    /// </summary>
    internal static void z_a435(ref string lineOfCode, StringBuilder preAppend, List<string> allLines, int lineIndex, ref bool readerDeclared, ref bool importsNeeded) { JavaHelperFunctions.InsertConsoleReader(ref lineOfCode, preAppend, allLines, lineIndex, ref readerDeclared, ref importsNeeded); }
    internal static string z_a436(string typeName, string genericArgs, bool isReferenceType) { return JavaHelperFunctions.GetDefaultValue(typeName, genericArgs, isReferenceType); }
    /// <summary>
    /// nameCounts is the caller's own dictionary, not a copy made here, so any counts the helper
    /// records stay with the caller between calls.
    /// </summary>
    internal static string z_a437(string typeName, bool useTypeName, Dictionary<string, int> nameCounts) { return JavaHelperFunctions.GetTempRefVariableName(typeName, useTypeName, nameCounts); }
    /// <summary>
    /// pos is a plain int, so this call cannot move the caller's position; only the bool comes
    /// back.
    /// </summary>
    internal static bool z_a438(string lineOfCode, string enumName, int pos) { return JavaHelperFunctions.IsEnumValueReference(lineOfCode, enumName, pos); }
}
