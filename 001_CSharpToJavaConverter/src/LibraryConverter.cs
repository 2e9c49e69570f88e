/*
 * Rewrites C# library calls inside a code string into Java forms: MessageBox.Show becomes a
 * JOptionPane dialog, Console reads and writes become System.in, System.out and System.err calls,
 * String.Compare becomes compareTo, ToString(format) and String.Format become String.format,
 * Nullable<T> is stripped to T, and Char members become Character members. Each converter takes
 * the code by ref, first folds qualified spellings into short ones, then finds a call, isolates
 * its parenthesised arguments and splits them on commas before building the Java text.
 * ConvertFormatString turns .NET composite placeholders into Java % specifiers and is shared by
 * the Console and String.Format converters. ConvertConsole records a converted ReadLine in
 * conversionState._g722.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

internal static partial class LibraryConverter
{
    /// <summary>
    /// Converts only the first MessageBox.Show found, after the name and constant substitutions.
    /// Example: a statement that starts with MessageBox.Show("Hi") has one argument and nothing
    /// before it, so it becomes JOptionPane.showMessageDialog(null, "Hi").
    /// </summary>
    private static void ConvertMessageBox(ref string code)
    {
        // The fully qualified Forms names are folded first so that the
        // DialogResult.OK/Cancel/Yes/No pairs below also catch code written with the namespace.
        _g1363._g1393(ref code, "System.Windows.Forms.MessageBox", "MessageBox", true, false, false);
        _g1363._g1393(ref code, "System.Windows.Forms.DialogResult", "DialogResult", true, false, false);
        _g1363._g1393(ref code, "System.Windows.Forms.MessageBoxButtons", "MessageBoxButtons", true, false, false);
        _g1363._g1393(ref code, "System.Windows.Forms.MessageBoxIcon", "MessageBoxIcon", true, false, false);
        _g1363._g1393(ref code, "DialogResult.OK", "JOptionPane.OK_OPTION", true, false, false);
        _g1363._g1393(ref code, "DialogResult.Cancel", "JOptionPane.CANCEL_OPTION", true, false, false);
        _g1363._g1393(ref code, "DialogResult.Yes", "JOptionPane.YES_OPTION", true, false, false);
        _g1363._g1393(ref code, "DialogResult.No", "JOptionPane.NO_OPTION", true, false, false);

        // A result of -1 means no call was found, and a name not followed directly by '(' is not a
        // call, so both leave code unchanged.
        int showPos = _g1363.Copyright_LorriVik_g1400(code, "MessageBox.Show", 0, false, true);
        if (showPos == -1 || _g1363._g1413(code, showPos + "MessageBox.Show".Length) != '(')
            return;

        int startPar = _g1353._g1361(code, '(', showPos);
        // close99 is the matching round bracket; -1 means the brackets don't balance, and the
        // method returns before any edit.
        int close99 = _g102._g107(code, startPar, BracketType.Round);
        if (close99 == -1)
            return;

        string parameters = _g102._g103(code, startPar, close99).Trim();
        if (parameters.Length == 0)
            return;

        // These two button sets have no mapping in GetJavaOptionType, so such calls are left as
        // C#.
        if (parameters.Contains("MessageBoxButtons.RetryCancel") || parameters.Contains("MessageBoxButtons.AbortRetryIgnore"))
            return;

        // More than five pieces matches no MessageBox.Show form handled below.
        string[] paramsSplit = _g1363._g1397(parameters, ',');

        if (paramsSplit.Length > 5)
            return;

        // Any non-blank text before the call means its result is used, as in "var r =
        // MessageBox.Show(...)", so the Java call must be showConfirmDialog, which returns an int;
        // a call at the very start becomes showMessageDialog.
        bool isExprStmt = showPos > 0 && code.Substring(0, showPos).Trim().Length > 0;

        bool equivIsMessageBox = false;
        string optionPaneConversion = "";
        switch (paramsSplit.Length)
        {
            case 1:
                optionPaneConversion = "null, " + paramsSplit[0].Trim();
                if (!isExprStmt)
                    equivIsMessageBox = true;
                break;
            case 2:
                // When _g1442._g1453 accepts the first argument, the pair is read as text and
                // caption and a null parent is prepended; a standalone call gets PLAIN_MESSAGE, a
                // used result gets DEFAULT_OPTION.
                if (_g1442._g1453(paramsSplit[0].Trim()))
                {
                    optionPaneConversion = "null, " + paramsSplit[0].Trim() + ", " + paramsSplit[1].Trim();
                    if (isExprStmt)
                        optionPaneConversion += ", JOptionPane.DEFAULT_OPTION";
                    else
                    {
                        optionPaneConversion += ", JOptionPane.PLAIN_MESSAGE";
                        equivIsMessageBox = true;
                    }
                }
                else
                {
                    // Here the two arguments go through unchanged, so the first becomes the Java
                    // parent component.
                    optionPaneConversion = parameters;
                    if (!isExprStmt)
                        equivIsMessageBox = true;
                }
                break;
            case 3:
                // A buttons value in the third slot marks the (text, caption, buttons) form. Only
                // a standalone call with exactly MessageBoxButtons.OK stays a message dialog; any
                // other becomes a confirm dialog with the mapped option type.
                if (paramsSplit[2].Contains("MessageBoxButtons"))
                {
                    if (!isExprStmt && paramsSplit[2].Trim() == "MessageBoxButtons.OK")
                    {
                        optionPaneConversion = "null, " + paramsSplit[0].Trim() + ", " + paramsSplit[1].Trim() + ", JOptionPane.PLAIN_MESSAGE";
                        equivIsMessageBox = true; // MessageBox.Show(a, b, MessageBoxButtons.OK) ; --> JOptionPane.showMessageDialog(null, a, b, JOptionPane.PLAIN_MESSAGE)
                    }
                    else
                    {
                        string jOptionPaneOption = GetJavaOptionType(paramsSplit[2].Trim());
                        optionPaneConversion = "null, " + paramsSplit[0].Trim() + ", " + paramsSplit[1].Trim() + ", " + jOptionPaneOption;
                    }
                }
                else
                {
                    // Without buttons the three arguments are read as owner, text and caption and
                    // passed unchanged, followed by an option or message type.
                    optionPaneConversion = parameters;
                    if (isExprStmt)
                        optionPaneConversion += ", JOptionPane.DEFAULT_OPTION";
                    else
                    {
                        optionPaneConversion += ", JOptionPane.PLAIN_MESSAGE";
                        equivIsMessageBox = true;
                    }
                }
                break;
            case 4:
                // Buttons in the fourth slot mean an owner comes first; otherwise the form is
                // (text, caption, buttons, icon) with a null parent, and it always becomes a
                // confirm dialog.
                if (paramsSplit[3].Contains("MessageBoxButtons"))
                {
                    if (!isExprStmt && paramsSplit[3].Trim() == "MessageBoxButtons.OK")
                    {
                        optionPaneConversion = paramsSplit[0].Trim() + ", " + paramsSplit[1].Trim() + ", " + paramsSplit[2].Trim() + ", JOptionPane.PLAIN_MESSAGE";
                        equivIsMessageBox = true; // MessageBox.Show(a, b, c, MessageBoxButtons.OK) ; --> JOptionPane.showMessageDialog(a, b, c, JOptionPane.PLAIN_MESSAGE)
                    }
                    else
                    {
                        string jOptionPaneOption = GetJavaOptionType(paramsSplit[3].Trim());
                        optionPaneConversion = paramsSplit[0].Trim() + ", " + paramsSplit[1].Trim() + ", " + paramsSplit[2].Trim() + ", " + jOptionPaneOption;
                    }
                }
                else
                {
                    string jOptionPaneOption = GetJavaOptionType(paramsSplit[2].Trim());
                    string jOptionPaneIcon = GetJavaMessageType(paramsSplit[3].Trim());
                    optionPaneConversion = "null, " + paramsSplit[0].Trim() + ", " + paramsSplit[1].Trim() + ", " + jOptionPaneOption + ", " + jOptionPaneIcon;
                }
                break;
            case 5:
                // With five arguments, buttons at index 3 mean owner, text, caption, buttons,
                // icon. Otherwise they are read as text, caption, buttons, icon, and the fifth
                // argument is not carried over.
                if (paramsSplit[3].Contains("MessageBoxButtons"))
                {
                    string jOptionPaneOption = GetJavaOptionType(paramsSplit[3].Trim());
                    string jOptionPaneIcon = GetJavaMessageType(paramsSplit[4].Trim());
                    optionPaneConversion = paramsSplit[0].Trim() + ", " + paramsSplit[1].Trim() + ", " + paramsSplit[2].Trim() + ", " + jOptionPaneOption + ", " + jOptionPaneIcon;
                }
                else
                {
                    string jOptionPaneOption = GetJavaOptionType(paramsSplit[2].Trim());
                    string jOptionPaneIcon = GetJavaMessageType(paramsSplit[3].Trim());
                    optionPaneConversion = "null, " + paramsSplit[0].Trim() + ", " + paramsSplit[1].Trim() + ", " + jOptionPaneOption + ", " + jOptionPaneIcon;
                }
                break;
        }

        // The edited span runs from showPos through close99 inclusive, length close99 - showPos +
        // 1, so the arguments and the closing parenthesis are covered as well.
        if (optionPaneConversion.Length > 0)
        {
            if (equivIsMessageBox)
                _g1363._g1391(ref code, showPos, close99 - showPos + 1, "JOptionPane.showMessageDialog(" + optionPaneConversion + ")");
            else
                _g1363._g1391(ref code, showPos, close99 - showPos + 1, "JOptionPane.showConfirmDialog(" + optionPaneConversion + ")");
        }
    }

    /// <summary>
    /// Compares the whole trimmed text exactly; any icon other than these four, such as
    /// MessageBoxIcon.Warning or MessageBoxIcon.None, falls through to PLAIN_MESSAGE.
    /// </summary>
    private static string GetJavaMessageType(string icon)
    {
        if (icon == "MessageBoxIcon.Error")
            return "JOptionPane.ERROR_MESSAGE";
        else if (icon == "MessageBoxIcon.Question")
            return "JOptionPane.QUESTION_MESSAGE";
        else if (icon == "MessageBoxIcon.Exclamation")
            return "JOptionPane.WARNING_MESSAGE";
        else if (icon == "MessageBoxIcon.Information")
            return "JOptionPane.INFORMATION_MESSAGE";
        else
            return "JOptionPane.PLAIN_MESSAGE";
    }

    /// <summary>
    /// Exact match on the trimmed text; any other buttons value returns an empty string.
    /// </summary>
    private static string GetJavaOptionType(string buttons)
    {
        if (buttons == "MessageBoxButtons.OK")
            return "JOptionPane.DEFAULT_OPTION";
        else if (buttons == "MessageBoxButtons.OKCancel")
            return "JOptionPane.OK_CANCEL_OPTION";
        else if (buttons == "MessageBoxButtons.YesNo")
            return "JOptionPane.YES_NO_OPTION";
        else if (buttons == "MessageBoxButtons.YesNoCancel")
            return "JOptionPane.YES_NO_CANCEL_OPTION";
        else
            return "";
    }

    private static void ConvertConsole(ref string code, SourceFileIdentifier conversionState)
    {
        // Every pattern below contains a '.', so code without one is returned untouched.
        if (_g1353._g1361(code, '.') == -1)
            return;

        // The Out and In forms are folded into plain Console.Write, WriteLine, Read and ReadLine
        // so that the four converters below need only one spelling each.
        _g1363._g1393(ref code, "System.Console", "Console", true, false, true);
        _g1363._g1393(ref code, "Console.Out.Write", "Console.Write", true, false, true);
        _g1363._g1393(ref code, "Console.Out.WriteLine", "Console.WriteLine", true, false, true);
        _g1363._g1393(ref code, "Console.In.Read", "Console.Read", true, false, true);
        _g1363._g1393(ref code, "Console.In.ReadLine", "Console.ReadLine", true, false, true);

        // Each converter call below handles at most one occurrence, and the Error variants are
        // tried after the plain Console ones.
        ConvertConsoleWrite(ref code, "Console.Write", "System.out");
        ConvertConsoleWriteLine(ref code, "Console.WriteLine", "System.out");
        ConvertConsoleWrite(ref code, "Console.Error.Write", "System.err");
        ConvertConsoleWriteLine(ref code, "Console.Error.WriteLine", "System.err");

        _g1363._g1393(ref code, "Console.Read(", "System.in.read(", true, false, true);

        // _g722 on conversionState is set only when a ReadLine is present, just before it becomes
        // a new Scanner(System.in).nextLine( call.
        if (_g1363.Copyright_LorriVik_g1400(code, "Console.ReadLine", 0, false, true) > -1)
        {
            conversionState._g722 = true;
            _g1363._g1393(ref code, "Console.ReadLine(", "new Scanner(System.in).nextLine(", true, false, true);
        }
    }

    /// <summary>
    /// Returns true only when it rewrote a call. One argument gives javaStream + ".print"; a quoted
    /// format with arguments gives printf. Example: Console.Write("{0} items", n) becomes
    /// System.out.printf("%1$s items", n).
    /// </summary>
    private static bool ConvertConsoleWrite(ref string code, string method, string javaStream)
    {
        // The last flag depends on whether _g1698._g1704 is VBCode, so the search behaves
        // differently for VB input.
        int writePos = _g1363.Copyright_LorriVik_g1400(code, method, 0, false, _g1698._g1704 != CodeLanguage.VBCode);
        if (writePos > -1)
        {
            if (_g1363.Copyright_LorriVik_g1375(code.TrimStart(), method, false, _g1698._g1704 != CodeLanguage.VBCode) == false)
                return false;

            // Only the method name immediately followed by '(' is treated as a call.
            if (_g1363._g1413(code, writePos + method.Length) == '(' )
            {
                int openPar = _g1353._g1361(code, '(', writePos);
                string writeParams = _g102._g103(code, openPar, BracketType.Round).Trim();
                // Write() with no arguments has nothing to print and is left unchanged.
                if (writeParams.Length == 0)
                    return false;

                string[] paramsSplit = _g1363._g1397(writeParams, ',');
                // With a single argument only the method name span is replaced, so the argument
                // text is kept.
                if (paramsSplit.Length == 1)
                {
                    _g1363._g1391(ref code, writePos, method.Length, javaStream + ".print");
                    return true;
                }

                string formatLiteral = paramsSplit[0].Trim();
                // A format held in a variable can't be rewritten, so the first argument must pass
                // both quote checks.
                if (_g1353._g1357(formatLiteral, "\"") == false || _g1353._g1358(formatLiteral, "\"") == false)
                    return false;

                string javaFormat = ConvertFormatString(formatLiteral);

                int closePar = _g102._g107(code, openPar, BracketType.Round);
                // Checked before any edit, so unbalanced brackets leave code exactly as it was.
                if (closePar == -1)
                    return false;

                // The literal is replaced before the name; it lies after writePos, so a change in
                // its length doesn't move writePos.
                _g1363._g1392(ref code, formatLiteral, javaFormat, false, false, true);
                _g1363._g1391(ref code, writePos, method.Length, javaStream + ".printf");
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Like ConvertConsoleWrite, but empty or single-argument calls become println. Formatted ones
    /// become printf with a line break appended, e.g. Console.WriteLine("{0}", x) gives
    /// System.out.printf("%1$s" + "\r\n", x).
    /// </summary>
    private static bool ConvertConsoleWriteLine(ref string code, string method, string javaStream)
    {
        int writePos = _g1363.Copyright_LorriVik_g1400(code, method, 0, false, _g1698._g1704 != CodeLanguage.VBCode);
        if (writePos > -1)
        {
            if (_g1363.Copyright_LorriVik_g1375(code.TrimStart(), method, false, true) == false)
                return false;

            if (_g1363._g1413(code, writePos + method.Length) == '(' )
            {
                int openPar = _g1353._g1361(code, '(', writePos);
                string writeParams = _g102._g103(code, openPar, BracketType.Round).Trim();

                if (writeParams.Length == 0)
                {
                    _g1363._g1391(ref code, writePos, method.Length, javaStream + ".println");
                    return true;
                }

                string[] paramsSplit = _g1363._g1397(writeParams, ',');
                if (paramsSplit.Length == 1)
                {
                    _g1363._g1391(ref code, writePos, method.Length, javaStream + ".println");
                    return true;
                }

                string formatLiteral = paramsSplit[0].Trim();
                if (_g1353._g1357(formatLiteral, "\"") == false || _g1353._g1358(formatLiteral, "\"") == false)
                    return false;

                string javaFormat = ConvertFormatString(formatLiteral);

                int closePar = _g102._g107(code, openPar, BracketType.Round);
                if (closePar == -1)
                    return false;

                // printf adds no line ending, so the converted literal is joined with "\r\n" to
                // keep WriteLine's behaviour.
                javaFormat += @" + ""\r\n""";

                _g1363._g1392(ref code, formatLiteral, javaFormat, false, false, true);
                _g1363._g1391(ref code, writePos, method.Length, javaStream + ".printf");
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Two arguments give a.compareTo(b); three whose last is the literal true give
    /// a.compareToIgnoreCase(b). Any other form stays as String.Compare.
    /// </summary>
    private static void ConvertStringCompare(ref string code)
    {
        _g1363._g1393(ref code, "System.String.Compare", "String.Compare", true, false, true);
        // The lowercase string keyword is folded only for C# input.
        if (_g1698._g1704 == CodeLanguage.CSharpCode)
            _g1363._g1393(ref code, "string.Compare", "String.Compare", true, false, true);

        int comparePos = -1;
        // Each search starts one past the previous hit, so a call that is not rewritten is not
        // found again.
        while ((comparePos = _g1363.Copyright_LorriVik_g1400(code, "String.Compare", comparePos + 1, false, true)) > -1)
        {
            if (_g1363._g1413(code, comparePos + "String.Compare".Length) == '(' )
            {
                int openPar = _g1353._g1361(code, '(', comparePos);
                int closePar = _g102._g107(code, openPar, BracketType.Round);
                string compareParams = _g102._g103(code, openPar, closePar).Trim();
                if (compareParams.Length == 0)
                    continue;

                string[] paramsSplit = _g1363._g1397(compareParams, ',');
                // The whole call through closePar is replaced, including the arguments and the
                // closing parenthesis.
                if (paramsSplit.Length == 2)
                    _g1363._g1391(ref code, comparePos, closePar - comparePos + 1, paramsSplit[0].Trim() + ".compareTo(" + paramsSplit[1].Trim() + ")");
                else if (paramsSplit.Length == 3 && paramsSplit[2].Trim() == "true")
                    _g1363._g1391(ref code, comparePos, closePar - comparePos + 1, paramsSplit[0].Trim() + ".compareToIgnoreCase(" + paramsSplit[1].Trim() + ")");
            }
        }
    }

    /// <summary>
    /// Runs two passes. The first rewrites x.ToString(format) into String.Format; the second
    /// converts the placeholders in each String.Format literal and renames the call to
    /// String.format.
    /// </summary>
    private static void ConvertStringFormat(ref string code)
    {
        _g1363._g1393(ref code, "System.String.Format", "String.Format", true, false, true);
        if (_g1698._g1704 == CodeLanguage.CSharpCode)
            _g1363._g1393(ref code, "string.Format", "String.Format", true, false, true);

        int toStringPos = -1;
        while ((toStringPos = _g1363.Copyright_LorriVik_g1400(code, ".ToString(", toStringPos + 1, false, true)) > -1)
        {
            int openPar = _g1353._g1361(code, '(', toStringPos);
            string toStringParams = _g102._g103(code, openPar, BracketType.Round).Trim();
            if (toStringParams.Length > 0)
            {
                // The text _g1248._g1283 returns for toStringPos is used as the value being
                // formatted, and exprStart is where that text begins, so the replacement covers
                // the expression and its .ToString(...) call.
                string neededText = _g1248._g1283(code, toStringPos, OperatorPrecedence.None);
                if (neededText.Length > 0)
                {
                    int exprStart = _g1353.Copyright_LorriVik_g1360(code, neededText, toStringPos);
                    // One pair of outer parentheses is dropped when the first '(' matches the last
                    // character: "(a + b)" becomes "a + b".
                    if (_g1353.Copyright_LorriVik_g1355(neededText, '(') && _g102._g107(neededText, 0, BracketType.Round) == neededText.Length - 1)
                        neededText = neededText.Substring(1, neededText.Length - 2);
                    int closePar = _g102._g107(code, openPar, BracketType.Round);
                    string formatArgs = "";
                    string[] paramsSplit = _g1363._g1397(toStringParams, ',');
                    string formatString = paramsSplit[0].Trim();
                    // Example: x.ToString("F2") yields formatOption "{0:F2}" and
                    // String.Format("{0:F2}", x), which the second loop turns into
                    // String.format("%1$.2f", x). With two arguments the second one is placed
                    // before the format.
                    if (paramsSplit.Length < 3 && _g518(formatString))
                    {
                        string formatOption = "\"{0:" + formatString.Substring(1, formatString.Length - 2) + "}\"";

                        if (paramsSplit.Length == 2)
                            formatArgs = paramsSplit[1].Trim() + ", " + formatOption;
                        else if (paramsSplit.Length == 1)
                            formatArgs = formatOption;

                        _g1363._g1391(ref code, exprStart, closePar - exprStart + 1, "String.Format(" + formatArgs + ", " + neededText + ")");
                    }
                }
            }
        }

        int formatPos = -1;
        // One argument means there are no placeholders, so only the name changes. Otherwise the
        // format is the first argument or, when that is not a quoted literal with braces, the
        // second one, as after a provider.
        while ((formatPos = _g1363.Copyright_LorriVik_g1400(code, "String.Format", formatPos + 1, false, true)) > -1)
        {
            if (_g1363._g1413(code, formatPos + "String.Format".Length) == '(' )
            {
                int openPar = _g1353._g1361(code, '(', formatPos);
                string formatParams = _g102._g103(code, openPar, BracketType.Round).Trim();
                if (formatParams.Length == 0)
                    continue;

                string[] paramsSplit = _g1363._g1397(formatParams, ',');
                if (paramsSplit.Length == 1)
                {
                    _g1363._g1391(ref code, formatPos, "String.Format".Length, "String.format");
                }
                else
                {
                    string formatLiteral = paramsSplit[0].Trim();
                    if (_g1353._g1357(formatLiteral, "\"") == false || _g1353._g1358(formatLiteral, "\"") == false || formatLiteral.Contains("{") == false || formatLiteral.Contains("}") == false)
                    {
                        if (paramsSplit.Length <= 2)
                            continue;
                        formatLiteral = paramsSplit[1].Trim();
                        if (_g1353._g1357(formatLiteral, "\"") == false || _g1353._g1358(formatLiteral, "\"") == false || formatLiteral.Contains("{") == false || formatLiteral.Contains("}") == false)
                            continue;
                    }

                    string javaFormat = ConvertFormatString(formatLiteral);
                    int closePar = _g102._g107(code, openPar, BracketType.Round);
                    // An unbalanced call ends the whole method, so the final blanket rename below
                    // doesn't run.
                    if (closePar == -1)
                        return;

                    _g1363._g1392(ref code, formatLiteral, javaFormat, false, false, true);
                    _g1363._g1391(ref code, formatPos, "String.Format".Length, "String.format");
                }
            }
        }
        // Renames every remaining String.Format, including those skipped above, so no .NET
        // spelling is left.
        _g1363._g1393(ref code, "String.Format", "String.format", true, false, true);
    }

    /// <summary>
    /// Doubles every '%' so literal percent signs survive Java formatting, strips the outer quotes,
    /// then replaces each {...} placeholder with a % mask and adds the quotes back. A placeholder
    /// it can't map is reported through _g921._g942 and left as it is.
    /// </summary>
    internal static string ConvertFormatString(string formatLiteral)
    {
        string result = formatLiteral.Replace("%", "%%");

        if (_g1353._g1357(result, "\"") == true && _g1353._g1358(result, "\"") == true)
            result = result.Substring(1, result.Length - 2);

        int openCurly = -1;
        while ((openCurly = _g1353._g1361(result, '{', openCurly + 1)) > -1)
        {
            // "{{" is an escaped brace: one brace is removed and the search resumes past the one
            // left, so it is not read as a placeholder.
            if (result[openCurly + 1] == '{')
            {
                result = result.Remove(openCurly + 1, 1);
                continue;
            }

            int closeCurly = _g102._g107(result, openCurly, BracketType.Curly);
            // An unmatched brace or an empty "{}" stops conversion and returns the text as
            // converted so far.
            if (closeCurly == -1)
                return result;

            string tempParams = _g102._g103(result, openCurly, closeCurly);
            if (tempParams.Length == 0)
                return result;

            int argNum = -1; // Has an initial value so we can tell if the parameter number was found or not.
            bool doneWithArgNum = false;

            int parseStart = -1; // Has an initial value so we can tell if there was a number before the comma or not.
            // Reads an argument number only when it ends at a comma, a colon or the closing brace. For
            // "0,-10:F2" this gives argNum 0 and leaves "-10:F2", which the next loop turns into
            // "%1$-10.2f". Any other character stops the scan, leaving argNum at -1 and tempParams
            // untouched.
            for (int argCount = 0; argCount < tempParams.Length; argCount++)
            {
                if (Char.IsWhiteSpace(tempParams[argCount]))
                    continue;

                if (Char.IsDigit(tempParams[argCount]))
                {
                    if (argCount == tempParams.Length - 1) // Format is "{0}". Has parameter number with no part following it.
                    {
                        doneWithArgNum = true;
                        parseStart = argCount;
                    }
                }
                else if (tempParams[argCount] == ',' || tempParams[argCount] == ':')
                {
                    doneWithArgNum = true;
                    parseStart = argCount - 1;
                }
                else
                    break;

                if (doneWithArgNum)
                {
                    // The digits before the separator give argNum through _g1008._g1017. A colon
                    // is kept because the next loop uses it to start the format part; a comma is
                    // removed so the alignment digits come first.
                    argNum = _g1008._g1017(tempParams.Substring(0, parseStart + 1));
                    tempParams = tempParams.Remove(0, tempParams[argCount] == ':' ? argCount : argCount + 1);
                    break;
                }
            }

            // The next loop reads an optional '-' and width digits until a ':' turns on
            // widthSpecifier. The letter after the colon picks numberFormatChar and turns on
            // precisionSpecifier for the digits that follow.
            bool checkDefault = false;
            bool getWidth = true;
            string width = "";
            bool widthSpecifier = false;
            char numberFormatChar = 's'; // The default for a string or object. For Double or Integer, it will be changed to 'f' or 'd'.

            string precision = "";
            bool precisionSpecifier = false;
            bool negativeAlignment = false;

            for (int paramCount = 0; paramCount < tempParams.Length; paramCount++)
            {
                if (Char.IsWhiteSpace(tempParams[paramCount]))
                    continue;

                if (getWidth)
                {
                    if (tempParams[paramCount] == '-')
                    {
                        negativeAlignment = true;
                        continue;
                    }
                    if (Char.IsDigit(tempParams[paramCount]))
                    {
                        width += tempParams[paramCount];
                        continue;
                    }
                    getWidth = false;
                }
                else if (precisionSpecifier)
                {
                    if (Char.IsDigit(tempParams[paramCount]))
                    {
                        precision += tempParams[paramCount];
                        continue;
                    }
                    precisionSpecifier = false;
                }
                else if (widthSpecifier)
                {
                    // A '0' right after the colon is a custom zero mask. If this branch sets the
                    // digit count, a remainder of "000" gives origDigits 3, width "0" and
                    // precision "3", and the mask becomes "%1$03d".
                    if (tempParams[paramCount] == '0')
                    {
                        if (_g1363.Copyright_LorriVik_g1385(tempParams.Substring(paramCount), "0"))
                        {
                            checkDefault = true;
                            break;
                        }
                        else // checkDefault is false.
                        {
                            int origDigits = tempParams.Length - paramCount;

                            numberFormatChar = 'd';
                            width = "0";
                            precision = origDigits.ToString();
                            break; // Stop the For loop.
                        }
                    }

                    widthSpecifier = false;
                    precisionSpecifier = true;
                    // G maps to 'S' and g to 's', so general format is printed as a string in
                    // upper or lower case.
                    switch (tempParams[paramCount])
                    {
                        case 'D':
                        case 'd':
                            numberFormatChar = 'd';
                            break;
                        case 'E':
                            numberFormatChar = 'E';
                            break;
                        case 'e': // e is for the lower case exponent.
                            numberFormatChar = 'e';
                            break;
                        case 'F':
                        case 'f':
                            numberFormatChar = 'f';
                            break;
                        case 'G':
                            numberFormatChar = 'S';
                            break;
                        case 'g':
                            numberFormatChar = 's';
                            break;
                        case 'X':
                            numberFormatChar = 'X';
                            break;
                        case 'x':
                            numberFormatChar = 'x';
                            break;
                        default: // R is unsupported double/float round trip. N and P change the mask, so are unsupported.
                            checkDefault = true;
                            break;
                    }

                    if (checkDefault)
                        break;
                }

                // This check runs after the branches above, so a ':' first ends width reading and
                // then turns on the format-letter branch.
                if (tempParams[paramCount] == ':')
                    widthSpecifier = true;
            }

            // The placeholder is left untouched, and the next search starts one past its '{'.
            if (checkDefault)
                _g921._g942(ConversionIssue.FormatSpecifierIsNotConverted, tempParams);
            else
            {
                // Java rejects a precision on the d, x and X conversions, so the digit count moves
                // into a zero-padded width: precision "5" with no width, or width "0", gives "%05d".
                // A bare "0" width with no precision is dropped, since Java needs a width after
                // the 0 flag.
                if ((numberFormatChar == 'd' || numberFormatChar == 'x' || numberFormatChar == 'X') && (width == "0" || width.Length == 0))
                {
                    if (precision.Length > 0)
                    {
                        width = "0" + precision;
                        precision = "";
                    }
                    else
                        width = "";
                }

                string javaNumberMask = @"%";
                // Java argument indexes start at 1, so .NET index 2 becomes "3$". Example: "{2,5}"
                // leaves width "5" and gives "%3$5s".
                if (argNum > -1)
                    javaNumberMask += (argNum + 1) + "$";

                if (negativeAlignment)
                    javaNumberMask += "-";

                javaNumberMask += width;

                if (precision.Length > 0)
                    javaNumberMask += "." + precision;

                javaNumberMask += numberFormatChar;

                // The new mask contains no '{', so the search from openCurly + 1 moves on to the
                // next placeholder.
                _g1363._g1391(ref result, openCurly, closeCurly - openCurly + 1, javaNumberMask);
            }
        }

        // "}}" escapes are collapsed only after every placeholder is done, so they can't be
        // confused with a closing brace.
        result = result.Replace("}}", "}");

        result = "\"" + result + "\"";
        return result;
    }

    /// <summary>
    /// Strips each Nullable&lt; and its matching '&gt;', leaving the inner type:
    /// Nullable&lt;int&gt; becomes int.
    /// </summary>
    internal static void RemoveNullable(ref string code)
    {
        _g1363._g1393(ref code, "System.Nullable<", "Nullable<", true, false, true);

        int nullablePos = -1;
        while ((nullablePos = _g1363.Copyright_LorriVik_g1400(code, "Nullable<", nullablePos + 1, false, true)) > -1)
        {
            int openAngle = _g1353._g1361(code, '<', nullablePos);
            int closeAngle = _g102._g119(code, openAngle);

            // The closing angle is removed first because it lies after nullablePos, so removing it
            // leaves nullablePos valid.
            code = code.Remove(closeAngle, 1);
            code = code.Remove(nullablePos, "Nullable<".Length);
        }
    }

    private static void ConvertCharMethods(ref string code)
    {
        // Returns early when there is no '.', the same shortcut as ConvertConsole.
        if (_g1353._g1361(code, '.') == -1)
            return;

        // The qualified form is folded before the bare Char, and both become char before the
        // char.X renames below so that every spelling is caught.
        _g1363._g1393(ref code, "System.Char", "char", true, false, true);
        _g1363._g1393(ref code, "Char", "char", true, false, true);
        _g1363._g1393(ref code, "char.GetNumericValue", "Character.getNumericValue", true, false, true);
        _g1363._g1393(ref code, "char.IsControl", "Character.isISOControl", true, false, true);
        _g1363._g1393(ref code, "char.IsDigit", "Character.isDigit", true, false, true);
        _g1363._g1393(ref code, "char.IsLetter", "Character.isLetter", true, false, true);
        _g1363._g1393(ref code, "char.IsLetterOrDigit", "Character.isLetterOrDigit", true, false, true);
        _g1363._g1393(ref code, "char.IsLower", "Character.isLowerCase", true, false, true);
        _g1363._g1393(ref code, "char.IsUpper", "Character.isUpperCase", true, false, true);
        _g1363._g1393(ref code, "char.IsWhiteSpace", "Character.isWhitespace", true, false, true);
        _g1363._g1393(ref code, "char.ToLower", "Character.toLowerCase", true, false, true);
        _g1363._g1393(ref code, "char.ToString", "Character.toString", true, false, true);
        _g1363._g1393(ref code, "char.ToUpper", "Character.toUpperCase", true, false, true);

        //  .NET Reference:
        //  http://msdn2.microsoft.com/en-us/library/system.globalization.unicodecategory_members.aspx
        foreach (string category in _m16.Keys)
        {
            // Both the namespace-qualified and the short enum spellings become the Character
            // constant stored in _m16 for that category.
            _g1363._g1393(ref code, "System.Globalization.UnicodeCategory." + category, "Character." + _m16[category], true, false, true);
            _g1363._g1393(ref code, "UnicodeCategory." + category, "Character." + _m16[category], true, false, true);
        }

        int categoryPos = -1;
        while ((categoryPos = _g1363.Copyright_LorriVik_g1400(code, "char.GetUnicodeCategory(", categoryPos + 1, false, true)) > -1)
        {
            int openPar = _g1353._g1361(code, '(', categoryPos);
            int closePar = _g102._g107(code, openPar, BracketType.Round);
            // Calls with unbalanced brackets are skipped; for a single argument only the name is
            // replaced, so the argument stays in place.
            if (closePar > -1)
            {
                string categoryParams = _g102._g103(code, openPar, closePar).Trim();
                string[] paramsSplit = _g1363._g1397(categoryParams, ',');
                if (paramsSplit.Length == 1)
                    _g1363._g1391(ref code, categoryPos, "char.GetUnicodeCategory".Length, "Character.getType");
            }
        }

        int convertPos = -1;
        while ((convertPos = _g1363.Copyright_LorriVik_g1400(code, "char.ConvertToUtf32(", convertPos + 1, false, true)) > -1)
        {
            int openPar = _g1353._g1361(code, '(', convertPos);
            int closePar = _g102._g107(code, openPar, BracketType.Round);
            if (closePar > -1)
            {
                string convertParams = _g102._g103(code, openPar, closePar).Trim();
                string[] paramsSplit = _g1363._g1397(convertParams, ',');
                // Only the (text, index) form is converted: the whole call becomes
                // text.codePointAt(index).
                if (paramsSplit.Length == 2)
                    _g1363._g1391(ref code, convertPos, closePar - convertPos + 1, paramsSplit[0].Trim() + ".codePointAt(" + paramsSplit[1].Trim() + ")");
            }
        }
    }
}
