/*
 * Rewrites one line of converted source text at a time, mostly by searching for tokens and
 * replacing character ranges through the TextEdit, Brackets and Expressions helpers, with the line
 * passed by reference. It turns substring argument pairs from (start, length) into (start, end),
 * and literal toString calls into conversion calls. It also handles primitive type arguments in
 * angle brackets, sized array initializers, primitive-type static members and unsigned type names.
 * ConversionMode decides whether .NET or Java spellings are written. TryGetUnsignedKind and
 * CastUnsignedLiteral work as a pair: the first classifies a type name, and the second uses that
 * kind to add a narrowing cast to literals above the signed range.
 */
using System;
using System.Globalization;

internal static partial class JavaLineConversion
{
	/// <summary>
	/// Converts two-argument substring calls from (start, length) to (start, end) by replacing the
	/// second argument with start plus length. It runs unless the target is .NET without kept Java
	/// output. A call whose first argument is "0" is left unchanged, since its length already
	/// equals its end.
	/// </summary>
	internal static void ConvertSubstringCalls(ref string line)
	{
		if (!(ConversionMode.IsDotNetTarget && !ConversionMode.KeepsJavaOutput))
		{
			// For C++ sources, a line returning activestring.substring is skipped as a whole.
			if (App.SourceLanguage == Language.CPlusCode && TextSearch.StartsWith(line.TrimStart(), "return activestring.substring"))
			{
				return;
			}

			// any holds the last match index, and each search starts one past it, so it scans the
			// line as already rewritten.
			var any = -1;
			while ((any = TextEdit.IndexOfToken(line, ".substring(", any + 1, false, true, false)) > -1)
			{
				var openParenCharIndex = line.IndexOf('(', any);
				// The contents are trimmed, so an empty call such as substring() is skipped.
				var insideParenString = Brackets.GetContents(line, openParenCharIndex, BracketType.Round).Trim();
				if (insideParenString.Length > 0)
				{
					// Splits only on top-level commas, so substring(a, f(b, c)) gives two
					// arguments, not three.
					var parenContent = TextEdit.SplitOutsideBrackets(insideParenString, ',');
					if (parenContent.Length == 2)
					{
						var closeParenIndex = Brackets.FindClosing(line, openParenCharIndex, BracketType.Round);
						var firstArg = parenContent[0].Trim();
						var secondArg = parenContent[1].Trim();
						if (firstArg != "0")
						{
							string sumExpr;
							NumericType firstOperandType, secondOperandType;
							// When both arguments are plain int literals, the end is computed
							// here: substring(2, 3) becomes substring(2, 5).
							if (NumericLiteral.TryGetType(firstArg, out firstOperandType) && firstOperandType == NumericType.Int && NumericLiteral.TryGetType(secondArg, out secondOperandType) && secondOperandType == NumericType.Int)
							{
								sumExpr = (NumericLiteral.ToInteger(firstArg) + NumericLiteral.ToInteger(secondArg)).ToString();
							}
							else
							{
								// Normalizes spacing so that "n-i" and "n  - i" both read "n - i"
								// before the check below.
								TextEdit.ReplaceText(ref secondArg, "-" + firstArg, " - " + firstArg, false, false, true);
								TextEdit.ReplaceText(ref secondArg, "  - " + firstArg, " - " + firstArg, false, false, true);
								// A length written as something minus the start gives that
								// something as the end: substring(i, n - i) becomes substring(i,
								// n).
								if (TextEdit.IndexOfToken(secondArg, " - " + firstArg, 0, false, true, false) > -1)
								{
									TextEdit.ReplaceText(ref secondArg, " - " + firstArg, "", false, false, true);
									sumExpr = secondArg;
								}
								else
								{
									var lastExpr = Expressions.LastOperand(firstArg);
									// If the start's last operand has no parenthesis, the end is
									// the start and length joined by " + ": substring(i, 3)
									// becomes substring(i, i + 3).
									if (TextEdit.IndexOfToken(lastExpr, '(', 0, false) == -1)
									{
										sumExpr = firstArg + " + " + secondArg;
									}
									else
									{
										// Otherwise the span from the receiver's start through the
										// closing parenthesis becomes a call to the string helper
										// class. The receiver is its first argument and the
										// original arguments follow unchanged. The helper is
										// registered as required, and continue skips the in-place
										// rewrite below.
										var possibleString = Expressions.PrecedingExpression(line, any, ExpressionOptions.None);
										var possibleStringStartLoc = TextSearch.FindStartBefore(line, possibleString, any);
										TextEdit.ReplaceRange(ref line, possibleStringStartLoc, 1 + closeParenIndex - possibleStringStartLoc, (JavaTargetHelperClasses.StringHelperClassNamePackageQualified + ".substring(" + possibleString + ", " + insideParenString + ")"));
										HelperClasses.Require(HelperClass.StringHelper);
										continue;
									}
								}
							}
							// Only the text between the parentheses is rewritten; the receiver and
							// method name stay.
							TextEdit.ReplaceRange(ref line, openParenCharIndex + 1, closeParenIndex - openParenCharIndex - 1, (firstArg + ", " + sumExpr));
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Rewrites literal.toString() as System.Convert.ToString(x) for a .NET target without kept
	/// Java output, or as String.valueOf(x) otherwise, so 5.toString() becomes String.valueOf(5).
	/// Boolean literals count only when the source is Java, and calls on non-literals are left
	/// alone.
	/// </summary>
	internal static void ConvertLiteralToString(ref string line)
	{
		var any = -1;
		while ((any = TextEdit.IndexOfToken(line, ".toString()", any + 1, false, true, false)) > -1)
		{
			var precedingVariableName = Expressions.PrecedingExpression(line, any, ExpressionOptions.None);
			if (precedingVariableName.Length > 0)
			{
				// Only the last operand of the preceding expression is tested and placed in the
				// new call.
				var whatToConvert = Expressions.LastOperand(precedingVariableName.Trim());
				if (TextEdit.IsStringLiteral(whatToConvert) || TextEdit.IsCharacterLiteral(whatToConvert) || NumericLiteral.IsNumeric(whatToConvert) || (App.SourceLanguage == Language.JavaCode && TextEdit.IsBooleanLiteral(whatToConvert)))
				{
					// The replaced span runs from where the preceding expression begins to just
					// after ".toString()".
					var toStringEnd = any + ".toString()".Length;
					var beginningExpr = TextSearch.FindStartBefore(line, precedingVariableName, any);
					if (ConversionMode.IsDotNetTarget && !ConversionMode.KeepsJavaOutput)
					{
						TextEdit.ReplaceRange(ref line, beginningExpr, toStringEnd - beginningExpr, "System.Convert.ToString(" + whatToConvert + ")");
					}
					else
					{
						TextEdit.ReplaceRange(ref line, beginningExpr, toStringEnd - beginningExpr, ("String.valueOf(" + whatToConvert + ")"));
					}
				}
			}
		}
	}

	/// <summary>
	/// Each entry of _m17 that is found as a whole token in a type-argument position is replaced by
	/// MapTypeArgument's result. Lines without '&lt;' are skipped outright.
	/// </summary>
	internal static void ConvertPrimitiveTypeArguments(ref string line)
	{
		if (line.IndexOf('<') > -1)
		{
			foreach (var tag in _m17)
			{
				var any = -1;
				while ((any = TextEdit.IndexOfWholeToken(line, tag, any + 1, false, true, false)) > -1)
				{
					var bol = false;
					// x and z are the nearest non-whitespace characters before and after the
					// token. At a line edge they are '\0', which matches none of the checks below.
					var x = any > 0 ? TextEdit.PreviousNonWhitespaceChar(line, any - 1) : new char();
					var z = any + tag.Length < line.Length ? TextEdit.NextNonWhitespaceChar(line, any + tag.Length) : new char();
					// The accepted positions are a first argument ("<T," or "<T>"), a last
					// argument (", T>"), or a middle argument between commas inside angle
					// brackets, so both ints in Map<int, int> qualify.
					if ((x == '<' && (z == ',' || z == '>')) || (x == ',' && z == '>') || (x == ',' && z == ',' && (Brackets.IsInside(line, any, BracketType.Angle))))
					{
						bol = true;
					}
					if (bol)
					{
						var removal = MapTypeArgument(tag);
						// An empty mapping leaves the token as it is.
						if (removal.Length > 0)
						{
							TextEdit.ReplaceRange(ref line, any, tag.Length, removal);
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// The loop stops at the first brace not preceded by ']' (whitespace ignored), so later braces
	/// on the line are not examined. For a sized initializer such as new int[3] {...}, the text
	/// from the matching '[' to the last ']' before the brace, brackets included, is passed to
	/// ReplaceContents with "[]" and written back.
	/// </summary>
	internal static void ConvertArrayInitializerBrackets(ref string line)
	{
		var any = -1;
		while ((any = TextEdit.IndexOfToken(line, "{", any + 1, false, true, false)) > -1 && TextEdit.PreviousNonWhitespaceChar(line, any - 1) == ']')
		{
			var lastClosingSquareBracketBeforeBrace = line.LastIndexOf(']', any);
			var beginningQuote = Brackets.FindOpening(line, lastClosingSquareBracketBeforeBrace, BracketType.Square);
			// With no matching '[', the text is left unchanged and the search moves on.
			if (beginningQuote > -1)
			{
				var currentBraces = line.Substring(beginningQuote, 1 + lastClosingSquareBracketBeforeBrace - beginningQuote);
				var replacementBraces = TextEdit.ReplaceContents(currentBraces, "[]");
				TextEdit.ReplaceRange(ref line, beginningQuote, 1 + lastClosingSquareBracketBeforeBrace - beginningQuote, replacementBraces);
			}
		}
	}

	internal static bool IsPreprocessorDirective(string line)
	{
		// The single '#' check runs first, so most lines are rejected before any keyword
		// comparison.
		if (TextSearch.StartsWithChar(line, '#') && (TextSearch.StartsWith(line, "#if") || TextSearch.StartsWith(line, "#else") || TextSearch.StartsWith(line, "#elif") || TextSearch.StartsWith(line, "#endif") || TextSearch.StartsWith(line, "#define") || TextSearch.StartsWith(line, "#undefine")))
		{
			return true;
		}

		return false;
	}

	/// <summary>
	/// Two passes run in order. First, keyword-dot forms become wrapper class names. Then .NET
	/// member names on those wrappers become Java constants, so int.MaxValue becomes
	/// Integer.MaxValue and then Integer.MAX_VALUE. A line without '.' cannot hold either form, so
	/// it returns early.
	/// </summary>
	internal static void ConvertPrimitiveTypeMembers(ref string line)
	{
		if (line.IndexOf('.') == -1)
		{
			return;
		}

		TextEdit.ReplaceWord(ref line, "boolean.", "Boolean.", true, false, true);
		TextEdit.ReplaceWord(ref line, "short.", "Short.", true, false, true);
		// UShort, UInteger, ULong and SByte are mapped onward by ConvertUnsignedParseCalls and
		// ConvertUnsignedTypes.
		TextEdit.ReplaceWord(ref line, "ushort.", "UShort.", true, false, true);
		TextEdit.ReplaceWord(ref line, "int.", "Integer.", true, false, true);
		TextEdit.ReplaceWord(ref line, "uint.", "UInteger.", true, false, true);
		TextEdit.ReplaceWord(ref line, "long.", "Long.", true, false, true);
		TextEdit.ReplaceWord(ref line, "ulong.", "ULong.", true, false, true);
		TextEdit.ReplaceWord(ref line, "double.", "Double.", true, false, true);
		TextEdit.ReplaceWord(ref line, "float.", "Float.", true, false, true);
		TextEdit.ReplaceWord(ref line, "char.", "Character.", true, false, true);
		TextEdit.ReplaceWord(ref line, "byte.", "Byte.", true, false, true);
		TextEdit.ReplaceWord(ref line, "sbyte.", "SByte.", true, false, true);
		TextEdit.ReplaceWord(ref line, "Byte.MaxValue", "Byte.MAX_VALUE", true, false, true);
		TextEdit.ReplaceWord(ref line, "SByte.MaxValue", "SByte.MAX_VALUE", true, false, true);
		TextEdit.ReplaceWord(ref line, "Character.MaxValue", "Character.MAX_VALUE", true, false, true);
		TextEdit.ReplaceWord(ref line, "Double.MaxValue", "Double.MAX_VALUE", true, false, true);
		TextEdit.ReplaceWord(ref line, "Float.MaxValue", "Float.MAX_VALUE", true, false, true);
		TextEdit.ReplaceWord(ref line, "Integer.MaxValue", "Integer.MAX_VALUE", true, false, true);
		TextEdit.ReplaceWord(ref line, "UInteger.MaxValue", "UInteger.MAX_VALUE", true, false, true);
		TextEdit.ReplaceWord(ref line, "Long.MaxValue", "Long.MAX_VALUE", true, false, true);
		TextEdit.ReplaceWord(ref line, "ULong.MaxValue", "ULong.MAX_VALUE", true, false, true);
		TextEdit.ReplaceWord(ref line, "Short.MaxValue", "Short.MAX_VALUE", true, false, true);
		TextEdit.ReplaceWord(ref line, "UShort.MaxValue", "UShort.MAX_VALUE", true, false, true);
		TextEdit.ReplaceWord(ref line, "Byte.MinValue", "Byte.MIN_VALUE", true, false, true);
		TextEdit.ReplaceWord(ref line, "SByte.MinValue", "SByte.MIN_VALUE", true, false, true);
		TextEdit.ReplaceWord(ref line, "Character.MinValue", "Character.MIN_VALUE", true, false, true);
		TextEdit.ReplaceWord(ref line, "Integer.MinValue", "Integer.MIN_VALUE", true, false, true);
		TextEdit.ReplaceWord(ref line, "UInteger.MinValue", "UInteger.MIN_VALUE", true, false, true);
		TextEdit.ReplaceWord(ref line, "Long.MinValue", "Long.MIN_VALUE", true, false, true);
		TextEdit.ReplaceWord(ref line, "ULong.MinValue", "ULong.MIN_VALUE", true, false, true);
		TextEdit.ReplaceWord(ref line, "Short.MinValue", "Short.MIN_VALUE", true, false, true);
		TextEdit.ReplaceWord(ref line, "UShort.MinValue", "UShort.MIN_VALUE", true, false, true);
		// Java's floating MIN_VALUE is the smallest positive value. So the most negative value is
		// written as -MAX_VALUE, and Epsilon maps to MIN_VALUE.
		TextEdit.ReplaceWord(ref line, "Double.MinValue", "-Double.MAX_VALUE", true, false, true);
		TextEdit.ReplaceWord(ref line, "Float.MinValue", "-Float.MAX_VALUE", true, false, true);
		TextEdit.ReplaceWord(ref line, "Double.Epsilon", "Double.MIN_VALUE", true, false, true);
		TextEdit.ReplaceWord(ref line, "Float.Epsilon", "Float.MIN_VALUE", true, false, true);
		TextEdit.ReplaceWord(ref line, "Double.PositiveInfinity", "Double.POSITIVE_INFINITY", true, false, true);
		TextEdit.ReplaceWord(ref line, "Float.PositiveInfinity", "Float.POSITIVE_INFINITY", true, false, true);
		TextEdit.ReplaceWord(ref line, "Double.NegativeInfinity", "Double.NEGATIVE_INFINITY", true, false, true);
		TextEdit.ReplaceWord(ref line, "Float.NegativeInfinity", "Float.NEGATIVE_INFINITY", true, false, true);
		TextEdit.ReplaceWord(ref line, "Double.IsInfinity", "Double.isInfinite", true, false, true);
		TextEdit.ReplaceWord(ref line, "Float.IsInfinity", "Float.isInfinite", true, false, true);
		TextEdit.ReplaceWord(ref line, "Double.IsNaN", "Double.isNaN", true, false, true);
		TextEdit.ReplaceWord(ref line, "Float.IsNaN", "Float.isNaN", true, false, true);
	}

	/// <summary>
	/// Parse calls on unsigned wrapper names become the signed Java parse method of the same width.
	/// </summary>
	internal static void ConvertUnsignedParseCalls(ref string line)
	{
		TextEdit.ReplaceWord(ref line, "SByte.parseSByte", "Byte.parseByte", true, false, true);
		TextEdit.ReplaceWord(ref line, "UShort.parseUShort", "Short.parseShort", true, false, true);
		TextEdit.ReplaceWord(ref line, "UInteger.parseUInt", "Integer.parseInt", true, false, true);
		TextEdit.ReplaceWord(ref line, "ULong.parseULong", "Long.parseLong", true, false, true);
	}

	/// <summary>
	/// Parse calls are converted first, then type names. For a .NET target, keyword, keyword-dot
	/// and wrapper-style names become System types. Otherwise each name becomes the signed Java
	/// type of the same width, so values above the signed maximum need CastUnsignedLiteral.
	/// </summary>
	internal static void ConvertUnsignedTypes(ref string line)
	{
		ConvertUnsignedParseCalls(ref line);
		if (ConversionMode.IsDotNetTarget)
		{
			// Dotted forms are replaced before the bare keywords.
			TextEdit.ReplaceWord(ref line, "sbyte.", "System.SByte.", true, false, true);
			TextEdit.ReplaceWord(ref line, "uint.", "System.UInt32.", true, false, true);
			TextEdit.ReplaceWord(ref line, "ulong.", "System.UInt64.", true, false, true);
			TextEdit.ReplaceWord(ref line, "ushort.", "System.UInt16.", true, false, true);
			TextEdit.ReplaceWord(ref line, "sbyte", "System.SByte", true, false, true);
			TextEdit.ReplaceWord(ref line, "uint", "System.UInt32", true, false, true);
			TextEdit.ReplaceWord(ref line, "ulong", "System.UInt64", true, false, true);
			TextEdit.ReplaceWord(ref line, "ushort", "System.UInt16", true, false, true);
			TextEdit.ReplaceWord(ref line, "SByte", "System.SByte", true, false, true);
			TextEdit.ReplaceWord(ref line, "UInteger", "System.UInt32", true, false, true);
			TextEdit.ReplaceWord(ref line, "ULong", "System.UInt64", true, false, true);
			TextEdit.ReplaceWord(ref line, "UShort", "System.UInt16", true, false, true);
			return;
		}

		TextEdit.ReplaceWord(ref line, "sbyte.", "Byte.", true, false, true);
		TextEdit.ReplaceWord(ref line, "uint.", "Integer.", true, false, true);
		TextEdit.ReplaceWord(ref line, "ulong.", "Long.", true, false, true);
		TextEdit.ReplaceWord(ref line, "ushort.", "Short.", true, false, true);
		TextEdit.ReplaceWord(ref line, "sbyte", "byte", true, false, true);
		TextEdit.ReplaceWord(ref line, "uint", "int", true, false, true);
		TextEdit.ReplaceWord(ref line, "ulong", "long", true, false, true);
		TextEdit.ReplaceWord(ref line, "ushort", "short", true, false, true);
		TextEdit.ReplaceWord(ref line, "SByte", "Byte", true, false, true);
		TextEdit.ReplaceWord(ref line, "java.lang.SByte", "java.lang.Byte", true, false, true);
		TextEdit.ReplaceWord(ref line, "UInteger", "Integer", true, false, true);
		TextEdit.ReplaceWord(ref line, "java.lang.UInteger", "java.lang.Integer", true, false, true);
		TextEdit.ReplaceWord(ref line, "ULong", "Long", true, false, true);
		TextEdit.ReplaceWord(ref line, "java.lang.ULong", "java.lang.Long", true, false, true);
		TextEdit.ReplaceWord(ref line, "UShort", "Short", true, false, true);
		TextEdit.ReplaceWord(ref line, "java.lang.UShort", "java.lang.Short", true, false, true);
	}

	/// <summary>
	/// Matches exactly and case-sensitively. byte counts as unsigned because C#'s byte is unsigned.
	/// Any other name, including sbyte, short and null, sets NotApplicable and returns false.
	/// </summary>
	internal static bool TryGetUnsignedKind(string typeName, out UnsignedKind kind)
	{
		switch (typeName)
		{
			case "byte":
			case "Byte":
			case "System.Byte":
				kind = UnsignedKind.UnsignedByte;
				return true;
			case "uint":
			case "UInteger":
			case "UInt32":
			case "System.UInt32":
				kind = UnsignedKind.UnsignedInt;
				return true;
			case "ushort":
			case "UShort":
			case "UInt16":
			case "System.UInt16":
				kind = UnsignedKind.UnsignedShort;
				return true;
			case "ulong":
			case "ULong":
			case "UInt64":
			case "System.UInt64":
				kind = UnsignedKind.UnsignedLong;
				return true;
			default:
				kind = UnsignedKind.NotApplicable;
				return false;
		}
	}

	/// <summary>
	/// Prefixes a narrowing cast to a numeric literal whose value fits the unsigned kind but
	/// exceeds the signed Java type of the same width. It returns true only when the literal was
	/// changed. Decimal parsing is tried first; only if it fails is a literal with a 0x or 0X
	/// prefix parsed as hex digits. Values within the signed range, and text neither form parses,
	/// give false.
	/// </summary>
	internal static bool CastUnsignedLiteral(ref string literal, UnsignedKind kind)
	{
		if (NumericLiteral.IsNumeric(literal))
		{
			switch (kind)
			{
				case UnsignedKind.UnsignedByte:
					byte byteIntValue;
					if (byte.TryParse(literal, out byteIntValue))
					{
						// 200 is above 127, so it becomes "(byte)200"; likewise 0xFF (255) becomes
						// "(byte)0xFF".
						if (byteIntValue > sbyte.MaxValue)
						{
							literal = "(byte)" + literal;
							return true;
						}
					}
					else if (literal.Length > 2)
					{
						if (TextSearch.StartsWith(literal, "0x") || TextSearch.StartsWith(literal, "0X"))
						{
							if (byte.TryParse(literal.Substring(2), NumberStyles.HexNumber, CultureInfo.CurrentCulture, out byteIntValue) && byteIntValue > sbyte.MaxValue)
							{
								literal = "(byte)" + literal;
								return true;
							}
						}
					}
					break;
				case UnsignedKind.UnsignedShort:
					ushort ushortIntValue;
					if (ushort.TryParse(literal, out ushortIntValue))
					{
						// 40000 is above 32767, so it becomes "(short)40000".
						if (ushortIntValue > short.MaxValue)
						{
							literal = "(short)" + literal;
							return true;
						}
					}
					else if (literal.Length > 2)
					{
						if (TextSearch.StartsWith(literal, "0x") || TextSearch.StartsWith(literal, "0X"))
						{
							if (ushort.TryParse(literal.Substring(2), NumberStyles.HexNumber, CultureInfo.CurrentCulture, out ushortIntValue) && ushortIntValue > short.MaxValue)
							{
								literal = "(short)" + literal;
								return true;
							}
						}
					}
					break;
				case UnsignedKind.UnsignedInt:
					uint uintIntValue;
					if (uint.TryParse(literal, out uintIntValue))
					{
						if (uintIntValue > int.MaxValue)
						{
							// A decimal above int.MaxValue is not a valid Java int literal, so L
							// makes it long before the cast: 3000000000 becomes
							// "(int)3000000000L".
							literal = "(int)" + literal + "L";
							return true;
						}
					}
					else if (literal.Length > 2)
					{
						if (TextSearch.StartsWith(literal, "0x") || TextSearch.StartsWith(literal, "0X"))
						{
							if (uint.TryParse(literal.Substring(2), NumberStyles.HexNumber, CultureInfo.CurrentCulture, out uintIntValue) && uintIntValue > int.MaxValue)
							{
								// No suffix is added here, since Java accepts hex int literals up
								// to 0xFFFFFFFF: 0xFFFFFFFF becomes "(int)0xFFFFFFFF".
								literal = "(int)" + literal;
								return true;
							}
						}
					}
					break;
				case UnsignedKind.UnsignedLong:
					ulong ulongIntValue;
					if (ulong.TryParse(literal, out ulongIntValue))
					{
						if (ulongIntValue > long.MaxValue)
						{
							// A decimal above long.MaxValue has no Java literal form, so its bits
							// are reinterpreted as a signed value: 18446744073709551615 becomes
							// "(long)-1L".
							literal = "(long)" + unchecked((long)ulongIntValue).ToString(CultureInfo.InvariantCulture) + "L";
							return true;
						}
					}
					else if (literal.Length > 2)
					{
						if (TextSearch.StartsWith(literal, "0x") || TextSearch.StartsWith(literal, "0X"))
						{
							if (ulong.TryParse(literal.Substring(2), NumberStyles.HexNumber, CultureInfo.CurrentCulture, out ulongIntValue) && ulongIntValue > long.MaxValue)
							{
								// A hex long literal with an L suffix covers values up to
								// 0xFFFFFFFFFFFFFFFF, so the original digits are kept.
								literal = "(long)" + literal + "L";
								return true;
							}
						}
					}
					break;
			}
		}

		return false;
	}
}
