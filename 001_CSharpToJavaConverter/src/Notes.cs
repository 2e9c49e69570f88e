/// <summary>
/// The conversion notes under the name TargetLanguage (z_a989.cs) uses: Add queues a comment and
/// Commit adds the original line it belongs to.
/// </summary>
internal static class Notes
{
	internal static void Add(CommentKind kind, string text) => ConversionComments.AddComment(kind, text);
	internal static void Commit() => ConversionComments.AddOriginalLine();
}
