/*
 * Produces the converter's comment messages, namely notes, warnings and to-do tasks, each prefixed
 * with a label built from Application.ProductName, and counts them per kind. Messages are either
 * written straight into an output (a StringBuilder, a line list or a string) or queued in
 * OutputMessages without duplicates until a WriteOutputMessages overload writes them. Reset clears
 * the queue and the once-only original-line flag; ResetCommentCounter clears the counts
 * separately. Every write path does nothing while Disabled is set, and warnings and kind None are
 * dropped when ConverterOptions.SuppressWarningComments is on. It also supplies dialog texts and
 * shows error boxes.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;
using System.Windows.Forms;



internal static class TangibleMessageBox
{

    /// <summary>
    /// Prefix for the queued echo of the source line; that echo gets no kind label.
    /// </summary>
    private const string OUTPUT_ORIGINAL_LINE_COMMENT = "ORIGINAL LINE: ";

    /// <summary>
    /// Computed once when the class is first used; for a product named "Foo" this is "FOO WARNING:
    /// ".
    /// </summary>
    internal static readonly string TANGIBLE_WARNING = GetWarningPrefix();
    internal static readonly string TANGIBLE_NOTE = GetNotePrefix();
    internal static readonly string TANGIBLE_TODO = GetToDoPrefix();

    /// <summary>
    /// Keeps the original line from being queued more than once between Reset calls.
    /// </summary>
    private static bool WrittenOriginalLineComment;
    private static int _NoteCount;
    private static int _WarningCount;
    private static int _ToDoTaskCount;
    private static string _OriginalLineText;
    /// <summary>
    /// While true, every write and add method returns at once. The unconverted-line writers clear
    /// it first so their output is not swallowed by an earlier disable.
    /// </summary>
    private static bool _Disabled;
    /// <summary>
    /// Stored without the leading "//", which the WriteOutputMessages overloads add.
    /// </summary>
    private static List<string> OutputMessages = new List<string>();

    /// <summary>
    /// Product names with one fixed prefix get a fixed label; all others use the uppercased product
    /// name.
    /// </summary>
    private static string GetWarningPrefix()
    {

        if (Application.ProductName.StartsWith("Instant C++"))
        {
            return "INSTANT C++" + " WARNING: ";
        }
        else
        {
            return Application.ProductName.ToUpper() + " WARNING: ";
        }

    }

    private static string GetNotePrefix()
    {

        if (Application.ProductName.StartsWith("Instant C++"))
        {
            return "INSTANT C++" + " NOTE: ";
        }
        else
        {
            return Application.ProductName.ToUpper() + " NOTE: ";
        }

    }

    private static string GetToDoPrefix()
    {

        if (Application.ProductName.StartsWith("Instant C++"))
        {
            return "INSTANT C++" + " TODO TASK: ";
        }
        else
        {
            return Application.ProductName.ToUpper() + " TODO TASK: ";
        }

    }
    internal static int NoteCount
    {
        get
        {
            return _NoteCount;
        }
    }
    internal static int WarningCount
    {
        get
        {
            return _WarningCount;
        }
    }
    internal static int ToDoTaskCount
    {
        get
        {
            return _ToDoTaskCount;
        }
    }
    /// <summary>
    /// Write-only; nothing outside can read the current state.
    /// </summary>
    internal static bool Disabled
    {
        set
        {
            _Disabled = value;
        }
    }
    /// <summary>
    /// Reset leaves these alone, so totals can span many Reset calls until this runs.
    /// </summary>
    internal static void ResetCommentCounter()
    {
        _NoteCount = 0;
        _WarningCount = 0;
        _ToDoTaskCount = 0;
    }
    /// <summary>
    /// OriginalLineText and the counters survive this.
    /// </summary>
    internal static void Reset()
    {
        WrittenOriginalLineComment = false;
        OutputMessages.Clear();
    }
    /// <summary>
    /// Each queued message goes on a new line as "//" plus text. The queue is not emptied, so
    /// writing twice without Reset repeats them.
    /// </summary>
    internal static void WriteOutputMessages(StringBuilder pscsOutput)
    {
        for (int i = 0; i < OutputMessages.Count; i++)
        {
            pscsOutput.Append(StringHelper.NewLine + "//" + OutputMessages[i]);
        }
    }
    internal static void WriteOutputMessages(StringBuilder pscsOutput, string indent)
    {
        for (int i = 0; i < OutputMessages.Count; i++)
        {
            pscsOutput.Append(StringHelper.NewLine + indent + "//" + OutputMessages[i]);
        }
    }
    internal static void WriteOutputMessages(List<string> Lines)
    {
        for (int i = 0; i < OutputMessages.Count; i++)
        {
            Lines.Add("//" + OutputMessages[i]);
        }
    }
    /// <summary>
    /// The counter rises even when an identical message is already queued and not added again, so
    /// counts can exceed queued messages. Kind None yields empty text and is not counted.
    /// </summary>
    internal static void AddOutputMessage(TangibleMessageBoxKind kind, string text)
    {
        if (_Disabled)
        {
            return;
        }
        if (ConverterOptions.SuppressWarningComments)
        {
            if (kind == TangibleMessageBoxKind.None || kind == TangibleMessageBoxKind.Warning)
            {
                return;
            }
        }
        UpdateCommentCounter(kind);
        string OutputMessage = GetRawOutputMessage(text, kind);
        if (!OutputMessages.Contains(OutputMessage))
        {
            OutputMessages.Add(OutputMessage);
        }
    }
    /// <summary>
    /// Writes at once, with no duplicate check, on a new line.
    /// </summary>
    internal static void WriteOutputMessage(StringBuilder pscsOutput, TangibleMessageBoxKind kind, string text)
    {
        if (_Disabled)
        {
            return;
        }
        if (ConverterOptions.SuppressWarningComments)
        {
            if (kind == TangibleMessageBoxKind.None || kind == TangibleMessageBoxKind.Warning)
            {
                return;
            }
        }
        UpdateCommentCounter(kind);
        pscsOutput.Append(StringHelper.NewLine + "//" + GetRawOutputMessage(text, kind));
    }
    internal static void WriteOutputMessage(List<string> Lines, TangibleMessageBoxKind kind, string text)
    {
        if (_Disabled)
        {
            return;
        }
        if (ConverterOptions.SuppressWarningComments)
        {
            if (kind == TangibleMessageBoxKind.None || kind == TangibleMessageBoxKind.Warning)
            {
                return;
            }
        }
        UpdateCommentCounter(kind);
        Lines.Add("//" + GetRawOutputMessage(text, kind));
    }
    /// <summary>
    /// List.Insert throws if index is negative or greater than the line count.
    /// </summary>
    internal static void WriteOutputMessage(List<string> Lines, int index, TangibleMessageBoxKind kind, string text)
    {
        if (_Disabled)
        {
            return;
        }
        if (ConverterOptions.SuppressWarningComments)
        {
            if (kind == TangibleMessageBoxKind.None || kind == TangibleMessageBoxKind.Warning)
            {
                return;
            }
        }
        UpdateCommentCounter(kind);
        Lines.Insert(index, "//" + GetRawOutputMessage(text, kind));
    }
    /// <summary>
    /// Appends with no leading newline, unlike the StringBuilder overload.
    /// </summary>
    internal static void WriteOutputMessage(ref string Output, TangibleMessageBoxKind kind, string text)
    {
        if (_Disabled)
        {
            return;
        }
        if (ConverterOptions.SuppressWarningComments)
        {
            if (kind == TangibleMessageBoxKind.None || kind == TangibleMessageBoxKind.Warning)
            {
                return;
            }
        }
        UpdateCommentCounter(kind);
        Output = Output + "//" + GetRawOutputMessage(text, kind);
    }

    /// <summary>
    /// Kind None, or any kind not listed, gives an empty string.
    /// </summary>
    private static string GetRawOutputMessage(string text, TangibleMessageBoxKind kind)
    {
        switch (kind)
        {

            case TangibleMessageBoxKind.Note:
                return TANGIBLE_NOTE + text;

            case TangibleMessageBoxKind.Warning:
                return TANGIBLE_WARNING + text;

            case TangibleMessageBoxKind.ToDo:
                return TANGIBLE_TODO + text;

            default:
                return "";
        }

    }

    private static void UpdateCommentCounter(TangibleMessageBoxKind kind)
    {
        switch (kind)
        {

            case TangibleMessageBoxKind.Note:
                _NoteCount++;
                break;
            case TangibleMessageBoxKind.Warning:
                _WarningCount++;
                break;
            case TangibleMessageBoxKind.ToDo:
                _ToDoTaskCount++;
                break;
        }

    }

    internal static string OriginalLineText
    {
        get
        {
            return _OriginalLineText;
        }
        set
        {
            _OriginalLineText = value;
        }
    }
    /// <summary>
    /// Queues the source line once per Reset and only when OriginalLineText is set; it is neither
    /// counted nor checked for duplicates. For a C# target trailing semicolons are trimmed after
    /// the whitespace: "  x = 1; " becomes "x = 1". Suppressed warnings drop it entirely.
    /// </summary>
    internal static void AddOriginalLineMessage()
    {
        if (_Disabled)
        {
            return;
        }
        if (ConverterOptions.SuppressWarningComments)
        {
            return;
        }
        if (!WrittenOriginalLineComment && _OriginalLineText != null)
        {
            if (ProgramLanguage.TargetLanguage == TargetLanguage.Cs)
            {
                OutputMessages.Add(OUTPUT_ORIGINAL_LINE_COMMENT + _OriginalLineText.Trim().TrimEnd(';'));
            }
            else
            {
                OutputMessages.Add(OUTPUT_ORIGINAL_LINE_COMMENT + _OriginalLineText.Trim());
            }
            WrittenOriginalLineComment = true;
        }
    }

    /// <summary>
    /// Removes only the first queued message containing text as a substring. Returning right after
    /// Remove keeps the foreach from continuing over the changed list.
    /// </summary>
    internal static void RemoveMessage(string text)
    {
        foreach (string message in OutputMessages)
        {
            if (message.Contains(text))
            {
                OutputMessages.Remove(message);
                return;
            }
        }
    }

    internal static string DemoFormMessage
    {
        get
        {
            return "This is the Demo Edition of " + Application.ProductName + ".  We hope you enjoy our fully supported Demo Edition and find it useful.";
        }
    }

    /// <summary>
    /// Each registration text is returned through TextHelper.Unscramble on every access;
    /// DebuggerHidden keeps the debugger from stepping into these members.
    /// </summary>
    [DebuggerHidden]
    internal static string RegistrationMessage1
    {
        get
        {
            return TextHelper.Unscramble("ibsesrearwotgfeobsa ostichpte leesauc nootp ndrepzcihraoahrteumac redniot Methrtl ktwoanp fsoio sdaenrcertbndeo nerdbosce rneomidtsacrottsdilgeepra uerhnTTsid");
        }
    }

    [DebuggerHidden]
    internal static string RegistrationMessage2
    {
        get
        {
            return TextHelper.Unscramble("masdcemrtiopuxlep fsoio sdaenrcertbndeo nerdbosce rneomidtsacrottsdilgeepra uerhnTTsid");
        }
    }

    [DebuggerHidden]
    internal static string RegistrationVerificationFailedMessage
    {
        get
        {
            return "The registration code could not be verified - ensure that you have internet connection";
        }
    }

    [DebuggerHidden]
    internal static string RegistrationMessage3
    {
        get
        {
            return TextHelper.Unscramble("Socnrw ogdn mgdnaiptsttuohhSehoP");
        }
    }

    [DebuggerHidden]
    internal static string RegistrationMessage4
    {
        get
        {
            return TextHelper.Unscramble("OCstwnoeampecerrTgsai yelsuntercvimlc aeahstP efton csdmbrmeits hethgtF jdneotopretcpcdac atloone Denvuathd ruiocYsneh");
        }
    }

    [DebuggerHidden]
    internal static string RegistrationMessage5
    {
        get
        {
            return TextHelper.Unscramble("pOrsunFojirtTuflDoiSo reWr2aowytufgo4Sa AenlbbFidgSnlaDTe UtycrartRnoopCgVon");
        }
    }

    [DebuggerHidden]
    internal static string RegistrationMessage6
    {
        get
        {
            return TextHelper.Unscramble("le#httrikws ddnevrmeoppmuait# wnbedembm dsnacha sowmheodr eseifhttn dfaos rtrirmfiklf deanoiile bm#udmoipxratmj kedhaTObst");
        }
    }

    /// <summary>
    /// Modal, owned by MainForm.Instance.
    /// </summary>
    [DebuggerHidden]
    internal static void ShowErrorMessage(string message)
    {
        MessageBox.Show(MainForm.Instance, message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
    }

    [DebuggerHidden]
    internal static string Ellipsis
    {
        get
        {
            return "...";
        }
    }

    /// <summary>
    /// With addAsOutputMessage false, the to-do and the raw source line go straight to output on
    /// separate lines. With true both are queued, the source line as an ORIGINAL LINE comment, and
    /// only if not already queued since Reset.
    /// </summary>
    internal static void WriteUnconvertedLineMessage(StringBuilder pscsOutput, bool addAsOutputMessage)
    {
        Disabled = false;
        if (!addAsOutputMessage)
        {
            WriteOutputMessage(pscsOutput, TangibleMessageBoxKind.ToDo, "The following line could not be converted:");
            pscsOutput.Append(StringHelper.NewLine + OriginalLineText);
        }
        else
        {
            AddOutputMessage(TangibleMessageBoxKind.ToDo, "The following line could not be converted:");
            AddOriginalLineMessage();
        }
    }

    internal static void WriteUnconvertedLine(StringBuilder pscsOutput)
    {
        Disabled = false;
        WriteOutputMessage(pscsOutput, TangibleMessageBoxKind.ToDo, "The following line could not be converted:");
        pscsOutput.Append(StringHelper.NewLine + OriginalLineText);
    }

}
