/*
 * Rewrites converted statements, line lists and output text toward Java. Operator expressions
 * become method calls, catch clauses get named exception variables, .NET members, literals and
 * unsigned types get Java forms, and enum, struct and file-level scaffolding is emitted. Most
 * methods take the statement by ref and edit it in place. Several also take the caller's target
 * indices by ref and recompute them after each insertion, so they still point at the same
 * identifier. Behaviour often branches on ConverterState.SourceLanguage for VB and C++ input, and
 * SplitIntoFilesPerType cuts finished output into one .java file per type block.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

/// <summary>
/// Every member is static, and the only fields are constants and the two operator tables, so each
/// result depends on the arguments plus the shared ConverterState, settings and ErrorReporting.
/// </summary>
internal static class CommonConversions
{
	// a class to store the scope depth of a catch block and the variable name declared in it
	private class CatchBlockIndex
	{
		internal string ExceptionClassName;
		internal string ExceptionVarName;
		/// <summary>
		/// Counts '{' lines seen since the catch header minus closing-brace lines; it starts at 0,
		/// so the body's first '{' makes it 1 and a closing brace met at depth 1 ends that catch
		/// block.
		/// </summary>
		internal int ScopeDepth;
		/// <summary>
		/// ScopeDepth keeps its default of 0 until ConvertCatchAndRethrowStatements sees the catch
		/// body's opening brace.
		/// </summary>
		internal CatchBlockIndex(string className, string varName)
		{
			ExceptionClassName = className;
			ExceptionVarName = varName;
		}
	}

	/// <summary>
	/// Prefix of every name built by GetTempRefVariableName, followed by a base type name and an
	/// optional count, e.g. tempRef_Object or tempRef_Object2.
	/// </summary>
	internal const string TempRefPrefix = "tempRef_";
	/// <summary>
	/// Base name of generated catch variables; ConvertCatchAndRethrowStatements appends the catch
	/// count from the second generated one on, giving e, e2, e3.
	/// </summary>
	internal const string CatchExceptionVariableName = "e";
	internal const string ConvertedCloneMethodName = "clone";
	internal const string PrivatePrefix = "tempConverterPrivatePrefix";

	/// <summary>
	/// Pairs each arithmetic operator with the Java method name that replaces it when the operands
	/// are objects, e.g. addition with add and unary negation with negate; exposed through
	/// OperatorArithmeticMethodNames.
	/// </summary>
	private static List<OperatorMethodData> arithmeticMethodNames = new List<OperatorMethodData>()
	{
		new OperatorMethodData(Operators.OpAddition, "add", false),
		new OperatorMethodData(Operators.OpMultiply, "multiply", false),
		new OperatorMethodData(Operators.OpDivision, "divide", false),
		new OperatorMethodData(Operators.OpSubtraction, "subtract", false),
		new OperatorMethodData(Operators.OpUnaryNegation, "negate", false)
	};

	/// <summary>
	/// Holds the same five operator and method pairs as the table above, exposed separately through
	/// OperatorUncompiledArithmeticMethodNames.
	/// </summary>
	private static List<OperatorMethodData> uncompiledArithmeticMethodNames = new List<OperatorMethodData>()
	{
		new OperatorMethodData(Operators.OpAddition, "add", false),
		new OperatorMethodData(Operators.OpMultiply, "multiply", false),
		new OperatorMethodData(Operators.OpDivision, "divide", false),
		new OperatorMethodData(Operators.OpSubtraction, "subtract", false),
		new OperatorMethodData(Operators.OpUnaryNegation, "negate", false)
	};

	/// <summary>
	/// ConvertNumericLiteralToString walks these digits and skips any digit that does not occur in
	/// the statement, so a statement without digits costs only ten scans.
	/// </summary>
	private static char[] Digits = new char[] { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9' };

	/// <summary>
	/// Only reports the clash through ErrorReporting; the name itself is left unchanged here.
	/// </summary>
	internal static void ReportKeywordUsedAsName(string name)
	{
		if (JavaKeywords.IsKeyword(name))
		{
			ErrorReporting.AddError(ErrorKeys.KeywordSoChangeName, name);
		}
	}

	/// <summary>
	/// Adds the UnsignedTypes error when the type name contains an unsigned type name as a whole
	/// word. The first group returns after reporting, so one call adds the error at most once.
	/// </summary>
	internal static void ReportTypeLimitations(string typeName)
	{
		// Each test searches from index 0 for the name as a separate word, so a name inside a
		// generic such as List<uint> also matches.
		if (StringHelper.IndexOfWord(typeName, "byte", 0, false, true) > -1 || StringHelper.IndexOfWord(typeName, "uint", 0, false, true) > -1 || StringHelper.IndexOfWord(typeName, "ushort", 0, false, true) > -1 || StringHelper.IndexOfWord(typeName, "ulong", 0, false, true) > -1 || StringHelper.IndexOfWord(typeName, "Byte", 0, false, true) > -1 || StringHelper.IndexOfWord(typeName, "UInteger", 0, false, true) > -1 || StringHelper.IndexOfWord(typeName, "UShort", 0, false, true) > -1 || StringHelper.IndexOfWord(typeName, "ULong", 0, false, true) > -1)
		{
			ErrorReporting.AddError(ErrorKeys.UnsignedTypes);
			return;
		}
		// Framework spellings are checked only when none of the keyword spellings above matched.
		if (StringHelper.IndexOfWord(typeName, "System.Byte", 0, false, true) > -1 || StringHelper.IndexOfWord(typeName, "System.UInt32", 0, false, true) > -1 || StringHelper.IndexOfWord(typeName, "System.UInt16", 0, false, true) > -1 || StringHelper.IndexOfWord(typeName, "System.UInt32", 0, false, true) > -1 || StringHelper.IndexOfWord(typeName, "UInt32", 0, false, true) > -1 || StringHelper.IndexOfWord(typeName, "UInt16", 0, false, true) > -1 || StringHelper.IndexOfWord(typeName, "UInt32", 0, false, true) > -1)
		{
			ErrorReporting.AddError(ErrorKeys.UnsignedTypes);
		}
	}

	/// <summary>
	/// Visits each '&gt;&gt;' that is not the close of nested type arguments. After an operand
	/// whose type is unsigned, the operator becomes Java's unsigned shift '&gt;&gt;&gt;' and a note
	/// is recorded; any other operand gets only a note that it was not replaced.
	/// </summary>
	internal static void ReportExpressionsNotConverted(ref string replacementString)
	{
		int rightShiftIndex = -1;
		// Each search restarts one character past the previous hit, so every occurrence is visited
		// once.
		while ((rightShiftIndex = StringHelper.IndexOfCode(replacementString, ">>", rightShiftIndex + 1, false, true)) > -1)
		{
			// a '>>' that closes nested generic type arguments is not a shift
			if (Brackets.GetOpeningAngleIndex(replacementString, rightShiftIndex + 1) <= -1)
			{
				// The token just before '>>' is taken as the shifted variable, and its declared
				// number type is looked up by that name.
				string previousVariable = Tokens.GetPreviousToken(replacementString, rightShiftIndex, TokenOptions.None).Trim();
				NumberTypes variableType = TypeFinder.GetVariableType(previousVariable);
				if (variableType == NumberTypes.Byte || variableType == NumberTypes.UnsignedShort || variableType == NumberTypes.UnsignedInt || variableType == NumberTypes.UnsignedLong)
				{
					// Inserting '>' at the hit turns 'x >> 2' into 'x >>> 2'. The index then moves
					// one ahead so the next search starts after the new three-character operator;
					// without that step, its last two characters would be found and widened again.
					replacementString = replacementString.Insert(rightShiftIndex, ">");
					rightShiftIndex++;
					ErrorReporting.AddError(ErrorKeys.RightShiftReplaced);
				}
				else
				{
					ErrorReporting.AddError(ErrorKeys.RightShiftNotReplaced);
				}
			}
		}
	}

	/// <summary>
	/// Finds Keywords.Not followed by a space and an operator symbol, and returns the operator that
	/// the pattern names, or OpNotConverted when none matches. Tests run in a fixed order and the
	/// first hit wins, so longer symbols sharing a prefix are tested first: '&lt;&lt;' and '&lt;='
	/// before '&lt;', and '&gt;&gt;' and '&gt;=' before '&gt;'.
	/// </summary>
	internal static Operators GetExpressionContainingOperator(string statement)
	{
		if (ConverterState.SourceLanguage == SourceLanguages.VBCode)
		{
			// For VB input, the other-cased spelling of Keywords.Not is rewritten to Keywords.Not
			// on the local copy first, because the Contains tests below compare exact text.
			StringHelper.ReplaceWord(ref statement, StringHelper.ChangeCase(Keywords.Not), Keywords.Not, false, false, true);
			if (statement.Contains(Keywords.Not + " Not"))
			{
				return Operators.OpLogicalNot;
			}
			if (statement.Contains(Keywords.Not + " And"))
			{
				return Operators.OpBitwiseAnd;
			}
			if (statement.Contains(Keywords.Not + " Or"))
			{
				return Operators.OpBitwiseOr;
			}
			if (statement.Contains(Keywords.Not + " Xor"))
			{
				return Operators.OpExclusiveOr;
			}
			if (statement.Contains(Keywords.Not + " <>"))
			{
				return Operators.OpInequality;
			}
			// VB compares with '=', so both '=' and '==' after the keyword map to equality.
			if (statement.Contains(Keywords.Not + " =") || statement.Contains(Keywords.Not + " =="))
			{
				return Operators.OpEquality;
			}
			if (statement.Contains(Keywords.Not + " Mod") || statement.Contains(Keywords.Not + " %"))
			{
				return Operators.OpModulus;
			}
		}
		else
		{
			if (statement.Contains(Keywords.Not + " =="))
			{
				return Operators.OpEquality;
			}
			if (statement.Contains(Keywords.Not + " !="))
			{
				return Operators.OpInequality;
			}
			if (statement.Contains(Keywords.Not + " !"))
			{
				return Operators.OpLogicalNot;
			}
			if (statement.Contains(Keywords.Not + " ~"))
			{
				return Operators.OpOnesComplement;
			}
			if (statement.Contains(Keywords.Not + " ++"))
			{
				return Operators.OpIncrement;
			}
			if (statement.Contains(Keywords.Not + " --"))
			{
				return Operators.OpDecrement;
			}
			if (statement.Contains(Keywords.Not + " %"))
			{
				return Operators.OpModulus;
			}
			if (statement.Contains(Keywords.Not + " &"))
			{
				return Operators.OpBitwiseAnd;
			}
			if (statement.Contains(Keywords.Not + " |"))
			{
				return Operators.OpBitwiseOr;
			}
			if (statement.Contains(Keywords.Not + " ^"))
			{
				return Operators.OpExclusiveOr;
			}
		}

		// Symbols that both languages spell the same are tested only after the language-specific
		// ones.
		if (statement.Contains(Keywords.Not + " /"))
		{
			return Operators.OpDivision;
		}
		if (statement.Contains(Keywords.Not + " <<"))
		{
			return Operators.OpLeftShift;
		}
		if (statement.Contains(Keywords.Not + " <="))
		{
			return Operators.OpLessThanOrEqual;
		}
		if (statement.Contains(Keywords.Not + " <"))
		{
			return Operators.OpLessThan;
		}
		if (statement.Contains(Keywords.Not + " >>"))
		{
			return Operators.OpRightShift;
		}
		if (statement.Contains(Keywords.Not + " >="))
		{
			return Operators.OpGreaterThanOrEqual;
		}
		if (statement.Contains(Keywords.Not + " >"))
		{
			return Operators.OpGreaterThan;
		}

		// '*' counts as multiplication only when the first parenthesised list after it splits,
		// ignoring nested brackets, into exactly two arguments; any other count falls through to
		// the next test.
		int indexMultiply = HelperFunctions2.IndexOf(statement, Keywords.Not + " *");
		if (indexMultiply > -1)
		{
			int indexOpenParen1 = HelperFunctions2.IndexOf(statement, '(', indexMultiply);
			string parameterList = Brackets.GetContents(statement, indexOpenParen1, BracketType.Round).Trim();
			if (parameterList.Length != 0)
			{
				string[] parameters = StringHelper.SplitIgnoringNesting(parameterList, ',');
				if (parameters.Length == 2)
				{
					return Operators.OpMultiply;
				}
			}
		}

		// The argument count after '+' or '-' picks the operator: one argument gives unary plus or
		// negation, and two give addition or subtraction, e.g. the pattern followed by '(a, b)'
		// yields OpAddition.
		int indexAdd = HelperFunctions2.IndexOf(statement, Keywords.Not + " +");
		if (indexAdd > -1)
		{
			int indexOpenParen2 = HelperFunctions2.IndexOf(statement, '(', indexAdd);
			string joinedParameters = Brackets.GetContents(statement, indexOpenParen2, BracketType.Round);
			if (joinedParameters.Length != 0)
			{
				string[] parameters = StringHelper.SplitIgnoringNesting(joinedParameters, ',');
				if (parameters.Length == 1)
				{
					return Operators.OpUnaryPlus;
				}
				if (parameters.Length == 2)
				{
					return Operators.OpAddition;
				}
			}
		}

		int indexSubtract = HelperFunctions2.IndexOf(statement, Keywords.Not + " -");
		if (indexSubtract > -1)
		{
			int indexOpenParen3 = HelperFunctions2.IndexOf(statement, '(', indexSubtract);
			string joinedParameters = Brackets.GetContents(statement, indexOpenParen3, BracketType.Round);
			if (joinedParameters.Length != 0)
			{
				string[] parameters = StringHelper.SplitIgnoringNesting(joinedParameters, ',');
				if (parameters.Length == 1)
				{
					return Operators.OpUnaryNegation;
				}
				if (parameters.Length == 2)
				{
					return Operators.OpSubtraction;
				}
			}
		}
		// ReplaceNegatedOperatorWithName checks for this value and then leaves the statement
		// untouched.
		return Operators.OpNotConverted;
	}

	/// <summary>
	/// Returns the list object itself, so a caller that changes it changes it for every later
	/// caller too.
	/// </summary>
	internal static List<OperatorMethodData> OperatorArithmeticMethodNames
	{
		get
		{
			return arithmeticMethodNames;
		}
	}

	/// <summary>
	/// Returns the shared list itself rather than a copy, like OperatorArithmeticMethodNames.
	/// </summary>
	internal static List<OperatorMethodData> OperatorUncompiledArithmeticMethodNames
	{
		get
		{
			return uncompiledArithmeticMethodNames;
		}
	}

	/// <summary>
	/// Rewrites operators applied to conversionTarget, which starts at targetIndex and ends just
	/// before targetEndIndex. Binary forms become target.method(other) or helper.method(left,
	/// right), and unary forms become target.method() or helper.method(target). The method recurses
	/// on each replacement so chained operators nest, e.g. 'a + b + c' with target a becomes
	/// a.add(b), which is then the target of '+ c' and becomes a.add(b).add(c). Postfix increment
	/// or decrement may insert a line into lines and advance lineIndex.
	/// </summary>
	internal static void ConvertOperatorMethodCalls(ref string statement, string conversionTarget, string helperClassName, List<OperatorMethodData> operatorMethods, List<string> lines, ref int lineIndex, ref int targetIndex, ref int targetEndIndex)
	{
		// Remove the parentheses around the operand if they exist.
		if (StringHelper.PreviousNonSpaceChar(statement, targetIndex - 1) == '(' && StringHelper.NextNonSpaceChar(statement, targetEndIndex) == ')')
		{
			int openParenIndex = HelperFunctions2.LastIndexOf(statement, '(', targetIndex - 1);
			bool foundError = false;
			if (openParenIndex - 1 > -1)
			{
				char charPreOpenParen = StringHelper.PreviousNonSpaceChar(statement, openParenIndex - 1);
				if (Identifiers.IsIdentifierChar(charPreOpenParen) || charPreOpenParen == '_' || char.IsDigit(charPreOpenParen) || charPreOpenParen == '>' || charPreOpenParen == ')' || charPreOpenParen == ']')
				{
					foundError = true;
				}
			}
			if (!foundError)
			{
				int closeParenIndex = HelperFunctions2.IndexOf(statement, ')', targetEndIndex);
				// The ')' after the target must be the match of that '(' so that the two removed
				// characters form one pair.
				if (closeParenIndex == Brackets.GetClosingIndex(statement, openParenIndex, BracketType.Round))
				{
					// The later ')' is removed first so openParenIndex still points at the '('.
					// Both target indices then move left by one for the removed '('.
					statement = statement.Remove(closeParenIndex, 1);
					statement = statement.Remove(openParenIndex, 1);
					targetIndex = targetIndex - 1;
					targetEndIndex = targetEndIndex - 1;
				}
			}
		}

		foreach (OperatorMethodData pair in operatorMethods)
		{
			string operatorString = OperatorDisplay(pair.OperatorClass);
			string methodString = pair.MethodName;

			// For VB input these operators are matched by their C-style symbols instead of the VB
			// words OperatorDisplay returns, e.g. '!=' rather than '<>' and '&' rather than And.
			if (ConverterState.SourceLanguage == SourceLanguages.VBCode)
			{
				if (pair.OperatorClass == Operators.OpLogicalNot)
				{
					operatorString = "!";
				}
				else if (pair.OperatorClass == Operators.OpInequality)
				{
					operatorString = "!=";
				}
				else if (pair.OperatorClass == Operators.OpBitwiseAnd)
				{
					operatorString = "&";
				}
				else if (pair.OperatorClass == Operators.OpBitwiseOr)
				{
					operatorString = "|";
				}
				else if (pair.OperatorClass == Operators.OpExclusiveOr)
				{
					operatorString = "^";
				}
			}

			// Binary operators may have the target on either side. The left-operand check runs
			// first, and the right-operand check then uses the indices it updated.
			switch (pair.OperatorClass)
			{
				case Operators.OpAddition:
				case Operators.OpBitwiseAnd:
				case Operators.OpBitwiseOr:
				case Operators.OpDivision:
				case Operators.OpEquality:
				case Operators.OpExclusiveOr:
				case Operators.OpGreaterThan:
				case Operators.OpGreaterThanOrEqual:
				case Operators.OpInequality:
				case Operators.OpLeftShift:
				case Operators.OpLessThan:
				case Operators.OpLessThanOrEqual:
				case Operators.OpModulus:
				case Operators.OpMultiply:
				case Operators.OpRightShift:
				case Operators.OpSubtraction:

					// the target is the left operand
					if (HelperFunctions2.StringStartsWith(statement.Substring(targetEndIndex).TrimStart(), operatorString))
					{
						// performConversion is cleared when the matched symbol is only the start
						// of a longer operator, e.g. '>' at the start of '>=' or '>>', or '+' at
						// the start of '++'.
						bool performConversion = true;
						switch (pair.OperatorClass)
						{
							case Operators.OpAddition:
							case Operators.OpBitwiseAnd:
							case Operators.OpBitwiseOr:
							case Operators.OpDivision:
							case Operators.OpExclusiveOr:
							case Operators.OpLeftShift:
							case Operators.OpModulus:
							case Operators.OpMultiply:
							case Operators.OpRightShift:
							case Operators.OpSubtraction:
								// For operators that have a compound form,
								// ExpandCompoundAssignment gets the first chance; when it reports
								// true the method returns at once, without trying the remaining
								// operator pairs.
								if (Tokens.ExpandCompoundAssignment(ref statement, conversionTarget, operatorString, targetEndIndex))
								{
									return;
								}
								break;
						}

						if (performConversion && pair.OperatorClass == Operators.OpGreaterThan)
						{
							if (HelperFunctions2.StringStartsWith(statement.Substring(targetEndIndex).TrimStart(), ">>") || HelperFunctions2.StringStartsWith(statement.Substring(targetEndIndex).TrimStart(), ">="))
							{
								performConversion = false;
							}
						}
						else if (performConversion && pair.OperatorClass == Operators.OpLessThan)
						{
							if (HelperFunctions2.StringStartsWith(statement.Substring(targetEndIndex).TrimStart(), "<<") || HelperFunctions2.StringStartsWith(statement.Substring(targetEndIndex).TrimStart(), "<=") || HelperFunctions2.StringStartsWith(statement.Substring(targetEndIndex).TrimStart(), "<>"))
							{
								performConversion = false;
							}
						}
						else if (performConversion && pair.OperatorClass == Operators.OpAddition)
						{
							// '++' after the target is an increment, which the unary branch
							// handles, not an addition.
							if (HelperFunctions2.StringStartsWith(statement.Substring(targetEndIndex).TrimStart(), "++"))
							{
								performConversion = false;
							}
						}
						else if (performConversion && pair.OperatorClass == Operators.OpSubtraction && HelperFunctions2.StringStartsWith(statement.Substring(targetEndIndex).TrimStart(), "--"))
						{
							performConversion = false;
						}

						if (performConversion)
						{
							// The first occurrence of the symbol after the target's end is the
							// operator being replaced, and indexEnd is the first character after
							// it.
							int indexStart = HelperFunctions2.IndexOf(statement, operatorString, targetEndIndex);
							int indexEnd = indexStart + operatorString.Length;

							// a dereference of the right operand is dropped
							bool removedDereference;
							// A '*' right after the operator is taken as a dereference of the
							// right operand and removed, e.g. 'a + *p' continues as 'a + p'.
							if (indexEnd < statement.Length && StringHelper.NextNonSpaceChar(statement, indexEnd) == '*')
							{
								int dereferenceIndex = HelperFunctions2.IndexOf(statement, '*', indexEnd);
								statement = statement.Remove(dereferenceIndex, 1);
								removedDereference = true;
							}
							else
							{
								removedDereference = false;
							}

							// Reading the next token from the last operator character yields the
							// right operand, possibly with surrounding spaces; everything after it
							// is kept.
							string theRest = Tokens.GetNextToken(statement, indexEnd - 1, TokenOptions.None);
							// String concatenation stays '+': when the right operand is a string
							// expression, break leaves the switch and this operator pair is done.
							if (pair.OperatorClass == Operators.OpAddition && TypeFinder.IsStringExpression(theRest.Trim()))
							{
								break;
							}

							if (theRest.Length > 0)
							{
								// After a removed dereference, parentheses that span exactly the
								// whole right operand are removed from both theRest and the
								// statement. The length test compares the pair's span with the
								// trimmed operand's length.
								if (removedDereference && HelperFunctions2.StringStartsWith(theRest.TrimStart(), '(') && HelperFunctions2.StringEndsWith(theRest.TrimEnd(), ')'))
								{
									int openParenIndexTheRest = HelperFunctions2.IndexOf(statement, '(', indexEnd - 1);
									int closeParenIndexTheRest = Brackets.GetClosingIndex(statement, openParenIndexTheRest, BracketType.Round);
									if (1 + closeParenIndexTheRest - openParenIndexTheRest == theRest.Trim().Length)
									{
										int openParenIndex = HelperFunctions2.IndexOf(theRest, '(');
										int closeParenIndex = HelperFunctions2.LastIndexOf(theRest, ')');
										theRest = theRest.Remove(closeParenIndex, 1);
										theRest = theRest.Remove(openParenIndex, 1);
										statement = statement.Remove(closeParenIndexTheRest, 1);
										statement = statement.Remove(openParenIndexTheRest, 1);
									}
								}

								// A comparison with null keeps the native operator.
								if ((pair.OperatorClass == Operators.OpEquality || pair.OperatorClass == Operators.OpInequality) && theRest.Trim() == Keywords.Null)
								{
									break;
								}

								// targetEndIndex2 is the operand's last index, inclusive. For 'a +
								// b' with target a at 0, the operator ends at 3, theRest ' b' is
								// found at 3 and ends at 4, so the five characters 0 through 4 are
								// replaced by a.add(b).
								int rightIndex = HelperFunctions2.IndexOf(statement, theRest, indexEnd);
								int targetEndIndex2 = rightIndex + theRest.Length - 1;

								string replacement;
								// UseHelperClass selects a static helper call taking both operands
								// instead of an instance call on the target.
								if (pair.UseHelperClass)
								{
									replacement = helperClassName + "." + methodString + "(" + conversionTarget + ", " + theRest.Trim() + ")";
								}
								else
								{
									replacement = conversionTarget + "." + methodString + "(" + theRest.Trim() + ")";
								}

								StringHelper.ReplaceRange(ref statement, targetIndex, 1 + targetEndIndex2 - targetIndex, replacement);
								int leftTargetIndex = targetIndex;
								int rightTargetIndex = targetIndex + replacement.Length;
								int previousTargetIndex = leftTargetIndex;

								// the replacement itself may be the operand of a further operator
								ConvertOperatorMethodCalls(ref statement, replacement, helperClassName, operatorMethods, lines, ref lineIndex, ref leftTargetIndex, ref rightTargetIndex);

								// When the recursive call removed parentheses before the
								// replacement, leftTargetIndex moved left, and the same shift is
								// applied to targetIndex.
								if (previousTargetIndex != leftTargetIndex)
								{
									targetIndex = targetIndex + (leftTargetIndex - previousTargetIndex);
								}

								int saveStartPoint = targetIndex;
								// conversionTarget is searched again as a whole word from the old
								// position, with a backward search as fallback, so the caller's
								// indices follow the identifier into the rewritten text.
								targetIndex = StringHelper.IndexOfWord(statement, conversionTarget, targetIndex, false, true);
								if (targetIndex == -1)
								{
									targetIndex = StringHelper.LastIndexOfWord(statement, conversionTarget, saveStartPoint, false, true);
								}
								targetEndIndex = targetIndex + conversionTarget.Length;
							}
						}
					}

					// the target is the right operand
					if (targetIndex > 0 && HelperFunctions2.StringEndsWith(statement.Substring(0, targetIndex).TrimEnd(), operatorString))
					{
						bool performConversion = true;

						if (targetEndIndex < statement.Length)
						{
							char charOnRight = StringHelper.NextNonSpaceChar(statement, targetEndIndex);
							// A target followed by '(', '.' or '[' begins a call, member access or
							// index and is not a complete right operand, so this side is not
							// rewritten.
							if (charOnRight == '(' || charOnRight == '.' || charOnRight == '[')
							{
								performConversion = false;
							}
						}

						if (performConversion && pair.OperatorClass == Operators.OpGreaterThan)
						{
							if (HelperFunctions2.StringEndsWith(statement.Substring(0, targetIndex).TrimEnd(), ">>") || HelperFunctions2.StringEndsWith(statement.Substring(0, targetIndex).TrimEnd(), ">="))
							{
								performConversion = false;
							}
						}
						else if (performConversion && pair.OperatorClass == Operators.OpLessThan)
						{
							if (HelperFunctions2.StringEndsWith(statement.Substring(0, targetIndex).TrimEnd(), "<<") || HelperFunctions2.StringEndsWith(statement.Substring(0, targetIndex).TrimEnd(), "<=") || HelperFunctions2.StringEndsWith(statement.Substring(0, targetIndex).TrimEnd(), "<>"))
							{
								performConversion = false;
							}
						}
						else if (performConversion && pair.OperatorClass == Operators.OpAddition)
						{
							if (HelperFunctions2.StringEndsWith(statement.Substring(0, targetIndex).TrimEnd(), "++"))
							{
								performConversion = false;
							}
						}
						else if (performConversion && pair.OperatorClass == Operators.OpSubtraction && HelperFunctions2.StringEndsWith(statement.Substring(0, targetIndex).TrimEnd(), "--"))
						{
							performConversion = false;
						}

						if (performConversion)
						{
							// The nearest operator symbol before the target separates the
							// operands, and the token before that symbol is the left operand.
							int indexStart = HelperFunctions2.LastIndexOf(statement, operatorString, targetIndex - 1);
							string preTarget = Tokens.GetPreviousToken(statement, indexStart, TokenOptions.None);

							if (pair.OperatorClass != Operators.OpAddition || !TypeFinder.IsStringExpression(preTarget.Trim()))
							{
								if (preTarget.Length > 0)
								{
									if ((pair.OperatorClass != Operators.OpEquality && pair.OperatorClass != Operators.OpInequality) || preTarget.Trim() != Keywords.Null)
									{
										// leftIndex is where the left operand starts, and the
										// range up to the target's end is replaced. For 'b - a'
										// with target a at 4, the operator is at 2, the left
										// operand starts at 0, and the five characters become
										// b.subtract(a).
										int leftIndex = HelperFunctions2.LastIndexOf(statement, preTarget, targetIndex);
										int rightTargetIndex = targetIndex + conversionTarget.Length;

										string replacement;
										if (pair.UseHelperClass)
										{
											replacement = helperClassName + "." + methodString + "(" + preTarget.Trim() + ", " + conversionTarget + ")";
										}
										else
										{
											replacement = preTarget.Trim() + "." + methodString + "(" + conversionTarget + ")";
										}

										StringHelper.ReplaceRange(ref statement, leftIndex, rightTargetIndex - leftIndex, replacement);

										int leftTargetIndex = leftIndex;
										int rightTargetIndex2 = leftIndex + replacement.Length;

										// The new call is itself checked as an operand of any
										// operator around it, and the target is then found again
										// from leftIndex.
										ConvertOperatorMethodCalls(ref statement, replacement, helperClassName, operatorMethods, lines, ref lineIndex, ref leftTargetIndex, ref rightTargetIndex2);

										targetIndex = StringHelper.IndexOfWord(statement, conversionTarget, leftIndex, false, true);
										if (targetIndex == -1)
										{
											targetIndex = StringHelper.LastIndexOfWord(statement, conversionTarget, leftIndex, false, true);
										}
										targetEndIndex = targetIndex + conversionTarget.Length;
									}
								}
							}
						}
					}
					break;

				// Unary operators: prefix forms are rewritten in place. Postfix '++' and '--' are
				// handled only when the statement is just that expression, when it sits in a for
				// header after ';', or by moving the call to a new line.
				case Operators.OpDecrement:
				case Operators.OpIncrement:
				case Operators.OpLogicalNot:
				case Operators.OpOnesComplement:
				case Operators.OpUnaryNegation:
				case Operators.OpUnaryPlus:

					// Given vars x and y, looking for {--x, ++x, ~x, -x, +x, !x} but not {x.foo(), x - y}
					if (HelperFunctions2.StringEndsWith(statement.Substring(0, targetIndex).TrimEnd(), operatorString))
					{
						// continue moves on to the next operator pair, because a prefix operator
						// before 'a.b' or 'a[i]' applies to the member or element, not to the
						// target.
						char charOnRight = StringHelper.NextNonSpaceChar(statement, targetEndIndex);
						if (charOnRight == '.' || charOnRight == '[')
						{
							continue;
						}

						if (pair.OperatorClass == Operators.OpUnaryPlus)
						{
							// A '+' that ends '++' belongs to the increment, and a '-' that ends
							// '--' belongs to the decrement, so the unary plus and minus pairs
							// leave them alone.
							if (HelperFunctions2.StringEndsWith(statement.Substring(0, targetIndex).TrimEnd(), "++"))
							{
								break;
							}
						}
						else if (pair.OperatorClass == Operators.OpUnaryNegation && HelperFunctions2.StringEndsWith(statement.Substring(0, targetIndex).TrimEnd(), "--"))
						{
							break;
						}

						// The range from this operator to the target's end is replaced, e.g. '-a'
						// becomes a.negate() when the pair uses no helper class.
						int lastIndexBeforeTarget = HelperFunctions2.LastIndexOf(statement, operatorString, targetIndex);

						// "(p)-x" and "a - x" are binary, not unary
						if (pair.OperatorClass == Operators.OpUnaryNegation || pair.OperatorClass == Operators.OpUnaryPlus)
						{
							if (lastIndexBeforeTarget > 0)
							{
								char charPreOperator = StringHelper.PreviousNonSpaceChar(statement, lastIndexBeforeTarget - 1);
								// A '-' or '+' after an identifier, digit, ')' or ']' has a left
								// operand, as in '(p)-x' or 'a - x', so it is binary and left for
								// the binary pairs.
								if (Identifiers.IsIdentifierChar(charPreOperator) || char.IsDigit(charPreOperator) || charPreOperator == '_' || charPreOperator == ')' || charPreOperator == ']')
								{
									break;
								}
							}
						}

						if (pair.UseHelperClass)
						{
							StringHelper.ReplaceRange(ref statement, lastIndexBeforeTarget, targetEndIndex - lastIndexBeforeTarget, helperClassName + "." + methodString + "(" + conversionTarget + ")");
						}
						else
						{
							StringHelper.ReplaceRange(ref statement, lastIndexBeforeTarget, targetEndIndex - lastIndexBeforeTarget, conversionTarget + "." + methodString + "()");
						}

						// The target is found again from where the operator stood, so the indices
						// point into the rewritten call.
						targetIndex = StringHelper.IndexOfWord(statement, conversionTarget, lastIndexBeforeTarget, false, true);
						targetEndIndex = targetIndex + conversionTarget.Length;
					}
					else if (pair.OperatorClass == Operators.OpDecrement || pair.OperatorClass == Operators.OpIncrement)
					{
						// Postfix forms need the lines list because they may add a line, so with a
						// null list they are left unchanged.
						if (HelperFunctions2.StringStartsWith(statement.Substring(targetEndIndex).TrimStart(), operatorString) && lines != null)
						{
							int operatorIndex = HelperFunctions2.IndexOf(statement, operatorString, targetEndIndex);
							string temp = statement.Remove(operatorIndex, operatorString.Length).Trim();
							// A statement that is only 'x++' or 'x++;' is rebuilt whole from its
							// indentation, and always ends with ';'.
							if (temp.TrimEnd(';') == conversionTarget)
							{
								if (pair.UseHelperClass)
								{
									statement = StringHelper.LeadingWhitespace(statement) + helperClassName + "." + methodString + "(" + conversionTarget + ");";
									targetIndex = StringHelper.IndexOfWord(statement, conversionTarget, targetIndex, false, true);
									targetEndIndex = targetIndex + conversionTarget.Length;
								}
								else
								{
									statement = StringHelper.LeadingWhitespace(statement) + conversionTarget + "." + methodString + "();";
								}
							}
							else if (StringHelper.StartsWithWord(statement.TrimStart(), Keywords.For, false, true) && StringHelper.PreviousNonSpaceChar(statement, targetIndex - 1) == ';')
							{
								int operatorEndIndex = operatorIndex + operatorString.Length;
								if (pair.UseHelperClass)
								{
									StringHelper.ReplaceRange(ref statement, targetIndex, operatorEndIndex - targetIndex, helperClassName + "." + methodString + "(" + conversionTarget + ")");
									targetIndex = StringHelper.IndexOfWord(statement, conversionTarget, targetIndex, false, true);
									targetEndIndex = targetIndex + conversionTarget.Length;
								}
								else
								{
									StringHelper.ReplaceRange(ref statement, targetIndex, operatorEndIndex - targetIndex, conversionTarget + "." + methodString + "()");
								}
							}
							else
							{
								string trimmedStatement = statement.TrimStart();
								// In an if, else-if, while or for condition the side effect cannot
								// move to a separate line, so only an error is recorded and the
								// text stays as it is.
								if (StringHelper.StartsWithWord(trimmedStatement, Keywords.If, false, true) || StringHelper.StartsWithWord(trimmedStatement, Keywords.ElseIf, false, true) || StringHelper.StartsWithWord(trimmedStatement, Keywords.While, false, true) || StringHelper.StartsWithWord(trimmedStatement, Keywords.For, false, true))
								{
									ErrorReporting.AddError(ErrorKeys.CallsToPostIncrementAndPostIncrementInControlStatements);
								}
								else
								{
									// Otherwise the operator is removed and the call goes on a new
									// line right after the current one, indented by one tab.
									// lineIndex advances to that new line, e.g. 'y = x++;' becomes
									// 'y = x;' followed by a line calling the method on x.
									lineIndex = lineIndex + 1;
									int listIndex = lineIndex;
									statement = statement.Remove(operatorIndex, operatorString.Length);

									string executableCode;
									if (pair.UseHelperClass)
									{
										executableCode = StringHelper.Tab + helperClassName + "." + methodString + "(" + conversionTarget + ");";
									}
									else
									{
										executableCode = StringHelper.Tab + conversionTarget + "." + methodString + "();";
									}
									lines.Insert(listIndex, executableCode);
								}
							}
						}
					}
					break;
			}
		}
	}

	/// <summary>
	/// Replaces every exact occurrence of the pattern found by GetExpressionContainingOperator,
	/// Keywords.Not plus a space and the operator's display form, with the operator's enum member
	/// name.
	/// </summary>
	internal static void ReplaceNegatedOperatorWithName(ref string statement)
	{
		Operators statementOperator = GetExpressionContainingOperator(statement);

		// Exit early if operator not converted.
		if (statementOperator == Operators.OpNotConverted)
		{
			return;
		}

		// Enum.ToString yields the member name, e.g. OpEquality.
		string operatorName = statementOperator.ToString();
		statement = statement.Replace(Keywords.Not + " " + OperatorDisplay(statementOperator), operatorName);
	}

	/// <summary>
	/// Returns the source-language spelling of each operator. VB gets And, Or, Xor, Not and
	/// '&lt;&gt;' where its spelling differs, and other values use C-style symbols; any unlisted
	/// value gives an empty string.
	/// </summary>
	private static string OperatorDisplay(Operators value)
	{
		switch (value)
		{
			case Operators.OpAddition:
				return "+";
			case Operators.OpBitwiseAnd:
				if (ConverterState.SourceLanguage == SourceLanguages.VBCode)
				{
					return "And";
				}
				return "&";
			case Operators.OpBitwiseOr:
				if (ConverterState.SourceLanguage == SourceLanguages.VBCode)
				{
					return "Or";
				}
				return "|";
			case Operators.OpDecrement:
				return "--";
			case Operators.OpDivision:
				return "/";
			case Operators.OpEquality:
				return "==";
			case Operators.OpExclusiveOr:
				if (ConverterState.SourceLanguage == SourceLanguages.VBCode)
				{
					return "Xor";
				}
				return "^";
			case Operators.OpGreaterThan:
				return ">";
			case Operators.OpGreaterThanOrEqual:
				return ">=";
			case Operators.OpIncrement:
				return "++";
			case Operators.OpInequality:
				if (ConverterState.SourceLanguage == SourceLanguages.VBCode)
				{
					return "<>";
				}
				return "!=";
			case Operators.OpLeftShift:
				return "<<";
			case Operators.OpLessThan:
				return "<";
			case Operators.OpLessThanOrEqual:
				return "<=";
			case Operators.OpLogicalNot:
				if (ConverterState.SourceLanguage == SourceLanguages.VBCode)
				{
					return "Not";
				}
				return "!";
			case Operators.OpModulus:
				return "%";
			case Operators.OpMultiply:
				return "*";
			case Operators.OpOnesComplement:
				return "~";
			case Operators.OpRightShift:
				return ">>";
			case Operators.OpSubtraction:
				return "-";
			case Operators.OpUnaryNegation:
				return "-";
			case Operators.OpUnaryPlus:
				return "+";
			default:
				return "";
		}
	}

	/// <summary>
	/// All whitespace is removed first, so 'if (' and 'if(' both match. if, else-if, for, while,
	/// switch and synchronized need '(' right after the keyword, while do, else, try, catch and
	/// finally only need to begin the text as a word.
	/// </summary>
	internal static bool IsControlStatement(string statement)
	{
		string statementNoWS = HelperFunctions2.RemoveWhitespace(statement);

		if (HelperFunctions2.StringStartsWith(statementNoWS, Keywords.If + "(") || HelperFunctions2.StringStartsWith(statementNoWS, HelperFunctions2.RemoveWhitespace(Keywords.ElseIf) + "(") || HelperFunctions2.StringStartsWith(statementNoWS, Keywords.For + "(") || HelperFunctions2.StringStartsWith(statementNoWS, Keywords.While + "(") || StringHelper.StartsWithWord(statementNoWS, Keywords.Do, false, true) || StringHelper.StartsWithWord(statementNoWS, Keywords.Else, false, true) || StringHelper.StartsWithWord(statementNoWS, Keywords.Try, false, true) || StringHelper.StartsWithWord(statementNoWS, Keywords.Catch, false, true) || StringHelper.StartsWithWord(statementNoWS, Keywords.Finally, false, true) || HelperFunctions2.StringStartsWith(statementNoWS, Keywords.Switch + "(") || HelperFunctions2.StringStartsWith(statementNoWS, "synchronized("))
		{
			return true;
		}

		return false;
	}

	internal static void RemoveParenthesesFromCaseLabel(ref string statement)
	{
		int caseIndex = HelperFunctions2.IndexOf(statement, Keywords.Case);
		if (caseIndex == -1)
		{
			return;
		}
		string label = statement.Substring(caseIndex + Keywords.Case.Length).Trim().TrimEnd(':', ' ');
		// The label is the text after the case keyword, trimmed, with trailing colons and spaces
		// removed. It is unwrapped only when one parenthesis pair spans all of it, e.g. 'case
		// (5):' becomes 'case 5:' with the original indentation.
		if (HelperFunctions2.StringStartsWith(label, '(') && Brackets.GetClosingIndex(label, 0, BracketType.Round) == label.Length - 1)
		{
			label = label.Substring(1, label.Length - 2);
			statement = StringHelper.LeadingWhitespace(statement) + Keywords.Case + " " + label + ":";
		}
	}

	/// <summary>
	/// Replaces the range between the two inclusive indices with the wrapper's SIZE constant, e.g.
	/// sizeof(int) becomes Integer.SIZE. Decimal and non-numeric types other than char are left
	/// unchanged.
	/// </summary>
	internal static void ConvertSizeOf(ref string statement, NumberTypes typeValue, int leftReplacementIndex, int rightReplacementIndex)
	{
		if (TypeFinder.IsNumericType(typeValue) && typeValue != NumberTypes.Decimal || typeValue == NumberTypes.Char)
		{
			string wrapperClass = GetWrapperClassName(typeValue);
			// Types with no wrapper name give an empty string and leave the statement as it is.
			if (wrapperClass.Length > 0)
			{
				StringHelper.ReplaceRange(ref statement, leftReplacementIndex, 1 + rightReplacementIndex - leftReplacementIndex, wrapperClass + ".SIZE");
			}
		}
	}

	/// <summary>
	/// Appends Java members that give an enum an int value. With explicit values, it writes an int
	/// field, a lazily created value-to-constant map, a constructor that registers each constant,
	/// getValue and forValue. Without explicit values, getValue uses ordinal() and forValue indexes
	/// values(). For flags enums, forValue returns the mapped constant or, for an unmapped value, a
	/// new instance built with that value.
	/// </summary>
	internal static void AppendEnumHelperMembers(StringBuilder result, string indentSource, EnumInfo enumInfo)
	{
		string nl = StringHelper.NewLine;
		string tab = Common.Indent;
		string indent = StringHelper.LeadingWhitespace(indentSource) + tab;

		// A trailing newline is removed by dropping two characters before one newline is appended,
		// so the members follow the last line without an extra blank line.
		if (HelperFunctions2.StringEndsWith(result.ToString(), nl))
		{
			result.Remove(result.Length - 2, 2);
		}
		result.Append(nl);

		if (enumInfo.UsesIntValues)
		{
			result.Append(nl + indent + "private int intValue;");
			result.Append(nl + indent + "private static java.util.HashMap<Integer, " + enumInfo.Name + "> mappings;");
			result.Append(nl + indent + "private static java.util.HashMap<Integer, " + enumInfo.Name + "> getMappings()");
			result.Append(nl + indent + "{");
			// The map is created under the enum's class lock with a second null check inside, so
			// two threads cannot both create it.
			result.Append(nl + indent + tab + "if (mappings == null)");
			result.Append(nl + indent + tab + "{");
			result.Append(nl + indent + tab + tab + "synchronized (" + enumInfo.Name + ".class)");
			result.Append(nl + indent + tab + tab + "{");
			result.Append(nl + indent + tab + tab + tab + "if (mappings == null)");
			result.Append(nl + indent + tab + tab + tab + "{");
			result.Append(nl + indent + tab + tab + tab + tab + "mappings = new java.util.HashMap<Integer, " + enumInfo.Name + ">();");
			result.Append(nl + indent + tab + tab + tab + "}");
			result.Append(nl + indent + tab + tab + "}");
			result.Append(nl + indent + tab + "}");
			result.Append(nl + indent + tab + "return mappings;");
			result.Append(nl + indent + "}");
			result.Append(nl);
			result.Append(nl + indent + "private " + enumInfo.Name + "(int value)");
			result.Append(nl + indent + "{");
			result.Append(nl + indent + tab + "intValue = value;");
			if (enumInfo.IsFlags)
			{
				result.Append(nl + indent + tab + "synchronized (" + enumInfo.Name + ".class)");
				result.Append(nl + indent + tab + "{");
				result.Append(nl + indent + tab + tab + "getMappings().put(value, this);");
				result.Append(nl + indent + tab + "}");
			}
			else
			{
				result.Append(nl + indent + tab + "getMappings().put(value, this);");
			}
			result.Append(nl + indent + "}");
			result.Append(nl);
		}

		result.Append(nl + indent + "public int getValue()");
		result.Append(nl + indent + "{");
		if (enumInfo.UsesIntValues)
		{
			result.Append(nl + indent + tab + "return intValue;");
		}
		else
		{
			result.Append(nl + indent + tab + "return this.ordinal();");
		}
		result.Append(nl + indent + "}");
		result.Append(nl);

		result.Append(nl + indent + "public static " + enumInfo.Name + " forValue(int value)");
		result.Append(nl + indent + "{");
		if (enumInfo.IsFlags)
		{
			result.Append(nl + indent + tab + "synchronized (" + enumInfo.Name + ".class)");
			result.Append(nl + indent + tab + "{");
			result.Append(nl + indent + tab + tab + enumInfo.Name + " enumObj = getMappings().get(value);");
			result.Append(nl + indent + tab + tab + "if (enumObj == null)");
			result.Append(nl + indent + tab + tab + "{");
			result.Append(nl + indent + tab + tab + tab + "return new " + enumInfo.Name + "(value);");
			result.Append(nl + indent + tab + tab + "}");
			result.Append(nl + indent + tab + tab + "else");
			result.Append(nl + indent + tab + tab + "{");
			result.Append(nl + indent + tab + tab + tab + "return enumObj;");
			result.Append(nl + indent + tab + tab + "}");
			result.Append(nl + indent + tab + "}");
			result.Append(nl + indent + "}");
			// Flags enums return here because their forValue body and closing brace are complete,
			// so the plain body below is not written.
			return;
		}
		if (enumInfo.UsesIntValues)
		{
			result.Append(nl + indent + tab + "return getMappings().get(value);");
		}
		else
		{
			result.Append(nl + indent + tab + "return values()[value];");
		}
		result.Append(nl + indent + "}");
	}

	/// <summary>
	/// Walks the lines strictly between startIndex and endIndex, gives every catch clause a named
	/// exception variable, and turns bare rethrows into a throw of that variable, because Java has
	/// no parameterless rethrow. A stack of open catch blocks, tracked by brace lines, makes each
	/// rethrow use the innermost enclosing catch's variable. Nothing happens when endIndex is
	/// negative.
	/// </summary>
	internal static void ConvertCatchAndRethrowStatements(ref string statement, List<string> lines, int startIndex, int endIndex)
	{
		if (endIndex > -1)
		{
			Stack<CatchBlockIndex> catchBlocks = new Stack<CatchBlockIndex>();
			bool isVB = ConverterState.SourceLanguage == SourceLanguages.VBCode;
			int catchCount = 0;
			for (int index = startIndex + 1; index < endIndex; index++)
			{
				// Each line is trimmed and its trailing comment split off. When a line is
				// rewritten, the comment is added back after ' //'.
				string line = lines[index].Trim();
				string comment;
				Tokens.RemoveTrailingComment(ref line, out comment);

				// Braces matter only inside a catch. A line that is exactly '{' deepens the
				// innermost catch, and a closing brace at depth 1 pops it, so nested blocks inside
				// a catch do not end it early.
				if (catchBlocks.Count > 0)
				{
					if (line == "{")
					{
						catchBlocks.Peek().ScopeDepth++;
						continue;
					}
					if (Blocks.IsClosingBrace(line))
					{
						if (catchBlocks.Peek().ScopeDepth == 1)
						{
							catchBlocks.Pop();
							continue;
						}
						catchBlocks.Peek().ScopeDepth--;
						continue;
					}
				}

				// A bare catch becomes a catch of java.lang.Exception with a generated name: e for
				// the first generated one in the range, then e2, e3.
				if (line == Keywords.Catch)
				{
					catchCount++;
					string varName;
					if (catchCount == 1)
					{
						varName = CatchExceptionVariableName;
					}
					else
					{
						varName = CatchExceptionVariableName + catchCount.ToString();
					}
					catchBlocks.Push(new CatchBlockIndex("java.lang.Exception", varName));
					if (isVB)
					{
						lines[index] = StringHelper.LeadingWhitespace(lines[index]) + "Catch " + varName + " As java.lang.Exception";
					}
					else
					{
						lines[index] = StringHelper.LeadingWhitespace(lines[index]) + "catch (java.lang.Exception " + varName + ")";
					}
					if (comment.Length > 0)
					{
						lines[index] = lines[index] + " //" + comment;
					}
				}
				else if (StringHelper.StartsWithWord(line, Keywords.Catch, false, !isVB))
				{
					// VB 'Catch ex As T' is parsed into variable and type, and VB 'Catch ex' gets
					// the Exception type. C# 'catch (T)' without a variable gets a generated one,
					// and a C# header that already names its variable is only recorded.
					if (isVB)
					{
						int catchIndex = StringHelper.IndexOfWord(line, Keywords.Catch, 0, false, false);
						int asIndex = StringHelper.IndexOfWord(line, "As", catchIndex, false, false);
						string varName = "";
						string className = "";
						int varNameIndex = catchIndex + Keywords.Catch.Length + 1;
						if (asIndex > -1)
						{
							// The text after the keyword is split on single spaces: parts[0] is
							// the variable and parts[2] the type after 'As', e.g. 'ex As
							// IOException' gives ex and IOException.
							string[] parts = line.Substring(varNameIndex).Trim().Split(' ');
							varName = parts[0].Trim();
							className = parts[2].Trim();
						}
						else
						{
							varName = line.Substring(varNameIndex).Trim();
							className = StringHelper.ChangeCase(Keywords.Exception);
						}
						catchBlocks.Push(new CatchBlockIndex(className, varName));
					}
					else if (HelperFunctions2.StringEndsWith(line, ')'))
					{
						int openParenIndex = Brackets.GetOpeningIndex(line, line.Length - 1, BracketType.Round);
						if (openParenIndex > -1)
						{
							string declaration = Brackets.GetContents(line, openParenIndex, BracketType.Round).Trim();
							string varName;
							string className;
							// 'T ex' contains a space, so its last word is the variable and its
							// first the type; a lone 'T' has none and gets a generated name.
							if (declaration.Contains(" "))
							{
								varName = Identifiers.GetLastWord(declaration);
								className = Identifiers.GetFirstWord(declaration);
							}
							else
							{
								varName = CatchExceptionVariableName;
								className = declaration;
								catchCount++;
								if (catchCount > 1)
								{
									varName += catchCount.ToString();
								}
								lines[index] = StringHelper.LeadingWhitespace(lines[index]) + "catch (" + className + " " + varName + ")";
								if (comment.Length > 0)
								{
									lines[index] = lines[index] + " //" + comment;
								}
							}
							catchBlocks.Push(new CatchBlockIndex(className, varName));
						}
					}
				}
				else if (StringHelper.StartsWithWord(line, "throw", false, !isVB))
				{
					// a bare rethrow needs the caught exception in Java
					if (line == "throw;" || (isVB && line.Equals("throw", StringComparison.OrdinalIgnoreCase)))
					{
						// A rethrow outside any tracked catch block is left unchanged.
						if (catchBlocks.Count > 0)
						{
							string varName = catchBlocks.Peek().ExceptionVarName;
							if (isVB)
							{
								// VB 'Throw' becomes 'Throw ex', and C# 'throw;' becomes 'throw
								// ex;'.
								lines[index] = lines[index].TrimEnd() + " " + varName;
							}
							else
							{
								lines[index] = lines[index].TrimEnd().TrimEnd(';') + " " + varName + ";";
							}
							if (comment.Length > 0)
							{
								lines[index] = lines[index] + " //" + comment;
							}
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Appends '.clone()' after the target when it is the whole right side of an assignment or a
	/// whole call argument, so the receiver gets its own copy instead of a shared reference. Static
	/// targets are skipped. In C++, an '&amp;' before the target is passed over, and the character
	/// before it decides the case; in other languages, an '&amp;' there ends the method.
	/// </summary>
	internal static void AddCloneCallToStructArgumentOrAssignment(ref string statement, bool isStatic, int targetIndex, int targetEndIndex)
	{
		if (isStatic)
		{
			return;
		}
		// At least two characters must come before the target.
		if (targetIndex - 1 > 0)
		{
			char previousChar = StringHelper.PreviousNonSpaceChar(statement, targetIndex - 1);
			if (previousChar == '&')
			{
				if (ConverterState.SourceLanguage == SourceLanguages.CPlusCode)
				{
					int ampersandIndex = HelperFunctions2.LastIndexOf(statement, '&', targetIndex - 1);
					previousChar = StringHelper.PreviousNonSpaceChar(statement, ampersandIndex - 1);
				}
				else
				{
					return;
				}
			}

			bool isAssignment = false;
			bool isArgument = false;
			// '=' counts as assignment only when it is not the end of '==' or '!=', and the target
			// ends the statement or is followed by ';' or ':'.
			if (previousChar == '=')
			{
				int equalsIndex = HelperFunctions2.LastIndexOf(statement, '=', targetIndex - 1);
				char charBeforeEquals = StringHelper.PreviousNonSpaceChar(statement, equalsIndex - 1);
				if (charBeforeEquals != '=' && charBeforeEquals != '!')
				{
					if (targetEndIndex < statement.Length)
					{
						char nextChar = StringHelper.NextNonSpaceChar(statement, targetEndIndex);
						if (nextChar == ':' || nextChar == ';')
						{
							isAssignment = true;
						}
					}
					else
					{
						isAssignment = true;
					}
				}
			}
			else
			{
				// A target counts as an argument when it sits in parentheses between '(' or ','
				// and ',' or ')'.
				bool isWithinParentheses = Brackets.IsWithin(statement, targetIndex, BracketType.Round);
				if (isWithinParentheses)
				{
					if (previousChar == ',' || previousChar == '(')
					{
						if (targetEndIndex < statement.Length)
						{
							char nextChar = StringHelper.NextNonSpaceChar(statement, targetEndIndex);
							if (nextChar == ',' || nextChar == ')')
							{
								int openParenIndex = Brackets.GetEnclosingOpeningIndex(statement, targetIndex, BracketType.Round);
								if (openParenIndex > -1)
								{
									isArgument = true;
									// Arguments of a call whose name before '<' ends with the
									// package-qualified RefObject class name are excluded, e.g.
									// the value passed to a new RefObject<T>(x).
									if (StringHelper.PreviousNonSpaceChar(statement, openParenIndex - 1) == '>')
									{
										int closeAngleIndex = HelperFunctions2.LastIndexOf(statement, '>', openParenIndex);
										int openAngleIndex = Brackets.GetOpeningIndex(statement, closeAngleIndex, BracketType.Angle);
										if (openAngleIndex > -1 && HelperFunctions2.StringEndsWith(statement.Substring(0, openAngleIndex).TrimEnd(), JavaTargetHelperClasses.RefObjectClassNamePackageQualified))
										{
											isArgument = false;
										}
									}
								}
							}
						}
					}
				}
			}
			if (isAssignment || isArgument)
			{
				statement = statement.Insert(targetEndIndex, ".clone()");
			}
		}
	}

	/// <summary>
	/// Emits a public clone() that builds a new instance with the no-argument constructor and
	/// copies every instance field, calling clone() on struct-typed fields so nested structs are
	/// copied too. Nothing is emitted when CurrentType.Fields is null or holds no instance field.
	/// Fields named this, base or super are ignored in both passes.
	/// </summary>
	internal static void AppendCloneMethod(string typeName, StringBuilder result, string indent)
	{
		List<MemberField> fields = CurrentType.Fields;
		if (fields != null)
		{
			bool hasInstanceFields = false;
			foreach (MemberField field in fields)
			{
				if (!field.IsStatic && field.Name != "this" && field.Name != "base" && field.Name != "super")
				{
					hasInstanceFields = true;
					break;
				}
			}
			if (!hasInstanceFields)
			{
				return;
			}

			result.Append(StringHelper.NewLine + StringHelper.NewLine + indent + Common.Indent + "public " + typeName + " clone()");
			result.Append(StringHelper.NewLine + indent + Common.Indent + "{");
			string bodyIndent = indent + Common.Indent + Common.Indent;
			result.Append(StringHelper.NewLine + bodyIndent + typeName + " varCopy = new " + typeName + "();");
			result.Append(StringHelper.NewLine);
			foreach (MemberField field in fields)
			{
				if (!field.IsStatic && field.Name != "this" && field.Name != "base" && field.Name != "super")
				{
					// e.g. a struct field pos gives 'varCopy.pos = this.pos.clone();', while an
					// int field count gives 'varCopy.count = this.count;'.
					result.Append(StringHelper.NewLine + bodyIndent + "varCopy." + field.Name + " = this." + field.Name + (field.Type.IsStruct ? ".clone()" : "") + ";");
				}
			}
			result.Append(StringHelper.NewLine);
			result.Append(StringHelper.NewLine + bodyIndent + "return varCopy;");
			result.Append(StringHelper.NewLine + indent + Common.Indent + "}");
		}
	}

	/// <summary>
	/// Splits converted code into one .java file per type block. Package and import lines before
	/// the first type form a header that is repeated at the top of every file, and other lines
	/// collect in pendingText and go before the next type's block. A type's file holds the lines
	/// from its declaration to its block end, and its path is numbered when already in
	/// writtenFiles. Text after the last type is appended to the last file written, and failed is
	/// set when a block end cannot be found.
	/// </summary>
	internal static void SplitIntoFilesPerType(string convertedCode, string outputFolder, string rootFolder, List<string> writtenFiles, Encoding encoding, out bool failed)
	{
		failed = false;
		StringBuilder pendingText = new StringBuilder();
		string comment = "";
		string line = "";
		int lineIndex = -1;
		List<string> lines = new List<string>();
		lines.AddRange(StringHelper.SplitLines(convertedCode));
		bool typeFound = false;
		bool packageFound = false;
		string packageName = "";
		bool importFound = false;
		List<string> headerLines = new List<string>();
		string currentFileName = "";

		// lineIndex starts at -1 and is incremented at the top of the loop, so setting it to
		// blockEndIndex moves past the whole written type.
		while (lineIndex < lines.Count - 1)
		{
			lineIndex++;
			line = lines[lineIndex].TrimEnd('\r');
			try
			{
				comment = "";
				// Blank lines, one-character lines, comment lines and '#' lines skip all parsing
				// and go straight into pendingText.
				if (line.Trim().Length > 1 && !HelperFunctions2.StringStartsWith(line.TrimStart(), "//") && !HelperFunctions2.StringStartsWith(line.TrimStart(), '#'))
				{
					ErrorReporting.CurrentLine = line;
					Tokens.RemoveTrailingComment(ref line, out comment);
					// Header lines are collected only until the first type, so a later package or
					// import line is kept as ordinary text.
					if (!typeFound)
					{
						// The package name is the text after 'package ' without the trailing ';',
						// e.g. 'package a.b;' gives a.b.
						if (HelperFunctions2.StringStartsWith(line.TrimStart(), "package "))
						{
							headerLines.Add(line);
							packageFound = true;
							packageName = line.TrimStart().Substring("package ".Length).Trim().TrimEnd(';');
							// Pending text made only of whitespace is discarded, so a file does
							// not begin with blank lines before its header.
							if (pendingText.Length > 0 && pendingText.ToString().Trim().Length == 0)
							{
								pendingText = new StringBuilder();
							}
							continue;
						}
						if (HelperFunctions2.StringStartsWith(line.TrimStart(), "import "))
						{
							// A blank entry goes into the header between the package line and the
							// first import.
							if (packageFound && !importFound)
							{
								headerLines.Add("");
							}
							headerLines.Add(line);
							importFound = true;
							if (pendingText.Length > 0 && pendingText.ToString().Trim().Length == 0)
							{
								pendingText = new StringBuilder();
							}
							continue;
						}
					}

					// Contains is a quick filter; the word-level checks then decide the kind in
					// the order class, interface, enum, and typeName stays empty when none
					// applies.
					if (line.Contains(Keywords.Class) || line.Contains(Keywords.Interface) || line.Contains(Keywords.Enum))
					{
						string typeName;
						if (ContainsClassKeyword(line))
						{
							typeName = GetClassName(line);
						}
						else if (ContainsInterfaceKeyword(line))
						{
							typeName = GetInterfaceName(line);
						}
						else if (ContainsEnumKeyword(line))
						{
							typeName = GetEnumName(line);
						}
						else
						{
							typeName = "";
						}

						if (typeName.Length > 0)
						{
							// If StartsBlock does not report a block, a line ending in '{' is
							// still accepted when the format setting puts opening braces on the
							// same line.
							bool startsBlock = Blocks.StartsBlock(line, lines, lineIndex);
							if (!startsBlock && FormatSettings.OpeningBraceOnSameLine)
							{
								startsBlock = HelperFunctions2.StringEndsWith(line.TrimEnd(), '{');
							}
							if (startsBlock)
							{
								// A type whose block end cannot be found stops the whole split
								// with failed set, even if earlier files have already been
								// written.
								int blockEndIndex = Blocks.GetBlockEndIndex(lines, lineIndex);
								if (blockEndIndex == -1)
								{
									failed = true;
									return;
								}

								StringBuilder fileText = new StringBuilder();
								if (headerLines.Count > 0)
								{
									for (int i = 0; i < headerLines.Count; i++)
									{
										if (fileText.Length == 0)
										{
											fileText.Append(headerLines[i]);
										}
										else
										{
											fileText.Append(StringHelper.NewLine + headerLines[i]);
										}
									}
									fileText.Append(StringHelper.NewLine);
								}

								typeFound = true;
								if (pendingText.Length > 0)
								{
									if (fileText.Length == 0)
									{
										fileText.Append(pendingText.ToString());
									}
									else
									{
										fileText.Append(StringHelper.NewLine + pendingText.ToString());
									}
									pendingText = new StringBuilder();
								}

								for (int i = lineIndex; i <= blockEndIndex; i++)
								{
									string blockLine = lines[i].TrimEnd('\r');
									if (fileText.Length == 0)
									{
										fileText.Append(blockLine);
									}
									else
									{
										fileText.Append(StringHelper.NewLine + blockLine);
									}
								}

								string filePath;
								// Each package segment becomes a folder under rootFolder, e.g.
								// package a.b with type Foo gives rootFolder\a\b\Foo; without
								// package folders, the file goes straight into outputFolder.
								if (packageName.Length > 0 && OutputSettings.UsePackageFolders)
								{
									string packageFolders = "";
									string[] packageParts = packageName.Split('.');
									for (int i = 0; i < packageParts.Length; i++)
									{
										packageFolders = packageFolders + packageParts[i] + "\\";
									}
									filePath = rootFolder + "\\" + packageFolders + typeName;
								}
								else
								{
									filePath = outputFolder + "\\" + typeName;
								}

								bool uniqueNameFound = false;
								int fileNumber = 0;
								// The first free name wins: if Foo.java is already in writtenFiles
								// the next candidate is Foo1.java, then Foo2.java.
								while (!uniqueNameFound)
								{
									string candidate;
									if (fileNumber == 0)
									{
										candidate = filePath + ".java";
									}
									else
									{
										candidate = filePath + fileNumber.ToString() + ".java";
									}
									if (writtenFiles.Contains(candidate))
									{
										fileNumber++;
									}
									else
									{
										uniqueNameFound = true;
										filePath = candidate;
									}
								}

								currentFileName = filePath;
								writtenFiles.Add(filePath);
								// The file receives the header lines, then any pending text, then
								// the type's lines, in that order.
								OutputFiles.Write(currentFileName, fileText.ToString(), encoding);
								lineIndex = blockEndIndex;
								continue;
							}
						}
					}
				}

				if (pendingText.Length == 0)
				{
					pendingText.Append(line);
				}
				else
				{
					pendingText.Append(StringHelper.NewLine + line);
				}
				if (comment.Length > 0)
				{
					pendingText.Append(" //" + comment);
					comment = "";
				}
			}
			catch
			{
				// An exception while handling a line marks the run as not succeeded, writes a
				// to-do comment and the raw current line into pendingText, and continues with the
				// next line.
				ErrorReporting.Succeeded = false;
				ErrorReporting.AddComment(pendingText, CommentTypes.ToDo, "The following line could not be converted:");
				pendingText.Append(StringHelper.NewLine + ErrorReporting.CurrentLine);
			}
		}

		// Leftover text is appended to the last written file; if no type file was written, it is
		// dropped.
		if (pendingText.Length > 0 && currentFileName.Length > 0)
		{
			OutputFiles.Append(currentFileName, StringHelper.NewLine + pendingText.ToString(), encoding);
		}
	}

	/// <summary>
	/// A 'class' word preceded by ':' is not a declaration, as in a 'where T : class' constraint.
	/// </summary>
	private static bool ContainsClassKeyword(string line)
	{
		int classIndex = StringHelper.IndexOfWord(line, Keywords.Class, 0, false, true);
		if (classIndex > -1)
		{
			if (classIndex == 0 || StringHelper.PreviousNonSpaceChar(line, classIndex - 1) != ':')
			{
				return true;
			}
		}
		return false;
	}

	private static bool ContainsInterfaceKeyword(string line)
	{
		if (StringHelper.IndexOfWord(line, Keywords.Interface, 0, false, true) > -1)
		{
			return true;
		}
		return false;
	}

	private static bool ContainsEnumKeyword(string line)
	{
		if (StringHelper.IndexOfWord(line, Keywords.Enum, 0, false, true) > -1)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// The name is the leading identifier right after the keyword and its space.
	/// </summary>
	private static string GetClassName(string line)
	{
		if (StringHelper.IndexOfWord(line, Keywords.Class + " ", 0, false, true) > -1)
		{
			int nameIndex = StringHelper.IndexOfWord(line, Keywords.Class + " ", 0, false, true) + Keywords.Class.Length + 1;
			return Identifiers.GetLeadingIdentifier(line.Substring(nameIndex));
		}
		return "";
	}

	private static string GetInterfaceName(string line)
	{
		if (StringHelper.IndexOfWord(line, Keywords.Interface + " ", 0, false, true) > -1)
		{
			int nameIndex = StringHelper.IndexOfWord(line, Keywords.Interface + " ", 0, false, true) + Keywords.Interface.Length + 1;
			return Identifiers.GetLeadingIdentifier(line.Substring(nameIndex));
		}
		return "";
	}

	/// <summary>
	/// The name is the last word before a ':' base type, or else the last word of the line once a
	/// trailing '{' is removed, e.g. 'enum Color : byte' gives Color.
	/// </summary>
	private static string GetEnumName(string line)
	{
		int colonIndex = StringHelper.IndexOfCode(line, ':', 0);
		if (colonIndex > -1)
		{
			return Identifiers.GetLastWord(line.Substring(0, colonIndex));
		}
		return Identifiers.GetLastWord(line.TrimEnd('{'));
	}

	// .NET Substring takes a length, Java substring takes an end index
	internal static void ConvertSubstringArguments(ref string statement)
	{
		// A C++ statement starting with 'return activestring.substring' is returned unchanged.
		if (ConverterState.SourceLanguage == SourceLanguages.CPlusCode && HelperFunctions2.StringStartsWith(statement.TrimStart(), "return activestring.substring"))
		{
			return;
		}
		int substringIndex = -1;
		// Every '.substring(' call with two arguments has its second argument turned from a length
		// into an end index.
		while ((substringIndex = StringHelper.IndexOfCode(statement, ".substring(", substringIndex + 1, false, true)) > -1)
		{
			int openParenIndex = HelperFunctions2.IndexOf(statement, '(', substringIndex);
			string arguments = Brackets.GetContents(statement, openParenIndex, BracketType.Round).Trim();
			if (arguments.Length > 0)
			{
				string[] argumentList = StringHelper.SplitIgnoringNesting(arguments, ',');
				if (argumentList.Length == 2)
				{
					int closeParenIndex = Brackets.GetClosingIndex(statement, openParenIndex, BracketType.Round);
					string start = argumentList[0].Trim();
					string length = argumentList[1].Trim();
					// A start of exactly '0' needs no change, because the end index then equals
					// the length.
					if (start != "0")
					{
						string end;
						NumberTypes startType;
						NumberTypes lengthType;
						// Two int literals are summed at once, e.g. substring(2, 3) becomes
						// substring(2, 5).
						if (Literals.IsNumericLiteral(start, out startType) && startType == NumberTypes.Int && Literals.IsNumericLiteral(length, out lengthType) && lengthType == NumberTypes.Int)
						{
							end = (Literals.ParseInteger(start) + Literals.ParseInteger(length)).ToString();
						}
						else
						{
							// A length written as 'n - start' already gives the end once start is
							// added, so ' - start' is deleted and substring(i, n - i) becomes
							// substring(i, n). The first two replacements only normalise spacing
							// around the minus sign.
							StringHelper.Replace(ref length, "-" + start, " - " + start, false, false, true);
							StringHelper.Replace(ref length, "  - " + start, " - " + start, false, false, true);
							if (StringHelper.IndexOfCode(length, " - " + start, 0, false, true) > -1)
							{
								StringHelper.Replace(ref length, " - " + start, "", false, false, true);
								end = length;
							}
							else
							{
								string unparenthesizedStart;
								if (Tokens.IsEnclosedInParentheses(start))
								{
									unparenthesizedStart = start.Substring(1, start.Length - 2);
								}
								else
								{
									unparenthesizedStart = start;
								}
								// A start without calls is repeated in the sum, e.g. substring(i,
								// 3) becomes substring(i, i + 3).
								if (StringHelper.IndexOfCode(unparenthesizedStart, '(', 0) == -1)
								{
									end = start + " + " + length;
								}
								else
								{
									// a start expression with calls is only evaluated once by the helper
									string stringExpression = Tokens.GetPreviousToken(statement, substringIndex, TokenOptions.None);
									// The token before '.substring' is the receiver. The receiver
									// and the original arguments move into a call to the helper
									// class's substring, the helper is marked required, and
									// continue skips the plain argument rewrite.
									int expressionIndex = HelperFunctions2.LastIndexOf(statement, stringExpression, substringIndex);
									StringHelper.ReplaceRange(ref statement, expressionIndex, 1 + closeParenIndex - expressionIndex, JavaTargetHelperClasses.DotNetToJavaStringHelperClassNamePackageQualified + ".substring(" + stringExpression + ", " + arguments + ")");
									HelperClasses.AddRequired(HelperClassTypes.DotNetToJavaStringHelper);
									continue;
								}
							}
						}
						StringHelper.ReplaceRange(ref statement, openParenIndex + 1, closeParenIndex - openParenIndex - 1, start + ", " + end);
					}
				}
			}
		}
	}

	/// <summary>
	/// Turns a numeric literal followed by .toString() into String.valueOf(literal), because Java
	/// primitives have no methods, e.g. '42.toString()' becomes 'String.valueOf(42)'. Each digit is
	/// tried as the literal's last character.
	/// </summary>
	internal static void ConvertNumericLiteralToString(ref string statement)
	{
		foreach (char digit in Digits)
		{
			if (HelperFunctions2.IndexOf(statement, digit) != -1)
			{
				string pattern = digit.ToString() + ".toString()";
				int patternIndex = -1;
				while ((patternIndex = StringHelper.IndexOfCode(statement, pattern, patternIndex + 1, true, false)) > -1)
				{
					string number = Literals.GetTrailingNumber(statement.Substring(0, patternIndex + 1));
					int numberIndex = patternIndex + 1 - number.Length;
					// A number at the very start of the statement is skipped, as is one preceded
					// by '_' or an identifier character, because it ends a name such as x2.
					if (numberIndex > 0 && statement[numberIndex - 1] != '_')
					{
						bool isPartOfIdentifier = Identifiers.IsIdentifierChar(statement[numberIndex - 1]);
						if (!isPartOfIdentifier)
						{
							statement = statement.Remove(patternIndex + 1, ".toString()".Length);
							statement = statement.Insert(patternIndex + 1, ")");
							statement = statement.Insert(numberIndex, "String.valueOf(");
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Java type arguments must be reference types, so a primitive right after '&lt;' or right
	/// before '&gt;' becomes its wrapper, e.g. Map&lt;int, long&gt; becomes Map&lt;Integer,
	/// Long&gt;. An argument in the middle of three or more is not touched.
	/// </summary>
	internal static void ConvertPrimitiveGenericArguments(ref string statement)
	{
		string[] primitiveTypes = { "int", "uint", "boolean", "double", "long", "ulong", "short", "ushort", "float", "char", "byte", "sbyte" };
		string[] wrapperTypes = { "Integer", "UInteger", "Boolean", "Double", "Long", "ULong", "Short", "UShort", "Float", "Character", "Byte", "SByte" };

		for (int i = 0; i < primitiveTypes.Length; i++)
		{
			StringHelper.ReplaceWord(ref statement, "<" + primitiveTypes[i], "<" + wrapperTypes[i], true, false, true);
		}
		for (int i = 0; i < primitiveTypes.Length; i++)
		{
			StringHelper.ReplaceWord(ref statement, primitiveTypes[i] + ">", wrapperTypes[i] + ">", true, false, true);
		}
		// arrays of primitives are allowed as type arguments
		for (int i = 0; i < primitiveTypes.Length; i++)
		{
			// The first pass also turned '<int[' into '<Integer['; this pass restores the
			// primitive, since an array is already a reference type.
			StringHelper.ReplaceWord(ref statement, "<" + wrapperTypes[i] + "[", "<" + primitiveTypes[i] + "[", true, false, true);
		}
	}

	/// <summary>
	/// Java forbids a size before an array initializer, so a bracket group directly before '{' is
	/// passed through ConvertArrayBrackets with '[]', e.g. new int[3] {1, 2, 3} loses its 3.
	/// </summary>
	internal static void RemoveArraySizeBeforeInitializer(ref string statement)
	{
		int braceIndex = -1;
		while ((braceIndex = StringHelper.IndexOfCode(statement, "{", braceIndex + 1, false, true)) > -1 && StringHelper.PreviousNonSpaceChar(statement, braceIndex - 1) == ']')
		{
			int closeBracketIndex = HelperFunctions2.LastIndexOf(statement, ']', braceIndex);
			int openBracketIndex = Brackets.FindOpeningIndex(statement, closeBracketIndex, BracketType.Square);
			if (openBracketIndex > -1)
			{
				string brackets = statement.Substring(openBracketIndex, 1 + closeBracketIndex - openBracketIndex);
				string convertedBrackets = StringHelper.ConvertArrayBrackets(brackets, "[]");
				StringHelper.ReplaceRange(ref statement, openBracketIndex, 1 + closeBracketIndex - openBracketIndex, convertedBrackets);
			}
		}
	}

	internal static bool IsPreprocessorDirective(string statement)
	{
		if (HelperFunctions2.StringStartsWith(statement, '#'))
		{
			if (HelperFunctions2.StringStartsWith(statement, "#if") || HelperFunctions2.StringStartsWith(statement, "#else") || HelperFunctions2.StringStartsWith(statement, "#elif") || HelperFunctions2.StringStartsWith(statement, "#endif") || HelperFunctions2.StringStartsWith(statement, "#define") || HelperFunctions2.StringStartsWith(statement, "#undefine"))
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Maps members accessed on primitive keywords to Java wrapper constants in two stages. Keyword
	/// prefixes such as 'int.' first become wrapper names, and later rows then rename members on
	/// those wrappers, e.g. int.MaxValue becomes Integer.MaxValue and then Integer.MAX_VALUE. Row
	/// order matters because each row works on the output of the rows before it.
	/// </summary>
	internal static void ConvertPrimitiveTypeMembers(ref string statement)
	{
		// Without a '.' no row can match, so the statement is returned unchanged.
		if (HelperFunctions2.IndexOf(statement, '.') == -1)
		{
			return;
		}

		// Double and Float MinValue map to the negated MAX_VALUE, because Java's MIN_VALUE for
		// floating types is the smallest positive value; for the same reason Epsilon maps to
		// MIN_VALUE.
		string[,] replacements =
		{
			{ "boolean.", "Boolean." },
			{ "short.", "Short." },
			{ "ushort.", "UShort." },
			{ "int.", "Integer." },
			{ "uint.", "UInteger." },
			{ "long.", "Long." },
			{ "ulong.", "ULong." },
			{ "double.", "Double." },
			{ "float.", "Float." },
			{ "char.", "Character." },
			{ "byte.", "Byte." },
			{ "sbyte.", "SByte." },
			{ "Byte.MaxValue", "Byte.MAX_VALUE" },
			{ "SByte.MaxValue", "SByte.MAX_VALUE" },
			{ "Character.MaxValue", "Character.MAX_VALUE" },
			{ "Double.MaxValue", "Double.MAX_VALUE" },
			{ "Float.MaxValue", "Float.MAX_VALUE" },
			{ "Integer.MaxValue", "Integer.MAX_VALUE" },
			{ "UInteger.MaxValue", "UInteger.MAX_VALUE" },
			{ "Long.MaxValue", "Long.MAX_VALUE" },
			{ "ULong.MaxValue", "ULong.MAX_VALUE" },
			{ "Short.MaxValue", "Short.MAX_VALUE" },
			{ "UShort.MaxValue", "UShort.MAX_VALUE" },
			{ "Byte.MinValue", "Byte.MIN_VALUE" },
			{ "SByte.MinValue", "SByte.MIN_VALUE" },
			{ "Character.MinValue", "Character.MIN_VALUE" },
			{ "Integer.MinValue", "Integer.MIN_VALUE" },
			{ "UInteger.MinValue", "UInteger.MIN_VALUE" },
			{ "Long.MinValue", "Long.MIN_VALUE" },
			{ "ULong.MinValue", "ULong.MIN_VALUE" },
			{ "Short.MinValue", "Short.MIN_VALUE" },
			{ "UShort.MinValue", "UShort.MIN_VALUE" },
			{ "Double.MinValue", "-Double.MAX_VALUE" },
			{ "Float.MinValue", "-Float.MAX_VALUE" },
			{ "Double.Epsilon", "Double.MIN_VALUE" },
			{ "Float.Epsilon", "Float.MIN_VALUE" },
			{ "Double.PositiveInfinity", "Double.POSITIVE_INFINITY" },
			{ "Float.PositiveInfinity", "Float.POSITIVE_INFINITY" },
			{ "Double.NegativeInfinity", "Double.NEGATIVE_INFINITY" },
			{ "Float.NegativeInfinity", "Float.NEGATIVE_INFINITY" },
			{ "Double.IsInfinity", "Double.isInfinite" },
			{ "Float.IsInfinity", "Float.isInfinite" },
			{ "Double.IsNaN", "Double.isNaN" },
			{ "Float.IsNaN", "Float.isNaN" }
		};

		for (int i = 0; i < replacements.GetLength(0); i++)
		{
			StringHelper.ReplaceWord(ref statement, replacements[i, 0], replacements[i, 1], true, false, true);
		}
	}

	/// <summary>
	/// Each unsigned or signed-byte parse call maps to the signed Java parse method of the same
	/// width.
	/// </summary>
	internal static void ConvertUnsignedParseMethods(ref string statement)
	{
		StringHelper.ReplaceWord(ref statement, "SByte.parseSByte", "Byte.parseByte", true, false, true);
		StringHelper.ReplaceWord(ref statement, "UShort.parseUShort", "Short.parseShort", true, false, true);
		StringHelper.ReplaceWord(ref statement, "UInteger.parseUInt", "Integer.parseInt", true, false, true);
		StringHelper.ReplaceWord(ref statement, "ULong.parseULong", "Long.parseLong", true, false, true);
	}

	/// <summary>
	/// The parse methods are rewritten first, because the UInteger row would otherwise turn
	/// 'UInteger.parseUInt' into 'Integer.parseUInt' and the parse row would no longer match. The
	/// 'sbyte.' rows likewise run before the bare keyword rows, so member access becomes Byte.
	/// rather than byte.
	/// </summary>
	internal static void ConvertUnsignedTypesToSigned(ref string statement)
	{
		ConvertUnsignedParseMethods(ref statement);

		string[,] replacements =
		{
			{ "sbyte.", "Byte." },
			{ "uint.", "Integer." },
			{ "ulong.", "Long." },
			{ "ushort.", "Short." },
			{ "sbyte", "byte" },
			{ "uint", "int" },
			{ "ulong", "long" },
			{ "ushort", "short" },
			{ "SByte", "Byte" },
			{ "UInteger", "Integer" },
			{ "ULong", "Long" },
			{ "UShort", "Short" }
		};

		for (int i = 0; i < replacements.GetLength(0); i++)
		{
			StringHelper.ReplaceWord(ref statement, replacements[i, 0], replacements[i, 1], true, false, true);
		}
	}

	/// <summary>
	/// Matches exact names only. The byte names count as unsigned because .NET's byte is unsigned,
	/// while sbyte is not listed; unsignedType is NotApplicable whenever the result is false.
	/// </summary>
	internal static bool IsUnsignedType(string typeName, out UnsignedTypes unsignedType)
	{
		switch (typeName)
		{
			case "byte":
			case "Byte":
			case "System.Byte":
				unsignedType = UnsignedTypes.UnsignedByte;
				return true;
			case "uint":
			case "UInteger":
			case "UInt32":
			case "System.UInt32":
				unsignedType = UnsignedTypes.UnsignedInt;
				return true;
			case "ushort":
			case "UShort":
			case "UInt16":
			case "System.UInt16":
				unsignedType = UnsignedTypes.UnsignedShort;
				return true;
			case "ulong":
			case "ULong":
			case "UInt64":
			case "System.UInt64":
				unsignedType = UnsignedTypes.UnsignedLong;
				return true;
			default:
				unsignedType = UnsignedTypes.NotApplicable;
				return false;
		}
	}

	// a literal beyond the signed range needs a narrowing cast in Java
	internal static void AddCastToUnsignedLiteral(ref string statement, UnsignedTypes unsignedType, int index)
	{
		// Applies only to 'name = literal' with the literal as the rest of the statement: the text
		// at index must start with '=' that is not part of '=='.
		if (index < statement.Length && HelperFunctions2.StringStartsWith(statement.Substring(index).TrimStart(), '='))
		{
			int equalsIndex = HelperFunctions2.IndexOf(statement, '=', index);
			if (statement[equalsIndex + 1] != '=')
			{
				string value = statement.Substring(equalsIndex + 1).Trim().TrimEnd(';');
				if (Literals.IsIntegerLiteral(value))
				{
					int valueIndex = HelperFunctions2.IndexOf(statement, value, equalsIndex + 1);
					// Decimal parsing is tried first, and hex literals are parsed without their 0x
					// or 0X prefix.
					bool isHexLiteral = value.Length > 2 && (HelperFunctions2.StringStartsWith(value, "0x") || HelperFunctions2.StringStartsWith(value, "0X"));
					switch (unsignedType)
					{
						case UnsignedTypes.UnsignedByte:
							byte byteValue;
							// Values above the signed maximum get a narrowing cast, e.g. 'b = 200'
							// becomes 'b = (byte)200', which Java stores as -56 with the same
							// bits.
							if ((byte.TryParse(value, out byteValue) || isHexLiteral && byte.TryParse(value.Substring(2), NumberStyles.HexNumber, CultureInfo.CurrentCulture, out byteValue)) && byteValue > 127)
							{
								statement = statement.Insert(valueIndex, "(byte)");
							}
							break;
						case UnsignedTypes.UnsignedShort:
							ushort shortValue;
							if ((ushort.TryParse(value, out shortValue) || isHexLiteral && ushort.TryParse(value.Substring(2), NumberStyles.HexNumber, CultureInfo.CurrentCulture, out shortValue)) && shortValue > 32767)
							{
								statement = statement.Insert(valueIndex, "(short)");
							}
							break;
						case UnsignedTypes.UnsignedInt:
							uint intValue;
							// e.g. 0xFFFFFFFF parses to 4294967295, which is above 2147483647, so
							// '(int)' is inserted before it.
							if ((uint.TryParse(value, out intValue) || isHexLiteral && uint.TryParse(value.Substring(2), NumberStyles.HexNumber, CultureInfo.CurrentCulture, out intValue)) && intValue > 2147483647u)
							{
								statement = statement.Insert(valueIndex, "(int)");
							}
							break;
						case UnsignedTypes.UnsignedLong:
							ulong longValue;
							if ((ulong.TryParse(value, out longValue) || isHexLiteral && ulong.TryParse(value.Substring(2), NumberStyles.HexNumber, CultureInfo.CurrentCulture, out longValue)) && longValue > 9223372036854775807ul)
							{
								statement = statement.Insert(valueIndex, "(long)");
							}
							break;
					}
				}
			}
		}
	}

	/// <summary>
	/// Maps primitive keywords to wrapper names. The unsigned and sbyte keywords map to UShort,
	/// UInteger, ULong and SByte, which ConvertUnsignedTypesToSigned rewrites to the signed names;
	/// any other name gives an empty string.
	/// </summary>
	internal static string GetWrapperClassName(string primitiveType)
	{
		switch (primitiveType)
		{
			case "float":
				return "Float";
			case "boolean":
				return "Boolean";
			case "double":
				return "Double";
			case "byte":
				return "Byte";
			case "sbyte":
				return "SByte";
			case "char":
				return "Character";
			case "short":
				return "Short";
			case "ushort":
				return "UShort";
			case "int":
				return "Integer";
			case "uint":
				return "UInteger";
			case "long":
				return "Long";
			case "ulong":
				return "ULong";
			default:
				return "";
		}
	}

	/// <summary>
	/// Returns the same wrapper names as the string overload, keyed by NumberTypes; values such as
	/// Decimal give an empty string.
	/// </summary>
	internal static string GetWrapperClassName(NumberTypes value)
	{
		switch (value)
		{
			case NumberTypes.Float:
				return "Float";
			case NumberTypes.Boolean:
				return "Boolean";
			case NumberTypes.Double:
				return "Double";
			case NumberTypes.Byte:
				return "Byte";
			case NumberTypes.SByte:
				return "SByte";
			case NumberTypes.Char:
				return "Character";
			case NumberTypes.Short:
				return "Short";
			case NumberTypes.UnsignedShort:
				return "UShort";
			case NumberTypes.Int:
				return "Integer";
			case NumberTypes.UnsignedInt:
				return "UInteger";
			case NumberTypes.Long:
				return "Long";
			case NumberTypes.UnsignedLong:
				return "ULong";
			default:
				return "";
		}
	}

	/// <summary>
	/// Unsigned types share the signed parse method of the same width, and types without a Java
	/// parse method here, such as Char, give an empty string.
	/// </summary>
	internal static string GetParseMethod(NumberTypes value)
	{
		switch (value)
		{
			case NumberTypes.Float:
				return "Float.parseFloat";
			case NumberTypes.Boolean:
				return "Boolean.parseBoolean";
			case NumberTypes.Double:
				return "Double.parseDouble";
			case NumberTypes.Byte:
			case NumberTypes.SByte:
				return "Byte.parseByte";
			case NumberTypes.Short:
			case NumberTypes.UnsignedShort:
				return "Short.parseShort";
			case NumberTypes.Int:
			case NumberTypes.UnsignedInt:
				return "Integer.parseInt";
			case NumberTypes.Long:
			case NumberTypes.UnsignedLong:
				return "Long.parseLong";
			default:
				return "";
		}
	}

	/// <summary>
	/// Float gets the 0F suffix so the literal is a float, Character gets the '\0' char literal,
	/// and an unknown name gives an empty string.
	/// </summary>
	internal static string TypePrimitiveInitializers(string typeConvertedTarget)
	{
		switch (typeConvertedTarget)
		{
			case "Float":
				return "0F";
			case "Boolean":
				return "false";
			case "Double":
				return "0";
			case "Byte":
			case "SByte":
				return "0";
			case "Character":
				return "'\\0'";
			case "Short":
			case "UShort":
				return "0";
			case "Integer":
			case "UInteger":
				return "0";
			case "Long":
			case "ULong":
				return "0";
			default:
				return "";
		}
	}

	/// <summary>
	/// Returns the wrapper's unboxing method name, e.g. intValue for Integer or UInteger; an
	/// unknown name gives an empty string.
	/// </summary>
	internal static string ConvertToPrimitiveTypePrimitiveMethod(string typeConvertedTarget)
	{
		switch (typeConvertedTarget)
		{
			case "Float":
				return "floatValue";
			case "Boolean":
				return "booleanValue";
			case "Double":
				return "doubleValue";
			case "Byte":
			case "SByte":
				return "byteValue";
			case "Character":
				return "charValue";
			case "Short":
			case "UShort":
				return "shortValue";
			case "Integer":
			case "UInteger":
				return "intValue";
			case "Long":
			case "ULong":
				return "longValue";
			default:
				return "";
		}
	}

	/// <summary>
	/// After leading whitespace is trimmed, the modifier must be the first word and be followed by
	/// a space.
	/// </summary>
	internal static bool StartsWithAccessModifier(string statement)
	{
		if (HelperFunctions2.StringStartsWith(statement.TrimStart(), Keywords.Private + " ") || HelperFunctions2.StringStartsWith(statement.TrimStart(), Keywords.Public + " ") || HelperFunctions2.StringStartsWith(statement.TrimStart(), Keywords.Protected + " ") || HelperFunctions2.StringStartsWith(statement.TrimStart(), Keywords.Internal + " "))
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Returns the first modifier found in the order public, private, 'protected internal',
	/// internal, protected. The combined form is tested before its parts, so it is not reported as
	/// internal alone.
	/// </summary>
	internal static string GetAccessModifier(string statement)
	{
		if (StringHelper.IndexOfWord(statement, Keywords.Public, 0, false, true) > -1)
		{
			return Keywords.Public;
		}
		if (StringHelper.IndexOfWord(statement, Keywords.Private, 0, false, true) > -1)
		{
			return Keywords.Private;
		}
		if (StringHelper.IndexOfWord(statement, Keywords.Protected + " " + Keywords.Internal, 0, false, true) > -1)
		{
			return Keywords.Protected + " " + Keywords.Internal;
		}
		if (StringHelper.IndexOfWord(statement, Keywords.Internal, 0, false, true) > -1)
		{
			return Keywords.Internal;
		}
		if (StringHelper.IndexOfWord(statement, Keywords.Protected, 0, false, true) > -1)
		{
			return Keywords.Protected;
		}
		return "";
	}

	/// <summary>
	/// Every whole-word use of each parameter name gets '.' and the RefObject value field name
	/// appended, so reads and writes go through the wrapper.
	/// </summary>
	internal static void AddRefObjectValueAccess(ref string statement, List<string> parameterNames)
	{
		foreach (string paramName in parameterNames)
		{
			StringHelper.ReplaceWord(ref statement, paramName, paramName + "." + JavaTargetHelperClasses.RefObjectArgValueFieldName, true, false, true);
		}
	}

	// Java has no \x escape and \u always takes 4 hex digits
	internal static void ConvertEscapeSequences(ref string statement)
	{
		char[] escapeChars = new char[] { 'x', 'u' };
		for (int i = 0; i < escapeChars.Length; i++)
		{
			int escapeIndex = -1;
			while (escapeIndex + 1 < statement.Length && (escapeIndex = HelperFunctions2.IndexOf(statement, "\\" + escapeChars[i].ToString(), escapeIndex + 1)) > 0)
			{
				if (statement.Length < escapeIndex + 2)
				{
					return;
				}
				// Only backslashes inside string or char literals are changed, and only when hex
				// digits follow the escape letter.
				if (StringHelper.IsInStringLiteral(statement, escapeIndex) || StringHelper.IsInCharLiteral(statement, escapeIndex))
				{
					int hexDigitCount = Literals.CountHexDigits(statement, escapeIndex + 1);
					if (hexDigitCount > 0)
					{
						if (escapeChars[i] == 'x' && statement.Length > escapeIndex + 2)
						{
							StringHelper.ReplaceRange(ref statement, escapeIndex + 1, 1, "u");
						}
						if (hexDigitCount < 4)
						{
							statement = statement.Insert(escapeIndex + 2, new string('0', 4 - hexDigitCount));
						}
					}
				}
			}
		}
	}

	// Java requires a qualifier before explicit generic method type arguments
	internal static void QualifyGenericMethodCall(ref string statement, string methodName, bool isStatic, string className, ref string qualifier, ref int methodIndex, ref int targetIndex, ref int targetEndIndex)
	{
		// Applies only when the target is the unqualified method name followed by '<'. The name is
		// prefixed with the class name when static and with 'this' otherwise, e.g. 'Foo<int>(x)'
		// becomes 'this.Foo<int>(x)'. All three indices then shift right by the inserted length.
		if (targetIndex == methodIndex)
		{
			int afterNameIndex = methodIndex + methodName.Length;
			if (afterNameIndex < statement.Length)
			{
				char nextChar = StringHelper.NextNonSpaceChar(statement, afterNameIndex);
				if (nextChar == '<')
				{
					if (isStatic)
					{
						qualifier = className;
					}
					else
					{
						qualifier = "this";
					}
					statement = statement.Insert(methodIndex, qualifier + ".");
					int insertedLength = qualifier.Length + 1;
					methodIndex = methodIndex + insertedLength;
					targetIndex = targetIndex + insertedLength;
					targetEndIndex = targetEndIndex + insertedLength;
				}
			}
		}
	}

	// obj.method<T>() becomes obj.<T>method()
	internal static void MoveGenericMethodTypeArguments(ref string statement)
	{
		// Without a '.' there is no qualified call whose type arguments could move.
		if (HelperFunctions2.IndexOf(statement, '.') == -1)
		{
			return;
		}
		int closeAngleIndex = -1;
		while ((closeAngleIndex = StringHelper.IndexOfCode(statement, '>', closeAngleIndex + 1)) > -1)
		{
			// Only a '>' followed, after spaces, by '(' closes the type arguments of a call.
			if (StringHelper.NextNonSpaceChar(statement, closeAngleIndex + 1) == '(')
			{
				int openAngleIndex = Brackets.GetOpeningAngleIndex(statement, closeAngleIndex);
				if (openAngleIndex > -1)
				{
					string qualifiedMethodName = Identifiers.GetLastQualifiedWord(statement.Substring(0, openAngleIndex));
					// The name before '<' must contain a dot, and a constructor call after 'new'
					// is left alone, since Java keeps type arguments after the class there. e.g.
					// 'list.Get<int>(0)' becomes 'list.<int>Get(0)'.
					if (qualifiedMethodName.Length > 0 && HelperFunctions2.LastIndexOf(qualifiedMethodName, '.') > -1)
					{
						int methodNameIndex = HelperFunctions2.LastIndexOf(statement, qualifiedMethodName, openAngleIndex);
						if (Identifiers.GetLastQualifiedWord(statement.Substring(0, methodNameIndex)) != Keywords.New)
						{
							int dotIndex = HelperFunctions2.LastIndexOf(statement, ".", openAngleIndex);
							string typeArguments = statement.Substring(openAngleIndex, 1 + closeAngleIndex - openAngleIndex);
							statement = statement.Remove(openAngleIndex, 1 + closeAngleIndex - openAngleIndex);
							statement = statement.Insert(dotIndex + 1, typeArguments);
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Java '==' on strings compares references, so 'x == "a"' becomes 'x.equals("a")' and 'x !=
	/// "a"' becomes ' ! x.equals("a")'. Only a literal on the right of the operator is handled, and
	/// a literal followed by '.', '(' or '[' is skipped as part of a larger expression.
	/// </summary>
	internal static void ConvertStringLiteralComparisons(ref string statement)
	{
		int quoteIndex = -1;
		while ((quoteIndex = HelperFunctions2.IndexOf(statement, "\"", quoteIndex + 1)) > -1)
		{
			bool isEquality = HelperFunctions2.StringEndsWith(statement.Substring(0, quoteIndex).TrimEnd(), "==");
			bool isInequality;
			if (isEquality)
			{
				isInequality = false;
			}
			else
			{
				isInequality = HelperFunctions2.StringEndsWith(statement.Substring(0, quoteIndex).TrimEnd(), "!=");
			}
			int literalEndIndex = StringHelper.GetStringLiteralEnd(statement, quoteIndex);
			// A literal with no closing quote ends the scan.
			if (literalEndIndex <= -1)
			{
				break;
			}
			if (isEquality || isInequality)
			{
				char charAfterLiteral;
				if (literalEndIndex + 1 == statement.Length)
				{
					charAfterLiteral = '\0';
				}
				else
				{
					charAfterLiteral = StringHelper.NextNonSpaceChar(statement, literalEndIndex + 1);
				}
				if (charAfterLiteral == '.' || charAfterLiteral == '(' || charAfterLiteral == '[')
				{
					quoteIndex = literalEndIndex;
				}
				else
				{
					int equalsIndex = HelperFunctions2.LastIndexOf(statement, '=', quoteIndex);
					string literal = Tokens.GetNextToken(statement, equalsIndex, TokenOptions.None);
					int literalIndex = HelperFunctions2.IndexOf(statement, literal, equalsIndex);
					int literalTokenEndIndex = literalIndex + literal.Length;
					if (isEquality)
					{
						int operatorIndex = HelperFunctions2.LastIndexOf(statement, "==", quoteIndex);
						statement = statement.Substring(0, operatorIndex).TrimEnd() + ".equals(" + literal.Trim() + ")" + statement.Substring(literalTokenEndIndex);
						// Scanning resumes at the end of the moved literal, which now lies after
						// operatorIndex.
						quoteIndex = HelperFunctions2.IndexOf(statement, "\"", operatorIndex);
						quoteIndex = StringHelper.GetStringLiteralEnd(statement, quoteIndex);
					}
					else
					{
						int operatorIndex = HelperFunctions2.LastIndexOf(statement, "!=", quoteIndex);
						string leftOperand = Tokens.GetPreviousToken(statement, operatorIndex, TokenOptions.None).Trim();
						if (leftOperand.Length > 0)
						{
							statement = statement.Substring(0, operatorIndex).TrimEnd() + ".equals(" + literal.Trim() + ")" + statement.Substring(literalTokenEndIndex);
							int leftOperandIndex = HelperFunctions2.LastIndexOf(statement, leftOperand, operatorIndex);
							statement = statement.Insert(leftOperandIndex, " ! ");
							// operatorIndex moves past the three inserted characters before the
							// literal is searched again.
							operatorIndex += 3;
							StringHelper.Replace(ref statement, "  ! ", " ! ", false, false, true);
							quoteIndex = HelperFunctions2.IndexOf(statement, "\"", operatorIndex);
							quoteIndex = StringHelper.GetStringLiteralEnd(statement, quoteIndex);
						}
						else
						{
							quoteIndex = literalEndIndex;
						}
					}
				}
			}
			else
			{
				quoteIndex = literalEndIndex;
			}
		}
	}

	/// <summary>
	/// Replaces a foreach with a for loop over an explicit Iterator. The header declares the
	/// iterator and uses hasNext() as the condition with no update clause. The loop variable
	/// declaration takes next(), with a cast when no type arguments are given, because a raw
	/// Iterator returns Object. A simple collection identifier names the iterator, e.g. items gives
	/// itemsIterator, and anything else gives iterator. Braces are ensured around the body at
	/// lineIndex + 1, and the declaration is returned rather than inserted.
	/// </summary>
	internal static void ConvertForEachToIterator(string collection, string indent, string loopVariable, string loopVariableType, string typeArguments, List<string> lines, int lineIndex, out string loopHeader, out string loopVariableDeclaration)
	{
		string iteratorName;
		if (Identifiers.IsValidIdentifier(collection) && !collection.Contains("."))
		{
			iteratorName = collection + "Iterator";
		}
		else
		{
			iteratorName = "iterator";
		}
		loopHeader = indent + Keywords.For + " (java.util.Iterator" + typeArguments + " " + iteratorName + " = " + collection + ".iterator(); " + iteratorName + ".hasNext();)";
		Tokens.AddBracesToLoopBody(lines, lineIndex + 1, true);
		if (typeArguments.Length > 0)
		{
			loopVariableDeclaration = indent + Common.Indent + loopVariableType + " " + loopVariable + " = " + iteratorName + ".next();";
			return;
		}
		loopVariableDeclaration = indent + Common.Indent + loopVariableType + " " + loopVariable + " = (" + loopVariableType + ")(" + iteratorName + ".next());";
	}

	/// <summary>
	/// Emits a static initializer that calls System.loadLibrary at most once for each name in
	/// loadedLibraries. libraryName is inserted as it stands, so it must already be a Java string
	/// expression.
	/// </summary>
	internal static void AppendLoadLibrary(string indentSource, string libraryName, HashSet<string> loadedLibraries, StringBuilder result)
	{
		if (!loadedLibraries.Contains(libraryName))
		{
			loadedLibraries.Add(libraryName);
			string indent = StringHelper.LeadingWhitespace(indentSource);
			result.Append(StringHelper.NewLine + indent + Keywords.Static);
			result.Append(StringHelper.NewLine + indent + "{");
			result.Append(StringHelper.NewLine + indent + Common.Indent + "System.loadLibrary(" + libraryName + ");");
			result.Append(StringHelper.NewLine + indent + "}");
		}
	}

	/// <summary>
	/// Returns Java source for a type's default value. Numeric names and enums give 0; boolean,
	/// char and float give false, '\0' and 0F; BigDecimal and BigInteger give their zeros; dates
	/// give LocalDateTime.MIN or a Date at time 0, depending on UseJavaTime; structs give a new
	/// instance. Null covers strings, reference types, Nullable with type arguments and anything
	/// unrecognised. isReferenceType is consulted only for names the switch does not list, and
	/// before the date, Nullable, struct and enum checks.
	/// </summary>
	internal static string GetDefaultValue(string typeName, string typeArguments, bool isReferenceType)
	{
		if (TypeFinder.IsNumericTypeName(typeName))
		{
			return "0";
		}
		switch (typeName)
		{
			case "String":
				return "null";
			case "boolean":
				return "false";
			case "double":
				return "0";
			case "Object":
				return "null";
			case "java.math.BigDecimal":
				return "new java.math.BigDecimal(0)";
			case "java.math.BigInteger":
				return "java.math.BigInteger.ZERO";
			case "float":
				return "0F";
			case "char":
				return "'\\0'";
			default:
				if (isReferenceType)
				{
					return "null";
				}
				break;
		}
		if (ConversionSettings.UseJavaTime && typeName == "java.time.LocalDateTime")
		{
			return "java.time.LocalDateTime.MIN";
		}
		if (!ConversionSettings.UseJavaTime && typeName == "java.util.Date")
		{
			return "new java.util.Date(0)";
		}
		if (typeName == "Nullable" || typeName == "System.Nullable")
		{
			if (typeArguments.Length > 0)
			{
				return "null";
			}
		}
		if (StructTypes.IsStruct(typeName))
		{
			return "new " + typeName + typeArguments + "()";
		}
		if (ConverterState.IsEnumType(typeName))
		{
			return "0";
		}
		return "null";
	}

	/// <summary>
	/// Appends an empty public no-argument constructor at the indentation of indentSource, followed
	/// by a blank line.
	/// </summary>
	internal static void AppendDefaultConstructor(StringBuilder result, string indentSource, string className)
	{
		string indent = StringHelper.LeadingWhitespace(indentSource);
		result.Append(StringHelper.NewLine + indent + "public " + className + "()");
		result.Append(StringHelper.NewLine + indent + "{");
		result.Append(StringHelper.NewLine + indent + "}");
		result.Append(StringHelper.NewLine);
	}

	/// <summary>
	/// Counts each base name in nameCounts to keep names unique. The base is the type's last dotted
	/// segment, or Object when useTypeName is false; the first use has no suffix and later ones
	/// append the count. e.g. System.Int32 twice gives tempRef_Int32 and then tempRef_Int322.
	/// </summary>
	internal static string GetTempRefVariableName(string typeName, bool useTypeName, Dictionary<string, int> nameCounts)
	{
		string baseName;
		if (useTypeName)
		{
			int dotIndex = HelperFunctions2.LastIndexOf(typeName, '.');
			if (dotIndex > -1 && dotIndex < typeName.Length - 1)
			{
				baseName = typeName.Substring(dotIndex + 1);
			}
			else
			{
				baseName = typeName;
			}
		}
		else
		{
			baseName = "Object";
		}
		if (nameCounts.ContainsKey(baseName))
		{
			nameCounts[baseName] = nameCounts[baseName] + 1;
		}
		else
		{
			nameCounts.Add(baseName, 1);
		}
		return TempRefPrefix + baseName + (nameCounts[baseName] == 1 ? "" : nameCounts[baseName].ToString());
	}

	/// <summary>
	/// When the next non-space character at index is '[', the brackets become parentheses and
	/// '.charAt' is inserted at index, e.g. s[i] becomes s.charAt(i). Both brackets are swapped
	/// before the insert, so their indices are still valid.
	/// </summary>
	internal static void ConvertStringIndexerToCharAt(ref string statement, int index)
	{
		if (StringHelper.NextNonSpaceChar(statement, index) == '[')
		{
			int openBracketIndex = HelperFunctions2.IndexOf(statement, "[", index);
			int closeBracketIndex = Brackets.GetClosingIndex(statement, openBracketIndex, BracketType.Square);
			if (closeBracketIndex > -1)
			{
				StringHelper.ReplaceRange(ref statement, openBracketIndex, 1, "(");
				StringHelper.ReplaceRange(ref statement, closeBracketIndex, 1, ")");
				statement = statement.Insert(index, ".charAt");
			}
		}
	}

	/// <summary>
	/// Decides whether the target stands for an enum value rather than the enum type. It is false
	/// inside typeof(...), before forValue or valueOf, and before a member not followed by '(' or
	/// '[' unless that member is one of the listed value methods; otherwise it is true. e.g.
	/// 'Color.Red;' is false, while 'c.ToString()' is true.
	/// </summary>
	internal static bool IsEnumValueUsage(string statement, string target, int targetIndex)
	{
		if (HelperFunctions2.StringEndsWith(HelperFunctions2.RemoveWhitespace(statement.Substring(0, targetIndex)), "typeof("))
		{
			return false;
		}
		int afterTargetIndex = targetIndex + target.Length;
		if (afterTargetIndex + 1 < statement.Length && statement[afterTargetIndex] == '.')
		{
			string memberName = Identifiers.GetFirstWord(statement.Substring(afterTargetIndex + 1));
			if (memberName == "forValue" || memberName == "valueOf")
			{
				return false;
			}
			int afterMemberIndex = afterTargetIndex + 1 + memberName.Length;
			if (afterMemberIndex < statement.Length && statement[afterMemberIndex] != '(' && statement[afterMemberIndex] != '[' && memberName != "getValue" && memberName != "HasValue" && memberName != "CompareTo" && memberName != "compareTo" && memberName != "Equals" && memberName != "GetHashCode" && memberName != "GetType" && memberName != "GetTypeCode" && memberName != "ToString")
			{
				return false;
			}
		}
		return true;
	}

	/// <summary>
	/// Normalises the type name, then answers built-in indexers directly: StringBuilder gets a
	/// Chars indexer returning System.Char, and other built-in types get an Item indexer of unknown
	/// type. Otherwise user types, framework types and referenced library types are asked in that
	/// order; the first non-null list is returned, and null means no indexer is known.
	/// </summary>
	internal static List<IndexerInfo> GetIndexers(string typeName)
	{
		TypeNames.Normalize(ref typeName);
		if (Common.HasBuiltInIndexer(typeName))
		{
			List<IndexerInfo> builtInIndexers = new List<IndexerInfo>();
			if (typeName == "StringBuilder" || typeName == "System.Text.StringBuilder")
			{
				builtInIndexers.Add(new IndexerInfo("Chars", 1, 1, "System.Char", -1, false));
			}
			else
			{
				builtInIndexers.Add(new IndexerInfo("Item", 1, 1, "unknown", -1, false));
			}
			return builtInIndexers;
		}

		string genericPart = Tokens.GetGenericPart(typeName);
		List<IndexerInfo> indexers = UserTypes.GetIndexers(typeName, genericPart);
		if (indexers != null)
		{
			return indexers;
		}
		indexers = LibraryTypes.Framework.GetIndexers(typeName, genericPart);
		if (indexers != null)
		{
			return indexers;
		}
		indexers = LibraryTypes.Referenced.GetIndexers(typeName, genericPart);
		if (indexers != null)
		{
			return indexers;
		}
		return null;
	}

	// a member access on a primitive needs the wrapper class in Java
	internal static void WrapPrimitiveForMemberAccess(ref string statement, string target, bool isMethodCallResult, ref int targetIndex, ref int targetEndIndex, string typeName, string wrapperClassName, bool checkParenthesizedExpression, out bool replacedWithWrapperClass)
	{
		// Two forms are recognised: 'target.Member', including a call result followed by '.', and,
		// when checkParenthesizedExpression is set, '(target op literal).Member' where op is &, +,
		// - or |. In any other case memberName stays empty and the method returns unchanged.
		replacedWithWrapperClass = false;
		string memberName = "";
		int memberIndex = -1;
		int expressionIndex = -1;
		int expressionLength = -1;
		string expression = "";
		bool isParenthesizedExpression = false;

		if (targetEndIndex < statement.Length)
		{
			if (statement[targetEndIndex] == '.')
			{
				if (isMethodCallResult)
				{
					// For a call result, targetEndIndex sits just after the ')', so the member
					// name is read after the ')' and the '.'.
					if (statement[targetEndIndex - 1] == ')')
					{
						int closeParenIndex = targetEndIndex - 1;
						int openParenIndex = Brackets.GetOpeningIndex(statement, closeParenIndex, BracketType.Round);
						if (openParenIndex > -1)
						{
							memberName = Identifiers.GetLeadingIdentifier(statement.Substring(closeParenIndex + 2));
						}
					}
				}
				else
				{
					memberName = Identifiers.GetLeadingIdentifier(statement.Substring(targetIndex + target.Length + 1));
				}
				memberIndex = targetEndIndex + 1;
				expressionIndex = targetIndex;
				expressionLength = target.Length;
				expression = target;
			}
			else if (checkParenthesizedExpression && targetIndex > 0 && StringHelper.PreviousNonSpaceChar(statement, targetIndex - 1) == '(')
			{
				int openParenIndex = HelperFunctions2.LastIndexOf(statement, '(', targetIndex - 1);
				int closeParenIndex = Brackets.GetClosingIndex(statement, openParenIndex, BracketType.Round);
				if (closeParenIndex > -1 && closeParenIndex < statement.Length - 1 && statement[closeParenIndex + 1] == '.')
				{
					char operatorChar = StringHelper.NextNonSpaceChar(statement, targetEndIndex);
					if (operatorChar == '&' || operatorChar == '+' || operatorChar == '-' || operatorChar == '|')
					{
						int operatorIndex = HelperFunctions2.IndexOf(statement, operatorChar, targetEndIndex);
						string otherOperand = statement.Substring(operatorIndex + 1, closeParenIndex - operatorIndex - 1).Trim();
						if (Literals.IsNumericLiteral(otherOperand))
						{
							memberName = Identifiers.GetLeadingIdentifier(statement.Substring(closeParenIndex + 2));
							memberIndex = closeParenIndex + 2;
							expressionIndex = openParenIndex;
							expressionLength = 1 + closeParenIndex - openParenIndex;
							expression = statement.Substring(openParenIndex, expressionLength);
							isParenthesizedExpression = true;
						}
					}
				}
			}
		}

		if (memberName.Length == 0)
		{
			return;
		}

		// Instance members wrap the operand in a new wrapper object, while static members replace
		// the operand with the wrapper class name. A parenthesised expression never gets the
		// static replacement.
		bool isInstanceMember = WrapperMembers.IsInstanceMember(memberName);
		bool isStaticMember = !isInstanceMember && WrapperMembers.IsStaticMember(memberName, typeName);

		// With a format string among fewer than three arguments, ToString is left as is; with no
		// arguments, 'x.ToString()' becomes 'String.valueOf(x)' and the indices follow x.
		if (isInstanceMember && memberName == "ToString")
		{
			int openParenIndex = HelperFunctions2.IndexOf(statement, '(', memberIndex);
			string arguments = Brackets.GetContents(statement, openParenIndex, BracketType.Round).Trim();
			if (arguments.Length > 0)
			{
				string[] argumentList = StringHelper.SplitIgnoringNesting(arguments, ',');
				if (argumentList.Length < 3 && WrapperMembers.IsFormatString(argumentList[0].Trim()))
				{
					return;
				}
			}
			else
			{
				int afterMemberIndex = memberIndex + memberName.Length;
				if (HelperFunctions2.StringStartsWith(statement.Substring(afterMemberIndex), "()"))
				{
					int closeParenIndex = HelperFunctions2.IndexOf(statement, ')', afterMemberIndex);
					StringHelper.ReplaceRange(ref statement, targetIndex, 1 + closeParenIndex - targetIndex, "String.valueOf(" + target + ")");
					targetIndex = StringHelper.IndexOfWord(statement, target, targetIndex, false, true);
					targetEndIndex = targetIndex + target.Length;
					return;
				}
			}
		}

		if (isInstanceMember)
		{
			int insertedLength;
			// An expression that is already parenthesised becomes the constructor's argument list,
			// e.g. '(n + 1).X' becomes '(new Integer(n + 1)).X', while 'n.X' becomes '(new
			// Integer(n)).X'. The target indices shift by the characters inserted before the
			// target.
			if (HelperFunctions2.StringStartsWith(expression, '(') && Brackets.GetClosingIndex(expression, 0, BracketType.Round) == expression.Length - 1)
			{
				StringHelper.ReplaceRange(ref statement, expressionIndex, expressionLength, "(new " + wrapperClassName + expression + ")");
				insertedLength = "(new ".Length + wrapperClassName.Length;
			}
			else
			{
				StringHelper.ReplaceRange(ref statement, expressionIndex, expressionLength, "(new " + wrapperClassName + "(" + expression + "))");
				insertedLength = "(new ".Length + wrapperClassName.Length + "(".Length;
			}
			targetIndex = targetIndex + insertedLength;
			targetEndIndex = targetEndIndex + insertedLength;
			return;
		}

		if (isStaticMember && !isParenthesizedExpression)
		{
			// replacedWithWrapperClass tells the caller that the operand text was replaced by the
			// class name.
			StringHelper.ReplaceRange(ref statement, expressionIndex, expressionLength, wrapperClassName);
			replacedWithWrapperClass = true;
		}
	}

	/// <summary>
	/// A statement ending in 'method(0)' gets that 0 replaced by the enum's forValue(0), because a
	/// Java enum parameter does not accept an int. The statement is cut at the last '0' and
	/// rebuilt, with ';' added back outside VB, e.g. 'f(0);' becomes 'f(Color.forValue(0));'.
	/// </summary>
	internal static void ConvertEnumZeroArgument(ref string statement, string methodName, string enumTypeName)
	{
		if (HelperFunctions2.StringEndsWith(HelperFunctions2.RemoveWhitespace(statement.TrimEnd(';')), methodName + "(0)") && enumTypeName.Length > 0)
		{
			int zeroIndex = HelperFunctions2.LastIndexOf(statement, '0');
			statement = statement.Substring(0, zeroIndex) + enumTypeName + ".forValue(0))";
			if (ConverterState.SourceLanguage != SourceLanguages.VBCode)
			{
				statement = statement + ";";
			}
		}
	}

	/// <summary>
	/// 'target = 0' at the end of a statement gets forValue(0) as its right side, e.g. 'c = 0;'
	/// becomes 'c = Color.forValue(0);'. Any other statement goes to the bitwise conversion.
	/// </summary>
	internal static void ConvertEnumZeroAssignment(ref string statement, string target, string enumTypeName, int targetIndex, int targetEndIndex)
	{
		if (HelperFunctions2.StringEndsWith(HelperFunctions2.RemoveWhitespace(statement.TrimEnd(';')), target + "=0") && enumTypeName.Length > 0)
		{
			int equalsIndex = HelperFunctions2.LastIndexOf(statement, '=');
			statement = statement.Substring(0, equalsIndex + 1) + " " + enumTypeName + ".forValue(0)";
			if (ConverterState.SourceLanguage != SourceLanguages.VBCode)
			{
				statement = statement + ";";
			}
			return;
		}
		AddGetValueCallsForEnumBitwiseOperations(ref statement, target, enumTypeName, targetIndex, targetEndIndex);
	}

	// Java enums support no bitwise operators, so the int values are combined instead
	private static void AddGetValueCallsForEnumBitwiseOperations(ref string statement, string target, string enumTypeName, int targetIndex, int targetEndIndex)
	{
		// converted records whether any operand got '.getValue()'. expressionStart and
		// expressionEnd bound the rewritten expression, end inclusive, for the wrapping and
		// comparison steps at the end.
		bool converted = false;
		int expressionStart = -1;
		int expressionEnd = -1;

		if (targetEndIndex < statement.Length)
		{
			char operatorChar = StringHelper.NextNonSpaceChar(statement, targetEndIndex);
			// When ExpandCompoundAssignment reports a change for '|' or '&', operatorChar becomes
			// '=' and the statement takes the plain assignment path.
			if (operatorChar == '|')
			{
				if (Tokens.ExpandCompoundAssignment(ref statement, target, "|", targetEndIndex))
				{
					operatorChar = '=';
				}
			}
			else if (operatorChar == '&' && Tokens.ExpandCompoundAssignment(ref statement, target, "&", targetEndIndex))
			{
				operatorChar = '=';
			}

			int searchIndex = targetEndIndex;
			bool targetIsAssigned = false;
			// After '=', or after '==' or '!=' followed by '(', the first right-side operand is
			// checked. If '|' or '&' follows it, it gets '.getValue()' and the chain loop starts
			// after it, and targetIsAssigned marks the target as the assigned or compared side
			// rather than an operand.
			if (operatorChar == '=' || operatorChar == '!')
			{
				int operatorIndex = HelperFunctions2.IndexOf(statement, operatorChar, searchIndex);
				int rightSideIndex = -1;
				if (operatorChar == '=')
				{
					if (statement[operatorIndex + 1] == '=' && operatorIndex + 2 < statement.Length && StringHelper.NextNonSpaceChar(statement, operatorIndex + 2) == '(')
					{
						rightSideIndex = HelperFunctions2.IndexOf(statement, '(', operatorIndex + 2);
					}
					else
					{
						rightSideIndex = operatorIndex + 1;
					}
				}
				else if (operatorChar == '!' && statement[operatorIndex + 1] == '=' && operatorIndex + 2 < statement.Length && StringHelper.NextNonSpaceChar(statement, operatorIndex + 2) == '(')
				{
					rightSideIndex = HelperFunctions2.IndexOf(statement, '(', operatorIndex + 2);
				}

				if (rightSideIndex > -1)
				{
					string firstOperand = Tokens.GetNextToken(statement, rightSideIndex, TokenOptions.None).Trim();
					// Numeric literals already are int values, so they get no call and end the
					// chain.
					if (firstOperand.Length > 0 && !Literals.IsNumericLiteral(firstOperand))
					{
						int firstOperandIndex = HelperFunctions2.IndexOf(statement, firstOperand, rightSideIndex);
						int firstOperandEndIndex = firstOperandIndex + firstOperand.Length;
						if (firstOperandEndIndex < statement.Length)
						{
							char nextOperatorChar = StringHelper.NextNonSpaceChar(statement, firstOperandEndIndex);
							if (nextOperatorChar == '|' || nextOperatorChar == '&')
							{
								operatorChar = nextOperatorChar;
								targetIsAssigned = true;
								statement = statement.Insert(firstOperandEndIndex, ".getValue()");
								expressionStart = firstOperandIndex;
								expressionEnd = firstOperandEndIndex - 1 + ".getValue()".Length;
								searchIndex = expressionEnd + 1;
							}
						}
					}
				}
			}

			// Each further '|' or '&' operand, but not '||' or '&&', gets '.getValue()'. e.g. 'A |
			// B | C' with target A becomes 'A.getValue() | B.getValue() | C.getValue()' once the
			// target is handled below.
			while (operatorChar == '|' && !HelperFunctions2.StringStartsWith(statement.Substring(searchIndex).TrimStart(), "||") || operatorChar == '&' && !HelperFunctions2.StringStartsWith(statement.Substring(searchIndex).TrimStart(), "&&"))
			{
				int operatorIndex = HelperFunctions2.IndexOf(statement, operatorChar, searchIndex);
				string operand = Tokens.GetNextToken(statement.Substring(operatorIndex + 1), -1, TokenOptions.None).Trim();
				if (operand.Length <= 0 || Literals.IsNumericLiteral(operand))
				{
					break;
				}
				int operandIndex = HelperFunctions2.IndexOf(statement, operand, operatorIndex);
				int operandEndIndex = operandIndex + operand.Length;
				statement = statement.Insert(operandEndIndex, ".getValue()");
				converted = true;
				expressionEnd = operandEndIndex - 1 + ".getValue()".Length;
				searchIndex = expressionEnd + 1;
				// The chain ends when the scan reaches the statement's last character.
				if (searchIndex >= statement.Length - 1)
				{
					break;
				}
				operatorChar = StringHelper.NextNonSpaceChar(statement, searchIndex);
			}

			if (converted && !targetIsAssigned)
			{
				// The target's own call is inserted last, so offsets found after it were not
				// disturbed. expressionEnd grows by the inserted length because the insertion lies
				// before it.
				statement = statement.Insert(targetEndIndex, ".getValue()");
				expressionStart = targetIndex;
				expressionEnd += ".getValue()".Length;
			}
		}

		// Target as the right operand: in 'A | target' with a non-literal left operand, both get
		// '.getValue()'. The target's insertion comes first because it lies after the left
		// operand, so the left operand's index stays valid.
		if (!converted && targetIndex > 1)
		{
			// A target followed directly by '.' is a member access and is not treated as an
			// operand.
			if (targetEndIndex >= statement.Length || statement[targetEndIndex] != '.')
			{
				char previousChar = StringHelper.PreviousNonSpaceChar(statement, targetIndex - 1);
				if (previousChar == '|' && !HelperFunctions2.StringEndsWith(statement.Substring(0, targetIndex).TrimEnd(), "||") || previousChar == '&' && !HelperFunctions2.StringEndsWith(statement.Substring(0, targetIndex).TrimEnd(), "&&"))
				{
					int operatorIndex = HelperFunctions2.LastIndexOf(statement, previousChar, targetIndex);
					string leftOperand = Tokens.GetPreviousToken(statement, operatorIndex, TokenOptions.None).Trim();
					if (leftOperand.Length > 0 && !Literals.IsNumericLiteral(leftOperand))
					{
						int leftOperandIndex = HelperFunctions2.LastIndexOf(statement, leftOperand, operatorIndex);
						statement = statement.Insert(targetEndIndex, ".getValue()");
						int leftOperandEndIndex = leftOperandIndex + leftOperand.Length;
						statement = statement.Insert(leftOperandEndIndex, ".getValue()");
						converted = true;
						expressionStart = leftOperandIndex;
						expressionEnd = targetEndIndex - 1 + 2 * ".getValue()".Length;
					}
				}
			}
		}

		if (converted)
		{
			// A parenthesised result widens the expression to its enclosing parentheses. If that
			// group is compared with '==' or '!=', the other side gets '.getValue()' unless it
			// already ends with it, and the method returns.
			bool isParenthesized = StringHelper.PreviousNonSpaceChar(statement, expressionStart - 1) == '(';
			if (isParenthesized)
			{
				expressionStart = HelperFunctions2.LastIndexOf(statement, '(', expressionStart - 1);
				expressionEnd = Brackets.GetClosingIndex(statement, expressionStart, BracketType.Round);
				if (StringHelper.PreviousNonSpaceChar(statement, expressionStart - 1) == '=')
				{
					int equalsIndex = HelperFunctions2.LastIndexOf(statement, '=', expressionStart);
					// The character before '=' separates '==' and '!=' from assignment, and the
					// last non-space character before the operator marks the end of the left
					// comparison operand.
					if (statement[equalsIndex - 1] == '=' || statement[equalsIndex - 1] == '!')
					{
						char charBeforeComparison = StringHelper.PreviousNonSpaceChar(statement, equalsIndex - 2);
						int charBeforeComparisonIndex = HelperFunctions2.LastIndexOf(statement, charBeforeComparison, equalsIndex - 2);
						if (!HelperFunctions2.StringEndsWith(statement.Substring(0, charBeforeComparisonIndex + 1), ".getValue()"))
						{
							statement = statement.Insert(charBeforeComparisonIndex + 1, ".getValue()");
						}
						return;
					}
				}
				if (expressionEnd < statement.Length - 1)
				{
					char charAfterExpression = StringHelper.NextNonSpaceChar(statement, expressionEnd + 1);
					if (charAfterExpression == '=' || charAfterExpression == '!')
					{
						int comparisonIndex = HelperFunctions2.IndexOf(statement, charAfterExpression, expressionEnd + 1);
						if (statement[comparisonIndex + 1] == '=')
						{
							string comparedOperand = Tokens.GetNextToken(statement, comparisonIndex + 1, TokenOptions.None).Trim();
							if (comparedOperand.Length > 0 && !Literals.IsNumericLiteral(comparedOperand))
							{
								int comparedOperandIndex = HelperFunctions2.IndexOf(statement, comparedOperand, comparisonIndex + 1);
								int comparedOperandEndIndex = comparedOperandIndex + comparedOperand.Length;
								if (!HelperFunctions2.StringEndsWith(statement.Substring(0, comparedOperandEndIndex), ".getValue()"))
								{
									statement = statement.Insert(comparedOperandEndIndex, ".getValue()");
								}
								return;
							}
						}
					}
				}
			}

			// an assigned combination is turned back into the enum type
			if (StringHelper.PreviousNonSpaceChar(statement, expressionStart - 1) == '=')
			{
				// Only an expression that runs to the end of the statement, with its '=' outside
				// parentheses, is converted back. A parenthesised expression just gets the enum
				// name and '.forValue' in front; other expressions also get parentheses added.
				if (expressionEnd == statement.TrimEnd(';').Length - 1)
				{
					int equalsIndex = HelperFunctions2.LastIndexOf(statement, '=', expressionStart);
					if (!Brackets.IsWithin(statement, equalsIndex, BracketType.Round))
					{
						if (isParenthesized)
						{
							statement = statement.Insert(expressionStart, enumTypeName + ".forValue");
							return;
						}
						statement = statement.Insert(expressionEnd, ")");
						statement = statement.Insert(expressionStart, enumTypeName + ".forValue(");
					}
				}
			}
		}
	}

	/// <summary>
	/// When the setting is on and the first 'new Type&lt;Args&gt;' after '=' repeats the
	/// typeArguments text exactly, the arguments are removed and '&lt;&gt;' is left, e.g.
	/// 'List&lt;String&gt; x = new ArrayList&lt;String&gt;();' becomes '... new
	/// ArrayList&lt;&gt;();'. The text must match exactly, so different spacing leaves the
	/// statement unchanged.
	/// </summary>
	internal static void UseDiamondOperator(ref string statement, string typeArguments)
	{
		if (OutputSettings.UseDiamondOperator && typeArguments.Length > 0)
		{
			int equalsIndex = HelperFunctions2.IndexOf(statement, '=');
			if (equalsIndex > -1 && HelperFunctions2.StringStartsWith(statement.Substring(equalsIndex + 1).TrimStart(), Keywords.New + " "))
			{
				int newIndex = HelperFunctions2.IndexOf(statement, Keywords.New, equalsIndex + 1);
				int afterNewIndex = newIndex + Keywords.New.Length;
				string createdType = Identifiers.GetFirstWord(statement.Substring(afterNewIndex));
				if (createdType.Length > 0)
				{
					int createdTypeIndex = HelperFunctions2.IndexOf(statement, createdType, afterNewIndex);
					int createdTypeEndIndex = createdTypeIndex + createdType.Length;
					if (createdTypeEndIndex < statement.Length && StringHelper.NextNonSpaceChar(statement, createdTypeEndIndex) == '<')
					{
						int openAngleIndex = HelperFunctions2.IndexOf(statement, '<', createdTypeEndIndex);
						int closeAngleIndex = Brackets.GetClosingAngleIndex(statement, openAngleIndex);
						if (closeAngleIndex > -1)
						{
							string createdTypeArguments = statement.Substring(openAngleIndex, 1 + closeAngleIndex - openAngleIndex);
							if (createdTypeArguments == typeArguments)
							{
								statement = statement.Remove(openAngleIndex + 1, closeAngleIndex - openAngleIndex - 1);
							}
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// True only for the listed package-qualified names. The '.' and 'java.' checks skip the switch
	/// for simple names, so 'List' alone gives false.
	/// </summary>
	internal static bool IsJavaCollectionInterface(string typeName)
	{
		if (HelperFunctions2.IndexOf(typeName, '.') > -1 && HelperFunctions2.IndexOf(typeName, "java.") > -1)
		{
			switch (typeName)
			{
				case "java.util.Map":
				case "java.util.Collection":
				case "java.util.List":
				case "java.util.Set":
				case "java.util.Comparator":
				case "java.lang.Comparable":
					return true;
				default:
					return false;
			}
		}
		return false;
	}

	/// <summary>
	/// Outside import lines, removes 'java.util.' before a capitalised name and returns whether
	/// anything was removed, e.g. java.util.List&lt;String&gt; becomes List&lt;String&gt;. A
	/// lower-case continuation such as java.util.concurrent is kept.
	/// </summary>
	internal static bool RemoveJavaUtilQualifiers(ref string statement)
	{
		if (!HelperFunctions2.StringStartsWith(statement.TrimStart(), "import "))
		{
			bool removed = false;
			int qualifierIndex = -1;
			while ((qualifierIndex = StringHelper.IndexOfWord(statement, "java.util.", qualifierIndex + 1, false, true)) > -1)
			{
				int typeIndex = qualifierIndex + "java.util.".Length;
				if (typeIndex < statement.Length && char.IsUpper(statement[typeIndex]))
				{
					StringHelper.ReplaceRange(ref statement, qualifierIndex, "java.util.".Length, "");
					removed = true;
				}
			}
			if (removed)
			{
				return true;
			}
		}
		return false;
	}
}
