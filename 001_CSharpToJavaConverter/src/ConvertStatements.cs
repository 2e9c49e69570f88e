/*
 * Rewrites single lines of C# text in place during conversion, and most branches depend on whether
 * App.TargetLanguage is VB. It turns a declaration ending in a brace block into a field
 * declaration and warns on await. It rewrites block comments across a list of lines, tracking
 * comment state in flags that persist between lines and in a static indentation field. It also
 * expands the ?? operator into a conditional or If(...) form, and gives untyped array creations an
 * explicit element type.
 */
using System.Collections.Generic;
using System.Text;

/// <summary>
/// This class provides methods for modifying some C# statements.
/// </summary>
internal static class ConvertStatements
{
	private const string multiLineTag = "//Tangible multiline preserve";
	private const string ContinueCodeAfterCommentTag = "//Tangible continue code after comment";

	/// <summary>
	/// This only acts when the declaration ends with '}' that has a matching '{'. The text before
	/// the '{' is kept, trimmed, and closed with ";", so "T name { ... }" becomes "T name;", and
	/// declarationType becomes FieldDeclaration. Every other path leaves both ref arguments
	/// untouched.
	/// </summary>
	internal static void ConvertFieldDeclaration(ref string declaration, ref eDeclarationType declarationType, List<string> existingDeclarations)
	{
		if (StringHelper.EndsWith(declaration, '}'))
		{
			int bracePos = ContainerHelper.FindMatchingLeft(declaration, declaration.Length - 1, ContainerType.Curly);
			if (bracePos > -1)
			{
				// The whole text before the brace, not just a type name, goes through the Java
				// type conversion, and that result is what the dot test and the name comparison
				// use.
				string type = ConvertDataTypes.ConvertToJavaDataType(declaration.Substring(0, bracePos).TrimEnd());

				if (type.IndexOf('.') > -1)
					return;

				// With a null or empty list, the name check is skipped and only the dot test can
				// block the rewrite.
				if (existingDeclarations != null && existingDeclarations.Count > 0)
				{
					string TypeProcessed, UnprocessedParams;

					foreach (string existingDeclaration in existingDeclarations)
					{
						DeclarationParser.SplitIntoTypeAndParams(existingDeclaration, out TypeProcessed, out UnprocessedParams);

						// Each earlier declaration is split into its type and parameter text and
						// looked up. If any returned result has a Name equal to the converted
						// text, the declaration is left as it was.
						List<ClassificationResults> results = TypeLookup.GetFieldInfo(TypeProcessed, DeclarationParser.GetParametersInList(UnprocessedParams));

						if (results != null)
						{
							foreach (ClassificationResults result in results)
							{
								if (result.Name == type)
								{
									return;
								}
							}
						}
					}
				}

				declaration = declaration.Substring(0, bracePos).TrimEnd() + ";";
				declarationType = eDeclarationType.FieldDeclaration;
			}
		}
	}

	/// <summary>
	/// This only inspects Expression statements and never changes the text. The first whole-word
	/// "await" that KeywordHelper confirms is a keyword adds one warning and ends the scan.
	/// </summary>
	internal static void ConvertAwaitStatement(ref string statement, eDeclarationType statementType)
	{
		if (statementType != eDeclarationType.Expression)
			return;

		int start = -1;
		while ((start = StringFunctions.IndexOfWholeWord(statement, "await", start + 1, false, true, false)) > -1)
		{
			if (KeywordHelper.IsKeywordAt(statement, start))
			{
				Conversion.AddWarning(Warning.NoEquivalentToAwait);
				return;
			}
		}
	}

	internal static void ConvertMultilineComments(List<string> declarations)
	{
		CodeLines.Normalize(declarations);

		bool inComment = false;
		bool preserveComment = false;
		bool prependWithEmptyQuotes = false;

		int d = -1;
		while (d < declarations.Count - 1)
		{
			Conversion.UpdateProgress();

			d++;

			int d1 = d;

			string declaration = declarations[d].TrimEnd('\r');

			if (!inComment)
			{
				if (StringHelper.StartsWith(declaration.TrimStart(), "//"))
					continue;

				if (declaration.Trim() == "/**/")
				{
					// remove empty comments
					declarations[d] = "ignore";
					continue;
				}
			}

			bool cannotConvert;
			// d1 is passed so that lines inserted after the current one move only the copy; the
			// rewritten text is written back to line d before d is advanced by the added-line
			// count.
			convertMultilineComment(ref declaration, declarations, ref d1, ref inComment, ref preserveComment, ref prependWithEmptyQuotes, out cannotConvert);

			int recurCount;
			Conversion.GetAddedLineCount(declarations, d, out recurCount);

			// The converted text goes back before the index is moved past any inserted lines.
			declarations[d] = declaration;
			d += recurCount;
		}
	}

	private static void convertMultilineComment(ref string declaration, List<string> declarations, ref int d,
			ref bool inComment, ref bool preserveComment, ref bool prependWithEmptyQuotes, out bool cannotConvert)
	{
		cannotConvert = false;

		if (inComment)
		{
			int endCommentPos = StringHelper.IndexOf(declaration, "*/");
			if (endCommentPos > -1)
			{
				//the end of this comment
				if (App.TargetLanguage == eTargetLanguage.VB || prependWithEmptyQuotes)
				{
					StringFunctions.ReplaceAt(ref declaration, endCommentPos, 2, "");
					if (preserveComment)
						declaration = "///" + declaration;
					else
						declaration = "//" + declaration;
				}
				else if (StringHelper.StartsWith(declaration, indentationWhiteSpace))
					declaration = indentationWhiteSpace + multiLineTag + declaration.Substring(indentationWhiteSpace.Length);
				else
					declaration = StringFunctions.LeadingWhiteSpace(declaration) + multiLineTag + declaration.TrimStart();

				cannotConvert = true;
				inComment = false;
				preserveComment = false;
				prependWithEmptyQuotes = false;
				return;
			}

			//inside the comment
			if (App.TargetLanguage == eTargetLanguage.VB || prependWithEmptyQuotes)
			{
				if (preserveComment)
					declaration = "///" + declaration;
				else
					declaration = "//" + declaration;
			}
			else if (StringHelper.StartsWith(declaration, indentationWhiteSpace))
				declaration = indentationWhiteSpace + multiLineTag + declaration.Substring(indentationWhiteSpace.Length);
			else
				declaration = StringFunctions.LeadingWhiteSpace(declaration) + multiLineTag + declaration.TrimStart();

			// inComment stays true, so the next line also takes this branch.
			cannotConvert = true;
			return;
		}

		if (StringFunctions.IndexOfIgnoringStrings(declaration, "/*", 0, false, true, false) > -1)
		{
			//the start of a block comment
			indentationWhiteSpace = "";
			int firstSingleQuotePos = StatementHelper.FindFirstSingleQuote(declaration);

			int start = -1;
			while ((start = StringFunctions.IndexOfIgnoringStrings(declaration, "/*", start + 1, false, true, false)) > -1)
			{
				if (firstSingleQuotePos > -1 && firstSingleQuotePos < start)
					continue;

				//first make sure this isn't a line comment that ends with /* in which case we can't convert it
				bool isLine;
				if (StringHelper.StartsWith(declaration.TrimStart(), "/*"))
					isLine = true;
				else if (declaration[start - 1] == '/')
					return;
				else
					isLine = false;

				if (StringHelper.StartsWith(declaration.Substring(start), "/**"))
					preserveComment = true;

				int endCommentPos = StringHelper.IndexOf(declaration, "*/", start + 2);
				if (endCommentPos > -1 && endCommentPos + 2 < declaration.Length)
				{
					if (StringHelper.StartsWith(declaration.Substring(endCommentPos + 2), "/*"))
					{
						endCommentPos = StringHelper.IndexOf(declaration, "*/", endCommentPos + 2);
					}
					else if (StringHelper.StartsWith(declaration.Substring(endCommentPos + 1), ContinueCodeAfterCommentTag))
					{
						endCommentPos = StringHelper.IndexOf(declaration, "*/", endCommentPos + ContinueCodeAfterCommentTag.Length);
					}
				}

				// No close on this line, so the comment continues and later lines take the
				// inComment path.
				if (endCommentPos == -1)
				{
					inComment = true;

					// A comment that starts the line: VB or prefixed mode drops the opener and
					// puts "//" or "///" in front of the line. Otherwise, a "<" +
					// ConverterGenerated.Text + ">" marker right after the opener turns on
					// prependWithEmptyQuotes, so this and the following lines get "//". Any other
					// comment records its indentation for later lines and is tagged.
					if (isLine)
					{
						if (App.TargetLanguage == eTargetLanguage.VB || prependWithEmptyQuotes)
						{
							if (preserveComment)
								declaration = "///" + declaration.Remove(start, 3);
							else
								declaration = "//" + declaration.Remove(start, 2);
						}
						else
						{
							string afterComment = declaration.Remove(start, 2).TrimStart();
							if (afterComment.Length > 0 && afterComment[0] == '<' && StringHelper.StartsWith(afterComment, "<" + ConverterGenerated.Text + ">"))
							{
								declaration = "//" + declaration.Remove(start, 2);
								prependWithEmptyQuotes = true;
							}
							else
							{
								indentationWhiteSpace = StringFunctions.LeadingWhiteSpace(declaration);
								declaration = StringFunctions.LeadingWhiteSpace(declaration) + multiLineTag + declaration.TrimStart();
								start += multiLineTag.Length;
							}
						}

						cannotConvert = true;
					}
					else
					{
						//a comment that follows an opening brace is moved to its own line after the brace
						if (StringFunctions.PreviousNonWhiteSpaceChar(declaration, start - 1) == '{')
						{
							int bracePos = declaration.LastIndexOf('{', start);
							string comment = declaration.Substring(start);

							d = d + 1;
							declarations.Insert(d, StringFunctions.LeadingWhiteSpace(declaration) + "{");
							d = d + 1;
							declarations.Insert(d, StringFunctions.LeadingWhiteSpace(declaration) + comment);

							declaration = declaration.Substring(0, bracePos).TrimEnd();
							inComment = false;
							preserveComment = false;
							return;
						}
						else if (App.TargetLanguage == eTargetLanguage.VB || prependWithEmptyQuotes)
						{
							if (preserveComment)
								StringFunctions.ReplaceAt(ref declaration, start, 3, "//''");
							else
								StringFunctions.ReplaceAt(ref declaration, start, 2, "//");
						}
						else
						{
							declaration = declaration.Insert(start, multiLineTag);
							start += multiLineTag.Length;
						}
					}
				}
				else if (declaration.Length > endCommentPos + 2 && declaration.Substring(endCommentPos + 2).Trim().Length > 0)
				{
					if (isLine)
					{
						declaration = StringFunctions.LeadingWhiteSpace(declaration) + declaration.Substring(endCommentPos + 2).Trim();
					}
					else
					{
						//remove part of single-line comment in the middle of the line
						declaration = declaration.Substring(0, start) + declaration.Substring(endCommentPos + 2);

						StringFunctions.TrimEnd(ref declaration);
					}

					preserveComment = false;
				}
				else
				{
					if (isLine)
					{
						if (App.TargetLanguage == eTargetLanguage.VB || prependWithEmptyQuotes)
						{
							StringFunctions.ReplaceAt(ref declaration, endCommentPos, 2, "");
							if (preserveComment)
								StringFunctions.ReplaceAt(ref declaration, start, 3, "///");
							else
								StringFunctions.ReplaceAt(ref declaration, start, 2, "//");
						}
						else
						{
							declaration = StringFunctions.LeadingWhiteSpace(declaration) + multiLineTag + declaration.TrimStart();
							start += multiLineTag.Length;
						}

						cannotConvert = true;
					}
					else
					{
						StringFunctions.ReplaceAt(ref declaration, endCommentPos, 2, "");
						if (preserveComment && App.TargetLanguage == eTargetLanguage.VB)
							StringFunctions.ReplaceAt(ref declaration, start, 3, "//''");
						else
						{
							StringFunctions.ReplaceAt(ref declaration, start, 2, "//");

							if (StringHelper.EndsWith(declaration, ContinueCodeAfterCommentTag))
								declaration = declaration.Substring(0, declaration.Length - ContinueCodeAfterCommentTag.Length);
						}
					}

					preserveComment = false;
				}
			}
		}
	}

	/// <summary>
	/// Handles each "??" found outside strings, starting the search at -2 so the first scan begins
	/// at 0. It takes the values on either side. If the right-hand value is empty, it adds a
	/// warning and stops. Otherwise the "a ?? b" text is replaced, and Conversion.CurrentLine is
	/// updated after every replacement.
	/// </summary>
	internal static void ConvertCoalesceOperator(ref string declaration, VariableInfo variable, StringBuilder result, List<string> declarations, int d)
	{
		int indexOfCoalesce = -2;
		while ((indexOfCoalesce = StringFunctions.IndexOfIgnoringStrings(declaration, "??", indexOfCoalesce + 2, true, true, false)) > -1)
		{
			string beforeCoalesce = StatementHelper.GetPrecedingValue(declaration, indexOfCoalesce, ValueMode.None).Trim();
			string afterCoalesce = StatementHelper.GetValue(declaration, indexOfCoalesce + 1, ValueMode.None).Trim();

			if (afterCoalesce.Length > 0)
			{
				// Spaces are added after and then before the operator so that "a ?? b" matches the
				// pattern used by the replacements. The space after is inserted first, so
				// indexOfCoalesce still points at "??" for the second check.
				if (declaration[indexOfCoalesce + 2] != ' ')
					declaration = declaration.Insert(indexOfCoalesce + 2, " ");

				if (declaration[indexOfCoalesce - 1] != ' ')
					declaration = declaration.Insert(indexOfCoalesce, " ");

				string beforeCoalesceIncludingExtraParentheses;
				if (StatementHelper.NeedsParentheses(beforeCoalesce))
					beforeCoalesceIncludingExtraParentheses = "(" + beforeCoalesce + ")";
				else
					beforeCoalesceIncludingExtraParentheses = beforeCoalesce;

				bool replacedWithIf = false;
				if (App.TargetLanguage == eTargetLanguage.VB)
				{
					// For VB, "a ?? b" becomes "If(a, b)", unless b starts with '(' and its
					// parentheses match; in that case the conditional forms below are used.
					if (!StringHelper.StartsWith(afterCoalesce, '(') || !StatementHelper.AreParenthesesMatched(afterCoalesce))
					{
						StringFunctions.ReplaceExpression(ref declaration, beforeCoalesce + " ?? " + afterCoalesce, "If(" + beforeCoalesce + ", " + afterCoalesce + ")", true, false, true);
						replacedWithIf = true;
					}
				}

				if (!replacedWithIf)
				{
					string variableName = "";

					// A left side ending in ')' is treated as a call. For the listed statement
					// types, when a Java return type is known, ReplaceMethodCall places the call
					// in TypeNames.TempVariableName, so the conditional tests and returns the
					// variable instead of repeating the call text.
					if (StringHelper.EndsWith(beforeCoalesce, ')') && result != null)
					{
						eStatementType sumType = StatementHelper.GetStatementType(declaration, variable);
						if (sumType == eStatementType.Unknown || sumType == eStatementType.IfBlock || sumType == eStatementType.ElseIfBlock || sumType == eStatementType.ForBlock || sumType == eStatementType.WhileBlock || sumType == eStatementType.SwitchBlock)
						{
							string replacementType = TypeLookup.GetReplacementJavaReturnType(beforeCoalesce);
							if (replacementType.Length > 0)
							{
								variableName = TypeNames.TempVariableName;

								string replacementVariableDeclaration = variableName + " = " + beforeCoalesce + ";";

								bool foundReplacement = false;
								string variableDeclarationToInsertBeforeStatement = replacementType + " " + variableName + " = " + beforeCoalesce + ";";

								StatementHelper.ReplaceMethodCall(ref declaration, sumType, result, variableDeclarationToInsertBeforeStatement, declarations, d, ref foundReplacement, replacementVariableDeclaration);
							}
						}
					}

					if (variableName.Length > 0)
						StringFunctions.ReplaceExpression(ref declaration, beforeCoalesce + " ?? " + afterCoalesce, "(" + variableName + " != null) ? " + variableName + " : " + afterCoalesce, false, false, true);
					else if (JavaTargetOptions.UseOptional && ExpressionTypes.IsNullableValueType(beforeCoalesce))
						StringFunctions.ReplaceExpression(ref declaration, beforeCoalesce + " ?? " + afterCoalesce, beforeCoalesceIncludingExtraParentheses + ".isPresent() ? " + beforeCoalesce + " : " + afterCoalesce, false, false, true);
					else
						StringFunctions.ReplaceExpression(ref declaration, beforeCoalesce + " ?? " + afterCoalesce, "(" + beforeCoalesceIncludingExtraParentheses + " != null) ? " + beforeCoalesce + " : " + afterCoalesce, false, false, true);
				}

				Conversion.CurrentLine = declaration;
			}
			else
			{
				Conversion.AddWarning(Warning.CoalesceOperator);
				return;
			}
		}
	}

	/// <summary>
	/// First joins the operator and bracket. Then, for each creation whose brackets are followed by
	/// '{', it adds an element type right after the keyword, unless the initializer is empty.
	/// </summary>
	internal static void ConvertToJavaArrayInitializer(ref string declaration)
	{
		StringFunctions.ReplaceAll(ref declaration, JavaKeywords.NewOperator + " [", JavaKeywords.NewOperator + "[", true, false, true);

		int newStart = -1;
		while ((newStart = StringFunctions.IndexOfWholeWord(declaration, JavaKeywords.NewOperator + "[", newStart + 1, false, true, false)) > -1)
		{
			// openingBracketPos holds the closing ']' found by FindMatchingRight, and the '{'
			// after it is located from there.
			int openingBracketPos = ContainerHelper.FindMatchingRight(declaration, newStart + JavaKeywords.New.Length, ContainerType.Square);
			if (openingBracketPos != -1 && StringFunctions.NextNonWhiteSpaceChar(declaration, openingBracketPos + 1) == '{')
			{
				int closingBracketPos = StringFunctions.IndexOfIgnoringStrings(declaration, '{', openingBracketPos, false);
				int leadingBracketPos = closingBracketPos;
				int c;
				// Skips past any run of leading '{' to the innermost one, so for "{{1, 2}, {3}}"
				// the first element examined is "1".
				for (c = closingBracketPos + 1; c < declaration.Length; c++)
				{
					if (!char.IsWhiteSpace(declaration[c]))
					{
						if (declaration[c] != '{')
							break;

						leadingBracketPos = c;
					}
				}

				string contents = ContainerHelper.SubstringBetween(declaration, leadingBracketPos, ContainerType.Curly).Trim();
				if (contents.Length > 0)
				{
					string[] arrayLiteralParts = StringFunctions.Split(contents, ',');
					string arrayElement = arrayLiteralParts[0].Trim();

					string arrayElementType, preTypeSpacing, postTypeSpacing;
					// If the first element is not a literal, cast or null, a generic argument
					// written just before "(" — as in "M<T>(new[] {...})" — is used when it
					// converts to a valid Java type or generic parameter; otherwise "Object" is
					// used.
					if (!ExpressionTypes.IsLiteralOrCastOrNull(arrayElement, true, out arrayElementType, out preTypeSpacing, out postTypeSpacing, false))
					{
						if (StringHelper.EndsWith(StringHelper.RemoveWhiteSpace(declaration.Substring(0, newStart)), ">("))
						{
							int pos = declaration.LastIndexOf('>', newStart);
							int leftAnglePos = ContainerHelper.FindMatchingLeft(declaration, pos, ContainerType.Angle);
							if (leftAnglePos > -1)
							{
								string cast = ConvertDataTypes.ConvertToJavaDataType(ContainerHelper.SubstringBetween(declaration, leftAnglePos, pos).Trim());
								if (TypeNames.IsValidJavaDataType(cast) || TypeNames.IsGenericParameterType(cast))
									arrayElementType = ContainerHelper.SubstringBetween(declaration, leftAnglePos, pos).Trim();
							}
						}
						if (arrayElementType.Length == 0)
							arrayElementType = "Object";
					}

					if (arrayElementType.Length > 0)
						declaration = declaration.Insert(newStart + JavaKeywords.New.Length, " " + arrayElementType + preTypeSpacing + postTypeSpacing);
				}
			}
		}
	}

	/// <summary>
	/// This field is shared by every call to convertMultilineComment. It is cleared on each line
	/// with an opener and set when a non-VB comment starts a line. Later lines inside that comment
	/// are tagged after this prefix whenever they begin with it.
	/// </summary>
	private static string indentationWhiteSpace = "";
}
