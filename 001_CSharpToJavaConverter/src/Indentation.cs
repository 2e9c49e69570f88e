/// <summary>
/// The name some callers use for members of StringHelper; each member calls the existing one.
/// </summary>
internal static class Indentation
{
    internal const string Tab = StringFunctions.Tab;
    internal static string Step { get { return StringHelper.IndentOf(1); } }
    internal static string Unit { get { return StringHelper.IndentOf(1); } }
}
