/*
 * Static helpers that a code converter uses to read and rewrite source lines as plain strings.
 * Most searches find raw matches with an ordinal or case-insensitive IndexOf and then filter them
 * through IsWholeWord, which checks identifier boundaries, and through IsInString and
 * IsInCharLiteral, which judge literal context by counting quotes from the start of the text or by
 * looking at neighbouring apostrophes. The Replace methods loop over these finders and hand back
 * the edited text through ref parameters. SplitOutsideBrackets and the literal-end finders let
 * callers step over bracket groups and literals, and the indent helpers measure and shift leading
 * whitespace using ConverterSettings and ConversionUtilities. The trailing block of one-line
 * members exposes further names that forward to StringFunctions, to an extension class, or back to
 * members defined here, and SharedText keeps one static string for all callers.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;

internal static class StringHelper
{
	internal const char LineFeed = '\n';
	internal const char CarriageReturn = '\r';
	/// <summary>
	/// Held as a string; code that needs the character reads Tab[0], as GetIndent does.
	/// </summary>
	internal const string Tab = "\t";
	/// <summary>
	/// Likewise a one-character string; the literal scanning throughout the class compares against
	/// Quote[0].
	/// </summary>
	internal const string Quote = "\"";
	/// <summary>
	/// Characters that end an identifier: line breaks, tab, space, brackets, operators and both
	/// quote kinds. Letters, digits, '_' and any character not listed here, such as '@' or '$',
	/// count as part of an identifier. '.' is listed, so IsWholeWord treats it as a boundary, while
	/// LeadingIdentifier and TrailingIdentifier exclude it explicitly so dotted names such as
	/// "a.b.c" stay in one piece.
	/// </summary>
	private const string NonIdentifierChars = "\n\r\t {}[]().=,/<>+*-;:\"~^|?'!&%";

	/// <summary>
	/// The two-character CR LF sequence. CollapseSpaces and IsInLineComment search for this exact
	/// pair, so a line break written as a lone '\n' is not seen by them as a break.
	/// </summary>
	internal static readonly string NewLine = "\r" + StringHelper.LineFeed;

	/// <summary>
	/// Returns the leading run of spaces and tabs, stopping at the first other character. A line
	/// made only of spaces and tabs, or an empty line, yields "" rather than its whitespace,
	/// because the loop ends without finding a non-blank character. Example: "\t  x = 1" gives "\t
	/// ", while "   " gives "".
	/// </summary>
	[DebuggerStepThrough]
	internal static string GetIndent(string line)
	{
		for (int index = 0; index < line.Length; index++)
		{
			if (line[index] != ' ' && line[index] != StringHelper.Tab[0])
			{
				return line.Substring(0, index);
			}
		}
		return "";
	}

	/// <summary>
	/// Backing field for SharedText; being static, one value is seen by every caller in the process
	/// until the next assignment.
	/// </summary>
	private static string _sharedText = "";

	internal static string SharedText
	{
		get
		{
			return _sharedText;
		}
		set
		{
			_sharedText = value;
		}
	}

	/// <summary>
	/// Splits on '\n' whenever one is present, otherwise on '\r'; text with neither comes back as a
	/// single element. Because only '\n' is used once it appears, CR LF text leaves a trailing '\r'
	/// on each piece but the last: "a\r\nb" gives "a\r" and "b". A trailing break produces an empty
	/// last element.
	/// </summary>
	[DebuggerStepThrough]
	internal static string[] SplitLines(string text)
	{
		if (text.IndexOf(StringHelper.LineFeed) > -1)
		{
			return text.Split(StringHelper.LineFeed);
		}
		else
		{
			return text.Split(StringHelper.CarriageReturn);
		}
	}

	/// <summary>
	/// Returns a value indicating whether the specified strings differ,
	/// but only in case.
	/// </summary>
	[DebuggerStepThrough]
	internal static bool DiffersOnlyInCase(string first, string second)
	{
		// The length test is a cheap early exit before the case-insensitive comparison, and the
		// middle test rules out identical strings. Example: "Foo" and "foo" give true, "foo" and
		// "foo" give false, "Foo" and "Food" give false.
		return first.Length == second.Length && first != second && string.Equals(first, second, StringComparison.OrdinalIgnoreCase);
	}

	/// <summary>
	/// Returns a value indicating whether the specified System.String equals the
	/// beginning of this instance.
	/// </summary>
	[DebuggerStepThrough]
	internal static bool StartsWithToken(string text, string prefix, bool ignoreSurroundings, bool matchCase)
	{
		// The length guard returns false for a prefix longer than the text. Since the match sits
		// at index 0, IsWholeWord only has a following character to check: with matchCase true,
		// "int x" starts with the token "int", but "intx" does not, because 'x' is an identifier
		// character.
		if (text.Length >= prefix.Length)
		{
			return text.StartsWith(prefix, (matchCase ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase)) && (ignoreSurroundings || IsWholeWord(text, prefix, 0));
		}
		else
		{
			return false;
		}
	}

	/// <summary>
	/// Returns a value indicating whether the specified System.String equals the
	/// ending of this instance.
	/// </summary>
	[DebuggerStepThrough]
	internal static bool EndsWithToken(string text, string suffix, bool ignoreSurroundings, bool matchCase)
	{
		// start is where the suffix would begin; a negative value means the suffix is longer than
		// the text. IsWholeWord then checks only the character before start, as nothing follows
		// the end. Example: "a.Length" with suffix "Length" gives start 2, preceded by '.', so it
		// matches; "aLength" does not.
		int start = text.Length - suffix.Length;
		if (start < 0)
		{
			return false;
		}
		return text.EndsWith(suffix, (matchCase ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase)) && (ignoreSurroundings || IsWholeWord(text, suffix, start));
	}

	[DebuggerStepThrough]
	internal static bool IsCharLiteral(string literal)
	{
		// Recognises a quoted char by shape only: both ends must be apostrophes, then length 3, as
		// in 'a', or length 4 with a backslash at position 1, as in '\n', is accepted.
		if (literal.Length < 2)
		{
			return false;
		}
		if (literal[0] != '\'' || literal[literal.Length - 1] != '\'')
		{
			return false;
		}
		if (literal.Length == 3 || (literal.Length == 4 && literal[1] == '\\'))
		{
			return true;
		}
		if (literal.Length > 4 && (literal[2] == 'u' || (TargetLanguage.SourceCodeType != CodeLanguage.CSharpCode && literal[2] == '0') || (TargetLanguage.SourceCodeType != CodeLanguage.JavaCode && literal[2] == 'x') || literal[2] == 'U'))
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Matches the form "x"c: after trimming, exactly four characters ending in c or C, whose first
	/// three form a string literal according to IsStringLiteral. Example: quote, a, quote, c
	/// passes; quote, a, b, quote, c has five characters and fails.
	/// </summary>
	[DebuggerStepThrough]
	internal static bool IsCharSuffixedStringLiteral(string literal)
	{
		literal = literal.Trim();
		if (literal.Length == 0)
		{
			return false;
		}
		if (literal.Length == 4)
		{
			if (literal[literal.Length - 1] == 'c' || literal[literal.Length - 1] == 'C')
			{
				if (IsStringLiteral(literal.Substring(0, 3)))
				{
					return true;
				}
			}
		}
		return false;
	}

	/// <summary>
	/// Both comparisons use string ==, which is ordinal and case-sensitive, so a value that differs
	/// from either keyword only in case returns false.
	/// </summary>
	[DebuggerStepThrough]
	internal static bool IsNullKeyword(string literal)
	{
		if (literal == Keywords.NullKeyword)
		{
			return true;
		}
		if (literal == Keywords.NothingKeyword)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// A string literal must start and end with a double quote, and an empty input fails at once.
	/// One- and two-character inputs that pass that test, a lone quote or an empty literal "", are
	/// accepted without further checks.
	/// </summary>
	[DebuggerStepThrough]
	internal static bool IsStringLiteral(string literal)
	{
		if (literal.Length == 0)
		{
			return false;
		}
		if (literal[0] == StringHelper.Quote[0] && literal[literal.Length - 1] == StringHelper.Quote[0])
		{
			if (literal.Length > 2)
			{
				// A longer candidate is first split on '+' outside brackets and literals, so a
				// concatenation qualifies only if every trimmed part is itself a literal. Example:
				// "a" + "b" splits into two parts that each pass. The recursion stops after one
				// level because the parts contain no top-level '+'.
				string[] parts = SplitOutsideBrackets(literal, '+');
				if (parts.Length > 1)
				{
					foreach (string part in parts)
					{
						if (!IsStringLiteral(part.Trim()))
						{
							return false;
						}
					}
					return true;
				}
				// A single literal must have no double quote at all between its outer quotes, so a
				// literal holding an escaped quote returns false here.
				if (literal.Substring(1, literal.Length - 2).IndexOf(StringHelper.Quote[0], 0) == -1)
				{
					return true;
				}
				return false;
			}
			return true;
		}
		return false;
	}

	/// <summary>
	/// Removes at most one trailing occurrence: "a;;" with ';' becomes "a;". Empty text is left
	/// alone.
	/// </summary>
	[DebuggerStepThrough]
	internal static void RemoveTrailingChar(ref string text, char character)
	{
		if (text.Length > 0 && text[text.Length - 1] == character)
		{
			text = text.Remove(text.Length - 1, 1);
		}
	}

	/// <summary>
	/// Null and empty input are returned as they are. Both branches upper-case with the current
	/// culture, and only the first character changes: "myValue" becomes "MyValue".
	/// </summary>
	[DebuggerStepThrough]
	internal static string CapitalizeFirst(string word)
	{
		// Converts the first character of the specified string to upper-case.
		if (string.IsNullOrEmpty(word))
		{
			return word;
		}
		if (word.Length == 1)
		{
			return word.ToUpper();
		}
		else
		{
			return char.ToUpper(word[0]) + word.Substring(1);
		}
	}

	/// <summary>
	/// Only a space marks a word start, so letters after tabs or punctuation stay as they are, and
	/// the rest of each word keeps its case: "get value\tx" becomes "Get Value\tx". Each change
	/// rebuilds the string with Remove and Insert, leaving its length unchanged.
	/// </summary>
	[DebuggerStepThrough]
	internal static string CapitalizeWords(string text)
	{
		// Converts the first character of each word in the specified string to upper-case.

		bool afterSpace = false;
		for (int index = 0; index < text.Length; index++)
		{
			if (index == 0 || afterSpace)
			{
				text = text.Remove(index, 1).Insert(index, text[index].ToString().ToUpper());
			}
			if (text[index] == ' ')
			{
				afterSpace = true;
			}
			else
			{
				afterSpace = false;
			}
		}
		return text;
	}

	/// <summary>
	/// Determines whether or not the specified string contains characters that are not in the specified set.
	/// </summary>
	[DebuggerStepThrough]
	internal static bool ContainsCharsNotIn(string text, string chars)
	{
		// Returns true at the first character missing from chars; empty text gives false. Example:
		// "123" against "0123456789" gives false, "12a" gives true.
		for (int index = 0; index < text.Length; index++)
		{
			if (chars.IndexOf(text[index]) == -1)
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Returns the specified string without the characters that are not in the specified set.
	/// </summary>
	[DebuggerStepThrough]
	internal static string KeepOnly(string text, string allowedChars)
	{
		string result = text;
		// Walks from the end so that removing a character does not shift the positions still to be
		// visited. Example: "a1b2" with allowed "0123456789" becomes "12".
		for (int index = result.Length - 1; index > -1; index--)
		{
			if (allowedChars.IndexOf(result[index]) == -1)
			{
				result = result.Remove(index, 1);
			}
		}
		return result;
	}

	/// <summary>
	/// The input must be non-empty, as its first character is read without a length check. When it
	/// does not start with a double quote, only that first character is returned.
	/// </summary>
	[DebuggerStepThrough]
	internal static string GetLeadingStringLiteral(string literal)
	{
		// gets string constant at start of string.
		if (literal[0] != StringHelper.Quote[0])
		{
			return literal[0].ToString();
		}
		int index = 0;
		// Each search starts one past the previous quote, and the first quote not escaped by an
		// odd run of backslashes closes the literal. Example: for quote, a, backslash, quote, b,
		// quote, then + x, the quote at 3 follows one backslash and is skipped, so the first six
		// characters are returned. With no closing quote the whole input comes back.
		while ((index = literal.IndexOf(StringHelper.Quote[0], index + 1)) > -1)
		{
			if (!IsEscaped(literal, index))
			{
				return literal.Substring(0, index + 1);
			}
		}
		return literal;
	}

	/// <summary>
	/// Counts the unbroken run of backslashes immediately before index, flipping the result for
	/// each one, so an odd run means escaped. Example: with one backslash before a quote the quote
	/// is escaped; with two, the second backslash escapes the first and the quote is not. Index 0
	/// gives false.
	/// </summary>
	[DebuggerStepThrough]
	internal static bool IsEscaped(string text, int index)
	{
		bool escaped = false;
		for (int position = index - 1; position > -1; position--)
		{
			if (text[position] != '\\')
			{
				break;
			}
			escaped = !escaped;
		}
		return escaped;
	}

	/// <summary>
	/// The input must be non-empty. If it does not end with a double quote, "" is returned;
	/// otherwise the search walks left from the character before that final quote to the nearest
	/// unescaped quote, and everything from there to the end is returned. Example: for x + "ab" the
	/// result is "ab" with both its quotes. With no opening quote the whole input is returned.
	/// </summary>
	[DebuggerStepThrough]
	internal static string GetTrailingStringLiteral(string literal)
	{
		if (literal[literal.Length - 1] != StringHelper.Quote[0])
		{
			return "";
		}
		int index = literal.Length - 1;
		while ((index = literal.LastIndexOf(StringHelper.Quote[0], index - 1)) > -1)
		{
			if (!IsEscaped(literal, index))
			{
				return literal.Substring(index);
			}
		}
		return literal;
	}

	/// <summary>
	/// Same search as GetTrailingStringLiteral, but returning a position: -1 when the text does not
	/// end with a double quote, 0 when no opening quote is found, otherwise the opening quote's
	/// index.
	/// </summary>
	[DebuggerStepThrough]
	internal static int GetTrailingStringLiteralStart(string literal)
	{
		if (literal[literal.Length - 1] != StringHelper.Quote[0])
		{
			return -1;
		}
		int index = literal.Length - 1;
		while ((index = literal.LastIndexOf(StringHelper.Quote[0], index - 1)) > -1)
		{
			if (IsEscaped(literal, index))
			{
				// Stepping back one more skips the backslash that escapes this quote, so the next
				// search starts left of it. Example: for the six characters quote, a, backslash,
				// quote, b, quote (indices 0 to 5), the search finds 3, which is escaped, moves to
				// 2, then finds 0 and returns it.
				--index;
			}
			else
			{
				return index;
			}
		}
		return 0;
	}

	/// <summary>
	/// A range that runs past the end leaves the text unchanged without signalling: with "abc",
	/// start 2 and length 2 do nothing, while start 1 and length 2 give "a" followed by the
	/// replacement.
	/// </summary>
	[DebuggerStepThrough]
	internal static void ReplaceAt(ref string text, int startIndex, int length, string replacement)
	{
		if (startIndex + length > text.Length)
		{
			// Avoid exception caused by index out of range.
			return;
		}
		text = text.Remove(startIndex, length).Insert(startIndex, replacement);
	}

	/// <summary>
	/// Replaces the first or every occurrence of find that lies outside string and char literals.
	/// </summary>
	[DebuggerStepThrough]
	internal static void ReplaceToken(ref string text, string find, string replacement, bool replaceAll, bool ignoreSurroundings, bool matchCase)
	{
		// The first call searches from 0; only matches outside literals, and whole words unless
		// ignoreSurroundings is set, are replaced.
		int index = IndexOfToken(text, find, 0, ignoreSurroundings, matchCase);
		if (index > -1)
		{
			if (replaceAll)
			{
				// We will replace all occurrences of the string.
				do
				{
					text = text.Remove(index, find.Length).Insert(index, replacement);
					// The next search resumes after the inserted replacement, so text just
					// inserted is never rescanned, and replacing "a" with "aa" ends instead of
					// looping. Example: in "a + a" each "a" is replaced once, giving "aa + aa".
					index = IndexOfToken(text, find, index + replacement.Length, ignoreSurroundings, matchCase);
				} while (index > -1);
			}
			else
			{
				text = text.Remove(index, find.Length).Insert(index, replacement);
			}
		}
	}

	/// <summary>
	/// Replaces the first or every occurrence of find that lies outside string and char literals
	/// and is not preceded by a dot.
	/// </summary>
	[DebuggerStepThrough]
	internal static void ReplaceUnqualifiedToken(ref string text, string find, string replacement, bool replaceAll, bool ignoreSurroundings, bool matchCase)
	{
		// Same loop as ReplaceToken, built on IndexOfUnqualifiedToken, so a match written right
		// after a dot stays: with find "Length", "x.Length + Length" keeps x.Length and changes
		// only the second occurrence.
		int index = IndexOfUnqualifiedToken(text, find, 0, ignoreSurroundings, matchCase);
		if (index > -1)
		{
			if (replaceAll)
			{
				// We will replace all occurrences of the string.
				do
				{
					text = text.Remove(index, find.Length).Insert(index, replacement);
					index = IndexOfUnqualifiedToken(text, find, index + replacement.Length, ignoreSurroundings, matchCase);
				} while (index > -1);
			}
			else
			{
				text = text.Remove(index, find.Length).Insert(index, replacement);
			}
		}
	}

	/// <summary>
	/// Replaces the last whole-word occurrence of find that lies outside string and char literals
	/// and is not preceded by a dot.
	/// </summary>
	[DebuggerStepThrough]
	internal static void ReplaceLastToken(ref string text, string find, string replacement)
	{
		// Searches leftwards from the last character with whole-word and case-sensitive matching
		// fixed, so only the rightmost eligible match changes: replacing "b" in "b = b + 1"
		// affects only the one at index 4.
		int index = LastIndexOfUnqualifiedToken(text, find, text.Length - 1, false, true);
		if (index > -1)
		{
			text = text.Remove(index, find.Length).Insert(index, replacement);
		}
	}

	/// <summary>
	/// Replaces the first or every occurrence of find, including those inside literals.
	/// </summary>
	[DebuggerStepThrough]
	internal static void ReplaceWord(ref string text, string find, string replacement, bool replaceAll, bool ignoreSurroundings, bool matchCase)
	{
		// Uses IndexOfWord, which does not check literal context, so occurrences inside string and
		// char literals are replaced too: replacing x in x + "x" changes both. The
		// resume-after-replacement rule of ReplaceToken applies here as well.
		int index = IndexOfWord(text, find, 0, ignoreSurroundings, matchCase);
		if (index > -1)
		{
			if (replaceAll)
			{
				// We will replace all occurrences of the string.
				do
				{
					text = text.Remove(index, find.Length).Insert(index, replacement);
					index = IndexOfWord(text, find, index + replacement.Length, ignoreSurroundings, matchCase);
				} while (index > -1);
			}
			else
			{
				text = text.Remove(index, find.Length).Insert(index, replacement);
			}
		}
	}

	/// <summary>
	/// Edits the parameter's own copy of the reference, so the caller's variable keeps its old
	/// string and the edited one is only returned.
	/// </summary>
	[DebuggerStepThrough]
	internal static string ReplaceTokenCopy(string text, string find, string replacement, bool replaceAll, bool ignoreSurroundings, bool matchCase)
	{
		ReplaceToken(ref text, find, replacement, replaceAll, ignoreSurroundings, matchCase);
		return text;
	}

	/// <summary>
	/// Splits text on separator only where it lies outside string and char literals, outside (), []
	/// and {} groups, and outside &lt;&gt; when a generic end is found. Parts are not trimmed and
	/// the separator is dropped. Example: f(a, b), "x,y", c split on ',' gives f(a, b), then a
	/// space and "x,y", then a space and c, since the commas at 3 and 11 are skipped inside the
	/// parentheses and the literal.
	/// </summary>
	internal static string[] SplitOutsideBrackets(string text, char separator)
	{
		// Created on the first separator only; with no separator found, the original text is
		// returned as a one-element array, so empty text gives one empty part.
		List<string> parts = null;
		bool split = false;
		// Slot 0 is a placeholder overwritten with the separator, so a single IndexOfAny call
		// finds either a split point or the opener of something to skip.
		char[] stopChars = new char[] {'\0', '<', '[', '{', '(', StringHelper.Quote[0], '\''};
		stopChars[0] = separator;
		int partStart = 0;
		int index = -1;
		// Each pass resumes one past the last stop or past the end of a skipped group; the first
		// test ends the loop when that end is the last character.
		while (index + 1 < text.Length && (index = text.IndexOfAny(stopChars, index + 1)) > -1)
		{
			if (text[index] == '\'')
			{
				// A char literal is skipped whole; if its end cannot be found, scanning stops and
				// everything from partStart on becomes the last part.
				index = FindCharLiteralEnd(text, index);
				if (index == -1)
				{
					break;
				}
				continue;
			}
			if (text[index] == StringHelper.Quote[0])
			{
				// Skips to the closing unescaped double quote; an unterminated literal ends the
				// scan the same way.
				index = FindStringLiteralEnd(text, index);
				if (index == -1)
				{
					break;
				}
				continue;
			}
			if (text[index] == '<')
			{
				// '<' is skipped as a generic only when FindGenericEnd returns an index; otherwise
				// it is treated as an ordinary character, such as a less-than sign, and scanning
				// goes on after it.
				int genericEnd = BracketMatcher.FindGenericEnd(text, index);
				if (genericEnd != -1)
				{
					index = genericEnd;
				}
			}
			else if (text[index] == '(')
			{
				// An unmatched opening bracket ends the scan, so no separator after it is split
				// on.
				index = BracketMatcher.FindClosingBracket(text, index, BracketKind.Round);
				if (index == -1)
				{
					break;
				}
				continue;
			}
			else if (text[index] == '[')
			{
				index = BracketMatcher.FindClosingBracket(text, index, BracketKind.Square);
				if (index == -1)
				{
					break;
				}
				continue;
			}
			else if (text[index] == '{')
			{
				index = BracketMatcher.FindClosingBracket(text, index, BracketKind.Curly);
				if (index == -1)
				{
					break;
				}
				continue;
			}
			else
			{
				// A top-level separator: the text since the previous split becomes a part and the
				// next part starts after the separator. A leading or doubled separator yields
				// empty parts, so "a,,b" gives "a", "" and "b".
				string part = text.Substring(partStart, index - partStart);
				if (!split)
				{
					parts = new List<string>();
					split = true;
				}
				parts.Add(part);
				partStart = index + 1;
			}
		}
		if (split)
		{
			// The tail after the final separator is added, so "a," ends with an empty part.
			parts.Add(text.Substring(partStart));
			return parts.ToArray();
		}
		else
		{
			return new[] { text };
		}
	}

	/// <summary>
	/// Returns the index of the last occurrence of the specified char, searching leftwards from the
	/// specified index, that is not inside a string or char literal.
	/// </summary>
	[DebuggerStepThrough]
	internal static int LastIndexOfCode(string text, char character, int startIndex)
	{
		// A negative start or a NUL character gives -1 before any search; startIndex is the
		// rightmost position examined.
		if (startIndex < 0 || character == (char)0)
		{
			return -1;
		}
		if (text.Length < startIndex)
		{
			return -1;
		}

		int index = text.LastIndexOf(character, startIndex);
		if (index == -1)
		{
			return -1;
		}

		// Each candidate found by LastIndexOf is accepted only if neither IsInString nor
		// IsInCharLiteral claims it; IsInString recounts quotes from the start of the text for
		// every candidate.
		do
		{
			if (IsInString(text, index) == false && IsInCharLiteral(text, index) == false)
			{
				return index;
			}
			// Stops at index 0 instead of searching from -1.
			if (index > 0)
			{
				index = text.LastIndexOf(character, index - 1);
			}
			else
			{
				break;
			}
		} while (index != -1);
		return -1;
	}

	/// <summary>
	/// Returns the index of the first occurrence of the specified char, searching from the
	/// specified index, that is not inside a string or char literal.
	/// </summary>
	[DebuggerStepThrough]
	internal static int IndexOfCode(string text, char character, int startIndex)
	{
		// Same guards as LastIndexOfCode; a start at or beyond the end also returns -1.
		if (startIndex < 0 || character == (char)0)
		{
			return -1;
		}
		if (text.Length < startIndex + 1)
		{
			return -1;
		}

		int index = text.IndexOf(character, startIndex);
		if (index == -1)
		{
			return -1;
		}

		// Example: in s = ";"; x the first ';' at 5 lies between the quotes at 4 and 6 and is
		// skipped; the one at 7 has two quotes before it, an even count, so 7 is returned.
		do
		{
			if (IsInString(text, index) == false && IsInCharLiteral(text, index) == false)
			{
				return index;
			}
			if (text.Length < index + 1)
			{
				return -1;
			}
			// Note: if (index + 1 == Length) and IndexOf, below, is called, .NET returns -1.
			index = text.IndexOf(character, index + 1);
		} while (index != -1);
		return -1;
	}

	/// <summary>
	/// Returns -1 early when find cannot fit between startIndex and the end, which also keeps a
	/// startIndex past the end from reaching IndexOf. A one-character find uses the char overload,
	/// which also compares ordinally.
	/// </summary>
	[DebuggerStepThrough]
	internal static int IndexOfOrdinal(string text, string find, int startIndex)
	{
		int findLength = find.Length;
		if (text.Length < startIndex + findLength)
		{
			return -1;
		}
		if (findLength == 1)
		{
			return text.IndexOf(find[0], startIndex);
		}
		return text.IndexOf(find, startIndex, StringComparison.Ordinal);
	}

	/// <summary>
	/// Same fit check, then an ordinal case-insensitive search, so "INT" finds "int".
	/// </summary>
	[DebuggerStepThrough]
	internal static int IndexOfIgnoreCase(string text, string find, int startIndex)
	{
		if (text.Length < startIndex + find.Length)
		{
			return -1;
		}
		return text.IndexOf(find, startIndex, StringComparison.OrdinalIgnoreCase);
	}

	/// <summary>
	/// startIndex is the rightmost position the match may reach, so a match needs startIndex of at
	/// least find.Length - 1: with find "ab", startIndex 0 returns -1 at once.
	/// </summary>
	[DebuggerStepThrough]
	private static int LastIndexOfOrdinal(string text, string find, int startIndex)
	{
		int findLength = find.Length;
		if (startIndex < findLength - 1)
		{
			return -1;
		}
		if (text.Length < startIndex)
		{
			return -1;
		}
		if (findLength == 1)
		{
			return text.LastIndexOf(find[0], startIndex);
		}
		return text.LastIndexOf(find, startIndex, StringComparison.Ordinal);
	}

	/// <summary>
	/// Same guards as LastIndexOfOrdinal, with an ordinal case-insensitive comparison.
	/// </summary>
	[DebuggerStepThrough]
	private static int LastIndexOfIgnoreCase(string text, string find, int startIndex)
	{
		if (startIndex < find.Length - 1)
		{
			return -1;
		}
		if (text.Length < startIndex)
		{
			return -1;
		}
		return text.LastIndexOf(find, startIndex, StringComparison.OrdinalIgnoreCase);
	}

	/// <summary>
	/// Returns the index of the first instance of find in text, searching from left to right, that is
	/// not inside a string or char literal and, unless ignoreSurroundings is true, is not preceded or
	/// followed by identifier characters. If there is no such instance, negative one (-1) is returned.
	/// </summary>
	[DebuggerStepThrough]
	internal static int IndexOfToken(string text, string find, int startIndex, bool ignoreSurroundings, bool matchCase)
	{
		// A negative start or an empty find gives -1.
		if (startIndex < 0 || find.Length == 0)
		{
			return -1;
		}

		int index;
		if (matchCase)
		{
			index = IndexOfOrdinal(text, find, startIndex);
		}
		else
		{
			index = IndexOfIgnoreCase(text, find, startIndex);
		}
		if (index == -1)
		{
			return -1;
		}

		// After a rejected candidate the search resumes at its end, so matches overlapping it are
		// not tried. Example: in "inti = int;" with find "int", the match at 0 is followed by 'i'
		// and fails IsWholeWord; the search resumes at 3 and returns 7, which is bounded by a
		// space and ';' and lies outside quotes.
		do
		{
			if (ignoreSurroundings || IsWholeWord(text, find, index))
			{
				if (IsInString(text, index) == false && IsInCharLiteral(text, index) == false)
				{
					return index;
				}
			}
			if (matchCase)
			{
				index = IndexOfOrdinal(text, find, index + find.Length);
			}
			else
			{
				index = IndexOfIgnoreCase(text, find, index + find.Length);
			}
		} while (index != -1);
		return -1;
	}

	/// <summary>
	/// Same as IndexOfToken, except that a candidate whose preceding character is '.' is passed
	/// over. Only the character immediately before counts, so "obj . Name" with a space before Name
	/// is not treated as member access.
	/// </summary>
	[DebuggerStepThrough]
	internal static int IndexOfUnqualifiedToken(string text, string find, int startIndex, bool ignoreSurroundings, bool matchCase)
	{
		if (startIndex < 0 || find.Length == 0)
		{
			return -1;
		}

		int index;
		if (matchCase)
		{
			index = IndexOfOrdinal(text, find, startIndex);
		}
		else
		{
			index = IndexOfIgnoreCase(text, find, startIndex);
		}
		if (index == -1)
		{
			return -1;
		}

		do
		{
			if (index > 0 && text[index - 1] == '.') // Skip member access.
			{
			}
			else if (ignoreSurroundings || IsWholeWord(text, find, index))
			{
				if (IsInString(text, index) == false && IsInCharLiteral(text, index) == false)
				{
					return index;
				}
			}
			if (matchCase)
			{
				index = IndexOfOrdinal(text, find, index + find.Length);
			}
			else
			{
				index = IndexOfIgnoreCase(text, find, index + find.Length);
			}
		} while (index != -1);
		return -1;
	}

	/// <summary>
	/// Like IndexOfToken, but does not skip matches inside literals.
	/// </summary>
	[DebuggerStepThrough]
	internal static int IndexOfWord(string text, string find, int startIndex, bool ignoreSurroundings, bool matchCase)
	{
		// Same search as IndexOfToken without the literal checks, so a match inside a string
		// literal is returned: in s = "count" + count with find "count", index 5 inside the quotes
		// is returned, where IndexOfToken would give the later one.
		if (startIndex < 0 || find.Length == 0)
		{
			return -1;
		}

		int index;
		if (matchCase)
		{
			index = IndexOfOrdinal(text, find, startIndex);
		}
		else
		{
			index = IndexOfIgnoreCase(text, find, startIndex);
		}
		if (index == -1)
		{
			return -1;
		}

		do
		{
			if (ignoreSurroundings || IsWholeWord(text, find, index))
			{
				return index;
			}
			if (matchCase)
			{
				index = IndexOfOrdinal(text, find, index + find.Length);
			}
			else
			{
				index = IndexOfIgnoreCase(text, find, index + find.Length);
			}
		} while (index != -1);
		return -1;
	}

	/// <summary>
	/// Removes trailing spaces and collapses double spaces after the indent, outside strings
	/// and before any line break.
	/// </summary>
	[DebuggerStepThrough]
	internal static void CollapseSpaces(ref string line)
	{
		// Only spaces are trimmed and collapsed; tabs are left as they are.
		line = line.TrimEnd(' ');
		// The trimmed string is possibly empty; index would be out of range.
		if (line.Length == 0)
		{
			return;
		}

		// The search starts after the indent, so leading spaces keep their width.
		int index = line.Length - line.TrimStart(' ').Length; // indent.

		// Only the first CR LF, found before any removal, marks the limit; double spaces beyond it
		// are left alone.
		int newLineIndex = line.IndexOf(StringHelper.NewLine, StringComparison.Ordinal);

		// Removing one space leaves the search at the same index, so a run of any length shrinks
		// to one: "a   b" becomes "a  b" and then "a b".
		while ((index = line.IndexOf("  ", index, StringComparison.Ordinal)) > -1)
		{
			if (newLineIndex > -1 && index > newLineIndex)
			{
				break;
			}
			else if (IsInString(line, index))
			{
				// Inside a string literal the search moves on by one, keeping the literal's
				// spacing; IsInString rescans from the start of the line each time.
				++index;
			}
			else
			{
				line = line.Remove(index, 1);
			}
		}
	}

	/// <summary>
	/// Returns the index of the last instance of find in text, searching leftwards from the specified
	/// index, that is not inside a string or char literal. If there is none, -1 is returned.
	/// </summary>
	[DebuggerStepThrough]
	internal static int LastIndexOfToken(string text, string find, int startIndex, bool ignoreSurroundings, bool matchCase)
	{
		// Leftward mirror of IndexOfToken, starting at startIndex and moving towards the start of
		// the text.
		if (startIndex < 0 || find.Length == 0)
		{
			return -1;
		}

		int index;
		if (matchCase)
		{
			index = LastIndexOfOrdinal(text, find, startIndex);
		}
		else
		{
			index = LastIndexOfIgnoreCase(text, find, startIndex);
		}
		if (index == -1)
		{
			return -1;
		}

		do
		{
			if (ignoreSurroundings || IsWholeWord(text, find, index))
			{
				if (IsInString(text, index) == false && IsInCharLiteral(text, index) == false)
				{
					return index;
				}
			}
			if (index > 0) // ensure index is greater than 0, since we call with index - 1.
			{
				// The next search ends at index - 1, so the next candidate must end before the
				// rejected one begins.
				if (matchCase)
				{
					index = LastIndexOfOrdinal(text, find, index - 1);
				}
				else
				{
					index = LastIndexOfIgnoreCase(text, find, index - 1);
				}
			}
			else
			{
				break;
			}
		} while (index != -1);
		return -1;
	}

	[DebuggerStepThrough]
	internal static int LastIndexOfUnqualifiedToken(string text, string find, int startIndex, bool ignoreSurroundings, bool matchCase)
	{
		// Leftward mirror of IndexOfUnqualifiedToken: candidates preceded directly by '.' are
		// passed over, and the rest must pass the whole-word and literal checks.
		if (startIndex < 0 || find.Length == 0)
		{
			return -1;
		}

		int index;
		if (matchCase)
		{
			index = LastIndexOfOrdinal(text, find, startIndex);
		}
		else
		{
			index = LastIndexOfIgnoreCase(text, find, startIndex);
		}
		if (index == -1)
		{
			return -1;
		}

		do
		{
			if (index > 0 && text[index - 1] == '.') // Skip member access.
			{
			}
			else if (ignoreSurroundings || IsWholeWord(text, find, index))
			{
				if (IsInString(text, index) == false && IsInCharLiteral(text, index) == false)
				{
					return index;
				}
			}
			if (index > 0) // ensure index is greater than 0, since we call with index - 1.
			{
				if (matchCase)
				{
					index = LastIndexOfOrdinal(text, find, index - 1);
				}
				else
				{
					index = LastIndexOfIgnoreCase(text, find, index - 1);
				}
			}
			else
			{
				break;
			}
		} while (index != -1);
		return -1;
	}

	/// <summary>
	/// True when the last line-comment marker at or before position, outside literals, comes after
	/// the last CR LF at or before position, so the comment began on the same line. With neither
	/// present both sides are -1 and the result is false. Example: if the marker were //, in x = 1;
	/// // note position 10 has the marker at 7 and no break before it, so 7 &gt; -1 gives true.
	/// </summary>
	[DebuggerStepThrough]
	internal static bool IsInLineComment(string text, int position)
	{
		if (LastIndexOfToken(text, TargetLanguage.LineComment, position, false, true) > text.LastIndexOf(StringHelper.NewLine, position, StringComparison.Ordinal))
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Decides from neighbouring characters alone, without scanning the line, and needs a character
	/// on each side of position; the opening apostrophe itself gives false.
	/// </summary>
	[DebuggerStepThrough]
	internal static bool IsInCharLiteral(string text, int position)
	{
		if (position - 1 > -1 && position + 1 < text.Length)
		{
			// Position on a backslash right after an apostrophe: a following x, 0, u or U with at
			// least three more characters, or an apostrophe two places on, marks an escape literal
			// such as '\n'.
			if (text[position] == '\\')
			{
				if (text[position - 1] == '\'')
				{
					if (position + 3 < text.Length)
					{
						if (text[position + 1] == 'x' || text[position + 1] == '0' || text[position + 1] == 'u' || text[position + 1] == 'U')
						{
							return true;
						}
					}
					if (position + 2 < text.Length)
					{
						if (text[position + 2] == '\'')
						{
							return true;
						}
					}
				}
			}
			else if (text[position - 1] == '\\')
			{
				// Position on the character after such a backslash: x, 0, u or U with two more
				// characters following, or an apostrophe right after, counts as inside.
				if (position - 2 > -1 && text[position - 2] == '\'')
				{
					if (position + 2 < text.Length)
					{
						if (text[position] == 'x' || text[position] == '0' || text[position] == 'u' || text[position] == 'U')
						{
							return true;
						}
					}
					if (text[position + 1] == '\'')
					{
						return true;
					}
				}
			}
			else if (text[position - 1] == '\'')
			{
				// Position between two apostrophes, as the 'a' at index 5 in c = 'a';, is a plain
				// char literal.
				if (text[position + 1] == '\'')
				{
					return true;
				}
			}
		}
		return false;
	}

	[DebuggerStepThrough]
	internal static bool IsInString(string text, int position)
	{
		// Without any double quote the answer is false at once.
		if (text.IndexOf(StringHelper.Quote[0], 0) > -1)
		{
			bool inString = false;
			int quoteIndex = -1;
			// Counts unescaped quotes strictly before position, and an odd count means inside. A
			// quote at position is not counted, so an opening quote reads as outside and a closing
			// quote as inside. Example: in a = "x" + y, the x at 5 has one quote before it and is
			// inside; the y at 10 has two and is outside.
			while ((quoteIndex = text.IndexOf(StringHelper.Quote[0], quoteIndex + 1)) < position && quoteIndex > -1)
			{
				if (false == IsEscaped(text, quoteIndex))
				{
					// Don't flag a quote inside a char literal.
					if (quoteIndex > 0 && quoteIndex < text.Length - 1 && text[quoteIndex - 1] == '\'' && text[quoteIndex + 1] == '\'')
					{
					}
					else
					{
						inString = !inString;
					}
				}
			}
			return inString;
		}
		return false;
	}

	/// <summary>
	/// Counts quotes after the specified start index; if invert is true, the opposite result is returned.
	/// </summary>
	[DebuggerStepThrough]
	internal static bool IsInString(string text, int position, int startIndex, bool invert)
	{
		// The quote at startIndex itself is never counted, because the search begins after it;
		// pass -1 to count from the first character, which matches the two-argument overload.
		// invert only negates the final answer.
		bool inString = false;
		int quoteIndex = startIndex;
		while ((quoteIndex = text.IndexOf(StringHelper.Quote[0], quoteIndex + 1)) < position && quoteIndex > -1)
		{
			if (false == IsEscaped(text, quoteIndex))
			{
				// Don't flag a quote inside a char literal.
				if (quoteIndex > 0 && quoteIndex < text.Length - 1 && text[quoteIndex - 1] == '\'' && text[quoteIndex + 1] == '\'')
				{
				}
				else
				{
					inString = !inString;
				}
			}
		}
		if (invert)
		{
			return !inString;
		}
		else
		{
			return inString;
		}
	}

	/// <summary>
	/// Runs the neighbour-based char test before the quote count; either one is enough for true.
	/// </summary>
	[DebuggerStepThrough]
	internal static bool IsInLiteral(string text, int position)
	{
		if (IsInCharLiteral(text, position))
		{
			return true;
		}
		if (IsInString(text, position))
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Unlike IsInString, quotes between apostrophes are counted too. Example: in c = '"'; s = "x";
	/// the x at 14 has quotes at 5 and 13 before it, so this method sees an even count and returns
	/// false, while IsInString ignores the one at 5 and returns true.
	/// </summary>
	[DebuggerStepThrough]
	internal static bool IsInLiteralCountingAllQuotes(string text, int position)
	{
		if (IsInCharLiteral(text, position))
		{
			return true;
		}
		// Save time by not evaluating quotes if there are no quotes.
		if (text.IndexOf('\"') > -1)
		{
			bool inString = false;
			int quoteIndex = -1;
			while ((quoteIndex = text.IndexOf('\"', quoteIndex + 1)) < position && quoteIndex > -1)
			{
				if (false == IsEscaped(text, quoteIndex))
				{
					inString = !inString;
				}
			}
			return inString;
		}
		return false;
	}

	/// <summary>
	/// startIndex is the opening apostrophe; returns the closing one, or -1 when no known shape
	/// fits. A plain 'a' starting at 0 gives 2 and '\n' gives 3.
	/// </summary>
	[DebuggerStepThrough]
	internal static int FindCharLiteralEnd(string line, int startIndex)
	{
		if (startIndex + 1 < line.Length && line[startIndex + 1] == '\\')
		{
			if (startIndex + 2 < line.Length)
			{
				if (line[startIndex + 2] == 'x' || line[startIndex + 2] == '0' || line[startIndex + 2] == 'u' || line[startIndex + 2] == 'U') // e.g. '\x0061', '\0', '\u00E9', '\U0001F642'
				{
					return line.IndexOf('\'', startIndex + 2);
				}
			}
			if (startIndex + 3 < line.Length && line[startIndex + 3] == '\'')
			{
				return startIndex + 3;
			}
		}
		else if (startIndex + 2 < line.Length && line[startIndex + 2] == '\'')
		{
			return startIndex + 2;
		}
		return -1;
	}

	/// <summary>
	/// startIndex is the opening double quote; the first later quote not escaped by an odd
	/// backslash run closes it, and -1 means unterminated. Example: for quote, a, backslash,
	/// backslash, quote, the quote at 4 follows two backslashes and is returned.
	/// </summary>
	[DebuggerStepThrough]
	internal static int FindStringLiteralEnd(string line, int startIndex)
	{
		// A string could end with an escaped backslash: "\\"
		int index = startIndex;
		while ((index = line.IndexOf(StringHelper.Quote[0], index + 1)) > -1)
		{
			if (false == IsEscaped(line, index))
			{
				return index;
			}
		}
		return -1;
	}

	/// <summary>
	/// Empty text gives 0. Each search starts one past the last match, so overlapping matches
	/// count: "aa" occurs twice in "aaa" when literals are included.
	/// </summary>
	[DebuggerStepThrough]
	internal static int CountOccurrences(string text, string find, bool includeLiterals)
	{
		if (text.Length == 0)
		{
			return 0;
		}

		int count = 0;
		int index = -1;
		while (true)
		{
			index = IndexOfOrdinal(text, find, index + 1);
			if (index <= -1)
			{
				break;
			}
			if (includeLiterals)
			{
				++count;
			}
			else
			{
				// A match inside a string makes the search jump to the next unescaped quote after
				// it, that literal's end, skipping further matches inside it.
				if (IsInString(text, index))
				{
					index = FindStringLiteralEnd(text, index);
					// An unterminated literal ends counting with the total so far.
					if (index == -1)
					{
						return count; // skip the rest.
					}
					continue;
				}
				// Matches inside char literals are passed over without counting.
				if (!IsInCharLiteral(text, index))
				{
					++count;
				}
			}
		}
		return count;
	}

	/// <summary>
	/// Like the three-argument overload, but with ignoreSurroundings false a match that is not a
	/// whole word is skipped before any literal check. Example: counting "i" in "i = i + ii" as
	/// whole words outside literals gives 2.
	/// </summary>
	[DebuggerStepThrough]
	internal static int CountOccurrences(string text, string find, bool ignoreSurroundings, bool includeLiterals)
	{
		if (text.Length == 0)
		{
			return 0;
		}

		int count = 0;
		int index = -1;
		while (true)
		{
			index = IndexOfOrdinal(text, find, index + 1);
			if (index <= -1)
			{
				break;
			}
			if (!ignoreSurroundings)
			{
				if (!IsWholeWord(text, find, index))
				{
					continue;
				}
			}
			if (includeLiterals)
			{
				++count;
			}
			else
			{
				if (IsInString(text, index))
				{
					index = FindStringLiteralEnd(text, index);
					if (index == -1)
					{
						return count; // skip the rest.
					}
					continue;
				}
				if (!IsInCharLiteral(text, index))
				{
					++count;
				}
			}
		}
		return count;
	}

	/// <summary>
	/// Counts a run of the character from startIndex, allowing whitespace between occurrences, and
	/// stops at the first other non-whitespace character. Example: "  )) ) ;" with ')' from 0 gives
	/// 3.
	/// </summary>
	[DebuggerStepThrough]
	internal static int CountCharIgnoringWhitespace(string text, char character, int startIndex)
	{
		int count = 0;
		for (int index = startIndex; index < text.Length; index++)
		{
			if (text[index] == character)
			{
				++count;
			}
			else if (false == char.IsWhiteSpace(text[index]))
			{
				break;
			}
		}
		return count;
	}

	/// <summary>
	/// Char version of CountOccurrences with the same literal skipping. Example: counting ','
	/// outside literals in f(a, ",") gives 1.
	/// </summary>
	[DebuggerStepThrough]
	internal static int CountOccurrences(string text, char character, bool includeLiterals)
	{
		if (text.Length == 0)
		{
			return 0;
		}

		int count = 0;
		int index = -1;
		while (true)
		{
			index = text.IndexOf(character, index + 1);
			if (index <= -1)
			{
				break;
			}
			if (includeLiterals)
			{
				++count;
			}
			else
			{
				if (IsInString(text, index))
				{
					index = FindStringLiteralEnd(text, index);
					if (index == -1)
					{
						return count; // skip the rest.
					}
					continue;
				}
				if (!IsInCharLiteral(text, index))
				{
					++count;
				}
			}
		}
		return count;
	}

	/// <summary>
	/// Only space and tab count as blank, so a line break is returned as a character; (char)0 means
	/// nothing but blanks follow.
	/// </summary>
	[DebuggerStepThrough]
	internal static char NextNonBlankChar(string text, int startIndex)
	{
		for (int index = startIndex; index < text.Length; index++)
		{
			if (text[index] != ' ' && text[index] != '\t')
			{
				return text[index];
			}
		}
		return (char)0;
	}

	/// <summary>
	/// Index form of NextNonBlankChar; -1 when only blanks remain or startIndex is at or past the
	/// end.
	/// </summary>
	[DebuggerStepThrough]
	internal static int NextNonBlankIndex(string text, int startIndex)
	{
		for (int index = startIndex; index < text.Length; index++)
		{
			if (text[index] != ' ' && text[index] != '\t')
			{
				return index;
			}
		}
		return -1;
	}

	/// <summary>
	/// Scans leftwards including startIndex, which must be below the text length; (char)0 when only
	/// blanks precede.
	/// </summary>
	[DebuggerStepThrough]
	internal static char PreviousNonBlankChar(string text, int startIndex)
	{
		for (int index = startIndex; index > -1; index--)
		{
			if (text[index] != ' ' && text[index] != '\t')
			{
				return text[index];
			}
		}
		return (char)0;
	}

	/// <summary>
	/// Leading whitespace of any kind is trimmed, but only a space or tab ends the word: "  public
	/// static void" gives "public", and text with no blank comes back whole after trimming.
	/// </summary>
	[DebuggerStepThrough]
	internal static string FirstWord(string text)
	{
		text = text.TrimStart();

		for (int index = 0; index < text.Length; index++)
		{
			if (text[index] == ' ' || text[index] == '\t')
			{
				return text.Substring(0, index);
			}
		}
		return text;
	}

	/// <summary>
	/// Mirror of FirstWord: "return x" gives "x".
	/// </summary>
	[DebuggerStepThrough]
	internal static string LastWord(string text)
	{
		text = text.TrimEnd();

		for (int index = text.Length - 1; index > -1; index--)
		{
			if (text[index] == ' ' || text[index] == '\t')
			{
				return text.Substring(index + 1);
			}
		}
		return text;
	}

	[DebuggerStepThrough]
	internal static string LeadingIdentifier(string text)
	{
		// Note the resulting string will not contain leading or trailing whitespace.
		text = text.TrimStart();

		// The trimmed string is possibly empty; index would be out of range.
		if (text.Length == 0)
		{
			return "";
		}

		int length = text.Length;
		// Stops at the first NonIdentifierChars character other than '.', so
		// "System.Console.WriteLine(x)" gives "System.Console.WriteLine"; text starting with such
		// a character gives "".
		for (int index = 0; index <= text.Length - 1; index++)
		{
			if (NonIdentifierChars.IndexOf(text[index]) > -1 && text[index] != '.')
			{
				length = index;
				break;
			}
		}
		if (length == 0)
		{
			return "";
		}
		return text.Substring(0, length).Trim();
	}

	[DebuggerStepThrough]
	internal static string TrailingIdentifier(string text)
	{
		// Note the resulting string will not contain leading or trailing whitespace.
		text = text.TrimEnd();

		// The trimmed string is possibly empty; index would be out of range.
		if (text.Length == 0)
		{
			return "";
		}

		int length = text.Length;
		// Walks back to the last non-identifier character other than '.', and length counts what
		// follows it. Example: "return a.b" has a space at 6 in ten characters, so length is 10 -
		// 1 - 6 = 3 and the result is "a.b". When none is found, the whole trimmed text is
		// returned.
		for (int index = text.Length - 1; index > -1; index--)
		{
			if (NonIdentifierChars.IndexOf(text[index]) > -1 && text[index] != '.')
			{
				length = text.Length - 1 - index;
				break;
			}
		}
		if (length == 0)
		{
			return "";
		}
		return text.Substring(text.Length - length, length).Trim();
	}

	/// <summary>
	/// Boundary tests apply only at an end of find that is itself an identifier character, so
	/// operators such as "+=" match regardless of neighbours, and the start and end of text count
	/// as boundaries. Example: "int" at 2 in "print" fails because 'r' precedes it; "int" at 0 in
	/// "int[]" passes because '[' follows.
	/// </summary>
	[DebuggerStepThrough]
	internal static bool IsWholeWord(string text, string find, int index)
	{

		// Ensure preceding char is not identifier.
		if (index > 0 && StringHelper.NonIdentifierChars.IndexOf(find[0]) == -1 && StringHelper.NonIdentifierChars.IndexOf(text[index - 1]) == -1)
		{
			return false;
		}

		// Ensure following char exists and is not identifier.
		if (index + find.Length < text.Length && StringHelper.NonIdentifierChars.IndexOf(find[find.Length - 1]) == -1 && StringHelper.NonIdentifierChars.IndexOf(text[index + find.Length]) == -1)
		{
			return false;
		}
		return true;
	}

	/// <summary>
	/// Returns "" for a count of zero or less; the result is built by repeated concatenation.
	/// </summary>
	[DebuggerStepThrough]
	internal static string Repeat(int count, string value)
	{
		// Concatenates the specified string the specified number of times.
		string result = "";
		for (int index = 1; index <= count; index++)
		{
			result += value;
		}
		return result;
	}

	/// <summary>
	/// Walks back from startIndex inclusive, which must be a valid index, skipping blank lines,
	/// lines exactly equal to "ignore", lines whose trimmed text begins with the line-comment
	/// marker, and lines the '#' test accepts; returns the first remaining line's indent, or "" if
	/// none is left.
	/// </summary>
	[DebuggerStepThrough]
	internal static string GetPreviousIndent(List<string> lines, int startIndex)
	{
		// Skip lines that start with a comment or a '#' directive.
		for (int index = startIndex; index >= 0; index--)
		{
			if (lines[index].Trim().Length > 0 && lines[index] != "ignore"
				&& (lines[index].TrimStart().StartsWith(TargetLanguage.LineComment, StringComparison.Ordinal) == false) && LorriVik.ExtensionMethods.StartsWith(lines[index].TrimStart(), '#') == false)
			{
				return StringHelper.GetIndent(lines[index]);
			}
		}
		return "";
	}

	/// <summary>
	/// Forward counterpart starting at startIndex; only blank lines are skipped, so a comment
	/// line's indent can be returned.
	/// </summary>
	[DebuggerStepThrough]
	internal static string GetNextIndent(List<string> lines, int startIndex)
	{
		// Check the next lines, from startIndex on.
		for (int index = startIndex; index < lines.Count; index++)
		{
			if (lines[index].Trim().Length > 0)
			{
				return StringHelper.GetIndent(lines[index]);
			}
		}
		return "";
	}

	/// <summary>
	/// One ConversionUtilities.IndentString per level; zero or fewer levels give "".
	/// </summary>
	[DebuggerStepThrough]
	internal static string IndentOf(int levels)
	{
		string result = "";
		for (int index = 1; index <= levels; index++)
		{
			result += ConversionUtilities.IndentString;
		}
		return result;
	}

	/// <summary>
	/// Acts only when ConverterSettings.LeadingWhiteSpaceTabs is set and IndentString appears
	/// somewhere in the line. Within the leading whitespace alone each IndentString becomes a tab
	/// and leftovers stay: with an IndentString of four spaces, a six-space indent becomes a tab
	/// and two spaces. Code after the indent is kept as is.
	/// </summary>
	[DebuggerStepThrough]
	internal static string ConvertIndentToTabs(string line)
	{
		if (ConverterSettings.LeadingWhiteSpaceTabs && line.IndexOf(ConversionUtilities.IndentString, StringComparison.Ordinal) > -1)
		{
			int indentLength = line.Length - line.TrimStart().Length;
			if (indentLength > 0)
			{
				return line.Substring(0, indentLength).Replace(ConversionUtilities.IndentString, StringHelper.Tab) + line.Substring(indentLength);
			}
		}
		return line;
	}

	/// <summary>
	/// Shifts a line from oldIndent's width to newIndent's, measuring widths in characters. Blank
	/// lines and lines the '#' test accepts are skipped, and equal widths leave the line unchanged.
	/// </summary>
	[DebuggerStepThrough]
	internal static void ReplaceIndent(ref string line, string oldIndent, string newIndent)
	{
		if (line.Trim().Length == 0)
		{
			return;
		}

		if (LorriVik.ExtensionMethods.StartsWith(line, '#'))
		{
			return;
		}

		// The indent of the original line, and the replacement.
		int indentLength = StringHelper.GetIndent(line).Length;

		if (oldIndent.Length > newIndent.Length)
		{
			// A line indented deeper than oldIndent has its first oldIndent.Length characters
			// swapped for newIndent, keeping the extra depth: old 8 spaces, new 4, a 12-space line
			// ends up with 8. Otherwise the whole indent is replaced by newIndent.
			if (indentLength > oldIndent.Length)
			{
				line = newIndent + line.Substring(oldIndent.Length);
			}
			else
			{
				line = newIndent + line.TrimStart();
			}
		}
		else if (oldIndent.Length < newIndent.Length)
		{
			// A growing indent pads spaces on the left by the difference, whatever characters the
			// existing indent holds: old 4 and new 8 add four spaces.
			int extra = newIndent.Length - oldIndent.Length;
			line = line.PadLeft(line.Length + extra, ' ');
		}
	}

	/// <summary>
	/// Returns the part of the line's indent beyond baseIndent, or "" when the line does not start
	/// with baseIndent or is no deeper. Example: a base of four spaces and a line with six spaces
	/// then x give two spaces.
	/// </summary>
	[DebuggerStepThrough]
	internal static string GetExtraIndent(string baseIndent, string line)
	{
		if (line.StartsWith(baseIndent, StringComparison.Ordinal))
		{
			string indent = StringHelper.GetIndent(line);
			if (indent.Length > baseIndent.Length)
			{
				return indent.Substring(baseIndent.Length);
			}
		}
		return "";
	}

	/// <summary>
	/// Removes the first length characters only when they are all whitespace and the line is longer
	/// than length: "    x" with 4 becomes "x", while "  x" with 4 is unchanged.
	/// </summary>
	[DebuggerStepThrough]
	internal static void RemoveIndent(ref string line, int length)
	{
		if (line.Length > length && line.Substring(0, length).Trim().Length == 0)
		{
			line = line.Remove(0, length);
		}
	}

	/// <summary>
	/// Inserts a space before position unless one is already at or just before it; position must be
	/// a valid index, and position 0 never gets a space.
	/// </summary>
	[DebuggerStepThrough]
	internal static void InsertSpace(ref string text, int position)
	{
		// Add space for clarity.
		if (position > 0 && text[position] != ' ' && text[position - 1] != ' ')
		{
			text = text.Insert(position, " ");
		}
	}

	// Other names of these helpers that callers use; each calls the fullest existing member.
	internal static bool Contains(string text, string part) { return StringFunctions.ContainsOutsideLiteralsCaseSensitive(text, part); }
	/// <summary>
	/// The forwarding members are told apart by name and parameter list, and overloads of one name
	/// can lead to different targets: the two-argument StartsWith overloads go to the extension
	/// class, while the four-argument one goes to StringFunctions.StartsWithWord.
	/// </summary>
	internal static bool StartsWith(string inputString, string text) { return LorriVik.ExtensionMethods.StartsWith(inputString, text); }
	internal static bool StartsWith(string inputString, char c) { return LorriVik.ExtensionMethods.StartsWith(inputString, c); }
	internal static bool StartsWith(string text, string word, bool ignoreWordBoundary, bool caseSensitive) { return StringFunctions.StartsWithWord(text, word, ignoreWordBoundary, caseSensitive); }
	internal static bool EndsWith(string inputString, char c) { return LorriVik.ExtensionMethods.EndsWith(inputString, c); }
	internal static bool EndsWith(string inputString, string text) { return LorriVik.ExtensionMethods.EndsWith(inputString, text); }
	internal static void Replace(ref string text, int index, int length, string replacement) { StringFunctions.ReplaceAt(ref text, index, length, replacement); }
	/// <summary>
	/// This Replace, and also replace, ReplaceWholeWord, ReplaceKeyword and ReplaceQualified
	/// further down, pass the same arguments in the same order to
	/// StringFunctions.ReplaceUnqualifiedWord, so they behave identically.
	/// </summary>
	internal static void Replace(ref string text, string oldWord, string newWord, bool replaceAll, bool ignoreWordBoundary, bool caseSensitive) { StringFunctions.ReplaceUnqualifiedWord(ref text, oldWord, newWord, replaceAll, ignoreWordBoundary, caseSensitive); }
	internal static int IndexOf(string inputString, char c) { return LorriVik.ExtensionMethods.IndexOf(inputString, c); }
	internal static int IndexOf(string inputString, string substring) { return LorriVik.ExtensionMethods.IndexOf(inputString, substring); }
	internal static int IndexOf(string inputString, char c, int offset) { return LorriVik.ExtensionMethods.IndexOf(inputString, c, offset); }
	internal static int IndexOf(string inputString, string substring, int offset) { return LorriVik.ExtensionMethods.IndexOf(inputString, substring, offset); }
	/// <summary>
	/// This five-argument IndexOf goes to StringFunctions.IndexOfWord, not to the IndexOfWord
	/// defined in this class.
	/// </summary>
	internal static int IndexOf(string text, string word, int startIndex, bool ignoreWordBoundary, bool caseSensitive) { return StringFunctions.IndexOfWord(text, word, startIndex, ignoreWordBoundary, caseSensitive); }
	internal static void ReplaceRange(ref string text, int index, int length, string replacement) { StringFunctions.ReplaceAt(ref text, index, length, replacement); }
	/// <summary>
	/// NextNonSpaceChar, NextNonWhitespaceChar, CharAt, charAt and GetCharAtIndex share one target,
	/// so they give the same result for the same arguments.
	/// </summary>
	internal static char NextNonSpaceChar(string text, int startIndex) { return StringFunctions.NextNonWhitespaceChar(text, startIndex); }
	internal static bool StartsWithOrdinal(string inputString, string text) { return LorriVik.ExtensionMethods.StartsWith(inputString, text); }
	internal static char PreviousNonSpaceChar(string text, int startIndex) { return StringFunctions.PreviousNonWhitespaceChar(text, startIndex); }
	internal static bool StartsWithWord(string text, string word) { return StringFunctions.StartsWithWord(text, word); }
	internal static bool StartsWithWord(string text, string word, bool ignoreWordBoundary, bool caseSensitive) { return StringFunctions.StartsWithWord(text, word, ignoreWordBoundary, caseSensitive); }
	internal static int IndexOfChar(string inputString, char c) { return LorriVik.ExtensionMethods.IndexOf(inputString, c); }
	internal static int IndexOfChar(string inputString, char c, int offset) { return LorriVik.ExtensionMethods.IndexOf(inputString, c, offset); }
	internal static void ReplaceSection(ref string text, int index, int length, string replacement) { StringFunctions.ReplaceAt(ref text, index, length, replacement); }
	internal static int LastIndexOf(string inputString, char c) { return LorriVik.ExtensionMethods.LastIndexOf(inputString, c); }
	internal static int LastIndexOf(string inputString, char c, int offset) { return LorriVik.ExtensionMethods.LastIndexOf(inputString, c, offset); }
	internal static int LastIndexOf(string inputString, string substring, int offset) { return LorriVik.ExtensionMethods.LastIndexOf(inputString, substring, offset); }
	internal static void ReplaceKeywordWithNoCase(ref string text, string oldWord, string newWord, bool replaceAll, bool ignoreWordBoundary, bool caseSensitive) { StringFunctions.ReplaceWord(ref text, oldWord, newWord, replaceAll, ignoreWordBoundary, caseSensitive); }
	internal static void replace(ref string text, string oldWord, string newWord, bool replaceAll, bool ignoreWordBoundary, bool caseSensitive) { StringFunctions.ReplaceUnqualifiedWord(ref text, oldWord, newWord, replaceAll, ignoreWordBoundary, caseSensitive); }
	internal static bool EndsWithOrdinal(string inputString, string text) { return LorriVik.ExtensionMethods.EndsWith(inputString, text); }
	internal static int IndexOfWholeWord(string text, string word, int startIndex, bool ignoreWordBoundary, bool caseSensitive) { return StringFunctions.IndexOfUnqualifiedWord(text, word, startIndex, ignoreWordBoundary, caseSensitive); }
	/// <summary>
	/// Newline and LineBreak read StringFunctions.NewLine, not the NewLine field of this class.
	/// </summary>
	internal static string Newline { get { return StringFunctions.NewLine; } }
	internal static char CharAt(string text, int startIndex) { return StringFunctions.NextNonWhitespaceChar(text, startIndex); }
	internal static bool StartsWithKeyword(string inputString, string text) { return LorriVik.ExtensionMethods.StartsWith(inputString, text); }
	internal static bool StartsWithKeyword(string text, string word, bool ignoreWordBoundary, bool caseSensitive) { return StringFunctions.StartsWithWord(text, word, ignoreWordBoundary, caseSensitive); }
	internal static string GetIndentation(string text) { return StringFunctions.GetLeadingWhitespace(text); }
	/// <summary>
	/// The IndexOfWord overloads with two, three and six arguments go to StringFunctions and the
	/// char overload to Utilities.IndexOfOutside; a call with five string-and-bool arguments binds
	/// to the IndexOfWord defined above in this class instead, which does not skip literals.
	/// </summary>
	internal static int IndexOfWord(string text, string word) { return StringFunctions.IndexOfUnqualifiedWord(text, word, 0); }
	internal static int IndexOfWord(string text, string word, int startIndex) { return StringFunctions.IndexOfUnqualifiedWord(text, word, startIndex); }
	internal static int IndexOfWord(string text, char find, int start, bool ignoreBoundary) { return Utilities.IndexOfOutside(text, find, start, ignoreBoundary); }
	internal static int IndexOfWord(string text, string word, int startIndex, bool ignoreWordBoundary, bool caseSensitive, bool option) { return StringFunctions.IndexOfUnqualifiedWord(text, word, startIndex, ignoreWordBoundary, caseSensitive); }
	internal static void ReplaceWholeWord(ref string text, string oldWord, string newWord, bool replaceAll, bool ignoreWordBoundary, bool caseSensitive) { StringFunctions.ReplaceUnqualifiedWord(ref text, oldWord, newWord, replaceAll, ignoreWordBoundary, caseSensitive); }
	internal static int FindOutsideStrings(string text, string word, int startIndex) { return StringFunctions.IndexOfWord(text, word, startIndex); }
	internal static int FindOutsideStrings(string text, string word, int startIndex, bool ignoreWordBoundary, bool caseSensitive) { return StringFunctions.IndexOfWord(text, word, startIndex, ignoreWordBoundary, caseSensitive); }
	/// <summary>
	/// GetArguments and the other split names here, Split, SplitTopLevel, split,
	/// SplitIgnoringNesting, SplitOutsideGrouping, SplitArguments and SplitOutsideStrings, forward
	/// to StringFunctions.SplitOutsideGroups rather than to SplitOutsideBrackets in this class.
	/// </summary>
	internal static string[] GetArguments(string text, char separator) { return StringFunctions.SplitOutsideGroups(text, separator); }
	internal static int IndexOfCode(string text, string word, int startIndex, bool ignoreWordBoundary, bool caseSensitive) { return StringFunctions.IndexOfWord(text, word, startIndex, ignoreWordBoundary, caseSensitive); }
	internal static void replaceRange(ref string text, int index, int length, string replacement) { StringFunctions.ReplaceAt(ref text, index, length, replacement); }
	internal static void ReplaceStartingAtIndexForCount(ref string text, int index, int length, string replacement) { StringFunctions.ReplaceAt(ref text, index, length, replacement); }
	internal static string[] Split(string text, char separator) { return StringFunctions.SplitOutsideGroups(text, separator); }
	internal static string[] SplitTopLevel(string text, char separator) { return StringFunctions.SplitOutsideGroups(text, separator); }
	internal static int indexOf(string text, string word, int startIndex, bool ignoreWordBoundary, bool caseSensitive) { return StringFunctions.IndexOfWord(text, word, startIndex, ignoreWordBoundary, caseSensitive); }
	internal static string LeadingWhitespace(string text) { return StringFunctions.GetLeadingWhitespace(text); }
	internal static bool EndsWithWord(string text, string word, bool ignoreWordBoundary, bool caseSensitive) { return StringFunctions.EndsWithWord(text, word, ignoreWordBoundary, caseSensitive); }
	internal static char NextNonWhitespaceChar(string text, int startIndex) { return StringFunctions.NextNonWhitespaceChar(text, startIndex); }
	internal static int IndexOfClosingBracket(string text, int openingIndex, BracketType bracket) { return StringFunctions.FindClosingBracket(text, openingIndex, bracket); }
	internal static int IndexOfOpeningBracket(string text, int closingIndex, BracketType bracket) { return StringFunctions.FindOpeningBracket(text, closingIndex, bracket); }
	internal static void ReplaceExpression(ref string text, string oldWord, string newWord, bool replaceAll) { StringFunctions.ReplaceWord(ref text, oldWord, newWord, replaceAll); }
	internal static void ReplaceExpression(ref string text, string oldWord, string newWord, bool replaceAll, bool ignoreWordBoundary, bool caseSensitive) { StringFunctions.ReplaceWord(ref text, oldWord, newWord, replaceAll, ignoreWordBoundary, caseSensitive); }
	internal static bool StartsWithChar(string inputString, char c) { return LorriVik.ExtensionMethods.StartsWith(inputString, c); }
	internal static bool Contains(string text, char character) { return StringFunctions.ContainsOutsideLiteralsCaseSensitive(text, character.ToString()); }
	/// <summary>
	/// CurrentIndent and DefaultIndent both return StringFunctions.StoredText, which is separate
	/// from SharedText in this class.
	/// </summary>
	internal static string CurrentIndent { get { return StringFunctions.StoredText; } }
	internal static bool EndsWithChar(string inputString, char c) { return LorriVik.ExtensionMethods.EndsWith(inputString, c); }
	internal static int findFirstIndexOf(string inputString, string substring, int offset) { return LorriVik.ExtensionMethods.IndexOf(inputString, substring, offset); }
	/// <summary>
	/// IndexOfOutsideIgnored and the char overload of IndexOfNotInQuotes call IndexOfCode in this
	/// class, so they skip matches inside literals as described there.
	/// </summary>
	internal static int IndexOfOutsideIgnored(string text, char character, int startIndex) { return StringHelper.IndexOfCode(text, character, startIndex); }
	internal static int IndexOfText(string inputString, string substring) { return LorriVik.ExtensionMethods.IndexOf(inputString, substring); }
	internal static int IndexOfText(string inputString, string substring, int offset) { return LorriVik.ExtensionMethods.IndexOf(inputString, substring, offset); }
	internal static string[] split(string text, char separator) { return StringFunctions.SplitOutsideGroups(text, separator); }
	internal static int findLastIndexOf(string inputString, string substring, int offset) { return LorriVik.ExtensionMethods.LastIndexOf(inputString, substring, offset); }
	internal static string GetLeadingSpace(string text) { return StringFunctions.GetLeadingWhitespace(text); }
	/// <summary>
	/// RemoveWhitespace, RemoveWhiteSpace and Trim all call the extension class's StripSpaces.
	/// </summary>
	internal static string RemoveWhitespace(string inputString) { return LorriVik.ExtensionMethods.StripSpaces(inputString); }
	internal static void ReplaceText(ref string text, string oldWord, string newWord, bool replaceAll, bool ignoreWordBoundary, bool caseSensitive) { StringFunctions.ReplaceWord(ref text, oldWord, newWord, replaceAll, ignoreWordBoundary, caseSensitive); }
	internal static string[] SplitIgnoringNesting(string text, char separator) { return StringFunctions.SplitOutsideGroups(text, separator); }
	internal static int FindClosingBracket(string text, int openingIndex, BracketType bracket) { return StringFunctions.FindClosingBracket(text, openingIndex, bracket); }
	internal static int FindCode(string text, string word, int startIndex, bool ignoreWordBoundary, bool caseSensitive) { return StringFunctions.IndexOfWord(text, word, startIndex, ignoreWordBoundary, caseSensitive); }
	internal static int LastIndexOfWord(string text, string word, int startIndex, bool ignoreWordBoundary, bool caseSensitive) { return StringFunctions.LastIndexOfWord(text, word, startIndex, ignoreWordBoundary, caseSensitive); }
	internal static string LineBreak { get { return StringFunctions.NewLine; } }
	internal static string SkipLeadingSpace(string text) { return StringFunctions.GetFirstWord(text); }
	internal static string[] SplitOutsideGrouping(string text, char separator) { return StringFunctions.SplitOutsideGroups(text, separator); }
	internal static char charAt(string text, int startIndex) { return StringFunctions.NextNonWhitespaceChar(text, startIndex); }
	internal static int FindClosingQuote(string text, int index) { return StringFunctions.FindStringLiteralEnd(text, index); }
	internal static string GetBracketContents(string text, int openingIndex, BracketType bracket) { return StringFunctions.GetBracketContents(text, openingIndex, bracket); }
	internal static string GetGroupingContents(string text, int openingIndex, BracketType bracket) { return StringFunctions.GetBracketContents(text, openingIndex, bracket); }
	internal static string getIndent(string text) { return StringFunctions.GetLeadingWhitespace(text); }
	internal static string GetQualifier(string code, int position, bool allowKeywords) { return StringFunctions.GetPrecedingExpression(code, position, allowKeywords); }
	internal static int GetStringLiteralEnd(string text, int index) { return StringFunctions.FindStringLiteralEnd(text, index); }
	internal static int IndexOfIgnoringLiterals(string text, string word, int startIndex, bool ignoreWordBoundary, bool caseSensitive) { return StringFunctions.IndexOfWord(text, word, startIndex, ignoreWordBoundary, caseSensitive); }
	internal static int IndexOfRightGroupingChar(string text, int openingIndex, BracketType bracket) { return StringFunctions.FindClosingBracket(text, openingIndex, bracket); }
	internal static int IndexOfWordStart(string text, string word, int startIndex) { return StringFunctions.IndexOfWord(text, word, startIndex); }
	internal static bool IsMemberAccess(string text, int index) { return StringFunctions.IsPrecededByMemberAccess(text, index); }
	internal static int LastIndexOfChar(string inputString, char c) { return LorriVik.ExtensionMethods.LastIndexOf(inputString, c); }
	internal static int LastIndexOfChar(string inputString, char c, int offset) { return LorriVik.ExtensionMethods.LastIndexOf(inputString, c, offset); }
	internal static int LastIndexOfTerm(string inputString, string substring, int offset) { return LorriVik.ExtensionMethods.LastIndexOf(inputString, substring, offset); }
	internal static void NormalizeSpacing(ref string text) { StringFunctions.RemoveExtraSpaces(ref text); }
	internal static void ReplaceSubstringAtSpecificLocation(ref string text, int index, int length, string replacement) { StringFunctions.ReplaceAt(ref text, index, length, replacement); }
	internal static bool startsWith(string text, string word, bool ignoreWordBoundary, bool caseSensitive) { return StringFunctions.StartsWithWord(text, word, ignoreWordBoundary, caseSensitive); }
	internal static bool StartsWithText(string inputString, string text) { return LorriVik.ExtensionMethods.StartsWith(inputString, text); }
	/// <summary>
	/// ChangeCase, ToVbCase, FormatKeyword and ToLanguageKeyword all call CapitalizeFirst, so only
	/// the first character is upper-cased.
	/// </summary>
	internal static string ChangeCase(string word) { return StringHelper.CapitalizeFirst(word); }
	internal static bool EndsWithText(string inputString, string text) { return LorriVik.ExtensionMethods.EndsWith(inputString, text); }
	internal static int FindGenericEnd(string text, int openingIndex) { return StringFunctions.FindGenericClosing(text, openingIndex); }
	internal static int findIndex(string text, string word, int startIndex, bool ignoreWordBoundary, bool caseSensitive) { return StringFunctions.IndexOfWord(text, word, startIndex, ignoreWordBoundary, caseSensitive); }
	internal static int FindMatchingOpenBracket(string text, int closingIndex, BracketType bracket) { return StringFunctions.FindOpeningBracket(text, closingIndex, bracket); }
	internal static int FindOpeningBracket(string text, int closingIndex, BracketType bracket) { return StringFunctions.FindOpeningBracket(text, closingIndex, bracket); }
	internal static string GetTrailingOperand(string text) { return StringFunctions.GetTrailingToken(text); }
	internal static int IndexOfLeftGroupingChar(string text, int closingIndex, BracketType bracket) { return StringFunctions.FindOpeningBracket(text, closingIndex, bracket); }
	internal static int IndexOfNotInQuotes(string text, char character, int startIndex) { return StringHelper.IndexOfCode(text, character, startIndex); }
	internal static int IndexOfNotInQuotes(string text, string word, int startIndex, bool ignoreWordBoundary, bool caseSensitive) { return StringFunctions.IndexOfWord(text, word, startIndex, ignoreWordBoundary, caseSensitive); }
	internal static bool IsInsideBrackets(string text, int index, BracketType bracket) { return StringFunctions.IsInsideBrackets(text, index, bracket); }
	/// <summary>
	/// Calls LastIndexOfCode in this class, with its leftward search and literal skipping.
	/// </summary>
	internal static int LastIndexOfOutsideIgnored(string text, char character, int startIndex) { return StringHelper.LastIndexOfCode(text, character, startIndex); }
	internal static void ReplaceKeyword(ref string text, string oldWord, string newWord, bool replaceAll, bool ignoreWordBoundary, bool caseSensitive) { StringFunctions.ReplaceUnqualifiedWord(ref text, oldWord, newWord, replaceAll, ignoreWordBoundary, caseSensitive); }
	internal static void ReplaceQualified(ref string text, string oldWord, string newWord, bool replaceAll, bool ignoreWordBoundary, bool caseSensitive) { StringFunctions.ReplaceUnqualifiedWord(ref text, oldWord, newWord, replaceAll, ignoreWordBoundary, caseSensitive); }
	internal static string[] SplitArguments(string text, char separator) { return StringFunctions.SplitOutsideGroups(text, separator); }
	internal static string ToVbCase(string word) { return StringHelper.CapitalizeFirst(word); }
	internal static string Trim(string inputString) { return LorriVik.ExtensionMethods.StripSpaces(inputString); }
	internal static bool AreEqual(string first, string second) { return StringFunctions.EqualsIgnoreCase(first, second); }
	internal static char CharAtOrBefore(string text, int startIndex) { return StringFunctions.PreviousNonWhitespaceChar(text, startIndex); }
	internal static void CleanUpSpacing(ref string text) { StringFunctions.RemoveExtraSpaces(ref text); }
	internal static int countOccurrences(string text, string value, bool includeLiterals) { return StringFunctions.CountOccurrences(text, value, includeLiterals); }
	internal static string DefaultIndent { get { return StringFunctions.StoredText; } }
	internal static string FormatKeyword(string word) { return StringHelper.CapitalizeFirst(word); }
	internal static char GetCharAtIndex(string text, int startIndex) { return StringFunctions.NextNonWhitespaceChar(text, startIndex); }
	internal static string GetLeftOperand(string code, int position, bool allowKeywords) { return StringFunctions.GetPrecedingExpression(code, position, allowKeywords); }
	internal static string GetRightOperand(string code, int position, bool allowGenerics, bool includeOperators) { return StringFunctions.GetFollowingExpression(code, position, allowGenerics, includeOperators); }
	internal static string GetStringLiteral(string text) { return StringFunctions.GetLeadingStringLiteral(text); }
	/// <summary>
	/// Case handling follows the caseSensitive argument, which is passed to
	/// StringFunctions.IndexOfWord as is, whatever the method's name suggests.
	/// </summary>
	internal static int IndexOfIgnoreCase(string text, string word, int startIndex, bool ignoreWordBoundary, bool caseSensitive, bool option) { return StringFunctions.IndexOfWord(text, word, startIndex, ignoreWordBoundary, caseSensitive); }
	/// <summary>
	/// This two-argument IndexOfOrdinal goes to the extension class, unlike the three-argument one
	/// defined above.
	/// </summary>
	internal static int IndexOfOrdinal(string inputString, string substring) { return LorriVik.ExtensionMethods.IndexOf(inputString, substring); }
	internal static bool IsInsideCharLiteral(string text, int index) { return StringFunctions.IsInCharLiteral(text, index); }
	internal static bool IsInsideStringLiteral(string text, int index) { return StringFunctions.IsInStringLiteral(text, index); }
	internal static bool IsInStringLiteral(string text, int index) { return StringFunctions.IsInStringLiteral(text, index); }
	internal static bool IsVbCharLiteral(string text) { return StringFunctions.IsCharacterStringLiteral(text); }
	internal static string LastToken(string text) { return StringFunctions.GetTrailingToken(text); }
	/// <summary>
	/// Calls NextNonBlankIndex in this class, so only spaces and tabs are skipped and -1 means none
	/// was found.
	/// </summary>
	internal static int NextNonSpaceIndex(string text, int startIndex) { return StringHelper.NextNonBlankIndex(text, startIndex); }
	internal static void ParsePropertyAccess(string expression, out string memberName, out string qualifier, out bool isMemberAccess) { StringFunctions.SplitMemberAccess(expression, out memberName, out qualifier, out isMemberAccess); }
	internal static string NormalizeTypeName(string typeName) { return StringFunctions.GetTrailingIdentifier(typeName); }
	internal static char PrecedingNonWhitespaceChar(string text, int startIndex) { return StringFunctions.PreviousNonWhitespaceChar(text, startIndex); }
	internal static char PreviousNonWhitespaceChar(string text, int startIndex) { return StringFunctions.PreviousNonWhitespaceChar(text, startIndex); }
	internal static string RemoveWhiteSpace(string inputString) { return LorriVik.ExtensionMethods.StripSpaces(inputString); }
	internal static void ReplaceWithNoCase(ref string text, string oldWord, string newWord, bool replaceAll, bool ignoreWordBoundary, bool caseSensitive) { StringFunctions.ReplaceWord(ref text, oldWord, newWord, replaceAll, ignoreWordBoundary, caseSensitive); }
	internal static string[] SplitOutsideStrings(string text, char separator) { return StringFunctions.SplitOutsideGroups(text, separator); }
	internal static string ToLanguageKeyword(string word) { return StringHelper.CapitalizeFirst(word); }
	/// <summary>
	/// Forwards to KeepOnly, so the result is text with every character missing from keptChars
	/// removed; no bracket matching happens in this member.
	/// </summary>
	internal static string ReplaceBracketContents(string text, string keptChars) { return StringHelper.KeepOnly(text, keptChars); }
}
