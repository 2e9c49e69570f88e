/// <summary>
/// Type name clean-up for the Java output, under the name HelperMethods uses.
/// </summary>
internal static class TypeNameConverter
{
	/// <summary>
	/// Removes the "global" alias qualifier however it is spaced, so "global :: System.String" and
	/// "global::  System.String" both become "System.String". Text in string and char literals, and
	/// a "global" that is not followed by "::", are kept.
	/// </summary>
	internal static void RemoveGlobalQualifiers(ref string line)
	{
		int index = CodeStringHelper.IndexOfWord(line, "global", 0, false, true);
		while (index > -1)
		{
			int position = index + "global".Length;
			while (position < line.Length && char.IsWhiteSpace(line[position]))
				position++;
			if (position + 1 < line.Length && line[position] == ':' && line[position + 1] == ':')
			{
				position += 2;
				while (position < line.Length && char.IsWhiteSpace(line[position]))
					position++;
				line = line.Remove(index, position - index);
			}
			else
				index++;
			index = CodeStringHelper.IndexOfWord(line, "global", index, false, true);
		}
	}
}
