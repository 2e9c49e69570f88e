/*
 * Counts brace nesting depth as lines arrive one at a time, ignoring brace lines inside #else or
 * #elif branches, while #if branches count. ProcessLine reports when depth falls to zero.
 */
#region Imports

using System;
using System.Collections.Generic;

#endregion

internal class BlockDepthTracker
{

	private int depth;
	private int conditionalDepth;
	private bool isVB;
	private bool isJava;
	/// <summary>
	/// Top is true inside an #if branch and false inside an #else or #elif branch; empty means no
	/// open directive.
	/// </summary>
	private Stack<bool> activeBranches = new Stack<bool>();
	
	internal BlockDepthTracker()
	{
		isVB = LanguageConstants.VisualBasic == Settings.VBCode;
		isJava = LanguageConstants.Java == Settings.JavaCode;
	}

	internal BlockDepthTracker(int initialDepth) : this()
	{
		// With initialDepth 1, the first closing line drops depth to 0 and sets blockClosed.
		depth = initialDepth;
	}

	internal int Depth { get { return depth; } }

	internal bool ProcessLine(string line, out bool blockClosed)
	{
		blockClosed = false;
		if (line.Length == 0)
		{
			return false;
		}
		
		if (activeBranches.Count == 0 || activeBranches.Peek())
		{
			if (LineAnalyzer.IsClosingLine(line))
			{
				depth--;
				if (depth <= 0)
				{
					blockClosed = true;
				}
				return true;
			}
			// Lines starting with LanguageConstants.ClosingBrace never raise depth, even when they
			// end in '{'.
			if (line == "{" || (!StringHelper.StartsWith(line, LanguageConstants.ClosingBrace) && StringHelper.EndsWith(line, '{')))
			{
				depth++;
				return true;
			}
		}

		// Only lines that left depth unchanged reach directive tracking.
		TrackConditionalDirective(line);

		return false;
	}

	private void TrackConditionalDirective(string line)
	{
		// Java has no preprocessor directives.
		if (isJava)
		{
			return;
		}
		
		if (line.Length == 0)
		{
			return;
		}
		
		if ((isVB && StringHelper.StartsWith(line, "#If")) || (!isVB && StringHelper.StartsWith(line, "#if")))
		{
			conditionalDepth++;
			activeBranches.Push(true);
		}
		else if ((isVB && StringHelper.StartsWith(line, "#Else")) || (!isVB && (StringHelper.StartsWith(line, "#elif") || StringHelper.StartsWith(line, "#else"))))
		{
			if (activeBranches.Count > 0)
			{
				activeBranches.Pop();
			}
			// An #else or #elif turns the current branch inactive.
			activeBranches.Push(false);
		}
		else if ((isVB && StringHelper.StartsWith(line, "#End If")) || (!isVB && StringHelper.StartsWith(line, "#endif")))
		{
			if (conditionalDepth > 0)
			{
				conditionalDepth--;
			}
			if (activeBranches.Count > 0)
			{
				activeBranches.Pop();
			}
		}

	}
}
