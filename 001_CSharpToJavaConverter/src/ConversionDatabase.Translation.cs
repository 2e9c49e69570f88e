/*
 * Rewrites C# source text, held as a list of statement strings, toward the configured target
 * language, covering block comments, switch cases that need labels, lambda arrows and the '??'
 * operator. Each method edits a line through a ref parameter and may insert new statements into
 * the shared list, so callers must take their indices from the ref or out values handed back.
 * ConvertComments walks the list and hands each line to ConvertMultilineComment, which keeps the
 * state of an open block comment across calls in ref flags and a static indent field. The other
 * converters are standalone entry points that report problems through ConversionProgress.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.Windows.Forms;

internal static class CodeConversion {
	/// <summary>
	/// Uses a while loop rather than a for loop because the index is moved forward by the number of
	/// lines SplitMultipleStatements reports. Lines inserted after the current index by
	/// ConvertMultilineComment are reached by the same loop later, because the bound reads
	/// statements.Count on every pass.
	/// </summary>
	internal static void ConvertComments(List<string> statements) {
		StatementHelper.PrepareStatements(statements);

		// The two flags carry over from one line to the next, so a block comment opened on one
		// line is still known to be open while its later lines are converted.
		bool isCommentMultiline = false;
		bool isCommentDocline = false;

		int i = -1;
		while (i < statements.Count - 1) {
            ConversionProgress.CheckCancel();
            i += 1;
            // j is a copy of i that ConvertMultilineComment may move forward while inserting lines
            // after the current one.
            int j = i;

            String line = statements[i];
            string lineTrimmedRightReturn;
            lineTrimmedRightReturn = line.TrimEnd('\r');
            // A line that already starts with "//" is left as is, unless a block comment is open,
            // in which case it is still comment text and must be converted.
            if (!lineTrimmedRightReturn.Trim().StartsWith("//", StringComparison.Ordinal) || isCommentMultiline) {
                ConvertMultilineComment(ref lineTrimmedRightReturn, statements, ref j, ref isCommentMultiline, ref isCommentDocline, out bool converted);
                ConversionProgress.SplitMultipleStatements(statements, i, out int splitLineCount);
                i += splitLineCount;
                // The converted text is stored at the index reached after the split, not
                // necessarily at the index the line was read from.
                statements[i] = lineTrimmedRightReturn;
			}
		}
	}

	private static string multilineCommentIndent = string.Empty;
	private static void ConvertMultilineComment(ref string line, List<string> statementList, ref int statementIndex, ref bool isCommentMultiline, ref bool isCommentDocline, out bool converted) {
		converted = false;
        if (isCommentMultiline) {
            int endingIndex = line.IndexOf("*/");
            if (endingIndex > -1) {
                if (line.Length > endingIndex + 2 && line.Substring(endingIndex + 2).Trim().Length > 0) {
                    ConversionProgress.AddConversionIssue(ConversionIssueKind.Note, "Beginning of line comments are not maintained by " + Application.ProductName);
                    ConversionProgress.FlagCurrentLine();
                    line = StringHelper.GetIndent(line) + line.Substring(endingIndex + 2).Trim();
                }
                else {
                    if (ConversionSettings.Target == TargetLanguage.VBCode) {
                        line = line.Remove(endingIndex, 2);
                        if (isCommentDocline) {
                            line = "///" + line;
                        }
                        else {
                            line = "//" + line;
                        }
                    }
                    else if (line.StartsWith(multilineCommentIndent, StringComparison.Ordinal)) {
                        // A line indented at least as far as the opener keeps its extra indent
                        // after the marker; otherwise the marker goes after the line's own indent.
                        line = multilineCommentIndent + "//Dorbevo multiline preserve" + line.Substring(multilineCommentIndent.Length);
                    }
                    else {
                        line = StringHelper.GetIndent(line) + "//Dorbevo multiline preserve" + line.TrimStart();
                    }
                    converted = true;
                }
                isCommentMultiline = false;
                isCommentDocline = false;
            }
            else {
                if (ConversionSettings.Target == TargetLanguage.VBCode) {
                    if (isCommentDocline) {
                        line = "///" + line;
                    }
                    else {
                        line = "//" + line;
                    }
                }
                else if (line.StartsWith(multilineCommentIndent, StringComparison.Ordinal)) {
                    line = multilineCommentIndent + "//Dorbevo multiline preserve" + line.Substring(multilineCommentIndent.Length);
                }
                else {
                    line = StringHelper.GetIndent(line) + "//Dorbevo multiline preserve" + line.TrimStart();
                }
                converted = true;
            }
            return;
        }
        if (StringHelper.FindCode(line, "/*", 0, false, true) > -1) {
            multilineCommentIndent = String.Empty;
            int startingIndex = -1;
            while ((startingIndex = StringHelper.FindCode(line, "/*", startingIndex + 1, false, true)) > -1) {
                bool isBeginningOfLine;
                //find the beginning of multi-line comments (/*)
                if (line.Trim().StartsWith("/*", StringComparison.Ordinal)) {
                    isBeginningOfLine = true;
                }
                else {
                    if (line[startingIndex - 1] == '/') {
                        return;
                    }
                    isBeginningOfLine = false;
                }

                if (line.Substring(startingIndex).StartsWith("/**", StringComparison.Ordinal)) {
                    isCommentDocline = true;
                }

                //find the end of the C#-style multi-line comment (*/)
                int endingIndex = line.IndexOf("*/", startingIndex + 2);
                if (endingIndex > -1 && endingIndex + 2 < line.Length && line.Substring(endingIndex + 2).StartsWith("/*")) {
                    //this block finds a nested comment so we can comment it out too
                    endingIndex = line.IndexOf("*/", endingIndex + 2);
                }

                if (endingIndex == -1) {
                    isCommentMultiline = true;
                    if (isBeginningOfLine) {
                        if (ConversionSettings.Target == TargetLanguage.VBCode) {
                            if (isCommentDocline) {
                                line = "///" + line.Remove(startingIndex, 3);
                            }
                            else {
                                line = "//" + line.Remove(startingIndex, 2);
                            }
                        }
                        else {
                            multilineCommentIndent = StringHelper.GetIndent(line);
                            line = StringHelper.GetIndent(line) + "//Dorbevo multiline preserve" + line.TrimStart();
                            startingIndex += "//Dorbevo multiline preserve".Length;
                        }
                        converted = true;
                    }
                    else {
                        // A comment that follows an opening brace on the same line is split into
                        // three statements: the code before the brace, a "{" line and a line with
                        // the comment. The new lines go right after the current statement, and
                        // statementIndex is advanced so the second insert lands after the first.
                        if (StringHelper.CharAt(line, startingIndex - 1) == '{') {
                            //This will be a line right after this multilined comment, 
                            //but has somehow been put on the same line as the multiline comment to start with.

                            //This will split that in two, so the comment doesn't cover the rest of the line
                            int singleLineCommentIndex = line.LastIndexOf('{', startingIndex);
                            string lineEnd = line.Substring(startingIndex);
                            statementIndex += 1;
                            statementList.Insert(statementIndex, StringHelper.GetIndent(line) + "{");
                            statementIndex += 1;
                            statementList.Insert(statementIndex, StringHelper.GetIndent(line) + lineEnd);
                            // The current line keeps only the text before the last '{' at or
                            // before the comment.
                            line = line.Substring(0, singleLineCommentIndex).TrimEnd();
                            // Flags are cleared because the moved comment line is converted again
                            // when the caller's loop reaches it.
                            isCommentMultiline = false;
                            isCommentDocline = false;
                            return;
                        }
                        else if (ConversionSettings.Target == TargetLanguage.VBCode) {
                            if (isCommentDocline) {
                                line = line.Remove(startingIndex, 3).Insert(startingIndex, "//''");
                            }
                            else {
                                line = line.Remove(startingIndex, 2).Insert(startingIndex, "//");
                            }
                        }
                        else {
                            line = line.Insert(startingIndex, "//Dorbevo multiline preserve");
                            startingIndex += "//Dorbevo multiline preserve".Length;
                        }
                    }
                }
                else if (line.Length > endingIndex + 2 && line.Substring(endingIndex + 2).Trim().Length > 0) {
                    //this is a multiline comment on the same line as some code
                    if (isBeginningOfLine) {
                        line = StringHelper.GetIndent(line) + line.Substring(endingIndex + 2).Trim();
                        ConversionProgress.AddConversionIssue(ConversionIssueKind.Note, "Beginning of line comments are not maintained by " + Application.ProductName);
                    }
                    else {
                        line = line.Substring(0, startingIndex) + line.Substring(endingIndex + 2);
                        StringHelper.CleanUpSpacing(ref line);
                        ConversionProgress.AddConversionIssue(ConversionIssueKind.Note, "Embedded comments are not maintained by " + Application.ProductName);
                    }
                    ConversionProgress.FlagCurrentLine();

                    isCommentDocline = false;
                }
                else {
                    //this is a singleline comment
                    if (isBeginningOfLine) {
                        if (ConversionSettings.Target == TargetLanguage.VBCode) {
                            line = line.Remove(endingIndex, 2);
                            if (isCommentDocline) {
                                line = line.Remove(startingIndex, 3).Insert(startingIndex, "///");
                            }
                            else {
                                line = line.Remove(startingIndex, 2).Insert(startingIndex, "//");
                            }
                        }
                        else {
                            line = StringHelper.GetIndent(line) + "//Dorbevo multiline preserve" + line.TrimStart();
                            startingIndex += "//Dorbevo multiline preserve".Length;
                        }
                        converted = true;
                    }
                    else {
                        line = line.Remove(endingIndex, 2);
                        if (isCommentDocline && ConversionSettings.Target == TargetLanguage.VBCode) {
                            line = line.Remove(startingIndex, 3).Insert(startingIndex, "//''");
                        }
                        else {
                            line = line.Remove(startingIndex, 2).Insert(startingIndex, "//");
                            // A trailing "//Dorbevo continue code after comment" marker is
                            // stripped from the end of the converted line.
                            if (line.EndsWith("//Dorbevo continue code after comment", StringComparison.Ordinal)) {
                                line = line.Substring(0, line.Length - "//Dorbevo continue code after comment".Length);
                            }
                        }
                    }
                    isCommentDocline = false;
                }
            }
        } //end commentCount>0
    }

    /// <summary>
    /// Rewrites the case statements of the switch found after statementListIndex so that each one
    /// that matches an existing label jumps to a label named "CaseLabelN". The counter is passed by
    /// ref so numbering continues across calls, e.g. a counter of 2 produces "CaseLabel3".
    /// </summary>
    internal static void ConvertComplexSwitchStatement(List<string> statementList, int statementListIndex, ref int dorbevoCaseLabelCounter) {
        List<string> linesList = new List<string>();
		// Gathers the case statements following the switch line into linesList; the loop edits
		// statementList itself and uses linesList only for the case text.
		StatementHelper.CollectStatements(statementList, Keywords.SwitchCase, statementListIndex + 1, false, true, linesList);
		for (int i = 0; i < linesList.Count; i++) {
			string caseText = linesList[i];
            // Splits any variable declaration off the case text; it is added back after the
            // rewritten case line, joined with the statement separator.
            ConversionHelper.ExtractCaseDeclaration(ref caseText, out string caseNewVarDeclaration);

            //use label if it already exists prior to the switch, otherwise create one
            if (caseText.Trim().StartsWith(Keywords.SwitchCase + " " + Keywords.CaseVariable + " ", StringComparison.Ordinal)) {
                // Takes the text after the case keyword, without the trailing ';', and uses it to
                // search for a matching "name:" label.
                string varName = caseText.Trim().Substring(Keywords.SwitchCase.Length).Trim().TrimEnd(';');
                if (StatementHelper.FindStatement(statementList, varName + ":", statementListIndex + 1, true, false, out int prevLabelStatementIndex, "", false)) {
                    string label;
                    // If the statement after the found label is already a CaseLabel line, its name
                    // is reused so that no second label is inserted for the same place.
                    if (statementList[prevLabelStatementIndex + 1].Trim().StartsWith("CaseLabel", StringComparison.Ordinal)) {
                        label = StringHelper.GetLabelName(statementList[prevLabelStatementIndex + 1]);
                    }
                    else {
                        dorbevoCaseLabelCounter += 1;
                        label = "CaseLabel" + dorbevoCaseLabelCounter;
                        // Inserting a label shifts later indices, so the case line is found again
                        // by its text below instead of by a stored index.
                        statementList.Insert(prevLabelStatementIndex + 1, StringHelper.GetIndent(statementList[prevLabelStatementIndex]) + label + ":");
                    }

                    if (StatementHelper.FindStatement(statementList, caseText.Trim(), statementListIndex + 1, true, false, out int caseLineIndex, "", false)) {
                        statementList[caseLineIndex] = StringHelper.GetIndent(caseText) + Keywords.SwitchCase + " " + label + ";";
                        if (caseNewVarDeclaration.Length > 0) {
                            statementList[caseLineIndex] += " " + ConversionSettings.StatementSeparator + caseNewVarDeclaration;
                        }
                    }
                }
            }
			else if (caseText.Trim() == Keywords.SwitchCase + " " + Keywords.CaseNull + ";" && StatementHelper.FindStatement(statementList, Keywords.CaseNull + ":", statementListIndex + 1, true, false, out int prevNullLabelStatementIndex, "", false)) {
				string label;
				if (statementList[prevNullLabelStatementIndex + 1].Trim().StartsWith("CaseLabel", StringComparison.Ordinal)) {
					label = StringHelper.GetLabelName(statementList[prevNullLabelStatementIndex + 1]);
				}
				else {
					dorbevoCaseLabelCounter += 1;
					label = "CaseLabel" + dorbevoCaseLabelCounter;
					statementList.Insert(prevNullLabelStatementIndex + 1, StringHelper.GetIndent(statementList[prevNullLabelStatementIndex]) + label + ":");
				}

				if (StatementHelper.FindStatement(statementList, caseText.Trim(), statementListIndex + 1, true, false, out int caseNullLineIndex, "", false)) {
					statementList[caseNullLineIndex] = StringHelper.GetIndent(caseText) + Keywords.SwitchCase + " " + label + ";";
					if (caseNewVarDeclaration.Length > 0) {
                        statementList[caseNullLineIndex] += " " + ConversionSettings.StatementSeparator + caseNewVarDeclaration;
                    }
				}
			}
		}
	}
	#region Lambda Conversions
	//converts a line that ends with a lambda arrow
	internal static void ConvertLambdaLine(ref string line) {
		// Only lines ending with "=>" are handled, meaning the lambda body is on the following
		// lines. The arrow and parameter text are replaced by the Lambda keyword followed by a
		// parenthesised parameter list.
		if (line.EndsWith("=>", StringComparison.Ordinal)) {
			int opAssignIndex = line.LastIndexOf("=>");
            string resultLine;
            // A ')' right before the arrow means a parenthesised parameter list, e.g. "f = (a, b)
            // =>" becomes "f = " + Lambda + "(a, b)". If no matching '(' is found the line is left
            // unchanged.
            if (StringHelper.CharAt(line, opAssignIndex - 1) == ')') {
				int trailingParenIndex = line.LastIndexOf(')');
				int leadingOpenParenIndex = StringHelper.FindMatchingOpenBracket(line, trailingParenIndex, BracketKind.Round);
				if (leadingOpenParenIndex > -1) {
					resultLine = line.Substring(leadingOpenParenIndex, (1 + trailingParenIndex) - leadingOpenParenIndex);
					line = line.Substring(0, leadingOpenParenIndex) + Keywords.Lambda + resultLine;
				}
			}
			else {
                // Single bare parameter: "x =>" becomes Lambda + "(" + ByValue keyword + " x)", or
                // without the ByValue keyword when the VB target has OmitByValue set.
                string returnValue = StringHelper.GetTrailingOperand(line.Substring(0, opAssignIndex));
                int leadingIndex = line.LastIndexOf(returnValue, opAssignIndex);
                if (ConversionSettings.Target == TargetLanguage.VBCode && ConversionSettings.OmitByValue == true) {
                    line = line.Substring(0, leadingIndex) + Keywords.Lambda + "(" + returnValue + ")";
				}
				else {
					line = line.Substring(0, leadingIndex) + Keywords.Lambda + "(" + Keywords.ByValue + " " + returnValue + ")";
				}
			}
		}
	}

    //converts the lambda arrows inside the line
    internal static void ConvertInlineLambdas(ref string line, List<string> lineList, ref int currentLineIndex) {
        // Converts lambdas whose body sits on the same line. The body is moved into new statements
        // inserted after currentLineIndex, and currentLineIndex is left on the last inserted line
        // so that the caller resumes after them.
        if (line.EndsWith("=>", StringComparison.Ordinal)) {
			//this case is already handled so we don't need to do it again
			return;
		}

		int opAssignIndex = -1;
		while ((opAssignIndex = StringHelper.FindCode(line, "=>", opAssignIndex + 1, false, true)) > -1) {
			// Scans forward from the arrow to find where the body ends. It stops at the first ';'
			// (kept in the body) or at a ')' that closes a parenthesis opened before the arrow
			// (left out of the body); otherwise the body runs to the end of the line.
			int primaryExprIndex = line.Length - 1;
			int parenLevel = 0;
			for (int j = opAssignIndex + 2; j < line.Length; j++) {
				if (line[j] == ';') {
					primaryExprIndex = j;
					break;
				}
				else if (line[j] == '(') {
					parenLevel += 1;
				}
				else if (line[j] == ')') {
					parenLevel -= 1;
					if (parenLevel < 0) {
						primaryExprIndex = j - 1;
						break;
					}
				}
			}

			// The length is chosen so the substring ends at primaryExprIndex inclusive. In
			// "list.ForEach(x => Print(x));" the body is " Print(x)" and the rest, originalStuff,
			// is ");".
			string primaryExpr = line.Substring(opAssignIndex + 2, primaryExprIndex - opAssignIndex - 1);
			int primaryExprIndexCache = opAssignIndex + 2;
			string originalStuff;
			if (primaryExprIndexCache + primaryExpr.Length < line.Length) {
				originalStuff = line.Substring(primaryExprIndexCache + primaryExpr.Length);
			}
			else {
				originalStuff = "";
			}

			if (!primaryExpr.EndsWith(";", StringComparison.Ordinal)) {
				primaryExpr += ";";
			}

			string codeIndent = StringHelper.CurrentIndent;

            currentLineIndex += 1;
            // The body becomes its own block, "{" followed by the body statement and a closing
            // brace, indented with the shared current indent rather than this line's indent.
            lineList.Insert(currentLineIndex, codeIndent + "{");
            currentLineIndex += 1;
            lineList.Insert(currentLineIndex, codeIndent + ConversionHelper.GeneratedLineMarker + primaryExpr.TrimStart());
			// If code followed the body, the brace closes alone and that code goes on its own line
			// after it; otherwise the brace closes with "};".
			if (originalStuff.Trim().Length > 0) {
                currentLineIndex += 1;
                lineList.Insert(currentLineIndex, codeIndent + "}");
                currentLineIndex += 1;
                lineList.Insert(currentLineIndex, codeIndent + originalStuff.TrimStart());
			}
			else {
                currentLineIndex += 1;
                lineList.Insert(currentLineIndex, codeIndent + "};");
			}

			if (StringHelper.CharAt(line, opAssignIndex - 1) == ')') {
				int trailingParenIndex = line.LastIndexOf(')', opAssignIndex);
				int leadingOpenParenIndex = StringHelper.FindMatchingOpenBracket(line, trailingParenIndex, BracketKind.Round);
				if (leadingOpenParenIndex > -1) {
					string resultLine = line.Substring(leadingOpenParenIndex, (1 + trailingParenIndex) - leadingOpenParenIndex);
					// The current line keeps only the text before the parameters plus the Lambda
					// keyword and parameters, so the arrow and body are gone from it. The next
					// search starts at opAssignIndex + 1 in this shorter line.
					line = line.Substring(0, leadingOpenParenIndex) + Keywords.Lambda + resultLine;
				}
			}
			else {
                string returnValue = StringHelper.GetTrailingOperand(line.Substring(0, opAssignIndex));
                int leadingIndex = line.LastIndexOf(returnValue, opAssignIndex);

				line = line.Substring(0, leadingIndex) + Keywords.Lambda + "(" + Keywords.ByValue + " " + returnValue + ")";
			}
		}
	}
    #endregion

	#region Null Coalescing (??)

    internal static void ConvertNullCoalescing(ref string line, StringBuilder framework, TypeIsValueTypeDelegate mIsValueType, List<string> statementList, int statementListIndex) {
        //This procedure only handles the null coalescing operator (??) with variables not method invocations.
		//Method invocations need to be evaluated first into variables before converting the null coalescing operator (??).
		int leftOpIndex = -2;
		// Starting at -2 makes the first search begin at index 0; each later search starts just
		// past the previous "??".
		while ((leftOpIndex = StringHelper.FindCode(line, "??", leftOpIndex + 2, true, true)) > -1) {
			string leftOperand = StringHelper.GetLeftOperand(line, leftOpIndex, false).Trim();
			string rightOperand = StringHelper.GetRightOperand(line, leftOpIndex + 1, false, false).Trim();
			if (rightOperand.Length > 0) {
				//make sure the ops are followed by a space
				if (line[leftOpIndex + 2] != ' ') {
					// The space after the operator is inserted first, so leftOpIndex still points
					// at the operator when the character before it is checked.
					line = line.Insert(leftOpIndex + 2, " ");
				}
				//make sure the ops are preceded by a space
				if (line[leftOpIndex - 1] != ' ') {
					line = line.Insert(leftOpIndex, " ");
				}
                string qualifiedLeftOperand;
                if (ConversionHelper.IsSimpleOperand(leftOperand)) {
                    qualifiedLeftOperand = leftOperand; }
                else {
					// A compound left operand is parenthesised before "!= null" or ".HasValue" is
					// applied to it, so the test applies to the whole operand.
					qualifiedLeftOperand = "(" + leftOperand + ")";
				}

				// A right operand already wrapped in parentheses does not take the If(a, b) form
				// and goes through the conditional rewrite below.
				if (ConversionSettings.Target == TargetLanguage.VBCode && ConversionSettings.UseTernaryIf == true && !(rightOperand.StartsWith("(", StringComparison.Ordinal) && ConversionHelper.IsEnclosedInParentheses(rightOperand))) {
					StringHelper.ReplaceExpression(ref line, leftOperand + " ?? " + rightOperand, StringHelper.FormatKeyword(Keywords.If) + "(" + leftOperand + ", " + rightOperand + ")", true, false, true);
				}
				else {
					string newVarName = "";
					if (leftOperand.EndsWith(")", StringComparison.Ordinal) && framework != null) {
						//See if it is a method call being checked for null
                        bool isIfCondition;
                        bool isElseIfCondition;
                        bool isWhileLoopCondition;
                        bool isConditionalExpression;
                        if (ConversionSettings.Target == TargetLanguage.VBCode) {
							isIfCondition = line.TrimStart().StartsWith("If ", StringComparison.Ordinal);
							isElseIfCondition = !isIfCondition && line.TrimStart().StartsWith("ElseIf ", StringComparison.Ordinal);
							isWhileLoopCondition = !isIfCondition && !isElseIfCondition && (line.TrimStart().StartsWith("Do While ", StringComparison.Ordinal) || line.TrimStart().StartsWith("Do Until ", StringComparison.Ordinal) || line.TrimStart().StartsWith("While ", StringComparison.Ordinal));
							isConditionalExpression = isIfCondition || isElseIfCondition || isWhileLoopCondition || line.TrimStart().StartsWith("For ", StringComparison.Ordinal) || line.Trim() == "Do";
						}
						else {
							isIfCondition = StatementHelper.IsIfStatement(line);
							isElseIfCondition = !isIfCondition && StatementHelper.IsElseIfStatement(line);
							isWhileLoopCondition = !isIfCondition && !isElseIfCondition && StatementHelper.IsWhileStatement(line);
							isConditionalExpression = isIfCondition || isElseIfCondition || isWhileLoopCondition || LoopHelper.IsForStatement(line);
						}

						// Temporaries are made for if, else-if and while conditions and for plain
						// statements; for loops, and for VB "Do" lines, fall through to the direct
						// rewrite.
						if (isIfCondition || isElseIfCondition || isWhileLoopCondition || !isConditionalExpression) {
							string valueType = TypeResolver.GetExpressionType(leftOperand);
							if (valueType.Length > 0) {
								string codeIndent = StringHelper.GetIndent(line);
								newVarName = ConversionHelper.NewTempVariableName;
								string declarationLine;
								if (ConversionSettings.Target == TargetLanguage.VBCode) {
									declarationLine = codeIndent + (isElseIfCondition ? ConversionHelper.GeneratedLineMarker : "") + "Dim " + newVarName + " As " + valueType + " = " + leftOperand;
								}
								else {
									declarationLine = codeIndent + (isElseIfCondition ? ConversionHelper.GeneratedLineMarker : "") + valueType + " " + newVarName + " = " + leftOperand + ";";
								}

								if (statementList != null) {
									if (isWhileLoopCondition) {
										// A while condition is evaluated again on each pass, so an
										// assignment of the left operand to the temporary is also
										// placed at the start of the loop body.
										int codeIndex = StatementHelper.FindLoopBodyStart(statementList, statementListIndex, out bool isBlockCode);
										if (codeIndex > -1) {
											string lineToInsert = StringHelper.CurrentIndent + ConversionHelper.GeneratedLineMarker + newVarName + " = " + leftOperand + ";";
											if (isBlockCode) {
                                                // "{" is inserted at codeIndex, which pushes the
                                                // statement there down one place, so the assignment
                                                // lands after that statement and "}" after the
                                                // assignment.
                                                statementList.Insert(codeIndex, StringHelper.CurrentIndent + "{");
                                                statementList.Insert(codeIndex + 2, lineToInsert);
                                                statementList.Insert(codeIndex + 3, StringHelper.CurrentIndent + "}");
											}
											else {
                                                statementList.Insert(codeIndex, lineToInsert);
											}
										}
									}
									else if (isElseIfCondition) {
										// An else-if cannot hold a declaration before its own
										// condition, so the chain is split and this branch becomes
										// a plain if. The line and its declaration are marked as
										// generated.
										StatementHelper.SplitElseIfSequence(framework, statementList, statementListIndex, codeIndent, new LastLineOfIfElseSequenceDelegate(StatementHelper.LastLineOfIfElseSequence));
										if (ConversionSettings.Target == TargetLanguage.VBCode) {StringHelper.ReplaceKeyword(ref line, "ElseIf", "If", false, false, true); }
										else {
											StringHelper.ReplaceKeyword(ref line, Keywords.ElseIf, Keywords.If, false, false, true);
										}
										line = ConversionHelper.GeneratedLineMarker + line;
									}
								}

								// The declaration is added to framework with a leading newline,
								// not to statementList.
								framework.Append(StringHelper.NewLine + declarationLine);
							}
						}
					}

					//now do this regardless too, if no prior replacement is made
					if (ConversionSettings.Target == TargetLanguage.JavaCode) {
						if (newVarName.Length > 0) {
							// Java form: "a ?? b" becomes "(a != null) ? a : b", with the
							// temporary in place of a when one was created.
							StringHelper.ReplaceExpression(ref line, leftOperand + " ?? " + rightOperand, "(" + newVarName + " != null) ? " + newVarName + " : " + rightOperand, false);
						}
						else {
							StringHelper.ReplaceExpression(ref line, leftOperand + " ?? " + rightOperand, "(" + qualifiedLeftOperand + " != null) ? " + leftOperand + " : " + rightOperand, false);
						}
					}
					else {
						var vbNullableTypeName = ConversionSettings.GetNullableTypeName(leftOperand);
                        // Nullable value types, other than String, are tested with ".HasValue";
                        // everything else is compared against the Null keyword.
                        if (vbNullableTypeName.Length > 0 && mIsValueType(vbNullableTypeName) && vbNullableTypeName != "String" && vbNullableTypeName != "string" && vbNullableTypeName != "System.String") {
							//if statement involves testing nullable value
							if (newVarName.Length > 0) {
								StringHelper.ReplaceExpression(ref line, leftOperand + " ?? " + rightOperand, newVarName + ".HasValue ? " + newVarName + " : " + rightOperand, false);
							}
							else {
								StringHelper.ReplaceExpression(ref line, leftOperand + " ?? " + rightOperand, qualifiedLeftOperand + ".HasValue ? " + leftOperand + " : " + rightOperand, false);
							}
						}
						else {
							if (newVarName.Length > 0) {
								StringHelper.ReplaceExpression(ref line, leftOperand + " ?? " + rightOperand, "(" + newVarName + " != " + Keywords.Null + ") ? " + newVarName + " : " + rightOperand, false);
							}
							else {
								StringHelper.ReplaceExpression(ref line, leftOperand + " ?? " + rightOperand, "(" + qualifiedLeftOperand + " != " + Keywords.Null + ") ? " + leftOperand + " : " + rightOperand, false);
							}
						}
					}
				}

                // Keeps the progress tracker's current line in step with the rewritten text after
                // each operator.
                ConversionProgress.CurrentLine = line;
            }
            else {
				ConversionProgress.AddConversionIssue(ConversionIssueKind.ToDo, ConversionSettings.TargetLanguageName + " has no equivalent to the C# '??' operator:");
				break;
			}
		}
	}
	#endregion
}
