/// <summary>
/// The name the formatting pass uses for the user's custom string replacements that run after the
/// conversion: Restore on each line and its trailing comment, RestoreAll on the whole text for the
/// replacements that span lines. Each member calls the existing one.
/// </summary>
internal static partial class CommentRestorer
{
    internal static void Restore(ref string line, ref string comment) { Replacements.PerformSimpleReplacements(ref line, ref comment); }
    internal static void RestoreAll(ref string text) { Replacements.PerformPostConversionSimpleReplacements(ref text); }
}
