/// <summary>
/// Holds one member's content, owner and parse state with its leading, trailing and signature text
/// and its marked, done and content flags. The two-argument constructor starts in
/// HeaderParseState.HeaderState, while the three-argument one takes the state as given. Copy
/// returns a new instance with every field assigned from this one.
/// </summary>
internal class PendingMember
{
	internal _g1667 Owner;
	internal HeaderParseState State;
	internal bool IsMarked;
	internal bool IsDone = false;

	internal string LeadingText = "";
	internal string TrailingText = "";
	internal string Signature = "";

	internal string Content;
	internal bool HasContent;

	internal PendingMember(_g1667 owner, string content)
	{
		Owner = owner;
		State = HeaderParseState.HeaderState;
		Content = content;
	}
	internal PendingMember(_g1667 owner, HeaderParseState state, string content)
	{
		Owner = owner;
		State = state;
		Content = content;
	}
	private PendingMember()
	{
	}

	internal PendingMember Copy
	{
		get
		{
			PendingMember copy = new PendingMember();
			copy.Owner = this.Owner;
			copy.State = this.State;
			copy.LeadingText = this.LeadingText;
			copy.IsMarked = this.IsMarked;
			copy.TrailingText = this.TrailingText;
			copy.Signature = this.Signature;
			copy.IsDone = this.IsDone;
			copy.Content = this.Content;
			copy.HasContent = this.HasContent;
			return copy;
		}
	}
}
