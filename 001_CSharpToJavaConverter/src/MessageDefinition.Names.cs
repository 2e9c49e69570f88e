/// <summary>
/// MessageDefinition under the names the comment table's users give it: the first flag of the
/// message tables is whether the comment is shown by default, the second whether the original line
/// follows it. GetOptionName is the key under which the options dialog stores a comment's choice.
/// </summary>
internal partial class MessageDefinition
{
	internal bool DefaultEnabled { get { return FirstFlag; } }
	internal bool DefaultDisplay { get { return FirstFlag; } }
	internal bool IncludeOriginalLine { get { return SecondFlag; } }
	internal CommentKind Category { get { return Kind; } }

	internal static string GetOptionName(ConversionIssue type)
	{
		return "Comment " + type.ToString();
	}
}
