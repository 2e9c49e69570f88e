/// <summary>
/// Static helpers over source text held as a list of lines. They find where a block, an if chain or
/// an #if region ends, search a block for lines matching a target, and blank or extract block
/// lines. They also split and join lines around braces and comments, take apart single statements
/// and headers, and rewrite #if/#elif/#else/#endif regions. Most block scans share one loop: trim
/// each line, skip blank lines and lines starting with _g1984._g1987, detach the comment through
/// _g1477, and feed the code to a new BlockTracker whose closed flag ends the scan. Dropped lines
/// are mostly overwritten with "ignore" rather than removed, which keeps indices valid; the
/// inserting methods shift later indices.
/// </summary>
internal static class _g336
{
    /// <summary>
    /// _g389 writes this after the _g1984._g1987 prefix as a line of its own, and the block-end
    /// search that returns the closing line's index counts that exact line as a "}".
    /// </summary>
    internal const string _g337 = "temp_closing_brace";
    private const string CopyWithoutConversionMarker = "TangibleCopyWithoutConversion";
    internal const string _g338 = "//Tangible continue code after comment";
    /// <summary>
    /// When a line begins with this marker, the marker is cut off and the line is flagged as
    /// preserved. When the marker appears later in a line, everything after it is split off as
    /// trailing text by the multiline-marker handler.
    /// </summary>
    internal const string _g394 = "//Tangible multiline preserve";

    /// <summary>
    /// _g402 tries each digit as the first half of a "d." pair when it pads number literals with a
    /// 0.
    /// </summary>
    private static readonly System.Collections.Generic.List<char> Digits = new System.Collections.Generic.List<char>() { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9' };

    internal static void _g339(System.Collections.Generic.List<string> lines)
    {
        // Starts at -1 so that the pre-increment below visits index 0 first. The loop stops after
        // the last index has been visited, including lines inserted on the way.
        int i = -1;
        while (i < lines.Count - 1)
        {
            ++i;
            int num = Copyright_LorriVik_g1615.Copyright_LorriVik_g1655(lines[i].TrimEnd(), "*/", 0, false, true);
            if (num > -1 && !_g1599._g1603(lines[i].TrimStart(), "//") && (num < lines[i].TrimEnd().Length - 2 && lines[i][num + 2] != '/'))
            {
                lines.Insert(i + 1, lines[i].Substring(num + 2));
                if ((int)_g1984._g1989 == 0)
                    lines[i] = lines[i].Substring(0, num + 2);
                else
                    lines[i] = lines[i].Substring(0, num) + _g338 + "*/";
            }
        }
    }

    /// <summary>
    /// Joins the following lines onto line until the curly brace that opens at braceStart (an index
    /// into line) is closed. It then writes the joined text to lines[lineIndex] and sets every
    /// consumed line to "ignore". Lines that pass the "//" check and lines already reading "ignore"
    /// are skipped. Every other line has its comment detached and discarded, and its code is
    /// appended after one space. The method returns false without touching lines when a line
    /// passing the '#' check comes first, or when the list ends before the brace closes.
    /// </summary>
    internal static bool Copyright_LorriVik_g340(string line, System.Collections.Generic.List<string> lines, ref int lineIndex, int braceStart)
    {
        System.Text.StringBuilder builder = new System.Text.StringBuilder(line);
        for (int i = lineIndex + 1; i < lines.Count; ++i)
        {
            string str = lines[i].Trim();
            if (!_g1599._g1603(str, "//") && !(str == "ignore"))
            {
                if (_g1599._g1601(str, '#'))
                    return false;
                string comment;
                _g1477.Copyright_LorriVik_g1505(ref str, out comment);
                builder.Append(" " + str);
                if (_g1599.Copyright_LorriVik_g1610(str, '}') > -1)
                {
                    int startIndex = -1;
                    // Walks every '}' in the code just appended. The joined text is tested only
                    // for a '}' at position 0, or one for which _g144._g151 returns -1 inside this
                    // line. A '}' that _g151 pairs within the same line does not trigger the test.
                    while ((startIndex = _g1599.Copyright_LorriVik_g1610(str, '}', startIndex + 1)) > -1)
                    {
                        if (startIndex == 0 || _g144._g151(str, startIndex, _g143.Curly) == -1)
                        {
                            // The block counts as closed as soon as _g144 finds a close for the
                            // brace at braceStart in the whole joined text.
                            if (_g144.Copyright_LorriVik_g150(builder.ToString(), braceStart, _g143.Curly) > -1)
                            {
                                for (int k = lineIndex + 1; k <= i; ++k)
                                    lines[k] = "ignore";
                                lines[lineIndex] = builder.ToString();
                                // Steps lineIndex back by one, so an increment made by the caller
                                // lands on the joined line again.
                                lineIndex = lineIndex - 1;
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
    /// Handles a line that starts with '}' while at least one block is on the stack, and acts on
    /// the block at the top. For a DoWhileBlock, a bare "}" is joined with the next line that
    /// _g1477._g1509 gives, if that line starts with _g2076._g2148; that line then becomes
    /// "ignore". For any other block, text after the first '}' that starts with _g2076._g2148 is
    /// cut off into a new line at the advanced insertIndex, and line is left ending at the brace.
    /// </summary>
    internal static void _g341(ref string line, System.Collections.Generic.Stack<_g2014> blocks, System.Collections.Generic.List<string> lines, int lineIndex, ref int insertIndex, ref string trailingComment)
    {
        if (blocks.Count > 0 && _g1599._g1601(line.TrimStart(), '}'))
        {
            _g2014 block = blocks.Peek();
            if (block.Copyright_LorriVik_g2010 == _g2007.DoWhileBlock)
            {
                // Only a line that reads exactly "}" after trimming is joined. Lines such as "};"
                // or "} x" leave everything unchanged.
                if (!(line.Trim() == "}"))
                    return;
                int index = _g1477._g1509(lines, lineIndex + 1);
                if (index <= -1 || !_g1599._g1603(lines[index].TrimStart(), _g2076._g2148))
                    return;
                line = line + " " + lines[index].Trim();
                lines[index] = "ignore";
                // The joined line is also stored in the shared field _g1104._g1139, besides being
                // returned through line.
                _g1104._g1139 = line;
            }
            else
            {
                int num = _g1599.Copyright_LorriVik_g1610(line, '}');
                if (!_g1599._g1603(line.Substring(num + 1).TrimStart(), _g2076._g2148))
                    return;
                int index = _g1599.Copyright_LorriVik_g1605(line, _g2076._g2148, num + 1);
                // insertIndex is advanced before use and handed back by ref, so the caller's next
                // insertion lands after this one.
                ++insertIndex;
                // A pending trailing comment moves with the split-off text and is then cleared. It
                // is written once, after the moved text, and not after the "}".
                if (trailingComment.Length > 0)
                {
                    // The new line is the _g1622 prefix of the original line followed by the text
                    // from the keyword's position onward.
                    lines.Insert(insertIndex, Copyright_LorriVik_g1615._g1622(line) + line.Substring(index) + " //" + trailingComment);
                    trailingComment = "";
                }
                else
                    lines.Insert(insertIndex, Copyright_LorriVik_g1615._g1622(line) + line.Substring(index));
                line = line.Substring(0, num + 1);
            }
        }
    }

    /// <summary>
    /// Runs _g1477's line transform over line and over each following line, up to and including the
    /// line where the block ends. The block ends where the tracker reports closed, or where the
    /// tracker call returns false while its _g334 is zero. Blank lines and lines starting with
    /// _g1984._g1987 are transformed as well, but they never end the scan. The ending line is
    /// transformed once and the loop breaks before the shared call at the bottom, so no line in the
    /// loop is transformed twice.
    /// </summary>
    internal static void _g342(ref string line, System.Collections.Generic.List<string> lines, int startLine)
    {
        line = _g1477.Copyright_LorriVik_g1495(line);
        BlockTracker tracker = new BlockTracker();
        for (int i = startLine + 1; i < lines.Count; ++i)
        {
            string str = lines[i].Trim();
            if (!_g1599._g1603(str, _g1984._g1987) && str.Length > 0)
            {
                string comment;
                _g1477.Copyright_LorriVik_g1505(ref str, out comment);
                bool closed;
                if (tracker.Copyright_LorriVik_g335(str, out closed))
                {
                    if (closed)
                    {
                        lines[i] = _g1477.Copyright_LorriVik_g1495(lines[i]);
                        break;
                    }
                }
                else if (tracker._g334 == 0)
                {
                    lines[i] = _g1477.Copyright_LorriVik_g1495(lines[i]);
                    break;
                }
            }
            lines[i] = _g1477.Copyright_LorriVik_g1495(lines[i]);
        }
    }

    /// <summary>
    /// Same walk as the overload above, but it begins at startLine itself and has no separate
    /// header line to transform.
    /// </summary>
    internal static void _g342(System.Collections.Generic.List<string> lines, int startLine)
    {
        BlockTracker tracker = new BlockTracker();
        for (int i = startLine; i < lines.Count; ++i)
        {
            string str = lines[i].Trim();
            if (!_g1599._g1603(str, _g1984._g1987) && str.Length > 0)
            {
                string comment;
                _g1477.Copyright_LorriVik_g1505(ref str, out comment);
                bool closed;
                if (tracker.Copyright_LorriVik_g335(str, out closed))
                {
                    if (closed)
                    {
                        lines[i] = _g1477.Copyright_LorriVik_g1495(lines[i]);
                        break;
                    }
                }
                else if (tracker._g334 == 0)
                {
                    lines[i] = _g1477.Copyright_LorriVik_g1495(lines[i]);
                    break;
                }
            }
            lines[i] = _g1477.Copyright_LorriVik_g1495(lines[i]);
        }
    }

    /// <summary>
    /// Removes the first '[', everything up to the close index that _g144._g162 gives for it, and
    /// the whitespace after it. The line must contain a '['. In this class it is called on trimmed
    /// lines that passed the '[' check, where it drops a leading bracket group. Example: "[Test]
    /// void Run()" becomes "void Run()" when the close index is that of the "]".
    /// </summary>
    internal static void _g344(ref string line)
    {
        int num = _g1599.Copyright_LorriVik_g1610(line, '[');
        int close = _g144._g162(line, num, _g143.Square);
        line = line.Substring(0, num) + line.Substring(close + 1).TrimStart();
    }

    /// <summary>
    /// Like the overload above, but it also returns the bracket contents as dimensions. Inside
    /// them, "][" and "] [" become ", ", and a trailing comma is cut. Example: if the close index
    /// spans a chain such as "[2][3]", dimensions becomes "2, 3". A rank-only "[,]" gives an empty
    /// string once its trailing comma is dropped.
    /// </summary>
    internal static void _g344(ref string line, out string dimensions)
    {
        int num = _g1599.Copyright_LorriVik_g1610(line, '[');
        int index = _g144._g162(line, num, _g143.Square);
        dimensions = line.Substring(num + 1, index - num - 1).TrimEnd();
        Copyright_LorriVik_g1615.Copyright_LorriVik_g1645(ref dimensions, "][", ", ", true, false, true);
        Copyright_LorriVik_g1615.Copyright_LorriVik_g1645(ref dimensions, "] [", ", ", true, false, true);
        if (_g1599._g1602(dimensions, ','))
            dimensions = dimensions.Substring(0, dimensions.Length - 1).TrimEnd();
        line = line.Substring(0, num) + line.Substring(index + 1).TrimStart();
    }

    /// <summary>
    /// Returns the index of the ']' that ends a run of adjacent bracket groups beginning at
    /// openIndex. It follows at most count further groups, each of which must start right after a
    /// ']'. Example: with text "a[1][2][3]" and openIndex 1, count 0 returns 3, count 1 returns 6
    /// and count 2 returns 9, when _g144 returns each group's ']'. A negative count never equals
    /// num, so every adjacent group is followed. The method returns -1 for openIndex -1 or when any
    /// close lookup gives -1.
    /// </summary>
    internal static int _g346(string text, int openIndex, int count)
    {
        if (openIndex == -1)
            return -1;
        int close = _g144.Copyright_LorriVik_g150(text, openIndex, _g143.Square);
        int num = 0;
        bool flag = true;
        while (flag)
        {
            if (close == -1)
                return -1;
            if (text.Length > close + 1)
            {
                if (text[close + 1] == '[')
                {
                    if (count == 0)
                    {
                        flag = false;
                    }
                    else
                    {
                        close = _g144.Copyright_LorriVik_g150(text, close + 1, _g143.Square);
                        ++num;
                        if (num == count)
                            flag = false;
                    }
                }
                else
                    flag = false;
            }
            else
                flag = false;
        }
        return close;
    }

    /// <summary>
    /// Tells whether a block body opens on a following line. It returns false when line passes the
    /// ';' check. Otherwise it returns true only if the next line that _g1477._g1511 finds from
    /// lineIndex + 1 contains '{' and passes the '{' check on its trimmed start. braceLine is that
    /// line's index, or -1.
    /// </summary>
    internal static bool _g347(string line, System.Collections.Generic.List<string> lines, int lineIndex, out int braceLine)
    {
        if (_g1599._g1602(line, ';'))
        {
            braceLine = -1;
            return false;
        }
        int num = _g1477._g1511(lines, lineIndex + 1, true);
        if (num > -1 && _g1599.Copyright_LorriVik_g1610(lines[num], '{') > -1 && _g1599._g1601(lines[num].TrimStart(), '{'))
        {
            braceLine = num;
            return true;
        }
        braceLine = -1;
        return false;
    }

    /// <summary>
    /// Same test without the out index. Because &amp;&amp; binds tighter than ||, a line that
    /// itself passes the trailing '{' check also returns true, even when no next line is found.
    /// </summary>
    internal static bool _g347(string line, System.Collections.Generic.List<string> lines, int lineIndex)
    {
        if (_g1599._g1602(line, ';'))
            return false;
        int num = _g1477._g1511(lines, lineIndex + 1, true);
        if (num > -1 && _g1599.Copyright_LorriVik_g1610(lines[num], '{') > -1 && _g1599._g1601(lines[num].TrimStart(), '{') || _g1599._g1602(line, '{'))
            return true;
        return false;
    }

    /// <summary>
    /// Shorthand for the '}' check on text, with no trimming of its own.
    /// </summary>
    internal static bool _g349(string text)
    {
        return _g1599._g1601(text, '}');
    }

    /// <summary>
    /// Returns the index of the first line at which the BlockTracker reports closed, scanning from
    /// startLine itself, or -1 if that never happens. Lines starting with _g1984._g1987 are
    /// skipped, except a line equal to that prefix plus _g337. That line is fed to the tracker as
    /// "}", so the marker lines inserted by _g389 close their block.
    /// </summary>
    internal static int Copyright_LorriVik_g350(System.Collections.Generic.List<string> lines, int startLine)
    {
        BlockTracker tracker = new BlockTracker();
        for (int i = startLine; i < lines.Count; ++i)
        {
            string str = lines[i].Trim();
            if (str.Length != 0)
            {
                if (_g1599._g1603(str, _g1984._g1987))
                {
                    if (!(str == _g1984._g1987 + _g337))
                        continue;
                    str = "}";
                }
                string comment;
                _g1477.Copyright_LorriVik_g1505(ref str, out comment);
                bool closed;
                if (tracker.Copyright_LorriVik_g335(str, out closed) && closed)
                    return i;
            }
        }
        return -1;
    }

    /// <summary>
    /// Collects the original text of every line in the block from startLine that matches target. In
    /// exact mode the code must equal target, in startsWith mode it must pass _g1627, and otherwise
    /// the _g1615 search must find target anywhere. The comment is detached only when startsWith is
    /// false, so starts-with mode tests the whole trimmed line. The tracker is consulted before
    /// matching, so the line that closes the block is never compared.
    /// </summary>
    internal static void _g351(System.Collections.Generic.List<string> lines, string target, int startLine, bool exact, bool startsWith, System.Collections.Generic.List<string> matches)
    {
        BlockTracker tracker = new BlockTracker();
        for (int i = startLine; i < lines.Count; ++i)
        {
            string str = lines[i].Trim();
            if (str.Length != 0 && !_g1599._g1603(str, _g1984._g1987))
            {
                string comment;
                if (!startsWith)
                    _g1477.Copyright_LorriVik_g1505(ref str, out comment);
                // In exact and starts-with modes, a leading bracket group is removed before
                // comparing, unless target itself passes the '[' check.
                if ((exact || startsWith) && _g1599._g1601(str, '[') && !_g1599._g1601(target, '['))
                    _g344(ref str);
                bool closed;
                if (tracker.Copyright_LorriVik_g335(str, out closed) && closed)
                    break;
                if (exact)
                {
                    if (str == target)
                        matches.Add(lines[i]);
                }
                else if (startsWith)
                {
                    if (Copyright_LorriVik_g1615._g1627(str, target, false, true))
                        matches.Add(lines[i]);
                }
                else if (Copyright_LorriVik_g1615.Copyright_LorriVik_g1655(str, target, 0, false, true) > -1)
                    matches.Add(lines[i]);
            }
        }
    }

    /// <summary>
    /// Same scan as _g351, but it records line indices. Its BlockTracker is built with the argument
    /// 1 instead of the default constructor.
    /// </summary>
    internal static void _g352(System.Collections.Generic.List<string> lines, string target, int startLine, bool exact, bool startsWith, System.Collections.Generic.List<int> matches)
    {
        BlockTracker tracker = new BlockTracker(1);
        for (int i = startLine; i < lines.Count; ++i)
        {
            string str = lines[i].Trim();
            if (str.Length != 0 && !_g1599._g1603(str, _g1984._g1987))
            {
                string comment;
                if (!startsWith)
                    _g1477.Copyright_LorriVik_g1505(ref str, out comment);
                if ((exact || startsWith) && _g1599._g1601(str, '[') && !_g1599._g1601(target, '['))
                    _g344(ref str);
                bool closed;
                if (tracker.Copyright_LorriVik_g335(str, out closed) && closed)
                    break;
                if (exact)
                {
                    if (str == target)
                        matches.Add(i);
                }
                else if (startsWith)
                {
                    if (Copyright_LorriVik_g1615._g1627(str, target, false, true))
                        matches.Add(i);
                }
                else if (Copyright_LorriVik_g1615.Copyright_LorriVik_g1655(str, target, 0, false, true) > -1)
                    matches.Add(i);
            }
        }
    }

    /// <summary>
    /// Returns true with the first matching line index under the same three modes as _g351, or
    /// false with -1. Unlike _g351, the match is tested before the tracker, so the closing line
    /// itself can match. With ignoreBlockEnd the tracker is skipped and the scan runs to the end of
    /// the list. In starts-with mode a non-empty excluded rejects any line that also passes _g1627
    /// with excluded, and the scan goes on.
    /// </summary>
    internal static bool _g353(System.Collections.Generic.List<string> lines, string target, int startLine, bool exact, bool startsWith, out int foundLine, string excluded, bool ignoreBlockEnd)
    {
        BlockTracker tracker = new BlockTracker();
        for (int i = startLine; i < lines.Count; ++i)
        {
            string str = lines[i].Trim();
            if (str.Length != 0 && !_g1599._g1603(str, _g1984._g1987))
            {
                string comment;
                if (!startsWith)
                    _g1477.Copyright_LorriVik_g1505(ref str, out comment);
                if ((exact || startsWith) && _g1599._g1601(str, '[') && !_g1599._g1601(target, '['))
                    _g344(ref str);
                if (exact)
                {
                    if (str.Length == target.Length && str == target)
                    {
                        foundLine = i;
                        return true;
                    }
                }
                else if (startsWith)
                {
                    if (Copyright_LorriVik_g1615._g1627(str, target, false, true))
                    {
                        if (excluded.Length > 0)
                        {
                            if (!Copyright_LorriVik_g1615._g1627(str, excluded, false, true))
                            {
                                foundLine = i;
                                return true;
                            }
                        }
                        else
                        {
                            foundLine = i;
                            return true;
                        }
                    }
                }
                else if (Copyright_LorriVik_g1615.Copyright_LorriVik_g1655(str, target, 0, false, true) > -1)
                {
                    foundLine = i;
                    return true;
                }
                bool closed;
                if (!ignoreBlockEnd && tracker.Copyright_LorriVik_g335(str, out closed) && closed)
                {
                    foundLine = -1;
                    return false;
                }
            }
        }
        foundLine = -1;
        return false;
    }

    /// <summary>
    /// Array form without excluded. A line matches if any of targets matches, checked in array
    /// order. The leading bracket group is removed whenever exact or startsWith is set, whatever
    /// the targets begin with.
    /// </summary>
    internal static bool _g353(System.Collections.Generic.List<string> lines, string[] targets, int startLine, bool exact, bool startsWith, out int foundLine, bool ignoreBlockEnd)
    {
        BlockTracker tracker = new BlockTracker();
        for (int i = startLine; i < lines.Count; ++i)
        {
            string str = lines[i].Trim();
            if (str.Length != 0 && !_g1599._g1603(str, _g1984._g1987))
            {
                string comment;
                if (!startsWith)
                    _g1477.Copyright_LorriVik_g1505(ref str, out comment);
                if ((exact || startsWith) && _g1599._g1601(str, '['))
                    _g344(ref str);
                if (exact)
                {
                    for (int index = 0; index < targets.Length; ++index)
                    {
                        if (str.Length == targets[index].Length && str == targets[index])
                        {
                            foundLine = i;
                            return true;
                        }
                    }
                }
                else if (startsWith)
                {
                    for (int index = 0; index < targets.Length; ++index)
                    {
                        if (Copyright_LorriVik_g1615._g1627(str, targets[index], false, true))
                        {
                            foundLine = i;
                            return true;
                        }
                    }
                }
                else
                {
                    for (int index = 0; index < targets.Length; ++index)
                        if (Copyright_LorriVik_g1615.Copyright_LorriVik_g1655(str, targets[index], 0, false, true) > -1)
                        {
                            foundLine = i;
                            return true;
                        }
                }
                bool closed;
                if (!ignoreBlockEnd && tracker.Copyright_LorriVik_g335(str, out closed) && closed)
                {
                    foundLine = -1;
                    return false;
                }
            }
        }
        foundLine = -1;
        return false;
    }

    /// <summary>
    /// Same contract as the single-target _g353, but each comparison uses the form that _g1599
    /// returns for the line, and passes true as the third argument to _g1627 and the _g1615 search.
    /// Before that form is compared, the raw trimmed line must be at least as long as target. In
    /// exact and starts-with modes its first character must also equal target's.
    /// </summary>
    internal static bool Copyright_LorriVik_g355(System.Collections.Generic.List<string> lines, string target, int startLine, bool exact, bool startsWith, out int foundLine, string excluded, bool ignoreBlockEnd)
    {
        BlockTracker tracker = new BlockTracker();
        for (int i = startLine; i < lines.Count; ++i)
        {
            string str = lines[i].Trim();
            if (str.Length != 0 && !_g1599._g1603(str, _g1984._g1987))
            {
                string comment;
                if (!startsWith)
                    _g1477.Copyright_LorriVik_g1505(ref str, out comment);
                if ((exact || startsWith) && _g1599._g1601(str, '[') && !_g1599._g1601(target, '['))
                    _g344(ref str);
                // A raw line shorter than target is rejected here in every mode, including the
                // contains mode, before any conversion takes place.
                if (str.Length >= target.Length)
                {
                    if (exact)
                    {
                        if (str[0] == target[0] && _g1599.Copyright_LorriVik_g1600(str) == target)
                        {
                            foundLine = i;
                            return true;
                        }
                    }
                    else if (startsWith)
                    {
                        if (str[0] == target[0] && Copyright_LorriVik_g1615._g1627(_g1599.Copyright_LorriVik_g1600(str), target, true, true))
                        {
                            if (excluded.Length > 0)
                            {
                                if (!Copyright_LorriVik_g1615._g1627(_g1599.Copyright_LorriVik_g1600(str), excluded, true, true))
                                {
                                    foundLine = i;
                                    return true;
                                }
                            }
                            else
                            {
                                foundLine = i;
                                return true;
                            }
                        }
                    }
                    else if (Copyright_LorriVik_g1615.Copyright_LorriVik_g1655(_g1599.Copyright_LorriVik_g1600(str), target, 0, true, true) > -1)
                    {
                        foundLine = i;
                        return true;
                    }
                }
                bool closed;
                if (!ignoreBlockEnd && tracker.Copyright_LorriVik_g335(str, out closed) && closed)
                {
                    foundLine = -1;
                    return false;
                }
            }
        }
        foundLine = -1;
        return false;
    }

    /// <summary>
    /// Array form of the method above. Each target gets its own length and first-character tests,
    /// and the first target that matches ends the search. As in the array form of _g353, a leading
    /// bracket group is removed in exact and starts-with modes regardless of the targets.
    /// </summary>
    internal static bool Copyright_LorriVik_g355(System.Collections.Generic.List<string> lines, string[] targets, int startLine, bool exact, bool startsWith, out int foundLine, bool ignoreBlockEnd)
    {
        BlockTracker tracker = new BlockTracker();
        for (int i = startLine; i < lines.Count; ++i)
        {
            string str = lines[i].Trim();
            if (str.Length != 0 && !_g1599._g1603(str, _g1984._g1987))
            {
                string comment;
                if (!startsWith)
                    _g1477.Copyright_LorriVik_g1505(ref str, out comment);
                if ((exact || startsWith) && _g1599._g1601(str, '['))
                    _g344(ref str);
                for (int index = 0; index < targets.Length; ++index)
                {
                    if (str.Length >= targets[index].Length)
                    {
                        if (exact)
                        {
                            if (str[0] == targets[index][0] && _g1599.Copyright_LorriVik_g1600(str) == targets[index])
                            {
                                foundLine = i;
                                return true;
                            }
                        }
                        else if (startsWith)
                        {
                            if (str[0] == targets[index][0] && Copyright_LorriVik_g1615._g1627(_g1599.Copyright_LorriVik_g1600(str), targets[index], true, true))
                            {
                                foundLine = i;
                                return true;
                            }
                        }
                        else if (Copyright_LorriVik_g1615.Copyright_LorriVik_g1655(_g1599.Copyright_LorriVik_g1600(str), targets[index], 0, true, true) > -1)
                        {
                            foundLine = i;
                            return true;
                        }
                    }
                }
                bool closed;
                if (!ignoreBlockEnd && tracker.Copyright_LorriVik_g335(str, out closed) && closed)
                {
                    foundLine = -1;
                    return false;
                }
            }
        }
        foundLine = -1;
        return false;
    }

    /// <summary>
    /// Looks for target in the comments of the block's lines, not in their code. The scan stops
    /// when the tracker, built with 2, reports closed, or when it returns false with _g334 at zero;
    /// that stopping line's comment is not searched. A hit needs both the _g1599 index lookup and
    /// the _g1615 search from that index to succeed, and foundLine is then the line's index.
    /// </summary>
    internal static bool _g357(System.Collections.Generic.List<string> lines, string target, int startLine, out int foundLine)
    {
        BlockTracker tracker = new BlockTracker(2);
        for (int i = startLine; i < lines.Count; ++i)
        {
            string str = lines[i].Trim();
            if (str.Length != 0 && !_g1599._g1603(str, _g1984._g1987))
            {
                string comment;
                _g1477.Copyright_LorriVik_g1505(ref str, out comment);
                bool closed;
                if (tracker.Copyright_LorriVik_g335(str, out closed))
                {
                    if (closed)
                        break;
                }
                else if (tracker._g334 == 0)
                    break;
                int startIndex = _g1599.Copyright_LorriVik_g1605(comment, target);
                if (startIndex > -1 && Copyright_LorriVik_g1615.Copyright_LorriVik_g1655(comment.Substring(startIndex), target, 0, false, true) > -1)
                {
                    foundLine = i;
                    return true;
                }
            }
        }
        foundLine = -1;
        return false;
    }

    /// <summary>
    /// Returns the last line of an if chain whose header is at ifLine, following its else-if and
    /// else parts. It expects each body to begin on a later line. A line equal to "{", or passing
    /// the trailing '{' check, opens a braced body that ends when the tracker reports closed; any
    /// other line is a one-statement body. After a body, a line whose _g1599 form begins with
    /// "elseif(" expects another body, and a line equal to _g2076._g2091 starts the final part.
    /// Anything else ends the chain at the line before it.
    /// </summary>
    internal static int _g358(System.Collections.Generic.List<string> lines, int ifLine)
    {
        // expectBody waits for a body's first line, inBlock is inside a braced body, afterBody has
        // finished a body, and inElse marks the final part, where a finished body ends the scan at
        // once.
        bool expectBody = true;
        bool inBlock = false;
        bool afterBody = false;
        bool inElse = false;
        int lastLine = ifLine;
        BlockTracker tracker = new BlockTracker();
        for (int i = ifLine + 1; i < lines.Count; ++i)
        {
            string str = lines[i].Trim();
            if (str.Length != 0 && !_g1599._g1603(str, _g1984._g1987))
            {
                string comment;
                _g1477.Copyright_LorriVik_g1505(ref str, out comment);
                bool closed;
                // The tracker's return value is not used here; only its closed flag is read, in
                // the inBlock state.
                tracker.Copyright_LorriVik_g335(str, out closed);
                if (expectBody || (inElse && !inBlock))
                {
                    expectBody = false;
                    if (str == "{" || _g1599._g1602(str, '{'))
                    {
                        expectBody = false;
                        inBlock = true;
                    }
                    else
                    {
                        // In the final part, a one-statement body is itself the last line of the
                        // chain.
                        if (inElse)
                            return i;
                        afterBody = true;
                    }
                }
                else if (inBlock)
                {
                    if (closed)
                    {
                        inBlock = false;
                        if (inElse)
                            return i;
                        afterBody = true;
                    }
                }
                else if (afterBody)
                {
                    // Example: lines "if (a)", "x();", "y();" with ifLine 0. "x();" is a
                    // one-statement body, so lastLine becomes 1. "y();" is neither an else-if nor
                    // _g2076._g2091, so 1 is returned.
                    if (_g1599._g1603(_g1599.Copyright_LorriVik_g1600(str), "elseif("))
                        expectBody = true;
                    else if (str == _g2076._g2091)
                        inElse = true;
                    else
                        return lastLine;
                }
                lastLine = i;
            }
        }
        // Reached when the list runs out. It returns the last code line seen, or ifLine if there
        // was none.
        return lastLine;
    }

    /// <summary>
    /// Returns the index of the line where the block after startLine closes. If the tracker rejects
    /// the very first code line, endedEarly is set and that line's index is returned. Once one line
    /// has been accepted, later rejections are passed over. If the block never closes, the last
    /// code line seen is returned, or startLine if there was none.
    /// </summary>
    internal static int _g359(System.Collections.Generic.List<string> lines, int startLine, out bool endedEarly)
    {
        endedEarly = false;
        BlockTracker tracker = new BlockTracker();
        int lastLine = startLine;
        bool flag = false;
        for (int i = startLine + 1; i < lines.Count; ++i)
        {
            string str = lines[i].Trim();
            if (str.Length != 0 && !_g1599._g1603(str, _g1984._g1987))
            {
                string comment;
                _g1477.Copyright_LorriVik_g1505(ref str, out comment);
                bool closed;
                if (tracker.Copyright_LorriVik_g335(str, out closed))
                {
                    if (closed)
                        return i;
                }
                else if (!flag)
                {
                    endedEarly = true;
                    return i;
                }
                if (!flag)
                    flag = true;
                lastLine = i;
            }
        }
        return lastLine;
    }

    /// <summary>
    /// Blanks a whole block. line itself and every following line become "ignore", blank and
    /// comment lines included, up to and including the line where the tracker reports closed or
    /// returns false with _g334 at zero. The list keeps its length.
    /// </summary>
    internal static void Copyright_LorriVik_g360(ref string line, System.Collections.Generic.List<string> lines, int startLine)
    {
        line = "ignore";
        BlockTracker tracker = new BlockTracker();
        for (int i = startLine + 1; i < lines.Count; ++i)
        {
            string str = lines[i].Trim();
            if (str.Length > 0 && !_g1599._g1603(str, _g1984._g1987))
            {
                string comment;
                _g1477.Copyright_LorriVik_g1505(ref str, out comment);
                bool closed;
                if (tracker.Copyright_LorriVik_g335(str, out closed))
                {
                    if (closed)
                    {
                        lines[i] = "ignore";
                        break;
                    }
                }
                else if (tracker._g334 == 0)
                {
                    lines[i] = "ignore";
                    break;
                }
            }
            // str holds the trimmed code without its comment, so the write is skipped only for
            // lines that already read "ignore".
            if (str != "ignore")
                lines[i] = "ignore";
        }
    }

    /// <summary>
    /// Same blanking as the method above, but the header at startLine is left alone.
    /// </summary>
    internal static void _g361(System.Collections.Generic.List<string> lines, int startLine)
    {
        BlockTracker tracker = new BlockTracker();
        for (int i = startLine + 1; i < lines.Count; ++i)
        {
            string str = lines[i].Trim();
            if (str.Length > 0 && !_g1599._g1603(str, _g1984._g1987))
            {
                string comment;
                _g1477.Copyright_LorriVik_g1505(ref str, out comment);
                bool closed;
                if (tracker.Copyright_LorriVik_g335(str, out closed))
                {
                    if (closed)
                    {
                        lines[i] = "ignore";
                        break;
                    }
                }
                else if (tracker._g334 == 0)
                {
                    lines[i] = "ignore";
                    break;
                }
            }
            if (str != "ignore")
                lines[i] = "ignore";
        }
    }

    /// <summary>
    /// Same blanking as the method above, except that line and each overwritten line are first
    /// added to removed in list order. removed therefore starts with the header and ends with the
    /// closing line.
    /// </summary>
    internal static void _g362(ref string line, System.Collections.Generic.List<string> lines, int startLine, System.Collections.Generic.List<string> removed)
    {
        removed.Add(line);
        line = "ignore";
        BlockTracker tracker = new BlockTracker();
        for (int i = startLine + 1; i < lines.Count; ++i)
        {
            string str = lines[i].Trim();
            if (str.Length > 0 && !_g1599._g1603(str, _g1984._g1987))
            {
                string comment;
                _g1477.Copyright_LorriVik_g1505(ref str, out comment);
                bool closed;
                if (tracker.Copyright_LorriVik_g335(str, out closed))
                {
                    if (closed)
                    {
                        removed.Add(lines[i]);
                        lines[i] = "ignore";
                        break;
                    }
                }
                else if (tracker._g334 == 0)
                {
                    removed.Add(lines[i]);
                    lines[i] = "ignore";
                    break;
                }
            }
            if (str != "ignore")
            {
                removed.Add(lines[i]);
                lines[i] = "ignore";
            }
        }
    }

    /// <summary>
    /// Overload that discards endLine.
    /// </summary>
    internal static void _g363(System.Collections.Generic.List<string> lines, int startLine, System.Collections.Generic.List<string> removed)
    {
        int endLine;
        _g363(lines, startLine, removed, out endLine);
    }

    /// <summary>
    /// Extracts a block's body. Every line after startLine up to the closing line is added to
    /// removed and then set to "ignore", blank and _g1987 lines included. The exception is a brace
    /// line met while _g334 is 1, which is blanked without being recorded. The closing line is
    /// never recorded. endLine receives its index, or stays -1 if the block never closes.
    /// </summary>
    internal static void _g363(System.Collections.Generic.List<string> lines, int startLine, System.Collections.Generic.List<string> removed, out int endLine)
    {
        endLine = -1;
        BlockTracker tracker = new BlockTracker();
        for (int i = startLine + 1; i < lines.Count; ++i)
        {
            string str = lines[i].Trim();
            if (str.Length > 0 && !_g1599._g1603(str, _g1984._g1987))
            {
                string comment;
                _g1477.Copyright_LorriVik_g1505(ref str, out comment);
                bool closed;
                if (tracker.Copyright_LorriVik_g335(str, out closed))
                {
                    if (closed)
                    {
                        endLine = i;
                        bool flag = false;
                        // For C# sources, a closing line whose second character is ')' or ',' (as
                        // in "})" or "},") keeps its text, so whatever follows the brace survives.
                        // Only a plain close is blanked.
                        if (_g1984.Copyright_LorriVik_g1990 == CodeLanguage.CSharpCode && str.Length > 1 && (str[1] == ')' || str[1] == ','))
                            flag = true;
                        if (!flag)
                            lines[i] = "ignore";
                        break;
                    }
                    // Reached only when the tracker accepts the line without closing it. The test
                    // applies only while _g334 is 1; brace lines met in other states are recorded
                    // like body lines.
                    if ((str == "{" || _g1599._g1602(str, '{')) && tracker._g334 == 1)
                    {
                        lines[i] = "ignore";
                        continue;
                    }
                }
            }
            if (str != "ignore")
            {
                removed.Add(lines[i]);
                lines[i] = "ignore";
            }
        }
    }

    /// <summary>
    /// Scans upward from the line above closeLine for the line whose brace pairs with it. Only
    /// lines whose trimmed start passes the '{' or '}' check are counted: '}' adds one and '{'
    /// subtracts one, from a start of 1. Returns the index where the count reaches 0, or -1.
    /// Example: lines "{", "a;", "{", "}", "}" with closeLine 4. Index 3 gives 2, index 2 gives 1,
    /// index 1 leaves 1 and index 0 gives 0, so 0 is returned.
    /// </summary>
    internal static int _g366(System.Collections.Generic.List<string> lines, int closeLine)
    {
        int index = closeLine - 1;
        bool flag = false;
        int num = 1;
        for (; index > -1; --index)
        {
            if (_g1599.Copyright_LorriVik_g1610(lines[index], '{') > -1 && _g1599._g1601(lines[index].TrimStart(), '{'))
                --num;
            else if (_g1599.Copyright_LorriVik_g1610(lines[index], '}') > -1 && _g1599._g1601(lines[index].TrimStart(), '}'))
                ++num;
            if (num == 0)
            {
                flag = true;
                break;
            }
        }
        if (flag)
            return index;
        return -1;
    }

    /// <summary>
    /// Finds where the expression that ends at position starts, walking left over delimiters. A
    /// "select" found by _g1658 before limit puts start right after that word, plus one space if
    /// present. A single '=' puts start after it, plus one space; "!=", "==", "&lt;=" and "&gt;="
    /// are stepped over. ')' and ']' jump to their opening partner, so whole groups stay inside.
    /// Any other delimiter puts start right after it. If no delimiter decides, the leading keywords
    /// below are skipped.
    /// </summary>
    internal static void _g367(string line, int position, out int start)
    {
        start = -1;
        int pos = position;
        char[] delimiters = new char[10] { ']', ')', '[', '(', ',', '?', ':', '{', '}', '=' };
        int limit = pos;
        while (limit > 0 && (pos = line.LastIndexOfAny(delimiters, limit - 1)) > -1)
        {
            if (pos >= limit)
                break;
            int selectIndex = Copyright_LorriVik_g1615._g1658(line, "select", pos, false, true);
            if (selectIndex > -1 && selectIndex < limit)
            {
                int afterSelect = selectIndex + "select".Length;
                if (line[afterSelect] == ' ')
                {
                    start = afterSelect + 1;
                    return;
                }
                start = afterSelect;
                return;
            }
            char ch = line[pos];
            // Example: "x = a == b" with position 9 and no "select". The '=' at 7 follows another
            // '=', so limit moves to 6. The next search finds the '=' at 2, a lone assignment
            // followed by a space, so start is 4 and the expression is "a == b".
            if (ch == '=')
            {
                if (pos > 0 && (line[pos - 1] == '!' || line[pos - 1] == '=' || (line[pos - 1] == '<' || line[pos - 1] == '>')))
                {
                    --pos;
                    limit = pos;
                }
                else
                {
                    if (line[pos + 1] == ' ')
                    {
                        start = pos + 2;
                        return;
                    }
                    start = pos + 1;
                    return;
                }
            }
            else if (ch == ')' || ch == ']')
            {
                if (ch == ')')
                {
                    int openIndex = _g144._g151(line, pos, _g143.Round);
                    // When _g1984._g1989 is zero and _g887._g892 of the text before the '(' gives
                    // "Function" or "Sub", start goes right after the ')' and the group is not
                    // crossed.
                    if ((int)_g1984._g1989 == 0)
                    {
                        string str = _g887._g892(line.Substring(0, openIndex));
                        if (str == "Function" || str == "Sub")
                        {
                            start = pos + 1;
                            return;
                        }
                    }
                    pos = openIndex;
                }
                else if (ch == ']')
                    pos = _g144._g151(line, pos, _g143.Square);
                // A group that opens at column 0 leaves nothing to its left, so the delimiter
                // search ends and the keyword fallback runs.
                if (pos == 0)
                    break;
                limit = pos;
            }
            else
            {
                start = pos + 1;
                return;
            }
        }
        // Fallback when no boundary was found. If the trimmed line begins with "yield return", one
        // of the _g2076 words or "else if", start is the leading whitespace plus that word plus
        // one column. Example: "  yield return x" gives 2 + 12 + 1 = 15, the 'x'.
        if (Copyright_LorriVik_g1615._g1627(line.TrimStart(), "yield return", false, true))
        {
            start = line.Length - line.TrimStart().Length + "yield return".Length + 1;
        }
        else if (Copyright_LorriVik_g1615._g1627(line.TrimStart(), _g2076._g2132, false, true))
        {
            start = line.Length - line.TrimStart().Length + _g2076._g2132.Length + 1;
        }
        else if (Copyright_LorriVik_g1615._g1627(line.TrimStart(), _g2076.Copyright_LorriVik_g2140, false, true))
        {
            start = line.Length - line.TrimStart().Length + _g2076.Copyright_LorriVik_g2140.Length + 1;
        }
        else if (Copyright_LorriVik_g1615._g1627(line.TrimStart(), _g2076._g2106, false, true))
        {
            start = line.Length - line.TrimStart().Length + _g2076._g2106.Length + 1;
        }
        else if (Copyright_LorriVik_g1615._g1627(line.TrimStart(), "else if", false, true))
        {
            start = line.Length - line.TrimStart().Length + "else if".Length + 1;
        }
        else
            start = line.Length - line.TrimStart().Length;
    }

    /// <summary>
    /// Finds the last index of the expression that starts after position, walking right. The first
    /// ']', ')', ',', '}' or ':' after limit ends it one column before that character, and so does
    /// '{' outside C#. An opening '(' or '[' jumps to its close from _g144, and a '"' jumps over
    /// the string text that _g1615 measures. In C#, a '{' also jumps to its close, so nested groups
    /// stay inside. Without such a delimiter, the expression runs to the line end, or to just
    /// before a trailing " Then" when _g1984._g1989 is zero.
    /// </summary>
    internal static void _g368(string line, int position, out int end)
    {
        end = -1;
        int pos = position;
        char[] delimiters = new char[9] { '[', '(', ']', ')', ',', '"', '{', '}', ':' };
        int limit = pos;
        while (line.Length > limit + 1 && (pos = line.IndexOfAny(delimiters, limit + 1)) > limit)
        {
            char ch = line[pos];
            // Example: "foo(a, b), c" from position 0. The '(' at 3 jumps to the ')' at 8, then
            // the ',' at 9 ends the expression, so end is 8, provided _g144 returns that ')'.
            if (ch != '(' && ch != '[' && ch != '"' && (ch != '{' || _g1984.Copyright_LorriVik_g1990 != CodeLanguage.CSharpCode))
            {
                end = pos - 1;
                return;
            }
            if (ch == '(')
            {
                int closeIndex = _g144.Copyright_LorriVik_g150(line, pos, _g143.Round);
                pos = closeIndex;
            }
            else if (ch == '[')
                pos = _g144.Copyright_LorriVik_g150(line, pos, _g143.Square);
            else if (ch == '"')
                pos += Copyright_LorriVik_g1615.Copyright_LorriVik_g1640(line.Substring(pos)).Length - 1;
            else if (ch == '{')
                pos = _g144.Copyright_LorriVik_g150(line, pos, _g143.Curly);
            // A close lookup that lands past the line ends the walk, and end falls back to the
            // line-end rule below.
            if (pos >= line.Length)
                break;
            limit = pos;
        }
        if ((int)_g1984._g1989 == 0 && _g1599._g1604(line.TrimEnd(), " Then"))
            end = line.Length - " Then".Length - 1;
        else
            end = line.Length - 1;
    }

    /// <summary>
    /// Maps a four-digit hexadecimal character code, in any letter case, to the letter used in its
    /// backslash escape. Example: "000a" is upper-cased to "000A" and returns 'n'. Any other code
    /// returns char.MinValue.
    /// </summary>
    internal static char _g369(string hex)
    {
        switch (hex.ToUpper())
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
                return char.MinValue;
        }
    }

    /// <summary>
    /// Splits a for-style header into its three clauses. The text inside the first parentheses,
    /// taken by _g144, is split by _g1653 at ';' and each part is trimmed. Example: "for (int i =
    /// 0; i &lt; n; i++)" gives "int i = 0", "i &lt; n" and "i++". If there is no '(', or the split
    /// does not give exactly three parts, all three outputs stay empty.
    /// </summary>
    internal static void Copyright_LorriVik_g370(string line, out string initializer, out string condition, out string increment)
    {
        initializer = "";
        condition = "";
        increment = "";
        int openIndex = Copyright_LorriVik_g1615.Copyright_LorriVik_g1655(line, '(', 0);
        if (openIndex == -1)
            return;
        string text = _g144.Copyright_LorriVik_g145(line, openIndex, _g143.Round);
        string[] parts = Copyright_LorriVik_g1615._g1653(text, ';');
        if (parts.Length != 3)
            return;
        initializer = parts[0].Trim();
        condition = parts[1].Trim();
        increment = parts[2].Trim();
    }

    /// <summary>
    /// Shorthand for the full overload with option false; it discards the pointer and other flags.
    /// </summary>
    internal static void _g371(string statement, bool hasType, out string variable, out string typeName, out string value)
    {
        bool isPointer;
        bool other;
        _g371(statement, hasType, false, out variable, out typeName, out value, out isPointer, out other);
    }

    /// <summary>
    /// Splits a simple statement into variable, value and, when hasType is set, a type. A trailing
    /// "++" or "--", or a _g1599 form ending in "+=1" or "-=1", gives value "x + 1" or "x - 1" for
    /// variable x. Otherwise the first '=' splits the statement; without one, variable is empty and
    /// value is the whole trimmed statement. Example with hasType: "int* p = q" gives type "int",
    /// variable "p", value "q" and isPointer true, when _g1613 finds the space at 4.
    /// </summary>
    internal static void _g371(string statement, bool hasType, bool option, out string variable, out string typeName, out string value, out bool isPointer, out bool other)
    {
        isPointer = false;
        typeName = "";
        other = false;
        if (_g1599._g1604(statement.TrimEnd(), "++"))
        {
            int index = _g1599.Copyright_LorriVik_g1605(statement, "++");
            variable = statement.Substring(0, index).Trim();
            value = variable + " + 1";
        }
        else if (_g1599._g1604(_g1599.Copyright_LorriVik_g1600(statement), "+=1"))
        {
            int index = _g1599.Copyright_LorriVik_g1605(statement, "+=");
            variable = statement.Substring(0, index).Trim();
            value = variable + " + 1";
        }
        else if (_g1599._g1604(statement.TrimEnd(), "--"))
        {
            int index = _g1599.Copyright_LorriVik_g1605(statement, "--");
            variable = statement.Substring(0, index).Trim();
            value = variable + " - 1";
        }
        else if (_g1599._g1604(_g1599.Copyright_LorriVik_g1600(statement), "-=1"))
        {
            int index = _g1599.Copyright_LorriVik_g1605(statement, "-=");
            variable = statement.Substring(0, index).Trim();
            value = variable + " - 1";
        }
        else
        {
            int index = _g1599.Copyright_LorriVik_g1610(statement, '=');
            if (index == -1)
            {
                variable = "";
                value = statement.Trim();
            }
            else
            {
                value = statement.Substring(index + 1).Trim();
                string left = statement.Substring(0, index).Trim();
                if (hasType)
                {
                    // The split point is the space that _g1613 finds in the left side: the type is
                    // before it and the variable after it. Without such a space, the whole left
                    // side is the variable.
                    int startIndex = _g1599._g1613(left, ' ');
                    if (startIndex > -1)
                    {
                        typeName = left.Substring(0, startIndex).Trim();
                        // A '*' at the end of the type marks a pointer, and so does a '*' at the
                        // start of the variable for C++ and C# sources. Then '*', '^' and spaces
                        // are trimmed from the end of the type and, for those languages, from the
                        // start of the variable.
                        if (_g1599._g1602(typeName, '*'))
                            isPointer = true;
                        typeName = typeName.TrimEnd('*', '^', ' ');
                        variable = left.Substring(startIndex + 1).Trim();
                        if ((_g1984.Copyright_LorriVik_g1990 == CodeLanguage.CPlusCode || _g1984.Copyright_LorriVik_g1990 == CodeLanguage.CSharpCode) && _g1599._g1601(variable, '*'))
                            isPointer = true;
                        if (_g1984.Copyright_LorriVik_g1990 == CodeLanguage.CPlusCode || _g1984.Copyright_LorriVik_g1990 == CodeLanguage.CSharpCode)
                            variable = variable.TrimStart('*', '^', ' ');
                    }
                    else
                        variable = left;
                }
                else
                    variable = left;
            }
        }
    }

    /// <summary>
    /// Splits the left side of the first '=' into type and variable at the space that _g1613 finds.
    /// If _g144._g153 holds for angle brackets at that space, the whole left side is the variable
    /// and the type is empty. The type loses trailing '*', '^' and spaces. Without a '=', both
    /// outputs are empty.
    /// </summary>
    internal static void _g373(string statement, out string variable, out string typeName)
    {
        int index = _g1599.Copyright_LorriVik_g1610(statement, '=');
        if (index == -1)
        {
            variable = "";
            typeName = "";
        }
        else
        {
            string str = statement.Substring(0, index).Trim();
            int startIndex = _g1599._g1613(str, ' ');
            if (startIndex > -1 && !_g144._g153(str, startIndex, _g143.Angle))
            {
                typeName = str.Substring(0, startIndex).Trim().TrimEnd('*', '^', ' ');
                variable = str.Substring(startIndex + 1).Trim();
            }
            else
            {
                typeName = "";
                variable = str;
            }
        }
    }

    /// <summary>
    /// Applies _g887._g893 to the base name of a type, keeping trailing array brackets and generic
    /// arguments as they are. Trailing spaces are removed first, and the text must not be empty
    /// after that. Example: for "List&lt;int&gt;[]" the '[' at 9 is found, and its head
    /// "List&lt;int&gt;" ends in '&gt;'. The '&lt;' at 4 is located, and the result is _g893 of
    /// "List" followed by "&lt;int&gt;[]", when the _g144 lookups return those partners.
    /// </summary>
    internal static string _g374(string text)
    {
        text = text.TrimEnd(new char[1] { ' ' });
        if (text[text.Length - 1] == ']')
        {
            int openIndex = _g144._g152(text, text.Length - 1, _g143.Square);
            string space = "";
            // On the plain path, a space before the brackets is kept. On the generic path,
            // everything from '<' onward is copied unchanged, spaces included.
            if (text[openIndex - 1] == ' ')
                space = " ";
            string head = text.Substring(0, openIndex);
            if (_g1599._g1602(head.TrimEnd(), '>'))
            {
                int startIndex = _g1599._g1613(head, '>');
                int index = _g144._g151(head, startIndex, _g143.Angle);
                return _g887._g893(head.Substring(0, index)) + text.Substring(index);
            }
            return _g887._g893(head) + space + text.Substring(openIndex);
        }
        if (text[text.Length - 1] == '>')
        {
            int openIndex = _g144._g151(text, text.Length - 1, _g143.Angle);
            return _g887._g893(text.Substring(0, openIndex)) + text.Substring(openIndex);
        }
        return _g887._g893(text);
    }

    /// <summary>
    /// Unwraps a block. line becomes "ignore", and so do any brace line met while _g334 is 1 and
    /// the line where the tracker reports closed. All other lines, the body included, keep their
    /// text. Unlike the extracting _g363, this method records nothing and does not stop when the
    /// tracker rejects a line.
    /// </summary>
    internal static void Copyright_LorriVik_g375(ref string line, System.Collections.Generic.List<string> lines, int startLine)
    {
        line = "ignore";
        BlockTracker tracker = new BlockTracker();
        for (int i = startLine + 1; i < lines.Count; ++i)
        {
            string str = lines[i].Trim();
            if (!_g1599._g1603(str, _g1984._g1987) && str.Length > 0)
            {
                string comment;
                _g1477.Copyright_LorriVik_g1505(ref str, out comment);
                bool closed;
                if (tracker.Copyright_LorriVik_g335(str, out closed))
                {
                    if (closed)
                    {
                        lines[i] = "ignore";
                        break;
                    }
                    if ((str == "{" || _g1599._g1602(str, '{')) && tracker._g334 == 1)
                        lines[i] = "ignore";
                }
            }
        }
    }

    /// <summary>
    /// Checks whether name at start, optionally followed by an argument list and/or an index, is
    /// followed by the text following. On success it returns the index of following, searched from
    /// the closing ')' or ']' or from the end of name. expression is then set to the text from
    /// start through that close. Otherwise it returns -1 and expression stays name. Example: "f(x)
    /// = 1", start 0, name "f", following "=", arguments only: the ')' is at 3 and the rest " = 1"
    /// passes after _g1682, so expression is "f(x)" and 5 is returned.
    /// </summary>
    internal static int _g376(string line, int start, string name, string following, bool hasArguments, bool hasIndex, out string expression)
    {
        expression = name;
        if (hasArguments)
        {
            if (Copyright_LorriVik_g1615._g1679(line, start + name.Length) == '(')
            {
                int openParen = _g1599.Copyright_LorriVik_g1610(line, '(', start);
                int closeParen = _g144.Copyright_LorriVik_g150(line, openParen, _g143.Round);
                // With hasIndex as well, the character that _g1679 reports after the ')' must be
                // '[', and following is looked for after that group's ']'.
                if (hasIndex)
                {
                    if (Copyright_LorriVik_g1615._g1679(line, closeParen + 1) == '[')
                    {
                        int openBracket = _g1599.Copyright_LorriVik_g1610(line, '[', closeParen + 1);
                        int closeBracket = _g144._g162(line, openBracket, _g143.Square);
                        if (Copyright_LorriVik_g1615._g1627(Copyright_LorriVik_g1615._g1682(line.Substring(closeBracket + 1)), following, false, true))
                        {
                            expression = line.Substring(start, 1 + closeBracket - start);
                            return _g1599.Copyright_LorriVik_g1605(line, following, closeBracket);
                        }
                    }
                }
                else if (Copyright_LorriVik_g1615._g1627(Copyright_LorriVik_g1615._g1682(line.Substring(closeParen + 1)), following, false, true))
                {
                    expression = line.Substring(start, 1 + closeParen - start);
                    return _g1599.Copyright_LorriVik_g1605(line, following, closeParen);
                }
            }
        }
        else if (hasIndex)
        {
            if (Copyright_LorriVik_g1615._g1679(line, start + name.Length) == '[')
            {
                int openBracket = _g1599.Copyright_LorriVik_g1610(line, '[', start);
                int closeBracket = _g144._g162(line, openBracket, _g143.Square);
                if (Copyright_LorriVik_g1615._g1627(Copyright_LorriVik_g1615._g1682(line.Substring(closeBracket + 1)), following, false, true))
                {
                    expression = line.Substring(start, 1 + closeBracket - start);
                    return _g1599.Copyright_LorriVik_g1605(line, following, closeBracket);
                }
            }
        }
        else if (Copyright_LorriVik_g1615._g1627(Copyright_LorriVik_g1615._g1682(line.Substring(start + name.Length)), following, false, true))
            return _g1599.Copyright_LorriVik_g1605(line, following, start + name.Length);
        return -1;
    }

    /// <summary>
    /// Finds code lines that _g196 says continue the last code line of a branch of the top-level
    /// #if at ifLine, and copies that continuation into every branch. At each #elif, #else or
    /// #endif of that #if, a ConditionalBranch is recorded. While following lines continue the
    /// branch's last code line, the branch is flagged Merged; until some branch has moved lines,
    /// those lines are also collected and joined into continuation. At the #endif, if anything
    /// moved, the moved lines become "ignore" and continuation is placed into each branch. The
    /// method returns whether anything moved.
    /// </summary>
    internal static bool Copyright_LorriVik_g380(System.Collections.Generic.List<string> lines, int ifLine)
    {
        System.Collections.Generic.List<ConditionalBranch> branches = new System.Collections.Generic.List<ConditionalBranch>();
        System.Collections.Generic.List<int> movedLines = new System.Collections.Generic.List<int>();
        string continuation = "";
        bool hasElse = false;
        bool found = false;
        int depth = 0;
        for (int i = ifLine; i < lines.Count; ++i)
        {
            // Directives of nested #if regions are seen at depth 2 or more, so they are not
            // treated as branch ends.
            if (depth == 1)
            {
                if (_g1599._g1603(lines[i].TrimStart(), "#else"))
                    hasElse = true;
                if (_g1599._g1603(lines[i].TrimStart(), "#elif") || _g1599._g1603(lines[i].TrimStart(), "#else") || _g1599._g1603(lines[i].TrimStart(), "#endif"))
                {
                    branches.Add(new ConditionalBranch(i, false));
                    int lastLine = _g1477._g1512(lines, i - 1);
                    // A directive line is never used as the line to continue. Lines passing the
                    // '[' check are skipped too, unless _g1984._g1989 is zero.
                    if (lastLine > -1 && !_g1599._g1601(lines[lastLine].TrimStart(), '#') && ((int)_g1984._g1989 == 0 || !_g1599._g1601(lines[lastLine].TrimStart(), '[')))
                    {
                        string code = lines[lastLine].TrimEnd(new char[1] { '\r' });
                        string comment;
                        _g1477.Copyright_LorriVik_g1505(ref code, out comment);
                        bool done = false;
                        int current = i - 1;
                        bool moved = false;
                        string joined = "";
                        int next;
                        // The walk starts right after the line before the directive and moves to
                        // each next line that _g1477._g1511 returns. It stops at the first line
                        // that does not continue the text built so far.
                        for (; !done && (next = _g1477._g1511(lines, current + 1, true)) > -1; current = next)
                        {
                            string nextCode = lines[next];
                            string nextComment;
                            _g1477.Copyright_LorriVik_g1505(ref nextCode, out nextComment);
                            string trimmed = nextCode.Trim();
                            if (trimmed.Length > 0)
                            {
                                string previous = code + joined;
                                bool continues;
                                int first;
                                int second;
                                // _g196 receives a copy of the line plus what has been joined so
                                // far, together with the next trimmed code; only its continues
                                // flag is read afterwards.
                                _g196.Copyright_LorriVik_g200(ref previous, trimmed, new System.Collections.Generic.Stack<string>(), false, out continues, out first, out second);
                                if (continues)
                                {
                                    branches[branches.Count - 1].Merged = true;
                                    // Only the first branch that yields continuation lines
                                    // collects them. Later branches are just flagged Merged and
                                    // share that one continuation.
                                    if (!found)
                                    {
                                        moved = true;
                                        if (!movedLines.Contains(next))
                                            movedLines.Add(next);
                                        if (trimmed.Length > 0)
                                        {
                                            if (continuation.Length == 0)
                                                continuation = nextCode;
                                            else
                                                continuation = continuation + " " + nextCode.TrimStart();
                                            joined = continuation;
                                        }
                                    }
                                }
                                else
                                    done = true;
                            }
                        }
                        if (moved)
                            found = true;
                    }
                }
            }
            if (_g1599._g1603(lines[i].TrimStart(), "#if"))
                ++depth;
            else if (_g1599._g1603(lines[i].TrimStart(), "#endif"))
            {
                if (depth == 1)
                {
                    // No branch moved anything, so the list is left exactly as it was and false is
                    // returned.
                    if (!found)
                        break;
                    foreach (int index in movedLines)
                        lines[index] = "ignore";
                    // Without an #else, an "#else" line followed by continuation is inserted
                    // before the #endif. The two inserts at i put "#else" above continuation.
                    if (!hasElse)
                    {
                        lines.Insert(i, continuation);
                        lines.Insert(i, Copyright_LorriVik_g1615._g1622(lines[ifLine]) + "#else");
                    }
                    // Branches are handled last to first, so lines inserted for a later branch do
                    // not shift the recorded indices of earlier ones. A Merged branch gets
                    // continuation appended to the line just above its directive, with that line's
                    // comment re-attached after _g1984._g1987. Any other branch gets continuation
                    // as a new line just above its directive.
                    for (int b = branches.Count - 1; b >= 0; --b)
                    {
                        if (branches[b].Merged)
                        {
                            string code = lines[branches[b].LineIndex - 1].TrimEnd(new char[1] { '\r' });
                            string comment;
                            _g1477.Copyright_LorriVik_g1505(ref code, out comment);
                            string merged = code + " " + continuation.TrimStart();
                            if (comment.Length > 0)
                                merged = merged + " " + _g1984._g1987 + comment;
                            lines[branches[b].LineIndex - 1] = merged;
                        }
                        else
                            lines.Insert(branches[b].LineIndex, continuation);
                    }
                    break;
                }
                --depth;
            }
        }
        return found;
    }

    /// <summary>
    /// Tells whether word at index has the shape of a cast such as "(int)x". _g1681 must report '('
    /// just before the word and _g1679 must report ')' just after it. The ')' must be followed by a
    /// character that _g887._g888 accepts, a digit or '('. The '(' must start the line, or follow a
    /// character that _g887's other test rejects and that is neither a digit nor '_'. In C#, a word
    /// followed by '?' right after text ending in " as " also counts. index + word.Length must lie
    /// inside the line.
    /// </summary>
    internal static bool _g381(string line, string word, int index)
    {
        if (index + word.Length < line.Length)
        {
            if (Copyright_LorriVik_g1615._g1681(line, index - 1) == '(' && Copyright_LorriVik_g1615._g1679(line, index + word.Length) == ')')
            {
                int openParen = _g1599._g1613(line, '(', index - 1);
                int closeParen = _g1599.Copyright_LorriVik_g1610(line, ')', index + word.Length);
                if (closeParen + 1 < line.Length)
                {
                    char ch = Copyright_LorriVik_g1615._g1679(line, closeParen + 1);
                    if (_g887._g888(ch) || char.IsDigit(ch) || ch == '(')
                    {
                        if (openParen == 0)
                            return true;
                        char before = Copyright_LorriVik_g1615._g1681(line, openParen - 1);
                        if (!_g887.Copyright_LorriVik_g890(before) && !char.IsDigit(before) && before != '_')
                            return true;
                    }
                }
            }
            else if (_g1984.Copyright_LorriVik_g1990 == CodeLanguage.CSharpCode && line[index + word.Length] == '?' && _g1599._g1604(line.Substring(0, index), " as "))
                return true;
        }
        return false;
    }

    /// <summary>
    /// True for an if header. The line must contain '(', its last character before any trimming
    /// must be ')', and the _g1603 check on its trimmed start must accept "if (" or "if(". The '('
    /// test runs first, so an empty line never reaches the last-character index.
    /// </summary>
    internal static bool _g382(string line)
    {
        if (_g1599.Copyright_LorriVik_g1610(line, '(') > -1 && line[line.Length - 1] == ')')
        {
            if (!_g1599._g1603(line.TrimStart(), "if ("))
                return _g1599._g1603(line.TrimStart(), "if(");
            return true;
        }
        return false;
    }

    /// <summary>
    /// Same test for "else if (" and "else if(".
    /// </summary>
    internal static bool _g383(string line)
    {
        if (_g1599.Copyright_LorriVik_g1610(line, '(') > -1 && line[line.Length - 1] == ')')
        {
            if (!_g1599._g1603(line.TrimStart(), "else if ("))
                return _g1599._g1603(line.TrimStart(), "else if(");
            return true;
        }
        return false;
    }

    /// <summary>
    /// Same test for "while (" and "while(", but without requiring a final ')'.
    /// </summary>
    internal static bool _g384(string line)
    {
        if (_g1599.Copyright_LorriVik_g1610(line, '(') > -1)
        {
            if (!_g1599._g1603(line.TrimStart(), "while ("))
                return _g1599._g1603(line.TrimStart(), "while(");
            return true;
        }
        return false;
    }

    /// <summary>
    /// Needs both '}' and '(' somewhere in the line, and a trimmed start that passes the check for
    /// "}while" or "} while".
    /// </summary>
    internal static bool Copyright_LorriVik_g385(string line)
    {
        if (_g1599.Copyright_LorriVik_g1610(line, '}') > -1 && _g1599.Copyright_LorriVik_g1610(line, '(') > -1)
        {
            if (!_g1599._g1603(line.TrimStart(), "}while"))
                return _g1599._g1603(line.TrimStart(), "} while");
            return true;
        }
        return false;
    }

    /// <summary>
    /// Same test as the if form, for "for (" and "for(".
    /// </summary>
    internal static bool _g386(string line)
    {
        if (_g1599.Copyright_LorriVik_g1610(line, '(') > -1 && line[line.Length - 1] == ')')
        {
            if (!_g1599._g1603(line.TrimStart(), "for ("))
                return _g1599._g1603(line.TrimStart(), "for(");
            return true;
        }
        return false;
    }

    /// <summary>
    /// Inserts comment two lines below lineIndex, just after the next line, when four conditions
    /// hold. The next line passes the '{' check on its trimmed start, and the line before lineIndex
    /// does not pass the ';' check. That line is also not a "//" line, and comment does not start
    /// with "//#" or "///#". lineIndex needs a line on each side. The method returns whether the
    /// insert happened.
    /// </summary>
    internal static bool _g387(System.Collections.Generic.List<string> lines, string comment, int lineIndex)
    {
        if (lineIndex > 0 && lineIndex + 1 < lines.Count && (!_g1599._g1603(comment.TrimStart(), "//#") && !_g1599._g1603(comment.TrimStart(), "///#")) && (!_g1599._g1602(lines[lineIndex - 1].TrimEnd(), ';') && !_g1599._g1603(lines[lineIndex - 1].TrimStart(), "//") && _g1599._g1601(lines[lineIndex + 1].TrimStart(), '{')))
        {
            lines.Insert(lineIndex + 2, comment);
            return true;
        }
        return false;
    }

    /// <summary>
    /// Drops the ';' after a closing brace when the trimmed line is just "};", or when _g144._g151
    /// finds no partner for its '}' inside the line. removedSemicolon reports this, and all
    /// trailing ';' characters are trimmed.
    /// </summary>
    internal static void _g388(ref string line, out bool removedSemicolon)
    {
        removedSemicolon = false;
        if (_g1599._g1604(line.TrimEnd(), "};") && (line.Trim().Length == 2 || _g144._g151(line.Trim(), line.Trim().Length - 2, _g143.Curly) == -1))
        {
            removedSemicolon = true;
            line = line.TrimEnd(new char[1] { ';' });
        }
    }

    /// <summary>
    /// Appends two lines to builder, each after the _g1615 prefix field and indent: a _g2076._g2091
    /// line and a "{" line. Every line of the if chain, from lineIndex to the end that _g358
    /// returns, then gets _g1781._g1811 put in front of it. Finally a line of indent, _g1984._g1987
    /// and _g337 is inserted after the chain, and the block-end search reads that line as "}".
    /// </summary>
    internal static void _g389(System.Text.StringBuilder builder, System.Collections.Generic.List<string> lines, int lineIndex, string indent)
    {
        builder.Append(Copyright_LorriVik_g1615.Copyright_LorriVik_g1620 + indent + _g2076._g2091);
        builder.Append(Copyright_LorriVik_g1615.Copyright_LorriVik_g1620 + indent + "{");
        int index = _g358(lines, lineIndex);
        if (index == -1)
            return;
        for (int i = lineIndex; i <= index; ++i)
            lines[i] = _g1781._g1811 + lines[i];
        lines.Insert(index + 1, indent + _g1984._g1987 + _g337);
    }

    /// <summary>
    /// Looks at the first non-blank character from index + 2 onward, so index marks a two-character
    /// token. isIdentifier is set when _g887._g888 accepts that character, and isOther is set
    /// otherwise, including when index + 2 is at or past the end of the line. Exactly one of the
    /// two flags is true.
    /// </summary>
    internal static void Copyright_LorriVik_g390(string line, int index, out bool isIdentifier, out bool isOther)
    {
        if (index + 2 >= line.Length)
        {
            isOther = true;
            isIdentifier = false;
        }
        else
        {
            char ch = line.Substring(index + 2).Trim()[0];
            if (_g887._g888(ch))
            {
                isIdentifier = true;
                isOther = false;
            }
            else
            {
                isOther = true;
                isIdentifier = false;
            }
        }
    }

    /// <summary>
    /// Removes every entry whose _g2238 is at least level. Walking backwards keeps RemoveAt from
    /// skipping the entry after a removed one.
    /// </summary>
    internal static void _g391(int level, System.Collections.Generic.List<_g2223> variables)
    {
        for (int index = variables.Count - 1; index >= 0; --index)
        {
            if (variables[index]._g2238 >= level)
                variables.RemoveAt(index);
        }
    }

    /// <summary>
    /// Puts prefix in front of the first code of each branch of the top-level #if at ifLine. After
    /// the #if, each #elif and the #else, a prefix is pending. The next code line at depth 1 gets
    /// prefix.TrimEnd() joined to its trimmed text, losing its own indentation. A branch that
    /// reaches the next #elif or #else with no code gets prefix as a line of its own. Without an
    /// #else, "#else" and prefix are inserted before the #endif.
    /// </summary>
    internal static void _g392(System.Collections.Generic.List<string> lines, string prefix, int ifLine)
    {
        int depth = 0;
        bool pending = false;
        bool hasElse = false;
        for (int index = ifLine; index < lines.Count; ++index)
        {
            string trimmed = _g1599.Copyright_LorriVik_g1600(lines[index]);
            if (_g1599._g1603(trimmed, "#if"))
            {
                ++depth;
            }
            else if (_g1599._g1603(trimmed, "#endif"))
            {
                if (depth == 1)
                {
                    if (hasElse)
                        break;
                    lines.Insert(index, prefix);
                    lines.Insert(index, "#else");
                    break;
                }
                --depth;
            }
            // The depth update above runs first, so the #if at ifLine is itself seen at depth 1
            // and sets pending.
            if (depth == 1)
            {
                if (pending)
                {
                    if (lines[index].Trim().Length > 0 && !_g1599._g1603(trimmed, _g1984._g1987) && !_g1599._g1601(trimmed, '#'))
                    {
                        lines[index] = prefix.TrimEnd() + lines[index].TrimStart();
                        pending = false;
                    }
                    else if (_g1599._g1603(trimmed, "#elif") || _g1599._g1603(trimmed, "#else"))
                    {
                        // After this insert the directive sits at index + 1. The loop visits it
                        // next, and it sets pending again for its own branch.
                        lines.Insert(index, prefix);
                        pending = false;
                    }
                }
                else if (_g1599._g1603(trimmed, "#if") || _g1599._g1603(trimmed, "#elif"))
                {
                    pending = true;
                }
                else if (_g1599._g1603(trimmed, "#else"))
                {
                    pending = true;
                    hasElse = true;
                }
            }
        }
    }

    /// <summary>
    /// Returns the index of the #endif that closes the directive at lineIndex, or -1. The count
    /// starts at 1; each #if line (in _g1599 form) adds one and each #endif subtracts one. The line
    /// at lineIndex is not read, so the same count applies when it is an #elif.
    /// </summary>
    internal static int _g393(System.Collections.Generic.List<string> lines, int lineIndex)
    {
        int num = 1;
        for (int index = lineIndex + 1; index < lines.Count; ++index)
        {
            string str = _g1599.Copyright_LorriVik_g1600(lines[index]);
            if (_g1599._g1603(str, "#if"))
            {
                ++num;
            }
            else if (_g1599._g1603(str, "#endif"))
            {
                --num;
                if (num == 0)
                    return index;
            }
        }
        return -1;
    }

    /// <summary>
    /// Handles the _g394 marker on one line, leaving lines with at most one non-blank character as
    /// they are. When the trimmed line starts with the marker, the line goes through _g1691, the
    /// marker is cut out behind the _g1622 prefix, and preserved is set. Otherwise the text after a
    /// later marker goes to trailing, and the line is cut before it. Then every copy of the marker
    /// without its leading slashes is removed. If _g338 occurs, it is removed as well and continues
    /// is set.
    /// </summary>
    internal static void Copyright_LorriVik_g395(ref string line, out string trailing, out bool preserved, out bool continues)
    {
        trailing = "";
        preserved = false;
        continues = false;
        if (line.Trim().Length <= 1)
            return;
        if (_g1599._g1603(line.TrimStart(), _g394))
        {
            line = Copyright_LorriVik_g1615._g1691(line);
            line = Copyright_LorriVik_g1615._g1622(line) + line.TrimStart().Substring(_g394.Length);
            preserved = true;
        }
        else
        {
            int index = _g1599.Copyright_LorriVik_g1605(line, _g394);
            if (index > -1)
            {
                trailing = line.Substring(index).Substring(_g394.Length);
                line = line.Substring(0, index).TrimEnd();
            }
        }
        Copyright_LorriVik_g1615.Copyright_LorriVik_g1645(ref line, _g394.TrimStart('/'), "", true, false, true);
        if (!line.Contains(_g338))
            return;
        continues = true;
        line = line.Replace(_g338, "");
    }

    /// <summary>
    /// Applies the ';'-separated symbols in _g178._g182 to an #if or #elif line. Other directives,
    /// or an empty symbol string, leave handled false and the list untouched. If _g398 finds any
    /// listed symbol, the branch-blanking method below runs, with handled true only when every part
    /// matched.
    /// </summary>
    internal static void _g396(string directive, System.Collections.Generic.List<string> lines, int lineIndex, out bool handled)
    {
        handled = false;
        if (_g178._g182.Length == 0)
            return;
        string str = directive.Trim();
        bool isElif;
        if (_g1599._g1603(str, "#elif"))
        {
            isElif = true;
        }
        else
        {
            if (!_g1599._g1603(str, "#if"))
                return;
            isElif = false;
        }
        string[] symbols = _g178._g182.Split(new char[1] { ';' });
        bool matched;
        bool allMatched;
        _g398(str, symbols, out matched, out allMatched);
        handled = matched && allMatched;
        if (!matched)
            return;
        Copyright_LorriVik_g400(isElif, lines, lineIndex, handled);
    }

    /// <summary>
    /// Same as the method above, but it uses _g178._g183. handled can be true only for an #if, and
    /// _g401 marks the branch lines with the copy marker instead of blanking them.
    /// </summary>
    internal static void _g397(string directive, System.Collections.Generic.List<string> lines, int lineIndex, out bool handled)
    {
        handled = false;
        if (_g178._g183.Length == 0)
            return;
        string str = directive.Trim();
        bool isElif;
        if (_g1599._g1603(str, "#elif"))
        {
            isElif = true;
        }
        else
        {
            if (!_g1599._g1603(str, "#if"))
                return;
            isElif = false;
        }
        string[] symbols = _g178._g183.Split(new char[1] { ';' });
        bool matched;
        bool allMatched;
        _g398(str, symbols, out matched, out allMatched);
        handled = !isElif && matched && allMatched;
        if (!matched)
            return;
        _g401(isElif, lines, lineIndex, handled);
    }

    /// <summary>
    /// Compares the parts of an #if or #elif condition, split by _g1653 at '|', with symbols.
    /// matched is true if any part equals a symbol. allMatched starts true only when the directive
    /// has no '='. It turns false at the first part that matches nothing, which also ends the loop
    /// if something has already matched. A directive containing '&amp;' returns at once with
    /// matched false. Example: "#if C" with symbols "A" and "B" gives matched false, so both
    /// callers change nothing.
    /// </summary>
    internal static void _g398(string directive, string[] symbols, out bool matched, out bool allMatched)
    {
        matched = false;
        allMatched = _g1599.Copyright_LorriVik_g1610(directive, '=') == -1;
        if (_g1599.Copyright_LorriVik_g1610(directive, '&') > -1)
            return;
        string condition;
        if (_g1599._g1603(directive, "#if"))
            condition = directive.Substring("#if".Length).Trim();
        else if (_g1599._g1603(directive, "#elif"))
            condition = directive.Substring("#elif".Length).Trim();
        else
            return;
        foreach (string part in Copyright_LorriVik_g1615._g1653(condition, '|'))
        {
            // Each part is trimmed, stripped of '|' at both ends and trimmed again, so a '|' left
            // at a part's edge does not block a match.
            string symbol = part.Trim().Trim(new char[1] { '|' }).Trim();
            bool flag = false;
            for (int index = 0; index < symbols.Length; ++index)
            {
                if (symbol == symbols[index])
                {
                    matched = true;
                    flag = true;
                    break;
                }
            }
            if (!flag)
            {
                allMatched = false;
                if (matched)
                    break;
            }
        }
    }

    /// <summary>
    /// When the trimmed line starts with "//" followed by the CopyWithoutConversionMarker text,
    /// every copy of that comment is removed. The rest is then split by _g1477 into code and
    /// trailingComment. Other lines are left alone.
    /// </summary>
    internal static void _g399(ref string line, ref string trailingComment)
    {
        if (!_g1599._g1603(line.TrimStart(), "//TangibleCopyWithoutConversion"))
            return;
        line = line.Replace("//TangibleCopyWithoutConversion", "");
        _g1477.Copyright_LorriVik_g1505(ref line, out trailingComment);
    }

    /// <summary>
    /// Blanks the branch that starts at the #if or #elif at lineIndex. Its lines become "ignore" up
    /// to the next #elif, or else up to the #else, or else up to the #endif; the directive itself
    /// is not written. When handled is true for an #if, the region is adjusted as well. A following
    /// #elif is turned into #if, or else the #else and #endif lines are blanked, or with neither
    /// only the #endif is blanked. Nothing happens when _g393 finds no #endif.
    /// </summary>
    internal static void Copyright_LorriVik_g400(bool isElif, System.Collections.Generic.List<string> lines, int lineIndex, bool handled)
    {
        int endLine = _g393(lines, lineIndex);
        if (endLine == -1)
            return;
        int elseLine;
        int elifLine;
        if (_g1477._g1507(lines, lineIndex + 1, out elseLine, out elifLine))
        {
            if (elifLine > -1)
            {
                if (!isElif && handled)
                    lines[elifLine] = lines[elifLine].Replace("#elif", "#if");
                for (int index = lineIndex + 1; index < elifLine; ++index)
                    lines[index] = "ignore";
            }
            else
            {
                if (!isElif && handled)
                {
                    lines[endLine] = "ignore";
                    lines[elseLine] = "ignore";
                }
                for (int index = lineIndex + 1; index < elseLine; ++index)
                    lines[index] = "ignore";
            }
        }
        else
        {
            if (!isElif && handled)
                lines[endLine] = "ignore";
            for (int i = lineIndex + 1; i < endLine; ++i)
                lines[i] = "ignore";
        }
    }

    /// <summary>
    /// Same structure as the method above, but the branch lines are kept. Each one gets "//" plus
    /// the copy marker put in front of its _g1691 form, which _g399 detects and strips.
    /// </summary>
    internal static void _g401(bool isElif, System.Collections.Generic.List<string> lines, int lineIndex, bool handled)
    {
        int endLine = _g393(lines, lineIndex);
        if (endLine == -1)
            return;
        int elseLine;
        int elifLine;
        if (_g1477._g1507(lines, lineIndex + 1, out elseLine, out elifLine))
        {
            if (elifLine > -1)
            {
                if (!isElif && handled)
                    lines[elifLine] = lines[elifLine].Replace("#elif", "#if");
                for (int index = lineIndex + 1; index < elifLine; ++index)
                    lines[index] = "//TangibleCopyWithoutConversion" + Copyright_LorriVik_g1615._g1691(lines[index]);
            }
            else
            {
                if (!isElif && handled)
                {
                    lines[endLine] = "ignore";
                    lines[elseLine] = "ignore";
                }
                for (int index = lineIndex + 1; index < elseLine; ++index)
                    lines[index] = "//TangibleCopyWithoutConversion" + Copyright_LorriVik_g1615._g1691(lines[index]);
            }
        }
        else
        {
            if (!isElif && handled)
                lines[endLine] = "ignore";
            for (int i = lineIndex + 1; i < endLine; ++i)
                lines[i] = "//TangibleCopyWithoutConversion" + Copyright_LorriVik_g1615._g1691(lines[i]);
        }
    }

    /// <summary>
    /// Normalises spacing in one statement line using fixed replacements through _g1615, in this
    /// order. "=new " gets spaces, and a '(' after return or throw gets a space before it. Spaces
    /// are closed up around "&lt;=", "&gt;=", brackets, parentheses and commas, commas before '}'
    /// are removed, and "+ =" and "- =" are joined. After that, a repeated target before a compound
    /// operator is dropped and some number literals ending in '.' get a 0. Finally " ;" at the end
    /// is closed up, and a space is put after '&gt;' or ']' when an identifier character follows.
    /// </summary>
    internal static void _g402(ref string line, System.Collections.Generic.List<string> lines, ref int insertIndex)
    {
        if (_g1599.Copyright_LorriVik_g1610(line, '=') > -1)
        {
            Copyright_LorriVik_g1615.Copyright_LorriVik_g1645(ref line, " =new ", " = new ", true, false, true);
            Copyright_LorriVik_g1615.Copyright_LorriVik_g1645(ref line, "=new ", " = new ", true, false, true);
        }
        if (_g1599.Copyright_LorriVik_g1610(line, '(') > -1 && (_g1599._g1603(line.TrimStart(), "return(") || _g1599._g1603(line.TrimStart(), "throw(")))
        {
            int index = _g1599.Copyright_LorriVik_g1610(line, '(');
            line = line.Insert(index, " ");
        }
        Copyright_LorriVik_g1615.Copyright_LorriVik_g1645(ref line, "< =", "<=", true, false, true);
        Copyright_LorriVik_g1615.Copyright_LorriVik_g1645(ref line, "> =", ">=", true, false, true);
        Copyright_LorriVik_g1615.Copyright_LorriVik_g1645(ref line, ") (", ")(", true, false, true);
        Copyright_LorriVik_g1615.Copyright_LorriVik_g1645(ref line, "( ", "(", true, false, true);
        Copyright_LorriVik_g1615.Copyright_LorriVik_g1645(ref line, " )", ")", true, false, true);
        Copyright_LorriVik_g1615.Copyright_LorriVik_g1645(ref line, "] [", "][", true, false, true);
        Copyright_LorriVik_g1615.Copyright_LorriVik_g1645(ref line, "[ ", "[", true, false, true);
        Copyright_LorriVik_g1615.Copyright_LorriVik_g1645(ref line, " ]", "]", true, false, true);
        Copyright_LorriVik_g1615.Copyright_LorriVik_g1645(ref line, ", ]", ",]", true, false, true);
        Copyright_LorriVik_g1615.Copyright_LorriVik_g1645(ref line, "[ ]", "[]", true, false, true);
        Copyright_LorriVik_g1615.Copyright_LorriVik_g1645(ref line, ") [", ")[", true, false, true);
        Copyright_LorriVik_g1615.Copyright_LorriVik_g1645(ref line, " ,", ",", true, false, true);
        Copyright_LorriVik_g1615.Copyright_LorriVik_g1645(ref line, ",}", "}", true, false, true);
        Copyright_LorriVik_g1615.Copyright_LorriVik_g1645(ref line, ", }", "}", true, false, true);
        Copyright_LorriVik_g1615.Copyright_LorriVik_g1645(ref line, "+ =", "+=", true, false, true);
        Copyright_LorriVik_g1615.Copyright_LorriVik_g1645(ref line, "- =", "-=", true, false, true);
        // These two undo what the "+ =" replacement does to a postfix operator before '='.
        // Example: "i++ = 0" first becomes "i++= 0" and is restored here to "i++ = 0".
        Copyright_LorriVik_g1615.Copyright_LorriVik_g1645(ref line, "++=", "++ =", true, false, true);
        Copyright_LorriVik_g1615.Copyright_LorriVik_g1645(ref line, "--=", "-- =", true, false, true);
        // Looks for the first "+=", then "-=", "*=" and "/=". If the text before it holds an '='
        // whose two sides are equal, the line is rebuilt from the _g1622 prefix. Example: "a = a
        // += 2" becomes "a += 2" after that prefix.
        int compoundIndex = _g1599.Copyright_LorriVik_g1605(line, "+=");
        if (compoundIndex == -1)
            compoundIndex = _g1599.Copyright_LorriVik_g1605(line, "-=");
        if (compoundIndex == -1)
            compoundIndex = _g1599.Copyright_LorriVik_g1605(line, "*=");
        if (compoundIndex == -1)
            compoundIndex = _g1599.Copyright_LorriVik_g1605(line, "/=");
        if (compoundIndex > -1)
        {
            string left = line.Substring(0, compoundIndex);
            int assignIndex = _g1599.Copyright_LorriVik_g1610(left, '=');
            if (assignIndex > -1 && assignIndex + 1 < line.Length)
            {
                string target = left.Substring(0, assignIndex).Trim();
                string source = left.Substring(assignIndex + 1).Trim();
                if (target == source)
                    line = Copyright_LorriVik_g1615._g1622(line) + target + " " + line.Substring(compoundIndex);
            }
        }
        // For C++ and Java sources, a digit followed by '.' and then by neither a digit nor a
        // character that _g887._g888 accepts gets a 0 after the '.'. Example: "1.;" becomes
        // "1.0;". Before an 'f' or 'F' that ends the literal, the 0 goes in front of it, so "2.f;"
        // becomes "2.0f;".
        if (_g1984.Copyright_LorriVik_g1990 == CodeLanguage.CPlusCode || _g1984.Copyright_LorriVik_g1990 == CodeLanguage.JavaCode)
        {
            foreach (char digit in Digits)
            {
                int num = -1;
                while ((num = Copyright_LorriVik_g1615.Copyright_LorriVik_g1655(line, digit.ToString() + ".", num + 1, true, true)) > -1)
                {
                    if (num + 2 != line.Length)
                    {
                        char ch1 = line[num + 2];
                        if (ch1 == 'f' || ch1 == 'F')
                        {
                            char ch2 = num + 3 < line.Length ? line[num + 3] : ' ';
                            if (!char.IsDigit(ch2) && !_g887._g888(ch2))
                                line = line.Insert(num + 2, "0");
                        }
                        else if (!char.IsDigit(ch1) && !_g887._g888(ch1))
                            line = line.Insert(num + 2, "0");
                    }
                    else
                        break;
                }
            }
        }
        // A statement ending in " ;" has all trailing ';' trimmed, then its trailing spaces, and
        // one ';' put back. A line that is only ';' stays as it is.
        if (_g1599._g1604(line, " ;") && line.Trim() != ";")
            line = line.TrimEnd(new char[1] { ';' }).TrimEnd() + ";";
        int closeAngle = -1;
        // Each insertion shifts the rest of the line, and the next search starts at the inserted
        // space, so each '>' is examined once.
        while ((closeAngle = Copyright_LorriVik_g1615.Copyright_LorriVik_g1655(line, '>', closeAngle + 1)) > -1)
        {
            if (closeAngle + 1 < line.Length && _g887._g888(line[closeAngle + 1]))
                line = line.Insert(closeAngle + 1, " ");
        }
        int closeBracket = -1;
        while ((closeBracket = Copyright_LorriVik_g1615.Copyright_LorriVik_g1655(line, ']', closeBracket + 1)) > -1)
        {
            if (closeBracket + 1 < line.Length && _g887._g888(line[closeBracket + 1]))
                line = line.Insert(closeBracket + 1, " ");
        }
    }

    /// <summary>
    /// Returns the trimmed parts of the angle-bracket group at the start of text, split by _g1653
    /// at ',' from the group's inner text. Returns null for empty text or text that does not start
    /// with '&lt;'. Example: "&lt;int, string&gt;" gives "int" and "string" when the inner text is
    /// "int, string".
    /// </summary>
    internal static System.Collections.Generic.List<string> _g403(string text)
    {
        if (text.Length == 0 || text[0] != '<')
            return null;
        System.Collections.Generic.List<string> stringList = new System.Collections.Generic.List<string>();
        string inner = _g144.Copyright_LorriVik_g145(text, 0, _g143.Angle).Trim();
        string[] parts = Copyright_LorriVik_g1615._g1653(inner, ',');
        for (int index = 0; index < parts.Length; ++index)
        {
            stringList.Add(parts[index].Trim());
        }
        return stringList;
    }

    /// <summary>
    /// Rewrites the "== 0" test found from end onward for the expression at start..end, keeping
    /// start and end on that expression. If a '!' is just before start, _g1644 is given the "=="
    /// position, length 2 and "&gt;", so the test reads "&gt; 0". The '!' is then removed and start
    /// and end move left by one; if two spaces are left before start, one more is removed.
    /// Otherwise a following "== false" turns the whole run into "&gt; 0", and a following "==
    /// true" turns it into "== 0". With neither, the line is unchanged.
    /// </summary>
    internal static void _g404(ref string line, ref int start, ref int end)
    {
        int compareIndex = _g1599.Copyright_LorriVik_g1605(line, "== 0", end);
        if (start > 0 && Copyright_LorriVik_g1615._g1681(line, start - 1) == '!')
        {
            Copyright_LorriVik_g1615._g1644(ref line, compareIndex, 2, ">");
            int index = _g1599._g1613(line, '!', start - 1);
            line = line.Remove(index, 1);
            start = start - 1;
            end = end - 1;
            if (_g1599._g1604(line.Substring(0, start), "  "))
            {
                line = line.Remove(start - 1, 1);
                start = start - 1;
                end = end - 1;
            }
        }
        else
        {
            int afterCompare = compareIndex + "== 0".Length;
            if (_g1599._g1603(line.Substring(afterCompare).TrimStart(), "== false") || _g1599._g1603(line.Substring(afterCompare).TrimStart(), "==false"))
            {
                int endIndex = _g1599.Copyright_LorriVik_g1605(line, "false", afterCompare) + "false".Length;
                Copyright_LorriVik_g1615._g1644(ref line, compareIndex, endIndex - compareIndex, "> 0");
            }
            else
            {
                if (!_g1599._g1603(line.Substring(afterCompare).TrimStart(), "== true") && !_g1599._g1603(line.Substring(afterCompare).TrimStart(), "==true"))
                    return;
                int endIndex = _g1599.Copyright_LorriVik_g1605(line, "true", afterCompare) + "true".Length;
                Copyright_LorriVik_g1615._g1644(ref line, compareIndex, endIndex - compareIndex, "== 0");
            }
        }
    }

    /// <summary>
    /// Detects an expression at start..end that _g1681 reports as directly preceded by '(', with
    /// _g1679 giving '=' at end and the text from end not starting with "==". Returns true with the
    /// indices of that '(' and of the close that _g144 finds for it. It returns false if the close
    /// is missing or the trimmed line starts with _g2076._g2102; in that case the out indices keep
    /// the values found.
    /// </summary>
    internal static bool Copyright_LorriVik_g405(string line, int start, int end, out int openIndex, out int closeIndex)
    {
        if (start > 0 && Copyright_LorriVik_g1615._g1681(line, start - 1) == '(' && (end < line.Length && Copyright_LorriVik_g1615._g1679(line, end) == '=') && !_g1599._g1603(line.Substring(end).TrimStart(), "=="))
        {
            openIndex = _g1599._g1613(line, '(', start - 1);
            closeIndex = _g144.Copyright_LorriVik_g150(line, openIndex, _g143.Round);
            if (closeIndex > -1 && !Copyright_LorriVik_g1615._g1627(line.TrimStart(), _g2076._g2102, false, true))
                return true;
        }
        else
        {
            openIndex = -1;
            closeIndex = -1;
        }
        return false;
    }

    /// <summary>
    /// When line does not pass the ';' check, the next line that _g1477._g1511 returns (with false)
    /// is checked. If its trimmed start is ')', '(' or ',', it is appended with no space, that line
    /// becomes "ignore" and joined is set. At most one line is pulled up per call.
    /// </summary>
    internal static void _g406(ref string line, System.Collections.Generic.List<string> lines, int lineIndex, out bool joined)
    {
        joined = false;
        if (_g1599._g1602(line, ';'))
            return;
        if (lineIndex + 1 < lines.Count)
        {
            int index = _g1477._g1511(lines, lineIndex + 1, false);
            if (index > -1 && (_g1599._g1601(lines[index].TrimStart(), ')') || _g1599._g1601(lines[index].TrimStart(), '(') || _g1599._g1601(lines[index].TrimStart(), ',')))
            {
                line = line + lines[index].Trim();
                lines[index] = "ignore";
                joined = true;
            }
        }
    }

    /// <summary>
    /// Removes only the first entry whose _g626 equals variable; any later entries with the same
    /// value stay.
    /// </summary>
    internal static void _g407(string variable, System.Collections.Generic.List<_g2223> variables)
    {
        for (int index = 0; index < variables.Count; ++index)
        {
            if (variables[index]._g626 == variable)
            {
                variables.RemoveAt(index);
                break;
            }
        }
    }

    /// <summary>
    /// Records one end of an #if branch for the continuation mover. LineIndex is the directive line
    /// that ends the branch. Merged records that the code just above it continues on later lines,
    /// so continuation is appended to that line instead of inserted as a new one.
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
