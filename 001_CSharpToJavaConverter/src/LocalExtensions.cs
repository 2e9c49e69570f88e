/*
 * Holds helpers for a source converter that keeps the source as a List<string> and edits it in
 * place. Most scanners walk forward from an index and track curly-brace depth one line at a time.
 * A trimmed line with its trailing comment removed opens a block when it is "{" or ends with "{",
 * and closes one when IsClosingBrace accepts it. Blank lines and lines starting with
 * ConversionSettings.CommentMarker are skipped. Lines that are used up are mostly overwritten with
 * the text "ignore" rather than removed, so indexes held by callers stay valid; the few methods
 * that insert lines adjust a ref index or insert from the back. The other helpers parse a single
 * line: expression bounds, assignments, declarations, generic arguments, casts and for-loop
 * headers.
 */
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

/// <summary>
/// Every member is static and the only fields are two constants, so no state is shared between
/// calls except the line list the caller passes in.
/// </summary>
internal static class LocalExtensions
{
    /// <summary>
    /// Prefix used to turn text into a line comment when block comments are rewritten.
    /// </summary>
    private const string CommentStart = "//";
    /// <summary>
    /// AppendElseBlock writes this text after the comment marker on a placeholder line that marks
    /// where the else block it opened ends.
    /// </summary>
    internal const string TemporaryClosingBrace = "temp_closing_brace";

    internal static void SplitLinesAfterBlockCommentEnd(List<string> lines)
    {
        int index = -1;
        // Count is read again on every pass and the index rises at the top of the loop, so a newly
        // inserted line is checked next; a line holding two closed comments is split twice.
        while (index < lines.Count - 1)
        {
            index++;
            int commentEnd = StringHelper.FindOutsideStrings(lines[index].TrimEnd(), "*/", 0, false, true);
            if (commentEnd > -1 && !lines[index].TrimStart().StartsWith(CommentStart) && commentEnd < lines[index].TrimEnd().Length - 2)
            {
                lines.Insert(index + 1, lines[index].Substring(commentEnd + 2));
                lines[index] = lines[index].Substring(0, commentEnd + 2);
            }
        }
    }

    /// <summary>
    /// Appends the following code lines to line until the joined text holds the closing curly brace
    /// that matches the one at openIndex. Appended lines lose their trailing comments and are
    /// marked "ignore". Returns true when the merged line has been stored, and false if the list
    /// runs out first or an #else/#elif branch has no matching #endif.
    /// </summary>
    internal static bool MergeContinuationLines(string line, List<string> lines, ref int index, int openIndex)
    {
        // Counts the preprocessor lines lifted above the line being built; the line being built
        // sits at index + moved from then on.
        int moved = 0;
        var joined = new StringBuilder(line);
        for (int i = index + 1; i < lines.Count; i++)
        {
            string current = lines[i].Trim();
            // Comment lines and lines already consumed are passed over without ending the merge.
            if (current.StartsWith(CommentStart) || current == "ignore")
                continue;

            if (current.StartsWith("#"))
            {
                // An alternate branch is not merged at all: the scan jumps to its matching #endif,
                // counting nested #if lines so that an inner #endif does not end the skip.
                if (current.StartsWith("#else") || current.StartsWith("#elif"))
                {
                    bool foundEnd = false;
                    int depth = 1;
                    for (int k = i + 1; k < lines.Count; k++)
                    {
                        string directive = lines[k].Trim();
                        if (directive.StartsWith("#if"))
                        {
                            depth++;
                        }
                        else if (directive.StartsWith("#endif"))
                        {
                            depth--;
                            if (depth == 0)
                            {
                                foundEnd = true;
                                i = k;
                                break;
                            }
                        }
                    }
                    if (!foundEnd)
                        return false;
                }
                else
                {
                    // Other directives such as #if or #endif are lifted out in front of the line
                    // being built. Removing at i and inserting at an earlier slot leaves the list
                    // length unchanged, and the next i still reaches the first unseen line.
                    lines.RemoveAt(i);
                    lines.Insert(index + moved, current);
                    moved++;
                }
            }
            else
            {
                string comment;
                LineHelper.SplitTrailingComment(ref current, out comment);
                joined.Append(" " + current);
                lines[i] = "ignore";
                // A '}' ends the merge only when it is the first character or has no opening brace
                // earlier in the same appended text, and only if the whole joined text now closes
                // the brace at openIndex.
                if (current.Contains("}"))
                {
                    int braceIndex = -1;
                    while ((braceIndex = current.IndexOf('}', braceIndex + 1)) > -1)
                    {
                        if (braceIndex == 0 || StringHelper.IndexOfOpeningBracket(current, braceIndex, BracketType.Curly) == -1)
                        {
                            if (StringHelper.IndexOfClosingBracket(joined.ToString(), openIndex, BracketType.Curly) > -1)
                            {
                                lines[index + moved] = joined.ToString();
                                // Stepping index back by one lets a loop that increments it next
                                // revisit position index, which holds the first lifted directive
                                // if any, otherwise the merged line.
                                index = index - 1;
                                return true;
                            }
                        }
                    }
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Comments out line and every following line up to and including the brace that closes the
    /// first block opened after it. Blank and already commented lines inside the range are
    /// commented too, because the final CommentOut runs on every scanned line. The header line is
    /// not counted, so the block's opening brace is expected on a later line.
    /// </summary>
    internal static void CommentOutBlock(ref string line, List<string> lines, int index)
    {
        int depth = 0;
        line = LineHelper.CommentOut(line);
        for (int i = index + 1; i < lines.Count; i++)
        {
            string trimmed = lines[i].Trim();
            if (!trimmed.StartsWith(ConversionSettings.CommentMarker) && trimmed.Length > 0)
            {
                string comment;
                LineHelper.SplitTrailingComment(ref trimmed, out comment);
                // For example, lines "{", "x();", "}" after the header take depth to 1, leave it
                // at 1, then bring it to 0, and the scan stops after commenting the "}".
                if (trimmed == "{" || trimmed.EndsWith("{"))
                {
                    depth++;
                }
                else if (IsClosingBrace(trimmed))
                {
                    depth--;
                    if (depth == 0)
                    {
                        lines[i] = LineHelper.CommentOut(lines[i]);
                        return;
                    }
                }
            }
            lines[i] = LineHelper.CommentOut(lines[i]);
        }
    }

    /// <summary>
    /// Cuts the first square-bracket group and the spaces after it, so "[Serializable] class A"
    /// becomes "class A". The line must contain a "[" that has a matching "]".
    /// </summary>
    internal static void RemoveAttribute(ref string line)
    {
        int openIndex = line.IndexOf("[");
        int closeIndex = StringHelper.FindClosingBracket(line, openIndex, BracketType.Square);
        line = line.Substring(0, openIndex) + line.Substring(closeIndex + 1).TrimStart();
    }

    /// <summary>
    /// Returns the index of the "]" that ends a run of directly adjacent bracket groups starting at
    /// openIndex, or -1 if a group is unclosed. With dimensions 0 only the first group is taken.
    /// Otherwise up to dimensions more groups are followed while each "[" sits right after the
    /// previous "]". For "a[1][2][3]" with openIndex 1, dimensions 0 gives 3, and dimensions 1
    /// follows the group at 4 and gives 6.
    /// </summary>
    internal static int FindEndOfIndexers(string text, int openIndex, int dimensions)
    {
        if (openIndex == -1)
            return -1;

        int closeIndex = StringHelper.IndexOfClosingBracket(text, openIndex, BracketType.Square);
        int count = 0;
        bool searching = true;
        while (searching)
        {
            if (closeIndex == -1)
                return -1;

            // Groups must touch; a space between "]" and "[" ends the run.
            if (text.Length > closeIndex + 1 && text.Substring(closeIndex + 1, 1) == "[")
            {
                if (dimensions == 0)
                {
                    searching = false;
                }
                else
                {
                    closeIndex = StringHelper.IndexOfClosingBracket(text, closeIndex + 1, BracketType.Square);
                    count++;
                    if (count == dimensions)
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
    /// Reports whether the next code line after index starts with "{", and returns that line's
    /// index in braceLine. A line ending with ";" is a finished statement, so it returns false at
    /// once. Unlike the other overload, a "{" at the end of line itself does not count.
    /// </summary>
    internal static bool IsFollowedByBlock(string line, List<string> lines, int index, out int braceLine)
    {
        if (line.EndsWith(";"))
        {
            braceLine = -1;
            return false;
        }

        int next = LineHelper.NextCodeLine(lines, index + 1, true, false);
        if (next > -1 && lines[next].Trim().StartsWith("{"))
        {
            braceLine = next;
            return true;
        }

        braceLine = -1;
        return false;
    }

    /// <summary>
    /// Same test as the overload above without the brace position, except that a line whose own
    /// text ends with "{" also counts as followed by a block. That check is made only after the
    /// next code line fails the test.
    /// </summary>
    internal static bool IsFollowedByBlock(string line, List<string> lines, int index)
    {
        if (line.EndsWith(";"))
            return false;

        int next = LineHelper.NextCodeLine(lines, index + 1, true, false);
        if (next > -1 && lines[next].TrimStart().StartsWith("{"))
            return true;

        return line.EndsWith("{");
    }

    /// <summary>
    /// Expects a trimmed line. Accepts "}" with any number of trailing semicolons, and a do-while
    /// tail: "} while (x);" is collapsed to "}while (x);" and matches. Only a single space between
    /// the brace and while is collapsed.
    /// </summary>
    internal static bool IsClosingBrace(string line)
    {
        return line.TrimEnd(';') == "}" || line.Replace("} w", "}w").StartsWith("}while");
    }

    /// <summary>
    /// Turns block comments into line comments one line per call, with inBlockComment carrying the
    /// open-comment state from one line to the next. commentedOut tells the caller the whole line
    /// is now a comment. When code follows a comment on the same line, the comment text is dropped
    /// and a note is logged instead.
    /// </summary>
    internal static void HandleBlockComments(ref string line, List<string> lines, ref int index, ref bool inBlockComment, out bool commentedOut, bool keepBraceOnLine)
    {
        commentedOut = false;
        if (inBlockComment)
        {
            // Plain IndexOf is used because inside a comment there are no string literals to
            // avoid.
            int commentEnd = line.IndexOf("*/");
            if (commentEnd > -1)
            {
                inBlockComment = false;
                if (line.Length > commentEnd + 2 && line.Substring(commentEnd + 2).Trim().Length > 0)
                {
                    MessageLog.AddMessage(MessageType.Note, "Beginning of line comments are not maintained by " + Application.ProductName);
                    MessageLog.CommitMessage();
                    line = StringHelper.GetIndentation(line) + line.Substring(commentEnd + 2).Trim();
                    return;
                }
                StringHelper.ReplaceAt(ref line, commentEnd, 2, "");
                line = CommentStart + line;
                commentedOut = true;
                return;
            }
            line = CommentStart + line;
            commentedOut = true;
            return;
        }

        if (StringHelper.FindOutsideStrings(line, "/*", 0, false, true) > -1)
        {
            int commentStart = -1;
            while ((commentStart = StringHelper.FindOutsideStrings(line, "/*", 0, false, true)) > -1)
            {
                bool atLineStart;
                if (line.Trim().StartsWith("/*"))
                {
                    atLineStart = true;
                }
                else
                {
                    if (line[commentStart - 1] == '/')
                        return;
                    atLineStart = false;
                }

                int commentEnd = line.IndexOf("*/", commentStart + 2);
                if (commentEnd == -1)
                {
                    inBlockComment = true;
                    if (atLineStart)
                    {
                        line = CommentStart + line.Remove(commentStart, 2);
                        commentedOut = true;
                    }
                    else
                    {
                        if (StringHelper.PreviousNonSpaceChar(line, commentStart - 1) == '{' && !keepBraceOnLine)
                        {
                            int braceIndex = line.LastIndexOf('{', commentStart);
                            string comment = line.Substring(commentStart);
                            // index is raised twice, once per inserted line, so on return it
                            // points at the inserted comment line.
                            index = index + 1;
                            lines.Insert(index, StringHelper.GetIndentation(line) + "{");
                            index = index + 1;
                            lines.Insert(index, StringHelper.GetIndentation(line) + comment);
                            line = line.Substring(0, braceIndex).TrimEnd();
                            // The brace and the comment are read next as lines of their own; the
                            // comment line, still starting with "/*", opens the comment again.
                            inBlockComment = false;
                            return;
                        }
                        StringHelper.ReplaceAt(ref line, commentStart, 2, CommentStart);
                    }
                }
                else if (line.Length > commentEnd + 2 && line.Substring(commentEnd + 2).Trim().Length > 0)
                {
                    if (atLineStart)
                    {
                        line = StringHelper.GetIndentation(line) + line.Substring(commentEnd + 2).Trim();
                        MessageLog.AddMessage(MessageType.Note, "Beginning of line comments are not maintained by " + Application.ProductName);
                    }
                    else
                    {
                        line = line.Substring(0, commentStart) + line.Substring(commentEnd + 2);
                        StringHelper.NormalizeSpacing(ref line);
                        MessageLog.AddMessage(MessageType.Note, "Embedded comments are not maintained by " + Application.ProductName);
                    }
                    MessageLog.CommitMessage();
                }
                else
                {
                    StringHelper.ReplaceAt(ref line, commentEnd, 2, "");
                    StringHelper.ReplaceAt(ref line, commentStart, 2, CommentStart);
                    if (atLineStart)
                        commentedOut = true;
                }
            }
        }
    }

    /// <summary>
    /// Returns the index of the brace that closes the first block opened at or after start, or -1.
    /// For "{" at 10, "{" at 12, "}" at 14 and "}" at 15, depth goes 1, 2, 1, and the scan returns
    /// 15.
    /// </summary>
    internal static int FindBlockEnd(List<string> lines, int start)
    {
        int depth = 0;
        for (int i = start; i < lines.Count; i++)
        {
            string trimmed = lines[i].Trim();
            if (trimmed.Length == 0 || trimmed.StartsWith(ConversionSettings.CommentMarker))
                continue;

            string comment;
            LineHelper.SplitTrailingComment(ref trimmed, out comment);
            if (trimmed == "{" || trimmed.EndsWith("{"))
            {
                depth++;
            }
            else if (IsClosingBrace(trimmed))
            {
                // The check comes before the decrement, so a closing brace at depth 1 is the outer
                // block's end.
                if (depth == 1)
                    return i;
                depth--;
            }
        }
        return -1;
    }

    /// <summary>
    /// Adds to matches the full original text of each line inside the first block from start that
    /// matches text. A line matches when its trimmed code equals text (exactMatch), starts with
    /// text as a keyword (startsWithMatch), or otherwise contains text outside string literals.
    /// Depth is updated before the test, so the closing brace at depth 1 ends the scan without
    /// being tested itself.
    /// </summary>
    internal static void FindMatchingLines(List<string> lines, string text, int start, bool exactMatch, bool startsWithMatch, List<string> matches)
    {
        int depth = 0;
        for (int i = start; i < lines.Count; i++)
        {
            string trimmed = lines[i].Trim();
            if (trimmed.Length == 0 || trimmed.StartsWith(ConversionSettings.CommentMarker))
                continue;

            string comment;
            LineHelper.SplitTrailingComment(ref trimmed, out comment);
            // A leading attribute is removed before an exact or starts-with test, unless the
            // search text itself begins with "[".
            if ((exactMatch || startsWithMatch) && trimmed.StartsWith("[") && !text.StartsWith("["))
                RemoveAttribute(ref trimmed);

            if (trimmed == "{" || trimmed.EndsWith("{"))
            {
                depth++;
            }
            else if (IsClosingBrace(trimmed))
            {
                if (depth == 1)
                    return;
                depth--;
            }

            if (exactMatch)
            {
                if (trimmed == text)
                    matches.Add(lines[i]);
            }
            else if (startsWithMatch)
            {
                if (StringHelper.StartsWithKeyword(trimmed, text, false, true))
                    matches.Add(lines[i]);
            }
            else if (StringHelper.FindOutsideStrings(trimmed, text, 0, false, true) > -1)
            {
                matches.Add(lines[i]);
            }
        }
    }

    /// <summary>
    /// Same search as FindMatchingLines but collects indexes, and depth starts at 1, so start is
    /// taken to be inside a block already. The first closing brace without a "{" seen since start
    /// ends the scan: for "a;", "{", "}", "}" depth goes 2 and back to 1, and the second "}"
    /// returns.
    /// </summary>
    internal static void FindMatchingLineIndices(List<string> lines, string text, int start, bool exactMatch, bool startsWithMatch, List<int> matches)
    {
        int depth = 1;
        for (int i = start; i < lines.Count; i++)
        {
            string trimmed = lines[i].Trim();
            if (trimmed.Length == 0 || trimmed.StartsWith(ConversionSettings.CommentMarker))
                continue;

            string comment;
            LineHelper.SplitTrailingComment(ref trimmed, out comment);
            if ((exactMatch || startsWithMatch) && trimmed.StartsWith("[") && !text.StartsWith("["))
                RemoveAttribute(ref trimmed);

            if (trimmed == "{" || trimmed.EndsWith("{"))
            {
                depth++;
            }
            else if (IsClosingBrace(trimmed))
            {
                if (depth == 1)
                    return;
                depth--;
            }

            if (exactMatch)
            {
                if (trimmed == text)
                    matches.Add(i);
            }
            else if (startsWithMatch)
            {
                if (StringHelper.StartsWithKeyword(trimmed, text, false, true))
                    matches.Add(i);
            }
            else if (StringHelper.FindOutsideStrings(trimmed, text, 0, false, true) > -1)
            {
                matches.Add(i);
            }
        }
    }

    /// <summary>
    /// Returns the index of the first line that matches, by the same three modes as
    /// FindMatchingLines, before the current block's closing brace. The match is tested before
    /// depth is updated, so a brace line can itself be found. In starts-with mode a line that also
    /// starts with excludedStart is rejected; an empty excludedStart turns this off.
    /// </summary>
    internal static bool FindLineInBlock(List<string> lines, string text, int start, bool exactMatch, bool startsWithMatch, out int foundIndex, string excludedStart, bool ignoreNesting)
    {
        int depth = 0;
        for (int i = start; i < lines.Count; i++)
        {
            string trimmed = lines[i].Trim();
            if (trimmed.Length == 0 || trimmed.StartsWith(ConversionSettings.CommentMarker))
                continue;

            string comment;
            LineHelper.SplitTrailingComment(ref trimmed, out comment);
            if ((exactMatch || startsWithMatch) && trimmed.StartsWith("[") && !text.StartsWith("["))
                RemoveAttribute(ref trimmed);

            if (exactMatch)
            {
                if (trimmed == text)
                {
                    foundIndex = i;
                    return true;
                }
            }
            else if (startsWithMatch)
            {
                if (StringHelper.StartsWithKeyword(trimmed, text, false, true) &&
                    (excludedStart.Length == 0 || !StringHelper.StartsWithKeyword(trimmed, excludedStart, false, true)))
                {
                    foundIndex = i;
                    return true;
                }
            }
            else if (StringHelper.FindOutsideStrings(trimmed, text, 0, false, true) > -1)
            {
                foundIndex = i;
                return true;
            }

            // With ignoreNesting set, braces are not tracked and the search runs to the end of the
            // list.
            if (!ignoreNesting)
            {
                if (trimmed == "{" || trimmed.EndsWith("{"))
                {
                    depth++;
                }
                else if (IsClosingBrace(trimmed))
                {
                    if (depth == 1)
                    {
                        foundIndex = -1;
                        return false;
                    }
                    depth--;
                }
            }
        }
        foundIndex = -1;
        return false;
    }

    /// <summary>
    /// Same search as the single-text overload without exclusion or ignoreNesting; the first text
    /// in array order that matches a line wins. Here a leading attribute is removed even when a
    /// search text begins with "[".
    /// </summary>
    internal static bool FindLineInBlock(List<string> lines, string[] texts, int start, bool exactMatch, bool startsWithMatch, out int foundIndex)
    {
        int depth = 0;
        for (int i = start; i < lines.Count; i++)
        {
            string trimmed = lines[i].Trim();
            if (trimmed.Length == 0 || trimmed.StartsWith(ConversionSettings.CommentMarker))
                continue;

            string comment;
            LineHelper.SplitTrailingComment(ref trimmed, out comment);
            if ((exactMatch || startsWithMatch) && trimmed.StartsWith("["))
                RemoveAttribute(ref trimmed);

            foreach (var text in texts)
            {
                bool matched;
                if (exactMatch)
                    matched = trimmed == text;
                else if (startsWithMatch)
                    matched = StringHelper.StartsWithKeyword(trimmed, text, false, true);
                else
                    matched = StringHelper.FindOutsideStrings(trimmed, text, 0, false, true) > -1;

                if (matched)
                {
                    foundIndex = i;
                    return true;
                }
            }

            if (trimmed == "{" || trimmed.EndsWith("{"))
            {
                depth++;
            }
            else if (IsClosingBrace(trimmed))
            {
                if (depth == 1)
                {
                    foundIndex = -1;
                    return false;
                }
                depth--;
            }
        }
        foundIndex = -1;
        return false;
    }

    /// <summary>
    /// Matches against the trimmed code with every space removed, so text must be given without
    /// spaces: "x=5;" finds "x = 5;". Because the stop test is depth &lt;= 1, a closing brace met
    /// before any opening brace also ends the search.
    /// </summary>
    internal static bool FindLineIgnoringSpaces(List<string> lines, string text, int start, bool exactMatch, bool startsWithMatch, out int foundIndex, string excludedStart)
    {
        int depth = 0;
        for (int i = start; i < lines.Count; i++)
        {
            string trimmed = lines[i].Trim();
            if (trimmed.Length == 0 || trimmed.StartsWith(ConversionSettings.CommentMarker))
                continue;

            string comment;
            LineHelper.SplitTrailingComment(ref trimmed, out comment);
            if ((exactMatch || startsWithMatch) && trimmed.StartsWith("[") && !text.StartsWith("["))
                RemoveAttribute(ref trimmed);

            if (exactMatch)
            {
                if (trimmed.Replace(" ", "") == text)
                {
                    foundIndex = i;
                    return true;
                }
            }
            else if (startsWithMatch)
            {
                if (StringHelper.StartsWithKeyword(trimmed.Replace(" ", ""), text, false, true) &&
                    (excludedStart.Length == 0 || !StringHelper.StartsWithKeyword(trimmed.Replace(" ", ""), excludedStart, false, true)))
                {
                    foundIndex = i;
                    return true;
                }
            }
            else if (StringHelper.FindOutsideStrings(trimmed.Replace(" ", ""), text, 0, false, true) > -1)
            {
                foundIndex = i;
                return true;
            }

            // Brace tracking uses the trimmed text with its spaces, not the compact form used for
            // matching.
            if (trimmed == "{" || trimmed.EndsWith("{"))
            {
                depth++;
            }
            else if (IsClosingBrace(trimmed))
            {
                if (depth <= 1)
                {
                    foundIndex = -1;
                    return false;
                }
                depth--;
            }
        }
        foundIndex = -1;
        return false;
    }

    /// <summary>
    /// Many-texts form of the space-insensitive search. The compact line is built once and compared
    /// with each text in order, and ignoreNesting switches off the stop at the block's end.
    /// </summary>
    internal static bool FindLineIgnoringSpaces(List<string> lines, string[] texts, int start, bool exactMatch, bool startsWithMatch, out int foundIndex, bool ignoreNesting)
    {
        int depth = 0;
        for (int i = start; i < lines.Count; i++)
        {
            string trimmed = lines[i].Trim();
            if (trimmed.Length == 0 || trimmed.StartsWith(ConversionSettings.CommentMarker))
                continue;

            string comment;
            LineHelper.SplitTrailingComment(ref trimmed, out comment);
            if ((exactMatch || startsWithMatch) && trimmed.StartsWith("["))
                RemoveAttribute(ref trimmed);

            string compact = trimmed.Replace(" ", "");
            foreach (var text in texts)
            {
                bool matched;
                if (exactMatch)
                    matched = compact == text;
                else if (startsWithMatch)
                    matched = StringHelper.StartsWithKeyword(compact, text, false, true);
                else
                    matched = StringHelper.FindOutsideStrings(compact, text, 0, false, true) > -1;

                if (matched)
                {
                    foundIndex = i;
                    return true;
                }
            }

            if (!ignoreNesting)
            {
                if (trimmed == "{" || trimmed.EndsWith("{"))
                {
                    depth++;
                }
                else if (IsClosingBrace(trimmed))
                {
                    if (depth <= 1)
                    {
                        foundIndex = -1;
                        return false;
                    }
                    depth--;
                }
            }
        }
        foundIndex = -1;
        return false;
    }

    /// <summary>
    /// Returns the index of the last line of the if / else if / else chain whose header is at
    /// index. expectingBody means the next code line is a body: "{" opens a tracked block, anything
    /// else is a single statement. afterBody means the next code line decides whether the chain
    /// goes on. The header itself is not read, so a brace at its end is not seen, and else must
    /// stand alone on its line. For "if (a)", "x();", "else", "{", "y();", "}", the scan returns
    /// the index of the final "}".
    /// </summary>
    internal static int LastLineOfIfElseSequence(List<string> lines, int index)
    {
        int depth = 0;
        bool expectingBody = true;
        bool inBlock = false;
        bool afterBody = false;
        bool inFinalElse = false;
        int lastLine = index;
        for (int i = index + 1; i < lines.Count; i++)
        {
            string trimmed = lines[i].Trim();
            if (trimmed.Length == 0 || trimmed.StartsWith(ConversionSettings.CommentMarker))
                continue;

            string comment;
            LineHelper.SplitTrailingComment(ref trimmed, out comment);
            if (expectingBody || (inFinalElse && !inBlock))
            {
                expectingBody = false;
                if (trimmed == "{" || trimmed.EndsWith("{"))
                {
                    inBlock = true;
                    depth = 1;
                }
                else
                {
                    if (inFinalElse)
                        return i;
                    afterBody = true;
                }
            }
            else if (inBlock)
            {
                if (trimmed == "{" || trimmed.EndsWith("{"))
                {
                    depth++;
                }
                else if (IsClosingBrace(trimmed))
                {
                    depth--;
                    if (depth == 0)
                    {
                        inBlock = false;
                        if (inFinalElse)
                            return i;
                        afterBody = true;
                    }
                }
            }
            else if (afterBody)
            {
                // Spaces are removed so "else if (b)" and "else if(b)" both become "elseif(b...",
                // which restarts body detection.
                if (trimmed.Replace(" ", "").StartsWith("elseif("))
                    expectingBody = true;
                else if (trimmed == Keywords.Else)
                    inFinalElse = true;
                else
                    return lastLine;
            }
            lastLine = i;
        }
        return lastLine;
    }

    /// <summary>
    /// Returns the last line of the body after the header at index. If the first code line is
    /// neither an opening nor a closing brace, it is taken as a one-line body and singleStatement
    /// is set. Otherwise depth is tracked until it returns to 0. If the list runs out, the last
    /// code line seen is returned.
    /// </summary>
    internal static int FindStatementBodyEnd(List<string> lines, int index, out bool singleStatement)
    {
        singleStatement = false;
        int depth = 0;
        int lastLine = index;
        bool pastFirstLine = false;
        for (int i = index + 1; i < lines.Count; i++)
        {
            string trimmed = lines[i].Trim();
            if (trimmed.Length == 0 || trimmed.StartsWith(ConversionSettings.CommentMarker))
                continue;

            string comment;
            LineHelper.SplitTrailingComment(ref trimmed, out comment);
            if (trimmed == "{" || trimmed.EndsWith("{"))
            {
                depth++;
            }
            else if (IsClosingBrace(trimmed))
            {
                depth--;
                if (depth == 0)
                    return i;
            }
            else if (!pastFirstLine)
            {
                singleStatement = true;
                return i;
            }
            pastFirstLine = true;
            lastLine = i;
        }
        return lastLine;
    }

    /// <summary>
    /// Moves line and every following line through the brace closing the first block after it into
    /// movedLines in order, and marks each source slot "ignore". Comment and blank lines inside the
    /// range move as well. The closing brace is found the same way as in CommentOutBlock.
    /// </summary>
    internal static void MoveBlock(ref string line, List<string> lines, int index, List<string> movedLines)
    {
        int depth = 0;
        movedLines.Add(line);
        line = "ignore";
        for (int i = index + 1; i < lines.Count; i++)
        {
            string trimmed = lines[i].Trim();
            if (!trimmed.StartsWith(ConversionSettings.CommentMarker) && trimmed.Length > 0)
            {
                string comment;
                LineHelper.SplitTrailingComment(ref trimmed, out comment);
                if (trimmed == "{" || trimmed.EndsWith("{"))
                {
                    depth++;
                }
                else if (IsClosingBrace(trimmed))
                {
                    depth--;
                    if (depth == 0)
                    {
                        movedLines.Add(lines[i]);
                        lines[i] = "ignore";
                        return;
                    }
                }
            }
            movedLines.Add(lines[i]);
            lines[i] = "ignore";
        }
    }

    /// <summary>
    /// Copies the lines between a block's outer braces into contents and marks every scanned line
    /// "ignore", the braces included. A line that ends with "{" counts as the opening brace and is
    /// dropped whole. Comment or blank lines before that brace are still collected.
    /// </summary>
    internal static void ExtractBlockContents(List<string> lines, int index, List<string> contents)
    {
        int depth = 0;
        for (int i = index + 1; i < lines.Count; i++)
        {
            string trimmed = lines[i].Trim();
            if (!trimmed.StartsWith(ConversionSettings.CommentMarker) && trimmed.Length > 0)
            {
                string comment;
                LineHelper.SplitTrailingComment(ref trimmed, out comment);
                if (trimmed == "{" || trimmed.EndsWith("{"))
                {
                    depth++;
                    if (depth == 1)
                    {
                        lines[i] = "ignore";
                        continue;
                    }
                }
                else if (IsClosingBrace(trimmed))
                {
                    depth--;
                    if (depth == 0)
                    {
                        lines[i] = "ignore";
                        return;
                    }
                }
            }
            contents.Add(lines[i]);
            lines[i] = "ignore";
        }
    }

    /// <summary>
    /// Walks upward from the line above index, starting at depth 1 as if index were inside a block.
    /// Each line starting with "}" adds one and each line starting with "{" removes one. The first
    /// line where depth reaches 0 is the enclosing opening brace. For "{" at 3, "{" at 4, "}" at 5
    /// and index 6, depth goes 2, 1, 0, and the result is 3. Lines that only end with "{" are not
    /// counted.
    /// </summary>
    internal static int FindOpeningBraceLine(List<string> lines, int index)
    {
        int depth = 1;
        for (int i = index - 1; i > -1; i--)
        {
            if (lines[i].Trim().StartsWith("{"))
                depth--;
            else if (lines[i].Trim().StartsWith("}"))
                depth++;

            if (depth == 0)
                return i;
        }
        return -1;
    }

    /// <summary>
    /// Finds where the expression ending before index begins by scanning left for a stop character.
    /// A closing bracket is jumped to its opening partner so that calls and indexers are skipped.
    /// An assignment "=" puts the start after it, skipping one space. For "x = foo(a) + b" with
    /// index 13, the scan jumps from ")" at 9 to "(" at 7, meets "=" at 2, and returns start 4.
    /// </summary>
    internal static void FindExpressionStart(string line, int index, out bool found, out int start)
    {
        found = false;
        start = -1;
        int position = index;
        char[] stops = { ']', ')', '[', '(', ',', '?', ':', '{', '}', '=' };
        int searchEnd = position;
        while (searchEnd > 0 && (position = line.LastIndexOfAny(stops, searchEnd - 1)) > -1)
        {
            // Guards against a search that does not move left, which would otherwise loop forever.
            if (position >= searchEnd)
                break;

            char stop = line[position];
            if (stop == '=')
            {
                // "=" that belongs to "!=", "==", "<=" or ">=" is a comparison. Stepping back past
                // its first character makes the next search resume before the whole operator.
                if (position > 0 && (line[position - 1] == '!' || line[position - 1] == '=' || line[position - 1] == '<' || line[position - 1] == '>'))
                {
                    position--;
                    searchEnd = position;
                    continue;
                }
                found = true;
                start = line[position + 1] == ' ' ? position + 2 : position + 1;
                return;
            }
            else if (stop == ')' || stop == ']')
            {
                if (stop == ')')
                {
                    int openIndex = StringHelper.IndexOfOpeningBracket(line, position, BracketType.Round);
                    if (ConversionSettings.Language == LanguageType.VisualBasic)
                    {
                        // For Visual Basic, a bracket group right after Function or Sub is the
                        // lambda's parameter list, so the expression starts just after ")".
                        string word = StringHelper.LastToken(line.Substring(0, openIndex));
                        if (word == "Function" || word == "Sub")
                        {
                            found = true;
                            start = position + 1;
                            return;
                        }
                    }
                    position = openIndex;
                }
                else
                {
                    position = StringHelper.IndexOfOpeningBracket(line, position, BracketType.Square);
                }

                // A bracket group that opens the line leaves nothing to its left, so the
                // line-start rules below apply.
                if (position == 0)
                    break;
                searchEnd = position;
            }
            else
            {
                // Any other stop, such as "(", ",", "?", ":" or a brace, puts the start right
                // after it, without skipping a space.
                found = true;
                start = position + 1;
                return;
            }
        }

        // No stop was found, so the expression starts at the first non-space character, or one
        // character after a leading return, if or ElseIf keyword.
        found = true;
        int indentation = line.Length - line.TrimStart().Length;
        if (StringHelper.StartsWithKeyword(line.Trim(), Keywords.Return))
        {
            start = indentation + Keywords.Return.Length + 1;
            return;
        }
        if (StringHelper.StartsWithKeyword(line.Trim(), Keywords.If))
        {
            start = indentation + Keywords.If.Length + 1;
            return;
        }
        if (StringHelper.StartsWithKeyword(line.Trim(), Keywords.ElseIf))
        {
            start = indentation + Keywords.ElseIf.Length + 1;
            return;
        }
        start = indentation;
    }

    /// <summary>
    /// Finds the last character of the expression that starts after index by scanning right. "("
    /// and "[" jump to their closing partner and a string literal is skipped by its length. "{" is
    /// skipped as a block only for C# source. Any other stop ends the expression just before it: in
    /// "f(a, b + c)" with index 5, ")" at 10 gives end 9.
    /// </summary>
    internal static void FindExpressionEnd(string line, int index, out bool found, out int end)
    {
        found = false;
        end = -1;
        int position = index;
        char[] stops = { '[', '(', ']', ')', ',', '"', '{', '}' };
        int searchFrom = position;
        // IndexOfAny returns -1 when no stop remains, which fails the test against searchFrom and
        // ends the loop.
        while (line.Length > searchFrom + 1 && (position = line.IndexOfAny(stops, searchFrom + 1)) > searchFrom)
        {
            char stop = line[position];
            if (stop == '(')
            {
                position = StringHelper.IndexOfClosingBracket(line, position, BracketType.Round);
            }
            else if (stop == '[')
            {
                position = StringHelper.IndexOfClosingBracket(line, position, BracketType.Square);
            }
            else if (stop == '"')
            {
                position += StringHelper.GetStringLiteral(line.Substring(position)).Length - 1;
            }
            else if (stop == '{' && ConversionSettings.SourceCode == CodeType.CSharpCode)
            {
                position = StringHelper.IndexOfClosingBracket(line, position, BracketType.Curly);
            }
            else
            {
                found = true;
                end = position - 1;
                return;
            }

            // An unmatched bracket gives -1 and leaves the loop, so the end-of-line result below
            // is used.
            if (position < 0 || position >= line.Length)
                break;
            searchFrom = position;
        }

        found = true;
        // A Visual Basic condition line drops its trailing " Then" from the expression.
        if (ConversionSettings.Language == LanguageType.VisualBasic && line.TrimEnd().EndsWith(" Then"))
        {
            end = line.Length - " Then".Length - 1;
            return;
        }
        end = line.Length - 1;
    }

    /// <summary>
    /// Maps the four-hex-digit code of a control character to the letter that follows a backslash
    /// in an escape sequence, regardless of letter case: "000a" gives 'n'. Any other code gives
    /// '\0'.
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
    /// Splits a for header into its three clauses by the semicolons outside brackets: "for (int i =
    /// 0; i &lt; n; i++)" gives "int i = 0", "i &lt; n" and "i++". All three outputs stay empty if
    /// there is no "(" outside strings or the split does not give exactly three parts.
    /// </summary>
    internal static void SplitForHeader(string line, out string initializer, out string condition, out string iterator)
    {
        initializer = "";
        condition = "";
        iterator = "";
        int openIndex = StringHelper.FindOutsideStrings(line, "(", 0);
        if (openIndex == -1)
            return;

        string header = StringHelper.GetBracketContents(line, openIndex, BracketType.Round);
        string[] parts = StringHelper.SplitOutsideBrackets(header, ';');
        if (parts.Length != 3)
            return;

        initializer = parts[0].Trim();
        condition = parts[1].Trim();
        iterator = parts[2].Trim();
    }

    /// <summary>
    /// Breaks a statement into target variable, declared type and assigned value. Increment and
    /// decrement forms are rewritten as plain arithmetic: "i++" gives variable "i" and value "i +
    /// 1". Those forms are tested first because "+=1" also contains "=". In C++ source, a
    /// constructor-style initialization without "=" takes its argument list as the value.
    /// </summary>
    internal static void ParseAssignment(string line, out string variable, out string type, out string value, out bool isPointer, out bool isConstructorInitialization)
    {
        isPointer = false;
        type = "";
        isConstructorInitialization = false;

        if (line.TrimEnd().EndsWith("++"))
        {
            int operatorIndex = line.IndexOf("++");
            variable = line.Substring(0, operatorIndex).Trim();
            value = variable + " + 1";
            return;
        }
        if (line.TrimEnd().Replace(" ", "").EndsWith("+=1"))
        {
            int operatorIndex = line.IndexOf("+=");
            variable = line.Substring(0, operatorIndex).Trim();
            value = variable + " + 1";
            return;
        }
        if (line.TrimEnd().EndsWith("--"))
        {
            int operatorIndex = line.IndexOf("--");
            variable = line.Substring(0, operatorIndex).Trim();
            value = variable + " - 1";
            return;
        }
        if (line.TrimEnd().Replace(" ", "").EndsWith("-=1"))
        {
            int operatorIndex = line.IndexOf("-=");
            variable = line.Substring(0, operatorIndex).Trim();
            value = variable + " - 1";
            return;
        }

        int equalsIndex = line.IndexOf("=");
        if (equalsIndex == -1)
        {
            if (ConversionSettings.SourceCode == CodeType.CPlusCode && line.EndsWith(")"))
            {
                int openIndex = StringHelper.IndexOfOpeningBracket(line, line.Length - 1, BracketType.Round);
                if (openIndex > -1)
                {
                    string arguments = StringHelper.GetBracketContents(line, openIndex, BracketType.Round).Trim();
                    // Only a single argument list with no comma outside strings counts as
                    // constructor initialization; other lines fall through to the no-assignment
                    // result.
                    if (arguments.Length > 0 && StringHelper.SplitOutsideStrings(line, ',').Length == 1)
                    {
                        value = arguments;
                        string declaration = line.Substring(0, openIndex).TrimEnd();
                        variable = StringHelper.LastWord(declaration);
                        // A type is recorded only if a space remains after pointer markers are
                        // trimmed, that is, if a declaration precedes the variable name.
                        if (declaration.TrimEnd('*', '^', ' ').Contains(" "))
                            type = declaration.Substring(0, declaration.Length - variable.Length).TrimEnd();
                        isPointer = declaration.Contains("*") || declaration.Contains("^");
                        isConstructorInitialization = true;
                        return;
                    }
                }
            }
            // No "=" and no constructor form: the whole trimmed line is returned as the value with
            // an empty variable.
            variable = "";
            value = line.Trim();
            return;
        }

        value = line.Substring(equalsIndex + 1).Trim();
        string target = line.Substring(0, equalsIndex).Trim();
        // The last space splits the declaration: "int* count = 5" gives type "int*", then
        // isPointer and type "int". "int *count = 5" leaves "*count" as the variable, which the
        // C++/C# branch turns into "count" with isPointer.
        int spaceIndex = target.LastIndexOf(' ');
        if (spaceIndex > -1)
        {
            type = target.Substring(0, spaceIndex).Trim();
            if (type.EndsWith("*"))
                isPointer = true;
            type = type.TrimEnd('*', '^', ' ');
            variable = target.Substring(spaceIndex + 1).Trim();
            if (ConversionSettings.SourceCode == CodeType.CPlusCode || ConversionSettings.SourceCode == CodeType.CSharpCode)
            {
                if (variable.StartsWith("*"))
                    isPointer = true;
                variable = variable.TrimStart('*', '^', ' ');
            }
        }
        else
        {
            variable = target;
        }
    }

    /// <summary>
    /// Splits the text left of the first "=" into type and name at its last space. A space inside
    /// angle brackets is not used, so a generic type stays whole: "Dictionary&lt;int, string&gt;
    /// map = ..." gives type "Dictionary&lt;int, string&gt;" and name "map". Both outputs are empty
    /// when there is no "=".
    /// </summary>
    internal static void ParseDeclaration(string line, out string name, out string type)
    {
        int equalsIndex = line.IndexOf("=");
        if (equalsIndex == -1)
        {
            name = "";
            type = "";
            return;
        }

        string declaration = line.Substring(0, equalsIndex).Trim();
        int spaceIndex = declaration.LastIndexOf(' ');
        if (spaceIndex > -1 && !StringHelper.IsInsideBrackets(declaration, spaceIndex, BracketType.Angle))
        {
            type = declaration.Substring(0, spaceIndex).Trim().TrimEnd('*', '^', ' ');
            name = declaration.Substring(spaceIndex + 1).Trim();
            return;
        }

        type = "";
        name = declaration;
    }

    /// <summary>
    /// Returns the last word of a declaration together with a trailing array rank or generic
    /// argument list. "int values[10]" gives "values[10]", "int values [10]" keeps its space as
    /// "values [10]", and "List&lt;int&gt;[]" gives "List&lt;int&gt;[]". The declaration must not
    /// be empty after trailing spaces are trimmed.
    /// </summary>
    internal static string GetDeclaredName(string declaration)
    {
        declaration = declaration.TrimEnd(' ');
        if (declaration[declaration.Length - 1] == ']')
        {
            int openIndex = StringHelper.FindOpeningBracket(declaration, declaration.Length - 1, BracketType.Square);
            string spacing = "";
            if (declaration[openIndex - 1] == ' ')
                spacing = " ";

            string beforeRank = declaration.Substring(0, openIndex);
            if (beforeRank.TrimEnd().EndsWith(">"))
            {
                int closeIndex = beforeRank.LastIndexOf(">");
                int genericOpen = StringHelper.IndexOfOpeningBracket(beforeRank, closeIndex, BracketType.Angle);
                return StringHelper.LastWord(beforeRank.Substring(0, genericOpen)) + declaration.Substring(genericOpen);
            }
            return StringHelper.LastWord(beforeRank) + spacing + declaration.Substring(openIndex);
        }

        if (declaration[declaration.Length - 1] == '>')
        {
            int genericOpen = StringHelper.IndexOfOpeningBracket(declaration, declaration.Length - 1, BracketType.Angle);
            return StringHelper.LastWord(declaration.Substring(0, genericOpen)) + declaration.Substring(genericOpen);
        }

        return StringHelper.LastWord(declaration);
    }

    /// <summary>
    /// Marks the header line and the outer brace pair of the following block as "ignore", leaving
    /// the lines between them in place. Nested braces are kept. A line ending with "{" counts as
    /// the opening brace and is dropped whole.
    /// </summary>
    internal static void RemoveBlockBraces(ref string line, List<string> lines, int index)
    {
        int depth = 0;
        line = "ignore";
        for (int i = index + 1; i < lines.Count; i++)
        {
            string trimmed = lines[i].Trim();
            if (!trimmed.StartsWith(ConversionSettings.CommentMarker) && trimmed.Length > 0)
            {
                string comment;
                LineHelper.SplitTrailingComment(ref trimmed, out comment);
                if (trimmed == "{" || trimmed.EndsWith("{"))
                {
                    depth++;
                    if (depth == 1)
                        lines[i] = "ignore";
                }
                else if (IsClosingBrace(trimmed))
                {
                    depth--;
                    if (depth == 0)
                    {
                        lines[i] = "ignore";
                        return;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Checks whether following comes next after name at start, past an optional argument list
    /// and/or indexer, and returns its position, or -1. fullName receives the text from start
    /// through the last bracket consumed. For "Foo(1) is Bar" with name "Foo", following "is" and
    /// hasArguments set, fullName is "Foo(1)" and the result is 7.
    /// </summary>
    internal static int FindFollowingText(string line, int start, string name, string following, bool hasArguments, bool hasIndexer, out string fullName)
    {
        fullName = name;
        if (hasArguments)
        {
            if (StringHelper.NextNonSpaceChar(line, start + name.Length) == '(')
            {
                int openIndex = line.IndexOf("(", start);
                int closeIndex = StringHelper.IndexOfClosingBracket(line, openIndex, BracketType.Round);
                // With both flags set, an indexer must follow the argument list directly, as in
                // "Items(2)[0]", or the result is -1.
                if (hasIndexer)
                {
                    if (StringHelper.NextNonSpaceChar(line, closeIndex + 1) == '[')
                    {
                        int indexerOpen = line.IndexOf("[", closeIndex + 1);
                        int indexerClose = StringHelper.FindClosingBracket(line, indexerOpen, BracketType.Square);
                        if (StringHelper.StartsWithKeyword(StringHelper.SkipLeadingSpace(line.Substring(indexerClose + 1)), following, false, true))
                        {
                            fullName = line.Substring(start, 1 + indexerClose - start);
                            return line.IndexOf(following, indexerClose);
                        }
                        return -1;
                    }
                    return -1;
                }

                if (StringHelper.StartsWithKeyword(StringHelper.SkipLeadingSpace(line.Substring(closeIndex + 1)), following, false, true))
                {
                    fullName = line.Substring(start, 1 + closeIndex - start);
                    return line.IndexOf(following, closeIndex);
                }
                return -1;
            }
            return -1;
        }

        if (hasIndexer)
        {
            if (StringHelper.NextNonSpaceChar(line, start + name.Length) == '[')
            {
                int indexerOpen = line.IndexOf("[", start);
                int indexerClose = StringHelper.FindClosingBracket(line, indexerOpen, BracketType.Square);
                if (StringHelper.StartsWithKeyword(StringHelper.SkipLeadingSpace(line.Substring(indexerClose + 1)), following, false, true))
                {
                    fullName = line.Substring(start, 1 + indexerClose - start);
                    return line.IndexOf(following, indexerClose);
                }
                return -1;
            }
            return -1;
        }

        if (StringHelper.StartsWithKeyword(StringHelper.SkipLeadingSpace(line.Substring(start + name.Length)), following, false, true))
            return line.IndexOf(following, start + name.Length);

        return -1;
    }

    /// <summary>
    /// Works on the #if block whose "#if" line is at start; nested #if blocks raise depth, so their
    /// markers are ignored. At each top-level #elif, #else or #endif, it asks stabilizeLine whether
    /// the last code line above the marker changes when joined with the first code line below it.
    /// If any branch changes, the first code line after #endif is moved into every branch, so each
    /// branch holds a complete statement. Returns true only when that move happened.
    /// </summary>
    internal static bool StabilizePreprocessorBranches(List<string> lines, int start, StabilizeLineMethod stabilizeLine)
    {
        string ifDirective = "#if";
        string elseDirective = "#else";
        string elifDirective = "#elif";
        string endifDirective = "#endif";
        var branchLines = new List<int>();
        var joinedBranches = new List<bool>();
        var tailLines = new List<int>();
        bool hasElse = false;
        bool stabilized = false;
        int depth = 0;

        for (int i = start; i < lines.Count; i++)
        {
            // The depth-1 check runs before the directive test below, so the opening #if at start,
            // met at depth 0, is not taken as a branch marker, while the closing #endif at depth 1
            // is.
            if (depth == 1)
            {
                string directive = lines[i].TrimStart();
                if (directive.StartsWith(elseDirective))
                    hasElse = true;

                if (directive.StartsWith(elifDirective) || directive.StartsWith(elseDirective) || directive.StartsWith(endifDirective))
                {
                    branchLines.Add(i);
                    joinedBranches.Add(false);
                    tailLines.Add(-1);
                    int previous = LineHelper.PreviousCodeLine(lines, i - 1);
                    if (previous > -1 && !lines[previous].TrimStart().StartsWith("#"))
                    {
                        // Outside Visual Basic, an attribute line above the marker is not joined
                        // with the next line.
                        if (ConversionSettings.Language == LanguageType.VisualBasic || !lines[previous].TrimStart().StartsWith("["))
                        {
                            int next = LineHelper.NextCodeLine(lines, i, true, false);
                            if (next > -1)
                            {
                                string nextLine = lines[next].Trim();
                                string nextComment;
                                LineHelper.SplitTrailingComment(ref nextLine, out nextComment);
                                if (nextLine.Length > 0)
                                {
                                    string previousLine = lines[previous].TrimEnd('\r');
                                    string previousComment;
                                    LineHelper.SplitTrailingComment(ref previousLine, out previousComment);
                                    bool changed;
                                    int firstIndex;
                                    int secondIndex;
                                    // Only the changed flag is used; previousLine is a local copy,
                                    // and the rewritten text is not stored in the list here.
                                    stabilizeLine(ref previousLine, nextLine, new Stack<string>(), false, out changed, out firstIndex, out secondIndex);
                                    if (changed)
                                    {
                                        stabilized = true;
                                        joinedBranches[joinedBranches.Count - 1] = true;
                                        tailLines[tailLines.Count - 1] = previous;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            if (lines[i].TrimStart().StartsWith(ifDirective))
            {
                depth++;
            }
            else if (lines[i].TrimStart().StartsWith(endifDirective))
            {
                if (depth == 1)
                {
                    // If no branch changed, nothing is edited and false is returned.
                    if (!stabilized)
                        break;

                    int next = LineHelper.NextCodeLine(lines, i + 1, true, false);
                    if (next > -1)
                    {
                        string movedLine = lines[next];
                        lines[next] = "ignore";
                        // Without an #else, one is added before #endif, holding its own copy of
                        // the moved line, so the path where no branch is taken keeps the
                        // statement. Both inserts go at i, so "#else" ends up above the copy.
                        if (!hasElse)
                        {
                            int insertAt = i;
                            lines.Insert(insertAt, movedLine);
                            lines.Insert(insertAt, StringHelper.GetIndentation(lines[start]) + elseDirective);
                        }

                        // Branches are handled from last to first so that inserting at a later
                        // marker does not shift the indexes still recorded for earlier ones. A
                        // branch that was not joined gets the moved line inserted just above its
                        // marker.
                        for (int k = branchLines.Count - 1; k >= 0; k--)
                        {
                            if (joinedBranches[k])
                            {
                                // tailLines[k] is the last code line above the marker; a joined
                                // branch gets the moved text appended there, and its trailing
                                // comment is put back after it.
                                string branchLine = lines[tailLines[k]].TrimEnd('\r');
                                string comment;
                                LineHelper.SplitTrailingComment(ref branchLine, out comment);
                                lines[tailLines[k]] = branchLine + " " + movedLine.TrimStart();
                                if (comment.Length > 0)
                                    lines[tailLines[k]] = lines[tailLines[k]] + " " + ConversionSettings.CommentMarker + comment;
                            }
                            else
                            {
                                lines.Insert(branchLines[k], movedLine);
                            }
                        }
                        break;
                    }

                    // No code follows #endif, so nothing can be moved and false is returned.
                    stabilized = false;
                    break;
                }
                depth--;
            }
        }
        return stabilized;
    }

    /// <summary>
    /// Tests whether typeName at index is a cast: "(" right before it, ")" right after it, and then
    /// a letter, a digit or "(" as the next non-space character. "(int)x" with index 1 qualifies.
    /// For C#, "as int?" also counts. The first test reads the character before index, so index
    /// must be at least 1.
    /// </summary>
    internal static bool IsCast(string line, string typeName, int index)
    {
        if (index + typeName.Length < line.Length)
        {
            if (line[index - 1] == '(' && line[index + typeName.Length] == ')')
            {
                int closeIndex = index + typeName.Length;
                if (closeIndex + 1 < line.Length)
                {
                    char next = StringHelper.NextNonSpaceChar(line, closeIndex + 1);
                    if (char.IsLetterOrDigit(next) || next == '(')
                        return true;
                }
            }
            else if (ConversionSettings.SourceCode == CodeType.CSharpCode && line[index + typeName.Length] == '?' && line.Substring(0, index).EndsWith(" as "))
            {
                return true;
            }
        }
        return false;
    }

    internal static bool IsIfStatement(string line)
    {
        // Accepts the keyword followed by "(" with or without one space.
        return line.TrimStart().StartsWith(Keywords.If + " (") || line.TrimStart().StartsWith(Keywords.If + "(");
    }

    internal static bool IsElseIfStatement(string line)
    {
        // Like IsIfStatement, one optional space before "(" is allowed; a wider gap does not
        // match.
        return line.TrimStart().StartsWith("else if (") || line.TrimStart().StartsWith("else if(");
    }

    internal static bool IsWhileStatement(string line)
    {
        return line.TrimStart().StartsWith("while (") || line.TrimStart().StartsWith("while(");
    }

    /// <summary>
    /// Removes the semicolon after a closing brace when the brace's opening partner is not on the
    /// same line. A lone "};" or the end of a multi-line declaration loses it, while "var a = new[]
    /// { 1 };" keeps it.
    /// </summary>
    internal static void RemoveClosingBraceSemicolon(ref string line, out bool removed)
    {
        removed = false;
        if (line.TrimEnd().EndsWith("};"))
        {
            if (line.Trim().Length == 2 || StringHelper.IndexOfOpeningBracket(line.Trim(), line.Trim().Length - 2, BracketType.Curly) == -1)
            {
                removed = true;
                line = line.TrimEnd(';');
            }
        }
    }

    /// <summary>
    /// Fills the box with a three-line sample for each combination of settings: braceOnSameLine
    /// puts "{" after the condition, and indentBraces indents the braces to the body's level.
    /// </summary>
    internal static void ShowBraceStyleSample(bool indentBraces, bool braceOnSameLine, TextBox sampleBox)
    {
        if (indentBraces)
        {
            if (braceOnSameLine)
            {
                sampleBox.Text = "if (Test) {" + StringHelper.NewLine + "    ..." + StringHelper.NewLine + "    }";
                return;
            }
            sampleBox.Text = "if (Test)" + StringHelper.NewLine + "    {" + StringHelper.NewLine + "    ..." + StringHelper.NewLine + "    }";
            return;
        }

        if (braceOnSameLine)
        {
            sampleBox.Text = "if (Test) {" + StringHelper.NewLine + "    ..." + StringHelper.NewLine + "}";
            return;
        }
        sampleBox.Text = "if (Test)" + StringHelper.NewLine + "{" + StringHelper.NewLine + "    ..." + StringHelper.NewLine + "}";
    }

    /// <summary>
    /// Deletes every generic argument group found outside strings, so "List&lt;int&gt; a" becomes
    /// "List a". A "&lt;" with no generic end, such as a comparison, is left alone and the search
    /// continues past it.
    /// </summary>
    internal static void RemoveGenericArguments(ref string line)
    {
        int openIndex = -1;
        while (openIndex < line.Length - 1 && (openIndex = StringHelper.FindOutsideStrings(line, "<", openIndex + 1)) > -1)
        {
            int closeIndex = StringHelper.FindGenericEnd(line, openIndex);
            if (closeIndex > -1)
            {
                // A space is inserted first when another character is glued to ">", so removing
                // the group does not merge two words. C++ source keeps "-" and ":" glued so that
                // "->" and "::" still follow the name.
                if (closeIndex + 1 < line.Length && line[closeIndex + 1] != ' ' && line[closeIndex + 1] != '.')
                {
                    if (ConversionSettings.SourceCode != CodeType.CPlusCode || (line[closeIndex + 1] != '-' && line[closeIndex + 1] != ':'))
                        line = line.Insert(closeIndex + 1, " ");
                }
                line = line.Remove(openIndex, 1 + closeIndex - openIndex);
                StringHelper.NormalizeSpacing(ref line);
            }
        }
    }

    /// <summary>
    /// Like RemoveGenericArguments, but only for the first group outside strings. It returns that
    /// group with its angle brackets, so "Dictionary&lt;int, string&gt; map" yields "&lt;int,
    /// string&gt;" and the line keeps "Dictionary" and "map".
    /// </summary>
    internal static void ExtractGenericArguments(ref string line, out string genericArguments)
    {
        genericArguments = "";
        int openIndex = StringHelper.FindOutsideStrings(line, "<", 0);
        if (openIndex > -1)
        {
            int closeIndex = StringHelper.FindGenericEnd(line, openIndex);
            if (closeIndex > -1)
            {
                if (closeIndex + 1 < line.Length && line[closeIndex + 1] != ' ' && line[closeIndex + 1] != '.')
                {
                    if (ConversionSettings.SourceCode != CodeType.CPlusCode || (line[closeIndex + 1] != '-' && line[closeIndex + 1] != ':'))
                        line = line.Insert(closeIndex + 1, " ");
                }
                int length = 1 + closeIndex - openIndex;
                genericArguments = line.Substring(openIndex, length);
                line = line.Remove(openIndex, length);
                StringHelper.NormalizeSpacing(ref line);
            }
        }
    }

    /// <summary>
    /// Splits off the last bracket group of an array type: "int[,]" gives "int" and "[,]". For
    /// "int[][]" only the final "[]" is split off, so the element type is "int[]". Returns false
    /// with an empty rank when the type does not end with "]".
    /// </summary>
    internal static bool SplitArrayRank(string type, out string elementType, out string rank)
    {
        if (type.EndsWith("]"))
        {
            int openIndex = StringHelper.FindOpeningBracket(type, type.Length - 1, BracketType.Square);
            rank = type.Substring(openIndex);
            elementType = type.Substring(0, openIndex).Trim();
            return true;
        }

        rank = "";
        elementType = type.Trim();
        return false;
    }

    /// <summary>
    /// Appends an else header to output, with a "{" line for languages other than Visual Basic. It
    /// then indents the chain reported by the delegate for index one extra level and inserts a
    /// marker comment line after it, where this else block ends. A result of -1 from the delegate
    /// leaves the lines untouched.
    /// </summary>
    internal static void AppendElseBlock(StringBuilder output, List<string> lines, int index, string indentation, LastLineOfIfElseSequenceDelegate lastLineOfIfElseSequence)
    {
        if (ConversionSettings.Language == LanguageType.VisualBasic)
        {
            output.Append(StringHelper.NewLine + indentation + StringHelper.ToLanguageKeyword(Keywords.Else));
        }
        else
        {
            output.Append(StringHelper.NewLine + indentation + Keywords.Else);
            output.Append(StringHelper.NewLine + indentation + "{");
        }

        int lastLine = lastLineOfIfElseSequence(lines, index);
        if (lastLine == -1)
            return;

        for (int i = index; i <= lastLine; i++)
            lines[i] = LineHelper.ExtraIndent + lines[i];

        lines.Insert(lastLine + 1, indentation + ConversionSettings.CommentMarker + TemporaryClosingBrace);
    }

    /// <summary>
    /// Looks at the first non-space character after the two-character token at index. Trailing
    /// spaces alone after the token are treated like the end of the line.
    /// </summary>
    internal static void CheckFollowingCharacter(string line, int index, out bool identifierFollows, out bool otherFollows)
    {
        if (index + 2 >= line.Length || line.Substring(index + 2).Trim().Length == 0)
        {
            otherFollows = true;
            identifierFollows = false;
            return;
        }

        // An identifier can only start with a letter or underscore; a digit, operator or bracket
        // counts as something else. In "a->b" with index 1, "b" follows, so identifierFollows is
        // set. Exactly one of the two outputs is true.
        char next = line.Substring(index + 2).Trim()[0];
        if (char.IsLetter(next) || next == '_')
        {
            identifierFollows = true;
            otherFollows = false;
            return;
        }

        otherFollows = true;
        identifierFollows = false;
    }

    /// <summary>
    /// Walks backward so that RemoveAt does not skip the element moved into the freed slot. Every
    /// reference at lineIndex or later is dropped.
    /// </summary>
    internal static void RemoveReferencesFrom(int lineIndex, List<LineReference> references)
    {
        for (int i = references.Count - 1; i >= 0; i--)
        {
            if (references[i].LineIndex >= lineIndex)
                references.RemoveAt(i);
        }
    }

    /// <summary>
    /// Signature of LastLineOfIfElseSequence, so AppendElseBlock can accept that method or another
    /// with the same shape.
    /// </summary>
    internal delegate int LastLineOfIfElseSequenceDelegate(List<string> lines, int index);

    /// <summary>
    /// Per-line callback used by StabilizePreprocessorBranches, which always passes a new empty
    /// stack and false and reads only changed.
    /// </summary>
    internal delegate void StabilizeLineMethod(ref string line, string nextLine, Stack<string> pending, bool option, out bool changed, out int firstIndex, out int secondIndex);

    // Other names the callers use for the members above (TargetLanguage, z_a989.cs).
    internal static int IsLastLineOfIfElseSequence(List<string> lines, int index) => LastLineOfIfElseSequence(lines, index);
    /// <summary>
    /// Returns the declared name with any rank or generic suffix, as GetDeclaredName does, not the
    /// type part.
    /// </summary>
    internal static string ExtractType(string declaration) => GetDeclaredName(declaration);
    /// <summary>
    /// Performs the cast test of IsCast; it does not compare the line with typeName for equality.
    /// </summary>
    internal static bool CodeEquals(string line, string typeName, int index) => IsCast(line, typeName, index);
}
