/// <summary>
/// The name some callers use for members of StringFunctions and StringUtility; each member calls the existing one.
/// </summary>
internal static class CharacterChecks
{
    internal static bool isMemberNameStart(string text, int index) { return StringFunctions.IsPrecededByMemberAccess(text, index); }
    internal static bool isIdentifierChar(char ch) { return StringUtility.IsIdentifierPartCharacter(ch); }
}
