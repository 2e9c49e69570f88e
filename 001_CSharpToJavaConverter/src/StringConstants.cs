/// <summary>
/// The name some callers use for members of StringFunctions; each member calls the existing one.
/// </summary>
internal static class StringConstants
{
    internal static string NewLine { get { return StringFunctions.NewLine; } }
}
