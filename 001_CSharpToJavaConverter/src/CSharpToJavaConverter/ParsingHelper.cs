using System;
using System.Collections.Generic;

namespace CSharpToJavaConverter;

internal static class ParsingHelper
{
	/// <summary>
	/// Name of the local that the enumerator loop converters introduce when Current is read more
	/// than once; the declaration strings they insert spell "current" out themselves, so those
	/// strings must change together with this value.
	/// </summary>
	private const string CurrentVariableName = "current";
	/// <summary>
	/// Stands in for commas inside comment lines that JoinUnbalancedParenthesesLines appends to a
	/// joined line; SplitJoinedLines turns it back into commas only in parts that start with //.
	/// </summary>
	private const string TempCommaMarker = "InternalTempComma";
	/// <summary>
	/// Separates the original lines inside a line joined by JoinUnbalancedParenthesesLines;
	/// SplitJoinedLines cuts the line at each occurrence and puts the pieces back into the list.
	/// </summary>
	private const string TempLineBreakMarker = "InternalTempLineBreak";

	/// <summary>
	/// Cumulative operator sets: each list holds the previous list's operators followed by its own,
	/// so a level contains every operator that binds at least as tightly, e.g.
	/// AdditiveOrHigherOperators is ! ~ ++ -- * / % + -. SkipOperatorForward and
	/// SkipOperatorBackward take the first entry that matches, in list order.
	/// </summary>
	private static readonly List<string> UnaryOperators = new List<string>();
	private static readonly List<string> MultiplicativeOrHigherOperators = new List<string>();
	private static readonly List<string> AdditiveOrHigherOperators = new List<string>();
	private static readonly List<string> BitShiftOrHigherOperators = new List<string>();
	private static readonly List<string> RelationalOrHigherOperators = new List<string>();
	private static readonly List<string> EqualityOrHigherOperators = new List<string>();
	private static readonly List<string> BitwiseOrHigherOperators = new List<string>();
	private static readonly List<string> LogicalOrHigherOperators = new List<string>();

	/// <summary>
	/// Characters ContainsSymbols looks for; '%', '.', brackets, braces and quote characters are
	/// not in the set.
	/// </summary>
	private static readonly char[] SymbolChars = ['=', '/', '<', '>', '+', '*', '-', '^', '~', '&', '|', '\\', '?', '!'];

	/// <summary>
	/// Each level starts as a copy of the level below it, which must already be complete when it is
	/// copied, so these blocks have to run in this top-down order; an entry added to a lower list
	/// afterwards would not reach the higher ones.
	/// </summary>
	static ParsingHelper()
	{
		UnaryOperators.AddRange(new List<string> { "!", "~", "++", "--" });

		MultiplicativeOrHigherOperators.AddRange(UnaryOperators);
		MultiplicativeOrHigherOperators.AddRange(new List<string> { "*", "/", "%" });

		AdditiveOrHigherOperators.AddRange(MultiplicativeOrHigherOperators);
		AdditiveOrHigherOperators.AddRange(new List<string> { "+", "-" });

		BitShiftOrHigherOperators.AddRange(AdditiveOrHigherOperators);
		BitShiftOrHigherOperators.AddRange(new List<string> { "<<", ">>", ">>>" });

		RelationalOrHigherOperators.AddRange(BitShiftOrHigherOperators);
		RelationalOrHigherOperators.AddRange(new List<string> { "<", "<=", ">", ">=" });

		EqualityOrHigherOperators.AddRange(RelationalOrHigherOperators);
		EqualityOrHigherOperators.AddRange(new List<string> { "==", "!=" });

		BitwiseOrHigherOperators.AddRange(EqualityOrHigherOperators);
		BitwiseOrHigherOperators.AddRange(new List<string> { "&", "|", "^" });

		LogicalOrHigherOperators.AddRange(BitwiseOrHigherOperators);
		LogicalOrHigherOperators.AddRange(new List<string> { "&&", "||" });
	}

	/// <summary>
	/// Returns true when the span [start, end) has a '(' just before it and a ')' at end. A '(' at
	/// index 0 never qualifies, because the test is start - 1 &gt; 0, while one at index 1
	/// qualifies with no further check. Otherwise the character the helper returns for start - 2
	/// must fail _g782._g784 and be neither ')' nor '&gt;'.
	/// </summary>
	internal static bool IsEnclosedInGroupingParentheses(string text, int start, int end)
	{
		if (start - 1 > 0 && text[start - 1] == '(' && end < text.Length && text[end] == ')')
		{
			if (start - 2 == 0)
			{
				return true;
			}

			var previous = _g1378._g1428(text, start - 2);
			if (!_g782._g784(previous) && previous != ')' && previous != '>')
			{
				return true;
			}
		}

		return false;
	}

	/// <summary>
	/// Returns true when the span [start, end) is a whole argument or index: the character the
	/// helper returns before start is '(', ',' or '[', and the one it returns at end is ',', ')' or
	/// ']', e.g. b in f(a, b), which sits between ',' and ')'. When the span runs to the end of the
	/// text, it instead needs a '=' before it that is not part of == or !=. start 0 always gives
	/// false.
	/// </summary>
	internal static bool IsStandaloneArgument(string text, int start, int end)
	{
		if (start == 0)
		{
			return false;
		}

		var previous = _g1378._g1428(text, start - 1);
		if (end < text.Length)
		{
			switch (previous)
			{
				case '(':
				case ',':
				case '[':
					var next = _g1378._g1426(text, end);
					if (next == ',' || next == ')' || next == ']')
					{
						return true;
					}

					break;
			}
		}
		else if (previous == '=')
		{
			// The '=' position is looked up again from start - 1 so that the character before it
			// can be tested; an '=' at index 1 or lower is rejected by the equalsIndex - 1 > 0
			// check.
			int equalsIndex = _g1368._g1377(text, '=', start - 1);
			if (equalsIndex - 1 > 0 && text[equalsIndex - 1] != '=' && text[equalsIndex - 1] != '!')
			{
				return true;
			}
		}

		return false;
	}

	/// <summary>
	/// Rewrites comma-separated indexes inside square brackets into chained indexers. For m[1, 2],
	/// '[' is at 1 and ']' at 6, the contents "1, 2" split into "1" and " 2", and the 4 characters
	/// between the brackets are replaced by "1][2", giving m[1][2]. The search resumes after the
	/// current '[', so the "][" just written is visited next.
	/// </summary>
	internal static void SplitMultiDimensionalIndexers(ref string line)
	{
		int openIndex = -1;
		while ((openIndex = _g1378._g1413(line, '[', openIndex + 1)) > -1)
		{
			int closeIndex = Copyright_LorriVik_g125.Copyright_LorriVik_g130(line, openIndex, _g124.Square);

			int commaIndex = _g1368._g1376(line, ',', openIndex);
			// Only a comma that lies between this '[' and its closing bracket triggers the split;
			// a comma later in the line, outside the brackets, leaves this indexer alone.
			if (commaIndex > openIndex && commaIndex < closeIndex)
			{
				var contents = Copyright_LorriVik_g125._g126(line, openIndex, closeIndex);
				string[] indexes = _g1378._g1411(contents, ',');
				if (indexes.Length > 1)
				{
					var replacement = "";
					for (var i = 0; i < indexes.Length; i++)
					{
						if (i > 0)
						{
							replacement += "][";
						}

						replacement += indexes[i].Trim();
					}

					// The replacement keeps the outer brackets: it starts at openIndex + 1 and
					// covers closeIndex - openIndex - 1 characters, which is the whole contents.
					_g1378.Copyright_LorriVik_g1405(ref line, openIndex + 1, closeIndex - openIndex - 1, replacement);
				}
			}
		}
	}

	/// <summary>
	/// Reports whether the operand that follows the operator at operatorIndex runs to the end of
	/// the statement, ignoring trailing ';' and spaces. For x = a + b; with '+' at 6, the text
	/// after it is " b;", which trims to "b"; when the operand found is b the lengths match and the
	/// result is true. An operatorIndex of -1 gives false.
	/// </summary>
	internal static bool IsOperandToEnd(string text, int operatorIndex)
	{
		if (operatorIndex == -1)
		{
			return false;
		}

		var position = operatorIndex;
		// An operator index equal to the trimmed length means only ';' and spaces remain from that
		// index on, which counts as reaching the end.
		if (position == text.TrimEnd(';', ' ').Length)
		{
			return true;
		}

		// GetOperandAfter returns text that starts right after the operator, spaces included, so
		// both sides are trimmed before their lengths are compared.
		var operandLength = GetOperandAfter(text, operatorIndex).Trim().Length;
		var remainder = text.Substring(operatorIndex + 1).TrimStart();
		if (operandLength == remainder.TrimEnd(';', ' ').Length)
		{
			return true;
		}

		return false;
	}

	/// <summary>
	/// Returns the index of the opening parenthesis that follows the keyword at the given position, skipping any generic arguments.
	/// </summary>
	internal static int FindOpeningParenthesisAfterKeyword(string text, int keywordIndex, string keyword, out string genericArguments)
	{
		// genericArguments is set to empty first, so it stays empty on every -1 return except one:
		// a generic list is read but no '(' follows it. For Foo<T>(x) with keyword Foo at 0,
		// afterKeyword is 3, and a list running from the '<' at 3 to a close at 5 gives "<T>",
		// after which the index of the '(' is returned.
		genericArguments = "";
		int afterKeyword = keywordIndex + keyword.Length;
		if (afterKeyword < text.Length)
		{
			var next = _g1378._g1426(text, afterKeyword);
			if (next == '<')
			{
				int openIndex = _g1368._g1376(text, '<', afterKeyword);
				int closeIndex = Copyright_LorriVik_g125._g142(text, openIndex);
				if (closeIndex == -1)
				{
					return -1;
				}

				// A generic list that ends the text leaves no room for a '(' after it.
				if (closeIndex == text.Length - 1)
				{
					return -1;
				}

				genericArguments = text.Substring(openIndex, 1 + closeIndex - openIndex);
				next = _g1378._g1426(text, closeIndex + 1);
			}

			if (next == '(')
			{
				var parenthesisIndex = _g1368._g1376(text, '(', afterKeyword);
				return parenthesisIndex;
			}

			return -1;
		}

		return -1;
	}

	/// <summary>
	/// Rewrites enumerator Current reads in lines start..end inclusive, skipping lines that start
	/// with //. Each reference becomes either the current local or a call to enumeratorName.next(),
	/// and Key and Value become getKey() and getValue(). Without a local, every rewritten reference
	/// is a separate next() call, and each Java Iterator.next() call moves on to a further element;
	/// the callers therefore use a local whenever HasMultipleCurrentReferences reports more than
	/// one read.
	/// </summary>
	private static void ReplaceEnumeratorCurrent(List<string> lines, int start, int end, string enumeratorName, bool replaceCurrent, bool usesCurrent, bool isMapEntry, bool useCurrentVariable, FieldData variable)
	{
		for (var i = start; i <= end; i++)
		{
			if (!_g1368._g1372(lines[i].TrimStart(), "//"))
			{
				var line = lines[i];
				// The trailing comment is split off first so the replacements cannot touch comment
				// text, and it is put back afterwards.
				SplitTrailingComment(ref line, out string comment);
				string replacement;
				if (useCurrentVariable)
				{
					replacement = CurrentVariableName;
				}
				else
				{
					replacement = enumeratorName + ".next()";
				}

				// The Key and Value forms are replaced before the bare Current form; done the
				// other way round, e.Current.Key would become e.next().Key instead of
				// e.next().getKey().
				if (replaceCurrent)
				{
					_g1378._g1407(ref line, enumeratorName + ".Current.Key", replacement + ".getKey()", true, false, true);
					_g1378._g1407(ref line, enumeratorName + ".Current.Value", replacement + ".getValue()", true, false, true);
					_g1378._g1407(ref line, enumeratorName + ".Current", replacement, true, false, true);
					// C++ source may also reach Current through ->, and that form gets the same
					// replacement.
					if (Copyright_LorriVik_g1650.Copyright_LorriVik_g1655 == CodeLanguage.CPlusCode)
					{
						_g1378._g1407(ref line, enumeratorName + "->Current", replacement, true, false, true);
					}
				}

				// A line that has been overwritten with "ignore" does not get its comment added
				// back, so later scanners still see exactly "ignore".
				if (comment.Length > 0 && line != "ignore")
				{
					line = line + " //" + comment;
				}

				lines[i] = line;
			}
		}
	}

	/// <summary>
	/// Splits a type name into its base name, generic arguments and array suffix.
	/// </summary>
	internal static void SplitTypeName(string typeName, out string baseName, out string typeArguments, out string arraySuffix)
	{
		// Splits from the right: a trailing [...] becomes arraySuffix, then a final <...> becomes
		// typeArguments, and what is left, right-trimmed, is baseName. When the bracket helpers
		// find the openers, Dictionary<string, int>[] gives baseName Dictionary, typeArguments
		// <string, int> and arraySuffix []. When an opener is not found, that step keeps the text
		// unsplit; an empty name gives three empty strings.
		typeArguments = "";
		arraySuffix = "";
		string nameWithoutArray;
		if (typeName.Length > 0 && typeName[typeName.Length - 1] == ']')
		{
			var openIndex = Copyright_LorriVik_g125._g132(typeName, typeName.Length - 1, _g124.Square);
			if (openIndex > -1)
			{
				arraySuffix = typeName.Substring(openIndex);
				nameWithoutArray = typeName.Substring(0, openIndex).TrimEnd();
			}
			else
			{
				nameWithoutArray = typeName;
			}
		}
		else
		{
			nameWithoutArray = typeName;
		}

		// closeIndex must be above 0, so a '>' in the first position is not read as the end of a
		// generic list.
		var closeIndex = _g1368._g1377(nameWithoutArray, '>');
		if (closeIndex > 0)
		{
			var openIndex = Copyright_LorriVik_g125._g131(nameWithoutArray, closeIndex, _g124.Angle);

			if (openIndex > -1)
			{
				typeArguments = nameWithoutArray.Substring(openIndex);
				baseName = nameWithoutArray.Substring(0, openIndex).TrimEnd();
				return;
			}

			baseName = nameWithoutArray;
			return;
		}

		baseName = nameWithoutArray;
	}

	/// <summary>
	/// Splits a type name written with "(Of ...)" into its base name, generic arguments and trailing parentheses.
	/// </summary>
	internal static void SplitVbTypeName(string typeName, out string baseName, out string typeArguments, out string arraySuffix)
	{
		// The name is trimmed first. If the trailing ( ... ) group starts with "(Of ", that group
		// becomes typeArguments, and when its closing parenthesis is followed by another '(', the
		// text from there becomes arraySuffix; any other trailing group is taken as arraySuffix.
		// If the opener found is the one matching the final ')', List(Of Integer) gives baseName
		// List and typeArguments (Of Integer). A name with no trailing ')', or with no opener
		// found, is returned whole as baseName.
		typeArguments = "";
		arraySuffix = "";
		typeName = typeName.Trim();
		if (typeName.Length > 0 && typeName[typeName.Length - 1] == ')')
		{
			var openIndex = Copyright_LorriVik_g125._g132(typeName, typeName.Length - 1, _g124.Round);
			if (openIndex > -1)
			{
				baseName = typeName.Substring(0, openIndex).TrimEnd();
				// baseName is already set before this test, so the "(Of " path can return it with
				// or without an array suffix.
				if (_g1368._g1372(typeName.Substring(openIndex), "(Of "))
				{
					var closeIndex = Copyright_LorriVik_g125.Copyright_LorriVik_g130(typeName, openIndex, _g124.Round);
					typeArguments = typeName.Substring(openIndex, 1 + closeIndex - openIndex);
					if (closeIndex < typeName.Length - 1 && _g1378._g1426(typeName, closeIndex + 1) == '(')
					{
						arraySuffix = typeName.Substring(closeIndex + 1).TrimStart();
						return;
					}
				}
				else
				{
					baseName = typeName.Substring(0, openIndex).TrimEnd();
					arraySuffix = typeName.Substring(openIndex);
					return;
				}
			}
			else
			{
				baseName = typeName;
				return;
			}
		}
		else
		{
			baseName = typeName;
		}
	}

	/// <summary>
	/// Removes the space between a name and its opening parenthesis, except after keywords and operators that take a parenthesized expression.
	/// </summary>
	internal static void RemoveSpaceBeforeParentheses(ref string line)
	{
		// Deletes the single space before a '(' when the character before that space passes
		// _g782's character test or is a digit or an underscore, turning foo (x) into foo(x). Each
		// '(' needs at least two characters before it. The whole prefix before the '(' is compared
		// with the keywords, so a line that is just if (x) keeps its space, and x = foo (a), whose
		// prefix is "x = foo", loses it unless a language-specific test below matches.
		int parenIndex = -1;
		while ((parenIndex = _g1378._g1413(line, '(', parenIndex + 1)) > 1)
		{
			if (line[parenIndex - 1] == ' ')
			{
				if (_g782.Copyright_LorriVik_g785(line[parenIndex - 2]) || char.IsDigit(line[parenIndex - 2]) || line[parenIndex - 2] == '_')
				{
					var word = line.Substring(0, parenIndex).Trim();
					switch (word)
					{
						case "if":
						case "else if":
						case "while":
						case "for":
						case "switch":
						case "case":
						case "catch":
						case "return":
						case "throw":
							continue;
					}

					if (!_g1368._g1373(word, "while"))
					{
						// C# adds statement and query words whose parenthesis keeps its space:
						// using, foreach, lock, fixed, yield, when, and prefixes tested against "
						// in", " as", " is" and the LINQ words where, select, group, by, on and
						// equals.
						if (Copyright_LorriVik_g1650.Copyright_LorriVik_g1655 == CodeLanguage.CSharpCode)
						{
							switch (word)
							{
								case "using":
								case "foreach":
								case "lock":
								case "fixed":
								case "yield":
								case "yield return":
								case "when":
									continue;
							}

							if (_g1368._g1373(word, " in") || _g1378._g1391(word, " as", false, true) || _g1378._g1391(word, " is", false, true) || _g1378._g1391(word, " where", false, true) || _g1378._g1391(word, " select", false, true) || _g1378._g1391(word, " group", false, true) || _g1378._g1391(word, " by", false, true) || _g1378._g1391(word, " on", false, true))
							{
								continue;
							}

							if (_g1378._g1391(word, " equals", false, true))
							{
								continue;
							}
						}
						else if (Copyright_LorriVik_g1650.Copyright_LorriVik_g1655 == CodeLanguage.CPlusCode)
						{
							// C++ keeps the space after "for each" and after a prefix tested
							// against " in"; Java keeps it after try and after instanceof.
							if (word == "for each")
							{
								continue;
							}

							if (_g1368._g1373(word, " in"))
							{
								continue;
							}
						}
						else if (Copyright_LorriVik_g1650.Copyright_LorriVik_g1655 == CodeLanguage.JavaCode && (word == "try" || _g1378._g1391(word, " instanceof", false, true)))
						{
							continue;
						}

						// Only one character is removed, the space at parenIndex - 1; the next
						// search starts at parenIndex + 1 in the shortened line.
						line = line.Remove(parenIndex - 1, 1);
					}
				}
			}
		}
	}

	/// <summary>
	/// Expands a compound assignment at index into a plain one. For x += 1; with target x, operator
	/// + and index 1, the rest "+= 1;" matches, the two characters of "+=" at 2 are replaced by "=
	/// x + ", and the double space this leaves before 1 is collapsed, giving x = x + 1;. Returns
	/// false and leaves the line unchanged when operatorText plus '=' does not start the text at
	/// index.
	/// </summary>
	internal static bool ExpandCompoundAssignment(ref string line, string target, string operatorText, int index)
	{
		if (_g1368._g1372(line.Substring(index).TrimStart(), operatorText + "="))
		{
			_g1368._g1376(line, '=', index);
			var operatorIndex = _g1368._g1374(line, operatorText, index);
			_g1378.Copyright_LorriVik_g1405(ref line, operatorIndex, operatorText.Length + 1, "= " + target + " " + operatorText + " ");
			_g1378._g1406(ref line, " " + operatorText + "  ", " " + operatorText + " ", false, false, true);
			return true;
		}

		return false;
	}

	/// <summary>
	/// Converts a while loop over an enumerator's MoveNext() into iterator form: the header call
	/// becomes hasNext(), Current reads in the body are rewritten, and when Current is read more
	/// than once a current local is declared as the first line of the body. It returns unchanged
	/// when no enumerator name precedes MoveNext(, when the variable lookup gives null or a type
	/// whose _g1832 flag is false, or when no body is found.
	/// </summary>
	internal static void ConvertEnumeratorWhileLoop(ref string line, List<string> lines, int lineIndex)
	{
		string memberOperator;
		// C++ source calls members through ->, so the MoveNext( search and the name read before it
		// depend on the language.
		if (Copyright_LorriVik_g1650.Copyright_LorriVik_g1655 == CodeLanguage.CPlusCode)
		{
			memberOperator = "->";
		}
		else
		{
			memberOperator = ".";
		}

		_g1368._g1369(line);
		var currentIndex = -1;
		var usesCurrent = false;
		var moveNextIndex = _g1378._g1413(line, memberOperator + "MoveNext(", 0, false, true);
		var usesMoveNext = moveNextIndex > -1;
		if (usesMoveNext || usesCurrent)
		{
			var enumeratorName = "";
			if (usesMoveNext)
			{
				enumeratorName = _g782._g788(line.Substring(0, moveNextIndex));
			}
			else if (usesCurrent)
			{
				enumeratorName = _g782._g788(line.Substring(0, currentIndex));
			}

			if (enumeratorName.Length == 0)
			{
				return;
			}

			var variable = _g1908.Copyright_LorriVik_g1250(enumeratorName);
			if (variable == null || !variable.Type._g1832)
			{
				return;
			}

			var typeName = variable.Type._g1802;
			var typeArguments = variable.Type._g1804;
			// Only enumerator types tested against ".Enumerator", or whose type arguments are
			// empty or pass the '<' and '>' tests, are converted.
			if (_g1368._g1373(typeName, ".Enumerator") || typeArguments.Length == 0 || _g1368.Copyright_LorriVik_g1370(typeArguments, '<') && _g1368._g1371(typeArguments, '>'))
			{
				var foundBody = false;
				var bodyStart = -1;
				var bodyEnd = -1;
				// A braced body runs from the line after the '{' found from lineIndex + 1 to the
				// line before its closing brace; otherwise the body is the single next statement
				// line, so bodyStart equals bodyEnd. A braced body whose end index comes back
				// below 0 is not converted.
				if (_g294._g303(line, lines, lineIndex))
				{
					int braceLine;
					if (_g294._g308(lines, "{", lineIndex + 1, true, false, out braceLine, "", false))
					{
						bodyEnd = _g294.Copyright_LorriVik_g305(lines, braceLine) - 1;
						if (bodyEnd > -1)
						{
							foundBody = true;
							bodyStart = braceLine + 1;
						}
					}
				}
				else
				{
					bodyStart = GetNextStatementLine(lines, lineIndex + 1, false);
					bodyEnd = bodyStart;
					foundBody = true;
				}

				if (foundBody)
				{
					var isMapEntry = false;
					if (typeArguments.Length > 0)
					{
						// Drops the outer delimiters, so "<string, int>" becomes "string, int". A
						// map entry is assumed only for C++ source with exactly two type
						// arguments.
						typeArguments = typeArguments.Substring(1, typeArguments.Length - 2).Trim();
						var argumentList = _g1378._g1411(typeArguments, ',');
						isMapEntry = Copyright_LorriVik_g1650.Copyright_LorriVik_g1655 == CodeLanguage.CPlusCode && argumentList.Length == 2;
					}

					// Only the header text changes here; the body lines are rewritten next, and
					// the current declaration is inserted last, so that insertion cannot shift the
					// range passed to ReplaceEnumeratorCurrent.
					_g1378._g1406(ref line, "MoveNext()", "hasNext()", true, false, true);
					var useCurrentVariable = HasMultipleCurrentReferences(lines, bodyStart, bodyEnd, enumeratorName, usesMoveNext, isMapEntry);
					ReplaceEnumeratorCurrent(lines, bodyStart, bodyEnd, enumeratorName, usesMoveNext, usesCurrent, isMapEntry, useCurrentVariable, variable);
					if (useCurrentVariable)
					{
						if (Copyright_LorriVik_g1650.Copyright_LorriVik_g1655 == CodeLanguage.VBCode)
						{
							if (typeArguments.Length > 0)
							{
								// VB declarations write generics as (Of ...). The closing '>' is
								// replaced before the '<' because "(Of " is longer than "<" and,
								// put in first, would move closeIndex; List<int> becomes List(Of
								// int).
								var openIndex = _g1368._g1376(typeArguments, '<');
								if (openIndex > -1)
								{
									var closeIndex = Copyright_LorriVik_g125._g142(typeArguments, openIndex);
									if (closeIndex > -1)
									{
										_g1378.Copyright_LorriVik_g1405(ref typeArguments, closeIndex, 1, ")");
										_g1378.Copyright_LorriVik_g1405(ref typeArguments, openIndex, 1, "(Of ");
									}
								}

								lines.Insert(bodyStart, _g1378._g1386 + _g1514._g1544 + "Dim current As " + typeArguments + " = " + enumeratorName + ".next()");
							}
							else
							{
								lines.Insert(bodyStart, _g1378._g1386 + _g1514._g1544 + "Dim current As Object = " + enumeratorName + ".next()");
							}
						}
						else
						{
							string currentType;
							// The Java declaration type is java.util.Map.Entry<...> for a C++
							// two-argument map, otherwise the type arguments, otherwise Object.
							if (isMapEntry)
							{
								if (typeArguments.Length > 0)
								{
									currentType = "java.util.Map.Entry<" + typeArguments + ">";
								}
								else
								{
									currentType = "java.util.Map.Entry<Object>";
								}
							}
							else if (typeArguments.Length > 0)
							{
								currentType = typeArguments;
							}
							else
							{
								currentType = "Object";
							}

							lines.Insert(bodyStart, _g1378._g1386 + _g1514._g1544 + currentType + " current = " + enumeratorName + ".next();");
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Converts a three-part for loop whose condition ends with .MoveNext() in the same way as
	/// ConvertEnumeratorWhileLoop. A header that is empty or does not split into exactly three ';'
	/// parts is left alone.
	/// </summary>
	internal static void ConvertEnumeratorForLoop(ref string line, List<string> lines, int lineIndex)
	{
		var openIndex = _g1368._g1376(line, '(');
		var header = Copyright_LorriVik_g125._g126(line, openIndex, _g124.Round).Trim();
		if (header.Length == 0)
		{
			return;
		}

		string[] headerParts = _g1378._g1411(header, ';');
		if (headerParts.Length != 3)
		{
			return;
		}

		if (_g1368._g1373(headerParts[1].TrimEnd(), ".MoveNext()"))
		{
			var enumeratorName = _g782.Copyright_LorriVik_g790(headerParts[1].Trim());
			if (enumeratorName.Length == 0)
			{
				return;
			}

			var variable = _g1908.Copyright_LorriVik_g1250(enumeratorName);
			if (variable == null || !variable.Type._g1832)
			{
				return;
			}

			_ = variable.Type._g1802;
			var typeArguments = variable.Type._g1804;
			var skipTypeArguments = false;
			if (typeArguments.Length == 0 || _g1368.Copyright_LorriVik_g1370(typeArguments, '<') && _g1368._g1371(typeArguments, '>'))
			{
				var foundBody = false;
				var bodyStart = -1;
				var bodyEnd = -1;
				if (_g294._g303(line, lines, lineIndex))
				{
					int braceLine;
					if (_g294._g308(lines, "{", lineIndex + 1, true, false, out braceLine, "", false))
					{
						bodyEnd = _g294.Copyright_LorriVik_g305(lines, braceLine) - 1;
						if (bodyEnd > -1)
						{
							foundBody = true;
							bodyStart = braceLine + 1;
						}
					}
				}
				else
				{
					bodyStart = GetNextStatementLine(lines, lineIndex + 1, false);
					bodyEnd = bodyStart;
					foundBody = true;
				}

				if (foundBody)
				{
					var isMapEntry = false;
					var isJava = Copyright_LorriVik_g1650.Copyright_LorriVik_g1655 == CodeLanguage.JavaCode;
					var isCSharp = Copyright_LorriVik_g1650.Copyright_LorriVik_g1655 == CodeLanguage.CSharpCode;
					string[] argumentList;
					if (!skipTypeArguments && typeArguments.Length > 0)
					{
						typeArguments = typeArguments.Substring(1, typeArguments.Length - 2).Trim();
						argumentList = _g1378._g1411(typeArguments, ',');
						isMapEntry = Copyright_LorriVik_g1650.Copyright_LorriVik_g1655 == CodeLanguage.CPlusCode && argumentList.Length == 2;
					}

					var conditionConverted = false;
					string condition = _g1368._g1369(headerParts[1]);
					// The condition is rewritten only when its compacted form from _g1368._g1369
					// is exactly name.MoveNext(); the line is then rebuilt from its leading part,
					// a keyword member of _g1724 and the three trimmed parts.
					if (condition == enumeratorName + ".MoveNext()")
					{
						headerParts[1] = enumeratorName + ".hasNext()";
						conditionConverted = true;
					}

					if (conditionConverted)
					{
						line = _g1378.Copyright_LorriVik_g1385(line) + _g1724.Copyright_LorriVik_g1750 + " (" + headerParts[0].Trim() + "; " + headerParts[1].Trim() + "; " + headerParts[2].Trim() + ")";
						openIndex = _g1368._g1376(line, '(');
						var newHeader = Copyright_LorriVik_g125._g126(line, openIndex, _g124.Round).Trim();
						var newHeaderParts = _g1378._g1411(newHeader, ';');
						// With empty initializer and iterator parts, the loop is written once
						// more, as the keyword in _g1724._g1796 around the condition alone; when
						// the rebuilt header splits into "", " e.hasNext()" and "", only
						// e.hasNext() is left in the parentheses.
						if (newHeaderParts[0].Trim().Length == 0 && newHeaderParts[2].Length == 0)
						{
							line = _g1378.Copyright_LorriVik_g1385(line) + _g1724._g1796 + " (" + newHeaderParts[1].Trim() + ")";
						}
					}

					var countCurrent = true;
					var useCurrentVariable = HasMultipleCurrentReferences(lines, bodyStart, bodyEnd, enumeratorName, countCurrent, isMapEntry);
					// isCSharp is passed as the replace flag, so Current reads in the body are
					// rewritten only for C# source, while the local is declared for any language
					// when HasMultipleCurrentReferences finds more than one read.
					ReplaceEnumeratorCurrent(lines, bodyStart, bodyEnd, enumeratorName, isCSharp, isJava, isMapEntry, useCurrentVariable, variable);
					if (useCurrentVariable)
					{
						string currentType;
						if (typeArguments.Length > 0)
						{
							if (isMapEntry)
							{
								currentType = "java.util.Map.Entry<" + typeArguments + ">";
							}
							else
							{
								currentType = typeArguments;
							}
						}
						else if (isMapEntry)
						{
							currentType = "java.util.Map.Entry<Object>";
						}
						else
						{
							currentType = "Object";
						}

						// The declaration goes in as the first line of the body after the body has
						// been rewritten, so ReplaceEnumeratorCurrent does not change it.
						lines.Insert(bodyStart, _g1378._g1386 + _g1514._g1544 + currentType + " current = " + enumeratorName + ".next();");
					}
				}
			}
		}
	}

	/// <summary>
	/// Counts enumeratorName.Current matches, plus -&gt;Current for C++, across lines start..end
	/// inclusive, skipping lines that start with //. The count carries over from line to line, so
	/// one read on each of two lines returns true at the second. With countCurrent false nothing is
	/// counted and the result is false.
	/// </summary>
	private static bool HasMultipleCurrentReferences(List<string> lines, int start, int end, string enumeratorName, bool countCurrent, bool isMapEntry)
	{
		var count = 0;
		for (var i = start; i <= end; i++)
		{
			if (!_g1368._g1372(lines[i].TrimStart(), "//"))
			{
				if (countCurrent)
				{
					var position = -1;
					while ((position = _g1378._g1414(lines[i], enumeratorName + ".Current", position + 1, false, true)) > -1)
					{
						count++;
					}

					if (Copyright_LorriVik_g1650.Copyright_LorriVik_g1655 == CodeLanguage.CPlusCode)
					{
						position = -1;
						while ((position = _g1378._g1414(lines[i], enumeratorName + "->Current", position + 1, false, true)) > -1)
						{
							count++;
						}
					}
				}

				if (count > 1)
				{
					return true;
				}
			}
		}

		return false;
	}

	/// <summary>
	/// This creates a comment after adding a // to the front of the line.
	/// </summary>
	internal static string ToComment(string line)
	{
		return "//" + _g1378._g1438(line);
	}

	/// <summary>
	/// Breaks a one-line nested brace initializer into several lines. Lines containing "{}" or "{
	/// }" anywhere are refused, and a '{' together with "}}" or "} }" is required. Each '{' that
	/// opens a block holding further braces moves to a line of its own at the current level, with
	/// its contents one level deeper, and each '}' goes on a line of its own, keeping a following
	/// comma as "},". Braces at the very start of the line and those flagged by the position check
	/// are passed over.
	/// </summary>
	private static bool SplitNestedBraces(string line, List<string> lines, ref int lineIndex, string comment)
	{
		var hasEmptyBraces = _g1378._g1413(line, "{}", 0, false, true) > -1 || _g1378._g1413(line, "{ }", 0, false, true) > -1;
		if (hasEmptyBraces)
		{
			return false;
		}

		var hasNestedBraces = _g1378._g1413(line, '{', 0) > -1 && (_g1378._g1413(line, "}}", 0, false, true) > -1 || _g1378._g1413(line, "} }", 0, false, true) > -1);
		if (hasNestedBraces)
		{
			var originalLine = line;
			var insertedIndexes = new List<int>();
			try
			{
				var indent = _g1378.Copyright_LorriVik_g1385(line);
				var braceIndex = -1;
				var level = 0;
				var lastBraceIndex = -1;
				while ((braceIndex = line.IndexOfAny(['{', '}'], braceIndex + 1)) > -1)
				{
					if (line.Substring(0, braceIndex).TrimStart().Length == 0 || _g1378.Copyright_LorriVik_g1420(line, braceIndex))
					{
						continue;
					}

					if (line[braceIndex] == '{')
					{
						// Looks ahead to the next unflagged brace; if it is a '}', this '{' opens
						// an innermost block such as { 1 }, which stays on one line while the scan
						// jumps past its '}'.
						var isEmptyBlock = false;
						var nextBraceIndex = braceIndex;
						while ((nextBraceIndex = line.IndexOfAny(['{', '}'], nextBraceIndex + 1)) > -1)
						{
							if (!_g1378.Copyright_LorriVik_g1420(line, nextBraceIndex))
							{
								if (line[nextBraceIndex] == '}')
								{
									isEmptyBlock = true;
								}

								break;
							}
						}

						var levelIndent = _g1378._g1437(level);
						if (isEmptyBlock)
						{
							braceIndex = nextBraceIndex;
							lastBraceIndex = nextBraceIndex;
							// A comma after such a block ends the line there, so the next sibling
							// starts on a new line at the same level.
							if (nextBraceIndex + 1 < line.Length && _g1378._g1426(line, nextBraceIndex + 1) == ',')
							{
								int commaIndex = _g1368._g1376(line, ',', nextBraceIndex + 1);
								if (commaIndex + 1 < line.Length)
								{
									line = line.Substring(0, commaIndex + 1) + _g1378._g1383 + indent + levelIndent + line.Substring(commaIndex + 1).TrimStart();
								}
							}

							continue;
						}

						// The text before the '{' is right-trimmed and the text after it
						// left-trimmed, so no stray spaces remain around the new breaks; the brace
						// is then searched for again from lastBraceIndex + 1 because the line has
						// changed length.
						level++;
						var innerIndent = _g1378._g1437(level);
						line = line.Substring(0, braceIndex).TrimEnd() + _g1378._g1383 + indent + levelIndent + "{" + _g1378._g1383 + indent + innerIndent + line.Substring(braceIndex + 1).TrimStart();
						braceIndex = _g1378._g1413(line, '{', lastBraceIndex + 1);
					}
					else
					{
						level--;
						char nextChar;
						if (braceIndex + 1 < line.Length)
						{
							nextChar = _g1378._g1426(line, braceIndex + 1);
						}
						else
						{
							nextChar = '\0';
						}

						// A '}' followed by ';', ')' or nothing closes the outermost level: it
						// goes on a new line, with the rest of the line, indented for level - 1,
						// and the scan stops.
						if (nextChar == ';' || nextChar == ')' || nextChar == 0)
						{
							var closingIndent = _g1378._g1437(level - 1);
							line = line.Substring(0, braceIndex).TrimEnd() + _g1378._g1383 + indent + closingIndent + line.Substring(braceIndex);
							break;
						}

						var levelIndent = _g1378._g1437(level);
						if (nextChar == ',')
						{
							var commaIndex = _g1368._g1376(line, ',', braceIndex + 1);
							if (commaIndex == line.Length - 1)
							{
								line = line.Substring(0, braceIndex).TrimEnd() + _g1378._g1383 + indent + levelIndent + "},";
							}
							else
							{
								line = line.Substring(0, braceIndex).TrimEnd() + _g1378._g1383 + indent + levelIndent + "}," + _g1378._g1383 + indent + levelIndent + line.Substring(commaIndex + 1).TrimStart();
							}
						}
						else if (braceIndex == line.Length - 1)
						{
							line = line.Substring(0, braceIndex).TrimEnd() + _g1378._g1383 + indent + levelIndent + "}";
						}
						else
						{
							line = line.Substring(0, braceIndex).TrimEnd() + _g1378._g1383 + indent + levelIndent + "}" + _g1378._g1383 + indent + levelIndent + line.Substring(braceIndex + 1).TrimStart();
						}

						braceIndex = _g1378._g1413(line, '}', lastBraceIndex + 1);
					}

					lastBraceIndex = braceIndex;
				}

				// A changed length is the only sign that the line was split. The pieces are
				// inserted after lineIndex, which ends on the last inserted line, and the trailing
				// comment goes back onto that last piece; the line at the incoming index is not
				// changed here.
				if (line.Length != originalLine.Length)
				{
					string[] newLines = _g1378._g1387(line);
					for (var i = 0; i < newLines.Length; i++)
					{
						lineIndex = lineIndex + 1;
						if (i == newLines.Length - 1)
						{
							if (comment.Length > 0)
							{
								lines.Insert(lineIndex, newLines[i] + " //" + comment);
							}
							else
							{
								lines.Insert(lineIndex, newLines[i]);
							}
						}
						else
						{
							lines.Insert(lineIndex, newLines[i]);
						}

						insertedIndexes.Add(lineIndex);
					}

					return true;
				}
			}
			catch
			{
				// On an exception, RemoveAt is called for each recorded insertion index, and the
				// method goes on to return false.
				if (insertedIndexes.Count > 0)
				{
					foreach (int insertedIndex in insertedIndexes)
					{
						lines.RemoveAt(insertedIndex);
					}
				}
			}
		}

		return false;
	}

	/// <summary>
	/// When the first '{' group has a closing brace and its contents split on ',' into more than
	/// one item, the first starting with a keyword constant and a space, the line is rewritten as
	/// separate lines: the text before the brace, a "{" line, one line per item with commas on all
	/// but the last, and the text from the '}' on. Two items insert five lines and advance
	/// lineIndex by five. Otherwise SplitNestedBraces is tried.
	/// </summary>
	internal static bool SplitInitializerLine(string line, List<string> lines, ref int lineIndex, string comment)
	{
		var openIndex = _g1378._g1413(line, '{', 0);
		if (openIndex > -1)
		{
			var closeIndex = Copyright_LorriVik_g125.Copyright_LorriVik_g130(line, openIndex, _g124.Curly);
			if (closeIndex > -1)
			{
				var contents = Copyright_LorriVik_g125._g126(line, openIndex, _g124.Curly).Trim();
				string[] items = _g1378._g1411(contents, ',');
				if (items.Length > 1 && _g1368._g1372(items[0].TrimStart(), _g1724.Copyright_LorriVik_g1800 + " "))
				{
					var itemSuffix = "";
					// The remainder starts at the closing brace itself, so the "}" and anything
					// after it, such as ";", land on the last inserted line.
					var remainder = line.Substring(closeIndex).TrimStart();
					lineIndex = lineIndex + 1;
					lines.Insert(lineIndex, line.Substring(0, openIndex).TrimEnd());
					var indent = _g1378.Copyright_LorriVik_g1385(line);
					lineIndex = lineIndex + 1;
					lines.Insert(lineIndex, indent + "{");
					for (var i = 0; i < items.Length; i++)
					{
						lineIndex = lineIndex + 1;
						if (i < items.Length - 1)
						{
							lines.Insert(lineIndex, indent + _g1514._g1544 + items[i].Trim() + "," + itemSuffix);
						}
						else
						{
							lines.Insert(lineIndex, indent + _g1514._g1544 + items[i].Trim() + itemSuffix);
						}
					}

					lineIndex = lineIndex + 1;
					lines.Insert(lineIndex, indent + remainder);
					return true;
				}
			}
		}

		return SplitNestedBraces(line, lines, ref lineIndex, comment);
	}

	/// <summary>
	/// Search for the line that contains the specified text.
	/// </summary>
	internal static bool FindLineContaining(List<string> lines, string searchText, int startIndex, int maxLines, bool matchExact, bool matchStart, out int foundIndex)
	{
		// Looks at no more than maxLines lines from startIndex; count rises before the test, so
		// maxLines 3 examines startIndex to startIndex + 2 and maxLines 0 examines none. Blank
		// lines and lines starting with the comment marker are skipped, and unless matchStart is
		// set the trailing comment is removed before matching. foundIndex is -1 whenever false is
		// returned.
		var count = 0;
		for (var i = startIndex; i < lines.Count; i++)
		{
			var line = lines[i].Trim();
			count++;
			if (count > maxLines)
			{
				break;
			}

			if (line.Length != 0 && !_g1368._g1372(line, Copyright_LorriVik_g1650._g1653))
			{
				if (!matchStart)
				{
					SplitTrailingComment(ref line, out _);
				}

				if (Copyright_LorriVik_g1650.Copyright_LorriVik_g1655 == CodeLanguage.CSharpCode || Copyright_LorriVik_g1650.Copyright_LorriVik_g1655 == CodeLanguage.CPlusCode)
				{
					if (matchExact || matchStart)
					{
						// For C# and C++ exact or start matching, a leading [...] group is cut off
						// when searchText has no '[', so the text after the group can still match;
						// a line that is nothing but such a group is skipped.
						if (_g1368.Copyright_LorriVik_g1370(line, '[') && !_g1368.Copyright_LorriVik_g1370(searchText, '['))
						{
							var openIndex = _g1368._g1376(line, '[');
							var closeIndex = Copyright_LorriVik_g125.Copyright_LorriVik_g130(line, openIndex, _g124.Square);
							if (closeIndex > -1)
							{
								if (closeIndex == line.Length - 1)
								{
									line = "";
									continue;
								}

								line = line.Substring(closeIndex + 1);
							}
						}
					}
				}

				// Three modes in order of priority: matchExact compares the whole trimmed line,
				// matchStart uses _g1378's word-start test, and otherwise any occurrence counts;
				// the last flag passed to those tests is false only for VB.
				if (matchExact)
				{
					if (line.Length == searchText.Length && line == searchText)
					{
						foundIndex = i;
						return true;
					}
				}
				else if (matchStart)
				{
					if (_g1378.Copyright_LorriVik_g1390(line, searchText, false, !(Copyright_LorriVik_g1650.Copyright_LorriVik_g1655 == CodeLanguage.VBCode)))
					{
						foundIndex = i;
						return true;
					}
				}
				else if (_g1378._g1413(line, searchText, 0, false, !(Copyright_LorriVik_g1650.Copyright_LorriVik_g1655 == CodeLanguage.VBCode)) > -1)
				{
					foundIndex = i;
					return true;
				}
			}
		}

		foundIndex = -1;
		return false;
	}

	/// <summary>
	/// Sets the spacing of an assignment after name through fixed replacements whose order matters.
	/// For a==b with name a, "a=" becomes "a = ", giving "a = =b"; "a = =" is folded back to "a
	/// =="; and "a ==" gains a trailing space, ending as a == b. The "= &gt;" step keeps an arrow
	/// joined. Nothing happens unless the line has a '=' and the helper finds name in it.
	/// </summary>
	internal static void AddSpacesAroundAssignment(ref string line, string name)
	{
		if (_g1368._g1376(line, '=') > -1 && _g1378._g1413(line, name, 0, false, true) > -1)
		{
			_g1378._g1406(ref line, name + " =", name + " = ", true, false, true);
			_g1378._g1406(ref line, name + "=", name + " = ", true, false, true);
			_g1378._g1406(ref line, name + " =  ", name + " = ", true, false, true);
			_g1378._g1406(ref line, name + " = =", name + " ==", true, false, true);
			_g1378._g1406(ref line, name + " = >", name + " =>", true, false, true);
			_g1378._g1406(ref line, name + " ==", name + " == ", true, false, true);
			_g1378._g1406(ref line, name + " ==  ", name + " == ", true, false, true);
		}
	}

	/// <summary>
	/// Tightens the other way, so a = b with name a becomes a=b whichever side had the space; the
	/// guard is the same as in AddSpacesAroundAssignment.
	/// </summary>
	internal static void RemoveSpacesAroundAssignment(ref string line, string name)
	{
		if (_g1368._g1376(line, '=') > -1 && _g1378._g1413(line, name, 0, false, true) > -1)
		{
			_g1378._g1406(ref line, name + " = ", name + "=", true, false, true);
			_g1378._g1406(ref line, name + " =", name + "=", true, false, true);
			_g1378._g1406(ref line, name + "= ", name + "=", true, false, true);
		}
	}

	/// <summary>
	/// Drops the braces around a single-statement body of do, if, else, for, while, or foreach in
	/// C#, by overwriting the brace lines with "ignore". The next code line must start with '{',
	/// the one after it is the statement, and the one after that must start with '}'. An empty
	/// block, a longer body, or a lone simple variable declaration, which C# and Java do not accept
	/// as the unbraced body of these statements, stays braced.
	/// </summary>
	internal static void RemoveSingleStatementBraces(string line, List<string> lines, int lineIndex)
	{
		// A header on the last line has no body to inspect.
		if (lineIndex + 1 == lines.Count)
		{
			return;
		}

		var trimmed = line.Trim();
		var isDo = _g1378.Copyright_LorriVik_g1390(trimmed, "do", false, true);
		bool isBlockStatement;
		if (isDo || _g1378.Copyright_LorriVik_g1390(trimmed, "if", false, true) || _g1378.Copyright_LorriVik_g1390(trimmed, "else", false, true) || _g1378.Copyright_LorriVik_g1390(trimmed, "for", false, true) || _g1378.Copyright_LorriVik_g1390(trimmed, "while", false, true))
		{
			isBlockStatement = true;
		}
		else if (Copyright_LorriVik_g1650._g1654 == CodeLanguage.CSharpCode && _g1378.Copyright_LorriVik_g1390(trimmed, "foreach", false, true))
		{
			isBlockStatement = true;
		}
		else
		{
			isBlockStatement = false;
		}

		if (isBlockStatement)
		{
			var nextIndex = GetNextCodeLine(lines, lineIndex + 1);
			// Each step also needs another line after the one found (index + 1 < Count), so a '{'
			// or statement on the final line stops the change.
			if (nextIndex > -1 && nextIndex + 1 < lines.Count && _g1368.Copyright_LorriVik_g1370(lines[nextIndex].TrimStart(), '{'))
			{
				var openBraceIndex = nextIndex;
				nextIndex = GetNextCodeLine(lines, nextIndex + 1);
				if (nextIndex > -1 && nextIndex + 1 < lines.Count)
				{
					if (_g1368.Copyright_LorriVik_g1370(lines[nextIndex].TrimStart(), '}'))
					{
						return;
					}

					var statementIndex = nextIndex;
					nextIndex = GetNextCodeLine(lines, nextIndex + 1);
					if (nextIndex > -1 && _g1368.Copyright_LorriVik_g1370(lines[nextIndex].TrimStart(), '}'))
					{
						if (IsSimpleVariableDeclaration(lines[statementIndex]))
						{
							return;
						}

						// For do, the closing line must contain a match for _g1724._g1796; that
						// line keeps its leading text from the helper and the text from the match
						// on, so its brace goes while the loop condition stays. Without a match
						// nothing is changed.
						if (isDo)
						{
							var whileIndex = _g1378._g1414(lines[nextIndex], _g1724._g1796, 0, false, true);
							if (whileIndex == -1)
							{
								return;
							}

							lines[nextIndex] = _g1378.Copyright_LorriVik_g1385(lines[nextIndex]) + lines[nextIndex].Substring(whileIndex);
						}
						else
						{
							lines[nextIndex] = "ignore";
						}

						lines[openBraceIndex] = "ignore";
					}
				}
			}
		}
	}

	/// <summary>
	/// Strips one trailing (...) or &lt;...&gt; group, then returns what follows the '.' the helper
	/// reports, or the whole name when no dot is found, so an argument or generic list at the end
	/// is not part of the result.
	/// </summary>
	internal static string GetLastNameSegment(string name)
	{
		int openIndex;
		if (_g1368._g1371(name, ')'))
		{
			openIndex = Copyright_LorriVik_g125._g131(name, name.Length - 1, _g124.Round);
			if (openIndex > -1)
			{
				name = name.Substring(0, openIndex).TrimEnd();
			}
		}
		else if (_g1368._g1371(name, '>'))
		{
			openIndex = Copyright_LorriVik_g125._g131(name, name.Length - 1, _g124.Angle);
			if (openIndex > -1)
			{
				name = name.Substring(0, openIndex).TrimEnd();
			}
		}

		int dotIndex = _g1368._g1377(name, '.');
		if (dotIndex > -1)
		{
			return name.Substring(dotIndex + 1);
		}

		return name;
	}

	/// <summary>
	/// Determine if line starts with an assignment.
	/// </summary>
	internal static bool StartsWithAssignment(string line)
	{
		// A single leading '(' is skipped, so (x = y) is tested from x. The first word must pass
		// _g782._g786 and be followed, after spaces, by a '=' that does not begin ==: x = 1 gives
		// true and x == 1 gives false.
		if (line.Length > 0 && line[0] == '(')
		{
			line = line.Substring(1).TrimStart();
		}

		var word = _g782._g791(line);
		if (_g782._g786(word))
		{
			var wordIndex = _g1368._g1374(line, word);
			var afterWord = wordIndex + word.Length;
			if (_g1368.Copyright_LorriVik_g1370(line.Substring(afterWord).TrimStart(), '='))
			{
				var equalsIndex = _g1368._g1376(line, '=', afterWord);
				if (equalsIndex + 1 >= line.Length || line[equalsIndex + 1] != '=')
				{
					return true;
				}
			}
		}

		return false;
	}

	/// <summary>
	/// Walks the occurrences of the comment marker from left to right and returns the first one for
	/// which _g1378._g1421 is false, or -1 when there is none or every occurrence is rejected.
	/// </summary>
	internal static int FindCommentStart(string line)
	{
		var index = -1;
		while ((index = _g1368._g1374(line, Copyright_LorriVik_g1650._g1653, index + 1)) > -1)
		{
			if (!_g1378._g1421(line, index))
			{
				break;
			}
		}

		return index;
	}

	/// <summary>
	/// Splits line into code and comment at FindCommentStart. The comment excludes the marker and
	/// is right-trimmed but keeps its leading space, while the code part loses trailing spaces
	/// only, not tabs. comment is empty when the line has no marker, when every marker is rejected,
	/// and for a C++ line that is wholly a comment, which stays unchanged.
	/// </summary>
	internal static void SplitTrailingComment(ref string line, out string comment)
	{
		comment = "";
		if (_g1368._g1374(line, Copyright_LorriVik_g1650._g1653) == -1)
		{
			return;
		}

		if (Copyright_LorriVik_g1650.Copyright_LorriVik_g1655 == CodeLanguage.CPlusCode && _g1368._g1372(line.TrimStart(), Copyright_LorriVik_g1650._g1653))
		{
			return;
		}

		var commentIndex = FindCommentStart(line);
		if (commentIndex > -1)
		{
			comment = line.Substring(commentIndex + Copyright_LorriVik_g1650._g1653.Length).TrimEnd();
			line = line.Substring(0, commentIndex).TrimEnd([' ']);
		}
	}

	/// <summary>
	/// Marks the comment lines directly above the given line as ignored.
	/// </summary>
	internal static void IgnoreCommentLinesAbove(List<string> lines, int lineIndex)
	{
		// Only lines that start with "//" after indentation are marked; the first line that does
		// not, a blank line included, ends the walk.
		for (var i = lineIndex - 1; i > -1; i--)
		{
			if (!_g1368._g1372(lines[i].TrimStart(), "//"))
			{
				break;
			}

			lines[i] = "ignore";
		}
	}

	/// <summary>
	/// Scans forward from startIndex, counting nested #if ... #endif pairs, and returns true for an
	/// #else or #elif at depth 0, false at the #endif that closes the current level or at the end
	/// of the list. startIndex should be past the #if being examined: for #if A, x, #else, starting
	/// at 1 returns true, while starting at 0 counts that #if as nesting and returns false. VB also
	/// accepts #If, #End If and #Else; other languages test the compacted line from _g1368._g1369.
	/// </summary>
	internal static bool HasAlternativeDirective(List<string> lines, int startIndex)
	{
		var depth = 0;
		var index = startIndex;
		switch (Copyright_LorriVik_g1650._g1654)
		{
			case CodeLanguage.VBCode:
				for (; index < lines.Count; index++)
				{
					var line = lines[index].Trim();
					if (_g1368.Copyright_LorriVik_g1370(line, '#'))
					{
						if (_g1368._g1372(line, "#If") || _g1368._g1372(line, "#if"))
						{
							depth++;
						}
						else if (_g1368._g1372(line, "#End If") || _g1368._g1372(line, "#endif"))
						{
							if (depth == 0)
							{
								return false;
							}

							depth--;
						}
						else if (depth == 0)
						{
							if (_g1368._g1372(line, "#Else") || _g1368._g1372(line, "#else") || _g1368._g1372(line, "#elif"))
							{
								return true;
							}
						}
					}
				}

				break;
			default:
				for (; index < lines.Count; index++)
				{
					var line = _g1368._g1369(lines[index]);
					if (_g1368.Copyright_LorriVik_g1370(line, '#'))
					{
						if (_g1368._g1372(line, "#if"))
						{
							depth++;
						}
						else if (_g1368._g1372(line, "#endif"))
						{
							if (depth == 0)
							{
								return false;
							}

							depth--;
						}
						else if (depth == 0)
						{
							if (_g1368._g1372(line, "#else") || _g1368._g1372(line, "#elif"))
							{
								return true;
							}
						}
					}
				}

				break;
		}

		return false;
	}

	/// <summary>
	/// Determines whether an else or elif directive follows at the current nesting level and returns its line index.
	/// </summary>
	internal static bool HasAlternativeDirective(List<string> lines, int startIndex, out int elseIndex, out int elifIndex)
	{
		// Same scan as the overload above, also reporting where it stopped: elseIndex is set for
		// #else (and #Else in VB), elifIndex for #elif, and both stay -1 when false is returned.
		elseIndex = -1;
		elifIndex = -1;
		var depth = 0;
		var index = startIndex;
		switch (Copyright_LorriVik_g1650._g1654)
		{
			case CodeLanguage.VBCode:
				for (; index < lines.Count; index++)
				{
					var line = lines[index].Trim();
					if (_g1368.Copyright_LorriVik_g1370(line, '#'))
					{
						if (_g1368._g1372(line, "#If") || _g1368._g1372(line, "#if"))
						{
							depth++;
						}
						else if (_g1368._g1372(line, "#End If") || _g1368._g1372(line, "#endif"))
						{
							if (depth == 0)
							{
								return false;
							}

							depth--;
						}
						else if (depth == 0)
						{
							if (_g1368._g1372(line, "#Else") || _g1368._g1372(line, "#else"))
							{
								elseIndex = index;
								return true;
							}

							if (_g1368._g1372(line, "#elif"))
							{
								elifIndex = index;
								return true;
							}
						}
					}
				}

				break;
			default:
				for (; index < lines.Count; index++)
				{
					var line = _g1368._g1369(lines[index]);
					if (_g1368.Copyright_LorriVik_g1370(line, '#'))
					{
						if (_g1368._g1372(line, "#if"))
						{
							depth++;
						}
						else if (_g1368._g1372(line, "#endif"))
						{
							if (depth == 0)
							{
								return false;
							}

							depth--;
						}
						else if (depth == 0)
						{
							if (_g1368._g1372(line, "#else"))
							{
								elseIndex = index;
								return true;
							}

							if (_g1368._g1372(line, "#elif"))
							{
								elifIndex = index;
								return true;
							}
						}
					}
				}

				break;
		}

		return false;
	}

	/// <summary>
	/// Return the index to the next line of code.
	/// </summary>
	internal static int GetNextCodeLine(List<string> lines, int startIndex)
	{
		// Finds the first line at or after startIndex that is not blank, does not start with the
		// comment marker after indentation, and is not exactly "ignore"; the "ignore" test is made
		// on the untrimmed line. Directive lines count as code here. Returns -1 when none remains,
		// including when startIndex is at or past the end.
		var index = startIndex;
		var found = false;
		for (; index < lines.Count; index++)
		{
			if (lines[index].Trim().Length > 0 && !_g1368._g1372(lines[index].TrimStart(), Copyright_LorriVik_g1650._g1653) && lines[index] != "ignore")
			{
				found = true;
				break;
			}
		}

		if (found)
		{
			return index;
		}

		return -1;
	}

	/// <summary>
	/// Return the index to the next line of code, skipping markup delimiters and directives.
	/// </summary>
	internal static int GetNextCodeLineOutsideMarkup(List<string> lines, int startIndex, bool skipAlternativeBranches)
	{
		// Like GetNextCodeLine, but also passes over lines that start with <% or %> and lines that
		// start with '#'. With skipAlternativeBranches, an #else or #elif sends the scan to the
		// #endif that ends that conditional, so only code from the first branch can be returned:
		// for #if A, a, #else, b, #endif, c, starting at the #else finds c rather than b.
		var index = startIndex;
		var found = false;
		for (; index < lines.Count; index++)
		{
			var line = lines[index].Trim();
			if (line.Length > 0 && !_g1368._g1372(line, Copyright_LorriVik_g1650._g1653) && lines[index] != "ignore" && !_g1368._g1372(line, "%>") && !_g1368._g1372(line, "<%"))
			{
				if (line[0] != '#')
				{
					found = true;
					break;
				}

				if (skipAlternativeBranches)
				{
					switch (Copyright_LorriVik_g1650._g1654)
					{
						case CodeLanguage.VBCode:
							if (_g1368._g1372(line, "#Else") || _g1368._g1372(line, "#else") || _g1368._g1372(line, "#elif"))
							{
								var depth = 0;
								// Nested #if lines inside the skipped branch raise depth, so their
								// own #endif lines do not end the skip early; the outer loop's
								// increment then moves past the closing #endif.
								while (index + 1 < lines.Count)
								{
									index++;
									if (_g1368._g1372(lines[index].TrimStart(), "#If") || _g1368._g1372(lines[index].TrimStart(), "#if"))
									{
										depth++;
									}

									if (_g1368._g1372(lines[index].TrimStart(), "#End If") || _g1368._g1372(lines[index].TrimStart(), "#endif"))
									{
										if (depth == 0)
										{
											break;
										}

										depth--;
									}
								}
							}

							break;
						default:
							if (_g1368._g1372(_g1368._g1369(line), "#else") || _g1368._g1372(_g1368._g1369(line), "#elif"))
							{
								var depth = 0;
								while (index + 1 < lines.Count)
								{
									index++;
									if (_g1368._g1372(_g1368._g1369(lines[index]), "#if"))
									{
										depth++;
									}
									else if (_g1368._g1372(_g1368._g1369(lines[index]), "#endif"))
									{
										if (depth == 0)
										{
											break;
										}

										depth--;
									}
								}
							}

							break;
					}
				}
			}
		}

		if (found)
		{
			return index;
		}

		return -1;
	}

	/// <summary>
	/// Return the index to the next line of code that is not a directive.
	/// </summary>
	internal static int GetNextStatementLine(List<string> lines, int startIndex, bool skipAlternativeBranches)
	{
		// Same scan as GetNextCodeLineOutsideMarkup, except that lines starting with <% or %>
		// count as code.
		var index = startIndex;
		var found = false;
		for (; index < lines.Count; index++)
		{
			var line = lines[index].Trim();
			if (line.Length > 0 && !_g1368._g1372(line, Copyright_LorriVik_g1650._g1653) && lines[index] != "ignore")
			{
				if (line[0] != '#')
				{
					found = true;
					break;
				}

				if (skipAlternativeBranches)
				{
					switch (Copyright_LorriVik_g1650._g1654)
					{
						case CodeLanguage.VBCode:
							if (_g1368._g1372(line, "#Else") || _g1368._g1372(line, "#else") || _g1368._g1372(line, "#elif"))
							{
								var depth = 0;
								while (index + 1 < lines.Count)
								{
									index++;
									if (_g1368._g1372(lines[index].TrimStart(), "#If") || _g1368._g1372(lines[index].TrimStart(), "#if"))
									{
										depth++;
									}

									if (_g1368._g1372(lines[index].TrimStart(), "#End If") || _g1368._g1372(lines[index].TrimStart(), "#endif"))
									{
										if (depth == 0)
										{
											break;
										}

										depth--;
									}
								}
							}

							break;
						default:
							if (_g1368._g1372(_g1368._g1369(line), "#else") || _g1368._g1372(_g1368._g1369(line), "#elif"))
							{
								var depth = 0;
								while (index + 1 < lines.Count)
								{
									index++;
									if (_g1368._g1372(_g1368._g1369(lines[index]), "#if"))
									{
										depth++;
									}
									else if (_g1368._g1372(_g1368._g1369(lines[index]), "#endif"))
									{
										if (depth == 0)
										{
											break;
										}

										depth--;
									}
								}
							}

							break;
					}
				}
			}
		}

		if (found)
		{
			return index;
		}

		return -1;
	}

	/// <summary>
	/// Return the index to the previous line of executable code.
	/// </summary>
	internal static int GetPreviousCodeLine(List<string> lines, int startIndex)
	{
		var index = startIndex;
		var found = false;
		for (; index > -1; index--)
		{
			var line = lines[index].Trim();
			if (line.Length > 0 && !_g1368._g1372(line, Copyright_LorriVik_g1650._g1653) && lines[index] != "ignore")
			{
				if (Copyright_LorriVik_g1650.Copyright_LorriVik_g1655 != CodeLanguage.VBCode && _g1368._g1373(line, "*/"))
				{
					return -1;
				}

				found = true;
				break;
			}
		}

		if (found)
		{
			return index;
		}

		return -1;
	}

	/// <summary>
	/// Return the index to the previous line of executable code that is not a directive.
	/// </summary>
	internal static int GetPreviousStatementLine(List<string> lines, int startIndex)
	{
		var index = startIndex;
		var found = false;
		for (; index > -1; index--)
		{
			var line = lines[index].Trim();
			if (line.Length > 0 && !_g1368._g1372(line, Copyright_LorriVik_g1650._g1653) && lines[index] != "ignore")
			{
				if (Copyright_LorriVik_g1650.Copyright_LorriVik_g1655 != CodeLanguage.VBCode && _g1368._g1373(line, "*/"))
				{
					return -1;
				}

				if (line[0] != '#')
				{
					found = true;
					break;
				}
			}
		}

		if (found)
		{
			return index;
		}

		return -1;
	}

	/// <summary>
	/// Puts parentheses around an operand that starts at operandStart and ends with the round group
	/// opened at openIndex, when a '.' follows that group, so the member access applies to the
	/// whole operand. For "new A(1).b" with operandStart 0 and openIndex 5, ')' is inserted at 7
	/// and '(' at 0, giving "(new A(1)).b"; wrappedStart is 0, wrappedEnd is 9 (the outer ')'), and
	/// operandStart and openIndex move up to 1 and 6. Returns false when the group has no close,
	/// closes at the end of the line, or is not followed by '.'.
	/// </summary>
	internal static bool WrapOperandForMemberAccess(ref string line, ref int operandStart, ref int openIndex, out int wrappedStart, out int wrappedEnd)
	{
		wrappedStart = -1;
		wrappedEnd = -1;
		var closeIndex = Copyright_LorriVik_g125.Copyright_LorriVik_g130(line, openIndex, _g124.Round);
		if (closeIndex == -1 || closeIndex == line.Length - 1)
		{
			return false;
		}

		// If a '(' already stands before the operand and a ')' directly after the group is
		// followed by '.', the operand is already wrapped: that pair's range is reported and
		// nothing is inserted.
		if (operandStart > 0 && _g1378._g1428(line, operandStart - 1) == '(')
		{
			_g1368._g1377(line, '(', operandStart - 1);
			if (_g1378._g1426(line, closeIndex + 1) == ')')
			{
				var outerCloseIndex = _g1368._g1376(line, ')', closeIndex + 1);
				if (outerCloseIndex < line.Length - 1 && line[outerCloseIndex + 1] == '.')
				{
					wrappedStart = _g1368._g1377(line, '(', operandStart - 1);
					wrappedEnd = outerCloseIndex;
					return true;
				}

				return false;
			}

			if (line[closeIndex + 1] == '.')
			{
				// The ')' goes in first, at the higher index, so operandStart is still right for
				// inserting the '('.
				line = line.Insert(closeIndex, ")");
				line = line.Insert(operandStart, "(");
				wrappedStart = _g1368._g1377(line, '(', operandStart - 1);
				wrappedEnd = closeIndex + 2;
				operandStart = operandStart + 1;
				openIndex = openIndex + 1;
				return true;
			}

			return false;
		}

		if (line[closeIndex + 1] == '.')
		{
			line = line.Insert(closeIndex, ")");
			line = line.Insert(operandStart, "(");
			wrappedStart = operandStart;
			wrappedEnd = closeIndex + 2;
			operandStart = operandStart + 1;
			openIndex = openIndex + 1;
			return true;
		}

		return false;
	}

	/// <summary>
	/// Acts only for level 2 or more and a line whose compacted text ends with {} (or {}; when the
	/// line ends with ';'): everything from the brace the helper reports is rebuilt from
	/// _g1378._g1434 applied to "{" and to "}" at that level, keeping the ';'.
	/// </summary>
	internal static void ExpandEmptyBraces(ref string line, int level)
	{
		if (level > 1)
		{
			var endsWithSemicolon = _g1368._g1371(line.TrimEnd(), ';');
			if (_g1368._g1373(_g1368._g1369(line), "{}" + (endsWithSemicolon ? ";" : "")))
			{
				var braceIndex = _g1368._g1377(line, '{');
				line = line.Substring(0, braceIndex) + _g1378._g1434(level, "{") + _g1378._g1434(level, "}") + (endsWithSemicolon ? ";" : "");
			}
		}
	}

	/// <summary>
	/// Determine if source contains any symbols.
	/// </summary>
	internal static bool ContainsSymbols(string text)
	{
		// _g739._g751 works on this method's copy of text, so the caller's string is not altered;
		// the result is true when the processed, trimmed text contains any character of
		// SymbolChars.
		_g739._g751(ref text);
		if (text.Trim().IndexOfAny(SymbolChars) > -1)
		{
			return true;
		}

		return false;
	}

	/// <summary>
	/// Remove whitespace from directives. Example: replace '# define' with '#define'.
	/// </summary>
	internal static string RemoveDirectiveWhitespace(string line)
	{
		// Repeats the "# " to "#" replacement while the trimmed line still starts with "# ", so
		// several spaces after the '#' are all removed.
		while (_g1368._g1372(line.TrimStart(), "# "))
		{
			_g1378._g1406(ref line, "# ", "#", false, false, true);
		}

		return line;
	}

	/// <summary>
	/// Returns the operand that ends just before the given position by reading backward. Balanced parentheses,
	/// brackets and generic arguments are skipped over.
	/// </summary>
	internal static string GetOperandBefore(string text, int index, OperatorPrecedence level = OperatorPrecedence.None)
	{
		// The precedence level, taken from the operator at index when none is given, bounds how
		// far back the operand reaches: SkipOperatorBackward lets the scan cross only operators in
		// that level's list. With '+' at index the level is AdditiveOrHigher, so in x = a * b + c
		// the scan may cross the '*', while '=' is in no list and cannot be crossed. An index at
		// or past the end uses UnaryOps; index 0 or below returns empty.
		if (index <= 0)
		{
			return "";
		}

		// Doubled forms are told apart by the next character: '+' or '-' followed by the same sign
		// sets no level, && and || are logical, single & | ^ bitwise, = followed by = or !
		// equality, any other '=' LogicalOrHigher, << and >> shifts, other < or > relational.
		// Other characters leave the level at None.
		if (level == OperatorPrecedence.None)
		{
			if (index >= text.Length)
			{
				level = OperatorPrecedence.UnaryOps;
			}
			else if (text[index] == '*' || text[index] == '/' || text[index] == '%')
			{
				level = OperatorPrecedence.MultiplicativeOrHigher;
			}
			else if (text[index] == '+' && (index + 1 >= text.Length || text[index + 1] != '+') || (text[index] == '-' && (index + 1 >= text.Length || text[index + 1] != '-')))
			{
				level = OperatorPrecedence.AdditiveOrHigher;
			}
			else if (text[index] == '&' && index + 1 < text.Length)
			{
				if (text[index + 1] == '&')
				{
					level = OperatorPrecedence.LogicalOrHigher;
				}
				else
				{
					level = OperatorPrecedence.BitwiseOrHigher;
				}
			}
			else if (text[index] == '|' && index + 1 < text.Length)
			{
				if (text[index + 1] == '|')
				{
					level = OperatorPrecedence.LogicalOrHigher;
				}
				else
				{
					level = OperatorPrecedence.BitwiseOrHigher;
				}
			}
			else if (text[index] == '^' && (index + 1 >= text.Length || text[index + 1] != '^'))
			{
				level = OperatorPrecedence.BitwiseOrHigher;
			}
			else if (text[index] == '=' && index + 1 < text.Length)
			{
				if (text[index + 1] == '=' || text[index + 1] == '!')
				{
					level = OperatorPrecedence.EqualityOrHigher;
				}
				else
				{
					level = OperatorPrecedence.LogicalOrHigher;
				}
			}
			else if (text[index] == '<' && index + 1 < text.Length)
			{
				if (text[index + 1] == '<')
				{
					level = OperatorPrecedence.BitShiftsOrHigher;
				}
				else
				{
					level = OperatorPrecedence.RelationalOrHigher;
				}
			}
			else if (text[index] == '>' && index + 1 < text.Length)
			{
				if (text[index + 1] == '>')
				{
					level = OperatorPrecedence.BitShiftsOrHigher;
				}
				else
				{
					level = OperatorPrecedence.RelationalOrHigher;
				}
			}
		}

		// The operand must end in ')', ']', a digit, '"', '_', '>' or a character passing _g782's
		// character test; anything else means there is no operand before index.
		var previous = _g1378._g1428(text, index - 1);
		switch (previous)
		{
			case ')':
			case ']':
				break;
			default:
				if (!char.IsDigit(previous) && previous != '"' && !_g782.Copyright_LorriVik_g785(previous) && previous != '_' && previous != '>')
				{
					return "";
				}

				break;
		}

		var isIdentifier = false;
		var position = index;
		var start = -1;
		var lastChar = '\0';
		while (true)
		{
			// Each pass steps back over one piece: a ( ... ) or [ ... ] group to its opener, a
			// generic <...> to its '<' (or the operand starts after the '>' when none is found), a
			// word or number, or a string literal, which ends the operand. Any other character
			// ends the operand just after it, skipping one space.
			position = _g1368._g1377(text, previous, position - 1);
			if (previous == ')')
			{
				position = Copyright_LorriVik_g125._g131(text, position, _g124.Round);
				if (position == -1)
				{
					return "";
				}

				lastChar = '(';
			}
			else if (previous == ']')
			{
				position = Copyright_LorriVik_g125._g132(text, position, _g124.Square);
				if (position == -1)
				{
					return "";
				}

				lastChar = '[';
			}
			else if (previous == '.')
			{
				lastChar = previous;
			}
			else if (previous == '>')
			{
				int openIndex;
				if ((openIndex = Copyright_LorriVik_g125._g143(text, position)) > -1)
				{
					position = openIndex;
					lastChar = '<';
				}
				else
				{
					start = position + 1;
					break;
				}
			}
			else if (_g782.Copyright_LorriVik_g785(previous) || previous == '_' || char.IsDigit(previous))
			{
				var word = _g782._g788(text.Substring(0, position + 1));
				if (char.IsDigit(previous) && word.Length > 0 && char.IsDigit(word[0]))
				{
					word = _g1068._g1111(text.Substring(0, position + 1));
				}
				else if (lastChar != '.' && lastChar != '\0' && lastChar != '[' && Copyright_LorriVik_g880._g892(word) && word != _g1724._g1799 && word != _g1724._g1798 && !Copyright_LorriVik_g880._g891(word))
				{
					// After a '(' or '<' has been crossed, a word that passes the keyword test,
					// other than two excluded keyword constants, is left out of the operand; start
					// is set two characters past the word's last character.
					start = position + 2;
					break;
				}

				// position moves to the first character of the word; if an operator from the
				// level's list precedes it, the scan continues from that operator, otherwise the
				// word is marked as an identifier so the next step can check for a second adjacent
				// word.
				position -= word.Length - 1;
				if (SkipOperatorBackward(text, level, false, ref position))
				{
					if (position < 0)
					{
						start = 0;
						break;
					}
				}
				else
				{
					isIdentifier = true;
					lastChar = text[position];
				}

				if (word.Length > 0 && word[0] == '.')
				{
					isIdentifier = false;
				}
			}
			else if (previous == '"')
			{
				// A string literal is read back in one step and ends the operand at its opening
				// quote.
				var literal = _g1378._g1403(text.Substring(0, position + 1));
				position -= literal.Length - 1;
				start = position;
				break;
			}
			else
			{
				start = position + 1;
				if (text[start] != ' ')
				{
					break;
				}

				start++;
				break;
			}

			if (position == 0)
			{
				start = position;
				break;
			}

			previous = _g1378._g1428(text, position - 1);
			if (previous == 0)
			{
				start = position;
				break;
			}

			// Two words with only spaces between them end the operand at the later word; when the
			// text before it ends with the keyword constant and a space (checked from a preceding
			// 'w'), start moves back to include that keyword.
			if (isIdentifier)
			{
				if (_g782.Copyright_LorriVik_g785(previous) || previous == '_')
				{
					if (previous == 'w' && _g1368._g1373(text.Substring(0, position), _g1724.Copyright_LorriVik_g1800 + " "))
					{
						start = position - 1 - _g1724.Copyright_LorriVik_g1800.Length;
					}
					else
					{
						start = position;
					}

					break;
				}

				if (previous == ']' || previous == '}')
				{
					start = position;
					break;
				}

				isIdentifier = false;
			}
		}

		if (start > -1)
		{
			// With no level given, an operand that starts with a '(' group followed directly by
			// something other than '.', '[' or '(' loses that group, so for (int)x; with index on
			// the ';' the group closes at 4, x follows at 5, and x is returned.
			if (text[start] == '(' && level == OperatorPrecedence.None)
			{
				var operand = text.Substring(start, index - start);
				var closeIndex = Copyright_LorriVik_g125.Copyright_LorriVik_g130(operand, 0, _g124.Round);
				if (closeIndex > -1 && closeIndex < operand.TrimEnd().Length - 1 && operand[closeIndex + 1] != '.' && operand[closeIndex + 1] != '[' && operand[closeIndex + 1] != '(')
				{
					return operand.Substring(closeIndex + 1);
				}
			}

			return text.Substring(start, index - start);
		}

		return "";
	}

	/// <summary>
	/// Returns the operand that starts just after the given position by reading forward.
	/// </summary>
	internal static string GetOperandAfter(string text, int index, OperatorPrecedence level = OperatorPrecedence.None)
	{
		// Reads forward, mirroring GetOperandBefore; the returned text begins right after index,
		// so spaces after the operator are included. The level comes from the operator at index,
		// checking the character before it to tell doubled forms apart (&& or &, << or <, <= and
		// >= relational, == and != equality, other '=' LogicalOrHigher), and index -1 reads from
		// the start at UnaryOps. An index on the last character returns empty.
		if (index == text.Length - 1)
		{
			return "";
		}

		if (level == OperatorPrecedence.None)
		{
			if (index < 0)
			{
				level = OperatorPrecedence.UnaryOps;
			}
			else if (text[index] == '!' || text[index] == '~')
			{
				level = OperatorPrecedence.UnaryOps;
			}
			else if (text[index] == '*' || text[index] == '/' || text[index] == '%')
			{
				level = OperatorPrecedence.MultiplicativeOrHigher;
			}
			else if (text[index] == '+' && (index <= 0 || text[index - 1] != '+') || (text[index] == '-' && (index <= 0 || text[index - 1] != '-')))
			{
				level = OperatorPrecedence.AdditiveOrHigher;
			}
			else if (text[index] == '&' && index > 0)
			{
				if (text[index - 1] == '&')
				{
					level = OperatorPrecedence.LogicalOrHigher;
				}
				else
				{
					level = OperatorPrecedence.BitwiseOrHigher;
				}
			}
			else if (text[index] == '|' && index > 0)
			{
				if (text[index - 1] == '|')
				{
					level = OperatorPrecedence.LogicalOrHigher;
				}
				else
				{
					level = OperatorPrecedence.BitwiseOrHigher;
				}
			}
			else if (text[index] == '^' && (index <= 0 || text[index - 1] != '^'))
			{
				level = OperatorPrecedence.BitwiseOrHigher;
			}
			else if (text[index] == '=' && index > 0)
			{
				if (text[index - 1] == '<' || text[index - 1] == '>')
				{
					level = OperatorPrecedence.RelationalOrHigher;
				}
				else if (text[index - 1] == '=' || text[index - 1] == '!')
				{
					level = OperatorPrecedence.EqualityOrHigher;
				}
				else
				{
					level = OperatorPrecedence.LogicalOrHigher;
				}
			}
			else if (text[index] == '<' && index > 0)
			{
				if (text[index - 1] == '<')
				{
					level = OperatorPrecedence.BitShiftsOrHigher;
				}
				else
				{
					level = OperatorPrecedence.RelationalOrHigher;
				}
			}
			else if (text[index] == '>')
			{
				if (index > 0 && text[index - 1] == '>')
				{
					level = OperatorPrecedence.BitShiftsOrHigher;
				}
				else
				{
					level = OperatorPrecedence.RelationalOrHigher;
				}
			}
		}

		// The operand has to begin with '(', a digit, '-', '!', '~', a double or single quote,
		// '@', '_' or a character passing _g782's character test; otherwise the result is empty.
		var next = _g1378._g1426(text, index + 1);
		if (next == '(' || char.IsDigit(next) || next == '-' || next == '!' || next == '~' || next == '"' || next == '\'' || _g782.Copyright_LorriVik_g785(next) || next == '@' || next == '_')
		{
			var isIdentifier = false;
			var position = index;
			var end = -1;
			var lastChar = '\0';
			var afterCast = false;
			while (true)
			{
				var castFound = false;
				position = _g1368._g1376(text, next, position + 1);
				// Parenthesized and bracketed groups are jumped to their closes; an operator from
				// the level's list after them then extends the operand, and running past the end
				// of the text ends it at the last character.
				if (next == '(')
				{
					position = Copyright_LorriVik_g125.Copyright_LorriVik_g130(text, position, _g124.Round);
					if (position == -1)
					{
						return "";
					}

					lastChar = ')';
					if (SkipOperatorForward(text, level, false, ref position))
					{
						if (position > text.Length - 1)
						{
							end = text.Length - 1;
							break;
						}

						lastChar = text[position];
					}
				}
				else if (next == '[')
				{
					position = Copyright_LorriVik_g125._g141(text, position, _g124.Square);
					if (position == -1)
					{
						return "";
					}

					lastChar = ']';
					if (SkipOperatorForward(text, level, false, ref position))
					{
						if (position > text.Length - 1)
						{
							end = text.Length - 1;
							break;
						}

						lastChar = text[position];
					}
				}
				else
				{
					int closeIndex;
					if (next == '<' && (closeIndex = Copyright_LorriVik_g125._g142(text, position)) > -1)
					{
						position = closeIndex;
						lastChar = '>';
					}
					else if (next == '.')
					{
						lastChar = next;
					}
					else if (lastChar == '\0' && (next == '-' || next == '+'))
					{
						lastChar = next;
					}
					else if (lastChar == '\0' && (next == '!' || next == '~'))
					{
						lastChar = next;
					}
					else if (_g782.Copyright_LorriVik_g785(next) || next == '_' || next == '@' && lastChar == '\0')
					{
						// For a word, the keyword constant and its space are stepped over; a word
						// right after ']' or '>' ends the operand before it, and so does a keyword
						// after ')', apart from three excluded keyword constants. A generic list
						// directly after the word is taken in, and an operator from the level list
						// may carry the scan on.
						if (_g1368._g1372(text.Substring(position), _g1724.Copyright_LorriVik_g1800 + " "))
						{
							position += 1 + _g1724.Copyright_LorriVik_g1800.Length;
						}
						else if (lastChar == ']' || lastChar == '>' || (afterCast && lastChar == ')'))
						{
							end = position - 1;
							if (text[end] != ' ')
							{
								break;
							}

							end--;
							break;
						}

						var word = _g782._g791(text.Substring(position));
						if (lastChar == ')' && Copyright_LorriVik_g880._g892(word) && word != _g1724._g1797 && word != _g1724._g1799 && word != _g1724._g1798)
						{
							end = position - 1;
							if (text[end] != ' ')
							{
								break;
							}

							end--;
							break;
						}

						position += word.Length - 1;
						if (position + 1 < text.Length && _g1378._g1426(text, position + 1) == '<')
						{
							int openIndex = _g1368._g1376(text, '<', position + 1);
							int genericCloseIndex = Copyright_LorriVik_g125._g142(text, openIndex);
							if (genericCloseIndex > -1)
							{
								position = genericCloseIndex;
								lastChar = '>';
							}
						}

						if (SkipOperatorForward(text, level, false, ref position))
						{
							if (position > text.Length - 1)
							{
								end = text.Length - 1;
								break;
							}
						}
						else
						{
							isIdentifier = true;
							lastChar = text[position];
						}
					}
					else if (next == '0' && position < text.Length - 1 && char.ToUpper(text[position + 1]) == 'X')
					{
						if (lastChar == ')' || lastChar == ']')
						{
							end = position - 1;
							if (text[end] != ' ')
							{
								break;
							}

							end--;
							break;
						}

						// A literal starting 0x or 0X is read in one step through _g1068; it ends
						// the operand unless an operator from the level list follows.
						position += _g1068.Copyright_LorriVik_g1105(text.Substring(position)) - 1;
						if (SkipOperatorForward(text, level, false, ref position))
						{
							if (position > text.Length - 1)
							{
								end = text.Length - 1;
								break;
							}
						}
						else
						{
							end = position;
							break;
						}
					}
					else if (char.IsDigit(next) || (lastChar == '\0' && next == '-' && char.IsDigit(_g1378._g1426(text, position + 1))))
					{
						// A number, or a '-' followed by a digit at the start of the operand, is
						// read through _g1068; a '.' right after it keeps the scan going.
						position += _g1068.Copyright_LorriVik_g1110(text.Substring(position)).Length - 1;
						if (!(position + 1 < text.Length && text[position + 1] == '.'))
						{
							if (SkipOperatorForward(text, level, false, ref position))
							{
								if (position > text.Length - 1)
								{
									end = text.Length - 1;
									break;
								}
							}
							else
							{
								end = position;
								break;
							}
						}
					}
					else if (next == '"')
					{
						// A string literal ends the operand unless it is followed by '.', '[' or
						// an operator from the level list.
						position += _g1378._g1401(text.Substring(position)).Length - 1;
						var continues = false;
						if (position + 1 < text.Length && position + 1 < text.Length)
						{
							if (text[position + 1] == '.')
							{
								continues = true;
							}
							else if (text[position + 1] == '[')
							{
								continues = true;
							}
							else
							{
								continues = SkipOperatorForward(text, level, false, ref position);
							}
						}

						if (continues)
						{
							if (position > text.Length - 1)
							{
								end = text.Length - 1;
								break;
							}
						}
						else
						{
							end = position;
							break;
						}
					}
					else if (next == '\'')
					{
						// A character literal is recognized when _g1378._g1422 finds its closing
						// quote; it ends the operand unless a '.' follows.
						var closingQuote = _g1378._g1422(text, position);
						bool isCharLiteral;
						if (closingQuote > -1)
						{
							isCharLiteral = true;
							position = closingQuote;
						}
						else
						{
							isCharLiteral = false;
						}

						if (isCharLiteral && !(position + 1 < text.Length && text[position + 1] == '.'))
						{
							end = position;
							break;
						}
					}
					else
					{
						// Any other character ends the operand just before it, also dropping one
						// space.
						end = position - 1;
						if (text[end] != ' ')
						{
							break;
						}

						end--;
						break;
					}
				}

				if (!castFound)
				{
					afterCast = false;
				}

				if (position == text.Length - 1)
				{
					end = position;
					break;
				}

				next = _g1378._g1426(text, position + 1);
				if (next == 0)
				{
					end = position;
					break;
				}

				// After an identifier, a next character passing _g782._g783 ends the operand at
				// the identifier; otherwise the identifier mark is cleared for the next step.
				if (isIdentifier)
				{
					if (_g782._g783(next))
					{
						end = position;
						break;
					}

					isIdentifier = false;
				}
			}

			if (end > -1)
			{
				return text.Substring(index + 1, end - index);
			}
		}

		return "";
	}

	/// <summary>
	/// When the text after position, spaces skipped, begins with an operator from the level's list,
	/// moves position to that operator's last character and returns true; for b * c with position
	/// on b and MultiplicativeOrHigher, position lands on '*'. An operator that only begins a
	/// longer one is passed over, such as '+' in ++ or +=, '&lt;' in &lt;&lt; or &lt;=, '&amp;' in
	/// &amp;&amp; or &amp;=, or '!' in !=, and the next list entry is tried. Level None gives
	/// false.
	/// </summary>
	private static bool SkipOperatorForward(string text, OperatorPrecedence level, bool allowBackslash, ref int position)
	{
		if (level == OperatorPrecedence.None)
		{
			return false;
		}

		if (position + 1 < text.Length)
		{
			var operators = GetOperators(level);
			if (operators != null)
			{
				var remainder = text.Substring(position + 1).TrimStart();
				foreach (string op in operators)
				{
					if (_g1368._g1372(remainder, op))
					{
						if (op == "!" && _g1368._g1372(remainder, "!="))
						{
							continue;
						}

						if (op == "*" && _g1368._g1372(remainder, "*="))
						{
							continue;
						}

						if (op == "/" && _g1368._g1372(remainder, "/="))
						{
							continue;
						}

						if (allowBackslash && op == "\\" && _g1368._g1372(remainder, "\\="))
						{
							continue;
						}

						if (op == "%" && _g1368._g1372(remainder, "%="))
						{
							continue;
						}

						if (op == "+" && (_g1368._g1372(remainder, "++") || _g1368._g1372(remainder, "+=")) || op == "-" && (_g1368._g1372(remainder, "--") || _g1368._g1372(remainder, "-=")) || (op == "<" && (_g1368._g1372(remainder, "<<") || _g1368._g1372(remainder, "<="))) || (op == ">" && (_g1368._g1372(remainder, ">>") || _g1368._g1372(remainder, ">="))) || (op == "&" && (_g1368._g1372(remainder, "&=") || _g1368._g1372(remainder, "&&"))) || (op == "|" && (_g1368._g1372(remainder, "|=") || _g1368._g1372(remainder, "||"))) || (op == "^" && _g1368._g1372(remainder, "^=")))
						{
							continue;
						}

						var operatorIndex = _g1368._g1374(text, op, position + 1);
						position = operatorIndex + op.Length - 1;
						return true;
					}
				}
			}
		}

		return false;
	}

	/// <summary>
	/// Backward counterpart: when the text before position, right-trimmed, ends with an operator
	/// from the level's list, position moves to where the helper locates that operator and true is
	/// returned. The last character of ++, --, &lt;&lt;, &gt;&gt;, &amp;&amp; or || is not taken as
	/// the single-character operator.
	/// </summary>
	private static bool SkipOperatorBackward(string text, OperatorPrecedence level, bool allowBackslash, ref int position)
	{
		if (level == OperatorPrecedence.None)
		{
			return false;
		}

		if (position > 0)
		{
			var operators = GetOperators(level);
			if (operators != null)
			{
				var preceding = text.Substring(0, position).TrimEnd();
				foreach (string op in operators)
				{
					if (_g1368._g1373(preceding, op))
					{
						if (op == "=" && (_g1368._g1373(preceding, "!=") || _g1368._g1373(preceding, "+=") || _g1368._g1373(preceding, "-=") || _g1368._g1373(preceding, "*=") || _g1368._g1373(preceding, "/=") || (allowBackslash && _g1368._g1373(preceding, "\\=")) || (_g1368._g1373(preceding, "&=") || _g1368._g1373(preceding, "|=") || _g1368._g1373(preceding, "^=") || _g1368._g1373(preceding, "<=") || _g1368._g1373(preceding, ">=")) || _g1368._g1373(preceding, "%=")))
						{
							continue;
						}

						if (op == "+" && _g1368._g1373(preceding, "++") || op == "-" && _g1368._g1373(preceding, "--") || op == "<" && _g1368._g1373(preceding, "<<") || op == ">" && _g1368._g1373(preceding, ">>") || op == "&" && _g1368._g1373(preceding, "&&") || op == "|" && _g1368._g1373(preceding, "||"))
						{
							continue;
						}

						var operatorIndex = _g1368.Copyright_LorriVik_g1375(text, op, position);
						position = operatorIndex;
						return true;
					}
				}
			}
		}

		return false;
	}

	/// <summary>
	/// Maps a precedence level to its cumulative list; None and any unlisted value give null, which
	/// both Skip methods treat as no operator to cross.
	/// </summary>
	private static List<string> GetOperators(OperatorPrecedence level)
	{
		switch (level)
		{
			case OperatorPrecedence.UnaryOps:
				return UnaryOperators;
			case OperatorPrecedence.MultiplicativeOrHigher:
				return MultiplicativeOrHigherOperators;
			case OperatorPrecedence.AdditiveOrHigher:
				return AdditiveOrHigherOperators;
			case OperatorPrecedence.BitShiftsOrHigher:
				return BitShiftOrHigherOperators;
			case OperatorPrecedence.RelationalOrHigher:
				return RelationalOrHigherOperators;
			case OperatorPrecedence.EqualityOrHigher:
				return EqualityOrHigherOperators;
			case OperatorPrecedence.BitwiseOrHigher:
				return BitwiseOrHigherOperators;
			case OperatorPrecedence.LogicalOrHigher:
				return LogicalOrHigherOperators;
			default:
				return null;
		}
	}

	/// <summary>
	/// Determines whether the line is a simple variable declaration.
	/// </summary>
	internal static bool IsSimpleVariableDeclaration(string line)
	{
		// Recognizes a lone declaration with an optional initializer. Trailing ';' and spaces are
		// removed, leading transient and then final are stripped, the text is cut at the first '='
		// unless the round-bracket test holds there, and what is left must be a type word, with
		// any array brackets, followed by exactly one space and the name. Taking int as the first
		// word, int x = 5; is cut to "int x" and matches, while x = 5; has no space right after
		// its first word and fails. Lines starting with certain keyword constants, or with delete
		// in C++, are rejected first.
		var trimmed = line.Trim();
		line = trimmed.TrimEnd(';', ' ');
		if (_g1378.Copyright_LorriVik_g1390(line, _g1724.Copyright_LorriVik_g1780, false, false) || _g1378.Copyright_LorriVik_g1390(line, _g1724._g1788, false, false) || _g1368._g1372(line, _g1724._g1729 + " ") || _g1368._g1372(line, _g1724._g1734 + " ") || (Copyright_LorriVik_g1650._g1654 == CodeLanguage.CPlusCode && _g1378.Copyright_LorriVik_g1390(line.TrimStart(), "delete ", false, true)))
		{
			return false;
		}

		_g739._g751(ref line);
		if (_g1378._g1414(line, "transient", 0, false, true) == 0)
		{
			line = line.Substring("transient".Length + 1);
		}

		if (_g1378._g1414(line, "final", 0, false, true) == 0)
		{
			line = line.Substring("final".Length + 1);
		}

		var equalsIndex = _g1378._g1413(line, '=', 0);
		if (equalsIndex > -1 && !Copyright_LorriVik_g125._g133(line, equalsIndex, _g124.Round))
		{
			line = line.Substring(0, equalsIndex).TrimEnd();
		}

		bool hasArraySuffix;
		string arraySuffix;
		// An array suffix at the end of the remaining text is moved onto the type word, so int x[]
		// is tested as int[] x.
		if (_g1368._g1371(line, ']'))
		{
			var openIndex = Copyright_LorriVik_g125._g132(line, line.Length - 1, _g124.Square);
			hasArraySuffix = true;
			arraySuffix = line.Substring(openIndex).Trim();
			line = line.Substring(0, openIndex).TrimEnd();
		}
		else
		{
			hasArraySuffix = false;
			arraySuffix = "";
		}

		var word = _g782._g791(line);
		if (word.Length == 0)
		{
			return false;
		}

		string typeName;
		int spaceIndex;
		if (hasArraySuffix)
		{
			typeName = word + arraySuffix;
			_g1378._g1406(ref line, word, typeName, false, false, true);
			spaceIndex = _g1378._g1413(line, ' ', 0);
		}
		else if (_g1378._g1426(line, word.Length) == '[')
		{
			var openIndex = _g1368._g1376(line, '[');
			var closeIndex = Copyright_LorriVik_g125._g141(line, openIndex, _g124.Square);
			if (closeIndex > -1)
			{
				typeName = line.Substring(0, 1 + closeIndex);
				spaceIndex = _g1378._g1413(line, ' ', closeIndex);
			}
			else
			{
				return false;
			}
		}
		else
		{
			typeName = word;
			spaceIndex = _g1378._g1413(line, ' ', 0);
		}

		// The first space must fall right after the type name, otherwise the line is not a simple
		// declaration.
		if (spaceIndex != typeName.Length)
		{
			return false;
		}

		var secondSpaceIndex = _g1378._g1413(line, ' ', spaceIndex + 1);
		if (secondSpaceIndex == -1)
		{
			var variableName = _g782.Copyright_LorriVik_g790(line.Substring(spaceIndex + 1));
			if (line == typeName + " " + variableName)
			{
				return true;
			}

			if (_g1368._g1372(line, typeName + " " + variableName + ","))
			{
				return true;
			}
		}
		else
		{
			var variableName = _g782.Copyright_LorriVik_g790(line.Substring(spaceIndex + 1));
			if (_g1368._g1372(line, typeName + " " + variableName + " ="))
			{
				return true;
			}

			if (_g1368._g1372(line, typeName + " " + variableName + ",") || _g1368._g1372(line, typeName + " " + variableName + " ,"))
			{
				return true;
			}
		}

		return false;
	}

	/// <summary>
	/// Determine if line starts a variable declaration.
	/// </summary>
	internal static bool IsVariableDeclaration(string line, out bool isMemberPointer)
	{
		// Stricter, C++-aware declaration check. A line that does not end in ';' is accepted only
		// when its compacted form contains =[ and it ends like a C++ lambda initializer: ')' or
		// ']', )mutable, or containing )->. Of the rest, certain keyword-led statements, goto,
		// delete and a statement that is one whole operand are rejected, while decltype starts and
		// member pointers (::*) are accepted.
		isMemberPointer = false;
		line = line.Trim();
		if (!_g1368._g1371(line, ';'))
		{
			var compact = _g1368._g1369(line);
			if (_g1378._g1413(compact, "=[", 0, false, true) > -1)
			{
				if (_g1368._g1371(line, ')') || _g1368._g1371(line, ']') || _g1368._g1373(compact, ")mutable") || _g1368._g1374(compact, ")->") > -1)
				{
					return true;
				}
			}

			return false;
		}

		if (_g1368._g1372(line, _g1724.Copyright_LorriVik_g1780 + " "))
		{
			return false;
		}

		if (line == _g1724.Copyright_LorriVik_g1780)
		{
			return false;
		}

		if (_g1368._g1372(line, "goto ") || _g1368._g1372(line, _g1724._g1788 + " ") || _g1368._g1372(line, _g1724._g1739 + " "))
		{
			return false;
		}

		if (_g1378.Copyright_LorriVik_g1390(line, _g1724.Copyright_LorriVik_g1750, false, true))
		{
			return false;
		}

		if (_g1378.Copyright_LorriVik_g1390(line, "delete", false, true))
		{
			return false;
		}

		_g739._g751(ref line);
		if (_g1368._g1372(line.TrimStart(), "decltype("))
		{
			return true;
		}

		// GetOperandAfter with -1 reads the statement as one operand from the start; if that
		// covers everything before the ';', as a call such as foo.bar(); may, the line is treated
		// as an expression.
		var statement = line;
		if (statement.TrimEnd(';') == GetOperandAfter(line, -1, OperatorPrecedence.None))
		{
			return false;
		}

		if ((Copyright_LorriVik_g1650._g1654 != CodeLanguage.VBCode) && (_g1368._g1372(line.TrimStart(), _g1724._g1783 + " ")))
		{
			line = line.Substring(_g1724._g1783.Length).TrimStart();
		}

		string name;
		if (_g1378.Copyright_LorriVik_g1390(line, _g1724._g1733, false, true))
		{
			name = _g782._g791(line.Substring(_g1724._g1733.Length));
			if (_g1368._g1372(_g1368._g1369(line), _g1724._g1733 + name + "="))
			{
				return true;
			}
		}

		// A line that starts with '*' or '&' is rejected.
		if (_g1368.Copyright_LorriVik_g1370(line, '*') || _g1368.Copyright_LorriVik_g1370(line, '&'))
		{
			return false;
		}

		if (_g1378.Copyright_LorriVik_g1390(line, _g1724._g1794, false, true))
		{
			return false;
		}

		_g1378._g1407(ref line, "volatile ", "", false, false, true);
		_g1378._g1407(ref line, "extern ", "", false, false, true);
		_g1378._g1407(ref line, "constexpr ", "", false, false, true);
		if (Copyright_LorriVik_g1650._g1654 == CodeLanguage.VBCode)
		{
			_g1378._g1407(ref line, _g1724._g1783 + " ", "", false, false, true);
		}

		var typeWord = _g782._g791(line);
		if (typeWord == "decltype" && _g1378._g1426(line, typeWord.Length) == '(')
		{
			return true;
		}

		int openIndex, closeIndex, spaceIndex;
		string typeName;
		if (_g1378._g1426(line, typeWord.Length) == '[' || _g1368._g1372(_g1368._g1369(line.Substring(typeWord.Length)), "^[") || _g1368._g1372(_g1368._g1369(line.Substring(typeWord.Length)), "*["))
		{
			openIndex = _g1368._g1376(line, '[');
			closeIndex = Copyright_LorriVik_g125._g141(line, openIndex, _g124.Square);
			if (closeIndex > -1)
			{
				var afterBracket = _g1378._g1426(line, closeIndex + 1);
				if (!_g782._g783(afterBracket))
				{
					return false;
				}

				spaceIndex = _g1378._g1413(line, ' ', closeIndex);
				typeName = typeWord;
			}
			else
			{
				return false;
			}
		}
		else
		{
			if (typeWord.Length + 1 < line.Length)
			{
				// A pointer, reference or handle mark written against the type, as in int* p;,
				// gets a space before it, so the type word ends at the first space and int * p;
				// yields the declarator "* p;".
				if (line[typeWord.Length] == '^' || line[typeWord.Length] == '&' || line[typeWord.Length] == '*')
				{
					line = line.Insert(typeWord.Length, " ");
				}
			}

			spaceIndex = _g1378._g1413(line, ' ', 0);
			typeName = typeWord;
			if (spaceIndex != typeName.Length)
			{
				return false;
			}
		}

		var declarator = line.Substring(spaceIndex + 1).Trim();
		if (_g1368._g1372(declarator, "&&"))
		{
			return false;
		}

		// A "::*" in the declarator marks a pointer to member; this is the only place
		// isMemberPointer is set to true.
		if (_g1368._g1374(declarator, "::*") > -1)
		{
			isMemberPointer = true;
			return true;
		}

		// Leading *, &, ^, % and spaces are removed before the name is read, so "* p;" gives p;
		// the character after the name then decides: '=', ',', '(' or '[' qualify in every
		// language, ';' outside VB and the end of the text in VB.
		declarator = declarator.TrimStart(['*', '&', '^', '%', ' ']);
		var variableName = _g782.Copyright_LorriVik_g790(declarator);
		if (variableName.Length == 0)
		{
			return false;
		}

		var following = _g1378._g1426(declarator, variableName.Length);
		if (following == '=' || (Copyright_LorriVik_g1650._g1654 != CodeLanguage.VBCode && following == ';') || (Copyright_LorriVik_g1650._g1654 == CodeLanguage.VBCode && following == '\0') || following == ',' || following == '(' || following == '[')
		{
			return true;
		}

		return false;
	}

	/// <summary>
	/// Determine if line is a declaration statement.
	/// </summary>
	internal static bool IsDeclarationStatement(string line)
	{
		// Looser declaration check: rejects goto, yield, two keyword constants and C++ delete,
		// strips a leading keyword constant, and then needs a type word, with any array brackets,
		// followed by one space and a name. A missing space before '=' is inserted first, so int
		// x= 5; becomes int x = 5; and matches the "type name =" form.
		line = line.Trim();
		if (_g1378.Copyright_LorriVik_g1390(line, "goto", false, true) || _g1378.Copyright_LorriVik_g1390(line, _g1724._g1788, false, true) || _g1378.Copyright_LorriVik_g1390(line, _g1724.Copyright_LorriVik_g1780, false, false) || _g1378.Copyright_LorriVik_g1390(line, "yield", false, true) || (Copyright_LorriVik_g1650._g1654 == CodeLanguage.CPlusCode && _g1378.Copyright_LorriVik_g1390(line, "delete ", false, true)))
		{
			return false;
		}

		_g739._g751(ref line);
		if (_g1378._g1414(line, _g1724._g1733, 0, false, true) == 0)
		{
			line = line.Substring(_g1724._g1733.Length + 1);
		}

		var word = _g782._g791(line);
		int spaceIndex, closeIndex;
		string typeName;
		if (_g1378._g1426(line, word.Length) == '[')
		{
			spaceIndex = _g1368._g1376(line, '[');
			closeIndex = Copyright_LorriVik_g125._g141(line, spaceIndex, _g124.Square);
			if (closeIndex > -1)
			{
				typeName = line.Substring(0, closeIndex + 1);
				spaceIndex = _g1378._g1413(line, ' ', closeIndex);
			}
			else
			{
				return false;
			}
		}
		else
		{
			typeName = word;
			spaceIndex = _g1378._g1413(line, ' ', 0);
		}

		if (spaceIndex != typeName.Length)
		{
			return false;
		}

		var equalsIndex = _g1378._g1413(line, '=', spaceIndex);
		if (equalsIndex > -1 && line[equalsIndex - 1] != ' ')
		{
			line = line.Insert(equalsIndex, " ");
		}

		var secondSpaceIndex = _g1378._g1413(line, ' ', spaceIndex + 1);
		string variableName;
		if (secondSpaceIndex == -1)
		{
			variableName = _g782.Copyright_LorriVik_g790(line.Substring(spaceIndex + 1));
			if (line.TrimEnd(';') == typeName + " " + variableName)
			{
				return true;
			}

			if (_g1368._g1372(line, typeName + " " + variableName + ","))
			{
				return true;
			}
		}
		else
		{
			variableName = _g782.Copyright_LorriVik_g790(line.Substring(spaceIndex + 1));
			if (_g1368._g1372(line, typeName + " " + variableName + " ="))
			{
				return true;
			}

			if (_g1368._g1372(line, typeName + " " + variableName + ",") || _g1368._g1372(line, typeName + " " + variableName + " ,"))
			{
				return true;
			}
		}

		return false;
	}

	/// <summary>
	/// Determines whether the expression is a call to a method that modifies a collection.
	/// </summary>
	internal static bool IsCollectionModifyingCall(string expression)
	{
		// Looks only at the last (...) group: the name before it, from _g782._g787, counts as
		// modifying when it starts with Set or set or is one of the listed names in either initial
		// case. If that name is Add, as for list.Add(x), the result is true; Remove is not listed,
		// so list.Remove(x) gives false, as does any text not ending in ')'.
		if (_g1368._g1371(expression, ')'))
		{
			var openIndex = Copyright_LorriVik_g125._g131(expression, expression.Length - 1, _g124.Round);
			if (openIndex > -1)
			{
				var methodName = _g782._g787(expression.Substring(0, openIndex).TrimEnd());
				if (methodName.Length == 0)
				{
					return false;
				}

				if (_g1368._g1372(methodName, "Set") || _g1368._g1372(methodName, "set"))
				{
					return true;
				}

				switch (methodName)
				{
					case "add":
					case "Add":
					case "addRange":
					case "AddRange":
					case "clear":
					case "Clear":
					case "copyTo":
					case "CopyTo":
					case "insert":
					case "Insert":
					case "insertRange":
					case "InsertRange":
					case "sort":
					case "Sort":
					case "removeAt":
					case "RemoveAt":
						return true;
				}
			}
		}

		return false;
	}

	/// <summary>
	/// Determine if line is a parenthetical expression.
	/// </summary>
	[System.Diagnostics.DebuggerStepThrough()]
	internal static bool IsParenthesizedExpression(string text)
	{
		// True only when the trimmed text is longer than one character, starts with '(' and that
		// parenthesis closes at the last character: (a + b) qualifies, while (a) + (b) does not
		// because the first group closes at 2.
		if (text.Trim().Length > 1 && text.TrimStart()[0] == '(' && Copyright_LorriVik_g125.Copyright_LorriVik_g130(text.Trim(), 0, _g124.Round) == text.Trim().Length - 1)
		{
			return true;
		}

		return false;
	}

	/// <summary>
	/// Determine if source might contain an expression.
	/// </summary>
	[System.Diagnostics.DebuggerStepThrough()]
	internal static bool MightBeExpression(string text)
	{
		// Rules out single tokens (the _g782 and _g1068 checks and two _g1378 tests), a fully
		// parenthesized text, and a text ending in a (...) or [...] group whose prefix passes
		// _g782._g786; anything else may be an expression.
		if (_g782._g786(text) || _g1068.Copyright_LorriVik_g1070(text) || _g1378._g1392(text) || _g1378._g1393(text))
		{
			return false;
		}

		if (IsParenthesizedExpression(text))
		{
			return false;
		}

		if (_g1368._g1371(text, ')'))
		{
			var openIndex = Copyright_LorriVik_g125._g131(text, text.Length - 1, _g124.Round);
			if (openIndex > -1)
			{
				var prefix = text.Substring(0, openIndex).TrimEnd();
				if (_g782._g786(prefix))
				{
					return false;
				}
			}
		}
		else if (_g1368._g1371(text, ']'))
		{
			var openIndex = Copyright_LorriVik_g125._g131(text, text.Length - 1, _g124.Square);
			if (openIndex > -1)
			{
				var prefix = text.Substring(0, openIndex).TrimEnd();
				if (_g782._g786(prefix))
				{
					return false;
				}
			}
		}

		return true;
	}

	/// <summary>
	/// Swaps every square bracket for the round one, nested and quoted ones included, so a[i][j]
	/// becomes a(i)(j); an empty string is returned as it is.
	/// </summary>
	internal static string SquareToRoundBrackets(string text)
	{
		if (text.Length > 0)
		{
			text = text.Replace('[', '(').Replace(']', ')');
		}

		return text;
	}

	/// <summary>
	/// Reverse of SquareToRoundBrackets, changing every '(' and ')', so f(a[i]) becomes f[a[i]].
	/// </summary>
	internal static string RoundToSquareBrackets(string text)
	{
		if (text.Length > 0)
		{
			text = text.Replace('(', '[').Replace(')', ']');
		}

		return text;
	}

	/// <summary>
	/// Removes the text between the end of a token (a character passing _g782._g784, ')' or ']')
	/// and a following '.', so foo() .bar becomes foo().bar; a " ." at index 0 is not considered.
	/// </summary>
	internal static void RemoveSpacesAroundDots(ref string line)
	{
		var index = -1;
		while ((index = _g1378._g1413(line, " .", index + 1, false, true)) > 0)
		{
			var previous = _g1378._g1428(line, index - 1);
			if (_g782._g784(previous) || previous == ')' || previous == ']')
			{
				var previousIndex = _g1368._g1377(line, previous, index - 1);
				line = line.Substring(0, previousIndex + 1) + line.Substring(index + 1);
			}
		}

		// Second pass: removes the space after a '.' that is not preceded by another '.', when the
		// next character passes _g782._g783, so a. b becomes a.b.
		var dotIndex = -1;
		while ((dotIndex = _g1378._g1413(line, ". ", dotIndex + 1, false, true)) > 0)
		{
			if (dotIndex + 2 < line.Length && _g1378._g1428(line, dotIndex - 1) != '.')
			{
				var next = _g1378._g1426(line, dotIndex + 2);
				if (_g782._g783(next))
				{
					int nextIndex = _g1368._g1376(line, next, dotIndex + 2);
					line = line.Substring(0, dotIndex + 1) + line.Substring(nextIndex);
				}
			}
		}
	}

	/// <summary>
	/// Turns the line into a comment, keeping its indentation, when the trimmed text starts with
	/// ".." or fails _g1378._g1399 for ". ", and returns whether it did; an empty line is never
	/// changed.
	/// </summary>
	internal static bool CommentOutDotLine(ref string line)
	{
		if (line.Length > 0)
		{
			if (_g1368._g1372(line.TrimStart(), "..") || !_g1378._g1399(line.Trim(), ". "))
			{
				line = _g1378.Copyright_LorriVik_g1385(line) + "//" + line.TrimStart();
				return true;
			}
		}

		return false;
	}

	/// <summary>
	/// Appends the following lines to the line until its parentheses are balanced, marking each joined line break.
	/// </summary>
	internal static void JoinUnbalancedParenthesesLines(ref string line, List<string> lines, int lineIndex)
	{
		// For each '(' on the line whose closing parenthesis is not found, the following lines are
		// appended one at a time, each after TempLineBreakMarker, until it is; comment lines have
		// their commas replaced by TempCommaMarker. The scan then continues after that close. The
		// inner loop has no end-of-list check, so it must only get lines whose parentheses close
		// within the list, or reading lines past the end throws.
		var openIndex = -1;
		var closeIndex = -1;
		while (closeIndex < line.Length - 1 && (openIndex = _g1378._g1413(line, '(', closeIndex + 1)) > -1)
		{
			closeIndex = Copyright_LorriVik_g125.Copyright_LorriVik_g130(line, openIndex, _g124.Round);
			if (closeIndex == -1)
			{
				var nextIndex = lineIndex + 1;
				do
				{
					if (_g1368._g1372(lines[nextIndex].TrimStart(), "//"))
					{
						line = line + TempLineBreakMarker + lines[nextIndex].TrimEnd().Replace(",", TempCommaMarker);
					}
					else
					{
						line = line + TempLineBreakMarker + lines[nextIndex].TrimEnd();
					}

					// Removing the appended line moves the next one into nextIndex, so the index
					// never needs to advance.
					lines.RemoveAt(nextIndex);
					closeIndex = Copyright_LorriVik_g125.Copyright_LorriVik_g130(line, openIndex, _g124.Round);
				} while (closeIndex <= -1);
			}
		}
	}

	/// <summary>
	/// Splits a line at its marked line breaks and inserts the split parts after the line.
	/// </summary>
	internal static void SplitJoinedLines(ref string line, List<string> lines, int lineIndex)
	{
		// Undoes JoinUnbalancedParenthesesLines: line is cut at each TempLineBreakMarker match,
		// the text after it goes into lines directly after lineIndex, and line keeps the part
		// before. Inserting every part at lineIndex + 1 puts the most recently cut part first, so
		// cutting from the end of the line restores the original order. Comma markers are restored
		// only in parts that start with //.
		var markerIndex = line.Length;
		while ((markerIndex = _g1378._g1412(line, TempLineBreakMarker, markerIndex - 1, true, true)) > -1)
		{
			var part = line.Substring(markerIndex + TempLineBreakMarker.Length);
			if (_g1368._g1372(part.TrimStart(), "//"))
			{
				part = part.Replace(TempCommaMarker, ",");
			}

			line = line.Substring(0, markerIndex);
			// For C#, Java and C++, a part that starts with '}' and continues, but not with "};",
			// is split so the brace stands alone: the remainder is inserted first and the "}" line
			// then goes above it, so "} else {" becomes a "}" line and an " else {" line.
			if (Copyright_LorriVik_g1650.Copyright_LorriVik_g1655 == CodeLanguage.CSharpCode || Copyright_LorriVik_g1650.Copyright_LorriVik_g1655 == CodeLanguage.JavaCode || Copyright_LorriVik_g1650.Copyright_LorriVik_g1655 == CodeLanguage.CPlusCode)
			{
				var trimmedPart = part.TrimStart();
				if (_g1368.Copyright_LorriVik_g1370(trimmedPart, '}') && trimmedPart.Length > 1 && !_g1368._g1372(trimmedPart, "};"))
				{
					lines.Insert(lineIndex + 1, _g1378.Copyright_LorriVik_g1385(part) + part.TrimStart().Substring(1));
					lines.Insert(lineIndex + 1, _g1378.Copyright_LorriVik_g1385(part) + "}");
				}
				else
				{
					lines.Insert(lineIndex + 1, part);
				}
			}
			else
			{
				lines.Insert(lineIndex + 1, part);
			}
		}
	}

	/// <summary>
	/// The kind of control statement a line heads, which decides where a statement that must run
	/// before or after it can go. A "while" that closes a do block (on the state's block stack, or
	/// written as "} while") is a do-while end.
	/// </summary>
	internal static ControlBlockType GetParentBlockType(string line, ConversionState state)
	{
		string statement = line.Trim();
		string comment;
		SplitTrailingComment(ref statement, out comment);
		// The comment is dropped and a leading '}' is noted and stripped before the first word is
		// read; cutting that word at '(' lets if(x) and while(x) count as if and while.
		bool closesBlock = statement.StartsWith("}", StringComparison.Ordinal);
		statement = statement.TrimStart('}').TrimStart();
		string keyword = StringFunctions.GetFirstWord(statement);
		int parenthesis = keyword.IndexOf('(');
		if (parenthesis > -1)
			keyword = keyword.Substring(0, parenthesis);
		switch (keyword)
		{
			case "if":
				return ControlBlockType.IfBlock;
			case "else":
				// Substring(4) skips the word else; else followed by the word if is an else-if,
				// and a bare else is OtherBlock.
				return StringFunctions.StartsWithWord(statement.Substring(4).TrimStart(), "if", false, true) ? ControlBlockType.ElseIfBlock : ControlBlockType.OtherBlock;
			case "for":
			case "foreach":
				return ControlBlockType.ForBlock;
			case "while":
				// A while that follows '}' on the same line, or appears while the top of the
				// state's block stack is a do block, ends a do-while; state may be null.
				if (closesBlock || (state != null && state.BlockStack.Count > 0 && state.BlockStack.Peek().BlockType == BlockType.DoWhileBlock))
					return ControlBlockType.DoWhileBlock;
				return ControlBlockType.WhileBlock;
			case "switch":
				return ControlBlockType.SwitchBlock;
			case "do":
			case "case":
			case "default":
			case "try":
			case "catch":
			case "finally":
			case "lock":
			case "synchronized":
			case "using":
			case "fixed":
			case "checked":
			case "unchecked":
			case "unsafe":
				return ControlBlockType.OtherBlock;
		}
		return ControlBlockType.NoBlock;
	}

	/// <summary>
	/// Puts a statement (a temporary's declaration) ahead of the line. It is written to the output
	/// before the line; an "else if" gets a block of its own, with the statement first and the if
	/// inside, closed after the if-else chain. For a while loop the assignment, if any, is also
	/// repeated at the end of the loop body, so the value is taken again on each pass.
	/// </summary>
	internal static void InsertBeforeStatement(ref string line, ControlBlockType blockType, System.Text.StringBuilder output, string declaration, List<string> lines, int lineIndex, ref bool inserted, string assignment)
	{
		string indent = StringFunctions.GetLeadingWhitespace(line);
		if (blockType == ControlBlockType.ElseIfBlock)
		{
			int chainEnd = LocalExtensions.LastLineOfIfElseSequence(lines, lineIndex);
			string statement = line.TrimStart();
			int ifIndex = statement.IndexOf("if", statement.IndexOf("else", StringComparison.Ordinal) + 4, StringComparison.Ordinal);
			output.Append(StringFunctions.NewLine + indent + statement.Substring(0, ifIndex).TrimEnd() + StringFunctions.NewLine + indent + "{" + StringFunctions.NewLine + indent + StringHelper.IndentOf(1) + declaration);
			line = indent + StringHelper.IndentOf(1) + statement.Substring(ifIndex);
			// The chain moves one level in, and its closing brace is the placeholder the final pass
			// turns into one (as LocalExtensions.AppendElseBlock writes it), so it closes no block here.
			for (int i = lineIndex + 1; i <= chainEnd; i++)
				lines[i] = StringHelper.IndentOf(1) + lines[i];
			lines.Insert(chainEnd + 1, StringFunctions.GetLeadingWhitespace(lines[lineIndex]) + LanguageSettings.CommentMarker + LocalExtensions.TemporaryClosingBrace);
			inserted = true;
			return;
		}
		output.Append(StringFunctions.NewLine + indent + declaration);
		inserted = true;
		// Only a while loop with a non-empty assignment repeats it: the statement, given a ';' if
		// missing, goes in at the index FindBlockEnd returns for the body, one level deeper than
		// the header; inserted is true on every path.
		if (blockType == ControlBlockType.WhileBlock && assignment.Length > 0)
		{
			int bodyEnd = LocalExtensions.FindBlockEnd(lines, lineIndex + 1);
			if (bodyEnd > -1)
				lines.Insert(bodyEnd, indent + StringHelper.IndentOf(1) + (assignment.EndsWith(";", StringComparison.Ordinal) ? assignment : assignment + ";"));
		}
	}

	/// <summary>
	/// Puts a statement (a write-back) after the line. After a plain statement it follows on the
	/// next line; a return statement first keeps its value in a temporary of the given type, so the
	/// statement runs before the method returns. For a block header it becomes the first statement
	/// of the block's body. Nothing can follow a do-while end or another statement kind.
	/// </summary>
	internal static void InsertAfterStatement(ref string line, ControlBlockType blockType, List<string> lines, int lineIndex, string statement, string assignmentType, ref bool appended, bool keepReturnValue = true)
	{
		// appended is only ever set to true, so the caller must start it at false; for
		// DoWhileBlock, OtherBlock, or a block header with no '{' found, the line and the list are
		// unchanged.
		string indent = StringFunctions.GetLeadingWhitespace(line);
		switch (blockType)
		{
			case ControlBlockType.NoBlock:
				string trimmed = line.Trim();
				// For return x; with assignmentType int, the line becomes three: int T = x;, then
				// the statement, then return T;, where T is the next name from
				// ConversionUtilities.NextTempVariableName. With no type, or with keepReturnValue
				// false, the statement is just put on a new line after the line.
				if (keepReturnValue && assignmentType.Length > 0 && StringFunctions.StartsWithWord(trimmed, "return", false, true))
				{
					string tempName = ConversionUtilities.NextTempVariableName;
					string value = trimmed.Substring("return".Length).Trim().TrimEnd(';');
					line = indent + assignmentType + " " + tempName + " = " + value + ";" + StringFunctions.NewLine + indent + statement + StringFunctions.NewLine + indent + "return " + tempName + ";";
				}
				else
				{
					line = line + StringFunctions.NewLine + indent + statement;
				}
				appended = true;
				break;
			case ControlBlockType.IfBlock:
			case ControlBlockType.ElseIfBlock:
			case ControlBlockType.ForBlock:
			case ControlBlockType.WhileBlock:
			case ControlBlockType.SwitchBlock:
				// A header that ends with '{' gets the statement right below it; a header whose
				// next code line is just "{" gets it below that brace, indented from the brace.
				// Any other layout leaves appended untouched.
				int openIndex = GetNextCodeLine(lines, lineIndex + 1);
				if (line.TrimEnd().EndsWith("{", StringComparison.Ordinal))
				{
					lines.Insert(lineIndex + 1, indent + StringHelper.IndentOf(1) + statement);
					appended = true;
				}
				else if (openIndex > -1 && lines[openIndex].Trim() == "{")
				{
					// The body is still to be converted, namespace indent and all, so the statement
					// is indented from its brace rather than from the converted header line.
					lines.Insert(openIndex + 1, StringFunctions.GetLeadingWhitespace(lines[openIndex]) + StringHelper.IndentOf(1) + statement);
					appended = true;
				}
				break;
		}
	}
}
