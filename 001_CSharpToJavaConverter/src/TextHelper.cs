/// <summary>
/// The name some callers use for members of StringFunctions, LorriVik.ExtensionMethods, StringHelper and ConversionUtilities; each member calls the existing one.
/// </summary>
internal static class TextHelper
{
    /// <summary>
    /// ReplaceQualified, ReplaceToken, ReplaceKeyword and ReplaceFirstKeyword all call
    /// StringFunctions.ReplaceUnqualifiedWord with the same six arguments, so they behave alike.
    /// Only ReplaceWord in this class goes to StringFunctions.ReplaceWord.
    /// </summary>
    internal static void ReplaceQualified(ref string text, string oldWord, string newWord, bool replaceAll, bool ignoreWordBoundary, bool caseSensitive) { StringFunctions.ReplaceUnqualifiedWord(ref text, oldWord, newWord, replaceAll, ignoreWordBoundary, caseSensitive); }
    /// <summary>
    /// text is by ref. index and length pass through unchecked, so any range rule belongs to
    /// StringFunctions.ReplaceAt.
    /// </summary>
    internal static void ReplaceRange(ref string text, int index, int length, string replacement) { StringFunctions.ReplaceAt(ref text, index, length, replacement); }
    /// <summary>
    /// The EndsWith overloads differ by arity. The two-argument ones use LorriVik.ExtensionMethods.
    /// The four-argument one uses StringFunctions.EndsWithWord with its boundary and case flags.
    /// </summary>
    internal static bool EndsWith(string inputString, char c) { return LorriVik.ExtensionMethods.EndsWith(inputString, c); }
    internal static bool EndsWith(string inputString, string text) { return LorriVik.ExtensionMethods.EndsWith(inputString, text); }
    internal static bool EndsWith(string text, string word, bool ignoreWordBoundary, bool caseSensitive) { return StringFunctions.EndsWithWord(text, word, ignoreWordBoundary, caseSensitive); }
    internal static void ReplaceToken(ref string text, string oldWord, string newWord, bool replaceAll, bool ignoreWordBoundary, bool caseSensitive) { StringFunctions.ReplaceUnqualifiedWord(ref text, oldWord, newWord, replaceAll, ignoreWordBoundary, caseSensitive); }
    internal static string[] SplitOutsideBrackets(string text, char separator) { return StringFunctions.SplitOutsideGroups(text, separator); }
    /// <summary>
    /// FindToken, FindQualifiedToken, the five-argument IndexOf and IndexOfKeyword all reach
    /// StringFunctions.IndexOfWord with the same arguments, so they return the same position.
    /// </summary>
    internal static int FindToken(string text, string word, int startIndex, bool ignoreWordBoundary, bool caseSensitive, bool option) { return StringFunctions.IndexOfWord(text, word, startIndex, ignoreWordBoundary, caseSensitive); }
    internal static bool StartsWith(string inputString, string text) { return LorriVik.ExtensionMethods.StartsWith(inputString, text); }
    internal static int FindQualifiedToken(string text, string word, int startIndex, bool ignoreWordBoundary, bool caseSensitive, bool option) { return StringFunctions.IndexOfWord(text, word, startIndex, ignoreWordBoundary, caseSensitive); }
    /// <summary>
    /// This is a getter, so each read fetches StringFunctions.NewLine again.
    /// </summary>
    internal static string NewLine { get { return StringFunctions.NewLine; } }
    /// <summary>
    /// The two- and three-argument IndexOf overloads go to LorriVik.ExtensionMethods, and the
    /// five-argument one goes to StringFunctions.IndexOfWord. Between the three-argument forms, a
    /// char or a string second argument decides.
    /// </summary>
    internal static int IndexOf(string inputString, string substring) { return LorriVik.ExtensionMethods.IndexOf(inputString, substring); }
    internal static int IndexOf(string inputString, char c, int offset) { return LorriVik.ExtensionMethods.IndexOf(inputString, c, offset); }
    internal static int IndexOf(string inputString, string substring, int offset) { return LorriVik.ExtensionMethods.IndexOf(inputString, substring, offset); }
    internal static int IndexOf(string text, string word, int startIndex, bool ignoreWordBoundary, bool caseSensitive) { return StringFunctions.IndexOfWord(text, word, startIndex, ignoreWordBoundary, caseSensitive); }
    /// <summary>
    /// Each access reads StringFunctions.StoredText. GetIndentation below instead returns
    /// StringFunctions.GetLeadingWhitespace of the text it is given.
    /// </summary>
    internal static string Indent { get { return StringFunctions.StoredText; } }
    /// <summary>
    /// Returns ConversionUtilities.UnscrambleText of the text.
    /// </summary>
    internal static string Unscramble(string text) { return ConversionUtilities.UnscrambleText(text); }
    /// <summary>
    /// Returns StringFunctions.ContainsCharNotIn for text against allowedChars.
    /// </summary>
    internal static bool ContainsCharsOtherThan(string text, string allowedChars) { return StringFunctions.ContainsCharNotIn(text, allowedChars); }
    internal static string GetIndentation(string text) { return StringFunctions.GetLeadingWhitespace(text); }
    internal static int IndexOfKeyword(string text, string word, int startIndex, bool ignoreWordBoundary, bool caseSensitive) { return StringFunctions.IndexOfWord(text, word, startIndex, ignoreWordBoundary, caseSensitive); }
    /// <summary>
    /// Without a startIndex the search begins at index 0. With one, the index goes to
    /// StringHelper.IndexOfCode as it is.
    /// </summary>
    internal static int IndexOfOutsideBrackets(string text, char character) { return StringHelper.IndexOfCode(text, character, 0); }
    internal static int IndexOfOutsideBrackets(string text, char character, int startIndex) { return StringHelper.IndexOfCode(text, character, startIndex); }
    internal static void ReplaceKeyword(ref string text, string oldWord, string newWord, bool replaceAll, bool ignoreWordBoundary, bool caseSensitive) { StringFunctions.ReplaceUnqualifiedWord(ref text, oldWord, newWord, replaceAll, ignoreWordBoundary, caseSensitive); }
    /// <summary>
    /// StartsWithChar, EndsWithChar and StartsWithText reach the same LorriVik.ExtensionMethods
    /// overloads as this class's own StartsWith and EndsWith.
    /// </summary>
    internal static bool StartsWithChar(string inputString, char c) { return LorriVik.ExtensionMethods.StartsWith(inputString, c); }
    /// <summary>
    /// The two-argument StartsWithWord calls the two-argument StringFunctions.StartsWithWord and
    /// takes that overload's boundary and case handling. StartsWithKeyword passes both flags
    /// explicitly.
    /// </summary>
    internal static bool StartsWithWord(string text, string word) { return StringFunctions.StartsWithWord(text, word); }
    internal static bool EndsWithChar(string inputString, char c) { return LorriVik.ExtensionMethods.EndsWith(inputString, c); }
    internal static bool StartsWithKeyword(string text, string word, bool ignoreWordBoundary, bool caseSensitive) { return StringFunctions.StartsWithWord(text, word, ignoreWordBoundary, caseSensitive); }
    /// <summary>
    /// Forwards to LorriVik.ExtensionMethods.LastIndexOf with offset unchanged.
    /// </summary>
    internal static int LastIndexOf(string inputString, string substring, int offset) { return LorriVik.ExtensionMethods.LastIndexOf(inputString, substring, offset); }
    internal static char NextNonSpaceChar(string text, int startIndex) { return StringFunctions.NextNonWhitespaceChar(text, startIndex); }
    internal static char PreviousNonSpaceChar(string text, int startIndex) { return StringFunctions.PreviousNonWhitespaceChar(text, startIndex); }
    internal static void ReplaceWord(ref string text, string oldWord, string newWord, bool replaceAll, bool ignoreWordBoundary, bool caseSensitive) { StringFunctions.ReplaceWord(ref text, oldWord, newWord, replaceAll, ignoreWordBoundary, caseSensitive); }
    /// <summary>
    /// Contains returns the int position from LorriVik.ExtensionMethods.IndexOf, not a bool.
    /// </summary>
    internal static int Contains(string inputString, string substring) { return LorriVik.ExtensionMethods.IndexOf(inputString, substring); }
    /// <summary>
    /// Uses the two-argument LorriVik.ExtensionMethods.LastIndexOf, which takes no offset.
    /// </summary>
    internal static int LastIndexOfChar(string inputString, char c) { return LorriVik.ExtensionMethods.LastIndexOf(inputString, c); }
    /// <summary>
    /// PreviousNonWhitespaceChar and PreviousNonSpaceChar both call
    /// StringFunctions.PreviousNonWhitespaceChar, so they return the same char for the same
    /// arguments.
    /// </summary>
    internal static char PreviousNonWhitespaceChar(string text, int startIndex) { return StringFunctions.PreviousNonWhitespaceChar(text, startIndex); }
    internal static void ReplaceFirstKeyword(ref string text, string oldWord, string newWord, bool replaceAll, bool ignoreWordBoundary, bool caseSensitive) { StringFunctions.ReplaceUnqualifiedWord(ref text, oldWord, newWord, replaceAll, ignoreWordBoundary, caseSensitive); }
    /// <summary>
    /// Split and SplitOutsideBrackets both call StringFunctions.SplitOutsideGroups with the
    /// separator unchanged.
    /// </summary>
    internal static string[] Split(string text, char separator) { return StringFunctions.SplitOutsideGroups(text, separator); }
    internal static bool StartsWithText(string inputString, string text) { return LorriVik.ExtensionMethods.StartsWith(inputString, text); }
    /// <summary>
    /// IsConvertibleArgument returns ExpressionTypes.IsStringExpression of the expression.
    /// </summary>
    internal static bool IsConvertibleArgument(string expression) { return ExpressionTypes.IsStringExpression(expression); }
}
