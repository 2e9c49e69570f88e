/*
 * Translates C# source text into Java source text with a chain of line-based passes.
 * ConvertCSharpCode runs RunConvertCSharpToJava either directly or on a BackgroundWorker while
 * pumping UI events. That method prepares the source, runs four TypeRegistry scans, the main pass
 * (ConvertCSharpToJava handing each line to ConvertLine), ConvertJavaPostPass, helper-class
 * appending and the formatting pass, and checks for cancellation between steps. In the main pass,
 * QueueStackBlocks holds a stack of open blocks and a stack of enclosing types; together with the
 * static currentClassAndMemberData they decide where braces go and when type and method state is
 * reset. Lines consumed early are overwritten with "ignore" so later iterations skip them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;

internal static class CSharpToJavaConverter
{
    /// <summary>
    /// Data of the innermost class or struct being converted, shared by every method here. A class
    /// or struct header replaces it with a new entry that is also pushed on TypeStack. Closing that
    /// type sets it to the new top of TypeStack, or to null when none is left. A first pass clears
    /// it at its start and again at its end.
    /// </summary>
    private static ClassAndMemberData currentClassAndMemberData;

    /// <summary>
    /// One worker for the whole process, configured in the static constructor. ConvertCSharpCode
    /// starts it only when AppVar.RunSynchronously is false.
    /// </summary>
    private static BackgroundWorker backgroundWorker1 = new BackgroundWorker();

    /// <summary>
    /// Runs once before the class is first used, so the worker's flags and its DoWork handler are
    /// in place before any RunWorkerAsync call. DoWork then runs RunConvertCSharpToJava with the
    /// ConversionWorkItem passed as its argument.
    /// </summary>
    static CSharpToJavaConverter()
    {
        backgroundWorker1.WorkerReportsProgress = true;
        backgroundWorker1.WorkerSupportsCancellation = true;

        backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(RunConvertCSharpToJava);
    }

    /// <summary>
    /// Writes a declaration's opening brace. The three out flags are set to false and a pending
    /// comment is flushed onto the current line as a trailing "//" comment. Then a new line holding
    /// the header text and "{" is appended, followed by any pending closing braces. Both ref
    /// strings are emptied, so a second call writes neither of them again.
    /// </summary>
    private static void ProcessEndCharacters(
        ref String comment, ref String pendingClosingBraces, StringBuilder sb, String javaDeclarationHeaderType,
        out Boolean simpleBlockBraceFlag,
        out Boolean blockBraceOnNextLineFlag,
        out Boolean forceSimpleBlockBraceFlag)
    {
        simpleBlockBraceFlag = false;
        blockBraceOnNextLineFlag = false;
        forceSimpleBlockBraceFlag = false;

        // The comment goes out before the brace so it stays on the header line it came with,
        // rather than following the "{".
        if (comment.Length > 0)
        {
            sb.Append(" //" + comment);
            comment = "";
        }

        sb.Append(ConversionUtil.NewLine + javaDeclarationHeaderType + "{");
        sb.Append(pendingClosingBraces);
        pendingClosingBraces = "";
    }

    /// <summary>
    /// Resets method-scoped state when a method block closes; ProcessBraceOrBlockKeywordLine calls
    /// it. It clears the body flag, method name, static flag, InitializeComponent flag and return
    /// type in qsBlocks, the method scope in ScopeTracker, the temporary-variable counters and the
    /// list of methods with ref arguments. Leaving any of these set would carry one method's names
    /// and counters into the conversion of the next method.
    /// </summary>
    private static void ClearConversionData(QueueStackBlocks qsBlocks, String currentLine, List<String> lineList,
        ref int lineIndex, List<String> refArgumentMethods, Dictionary<String, int> tempVariableCounters,
        ref int catchCounter)
    {
        qsBlocks.InsideMethodBody = false;
        qsBlocks.CurrentMethodName = "";
        qsBlocks.CurrentMethodIsStatic = false;
        qsBlocks.InInitializeComponent = false;
        qsBlocks.CurrentMethodReturnType = "";
        ScopeTracker.ResetMethodScope();
        tempVariableCounters.Clear();
        // Zeroing this restarts catch variable numbering, so the first bare catch of the next
        // method gets plain "e" again rather than "e2".
        catchCounter = 0;
        refArgumentMethods.Clear();
    }

    /// <summary>
    /// Returns true only when the type stack is deep enough to hold a nested type and the innermost
    /// entry is not static. Example outside snippet mode: a lone top-level class gives Count 1 and
    /// false. Class A holding non-static class B gives Count 2 and true; if B were static the
    /// result would be false. The result is passed to DeclarationConverter for member and field
    /// headers.
    /// </summary>
    private static Boolean IsWithinBlockThatsNotAssignmentOrInvoction(
        Stack<ClassAndMemberData> typeStack)
    {
        // A snippet starts with a nameless entry already pushed by ConvertCSharpToJava, so one
        // more level is required here for the same nesting depth.
        if (ConversionState.IsSnippet)
        {
            if (typeStack.Count < 3)
            {
                return false;
            }
            else
            {
                return !typeStack.Peek().IsStatic;
            }
        }
        else
        {
            if (typeStack.Count < 2)
            {
                return false;
            }
            else
            {
                return !typeStack.Peek().IsStatic;
            }
        }
    }

    internal static String ConvertCSharpToJava(String inString, Boolean isPass2,
        Boolean updateAssemblyFilesFlag, QueueStackBlocks qsBlocksInput, Boolean updateMemberVariablesOnly,
        String classNameBeingConverted)
    {
        ConversionRun run = new ConversionRun();
        run.IsPass2 = isPass2;
        run.UpdateAssemblyFilesFlag = updateAssemblyFilesFlag;
        // A second pass continues from the block state handed in. A first pass, or a second pass
        // given null, starts from an empty state.
        run.QsBlocks = isPass2 && qsBlocksInput != null ? qsBlocksInput : new QueueStackBlocks();
        run.Lines.AddRange(ConversionUtil.GetLines(inString));
        // These two flags drive the snippet indentation stripping below. The first records that
        // some line did start with the indent unit; the second turns stripping off for the rest of
        // the run.
        Boolean seenIndentedLine = false;
        Boolean stopIndentStripping = false;
        run.QsBlocks.InsideMethodBody = updateMemberVariablesOnly;

        // Only the first pass clears the static conversion state. A second pass relies on what the
        // previous pass left in place.
        if (!isPass2)
        {
            currentClassAndMemberData = null;
            ConversionState.Reset();
            ScopeTracker.ResetAll();
            ScopeTracker.ResetTypeScope();
            ScopeTracker.ResetMethodScope();

            // A snippet has no type declaration of its own, so a nameless, non-static entry is
            // pushed to give members and statements an enclosing type. This is the extra level
            // that IsWithinBlockThatsNotAssignmentOrInvoction allows for.
            if (ConversionState.IsSnippet)
            {
                currentClassAndMemberData = new ClassAndMemberData("", "", false, false);
                run.QsBlocks.TypeStack.Push(currentClassAndMemberData);
                ConversionState.EnterType("", null, null);
            }
        }

        // The index starts at -1 and is incremented inside the try, so every line is visited and a
        // line that throws still moves the loop on. run.Lines.Count is read again on each turn
        // because ConvertLine and its helpers insert lines into the same list, such as a temporary
        // switch variable or a cast local for a widened parameter.
        int lineIter = -1;

        while (lineIter < run.Lines.Count - 1)
        {
            // Cancellation is honoured only on the asynchronous path; a synchronous run always
            // works through all lines.
            if (!AppVar.RunSynchronously && AppVar.ConversionCancelledFlag)
            {
                return "";
            }

            // Per-line notes are reset only on a first pass, matching the step below where only a
            // first pass writes notes out.
            if (!isPass2)
            {
                ConversionNotes.ClearLineNotes();
            }

            // A new LineState for each line keeps attribute flags, comments and brace requests
            // from leaking into the next line.
            LineState line = new LineState();

            try
            {
                lineIter++;

                line.LineIndex = lineIter;
                line.Text = run.Lines[lineIter].TrimEnd('\r');

                // Lines already consumed by earlier rewriting carry this exact text and are
                // dropped without output. Examples are merged case labels and the braces of a
                // switch turned into if/else.
                if (line.Text == "ignore")
                {
                    continue;
                }

                DebugTrace.StoreLine(line.Text, "MainPass", classNameBeingConverted, isPass2);

                if (!isPass2)
                {
                    // The indentation is taken from the line before snippet stripping or any of
                    // the rewriting below.
                    ConversionUtil.CurrentIndentation = ConversionUtil.GetIndentation(line.Text);
                }

                // On a first pass with a snippet indent level set, each non-blank, non-directive
                // line loses one leading IndentUnit. If a line without that indent appears before
                // any indented line has been seen, and it is not a brace line, stripping stops for
                // the rest of the run. Example with a four-space unit: "    x = 1;" becomes "x =
                // 1;". A leading "{" at column 0 does not stop stripping, but a leading "int y;"
                // at column 0 does. After an indented line has been seen, unindented lines are
                // left alone.
                if (!stopIndentStripping && !isPass2 && ConversionState.SnippetIndentLevel > 0 &&
                    line.Text.Trim().Length > 0 && !TextUtil.StartsWithChar(line.Text.TrimStart(), '#'))
                {
                    if (TextUtil.StartsWithText(line.Text, CodeHelper.IndentUnit))
                    {
                        line.Text = line.Text.Substring(CodeHelper.IndentUnit.Length);
                        seenIndentedLine = true;
                    }
                    else if (!seenIndentedLine && !TextUtil.StartsWithChar(line.Text.TrimStart(), '{') &&
                        !TextUtil.StartsWithChar(line.Text.TrimStart(), '}'))
                    {
                        stopIndentStripping = true;
                    }
                }

                // A false result means a helper has already written the line or the line is to be
                // removed. Nothing below runs for it, including the closing of single-statement
                // blocks.
                if (!ConvertLine(run, line, lineIter))
                {
                    continue;
                }

                // run.QsBlocks is read again after ConvertLine because directive handling receives
                // it by ref and may replace it.
                QueueStackBlocks qsBlocks = run.QsBlocks;
                StringBuilder sb = run.Output;

                // Attributes have no direct Java form, so any extracted attribute text raises a
                // note. ReportAndClearAttributes clears HasAttributes once it has reported them,
                // so they are not noted twice.
                if (line.HasAttributes && line.Attributes.Length > 0)
                {
                    ConversionNotes.AddNote(NoteType.Attributes);
                }

                if (!isPass2)
                {
                    ConversionNotes.AppendNotes(sb);
                }

                // An Obsolete attribute becomes an @Deprecated annotation on its own line, at the
                // line's indentation, ahead of the converted declaration.
                if (line.HasAttributes && line.IsObsolete)
                {
                    sb.Append(ConversionUtil.NewLine + ConversionUtil.GetIndentation(line.Text) + "@Deprecated");
                    line.IsObsolete = false;
                }

                // The first output line gets no leading newline, so the output never starts with
                // an empty line from here.
                if (sb.Length == 0)
                {
                    sb.Append(line.Text);
                }
                else
                {
                    sb.Append(ConversionUtil.NewLine + line.Text);
                }

                // The comment split off inside ConvertLine is put back after conversion, so
                // comment text never goes through the code rewrites.
                if (line.Comment.Length > 0)
                {
                    sb.Append(" //" + line.Comment);
                }

                // OpenBraceAfterLine is set when a case or default label is rewritten as an
                // if/else branch. The brace is placed at the indentation of the block on top of
                // the stack, which is the switch block.
                if (line.OpenBraceAfterLine)
                {
                    if (qsBlocks.Blocks.Count > 0)
                    {
                        sb.Append(ConversionUtil.NewLine + qsBlocks.Blocks.Peek().Indent + "{");
                    }
                }
                else if (TextUtil.StartsWithChar(line.Text.TrimStart(), '{') && line.ForEachExtraLine.Length > 0)
                {
                    // For a "{" line, an extra line produced by ConvertForEachHeader is written
                    // right after it, so it lands inside the loop body.
                    sb.Append(ConversionUtil.NewLine + line.ForEachExtraLine);
                }

                // The line ended the single statement of a header written without braces, such as
                // "if (x) y();". CloseBlocks pops the finished blocks and queues their text. Each
                // queued block writes that text, and a block whose "{" was synthesized earlier
                // gets a matching "}" at its indentation.
                if (line.CloseSingleStatementBlocks && qsBlocks.Blocks.Count > 0)
                {
                    Queue<BlockInfo> closedBlocks = new Queue<BlockInfo>();
                    Boolean classClosed, structClosed, methodClosed, enumClosed, typeScopeClosed, propertyClosed;

                    ScopeTracker.CloseBlocks(qsBlocks.Blocks, run.Lines, lineIter, false, closedBlocks,
                        out classClosed, out structClosed, out methodClosed, out enumClosed, out typeScopeClosed,
                        out propertyClosed, ref qsBlocks.InEnum, ref qsBlocks.InInterface);

                    while (closedBlocks.Count > 0)
                    {
                        BlockInfo closedBlock = closedBlocks.Dequeue();
                        closedBlock.AppendTo(sb);

                        if (closedBlock.IsBlockHeaderOpened)
                        {
                            sb.Append(ConversionUtil.NewLine + closedBlock.Indent + "}");
                        }
                    }

                    // Closing a class or struct also drops the symbols that were scoped to that
                    // type.
                    if (classClosed || structClosed)
                    {
                        ScopeTracker.ResetTypeScope();
                    }
                }
            }
            catch (Exception except)
            {
                // An exception from one line is reported into the output, and the loop carries on
                // with the next line.
                ConversionNotes.ReportMainPassError(run.Output, isPass2, except);
            }
        }

        // Imports are built only on a first pass. An import is added only when the converted text
        // needed it and does not already contain it, and a blank line separates the group from the
        // code.
        String prependImportsStr = "";

        if (!isPass2)
        {
            if (run.UsesSwing)
            {
                String importStatementJava = "import javax.swing.*;";

                if (ConversionUtil.IndexOfCode(run.Output.ToString(), importStatementJava, 0, false, true) == -1)
                {
                    prependImportsStr += importStatementJava + ConversionUtil.NewLine;
                }
            }

            if (run.UsesJavaUtil)
            {
                String importStatementJava = "import java.util.*;";

                if (ConversionUtil.IndexOfCode(run.Output.ToString(), importStatementJava, 0, false, true) == -1)
                {
                    prependImportsStr += importStatementJava + ConversionUtil.NewLine;
                }
            }

            if (prependImportsStr.Length > 0)
            {
                prependImportsStr += ConversionUtil.NewLine;
            }
        }

        String packageName = "";

        // The package name is built from the collected namespaces. The stack is popped until
        // empty, and each popped part is put in front of what was built so far. Example: "Outer"
        // then "Inner" pushed in that order pop as "Inner", then "Outer", giving "Outer.Inner".
        // With LowerCasePackageNames it becomes "outer.inner", and a PackagePrefix "p" gives
        // "p.outer.inner". When no namespace was collected, DefaultPackage is used if set.
        if (!isPass2)
        {
            // Cleared so a later conversion does not start with the last type of this one.
            currentClassAndMemberData = null;

            if (run.QsBlocks.Namespaces.Count > 0)
            {
                while (run.QsBlocks.Namespaces.Count > 0)
                {
                    String namespacePart = JavaOptions.LowerCasePackageNames ?
                        run.QsBlocks.Namespaces.Pop().ToLower() : run.QsBlocks.Namespaces.Pop();

                    if (packageName.Length == 0)
                    {
                        packageName = namespacePart;
                    }
                    else
                    {
                        packageName = namespacePart + "." + packageName;
                    }
                }

                if (packageName.Length > 0 && JavaOptions.PackagePrefix.Length > 0)
                {
                    packageName = JavaOptions.PackagePrefix + "." + packageName;
                }
            }
            else if (JavaOptions.DefaultPackage.Length > 0)
            {
                packageName = JavaOptions.DefaultPackage;
            }
        }

        // Output order is package line, blank line, imports, then the converted text with its
        // leading line breaks trimmed, so no extra blank lines sit between header and code.
        if (!isPass2 && packageName.Length > 0)
        {
            return "package " + packageName + ";" + ConversionUtil.NewLine + ConversionUtil.NewLine +
                prependImportsStr + run.Output.ToString().TrimStart('\n', '\r');
        }

        if (prependImportsStr.Length > 0)
        {
            return prependImportsStr + run.Output.ToString().TrimStart('\n', '\r');
        }

        // A second pass returns its output without package or import lines.
        return run.Output.ToString();
    }

    // Converts one line of the main pass. Returns false when the line is not to be written.
    private static Boolean ConvertLine(ConversionRun run, LineState line, int lineIter)
    {
        // Comments, directives, blank lines, fixed statements and extern alias lines leave early.
        // Next the trailing comment is split off, and the text goes through string literal, rename
        // and alias rewrites. Then attributes, brace and keyword lines, enum and interface members
        // and type-level declarations are handled, and statements run through a long chain of
        // expression and API rewrites. Each step edits line.Text in place. When a helper writes
        // its own output to sb, this method returns false so the caller does not write the line
        // again.
        List<String> lineList = run.Lines;
        StringBuilder sb = run.Output;

        // Whole-line comments pass through untouched and are written by the caller as they are.
        if (TextUtil.StartsWithText(line.Text.TrimStart(), "//"))
        {
            return true;
        }

        // Directive lines become comments through ProcessPreprocessorDirective. When that call
        // asks for pending single-statement blocks to close (after a deferred else statement, see
        // below), the blocks are closed here, before the directive text is written.
        if (TextUtil.StartsWithChar(line.Text.TrimStart(), '#'))
        {
            Boolean removeLine;

            ProcessPreprocessorDirective(ref line.Text, ref run.QsBlocks, lineList, lineIter, run.DirectiveStack,
                ref line.CloseSingleStatementBlocks, out removeLine);

            if (removeLine)
            {
                return false;
            }

            if (line.CloseSingleStatementBlocks && run.QsBlocks.Blocks.Count > 0)
            {
                Queue<BlockInfo> closedBlocks = new Queue<BlockInfo>();
                Boolean classClosed, structClosed, methodClosed, enumClosed, typeScopeClosed, propertyClosed;

                ScopeTracker.CloseBlocks(run.QsBlocks.Blocks, lineList, lineIter, false, closedBlocks,
                    out classClosed, out structClosed, out methodClosed, out enumClosed, out typeScopeClosed,
                    out propertyClosed, ref run.QsBlocks.InEnum, ref run.QsBlocks.InInterface);

                while (closedBlocks.Count > 0)
                {
                    BlockInfo closedBlock = closedBlocks.Dequeue();
                    closedBlock.AppendTo(sb);

                    if (closedBlock.IsBlockHeaderOpened)
                    {
                        sb.Append(ConversionUtil.NewLine + closedBlock.Indent + "}");
                    }
                }

                // Cleared so the caller does not close the same blocks a second time.
                line.CloseSingleStatementBlocks = false;
            }

            return true;
        }

        if (line.Text.Trim().Length == 0)
        {
            return true;
        }

        QueueStackBlocks qsBlocks = run.QsBlocks;

        // A fixed statement gets a FixedBlock so its braces pair up, and its header text is left
        // as is with a note. RemoveSpaces lets both "fixed(" and "fixed (" match.
        if (TextUtil.StartsWithText(TextUtil.RemoveSpaces(line.Text), Keywords.Fixed + "("))
        {
            qsBlocks.InsideMethodBody = true;
            qsBlocks.Blocks.Push(new QsBlock(BlockTypesEnum.FixedBlock, ConversionUtil.GetIndentation(line.Text)));
            ConversionNotes.AddNote(NoteType.NoEquivalentToFixedBlocks);
            return true;
        }

        if (TextUtil.StartsWithText(line.Text.TrimStart(), "extern alias"))
        {
            ConversionNotes.AddNote(NoteType.NoEquivalentToExternAlias);
            return true;
        }

        // The comment is split off first so none of the following rewrites touch it. Verbatim
        // string conversion and continuation joining receive the whole line list with the current
        // index. Joining runs last, so it sees the text after escapes, renames and both alias
        // expansions.
        LineUtil.SplitOffComment(ref line.Text, out line.Comment);
        StringLiteralConverter.ConvertVerbatimStrings(ref line.Text, lineList, lineIter);
        StringLiteralConverter.ConvertEscapes(ref line.Text);
        MemberRenamer.ApplyRenames(ref line.Text);
        UsingAliasConverter.ExpandAliases(ref line.Text, run.NamespaceAliases);
        UsingAliasConverter.ExpandAliases(ref line.Text, run.TypeAliases);
        StatementConverter.JoinContinuationLines(ref line.Text, lineList, lineIter, ref line.Comment);

        // Modifier normalization applies only outside method bodies, where member and type
        // declarations occur.
        if (!qsBlocks.InsideMethodBody)
        {
            Boolean modifiersChanged;
            BlockParser.NormalizeModifiers(ref line.Text, out modifiersChanged);
        }

        DeclarationConverter.PreprocessDeclarationLine(ref line.Text, sb, lineList, lineIter);

        // A line starting with "[" has its attributes moved into line.Attributes. The Obsolete,
        // Serializable, NonSerialized and Flags markers are recorded for later steps, and the text
        // left over is the declaration itself. If nothing is left, the now-empty text is returned
        // for output.
        if (TextUtil.StartsWithChar(line.Text.TrimStart(), '['))
        {
            ConversionNotes.CurrentOriginalLine = line.Text;
            ScopeTracker.ExtractAttributes(ref line.Text, out line.Attributes, out line.IsObsolete,
                out line.IsSerializable, out line.IsNonSerialized, out line.IsFlags);
            line.HasAttributes = true;

            if (line.Text.Trim().Length == 0)
            {
                return true;
            }

            String attributesWithoutSpaces = TextUtil.RemoveSpaces(line.Attributes);

            // For an attribute with a target prefix, everything up to the first colon is dropped
            // and "[" is restored. Example: "[return: NotNull]" becomes "[NotNull]".
            if (StatementConverter.IsAttributeTarget(attributesWithoutSpaces))
            {
                line.Attributes = "[" + line.Attributes.Substring(TextUtil.IndexOfText(line.Attributes, ":") + 1).Trim();
            }
        }
        else if (!run.IsPass2)
        {
            // Without attributes, the current text is recorded for notes on a first pass only; a
            // second pass leaves the recorded text as it was.
            ConversionNotes.CurrentOriginalLine = line.Text;
        }

        // Lone braces and keywords such as else, try, catch, finally, do, checked, unchecked and
        // unsafe are handled by ProcessBraceOrBlockKeywordLine. skipLine means it already wrote
        // the line or the line is dropped. isBraceOrBlockKeywordLine means the text is written as
        // is, with no further conversion.
        Boolean isBraceOrBlockKeywordLine, skipLine;

        ProcessBraceOrBlockKeywordLine(ref line.Text, qsBlocks, out isBraceOrBlockKeywordLine, out skipLine,
            run.IsPass2, sb, lineList, lineIter, ref line.LineIndex, run.RefArgumentMethods,
            run.TempVariableCounters, run.NativeLibraries, ref line.Comment, ref line.CloseSingleStatementBlocks,
            ref run.CatchCounter);

        if (skipLine)
        {
            return false;
        }

        if (isBraceOrBlockKeywordLine)
        {
            return true;
        }

        // Inside an enum body, member lines go to ConvertEnumMemberLine, which writes its own
        // output when it handles a line. An unhandled line continues with the common steps at the
        // end of this method.
        if (qsBlocks.InEnum)
        {
            Boolean enumLineHandled;

            DeclarationConverter.ConvertEnumMemberLine(ref line.Text, qsBlocks, sb, lineList, lineIter,
                ref line.HasAttributes, ref line.Attributes, ref line.IsObsolete, ref line.IsSerializable,
                ref line.Comment, out enumLineHandled);

            if (enumLineHandled)
            {
                return false;
            }
        }
        else
        {
            // Interface member lines are converted here and never reach the type-level switch.
            // Unconvertible members and events are commented out, events with a note. Otherwise
            // attributes are reported and the header goes through ConvertMemberHeader with the
            // interface flag set. A property result is dropped, since ConvertMemberHeader was
            // given sb for its output.
            if (qsBlocks.InInterface)
            {
                line.Text = line.Text.TrimEnd();

                if (LineClassifier.IsUnconvertible(line.Text))
                {
                    line.Text = LineUtil.CommentOut(line.Text);
                    return true;
                }

                if (LineClassifier.IsEventDeclaration(line.Text))
                {
                    line.Text = LineUtil.CommentOut(line.Text);
                    ConversionNotes.AddNote(NoteType.EventCannotBeConvertedToJava);
                    return true;
                }

                ReportAndClearAttributes(line.Text, sb, ref line.Attributes, ref line.HasAttributes);

                BlockTypesEnum memberBlockType;
                Boolean isIndexer;

                DeclarationConverter.ConvertMemberHeader(ref line.Text, LineClassifier.GetMethodName(line.Text, false),
                    ConversionState.CurrentTypeName(), true, false, false, false, run.RefArgumentMethods,
                    out memberBlockType, sb, lineList, lineIter, false, false, out line.IsStaticConstructor,
                    line.IsObsolete, out isIndexer, out qsBlocks.CurrentMethodReturnType, qsBlocks.InStruct);

                if (memberBlockType == BlockTypesEnum.PropertyBlock)
                {
                    return false;
                }

                ScopeTracker.ReplaceTypeNames(ref line.Text);

                if (JavaTranslator.ConvertCollectionTypes(ref line.Text))
                {
                    run.UsesJavaUtil = true;
                }

                return true;
            }

            // Implicit braces: when the block on top was opened by a header without "{", its first
            // statement line writes a synthesized "{" first. The block is then marked as opened
            // and moved to waiting for its statement. Lambda blocks are excluded, and this runs
            // only on a first pass or when assembly files are being updated.
            if (qsBlocks.Blocks.Count > 0)
            {
                if (!run.IsPass2 || run.UpdateAssemblyFilesFlag)
                {
                    QsBlock lastBlock = qsBlocks.Blocks.Peek();

                    if (lastBlock.BlockBraceState == BlockHierarchyStateEnum.HeaderState &&
                        lastBlock.BlockType != BlockTypesEnum.FieldLambdaBlock &&
                        lastBlock.BlockType != BlockTypesEnum.MethodLambdaBlock)
                    {
                        lastBlock.BlockBraceState = BlockHierarchyStateEnum.WaitingForStatement;
                        sb.Append(ConversionUtil.NewLine + lastBlock.Indent + "{");
                        lastBlock.IsBlockHeaderOpened = true;
                    }

                    // A statement ending in ';' completes a header written without braces, except
                    // a do block, which ends with its while line. One case is deferred: the
                    // statement follows an "else" line that itself follows #if, #else or #elif,
                    // and the next line is a directive. Example: "#if DEBUG", "else", "Log();",
                    // "#endif". Here closing waits until the directive is processed, so the
                    // synthesized "}" comes after it.
                    if (lastBlock.BlockBraceState == BlockHierarchyStateEnum.WaitingForStatement &&
                        TextUtil.EndsWithChar(line.Text.TrimEnd(), ';') &&
                        lastBlock.BlockType != BlockTypesEnum.DoWhileBlock)
                    {
                        line.CloseSingleStatementBlocks = true;

                        if (lineIter + 1 < lineList.Count && lineIter - 2 >= 0 &&
                            TextUtil.StartsWithChar(lineList[lineIter + 1].TrimStart(), '#') &&
                            ConversionUtil.StartsWithWord(lineList[lineIter - 1].Trim(), Keywords.Else, true, true))
                        {
                            if (TextUtil.StartsWithText(lineList[lineIter - 2].TrimStart(), "#if") ||
                                TextUtil.StartsWithText(lineList[lineIter - 2].TrimStart(), "#else") ||
                                TextUtil.StartsWithText(lineList[lineIter - 2].TrimStart(), "#elif"))
                            {
                                qsBlocks.CloseBlocksAfterDirective = true;
                                line.CloseSingleStatementBlocks = false;
                            }
                        }
                    }
                }
            }

            // Typed lambda parameters on this line are registered as locals. A line ending in "=>"
            // opens a block lambda, so its parameters are scoped to the current block depth.
            line.Text = line.Text.TrimEnd();
            Boolean endsWithLambdaArrow = TextUtil.EndsWithText(line.Text, "=>");
            RegisterLambdaParameters(line.Text, qsBlocks, endsWithLambdaArrow);

            // Lines inside a body, or lines that trimmed down to nothing, are treated as plain
            // statements. Everything else is classified below as a type-level declaration.
            if (qsBlocks.InsideMethodBody || line.Text.Trim().Length == 0)
            {
                line.LineType = LineTypeEnum.Other;
                StatementConverter.ProcessBodyLine(ref line.Text, lineList, ref line.LineIndex, endsWithLambdaArrow);
            }
            else
            {
                Boolean opensBlock = BlockParser.OpensBlock(line.Text, lineList, lineIter);

                // A field initialised with a block lambda pushes a FieldLambdaBlock and sets
                // InFieldLambda. While that holds, its lines are treated as declarations and
                // InsideMethodBody is set, so the lambda body takes the statement route. Both
                // flags are cleared when the lambda's closing brace arrives.
                if (!qsBlocks.InFieldLambda && opensBlock && endsWithLambdaArrow)
                {
                    qsBlocks.InFieldLambda = true;
                    qsBlocks.Blocks.Push(new QsBlock(BlockTypesEnum.FieldLambdaBlock,
                        BlockHierarchyStateEnum.HeaderState, ConversionUtil.GetIndentation(line.Text)));
                }

                if (qsBlocks.InFieldLambda)
                {
                    if (LineClassifier.IsEventDeclaration(line.Text))
                    {
                        line.LineType = LineTypeEnum.EventDeclaration;
                    }
                    else
                    {
                        line.LineType = LineTypeEnum.FileLevelDeclaration;
                    }

                    qsBlocks.InsideMethodBody = true;
                }
                else
                {
                    line.LineType = LineClassifier.GetLineType(line.Text, opensBlock, qsBlocks.Settings);

                    // Auto-properties become plain fields when the option is on and neither
                    // "private set" nor "private get" appears on the line.
                    if (line.LineType == LineTypeEnum.ShortHandProperty && PropertyOptions.ConvertAutoPropertiesToFields &&
                        TextUtil.IndexOfText(line.Text, "private set") == -1 &&
                        TextUtil.IndexOfText(line.Text, "private get") == -1)
                    {
                        PropertyConverter.ConvertAutoPropertyToField(ref line.Text, ref line.LineType, qsBlocks.TypeParameters);
                    }
                }

                switch (line.LineType)
                {
                    // Partial method definitions are commented out with a note. An unconvertible
                    // one is returned at once; otherwise the commented text still goes through the
                    // common steps after the switch.
                    case LineTypeEnum.PartialMethodDefinition:
                        ConversionNotes.AddNote(NoteType.PartialMethods);
                        line.Text = LineUtil.CommentOut(line.Text);

                        if (LineClassifier.IsUnconvertible(line.Text))
                        {
                            return true;
                        }

                        break;
                    // Abstract headers: attributes are reported first, then ConvertMemberHeader
                    // converts the header with the abstract flag. An abstract property is dropped
                    // here, since ConvertMemberHeader was given sb for its output.
                    case LineTypeEnum.AbstractMethodHeader:
                        {
                            ReportAndClearAttributes(line.Text, sb, ref line.Attributes, ref line.HasAttributes);

                            if (LineClassifier.IsUnconvertible(line.Text))
                            {
                                line.Text = LineUtil.CommentOut(line.Text);
                                return true;
                            }

                            BlockTypesEnum abstractBlockType;
                            Boolean isIndexer;

                            DeclarationConverter.ConvertMemberHeader(ref line.Text, LineClassifier.GetMethodName(line.Text, false),
                                ConversionState.CurrentTypeName(), false, true, false, false, run.RefArgumentMethods,
                                out abstractBlockType, sb, lineList, lineIter, false,
                                IsWithinBlockThatsNotAssignmentOrInvoction(qsBlocks.TypeStack), out line.IsStaticConstructor,
                                line.IsObsolete, out isIndexer, out qsBlocks.CurrentMethodReturnType, qsBlocks.InStruct);

                            if (abstractBlockType == BlockTypesEnum.PropertyBlock)
                            {
                                return false;
                            }

                            break;
                        }
                    // Short-hand properties are always dropped after ConvertMemberHeader, which
                    // receives sb and the line list to produce their Java form. The line text
                    // itself is never written.
                    case LineTypeEnum.ShortHandProperty:
                        {
                            ReportAndClearAttributes(line.Text, sb, ref line.Attributes, ref line.HasAttributes);

                            if (LineClassifier.IsUnconvertible(line.Text))
                            {
                                line.Text = LineUtil.CommentOut(line.Text);
                                return true;
                            }

                            BlockTypesEnum propertyBlockType;
                            Boolean isIndexer;

                            DeclarationConverter.ConvertMemberHeader(ref line.Text, LineClassifier.GetMethodName(line.Text, false),
                                ConversionState.CurrentTypeName(), false, false, true, false, run.RefArgumentMethods,
                                out propertyBlockType, sb, lineList, lineIter, false,
                                IsWithinBlockThatsNotAssignmentOrInvoction(qsBlocks.TypeStack), out line.IsStaticConstructor,
                                line.IsObsolete, out isIndexer, out qsBlocks.CurrentMethodReturnType, qsBlocks.InStruct);

                            return false;
                        }
                    // For extern declarations, any collected ref-argument method requires the
                    // RefObject helper class. "extern" becomes "native", and "native static" is
                    // reordered to "static native". When a DllImport attribute's first argument is
                    // a string literal, pending notes and the declaration are written at once,
                    // followed by a loader for that library, and the line is dropped. Otherwise
                    // the line continues normally.
                    case LineTypeEnum.APIDeclaration:
                        {
                            if (LineClassifier.IsUnconvertible(line.Text))
                            {
                                line.Text = LineUtil.CommentOut(line.Text);
                                return true;
                            }

                            BlockTypesEnum apiBlockType;
                            Boolean isIndexer;

                            DeclarationConverter.ConvertMemberHeader(ref line.Text, LineClassifier.GetMethodName(line.Text, false),
                                ConversionState.CurrentTypeName(), false, false, false, true, run.RefArgumentMethods,
                                out apiBlockType, sb, lineList, lineIter, false,
                                IsWithinBlockThatsNotAssignmentOrInvoction(qsBlocks.TypeStack), out line.IsStaticConstructor,
                                line.IsObsolete, out isIndexer, out qsBlocks.CurrentMethodReturnType, qsBlocks.InStruct);

                            if (run.RefArgumentMethods.Count > 0)
                            {
                                HelperClasses.Require(HelperClassType.RefObject);
                            }

                            ConversionUtil.ReplaceWord(ref line.Text, Keywords.Extern, Keywords.Native, false, false, true);
                            ConversionUtil.ReplaceWord(ref line.Text, "native static", "static native", false, false, true);

                            int dllImportIndex = TextUtil.IndexOfText(line.Attributes, "DllImport");

                            if (dllImportIndex > -1)
                            {
                                // A library name given as anything other than a quoted literal,
                                // such as a constant, falls through without a loader.
                                int openParenIndex = TextUtil.IndexOfChar(line.Attributes, '(', dllImportIndex);

                                if (openParenIndex > -1)
                                {
                                    char firstArgumentChar = ConversionUtil.NextNonSpaceChar(line.Attributes, openParenIndex + 1);

                                    if (firstArgumentChar == '"')
                                    {
                                        ConversionNotes.AppendNotes(sb);
                                        ScopeTracker.ReplaceTypeNames(ref line.Text);
                                        sb.Append(ConversionUtil.NewLine + line.Text);

                                        int quoteIndex = TextUtil.IndexOfText(line.Attributes, "\"", openParenIndex);
                                        String libraryName = ConversionUtil.GetStringLiteral(line.Attributes.Substring(quoteIndex));

                                        // NativeLibraries is cleared whenever a class or struct
                                        // closes, so libraries are tracked per type.
                                        JavaTranslator.WriteNativeLibraryLoader(line.Text, libraryName, run.NativeLibraries, sb);
                                        line.Attributes = "";
                                        line.HasAttributes = false;
                                        return false;
                                    }
                                }
                            }

                            break;
                        }
                    // Delegate declarations are written as a Java interface by
                    // WriteDelegateInterface, and the line is dropped. A delegate not found in
                    // TypeRegistry by name and type-parameter count is returned unchanged. A
                    // declaration without an access modifier uses Keywords.DefaultDelegateAccess.
                    case LineTypeEnum.DelegateDeclaration:
                        {
                            if (LineClassifier.IsUnconvertible(line.Text))
                            {
                                line.Text = LineUtil.CommentOut(line.Text);
                                return true;
                            }

                            String delegateName = LineClassifier.GetDelegateName(line.Text);
                            String delegateTypeParameters = LineClassifier.GetDelegateTypeParameters(line.Text);
                            DelegateInfo delegateInfo = TypeRegistry.FindDelegate(delegateName,
                                GenericsHelper.CountTypeParameters(delegateTypeParameters));

                            if (delegateInfo == null)
                            {
                                return true;
                            }

                            String delegateAccess = LineClassifier.GetAccessModifier(line.Text);

                            if (delegateAccess.Length == 0)
                            {
                                delegateAccess = Keywords.DefaultDelegateAccess;
                            }

                            ExpressionConverter.WriteDelegateInterface(delegateName, sb, ConversionUtil.GetIndentation(line.Text),
                                TypeMapper.ConvertAccessModifier(delegateAccess), delegateInfo.ReturnType, delegateInfo.ParameterList);
                            return false;
                        }
                    // Method headers go to ConvertMethodHeader. skipMethodLine drops the line, and
                    // methodLineDone writes it without the common steps. Otherwise the converted
                    // header continues through the shared rewrites below.
                    case LineTypeEnum.MethodHeader:
                        {
                            Boolean skipMethodLine, methodLineDone;

                            ConvertMethodHeader(ref line.Text, qsBlocks, sb, lineList, lineIter, line.IsObsolete,
                                ref line.HasAttributes, ref line.Attributes, run.RefArgumentMethods,
                                out line.IsStaticConstructor, out skipMethodLine, out methodLineDone);

                            if (skipMethodLine)
                            {
                                return false;
                            }

                            if (methodLineDone)
                            {
                                return true;
                            }

                            break;
                        }
                    // Class headers: recording that a type was seen stops later namespaces from
                    // becoming package parts. An unconvertible header comments out its whole
                    // block. Otherwise the header is converted, and a ClassBlock and a new
                    // ClassAndMemberData entry are pushed, the entry becoming current. The base
                    // type and type parameters are then registered for member renaming.
                    case LineTypeEnum.ClassHeader:
                        {
                            qsBlocks.SeenTypeDeclaration = true;
                            ScopeTracker.ResetTypeScope();

                            if (LineClassifier.IsUnconvertible(line.Text))
                            {
                                BlockParser.CommentOutBlock(ref line.Text, lineList, lineIter);
                                return true;
                            }

                            String className = LineClassifier.GetClassName(line.Text);
                            List<String> classGenericNames;
                            Dictionary<String, List<String>> classGenericConstraints;

                            GenericsHelper.GetTypeParameters(line.Text, out classGenericNames, out classGenericConstraints);
                            // A static class is detected by the word static anywhere on the header
                            // line.
                            Boolean isStaticClass = ConversionUtil.IndexOfWord(line.Text, Keywords.Static, 0, false, true) > -1;
                            JavaTranslator.RegisterTypeName(className);

                            String baseTypes;
                            Boolean hasImplements;

                            DeclarationConverter.ConvertClassHeader(ref line.Text, className,
                                ConversionState.IsNested(qsBlocks.TypeStack.Count), out baseTypes, out hasImplements,
                                out qsBlocks.InStruct, out qsBlocks.TypeParameters, out qsBlocks.BaseInterfaces,
                                out qsBlocks.BaseInterfaceGenericCounts);

                            // Serializable is added to the implements list. Example: "public class
                            // A implements X" becomes "public class A implements X, Serializable".
                            // A plain "public class A" gets Keywords.Implements plus "
                            // Serializable" appended. The flag is then cleared.
                            if (line.IsSerializable)
                            {
                                if (hasImplements)
                                {
                                    line.Text += ", Serializable";
                                }
                                else
                                {
                                    line.Text = line.Text + " " + Keywords.Implements + " Serializable";
                                }

                                line.IsSerializable = false;
                            }

                            qsBlocks.Blocks.Push(new QsBlock(BlockTypesEnum.ClassBlock, ConversionUtil.GetIndentation(line.Text)));
                            currentClassAndMemberData = new ClassAndMemberData(className, baseTypes, false, isStaticClass);
                            qsBlocks.TypeStack.Push(currentClassAndMemberData);
                            ConversionState.EnterType(className, classGenericNames, classGenericConstraints);

                            String baseTypeName, baseTypeArguments;

                            GenericsHelper.SplitGenericType(baseTypes, out baseTypeName, out baseTypeArguments);
                            ConversionState.SetBaseType(baseTypeName, baseTypeArguments);
                            ConversionState.SetTypeParameters(qsBlocks.TypeParameters);

                            if (baseTypes.Length > 0)
                            {
                                MemberRenamer.RegisterBaseType(baseTypeName, baseTypeArguments, currentClassAndMemberData.MemberRenames);
                            }

                            if (qsBlocks.TypeParameters != null)
                            {
                                MemberRenamer.RegisterTypeParameters(qsBlocks.TypeParameters, currentClassAndMemberData.MemberRenames);
                            }

                            break;
                        }
                    // Struct headers follow the class route, with a note that user-defined value
                    // types have no Java equivalent. InStruct is set, and the entry pushed on
                    // TypeStack carries the struct flag and no base type.
                    case LineTypeEnum.StructureHeader:
                        {
                            qsBlocks.SeenTypeDeclaration = true;
                            ScopeTracker.ResetTypeScope();

                            if (LineClassifier.IsUnconvertible(line.Text))
                            {
                                BlockParser.CommentOutBlock(ref line.Text, lineList, lineIter);
                                return true;
                            }

                            String structName = LineClassifier.GetStructName(line.Text);
                            JavaTranslator.RegisterTypeName(structName);

                            List<String> structGenericNames;
                            Dictionary<String, List<String>> structGenericConstraints;

                            GenericsHelper.GetTypeParameters(line.Text, out structGenericNames, out structGenericConstraints);
                            ConversionNotes.AddNote(NoteType.NoUserDefinedValueTypes);
                            qsBlocks.InStruct = true;

                            Boolean structHasImplements;

                            DeclarationConverter.ConvertStructHeader(ref line.Text, structName,
                                ConversionState.IsNested(qsBlocks.TypeStack.Count), out structHasImplements,
                                out qsBlocks.TypeParameters);

                            if (line.IsSerializable)
                            {
                                if (structHasImplements)
                                {
                                    line.Text += ", Serializable";
                                }
                                else
                                {
                                    line.Text = line.Text + " " + Keywords.Implements + " Serializable";
                                }

                                line.IsSerializable = false;
                            }

                            qsBlocks.Blocks.Push(new QsBlock(BlockTypesEnum.StructBlock, ConversionUtil.GetIndentation(line.Text)));
                            currentClassAndMemberData = new ClassAndMemberData(structName, "", true, false);
                            qsBlocks.TypeStack.Push(currentClassAndMemberData);
                            ConversionState.EnterType(structName, structGenericNames, structGenericConstraints);
                            break;
                        }
                    // Interface headers set InInterface, so later member lines take the interface
                    // branch above. Interfaces are entered in ConversionState and get a block but,
                    // unlike classes and structs, no TypeStack entry.
                    case LineTypeEnum.InterfaceHeader:
                        {
                            qsBlocks.SeenTypeDeclaration = true;

                            if (LineClassifier.IsUnconvertible(line.Text))
                            {
                                BlockParser.CommentOutBlock(ref line.Text, lineList, lineIter);
                                return true;
                            }

                            List<String> interfaceGenericNames;
                            Dictionary<String, List<String>> interfaceGenericConstraints;

                            GenericsHelper.GetTypeParameters(line.Text, out interfaceGenericNames, out interfaceGenericConstraints);
                            qsBlocks.InInterface = true;

                            String interfaceName = LineClassifier.GetInterfaceName(line.Text);
                            JavaTranslator.RegisterTypeName(interfaceName);

                            DeclarationConverter.ConvertInterfaceHeader(ref line.Text, interfaceName,
                                ConversionState.IsNested(qsBlocks.TypeStack.Count), out qsBlocks.TypeParameters);
                            ConversionState.EnterType(interfaceName, interfaceGenericNames, interfaceGenericConstraints);
                            qsBlocks.Blocks.Push(new QsBlock(BlockTypesEnum.InterfaceBlock, ConversionUtil.GetIndentation(line.Text)));
                            break;
                        }
                    // Enum headers reset the per-enum state (name, Flags marker, whether a value
                    // was seen, last value) before pushing an EnumBlock. Member lines then go to
                    // ConvertEnumMemberLine until the enum's closing brace resets the same fields.
                    case LineTypeEnum.EnumHeader:
                        qsBlocks.EnumName = LineClassifier.GetEnumName(line.Text);
                        qsBlocks.InEnum = true;
                        qsBlocks.EnumIsFlags = line.IsFlags;
                        qsBlocks.EnumValueSeen = false;
                        qsBlocks.LastEnumValue = "";
                        qsBlocks.SeenTypeDeclaration = true;
                        JavaTranslator.RegisterTypeName(qsBlocks.EnumName);
                        DeclarationConverter.ConvertEnumHeader(ref line.Text,
                            ConversionState.IsNested(qsBlocks.TypeStack.Count), qsBlocks.EnumIsFlags);
                        qsBlocks.Blocks.Push(new QsBlock(BlockTypesEnum.EnumBlock, ConversionUtil.GetIndentation(line.Text)));
                        break;
                    // Events declared inside a field lambda are commented out with a note. If such
                    // a declaration has accessors, a FieldLambdaBlock is pushed so the accessor
                    // block's braces have a block to close. Other events become a simulated-event
                    // field through ConvertEventDeclaration.
                    case LineTypeEnum.EventDeclaration:
                        if (LineClassifier.IsUnconvertible(line.Text))
                        {
                            line.Text = LineUtil.CommentOut(line.Text);
                            return true;
                        }

                        if (qsBlocks.InFieldLambda)
                        {
                            line.Text = LineUtil.CommentOut(line.Text);
                            ConversionNotes.AddNote(NoteType.EventCannotBeConvertedToJava);

                            if (LineClassifier.HasEventAccessors(line.Text))
                            {
                                qsBlocks.Blocks.Push(new QsBlock(BlockTypesEnum.FieldLambdaBlock,
                                    BlockHierarchyStateEnum.HeaderState, ConversionUtil.GetIndentation(line.Text)));
                            }

                            return true;
                        }

                        ConvertEventDeclaration(ref line.Text);
                        return true;
                    // An explicit event header has its whole block commented out, with a note.
                    case LineTypeEnum.ExplicitEventHeader:
                        ConversionNotes.AddNote(NoteType.EventCannotBeConvertedToJava);
                        BlockParser.CommentOutBlock(ref line.Text, lineList, lineIter);
                        return true;
                    // Field-level lines: a lone ";" is dropped and unconvertible ones are
                    // commented out. Fixed-size buffers, with the word fixed and text ending in
                    // "]" before any ';', get a note and stay unchanged. Other fields have their
                    // casts converted and are marked as field declarations before
                    // ConvertFieldDeclaration rewrites them.
                    case LineTypeEnum.FileLevelDeclaration:
                        {
                            if (line.Text.Trim() == ";")
                            {
                                return false;
                            }

                            if (LineClassifier.IsUnconvertible(line.Text))
                            {
                                line.Text = LineUtil.CommentOut(line.Text);
                                return true;
                            }

                            if (ConversionUtil.IndexOfWord(line.Text, Keywords.Fixed, 0, false, true) > -1 &&
                                TextUtil.EndsWithChar(line.Text.TrimEnd(';', ' '), ']'))
                            {
                                ConversionNotes.AddNote(NoteType.FixedSizeBuffers);
                                return true;
                            }

                            Boolean castsConverted;

                            StatementConverter.ConvertCasts(ref line.Text, out castsConverted);
                            line.IsFieldDeclaration = true;
                            DeclarationConverter.ConvertFieldDeclaration(ref line.Text, true, ConversionState.CurrentTypeName(),
                                false, IsWithinBlockThatsNotAssignmentOrInvoction(qsBlocks.TypeStack), lineList, lineIter, 0,
                                line.IsNonSerialized);
                            break;
                        }
                    // Using directives: an alias is recorded once, and the first mapping wins for
                    // a repeated alias. Anything ConvertUsingStatement marks for removal is
                    // dropped. A kept directive is rewritten as an import, and any extra import
                    // line is written to sb first, so it comes before this line's text.
                    case LineTypeEnum.UsingStatement:
                        {
                            Boolean removeUsing, isTypeAlias;
                            String usingNamespace, usingAlias, importLine;

                            DeclarationConverter.ConvertUsingStatement(ref line.Text, out removeUsing, out usingNamespace,
                                out usingAlias, out isTypeAlias, out importLine);

                            if (usingAlias.Length > 0)
                            {
                                if (isTypeAlias)
                                {
                                    if (!run.TypeAliases.ContainsKey(usingAlias))
                                    {
                                        run.TypeAliases.Add(usingAlias, usingNamespace);
                                    }
                                }
                                else if (!run.NamespaceAliases.ContainsKey(usingAlias))
                                {
                                    run.NamespaceAliases.Add(usingAlias, usingNamespace);
                                }
                            }
                            else if (usingNamespace == "System" || TextUtil.StartsWithText(usingNamespace, "System."))
                            {
                                // Non-alias directives for "System" itself or any "System."
                                // namespace are dropped; the name is compared as a whole, so
                                // "SystemTools" is kept.
                                return false;
                            }

                            if (removeUsing)
                            {
                                return false;
                            }

                            ImportManager.ConvertImports(ref line.Text);

                            if (importLine.Length > 0)
                            {
                                sb.Append(ConversionUtil.NewLine + importLine);
                            }

                            return true;
                        }
                    // Namespace declarations: for a dotted name, each parent prefix that
                    // ImportManager knows and has not yet imported gets an import line. Only
                    // namespaces that come before any type declaration are kept for the package
                    // name; a later one gets a note. A NamespaceBlock is always pushed, and the
                    // line itself is dropped.
                    case LineTypeEnum.NamespaceStatement:
                        {
                            String namespaceName = LineClassifier.GetNamespaceName(line.Text);
                            ConversionState.SetNamespace(namespaceName);

                            if (TextUtil.IndexOfChar(namespaceName, '.') > -1)
                            {
                                int dotIndex = -1;

                                // Starting at -1 makes the first search begin at index 0, and each
                                // dot found yields the prefix before it. Example:
                                // "Outer.Mid.Inner" checks "Outer" and then "Outer.Mid".
                                while ((dotIndex = TextUtil.IndexOfChar(namespaceName, '.', dotIndex + 1)) > -1)
                                {
                                    String parentNamespace = namespaceName.Substring(0, dotIndex);

                                    if (ImportManager.IsKnownNamespace(parentNamespace) && !ImportManager.IsImported(parentNamespace))
                                    {
                                        sb.Append(ConversionUtil.NewLine + "import " + parentNamespace + ".*;");
                                        ImportManager.MarkImported(parentNamespace);
                                    }
                                }
                            }

                            if (qsBlocks.SeenTypeDeclaration)
                            {
                                ConversionNotes.AddNote(NoteType.OnlyBeginningOfFileNamespacesCanBeConvertedToPackage);
                                ConversionNotes.AppendNotes(sb);
                            }
                            else
                            {
                                qsBlocks.Namespaces.Push(namespaceName);
                            }

                            qsBlocks.Blocks.Push(new QsBlock(BlockTypesEnum.NamespaceBlock, ConversionUtil.GetIndentation(line.Text)));
                            return false;
                        }
                }
            }

            // Literals are masked while sizeof is processed, so the word inside string text is not
            // matched. Each sizeof of a primitive or a known struct is replaced, and any sizeof
            // still present afterwards raises a note.
            if (line.LineType == LineTypeEnum.Other || line.LineType == LineTypeEnum.FileLevelDeclaration)
            {
                LiteralMasker.Mask(ref line.Text);

                int sizeofIndex = -1;

                // The search resumes one past the last hit on the already-changed text, so an
                // unsupported operand is stepped over rather than found again.
                while ((sizeofIndex = ConversionUtil.IndexOfWord(line.Text, "sizeof(", sizeofIndex + 1, false, true)) > -1)
                {
                    int openParenIndex = TextUtil.IndexOfChar(line.Text, '(', sizeofIndex);
                    int closeParenIndex = BracketUtil.FindClosing(line.Text, openParenIndex, BracketKind.Round);
                    String sizeofType = BracketUtil.GetBetween(line.Text, openParenIndex, closeParenIndex).Trim();
                    PrimitiveKind primitiveKind = TypeInference.GetPrimitiveKind(sizeofType);

                    if (primitiveKind != PrimitiveKind.None || SymbolTable.IsKnownStruct(sizeofType))
                    {
                        JavaTranslator.ConvertSizeof(ref line.Text, primitiveKind, sizeofIndex, closeParenIndex);
                    }
                }

                if (ConversionUtil.IndexOfWord(line.Text, "sizeof", 0, false, true) > -1)
                {
                    ConversionNotes.AddNote(NoteType.NoEquivalentToSizeOf);
                }

                LiteralMasker.Unmask(ref line.Text);
            }

            // Statements: locals declared on the line are registered and casts converted. Then the
            // first matching form among local declaration, if, else if, for, foreach, while,
            // do-while end, catch, case, switch, default, lock and using is handled. Most of these
            // push a block for brace tracking.
            if (line.LineType == LineTypeEnum.Other)
            {
                SymbolTable.RegisterLocalDeclarations(ref line.Text, ConversionState.CurrentTypeName(), line.IsFieldDeclaration);

                Boolean localCastsConverted;
                StatementConverter.ConvertCasts(ref line.Text, out localCastsConverted);

                // A local declaration inside a body uses the field-declaration rewrite, with the
                // current block depth passed in.
                if (qsBlocks.InsideMethodBody && LineUtil.IsLocalDeclaration(line.Text))
                {
                    line.IsFieldDeclaration = true;
                    DeclarationConverter.ConvertFieldDeclaration(ref line.Text, false, "", false, false, lineList, lineIter,
                        qsBlocks.Blocks.Count, false);
                }
                else if (BlockParser.IsIf(line.Text))
                {
                    qsBlocks.InsideMethodBody = true;
                    qsBlocks.Blocks.Push(new QsBlock(BlockTypesEnum.IfBlock, ConversionUtil.GetIndentation(line.Text)));
                }
                else if (BlockParser.IsElseIf(line.Text))
                {
                    qsBlocks.InsideMethodBody = true;
                    qsBlocks.Blocks.Push(new QsBlock(BlockTypesEnum.ElseIfBlock, ConversionUtil.GetIndentation(line.Text)));
                    line.IsElseIf = true;
                }
                else if (BlockParser.IsFor(line.Text))
                {
                    // for headers are rewritten, with access to the following lines, and a
                    // ForBlock is pushed at the header's indentation.
                    qsBlocks.InsideMethodBody = true;
                    DeclarationConverter.ConvertForHeader(ref line.Text, qsBlocks.Blocks.Count);
                    LineUtil.ConvertForLoop(ref line.Text, lineList, lineIter);
                    QsBlock forBlock = new QsBlock(BlockTypesEnum.ForBlock, ConversionUtil.GetIndentation(line.Text));
                    qsBlocks.Blocks.Push(forBlock);
                }
                else if (TextUtil.StartsWithText(line.Text.TrimStart(), Keywords.For + Keywords.Each + " (") ||
                    TextUtil.StartsWithText(line.Text.TrimStart(), Keywords.For + Keywords.Each + "("))
                {
                    // foreach is recognised by its text, with or without a space before "(". The
                    // header conversion can produce an extra line, which the caller writes after
                    // the loop's "{".
                    qsBlocks.InsideMethodBody = true;
                    QsBlock forEachBlock = new QsBlock(BlockTypesEnum.ForEachBlock, ConversionUtil.GetIndentation(line.Text));
                    DeclarationConverter.ConvertForEachHeader(ref line.Text, lineList, lineIter, out line.ForEachExtraLine,
                        qsBlocks.Blocks.Count);
                    qsBlocks.Blocks.Push(forEachBlock);
                }
                else if (BlockParser.IsWhile(line.Text))
                {
                    // A while ending in ';' is the tail of a do-while. If the do block's "{" was
                    // synthesized, "} " is put in front so the brace closes on the same line, and
                    // the block is marked not opened so no second "}" is written. The do block is
                    // then closed after this line. A while without ';' opens its own WhileBlock.
                    qsBlocks.InsideMethodBody = true;

                    if (TextUtil.EndsWithChar(line.Text, ';'))
                    {
                        if (qsBlocks.Blocks.Count > 0 && qsBlocks.Blocks.Peek().BlockType == BlockTypesEnum.DoWhileBlock)
                        {
                            if (qsBlocks.Blocks.Peek().IsBlockHeaderOpened)
                            {
                                line.Text = ConversionUtil.GetIndentation(line.Text) + "} " + line.Text.TrimStart();
                                qsBlocks.Blocks.Peek().IsBlockHeaderOpened = false;
                            }

                            line.CloseSingleStatementBlocks = true;
                        }
                    }
                    else
                    {
                        qsBlocks.Blocks.Push(new QsBlock(BlockTypesEnum.WhileBlock, ConversionUtil.GetIndentation(line.Text)));
                        LineUtil.ConvertWhileLoop(ref line.Text, lineList, lineIter);
                    }
                }
                else if (BlockParser.IsDoWhileEnd(line.Text))
                {
                    // Other do-while endings close the do block only when it is on top of the
                    // stack.
                    qsBlocks.InsideMethodBody = true;

                    if (qsBlocks.Blocks.Count > 0 && qsBlocks.Blocks.Peek().BlockType == BlockTypesEnum.DoWhileBlock)
                    {
                        line.CloseSingleStatementBlocks = true;
                    }
                }
                else if (ConversionUtil.StartsWithWord(line.Text.TrimStart(), Keywords.Catch, false, true))
                {
                    // catch headers with an exception type. The catch counter is shared with bare
                    // catch handling in ProcessBraceOrBlockKeywordLine, so variable numbering runs
                    // across the whole method.
                    DeclarationConverter.ConvertCatchHeader(ref line.Text, ref run.CatchCounter, qsBlocks.Blocks.Count,
                        lineList, lineIter);
                    qsBlocks.Blocks.Push(new QsBlock(BlockTypesEnum.CatchBlock, ConversionUtil.GetIndentation(line.Text)));
                }
                else if (ConversionUtil.StartsWithWord(line.Text.TrimStart(), Keywords.Case, false, true))
                {
                    // For a case label in a switch over an enum, the enum type qualifier is
                    // stripped: first the full type name, then each dotted suffix of it. Example:
                    // with switch enum type "Outer.Color", "Outer.Color." and then "Color." are
                    // removed, so "case Outer.Color.Red:" and "case Color.Red:" both become "case
                    // Red:".
                    qsBlocks.InsideMethodBody = true;
                    JavaTranslator.ConvertCaseLabel(ref line.Text);

                    String switchEnumType = qsBlocks.Blocks.Peek().SwitchEnumType;

                    if (switchEnumType.Length > 0)
                    {
                        ConversionUtil.ReplaceWord(ref line.Text, switchEnumType + ".", "", true, false, true);

                        int dotIndex = -1;

                        while ((dotIndex = TextUtil.IndexOfChar(switchEnumType, '.', dotIndex + 1)) > -1)
                        {
                            String enumTypeSuffix = switchEnumType.Substring(dotIndex + 1);
                            ConversionUtil.ReplaceWord(ref line.Text, enumTypeSuffix + ".", "", true, false, true);
                        }

                        return true;
                    }

                    // Case labels of a switch rewritten as if/else: the first label starts an if,
                    // and later ones first close the previous branch with "}" and use the else-if
                    // keyword. Case labels that follow directly are merged with "||" and
                    // overwritten with "ignore". Example with expression s: "case 1:" followed by
                    // "case 2:" gives "if (s == 1 || s == 2)", and a brace is written after the
                    // line.
                    if (qsBlocks.Blocks.Peek().SwitchAsIfElse)
                    {
                        ConversionNotes.ResetLineNotes();
                        QsBlock switchBlock = qsBlocks.Blocks.Peek();
                        String conditionKeyword;

                        if (switchBlock.IsFirstCase)
                        {
                            conditionKeyword = Keywords.If;
                            switchBlock.IsFirstCase = false;
                        }
                        else
                        {
                            sb.Append(ConversionUtil.NewLine + switchBlock.Indent + "}");
                            conditionKeyword = Keywords.ElseIf;
                        }

                        int caseIndex = TextUtil.IndexOfText(line.Text, Keywords.Case);
                        String caseValue = line.Text.Substring(caseIndex + Keywords.Case.Length).Trim().TrimEnd(':', ' ');

                        line.Text = switchBlock.Indent + conditionKeyword + " (" + switchBlock.SwitchExpression + " == " + caseValue;

                        int nextLineIndex = lineIter;
                        Boolean foundAnotherCase;

                        do
                        {
                            nextLineIndex = LineUtil.NextCodeLineIndex(lineList, nextLineIndex + 1, true);

                            if (nextLineIndex > -1 &&
                                ConversionUtil.StartsWithWord(lineList[nextLineIndex].Trim(), Keywords.Case, false, true))
                            {
                                int nextCaseIndex = TextUtil.IndexOfText(lineList[nextLineIndex], Keywords.Case);
                                String nextCaseValue = lineList[nextLineIndex].Substring(nextCaseIndex + Keywords.Case.Length).Trim();
                                String nextCaseComment;

                                LineUtil.SplitOffComment(ref nextCaseValue, out nextCaseComment);
                                nextCaseValue = nextCaseValue.TrimEnd(':', ' ');
                                line.Text = line.Text + " || " + switchBlock.SwitchExpression + " == " + nextCaseValue;
                                lineList[nextLineIndex] = "ignore";
                                foundAnotherCase = true;
                            }
                            else
                            {
                                foundAnotherCase = false;
                            }
                        } while (foundAnotherCase);

                        line.Text += ")";
                        line.OpenBraceAfterLine = true;

                        // If the case body was written in its own braces, those two brace lines
                        // are set to "ignore", since the synthesized brace takes their place.
                        int braceLineIndex = LineUtil.NextCodeLineIndex(lineList, lineIter + 1, true);

                        if (braceLineIndex > -1 && lineList[braceLineIndex].Trim() == "{")
                        {
                            int closingBraceLineIndex = BlockParser.FindClosingBraceLine(lineList, braceLineIndex);

                            if (closingBraceLineIndex > -1)
                            {
                                lineList[braceLineIndex] = "ignore";
                                lineList[closingBraceLineIndex] = "ignore";
                            }
                        }
                    }
                }
                else if (ConversionUtil.StartsWithWord(line.Text.TrimStart(), Keywords.Switch, false, true))
                {
                    // switch headers push a SwitchBlock. For a non-string expression whose type
                    // can be inferred, an enum type (or the enum inside Nullable) is recorded so
                    // case labels lose their qualifier.
                    qsBlocks.InsideMethodBody = true;
                    QsBlock switchBlock = new QsBlock(BlockTypesEnum.SwitchBlock, ConversionUtil.GetIndentation(line.Text));
                    qsBlocks.Blocks.Push(switchBlock);

                    int openParenIndex = TextUtil.IndexOfChar(line.Text, '(');
                    String switchExpression = BracketUtil.GetBetween(line.Text, openParenIndex, BracketKind.Round).Trim();
                    Boolean isStringSwitch = TypeInference.IsStringExpression(switchExpression);
                    Boolean needsTempVariable = isStringSwitch && !SymbolTable.IsSimpleVariable(switchExpression);
                    String expressionTypeName, expressionTypeArguments, expressionArrayPart;

                    if (!isStringSwitch && TypeInference.TryGetExpressionType(switchExpression, true,
                        out expressionTypeName, out expressionTypeArguments, out expressionArrayPart))
                    {
                        if (expressionTypeName == "Nullable" && expressionTypeArguments.Length > 0)
                        {
                            String nullableType = BracketUtil.GetBetween(expressionTypeArguments, 0, BracketKind.Angle).Trim();

                            if (TypeMapper.IsEnumType(nullableType))
                            {
                                switchBlock.SwitchEnumType = nullableType;
                            }
                        }
                        else if (TypeMapper.IsEnumType(expressionTypeName) && !TypeRegistry.IsKnownType(expressionTypeName))
                        {
                            switchBlock.SwitchEnumType = expressionTypeName;
                        }
                    }

                    int firstStringCaseIndex;

                    // When SupportsStringSwitch is off and either the expression is a string or
                    // FindLineStartingWith finds a case label with a string literal after the
                    // header, the switch is rewritten as an if/else chain.
                    if (!JavaOptions.SupportsStringSwitch && (isStringSwitch ||
                        LineUtil.FindLineStartingWith(lineList, Keywords.Case + " \"", lineIter + 1, 2, false, true,
                            out firstStringCaseIndex)))
                    {
                        switchBlock.SwitchAsIfElse = true;
                        String switchIndent = ConversionUtil.GetIndentation(line.Text);

                        // A string expression that is not a simple variable is evaluated once into
                        // a temporary declared on an inserted next line, which the main loop
                        // converts next. Example: "switch (GetName())" inserts a "string"
                        // declaration of CodeHelper.SwitchVariableName set to GetName(), and cases
                        // then compare against that name.
                        if (needsTempVariable)
                        {
                            String tempVariableName = CodeHelper.SwitchVariableName;
                            line.LineIndex++;
                            lineList.Insert(line.LineIndex, switchIndent + "string " + tempVariableName + " = " + switchExpression + ";");
                            switchBlock.SwitchExpression = tempVariableName;
                        }
                        else
                        {
                            switchBlock.SwitchExpression = switchExpression;
                        }

                        switchBlock.IsFirstCase = true;
                        ConversionNotes.AddNote(NoteType.SwitchConvertedToIfElse);
                        // The switch header itself is kept only as a comment of its unconverted
                        // text.
                        line.Text = LineUtil.CommentOut(ConversionNotes.CurrentOriginalLine);

                        int openBraceLineIndex;

                        // Without an opening brace line, the rewrite stops after commenting out
                        // the header.
                        if (!BlockParser.FindLine(lineList, "{", lineIter + 1, true, false, out openBraceLineIndex, "", false))
                        {
                            return true;
                        }

                        int closeBraceLineIndex = BlockParser.FindClosingBraceLine(lineList, openBraceLineIndex);
                        int caseLineIndex;

                        // When case labels are indented deeper than the switch, every line between
                        // the braces is shifted back so the if/else branches line up with the
                        // switch. The opening brace is then dropped, and the block waits for the
                        // switch's real closing brace.
                        if (closeBraceLineIndex > -1 &&
                            BlockParser.FindLine(lineList, "case ", openBraceLineIndex, false, true, out caseLineIndex, "", false))
                        {
                            String caseIndent = ConversionUtil.GetIndentation(lineList[caseLineIndex]);

                            if (caseIndent.Length > switchIndent.Length)
                            {
                                for (int bodyLineIndex = openBraceLineIndex + 1; bodyLineIndex < closeBraceLineIndex; bodyLineIndex++)
                                {
                                    String bodyLine = lineList[bodyLineIndex];
                                    ConversionUtil.ReplaceIndentation(ref bodyLine, caseIndent, switchIndent);
                                    lineList[bodyLineIndex] = bodyLine;
                                }
                            }
                        }

                        lineList[openBraceLineIndex] = "ignore";
                        switchBlock.BlockBraceState = BlockHierarchyStateEnum.WaitingForClosingBrace;
                        return true;
                    }
                }
                else if (TextUtil.RemoveSpaces(line.Text) == Keywords.Default + ":")
                {
                    // default in an if/else switch: as the first label it only opens a plain block
                    // "{". Otherwise it closes the previous branch and becomes "else", with a
                    // brace after it.
                    qsBlocks.InsideMethodBody = true;

                    if (qsBlocks.Blocks.Peek().SwitchAsIfElse)
                    {
                        QsBlock switchBlock = qsBlocks.Blocks.Peek();

                        if (switchBlock.IsFirstCase)
                        {
                            line.Text = switchBlock.Indent + "{";
                            return true;
                        }

                        sb.Append(ConversionUtil.NewLine + switchBlock.Indent + "}");
                        line.Text = switchBlock.Indent + Keywords.Else;
                        line.OpenBraceAfterLine = true;
                    }
                }
                else if (ConversionUtil.StartsWithWord(line.Text.TrimStart(), Keywords.Lock, false, true))
                {
                    // lock headers are rewritten and a LockBlock is pushed.
                    qsBlocks.InsideMethodBody = true;
                    DeclarationConverter.ConvertLockHeader(ref line.Text);
                    QsBlock lockBlock = new QsBlock(BlockTypesEnum.LockBlock, ConversionUtil.GetIndentation(line.Text));
                    qsBlocks.Blocks.Push(lockBlock);
                }
                else if (ConversionUtil.StartsWithWord(line.Text.TrimStart(), Keywords.Using, false, true))
                {
                    // using statements: "using (null)" with a body is removed along with its
                    // braces, so the body stays in place. Otherwise the header is converted and
                    // the line always dropped. With try-with-resources the converted header is
                    // written here. Without it, notes and any resource declaration are written and
                    // the disposal target is kept on the block, whose opening brace
                    // ProcessBraceOrBlockKeywordLine later drops.
                    qsBlocks.InsideMethodBody = true;
                    Boolean usingOpensBlock = BlockParser.OpensBlock(line.Text, lineList, lineIter);

                    if (TextUtil.RemoveSpaces(line.Text) == "using(null)")
                    {
                        if (usingOpensBlock)
                        {
                            int openBraceLineIndex = LineUtil.NextCodeLineIndex(lineList, lineIter + 1, true);
                            int closeBraceLineIndex = BlockParser.FindClosingBraceLine(lineList, openBraceLineIndex);

                            if (closeBraceLineIndex > -1)
                            {
                                lineList[openBraceLineIndex] = "ignore";
                                lineList[closeBraceLineIndex] = "ignore";
                            }
                        }

                        return false;
                    }

                    String resourceDeclaration, disposeTarget;

                    DeclarationConverter.ConvertUsingBlockHeader(ref line.Text, usingOpensBlock,
                        JavaOptions.UseTryWithResources, out resourceDeclaration, out disposeTarget);
                    QsBlock usingBlock = new QsBlock(BlockTypesEnum.UsingBlock, ConversionUtil.GetIndentation(line.Text));

                    if (JavaOptions.UseTryWithResources)
                    {
                        qsBlocks.Blocks.Push(usingBlock);
                        sb.Append(ConversionUtil.NewLine + line.Text);
                    }
                    else
                    {
                        usingBlock.DisposeTarget = disposeTarget;
                        ConversionNotes.AppendNotes(sb);

                        if (resourceDeclaration.Length > 0)
                        {
                            sb.Append(resourceDeclaration);
                        }

                        qsBlocks.Blocks.Push(usingBlock);
                    }

                    return false;
                }

                // Calls on the base type are rewritten using the innermost type's base name, when
                // it has one.
                if (qsBlocks.TypeStack.Count > 0)
                {
                    String baseTypeName = qsBlocks.TypeStack.Peek().BaseTypeName;

                    if (baseTypeName.Length > 0)
                    {
                        BaseCallConverter.Convert(ref line.Text, baseTypeName);
                    }
                }

                // LINQ queries and goto are only reported with notes; the text is not changed for
                // them.
                ReportLinq(line.Text);

                if (ConversionUtil.IndexOfWord(line.Text, Keywords.Goto, 0, false, false) > -1)
                {
                    ConversionNotes.AddNote(NoteType.NoGoto);
                }

                // ConvertStatement can replace the whole line with "ignore". The line is then
                // returned, so the caller writes that text and ConvertJavaPostPass drops it.
                SymbolTable.ConvertStatement(ref line.Text, line.LineType, qsBlocks, lineList, lineIter, qsBlocks.Settings, sb);

                if (line.Text == "ignore")
                {
                    return true;
                }

                // Event wire-ups and unwire-ups are left unchanged with a note. The
                // InitializeComponent flag set by ConvertMethodHeader is passed to the wire-up
                // check.
                if (LineClassifier.IsEventWireup(line.Text, qsBlocks.InInitializeComponent) ||
                    LineClassifier.IsEventUnwire(line.Text))
                {
                    ConversionNotes.AddNote(NoteType.EventWireups);
                    return true;
                }

                // After ref arguments are rewritten, special statements and then multi-line
                // statements get a turn. A handled result means output was already written to sb,
                // so the line is dropped.
                JavaTranslator.ConvertRefArguments(ref line.Text, run.RefArgumentMethods);

                Boolean statementHandled;

                CodeHelper.ConvertSpecialStatements(ref line.Text, lineList, lineIter, sb, out statementHandled);

                if (statementHandled)
                {
                    return false;
                }

                DeclarationConverter.ConvertMultiLineStatement(ref line.Text, lineList, ref line.LineIndex, sb, out statementHandled);

                if (statementHandled)
                {
                    return false;
                }
            }

            // Types brought in by imports are qualified only on statement, field, method header
            // and delegate lines.
            if (line.LineType == LineTypeEnum.Other || line.LineType == LineTypeEnum.FileLevelDeclaration ||
                line.LineType == LineTypeEnum.AbstractMethodHeader || line.LineType == LineTypeEnum.MethodHeader ||
                line.LineType == LineTypeEnum.DelegateDeclaration)
            {
                ImportManager.QualifyImportedTypes(ref line.Text, line.IsFieldDeclaration);
            }

            // UsesSwing and UsesJavaUtil are set here as needed, and ConvertCSharpToJava later
            // adds the matching import.
            if (line.LineType == LineTypeEnum.Other || line.LineType == LineTypeEnum.FileLevelDeclaration)
            {
                DeclarationConverter.ConvertOperators(ref line.Text);
                ExpressionConverter.ConvertSwingAndCollections(ref line.Text, ref run.UsesSwing, ref run.UsesJavaUtil);
            }

            ScopeTracker.ReplaceTypeNames(ref line.Text);
            ExpressionConverter.ConvertTypeofExpressions(ref line.Text);

            if (line.LineType == LineTypeEnum.Other || line.LineType == LineTypeEnum.FileLevelDeclaration)
            {
                ExpressionConverter.ConvertIsOperators(ref line.Text);
                ExpressionConverter.ConvertAsOperators(ref line.Text);

                // default(T) with exactly one type is replaced by that type's Java default value.
                // The replaced span runs from "default" through the closing parenthesis, 1 +
                // closeParenIndex - defaultIndex characters. Forms with a top-level comma or empty
                // parentheses are left alone.
                int defaultIndex = -1;

                while ((defaultIndex = ConversionUtil.IndexOfWord(line.Text, Keywords.Default + "(", defaultIndex + 1, false, true)) > -1)
                {
                    int openParenIndex = TextUtil.IndexOfChar(line.Text, '(', defaultIndex);
                    int closeParenIndex = BracketUtil.FindClosing(line.Text, openParenIndex, BracketKind.Round);
                    String defaultType = BracketUtil.GetBetween(line.Text, openParenIndex, BracketKind.Round).Trim();

                    if (defaultType.Length > 0 && ConversionUtil.SplitOutsideBrackets(defaultType, ',').Length == 1)
                    {
                        String defaultValue = JavaTranslator.GetDefaultValue(defaultType, "", false);
                        ConversionUtil.ReplaceAt(ref line.Text, defaultIndex, 1 + closeParenIndex - defaultIndex, defaultValue);
                    }
                }

                PropertyConverter.ConvertPropertyAccess(ref line.Text, line.LineType);

                // When out or ref arguments were rewritten on this line, its statement does not
                // close a pending single-statement block.
                if (StatementConverter.ConvertOutRefArguments(ref line.Text, lineList, lineIter, ref line.LineIndex,
                    line.IsFieldDeclaration))
                {
                    line.CloseSingleStatementBlocks = false;
                }

                // Type names for the rewrites below come from currentClassAndMemberData, or are
                // empty outside any class or struct.
                String currentTypeName, currentBaseTypeName;

                if (currentClassAndMemberData != null)
                {
                    currentTypeName = currentClassAndMemberData.TypeName;
                    currentBaseTypeName = currentClassAndMemberData.BaseTypeName;
                }
                else
                {
                    currentTypeName = "";
                    currentBaseTypeName = "";
                }

                // The symbol-table rewrites run in a fixed order: property assignments, compound
                // assignments, increments and indexer assignments, then calls and member access.
                // Any of them can write the converted statement to sb itself and set
                // memberLineHandled. The line is then dropped at once.
                Boolean memberLineHandled;

                SymbolTable.ConvertPropertyAssignments(ref line.Text, sb, currentBaseTypeName, ConversionState.CurrentTypeName(),
                    false, lineList, lineIter, ref line.LineIndex, line.IsFieldDeclaration, run.TempVariableCounters,
                    qsBlocks.CurrentMethodReturnType, qsBlocks.CurrentMethodName, out memberLineHandled);

                if (memberLineHandled)
                {
                    return false;
                }

                SymbolTable.ConvertCompoundAssignments(ref line.Text, sb, currentBaseTypeName, ConversionState.CurrentTypeName(),
                    false, lineList, lineIter, ref line.LineIndex, line.IsFieldDeclaration, run.TempVariableCounters,
                    qsBlocks.CurrentMethodReturnType, qsBlocks.CurrentMethodName, out memberLineHandled);

                if (memberLineHandled)
                {
                    return false;
                }

                SymbolTable.ConvertIncrements(ref line.Text, sb, currentBaseTypeName, ConversionState.CurrentTypeName(),
                    false, lineList, lineIter, ref line.LineIndex, line.IsFieldDeclaration, run.TempVariableCounters,
                    qsBlocks.CurrentMethodReturnType, qsBlocks.CurrentMethodName, out memberLineHandled);

                if (memberLineHandled)
                {
                    return false;
                }

                SymbolTable.ConvertIndexerAssignments(ref line.Text, sb, currentBaseTypeName, ConversionState.CurrentTypeName(),
                    false, lineList, lineIter, ref line.LineIndex, line.IsFieldDeclaration, run.TempVariableCounters,
                    qsBlocks.CurrentMethodReturnType, qsBlocks.CurrentMethodName, out memberLineHandled);

                if (memberLineHandled)
                {
                    return false;
                }

                DeclarationConverter.ConvertNullables(ref line.Text);
                DeclarationConverter.ConvertArrays(ref line.Text);

                if (ConversionUtil.IndexOfWord(line.Text, "stackalloc", 0, false, true) > -1)
                {
                    ConversionNotes.AddNote(NoteType.StackAlloc);
                }

                // For generic parameters of the current type, each use of a parameter name that is
                // not a local gets a marker prefix. The "<marker.T>" form is then turned back into
                // "<T>", so type arguments stay plain. Each remaining marker is handed to
                // GenericTypeParameterConverter with the class-prefixed and instance-prefixed
                // names. Example with T: "T.Parse(s)" is marked, while "List<T>" ends up
                // unchanged.
                if (currentClassAndMemberData != null && currentClassAndMemberData.GenericParameters != null)
                {
                    foreach (GenericParameter genericParameter in currentClassAndMemberData.GenericParameters)
                    {
                        if (!SymbolTable.IsLocalVariable(genericParameter.Name))
                        {
                            ConversionUtil.ReplaceWord(ref line.Text, genericParameter.Name,
                                Keywords.GenericParameterMarker + "." + genericParameter.Name, true, false, true);
                            ConversionUtil.ReplaceText(ref line.Text,
                                "<" + Keywords.GenericParameterMarker + "." + genericParameter.Name + ">",
                                "<" + genericParameter.Name + ">", true, false, true);
                        }

                        int markerIndex = -1;

                        // Each conversion rewrites the text, so the search resumes one past the
                        // last marker found.
                        while ((markerIndex = ConversionUtil.IndexOfWord(line.Text, Keywords.GenericParameterMarker,
                            markerIndex + 1, false, true)) > -1)
                        {
                            GenericTypeParameterConverter.Convert(ref line.Text,
                                markerIndex + Keywords.GenericParameterMarker.Length, genericParameter.Constraint,
                                Keywords.TypeParameterClassPrefix + genericParameter.Name,
                                Keywords.TypeParameterInstancePrefix + genericParameter.Name);
                        }
                    }
                }

                SymbolTable.ConvertMethodCalls(ref line.Text, false, qsBlocks.Settings, sb, lineList, lineIter,
                    ref line.LineIndex, line.IsFieldDeclaration, out memberLineHandled, run.TempVariableCounters,
                    qsBlocks.CurrentMethodReturnType);

                if (memberLineHandled)
                {
                    return false;
                }

                SymbolTable.ConvertStaticCalls(ref line.Text, false, qsBlocks.Settings, sb, lineList, lineIter,
                    ref line.LineIndex, line.IsFieldDeclaration, out memberLineHandled, run.TempVariableCounters,
                    qsBlocks.CurrentMethodReturnType);

                if (memberLineHandled)
                {
                    return false;
                }

                SymbolTable.ConvertConstructorCalls(ref line.Text, false, qsBlocks.Settings, sb, lineList, lineIter,
                    ref line.LineIndex, line.IsFieldDeclaration, out memberLineHandled, run.TempVariableCounters,
                    qsBlocks.CurrentMethodReturnType);

                if (memberLineHandled)
                {
                    return false;
                }

                SymbolTable.ConvertElementAccess(ref line.Text, false, qsBlocks.Settings, sb, lineList, lineIter,
                    ref line.LineIndex, line.IsFieldDeclaration, out memberLineHandled, run.TempVariableCounters,
                    qsBlocks.CurrentMethodReturnType);

                if (memberLineHandled)
                {
                    return false;
                }

                SymbolTable.ConvertMemberAccess(ref line.Text, false, qsBlocks.Settings, sb, lineList, lineIter,
                    ref line.LineIndex, line.IsFieldDeclaration, out memberLineHandled, run.TempVariableCounters,
                    qsBlocks.CurrentMethodReturnType);

                if (memberLineHandled)
                {
                    return false;
                }

                // ConvertObjectCreation can ask to skip the instance-member API mappings for this
                // line. Static member, constructor and type mappings run in any case, core before
                // collections.
                StatementConverter.ConvertNullCoalescing(ref line.Text);

                Boolean skipInstanceMappings;

                DeclarationConverter.ConvertObjectCreation(ref line.Text, out skipInstanceMappings);

                if (!skipInstanceMappings)
                {
                    ApiMappings.Core.ConvertInstanceMembers(ref line.Text, sb, lineList, ref line.LineIndex,
                        line.IsFieldDeclaration, currentTypeName, run.TempVariableCounters, qsBlocks.CurrentMethodReturnType);
                    ApiMappings.Collections.ConvertInstanceMembers(ref line.Text, sb, lineList, ref line.LineIndex,
                        line.IsFieldDeclaration, currentTypeName, run.TempVariableCounters, qsBlocks.CurrentMethodReturnType);
                }

                ApiMappings.Core.ConvertStaticMembers(ref line.Text, line.IsFieldDeclaration, currentTypeName, sb, lineList, ref line.LineIndex);
                ApiMappings.Core.ConvertConstructors(ref line.Text, line.IsFieldDeclaration, currentTypeName, sb, lineList, ref line.LineIndex);
                ApiMappings.Core.ConvertTypes(ref line.Text, line.IsFieldDeclaration, currentTypeName, sb, lineList, ref line.LineIndex);
                ApiMappings.Collections.ConvertStaticMembers(ref line.Text, line.IsFieldDeclaration, currentTypeName, sb, lineList, ref line.LineIndex);
                ApiMappings.Collections.ConvertConstructors(ref line.Text, line.IsFieldDeclaration, currentTypeName, sb, lineList, ref line.LineIndex);
                ApiMappings.Collections.ConvertTypes(ref line.Text, line.IsFieldDeclaration, currentTypeName, sb, lineList, ref line.LineIndex);

                // An indexed call result such as "f()[i]" becomes "f().getItem(i)" when the
                // indexed expression has an indexer known to the symbol table or the core
                // mappings. Collection mappings count only when UseCollectionIndexers is on,
                // because && binds tighter than ||. The "]" is replaced first, so the earlier "["
                // position is still valid when it turns into ".getItem(".
                int indexerIndex = -1;

                while ((indexerIndex = ConversionUtil.IndexOfCode(line.Text, ")[", indexerIndex + 1, false, true)) > -1)
                {
                    String indexedExpression = LineUtil.GetEnclosedExpression(line.Text, indexerIndex + 1, ExpressionScanOptions.None);

                    if (indexedExpression.Length > 0)
                    {
                        if (SymbolTable.IsIndexedType(indexedExpression) || ApiMappings.Core.IsIndexedType(indexedExpression) ||
                            PropertyOptions.UseCollectionIndexers && ApiMappings.Collections.IsIndexedType(indexedExpression))
                        {
                            int closeBracketIndex = BracketUtil.FindClosing(line.Text, indexerIndex + 1, BracketKind.Square);

                            if (closeBracketIndex > -1)
                            {
                                ConversionUtil.ReplaceAt(ref line.Text, closeBracketIndex, 1, ")");
                                ConversionUtil.ReplaceAt(ref line.Text, indexerIndex + 1, 1, ".getItem(");
                            }
                        }
                    }
                }

                PropertyConverter.ConvertPropertyAssignment(ref line.Text, sb, lineList, lineIter);
            }

            // The statement end is finished for every line that got past the enum and interface
            // branches.
            DeclarationConverter.ConvertStatementEnd(ref line.Text, sb, lineList, ref line.LineIndex,
                run.TempVariableCounters, qsBlocks.CurrentMethodReturnType);
        }

        // The steps from here run for every line that reached this point, including enum member
        // lines that ConvertEnumMemberLine did not handle.
        if (line.LineType == LineTypeEnum.Other)
        {
            ExpressionConverter.ConvertStringFormatting(ref line.Text);
        }

        if (line.LineType == LineTypeEnum.Other || line.LineType == LineTypeEnum.MethodHeader ||
            line.LineType == LineTypeEnum.AbstractMethodHeader || line.LineType == LineTypeEnum.FileLevelDeclaration)
        {
            JavaTranslator.ConvertStringMembers(ref line.Text);
            ExpressionConverter.ConvertCharLiterals(ref line.Text);
        }

        // Import lines skip generic-type conversion, and enum member access is not rewritten
        // inside an enum body.
        if (!TextUtil.StartsWithText(line.Text.TrimStart(), "import "))
        {
            ExpressionConverter.ConvertGenericTypes(ref line.Text, lineList, ref line.LineIndex);

            if (!qsBlocks.InEnum)
            {
                ExpressionConverter.ConvertEnumAccess(ref line.Text);
            }
        }

        // A package-qualified date helper name in the text means that helper class must be
        // appended, unless helper classes are suppressed.
        if (!OutputOptions.SuppressHelperClasses &&
            line.Text.Contains(JavaTargetHelperClasses.DotNetToJavaDateHelperClassNamePackageQualified))
        {
            HelperClasses.Require(HelperClassType.DotNetToJavaDateHelper);
        }

        // The else-if block's indentation is taken from the converted text, so its synthesized
        // braces line up with it.
        if (line.IsElseIf)
        {
            QsBlock elseIfBlock = qsBlocks.Blocks.Peek();

            if (elseIfBlock.BlockType == BlockTypesEnum.ElseIfBlock)
            {
                elseIfBlock.Indent = ConversionUtil.GetIndentation(line.Text);
            }
        }

        if (line.LineType == LineTypeEnum.Other)
        {
            ExpressionConverter.ConvertLocalFunctionCalls(ref line.Text, lineList, lineIter, sb);
        }

        UsingAliasConverter.RemoveAliasQualifiers(ref line.Text, run.NamespaceAliases);
        ImportManager.ConvertImports(ref line.Text);

        if (line.LineType == LineTypeEnum.Other || line.LineType == LineTypeEnum.FileLevelDeclaration)
        {
            JavaTranslator.ConvertOperatorsToMethods(ref line.Text);
        }

        JavaTranslator.RegisterUsedTypes(line.Text);
        ExpressionConverter.ConvertArrayTypes(ref line.Text,
            line.LineType == LineTypeEnum.MethodHeader || line.LineType == LineTypeEnum.AbstractMethodHeader);

        // With lambdas enabled, a statement ending in an anonymous delegate is turned into a
        // lambda. The last "delegate" is removed, and " () =>" or " =>" is appended. Example: "h
        // += delegate" becomes "h +=  () =>", and "h = delegate(int x)" becomes "h = (int x) =>".
        // ConvertJavaPostPass later turns the arrow into "->".
        if (line.LineType == LineTypeEnum.Other)
        {
            JavaTranslator.ConvertEqualsCalls(ref line.Text);

            if (JavaOptions.UseLambdas)
            {
                int delegateIndex = TextUtil.LastIndexOfText(line.Text, Keywords.Delegate);

                if (delegateIndex > -1)
                {
                    Boolean isAnonymousMethod = false;
                    Boolean hasParameters = false;

                    if (ConversionUtil.EndsWithWord(line.Text, Keywords.Delegate, false, true))
                    {
                        isAnonymousMethod = true;
                    }
                    else if (TextUtil.EndsWithChar(line.Text, ')'))
                    {
                        int openParenIndex = BracketUtil.FindOpening(line.Text, line.Text.Length - 1, BracketKind.Round);

                        if (openParenIndex > -1 &&
                            ConversionUtil.EndsWithWord(line.Text.Substring(0, openParenIndex).TrimEnd(), Keywords.Delegate, false, true))
                        {
                            isAnonymousMethod = true;
                            hasParameters = true;
                        }
                    }

                    if (isAnonymousMethod)
                    {
                        if (hasParameters)
                        {
                            line.Text += " =>";
                        }
                        else
                        {
                            line.Text += " () =>";
                        }

                        line.Text = line.Text.Remove(delegateIndex, Keywords.Delegate.Length);
                    }
                }
            }
        }

        // Action and Func types of the helper package are renamed to their arity-specific helper
        // names on every line.
        ConvertActionAndFuncTypes(ref line.Text);

        if (line.LineType == LineTypeEnum.Other || line.LineType == LineTypeEnum.FileLevelDeclaration ||
            line.LineType == LineTypeEnum.AbstractMethodHeader || line.LineType == LineTypeEnum.MethodHeader ||
            line.LineType == LineTypeEnum.DelegateDeclaration)
        {
            ImportManager.QualifyHelperTypes(ref line.Text);
        }

        // A "Type." reference to a type known in the current namespace gets the namespace in
        // front. Example: in namespace "outer.app" with type "Util", "Util.Run()" becomes
        // "outer.app.Util.Run()".
        if (ConversionState.CurrentNamespace.Length > 0)
        {
            List<String> namespaceTypes = ImportManager.GetNamespaceTypes(ConversionState.CurrentNamespace);

            if (namespaceTypes != null)
            {
                foreach (String namespaceType in namespaceTypes)
                {
                    ConversionUtil.ReplaceWord(ref line.Text, namespaceType + ".",
                        ConversionState.CurrentNamespace + "." + namespaceType + ".", true, false, true);
                }
            }
        }

        // A statement ending in "=>" that opens a block pushes a MethodLambdaBlock in header
        // state. Its closing brace is joined with the text that follows in
        // ProcessBraceOrBlockKeywordLine.
        if (line.LineType == LineTypeEnum.Other && TextUtil.EndsWithText(line.Text, "=>") &&
            BlockParser.OpensBlock(line.Text, lineList, lineIter))
        {
            qsBlocks.Blocks.Push(new QsBlock(BlockTypesEnum.MethodLambdaBlock, BlockHierarchyStateEnum.HeaderState,
                ConversionUtil.GetIndentation(line.Text)));
        }

        // A class implementing a java.* interface other than Closeable, Comparator or Comparable
        // gets a note that its interface methods will need adjusting.
        if (line.LineType == LineTypeEnum.ClassHeader && line.Text.Contains(" " + Keywords.Implements + " java.") &&
            !line.Text.Contains("java.io.Closeable") && !line.Text.Contains("java.util.Comparator") &&
            !line.Text.Contains("java.lang.Comparable"))
        {
            ConversionNotes.AddNote(NoteType.InterfaceMethodsWillNeedAdjustment);
        }

        if (JavaTranslator.ConvertCollectionTypes(ref line.Text))
        {
            run.UsesJavaUtil = true;
        }

        // EndStatement is called for statements on a first pass only.
        if (!run.IsPass2 && line.LineType == LineTypeEnum.Other)
        {
            SymbolTable.EndStatement();
        }

        return true;
    }

    internal static String ConvertJavaPostPass(String inString, String classNameBeingConverted)
    {
        StringBuilder sb = new StringBuilder();
        List<String> lineList = new List<String>();
        lineList.AddRange(ConversionUtil.GetLines(inString));
        String currentLine = "";
        int lineIter = -1;

        while (lineIter < lineList.Count - 1)
        {
            if (!AppVar.RunSynchronously && AppVar.ConversionCancelledFlag)
            {
                return "";
            }

            lineIter++;
            currentLine = lineList[lineIter].TrimEnd('\r');

            // Lines that the main pass left as "ignore" are dropped here.
            if (currentLine == "ignore")
            {
                continue;
            }

            DebugTrace.StoreLine(currentLine, "FinalPass", classNameBeingConverted, false);
            ConversionNotes.ClearLineNotes();

            String comment = "";

            try
            {
                if (currentLine.Trim().Length >= 2 && !TextUtil.StartsWithText(currentLine.TrimStart(), "@Deprecated") &&
                    !TextUtil.StartsWithText(currentLine.TrimStart(), "package "))
                {
                    if (TextUtil.StartsWithText(currentLine.TrimStart(), "//"))
                    {
                        if (currentLine.TrimStart() == "//temp_closing_brace")
                        {
                            currentLine = ConversionUtil.GetIndentation(currentLine) + "}";
                        }
                        else
                        {
                            JavaTranslator.ConvertComment(ref currentLine);
                        }
                    }
                    else
                    {
                        ConversionNotes.CurrentOriginalLine = currentLine;
                        LineUtil.SplitOffComment(ref currentLine, out comment);

                        if (comment.Length > 0)
                        {
                            // When the comment carries the multi-line verbatim string marker, the
                            // marker is cut out and the rest of the comment kept. Then each "\r\n"
                            // + concatenation in the code gets a line break after it, so the
                            // literal is laid out one piece per output line.
                            int markerIndex = TextUtil.IndexOfText(comment, "TangibleVerbatimMultilineString");

                            if (markerIndex > -1)
                            {
                                int markerEnd = markerIndex + "TangibleVerbatimMultilineString".Length;

                                if (markerIndex == 0)
                                {
                                    if (markerEnd < comment.Length)
                                    {
                                        comment = comment.Substring(markerEnd);
                                    }
                                    else
                                    {
                                        comment = "";
                                    }
                                }
                                else if (markerEnd < comment.Length)
                                {
                                    comment = comment.Substring(0, markerIndex) + comment.Substring(markerEnd);
                                }
                                else
                                {
                                    comment = comment.Substring(0, markerIndex);
                                }

                                currentLine = currentLine.Replace("\"\\r\\n\" + ", "\"\\r\\n\" +" + ConversionUtil.NewLine);
                            }
                        }

                        // Arrows become "->" only when lambdas are enabled; otherwise they stay as
                        // they are.
                        if (JavaOptions.UseLambdas)
                        {
                            ConversionUtil.ReplaceText(ref currentLine, "=>", "->", true, false, true);
                        }

                        JavaTranslator.ConvertNullableAccess(ref currentLine);
                        // "virtual " is removed outright. "override " is removed too and, unless
                        // OmitOverrideAnnotation is set, an @Override line at the same indentation
                        // is written before the line.
                        ConversionUtil.ReplaceWord(ref currentLine, Keywords.Virtual + " ", "", false, false, true);

                        if (ConversionUtil.IndexOfWord(currentLine, Keywords.Override, 0, false, true) > -1)
                        {
                            ConversionUtil.ReplaceWord(ref currentLine, Keywords.Override + " ", "", false, false, true);

                            if (!OutputOptions.OmitOverrideAnnotation)
                            {
                                sb.Append(ConversionUtil.NewLine +
                                    ConversionUtil.NormalizeIndentation(ConversionUtil.GetIndentation(currentLine) + "@Override"));
                            }
                        }

                        // A leading "protected internal" becomes "protected", and a leading
                        // "internal" becomes Keywords.InternalReplacement.
                        if (TextUtil.StartsWithText(currentLine.TrimStart(), Keywords.Protected + " " + Keywords.Internal))
                        {
                            ConversionUtil.ReplaceWord(ref currentLine, Keywords.Protected + " " + Keywords.Internal,
                                Keywords.Protected, false, false, true);
                        }

                        if (TextUtil.StartsWithText(currentLine.TrimStart(), Keywords.Internal + " "))
                        {
                            ConversionUtil.ReplaceWord(ref currentLine, Keywords.Internal, Keywords.InternalReplacement,
                                false, false, true);
                        }

                        LineUtil.ApplyFinalFixups(ref currentLine);
                        JavaTranslator.FinalizeStringCalls(ref currentLine);
                        JavaTranslator.FinalizeCharCalls(ref currentLine);
                        JavaTranslator.FinalizeNumericCalls(ref currentLine);
                        JavaTranslator.FinalizeMathCalls(ref currentLine);
                        ConversionUtil.ReplaceText(ref currentLine, "::", ".", true, false, true);
                        // The numeric literal suffixes M, UL, LU and U are removed, with the
                        // two-letter forms handled before the single U.
                        NumericLiteralConverter.RemoveSuffix(ref currentLine, "M", "");
                        NumericLiteralConverter.RemoveSuffix(ref currentLine, "UL", "");
                        NumericLiteralConverter.RemoveSuffix(ref currentLine, "LU", "");
                        NumericLiteralConverter.RemoveSuffix(ref currentLine, "U", "");

                        if (TextUtil.StartsWithText(currentLine.TrimStart(), "yield "))
                        {
                            ConversionNotes.AddNote(NoteType.YieldKeyword);
                        }

                        // A line ending in ':' whose next non-blank line starts with "}" gets "
                        // ;", giving the label an empty statement to attach to.
                        if (TextUtil.EndsWithChar(currentLine, ':'))
                        {
                            int nextLineIndex = LineUtil.NextNonBlankLineIndex(lineList, lineIter + 1);

                            if (nextLineIndex > -1 && TextUtil.StartsWithChar(lineList[nextLineIndex].TrimStart(), '}'))
                            {
                                currentLine += " ;";
                            }
                        }

                        ExpressionConverter.FinalizeCasts(ref currentLine);
                        ExpressionConverter.FinalizeLiterals(ref currentLine);
                        ExpressionConverter.FinalizeOperators(ref currentLine);
                        FinalPassFixups.Apply(ref currentLine);
                        JavaTranslator.FinalizeExceptions(ref currentLine);
                        JavaTranslator.FinalizeAccessors(ref currentLine);
                        StringLiteralConverter.FinalizeStringLiterals(ref currentLine);
                        // Notes for the line are written before the line itself.
                        ConversionNotes.AppendNotes(sb);
                    }
                }

                if (sb.Length == 0)
                {
                    sb.Append(currentLine);
                }
                else
                {
                    sb.Append(ConversionUtil.NewLine + currentLine);
                }

                if (comment.Length > 0)
                {
                    sb.Append(" //" + comment);
                }
            }
            catch
            {
                // A failing line is reported into the output, and the loop moves on.
                ConversionNotes.ReportFinalPassError(sb);
            }
        }

        // Two internal placeholder prefixes used by earlier steps are removed from the whole text
        // in one go.
        sb.Replace("TangibleTempFlag_", "");
        sb.Replace("tempTangiblePrivatePrefix", "");
        return sb.ToString();
    }

    internal static String ConvertJavaPostPass_FormattingPass(
        String convertedString,
        String classNameBeingConverted)
    {
        StringBuilder sb = new StringBuilder();
        String trailingComment = "";
        Boolean joinNextLine = false;
        List<String> lineSet = new List<String>();
        lineSet.AddRange(ConversionUtil.GetLines(convertedString));
        String currentLine = "";
        // As in the other passes, the index starts at -1 and is incremented first.
        // HandleBlankLines receives it by ref and can move it forward.
        int arrayOffset = -1;

        while (arrayOffset < lineSet.Count - 1)
        {
            if (!AppVar.RunSynchronously && AppVar.ConversionCancelledFlag)
            {
                return "";
            }

            arrayOffset++;
            // MergeWithFollowingLines gets a copy of the index, so any change it makes does not
            // move this loop.
            int lineIndex = arrayOffset;
            currentLine = lineSet[arrayOffset].TrimEnd('\r');

            if (currentLine == "ignore")
            {
                continue;
            }

            DebugTrace.StoreLine(currentLine, "FormattingPass", classNameBeingConverted, false);

            Boolean appendWithoutNewLine = false;
            String comment = "";

            try
            {
                if (currentLine.Trim().Length != 0)
                {
                    Boolean isCommentLine = false;
                    Boolean skipFormatting = false;

                    // Lines of a single visible character, such as a lone brace, skip splitting
                    // and merging but are still formatted below.
                    if (currentLine.Trim().Length > 1)
                    {
                        // The previous line asked for this one to be joined onto it, so it is
                        // appended without a line break.
                        if (joinNextLine)
                        {
                            appendWithoutNewLine = true;
                            joinNextLine = false;
                        }

                        BlockParser.SplitFormattingLine(ref currentLine, out trailingComment, out skipFormatting, out joinNextLine);

                        if (!skipFormatting)
                        {
                            if (TextUtil.StartsWithText(currentLine.TrimStart(), "//"))
                            {
                                if (BlockParser.IsRedundantComment(lineSet, currentLine, arrayOffset))
                                {
                                    continue;
                                }

                                currentLine = currentLine.Replace("//Tangible_doc_comment_start", "/**");
                                currentLine = currentLine.Replace("//Tangible_doc_comment_body", "");
                                currentLine = currentLine.Replace("//Tangible_doc_comment_end", "*/");
                                isCommentLine = true;
                            }
                            else
                            {
                                LineUtil.SplitOffComment(ref currentLine, out comment);

                                // When the line was merged with the lines that follow it, it is
                                // not written on its own.
                                if (LineUtil.MergeWithFollowingLines(currentLine, lineSet, ref lineIndex, comment))
                                {
                                    continue;
                                }
                            }
                        }
                    }

                    if (!skipFormatting)
                    {
                        if (!isCommentLine)
                        {
                            Formatter.FormatCode(ref currentLine, lineSet, arrayOffset, false);
                        }

                        if (isCommentLine)
                        {
                            BlockParser.FormatCommentLine(ref currentLine, ref comment);
                        }

                        currentLine = ConversionUtil.NormalizeIndentation(currentLine);

                        if (!isCommentLine)
                        {
                            Formatter.FormatSpacing(ref currentLine);
                        }
                    }
                }

                // Blank lines are tracked unless the formatter turns that off; HandleBlankLines
                // may then drop this line.
                if (!Formatter.SkipBlankLineHandling)
                {
                    LineUtil.TrackBlankLines(currentLine, lineSet, arrayOffset);
                }

                Boolean skipLine;

                Formatter.HandleBlankLines(ref currentLine, lineSet, ref arrayOffset, out skipLine);

                if (skipLine)
                {
                    continue;
                }

                CommentFormatter.FormatLine(ref currentLine, ref comment);

                if (sb.Length == 0 || appendWithoutNewLine)
                {
                    sb.Append(currentLine);
                }
                else
                {
                    sb.Append(ConversionUtil.NewLine + currentLine);
                }

                // An inline comment is written with "//". Only when there is none is the trailing
                // comment from SplitFormattingLine written and then cleared. SplitFormattingLine
                // sets trailingComment again on every line longer than one character.
                if (comment.Length > 0)
                {
                    sb.Append(" //" + comment);
                }
                else if (trailingComment.Length > 0)
                {
                    sb.Append(" " + trailingComment);
                    trailingComment = "";
                }
            }
            catch
            {
                ConversionNotes.ReportFormattingPassError(sb);
            }
        }

        // FinalizeText runs on the complete text after every line has been written.
        String result = sb.ToString();
        CommentFormatter.FinalizeText(ref result);
        return result;
    }

    /// <summary>
    /// Body of one conversion run, called by the BackgroundWorker or directly with a null sender.
    /// SourcePreparer prepares the code, and empty prepared code leaves Result as "". Then four
    /// scan phases, the main pass, the post pass, helper-class appending and the formatting pass
    /// run in order. A cancellation between any two steps returns with Result still "".
    /// </summary>
    private static void RunConvertCSharpToJava(object sender, DoWorkEventArgs e)
    {
        ConversionWorkItem workItem = e.Argument as ConversionWorkItem;
        int preparedLineCount;
        String code = SourcePreparer.Prepare(workItem.SourceCode, out preparedLineCount, true, false,
            workItem.TreatAsSnippet, workItem.ClassNameBeingConverted);

        if (AppVar.ConversionCancelledFlag)
        {
            return;
        }

        if (code.Length > 0)
        {
            // Input that holds only statements (with #define allowed) makes the scans and the main
            // pass start as if inside a method body.
            Boolean startInsideMethodBody = LineClassifier.ContainsOnlyStatements(code, "#define");

            // Each scan phase gets its own list, freshly split from the same code, so no phase
            // sees changes another phase made to its list.
            List<String> lineList = new List<String>(ConversionUtil.GetLines(code));
            TypeRegistry.ScanTypes(lineList, TypeScanPhase.TypesIndexersAndAssemblyBaseClassMembers, startInsideMethodBody,
                workItem.ClassNameBeingConverted);

            if (AppVar.ConversionCancelledFlag)
            {
                return;
            }

            lineList = new List<String>(ConversionUtil.GetLines(code));
            TypeRegistry.ScanTypes(lineList, TypeScanPhase.BaseClasses, startInsideMethodBody, workItem.ClassNameBeingConverted);

            if (AppVar.ConversionCancelledFlag)
            {
                return;
            }

            lineList = new List<String>(ConversionUtil.GetLines(code));
            TypeRegistry.ScanTypes(lineList, TypeScanPhase.Members, startInsideMethodBody, workItem.ClassNameBeingConverted);

            if (AppVar.ConversionCancelledFlag)
            {
                return;
            }

            lineList = new List<String>(ConversionUtil.GetLines(code));
            TypeRegistry.ScanTypes(lineList, TypeScanPhase.UserBaseClassMembers, startInsideMethodBody,
                workItem.ClassNameBeingConverted);

            if (AppVar.ConversionCancelledFlag)
            {
                return;
            }

            // The main pass runs as a first pass, with fresh block state.
            code = ConvertCSharpToJava(code, false, false, null, startInsideMethodBody, workItem.ClassNameBeingConverted);

            if (AppVar.ConversionCancelledFlag)
            {
                return;
            }

            code = ConvertJavaPostPass(code, workItem.ClassNameBeingConverted);

            if (AppVar.ConversionCancelledFlag)
            {
                return;
            }

            // Helper classes are appended after the post pass and before formatting, so they are
            // formatted with the rest.
            HelperClasses.AppendRequiredClasses(ref code);

            String formattedCode = ConvertJavaPostPass_FormattingPass(code, workItem.ClassNameBeingConverted);
            // Leading line breaks and trailing whitespace are trimmed from the final text.
            workItem.Result = formattedCode.TrimStart('\n', '\r').TrimEnd();
        }
    }

    /// <summary>
    /// Entry point: returns the Java text for sourceCode, or "" when the run is cancelled or the
    /// prepared code is empty. Literal masking and collection mappings are initialised with the
    /// source first. On the asynchronous path this thread starts the worker and pumps UI messages
    /// with Application.DoEvents until the worker is no longer busy. The caller thus gets the
    /// result synchronously while the window keeps responding. The finally block clears the cancel
    /// and in-progress flags however the run ended.
    /// </summary>
    internal static String ConvertCSharpCode(String sourceCode, Boolean treatAsSnippet, String classNameBeingConverted)
    {
        AppVar.ConversionInProgress = true;
        LiteralMasker.Initialize(sourceCode);
        ApiMappings.Collections.Initialize(true, sourceCode, false);

        try
        {
            ConversionWorkItem workItem = new ConversionWorkItem(sourceCode, treatAsSnippet, classNameBeingConverted);

            if (AppVar.RunSynchronously)
            {
                RunConvertCSharpToJava(null, new DoWorkEventArgs(workItem));
            }
            else
            {
                backgroundWorker1.RunWorkerAsync(workItem);

                while (backgroundWorker1.IsBusy)
                {
                    Application.DoEvents();
                }
            }

            return workItem.Result;
        }
        finally
        {
            AppVar.ConversionCancelledFlag = false;
            AppVar.ConversionInProgress = false;
        }
    }

    internal static void ReportAndClearAttributes(String currentLine, StringBuilder sb, ref String attributes,
        ref Boolean hasAttributes)
    {
        if (hasAttributes)
        {
            ConversionNotes.AddNote(NoteType.Attributes);
            ConversionNotes.AppendNotes(sb);
            hasAttributes = false;
            attributes = "";
        }
    }

    /// <summary>
    /// Converts a method header and sets up the method's state. Destructors become finalize(), and
    /// properties are dropped in favour of ConvertMemberHeader's own output. Static constructors
    /// become a static initializer. In instance methods of types with base interfaces, collection,
    /// comparison and dispose members are renamed to Java interface names. skipLine asks the caller
    /// to drop the line, and lineDone to write it without further conversion.
    /// </summary>
    private static void ConvertMethodHeader(ref String currentLine, QueueStackBlocks qsBlocks, StringBuilder sb,
        List<String> lineList, int lineIter, Boolean isObsolete, ref Boolean hasAttributes, ref String attributes,
        List<String> refArgumentMethods, out Boolean isStaticConstructor, out Boolean skipLine, out Boolean lineDone)
    {
        skipLine = false;
        lineDone = false;
        isStaticConstructor = false;

        // A partial method still converts; it only gets a note.
        if (ConversionUtil.IndexOfWord(currentLine, Keywords.Partial, 0, false, true) > -1)
        {
            ConversionNotes.AddNote(NoteType.PartialMethods);
        }

        if (LineClassifier.IsUnconvertible(currentLine))
        {
            BlockParser.CommentOutBlock(ref currentLine, lineList, lineIter);
            lineDone = true;
            return;
        }

        // The body flag, static flag and name are set before conversion, so the helpers below see
        // them.
        qsBlocks.InsideMethodBody = true;
        qsBlocks.CurrentMethodIsStatic = ConversionUtil.IndexOfWord(currentLine, Keywords.Static, 0, false, true) > -1;
        qsBlocks.CurrentMethodName = LineClassifier.GetMethodName(currentLine, false);

        BlockTypesEnum methodBlockType;
        Boolean isIndexer = false;
        // A "~" on a header without the operator keyword marks a destructor. It becomes "protected
        // void finalize() throws Throwable", and a MethodBlock is pushed so the body braces pair
        // up. The operator check keeps a "~" operator overload out of this branch.
        int tildeIndex = ConversionUtil.IndexOfCode(currentLine, '~', 0);

        if (tildeIndex > -1 && ConversionUtil.IndexOfWord(currentLine, Keywords.Operator, 0, false, true) == -1)
        {
            methodBlockType = BlockTypesEnum.MethodBlock;
            currentLine = ConversionUtil.GetIndentation(currentLine) + Keywords.Protected + " void finalize() throws Throwable";
            qsBlocks.Blocks.Push(new QsBlock(methodBlockType, ConversionUtil.GetIndentation(currentLine)));
            lineDone = true;
            return;
        }

        DeclarationConverter.ConvertMemberHeader(ref currentLine, qsBlocks.CurrentMethodName, ConversionState.CurrentTypeName(),
            false, false, false, false, refArgumentMethods, out methodBlockType, sb, lineList, lineIter, true,
            IsWithinBlockThatsNotAssignmentOrInvoction(qsBlocks.TypeStack), out isStaticConstructor, isObsolete,
            out isIndexer, out qsBlocks.CurrentMethodReturnType, qsBlocks.InStruct);

        // A property header is handled completely by ConvertMemberHeader. Attributes are reported
        // unless the property is obsolete, the body flag is cleared, and the line is dropped.
        if (methodBlockType == BlockTypesEnum.PropertyBlock)
        {
            if (!isObsolete)
            {
                ReportAndClearAttributes(currentLine, sb, ref attributes, ref hasAttributes);
            }

            qsBlocks.InsideMethodBody = false;
            skipLine = true;
            return;
        }

        int parameterCount, optionalParameterCount;

        // For an operator, the name is read again from the converted header.
        if (methodBlockType == BlockTypesEnum.OperatorBlock)
        {
            qsBlocks.CurrentMethodName = LineClassifier.GetMethodName(currentLine, false);
        }
        else if (!isIndexer && !qsBlocks.CurrentMethodIsStatic && qsBlocks.BaseInterfaces != null &&
            qsBlocks.BaseInterfaces.Count > 0)
        {
            // Interface-member renaming applies only to instance methods that are not indexers, in
            // types with at least one base interface.
            Boolean implementsNonGenericEnumerable = false;
            Boolean implementsGenericEnumerable = false;
            Boolean implementsComparer = false;
            Boolean implementsComparable = false;
            Boolean implementsDictionary = false;
            Boolean implementsList = false;
            Boolean implementsCollection = false;
            Boolean implementsDisposable = false;

            // Each base interface sets flags by simple name, System-qualified name or
            // TypeRegistry.ImplementsInterface, and only the first matching branch counts for it.
            // A dictionary, list, collection or set also sets the collection and
            // generic-enumerable flags it implies. Example: a type implementing IList<T> gets the
            // list, collection and generic-enumerable flags.
            for (int interfaceIndex = 0; interfaceIndex < qsBlocks.BaseInterfaces.Count; interfaceIndex++)
            {
                String interfaceName = qsBlocks.BaseInterfaces[interfaceIndex];
                int genericCount = qsBlocks.BaseInterfaceGenericCounts[interfaceIndex];

                if (interfaceName == "IDictionary" || interfaceName == "System.Collections.Generic.IDictionary" ||
                    TypeRegistry.ImplementsInterface(interfaceName, genericCount, "IDictionary"))
                {
                    implementsDictionary = true;
                    implementsCollection = true;
                    implementsGenericEnumerable = true;
                }
                else if (interfaceName == "IList" || interfaceName == "System.Collections.Generic.IList" ||
                    TypeRegistry.ImplementsInterface(interfaceName, genericCount, "IList"))
                {
                    implementsList = true;
                    implementsCollection = true;
                    implementsGenericEnumerable = true;
                }
                else if (interfaceName == "ICollection" || interfaceName == "System.Collections.Generic.ICollection" ||
                    TypeRegistry.ImplementsInterface(interfaceName, genericCount, "ICollection"))
                {
                    implementsCollection = true;
                    implementsGenericEnumerable = true;
                }
                else if (interfaceName == "ISet" || interfaceName == "System.Collections.Generic.ISet" ||
                    TypeRegistry.ImplementsInterface(interfaceName, genericCount, "ISet"))
                {
                    implementsCollection = true;
                    implementsGenericEnumerable = true;
                }
                else if (interfaceName == "System.Collections.Generic.IEnumerable")
                {
                    implementsGenericEnumerable = true;
                }
                else if (interfaceName == "System.Collections.IEnumerable")
                {
                    implementsNonGenericEnumerable = true;
                }
                else if (interfaceName == "IEnumerable" || TypeRegistry.ImplementsInterface(interfaceName, genericCount, "IEnumerable"))
                {
                    // A bare IEnumerable, or an interface registered as implementing it, counts as
                    // generic only when it has type arguments.
                    if (genericCount > 0)
                    {
                        implementsGenericEnumerable = true;
                    }
                    else
                    {
                        implementsNonGenericEnumerable = true;
                    }
                }
                else if (interfaceName == "IComparer" || interfaceName == "System.Collections.Generic.IComparer" ||
                    TypeRegistry.ImplementsInterface(interfaceName, genericCount, "IComparer"))
                {
                    implementsComparer = true;
                }
                else if (interfaceName == "IComparable" || interfaceName == "System.IComparable" ||
                    TypeRegistry.ImplementsInterface(interfaceName, genericCount, "IComparable"))
                {
                    implementsComparable = true;
                }
                else if (interfaceName == "IDisposable" || interfaceName == "System.IDisposable" ||
                    TypeRegistry.ImplementsInterface(interfaceName, genericCount, "IDisposable"))
                {
                    implementsDisposable = true;
                }
            }

            Boolean moveParameterToLocal = false;
            String dictionaryKeyType = "";

            // Names are matched as they stand on the header, including the getCount form. Example:
            // "void Clear()" in a type implementing ICollection<T> becomes "clear(", and the
            // current method name becomes "clear". Contains and Remove also mark the parameter for
            // widening below. Remove on a dictionary is not renamed here.
            if (implementsCollection)
            {
                if (qsBlocks.CurrentMethodName == "Clear")
                {
                    qsBlocks.CurrentMethodName = "clear";
                    ConversionUtil.ReplaceWord(ref currentLine, "Clear(", "clear(", false, false, true);
                }
                else if (qsBlocks.CurrentMethodName == "getCount")
                {
                    qsBlocks.CurrentMethodName = "size";
                    ConversionUtil.ReplaceWord(ref currentLine, "getCount(", "size(", false, false, true);
                }
                else if (qsBlocks.CurrentMethodName == "Contains")
                {
                    moveParameterToLocal = true;
                    qsBlocks.CurrentMethodName = "contains";
                    ConversionUtil.ReplaceWord(ref currentLine, "Contains(", "contains(", false, false, true);
                }
                else if (!implementsDictionary && qsBlocks.CurrentMethodName == "Remove")
                {
                    moveParameterToLocal = true;
                    qsBlocks.CurrentMethodName = "remove";
                    ConversionUtil.ReplaceWord(ref currentLine, "Remove(", "remove(", false, false, true);
                }
            }

            // List members: getItem and setItem become get and set, Insert becomes add, RemoveAt
            // becomes remove, and IndexOf becomes indexOf with its parameter widened.
            if (implementsList)
            {
                if (qsBlocks.CurrentMethodName == "getItem")
                {
                    qsBlocks.CurrentMethodName = "get";
                    ConversionUtil.ReplaceWord(ref currentLine, "getItem(", "get(", false, false, true);
                }
                else if (qsBlocks.CurrentMethodName == "setItem")
                {
                    qsBlocks.CurrentMethodName = "set";
                    ConversionUtil.ReplaceWord(ref currentLine, "setItem(", "set(", false, false, true);
                }
                else if (qsBlocks.CurrentMethodName == "Insert")
                {
                    qsBlocks.CurrentMethodName = "add";
                    ConversionUtil.ReplaceWord(ref currentLine, "Insert(", "add(", false, false, true);
                }
                else if (qsBlocks.CurrentMethodName == "RemoveAt")
                {
                    qsBlocks.CurrentMethodName = "remove";
                    ConversionUtil.ReplaceWord(ref currentLine, "RemoveAt(", "remove(", false, false, true);
                }
                else if (qsBlocks.CurrentMethodName == "IndexOf")
                {
                    moveParameterToLocal = true;
                    qsBlocks.CurrentMethodName = "indexOf";
                    ConversionUtil.ReplaceWord(ref currentLine, "IndexOf(", "indexOf(", false, false, true);
                }
            }

            // Dictionary members: ContainsKey becomes containsKey and getItem becomes get, both
            // with a widened parameter. For get, the key type is read from the IDictionary base
            // type, so that only a parameter of that type is widened.
            if (implementsDictionary)
            {
                if (qsBlocks.CurrentMethodName == "ContainsKey")
                {
                    moveParameterToLocal = true;
                    qsBlocks.CurrentMethodName = "containsKey";
                    ConversionUtil.ReplaceWord(ref currentLine, "ContainsKey(", "containsKey(", false, false, true);
                }
                else if (qsBlocks.CurrentMethodName == "getItem")
                {
                    moveParameterToLocal = true;
                    List<BaseTypeInfo> baseTypes = TypeRegistry.GetBaseTypes(ConversionState.CurrentTypeFullName,
                        ConversionState.CurrentTypeGenericCount);

                    foreach (BaseTypeInfo baseType in baseTypes)
                    {
                        if (baseType.IsInterface)
                        {
                            if (baseType.Name == "IDictionary" || baseType.Name == "System.Collections.Generic.IDictionary")
                            {
                                String typeArguments = BracketUtil.GetBetween(baseType.TypeArguments, 0, BracketKind.Angle).Trim();
                                String[] typeArgumentList = ConversionUtil.SplitOutsideBrackets(typeArguments, ',');
                                // Example: a base type written as IDictionary<string, int> gives
                                // "string, int", and its first part "string" is converted with
                                // TypeMapper.ConvertTypeName.
                                dictionaryKeyType = TypeMapper.ConvertTypeName(typeArgumentList[0].Trim());
                            }
                        }
                    }

                    qsBlocks.CurrentMethodName = "get";
                    ConversionUtil.ReplaceWord(ref currentLine, "getItem(", "get(", false, false, true);
                }
                else if (qsBlocks.CurrentMethodName == "getValues")
                {
                    qsBlocks.CurrentMethodName = "values";
                    ConversionUtil.ReplaceWord(ref currentLine, "getValues(", "values(", false, false, true);
                }
            }

            if (implementsNonGenericEnumerable && qsBlocks.CurrentMethodName == "GetEnumerator")
            {
                qsBlocks.CurrentMethodName = "iterator";
                ConversionUtil.ReplaceWord(ref currentLine, "GetEnumerator(", "iterator(", false, false, true);
            }

            // The generic GetEnumerator is renamed only when the recorded return type ends with
            // '>'.
            if (implementsGenericEnumerable && qsBlocks.CurrentMethodName == "GetEnumerator" &&
                TextUtil.EndsWithChar(qsBlocks.CurrentMethodReturnType, '>'))
            {
                qsBlocks.CurrentMethodName = "iterator";
                ConversionUtil.ReplaceWord(ref currentLine, "GetEnumerator(", "iterator(", false, false, true);
            }

            if (implementsComparer && qsBlocks.CurrentMethodName == "Compare")
            {
                qsBlocks.CurrentMethodName = "compare";
                ConversionUtil.ReplaceWord(ref currentLine, "Compare(", "compare(", false, false, true);
            }

            if (implementsComparable && qsBlocks.CurrentMethodName == "CompareTo")
            {
                qsBlocks.CurrentMethodName = "compareTo";
                ConversionUtil.ReplaceWord(ref currentLine, "CompareTo(", "compareTo(", false, false, true);
            }

            // Only the parameterless Dispose() becomes close(), and the header gains "throws
            // java.io.IOException".
            if (implementsDisposable && qsBlocks.CurrentMethodName == "Dispose" && currentLine.Contains("Dispose()"))
            {
                qsBlocks.CurrentMethodName = "close";
                ConversionUtil.ReplaceWord(ref currentLine, "Dispose()", "close()", false, false, true);
                currentLine = currentLine + " throws java.io.IOException";
            }

            // Parameter widening: Java's Collection.contains, remove, List.indexOf,
            // Map.containsKey and Map.get take Object. So a single parameter without a default
            // value is replaced by "Object objectValue" (or "objectKey" for dictionary keys), and
            // a cast restores the typed name in the body. Example: "contains(T item)" followed by
            // a "{" line becomes "contains(Object objectValue)", with "T item = (T)objectValue;"
            // inserted after the brace. This happens only when the next code line is exactly "{".
            if (moveParameterToLocal)
            {
                int openParenIndex = TextUtil.IndexOfChar(currentLine, '(');

                if (openParenIndex > -1)
                {
                    int closeParenIndex = BracketUtil.FindClosing(currentLine, openParenIndex, BracketKind.Round);
                    String parameterText = BracketUtil.GetBetween(currentLine, openParenIndex, closeParenIndex).Trim();

                    if (ConversionUtil.SplitOutsideBrackets(parameterText, ',').Length == 1 &&
                        TextUtil.IndexOfChar(parameterText, '=') == -1)
                    {
                        String parameterName = ParameterUtil.GetName(parameterText);

                        if (parameterName.Length > 0 && lineIter + 1 < lineList.Count)
                        {
                            int braceLineIndex = LineUtil.NextCodeLineIndex(lineList, lineIter + 1, false);

                            if (braceLineIndex > -1 && braceLineIndex < lineList.Count && lineList[braceLineIndex].Trim() == "{")
                            {
                                int parameterNameIndex = TextUtil.LastIndexOfText(parameterText, parameterName);
                                String parameterType = parameterText.Substring(0, parameterNameIndex).TrimEnd();
                                String objectParameterName;

                                if (implementsDictionary)
                                {
                                    if (qsBlocks.CurrentMethodName == "contains")
                                    {
                                        objectParameterName = "objectValue";
                                    }
                                    else
                                    {
                                        objectParameterName = "objectKey";
                                    }
                                }
                                else
                                {
                                    objectParameterName = "objectValue";
                                }

                                // For a dictionary with a known key type, the parameter is widened
                                // only when its declared type equals that key type.
                                if (!implementsDictionary || dictionaryKeyType.Length <= 0 || dictionaryKeyType == parameterType)
                                {
                                    ConversionUtil.ReplaceAt(ref currentLine, openParenIndex, 1 + closeParenIndex - openParenIndex,
                                        "(Object " + objectParameterName + ")");

                                    // The inserted line takes the indentation of the first code
                                    // line after the brace. When no such line is found, it uses
                                    // the header's indentation plus one IndentUnit.
                                    String bodyIndent;

                                    if (braceLineIndex + 1 < lineList.Count)
                                    {
                                        int firstBodyLineIndex = LineUtil.NextCodeLineIndex(lineList, braceLineIndex + 1, false);

                                        if (firstBodyLineIndex > -1)
                                        {
                                            bodyIndent = ConversionUtil.GetIndentation(lineList[firstBodyLineIndex]);
                                        }
                                        else
                                        {
                                            bodyIndent = ConversionUtil.GetIndentation(currentLine) + CodeHelper.IndentUnit;
                                        }
                                    }
                                    else
                                    {
                                        bodyIndent = ConversionUtil.GetIndentation(currentLine) + CodeHelper.IndentUnit;
                                    }

                                    // Inserting into the shared line list makes the cast the first
                                    // body statement, and the main loop converts it like any other
                                    // statement.
                                    lineList.Insert(braceLineIndex + 1, bodyIndent + parameterType + " " + parameterName +
                                        " = (" + parameterType + ")" + objectParameterName + ";");
                                }
                            }
                        }
                    }
                }
            }
        }

        // Methods with ref arguments need the RefObject helper class.
        if (refArgumentMethods.Count > 0)
        {
            HelperClasses.Require(HelperClassType.RefObject);
        }

        // The block is pushed at the header's indentation in header state; the following "{" moves
        // it to waiting for its closing brace.
        qsBlocks.Blocks.Push(new QsBlock(methodBlockType, ConversionUtil.GetIndentation(currentLine)));

        // Indexer helper methods are written at most once per type, tracked on the top TypeStack
        // entry.
        if (isIndexer && qsBlocks.TypeStack.Count > 0 && qsBlocks.EmitHelperMethods &&
            !qsBlocks.TypeStack.Peek().HelperMethodsWritten)
        {
            JavaTranslator.WriteIndexerHelpers(sb, currentLine, qsBlocks.Settings);
            qsBlocks.TypeStack.Peek().HelperMethodsWritten = true;
        }

        // A static constructor becomes a bare "static" line, a Java static initializer, and no
        // further conversion is applied.
        if (isStaticConstructor)
        {
            currentLine = ConversionUtil.GetIndentation(currentLine) + Keywords.Static;
            lineDone = true;
            return;
        }

        // A void InitializeComponent() header turns on the flag used to recognise event wire-ups
        // in that method; the flag is cleared when the method closes.
        if (TextUtil.EndsWithText(currentLine.TrimEnd(), "InitializeComponent()") &&
            ConversionUtil.IndexOfWord(currentLine.Trim(), Keywords.Void, 0, false, true) > -1)
        {
            qsBlocks.InInitializeComponent = true;
        }

        DeclarationConverter.CompleteMethodHeader(ref currentLine, qsBlocks.CurrentMethodIsStatic, isIndexer, qsBlocks.InStruct);
        JavaTranslator.ConvertParameters(ref currentLine, lineList, lineIter, BlockParser.FindClosingBraceLine(lineList, lineIter));

        // Renaming uses the parameter counts taken from the unconverted header text recorded for
        // notes.
        if (!isIndexer)
        {
            LineClassifier.GetParameterCounts(ConversionNotes.CurrentOriginalLine,
                LineClassifier.GetParameterText(ConversionNotes.CurrentOriginalLine),
                out parameterCount, out optionalParameterCount);
            MemberRenamer.RenameMethod(ref currentLine, ref qsBlocks.CurrentMethodName, parameterCount,
                currentClassAndMemberData.MemberRenames);
        }
    }

    /// <summary>
    /// Turns a directive line into a comment. A close deferred by ConvertLine is released first.
    /// TrackConditionalDirective receives the directive stack and the block state by ref, so it may
    /// replace that state. #region and #endregion are removed when RegionHandling is "remove",
    /// noted when it is "comment", and otherwise kept without a note. Other directives except
    /// #else, #elif and #endif get a note. Directives JavaTranslator keeps get a "//" prefix; all
    /// others get "///".
    /// </summary>
    private static void ProcessPreprocessorDirective(ref String currentLine, ref QueueStackBlocks qsBlocks,
        List<String> lineList, int lineIter, Stack<QueueStackBlocks> directiveStack,
        ref Boolean closeSingleStatementBlocks, out Boolean removeLine)
    {
        removeLine = false;

        if (qsBlocks.CloseBlocksAfterDirective)
        {
            closeSingleStatementBlocks = true;
            qsBlocks.CloseBlocksAfterDirective = false;
        }

        String directive = currentLine.Trim();

        StatementConverter.TrackConditionalDirective(directive, lineList, lineIter, directiveStack, ref qsBlocks);

        if (!TextUtil.StartsWithText(directive, "#else") && !TextUtil.StartsWithText(directive, "#elif") &&
            !TextUtil.StartsWithText(directive, "#endif"))
        {
            if (TextUtil.StartsWithText(directive, "#region") || TextUtil.StartsWithText(directive, "#endregion"))
            {
                if (OutputOptions.RegionHandling == "remove")
                {
                    removeLine = true;
                    return;
                }

                if (OutputOptions.RegionHandling == "comment")
                {
                    ConversionNotes.AddNote(NoteType.NoPreprocessor);
                }
            }
            else
            {
                ConversionNotes.AddNote(NoteType.NoPreprocessor);
            }
        }

        if (JavaTranslator.IsDirectiveKeptAsComment(directive))
        {
            currentLine = ConversionUtil.GetIndentation(currentLine) + "//" + currentLine.Trim();
            return;
        }

        currentLine = ConversionUtil.GetIndentation(currentLine) + "///" + currentLine.Trim();
    }

    /// <summary>
    /// Handles lines that are only a brace or a block keyword, updating the block stack. Inside an
    /// enum only "{" and "}" count, after trailing ';' and spaces are removed, so "};" counts as
    /// "}". Otherwise ClassifyBraceOrBlockKeyword sets the keyword flags and whether the line ends
    /// a statement. An open brace meets the block waiting for it, a close brace closes and writes
    /// blocks, and a keyword pushes the block it begins.
    /// </summary>
    private static void ProcessBraceOrBlockKeywordLine(ref String currentLine, QueueStackBlocks qsBlocks,
        out Boolean isBraceOrBlockKeywordLine, out Boolean skipLine, Boolean isPass2, StringBuilder sb,
        List<String> lineList, int lineIter, ref int lineIndex, List<String> refArgumentMethods,
        Dictionary<String, int> tempVariableCounters, HashSet<String> nativeLibraries, ref String comment,
        ref Boolean closeSingleStatementBlocks, ref int catchCounter)
    {
        skipLine = false;
        isBraceOrBlockKeywordLine = false;

        // PrepareBraceLine can change the text, the line index and the comment before
        // classification.
        BlockParser.PrepareBraceLine(ref currentLine, qsBlocks.Blocks, lineList, lineIter, ref lineIndex, ref comment);

        Boolean endsStatement;
        Boolean isTry = false;
        Boolean isCatch = false;
        Boolean isFinally = false;
        Boolean isElse = false;
        Boolean isDo = false;
        Boolean isChecked = false;
        Boolean isUnchecked = false;
        Boolean isUnsafe = false;
        Boolean isOpenBrace = false;
        Boolean isCloseBrace = false;
        Boolean isBreak = false;

        if (qsBlocks.InEnum)
        {
            String trimmedLine = currentLine.TrimEnd(';', ' ').Trim();
            endsStatement = false;

            if (trimmedLine == "{")
            {
                isOpenBrace = true;
                isBraceOrBlockKeywordLine = true;
            }
            else if (trimmedLine == "}")
            {
                isCloseBrace = true;
                isBraceOrBlockKeywordLine = true;
            }
            else
            {
                isBraceOrBlockKeywordLine = false;
            }
        }
        else
        {
            DeclarationConverter.ClassifyBraceOrBlockKeyword(currentLine, out isBraceOrBlockKeywordLine, out endsStatement,
                ref isTry, ref isCatch, ref isFinally, ref isElse, ref isDo, ref isChecked, ref isUnchecked,
                ref isUnsafe, ref isOpenBrace, ref isCloseBrace, ref isBreak);
        }

        if (!isBraceOrBlockKeywordLine)
        {
            return;
        }

        currentLine = currentLine.TrimEnd();

        if (isOpenBrace)
        {
            QsBlock lastBlock;

            if (qsBlocks.Blocks.Count > 0)
            {
                lastBlock = qsBlocks.Blocks.Peek();
            }
            else
            {
                // With an empty stack, a throwaway UnknownBlock stands in for the top block in the
                // checks below; it is never pushed.
                lastBlock = new QsBlock(BlockTypesEnum.UnknownBlock, "");
            }

            // A namespace's brace is dropped because the namespace became a package; the block
            // still waits for its closing brace.
            if (qsBlocks.Blocks.Count > 0 && lastBlock.BlockType == BlockTypesEnum.NamespaceBlock)
            {
                lastBlock.BlockBraceState = BlockHierarchyStateEnum.WaitingForClosingBrace;
                skipLine = true;
                return;
            }

            // Without try-with-resources, a using block's opening brace is dropped.
            if (qsBlocks.Blocks.Count > 0 && lastBlock.BlockBraceState != BlockHierarchyStateEnum.WaitingForClosingBrace &&
                lastBlock.BlockType == BlockTypesEnum.UsingBlock && !JavaOptions.UseTryWithResources)
            {
                lastBlock.BlockBraceState = BlockHierarchyStateEnum.WaitingForClosingBrace;
                skipLine = true;
                return;
            }

            // A "{" with no header waiting for it (a bare block, or an empty stack) pushes an
            // UnknownBlock that already waits for its closing brace, so that brace has a block to
            // pop.
            if (qsBlocks.Blocks.Count == 0 || lastBlock.BlockBraceState != BlockHierarchyStateEnum.HeaderState)
            {
                qsBlocks.Blocks.Push(new QsBlock(BlockTypesEnum.UnknownBlock, BlockHierarchyStateEnum.WaitingForClosingBrace,
                    ConversionUtil.GetIndentation(currentLine)));
                return;
            }

            lastBlock.BlockBraceState = BlockHierarchyStateEnum.WaitingForClosingBrace;
            return;
        }

        if (isCloseBrace)
        {
            if (qsBlocks.Blocks.Count > 0)
            {
                // For a lambda block, JoinLambdaClosing may join the closing brace with the text
                // that follows. If the joined line ends in "=>", the line goes back to ConvertLine
                // as a statement instead of being written here.
                Boolean lambdaEndsHere = false;

                if (qsBlocks.Blocks.Peek().BlockType == BlockTypesEnum.MethodLambdaBlock ||
                    qsBlocks.Blocks.Peek().BlockType == BlockTypesEnum.FieldLambdaBlock)
                {
                    Boolean lambdaJoined;

                    BlockParser.JoinLambdaClosing(ref currentLine, lineList, lineIter, out lambdaJoined);

                    if (lambdaJoined && TextUtil.EndsWithText(currentLine, "=>"))
                    {
                        lambdaEndsHere = true;
                    }
                }

                // The end of a field lambda restores the type-level flags.
                if (qsBlocks.InFieldLambda && qsBlocks.Blocks.Peek().BlockType == BlockTypesEnum.FieldLambdaBlock)
                {
                    qsBlocks.InFieldLambda = false;
                    qsBlocks.InsideMethodBody = false;
                }

                Queue<BlockInfo> closedBlocks = new Queue<BlockInfo>();
                Boolean classClosed, structClosed, methodClosed, enumClosed, typeScopeClosed, propertyClosed;

                ScopeTracker.CloseBlocks(qsBlocks.Blocks, lineList, lineIter, true, closedBlocks, out classClosed,
                    out structClosed, out methodClosed, out enumClosed, out typeScopeClosed, out propertyClosed,
                    ref qsBlocks.InEnum, ref qsBlocks.InInterface);

                // Only one of these applies: an enum close writes the enum's ending and resets
                // per-enum state; otherwise a method close resets per-method state.
                if (enumClosed)
                {
                    JavaTranslator.WriteEnumEnd(sb, currentLine, qsBlocks);
                    qsBlocks.EnumName = "";
                    qsBlocks.EnumValueSeen = false;
                    qsBlocks.LastEnumValue = "";
                    qsBlocks.EnumMembers.Clear();
                    qsBlocks.EnumIsFlags = false;
                }
                else if (methodClosed)
                {
                    ClearConversionData(qsBlocks, currentLine, lineList, ref lineIndex, refArgumentMethods,
                        tempVariableCounters, ref catchCounter);
                }

                if (propertyClosed)
                {
                    ConversionState.ExitProperty();
                }

                // On a class or struct close, helper methods for that type are written before its
                // closing brace when helper methods are enabled. The type is then popped from
                // TypeStack, and the enclosing type, if any, becomes current again.
                if (classClosed || structClosed)
                {
                    ScopeTracker.ResetTypeScope();

                    if (qsBlocks.EmitHelperMethods && currentClassAndMemberData != null)
                    {
                        JavaTranslator.WriteClassHelpers(currentClassAndMemberData.TypeName, sb,
                            ConversionUtil.GetIndentation(currentLine));
                    }

                    currentClassAndMemberData = null;

                    if (qsBlocks.TypeStack.Count > 0)
                    {
                        qsBlocks.TypeStack.Pop();

                        if (qsBlocks.TypeStack.Count > 0)
                        {
                            currentClassAndMemberData = qsBlocks.TypeStack.Peek();
                        }
                    }

                    ConversionState.ExitType();
                    qsBlocks.InStruct = false;
                    nativeLibraries.Clear();
                }
                else if (typeScopeClosed)
                {
                    ConversionState.ExitType();
                }

                if (!isPass2)
                {
                    ConversionNotes.AppendNotes(sb);
                }

                // The first closed block gets this brace line, except for a namespace or when a
                // lambda continues on it, plus the line's comment. Each further closed block had
                // its "{" synthesized and gets a "}" at its indentation.
                Boolean isFirstClosedBlock = true;

                while (closedBlocks.Count > 0)
                {
                    BlockInfo closedBlock = closedBlocks.Dequeue();
                    closedBlock.AppendTo(sb);

                    if (isFirstClosedBlock)
                    {
                        isFirstClosedBlock = false;

                        if (closedBlock.BlockType != BlockTypesEnum.NamespaceBlock && !lambdaEndsHere)
                        {
                            sb.Append(ConversionUtil.NewLine + currentLine);
                        }

                        if (comment.Length > 0 && !lambdaEndsHere)
                        {
                            sb.Append(" //" + comment);
                            comment = "";
                        }
                    }
                    else if (closedBlock.IsBlockHeaderOpened)
                    {
                        sb.Append(ConversionUtil.NewLine + closedBlock.Indent + "}");
                    }
                }

                // Locals declared deeper than the blocks still open are forgotten.
                SymbolTable.RemoveLocalsFromDepth(qsBlocks.Blocks.Count + 1);

                if (lambdaEndsHere)
                {
                    skipLine = false;
                    isBraceOrBlockKeywordLine = false;
                    return;
                }

                // The brace was written above, so the caller must not write it again.
                skipLine = true;
                return;
            }

            // A "}" with no open block pops nothing and is written as is.
            SymbolTable.RemoveLocalsFromDepth(qsBlocks.Blocks.Count + 1);
            return;
        }

        // For a block keyword right after a header without braces, the synthesized "{" is written
        // first. A keyword line that ends a statement then closes the pending single-statement
        // blocks.
        if (qsBlocks.Blocks.Count > 0)
        {
            QsBlock lastBlock = qsBlocks.Blocks.Peek();

            if (lastBlock.BlockBraceState == BlockHierarchyStateEnum.HeaderState)
            {
                lastBlock.BlockBraceState = BlockHierarchyStateEnum.WaitingForStatement;
                sb.Append(ConversionUtil.NewLine + lastBlock.Indent + "{");
                lastBlock.IsBlockHeaderOpened = true;
            }

            if (endsStatement && lastBlock.BlockBraceState == BlockHierarchyStateEnum.WaitingForStatement)
            {
                closeSingleStatementBlocks = true;
            }

            // A break is dropped when its nearest block other than UnknownBlock is a switch
            // rewritten as if/else. Stack.ToArray lists the top element first, so the loop finds
            // the innermost such block.
            if (isBreak)
            {
                QsBlock enclosingBlock = null;
                QsBlock[] blocks = qsBlocks.Blocks.ToArray();

                for (int blockIndex = 0; blockIndex < blocks.Length; blockIndex++)
                {
                    if (blocks[blockIndex].BlockType != BlockTypesEnum.UnknownBlock)
                    {
                        enclosingBlock = blocks[blockIndex];
                        break;
                    }
                }

                if (enclosingBlock != null && enclosingBlock.SwitchAsIfElse)
                {
                    skipLine = true;
                    return;
                }
            }
        }

        if (isElse)
        {
            qsBlocks.Blocks.Push(new QsBlock(BlockTypesEnum.ElseBlock, ConversionUtil.GetIndentation(currentLine)));
            return;
        }

        if (isTry)
        {
            qsBlocks.InsideMethodBody = true;
            qsBlocks.Blocks.Push(new QsBlock(BlockTypesEnum.TryBlock, ConversionUtil.GetIndentation(currentLine)));
            return;
        }

        // A catch without parameters gets "(java.lang.Exception e)". The counter is per method,
        // and from the second catch on its value is placed before the ")". The second one thus
        // becomes "catch (java.lang.Exception e2)".
        if (isCatch)
        {
            currentLine = currentLine + " (java.lang.Exception e)";
            catchCounter = catchCounter + 1;

            if (catchCounter > 1)
            {
                currentLine = currentLine.Insert(currentLine.Length - 1, catchCounter.ToString());
            }

            qsBlocks.Blocks.Push(new QsBlock(BlockTypesEnum.CatchBlock, ConversionUtil.GetIndentation(currentLine)));
            return;
        }

        if (isFinally)
        {
            qsBlocks.Blocks.Push(new QsBlock(BlockTypesEnum.FinallyBlock, ConversionUtil.GetIndentation(currentLine)));
            return;
        }

        if (isDo)
        {
            qsBlocks.InsideMethodBody = true;
            qsBlocks.Blocks.Push(new QsBlock(BlockTypesEnum.DoWhileBlock, ConversionUtil.GetIndentation(currentLine)));
            return;
        }

        if (isChecked)
        {
            qsBlocks.InsideMethodBody = true;
            qsBlocks.Blocks.Push(new QsBlock(BlockTypesEnum.CheckedBlock, ConversionUtil.GetIndentation(currentLine)));
            ConversionNotes.AddNote(NoteType.NoCheckedBlocks);
            return;
        }

        if (isUnchecked)
        {
            qsBlocks.InsideMethodBody = true;
            qsBlocks.Blocks.Push(new QsBlock(BlockTypesEnum.UncheckedBlock, ConversionUtil.GetIndentation(currentLine)));
            ConversionNotes.AddNote(NoteType.NoUncheckedBlocks);
            return;
        }

        // Unsafe blocks are commented out as a whole, with a note, and no block is pushed.
        if (isUnsafe)
        {
            qsBlocks.InsideMethodBody = true;
            ConversionNotes.AddNote(NoteType.CSharpUnsafeCode);
            BlockParser.CommentOutBlock(ref currentLine, lineList, lineIter);
        }
    }

    private static void ReportLinq(String currentLine)
    {
        if (ContainsLinq(currentLine))
        {
            ConversionNotes.AddNote(NoteType.NoEquivalentToLINQ);
        }
    }

    /// <summary>
    /// Returns true for a query expression or a LINQ method call. The first "from" counts only if
    /// it is not the start of "from." and no local or field is named from. Example: "var q = from c
    /// in list" is true and "from.Length" is false. Any line containing ".Where(", ".Distinct(" or
    /// one of the ordering calls is true.
    /// </summary>
    private static Boolean ContainsLinq(String currentLine)
    {
        int fromIndex = ConversionUtil.IndexOfWord(currentLine, Keywords.From, 0, false, true);

        if (fromIndex > -1 && fromIndex != ConversionUtil.IndexOfWord(currentLine, Keywords.From + ".", 0, false, true) &&
            !SymbolTable.IsLocalVariable(Keywords.From) && !SymbolTable.IsField(Keywords.From))
        {
            return true;
        }

        if (ConversionUtil.IndexOfCode(currentLine, ".Where(", 0, false, true) > -1 ||
            ConversionUtil.IndexOfCode(currentLine, ".Distinct(", 0, false, true) > -1 ||
            ConversionUtil.IndexOfCode(currentLine, ".OrderBy(", 0, false, true) > -1 ||
            ConversionUtil.IndexOfCode(currentLine, ".OrderByDescending(", 0, false, true) > -1 ||
            ConversionUtil.IndexOfCode(currentLine, ".ThenBy(", 0, false, true) > -1 ||
            ConversionUtil.IndexOfCode(currentLine, ".ThenByDescending(", 0, false, true) > -1)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Replaces the helper package's Action and Func types with arity-specific helper names and
    /// requires their helper class. Example: "&lt;pkg&gt;.Action&lt;int, string&gt;" has 2 type
    /// arguments, so ".Action" is replaced by "." plus GetActionName(2);
    /// "&lt;pkg&gt;.Func&lt;int&gt;" uses GetFuncName(1). Each arity used is registered with
    /// ExpressionConverter.
    /// </summary>
    private static void ConvertActionAndFuncTypes(ref String currentLine)
    {
        String actionPrefix = JavaTargetHelperClasses.HelperClassPackageName + ".Action";
        String funcPrefix = JavaTargetHelperClasses.HelperClassPackageName + ".Func<";

        if (ConversionUtil.IndexOfWord(currentLine, actionPrefix, 0, false, true) > -1 ||
            ConversionUtil.IndexOfWord(currentLine, funcPrefix, 0, false, true) > -1)
        {
            HelperClasses.Require(HelperClassType.SystemActionAndFuncDelegates);

            int actionIndex = -1;

            // Each loop resumes one past the last hit, because the replacement changes the text.
            while ((actionIndex = ConversionUtil.IndexOfWord(currentLine, actionPrefix, actionIndex + 1, false, true)) > -1)
            {
                int openAngleIndex = TextUtil.IndexOfChar(currentLine, '<', actionIndex);

                // The next "<" belongs to this Action only if nothing but spaces lies between it
                // and the prefix. Otherwise the Action is treated as having no type arguments.
                if (openAngleIndex > -1 && currentLine.Substring(actionIndex + actionPrefix.Length,
                    openAngleIndex - actionIndex - actionPrefix.Length).Trim().Length > 0)
                {
                    openAngleIndex = -1;
                }

                if (openAngleIndex > -1)
                {
                    int closeAngleIndex = BracketUtil.FindClosingAngle(currentLine, openAngleIndex);

                    if (closeAngleIndex > -1)
                    {
                        String typeArguments = BracketUtil.GetBetween(currentLine, openAngleIndex, closeAngleIndex).Trim();
                        int typeArgumentCount = ConversionUtil.SplitOutsideBrackets(typeArguments, ',').Length;

                        ExpressionConverter.RegisterAction(typeArgumentCount);

                        int nameIndex = TextUtil.IndexOfText(currentLine, ".Action", actionIndex);
                        ConversionUtil.ReplaceAt(ref currentLine, nameIndex, ".Action".Length,
                            "." + ExpressionConverter.GetActionName(typeArgumentCount));
                    }
                }
                else
                {
                    ExpressionConverter.RegisterAction(0);

                    int nameIndex = TextUtil.IndexOfText(currentLine, ".Action", actionIndex);
                    ConversionUtil.ReplaceAt(ref currentLine, nameIndex, ".Action".Length,
                        "." + ExpressionConverter.GetActionName(0));
                }
            }

            int funcIndex = -1;

            while ((funcIndex = ConversionUtil.IndexOfWord(currentLine, funcPrefix, funcIndex + 1, false, true)) > -1)
            {
                int openAngleIndex = TextUtil.IndexOfChar(currentLine, '<', funcIndex);
                int closeAngleIndex = BracketUtil.FindClosingAngle(currentLine, openAngleIndex);

                if (closeAngleIndex > -1)
                {
                    String typeArguments = BracketUtil.GetBetween(currentLine, openAngleIndex, closeAngleIndex).Trim();
                    int typeArgumentCount = ConversionUtil.SplitOutsideBrackets(typeArguments, ',').Length;

                    ExpressionConverter.RegisterFunc(typeArgumentCount);

                    int nameIndex = TextUtil.IndexOfText(currentLine, ".Func", funcIndex);
                    ConversionUtil.ReplaceAt(ref currentLine, nameIndex, ".Func".Length,
                        "." + ExpressionConverter.GetFuncName(typeArgumentCount));
                }
            }
        }
    }

    /// <summary>
    /// Turns an event declaration into a field of the event-simulation helper class. Unknown
    /// delegates other than Action and Func are commented out with a note. Example: "public event
    /// MyHandler Changed;" with MyHandler registered becomes "public &lt;pkg&gt;.&lt;simulation
    /// class&gt;&lt;MyHandler&gt; Changed = new &lt;pkg&gt;.&lt;simulation
    /// class&gt;&lt;MyHandler&gt;();".
    /// </summary>
    private static void ConvertEventDeclaration(ref String currentLine)
    {
        String eventName, delegateType;

        LineClassifier.GetEventParts(currentLine, out eventName, out delegateType);

        String delegateName, delegateTypeArguments;

        GenericsHelper.SplitGenericType(delegateType, out delegateName, out delegateTypeArguments);

        int typeArgumentCount;

        if (delegateTypeArguments.Length > 0)
        {
            typeArgumentCount = GenericsHelper.CountTypeParameters(delegateTypeArguments);
        }
        else
        {
            typeArgumentCount = 0;
        }

        DelegateInfo delegateInfo = TypeRegistry.FindDelegate(delegateName, typeArgumentCount);

        if (delegateInfo == null && delegateName != "Action" && delegateName != "Func")
        {
            currentLine = LineUtil.CommentOut(currentLine);
            ConversionNotes.AddNote(NoteType.EventCannotBeConvertedToJava);
            return;
        }

        if (delegateName == "Action" || delegateName == "Func")
        {
            ScopeTracker.ReplaceTypeNames(ref delegateType);
        }

        // static is read before ConvertModifiers, which receives the line by ref and may rewrite
        // its modifiers.
        Boolean isStatic = ConversionUtil.IndexOfWord(currentLine, Keywords.Static, 0, false, true) > -1;

        DeclarationConverter.ConvertModifiers(ref currentLine, false, true);

        String access = LineClassifier.GetAccessModifier(currentLine);
        String eventClassName = JavaTargetHelperClasses.HelperClassPackageName + "." +
            JavaTargetHelperClasses.CSharpToJavaEventSimulationClassName;

        currentLine = ConversionUtil.GetIndentation(currentLine) + access + " " +
            (isStatic ? Keywords.Static + " " : "") + eventClassName + "<" + delegateType + "> " + eventName +
            " = new " + eventClassName + "<" + delegateType + ">();";

        HelperClasses.Require(HelperClassType.CSharpToJavaEventSimulation);
        // Action or Func delegate types in the new field are then renamed by arity.
        ConvertActionAndFuncTypes(ref currentLine);
    }

    /// <summary>
    /// Registers typed lambda parameters as locals. For each "=&gt;" directly preceded by ')', the
    /// parameter list is split on top-level commas. A parameter containing a space has a type, so
    /// its name, modifier, type and array part are recorded; untyped parameters are skipped.
    /// Example: "(int x, string y) =&gt;" registers x and y, while "(a, b) =&gt;" registers
    /// nothing. Block lambdas scope them to the current block depth; others use -1.
    /// </summary>
    private static void RegisterLambdaParameters(String currentLine, QueueStackBlocks qsBlocks, Boolean isBlockLambda)
    {
        int arrowIndex = -1;

        while ((arrowIndex = ConversionUtil.IndexOfCode(currentLine, "=>", arrowIndex + 1, false, true)) > 0)
        {
            if (ConversionUtil.PreviousNonSpaceChar(currentLine, arrowIndex - 1) == ')')
            {
                int closeParenIndex = TextUtil.LastIndexOfChar(currentLine, ')', arrowIndex - 1);
                int openParenIndex = BracketUtil.FindOpening(currentLine, closeParenIndex, BracketKind.Round);

                if (openParenIndex > -1)
                {
                    String parameterText = BracketUtil.GetBetween(currentLine, openParenIndex, closeParenIndex).Trim();

                    if (parameterText.Length > 0)
                    {
                        foreach (String parameter in ConversionUtil.SplitOutsideBrackets(parameterText, ','))
                        {
                            String trimmedParameter = parameter.Trim();

                            if (trimmedParameter.Contains(" "))
                            {
                                String parameterName = ParameterUtil.GetName(trimmedParameter);
                                int lastSpaceIndex = TextUtil.LastIndexOfChar(trimmedParameter, ' ');
                                String parameterDeclaration = trimmedParameter.Substring(0, lastSpaceIndex).TrimEnd();
                                String modifier, typeName, arrayPart;

                                LineUtil.SplitTypeDeclaration(parameterDeclaration, out modifier, out typeName, out arrayPart);
                                SymbolTable.AddLocalVariable(parameterName, "", false, "", typeName, false, arrayPart, false,
                                    false, modifier, false, isBlockLambda ? qsBlocks.Blocks.Count : -1, false);
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Scratch state for one line, filled by ConvertLine and read by ConvertCSharpToJava; helpers
    /// receive its public fields by ref.
    /// </summary>
    private class LineState
    {
        public String Text = "";
        public String Comment = "";
        /// <summary>
        /// Starts as the loop index, but helpers can move it, for instance when a line is inserted
        /// after the current one.
        /// </summary>
        public int LineIndex;
        public Boolean HasAttributes;
        public String Attributes = "";
        public Boolean IsObsolete;
        public Boolean IsSerializable;
        public Boolean IsNonSerialized;
        public Boolean IsFlags;
        public Boolean IsFieldDeclaration;
        /// <summary>
        /// Set by foreach conversion and written after the loop's "{".
        /// </summary>
        public String ForEachExtraLine = "";
        public Boolean IsStaticConstructor;
        /// <summary>
        /// Asks the caller for a "{" after the line, at the top block's indentation.
        /// </summary>
        public Boolean OpenBraceAfterLine;
        /// <summary>
        /// Asks the caller to close finished single-statement blocks after writing the line.
        /// </summary>
        public Boolean CloseSingleStatementBlocks;
        public Boolean IsElseIf;
        /// <summary>
        /// Other is the default and stands for a statement.
        /// </summary>
        public LineTypeEnum LineType = LineTypeEnum.Other;
    }

    /// <summary>
    /// State of one main-pass call, shared by ConvertLine and its helpers.
    /// </summary>
    private class ConversionRun
    {
        public StringBuilder Output = new StringBuilder();
        public QueueStackBlocks QsBlocks;
        /// <summary>
        /// Block states saved and restored by conditional directive tracking.
        /// </summary>
        public Stack<QueueStackBlocks> DirectiveStack = new Stack<QueueStackBlocks>();
        public Dictionary<String, String> NamespaceAliases = new Dictionary<String, String>();
        public Dictionary<String, String> TypeAliases = new Dictionary<String, String>();
        /// <summary>
        /// Cleared whenever a class or struct closes.
        /// </summary>
        public HashSet<String> NativeLibraries = new HashSet<String>();
        /// <summary>
        /// Set during conversion and read at the end of a first pass to add imports.
        /// </summary>
        public Boolean UsesSwing;
        public Boolean UsesJavaUtil;
        /// <summary>
        /// Reset per method by ClearConversionData, together with RefArgumentMethods and
        /// CatchCounter.
        /// </summary>
        public Dictionary<String, int> TempVariableCounters = new Dictionary<String, int>();
        public List<String> RefArgumentMethods = new List<String>();
        public List<String> Lines = new List<String>();
        public int CatchCounter;
        public Boolean IsPass2;
        public Boolean UpdateAssemblyFilesFlag;
    }

    /// <summary>
    /// Inputs for one conversion plus its Result, handed to the worker as its argument. Result
    /// stays "" unless the run reaches its end.
    /// </summary>
    private class ConversionWorkItem
    {
        public Boolean TreatAsSnippet;
        public String SourceCode = "";
        public String ClassNameBeingConverted = "";
        public String Result = "";

        public ConversionWorkItem(String sourceCode, Boolean treatAsSnippet, String classNameBeingConverted)
        {
            SourceCode = sourceCode;
            TreatAsSnippet = treatAsSnippet;
            ClassNameBeingConverted = classNameBeingConverted;
        }
    }
}
