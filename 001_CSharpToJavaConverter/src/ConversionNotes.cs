/*
 * Collects the notes, warnings and to-do remarks that a conversion attaches to its output, and
 * keeps a count of each kind. Each remark is built from a kind marker plus text, which comes from
 * the loaded comment-type table or from the caller. It is then queued in a shared pending list, or
 * written straight into a StringBuilder, a line list or a string. Queued remarks stay until
 * ClearPending runs, and the AppendPending, AddPending and InsertPending methods copy them out as
 * "//" lines. Some remark types also carry the current OriginalLine, normalized and, for Java
 * output, with "(Of " generic syntax rewritten to angle brackets.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;
using System.Windows.Forms;

internal static partial class ConversionNotes
{
    /// <summary>
    /// Running totals per kind, raised by CountComment and zeroed only by ResetCounts, so they add
    /// up across every conversion between resets.
    /// </summary>
    private static int noteCount = 0;
    private static int warningCount = 0;
    private static int toDoCount = 0;
    /// <summary>
    /// Set through Suppress, this is a second gate alongside ConversionState.SuppressComments. The
    /// original-line methods check only this flag.
    /// </summary>
    private static bool suppressed = false;
    /// <summary>
    /// Lets AddOriginalLine queue the source line at most once per pending batch, even when several
    /// remark types ask for it. ClearPending resets it.
    /// </summary>
    private static bool originalLineAdded = false; //indicates if original line has been added or not
    private static string originalLine;
    /// <summary>
    /// Queued remark bodies without the leading "//". AddComment skips exact duplicates, so each
    /// text appears at most once per batch.
    /// </summary>
    private static List<string> pendingComments = new List<string>();
    private static Dictionary<CommentType, CommentTypeInfo> commentTypes = new Dictionary<CommentType, CommentTypeInfo>();
    internal static Dictionary<CommentType, CommentTypeInfo> CommentTypes { get { return commentTypes; } }

    internal static readonly string
        NoteHeader = Application.ProductName.ToUpper() + " NOTE: ";

    internal const string OriginalLinePrefix = "ORIGINAL LINE: ";
    internal static readonly string
        WarningHeader = Application.ProductName.ToUpper() + " WARNING: ";

    internal static string WarningMarker => CommentMarkers.Warning;

    internal static readonly string
        ToDoHeader = Application.ProductName.ToUpper() + " TODO TASK: ";

    internal static string NoteMarker => CommentMarkers.Note; internal static string ToDoMarker => CommentMarkers.ToDo;

    /// <summary>
    /// Fills the type table once, before any member is used. IsEnabled and every CommentType
    /// overload look types up in it.
    /// </summary>
    static ConversionNotes()
    {
        CommentTypeDefinitions.Load(commentTypes);
    }

    /// <summary>
    /// Returns true only when this line is a note, warning or to-do marker comment and a next line
    /// exists that is not itself a comment. A marker comment on the last line therefore gives
    /// false.
    /// </summary>
    internal static bool IsCommentBeforeCode(string line, List<string> lines, int index)
    {
        if (index + 1 < lines.Count && !TextHelper.StartsWith(lines[index + 1].TrimStart(), "//"))
        {
            if (TextHelper.StartsWith(line.TrimStart(), "//" + NoteMarker) ||
                TextHelper.StartsWith(line.TrimStart(), "//" + WarningMarker) ||
                TextHelper.StartsWith(line.TrimStart(), "//" + ToDoMarker))
                return true;
        }

        return false;
    }

    internal static int NoteCount { get { return noteCount; } }
    internal static int WarningCount { get { return warningCount; } }
    internal static int ToDoCount { get { return toDoCount; } }
    internal static bool Suppress { set { suppressed = value; } }

    internal static void ResetCounts()
    {
        noteCount = 0;
        warningCount = 0;
        toDoCount = 0;
    }

    /// <summary>
    /// Starts a new batch. It empties the queue and lets the next AddOriginalLine add the source
    /// line again.
    /// </summary>
    internal static void ClearPending()
    {
        originalLineAdded = false;
        pendingComments.Clear();
    }

    /// <summary>
    /// Puts a newline before each remark only when the builder already has text, so an empty
    /// builder gets no leading blank line.
    /// </summary>
    internal static void AppendPending(StringBuilder output)
    {
        if (ConversionState.SuppressComments) return;

        for (int index = 0; index < pendingComments.Count; index++)
        {
            if (output.Length > 0)
                output.Append(StringHelper.NewLine);

            output.Append("//" + pendingComments[index]);
        }
    }

    internal static void AppendPending(StringBuilder output, string indent)
    {
        if (ConversionState.SuppressComments) return;

        for (int index = 0; index < pendingComments.Count; index++)
        {
            if (output.Length > 0)
                output.Append(StringHelper.NewLine);

            output.Append(indent + "//" + pendingComments[index]);
        }
    }

    internal static void AddPending(List<string> lines)
    {
        if (ConversionState.SuppressComments) return;

        for (int index = 0; index < pendingComments.Count; index++)
            lines.Add("//" + pendingComments[index]);
    }

    /// <summary>
    /// The index advances after each insert, so the remarks keep their queued order instead of
    /// reversing. insertedCount lets the caller shift any indexes it holds past the insertion
    /// point.
    /// </summary>
    internal static void InsertPending(List<string> lines, int insertIndex, out int insertedCount)
    {
        if (ConversionState.SuppressComments)
        {
            insertedCount = 0;
            return;
        }

        insertedCount = 0;

        for (int index = 0; index < pendingComments.Count; index++)
        {
            insertedCount++;

            lines.Insert(insertIndex, "//" + pendingComments[index]);
            insertIndex++;
        }
    }

    internal static void InsertPending(List<string> lines, int insertIndex)
    {
        if (ConversionState.SuppressComments) return;

        for (int index = 0; index < pendingComments.Count; index++)
        {
            lines.Insert(insertIndex, "//" + pendingComments[index]);
            insertIndex++;
        }
    }

    internal static bool IsEnabled(CommentType type)
    {
        // The option value defaults to DefaultEnabled as "True" or "False" and is parsed with
        // Convert.ToBoolean. A type missing from the table counts as disabled.
        return (commentTypes.ContainsKey(type) && Convert.ToBoolean(TorbeLio.GetOptionValue(CommentTypeInfo.GetOptionName(type), commentTypes[type].DefaultEnabled.ToString())));
    }

    internal static void AddComment(CommentType type)
    {
        AddComment(type, "");
    }

    /// <summary>
    /// The template's "..." is a placeholder. A call with no detail is dropped if the template has
    /// one, and a call with a detail is dropped if the template has none. For example, a template
    /// "Unsupported ..." with the detail "goto" becomes the marker plus "Unsupported goto".
    /// </summary>
    internal static void AddComment(CommentType type, string detail)
    {
        if (ConversionState.SuppressComments) return;
        if (suppressed == true) return;

        if (IsEnabled(type) == false)
            return;

        // The count is taken before the placeholder checks below, so a remark they drop is still
        // counted.
        CountComment(commentTypes[type].Kind);

        string comment = FormatComment(commentTypes[type].Text, commentTypes[type].Kind);

        if (detail.Length == 0 && comment.Contains("..."))
            return;
        if (detail.Length > 0 && comment.Contains("...") == false)
            return;

        if (detail.Length > 0)
            comment = comment.Replace("...", detail);

        if (!pendingComments.Contains(comment))
            pendingComments.Add(comment);

        // The source line is queued after the remark, so it follows the remark when the queue is
        // written out.
        if (commentTypes[type].IncludeOriginalLine)
            AddOriginalLine();
    }

    internal static void AddComment(CommentKind kind, string text)
    {
        AddComment(kind, text, "");
    }

    internal static void AddComment(CommentKind kind, string text, string detail)
    {
        if (ConversionState.SuppressComments) return;
        if (suppressed == true) return;

        CountComment(kind);

        string comment = FormatComment(text, kind);

        if (detail.Length == 0 && comment.Contains("..."))
            return;
        if (detail.Length > 0 && comment.Contains("...") == false)
            return;

        if (detail.Length > 0)
            comment = comment.Replace("...", detail);

        if (!pendingComments.Contains(comment))
            pendingComments.Add(comment);
    }

    internal static void AppendComment(StringBuilder output, CommentType type)
    {
        AppendComment(output, type, "");
    }

    /// <summary>
    /// This works like the queuing overload but writes at once into the builder. The newline is
    /// added before the placeholder checks run.
    /// </summary>
    internal static void AppendComment(StringBuilder output, CommentType type, string detail)
    {
        if (ConversionState.SuppressComments) return;
        if (suppressed == true) return;

        if (IsEnabled(type) == false)
            return;

        CountComment(commentTypes[type].Kind);

        if (output.Length > 0)
            output.Append(StringHelper.NewLine);

        string comment = FormatComment(commentTypes[type].Text, commentTypes[type].Kind);

        if (detail.Length == 0 && comment.Contains("..."))
            return;
        if (detail.Length > 0 && comment.Contains("...") == false)
            return;

        if (detail.Length > 0)
            comment = comment.Replace("...", detail);

        output.Append("//" + comment);

        if (commentTypes[type].IncludeOriginalLine)
            AppendOriginalLine(output);
    }

    internal static void AppendComment(StringBuilder output, CommentKind kind, string text)
    {
        if (ConversionState.SuppressComments) return;
        if (suppressed == true) return;

        CountComment(kind);

        if (output.Length > 0)
            output.Append(StringHelper.NewLine);

        output.Append("//" + FormatComment(text, kind));
    }

    /// <summary>
    /// Unlike AddOriginalLine, this writes the source line every time the type asks for it, with no
    /// once-per-batch flag. It also does not queue anything.
    /// </summary>
    internal static void AddCommentLine(List<string> lines, CommentType type)
    {
        if (ConversionState.SuppressComments) return;
        if (suppressed == true) return;

        if (IsEnabled(type) == false)
            return;

        CountComment(commentTypes[type].Kind);

        lines.Add("//" + FormatComment(commentTypes[type].Text, commentTypes[type].Kind));

        if (commentTypes[type].IncludeOriginalLine)
        {
            OriginalLineFormatter.Normalize(ref originalLine);

            if (ConversionSettings.TargetLanguage == Language.JavaCode)
                ConvertGenericSyntax();

            // With the Comments style, a trailing ';' is trimmed from the quoted source line.
            if (ConversionSettings.OriginalLineStyle == LineStyle.Comments)
                lines.Add("//ORIGINAL LINE: " + originalLine.Trim().TrimEnd(';'));
            else
                lines.Add("//ORIGINAL LINE: " + originalLine.Trim());
        }
    }

    internal static void AddCommentLine(List<string> lines, CommentKind kind, string text)
    {
        if (ConversionState.SuppressComments) return;
        if (suppressed == true) return;

        CountComment(kind);

        lines.Add("//" + FormatComment(text, kind));
    }

    /// <summary>
    /// This inserts at the given index and never adds the original line, even for types that ask
    /// for it.
    /// </summary>
    internal static void AddCommentLine(List<string> lines, int index, CommentType type)
    {
        if (ConversionState.SuppressComments) return;
        if (suppressed == true) return;

        if (IsEnabled(type) == false)
            return;

        CountComment(commentTypes[type].Kind);

        lines.Insert(index, "//" + FormatComment(commentTypes[type].Text, commentTypes[type].Kind));
    }

    internal static void AddCommentLine(List<string> lines, int index, CommentKind kind, string text)
    {
        if (ConversionState.SuppressComments) return;
        if (suppressed == true) return;

        CountComment(kind);

        lines.Insert(index, "//" + FormatComment(text, kind));
    }

    internal static void AppendCommentTo(ref string target, CommentType type)
    {
        if (ConversionState.SuppressComments) return;
        if (suppressed == true) return;

        if (IsEnabled(type) == false)
            return;

        CountComment(commentTypes[type].Kind);

        target += "//" + FormatComment(commentTypes[type].Text, commentTypes[type].Kind);
    }

    internal static void AppendCommentTo(ref string target, CommentKind kind, string text)
    {
        if (ConversionState.SuppressComments) return;
        if (suppressed == true) return;

        CountComment(kind);

        target += "//" + FormatComment(text, kind);
    }

    /// <summary>
    /// Prepends the kind's marker. A kind other than the three handled here gives an empty string,
    /// so the caller still writes a bare "//".
    /// </summary>
    private static string FormatComment(string text, CommentKind kind)
    {
        switch (kind)
        {
            case CommentKind.Note:
                return NoteMarker + text;
            case CommentKind.Warning:
                return WarningMarker + text;
            case CommentKind.ToDo:
                return ToDoMarker + text;
        }

        return "";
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

    /// <summary>
    /// Callers set this to the source line being converted before any original-line remark. The
    /// normalizing steps below rewrite it in place.
    /// </summary>
    internal static string OriginalLine { get { return originalLine; } set { originalLine = value; } }

    internal static void AddOriginalLine()
    {
        if (suppressed == true) return;

        // A null source line adds nothing, and nothing is added after the first time in a batch.
        if (originalLineAdded == false && originalLine != null)
        {
            originalLineAdded = true;

            OriginalLineFormatter.Normalize(ref originalLine);

            if (ConversionSettings.TargetLanguage == Language.JavaCode)
                ConvertGenericSyntax();

            if (ConversionSettings.OriginalLineStyle == LineStyle.Comments)
                pendingComments.Add(OriginalLinePrefix + originalLine.Trim().TrimEnd(';'));
            else
                pendingComments.Add(OriginalLinePrefix + originalLine.Trim());
        }
    }

    /// <summary>
    /// This writes straight to the builder and ignores originalLineAdded, so repeated calls write
    /// the line repeatedly.
    /// </summary>
    internal static void AppendOriginalLine(StringBuilder output)
    {
        if (suppressed == true) return;

        if (output.Length > 0)
            output.Append(StringHelper.NewLine);

        OriginalLineFormatter.Normalize(ref originalLine);

        if (ConversionSettings.TargetLanguage == Language.JavaCode)
            ConvertGenericSyntax();

        if (ConversionSettings.OriginalLineStyle == LineStyle.Comments)
            output.Append("//ORIGINAL LINE: " + originalLine.Trim().TrimEnd(';'));
        else
            output.Append("//ORIGINAL LINE: " + originalLine.Trim());
    }

    /// <summary>
    /// Rewrites each "(Of ...)" group in the stored line to "&lt;...&gt;". For "List(Of Integer)",
    /// start is 4 and close is 15. Position 15 becomes "&gt;", then the four characters at 4 become
    /// "&lt;", giving "List&lt;Integer&gt;".
    /// </summary>
    private static void ConvertGenericSyntax()
    {
        int start = -1;
        while ((start = StringHelper.IndexOfWord(originalLine, "(Of ", start + 1, false, true)) > -1)
        {
            int close = BracketMatcher.FindClosingBracket(originalLine, start, BracketKind.Round);
            if (close > -1)
            {
                // The closing bracket is replaced first because shrinking "(Of " from four
                // characters to one would shift the close index.
                StringHelper.ReplaceAt(ref originalLine, close, 1, ">");
                StringHelper.ReplaceAt(ref originalLine, start, "(Of ".Length, "<");
            }
        }
    }

    /// <summary>
    /// Removes only the first queued remark that contains the text as a substring.
    /// </summary>
    internal static void RemovePending(string text)
    {
        foreach (string line in pendingComments)
        {
            if (line.Contains(text))
            {
                pendingComments.Remove(line);
                // Enumerating a List after Remove throws, so the loop has to stop right here.
                break;
            }
        }
    }

    internal static string ConversionCompletedMessage { get { return "Conversion completed."; } }
    [System.Diagnostics.DebuggerHidden]
    internal static string HiddenMessage1 { get { return StringCipher.Decode("ibsesrearwotgfeobsa ostichpte leesauc nootp ndrepzcihraoahrteumac redniot Methrtl ktwoanp fsoio sdaenrcertbndeo nerdbosce rneomidtsacrottsdilgeepra uerhnTTsid"); } }
    [System.Diagnostics.DebuggerHidden]
    internal static string HiddenMessage2 { get { return StringCipher.Decode("Socnrw ogdn mgdnaiptsttuohhSehoP"); } }
    [System.Diagnostics.DebuggerHidden]
    internal static string HiddenMessage3 { get { return StringCipher.Decode("OCstwnoeampecerrTgsai yelsuntercvimlc aeahstP efton csdmbrmeits hethgtF jdneotopretcpcdac atloone Denvuathd ruiocYsneh"); } }
    [System.Diagnostics.DebuggerHidden]
    internal static string HiddenMessage4 { get { return StringCipher.Decode("pOrsunFojirtTuflDoiSo reWr2aowytufgo4Sa AenlbbFidgSnlaDTe UtycrartRnoopCgVon"); } }
    [System.Diagnostics.DebuggerHidden]
    internal static string HiddenMessage5 { get { return StringCipher.Decode("le#httrikws ddnevrmeoppmuait# wnbedembm dsnacha sowmheodr eseifhttn dfaos rtrirmfiklf deanoiile bm#udmoipxratmj kedhaTObst"); } }

    [System.Diagnostics.DebuggerHidden]
    internal static void ShowError(string text)
    {
        MessageBox.Show(AppState.MainWindow, text, Application.ProductName,
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
    }

    [System.Diagnostics.DebuggerHidden]
    internal static string Ellipsis { get { return "\u002E" + "\u002E" + "\u002E"; } }

    /// <summary>
    /// Turning off Suppress first keeps the to-do remark from being dropped by that flag. With
    /// queue true, the remark and the source line go into the pending list. Otherwise they are
    /// written into output at once, with OriginalLine appended raw and not normalized.
    /// </summary>
    internal static void AddConversionFailure(StringBuilder output, bool queue,
                                Exception e)
    {
        if (AppState.IgnoreErrors)
            return;

        Suppress = false;

        if (!queue)
        {
            AppendComment(output, CommentKind.ToDo,
                   "The following line could not be converted:");
            output.Append(StringHelper.NewLine +
                        OriginalLine);
        }
        else
        {
            AddComment(CommentKind.ToDo, "The following line could not be converted:");
            AddOriginalLine();
        }
    }

    /// <summary>
    /// This is the direct-write path of AddConversionFailure. It adds the to-do remark and then the
    /// raw OriginalLine on a new line.
    /// </summary>
    internal static void AddUnconvertedLine(StringBuilder output)
    {
        if (AppState.IgnoreErrors)
            return;

        Suppress = false;

        AppendComment(output, CommentKind.ToDo, "The following line could not be converted:");
        output.Append(StringHelper.NewLine +
                    OriginalLine);
    }

    /// <summary>
    /// Same as AddUnconvertedLine: the to-do remark is written to the builder, followed by the
    /// unnormalized OriginalLine.
    /// </summary>
    internal static void AddUnconvertedStatement(StringBuilder output)
    {
        if (AppState.IgnoreErrors)
            return;

        Suppress = false;

        AppendComment(output, CommentKind.ToDo, "The following line could not be converted:");
        output.Append(StringHelper.NewLine +
                    OriginalLine);
    }
}
