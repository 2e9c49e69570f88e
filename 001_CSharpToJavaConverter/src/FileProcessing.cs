/// <summary>
/// Converts C# source text into Java source text through a chain of line-based passes. ConvertCode
/// prepares the text, collects symbols three times, and then runs MainPass, FinalPass and
/// FormattingPass, each on the previous result split back into lines. MainPass does most of the
/// work. It tracks open constructs on the Block stack of a ConversionState and hands brace lines,
/// method headers and preprocessor lines to ProcessBraceLine, ProcessMethodHeader and
/// ProcessDirective. Every pass edits its line list in place: it marks consumed lines as "ignore"
/// and inserts new lines after the current index for later iterations. Besides the static
/// currentType, the passes share static state in TypeTracker, ScopeManager, SymbolTable and
/// ConversionNotes, which a non-fragment MainPass resets before it starts.
/// </summary>
internal static class FileProcessing {
    /// <summary>
    /// The type whose body is currently open. A class or struct header replaces it, and
    /// ProcessBraceLine restores the next entry of the TypeStack when that type's closing brace is
    /// reached. MainPass reads its Name, TypeParameters and GenericParameters when it rewrites
    /// statements, and a non-fragment run sets it to null at both start and end.
    /// </summary>
    private static TypeContext currentType;
    /// <summary>
    /// Called from ProcessBraceLine when a closing brace has ended a method block. It clears the
    /// method flags and name, the method scope, the per-method variable counts and the
    /// ref-parameter list. It also resets catchCount, so the first parameterless catch in the next
    /// method names its variable "e" again instead of continuing a numbered series.
    /// </summary>
    private static void ResetMethodState(ConversionState state, string line, System.Collections.Generic.List<string> lines, ref int insertIndex, System.Collections.Generic.List<string> refParameters, System.Collections.Generic.Dictionary<string, int> variableCounts, ref int catchCount) {
        state.InMethodBody = false;
        state.CurrentMethodName = "";
        state.IsStaticMethod = false;
        state.MethodReturnType = "";
        ScopeManager.ClearMethodScope();
        variableCounts.Clear();
        catchCount = 0;
        refParameters.Clear();
    }
    /// <summary>
    /// Decides whether the type being converted is a non-static nested type, and passes that as the
    /// inner-type flag to the member and field converters. A complete file has a synthetic root
    /// entry at the bottom of the TypeStack, so nesting needs at least three entries. A fragment
    /// needs only two. Example: root, class Outer and class Inner give a count of 3, and the result
    /// is true unless Inner was declared static.
    /// </summary>
    private static bool IsInnerType(System.Collections.Generic.Stack<TypeContext> typeStack, bool isCompleteFile) {
        // The synthetic root counts as one level here, which is why the threshold is one higher
        // than for fragments.
        if (isCompleteFile) {
            if (typeStack.Count < 3) {
                return false;
            }
            return !typeStack.Peek().IsStatic;
        }
        if (typeStack.Count < 2) {
            return false;
        }
        return !typeStack.Peek().IsStatic;
    }
    /// <summary>
    /// Finishes a block that a member converter opened around the current line. Such a converter
    /// sets blockInserted when it wraps the line in new braces. This helper inserts a matching "}"
    /// line after insertIndex, so the loop later reaches that line as an ordinary closing brace and
    /// ProcessBraceLine pops the block there.
    /// </summary>
    private static void CloseInsertedBlock(System.Collections.Generic.List<string> lines, ref int insertIndex, ConversionState state, ref bool braceAdded, ref bool closeBlocks, string indent) {
        if (state.Blocks.Count > 0) {
            // With the block waiting for its closing brace, the statement on this line no longer
            // ends it through the single-statement path. The inserted "}" closes it instead.
            state.Blocks.Peek().State = BlockState.WaitingForClosingBrace;
            // If MainPass had already emitted a "{" for a brace-less body, the inserted "}" now
            // pairs with it. Clearing BraceAdded stops the close logic from appending a second
            // brace.
            if (braceAdded) {
                state.Blocks.Peek().BraceAdded = false;
            }
            // The caller may have set closeBlocks because this line ends with ";". It is cancelled
            // so the block is not popped before the inserted brace line arrives.
            closeBlocks = false;
        }
        // Later converters on the same line see that a brace is already present, so they do not
        // open another wrapper block.
        braceAdded = true;
        // Advancing insertIndex first keeps repeated insertions in order. Each new line lands
        // after the ones already inserted for this source line.
        insertIndex = insertIndex + 1;
        lines.Insert(insertIndex, indent + "}");
    }
    /// <summary>
    /// Performs the structural conversion one line at a time and returns Java text. isCompleteFile
    /// adds a synthetic root type. isFragment reuses fragmentState and skips the global resets,
    /// note flushing, extra imports and package line. inMethodBody sets the starting body flag. The
    /// three out flags report which helper classes the converted code refers to. For complete files
    /// those helper classes are also appended to the output.
    /// </summary>
    internal static string MainPass(string code, bool isCompleteFile, bool isFragment, ConversionState fragmentState, bool inMethodBody, out bool needsRefObject, out bool needsStringHelper, out bool needsDateHelper) {
        // Every out flag starts false and is only ever raised during the loop, so a single use
        // anywhere in the input is enough to request a helper.
        needsRefObject = false;
        needsStringHelper = false;
        needsDateHelper = false;
        string logFile = "";
        // The debug log lives beside the executable. Each processed line is appended to it, and
        // the file is deleted again after the loop.
        if (!isFragment && DebugSettings.WritePassLogs) {
            logFile = string.Concat(System.Windows.Forms.Application.ExecutablePath, " MainPass.txt");
        }
        string line = "";
        int index = -1;
        System.Text.StringBuilder output = new System.Text.StringBuilder();
        bool isDeclaration = false;
        ConversionState state;
        // A fragment continues with the caller's state, so its block stack, enum flags and method
        // flags carry on from the surrounding conversion.
        if (isFragment && fragmentState != null) {
            state = fragmentState;
        } else {
            state = new ConversionState();
        }
        // Holds saved conversion states for preprocessor handling. Here it is only passed through
        // ProcessDirective to SpecialSyntax.HandleDirective.
        System.Collections.Generic.Stack<ConversionState> stateStack = new System.Collections.Generic.Stack<ConversionState>();
        // Maps each alias from a using-alias directive to its namespace. Aliases are substituted
        // into every line before analysis and restored at the end of the line, so classification
        // sees the full names while the output keeps the alias text.
        System.Collections.Generic.Dictionary<string, string> aliases = new System.Collections.Generic.Dictionary<string, string>();
        System.Collections.Generic.Dictionary<string, string> staticAliases = new System.Collections.Generic.Dictionary<string, string>();
        // Library names gathered while DllImport declarations are converted. The list is cleared
        // each time a class or struct closes, so it stays per type.
        System.Collections.Generic.List<string> nativeLibraries = new System.Collections.Generic.List<string>();
        // Raised by the console-call converter. After the loop, each flag adds the matching Java
        // import if the output does not already contain it.
        bool usesSwing = false;
        bool usesIo = false;
        // Per-method counters handed to the symbol converters. ResetMethodState clears them at the
        // end of each method.
        System.Collections.Generic.Dictionary<string, int> variableCounts = new System.Collections.Generic.Dictionary<string, int>();
        // Filled by the member-header converter with the method's ref or out parameters. When it
        // is non-empty, the RefObject helper class is requested and call sites are rewritten
        // through ConvertRefArguments.
        System.Collections.Generic.List<string> refParameters = new System.Collections.Generic.List<string>();
        bool isStaticConstructor;
        string trailingComment = "";
        bool hasAttribute = false;
        string attributeText = "";
        bool isObsolete = false;
        bool isSerializable = false;
        // Set by a foreach header or a string-switch case or default. It makes the loop write a
        // "{" at the top block's indent right after the current line. pendingLine, if any, follows
        // that brace.
        bool openBraceNeeded = false;
        string pendingLine = "";
        // The working copy of the input. Branches mark lines ahead as "ignore" and insert
        // generated lines right after the current one, and the loop reads them in order.
        System.Collections.Generic.List<string> lines = new System.Collections.Generic.List<string>();
        lines.AddRange(StringUtils.SplitLines(code));
        int catchCount = 0;
        // These two flags control namespace indent stripping. indentRemoved records that at least
        // one line lost an indent unit. indentMismatch stops stripping once a line turns out to be
        // indented some other way.
        bool indentRemoved = false;
        bool indentMismatch = false;
        // The caller's flag overrides whatever a reused fragment state held.
        state.InMethodBody = inMethodBody;
        // A whole-file run starts from clean global trackers, so nothing from an earlier
        // conversion leaks into type, scope or method lookups.
        if (!isFragment) {
            currentType = null;
            TypeTracker.Reset();
            ScopeManager.Reset();
            ScopeManager.ClearTypeScope();
            ScopeManager.ClearMethodScope();
            // The root context has an empty name. Because top-level types sit above it,
            // IsInnerType needs three entries before it reports nesting in a complete file.
            if (isCompleteFile) {
                currentType = new TypeContext("", "", false, false);
                state.TypeStack.Push(currentType);
                TypeTracker.EnterType("", null);
            }
        }
        // Large inputs keep the UI responsive. With 1500 lines, DoEvents runs when index reaches
        // 100, 200, 300 and so on, because lastYieldIndex moves up by 100 each time.
        bool yieldToUi = !isFragment && lines.Count > 1000;
        int lastYieldIndex = 0;
        // Per-line scratch variables for the branches below. Each branch assigns the ones it uses
        // before it reads them.
        int insertIndex;
        bool closeBlocks, isElseIf;
        LineType lineType;
        bool skipLine, hasVerbatimString;
        string attributeKey;
        bool lineHandled, isBraceLine, enumLineDone;
        bool lineDone;
        BlockType interfaceBlockType;
        bool interfaceIsAbstract;
        Block currentBlock;
        bool hasBraceNext;
        string strippedLine;
        BlockType abstractBlockType;
        bool abstractFlag, propertyFlag;
        BlockType propertyBlockType, apiBlockType;
        bool apiFlag;
        int dllImportIndex, parenIndex;
        char nextChar;
        int quoteIndex;
        string libraryName, delegateName;
        DelegateInfo delegateInfo;
        string delegateReturnType;
        bool methodHandled, methodDone;
        System.Collections.Generic.List<string> classBaseTypes;
        string className;
        bool isStaticClass;
        string classTypeParameters;
        bool hasImplements;
        string structName;
        System.Collections.Generic.List<string> structBaseTypes;
        bool structHasImplements;
        string interfaceName;
        bool fieldSuffixFlag;
        string usingNamespace, usingAlias;
        bool isStaticUsing;
        string namespaceName;
        int dotIndex;
        string parentNamespace;
        bool statementSuffixFlag;
        Block forBlock, foreachBlock;
        int catchParenIndex;
        string catchDeclaration, exceptionVariable, exceptionType, switchEnumType;
        int enumDotIndex;
        string enumTypeSuffix;
        Block stringSwitch;
        string conditionKeyword;
        int caseIndex;
        string caseValue;
        int nextCaseIndex;
        bool moreCases;
        int nextCaseKeywordIndex;
        string nextCaseValue;
        int braceLineIndex, closingBraceIndex;
        Block switchBlock;
        int switchParenIndex;
        string switchExpression;
        bool isStringSwitch;
        string variableType, typeArguments, nullableType;
        int caseLineIndex, switchBraceIndex;
        Block defaultSwitch, lockBlock;
        bool usingHasBraceNext;
        int usingBraceIndex, usingClosingIndex;
        bool useTryWithResources;
        string usingPrefix, usingResource;
        Block usingBlock;
        string blockIndent;
        bool blockInserted, braceAdded, isSingleStatement;
        int defaultIndex, defaultParenIndex, defaultCloseIndex;
        string defaultArgument, defaultValue, currentTypeName, currentTypeParameters;
        int lastAssignIndex;
        char charBeforeLast;
        int prevAssignIndex;
        char charBeforePrev;
        string assignedTarget;
        bool isValueTarget;
        string arrayName;
        int bracketIndex;
        string targetName;
        bool isValueType, lineConsumed;
        int qualifierIndex;
        bool skipTypeConversion;
        int indexerIndex;
        string indexedExpression;
        bool isIndexed;
        int indexerCloseIndex;
        Block elseIfBlock;
        bool closedClass, closedStruct, closedMethod, closedEnum, closedOther, closedNamespace;
        System.Collections.Generic.Queue<ClosedBlock> closedBlocks;
        ClosedBlock closedBlock;
        string extraImports, swingImport, ioImport, packageName;
        char[] trimChars;
        // index starts at -1 and is incremented inside the try, so continue and a caught exception
        // both still move to the next line. The bound is re-read on every pass because lines can
        // grow through insertions.
        while (index < lines.Count - 1) {
            if (yieldToUi && index == lastYieldIndex + 100) {
                lastYieldIndex = index;
                System.Windows.Forms.Application.DoEvents();
            }
            if (!isFragment) {
                // Notes collect per source line and are flushed before that line's output, so the
                // per-line note state is cleared first.
                ConversionNotes.ResetLine();
            }
            try {
                index++;
                // Insertions for this line start right after it and push insertIndex forward, so
                // generated lines are processed as the next iterations.
                insertIndex = index;
                // Lines already consumed by earlier steps produce no output. Examples are merged
                // case labels, braces removed around string-switch bodies, and lambda
                // continuations appended to a closing brace.
                if (lines[index] == "ignore") {
                    continue;
                }
                string rawLine = lines[index];
                // Splitting CRLF text can leave a trailing carriage return, which would defeat
                // EndsWith checks such as ";" and ")".
                trimChars = new char[1];
                trimChars[0] = '\r';
                line = rawLine.TrimEnd(trimChars);
                if (DebugSettings.WritePassLogs) {
                    FileUtils.AppendLine(logFile, line);
                }
                // Records the line's own indentation before any namespace stripping. Lines
                // inserted later, such as a split chained assignment, reuse it.
                if (!isFragment) {
                    StringUtils.CurrentIndent = StringUtils.GetIndent(line);
                }
                // Java has no namespace block, so inside a namespace one IndentUnit is removed
                // from every non-empty, non-directive line. With a four-space unit, "        int
                // x;" becomes "    int x;".
                if (!indentMismatch && !isFragment && TypeTracker.NamespaceDepth > 0 && line.Trim().Length > 0 && !line.Trim().StartsWith("#")) {
                    if (line.StartsWith(LineUtils.IndentUnit)) {
                        line = line.Substring(LineUtils.IndentUnit.Length);
                        indentRemoved = true;
                    } else if (!indentRemoved && line.Length > line.TrimStart(new char[0]).Length) {
                        indentMismatch = true;
                    }
                }
                // These flags describe only the current line and must not carry over from the
                // previous one.
                closeBlocks = false;
                isElseIf = false;
                hasAttribute = false;
                attributeText = "";
                isObsolete = false;
                isSerializable = false;
                trailingComment = "";
                lineType = LineType.Other;
                isDeclaration = false;
                lineDone = false;
                // Whole-line comments skip every conversion and are written as they are.
                if (!line.Trim().StartsWith("//")) {
                    // Directives go to ProcessDirective, which rewrites them as comments or asks
                    // for the line to be dropped.
                    if (line.Trim().StartsWith("#")) {
                        ProcessDirective(ref line, ref state, lines, index, stateStack, ref closeBlocks, out skipLine);
                        if (skipLine) {
                            continue;
                        }
                    } else if (line.Trim().Length != 0) {
                        // A fixed statement is tracked as its own block, so its braces and single
                        // statement close correctly. The line itself is left for the user to
                        // convert.
                        if (line.Trim().Replace(" ", "").StartsWith(string.Concat(Keywords.Fixed, "("))) {
                            state.InMethodBody = true;
                            state.Blocks.Push(new Block(BlockType.FixedBlock, StringUtils.GetIndent(line)));
                            ConversionNotes.AddNote(NoteType.ToDo, "There is no direct Java equivalent to 'fixed' blocks:");
                        } else if (line.TrimStart(new char[0]).StartsWith("extern alias")) {
                            ConversionNotes.AddNote(NoteType.ToDo, "There is no equivalent to 'extern alias' in Java:");
                        } else {
                            // The trailing comment is detached first so that no later rewrite
                            // touches comment text. It is re-attached after the converted line is
                            // written.
                            LineUtils.ExtractComment(ref line, out trailingComment);
                            AliasHandler.ReplaceAliases(ref line, aliases);
                            AliasHandler.ReplaceAliases(ref line, staticAliases);
                            // The remaining steps run in a fixed order: syntax preprocessing,
                            // string literal conversion, then multi-line constructs. All of them
                            // run before any classification, so the classifiers only see
                            // normalized text.
                            SpecialSyntax.PreprocessLine(ref line, lines, index);
                            CodeAnalysis.ConvertStringLiterals(ref line, out hasVerbatimString);
                            StatementConverter.ConvertMultilineConstructs(ref line, output, lines, index);
                            // A leading attribute is cut off the line and kept in attributeText.
                            // If nothing follows it, the line is finished, and only the attribute
                            // comment is written later.
                            if (line.Trim().StartsWith("[")) {
                                ConversionNotes.OriginalLine = line;
                                ScopeManager.ExtractAttributes(ref line, out attributeText, out isObsolete, out isSerializable);
                                hasAttribute = true;
                                if (line.Trim().Length == 0) {
                                    lineDone = true;
                                } else {
                                    attributeKey = attributeText.Replace(" ", "");
                                    // A targeted attribute keeps only the part after its colon,
                                    // with the bracket restored. For an attributeText such as
                                    // "[return: X]", this yields "[X]".
                                    if (SpecialSyntax.IsTargetedAttribute(attributeKey)) {
                                        attributeText = string.Concat("[", attributeText.Substring(attributeText.IndexOf(":") + 1).Trim());
                                    }
                                }
                            }
                            if (!lineDone) {
                                if (!isFragment) {
                                    ConversionNotes.OriginalLine = line;
                                }
                                // Brace-only and keyword-only lines such as else, try, catch, do
                                // and break are handled first. When handled is true,
                                // ProcessBraceLine has already written all output for the line.
                                ProcessBraceLine(ref line, state, out isBraceLine, out lineHandled, isFragment, output, lines, index, ref insertIndex, refParameters, variableCounts, nativeLibraries, ref trailingComment, ref closeBlocks, ref catchCount);
                                if (lineHandled) {
                                    continue;
                                }
                                // Brace lines skip classification and statement conversion and go
                                // straight to output.
                                if (!isBraceLine) {
                                    // Enum members are converted by their own routine.
                                    // enumLineDone means that routine has already written the
                                    // member.
                                    if (state.InEnum) {
                                        StatementConverter.ConvertEnumMember(ref line, state, output, lines, index, ref hasAttribute, ref attributeText, ref isObsolete, ref isSerializable, ref trailingComment, out enumLineDone);
                                        if (enumLineDone) {
                                            continue;
                                        }
                                    } else if (state.InInterface) {
                                        line = line.TrimEnd(new char[0]);
                                        if (LineAnalyzer.IsEventDeclaration(line)) {
                                            line = LineUtils.CommentOut(line);
                                            ConversionNotes.AddNote(NoteType.ToDo, "Events are not available in Java:");
                                            lineDone = true;
                                        } else {
                                            AppendAttributeComment(line, output, ref attributeText, ref hasAttribute);
                                            // A property signature is emitted by the converter
                                            // itself as accessor methods, so the loop skips to the
                                            // next line.
                                            StatementConverter.ConvertMemberHeader(ref line, LineAnalyzer.GetMemberName(line, new RemoveGenericListMethod(CodeAnalysis.RemoveGenericLists)), TypeTracker.GetCurrentTypeName(), true, false, false, false, refParameters, out interfaceBlockType, lines, index, false, false, out isStaticConstructor, isObsolete, out interfaceIsAbstract, out state.MethodReturnType);
                                            if (interfaceBlockType == BlockType.PropertyBlock) {
                                                continue;
                                            }
                                            ScopeManager.ProcessDeclarations(ref line);
                                            lineDone = true;
                                        }
                                    } else {
                                        // This handles a control statement whose body has no
                                        // braces. A block still in HeaderState that meets a
                                        // non-brace line has a single-statement body. Lambda
                                        // blocks are left alone.
                                        if (state.Blocks.Count > 0 && !isFragment) {
                                            currentBlock = state.Blocks.Peek();
                                            if (currentBlock.State == BlockState.HeaderState && currentBlock.Type != BlockType.LambdaBlock) {
                                                currentBlock.State = BlockState.WaitingForStatement;
                                                // With AddBraces on, a "{" is written before the
                                                // statement and BraceAdded is set, so closing the
                                                // block later writes the matching "}". Using blocks
                                                // are excluded.
                                                if (FormattingOptions.AddBraces && currentBlock.Type != BlockType.UsingBlock) {
                                                    output.Append(string.Concat(StringUtils.NewLine, currentBlock.Indent, "{"));
                                                    currentBlock.BraceAdded = true;
                                                }
                                            }
                                            // A statement ending in ";" completes the
                                            // single-statement body, so the block is popped after
                                            // this line is written. A do-while body is excluded
                                            // because it ends at its while line instead.
                                            if (currentBlock.State == BlockState.WaitingForStatement && line.TrimEnd(new char[0]).EndsWith(";") && currentBlock.Type != BlockType.DoWhileBlock) {
                                                closeBlocks = true;
                                                // In this layout the statement follows an else that
                                                // sits between preprocessor lines, for example "#if
                                                // A", "else", "x();", "#endif". Closing is deferred
                                                // until the next directive line, where
                                                // ProcessDirective turns PendingBlockEnd back into
                                                // closeBlocks.
                                                if (index + 1 < lines.Count && index - 2 >= 0 && lines[index + 1].Trim().StartsWith("#") && StringUtils.StartsWithKeyword(lines[index - 1].Trim(), Keywords.Else, true, true)) {
                                                    if (lines[index - 2].Trim().StartsWith("#if") || lines[index - 2].Trim().StartsWith("#else") || lines[index - 2].Trim().StartsWith("#elif")) {
                                                        state.PendingBlockEnd = true;
                                                        closeBlocks = false;
                                                    }
                                                }
                                            }
                                        }
                                        line = line.TrimEnd(new char[0]);
                                        // Inside a method body every line is treated as a
                                        // statement. Declaration kinds are only told apart at type
                                        // or file level.
                                        if (state.InMethodBody || line.Trim().Length == 0) {
                                            lineType = LineType.Other;
                                        } else {
                                            // A line ending in "=>" with a brace next starts a
                                            // lambda body. The flag stays set until
                                            // ProcessBraceLine closes the LambdaBlock, and in
                                            // between the body is treated as method code.
                                            hasBraceNext = CodeAnalysis.HasOpeningBraceNext(line, lines, index);
                                            strippedLine = line;
                                            CodeAnalysis.RemoveGenericLists(ref strippedLine);
                                            if (!state.InLambdaDeclaration) {
                                                state.InLambdaDeclaration = hasBraceNext && line.EndsWith("=>");
                                            }
                                            if (state.InLambdaDeclaration) {
                                                lineType = LineType.FileLevelDeclaration;
                                                state.InMethodBody = true;
                                            } else {
                                                // Classification works on a copy with the generic
                                                // argument lists removed, so commas and angle
                                                // brackets inside type arguments do not mislead it.
                                                lineType = LineAnalyzer.GetLineType(strippedLine, hasBraceNext, state.ScopeKind);
                                            }
                                            switch (lineType) {
                                            case LineType.PartialMethodDefinition:
                                                ConversionNotes.AddNote(NoteType.ToDo, "Java does not support 'partial' methods.");
                                                break;
                                            // Abstract headers are converted without a body. Any
                                            // pending attribute is written as a comment line above
                                            // the header first.
                                            case LineType.AbstractMethodHeader:
                                                AppendAttributeComment(line, output, ref attributeText, ref hasAttribute);
                                                StatementConverter.ConvertMemberHeader(ref line, LineAnalyzer.GetMemberName(line, new RemoveGenericListMethod(CodeAnalysis.RemoveGenericLists)), TypeTracker.GetCurrentTypeName(), false, true, false, false, refParameters, out abstractBlockType, lines, index, false, IsInnerType(state.TypeStack, isCompleteFile), out isStaticConstructor, isObsolete, out abstractFlag, out state.MethodReturnType);
                                                if (abstractBlockType == BlockType.PropertyBlock) {
                                                    continue;
                                                }
                                                break;
                                            // An auto-property is turned into generated members by
                                            // the converter, which writes the output itself. That
                                            // is why the loop continues directly.
                                            case LineType.ShortHandProperty:
                                                AppendAttributeComment(line, output, ref attributeText, ref hasAttribute);
                                                StatementConverter.ConvertMemberHeader(ref line, LineAnalyzer.GetMemberName(line, new RemoveGenericListMethod(CodeAnalysis.RemoveGenericLists)), TypeTracker.GetCurrentTypeName(), false, false, true, false, refParameters, out propertyBlockType, lines, index, false, IsInnerType(state.TypeStack, isCompleteFile), out isStaticConstructor, isObsolete, out propertyFlag, out state.MethodReturnType);
                                                continue;
                                            // An extern method becomes a native method. The second
                                            // replacement turns "native static" into "static
                                            // native".
                                            case LineType.APIDeclaration:
                                                StatementConverter.ConvertMemberHeader(ref line, LineAnalyzer.GetMemberName(line, new RemoveGenericListMethod(CodeAnalysis.RemoveGenericLists)), TypeTracker.GetCurrentTypeName(), false, false, false, true, refParameters, out apiBlockType, lines, index, false, IsInnerType(state.TypeStack, isCompleteFile), out isStaticConstructor, isObsolete, out apiFlag, out state.MethodReturnType);
                                                if (refParameters.Count > 0) {
                                                    needsRefObject = true;
                                                }
                                                StringUtils.ReplaceKeyword(ref line, Keywords.Extern, Keywords.Native, false, false, true);
                                                StringUtils.ReplaceKeyword(ref line, "native static", "static native", false, false, true);
                                                dllImportIndex = attributeText.IndexOf("DllImport");
                                                // When the DllImport attribute names its library
                                                // with a string literal, the line is written
                                                // immediately and ConvertDllImport adds the
                                                // library-loading code. The attribute is then
                                                // cleared so it is not also written as a comment.
                                                if (dllImportIndex > -1) {
                                                    parenIndex = attributeText.IndexOf("(", dllImportIndex);
                                                    if (parenIndex > -1) {
                                                        nextChar = StringUtils.NextNonSpaceChar(attributeText, parenIndex + 1);
                                                        if (nextChar.ToString() == "\"") {
                                                            ConversionNotes.FlushNotes(output);
                                                            output.Append(string.Concat(StringUtils.NewLine, line));
                                                            quoteIndex = attributeText.IndexOf("\"", parenIndex);
                                                            libraryName = StringUtils.ExtractStringLiteral(attributeText.Substring(quoteIndex));
                                                            JavaAdjustments.ConvertDllImport(line, libraryName, nativeLibraries, output);
                                                            attributeText = "";
                                                            hasAttribute = false;
                                                            continue;
                                                        }
                                                    }
                                                }
                                                break;
                                            // Only delegates recorded in the symbol table are
                                            // turned into a generated type. Any other delegate
                                            // line is written without change.
                                            case LineType.DelegateDeclaration:
                                                delegateName = LineAnalyzer.GetDelegateName(line);
                                                delegateInfo = SymbolTable.FindDelegate(delegateName);
                                                if (delegateInfo == null) {
                                                    lineDone = true;
                                                    break;
                                                }
                                                delegateReturnType = LineAnalyzer.GetReturnType(line);
                                                // A delegate with no readable return type is treated
                                                // as returning void.
                                                if (delegateReturnType.Length == 0) {
                                                    delegateReturnType = Keywords.Void;
                                                }
                                                BuiltInConverter.ConvertDelegate(delegateName, output, StringUtils.GetIndent(line), TypeMapper.MapType(delegateReturnType), delegateInfo.Parameters);
                                                continue;
                                            // ProcessMethodHeader either writes the output itself,
                                            // as for properties, or marks the line finished, as
                                            // for finalizers and static constructors. Otherwise
                                            // the converted header continues through the normal
                                            // path.
                                            case LineType.MethodHeader:
                                                ProcessMethodHeader(ref line, state, output, lines, index, isCompleteFile, isObsolete, ref hasAttribute, ref attributeText, ref needsRefObject, refParameters, out isStaticConstructor, out methodHandled, out methodDone);
                                                if (methodHandled) {
                                                    continue;
                                                }
                                                if (methodDone) {
                                                    lineDone = true;
                                                }
                                                break;
                                            // A class header starts a new type scope. The header
                                            // is converted with a nested flag taken from the
                                            // TypeStack depth, and ProcessBraceLine pops the
                                            // matching ClassBlock and TypeContext when the class
                                            // closes.
                                            case LineType.ClassHeader:
                                                state.TypeDeclared = true;
                                                ScopeManager.ClearTypeScope();
                                                classBaseTypes = LineAnalyzer.GetBaseTypes(line);
                                                className = LineAnalyzer.GetClassName(line);
                                                // A static class is recorded on its TypeContext.
                                                // IsInnerType then treats types declared inside it
                                                // as not inner.
                                                isStaticClass = StringUtils.IndexOfWord(line, Keywords.Static, 0, false, true) > -1;
                                                JavaAdjustments.RegisterTypeName(className);
                                                StatementConverter.ConvertClassHeader(ref line, className, LineUtils.IsNestedType(isCompleteFile, state.TypeStack.Count), out classTypeParameters, out hasImplements, out state.InSealedType);
                                                // A Serializable attribute becomes an interface.
                                                // "public class A" becomes "public class A
                                                // implements Serializable", while a header that
                                                // already implements something just gets ",
                                                // Serializable" appended.
                                                if (isSerializable) {
                                                    if (hasImplements) {
                                                        line += ", Serializable";
                                                    } else {
                                                        line = string.Concat(line, " ", Keywords.Implements, " Serializable");
                                                    }
                                                    isSerializable = false;
                                                }
                                                state.Blocks.Push(new Block(BlockType.ClassBlock, StringUtils.GetIndent(line)));
                                                currentType = new TypeContext(className, classTypeParameters, false, isStaticClass);
                                                state.TypeStack.Push(currentType);
                                                TypeTracker.EnterType(className, classBaseTypes);
                                                TypeTracker.CurrentTypeParameters = classTypeParameters;
                                                break;
                                            // A struct becomes a class with a warning. Marking the
                                            // type sealed stops ProcessMethodHeader from adding
                                            // final to its methods.
                                            case LineType.StructureHeader:
                                                state.TypeDeclared = true;
                                                ScopeManager.ClearTypeScope();
                                                structName = LineAnalyzer.GetStructName(line);
                                                JavaAdjustments.RegisterTypeName(structName);
                                                structBaseTypes = LineAnalyzer.GetBaseTypes(line);
                                                ConversionNotes.AddNote(NoteType.Warning, "Java does not allow user-defined value types. The behavior of this class will differ from the original:");
                                                ConversionNotes.IncludeOriginalLine();
                                                state.InSealedType = true;
                                                StatementConverter.ConvertStructHeader(ref line, structName, LineUtils.IsNestedType(isCompleteFile, state.TypeStack.Count), out structHasImplements);
                                                if (isSerializable) {
                                                    if (structHasImplements) {
                                                        line += ", Serializable";
                                                    } else {
                                                        line = string.Concat(line, " ", Keywords.Implements, " Serializable");
                                                    }
                                                    isSerializable = false;
                                                }
                                                state.Blocks.Push(new Block(BlockType.StructBlock, StringUtils.GetIndent(line)));
                                                currentType = new TypeContext(structName, "", true, false);
                                                state.TypeStack.Push(currentType);
                                                TypeTracker.EnterType(structName, structBaseTypes);
                                                break;
                                            // An interface header opens an InterfaceBlock but
                                            // pushes no TypeContext, so currentType still refers
                                            // to the enclosing type while the interface body is
                                            // read.
                                            case LineType.InterfaceHeader:
                                                state.InInterface = true;
                                                state.TypeDeclared = true;
                                                interfaceName = LineAnalyzer.GetInterfaceName(line);
                                                JavaAdjustments.RegisterTypeName(interfaceName);
                                                StatementConverter.ConvertInterfaceHeader(ref line, interfaceName, LineUtils.IsNestedType(isCompleteFile, state.TypeStack.Count));
                                                state.Blocks.Push(new Block(BlockType.InterfaceBlock, StringUtils.GetIndent(line)));
                                                break;
                                            // The enum name and value tracking are kept on the
                                            // state until ProcessBraceLine closes the enum with
                                            // CloseEnum and clears them.
                                            case LineType.EnumHeader:
                                                state.EnumName = LineAnalyzer.GetEnumName(line);
                                                state.InEnum = true;
                                                state.EnumHasValues = false;
                                                state.EnumLastValue = "";
                                                state.TypeDeclared = true;
                                                JavaAdjustments.RegisterTypeName(state.EnumName);
                                                StatementConverter.ConvertEnumHeader(ref line, LineUtils.IsNestedType(isCompleteFile, state.TypeStack.Count));
                                                state.Blocks.Push(new Block(BlockType.EnumBlock, StringUtils.GetIndent(line)));
                                                break;
                                            case LineType.EventDeclaration:
                                                line = LineUtils.CommentOut(line);
                                                ConversionNotes.AddNote(NoteType.ToDo, "Events are not available in Java:");
                                                lineDone = true;
                                                break;
                                            // An explicit event with add and remove accessors is
                                            // commented out as a whole block, starting at this
                                            // line.
                                            case LineType.ExplicitEventHeader:
                                                ConversionNotes.AddNote(NoteType.ToDo, "Events are not available in Java:");
                                                CodeAnalysis.CommentOutBlock(ref line, lines, index);
                                                lineDone = true;
                                                break;
                                            case LineType.FileLevelDeclaration:
                                                // A lone ";" at file or type level is dropped.
                                                if (line.Trim() == ";") {
                                                    continue;
                                                }
                                                // A fixed-size buffer is recognised by the word
                                                // fixed and a "]" at the end once ";" and spaces are
                                                // trimmed. For example, "fixed byte buf[16];" trims
                                                // to "fixed byte buf[16]".
                                                if (StringUtils.IndexOfWord(line, Keywords.Fixed, 0, false, true) > -1) {
                                                    string fixedLine = line;
                                                    trimChars = new char[2];
                                                    trimChars[0] = ';';
                                                    trimChars[1] = ' ';
                                                    if (fixedLine.TrimEnd(trimChars).EndsWith("]")) {
                                                        ConversionNotes.AddNote(NoteType.ToDo, "Fixed-size buffers aren't available in Java:");
                                                        lineDone = true;
                                                        break;
                                                    }
                                                }
                                                SpecialSyntax.ConvertTypeSuffixes(ref line, out fieldSuffixFlag);
                                                isDeclaration = true;
                                                StatementConverter.ConvertFieldDeclaration(ref line, true, TypeTracker.GetCurrentTypeName(), false, IsInnerType(state.TypeStack, isCompleteFile), lines, index, state.Blocks.Count);
                                                // A field whose initializer opens a brace-bodied
                                                // lambda gets a LambdaBlock in HeaderState, so the
                                                // following "{" attaches to it.
                                                if (LineAnalyzer.IsLambdaStart(line, false) && state.InLambdaDeclaration) {
                                                    state.Blocks.Push(new Block(BlockType.LambdaBlock, BlockState.HeaderState, StringUtils.GetIndent(line)));
                                                }
                                                break;
                                            case LineType.UsingStatement:
                                                StatementConverter.ConvertUsingDirective(ref line, out usingNamespace, out usingAlias, out isStaticUsing);
                                                // An alias is only recorded, and the first
                                                // definition of a name wins. The directive still
                                                // goes through ConvertImports.
                                                if (usingAlias.Length > 0) {
                                                    if (isStaticUsing) {
                                                        if (!staticAliases.ContainsKey(usingAlias)) {
                                                            staticAliases.Add(usingAlias, usingNamespace);
                                                        }
                                                    } else if (!aliases.ContainsKey(usingAlias)) {
                                                        aliases.Add(usingAlias, usingNamespace);
                                                    }
                                                } else {
                                                    // A plain namespace is imported once. Later
                                                    // duplicates, and every System namespace, produce no
                                                    // output at all.
                                                    if (ImportTracker.IsImported(usingNamespace)) {
                                                        continue;
                                                    }
                                                    ImportTracker.AddImport(usingNamespace);
                                                    if (usingNamespace == "System" || usingNamespace.StartsWith("System.")) {
                                                        continue;
                                                    }
                                                }
                                                ImportTracker.ConvertImports(ref line);
                                                lineDone = true;
                                                break;
                                            // A namespace line is never written. Its block absorbs
                                            // the opening brace, and its name feeds the package
                                            // line built after the loop.
                                            case LineType.NamespaceStatement:
                                                namespaceName = LineAnalyzer.GetNamespaceName(line);
                                                TypeTracker.EnterNamespace(namespaceName);
                                                // Every known parent package of a dotted name is
                                                // imported. For "A.B.C", the loop checks "A" and
                                                // then "A.B".
                                                if (namespaceName.IndexOf('.') > -1) {
                                                    dotIndex = -1;
                                                    while ((dotIndex = namespaceName.IndexOf('.', dotIndex + 1)) > -1) {
                                                        parentNamespace = namespaceName.Substring(0, dotIndex);
                                                        if (ImportTracker.IsKnownPackage(parentNamespace) && !ImportTracker.IsImported(parentNamespace)) {
                                                            output.Append(string.Concat(StringUtils.NewLine, "import ", parentNamespace, ".*;"));
                                                            ImportTracker.AddImport(parentNamespace);
                                                        }
                                                    }
                                                }
                                                // Only namespaces that come before the first type
                                                // declaration go into the package name. Later ones
                                                // are reported in a note instead.
                                                if (state.TypeDeclared) {
                                                    ConversionNotes.AddNote(NoteType.ToDo, "Only the namespaces at the beginning of the file can be converted to the Java 'package' for this file:");
                                                    ConversionNotes.IncludeOriginalLine();
                                                    ConversionNotes.FlushNotes(output);
                                                } else {
                                                    state.Namespaces.Push(namespaceName);
                                                }
                                                state.Blocks.Push(new Block(BlockType.NamespaceBlock, StringUtils.GetIndent(line)));
                                                continue;
                                            }
                                        }
                                        if (!lineDone && lineType == LineType.Other) {
                                            if (StringUtils.IndexOfWord(line, "sizeof", 0, false, true) > -1) {
                                                ConversionNotes.AddNote(NoteType.ToDo, "There is no Java equivalent to 'sizeof':");
                                            }
                                            SpecialSyntax.ConvertTypeSuffixes(ref line, out statementSuffixFlag);
                                            // Inside a method, a local declaration is converted
                                            // like a field but without the type name or nesting
                                            // flags.
                                            if (state.InMethodBody && LineAnalyzer.IsLocalDeclaration(line, new RemoveGenericListMethod(CodeAnalysis.RemoveGenericLists))) {
                                                isDeclaration = true;
                                                StatementConverter.ConvertFieldDeclaration(ref line, false, "", false, false, lines, index, state.Blocks.Count);
                                            } else if (CodeAnalysis.IsIfStatement(line)) {
                                                state.InMethodBody = true;
                                                state.Blocks.Push(new Block(BlockType.IfBlock, StringUtils.GetIndent(line)));
                                            } else if (CodeAnalysis.IsElseIfStatement(line)) {
                                                state.InMethodBody = true;
                                                state.Blocks.Push(new Block(BlockType.ElseIfBlock, StringUtils.GetIndent(line)));
                                                isElseIf = true;
                                            } else if (line.Trim().StartsWith(string.Concat(Keywords.For, " (")) || line.Trim().StartsWith(string.Concat(Keywords.For, "("))) {
                                                state.InMethodBody = true;
                                                StatementConverter.ConvertForHeader(ref line, state.Blocks.Count);
                                                forBlock = new Block(BlockType.ForBlock, StringUtils.GetIndent(line));
                                                state.Blocks.Push(forBlock);
                                            } else if (line.Trim().StartsWith(string.Concat(Keywords.For, Keywords.Each, " (")) || line.Trim().StartsWith(string.Concat(Keywords.For, Keywords.Each, "("))) {
                                                state.InMethodBody = true;
                                                foreachBlock = new Block(BlockType.ForEachBlock, StringUtils.GetIndent(line));
                                                StatementConverter.ConvertForEachHeader(ref line, lines, index, out openBraceNeeded, out pendingLine, state.Blocks.Count);
                                                if (openBraceNeeded) {
                                                    foreachBlock.State = BlockState.WaitingForStatement;
                                                    foreachBlock.BraceAdded = true;
                                                }
                                                state.Blocks.Push(foreachBlock);
                                            } else if (CodeAnalysis.IsWhileStatement(line)) {
                                                state.InMethodBody = true;
                                                // A while ending in ";" is the tail of a do-while.
                                                // If a brace was added for a brace-less do body, "}
                                                // " is put in front of it so the body closes on this
                                                // line, and closeBlocks pops the DoWhileBlock.
                                                if (line.EndsWith(";")) {
                                                    if (state.Blocks.Count > 0 && state.Blocks.Peek().Type == BlockType.DoWhileBlock) {
                                                        if (state.Blocks.Peek().BraceAdded) {
                                                            line = string.Concat(StringUtils.GetIndent(line), "} ", line.TrimStart(new char[0]));
                                                            state.Blocks.Peek().BraceAdded = false;
                                                        }
                                                        closeBlocks = true;
                                                    }
                                                } else {
                                                    state.Blocks.Push(new Block(BlockType.WhileBlock, StringUtils.GetIndent(line)));
                                                    JavaAdjustments.ConvertWhileHeader(line, lines, index);
                                                }
                                            } else if (line.Trim().Replace(" ", "").StartsWith(string.Concat("}", Keywords.While))) {
                                                state.InMethodBody = true;
                                                if (state.Blocks.Count > 0 && state.Blocks.Peek().Type == BlockType.DoWhileBlock) {
                                                    closeBlocks = true;
                                                }
                                            } else if (StringUtils.StartsWithKeyword(line.Trim(), Keywords.Catch, false, true)) {
                                                // A catch that names only an exception type gets a
                                                // variable. The first one in a method is "e", the
                                                // second "e2", the third "e3", counted by
                                                // catchCount.
                                                if (line.EndsWith(")")) {
                                                    catchParenIndex = StringUtils.FindOpeningBracket(line, line.Length - 1, BracketType.Round);
                                                    if (catchParenIndex > -1) {
                                                        catchDeclaration = StringUtils.GetBracketContents(line, catchParenIndex, BracketType.Round).Trim();
                                                        if (catchDeclaration.Contains(" ")) {
                                                            exceptionVariable = StringUtils.GetLastWord(catchDeclaration);
                                                            exceptionType = StringUtils.GetLeadingWords(catchDeclaration);
                                                        } else {
                                                            exceptionVariable = "e";
                                                            exceptionType = catchDeclaration;
                                                            line = string.Concat(StringUtils.GetIndent(line), Keywords.Catch, " (", catchDeclaration, " ", exceptionVariable);
                                                            catchCount++;
                                                            if (catchCount > 1) {
                                                                line += catchCount.ToString();
                                                            }
                                                            line += ")";
                                                        }
                                                        // The exception variable is registered at the
                                                        // current block depth, so lookups on the following
                                                        // lines can find its type.
                                                        TypeMapper.RegisterCaughtType(exceptionType);
                                                        SymbolTable.AddVariable(exceptionVariable, "", false, "", "", false, "", false, false, exceptionType, false, false, state.Blocks.Count, false);
                                                    }
                                                }
                                                state.Blocks.Push(new Block(BlockType.CatchBlock, StringUtils.GetIndent(line)));
                                            } else if (StringUtils.StartsWithKeyword(line.Trim(), Keywords.Case, false, true)) {
                                                state.InMethodBody = true;
                                                // Java case labels of an enum switch take bare
                                                // constant names, so the switch's enum type is
                                                // stripped from the label. With type "Ns.Color",
                                                // both "Ns.Color." and the suffix "Color." are
                                                // removed.
                                                JavaAdjustments.ConvertCaseLabel(ref line);
                                                switchEnumType = state.Blocks.Peek().SwitchEnumType;
                                                if (switchEnumType.Length > 0) {
                                                    StringUtils.ReplaceKeyword(ref line, string.Concat(switchEnumType, "."), "", true, false, true);
                                                    enumDotIndex = -1;
                                                    while ((enumDotIndex = switchEnumType.IndexOf('.', enumDotIndex + 1)) > -1) {
                                                        enumTypeSuffix = switchEnumType.Substring(enumDotIndex + 1);
                                                        StringUtils.ReplaceKeyword(ref line, string.Concat(enumTypeSuffix, "."), "", true, false, true);
                                                    }
                                                    lineDone = true;
                                                } else if (state.Blocks.Peek().IsStringSwitch) {
                                                    ConversionNotes.IncludeOriginalLine();
                                                    stringSwitch = state.Blocks.Peek();
                                                    if (stringSwitch.IsFirstCase) {
                                                        conditionKeyword = Keywords.If;
                                                        stringSwitch.IsFirstCase = false;
                                                    } else {
                                                        output.Append(string.Concat(StringUtils.NewLine, stringSwitch.Indent, "}"));
                                                        conditionKeyword = Keywords.ElseIf;
                                                    }
                                                    caseIndex = line.IndexOf(Keywords.Case);
                                                    string caseText = line.Substring(caseIndex + Keywords.Case.Length).Trim();
                                                    trimChars = new char[2];
                                                    trimChars[0] = ':';
                                                    trimChars[1] = ' ';
                                                    caseValue = caseText.TrimEnd(trimChars);
                                                    line = string.Concat(stringSwitch.Indent, conditionKeyword, " (", stringSwitch.SwitchExpression, " == ", caseValue);
                                                    nextCaseIndex = index;
                                                    moreCases = false;
                                                    // Directly following case labels share one body, so
                                                    // they are merged. Example: with expression s, "case
                                                    // "a":" followed by "case "b":" becomes if (s == "a"
                                                    // || s == "b"). Each merged label is marked ignore.
                                                    do {
                                                        nextCaseIndex = LineUtils.NextCodeLineIndex(lines, nextCaseIndex + 1, true);
                                                        if (nextCaseIndex > -1) {
                                                            if (StringUtils.StartsWithKeyword(lines[nextCaseIndex].Trim(), Keywords.Case, false, true)) {
                                                                nextCaseKeywordIndex = lines[nextCaseIndex].IndexOf(Keywords.Case);
                                                                string nextCaseText = lines[nextCaseIndex].Substring(nextCaseKeywordIndex + Keywords.Case.Length).Trim();
                                                                trimChars = new char[2];
                                                                trimChars[0] = ':';
                                                                trimChars[1] = ' ';
                                                                nextCaseValue = nextCaseText.TrimEnd(trimChars);
                                                                line = string.Concat(line, " || ", stringSwitch.SwitchExpression, " == ", nextCaseValue);
                                                                lines[nextCaseIndex] = "ignore";
                                                                moreCases = true;
                                                            } else {
                                                                moreCases = false;
                                                            }
                                                        } else {
                                                            moreCases = false;
                                                        }
                                                    } while (moreCases);
                                                    line += ")";
                                                    openBraceNeeded = true;
                                                    // The branch brace is written through
                                                    // openBraceNeeded. A "{" line already following the
                                                    // case, together with its matching "}", is therefore
                                                    // ignored.
                                                    braceLineIndex = LineUtils.NextCodeLineIndex(lines, index + 1, true);
                                                    if (braceLineIndex > -1 && lines[braceLineIndex].Trim() == "{") {
                                                        closingBraceIndex = CodeAnalysis.FindClosingBraceLine(lines, braceLineIndex);
                                                        if (closingBraceIndex > -1) {
                                                            lines[braceLineIndex] = "ignore";
                                                            lines[closingBraceIndex] = "ignore";
                                                        }
                                                    }
                                                }
                                            } else if (StringUtils.StartsWithKeyword(line.Trim(), Keywords.Switch, false, true)) {
                                                state.InMethodBody = true;
                                                switchBlock = new Block(BlockType.SwitchBlock, StringUtils.GetIndent(line));
                                                state.Blocks.Push(switchBlock);
                                                // The switch expression is read from the first
                                                // parenthesis. Its type then decides between enum
                                                // handling and string handling.
                                                switchParenIndex = line.IndexOf("(");
                                                switchExpression = StringUtils.GetBracketContents(line, switchParenIndex, BracketType.Round).Trim();
                                                isStringSwitch = TypeChecks.IsStringExpression(switchExpression);
                                                if (!isStringSwitch && TypeMapper.TryGetVariableType(switchExpression, out variableType, out typeArguments)) {
                                                    // A nullable enum counts as an enum switch. Its
                                                    // underlying type is taken from the angle brackets
                                                    // of the type arguments.
                                                    if (variableType == "Nullable" && typeArguments.Length > 0) {
                                                        nullableType = StringUtils.GetBracketContents(typeArguments, 0, BracketType.Angle).Trim();
                                                        if (TypeMapper.IsEnumType(nullableType)) {
                                                            switchBlock.SwitchEnumType = nullableType;
                                                        }
                                                    } else if (TypeMapper.IsEnumType(variableType)) {
                                                        switchBlock.SwitchEnumType = variableType;
                                                    }
                                                }
                                                // A switch is converted to if-else logic when string
                                                // switches are unsupported. This happens when the
                                                // expression is a string or a "case" line with a
                                                // string literal turns up near the header.
                                                if (!ConversionOptions.StringSwitchSupported && (isStringSwitch || LineUtils.FindLineStartingWith(lines, string.Concat(Keywords.Case, " \""), index + 1, 2, false, true, out caseLineIndex))) {
                                                    switchBlock.IsStringSwitch = true;
                                                    switchBlock.SwitchExpression = switchExpression;
                                                    switchBlock.IsFirstCase = true;
                                                    ConversionNotes.AddNote(NoteType.Note, "The following 'switch' operated on a string member and was converted to Java 'if-else' logic:");
                                                    // The original switch line is kept only as a
                                                    // comment. Its "{" is ignored, and the block waits
                                                    // for the switch's closing brace.
                                                    line = LineUtils.CommentOut(ConversionNotes.OriginalLine);
                                                    if (CodeAnalysis.FindLine(lines, "{", index + 1, true, false, out switchBraceIndex, "", false)) {
                                                        lines[switchBraceIndex] = "ignore";
                                                        switchBlock.State = BlockState.WaitingForClosingBrace;
                                                    }
                                                    lineDone = true;
                                                }
                                            } else if (line.Trim().Replace(" ", "") == string.Concat(Keywords.Default, ":")) {
                                                state.InMethodBody = true;
                                                // In a string switch, a default that comes first
                                                // just opens a plain brace. A later default closes
                                                // the previous branch and becomes an else.
                                                if (state.Blocks.Peek().IsStringSwitch) {
                                                    defaultSwitch = state.Blocks.Peek();
                                                    if (defaultSwitch.IsFirstCase) {
                                                        line = string.Concat(defaultSwitch.Indent, "{");
                                                        lineDone = true;
                                                    } else {
                                                        output.Append(string.Concat(StringUtils.NewLine, defaultSwitch.Indent, "}"));
                                                        line = string.Concat(defaultSwitch.Indent, Keywords.Else);
                                                        openBraceNeeded = true;
                                                    }
                                                }
                                            } else if (StringUtils.StartsWithKeyword(line.Trim(), Keywords.Lock, false, true)) {
                                                state.InMethodBody = true;
                                                StatementConverter.ConvertLockHeader(ref line);
                                                lockBlock = new Block(BlockType.LockBlock, StringUtils.GetIndent(line));
                                                state.Blocks.Push(lockBlock);
                                            } else if (StringUtils.StartsWithKeyword(line.Trim(), Keywords.Using, false, true)) {
                                                state.InMethodBody = true;
                                                usingHasBraceNext = CodeAnalysis.HasOpeningBraceNext(line, lines, index);
                                                // "using(null)" disposes nothing. The line, and its
                                                // braces if present, are dropped.
                                                if (line.Trim().Replace(" ", "") == "using(null)") {
                                                    if (usingHasBraceNext) {
                                                        usingBraceIndex = LineUtils.NextCodeLineIndex(lines, index + 1, true);
                                                        usingClosingIndex = CodeAnalysis.FindClosingBraceLine(lines, usingBraceIndex);
                                                        if (usingClosingIndex > -1) {
                                                            lines[usingBraceIndex] = "ignore";
                                                            lines[usingClosingIndex] = "ignore";
                                                        }
                                                    }
                                                    continue;
                                                }
                                                if (ConversionOptions.UseTryWithResources) {
                                                    useTryWithResources = true;
                                                } else {
                                                    useTryWithResources = false;
                                                }
                                                StatementConverter.ConvertUsingHeader(ref line, usingHasBraceNext, useTryWithResources, out usingPrefix, out usingResource);
                                                usingBlock = new Block(BlockType.UsingBlock, StringUtils.GetIndent(line));
                                                // With try-with-resources, the converted header is
                                                // written like any other line. Otherwise only
                                                // usingPrefix is written, the header line itself is
                                                // skipped, and UsingResource stays on the block for
                                                // its closing code.
                                                if (useTryWithResources) {
                                                    state.Blocks.Push(usingBlock);
                                                } else {
                                                    usingBlock.UsingResource = usingResource;
                                                    ConversionNotes.FlushNotes(output);
                                                    if (usingPrefix.Length > 0) {
                                                        output.Append(usingPrefix);
                                                    }
                                                    state.Blocks.Push(usingBlock);
                                                    continue;
                                                }
                                            }
                                            if (!lineDone) {
                                                // Names declared on this line are registered before
                                                // the ref-argument rewrite, which depends on known
                                                // variables.
                                                ScopeManager.RegisterDeclarations(line);
                                                if (StringUtils.IndexOfWord(line, Keywords.Goto, 0, false, false) > -1) {
                                                    ConversionNotes.AddNote(NoteType.ToDo, "There is no 'goto' in Java:");
                                                }
                                                // Adding or removing an event handler has no Java
                                                // equivalent, so those lines are left for the user.
                                                if (LineAnalyzer.IsEventSubscription(line) || LineAnalyzer.IsEventUnsubscription(line)) {
                                                    ConversionNotes.AddNote(NoteType.ToDo, "Java has no equivalent to C#-style event wireups:");
                                                    lineDone = true;
                                                } else {
                                                    JavaAdjustments.ConvertRefArguments(ref line, refParameters);
                                                }
                                            }
                                        }
                                        if (!lineDone) {
                                            // Expression rewriting and console-call conversion
                                            // apply only to statements and file-level
                                            // declarations, not to headers.
                                            if (lineType == LineType.Other || lineType == LineType.FileLevelDeclaration) {
                                                StatementConverter.ConvertExpressions(ref line);
                                                BuiltInConverter.ConvertConsoleCalls(ref line, ref needsStringHelper, ref usesSwing, ref usesIo, ref state.ConsoleInputUsed, output, lines, index, JavaAdjustments.UsesConsole(line));
                                            }
                                            ScopeManager.ProcessDeclarations(ref line);
                                            BuiltInConverter.ConvertTypeNames(ref line);
                                            blockInserted = false;
                                            if (state.Blocks.Count > 0) {
                                                // Converters that insert wrapper blocks need to know
                                                // whether the enclosing block already has a brace,
                                                // whether the line is a brace-less single statement,
                                                // and what indent the new braces should use.
                                                braceAdded = state.Blocks.Peek().BraceAdded;
                                            } else {
                                                braceAdded = false;
                                            }
                                            isSingleStatement = LineAnalyzer.IsSingleStatementBlock(lines, index, out blockIndent);
                                            if (lineType == LineType.Other || lineType == LineType.FileLevelDeclaration) {
                                                BuiltInConverter.ConvertConvertCalls(ref line);
                                                BuiltInConverter.ConvertMathCalls(ref line);
                                                // Each default(T) with a single type argument is
                                                // replaced by that type's default value. For "x =
                                                // default(int);", the call text is replaced with the
                                                // result of GetDefaultValue for "int". The search
                                                // then resumes one character further on.
                                                defaultIndex = -1;
                                                while ((defaultIndex = StringUtils.IndexOfWord(line, string.Concat(Keywords.Default, "("), defaultIndex + 1, false, true)) > -1) {
                                                    defaultParenIndex = line.IndexOf('(', defaultIndex);
                                                    defaultCloseIndex = StringUtils.FindClosingBracket(line, defaultParenIndex, BracketType.Round);
                                                    defaultArgument = StringUtils.GetBracketContents(line, defaultParenIndex, BracketType.Round).Trim();
                                                    if (defaultArgument.Length > 0 && StringUtils.SplitOutsideBrackets(defaultArgument, ',').Length == 1) {
                                                        defaultValue = JavaAdjustments.GetDefaultValue(defaultArgument, "", false);
                                                        StringUtils.ReplaceAt(ref line, defaultIndex, 1 + defaultCloseIndex - defaultIndex, defaultValue);
                                                    }
                                                }
                                                if (currentType != null) {
                                                    currentTypeName = currentType.Name;
                                                    currentTypeParameters = currentType.TypeParameters;
                                                } else {
                                                    currentTypeName = "";
                                                    currentTypeParameters = "";
                                                }
                                                // A chained assignment whose middle target is a
                                                // value type or an array or collection element is
                                                // split in two. Each check on the preceding
                                                // character rules out ==, !=, <= and >=.
                                                if (!isDeclaration && line.Contains("=") && !CodeAnalysis.HasOpeningBraceNext(line, lines, index)) {
                                                    lastAssignIndex = StringUtils.LastIndexOfText(line, "=", line.Length - 1);
                                                    if (lastAssignIndex > -1 && !StringUtils.IsInsideBrackets(line, lastAssignIndex, BracketType.Curly)) {
                                                        charBeforeLast = line[lastAssignIndex - 1];
                                                        if (charBeforeLast != '=' && charBeforeLast != '!' && charBeforeLast != '<' && charBeforeLast != '>') {
                                                            prevAssignIndex = StringUtils.LastIndexOfText(line, "=", lastAssignIndex - 1);
                                                            if (prevAssignIndex > -1 && !StringUtils.IsInsideBrackets(line, prevAssignIndex, BracketType.Curly)) {
                                                                charBeforePrev = line[prevAssignIndex - 1];
                                                                if (charBeforePrev != '=' && charBeforePrev != '!' && charBeforePrev != '<' && charBeforePrev != '>') {
                                                                    assignedTarget = StringUtils.GetExpressionBefore(line, lastAssignIndex, false).Trim();
                                                                    if (assignedTarget.Length > 0) {
                                                                        if (assignedTarget.EndsWith("]")) {
                                                                            bracketIndex = StringUtils.FindOpeningBracketFrom(assignedTarget, assignedTarget.Length - 1, BracketType.Square);
                                                                            if (bracketIndex > -1) {
                                                                                arrayName = assignedTarget.Substring(0, bracketIndex).TrimEnd(new char[0]);
                                                                            } else {
                                                                                arrayName = assignedTarget;
                                                                            }
                                                                            isValueTarget = SymbolTable.IsArrayVariable(arrayName) || SymbolTable.IsCollectionVariable(arrayName);
                                                                        } else {
                                                                            targetName = StringUtils.GetLastWord(assignedTarget);
                                                                            if (TypeMapper.TryIsValueType(targetName, assignedTarget, out isValueType)) {
                                                                                isValueTarget = isValueType;
                                                                            } else {
                                                                                isValueTarget = false;
                                                                            }
                                                                        }
                                                                        // Tracing "a = b = 5;": lastAssignIndex is the "="
                                                                        // before 5 and prevAssignIndex is the "=" after a.
                                                                        // The current line becomes "b = 5;" and "a = b;" is
                                                                        // inserted after it, so the inner assignment runs
                                                                        // first.
                                                                        if (isValueTarget) {
                                                                            insertIndex++;
                                                                            lines.Insert(insertIndex, string.Concat(StringUtils.CurrentIndent, line.Substring(0, lastAssignIndex).Trim(), ";"));
                                                                            line = string.Concat(StringUtils.GetIndent(line), line.Substring(prevAssignIndex + 1).TrimStart(new char[0]));
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                                AssignmentConverter.Convert(ref line);
                                                // The symbol converters run in sequence. When
                                                // lineConsumed is set, a converter has written the
                                                // line's output itself, so the loop moves on.
                                                SymbolTable.ConvertMethodCalls(ref line, output, currentTypeParameters, TypeTracker.GetCurrentTypeName(), false, lines, ref insertIndex, isDeclaration, variableCounts, blockIndent, isSingleStatement, braceAdded, out blockInserted, state.MethodReturnType, ref needsStringHelper, TypeTracker.TypeParameterMap, state.CurrentMethodName, out lineConsumed);
                                                if (lineConsumed) {
                                                    continue;
                                                }
                                                SymbolTable.ConvertFieldAccess(ref line, output, currentTypeParameters, TypeTracker.GetCurrentTypeName(), false, lines, ref insertIndex, isDeclaration, variableCounts, blockIndent, isSingleStatement, braceAdded, out blockInserted, state.MethodReturnType, ref needsStringHelper, TypeTracker.TypeParameterMap, state.CurrentMethodName, out lineConsumed);
                                                if (lineConsumed) {
                                                    continue;
                                                }
                                                SymbolTable.ConvertPropertyCalls(ref line, output, currentTypeParameters, TypeTracker.GetCurrentTypeName(), false, lines, ref insertIndex, isDeclaration, variableCounts, blockIndent, isSingleStatement, braceAdded, out blockInserted, state.MethodReturnType, ref needsStringHelper, TypeTracker.TypeParameterMap, state.CurrentMethodName, out lineConsumed);
                                                if (lineConsumed) {
                                                    continue;
                                                }
                                                SymbolTable.ConvertIndexerCalls(ref line, output, currentTypeParameters, TypeTracker.GetCurrentTypeName(), false, lines, ref insertIndex, isDeclaration, variableCounts, blockIndent, isSingleStatement, braceAdded, out blockInserted, state.MethodReturnType, ref needsStringHelper, TypeTracker.TypeParameterMap, state.CurrentMethodName, out lineConsumed);
                                                if (lineConsumed) {
                                                    continue;
                                                }
                                                // The symbol converters may wrap the line in a new
                                                // block. The matching "}" line is queued right after
                                                // it.
                                                if (blockInserted) {
                                                    CloseInsertedBlock(lines, ref insertIndex, state, ref braceAdded, ref closeBlocks, blockIndent);
                                                }
                                                StatementConverter.ConvertCasts(ref line);
                                                StatementConverter.ConvertOperators(ref line);
                                                if (StringUtils.IndexOfWord(line, "stackalloc", 0, false, true) > -1) {
                                                    ConversionNotes.AddNote(NoteType.ToDo, "There is no equivalent to 'stackalloc' in Java:");
                                                }
                                                // Type parameters of the current generic type that
                                                // are not shadowed in scope are qualified, and the
                                                // qualification is undone again inside angle
                                                // brackets. Each qualified use then gets its
                                                // parameter's constraint applied.
                                                if (currentType != null && currentType.GenericParameters != null) {
                                                    foreach (GenericParameter typeParameter in currentType.GenericParameters) {
                                                        if (!SymbolTable.IsTypeParameterInScope(typeParameter.Name)) {
                                                            StringUtils.ReplaceKeyword(ref line, typeParameter.Name, string.Concat(Keywords.GenericQualifier, ".", typeParameter.Name), true, false, true);
                                                            StringUtils.ReplaceText(ref line, string.Concat("<", Keywords.GenericQualifier, ".", typeParameter.Name, ">"), string.Concat("<", typeParameter.Name, ">"), true, false, true);
                                                        }
                                                        qualifierIndex = -1;
                                                        while ((qualifierIndex = StringUtils.IndexOfWord(line, Keywords.GenericQualifier, qualifierIndex + 1, false, true)) > -1) {
                                                            GenericConstraintHandler.ApplyConstraint(ref line, qualifierIndex + Keywords.GenericQualifier.Length, typeParameter.Constraint, string.Concat(Keywords.ConstraintPrefix, typeParameter.Name), string.Concat(Keywords.ConstraintSuffix, typeParameter.Name));
                                                        }
                                                    }
                                                }
                                                SymbolTable.ConvertStringMembers(ref line, false, state.ScopeKind, TypeTracker.TypeParameterMap, output, lines, ref insertIndex, ref needsStringHelper, isDeclaration, out lineConsumed, variableCounts, blockIndent, isSingleStatement, braceAdded, out blockInserted, state.MethodReturnType);
                                                if (lineConsumed) {
                                                    continue;
                                                }
                                                if (blockInserted) {
                                                    CloseInsertedBlock(lines, ref insertIndex, state, ref braceAdded, ref closeBlocks, blockIndent);
                                                }
                                                SymbolTable.ConvertArrayMembers(ref line, false, state.ScopeKind, TypeTracker.TypeParameterMap, output, lines, ref insertIndex, ref needsStringHelper, isDeclaration, out lineConsumed, variableCounts, blockIndent, isSingleStatement, braceAdded, out blockInserted, state.MethodReturnType);
                                                if (lineConsumed) {
                                                    continue;
                                                }
                                                if (blockInserted) {
                                                    CloseInsertedBlock(lines, ref insertIndex, state, ref braceAdded, ref closeBlocks, blockIndent);
                                                }
                                                SymbolTable.ConvertCollectionMembers(ref line, false, state.ScopeKind, TypeTracker.TypeParameterMap, output, lines, ref insertIndex, ref needsStringHelper, isDeclaration, out lineConsumed, variableCounts, blockIndent, isSingleStatement, braceAdded, out blockInserted, state.MethodReturnType);
                                                if (lineConsumed) {
                                                    continue;
                                                }
                                                if (blockInserted) {
                                                    CloseInsertedBlock(lines, ref insertIndex, state, ref braceAdded, ref closeBlocks, blockIndent);
                                                }
                                                SymbolTable.ConvertMathMembers(ref line, false, state.ScopeKind, TypeTracker.TypeParameterMap, output, lines, ref insertIndex, ref needsStringHelper, isDeclaration, out lineConsumed, variableCounts, blockIndent, isSingleStatement, braceAdded, out blockInserted, state.MethodReturnType);
                                                if (lineConsumed) {
                                                    continue;
                                                }
                                                if (blockInserted) {
                                                    CloseInsertedBlock(lines, ref insertIndex, state, ref braceAdded, ref closeBlocks, blockIndent);
                                                }
                                                SymbolTable.ConvertDateMembers(ref line, false, state.ScopeKind, TypeTracker.TypeParameterMap, output, lines, ref insertIndex, ref needsStringHelper, isDeclaration, out lineConsumed, variableCounts, blockIndent, isSingleStatement, braceAdded, out blockInserted, state.MethodReturnType);
                                                if (lineConsumed) {
                                                    continue;
                                                }
                                                if (blockInserted) {
                                                    CloseInsertedBlock(lines, ref insertIndex, state, ref braceAdded, ref closeBlocks, blockIndent);
                                                }
                                                SpecialSyntax.PostprocessLine(ref line);
                                                // A type test may finish the line's type handling,
                                                // in which case the framework and project
                                                // member-access conversions are skipped.
                                                StatementConverter.ConvertTypeTests(ref line, out skipTypeConversion);
                                                if (!skipTypeConversion) {
                                                    TypeMapper.FrameworkTypes.ConvertMemberAccess(ref line, output, lines, ref insertIndex, isDeclaration, currentTypeName, TypeTracker.TypeParameterMap, variableCounts, state.MethodReturnType, blockIndent, isSingleStatement, braceAdded, out blockInserted);
                                                    TypeMapper.ProjectTypes.ConvertMemberAccess(ref line, output, lines, ref insertIndex, isDeclaration, currentTypeName, TypeTracker.TypeParameterMap, variableCounts, state.MethodReturnType, blockIndent, isSingleStatement, braceAdded, out blockInserted);
                                                    if (blockInserted) {
                                                        if (state.Blocks.Count > 0) {
                                                            state.Blocks.Peek().State = BlockState.WaitingForClosingBrace;
                                                            if (braceAdded) {
                                                                state.Blocks.Peek().BraceAdded = false;
                                                            }
                                                            closeBlocks = false;
                                                        }
                                                        braceAdded = true;
                                                        insertIndex++;
                                                        lines.Insert(insertIndex, string.Concat(blockIndent, "}"));
                                                    }
                                                }
                                                TypeMapper.FrameworkTypes.ConvertStaticCalls(ref line, isDeclaration, currentTypeName, TypeTracker.TypeParameterMap, output, lines, ref insertIndex, ref needsStringHelper);
                                                TypeMapper.FrameworkTypes.ConvertConstructorCalls(ref line, isDeclaration, currentTypeName, TypeTracker.TypeParameterMap, output, lines, ref insertIndex, ref needsStringHelper);
                                                TypeMapper.FrameworkTypes.ConvertTypeReferences(ref line, isDeclaration, currentTypeName, TypeTracker.TypeParameterMap, output, lines, ref insertIndex, ref needsStringHelper);
                                                TypeMapper.ProjectTypes.ConvertStaticCalls(ref line, isDeclaration, currentTypeName, TypeTracker.TypeParameterMap, output, lines, ref insertIndex, ref needsStringHelper);
                                                TypeMapper.ProjectTypes.ConvertConstructorCalls(ref line, isDeclaration, currentTypeName, TypeTracker.TypeParameterMap, output, lines, ref insertIndex, ref needsStringHelper);
                                                TypeMapper.ProjectTypes.ConvertTypeReferences(ref line, isDeclaration, currentTypeName, TypeTracker.TypeParameterMap, output, lines, ref insertIndex, ref needsStringHelper);
                                                indexerIndex = -1;
                                                // Indexing a call result, as in "f()[i]", becomes
                                                // "f().getItem(i)" when the expression is of an
                                                // indexed type. The closing "]" is replaced first so
                                                // the earlier "[" position stays valid.
                                                while ((indexerIndex = StringUtils.IndexOfText(line, ")[", indexerIndex + 1, false, true)) > -1) {
                                                    indexedExpression = StringUtils.GetExpressionBefore(line, indexerIndex + 1, false);
                                                    if (indexedExpression.Length > 0) {
                                                        isIndexed = SymbolTable.IsIndexedVariable(indexedExpression) || TypeMapper.FrameworkTypes.IsIndexedType(indexedExpression) || ProjectSettings.ConvertProjectIndexers && TypeMapper.ProjectTypes.IsIndexedType(indexedExpression);
                                                        if (isIndexed) {
                                                            indexerCloseIndex = StringUtils.FindClosingBracket(line, indexerIndex + 1, BracketType.Square);
                                                            if (indexerCloseIndex > -1) {
                                                                StringUtils.ReplaceAt(ref line, indexerCloseIndex, 1, ")");
                                                                StringUtils.ReplaceAt(ref line, indexerIndex + 1, 1, ".getItem(");
                                                            }
                                                        }
                                                    }
                                                }
                                                PropertyConverter.ConvertPropertyAccess(ref line, output, null, lines, index);
                                            }
                                            // Statement blocks have the last chance to wrap the
                                            // line. The same brace bookkeeping as in
                                            // CloseInsertedBlock follows.
                                            StatementConverter.ConvertStatementBlocks(ref line, output, lines, ref insertIndex, variableCounts, blockIndent, isSingleStatement, braceAdded, out blockInserted, state.MethodReturnType);
                                            if (blockInserted) {
                                                if (state.Blocks.Count > 0) {
                                                    state.Blocks.Peek().State = BlockState.WaitingForClosingBrace;
                                                    if (braceAdded) {
                                                        state.Blocks.Peek().BraceAdded = false;
                                                    }
                                                    closeBlocks = false;
                                                }
                                                braceAdded = true;
                                                insertIndex++;
                                                lines.Insert(insertIndex, string.Concat(blockIndent, "}"));
                                            }
                                        }
                                    }
                                    if (!lineDone) {
                                        // Constant names and string comparisons are converted for
                                        // statements and headers, but not for type headers.
                                        if (lineType == LineType.Other || lineType == LineType.MethodHeader || lineType == LineType.AbstractMethodHeader || lineType == LineType.FileLevelDeclaration) {
                                            JavaAdjustments.ConvertConstants(ref line);
                                            BuiltInConverter.ConvertStringComparisons(ref line, ref needsStringHelper);
                                        }
                                        // Import lines are left out of statement, concatenation
                                        // and formatting rewrites.
                                        if (!line.TrimStart(new char[0]).StartsWith("import ")) {
                                            BuiltInConverter.ConvertStatementCalls(ref line, lines, ref insertIndex);
                                            if (!state.InEnum) {
                                                BuiltInConverter.ConvertStringConcatenation(ref line, output, ref needsStringHelper, LineAnalyzer.ContainsStringConcatenation(line));
                                            }
                                            StatementConverter.ConvertStringFormatting(ref line, output);
                                        }
                                        // Any reference to the date helper, by its
                                        // package-qualified name, requests the helper class for
                                        // the file.
                                        if (line.Contains(JavaTargetHelperClasses.DotNetToJavaDateHelperClassNamePackageQualified)) {
                                            needsDateHelper = true;
                                        }
                                        // The else-if block takes the indent of the converted
                                        // line, so braces added for it later line up with it.
                                        if (isElseIf) {
                                            elseIfBlock = state.Blocks.Peek();
                                            if (elseIfBlock.Type == BlockType.ElseIfBlock) {
                                                elseIfBlock.Indent = StringUtils.GetIndent(line);
                                            }
                                        }
                                        if (lineType == LineType.Other) {
                                            BuiltInConverter.ConvertEventRaises(ref line, lines, index, output);
                                            LineAnalyzer.IsLambdaStart(line, false);
                                        }
                                        // Aliases that were expanded at the start of the line are
                                        // written back before output.
                                        AliasHandler.RestoreAliases(ref line, aliases);
                                        ImportTracker.ConvertImports(ref line);
                                    }
                                }
                            }
                        }
                    }
                }
                // An attribute that was not already written beside a member header gets its note
                // here and is written as a comment line above the code. An Obsolete attribute
                // becomes @Deprecated.
                if (hasAttribute && attributeText.Length > 0) {
                    ConversionNotes.AddNote(NoteType.ToDo, Keywords.AttributeNote);
                }
                if (!isFragment) {
                    ConversionNotes.FlushNotes(output);
                }
                if (hasAttribute) {
                    if (attributeText.Length > 0) {
                        output.Append(string.Concat(StringUtils.NewLine, StringUtils.GetIndent(line), "//", attributeText));
                    }
                    if (isObsolete) {
                        output.Append(string.Concat(StringUtils.NewLine, StringUtils.GetIndent(line), "@Deprecated"));
                        isObsolete = false;
                    }
                }
                // Only the very first output line is written without a leading newline.
                if (output.Length == 0) {
                    output.Append(line);
                } else {
                    output.Append(string.Concat(StringUtils.NewLine, line));
                }
                if (trailingComment.Length > 0) {
                    output.Append(string.Concat(" //", trailingComment));
                    trailingComment = "";
                }
                // The pending "{" goes at the top block's indent after the line. pendingLine, if
                // set, follows it. If the current line is itself a "{", a pending line is written
                // after it instead.
                if (openBraceNeeded) {
                    if (state.Blocks.Count > 0) {
                        output.Append(string.Concat(StringUtils.NewLine, state.Blocks.Peek().Indent, "{"));
                    }
                    openBraceNeeded = false;
                    if (pendingLine.Length > 0) {
                        output.Append(string.Concat(StringUtils.NewLine, pendingLine));
                        pendingLine = "";
                    }
                } else if (line.TrimStart(new char[0]).StartsWith("{") && pendingLine.Length > 0) {
                    output.Append(string.Concat(StringUtils.NewLine, pendingLine));
                    pendingLine = "";
                }
                // A single-statement body ended on this line. CloseBlocks pops the blocks it
                // closes into a queue, and each writes its closing code plus a "}" if a brace was
                // added. With AddBraces, "if (x)" and "y();" become "if (x)", "{", "y();", "}".
                if (closeBlocks && state.Blocks.Count > 0) {
                    closedBlocks = new System.Collections.Generic.Queue<ClosedBlock>();
                    ScopeManager.CloseBlocks(state.Blocks, lines, index, false, closedBlocks, out closedClass, out closedStruct, out closedMethod, out closedEnum, out closedOther, out closedNamespace, ref state.InEnum, ref state.InInterface);
                    while (closedBlocks.Count > 0) {
                        closedBlock = closedBlocks.Dequeue();
                        closedBlock.AppendClosing(output);
                        if (closedBlock.BraceAdded) {
                            output.Append(string.Concat(StringUtils.NewLine, closedBlock.Indent, "}"));
                        }
                    }
                    // When a class or struct closes here, its member scope is dropped.
                    if (closedClass || closedStruct) {
                        ScopeManager.ClearTypeScope();
                    }
                }
            } catch {
                ConversionNotes.ReportMainPassError(output, isFragment);
            }
        }
        if (DebugSettings.WritePassLogs && logFile.Length > 0) {
            System.IO.File.Delete(logFile);
        }
        // The Swing and IO imports are added only for whole-file runs, and only if the output does
        // not already contain them. A blank line follows them.
        extraImports = "";
        if (!isFragment) {
            if (usesSwing) {
                swingImport = "import javax.swing.*;";
                if (StringUtils.IndexOfText(output.ToString(), swingImport, 0, false, true) == -1) {
                    extraImports = string.Concat(extraImports, swingImport, StringUtils.NewLine);
                }
            }
            if (usesIo) {
                ioImport = "import java.io.*;";
                if (StringUtils.IndexOfText(output.ToString(), ioImport, 0, false, true) == -1) {
                    extraImports = string.Concat(extraImports, ioImport, StringUtils.NewLine);
                }
            }
            if (extraImports.Length > 0) {
                extraImports += StringUtils.NewLine;
            }
        }
        packageName = "";
        if (!isFragment) {
            currentType = null;
            // The namespace stack is popped top first, so names are prepended. Pushing "A" and
            // then "B" gives "B" and then "A.B". With prefix "p", the result is "package p.A.B".
            if (state.Namespaces.Count > 0) {
                while (state.Namespaces.Count > 0) {
                    if (packageName.Length == 0) {
                        if (ConversionOptions.LowercasePackages) {
                            packageName = state.Namespaces.Pop().ToLower();
                        } else {
                            packageName = state.Namespaces.Pop();
                        }
                    } else if (ConversionOptions.LowercasePackages) {
                        packageName = string.Concat(state.Namespaces.Pop().ToLower(), ".", packageName);
                    } else {
                        packageName = string.Concat(state.Namespaces.Pop(), ".", packageName);
                    }
                }
                if (packageName.Length > 0) {
                    if (ConversionOptions.PackagePrefix.Length > 0) {
                        packageName = string.Concat(ConversionOptions.PackagePrefix, ".", packageName);
                    }
                    packageName = string.Concat("package ", packageName);
                }
            }
            // Helper classes are appended only to complete files, after all converted code.
            if (isCompleteFile) {
                if (needsRefObject) {
                    output.Append(string.Concat(StringUtils.NewLine, StringUtils.NewLine, JavaTargetHelperClasses.RefObjectText));
                }
                if (needsStringHelper) {
                    output.Append(string.Concat(StringUtils.NewLine, StringUtils.NewLine, JavaTargetHelperClasses.DotNetToJavaStringHelperText));
                }
                if (needsDateHelper) {
                    output.Append(string.Concat(StringUtils.NewLine, StringUtils.NewLine, JavaTargetHelperClasses.DotNetToJavaDateHelperText));
                }
            }
        }
        // The package line and the extra imports go in front of the body, whose leading newlines
        // are trimmed so exactly one blank line follows them.
        if (!isFragment && packageName.Length > 0) {
            trimChars = new char[2];
            trimChars[0] = '\n';
            trimChars[1] = '\r';
            return string.Concat(packageName, ";", StringUtils.NewLine, StringUtils.NewLine, extraImports, output.ToString().TrimStart(trimChars));
        }
        if (extraImports.Length > 0) {
            trimChars = new char[2];
            trimChars[0] = '\n';
            trimChars[1] = '\r';
            return string.Concat(extraImports, output.ToString().TrimStart(trimChars));
        }
        return output.ToString();
    }
    /// <summary>
    /// Applies per-line Java adjustments to MainPass output: modifiers, annotations, literals,
    /// numeric suffixes and identifiers. Apart from a lookahead for labels, each line is handled on
    /// its own, and an error on one line is reported without stopping the pass.
    /// </summary>
    internal static string FinalPass(string code) {
        string logFile = "";
        if (DebugSettings.WritePassLogs) {
            logFile = System.Windows.Forms.Application.ExecutablePath + " FinalPass.txt";
        }
        System.Text.StringBuilder output = new System.Text.StringBuilder();
        string comment = "";
        System.Collections.Generic.List<string> lines = new System.Collections.Generic.List<string>();
        lines.AddRange(StringUtils.SplitLines(code));
        string line = "";
        int index = -1;
        while (index < lines.Count - 1) {
            index++;
            if (!(lines[index] == "ignore")) {
                string rawLine = lines[index];
                int nextIndex, atIndex;
                string identifier;
                char[] trimChars = new char[1];
                trimChars[0] = '\r';
                line = rawLine.TrimEnd(trimChars);
                if (DebugSettings.WritePassLogs) {
                    FileUtils.AppendLine(logFile, line);
                }
                ConversionNotes.ResetLine();
                try {
                    // Empty lines, one-character lines such as lone braces, @Deprecated and
                    // package lines get no adjustment. They still pass through CommentConverter
                    // and are written.
                    if (line.Trim().Length != 0 && line.Trim().Length > 1 && !line.TrimStart(new char[0]).StartsWith("@Deprecated") && !line.TrimStart(new char[0]).StartsWith("package ")) {
                        if (line.TrimStart(new char[0]).StartsWith("//")) {
                            // A temporary closing-brace marker becomes a real "}" at the same
                            // indent. All other comment lines are kept unchanged.
                            if (line.TrimStart(new char[0]) == "//temp_closing_brace") {
                                line = StringUtils.GetIndent(line) + "}";
                            }
                        } else {
                            ConversionNotes.OriginalLine = line;
                            LineUtils.ExtractComment(ref line, out comment);
                            JavaAdjustments.ConvertInheritance(ref line);
                            if (line.Contains(" " + Keywords.Implements + " java.")) {
                                ConversionNotes.AddNote(NoteType.ToDo, "The interface type was changed to the closest equivalent Java type, but the methods implemented will need adjustment:");
                            }
                            StringUtils.ReplaceKeyword(ref line, Keywords.Virtual + " ", "", false, false, true);
                            // override is removed from the header, and unless the user setting
                            // omits it, an @Override line is written before the member at the same
                            // indent.
                            if (StringUtils.IndexOfWord(line, Keywords.Override, 0, false, true) > -1) {
                                StringUtils.ReplaceKeyword(ref line, Keywords.Override + " ", "", false, false, true);
                                if (!UserSettings.OmitOverrideAnnotation) {
                                    output.Append(StringUtils.NewLine + LineUtils.ApplyIndentation(StringUtils.GetIndent(line) + "@Override"));
                                }
                            }
                            // "protected internal" becomes protected, and a leading internal
                            // becomes public.
                            if (line.TrimStart(new char[0]).StartsWith(Keywords.Protected + " " + Keywords.Internal)) {
                                StringUtils.ReplaceKeyword(ref line, Keywords.Protected + " " + Keywords.Internal, Keywords.Protected, false, false, true);
                            }
                            if (line.TrimStart(new char[0]).StartsWith(Keywords.Internal + " ")) {
                                StringUtils.ReplaceKeyword(ref line, Keywords.Internal, Keywords.Public, false, false, true);
                            }
                            JavaAdjustments.ConvertGenericWildcards(ref line);
                            LineUtils.ConvertLiterals(ref line);
                            JavaAdjustments.ConvertNullableTypes(ref line);
                            JavaAdjustments.ConvertArrayDeclarations(ref line);
                            JavaAdjustments.ConvertBoxedTypes(ref line);
                            // The C# alias qualifier "::" becomes a plain dot.
                            StringUtils.ReplaceText(ref line, "::", ".", true, false, true);
                            LineUtils.RemoveNumericSuffix(ref line, "M", "");
                            LineUtils.RemoveNumericSuffix(ref line, "UL", "");
                            LineUtils.RemoveNumericSuffix(ref line, "LU", "");
                            LineUtils.RemoveNumericSuffix(ref line, "U", "");
                            if (line.Trim().StartsWith("yield ")) {
                                ConversionNotes.AddNote(NoteType.ToDo, "Java does not have an equivalent to the C# 'yield' keyword:");
                            }
                            // A line ending with ":" that is directly followed by "}" gets an
                            // empty statement, so the label is not left with nothing after it.
                            if (line.EndsWith(":")) {
                                nextIndex = LineUtils.NextNonEmptyLineIndex(lines, index + 1);
                                if (nextIndex > -1 && lines[nextIndex].Trim().StartsWith("}")) {
                                    line += " ;";
                                }
                            }
                            BuiltInConverter.ConvertArrayInitializers(ref line);
                            BuiltInConverter.ConvertCharMethods(ref line);
                            BuiltInConverter.ConvertEqualsCalls(ref line);
                            StatementConverter.FinalizeLine(ref line);
                            atIndex = -1;
                            // A verbatim identifier loses its "@". If the name is a Java reserved
                            // word, the "@" becomes "_" instead, so "@class" becomes "_class"
                            // while "@value" becomes "value". Only an "@" followed by a letter is
                            // touched.
                            while ((atIndex = StringUtils.IndexOfText(line, "@", atIndex + 1, true, true)) > -1) {
                                if (atIndex + 1 < line.Length && char.IsLetter(line[atIndex + 1])) {
                                    identifier = StringUtils.GetFirstWord(line.Substring(atIndex + 1));
                                    if (JavaKeywords.IsReserved(identifier)) {
                                        StringUtils.ReplaceAt(ref line, atIndex, 1, "_");
                                    } else {
                                        line = line.Remove(atIndex, 1);
                                    }
                                }
                            }
                            JavaAdjustments.ConvertIdentifiers(ref line);
                            ConversionNotes.FlushNotes(output);
                        }
                    }
                    // Comment conversion runs for every line, including those that skipped the
                    // adjustments above.
                    CommentConverter.Convert(ref line, ref comment);
                    if (output.Length == 0) {
                        output.Append(line);
                    } else {
                        output.Append(StringUtils.NewLine + line);
                    }
                    if (comment.Length > 0) {
                        output.Append(" //" + comment);
                        comment = "";
                    }
                } catch {
                    ConversionNotes.ReportFinalPassError(output);
                }
            }
        }
        if (DebugSettings.WritePassLogs) {
            System.IO.File.Delete(logFile);
        }
        return output.ToString();
    }
    /// <summary>
    /// Re-indents the converted text and finishes its comments. Each line is indented with
    /// LineUtils, marker comments become Java documentation comments, and blank lines are added. A
    /// line after one that started a continuing block comment is joined to it without a newline.
    /// </summary>
    internal static string FormattingPass(string code) {
        string logFile = "";
        if (DebugSettings.WritePassLogs) {
            logFile = System.Windows.Forms.Application.ExecutablePath + " FormattingPass.txt";
        }
        System.Text.StringBuilder output = new System.Text.StringBuilder();
        string comment = "";
        string blockComment = "";
        bool continuesLine = false;
        System.Collections.Generic.List<string> lines = new System.Collections.Generic.List<string>();
        lines.AddRange(StringUtils.SplitLines(code));
        string line = "";
        int index = -1;
        while (index < lines.Count - 1) {
            index++;
            if (!(lines[index] == "ignore")) {
                string rawLine = lines[index];
                bool joinLine, commentHandled;
                bool lineFormatted;
                char[] trimChars = new char[1];
                trimChars[0] = '\r';
                line = rawLine.TrimEnd(trimChars);
                if (DebugSettings.WritePassLogs) {
                    FileUtils.AppendLine(logFile, line);
                }
                joinLine = false;
                try {
                    if (line.Trim().Length != 0) {
                        lineFormatted = false;
                        if (line.Trim().Length > 1) {
                            // The previous line reported a comment continuing onto this one, so
                            // this line is appended to it directly.
                            if (continuesLine) {
                                joinLine = true;
                                continuesLine = false;
                            }
                            CodeAnalysis.ProcessComments(ref line, out blockComment, out commentHandled, out continuesLine);
                            if (commentHandled) {
                                lineFormatted = true;
                            } else if (line.TrimStart(new char[0]).StartsWith("//")) {
                                line = line.Replace("//Tangible_doc_comment_start", "/**");
                                line = line.Replace("//Tangible_doc_comment_body", "");
                                line = line.Replace("//Tangible_doc_comment_end", "*/");
                                line = LineUtils.ApplyIndentation(line);
                                lineFormatted = true;
                            } else {
                                LineUtils.ExtractComment(ref line, out comment);
                            }
                        }
                        if (!lineFormatted) {
                            // With IndentBraces on, brace lines get one extra indent unit before
                            // the general indentation is applied.
                            if (FormattingOptions.IndentBraces) {
                                if (line.Trim() == "{" || line.TrimStart(new char[0]).StartsWith("}")) {
                                    line = LineUtils.IndentUnit + line;
                                }
                            }
                            line = LineUtils.ApplyIndentation(line);
                        }
                    }
                    // When braces are not added, the indent tracking is advanced here from the
                    // line and what follows it.
                    if (!FormattingOptions.AddBraces) {
                        LineUtils.UpdateIndentLevel(line, lines, index);
                    }
                    if (output.Length == 0 || joinLine) {
                        output.Append(line);
                    } else {
                        output.Append(StringUtils.NewLine + line);
                    }
                    FormattingOptions.AppendBlankLines(ref line, lines, output, index);
                    if (comment.Length > 0) {
                        output.Append(" //" + comment);
                        comment = "";
                    } else if (blockComment.Length > 0) {
                        output.Append(" " + blockComment);
                        blockComment = "";
                    }
                } catch {
                    ConversionNotes.ReportFormattingPassError(output);
                }
            }
        }
        // A temporary flag prefix left by earlier passes is removed from the whole output in one
        // step.
        output.Replace("TangibleTempFlag_", "");
        if (DebugSettings.WritePassLogs) {
            System.IO.File.Delete(logFile);
        }
        return output.ToString();
    }
    /// <summary>
    /// Converts a complete file outside snippet mode.
    /// </summary>
    internal static string ConvertCode(string code) {
        return ConvertCode(code, true, false);
    }
    /// <summary>
    /// Runs the full pipeline. It resets project types, prepares the code, decides whether a
    /// complete file is really a statement fragment, collects symbols in three passes, then runs
    /// the three conversion passes and trims the result. Empty prepared text gives an empty result.
    /// </summary>
    internal static string ConvertCode(string code, bool isCompleteFile, bool snippetMode) {
        TypeMapper.ProjectTypes.Reset(true, false);
        TypeMapper.CommentPrefix = "//";
        int errorCount;
        string result = Preprocessing.Prepare(code, out errorCount, isCompleteFile, false, snippetMode, null, null, null, null);
        TypeMapper.CommentPrefix = "//";
        if (result.Length > 0) {
            bool isCodeFragment;
            if (isCompleteFile) {
                isCodeFragment = TypeMapper.IsCodeFragment(result);
            } else {
                isCodeFragment = false;
            }
            // Each symbol pass gets a freshly split list, so no edit one pass makes to its list
            // can reach the next pass.
            System.Collections.Generic.List<string> lines = new System.Collections.Generic.List<string>();
            lines.AddRange(StringUtils.SplitLines(result));
            SymbolTable.CollectSymbols(lines, SymbolPass.Types, isCodeFragment);
            lines = new System.Collections.Generic.List<string>();
            lines.AddRange(StringUtils.SplitLines(result));
            SymbolTable.CollectSymbols(lines, SymbolPass.Members, isCodeFragment);
            lines = new System.Collections.Generic.List<string>();
            lines.AddRange(StringUtils.SplitLines(result));
            SymbolTable.CollectSymbols(lines, SymbolPass.BaseClassMembers, isCodeFragment);
            bool needsRefObject, needsStringHelper, needsDateHelper;
            // A detected fragment starts MainPass already inside a method body, so its statements
            // are treated as statements from the first line. The helper flags are not used here
            // because MainPass has already appended the helpers.
            result = MainPass(result, isCompleteFile, false, null, isCodeFragment, out needsRefObject, out needsStringHelper, out needsDateHelper);
            result = FinalPass(result);
            string formatted = FormattingPass(result);
            char[] trimChars = new char[2];
            trimChars[0] = '\n';
            trimChars[1] = '\r';
            return formatted.TrimStart(trimChars).TrimEnd(new char[0]);
        }
        return "";
    }
    /// <summary>
    /// Writes a pending attribute as a comment line, after its flushed note, above the member
    /// header. Clearing both values stops the end-of-line handling in MainPass from writing the
    /// attribute a second time.
    /// </summary>
    internal static void AppendAttributeComment(string line, System.Text.StringBuilder output, ref string attributeText, ref bool hasAttribute) {
        if (hasAttribute) {
            ConversionNotes.AddNote(NoteType.ToDo, Keywords.AttributeNote);
            ConversionNotes.FlushNotes(output);
            output.Append(StringUtils.NewLine + StringUtils.GetIndent(line) + "//" + attributeText);
            hasAttribute = false;
            attributeText = "";
        }
    }
    /// <summary>
    /// Converts a method-like header and pushes its block. done means the rewritten line should be
    /// written without further conversion. handled means the converter wrote the output itself. A
    /// property is the one case where the body flag goes back to false.
    /// </summary>
    private static void ProcessMethodHeader(ref string line, ConversionState state, System.Text.StringBuilder output, System.Collections.Generic.List<string> lines, int index, bool isCompleteFile, bool isObsolete, ref bool hasAttribute, ref string attributeText, ref bool needsRefObject, System.Collections.Generic.List<string> refParameters, out bool isStaticConstructor, out bool handled, out bool done) {
        handled = false;
        done = false;
        state.InMethodBody = true;
        // The static flag is read from the original header, before conversion rewrites it.
        state.IsStaticMethod = StringUtils.IndexOfWord(line, Keywords.Static, 0, false, true) > -1;
        if (StringUtils.IndexOfWord(line, Keywords.Partial, 0) > -1) {
            ConversionNotes.AddNote(NoteType.ToDo, "Java does not support 'partial' methods.");
        }
        state.CurrentMethodName = LineAnalyzer.GetMemberName(line, new RemoveGenericListMethod(CodeAnalysis.RemoveGenericLists));
        BlockType blockType;
        bool isAbstract = false;
        isStaticConstructor = false;
        // A destructor, meaning a "~" without the operator keyword, becomes Java's finalize
        // method. "~Foo()" becomes "protected void finalize() throws Throwable" with a MethodBlock
        // pushed.
        int tildeIndex = StringUtils.IndexOfText(line, "~", 0);
        if (tildeIndex > -1 && StringUtils.IndexOfWord(line, Keywords.Operator, 0, false, true) == -1) {
            blockType = BlockType.MethodBlock;
            line = StringUtils.GetIndent(line) + Keywords.Protected + " void finalize() throws Throwable";
            state.Blocks.Push(new Block(blockType, StringUtils.GetIndent(line)));
            done = true;
            return;
        }
        StatementConverter.ConvertMemberHeader(ref line, state.CurrentMethodName, TypeTracker.GetCurrentTypeName(), false, false, false, false, refParameters, out blockType, lines, index, true, IsInnerType(state.TypeStack, isCompleteFile), out isStaticConstructor, isObsolete, out isAbstract, out state.MethodReturnType);
        // An operator header has been renamed by the conversion, so its method name is read again
        // from the rewritten line.
        if (blockType == BlockType.OperatorBlock) {
            state.CurrentMethodName = LineAnalyzer.GetMemberName(line, new RemoveGenericListMethod(CodeAnalysis.RemoveGenericLists));
        }
        if (blockType == BlockType.PropertyBlock) {
            if (!isObsolete) {
                AppendAttributeComment(line, output, ref attributeText, ref hasAttribute);
            }
            state.InMethodBody = false;
            handled = true;
            return;
        }
        if (refParameters.Count > 0) {
            needsRefObject = true;
        }
        // The block is pushed before the static-constructor check so that the constructor's braces
        // pair with a block.
        state.Blocks.Push(new Block(blockType, StringUtils.GetIndent(line)));
        // A static constructor becomes a Java static initializer, so the header is reduced to the
        // keyword static.
        if (isStaticConstructor) {
            line = StringUtils.GetIndent(line) + Keywords.Static;
            done = true;
            return;
        }
        // C# methods are non-virtual unless marked, so a method with an access modifier other than
        // private gets final. Static, abstract, virtual, override, already-final methods and
        // members of sealed types and structs are left alone. "public void Run()" becomes "public
        // final void Run()".
        if (!ConversionOptions.DoNotAddFinal) {
            bool isVirtual = StringUtils.IndexOfWord(line, Keywords.Virtual, 0, false, true) > -1;
            bool isOverride = StringUtils.IndexOfWord(line, Keywords.Override, 0, false, true) > -1;
            bool isFinal = StringUtils.IndexOfWord(line, Keywords.Final, 0, false, true) > -1;
            string accessModifier = JavaAdjustments.GetAccessModifier(line);
            if (!state.IsStaticMethod && !isAbstract && !isVirtual && !isOverride && !isFinal && !state.InSealedType && accessModifier.Length > 0 && accessModifier != "private") {
                StringUtils.ReplaceKeyword(ref line, accessModifier, accessModifier + " " + Keywords.Final, false, false, true);
            }
        }
        // The method header conversion also receives the line index of the method's closing brace.
        JavaAdjustments.ConvertMethodHeader(ref line, lines, index, CodeAnalysis.FindClosingBraceLine(lines, index));
    }
    /// <summary>
    /// Turns a preprocessor line into a comment and adds a note where needed. skipLine tells
    /// MainPass to drop the line entirely, which happens for regions when the region setting is
    /// "remove".
    /// </summary>
    private static void ProcessDirective(ref string line, ref ConversionState state, System.Collections.Generic.List<string> lines, int index, System.Collections.Generic.Stack<ConversionState> stateStack, ref bool closeBlocks, out bool skipLine) {
        skipLine = false;
        // This completes the closing that was deferred for a statement after an else between
        // directives.
        if (state.PendingBlockEnd) {
            closeBlocks = true;
            state.PendingBlockEnd = false;
        }
        string directive = line.Trim();
        SpecialSyntax.HandleDirective(directive, lines, index, stateStack, ref state);
        // #else, #elif and #endif get no note. Regions get one only under the "comment" setting.
        // Every other directive gets the preprocessor note.
        if (!directive.StartsWith("#else") && !directive.StartsWith("#elif") && !directive.StartsWith("#endif")) {
            if (directive.StartsWith("#region") || directive.StartsWith("#endregion")) {
                if (UserSettings.RegionHandling == "remove") {
                    skipLine = true;
                    return;
                }
                if (UserSettings.RegionHandling == "comment") {
                    ConversionNotes.AddNote(NoteType.ToDo, "There is no preprocessor in Java:");
                }
            } else {
                ConversionNotes.AddNote(NoteType.ToDo, "There is no preprocessor in Java:");
            }
        }
        // Conditional directives are commented with "//" and all others with "///", keeping their
        // indent.
        if (JavaAdjustments.IsConditionalDirective(directive)) {
            line = StringUtils.GetIndent(line) + "//" + line.Trim();
            return;
        }
        line = StringUtils.GetIndent(line) + "///" + line.Trim();
    }
    /// <summary>
    /// Classifies a line that is only a brace or a block keyword and updates the Block stack for
    /// it. handled means the output is already written. isBraceLine false hands the line back to
    /// MainPass's normal conversion.
    /// </summary>
    private static void ProcessBraceLine(ref string line, ConversionState state, out bool isBraceLine, out bool handled, bool isFragment, System.Text.StringBuilder output, System.Collections.Generic.List<string> lines, int index, ref int insertIndex, System.Collections.Generic.List<string> refParameters, System.Collections.Generic.Dictionary<string, int> variableCounts, System.Collections.Generic.List<string> nativeLibraries, ref string trailingComment, ref bool closeBlocks, ref int catchCount) {
        handled = false;
        isBraceLine = false;
        bool endsStatement;
        bool isTry = false;
        bool isCatch = false;
        bool isFinally = false;
        bool isElse = false;
        bool isDo = false;
        bool isChecked = false;
        bool isUnchecked = false;
        bool isUnsafe = false;
        bool isOpeningBrace = false;
        bool isClosingBrace = false;
        bool isBreak = false;
        string trimmed;
        Block topBlock;
        bool closedClass, closedStruct, closedMethod, closedEnum, closedOther, closedNamespace;
        System.Collections.Generic.Queue<ClosedBlock> closedBlocks;
        ClosedBlock firstClosed, nextClosed;
        Block currentBlock, enclosingBlock;
        Block[] blocks;
        int i;
        // In an enum only bare braces count. Trailing ";" and spaces are trimmed first, so "};" is
        // read as a closing brace.
        if (state.InEnum) {
            char[] trimChars = new char[2];
            trimChars[0] = ';';
            trimChars[1] = ' ';
            trimmed = line.TrimEnd(trimChars).Trim();
            endsStatement = false;
            if (trimmed == "{") {
                isOpeningBrace = true;
                isBraceLine = true;
            } else if (trimmed == "}") {
                isClosingBrace = true;
                isBraceLine = true;
            } else {
                isBraceLine = false;
            }
        } else {
            StatementConverter.ClassifyKeywordLine(line, out isBraceLine, out endsStatement, ref isTry, ref isCatch, ref isFinally, ref isElse, ref isDo, ref isChecked, ref isUnchecked, ref isUnsafe, ref isOpeningBrace, ref isClosingBrace, ref isBreak);
        }
        if (isBraceLine) {
            line = line.TrimEnd(new char[0]);
            if (isOpeningBrace) {
                if (state.Blocks.Count > 0) {
                    topBlock = state.Blocks.Peek();
                } else {
                    topBlock = new Block(BlockType.UnknownBlock, "");
                }
                // The opening brace of a namespace or using block is absorbed without output,
                // since the Java form needs none.
                if (state.Blocks.Count > 0 && topBlock.Type == BlockType.NamespaceBlock) {
                    topBlock.State = BlockState.WaitingForClosingBrace;
                    handled = true;
                    return;
                }
                if (state.Blocks.Count > 0 && topBlock.Type == BlockType.UsingBlock) {
                    topBlock.State = BlockState.WaitingForClosingBrace;
                    handled = true;
                    return;
                }
                // A brace that belongs to no header opens an unknown block, so its closing brace
                // still has something to pop. Its "{" is written by MainPass.
                if (state.Blocks.Count == 0 || topBlock.State != BlockState.HeaderState) {
                    state.Blocks.Push(new Block(BlockType.UnknownBlock, BlockState.WaitingForClosingBrace, StringUtils.GetIndent(line)));
                    return;
                }
                if (topBlock.State == BlockState.HeaderState) {
                    topBlock.State = BlockState.WaitingForClosingBrace;
                    return;
                }
            } else {
                if (isClosingBrace) {
                    if (state.Blocks.Count > 0) {
                        // A closing brace before "while" leaves the do-while block open. The later
                        // while line pops it.
                        if (state.Blocks.Peek().Type == BlockType.DoWhileBlock) {
                            return;
                        }
                        // A lambda's "}" takes along a following line that starts with ")" or "(",
                        // so a line like "})" stays together. Closing the lambda also ends a
                        // lambda declaration and its method-body state.
                        if (state.Blocks.Peek().Type == BlockType.LambdaBlock) {
                            if (index + 1 < lines.Count) {
                                if (lines[index + 1].TrimStart(new char[0]).StartsWith(")") || lines[index + 1].TrimStart(new char[0]).StartsWith("(")) {
                                    line = line + lines[index + 1].TrimStart(new char[0]);
                                    lines[index + 1] = "ignore";
                                }
                            }
                            if (state.InLambdaDeclaration) {
                                state.InLambdaDeclaration = false;
                                state.InMethodBody = false;
                            }
                        }
                        closedBlocks = new System.Collections.Generic.Queue<ClosedBlock>();
                        // CloseBlocks dequeues the block matched by this brace first. Any further
                        // entries are enclosing blocks that end with it.
                        ScopeManager.CloseBlocks(state.Blocks, lines, index, true, closedBlocks, out closedClass, out closedStruct, out closedMethod, out closedEnum, out closedOther, out closedNamespace, ref state.InEnum, ref state.InInterface);
                        if (closedEnum) {
                            JavaAdjustments.CloseEnum(output, line, state.EnumName, state.EnumHasValues);
                            state.EnumName = "";
                            state.EnumHasValues = false;
                            state.EnumLastValue = "";
                        } else if (closedMethod) {
                            ResetMethodState(state, line, lines, ref insertIndex, refParameters, variableCounts, ref catchCount);
                        }
                        firstClosed = closedBlocks.Dequeue();
                        if (closedNamespace) {
                            TypeTracker.ExitNamespace();
                        }
                        // Closing a class or struct writes the type footer if requested, pops its
                        // TypeContext, restores currentType to the enclosing one, and clears the
                        // type-specific sealed flag and native libraries.
                        if (firstClosed.IsMatched) {
                            if (closedClass || closedStruct) {
                                ScopeManager.ClearTypeScope();
                                if (state.AppendTypeFooter && currentType != null) {
                                    JavaAdjustments.CloseType(currentType.Name, output, StringUtils.GetIndent(line));
                                }
                                currentType = null;
                                if (state.TypeStack.Count > 0) {
                                    state.TypeStack.Pop();
                                    if (state.TypeStack.Count > 0) {
                                        currentType = state.TypeStack.Peek();
                                    }
                                }
                                TypeTracker.ExitType();
                                state.InSealedType = false;
                                nativeLibraries.Clear();
                            }
                        }
                        if (!isFragment) {
                            ConversionNotes.FlushNotes(output);
                        }
                        firstClosed.AppendClosing(output);
                        // The brace itself is written only when it matched a real block. A closing
                        // brace absorbed by a namespace is written without it.
                        if (firstClosed.IsMatched) {
                            output.Append(StringUtils.NewLine + line);
                        }
                        if (trailingComment.Length > 0) {
                            output.Append(" //" + trailingComment);
                            trailingComment = "";
                        }
                        while (closedBlocks.Count > 0) {
                            nextClosed = closedBlocks.Dequeue();
                            nextClosed.AppendClosing(output);
                            if (nextClosed.BraceAdded) {
                                output.Append(StringUtils.NewLine + nextClosed.Indent + "}");
                            }
                        }
                        // Variables registered one level deeper than the remaining stack go out of
                        // scope with this brace.
                        SymbolTable.RemoveVariablesAtDepth(state.Blocks.Count + 1);
                        handled = true;
                        return;
                    }
                    SymbolTable.RemoveVariablesAtDepth(state.Blocks.Count + 1);
                    return;
                }
                // A keyword line can itself be the single statement of a header waiting for its
                // body. It gets a brace if AddBraces is on and is closed once the statement ends.
                if (state.Blocks.Count > 0) {
                    currentBlock = state.Blocks.Peek();
                    if (currentBlock.State == BlockState.HeaderState) {
                        currentBlock.State = BlockState.WaitingForStatement;
                        if (FormattingOptions.AddBraces) {
                            output.Append(StringUtils.NewLine + currentBlock.Indent + "{");
                            currentBlock.BraceAdded = true;
                        }
                    }
                    if (currentBlock.State == BlockState.WaitingForStatement) {
                        if (endsStatement) {
                            closeBlocks = true;
                        }
                    }
                    // A break inside a string switch is dropped, since the switch became an if
                    // chain and there is nothing to break out of. The search skips unknown blocks,
                    // starting from the top of the stack.
                    if (isBreak) {
                        enclosingBlock = null;
                        blocks = state.Blocks.ToArray();
                        for (i = 0; i < blocks.Length; i++) {
                            if (blocks[i].Type != BlockType.UnknownBlock) {
                                enclosingBlock = blocks[i];
                                break;
                            }
                        }
                        if (enclosingBlock.IsStringSwitch) {
                            handled = true;
                            return;
                        }
                    }
                }
                if (isElse) {
                    state.Blocks.Push(new Block(BlockType.ElseBlock, StringUtils.GetIndent(line)));
                    return;
                }
                if (isTry) {
                    state.InMethodBody = true;
                    state.Blocks.Push(new Block(BlockType.TryBlock, StringUtils.GetIndent(line)));
                    return;
                }
                // A bare catch becomes "catch (java.lang.Exception e)". The variable is numbered
                // per method like typed catches, so a second one in the same method is "e2".
                if (isCatch) {
                    line = line + " (java.lang.Exception e";
                    catchCount = catchCount + 1;
                    if (catchCount > 1) {
                        line = line + catchCount.ToString();
                    }
                    line = line + ")";
                    state.Blocks.Push(new Block(BlockType.CatchBlock, StringUtils.GetIndent(line)));
                    return;
                }
                if (isFinally) {
                    state.Blocks.Push(new Block(BlockType.FinallyBlock, StringUtils.GetIndent(line)));
                    return;
                }
                // A do body ends at its matching while line, which MainPass handles.
                if (isDo) {
                    state.InMethodBody = true;
                    state.Blocks.Push(new Block(BlockType.DoWhileBlock, StringUtils.GetIndent(line)));
                    return;
                }
                // checked, unchecked and unsafe blocks are only tracked, so their braces pair.
                // Each gets a note because Java has nothing that corresponds to them.
                if (isChecked) {
                    state.InMethodBody = true;
                    state.Blocks.Push(new Block(BlockType.CheckedBlock, StringUtils.GetIndent(line)));
                    ConversionNotes.AddNote(NoteType.ToDo, "There is no equivalent to an 'checked' block in Java:");
                    return;
                }
                if (isUnchecked) {
                    state.InMethodBody = true;
                    state.Blocks.Push(new Block(BlockType.UncheckedBlock, StringUtils.GetIndent(line)));
                    ConversionNotes.AddNote(NoteType.ToDo, "There is no equivalent to an 'unchecked' block in Java:");
                    return;
                }
                if (isUnsafe) {
                    state.InMethodBody = true;
                    state.Blocks.Push(new Block(BlockType.UnsafeBlock, StringUtils.GetIndent(line)));
                    ConversionNotes.AddNote(NoteType.ToDo, "There is no equivalent to an 'unsafe' block in Java:");
                }
            }
        }
    }
}
