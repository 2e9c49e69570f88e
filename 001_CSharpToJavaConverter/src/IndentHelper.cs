/// <summary>
/// Other name of the code-aware string, ordinal and bracket helpers; each member calls the fullest existing one.
/// </summary>
internal static class IndentHelper
{
    internal const string Tab = StringFunctions.Tab;
}
