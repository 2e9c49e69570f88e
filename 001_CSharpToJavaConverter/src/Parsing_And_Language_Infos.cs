/*
 * Closes the innermost open brace block of C# source when its closing brace is reached, using a
 * stack of BlockInfo records that hold each block's kind, name, header-parse state and switch or
 * using details. CloseBlocks pops the top block, copies its kind, name and closing code into a
 * fresh ClosedBlock in the caller's queue, and lets the private CloseBlock decide by kind which
 * closed flags to raise. The inEnum and inInterface flags are shared by reference, so closing an
 * enum or interface clears the caller's own variables.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

/// <summary>
/// Holds the parse state of one open block; fields are public so the ref aliases below and the
/// caller can update them in place.
/// </summary>
internal class BlockInfo
{
    internal BlockType BlockType;
    internal string BlockName = "";
    /// <summary>
    /// When CloseBlocks is called with checkState set, a block only counts as closed if this is
    /// WaitingForClosingBrace.
    /// </summary>
    internal HeaderParseState State;
    internal string TypeParameters = "";
    internal string BaseTypeList = "";
    internal bool IsStatic;
    internal bool IsPartial;
    /// <summary>
    /// Shared storage for Indent, Header and z_a1058, so a write through any of those names changes
    /// this one value.
    /// </summary>
    internal string HeaderLine;
    internal int StartLine;
    internal bool BraceAdded;
    /// <summary>
    /// Copied into the ClosedBlock when the block is popped; UsingResource and z_a1065 refer to
    /// this same field.
    /// </summary>
    internal string ClosingCode = "";
    internal bool IsSwitchAsIf;
    internal bool IsFirstCase;
    internal string SwitchExpression = "";
    internal string SwitchEnumType = "";

    // Other names the callers use for the fields above.
    internal ref BlockType Type => ref BlockType;
    internal ref string Name => ref BlockName;
    internal ref HeaderParseState BraceState => ref State;
    internal ref string Indent => ref HeaderLine;
    internal ref string Header => ref HeaderLine;
    internal ref string UsingResource => ref ClosingCode;
    internal ref bool IsStringSwitch => ref IsSwitchAsIf;
    internal ref string z_a1058 => ref HeaderLine;
    internal ref bool z_a1059 => ref BraceAdded;
    internal ref BlockType z_a1062 => ref BlockType;
    internal ref HeaderParseState z_a1063 => ref State;
    internal ref string z_a1065 => ref ClosingCode;
    internal ref bool z_a1066 => ref IsSwitchAsIf;
    internal ref string z_a1067 => ref SwitchEnumType;
    internal ref string z_a1068 => ref SwitchExpression;
    internal ref bool z_a1069 => ref IsFirstCase;
    /// <summary>
    /// Each read yields a new copy through Clone.
    /// </summary>
    internal BlockInfo z_a489 => Clone;

    /// <summary>
    /// New blocks start in HeaderState unless the other constructor sets a state.
    /// </summary>
    internal BlockInfo(BlockType blockType, string headerLine)
    {
        BlockType = blockType;
        State = HeaderParseState.HeaderState;
        HeaderLine = headerLine;
    }

    internal BlockInfo(BlockType blockType, HeaderParseState state, string headerLine)
    {
        BlockType = blockType;
        State = state;
        HeaderLine = headerLine;
    }

    /// <summary>
    /// MemberwiseClone gives a shallow copy; every field is a value or an immutable string, so
    /// later changes to the copy do not reach the original.
    /// </summary>
    internal BlockInfo Clone { get { BlockInfo copy = (BlockInfo)MemberwiseClone(); return copy; } }

    internal static void CloseBlocks(System.Collections.Generic.Stack<BlockInfo> blockStack, System.Collections.Generic.List<string> lines, int lineIndex, bool checkState, System.Collections.Generic.Queue<ClosedBlock> closedBlocks, out bool closedClass, out bool closedStruct, out bool closedMethod, out bool closedEnum, out bool closedInterface, out bool closedNamespace, ref bool inEnum, ref bool inInterface)
    {
        closedClass = false;
        closedStruct = false;
        closedMethod = false;
        closedEnum = false;
        closedInterface = false;
        closedNamespace = false;

        bool isFirst = true;
        // The queue is emptied first, so afterwards it holds only the block popped by this call.
        closedBlocks.Clear();
        while (true)
        {
            if (blockStack.Count == 0)
                break;
            if (isFirst)
            {
                ClosedBlock closedBlock = new ClosedBlock();
                closedBlocks.Enqueue(closedBlock);
                BlockInfo block = blockStack.Pop();

                bool blockEnded;
                // This branch runs only while isFirst is true, so the condition always passes
                // checkState through unchanged.
                CloseBlock(block, lines, lineIndex, !isFirst ? false : checkState, out blockEnded, out closedClass, out closedStruct, out closedMethod, out closedEnum, out closedInterface, out closedNamespace, ref inEnum, ref inInterface);
                closedBlock.BlockType = block.BlockType;
                closedBlock.BlockName = block.BlockName;
                closedBlock.ClosingCode = block.ClosingCode;

                // If the block ended, isFirst becomes false and the loop repeats, but the next
                // pass stops at the final break, so at most one block is popped per call.
                if (blockEnded)
                {
                    isFirst = false;
                    continue;
                }
                break;
            }
            break;
        }
    }

    // The name the main pass uses for CloseBlocks.
    internal static void CloseBlock(System.Collections.Generic.Stack<BlockInfo> blockStack, System.Collections.Generic.List<string> lines, int lineIndex, bool checkState, System.Collections.Generic.Queue<ClosedBlock> closedBlocks, out bool closedClass, out bool closedStruct, out bool closedMethod, out bool closedEnum, out bool closedInterface, out bool closedNamespace, ref bool inEnum, ref bool inInterface) => CloseBlocks(blockStack, lines, lineIndex, checkState, closedBlocks, out closedClass, out closedStruct, out closedMethod, out closedEnum, out closedInterface, out closedNamespace, ref inEnum, ref inInterface);

    /// <summary>
    /// Sets blockEnded and the kind flags for one already-popped block; blockEnded starts true and
    /// is cleared only when the block continues on the next code line.
    /// </summary>
    private static void CloseBlock(BlockInfo block, System.Collections.Generic.List<string> lines, int lineIndex, bool checkState, out bool blockEnded, out bool closedClass, out bool closedStruct, out bool closedMethod, out bool closedEnum, out bool closedInterface, out bool closedNamespace, ref bool inEnum, ref bool inInterface)
    {
        closedClass = false;
        closedStruct = false;
        closedMethod = false;
        closedEnum = false;
        closedInterface = false;
        closedNamespace = false;
        blockEnded = true;

        // A block whose header is still being parsed returns here with blockEnded true and every
        // flag false, leaving inEnum and inInterface untouched.
        if (checkState && block.State != HeaderParseState.WaitingForClosingBrace)
            return;

        int nextLineIndex;

        switch (block.BlockType)
        {
            case BlockType.IfBlock:
            case BlockType.ElseIfBlock:
                nextLineIndex = LineHelper.NextCodeLine(lines, lineIndex + 1);
                if (nextLineIndex > -1)
                {
                    if (KeywordMatcher.StartsWithKeyword(lines[nextLineIndex].Trim(), Keywords.Else, false, true))
                    {
                        // The block has already been popped and queued by the caller; this only
                        // reports that the chain continues.
                        blockEnded = false; break;
                    }
                }
                break;

            case BlockType.TryBlock:
            case BlockType.CatchBlock:
                // A try or catch followed by catch or finally continues the same statement.
                nextLineIndex = LineHelper.NextCodeLine(lines, lineIndex + 1);
                if (nextLineIndex > -1)
                {
                    if (KeywordMatcher.StartsWithKeyword(lines[nextLineIndex].Trim(), Keywords.Catch, false, true) ||
                        KeywordMatcher.StartsWithKeyword(lines[nextLineIndex].Trim(), Keywords.Finally, false, true))
                    {
                        blockEnded = false; break;
                    }
                }
                break;

            // These kinds raise no flag, so the caller sees only the queued ClosedBlock.
            case BlockType.UnknownBlock:
            case BlockType.FixedBlock:
            case BlockType.LockBlock:
            case BlockType.UsingBlock:
            case BlockType.PropertyBlock:
            case BlockType.CheckedBlock:
            case BlockType.UncheckedBlock:
                break;

            case BlockType.NamespaceBlock:
                closedNamespace = true; break;

            case BlockType.MethodBlock:
            case BlockType.OperatorBlock:
                closedMethod = true; break;

            case BlockType.EnumBlock:
                // Clears the caller's inEnum through the ref parameter as well as reporting the
                // close.
                inEnum = false; closedEnum = true; break;

            case BlockType.InterfaceBlock:
                inInterface = false; closedInterface = true; break;

            case BlockType.ClassBlock:
                closedClass = true; break;

            case BlockType.StructBlock:
                closedStruct = true; break;
        }
    }
}
