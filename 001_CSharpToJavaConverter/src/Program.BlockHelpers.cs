/*
 * Helper routines that a line-based converter uses to inspect and rewrite source code held as a
 * List<string>, most of them editing that list in place. The block-scanning methods walk forward
 * from an index with a fresh BlockTracker. They skip blank and comment lines, strip trailing
 * comments, and stop where the tracker reports the following block closed or where a line at depth
 * 0 stands alone as a statement; the result is an index, or lines that are commented out or
 * overwritten with the placeholder "ignore" so that indexes held elsewhere stay valid. Single-line
 * parsers split assignments, find expression boundaries, recognise casts and array brackets, and
 * adjust spacing. A last group walks #if/#elif/#else/#endif chains by nesting depth to drop
 * branches, mark them for verbatim copying, or merge continuation lines into them, reading symbol
 * lists from ConversionOptions and language choices from ConversionSettings.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Text;
using System.Runtime.InteropServices;

internal static partial class Program
{
    /// <summary>
    /// Appended to ConversionSettings.CommentStart to form a marker comment line;
    /// InsertTryCodeIntoBlock writes that line after a chain it wraps in a new block, and
    /// GetEndOfStatementIndex reads exactly that line as a closing '}' while skipping every other
    /// comment line.
    /// </summary>
    internal const string removalCode = "temp_closing_brace";
    /// <summary>
    /// Marker text for code that is to be copied without conversion;
    /// MarkConditionalBranchUnconverted and RestoreUnconvertedLine work with the same text written
    /// with two leading slashes.
    /// </summary>
    private const string copyWithoutConversionCode = "ZephyrCopyWithoutConversion";
    internal const string continueComment = "//Zephyr continue code after comment";
    /// <summary>
    /// A line starting with this marker is passed through by ProcessPreserveCode with the marker
    /// cut off; when it occurs later in a line, everything after it is handed back as trailing
    /// text.
    /// </summary>
    internal const string preserveCode = "//Zephyr multiline preserve";

    /// <summary>
    /// The ten decimal digits, searched one by one by NormalizeSpacing for a digit directly
    /// followed by a dot.
    /// </summary>
    private static readonly List<char> Digits = new List<char>() { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9' };

    internal static void CheckForCommentedClosingBrace(List<string> lines)
    {
        // Starts at -1 and is advanced at the top of the loop, and the bound re-reads lines.Count
        // each pass, so lines inserted during the scan are visited too.
        int lineNum = -1;

        while (lineNum < lines.Count - 1)
        {
            lineNum++;

            int comment = TextFunctions.IndexOf(lines[lineNum].TrimEnd(), "*/", 0, false, true);

            if (comment > -1 && !StringFunctions.StartsWith(lines[lineNum].TrimStart(), "//") && comment < lines[lineNum].TrimEnd().Length - 2 && lines[lineNum][comment + 2] != '/')
            {
                lines.Insert(lineNum + 1, lines[lineNum].Substring(comment + 2));

                if (ConversionSettings.SourceLanguage == SourceLanguageType.VisualBasic)
                {
                    lines[lineNum] = lines[lineNum].Substring(0, comment + 2);
                }
                else
                {
                    lines[lineNum] = lines[lineNum].Substring(0, comment) + "//Zephyr continue code after comment*/";
                }
            }
        }
    }

    /// <summary>
    /// Tries to pull the closing '}' of a block up onto line i by joining the following lines onto
    /// newLine with single spaces, dropping their trailing comments. Comment lines and lines
    /// already set to "ignore" are passed over, and a preprocessor line ends the attempt with
    /// false. When a line holds a '}' with no opening '{' before it on that same line, and the
    /// joined text has a closing curly found by GetActualClosingBracketIndex from position indent,
    /// the absorbed lines become "ignore", line i gets the joined text, and i moves back by one
    /// before true is returned.
    /// </summary>
    internal static bool HasClosingCurly(string newLine, List<string> lines, ref int i, int indent)
    {
        System.Text.StringBuilder newLineWithComment = new System.Text.StringBuilder(newLine);

        for (int j = i + 1; j < lines.Count; j++)
        {
            string line = lines[j].Trim();

            // Lines already absorbed by an earlier join hold "ignore"; skipping them keeps them
            // from being appended a second time.
            if (StringFunctions.StartsWith(line, "//") || line == "ignore")
            {
                continue;
            }

            // A directive between the lines could change which code is compiled, so no join is
            // attempted across it.
            if (StringFunctions.StartsWithChar(line, '#'))
            {
                return false;
            }

            string comment;
            LineFunctions.RemoveComment(ref line, out comment);

            // The joined text grows with every code line passed, even those without a '}', so on
            // success line i holds the whole span from i to j.
            newLineWithComment.Append(" " + line);

            if (StringFunctions.IndexOfChar(line, '}') > -1)
            {
                int k = -1;

                // Visits every '}' in the line from left to right, restarting the search one past
                // the last hit.
                while ((k = StringFunctions.IndexOfChar(line, '}', k + 1)) > -1)
                {
                    // A '}' at position 0 cannot have an opener before it on this line, so the
                    // bracket lookup is skipped for it; other braces count only when they do not
                    // close a '{' opened earlier on the same line.
                    if (k == 0 || StringParser.GetActualOpeningBracketIndex(line, k, BracketType.Curly) == -1)
                    {
                        if (StringParser.GetActualClosingBracketIndex(newLineWithComment.ToString(), indent, BracketType.Curly) > -1)
                        {
                            // Lines i+1 through j are now part of line i, so each is overwritten
                            // with the placeholder rather than removed, which keeps the list
                            // length and all later indexes unchanged.
                            for (int m = i + 1; m <= j; m++)
                            {
                                lines[m] = "ignore";
                            }
                                
                            lines[i] = newLineWithComment.ToString();
                            // Moving i back by one means a caller loop that increments i after
                            // this call visits the joined line i again.
                            i = i - 1;

                            return true;
                        }
                    }
                }
            }
        }

        return false;
    }

    /// <summary>
    /// Handles a line that begins with '}' while StatementTracker holds at least one open
    /// statement. When the innermost statement is a do-while block and the line is only "}", the
    /// next non-empty line, if it starts with the while keyword, is appended to it and marked
    /// "ignore". In any other block, a "} while ..." on one line is split: the while part goes to a
    /// new line at lineOut + 1 with the same indentation, carrying commentOut, and newLine keeps
    /// only the text up to the '}'.
    /// </summary>
    internal static void CheckInnerClosingCurly(ref string newLine, Stack<Syntax.StmntAndLine> StatementTracker, List<string> lines, int i, ref int lineOut, ref string commentOut)
    {
        if (StatementTracker.Count > 0 && StringFunctions.StartsWithChar(newLine.TrimStart(), '}'))
        {
            Syntax.StmntAndLine tempStmntAndLine = StatementTracker.Peek();

            if (tempStmntAndLine.stmntType == BlockType.DoWhileBlock)
            {
                if (newLine.Trim() == "}")
                {
                    //check for part of do while
                    int nextIndex = LineFunctions.GetIndexOfFirstNonEmptyLine(lines, i + 1);

                    if (nextIndex > -1 && StringFunctions.StartsWith(lines[nextIndex].TrimStart(), Keywords.While))
                    {
                        // Joins with one space, so "}" and "while (x);" become "} while (x);" and
                        // the closing line of the do block carries its condition.
                        newLine = newLine + " " + lines[nextIndex].Trim();
                        lines[nextIndex] = "ignore";

                        // ConversionForm.previousLine is kept in step with the joined line, so
                        // code reading the previous line sees the merged text.
                        ConversionForm.previousLine = newLine;

                        return;
                    }
                }
            }
            else
            {
                int indexOfClose = StringFunctions.IndexOfChar(newLine, '}');

                // Here the enclosing statement is not a do-while, so a while after the brace
                // starts a separate loop and is moved to its own line.
                if (StringFunctions.StartsWith(newLine.Substring(indexOfClose + 1).TrimStart(), Keywords.While))
                {
                    int indexOfWhile = StringFunctions.IndexOf(newLine, Keywords.While, indexOfClose + 1);

                    // lineOut advances first, so the while part is inserted directly after the
                    // line currently being written.
                    lineOut = lineOut + 1;

                    if (commentOut.Length > 0)
                    {
                        // The pending trailing comment moves with the while part and commentOut is
                        // cleared, so it is not written again after the '}' line.
                        lines.Insert(lineOut, TextFunctions.GetIndent(newLine) + newLine.Substring(indexOfWhile) + " //" + commentOut);
                        commentOut = "";
                    }
                    else
                    {
                        lines.Insert(lineOut, TextFunctions.GetIndent(newLine) + newLine.Substring(indexOfWhile));
                    }

                    // For "    } while (x)" this leaves "    }", while the inserted line reads "
                    // while (x)".
                    newLine = newLine.Substring(0, indexOfClose + 1);
                }
            }
        }
    }

    /// <summary>
    /// Comments out line i and then the statement that follows it. Each later line, including blank
    /// and comment lines, is commented out until the BlockTracker reports the block closed, which
    /// ends the run on the closing line. If a code line is reached that CheckLine does not accept
    /// while the tracker depth is still 0, that single line is taken as the whole statement.
    /// </summary>
    internal static void CommentOutStatement(ref string line, List<string> lines, int i)
    {
        line = LineFunctions.CommentOut(line);

        BlockTracker tracker = new BlockTracker();

        for (int j = i + 1; j < lines.Count; j++)
        {
            string nextLine = lines[j].Trim();

            // Blank lines and comment lines are not fed to the tracker, so they cannot open or
            // close blocks, but they still fall through and are commented out below.
            if (!StringFunctions.StartsWith(nextLine, ConversionSettings.CommentStart) && nextLine.Length > 0)
            {
                string comment;
                // The trailing comment is cut before CheckLine so braces inside it do not change
                // the depth.
                LineFunctions.RemoveComment(ref nextLine, out comment);

                bool blockClosed;
                if (tracker.CheckLine(nextLine, out blockClosed))
                {
                    if (blockClosed)
                    {
                        lines[j] = LineFunctions.CommentOut(lines[j]);
                        return;
                    }
                }
                else if (tracker.Depth == 0)
                {
                    lines[j] = LineFunctions.CommentOut(lines[j]);
                    return;
                }
            }

            // Reached for every line inside the statement that did not end it, so a block body is
            // commented out line by line.
            lines[j] = LineFunctions.CommentOut(lines[j]);
        }
    }

    /// <summary>
    /// Same walk as the overload above, but it starts at start itself and has no separate current
    /// line to comment out.
    /// </summary>
    internal static void CommentOutStatement(List<string> lines, int start)
    {
        BlockTracker tracker = new BlockTracker();

        for (int j = start; j < lines.Count; j++)
        {
            string nextLine = lines[j].Trim();

            if (!StringFunctions.StartsWith(nextLine, ConversionSettings.CommentStart) && nextLine.Length > 0)
            {
                string comment;
                LineFunctions.RemoveComment(ref nextLine, out comment);

                bool blockClosed;
                if (tracker.CheckLine(nextLine, out blockClosed))
                {
                    if (blockClosed)
                    {
                        lines[j] = LineFunctions.CommentOut(lines[j]);
                        return;
                    }
                }
                else if (tracker.Depth == 0)
                {
                    lines[j] = LineFunctions.CommentOut(lines[j]);
                    return;
                }
            }

            lines[j] = LineFunctions.CommentOut(lines[j]);
        }
    }

    /// <summary>
    /// Deletes the first [...] group of the line, closed by the bracket that matches the first '[',
    /// together with any spaces after it. For "[Serializable] public class A" the result is "public
    /// class A". The line needs at least one '['.
    /// </summary>
    internal static void RemoveArrayBrackets(ref string line)
    {
        int openIndex = StringFunctions.IndexOfChar(line, '[');
        int closeIndex = StringParser.GetMatchingClosingBracketIndex(line, openIndex, BracketType.Square);

        line = line.Substring(0, openIndex) + line.Substring(closeIndex + 1).TrimStart();
    }

    /// <summary>
    /// Like the overload above, but first returns the text inside the brackets as dimensions. Any
    /// "][" or "] [" inside it becomes ", ", and one trailing comma is dropped, so "[3, ]" gives
    /// "3" and the line loses the bracket group.
    /// </summary>
    internal static void RemoveArrayBrackets(ref string line, out string dimensions)
    {
        int openIndex = StringFunctions.IndexOfChar(line, '[');
        int closeIndex = StringParser.GetMatchingClosingBracketIndex(line, openIndex, BracketType.Square);

        dimensions = line.Substring(openIndex + 1, closeIndex - openIndex - 1).TrimEnd();

        TextFunctions.Replace(ref dimensions, "][", ", ", true, false, true);
        TextFunctions.Replace(ref dimensions, "] [", ", ", true, false, true);

        if (StringFunctions.EndsWithChar(dimensions, ','))
        {
            dimensions = dimensions.Substring(0, dimensions.Length - 1).TrimEnd();
        }

        line = line.Substring(0, openIndex) + line.Substring(closeIndex + 1).TrimStart();
    }

    /// <summary>
    /// Returns the index of the ']' that closes the indexer opened at openIndex, following up to
    /// count further indexers that start immediately after it. In "a[1][2][3]" with openIndex 1,
    /// count 0 gives 3, count 1 gives 6 and count 2 gives 9; a count larger than the number of
    /// adjacent groups stops at the last one. Returns -1 when openIndex is -1 or a bracket on the
    /// way has no match.
    /// </summary>
    internal static int GetEndOfArrayIndexers(string line, int openIndex, int count)
    {
        if (openIndex == -1)
        {
            return -1;
        }

        int closeIndex = StringParser.GetActualClosingBracketIndex(line, openIndex, BracketType.Square);
        int found = 0;
        bool searching = true;

        while (searching)
        {
            if (closeIndex == -1)
            {
                return -1;
            }

            // A ']' at the very end of the line, or one not followed directly by '[', ends the run
            // of indexers.
            if (line.Length > closeIndex + 1)
            {
                if (line[closeIndex + 1] == '[')
                {
                    // With count 0 the first closing bracket is returned even when another indexer
                    // follows.
                    if (count == 0)
                    {
                        searching = false;
                    }
                    else
                    {
                        closeIndex = StringParser.GetActualClosingBracketIndex(line, closeIndex + 1, BracketType.Square);
                        found++;

                        if (found == count)
                        {
                            searching = false;
                        }
                    }
                }
                else
                {
                    searching = false;
                }
            }
            else
            {
                searching = false;
            }
        }

        return closeIndex;
    }

    /// <summary>
    /// Reports whether the statement on this line is followed by a block whose '{' sits at the
    /// start of the next non-empty line, and returns that line's index. A line ending with ';' is
    /// complete and does not open a block here; a '{' at the end of the line itself is not
    /// considered by this overload, and openCurlyIndex is -1 whenever false is returned.
    /// </summary>
    internal static bool OpensBlock(string line, List<string> lines, int i, out int openCurlyIndex)
    {
        if (StringFunctions.EndsWithChar(line, ';'))
        {
            openCurlyIndex = -1;
            return false;
        }

        int nextIndex = LineFunctions.GetNextNonEmptyLine(lines, i + 1, true);

        if (nextIndex > -1 && StringFunctions.IndexOfChar(lines[nextIndex], '{') > -1 && StringFunctions.StartsWithChar(lines[nextIndex].TrimStart(), '{'))
        {
            openCurlyIndex = nextIndex;
            return true;
        }

        openCurlyIndex = -1;
        return false;
    }

    /// <summary>
    /// Same test without the index, with one addition: a line that itself ends with '{' also counts
    /// as opening a block.
    /// </summary>
    internal static bool OpensBlock(string line, List<string> lines, int i)
    {
        if (StringFunctions.EndsWithChar(line, ';'))
        {
            return false;
        }

        int nextIndex = LineFunctions.GetNextNonEmptyLine(lines, i + 1, true);

        if (nextIndex > -1 && StringFunctions.IndexOfChar(lines[nextIndex], '{') > -1 && StringFunctions.StartsWithChar(lines[nextIndex].TrimStart(), '{'))
        {
            return true;
        }

        // Checked after the next-line test, so either brace placement returns true.
        if (StringFunctions.EndsWithChar(line, '{'))
        {
            return true;
        }

        return false;
    }

    internal static bool StartsWithClosingCurly(string line)
    {
        return StringFunctions.StartsWithChar(line, '}');
    }

    /// <summary>
    /// Returns the index of the line where the block starting at start closes, or -1 if the tracker
    /// reports no close before the end of the list. Blank lines and ordinary comment lines are
    /// skipped.
    /// </summary>
    internal static int GetEndOfStatementIndex(List<string> lines, int start)
    {
        BlockTracker tracker = new BlockTracker();

        for (int j = start; j < lines.Count; j++)
        {
            string line = lines[j].Trim();

            if (line.Length == 0)
            {
                continue;
            }

            // The removal marker written by InsertTryCodeIntoBlock is the one comment line not
            // skipped: it is replaced by "}" so the tracker counts it as the close of the block it
            // stands for.
            if (StringFunctions.StartsWith(line, ConversionSettings.CommentStart))
            {
                if (line != ConversionSettings.CommentStart + removalCode)
                {
                    continue;
                }

                line = "}";
            }

            string comment;
            LineFunctions.RemoveComment(ref line, out comment);

            bool blockClosed;
            if (tracker.CheckLine(line, out blockClosed))
            {
                if (blockClosed)
                {
                    return j;
                }
            }
        }

        return -1;
    }

    /// <summary>
    /// Collects, in order, the untrimmed text of every line from start up to the end of the current
    /// block that matches text. exactMatch compares whole lines; otherwise startsWith tests the
    /// beginning of the line; with neither set, text may occur anywhere. The scan ends as soon as
    /// the tracker reports the block closed, and that closing line is not tested for a match.
    /// </summary>
    internal static void FindLinesInBlock(List<string> lines, string text, int start, bool exactMatch, bool startsWith, List<string> foundLines)
    {
        BlockTracker tracker = new BlockTracker();

        for (int j = start; j < lines.Count; j++)
        {
            string line = lines[j].Trim();

            if (line.Length != 0 && !StringFunctions.StartsWith(line, ConversionSettings.CommentStart))
            {
                string comment;
                // In starts-with mode the trailing comment stays on the line, since only the
                // beginning is compared; the other modes strip it so text inside a comment does
                // not match.
                if (!startsWith)
                {
                    LineFunctions.RemoveComment(ref line, out comment);
                }

                if (exactMatch || startsWith)
                {
                    // A leading [...] group is stripped before exact or starts-with matching,
                    // unless the searched text itself starts with '['.
                    if (StringFunctions.StartsWithChar(line, '[') && !StringFunctions.StartsWithChar(text, '['))
                    {
                        RemoveArrayBrackets(ref line);
                    }
                }

                bool blockClosed;
                if (tracker.CheckLine(line, out blockClosed))
                {
                    if (blockClosed)
                    {
                        return;
                    }
                }

                if (exactMatch)
                {
                    if (line == text)
                    {
                        foundLines.Add(lines[j]);
                    }
                }
                else if (startsWith)
                {
                    if (TextFunctions.StartsWith(line, text, false, true))
                    {
                        foundLines.Add(lines[j]);
                    }
                }
                else if (TextFunctions.IndexOf(line, text, 0, false, true) > -1)
                {
                    foundLines.Add(lines[j]);
                }
            }
        }
    }

    /// <summary>
    /// Same search as FindLinesInBlock, but it records line indexes instead of line text, and its
    /// tracker is constructed with the value 1.
    /// </summary>
    internal static void FindLineIndexesInBlock(List<string> lines, string text, int start, bool exactMatch, bool startsWith, List<int> foundIndexes)
    {
        BlockTracker tracker = new BlockTracker(1);

        for (int j = start; j < lines.Count; j++)
        {
            string line = lines[j].Trim();

            if (line.Length != 0 && !StringFunctions.StartsWith(line, ConversionSettings.CommentStart))
            {
                string comment;
                if (!startsWith)
                {
                    LineFunctions.RemoveComment(ref line, out comment);
                }

                if (exactMatch || startsWith)
                {
                    if (StringFunctions.StartsWithChar(line, '[') && !StringFunctions.StartsWithChar(text, '['))
                    {
                        RemoveArrayBrackets(ref line);
                    }
                }

                bool blockClosed;
                if (tracker.CheckLine(line, out blockClosed))
                {
                    if (blockClosed)
                    {
                        return;
                    }
                }

                if (exactMatch)
                {
                    if (line == text)
                    {
                        foundIndexes.Add(j);
                    }
                }
                else if (startsWith)
                {
                    if (TextFunctions.StartsWith(line, text, false, true))
                    {
                        foundIndexes.Add(j);
                    }
                }
                else if (TextFunctions.IndexOf(line, text, 0, false, true) > -1)
                {
                    foundIndexes.Add(j);
                }
            }
        }
    }

    /// <summary>
    /// Returns the index of the first line from start that matches text, with the same three match
    /// modes as FindLinesInBlock. Unlike there, a line is tested before the tracker sees it, so the
    /// line that closes the block can still match; only after a miss does a reported close end the
    /// search with false. With ignoreBlocks set the block is not watched and the search runs to the
    /// end of the list.
    /// </summary>
    internal static bool FindLine(List<string> lines, string text, int start, bool exactMatch, bool startsWith, out int index, string excludedText, bool ignoreBlocks)
    {
        BlockTracker tracker = new BlockTracker();

        for (int j = start; j < lines.Count; j++)
        {
            string line = lines[j].Trim();

            if (line.Length != 0 && !StringFunctions.StartsWith(line, ConversionSettings.CommentStart))
            {
                string comment;
                if (!startsWith)
                {
                    LineFunctions.RemoveComment(ref line, out comment);
                }

                if (exactMatch || startsWith)
                {
                    if (StringFunctions.StartsWithChar(line, '[') && !StringFunctions.StartsWithChar(text, '['))
                    {
                        RemoveArrayBrackets(ref line);
                    }
                }

                if (exactMatch)
                {
                    // The length test is a cheap early reject before the full string comparison.
                    if (line.Length == text.Length && line == text)
                    {
                        index = j;
                        return true;
                    }
                }
                else if (startsWith)
                {
                    if (TextFunctions.StartsWith(line, text, false, true))
                    {
                        // In starts-with mode a line that also starts with excludedText is passed
                        // over and the search goes on; with text "else" and excludedText "else
                        // if", a plain else is found and else-if lines are skipped.
                        if (excludedText.Length > 0)
                        {
                            if (!TextFunctions.StartsWith(line, excludedText, false, true))
                            {
                                index = j;
                                return true;
                            }
                        }
                        else
                        {
                            index = j;
                            return true;
                        }
                    }
                }
                else if (TextFunctions.IndexOf(line, text, 0, false, true) > -1)
                {
                    index = j;
                    return true;
                }

                bool blockClosed;
                if (!ignoreBlocks && tracker.CheckLine(line, out blockClosed))
                {
                    if (blockClosed)
                    {
                        index = -1;
                        return false;
                    }
                }
            }
        }

        index = -1;
        return false;
    }

    /// <summary>
    /// Variant of FindLine that succeeds on the first line matching any of several texts, tried in
    /// array order for each line. It has no excluded text, and a leading [...] group is stripped in
    /// exact and starts-with modes whatever the texts begin with.
    /// </summary>
    internal static bool FindLine(List<string> lines, string[] texts, int start, bool exactMatch, bool startsWith, out int index, bool ignoreBlocks)
    {
        BlockTracker tracker = new BlockTracker();

        for (int j = start; j < lines.Count; j++)
        {
            string line = lines[j].Trim();

            if (line.Length != 0 && !StringFunctions.StartsWith(line, ConversionSettings.CommentStart))
            {
                string comment;
                if (!startsWith)
                {
                    LineFunctions.RemoveComment(ref line, out comment);
                }

                if (exactMatch || startsWith)
                {
                    if (StringFunctions.StartsWithChar(line, '['))
                    {
                        RemoveArrayBrackets(ref line);
                    }
                }

                if (exactMatch)
                {
                    for (int k = 0; k < texts.Length; k++)
                    {
                        if (line.Length == texts[k].Length && line == texts[k])
                        {
                            index = j;
                            return true;
                        }
                    }
                }
                else if (startsWith)
                {
                    for (int k = 0; k < texts.Length; k++)
                    {
                        if (TextFunctions.StartsWith(line, texts[k], false, true))
                        {
                            index = j;
                            return true;
                        }
                    }
                }
                else
                {
                    for (int k = 0; k < texts.Length; k++)
                    {
                        if (TextFunctions.IndexOf(line, texts[k], 0, false, true) > -1)
                        {
                            index = j;
                            return true;
                        }
                    }
                }

                bool blockClosed;
                if (!ignoreBlocks && tracker.CheckLine(line, out blockClosed))
                {
                    if (blockClosed)
                    {
                        index = -1;
                        return false;
                    }
                }
            }
        }

        index = -1;
        return false;
    }

    /// <summary>
    /// Variant of FindLine that compares the line with its whitespace removed, so "x = y" matches
    /// the text "x=y"; in exact mode the text must itself be free of whitespace to match. Match
    /// modes, excludedText and ignoreBlocks behave as in FindLine.
    /// </summary>
    internal static bool FindLineIgnoringSpaces(List<string> lines, string text, int start, bool exactMatch, bool startsWith, out int index, string excludedText, bool ignoreBlocks)
    {
        BlockTracker tracker = new BlockTracker();

        for (int j = start; j < lines.Count; j++)
        {
            string line = lines[j].Trim();

            if (line.Length != 0 && !StringFunctions.StartsWith(line, ConversionSettings.CommentStart))
            {
                string comment;
                if (!startsWith)
                {
                    LineFunctions.RemoveComment(ref line, out comment);
                }

                if (exactMatch || startsWith)
                {
                    if (StringFunctions.StartsWithChar(line, '[') && !StringFunctions.StartsWithChar(text, '['))
                    {
                        RemoveArrayBrackets(ref line);
                    }
                }

                // Removing whitespace never lengthens a line, so a trimmed line shorter than text
                // cannot match and is skipped; the check also comes before text[0] is read.
                if (line.Length >= text.Length)
                {
                    if (exactMatch)
                    {
                        // The trimmed line and its whitespace-free form share their first
                        // character, so comparing line[0] with text[0] rejects most lines before
                        // RemoveWhitespace builds a new string.
                        if (line[0] == text[0] && StringFunctions.RemoveWhitespace(line) == text)
                        {
                            index = j;
                            return true;
                        }
                    }
                    else if (startsWith)
                    {
                        if (line[0] == text[0] && TextFunctions.StartsWith(StringFunctions.RemoveWhitespace(line), text, true, true))
                        {
                            if (excludedText.Length > 0)
                            {
                                if (!TextFunctions.StartsWith(StringFunctions.RemoveWhitespace(line), excludedText, true, true))
                                {
                                    index = j;
                                    return true;
                                }
                            }
                            else
                            {
                                index = j;
                                return true;
                            }
                        }
                    }
                    else if (TextFunctions.IndexOf(StringFunctions.RemoveWhitespace(line), text, 0, true, true) > -1)
                    {
                        index = j;
                        return true;
                    }
                }

                bool blockClosed;
                if (!ignoreBlocks && tracker.CheckLine(line, out blockClosed))
                {
                    if (blockClosed)
                    {
                        index = -1;
                        return false;
                    }
                }
            }
        }

        index = -1;
        return false;
    }

    /// <summary>
    /// Array form of FindLineIgnoringSpaces: each text is tried in order against the
    /// whitespace-free line with the same length and first-character prefilters, and there is no
    /// excluded text.
    /// </summary>
    internal static bool FindLineIgnoringSpaces(List<string> lines, string[] texts, int start, bool exactMatch, bool startsWith, out int index, bool ignoreBlocks)
    {
        BlockTracker tracker = new BlockTracker();

        for (int j = start; j < lines.Count; j++)
        {
            string line = lines[j].Trim();

            if (line.Length != 0 && !StringFunctions.StartsWith(line, ConversionSettings.CommentStart))
            {
                string comment;
                if (!startsWith)
                {
                    LineFunctions.RemoveComment(ref line, out comment);
                }

                if (exactMatch || startsWith)
                {
                    if (StringFunctions.StartsWithChar(line, '['))
                    {
                        RemoveArrayBrackets(ref line);
                    }
                }

                for (int k = 0; k < texts.Length; k++)
                {
                    if (line.Length >= texts[k].Length)
                    {
                        if (exactMatch)
                        {
                            if (line[0] == texts[k][0] && StringFunctions.RemoveWhitespace(line) == texts[k])
                            {
                                index = j;
                                return true;
                            }
                        }
                        else if (startsWith)
                        {
                            if (line[0] == texts[k][0] && TextFunctions.StartsWith(StringFunctions.RemoveWhitespace(line), texts[k], true, true))
                            {
                                index = j;
                                return true;
                            }
                        }
                        else if (TextFunctions.IndexOf(StringFunctions.RemoveWhitespace(line), texts[k], 0, true, true) > -1)
                        {
                            index = j;
                            return true;
                        }
                    }
                }

                bool blockClosed;
                if (!ignoreBlocks && tracker.CheckLine(line, out blockClosed))
                {
                    if (blockClosed)
                    {
                        index = -1;
                        return false;
                    }
                }
            }
        }

        index = -1;
        return false;
    }

    /// <summary>
    /// Looks through the trailing comments of the lines that make up the following statement or
    /// block and returns the first line whose comment holds text. The scan stops at the line where
    /// the tracker, constructed with 2, reports the block closed, or at a line CheckLine does not
    /// accept while the depth is 0; the comment on that stopping line is not examined. Blank and
    /// comment-only lines are skipped.
    /// </summary>
    internal static bool FindInLineComment(List<string> lines, string text, int start, out int index)
    {
        BlockTracker tracker = new BlockTracker(2);

        for (int j = start; j < lines.Count; j++)
        {
            string line = lines[j].Trim();

            if (line.Length != 0 && !StringFunctions.StartsWith(line, ConversionSettings.CommentStart))
            {
                string comment;
                LineFunctions.RemoveComment(ref line, out comment);

                bool blockClosed;
                if (tracker.CheckLine(line, out blockClosed))
                {
                    if (blockClosed)
                    {
                        break;
                    }
                }
                else if (tracker.Depth == 0)
                {
                    break;
                }

                // A plain search locates text in the comment first; TextFunctions.IndexOf then has
                // to confirm it on the rest of the comment with its own options before the line
                // counts.
                int textIndex = StringFunctions.IndexOf(comment, text);

                if (textIndex > -1 && TextFunctions.IndexOf(comment.Substring(textIndex), text, 0, false, true) > -1)
                {
                    index = j;
                    return true;
                }
            }
        }

        index = -1;
        return false;
    }

    /// <summary>
    /// Finds the last line of the if statement at line i together with its else-if and else parts.
    /// The flags move through expecting a body, being inside a braced body, body done, and being in
    /// the else part. After a body, a line starting "elseif(" once whitespace is removed expects
    /// another body, a line that is only the else keyword enters the else part, and any other code
    /// line ends the chain at the previous code line. Blank and comment lines never change
    /// lastIndex.
    /// </summary>
    internal static int GetEndOfIfElseChain(List<string> lines, int i)
    {
        bool expectStatement = true;
        bool inBlock = false;
        bool statementDone = false;
        bool isElse = false;
        int lastIndex = i;

        BlockTracker tracker = new BlockTracker();

        for (int j = i + 1; j < lines.Count; j++)
        {
            string line = lines[j].Trim();

            if (line.Length != 0 && !StringFunctions.StartsWith(line, ConversionSettings.CommentStart))
            {
                string comment;
                LineFunctions.RemoveComment(ref line, out comment);

                bool blockClosed;
                tracker.CheckLine(line, out blockClosed);

                // A body is expected after the if or else-if line, and in the else part until a
                // braced body has begun.
                if (expectStatement || (isElse && !inBlock))
                {
                    expectStatement = false;

                    // A body line that is "{" or ends with '{' is braced and lasts until the
                    // tracker reports the close; any other line is a one-line body, and when it
                    // belongs to the else part the chain ends there.
                    if (line == "{" || StringFunctions.EndsWithChar(line, '{'))
                    {
                        inBlock = true;
                    }
                    else
                    {
                        if (isElse)
                        {
                            return j;
                        }

                        statementDone = true;
                    }
                }
                else if (inBlock)
                {
                    if (blockClosed)
                    {
                        inBlock = false;

                        if (isElse)
                        {
                            return j;
                        }

                        statementDone = true;
                    }
                }
                else if (statementDone)
                {
                    if (StringFunctions.StartsWith(StringFunctions.RemoveWhitespace(line), "elseif("))
                    {
                        expectStatement = true;
                    }
                    else if (line == Keywords.Else)
                    {
                        isElse = true;
                    }
                    else
                    {
                        // Example: with "if (a)" at i followed by "{", "x();", "}", "else",
                        // "y();", the result is i + 5; with "z();" in place of "else", this branch
                        // returns i + 3, the "}" line.
                        return lastIndex;
                    }
                }

                lastIndex = j;
            }
        }

        return lastIndex;
    }

    /// <summary>
    /// Finds where the statement after line i ends. If the first code line is one CheckLine does
    /// not accept, it is a single-line statement: singleLine is set and its index returned.
    /// Otherwise the index of the line where the tracker reports the block closed is returned, or,
    /// if the list ends first, the last code line seen; when no code line follows at all, i itself
    /// is returned.
    /// </summary>
    internal static int GetEndOfStatement(List<string> lines, int i, out bool singleLine)
    {
        singleLine = false;

        BlockTracker tracker = new BlockTracker();
        int lastIndex = i;
        bool started = false;

        for (int j = i + 1; j < lines.Count; j++)
        {
            string line = lines[j].Trim();

            if (line.Length != 0 && !StringFunctions.StartsWith(line, ConversionSettings.CommentStart))
            {
                string comment;
                LineFunctions.RemoveComment(ref line, out comment);

                bool blockClosed;
                if (tracker.CheckLine(line, out blockClosed))
                {
                    if (blockClosed)
                    {
                        return j;
                    }
                }
                else if (!started)
                {
                    singleLine = true;
                    return j;
                }

                // After the first accepted code line, lines that CheckLine does not accept are
                // treated as part of the block body instead of as a single-line statement.
                if (!started)
                {
                    started = true;
                }

                lastIndex = j;
            }
        }

        return lastIndex;
    }

    /// <summary>
    /// Removes line i and the statement after it by overwriting them with "ignore", with the same
    /// stopping rules as CommentOutStatement: a braced block up to and including the line where the
    /// tracker reports the close, or a single line the tracker does not accept at depth 0. Blank
    /// and comment lines inside the range are overwritten as well.
    /// </summary>
    internal static void RemoveStatement(ref string line, List<string> lines, int i)
    {
        line = "ignore";

        BlockTracker tracker = new BlockTracker();

        for (int j = i + 1; j < lines.Count; j++)
        {
            string nextLine = lines[j].Trim();

            if (nextLine.Length > 0 && !StringFunctions.StartsWith(nextLine, ConversionSettings.CommentStart))
            {
                string comment;
                LineFunctions.RemoveComment(ref nextLine, out comment);

                bool blockClosed;
                if (tracker.CheckLine(nextLine, out blockClosed))
                {
                    if (blockClosed)
                    {
                        lines[j] = "ignore";
                        return;
                    }
                }
                else if (tracker.Depth == 0)
                {
                    lines[j] = "ignore";
                    return;
                }
            }

            // Lines already holding the placeholder are left as they are.
            if (nextLine != "ignore")
            {
                lines[j] = "ignore";
            }
        }
    }

    /// <summary>
    /// Same removal as RemoveStatement except that line i itself is kept; only the statement after
    /// it is overwritten.
    /// </summary>
    internal static void RemoveFollowingStatement(List<string> lines, int i)
    {
        BlockTracker tracker = new BlockTracker();

        for (int j = i + 1; j < lines.Count; j++)
        {
            string nextLine = lines[j].Trim();

            if (nextLine.Length > 0 && !StringFunctions.StartsWith(nextLine, ConversionSettings.CommentStart))
            {
                string comment;
                LineFunctions.RemoveComment(ref nextLine, out comment);

                bool blockClosed;
                if (tracker.CheckLine(nextLine, out blockClosed))
                {
                    if (blockClosed)
                    {
                        lines[j] = "ignore";
                        return;
                    }
                }
                else if (tracker.Depth == 0)
                {
                    lines[j] = "ignore";
                    return;
                }
            }

            if (nextLine != "ignore")
            {
                lines[j] = "ignore";
            }
        }
    }

    /// <summary>
    /// Removes line i and the following statement exactly as RemoveStatement does, but first
    /// records every line it overwrites, starting with line i, in removedComments in their original
    /// untrimmed form.
    /// </summary>
    internal static void CheckIfEmpty(ref string line, List<string> lines, int i, List<string> removedComments)
    {
        removedComments.Add(line);
        line = "ignore";

        BlockTracker tracker = new BlockTracker();

        for (int j = i + 1; j < lines.Count; j++)
        {
            string nextLine = lines[j].Trim();

            if (nextLine.Length > 0 && !StringFunctions.StartsWith(nextLine, ConversionSettings.CommentStart))
            {
                string comment;
                LineFunctions.RemoveComment(ref nextLine, out comment);

                bool blockClosed;
                if (tracker.CheckLine(nextLine, out blockClosed))
                {
                    if (blockClosed)
                    {
                        removedComments.Add(lines[j]);
                        lines[j] = "ignore";
                        return;
                    }
                }
                else if (tracker.Depth == 0)
                {
                    removedComments.Add(lines[j]);
                    lines[j] = "ignore";
                    return;
                }
            }

            if (nextLine != "ignore")
            {
                removedComments.Add(lines[j]);
                lines[j] = "ignore";
            }
        }
    }

    /// <summary>
    /// Convenience overload that discards the index of the closing line.
    /// </summary>
    internal static void IfEmptyInclDoubleSlashSlash(List<string> lines, int i, List<string> removedComments)
    {
        int indexOfStatement;
        IfEmptyInclDoubleSlashSlash(lines, i, removedComments, out indexOfStatement);
    }

    /// <summary>
    /// Removes the block that follows line i and records its body in removedComments. Blank,
    /// comment and code lines in the body are recorded and overwritten with "ignore"; the brace
    /// line that opens the block at depth 1 is overwritten without being recorded. The line where
    /// the tracker reports the close is returned in indexOfStatement and overwritten unrecorded,
    /// except in C# code when its second character is ')' or ',' as in "});" or "},", where the
    /// line is kept.
    /// </summary>
    internal static void IfEmptyInclDoubleSlashSlash(List<string> lines, int i, List<string> removedComments, out int indexOfStatement)
    {
        indexOfStatement = -1;
        BlockTracker tracker = new BlockTracker();

        for (int j = i + 1; j < lines.Count; j++)
        {
            string nextLine = lines[j].Trim();

            if (nextLine.Length > 0 && !StringFunctions.StartsWith(nextLine, ConversionSettings.CommentStart))
            {
                string comment;
                LineFunctions.RemoveComment(ref nextLine, out comment);

                bool blockClosed;
                // Only a reported close ends the walk early; a line CheckLine does not accept is
                // removed like any other body line, since there is no depth-0 single-line stop
                // here.
                if (tracker.CheckLine(nextLine, out blockClosed))
                {
                    if (blockClosed)
                    {
                        indexOfStatement = j;

                        bool exception = false;
                        // In C# code, "});" or "}," closes a block that sits inside an expression
                        // which goes on after the brace, so that line must stay.
                        if (ConversionSettings.CodeKind == CodeType.CSharpCode && nextLine.Length > 1)
                        {
                            if (nextLine[1] == ')' || nextLine[1] == ',')
                            {
                                exception = true;
                            }
                        }

                        if (!exception)
                        {
                            lines[j] = "ignore";
                        }

                        return;
                    }
                    else if (nextLine == "{" || StringFunctions.EndsWithChar(nextLine, '{'))
                    {
                        // Only the opening brace line of the outermost block is dropped
                        // unrecorded; brace lines of nested blocks fall through and are recorded
                        // with the body.
                        if (tracker.Depth == 1)
                        {
                            lines[j] = "ignore";
                            continue;
                        }
                    }
                }
            }

            if (nextLine != "ignore")
            {
                removedComments.Add(lines[j]);
                lines[j] = "ignore";
            }
        }
    }

    /// <summary>
    /// Walks back from the line before i and returns the index of the '{' line that opens the block
    /// containing line i, or -1 if none is found. Only lines whose first non-space character is a
    /// brace count: a leading '}' adds one and a leading '{' removes one, starting from 1, and the
    /// line that brings the count to 0 is the answer. With "{", "{", "}" at indexes 0 to 2 and i =
    /// 3, the counts go 2, 1, 0 and index 0 is returned.
    /// </summary>
    internal static int GetPreviousClosingCurlyIndex(List<string> lines, int i)
    {
        int index = i - 1;
        bool closeCurlyFound = false;
        int openCurlyCount = 1;

        while (index > -1)
        {
            if (StringFunctions.IndexOfChar(lines[index], '{') > -1 && StringFunctions.StartsWithChar(lines[index].TrimStart(), '{'))
            {
                openCurlyCount = openCurlyCount - 1;
            }
            else if (StringFunctions.IndexOfChar(lines[index], '}') > -1 && StringFunctions.StartsWithChar(lines[index].TrimStart(), '}'))
            {
                openCurlyCount = openCurlyCount + 1;
            }

            if (openCurlyCount == 0)
            {
                closeCurlyFound = true;
                break;
            }

            index--;
        }

        if (closeCurlyFound)
        {
            return index;
        }
        else
        {
            return -1;
        }
    }

    /// <summary>
    /// Finds where the expression or type ending near position i begins, by scanning backwards for
    /// the punctuation in charsToSkip. A plain '=' puts the start after it and a following space;
    /// '(', '[', ',', '?', ':', '{' and '}' put it right after the character; ')' and ']' jump to
    /// their matching opener so calls and indexers stay part of the expression. For "x = foo(a,
    /// b).Bar" with i at 'B', the scan jumps from ')' at 12 to '(' at 7, then finds '=' at 2 and
    /// returns 4, the 'f' of foo.
    /// </summary>
    internal static void GetIndexOfPreviousBaseType(string line, int i, out int baseTypeIndex)
    {
        baseTypeIndex = -1;

        int indexer = i;
        char[] charsToSkip = new char[] { ']', ')', '[', '(', ',', '?', ':', '{', '}', '=' };
        int newLast = indexer;

        // newLast is the exclusive limit of the backward search and only moves left, across
        // brackets and comparison operators.
        while (newLast > 0)
        {
            indexer = line.LastIndexOfAny(charsToSkip, newLast - 1);

            if (indexer > -1)
            {
                if (indexer >= newLast)
                {
                    break;
                }

                int selectIndex = TextFunctions.IndexOfWord(line, "select", indexer, false, true);

                // The word is searched from the found character onwards, so only a select lying
                // between it and the current limit counts; the start is then placed after the word
                // and one space if present.
                if (selectIndex > -1 && selectIndex < newLast)
                {
                    int startIndex = selectIndex + "select".Length;

                    if (line[startIndex] == ' ')
                    {
                        baseTypeIndex = startIndex + 1;
                        return;
                    }
                    else
                    {
                        baseTypeIndex = startIndex;
                        return;
                    }
                }

                char currChar = line[indexer];

                if (currChar == '=')
                {
                    if (indexer > 0)
                    {
                        // An '=' after '!', '=', '<' or '>' belongs to a comparison, so the scan
                        // steps over both characters and continues to the left.
                        if (line[indexer - 1] == '!' || line[indexer - 1] == '=' || line[indexer - 1] == '<' || line[indexer - 1] == '>')
                        {
                            indexer--;
                            newLast = indexer;
                            continue;
                        }
                    }

                    // The start skips one space after the '=', so in "x = y" it is the index of y.
                    if (line[indexer + 1] == ' ')
                    {
                        baseTypeIndex = indexer + 2;
                        return;
                    }
                    else
                    {
                        baseTypeIndex = indexer + 1;
                        return;
                    }
                }
                else if (currChar == ')' || currChar == ']')
                {
                    if (currChar == ')')
                    {
                        int startParenth = StringParser.GetActualOpeningBracketIndex(line, indexer, BracketType.Round);

                        // For Visual Basic, parentheses preceded by Function or Sub are a lambda's
                        // parameter list, so the expression starts right after the ')' instead of
                        // including them.
                        if (ConversionSettings.SourceLanguage == SourceLanguageType.VisualBasic)
                        {
                            string prevWord = TextConverter.GetLastWordOrChar(line.Substring(0, startParenth));

                            if (prevWord == "Function" || prevWord == "Sub")
                            {
                                baseTypeIndex = indexer + 1;
                                return;
                            }
                        }

                        indexer = startParenth;
                    }
                    else if (currChar == ']')
                    {
                        indexer = StringParser.GetActualOpeningBracketIndex(line, indexer, BracketType.Square);
                    }

                    // An opener at position 0 leaves nothing further to scan, so the keyword
                    // fallback below decides.
                    if (indexer == 0)
                    {
                        break;
                    }

                    newLast = indexer;
                    continue;
                }
                else
                {
                    // Any other punctuation in the set bounds the expression directly: in "f(a,
                    // b)" with i at 'b', the ',' at 3 gives 4.
                    baseTypeIndex = indexer + 1;
                    return;
                }
            }
            else
            {
                break;
            }
        }

        // When no bounding punctuation is found, the start falls after a leading statement keyword
        // plus one space, or on the first non-space character. For "  yield return x" this is 2 +
        // 12 + 1 = 15, the x.
        if (TextFunctions.StartsWith(line.TrimStart(), "yield return", false, true))
        {
            baseTypeIndex = line.Length - line.TrimStart().Length + "yield return".Length + 1;
        }
        else if (TextFunctions.StartsWith(line.TrimStart(), Keywords.Return, false, true))
        {
            baseTypeIndex = line.Length - line.TrimStart().Length + Keywords.Return.Length + 1;
        }
        else if (TextFunctions.StartsWith(line.TrimStart(), Keywords.Throw, false, true))
        {
            baseTypeIndex = line.Length - line.TrimStart().Length + Keywords.Throw.Length + 1;
        }
        else if (TextFunctions.StartsWith(line.TrimStart(), Keywords.Goto, false, true))
        {
            baseTypeIndex = line.Length - line.TrimStart().Length + Keywords.Goto.Length + 1;
        }
        else if (TextFunctions.StartsWith(line.TrimStart(), "else if", false, true))
        {
            baseTypeIndex = line.Length - line.TrimStart().Length + "else if".Length + 1;
        }
        else
        {
            baseTypeIndex = line.Length - line.TrimStart().Length;
        }
    }

    /// <summary>
    /// Forward counterpart of GetIndexOfPreviousBaseType: returns the index of the last character
    /// of the expression that starts after position i. Parenthesised groups, indexers, string
    /// literals and, in C# code, brace groups are jumped over whole; the first other character from
    /// the set (']', ')', ',', ':', '}', or '{' outside C#) ends the expression, and the index just
    /// before it is returned. For "foo(a).b, c" with i at 0, the group (a) is skipped and the ','
    /// at 8 gives 7, the b.
    /// </summary>
    internal static void GetIndexOfFirstPostBaseType(string line, int i, out int statementStartIndex)
    {
        statementStartIndex = -1;

        int indexer = i;
        char[] charsToSkip = new char[] { '[', '(', ']', ')', ',', '\"', '{', '}', ':' };
        int newLast = indexer;
        // The loop needs at least one character after newLast and a hit beyond it; IndexOfAny
        // returning -1 ends it.
        while (line.Length > newLast + 1 && (indexer = line.IndexOfAny(charsToSkip, newLast + 1)) > newLast)
        {
            char currChar = line[indexer];

            if (currChar != '(' && currChar != '[' && currChar != '\"' && (currChar != '{' || ConversionSettings.CodeKind != CodeType.CSharpCode))
            {
                statementStartIndex = indexer - 1;
                return;
            }

            if (currChar == '(')
            {
                int close = StringParser.GetActualClosingBracketIndex(line, indexer, BracketType.Round);

                // An unclosed '(' stops the scan, and the end-of-line result below is used.
                if (close == -1)
                {
                    break;
                }

                indexer = close;
            }
            else if (currChar == '[')
            {
                indexer = StringParser.GetActualClosingBracketIndex(line, indexer, BracketType.Square);
            }
            else if (currChar == '\"')
            {
                // The quoted text returned by GetTextEnclosedInDoubleQuotes is used only for its
                // length, to move past the whole literal.
                indexer = indexer + (TextFunctions.GetTextEnclosedInDoubleQuotes(line.Substring(indexer))).Length - 1;
            }
            else if (currChar == '{')
            {
                indexer = StringParser.GetActualClosingBracketIndex(line, indexer, BracketType.Curly);
            }

            if (indexer >= line.Length)
            {
                break;
            }

            newLast = indexer;
        }

        // With no bounding character the expression runs to the end of the line, except that a
        // Visual Basic line ending in " Then" stops just before that space and keyword.
        if (ConversionSettings.SourceLanguage == SourceLanguageType.VisualBasic && StringFunctions.EndsWith(line.TrimEnd(), " Then"))
        {
            statementStartIndex = line.Length - " Then".Length - 1;

            return;
        }

        statementStartIndex = line.Length - 1;
    }

    /// <summary>
    /// Maps a four-digit hexadecimal code to the letter written after a backslash for that control
    /// character: carriage return, line feed, form feed, vertical tab, tab and backspace. Case is
    /// ignored through ToUpper, so "000a" gives 'n'; any other code gives '\0', which callers can
    /// test for.
    /// </summary>
    internal static char GetEscapeCharacter(string hexCode)
    {
        switch (hexCode.ToUpper())
        {
            case "000D":
                return 'r';
            case "000A":
                return 'n';
            case "000C":
                return 'f';
            case "000B":
                return 'v';
            case "0009":
                return 't';
            case "0008":
                return 'b';
            default:
                return '\0';
        }
    }

    /// <summary>
    /// Reads three ';'-separated parts from the text bounded by the parentheses that open at the
    /// first '(': the source expression, the source type and the destination type, each trimmed.
    /// For "f(a; int; long)" they are "a", "int" and "long". Without a '(' or with any number of
    /// parts other than three, all three stay empty.
    /// </summary>
    internal static void GetTypes(string line, out string sourceExp, out string sourceType, out string destType)
    {
        sourceExp = "";
        sourceType = "";
        destType = "";

        int indexOfOpenParen = TextFunctions.IndexOf(line, '(', 0);

        if (indexOfOpenParen == -1)
        {
            return;
        }

        string fullArg = StringParser.GetBoundedString(line, indexOfOpenParen, BracketType.Round);

        string[] split = TextFunctions.Split(fullArg, ';');

        if (split.Length != 3)
        {
            return;
        }

        sourceExp = split[0].Trim();
        sourceType = split[1].Trim();
        destType = split[2].Trim();
    }

    /// <summary>
    /// Shortcut for the full overload that passes false for isIncrementDecrement and drops the
    /// pointer and reference flags.
    /// </summary>
    internal static void GetConvertedType(string line, bool checkForType, out string value, out string leftOfOperator, out string rightOfOperator)
    {
        bool isPointer;
        bool isReference;
        GetConvertedType(line, checkForType, false, out value, out leftOfOperator, out rightOfOperator, out isPointer, out isReference);
    }

    /// <summary>
    /// Breaks an assignment or increment into its target (value), the declared type before it
    /// (leftOfOperator) and the value assigned (rightOfOperator). Postfix and compound increments
    /// and decrements by one are rewritten first: "i++" and "i += 1" both give value "i" and right
    /// side "i + 1". Otherwise the line is split at its first '='; with no '=', value is empty and
    /// the whole trimmed line is the right side.
    /// </summary>
    internal static void GetConvertedType(string line, bool checkForType, bool isIncrementDecrement, out string value, out string leftOfOperator, out string rightOfOperator, out bool isPointer, out bool isReference)
    {
        isPointer = false;
        leftOfOperator = "";
        isReference = false;

        if (StringFunctions.EndsWith(line.TrimEnd(), "++"))
        {
            int incrementOperator = StringFunctions.IndexOf(line, "++");
            value = line.Substring(0, incrementOperator).Trim();
            rightOfOperator = value + " + 1";
            return;
        }
        
        // Whitespace is removed before the test, so "i+= 1" and "i += 1" are both caught; the
        // target is the text before the first "+=" in the original line.
        if (StringFunctions.EndsWith(StringFunctions.RemoveWhitespace(line), "+=1"))
        {
            int incrementOperator = StringFunctions.IndexOf(line, "+=");
            value = line.Substring(0, incrementOperator).Trim();
            rightOfOperator = value + " + 1";
            return;
        }

        if (StringFunctions.EndsWith(line.TrimEnd(), "--"))
        {
            int decrementOperator = StringFunctions.IndexOf(line, "--");
            value = line.Substring(0, decrementOperator).Trim();
            rightOfOperator = value + " - 1";
            return;
        }
        
        if (StringFunctions.EndsWith(StringFunctions.RemoveWhitespace(line), "-=1"))
        {
            int decrementOperator = StringFunctions.IndexOf(line, "-=");
            value = line.Substring(0, decrementOperator).Trim();
            rightOfOperator = value + " - 1";
            return;
        }

        int operatorIndex = StringFunctions.IndexOfChar(line, '=');

        if (operatorIndex == -1)
        {
            value = "";
            rightOfOperator = line.Trim();
            return;
        }

        rightOfOperator = line.Substring(operatorIndex + 1).Trim();

        string left = line.Substring(0, operatorIndex).Trim();

        // With checkForType the text left of '=' is split at its last space into type and name.
        // For "int* p = q", leftOfOperator is "int" with isPointer set from the trailing '*',
        // value is "p" and rightOfOperator "q".
        if (checkForType)
        {
            int index = StringFunctions.LastIndexOfChar(left, ' ');

            if (index > -1)
            {
                leftOfOperator = left.Substring(0, index).Trim();
                if (StringFunctions.EndsWithChar(leftOfOperator, '*'))
                {
                    isPointer = true;
                }
                // Pointer '*' and handle '^' markers and spaces are trimmed from the end of the
                // type so only the bare type name remains.
                leftOfOperator = leftOfOperator.TrimEnd(new char [] { '*', '^', ' ' });

                value = left.Substring(index + 1).Trim();

                // In C++ and C# code a '*' attached to the name, as in "int *p", also marks a
                // pointer and is removed from the name.
                if (ConversionSettings.CodeKind == CodeType.CPlusCode || ConversionSettings.CodeKind == CodeType.CSharpCode)
                {
                    if (StringFunctions.StartsWithChar(value, '*'))
                    {
                        isPointer = true;
                    }
                    value = value.TrimStart(new char[] { '*', '^', ' ' });
                }
            }
            else
            {
                // A left side with no space has no type, so the whole of it is the name.
                value = left;
            }
        }
        else
        {
            value = left;
        }
    }

    /// <summary>
    /// Splits the text left of the first '=' at its last space into a declared type and a name,
    /// trimming '*', '^' and spaces from the end of the type. A last space lying inside angle
    /// brackets is not a split point, so then the whole left side is the name; with no '=' both
    /// outputs are empty. For "Dictionary&lt;int, string&gt; d = x" the type is "Dictionary&lt;int,
    /// string&gt;" and the name "d".
    /// </summary>
    internal static void GetLeftOfOperator(string line, out string value, out string leftOfOperator)
    {
        int operatorIndex = StringFunctions.IndexOfChar(line, '=');

        if (operatorIndex == -1)
        {
            value = "";
            leftOfOperator = "";
            return;
        }

        string left = line.Substring(0, operatorIndex).Trim();

        int index = StringFunctions.LastIndexOfChar(left, ' ');

        if (index > -1 && !StringParser.IsInsideBrackets(left, index, BracketType.Angle))
        {
            string preSpace = left.Substring(0, index).Trim();
            leftOfOperator = preSpace.TrimEnd(new char[] { '*', '^', ' ' });
            value = left.Substring(index + 1).Trim();
        }
        else
        {
            leftOfOperator = "";
            value = left;
        }
    }

    /// <summary>
    /// Returns the type at the end of text, keeping the array brackets or generic arguments that
    /// close it. A trailing [...] is taken with the word before it and a single space if one stood
    /// between them, so "static int []" gives "int []"; if generic arguments come before the
    /// brackets, the word before the '&lt;' is taken with everything after it, so "public
    /// List&lt;int&gt;[]" gives "List&lt;int&gt;[]". Text ending in '&gt;' works the same way, and
    /// anything else returns only the last word.
    /// </summary>
    internal static string GetTypeAsString(string text)
    {
        int lastIndex;

        text = text.TrimEnd(new char[] { ' ' });

        if (text[text.Length - 1] == ']')
        {
            lastIndex = StringParser.GetMatchingOpeningBracketIndex(text, text.Length - 1, BracketType.Square);

            string trailingChars = "";
            if (text[lastIndex - 1] == ' ')
            {
                trailingChars = " ";
            }

            string shortenedLine = text.Substring(0, lastIndex);

            if (StringFunctions.EndsWithChar(shortenedLine.TrimEnd(), '>'))
            {
                int greaterThanIndex = StringFunctions.LastIndexOfChar(shortenedLine, '>');

                int closeIndex = StringParser.GetActualOpeningBracketIndex(shortenedLine, greaterThanIndex, BracketType.Angle);

                return TextConverter.GetLastWord(shortenedLine.Substring(0, closeIndex)) + text.Substring(closeIndex);
            }
            else
            {
                return TextConverter.GetLastWord(shortenedLine) + trailingChars + text.Substring(lastIndex);
            }
        }
        else if (text[text.Length - 1] == '>')
        {
            lastIndex = StringParser.GetActualOpeningBracketIndex(text, text.Length - 1, BracketType.Angle);

            return TextConverter.GetLastWord(text.Substring(0, lastIndex)) + text.Substring(lastIndex);
        }
        else
        {
            return TextConverter.GetLastWord(text);
        }
    }

    /// <summary>
    /// Unwraps the block that follows: line i becomes "ignore", and in the following block the
    /// opening brace line at depth 1 and the line where the tracker reports the close are
    /// overwritten too, while the lines between them stay in place. Blank and comment lines are
    /// skipped, and the scan ends at the close.
    /// </summary>
    internal static void RemovedUnneededCasts(ref string line, List<string> lines, int i)
    {
        line = "ignore";

        BlockTracker tracker = new BlockTracker();

        for (int j = i + 1; j < lines.Count; j++)
        {
            string nextLine = lines[j].Trim();

            if (!StringFunctions.StartsWith(nextLine, ConversionSettings.CommentStart) && nextLine.Length > 0)
            {
                string comment;
                LineFunctions.RemoveComment(ref nextLine, out comment);

                bool blockClosed;
                if (tracker.CheckLine(nextLine, out blockClosed))
                {
                    if (blockClosed)
                    {
                        lines[j] = "ignore";
                        return;
                    }

                    if (nextLine == "{" || StringFunctions.EndsWithChar(nextLine, '{'))
                    {
                        if (tracker.Depth == 1)
                        {
                            lines[j] = "ignore";
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Tests whether methodName at indexOfMethod is followed, apart from a leading comment trimmed
    /// by TrimLeadingComment, by keyword, and returns the keyword's index or -1. methodCall
    /// requires an argument list in parentheses right after the name, and jaggedArray requires a
    /// [...] group, placed after the parentheses when both are set. On success parsedArgs holds the
    /// text from the name through that last ')' or ']'; when neither flag is set, or on failure, it
    /// keeps methodName.
    /// </summary>
    internal static int GetArgsAfterMethodName(string text, int indexOfMethod, string methodName, string keyword, bool methodCall, bool jaggedArray, out string parsedArgs)
    {
        parsedArgs = methodName;

        if (methodCall)
        {
            if (TextFunctions.GetTheNextCharacter(text, indexOfMethod + methodName.Length) == '(')
            {
                int openParenth = StringFunctions.IndexOfChar(text, '(', indexOfMethod);
                int closeParenth = StringParser.GetActualClosingBracketIndex(text, openParenth, BracketType.Round);

                if (jaggedArray)
                {
                    if (TextFunctions.GetTheNextCharacter(text, closeParenth + 1) == '[')
                    {
                        int openSq = StringFunctions.IndexOfChar(text, '[', closeParenth + 1);
                        int closeSq = StringParser.GetMatchingClosingBracketIndex(text, openSq, BracketType.Square);

                        if (TextFunctions.StartsWith(TextFunctions.TrimLeadingComment(text.Substring(closeSq + 1)), keyword, false, true))
                        {
                            parsedArgs = text.Substring(indexOfMethod, 1 + closeSq - indexOfMethod);

                            // The keyword is searched from the ']' onwards, so an occurrence of
                            // the same word inside the arguments is not returned.
                            return StringFunctions.IndexOf(text, keyword, closeSq);
                        }
                        else
                        {
                            return -1;
                        }
                    }
                    else
                    {
                        return -1;
                    }
                }
                else
                {
                    if (TextFunctions.StartsWith(TextFunctions.TrimLeadingComment(text.Substring(closeParenth + 1)), keyword, false, true))
                    {
                        parsedArgs = text.Substring(indexOfMethod, 1 + closeParenth - indexOfMethod);

                        return StringFunctions.IndexOf(text, keyword, closeParenth);
                    }
                    else
                    {
                        return -1;
                    }
                }
            }
            else
            {
                return -1;
            }
        }
        else
        {
            if (jaggedArray)
            {
                if (TextFunctions.GetTheNextCharacter(text, indexOfMethod + methodName.Length) == '[')
                {
                    int openSq = StringFunctions.IndexOfChar(text, '[', indexOfMethod);
                    int closeSq = StringParser.GetMatchingClosingBracketIndex(text, openSq, BracketType.Square);

                    if (TextFunctions.StartsWith(TextFunctions.TrimLeadingComment(text.Substring(closeSq + 1)), keyword, false, true))
                    {
                        parsedArgs = text.Substring(indexOfMethod, 1 + closeSq - indexOfMethod);

                        return StringFunctions.IndexOf(text, keyword, closeSq);
                    }
                    else
                    {
                        return -1;
                    }
                }
                else
                {
                    return -1;
                }
            }
            else
            {
                if (TextFunctions.StartsWith(TextFunctions.TrimLeadingComment(text.Substring(indexOfMethod + methodName.Length)), keyword, false, true))
                {
                    return StringFunctions.IndexOf(text, keyword, indexOfMethod + methodName.Length);
                }
                else
                {
                    return -1;
                }
            }
        }
    }

    /// <summary>
    /// Looks for code that continues a statement across the directives of the #if block at start
    /// and copies that continuation into every branch. At each #elif, #else and #endif of depth 1 a
    /// ConditionalBranch is recorded; when the last code line before that directive qualifies, the
    /// following lines are fed to StabilizeLine one by one while each continues the text built so
    /// far. Only the first branch that finds a continuation collects its lines; later ones just
    /// record that they merged. The list is edited at the matching #endif, and the return value
    /// tells whether anything merged.
    /// </summary>
    internal static bool MergeContinuationIntoConditionalBranches(List<string> lines, int start)
    {
        List<ConditionalBranch> branches = new List<ConditionalBranch>();
        List<int> continuationLines = new List<int>();
        string continuation = "";
        bool hasElse = false;
        bool merged = false;
        int depth = 0;

        for (int j = start; j < lines.Count; j++)
        {
            // Depth 1 means directly inside the #if at start; directives of nested #if blocks are
            // left alone.
            if (depth == 1)
            {
                if (StringFunctions.StartsWith(lines[j].TrimStart(), "#else"))
                {
                    hasElse = true;
                }

                if (StringFunctions.StartsWith(lines[j].TrimStart(), "#elif") || StringFunctions.StartsWith(lines[j].TrimStart(), "#else") || StringFunctions.StartsWith(lines[j].TrimStart(), "#endif"))
                {
                    branches.Add(new ConditionalBranch(j, false));

                    int previousIndex = LineFunctions.GetPreviousNonEmptyLine(lines, j - 1);

                    // A branch whose last non-empty line is another directive has no code line to
                    // continue.
                    if (previousIndex > -1 && !StringFunctions.StartsWithChar(lines[previousIndex].TrimStart(), '#'))
                    {
                        // In sources other than Visual Basic, a line starting with '[' is not
                        // taken as a statement that could continue.
                        if (ConversionSettings.SourceLanguage == SourceLanguageType.VisualBasic || !StringFunctions.StartsWithChar(lines[previousIndex].TrimStart(), '['))
                        {
                            string previousLine = lines[previousIndex].TrimEnd(new char[] { '\r' });
                            string previousComment;
                            LineFunctions.RemoveComment(ref previousLine, out previousComment);

                            bool done = false;
                            int searchIndex = j - 1;
                            bool found = false;
                            string joined = "";

                            while (!done)
                            {
                                int nextIndex = LineFunctions.GetNextNonEmptyLine(lines, searchIndex + 1, true);

                                if (nextIndex <= -1)
                                {
                                    break;
                                }

                                searchIndex = nextIndex;

                                string nextLine = lines[nextIndex];
                                string nextComment;
                                LineFunctions.RemoveComment(ref nextLine, out nextComment);

                                string trimmedNextLine = nextLine.Trim();

                                if (trimmedNextLine.Length > 0)
                                {
                                    // The candidate is checked against the branch's last line plus
                                    // everything joined so far, so several continuation lines in a
                                    // row can be accepted; each check gets a new empty stack.
                                    string combinedLine = previousLine + joined;
                                    bool isContinuation;
                                    int firstIndex;
                                    int secondIndex;
                                    MelneTor.CSharpCodeCleanup.StabilizeLine(ref combinedLine, trimmedNextLine, new Stack<string>(), false, out isContinuation, out firstIndex, out secondIndex);

                                    if (isContinuation)
                                    {
                                        // The branch is flagged even when a continuation was
                                        // already collected, so later branches also get the shared
                                        // continuation appended to their last line.
                                        branches[branches.Count - 1].Merged = true;

                                        // Only the continuation found first is collected; a later
                                        // branch neither extends nor replaces it.
                                        if (!merged)
                                        {
                                            found = true;

                                            if (!continuationLines.Contains(nextIndex))
                                            {
                                                continuationLines.Add(nextIndex);
                                            }

                                            if (continuation.Length == 0)
                                            {
                                                continuation = nextLine;
                                            }
                                            else
                                            {
                                                continuation = continuation + " " + nextLine.TrimStart();
                                            }

                                            // joined follows the collected continuation, so the
                                            // next candidate is tested against the extended
                                            // statement.
                                            joined = continuation;
                                        }
                                    }
                                    else
                                    {
                                        done = true;
                                    }
                                }
                            }

                            if (found)
                            {
                                merged = true;
                            }
                        }
                    }
                }
            }

            // Depth is raised after the branch handling, so the #if at start is not taken as a
            // branch end; at depth 0 the loop simply waits for it.
            if (StringFunctions.StartsWith(lines[j].TrimStart(), "#if"))
            {
                depth++;
            }
            else if (StringFunctions.StartsWith(lines[j].TrimStart(), "#endif"))
            {
                if (depth == 1)
                {
                    // Without any merge nothing is changed and false is returned.
                    if (!merged)
                    {
                        break;
                    }

                    // The continuation lines are overwritten rather than removed, so the recorded
                    // branch indexes stay valid for the steps that follow.
                    foreach (int continuationIndex in continuationLines)
                    {
                        lines[continuationIndex] = "ignore";
                    }

                    // With no #else, one is added before #endif together with the continuation:
                    // the second Insert at the same index goes above the first, so "#else" ends up
                    // before the continuation line.
                    if (!hasElse)
                    {
                        int endifIndex = j;
                        lines.Insert(endifIndex, continuation);
                        lines.Insert(endifIndex, TextFunctions.GetIndent(lines[start]) + "#else");
                    }

                    // Branches are handled from last to first, so an Insert at one branch cannot
                    // shift the recorded indexes of branches still to be processed.
                    for (int k = branches.Count - 1; k >= 0; k--)
                    {
                        if (branches[k].Merged)
                        {
                            // A merged branch gets the continuation appended to the line just
                            // above its directive, with that line's comment moved to the end;
                            // other branches get the continuation as a new line before their
                            // directive.
                            string branchLine = lines[branches[k].LineIndex - 1].TrimEnd(new char[] { '\r' });
                            string branchComment;
                            LineFunctions.RemoveComment(ref branchLine, out branchComment);

                            string newLine = branchLine + " " + continuation.TrimStart();

                            if (branchComment.Length > 0)
                            {
                                newLine = newLine + " " + ConversionSettings.CommentStart + branchComment;
                            }

                            lines[branches[k].LineIndex - 1] = newLine;
                        }
                        else
                        {
                            lines.Insert(branches[k].LineIndex, continuation);
                        }
                    }

                    break;
                }

                depth--;
            }
        }

        return merged;
    }

    /// <summary>
    /// Tells whether typeName at index is used as a cast: it must be wrapped directly as
    /// "(typeName)", the ')' must be followed by something that starts an operand (an identifier
    /// start, a digit or '('), and the '(' must not follow an identifier character, digit or '_'.
    /// So "(int)x" is a cast and "foo(int)x" is not. In C# code "as typeName?" also counts. The
    /// name must not reach the end of the line.
    /// </summary>
    internal static bool IsCast(string line, string typeName, int index)
    {
        if (index + typeName.Length < line.Length)
        {
            if (TextFunctions.GetThePreviousCharacter(line, index - 1) == '(' && TextFunctions.GetTheNextCharacter(line, index + typeName.Length) == ')')
            {
                int openParenth = StringFunctions.LastIndexOfChar(line, '(', index - 1);
                int closeParenth = StringFunctions.IndexOfChar(line, ')', index + typeName.Length);

                if (closeParenth + 1 < line.Length)
                {
                    char nextChar = TextFunctions.GetTheNextCharacter(line, closeParenth + 1);

                    if (TextConverter.IsIdentifierStart(nextChar) || char.IsDigit(nextChar) || nextChar == '(')
                    {
                        // A '(' at the start of the line has nothing before it that could make it
                        // part of a call.
                        if (openParenth == 0)
                        {
                            return true;
                        }

                        char previousChar = TextFunctions.GetThePreviousCharacter(line, openParenth - 1);

                        if (!TextConverter.IsIdentifierChar(previousChar) && !char.IsDigit(previousChar) && previousChar != '_')
                        {
                            return true;
                        }
                    }
                }
            }
            else if (ConversionSettings.CodeKind == CodeType.CSharpCode && line[index + typeName.Length] == '?' && StringFunctions.EndsWith(line.Substring(0, index), " as "))
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// True for a line that starts with "if (" or "if(" and ends with ')', so an if header followed
    /// by a brace or a comment on the same line does not qualify.
    /// </summary>
    internal static bool IfStatement(string newStatement)
    {
        return StringFunctions.IndexOfChar(newStatement, '(') > -1 &&
            newStatement[newStatement.Length - 1] == ')' &&
            (StringFunctions.StartsWith(newStatement.TrimStart(), "if (") || StringFunctions.StartsWith(newStatement.TrimStart(), "if("));
    }

    /// <summary>
    /// Same test for "else if", with or without a space before the parenthesis.
    /// </summary>
    internal static bool ElseIfStatement(string newStatement)
    {
        return StringFunctions.IndexOfChar(newStatement, '(') > -1 &&
            newStatement[newStatement.Length - 1] == ')' &&
            (StringFunctions.StartsWith(newStatement.TrimStart(), "else if (") || StringFunctions.StartsWith(newStatement.TrimStart(), "else if("));
    }

    /// <summary>
    /// Unlike the if tests, the line need not end with ')', so "while (x);" also matches.
    /// </summary>
    internal static bool WhileStatement(string newStatement)
    {
        return StringFunctions.IndexOfChar(newStatement, '(') > -1 &&
            (StringFunctions.StartsWith(newStatement.TrimStart(), "while (") || StringFunctions.StartsWith(newStatement.TrimStart(), "while("));
    }

    /// <summary>
    /// Matches the closing part of a do loop, "} while (...)" or "}while(...)", which must contain
    /// a '('.
    /// </summary>
    internal static bool DoWhileStatement(string newStatement)
    {
        return StringFunctions.IndexOfChar(newStatement, '}') > -1 &&
                StringFunctions.IndexOfChar(newStatement, '(') > -1 &&
                (StringFunctions.StartsWith(newStatement.TrimStart(), "}while") ||
                    StringFunctions.StartsWith(newStatement.TrimStart(), "} while"));
    }

    /// <summary>
    /// Same shape test as IfStatement, for a for header.
    /// </summary>
    internal static bool ForStatement(string newStatement)
    {
        return StringFunctions.IndexOfChar(newStatement, '(') > -1 &&
            newStatement[newStatement.Length - 1] == ')' &&
            (StringFunctions.StartsWith(newStatement.TrimStart(), "for (") || StringFunctions.StartsWith(newStatement.TrimStart(), "for("));
    }

    /// <summary>
    /// Inserts statement as the first line inside the block that begins on line i + 1, provided
    /// line i - 1 does not end with ';' and is not a // comment, and line i + 1 starts with '{'.
    /// Statements starting with "//#" or "///#" are not inserted this way. Returns whether the
    /// insert happened; i needs a line on each side.
    /// </summary>
    internal static bool InsertIntoBlock(List<string> lines, string statement, int i)
    {
        if (i > 0 && i + 1 < lines.Count && !StringFunctions.StartsWith(statement.TrimStart(), "//#") && !StringFunctions.StartsWith(statement.TrimStart(), "///#") && !StringFunctions.EndsWithChar(lines[i - 1].TrimEnd(), ';') && !StringFunctions.StartsWith(lines[i - 1].TrimStart(), "//") && StringFunctions.StartsWithChar(lines[i + 1].TrimStart(), '{'))
        {
            // Index i + 2 is the line right after the '{' line.
            lines.Insert(i + 2, statement);
            return true;
        }

        return false;
    }

    /// <summary>
    /// Drops the ';' from a line ending in "};" when that '}' has no opener on the same line, so "
    /// };" becomes "    }". A line such as "x = {1};" is kept because its '}' closes a brace opened
    /// on that line; foundCurly tells the caller whether the line changed.
    /// </summary>
    internal static void RemoveClosingCurlyFromLine(ref string line, out bool foundCurly)
    {
        foundCurly = false;

        if (StringFunctions.EndsWith(line.TrimEnd(), "};"))
        {
            string trimmedLine = line.Trim();

            // A trimmed length of 2 means the line is exactly "};", so no bracket lookup is
            // needed.
            if (trimmedLine.Length == 2 || StringParser.GetActualOpeningBracketIndex(trimmedLine, trimmedLine.Length - 2, BracketType.Curly) == -1)
            {
                foundCurly = true;
                line = line.TrimEnd(new char[] { ';' });
            }
        }
    }

    /// <summary>
    /// Appends an else line and an opening brace line to outputLine, each prefixed by IndentCode
    /// and CatchVariable, then indents every output line from i to the end of the if/else chain
    /// found there by GetEndOfIfElseChain. After the chain it inserts the removal marker comment,
    /// which GetEndOfStatementIndex later reads as the '}' closing the new block.
    /// </summary>
    internal static void InsertTryCodeIntoBlock(StringBuilder outputLine, List<string> outputLines, int i, string CatchVariable)
    {
        outputLine.Append(TextFunctions.IndentCode + CatchVariable + Keywords.Else);
        outputLine.Append(TextFunctions.IndentCode + CatchVariable + "{");

        int endTryIndex = GetEndOfIfElseChain(outputLines, i);

        if (endTryIndex == -1)
        {
            return;
        }

        // The range is inclusive, so the chain's last line is indented too.
        for (int k = i; k <= endTryIndex; k++)
        {
            outputLines[k] = TextFunctions.IndentCode + outputLines[k];
        }

        outputLines.Insert(endTryIndex + 1, CatchVariable + ConversionSettings.CommentStart + removalCode);
    }

    /// <summary>
    /// Looks at the first non-space character after a two-character operator at index: isIdentifier
    /// when it can start an identifier, isOther in every other case, including when the operator
    /// ends the line. Exactly one of the two flags is set.
    /// </summary>
    internal static void CheckCharAfterOperator(string line, int index, out bool isIdentifier, out bool isOther)
    {
        if (index + 2 >= line.Length)
        {
            isOther = true;
            isIdentifier = false;
            return;
        }

        char nextChar = line.Substring(index + 2).Trim()[0];

        if (TextConverter.IsIdentifierStart(nextChar))
        {
            isIdentifier = true;
            isOther = false;
            return;
        }

        isOther = true;
        isIdentifier = false;
    }

    /// <summary>
    /// Removes every declared item whose LineIndex is at or after lineIndex; the loop runs
    /// backwards so RemoveAt does not skip the next item.
    /// </summary>
    internal static void RemoveItemsFromLine(int lineIndex, List<DeclaredItem> items)
    {
        for (int k = items.Count - 1; k >= 0; k--)
        {
            if (items[k].LineIndex >= lineIndex)
            {
                items.RemoveAt(k);
            }
        }
    }

    /// <summary>
    /// Adds text to every branch of the #if block found from start. In each branch the first code
    /// line gets text.TrimEnd() written directly in front of its trimmed content; a branch that
    /// reaches the next #elif or #else before any code gets text as a line of its own. When the
    /// block has no #else, "#else" and text are inserted before its #endif. Directives are matched
    /// with whitespace removed, so "# if" counts as "#if".
    /// </summary>
    internal static void InsertIntoConditionalBranches(List<string> lines, string text, int start)
    {
        int depth = 0;
        bool pending = false;
        bool inElse = false;

        for (int j = start; j < lines.Count; j++)
        {
            string line = StringFunctions.RemoveWhitespace(lines[j]);

            if (StringFunctions.StartsWith(line, "#if"))
            {
                depth++;
            }
            else if (StringFunctions.StartsWith(line, "#endif"))
            {
                if (depth == 1)
                {
                    if (inElse)
                    {
                        break;
                    }

                    // Two inserts at the same index: "#else" ends up above text, and both sit
                    // above the #endif.
                    lines.Insert(j, text);
                    lines.Insert(j, "#else");
                    return;
                }

                depth--;
            }

            // Depth is updated first, so the #if line itself is seen at depth 1 and starts the
            // first branch.
            if (depth == 1)
            {
                if (pending)
                {
                    if (lines[j].Trim().Length > 0 && !StringFunctions.StartsWith(line, ConversionSettings.CommentStart) && !StringFunctions.StartsWithChar(line, '#'))
                    {
                        lines[j] = text.TrimEnd() + lines[j].TrimStart();
                        pending = false;
                    }
                    else if (StringFunctions.StartsWith(line, "#elif") || StringFunctions.StartsWith(line, "#else"))
                    {
                        // Inserting before the directive shifts it down by one, so the next
                        // iteration meets it again with pending cleared and starts the following
                        // branch from it.
                        lines.Insert(j, text);
                        pending = false;
                    }
                }
                else if (StringFunctions.StartsWith(line, "#if") || StringFunctions.StartsWith(line, "#elif"))
                {
                    pending = true;
                }
                else if (StringFunctions.StartsWith(line, "#else"))
                {
                    pending = true;
                    // inElse records that the block has its own #else, so nothing is added at
                    // #endif.
                    inElse = true;
                }
            }
        }
    }

    /// <summary>
    /// Returns the index of the #endif that closes the #if at line i, counting nested #if blocks,
    /// or -1 if none follows. For "#if A", "#if B", "#endif", "#endif" with i = 0, the depth goes
    /// 2, 1, 0 and index 3 is returned.
    /// </summary>
    internal static int GetMatchingEndifIndex(List<string> lines, int i)
    {
        int depth = 1;

        for (int j = i + 1; j < lines.Count; j++)
        {
            string line = StringFunctions.RemoveWhitespace(lines[j]);

            if (StringFunctions.StartsWith(line, "#if"))
            {
                depth++;
            }
            else if (StringFunctions.StartsWith(line, "#endif"))
            {
                depth--;

                if (depth == 0)
                {
                    return j;
                }
            }
        }

        return -1;
    }

    /// <summary>
    /// Handles the preserve and continue markers on one line. A line that starts with preserveCode
    /// is normalized, keeps its indentation, loses the marker and is flagged preserved; if the
    /// marker appears later, the text after it goes to trailingText and the line is cut before it.
    /// Afterwards any remaining marker text without its slashes is removed, and the continue
    /// marker, if present, is deleted with continued set. Lines of at most one non-space character
    /// are left unchanged.
    /// </summary>
    internal static void ProcessPreserveCode(ref string line, out string trailingText, out bool preserved, out bool continued)
    {
        trailingText = "";
        preserved = false;
        continued = false;

        if (line.Trim().Length > 1)
        {
            if (StringFunctions.StartsWith(line.TrimStart(), preserveCode))
            {
                line = TextFunctions.NormalizeLine(line);
                line = TextFunctions.GetIndent(line) + line.TrimStart().Substring(preserveCode.Length);
                preserved = true;
            }
            else
            {
                int index = StringFunctions.IndexOf(line, preserveCode);

                if (index > -1)
                {
                    trailingText = line.Substring(index).Substring(preserveCode.Length);
                    line = line.Substring(0, index).TrimEnd();
                }
            }

            TextFunctions.Replace(ref line, preserveCode.TrimStart(new char[] { '/' }), "", true, false, true);

            if (line.Contains(continueComment))
            {
                continued = true;
                line = line.Replace(continueComment, "");
            }
        }
    }

    /// <summary>
    /// For an #if or #elif line whose condition names symbols from the ';'-separated
    /// ConversionOptions.SymbolsToRemove, removes the code of that branch through
    /// IgnoreConditionalBranch. isDefined is set only when every symbol ORed in the condition is in
    /// the list: with "DEBUG;TRACE", "#if DEBUG || TRACE" sets it, while "#if DEBUG || X" matches
    /// but leaves it false. Nothing happens when the list is empty, the line is no #if or #elif, or
    /// no symbol matches.
    /// </summary>
    internal static void RemoveUndefinedConditionalCode(string line, List<string> lines, int i, out bool isDefined)
    {
        isDefined = false;

        if (ConversionOptions.SymbolsToRemove.Length == 0)
        {
            return;
        }

        string directive = line.Trim();
        bool isElseIf;

        if (StringFunctions.StartsWith(directive, "#elif"))
        {
            isElseIf = true;
        }
        else
        {
            if (!StringFunctions.StartsWith(directive, "#if"))
            {
                return;
            }

            isElseIf = false;
        }

        string[] symbols = ConversionOptions.SymbolsToRemove.Split(new char[] { ';' });
        bool anyMatched;
        bool allMatched;
        EvaluateCondition(directive, symbols, out anyMatched, out allMatched);

        isDefined = anyMatched && allMatched;

        if (anyMatched)
        {
            IgnoreConditionalBranch(isElseIf, lines, i, isDefined);
        }
    }

    /// <summary>
    /// Same evaluation against ConversionOptions.SymbolsToCopy, but the matched branch is marked to
    /// be copied without conversion by MarkConditionalBranchUnconverted, and isDefined is never set
    /// for an #elif line.
    /// </summary>
    internal static void CopyConditionalCodeWithoutConversion(string line, List<string> lines, int i, out bool isDefined)
    {
        isDefined = false;

        if (ConversionOptions.SymbolsToCopy.Length == 0)
        {
            return;
        }

        string directive = line.Trim();
        bool isElseIf;

        if (StringFunctions.StartsWith(directive, "#elif"))
        {
            isElseIf = true;
        }
        else
        {
            if (!StringFunctions.StartsWith(directive, "#if"))
            {
                return;
            }

            isElseIf = false;
        }

        string[] symbols = ConversionOptions.SymbolsToCopy.Split(new char[] { ';' });
        bool anyMatched;
        bool allMatched;
        EvaluateCondition(directive, symbols, out anyMatched, out allMatched);

        isDefined = !isElseIf && anyMatched && allMatched;

        if (anyMatched)
        {
            MarkConditionalBranchUnconverted(isElseIf, lines, i, isDefined);
        }
    }

    /// <summary>
    /// Compares the parts of an #if or #elif condition, split on '|', with symbols. anyMatched
    /// turns true when a part equals one of them; allMatched starts false if the directive contains
    /// '=' and otherwise becomes false at the first part that matches nothing. A condition
    /// containing '&amp;' leaves anyMatched false, so conjunctions trigger nothing. A non-matching
    /// part ends the loop only after a match: "#if X || DEBUG" with DEBUG listed still reaches
    /// DEBUG, ending with anyMatched true and allMatched false.
    /// </summary>
    internal static void EvaluateCondition(string directive, string[] symbols, out bool anyMatched, out bool allMatched)
    {
        anyMatched = false;
        allMatched = StringFunctions.IndexOfChar(directive, '=') == -1;

        if (StringFunctions.IndexOfChar(directive, '&') > -1)
        {
            return;
        }

        string condition;

        if (StringFunctions.StartsWith(directive, "#if"))
        {
            condition = directive.Substring("#if".Length).Trim();
        }
        else if (StringFunctions.StartsWith(directive, "#elif"))
        {
            condition = directive.Substring("#elif".Length).Trim();
        }
        else
        {
            return;
        }

        foreach (string part in TextFunctions.Split(condition, '|'))
        {
            // Extra '|' characters left from splitting "||" are trimmed off so each part is the
            // bare symbol; a negated name such as "!DEBUG" does not equal "DEBUG".
            string symbol = part.Trim().Trim(new char[] { '|' }).Trim();
            bool found = false;

            for (int k = 0; k < symbols.Length; k++)
            {
                if (symbol == symbols[k])
                {
                    anyMatched = true;
                    found = true;
                    break;
                }
            }

            if (!found)
            {
                allMatched = false;

                if (anyMatched)
                {
                    return;
                }
            }
        }
    }

    /// <summary>
    /// Undoes the copy marker: when a line starts with it, every occurrence is removed and the
    /// line's trailing comment is split off again into comment.
    /// </summary>
    internal static void RestoreUnconvertedLine(ref string line, ref string comment)
    {
        if (StringFunctions.StartsWith(line.TrimStart(), "//ZephyrCopyWithoutConversion"))
        {
            line = line.Replace("//ZephyrCopyWithoutConversion", "");
            LineFunctions.RemoveComment(ref line, out comment);
        }
    }

    /// <summary>
    /// Deletes the code of the branch opened by the directive at line i by overwriting its lines
    /// with "ignore", up to the #elif or #else reported by LineFunctions.FindElseOrElif, or else up
    /// to the matching #endif. When the directive is an #if and isDefined is set, a following #elif
    /// becomes #if, or the #else and #endif lines are removed so the else code stays
    /// unconditionally, or with neither the #endif is removed. The directive line itself is not
    /// changed here, and nothing happens without a matching #endif.
    /// </summary>
    internal static void IgnoreConditionalBranch(bool isElseIf, List<string> lines, int i, bool isDefined)
    {
        int endifIndex = GetMatchingEndifIndex(lines, i);

        if (endifIndex == -1)
        {
            return;
        }

        int elseIndex;
        int elifIndex;

        if (LineFunctions.FindElseOrElif(lines, i + 1, out elseIndex, out elifIndex))
        {
            // An #elif is handled before an #else, so the branch ends at the #elif whenever one is
            // reported.
            if (elifIndex > -1)
            {
                if (!isElseIf)
                {
                    if (isDefined)
                    {
                        lines[elifIndex] = lines[elifIndex].Replace("#elif", "#if");
                    }
                }

                for (int k = i + 1; k < elifIndex; k++)
                {
                    lines[k] = "ignore";
                }

                return;
            }

            if (!isElseIf)
            {
                if (isDefined)
                {
                    lines[endifIndex] = "ignore";
                    lines[elseIndex] = "ignore";
                }
            }

            for (int k = i + 1; k < elseIndex; k++)
            {
                lines[k] = "ignore";
            }

            return;
        }

        if (!isElseIf)
        {
            if (isDefined)
            {
                lines[endifIndex] = "ignore";
            }
        }

        for (int k = i + 1; k < endifIndex; k++)
        {
            lines[k] = "ignore";
        }
    }

    /// <summary>
    /// Same walk as IgnoreConditionalBranch, but the branch lines are kept and prefixed with the
    /// copy marker after NormalizeLine, so RestoreUnconvertedLine can later give them back
    /// unconverted.
    /// </summary>
    internal static void MarkConditionalBranchUnconverted(bool isElseIf, List<string> lines, int i, bool isDefined)
    {
        int endifIndex = GetMatchingEndifIndex(lines, i);

        if (endifIndex == -1)
        {
            return;
        }

        int elseIndex;
        int elifIndex;

        if (LineFunctions.FindElseOrElif(lines, i + 1, out elseIndex, out elifIndex))
        {
            if (elifIndex > -1)
            {
                if (!isElseIf)
                {
                    if (isDefined)
                    {
                        lines[elifIndex] = lines[elifIndex].Replace("#elif", "#if");
                    }
                }

                for (int k = i + 1; k < elifIndex; k++)
                {
                    lines[k] = "//ZephyrCopyWithoutConversion" + TextFunctions.NormalizeLine(lines[k]);
                }

                return;
            }

            if (!isElseIf)
            {
                if (isDefined)
                {
                    lines[endifIndex] = "ignore";
                    lines[elseIndex] = "ignore";
                }
            }

            for (int k = i + 1; k < elseIndex; k++)
            {
                lines[k] = "//ZephyrCopyWithoutConversion" + TextFunctions.NormalizeLine(lines[k]);
            }

            return;
        }

        if (!isElseIf)
        {
            if (isDefined)
            {
                lines[endifIndex] = "ignore";
            }
        }

        for (int k = i + 1; k < endifIndex; k++)
        {
            lines[k] = "//ZephyrCopyWithoutConversion" + TextFunctions.NormalizeLine(lines[k]);
        }
    }

    /// <summary>
    /// Applies a set sequence of spacing adjustments to one line. It spaces out "=new" and
    /// "return(" or "throw(", closes gaps inside brackets, before commas and inside "&lt; =", "&gt;
    /// =", "+ =" and "- =", and collapses "x = x += 1" to "x += 1". In C++ and Java code a number
    /// ending in a dot gets a trailing 0. For every code kind a space before a final ';' is
    /// dropped, and a space is added after any '&gt;' or ']' directly followed by an identifier
    /// start.
    /// </summary>
    internal static void NormalizeSpacing(ref string line, List<string> lines, ref int i)
    {
        if (StringFunctions.IndexOfChar(line, '=') > -1)
        {
            TextFunctions.Replace(ref line, " =new ", " = new ", true, false, true);
            TextFunctions.Replace(ref line, "=new ", " = new ", true, false, true);
        }

        if (StringFunctions.IndexOfChar(line, '(') > -1)
        {
            // For example return(x) becomes return (x); the space goes before the first '(' in the
            // line.
            if (StringFunctions.StartsWith(line.TrimStart(), "return(") || StringFunctions.StartsWith(line.TrimStart(), "throw("))
            {
                int openParenth = StringFunctions.IndexOfChar(line, '(');
                line = line.Insert(openParenth, " ");
            }
        }

        TextFunctions.Replace(ref line, "< =", "<=", true, false, true);
        TextFunctions.Replace(ref line, "> =", ">=", true, false, true);
        TextFunctions.Replace(ref line, ") (", ")(", true, false, true);
        TextFunctions.Replace(ref line, "( ", "(", true, false, true);
        TextFunctions.Replace(ref line, " )", ")", true, false, true);
        TextFunctions.Replace(ref line, "] [", "][", true, false, true);
        TextFunctions.Replace(ref line, "[ ", "[", true, false, true);
        TextFunctions.Replace(ref line, " ]", "]", true, false, true);
        TextFunctions.Replace(ref line, ", ]", ",]", true, false, true);
        TextFunctions.Replace(ref line, "[ ]", "[]", true, false, true);
        TextFunctions.Replace(ref line, ") [", ")[", true, false, true);
        TextFunctions.Replace(ref line, " ,", ",", true, false, true);
        TextFunctions.Replace(ref line, ",}", "}", true, false, true);
        TextFunctions.Replace(ref line, ", }", "}", true, false, true);
        TextFunctions.Replace(ref line, "+ =", "+=", true, false, true);
        TextFunctions.Replace(ref line, "- =", "-=", true, false, true);
        // After "+ =" has been joined, a "++=" is split back into "++ =", so the
        // compound-assignment search below does not read it as "+=".
        TextFunctions.Replace(ref line, "++=", "++ =", true, false, true);
        TextFunctions.Replace(ref line, "--=", "-- =", true, false, true);

        int operatorIndex = StringFunctions.IndexOf(line, "+=");

        if (operatorIndex == -1)
        {
            operatorIndex = StringFunctions.IndexOf(line, "-=");
        }

        if (operatorIndex == -1)
        {
            operatorIndex = StringFunctions.IndexOf(line, "*=");
        }

        if (operatorIndex == -1)
        {
            operatorIndex = StringFunctions.IndexOf(line, "/=");
        }

        // When the same target appears on both sides of a plain '=' before the compound operator,
        // the duplicate is dropped: "x = x += 1" gives target and source "x" and becomes "x += 1"
        // with the original indentation.
        if (operatorIndex > -1)
        {
            string beforeOperator = line.Substring(0, operatorIndex);
            int equalsIndex = StringFunctions.IndexOfChar(beforeOperator, '=');

            if (equalsIndex > -1 && equalsIndex + 1 < line.Length)
            {
                string target = beforeOperator.Substring(0, equalsIndex).Trim();
                string source = beforeOperator.Substring(equalsIndex + 1).Trim();

                if (target == source)
                {
                    line = TextFunctions.GetIndent(line) + target + " " + line.Substring(operatorIndex);
                }
            }
        }

        // A digit followed by a dot and then neither a digit nor an identifier start gets a 0
        // after the dot: "2." becomes "2.0", and "2.f" becomes "2.0f" when nothing digit- or
        // identifier-like follows the f.
        if (ConversionSettings.CodeKind == CodeType.CPlusCode || ConversionSettings.CodeKind == CodeType.JavaCode)
        {
            foreach (char digit in Digits)
            {
                int index = -1;

                while ((index = TextFunctions.IndexOf(line, digit + ".", index + 1, true, true)) > -1)
                {
                    // A dot at the very end of the line is left alone.
                    if (index + 2 == line.Length)
                    {
                        break;
                    }

                    char nextChar = line[index + 2];

                    if (nextChar == 'f' || nextChar == 'F')
                    {
                        char afterChar = index + 3 < line.Length ? line[index + 3] : ' ';

                        if (!char.IsDigit(afterChar) && !TextConverter.IsIdentifierStart(afterChar))
                        {
                            line = line.Insert(index + 2, "0");
                        }
                    }
                    else if (!char.IsDigit(nextChar) && !TextConverter.IsIdentifierStart(nextChar))
                    {
                        line = line.Insert(index + 2, "0");
                    }
                }
            }
        }

        // "x = 1 ;" becomes "x = 1;"; a line that is only ";" is kept.
        if (StringFunctions.EndsWith(line, " ;") && line.Trim() != ";")
        {
            line = line.TrimEnd(new char[] { ';' }).TrimEnd() + ";";
        }

        int greaterThanIndex = -1;

        // Each search restarts one past the last '>', so an inserted space is passed over;
        // "List<int>x" becomes "List<int> x".
        while ((greaterThanIndex = TextFunctions.IndexOf(line, '>', greaterThanIndex + 1)) > -1)
        {
            if (greaterThanIndex + 1 < line.Length && TextConverter.IsIdentifierStart(line[greaterThanIndex + 1]))
            {
                line = line.Insert(greaterThanIndex + 1, " ");
            }
        }

        int closeSquareIndex = -1;

        // Same for ']': "int[]x" becomes "int[] x".
        while ((closeSquareIndex = TextFunctions.IndexOf(line, ']', closeSquareIndex + 1)) > -1)
        {
            if (closeSquareIndex + 1 < line.Length && TextConverter.IsIdentifierStart(line[closeSquareIndex + 1]))
            {
                line = line.Insert(closeSquareIndex + 1, " ");
            }
        }
    }

    /// <summary>
    /// Rewrites a comparison of the expression between start and end with the "== 0" found at or
    /// after end. If a '!' stands before the expression, it is removed and "==" becomes "&gt;", so
    /// "!a == 0" turns into "a &gt; 0" and start and end move one to the left. Otherwise a
    /// following "== false" is folded in, "a == 0 == false" becoming "a &gt; 0", and a following
    /// "== true" is dropped, leaving "a == 0".
    /// </summary>
    internal static void InvertZeroComparison(ref string line, ref int start, ref int end)
    {
        int compareIndex = StringFunctions.IndexOf(line, "== 0", end);

        if (start > 0 && TextFunctions.GetThePreviousCharacter(line, start - 1) == '!')
        {
            // The comparison lies after the '!', so replacing it first leaves the position of the
            // '!' unchanged for the removal below.
            TextFunctions.ReplaceAt(ref line, compareIndex, 2, ">");

            int notIndex = StringFunctions.LastIndexOfChar(line, '!', start - 1);
            line = line.Remove(notIndex, 1);

            start = start - 1;
            end = end - 1;

            // If removing the '!' left two spaces before the expression, one is removed as well
            // and the positions shift again.
            if (StringFunctions.EndsWith(line.Substring(0, start), "  "))
            {
                line = line.Remove(start - 1, 1);
                start = start - 1;
                end = end - 1;
            }

            return;
        }

        int afterCompare = compareIndex + "== 0".Length;

        if (StringFunctions.StartsWith(line.Substring(afterCompare).TrimStart(), "== false") || StringFunctions.StartsWith(line.Substring(afterCompare).TrimStart(), "==false"))
        {
            int endIndex = StringFunctions.IndexOf(line, "false", afterCompare) + "false".Length;
            TextFunctions.ReplaceAt(ref line, compareIndex, endIndex - compareIndex, "> 0");
            return;
        }

        if (StringFunctions.StartsWith(line.Substring(afterCompare).TrimStart(), "== true") || StringFunctions.StartsWith(line.Substring(afterCompare).TrimStart(), "==true"))
        {
            int endIndex = StringFunctions.IndexOf(line, "true", afterCompare) + "true".Length;
            TextFunctions.ReplaceAt(ref line, compareIndex, endIndex - compareIndex, "== 0");
        }
    }

    /// <summary>
    /// Detects an assignment whose target is wrapped in parentheses: the character before start
    /// must be '(' and the next character from end must be an '=' that does not begin "==". On
    /// success openIndex is the last '(' before start and closeIndex its matching ')'; a line
    /// beginning with the using keyword is excluded. When the first test fails both outputs are -1;
    /// when it passes but the later check fails, they keep the positions found.
    /// </summary>
    internal static bool IsParenthesizedAssignment(string line, int start, int end, out int openIndex, out int closeIndex)
    {
        if (start > 0 && TextFunctions.GetThePreviousCharacter(line, start - 1) == '(' && end < line.Length && TextFunctions.GetTheNextCharacter(line, end) == '=' && !StringFunctions.StartsWith(line.Substring(end).TrimStart(), "=="))
        {
            openIndex = StringFunctions.LastIndexOfChar(line, '(', start - 1);
            closeIndex = StringParser.GetActualClosingBracketIndex(line, openIndex, BracketType.Round);

            if (closeIndex > -1 && !TextFunctions.StartsWith(line.TrimStart(), Keywords.Using, false, true))
            {
                return true;
            }
        }
        else
        {
            openIndex = -1;
            closeIndex = -1;
        }

        return false;
    }

    /// <summary>
    /// Joins the next non-empty line onto this one when this line does not end with ';' and the
    /// next one starts with ')', '(' or ',', marking it "ignore" and setting skipSearch. The text
    /// is appended without a space, so "foo(a" followed by ", b);" gives "foo(a, b);".
    /// </summary>
    internal static void MoveTheComment(ref string line, List<string> lines, int i, out bool skipSearch)
    {
        skipSearch = false;

        if (StringFunctions.EndsWithChar(line, ';'))
        {
            return;
        }

        if (i + 1 < lines.Count)
        {
            int nextLine = LineFunctions.GetNextNonEmptyLine(lines, i + 1, false);

            if (nextLine > -1)
            {
                if (StringFunctions.StartsWithChar(lines[nextLine].TrimStart(), ')') || StringFunctions.StartsWithChar(lines[nextLine].TrimStart(), '(') || StringFunctions.StartsWithChar(lines[nextLine].TrimStart(), ','))
                {
                    line = line + lines[nextLine].Trim();

                    lines[nextLine] = "ignore";

                    skipSearch = true;
                }
            }
        }
    }

    /// <summary>
    /// Removes only the first declared item with exactly this name, then stops.
    /// </summary>
    internal static void RemoveItemByName(string name, List<DeclaredItem> items)
    {
        for (int k = 0; k < items.Count; k++)
        {
            if (items[k].Name == name)
            {
                items.RemoveAt(k);
                return;
            }
        }
    }

    /// <summary>
    /// Decides whether the parentheses opening at openIndex form a cast, and if so returns the
    /// closing index, the type and the expression being cast. The group needs a match with at least
    /// one character after it. The character before '(' must allow a cast: after '(', ',', '=' or
    /// '?' the cast counts as following an operator; after ']', a '&gt;' closing generic arguments,
    /// a digit, or an identifier other than the C# query words where, by, equals and group, it is
    /// rejected. The content must then look like a type, and the expression after it must be
    /// non-empty.
    /// </summary>
    internal static bool IsCastExpression(ref string line, int openIndex, out int closeIndex, out string castType, out string castExpression)
    {
        closeIndex = -1;
        castType = "";
        castExpression = "";

        if (openIndex == -1)
        {
            return false;
        }

        int closeParenth = StringParser.GetActualClosingBracketIndex(line, openIndex, BracketType.Round);

        if (closeParenth == -1)
        {
            return false;
        }

        // A ')' that is the last character leaves nothing to cast: with length 10, a ')' at 9
        // fails this test and one at 8 passes.
        if (closeParenth + 2 > line.Length)
        {
            return false;
        }

        castType = StringParser.GetBoundedString(line, openIndex, closeParenth).Trim();

        if (castType.Length == 0)
        {
            return false;
        }

        bool afterOperator = false;

        if (openIndex != 0)
        {
            char previousChar = TextFunctions.GetThePreviousCharacter(line, openIndex - 1);

            switch (previousChar)
            {
                case '(':
                case ',':
                case '=':
                case '?':
                    afterOperator = true;
                    break;
                case ']':
                    return false;
                // Parentheses after generic arguments are a call such as Foo<T>(x), not a cast.
                case '>':
                    int greaterThanIndex = StringFunctions.LastIndexOfChar(line, '>', openIndex - 1);

                    if (StringParser.GetOpeningAngleIndex(line, greaterThanIndex) > -1)
                    {
                        return false;
                    }
                    break;
                // In C# and Java code, parentheses after another ')' are accepted only when that
                // earlier group follows Function or Sub; in other code kinds they are always
                // rejected.
                case ')':
                    if (ConversionSettings.CodeKind == CodeType.CSharpCode || ConversionSettings.CodeKind == CodeType.JavaCode)
                    {
                        int previousClose = StringFunctions.LastIndexOfChar(line, ')', openIndex);
                        int previousOpen = StringParser.GetActualOpeningBracketIndex(line, previousClose, BracketType.Round);

                        if (previousOpen > -1)
                        {
                            string previousWord = TextConverter.GetLastWord(line.Substring(0, previousOpen));

                            if (previousWord != "Function" && previousWord != "Sub")
                            {
                                return false;
                            }
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                    break;
                default:
                    // In C# a cast may follow the query keywords where, by, equals and group,
                    // compared case-insensitively; any other preceding word rejects it.
                    if (TextConverter.IsIdentifierChar(previousChar))
                    {
                        string previousWord = TextConverter.GetLastWord(line.Substring(0, openIndex));

                        if (ConversionSettings.CodeKind == CodeType.CSharpCode)
                        {
                            if (previousWord.ToLower() != "where" && previousWord.ToLower() != "by" && previousWord.ToLower() != "equals" && previousWord.ToLower() != "group")
                            {
                                return false;
                            }
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else if (char.IsDigit(previousChar))
                    {
                        return false;
                    }
                    break;
            }
        }

        string firstWord = TextConverter.GetFirstWord(castType);
        string compactType = StringFunctions.RemoveWhitespace(castType);
        bool isType = false;

        // The content counts as a type when it is a single word; when, outside Java, it is a word
        // followed only by '*', '&' or spaces, in which case castType is cut to that word, as
        // "(char *)" giving "char"; when it is a word followed by a [...] group that ends the
        // content; or when it is a word with generic arguments.
        if (castType == firstWord)
        {
            isType = true;
        }
        else if (ConversionSettings.CodeKind != CodeType.JavaCode && compactType.TrimEnd(new char[] { '*', '&', ' ' }) == firstWord)
        {
            isType = true;
            castType = firstWord;
        }
        else if (StringFunctions.StartsWith(compactType, firstWord + "["))
        {
            int openSq = StringFunctions.IndexOfChar(castType, '[');
            int closeSq = StringParser.GetMatchingClosingBracketIndex(castType, openSq, BracketType.Square);

            if (closeSq > -1 && closeSq == castType.Length - 1)
            {
                isType = true;
            }
        }
        else if (StringFunctions.StartsWith(compactType, firstWord + "<") && StringParser.GetClosingAngleIndex(compactType, StringFunctions.IndexOfChar(compactType, '<')) > -1)
        {
            isType = true;
        }

        if (!isType)
        {
            return false;
        }

        // Joins ") &H" so a hexadecimal literal written after a cast sits directly against the
        // ')'.
        TextFunctions.Replace(ref line, ") &H", ")&H", true, true, false);

        char nextChar = TextFunctions.GetTheNextCharacter(line, closeParenth + 1);

        // A fractional literal without a leading digit gets one, so "(float).5f" becomes
        // "(float)0.5f" before the operand is read.
        if (nextChar == '.')
        {
            int dotIndex = StringFunctions.IndexOfChar(line, '.', closeParenth);

            if (char.IsDigit(line[dotIndex + 1]))
            {
                line = line.Insert(dotIndex, "0");
            }
        }

        castExpression = LineFunctions.GetExpressionAfter(line, closeParenth, ExpressionOptions.None);

        // An operand beginning with a space and '-' is rejected, so the parentheses are not taken
        // as a cast in that case.
        if (castExpression.Length == 0 || StringFunctions.StartsWith(castExpression, " -"))
        {
            return false;
        }

        if (!afterOperator)
        {
            string expressionWord = TextConverter.GetFirstWord(castExpression);

            // When the cast does not follow an operator, an operand starting with the word Where
            // is rejected.
            if (expressionWord == "Where")
            {
                return false;
            }
        }

        closeIndex = closeParenth;
        return true;
    }

    /// <summary>
    /// Records one #elif, #else or #endif directive of the block handled by
    /// MergeContinuationIntoConditionalBranches: LineIndex is the directive's line and Merged says
    /// whether the code just above it takes the shared continuation.
    /// </summary>
    private class ConditionalBranch
    {
        internal int LineIndex;
        internal bool Merged;

        internal ConditionalBranch(int lineIndex, bool merged)
        {
            LineIndex = lineIndex;
            Merged = merged;
        }
    }
}
