using System.Collections.Generic;

/// <summary>
/// The _g524 build's name of block helpers of LocalExtensions; each member calls the existing ones:
/// _g332 the line of the brace that closes the block a line lies in.
/// </summary>
internal static class _g322
{
	internal static int _g332(List<string> lines, int lineIndex)
	{
		int openBraceLine = LocalExtensions.FindOpeningBraceLine(lines, lineIndex);
		return openBraceLine == -1 ? -1 : LocalExtensions.FindBlockEnd(lines, openBraceLine);
	}
}
