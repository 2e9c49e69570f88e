using Java_Target;

/// <summary>
/// The name the final pass uses for the masking of casts to unsigned types; it calls the existing one.
/// </summary>
internal static partial class CastConverter
{
    internal static void Convert(ref string line) { TargetSnippets.MaskUnsignedCasts(ref line); }
}
