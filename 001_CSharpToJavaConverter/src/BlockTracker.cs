/// <summary>
/// Follows the brace depth over a run of lines, to find where a block or a statement ends.
/// </summary>
internal class BlockTracker
{
	internal int Depth;

	internal BlockTracker()
	{
	}

	/// <summary>
	/// Starts at the given depth, as when the first line is already inside a block.
	/// </summary>
	internal BlockTracker(int depth)
	{
		Depth = depth;
	}

	/// <summary>
	/// Counts the braces of the line that are outside string and char literals. Returns true when
	/// the line has one; blockClosed is set when a closing brace brings the depth back to zero.
	/// </summary>
	internal bool CheckLine(string line, out bool blockClosed)
	{
		blockClosed = false;
		bool hasBrace = false;
		for (int index = 0; index < line.Length; index++)
		{
			if ((line[index] == '{' || line[index] == '}') && !StringFunctions.IsInLiteral(line, index))
			{
				hasBrace = true;
				if (line[index] == '{')
				{
					Depth++;
				}
				else
				{
					Depth--;
					if (Depth == 0)
					{
						blockClosed = true;
					}
				}
			}
		}
		return hasBrace;
	}

	// Other names the callers use for the members above.
	internal ref int _g334 => ref Depth;
	internal bool Copyright_LorriVik_g335(string line, out bool blockClosed) => CheckLine(line, out blockClosed);
}
