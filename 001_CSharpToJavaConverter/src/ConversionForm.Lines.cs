/// <summary>
/// The last line the block helpers (Program.BlockHelpers.cs) joined, kept for the checks that follow.
/// </summary>
internal static partial class ConversionForm
{
    internal static string previousLine = "";
}
