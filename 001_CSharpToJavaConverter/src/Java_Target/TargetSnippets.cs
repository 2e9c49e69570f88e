/*
 * Rewrites converted C# or VB code into Java form, mostly one line at a time: most methods take
 * the line by ref and change operators, casts, unsigned types, enums, literals and generic syntax
 * in place. Several of them also update start and end indices, so the caller's position stays on
 * the variable it is working on. Shared state is small: AddPackageName fills packageNames,
 * ApplyPackageNameSettings reads it and Reset empties it, while the operator and type tables are
 * built once in the static constructor. Other methods build whole members, such as enum helpers,
 * foreach loops and default constructors, and SplitIntoFiles writes the finished text as one file
 * per type through OutputFiles. Many steps check SourceSettings, TargetSettings or
 * JavaTargetCommonOptions first and do nothing when those rule them out.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace Java_Target
{
	internal static class TargetSnippets
	{
		/// <summary>
		/// Prefix of every name GetTempRefName returns; the rest is the base name and, from the
		/// second use of that base on, a counter.
		/// </summary>
		internal const string TempRefPrefix = "tempRef_";
		/// <summary>
		/// Base name of the catch variables ConvertRethrows makes up. The first unnamed catch in a
		/// block gets it bare, and later ones get the running count appended, as e2, e3.
		/// </summary>
		internal const string DefaultCatchVariable = "e";
		internal const string PrivatePrefix = "tempPrivatePrefix";

		/// <summary>
		/// Known package names, kept longest first by AddPackageName, so ApplyPackageNameSettings
		/// tries a longer name before any shorter one that could match inside it. Reset clears it.
		/// </summary>
		private static List<string> packageNames;
		/// <summary>
		/// The two operator lists are separate instances holding the same five mappings, to add,
		/// multiply, divide, subtract and negate. ConvertOperatorUsage walks such a list to turn
		/// operator expressions into method calls.
		/// </summary>
		internal static List<OperatorMethod> bigDecimalOperators;
		internal static List<OperatorMethod> bigIntegerOperators;
		/// <summary>
		/// Type keywords that ConvertPrimitiveTypeArguments looks for between angle brackets; each
		/// one maps to its boxed name through GetWrapperTypeName(string).
		/// </summary>
		private static readonly List<string> primitiveTypeNames;
		/// <summary>
		/// Maps cast text to an unsigned kind for MaskUnsignedCasts. A (ulong) cast has no entry,
		/// which matches GetUnsignedMask giving no mask for the unsigned long kind.
		/// </summary>
		private static readonly Dictionary<string, UnsignedKind> unsignedCasts;

		/// <summary>
		/// Runs once per process, so these tables live for the whole run; only packageNames is
		/// emptied again, by Reset.
		/// </summary>
		static TargetSnippets()
		{
			packageNames = new List<string>();
			primitiveTypeNames = new List<string>() { "int", "uint", "boolean", "double", "long", "ulong", "short", "ushort", "float", "char", "byte", "sbyte" };
			unsignedCasts = new Dictionary<string, UnsignedKind>() { { "(byte)", UnsignedKind.UnsignedByte }, { "(ushort)", UnsignedKind.UnsignedShort }, { "(uint)", UnsignedKind.UnsignedInt } };
			bigDecimalOperators = new List<OperatorMethod>() { new OperatorMethod(OverloadableOperator.OpAddition, "add", false), new OperatorMethod(OverloadableOperator.OpMultiply, "multiply", false), new OperatorMethod(OverloadableOperator.OpDivision, "divide", false), new OperatorMethod(OverloadableOperator.OpSubtraction, "subtract", false), new OperatorMethod(OverloadableOperator.OpUnaryNegation, "negate", false) };
			bigIntegerOperators = new List<OperatorMethod>() { new OperatorMethod(OverloadableOperator.OpAddition, "add", false), new OperatorMethod(OverloadableOperator.OpMultiply, "multiply", false), new OperatorMethod(OverloadableOperator.OpDivision, "divide", false), new OperatorMethod(OverloadableOperator.OpSubtraction, "subtract", false), new OperatorMethod(OverloadableOperator.OpUnaryNegation, "negate", false) };
		}

		/// <summary>
		/// Stops package names gathered for one conversion from being rewritten by
		/// ApplyPackageNameSettings in the next one; the operator and type tables are left as
		/// built.
		/// </summary>
		internal static void Reset()
		{
			packageNames.Clear();
		}

		/// <summary>
		/// Only records a conversion note naming the identifier when it is a Java keyword; the name
		/// itself is not changed here.
		/// </summary>
		internal static void CheckForKeywordName(string name)
		{
			if (JavaKeywords.IsKeyword(name))
			{
				ConversionNotes.Add(ConversionIssue.KeywordSoChangeName, name);
			}
		}

		/// <summary>
		/// Adds at most one UnsignedTypes note per call. The first group of names returns as soon
		/// as one is found, and the second group, with the System and UInt spellings, is checked
		/// only when none of the first matched. Nothing is noted for .NET output.
		/// </summary>
		internal static void CheckForUnsignedTypes(string code)
		{
			if (TargetSettings.IsDotNetOutput)
			{
				return;
			}
			if (StringHelper.IndexOfWord(code, "byte", 0, false, true) > -1 || StringHelper.IndexOfWord(code, "uint", 0, false, true) > -1 || StringHelper.IndexOfWord(code, "ushort", 0, false, true) > -1 || StringHelper.IndexOfWord(code, "ulong", 0, false, true) > -1 || StringHelper.IndexOfWord(code, "Byte", 0, false, true) > -1 || StringHelper.IndexOfWord(code, "UInteger", 0, false, true) > -1 || StringHelper.IndexOfWord(code, "UShort", 0, false, true) > -1 || StringHelper.IndexOfWord(code, "ULong", 0, false, true) > -1)
			{
				ConversionNotes.Add(ConversionIssue.UnsignedTypes);
				return;
			}
			if (StringHelper.IndexOfWord(code, "System.Byte", 0, false, true) > -1 || StringHelper.IndexOfWord(code, "System.UInt32", 0, false, true) > -1 || StringHelper.IndexOfWord(code, "System.UInt16", 0, false, true) > -1 || StringHelper.IndexOfWord(code, "System.UInt64", 0, false, true) > -1 || StringHelper.IndexOfWord(code, "UInt32", 0, false, true) > -1 || StringHelper.IndexOfWord(code, "UInt16", 0, false, true) > -1 || StringHelper.IndexOfWord(code, "UInt64", 0, false, true) > -1)
			{
				ConversionNotes.Add(ConversionIssue.UnsignedTypes);
			}
		}

		/// <summary>
		/// Turns '&gt;&gt;' into Java's zero-filling '&gt;&gt;&gt;' when the left operand's type is
		/// byte or one of the unsigned types, so 'b &gt;&gt; 2' with b a byte becomes 'b
		/// &gt;&gt;&gt; 2'. Every other shift stays as it is and gets a note that it was not
		/// replaced.
		/// </summary>
		internal static void ConvertRightShift(ref string code)
		{
			int index = -1;
			while ((index = StringHelper.IndexOfCode(code, ">>", index + 1, false, true)) > -1)
			{
				// A '>>' that has a matching '<' closes nested type arguments, as in
				// List<List<int>>, and is not a shift, so it is skipped without any note.
				if (BracketMatcher.FindOpeningAngle(code, index + 1) <= -1)
				{
					string operand = ExpressionHelper.GetPrecedingOperand(code, index, OperandScanOptions.None).Trim();
					NativeType type = TypeHelper.GetExpressionType(operand);
					if (type == NativeType.Byte || type == NativeType.UnsignedShort || type == NativeType.UnsignedInt || type == NativeType.UnsignedLong)
					{
						// Inserting at the operator's start makes '>>>'. index then moves one
						// place, so the next search starts past the new character; without that it
						// would find the tail '>>' of the same operator and insert again.
						code = code.Insert(index, ">");
						index++;
						ConversionNotes.Add(ConversionIssue.RightShiftReplaced);
					}
					else
					{
						ConversionNotes.Add(ConversionIssue.RightShiftNotReplaced);
					}
				}
			}
		}

		/// <summary>
		/// Works out which operator a declaration line overloads by looking for the keyword, a
		/// space and a symbol. The checks run in a fixed order so that a longer symbol wins over a
		/// shorter one that starts the same way.
		/// </summary>
		internal static OverloadableOperator GetOverloadedOperator(string code)
		{
			// For VB the VB spelling of the keyword is first replaced by the form used in the
			// checks. The change is made on the parameter's own copy of the string, so the
			// caller's text is untouched.
			if (SourceSettings.Language == SourceLanguage.VBCode)
			{
				StringHelper.ReplaceWord(ref code, StringHelper.ToVbCase(Keywords.Operator), Keywords.Operator, false, false, true);
				if (code.Contains(Keywords.Operator + " Not"))
					return OverloadableOperator.OpLogicalNot;
				if (code.Contains(Keywords.Operator + " And"))
					return OverloadableOperator.OpBitwiseAnd;
				if (code.Contains(Keywords.Operator + " Or"))
					return OverloadableOperator.OpBitwiseOr;
				if (code.Contains(Keywords.Operator + " Xor"))
					return OverloadableOperator.OpExclusiveOr;
				if (code.Contains(Keywords.Operator + " <>"))
					return OverloadableOperator.OpInequality;
				// Either '=' or '==' gives OpEquality, and Mod or '%' gives OpModulus.
				if (code.Contains(Keywords.Operator + " =") || code.Contains(Keywords.Operator + " =="))
					return OverloadableOperator.OpEquality;
				if (code.Contains(Keywords.Operator + " Mod") || code.Contains(Keywords.Operator + " %"))
					return OverloadableOperator.OpModulus;
			}
			else
			{
				// In C-style source '!=' is tested before '!', so an inequality is not read as a
				// logical not. '++' and '--' are tested here, ahead of the '+' and '-' checks
				// further down.
				if (code.Contains(Keywords.Operator + " =="))
					return OverloadableOperator.OpEquality;
				if (code.Contains(Keywords.Operator + " !="))
					return OverloadableOperator.OpInequality;
				if (code.Contains(Keywords.Operator + " !"))
					return OverloadableOperator.OpLogicalNot;
				if (code.Contains(Keywords.Operator + " ~"))
					return OverloadableOperator.OpOnesComplement;
				if (code.Contains(Keywords.Operator + " ++"))
					return OverloadableOperator.OpIncrement;
				if (code.Contains(Keywords.Operator + " --"))
					return OverloadableOperator.OpDecrement;
				if (code.Contains(Keywords.Operator + " %"))
					return OverloadableOperator.OpModulus;
				if (code.Contains(Keywords.Operator + " &"))
					return OverloadableOperator.OpBitwiseAnd;
				if (code.Contains(Keywords.Operator + " |"))
					return OverloadableOperator.OpBitwiseOr;
				if (code.Contains(Keywords.Operator + " ^"))
					return OverloadableOperator.OpExclusiveOr;
			}
			// These checks are shared by both languages. '<<' and '<=' come before '<', and '>>'
			// and '>=' before '>', for the same longest-match reason.
			if (code.Contains(Keywords.Operator + " /"))
				return OverloadableOperator.OpDivision;
			if (code.Contains(Keywords.Operator + " <<"))
				return OverloadableOperator.OpLeftShift;
			if (code.Contains(Keywords.Operator + " <="))
				return OverloadableOperator.OpLessThanOrEqual;
			if (code.Contains(Keywords.Operator + " <"))
				return OverloadableOperator.OpLessThan;
			if (code.Contains(Keywords.Operator + " >>"))
				return OverloadableOperator.OpRightShift;
			if (code.Contains(Keywords.Operator + " >="))
				return OverloadableOperator.OpGreaterThanOrEqual;
			if (code.Contains(Keywords.Operator + " >"))
				return OverloadableOperator.OpGreaterThan;

			// '*', '+' and '-' are told apart by the round-bracket parameter list after the
			// symbol. '*' needs exactly two top-level parameters, and an empty list for any of the
			// three falls through to the next check.
			int multiplyIndex = StringSearch.IndexOfOrdinal(code, Keywords.Operator + " *");
			if (multiplyIndex > -1)
			{
				int open = StringSearch.IndexOfChar(code, '(', multiplyIndex);
				string parameters = BracketMatcher.GetContents(code, open, BracketType.Round).Trim();
				if (parameters.Length != 0 && StringHelper.SplitTopLevel(parameters, ',').Length == 2)
					return OverloadableOperator.OpMultiply;
			}

			// One parameter means unary and two mean binary, so 'operator +(Money a)' gives
			// OpUnaryPlus and 'operator -(Money a, Money b)' gives OpSubtraction.
			int plusIndex = StringSearch.IndexOfOrdinal(code, Keywords.Operator + " +");
			if (plusIndex > -1)
			{
				int open = StringSearch.IndexOfChar(code, '(', plusIndex);
				string parameters = BracketMatcher.GetContents(code, open, BracketType.Round);
				if (parameters.Length != 0)
				{
					string[] parts = StringHelper.SplitTopLevel(parameters, ',');
					if (parts.Length == 1)
						return OverloadableOperator.OpUnaryPlus;
					if (parts.Length == 2)
						return OverloadableOperator.OpAddition;
				}
			}

			int minusIndex = StringSearch.IndexOfOrdinal(code, Keywords.Operator + " -");
			if (minusIndex > -1)
			{
				int open = StringSearch.IndexOfChar(code, '(', minusIndex);
				string parameters = BracketMatcher.GetContents(code, open, BracketType.Round);
				if (parameters.Length != 0)
				{
					string[] parts = StringHelper.SplitTopLevel(parameters, ',');
					if (parts.Length == 1)
						return OverloadableOperator.OpUnaryNegation;
					if (parts.Length == 2)
						return OverloadableOperator.OpSubtraction;
				}
			}
			// Reached when no symbol matched, or when a '*', '+' or '-' declaration has an
			// unexpected parameter count. ConvertOperatorMethodName treats this value as a line to
			// leave alone.
			return OverloadableOperator.OpNotConverted;
		}

		/// <summary>
		/// Both properties return the shared list instances themselves, not copies, so a change
		/// made through either one is seen by every later caller.
		/// </summary>
		internal static List<OperatorMethod> BigDecimalOperators
		{
			get
			{
				return bigDecimalOperators;
			}
		}

		internal static List<OperatorMethod> BigIntegerOperators
		{
			get
			{
				return bigIntegerOperators;
			}
		}

		/// <summary>
		/// Rewrites operator expressions on one variable of a type whose operators are methods,
		/// using the given mappings. With an instance mapping of '+' to add, 'a + b' becomes
		/// 'a.add(b)'; with a static mapping it becomes 'Owner.add(a, b)'. code, start and end are
		/// updated in place so that start and end keep pointing at the variable. lines and
		/// lineIndex are used only for postfix '++' and '--', which may need an extra statement.
		/// </summary>
		internal static void ConvertOperatorUsage(ref string code, string variableName, string ownerType, List<OperatorMethod> operatorMethods, List<string> lines, ref int lineIndex, ref int start, ref int end)
		{
			// A variable alone in round brackets, as in '(a) + b', loses the brackets first, so
			// the operator checks see the operator right after it. Brackets that follow a letter,
			// digit, '_', '>', ')' or ']' are taken as part of a call and are kept.
			if (StringHelper.PreviousNonSpaceChar(code, start - 1) == '(' && StringHelper.NextNonSpaceChar(code, end) == ')')
			{
				int open = StringSearch.LastIndexOfChar(code, '(', start - 1);
				bool isCall = false;
				if (open - 1 > -1)
				{
					char beforeOpen = StringHelper.PreviousNonSpaceChar(code, open - 1);
					if (Identifiers.IsLetter(beforeOpen) || beforeOpen == '_' || char.IsDigit(beforeOpen) || beforeOpen == '>' || beforeOpen == ')' || beforeOpen == ']')
					{
						isCall = true;
					}
				}
				// The brackets go only when the ')' after the variable is the match of the '('.
				// The closing one is removed first so the opening index stays valid, and start and
				// end move back by the one character removed before them.
				if (!isCall)
				{
					int close = StringSearch.IndexOfChar(code, ')', end);
					if (close == BracketMatcher.FindClosing(code, open, BracketType.Round))
					{
						code = code.Remove(close, 1);
						code = code.Remove(open, 1);
						start = start - 1;
						end = end - 1;
					}
				}
			}

			foreach (OperatorMethod mapping in operatorMethods)
			{
				string symbol = GetOperatorSymbol(mapping.Operator);
				string methodName = mapping.MethodName;
				// For VB source these five operators are matched by their C-style symbols, not by
				// the VB words GetOperatorSymbol returns.
				if (SourceSettings.Language == SourceLanguage.VBCode)
				{
					if (mapping.Operator == OverloadableOperator.OpLogicalNot)
						symbol = "!";
					else if (mapping.Operator == OverloadableOperator.OpInequality)
						symbol = "!=";
					else if (mapping.Operator == OverloadableOperator.OpBitwiseAnd)
						symbol = "&";
					else if (mapping.Operator == OverloadableOperator.OpBitwiseOr)
						symbol = "|";
					else if (mapping.Operator == OverloadableOperator.OpExclusiveOr)
						symbol = "^";
				}

				// Binary operators are checked twice, first with the variable as the left operand
				// and then as the right one; the unary operators are handled in the second group
				// of cases.
				switch (mapping.Operator)
				{
					case OverloadableOperator.OpAddition:
					case OverloadableOperator.OpBitwiseAnd:
					case OverloadableOperator.OpBitwiseOr:
					case OverloadableOperator.OpDivision:
					case OverloadableOperator.OpEquality:
					case OverloadableOperator.OpExclusiveOr:
					case OverloadableOperator.OpGreaterThan:
					case OverloadableOperator.OpGreaterThanOrEqual:
					case OverloadableOperator.OpInequality:
					case OverloadableOperator.OpLeftShift:
					case OverloadableOperator.OpLessThan:
					case OverloadableOperator.OpLessThanOrEqual:
					case OverloadableOperator.OpModulus:
					case OverloadableOperator.OpMultiply:
					case OverloadableOperator.OpRightShift:
					case OverloadableOperator.OpSubtraction:
						// variable on the left side of the operator
						if (StringSearch.StartsWithOrdinal(code.Substring(end).TrimStart(), symbol))
						{
							// convertRight stays true unless the text after the variable is a
							// longer operator that only begins with this symbol, such as '>=' for
							// '>', '<>' for '<' or '++' for '+'.
							bool convertRight = true;
							switch (mapping.Operator)
							{
								case OverloadableOperator.OpAddition:
								case OverloadableOperator.OpBitwiseAnd:
								case OverloadableOperator.OpBitwiseOr:
								case OverloadableOperator.OpDivision:
								case OverloadableOperator.OpExclusiveOr:
								case OverloadableOperator.OpLeftShift:
								case OverloadableOperator.OpModulus:
								case OverloadableOperator.OpMultiply:
								case OverloadableOperator.OpRightShift:
								case OverloadableOperator.OpSubtraction:
									// For the arithmetic, shift and bitwise operators a compound
									// form such as 'a += b' is handed to
									// ExpressionHelper.TryConvertCompoundAssignment. When that
									// rewrites the code, the call ends at once and start and end
									// are not touched.
									if (ExpressionHelper.TryConvertCompoundAssignment(ref code, variableName, symbol, end))
									{
										return;
									}
									break;
							}
							if (mapping.Operator == OverloadableOperator.OpGreaterThan)
							{
								if (StringSearch.StartsWithOrdinal(code.Substring(end).TrimStart(), ">>") || StringSearch.StartsWithOrdinal(code.Substring(end).TrimStart(), ">="))
									convertRight = false;
							}
							else if (mapping.Operator == OverloadableOperator.OpLessThan)
							{
								if (StringSearch.StartsWithOrdinal(code.Substring(end).TrimStart(), "<<") || StringSearch.StartsWithOrdinal(code.Substring(end).TrimStart(), "<=") || StringSearch.StartsWithOrdinal(code.Substring(end).TrimStart(), "<>"))
									convertRight = false;
							}
							else if (mapping.Operator == OverloadableOperator.OpAddition)
							{
								if (StringSearch.StartsWithOrdinal(code.Substring(end).TrimStart(), "++"))
									convertRight = false;
							}
							else if (mapping.Operator == OverloadableOperator.OpSubtraction && StringSearch.StartsWithOrdinal(code.Substring(end).TrimStart(), "--"))
							{
								convertRight = false;
							}

							if (convertRight)
							{
								// The operand begins right after the symbol. A '*' in front of it
								// is removed, and if what is left is wholly in one pair of round
								// brackets those go too, so '* (b)' leaves 'b'.
								int operatorIndex = StringSearch.IndexOfOrdinal(code, symbol, end);
								int operandStart = operatorIndex + symbol.Length;
								bool removedStar;
								if (operandStart < code.Length && StringHelper.NextNonSpaceChar(code, operandStart) == '*')
								{
									int starIndex = StringSearch.IndexOfChar(code, '*', operandStart);
									code = code.Remove(starIndex, 1);
									removedStar = true;
								}
								else
								{
									removedStar = false;
								}
								string operand = ExpressionHelper.GetFollowingOperand(code, operandStart - 1, OperandScanOptions.None);
								// A '+' whose other side is a string expression is concatenation.
								// The break leaves the switch, so this mapping is dropped for this
								// variable and its right-side check is skipped as well.
								if (mapping.Operator == OverloadableOperator.OpAddition && TypeHelper.IsStringExpression(operand.Trim()))
								{
									break;
								}
								if (operand.Length > 0)
								{
									if (removedStar && StringSearch.StartsWithChar(operand.TrimStart(), '(') && StringSearch.EndsWithChar(operand.TrimEnd(), ')'))
									{
										int open = StringSearch.IndexOfChar(code, '(', operandStart - 1);
										int close = BracketMatcher.FindClosing(code, open, BracketType.Round);
										if (1 + close - open == operand.Trim().Length)
										{
											int innerOpen = StringSearch.IndexOfChar(operand, '(');
											int innerClose = StringSearch.LastIndexOfChar(operand, ')');
											operand = operand.Remove(innerClose, 1);
											operand = operand.Remove(innerOpen, 1);
											code = code.Remove(close, 1);
											code = code.Remove(open, 1);
										}
									}
									// Comparisons against null stay as operators; the break ends
									// this mapping the same way.
									if ((mapping.Operator == OverloadableOperator.OpEquality || mapping.Operator == OverloadableOperator.OpInequality) && operand.Trim() == Keywords.Null)
									{
										break;
									}
									// The replaced range runs from the variable through the
									// operator to the end of the operand.
									int operandIndex = StringSearch.IndexOfOrdinal(code, operand, operandStart);
									int operandEnd = operandIndex + operand.Length - 1;
									string replacement;
									if (mapping.IsStatic)
										replacement = ownerType + "." + methodName + "(" + variableName + ", " + operand.Trim() + ")";
									else
										replacement = variableName + "." + methodName + "(" + operand.Trim() + ")";
									StringHelper.ReplaceRange(ref code, start, 1 + operandEnd - start, replacement);
									// The replacement is fed back in as the new variable, so a
									// chain folds left to right: 'a + b + c' first becomes
									// 'a.add(b) + c', and the nested call turns that into
									// 'a.add(b).add(c)'.
									int nestedStart = start;
									int nestedEnd = start + replacement.Length;
									int originalStart = nestedStart;
									ConvertOperatorUsage(ref code, replacement, ownerType, operatorMethods, lines, ref lineIndex, ref nestedStart, ref nestedEnd);
									// If the nested call removed brackets in front of the
									// replacement, start moves by the same amount.
									if (originalStart != nestedStart)
									{
										start = start + (nestedStart - originalStart);
									}
									// start is found again by searching forward for the variable
									// name from the old start, or backward when it no longer
									// occurs after it, and end is set from it.
									int previousStart = start;
									start = StringHelper.IndexOfWord(code, variableName, start, false, true);
									if (start == -1)
									{
										start = StringHelper.LastIndexOfWord(code, variableName, previousStart, false, true);
									}
									end = start + variableName.Length;
								}
							}
						}

						// variable on the right side of the operator
						if (start > 0 && StringSearch.EndsWithOrdinal(code.Substring(0, start).TrimEnd(), symbol))
						{
							// A variable followed by '(', '.' or '[' is only the start of a longer
							// expression, so it is not taken as a right operand. The same
							// longer-operator exclusions as on the left side apply, seen from the
							// left.
							bool convertLeft = true;
							if (end < code.Length)
							{
								char next = StringHelper.NextNonSpaceChar(code, end);
								if (next == '(' || next == '.' || next == '[')
									convertLeft = false;
							}
							if (convertLeft)
							{
								if (mapping.Operator == OverloadableOperator.OpGreaterThan)
								{
									if (StringSearch.EndsWithOrdinal(code.Substring(0, start).TrimEnd(), ">>") || StringSearch.EndsWithOrdinal(code.Substring(0, start).TrimEnd(), ">="))
										convertLeft = false;
								}
								else if (mapping.Operator == OverloadableOperator.OpLessThan)
								{
									if (StringSearch.EndsWithOrdinal(code.Substring(0, start).TrimEnd(), "<<") || StringSearch.EndsWithOrdinal(code.Substring(0, start).TrimEnd(), "<=") || StringSearch.EndsWithOrdinal(code.Substring(0, start).TrimEnd(), "<>"))
										convertLeft = false;
								}
								else if (mapping.Operator == OverloadableOperator.OpAddition)
								{
									if (StringSearch.EndsWithOrdinal(code.Substring(0, start).TrimEnd(), "++"))
										convertLeft = false;
								}
								else if (mapping.Operator == OverloadableOperator.OpSubtraction && StringSearch.EndsWithOrdinal(code.Substring(0, start).TrimEnd(), "--"))
								{
									convertLeft = false;
								}
							}
							if (convertLeft)
							{
								// The preceding operand is read from the last occurrence of the
								// symbol before the variable. In the static form it becomes the
								// first argument, as in 'Owner.subtract(x, a)' for 'x - a'. The
								// instance form is written as a call on the variable with that
								// operand as the argument, and the whole range from the operand to
								// the variable's end is replaced.
								int operatorIndex = StringSearch.LastIndexOfOrdinal(code, symbol, start - 1);
								string operand = ExpressionHelper.GetPrecedingOperand(code, operatorIndex, OperandScanOptions.None);
								// The same three cases are skipped as on the left side:
								// concatenation with '+', an empty operand, and a comparison with
								// null.
								if ((mapping.Operator != OverloadableOperator.OpAddition || !TypeHelper.IsStringExpression(operand.Trim())) && operand.Length > 0 && ((mapping.Operator != OverloadableOperator.OpEquality && mapping.Operator != OverloadableOperator.OpInequality) || operand.Trim() != Keywords.Null))
								{
									int operandIndex = StringSearch.LastIndexOfOrdinal(code, operand, start);
									int variableEnd = start + variableName.Length;
									string replacement;
									if (mapping.IsStatic)
										replacement = ownerType + "." + methodName + "(" + operand.Trim() + ", " + variableName + ")";
									else
										replacement = variableName + "." + methodName + "(" + operand.Trim() + ")";
									StringHelper.ReplaceRange(ref code, operandIndex, variableEnd - operandIndex, replacement);
									int nestedStart = operandIndex;
									int nestedEnd = operandIndex + replacement.Length;
									// Nested rewriting of the new call lets an operator after the
									// variable continue the chain, so 'x - a + y' goes on to add y
									// to the new call.
									ConvertOperatorUsage(ref code, replacement, ownerType, operatorMethods, lines, ref lineIndex, ref nestedStart, ref nestedEnd);
									start = StringHelper.IndexOfWord(code, variableName, operandIndex, false, true);
									if (start == -1)
									{
										start = StringHelper.LastIndexOfWord(code, variableName, operandIndex, false, true);
									}
									end = start + variableName.Length;
								}
							}
						}
						break;

					case OverloadableOperator.OpDecrement:
					case OverloadableOperator.OpIncrement:
					case OverloadableOperator.OpLogicalNot:
					case OverloadableOperator.OpOnesComplement:
					case OverloadableOperator.OpUnaryNegation:
					case OverloadableOperator.OpUnaryPlus:
						// Prefix forms only: the symbol must sit right before the variable. A
						// following '.' or '[' means the operator applies to a longer expression,
						// so the loop moves on to the next mapping.
						if (StringSearch.EndsWithOrdinal(code.Substring(0, start).TrimEnd(), symbol))
						{
							char following = StringHelper.NextNonSpaceChar(code, end);
							if (following == '.' || following == '[')
							{
								continue;
							}
							// '++a' must not be read as unary plus, nor '--a' as negation; those
							// cases are left to the increment and decrement mappings.
							if (mapping.Operator == OverloadableOperator.OpUnaryPlus && StringSearch.EndsWithOrdinal(code.Substring(0, start).TrimEnd(), "++"))
							{
								break;
							}
							if (mapping.Operator == OverloadableOperator.OpUnaryNegation && StringSearch.EndsWithOrdinal(code.Substring(0, start).TrimEnd(), "--"))
							{
								break;
							}
							int operatorIndex = StringSearch.LastIndexOfOrdinal(code, symbol, start);
							// For '-' and '+', an identifier character, digit, ')' or ']' before
							// the symbol marks a binary operator, as in 'x - a', which the binary
							// cases handle.
							if (mapping.Operator == OverloadableOperator.OpUnaryNegation || mapping.Operator == OverloadableOperator.OpUnaryPlus)
							{
								if (operatorIndex > 0)
								{
									char preceding = StringHelper.PreviousNonSpaceChar(code, operatorIndex - 1);
									if (Identifiers.IsLetter(preceding) || char.IsDigit(preceding) || preceding == '_' || preceding == ')' || preceding == ']')
									{
										break;
									}
								}
							}
							// The range from the symbol to the variable's end is replaced, so '-a'
							// becomes 'a.negate()' in the instance form or 'Owner.negate(a)' in
							// the static form.
							if (mapping.IsStatic)
								StringHelper.ReplaceRange(ref code, operatorIndex, end - operatorIndex, ownerType + "." + methodName + "(" + variableName + ")");
							else
								StringHelper.ReplaceRange(ref code, operatorIndex, end - operatorIndex, variableName + "." + methodName + "()");
							start = StringHelper.IndexOfWord(code, variableName, operatorIndex, false, true);
							end = start + variableName.Length;
						}
						else if (mapping.Operator == OverloadableOperator.OpDecrement || mapping.Operator == OverloadableOperator.OpIncrement)
						{
							if (StringSearch.StartsWithOrdinal(code.Substring(end).TrimStart(), symbol) && lines != null)
							{
								int operatorIndex = StringSearch.IndexOfOrdinal(code, symbol, end);
								// When the whole statement without its ';' is just the variable
								// and the operator, as in 'a++;', the line is rebuilt as one call
								// statement with the original indentation.
								if (code.Remove(operatorIndex, symbol.Length).Trim().TrimEnd(';') == variableName)
								{
									if (mapping.IsStatic)
									{
										code = StringHelper.GetIndentation(code) + ownerType + "." + methodName + "(" + variableName + ");";
										start = StringHelper.IndexOfWord(code, variableName, start, false, true);
										end = start + variableName.Length;
									}
									else
									{
										code = StringHelper.GetIndentation(code) + variableName + "." + methodName + "();";
									}
								}
								else if (StringHelper.StartsWithWord(code.TrimStart(), Keywords.For, false, true) && StringHelper.PreviousNonSpaceChar(code, start - 1) == ';')
								{
									int operatorEnd = operatorIndex + symbol.Length;
									if (mapping.IsStatic)
									{
										StringHelper.ReplaceRange(ref code, start, operatorEnd - start, ownerType + "." + methodName + "(" + variableName + ")");
										start = StringHelper.IndexOfWord(code, variableName, start, false, true);
										end = start + variableName.Length;
									}
									else
									{
										StringHelper.ReplaceRange(ref code, start, operatorEnd - start, variableName + "." + methodName + "()");
									}
								}
								else
								{
									string trimmed = code.TrimStart();
									// An if, else-if, while or for line leaves no room for a
									// separate statement, so only a note is added and the code
									// keeps its '++' or '--'.
									if (StringHelper.StartsWithWord(trimmed, Keywords.If, false, true) || StringHelper.StartsWithWord(trimmed, Keywords.ElseIf, false, true) || StringHelper.StartsWithWord(trimmed, Keywords.While, false, true) || StringHelper.StartsWithWord(trimmed, Keywords.For, false, true))
									{
										ConversionNotes.Add(ConversionIssue.CallsToPostIncrementAndPostIncrementInControlStatements);
									}
									else
									{
										// Elsewhere the operator is dropped from the expression,
										// which then reads the value from before the change, and
										// the call goes into lines as a new statement right after
										// the current one. This keeps postfix order. lineIndex is
										// moved to the inserted line.
										lineIndex = lineIndex + 1;
										int insertIndex = lineIndex;
										code = code.Remove(operatorIndex, symbol.Length);
										string statement;
										if (mapping.IsStatic)
											statement = StringHelper.CurrentIndent + ownerType + "." + methodName + "(" + variableName + ");";
										else
											statement = StringHelper.CurrentIndent + variableName + "." + methodName + "();";
										lines.Insert(insertIndex, statement);
									}
								}
							}
						}
						break;
				}
			}
		}

		/// <summary>
		/// Turns an operator declaration into a method named after its OverloadableOperator value,
		/// such as OpAddition for '+'. The text made of the keyword, a space and the symbol is
		/// replaced by that name; lines that GetOverloadedOperator cannot classify are left
		/// unchanged.
		/// </summary>
		internal static void ConvertOperatorMethodName(ref string code)
		{
			OverloadableOperator overloadedOperator = GetOverloadedOperator(code);
			if (overloadedOperator == OverloadableOperator.OpNotConverted)
			{
				return;
			}
			string methodName = overloadedOperator.ToString();
			string symbol = GetOperatorSymbol(overloadedOperator);
			// VB text gets the same keyword normalization as in GetOverloadedOperator, here on the
			// code that is returned. A VB equality written with a single '=' is matched by '='
			// rather than '=='.
			if (SourceSettings.Language == SourceLanguage.VBCode)
			{
				StringHelper.ReplaceWord(ref code, StringHelper.ToVbCase(Keywords.Operator), Keywords.Operator, false, false, true);
				if (overloadedOperator == OverloadableOperator.OpEquality && !code.Contains(Keywords.Operator + " =="))
				{
					symbol = "=";
				}
			}
			// string.Replace changes every occurrence, so any other copy of the same
			// keyword-and-symbol text on the line is renamed as well.
			code = code.Replace(Keywords.Operator + " " + symbol, methodName);
		}

		/// <summary>
		/// Gives each operator's source spelling: the VB words for And, Or, Xor and Not, and
		/// '&lt;&gt;' for VB inequality. Unary and binary minus share '-', and unary plus and
		/// addition share '+'. Unknown values give an empty string.
		/// </summary>
		private static string GetOperatorSymbol(OverloadableOperator overloadedOperator)
		{
			bool isVb = SourceSettings.Language == SourceLanguage.VBCode;
			switch (overloadedOperator)
			{
				case OverloadableOperator.OpAddition:
					return "+";
				case OverloadableOperator.OpBitwiseAnd:
					return isVb ? "And" : "&";
				case OverloadableOperator.OpBitwiseOr:
					return isVb ? "Or" : "|";
				case OverloadableOperator.OpDecrement:
					return "--";
				case OverloadableOperator.OpDivision:
					return "/";
				case OverloadableOperator.OpEquality:
					return "==";
				case OverloadableOperator.OpExclusiveOr:
					return isVb ? "Xor" : "^";
				case OverloadableOperator.OpGreaterThan:
					return ">";
				case OverloadableOperator.OpGreaterThanOrEqual:
					return ">=";
				case OverloadableOperator.OpIncrement:
					return "++";
				case OverloadableOperator.OpInequality:
					return isVb ? "<>" : "!=";
				case OverloadableOperator.OpLeftShift:
					return "<<";
				case OverloadableOperator.OpLessThan:
					return "<";
				case OverloadableOperator.OpLessThanOrEqual:
					return "<=";
				case OverloadableOperator.OpLogicalNot:
					return isVb ? "Not" : "!";
				case OverloadableOperator.OpModulus:
					return "%";
				case OverloadableOperator.OpMultiply:
					return "*";
				case OverloadableOperator.OpOnesComplement:
					return "~";
				case OverloadableOperator.OpRightShift:
					return ">>";
				case OverloadableOperator.OpSubtraction:
					return "-";
				case OverloadableOperator.OpUnaryNegation:
					return "-";
				case OverloadableOperator.OpUnaryPlus:
					return "+";
				default:
					return "";
			}
		}

		internal static bool IsControlStatement(string code)
		{
			// Whitespace is removed before matching, so 'if (' and 'if(' are treated alike. The
			// else-if keyword is compacted the same way, so its inner space does not block a
			// match. Keywords that take a condition are matched together with their '(', and the
			// others as leading words.
			string compact = StringSearch.RemoveWhitespace(code);
			if (StringSearch.StartsWithOrdinal(compact, Keywords.If + "(") || StringSearch.StartsWithOrdinal(compact, StringSearch.RemoveWhitespace(Keywords.ElseIf) + "(") || StringSearch.StartsWithOrdinal(compact, Keywords.For + "(") || StringSearch.StartsWithOrdinal(compact, Keywords.While + "(") || StringHelper.StartsWithWord(compact, Keywords.Do, false, true) || StringHelper.StartsWithWord(compact, Keywords.Else, false, true) || StringHelper.StartsWithWord(compact, Keywords.Try, false, true) || StringHelper.StartsWithWord(compact, Keywords.Catch, false, true) || StringHelper.StartsWithWord(compact, Keywords.Finally, false, true) || StringSearch.StartsWithOrdinal(compact, Keywords.Switch + "(") || StringSearch.StartsWithOrdinal(compact, "synchronized("))
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Drops one pair of round brackets that encloses a whole case label, so 'case (5):'
		/// becomes 'case 5:'. The line is rebuilt from its indentation, the keyword, the label and
		/// a colon. A label with code after its colon, or whose outer brackets close early as in
		/// '(a) + (b)', is not changed.
		/// </summary>
		internal static void RemoveCaseParentheses(ref string code)
		{
			// The first occurrence of the case keyword anywhere in the line is used; a line
			// without one is returned unchanged.
			int caseIndex = StringSearch.IndexOfOrdinal(code, Keywords.Case);
			if (caseIndex == -1)
			{
				return;
			}
			string label = code.Substring(caseIndex + Keywords.Case.Length).Trim().TrimEnd(':', ' ');
			if (StringSearch.StartsWithChar(label, '(') && BracketMatcher.FindClosing(label, 0, BracketType.Round) == label.Length - 1)
			{
				label = label.Substring(1, label.Length - 2);
				code = StringHelper.GetIndentation(code) + Keywords.Case + " " + label + ":";
			}
		}

		/// <summary>
		/// Replaces the sizeof expression spanning start to end, both inclusive, with a byte count
		/// built from Java's SIZE constants, which give bits. sizeof(int) becomes '(Integer.SIZE /
		/// Byte.SIZE)', that is 32 / 8 = 4, and a byte becomes plain '1'. decimal, and types that
		/// are neither numeric, char nor listed in ValueTypeRegistry, are left as they are.
		/// </summary>
		internal static void ConvertSizeOf(ref string code, string typeName, NativeType nativeType, int start, int end)
		{
			if ((TypeHelper.IsNumericType(nativeType) && nativeType != NativeType.Decimal) || nativeType == NativeType.Char)
			{
				string wrapperName = GetWrapperTypeName(nativeType);
				if (wrapperName.Length > 0)
				{
					if (wrapperName == "Byte")
					{
						StringHelper.ReplaceRange(ref code, start, 1 + end - start, "1");
						return;
					}
					StringHelper.ReplaceRange(ref code, start, 1 + end - start, "(" + wrapperName + ".SIZE / Byte.SIZE)");
				}
			}
			else if (ValueTypeRegistry.IsValueType(typeName))
			{
				StringHelper.ReplaceRange(ref code, start, 1 + end - start, "(" + typeName + ".SIZE / Byte.SIZE)");
			}
		}

		/// <summary>
		/// Appends the members that let a Java enum carry numbers: a SIZE constant, plus getValue
		/// and forValue to move between constants and numbers. Without explicit values the number
		/// is the ordinal. With explicit values each constant stores its number and registers
		/// itself in a map that forValue reads.
		/// </summary>
		internal static void AppendEnumMembers(StringBuilder builder, string declarationLine, EnumDeclaration declaration)
		{
			string nl = StringHelper.NewLine;
			string tab = Formatting.Indent;
			string name = declaration.Name;
			string indent = StringHelper.GetIndentation(declarationLine) + tab;
			// A trailing newline already in the builder is removed first, so the members follow
			// the constants without an empty line between them.
			if (StringSearch.EndsWithOrdinal(builder.ToString(), nl))
			{
				builder.Remove(builder.Length - 2, 2);
			}
			NativeType underlyingType;
			// An enum with no declared underlying type uses int.
			if (declaration.UnderlyingType.Length == 0)
				underlyingType = NativeType.Int;
			else
				underlyingType = TypeHelper.GetNativeType(declaration.UnderlyingType);
			string javaType = TypeHelper.GetJavaTypeName(underlyingType);
			string wrapperType = GetWrapperTypeName(underlyingType);
			string valueField;
			// The stored field is named after a Java primitive. The unsigned types and sbyte use
			// the same-width signed name, so an unsigned int enum gets an 'intValue' field, and
			// the other types get their Java type name plus 'Value'.
			switch (underlyingType)
			{
				case NativeType.UnsignedInt:
					valueField = "intValue";
					break;
				case NativeType.UnsignedLong:
					valueField = "longValue";
					break;
				case NativeType.UnsignedShort:
					valueField = "shortValue";
					break;
				case NativeType.SByte:
					valueField = "byteValue";
					break;
				default:
					valueField = javaType + "Value";
					break;
			}

			builder.Append(nl);
			// SIZE is the bit width of the wrapper type, for example java.lang.Integer.SIZE for
			// int.
			builder.Append(nl + indent + "public static final int SIZE = java.lang." + wrapperType + ".SIZE;" + nl);
			if (declaration.HasExplicitValues)
			{
				// In Java, enum constants are built before the class's other static initializers
				// run, so the map is created on first use inside getMappings, with a check, a lock
				// on the enum class and a second check, and not where it is declared.
				builder.Append(nl + indent + "private " + javaType + " " + valueField + ";");
				builder.Append(nl + indent + "private static java.util.HashMap<" + wrapperType + ", " + name + "> mappings;");
				builder.Append(nl + indent + "private static java.util.HashMap<" + wrapperType + ", " + name + "> getMappings()");
				builder.Append(nl + indent + "{");
				builder.Append(nl + indent + tab + "if (mappings == null)");
				builder.Append(nl + indent + tab + "{");
				builder.Append(nl + indent + tab + tab + "synchronized (" + name + ".class)");
				builder.Append(nl + indent + tab + tab + "{");
				builder.Append(nl + indent + tab + tab + tab + "if (mappings == null)");
				builder.Append(nl + indent + tab + tab + tab + "{");
				builder.Append(nl + indent + tab + tab + tab + tab + "mappings = new java.util.HashMap<" + wrapperType + ", " + name + ">();");
				builder.Append(nl + indent + tab + tab + tab + "}");
				builder.Append(nl + indent + tab + tab + "}");
				builder.Append(nl + indent + tab + "}");
				builder.Append(nl + indent + tab + "return mappings;");
				builder.Append(nl + indent + "}");
				builder.Append(nl);
				builder.Append(nl + indent + "private " + name + "(" + javaType + " value)");
				builder.Append(nl + indent + "{");
				builder.Append(nl + indent + tab + valueField + " = value;");
				// With IsSynchronized, each constant's registration is also wrapped in a lock on
				// the enum class.
				if (declaration.IsSynchronized)
				{
					builder.Append(nl + indent + tab + "synchronized (" + name + ".class)");
					builder.Append(nl + indent + tab + "{");
					builder.Append(nl + indent + tab + tab + "getMappings().put(value, this);");
					builder.Append(nl + indent + tab + "}");
				}
				else
				{
					builder.Append(nl + indent + tab + "getMappings().put(value, this);");
				}
				builder.Append(nl + indent + "}");
				builder.Append(nl);
			}
			// Without explicit values getValue returns ordinal(), so the first constant is 0, the
			// next 1, and so on.
			builder.Append(nl + indent + "public " + javaType + " getValue()");
			builder.Append(nl + indent + "{");
			if (declaration.HasExplicitValues)
				builder.Append(nl + indent + tab + "return " + valueField + ";");
			else
				builder.Append(nl + indent + tab + "return this.ordinal();");
			builder.Append(nl + indent + "}");
			builder.Append(nl);
			builder.Append(nl + indent + "public static " + name + " forValue(" + javaType + " value)");
			builder.Append(nl + indent + "{");
			// The synchronized form looks the value up under a lock, writes its own closing brace
			// and returns early, so the lines after this branch belong to the unsynchronized form
			// only.
			if (declaration.IsSynchronized)
			{
				builder.Append(nl + indent + tab + "synchronized (" + name + ".class)");
				builder.Append(nl + indent + tab + "{");
				builder.Append(nl + indent + tab + tab + name + " enumObj = getMappings().get(value);");
				builder.Append(nl + indent + tab + tab + "if (enumObj == null)");
				builder.Append(nl + indent + tab + tab + "{");
				builder.Append(nl + indent + tab + tab + tab + "return new " + name + "(value);");
				builder.Append(nl + indent + tab + tab + "}");
				builder.Append(nl + indent + tab + tab + "else");
				builder.Append(nl + indent + tab + tab + "{");
				builder.Append(nl + indent + tab + tab + tab + "return enumObj;");
				builder.Append(nl + indent + tab + tab + "}");
				builder.Append(nl + indent + tab + "}");
				builder.Append(nl + indent + "}");
				return;
			}
			// values()[value] maps a number back by position, which matches getValue's use of
			// ordinal().
			if (declaration.HasExplicitValues)
				builder.Append(nl + indent + tab + "return getMappings().get(value);");
			else
				builder.Append(nl + indent + tab + "return values()[value];");
			builder.Append(nl + indent + "}");
		}

		/// <summary>
		/// Walks the lines strictly between blockStart and blockEnd. Each catch clause gets a named
		/// variable, and each bare rethrow becomes a throw of the innermost open catch's variable,
		/// since Java has no 'throw;'. Inside 'catch (IOException ex)', 'throw;' becomes 'throw
		/// ex;'. A stack of CatchInfo entries tracks the nesting, and nothing is done when blockEnd
		/// is -1.
		/// </summary>
		internal static void ConvertRethrows(ref string code, List<string> lines, int blockStart, int blockEnd)
		{
			if (blockEnd > -1)
			{
				Stack<CatchInfo> catches = new Stack<CatchInfo>();
				bool isVb = SourceSettings.Language == SourceLanguage.VBCode;
				int catchCount = 0;
				for (int index = blockStart + 1; index < blockEnd; index++)
				{
					// Each line is trimmed and split from its trailing comment, so the checks
					// below see only code; any line that gets rewritten has the comment put back
					// after ' //'.
					string line = lines[index].Trim();
					string comment;
					ExpressionHelper.SplitTrailingComment(ref line, out comment);
					// While a catch is open, a line that is only '{' deepens it, and a closing
					// brace at depth 1 pops it, so the stack top is the catch around the current
					// line. Braces that share a line with other code are not counted here.
					if (catches.Count > 0)
					{
						if (line == "{")
						{
							catches.Peek().BraceDepth++;
							continue;
						}
						if (Blocks.IsClosingBrace(line))
						{
							if (catches.Peek().BraceDepth == 1)
							{
								catches.Pop();
								continue;
							}
							catches.Peek().BraceDepth--;
							continue;
						}
					}

					// A catch with no type becomes a catch of java.lang.Exception. catchCount
					// numbers the made-up names, the first 'e' and the second 'e2', and the same
					// count is shared with typed catches that have no name.
					if (line == Keywords.Catch || (isVb && string.Equals(line, Keywords.Catch, StringComparison.OrdinalIgnoreCase)))
					{
						catchCount++;
						string variableName;
						if (catchCount == 1)
							variableName = DefaultCatchVariable;
						else
							variableName = DefaultCatchVariable + catchCount.ToString();
						catches.Push(new CatchInfo("java.lang.Exception", variableName));
						if (isVb)
							lines[index] = StringHelper.GetIndentation(lines[index]) + "Catch " + variableName + " As java.lang.Exception";
						else
							lines[index] = StringHelper.GetIndentation(lines[index]) + "catch (java.lang.Exception " + variableName + ")";
						if (comment.Length > 0)
						{
							lines[index] += " //" + comment;
						}
					}
					else if (StringHelper.StartsWithWord(line, Keywords.Catch, false, !isVb))
					{
						// VB 'Catch ex As IOException' is split on spaces into name, 'As' and
						// type. Without 'As', the rest of the line is the name and the type is the
						// VB spelling of the exception keyword.
						if (isVb)
						{
							int catchIndex = StringHelper.IndexOfWord(line, Keywords.Catch, 0, false, false);
							int asIndex = StringHelper.IndexOfWord(line, "As", catchIndex, false, false);
							string variableName = "";
							string exceptionType = "";
							int nameStart = catchIndex + Keywords.Catch.Length + 1;
							if (asIndex > -1)
							{
								string[] parts = StringHelper.SplitTopLevel(line.Substring(nameStart).Trim(), ' ');
								variableName = parts[0].Trim();
								exceptionType = parts[2].Trim();
							}
							else
							{
								variableName = line.Substring(nameStart).Trim();
								exceptionType = StringHelper.ToVbCase(Keywords.Exception);
							}
							catches.Push(new CatchInfo(exceptionType, variableName));
						}
						else if (StringSearch.EndsWithChar(line, ')'))
						{
							int open = BracketMatcher.FindOpening(line, line.Length - 1, BracketType.Round);
							if (open > -1)
							{
								string declaration = BracketMatcher.GetContents(line, open, BracketType.Round).Trim();
								string variableName;
								string exceptionType;
								if (declaration.Contains(" "))
								{
									variableName = Identifiers.GetLastWord(declaration);
									exceptionType = Identifiers.GetFirstWord(declaration);
								}
								else
								{
									variableName = DefaultCatchVariable;
									exceptionType = declaration;
									catchCount++;
									if (catchCount > 1)
									{
										variableName += catchCount.ToString();
									}
									lines[index] = StringHelper.GetIndentation(lines[index]) + "catch (" + exceptionType + " " + variableName + ")";
									if (comment.Length > 0)
									{
										lines[index] += " //" + comment;
									}
								}
								catches.Push(new CatchInfo(exceptionType, variableName));
							}
						}
					}
					else if (StringHelper.StartsWithWord(line, "throw", false, !isVb))
					{
						// Only a bare rethrow is rewritten, and only while some catch is open;
						// 'throw x;' keeps its operand. The VB form has no ';' and gets the name
						// appended.
						if (line == "throw;" || (isVb && string.Equals(line, "throw", StringComparison.OrdinalIgnoreCase)))
						{
							if (catches.Count > 0)
							{
								string variableName = catches.Peek().VariableName;
								if (isVb)
									lines[index] = lines[index].TrimEnd() + " " + variableName;
								else
									lines[index] = lines[index].TrimEnd().TrimEnd(';') + " " + variableName + ";";
								if (comment.Length > 0)
								{
									lines[index] += " //" + comment;
								}
							}
						}
						else
						{
							string thrown = line.Substring("throw ".Length);
							if (StringSearch.StartsWithChar(thrown, '('))
								Identifiers.GetFirstWord(thrown.Substring(1));
							else if (StringHelper.StartsWithWord(thrown, Keywords.New + " ", false, !isVb))
								Identifiers.GetFirstWord(thrown.Substring("new ".Length));
							else
								Identifiers.GetFirstWord(thrown);
						}
					}
				}
			}
		}

		/// <summary>
		/// Writes each class, interface or enum block found by the outer scan into its own .java
		/// file. Each file starts with the current package line and other imports, then the java.
		/// and javax. imports, then any loose lines gathered since the previous type. Lines left
		/// after the last type are appended to the last file written. When a type's block has no
		/// end, failed is set and the method returns at once; files already written stay written.
		/// </summary>
		internal static void SplitIntoFiles(string code, string outputFolder, string packageRootFolder, List<string> writtenFiles, Encoding encoding, out bool failed)
		{
			failed = false;
			StringBuilder pending = new StringBuilder();
			string comment = "";
			string line = "";
			int lineIndex = -1;
			List<string> lines = new List<string>();
			lines.AddRange(StringHelper.SplitLines(code));
			bool typeWritten = false;
			bool packageFound = false;
			string packageName = "";
			bool importFound = false;
			List<string> header = new List<string>();
			List<string> javaImports = new List<string>();
			string lastFile = "";
			// lineIndex starts at -1 and is advanced first in each pass, so setting it to a
			// block's last line makes the next pass start right after that block.
			while (lineIndex < lines.Count - 1)
			{
				lineIndex++;
				line = lines[lineIndex].TrimEnd('\r');
				try
				{
					comment = "";
					// Lines of one character or fewer after trimming, '//' comments and lines
					// starting with '#' skip the checks and go straight into the pending text.
					if (line.Trim().Length > 1 && !StringSearch.StartsWithOrdinal(line.TrimStart(), "//") && !StringSearch.StartsWithChar(line.TrimStart(), '#'))
					{
						ConversionNotes.CurrentLine = line;
						ExpressionHelper.SplitTrailingComment(ref line, out comment);
						// A package line starts a new header: the old header and the import state
						// are dropped, and the package name is kept for the folder path. Pending
						// text that is only whitespace is thrown away so it does not leave empty
						// lines between the header and the type.
						if (StringSearch.StartsWithOrdinal(line.TrimStart(), "package "))
						{
							typeWritten = false;
							header.Clear();
							importFound = false;
							header.Add(line);
							packageFound = true;
							packageName = line.TrimStart().Substring("package ".Length).Trim().TrimEnd(';');
							if (pending.Length > 0 && pending.ToString().Trim().Length == 0)
							{
								pending = new StringBuilder();
							}
							continue;
						}
						// Imports count only until the first type after a package line; later ones
						// are copied like other text. A blank line is put into the header before
						// the first import that follows a package line, and java. and javax.
						// imports are kept apart so they come after the other imports in the file.
						if (!typeWritten && StringSearch.StartsWithOrdinal(line.TrimStart(), "import "))
						{
							if (packageFound && !importFound)
							{
								header.Add("");
							}
							if (StringSearch.StartsWithOrdinal(line.TrimStart(), "import java.") || StringSearch.StartsWithOrdinal(line.TrimStart(), "import javax."))
								javaImports.Add(line);
							else
								header.Add(line);
							importFound = true;
							if (pending.Length > 0 && pending.ToString().Trim().Length == 0)
							{
								pending = new StringBuilder();
							}
							continue;
						}
						// A line that mentions a type keyword is tested as a class, then an
						// interface, then an enum declaration. Only a named type whose block
						// starts on this line is split off, judged by Blocks.IsBlockStart or, with
						// braces on the same line, by a trailing '{'.
						if (line.Contains(Keywords.Class) || line.Contains(Keywords.Interface) || line.Contains(Keywords.Enum))
						{
							string typeName;
							if (IsClassDeclaration(line))
								typeName = GetClassName(line);
							else if (IsInterfaceDeclaration(line))
								typeName = GetInterfaceName(line);
							else if (IsEnumDeclaration(line))
								typeName = GetEnumName(line);
							else
								typeName = "";

							if (typeName.Length > 0)
							{
								bool isBlockStart = Blocks.IsBlockStart(line, lines, lineIndex);
								if (!isBlockStart && BraceSettings.OpenBraceOnSameLine)
								{
									isBlockStart = StringSearch.EndsWithChar(line.TrimEnd(), '{');
								}
								if (isBlockStart)
								{
									int blockEnd = Blocks.FindBlockEnd(lines, lineIndex);
									if (blockEnd == -1)
									{
										failed = true;
										return;
									}
									// File text order: header lines, java imports, one newline,
									// the pending lines, then the block's lines as they stand in
									// lines, trailing comments included.
									StringBuilder fileText = new StringBuilder();
									for (int i = 0; i < header.Count; i++)
									{
										if (fileText.Length == 0)
											fileText.Append(header[i]);
										else
											fileText.Append(StringHelper.NewLine + header[i]);
									}
									for (int i = 0; i < javaImports.Count; i++)
									{
										if (fileText.Length == 0)
											fileText.Append(javaImports[i]);
										else
											fileText.Append(StringHelper.NewLine + javaImports[i]);
									}
									if (header.Count > 0 || javaImports.Count > 0)
									{
										fileText.Append(StringHelper.NewLine);
									}
									typeWritten = true;
									if (pending.Length > 0)
									{
										if (fileText.Length == 0)
											fileText.Append(pending.ToString());
										else
											fileText.Append(StringHelper.NewLine + pending.ToString());
										pending = new StringBuilder();
									}
									for (int i = lineIndex; i <= blockEnd; i++)
									{
										string blockLine = lines[i].TrimEnd('\r');
										if (fileText.Length == 0)
											fileText.Append(blockLine);
										else
											fileText.Append(StringHelper.NewLine + blockLine);
									}

									// With a package and the package-folder option on, the file
									// goes under packageRootFolder with one folder per package
									// segment, so package 'a.b' and type Foo give root, a, b,
									// Foo.java. Otherwise it goes straight into outputFolder.
									string filePath;
									if (packageName.Length > 0 && JavaTargetCommonOptions.BaseOutputFolderStructureOnPackageStructureKey)
									{
										string packageFolders = "";
										string[] packageParts = packageName.Split('.');
										for (int i = 0; i < packageParts.Length; i++)
										{
											packageFolders = packageFolders + packageParts[i] + Path.DirectorySeparatorChar;
										}
										filePath = packageRootFolder + Path.DirectorySeparatorChar + packageFolders + typeName;
									}
									else
									{
										filePath = outputFolder + Path.DirectorySeparatorChar + typeName;
									}

									// A path already in writtenFiles gets a number before the
									// extension, counting up from 1: Foo.java, then Foo1.java,
									// then Foo2.java, so two types with the same name in one run
									// do not overwrite each other.
									bool uniqueNameFound = false;
									int suffix = 0;
									while (!uniqueNameFound)
									{
										string candidate;
										if (suffix == 0)
											candidate = filePath + ".java";
										else
											candidate = filePath + suffix.ToString() + ".java";
										if (writtenFiles.Contains(candidate))
										{
											suffix++;
										}
										else
										{
											uniqueNameFound = true;
											filePath = candidate;
										}
									}
									lastFile = filePath;
									writtenFiles.Add(filePath);
									OutputFiles.Write(lastFile, fileText.ToString(), encoding);
									lineIndex = blockEnd;
									continue;
								}
							}
						}
					}
					if (pending.Length == 0)
						pending.Append(line);
					else
						pending.Append(StringHelper.NewLine + line);
					if (comment.Length > 0)
					{
						pending.Append(" //" + comment);
						comment = "";
					}
				}
				catch
				{
					// An exception from any of the checks is caught per line: a to-do comment and
					// the text last stored in ConversionNotes.CurrentLine go into the pending
					// text, and the loop goes on.
					ConversionNotes.LineConverted = false;
					ConversionNotes.AddComment(pending, CommentKind.ToDo, "The following line could not be converted:");
					pending.Append(StringHelper.NewLine + ConversionNotes.CurrentLine);
				}
			}
			// Pending text is only written when a file exists to append it to; from input with no
			// type in it, nothing is written.
			if (pending.Length > 0 && lastFile.Length > 0)
			{
				OutputFiles.Append(lastFile, StringHelper.NewLine + pending.ToString(), encoding);
			}
		}

		/// <summary>
		/// A class word right after a ':' is not a declaration, as in a constraint 'T : class'; one
		/// at the start of the line or after anything else counts.
		/// </summary>
		private static bool IsClassDeclaration(string line)
		{
			int index = StringHelper.IndexOfWord(line, Keywords.Class, 0, false, true);
			if (index > -1)
			{
				if (index == 0 || StringHelper.PreviousNonSpaceChar(line, index - 1) != ':')
				{
					return true;
				}
			}
			return false;
		}

		private static bool IsInterfaceDeclaration(string line)
		{
			return StringHelper.IndexOfWord(line, Keywords.Interface, 0, false, true) > -1;
		}

		private static bool IsEnumDeclaration(string line)
		{
			return StringHelper.IndexOfWord(line, Keywords.Enum, 0, false, true) > -1;
		}

		/// <summary>
		/// The name is the leading name after the keyword and one space, as
		/// Identifiers.GetLeadingName reads it. Without that keyword-and-space the result is empty,
		/// and SplitIntoFiles then does not split at this line.
		/// </summary>
		private static string GetClassName(string line)
		{
			if (StringHelper.IndexOfWord(line, Keywords.Class + " ", 0, false, true) > -1)
			{
				int nameStart = StringHelper.IndexOfWord(line, Keywords.Class + " ", 0, false, true) + Keywords.Class.Length + 1;
				return Identifiers.GetLeadingName(line.Substring(nameStart));
			}
			return "";
		}

		private static string GetInterfaceName(string line)
		{
			if (StringHelper.IndexOfWord(line, Keywords.Interface + " ", 0, false, true) > -1)
			{
				int nameStart = StringHelper.IndexOfWord(line, Keywords.Interface + " ", 0, false, true) + Keywords.Interface.Length + 1;
				return Identifiers.GetLeadingName(line.Substring(nameStart));
			}
			return "";
		}

		/// <summary>
		/// Takes the last word before a ':' base type, so 'public enum Color : short' gives Color.
		/// Without a colon it takes the last word of the line after trailing '{' characters are
		/// trimmed.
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

		/// <summary>
		/// Rewrites two-argument substring calls from the start-and-length form to Java's
		/// start-and-end form. Int literals are added, so 'substring(2, 3)' becomes 'substring(2,
		/// 5)'. A length of the form 'x - start' loses its '- start', so 'substring(i, s.length() -
		/// i)' becomes 'substring(i, s.length())'. Otherwise the end is written as 'start +
		/// length'.
		/// </summary>
		internal static void ConvertSubstringCalls(ref string code)
		{
			// Nothing is done for .NET output that keeps .NET names, and a C++ line that returns
			// 'activestring.substring' is left alone.
			if (TargetSettings.IsDotNetOutput && !TargetSettings.UsesJavaNames)
			{
				return;
			}
			if (SourceSettings.Language == SourceLanguage.CPlusCode && StringSearch.StartsWithOrdinal(code.TrimStart(), "return activestring.substring"))
			{
				return;
			}
			int index = -1;
			while ((index = StringHelper.IndexOfCode(code, ".substring(", index + 1, false, true)) > -1)
			{
				int open = StringSearch.IndexOfChar(code, '(', index);
				string arguments = BracketMatcher.GetContents(code, open, BracketType.Round).Trim();
				if (arguments.Length > 0)
				{
					string[] parts = StringHelper.SplitTopLevel(arguments, ',');
					if (parts.Length == 2)
					{
						int close = BracketMatcher.FindClosing(code, open, BracketType.Round);
						string startArgument = parts[0].Trim();
						string lengthArgument = parts[1].Trim();
						// A start of '0' needs no change, because the length is then also the end.
						if (startArgument != "0")
						{
							string endArgument;
							NativeType startType;
							NativeType lengthType;
							if (NumericHelper.IsNumericValue(startArgument, out startType) && startType == NativeType.Int && NumericHelper.IsNumericValue(lengthArgument, out lengthType) && lengthType == NativeType.Int)
							{
								endArgument = (NumericHelper.ParseInteger(startArgument) + NumericHelper.ParseInteger(lengthArgument)).ToString();
							}
							else
							{
								// The two ReplaceText calls bring '-start' and '  - start' to the
								// single form ' - start' before the search for it.
								StringHelper.ReplaceText(ref lengthArgument, "-" + startArgument, " - " + startArgument, false, false, true);
								StringHelper.ReplaceText(ref lengthArgument, "  - " + startArgument, " - " + startArgument, false, false, true);
								if (StringHelper.IndexOfCode(lengthArgument, " - " + startArgument, 0, false, true) > -1)
								{
									StringHelper.ReplaceText(ref lengthArgument, " - " + startArgument, "", false, false, true);
									endArgument = lengthArgument;
								}
								else
								{
									// Since 'start + length' repeats the start expression, a start
									// that holds a call, even inside one pair of brackets, is not
									// repeated this way.
									string unwrapped;
									if (ExpressionHelper.IsEnclosedInParentheses(startArgument))
										unwrapped = startArgument.Substring(1, startArgument.Length - 2);
									else
										unwrapped = startArgument;
									if (StringHelper.IndexOfCode(unwrapped, '(', 0) == -1)
									{
										endArgument = startArgument + " + " + lengthArgument;
									}
									else
									{
										// Instead, the whole 'target.substring(args)' is replaced
										// by a static helper call taking the target and the
										// original arguments, and the helper class is recorded as
										// used. continue skips the in-place rewrite below.
										string target = ExpressionHelper.GetPrecedingOperand(code, index, OperandScanOptions.None);
										int targetIndex = StringSearch.LastIndexOfOrdinal(code, target, index);
										StringHelper.ReplaceRange(ref code, targetIndex, 1 + close - targetIndex, JavaTargetHelperClasses.DotNetToJavaStringHelperClassNamePackageQualified + ".substring(" + target + ", " + arguments + ")");
										HelperClassUsage.Add(HelperClass.DotNetToJavaStringHelper);
										continue;
									}
								}
							}
							// Only the text between the brackets is replaced, so the call keeps
							// its name and target.
							StringHelper.ReplaceRange(ref code, open + 1, close - open - 1, startArgument + ", " + endArgument);
						}
					}
				}
			}
		}

		/// <summary>
		/// Replaces toString() on a string, char or numeric literal, or on a VB char literal, with
		/// 'String.valueOf(literal)', or with System.Convert.ToString for .NET output that keeps
		/// .NET names. A numeric or char literal is a primitive in Java and has no methods. One
		/// pair of brackets around the literal is dropped, so '(5).toString()' becomes
		/// 'String.valueOf(5)'; non-literal targets are left alone.
		/// </summary>
		internal static void ConvertLiteralToString(ref string code)
		{
			int index = -1;
			while ((index = StringHelper.IndexOfCode(code, ".toString()", index + 1, false, true)) > -1)
			{
				string target = ExpressionHelper.GetPrecedingOperand(code, index, OperandScanOptions.None);
				if (target.Length > 0)
				{
					string value;
					if (ExpressionHelper.IsEnclosedInParentheses(target))
						value = target.Substring(1, target.Length - 2).Trim();
					else
						value = target;
					if (StringHelper.IsStringLiteral(value) || StringHelper.IsCharLiteral(value) || NumericHelper.IsNumericLiteral(value) || (SourceSettings.Language == SourceLanguage.VBCode && StringHelper.IsVbCharLiteral(value)))
					{
						int callEnd = index + ".toString()".Length;
						int targetIndex = StringSearch.LastIndexOfOrdinal(code, target, index);
						if (TargetSettings.IsDotNetOutput && !TargetSettings.UsesJavaNames)
							StringHelper.ReplaceRange(ref code, targetIndex, callEnd - targetIndex, "System.Convert.ToString(" + value + ")");
						else
							StringHelper.ReplaceRange(ref code, targetIndex, callEnd - targetIndex, "String.valueOf(" + value + ")");
					}
				}
			}
		}

		/// <summary>
		/// Java type arguments cannot be primitives, so each listed type keyword that stands as a
		/// type argument is replaced by its wrapper name. 'List&lt;int&gt;' becomes
		/// 'List&lt;Integer&gt;', and 'Dictionary&lt;string, uint&gt;' becomes
		/// 'Dictionary&lt;string, UInteger&gt;'. Other uses, such as 'int x', are left alone.
		/// </summary>
		internal static void ConvertPrimitiveTypeArguments(ref string code)
		{
			// A line without '<' cannot hold type arguments and is skipped whole.
			if (StringSearch.IndexOfChar(code, '<') > -1)
			{
				foreach (string typeName in primitiveTypeNames)
				{
					int index = -1;
					while ((index = StringHelper.IndexOfWord(code, typeName, index + 1, false, true)) > -1)
					{
						bool isTypeArgument = false;
						char previous;
						if (index > 0)
							previous = StringHelper.PreviousNonSpaceChar(code, index - 1);
						else
							previous = '\0';
						char next;
						if (index + typeName.Length < code.Length)
							next = StringHelper.NextNonSpaceChar(code, index + typeName.Length);
						else
							next = '\0';

						// A keyword counts as a type argument when it sits between '<' and ',' or
						// '>', between ',' and '>', or between two commas inside angle brackets.
						if (previous == '<' && (next == ',' || next == '>'))
							isTypeArgument = true;
						else if (previous == ',' && next == '>')
							isTypeArgument = true;
						else if (previous == ',' && next == ',' && BracketMatcher.IsInside(code, index, BracketType.Angle))
							isTypeArgument = true;

						if (isTypeArgument)
						{
							string wrapperName = GetWrapperTypeName(typeName);
							if (wrapperName.Length > 0)
							{
								StringHelper.ReplaceRange(ref code, index, typeName.Length, wrapperName);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Removes sizes from an array creation that has an initializer, because Java does not
		/// allow new int[3] {1, 2, 3}; this gives new int[] {1, 2, 3}. A rank's commas are kept
		/// ("[2, 2]" gives "[,]"), which the final pass turns into "[][]".
		/// </summary>
		internal static void RemoveArrayInitializerSizes(ref string code)
		{
			int braceIndex = -1;
			// The scan ends at the first '{' in the line whose previous non-space character is not
			// ']', so only initializers reached before any other brace are handled.
			while ((braceIndex = StringHelper.IndexOfCode(code, "{", braceIndex + 1, false, true)) > -1 && StringHelper.PreviousNonSpaceChar(code, braceIndex - 1) == ']')
			{
				int close = StringSearch.LastIndexOfChar(code, ']', braceIndex);
				int open = BracketMatcher.FindOpeningOutsideStrings(code, close, BracketType.Square);
				// A jagged creation ("[2][]") has earlier bracket pairs; each is walked back over.
				while (open > -1)
				{
					string sizes = code.Substring(open, 1 + close - open);
					string emptied = StringHelper.ReplaceBracketContents(sizes, "[],");
					StringHelper.ReplaceRange(ref code, open, 1 + close - open, emptied);
					close = StringHelper.PreviousNonSpaceChar(code, open - 1) == ']' ? StringSearch.LastIndexOfChar(code, ']', open) : -1;
					open = close > -1 ? BracketMatcher.FindOpeningOutsideStrings(code, close, BracketType.Square) : -1;
				}
			}
		}

		/// <summary>
		/// Only the listed directives count, and the text must begin with '#'. Matching is by
		/// prefix, so a longer directive that starts with one of these, such as '#ifdef', also
		/// counts, while '#region' gives false.
		/// </summary>
		internal static bool IsPreprocessorDirective(string line)
		{
			if (StringSearch.StartsWithChar(line, '#'))
			{
				if (StringSearch.StartsWithOrdinal(line, "#if") || StringSearch.StartsWithOrdinal(line, "#else") || StringSearch.StartsWithOrdinal(line, "#elif") || StringSearch.StartsWithOrdinal(line, "#endif") || StringSearch.StartsWithOrdinal(line, "#define") || StringSearch.StartsWithOrdinal(line, "#undefine"))
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Turns member access on type keywords into Java wrapper members in two passes. First
		/// 'int.' and the like become wrapper names, then the wrapper members are renamed, so
		/// 'int.MaxValue' ends up as 'Integer.MAX_VALUE'. The second group names only wrappers, so
		/// it relies on running after the first.
		/// </summary>
		internal static void ConvertPrimitiveTypeMembers(ref string code)
		{
			// Without a '.' there is no member access to rewrite.
			if (StringSearch.IndexOfChar(code, '.') == -1)
			{
				return;
			}
			StringHelper.ReplaceWord(ref code, "boolean.", "Boolean.", true, false, true);
			StringHelper.ReplaceWord(ref code, "short.", "Short.", true, false, true);
			StringHelper.ReplaceWord(ref code, "ushort.", "UShort.", true, false, true);
			StringHelper.ReplaceWord(ref code, "int.", "Integer.", true, false, true);
			StringHelper.ReplaceWord(ref code, "uint.", "UInteger.", true, false, true);
			StringHelper.ReplaceWord(ref code, "long.", "Long.", true, false, true);
			StringHelper.ReplaceWord(ref code, "ulong.", "ULong.", true, false, true);
			StringHelper.ReplaceWord(ref code, "double.", "Double.", true, false, true);
			StringHelper.ReplaceWord(ref code, "float.", "Float.", true, false, true);
			StringHelper.ReplaceWord(ref code, "char.", "Character.", true, false, true);
			StringHelper.ReplaceWord(ref code, "byte.", "Byte.", true, false, true);
			StringHelper.ReplaceWord(ref code, "sbyte.", "SByte.", true, false, true);
			StringHelper.ReplaceWord(ref code, "Byte.MaxValue", "Byte.MAX_VALUE", true, false, true);
			StringHelper.ReplaceWord(ref code, "SByte.MaxValue", "SByte.MAX_VALUE", true, false, true);
			StringHelper.ReplaceWord(ref code, "Character.MaxValue", "Character.MAX_VALUE", true, false, true);
			StringHelper.ReplaceWord(ref code, "Double.MaxValue", "Double.MAX_VALUE", true, false, true);
			StringHelper.ReplaceWord(ref code, "Float.MaxValue", "Float.MAX_VALUE", true, false, true);
			StringHelper.ReplaceWord(ref code, "Integer.MaxValue", "Integer.MAX_VALUE", true, false, true);
			StringHelper.ReplaceWord(ref code, "UInteger.MaxValue", "UInteger.MAX_VALUE", true, false, true);
			StringHelper.ReplaceWord(ref code, "Long.MaxValue", "Long.MAX_VALUE", true, false, true);
			StringHelper.ReplaceWord(ref code, "ULong.MaxValue", "ULong.MAX_VALUE", true, false, true);
			StringHelper.ReplaceWord(ref code, "Short.MaxValue", "Short.MAX_VALUE", true, false, true);
			StringHelper.ReplaceWord(ref code, "UShort.MaxValue", "UShort.MAX_VALUE", true, false, true);
			StringHelper.ReplaceWord(ref code, "Byte.MinValue", "Byte.MIN_VALUE", true, false, true);
			StringHelper.ReplaceWord(ref code, "SByte.MinValue", "SByte.MIN_VALUE", true, false, true);
			StringHelper.ReplaceWord(ref code, "Character.MinValue", "Character.MIN_VALUE", true, false, true);
			StringHelper.ReplaceWord(ref code, "Integer.MinValue", "Integer.MIN_VALUE", true, false, true);
			StringHelper.ReplaceWord(ref code, "UInteger.MinValue", "UInteger.MIN_VALUE", true, false, true);
			StringHelper.ReplaceWord(ref code, "Long.MinValue", "Long.MIN_VALUE", true, false, true);
			StringHelper.ReplaceWord(ref code, "ULong.MinValue", "ULong.MIN_VALUE", true, false, true);
			StringHelper.ReplaceWord(ref code, "Short.MinValue", "Short.MIN_VALUE", true, false, true);
			StringHelper.ReplaceWord(ref code, "UShort.MinValue", "UShort.MIN_VALUE", true, false, true);
			// Java's Double.MIN_VALUE is the smallest positive double, not the most negative one,
			// so the .NET minimum becomes the negated maximum, and the .NET Epsilon, the smallest
			// positive value, maps to MIN_VALUE.
			StringHelper.ReplaceWord(ref code, "Double.MinValue", "-Double.MAX_VALUE", true, false, true);
			StringHelper.ReplaceWord(ref code, "Float.MinValue", "-Float.MAX_VALUE", true, false, true);
			StringHelper.ReplaceWord(ref code, "Double.Epsilon", "Double.MIN_VALUE", true, false, true);
			StringHelper.ReplaceWord(ref code, "Float.Epsilon", "Float.MIN_VALUE", true, false, true);
			StringHelper.ReplaceWord(ref code, "Double.PositiveInfinity", "Double.POSITIVE_INFINITY", true, false, true);
			StringHelper.ReplaceWord(ref code, "Float.PositiveInfinity", "Float.POSITIVE_INFINITY", true, false, true);
			StringHelper.ReplaceWord(ref code, "Double.NegativeInfinity", "Double.NEGATIVE_INFINITY", true, false, true);
			StringHelper.ReplaceWord(ref code, "Float.NegativeInfinity", "Float.NEGATIVE_INFINITY", true, false, true);
			StringHelper.ReplaceWord(ref code, "Double.IsInfinity", "Double.isInfinite", true, false, true);
			StringHelper.ReplaceWord(ref code, "Float.IsInfinity", "Float.isInfinite", true, false, true);
			StringHelper.ReplaceWord(ref code, "Double.IsNaN", "Double.isNaN", true, false, true);
			StringHelper.ReplaceWord(ref code, "Float.IsNaN", "Float.isNaN", true, false, true);
		}

		/// <summary>
		/// Maps parse calls on the unsigned wrapper names to the parse method of the signed Java
		/// wrapper of the same width.
		/// </summary>
		internal static void ConvertUnsignedParseMethods(ref string code)
		{
			StringHelper.ReplaceWord(ref code, "SByte.parseSByte", "Byte.parseByte", true, false, true);
			StringHelper.ReplaceWord(ref code, "UShort.parseUShort", "Short.parseShort", true, false, true);
			StringHelper.ReplaceWord(ref code, "UInteger.parseUInt", "Integer.parseInt", true, false, true);
			StringHelper.ReplaceWord(ref code, "ULong.parseULong", "Long.parseLong", true, false, true);
		}

		/// <summary>
		/// Removes the unsigned type names. For .NET output they become System type names, such as
		/// uint to System.UInt32. For Java output each becomes the signed type of the same width,
		/// such as uint to int and UInteger to Integer. Parse calls are renamed first in both
		/// cases.
		/// </summary>
		internal static void ConvertUnsignedTypes(ref string code)
		{
			ConvertUnsignedParseMethods(ref code);
			if (TargetSettings.IsDotNetOutput)
			{
				StringHelper.ReplaceWord(ref code, "SByte", "System.SByte", true, false, true);
				StringHelper.ReplaceWord(ref code, "sbyte.", "System.SByte.", true, false, true);
				StringHelper.ReplaceWord(ref code, "uint.", "System.UInt32.", true, false, true);
				StringHelper.ReplaceWord(ref code, "ulong.", "System.UInt64.", true, false, true);
				StringHelper.ReplaceWord(ref code, "ushort.", "System.UInt16.", true, false, true);
				// The lowercase names followed by a dot are handled before the bare lowercase
				// names, so member accesses are rewritten only once.
				StringHelper.ReplaceWord(ref code, "sbyte", "System.SByte", true, false, true);
				StringHelper.ReplaceWord(ref code, "uint", "System.UInt32", true, false, true);
				StringHelper.ReplaceWord(ref code, "ulong", "System.UInt64", true, false, true);
				StringHelper.ReplaceWord(ref code, "ushort", "System.UInt16", true, false, true);
				StringHelper.ReplaceWord(ref code, "UInteger", "System.UInt32", true, false, true);
				StringHelper.ReplaceWord(ref code, "ULong", "System.UInt64", true, false, true);
				StringHelper.ReplaceWord(ref code, "UShort", "System.UInt16", true, false, true);
				return;
			}
			// The Java branch uses the same order, with dotted forms before bare names.
			StringHelper.ReplaceWord(ref code, "sbyte.", "Byte.", true, false, true);
			StringHelper.ReplaceWord(ref code, "uint.", "Integer.", true, false, true);
			StringHelper.ReplaceWord(ref code, "ulong.", "Long.", true, false, true);
			StringHelper.ReplaceWord(ref code, "ushort.", "Short.", true, false, true);
			StringHelper.ReplaceWord(ref code, "sbyte", "byte", true, false, true);
			StringHelper.ReplaceWord(ref code, "uint", "int", true, false, true);
			StringHelper.ReplaceWord(ref code, "ulong", "long", true, false, true);
			StringHelper.ReplaceWord(ref code, "ushort", "short", true, false, true);
			StringHelper.ReplaceWord(ref code, "SByte", "Byte", true, false, true);
			StringHelper.ReplaceWord(ref code, "java.lang.SByte", "java.lang.Byte", true, false, true);
			StringHelper.ReplaceWord(ref code, "UInteger", "Integer", true, false, true);
			StringHelper.ReplaceWord(ref code, "java.lang.UInteger", "java.lang.Integer", true, false, true);
			StringHelper.ReplaceWord(ref code, "ULong", "Long", true, false, true);
			StringHelper.ReplaceWord(ref code, "java.lang.ULong", "java.lang.Long", true, false, true);
			StringHelper.ReplaceWord(ref code, "UShort", "Short", true, false, true);
			StringHelper.ReplaceWord(ref code, "java.lang.UShort", "java.lang.Short", true, false, true);
		}

		/// <summary>
		/// Recognizes every spelling used for the four unsigned kinds: keyword, wrapper name and
		/// System name. byte counts as unsigned because the C# byte is unsigned; sbyte is not
		/// listed.
		/// </summary>
		internal static bool IsUnsignedType(string typeName, out UnsignedKind unsignedKind)
		{
			switch (typeName)
			{
				case "byte":
				case "Byte":
				case "System.Byte":
					unsignedKind = UnsignedKind.UnsignedByte;
					return true;
				case "uint":
				case "UInteger":
				case "UInt32":
				case "System.UInt32":
					unsignedKind = UnsignedKind.UnsignedInt;
					return true;
				case "ushort":
				case "UShort":
				case "UInt16":
				case "System.UInt16":
					unsignedKind = UnsignedKind.UnsignedShort;
					return true;
				case "ulong":
				case "ULong":
				case "UInt64":
				case "System.UInt64":
					unsignedKind = UnsignedKind.UnsignedLong;
					return true;
				default:
					unsignedKind = UnsignedKind.NotApplicable;
					return false;
			}
		}

		/// <summary>
		/// Handles one use of an unsigned variable that the caller found at start to end. A write
		/// to it, by '=', a compound assignment, '++' or '--', is never masked, and a plain '='
		/// with a numeric literal gets a cast when the literal is above the signed range. With
		/// masking on, other reads become '(x &amp; mask)', so a Java byte holding bits for 200
		/// reads as 200 and not -56, unless the context shows no conversion is needed.
		/// </summary>
		internal static void MaskUnsignedVariable(ref string code, UnsignedKind unsignedKind, string variableName, ref int start, ref int end)
		{
			bool isAssigned = false;
			if (end < code.Length)
			{
				char next = StringHelper.NextNonSpaceChar(code, end);
				if (next == '=')
				{
					int equalsIndex = StringSearch.IndexOfChar(code, '=', end);
					// A second '=' makes this the comparison '==', not an assignment.
					if (code[equalsIndex + 1] != '=')
					{
						isAssigned = true;
						// The assigned value is the rest of the line without its ';'.
						string value = code.Substring(equalsIndex + 1).Trim().TrimEnd(';');
						int valueIndex = StringSearch.IndexOfOrdinal(code, value, equalsIndex + 1);
						if (NumericHelper.IsNumericLiteral(value))
						{
							// A hex literal is parsed from its digits after '0x'. A cast is added
							// when the value sets the signed type's top bit: byte 200 becomes
							// '(byte)200', and 0xFF becomes '(byte)0xFF'.
							bool isHex = value.Length > 2 && (StringSearch.StartsWithOrdinal(value, "0x") || StringSearch.StartsWithOrdinal(value, "0X"));
							string cast = "";
							string literalText = value;
							switch (unsignedKind)
							{
								case UnsignedKind.UnsignedByte:
									byte byteValue;
									if (byte.TryParse(value, out byteValue) || (isHex && byte.TryParse(value.Substring(2), NumberStyles.HexNumber, CultureInfo.CurrentCulture, out byteValue)))
									{
										if (byteValue > 127)
											cast = "(byte)";
									}
									break;
								case UnsignedKind.UnsignedShort:
									ushort shortValue;
									if (ushort.TryParse(value, out shortValue) || (isHex && ushort.TryParse(value.Substring(2), NumberStyles.HexNumber, CultureInfo.CurrentCulture, out shortValue)))
									{
										if (shortValue > 32767)
											cast = "(short)";
									}
									break;
								case UnsignedKind.UnsignedInt:
									uint intValue;
									if (uint.TryParse(value, out intValue) || (isHex && uint.TryParse(value.Substring(2), NumberStyles.HexNumber, CultureInfo.CurrentCulture, out intValue)))
									{
										// For example uint 3000000000 becomes '(int)3000000000L',
										// while 0xFFFFFFFF becomes '(int)0xFFFFFFFF', since a Java
										// int hex literal may have its top bit set.
										if (intValue > 2147483647u)
										{
											cast = "(int)";
											// A decimal literal above int range needs the long suffix in Java.
											if (!isHex)
												literalText = value + "L";
										}
									}
									break;
								case UnsignedKind.UnsignedLong:
									ulong longValue;
									if (ulong.TryParse(value, out longValue) || (isHex && ulong.TryParse(value.Substring(2), NumberStyles.HexNumber, CultureInfo.CurrentCulture, out longValue)))
									{
										// For example 18446744073709551615 becomes '(long)-1L',
										// because the unchecked conversion of all 64 bits set
										// gives -1.
										if (longValue > 9223372036854775807ul)
										{
											cast = "(long)";
											// Java has no literal above long range, so the decimal value is written
											// as its signed equivalent; a hex literal needs the long suffix.
											literalText = isHex ? value + "L" : unchecked((long)longValue).ToString(CultureInfo.InvariantCulture) + "L";
										}
									}
									break;
							}
							if (cast.Length > 0)
							{
								// The literal is removed and the cast text is put in at the same
								// index, so no text before it moves.
								code = code.Remove(valueIndex, value.Length).Insert(valueIndex, cast + literalText);
							}
						}
					}
				}
				else if (next == '+')
				{
					if (StringSearch.StartsWithOrdinal(code.Substring(end).TrimStart(), "++") || StringSearch.StartsWithOrdinal(code.Substring(end).TrimStart(), "+="))
						isAssigned = true;
				}
				else if (next == '-')
				{
					if (StringSearch.StartsWithOrdinal(code.Substring(end).TrimStart(), "--") || StringSearch.StartsWithOrdinal(code.Substring(end).TrimStart(), "-="))
						isAssigned = true;
				}
				else if (next == '*')
				{
					if (StringSearch.StartsWithOrdinal(code.Substring(end).TrimStart(), "*="))
						isAssigned = true;
				}
				else if (next == '/')
				{
					if (StringSearch.StartsWithOrdinal(code.Substring(end).TrimStart(), "/="))
						isAssigned = true;
				}
				else if (next == '|')
				{
					if (StringSearch.StartsWithOrdinal(code.Substring(end).TrimStart(), "|="))
						isAssigned = true;
				}
				else if (next == '&')
				{
					if (StringSearch.StartsWithOrdinal(code.Substring(end).TrimStart(), "&="))
						isAssigned = true;
				}
				else if (next == '%')
				{
					if (StringSearch.StartsWithOrdinal(code.Substring(end).TrimStart(), "%="))
						isAssigned = true;
				}
				else if (next == '<')
				{
					if (StringSearch.StartsWithOrdinal(code.Substring(end).TrimStart(), "<<="))
						isAssigned = true;
				}
				else if (next == '>')
				{
					if (StringSearch.StartsWithOrdinal(code.Substring(end).TrimStart(), ">>="))
						isAssigned = true;
				}
				else if (code.Substring(0, start).Trim() == "--" || code.Substring(0, start).Trim() == "++")
				{
					isAssigned = true;
				}
			}

			// Masking applies only with the option on, only when start is above 0, and never to
			// ulong, for which GetUnsignedMask has no mask, or to writes.
			if (JavaTargetCommonOptions.UnsignedMasking && unsignedKind != UnsignedKind.UnsignedLong && !isAssigned && start > 0)
			{
				// Each return below leaves the read unmasked: an '&' right after it, 'return x;',
				// a declaration after 'byte', 'ushort' or 'uint', a ',' outside round brackets or
				// outside braces, a '{' right before it, or a RefObject constructor argument.
				if (end < code.Length && StringHelper.NextNonSpaceChar(code, end) == '&')
				{
					return;
				}
				if (StringHelper.StartsWithWord(code.TrimStart(), Keywords.Return, false, true))
				{
					string returned = code.TrimStart().Substring(Keywords.Return.Length).Trim().TrimEnd(';');
					if (returned == variableName || returned == "(" + variableName + ")")
					{
						return;
					}
				}
				char previous = StringHelper.PreviousNonSpaceChar(code, start - 1);
				string before = code.Substring(0, start);
				if (StringHelper.EndsWithWord(before, "byte ", false, true) || StringHelper.EndsWithWord(before, "ushort ", false, true) || StringHelper.EndsWithWord(before, "uint ", false, true))
					return;
				if (previous == ',' && !BracketMatcher.IsInside(code, start, BracketType.Round))
					return;
				if (previous == '{')
					return;
				if (previous == ',' && !BracketMatcher.IsInside(code, start, BracketType.Curly))
					return;
				if (StringHelper.EndsWithWord(before, "RefObject<byte>(", false, true) || StringHelper.EndsWithWord(before, "RefObject<ushort>(", false, true) || StringHelper.EndsWithWord(before, "RefObject<uint>(", false, true))
					return;

				// When the read is the right side of an assignment to a known simple variable, a
				// byte read into short or ushort gets '(short)(x & 0xFF)', because the masked
				// value is an int in Java. A read into a variable of the same unsigned type needs
				// no mask and returns.
				bool castToShort = false;
				string assignedVariable;
				if (Blocks.TryGetAssignedVariable(code, start, out assignedVariable))
				{
					string typeName;
					string genericArguments;
					string arrayRank;
					if (TypeHelper.TryGetVariableType(assignedVariable, true, out typeName, out genericArguments, out arrayRank) && genericArguments.Length == 0 && arrayRank.Length == 0)
					{
						NativeType assignedType = TypeHelper.GetNativeType(typeName);
						if ((assignedType == NativeType.Short || assignedType == NativeType.UnsignedShort) && unsignedKind == UnsignedKind.UnsignedByte)
						{
							castToShort = true;
						}
						else
						{
							if (unsignedKind == UnsignedKind.UnsignedByte && assignedType == NativeType.Byte)
								return;
							if (unsignedKind == UnsignedKind.UnsignedShort && assignedType == NativeType.UnsignedShort)
								return;
							if (unsignedKind == UnsignedKind.UnsignedInt && assignedType == NativeType.UnsignedInt)
								return;
						}
					}
				}
				else
				{
					// With no assignment, a read that is a call argument, after a ',' or right
					// after the '(' of a name that is not a statement keyword, is left as is;
					// brackets after if or while still get the mask.
					if (previous == ',')
					{
						return;
					}
					if (previous == '(')
					{
						char following = StringHelper.NextNonSpaceChar(code, end);
						if (following == ',')
						{
							return;
						}
						int open = StringSearch.LastIndexOfChar(code, '(', start - 1);
						if (open > 0)
						{
							char beforeOpen = StringHelper.PreviousNonSpaceChar(code, open - 1);
							if (Identifiers.IsIdentifierChar(beforeOpen))
							{
								string methodName = Identifiers.GetTrailingIdentifier(code.Substring(0, open));
								if (methodName.Length > 0 && !JavaKeywords.IsStatementKeyword(methodName))
								{
									return;
								}
							}
						}
					}
				}

				// The plain replacement adds one '(' before the variable, so start and end move by
				// 1; with the short cast they move by the 8 characters of '(short)('.
				string mask = GetUnsignedMask(unsignedKind);
				if (castToShort)
				{
					StringHelper.ReplaceRange(ref code, start, end - start, "(short)(" + variableName + " & " + mask + ")");
					start = start + "(short)(".Length;
					end = end + "(short)(".Length;
					return;
				}
				StringHelper.ReplaceRange(ref code, start, end - start, "(" + variableName + " & " + mask + ")");
				start = start + 1;
				end = end + 1;
			}
		}

		/// <summary>
		/// The uint mask has the L suffix, so the and-operation is done in long and 0xFFFFFFFF
		/// keeps its value 4294967295 instead of -1 as an int. Masking off, ulong, or any other
		/// kind gives an empty string, which callers treat as no mask.
		/// </summary>
		internal static string GetUnsignedMask(UnsignedKind unsignedKind)
		{
			if (JavaTargetCommonOptions.UnsignedMasking)
			{
				switch (unsignedKind)
				{
					case UnsignedKind.UnsignedByte:
						return "0xFF";
					case UnsignedKind.UnsignedShort:
						return "0xFFFF";
					case UnsignedKind.UnsignedInt:
						return "0xFFFFFFFFL";
					default:
						return "";
				}
			}
			return "";
		}

		/// <summary>
		/// Masks a plain unsigned variable on the right of an assignment when the target is a wider
		/// signed type: byte into short, int or long with 0xFF; ushort into int or long with
		/// 0xFFFF; uint into long with 0xFFFFFFFFL. So 'int i = b' with b a byte gives '(b &amp;
		/// 0xFF)', and a short target also gets a cast, '(short)(b &amp; 0xFF)'. Values that
		/// already contain '&amp;', numeric literals, generic or array targets, and values whose
		/// type is not found are left alone.
		/// </summary>
		internal static void MaskUnsignedAssignment(NativeType targetType, string genericArguments, string arrayRank, ref string value)
		{
			if (JavaTargetCommonOptions.UnsignedMasking && genericArguments.Length == 0 && arrayRank.Length == 0)
			{
				if (targetType == NativeType.Short || targetType == NativeType.Int || targetType == NativeType.Long)
				{
					string typeName;
					string valueGenericArguments;
					string valueArrayRank;
					if (StringSearch.IndexOfChar(value, '&') == -1 && !NumericHelper.IsNumericLiteral(value) && TypeHelper.TryGetVariableType(value, true, out typeName, out valueGenericArguments, out valueArrayRank) && valueGenericArguments.Length == 0 && valueArrayRank.Length == 0)
					{
						NativeType valueType = TypeHelper.GetNativeType(typeName);
						string mask = "";
						if (valueType == NativeType.Byte)
						{
							mask = GetUnsignedMask(UnsignedKind.UnsignedByte);
						}
						else if (valueType == NativeType.UnsignedShort && (targetType == NativeType.Int || targetType == NativeType.Long))
						{
							mask = GetUnsignedMask(UnsignedKind.UnsignedShort);
						}
						else if (valueType == NativeType.UnsignedInt && targetType == NativeType.Long)
						{
							mask = GetUnsignedMask(UnsignedKind.UnsignedInt);
						}
						if (mask.Length > 0)
						{
							if (targetType == NativeType.Short)
							{
								value = "(short)(" + value + " & " + mask + ")";
								return;
							}
							value = "(" + value + " & " + mask + ")";
						}
					}
				}
			}
		}

		/// <summary>
		/// Wraps the operand of each (byte), (ushort) and (uint) cast as '(x &amp; mask)', so
		/// '(byte)x' becomes '(byte)(x &amp; 0xFF)'. An operand that already ends with the mask and
		/// ')' is skipped. The closing text is inserted before the '(' so the operand index found
		/// first stays valid.
		/// </summary>
		internal static void MaskUnsignedCasts(ref string code)
		{
			if (JavaTargetCommonOptions.UnsignedMasking)
			{
				foreach (string cast in unsignedCasts.Keys)
				{
					int index = -1;
					while ((index = StringHelper.IndexOfCode(code, cast, index + 1, false, true)) > -1)
					{
						int castEnd = index + cast.Length;
						string operand = ExpressionHelper.GetFollowingOperand(code, castEnd - 1, OperandScanOptions.UnaryOps);
						if (operand.Length > 0)
						{
							string mask = GetUnsignedMask(unsignedCasts[cast]);
							if (!StringHelper.EndsWithWord(operand, mask + ")", false, false) && !StringHelper.EndsWithWord(operand, mask + " )", false, false))
							{
								int operandIndex = StringSearch.IndexOfOrdinal(code, operand, castEnd);
								int operandEnd = operandIndex + operand.Length;
								code = code.Insert(operandEnd, " & " + mask + ")");
								code = code.Insert(operandIndex, "(");
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Replaces a numeric cast on a RefObject value field with an unboxing call. The cast
		/// before the target is removed and a method such as '.intValue()' is appended after the
		/// field, so the boxed value is unboxed by a call. Unsigned and sbyte casts use the
		/// same-width signed method, and other casts are left alone.
		/// </summary>
		internal static void ConvertRefObjectCasts(ref string code)
		{
			if (StringSearch.IndexOfChar(code, '(') == -1 || StringSearch.IndexOfChar(code, '.') == -1)
			{
				return;
			}
			int index = -1;
			while ((index = StringHelper.IndexOfCode(code, "." + JavaTargetHelperClasses.RefObjectArgValueFieldName, index + 1, false, true)) > -1)
			{
				string target = Identifiers.GetTrailingIdentifier(code.Substring(0, index));
				if (target.Length > 0)
				{
					int targetIndex = StringSearch.LastIndexOfOrdinal(code, target, index);
					string before = code.Substring(0, targetIndex).TrimEnd();
					if (StringSearch.EndsWithChar(before, ')'))
					{
						string unboxingMethod;
						if (StringSearch.EndsWithOrdinal(before, "(byte)") || StringSearch.EndsWithOrdinal(before, "(sbyte)"))
							unboxingMethod = "byteValue";
						else if (StringSearch.EndsWithOrdinal(before, "(short)") || StringSearch.EndsWithOrdinal(before, "(ushort)"))
							unboxingMethod = "shortValue";
						else if (StringSearch.EndsWithOrdinal(before, "(int)") || StringSearch.EndsWithOrdinal(before, "(uint)"))
							unboxingMethod = "intValue";
						else if (StringSearch.EndsWithOrdinal(before, "(long)") || StringSearch.EndsWithOrdinal(before, "(ulong)"))
							unboxingMethod = "longValue";
						else if (StringSearch.EndsWithOrdinal(before, "(double)"))
							unboxingMethod = "doubleValue";
						else if (StringSearch.EndsWithOrdinal(before, "(float)"))
							unboxingMethod = "floatValue";
						else
							unboxingMethod = "";

						if (unboxingMethod.Length > 0)
						{
							// The unboxing call is added only when the field is not already
							// followed by it.
							int fieldEnd = index + 1 + JavaTargetHelperClasses.RefObjectArgValueFieldName.Length;
							if (!StringSearch.StartsWithOrdinal(code.Substring(fieldEnd), "." + unboxingMethod))
							{
								code = code.Insert(fieldEnd, "." + unboxingMethod + "()");
							}
							// The cast is removed last, from its '(' up to the target. It lies
							// left of the insert, so its position is still valid.
							int castStart = StringSearch.LastIndexOfChar(code, '(', targetIndex - 1);
							code = code.Remove(castStart, targetIndex - castStart);
						}
					}
				}
			}
		}

		/// <summary>
		/// Unsigned and sbyte keywords map to the wrapper names UShort, UInteger, ULong and SByte,
		/// which ConvertUnsignedTypes renames for Java output. Any other text gives an empty
		/// string.
		/// </summary>
		internal static string GetWrapperTypeName(string typeName)
		{
			switch (typeName)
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
		/// The same mapping keyed by NativeType; an empty result means the type has no wrapper.
		/// </summary>
		internal static string GetWrapperTypeName(NativeType nativeType)
		{
			switch (nativeType)
			{
				case NativeType.Float:
					return "Float";
				case NativeType.Boolean:
					return "Boolean";
				case NativeType.Double:
					return "Double";
				case NativeType.Byte:
					return "Byte";
				case NativeType.SByte:
					return "SByte";
				case NativeType.Char:
					return "Character";
				case NativeType.Short:
					return "Short";
				case NativeType.UnsignedShort:
					return "UShort";
				case NativeType.Int:
					return "Integer";
				case NativeType.UnsignedInt:
					return "UInteger";
				case NativeType.Long:
					return "Long";
				case NativeType.UnsignedLong:
					return "ULong";
				default:
					return "";
			}
		}

		/// <summary>
		/// Unsigned types and sbyte use the parse method of the same-width signed Java wrapper;
		/// types without one, such as decimal, give an empty string.
		/// </summary>
		internal static string GetParseMethod(NativeType nativeType)
		{
			switch (nativeType)
			{
				case NativeType.Float:
					return "Float.parseFloat";
				case NativeType.Boolean:
					return "Boolean.parseBoolean";
				case NativeType.Double:
					return "Double.parseDouble";
				case NativeType.Byte:
				case NativeType.SByte:
					return "Byte.parseByte";
				case NativeType.Short:
				case NativeType.UnsignedShort:
					return "Short.parseShort";
				case NativeType.Int:
				case NativeType.UnsignedInt:
					return "Integer.parseInt";
				case NativeType.Long:
				case NativeType.UnsignedLong:
					return "Long.parseLong";
				default:
					return "";
			}
		}

		/// <summary>
		/// Float's '0F' keeps the literal a float, and Character's default is the escaped null
		/// character; unknown names give an empty string.
		/// </summary>
		internal static string GetWrapperDefaultValue(string wrapperType)
		{
			switch (wrapperType)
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

		internal static string GetUnboxingMethod(string wrapperType)
		{
			switch (wrapperType)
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
		/// Each keyword must be followed by a space, so an identifier that only begins with a
		/// modifier word does not count.
		/// </summary>
		internal static bool StartsWithAccessModifier(string line)
		{
			if (StringSearch.StartsWithOrdinal(line.TrimStart(), Keywords.Private + " ") || StringSearch.StartsWithOrdinal(line.TrimStart(), Keywords.Public + " ") || StringSearch.StartsWithOrdinal(line.TrimStart(), Keywords.Protected + " ") || StringSearch.StartsWithOrdinal(line.TrimStart(), Keywords.Internal + " "))
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// The first keyword found in this order wins, and the two-word protected internal form is
		/// tested before internal and protected so that it is returned whole.
		/// </summary>
		internal static string GetAccessModifier(string line)
		{
			if (StringHelper.IndexOfWord(line, Keywords.Public, 0, false, true) > -1)
				return Keywords.Public;
			if (StringHelper.IndexOfWord(line, Keywords.Private, 0, false, true) > -1)
				return Keywords.Private;
			if (StringHelper.IndexOfWord(line, Keywords.Protected + " " + Keywords.Internal, 0, false, true) > -1)
				return Keywords.Protected + " " + Keywords.Internal;
			if (StringHelper.IndexOfWord(line, Keywords.Internal, 0, false, true) > -1)
				return Keywords.Internal;
			if (StringHelper.IndexOfWord(line, Keywords.Protected, 0, false, true) > -1)
				return Keywords.Protected;
			return "";
		}

		/// <summary>
		/// Each whole-word use of each listed variable gets the RefObject value field appended, so
		/// a direct use becomes an access to the boxed value.
		/// </summary>
		internal static void AppendRefObjectValueFields(ref string code, List<string> variableNames)
		{
			foreach (string variableName in variableNames)
			{
				StringHelper.ReplaceWord(ref code, variableName, variableName + "." + JavaTargetHelperClasses.RefObjectArgValueFieldName, true, false, true);
			}
		}

		/// <summary>
		/// Drops '.clone()' after each listed variable and keeps the variable itself.
		/// </summary>
		internal static void RemoveCloneCalls(ref string code, List<string> variableNames)
		{
			foreach (string variableName in variableNames)
			{
				StringHelper.ReplaceWord(ref code, variableName + ".clone()", variableName, true, false, true);
			}
		}

		/// <summary>
		/// Inside string and char literals, turns 'x' escapes into 'u' escapes and pads both to
		/// four hex digits, so an escape written with x41 ends up written with u0041. The escape
		/// character searched for is Path.DirectorySeparatorChar, which is a backslash on Windows.
		/// The loop needs the match index to be above 0, so a match at the very start of code ends
		/// it.
		/// </summary>
		internal static void ConvertEscapeSequences(ref string code)
		{
			char[] escapeLetters = new char[] { 'x', 'u' };
			for (int letterIndex = 0; letterIndex < escapeLetters.Length; letterIndex++)
			{
				int index = -1;
				while (index + 1 < code.Length && (index = StringSearch.IndexOfOrdinal(code, Path.DirectorySeparatorChar.ToString() + escapeLetters[letterIndex].ToString(), index + 1)) > 0)
				{
					if (code.Length < index + 2)
					{
						return;
					}
					if (StringHelper.IsInsideStringLiteral(code, index) || StringHelper.IsInsideCharLiteral(code, index))
					{
						int digitCount = NumericHelper.CountHexDigits(code, index + 1);
						if (digitCount > 0)
						{
							if (escapeLetters[letterIndex] == 'x' && code.Length > index + 2)
							{
								StringHelper.ReplaceRange(ref code, index + 1, 1, "u");
							}
							// Zeros are inserted right after the letter, 4 minus the digit count
							// of them, so two digits get two zeros.
							if (digitCount < 4)
							{
								code = code.Insert(index + 2, new string('0', 4 - digitCount));
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Java accepts explicit type arguments only on a qualified call, so an unqualified generic
		/// call 'Foo&lt;T&gt;(x)' gets 'this.' or, for a static method, the class name and a dot in
		/// front. All three positions move by the inserted length, 5 for 'this.', and qualifier
		/// returns what was used. Nothing changes unless the expression starts at the method name
		/// and '&lt;' follows it.
		/// </summary>
		internal static void QualifyGenericMethodCall(ref string code, string methodName, bool isStatic, string className, ref string qualifier, ref int methodStart, ref int expressionStart, ref int expressionEnd)
		{
			if (expressionStart == methodStart)
			{
				int nameEnd = methodStart + methodName.Length;
				if (nameEnd < code.Length)
				{
					char next = StringHelper.NextNonSpaceChar(code, nameEnd);
					if (next == '<')
					{
						if (isStatic)
							qualifier = className;
						else
							qualifier = "this";
						code = code.Insert(methodStart, qualifier + ".");
						int shift = qualifier.Length + 1;
						methodStart = methodStart + shift;
						expressionStart = expressionStart + shift;
						expressionEnd = expressionEnd + shift;
					}
				}
			}
		}

		/// <summary>
		/// Moves type arguments from after the method name to after the dot, Java's order, so
		/// 'Util.Convert&lt;String&gt;(x)' becomes 'Util.&lt;String&gt;Convert(x)'. Only names that
		/// contain a dot are moved, and not after new, where the arguments belong to the created
		/// type.
		/// </summary>
		internal static void MoveGenericMethodArguments(ref string code)
		{
			if (StringSearch.IndexOfChar(code, '.') == -1)
			{
				return;
			}
			int index = -1;
			while ((index = StringHelper.IndexOfCode(code, '>', index + 1)) > -1)
			{
				if (StringHelper.NextNonSpaceChar(code, index + 1) == '(')
				{
					int open = BracketMatcher.FindOpeningAngle(code, index);
					if (open > -1)
					{
						string methodName = Identifiers.GetTrailingIdentifier(code.Substring(0, open));
						if (methodName.Length > 0 && StringSearch.LastIndexOfChar(methodName, '.') > -1)
						{
							int nameIndex = StringSearch.LastIndexOfOrdinal(code, methodName, open);
							if (Identifiers.GetTrailingIdentifier(code.Substring(0, nameIndex)) != Keywords.New)
							{
								// dotIndex lies left of the removed text, so it is still valid
								// when the arguments are put back in after the dot.
								int dotIndex = StringSearch.LastIndexOfChar(code, '.', open);
								string typeArguments = code.Substring(open, 1 + index - open);
								code = code.Remove(open, 1 + index - open);
								code = code.Insert(dotIndex + 1, typeArguments);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Turns '==' and '!=' against a string literal on the right into equals calls, since '=='
		/// compares references in Java. 's == "a"' becomes 's.equals("a")', and 's != "a"' becomes
		/// '! s.equals("a")'. A literal followed by '.', '(' or '[' is part of a longer expression
		/// and is skipped, as is a literal on the left of the comparison. The scan stops at a
		/// literal with no closing quote.
		/// </summary>
		internal static void ConvertStringComparisons(ref string code)
		{
			int quoteIndex = -1;
			while ((quoteIndex = StringSearch.IndexOfOrdinal(code, "\"", quoteIndex + 1)) > -1)
			{
				bool isEquality = StringSearch.EndsWithOrdinal(code.Substring(0, quoteIndex).TrimEnd(), "==");
				bool isInequality;
				if (isEquality)
					isInequality = false;
				else
					isInequality = StringSearch.EndsWithOrdinal(code.Substring(0, quoteIndex).TrimEnd(), "!=");
				int closingQuote = StringHelper.FindClosingQuote(code, quoteIndex);
				if (closingQuote <= -1)
				{
					break;
				}
				if (isEquality || isInequality)
				{
					char next;
					if (closingQuote + 1 == code.Length)
						next = '\0';
					else
						next = StringHelper.NextNonSpaceChar(code, closingQuote + 1);
					if (next == '.' || next == '(' || next == '[')
					{
						quoteIndex = closingQuote;
					}
					else
					{
						int equalsIndex = StringSearch.LastIndexOfChar(code, '=', quoteIndex);
						string literal = ExpressionHelper.GetFollowingOperand(code, equalsIndex, OperandScanOptions.None);
						int literalIndex = StringSearch.IndexOfOrdinal(code, literal, equalsIndex);
						int literalEnd = literalIndex + literal.Length;
						if (isEquality)
						{
							int operatorIndex = StringSearch.LastIndexOfOrdinal(code, "==", quoteIndex);
							code = code.Substring(0, operatorIndex).TrimEnd() + ".equals(" + literal.Trim() + ")" + code.Substring(literalEnd);
							// quoteIndex moves to the closing quote of the literal just handled,
							// so the scan goes on after it.
							quoteIndex = StringSearch.IndexOfOrdinal(code, "\"", operatorIndex);
							quoteIndex = StringHelper.FindClosingQuote(code, quoteIndex);
						}
						else
						{
							int operatorIndex = StringSearch.LastIndexOfOrdinal(code, "!=", quoteIndex);
							string left = ExpressionHelper.GetPrecedingOperand(code, operatorIndex, OperandScanOptions.None).Trim();
							if (left.Length > 0)
							{
								code = code.Substring(0, operatorIndex).TrimEnd() + ".equals(" + literal.Trim() + ")" + code.Substring(literalEnd);
								int leftIndex = StringSearch.LastIndexOfOrdinal(code, left, operatorIndex);
								code = code.Insert(leftIndex, " ! ");
								operatorIndex += 3;
								// The inserted ' ! ' can meet an existing space, and the resulting
								// double space is collapsed to one.
								StringHelper.ReplaceText(ref code, "  ! ", " ! ", false, false, true);
								quoteIndex = StringSearch.IndexOfOrdinal(code, "\"", operatorIndex);
								quoteIndex = StringHelper.FindClosingQuote(code, quoteIndex);
							}
							else
							{
								quoteIndex = closingQuote;
							}
						}
					}
				}
				else
				{
					quoteIndex = closingQuote;
				}
			}
		}

		/// <summary>
		/// Builds the Java loop header and first body line for a foreach over collection. Arrays
		/// get a counted loop over '.length' with 'arr[arrIterator]' as the element, strings a loop
		/// over 'length()' with 'charAt', and anything else an explicit java.util.Iterator loop
		/// using 'next()'. The counter is named after the collection when that is a simple name
		/// without dots, otherwise a default name is used. The element line is indented one level
		/// further and passed through ConvertDeclaration.
		/// </summary>
		internal static void ConvertForEach(string collection, string indentation, string variableName, string typeName, string typeArguments, List<string> lines, int lineIndex, out string loopHeader, out string loopVariable)
		{
			string collectionType;
			string genericArguments;
			string arrayRank;
			if (TypeHelper.TryGetVariableType(collection, true, out collectionType, out genericArguments, out arrayRank))
			{
				if (arrayRank.Length > 0)
				{
					string iteratorName;
					if (Identifiers.IsSimpleIdentifier(collection) && !collection.Contains("."))
						iteratorName = collection + "Iterator";
					else
						iteratorName = Formatting.DefaultIndexName;
					string elementType = SourceSettings.ConvertTypeName(typeName);
					loopHeader = indentation + Keywords.For + " (int " + iteratorName + " = 0; " + iteratorName + " < " + collection + ".length; " + iteratorName + "++)";
					loopVariable = indentation + Formatting.Indent + elementType + typeArguments + " " + variableName + " = " + collection + "[" + iteratorName + "];";
					StatementConverter.ConvertDeclaration(ref loopVariable, false);
					return;
				}
				if (TypeHelper.GetNativeType(collectionType) == NativeType.String)
				{
					string indexerName;
					if (Identifiers.IsSimpleIdentifier(collection) && !collection.Contains("."))
						indexerName = collection + "Indexer";
					else
						indexerName = Formatting.DefaultIndexName;
					loopHeader = indentation + Keywords.For + " (int " + indexerName + " = 0; " + indexerName + " < " + collection + ".length(); " + indexerName + "++)";
					loopVariable = indentation + Formatting.Indent + "char " + variableName + " = " + collection + ".charAt(" + indexerName + ");";
					StatementConverter.ConvertDeclaration(ref loopVariable, false);
					return;
				}
			}
			string iterator;
			if (Identifiers.IsSimpleIdentifier(collection) && !collection.Contains("."))
				iterator = collection + "Iterator";
			else
				iterator = "iterator";
			loopHeader = indentation + Keywords.For + " (java.util.Iterator" + typeArguments + " " + iterator + " = " + collection + ".iterator(); " + iterator + ".hasNext();)";
			ExpressionHelper.AdjustBlockStart(lines, lineIndex + 1);
			if (typeArguments.Length > 0)
				loopVariable = indentation + Formatting.Indent + typeName + typeArguments + " " + variableName + " = " + iterator + ".next();";
			else
				loopVariable = indentation + Formatting.Indent + typeName + " " + variableName + " = (" + typeName + ")(" + iterator + ".next());";
			StatementConverter.ConvertDeclaration(ref loopVariable, false);
		}

		/// <summary>
		/// Emits a static initializer that calls System.loadLibrary once per library name. The name
		/// goes into loadedLibraries first, so a second call with it adds nothing. libraryName is
		/// put in the call as given, so it must already be a Java expression such as a quoted
		/// string.
		/// </summary>
		internal static void AppendLoadLibrary(string declarationLine, string libraryName, HashSet<string> loadedLibraries, StringBuilder builder)
		{
			if (!loadedLibraries.Contains(libraryName))
			{
				loadedLibraries.Add(libraryName);
				string indent = StringHelper.GetIndentation(declarationLine);
				builder.Append(StringHelper.NewLine + indent + Keywords.Static);
				builder.Append(StringHelper.NewLine + indent + "{");
				builder.Append(StringHelper.NewLine + indent + Formatting.Indent + "System.loadLibrary(" + libraryName + ");");
				builder.Append(StringHelper.NewLine + indent + "}");
			}
		}

		/// <summary>
		/// Gives the Java text for a type's default value. Integral types give '0' and the listed
		/// names give their literal or object. A reference type not listed gives 'null' before any
		/// date, Nullable or struct check. Otherwise the date default depends on DateSettings,
		/// Nullable with arguments gives null, a struct gets 'new T&lt;args&gt;()' because a Java
		/// class variable would otherwise be null, a value-type alias gives '0', and anything else
		/// is 'null'.
		/// </summary>
		internal static string GetDefaultValue(string typeName, string genericArguments, bool isReferenceType)
		{
			if (TypeHelper.IsIntegralTypeName(typeName))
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
			if (DateSettings.UseJavaTime && typeName == "java.time.LocalDateTime")
			{
				return "java.time.LocalDateTime.MIN";
			}
			if (!DateSettings.UseJavaTime && typeName == "java.util.Date")
			{
				return "new java.util.Date(0)";
			}
			if (typeName == "Nullable" || typeName == "System.Nullable")
			{
				if (genericArguments.Length > 0)
				{
					return "null";
				}
			}
			if (ReferencedTypes.IsStruct(typeName))
			{
				return "new " + typeName + genericArguments + "()";
			}
			if (SourceSettings.IsValueTypeAlias(typeName))
			{
				return "0";
			}
			return "null";
		}

		/// <summary>
		/// Appends an empty public no-argument constructor at the declaration's indentation,
		/// followed by a newline.
		/// </summary>
		internal static void AppendDefaultConstructor(StringBuilder builder, string declarationLine, string className)
		{
			string indent = StringHelper.GetIndentation(declarationLine);
			builder.Append(StringHelper.NewLine + indent + "public " + className + "()");
			builder.Append(StringHelper.NewLine + indent + "{");
			builder.Append(StringHelper.NewLine + indent + "}");
			builder.Append(StringHelper.NewLine);
		}

		/// <summary>
		/// Builds a unique temporary name per base name by counting uses in usedNames. With
		/// useTypeName, 'System.Int32' gives the base 'Int32', so successive calls return
		/// 'tempRef_Int32', 'tempRef_Int322' and 'tempRef_Int323'. Without it the base is 'Object'.
		/// A type name that ends in '.' keeps its whole text as the base.
		/// </summary>
		internal static string GetTempRefName(string typeName, bool useTypeName, Dictionary<string, int> usedNames)
		{
			string baseName;
			if (useTypeName)
			{
				int dotIndex = StringSearch.LastIndexOfChar(typeName, '.');
				if (dotIndex > -1 && dotIndex < typeName.Length - 1)
					baseName = typeName.Substring(dotIndex + 1);
				else
					baseName = typeName;
			}
			else
			{
				baseName = "Object";
			}
			if (usedNames.ContainsKey(baseName))
			{
				usedNames[baseName] = usedNames[baseName] + 1;
			}
			else
			{
				usedNames.Add(baseName, 1);
			}
			return TempRefPrefix + baseName + (usedNames[baseName] == 1 ? "" : usedNames[baseName].ToString());
		}

		/// <summary>
		/// Rewrites 's[i]' as 's.charAt(i)' when index is the position just after the string
		/// expression. The brackets are swapped one for one first, so their positions do not move,
		/// and '.charAt' is inserted last; 'c = s[2];' with index 5 becomes 'c = s.charAt(2);'.
		/// </summary>
		internal static void ConvertStringIndexer(ref string code, int index)
		{
			if (StringHelper.NextNonSpaceChar(code, index) == '[')
			{
				int open = StringSearch.IndexOfOrdinal(code, "[", index);
				int close = BracketMatcher.FindClosing(code, open, BracketType.Square);
				if (close > -1)
				{
					StringHelper.ReplaceRange(ref code, open, 1, "(");
					StringHelper.ReplaceRange(ref code, close, 1, ")");
					code = code.Insert(index, ".charAt");
				}
			}
		}

		/// <summary>
		/// Decides whether an enum name at index is used as a number and so needs getValue. The
		/// answer is no inside typeof(...), before forValue or valueOf, or before a member that is
		/// neither called nor indexed and is not one of the listed members. 'Color.Red' followed by
		/// ';' gives false, while 'x.CompareTo(y)' gives true.
		/// </summary>
		internal static bool NeedsEnumValue(string code, string name, int index)
		{
			if (StringSearch.EndsWithOrdinal(StringSearch.RemoveWhitespace(code.Substring(0, index)), "typeof("))
			{
				return false;
			}
			int nameEnd = index + name.Length;
			if (nameEnd + 1 < code.Length && code[nameEnd] == '.')
			{
				string member = Identifiers.GetFirstWord(code.Substring(nameEnd + 1));
				if (member == "forValue" || member == "valueOf")
				{
					return false;
				}
				int memberEnd = nameEnd + 1 + member.Length;
				if (memberEnd < code.Length && code[memberEnd] != '(' && code[memberEnd] != '[' && member != "getValue" && member != "HasValue" && member != "CompareTo" && member != "compareTo" && member != "Equals" && member != "GetHashCode" && member != "GetType" && member != "GetTypeCode" && member != "ToString")
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Looks for indexers in this order: built-in default indexers, then project types, then
		/// framework types, then referenced assemblies. The symbol table and the stores answer an
		/// unknown type with an empty list, so the search goes on past an empty list.
		/// </summary>
		internal static List<IndexerInfo> GetIndexers(string typeName)
		{
			CodeHelper.StripGenericArguments(ref typeName);
			List<IndexerInfo> indexers;
			if (Formatting.HasDefaultIndexer(typeName))
			{
				// A default indexer is reported with one parameter: 'Chars' returning System.Char
				// for StringBuilder, and 'Item' with an unknown type for every other type.
				indexers = new List<IndexerInfo>();
				if (typeName == "StringBuilder" || typeName == "System.Text.StringBuilder")
					indexers.Add(new IndexerInfo("Chars", 1, 1, "System.Char", -1, false));
				else
					indexers.Add(new IndexerInfo("Item", 1, 1, "unknown", -1, false));
				return indexers;
			}
			indexers = SymbolTable.GetIndexers(typeName);
			if (indexers.Count > 0)
			{
				return indexers;
			}
			indexers = ReferencedTypes.Framework.GetIndexers(typeName);
			if (indexers.Count > 0)
			{
				return indexers;
			}
			indexers = ReferencedTypes.References.GetIndexers(typeName);
			if (indexers != null)
			{
				return indexers;
			}
			return null;
		}

		/// <summary>
		/// Handles member access on a primitive value, which Java does not allow. An instance
		/// method such as CompareTo is called on a new wrapper, as '(new Integer(x)).compareTo(y)',
		/// and 'x.ToString()' becomes 'String.valueOf(x)'. A static member such as MaxValue has the
		/// variable replaced by the wrapper name and sets replacedWithWrapper. With checkLiterals,
		/// a bracketed expression of the variable and a number, as in '(x + 1).Member', can be the
		/// target too, but it is never replaced for a static member.
		/// </summary>
		internal static void ConvertWrapperMemberAccess(ref string code, string variableName, bool isCallResult, ref int start, ref int end, string primitiveType, string wrapperType, bool checkLiterals, out bool replacedWithWrapper)
		{
			replacedWithWrapper = false;
			string memberName = "";
			int memberStart = -1;
			int targetStart = -1;
			int targetLength = -1;
			string target = "";
			bool isLiteralExpression = false;
			if (end < code.Length)
			{
				if (code[end] == '.')
				{
					// With isCallResult the member name is read after the ')' that ends at end -
					// 1; otherwise it is read right after the variable.
					if (isCallResult)
					{
						if (code[end - 1] == ')')
						{
							int close = end - 1;
							int open = BracketMatcher.FindOpening(code, close, BracketType.Round);
							if (open > -1)
							{
								memberName = Identifiers.GetLeadingName(code.Substring(close + 2));
							}
						}
					}
					else
					{
						memberName = Identifiers.GetLeadingName(code.Substring(start + variableName.Length + 1));
					}
					memberStart = end + 1;
					targetStart = start;
					targetLength = variableName.Length;
					target = variableName;
				}
				else if (checkLiterals && start > 0 && StringHelper.PreviousNonSpaceChar(code, start - 1) == '(')
				{
					int open = StringSearch.LastIndexOfChar(code, '(', start - 1);
					if (open <= 0 || !Identifiers.IsIdentifierChar(StringHelper.PreviousNonSpaceChar(code, open - 1)))
					{
						int close = BracketMatcher.FindClosing(code, open, BracketType.Round);
						if (close > -1 && close < code.Length - 1 && code[close + 1] == '.')
						{
							char operatorChar = StringHelper.NextNonSpaceChar(code, end);
							if (operatorChar == '&' || operatorChar == '+' || operatorChar == '-' || operatorChar == '|')
							{
								int operatorIndex = StringSearch.IndexOfChar(code, operatorChar, end);
								string otherOperand = code.Substring(operatorIndex + 1, close - operatorIndex - 1).Trim();
								if (NumericHelper.IsNumericValue(otherOperand))
								{
									memberName = Identifiers.GetLeadingName(code.Substring(close + 2));
									memberStart = close + 2;
									targetStart = open;
									targetLength = 1 + close - open;
									target = code.Substring(open, targetLength);
									isLiteralExpression = true;
								}
							}
						}
					}
				}
			}
			if (memberName.Length == 0)
			{
				return;
			}
			bool isInstanceMethod = StatementConverter.IsWrapperInstanceMethod(memberName);
			bool isStaticMember = !isInstanceMethod && StatementConverter.IsWrapperStaticMember(memberName, primitiveType);
			// A ToString with a number format as the first of at most two arguments is left
			// unchanged here. Without arguments it becomes a String.valueOf call, or
			// System.Convert.ToString for .NET output that keeps .NET names.
			if (isInstanceMethod && memberName == "ToString")
			{
				int open = StringSearch.IndexOfChar(code, '(', memberStart);
				string arguments = BracketMatcher.GetContents(code, open, BracketType.Round).Trim();
				if (arguments.Length > 0)
				{
					string[] parts = StringHelper.SplitTopLevel(arguments, ',');
					if (parts.Length < 3 && StatementConverter.IsNumberFormat(parts[0].Trim()))
					{
						return;
					}
				}
				else
				{
					int memberEnd = memberStart + memberName.Length;
					if (StringSearch.StartsWithOrdinal(code.Substring(memberEnd), "()"))
					{
						int callEnd = StringSearch.IndexOfChar(code, ')', memberEnd);
						if (TargetSettings.IsDotNetOutput && !TargetSettings.UsesJavaNames)
							StringHelper.ReplaceRange(ref code, start, 1 + callEnd - start, "System.Convert.ToString(" + variableName + ")");
						else
							StringHelper.ReplaceRange(ref code, start, 1 + callEnd - start, "String.valueOf(" + variableName + ")");
						start = StringHelper.IndexOfWord(code, variableName, start, false, true);
						end = start + variableName.Length;
						return;
					}
				}
			}
			if (isInstanceMethod)
			{
				if (memberName == "CompareTo")
				{
					StringHelper.ReplaceRange(ref code, end, ".CompareTo".Length, ".compareTo");
				}
				// start and end move by the text inserted before the variable; for Integer, '(new
				// Integer(' is 13 characters. A target already in brackets reuses them, so the
				// shift is one less.
				int shift;
				if (StringSearch.StartsWithChar(target, '(') && BracketMatcher.FindClosing(target, 0, BracketType.Round) == target.Length - 1)
				{
					StringHelper.ReplaceRange(ref code, targetStart, targetLength, "(new " + wrapperType + target + ")");
					shift = "(new ".Length + wrapperType.Length;
				}
				else
				{
					StringHelper.ReplaceRange(ref code, targetStart, targetLength, "(new " + wrapperType + "(" + target + "))");
					shift = "(new ".Length + wrapperType.Length + "(".Length;
				}
				start = start + shift;
				end = end + shift;
				return;
			}
			if (isStaticMember && !isLiteralExpression)
			{
				StringHelper.ReplaceRange(ref code, targetStart, targetLength, wrapperType);
				replacedWithWrapper = true;
			}
		}

		/// <summary>
		/// For a line that ends, ignoring spaces and ';', with name followed by '(0)', and with a
		/// known enum type, the text from the last '0' on is replaced by
		/// '&lt;enumType&gt;.forValue(0))'. The ';' is put back for non-VB source.
		/// </summary>
		internal static void ConvertEnumConstructorZero(ref string code, string name, string enumType)
		{
			if (StringSearch.EndsWithOrdinal(StringSearch.RemoveWhitespace(code.TrimEnd(';')), name + "(0)") && enumType.Length > 0)
			{
				int zeroIndex = StringSearch.LastIndexOfChar(code, '0');
				code = code.Substring(0, zeroIndex) + enumType + ".forValue(0))";
				if (SourceSettings.Language != SourceLanguage.VBCode)
				{
					code = code + ";";
				}
			}
		}

		/// <summary>
		/// Adapts one use of an enum variable to Java enums, whose constants are objects. A line
		/// ending in 'name = 0' gets forValue(0) on the right, so 'c = 0;' becomes 'c =
		/// Color.forValue(0);' for enumType Color. A use next to '&lt;', '&gt;', '&lt;=' or '&gt;='
		/// gets '.getValue()' so that numbers are compared. Bitwise '|' and '&amp;' are handled
		/// last.
		/// </summary>
		internal static void ConvertEnumUsage(ref string code, string name, string enumType, int start, int end)
		{
			if (StringSearch.EndsWithOrdinal(StringSearch.RemoveWhitespace(code.TrimEnd(';')), name + "=0") && enumType.Length > 0)
			{
				int equalsIndex = StringSearch.LastIndexOfChar(code, '=');
				code = code.Substring(0, equalsIndex + 1) + " " + enumType + ".forValue(0)";
				if (SourceSettings.Language != SourceLanguage.VBCode)
				{
					code = code + ";";
				}
				return;
			}
			if (end < code.Length)
			{
				char next = StringHelper.NextNonSpaceChar(code, end);
				if (next == '<' || next == '>')
				{
					code = code.Insert(end, ".getValue()");
				}
				else if (!StringSearch.StartsWithOrdinal(code.Substring(end).TrimStart(), ".getValue()"))
				{
					string before = code.Substring(0, start).TrimEnd();
					if (StringSearch.EndsWithChar(before, '>') || StringSearch.EndsWithChar(before, '<') || StringSearch.EndsWithOrdinal(before, ">=") || StringSearch.EndsWithOrdinal(before, "<="))
					{
						code = code.Insert(end, ".getValue()");
					}
				}
			}
			ConvertEnumBitwiseOperations(ref code, name, enumType, start, end);
		}

		/// <summary>
		/// Rewrites '|' and '&amp;' on enum values as numeric operations, since Java enums have no
		/// such operators. Each non-numeric operand gets '.getValue()', and an expression that is
		/// the whole right side of an assignment outside brackets is wrapped back with forValue.
		/// For 'x = a | b;' with name a, b first becomes 'b.getValue()', then a does, and the wrap
		/// gives 'x = Color.forValue(a.getValue() | b.getValue());'. '||' and '&amp;&amp;' are
		/// never touched.
		/// </summary>
		private static void ConvertEnumBitwiseOperations(ref string code, string name, string enumType, int start, int end)
		{
			bool converted = false;
			int expressionStart = -1;
			int expressionEnd = -1;
			if (end < code.Length)
			{
				char operatorChar = StringHelper.NextNonSpaceChar(code, end);
				// When ExpressionHelper.TryConvertCompoundAssignment rewrites a compound '|=' or
				// '&=', operatorChar becomes '=' so the right side is read through the assignment
				// path below.
				if (operatorChar == '|')
				{
					if (ExpressionHelper.TryConvertCompoundAssignment(ref code, name, "|", end))
					{
						operatorChar = '=';
					}
				}
				else if (operatorChar == '&' && ExpressionHelper.TryConvertCompoundAssignment(ref code, name, "&", end))
				{
					operatorChar = '=';
				}
				int position = end;
				bool convertedAfterAssignment = false;
				// After an assignment or an equality test, the first operand on the right is read.
				// If a single '|' or '&' follows it, that operand gets '.getValue()' and the loop
				// below continues from there, with the expression now starting at that operand
				// instead of at the variable.
				if (operatorChar == '=' || operatorChar == '!')
				{
					int operatorIndex = StringSearch.IndexOfChar(code, operatorChar, position);
					int operandPosition = -1;
					if (operatorChar == '=')
					{
						if (code[operatorIndex + 1] == '=' && operatorIndex + 2 < code.Length && StringHelper.NextNonSpaceChar(code, operatorIndex + 2) == '(')
							operandPosition = StringSearch.IndexOfChar(code, '(', operatorIndex + 2);
						else
							operandPosition = operatorIndex + 1;
					}
					else if (operatorChar == '!' && code[operatorIndex + 1] == '=' && operatorIndex + 2 < code.Length && StringHelper.NextNonSpaceChar(code, operatorIndex + 2) == '(')
					{
						operandPosition = StringSearch.IndexOfChar(code, '(', operatorIndex + 2);
					}
					if (operandPosition > -1)
					{
						string operand = ExpressionHelper.GetFollowingOperand(code, operandPosition, OperandScanOptions.None).Trim();
						if (operand.Length > 0 && !NumericHelper.IsNumericValue(operand))
						{
							int operandIndex = StringSearch.IndexOfOrdinal(code, operand, operandPosition);
							int operandEnd = operandIndex + operand.Length;
							if (operandEnd < code.Length)
							{
								char nextOperator = StringHelper.NextNonSpaceChar(code, operandEnd);
								if ((nextOperator == '|' && !StringSearch.StartsWithOrdinal(code.Substring(operandEnd).TrimStart(), "||")) || (nextOperator == '&' && !StringSearch.StartsWithOrdinal(code.Substring(operandEnd).TrimStart(), "&&")))
								{
									operatorChar = nextOperator;
									convertedAfterAssignment = true;
									code = code.Insert(operandEnd, ".getValue()");
									expressionStart = operandIndex;
									expressionEnd = operandEnd - 1 + ".getValue()".Length;
									position = expressionEnd + 1;
								}
							}
						}
					}
				}
				// Each pass finds the next operator, reads the operand after it, appends
				// '.getValue()' and moves position past it. A numeric or empty operand stops the
				// loop, so literals stay as numbers.
				while ((operatorChar == '|' && !StringSearch.StartsWithOrdinal(code.Substring(position).TrimStart(), "||")) || (operatorChar == '&' && !StringSearch.StartsWithOrdinal(code.Substring(position).TrimStart(), "&&")))
				{
					int operatorIndex = StringSearch.IndexOfChar(code, operatorChar, position);
					string operand = ExpressionHelper.GetFollowingOperand(code.Substring(operatorIndex + 1), -1, OperandScanOptions.None).Trim();
					if (operand.Length <= 0 || NumericHelper.IsNumericValue(operand))
					{
						break;
					}
					int operandIndex = StringSearch.IndexOfOrdinal(code, operand, operatorIndex);
					int operandEnd = operandIndex + operand.Length;
					code = code.Insert(operandEnd, ".getValue()");
					converted = true;
					expressionEnd = operandEnd - 1 + ".getValue()".Length;
					position = expressionEnd + 1;
					if (position >= code.Length - 1)
					{
						break;
					}
					operatorChar = StringHelper.NextNonSpaceChar(code, position);
				}
				// The variable itself gets '.getValue()' only when operands followed it directly.
				// expressionEnd moves by the inserted length, because the insert lies to its left.
				if (converted && !convertedAfterAssignment)
				{
					code = code.Insert(end, ".getValue()");
					expressionStart = start;
					expressionEnd += ".getValue()".Length;
				}
			}
			// When nothing followed, a single '|' or '&' before the variable is checked from the
			// left the same way, and both operands get '.getValue()'. A member access right after
			// the variable rules this out.
			if (!converted && start > 1)
			{
				if (end >= code.Length || code[end] != '.')
				{
					char previous = StringHelper.PreviousNonSpaceChar(code, start - 1);
					if ((previous == '|' && !StringSearch.EndsWithOrdinal(code.Substring(0, start).TrimEnd(), "||")) || (previous == '&' && !StringSearch.EndsWithOrdinal(code.Substring(0, start).TrimEnd(), "&&")))
					{
						int operatorIndex = StringSearch.LastIndexOfChar(code, previous, start);
						string operand = ExpressionHelper.GetPrecedingOperand(code, operatorIndex, OperandScanOptions.None).Trim();
						if (operand.Length > 0 && !NumericHelper.IsNumericValue(operand))
						{
							int operandIndex = StringSearch.LastIndexOfOrdinal(code, operand, operatorIndex);
							code = code.Insert(end, ".getValue()");
							int operandEnd = operandIndex + operand.Length;
							code = code.Insert(operandEnd, ".getValue()");
							converted = true;
							expressionStart = operandIndex;
							expressionEnd = end - 1 + 2 * ".getValue()".Length;
						}
					}
				}
			}
			if (converted)
			{
				// A bracketed expression compared with '==' or '!=' on either side gets
				// '.getValue()' on the other operand, unless that operand already ends with it,
				// and is not wrapped.
				bool isParenthesized = StringHelper.PreviousNonSpaceChar(code, expressionStart - 1) == '(';
				if (isParenthesized)
				{
					expressionStart = StringSearch.LastIndexOfChar(code, '(', expressionStart - 1);
					expressionEnd = BracketMatcher.FindClosing(code, expressionStart, BracketType.Round);
					if (StringHelper.PreviousNonSpaceChar(code, expressionStart - 1) == '=')
					{
						int equalsIndex = StringSearch.LastIndexOfChar(code, '=', expressionStart);
						if (code[equalsIndex - 1] == '=' || code[equalsIndex - 1] == '!')
						{
							char beforeOperator = StringHelper.PreviousNonSpaceChar(code, equalsIndex - 2);
							int beforeOperatorIndex = StringSearch.LastIndexOfChar(code, beforeOperator, equalsIndex - 2);
							if (!StringSearch.EndsWithOrdinal(code.Substring(0, beforeOperatorIndex + 1), ".getValue()"))
							{
								code = code.Insert(beforeOperatorIndex + 1, ".getValue()");
							}
							return;
						}
					}
					if (expressionEnd < code.Length - 1)
					{
						char next = StringHelper.NextNonSpaceChar(code, expressionEnd + 1);
						if (next == '=' || next == '!')
						{
							int comparisonIndex = StringSearch.IndexOfChar(code, next, expressionEnd + 1);
							if (code[comparisonIndex + 1] == '=')
							{
								string operand = ExpressionHelper.GetFollowingOperand(code, comparisonIndex + 1, OperandScanOptions.None).Trim();
								if (operand.Length > 0 && !NumericHelper.IsNumericValue(operand))
								{
									int operandIndex = StringSearch.IndexOfOrdinal(code, operand, comparisonIndex + 1);
									int operandEnd = operandIndex + operand.Length;
									if (!StringSearch.EndsWithOrdinal(code.Substring(0, operandEnd), ".getValue()"))
									{
										code = code.Insert(operandEnd, ".getValue()");
									}
									return;
								}
							}
						}
					}
				}
				// An expression that is the whole right side of an assignment outside round
				// brackets is wrapped in forValue. A bracketed one reuses its own brackets, so
				// only '<enumType>.forValue' is inserted.
				if (StringHelper.PreviousNonSpaceChar(code, expressionStart - 1) == '=')
				{
					if (expressionEnd == code.TrimEnd(';').Length - 1)
					{
						int equalsIndex = StringSearch.LastIndexOfChar(code, '=', expressionStart);
						if (!BracketMatcher.IsInside(code, equalsIndex, BracketType.Round))
						{
							if (isParenthesized)
							{
								code = code.Insert(expressionStart, enumType + ".forValue");
								return;
							}
							// The ')' goes in before the opening text, so expressionStart is still
							// valid for the second insert.
							code = code.Insert(expressionEnd, ")");
							code = code.Insert(expressionStart, enumType + ".forValue(");
						}
					}
				}
			}
		}

		/// <summary>
		/// With the option on, 'new T&lt;args&gt;' right after '=' loses its arguments when they
		/// equal typeArguments exactly, brackets included. So 'Map&lt;String, Integer&gt; m = new
		/// HashMap&lt;String, Integer&gt;();' with typeArguments '&lt;String, Integer&gt;' gives
		/// 'new HashMap&lt;&gt;()'. Different spacing between the two texts prevents the change.
		/// </summary>
		internal static void ApplyDiamondOperator(ref string code, string typeArguments)
		{
			if (JavaTargetCommonOptions.UseDiamondOperator && typeArguments.Length > 0)
			{
				int equalsIndex = StringSearch.IndexOfChar(code, '=');
				if (equalsIndex > -1 && StringSearch.StartsWithOrdinal(code.Substring(equalsIndex + 1).TrimStart(), Keywords.New + " "))
				{
					int newIndex = StringSearch.IndexOfOrdinal(code, Keywords.New, equalsIndex + 1);
					int typeStart = newIndex + Keywords.New.Length;
					string typeName = Identifiers.GetFirstWord(code.Substring(typeStart));
					if (typeName.Length > 0)
					{
						int typeIndex = StringSearch.IndexOfOrdinal(code, typeName, typeStart);
						int typeEnd = typeIndex + typeName.Length;
						if (typeEnd < code.Length && StringHelper.NextNonSpaceChar(code, typeEnd) == '<')
						{
							int open = StringSearch.IndexOfChar(code, '<', typeEnd);
							int close = BracketMatcher.FindClosingAngle(code, open);
							if (close > -1)
							{
								string arguments = code.Substring(open, 1 + close - open);
								if (arguments == typeArguments)
								{
									code = code.Remove(open + 1, close - open - 1);
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Strips 'java.util.' wherever an uppercase letter follows, taken as a class name, and
		/// keeps it before a lower-case subpackage such as java.util.concurrent. Import lines are
		/// left intact. Returns whether anything was removed.
		/// </summary>
		internal static bool RemoveJavaUtilQualifiers(ref string code)
		{
			if (!StringSearch.StartsWithOrdinal(code.TrimStart(), "import "))
			{
				bool removed = false;
				int index = -1;
				while ((index = StringHelper.IndexOfWord(code, "java.util.", index + 1, false, true)) > -1)
				{
					int nameStart = index + "java.util.".Length;
					if (nameStart < code.Length && char.IsUpper(code[nameStart]))
					{
						StringHelper.ReplaceRange(ref code, index, "java.util.".Length, "");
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

		/// <summary>
		/// Prefixes a child namespace of the project's root namespace with the root when the word
		/// after it is a project type in that child namespace. With root 'App' and child 'Data',
		/// 'Data.Repo' becomes 'App.Data.Repo' if Repo is a project type there.
		/// </summary>
		internal static void QualifyChildNamespaces(ref string code)
		{
			if (ProjectSettings.RootNamespace.Length > 0)
			{
				List<string> childNamespaces = ProjectTypes.GetProjectNamespaceParts(ProjectSettings.RootNamespace);
				if (childNamespaces != null)
				{
					foreach (string childNamespace in childNamespaces)
					{
						int index = -1;
						while ((index = StringHelper.IndexOfWord(code, childNamespace + ".", index + 1, false, true)) > -1)
						{
							int dotIndex = StringSearch.IndexOfChar(code, '.', index + childNamespace.Length);
							string typeName = Identifiers.GetFirstWord(code.Substring(dotIndex + 1));
							if (typeName.Length > 0)
							{
								if (ProjectTypes.IsProjectType(typeName, ProjectSettings.RootNamespace + "." + childNamespace, out _))
								{
									StringHelper.ReplaceRange(ref code, index, childNamespace.Length, ProjectSettings.RootNamespace + "." + childNamespace);
									// index moves past the inserted root and dot, so the next
									// search starts after this child name and does not find it
									// again.
									index += ProjectSettings.RootNamespace.Length + 1;
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Inserts a new name before the first stored name that is shorter, which keeps the list
		/// longest first, while equal lengths keep insertion order. ['ab'] plus 'abc' gives ['abc',
		/// 'ab'], and 'x' added next goes to the end. Duplicates are ignored.
		/// </summary>
		internal static void AddPackageName(string packageName)
		{
			if (!packageNames.Contains(packageName))
			{
				if (packageNames.Count == 0)
				{
					packageNames.Add(packageName);
					return;
				}
				for (int index = 0; index < packageNames.Count; index++)
				{
					if (packageName.Length > packageNames[index].Length)
					{
						packageNames.Insert(index, packageName);
						return;
					}
					if (index == packageNames.Count - 1)
					{
						packageNames.Add(packageName);
						return;
					}
				}
			}
		}

		/// <summary>
		/// Applies the lowercase and prefix options to each stored package name. On a package or
		/// import line ending in ';' any occurrence counts; elsewhere only one followed by '.'.
		/// With both options, 'Models.Item' becomes the prefix, a dot and 'models.Item'.
		/// </summary>
		internal static void ApplyPackageNameSettings(ref string code)
		{
			if (JavaTargetCommonOptions.LowerCasePackageNames || JavaTargetCommonOptions.PackagesPrefix.Length > 0)
			{
				foreach (string packageName in packageNames)
				{
					int index = -1;
					while ((index = StringHelper.IndexOfWord(code, packageName, index + 1, false, true)) > -1)
					{
						bool isPackageReference;
						if (StringSearch.EndsWithChar(code, ';') && (StringSearch.StartsWithOrdinal(code.TrimStart(), "package ") || StringSearch.StartsWithOrdinal(code.TrimStart(), "import ")))
							isPackageReference = true;
						else
							isPackageReference = StringHelper.NextNonSpaceChar(code, index + packageName.Length) == '.';

						if (isPackageReference)
						{
							if (JavaTargetCommonOptions.LowerCasePackageNames && JavaTargetCommonOptions.PackagesPrefix.Length > 0)
								StringHelper.ReplaceRange(ref code, index, packageName.Length, JavaTargetCommonOptions.PackagesPrefix + "." + packageName.ToLower());
							else if (JavaTargetCommonOptions.LowerCasePackageNames)
								StringHelper.ReplaceRange(ref code, index, packageName.Length, packageName.ToLower());
							else if (JavaTargetCommonOptions.PackagesPrefix.Length > 0)
								StringHelper.ReplaceRange(ref code, index, packageName.Length, JavaTargetCommonOptions.PackagesPrefix + "." + packageName);
							if (JavaTargetCommonOptions.PackagesPrefix.Length > 0)
							{
								// With a prefix, index moves past the prefix and its dot, so the
								// search does not find the same name again inside the new text.
								index += JavaTargetCommonOptions.PackagesPrefix.Length + 1;
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Picks the helper class for lists of a primitive element type and reports which one
		/// through helperClass; unsigned types and sbyte share the signed class of the same width.
		/// Other types give an empty name and HelperClass.None.
		/// </summary>
		internal static string GetPrimitiveListsHelperClass(string typeName, out HelperClass helperClass)
		{
			switch (typeName)
			{
				case "int":
				case "uint":
					helperClass = HelperClass.IntegerLists;
					return JavaTargetHelperClasses.IntegerListsClassNamePackageQualified;
				case "short":
				case "ushort":
					helperClass = HelperClass.ShortLists;
					return JavaTargetHelperClasses.ShortListsClassNamePackageQualified;
				case "long":
				case "ulong":
					helperClass = HelperClass.LongLists;
					return JavaTargetHelperClasses.LongListsClassNamePackageQualified;
				case "byte":
				case "sbyte":
					helperClass = HelperClass.ByteLists;
					return JavaTargetHelperClasses.ByteListsClassNamePackageQualified;
				case "float":
					helperClass = HelperClass.FloatLists;
					return JavaTargetHelperClasses.FloatListsClassNamePackageQualified;
				case "double":
					helperClass = HelperClass.DoubleLists;
					return JavaTargetHelperClasses.DoubleListsClassNamePackageQualified;
				case "boolean":
					helperClass = HelperClass.BooleanLists;
					return JavaTargetHelperClasses.BooleanListsClassNamePackageQualified;
				case "char":
					helperClass = HelperClass.CharacterLists;
					return JavaTargetHelperClasses.CharacterListsClassNamePackageQualified;
				default:
					helperClass = HelperClass.None;
					return "";
			}
		}

		/// <summary>
		/// One open catch clause in ConvertRethrows: its exception type, the variable a bare
		/// rethrow will use, and how many '{' lines deep the scan is inside it. The depth stays 0
		/// until the catch's own '{' line is seen.
		/// </summary>
		private class CatchInfo
		{
			internal string ExceptionType;
			internal string VariableName;
			internal int BraceDepth;

			internal CatchInfo(string exceptionType, string variableName)
			{
				ExceptionType = exceptionType;
				VariableName = variableName;
			}
		}
	}
}
