/// <summary>
/// Other names of the string helpers that callers use on this class; each member calls the
/// fullest existing one.
/// </summary>
static partial class CodeSearch
{
	/// <summary>
	/// Searches for a single character through Utilities.IndexOfOutside and passes the boundary
	/// flag on. The six-argument FindToken below searches for a word instead, so the overload the
	/// compiler picks from the argument types decides which helper runs.
	/// </summary>
	internal static int FindToken(string text, char find, int start, bool ignoreBoundary) { return Utilities.IndexOfOutside(text, find, start, ignoreBoundary); }
	// Method_AST finds member names with it, qualified ones too ("other.Side"), as MemberTracker's
	// IndexOfOutsideStrings does.
	internal static int FindToken(string text, string word, int startIndex, bool ignoreWordBoundary, bool caseSensitive, bool option) { return StringFunctions.IndexOfWord(text, word, startIndex, ignoreWordBoundary, caseSensitive); }
	/// <summary>
	/// Forwards to StringHelper.IndexOfCode, which takes no boundary flag. This is a different
	/// helper from the one the char form of FindToken uses, and from IndexOfChar, which goes to
	/// LorriVik.ExtensionMethods.
	/// </summary>
	internal static int IndexOf(string text, char character, int startIndex) { return StringHelper.IndexOfCode(text, character, startIndex); }
	internal static int IndexOf(string text, string word, int startIndex, bool ignoreWordBoundary, bool caseSensitive) { return StringFunctions.IndexOfWord(text, word, startIndex, ignoreWordBoundary, caseSensitive); }
	internal static string GetIndentation(string text) { return StringFunctions.GetLeadingWhitespace(text); }
	/// <summary>
	/// Calls IndexOfUnqualifiedWord. IndexOf with the same five arguments, FindText and
	/// IndexOfWholeWord call IndexOfWord instead, so swapping one of these names for another
	/// changes which search runs.
	/// </summary>
	internal static int IndexOfText(string text, string word, int startIndex, bool ignoreWordBoundary, bool caseSensitive) { return StringFunctions.IndexOfUnqualifiedWord(text, word, startIndex, ignoreWordBoundary, caseSensitive); }
	/// <summary>
	/// The text is passed by ref, so the caller's variable holds the edited string afterwards;
	/// ReplaceAt below makes the same call.
	/// </summary>
	internal static void ReplaceRange(ref string text, int index, int length, string replacement) { StringFunctions.ReplaceAt(ref text, index, length, replacement); }
	/// <summary>
	/// SplitTopLevel and Split both call SplitOutsideGroups with the separator as given.
	/// </summary>
	internal static string[] SplitTopLevel(string text, char separator) { return StringFunctions.SplitOutsideGroups(text, separator); }
	internal static bool StartsWithToken(string text, string word, bool ignoreWordBoundary, bool caseSensitive) { return StringFunctions.StartsWithWord(text, word, ignoreWordBoundary, caseSensitive); }
	internal static int FindText(string text, string word, int startIndex, bool ignoreWordBoundary, bool caseSensitive, bool option) { return StringFunctions.IndexOfWord(text, word, startIndex, ignoreWordBoundary, caseSensitive); }
	internal static int IndexOfWholeWord(string text, string word, int startIndex, bool ignoreWordBoundary, bool caseSensitive) { return StringFunctions.IndexOfWord(text, word, startIndex, ignoreWordBoundary, caseSensitive); }
	internal static void ReplaceAt(ref string text, int index, int length, string replacement) { StringFunctions.ReplaceAt(ref text, index, length, replacement); }
	internal static bool EndsWithToken(string text, string word, bool ignoreWordBoundary, bool caseSensitive) { return StringFunctions.EndsWithWord(text, word, ignoreWordBoundary, caseSensitive); }
	internal static string NewLine { get { return StringFunctions.NewLine; } }
	/// <summary>
	/// Goes to ReplaceWord with every flag unchanged, the same call ReplaceToken makes; the result
	/// comes back through the ref argument.
	/// </summary>
	internal static void ReplaceAll(ref string text, string oldWord, string newWord, bool replaceAll, bool ignoreWordBoundary, bool caseSensitive) { StringFunctions.ReplaceWord(ref text, oldWord, newWord, replaceAll, ignoreWordBoundary, caseSensitive); }
	internal static string[] Split(string text, char separator) { return StringFunctions.SplitOutsideGroups(text, separator); }
	internal static int IndexOfChar(string inputString, char c, int offset) { return LorriVik.ExtensionMethods.IndexOf(inputString, c, offset); }
	/// <summary>
	/// Despite the name, returns what PreviousNonWhitespaceChar finds from startIndex, not the
	/// character at startIndex itself.
	/// </summary>
	internal static char CharAt(string text, int startIndex) { return StringFunctions.PreviousNonWhitespaceChar(text, startIndex); }
	/// <summary>
	/// Goes to LastIndexOfWord and passes the same flags the forward word searches take, unchanged.
	/// </summary>
	internal static int LastIndexOf(string text, string word, int startIndex, bool ignoreWordBoundary, bool caseSensitive) { return StringFunctions.LastIndexOfWord(text, word, startIndex, ignoreWordBoundary, caseSensitive); }
	internal static void ReplaceToken(ref string text, string oldWord, string newWord, bool replaceAll, bool ignoreWordBoundary, bool caseSensitive) { StringFunctions.ReplaceWord(ref text, oldWord, newWord, replaceAll, ignoreWordBoundary, caseSensitive); }
	internal static bool StartsWithWord(string text, string word, bool ignoreWordBoundary, bool caseSensitive) { return StringFunctions.StartsWithWord(text, word, ignoreWordBoundary, caseSensitive); }
}
