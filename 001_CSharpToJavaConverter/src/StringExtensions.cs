/*
 * Finds matching parentheses, brackets, braces and angle brackets in source text, and extracts or
 * counts the groups they enclose. Forward searches go through the private FindMatchingClose, which
 * tracks nesting depth and jumps over string and char literals. The chained-group, counting,
 * generic and unmatched-close helpers all build on that search. Backward searches use
 * FindMatchingOpen, which has no literal handling, or ReverseFindMatchingOpenChar, a plain
 * counter. Angle brackets count as generic delimiters only after IsGenericArgumentList accepts
 * what they enclose, and -1 generally signals no match or malformed text.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

internal static class StringExtensions
{
	/// <summary>
	/// Returns the text strictly between the open char at openIndex and its match. For example,
	/// "f(a,b)" with openIndex 1 finds the close at 5 and returns Substring(2, 3) = "a,b". An
	/// unmatched open gives "". Angle goes straight to the char-based search, so no generic check
	/// is applied here.
	/// </summary>
	[DebuggerStepThrough()]
	internal static string SubstringInBetween(string text, int openIndex, _g124 symbol)
	{
		int closeIndex;
		if (symbol == _g124.Angle)
			closeIndex = FindMatchingClose(text, openIndex, '<', '>');
		else
			closeIndex = FindMatchingClose(text, openIndex, symbol);

		if (closeIndex > -1)
			return text.Substring(openIndex + 1, closeIndex - openIndex - 1);
		return "";
	}

	/// <summary>
	/// Only closeIndex is checked, so the caller must pass a closeIndex that lies after openIndex,
	/// or Substring gets a negative length.
	/// </summary>
	[DebuggerStepThrough()]
	internal static string SubstringInBetween(string text, int openIndex, int closeIndex)
	{
		if (closeIndex > -1)
			return text.Substring(openIndex + 1, closeIndex - openIndex - 1);
		return "";
	}

	/// <summary>
	/// Walks left from just before closeIndex and counts the close chars it passes; the first open
	/// char met while opens equals closes is the match. For "(a(b))" with closeIndex 5, the ')' at
	/// 4 makes closes 1, the '(' at 2 only raises opens to 1, and the '(' at 0 is returned. Quotes
	/// are not skipped.
	/// </summary>
	[DebuggerStepThrough()]
	internal static int ReverseFindMatchingOpenChar(string text, int closeIndex, _g124 symbol)
	{
		// Index 0 has nothing before it to search.
		if (closeIndex < 1)
			return -1;

		var opens = 0;
		var closes = 0;

		if (symbol == _g124.Round) //Round '('
		{
			for (var position = closeIndex - 1; position >= 0; position--)
			{
				if (text[position] == '(')
				{
					if (opens == closes)
					{
						return position;
					}
					opens++;
				}
				else if (text[position] == ')')
					closes++;
			}
		}
		else if (symbol == _g124.Curly) //Curly '{'
		{
			for (var position = closeIndex - 1; position >= 0; position--)
			{
				if (text[position] == '{')
				{
					if (opens == closes)
					{
						return position;
					}
					opens++;
				}
				else if (text[position] == '}')
					closes++;
			}
		}
		else if (symbol == _g124.Square) //Square '['
		{
			for (var position = closeIndex - 1; position >= 0; position--)
			{
				if (text[position] == '[')
				{
					if (opens == closes)
					{
						return position;
					}
					opens++;
				}
				else if (text[position] == ']')
					closes++;
			}
		}
		else if (symbol == _g124.Angle) //Angle '<'
		{
			for (var position = closeIndex - 1; position >= 0; position--)
			{
				if (text[position] == '<')
				{
					if (opens == closes)
					{
						return position;
					}
					opens++;
				}
				else if (text[position] == '>')
					closes++;
			}
		}

		return -1;
	}

	/// <summary>
	/// The char at openIndex is not examined; a ')' matches once it has been preceded by as many
	/// nested '(' as ')'. For "(a(b)c)" the '(' at 2 makes opens 1, the ')' at 4 only makes closes
	/// 1, and the ')' at 6 is returned.
	/// </summary>
	[DebuggerStepThrough()]
	internal static int FindMatchingCloseParenthesis(string text, int openIndex)
	{
		if (openIndex == -1 || openIndex == text.Length - 1)
			return -1;

		var opens = 0;
		var closes = 0;

		for (var position = openIndex + 1; position < text.Length; position++)
		{
			if (text[position].ToString() == "\"")
			{
				position = _g1378._g1423(text, position);
				// An unterminated string literal makes the whole match fail, not just this step.
				if (position == -1)
					return -1;
			}
			else if (text[position] == '\'')
				position = _g1378._g1422(text, position);
			else if (text[position] == ')')
			{
				if (closes == opens)
				{
					return position;
				}
				closes++;
			}
			else if (text[position] == '(')
				opens++;
		}

		return -1;
	}

	[DebuggerStepThrough()]
	internal static int FindMatchingAngleClose(string text, int openIndex)
	{
		return FindMatchingClose(text, openIndex, '<', '>');
	}

	/// <summary>
	/// Depth starts at 1 to count the open at openIndex, which is assumed and not checked. For
	/// "&lt;List&lt;int&gt;&gt;" with openIndex 0, the '&lt;' at 5 raises depth to 2, the '&gt;' at
	/// 9 lowers it to 1, and the '&gt;' at 10 reaches 0 and is returned.
	/// </summary>
	[DebuggerStepThrough()]
	private static int FindMatchingClose(string text, int openIndex, char openChar, char closeChar)
	{
		var symbols = new[] {openChar, closeChar, '\"', '\''};
		int depth = 1, position = openIndex, closingTick, closingQuote;

		// IndexOfAny jumps straight to the next delimiter or quote. The position + 1 guard stops
		// the start index from running past the end after a literal that closes on the last char.
		while (position + 1 < text.Length && (position = text.IndexOfAny(symbols, position + 1)) > -1)
		{
			if (text[position] == '\'') //single quote delimites a char '\"' '{' '}' '(' ')'
			{
				closingTick = _g1378._g1422(text, position); //index of closing Tick
				if (closingTick > -1)
				{
					position = closingTick;
				}
				else //the no closing Tick case is just plain bad
				{
					return -1;
				}
			}
			else if (text[position] == '"') //double-quote delimites a literal "\"" "{" "}" "(" ")"
			{
				closingQuote = _g1378._g1423(text, position); //index of closing Quote
				if (closingQuote > -1)
				{
					position = closingQuote;
				}
				else //the no closing Quote case is just plain bad
				{
					return -1;
				}
			}
			else if (text[position] == openChar)
			{
				depth++;
			}
			else if (text[position] == closeChar)
			{
				depth--;
				if (depth == 0)
				{
					return position;
				}
			}
		}

		return -1;
	}


	/// <summary>
	/// Any other _g124 value yields -1.
	/// </summary>
	[DebuggerStepThrough()]
	internal static int FindMatchingClose(string text, int openIndex, _g124 symbol)
	{
		_g124 kind = symbol;
		switch (kind)
		{
			case _g124.Curly:
				return FindMatchingClose(text, openIndex, '{', '}');
			case _g124.Round:
				return FindMatchingClose(text, openIndex, '(', ')');
			case _g124.Square:
				return FindMatchingClose(text, openIndex, '[', ']');
			case _g124.Angle:
				return FindMatchingClose(text, openIndex, '<', '>');
		}
		return -1;
	}

	/// <summary>
	/// Searches leftwards with depth starting at 1. Each step takes the open and close positions
	/// that _g1378._g1412 reports before searchIndex; string and char literals get no special
	/// treatment here.
	/// </summary>
	[DebuggerStepThrough()]
	internal static int FindMatchingOpen(string text, int closeIndex, _g124 symbol)
	{
		var found = false;
		int depth = 1, closePosition = -1, openPosition = -1;
		var searchIndex = closeIndex;
		if (closeIndex == 0)
		{
			return -1;
		}

		do
		{
			_g124 kind = symbol;
			switch (kind)
			{
				case _g124.Round:
					openPosition = _g1378._g1412(text, '(', searchIndex - 1);
					if (openPosition == -1)
					{
						return -1;
					}
					closePosition = _g1378._g1412(text, ')', searchIndex - 1);
					break;
				case _g124.Square:
					openPosition = _g1378._g1412(text, '[', searchIndex - 1);
					if (openPosition == -1)
					{
						return -1;
					}
					closePosition = _g1378._g1412(text, ']', searchIndex - 1);
					break;
				case _g124.Curly:
					openPosition = _g1378._g1412(text, '{', searchIndex - 1);
					if (openPosition == -1)
					{
						return -1;
					}
					closePosition = _g1378._g1412(text, '}', searchIndex - 1);
					break;
				case _g124.Angle:
					openPosition = _g1378._g1412(text, '<', searchIndex - 1);
					if (openPosition == -1)
					{
						return -1;
					}
					closePosition = _g1378._g1412(text, '>', searchIndex - 1);
					break;
				default:
					return -1;
			}

			// A close char found later than the nearest open belongs to a nested group. That
			// raises depth and moves the search before that close; otherwise the open found closes
			// one level.
			if (closePosition > -1 && closePosition > openPosition) //if found a closing char
			{
				depth++;
				searchIndex = closePosition;
			}
			else
			{
				depth--;
				if (depth == 0)
				{
					found = true;
				}
				else
				{
					// Reaching index 0 with depth still above zero means no earlier open can
					// balance the group.
					if (openPosition == 0) //couldn't find open char
					{
						return -1;
					}
					searchIndex = openPosition;
				}
			}
		} while (!found);

		return openPosition;
	}

	/// <summary>
	/// From the close of the last group in a run such as "a[1][2]" (closeIndex 6), the matching
	/// open is 4. Because text[3] is ']', the search repeats and reaches 1; 'a' ends the run. Curly
	/// returns closeIndex unchanged.
	/// </summary>
	[DebuggerStepThrough()]
	internal static int FindStartOfChainedGroups(string text, int closeIndex, _g124 symbol)
	{
		if (closeIndex == -1)
		{
			return -1;
		}

		var openIndex = FindMatchingOpen(text, closeIndex, symbol);

		var closeChar = '\0';
		_g124 kind = symbol;
		switch (kind)
		{
			case _g124.Round:
				closeChar = ')';
				break;
			case _g124.Square:
				closeChar = ']';
				break;
			case _g124.Angle:
				closeChar = '>';
				break;
			default:
				return closeIndex;
		}

		var searching = true;
		while (searching)
		{
			// A failed FindMatchingOpen leaves -1, which ends the loop and is returned.
			if (openIndex > 0)
			{
				if (text[openIndex - 1] == closeChar)
				{
					openIndex = FindMatchingOpen(text, openIndex - 1, symbol);
				}
				else
				{
					searching = false;
				}
			}
			else
			{
				searching = false;
			}
		}

		return openIndex;
	}

	/// <summary>
	/// Tries each open char to the left of index in turn. The answer is true as soon as one group's
	/// close lies after index or cannot be found. For "f(a,g(b))" at index 3, the '(' at 1 closes
	/// at 8, so the result is true.
	/// </summary>
	[DebuggerStepThrough()]
	internal static bool IsWithinGroupingSymbol(string text, int index, _g124 symbol)
	{
		if (index < 1)
			return false;

		int roundOpen, roundClose, squareOpen;
		_g124 kind = symbol;
		switch (kind)
		{
			case _g124.Round:
				roundOpen = index;
				while (roundOpen > 0 && (roundOpen = _g1378._g1412(text, '(', roundOpen - 1)) > -1)
				{
					roundClose = FindMatchingClose(text, roundOpen, _g124.Round);
					if (roundClose > index || roundClose == -1)
					{
						return true;
					}
				}
				return false;
			case _g124.Square:
				squareOpen = index;
				while (squareOpen > 0 && (squareOpen = _g1378._g1412(text, '[', squareOpen - 1)) > -1)
				{
					int squareClose = FindMatchingClose(text, squareOpen, _g124.Square);
					if (squareClose > index || squareClose == -1)
					{
						return true;
					}
				}
				return false;
			case _g124.Curly:
				int curlyOpen = index;
				while (curlyOpen > 0 && (curlyOpen = _g1378._g1412(text, '{', curlyOpen - 1)) > -1)
				{
					int curlyClose = FindMatchingClose(text, curlyOpen, _g124.Curly);
					if (curlyClose > index || curlyClose == -1)
					{
						return true;
					}
				}
					return false;
			// Only '<' that FindGenericClose accepts as a generic can contain index, so an
			// unclosed or comparison '<' never counts.
			case _g124.Angle:
				int angleOpen = index;
				while (angleOpen > 0 && (angleOpen = _g1378._g1412(text, '<', angleOpen - 1)) > -1)
				{
					int angleClose = FindGenericClose(text, angleOpen);
					if (angleClose > index)
					{
						return true;
					}
				}
				return false;
		}
		return false;
	}

	/// <summary>
	/// Counts the run of adjacent groups that starts at openIndex. "x[1][2]" with openIndex 1 spans
	/// "[1][2]" and gives 2; an unclosed first group gives 0.
	/// </summary>
	[DebuggerStepThrough()]
	internal static int CountGroups(string text, int openIndex, _g124 symbol)
	{
		var closeIndex = FindMatchingCloseOfChainedGroups(text, openIndex, symbol);
		if (closeIndex > -1)
		{
			var groups = text.Substring(openIndex, 1 + closeIndex - openIndex);
			return CountGroups(groups, symbol);
		}
		return 0;
	}

	/// <summary>
	/// Only Round and Square are supported; any other symbol gives 0.
	/// </summary>
	[DebuggerStepThrough()]
	internal static int CountGroups(string groups, _g124 symbol)
	{
		var count = 0;

		var openIndex = -1;
		char openChar;
		int closeIndex;
		_g124 kind = symbol;
		switch (kind)
		{
			case _g124.Round:
				openChar = '(';
				break;
			case _g124.Square:
				openChar = '[';
				break;
			default:
				return 0;
		}

		// Each pass resumes just past the previous group's close, so groups nested inside a
		// counted one are not counted again. Counting stops at the first unclosed group.
		while ((openIndex = _g1368._g1376(groups, openChar, openIndex + 1)) > -1)
		{
			closeIndex = FindMatchingClose(groups, openIndex, symbol);
			if (closeIndex == -1)
			{
				break;
			}
			count++;
			openIndex = closeIndex;
		}

		return count;
	}

	/// <summary>
	/// Returns null for an unsupported symbol but an empty list when no group is found. Each entry
	/// keeps its own delimiters, so "(a)(b)" gives "(a)" and "(b)".
	/// </summary>
	[DebuggerStepThrough()]
	internal static List<string> GetGroups(string text, _g124 symbol)
	{
		char openChar;
		_g124 kind = symbol;
		switch (kind)
		{
			case _g124.Round:
				openChar = '(';
				break;
			case _g124.Square:
				openChar = '[';
				break;
			default:
				return null;
		}

		var groups = new List<string>();

		int openIndex = -1, closeIndex;
		while ((openIndex = _g1368._g1376(text, openChar, openIndex + 1)) > -1)
		{
			closeIndex = FindMatchingClose(text, openIndex, symbol);
			if (closeIndex == -1)
			{
				break;
			}
			groups.Add(text.Substring(openIndex, 1 + closeIndex - openIndex));
			openIndex = closeIndex;
		}

		return groups;
	}

	/// <summary>
	/// Counts opens minus closes of all three kinds before endIndex, skipping literals, without
	/// pairing kinds against each other. "f(a[1" with endIndex 5 gives 2, but "(]" gives 0.
	/// </summary>
	[DebuggerStepThrough()]
	internal static int GetUnclosedGroupingCount(string text, int endIndex)
	{
		var count = 0;
		for (var position = 0; position < endIndex; position++)
		{
			if (text[position].ToString() == "\"")
				position = _g1378._g1423(text, position);
			else if (text[position] == '\'')
				position = _g1378._g1422(text, position);
			else if (text[position] == '(' || text[position] == '{' || text[position] == '[')
				count++;
			else if (text[position] == ')' || text[position] == '}' || text[position] == ']')
				count--;
		}

		if (count < 0) //since negative open counts aren't meaningful we keep them positive
		{
			return 0;
		}

		return count;
	}

	/// <summary>
	/// Same count for round parentheses only.
	/// </summary>
	internal static int GetUnclosedParenthesesCount(string text, int endIndex)
	{
		var count = 0;

		for (int position = 0; position < endIndex; position++)
		{
			if (text[position].ToString() == "\"")
				position = _g1378._g1423(text, position);
			else if (text[position] == '\'')
				position = _g1378._g1422(text, position);
			else if (text[position] == '(')
				count++;
			else if (text[position] == ')')
				count--;
		}
		if (count < 0) //since negative parentheses counts aren't meaningful we keep them positive
		{
			return 0;
		}

		return count;
	}

	internal static bool HasUnclosedParenthesesCount(string text, int endIndex, int expectedCount)
	{
		return GetUnclosedParenthesesCount(text, endIndex) == expectedCount;
	}

	private static readonly char[] GroupingSymbolsAndQuotes = {'"', '\'', '}', ']', ')', '{', '[', '('};

	/// <summary>
	/// Looks for the close that brings the given depth to zero. Opens jump over their whole group,
	/// so nested pairs are never counted. For "a(b)c)" with depth 1, the '(' at 1 skips to 3 and
	/// the ')' at 5 is returned. A literal or group that has no end makes the result -1.
	/// </summary>
	[DebuggerStepThrough()]
	internal static int FindUnmatchedClosingSymbol(string text, int depth)
	{
		var position = -1;
		while (position < text.Length - 1 && (position = text.IndexOfAny(GroupingSymbolsAndQuotes, position + 1)) > -1)
		{
			if (text[position] == ')' || text[position] == ']' || text[position] == '}')
			{
				depth--;
				if (depth == 0)
				{
					break;
				}
			}
			else if (text[position] == '\"')
			{
				position = _g1378._g1423(text, position);
				if (position == -1)
				{
					break;
				}
			}
			else if (text[position] == '\'')
			{
				position = _g1378._g1422(text, position);
				if (position == -1)
				{
					break;
				}
			}
			else if (text[position] == '(')
			{
				position = FindMatchingClose(text, position, _g124.Round);
				if (position == -1)
				{
					break;
				}
			}
			else if (text[position] == '{')
			{
				position = FindMatchingClose(text, position, _g124.Curly);
				if (position == -1)
				{
					break;
				}
			}
			else if (text[position] == '[')
			{
				// Square uses the chained search, so "[1][2]" is skipped as one unit.
				position = FindMatchingCloseOfChainedGroups(text, position, _g124.Square);
				if (position == -1)
				{
					break;
				}
			}
		}
		return position;
	}

	/// <summary>
	/// Follows at most maxGroups adjacent groups and reports how many were walked. For "a(1)(2)(3)"
	/// with openIndex 1 and maxGroups 2, the first group closes at 3, the next '(' is at 4, and the
	/// second group closes at 6. That gives groupsMatched 2 and a return of 6.
	/// </summary>
	[DebuggerStepThrough()]
	internal static int FindMatchingCloseOfGroups(string text, int openIndex, _g124 symbol, int maxGroups, out int groupsMatched)
	{
		groupsMatched = -1;
		if (openIndex == -1)
		{
			return -1;
		}

		// For Curly and Angle, openChar stays '\0', so no further group is chained and the first
		// close is returned.
		var openChar = '\0';
		_g124 kind = symbol;
		switch (kind)
		{
			case _g124.Round:
				openChar = '(';
				break;
			case _g124.Square:
				openChar = '[';
				break;
		}

		var currentOpen = openIndex;

		for (var groupNumber = 1; groupNumber <= maxGroups; groupNumber++)
		{
			int closeIndex = FindMatchingClose(text, currentOpen, symbol);
			if (groupNumber == maxGroups)
			{
				groupsMatched = groupNumber;
				return closeIndex;
			}
			if (text.Length > closeIndex + 1)
			{
				if (_g1378._g1426(text, closeIndex + 1) == openChar)
				{
					currentOpen = _g1368._g1376(text, openChar, closeIndex + 1);
				}
				else
				{
					groupsMatched = groupNumber;
					return closeIndex;
				}
			}
			else
			{
				groupsMatched = groupNumber;
				return closeIndex;
			}
		}
		// Reached only when maxGroups is below 1, leaving groupsMatched at -1.
		return -1;
	}

	/// <summary>
	/// Follows every adjacent group with no limit, so "a(1)(2)" from openIndex 1 returns 6. An
	/// unclosed group anywhere in the run makes the result -1.
	/// </summary>
	[DebuggerStepThrough()]
	internal static int FindMatchingCloseOfChainedGroups(string text, int openIndex, _g124 symbol)
	{
		if (openIndex == -1)
		{
			return -1;
		}

		var closeIndex = FindMatchingClose(text, openIndex, symbol);

		var openChar = '\0';
		_g124 kind = symbol;
		switch (kind)
		{
			case _g124.Round:
				openChar = '(';
				break;
			case _g124.Square:
				openChar = '[';
				break;
			case _g124.Angle:
				openChar = '<';
				break;
			default:
				// Curly is not chained; the first close is returned as found.
				return closeIndex;
		}

		var searching = true;
		while (searching)
		{
			if (closeIndex == -1)
			{
				return -1;
			}
			if (text.Length > closeIndex + 1)
			{
				if (_g1378._g1426(text, closeIndex + 1) == openChar)
				{
					int nextOpen = _g1368._g1376(text, openChar, closeIndex + 1);
					closeIndex = FindMatchingClose(text, nextOpen, symbol);
				}
				else
				{
					searching = false;
				}
			}
			else
			{
				searching = false;
			}
		}

		return closeIndex;
	}

	/// <summary>
	/// Finds the close of a generic argument list only, so a '&lt;' used as a comparison yields -1.
	/// For "List&lt;int&gt; x" with openIndex 4, the close at 8 is returned because "&lt;int&gt;"
	/// passes IsGenericArgumentList. In "a &lt; b &amp;&amp; c &gt; d" a match is found, but the
	/// "&amp;&amp;" between the brackets makes the result -1.
	/// </summary>
	[DebuggerStepThrough()]
	internal static int FindGenericClose(string text, int openIndex)
	{
		if (openIndex < 0 || openIndex >= text.Length || text[openIndex] != '<')
		{
			return -1;
		}
		if (openIndex + 1 < text.Length)
		{
			char nextChar = _g1378._g1426(text, openIndex + 1);
			if (nextChar == '(' || nextChar == '=') //don't match greater-thans and less-thans in this case
			{
				return -1;
			}
		}
		var closeIndex = FindMatchingAngleClose(text, openIndex);
		if (closeIndex == -1)
		{
			return -1;
		}
		string generic = text.Substring(openIndex, 1 + closeIndex - openIndex);
		if (IsGenericArgumentList(generic))
		{
			return closeIndex;
		}
		return -1;
	}

	/// <summary>
	/// Mirrors FindGenericClose from the '&gt;' side. It uses FindMatchingOpen, so literals between
	/// the brackets are not skipped.
	/// </summary>
	[DebuggerStepThrough()]
	internal static int FindGenericOpen(string text, int closeIndex)
	{
		if (closeIndex < 1 || closeIndex >= text.Length || text[closeIndex] != '>')
		{
			return -1;
		}
		var openIndex = FindMatchingOpen(text, closeIndex, _g124.Angle);
		if (openIndex == -1)
		{
			return -1;
		}
		string generic = text.Substring(openIndex, 1 + closeIndex - openIndex);
		if (IsGenericArgumentList(generic))
		{
			return openIndex;
		}
		return -1;
	}

	/// <summary>
	/// Expects text to include both delimiters and to be at least two chars long, or the Substring
	/// call throws. After trimming, the contents must pass these rules to count as a generic list.
	/// </summary>
	[DebuggerStepThrough()]
	private static bool IsGenericArgumentList(string text)
	{
		//trim starting "<" and ending ">"
		text = text.Substring(1, text.Length - 2).Trim();

		if (_g1068.Copyright_LorriVik_g1070(text)) //no blanks allowed
		{
			return false;
		}

		//wildcard character is always allowed.
		if (text == "?")
		{
			return true;
		}

		// An "extends" anywhere accepts the list without checking its chars.
		if (_g1368._g1374(text, "extends") > -1)
		{
			return true;
		}

		for (var position = 0; position < text.Length; position++)
		{
			// A single '&' is allowed, but "&&" marks a logical expression.
			if (text[position] == '&')
			{
				if (position + 1 < text.Length && text[position + 1] == '&')
				{
					return false; //not allowed in generics
				}
			}
			else if (text[position] != '?' && !char.IsWhiteSpace(text[position]) && !_g782.Copyright_LorriVik_g785(text[position]) && !char.IsDigit(text[position]) && text[position] != '_' && text[position] != '<' && text[position] != '>' && text[position] != '.' && text[position] != ',' && text[position] != '[' && text[position] != ']' && text[position] != '@')
			{
				return false;
			}
		}
		return true;
	}

	// Other names of these helpers that callers use; each calls the fullest existing member.
	internal static char CharAt(string text, int startIndex) { return StringFunctions.NextNonWhitespaceChar(text, startIndex); }
	internal static void ReplaceRange(ref string text, int index, int length, string replacement) { StringFunctions.ReplaceAt(ref text, index, length, replacement); }
	internal static string[] SplitOutsideGroupings(string text, char separator) { return StringFunctions.SplitOutsideGroups(text, separator); }
	internal static int IndexOfInCode(string text, string word, int startIndex, bool ignoreWordBoundary, bool caseSensitive, bool option) { return StringFunctions.IndexOfWord(text, word, startIndex, ignoreWordBoundary, caseSensitive); }
	internal static int IndexOfInCodeExact(string text, string word, int startIndex, bool ignoreWordBoundary, bool caseSensitive, bool option) { return StringFunctions.IndexOfWord(text, word, startIndex, ignoreWordBoundary, caseSensitive); }
}
