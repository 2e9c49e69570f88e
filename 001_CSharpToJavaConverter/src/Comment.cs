/*
 * Holds one comment's text and appends it to a builder only when nonempty.
 */
using System.Text;

internal class Comment
{
	internal string Text;
	internal bool IsBlock;
	internal string SourceText;
	internal bool Processed;

	internal void AppendTo(StringBuilder builder)
	{
		if (this.Text.Length > 0)
			builder.Append(this.Text);
	}
}
