/// <summary>
/// The name some callers use for members of StringFunctions; each member calls the existing one.
/// </summary>
internal static class TextParser
{
    /// <summary>
    /// A delegate type for a bool test on one word. Any method that takes a string and returns bool
    /// converts to it.
    /// </summary>
    internal delegate bool IsLanguageKeywordFunction(string word);
    /// <summary>
    /// IndexOfWord goes to StringFunctions.IndexOfUnqualifiedWord, while both IndexOfToken
    /// overloads go to StringFunctions.IndexOfWord.
    /// </summary>
    internal static int IndexOfWord(string text, string word, int startIndex, bool ignoreWordBoundary, bool caseSensitive) { return StringFunctions.IndexOfUnqualifiedWord(text, word, startIndex, ignoreWordBoundary, caseSensitive); }
    /// <summary>
    /// With only three arguments, the boundary and case choice is left to the three-argument
    /// StringFunctions.IndexOfWord.
    /// </summary>
    internal static int IndexOfToken(string text, string word, int startIndex) { return StringFunctions.IndexOfWord(text, word, startIndex); }
    internal static int IndexOfToken(string text, string word, int startIndex, bool ignoreWordBoundary, bool caseSensitive) { return StringFunctions.IndexOfWord(text, word, startIndex, ignoreWordBoundary, caseSensitive); }
    /// <summary>
    /// LastIdentifier and LastWord call different StringFunctions methods, GetTrailingIdentifier
    /// and GetLastWord, so their results can differ.
    /// </summary>
    internal static string LastIdentifier(string text) { return StringFunctions.GetTrailingIdentifier(text); }
    internal static string LastWord(string text) { return StringFunctions.GetLastWord(text); }
    /// <summary>
    /// Returns StringFunctions.FindClosingBracket for the opening index and bracket kind.
    /// </summary>
    internal static int MatchingBracket(string text, int openingIndex, BracketType bracket) { return StringFunctions.FindClosingBracket(text, openingIndex, bracket); }
}
