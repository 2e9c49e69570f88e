/// <summary>
/// The code-aware string functions under their z_a build name; each member calls StringFunctions.
/// </summary>
internal static class z_a649
{
    /// <summary>
    /// Each member forwards to the StringFunctions member of the matching name, arguments in the
    /// same order, returning its result with nothing cached or checked here. Overloads share one
    /// number: the shorter form calls the short overload and the form with ignoreWordBoundary and
    /// caseSensitive calls the long one.
    /// </summary>
    internal static string z_a654 { get { return StringFunctions.NewLine; } }
    /// <summary>
    /// Both accessors go straight to StringFunctions.StoredText, so a value set through this
    /// property is the one every other reader of StoredText sees, and the reverse.
    /// </summary>
    internal static string z_a655 { get { return StringFunctions.StoredText; } set { StringFunctions.StoredText = value; } }
    /// <summary>
    /// Returns the array SplitLines produces; this wrapper neither trims nor filters it.
    /// </summary>
    internal static string[] z_a657(string text) { return StringFunctions.SplitLines(text); }
    internal static bool z_a658(string first, string second) { return StringFunctions.EqualsIgnoreCase(first, second); }
    internal static bool z_a659(string text, string word) { return StringFunctions.StartsWithWord(text, word); }
    /// <summary>
    /// The long overload passes both flags in the same order, ignoreWordBoundary before
    /// caseSensitive; since both are bool, swapping them at a call site would still compile.
    /// </summary>
    internal static bool z_a659(string text, string word, bool ignoreWordBoundary, bool caseSensitive) { return StringFunctions.StartsWithWord(text, word, ignoreWordBoundary, caseSensitive); }
    internal static bool z_a661(string text, string word) { return StringFunctions.EndsWithWord(text, word); }
    internal static bool z_a661(string text, string word, bool ignoreWordBoundary, bool caseSensitive) { return StringFunctions.EndsWithWord(text, word, ignoreWordBoundary, caseSensitive); }
    internal static string z_a663(string text) { return StringFunctions.GetLeadingWhitespace(text); }
    internal static bool z_a666(string text) { return StringFunctions.IsCharacterStringLiteral(text); }
    internal static bool z_a668(string text) { return StringFunctions.IsSimpleStringLiteral(text); }
    internal static string z_a672(string text) { return StringFunctions.CapitalizeWords(text); }
    internal static bool z_a673(string text, int index) { return StringFunctions.IsPrecededByMemberAccess(text, index); }
    internal static bool z_a675(string text, string allowedChars) { return StringFunctions.ContainsCharNotIn(text, allowedChars); }
    internal static string z_a678(string code, int position, bool allowKeywords) { return StringFunctions.GetPrecedingExpression(code, position, allowKeywords); }
    internal static string z_a679(string code, int position, bool allowGenerics, bool includeOperators) { return StringFunctions.GetFollowingExpression(code, position, allowGenerics, includeOperators); }
    internal static string z_a685(string text) { return StringFunctions.GetLeadingStringLiteral(text); }
    internal static int z_a688(string text) { return StringFunctions.GetTrailingStringLiteralStart(text); }
    /// <summary>
    /// text is ref, so the replaced string is stored back into the caller's variable; index and
    /// length are copies.
    /// </summary>
    internal static void z_a689(ref string text, int index, int length, string replacement) { StringFunctions.ReplaceAt(ref text, index, length, replacement); }
    internal static void z_a690(ref string text, string oldWord, string newWord, bool replaceAll) { StringFunctions.ReplaceWord(ref text, oldWord, newWord, replaceAll); }
    /// <summary>
    /// Same split as z_a659: the four-argument form calls the short ReplaceWord, the six-argument
    /// form passes both matching flags through.
    /// </summary>
    internal static void z_a690(ref string text, string oldWord, string newWord, bool replaceAll, bool ignoreWordBoundary, bool caseSensitive) { StringFunctions.ReplaceWord(ref text, oldWord, newWord, replaceAll, ignoreWordBoundary, caseSensitive); }
    internal static void z_a692(ref string text, string oldWord, string newWord, bool replaceAll) { StringFunctions.ReplaceUnqualifiedWord(ref text, oldWord, newWord, replaceAll); }
    internal static void z_a692(ref string text, string oldWord, string newWord, bool replaceAll, bool ignoreWordBoundary, bool caseSensitive) { StringFunctions.ReplaceUnqualifiedWord(ref text, oldWord, newWord, replaceAll, ignoreWordBoundary, caseSensitive); }
    /// <summary>
    /// z_a699 and z_a700 share a signature and differ only in the method they reach, the second
    /// calling SplitOutsideGroupsAndAngles.
    /// </summary>
    internal static string[] z_a699(string text, char separator) { return StringFunctions.SplitOutsideGroups(text, separator); }
    internal static string[] z_a700(string text, char separator) { return StringFunctions.SplitOutsideGroupsAndAngles(text, separator); }
    internal static int z_a701(string text, string word, int startIndex) { return StringFunctions.IndexOfWord(text, word, startIndex); }
    internal static int z_a701(string text, string word, int startIndex, bool ignoreWordBoundary, bool caseSensitive) { return StringFunctions.IndexOfWord(text, word, startIndex, ignoreWordBoundary, caseSensitive); }
    internal static int z_a702(string text, string word, int startIndex) { return StringFunctions.IndexOfUnqualifiedWord(text, word, startIndex); }
    internal static int z_a702(string text, string word, int startIndex, bool ignoreWordBoundary, bool caseSensitive) { return StringFunctions.IndexOfUnqualifiedWord(text, word, startIndex, ignoreWordBoundary, caseSensitive); }
    /// <summary>
    /// z_a709 takes any index, z_a710 an opening index and z_a711 a closing index, each with the
    /// BracketType forwarded unchanged; all three return the helper's int as is.
    /// </summary>
    internal static int z_a709(string text, int index, BracketType bracket) { return StringFunctions.FindEnclosingOpeningBracket(text, index, bracket); }
    internal static int z_a710(string text, int openingIndex, BracketType bracket) { return StringFunctions.FindClosingBracket(text, openingIndex, bracket); }
    internal static int z_a711(string text, int closingIndex, BracketType bracket) { return StringFunctions.FindOpeningBracket(text, closingIndex, bracket); }
    internal static void z_a712(ref string text) { StringFunctions.RemoveExtraSpaces(ref text); }
    /// <summary>
    /// Only the short form of LastIndexOfWord is reachable under this number.
    /// </summary>
    internal static int z_a714(string text, string word, int startIndex) { return StringFunctions.LastIndexOfWord(text, word, startIndex); }
    /// <summary>
    /// This is not the long overload of z_a714: it reaches LastIndexOfUnqualifiedWord, so the
    /// flagged backward search is the unqualified one.
    /// </summary>
    internal static int z_a715(string text, string word, int startIndex, bool ignoreWordBoundary, bool caseSensitive) { return StringFunctions.LastIndexOfUnqualifiedWord(text, word, startIndex, ignoreWordBoundary, caseSensitive); }
    internal static bool z_a721(string text, int index) { return StringFunctions.IsInStringLiteral(text, index); }
    internal static bool z_a723(string text, int index) { return StringFunctions.IsInEscapedStringLiteral(text, index); }
    internal static int z_a724(string text, int index) { return StringFunctions.FindCharLiteralEnd(text, index); }
    internal static int z_a725(string text, int index) { return StringFunctions.FindStringLiteralEnd(text, index); }
    internal static bool z_a726(string text, int index, BracketType bracket) { return StringFunctions.IsInsideBrackets(text, index, bracket); }
    internal static int z_a728(string text, BracketType bracket) { return StringFunctions.CountBracketGroups(text, bracket); }
    /// <summary>
    /// Returns the char directly; whatever value means nothing was found is the helper's own.
    /// </summary>
    internal static char z_a731(string text, int startIndex) { return StringFunctions.NextNonWhitespaceChar(text, startIndex); }
    internal static char z_a732(string text, int startIndex) { return StringFunctions.PreviousNonWhitespaceChar(text, startIndex); }
    internal static string z_a735(string text) { return StringFunctions.GetLeadingIdentifier(text); }
    internal static string z_a736(string text) { return StringFunctions.GetLeadingQualifiedIdentifier(text); }
    internal static string z_a739(string text) { return StringFunctions.GetTrailingIdentifier(text); }
    internal static string z_a740(string text) { return StringFunctions.GetTrailingQualifiedIdentifier(text); }
    /// <summary>
    /// The opening index and bracket kind pass as given; the wrapper does not check that a bracket
    /// sits at openingIndex.
    /// </summary>
    internal static string z_a742(string text, int openingIndex, BracketType bracket) { return StringFunctions.GetBracketContents(text, openingIndex, bracket); }
    internal static bool z_a743(string text, string word, int index) { return StringFunctions.IsWholeWord(text, word, index); }
    /// <summary>
    /// count comes first and text second, the same order Repeat takes.
    /// </summary>
    internal static string z_a744(int count, string text) { return StringFunctions.Repeat(count, text); }
    /// <summary>
    /// Unlike the bracket functions around it, this takes no BracketType.
    /// </summary>
    internal static int z_a746(string text, int openingIndex) { return StringFunctions.FindGenericClosing(text, openingIndex); }
    /// <summary>
    /// z_a748 and z_a749 take the same arguments as z_a710 and z_a711 but reach the chain variants,
    /// FindLastClosingBracketInChain and FindFirstOpeningBracketInChain.
    /// </summary>
    internal static int z_a748(string text, int openingIndex, BracketType bracket) { return StringFunctions.FindLastClosingBracketInChain(text, openingIndex, bracket); }
    internal static int z_a749(string text, int closingIndex, BracketType bracket) { return StringFunctions.FindFirstOpeningBracketInChain(text, closingIndex, bracket); }
}
