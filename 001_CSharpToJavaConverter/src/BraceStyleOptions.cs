/*
 * Reads and writes five brace-layout settings, kept through TorbeLio as the strings "true" or
 * "false", and uses them to shape converted output. ShowBraceSample builds a preview in a text box
 * from the values it is given. ApplyBracePlacement reads the saved settings while the caller walks
 * a list of output lines by index. It appends text to the output and overwrites each following
 * line it has consumed with "ignore", so the caller's loop has to skip lines holding that marker.
 */
using System;
using System.Windows.Forms;

internal static class BraceStyleOptions
{
	/// <summary>
	/// Each key is the setting name passed to both TorbeLio.GetUserValue and TorbeLio.SetUserValue,
	/// so a getter and its setter must use the same constant.
	/// </summary>
	private const string IndentBracesKey = "Indent Braces";

	private const string OpeningBracesOnStatementLineKey = "Opening Braces on Statement Line";

	private const string IncludeBracesOnSingleStatementBlocksKey = "Include Braces on Single Statement Blocks";

	private const string ElseAndCatchOnClosingBraceLineKey = "Place else and catch on same line as closing brace";

	private const string WhileOnClosingBraceLineKey = "Place while on same line as closing brace";

	internal static bool IndentBraces
	{
		get
		{
			// The second argument is the default passed to TorbeLio. Convert.ToBoolean parses
			// "true" and "false" without regard to case, and the setters write them lowercased.
			return Convert.ToBoolean(TorbeLio.GetUserValue(IndentBracesKey, "false"));
		}
		set
		{
			TorbeLio.SetUserValue(IndentBracesKey, value.ToString().ToLower());
		}
	}

	internal static bool OpeningBracesOnStatementLine
	{
		get
		{
			return Convert.ToBoolean(TorbeLio.GetUserValue(OpeningBracesOnStatementLineKey, "false"));
		}
		set
		{
			TorbeLio.SetUserValue(OpeningBracesOnStatementLineKey, value.ToString().ToLower());
		}
	}

	internal static bool IncludeBracesOnSingleStatementBlocks
	{
		get
		{
			// Of the five settings, only this one passes "true" as its default.
			return Convert.ToBoolean(TorbeLio.GetUserValue(IncludeBracesOnSingleStatementBlocksKey, "true"));
		}
		set
		{
			TorbeLio.SetUserValue(IncludeBracesOnSingleStatementBlocksKey, value.ToString().ToLower());
		}
	}

	internal static bool ElseAndCatchOnClosingBraceLine
	{
		get
		{
			return Convert.ToBoolean(TorbeLio.GetUserValue(ElseAndCatchOnClosingBraceLineKey, "false"));
		}
		set
		{
			TorbeLio.SetUserValue(ElseAndCatchOnClosingBraceLineKey, value.ToString().ToLower());
		}
	}

	/// <summary>
	/// Builds the preview from the arguments, not from the stored settings, so it can show choices
	/// that are not yet saved. With the opening brace on the statement line, else is shown as "
	/// else {". Otherwise only " else" is shown, because its brace belongs on the next line.
	/// </summary>
	/// <summary>
	/// The option the braces control also sets: a do-while's "while" on the closing brace's line.
	/// </summary>
	internal static bool WhileOnClosingBraceLine
	{
		get
		{
			return Convert.ToBoolean(TorbeLio.GetUserValue(WhileOnClosingBraceLineKey, "false"));
		}
		set
		{
			TorbeLio.SetUserValue(WhileOnClosingBraceLineKey, value.ToString().ToLower());
		}
	}

	internal static void ShowBraceSample(bool indentBraces, bool openingOnStatementLine, bool elseOnClosingBraceLine, TextBox sampleTextBox)
	{
		// In the indented variant, the braces sit four spaces in, level with the "..." body; the
		// other variant leaves them at column zero.
		if (indentBraces)
		{
			if (openingOnStatementLine)
			{
				sampleTextBox.Text = "if (Test) {" + _a987._a992 + "    ..." + _a987._a992 + "    }" + (elseOnClosingBraceLine ? " else {" : "");
			}
			else
			{
				sampleTextBox.Text = "if (Test)" + _a987._a992 + "    {" + _a987._a992 + "    ..." + _a987._a992 + "    }" + (elseOnClosingBraceLine ? " else" : "");
			}
			return;
		}
		if (openingOnStatementLine)
		{
			sampleTextBox.Text = "if (Test) {" + _a987._a992 + "    ..." + _a987._a992 + "}" + (elseOnClosingBraceLine ? " else {" : "");
		}
		else
		{
			sampleTextBox.Text = "if (Test)" + _a987._a992 + "{" + _a987._a992 + "    ..." + _a987._a992 + "}" + (elseOnClosingBraceLine ? " else" : "");
		}
	}

	/// <summary>
	/// The line parameter is only read here. Example with OpeningBracesOnStatementLine on and lines
	/// ["if (x)", "{", ...] at index 0: " {" is appended to the output and lines[1] becomes
	/// "ignore".
	/// </summary>
	internal static void ApplyBracePlacement(ref string line, System.Collections.Generic.List<string> lines, System.Text.StringBuilder output, int index)
	{
		if (OpeningBracesOnStatementLine && index + 1 < lines.Count && lines[index + 1].Trim() == "{")
		{
			output.Append(" {");
			lines[index + 1] = "ignore";
		}
		// TrimStart with an empty array trims leading whitespace, so only a line that is exactly
		// "}" after its indent counts. Trailing text, even a space, makes it fail.
		if (ElseAndCatchOnClosingBraceLine && line.TrimStart(new char[0]) == "}" && index + 1 < lines.Count)
		{
			string text = lines[index + 1].Trim();
			// Matches bare else, catch and finally, plus "else if" and "catch" written with or
			// without a space before the parenthesis.
			if (text == "else" || text.StartsWith("else if", StringComparison.Ordinal) || text == "catch" || text.StartsWith("catch (", StringComparison.Ordinal) || text.StartsWith("catch(", StringComparison.Ordinal) || text == "finally")
			{
				output.Append(" " + text);
				lines[index + 1] = "ignore";
				// Once the else or catch line has been pulled up, its own opening brace two lines
				// down is pulled up as well, for example "} else {".
				if (OpeningBracesOnStatementLine && index + 2 < lines.Count && lines[index + 2].Trim() == "{")
				{
					output.Append(" {");
					lines[index + 2] = "ignore";
				}
			}
		}
	}
}
