/*
 * Converts C# source text line by line and returns the result as one string, with the lines joined
 * by _a987._a992. _a73 drives the loop. For each line it normalises tabs and spacing, rejoins
 * statements that continue onto the next line, and splits lines holding more than one statement.
 * _a74 decides where a line splits or whether it continues, and keeps a stack of brace indents
 * that _a73 also reads. Helpers in this class, and in other classes, insert new entries into the
 * shared line list just after the loop position, or mark entries "ignore", so the list changes
 * while it is being walked. _a77 is a separate pass over one file: it pulls qualifying class,
 * struct and interface declarations into a dictionary, then rewrites or deletes the file.
 */
using System.Collections.Generic;
using System.Text;

internal static class _a72
{
	/// <summary>
	/// Characters at which the scanning loop in _a74 stops: both quote kinds, the semicolon, both
	/// curly braces, the open square bracket and the open parenthesis.
	/// </summary>
	private static char[] m_cChars = new char[] {'"', '\'', ';', '}', '{', '[', '('};
	private const string CommentToken = "//";
	/// <summary>
	/// Used only when a line contains _a1459._a1505. Each operator here is passed to _a987._a1027
	/// twice: once joined to that text, and once with a space between them.
	/// </summary>
	private static readonly string[] CastFollowingOperators = new string[] {"&", "|", "!", "~", "%", "^", "+", "-", "*", "/", "=", "<", ">"};
	private const string VerbatimOpenTag = "TangibleTempVerbatimOpenTag";
	private const string VerbatimCloseTag = "TangibleTempVerbatimCloseTag";
	private const string VerbatimLineBreakTag = "TangibleTempVerbatimSlashRSlashN";
	private const string VerbatimDoubleQuoteTag = "TangibleTempVerbatimDoubleQuote";
	private const string VerbatimBackslashTag = "TangibleTempVerbatimBackslash";
	/// <summary>
	/// Closes the current string literal, concatenates the line-break tag as its own literal, then
	/// reopens a literal. ConvertVerbatimStrings puts this between the merged physical lines of a
	/// multi-line verbatim string. At the end it replaces the tag with the two-character escapes
	/// for carriage return and line feed.
	/// </summary>
	private const string VerbatimLineBreakJoin = "\" + \"" + "TangibleTempVerbatimSlashRSlashN" + "\" + \"";

	/// <summary>
	/// Returns the converted text, or an empty string when a progress gate at the start refuses the
	/// work. codeLineCount receives the final list size minus the blank lines counted. miscCleanup,
	/// convertIncrements and insertContentEmission may be null and are then skipped.
	/// determineScriptStatus is called without a null check whenever aspConversion is true.
	/// </summary>
	internal static string _a73(string code, out int codeLineCount, bool fullConversion, bool aspConversion, bool skipProgressCheck, DetermineASPScriptStatusMethod determineScriptStatus, InsertASPContentEmissionSegmentMethod insertContentEmission, MiscCharacterCleanupMethod miscCleanup, ConvertPostfixAndPrefixIncrementsMethod convertIncrements)
	{
		// Publishes the conversion mode in shared static state before any helper runs.
		_a821._a827 = fullConversion;
		string traceFile = "";
		if (_a61._a70)
		{
			traceFile = System.Windows.Forms.Application.ExecutablePath + " CleanupPass.txt";
		}

		codeLineCount = 0;
		List<string> lines = new List<string>();

		lines.AddRange(_a987._a994(code));

		// The two gates run only for a full conversion that does not skip the check. The first
		// returns early, after calling _a741._a771, when _a17._a18 is Individual and _a17._a29 is
		// not 100. The second lets _a17._a39 refuse based on the line count.
		if (fullConversion && !skipProgressCheck)
		{
			if (_a17._a18 == _a18.Individual && _a17._a29 != 100)
			{
				_a741._a771(_a741._a770);
				return "";
			}
			if (!_a17._a39(lines.Count))
			{
				return "";
			}
		}
		// Both passes get the whole list before any line is processed, so they can rewrite or
		// insert lines that the loop will then see.
		_a157._a161(lines);
		_a78._a79(lines);

		StringBuilder output = new StringBuilder();
		string line = "";
		string trailingComment = "";
		string pendingComment = "";
		// Starts at -1 because the first statement in each pass increments it. That way every
		// continue still moves forward. The loop test re-reads lines.Count, so lines inserted
		// during processing are visited too.
		int index = -1;
		int blankLineCount = 0;
		// Holds the indent of each open brace. _a74 pushes on '{' and pops on '}'. A split
		// remainder that begins with '}' is re-indented to the top entry.
		Stack<string> indentStack = new Stack<string>();
		// While set, the current line is an unfinished statement held in joinedLineStart. The next
		// non-blank code line is appended to it after one space.
		bool joinWithNextLine = false;
		string joinedLineStart = "";
		bool insideTypeBlock = false;
		// Counts remainders inserted by a split. The next line read is such a remainder, and it
		// skips the cleanup block because the text was cleaned before the split.
		int splitLinesPending = 0;
		bool insideDocComment = false;
		string docCommentIndent = "";
		// Comment lines met while a statement is being joined. They are written after the joined
		// statement instead of in the middle of it.
		List<string> deferredCommentLines = new List<string>();
		bool insideWebHandler = false;
		bool aspInsideScript = false;
		bool aspInsideExpression = false;
		string aspPendingText = "";

		int aspSegmentStart = -1;
		int aspSegmentEnd = -1;
		int aspEmissionIndex = -1;

		while (index < lines.Count - 1)
		{
			// Called once per line, before the try, so it still runs for lines that later fail.
			_a741._a750();
			try
			{
				index++;
				// Position where lines that belong right after the current one are inserted. It
				// moves forward when an embedded carriage return splits the line, and
				// ConvertConstructorInitializer can also move it.
				int insertIndex = index;
				if (lines[index] == "ignore")
				{
					continue;
				}

				line = lines[index].TrimEnd('\r');

				// A doubled semicolon loses one character unless _a987._a1056 accepts the last
				// position. For example, "x = 1;;" becomes "x = 1;".
				if (line.EndsWith(";;", System.StringComparison.Ordinal) && !_a987._a1056(line, line.Length - 1))
				{
					line = line.Substring(0, line.Length - 1);
				}

				// A carriage return still inside the text after trimming splits the line. For
				// "a;\rb;", the text "b;" is inserted as the next line and only "a;" is processed
				// now.
				int carriageReturnIndex = line.IndexOf('\r');
				if (carriageReturnIndex > -1)
				{
					insertIndex++;
					lines.Insert(insertIndex, line.Substring(carriageReturnIndex + 1));
					line = line.Substring(0, carriageReturnIndex);
				}

				if (_a61._a70)
				{
					_a531._a552(traceFile, line);
				}
				_a1107._a1195(ref line);

				bool skipCleanup;
				if (splitLinesPending > 0)
				{
					splitLinesPending--;
					skipCleanup = true;
				}
				else
				{
					skipCleanup = false;
				}

				// On comment lines only the leading indent has its tabs replaced by _a1107._a1151,
				// so tabs inside the comment text stay. Code lines have every tab passed to
				// _a987._a1027.
				if (line.Trim().StartsWith(CommentToken, System.StringComparison.Ordinal))
				{
					if (line.IndexOf("\t") > -1)
					{
						int indentLength = line.Length - line.TrimStart().Length;
						line = line.Substring(0, indentLength).Replace("\t", _a1107._a1151) + line.Substring(indentLength);
					}
				}
				else
				{
					_a987._a1027(ref line, "\t", _a1107._a1151, true, false, true);
				}

				bool emitLine = false;
				// Once a WebHandler directive is seen, insideWebHandler stays true for the rest of
				// the input, and the script-status delegate is no longer called.
				if (line.IndexOf('<') > -1 && line.IndexOf('%') > -1 && line.Replace(" ", "").StartsWith("<%@WebHandler", System.StringComparison.Ordinal))
				{
					insideWebHandler = true;
				}
				else
				{
					if (aspConversion && !insideWebHandler && line.Trim().Length > 0)
					{
						// In ASP mode the pending join happens here, before determineScriptStatus,
						// so the delegate sees the whole statement. joinWithNextLine is then
						// already clear when the non-ASP join further down is reached.
						if (joinWithNextLine)
						{
							if (line.Trim().Length == 0)
							{
								continue;
							}
							line = joinedLineStart + " " + line.Trim();
							joinWithNextLine = false;
							joinedLineStart = "";
						}

						bool skipLine = false;
						bool statusChanged = false;
						determineScriptStatus(ref line, lines, ref insertIndex, false, ref aspInsideScript, ref aspInsideExpression, ref aspSegmentStart, ref aspSegmentEnd, aspEmissionIndex, ref aspPendingText, ref statusChanged, ref skipLine, out bool statusResultA, out bool statusResultB);
						// A line the delegate asks to skip bypasses every cleanup stage but is
						// still appended to the output below.
						if (skipLine)
						{
							emitLine = true;
						}
					}

					if (!emitLine)
					{
						trailingComment = "";

						if (line.Trim().StartsWith(CommentToken, System.StringComparison.Ordinal))
						{
							// A "///" line counts as documentation; a "////" line does not. A
							// closing summary tag is dropped when the next line is not another
							// "///" line.
							if (line.TrimStart().StartsWith("///", System.StringComparison.Ordinal) && !line.TrimStart().StartsWith("////", System.StringComparison.Ordinal))
							{
								string trimmedComment = line.Trim();
								if (trimmedComment.TrimStart('/').Trim() == "</summary>" && index + 1 < lines.Count && !lines[index + 1].TrimStart().StartsWith("///", System.StringComparison.Ordinal))
								{
									continue;
								}

								_a1315._a509(ref line);
								if (_a1352._a1369 == _a0.JavaCode)
								{
									if (insideDocComment)
									{
										_a987._a1027(ref line, "///", "//Tangible_doc_comment_body", false, false, true);
									}
									else
									{
										insideDocComment = true;
										docCommentIndent = _a987._a1000(line);
										_a987._a1027(ref line, "///", "//Tangible_doc_comment_start", false, false, true);
									}
								}
							}
							else
							{
								if (insideDocComment && _a1352._a1369 == _a0.JavaCode)
								{
									output.Append(_a987._a992 + docCommentIndent + "//Tangible_doc_comment_end");
									insideDocComment = false;
									docCommentIndent = "";
								}

								if (_a1352._a1369 == _a0.JavaCode)
								{
									// For a Java target a comment starting with "//#" gets one
									// more slash, placed between the prefix from _a987._a1000 and
									// the trimmed text.
									if (line.TrimStart().StartsWith("//#", System.StringComparison.Ordinal))
									{
										line = _a987._a1000(line) + "/" + line.TrimStart();
									}
								}
							}

							// While a statement is being joined, comment lines are held back with
							// the continuation marker text removed, and are flushed after the
							// statement is written.
							if (joinWithNextLine)
							{
								deferredCommentLines.Add(line.Replace("//Tangible continue code after comment", ""));
								continue;
							}
						}
						else
						{
							if (insideDocComment && _a1352._a1369 == _a0.JavaCode)
							{
								output.Append(_a987._a992 + docCommentIndent + "//Tangible_doc_comment_end");
								insideDocComment = false;
								docCommentIndent = "";
							}

							// Preprocessor lines skip the cleanup and split/join logic and are
							// handled by the directive branch further down.
							if (!line.Trim().StartsWith("#", System.StringComparison.Ordinal))
							{
								_a741._a760 = line;

								if (!skipCleanup)
								{
									// Verbatim strings are converted before the join. A multi-line
									// verbatim string is merged into this line first, and the
									// lines it consumed are marked "ignore".
									ConvertVerbatimStrings(ref line, lines, index);

									if (miscCleanup != null)
									{
										miscCleanup(ref line);
									}

									if (joinWithNextLine)
									{
										if (line.Trim().Length == 0)
										{
											continue;
										}
										line = joinedLineStart + " " + line.Trim();
										joinWithNextLine = false;
										joinedLineStart = "";
									}

									// A line that is only "{;" becomes the prefix from
									// _a987._a1000 followed by "{".
									if (line.Trim() == "{;")
									{
										line = _a987._a1000(line) + "{";
									}
									_a987._a1027(ref line, "} ;", "};", true, true, true);

									// The argument pair names the two keywords _a1459._a1496 and
									// _a1459._a1511, in one order and then the other.
									_a987._a1029(ref line, _a1459._a1496 + " " + _a1459._a1511, _a1459._a1511 + " " + _a1459._a1496, false, false, true);

									ReorderModifiers(ref line);

									_a987._a1049(ref line);
									_a987._a1029(ref line, _a1459._a1523 + " [", _a1459._a1523 + "[", false, false, true);
									_a987._a1027(ref line, " .", ".", true, false, true);

									_a741._a760 = line;
								}

								// Blank lines are counted so they can be subtracted from
								// codeLineCount. A line made only of spaces and NUL characters is
								// emptied and counted the same way.
								if (line.Trim().Length == 0)
								{
									blankLineCount++;
									emitLine = true;
								}
								else if (line.Trim().Trim('\0').Length == 0)
								{
									line = "";
									blankLineCount++;
									emitLine = true;
								}
								else
								{
									// The trailing comment is taken off before any splitting. A
									// comment carried over from an earlier joined line is added
									// after the current one, with " - " between them.
									_a1107._a1165(ref line, out trailingComment);
									if (pendingComment.Length > 0)
									{
										if (trailingComment.Length == 0)
										{
											trailingComment = pendingComment;
										}
										else
										{
											trailingComment = trailingComment + " - " + pendingComment;
										}
										pendingComment = "";
									}

									// When _a85._a95 accepts the line and, ignoring spaces, it
									// ends in "=delegate{};", the line is cut at the last '='. For
									// example, "E = delegate { };" becomes "E;".
									if (_a85._a95(line) && line.Replace(" ", "").EndsWith("=delegate{};", System.StringComparison.Ordinal))
									{
										int equalsIndex = line.LastIndexOf("=");
										line = line.Substring(0, equalsIndex).TrimEnd() + ";";
									}

									// _a74 needs the next relevant line with its comment removed.
									// The lookup starts at index + 1 and uses _a1107._a1176 in ASP
									// mode and _a1107._a1177 otherwise. -1 leaves nextLine empty.
									string nextLine = "";
									int nextLineIndex;
									if (aspConversion)
									{
										nextLineIndex = _a1107._a1176(lines, index + 1, true);
									}
									else
									{
										nextLineIndex = _a1107._a1177(lines, index + 1, true);
									}
									if (nextLineIndex > -1)
									{
										nextLine = lines[nextLineIndex].Trim();
										_a1107._a1165(ref nextLine, out string nextLineComment);
									}

									if (aspConversion && line.TrimEnd().EndsWith("{", System.StringComparison.Ordinal) && nextLine.TrimStart().StartsWith("%>", System.StringComparison.Ordinal) && line.TrimEnd().Replace(" ", "").EndsWith("=>{", System.StringComparison.Ordinal))
									{
										string message = "";
										_a741._a759(ref message, CommentKind.ToDo, "There is no VB equivalent to the MVC C# approach of placing html within C# lambda's - see the original ASP.NET page.");
										return message;
									}

									_a74(ref line, nextLine, indentStack, insideTypeBlock, out bool continuesOnNextLine, out int splitIndex, out int openBraceIndex);
									// An unclosed '{' that _a157._a162 takes over ends this pass
									// without output. The line's trailing comment is kept as
									// pending so it reaches whichever line is written next.
									if (continuesOnNextLine && openBraceIndex > -1 && _a157._a162(line, lines, ref index, openBraceIndex))
									{
										if (trailingComment.Length > 0)
										{
											pendingComment = trailingComment;
											trailingComment = "";
										}

										continue;
									}

									// splitIndex is the last character that stays on this line, so
									// a split at the final character changes nothing. The
									// remainder is inserted as the next entry of the list and
									// processed in the following pass. For example, "a(); b();" is
									// split at the first ';' into "a();" and "b();".
									if (splitIndex > -1)
									{
										if (splitIndex < line.Length - 1)
										{
											splitLinesPending++;
											string remainder = line.Substring(splitIndex + 1).TrimStart();
											// One exception: when the remainder is only ";" and
											// the line starts with _a1459._a1532, the line is kept
											// whole. The pending counter has already been raised
											// at this point.
											if (!(remainder.TrimEnd() == ";" && _a987._a996(line.TrimStart(), _a1459._a1532, false, true)))
											{
												line = line.Substring(0, splitIndex + 1).TrimEnd();

												// How the remainder is indented. A remainder
												// starting with '}' is aligned with the enclosing
												// brace from indentStack. After a line ending in
												// '{', after a colon line starting with
												// _a1459._a1466 or _a1459._a1471, or after any other
												// ending not listed, it gets one extra indent step.
												// Otherwise it keeps the line's own indent.
												bool remainderClosesBlock = false;
												bool indentRemainder;
												if (remainder.StartsWith("}", System.StringComparison.Ordinal))
												{
													remainderClosesBlock = true;
													indentRemainder = false;
												}
												else if (line.EndsWith("{", System.StringComparison.Ordinal))
												{
													indentRemainder = true;
												}
												else if (remainder.StartsWith("{", System.StringComparison.Ordinal))
												{
													indentRemainder = false;
												}
												else if (line.EndsWith("}", System.StringComparison.Ordinal))
												{
													indentRemainder = false;
												}
												else if (line.EndsWith(";", System.StringComparison.Ordinal))
												{
													indentRemainder = false;
												}
												else if (line.EndsWith(":", System.StringComparison.Ordinal))
												{
													if (line.TrimStart().StartsWith(_a1459._a1466 + " ", System.StringComparison.Ordinal) || line.TrimStart().StartsWith(_a1459._a1471, System.StringComparison.Ordinal))
													{
														indentRemainder = true;
													}
													else
													{
														indentRemainder = false;
													}
												}
												else
												{
													indentRemainder = true;
												}

												if (remainderClosesBlock && indentStack.Count > 0)
												{
													lines.Insert(index + 1, indentStack.Peek() + remainder);
												}
												else
												{
													lines.Insert(index + 1, _a987._a1000(line) + (indentRemainder ? _a1107._a1151 : "") + remainder);
												}
											}
										}
									}
									else
									{
										// With no split, an unfinished statement is held for
										// joining, provided there is a next line with code.
										if (lines.Count > (index + 1) && nextLine.Length > 0)
										{
											if (continuesOnNextLine)
											{
												bool directiveFollows = false;
												// A gap between index + 1 and the next code line
												// means other lines come first. If the first of
												// these is "#if", the statement is handed to
												// _a157._a205 and nothing is written here. If it is
												// "#elif", "#else" or "#endif", the statement is
												// written unjoined.
												if (nextLineIndex > index + 1)
												{
													int directiveIndex = _a1107._a1175(lines, index + 1);
													string directive = lines[directiveIndex].TrimStart().Replace(" ", "");
													if (directive.StartsWith("#", System.StringComparison.Ordinal))
													{
														if (directive.StartsWith("#if", System.StringComparison.Ordinal))
														{
															_a157._a205(lines, line, directiveIndex);
															continue;
														}

														if (directive.StartsWith("#elif", System.StringComparison.Ordinal) || directive.StartsWith("#else", System.StringComparison.Ordinal) || directive.StartsWith("#endif", System.StringComparison.Ordinal))
														{
															directiveFollows = true;
														}
													}
												}

												if (directiveFollows)
												{
													emitLine = true;
												}
												else
												{
													// The statement is not written now. It becomes the
													// head of the join, and its comment moves to
													// pendingComment so it follows the completed
													// statement.
													joinWithNextLine = true;
													joinedLineStart = line;
													if (trailingComment.Length > 0)
													{
														pendingComment = trailingComment;
														trailingComment = "";
													}

													_a741._a751(output);
													continue;
												}
											}
											else
											{
												joinWithNextLine = false;
												joinedLineStart = "";
											}
										}
									}

									if (!emitLine)
									{
										// insideTypeBlock becomes true on a line that both
										// _a85._a94 and _a157._a167 accept. It is cleared on the
										// first line that is exactly "}" or "};". _a74 uses it to
										// treat commas and closing braces differently.
										if (insideTypeBlock)
										{
											if (line.Trim() == "}" || line.Trim() == "};")
											{
												insideTypeBlock = false;
											}
										}
										else
										{
											if (_a85._a94(line) && _a157._a167(line, lines, index))
											{
												insideTypeBlock = true;
											}
										}

										// For VB and Java targets, constructor initializers for
										// the keywords _a1459._a1464 and _a1459._a1523 are moved
										// into the constructor body.
										if (_a1352._a1369 == _a0.VBCode || _a1352._a1369 == _a0.JavaCode)
										{
											ConvertConstructorInitializer(ref line, lines, index, ref insertIndex, _a1459._a1464);
											ConvertConstructorInitializer(ref line, lines, index, ref insertIndex, _a1459._a1523);
										}

										_a741._a760 = line;
									}
								}
							}

							// Lines that are only a brace skip both branches below.
							if (!emitLine && line.Trim() != "{" && line.Trim() != "}")
							{
								if (line.Trim().StartsWith("#", System.StringComparison.Ordinal))
								{
									_a1107._a1165(ref line, out trailingComment);
									// Directive handling order: exact symbol match, then
									// _a157._a210, then "#if" handling through _a157._a193 with
									// _a74 passed in, then _a1315._a1318. A line emptied by the
									// last step is dropped.
									HandleSymbolDirective(line, lines, index, out bool directiveHandled);
									if (directiveHandled)
									{
										continue;
									}

									if (_a157._a210(line, lines, index))
									{
										continue;
									}

									if (line.TrimStart().StartsWith("#if", System.StringComparison.Ordinal))
									{
										_a157._a193(lines, index, _a74);
									}

									_a1315._a1318(ref line);

									if (line.Length == 0)
									{
										continue;
									}
								}
								else
								{
									_a1107._a1188(ref line, "this");
									_a1107._a1188(ref line, "base");

									_a1315._a1326(ref line, out string extraComment, aspConversion);
									if (extraComment.Length > 0)
									{
										trailingComment = trailingComment + extraComment;
									}

									// The delegate can replace the line with "ignore", and the
									// line is then dropped without output.
									if (convertIncrements != null)
									{
										convertIncrements(ref line, true, lines, index);
										if (line == "ignore")
										{
											continue;
										}
									}

									// Each call passes a spaced form and its compact form. "++="
									// and "--=" are passed the other way round, with a space
									// inserted before "=".
									_a987._a1027(ref line, "< =", "<=", true, false, true);
									_a987._a1027(ref line, "> =", ">=", true, false, true);

									_a987._a1027(ref line, ") (", ")(", true, false, true);
									_a987._a1027(ref line, "( ", "(", true, false, true);
									_a987._a1027(ref line, " )", ")", true, false, true);

									_a987._a1027(ref line, "] [", "][", true, false, true);
									_a987._a1027(ref line, "[ ", "[", true, false, true);
									_a987._a1027(ref line, " ]", "]", true, false, true);
									_a987._a1027(ref line, ", ]", ",]", true, false, true);
									_a987._a1027(ref line, "[ ]", "[]", true, false, true);
									_a987._a1027(ref line, ") [", ")[", true, false, true);

									_a987._a1027(ref line, " ,", ",", true, false, true);
									// The pairs drop a comma that comes right before a closing
									// brace. For example, "{ 1, 2,}" gives "{ 1, 2}".
									_a987._a1027(ref line, ",}", "}", true, false, true);
									_a987._a1027(ref line, ", }", " }", true, false, true);

									_a987._a1027(ref line, "+ =", "+=", true, false, true);
									_a987._a1027(ref line, "- =", "-=", true, false, true);
									_a987._a1027(ref line, "++=", "++ =", true, false, true);
									_a987._a1027(ref line, "--=", "-- =", true, false, true);

									if (line.IndexOf(_a1459._a1505) > -1)
									{
										foreach (string operatorText in CastFollowingOperators)
										{
											_a987._a1027(ref line, _a1459._a1505 + operatorText, _a1459._a1505 + " " + operatorText, false, false, true);
										}
									}

									// Only the first "[]" is used; "[,]" is looked for only when
									// there is no "[]". A space is inserted after it unless a
									// space, '{', '[', '>', ';' or ')' already follows. For
									// "int[]a = b;" the bracket is at 3, bracketEnd is 5 and
									// line[5] is 'a', so the line becomes "int[] a = b;".
									int bracketEnd = -1;
									int bracketIndex = _a987._a1039(line, "[]", 0, false, true);
									if (bracketIndex > -1)
									{
										bracketEnd = bracketIndex + 2;
									}
									else
									{
										bracketIndex = _a987._a1039(line, "[,]", 0, false, true);
										if (bracketIndex > -1)
										{
											bracketEnd = bracketIndex + 3;
										}
									}
									if (bracketEnd > -1 && bracketEnd < line.Length && line[bracketEnd] != ' ' && line[bracketEnd] != '{' && line[bracketEnd] != '[' && line[bracketEnd] != '>' && line[bracketEnd] != ';' && line[bracketEnd] != ')')
									{
										line = line.Insert(bracketEnd, " ");
									}

									ConvertNullableShorthand(ref line);

									// A space before the final semicolon is removed, except when
									// the line is only a semicolon.
									if (line.EndsWith(" ;", System.StringComparison.Ordinal) && line.Trim() != ";")
									{
										line = line.Substring(0, line.Length - 2) + ";";
									}

									if (_a987._a1039(line, ". ", 0, false, true) > -1)
									{
										_a987._a1027(ref line, ". ", ".", true, false, true);
									}
								}
							}
						}
					}
				}

				// The delegate can ask for the same entry to be processed again. The line is
				// stored back in the list and index is stepped back one, so the next pass reads it
				// again.
				if (aspConversion && insertContentEmission != null)
				{
					insertContentEmission(ref line, ref aspPendingText, ref aspSegmentStart, ref aspSegmentEnd, out aspEmissionIndex, out bool reprocessLine);
					if (reprocessLine)
					{
						lines[index] = line;
						index--;
						continue;
					}
				}

				_a741._a751(output);

				// The separator goes only between lines, so the output neither starts nor ends
				// with one.
				if (output.Length == 0)
				{
					output.Append(line);
				}
				else
				{
					output.Append(_a987._a992 + line);
				}

				if (trailingComment.Length > 0)
				{
					output.Append(" //" + trailingComment);
					trailingComment = "";
				}

				// Comments deferred during a join come after the joined statement and its trailing
				// comment.
				if (deferredCommentLines.Count > 0)
				{
					for (int deferredIndex = 0; deferredIndex < deferredCommentLines.Count; deferredIndex++)
					{
						output.Append(_a987._a992 + deferredCommentLines[deferredIndex]);
					}

					deferredCommentLines.Clear();
				}
			}
			catch
			{
				_a741._a748 = false;
				_a741._a756(output, CommentKind.ToDo, "The following line could not be converted:");
				output.Append(_a987._a992 + _a741._a760);
			}
		}

		// lines.Count includes inserted remainders and entries marked "ignore", so this count
		// reflects the list after processing.
		codeLineCount = lines.Count - blankLineCount;

		if (_a61._a70)
		{
			System.IO.File.Delete(traceFile);
		}

		return output.ToString();
	}

	/// <summary>
	/// Scans every '?' reported by _a987._a1039. A "??" is skipped whole. A '?' with a later ':'
	/// that is not ":base" or ":this" is treated as a conditional and left alone when whitespace
	/// comes before it. It is also left alone when _a157._a183 finds the conditional end and the
	/// text after it does not start with the _a1459._a1502 keyword. Otherwise the word taken by
	/// _a987._a1076 before the '?' is rewritten. If that word is "int", both "int?" and "int ?"
	/// become "Nullable&lt;int&gt;".
	/// </summary>
	private static void ConvertNullableShorthand(ref string line)
	{
		int questionIndex = -1;
		while ((questionIndex = _a987._a1039(line, "?", questionIndex + 1, true, true)) > -1)
		{
			if (questionIndex + 1 < line.Length && line[questionIndex + 1] == '?')
			{
				questionIndex++;
				continue;
			}

			int colonIndex = _a987._a1039(line, ":", questionIndex, true, true);
			if (colonIndex > -1 && !line.Substring(colonIndex).Replace(" ", "").StartsWith(":base", System.StringComparison.Ordinal) && !line.Substring(colonIndex).Replace(" ", "").StartsWith(":this", System.StringComparison.Ordinal))
			{
				if (questionIndex - 1 > -1 && char.IsWhiteSpace(line[questionIndex - 1]))
				{
					continue;
				}

				if (_a987._a996(line.TrimStart(), _a1459._a1516 + " ", false, !(_a1352._a1369 == _a0.VBCode)) || !_a1107._a1164(line.Substring(0, questionIndex).Trim().Replace(" ", "")))
				{
					_a157._a183(line, questionIndex, out var isConditional, out var conditionalEnd);
					if (!_a987._a996(line.Substring(conditionalEnd).TrimStart(), _a1459._a1502 + " ", false, !(_a1352._a1369 == _a0.VBCode)))
					{
						continue;
					}
				}
			}

			string typeName = _a987._a1076(line.Substring(0, questionIndex));

			if (typeName.Length > 0)
			{
				_a987._a1027(ref line, typeName + "?", "Nullable<" + typeName + ">", false);
				_a987._a1027(ref line, typeName + " ?", "Nullable<" + typeName + ">", false);
			}
		}
	}

	/// <summary>
	/// Moves each trailing keyword that comes directly before a leading keyword to after it. The
	/// combined pair of _a1459._a1511 and _a1459._a1496 is tried before its parts. The passes
	/// repeat until a whole pass leaves the line unchanged. With trailing keywords T1, T2 and a
	/// leading keyword L, "T1 T2 L" becomes "T1 L T2" in the first pass, because T1 was checked
	/// before the swap, and "L T1 T2" in the second.
	/// </summary>
	private static void ReorderModifiers(ref string line)
	{
		string[] leadingKeywords = new string[] {_a1459._a1510, _a1459._a1512, _a1459._a1511 + " " + _a1459._a1496, _a1459._a1511, _a1459._a1496};
		string[] trailingKeywords = new string[] {_a1459._a1519, _a1459._a1517, _a1459._a1461, _a1459._a1529, _a1459._a1507, _a1459._a1502};

		bool changed = true;
		string previous = line;
		while (changed)
		{
			for (int leadingIndex = 0; leadingIndex < leadingKeywords.Length; leadingIndex++)
			{
				for (int trailingIndex = 0; trailingIndex < trailingKeywords.Length; trailingIndex++)
				{
					_a987._a1029(ref line, trailingKeywords[trailingIndex] + " " + leadingKeywords[leadingIndex], leadingKeywords[leadingIndex] + " " + trailingKeywords[trailingIndex], false, false, true);
				}
			}

			if (line != previous)
			{
				changed = true;
				previous = line;
			}
			else
			{
				changed = false;
			}
		}
	}

	/// <summary>
	/// Classifies one line for _a73. splitIndex is the last character kept on the line (-1 means no
	/// split). continuesOnNextLine marks an unfinished statement. openBraceIndex gives the position
	/// of a '{' whose match is not on this line. The method also pushes and pops indentStack for
	/// lines that open or close braces.
	/// </summary>
	internal static void _a74(ref string line, string nextLine, Stack<string> indentStack, bool insideTypeBlock, out bool continuesOnNextLine, out int splitIndex, out int openBraceIndex)
	{
		continuesOnNextLine = false;
		splitIndex = -1;
		openBraceIndex = -1;
		string trimmed = line.TrimStart();

		// A line that starts with a quote is left unsplit and not continued.
		if (trimmed.StartsWith("\""))
		{
			return;
		}

		if (trimmed == "{")
		{
			indentStack.Push(_a987._a1000(line));
			return;
		}

		if (trimmed == "}" || trimmed == "};")
		{
			if (indentStack.Count > 0)
			{
				indentStack.Pop();
			}

			return;
		}

		// A '{' followed by code is split right after the brace. "{ x = 1;" gives "{", with "x =
		// 1;" indented one step on the next line.
		if (trimmed.StartsWith("{", System.StringComparison.Ordinal))
		{
			indentStack.Push(_a987._a1000(line));
			splitIndex = line.IndexOf('{');
			return;
		}

		// For "};" the split index is the ';', so "};" stays together and anything after it moves
		// down.
		if (trimmed.StartsWith("};", System.StringComparison.Ordinal))
		{
			if (indentStack.Count > 0)
			{
				indentStack.Pop();
			}

			splitIndex = line.IndexOf('}') + 1;
			return;
		}

		if (trimmed.StartsWith("}", System.StringComparison.Ordinal))
		{
			if (indentStack.Count > 0)
			{
				indentStack.Pop();
			}

			// A closing brace followed by code is split after the brace, except for "}while". That
			// case falls through to the general scan so the loop tail stays on the same line.
			if (!line.Replace(" ", "").StartsWith("}while", System.StringComparison.Ordinal))
			{
				splitIndex = line.IndexOf('}');
				return;
			}
		}

		// Inside a type block, any '}' is pushed to a new line by splitting just before it. A line
		// ending in a comma is not split and not continued, unless it starts with '[' and
		// _a987._a1061 accepts its last position. A line followed by a '}' line is also left as it
		// is.
		if (insideTypeBlock)
		{
			int closingBraceIndex = _a987._a1039(line, "}", 0);
			if (closingBraceIndex > -1)
			{
				splitIndex = closingBraceIndex - 1;
				return;
			}

			if (trimmed.EndsWith(",", System.StringComparison.Ordinal))
			{
				if (!trimmed.StartsWith("[", System.StringComparison.Ordinal) || !_a987._a1061(trimmed, trimmed.Length - 1, BracketType.Square))
				{
					return;
				}
			}
			else
			{
				if (nextLine.StartsWith("}", System.StringComparison.Ordinal))
				{
					return;
				}
			}
		}

		// The first word is classified. The keywords that set keywordLength split right after the
		// keyword. The ones that set hasCondition split after their parenthesised condition.
		// _a1459._a1475 followed by _a1459._a1490 counts as a condition, and _a1459._a1467 does
		// too when a '(' follows it on this line or starts the next line.
		int keywordLength = 0;
		bool hasCondition = false;

		string firstWord = _a987._a1072(trimmed);

		if (firstWord == _a1459._a1473)
		{
			keywordLength = _a1459._a1473.Length;
		}
		else if (firstWord == _a1459._a1526)
		{
			keywordLength = _a1459._a1526.Length;
		}
		else if (firstWord == _a1459._a1484)
		{
			keywordLength = _a1459._a1484.Length;
		}
		else if (firstWord == _a1459._a1475)
		{
			if (_a987._a996(trimmed.Substring(_a1459._a1475.Length).TrimStart(), _a1459._a1490, false, true))
			{
				hasCondition = true;
			}
			else
			{
				keywordLength = _a1459._a1475.Length;
			}
		}
		else if (firstWord == _a1459._a1467)
		{
			int keywordEnd = line.IndexOf(_a1459._a1467) + _a1459._a1467.Length;
			if (_a987._a1067(line, keywordEnd) == '(')
			{
				hasCondition = true;
			}
			else if (trimmed == _a1459._a1467 && nextLine.StartsWith("(", System.StringComparison.Ordinal))
			{
				hasCondition = true;
			}
		}
		else if (firstWord == _a1459._a1490 || firstWord == _a1459._a1486 || firstWord == _a1459._a1486 + _a1459._a1474 || firstWord == _a1459._a1532 || firstWord == _a1459._a1522 || firstWord == _a1459._a1527 || firstWord == _a1459._a1499 || firstWord == _a1459._a1485)
		{
			hasCondition = true;
		}
		else if (_a987._a996(trimmed, _a1459._a1466, false, true))
		{
			// For a line starting with _a1459._a1466, the kept part runs through the first ':'
			// found by _a987._a1039.
			int caseColonIndex = _a987._a1039(line, ":", 0);
			if (caseColonIndex > -1)
			{
				keywordLength = line.Substring(0, caseColonIndex + 1).Trim().Length;
			}
		}
		else
		{
			// A label is text before a ':' that is not part of "::" and has no '?' before it, and
			// that _a1107._a1164 accepts. The split then falls right after the colon.
			if (line.IndexOf(":") > -1)
			{
				int labelColonIndex = _a987._a1039(trimmed, ":", 0);

				if (labelColonIndex > -1)
				{
					int questionIndex = trimmed.IndexOf("?");
					if (questionIndex == -1 || questionIndex > labelColonIndex)
					{
						if (labelColonIndex == trimmed.Length - 1 || trimmed[labelColonIndex + 1] != ':')
						{
							string label = trimmed.Substring(0, labelColonIndex).TrimEnd();
							if (_a1107._a1164(label))
							{
								keywordLength = labelColonIndex + 1;
							}
						}
					}
				}
			}
		}

		// With a condition, the split is at the ')' that matches the first '(' on the line. An
		// unmatched '(', or no '(' on a line that does not end in ';', marks the statement as
		// continuing.
		if (hasCondition)
		{
			int conditionStart = line.IndexOf('(');
			if (conditionStart > -1)
			{
				int conditionEnd = _a987._a1047(line, conditionStart, BracketType.Round);
				if (conditionEnd > -1 && conditionEnd < line.Length)
				{
					splitIndex = conditionEnd;
					return;
				}
				continuesOnNextLine = true;
				return;
			}
			if (!line.EndsWith(";", System.StringComparison.Ordinal))
			{
				continuesOnNextLine = true;
				return;
			}
		}
		else
		{
			if (keywordLength > 0)
			{
				// The split index is the keyword's last character. If _a987._a1000 gives four
				// spaces for a four-letter keyword, then splitIndex = 4 + 4 - 1 = 7.
				if (trimmed.Length > keywordLength)
				{
					splitIndex = _a987._a1000(line).Length + keywordLength - 1;
				}

				return;
			}
		}

		// Walks the line from stop character to stop character. String and character literals are
		// jumped over whole, and an unterminated one means the statement continues. The first ';'
		// outside them ends the statement at that point.
		int position = -1;
		while (position < line.Length - 1 && (position = line.IndexOfAny(m_cChars, position + 1)) > -1)
		{
			if (!char.IsWhiteSpace(line[position]))
			{
				if (line[position] == '"')
				{
					position = _a987._a1060(line, position);
					if (position == -1)
					{
						continuesOnNextLine = true;
						return;
					}
				}
				else if (line[position] == '\'')
				{
					position = _a987._a1059(line, position);
					if (position == -1)
					{
						continuesOnNextLine = true;
						return;
					}
				}
				else
				{
					if (line[position] == ';')
					{
						splitIndex = position;
						return;
					}

					if (line[position] == '}')
					{
						// A '}' followed by text that does not start with _a1459._a1532 is split
						// just before it.
						if (position < line.Length - 1 && !_a987._a996(line.Substring(position + 1).TrimStart(), _a1459._a1532, false, true))
						{
							splitIndex = position - 1;
							return;
						}
					}
					else if (line[position] == '{')
					{
						char previousChar = _a987._a1068(line, position - 1);

						// A '{' right after ']' is split before the brace when the text before the
						// matching '[' ends with _a1459._a1523. Otherwise it is treated as an
						// initializer and matched below.
						if (previousChar == ']')
						{
							int closeBracketIndex = line.LastIndexOf(']', position);
							int openBracketIndex = _a987._a1048(line, closeBracketIndex, BracketType.Square);

							if (openBracketIndex > -1 && _a987._a1075(line.Substring(0, openBracketIndex)) == _a1459._a1523)
							{
								splitIndex = position - 1;
								return;
							}
						}
						else if (previousChar != '=')
						{
							// A '{' not preceded by '=' is an object initializer when the word
							// before it is the _a1459._a1502 keyword, or when a valid type name
							// after that keyword remains once a trailing argument list and generic
							// list are removed. Any other '{' opens a block and is split onto its
							// own line.
							bool isInitializer = false;

							if (_a987._a1076(line.Substring(0, position)) == _a1459._a1502)
							{
								isInitializer = true;
							}
							else
							{
								int newIndex = _a987._a1051(line, _a1459._a1502, position, false, true);
								if (newIndex > -1 && newIndex < position)
								{
									int typeStart = newIndex + _a1459._a1502.Length;
									string typeName = line.Substring(typeStart, position - typeStart).Trim();

									if (typeName.EndsWith(")", System.StringComparison.Ordinal))
									{
										int argumentsStart = _a987._a1048(typeName, typeName.Length - 1, BracketType.Round);
										if (argumentsStart > -1)
										{
											typeName = typeName.Substring(0, argumentsStart).TrimEnd();
										}
									}

									if (typeName.EndsWith(">", System.StringComparison.Ordinal))
									{
										int genericStart = _a987._a1048(typeName, typeName.Length - 1, BracketType.Angle);
										if (genericStart > -1)
										{
											typeName = typeName.Substring(0, genericStart).TrimEnd();
										}
									}

									if (typeName.Length > 0 && _a1107._a1164(typeName))
									{
										isInitializer = true;
									}
								}
							}
							if (!isInitializer)
							{
								splitIndex = position - 1;
								return;
							}
						}

						// Initializer braces are matched with _a987._a1047. When no match exists
						// on the line, the brace position is reported so _a73 can hand the rest to
						// _a157._a162.
						int braceStart = position;
						position = _a987._a1047(line, position, BracketType.Curly);
						if (position == -1)
						{
							openBraceIndex = braceStart;
							continuesOnNextLine = true;
							return;
						}
					}
					else if (line[position] == '[')
					{
						position = _a987._a1085(line, position, BracketType.Square);
						if (position == -1)
						{
							continuesOnNextLine = true;
							return;
						}

						// An attribute of the form "[assembly" that closes at the last character
						// returns with no split and no continuation.
						if (position == line.Length - 1 && trimmed.Replace(" ", "").StartsWith("[assembly", System.StringComparison.Ordinal))
						{
							return;
						}
					}
					else if (line[position] == '(')
					{
						int parenStart = position;
						position = _a987._a1047(line, position, BracketType.Round);
						if (position == -1)
						{
							continuesOnNextLine = true;
							return;
						}
						// An anonymous body after _a1459._a1472 or "=>" inside the parentheses is
						// split before its '{'. The split index is either the ')' of its parameter
						// list or the last character of the keyword or arrow.
						int keywordIndex = _a987._a1041(line, _a1459._a1472, parenStart, false, true);
						if (keywordIndex > -1 && keywordIndex < position)
						{
							char afterKeyword = _a987._a1067(line, keywordIndex + _a1459._a1472.Length);

							if (afterKeyword == '(')
							{
								int innerStart = line.IndexOf('(', keywordIndex);
								int innerEnd = _a987._a1047(line, innerStart, BracketType.Round);
								if (innerEnd > -1 && _a987._a1067(line, innerEnd + 1) == '{')
								{
									splitIndex = innerEnd;
									return;
								}
							}
							else
							{
								if (afterKeyword == '{')
								{
									splitIndex = keywordIndex + _a1459._a1472.Length;
									return;
								}
							}
						}

						int arrowIndex = _a987._a1041(line, "=>", parenStart, false, true);
						if (arrowIndex > -1 && arrowIndex < position)
						{
							char afterArrow = _a987._a1067(line, arrowIndex + "=>".Length);

							if (afterArrow == '(')
							{
								int lambdaStart = line.IndexOf('(', arrowIndex);
								int lambdaEnd = _a987._a1047(line, lambdaStart, BracketType.Round);
								if (lambdaEnd > -1 && _a987._a1067(line, lambdaEnd + 1) == '{')
								{
									splitIndex = lambdaEnd;
									return;
								}
							}
							else
							{
								if (afterArrow == '{')
								{
									splitIndex = arrowIndex + "=>".Length;
									return;
								}
							}
						}
					}
				}
			}
		}

		// Nothing ended the statement on this line, so the next line decides. Before a '{' line
		// the statement continues when it ends in '=', when it ends in ']' and _a85._a97 rejects
		// it, or when it ends with the _a1459._a1502 keyword or that keyword plus a type with no
		// ';' after it. Before a '}' line it continues only if this line has a '{'. Before
		// anything else it always continues.
		if (nextLine.StartsWith("{", System.StringComparison.Ordinal))
		{
			if (trimmed.EndsWith("]", System.StringComparison.Ordinal))
			{
				if (!_a85._a97(line))
				{
					continuesOnNextLine = true;
					return;
				}
			}
			else
			{
				if (trimmed.EndsWith("=", System.StringComparison.Ordinal))
				{
					continuesOnNextLine = true;
					return;
				}

				int lastNewIndex = _a987._a1051(line, _a1459._a1502, line.Length - 1, false, true);
				if (lastNewIndex > -1 && line.IndexOf(";", lastNewIndex) == -1)
				{
					if (lastNewIndex + _a1459._a1502.Length == line.Length)
					{
						continuesOnNextLine = true;
						return;
					}

					string createdType = line.Substring(lastNewIndex + _a1459._a1502.Length).Trim();
					if (createdType.EndsWith(")", System.StringComparison.Ordinal))
					{
						int createdArgumentsStart = _a987._a1048(createdType, createdType.Length - 1, BracketType.Round);
						if (createdArgumentsStart > -1)
						{
							createdType = createdType.Substring(0, createdArgumentsStart).TrimEnd();
						}
					}
					if (createdType.EndsWith(">", System.StringComparison.Ordinal))
					{
						int createdGenericStart = _a987._a1048(createdType, createdType.Length - 1, BracketType.Angle);
						if (createdGenericStart > -1)
						{
							createdType = createdType.Substring(0, createdGenericStart).TrimEnd();
						}
					}

					if (createdType.Length > 0 && _a1107._a1164(createdType))
					{
						continuesOnNextLine = true;
						return;
					}
				}
			}
		}
		else if (nextLine.StartsWith("}", System.StringComparison.Ordinal))
		{
			if (line.Contains("{"))
			{
				continuesOnNextLine = true;
				return;
			}
		}
		else
		{
			continuesOnNextLine = true;
		}
	}

	/// <summary>
	/// Handles each '@"' found, searching from after the previous one. The '@' is removed and the
	/// closing quote is found. If the string is unclosed, the following lines are appended through
	/// VerbatimLineBreakJoin and marked "ignore" until a close appears. For the two lines `s = @"a`
	/// and `b";` the result is `s = "a" + "\r\n" + "b";`.
	/// </summary>
	private static void ConvertVerbatimStrings(ref string line, List<string> lines, int index)
	{
		int nextLineIndex = index + 1;
		int verbatimIndex = -2;
		while ((verbatimIndex = _a987._a1039(line, "@\"", verbatimIndex + 2, false, true)) > -1)
		{
			line = line.Remove(verbatimIndex, 1);

			int endIndex;
			if (verbatimIndex + 1 < line.Length)
			{
				endIndex = FindVerbatimStringEnd(line, verbatimIndex + 1);
			}
			else
			{
				endIndex = -1;
			}
			if (endIndex == -1)
			{
				for (int lineIndex = nextLineIndex; lineIndex < lines.Count; lineIndex++)
				{
					int previousLastIndex = line.Length - 1;
					line = line + VerbatimLineBreakJoin + lines[lineIndex].TrimEnd('\r');
					lines[lineIndex] = "ignore";
					endIndex = FindVerbatimStringEnd(line, 1 + previousLastIndex + VerbatimLineBreakJoin.Length);

					if (endIndex > -1)
					{
						nextLineIndex = lineIndex + 1;
						break;
					}
				}
			}

			if (endIndex > -1)
			{
				// An empty merged line leaves `+ "" +` between two joins. Each such sequence
				// becomes "+", and endIndex is moved back by 6 - 1 = 5 characters.
				int concatenationIndex = -1;
				while ((concatenationIndex = _a987._a1039(line, "+ \"\" +", concatenationIndex + 1)) > -1)
				{
					_a987._a1026(ref line, concatenationIndex, "+ \"\" +".Length, "+");
					endIndex -= ("+ \"\" +".Length - "+".Length);
				}

				// Backslashes from the string start up to endIndex are doubled, and endIndex grows
				// by one for each. For example, "C:\x" becomes "C:\\x".
				int backslashIndex = verbatimIndex - 1;
				while (backslashIndex + 2 < line.Length && (backslashIndex = line.IndexOf("\\", backslashIndex + 2)) > -1)
				{
					if (backslashIndex > endIndex)
					{
						break;
					}

					_a987._a1026(ref line, backslashIndex, 1, "\\\\");
					endIndex++;
				}

				// Each doubled quote inside the string is rewritten through _a987._a1026 as a
				// backslash-escaped quote. The scan stops at the closing quote.
				int doubleQuoteIndex = verbatimIndex - 1;
				while (doubleQuoteIndex + 2 < line.Length && (doubleQuoteIndex = line.IndexOf("\"\"", doubleQuoteIndex + 2)) > -1)
				{
					if ((doubleQuoteIndex + 1) >= endIndex)
					{
						break;
					}

					_a987._a1026(ref line, doubleQuoteIndex, 2, "\\\"");
				}
			}
		}

		line = line.Replace(VerbatimLineBreakTag, "\\r\\n");
	}

	/// <summary>
	/// Returns the index of the first quote at or after startIndex that is not half of a doubled
	/// pair, or -1. For `a""b"` from 0, the pair at 1-2 is skipped and 4 is returned.
	/// </summary>
	private static int FindVerbatimStringEnd(string text, int startIndex)
	{
		for (int position = startIndex; position < text.Length; position++)
		{
			if (text[position] == '"')
			{
				if (position < text.Length - 1 && text[position + 1] == '"')
				{
					position++;
				}
				else
				{
					return position;
				}
			}
		}

		return -1;
	}

	/// <summary>
	/// Moves a constructor initializer such as ":base(x)" off the declaration line into the body as
	/// a separate statement ending in ';'. For VB the keyword is followed by "." plus the text from
	/// _a987._a1009 for _a1459._a1502. The declaration keeps the text before the colon.
	/// </summary>
	private static void ConvertConstructorInitializer(ref string line, List<string> lines, int index, ref int insertIndex, string keyword)
	{
		_a987._a1027(ref line, ": " + keyword, ":" + keyword, false, false, true);
		_a987._a1027(ref line, ":" + keyword + " (", ":" + keyword + "(", false, false, true);
		int initializerIndex = _a987._a1039(line, ":" + keyword + "(", 0, false, true);
		if (initializerIndex > -1)
		{
			string initializerCall = line.Substring(initializerIndex + 1).TrimStart();
			if (_a1352._a1369 == _a0.VBCode)
			{
				_a987._a1027(ref initializerCall, keyword + "(", keyword + "." + _a987._a1009(_a1459._a1502) + "(", false, false, true);
			}
			else
			{
				initializerCall = line.Substring(initializerIndex + 1).TrimStart();
			}

			initializerCall = initializerCall + ";";
			line = line.Substring(0, initializerIndex).TrimEnd();

			if (initializerCall.EndsWith("{", System.StringComparison.Ordinal))
			{
				insertIndex = insertIndex + 1;
				lines.Insert(insertIndex, _a987._a1000(line) + _a1107._a1151 + initializerCall);
				return;
			}

			// Finds the next '{' line after the declaration. A "{}" line is split into "{" and a
			// "}" line, so the call can go between them.
			_a157._a173(lines, "{", index + 1, false, true, out int braceIndex, "", false);

			if (braceIndex > -1 && lines[braceIndex].Trim().Replace(" ", "") == "{}")
			{
				lines[braceIndex] = lines[braceIndex].TrimEnd('}', ' ');

				if (braceIndex + 1 > lines.Count - 1)
				{
					lines.Add(_a987._a1000(lines[braceIndex]) + "}");
				}
				else
				{
					lines.Insert(braceIndex + 1, _a987._a1000(lines[braceIndex]) + "}");
				}
			}

			// When an "#endif" lies between the declaration and the brace, the brace line is moved
			// to just after it. Copies are placed before each top-level "#elif" and "#else", found
			// by walking back with a nesting count. If the matching "#if" is reached with no
			// "#else", a copy and a new "#else" are inserted. The brace is then searched for
			// again.
			if (braceIndex > (index + 1) && _a1107._a1163(lines, "#endif", index + 1, braceIndex - index, true, false, out int endifIndex))
			{
				string braceLine = lines[braceIndex];
				lines[braceIndex] = "ignore";
				lines.Insert(endifIndex, braceLine);

				int nestingLevel = 0;
				bool elseFound = false;
				for (int lineIndex = (endifIndex - 1); lineIndex >= 0; lineIndex--)
				{
					string directive = lines[lineIndex].TrimStart().Replace(" ", "");
					if (directive.StartsWith("#endif", System.StringComparison.Ordinal))
					{
						nestingLevel++;
					}
					else if (directive.StartsWith("#elif", System.StringComparison.Ordinal) && nestingLevel == 0)
					{
						lines.Insert(lineIndex, braceLine);
						endifIndex++;
					}
					else if (directive.StartsWith("#else", System.StringComparison.Ordinal) && nestingLevel == 0)
					{
						elseFound = true;
						lines.Insert(lineIndex, braceLine);
						endifIndex++;
					}
					else if (directive.StartsWith("#if", System.StringComparison.Ordinal))
					{
						if (nestingLevel == 0)
						{
							if (elseFound)
							{
								break;
							}

							lines.Insert(endifIndex, "#else");
							lines.Insert(endifIndex, braceLine);
							elseFound = true;
							break;
						}

						nestingLevel--;
					}
				}

				_a157._a173(lines, "{", index + 1, true, false, out braceIndex, "", false);
			}

			string braceLineText = lines[braceIndex].TrimEnd();

			_a1107._a1165(ref braceLineText, out string braceLineComment);

			// A brace on its own line gets the call inserted after it, one indent step in. A brace
			// followed by code is rewritten as three lines: the brace, the call, and the former
			// code after the brace.
			if (braceLineText.Trim() == "{")
			{
				lines.Insert(braceIndex + 1, _a987._a1000(line) + _a1107._a1151 + initializerCall);
				return;
			}

			_a987._a1027(ref braceLineText, "\t", _a1107._a1151, true);

			string indent = _a987._a1000(braceLineText);

			lines[braceIndex] = indent + "{";
			lines.Insert(braceIndex + 1, indent + _a1107._a1151 + initializerCall);
			lines.Insert(braceIndex + 2, indent + braceLineText.Trim().Substring(1).Trim());
		}
	}

	/// <summary>
	/// For a VB target, an '=' is inserted after each ':' that sits inside parentheses and has no
	/// '?' between the '(' found by _a987._a1046 and the colon. For example, "f(a: 1)" becomes
	/// "f(a:= 1)". Processing stops at a colon that ends the line or has no enclosing '('.
	/// </summary>
	internal static void _a76(ref string line)
	{
		if (line.IndexOf(":") == -1)
		{
			return;
		}

		int colonIndex = -1;
		while ((colonIndex = _a987._a1039(line, ":", colonIndex + 1)) > -1)
		{
			if (colonIndex == line.Length - 1)
			{
				return;
			}

			int openParenIndex = _a987._a1046(line, colonIndex, BracketType.Round);
			if (openParenIndex == -1)
			{
				return;
			}

			int questionIndex = line.IndexOf('?', openParenIndex);

			if (questionIndex > -1 && questionIndex < colonIndex)
			{
				continue;
			}

			if (_a1352._a1369 == _a0.VBCode)
			{
				line = line.Insert(colonIndex + 1, "=");
			}
		}
	}

	/// <summary>
	/// Header lines are collected until the first declaration: lines starting with _a1459._a1527,
	/// comments and blanks. A class, struct or interface containing _a1459._a1509 is stored in
	/// types with its body, and the scan jumps past its block. All other lines go to the remainder.
	/// When an entry was stored, the file is rewritten with the remainder if other declarations
	/// were seen, and deleted otherwise.
	/// </summary>
	internal static void _a77(string code, string filePath, Dictionary<string, EmptyConstructorInfo> types, System.Text.Encoding encoding, out bool typeFound, out bool fileDeleted)
	{
		typeFound = false;
		fileDeleted = false;
		bool keepRemainder = false;

		StringBuilder remainder = new StringBuilder();
		string trailingComment = "";

		List<string> lines = new List<string>();
		lines.AddRange(_a987._a994(code));

		List<string> headerLines = new List<string>();

		Stack<string> namespaceStack = new Stack<string>();
		Stack<_a154> namespaceBraces = new Stack<_a154>();
		bool headerDone = false;

		int index = -1;
		while (index < lines.Count - 1)
		{
			index++;
			string line = lines[index].TrimEnd('\r');
			bool isHeaderLine = false;
			if (!headerDone)
			{
				if (line.TrimStart().StartsWith(_a1459._a1527 + " ", System.StringComparison.Ordinal))
				{
					headerLines.Add(line);
					isHeaderLine = true;
				}
				else if (line.Trim().StartsWith(CommentToken, System.StringComparison.Ordinal))
				{
					headerLines.Add(line);
					isHeaderLine = true;
				}
				else if (line.Trim().Length == 0)
				{
					headerLines.Add(line);
					isHeaderLine = true;
				}
			}

			if (!isHeaderLine && !line.Trim().StartsWith(CommentToken, System.StringComparison.Ordinal) && line.Trim().Length != 0)
			{
				_a1107._a1165(ref line, out trailingComment);

				// Each namespace keeps its own brace counter on namespaceBraces. A bare '{' raises
				// the top counter, and a closing line lowers it. At zero, both that namespace and
				// its counter are popped.
				if (line.Trim() == "{")
				{
					if (namespaceBraces.Count > 0)
					{
						namespaceBraces.Peek()._a155++;
					}
				}
				else if (_a157._a169(line.Trim()))
				{
					if (namespaceStack.Count > 0)
					{
						namespaceBraces.Peek()._a155--;
						if (namespaceBraces.Peek()._a155 == 0)
						{
							namespaceStack.Pop();
							namespaceBraces.Pop();
						}
					}
				}
				else if (_a85._a96(line) || _a85._a94(line))
				{
					keepRemainder = true;
					headerDone = true;
				}
				else if (_a157._a167(line, lines, index))
				{
					if (line.TrimStart().StartsWith(_a1459._a1500 + " ", System.StringComparison.Ordinal))
					{
						namespaceStack.Push(_a85._a124(line));
						namespaceBraces.Push(new _a154());
						headerDone = true;
					}
					else
					{
						bool isClass = false;
						bool isStruct = false;
						bool isInterface = false;
						if (_a85._a91(line))
						{
							isClass = true;
						}
						else if (_a85._a92(line))
						{
							isStruct = true;
						}
						else if (_a85._a93(line))
						{
							isInterface = true;
						}

						if (isClass || isStruct || isInterface)
						{
							headerDone = true;

							// A type without _a1459._a1509 also keeps the file, since it stays in
							// the remainder.
							if (_a987._a1041(line, _a1459._a1509, 0, false, true) == -1)
							{
								keepRemainder = true;
							}
							else
							{
								string namespaceName = _a849._a850(namespaceStack);
								string typeName;
								TypeKind typeKind;
								if (isClass)
								{
									typeName = _a85._a103(line);
									typeKind = TypeKind.ClassType;
								}
								else if (isStruct)
								{
									typeName = _a85._a104(line);
									typeKind = TypeKind.StructType;
								}
								else
								{
									typeName = _a85._a105(line);
									typeKind = TypeKind.InterfaceType;
								}
								_a85._a129(line, out string declarationPrefix, out string genericParameters, out string declarationModifiers, out string declarationSuffix);
								string typeKey;
								// The key is the namespace text plus the type name, with a generic
								// suffix. If _a849._a850 yields "N", type Box with one parameter
								// gives "N.Box - generic". With "<K, V>", splitting on ',' gives
								// 2, so the key is "N.Box - generic 2".
								if (namespaceName.Length > 0)
								{
									typeKey = namespaceName + "." + typeName;
								}
								else
								{
									typeKey = typeName;
								}
								if (genericParameters.Length > 0)
								{
									string genericList = _a987._a1078(genericParameters, 0, BracketType.Angle);
									int genericCount = _a987._a1037(genericList, ',').Length;
									if (genericCount == 1)
									{
										typeKey += " - generic";
									}
									else
									{
										typeKey = typeKey + " - generic " + genericCount;
									}
								}

								int blockEnd = _a157._a170(lines, index + 1);
								List<string> bodyLines = new List<string>();
								_a157._a180(lines, index, bodyLines);

								// A second declaration with an existing key is passed to _a390 on
								// the stored entry instead of creating a new one.
								if (types.ContainsKey(typeKey))
								{
									types[typeKey]._a390(declarationPrefix, genericParameters, declarationSuffix, headerLines, "", declarationModifiers, bodyLines);
								}
								else
								{
									System.IO.FileInfo fileInfo = new System.IO.FileInfo(filePath);
									string directoryPath = fileInfo.DirectoryName;

									types.Add(typeKey, new EmptyConstructorInfo(typeKind, declarationPrefix, genericParameters, declarationSuffix, headerLines, "", declarationModifiers, bodyLines, namespaceStack, directoryPath, encoding));
								}

								bodyLines.Clear();
								index = blockEnd;
								typeFound = true;
								continue;
							}
						}
					}
				}
			}

			if (index == 0)
			{
				remainder.Append(line);
			}
			else
			{
				remainder.Append(_a987._a992 + line);
			}

			if (trailingComment.Length > 0)
			{
				remainder.Append(" //" + trailingComment);
				trailingComment = "";
			}
		}

		if (typeFound)
		{
			if (keepRemainder)
			{
				_a531._a535(filePath, remainder.ToString(), encoding);
				return;
			}

			// Deletion failures are ignored, and fileDeleted then stays false.
			try
			{
				System.IO.File.Delete(filePath);
				fileDeleted = true;
			}
			catch
			{
			}
		}
	}

	/// <summary>
	/// Acts only when _a61._a62 is non-empty and the line has no '&amp;'. The condition of an "#if"
	/// or "#elif" must equal one of the ';'-separated symbols exactly. With "DEBUG;TRACE", "#if
	/// TRACE" matches but "#if TRACE || X" does not. On a match, _a157._a212 receives handled by
	/// reference and can change it.
	/// </summary>
	private static void HandleSymbolDirective(string line, List<string> lines, int index, out bool handled)
	{
		handled = false;

		if (_a61._a62.Length == 0)
		{
			return;
		}

		string trimmed = line.TrimStart();
		if (line.IndexOf('&') > -1)
		{
			return;
		}

		bool isElif = false;
		string condition = "";
		if (trimmed.StartsWith("#if ", System.StringComparison.Ordinal))
		{
			condition = trimmed.Substring("#if ".Length).Trim();
		}
		else if (trimmed.StartsWith("#elif ", System.StringComparison.Ordinal))
		{
			condition = trimmed.Substring("#elif ".Length).Trim();
			isElif = true;
		}
		else
		{
			return;
		}

		string[] symbols = _a61._a62.Split(';');

		bool matched = false;
		for (int symbolIndex = 0; symbolIndex < symbols.Length; symbolIndex++)
		{
			if (condition == symbols[symbolIndex])
			{
				matched = true;
				handled = true;
				break;
			}
		}

		if (matched)
		{
			_a157._a212(isElif, lines, index, ref handled);
		}
	}
}
