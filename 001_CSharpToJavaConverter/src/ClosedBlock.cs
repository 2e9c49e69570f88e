using System.Text;

/// <summary>
/// A block taken off the block stack when its closing brace is reached, with what is still to be
/// written for it.
/// </summary>
internal class ClosedBlock
{
	internal BlockType BlockType;
	internal string BlockName = "";
	internal string Header = "";
	internal int StartLine;
	internal string ClosingCode = "";
	internal bool IsMatched;
	internal string Indent = "";
	internal bool BraceAdded;

	/// <summary>
	/// Writes the code that goes before the block's closing brace, such as the disposal at the end
	/// of a converted using block.
	/// </summary>
	internal void AppendClosing(StringBuilder output)
	{
		output.Append(ClosingCode);
	}

	// Other names the callers use for the members above.
	internal ref BlockType Type => ref BlockType;
	internal ref string Name => ref BlockName;
	internal void WriteTo(StringBuilder output) => AppendClosing(output);
	internal ref string z_a1056 => ref ClosingCode;
	internal ref bool z_a1057 => ref IsMatched;
	internal ref string z_a1058 => ref Indent;
	internal ref bool z_a1059 => ref BraceAdded;
	internal void z_a1060(StringBuilder output) => AppendClosing(output);
}
