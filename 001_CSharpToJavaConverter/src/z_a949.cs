/*
 * Every member but the last hands its arguments unchanged, ref and out modes included, to the
 * DeclarationConverter method of the same position. The last, z_a310, goes to
 * JavaTargetConversion.ConvertDocComments instead. No state lives here, and nothing is checked or
 * converted. Lines, StringBuilders and lists are passed as the caller's own objects, and the
 * callee's assignments to ref and out parameters land in the caller's variables, so the effect of
 * a call is exactly that of the converter method. Most members take the line by ref and rewrite it
 * in place. Some also report what they found through out values, such as the block type, a return
 * type, a base class or a needed closing brace. Any change to a converter method's signature must
 * be copied into its member here, as the argument lists are spelled out one by one.
 */
using System.Collections.Generic;
using System.Text;

/// <summary>
/// The declaration conversions under their z_a build name (DeclarationConverter order, z_a950 …
/// z_a976); each member calls DeclarationConverter.
/// </summary>
internal static class z_a949
{
    /// <summary>
    /// line and lineIndex are ref, so a conversion that moves on to later lines or rewrites the
    /// current one does so in the caller's variables. lineChanged is always assigned by the callee.
    /// </summary>
    internal static void z_a950(ref string line, StringBuilder output, List<string> lines, ref int lineIndex, Dictionary<string, int> counters, string context, bool firstOption, bool secondOption, out bool lineChanged, string methodContext) { DeclarationConverter.ConvertRefOutArguments(ref line, output, lines, ref lineIndex, counters, context, firstOption, secondOption, out lineChanged, methodContext); }
    internal static void z_a951(ref string line) { DeclarationConverter.ConvertPreprocessorDirective(ref line); }
    /// <summary>
    /// Four results come back through out parameters: blockType, isStaticConstructor, isConstructor
    /// and returnType. C# guarantees they are assigned when ConvertMethodDeclaration returns
    /// normally. refParameters and lines are the caller's own list objects.
    /// </summary>
    internal static void z_a954(ref string line, string methodName, string className, bool inInterface, bool isAbstract, bool isAutoProperty, bool noBody, List<string> refParameters, out BlockType blockType, List<string> lines, int lineIndex, bool registerParameters, bool unusedOption, out bool isStaticConstructor, bool isObsolete, out bool isConstructor, out string returnType) { DeclarationConverter.ConvertMethodDeclaration(ref line, methodName, className, inInterface, isAbstract, isAutoProperty, noBody, refParameters, out blockType, lines, lineIndex, registerParameters, unusedOption, out isStaticConstructor, isObsolete, out isConstructor, out returnType); }
    internal static void z_a956(ref string line, out string importedNamespace, out string alias) { DeclarationConverter.ConvertUsingDirective(ref line, out importedNamespace, out alias); }
    internal static void z_a957(ref string line) { DeclarationConverter.ConvertAsOperator(ref line); }
    /// <summary>
    /// isKeyword and isStatement are out and always set by the callee. The eleven flags from isTry
    /// to isYield are ref. They must hold a value before the call, and a flag the callee leaves
    /// alone keeps the caller's value.
    /// </summary>
    internal static void z_a959(string line, out bool isKeyword, out bool isStatement, ref bool isTry, ref bool isElse, ref bool isFinally, ref bool isDo, ref bool isOtherBlock, ref bool isChecked, ref bool isUnchecked, ref bool isUnsafe, ref bool isOpenBrace, ref bool isCloseBrace, ref bool isYield) { DeclarationConverter.ClassifyKeywordLine(line, out isKeyword, out isStatement, ref isTry, ref isElse, ref isFinally, ref isDo, ref isOtherBlock, ref isChecked, ref isUnchecked, ref isUnsafe, ref isOpenBrace, ref isCloseBrace, ref isYield); }
    internal static void z_a960(ref string line, out string extra, bool option) { DeclarationConverter.ConvertKeywords(ref line, out extra, option); }
    internal static void z_a961(ref string line, string typeName, bool isNested, out bool hasInterfaces) { DeclarationConverter.ConvertStructDeclaration(ref line, typeName, isNested, out hasInterfaces); }
    internal static void z_a962(ref string line, string typeName, bool isNested, out string baseClass, out bool hasInterfaces, out bool modifierChanged) { DeclarationConverter.ConvertClassDeclaration(ref line, typeName, isNested, out baseClass, out hasInterfaces, out modifierChanged); }
    internal static void z_a963(ref string line, bool isNested) { DeclarationConverter.ConvertEnumDeclaration(ref line, isNested); }
    internal static void z_a964(ref string line, string typeName, bool isNested) { DeclarationConverter.ConvertInterfaceDeclaration(ref line, typeName, isNested); }
    internal static void z_a965(ref string line) { DeclarationConverter.ConvertIsOperator(ref line); }
    internal static void z_a966(ref string line) { DeclarationConverter.ConvertTypeof(ref line); }
    internal static void z_a967(ref string line, bool isDeclaration, string className, string methodName, bool registerVariables, bool unusedOption, List<string> lines, int lineIndex, int level) { DeclarationConverter.ConvertFieldDeclaration(ref line, isDeclaration, className, methodName, registerVariables, unusedOption, lines, lineIndex, level); }
    internal static void z_a968(ref string line, int level) { DeclarationConverter.ConvertPropertyType(ref line, level); }
    /// <summary>
    /// needsClosingBrace and trailer are out, so the caller gets the callee's values for them on
    /// every normal return.
    /// </summary>
    internal static void z_a969(ref string line, List<string> lines, int lineIndex, out bool needsClosingBrace, out string trailer, int level) { DeclarationConverter.ConvertForeach(ref line, lines, lineIndex, out needsClosingBrace, out trailer, level); }
    internal static void z_a970(ref string line) { DeclarationConverter.ConvertLock(ref line); }
    /// <summary>
    /// before and after are out values assigned by ConvertUsingBlock. The line itself is rewritten
    /// through ref.
    /// </summary>
    internal static void z_a971(ref string line, bool isBlock, out string before, out string after) { DeclarationConverter.ConvertUsingBlock(ref line, isBlock, out before, out after); }
    internal static void z_a972(ref string line, out bool unresolved) { DeclarationConverter.ConvertNamedArguments(ref line, out unresolved); }
    /// <summary>
    /// Unlike most members, this one returns a bool, which is ReorderNamedArguments' own result.
    /// arguments is ref, and positions is always assigned on a normal return.
    /// </summary>
    internal static bool z_a973(ref string arguments, int count, z_a1272[] parameters, out List<int> positions) { return DeclarationConverter.ReorderNamedArguments(ref arguments, count, parameters, out positions); }
    internal static void z_a974(ref string line, StringBuilder output) { DeclarationConverter.ConvertObjectInitializer(ref line, output); }
    /// <summary>
    /// inComment, pendingComment, hasAttribute, attributeHandled and trailingComment are ref. Their
    /// values go in and the callee's last assignments come back out. handled is out, so it is
    /// always set by ConvertEnumMember.
    /// </summary>
    internal static void z_a975(ref string line, ConversionState enumInfo, StringBuilder output, List<string> lines, int lineIndex, ref bool inComment, ref string pendingComment, ref bool hasAttribute, ref bool attributeHandled, ref string trailingComment, out bool handled) { DeclarationConverter.ConvertEnumMember(ref line, enumInfo, output, lines, lineIndex, ref inComment, ref pendingComment, ref hasAttribute, ref attributeHandled, ref trailingComment, out handled); }
    internal static void z_a976(ref string line) { DeclarationConverter.OptimizeIncrements(ref line); }
    // The doc comment conversion has the same name in both classes; DeclarationConverter.cs does
    // not hold it, so the member of JavaTargetConversion is called.
    internal static void z_a310(ref string line) { JavaTargetConversion.ConvertDocComments(ref line); }
}
