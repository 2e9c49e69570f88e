/// <summary>
/// The name some callers use for members of StringFunctions and LorriVik.ExtensionMethods; each member calls the existing one.
/// </summary>
internal static class TangibleStringBuilder
{
    /// <summary>
    /// Index form: text changes through ref by calling ReplaceAt. Overloads are told apart by
    /// argument types, so a call with two ints and a string reaches this one.
    /// </summary>
    internal static void Replace(ref string text, int index, int length, string replacement) { StringFunctions.ReplaceAt(ref text, index, length, replacement); }
    /// <summary>
    /// Word form with four arguments: calls ReplaceWord and leaves the word-boundary and case flags
    /// to that overload.
    /// </summary>
    internal static void Replace(ref string text, string oldWord, string newWord, bool replaceAll) { StringFunctions.ReplaceWord(ref text, oldWord, newWord, replaceAll); }
    /// <summary>
    /// Six-argument ReplaceWord, with both flags set by the caller.
    /// </summary>
    internal static void Replace(ref string text, string oldWord, string newWord, bool replaceAll, bool ignoreWordBoundary, bool caseSensitive) { StringFunctions.ReplaceWord(ref text, oldWord, newWord, replaceAll, ignoreWordBoundary, caseSensitive); }
    /// <summary>
    /// Goes to ExtensionMethods with an offset, while the five-argument IndexOf below goes to
    /// StringFunctions.IndexOfWord, so the two IndexOf overloads reach different classes.
    /// </summary>
    internal static int IndexOf(string inputString, string substring, int offset) { return LorriVik.ExtensionMethods.IndexOf(inputString, substring, offset); }
    internal static int IndexOf(string text, string word, int startIndex, bool ignoreWordBoundary, bool caseSensitive) { return StringFunctions.IndexOfWord(text, word, startIndex, ignoreWordBoundary, caseSensitive); }
    /// <summary>
    /// Makes the same FindClosingBracket call as TangibleGlobal.FindClosingBracket.
    /// </summary>
    internal static int GetIndexOfEndingGroupingSymbol(string text, int openingIndex, BracketType bracket) { return StringFunctions.FindClosingBracket(text, openingIndex, bracket); }
    /// <summary>
    /// Passes allowedChars unchanged to ContainsCharNotIn.
    /// </summary>
    internal static bool ContainsCharsNotIn(string text, string allowedChars) { return StringFunctions.ContainsCharNotIn(text, allowedChars); }
    /// <summary>
    /// Passes the whole text to GetLeadingWhitespace.
    /// </summary>
    internal static string GetTotalIndentOnStartOfLine(string text) { return StringFunctions.GetLeadingWhitespace(text); }
    /// <summary>
    /// Reads StringFunctions.NewLine on every get.
    /// </summary>
    internal static string NewLine { get { return StringFunctions.NewLine; } }
    internal static string GetTextInsideGroupingSymbols(string text, int openingIndex, BracketType bracket) { return StringFunctions.GetBracketContents(text, openingIndex, bracket); }
    /// <summary>
    /// GetIndexOfStartingGroupingSymbol below makes the same FindOpeningBracket call.
    /// </summary>
    internal static int FindIndexOfStartingGroupingSymbol(string text, int closingIndex, BracketType bracket) { return StringFunctions.FindOpeningBracket(text, closingIndex, bracket); }
    internal static int GetIndexOfStartingGroupingSymbol(string text, int closingIndex, BracketType bracket) { return StringFunctions.FindOpeningBracket(text, closingIndex, bracket); }
    /// <summary>
    /// Same call, with the same arguments, as the five-argument IndexOf above.
    /// </summary>
    internal static int IndexOfWholeWord(string text, string word, int startIndex, bool ignoreWordBoundary, bool caseSensitive) { return StringFunctions.IndexOfWord(text, word, startIndex, ignoreWordBoundary, caseSensitive); }
    /// <summary>
    /// Calls IsInStringLiteral, as Support.IsInsideStringLiteral does.
    /// </summary>
    internal static bool IsInsideQuotes(string text, int index) { return StringFunctions.IsInStringLiteral(text, index); }
    /// <summary>
    /// count comes first, then text, as in StringFunctions.Repeat.
    /// </summary>
    internal static string NTABS(int count, string text) { return StringFunctions.Repeat(count, text); }
    internal static string[] SplitLines(string text) { return StringFunctions.SplitLines(text); }
    /// <summary>
    /// Calls SplitOutsideGroups, unlike SplitOutsideAngleBrackets below.
    /// </summary>
    internal static string[] SplitOutsideGroupingSymbols(string text, char separator) { return StringFunctions.SplitOutsideGroups(text, separator); }
    internal static bool EndsWith(string text, string word, bool ignoreWordBoundary, bool caseSensitive) { return StringFunctions.EndsWithWord(text, word, ignoreWordBoundary, caseSensitive); }
    internal static bool EqualsIgnoreCase(string first, string second) { return StringFunctions.EqualsIgnoreCase(first, second); }
    /// <summary>
    /// Calls GetLeadingIdentifier, as Support.GetLeadingIdentifier does.
    /// </summary>
    internal static string GetFirstIdentifier(string text) { return StringFunctions.GetLeadingIdentifier(text); }
    internal static char GetNextNonWhitespaceChar(string text, int startIndex) { return StringFunctions.NextNonWhitespaceChar(text, startIndex); }
    internal static bool IsCharLiteral(string text) { return StringFunctions.IsCharLiteral(text); }
    internal static bool IsStringLiteral(string text) { return StringFunctions.IsSimpleStringLiteral(text); }
    /// <summary>
    /// The only member of these classes that calls SplitOutsideGroupsAndAngles; the other split
    /// names call SplitOutsideGroups.
    /// </summary>
    internal static string[] SplitOutsideAngleBrackets(string text, char separator) { return StringFunctions.SplitOutsideGroupsAndAngles(text, separator); }
    /// <summary>
    /// Calls StartsWithWord, with both flags set by the caller.
    /// </summary>
    internal static bool StartsWith(string text, string word, bool ignoreWordBoundary, bool caseSensitive) { return StringFunctions.StartsWithWord(text, word, ignoreWordBoundary, caseSensitive); }
}
