/*
 * Each method here hands its arguments, in the same order and with the same ref and out modes, to
 * one ConversionHelper method, and returns that method's result where there is one. Nothing is
 * computed or kept here, so callers using these names get exactly the helper's behaviour. That
 * includes any change the helper makes to the caller's ref variables, to the shared lines list and
 * to the StringBuilder of preceding lines. A change to a helper's signature has to be mirrored in
 * the matching member here.
 */
using System.Collections.Generic;
using System.Text;

/// <summary>
/// The conversion helpers of CS2JConvert.cs under their z_a build name (ConversionHelper order,
/// z_a938 Initialize … z_a948 ParseVariableDeclaration); each member calls ConversionHelper.
/// </summary>
internal static class z_a937
{
    /// <summary>
    /// Six ref parameters carry the caller's own variables through: argument, line, linePosition,
    /// lineIndex, blockOpened and valueAssignmentAdded. Whatever ConvertByRefArgument assigns to
    /// them is what the caller sees afterwards. precedingLines, lines and tempVarNameCounts are
    /// passed as the same objects, so additions made to them are shared.
    /// </summary>
    internal static void z_a939(ref string argument, string calledMember, string argumentType, ref string line, ref int linePosition, StringBuilder precedingLines, List<string> lines, ref int lineIndex, Dictionary<string, int> tempVarNameCounts, string blockIndent, bool canOpenBlock, bool braceAlreadyWritten, ref bool blockOpened, ref bool valueAssignmentAdded) { ConversionHelper.ConvertByRefArgument(ref argument, calledMember, argumentType, ref line, ref linePosition, precedingLines, lines, ref lineIndex, tempVarNameCounts, blockIndent, canOpenBlock, braceAlreadyWritten, ref blockOpened, ref valueAssignmentAdded); }
    internal static void z_a940(ref string line, List<string> lines, ref int lineIndex, string returnType) { ConversionHelper.ConvertReturnStatement(ref line, lines, ref lineIndex, returnType); }
    internal static void z_a941(ref string text) { ConversionHelper.ConvertTypeKeywords(ref text); }
    internal static void z_a942(string line) { ConversionHelper.WarnIfLinqQuery(line); }
    /// <summary>
    /// C# requires the callee to assign every out parameter before a normal return. After this
    /// call, attributes, isObsolete and isSerializable always hold the helper's values, whatever
    /// the caller had in them.
    /// </summary>
    internal static void z_a944(ref string line, out string attributes, out bool isObsolete, out bool isSerializable) { ConversionHelper.ExtractAttributes(ref line, out attributes, out isObsolete, out isSerializable); }
    /// <summary>
    /// The six out flags are always set by CloseBlocks. needsStaticBlock and needsFields are ref,
    /// so they must be assigned before the call, and they keep the caller's value unless
    /// CloseBlocks changes it.
    /// </summary>
    internal static void z_a945(Stack<BlockInfo> openBlocks, List<string> lines, int lineIndex, bool partialDump, Queue<ClosedBlock> closedBlockInfos, out bool classClosed, out bool structClosed, out bool methodClosed, out bool enumClosed, out bool interfaceClosed, out bool namespaceClosed, ref bool needsStaticBlock, ref bool needsFields) { ConversionHelper.CloseBlocks(openBlocks, lines, lineIndex, partialDump, closedBlockInfos, out classClosed, out structClosed, out methodClosed, out enumClosed, out interfaceClosed, out namespaceClosed, ref needsStaticBlock, ref needsFields); }
    internal static void z_a946(List<string> lines, int propertyLineIndex, string propertyName, string propertyType, string parameterList, string accessModifier, string indent, bool isVirtual, bool isSealed, bool isOverride, bool isObsolete, bool isStatic) { ConversionHelper.ConvertPropertyAccessors(lines, propertyLineIndex, propertyName, propertyType, parameterList, accessModifier, indent, isVirtual, isSealed, isOverride, isObsolete, isStatic); }
    internal static void z_a947(ref string typeParameters, string whereClause) { ConversionHelper.ConvertTypeParameterConstraints(ref typeParameters, whereClause); }
    /// <summary>
    /// The bool result is ParseVariableDeclaration's own result. The out values are assigned on
    /// every normal return, whether the result is true or false.
    /// </summary>
    internal static bool z_a948(string declaration, bool isField, out string dataTypeBase, out string dataType, out string arrayModifier, out List<string> variableNames, out string typeArguments, out bool isImplicitlyTyped) { return ConversionHelper.ParseVariableDeclaration(declaration, isField, out dataTypeBase, out dataType, out arrayModifier, out variableNames, out typeArguments, out isImplicitlyTyped); }
}
