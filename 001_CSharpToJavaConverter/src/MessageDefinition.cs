/// <summary>
/// The text and kind of a comment the converter can add to converted code, with two flags of the
/// message tables. The shorter forms leave the first flag on and the second off.
/// </summary>
internal partial class MessageDefinition
{
	internal string Text;
	internal CommentKind Kind;
	internal bool FirstFlag;
	internal bool SecondFlag;

	internal MessageDefinition(string text, CommentKind kind, bool firstFlag, bool secondFlag)
	{
		Text = text;
		Kind = kind;
		FirstFlag = firstFlag;
		SecondFlag = secondFlag;
	}

	internal MessageDefinition(string text, CommentKind kind, bool secondFlag) : this(text, kind, true, secondFlag)
	{
	}

	internal MessageDefinition(string text, CommentKind kind) : this(text, kind, true, false)
	{
	}
}
