/*
 * Gives the converter's step names to existing conversion routines. Most members pass their
 * arguments straight on to one call in TargetSnippets, MemberConversion, DelegateConverter, _g524
 * or a HelperMethods class, and return that call's result where it has one. WriteEnumEnd is the
 * exception: it copies the enum facts from the class state into a new EnumDeclaration and hands
 * that, with the output builder, to TargetSnippets.AppendEnumMembers. No state is kept here, so
 * the members can be called in any order the passes need.
 */
using System.Collections.Generic;
using System.Text;
using Java_Target;

/// <summary>
/// The name the converter uses for the member and library-call conversions; most members call
/// the existing one in TargetSnippets, MemberConversion, DelegateConverter, com.dorbevo HelperMethods or _g524.
/// </summary>
internal static partial class MemberConverter
{
    /// <summary>
    /// Each of these one-line members keeps the ref on line, so the callee's rewrite of the text is
    /// what the caller sees afterwards.
    /// </summary>
    internal static void ConvertOutParameters(ref string line) { DelegateConverter.fixTryParse(ref line); }
    internal static void ConvertOperators(ref string line) { TargetSnippets.ConvertRightShift(ref line); }
    internal static void TrackMemberUsage(string line) { TargetSnippets.CheckForUnsignedTypes(line); }
    internal static void ConvertStaticCalls(ref string line) { TargetSnippets.ConvertPrimitiveTypeMembers(ref line); }
    /// <summary>
    /// The bool is the callee's own result, passed back unchanged; what true means is decided in
    /// TargetSnippets.
    /// </summary>
    internal static bool ConvertStringMethods(ref string line) { return TargetSnippets.RemoveJavaUtilQualifiers(ref line); }
    internal static void ConvertStatementCalls(ref string line) { MemberConversion.ConvertStringAndCollectionMembers(ref line); }
    internal static void FinalizeDeclaration(ref string line) { TargetSnippets.ConvertUnsignedTypes(ref line); }
    internal static void RegisterTypeName(string name) { TargetSnippets.CheckForKeywordName(name); }
    internal static void ReplaceSizeOf(ref string line, string typeName, NativeType nativeType, int start, int end) { TargetSnippets.ConvertSizeOf(ref line, typeName, nativeType, start, end); }
    internal static void ConvertCaseExpression(ref string line) { TargetSnippets.RemoveCaseParentheses(ref line); }
    /// <summary>
    /// ConvertOutArguments and ConvertRefArguments take the same refParameters list and differ only
    /// in which TargetSnippets call gets it.
    /// </summary>
    internal static void ConvertOutArguments(ref string line, List<string> refParameters) { TargetSnippets.RemoveCloneCalls(ref line, refParameters); }
    internal static void ConvertRefArguments(ref string line, List<string> refParameters) { TargetSnippets.AppendRefObjectValueFields(ref line, refParameters); }
    internal static void ConvertTypeOf(ref string line) { com.dorbevo.JavaToCSharpConverter.HelperMethods.ConvertTypeOf(ref line); }
    internal static void ConvertIsOperator(ref string line) { com.dorbevo.JavaToCSharpConverter.HelperMethods.ConvertIsOperator(ref line); }
    internal static void ConvertNullableValues(ref string line) { _g524._g554(ref line); }
    internal static string DefaultValueFor(string typeName, string typeArguments, bool isReferenceType) { return TargetSnippets.GetDefaultValue(typeName, typeArguments, isReferenceType); }
    internal static void ConvertLiterals(ref string line) { TargetSnippets.ConvertEscapeSequences(ref line); }
    internal static void WriteExtensionHelper(StringBuilder output, string line, string className) { TargetSnippets.AppendDefaultConstructor(output, line, className); }
    /// <summary>
    /// The list and the block bounds are not read here; they go to the callee as given.
    /// </summary>
    internal static void ConvertIteratorMethod(ref string line, List<string> lines, int blockStart, int blockEnd) { TargetSnippets.ConvertRethrows(ref line, lines, blockStart, blockEnd); }
    internal static bool KeepDirectiveAsComment(string directive) { return TargetSnippets.IsPreprocessorDirective(directive); }

    /// <summary>
    /// Writes the members a Java enum needs at the end of the enum the state describes.
    /// </summary>
    internal static void WriteEnumEnd(StringBuilder output, string line, CSToJavaClassInfo state)
    {
        // A fresh declaration is built on each call, so nothing from one enum carries over to the
        // next.
        EnumDeclaration declaration = new EnumDeclaration();
        declaration.Name = state.EnumName;
        declaration.UnderlyingType = state.EnumUnderlyingType;
        declaration.HasExplicitValues = state.EnumHasValues;
        declaration.IsSynchronized = state.IsFlagsEnum;
        // The members are appended to output; nothing already in the builder is replaced.
        TargetSnippets.AppendEnumMembers(output, line, declaration);
    }
}
