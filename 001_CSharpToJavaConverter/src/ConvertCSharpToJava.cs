/*
 * Converts C# source text into Java source text. Convert resets the per-conversion registries,
 * then runs CSToJavaBackgroundWorker_DoWork either directly on the command line or on the shared
 * BackgroundWorker while it pumps UI events. DoWork preprocesses the code, runs the SourceScanner
 * scans in ScanOrder, and then runs MainPass, FinalPass, the helper-class append and
 * FormattingPass, each feeding its text to the next. Each pass splits its input into a mutable
 * line list and walks it by index. Helpers may overwrite later lines with "ignore", which every
 * pass skips, or insert new lines that the loop reaches later. MainPass keeps its per-file
 * conversion state in a CSToJavaClassInfo, a block stack and the static _CodeObject, and every
 * pass returns "" once App.CancelRequested is set outside command-line mode.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.ExceptionServices;
using System.Text;

internal static class ConvertCSharpToJava
{
	/// <summary>
	/// The type whose members are being converted. A class or struct header replaces it, and
	/// closing that type restores the enclosing entry from ClassStack. A top-level MainPass sets it
	/// to null at both its start and its end. In snippet mode it begins as a nameless placeholder,
	/// so member-level code can read PropertyNames, GenericTypeMap and Interfaces before any class
	/// header has been seen.
	/// </summary>
	private static CodeObject _CodeObject;
	/// <summary>
	/// Created once by the static constructor with DoWork already wired. Convert only attaches and
	/// detaches a RunWorkerCompleted handler around each run, so completion handlers do not pile up
	/// across conversions.
	/// </summary>
	private static readonly BackgroundWorker _CSToJavaBackgroundWorker;

	/// <summary>
	/// The scans run in this array order before MainPass, each over a fresh split of the same
	/// preprocessed code. The numeric value of each kind is published as
	/// ConversionContext.PassNumber while that scan runs.
	/// </summary>
	private static readonly ScanKind[] ScanOrder =
	{
		ScanKind.TypesIndexersAndAssemblyBaseClassMembers,
		ScanKind.BaseClasses,
		ScanKind.Members,
		ScanKind.UserBaseClassMembers
	};

	/// <summary>
	/// Progress reporting and cancellation are switched on here, and the DoWork handler is
	/// subscribed exactly once for the lifetime of the worker.
	/// </summary>
	static ConvertCSharpToJava()
	{
		_CSToJavaBackgroundWorker = new BackgroundWorker();
		_CSToJavaBackgroundWorker.WorkerReportsProgress = true;
		_CSToJavaBackgroundWorker.WorkerSupportsCancellation = true;
		_CSToJavaBackgroundWorker.DoWork += CSToJavaBackgroundWorker_DoWork;
	}

	/// <summary>
	/// Ends a pending directive line. Any text left in csLine is appended as a trailing "//"
	/// comment and csLine is cleared. The method then appends a newline, leadingText and "{",
	/// followed by javaLine, and clears javaLine so the caller does not write either string again.
	/// For example, csLine "#if X", leadingText "  " and javaLine "a();" produce " //#if X", then a
	/// new line "  {a();". All three flags come back false.
	/// </summary>
	private static void _SetPreprocessorDirectiveValues(ref string csLine, ref string javaLine, StringBuilder javaLinesProcessedThisTime, string leadingText, out bool foundUnusableDirective, out bool langVerIsGreaterThanCSharp6, out bool CSVersionIndependentTempSwitch)
	{
		foundUnusableDirective = false;
		langVerIsGreaterThanCSharp6 = false;
		CSVersionIndependentTempSwitch = false;
		if (csLine.Length > 0)
		{
			javaLinesProcessedThisTime.Append(" //" + csLine);
			csLine = "";
		}
		javaLinesProcessedThisTime.Append(ConvertCSharpAndJavaCommon.Newline + leadingText + "{");
		javaLinesProcessedThisTime.Append(javaLine);
		javaLine = "";
	}

	/// <summary>
	/// Runs when a closing brace ends a method block. It clears the method-level state so the next
	/// method starts fresh: temp-variable counters, catch numbering (e, e2, ...), the ref-parameter
	/// list, the return converter, the InitializeComponent flag and any foreach declaration still
	/// waiting for its brace. It also leaves the method in CodeContext and ConversionScope.
	/// </summary>
	private static void ResetMethodState(CSToJavaClassInfo state, string line, List<string> lines, ref int insertIndex, List<string> refParameters, Dictionary<string, int> tempVariableCounters, ref int catchCounter)
	{
		state.InMethodBody = false;
		state.MethodName = "";
		state.IsStaticMethod = false;
		state.IsInitializeComponent = false;
		state.MethodReturnType = "";
		state.ReturnConverter = null;
		CodeContext.ExitMethod();
		ConversionScope.ResetMethod();
		tempVariableCounters.Clear();
		catchCounter = 0;
		refParameters.Clear();
		if (state.PendingForEachDeclaration.Length > 0)
		{
			state.PendingForEachDeclaration = "";
		}
	}

	/// <summary>
	/// A type counts as nested once the stack holds at least two entries. In snippet mode the
	/// placeholder CodeObject sits at the bottom, so three entries are needed. For example, a
	/// snippet with a class B inside a class A holds placeholder, A and B (count 3), so the result
	/// is true when B is not static.
	/// </summary>
	private static bool IsInNonStaticNestedClass(Stack<CodeObject> classStack)
	{
		int minimumDepth = CodeContext.IsSnippet ? 3 : 2;
		if (classStack.Count < minimumDepth)
		{
			return false;
		}
		return !classStack.Peek().IsStatic;
	}

	/// <summary>
	/// Converts C# lines into Java lines one at a time and returns the joined text. A top-level
	/// call resets the global context and prefixes the result with a package line and the gathered
	/// imports. A nested call reuses parentState, so it shares the caller's block stack and class
	/// stack, and it skips the global resets, warning flushes, imports and package line.
	/// startInMethodBody lets statement snippets be treated as code inside a method body from the
	/// first line.
	/// </summary>
	internal static string MainPass(string sourceCode, bool isNested, bool trackIndent, CSToJavaClassInfo parentState, bool startInMethodBody, string fileName)
	{
		int startTime = Environment.TickCount;
		StringBuilder output = new StringBuilder();
		// A nested pass mutates the caller's state object directly rather than working on a copy,
		// so blocks it opens or closes are seen by the caller.
		CSToJavaClassInfo state = isNested && parentState != null ? parentState : new CSToJavaClassInfo();
		// Handed to ConversionHelper.ProcessDirective, which may save or restore the whole state
		// around conditional-compilation branches.
		Stack<CSToJavaClassInfo> savedStates = new Stack<CSToJavaClassInfo>();
		// Alias maps built from using directives. Only the first mapping of an alias name is kept,
		// and later duplicates are ignored.
		Dictionary<string, string> usingAliases = new Dictionary<string, string>();
		Dictionary<string, string> staticAliases = new Dictionary<string, string>();
		// Library names gathered from DllImport members. The set is cleared whenever a class or
		// struct closes.
		HashSet<string> nativeLibraries = new HashSet<string>();
		Dictionary<string, int> tempVariableCounters = new Dictionary<string, int>();
		List<string> refParameters = new List<string>();
		// The working copy of the source lines. Helpers insert lines ahead of the cursor or
		// overwrite lines with "ignore", and the loop below sees those edits.
		List<string> lines = new List<string>();
		lines.AddRange(ConvertCSharpAndJavaCommon.SplitLines(sourceCode));
		int catchCounter = 0;
		// Both flags drive the extra-indent stripping in the loop. indentRemoved records that one
		// line has been shortened, and indentRemovalStopped ends the stripping for good.
		bool indentRemoved = false;
		bool indentRemovalStopped = false;
		state.InMethodBody = startInMethodBody;
		// Collects "public static final" constants from [assembly: ...] attributes. They are
		// written as an AssemblyInfo class after the loop.
		List<string> assemblyConstants = new List<string>();

		// A top-level pass starts from empty type, namespace and scope context, so nothing carries
		// over from an earlier file.
		if (!isNested)
		{
			_CodeObject = null;
			CodeContext.Reset();
			z_a1038.z_a1045();
			ConversionScope.ResetAll();
			ConversionScope.ResetType();
			ConversionScope.ResetMethod();
			// In snippet mode a nameless placeholder type is pushed and entered. This keeps
			// _CodeObject non-null and gives CodeContext a current type, even for bare statements.
			if (CodeContext.IsSnippet)
			{
				_CodeObject = new CodeObject("", "", "", "", 0, false, false, false, null, new HashSet<BaseTypeInfo>());
				state.ClassStack.Push(_CodeObject);
				CodeContext.EnterType("", null, null);
			}
		}

		// These locals are captured by the FinishLine and ConvertLine local functions. The loop
		// resets the per-line ones before each line, so attribute flags set on one line do not
		// reach the next.
		string line = "";
		int lineIndex = -1;
		// Set to lineIndex at the start of every line. Helpers that add lines increment it and
		// insert at it, so added lines land just after the current line and are converted by later
		// iterations.
		int insertIndex = -1;
		string trailingComment = "";
		bool hasAttributes = false;
		string attributes = "";
		bool isObsolete = false;
		bool isSerializable = false;
		bool markTransient = false;
		bool isFlags = false;
		bool isDeclaration = false;
		bool isStaticConstructor = false;
		bool reopenBlock = false;
		bool closeBlocks = false;
		LineType lineType = LineType.Other;

		// The last group of per-line conversions, run after the line-kind specific work in
		// ConvertLine. lineType decides which steps apply. Statement-only steps, such as
		// invocation and throw conversion, are skipped for headers and declarations. The order
		// matters: qualified-name conversion runs before collection initializers, which need the
		// java.util names.
		void FinishLine()
		{
			if (lineType == LineType.Other)
			{
				ExpressionConverter.ConvertStatementExpressions(ref line);
			}
			// Out and parameter modifiers only occur in statements, method headers and fields, so
			// only those line kinds are rewritten.
			bool isMemberOrStatement = lineType == LineType.Other || lineType == LineType.MethodHeader || lineType == LineType.AbstractMethodHeader || lineType == LineType.FieldDeclaration;
			if (isMemberOrStatement)
			{
				MemberConverter.ConvertOutParameters(ref line);
				ExpressionConverter.ConvertParameterModifiers(ref line);
			}
			// Import lines are already in Java form, so the delegate, type-name and qualified-name
			// rewrites are skipped for them.
			if (!StringUtil.StartsWithOrdinal(line.TrimStart(), "import "))
			{
				DelegateConverter.convertSystemDelegates(ref line);
				ExpressionConverter.ConvertTypeNames(ref line);
				// Enum member lines keep their names unqualified.
				if (!state.InEnum)
				{
					ExpressionConverter.ConvertQualifiedNames(ref line);
				}
				// Collection initializers, while the collection types are still "java.util."
				// qualified (the map's put lines go after this line, as other inserted lines do).
				JavaTargetConversion.ConvertCollectionInitializers(ref line, lines, ref insertIndex);
			}
			// The date helper class is required only when java.time output is off and the
			// converted line names the helper's package-qualified class.
			if (!ConversionOptions.UseJavaTime && line.Contains(JavaTargetHelperClasses.DateHelperClassNamePackageQualified))
			{
				HelperClasses.Require(HelperClass.DateHelper);
			}
			if (lineType == LineType.Other)
			{
				ExpressionConverter.ConvertInvocations(ref line, lines, lineIndex, output);
			}
			TypeRegistry.QualifyAliases(ref line, usingAliases);
			if (lineType == LineType.Other || lineType == LineType.FieldDeclaration)
			{
				MemberConverter.ConvertOperators(ref line);
				OperatorOverloads.ConvertOperatorCalls(ref line);
			}
			if (isMemberOrStatement)
			{
				OperatorOverloads.RegisterOperator(line);
			}
			MemberConverter.TrackMemberUsage(line);
			ExpressionConverter.ConvertReferenceTypes(ref line, lineType == LineType.MethodHeader || lineType == LineType.AbstractMethodHeader);
			if (lineType == LineType.Other)
			{
				MemberConverter.ConvertThrow(ref line);
			}
			MemberConverter.FinalizeDeclaration(ref line);
			if (lineType == LineType.Other || lineType == LineType.FieldDeclaration || lineType == LineType.AbstractMethodHeader || lineType == LineType.MethodHeader || lineType == LineType.DelegateDeclaration)
			{
				ImportTracker.ConvertGenericReferences(ref line);
			}
			MemberConverter.ConvertStaticCalls(ref line);
			// A class that implements a java.* interface other than Closeable, Comparator or
			// Comparable gets a warning that its interface methods need manual work. For example,
			// "class A implements java.util.Iterator<T>" triggers it.
			if (lineType == LineType.ClassHeader && line.Contains(" " + JavaKeyword.Implements + " java.") && !line.Contains("java.io.Closeable") && !line.Contains("java.util.Comparator") && !line.Contains("java.lang.Comparable"))
			{
				Warnings.Add(Warning.InterfaceMethodsWillNeedAdjustment);
			}
			// A true result means the string-method rewrite introduced names that need imports, so
			// the import writer is told to look again.
			if (MemberConverter.ConvertStringMethods(ref line))
			{
				state.Imports.HasPendingImports = true;
			}
			if (lineType == LineType.Other)
			{
				// Only a top-level pass resets the per-line variable tracking. A nested pass is
				// converting part of a line that its caller is still working on.
				if (!isNested)
				{
					LocalVariableTracker.ResetLine();
				}
				MemberConverter.ConvertStatementCalls(ref line);
			}
			if (lineType == LineType.Other || lineType == LineType.FieldDeclaration)
			{
				JavaTargetConversion.ConvertEnumToIntCasts(ref line);
				JavaTargetConversion.ConvertEnumCasts(ref line);
				ExpressionConverter.ConvertArrayDeclarations(ref line);
				// Finds each "{" that follows a "]", meaning an array initializer such as "new
				// int[] {1, 2}". The type is the last identifier before the matching "[", here
				// "int", and the brace range is handed to the array-initializer converter. The
				// search resumes after the brace in the possibly rewritten line, so several
				// initializers on one line are all handled.
				int braceIndex = -1;
				while ((braceIndex = ConvertCSharpAndJavaCommon.IndexOfCode(line, "{", braceIndex + 1, false, true, false)) > -1 && ConvertCSharpAndJavaCommon.PreviousNonSpaceChar(line, braceIndex - 1) == ']')
				{
					int closeBracket = line.LastIndexOf(']', braceIndex - 1);
					int openBracket = BracketHelper.MatchingOpenBefore(line, closeBracket, BracketType.Square);
					if (openBracket > -1)
					{
						string arrayType = IdentifierHelper.GetLastIdentifier(line.Substring(0, openBracket)).TrimEnd();
						if (arrayType.Length > 0)
						{
							int closeBrace = BracketHelper.FindClosing(line, braceIndex, BracketType.Curly);
							ConversionHelper.ConvertArrayInitializer(ref line, arrayType, VariableKind.ArrayType, braceIndex, ref closeBrace);
						}
					}
				}
			}
		}

		// Converts the current line in place. A true result means the caller's loop writes the
		// line, along with any attribute warning, @Deprecated and trailing comment. A false result
		// means nothing more is written, because the line was dropped or its text already went
		// into output directly. The method also sets lineType, closeBlocks and reopenBlock for the
		// loop.
		bool ConvertLine()
		{
			closeBlocks = false;
			lineType = LineType.Other;
			// Whole-line comments are kept verbatim and skip every conversion below.
			if (StringUtil.StartsWithOrdinal(line.TrimStart(), "//"))
			{
				return true;
			}
			// Directives become comments. A false result from here happens only when region
			// directives are set to be removed.
			if (StringUtil.StartsWithChar(line.TrimStart(), '#'))
			{
				bool skipDirective;
				ConvertPreprocessorDirective(ref line, ref state, lines, lineIndex, savedStates, out skipDirective);
				return !skipDirective;
			}
			if (line.Trim().Length == 0)
			{
				return true;
			}
			// A fixed statement has no Java counterpart. The line is kept, a FixedBlock is pushed
			// so its closing brace pairs up, and the line is marked as being in a method body.
			if (StringUtil.StartsWithOrdinal(StringUtil.RemoveWhitespace(line), JavaKeyword.Fixed + "("))
			{
				state.InMethodBody = true;
				state.Blocks.Push(new BlockInfo(BlockType.FixedBlock, ConvertCSharpAndJavaCommon.LeadingWhitespace(line)));
				Warnings.Add(Warning.NoEquivalentToFixedBlocks);
				return true;
			}
			if (StringUtil.StartsWithOrdinal(line.TrimStart(), "extern alias"))
			{
				Warnings.Add(Warning.NoEquivalentToExternAlias);
				return true;
			}

			// The order matters here. The trailing comment is taken off first so later text
			// rewrites cannot touch it. String literals are normalised next, then type
			// replacements, interpolation and generics. Aliases are expanded before multi-line
			// statements are joined and keywords are converted.
			ConversionScope.ResetLine();
			LineHelper.ExtractComment(ref line, out trailingComment);
			StringLiteralConverter.ConvertMultiline(ref line, lines, lineIndex);
			StringLiteralConverter.ConvertVerbatim(ref line);
			TypeReplacements.ApplyReplacements(ref line);
			// An interpolated string becomes a C# string.Format call here, so that the statement
			// conversions (string.Format to String.format, the members in its holes) see it.
			LineHelper.ConvertInterpolation(ref line);
			GenericsConverter.Convert(ref line);
			TypeRegistry.ApplyAliases(ref line, usingAliases);
			TypeRegistry.ApplyAliases(ref line, staticAliases);
			StatementConverter.ConvertMultiLineStatement(ref line, lines, lineIndex, ref trailingComment);
			// Interface members keep their headers only (below), so an interface's expression-bodied
			// member is left as it is.
			if (!state.InMethodBody && !state.InInterface)
			{
				BlockHelper.ConvertExpressionBodiedMember(ref line, lines, lineIndex);
			}
			DeclarationConverter.ConvertKeywords(ref line, output, lines, lineIndex, state);

			// An attribute line in a snippet, or in a file named AssemblyInfo.java, is tried first
			// as an assembly constant. If that succeeds, the line is dropped.
			if (StringUtil.StartsWithChar(line.TrimStart(), '['))
			{
				Warnings.OriginalLine = line;
				if (ConversionSettings.ConvertAssemblyInfo && (CodeContext.IsSnippet || fileName == "AssemblyInfo.java") && TryAddAssemblyConstant(line, assemblyConstants))
				{
					return false;
				}
				// The attribute text is stripped from the line, and its flags are kept for this
				// line only. If nothing remains, the line is written blank, and the loop then
				// places the attribute warning or @Deprecated at that spot, before the declaration
				// that follows.
				DeclarationConverter.ExtractAttributes(ref line, out attributes, out isObsolete, out isSerializable, out markTransient, out isFlags);
				hasAttributes = true;
				if (line.Trim().Length == 0)
				{
					return true;
				}
			}
			else if (!isNested)
			{
				Warnings.OriginalLine = line;
			}

			bool isBlockLine, skipLine;
			// Braces and block keywords such as try, else and do are handled first. skipLine means
			// the line was written or dropped inside the call, and isBlockLine means it is written
			// unchanged.
			ProcessBlockKeywords(ref line, state, out isBlockLine, out skipLine, isNested, output, lines, lineIndex, ref insertIndex, refParameters, tempVariableCounters, nativeLibraries, ref trailingComment, ref closeBlocks, ref catchCounter);
			if (skipLine)
			{
				return false;
			}
			if (isBlockLine)
			{
				return true;
			}

			// Inside an enum, members are converted by DeclarationConverter. When the member
			// converter has already written the output, the line is skipped. Otherwise, only
			// FinishLine is applied.
			if (state.InEnum)
			{
				bool written;
				DeclarationConverter.ConvertEnumMember(ref line, state, output, lines, lineIndex, ref hasAttributes, ref attributes, ref isObsolete, ref isSerializable, ref trailingComment, out written);
				if (written)
				{
					return false;
				}
				FinishLine();
				return true;
			}

			BlockType memberBlock;
			ReturnTypeInfo signature;

			// Interface members keep only their converted headers. Events, tuple returns, ref
			// returns and unconvertible syntax are commented out. The header is converted between
			// EnterMethod and ExitMethod, so it sees a method context, but no body state is kept.
			// A header that turns into a property block writes itself, so the line is skipped.
			if (state.InInterface)
			{
				line = line.TrimEnd();
				if (LineClassifier.HasUnconvertibleSyntax(line))
				{
					line = LineHelper.CommentOut(line);
					return true;
				}
				if (LineClassifier.IsEventDeclaration(line))
				{
					line = LineHelper.CommentOut(line);
					Warnings.Add(Warning.EventCannotBeConvertedToJava);
					return true;
				}
				if (LineClassifier.ReturnsTuple(line))
				{
					Warnings.Add(Warning.TupleReturningMethod);
					line = LineHelper.CommentOut(line);
					return true;
				}
				if (LineClassifier.HasRefReturn(line))
				{
					Warnings.Add(Warning.RefReturnLocalOrMethodCall);
					line = LineHelper.CommentOut(line);
					return true;
				}
				WriteAttributeWarning(line, output, ref attributes, ref hasAttributes);
				CodeContext.EnterMethod(line);
				DeclarationConverter.ConvertMemberHeader(ref line, LineClassifier.GetMemberName(line), CodeContext.CurrentTypeName(), true, false, false, false, refParameters, out memberBlock, output, lines, lineIndex, false, false, out isStaticConstructor, isObsolete, out _, out state.MethodReturnType, false, out signature);
				CodeContext.ExitMethod();
				if (memberBlock == BlockType.PropertyBlock)
				{
					return false;
				}
				DeclarationConverter.ConvertDeclaredTypes(ref line);
				if (MemberConverter.ConvertStringMethods(ref line))
				{
					state.Imports.HasPendingImports = true;
				}
				return true;
			}

			// Lambda bodies, anonymous methods and lambda syntax are converted before the line is
			// classified. The typed lambda parameters are then registered so the variable tracking
			// knows their types.
			line = line.TrimEnd();
			ExpressionConverter.ConvertLambdaBodies(ref line, lines, lineIndex);
			ExpressionConverter.ConvertAnonymousMethods(ref line, lines, lineIndex);
			ExpressionConverter.ConvertLambdas(ref line);
			RegisterLambdaParameters(line, state);
			ObjectInitializerConverter.ConvertInitializer(ref line, lines, lineIndex, state);

			// In a method body, or for a blank line, the line is treated as a statement. Otherwise
			// it is classified as a declaration from its text and from whether a body follows.
			if (state.InMethodBody || line.Trim().Length == 0)
			{
				lineType = LineType.Other;
				StatementConverter.ConvertBody(ref line, lines, ref insertIndex);
			}
			else
			{
				bool hasBody = BlockHelper.HasBody(line, lines, lineIndex);
				lineType = LineClassifier.Classify(line, hasBody, state.Options);
				// Auto-properties are expanded only when the option is on and neither accessor is
				// private. A "private set" or "private get" leaves the line to the normal
				// short-hand property path.
				if (lineType == LineType.ShortHandProperty && ConversionSettings.ConvertAutoProperties && StringUtil.IndexOfOrdinal(line, "private set") == -1 && StringUtil.IndexOfOrdinal(line, "private get") == -1)
				{
					PropertyConverter.ConvertAutoProperty(ref line, ref lineType, _CodeObject.PropertyNames);
				}
				bool skipMethodLine, outputMethodLine;
				switch (lineType)
				{
					// A partial method definition is commented out with a warning. If the
					// commented line still counts as unconvertible, it is written at once;
					// otherwise the remaining steps below run on it.
					case LineType.PartialMethodDefinition:
						Warnings.Add(Warning.PartialMethods);
						line = LineHelper.CommentOut(line);
						if (LineClassifier.HasUnconvertibleSyntax(line))
						{
							return true;
						}
						break;

					// Abstract headers that return a tuple or a ref, or that use unconvertible
					// syntax, are commented out. Otherwise the header is converted as abstract,
					// and a header that becomes a property block is skipped because it wrote
					// itself.
					case LineType.AbstractMethodHeader:
						if (LineClassifier.ReturnsTuple(line))
						{
							Warnings.Add(Warning.TupleReturningMethod);
							line = LineHelper.CommentOut(line);
							return true;
						}
						if (LineClassifier.HasRefReturn(line))
						{
							Warnings.Add(Warning.RefReturnLocalOrMethodCall);
							line = LineHelper.CommentOut(line);
							return true;
						}
						if (LineClassifier.HasUnconvertibleSyntax(line))
						{
							line = LineHelper.CommentOut(line);
							return true;
						}
						WriteAttributeWarning(line, output, ref attributes, ref hasAttributes);
						CodeContext.EnterMethod(line);
						DeclarationConverter.ConvertMemberHeader(ref line, LineClassifier.GetMemberName(line), CodeContext.CurrentTypeName(), false, true, false, false, refParameters, out memberBlock, output, lines, lineIndex, false, IsInNonStaticNestedClass(state.ClassStack), out isStaticConstructor, isObsolete, out _, out state.MethodReturnType, state.InStaticClass, out signature);
						CodeContext.ExitMethod();
						if (memberBlock == BlockType.PropertyBlock)
						{
							return false;
						}
						break;

					// Short-hand properties are converted entirely by the header converter, which
					// receives output. The loop therefore writes nothing more for this line.
					case LineType.ShortHandProperty:
						WriteAttributeWarning(line, output, ref attributes, ref hasAttributes);
						if (LineClassifier.HasUnconvertibleSyntax(line))
						{
							line = LineHelper.CommentOut(line);
							return true;
						}
						DeclarationConverter.ConvertMemberHeader(ref line, LineClassifier.GetMemberName(line), CodeContext.CurrentTypeName(), false, false, true, false, refParameters, out _, output, lines, lineIndex, false, IsInNonStaticNestedClass(state.ClassStack), out isStaticConstructor, isObsolete, out _, out state.MethodReturnType, state.InStaticClass, out signature);
						return false;

					// An extern API declaration becomes a Java native method, with "native static"
					// reordered to "static native". When the DllImport's first argument is a
					// string literal, for example DllImport("mylib.dll"), the header is written
					// straight away. A native method wrapper for that library follows it, and the
					// line's attributes are cleared so no attribute warning is added.
					case LineType.APIDeclaration:
						if (LineClassifier.HasUnconvertibleSyntax(line))
						{
							line = LineHelper.CommentOut(line);
							return true;
						}
						DeclarationConverter.ConvertMemberHeader(ref line, LineClassifier.GetMemberName(line), CodeContext.CurrentTypeName(), false, false, false, true, refParameters, out _, output, lines, lineIndex, false, IsInNonStaticNestedClass(state.ClassStack), out isStaticConstructor, isObsolete, out _, out state.MethodReturnType, state.InStaticClass, out signature);
						if (refParameters.Count > 0)
						{
							HelperClasses.Require(HelperClass.RefObject);
						}
						ConvertCSharpAndJavaCommon.ReplaceWord(ref line, JavaKeyword.Extern, JavaKeyword.Native, false, false, true);
						ConvertCSharpAndJavaCommon.ReplaceWord(ref line, "native static", "static native", false, false, true);
						int dllImportIndex = StringUtil.IndexOfOrdinal(attributes, "DllImport");
						if (dllImportIndex > -1)
						{
							int dllImportParen = attributes.IndexOf('(', dllImportIndex);
							if (dllImportParen > -1)
							{
								char firstArgumentChar = ConvertCSharpAndJavaCommon.NextNonSpaceChar(attributes, dllImportParen + 1);
								if (firstArgumentChar == '"')
								{
									Warnings.Flush(output);
									DeclarationConverter.ConvertDeclaredTypes(ref line);
									output.Append(ConvertCSharpAndJavaCommon.Newline + line);
									int quoteIndex = StringUtil.IndexOfOrdinal(attributes, "\"", dllImportParen);
									string libraryName = ConvertCSharpAndJavaCommon.ExtractStringLiteral(attributes.Substring(quoteIndex));
									MemberConverter.WriteNativeMethod(line, libraryName, nativeLibraries, output);
									attributes = "";
									hasAttributes = false;
									return false;
								}
							}
						}
						break;

					// A delegate is written as a Java interface built from its scanned signature,
					// looked up by name and type-parameter count. If the scan did not record it,
					// the line is written unconverted. A delegate without an access modifier
					// becomes private.
					case LineType.DelegateDeclaration:
						if (LineClassifier.HasUnconvertibleSyntax(line))
						{
							line = LineHelper.CommentOut(line);
							return true;
						}
						string delegateName = LineClassifier.GetDelegateName(line);
						string delegateTypeParameters = LineClassifier.GetDelegateTypeParameters(line);
						DelegateInfo delegateInfo = SourceScanner.FindDelegate(delegateName, GenericHelper.TypeParameterCount(delegateTypeParameters));
						if (delegateInfo == null)
						{
							return true;
						}
						string delegateAccess = LineClassifier.GetAccessModifier(line);
						if (delegateAccess.Length == 0)
						{
							delegateAccess = JavaKeyword.Private;
						}
						ExpressionConverter.WriteDelegateInterface(delegateName, output, ConvertCSharpAndJavaCommon.LeadingWhitespace(line), TypeNames.ConvertAccessModifier(delegateAccess), delegateInfo.ReturnType, delegateInfo.Parameters);
						return false;

					// A method returning a tuple is commented out together with its body. A
					// ref-returning method is commented out with its body when it has one, or as a
					// single line when it does not. Every other header goes to
					// ConvertMethodHeader, whose two flags choose between skipping the line,
					// writing it now, or continuing with the steps below.
					case LineType.MethodHeader:
						if (LineClassifier.ReturnsTuple(line))
						{
							BlockHelper.CommentOutBlock(ref line, lines, lineIndex);
							Warnings.Add(Warning.TupleReturningMethod);
							return true;
						}
						if (LineClassifier.HasRefReturn(line))
						{
							if (hasBody)
							{
								BlockHelper.CommentOutBlock(ref line, lines, lineIndex);
							}
							else
							{
								line = LineHelper.CommentOut(line);
							}
							Warnings.Add(Warning.RefReturnLocalOrMethodCall);
							return true;
						}
						ConvertMethodHeader(ref line, state, output, lines, lineIndex, isObsolete, ref hasAttributes, ref attributes, refParameters, out isStaticConstructor, out skipMethodLine, out outputMethodLine);
						if (skipMethodLine)
						{
							return false;
						}
						if (outputMethodLine)
						{
							return true;
						}
						break;

					// A class header resets type scope and converts the header. A [Serializable]
					// class gets Serializable added to its implements list; for example, "public
					// class A extends B" becomes "public class A extends B implements
					// Serializable". The class block is pushed and the type is entered. The base
					// type is then resolved by name and arity, falling back to the bare name,
					// before the new CodeObject becomes _CodeObject and the top of ClassStack.
					case LineType.ClassHeader:
						state.TypeDeclared = true;
						ConversionScope.ResetType();
						if (LineClassifier.HasUnconvertibleSyntax(line))
						{
							BlockHelper.CommentOutBlock(ref line, lines, lineIndex);
							return true;
						}
						string className = LineClassifier.GetClassName(line);
						List<string> classTypeParameters;
						Dictionary<string, List<string>> classConstraints;
						GenericHelper.GetTypeParameters(line, out classTypeParameters, out classConstraints);
						bool isStaticClass = ConvertCSharpAndJavaCommon.IndexOfWord(line, JavaKeyword.Static, 0, false, true, false) > -1;
						MemberConverter.RegisterTypeName(className);
						string baseDeclaration;
						int baseArity;
						bool classHasImplements, isFinalClass;
						List<string> classInterfaces;
						DeclarationConverter.ConvertClassHeader(ref line, className, CodeContext.NestingPrefix(state.ClassStack.Count), out baseDeclaration, out baseArity, out classHasImplements, out isFinalClass, out classInterfaces);
						if (isSerializable)
						{
							if (classHasImplements)
							{
								line += ", Serializable";
							}
							else
							{
								line = line + " " + JavaKeyword.Implements + " Serializable";
							}
							isSerializable = false;
						}
						state.Blocks.Push(new BlockInfo(BlockType.ClassBlock, ConvertCSharpAndJavaCommon.LeadingWhitespace(line)));
						CodeContext.EnterType(className, classTypeParameters, classConstraints);
						HashSet<BaseTypeInfo> baseTypes = new HashSet<BaseTypeInfo>();
						TypeRegistry.CollectBaseTypes(CodeContext.TypeName, CodeContext.TypeParameters, baseTypes);
						string baseName, baseTypeArguments;
						GenericHelper.SplitGenericName(baseDeclaration, out baseName, out baseTypeArguments);
						KnownType baseType = TypeRegistry.FindType(baseName, baseArity);
						string baseFullName = baseType != null ? baseType.FullName : baseName;
						string baseShortName = LineHelper.StripNamespace(baseName);
						_CodeObject = new CodeObject(className, baseShortName, baseDeclaration, baseFullName, baseArity, false, isStaticClass, isFinalClass, classInterfaces, baseTypes);
						state.ClassStack.Push(_CodeObject);
						CodeContext.SetBaseType(baseName, GenericHelper.TypeParameterCount(baseTypeArguments));
						CodeContext.SetInterfaces(classInterfaces);
						// The base type's and interfaces' type arguments are recorded in the new
						// type's generic map, which later method-header conversion reads.
						if (baseName.Length > 0)
						{
							GenericsConverter.RegisterBaseType(baseName, baseTypeArguments, _CodeObject.GenericTypeMap);
						}
						if (classInterfaces != null)
						{
							GenericsConverter.RegisterInterfaces(classInterfaces, _CodeObject.GenericTypeMap);
						}
						break;

					// Java has no user value types, so a struct becomes a class with a warning.
					// Its CodeObject is marked as a struct and as final, and has no base type.
					// Serializable is added the same way as for classes.
					case LineType.StructureHeader:
						state.TypeDeclared = true;
						ConversionScope.ResetType();
						if (LineClassifier.HasUnconvertibleSyntax(line))
						{
							BlockHelper.CommentOutBlock(ref line, lines, lineIndex);
							return true;
						}
						string structName = LineClassifier.GetStructName(line);
						MemberConverter.RegisterTypeName(structName);
						List<string> structTypeParameters;
						Dictionary<string, List<string>> structConstraints;
						GenericHelper.GetTypeParameters(line, out structTypeParameters, out structConstraints);
						Warnings.Add(Warning.NoUserDefinedValueTypes);
						bool structHasImplements;
						List<string> structInterfaces;
						DeclarationConverter.ConvertStructHeader(ref line, structName, CodeContext.NestingPrefix(state.ClassStack.Count), out structHasImplements, out structInterfaces);
						if (isSerializable)
						{
							if (structHasImplements)
							{
								line += ", Serializable";
							}
							else
							{
								line = line + " " + JavaKeyword.Implements + " Serializable";
							}
							isSerializable = false;
						}
						state.Blocks.Push(new BlockInfo(BlockType.StructBlock, ConvertCSharpAndJavaCommon.LeadingWhitespace(line)));
						_CodeObject = new CodeObject(structName, "", "", "", 0, true, false, true, structInterfaces, new HashSet<BaseTypeInfo>());
						state.ClassStack.Push(_CodeObject);
						CodeContext.EnterType(structName, structTypeParameters, structConstraints);
						break;

					// Interfaces set InInterface, so later member lines take the header-only path
					// above. No CodeObject is pushed, so _CodeObject stays the enclosing type.
					case LineType.InterfaceHeader:
						state.TypeDeclared = true;
						if (LineClassifier.HasUnconvertibleSyntax(line))
						{
							BlockHelper.CommentOutBlock(ref line, lines, lineIndex);
							return true;
						}
						List<string> interfaceTypeParameters;
						Dictionary<string, List<string>> interfaceConstraints;
						GenericHelper.GetTypeParameters(line, out interfaceTypeParameters, out interfaceConstraints);
						state.InInterface = true;
						string interfaceName = LineClassifier.GetInterfaceName(line);
						MemberConverter.RegisterTypeName(interfaceName);
						List<string> baseInterfaces;
						DeclarationConverter.ConvertInterfaceHeader(ref line, interfaceName, CodeContext.NestingPrefix(state.ClassStack.Count), out baseInterfaces);
						CodeContext.EnterType(interfaceName, interfaceTypeParameters, interfaceConstraints);
						state.Blocks.Push(new BlockInfo(BlockType.InterfaceBlock, ConvertCSharpAndJavaCommon.LeadingWhitespace(line)));
						break;

					// An enum header starts fresh enum state. The [Flags] flag comes from this
					// line's attributes, and the underlying type comes from the header converter.
					// The state is cleared again when the enum's closing brace is processed.
					case LineType.EnumHeader:
						state.EnumName = LineClassifier.GetEnumName(line);
						state.InEnum = true;
						state.IsFlagsEnum = isFlags;
						state.EnumHasValues = false;
						state.EnumLastValue = "";
						state.TypeDeclared = true;
						MemberConverter.RegisterTypeName(state.EnumName);
						DeclarationConverter.ConvertEnumHeader(ref line, CodeContext.NestingPrefix(state.ClassStack.Count), state.IsFlagsEnum, out state.EnumUnderlyingType);
						state.Blocks.Push(new BlockInfo(BlockType.EnumBlock, ConvertCSharpAndJavaCommon.LeadingWhitespace(line)));
						break;

					case LineType.EventDeclaration:
						if (LineClassifier.HasUnconvertibleSyntax(line))
						{
							line = LineHelper.CommentOut(line);
							return true;
						}
						ConvertEventDeclaration(ref line);
						return true;

					case LineType.ExplicitEventHeader:
						Warnings.Add(Warning.EventCannotBeConvertedToJava);
						BlockHelper.CommentOutBlock(ref line, lines, lineIndex);
						return true;

					// A lone ";" is dropped. A fixed-size buffer field is kept unchanged with a
					// warning. Any other field is converted as a member declaration, and
					// markTransient comes from its attributes.
					case LineType.FieldDeclaration:
						if (line.Trim() == ";")
						{
							return false;
						}
						if (LineClassifier.HasUnconvertibleSyntax(line))
						{
							line = LineHelper.CommentOut(line);
							return true;
						}
						if (ConvertCSharpAndJavaCommon.IndexOfWord(line, JavaKeyword.Fixed, 0, false, true, false) > -1 && StringUtil.EndsWithChar(line.TrimEnd(';', ' '), ']'))
						{
							Warnings.Add(Warning.FixedSizeBuffers);
							return true;
						}
						StatementConverter.ConvertTypeChecks(ref line, out _);
						isDeclaration = true;
						DeclarationConverter.ConvertVariableDeclaration(ref line, true, CodeContext.CurrentTypeName(), false, IsInNonStaticNestedClass(state.ClassStack), lines, lineIndex, 0, markTransient);
						break;

					// Aliases go into the matching alias map, and the first entry for a name wins.
					// Unless usings are kept, System and Microsoft namespaces are dropped. A using
					// that is not ignored and not turned into a comment is saved for the import
					// lines written after a later package line.
					case LineType.UsingStatement:
						bool ignoreUsing, isStaticAlias;
						string usingNamespace, alias;
						DeclarationConverter.ParseUsingDirective(ref line, out ignoreUsing, out usingNamespace, out alias, out isStaticAlias);
						if (alias.Length > 0)
						{
							if (isStaticAlias)
							{
								if (!staticAliases.ContainsKey(alias))
								{
									staticAliases.Add(alias, usingNamespace);
								}
							}
							else if (!usingAliases.ContainsKey(alias))
							{
								usingAliases.Add(alias, usingNamespace);
							}
						}
						else
						{
							// Stored for the namespace look-ups, as the type replacements' short names.
							z_a1038.z_a1050(usingNamespace);
						}
						if (!ConversionSettings.KeepUsingStatements)
						{
							if (usingNamespace == "System" || StringUtil.StartsWithOrdinal(usingNamespace, "System.") || StringUtil.StartsWithOrdinal(usingNamespace, "Microsoft."))
							{
								return false;
							}
						}
						if (ignoreUsing)
						{
							return false;
						}
						if (StringUtil.StartsWithOrdinal(line.TrimStart(), "//"))
						{
							return true;
						}
						state.UsingImports.Add(line.TrimStart());
						return true;

					// A namespace line is never written itself. The first namespace in a file,
					// seen before any type, is pushed onto Namespaces, and these names form the
					// package name at the end of the pass. A later namespace with its own members,
					// not only nested namespaces, gets a new package line with its imports. In
					// snippets, if that option is on, a warning that it belongs in a separate file
					// comes first.
					case LineType.NamespaceStatement:
						string declaredNamespace = LineClassifier.GetNamespaceName(line);
						CodeContext.EnterNamespace(declaredNamespace);
						Java_Target.TargetSnippets.AddPackageName(declaredNamespace);
						if (state.TypeDeclared)
						{
							int braceLine = LineHelper.NextCodeLine(lines, lineIndex + 1);
							if (braceLine > -1 && lines[braceLine].Trim() == "{")
							{
								int firstMemberLine = LineHelper.NextCodeLine(lines, braceLine + 1);
								if (firstMemberLine > -1 && !StringUtil.StartsWithOrdinal(lines[firstMemberLine].TrimStart(), JavaKeyword.Namespace + " "))
								{
									if (!StringUtil.EndsWithOrdinal(output.ToString(), ConvertCSharpAndJavaCommon.Newline))
									{
										output.Append(ConvertCSharpAndJavaCommon.Newline);
									}
									if (CodeContext.IsSnippet && JavaTargetOptions.WarnSeparatePackages)
									{
										Warnings.Add(Warning.FollowingPackageShouldBeSavedToSeparateFile);
										Warnings.Flush(output);
									}
									output.Append(ConvertCSharpAndJavaCommon.Newline + "package " + CodeContext.Namespace + ";" + ConvertCSharpAndJavaCommon.Newline);
									WriteNamespaceImports(output);
									WriteUsingImports(output, state);
								}
							}
						}
						else
						{
							WriteNamespaceImports(output);
							state.Namespaces.Push(declaredNamespace);
						}
						state.Blocks.Push(new BlockInfo(BlockType.NamespaceBlock, ConvertCSharpAndJavaCommon.LeadingWhitespace(line)));
						return false;
				}
			}

			// sizeof(T) calls are replaced by the size that TypeHelper gives for T. Any sizeof
			// that remains afterwards raises a warning. PrepareLine and RestoreLine wrap this
			// step.
			if (lineType == LineType.Other || lineType == LineType.FieldDeclaration)
			{
				MemberAccessConverter.PrepareLine(ref line);
				int sizeOfIndex = -1;
				while ((sizeOfIndex = ConvertCSharpAndJavaCommon.IndexOfWord(line, "sizeof(", sizeOfIndex + 1, false, true, false)) > -1)
				{
					int openParen = line.IndexOf('(', sizeOfIndex);
					int closeParen = BracketHelper.FindClosing(line, openParen, BracketType.Round);
					string sizeOfType = BracketHelper.Between(line, openParen, closeParen).Trim();
					MemberConverter.ReplaceSizeOf(ref line, sizeOfType, TypeHelper.SizeOf(sizeOfType), sizeOfIndex, closeParen);
				}
				if (ConvertCSharpAndJavaCommon.IndexOfWord(line, "sizeof", 0, false, true, false) > -1)
				{
					Warnings.Add(Warning.NoEquivalentToSizeOf);
				}
				MemberAccessConverter.RestoreLine(ref line);
			}

			// Statement conversion. The first matching branch below handles declarations,
			// control-flow headers, return, catch, switch, case, default, lock, using or local
			// functions, and the shared statement steps follow.
			if (lineType == LineType.Other)
			{
				LineClassifier.ConvertStatementKeywords(ref line);
				LocalVariableTracker.ConvertDeclarations(ref line, CodeContext.CurrentTypeName(), isDeclaration);
				StatementConverter.ConvertTypeChecks(ref line, out _);
				bool isTupleDeclaration = false;
				// Tuple local declarations are left unconverted with a warning. Other locals are
				// converted with the current block depth as their scope.
				if (state.InMethodBody && LineHelper.IsLocalDeclaration(line, out isTupleDeclaration))
				{
					isDeclaration = true;
					if (isTupleDeclaration)
					{
						Warnings.Add(Warning.TupleVariable);
						return true;
					}
					DeclarationConverter.ConvertVariableDeclaration(ref line, false, "", false, false, lines, lineIndex, state.Blocks.Count, false);
				}
				else if (BlockHelper.IsIf(line))
				{
					state.InMethodBody = true;
					BlockHelper.AddMissingBraces(lines, lineIndex);
					state.Blocks.Push(new BlockInfo(BlockType.IfBlock, ConvertCSharpAndJavaCommon.LeadingWhitespace(line)));
				}
				else if (BlockHelper.IsElseIf(line))
				{
					state.InMethodBody = true;
					BlockHelper.AddMissingBraces(lines, lineIndex);
					state.Blocks.Push(new BlockInfo(BlockType.ElseIfBlock, ConvertCSharpAndJavaCommon.LeadingWhitespace(line)));
				}
				else if (BlockHelper.IsFor(line))
				{
					state.InMethodBody = true;
					BlockHelper.AddMissingBraces(lines, lineIndex);
					DeclarationConverter.ConvertForLoop(ref line, state.Blocks.Count);
					LineHelper.ConvertForHeader(ref line, lines, lineIndex);
					state.Blocks.Push(new BlockInfo(BlockType.ForBlock, ConvertCSharpAndJavaCommon.LeadingWhitespace(line)));
				}
				else if (StringUtil.StartsWithOrdinal(line.TrimStart(), JavaKeyword.For + JavaKeyword.Each + " (") || StringUtil.StartsWithOrdinal(line.TrimStart(), JavaKeyword.For + JavaKeyword.Each + "("))
				{
					state.InMethodBody = true;
					BlockHelper.AddMissingBraces(lines, lineIndex);
					BlockInfo forEachBlock = new BlockInfo(BlockType.ForEachBlock, ConvertCSharpAndJavaCommon.LeadingWhitespace(line));
					DeclarationConverter.ConvertForEach(ref line, lines, lineIndex, out state.PendingForEachDeclaration, state.Blocks.Count);
					state.Blocks.Push(forEachBlock);
				}
				else if (BlockHelper.IsWhile(line, state.Blocks, out bool isWhileLoop, out bool isDoWhileEnd))
				{
					state.InMethodBody = true;
					if (isWhileLoop)
					{
						if (StringUtil.EndsWithChar(line, ';'))
						{
							lines.Insert(lineIndex + 1, ConvertCSharpAndJavaCommon.LeadingWhitespace(lines[lineIndex]) + ConversionHelper.Indent + ";");
							line = line.TrimEnd(';');
						}
						BlockHelper.AddMissingBraces(lines, lineIndex);
						state.Blocks.Push(new BlockInfo(BlockType.WhileBlock, ConvertCSharpAndJavaCommon.LeadingWhitespace(line)));
						LineHelper.ConvertWhileHeader(ref line, lines, lineIndex);
					}
					else if (isDoWhileEnd && state.Blocks.Count > 0 && state.Blocks.Peek().Type == BlockType.DoWhileBlock)
					{
						closeBlocks = true;
					}
				}
				else if (ConvertCSharpAndJavaCommon.StartsWithWord(line.TrimStart(), JavaKeyword.Return, false, true))
				{
					if (state.ReturnConverter != null)
					{
						int returnIndex = StringUtil.IndexOfOrdinal(line, JavaKeyword.Return);
						if (returnIndex > -1)
						{
							string returnValue = line.Substring(returnIndex + JavaKeyword.Return.Length).TrimStart().TrimEnd(';', ' ');
							if (state.ReturnConverter.ConvertReturnValue(ref returnValue, "", false, false))
							{
								line = ConvertCSharpAndJavaCommon.LeadingWhitespace(line) + JavaKeyword.Return + " " + returnValue + ";";
							}
						}
					}
				}
				else if (ConvertCSharpAndJavaCommon.StartsWithWord(line.TrimStart(), JavaKeyword.Catch, false, true))
				{
					DeclarationConverter.ConvertCatch(ref line, ref catchCounter, state.Blocks.Count, lines, lineIndex);
					state.Blocks.Push(new BlockInfo(BlockType.CatchBlock, ConvertCSharpAndJavaCommon.LeadingWhitespace(line)));
				}
				else if (ConvertCSharpAndJavaCommon.StartsWithWord(line.TrimStart(), JavaKeyword.Case, false, true))
				{
					state.InMethodBody = true;
					StatementConverter.ConvertCaseLabel(ref line);
					MemberConverter.ConvertCaseExpression(ref line);
					string enumType = state.Blocks.Peek().SwitchEnumType;
					if (enumType.Length > 0)
					{
						ConvertCSharpAndJavaCommon.ReplaceWord(ref line, enumType + ".", "", true, false, true);
						int dotIndex = -1;
						while ((dotIndex = enumType.IndexOf('.', dotIndex + 1)) > -1)
						{
							string partialEnumName = enumType.Substring(dotIndex + 1);
							ConvertCSharpAndJavaCommon.ReplaceWord(ref line, partialEnumName + ".", "", true, false, true);
						}
						int caseIndex = StringUtil.IndexOfOrdinal(line, JavaKeyword.Case);
						string caseValue = line.Substring(caseIndex + JavaKeyword.Case.Length).Trim().TrimEnd(':', ' ');
						List<string> caseValues = LocalVariableTracker.GetEnumCaseValues(enumType, caseValue);
						if (caseValues == null)
						{
							return true;
						}
						string caseIndent = ConvertCSharpAndJavaCommon.LeadingWhitespace(line);
						foreach (string value in caseValues)
						{
							output.Append(ConvertCSharpAndJavaCommon.Newline + caseIndent + JavaKeyword.Case + " " + value + ":");
						}
						return true;
					}
					// In a switch rewritten as if/else, the first case opens "if (expr == v1", and
					// a later case first writes "}" and opens "else if". Following case lines are
					// OR-ed in and marked "ignore". For example, case "a": followed by case "b":
					// becomes if (s == "a" || s == "b"). reopenBlock makes the loop write the "{".
					// A brace pair that wrapped the case body is marked "ignore".
					if (state.Blocks.Peek().IsSwitchAsIf)
					{
						Warnings.ClearPending();
						BlockInfo switchBlock = state.Blocks.Peek();
						string conditionKeyword;
						if (switchBlock.IsFirstCase)
						{
							conditionKeyword = JavaKeyword.If;
							switchBlock.IsFirstCase = false;
						}
						else
						{
							output.Append(ConvertCSharpAndJavaCommon.Newline + switchBlock.Indent + "}");
							conditionKeyword = JavaKeyword.ElseIf;
						}
						int caseKeywordIndex = StringUtil.IndexOfOrdinal(line, JavaKeyword.Case);
						string firstValue = line.Substring(caseKeywordIndex + JavaKeyword.Case.Length).Trim().TrimEnd(':', ' ');
						line = switchBlock.Indent + conditionKeyword + " (" + switchBlock.SwitchExpression + " == " + firstValue;
						int nextLine = lineIndex;
						bool foundCase;
						do
						{
							nextLine = LineHelper.NextCodeLine(lines, nextLine + 1);
							foundCase = nextLine > -1 && ConvertCSharpAndJavaCommon.StartsWithWord(lines[nextLine].Trim(), JavaKeyword.Case, false, true);
							if (foundCase)
							{
								int nextCaseIndex = StringUtil.IndexOfOrdinal(lines[nextLine], JavaKeyword.Case);
								string nextValue = lines[nextLine].Substring(nextCaseIndex + JavaKeyword.Case.Length).Trim();
								LineHelper.ExtractComment(ref nextValue, out _);
								nextValue = nextValue.TrimEnd(':', ' ');
								line = line + " || " + switchBlock.SwitchExpression + " == " + nextValue;
								lines[nextLine] = "ignore";
							}
						} while (foundCase);
						line += ")";
						reopenBlock = true;
						int caseBraceLine = LineHelper.NextCodeLine(lines, lineIndex + 1);
						if (caseBraceLine > -1 && lines[caseBraceLine].Trim() == "{")
						{
							int caseCloseLine = BlockHelper.FindClosingBrace(lines, caseBraceLine);
							if (caseCloseLine > -1)
							{
								lines[caseBraceLine] = "ignore";
								lines[caseCloseLine] = "ignore";
							}
						}
					}
				}
				else if (ConvertCSharpAndJavaCommon.StartsWithWord(line.TrimStart(), JavaKeyword.Switch, false, true))
				{
					state.InMethodBody = true;
					BlockInfo switchBlock = new BlockInfo(BlockType.SwitchBlock, ConvertCSharpAndJavaCommon.LeadingWhitespace(line));
					state.Blocks.Push(switchBlock);
					int openParen = line.IndexOf('(');
					string switchExpression = BracketHelper.Between(line, openParen, BracketType.Round).Trim();
					bool isStringSwitch = TypeHelper.IsStringType(switchExpression);
					bool needsTempVariable = isStringSwitch && !LocalVariableTracker.IsSimpleVariable(switchExpression);
					string expressionType, expressionTypeArguments, expressionTypeSuffix;
					if (!isStringSwitch && TypeHelper.TryParseType(switchExpression, true, out expressionType, out expressionTypeArguments, out expressionTypeSuffix, false))
					{
						if (expressionType == "Nullable" && expressionTypeArguments.Length > 0)
						{
							string nullableType = BracketHelper.Between(expressionTypeArguments, 0, BracketType.Angle).Trim();
							if (TypeNames.IsEnum(nullableType))
							{
								switchBlock.SwitchEnumType = nullableType;
							}
						}
						else if (TypeNames.IsEnum(expressionType) && !SourceScanner.IsDelegate(expressionType))
						{
							switchBlock.SwitchEnumType = expressionType;
						}
					}
					if (!JavaTargetOptions.KeepStringSwitch && (isStringSwitch || LineHelper.FindLineStartingWith(lines, JavaKeyword.Case + " \"", lineIndex + 1, 2, false, true, out _)))
					{
						switchBlock.IsSwitchAsIf = true;
						string switchIndent = ConvertCSharpAndJavaCommon.LeadingWhitespace(lines[lineIndex]);
						// A switch expression that is not a simple variable is evaluated once into
						// a temp variable. The temp declaration is inserted right after the switch
						// line, so it is converted next and comes before the first if.
						if (needsTempVariable)
						{
							string tempVariable = ConversionHelper.SwitchTempVariable;
							insertIndex++;
							lines.Insert(insertIndex, switchIndent + "string " + tempVariable + " = " + switchExpression + ";");
							switchBlock.SwitchExpression = tempVariable;
						}
						else
						{
							switchBlock.SwitchExpression = switchExpression;
						}
						switchBlock.IsFirstCase = true;
						Warnings.Add(Warning.SwitchConvertedToIfElse);
						line = LineHelper.CommentOut(Warnings.OriginalLine);
						// The switch line is commented out. The body lines are shifted from the
						// first case's indent back to the switch's indent, since the cases become
						// the outermost statements. The switch's own "{" is marked "ignore", and
						// the block is set to wait for its closing brace.
						int openBraceLine;
						if (!BlockHelper.FindLine(lines, "{", lineIndex + 1, true, false, out openBraceLine, "", false))
						{
							return true;
						}
						int closeBraceLine = BlockHelper.FindClosingBrace(lines, openBraceLine);
						int firstCaseLine;
						if (closeBraceLine > -1 && BlockHelper.FindLine(lines, "case ", openBraceLine, false, true, out firstCaseLine, "", false))
						{
							string firstCaseIndent = ConvertCSharpAndJavaCommon.LeadingWhitespace(lines[firstCaseLine]);
							if (firstCaseIndent.Length > switchIndent.Length)
							{
								for (int bodyIndex = openBraceLine + 1; bodyIndex < closeBraceLine; bodyIndex++)
								{
									string bodyLine = lines[bodyIndex];
									ConvertCSharpAndJavaCommon.ReplaceIndent(ref bodyLine, firstCaseIndent, switchIndent);
									lines[bodyIndex] = bodyLine;
								}
							}
						}
						lines[openBraceLine] = "ignore";
						switchBlock.BraceState = BraceState.WaitingForClosingBrace;
						return true;
					}
				}
				else if (StringUtil.RemoveWhitespace(line) == JavaKeyword.Default + ":")
				{
					state.InMethodBody = true;
					if (state.Blocks.Peek().IsSwitchAsIf)
					{
						BlockInfo switchBlock = state.Blocks.Peek();
						if (switchBlock.IsFirstCase)
						{
							line = switchBlock.Indent + "{";
							return true;
						}
						output.Append(ConvertCSharpAndJavaCommon.Newline + switchBlock.Indent + "}");
						line = switchBlock.Indent + JavaKeyword.Else;
						reopenBlock = true;
					}
				}
				else if (ConvertCSharpAndJavaCommon.StartsWithWord(line.TrimStart(), JavaKeyword.Lock, false, true))
				{
					state.InMethodBody = true;
					BlockHelper.AddMissingBraces(lines, lineIndex);
					DeclarationConverter.ConvertLock(ref line);
					state.Blocks.Push(new BlockInfo(BlockType.LockBlock, ConvertCSharpAndJavaCommon.LeadingWhitespace(line)));
				}
				else if (ConvertCSharpAndJavaCommon.StartsWithWord(line.TrimStart(), JavaKeyword.Using, false, true))
				{
					state.InMethodBody = true;
					BlockHelper.AddMissingBraces(lines, lineIndex);
					bool usingHasBody = BlockHelper.HasBody(line, lines, lineIndex);
					if (StringUtil.RemoveWhitespace(line) == "using(null)")
					{
						if (usingHasBody)
						{
							int usingBraceLine = LineHelper.NextCodeLine(lines, lineIndex + 1);
							int usingCloseLine = BlockHelper.FindClosingBrace(lines, usingBraceLine);
							if (usingCloseLine > -1)
							{
								lines[usingBraceLine] = "ignore";
								lines[usingCloseLine] = "ignore";
							}
						}
						return false;
					}
					string resourceDeclaration, closingCode;
					DeclarationConverter.ConvertUsingBlock(ref line, usingHasBody, JavaTargetOptions.UseTryWithResources, out resourceDeclaration, out closingCode);
					BlockInfo usingBlock = new BlockInfo(BlockType.UsingBlock, ConvertCSharpAndJavaCommon.LeadingWhitespace(line));
					if (JavaTargetOptions.UseTryWithResources)
					{
						state.Blocks.Push(usingBlock);
						output.Append(ConvertCSharpAndJavaCommon.Newline + line);
					}
					else
					{
						usingBlock.ClosingCode = closingCode;
						Warnings.Flush(output);
						if (resourceDeclaration.Length > 0)
						{
							output.Append(resourceDeclaration);
						}
						state.Blocks.Push(usingBlock);
					}
					return false;
				}
				else if (state.Blocks.Count > 0 && state.Blocks.Peek().Type != BlockType.UnknownBlock && BlockHelper.HasBody(line, lines, lineIndex) && LineClassifier.IsMethodDeclaration(line, ""))
				{
					Warnings.Add(Warning.LocalFunction);
					BlockHelper.CommentOutBlock(ref line, lines, lineIndex);
					return true;
				}

				if (LineClassifier.IsUnsupportedStatement(line))
				{
					return true;
				}
				// When the current type has a base class, references to base members in the line
				// are converted against that base class name.
				if (state.ClassStack.Count > 0)
				{
					string baseClassName = state.ClassStack.Peek().BaseClassName;
					if (baseClassName.Length > 0)
					{
						BaseReferenceConverter.Convert(ref line, baseClassName);
					}
				}
				WarnIfLinq(line);
				// A "goto case X;" directly followed by "case X:" is dropped, because falling
				// through reaches the same label. Here the target "case X" equals the next line
				// with its ":" trimmed. Any other goto keeps a warning.
				if (ConvertCSharpAndJavaCommon.IndexOfWord(line, JavaKeyword.Goto, 0, false, false, false) > -1)
				{
					if (state.Blocks != null && state.Blocks.Peek().Type == BlockType.SwitchBlock)
					{
						string gotoTarget = line.Trim().Substring(JavaKeyword.Goto.Length).Trim().TrimEnd(';', ' ');
						int nextCodeLine = LineHelper.NextCodeLine(lines, lineIndex + 1);
						if (nextCodeLine > -1)
						{
							string nextCode = lines[nextCodeLine].Trim();
							if (ConvertCSharpAndJavaCommon.StartsWithWord(nextCode, JavaKeyword.Case, false, true) && gotoTarget == nextCode.TrimEnd(':', ' '))
							{
								return false;
							}
						}
					}
					Warnings.Add(Warning.NoGoto);
				}
				CSharpToJavaContext.ReplaceStaticMembers(ref line, null, 0);
				LocalVariableTracker.ConvertVariableUsage(ref line, lineType, state, lines, lineIndex, state.Options, output);
				// The variable-usage conversion can replace the whole line with "ignore", and such
				// a line is written as it is.
				if (line == "ignore")
				{
					return true;
				}
				// Event subscriptions and unsubscriptions are left unconverted with a warning.
				// Inside InitializeComponent, subscriptions are classified differently.
				if (LineClassifier.IsEventSubscription(line, state.IsInitializeComponent) || LineClassifier.IsEventUnsubscription(line))
				{
					Warnings.Add(Warning.EventWireups);
					return true;
				}
				MemberConverter.ConvertOutArguments(ref line, refParameters);
				bool statementWritten;
				// The statement and multi-line initializer converters may write the finished text
				// themselves. When they do, the line is skipped.
				ConversionHelper.ConvertStatement(ref line, lines, lineIndex, output, out statementWritten);
				if (statementWritten)
				{
					return false;
				}
				DeclarationConverter.ConvertMultiLineInitializer(ref line, lines, ref insertIndex, output, out statementWritten);
				if (statementWritten)
				{
					return false;
				}
			}

			if (lineType == LineType.Other || lineType == LineType.FieldDeclaration || lineType == LineType.AbstractMethodHeader || lineType == LineType.MethodHeader || lineType == LineType.DelegateDeclaration)
			{
				ImportTracker.ConvertTypeReferences(ref line, isDeclaration);
			}
			if (lineType == LineType.Other || lineType == LineType.FieldDeclaration)
			{
				// Snippets track assignments, declarations and calls across their lines, which
				// snippet conversion uses to resolve names without a full file scan.
				if (CodeContext.IsSnippet)
				{
					ConversionHelper.TrackAssignments(line);
					ConversionHelper.TrackDeclarations(line);
					if (lineType == LineType.Other)
					{
						ConversionHelper.TrackInvocations(line);
					}
				}
				LineClassifier.TrackStatement(line);
				DeclarationConverter.ConvertCasts(ref line);
				ExpressionConverter.ConvertMethodCalls(ref line, state.Imports);
			}
			DeclarationConverter.ConvertDeclaredTypes(ref line);
			ExpressionConverter.ConvertOperators(ref line);

			if (lineType == LineType.Other || lineType == LineType.FieldDeclaration)
			{
				MemberConverter.ConvertTypeOf(ref line);
				MemberConverter.ConvertIsOperator(ref line);
				if (JavaTargetOptions.ConvertNullable)
				{
					MemberConverter.ConvertNullableValues(ref line);
				}
				// A single-argument default(T) is replaced by the Java default value for T. For
				// example, "x = default(int);" gets the value that DefaultValueFor returns for
				// "int". A call with several comma-separated arguments, or an empty one, is left
				// unchanged.
				int defaultIndex = -1;
				while ((defaultIndex = ConvertCSharpAndJavaCommon.IndexOfWord(line, JavaKeyword.Default + "(", defaultIndex + 1, false, true, false)) > -1)
				{
					int openParen = line.IndexOf('(', defaultIndex);
					int closeParen = BracketHelper.FindClosing(line, openParen, BracketType.Round);
					string defaultType = BracketHelper.Between(line, openParen, BracketType.Round).Trim();
					if (defaultType.Length > 0 && ConvertCSharpAndJavaCommon.SplitOutsideBrackets(defaultType, ',').Length == 1)
					{
						string defaultValue = MemberConverter.DefaultValueFor(defaultType, "", false);
						ConvertCSharpAndJavaCommon.ReplaceRange(ref line, defaultIndex, 1 + closeParen - defaultIndex, defaultValue);
					}
				}
				PropertyConverter.ConvertPropertyAccess(ref line, lineType);
				// When the do-while end was converted here, the block close requested earlier is
				// cancelled.
				if (StatementConverter.ConvertDoWhileEnd(ref line, lines, lineIndex, ref insertIndex, isDeclaration))
				{
					closeBlocks = false;
				}
				string currentClassName, currentBaseDeclaration, currentBaseFullName;
				if (_CodeObject != null)
				{
					currentClassName = _CodeObject.Name;
					currentBaseDeclaration = _CodeObject.BaseDeclaration;
					currentBaseFullName = _CodeObject.BaseFullName;
				}
				else
				{
					currentClassName = "";
					currentBaseDeclaration = "";
					currentBaseFullName = "";
				}
				// Increment, decrement and base-member conversions may write the line, or the
				// lines they split it into, directly. A true handled flag then skips the line.
				bool handled;
				LocalVariableTracker.ConvertIncrements(ref line, output, CodeContext.CurrentTypeName(), false, lines, lineIndex, ref insertIndex, isDeclaration, tempVariableCounters, out handled, state);
				if (handled)
				{
					return false;
				}
				LocalVariableTracker.ConvertDecrements(ref line, output, CodeContext.CurrentTypeName(), false, lines, lineIndex, ref insertIndex, isDeclaration, tempVariableCounters, out handled, state);
				if (handled)
				{
					return false;
				}
				LocalVariableTracker.ConvertBaseMembers(ref line, output, currentBaseDeclaration, currentBaseFullName, CodeContext.CurrentTypeName(), false, lines, lineIndex, ref insertIndex, isDeclaration, tempVariableCounters, out handled, state);
				if (handled)
				{
					return false;
				}
				DeclarationConverter.ConvertNewExpressions(ref line);
				DeclarationConverter.ConvertArrayCreation(ref line);
				if (ConvertCSharpAndJavaCommon.IndexOfWord(line, "stackalloc", 0, false, true, false) > -1)
				{
					Warnings.Add(Warning.StackAlloc);
				}
				// Each type parameter of the current type is qualified in the line, unless a local
				// variable has the same name. The qualifier is then removed again inside plain
				// angle brackets such as "<T>". Every remaining qualifier is expanded with the
				// parameter's constraint.
				if (_CodeObject != null && _CodeObject.TypeParameters != null)
				{
					foreach (TypeParameter typeParameter in _CodeObject.TypeParameters)
					{
						if (!LocalVariableTracker.IsLocalVariable(typeParameter.Name))
						{
							ConvertCSharpAndJavaCommon.ReplaceWord(ref line, typeParameter.Name, JavaKeyword.GenericQualifier + "." + typeParameter.Name, true, false, true);
							ConvertCSharpAndJavaCommon.ReplaceText(ref line, "<" + JavaKeyword.GenericQualifier + "." + typeParameter.Name + ">", "<" + typeParameter.Name + ">", true, false, true);
						}
						int qualifierIndex = -1;
						while ((qualifierIndex = ConvertCSharpAndJavaCommon.IndexOfWord(line, JavaKeyword.GenericQualifier, qualifierIndex + 1, false, true, false)) > -1)
						{
							TypeParameterConverter.Qualify(ref line, qualifierIndex + JavaKeyword.GenericQualifier.Length, typeParameter.Constraint, JavaKeyword.GenericPrefix + typeParameter.Name, JavaKeyword.GenericSuffix + typeParameter.Name);
						}
					}
				}
				bool skipAssignmentConversion;
				// Conditional access (?.) conversion may report that the assignment conversions
				// must not run on the rewritten line.
				StatementConverter.ConvertConditionalAccess(ref line, out skipAssignmentConversion);
				if (!skipAssignmentConversion)
				{
					MemberAccessConverter.Indexers.ConvertAssignments(ref line, output, lines, ref insertIndex, isDeclaration, currentClassName, tempVariableCounters, state);
					MemberAccessConverter.Properties.ConvertAssignments(ref line, output, lines, ref insertIndex, isDeclaration, currentClassName, tempVariableCounters, state);
				}
				MemberAccessConverter.Indexers.ConvertCompoundAssignments(ref line, isDeclaration, currentClassName, output, lines, ref insertIndex);
				MemberAccessConverter.Indexers.ConvertIncrements(ref line, isDeclaration, currentClassName, output, lines, ref insertIndex, state);
				MemberAccessConverter.Indexers.ConvertReads(ref line, isDeclaration, currentClassName, output, lines, ref insertIndex);
				MemberAccessConverter.Properties.ConvertCompoundAssignments(ref line, isDeclaration, currentClassName, output, lines, ref insertIndex);
				MemberAccessConverter.Properties.ConvertIncrements(ref line, isDeclaration, currentClassName, output, lines, ref insertIndex, state);
				MemberAccessConverter.Properties.ConvertReads(ref line, isDeclaration, currentClassName, output, lines, ref insertIndex);
				// Assignments, compound assignments, property setters and statement assignments
				// are tried in this order. The first one that writes the line itself ends the
				// line.
				LocalVariableTracker.ConvertAssignments(ref line, false, state.Options, output, lines, lineIndex, ref insertIndex, isDeclaration, out handled, tempVariableCounters, state);
				if (handled)
				{
					return false;
				}
				LocalVariableTracker.ConvertCompoundAssignments(ref line, false, state.Options, output, lines, lineIndex, ref insertIndex, isDeclaration, out handled, tempVariableCounters, state);
				if (handled)
				{
					return false;
				}
				LocalVariableTracker.ConvertPropertySetters(ref line, false, state.Options, output, lines, lineIndex, ref insertIndex, isDeclaration, out handled, tempVariableCounters, state);
				if (handled)
				{
					return false;
				}
				if (lineType == LineType.Other)
				{
					LocalVariableTracker.ConvertStatementAssignments(ref line, false, state.Options, output, lines, lineIndex, ref insertIndex, isDeclaration, out handled, tempVariableCounters, state);
					if (handled)
					{
						return false;
					}
				}
				MemberConverter.ConvertRefArguments(ref line, refParameters);
				PropertyConverter.ConvertIndexerAccess(ref line);
				// An index applied to a call result, as in "x.Items()[i]", becomes
				// "x.Items().getItem(i)" when the identifier is an indexed variable or a known
				// indexer or property member. The closing "]" is replaced first, because replacing
				// "[" with the longer ".getItem(" would shift the closing bracket's index.
				int indexerIndex = -1;
				while ((indexerIndex = ConvertCSharpAndJavaCommon.IndexOfCode(line, ")[", indexerIndex + 1, false, true, false)) > -1)
				{
					string identifier = LineHelper.IdentifierBefore(line, indexerIndex + 1, IdentifierOptions.None);
					if (identifier.Length > 0)
					{
						if (LocalVariableTracker.IsIndexedVariable(identifier) || MemberAccessConverter.Indexers.IsMember(identifier) || ConversionOptions.ConvertPropertiesToMethods && MemberAccessConverter.Properties.IsMember(identifier))
						{
							int closeBracket = BracketHelper.FindClosing(line, indexerIndex + 1, BracketType.Square);
							if (closeBracket > -1)
							{
								ConvertCSharpAndJavaCommon.ReplaceRange(ref line, closeBracket, 1, ")");
								ConvertCSharpAndJavaCommon.ReplaceRange(ref line, indexerIndex + 1, 1, ".getItem(");
							}
						}
					}
				}
				PropertyConverter.ConvertPropertyAssignments(ref line, state, output, lines, lineIndex);
			}
			// "out T v" arguments are split into a declaration and "out v" while the "out" is
			// still there (FinishLine drops it), before the out and ref arguments are converted.
			if (lineType == LineType.Other)
			{
				StatementConverter.ConvertStatementExpression(ref line, output, lines, lineIndex, state);
			}
			DeclarationConverter.ConvertMemberReferences(ref line, state, output, lines, ref insertIndex, tempVariableCounters);
			FinishLine();
			return true;
		}

		// Drives ConvertLine over every line, including lines inserted while converting. Writing
		// happens in this order: attribute warning, pending warnings, @Deprecated, the line
		// itself, its trailing comment, then any reopened brace or pending foreach declaration,
		// and finally the block closings.
		while (lineIndex < lines.Count - 1)
		{
			if (!AppUI.IsCommandLine && App.CancelRequested)
			{
				return "";
			}
			if (!isNested)
			{
				Warnings.StartLine();
			}
			trailingComment = "";
			hasAttributes = false;
			attributes = "";
			isObsolete = false;
			isSerializable = false;
			markTransient = false;
			isFlags = false;
			isDeclaration = false;
			isStaticConstructor = false;
			reopenBlock = false;
			try
			{
				// insertIndex restarts at the current line, so lines inserted for this line come
				// right after it.
				lineIndex++;
				insertIndex = lineIndex;
				line = lines[lineIndex].TrimEnd('\r');
				if (line == "ignore")
				{
					continue;
				}
				ConversionTiming.LineStarted(line, "MainPass", fileName, isNested);
				if (!isNested || trackIndent)
				{
					ConvertCSharpAndJavaCommon.CurrentIndent = ConvertCSharpAndJavaCommon.LeadingWhitespace(line);
				}
				// When the code carries extra indent levels, each line that starts with an indent
				// unit loses that many units. For example, with one extra level and a four-space
				// indent, "        x();" becomes "    x();". If an unindented line, other than a
				// brace, comes before any line has been stripped, stripping stops for the rest of
				// the pass. Preprocessor lines are left alone.
				if (!indentRemovalStopped && !isNested && CodeContext.ExtraIndentLevels > 0 && line.Trim().Length > 0 && !StringUtil.StartsWithChar(line.TrimStart(), '#'))
				{
					if (StringUtil.StartsWithOrdinal(line, ConversionHelper.Indent))
					{
						ConvertCSharpAndJavaCommon.RemoveIndent(ref line, CodeContext.ExtraIndentLevels * ConversionHelper.Indent.Length);
						indentRemoved = true;
					}
					else if (!indentRemoved && !StringUtil.StartsWithChar(line.TrimStart(), '{') && !StringUtil.StartsWithChar(line.TrimStart(), '}'))
					{
						indentRemovalStopped = true;
					}
				}

				if (!ConvertLine())
				{
					continue;
				}

				if (hasAttributes && attributes.Length > 0)
				{
					Warnings.Add(Warning.Attributes);
				}
				if (!isNested)
				{
					Warnings.Flush(output);
				}
				if (hasAttributes && isObsolete)
				{
					output.Append(ConvertCSharpAndJavaCommon.Newline + ConvertCSharpAndJavaCommon.LeadingWhitespace(line) + "@Deprecated");
					isObsolete = false;
				}
				// ObjectInitializerConverter gets the first chance to write the line. Otherwise
				// the line is appended, with no leading newline for the very first output.
				if (!ObjectInitializerConverter.TryWrite(ref line, output, state))
				{
					if (output.Length == 0)
					{
						output.Append(line);
					}
					else
					{
						output.Append(ConvertCSharpAndJavaCommon.Newline + line);
					}
				}
				if (trailingComment.Length > 0)
				{
					output.Append(" //" + trailingComment);
				}
				// reopenBlock is set by the switch-to-if rewrite, which needs a "{" after the
				// generated if, else if or else. The brace takes the indent of the block on top of
				// the stack.
				if (reopenBlock)
				{
					if (state.Blocks.Count > 0)
					{
						output.Append(ConvertCSharpAndJavaCommon.Newline + state.Blocks.Peek().Indent + "{");
					}
				}
				else if (StringUtil.StartsWithChar(line.TrimStart(), '{') && state.PendingForEachDeclaration.Length > 0)
				{
					output.Append(ConvertCSharpAndJavaCommon.Newline + state.PendingForEachDeclaration);
					state.PendingForEachDeclaration = "";
				}
				// Closes the do-while block after its "while (...);" line is written. The closings
				// are written in the order CloseBlock queued them.
				if (closeBlocks && state.Blocks.Count > 0)
				{
					Queue<BlockClosing> closings = new Queue<BlockClosing>();
					bool closedClass, closedStruct;
					BlockInfo.CloseBlock(state.Blocks, lines, lineIndex, false, closings, out closedClass, out closedStruct, out _, out _, out _, out _, ref state.InEnum, ref state.InInterface);
					while (closings.Count > 0)
					{
						closings.Dequeue().WriteTo(output);
					}
					if (closedClass || closedStruct)
					{
						ConversionScope.ResetType();
					}
				}
			}
			catch (Exception ex)
			{
				Warnings.MainPassError(output, isNested, ex);
			}
		}

		// Imports are gathered only for a top-level pass whose usings are not kept. Non-empty
		// imports are followed by a blank line.
		string importStatements;
		if (isNested || ConversionSettings.KeepUsingStatements)
		{
			importStatements = "";
		}
		else
		{
			importStatements = state.Imports.GetImportStatements(output);
			if (importStatements.Length > 0)
			{
				importStatements = importStatements + ConvertCSharpAndJavaCommon.Newline + ConvertCSharpAndJavaCommon.Newline;
			}
		}
		if (ConversionSettings.ConvertAssemblyInfo && assemblyConstants.Count > 0)
		{
			output.Append(ConvertCSharpAndJavaCommon.Newline + ConvertCSharpAndJavaCommon.Newline + "public final class AssemblyInfo");
			output.Append(ConvertCSharpAndJavaCommon.Newline + "{");
			foreach (string constant in assemblyConstants)
			{
				output.Append(ConvertCSharpAndJavaCommon.Newline + ConversionHelper.Indent + constant);
			}
			output.Append(ConvertCSharpAndJavaCommon.Newline + "}");
			output.Append(ConvertCSharpAndJavaCommon.Newline);
		}

		// The package name is built from the namespaces pushed before the first type, popped
		// innermost first and prefixed outward. For example, pushes of "A" then "B" give "B" and
		// then "A.B". With no namespace, the default package option is used when it is set.
		string packageName = "";
		if (!isNested)
		{
			_CodeObject = null;
			if (state.Namespaces.Count > 0)
			{
				while (state.Namespaces.Count > 0)
				{
					if (packageName.Length == 0)
					{
						packageName = state.Namespaces.Pop();
					}
					else
					{
						packageName = state.Namespaces.Pop() + "." + packageName;
					}
				}
			}
			else if (JavaTargetOptions.DefaultPackage.Length > 0)
			{
				packageName = JavaTargetOptions.DefaultPackage;
			}
		}
		ConversionTiming.Record(fileName.Length > 0 ? fileName : "snippet", Environment.TickCount - startTime, "MP");
		// The result is the package line, a blank line, the imports and the converted text with
		// its leading line breaks trimmed. Without a package line, only the imports are prefixed.
		if (!isNested && packageName.Length > 0)
		{
			return "package " + packageName + ";" + ConvertCSharpAndJavaCommon.Newline + ConvertCSharpAndJavaCommon.Newline + importStatements + output.ToString().TrimStart('\n', '\r');
		}
		if (importStatements.Length > 0)
		{
			return importStatements + output.ToString().TrimStart('\n', '\r');
		}
		return output.ToString();
	}

	/// <summary>
	/// Turns an "[assembly: Name(value)]" line into a Java constant when the value is a non-empty
	/// string literal or a boolean literal. For example, [assembly: AssemblyTitle("Tool")] yields a
	/// String constant whose value is "Tool" and whose name comes from GetAttributeConstantName.
	/// The value.Length &gt; 2 check rejects "". Numbers, expressions and empty parentheses return
	/// false, and the line then goes through normal attribute handling.
	/// </summary>
	private static bool TryAddAssemblyConstant(string line, List<string> constants)
	{
		string attribute = line.TrimStart();
		if (!StringUtil.StartsWithOrdinal(attribute, "[assembly:"))
		{
			return false;
		}
		int colonIndex = attribute.IndexOf(':');
		if (colonIndex + 1 >= attribute.Length)
		{
			return false;
		}
		string constantName = IdentifierHelper.GetAttributeConstantName(attribute.Substring(colonIndex + 1).TrimStart());
		if (constantName.Length == 0)
		{
			return false;
		}
		int openParen = attribute.IndexOf('(');
		if (openParen == -1)
		{
			return false;
		}
		int closeParen = BracketHelper.FindClosing(attribute, openParen, BracketType.Round);
		if (closeParen == -1)
		{
			return false;
		}
		string value = BracketHelper.Between(attribute, openParen, closeParen).Trim();
		if (value.Length == 0)
		{
			return false;
		}
		string javaType;
		if (ConvertCSharpAndJavaCommon.IsStringLiteral(value) && value.Length > 2)
		{
			javaType = "String";
		}
		else if (ConvertCSharpAndJavaCommon.IsBooleanLiteral(value))
		{
			javaType = "boolean";
		}
		else
		{
			return false;
		}
		constants.Add("public static final " + javaType + " " + constantName + " = " + value + ";");
		return true;
	}

	internal static string FinalPass(string sourceCode, string fileName)
	{
		int startTime = Environment.TickCount;
		StringBuilder output = new StringBuilder();
		List<string> lines = new List<string>();
		lines.AddRange(ConvertCSharpAndJavaCommon.SplitLines(sourceCode));
		string line = "";
		int lineIndex = -1;
		while (lineIndex < lines.Count - 1)
		{
			if (!AppUI.IsCommandLine && App.CancelRequested)
			{
				return "";
			}
			lineIndex++;
			line = lines[lineIndex].TrimEnd('\r');
			if (line == "ignore")
			{
				continue;
			}
			ConversionTiming.LineStarted(line, "FinalPass", fileName, false);
			Warnings.StartLine();
			string trailingComment = "";
			try
			{
				if (line.Trim().Length >= 2)
				{
					bool isComment = false;
					if (StringUtil.StartsWithOrdinal(line.TrimStart(), "//"))
					{
						// A "//temp_closing_brace" line becomes a real "}" at the same indent.
						if (line.TrimStart() == "//temp_closing_brace")
						{
							line = ConvertCSharpAndJavaCommon.LeadingWhitespace(line) + "}";
						}
						else
						{
							MemberConverter.ConvertComment(ref line);
							isComment = true;
						}
					}
					if (!isComment)
					{
						Warnings.OriginalLine = line;
						LineHelper.ExtractComment(ref line, out trailingComment);
						if (trailingComment.Length > 0)
						{
							// A trailing comment that holds the verbatim multiline-string marker
							// has the marker removed, whether it sits at the start, in the middle
							// or at the end. In that line, every "\r\n" literal followed by " + "
							// then gets a line break after the "+", so the concatenation is spread
							// across lines.
							int markerIndex = StringUtil.IndexOfOrdinal(trailingComment, "DorbevoVerbatimMultilineString");
							if (markerIndex > -1)
							{
								int markerEnd = markerIndex + "DorbevoVerbatimMultilineString".Length;
								if (markerIndex == 0)
								{
									trailingComment = markerEnd < trailingComment.Length ? trailingComment.Substring(markerEnd) : "";
								}
								else if (markerEnd < trailingComment.Length)
								{
									trailingComment = trailingComment.Substring(0, markerIndex) + trailingComment.Substring(markerEnd);
								}
								else
								{
									trailingComment = trailingComment.Substring(0, markerIndex);
								}
								line = line.Replace("\"\\r\\n\" + ", "\"\\r\\n\" +" + ConvertCSharpAndJavaCommon.Newline);
							}
						}
						MemberConverter.ConvertLiterals(ref line);
						Java_Target.TargetSnippets.ApplyPackageNameSettings(ref line);
						if (!StringUtil.StartsWithOrdinal(line.TrimStart(), "@Deprecated") && !StringUtil.StartsWithOrdinal(line.TrimStart(), "package "))
						{
							if (ConversionSettings.ConvertLambdaOperator)
							{
								ConvertCSharpAndJavaCommon.ReplaceText(ref line, "=>", "->", true, false, true);
							}
							MemberConverter.ConvertStringComparisons(ref line);
							ConvertCSharpAndJavaCommon.ReplaceWord(ref line, JavaKeyword.Virtual + " ", "", false, false, true);
							// "override" is removed from the member line, and an @Override
							// annotation is written on its own line just before it, at the same
							// indent, unless override annotations are omitted.
							if (ConvertCSharpAndJavaCommon.IndexOfWord(line, JavaKeyword.Override, 0, false, true, false) > -1)
							{
								ConvertCSharpAndJavaCommon.ReplaceWord(ref line, JavaKeyword.Override + " ", "", false, false, true);
								if (!ConversionOptions.OmitOverrideAnnotations)
								{
									output.Append(ConvertCSharpAndJavaCommon.Newline + ConvertCSharpAndJavaCommon.AdjustIndent(ConvertCSharpAndJavaCommon.LeadingWhitespace(line) + "@Override"));
								}
							}
							// "protected internal" becomes "protected", and a line starting with
							// "internal " becomes public.
							if (StringUtil.StartsWithOrdinal(line.TrimStart(), JavaKeyword.Protected + " " + JavaKeyword.Internal))
							{
								ConvertCSharpAndJavaCommon.ReplaceWord(ref line, JavaKeyword.Protected + " " + JavaKeyword.Internal, JavaKeyword.Protected, false, false, true);
							}
							if (StringUtil.StartsWithOrdinal(line.TrimStart(), JavaKeyword.Internal + " "))
							{
								ConvertCSharpAndJavaCommon.ReplaceWord(ref line, JavaKeyword.Internal, JavaKeyword.Public, false, false, true);
							}
							MemberConverter.FinalizeTypes(ref line);
							MemberConverter.FinalizeModifiers(ref line);
							MemberConverter.FinalizeCalls(ref line);
							MemberConverter.FinalizeOperators(ref line);
							NumericLiteral.RemoveSuffix(ref line, "M", "");
							NumericLiteral.RemoveSuffix(ref line, "UL", "");
							NumericLiteral.RemoveSuffix(ref line, "LU", "");
							NumericLiteral.RemoveSuffix(ref line, "U", "");
							if (StringUtil.StartsWithOrdinal(line.TrimStart(), "yield "))
							{
								Warnings.Add(Warning.YieldKeyword);
							}
							// A line ending in ":" directly before a closing brace gets " ;". A
							// Java label or case must be followed by a statement, and the empty
							// statement fills that place.
							if (StringUtil.EndsWithChar(line, ':'))
							{
								int nextLine = LineHelper.NextNonBlankLine(lines, lineIndex + 1);
								if (nextLine > -1 && StringUtil.StartsWithChar(lines[nextLine].TrimStart(), '}'))
								{
									line += " ;";
								}
							}
							ExpressionConverter.FinalizeExpressions(ref line);
							ExpressionConverter.FinalizeLambdas(ref line);
							CastConverter.Convert(ref line);
							MemberConverter.FinalizeCasts(ref line);
							MemberConverter.FinalizeNames(ref line);
							StringLiteralConverter.FinalizeStrings(ref line);
							// Text written straight to the output, such as a delegate's "@@FunctionalInterface",
							// loses here the '@' that the main pass takes from verbatim identifiers.
							StringLiteralConverter.ConvertVerbatim(ref line);
							Warnings.Flush(output);
						}
					}
				}
				if (output.Length == 0)
				{
					output.Append(line);
				}
				else
				{
					output.Append(ConvertCSharpAndJavaCommon.Newline + line);
				}
				if (trailingComment.Length > 0)
				{
					output.Append(" //" + trailingComment);
				}
			}
			catch
			{
				Warnings.FinalPassError(output);
			}
		}
		// The temporary marker prefixes are removed in one go after all lines are joined, because
		// the per-line steps may depend on them.
		output.Replace("DorbevoTempFlag_", "");
		output.Replace("tempDorbevoPrivatePrefix", "");
		ConversionTiming.Record(fileName.Length > 0 ? fileName : "snippet", Environment.TickCount - startTime, "FP1");
		return output.ToString();
	}

	/// <summary>
	/// Lays out the FinalPass text line by line. It handles indentation, brace placement, merging
	/// of split lines, removal of duplicate comments, doc comments and long-line wrapping. It then
	/// restores comments, and may prepend the trial notice, convert line endings and insert the
	/// file header after the package line.
	/// </summary>
	internal static string FormattingPass(string sourceCode, string fileName)
	{
		int startTime = Environment.TickCount;
		StringBuilder output = new StringBuilder();
		string pendingComment = "";
		bool joinNextLine = false;
		List<string> lines = new List<string>();
		lines.AddRange(ConvertCSharpAndJavaCommon.SplitLines(sourceCode));
		string line = "";
		int lineIndex = -1;
		while (lineIndex < lines.Count - 1)
		{
			if (!AppUI.IsCommandLine && App.CancelRequested)
			{
				return "";
			}
			lineIndex++;
			int mergeIndex = lineIndex;
			line = lines[lineIndex].TrimEnd('\r');
			if (line == "ignore")
			{
				continue;
			}
			ConversionTiming.LineStarted(line, "FormattingPass", fileName, false);
			bool appendWithoutNewline = false;
			string trailingComment = "";
			try
			{
				bool isDocComment = false;
				if (line.Trim().Length != 0)
				{
					bool skipFormatting = false;
					if (line.Trim().Length > 1)
					{
						// FormatLine can ask for the next line to be joined to this one. The next
						// non-trivial line is then appended without a newline.
						if (joinNextLine)
						{
							appendWithoutNewline = true;
							joinNextLine = false;
						}
						BlockHelper.FormatLine(ref line, out pendingComment, out skipFormatting, out joinNextLine);
						if (!skipFormatting)
						{
							if (StringUtil.StartsWithOrdinal(line.TrimStart(), "//"))
							{
								if (BlockHelper.IsDuplicateComment(lines, line, lineIndex))
								{
									continue;
								}
								line = line.Replace("//Tangible_doc_comment_start", "/**");
								line = line.Replace("//Tangible_doc_comment_body", "");
								line = line.Replace("//Tangible_doc_comment_end", "*/");
								isDocComment = true;
							}
							else
							{
								LineHelper.ExtractComment(ref line, out trailingComment);
								// A line merged with following lines through mergeIndex is not
								// written here.
								if (LineHelper.TryMergeLines(line, lines, ref mergeIndex, trailingComment))
								{
									continue;
								}
							}
						}
					}
					if (!skipFormatting)
					{
						if (!isDocComment)
						{
							Formatter.IndentLine(ref line, lines, lineIndex, false);
						}
						if (isDocComment)
						{
							DocCommentConverter.Convert(ref line, ref trailingComment);
						}
						line = ConvertCSharpAndJavaCommon.AdjustIndent(line);
						if (!isDocComment)
						{
							Formatter.Finish(ref line);
						}
					}
				}
				if (!isDocComment)
				{
					if (!Formatter.KeepBlankLines)
					{
						LineHelper.CheckLineBreaks(line, lines, lineIndex);
					}
					bool skipLine;
					// Brace processing can move lineIndex forward through its ref argument, and
					// may ask for the current line to be skipped.
					Formatter.ProcessBraces(ref line, lines, ref lineIndex, out skipLine);
					if (skipLine)
					{
						continue;
					}
					NameConverter.WrapLongLines(ref line, lines, lineIndex);
				}
				CommentRestorer.Restore(ref line, ref trailingComment);
				if (output.Length == 0 || appendWithoutNewline)
				{
					output.Append(line);
				}
				else
				{
					output.Append(ConvertCSharpAndJavaCommon.Newline + line);
				}
				// A pending comment from FormatLine is attached only to a line with no trailing
				// comment of its own. Otherwise it waits for a later line.
				if (trailingComment.Length > 0)
				{
					output.Append(" //" + trailingComment);
				}
				else if (pendingComment.Length > 0)
				{
					output.Append(" " + pendingComment);
					pendingComment = "";
				}
			}
			catch
			{
				Warnings.FormattingPassError(output);
			}
		}
		string result = output.ToString();
		CommentRestorer.RestoreAll(ref result);
		ConversionTiming.Record(fileName.Length > 0 ? fileName : "snippet", Environment.TickCount - startTime, "FP2");
		// Trial builds prepend the trial notice to file conversions only, not to snippets.
		if (App.IsTrialVersion && !CodeContext.IsSnippet)
		{
			result = App.TrialNotice + ConvertCSharpAndJavaCommon.Newline + ConvertCSharpAndJavaCommon.Newline + result;
		}
		if (NameConverter.UseUnixLineEndings)
		{
			ConvertCSharpAndJavaCommon.ReplaceText(ref result, "\r\n", "\n", true, false, true);
		}
		// A file header goes after the first "package ...;" line when the result starts with one,
		// and otherwise at the very top. For example, "package a;\nclass X" becomes "package a;",
		// a blank line, the header, then "class X".
		if (fileName.Length > 0 && ConversionSettings.FileHeader.Length > 0)
		{
			if (StringUtil.StartsWithOrdinal(result, "package "))
			{
				int semicolonIndex = result.IndexOf(';');
				if (semicolonIndex > -1)
				{
					string packageLine = result.Substring(0, semicolonIndex + 1);
					if (semicolonIndex + 1 < result.Length)
					{
						return packageLine + ConvertCSharpAndJavaCommon.Newline + ConvertCSharpAndJavaCommon.Newline + ConversionSettings.FileHeader + result.Substring(semicolonIndex + 1).TrimStart();
					}
					return packageLine + ConvertCSharpAndJavaCommon.Newline + ConvertCSharpAndJavaCommon.Newline + ConversionSettings.FileHeader;
				}
			}
			return ConversionSettings.FileHeader + result;
		}
		return result;
	}

	/// <summary>
	/// Runs the whole conversion for one request. It preprocesses, scans, and then runs MainPass,
	/// FinalPass, the helper-class append and FormattingPass. After each stage it checks for
	/// cancellation. If preprocessing leaves no code, or cancellation stops the run, Result stays
	/// "".
	/// </summary>
	private static void CSToJavaBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
	{
		ConversionRequest request = e.Argument as ConversionRequest;
		int ignoredCount;
		string code = Preprocessor.Process(request.SourceCode, out ignoredCount, true, false, request.SkipTrialCheck, request.FileName);
		if (App.CancelRequested)
		{
			return;
		}
		if (code.Length > 0)
		{
			// The statement-snippet check decides whether MainPass starts inside a method body.
			bool isStatementSnippet = LineClassifier.IsStatementSnippet(code, "#define");
			ConversionContext.CurrentFileName = request.FileName;
			foreach (ScanKind scanKind in ScanOrder)
			{
				ConversionContext.PassNumber = (int)scanKind;
				List<string> lines = new List<string>();
				lines.AddRange(ConvertCSharpAndJavaCommon.SplitLines(code));
				SourceScanner.Scan(lines, scanKind, isStatementSnippet, request.FileName);
				if (App.CancelRequested)
				{
					return;
				}
			}
			code = MainPass(code, false, false, null, isStatementSnippet, request.FileName);
			if (App.CancelRequested)
			{
				return;
			}
			code = FinalPass(code, request.FileName);
			if (App.CancelRequested)
			{
				return;
			}
			HelperClasses.AppendRequired(ref code);
			request.Result = FormattingPass(code, request.FileName).TrimStart('\n', '\r').TrimEnd();
		}
	}

	/// <summary>
	/// Entry point for one conversion. The whole run is marked as converting, and the finally block
	/// always clears IsConverting and the cancel request, even after a failure. A trial check that
	/// fails returns "" before any work starts.
	/// </summary>
	internal static string Convert(string sourceCode, bool skipTrialCheck, string fileName)
	{
		App.IsConverting = true;
		// A snippet comes without a file name; files of a project or folder carry theirs.
		CodeContext.IsSnippet = fileName.Length == 0;
		// The registries the scans fill (types, members, indexers) start empty for each conversion.
		CodeDetails.Reset();
		Method_AST.Reset();
		Copyright_LorriVik_g700.Clear();
		// The indexer and property member scans run over the raw source before the trial check and
		// before any pass.
		MemberAccessConverter.Scan(sourceCode);
		MemberAccessConverter.Properties.Scan(sourceCode);
		try
		{
			if (App.IsTrialVersion && !skipTrialCheck && !App.IsWithinTrialLimit(sourceCode))
			{
				return "";
			}
			ConversionRequest request = new ConversionRequest(sourceCode, skipTrialCheck, fileName);
			// On the command line the work runs synchronously on the calling thread. Any exception
			// thrown there reaches the caller directly.
			if (AppUI.IsCommandLine)
			{
				CSToJavaBackgroundWorker_DoWork(null, new DoWorkEventArgs(request));
			}
			else
			{
				// In the UI, the worker runs on a background thread while this thread pumps events
				// until it finishes. An error reported through RunWorkerCompleted is rethrown with
				// ExceptionDispatchInfo, which keeps its original stack trace. The handler is
				// detached in finally, so it never outlives this call.
				Exception workerError = null;
				RunWorkerCompletedEventHandler onCompleted = (sender, e) => workerError = e.Error;
				_CSToJavaBackgroundWorker.RunWorkerCompleted += onCompleted;
				try
				{
					_CSToJavaBackgroundWorker.RunWorkerAsync(request);
					while (_CSToJavaBackgroundWorker.IsBusy)
					{
						AppUI.DoEvents();
					}
				}
				finally
				{
					_CSToJavaBackgroundWorker.RunWorkerCompleted -= onCompleted;
				}
				if (workerError != null)
				{
					ExceptionDispatchInfo.Capture(workerError).Throw();
				}
			}
			return request.Result;
		}
		finally
		{
			App.CancelRequested = false;
			App.IsConverting = false;
		}
	}

	/// <summary>
	/// When the member has attributes, the attribute warning is added and flushed right away, so it
	/// lands in output before the converted member. Clearing the flags stops the loop from adding
	/// the same warning again after the line.
	/// </summary>
	internal static void WriteAttributeWarning(string line, StringBuilder output, ref string attributes, ref bool hasAttributes)
	{
		if (hasAttributes)
		{
			Warnings.Add(Warning.Attributes);
			Warnings.Flush(output);
			hasAttributes = false;
			attributes = "";
		}
	}

	/// <summary>
	/// Converts a method, constructor, destructor, operator or accessor header and pushes its
	/// block. skipLine means the header was a property block that writes itself. outputLine means
	/// the line is final now, as for an unconvertible header, a destructor or a static constructor.
	/// Otherwise ConvertLine continues with the shared steps.
	/// </summary>
	private static void ConvertMethodHeader(ref string line, CSToJavaClassInfo state, StringBuilder output, List<string> lines, int lineIndex, bool isObsolete, ref bool hasAttributes, ref string attributes, List<string> refParameters, out bool isStaticConstructor, out bool skipLine, out bool outputLine)
	{
		skipLine = false;
		outputLine = false;
		isStaticConstructor = false;
		if (ConvertCSharpAndJavaCommon.IndexOfWord(line, JavaKeyword.Partial, 0, false, true, false) > -1)
		{
			Warnings.Add(Warning.PartialMethods);
		}
		if (LineClassifier.HasUnconvertibleSyntax(line))
		{
			BlockHelper.CommentOutBlock(ref line, lines, lineIndex);
			outputLine = true;
			return;
		}
		ConvertCSharpAndJavaCommon.ReplaceWord(ref line, JavaKeyword.Extern + " ", "", false, false, true);
		state.InMethodBody = true;
		state.IsStaticMethod = ConvertCSharpAndJavaCommon.IndexOfWord(line, JavaKeyword.Static, 0, false, true, false) > -1;
		BlockType blockType;
		bool isExplicitImplementation;
		string interfaceName;
		state.MethodName = LineClassifier.GetMemberName(line, out isExplicitImplementation, out interfaceName);
		bool isExtensionMethod = false;
		// A "~" that is not part of an operator declaration marks a destructor. It becomes
		// "protected void finalize() throws Throwable" and opens a method block.
		int tildeIndex = ConvertCSharpAndJavaCommon.IndexOfCode(line, '~', 0, false);
		if (tildeIndex > -1 && ConvertCSharpAndJavaCommon.IndexOfWord(line, JavaKeyword.Operator, 0, false, true, false) == -1)
		{
			blockType = BlockType.MethodBlock;
			line = ConvertCSharpAndJavaCommon.LeadingWhitespace(line) + JavaKeyword.Protected + " void finalize() throws Throwable";
			state.Blocks.Push(new BlockInfo(blockType, ConvertCSharpAndJavaCommon.LeadingWhitespace(line)));
			outputLine = true;
			return;
		}
		string originalHeader = line;
		CodeContext.EnterMethod(line);
		ReturnTypeInfo signature;
		DeclarationConverter.ConvertMemberHeader(ref line, state.MethodName, CodeContext.CurrentTypeName(), false, false, false, false, refParameters, out blockType, output, lines, lineIndex, true, IsInNonStaticNestedClass(state.ClassStack), out isStaticConstructor, isObsolete, out isExtensionMethod, out state.MethodReturnType, state.InStaticClass, out signature);

		// When the same method name and parameters are explicitly implemented for more than one
		// interface, the first header met also writes a public final dispatcher. For example,
		// I1.Run() and I2.Run() produce Run() { if (this instanceof I1) I1_Run(); else if (this
		// instanceof I2) I2_Run(); else throw ... }. Every matching header is then renamed to
		// Interface_Method and made private. The Handled flag keeps the dispatcher from being
		// written twice.
		if (isExplicitImplementation && blockType == BlockType.MethodBlock)
		{
			List<ParameterInfo> parameters;
			LocalVariableTracker.ParseParameters(originalHeader, false, out _, out _, out _, out parameters);
			List<ExplicitImplementation> implementations;
			if (LocalVariableTracker.TryGetExplicitImplementations(state.MethodName, parameters, out implementations))
			{
				if (implementations != null && implementations.Count > 1 && !implementations[0].Handled)
				{
					string arguments = "";
					if (parameters != null)
					{
						for (int parameterIndex = 0; parameterIndex < parameters.Count; parameterIndex++)
						{
							if (parameterIndex > 0)
							{
								arguments += ", ";
							}
							arguments += parameters[parameterIndex].Name;
						}
					}
					string dispatchHeader = line;
					ConvertCSharpAndJavaCommon.ReplaceWord(ref dispatchHeader, "java.util.", "", true, false, true);
					ConvertCSharpAndJavaCommon.ReplaceWord(ref dispatchHeader, JavaKeyword.Public, JavaKeyword.Public + " " + JavaKeyword.Final, false, false, true);
					bool isVoid = ConvertCSharpAndJavaCommon.IndexOfWord(dispatchHeader, JavaKeyword.Void, 0, false, true, false) > -1;
					string indent = ConvertCSharpAndJavaCommon.LeadingWhitespace(line);
					string newline = ConvertCSharpAndJavaCommon.Newline;
					output.Append(newline + dispatchHeader);
					output.Append(newline + indent + "{");
					for (int implementationIndex = 0; implementationIndex < implementations.Count; implementationIndex++)
					{
						ExplicitImplementation implementation = implementations[implementationIndex];
						string condition = implementationIndex == 0 ? "if (this instanceof " : "else if (this instanceof ";
						output.Append(newline + indent + ConversionHelper.Indent + condition + implementation.InterfaceName + ")");
						string call = implementation.InterfaceName + "_" + implementation.MethodName + "(" + arguments + ");";
						if (isVoid)
						{
							output.Append(newline + indent + ConversionHelper.Indent + ConversionHelper.Indent + call);
						}
						else
						{
							output.Append(newline + indent + ConversionHelper.Indent + ConversionHelper.Indent + JavaKeyword.Return + " " + call);
						}
						implementation.Handled = true;
					}
					output.Append(newline + indent + ConversionHelper.Indent + "else");
					output.Append(newline + indent + ConversionHelper.Indent + ConversionHelper.Indent + "throw new UnsupportedOperationException(\"No interface found.\");");
					output.Append(newline + indent + "}");
					output.Append(newline);
				}
				ConvertCSharpAndJavaCommon.ReplaceWord(ref line, state.MethodName, interfaceName + "_" + state.MethodName, false, false, true);
				ConvertCSharpAndJavaCommon.ReplaceWord(ref line, JavaKeyword.Public, JavaKeyword.Private, false, false, true);
				ConvertCSharpAndJavaCommon.ReplaceWord(ref line, JavaKeyword.Final + " ", "", false, false, true);
			}
		}

		ExtensionMethodInfo extensionInfo;
		// An ordinary method that matches a recorded extension method is registered and renamed to
		// its Java method name.
		if (!isExtensionMethod && LocalVariableTracker.TryGetExtensionMethod(state.MethodName, out extensionInfo))
		{
			LocalVariableTracker.RegisterExtensionMethod(state.MethodName, extensionInfo);
			string javaMethodName = NameConverter.ToJavaMethodName(state.MethodName);
			ConvertCSharpAndJavaCommon.ReplaceWord(ref line, state.MethodName, javaMethodName, false, false, true);
			state.MethodName = javaMethodName;
		}

		// A header that converts to a property block ends the method context at once. Its body is
		// not tracked as a method.
		if (blockType == BlockType.PropertyBlock)
		{
			if (!isObsolete)
			{
				WriteAttributeWarning(line, output, ref attributes, ref hasAttributes);
			}
			state.InMethodBody = false;
			skipLine = true;
			return;
		}

		// Only real method blocks with a parsed signature get a return converter. Return
		// statements in the body use it to convert their values.
		if (signature != null && blockType == BlockType.MethodBlock)
		{
			state.ReturnConverter = new MethodReturnConverter(signature.Parameters, signature.ReturnType, signature.TypeParameters);
		}
		else
		{
			state.ReturnConverter = null;
		}

		// Operators take their name from the converted header, because the converter renames them.
		// Only instance methods of types that keep no usings go through the collection renames.
		if (blockType == BlockType.OperatorBlock)
		{
			state.MethodName = LineClassifier.GetMemberName(line);
		}
		else if (!isExtensionMethod && !state.IsStaticMethod && !ConversionSettings.KeepUsingStatements)
		{
			RenameCollectionMethod(ref line, state, lines, lineIndex);
		}

		if (refParameters.Count > 0)
		{
			HelperClasses.Require(HelperClass.RefObject);
		}
		state.Blocks.Push(new BlockInfo(blockType, ConvertCSharpAndJavaCommon.LeadingWhitespace(line)));
		// isExtensionMethod is the header's isConstructor: before a struct's first constructor the
		// parameterless one that C# gives every struct is written, which its clone() calls.
		if (isExtensionMethod && state.ClassStack.Count > 0 && state.ClassStack.Peek().IsStruct && !state.ClassStack.Peek().ExtensionHelperWritten)
		{
			MemberConverter.WriteExtensionHelper(output, line, state.ClassStack.Peek().Name);
			state.ClassStack.Peek().ExtensionHelperWritten = true;
		}
		// A static constructor becomes a bare "static" initializer block.
		if (isStaticConstructor)
		{
			line = ConvertCSharpAndJavaCommon.LeadingWhitespace(line) + JavaKeyword.Static;
			outputLine = true;
			return;
		}
		// A void method ending in "InitializeComponent()" sets the flag that changes how event
		// subscriptions are detected in its body.
		if (StringUtil.EndsWithOrdinal(line.TrimEnd(), "InitializeComponent()") && ConvertCSharpAndJavaCommon.IndexOfWord(line.Trim(), JavaKeyword.Void, 0, false, true, false) > -1)
		{
			state.IsInitializeComponent = true;
		}
		DeclarationConverter.ConvertMethodModifiers(ref line, state.IsStaticMethod, isExtensionMethod, state.InStaticClass);
		MemberConverter.ConvertIteratorMethod(ref line, lines, lineIndex, BlockHelper.FindClosingBrace(lines, lineIndex));
		// The generic header conversion uses the parameter range of the original, unconverted
		// line, together with the current type's generic map.
		if (!isExtensionMethod)
		{
			int parameterStart, parameterEnd;
			LineClassifier.GetParameterRange(Warnings.OriginalLine, LineClassifier.GetParameterStart(Warnings.OriginalLine), out parameterStart, out parameterEnd);
			GenericsConverter.ConvertMethodHeader(ref line, ref state.MethodName, parameterStart, _CodeObject.GenericTypeMap);
		}
	}

	/// <summary>
	/// Only "name(" is replaced, so the name elsewhere in the header stays as it is. The new name
	/// is also stored as the current method name.
	/// </summary>
	private static void RenameMethod(ref string line, CSToJavaClassInfo state, string csharpName, string javaName)
	{
		state.MethodName = javaName;
		ConvertCSharpAndJavaCommon.ReplaceWord(ref line, csharpName + "(", javaName + "(", false, false, true);
	}

	/// <summary>
	/// Renames members of a type that implements collection, list, dictionary, enumerable,
	/// comparer, comparable or disposable interfaces to their Java names. For example, getCount
	/// becomes size, Insert becomes add and Dispose() becomes close() with "throws
	/// java.io.IOException". Java's contains, remove, indexOf, containsKey and get take Object, so
	/// a renamed single-parameter header is rewritten to take Object. A typed local is inserted
	/// after the "{" to cast it back, for example "T item = (T)objectValue;".
	/// </summary>
	private static void RenameCollectionMethod(ref string line, CSToJavaClassInfo state, List<string> lines, int lineIndex)
	{
		bool usesObjectParameter = false;
		string keyType = "";
		HashSet<ImplementedInterface> interfaces = _CodeObject.Interfaces;
		if (interfaces.Contains(ImplementedInterface.Collection))
		{
			if (state.MethodName == "Clear")
			{
				RenameMethod(ref line, state, "Clear", "clear");
			}
			else if (state.MethodName == "getCount")
			{
				RenameMethod(ref line, state, "getCount", "size");
			}
			else if (state.MethodName == "Contains")
			{
				usesObjectParameter = true;
				RenameMethod(ref line, state, "Contains", "contains");
			}
			else if (!interfaces.Contains(ImplementedInterface.Dictionary) && state.MethodName == "Remove")
			{
				usesObjectParameter = true;
				RenameMethod(ref line, state, "Remove", "remove");
			}
		}
		if (interfaces.Contains(ImplementedInterface.List))
		{
			if (state.MethodName == "getItem")
			{
				RenameMethod(ref line, state, "getItem", "get");
			}
			else if (state.MethodName == "setItem")
			{
				RenameMethod(ref line, state, "setItem", "set");
			}
			else if (state.MethodName == "Insert")
			{
				RenameMethod(ref line, state, "Insert", "add");
			}
			else if (state.MethodName == "RemoveAt")
			{
				RenameMethod(ref line, state, "RemoveAt", "remove");
			}
			else if (state.MethodName == "IndexOf")
			{
				usesObjectParameter = true;
				RenameMethod(ref line, state, "IndexOf", "indexOf");
			}
		}
		if (interfaces.Contains(ImplementedInterface.Dictionary))
		{
			if (state.MethodName == "ContainsKey")
			{
				usesObjectParameter = true;
				RenameMethod(ref line, state, "ContainsKey", "containsKey");
			}
			else if (state.MethodName == "getItem")
			{
				// For a dictionary's indexer getter, the key type is taken from the generic
				// IDictionary base's first type argument. The rewrite to Object below is only done
				// when that key type equals the parameter type or is unknown.
				usesObjectParameter = true;
				foreach (BaseTypeInfo baseType in TypeRegistry.GetBaseTypes(CodeContext.TypeName, CodeContext.TypeParameters))
				{
					if (baseType.IsGeneric && (baseType.Name == "IDictionary" || baseType.Name == "System.Collections.Generic.IDictionary"))
					{
						string typeArguments = BracketHelper.Between(baseType.TypeArguments, 0, BracketType.Angle).Trim();
						string[] arguments = ConvertCSharpAndJavaCommon.SplitOutsideBrackets(typeArguments, ',');
						keyType = TypeNames.ToJavaType(arguments[0].Trim());
					}
				}
				RenameMethod(ref line, state, "getItem", "get");
			}
			else if (state.MethodName == "getValues")
			{
				RenameMethod(ref line, state, "getValues", "values");
			}
		}
		if (interfaces.Contains(ImplementedInterface.NonGenericEnumerable) && state.MethodName == "GetEnumerator")
		{
			RenameMethod(ref line, state, "GetEnumerator", "iterator");
		}
		if (interfaces.Contains(ImplementedInterface.GenericEnumerable) && state.MethodName == "GetEnumerator" && StringUtil.EndsWithChar(state.MethodReturnType, '>'))
		{
			RenameMethod(ref line, state, "GetEnumerator", "iterator");
		}
		if (interfaces.Contains(ImplementedInterface.Comparer) && state.MethodName == "Compare")
		{
			RenameMethod(ref line, state, "Compare", "compare");
		}
		if (interfaces.Contains(ImplementedInterface.Comparable) && state.MethodName == "CompareTo")
		{
			RenameMethod(ref line, state, "CompareTo", "compareTo");
		}
		if (interfaces.Contains(ImplementedInterface.Disposable) && state.MethodName == "Dispose" && line.Contains("Dispose()"))
		{
			state.MethodName = "close";
			ConvertCSharpAndJavaCommon.ReplaceWord(ref line, "Dispose()", "close()", false, false, true);
			line = line + " throws java.io.IOException";
		}

		// The Object rewrite needs exactly one parameter without a default value, a readable
		// parameter name, and a "{" on the next code line, which is where the cast local goes.
		if (!usesObjectParameter)
		{
			return;
		}
		int openParen = line.IndexOf('(');
		if (openParen == -1)
		{
			return;
		}
		int closeParen = BracketHelper.FindClosing(line, openParen, BracketType.Round);
		string parameter = BracketHelper.Between(line, openParen, closeParen).Trim();
		if (ConvertCSharpAndJavaCommon.SplitOutsideBrackets(parameter, ',').Length != 1 || parameter.IndexOf('=') != -1)
		{
			return;
		}
		string parameterName = IdentifierHelper.GetDeclaredName(parameter);
		if (parameterName.Length == 0 || lineIndex + 1 >= lines.Count)
		{
			return;
		}
		int braceLine = LineHelper.NextCodeLine(lines, lineIndex + 1);
		if (braceLine == -1 || braceLine >= lines.Count || lines[braceLine].Trim() != "{")
		{
			return;
		}
		int nameIndex = StringUtil.LastIndexOfOrdinal(parameter, parameterName);
		string parameterType = parameter.Substring(0, nameIndex).TrimEnd();
		bool isDictionary = interfaces.Contains(ImplementedInterface.Dictionary);
		// Dictionary members name the Object parameter objectKey, except "contains", which takes a
		// value. All other cases use objectValue.
		string objectName = isDictionary && state.MethodName != "contains" ? "objectKey" : "objectValue";
		if (!isDictionary || keyType.Length <= 0 || keyType == parameterType)
		{
			ConvertCSharpAndJavaCommon.ReplaceRange(ref line, openParen, 1 + closeParen - openParen, "(Object " + objectName + ")");
			int firstBodyLine = braceLine + 1 < lines.Count ? LineHelper.NextCodeLine(lines, braceLine + 1) : -1;
			string bodyIndent = firstBodyLine > -1 ? ConvertCSharpAndJavaCommon.LeadingWhitespace(lines[firstBodyLine]) : ConvertCSharpAndJavaCommon.LeadingWhitespace(line) + ConversionHelper.Indent;
			lines.Insert(braceLine + 1, bodyIndent + parameterType + " " + parameterName + " = (" + parameterType + ")" + objectName + ";");
		}
	}

	/// <summary>
	/// Every directive first goes to ConversionHelper.ProcessDirective, which may switch the state.
	/// #else, #elif and #endif add no warning. Region lines are dropped when regions are set to
	/// "remove" and warned about when set to "comment". Other directives always warn. Kept
	/// directives become "//" comments, and the rest become "///" comments, for example "  #if
	/// DEBUG" becomes "  ///#if DEBUG".
	/// </summary>
	private static void ConvertPreprocessorDirective(ref string line, ref CSToJavaClassInfo state, List<string> lines, int lineIndex, Stack<CSToJavaClassInfo> savedStates, out bool skipLine)
	{
		skipLine = false;
		string directive = line.Trim();
		ConversionHelper.ProcessDirective(directive, lines, lineIndex, savedStates, ref state);
		if (!StringUtil.StartsWithOrdinal(directive, "#else") && !StringUtil.StartsWithOrdinal(directive, "#elif") && !StringUtil.StartsWithOrdinal(directive, "#endif"))
		{
			if (StringUtil.StartsWithOrdinal(directive, "#region") || StringUtil.StartsWithOrdinal(directive, "#endregion"))
			{
				if (ConversionOptions.RegionHandling == "remove")
				{
					skipLine = true;
					return;
				}
				if (ConversionOptions.RegionHandling == "comment")
				{
					Warnings.Add(Warning.NoPreprocessor);
				}
			}
			else
			{
				Warnings.Add(Warning.NoPreprocessor);
			}
		}
		if (MemberConverter.KeepDirectiveAsComment(directive))
		{
			line = ConvertCSharpAndJavaCommon.LeadingWhitespace(line) + "//" + line.Trim();
			return;
		}
		line = ConvertCSharpAndJavaCommon.LeadingWhitespace(line) + "///" + line.Trim();
	}

	/// <summary>
	/// Handles lines that are braces or block keywords. It updates the block stack, writes block
	/// closings, and resets method, enum, type and namespace state as blocks end. isBlockLine is
	/// false for any other line, which is then left to ConvertLine. Inside an enum only braces are
	/// recognised, with a trailing ";" allowed.
	/// </summary>
	private static void ProcessBlockKeywords(ref string line, CSToJavaClassInfo state, out bool isBlockLine, out bool skipLine, bool isNested, StringBuilder output, List<string> lines, int lineIndex, ref int insertIndex, List<string> refParameters, Dictionary<string, int> tempVariableCounters, HashSet<string> nativeLibraries, ref string trailingComment, ref bool closeBlocks, ref int catchCounter)
	{
		skipLine = false;
		isBlockLine = false;
		bool isTry = false;
		bool isCatch = false;
		bool isFinally = false;
		bool isElse = false;
		bool isDo = false;
		bool isChecked = false;
		bool isUnchecked = false;
		bool isUnsafe = false;
		bool isOpenBrace = false;
		bool isCloseBrace = false;
		bool isBreak = false;
		if (state.InEnum)
		{
			string trimmed = line.TrimEnd(';', ' ').Trim();
			if (trimmed == "{")
			{
				isOpenBrace = true;
				isBlockLine = true;
			}
			else if (trimmed == "}")
			{
				isCloseBrace = true;
				isBlockLine = true;
			}
		}
		else
		{
			DeclarationConverter.ClassifyBlockKeyword(line, out isBlockLine, ref isTry, ref isCatch, ref isFinally, ref isElse, ref isDo, ref isChecked, ref isUnchecked, ref isUnsafe, ref isOpenBrace, ref isCloseBrace, ref isBreak);
		}
		if (!isBlockLine)
		{
			return;
		}
		line = line.TrimEnd();

		// An opening brace marks its header's block as open. A namespace brace, and the first
		// brace of a using block when try-with-resources is off, are dropped. A brace with no
		// waiting header opens an UnknownBlock.
		if (isOpenBrace)
		{
			BlockInfo top = state.Blocks.Count > 0 ? state.Blocks.Peek() : new BlockInfo(BlockType.UnknownBlock, "");
			if (state.Blocks.Count > 0 && top.Type == BlockType.NamespaceBlock)
			{
				top.BraceState = BraceState.WaitingForClosingBrace;
				skipLine = true;
				return;
			}
			if (state.Blocks.Count > 0 && top.BraceState != BraceState.WaitingForClosingBrace && top.Type == BlockType.UsingBlock && !JavaTargetOptions.UseTryWithResources)
			{
				top.BraceState = BraceState.WaitingForClosingBrace;
				skipLine = true;
				return;
			}
			if (state.Blocks.Count == 0 || top.BraceState != BraceState.HeaderState)
			{
				state.Blocks.Push(new BlockInfo(BlockType.UnknownBlock, BraceState.WaitingForClosingBrace, ConvertCSharpAndJavaCommon.LeadingWhitespace(line)));
				return;
			}
			top.BraceState = BraceState.WaitingForClosingBrace;
			return;
		}

		// A closing brace closes the top block and writes its queued closings. The first closing
		// is followed by the brace line itself, unless it closed a namespace, and then by its
		// trailing comment. The line is always skipped afterwards, because it has already been
		// written.
		if (isCloseBrace)
		{
			if (state.Blocks.Count > 0)
			{
				// The closing brace of a do body leaves the block open; the "while (...);" line
				// after it closes the block (see BlockHelper.IsWhile), as in the other version of
				// the main pass.
				if (state.Blocks.Peek().Type == BlockType.DoWhileBlock)
				{
					return;
				}
				// A brace that closes a lambda or anonymous method argument takes back the ")..."
				// that the cleanup split onto the next line, as JoinLambdaClosing in the other
				// version of the main pass; here such a body's brace opened an UnknownBlock.
				if (state.Blocks.Peek().Type == BlockType.UnknownBlock)
				{
					_g336._g406(ref line, lines, lineIndex, out _);
				}
				Queue<BlockClosing> closings = new Queue<BlockClosing>();
				bool closedClass, closedStruct, closedMethod, closedEnum, closedInterface, closedNamespace;
				BlockInfo.CloseBlock(state.Blocks, lines, lineIndex, true, closings, out closedClass, out closedStruct, out closedMethod, out closedEnum, out closedInterface, out closedNamespace, ref state.InEnum, ref state.InInterface);
				// Closing an enum writes the enum's ending and clears all enum state. Closing a
				// method resets the per-method state.
				if (closedEnum)
				{
					MemberConverter.WriteEnumEnd(output, line, state);
					state.EnumName = "";
					state.EnumHasValues = false;
					state.EnumLastValue = "";
					state.EnumValues.Clear();
					state.IsFlagsEnum = false;
					state.EnumUnderlyingType = "";
				}
				else if (closedMethod)
				{
					ResetMethodState(state, line, lines, ref insertIndex, refParameters, tempVariableCounters, ref catchCounter);
				}
				// After an inner namespace closes, code that follows in the outer namespace, other
				// than another namespace or a closing brace, gets a new package line and imports.
				// For example, in "namespace A { namespace B { ... } class C ... }", "package A;"
				// is written before C.
				if (closedNamespace)
				{
					CodeContext.ExitNamespace();
					if (CodeContext.Namespace.Length > 0)
					{
						int nextLine = LineHelper.NextCodeLine(lines, lineIndex + 1);
						if (nextLine > -1 && !StringUtil.StartsWithChar(lines[nextLine].TrimStart(), '}') && !StringUtil.StartsWithOrdinal(lines[nextLine].TrimStart(), JavaKeyword.Namespace))
						{
							if (!StringUtil.EndsWithOrdinal(output.ToString(), ConvertCSharpAndJavaCommon.Newline))
							{
								output.Append(ConvertCSharpAndJavaCommon.Newline);
							}
							output.Append(ConvertCSharpAndJavaCommon.Newline + "package " + CodeContext.Namespace + ";");
							if (lineIndex + 1 < lines.Count && lines[lineIndex + 1].Trim().Length > 0)
							{
								output.Append(ConvertCSharpAndJavaCommon.Newline);
							}
							WriteNamespaceImports(output);
							WriteUsingImports(output, state);
						}
					}
				}
				// Closing a class or struct resets the type scope. A struct also gets its class
				// ending written. The enclosing type is then restored from ClassStack, the type is
				// exited, and the native-library set is cleared.
				if (closedClass || closedStruct)
				{
					ConversionScope.ResetType();
					// A struct copied by value (.clone() in JavaType) gets its clone() method.
					if (_CodeObject != null && _CodeObject.IsStruct)
					{
						ExpressionConverter.WriteClassEnd(_CodeObject.Name, output, ConvertCSharpAndJavaCommon.LeadingWhitespace(line));
					}
					_CodeObject = null;
					if (state.ClassStack.Count > 0)
					{
						state.ClassStack.Pop();
						if (state.ClassStack.Count > 0)
						{
							_CodeObject = state.ClassStack.Peek();
						}
					}
					CodeContext.ExitType();
					nativeLibraries.Clear();
				}
				else if (closedInterface)
				{
					CodeContext.ExitType();
				}
				if (!isNested)
				{
					Warnings.Flush(output);
				}
				bool isFirstClosing = true;
				while (closings.Count > 0)
				{
					BlockClosing closing = closings.Dequeue();
					closing.WriteTo(output);
					if (isFirstClosing)
					{
						isFirstClosing = false;
						if (closing.Type != BlockType.NamespaceBlock)
						{
							output.Append(ConvertCSharpAndJavaCommon.Newline + line);
						}
						if (trailingComment.Length > 0)
						{
							output.Append(" //" + trailingComment);
							trailingComment = "";
						}
					}
				}
				// Variables are dropped from tracking for the scope depth the closed block had,
				// which is the current count plus one.
				LocalVariableTracker.ExitScope(state.Blocks.Count + 1);
				skipLine = true;
				return;
			}
			LocalVariableTracker.ExitScope(state.Blocks.Count + 1);
			return;
		}

		// A break belongs to the innermost block that is not an UnknownBlock, found by scanning
		// from the top of the stack. When that block is a switch rewritten as if/else, the break
		// is dropped.
		if (isBreak && state.Blocks.Count > 0)
		{
			BlockInfo enclosingBlock = null;
			foreach (BlockInfo block in state.Blocks.ToArray())
			{
				if (block.Type != BlockType.UnknownBlock)
				{
					enclosingBlock = block;
					break;
				}
			}
			if (enclosingBlock != null && enclosingBlock.IsSwitchAsIf)
			{
				skipLine = true;
				return;
			}
		}
		if (isElse)
		{
			BlockHelper.AddMissingBraces(lines, lineIndex);
			state.Blocks.Push(new BlockInfo(BlockType.ElseBlock, ConvertCSharpAndJavaCommon.LeadingWhitespace(line)));
			return;
		}
		if (isTry)
		{
			state.InMethodBody = true;
			state.Blocks.Push(new BlockInfo(BlockType.TryBlock, ConvertCSharpAndJavaCommon.LeadingWhitespace(line)));
			return;
		}
		// A catch without a declaration catches java.lang.Exception. Its variable is "e" for the
		// method's first such catch, then "e2", "e3" and so on, because catchCounter restarts with
		// each method.
		if (isCatch)
		{
			string exceptionName = "e";
			catchCounter = catchCounter + 1;
			if (catchCounter > 1)
			{
				exceptionName = exceptionName + catchCounter.ToString();
			}
			line = line + " (java.lang.Exception " + exceptionName + ")";
			state.Blocks.Push(new BlockInfo(BlockType.CatchBlock, ConvertCSharpAndJavaCommon.LeadingWhitespace(line)));
			return;
		}
		if (isFinally)
		{
			state.Blocks.Push(new BlockInfo(BlockType.FinallyBlock, ConvertCSharpAndJavaCommon.LeadingWhitespace(line)));
			return;
		}
		if (isDo)
		{
			state.InMethodBody = true;
			BlockHelper.AddMissingBraces(lines, lineIndex);
			state.Blocks.Push(new BlockInfo(BlockType.DoWhileBlock, ConvertCSharpAndJavaCommon.LeadingWhitespace(line)));
			return;
		}
		if (isChecked)
		{
			state.InMethodBody = true;
			state.Blocks.Push(new BlockInfo(BlockType.CheckedBlock, ConvertCSharpAndJavaCommon.LeadingWhitespace(line)));
			Warnings.Add(Warning.NoCheckedBlocks);
			return;
		}
		if (isUnchecked)
		{
			state.InMethodBody = true;
			state.Blocks.Push(new BlockInfo(BlockType.UncheckedBlock, ConvertCSharpAndJavaCommon.LeadingWhitespace(line)));
			Warnings.Add(Warning.NoUncheckedBlocks);
			return;
		}
		if (isUnsafe)
		{
			state.InMethodBody = true;
			Warnings.Add(Warning.CSharpUnsafeCode);
			BlockHelper.CommentOutBlock(ref line, lines, lineIndex);
		}
	}

	private static void WarnIfLinq(string line)
	{
		if (ContainsLinq(line))
		{
			Warnings.Add(Warning.NoEquivalentToLINQ);
		}
	}

	/// <summary>
	/// The line counts as LINQ when "from" appears as a word not followed by "." and is neither a
	/// local nor a parameter. It also counts when the line calls Where, Distinct, OrderBy,
	/// OrderByDescending, ThenBy or ThenByDescending. For example, "var q = from x in xs" is true,
	/// while a first "from" that is written "from.Length" is not.
	/// </summary>
	private static bool ContainsLinq(string line)
	{
		int fromIndex = ConvertCSharpAndJavaCommon.IndexOfWord(line, JavaKeyword.From, 0, false, true, false);
		if (fromIndex > -1 && fromIndex != ConvertCSharpAndJavaCommon.IndexOfWord(line, JavaKeyword.From + ".", 0, false, true, false) && !LocalVariableTracker.IsLocalVariable(JavaKeyword.From) && !LocalVariableTracker.IsParameter(JavaKeyword.From))
		{
			return true;
		}
		if (ConvertCSharpAndJavaCommon.IndexOfCode(line, ".Where(", 0, false, true, false) > -1 || ConvertCSharpAndJavaCommon.IndexOfCode(line, ".Distinct(", 0, false, true, false) > -1 || ConvertCSharpAndJavaCommon.IndexOfCode(line, ".OrderBy(", 0, false, true, false) > -1 || ConvertCSharpAndJavaCommon.IndexOfCode(line, ".OrderByDescending(", 0, false, true, false) > -1 || ConvertCSharpAndJavaCommon.IndexOfCode(line, ".ThenBy(", 0, false, true, false) > -1 || ConvertCSharpAndJavaCommon.IndexOfCode(line, ".ThenByDescending(", 0, false, true, false) > -1)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// An event becomes a field holding the helper event-simulation class for its delegate type.
	/// For example, "public event EventHandler Changed;" becomes a field named Changed of that
	/// class with EventHandler as its type argument, initialized with new. An event whose type is
	/// not a known delegate, by name and type-argument count, is commented out with a warning.
	/// Nothing changes when event conversion is off.
	/// </summary>
	private static void ConvertEventDeclaration(ref string line)
	{
		if (!ConversionSettings.ConvertEvents)
		{
			return;
		}
		string eventName, eventType;
		LineClassifier.ParseEventDeclaration(line, out eventName, out eventType);
		string delegateName, typeArguments;
		GenericHelper.SplitGenericName(eventType, out delegateName, out typeArguments);
		int typeArgumentCount;
		if (typeArguments.Length > 0)
		{
			typeArgumentCount = GenericHelper.TypeParameterCount(typeArguments);
		}
		else
		{
			typeArgumentCount = 0;
		}
		if (!TypeNames.IsDelegateType(delegateName, typeArgumentCount))
		{
			line = LineHelper.CommentOut(line);
			Warnings.Add(Warning.EventCannotBeConvertedToJava);
			return;
		}
		DeclarationConverter.ConvertDeclaredTypes(ref eventType);
		bool isStatic = ConvertCSharpAndJavaCommon.IndexOfWord(line, JavaKeyword.Static, 0, false, true, false) > -1;
		DeclarationConverter.ConvertEventModifiers(ref line, false, true);
		string access = LineClassifier.GetAccessModifier(line);
		string eventClass = JavaTargetHelperClasses.HelperClassPackageName + "." + JavaTargetHelperClasses.CSharpToJavaEventSimulationClassName;
		line = ConvertCSharpAndJavaCommon.LeadingWhitespace(line) + access + " " + (isStatic ? JavaKeyword.Static + " " : "") + eventClass + "<" + eventType + "> " + eventName + " = new " + eventClass + "<" + eventType + ">();";
		HelperClasses.Require(HelperClass.CSharpToJavaEventSimulation);
		DelegateConverter.convertSystemDelegates(ref line);
		MemberConverter.FinalizeDeclaration(ref line);
	}

	/// <summary>
	/// Registers explicitly typed lambda parameters, such as "(int a, string b) =&gt;", as tracked
	/// variables with their types and modifiers. Untyped parameters have no space and are skipped.
	/// When the line ends with "=&gt;", the body is on later lines, so the parameters are scoped to
	/// the current block depth; otherwise the scope is -1. An arrow at index 0 ends the search.
	/// </summary>
	private static void RegisterLambdaParameters(string line, CSToJavaClassInfo state)
	{
		int arrowIndex = -1;
		while ((arrowIndex = ConvertCSharpAndJavaCommon.IndexOfCode(line, "=>", arrowIndex + 1, false, true, false)) > 0)
		{
			if (ConvertCSharpAndJavaCommon.PreviousNonSpaceChar(line, arrowIndex - 1) != ')')
			{
				continue;
			}
			int closeParen = line.LastIndexOf(')', arrowIndex - 1);
			int openParen = BracketHelper.MatchingOpen(line, closeParen, BracketType.Round);
			if (openParen == -1)
			{
				continue;
			}
			string parameterList = BracketHelper.Between(line, openParen, closeParen).Trim();
			if (parameterList.Length == 0)
			{
				continue;
			}
			foreach (string parameter in ConvertCSharpAndJavaCommon.SplitOutsideBrackets(parameterList, ','))
			{
				string trimmedParameter = parameter.Trim();
				if (trimmedParameter.Contains(" "))
				{
					string parameterName = IdentifierHelper.GetDeclaredName(trimmedParameter);
					int lastSpace = trimmedParameter.LastIndexOf(' ');
					string typeText = trimmedParameter.Substring(0, lastSpace).TrimEnd();
					string modifier, typeName, arraySuffix;
					LineHelper.SplitParameterDeclaration(typeText, out modifier, out typeName, out arraySuffix);
					bool endsWithArrow = StringUtil.EndsWithOrdinal(line, "=>");
					LocalVariableTracker.AddVariable(parameterName, "", false, "", typeName, false, arraySuffix, false, false, modifier, false, endsWithArrow ? state.Blocks.Count : -1, false, ParameterModifier.None);
				}
			}
		}
	}

	/// <summary>
	/// Writes "import parent.*;" for each dotted prefix of the current namespace that is a user
	/// namespace and not System. For example, "A.B.C" checks "A" and "A.B". A blank line comes
	/// before the first import, and each prefix written is marked as imported.
	/// </summary>
	private static void WriteNamespaceImports(StringBuilder output)
	{
		if (CodeContext.Namespace.IndexOf('.') > -1)
		{
			bool isFirstImport = true;
			int dotIndex = -1;
			while ((dotIndex = CodeContext.Namespace.IndexOf('.', dotIndex + 1)) > -1)
			{
				string parentNamespace = CodeContext.Namespace.Substring(0, dotIndex);
				if (ImportTracker.IsUserNamespace(parentNamespace) && !StringUtil.StartsWithOrdinal(parentNamespace, "System.") && parentNamespace != "System")
				{
					if (isFirstImport)
					{
						isFirstImport = false;
						output.Append(ConvertCSharpAndJavaCommon.Newline);
					}
					output.Append("import " + parentNamespace + ".*;" + ConvertCSharpAndJavaCommon.Newline);
					ImportTracker.MarkImported(parentNamespace);
				}
			}
		}
	}

	/// <summary>
	/// Writes the saved using imports after a package line, with a blank line before them.
	/// </summary>
	private static void WriteUsingImports(StringBuilder output, CSToJavaClassInfo state)
	{
		if (state.UsingImports.Count > 0)
		{
			output.Append(ConvertCSharpAndJavaCommon.Newline);
			foreach (string import in state.UsingImports)
			{
				output.Append(import + ConvertCSharpAndJavaCommon.Newline);
			}
		}
	}

	/// <summary>
	/// Carries one request's input to the worker and the converted text back. Result starts as "",
	/// so a cancelled or empty run returns "".
	/// </summary>
	private class ConversionRequest
	{
		public bool SkipTrialCheck;
		public string SourceCode = "";
		public string FileName = "";
		public string Result = "";

		public ConversionRequest(string sourceCode, bool skipTrialCheck, string fileName)
		{
			SourceCode = sourceCode;
			SkipTrialCheck = skipTrialCheck;
			FileName = fileName;
		}
	}
}
