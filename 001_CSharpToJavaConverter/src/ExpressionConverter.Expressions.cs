/*
 * Gives the main pass's expression and writer steps the names it calls them by; each method
 * forwards its arguments unchanged and in order to one existing method, so what a step does is
 * decided there.
 */
using System.Collections.Generic;
using System.Text;
using Java_Target;

// The expression steps the converter calls on each line; each member calls the existing one
// (this class, DelegateConverter, MemberConversions, TargetSnippets, _g524 or _g462).
static partial class ExpressionConverter
{
    /// <summary>
    /// The line is passed by ref, so the rewrite the callee makes replaces the caller's line.
    /// </summary>
    internal static void ConvertStatementExpressions(ref string line) { MemberConversions.ConvertFrameworkMembers(ref line); }
    internal static void ConvertTypeNames(ref string line) { ConvertGenericCollectionTypes(ref line); }
    internal static void ConvertQualifiedNames(ref string line) { DelegateConverter.convertEnumeratorTypes(ref line); }
    /// <summary>
    /// Passes the whole list and the index along, so the callee can look at lines around this one
    /// and write into output.
    /// </summary>
    internal static void ConvertInvocations(ref string line, List<string> lines, int lineIndex, StringBuilder output) { DelegateConverter.fixEventsAndDelegates(ref line, lines, lineIndex, output); }
    internal static void ConvertReferenceTypes(ref string line, bool simpleReplace) { _g524._g567(ref line, simpleReplace); }
    internal static void ConvertArrayDeclarations(ref string line) { TargetSnippets.RemoveArrayInitializerSizes(ref line); }
    internal static void ConvertMethodCalls(ref string line, _g786 fileInfo) { _g524._g587(ref line, fileInfo); }
    internal static void ConvertOperators(ref string line) { TargetSnippets.ConvertOperatorMethodName(ref line); }
    internal static void FinalizeExpressions(ref string line) { TargetSnippets.ConvertLiteralToString(ref line); }
    internal static void WriteDelegateInterface(string interfaceName, StringBuilder output, string indent, string accessModifier, string methodSignature, string typeParameters) { DelegateConverter.appendDelegateInterface(interfaceName, output, indent, accessModifier, methodSignature, typeParameters); }
    /// <summary>
    /// Appends what _g462.AppendCloneMethod writes for the class to output at the given indent.
    /// </summary>
    internal static void WriteClassEnd(string className, StringBuilder output, string indent) { _g462.AppendCloneMethod(className, output, indent); }
}
