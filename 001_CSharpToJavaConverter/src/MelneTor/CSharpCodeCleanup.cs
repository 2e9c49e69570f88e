/*
 * Rewrites C# source text, line by line, into a steadier form before conversion. It evens out
 * indentation and tabs, joins statements that run over several lines, and splits lines that hold
 * several statements or braces. It also turns verbatim strings into ordinary ones, orders
 * modifiers, moves constructor initializer calls into the body, and expands "T?" to Nullable<T>.
 * StabilizeCode drives the pass over a mutable list of lines and asks StabilizeLine where to split
 * or whether to join. Helpers may insert lines ahead of the cursor or mark later lines "ignore" so
 * the loop passes over them. ExtractTypes is a separate pass that moves type declarations into a
 * dictionary and then rewrites or deletes the file.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Text;

namespace MelneTor
{
	/// <summary>
	/// Contains methods for performing pre and post-conversion
	/// cleanup to the C# source code.
	/// </summary>
	internal static class CSharpCodeCleanup
	{
		/// <summary>
		/// Compared with trimmed lines to tell line comments from code; "///" lines also start with
		/// it and are told apart afterwards.
		/// </summary>
		private const string CommentMarker = "//";

		/// <summary>
		/// The characters StabilizeLine's scan stops at. Quotes start literals to skip, '[' and '('
		/// open groups whose match is jumped to, and ';', '{' and '}' are the places where a split
		/// can fall.
		/// </summary>
		private static char[] m_cChars = new char[] { '"', '\'', ';', '}', '{', '[', '(' };

		/// <summary>
		/// Optional hook run on each statement line with isStabilizing true; setting the line to
		/// "ignore" makes StabilizeCode drop it without output.
		/// </summary>
		internal delegate void ConvertPostfixAndPrefixIncrementsMethod(ref string line, bool isStabilizing, List<string> lines, int lineIndex);

		/// <summary>
		/// Optional hook run on each code line outside a block comment, except lines split off
		/// earlier, before a continued statement is joined.
		/// </summary>
		internal delegate void MiscCharacterCleanupMethod(ref string line);

		/// <summary>
		/// Performs various stabilizing cleanup tasks on the C# code.
		/// </summary>
		internal static string StabilizeCode(string code, out int lineCount, bool checkLimits, bool isAspFile, bool skipLimits, DetermineASPScriptStatusMethod determineAspScriptStatus, InsertASPContentEmissionSegmentMethod insertAspContentEmissionSegment, MiscCharacterCleanupMethod miscCharacterCleanup, ConvertPostfixAndPrefixIncrementsMethod convertPostfixAndPrefixIncrements)
		{
			// Stays empty unless z_a48.z_a52 is set; then each raw line is passed to z_a329.z_a346
			// with this path, and the file is deleted when the pass ends.
			string logFilePath = "";
			if (z_a48.z_a52)
			{
				logFilePath = Application.ExecutablePath + " CleanupPass.txt";
			}

			// Assigned first because both early returns below leave through it; they report 0
			// lines and an empty result.
			lineCount = 0;

			List<string> lines = new List<string>();
			// This list is changed in place for the whole pass: lines are inserted after the
			// cursor, replaced, or set to "ignore" once merged into an earlier line.
			lines.AddRange(z_a649.z_a657(code));

			if (checkLimits && !skipLimits)
			{
				if (z_a5.z_a6 == z_a151.WindowsAppSolution && z_a5.z_a17 != 100)
				{
					z_a513.z_a542(z_a513.z_a541);
					return "";
				}

				// z_a5.z_a27 receives the line count before any line is changed; a false result
				// ends the pass with an empty string.
				if (!z_a5.z_a27(lines.Count))
				{
					return "";
				}
			}

			z_a145.z_a147(lines);

			// Leading spaces are rewritten in the indent chosen in the options, as tabs are below,
			// so that the later steps count the source's levels in that indent. The source's own
			// indent is taken from the first block it opens.
			int sourceIndent = 0;
			string previousLine = "";
			foreach (string sourceLine in lines)
			{
				if (sourceLine.Trim().Length == 0)
				{
					continue;
				}

				// Only leading spaces are measured, so tabs do not count toward either indent.
				// Blank lines are passed over above so they never become previousLine.
				int outerIndent = previousLine.Length - previousLine.TrimStart(' ').Length;
				int innerIndent = sourceLine.Length - sourceLine.TrimStart(' ').Length;
				// Only the first deeper line after a line ending in "{" sets the unit. For
				// example, "class A {" at 0 spaces followed by a line at 4 spaces gives
				// sourceIndent 4.
				if (sourceIndent == 0 && previousLine.TrimEnd().EndsWith("{") && innerIndent > outerIndent)
				{
					sourceIndent = innerIndent - outerIndent;
				}

				previousLine = sourceLine;
			}

			// Runs only when a unit was found. Each indent becomes indent / sourceIndent levels,
			// and the leftover indent % sourceIndent spaces are kept. With unit 4, a 10-space
			// indent gives two levels, then 2 spaces, then the text.
			for (int i = 0; sourceIndent > 0 && i < lines.Count; i++)
			{
				int indent = lines[i].Length - lines[i].TrimStart(' ').Length;
				lines[i] = ConversionUtilities.GetIndentation(indent / sourceIndent) + lines[i].Substring(indent - indent % sourceIndent);
			}

			StringBuilder output = new StringBuilder();
			string line = "";
			string comment = "";
			// The trailing remark of a line that was carried into the next one. It waits here
			// until the joined line gets its own comment.
			string pendingComment = "";
			int lineIndex = -1;
			// Subtracted from the final list size to give lineCount.
			int blankLineCount = 0;
			bool withinBlockComment = false;
			// Indent strings of open braces, pushed and popped by StabilizeLine. It places a
			// split-off remainder that starts with "}" at the indent of the brace it closes.
			Stack<string> indentStack = new Stack<string>();
			// While set, the statement text is not emitted. It is kept in continuedCode and put in
			// front of the next non-blank line.
			bool isContinued = false;
			string continuedCode = "";
			// Set after a line for which both z_a65.z_a74 and z_a145.z_a152 hold, and cleared at a
			// line of just "}" or "};". While set, StabilizeLine splits before closing braces and
			// leaves lines ending in "," whole.
			bool withinSpecialBlock = false;
			// Counts the split-off lines that have been inserted but not reached yet. Each of the
			// next lines reached consumes one count.
			int splitLinesRemaining = 0;
			// Tracks a run of "///" lines for Java output. The first line is marked as the start,
			// later ones as the body, and the first non-comment line after the run emits an end
			// marker at docCommentIndent.
			bool withinDocComment = false;
			string docCommentIndent = "";
			bool isWebHandler = false;
			// Shared across lines by the two ASP hooks through ref and out arguments.
			// aspEmissionIndex is set by insertAspContentEmissionSegment and passed to
			// determineAspScriptStatus for the following line.
			bool aspWithinScript = false;
			bool aspWithinCodeBlock = false;
			string aspContent = "";
			int aspStartIndex = -1;
			int aspEndIndex = -1;
			int aspEmissionIndex = -1;

			// lineIndex starts at -1 and is raised at the top of the loop, so any continue moves
			// on. Count is read again on every pass, so lines inserted ahead of the cursor are
			// still reached.
			while (lineIndex < lines.Count - 1)
			{
				z_a513.z_a522();
				try
				{
					lineIndex++;
					// Helpers insert new lines after this index and move it forward, so several
					// inserted lines keep their order.
					int insertIndex = lineIndex;
					bool lineFinished = false;

					// Lines that were already merged into a previous line are skipped.
					if (lines[lineIndex] == "ignore")
					{
						continue;
					}

					line = lines[lineIndex].TrimEnd('\r');

					// Remove a doubled semicolon at the end of the line.
					if (line.EndsWith(";;") && !z_a649.z_a721(line, line.Length - 1))
					{
						line = line.Substring(0, line.Length - 1);
					}

					// A carriage return inside a line splits it. The text after it becomes the
					// next line and is handled on a later pass of the loop.
					int carriageReturnIndex = line.IndexOf('\r');
					if (carriageReturnIndex > -1)
					{
						// This should only happen in incorrectly formed source code.
						insertIndex++;
						lines.Insert(insertIndex, line.Substring(carriageReturnIndex + 1));
						line = line.Substring(0, carriageReturnIndex);
					}

					if (z_a48.z_a52)
					{
						z_a329.z_a346(logFilePath, line);
					}

					if (line.Length > 0)
					{
						z_a639.z_a642(ref line, true);
					}

					z_a779.z_a859(ref line);

					// Lines produced by splitting a previous line are not cleaned up again.
					bool skipCleanup;
					// The lines reached right after a split are taken to be the inserted
					// remainders.
					if (splitLinesRemaining > 0)
					{
						splitLinesRemaining--;
						skipCleanup = true;
					}
					else
					{
						skipCleanup = false;
					}

					// Replace the tabs with spaces - for comments only the leading ones.
					if (line.Trim().StartsWith(CommentMarker) || line.TrimStart(new char[0]).StartsWith("/*"))
					{
						// Only the indent before the comment text has its tabs replaced, so tabs
						// inside the text stay. Code lines have all their tabs replaced, but lines
						// inside a block comment keep theirs.
						if (line.IndexOf("\t") > -1)
						{
							int indentLength = line.Length - line.TrimStart(new char[0]).Length;
							line = line.Substring(0, indentLength).Replace("\t", z_a779.z_a814) + line.Substring(indentLength);
						}
					}
					else if (!withinBlockComment)
					{
						z_a649.z_a690(ref line, "\t", z_a779.z_a814, true, false, true);
					}

					// Spaces are removed before the test, so "<%@ WebHandler" also matches.
					// isWebHandler is never cleared, so ASP script handling is off for every later
					// line.
					if (line.Replace(" ", "").StartsWith("<%@WebHandler"))
					{
						// This allows us to skip all code in the web handler file.
						isWebHandler = true;
					}
					else
					{
						// In ASP pages a pending continued statement is joined here, before the
						// script status is found, rather than by the code-only join further down.
						if (isAspFile && !isWebHandler && line.Trim().Length > 0)
						{
							if (isContinued)
							{
								line = continuedCode + " " + line.Trim();
								isContinued = false;
								continuedCode = "";
							}

							bool lineIsHtmlOnly = false;
							bool aspLineChanged = false;
							bool ignoredFlag1;
							bool ignoredFlag2;
							bool ignoredFlag3;
							bool ignoredFlag4;
							bool ignoredFlag5;
							bool ignoredFlag6;
							// The six trailing out flags are not read in this method.
							determineAspScriptStatus(ref line, lines, ref insertIndex, true, false, ref aspWithinScript, ref aspWithinCodeBlock, ref aspStartIndex, ref aspEndIndex, aspEmissionIndex, ref aspContent, ref aspLineChanged, ref lineIsHtmlOnly, out ignoredFlag1, out ignoredFlag2, out ignoredFlag3, out ignoredFlag4, out ignoredFlag5, out ignoredFlag6);

							// This occurs when all of the line is HTML.
							if (lineIsHtmlOnly)
							{
								lineFinished = true;
							}
						}

						if (!lineFinished)
						{
							comment = "";

							if (line.Trim().StartsWith(CommentMarker) && !withinBlockComment)
							{
								// Exactly three slashes count as a doc comment; "////" and longer
								// are handled as ordinary comments.
								if (line.TrimStart(new char[0]).StartsWith("///") && !line.TrimStart(new char[0]).StartsWith("////"))
								{
									z_a949.z_a310(ref line);

									// XML documentation comments are marked for conversion to Java doc comments.
									if (z_a989.z_a1006 == CodeLanguage.JavaCode)
									{
										if (withinDocComment)
										{
											z_a649.z_a690(ref line, "///", "//Tangible_doc_comment_body", false, false, true);
										}
										else
										{
											withinDocComment = true;
											docCommentIndent = z_a649.z_a663(line);
											z_a649.z_a690(ref line, "///", "//Tangible_doc_comment_start", false, false, true);
										}
									}
								}
								else
								{
									if (z_a989.z_a1006 == CodeLanguage.JavaCode && line.TrimStart(new char[0]).StartsWith("//#"))
									{
										// In Java output a "//#" comment gets one more slash in
										// front, so it becomes "///#...", at the same indent.
										line = z_a649.z_a663(line) + "/" + line.TrimStart(new char[0]);
									}
								}
							}
							else
							{
								// The first line that is not a line comment closes an open
								// doc-comment run. The end marker is appended to the output before
								// this line is.
								if (withinDocComment && z_a989.z_a1006 == CodeLanguage.JavaCode)
								{
									output.Append(z_a649.z_a654 + docCommentIndent + "//Tangible_doc_comment_end");
									withinDocComment = false;
									docCommentIndent = "";
								}

								bool wasConcatenated = false;
								// Directive lines skip this statement cleanup unless a block
								// comment is open, where '#' is only comment text.
								if (!line.Trim().StartsWith("#") || withinBlockComment)
								{
									// Kept so that the catch block can emit the text of the line
									// that failed; it is set again after each stage.
									z_a513.z_a531 = line;

									if (!withinBlockComment && !skipCleanup)
									{
										if (!line.TrimStart(new char[0]).StartsWith("/*"))
										{
											// For C# output, multi-line verbatim strings are
											// joined with ControlChars.CrLf; for other outputs
											// they are joined with "\r\n" escapes.
											if (z_a989.z_a1006 == CodeLanguage.CSharpCode)
											{
												ConvertVerbatimStringsWithCrLf(ref line, lines, lineIndex);
											}
											else
											{
												ConvertVerbatimStrings(ref line, lines, lineIndex);
											}
										}

										if (miscCharacterCleanup != null)
										{
											miscCharacterCleanup(ref line);
										}

										// Joining happens after the per-line cleanup, so each part
										// was cleaned on its own line. A blank line between the
										// parts is dropped, and the statement keeps waiting for
										// the next line.
										if (isContinued)
										{
											if (line.Trim().Length == 0)
											{
												continue;
											}

											line = continuedCode + " " + line.Trim();
											isContinued = false;
											continuedCode = "";
											wasConcatenated = true;
										}

										if (!line.TrimStart(new char[0]).StartsWith("/*"))
										{
											// A "{;" line becomes a plain "{" at the same indent.
											if (line.Trim() == "{;")
											{
												line = z_a649.z_a663(line) + "{";
											}

											z_a649.z_a690(ref line, "} ;", "};", true, true, true);
											// Rewrites z_a1125.z_a1162 followed by z_a1125.z_a1177
											// into the opposite order, the same pair
											// ReorderModifiers treats as one leading modifier.
											z_a649.z_a692(ref line, z_a1125.z_a1162 + " " + z_a1125.z_a1177, z_a1125.z_a1177 + " " + z_a1125.z_a1162, false, false, true);
											ReorderModifiers(ref line);
											z_a649.z_a712(ref line);
											// Removes the space between z_a1125.z_a1189 and a
											// following "[". The next step removes the space
											// before a ".".
											z_a649.z_a692(ref line, z_a1125.z_a1189 + " [", z_a1125.z_a1189 + "[", false, false, true);
											z_a649.z_a690(ref line, " .", ".", true, false, true);
										}

										z_a513.z_a531 = line;
									}

									bool handled;
									// When z_a145.z_a155 reports the line handled, nothing more is
									// done to it and it is emitted as it stands. It receives
									// withinBlockComment and insertIndex by reference.
									z_a145.z_a155(ref line, lines, ref insertIndex, ref withinBlockComment, out handled, wasConcatenated);
									if (handled)
									{
										lineFinished = true;
									}
									else if (line.Trim().Length == 0)
									{
										blankLineCount++;
										lineFinished = true;
									}
									else if (line.Trim().Trim('\0').Length == 0)
									{
										line = "";
										blankLineCount++;
										lineFinished = true;
									}
									else
									{
										// The trailing comment is taken off the line into comment;
										// it is appended again after " //" when the line is
										// emitted.
										z_a779.z_a828(ref line, out comment);

										// Attach a remark that was set aside from a previous continued line.
										if (pendingComment.Length > 0)
										{
											if (comment.Length == 0)
											{
												comment = pendingComment;
											}
											else
											{
												// Both remarks are kept: a line comment "x" with a
												// pending "y" gives "x - y".
												comment = comment + " - " + pendingComment;
											}

											pendingComment = "";
										}

										// When z_a65.z_a75 holds and the line ends in
										// "=delegate{};" with spaces ignored, everything from the
										// last "=" is cut: "x = delegate { };" becomes "x;".
										if (z_a65.z_a75(line) && line.Replace(" ", "").EndsWith("=delegate{};"))
										{
											int equalsIndex = line.LastIndexOf("=");
											line = line.Substring(0, equalsIndex).TrimEnd(new char[0]) + ";";
										}

										string nextLine = "";
										// The next code line as chosen by z_a779.z_a840. When
										// there is none, nextLine stays empty, and the
										// continuation branch below is skipped, so a last
										// statement is never held back.
										int nextLineIndex = z_a779.z_a840(lines, lineIndex + 1, true, withinBlockComment);
										if (nextLineIndex > -1)
										{
											nextLine = lines[nextLineIndex].Trim();

											// Remove trailing comments so that they won't impede next line recognition.
											string nextLineComment;
											z_a779.z_a828(ref nextLine, out nextLineComment);
										}

										// An ASP line ending in "=> {" whose next line starts with
										// "%>" ends the whole pass. The result holds only the
										// to-do text from z_a513.z_a530, and everything appended
										// so far is dropped.
										if (isAspFile && line.TrimEnd(new char[0]).EndsWith("{") && nextLine.TrimStart(new char[0]).StartsWith("%>") && line.TrimEnd(new char[0]).Replace(" ", "").EndsWith("=>{"))
										{
											string result = "";
											z_a513.z_a530(ref result, CommentKind.ToDo, "There is no VB equivalent to the MVC C# approach of placing html within C# lambda's - see the original ASP.NET page.");
											return result;
										}

										bool needsContinuation;
										int splitIndex;
										int openCurlyIndex;
										// StabilizeLine sets either splitIndex, the last character
										// to keep on this line, or needsContinuation.
										// openCurlyIndex is set only together with
										// needsContinuation.
										StabilizeLine(ref line, nextLine, indentStack, withinSpecialBlock, out needsContinuation, out splitIndex, out openCurlyIndex);
										// An initializer brace left open is first offered to
										// z_a145.z_a148 with its index. When that returns true,
										// the line is not emitted here; lineIndex is passed by
										// reference.
										if (needsContinuation && openCurlyIndex > -1)
										{
											if (z_a145.z_a148(line, lines, ref lineIndex, openCurlyIndex))
											{
												continue;
											}
										}

										// Move the code following the split point to a new line.
										if (splitIndex > -1)
										{
											// A split at the last character leaves nothing to
											// move. With splitIndex 5 on "a = 1; b = 2;", the line
											// keeps "a = 1;", and "b = 2;" is inserted after it
											// with no extra level because the kept part ends in
											// ';'.
											if (splitIndex < line.Length - 1)
											{
												splitLinesRemaining++;
												string remainder = line.Substring(splitIndex + 1).TrimStart(new char[0]);

												// A lone ";" after a closing z_a1125.z_a1198
												// statement is kept on the same line, and so is an
												// auto-property initializer after its "}", as in "} = 5;".
												if (!(remainder.TrimEnd(new char[0]) == ";" && z_a649.z_a659(line.TrimStart(new char[0]), z_a1125.z_a1198, false, true)) && !(remainder.StartsWith("=") && line.Substring(0, splitIndex + 1).Trim() == "}"))
												{
													line = line.Substring(0, splitIndex + 1).TrimEnd(new char[0]);
													// The inserted part gets one extra level after a
													// kept part ending in "{", or after a header that
													// ends in none of ';', '}', ':' or '{'. A kept part
													// ending in ':' gets one only when it starts with
													// z_a1125.z_a1132 and a space, or with
													// z_a1125.z_a1137.
													bool startsWithClosingCurly = false;
													int indent;
													if (remainder.StartsWith("}"))
													{
														startsWithClosingCurly = true;
														indent = 0;
													}
													else if (line.EndsWith("{"))
													{
														indent = 1;
													}
													else if (remainder.StartsWith("{"))
													{
														indent = 0;
													}
													else if (line.EndsWith("}"))
													{
														indent = 0;
													}
													else if (line.EndsWith(";"))
													{
														indent = 0;
													}
													else if (line.EndsWith(":"))
													{
														if ((line.TrimStart(new char[0]).StartsWith(z_a1125.z_a1132 + " ") || line.TrimStart(new char[0]).StartsWith(z_a1125.z_a1137)))
														{
															indent = 1;
														}
														else
														{
															indent = 0;
														}
													}
													else
													{
														indent = 1;
													}

													// A remainder starting with "}" takes the indent
													// stored for the brace it closes, when the stack
													// holds one.
													if (startsWithClosingCurly && indentStack.Count > 0)
													{
														lines.Insert(lineIndex + 1, indentStack.Peek() + remainder);
													}
													else
													{
														lines.Insert(lineIndex + 1, z_a649.z_a663(line) + (indent == 1 ? z_a779.z_a814 : "") + remainder);
													}
												}
											}
										}
										else if (lines.Count > lineIndex + 1 && nextLine.Length > 0)
										{
											if (needsContinuation)
											{
												// When z_a779.z_a840 found the next code line more
												// than one line ahead, the line returned by
												// z_a779.z_a838 is checked for a directive. An "#if"
												// puts this statement into each branch through
												// InsertPreprocessorElse, and this line is not
												// emitted. "#elif", "#else" or "#endif" emit the
												// line without joining.
												if (nextLineIndex > lineIndex + 1)
												{
													int directiveIndex = z_a779.z_a838(lines, lineIndex + 1, withinBlockComment);

													if (lines[directiveIndex].TrimStart(new char[0]).StartsWith("#"))
													{
														if (lines[directiveIndex].TrimStart(new char[0]).StartsWith("#if"))
														{
															InsertPreprocessorElse(lines, line, directiveIndex);
															continue;
														}
														else if (lines[directiveIndex].TrimStart(new char[0]).StartsWith("#elif") || lines[directiveIndex].TrimStart(new char[0]).StartsWith("#else") || lines[directiveIndex].TrimStart(new char[0]).StartsWith("#endif"))
														{
															lineFinished = true;
														}
													}
												}

												if (!lineFinished)
												{
													// The statement continues on the next line.
													isContinued = true;
													continuedCode = line;

													if (comment.Length > 0)
													{
														if (withinBlockComment)
														{
															continuedCode = continuedCode + " /*" + comment;
															withinBlockComment = false;
														}
														else
														{
															pendingComment = comment;
														}

														comment = "";
													}

													z_a513.z_a523(output);

													continue;
												}
											}
											else
											{
												// A statement that does not continue clears any
												// leftover continuation state.
												isContinued = false;
												continuedCode = "";
											}
										}

										if (!lineFinished)
										{
											// The flag changes after StabilizeLine has seen this
											// line, so the change applies from the next line on.
											if (withinSpecialBlock)
											{
												if (line.Trim() == "}" || line.Trim() == "};")
												{
													withinSpecialBlock = false;
												}
											}
											else if (z_a65.z_a74(line) && z_a145.z_a152(line, lines, lineIndex))
											{
												withinSpecialBlock = true;
											}

											// Each keyword gets its own call, z_a1125.z_a1130 and
											// then z_a1125.z_a1189. A call changes the line only
											// when ":keyword(" is present once the spacing is
											// tightened.
											if (z_a989.z_a1006 == CodeLanguage.CSharpCode || z_a989.z_a1006 == CodeLanguage.JavaCode)
											{
												MoveConstructorInitializer(ref line, lines, lineIndex, ref insertIndex, z_a1125.z_a1130);
												MoveConstructorInitializer(ref line, lines, lineIndex, ref insertIndex, z_a1125.z_a1189);
											}

											z_a513.z_a531 = line;
										}
									}
								}

								if (!lineFinished)
								{
									z_a639.z_a642(ref line, false);
									// Lines holding a lone brace skip every rewrite below.
									if (line.Trim() == "{" || line.Trim() == "}")
									{
										//Do Nothing
									}
									else
									{
										// Preprocessor directives are handled separately from statements.
										if (line.Trim().StartsWith("#"))
										{
											z_a779.z_a828(ref line, out comment);
											// A directive resolved by the omitted or the
											// copied-unconverted symbols is not emitted.
											bool directiveHandled;
											_g336._g396(line, lines, lineIndex, out directiveHandled);
											if (!directiveHandled)
											{
												_g336._g397(line, lines, lineIndex, out directiveHandled);
											}

											if (directiveHandled)
											{
												continue;
											}

											// For an "#if" line, z_a145.z_a177 is handed the lines
											// and StabilizeLine as a delegate, so the same split
											// and join rules can be applied to the block.
											if (line.TrimStart(new char[0]).StartsWith("#if"))
											{
												z_a145.z_a177(lines, lineIndex, new z_a145.StabilizeLineMethod(StabilizeLine));
											}

											z_a949.z_a951(ref line);
										}
										else
										{
											string extraComment;
											z_a949.z_a960(ref line, out extraComment, isAspFile);
											if (extraComment.Length > 0)
											{
												// Set aside the code comment so that it can be emitted with the
												// converted code.
												comment += extraComment;
											}

											// When the hook turns the line into "ignore", the line
											// is dropped without output, like lines merged
											// earlier.
											if (convertPostfixAndPrefixIncrements != null)
											{
												convertPostfixAndPrefixIncrements(ref line, true, lines, lineIndex);
												if (line == "ignore")
												{
													continue;
												}
											}

											if (z_a989.z_a1006 != CodeLanguage.JavaCode)
											{
												z_a949.z_a957(ref line);
											}

											// Remove extraneous spaces around operators and brackets.
											z_a649.z_a690(ref line, "< =", "<=", true, false, true);
											z_a649.z_a690(ref line, "> =", ">=", true, false, true);
											z_a649.z_a690(ref line, ") (", ")(", true, false, true);
											z_a649.z_a690(ref line, "( ", "(", true, false, true);
											z_a649.z_a690(ref line, " )", ")", true, false, true);
											z_a649.z_a690(ref line, "] [", "][", true, false, true);
											z_a649.z_a690(ref line, "[ ", "[", true, false, true);
											z_a649.z_a690(ref line, " ]", "]", true, false, true);
											z_a649.z_a690(ref line, ", ]", ",]", true, false, true);
											z_a649.z_a690(ref line, "[ ]", "[]", true, false, true);
											z_a649.z_a690(ref line, ") [", ")[", true, false, true);
											z_a649.z_a690(ref line, " ,", ",", true, false, true);
											z_a649.z_a690(ref line, ",}", "}", true, false, true);
											z_a649.z_a690(ref line, ", }", " }", true, false, true);
											z_a649.z_a690(ref line, "+ =", "+=", true, false, true);
											z_a649.z_a690(ref line, "- =", "-=", true, false, true);
											// A "++" or "--" directly followed by "=" gets a
											// space, so the operator and the "=" stay separate
											// after the "+ =" and "- =" joins above.
											z_a649.z_a690(ref line, "++=", "++ =", true, false, true);
											z_a649.z_a690(ref line, "--=", "-- =", true, false, true);

											// When the line contains z_a1125.z_a1171, each listed
											// operator character directly after it gets a space
											// before it.
											if (line.IndexOf(z_a1125.z_a1171) > -1)
											{
												string[] operators = new[] { "&", "|", "!", "~", "%", "^", "+", "-", "*", "/", "=", "<", ">" };

												foreach (string operatorText in operators)
												{
													z_a649.z_a690(ref line, z_a1125.z_a1171 + operatorText, z_a1125.z_a1171 + " " + operatorText, false, false, true);
												}
											}

											// Separate array brackets from the following name.
											int insertSpaceIndex = -1;
											// Only the first "[]" is looked at, and "[,]" only
											// when there is no "[]". A space is added after the
											// brackets unless a space, '{', '[', '>', ';' or ')'
											// follows, so "int[]a" becomes "int[] a" while
											// "List<int[]>" stays as it is.
											int arrayBracketsIndex = z_a649.z_a701(line, "[]", 0, false, true);
											if (arrayBracketsIndex > -1)
											{
												insertSpaceIndex = arrayBracketsIndex + 2;
											}
											else
											{
												arrayBracketsIndex = z_a649.z_a701(line, "[,]", 0, false, true);
												if (arrayBracketsIndex > -1)
												{
													insertSpaceIndex = arrayBracketsIndex + 3;
												}
											}

											if (insertSpaceIndex > -1 && insertSpaceIndex < line.Length && line[insertSpaceIndex] != ' ' && line[insertSpaceIndex] != '{' && line[insertSpaceIndex] != '[' && line[insertSpaceIndex] != '>' && line[insertSpaceIndex] != ';' && line[insertSpaceIndex] != ')')
											{
												line = line.Insert(insertSpaceIndex, " ");
											}

											ConvertNullableTypes(ref line);

											// A space before the final ';' is removed, except on a
											// line that is only ";".
											if (line.EndsWith(" ;") && line.Trim() != ";")
											{
												line = line.Substring(0, line.Length - 2) + ";";
											}

											if (z_a649.z_a701(line, ". ", 0, false, true) > -1)
											{
												z_a649.z_a690(ref line, ". ", ".", true, false, true);
											}
										}
									}
								}
							}
						}
					}

					// Runs for every line that reaches this point and is told whether the file is
					// ASP. When it asks for a repeat, the changed line is stored back and
					// lineIndex steps back one, so the next pass handles that line again.
					if (insertAspContentEmissionSegment != null)
					{
						bool repeatLine;
						insertAspContentEmissionSegment(isAspFile, ref line, ref aspContent, ref aspStartIndex, ref aspEndIndex, out aspEmissionIndex, out repeatLine);
						if (repeatLine)
						{
							lines[lineIndex] = line;
							lineIndex--;
							continue;
						}
					}

					// The code is appended after z_a649.z_a654, followed by the trailing comment
					// set aside earlier.
					z_a513.z_a523(output);
					output.Append(z_a649.z_a654 + line);
					if (comment.Length > 0)
					{
						output.Append(" //" + comment);
						comment = "";
					}
				}
				catch
				{
					// Any exception while handling a line sets z_a513.z_a520 to false, writes a
					// to-do comment, and emits the last text kept in z_a513.z_a531. The loop then
					// goes on with the next line.
					z_a513.z_a520 = false;
					z_a513.z_a527(output, CommentKind.ToDo, "The following line could not be converted:");
					output.Append(z_a649.z_a654 + z_a513.z_a531);
				}
			}

			// The final list size counts inserted lines and "ignore" markers alike, less the blank
			// lines counted during the pass.
			lineCount = lines.Count - blankLineCount;

			if (z_a48.z_a52)
			{
				File.Delete(logFilePath);
			}

			return output.ToString();
		}

		/// <summary>
		/// Converts the nullable shorthand (T?) to Nullable&lt;T&gt;.
		/// </summary>
		private static void ConvertNullableTypes(ref string line)
		{
			// Each '?' found by z_a649.z_a701 is tested in turn: "??" and "?." are passed over, as
			// is a '?' that may start a conditional expression. Otherwise the name before it is
			// rewritten throughout the line, for example "int? x" becomes "Nullable<int> x".
			int questionIndex = -1;
			while ((questionIndex = z_a649.z_a701(line, "?", questionIndex + 1, true, true)) > -1)
			{
				if (questionIndex + 1 < line.Length && line[questionIndex + 1] == '?')
				{
					// Steps past the second '?' so that the next search starts after the pair.
					questionIndex++;
					continue;
				}
				// "?." is the null-conditional access, not a nullable type.
				if (questionIndex + 1 < line.Length && line[questionIndex + 1] == '.')
					continue;

				// A '?' followed by a ':' may be a conditional expression rather than a nullable type.
				int colonIndex = z_a649.z_a701(line, ":", questionIndex, true, true);
				// A colon later in the line may close a conditional, unless it starts ": base" or
				// ": this" with spaces ignored. Such a '?' with whitespace before it is always
				// taken as conditional.
				if (colonIndex > -1 && !line.Substring(colonIndex).Replace(" ", "").StartsWith(":base") && !line.Substring(colonIndex).Replace(" ", "").StartsWith(":this"))
				{
					if (questionIndex - 1 > -1 && Char.IsWhiteSpace(line[questionIndex - 1]))
					{
						continue;
					}

					bool isConditional;
					int conditionEndIndex;

					// When the line starts with z_a1125.z_a1182, or the text before '?' fails
					// z_a779.z_a827, z_a145.z_a168 finds where the condition ends. The '?' is kept
					// as a nullable mark only when z_a1125.z_a1168 and a space follow there.
					if (z_a649.z_a659(line.TrimStart(new char[0]), z_a1125.z_a1182 + " ", false, !(z_a989.z_a1006 == CodeLanguage.VBCode)) || !z_a779.z_a827(line.Substring(0, questionIndex).Trim().Replace(" ", "")))
					{
						z_a145.z_a168(line, questionIndex, out isConditional, out conditionEndIndex);
						if (!z_a649.z_a659(line.Substring(conditionEndIndex).TrimStart(new char[0]), z_a1125.z_a1168 + " ", false, !(z_a989.z_a1006 == CodeLanguage.VBCode)))
						{
							continue;
						}
					}
				}

				// An empty name leaves the line unchanged. Both replacements cover the whole line,
				// and the search then resumes one past the old index.
				string typeName = z_a649.z_a740(line.Substring(0, questionIndex));
				if (typeName.Length > 0)
				{
					z_a649.z_a690(ref line, typeName + "?", "Nullable<" + typeName + ">", false);
					z_a649.z_a690(ref line, typeName + " ?", "Nullable<" + typeName + ">", false);
				}
			}
		}

		/// <summary>
		/// Moves modifiers into a consistent order.
		/// </summary>
		private static void ReorderModifiers(ref string line)
		{
			// Each pass swaps every trailing-then-leading pair into leading-then-trailing order,
			// and passes repeat until one changes nothing. The two-word z_a1177 + " " + z_a1162
			// entry is tried before the single words, so that pair moves as a unit.
			string[] leadingModifiers = new string[] { z_a1125.z_a1176, z_a1125.z_a1178, z_a1125.z_a1177 + " " + z_a1125.z_a1162, z_a1125.z_a1177, z_a1125.z_a1162 };
			string[] trailingModifiers = new string[] { z_a1125.z_a1185, z_a1125.z_a1183, z_a1125.z_a1127, z_a1125.z_a1195, z_a1125.z_a1173, z_a1125.z_a1168 };
			bool changed = true;
			string previousLine = line;
			// A leading modifier moves past one trailing modifier per swap. Behind two trailing
			// modifiers it may need two changing passes, so a third pass is what confirms nothing
			// changed.
			while (changed)
			{
				for (int leadingIndex = 0; leadingIndex < leadingModifiers.Length; leadingIndex++)
				{
					for (int trailingIndex = 0; trailingIndex < trailingModifiers.Length; trailingIndex++)
					{
						z_a649.z_a692(ref line, trailingModifiers[trailingIndex] + " " + leadingModifiers[leadingIndex], leadingModifiers[leadingIndex] + " " + trailingModifiers[trailingIndex], false, false, true);
					}
				}

				if (line != previousLine)
				{
					changed = true;
					previousLine = line;
				}
				else
				{
					changed = false;
				}
			}
		}

		/// <summary>
		/// Determines where a line has to be split or whether it continues on the next line.
		/// </summary>
		internal static void StabilizeLine(ref string line, string nextLine, Stack<string> indentStack, bool withinSpecialBlock, out bool needsContinuation, out int splitIndex, out int openCurlyIndex)
		{
			// Checks run in order: lines made of or starting with a brace, the special-block
			// rules, keyword and label lines by first word, a scan of literals and brackets, and
			// finally a look at nextLine. The first rule that applies sets its output and returns.
			needsContinuation = false;
			splitIndex = -1;
			openCurlyIndex = -1;
			string trimmedLine = line.TrimStart(new char[0]);
			// A lone "{" pushes its indent, and a lone "}" or "};" pops one; an empty stack is
			// tolerated.
			if (trimmedLine == "{")
			{
				indentStack.Push(z_a649.z_a663(line));
				return;
			}

			if (trimmedLine == "}" || trimmedLine == "};")
			{
				if (indentStack.Count > 0)
				{
					indentStack.Pop();
				}

				return;
			}

			// For "{ x = 1;", splitIndex is the brace's index. The caller keeps "{" and moves "x =
			// 1;" down one level because the kept part ends in "{".
			if (trimmedLine.StartsWith("{"))
			{
				indentStack.Push(z_a649.z_a663(line));
				splitIndex = line.IndexOf("{");
				return;
			}

			// "};" stays together: splitIndex is one past the '}', that is the ';'.
			if (trimmedLine.StartsWith("};"))
			{
				if (indentStack.Count > 0)
				{
					indentStack.Pop();
				}

				splitIndex = line.IndexOf("}") + 1;
				return;
			}

			// A leading "}" is split off right after itself, except for "} while", which goes on
			// to the keyword checks.
			if (trimmedLine.StartsWith("}"))
			{
				if (indentStack.Count > 0)
				{
					indentStack.Pop();
				}

				// Don't allow false positives based on do - while loops.
				if (!line.Replace(" ", "").StartsWith("}while"))
				{
					splitIndex = line.IndexOf("}");
					return;
				}
			}

			// In a special block, a closing brace splits the line just before it. A line ending in
			// "," is left whole unless it starts with "[" and z_a649.z_a726 reports the last comma
			// inside square brackets. A line followed by one starting with "}" is also left whole.
			if (withinSpecialBlock)
			{
				int closingCurlyIndex = z_a649.z_a701(line, "}", 0);
				if (closingCurlyIndex > -1)
				{
					splitIndex = closingCurlyIndex - 1;
					return;
				}
				else if (trimmedLine.EndsWith(","))
				{
					if (!trimmedLine.StartsWith("[") || !z_a649.z_a726(trimmedLine, trimmedLine.Length - 1, BracketType.Square))
					{
						return;
					}
				}
				else if (nextLine.StartsWith("}"))
				{
					return;
				}
			}

			// A positive keywordLength means the keyword, or the case or label text through its
			// colon, is kept alone on the line. isControlStatement means the split falls after the
			// statement's parenthesised part.
			int keywordLength = 0;
			bool isControlStatement = false;
			string firstWord = z_a649.z_a736(trimmedLine);
			if (firstWord == z_a1125.z_a1139)
			{
				keywordLength = z_a1125.z_a1139.Length;
			}
			else if (firstWord == z_a1125.z_a1192)
			{
				keywordLength = z_a1125.z_a1192.Length;
			}
			else if (firstWord == z_a1125.z_a1150)
			{
				keywordLength = z_a1125.z_a1150.Length;
			}
			else if (firstWord == z_a1125.z_a1141)
			{
				// z_a1125.z_a1141 followed by z_a1125.z_a1156 is handled as a control statement.
				// Followed by anything else, the split falls after the keyword.
				if (z_a649.z_a659(trimmedLine.Substring(z_a1125.z_a1141.Length).TrimStart(new char[0]), z_a1125.z_a1156, false, true))
				{
					isControlStatement = true;
				}
				else
				{
					keywordLength = z_a1125.z_a1141.Length;
				}
			}
			else if (firstWord == z_a1125.z_a1133)
			{
				// Counts as a control statement when z_a649.z_a731 gives '(' after the keyword, or
				// when the line is the bare keyword and the next line starts with "(".
				int afterKeywordIndex = line.IndexOf(z_a1125.z_a1133) + z_a1125.z_a1133.Length;
				if (z_a649.z_a731(line, afterKeywordIndex) == '(')
				{
					isControlStatement = true;
				}
				else if (trimmedLine == z_a1125.z_a1133 && nextLine.StartsWith("("))
				{
					isControlStatement = true;
				}
			}
			else if (firstWord == z_a1125.z_a1156
				 || firstWord == z_a1125.z_a1152
				 || firstWord == (z_a1125.z_a1152 + z_a1125.z_a1140)
				 || firstWord == z_a1125.z_a1198
				 || firstWord == z_a1125.z_a1188
				 || firstWord == z_a1125.z_a1193
				 || firstWord == z_a1125.z_a1165
				 || firstWord == z_a1125.z_a1151)
			{
				isControlStatement = true;
			}
			else if (z_a649.z_a659(trimmedLine, z_a1125.z_a1132, false, true))
			{
				// Everything through the first colon found by z_a649.z_a701 stays on the line.
				int caseColonIndex = z_a649.z_a701(line, ":", 0);
				if (caseColonIndex > -1)
				{
					keywordLength = line.Substring(0, caseColonIndex + 1).Trim().Length;
				}
			}
			else if (line.IndexOf(":") > -1)
			{
				// Any other colon marks a label only when no '?' comes before it, it is not part
				// of "::", and the text before it passes z_a779.z_a827. If "retry" passes, "retry:
				// x++;" at indent 0 gives keywordLength 6 and splits after the colon.
				int colonIndex = z_a649.z_a701(trimmedLine, ":", 0);
				if (colonIndex > -1)
				{
					int questionIndex = trimmedLine.IndexOf("?");
					if (questionIndex == -1 || questionIndex > colonIndex)
					{
						if (colonIndex == trimmedLine.Length - 1 || trimmedLine[colonIndex + 1] != ':')
						{
							string label = trimmedLine.Substring(0, colonIndex).TrimEnd(new char[0]);
							if (z_a779.z_a827(label))
							{
								keywordLength = colonIndex + 1;
							}
						}
					}
				}
			}

			// The split falls at the parenthesis that closes the first "(". With no match the
			// statement continues on the next line; with no "(" it continues unless the line ends
			// in ';'.
			if (isControlStatement)
			{
				int openParenIndex = line.IndexOf("(");
				if (openParenIndex > -1)
				{
					int closeParenIndex = z_a649.z_a710(line, openParenIndex, BracketType.Round);
					if (closeParenIndex > -1 && closeParenIndex < line.Length)
					{
						splitIndex = closeParenIndex;
						return;
					}

					needsContinuation = true;
					return;
				}
				else if (!line.EndsWith(";"))
				{
					needsContinuation = true;
					return;
				}
			}
			else if (keywordLength > 0)
			{
				if (trimmedLine.Length > keywordLength)
				{
					// The last character of the keyword or label: a 4-space indent with
					// keywordLength 6 gives splitIndex 9. A line holding only the keyword is left
					// whole.
					splitIndex = z_a649.z_a663(line).Length + keywordLength - 1;
				}

				return;
			}

			// Quotes jump to the end of their literal, and '[' and '(' jump to their match. The
			// first ';' or stray brace then decides the split. A literal or bracket left open
			// means the statement continues.
			int index = -1;
			while (index < line.Length - 1 && (index = line.IndexOfAny(m_cChars, index + 1)) > -1)
			{
				if (!Char.IsWhiteSpace(line[index]))
				{
					if (line[index] == '"')
					{
						index = z_a649.z_a725(line, index);
						if (index == -1)
						{
							needsContinuation = true;
							return;
						}
					}
					else if (line[index] == '\'')
					{
						index = z_a649.z_a724(line, index);
						if (index == -1)
						{
							needsContinuation = true;
							return;
						}
					}
					else if (line[index] == ';')
					{
						// Splits right after the first ';' outside literals and brackets: "a = 1;
						// b = 2;" gives 5. A ';' at the end also returns here, so a complete
						// statement never reaches the nextLine checks.
						splitIndex = index;
						return;
					}
					else if (line[index] == '}')
					{
						// A '}' in mid-line splits just before itself, unless it is the last
						// character or z_a1125.z_a1198 follows it.
						if (index < line.Length - 1 && !z_a649.z_a659(line.Substring(index + 1).TrimStart(new char[0]), z_a1125.z_a1198, false, true))
						{
							splitIndex = index - 1;
							return;
						}
					}
					else if (line[index] == '{')
					{
						// Pass over any array or object initializers.
						char previousChar = z_a649.z_a732(line, index - 1);
						// After ']', the brace is split off only when z_a649.z_a739 finds
						// z_a1125.z_a1189 before the bracket group. Otherwise, and always after
						// '=', the braces are passed over as an initializer.
						if (previousChar == ']')
						{
							int closeBracketIndex = line.LastIndexOf("]", index);
							int openBracketIndex = z_a649.z_a711(line, closeBracketIndex, BracketType.Square);
							if (openBracketIndex > -1 && z_a649.z_a739(line.Substring(0, openBracketIndex)) == z_a1125.z_a1189)
							{
								splitIndex = index - 1;
								return;
							}
						}
						else if (previousChar != '=')
						{
							// The brace is also an initializer when z_a1125.z_a1168 comes right
							// before it, or when an earlier z_a1125.z_a1168 is followed by a type
							// name that z_a779.z_a827 accepts. For "new Foo<int>(1) {", the
							// argument list and type arguments are stripped, so "Foo" is checked.
							bool isInitializer = false;

							if (z_a649.z_a740(line.Substring(0, index)) == z_a1125.z_a1168)
							{
								isInitializer = true;
							}
							else
							{
								int newKeywordIndex = z_a649.z_a715(line, z_a1125.z_a1168, index, false, true);
								if (newKeywordIndex > -1 && newKeywordIndex < index)
								{
									int typeStartIndex = newKeywordIndex + z_a1125.z_a1168.Length;
									string typeName = line.Substring(typeStartIndex, index - typeStartIndex).Trim();

									if (typeName.EndsWith(")"))
									{
										int argumentsStartIndex = z_a649.z_a711(typeName, typeName.Length - 1, BracketType.Round);
										if (argumentsStartIndex > -1)
										{
											typeName = typeName.Substring(0, argumentsStartIndex).TrimEnd(new char[0]);
										}
									}

									if (typeName.EndsWith(">"))
									{
										int typeArgumentsStartIndex = z_a649.z_a711(typeName, typeName.Length - 1, BracketType.Angle);
										if (typeArgumentsStartIndex > -1)
										{
											typeName = typeName.Substring(0, typeArgumentsStartIndex).TrimEnd(new char[0]);
										}
									}

									if (typeName.Length > 0 && z_a779.z_a827(typeName))
									{
										isInitializer = true;
									}
								}
							}

							if (!isInitializer)
							{
								splitIndex = index - 1;
								return;
							}
						}

						// An initializer brace not closed on this line is reported through
						// openCurlyIndex together with needsContinuation.
						int curlyStartIndex = index;
						index = z_a649.z_a710(line, index, BracketType.Curly);
						if (index == -1)
						{
							openCurlyIndex = curlyStartIndex;
							needsContinuation = true;
							return;
						}
					}
					else if (line[index] == '[')
					{
						index = z_a649.z_a748(line, index, BracketType.Square);
						if (index == -1)
						{
							needsContinuation = true;
							return;
						}
						else if (index == line.Length - 1 && trimmedLine.Replace(" ", "").StartsWith("[assembly"))
						{
							return;
						}
					}
					else if (line[index] == '(')
					{
						int parenStartIndex = index;
						index = z_a649.z_a710(line, index, BracketType.Round);
						if (index == -1)
						{
							needsContinuation = true;
							return;
						}

						// After a closed parenthesis, a z_a1125.z_a1138 inside it whose body brace
						// opens on this line is split so the body starts on a new line. The split
						// falls after its parameter list, or just after the keyword when the brace
						// follows it directly.
						int delegateIndex = z_a649.z_a702(line, z_a1125.z_a1138, parenStartIndex, false, true);
						if (delegateIndex > -1 && delegateIndex < index)
						{
							char afterDelegate = z_a649.z_a731(line, delegateIndex + z_a1125.z_a1138.Length);
							if (afterDelegate == '(')
							{
								int parametersOpenIndex = line.IndexOf("(", delegateIndex);
								int parametersCloseIndex = z_a649.z_a710(line, parametersOpenIndex, BracketType.Round);
								if (parametersCloseIndex > -1 && z_a649.z_a731(line, parametersCloseIndex + 1) == '{')
								{
									splitIndex = parametersCloseIndex;
									return;
								}
							}
							else if (afterDelegate == '{')
							{
								splitIndex = delegateIndex + z_a1125.z_a1138.Length;
								return;
							}
						}

						// Lambdas are split the same way as the block above: after the parameter
						// list that follows "=>", or just after "=>" when the brace follows it
						// directly.
						int lambdaIndex = z_a649.z_a702(line, "=>", parenStartIndex, false, true);
						if (lambdaIndex > -1 && lambdaIndex < index)
						{
							char afterLambda = z_a649.z_a731(line, lambdaIndex + "=>".Length);
							if (afterLambda == '(')
							{
								int lambdaOpenIndex = line.IndexOf("(", lambdaIndex);
								int lambdaCloseIndex = z_a649.z_a710(line, lambdaOpenIndex, BracketType.Round);
								if (lambdaCloseIndex > -1 && z_a649.z_a731(line, lambdaCloseIndex + 1) == '{')
								{
									splitIndex = lambdaCloseIndex;
									return;
								}
							}
							else if (afterLambda == '{')
							{
								splitIndex = lambdaIndex + "=>".Length;
								return;
							}
						}
					}
				}
			}

			// When the next line opens a brace, the current line continues into it only for a line
			// ending in ']' that is not an indexer header, for an assignment ending in '=', or for a "new"
			// expression that has not ended yet.
			if (nextLine.StartsWith("{"))
			{
				if (trimmedLine.EndsWith("]"))
				{
					// A line ending in ']' continues into the brace unless z_a65.z_a78 holds for
					// it.
					if (!z_a65.z_a78(line))
					{
						needsContinuation = true;
						return;
					}
				}
				else
				{
					if (trimmedLine.EndsWith("="))
					{
						needsContinuation = true;
						return;
					}

					// Uses the last z_a1125.z_a1168 with no ';' after it. A line ending right at
					// it continues, as does one whose created type name, with arguments and type
					// arguments stripped, passes z_a779.z_a827.
					int lastNewKeywordIndex = z_a649.z_a715(line, z_a1125.z_a1168, line.Length - 1, false, true);
					if (lastNewKeywordIndex > -1 && line.IndexOf(";", lastNewKeywordIndex) == -1)
					{
						if (lastNewKeywordIndex + z_a1125.z_a1168.Length == line.Length)
						{
							needsContinuation = true;
							return;
						}

						string createdTypeName = line.Substring(lastNewKeywordIndex + z_a1125.z_a1168.Length).Trim();
						if (createdTypeName.EndsWith(")"))
						{
							int argumentsStartIndex = z_a649.z_a711(createdTypeName, createdTypeName.Length - 1, BracketType.Round);
							if (argumentsStartIndex > -1)
							{
								createdTypeName = createdTypeName.Substring(0, argumentsStartIndex).TrimEnd(new char[0]);
							}
						}

						if (createdTypeName.EndsWith(">"))
						{
							int typeArgumentsStartIndex = z_a649.z_a711(createdTypeName, createdTypeName.Length - 1, BracketType.Angle);
							if (typeArgumentsStartIndex > -1)
							{
								createdTypeName = createdTypeName.Substring(0, typeArgumentsStartIndex).TrimEnd(new char[0]);
							}
						}

						if (createdTypeName.Length > 0 && z_a779.z_a827(createdTypeName))
						{
							needsContinuation = true;
							return;
						}
					}
				}
			}
			else if (nextLine.StartsWith("}"))
			{
				// Before a line starting with "}", the line continues only when it contains a "{".
				if (line.Contains("{"))
				{
					needsContinuation = true;
					return;
				}
			}
			else
			{
				// Any other next line means the line continues. The caller does not act on this
				// when nextLine is empty.
				needsContinuation = true;
			}
		}

		/// <summary>
		/// Converts verbatim strings to regular strings, joining verbatim strings that span
		/// several lines with "\r\n" segments.
		/// </summary>
		private static void ConvertVerbatimStrings(ref string line, List<string> lines, int lineIndex)
		{
			// Each "@\"" loses its '@'. When the closing quote is not on this line, the following
			// lines are appended one at a time, each joined by a closing quote, a "\r\n" literal
			// and a new opening quote. Each appended line is set to "ignore".
			int nextLineIndex = lineIndex + 1;

			// Starts at -2 so the first search begins at 0. Each later search starts two past the
			// last match, which already lost its '@'.
			int verbatimIndex = -2;
			while ((verbatimIndex = z_a649.z_a701(line, "@\"", verbatimIndex + 2, false, true)) > -1)
			{
				line = line.Remove(verbatimIndex, 1);
				int closingQuoteIndex;

				// A "@\"" at the very end of the line has nothing after the quote, so the string
				// has to close on a later line.
				if (verbatimIndex + 1 < line.Length)
				{
					closingQuoteIndex = FindClosingQuote(line, verbatimIndex + 1);
				}
				else
				{
					closingQuoteIndex = -1;
				}

				if (closingQuoteIndex == -1)
				{
					// nextLineIndex carries over between strings, so a second verbatim string on
					// the joined line does not read lines already merged.
					for (int i = nextLineIndex; i < lines.Count; i++)
					{
						int previousEndIndex = line.Length - 1;
						line = line + "\" + \"\\r\\n\" + \"" + lines[i].TrimEnd('\r');
						lines[i] = "ignore";
						// The search starts at the first character of the appended line. For
						// example, "x = @\"a" followed by "b\";" becomes x = "a" + "\r\n" + "b";
						// and the closing quote is the one after b.
						closingQuoteIndex = FindClosingQuote(line, 1 + previousEndIndex + "\" + \"\\r\\n\" + \"".Length);
						if (closingQuoteIndex > -1)
						{
							nextLineIndex = i + 1;
							break;
						}
					}
				}

				if (closingQuoteIndex > -1)
				{
					// Remove concatenations of empty strings.
					string emptyConcatenation = "+ \"\" +";
					// Each removed "+ \"\" +" becomes "+", 5 characters shorter, so the closing
					// quote index moves back by 5. Empty strings appear when a blank line was
					// joined.
					int emptyIndex = -1;
					while ((emptyIndex = z_a649.z_a701(line, emptyConcatenation, emptyIndex + 1)) > -1)
					{
						z_a649.z_a689(ref line, emptyIndex, emptyConcatenation.Length, "+");
						closingQuoteIndex -= (emptyConcatenation.Length - "+".Length);
					}

					// Convert backslashes embedded in verbatim strings to double backslashes, since they
					// are no longer verbatim.
					int backslashIndex = verbatimIndex - 1;
					// The search starts just past the opening quote, and each doubled backslash is
					// stepped over by starting two on. The backslashes of the inserted "\r\n"
					// segments are left single, so they stay line-break escapes.
					while (backslashIndex + 2 < line.Length && (backslashIndex = line.IndexOf("\\", backslashIndex + 2)) > -1)
					{
						if (backslashIndex > closingQuoteIndex)
						{
							break;
						}

						if (!IsJoinedLineBreak(line, backslashIndex))
						{
							z_a649.z_a689(ref line, backslashIndex, 1, "\\\\");
							closingQuoteIndex++;
						}
					}

					// Convert doubled double quotes to backslashed double quotes.
					int quotesIndex = verbatimIndex;
					// A pair of quotes inside the string becomes a backslash and a quote. The
					// length stays the same, so the closing quote index stays valid, and the loop
					// stops once a pair reaches that quote.
					while (quotesIndex + 1 < line.Length && (quotesIndex = line.IndexOf("\"\"", quotesIndex + 1)) > -1)
					{
						if (quotesIndex + 1 >= closingQuoteIndex)
						{
							break;
						}

						z_a649.z_a689(ref line, quotesIndex, 2, "\\\"");
					}
				}
			}
		}

		/// <summary>
		/// Converts verbatim strings to regular strings, joining verbatim strings that span
		/// several lines with ControlChars.CrLf segments.
		/// </summary>
		internal static void ConvertVerbatimStringsWithCrLf(ref string line, List<string> lines, int lineIndex)
		{
			// Joins lines like ConvertVerbatimStrings, but with ControlChars.CrLf between the
			// parts. That text has no backslash, so every backslash up to the closing quote is
			// doubled. Matches that z_a649.z_a723 accepts are passed over, doubled quotes are not
			// converted, and empty concatenations are removed once, across the whole line, at the
			// end.
			int nextLineIndex = lineIndex + 1;

			int verbatimIndex = -2;
			while ((verbatimIndex = line.IndexOf("@\"", verbatimIndex + 2)) > -1)
			{
				if (!z_a649.z_a723(line, verbatimIndex))
				{
					line = line.Remove(verbatimIndex, 1);
					int closingQuoteIndex;
					if (verbatimIndex + 1 < line.Length)
					{
						closingQuoteIndex = FindClosingQuote(line, verbatimIndex + 1);
					}
					else
					{
						closingQuoteIndex = -1;
					}

					if (closingQuoteIndex == -1)
					{
						for (int i = nextLineIndex; i < lines.Count; i++)
						{
							int previousEndIndex = line.Length - 1;
							line = line + "\" + ControlChars.CrLf + \"" + lines[i].TrimEnd('\r');
							lines[i] = "ignore";
							closingQuoteIndex = FindClosingQuote(line, 1 + previousEndIndex + "\" + ControlChars.CrLf + \"".Length);
							if (closingQuoteIndex > -1)
							{
								nextLineIndex = i + 1;
								break;
							}
						}
					}

					if (closingQuoteIndex > -1)
					{
						// Convert backslashes embedded in verbatim strings to double backslashes, since they
						// are no longer verbatim.
						int backslashIndex = verbatimIndex - 1;
						// Each doubled backslash is skipped by starting the next search two on,
						// and the closing index moves up by one per doubling.
						while (backslashIndex + 2 < line.Length && (backslashIndex = line.IndexOf("\\", backslashIndex + 2)) > -1)
						{
							if (backslashIndex > closingQuoteIndex)
							{
								break;
							}

							z_a649.z_a689(ref line, backslashIndex, 1, "\\\\");
							closingQuoteIndex++;
						}
					}
				}
			}

			z_a649.z_a690(ref line, "+ \"\" +", "+", true, false, true);
		}

		/// <summary>
		/// Returns whether the backslash at the given index belongs to a "\r\n" segment inserted
		/// when the lines of a verbatim string were joined.
		/// </summary>
		private static bool IsJoinedLineBreak(string line, int backslashIndex)
		{
			// The exact text placed between joined lines. Its first backslash is at offset 5 and
			// its second at 7; a backslash followed by 'n' is taken as the second. The segment
			// must then start at backslashIndex minus that offset.
			string segment = "\" + \"\\r\\n\" + \"";
			int offset = segment.IndexOf('\\');
			if (backslashIndex + 1 < line.Length && line[backslashIndex + 1] == 'n')
			{
				offset = segment.LastIndexOf('\\');
			}

			int segmentStart = backslashIndex - offset;
			return segmentStart >= 0 && segmentStart + segment.Length <= line.Length && string.CompareOrdinal(line, segmentStart, segment, 0, segment.Length) == 0;
		}

		/// <summary>
		/// Returns the index of the quote that closes a verbatim string, passing over doubled quotes,
		/// or -1 if the string is not closed.
		/// </summary>
		private static int FindClosingQuote(string line, int startIndex)
		{
			// Two quotes in a row are a doubled quote inside the string, and both are stepped
			// over: in a""b" from index 0 the result is 4.
			for (int index = startIndex; index < line.Length; index++)
			{
				if (line[index] == '"')
				{
					if (index < line.Length - 1 && line[index + 1] == '"')
					{
						index++;
					}
					else
					{
						return index;
					}
				}
			}

			return -1;
		}

		/// <summary>
		/// Moves a constructor initializer call (": base(...)" or ": this(...)") into the
		/// constructor body.
		/// </summary>
		/// <param name="line">
		/// The constructor line.
		/// </param>
		/// <param name="lines">
		/// The source code lines.
		/// </param>
		/// <param name="lineIndex">
		/// The index of the constructor line.
		/// </param>
		/// <param name="insertIndex">
		/// The index after which new lines are inserted.
		/// </param>
		/// <param name="keyword">
		/// The initializer keyword.
		/// </param>
		private static void MoveConstructorInitializer(ref string line, List<string> lines, int lineIndex, ref int insertIndex, string keyword)
		{
			// Both rewrites tighten the spacing to ":keyword(", so only that exact form is
			// searched for below.
			z_a649.z_a690(ref line, ": " + keyword, ":" + keyword, false, false, true);
			z_a649.z_a690(ref line, ":" + keyword + " (", ":" + keyword + "(", false, false, true);

			int colonIndex = z_a649.z_a701(line, ":" + keyword + "(", 0, false, true);
			if (colonIndex > -1)
			{
				// The call text runs from after the colon to the end of the line. It gets a ';'
				// and is cut off the constructor line.
				string initializerCall = line.Substring(colonIndex + 1).TrimStart(new char[0]);
				if (z_a989.z_a1006 == CodeLanguage.CSharpCode)
				{
					// For C# output, the call is rewritten to the keyword, then ".", then
					// z_a649.z_a672 of z_a1125.z_a1168, then "("; for other outputs the text stays
					// as it is.
					z_a649.z_a690(ref initializerCall, keyword + "(", keyword + "." + z_a649.z_a672(z_a1125.z_a1168) + "(", false, false, true);
				}
				else
				{
					initializerCall = line.Substring(colonIndex + 1).TrimStart(new char[0]);
				}

				initializerCall = initializerCall + ";";
				line = line.Substring(0, colonIndex).TrimEnd(new char[0]);

				if (initializerCall.EndsWith("{"))
				{
					insertIndex = insertIndex + 1;
					lines.Insert(insertIndex, z_a649.z_a663(line) + z_a779.z_a814 + initializerCall);
					return;
				}

				int openCurlyIndex;
				// z_a145.z_a159 gives the index of the constructor's opening brace line, searching
				// from the line after the constructor.
				z_a145.z_a159(lines, "{", lineIndex + 1, false, true, out openCurlyIndex, "", false);

				int endifIndex;

				// When the opening curly follows a preprocessor block, it is moved so that every
				// branch of the block gets it.
				if (openCurlyIndex > lineIndex + 1 && z_a779.z_a826(lines, "#endif", lineIndex + 1, openCurlyIndex - lineIndex, true, false, out endifIndex))
				{
					// The brace line is moved to just before the "#endif", and its old place is
					// set to "ignore" so that the main loop passes over it.
					string curlyLine = lines[openCurlyIndex];
					lines[openCurlyIndex] = "ignore";
					lines.Insert(endifIndex, curlyLine);

					int nestingDepth = 0;
					bool hasElse = false;

					// Walking back from the "#endif", a copy of the brace goes before each
					// top-level "#elif" and "#else", closing each branch. Nested blocks are passed
					// over by counting "#endif" and "#if". At the matching "#if", a block with no
					// "#else" gets a new "#else" branch holding the brace.
					for (int i = endifIndex - 1; i >= 0; i--)
					{
						if (lines[i].TrimStart(new char[0]).StartsWith("#endif"))
						{
							nestingDepth++;
						}
						else if (lines[i].TrimStart(new char[0]).StartsWith("#elif") && nestingDepth == 0)
						{
							lines.Insert(i, curlyLine);
							// Each insertion above the "#endif" shifts it down by one, so
							// endifIndex follows it.
							endifIndex++;
						}
						else if (lines[i].TrimStart(new char[0]).StartsWith("#else") && nestingDepth == 0)
						{
							hasElse = true;
							lines.Insert(i, curlyLine);
							endifIndex++;
						}
						else if (lines[i].TrimStart(new char[0]).StartsWith("#if"))
						{
							if (nestingDepth == 0)
							{
								if (hasElse)
								{
									break;
								}

								lines.Insert(endifIndex, "#else");
								lines.Insert(endifIndex, curlyLine);
								hasElse = true;
								break;
							}

							nestingDepth--;
						}
					}

					// The brace is searched for again because the moves above shifted the line
					// indexes.
					z_a145.z_a159(lines, "{", lineIndex + 1, true, false, out openCurlyIndex, "", false);
				}

				string curlyText = lines[openCurlyIndex].TrimEnd(new char[0]);
				string curlyComment;
				z_a779.z_a828(ref curlyText, out curlyComment);

				// For the case when there is no code after the opening curly.
				if (curlyText.Trim() == "{")
				{
					// The call goes on a new line one level deeper than the constructor line.
					lines.Insert(openCurlyIndex + 1, z_a649.z_a663(line) + z_a779.z_a814 + initializerCall);
				}
				else
				{
					// When code follows the brace, the line is split into "{", the call one level
					// deeper, and the rest at the brace's indent. For example, "{ x = 1;" gives
					// three lines.
					z_a649.z_a690(ref curlyText, "\t", z_a779.z_a814, true);
					string indent = z_a649.z_a663(curlyText);
					lines[openCurlyIndex] = indent + "{";
					lines.Insert(openCurlyIndex + 1, indent + z_a779.z_a814 + initializerCall);
					lines.Insert(openCurlyIndex + 2, indent + (curlyText.Trim().Substring(1)).Trim());
				}
			}
		}

		/// <summary>
		/// Prefixes each branch of the following preprocessor block with the statement line and
		/// adds an #else branch holding the statement line when there is none.
		/// </summary>
		private static void InsertPreprocessorElse(List<string> lines, string statementLine, int startIndex)
		{
			// depth counts "#if" nesting from startIndex, and only directives at depth 1 belong to
			// the outer block. After each such "#if", "#elif" or "#else", the first non-blank line
			// not starting with z_a989.z_a992 gets the statement line's text in front.
			int depth = 0;
			bool prefixNextLine = false;
			bool hasElse = false;

			for (int index = startIndex; index < lines.Count; index++)
			{
				if (lines[index].TrimStart(new char[0]).StartsWith("#if"))
				{
					depth++;
				}
				else if (lines[index].TrimStart(new char[0]).StartsWith("#endif"))
				{
					if (depth == 1)
					{
						if (hasElse)
						{
							break;
						}

						// With no "#else", one is added before the "#endif" and holds the
						// statement line alone; the lines end up as "#else", the statement, then
						// "#endif".
						lines.Insert(index, statementLine);
						lines.Insert(index, "#else");
						return;
					}
					else
					{
						depth--;
					}
				}

				if (depth == 1)
				{
					if (prefixNextLine)
					{
						// Prefix the first code line of the branch with the statement line.
						if (lines[index].Trim().Length > 0 && !lines[index].TrimStart(new char[0]).StartsWith(z_a989.z_a992))
						{
							// The two are joined with no space: "    if (a)" and "    x();" give "
							// if (a)x();".
							lines[index] = statementLine.TrimEnd(new char[0]) + lines[index].TrimStart(new char[0]);
							prefixNextLine = false;
						}
					}
					else if (lines[index].TrimStart(new char[0]).StartsWith("#if") || lines[index].TrimStart(new char[0]).StartsWith("#elif"))
					{
						prefixNextLine = true;
					}
					else if (lines[index].TrimStart(new char[0]).StartsWith("#else"))
					{
						prefixNextLine = true;
						hasElse = true;
					}
				}
			}
		}

		/// <summary>
		/// Converts the colon of named arguments to ":=", leaving the colons of conditional
		/// expressions alone.
		/// </summary>
		internal static void ConvertNamedArguments(ref string line)
		{
			if (line.IndexOf(":") == -1)
			{
				return;
			}

			int colonIndex = -1;
			// Each colon is tested in turn. For C# output, a colon with no '?' between its
			// enclosing "(" and itself gets "=" after it, so "f(x: 1)" becomes "f(x:= 1)". The
			// next search starts at the inserted "=".
			while ((colonIndex = z_a649.z_a701(line, ":", colonIndex + 1)) > -1)
			{
				// A colon that ends the line, or one not inside parentheses, stops the whole scan,
				// so later colons are not looked at.
				if (colonIndex == line.Length - 1)
				{
					return;
				}

				int openParenIndex = z_a649.z_a709(line, colonIndex, BracketType.Round);
				if (openParenIndex == -1)
				{
					// The colon is not within an argument list.
					return;
				}

				int questionIndex = line.IndexOf('?', openParenIndex);
				if (questionIndex <= -1 || questionIndex >= colonIndex)
				{
					if (z_a989.z_a1006 == CodeLanguage.CSharpCode)
					{
						line = line.Insert(colonIndex + 1, "=");
					}
				}
			}
		}

		/// <summary>
		/// Moves the class, struct and interface declarations of a file into the type dictionary.
		/// The file is rewritten with the remaining code, or deleted when nothing remains.
		/// </summary>
		internal static void ExtractTypes(string code, string filePath, Dictionary<string, EmptyConstructorInfo> types, Encoding encoding, out bool typesFound, out bool fileDeleted)
		{
			// Lines are read in order, and every line not taken into a type is copied to
			// remainder. Until pastHeader is set, lines starting with z_a1125.z_a1193 and a space,
			// comments and blank lines are also kept as headerLines and stored with each type.
			// When a type was found, the file is rewritten with the remainder if keepRemainder is
			// set, and deleted otherwise.
			typesFound = false;
			fileDeleted = false;
			bool keepRemainder = false;
			StringBuilder remainder = new StringBuilder();
			string comment = "";
			List<string> lines = new List<string>();
			lines.AddRange(z_a649.z_a657(code));
			List<string> headerLines = new List<string>();
			Stack<string> namespaces = new Stack<string>();
			// One brace counter per open namespace. A lone "{" raises the top counter and a line
			// matched by z_a145.z_a154 lowers it; at zero the namespace is popped.
			Stack<z_a142> namespaceDepths = new Stack<z_a142>();
			bool pastHeader = false;
			int lineIndex = -1;

			while (lineIndex < lines.Count - 1)
			{
				lineIndex++;
				string line = lines[lineIndex].TrimEnd('\r');

				bool isHeaderLine = false;
				if (!pastHeader)
				{
					if (line.TrimStart(new char[0]).StartsWith(z_a1125.z_a1193 + " "))
					{
						isHeaderLine = true;
					}
					else if (line.Trim().StartsWith(CommentMarker))
					{
						isHeaderLine = true;
					}
					else if (line.Trim().Length == 0)
					{
						isHeaderLine = true;
					}
				}

				if (isHeaderLine)
				{
					headerLines.Add(line);
				}
				else if (!line.Trim().StartsWith(CommentMarker) && line.Trim().Length != 0)
				{
					// The trailing comment is appended again after " //" when this line goes to
					// the remainder.
					z_a779.z_a828(ref line, out comment);
					if (line.Trim() == "{")
					{
						if (namespaceDepths.Count > 0)
						{
							namespaceDepths.Peek().z_a143++;
						}
					}
					else if (z_a145.z_a154(line.Trim()))
					{
						if (namespaces.Count > 0)
						{
							namespaceDepths.Peek().z_a143--;
							if (namespaceDepths.Peek().z_a143 == 0)
							{
								namespaces.Pop();
								namespaceDepths.Pop();
							}
						}
					}
					else if (z_a65.z_a76(line) || z_a65.z_a74(line))
					{
						// Such a line must stay in the file, so the file is rewritten rather than
						// deleted.
						keepRemainder = true;
						pastHeader = true;
					}
					else
					{
						bool isDeclaration = z_a145.z_a152(line, lines, lineIndex);
						if (isDeclaration)
						{
							if (line.TrimStart(new char[0]).StartsWith(z_a1125.z_a1166 + " "))
							{
								namespaces.Push(z_a65.z_a105(line));
								namespaceDepths.Push(new z_a142());
								pastHeader = true;
							}
							else
							{
								bool isClass = false;
								bool isStruct = false;
								bool isInterface = false;
								if (z_a65.z_a71(line))
								{
									isClass = true;
								}
								else if (z_a65.z_a72(line))
								{
									isStruct = true;
								}
								else if (z_a65.z_a73(line))
								{
									isInterface = true;
								}

								if (isClass || isStruct || isInterface)
								{
									pastHeader = true;
									// A declaration without z_a1125.z_a1175 stays in the file,
									// along with its body, which is read as ordinary lines, and
									// the file is kept.
									if (z_a649.z_a702(line, z_a1125.z_a1175, 0, false, true) == -1)
									{
										keepRemainder = true;
									}
									else
									{
										// The key is the namespace path, a dot and the name, with
										// the type parameter count marked. With path "A.B" and
										// type "Foo" with two parameters the key is "A.B.Foo -
										// generic 2"; with one parameter it is "A.B.Foo -
										// generic".
										string namespacePath = z_a592.z_a140(namespaces);
										string typeName;
										TypeKind typeKind;
										if (isClass)
										{
											typeName = z_a65.z_a84(line);
											typeKind = TypeKind.ClassType;
										}
										else if (isStruct)
										{
											typeName = z_a65.z_a85(line);
											typeKind = TypeKind.StructType;
										}
										else
										{
											typeName = z_a65.z_a86(line);
											typeKind = TypeKind.InterfaceType;
										}

										string modifiers;
										string typeParameters;
										string baseTypes;
										string constraints;
										z_a65.z_a110(line, out modifiers, out typeParameters, out baseTypes, out constraints);

										string typeKey;
										if (namespacePath.Length > 0)
										{
											typeKey = namespacePath + "." + typeName;
										}
										else
										{
											typeKey = typeName;
										}

										if (typeParameters.Length > 0)
										{
											string typeArguments = z_a649.z_a742(typeParameters, 0, BracketType.Angle);
											int typeParameterCount = z_a649.z_a700(typeArguments, ',').Length;
											if (typeParameterCount == 1)
											{
												typeKey += " - generic";
											}
											else
											{
												typeKey = typeKey + " - generic " + typeParameterCount.ToString();
											}
										}

										// Scanning resumes at typeEndIndex, so the type's lines
										// never reach the remainder. An existing key is given the
										// new data through z_a217 instead of a second entry being
										// added.
										int typeEndIndex = z_a145.z_a156(lines, lineIndex + 1);
										List<string> typeLines = new List<string>();
										z_a145.z_a166(lines, lineIndex, typeLines);
										if (types.ContainsKey(typeKey))
										{
											types[typeKey].z_a217(modifiers, typeParameters, constraints, headerLines, "", baseTypes, typeLines);
										}
										else
										{
											// A new entry also records the file's directory, the
											// namespace stack and the encoding.
											FileInfo fileInfo = new FileInfo(filePath);
											string directory = fileInfo.DirectoryName;
											types.Add(typeKey, new EmptyConstructorInfo(typeKind, modifiers, typeParameters, constraints, headerLines, "", baseTypes, typeLines, namespaces, directory, encoding));
										}

										typeLines.Clear();
										lineIndex = typeEndIndex;
										typesFound = true;
										continue;
									}
								}
							}
						}
					}
				}

				// The first line is appended without z_a649.z_a654 in front; every later kept line
				// gets it.
				if (lineIndex == 0)
				{
					remainder.Append(line);
				}
				else
				{
					remainder.Append(z_a649.z_a654 + line);
				}

				if (comment.Length > 0)
				{
					remainder.Append(" //" + comment);
					comment = "";
				}
			}

			// Nothing is written when no type was found. A failed delete is ignored and leaves
			// fileDeleted false.
			if (typesFound)
			{
				if (keepRemainder)
				{
					z_a329.z_a333(filePath, remainder.ToString(), encoding);
					return;
				}

				try
				{
					File.Delete(filePath);
					fileDeleted = true;
				}
				catch
				{
				}
			}
		}
	}
}
