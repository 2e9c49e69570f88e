/*
 * Forwards the main pass's declaration, statement and header conversions to
 * com.dorbevo.JavaToCSharpConverter.HelperMethods and to _g611, passing every ref, out, list,
 * builder and state argument straight through in the same order. Because of that, the callee edits
 * the caller's own line, line list, index and output. Every member but ConvertMemberHeader is a
 * single call with no logic of its own. The names here often differ from those they call, so what
 * a member does is what its callee does. ConvertMemberHeader adds one step: it turns the callee's
 * BlockKind into the main pass's BlockType by matching enum member names.
 */
using System.Collections.Generic;
using System.Text;

/// <summary>
/// The declaration members the main pass calls under its own names. Each calls the member of the
/// same place and shape in the main pass's version of the class, HelperMethods; ConvertCasts is
/// the stream constructor step that follows the stream check of LineClassifier.TrackStatement (_g611).
/// </summary>
internal static partial class DeclarationConverter
{
    /// <summary>
    /// The line is passed by ref, and output, lines and state are the caller's own objects, so
    /// anything the callee changes in them is visible to the caller after the call returns.
    /// </summary>
    internal static void ConvertKeywords(ref string line, StringBuilder output, List<string> lines, int lineIndex, CSToJavaClassInfo state) { com.dorbevo.JavaToCSharpConverter.HelperMethods.ConvertAsOperator(ref line, output, lines, lineIndex, state); }
    /// <summary>
    /// All five out values come back from the callee as it sets them; no defaults are applied here.
    /// </summary>
    internal static void ExtractAttributes(ref string line, out string attributes, out bool isObsolete, out bool isSerializable, out bool isNonSerialized, out bool isFlags) { com.dorbevo.JavaToCSharpConverter.HelperMethods.ConvertAttributes(ref line, out attributes, out isObsolete, out isSerializable, out isNonSerialized, out isFlags); }
    internal static void ConvertDeclaredTypes(ref string text) { com.dorbevo.JavaToCSharpConverter.HelperMethods.ReplaceTypeNames(ref text); }
    /// <summary>
    /// The interfaces list is an out parameter, so the caller receives the same list reference the
    /// callee assigns.
    /// </summary>
    internal static void ConvertClassHeader(ref string line, string className, bool isTopLevel, out string baseClass, out int baseClassTypeArgumentCount, out bool hasInterfaces, out bool isFinal, out List<string> interfaces) { com.dorbevo.JavaToCSharpConverter.HelperMethods.ConvertClassDeclaration(ref line, className, isTopLevel, out baseClass, out baseClassTypeArgumentCount, out hasInterfaces, out isFinal, out interfaces); }
    internal static void ConvertStructHeader(ref string line, string structName, bool isTopLevel, out bool hasInterfaces, out List<string> interfaces) { com.dorbevo.JavaToCSharpConverter.HelperMethods.ConvertStructDeclaration(ref line, structName, isTopLevel, out hasInterfaces, out interfaces); }
    internal static void ConvertInterfaceHeader(ref string line, string interfaceName, bool isTopLevel, out List<string> interfaces) { com.dorbevo.JavaToCSharpConverter.HelperMethods.ConvertInterfaceDeclaration(ref line, interfaceName, isTopLevel, out interfaces); }
    internal static void ConvertEnumHeader(ref string line, bool isTopLevel, bool asClass, out string underlyingType) { com.dorbevo.JavaToCSharpConverter.HelperMethods.ConvertEnumDeclaration(ref line, isTopLevel, asClass, out underlyingType); }
    /// <summary>
    /// The arguments go through in declared order. Several of them share a type (three bool, three
    /// int), so swapping two here would still compile but would hand the callee the wrong value.
    /// </summary>
    internal static void ConvertVariableDeclaration(ref string line, bool isField, string className, bool registerField, bool unusedOption, List<string> lines, int lineIndex, int declarationLineIndex, bool isNonSerialized) { com.dorbevo.JavaToCSharpConverter.HelperMethods.ConvertFieldDeclaration(ref line, isField, className, registerField, unusedOption, lines, lineIndex, declarationLineIndex, isNonSerialized); }
    internal static void ParseUsingDirective(ref string line, out bool ignoreUsing, out string usingNamespace, out string alias, out bool aliasNotConverted) { com.dorbevo.JavaToCSharpConverter.HelperMethods.ConvertUsing(ref line, out ignoreUsing, out usingNamespace, out alias, out aliasNotConverted); }
    internal static void ConvertForLoop(ref string line, int currentLineNum) { com.dorbevo.JavaToCSharpConverter.HelperMethods.ConvertForStatement(ref line, currentLineNum); }
    /// <summary>
    /// extraCode is assigned only by the callee; this member adds nothing to it.
    /// </summary>
    internal static void ConvertForEach(ref string line, List<string> lines, int lineIndex, out string extraCode, int scopeLineIndex) { com.dorbevo.JavaToCSharpConverter.HelperMethods.ConvertForEachStatement(ref line, lines, lineIndex, out extraCode, scopeLineIndex); }
    /// <summary>
    /// catchCounter is passed by ref, so any change the callee makes carries over into the caller's
    /// later calls.
    /// </summary>
    internal static void ConvertCatch(ref string line, ref int catchCounter, int currentLineIndex, List<string> lines, int lineIndex) { com.dorbevo.JavaToCSharpConverter.HelperMethods.ConvertCatch(ref line, ref catchCounter, currentLineIndex, lines, lineIndex); }
    internal static void ConvertUsingBlock(ref string line, bool addOpeningBrace, bool useTryWithResources, out string usingStatement, out string codeToAdd) { com.dorbevo.JavaToCSharpConverter.HelperMethods.ConvertUsingBlockStatement(ref line, addOpeningBrace, useTryWithResources, out usingStatement, out codeToAdd); }
    /// <summary>
    /// Unlike the members above, lineIndex is passed by ref here, so the callee can move the
    /// caller's position in lines.
    /// </summary>
    internal static void ConvertMultiLineInitializer(ref string line, List<string> lines, ref int lineIndex, StringBuilder output, out bool outputChanged) { com.dorbevo.JavaToCSharpConverter.HelperMethods.ConvertCastMemberAccess(ref line, lines, ref lineIndex, output, out outputChanged); }
    /// <summary>
    /// The tempVariableCounters dictionary is the caller's object, so counts the callee records
    /// stay shared across calls made with the same dictionary.
    /// </summary>
    internal static void ConvertMemberReferences(ref string line, CSToJavaClassInfo state, StringBuilder output, List<string> lines, ref int lineIndex, Dictionary<string, int> tempVariableCounters) { com.dorbevo.JavaToCSharpConverter.HelperMethods.ConvertOutOrRefMethodCallArgs(ref line, state, output, lines, ref lineIndex, tempVariableCounters); }
    internal static void ConvertMethodModifiers(ref string line, bool isStatic, bool isConstructor, bool isFinal) { com.dorbevo.JavaToCSharpConverter.HelperMethods.AddFinalModifier(ref line, isStatic, isConstructor, isFinal); }
    /// <summary>
    /// isBlockLine is out and is set by the callee. The eleven flags are ref, so the language
    /// requires the caller to assign each of them before the call, and the callee may read them as
    /// well as write them.
    /// </summary>
    internal static void ClassifyBlockKeyword(string line, out bool isBlockLine, ref bool isTry, ref bool isCatch, ref bool isFinally, ref bool isElse, ref bool isDo, ref bool isChecked, ref bool isUnchecked, ref bool isUnsafe, ref bool isOpenBrace, ref bool isCloseBrace, ref bool isBreak) { com.dorbevo.JavaToCSharpConverter.HelperMethods.IsSimpleStatement(line, out isBlockLine, ref isTry, ref isCatch, ref isFinally, ref isElse, ref isDo, ref isChecked, ref isUnchecked, ref isUnsafe, ref isOpenBrace, ref isCloseBrace, ref isBreak); }
    internal static void ConvertEventModifiers(ref string line, bool isTopLevel, bool addDefault) { com.dorbevo.JavaToCSharpConverter.HelperMethods.ConvertAccessModifier(ref line, isTopLevel, addDefault); }
    internal static void ConvertNewExpressions(ref string line) { com.dorbevo.JavaToCSharpConverter.HelperMethods.ReplaceKeywords(ref line); }
    internal static void ConvertArrayCreation(ref string line) { com.dorbevo.JavaToCSharpConverter.HelperMethods.ReplaceArrayIndexes(ref line); }
    /// <summary>
    /// This is the only one-line member whose callee is not HelperMethods.
    /// </summary>
    internal static void ConvertCasts(ref string line) { _g611._g617(ref line); }

    /// <summary>
    /// The main pass keeps its own block kind and method signature types, so the header's block
    /// kind is taken over by name and its return type is handed on as it is.
    /// </summary>
    internal static void ConvertMemberHeader(ref string line, string methodName, string className, bool insideInterface, bool isAbstract, bool isAutoProperty, bool hasNoBody, List<string> refParameters, out BlockType blockType, StringBuilder output, List<string> lines, int lineIndex, bool registerParameters, bool unusedOption, out bool isStaticConstructor, bool isObsolete, out bool isConstructor, out string returnType, bool isFinal, out ReturnTypeInfo returnTypeInfo)
    {
        // A local is needed because the callee writes a BlockKind, which cannot be passed straight
        // into the out BlockType parameter.
        BlockKind blockKind;
        com.dorbevo.JavaToCSharpConverter.HelperMethods.ConvertMethodDeclaration(ref line, methodName, className, insideInterface, isAbstract, isAutoProperty, hasNoBody, refParameters, out blockKind, output, lines, lineIndex, registerParameters, unusedOption, out isStaticConstructor, isObsolete, out isConstructor, out returnType, isFinal, out returnTypeInfo);
        // The match is by name text and is case-sensitive. A BlockKind member X becomes
        // BlockType.X only if BlockType declares X. A BlockKind value with no name turns into its
        // number through ToString, and TryParse accepts that number as a BlockType of the same
        // value.
        if (!System.Enum.TryParse(blockKind.ToString(), out blockType))
        {
            // A failed TryParse leaves blockType at its default. Setting UnknownBlock gives the
            // caller a known fallback instead of BlockType's zero value.
            blockType = BlockType.UnknownBlock;
        }
    }
}
