/*
 * Classifies, parses and rewrites numeric literal text for a source converter. Predicates such as
 * IsNumber and IsInteger remove digit separators, detect a type suffix with the Has…Suffix helpers
 * and pass the rest to TryParse helpers. Those helpers try a culture-aware parse first and then a
 * 0x or &H hex form. The To… converters strip a suffix with RemoveTypeSuffix and turn every
 * failure into zero; IsOutOfRange, SubtractOne and AddOne call them after IsInteger has chosen a
 * type. Hex, octal and decimal-literal handling read ConversionSettings, so results depend on the
 * current and source language, and the remaining methods measure or extract literals inside longer
 * code strings.
 */
using System;

internal static partial class NumericLiterals {
	/// <summary>
	/// Text counts only when RemoveTypeSuffix leaves its length unchanged, so "12" passes this step
	/// and "12L" fails. After that, anything TryParseDouble accepts is accepted, which covers plain
	/// integers, decimals and 0x or &amp;H hex. Null or empty text returns false.
	/// </summary>
	internal static bool IsUnsuffixedNumber(string text) {
		if (text != null && text.Length > 0) {
			if (text.Length !=  NumericLiterals.RemoveTypeSuffix(text).Length) {
				return false;
			}
			return NumericLiterals.TryParseDouble(text);
		}
		return false;
	}

	internal static bool IsNumber(string text) {
		NumericType suffixType;
		return NumericLiterals.IsNumber(text, out suffixType);
	}
	/// <summary>
	/// The unsuffixed test runs first. After it the suffix families are tried in a fixed order, and
	/// the first one that matches decides: if the text before that suffix does not parse, the
	/// method returns false without trying later families. Text must not be null, since the suffix
	/// helpers read its Length. Example "5UL": there is no U ending. HasLongSuffix sees the letter
	/// U before L and "5UL" is not hex, so it declines. HasUnsignedLongSuffix then matches with
	/// length 2 and "5" parses, giving UnsignedLong.
	/// </summary>
	internal static bool IsNumber(string text, out NumericType  suffixType) {
		suffixType = NumericType.None;
		// A hex literal ending in D, F or M, such as "0x1D", is accepted here with no suffix type.
		// RemoveTypeSuffix leaves those letters alone after a hex prefix, and TryParseDouble reads
		// them as hex digits.
		if (NumericLiterals.IsUnsuffixedNumber(text)) {
			return true;
		}
		if (NumericLiterals.HasIntSuffix(text)) {
			if (NumericLiterals.IsUnsuffixedNumber(text.Substring(0, text.Length - 1))) {
				suffixType = NumericType.Int;
				return true;
			}
			return false;
		}
		int suffixLength;
		// The U test only fires when the character before U is not a letter, so a "5LU" ending
		// falls through past the long test to HasUnsignedLongSuffix.
		if (NumericLiterals.HasUnsignedSuffix(text,out suffixLength)) {
			if (NumericLiterals.IsUnsuffixedNumber(text.Substring(0, text.Length - suffixLength))) {
				suffixType = NumericType.UnsignedInt;
				return true;
			}
			return false;
		}
		if (NumericLiterals.HasLongSuffix(text, out suffixLength)) {
			if (NumericLiterals.IsUnsuffixedNumber(text.Substring(0, text.Length - suffixLength))) {
				suffixType = NumericType.Long;
				return true;
			}
			return false;
		}
		if (NumericLiterals.HasUnsignedLongSuffix(text, out suffixLength)) {
			if (NumericLiterals.IsUnsuffixedNumber(text.Substring(0, text.Length - suffixLength))) {
				suffixType = NumericType.UnsignedLong;
				return true;
			}
			return false;
		}
		// Only one trailing character is cut for D, F and M, so "1.5d" leaves "1.5" for
		// IsUnsuffixedNumber to check.
		if (NumericLiterals.HasDoubleSuffix(text)) {
			if (NumericLiterals.IsUnsuffixedNumber(text.Substring(0, text.Length - 1))) {
				suffixType =  NumericType.Double;
				return true;
			}
			return false;
		}
		if (NumericLiterals.HasFloatSuffix(text)) {
			if (NumericLiterals.IsUnsuffixedNumber(text.Substring(0, text.Length - 1))) {
				suffixType = NumericType.Float;
				return true;
			}
			return false;
		}
		if (NumericLiterals.HasDecimalSuffix(text)) {
			if (NumericLiterals.IsUnsuffixedNumber(text.Substring(0, text.Length - 1))) {
				suffixType = NumericType.Decimal;
				return true;
			}
			return false;
		}
		return false;
	}

	/// <summary>
	/// Only the presence of an e or E anywhere in the text is checked, lowercase first. The full
	/// text must then parse through TryParseDouble, so "1e5" and "2.5E-3" qualify, while a lone "e"
	/// fails the parse and returns false.
	/// </summary>
	internal static bool IsExponentNumber(string text) {
		int exponentIndex = TextHelper.IndexOf(text, 'e', 0);
		if (exponentIndex ==  -1) {
			exponentIndex = TextHelper.IndexOf(text, 'E', 0);
			if (exponentIndex ==  -1) {
				return false;
			}
		}
		return NumericLiterals.TryParseDouble(text);
	}

	internal static bool IsInteger(string text) {
		NumericType integerType;
		bool hasSuffix;
		return NumericLiterals.IsInteger(text, out integerType, out hasSuffix);
	}
	internal static bool IsInteger(string text, out NumericType  integerType) {
		bool hasSuffix;
		return NumericLiterals.IsInteger(text, out integerType, out hasSuffix);
	}
	 
	/// <summary>
	/// Integer types are tried from narrowest to widest (int, uint, long, ulong), each with its
	/// suffix first and then bare, so the reported type is the smallest one the digits fit. Example
	/// "3000000000": int fails, there is no U suffix, and uint parses, giving UnsignedInt with
	/// hasSuffix false. "7L" fails int and uint, then matches the L suffix, giving Long with
	/// hasSuffix true.
	/// </summary>
	internal static bool IsInteger(string text, out NumericType  integerType, out bool hasSuffix) {
		integerType = NumericType.None;
		hasSuffix = false;
		text = NumericLiterals.RemoveDigitSeparators(text);
		// Any period rules the text out, so "5.0" is not an integer even though NumberStyles.Any
		// would let int.TryParse read it as 5.
		if (StringHelper.IndexOf(text, '.') > -1) {
			return false;
		}
		if (NumericLiterals.HasIntSuffix(text)) {
			if (NumericLiterals.TryParseInt(text.Substring(0, text.Length -1))) {
				integerType = NumericType.Int;
				hasSuffix = true;
				return true;
			}
			return false;
		}
		if (NumericLiterals.TryParseInt(text)) {
			integerType = NumericType.Int;
			return true;
		}
		int suffixLength;
		if (NumericLiterals.HasUnsignedSuffix(text,out suffixLength)) {
			if (NumericLiterals.TryParseUInt(text.Substring(0, text.Length - suffixLength))) {
				integerType = NumericType.UnsignedInt;
				hasSuffix = true;
				return true;
			}
			return false;
		}
		if (NumericLiterals.TryParseUInt(text)) {
			integerType = NumericType.UnsignedInt;
			return true;
		}
		if (NumericLiterals.HasLongSuffix(text, out suffixLength)) {
			if (NumericLiterals.TryParseLong(text.Substring(0, text.Length - suffixLength))) {
				integerType = NumericType.Long;
				hasSuffix = true;
				return true;
			}
			return false;
		}
		if (NumericLiterals.TryParseLong(text)) {
			integerType = NumericType.Long;
			return true;
		}
		if (NumericLiterals.HasUnsignedLongSuffix(text, out suffixLength)) {
			if (NumericLiterals.TryParseULong(text.Substring(0, text.Length - suffixLength))) {
				integerType = NumericType.UnsignedLong;
				hasSuffix = true;
				return true;
			}
			return false;
		}
		if (NumericLiterals.TryParseULong(text)) {
			integerType = NumericType.UnsignedLong;
			return true;
		}
		return false;
	}

	/// <summary>
	/// Strips one level of surrounding parentheses when ExpressionHelper.IsParenthesized reports
	/// them, then classifies the literal with IsInteger. The value, read in that type by the
	/// matching To… converter, is compared against the bounds of the target type. Text that is not
	/// an integer literal gives false, and so does a target type not listed for the literal's type.
	/// Example "300" with target Byte: Int, 300 &gt; 255, so true. "(3000000000)" with target Int:
	/// UnsignedInt above 2147483647, so true.
	/// </summary>
	internal static bool IsOutOfRange(string text, NumericType  targetType) {
		string inner;
		if (ExpressionHelper.IsParenthesized(text)) {
			inner = text.Substring(1, text.Length - 2).Trim();
		} else {
			inner = text.Trim();
		}
		NumericType literalType;
		if (NumericLiterals.IsInteger(inner, out literalType)) {
			if (literalType ==  NumericType.Int) {
				int intValue = NumericLiterals.ToInt(inner);
				if (targetType ==  NumericType.SByte) {
					if (intValue > 127) {
						return true;
					}
					if (intValue <  -128) {
						return true;
					}
				} else if (targetType ==  NumericType.Byte) {
					if (intValue > 255) {
						return true;
					}
					if (intValue < 0) {
						return true;
					}
				} else if (targetType ==  NumericType.Short) {
					if (intValue > 32767) {
						return true;
					}
					if (intValue <  -32768) {
						return true;
					}
				} else if (targetType ==  NumericType.UnsignedShort) {
					if (intValue > 65535) {
						return true;
					}
					if (intValue < 0) {
						return true;
					}
				}
			} else if (literalType ==  NumericType.UnsignedInt) {
				// An unsigned value cannot be negative, so only the upper bound is tested for each
				// target.
				uint uintValue = NumericLiterals.ToUInt(inner);
				if (targetType ==  NumericType.SByte) {
					if (uintValue > 127u) {
						return true;
					}
				} else if (targetType ==  NumericType.Byte) {
					if (uintValue > 255u) {
						return true;
					}
				} else if (targetType ==  NumericType.Short) {
					if (uintValue > 32767u) {
						return true;
					}
				} else if (targetType ==  NumericType.UnsignedShort) {
					if (uintValue > 65535u) {
						return true;
					}
				} else if (targetType ==  NumericType.Int) {
					if (uintValue > 2147483647u) {
						return true;
					}
				}
			} else if (literalType ==  NumericType.Long) {
				long longValue = NumericLiterals.ToLong(inner);
				if (targetType ==  NumericType.SByte) {
					if (longValue > 127L) {
						return true;
					}
					if (longValue <  -128L) {
						return true;
					}
				} else if (targetType ==  NumericType.Byte) {
					if (longValue > 255L) {
						return true;
					}
					if (longValue < 0L) {
						return true;
					}
				} else if (targetType ==  NumericType.Short) {
					if (longValue > 32767L) {
						return true;
					}
					if (longValue <  -32768L) {
						return true;
					}
				} else if (targetType ==  NumericType.UnsignedShort) {
					if (longValue > 65535L) {
						return true;
					}
					if (longValue < 0L) {
						return true;
					}
				} else if (targetType ==  NumericType.Int) {
					if (longValue > 2147483647L) {
						return true;
					}
					if (longValue <  -2147483648L) {
						return true;
					}
				} else if (targetType ==  NumericType.UnsignedInt) {
					if (longValue > 4294967295L) {
						return true;
					}
					if (longValue < 0L) {
						return true;
					}
				} else if (targetType ==  NumericType.Long) {
					// For a Long target, only a negative value written as a hex literal counts as
					// out of range.
					if (longValue < 0L) {
						if (NumericLiterals.IsHexLiteral(inner)) {
							return true;
						}
					}
				} else {
					return false;
				}
			} else if (literalType ==  NumericType.UnsignedLong) {
				ulong ulongValue = NumericLiterals.ToULong(inner);
				if (targetType ==  NumericType.SByte) {
					if (ulongValue > 127uL) {
						return true;
					}
				} else if (targetType ==  NumericType.Byte) {
					if (ulongValue > 255uL) {
						return true;
					}
				} else if (targetType ==  NumericType.Short) {
					if (ulongValue > 32767uL) {
						return true;
					}
				} else if (targetType ==  NumericType.UnsignedShort) {
					if (ulongValue > 65535uL) {
						return true;
					}
				} else if (targetType ==  NumericType.Int) {
					if (ulongValue > 2147483647uL) {
						return true;
					}
				} else if (targetType ==  NumericType.UnsignedInt) {
					if (ulongValue > 4294967295uL) {
						return true;
					}
				} else if (targetType ==  NumericType.Long) {
					if (ulongValue > 9223372036854775807uL) {
						return true;
					}
				} else {
					return false;
				}
			}
		}
		return false;
	}
	/// <summary>
	/// The whole text is tested first. Then, for each operator character that appears after
	/// position 0, the text is split on it and every part is tested recursively, which keeps a
	/// leading minus sign with its literal. Operands are checked one at a time and no arithmetic is
	/// done. So "(100 + 300)" with target Byte is out of range because of 300, while "200 + 100" is
	/// not.
	/// </summary>
	internal static bool IsExpressionOutOfRange(string text, NumericType  targetType) {
		if (NumericLiterals.IsOutOfRange(text, targetType)) {
			return true;
		}
		string inner;
		if (ExpressionHelper.IsParenthesized(text)) {
			inner = text.Substring(1, text.Length - 2).Trim();
		} else {
			inner = text.Trim();
		}
		foreach (char op in NumericLiterals.Operators) {
			if (StringHelper.IndexOf(inner,  op) > 0) {
				string[] parts = TextHelper.Split(inner, op);
				if (parts.Length > 1) {
					for (int i = 0; i < parts.Length; i++) {
						if (NumericLiterals.IsExpressionOutOfRange(parts[i].Trim(),  targetType)) {
							return true;
						}
					}
				}
			}
		}
		return false;
	}
	static bool TryParseInt(string text) {
		int intResult;
		return NumericLiterals.TryParseInt(text, out intResult);
	}
	/// <summary>
	/// The culture-aware parse runs first. Only if it fails is a two-character 0x, 0X, &amp;H or
	/// &amp;h prefix stripped and the rest read as hex. The length check makes sure at least one
	/// character follows the prefix.
	/// </summary>
	static bool TryParseInt(string text, out int result) {
		result = 0;
		text = NumericLiterals.RemoveDigitSeparators(text);
		// NumberStyles.Any lets through the current culture's sign, group separator, currency
		// symbol, parentheses and exponent, so for example "1e3" parses as 1000.
		if (int.TryParse(text, System.Globalization.NumberStyles.Any, (System.IFormatProvider) System.Globalization.CultureInfo.CurrentCulture, out result)) {
			return true;
		}
		if (text.Length > 2) {
			if (NumericLiterals.HasHexPrefix(text)) {
				if (int.TryParse(text.Substring(2), System.Globalization.NumberStyles.HexNumber, (System.IFormatProvider) System.Globalization.CultureInfo.CurrentCulture, out result)) {
					// A hex value that sets the sign bit parses as negative; "0xFFFFFFFF" gives
					// -1. Rejecting it lets IsInteger move on and classify the literal as uint
					// instead.
					if (result >= 0) {
						return true;
					}
				}
			}
		}
		return false;
	}
	static bool TryParseUInt(string text) {
		uint uintResult;
		return NumericLiterals.TryParseUInt(text,out uintResult);
	}
	static bool TryParseUInt(string text, out uint result) {
		result = 0u;
		text = NumericLiterals.RemoveDigitSeparators(text);
		if (uint.TryParse(text, System.Globalization.NumberStyles.Any, (System.IFormatProvider) System.Globalization.CultureInfo.CurrentCulture, out result)) {
			return true;
		}
		if (text.Length > 2) {
			if (NumericLiterals.HasHexPrefix(text)) {
				if (uint.TryParse(text.Substring(2), System.Globalization.NumberStyles.HexNumber, (System.IFormatProvider) System.Globalization.CultureInfo.CurrentCulture, out result)) {
					if (result >= 0) {
						return true;
					}
				}
			}
		}
		return false;
	}
	static bool TryParseLong(string text) {
		long longResult;
		return NumericLiterals.TryParseLong(text,out longResult);
	}
	static bool TryParseLong(string text, out long result) {
		result = 0L;
		text = NumericLiterals.RemoveDigitSeparators(text);
		if (long.TryParse(text, System.Globalization.NumberStyles.Any, (System.IFormatProvider) System.Globalization.CultureInfo.CurrentCulture, out result)) {
			return true;
		}
		if (text.Length > 2) {
			if (NumericLiterals.HasHexPrefix(text)) {
				if (long.TryParse(text.Substring(2), System.Globalization.NumberStyles.HexNumber, (System.IFormatProvider) System.Globalization.CultureInfo.CurrentCulture, out result)) {
					// As in TryParseInt, a negative hex result is rejected so that IsInteger can
					// fall through to ulong.
					if (result >= 0) {
						return true;
					}
				}
			}
		}
		return false;
	}
	static bool TryParseULong(string text) {
		ulong ulongResult;
		return NumericLiterals.TryParseULong(text,out ulongResult);
	}
	static bool TryParseULong(string text, out ulong result) {
		result = 0uL;
		text = NumericLiterals.RemoveDigitSeparators(text);
		if (ulong.TryParse(text, System.Globalization.NumberStyles.Any, (System.IFormatProvider) System.Globalization.CultureInfo.CurrentCulture, out result)) {
			return true;
		}
		if (text.Length > 2) {
			if (NumericLiterals.HasHexPrefix(text)) {
				if (ulong.TryParse(text.Substring(2), System.Globalization.NumberStyles.HexNumber,
						(System.IFormatProvider) System.Globalization.CultureInfo.CurrentCulture, out result)) {
					if (result >= 0) {
						return true;
					}
				}
			}
		}
		return false;
	}

	/// <summary>
	/// Accepts whatever TryParseDouble accepts, including integers and hex, or the same text with
	/// one trailing d or D. F and M suffixes are not accepted, so "2.5f" returns false.
	/// </summary>
	internal static bool IsDouble(string text) {
		if (NumericLiterals.TryParseDouble(text)) {
			return true;
		}
		if (NumericLiterals.HasDoubleSuffix(text) && NumericLiterals.TryParseDouble(text.Substring(0, text.Length - 1)))
		{
			return true;
		}
		return false;
	}
	/// <summary>
	/// Both C-style and VB-style prefixes are recognised regardless of the current language, after
	/// any underscores are removed.
	/// </summary>
	static bool HasHexPrefix(string text) {
		text = NumericLiterals.RemoveDigitSeparators(text);
		if (!StringHelper.StartsWith(text, "0x") && !StringHelper.StartsWith(text, "0X") && !StringHelper.StartsWith(text, "&H") && !StringHelper.StartsWith(text, "&h")) {
			return false;
		}
		return true;
	}
	/// <summary>
	/// Underscores are removed only between the first and last characters, so "1_000_000" becomes
	/// "1000000" while a leading or trailing underscore is kept. After a removal the index steps
	/// back, because the next character has shifted into the current slot; this turns "1__0" into
	/// "10". The loop bound is re-read as the string shrinks.
	/// </summary>
	static string RemoveDigitSeparators(string text) {
		if (text ==  null) {
			return text;
		}
		if (StringHelper.IndexOf(text, '_') ==  -1) {
			return text;
		}
		string result = text;
		int i = 1;
		while (i < result.Length - 1) {
			if (result[i] == '_') {
				result = result.Remove(i, 1);
				i--;
			}
			i++;
		}
		return result;
	}
	static bool TryParseDouble(string text) {
		double doubleResult;
		return NumericLiterals.TryParseDouble(text, out doubleResult);
	}
	/// <summary>
	/// Digit separators are removed first, then three attempts run in order. The first is a
	/// culture-aware parse. The second, only if the text has a period, repeats that parse with
	/// every period turned into a comma. The third is a hex parse through long for 0x or &amp;H
	/// text, with the value widened to double, so "0x10" fails the first two attempts and yields
	/// 16.0.
	/// </summary>
	static bool TryParseDouble(string text, out double result) {
		result = 0;
		text = NumericLiterals.RemoveDigitSeparators(text);
		if (double.TryParse(text, System.Globalization.NumberStyles.Any, (System.IFormatProvider) System.Globalization.CultureInfo.CurrentCulture, out result))
		{
			return true;
		}
		if (StringHelper.IndexOf(text, '.') > -1) {
			if (double.TryParse(text.Replace('.', ','), System.Globalization.NumberStyles.Any,
					(System.IFormatProvider) System.Globalization.CultureInfo.CurrentCulture, out result)) {
				return true;
			}
		}
		if (text.Length > 2) {
			if (NumericLiterals.HasHexPrefix(text)) {
				long longResult;
				if (long.TryParse(text.Substring(2), System.Globalization.NumberStyles.HexNumber, 
						(System.IFormatProvider) System.Globalization.CultureInfo.CurrentCulture, out longResult)) {
					result = longResult;
					return true;
				}
			}
		}
		return false;
	}
	/// <summary>
	/// A D or d counts as a suffix only when the text is longer than one character and the
	/// character before it is neither whitespace nor a letter. So "1.5d" qualifies while an
	/// identifier such as "id" does not. HasFloatSuffix, HasDecimalSuffix and HasUnsignedSuffix
	/// apply the same rule to F, M and U.
	/// </summary>
	static bool HasDoubleSuffix(string text) {
		if (text.Length > 1) {
			if (StringHelper.EndsWith(text, 'D') || StringHelper.EndsWith(text, 'd')) {
				if (!char.IsWhiteSpace(text[text.Length - 2])) {
					if (!CharHelper.IsLetter(text[text.Length - 2])) {
						return true;
					}
				}
			}
		}
		return false;
	}
	static bool HasFloatSuffix(string text) {
		if (text.Length > 1) {
			if (StringHelper.EndsWith(text, 'F') || StringHelper.EndsWith(text, 'f')) {
				if (!char.IsWhiteSpace(text[text.Length - 2])) {
					if (!CharHelper.IsLetter(text[text.Length - 2])) {
						return true;
					}
				}
			}
		}
		return false;
	}
	internal static bool HasDecimalSuffix(string text) {
		if (text.Length > 1) {
			if (StringHelper.EndsWith(text, 'M') || StringHelper.EndsWith(text, 'm')) {
				if (!char.IsWhiteSpace(text[text.Length - 2])) {
					if (!CharHelper.IsLetter(text[text.Length - 2])) {
						return true;
					}
				}
			}
		}
		return false;
	}
	/// <summary>
	/// Same rule as the double suffix, with one addition: a letter before the L is allowed when the
	/// whole text is a hex literal for the current language. Outside VB mode, "0xFFL" therefore
	/// reports a one-character suffix, because IsHexLiteral strips the L and finds only hex digits
	/// in "FF".
	/// </summary>
	static bool HasLongSuffix(string text, out int suffixLength) {
		suffixLength = 0;
		if (text.Length > 1) {
			if (StringHelper.EndsWith(text, 'L') || StringHelper.EndsWith(text, 'l')) {
				if (!char.IsWhiteSpace(text[text.Length - 2])) {
					if (!CharHelper.IsLetter(text[text.Length - 2])) {
						suffixLength = 1;
						return true;
					} else {
						if (NumericLiterals.IsHexLiteral(text)) {
							suffixLength = 1;
							return true;
						}
					}
				}
			}
		}
		return false;
	}
	static bool HasIntSuffix(string text) {
		return false;
	}
	static bool HasUnsignedSuffix(string text, out int suffixLength) {
		suffixLength = 0;
		if (text.Length > 1) {
			if (StringHelper.EndsWith(text, 'U') || StringHelper.EndsWith(text, 'u')) {
				if (!char.IsWhiteSpace(text[text.Length - 2])) {
					if (!CharHelper.IsLetter(text[text.Length - 2])) {
						suffixLength = 1;
						return true;
					}
				}
			}
		}
		return false;
	}
	/// <summary>
	/// Only the exact pairs UL, ul, LU and lu are matched, so mixed-case pairs such as "Ul" are
	/// not. The pair must be preceded by a character that is neither a letter nor whitespace, as in
	/// "5UL".
	/// </summary>
	static bool HasUnsignedLongSuffix(string text, out int suffixLength) {
		suffixLength = 0;
		if (text.Length > 2) {
			if (StringHelper.EndsWith(text, "UL") || StringHelper.EndsWith(text, "ul") || StringHelper.EndsWith(text, "LU") || StringHelper.EndsWith(text, "lu")) {
				if (!char.IsWhiteSpace(text[text.Length - 3])) {
					if (!CharHelper.IsLetter(text[text.Length - 3])) {
						suffixLength = 2;
						return true;
					}
				}
			}
		}
		return false;
	}

	[System.Diagnostics.DebuggerHidden()]
	internal static int ToInt(string text) {
		try {
			if (text == null) {
				return 0;
			}
			string trimmed = text.Trim();
			trimmed = NumericLiterals.RemoveTypeSuffix(trimmed);
			if (trimmed.Length ==  0) {
				return 0;
			}
			int intResult;
			if (NumericLiterals.TryParseInt(trimmed, out intResult)) {
				return intResult;
			}
			return 0;
		} catch  {
			return 0;
		}

	}

	[System.Diagnostics.DebuggerHidden()]
	internal static uint ToUInt(string text) {
		try {
			if (text == null) {
				return 0u;
			}
			string trimmed = text.Trim();
			trimmed = NumericLiterals.RemoveTypeSuffix(trimmed);
			if (trimmed.Length ==  0) {
				return 0u;
			}
			uint uintResult;
			if (NumericLiterals.TryParseUInt(trimmed, out uintResult)) {
				return uintResult;
			}
			return 0u;
		} catch  {
			return 0u;
		}

	}

	[System.Diagnostics.DebuggerHidden()]
	internal static long ToLong(string text) {
		try {
			if (text == null) {
				return 0L;
			}
			string trimmed = text.Trim();
			trimmed = NumericLiterals.RemoveTypeSuffix(trimmed);
			if (trimmed.Length ==  0) {
				return 0L;
			}
			long longResult;
			if (NumericLiterals.TryParseLong(trimmed, out longResult)) {
				return longResult;
			}
			return 0L;
		} catch  {
			return 0L;
		}

	}

	[System.Diagnostics.DebuggerHidden()]
	internal static ulong ToULong(string text) {
		try {
			if (text == null) {
				return 0uL;
			}
			string trimmed = text.Trim();
			trimmed = NumericLiterals.RemoveTypeSuffix(trimmed);
			if (trimmed.Length ==  0) {
				return 0uL;
			}
			ulong ulongResult;
			if (NumericLiterals.TryParseULong(trimmed, out ulongResult)) {
				return ulongResult;
			}
			return 0uL;
		} catch  {
			return 0uL;
		}

	}

	[System.Diagnostics.DebuggerHidden()]
	internal static double ToDouble(string text) {
		try {
			if (text == null) {
				return 0;
			}
			string trimmed = text.Trim();
			trimmed = NumericLiterals.RemoveTypeSuffix(trimmed);
			if (trimmed.Length ==  0) {
				return 0;
			}
			double doubleResult;
			if (NumericLiterals.TryParseDouble(trimmed, out doubleResult)) {
				return doubleResult;
			}
			return 0;
		} catch  {
			return 0;
		}

	}

	/// <summary>
	/// At most one suffix is removed, tested in this order: U, then UL or LU, then L, then F, D or
	/// M. The F, D and M tests are skipped for 0x or &amp;H text because those letters are hex
	/// digits, so "0x1F" comes back unchanged while "1.5F" becomes "1.5". Text without a recognised
	/// suffix is returned as is.
	/// </summary>
	static string RemoveTypeSuffix(string text) {
		int suffixLength;
		if (NumericLiterals.HasUnsignedSuffix(text,out suffixLength)) {
			return text.Substring(0, text.Length - suffixLength);
		}
		if (NumericLiterals.HasIntSuffix(text)) {
			return text.Substring(0, text.Length - 1);
		}
		if (NumericLiterals.HasUnsignedLongSuffix(text,out suffixLength)) {
			return text.Substring(0, text.Length - suffixLength);
		}
		if (NumericLiterals.HasLongSuffix(text,out suffixLength)) {
			return text.Substring(0, text.Length - suffixLength);
		}
		if (!NumericLiterals.HasHexPrefix(text)) {
			if (NumericLiterals.HasFloatSuffix(text)) {
				return text.Substring(0, text.Length - 1);
			}
			if (NumericLiterals.HasDoubleSuffix(text)) {
				return text.Substring(0, text.Length - 1);
			}
			if (NumericLiterals.HasDecimalSuffix(text)) {
				return text.Substring(0, text.Length - 1);
			}
		}
		return text;
	}

	/// <summary>
	/// Rewrites numbers in code that end with the given suffix. For each digit or hex letter
	/// present, it searches for that character followed by the suffix and recovers the whole number
	/// with GetTrailingNumber. It then removes the suffix or puts replacement in its place. Numbers
	/// preceded by an underscore or starting at index 0 are left alone. So are non-hex numbers
	/// directly preceded by a letter, unless they start with a sign.
	/// </summary>
	internal static void ReplaceLiteralSuffix(ref string code, string suffix, string replacement) {
		char[] fractionPartBytes = NumericLiterals.LiteralDigits;
		foreach (char digit in fractionPartBytes) {
			if (StringHelper.IndexOf(code, digit) !=  -1 || StringHelper.IndexOf(code, char.ToUpper(digit)) !=  -1) {
				string searchText = digit.ToString() + suffix;
				int position =  -1;
				// The search resumes one character past the last hit, in the text as already
				// modified by earlier removals or replacements.
				while ((position = TextHelper.IndexOf(code, searchText, position + 1, true, false)) > -1) {
					string number = NumericLiterals.GetTrailingNumber(code.Substring(0, position + 1));
					int start = position + 1 - number.Length;
					if (start > 0) {
						if (code[start - 1] != '_') {
							bool precededByLetter = false;
							if (CharHelper.IsLetter(code[start - 1])) {
								precededByLetter = true;
							}
							bool isHex = false;
							if (StringHelper.StartsWith(number, "0x") || StringHelper.StartsWith(number, "0X")) {
								isHex = true;
							}
							// When the number is hex and the suffix starts with a hex digit, the
							// suffix letter belongs to the number, like the F in "0x1F", so
							// nothing is changed.
							if (!isHex || StringHelper.IndexOf(NumericLiterals.HexDigits, suffix[0]) <=  -1) {
								if (isHex || !precededByLetter || code[start] == '-' || code[start] == '+') {
									if (replacement.Length ==  0) {
										// With an empty replacement and Java output, a decimal
										// suffix (M from C# or D from VB) on 0, 1, 1.0, 10 or 10.0
										// becomes the matching BigDecimal constant. The replaced
										// range, 2 + position - start, covers the number plus a
										// one-character suffix. Example "x = 10M;" with suffix
										// "M": the hit for "0M" is at position 5,
										// GetTrailingNumber returns "10" and start is 4, so
										// characters 4 to 6 become "java.math.BigDecimal.TEN".
										// Other decimal literals just lose the suffix.
										if (ConversionSettings.CurrentLanguage ==  Language.JavaCode) {
											if (ConversionSettings.SourceLanguage ==  Language.CSharpCode && suffix == "M" || ConversionSettings.SourceLanguage ==  Language.VBCode && suffix == "D") {
												string literal = code.Substring(start, 1 + position - start);
												if (literal == "0") {
													TextHelper.ReplaceRange(ref code, start, 2 + position - start, "java.math.BigDecimal.ZERO");
												} else if (literal == "1" || literal == "1.0") {
													TextHelper.ReplaceRange(ref code, start, 2 + position - start, "java.math.BigDecimal.ONE");
												} else if (literal == "10" || literal == "10.0") {
													TextHelper.ReplaceRange(ref code, start, 2 + position - start, "java.math.BigDecimal.TEN");
												} else {
													code = code.Remove(position + 1, suffix.Length);
												}
											} else {
												code = code.Remove(position + 1, suffix.Length);
											}
										} else {
											code = code.Remove(position + 1, suffix.Length);
										}
									} else {
										TextHelper.ReplaceRange(ref  code, position + 1, suffix.Length, replacement);
									}
								}
							}
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Integer literals are decremented numerically in the type IsInteger picked and printed
	/// without a suffix, so "10" gives "9" and "5L" gives "4". Other text is edited instead: a
	/// trailing "+ 1" is dropped, so "count + 1" gives "count", and a trailing "- 1" becomes "- 2".
	/// Anything else gets " - 1", wrapped in parentheses when ExpressionHelper.NeedsParentheses
	/// says so.
	/// </summary>
	internal static string SubtractOne(string text) {
		text = text.Trim();
		NumericType integerType;
		if (NumericLiterals.IsInteger(text, out integerType)) {
			if (integerType ==  NumericType.Int) {
				int intValue = NumericLiterals.ToInt(text) - 1;
				return intValue.ToString();
			} else if (integerType ==  NumericType.UnsignedInt) {
				uint uintValue = NumericLiterals.ToUInt(text) - 1u;
				return uintValue.ToString();
			} else if (integerType ==  NumericType.Long) {
				long longValue = NumericLiterals.ToLong(text) - 1L;
				return longValue.ToString();
			} else if (integerType ==  NumericType.UnsignedLong) {
				ulong ulongValue = NumericLiterals.ToULong(text) - 1uL;
				return ulongValue.ToString();
			} else {
				int intValue = NumericLiterals.ToInt(text) - 1;
				return intValue.ToString();
			}
		} else {
			if (StringHelper.EndsWith(text, "+ 1") || StringHelper.EndsWith(text, "+1")) {
				int operatorIndex = StringHelper.LastIndexOf(text, '+');
				// LastIndexOf finds the operator of the trailing "+ 1", and TrimEnd removes the
				// space that preceded it.
				return text.Substring(0, operatorIndex).TrimEnd();
			} else if (StringHelper.EndsWith(text, "- 1") || StringHelper.EndsWith(text, "-1")) {
				int operatorIndex = StringHelper.LastIndexOf(text, '-');
				return text.Substring(0, operatorIndex).TrimEnd() + " - 2";
			} else if (ExpressionHelper.NeedsParentheses(text)) {
				return "(" + text + ") - 1";
			} else {
				return text + " - 1";
			}
		}
	}
	/// <summary>
	/// Mirror image of SubtractOne. Integer literals are incremented in their type ("9" gives
	/// "10"), a trailing "- 1" is dropped and a trailing "+ 1" becomes "+ 2". Other text gets " +
	/// 1", parenthesised when needed.
	/// </summary>
	internal static string AddOne(string text) {
		text = text.Trim();
		NumericType integerType;
		if (NumericLiterals.IsInteger(text, out integerType)) {
			if (integerType ==  NumericType.Int) {
				int intValue = NumericLiterals.ToInt(text) + 1;
				return intValue.ToString();
			} else if (integerType ==  NumericType.UnsignedInt) {
				uint uintValue = NumericLiterals.ToUInt(text) + 1u;
				return uintValue.ToString();
			} else if (integerType ==  NumericType.Long) {
				long longValue = NumericLiterals.ToLong(text) + 1L;
				return longValue.ToString();
			} else if (integerType ==  NumericType.UnsignedLong) {
				ulong ulongValue = NumericLiterals.ToULong(text) + 1uL;
				return ulongValue.ToString();
			} else {
				int intValue = NumericLiterals.ToInt(text) + 1;
				return intValue.ToString();
			}
		} else {
			if (StringHelper.EndsWith(text, "- 1") || StringHelper.EndsWith(text, "-1")) {
				int operatorIndex = StringHelper.LastIndexOf(text, '-');
				return text.Substring(0, operatorIndex).TrimEnd();
			} else if (StringHelper.EndsWith(text, "+ 1") || StringHelper.EndsWith(text, "+1")) {
				int operatorIndex = StringHelper.LastIndexOf(text, '+');
				return text.Substring(0, operatorIndex).TrimEnd() + " + 2";
			} else if (ExpressionHelper.NeedsParentheses(text)) {
				return "(" + text + ") + 1";
			} else {
				return text + " + 1";
			}
		}
	}

	/// <summary>
	/// The hex syntax follows ConversionSettings.CurrentLanguage: &amp;H for VB and 0x for every
	/// other language.
	/// </summary>
	internal static bool IsHexLiteral(string text) {
		if (ConversionSettings.CurrentLanguage ==  Language.VBCode) {
			return NumericLiterals.IsVBHexLiteral(text);
		} else {
			return NumericLiterals.IsCStyleHexLiteral(text);
		}
	}
	/// <summary>
	/// VB uses the &amp;O form, C# reports no octal literals at all, and the remaining languages
	/// use the bare-digit C-style check.
	/// </summary>
	internal static bool IsOctalLiteral(string text) {
		if (ConversionSettings.CurrentLanguage ==  Language.VBCode) {
			return NumericLiterals.IsVBOctalLiteral(text);
		} else if (ConversionSettings.CurrentLanguage ==  Language.CSharpCode) {
			return false;
		} else {
			return NumericLiterals.IsCStyleOctalLiteral(text);
		}
	}
	internal static bool IsBinaryLiteral(string text) {
		return NumericLiterals.IsBinaryDigitString(text);
	}
	/// <summary>
	/// Removes at most one integer suffix, changing the caller's string through ref. Longer
	/// suffixes are tried before their shorter tails, so "ULL" or "UL" goes whole and "0xFFUL"
	/// becomes "0xFF".
	/// </summary>
	internal static void StripIntegerSuffix(ref string text) {
		if (TextHelper.EndsWith(text, "ULL",  true,  false)) {
			text = text.Remove(text.Length - 3);
		} else if (TextHelper.EndsWith(text, "LU",  true,  false)) {
			text = text.Remove(text.Length - 2);
		} else if (TextHelper.EndsWith(text, "UL",  true,  false)) {
			text = text.Remove(text.Length - 2);
		} else if (TextHelper.EndsWith(text, "UI",  true,  false)) {
			text = text.Remove(text.Length - 2);
		} else if (TextHelper.EndsWith(text, "US",  true,  false)) {
			text = text.Remove(text.Length - 2);
		} else if (TextHelper.EndsWith(text, "LL",  true,  false)) {
			text = text.Remove(text.Length - 2);
		} else if (TextHelper.EndsWith(text, "L",  true,  false)) {
			text = text.Remove(text.Length - 1);
		} else if (TextHelper.EndsWith(text, "U",  true,  false)) {
			text = text.Remove(text.Length - 1);
		} else if (TextHelper.EndsWith(text, "I",  true,  false)) {
			text = text.Remove(text.Length - 1);
		}
	}
	/// <summary>
	/// Both cases of a to f are listed, so membership tests through StringHelper.IndexOf accept
	/// either case.
	/// </summary>
	internal static string HexDigits {
		get {
			return "0123456789abcdefABCDEF";
		}
	}
	internal static string OctalDigits {
		get {
			return "01234567";
		}
	}
	internal static string BinaryDigits {
		get {
			return "01";
		}
	}
	/// <summary>
	/// char.IsDigit accepts any Unicode decimal digit, so every such digit passes except 8 and 9,
	/// not only ASCII 0 to 7.
	/// </summary>
	internal static bool IsOctalDigit(char c) {
		if (!char.IsDigit(c)) {
			return false;
		}
		if (c ==  '8') {
			return false;
		}
		if (c ==  '9') {
			return false;
		}
		return true;
	}
	/// <summary>
	/// Tells whether the character at index, such as a minus sign, starts a number whose first
	/// digit is at index + 1. The previous character must not be a letter, digit, period or
	/// underscore, and the text before index must not end in "e+" or "e-". Index must be at least 1
	/// because code[index - 1] is read. Example "x = -5" at index 4: '5' follows and a space
	/// precedes, so true; in "a-5" the letter before the minus gives false.
	/// </summary>
	internal static bool StartsNumberAt(string code, int index) {
		if (index < code.Length - 1) {
			if (char.IsDigit(code[index + 1])) {
				if (!CharHelper.IsLetter(code[index - 1])) {
					if (!char.IsDigit(code[index - 1])) {
						if (code[index - 1] != '.') {
							if (code[index - 1] != '_') {
								if (!StringHelper.EndsWith(code.Substring(0, index),  "e+")) {
									if (!StringHelper.EndsWith(code.Substring(0, index),  "e-")) {
										return true;
									}
								}
							}
						}
					}
				}
			}
		}
		return false;
	}

	/// <summary>
	/// Requires the &amp;H or &amp;h prefix, then removes one integer suffix and any underscores
	/// and demands that only hex digits remain. So "&amp;HFF" and "&amp;HFFUL" pass while
	/// "&amp;HFG" fails. IsVBOctalLiteral and IsCStyleHexLiteral follow the same steps with &amp;O
	/// and octal digits, or with 0x and hex digits.
	/// </summary>
	internal static bool IsVBHexLiteral(string text) {
		if (text.Length > 2) {
			if (StringHelper.StartsWith(text, "&h") || StringHelper.StartsWith(text, "&H")) {
				NumericLiterals.StripIntegerSuffix(ref text);
				text = NumericLiterals.RemoveDigitSeparators(text);
				if (TextHelper.ContainsCharsOtherThan(text.Substring(2), NumericLiterals.HexDigits)) {
					return false;
				}
				return true;
			}
		}
		return false;
	}

	internal static bool IsVBOctalLiteral(string text) {
		if (text.Length > 2) {
			if (StringHelper.StartsWith(text, "&o") || StringHelper.StartsWith(text, "&O")) {
				NumericLiterals.StripIntegerSuffix(ref text);
				text = NumericLiterals.RemoveDigitSeparators(text);
				if (TextHelper.ContainsCharsOtherThan(text.Substring(2), NumericLiterals.OctalDigits)) {
					return false;
				}
				return true;
			}
		}
		return false;
	}

	internal static bool IsCStyleHexLiteral(string text) {
		if (text.Length > 2) {
			if (StringHelper.StartsWith(text, "0x") || StringHelper.StartsWith(text, "0X")) {
				NumericLiterals.StripIntegerSuffix(ref  text);
				text = NumericLiterals.RemoveDigitSeparators(text);
				if (TextHelper.ContainsCharsOtherThan(text.Substring(2), NumericLiterals.HexDigits)) {
					return false;
				}
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// After one integer suffix is stripped and underscores are removed, accepts any text of one to
	/// three octal digits other than "0". No leading zero is required, so "17" and "017" pass while
	/// "0", "1234" and "18" fail.
	/// </summary>
	internal static bool IsCStyleOctalLiteral(string text) {
		if (text.Length > 0) {
			NumericLiterals.StripIntegerSuffix(ref text);
			if (text.Length ==  0) {
				return false;
			}
			if (text == "0") {
				return false;
			}
			text = NumericLiterals.RemoveDigitSeparators(text);
			if (text.Length > 3) {
				return false;
			}
			if (TextHelper.ContainsCharsOtherThan(text, NumericLiterals.OctalDigits)) {
				return false;
			}
			return true;
		}
		return false;
	}
	/// <summary>
	/// Accepts any text made only of 0 and 1 after one integer suffix is stripped, except "0"
	/// itself. No prefix is expected, so "101" and "10L" both pass.
	/// </summary>
	internal static bool IsBinaryDigitString(string text) {
		if (text.Length > 0) {
			NumericLiterals.StripIntegerSuffix(ref  text);
			if (text.Length ==  0) {
				return false;
			}
			if (text == "0") {
				return false;
			}
			text = NumericLiterals.RemoveDigitSeparators(text);
			if (TextHelper.ContainsCharsOtherThan(text, NumericLiterals.BinaryDigits)) {
				return false;
			}
			return true;
		}
		return false;
	}

	/// <summary>
	/// Counts the hex digits and underscores that follow index, stopping at the first other
	/// character. Index is the position just before the digits, such as the x of a 0x prefix, so
	/// "0x1F;" with index 1 returns 2. Digits that run to the end give text.Length - index - 1.
	/// </summary>
	internal static int GetHexDigitCount(string text, int index) {
		for (int i = index + 1; i < text.Length; i++) {
			if (StringHelper.IndexOf(NumericLiterals.HexDigits, text[i]) ==  -1) {
				if (text[i] != '_') {
					return i - index - 1;
				}
			}
		}
		return text.Length - index - 1;
	}

	/// <summary>
	/// Reads the type from the given language's suffix rules first. In C++ an L means Int and UL or
	/// LU means UnsignedInt, while LL and ULL give the 64-bit types; C#, VB and Java map their own
	/// suffixes. Longer suffixes are tested before their tails, such as UL before L and UI before
	/// I.
	/// </summary>
	internal static NumericType GetIntegerLiteralType(string literal, Language language, out bool hasSuffix) {
		hasSuffix = false;
		if (language ==  Language.CPlusCode) {
			if (TextHelper.EndsWith(literal, "ULL",  true,  false)) {
				hasSuffix = true;
				return NumericType.UnsignedLong;
			} else if (TextHelper.EndsWith(literal, "LL",  true,  false)) {
				hasSuffix = true;
				return NumericType.Long;
			} else if (TextHelper.EndsWith(literal, "UL",  true,  false) || TextHelper.EndsWith(literal, "LU",  true,  false)) {
				hasSuffix = true;
				return NumericType.UnsignedInt;
			} else if (TextHelper.EndsWith(literal, "L",  true,  false)) {
				hasSuffix = true;
				return NumericType.Int;
			}
		} else if (language ==  Language.CSharpCode) {
			if (TextHelper.EndsWith(literal, "UL",  true,  false) || TextHelper.EndsWith(literal, "LU",  true,  false)) {
				hasSuffix = true;
				return NumericType.UnsignedLong;
			} else if (TextHelper.EndsWith(literal, "L",  true,  false)) {
				hasSuffix = true;
				return NumericType.Long;
			} else if (TextHelper.EndsWith(literal, "U",  true,  false)) {
				hasSuffix = true;
				return NumericType.UnsignedInt;
			}
		} else if (language ==  Language.VBCode) {
			if (TextHelper.EndsWith(literal, "UB",  true,  false)) {
				hasSuffix = true;
				return NumericType.Byte;
			} else if (TextHelper.EndsWith(literal, "SB",  true,  false)) {
				hasSuffix = true;
				return NumericType.SByte;
			} else if (TextHelper.EndsWith(literal, "UL",  true,  false)) {
				hasSuffix = true;
				return NumericType.UnsignedLong;
			} else if (TextHelper.EndsWith(literal, "L",  true,  false)) {
				hasSuffix = true;
				return NumericType.Long;
			} else if (TextHelper.EndsWith(literal, "UI",  true,  false)) {
				hasSuffix = true;
				return NumericType.UnsignedInt;
			} else if (TextHelper.EndsWith(literal, "I",  true,  false)) {
				hasSuffix = true;
				return NumericType.Int;
			}
		} else if (language ==  Language.JavaCode) {
			if (TextHelper.EndsWith(literal, "L",  true,  false)) {
				hasSuffix = true;
				return NumericType.Long;
			}
		}
		// Unsuffixed literals are sized by value only when they are at least ten characters long
		// and carry a 0x or &H prefix; other text returns Int. "0xFFFFFFFF" reads as 4294967295
		// and gives UnsignedInt, while "0x7FFFFFFF" stays Int. A Convert.ToUInt64 failure, such as
		// a leftover underscore or a value beyond 64 bits, is caught and ends in Int.
		try {
			if (literal.Length >= 10) {
				if (StringHelper.StartsWith(literal, "0x") || StringHelper.StartsWith(literal, "0X") || StringHelper.StartsWith(literal, "&H") || StringHelper.StartsWith(literal, "&h")) {
					literal = literal.Substring(2);
				} else {
					return NumericType.Int;
				}
				ulong value = System.Convert.ToUInt64(literal, 16);
				if (value > 2147483647uL) {
					if (value <= 4294967295uL) {
						return NumericType.UnsignedInt;
					} else if (value <= 9223372036854775807uL) {
						return NumericType.Long;
					} else if (value <= 18446744073709551615) {
						return NumericType.UnsignedLong;
					}
				}
			}
		} catch {
		}
		return NumericType.Int;
	}
	/// <summary>
	/// Returns the length of the 0x literal at the start of text: its hex digits and underscores
	/// plus any run of letters right after them, taken as a suffix. Text without a 0x prefix gives
	/// 0, and a literal running to the end gives text.Length. Example "0x1FUL)": the scan stops at
	/// U, adds the two letters U and L and returns 6.
	/// </summary>
	internal static int GetHexLiteralLength(string text) {
		if (StringHelper.StartsWith(text, "0X") == false && StringHelper.StartsWith(text, "0x") == false) {
			return 0;
		}
		for (int i = 2; i <text.Length; i++) {
			if (StringHelper.IndexOf(NumericLiterals.HexDigits, text[i]) ==  -1) {
				if (text[i] != '_') {
					int letterCount = 0;
					for (int j = i; j <text.Length; j++) {
						if (CharHelper.IsLetter(text[j]) == false) {
							break;
						}
						letterCount++;
					}
					return i + letterCount;
				}
			}
		}
		return text.Length;
	}
	/// <summary>
	/// Works like GetHexLiteralLength for the &amp;H form, except that a '&amp;' right after the
	/// digits is counted as part of the literal, so "&amp;HFF&amp;" returns 5.
	/// </summary>
	internal static int GetVBHexLiteralLength(string text) {
		if (StringHelper.StartsWith(text, "&H") == false && StringHelper.StartsWith(text, "&h") == false) {
			return 0;
		}
		for (int i = 2; i <text.Length; i++) {
			if (StringHelper.IndexOf(NumericLiterals.HexDigits, text[i]) ==  -1) {
				if (text[i] != '_') {
					if (text[i] == '&') {
						return i + 1;
					}
					int letterCount = 0;
					for (int j = i; j <text.Length; j++) {
						if (CharHelper.IsLetter(text[j]) == false) {
							break;
						}
						letterCount++;
					}
					return i + letterCount;
				}
			}
		}
		return text.Length;
	}
	/// <summary>
	/// Same as the VB hex version but with octal digits, so the scan stops at 8 or 9.
	/// "&amp;O17&amp;" returns 5 and "&amp;O19" returns 3.
	/// </summary>
	internal static int GetVBOctalLiteralLength(string text) {
		if (StringHelper.StartsWith(text, "&O") == false && StringHelper.StartsWith(text, "&o") == false) {
			return 0;
		}
		for (int i = 2; i <text.Length; i++) {
			if (StringHelper.IndexOf(NumericLiterals.OctalDigits, text[i]) ==  -1) {
				if (text[i] != '_') {
					if (text[i] == '&') {
						return i + 1;
					}
					int letterCount = 0;
					for (int j = i; j <text.Length; j++) {
						if (CharHelper.IsLetter(text[j]) == false) {
							break;
						}
						letterCount++;
					}
					return i + letterCount;
				}
			}
		}
		return text.Length;
	}
	internal static bool IsHexDigit(char c) {
		if (char.IsDigit(c)) {
			return true;
		}
		return NumericLiterals.IsHexLetter(c);
	}
	internal static bool IsHexLetter(char c) {
		char ch = c;
		switch (ch) {
			case 'a':
			case 'A':
			case 'b':
			case 'B':
			case 'c':
			case 'C':
			case 'd':
			case 'D':
			case 'e':
			case 'E':
			case 'f':
			case 'F':
				return true;
			default:
				return false;
		}
	}
	/// <summary>
	/// Returns the prefix of text that reads as a number. That prefix can hold digits, periods and
	/// underscores, and an optional leading minus that may be followed by one space. It can also
	/// hold an exponent letter followed by a digit or sign, and a run of letters taken as a suffix.
	/// Text whose first character cannot start a number gives "". Example "12.5f)" returns "12.5f",
	/// and "1e-5," returns "1e-5".
	/// </summary>
	internal static string GetLeadingNumber(string text) {
		bool isNegative;
		if (text.Length > 0 && text[0] ==  '-') {
			isNegative = true;
		} else {
			isNegative = false;
		}
		for (int i = 0; i < text.Length; i++) {
			if (!char.IsDigit(text[i])) {
				if (text[i] != '.') {
					if (i != 0 || isNegative == false) {
						if (i != 1 || isNegative == false || text[1] != ' ') {
							if (i ==  0) {
								return "";
							} else if (text[i] !=  '_') {
								if (CharHelper.IsLetter(text[i])) {
									if (i + 1 < text.Length) {
										if (char.IsDigit(text[i + 1]) || text[i + 1] == '+' || text[i + 1] == '-') {
											// The i++ here plus the loop's own increment moves
											// past both the exponent letter and the sign or digit
											// after it.
											if (text[i] ==  'E' || text[i] == 'e') {
												i++;
												continue;
											}
										}
									}
									// A letter right after a period marks a member access on an
									// integer, such as "1.ToString", so the number ends before the
									// period and "1" is returned.
									if (text[i - 1] == '.') {
										return text.Substring(0, i - 1);
									}
									int letterCount = 1;
									for (int j = i + 1; j < text.Length; j++) {
										if (CharHelper.IsLetter(text[j]) == false) {
											break;
										}
										letterCount++;
									}
									return text.Substring(0, i + letterCount);
								} else {
									return text.Substring(0, i);
								}
							}
						}
					}
				}
			}
		}
		return text;
	}
	/// <summary>
	/// Scans backward from the end for the number that closes text. It handles exponent pairs,
	/// minus signs, a "- " gap, inner underscores, and 0x hex and 0b binary literals, and returns
	/// "" when the last character cannot end a number. Examples: "a + 12" returns "12", "x = 0x1F"
	/// returns "0x1F" and "n = 0b101" returns "0b101". ReplaceLiteralSuffix uses it to find where a
	/// suffixed number begins.
	/// </summary>
	internal static string GetTrailingNumber(string text) {
		bool inHexDigits = false;
		int hexStart = 0;
		for (int i = text.Length - 1; i >  - 1; i--) {
			if (i > 0) {
				if (text[i - 1] ==  'E' || text[i - 1] == 'e') {
					if (char.IsDigit(text[i]) || text[i] == '+' || text[i] == '-') {
						i--;
						continue;
					}
				}
			}
			if (!char.IsDigit(text[i])) {
				if (text[i] != '.') {
					if (text[i] != '-') {
						if (i ==  0 || text.Substring(i - 1, 2) != "- ") {
							if (i >= text.Length - 1 || text[i] != '_') {
								// Once a hex letter has been seen, the scan either reaches an x
								// preceded by 0 and returns the full hex literal, or meets a
								// character that is not a hex digit. In that second case it
								// returns only what follows the first hex letter met, so "q f12"
								// gives "12".
								if (inHexDigits) {
									if (text[i] ==  'X' || text[i] == 'x') {
										if (i > 0) {
											if (text[i - 1] == '0') {
												return text.Substring(i - 1);
											}
										}
									} else {
										if (!NumericLiterals.IsHexDigit(text[i])) {
											return text.Substring(hexStart + 1);
										}
									}
								} else {
									if (i != text.Length - 1) {
										if (text[i] ==  'b' || text[i] == 'B') {
											if (text[i + 1] ==  '0' || text[i + 1] == '1') {
												if (i > 0) {
													if (text[i - 1] == '0') {
														if (i - 1 ==  0 || !NumericLiterals.IsHexDigit(text[i - 2])) {
															return text.Substring(i - 1);
														}
													}
												}
											}
										}
									}
									if (NumericLiterals.IsHexLetter(text[i])) {
										inHexDigits = true;
										hexStart = i;
									} else if (text[i] ==  'X' || text[i] == 'x') {
										if (i > 0) {
											if (text[i - 1] == '0') {
												return text.Substring(i - 1);
											}
										}
									}
								}

								if (!inHexDigits) {
									if (i ==  text.Length - 1) {
										return "";
									}
									return text.Substring(i + 1);
								}
							}
						}
					}
				}
			}
		}
		return text;
	}
	/// <summary>
	/// Splitting characters for IsExpressionOutOfRange, tried in this order; each one splits only
	/// when it appears after the first character.
	/// </summary>
	private static readonly char[] Operators = new char[] {'-', '+', '/', '*', '|', '&'};
	 
	/// <summary>
	/// Characters that may end a number in front of a suffix in ReplaceLiteralSuffix; the letters a
	/// to f let hex literals such as 0xafL be found.
	/// </summary>
	private static readonly char[] LiteralDigits = new char[] {'0', '1', '2', '3', '4', '5', '6', '7', '8', '9', 'a', 'b', 'c', 'd', 'e', 'f'};
}
