/// <summary>
/// The name the formatting pass uses for the step on comment lines, which restores the lines that
/// were copied without conversion (_g336); it calls the existing one.
/// </summary>
internal static partial class DocCommentConverter
{
    internal static void Convert(ref string line, ref string comment) { _g336._g399(ref line, ref comment); }
}
