/*
 * Forwards each call, with the same arguments in the same order, to StringFunctions or
 * CSharpToJavaConverter.ParsingHelper, and keeps no state. Several members are names for one call:
 * SplitTrailingComment, ExtractComment and RemoveTrailingComment all call
 * ParsingHelper.SplitTrailingComment, and GetIndentation and GetIndent both call
 * GetLeadingWhitespace.
 */
using System.Collections.Generic;

/// <summary>
/// The name some callers use for members of StringFunctions and CSharpToJavaConverter.ParsingHelper; each member calls the existing one.
/// </summary>
internal static partial class LineHelper
{
    internal static string CommentOut(string line) { return CSharpToJavaConverter.ParsingHelper.ToComment(line); }
    internal static void SplitTrailingComment(ref string line, out string comment) { CSharpToJavaConverter.ParsingHelper.SplitTrailingComment(ref line, out comment); }
    /// <summary>
    /// This two-argument overload calls ParsingHelper.GetNextCodeLine. The four-argument
    /// NextCodeLine in LineHelper.MainPass.cs calls ConversionUtilities.FindNextNonDirectiveLine
    /// instead, so the number of arguments chooses which search runs.
    /// </summary>
    internal static int NextCodeLine(List<string> lines, int startIndex) { return CSharpToJavaConverter.ParsingHelper.GetNextCodeLine(lines, startIndex); }
    internal static string GetIndentation(string text) { return StringFunctions.GetLeadingWhitespace(text); }
    internal static void ExtractComment(ref string line, out string comment) { CSharpToJavaConverter.ParsingHelper.SplitTrailingComment(ref line, out comment); }
    /// <summary>
    /// This calls IndexOfWord, not the IndexOfUnqualifiedWord that IndexOfKeyword uses, so the two
    /// may return different results for the same arguments.
    /// </summary>
    internal static int IndexOfCode(string text, string word, int startIndex, bool ignoreWordBoundary, bool caseSensitive) { return StringFunctions.IndexOfWord(text, word, startIndex, ignoreWordBoundary, caseSensitive); }
    /// <summary>
    /// Despite its name, this makes the same ReplaceAt call as LineEditor.ReplaceRange, passing
    /// replacement on.
    /// </summary>
    internal static void RemoveCharactersFromString(ref string text, int index, int length, string replacement) { StringFunctions.ReplaceAt(ref text, index, length, replacement); }
    internal static void ReplaceExpression(ref string text, string oldWord, string newWord, bool replaceAll, bool ignoreWordBoundary, bool caseSensitive) { StringFunctions.ReplaceWord(ref text, oldWord, newWord, replaceAll, ignoreWordBoundary, caseSensitive); }
    /// <summary>
    /// It is declared const, which compiles only because StringFunctions.Tab is itself a
    /// compile-time constant.
    /// </summary>
    internal const string Tab = StringFunctions.Tab;
    /// <summary>
    /// The rewritten header comes back through the ref line, while lines and lineIndex are passed
    /// on as they are.
    /// </summary>
    internal static void ConvertForHeader(ref string line, List<string> lines, int lineIndex) { CSharpToJavaConverter.ParsingHelper.ConvertEnumeratorForLoop(ref line, lines, lineIndex); }
    internal static void ConvertWhileHeader(ref string line, List<string> lines, int lineIndex) { CSharpToJavaConverter.ParsingHelper.ConvertEnumeratorWhileLoop(ref line, lines, lineIndex); }
    /// <summary>
    /// The five search arguments pass straight through, and the line found comes back through
    /// foundIndex.
    /// </summary>
    internal static bool FindLineStartingWith(List<string> lines, string searchText, int startIndex, int maxLines, bool matchExact, bool matchStart, out int foundIndex) { return CSharpToJavaConverter.ParsingHelper.FindLineContaining(lines, searchText, startIndex, maxLines, matchExact, matchStart, out foundIndex); }
    internal static string GetIndent(string text) { return StringFunctions.GetLeadingWhitespace(text); }
    internal static char GetPreviousNonSpaceChar(string text, int startIndex) { return StringFunctions.PreviousNonWhitespaceChar(text, startIndex); }
    internal static int IndexOfKeyword(string text, string word, int startIndex, bool ignoreWordBoundary, bool caseSensitive) { return StringFunctions.IndexOfUnqualifiedWord(text, word, startIndex, ignoreWordBoundary, caseSensitive); }
    /// <summary>
    /// This is a property rather than a const, so it reads StringFunctions.NewLine on each access.
    /// </summary>
    internal static string NewLine { get { return StringFunctions.NewLine; } }
    internal static void NormalizeSpacing(ref string text) { StringFunctions.RemoveExtraSpaces(ref text); }
    internal static int PreviousCodeLine(List<string> lines, int startIndex) { return CSharpToJavaConverter.ParsingHelper.GetPreviousCodeLine(lines, startIndex); }
    internal static void RemoveTrailingComment(ref string line, out string comment) { CSharpToJavaConverter.ParsingHelper.SplitTrailingComment(ref line, out comment); }
    /// <summary>
    /// This calls ReplaceUnqualifiedWord, whereas ReplaceExpression calls ReplaceWord with the same
    /// arguments.
    /// </summary>
    internal static void ReplaceKeyword(ref string text, string oldWord, string newWord, bool replaceAll, bool ignoreWordBoundary, bool caseSensitive) { StringFunctions.ReplaceUnqualifiedWord(ref text, oldWord, newWord, replaceAll, ignoreWordBoundary, caseSensitive); }
}
