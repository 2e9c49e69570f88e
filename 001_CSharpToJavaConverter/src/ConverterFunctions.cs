/*
 * Translates C# source text into Java text in two line-oriented passes. The first Convert walks
 * the source one line at a time, each inside its own try. It classifies each line and keeps a
 * stack of open blocks and a stack of type contexts in a ConversionState. It rewrites the line
 * through a fixed chain of helper calls, appends it to a StringBuilder, and finally prepends a
 * package line and any needed imports. The second Convert tidies that output line by line, and
 * ConvertSnippetWithMapping runs preprocessing, three z_a1309.z_a1347 passes and then both passes
 * in that order. Both passes skip lines overwritten with the text "ignore", and the static
 * CurrentType is shared between the first pass and HandleBlockLine.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

internal static class ConverterFunctions
{
	/// <summary>
	/// Type context of the innermost open class or struct, or null. A class or struct header sets
	/// it, and closing that type in HandleBlockLine restores it from the top of the type stack. A
	/// fresh first pass clears it both at the start and at the end. Being static, it outlives a
	/// single call and is read by the rewriting of the type's z_a1079 entries and by closing
	/// braces.
	/// </summary>
	private static TypeContext CurrentType;

	/// <summary>
	/// Writes any pending comment after the current output, then the Indent prefix with "{"
	/// followed by the text of Line. It clears both Comment and Line so neither is written twice,
	/// and the three out flags are all set false.
	/// </summary>
	private static void AppendCommentAndOpeningBrace(ref string Comment, ref string Line, StringBuilder sb, string Indent, out bool SkipLine, out bool SkipOutput, out bool EndOfLine)
	{
		SkipLine = false;
		SkipOutput = false;
		EndOfLine = false;
		if (Comment.Length > 0)
		{
			sb.Append(" //" + Comment);
			Comment = "";
		}
		sb.Append(z_a649.z_a654 + Indent + "{");
		sb.Append(Line);
		Line = "";
	}

	/// <summary>
	/// Clears the per-method state once a closing brace ends a method. That covers the method-name
	/// and header fields on CSState, the z_a1309 data reset through z_a1343, the DotToForNames map,
	/// the list of converted identifiers and the catch counter, so the next method's generated
	/// catch variables start again at e. CurrLine, SourceLines and OutLineNo are accepted but not
	/// read.
	/// </summary>
	private static void ResetMethodState(ConversionState CSState, string CurrLine, List<string> SourceLines, ref int OutLineNo, List<string> ConvertedIdentifiers, Dictionary<string, int> DotToForNames, ref int NumCatches)
	{
		CSState.z_a1093 = false;
		CSState.z_a1094 = "";
		CSState.z_a1095 = false;
		CSState.z_a1096 = "";
		z_a1309.z_a1343();
		DotToForNames.Clear();
		NumCatches = 0;
		ConvertedIdentifiers.Clear();
	}

	/// <summary>
	/// Reports a nested type when the type stack holds at least an outer and an inner entry and the
	/// top entry's z_a1078 is false. In full-program mode Convert pushes a nameless root context
	/// first, so one more level is required. For example, a class inside another class gives a
	/// stack of root, outer and inner with count 3, and the top is then checked.
	/// </summary>
	private static bool IsInsideInnerClass(Stack<TypeContext> CSStack, bool bTreatSnippetAsFullProgram)
	{
		if (bTreatSnippetAsFullProgram)
		{
			if (CSStack.Count < 3)
			{
				return false;
			}
			return !CSStack.Peek().z_a1078;
		}
		if (CSStack.Count < 2)
		{
			return false;
		}
		return !CSStack.Peek().z_a1078;
	}

	/// <summary>
	/// Converts a snippet of source code, which can consist of an entire program or some C# constructs (e.g. a few lines).
	/// </summary>
	/// <param name="S">The source code to convert</param>
	/// <param name="TreatSnippetAsFullProgram">If True, then the snippet passed is treated as if it was an entire program</param>
	/// <param name="TypeConvertedFileIn">If True, the file is being converted more than once and no imports or package are added</param>
	/// <param name="ConversionState">The state to continue from when TypeConvertedFileIn is True</param>
	/// <param name="StartInsideMethod">If True, the snippet starts inside a method body</param>
	/// <param name="ConvertedToRefObject">Returns whether RefObject is used in the source file</param>
	/// <param name="ConvertedToDotNetToJavaStringHelper">Returns whether the .NET to Java string helper is used in the source file</param>
	/// <returns>The converted source code</returns>
	internal static string Convert(string S, bool TreatSnippetAsFullProgram, bool TypeConvertedFileIn, ConversionState ConversionState, bool StartInsideMethod, out bool ConvertedToRefObject, out bool ConvertedToDotNetToJavaStringHelper)
	{
		// Both outputs start false and are raised only when a rewritten line needs a helper class.
		// On a fresh full-program run the matching helper source is appended to the end of the
		// output.
		ConvertedToRefObject = false;
		ConvertedToDotNetToJavaStringHelper = false;

		// The debug path is set only for a fresh run while z_a48.z_a52 is on. Each raw line is
		// handed to z_a329.z_a346 with it, and the file is deleted after the loop.
		string outputPath = "";
		if (!TypeConvertedFileIn && z_a48.z_a52)
		{
			outputPath = Application.ExecutablePath + " MainPass.txt";
		}

		string CurrLine = "";
		// Starts at -1 because the loop increments before reading. The loop bound is re-read on
		// every pass, so lines that later steps insert into SourceLines right after the current
		// one are processed as ordinary lines on the following iterations.
		int LineNo = -1;
		StringBuilder sb = new StringBuilder();
		bool IsDeclaration = false;
		List<string> Lines = new List<string>();

		ConversionState CSState;
		// A caller-supplied state is reused only on a continuation run that passed one. Otherwise,
		// including a continuation with null, a fresh state is built.
		if (TypeConvertedFileIn && ConversionState != null)
		{
			CSState = ConversionState;
		}
		else
		{
			CSState = new ConversionState();
		}

		Stack<ConversionState> CSStateStack = new Stack<ConversionState>();
		// Maps each alias from a using-alias directive to the name it stands for. The first
		// mapping for an alias wins and later duplicates are ignored.
		Dictionary<string, string> Usings = new Dictionary<string, string>();
		List<string> TypeScopedItems = new List<string>();
		bool NeedsJavaSwingImport = false;
		bool NeedsJavaIOImport = false;
		// Per-method data, cleared together with the converted-identifier list by ResetMethodState
		// when a method's closing brace is reached.
		Dictionary<string, int> DotToForNames = new Dictionary<string, int>();
		List<string> ConvertedIdentifiers = new List<string>();
		bool IgnoredResult;
		string LineComment = "";
		bool HasAttribute = false;
		string CState = "";
		bool IsDeprecated = false;
		bool IsSerializable = false;
		// NeedsCurlyBrace and PendingLine outlive a single iteration. A header that needs an
		// explicit "{" sets them, and the output phase writes the brace and then the pending text
		// after that header line.
		bool NeedsCurlyBrace = false;
		string PendingLine = "";
		List<string> SourceLines = new List<string>();
		SourceLines.AddRange(z_a649.z_a657(S));
		// Counts catch clauses that get a generated exception variable in the current method, so
		// the first is named e and later ones e2, e3 and so on.
		int NumCatches = 0;
		// Indentation detection state. Once a preserved line has been seen, indented lines no
		// longer count, and once an indented line is found the whole detection block stops
		// running.
		bool FoundPreservedLine = false;
		bool FoundIndentedLine = false;

		// While z_a1093 is set, header classification is skipped and every non-blank line is
		// converted as LineKind.Other, so a snippet that begins inside a method body starts in
		// that mode.
		CSState.z_a1093 = StartInsideMethod;

		if (!TypeConvertedFileIn)
		{
			// A fresh run resets CurrentType and the static helper state; a continuation run keeps
			// whatever the previous call left behind.
			CurrentType = null;
			z_a577.z_a579();
			z_a1038.z_a1045();
			z_a1309.z_a1343();

			// The nameless root context gives top-level statements of a full program a type
			// context. It is the reason IsInsideInnerClass needs three stack entries rather than
			// two in this mode.
			if (TreatSnippetAsFullProgram)
			{
				CurrentType = new TypeContext("", "", false, false);
				CSState.z_a1089.Push(CurrentType);
				z_a577.z_a581("");
			}
		}

		while (LineNo < SourceLines.Count - 1)
		{
			if (!TypeConvertedFileIn)
			{
				// Called once per source line on fresh runs, before the line is read.
				z_a513.z_a522();
			}

			int OutLineNo;
			bool SkipLine;
			bool IsElseIfBlock;
			LineKind ReplyType;

			// Any exception from converting this line is passed with the output to z_a513.z_a544,
			// and the loop carries on with the next line, so one bad line does not end the
			// conversion.
			try
			{
				LineNo++;
				OutLineNo = LineNo;
				// Lines already consumed elsewhere are overwritten with this marker and skipped
				// here. Examples are merged case labels and the braces of a case block or of a
				// string switch.
				if (SourceLines[LineNo] == "ignore")
				{
					continue;
				}

				CurrLine = SourceLines[LineNo].TrimEnd('\r');
				if (z_a48.z_a52)
				{
					z_a329.z_a346(outputPath, CurrLine);
				}

				if (!TypeConvertedFileIn)
				{
					// z_a649.z_a655 is refreshed from each line; the chained-assignment split
					// below puts it at the start of the line it inserts.
					z_a649.z_a655 = z_a649.z_a663(CurrLine);
				}

				// Runs only on fresh runs, while no indented line has been found, when
				// z_a577.z_a583 is positive and the line is non-blank and not a directive. A line
				// starting with z_a779.z_a814 loses that prefix and marks a preserved line.
				// Otherwise, before any preserved line, a line with leading whitespace marks an
				// indented line and switches this detection off for the rest of the input.
				if (!FoundIndentedLine && !TypeConvertedFileIn && z_a577.z_a583 > 0 && CurrLine.Trim().Length > 0 && !CurrLine.Trim().StartsWith("#"))
				{
					if (CurrLine.StartsWith(z_a779.z_a814))
					{
						CurrLine = CurrLine.Substring(z_a779.z_a814.Length);
						FoundPreservedLine = true;
					}
					else if (!FoundPreservedLine && CurrLine.Length > CurrLine.TrimStart().Length)
					{
						FoundIndentedLine = true;
					}
				}

				// Per-line results are reset here; NeedsCurlyBrace and PendingLine are left alone
				// because they carry over to the next output.
				SkipLine = false;
				IsElseIfBlock = false;
				HasAttribute = false;
				CState = "";
				IsDeprecated = false;
				IsSerializable = false;
				LineComment = "";
				ReplyType = LineKind.Other;
				Lines.Clear();
				IsDeclaration = false;

				bool SkipOutput = false;
				// A loop that runs once, so that any break skips the remaining conversion steps
				// and lands on the shared output code that follows it.
				do
				{
					// Lines that are only // comments skip every conversion step and are written
					// as they are.
					if (!CurrLine.Trim().StartsWith("//"))
					{
						// A directive gets only the preprocessor handling; when that handling
						// reports RemoveLine, the line produces no output.
						if (CurrLine.Trim().StartsWith("#"))
						{
							bool RemoveLine;
							ConvertPreprocessorLine(ref CurrLine, ref CSState, SourceLines, LineNo, CSStateStack, ref SkipLine, out RemoveLine);
							if (RemoveLine)
							{
								SkipOutput = true;
							}
							break;
						}

						if (CurrLine.Trim().Length != 0)
						{
							if (CurrLine.Trim().Replace(" ", "").StartsWith(z_a1125.z_a1151 + "("))
							{
								CSState.z_a1093 = true;
								CSState.z_a1090.Push(new BlockInfo(BlockType.FixedBlock, z_a649.z_a663(CurrLine)));
								z_a513.z_a526(CommentKind.ToDo, "There is no direct Java equivalent to 'fixed' blocks:");
							}
							else if (CurrLine.TrimStart().StartsWith("extern alias"))
							{
								z_a513.z_a526(CommentKind.ToDo, "There is no equivalent to 'extern alias' in Java:");
							}
							// Otherwise, handle a normal line
							else
							{
								// Extract any comment from the line, which is stored in 'LineComment'
								z_a779.z_a828(ref CurrLine, out LineComment);

								// z_a392.z_a434 is applied with the alias map only when none of
								// the five z_a1125 words occurs in the line as a whole word.
								if (z_a649.z_a702(CurrLine, z_a1125.z_a1134, 0, false, true) == -1 && z_a649.z_a702(CurrLine, z_a1125.z_a1186, 0, false, true) == -1 && z_a649.z_a702(CurrLine, z_a1125.z_a1143, 0, false, true) == -1 && z_a649.z_a702(CurrLine, z_a1125.z_a1161, 0, false, true) == -1 && z_a649.z_a702(CurrLine, z_a1125.z_a1166, 0, false, true) == -1)
								{
									z_a392.z_a434(ref CurrLine, Usings);
								}

								z_a569.z_a571(ref CurrLine, SourceLines, LineNo);
								bool Tentative;
								z_a145.z_a182(ref CurrLine, out Tentative);

								z_a949.z_a957(ref CurrLine, sb, SourceLines, LineNo);

								if (CurrLine.Trim().StartsWith("["))
								{
									z_a513.z_a531 = CurrLine;
									z_a937.z_a944(ref CurrLine, out CState, out IsDeprecated, out IsSerializable);
									HasAttribute = true;

									if (CurrLine.Trim().Length == 0)
									{
										break;
									}

									// When z_a569.z_a575 accepts the attribute text without
									// spaces, only the part after its first colon is kept,
									// re-opened with "["; for example "[x: Foo]" becomes "[Foo]".
									string CState0 = CState.Replace(" ", "");
									if (z_a569.z_a575(CState0))
									{
										CState = "[" + CState.Substring(CState.IndexOf(":") + 1).Trim();
									}
								}

								if (!TypeConvertedFileIn)
								{
									// The text after attribute removal is kept in z_a513.z_a531;
									// the string-switch conversion later reads it back to rebuild
									// the switch line.
									z_a513.z_a531 = CurrLine;
								}

								bool IsBlockLine;
								bool SuppressLine;
								// Brace lines and keyword-only block lines are handled first.
								// SuppressLine means the line was already written, as with a
								// closing brace, or must vanish, as with a swallowed brace.
								HandleBlockLine(ref CurrLine, CSState, out IsBlockLine, out SuppressLine, TypeConvertedFileIn, sb, SourceLines, LineNo, ref OutLineNo, ConvertedIdentifiers, DotToForNames, TypeScopedItems, ref LineComment, ref SkipLine, ref NumCatches);

								if (SuppressLine)
								{
									SkipOutput = true;
									break;
								}

								if (!IsBlockLine)
								{
									// Inside an enum body every non-brace line goes to the
									// enum-member conversion, and a line it reports as handled
									// produces no further output here.
									if (CSState.z_a1101)
									{
										bool EnumLineHandled;
										z_a949.z_a975(ref CurrLine, CSState, sb, SourceLines, LineNo, ref HasAttribute, ref CState, ref IsDeprecated, ref IsSerializable, ref LineComment, out EnumLineHandled);

										if (EnumLineHandled)
										{
											SkipOutput = true;
											break;
										}
									}
									else
									{
										bool IgnoredFlag;
										BlockType BlockType;

										if (CSState.z_a1097)
										{
											CurrLine = CurrLine.TrimEnd();
											if (z_a65.z_a75(CurrLine))
											{
												CurrLine = z_a779.z_a817(CurrLine);
												z_a513.z_a526(CommentKind.ToDo, "Events are not available in Java:");
												break;
											}

											WritePendingAttribute(CurrLine, sb, ref CState, ref HasAttribute);
											z_a949.z_a954(ref CurrLine, z_a65.z_a106(CurrLine, z_a145.z_a184), z_a577.z_a586, true, false, false, false, ConvertedIdentifiers, out BlockType, SourceLines, LineNo, false, false, out IgnoredResult, IsDeprecated, out IgnoredFlag, out CSState.z_a1096);

											if (BlockType == BlockType.PropertyBlock)
											{
												SkipOutput = true;
												break;
											}

											z_a937.z_a941(ref CurrLine);
											break;
										}

										// A non-block line right after a header still in
										// HeaderState means the body is a single statement with no
										// braces. The state moves on to WaitingForStatement. When
										// z_a977.z_a979 is set and the block is not a using block,
										// an explicit "{" is written and z_a1059 records that a
										// matching "}" must be emitted when the block closes.
										if (CSState.z_a1090.Count > 0)
										{
											BlockInfo Block = CSState.z_a1090.Peek();
											if (Block.z_a1063 == HeaderParseState.HeaderState)
											{
												Block.z_a1063 = HeaderParseState.WaitingForStatement;
												if (z_a977.z_a979 && Block.z_a1062 != BlockType.UsingBlock)
												{
													sb.Append(z_a649.z_a654 + Block.z_a1058 + "{");
													Block.z_a1059 = true;
												}
											}

											// A statement ending in ";" completes such a braceless
											// body, so SkipLine asks the output phase to close the
											// block after writing the line. A do-while body is
											// exempt because its block stays open until the while
											// line.
											if (Block.z_a1063 == HeaderParseState.WaitingForStatement && CurrLine.TrimEnd().EndsWith(";") && Block.z_a1062 != BlockType.DoWhileBlock)
											{
												SkipLine = true;
												// Closing is deferred when the statement is followed
												// by a directive, the line before it starts with
												// z_a1125.z_a1141, and the line before that is #if,
												// #else or #elif. In that case z_a1092 is set and
												// SkipLine cleared, and ConvertPreprocessorLine sets
												// SkipLine on the next directive instead.
												if (LineNo + 1 < SourceLines.Count && LineNo - 2 >= 0 && SourceLines[LineNo + 1].Trim().StartsWith("#") && z_a649.z_a659(SourceLines[LineNo - 1].Trim(), z_a1125.z_a1141, true, true))
												{
													if (SourceLines[LineNo - 2].Trim().StartsWith("#if") || SourceLines[LineNo - 2].Trim().StartsWith("#else") || SourceLines[LineNo - 2].Trim().StartsWith("#elif"))
													{
														CSState.z_a1092 = true;
														SkipLine = false;
													}
												}
											}
										}

										CurrLine = CurrLine.TrimEnd();
										if (CSState.z_a1093 || CurrLine.Trim().Length == 0)
										{
											ReplyType = LineKind.Other;
										}
										else
										{
											// Classification runs on a copy transformed by
											// z_a145.z_a184, so CurrLine itself is unchanged.
											// Whether an opening brace follows, as judged by
											// z_a145.z_a152 over this and later lines, is passed
											// along.
											bool HasOpeningBrace = z_a145.z_a152(CurrLine, SourceLines, LineNo);
											string T2 = CurrLine;
											z_a145.z_a184(ref T2);
											ReplyType = z_a65.z_a69(T2, HasOpeningBrace, CSState.z_a1107);

											bool LineDone = false;
											// In each case SkipOutput removes the line from the
											// output, while LineDone keeps the line but skips the
											// rest of the conversion pipeline.
											switch (ReplyType)
											{
												case LineKind.PartialMethodDefinition:
													{
														z_a513.z_a526(CommentKind.ToDo, "Java does not support 'partial' methods.");
														break;
													}

												case LineKind.AbstractMethodHeader:
													{
														WritePendingAttribute(CurrLine, sb, ref CState, ref HasAttribute);
														// Abstract headers use the same signature conversion
														// as method headers but push no block, since they
														// have no body. A header that turns out to be a
														// property is removed.
														z_a949.z_a954(ref CurrLine, z_a65.z_a106(CurrLine, z_a145.z_a184), z_a577.z_a586, false, true, false, false, ConvertedIdentifiers, out BlockType, SourceLines, LineNo, false, IsInsideInnerClass(CSState.z_a1089, TreatSnippetAsFullProgram), out IgnoredResult, IsDeprecated, out IgnoredFlag, out CSState.z_a1096);

														if (BlockType == BlockType.PropertyBlock)
														{
															SkipOutput = true;
														}
														break;
													}

												case LineKind.ShortHandProperty:
													{
														WritePendingAttribute(CurrLine, sb, ref CState, ref HasAttribute);
														// A short-hand property is converted with its own
														// flag and is removed from the output at this point
														// in every case.
														z_a949.z_a954(ref CurrLine, z_a65.z_a106(CurrLine, z_a145.z_a184), z_a577.z_a586, false, false, true, false, ConvertedIdentifiers, out BlockType, SourceLines, LineNo, false, IsInsideInnerClass(CSState.z_a1089, TreatSnippetAsFullProgram), out IgnoredResult, IsDeprecated, out IgnoredFlag, out CSState.z_a1096);
														SkipOutput = true;
														break;
													}

												case LineKind.APIDeclaration:
													{
														z_a949.z_a954(ref CurrLine, z_a65.z_a106(CurrLine, z_a145.z_a184), z_a577.z_a586, false, false, false, true, ConvertedIdentifiers, out BlockType, SourceLines, LineNo, false, IsInsideInnerClass(CSState.z_a1089, TreatSnippetAsFullProgram), out IgnoredResult, IsDeprecated, out IgnoredFlag, out CSState.z_a1096);
														// Any identifier converted during the signature
														// conversion means the helper class tracked by
														// ConvertedToRefObject is needed.
														if (ConvertedIdentifiers.Count > 0)
														{
															ConvertedToRefObject = true;
														}
														// Modifier order is normalised, so "native static"
														// becomes "static native".
														z_a649.z_a692(ref CurrLine, z_a1125.z_a1147, z_a1125.z_a1167, false, false, true);
														z_a649.z_a692(ref CurrLine, "native static", "static native", false, false, true);

														// This handles a pending attribute containing
														// DllImport followed by "(", where z_a649.z_a731
														// returns a double quote for the next position. The
														// line is written now, followed by the output of
														// z_a392.z_a433, and the attribute is cleared and
														// normal output suppressed. For [DllImport("x")] the
														// "(" is found, the quote follows it, and the text
														// from that quote to the end of the attribute goes
														// to z_a649.z_a685.
														int DllPos = CState.IndexOf("DllImport");
														if (DllPos > -1)
														{
															int StartPos = CState.IndexOf("(", DllPos);
															if (StartPos > -1)
															{
																char C = z_a649.z_a731(CState, StartPos + 1);
																if (C.ToString() == "\"")
																{
																	z_a513.z_a523(sb);
																	sb.Append(z_a649.z_a654 + CurrLine);

																	int QuotePos = CState.IndexOf("\"", StartPos);
																	string DllName = z_a649.z_a685(CState.Substring(QuotePos));

																	z_a392.z_a433(CurrLine, DllName, TypeScopedItems, sb);

																	CState = "";
																	HasAttribute = false;
																	SkipOutput = true;
																}
															}
														}
														break;
													}

												case LineKind.DelegateDeclaration:
													{
														CurrLine = z_a779.z_a817(CurrLine);
														z_a513.z_a526(CommentKind.ToDo, "Delegates are not available in Java:");
														LineDone = true;
														break;
													}

												case LineKind.MethodHeader:
													{
														bool SuppressHeader;
														bool HeaderDone;
														// The static-constructor result goes to
														// IgnoredResult and is not used here. SuppressHeader
														// removes property headers, and HeaderDone stops the
														// pipeline for finalizers and static constructors.
														ConvertMethodHeader(ref CurrLine, CSState, sb, SourceLines, LineNo, TreatSnippetAsFullProgram, IsDeprecated, ref HasAttribute, ref CState, ref ConvertedToRefObject, ConvertedIdentifiers, out IgnoredResult, out SuppressHeader, out HeaderDone);
														if (SuppressHeader)
														{
															SkipOutput = true;
														}
														else if (HeaderDone)
														{
															LineDone = true;
														}
														break;
													}

												case LineKind.ClassHeader:
													{
														// z_a1099 records that a type header has been seen,
														// which stops later namespace lines from joining the
														// package.
														CSState.z_a1099 = true;
														string ClassName = z_a65.z_a84(CurrLine);
														bool IsStaticClass = z_a649.z_a702(CurrLine, z_a1125.z_a1185, 0, false, true) > -1;
														z_a392.z_a400(ClassName);

														string ClassTypeParameters;
														bool HasInterfaces;
														z_a949.z_a962(ref CurrLine, ClassName, z_a779.z_a860(TreatSnippetAsFullProgram, CSState.z_a1089.Count), out ClassTypeParameters, out HasInterfaces, out CSState.z_a1100);

														// A type marked serializable gets Serializable added
														// to its interface list. It is appended with ",
														// Serializable" when a list already exists, and
														// otherwise introduced after the z_a1125.z_a1157
														// word. The flag is then cleared so it is not
														// applied twice.
														if (IsSerializable)
														{
															if (HasInterfaces)
															{
																CurrLine += ", Serializable";
															}
															else
															{
																CurrLine = CurrLine + " " + z_a1125.z_a1157 + " Serializable";
															}
															IsSerializable = false;
														}
														// The block and the type context are pushed
														// together, and HandleBlockLine pops both when the
														// brace that closes this type is reached.
														CSState.z_a1090.Push(new BlockInfo(BlockType.ClassBlock, z_a649.z_a663(CurrLine)));

														CurrentType = new TypeContext(ClassName, ClassTypeParameters, false, IsStaticClass);
														CSState.z_a1089.Push(CurrentType);

														z_a577.z_a581(ClassName);
														break;
													}

												case LineKind.StructureHeader:
													{
														// A structure is converted with a warning. z_a1100
														// stays set until the type closes and stops
														// ConvertMethodHeader from adding z_a1125.z_a1149 to
														// its methods.
														string StructName = z_a65.z_a85(CurrLine);
														CSState.z_a1099 = true;

														z_a392.z_a400(StructName);

														z_a513.z_a526(CommentKind.Warning, "Java does not allow user-defined value types. The behavior of this class will differ from the original:");
														z_a513.z_a532();

														CSState.z_a1100 = true;

														bool HasInterfaces;
														z_a949.z_a961(ref CurrLine, StructName, z_a779.z_a860(TreatSnippetAsFullProgram, CSState.z_a1089.Count), out HasInterfaces);

														if (IsSerializable)
														{
															if (HasInterfaces)
															{
																CurrLine += ", Serializable";
															}
															else
															{
																CurrLine = CurrLine + " " + z_a1125.z_a1157 + " Serializable";
															}
															IsSerializable = false;
														}
														CSState.z_a1090.Push(new BlockInfo(BlockType.StructBlock, z_a649.z_a663(CurrLine)));

														CurrentType = new TypeContext(StructName, "", true, false);
														CSState.z_a1089.Push(CurrentType);

														z_a577.z_a581(StructName);
														break;
													}

												case LineKind.InterfaceHeader:
													{
														// Setting z_a1097 routes every following line to the
														// interface branch above until the interface block
														// closes.
														CSState.z_a1097 = true;
														CSState.z_a1099 = true;

														string InterfaceName = z_a65.z_a86(CurrLine);

														z_a392.z_a400(InterfaceName);

														z_a949.z_a964(ref CurrLine, InterfaceName, z_a779.z_a860(TreatSnippetAsFullProgram, CSState.z_a1089.Count));

														CSState.z_a1090.Push(new BlockInfo(BlockType.InterfaceBlock, z_a649.z_a663(CurrLine)));
														break;
													}

												case LineKind.EnumHeader:
													{
														// The enum name and flags are kept on the state so
														// the closing brace can pass them to z_a392.z_a409.
														// z_a1101 makes HandleBlockLine and the enum-member
														// branch take over the body.
														CSState.z_a1103 = z_a65.z_a89(CurrLine);
														CSState.z_a1101 = true;
														CSState.z_a1102 = false;
														CSState.z_a1104 = "";
														CSState.z_a1099 = true;

														z_a392.z_a400(CSState.z_a1103);

														z_a949.z_a963(ref CurrLine, z_a779.z_a860(TreatSnippetAsFullProgram, CSState.z_a1089.Count));

														CSState.z_a1090.Push(new BlockInfo(BlockType.EnumBlock, z_a649.z_a663(CurrLine)));
														break;
													}

												case LineKind.EventDeclaration:
													{
														CurrLine = z_a779.z_a817(CurrLine);
														z_a513.z_a526(CommentKind.ToDo, "Events are not available in Java:");
														LineDone = true;
														break;
													}

												case LineKind.ExplicitEventHeader:
													{
														z_a513.z_a526(CommentKind.ToDo, "Events are not available in Java:");
														// An event with accessors is handed with the source
														// lines to z_a145.z_a149 and not converted further.
														z_a145.z_a149(ref CurrLine, SourceLines, LineNo);
														LineDone = true;
														break;
													}

												case LineKind.FileLevelDeclaration:
													{
														// A stray ";" at type level produces no output.
														if (CurrLine.Trim() == ";")
														{
															SkipOutput = true;
															break;
														}

														// A line containing the z_a1125.z_a1151 word whose
														// text ends in "]" after trailing semicolons and
														// spaces are trimmed is treated as a fixed-size
														// buffer and only flagged.
														if (z_a649.z_a702(CurrLine, z_a1125.z_a1151, 0, false, true) > -1)
														{
															// Fixed size buffers
															if (CurrLine.TrimEnd(';', ' ').EndsWith("]"))
															{
																z_a513.z_a526(CommentKind.ToDo, "Fixed-size buffers aren't available in Java:");
																LineDone = true;
																break;
															}
														}

														bool TypeMismatch;
														z_a569.z_a572(ref CurrLine, out TypeMismatch);

														// IsDeclaration also stops the chained-assignment
														// split further down from splitting a field
														// initializer.
														IsDeclaration = true;

														z_a949.z_a967(ref CurrLine, true, z_a577.z_a590, z_a577.z_a586, false, IsInsideInnerClass(CSState.z_a1089, TreatSnippetAsFullProgram), SourceLines, LineNo, CSState.z_a1090.Count);
														break;
													}

												case LineKind.UsingStatement:
													{
														// Store the 'using' declarations for namespace lookups
														string OriginalUsingName;
														string UsingAlias;
														// Alias directives are stored and kept. System
														// namespaces are recorded and dropped from the
														// output, and any other namespace is recorded and
														// kept as written.
														z_a949.z_a956(ref CurrLine, out OriginalUsingName, out UsingAlias);

														if (UsingAlias.Length > 0)
														{
															if (!Usings.ContainsKey(UsingAlias))
															{
																Usings.Add(UsingAlias, OriginalUsingName);
															}
															LineDone = true;
														}
														else if (OriginalUsingName == "System" || OriginalUsingName.StartsWith("System."))
														{
															z_a1038.z_a1050(OriginalUsingName);
															SkipOutput = true;
														}
														else
														{
															z_a1038.z_a1050(OriginalUsingName);
															LineDone = true;
														}
														break;
													}

												case LineKind.NamespaceStatement:
													{
														// The namespace is recorded with z_a577.z_a584 in
														// every case, but it joins the package stack only
														// while no type header has been seen yet. Its block
														// is pushed so HandleBlockLine swallows its "{", and
														// the namespace line itself is removed.
														string FileLevelNameSpace = z_a65.z_a105(CurrLine);

														z_a577.z_a584(FileLevelNameSpace);

														if (CSState.z_a1099)
														{
															z_a513.z_a526(CommentKind.ToDo, "Only the namespaces at the beginning of the file can be converted to the Java 'package' for this file:");
															z_a513.z_a532();
														}
														else
														{
															CSState.z_a1091.Push(FileLevelNameSpace);
														}

														CSState.z_a1090.Push(new BlockInfo(BlockType.NamespaceBlock, z_a649.z_a663(CurrLine)));

														z_a513.z_a523(sb);
														SkipOutput = true;
														break;
													}
											}

											// Ends the single-pass loop early, leaving the output
											// phase to decide whether to write the line.
											if (SkipOutput || LineDone)
											{
												break;
											}
										}

										// Statements, and any line seen while inside a method
										// body, take this path.
										if (ReplyType == LineKind.Other)
										{
											if (z_a649.z_a702(CurrLine, "sizeof", 0, false, true) > -1)
											{
												z_a513.z_a526(CommentKind.ToDo, "There is no Java equivalent to 'sizeof':");
											}

											bool TypeMismatch;
											z_a569.z_a572(ref CurrLine, out TypeMismatch);

											// Inside a method body, a line that z_a65.z_a91
											// accepts is converted as a local declaration, which
											// also disables the chained-assignment split.
											if (CSState.z_a1093 && z_a65.z_a91(CurrLine, z_a145.z_a184))
											{
												IsDeclaration = true;
												z_a949.z_a967(ref CurrLine, false, "", "", false, false, SourceLines, LineNo, CSState.z_a1090.Count);
											}
											else if (z_a145.z_a179(CurrLine))
											{
												CSState.z_a1093 = true;
												CSState.z_a1090.Push(new BlockInfo(BlockType.IfBlock, z_a649.z_a663(CurrLine)));
											}
											else if (z_a145.z_a180(CurrLine))
											{
												CSState.z_a1093 = true;
												CSState.z_a1090.Push(new BlockInfo(BlockType.ElseIfBlock, z_a649.z_a663(CurrLine)));
												IsElseIfBlock = true;
											}
											else if (CurrLine.Trim().StartsWith(z_a1125.z_a1152 + " (") || CurrLine.Trim().StartsWith(z_a1125.z_a1152 + "("))
											{
												CSState.z_a1093 = true;
												z_a949.z_a968(ref CurrLine, CSState.z_a1090.Count);
												BlockInfo NewBlk = new BlockInfo(BlockType.ForBlock, z_a649.z_a663(CurrLine));
												CSState.z_a1090.Push(NewBlk);
											}
											else if (CurrLine.Trim().StartsWith(z_a1125.z_a1152 + z_a1125.z_a1140 + " (") || CurrLine.Trim().StartsWith(z_a1125.z_a1152 + z_a1125.z_a1140 + "("))
											{
												CSState.z_a1093 = true;
												BlockInfo NewBlk = new BlockInfo(BlockType.ForEachBlock, z_a649.z_a663(CurrLine));
												// When z_a949.z_a969 says the new body needs an
												// explicit brace, the block starts in
												// WaitingForStatement with its added-brace flag set.
												// The output phase then writes "{" and PendingLine
												// right after this header.
												z_a949.z_a969(ref CurrLine, SourceLines, LineNo, out NeedsCurlyBrace, out PendingLine, CSState.z_a1090.Count);
												if (NeedsCurlyBrace)
												{
													NewBlk.z_a1063 = HeaderParseState.WaitingForStatement;
													NewBlk.z_a1059 = true;
												}
												CSState.z_a1090.Push(NewBlk);
											}
											else if (z_a145.z_a181(CurrLine))
											{
												CSState.z_a1093 = true;

												// A while line ending in ";" is the tail of a
												// do-while. If the do body got an added "{", the
												// matching "}" is placed before the while text and
												// the flag cleared, and SkipLine then closes the
												// do-while block after output. Without a ";" the
												// line opens an ordinary loop block.
												if (CurrLine.EndsWith(";"))
												{
													if (CSState.z_a1090.Count > 0 && CSState.z_a1090.Peek().z_a1062 == BlockType.DoWhileBlock)
													{
														if (CSState.z_a1090.Peek().z_a1059)
														{
															CurrLine = z_a649.z_a663(CurrLine) + "} " + CurrLine.TrimStart();
															CSState.z_a1090.Peek().z_a1059 = false;
														}
														SkipLine = true;
													}
												}
												else
												{
													CSState.z_a1090.Push(new BlockInfo(BlockType.WhileBlock, z_a649.z_a663(CurrLine)));
													z_a392.z_a414(CurrLine, SourceLines, LineNo);
												}
											}
											else if (CurrLine.Trim().Replace(" ", "").StartsWith("}" + z_a1125.z_a1198))
											{
												CSState.z_a1093 = true;
												if (CSState.z_a1090.Count > 0 && CSState.z_a1090.Peek().z_a1062 == BlockType.DoWhileBlock)
												{
													SkipLine = true;
												}
											}
											else if (z_a649.z_a659(CurrLine.Trim(), z_a1125.z_a1133, false, true))
											{
												// A catch declaration that contains a space is split
												// into variable and type. A type alone gets a
												// generated variable: the first such catch in a
												// method writes "T e" and later ones e2, e3. That
												// counter is shared with bare catch lines in
												// HandleBlockLine. The variable is then registered
												// with its type at the current block depth.
												if (CurrLine.EndsWith(")"))
												{
													int OpenParen = z_a649.z_a711(CurrLine, CurrLine.Length - 1, BracketType.Round);
													if (OpenParen > -1)
													{
														string CatchDeclaration = z_a649.z_a742(CurrLine, OpenParen, BracketType.Round).Trim();

														string V;
														string E;
														if (CatchDeclaration.Contains(" "))
														{
															V = z_a649.z_a739(CatchDeclaration);
															E = z_a649.z_a736(CatchDeclaration);
														}
														else
														{
															V = "e";
															E = CatchDeclaration;
															CurrLine = z_a649.z_a663(CurrLine) + z_a1125.z_a1133 + " (" + CatchDeclaration + " " + V;
															NumCatches++;
															if (NumCatches > 1)
															{
																CurrLine += NumCatches.ToString();
															}
															CurrLine += ")";
														}

														z_a989.z_a1024(E);
														z_a1309.z_a1349(V, "", "", false, "", "", false, "", false, false, E, false, false, CSState.z_a1090.Count);
													}
												}

												CSState.z_a1090.Push(new BlockInfo(BlockType.CatchBlock, z_a649.z_a663(CurrLine)));
											}
											else if (z_a649.z_a659(CurrLine.Trim(), z_a1125.z_a1132, false, true))
											{
												CSState.z_a1093 = true;

												z_a392.z_a408(ref CurrLine);

												// When the switch recorded a name in z_a1067, a case
												// label qualified with that name loses the
												// qualifier, and nothing else is done to the line.
												// With name C, "case C.A:" becomes "case A:".
												string CurrBlockSwitchVariable = CSState.z_a1090.Peek().z_a1067;

												if (CurrBlockSwitchVariable.Length > 0)
												{
													z_a649.z_a692(ref CurrLine, CurrBlockSwitchVariable + ".", "", true, false, true);
													break;
												}

												// For a switch converted to if-else, the first case
												// opens the chain with z_a1125.z_a1156 and clears
												// z_a1069. Every later case first writes "}" to
												// close the previous branch and uses
												// z_a1125.z_a1142.
												if (CSState.z_a1090.Peek().z_a1066)
												{
													z_a513.z_a532();

													BlockInfo CurrSwitchBlock = CSState.z_a1090.Peek();
													string Keyword;
													if (CurrSwitchBlock.z_a1069)
													{
														Keyword = z_a1125.z_a1156;
														CurrSwitchBlock.z_a1069 = false;
													}
													else
													{
														sb.Append(z_a649.z_a654 + CurrSwitchBlock.z_a1058 + "}");
														Keyword = z_a1125.z_a1142;
													}

													// Extract the case value from the line
													int CasePos = CurrLine.IndexOf(z_a1125.z_a1132);
													string CaseClause = CurrLine.Substring(CasePos + z_a1125.z_a1132.Length).Trim().TrimEnd(':', ' ');

													// Create the new if
													CurrLine = CurrSwitchBlock.z_a1058 + Keyword + " (" + CurrSwitchBlock.z_a1068 + " == " + CaseClause;

													// Case labels that directly follow are folded into
													// one condition with "||", and their lines are
													// overwritten with the ignore marker. With switch
													// value s, a case "a" label followed by a case "b"
													// label becomes the keyword then (s == "a" || s ==
													// "b").
													int NextCaseLine = LineNo;
													bool AddCase = false;
													do
													{
														NextCaseLine = z_a779.z_a840(SourceLines, NextCaseLine + 1);
														if (NextCaseLine > -1)
														{
															if (z_a649.z_a659(SourceLines[NextCaseLine].Trim(), z_a1125.z_a1132, false, true))
															{
																int j = SourceLines[NextCaseLine].IndexOf(z_a1125.z_a1132);
																string CaseClause2 = SourceLines[NextCaseLine].Substring(j + z_a1125.z_a1132.Length).Trim().TrimEnd(':', ' ');

																CurrLine = CurrLine + " || " + CurrSwitchBlock.z_a1068 + " == " + CaseClause2;
																//Clear the next case label (it's already in the line)
																SourceLines[NextCaseLine] = "ignore";
																AddCase = true;
															}
															else
															{
																AddCase = false;
															}
														}
														else
														{
															AddCase = false;
														}
													} while (AddCase);

													CurrLine = CurrLine + ")";
													NeedsCurlyBrace = true;

													// The generated branch writes its own braces through
													// NeedsCurlyBrace, so a "{" on the next line and its
													// matching "}" are both marked to be ignored.
													int iOpenBrace = z_a779.z_a840(SourceLines, LineNo + 1);

													if (iOpenBrace > -1 && SourceLines[iOpenBrace].Trim() == "{")
													{
														int iClosingBrace = z_a145.z_a156(SourceLines, iOpenBrace);

														if (iClosingBrace > -1)
														{
															SourceLines[iOpenBrace] = "ignore";
															SourceLines[iClosingBrace] = "ignore";
														}
													}
												}
											}
											else if (z_a649.z_a659(CurrLine.Trim(), z_a1125.z_a1188, false, true))
											{
												CSState.z_a1093 = true;

												BlockInfo NewBlk = new BlockInfo(BlockType.SwitchBlock, z_a649.z_a663(CurrLine));
												CSState.z_a1090.Push(NewBlk);

												//Get the switch variable and record it for later addition of if conditions
												int ParenPos = CurrLine.IndexOf("(");
												// The expression between the switch parentheses is
												// taken as the switch value.
												string SwitchVariable = z_a649.z_a742(CurrLine, ParenPos, BracketType.Round).Trim();

												bool IsStringSwitch = z_a218.z_a238(SwitchVariable);

												// For a non-string switch, a name from z_a989.z_a264
												// that z_a989.z_a888 accepts is stored so later case
												// labels can drop that qualifier.
												if (!IsStringSwitch)
												{
													string SwitchName = z_a989.z_a264(SwitchVariable);
													if (SwitchName.Length > 0 && z_a989.z_a888(SwitchName))
													{
														NewBlk.z_a1067 = SwitchName;
													}
												}

												int GoodCaseCount;
												// A string switch, or one whose following lines
												// z_a779.z_a826 finds with a case followed by a
												// quoted literal, is rewritten as if-else logic. The
												// value is stored for the generated conditions,
												// z_a1069 marks that no case has been written yet,
												// and the switch's "{" is marked to be ignored. If
												// no "{" is found, the break leaves the block in its
												// header state.
												if (IsStringSwitch || z_a779.z_a826(SourceLines, z_a1125.z_a1132 + " \"", LineNo + 1, 2, false, true, out GoodCaseCount))
												{
													//Process string switches and insert if logic. The initial 'if' will be created next time a case line is encountered
													NewBlk.z_a1066 = true;
													NewBlk.z_a1068 = SwitchVariable;
													NewBlk.z_a1069 = true;

													z_a513.z_a526(CommentKind.Note, "The following 'switch' operated on a string member and was converted to Java 'if-else' logic:");

													CurrLine = z_a779.z_a817(z_a513.z_a531);

													int CurlyPos;
													if (!z_a145.z_a159(SourceLines, "{", LineNo + 1, true, false, out CurlyPos, "", false))
													{
														break;
													}
													SourceLines[CurlyPos] = "ignore";

													NewBlk.z_a1063 = HeaderParseState.WaitingForClosingBrace;
													break;
												}
											}
											else if (CurrLine.Trim().Replace(" ", "") == z_a1125.z_a1137 + ":")
											{
												// A default label in a switch converted to if-else
												// just opens a brace when no case came before.
												// Otherwise it closes the previous branch and writes
												// z_a1125.z_a1141 with a brace to follow.
												CSState.z_a1093 = true;
												if (CSState.z_a1090.Peek().z_a1066)
												{
													BlockInfo CurrSwitchBlock2 = CSState.z_a1090.Peek();
													if (CurrSwitchBlock2.z_a1069)
													{
														CurrLine = CurrSwitchBlock2.z_a1058 + "{";
														break;
													}
													sb.Append(z_a649.z_a654 + CurrSwitchBlock2.z_a1058 + "}");
													CurrLine = CurrSwitchBlock2.z_a1058 + z_a1125.z_a1141;
													NeedsCurlyBrace = true;
												}
											}
											else if (z_a649.z_a659(CurrLine.Trim(), z_a1125.z_a1165, false, true))
											{
												CSState.z_a1093 = true;

												z_a949.z_a970(ref CurrLine);
												BlockInfo NewBlk = new BlockInfo(BlockType.LockBlock, z_a649.z_a663(CurrLine));
												CSState.z_a1090.Push(NewBlk);
											}
											else if (z_a649.z_a659(CurrLine.Trim(), z_a1125.z_a1193, false, true))
											{
												CSState.z_a1093 = true;
												// The using statement is replaced by what
												// z_a949.z_a971 returns. Any preamble is written
												// now, the reference name is kept on the block for
												// its closing code, and the original line is
												// suppressed. HandleBlockLine later swallows the
												// using's "{".
												bool UsingHasBrace = z_a145.z_a152(CurrLine, SourceLines, LineNo);

												string UsingPreamble;
												string UsingReferenceName;
												z_a949.z_a971(ref CurrLine, UsingHasBrace, out UsingPreamble, out UsingReferenceName);
												BlockInfo NewBlk = new BlockInfo(BlockType.UsingBlock, z_a649.z_a663(CurrLine));
												NewBlk.z_a1065 = UsingReferenceName;
												CSState.z_a1090.Push(NewBlk);
												z_a513.z_a523(sb);
												if (UsingPreamble.Length > 0)
												{
													sb.Append(UsingPreamble);
												}
												SkipOutput = true;
												break;
											}

											z_a937.z_a942(CurrLine);

											if (z_a649.z_a702(CurrLine, z_a1125.z_a1155, 0, false, false) > -1)
											{
												z_a513.z_a526(CommentKind.ToDo, "There is no 'goto' in Java:");
											}

											//Delegates
											if (z_a65.z_a95(CurrLine) || z_a65.z_a97(CurrLine))
											{
												z_a513.z_a526(CommentKind.ToDo, "Java has no equivalent to C#-style event wireups:");
												break;
											}

											z_a65.z_a102(CurrLine, false);

											z_a392.z_a427(ref CurrLine, ConvertedIdentifiers);
										}

										if (ReplyType == LineKind.Other || ReplyType == LineKind.FileLevelDeclaration)
										{
											// String and library rewrites apply only to statements
											// and type-level declarations. They may raise the
											// helper, swing-import and io-import flags used when
											// the output is assembled.
											z_a265.z_a315(ref CurrLine, ref ConvertedToDotNetToJavaStringHelper, ref NeedsJavaSwingImport, ref NeedsJavaIOImport, ref CSState.z_a1098, sb, SourceLines, LineNo, z_a392.z_a407(CurrLine));
										}

										z_a937.z_a941(ref CurrLine);
										z_a265.z_a296(ref CurrLine);

										bool bSkipLine = false;
										bool WasMultiLineCurly;
										// Whether the innermost block got an added "{" is sampled
										// once here, before any wrapping helper may change it.
										if (CSState.z_a1090.Count > 0)
										{
											WasMultiLineCurly = CSState.z_a1090.Peek().z_a1059;
										}
										else
										{
											WasMultiLineCurly = false;
										}

										string strSkipWrapping;
										bool bIsWrappableStatement = z_a65.z_a93(SourceLines, LineNo, out strSkipWrapping);

										if (ReplyType == LineKind.Other || ReplyType == LineKind.FileLevelDeclaration)
										{
											z_a265.z_a295(ref CurrLine);
											z_a265.z_a294(ref CurrLine);

											// Each z_a1125.z_a1137 + "(" call with a single
											// argument is replaced, from the keyword through its
											// closing parenthesis, by what z_a392.z_a436 builds
											// for that argument. Calls whose argument splits on a
											// comma are left alone. The search resumes one
											// character after each hit, so replaced text is
											// scanned again.
											int DefaultPos = -1;
											while ((DefaultPos = z_a649.z_a702(CurrLine, z_a1125.z_a1137 + "(", DefaultPos + 1, false, true)) > -1)
											{
												int j = CurrLine.IndexOf('(', DefaultPos);
												int lastparen = z_a649.z_a710(CurrLine, j, BracketType.Round);
												string expression = z_a649.z_a742(CurrLine, j, BracketType.Round).Trim();

												if (expression.Length > 0 && z_a649.z_a700(expression, ',').Length == 1)
												{
													string op = z_a392.z_a436(expression, "", false);
													z_a649.z_a689(ref CurrLine, DefaultPos, 1 + lastparen - DefaultPos, op);
												}
											}

											string CurrentTypeName;
											string CurrentTypeParameters;
											if (CurrentType != null)
											{
												CurrentTypeName = CurrentType.z_a1075;
												CurrentTypeParameters = CurrentType.z_a1076;
											}
											else
											{
												CurrentTypeName = "";
												CurrentTypeParameters = "";
											}

											// Split chained assignments where needed
											if (!IsDeclaration && CurrLine.Contains("=") && !z_a145.z_a152(CurrLine, SourceLines, LineNo))
											{
												int LastEquals = z_a649.z_a714(CurrLine, "=", CurrLine.Length - 1);
												if (LastEquals > -1 && !z_a649.z_a726(CurrLine, LastEquals, BracketType.Curly))
												{
													char BeforeLast = CurrLine[LastEquals - 1];
													if (BeforeLast != '=' && BeforeLast != '!' && BeforeLast != '<' && BeforeLast != '>')
													{
														int PrevEquals = z_a649.z_a714(CurrLine, "=", LastEquals - 1);
														if (PrevEquals > -1 && !z_a649.z_a726(CurrLine, PrevEquals, BracketType.Curly))
														{
															char BeforePrev = CurrLine[PrevEquals - 1];
															if (BeforePrev != '=' && BeforePrev != '!' && BeforePrev != '<' && BeforePrev != '>')
															{
																string Target = z_a649.z_a678(CurrLine, LastEquals, false).Trim();
																if (Target.Length > 0)
																{
																	bool NeedsSplit;
																	// An indexed target is checked by its base name
																	// before the last "[" through z_a1309.z_a77 or
																	// z_a1309.z_a1332. Any other target is checked by
																	// name through z_a989.z_a1028, and a failed lookup
																	// means no split.
																	if (Target.EndsWith("]"))
																	{
																		string BaseName;
																		int BracketPos = z_a649.z_a749(Target, Target.Length - 1, BracketType.Square);
																		if (BracketPos > -1)
																		{
																			BaseName = Target.Substring(0, BracketPos).TrimEnd();
																		}
																		else
																		{
																			BaseName = Target;
																		}
																		NeedsSplit = z_a1309.z_a77(BaseName) || z_a1309.z_a1332(BaseName);
																	}
																	else
																	{
																		string TargetName = z_a649.z_a739(Target);
																		bool Found;
																		if (z_a989.z_a1028(TargetName, Target, out Found))
																		{
																			NeedsSplit = Found;
																		}
																		else
																		{
																			NeedsSplit = false;
																		}
																	}

																	if (NeedsSplit)
																	{
																		OutLineNo++;
																		SourceLines.Insert(OutLineNo, z_a649.z_a655 + CurrLine.Substring(0, LastEquals).Trim() + ";");
																		CurrLine = z_a649.z_a663(CurrLine) + CurrLine.Substring(PrevEquals + 1).TrimStart();
																	}
																}
															}
														}
													}
												}
											}

											z_a493.z_a501(ref CurrLine);

											// Three passes run in a fixed order: class methods,
											// then outer-class static methods, then global
											// methods. Each pass may rewrite the line, write
											// output or insert lines, and bSkipLine is read after
											// the last pass.
											for (int x = 1; x <= 3; x++)
											{
												MethodTarget ScopeToCheck;
												switch (x)
												{
													case 1:
														ScopeToCheck = MethodTarget.ClassMethods;
														break;
													case 2:
														ScopeToCheck = MethodTarget.OuterClassStaticMethods;
														break;
													default:
														ScopeToCheck = MethodTarget.GlobalMethods;
														break;
												}

												z_a1309.z_a1342(ScopeToCheck, ref CurrLine, sb, CurrentTypeParameters, z_a577.z_a586, false, SourceLines, ref OutLineNo, IsDeclaration, Lines, DotToForNames, strSkipWrapping, bIsWrappableStatement, WasMultiLineCurly, out bSkipLine, CSState.z_a1096, ref ConvertedToDotNetToJavaStringHelper, z_a577.z_a590, CSState.z_a1094);
											}

											// A helper wrapped the statement and needs a closing
											// "}". The innermost block waits for a closing brace
											// instead, and any added brace is dropped so it is not
											// closed twice. SkipLine is cleared so the block is
											// not closed on this line, and the "}" with the
											// wrapping prefix is inserted as the next line.
											if (bSkipLine)
											{
												if (CSState.z_a1090.Count > 0)
												{
													CSState.z_a1090.Peek().z_a1063 = HeaderParseState.WaitingForClosingBrace;
													if (WasMultiLineCurly)
													{
														CSState.z_a1090.Peek().z_a1059 = false;
													}
													SkipLine = false;
												}

												WasMultiLineCurly = true;
												OutLineNo++;
												SourceLines.Insert(OutLineNo, strSkipWrapping + "}");
											}

											z_a949.z_a965(ref CurrLine);
											z_a949.z_a966(ref CurrLine);
											if (z_a649.z_a702(CurrLine, "stackalloc", 0, false, true) > -1)
											{
												z_a513.z_a526(CommentKind.ToDo, "There is no equivalent to 'stackalloc' in Java:");
											}

											if (CurrentType != null)
											{
												// For each z_a1079 entry of the current type whose
												// name z_a1309.z_a128 does not accept, bare uses are
												// qualified with z_a1125.z_a1189. The qualified form
												// inside angle brackets is then put back, so uses
												// inside type arguments stay unqualified. Each
												// z_a1125.z_a1189 occurrence is then passed to
												// z_a546.z_a549.
												foreach (IndexerInfo Generic in CurrentType.z_a1079)
												{
													// Don't allow partial replaces
													if (!z_a1309.z_a128(Generic.z_a200))
													{
														z_a649.z_a692(ref CurrLine, Generic.z_a200, z_a1125.z_a1189 + "." + Generic.z_a200, true, false, true);
														z_a649.z_a690(ref CurrLine, "<" + z_a1125.z_a1189 + "." + Generic.z_a200 + ">", "<" + Generic.z_a200 + ">", true, false, true);
													}

													int i = -1;
													while ((i = z_a649.z_a702(CurrLine, z_a1125.z_a1189, i + 1, false, true)) > -1)
													{
														z_a546.z_a549(ref CurrLine, i + z_a1125.z_a1189.Length, Generic.z_a201, z_a1125.z_a1154 + Generic.z_a200, z_a1125.z_a1184 + Generic.z_a200);
													}
												}
											}

											// These four z_a1309 passes run in this order, 1350,
											// 1351, 1353 and then 1352, and each can rewrite the
											// line, write output or insert lines.
											z_a1309.z_a1350(ref CurrLine, false, CSState.z_a1107, z_a577.z_a590, sb, SourceLines, ref OutLineNo, ref ConvertedToDotNetToJavaStringHelper, IsDeclaration);
											z_a1309.z_a1351(ref CurrLine, false, CSState.z_a1107, z_a577.z_a590, sb, SourceLines, ref OutLineNo, ref ConvertedToDotNetToJavaStringHelper, IsDeclaration);
											z_a1309.z_a1353(ref CurrLine, false, CSState.z_a1107, z_a577.z_a590, sb, SourceLines, ref OutLineNo, ref ConvertedToDotNetToJavaStringHelper, IsDeclaration);
											z_a1309.z_a1352(ref CurrLine, false, CSState.z_a1107, z_a577.z_a590, sb, SourceLines, ref OutLineNo, ref ConvertedToDotNetToJavaStringHelper, IsDeclaration);

											z_a569.z_a570(ref CurrLine);

											bool WasFor;
											z_a949.z_a972(ref CurrLine, out WasFor);
											// When z_a949.z_a972 handled a for loop, the two
											// z_a894 passes are skipped. Otherwise their wrapping
											// result is handled the same way as above.
											if (!WasFor)
											{
												z_a989.z_a993.z_a894(ref CurrLine, sb, SourceLines, ref OutLineNo, IsDeclaration, CurrentTypeName, z_a577.z_a590, Lines, DotToForNames, CSState.z_a1096, strSkipWrapping, bIsWrappableStatement, WasMultiLineCurly, out bSkipLine);
												z_a989.z_a994.z_a894(ref CurrLine, sb, SourceLines, ref OutLineNo, IsDeclaration, CurrentTypeName, z_a577.z_a590, Lines, DotToForNames, CSState.z_a1096, strSkipWrapping, bIsWrappableStatement, WasMultiLineCurly, out bSkipLine);
												if (bSkipLine)
												{
													if (CSState.z_a1090.Count > 0)
													{
														CSState.z_a1090.Peek().z_a1063 = HeaderParseState.WaitingForClosingBrace;
														if (WasMultiLineCurly)
														{
															CSState.z_a1090.Peek().z_a1059 = false;
														}
														SkipLine = false;
													}

													WasMultiLineCurly = true;
													OutLineNo++;
													SourceLines.Insert(OutLineNo, strSkipWrapping + "}");
												}
											}

											z_a989.z_a993.z_a895(ref CurrLine, IsDeclaration, CurrentTypeName, z_a577.z_a590, sb, SourceLines, ref OutLineNo, ref ConvertedToDotNetToJavaStringHelper);
											z_a989.z_a993.z_a896(ref CurrLine, IsDeclaration, CurrentTypeName, z_a577.z_a590, sb, SourceLines, ref OutLineNo, ref ConvertedToDotNetToJavaStringHelper);
											z_a989.z_a994.z_a895(ref CurrLine, IsDeclaration, CurrentTypeName, z_a577.z_a590, sb, SourceLines, ref OutLineNo, ref ConvertedToDotNetToJavaStringHelper);
											z_a989.z_a994.z_a896(ref CurrLine, IsDeclaration, CurrentTypeName, z_a577.z_a590, sb, SourceLines, ref OutLineNo, ref ConvertedToDotNetToJavaStringHelper);

											z_a59.z_a63(ref CurrLine, sb, null, SourceLines, LineNo);
										}

										// This rewrite runs for every statement, declaration and
										// header that got this far, and its wrapping result gets
										// the same closing-brace handling.
										z_a949.z_a950(ref CurrLine, sb, SourceLines, ref OutLineNo, DotToForNames, strSkipWrapping, bIsWrappableStatement, WasMultiLineCurly, out bSkipLine, CSState.z_a1096);
										if (bSkipLine)
										{
											if (CSState.z_a1090.Count > 0)
											{
												CSState.z_a1090.Peek().z_a1063 = HeaderParseState.WaitingForClosingBrace;
												if (WasMultiLineCurly)
												{
													CSState.z_a1090.Peek().z_a1059 = false;
												}
												SkipLine = false;
											}

											WasMultiLineCurly = true;
											OutLineNo++;
											SourceLines.Insert(OutLineNo, strSkipWrapping + "}");
										}
									}

									if (ReplyType == LineKind.Other || ReplyType == LineKind.MethodHeader || ReplyType == LineKind.AbstractMethodHeader || ReplyType == LineKind.FileLevelDeclaration)
									{
										// z_a392.z_a419 and z_a265.z_a297 apply only to
										// statements, method headers, abstract headers and
										// type-level declarations.
										z_a392.z_a419(ref CurrLine);
										z_a265.z_a297(ref CurrLine, ref ConvertedToDotNetToJavaStringHelper);
									}

									// Import lines skip these last rewrites, and enum bodies also
									// skip z_a265.z_a307.
									if (!CurrLine.TrimStart().StartsWith("import "))
									{
										z_a265.z_a293(ref CurrLine, SourceLines, ref OutLineNo);
										if (!CSState.z_a1101)
										{
											z_a265.z_a307(ref CurrLine, sb, ref ConvertedToDotNetToJavaStringHelper, z_a65.z_a94(CurrLine));
										}
										z_a949.z_a974(ref CurrLine, sb);
									}

									// An else-if block stores the prefix of the finished line, so
									// the braces it writes later line up with the rewritten text.
									if (IsElseIfBlock)
									{
										BlockInfo CurrBlock = CSState.z_a1090.Peek();
										if (CurrBlock.z_a1062 == BlockType.ElseIfBlock)
										{
											CurrBlock.z_a1058 = z_a649.z_a663(CurrLine);
										}
									}
								}
							}
						}
					}
				} while (false);

				// From here on the line is written; a suppressed line leaves the output untouched.
				if (SkipOutput)
				{
					continue;
				}

				if (HasAttribute && CState.Length > 0)
				{
					z_a513.z_a526(CommentKind.ToDo, z_a1125.z_a1204);
				}

				if (!TypeConvertedFileIn)
				{
					z_a513.z_a523(sb);
				}

				if (HasAttribute)
				{
					if (CState.Length > 0)
					{
						sb.Append(z_a649.z_a654 + z_a649.z_a663(CurrLine) + "//" + CState);
					}
					if (IsDeprecated)
					{
						sb.Append(z_a649.z_a654 + z_a649.z_a663(CurrLine) + "@Deprecated");
						IsDeprecated = false;
					}
				}

				// The first source line gets no z_a649.z_a654 prefix, so the output does not start
				// with it; every later line does.
				if (LineNo == 0)
				{
					sb.Append(CurrLine);
				}
				else
				{
					sb.Append(z_a649.z_a654 + CurrLine);
				}

				if (LineComment.Length > 0)
				{
					sb.Append(" //" + LineComment);
					LineComment = "";
				}

				// An explicit brace requested by a header is written after the line with the
				// innermost block's prefix, followed by any pending line. Without that request,
				// pending text is still written after a line that itself starts with "{".
				if (NeedsCurlyBrace)
				{
					if (CSState.z_a1090.Count > 0)
					{
						sb.Append(z_a649.z_a654 + CSState.z_a1090.Peek().z_a1058 + "{");
					}
					NeedsCurlyBrace = false;
					if (PendingLine.Length > 0)
					{
						sb.Append(z_a649.z_a654 + PendingLine);
						PendingLine = "";
					}
				}
				else if (CurrLine.TrimStart().StartsWith("{") && PendingLine.Length > 0)
				{
					sb.Append(z_a649.z_a654 + PendingLine);
					PendingLine = "";
				}

				// A braceless body has just ended. z_a937.z_a945 pops the finished blocks, and
				// each writes its closing code and, if it got an added "{", its "}".
				if (SkipLine && CSState.z_a1090.Count > 0)
				{
					Queue<ClosedBlock> ClosedBlocks = new Queue<ClosedBlock>();
					bool ClosedClass, ClosedStruct, ClosedMethod, ClosedEnum, ClosedOther, ClosedNamespace;
					z_a937.z_a945(CSState.z_a1090, SourceLines, LineNo, false, ClosedBlocks, out ClosedClass, out ClosedStruct, out ClosedMethod, out ClosedEnum, out ClosedOther, out ClosedNamespace, ref CSState.z_a1101, ref CSState.z_a1097);
					while (ClosedBlocks.Count > 0)
					{
						ClosedBlock ClosedBlock = ClosedBlocks.Dequeue();
						ClosedBlock.z_a1060(sb);
						if (ClosedBlock.z_a1059)
						{
							sb.Append(z_a649.z_a654 + ClosedBlock.z_a1058 + "}");
						}
					}
				}
			}
			catch
			{
				// The exception is recorded together with the output so far, and conversion
				// continues with the next line.
				z_a513.z_a544(sb, TypeConvertedFileIn);
			}
		}

		if (z_a48.z_a52 && outputPath.Length > 0)
		{
			System.IO.File.Delete(outputPath);
		}

		string Imports = "";
		// Imports are added only on fresh runs, and each only when the output does not already
		// contain the same import text.
		if (!TypeConvertedFileIn)
		{
			if (NeedsJavaSwingImport)
			{
				string SwingImport = "import javax.swing.*;";
				if (z_a649.z_a701(sb.ToString(), SwingImport, 0, false, true) == -1)
				{
					Imports = Imports + SwingImport + z_a649.z_a654;
				}
			}
			if (NeedsJavaIOImport)
			{
				string IOImport = "import java.io.*;";
				if (z_a649.z_a701(sb.ToString(), IOImport, 0, false, true) == -1)
				{
					Imports = Imports + IOImport + z_a649.z_a654;
				}
			}
			if (Imports.Length > 0)
			{
				Imports += z_a649.z_a654;
			}
		}

		string Package = "";
		if (!TypeConvertedFileIn)
		{
			CurrentType = null;
			// Namespaces were pushed outermost first, so popping yields innermost first and each
			// is put in front. With A then B pushed, the package becomes "A.B".
			while (CSState.z_a1091.Count > 0)
			{
				if (Package.Length == 0)
				{
					Package = CSState.z_a1091.Pop();
				}
				else
				{
					Package = CSState.z_a1091.Pop() + "." + Package;
				}
			}
			if (Package.Length > 0)
			{
				Package = "package " + Package;
			}

			// Helper class sources are appended after the converted code, and only in full-program
			// mode.
			if (TreatSnippetAsFullProgram)
			{
				if (ConvertedToRefObject)
				{
					sb.Append(z_a649.z_a654 + JavaTargetHelperClasses.RefObjectText);
				}
				if (ConvertedToDotNetToJavaStringHelper)
				{
					sb.Append(z_a649.z_a654 + JavaTargetHelperClasses.DotNetToJavaStringHelperText);
				}
			}
		}

		// The package line comes first, then the imports, then the code with its leading line
		// breaks trimmed. A continuation run returns the code as built.
		if (!TypeConvertedFileIn && Package.Length > 0)
		{
			return Package + ";" + z_a649.z_a654 + z_a649.z_a654 + Imports + sb.ToString().TrimStart('\n', '\r');
		}

		if (Imports.Length > 0)
		{
			return Imports + sb.ToString().TrimStart('\n', '\r');
		}

		return sb.ToString();
	}

	/// <summary>
	/// Second pass of the conversion, which tidies the Java output of the first pass.
	/// </summary>
	/// <param name="source">The output of the first pass</param>
	/// <param name="LOC">Returns the position of the first code line in the output, or -1</param>
	/// <returns>The converted source code</returns>
	internal static string Convert(string source, out int LOC)
	{
		string outputPath = "";
		if (z_a48.z_a52)
		{
			outputPath = Application.ExecutablePath + " FinalPass.txt";
		}

		StringBuilder sb = new StringBuilder();
		string LineComment = "";
		// LOC stays -1 unless a code line is found. For the first code line it is -1 when nothing
		// was written before it, and otherwise one more than the output length at that point, so
		// it is a character position rather than a line count.
		LOC = -1;
		bool FoundFirstCodeLine = false;
		List<string> SourceLines = new List<string>();
		SourceLines.AddRange(z_a649.z_a657(source));

		string CurrLine = "";
		// Lines marked to be ignored are skipped, including braces already merged onto the line
		// before them.
		for (int LVar1 = 0; LVar1 <= SourceLines.Count - 1; LVar1++)
		{
			if (SourceLines[LVar1] == "ignore")
			{
				continue;
			}

			CurrLine = SourceLines[LVar1].TrimEnd('\r');
			if (z_a48.z_a52)
			{
				z_a329.z_a346(outputPath, CurrLine);
			}

			// Called for every line, as in the first pass.
			z_a513.z_a522();

			try
			{
				// Lines shorter than two visible characters, @Deprecated lines and package lines
				// skip all rewrites but still pass through the shared output steps below.
				if (CurrLine.Trim().Length >= 2 && !CurrLine.TrimStart().StartsWith("@Deprecated") && !CurrLine.TrimStart().StartsWith("package "))
				{
					if (CurrLine.TrimStart().StartsWith("//"))
					{
						CurrLine = CurrLine.Replace("//Tangible_doc_comment_start", "/**");
						CurrLine = CurrLine.Replace("//Tangible_doc_comment_body", "");
						CurrLine = CurrLine.Replace("//Tangible_doc_comment_end", "*/");
						if (CurrLine.TrimStart() == "//temp_closing_brace")
						{
							CurrLine = z_a649.z_a663(CurrLine) + "}";
						}
					}
					else
					{
						z_a513.z_a531 = CurrLine;
						if (!FoundFirstCodeLine)
						{
							if (sb.Length == 0)
							{
								LOC = -1;
							}
							else
							{
								LOC = sb.Length + 1;
							}
							FoundFirstCodeLine = true;
						}

						z_a779.z_a828(ref CurrLine, out LineComment);
						z_a392.z_a428(ref CurrLine);

						if (CurrLine.Contains(" " + z_a1125.z_a1157 + " java."))
						{
							z_a513.z_a526(CommentKind.ToDo, "The interface type was changed to the closest equivalent Java type, but the methods implemented will need adjustment:");
						}

						z_a649.z_a692(ref CurrLine, z_a1125.z_a1195 + " ", "", false, false, true);

						// The z_a1125.z_a1173 word is removed, and unless z_a316.z_a320 is set, an
						// @Override line with the same prefix is written before the line.
						if (z_a649.z_a702(CurrLine, z_a1125.z_a1173, 0, false, true) > -1)
						{
							z_a649.z_a692(ref CurrLine, z_a1125.z_a1173 + " ", "", false, false, true);
							if (!z_a316.z_a320)
							{
								sb.Append(z_a649.z_a654 + z_a779.z_a816(z_a649.z_a663(CurrLine) + "@Override"));
							}
						}

						// The pair z_a1125.z_a1177 z_a1125.z_a1162 is reduced to z_a1125.z_a1177.
						// A line that starts with z_a1125.z_a1162 gets it replaced by
						// z_a1125.z_a1178.
						if (CurrLine.TrimStart().StartsWith(z_a1125.z_a1177 + " " + z_a1125.z_a1162))
						{
							z_a649.z_a692(ref CurrLine, z_a1125.z_a1177 + " " + z_a1125.z_a1162, z_a1125.z_a1177, false, false, true);
						}
						if (CurrLine.TrimStart().StartsWith(z_a1125.z_a1162 + " "))
						{
							z_a649.z_a692(ref CurrLine, z_a1125.z_a1162, z_a1125.z_a1178, false, false, true);
						}

						z_a392.z_a415(ref CurrLine);
						z_a779.z_a851(ref CurrLine);
						z_a392.z_a417(ref CurrLine);
						z_a392.z_a416(ref CurrLine);
						z_a392.z_a429(ref CurrLine);
						// Whole "::" tokens become ".".
						z_a649.z_a690(ref CurrLine, "::", ".", true, false, true);

						z_a779.z_a794(ref CurrLine, "UL", "");

						if (CurrLine.Trim().StartsWith("yield "))
						{
							z_a513.z_a526(CommentKind.ToDo, "Java does not have an equivalent to the C# 'yield' keyword:");
						}

						// Java requires a statement after a label, so a label line whose next
						// non-blank line starts with "}" gets an empty statement " ;" appended.
						if (CurrLine.EndsWith(":"))
						{
							int LVar3 = z_a779.z_a838(SourceLines, LVar1 + 1);
							if (LVar3 > -1 && SourceLines[LVar3].Trim().StartsWith("}"))
							{
								CurrLine += " ;";
							}
						}

						z_a265.z_a298(ref CurrLine);
						z_a265.z_a291(ref CurrLine);
						z_a265.z_a309(ref CurrLine);
						z_a949.z_a976(ref CurrLine);

						// An "@" directly followed by a letter starts a word. When z_a439.z_a447
						// accepts the word, the "@" becomes "_", turning "@x" into "_x"; otherwise
						// it is removed, turning "@x" into "x".
						int AtPos = -1;
						while ((AtPos = z_a649.z_a701(CurrLine, "@", AtPos + 1, true, true)) > -1)
						{
							if (AtPos + 1 < CurrLine.Length && char.IsLetter(CurrLine[AtPos + 1]))
							{
								string Word = z_a649.z_a735(CurrLine.Substring(AtPos + 1));
								if (z_a439.z_a447(Word))
								{
									z_a649.z_a689(ref CurrLine, AtPos, 1, "_");
								}
								else
								{
									CurrLine = CurrLine.Remove(AtPos, 1);
								}
							}
						}

						z_a392.z_a430(ref CurrLine);
						z_a513.z_a523(sb);
					}
				}

				// When z_a190.z_a191 is set, brace lines get the z_a779.z_a814 prefix, the same
				// prefix the first pass strips from preserved lines.
				if (z_a190.z_a191)
				{
					if (CurrLine.Trim() == "{" || CurrLine.TrimStart().StartsWith("}"))
					{
						CurrLine = z_a779.z_a814 + CurrLine;
					}
				}

				CurrLine = z_a779.z_a816(CurrLine);

				if (!z_a977.z_a979)
				{
					z_a779.z_a846(CurrLine, SourceLines, LVar1);
				}

				z_a639.z_a643(ref CurrLine, ref LineComment);

				if (sb.Length > 0)
				{
					sb.Append(z_a649.z_a654);
				}

				// With z_a190.z_a192 set, a following line that is exactly "{" is joined onto this
				// one and marked to be ignored, so "void f()" followed by "{" becomes "void f()
				// {".
				if (z_a190.z_a192)
				{
					if (LVar1 + 1 < SourceLines.Count && SourceLines[LVar1 + 1].Trim() == "{")
					{
						sb.Append(CurrLine + " {");
						SourceLines[LVar1 + 1] = "ignore";
					}
					else
					{
						sb.Append(CurrLine);
					}
				}
				else
				{
					sb.Append(CurrLine);
				}

				if (LineComment.Length > 0)
				{
					sb.Append(" //" + LineComment);
					LineComment = "";
				}
			}
			catch
			{
				// A failing line is recorded with the output, and the next line is then processed.
				z_a513.z_a545(sb);
			}
		}

		// Temporary flag prefixes left by earlier steps are removed from the whole output at once.
		sb.Replace("TangibleTempFlag_", "");
		if (z_a48.z_a52)
		{
			System.IO.File.Delete(outputPath);
		}
		return sb.ToString();
	}

	internal static string ConvertSnippetWithMapping(string BaseCode)
	{
		// Defaults to a full-program conversion without the preprocessing option.
		return ConvertSnippetWithMapping(BaseCode, true, false);
	}

	internal static string ConvertSnippetWithMapping(string BaseCode, bool FullProgram, bool prepro)
	{
		// z_a989.z_a992 is set to "//" both before and after preprocessing, so the conversion sees
		// "//" even if preprocessing changed it.
		z_a989.z_a992 = "//";
		int PreprocessResult;
		string TrimmedBaseCode = z_a54.z_a55(BaseCode, out PreprocessResult, FullProgram, false, prepro, null, null, null, null);
		z_a989.z_a992 = "//";

		// Empty preprocessed code gives an empty result without running either pass.
		if (TrimmedBaseCode.Length > 0)
		{
			bool StartInsideMethod;
			if (FullProgram)
			{
				// Only a full program is checked with z_a989.z_a68 for whether it starts inside a
				// method; other snippets start outside one.
				StartInsideMethod = z_a989.z_a68(TrimmedBaseCode);
			}
			else
			{
				StartInsideMethod = false;
			}

			// Three z_a1347 passes run before conversion, for types, members and base-class
			// members in that order. Each works on a fresh list split from the same text, so
			// changes one pass makes to its list do not reach the next.
			List<string> Lines = new List<string>();
			Lines.AddRange(z_a649.z_a657(TrimmedBaseCode));
			z_a1309.z_a1347(Lines, RegexContextType.Types, StartInsideMethod);

			Lines = new List<string>();
			Lines.AddRange(z_a649.z_a657(TrimmedBaseCode));
			z_a1309.z_a1347(Lines, RegexContextType.Members, StartInsideMethod);

			Lines = new List<string>();
			Lines.AddRange(z_a649.z_a657(TrimmedBaseCode));
			z_a1309.z_a1347(Lines, RegexContextType.BaseClassMembers, StartInsideMethod);

			bool UsesRefObject;
			bool UsesStringHelper;
			// A fresh first pass with no prior state runs first, then the second pass. The code
			// position and helper flags are not used, and outer blank space is trimmed from the
			// result.
			TrimmedBaseCode = Convert(TrimmedBaseCode, FullProgram, false, null, StartInsideMethod, out UsesRefObject, out UsesStringHelper);

			int LOC;
			string Result = Convert(TrimmedBaseCode, out LOC);
			return Result.TrimStart('\n', '\r').TrimEnd();
		}

		return "";
	}

	internal static void WritePendingAttribute(string CurrLine, StringBuilder sb, ref string CState, ref bool HasAttribute)
	{
		if (HasAttribute)
		{
			z_a513.z_a526(CommentKind.ToDo, z_a1125.z_a1204);
			z_a513.z_a523(sb);

			sb.Append(z_a649.z_a654 + z_a649.z_a663(CurrLine) + "//" + CState);
			HasAttribute = false;
			CState = "";
		}
	}

	private static void ConvertMethodHeader(ref string CurrLine, ConversionState CSState, StringBuilder sb, List<string> SourceLines, int LineNo, bool TreatSnippetAsFullProgram, bool IsDeprecated, ref bool HasAttribute, ref string CState, ref bool ConvertedToRefObject, List<string> ConvertedIdentifiers, out bool IsStaticConstructor, out bool SkipOutput, out bool LineDone)
	{
		SkipOutput = false;
		LineDone = false;
		// Every method header marks the body as method code. z_a1095 records whether the
		// z_a1125.z_a1185 word appears, and a set z_a1095 later stops z_a1125.z_a1149 from being
		// added.
		CSState.z_a1093 = true;
		CSState.z_a1095 = z_a649.z_a702(CurrLine, z_a1125.z_a1185, 0, false, true) > -1;

		if (z_a649.z_a702(CurrLine, z_a1125.z_a1175, 0) > -1)
		{
			z_a513.z_a526(CommentKind.ToDo, "Java does not support 'partial' methods.");
		}

		// The method name from z_a65.z_a106 is kept on the state and passed to the conversion
		// passes of the body; operator headers recompute it after conversion.
		CSState.z_a1094 = z_a65.z_a106(CurrLine, z_a145.z_a184);

		BlockType BlockType;
		bool IsVirtual = false;
		IsStaticConstructor = false;

		// A "~" without the z_a1125.z_a1171 word becomes a finalize method that throws Throwable,
		// the signature of Java's Object.finalize. Its block is pushed and no other conversion
		// runs.
		int TildePos = z_a649.z_a701(CurrLine, "~", 0);
		if (TildePos > -1 && z_a649.z_a702(CurrLine, z_a1125.z_a1171, 0, false, true) == -1)
		{
			BlockType = BlockType.MethodBlock;
			CurrLine = z_a649.z_a663(CurrLine) + z_a1125.z_a1177 + " void finalize() throws Throwable";
			CSState.z_a1090.Push(new BlockInfo(BlockType, z_a649.z_a663(CurrLine)));
			LineDone = true;
			return;
		}

		z_a949.z_a954(ref CurrLine, CSState.z_a1094, z_a577.z_a586, false, false, false, false, ConvertedIdentifiers, out BlockType, SourceLines, LineNo, true, IsInsideInnerClass(CSState.z_a1089, TreatSnippetAsFullProgram), out IsStaticConstructor, IsDeprecated, out IsVirtual, out CSState.z_a1096);

		if (BlockType == BlockType.OperatorBlock)
		{
			CSState.z_a1094 = z_a65.z_a106(CurrLine, z_a145.z_a184);
		}

		// A property header produces no output. z_a1093 is cleared so the accessor lines that
		// follow are still classified, and a pending attribute is written unless the deprecated
		// marker is set.
		if (BlockType == BlockType.PropertyBlock)
		{
			if (!IsDeprecated)
			{
				WritePendingAttribute(CurrLine, sb, ref CState, ref HasAttribute);
			}
			CSState.z_a1093 = false;
			SkipOutput = true;
			return;
		}

		if (ConvertedIdentifiers.Count > 0)
		{
			ConvertedToRefObject = true;
		}

		// The block is pushed before the static-constructor check, so its closing brace is matched
		// either way.
		CSState.z_a1090.Push(new BlockInfo(BlockType, z_a649.z_a663(CurrLine)));

		if (IsStaticConstructor)
		{
			// A static constructor becomes a bare z_a1125.z_a1185 line, a Java static initializer,
			// with its block already pushed.
			CurrLine = z_a649.z_a663(CurrLine) + z_a1125.z_a1185;
			LineDone = true;
			return;
		}

		bool HasKeyword1195 = z_a649.z_a702(CurrLine, z_a1125.z_a1195, 0, false, true) > -1;
		bool HasKeyword1173 = z_a649.z_a702(CurrLine, z_a1125.z_a1173, 0, false, true) > -1;
		bool HasKeyword1149 = z_a649.z_a702(CurrLine, z_a1125.z_a1149, 0, false, true) > -1;

		// Unless z_a316.z_a322 is set, z_a1125.z_a1149 is added after the access word of
		// qualifying methods. The method must not be static or virtual, must carry none of the
		// z_a1195, z_a1173 or z_a1149 words, must not be in a struct, and needs an access word
		// other than private. With access "public", "public int F()" becomes "public", that word,
		// then "int F()".
		if (!z_a316.z_a322)
		{
			string Access = z_a392.z_a426(CurrLine);
			if (!CSState.z_a1095 && !IsVirtual && !HasKeyword1195 && !HasKeyword1173 && !HasKeyword1149 && !CSState.z_a1100 && Access.Length > 0 && Access != "private")
			{
				z_a649.z_a692(ref CurrLine, Access, Access + " " + z_a1125.z_a1149, false, false, true);
			}
		}

		// The header is finished by z_a392.z_a410, using the index of the method's closing line
		// from z_a145.z_a156.
		z_a392.z_a410(ref CurrLine, SourceLines, LineNo, z_a145.z_a156(SourceLines, LineNo));
	}

	private static void ConvertPreprocessorLine(ref string CurrLine, ref ConversionState CSState, List<string> SourceLines, int LineNo, Stack<ConversionState> CSStateStack, ref bool SkipLine, out bool RemoveLine)
	{
		RemoveLine = false;
		// A braceless body whose close was deferred before this directive is closed now, through
		// SkipLine.
		if (CSState.z_a1092)
		{
			SkipLine = true;
			CSState.z_a1092 = false;
		}

		string Directive = CurrLine.Trim();
		// z_a569.z_a576 works with the state stack and may replace CSState through ref, so later
		// code must use the updated reference.
		z_a569.z_a576(Directive, SourceLines, LineNo, CSStateStack, ref CSState);

		// #else, #elif and #endif get no note. #region and #endregion depend on z_a316.z_a324:
		// "remove" drops the line, "comment" adds the note, and any other value keeps the line
		// without a note. Every other directive gets the note.
		if (!Directive.StartsWith("#else") && !Directive.StartsWith("#elif") && !Directive.StartsWith("#endif"))
		{
			if (Directive.StartsWith("#region") || Directive.StartsWith("#endregion"))
			{
				if (z_a316.z_a324 == "remove")
				{
					RemoveLine = true;
					return;
				}
				if (z_a316.z_a324 == "comment")
				{
					z_a513.z_a526(CommentKind.ToDo, "There is no preprocessor in Java:");
				}
			}
			else
			{
				z_a513.z_a526(CommentKind.ToDo, "There is no preprocessor in Java:");
			}
		}

		// Directives accepted by z_a392.z_a418 become // comments and all others /// comments,
		// both keeping the original prefix.
		if (z_a392.z_a418(Directive))
		{
			CurrLine = z_a649.z_a663(CurrLine) + "//" + CurrLine.Trim();
			return;
		}

		CurrLine = z_a649.z_a663(CurrLine) + "///" + CurrLine.Trim();
	}

	private static void HandleBlockLine(ref string CurrLine, ConversionState CSState, out bool IsBlockLine, out bool SkipOutput, bool TypeConvertedFileIn, StringBuilder sb, List<string> SourceLines, int LineNo, ref int OutLineNo, List<string> ConvertedIdentifiers, Dictionary<string, int> DotToForNames, List<string> TypeScopedItems, ref string LineComment, ref bool SkipLine, ref int NumCatches)
	{
		SkipOutput = false;
		IsBlockLine = false;
		bool EndsStatement;
		bool IsTry = false;
		bool IsCatch = false;
		bool IsFinally = false;
		bool IsElse = false;
		bool IsDo = false;
		bool IsChecked = false;
		bool IsUnchecked = false;
		bool IsUnsafe = false;
		bool IsOpenBrace = false;
		bool IsCloseBrace = false;
		bool IsBreak = false;

		// Inside an enum, only a bare "{" or "}" counts, after trailing ";" and spaces are
		// trimmed, and EndsStatement is false. Elsewhere z_a949.z_a959 classifies the line and its
		// keyword.
		if (CSState.z_a1101)
		{
			string Trimmed = CurrLine.TrimEnd(';', ' ').Trim();
			EndsStatement = false;
			if (Trimmed == "{")
			{
				IsOpenBrace = true;
				IsBlockLine = true;
			}
			else if (Trimmed == "}")
			{
				IsCloseBrace = true;
				IsBlockLine = true;
			}
			else
			{
				IsBlockLine = false;
			}
		}
		else
		{
			z_a949.z_a959(CurrLine, out IsBlockLine, out EndsStatement, ref IsTry, ref IsCatch, ref IsFinally, ref IsElse, ref IsDo, ref IsChecked, ref IsUnchecked, ref IsUnsafe, ref IsOpenBrace, ref IsCloseBrace, ref IsBreak);
		}

		if (IsBlockLine)
		{
			CurrLine = CurrLine.TrimEnd();

			if (IsOpenBrace)
			{
				BlockInfo CurrBlock;
				if (CSState.z_a1090.Count > 0)
				{
					CurrBlock = CSState.z_a1090.Peek();
				}
				else
				{
					CurrBlock = new BlockInfo(BlockType.UnknownBlock, "");
				}

				// The "{" of a namespace or using block is swallowed: the block starts waiting for
				// its closing brace and the line is not written.
				if (CSState.z_a1090.Count > 0 && CurrBlock.z_a1062 == BlockType.NamespaceBlock)
				{
					CurrBlock.z_a1063 = HeaderParseState.WaitingForClosingBrace;
					SkipOutput = true;
					return;
				}

				if (CSState.z_a1090.Count > 0 && CurrBlock.z_a1062 == BlockType.UsingBlock)
				{
					CurrBlock.z_a1063 = HeaderParseState.WaitingForClosingBrace;
					SkipOutput = true;
					return;
				}

				// A "{" that no header is waiting for, including one with no open block, pushes an
				// UnknownBlock already waiting for its "}", so every closing brace has an entry to
				// pop. Either way the brace line itself is written by the caller.
				if (CSState.z_a1090.Count == 0 || CurrBlock.z_a1063 != HeaderParseState.HeaderState)
				{
					CSState.z_a1090.Push(new BlockInfo(BlockType.UnknownBlock, HeaderParseState.WaitingForClosingBrace, z_a649.z_a663(CurrLine)));
					return;
				}

				if (CurrBlock.z_a1063 == HeaderParseState.HeaderState)
				{
					CurrBlock.z_a1063 = HeaderParseState.WaitingForClosingBrace;
					return;
				}
			}
			else if (IsCloseBrace)
			{
				if (CSState.z_a1090.Count > 0)
				{
					// A "}" that ends a do body leaves the block open for the while line and is
					// written as it is.
					if (CSState.z_a1090.Peek().z_a1062 == BlockType.DoWhileBlock)
					{
						return;
					}

					Queue<ClosedBlock> ClosedBlocks = new Queue<ClosedBlock>();
					bool ClosedClass, ClosedStruct, ClosedMethod, ClosedEnum, ClosedOther, ClosedNamespace;
					// z_a937.z_a945 pops every block this brace ends into the queue and reports
					// which kinds closed.
					z_a937.z_a945(CSState.z_a1090, SourceLines, LineNo, true, ClosedBlocks, out ClosedClass, out ClosedStruct, out ClosedMethod, out ClosedEnum, out ClosedOther, out ClosedNamespace, ref CSState.z_a1101, ref CSState.z_a1097);

					if (ClosedEnum)
					{
						z_a392.z_a409(sb, CurrLine, CSState.z_a1103, CSState.z_a1102);
						CSState.z_a1103 = "";
						CSState.z_a1102 = false;
						CSState.z_a1104 = "";
					}

					if (ClosedMethod)
					{
						ResetMethodState(CSState, CurrLine, SourceLines, ref OutLineNo, ConvertedIdentifiers, DotToForNames, ref NumCatches);
					}

					// The first queued block is the one this brace closes; any others are
					// braceless parents ending with it.
					ClosedBlock ClosedBlock = ClosedBlocks.Dequeue();

					if (ClosedNamespace && z_a577.z_a583 > 0)
					{
						z_a577.z_a585();
					}

					// Closing a class or struct writes z_a392.z_a412 output for the type when
					// z_a1108 is set and a type is current. It then pops the type stack, so
					// CurrentType becomes the enclosing type or null, and clears the struct flag
					// and the type-scoped items.
					if (ClosedBlock.z_a1057)
					{
						if (ClosedClass || ClosedStruct)
						{
							if (CSState.z_a1108 && CurrentType != null)
							{
								z_a392.z_a412(CurrentType.z_a1075, sb, z_a649.z_a663(CurrLine));
							}
							CurrentType = null;
							if (CSState.z_a1089.Count > 0)
							{
								CSState.z_a1089.Pop();
								if (CSState.z_a1089.Count > 0)
								{
									CurrentType = CSState.z_a1089.Peek();
								}
							}
							z_a577.z_a582();
							CSState.z_a1100 = false;
							TypeScopedItems.Clear();
						}
					}

					if (!TypeConvertedFileIn)
					{
						z_a513.z_a523(sb);
					}

					// The closed block writes its own closing code first, then the brace line only
					// when z_a1057 is set, then the line comment. Any outer braceless blocks then
					// write their code and, if they got an added "{", a "}".
					ClosedBlock.z_a1060(sb);
					if (ClosedBlock.z_a1057)
					{
						sb.Append(z_a649.z_a654 + CurrLine);
					}

					if (LineComment.Length > 0)
					{
						sb.Append(" //" + LineComment);
						LineComment = "";
					}

					while (ClosedBlocks.Count > 0)
					{
						ClosedBlock OuterBlock = ClosedBlocks.Dequeue();
						OuterBlock.z_a1060(sb);
						if (OuterBlock.z_a1059)
						{
							sb.Append(z_a649.z_a654 + OuterBlock.z_a1058 + "}");
						}
					}

					// z_a1309.z_a1319 gets one more than the remaining block count. With no open
					// block it is still called, and the brace is written by the caller.
					z_a1309.z_a1319(CSState.z_a1090.Count + 1);
					SkipOutput = true;
					return;
				}

				z_a1309.z_a1319(CSState.z_a1090.Count + 1);
				return;
			}
			else
			{
				if (CSState.z_a1090.Count > 0)
				{
					BlockInfo Block = CSState.z_a1090.Peek();
					// A keyword-only line right after a braceless header counts as that header's
					// single statement. The header moves to WaitingForStatement and gets an added
					// "{" when z_a977.z_a979 is set, and SkipLine closes it after output when the
					// line ends a statement.
					if (Block.z_a1063 == HeaderParseState.HeaderState)
					{
						Block.z_a1063 = HeaderParseState.WaitingForStatement;
						if (z_a977.z_a979)
						{
							sb.Append(z_a649.z_a654 + Block.z_a1058 + "{");
							Block.z_a1059 = true;
						}
					}

					if (Block.z_a1063 == HeaderParseState.WaitingForStatement)
					{
						if (EndsStatement)
						{
							SkipLine = true;
						}
					}

					// A break inside a switch converted to if-else is dropped, since the generated
					// branches have no switch to leave; the nearest block that is not an
					// UnknownBlock decides.
					if (IsBreak)
					{
						BlockInfo EnclosingBlock = null;
						BlockInfo[] Blocks = CSState.z_a1090.ToArray();
						for (int i = 0; i < Blocks.Length; i++)
						{
							if (Blocks[i].z_a1062 != BlockType.UnknownBlock)
							{
								EnclosingBlock = Blocks[i];
								break;
							}
						}

						if (EnclosingBlock.z_a1066)
						{
							SkipOutput = true;
							return;
						}
					}
				}

				// Each keyword pushes its block kind and returns; of these, only try, do, checked,
				// unchecked and unsafe also set z_a1093.
				if (IsElse)
				{
					CSState.z_a1090.Push(new BlockInfo(BlockType.ElseBlock, z_a649.z_a663(CurrLine)));
					return;
				}

				if (IsTry)
				{
					CSState.z_a1093 = true;
					CSState.z_a1090.Push(new BlockInfo(BlockType.TryBlock, z_a649.z_a663(CurrLine)));
					return;
				}

				if (IsCatch)
				{
					// A bare catch catches java.lang.Exception, with a variable numbered like
					// typed catches: e for the first in a method, then e2, e3.
					CurrLine = CurrLine + " (java.lang.Exception e";
					NumCatches = NumCatches + 1;
					if (NumCatches > 1)
					{
						CurrLine = CurrLine + NumCatches.ToString();
					}
					CurrLine = CurrLine + ")";
					CSState.z_a1090.Push(new BlockInfo(BlockType.CatchBlock, z_a649.z_a663(CurrLine)));
					return;
				}

				if (IsFinally)
				{
					CSState.z_a1090.Push(new BlockInfo(BlockType.FinallyBlock, z_a649.z_a663(CurrLine)));
					return;
				}

				if (IsDo)
				{
					CSState.z_a1093 = true;
					CSState.z_a1090.Push(new BlockInfo(BlockType.DoWhileBlock, z_a649.z_a663(CurrLine)));
					return;
				}

				if (IsChecked)
				{
					CSState.z_a1093 = true;
					CSState.z_a1090.Push(new BlockInfo(BlockType.CheckedBlock, z_a649.z_a663(CurrLine)));
					z_a513.z_a526(CommentKind.ToDo, "There is no equivalent to an 'checked' block in Java:");
					return;
				}

				if (IsUnchecked)
				{
					CSState.z_a1093 = true;
					CSState.z_a1090.Push(new BlockInfo(BlockType.UncheckedBlock, z_a649.z_a663(CurrLine)));
					z_a513.z_a526(CommentKind.ToDo, "There is no equivalent to an 'unchecked' block in Java:");
					return;
				}

				if (IsUnsafe)
				{
					CSState.z_a1093 = true;
					CSState.z_a1090.Push(new BlockInfo(BlockType.UnsafeBlock, z_a649.z_a663(CurrLine)));
					z_a513.z_a526(CommentKind.ToDo, "There is no equivalent to an 'unsafe' block in Java:");
				}
			}
		}
	}
}
