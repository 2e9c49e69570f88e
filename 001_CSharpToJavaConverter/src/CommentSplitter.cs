/// <summary>
/// The name some callers use for members of CSharpToJavaConverter.ParsingHelper; each member calls the existing one.
/// </summary>
internal static class CommentSplitter
{
    internal static void SplitTrailingComment(ref string line, out string comment) { CSharpToJavaConverter.ParsingHelper.SplitTrailingComment(ref line, out comment); }
}
