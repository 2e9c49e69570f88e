/// <summary>
/// The name some callers use for members of StringFunctions and LorriVik.ExtensionMethods; each member calls the existing one.
/// </summary>
internal static class TangibleGlobal
{
    /// <summary>
    /// Reads StringFunctions.NewLine on every get.
    /// </summary>
    internal static string NewLine { get { return StringFunctions.NewLine; } }
    /// <summary>
    /// Passes allowedChars to KeepOnlyChars; this member does no bracket handling of its own.
    /// </summary>
    internal static string RemoveBracketContents(string text, string allowedChars) { return StringFunctions.KeepOnlyChars(text, allowedChars); }
    internal static bool EqualsIgnoreCase(string first, string second) { return StringFunctions.EqualsIgnoreCase(first, second); }
    /// <summary>
    /// Calls the string EndsWith of ExtensionMethods rather than EndsWithWord, so no word-boundary
    /// or case flag is passed.
    /// </summary>
    internal static bool EndsWithMember(string inputString, string text) { return LorriVik.ExtensionMethods.EndsWith(inputString, text); }
    /// <summary>
    /// FindMatchingBracket below makes the same FindClosingBracket call.
    /// </summary>
    internal static int FindClosingBracket(string text, int openingIndex, BracketType bracket) { return StringFunctions.FindClosingBracket(text, openingIndex, bracket); }
    internal static int FindOpeningBracket(string text, int closingIndex, BracketType bracket) { return StringFunctions.FindOpeningBracket(text, closingIndex, bracket); }
    internal static string GetBracketedString(string text, int openingIndex, BracketType bracket) { return StringFunctions.GetBracketContents(text, openingIndex, bracket); }
    /// <summary>
    /// All three out parameters go on to SplitMemberAccess, which must assign each of them, so the
    /// caller can read memberName, qualifier and isMemberAccess once it returns.
    /// </summary>
    internal static void SplitQualifiedName(string expression, out string memberName, out string qualifier, out bool isMemberAccess) { StringFunctions.SplitMemberAccess(expression, out memberName, out qualifier, out isMemberAccess); }
    internal static int FindMatchingBracket(string text, int openingIndex, BracketType bracket) { return StringFunctions.FindClosingBracket(text, openingIndex, bracket); }
    /// <summary>
    /// count comes first, then text, in the same order as StringFunctions.Repeat.
    /// </summary>
    internal static string Repeat(int count, string text) { return StringFunctions.Repeat(count, text); }
    /// <summary>
    /// Calls SplitOutsideGroups, as SplitArguments does, not the SplitOutsideGroupsAndAngles that
    /// TangibleStringBuilder.SplitOutsideAngleBrackets calls.
    /// </summary>
    internal static string[] SplitTypeArguments(string text, char separator) { return StringFunctions.SplitOutsideGroups(text, separator); }
    /// <summary>
    /// Calls NextNonWhitespaceChar from startIndex; it does not index text directly.
    /// </summary>
    internal static char CharAt(string text, int startIndex) { return StringFunctions.NextNonWhitespaceChar(text, startIndex); }
    internal static int CountOccurrences(string text, string value, bool includeLiterals) { return StringFunctions.CountOccurrences(text, value, includeLiterals); }
    /// <summary>
    /// The caller sets both flags of IndexOfWord.
    /// </summary>
    internal static int FindText(string text, string word, int startIndex, bool ignoreWordBoundary, bool caseSensitive) { return StringFunctions.IndexOfWord(text, word, startIndex, ignoreWordBoundary, caseSensitive); }
    internal static string GetIndentation(string text) { return StringFunctions.GetLeadingWhitespace(text); }
    // The type after "new" may be qualified (as the other version in FrameworkTypeHelper reads it), so "System.IO.StringWriter" is read whole.
    internal static string GetLeadingTypeName(string text) { return StringFunctions.GetLeadingQualifiedIdentifier(text); }
    /// <summary>
    /// Passes the word unchanged to IsSpecialLiteralKeyword.
    /// </summary>
    internal static bool IsBooleanLiteral(string word) { return StringFunctions.IsSpecialLiteralKeyword(word); }
    internal static bool IsCharLiteral(string text) { return StringFunctions.IsCharLiteral(text); }
    /// <summary>
    /// Calls IsSimpleStringLiteral.
    /// </summary>
    internal static bool IsStringLiteral(string text) { return StringFunctions.IsSimpleStringLiteral(text); }
    /// <summary>
    /// Calls IsCharacterStringLiteral, a different check from the IsCharLiteral that IsCharLiteral
    /// above calls.
    /// </summary>
    internal static bool IsVBCharLiteral(string text) { return StringFunctions.IsCharacterStringLiteral(text); }
    /// <summary>
    /// Changes text through ref by calling ReplaceUnqualifiedWord, as StringUtils.ReplaceKeyword
    /// does, and not StringFunctions.ReplaceWord.
    /// </summary>
    internal static void ReplaceWord(ref string text, string oldWord, string newWord, bool replaceAll, bool ignoreWordBoundary, bool caseSensitive) { StringFunctions.ReplaceUnqualifiedWord(ref text, oldWord, newWord, replaceAll, ignoreWordBoundary, caseSensitive); }
    /// <summary>
    /// Same SplitOutsideGroups call as SplitTypeArguments.
    /// </summary>
    internal static string[] SplitArguments(string text, char separator) { return StringFunctions.SplitOutsideGroups(text, separator); }
    /// <summary>
    /// Calls CapitalizeWords, as Support.Capitalize does.
    /// </summary>
    internal static string ToVBKeyword(string text) { return StringFunctions.CapitalizeWords(text); }
}
