internal static partial class ConversionSettings
{
    /// <summary>
    /// Clears what an earlier conversion left behind (its note counts and target snippets), as the
    /// project and folder conversions do before they start.
    /// </summary>
    internal static void Reset()
    {
        _g996._g1004();
        Java_Target.TargetSnippets.Reset();
    }
}
