/// <summary>
/// Checks on the syntax around a name.
/// </summary>
internal static class SyntaxChecks
{
    /// <summary>
    /// True when the property name at nameIndex is read as a value. A name passed by ref or out
    /// is not, since a getter call cannot stand there.
    /// </summary>
    internal static bool IsPropertyReference(string code, string propertyName, int nameIndex)
    {
        string before = code.Substring(0, nameIndex).TrimEnd();
        return !(TextSearch.EndsWithText(before, "ref", false, true) || TextSearch.EndsWithText(before, "out", false, true));
    }
}
