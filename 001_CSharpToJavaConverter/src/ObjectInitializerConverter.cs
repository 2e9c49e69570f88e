using System.Collections.Generic;
using System.Text;

/// <summary>
/// The main pass's steps for object initializers ("new T(args) { A = 1, B = 2 }"), which Java does
/// not have. ConvertInitializer brings an initializer whose braces open at the end of a statement
/// and run over the following lines onto the statement's line, so that the statement conversion
/// (StatementConverter.ConvertBody) sees it whole. TryWrite writes a statement that still holds an
/// initializer as DeclarationConverter.ConvertObjectInitializer rewrites it: the object is built in
/// a temporary variable, one statement per member, ahead of the statement that uses it.
/// </summary>
internal static class ObjectInitializerConverter
{
	private static readonly string[] ControlKeywords = { "if", "else", "while", "for", "foreach", "do", "switch", "using", "lock", "fixed", "catch" };

	internal static void ConvertInitializer(ref string line, List<string> lines, int lineIndex, ConversionState state)
	{
		if (!state.InMethodBody || !EndsWithCreation(line.TrimEnd().TrimEnd('{').TrimEnd()))
		{
			return;
		}
		int nextIndex = lineIndex + 1;
		if (!line.TrimEnd().EndsWith("{"))
		{
			// The opening brace stands alone on the next line.
			if (nextIndex >= lines.Count || lines[nextIndex].Trim() != "{")
			{
				return;
			}
		}
		// The following lines are moved onto this line until its braces are balanced.
		while (nextIndex < lines.Count && StringFunctions.CountOccurrences(line, "{", false) > StringFunctions.CountOccurrences(line, "}", false))
		{
			line = line.TrimEnd() + " " + lines[nextIndex].Trim();
			lines.RemoveAt(nextIndex);
		}
	}

	internal static bool TryWrite(ref string line, StringBuilder output, ConversionState state)
	{
		// Statements can be written ahead of the line only inside a method body.
		if (!state.InMethodBody)
		{
			return false;
		}
		int length = output.Length;
		DeclarationConverter.ConvertObjectInitializer(ref line, output);
		if (output.Length == length)
		{
			return false;
		}
		output.Append(ConvertCSharpAndJavaCommon.Newline + line);
		return true;
	}

	/// <summary>
	/// Whether the statement ends in an object creation ("new T" or "new T(args)") that an
	/// initializer can follow: not an array creation, and not the header of a control statement.
	/// </summary>
	private static bool EndsWithCreation(string statement)
	{
		string trimmed = statement.Trim();
		foreach (string keyword in ControlKeywords)
		{
			if (StringFunctions.IndexOfWord(trimmed, keyword, 0) == 0)
			{
				return false;
			}
		}
		int newIndex = -1;
		int lastNew = -1;
		while ((newIndex = StringFunctions.IndexOfWord(trimmed, "new", newIndex + 1)) > -1)
		{
			lastNew = newIndex;
		}
		if (lastNew == -1)
		{
			return false;
		}
		string creation = trimmed.Substring(lastNew + "new".Length).Trim();
		return creation.Length > 0 && creation.IndexOfAny(new char[] { ';', '[', '{', '}' }) == -1 && StringFunctions.CountOccurrences(trimmed, "(", false) == StringFunctions.CountOccurrences(trimmed, ")", false);
	}
}
