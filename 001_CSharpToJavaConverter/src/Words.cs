/// <summary>
/// The word tests the rule matcher (CodeRuleMatcher) calls under this name; each member calls the
/// existing one, as the matcher's other version (MemberReferenceFinder) calls them: the preceding
/// and following words are the qualified identifiers before and after a position, and the
/// separator test is true for a letter, as there.
/// </summary>
internal static class Words
{
	internal static bool IsPrecededByPeriod(string text, int index) => StringFunctions.IsPrecededByMemberAccess(text, index);
	internal static string GetLastWord(string text) => StringFunctions.GetTrailingQualifiedIdentifier(text);
	internal static string GetFirstWord(string text) => StringFunctions.GetLeadingQualifiedIdentifier(text);
	internal static string GetMemberName(string text) => StringFunctions.GetLeadingIdentifier(text);
	internal static bool IsSeparator(char ch) => StringUtility.IsLetterOrCSharpPunctuation(ch);
	internal static bool IsWordStartChar(char ch) => StringUtility.IsIdentifierStartCharacter(ch);
	internal static bool IsWord(string text) => ConversionUtilities.IsValidIdentifier(text);
}
