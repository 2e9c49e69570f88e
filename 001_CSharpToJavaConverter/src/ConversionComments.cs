/*
 * Produces the comments a conversion adds to its output: notes, warnings and to-do items, each
 * prefixed with the upper-cased product name and counted by kind. Comments are either queued in a
 * shared pending list and written later by AppendPending, AddPending or InsertPending, or written
 * at once into a StringBuilder, a line list or a string. The expected order per source line is:
 * set CurrentLine, call ClearPending, add comments (AddOriginalLine adds at most one original-line
 * entry), then flush the pending list. Suppress blocks every add. When _a61._a69 is true, only
 * to-do items get through.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

internal static class ConversionComments
{
	private const string OriginalLinePrefix = "ORIGINAL LINE: ";

	internal static readonly string WarningPrefix;

	internal static readonly string NotePrefix;

	internal static readonly string ToDoPrefix;

	private static bool originalLineAdded;

	private static int noteCount;

	private static int warningCount;

	private static int toDoCount;

	private static string currentLine;

	/// <summary>
	/// Written only through the write-only Suppress property. The three unconverted-line methods
	/// set it back to false before adding their to-do.
	/// </summary>
	private static bool suppressed;

	private static List<string> pendingComments;

	internal static int NoteCount
	{
		get
		{
			return noteCount;
		}
	}

	internal static int WarningCount
	{
		get
		{
			return warningCount;
		}
	}

	internal static int ToDoCount
	{
		get
		{
			return toDoCount;
		}
	}

	internal static bool Suppress
	{
		set
		{
			suppressed = value;
		}
	}

	/// <summary>
	/// Clears only the counters; pending comments and the original-line flag stay as they are.
	/// </summary>
	internal static void ResetCounts()
	{
		noteCount = 0;
		warningCount = 0;
		toDoCount = 0;
	}

	/// <summary>
	/// The counters are not touched, so they total every comment across all lines until ResetCounts
	/// is called.
	/// </summary>
	internal static void ClearPending()
	{
		originalLineAdded = false;
		pendingComments.Clear();
	}

	/// <summary>
	/// Nothing is removed from the pending list, so it stays queued until ClearPending. The
	/// _a987._a992 separator is left out only before the first comment, and only when the output is
	/// still empty.
	/// </summary>
	internal static void AppendPending(System.Text.StringBuilder output)
	{
		for (int i = 0; i < pendingComments.Count; i++)
		{
			if (output.Length == 0)
			{
				output.Append("//" + pendingComments[i]);
			}
			else
			{
				output.Append(_a987._a992 + "//" + pendingComments[i]);
			}
		}
	}

	internal static void AppendPending(System.Text.StringBuilder output, string indent)
	{
		for (int i = 0; i < pendingComments.Count; i++)
		{
			if (output.Length == 0)
			{
				output.Append(indent + "//" + pendingComments[i]);
			}
			else
			{
				output.Append(_a987._a992 + indent + "//" + pendingComments[i]);
			}
		}
	}

	internal static void AddPending(List<string> lines)
	{
		for (int i = 0; i < pendingComments.Count; i++)
		{
			lines.Add("//" + pendingComments[i]);
		}
	}

	/// <summary>
	/// Inserts at consecutive indexes so the pending order is kept. For example, with index 3 and
	/// two pending comments, they land at 3 and 4 and insertedCount is 2, letting the caller shift
	/// its own index past them.
	/// </summary>
	internal static void InsertPending(List<string> lines, int index, out int insertedCount)
	{
		insertedCount = pendingComments.Count;
		for (int i = 0; i < pendingComments.Count; i++)
		{
			lines.Insert(index, "//" + pendingComments[i]);
			index++;
		}
	}

	internal static void AddComment(CommentKind kind, string text)
	{
		// To-do items pass whenever suppression is off. Notes and warnings also need _a61._a69 to
		// be false.
		if (!suppressed && (!_a61._a69 || (kind != CommentKind.Note && kind != CommentKind.Warning)))
		{
			// The count rises before the duplicate check, so a comment already pending is counted
			// again but not queued twice.
			CountComment(kind);
			string comment = FormatComment(text, kind);
			if (!pendingComments.Contains(comment))
			{
				pendingComments.Add(comment);
			}
		}
	}

	internal static void AppendComment(System.Text.StringBuilder output, CommentKind kind, string text)
	{
		if (!suppressed && (!_a61._a69 || (kind != CommentKind.Note && kind != CommentKind.Warning)))
		{
			CountComment(kind);
			if (output.Length == 0)
			{
				output.Append("//" + FormatComment(text, kind));
			}
			else
			{
				output.Append(_a987._a992 + "//" + FormatComment(text, kind));
			}
		}
	}

	internal static void AddCommentLine(List<string> lines, CommentKind kind, string text)
	{
		if (!suppressed && (!_a61._a69 || (kind != CommentKind.Note && kind != CommentKind.Warning)))
		{
			CountComment(kind);
			lines.Add("//" + FormatComment(text, kind));
		}
	}

	internal static void AddCommentLine(List<string> lines, int index, CommentKind kind, string text)
	{
		if (!suppressed && (!_a61._a69 || (kind != CommentKind.Note && kind != CommentKind.Warning)))
		{
			CountComment(kind);
			lines.Insert(index, "//" + FormatComment(text, kind));
		}
	}

	internal static void AppendCommentToLine(ref string line, CommentKind kind, string text)
	{
		if (!suppressed && (!_a61._a69 || (kind != CommentKind.Note && kind != CommentKind.Warning)))
		{
			CountComment(kind);
			// The comment is attached directly to the end of the line, with no space before "//".
			line = line + "//" + FormatComment(text, kind);
		}
	}

	private static string FormatComment(string text, CommentKind kind)
	{
		// A kind outside the three listed yields an empty string, so callers would write a bare
		// "//".
		return kind switch
		{
			CommentKind.Note => NotePrefix + text, 
			CommentKind.Warning => WarningPrefix + text, 
			CommentKind.ToDo => ToDoPrefix + text, 
			_ => "", 
		};
	}

	private static void CountComment(CommentKind kind)
	{
		switch (kind)
		{
		case CommentKind.Note:
			noteCount++;
			break;
		case CommentKind.Warning:
			warningCount++;
			break;
		case CommentKind.ToDo:
			toDoCount++;
			break;
		}
	}

	internal static string CurrentLine
	{
		get
		{
			return currentLine;
		}
		set
		{
			currentLine = value;
		}
	}

	/// <summary>
	/// Adds at most one original-line comment per ClearPending. A null CurrentLine adds nothing and
	/// leaves the flag unset. When _a1352._a1370 is CodeLanguage.Default, trailing semicolons are stripped.
	/// </summary>
	internal static void AddOriginalLine()
	{
		if (suppressed || _a61._a69)
		{
			return;
		}
		if (!originalLineAdded && currentLine != null)
		{
			if (_a1352._a1370 == CodeLanguage.Default)
			{
				pendingComments.Add(OriginalLinePrefix + currentLine.Trim().TrimEnd(';'));
			}
			else
			{
				pendingComments.Add(OriginalLinePrefix + currentLine.Trim());
			}
			originalLineAdded = true;
		}
	}

	internal static void RemovePendingContaining(string text)
	{
		// Only the first matching entry is removed. The break is needed because removing from a
		// List during foreach makes the next iteration throw InvalidOperationException.
		foreach (string item in pendingComments)
		{
			if (item.Contains(text))
			{
				pendingComments.Remove(item);
				break;
			}
		}
	}

	internal static string DemoEditionMessage => "This is the Demo Edition of " + Application.ProductName + ".  We hope you enjoy our fully supported Demo Edition and find it useful.";

	[System.Diagnostics.DebuggerHidden]
	internal static string EncodedText1 => _a1107._a1136("ibsesrearwotgfeobsa ostichpte leesauc nootp ndrepzcihraoahrteumac redniot Methrtl ktwoanp fsoio sdaenrcertbndeo nerdbosce rneomidtsacrottsdilgeepra uerhnTTsid");

	[System.Diagnostics.DebuggerHidden]
	internal static string EncodedText2 => _a1107._a1136("masdcemrtiopuxlep fsoio sdaenrcertbndeo nerdbosce rneomidtsacrottsdilgeepra uerhnTTsid");

	[System.Diagnostics.DebuggerHidden]
	internal static string RegistrationNotVerifiedMessage => "The registration code could not be verified - ensure that you have internet connection";

	[System.Diagnostics.DebuggerHidden]
	internal static string EncodedText3 => _a1107._a1136("Socnrw ogdn mgdnaiptsttuohhSehoP");

	[System.Diagnostics.DebuggerHidden]
	internal static string EncodedText4 => _a1107._a1136("OCstwnoeampecerrTgsai yelsuntercvimlc aeahstP efton csdmbrmeits hethgtF jdneotopretcpcdac atloone Denvuathd ruiocYsneh");

	[System.Diagnostics.DebuggerHidden]
	internal static string EncodedText5 => _a1107._a1136("pOrsunFojirtTuflDoiSo reWr2aowytufgo4Sa AenlbbFidgSnlaDTe UtycrartRnoopCgVon");

	[System.Diagnostics.DebuggerHidden]
	internal static string EncodedText6 => _a1107._a1136("le#httrikws ddnevrmeoppmuait# wnbedembm dsnacha sowmheodr eseifhttn dfaos rtrirmfiklf deanoiile bm#udmoipxratmj kedhaTObst");

	[System.Diagnostics.DebuggerHidden]
	internal static void ShowError(string message)
	{
		// Shown with _a17._a37 as the owner window, the product name as the caption, and the Hand
		// icon.
		MessageBox.Show(_a17._a37, message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
	}

	[System.Diagnostics.DebuggerHidden]
	internal static string Ellipsis => "...";

	internal static void AddUnconvertedLineComment(System.Text.StringBuilder output, bool keepPending)
	{
		// Suppression is lifted first so the to-do below is not dropped.
		Suppress = false;
		// With keepPending, the to-do and the trimmed original line go to the pending list, and
		// the original line can still be skipped when _a61._a69 is true. Without it, the untrimmed
		// CurrentLine is written straight after the to-do.
		if (keepPending)
		{
			AddComment(CommentKind.ToDo, "The following line could not be converted:");
			AddOriginalLine();
		}
		else
		{
			AppendComment(output, CommentKind.ToDo, "The following line could not be converted:");
			output.Append(_a987._a992 + CurrentLine);
		}
	}

	internal static void AppendUnconvertedLine(System.Text.StringBuilder output)
	{
		Suppress = false;
		AppendComment(output, CommentKind.ToDo, "The following line could not be converted:");
		output.Append(_a987._a992 + CurrentLine);
	}

	internal static void AppendUnconvertedStatement(System.Text.StringBuilder output)
	{
		Suppress = false;
		AppendComment(output, CommentKind.ToDo, "The following line could not be converted:");
		output.Append(_a987._a992 + CurrentLine);
	}

	/// <summary>
	/// Every pending-list method depends on the list created here.
	/// </summary>
	static ConversionComments()
	{
		originalLineAdded = false;
		suppressed = false;
		pendingComments = new List<string>();
		string productName = Application.ProductName.ToUpper();
		WarningPrefix = productName + " WARNING: ";
		NotePrefix = productName + " NOTE: ";
		ToDoPrefix = productName + " TODO TASK: ";
	}
}
