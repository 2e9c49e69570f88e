/// <summary>
/// The code-aware string functions under their _a build name (Utilities order); each member calls the fullest copy.
/// </summary>
internal static class _a987
{
    /// <summary>
    /// Both properties read StringFunctions anew on each access and have no setter.
    /// </summary>
    internal static string _a992 { get { return StringFunctions.NewLine; } }
    internal static string _a993 { get { return StringFunctions.StoredText; } }
    internal static string[] _a994(string text) { return StringFunctions.SplitLines(text); }
    internal static bool _a995(string first, string second) { return StringFunctions.EqualsIgnoreCase(first, second); }
    /// <summary>
    /// The two-argument overloads of _a996 and _a998 call the target's own two-argument overloads,
    /// so any default for the two flags is set in StringFunctions, not here.
    /// </summary>
    internal static bool _a996(string text, string word) { return StringFunctions.StartsWithWord(text, word); }
    internal static bool _a996(string text, string word, bool ignoreWordBoundary, bool caseSensitive) { return StringFunctions.StartsWithWord(text, word, ignoreWordBoundary, caseSensitive); }
    internal static bool _a998(string text, string word) { return StringFunctions.EndsWithWord(text, word); }
    internal static bool _a998(string text, string word, bool ignoreWordBoundary, bool caseSensitive) { return StringFunctions.EndsWithWord(text, word, ignoreWordBoundary, caseSensitive); }
    internal static string _a1000(string text) { return StringFunctions.GetLeadingWhitespace(text); }
    /// <summary>
    /// _a1001 returns a string from GetTrailingNumber, not a parsed number.
    /// </summary>
    internal static string _a1001(string text) { return StringFunctions.GetTrailingNumber(text); }
    internal static bool _a1002(string text) { return StringFunctions.IsCharLiteral(text); }
    internal static bool _a1003(string text) { return StringFunctions.IsCharacterStringLiteral(text); }
    /// <summary>
    /// Unlike its neighbours, _a1004 forwards to Utilities rather than to StringFunctions.
    /// </summary>
    internal static bool _a1004(string text) { return Utilities.IsNullLiteral(text); }
    internal static bool _a1005(string text) { return StringFunctions.IsSimpleStringLiteral(text); }
    internal static string _a1009(string text) { return StringFunctions.CapitalizeWords(text); }
    /// <summary>
    /// Has the same target as Words.IsPrecededByPeriod, so both names give the same answer for the
    /// same text and index.
    /// </summary>
    internal static bool _a1010(string text, int index) { return StringFunctions.IsPrecededByMemberAccess(text, index); }
    internal static bool _a1012(string text, string allowedChars) { return StringFunctions.ContainsCharNotIn(text, allowedChars); }
    internal static string _a1013(string text, string allowedChars) { return StringFunctions.KeepOnlyChars(text, allowedChars); }
    internal static string _a1015(string code, int position, bool allowKeywords) { return StringFunctions.GetPrecedingExpression(code, position, allowKeywords); }
    /// <summary>
    /// _a1016 passes allowGenerics before includeOperators, the order in which the target takes
    /// them.
    /// </summary>
    internal static string _a1016(string code, int position, bool allowGenerics, bool includeOperators) { return StringFunctions.GetFollowingExpression(code, position, allowGenerics, includeOperators); }
    internal static bool _a1023(string text, int index) { return StringFunctions.IsEscaped(text, index); }
    internal static int _a1025(string text) { return StringFunctions.GetTrailingStringLiteralStart(text); }
    /// <summary>
    /// text is passed by ref, so the caller's variable receives the replaced string.
    /// </summary>
    internal static void _a1026(ref string text, int index, int length, string replacement) { StringFunctions.ReplaceAt(ref text, index, length, replacement); }
    /// <summary>
    /// _a1027 and _a1029 each come in four- and six-argument forms, and each form calls the
    /// matching StringFunctions overload: ReplaceWord for _a1027 and ReplaceUnqualifiedWord for
    /// _a1029.
    /// </summary>
    internal static void _a1027(ref string text, string oldWord, string newWord, bool replaceAll) { StringFunctions.ReplaceWord(ref text, oldWord, newWord, replaceAll); }
    internal static void _a1027(ref string text, string oldWord, string newWord, bool replaceAll, bool ignoreWordBoundary, bool caseSensitive) { StringFunctions.ReplaceWord(ref text, oldWord, newWord, replaceAll, ignoreWordBoundary, caseSensitive); }
    internal static void _a1029(ref string text, string oldWord, string newWord, bool replaceAll) { StringFunctions.ReplaceUnqualifiedWord(ref text, oldWord, newWord, replaceAll); }
    internal static void _a1029(ref string text, string oldWord, string newWord, bool replaceAll, bool ignoreWordBoundary, bool caseSensitive) { StringFunctions.ReplaceUnqualifiedWord(ref text, oldWord, newWord, replaceAll, ignoreWordBoundary, caseSensitive); }
    /// <summary>
    /// Has the same target as WordFunctions.SplitOutsideBrackets; _a1037 below calls the variant
    /// whose name also covers angle brackets.
    /// </summary>
    internal static string[] _a1036(string text, char separator) { return StringFunctions.SplitOutsideGroups(text, separator); }
    internal static string[] _a1037(string text, char separator) { return StringFunctions.SplitOutsideGroupsAndAngles(text, separator); }
    /// <summary>
    /// Forwards to Utilities.LastIndexOfOutside, the counterpart of the char overload of _a1039 two
    /// lines down.
    /// </summary>
    internal static int _a1038(string text, char find, int start, bool ignoreBoundary) { return Utilities.LastIndexOfOutside(text, find, start, ignoreBoundary); }
    /// <summary>
    /// The three _a1039 overloads reach two classes: a string word goes to
    /// StringFunctions.IndexOfWord and a char goes to Utilities.IndexOfOutside. A call such as
    /// _a1039(text, "(", 0, false) matches no overload and fails to compile; writing '(' instead
    /// selects IndexOfOutside.
    /// </summary>
    internal static int _a1039(string text, string word, int startIndex) { return StringFunctions.IndexOfWord(text, word, startIndex); }
    internal static int _a1039(string text, char find, int start, bool ignoreBoundary) { return Utilities.IndexOfOutside(text, find, start, ignoreBoundary); }
    /// <summary>
    /// Has the same target and arguments as WordFunctions.IndexOfWord.
    /// </summary>
    internal static int _a1039(string text, string word, int startIndex, bool ignoreWordBoundary, bool caseSensitive) { return StringFunctions.IndexOfWord(text, word, startIndex, ignoreWordBoundary, caseSensitive); }
    /// <summary>
    /// _a1041 and _a1051 call the unqualified-word searches; _a1051 has only the five-argument
    /// form.
    /// </summary>
    internal static int _a1041(string text, string word, int startIndex) { return StringFunctions.IndexOfUnqualifiedWord(text, word, startIndex); }
    internal static int _a1041(string text, string word, int startIndex, bool ignoreWordBoundary, bool caseSensitive) { return StringFunctions.IndexOfUnqualifiedWord(text, word, startIndex, ignoreWordBoundary, caseSensitive); }
    /// <summary>
    /// _a1046 takes an index, _a1047 an openingIndex and _a1048 a closingIndex, and each passes its
    /// BracketType unchanged.
    /// </summary>
    internal static int _a1046(string text, int index, BracketType bracket) { return StringFunctions.FindEnclosingOpeningBracket(text, index, bracket); }
    internal static int _a1047(string text, int openingIndex, BracketType bracket) { return StringFunctions.FindClosingBracket(text, openingIndex, bracket); }
    internal static int _a1048(string text, int closingIndex, BracketType bracket) { return StringFunctions.FindOpeningBracket(text, closingIndex, bracket); }
    /// <summary>
    /// RemoveExtraSpaces changes text through ref, and nothing is returned.
    /// </summary>
    internal static void _a1049(ref string text) { StringFunctions.RemoveExtraSpaces(ref text); }
    internal static int _a1051(string text, string word, int startIndex, bool ignoreWordBoundary, bool caseSensitive) { return StringFunctions.LastIndexOfUnqualifiedWord(text, word, startIndex, ignoreWordBoundary, caseSensitive); }
    internal static bool _a1056(string text, int index) { return StringFunctions.IsInStringLiteral(text, index); }
    internal static int _a1059(string text, int index) { return StringFunctions.FindCharLiteralEnd(text, index); }
    internal static int _a1060(string text, int index) { return StringFunctions.FindStringLiteralEnd(text, index); }
    internal static bool _a1061(string text, int index, BracketType bracket) { return StringFunctions.IsInsideBrackets(text, index, bracket); }
    internal static int _a1063(string text, BracketType bracket) { return StringFunctions.CountBracketGroups(text, bracket); }
    /// <summary>
    /// Has the same target as WordFunctions.NextNonBlankChar; _a1068 below calls the
    /// PreviousNonWhitespaceChar counterpart.
    /// </summary>
    internal static char _a1067(string text, int startIndex) { return StringFunctions.NextNonWhitespaceChar(text, startIndex); }
    internal static char _a1068(string text, int startIndex) { return StringFunctions.PreviousNonWhitespaceChar(text, startIndex); }
    /// <summary>
    /// _a1071, _a1072 and _a1076 call the same methods as Words.GetMemberName, Words.GetFirstWord
    /// and Words.GetLastWord, so those names and these give identical results; _a1075 has no Words
    /// counterpart.
    /// </summary>
    internal static string _a1071(string text) { return StringFunctions.GetLeadingIdentifier(text); }
    internal static string _a1072(string text) { return StringFunctions.GetLeadingQualifiedIdentifier(text); }
    internal static string _a1075(string text) { return StringFunctions.GetTrailingIdentifier(text); }
    internal static string _a1076(string text) { return StringFunctions.GetTrailingQualifiedIdentifier(text); }
    /// <summary>
    /// The type of the third argument picks the _a1078 overload: a BracketType calls
    /// StringFunctions.GetBracketContents and an int calls StringExtensions.SubstringInBetween. So
    /// _a1078(s, 3, 9) reaches SubstringInBetween with indexes 3 and 9.
    /// </summary>
    internal static string _a1078(string text, int openingIndex, BracketType bracket) { return StringFunctions.GetBracketContents(text, openingIndex, bracket); }
    internal static string _a1078(string text, int openIndex, int closeIndex) { return StringExtensions.SubstringInBetween(text, openIndex, closeIndex); }
    /// <summary>
    /// The count comes first and the text second, unlike the other methods here, which take the
    /// text first.
    /// </summary>
    internal static string _a1081(int count, string text) { return StringFunctions.Repeat(count, text); }
    internal static int _a1083(string text, int openingIndex) { return StringFunctions.FindGenericClosing(text, openingIndex); }
    /// <summary>
    /// _a1085 and _a1086 take an opening and a closing index respectively and call the chain
    /// searches with the BracketType unchanged.
    /// </summary>
    internal static int _a1085(string text, int openingIndex, BracketType bracket) { return StringFunctions.FindLastClosingBracketInChain(text, openingIndex, bracket); }
    internal static int _a1086(string text, int closingIndex, BracketType bracket) { return StringFunctions.FindFirstOpeningBracketInChain(text, closingIndex, bracket); }
    /// <summary>
    /// All three results come back through out parameters, and the expression itself is not
    /// changed.
    /// </summary>
    internal static void _a1087(string expression, out string memberName, out string qualifier, out bool isMemberAccess) { StringFunctions.SplitMemberAccess(expression, out memberName, out qualifier, out isMemberAccess); }
}
