/// <summary>
/// The name some callers use for members of StringFunctions and StringHelper; each member calls the existing one.
/// </summary>
internal static class HelperMethods
{
    /// <summary>
    /// IndexOfWord and FindWord (below) both call StringFunctions.IndexOfWord with the same five
    /// arguments, so the two names give the same index for the same input.
    /// </summary>
    internal static int IndexOfWord(string text, string word, int startIndex, bool ignoreWordBoundary, bool caseSensitive) { return StringFunctions.IndexOfWord(text, word, startIndex, ignoreWordBoundary, caseSensitive); }
    /// <summary>
    /// Despite the type-name wording, this compares any two strings and returns
    /// StringFunctions.EqualsIgnoreCase's answer.
    /// </summary>
    internal static bool typeNameMatchIgnoreCase(string first, string second) { return StringFunctions.EqualsIgnoreCase(first, second); }
    /// <summary>
    /// text is passed by ref, so the string StringFunctions.ReplaceUnqualifiedWord leaves in it
    /// replaces the caller's string; replaceAll and the two flags go through unchanged.
    /// </summary>
    internal static void ReplaceWords(ref string text, string oldWord, string newWord, bool replaceAll, bool ignoreWordBoundary, bool caseSensitive) { StringFunctions.ReplaceUnqualifiedWord(ref text, oldWord, newWord, replaceAll, ignoreWordBoundary, caseSensitive); }
    internal static int FindOpeningBracket(string text, int closingIndex, BracketType bracket) { return StringFunctions.FindOpeningBracket(text, closingIndex, bracket); }
    internal static int FindWord(string text, string word, int startIndex, bool ignoreWordBoundary, bool caseSensitive) { return StringFunctions.IndexOfWord(text, word, startIndex, ignoreWordBoundary, caseSensitive); }
    internal static string GetBracketContents(string text, int openingIndex, BracketType bracket) { return StringFunctions.GetBracketContents(text, openingIndex, bracket); }
    /// <summary>
    /// The out values come from StringFunctions.SplitMemberAccess in the same order: member name,
    /// then qualifier, then whether the expression was a member access.
    /// </summary>
    internal static void GetNameBeforeAfter(string expression, out string memberName, out string qualifier, out bool isMemberAccess) { StringFunctions.SplitMemberAccess(expression, out memberName, out qualifier, out isMemberAccess); }
    internal static string GetNextName(string text) { return StringFunctions.GetLeadingQualifiedIdentifier(text); }
    internal static string[] SplitOnChar(string text, char separator) { return StringFunctions.SplitOutsideGroups(text, separator); }
    /// <summary>
    /// Unlike the other members of this class, CountChar goes to StringHelper.CountOccurrences
    /// rather than to StringFunctions.
    /// </summary>
    internal static int CountChar(string text, char character, bool includeLiterals) { return StringHelper.CountOccurrences(text, character, includeLiterals); }
}
