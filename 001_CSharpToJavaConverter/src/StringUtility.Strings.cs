/// <summary>
/// Other names of the string helpers that callers use on this class; each member calls the
/// fullest existing one.
/// </summary>
internal static partial class StringUtility
{
    /// <summary>
    /// Calls StringFunctions.SplitLines, which every SplitLines name in these helper classes also
    /// calls.
    /// </summary>
    internal static string[] LinesOfString(string text) { return StringFunctions.SplitLines(text); }
    /// <summary>
    /// Calls the three-argument string IndexOf of the ExtensionMethods class, not a StringFunctions
    /// word search, and passes offset unchanged as the start position.
    /// </summary>
    internal static int IndexOf(string inputString, string substring, int offset) { return LorriVik.ExtensionMethods.IndexOf(inputString, substring, offset); }
    /// <summary>
    /// The only member here that calls Utilities; IndexOfOutside gets the four arguments in the
    /// same order.
    /// </summary>
    internal static int IndexOfUnquoted(string text, char find, int start, bool ignoreBoundary) { return Utilities.IndexOfOutside(text, find, start, ignoreBoundary); }
    /// <summary>
    /// Passes only the text and the char to the two-argument IndexOf of ExtensionMethods, so no
    /// start index is given.
    /// </summary>
    internal static int IndexOfTopLevel(string inputString, char c) { return LorriVik.ExtensionMethods.IndexOf(inputString, c); }
    /// <summary>
    /// Returns the new string from GetReplacedWord and leaves text as it was, unlike the ref-based
    /// ReplaceKeyword and ReplaceText members of the other classes.
    /// </summary>
    internal static string Replace(string text, string oldWord, string newWord, bool replaceAll, bool ignoreWordBoundary, bool caseSensitive) { return StringFunctions.GetReplacedWord(text, oldWord, newWord, replaceAll, ignoreWordBoundary, caseSensitive); }
    /// <summary>
    /// text is passed on by ref, so whatever string ReplaceAt assigns becomes the caller's
    /// variable.
    /// </summary>
    internal static void StringBuilderCompositionAndReplacement(ref string text, int index, int length, string replacement) { StringFunctions.ReplaceAt(ref text, index, length, replacement); }
    /// <summary>
    /// Calls GetBracketContents, which GetBracketContents, SubstringInBetweenTwoChars and
    /// GetTextInsideGroupingSymbols in the other classes also call.
    /// </summary>
    internal static string ExtractTokenFromCurrent(string text, int openingIndex, BracketType bracket) { return StringFunctions.GetBracketContents(text, openingIndex, bracket); }
    /// <summary>
    /// Makes the same FindClosingBracket call as the FindClosingBracket members of the other
    /// classes.
    /// </summary>
    internal static int FindClosingBrace(string text, int openingIndex, BracketType bracket) { return StringFunctions.FindClosingBracket(text, openingIndex, bracket); }
    internal static char GetNextChar(string text, int startIndex) { return StringFunctions.NextNonWhitespaceChar(text, startIndex); }
    /// <summary>
    /// The caller gives both flags, so it chooses the word-boundary rule and the case rule.
    /// </summary>
    internal static bool HasPrefix(string text, string word, bool ignoreWordBoundary, bool caseSensitive) { return StringFunctions.StartsWithWord(text, word, ignoreWordBoundary, caseSensitive); }
    /// <summary>
    /// Calls IndexOfUnqualifiedWord, not IndexOfWord; these are two different StringFunctions
    /// searches, and the name a caller uses decides which one it reaches.
    /// </summary>
    internal static int IndexOfIdentifier(string text, string word, int startIndex, bool ignoreWordBoundary, bool caseSensitive) { return StringFunctions.IndexOfUnqualifiedWord(text, word, startIndex, ignoreWordBoundary, caseSensitive); }
    /// <summary>
    /// Calls the two-argument string IndexOf of ExtensionMethods, not a StringFunctions word
    /// search, and takes no start index.
    /// </summary>
    internal static int IndexOfWord(string inputString, string substring) { return LorriVik.ExtensionMethods.IndexOf(inputString, substring); }
    internal static bool IsInsideBraces(string text, int index, BracketType bracket) { return StringFunctions.IsInsideBrackets(text, index, bracket); }
    internal static bool IsMemberAccess(string text, int index) { return StringFunctions.IsPrecededByMemberAccess(text, index); }
    /// <summary>
    /// position and allowKeywords are passed to GetPrecedingExpression unchanged.
    /// </summary>
    internal static string ReadIdentifierBackward(string code, int position, bool allowKeywords) { return StringFunctions.GetPrecedingExpression(code, position, allowKeywords); }
    /// <summary>
    /// Makes the same SplitOutsideGroups call as the Split members of the other classes.
    /// </summary>
    internal static string[] SplitByTokenNoTopLevel(string text, char separator) { return StringFunctions.SplitOutsideGroups(text, separator); }
    /// <summary>
    /// Calls the string StartsWith of ExtensionMethods rather than StartsWithWord, so no
    /// word-boundary or case flag is passed.
    /// </summary>
    internal static bool StartsWith(string inputString, string text) { return LorriVik.ExtensionMethods.StartsWith(inputString, text); }
}
