/// <summary>
/// The last line the block helpers (Program.3.cs) joined, kept for the checks that follow.
/// </summary>
internal static partial class ConversionForm
{
    internal static string previousLine = "";
}
