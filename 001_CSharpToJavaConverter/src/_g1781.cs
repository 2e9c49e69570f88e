/*
 * Static helpers for the converter: tables that classify C#, Java and C++ collection type names, a
 * RichTextBox syntax highlighter, parsers that find casts, conversion calls, generic calls and
 * digit separators in a line of code, and WinForms helpers for grids, list views and help. Most
 * methods take all their input as arguments. The only shared mutable state is the help provider
 * and form stored by _g1796, the indent prefix, and the temp-variable counter that _g1822 resets.
 * The highlighter's entry method walks the text one line at a time and calls the keyword and
 * string helpers on each line. The string helper can move the caller's line position forward past
 * a string that spans several lines.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

static class _g1781
{
    /// <summary>
    /// Suspends or resumes repainting of a window; passing 0 ends the suspension. The highlighter
    /// uses it to stop the box redrawing while many ranges are recoloured.
    /// </summary>
    [DllImport("user32.dll")]
    private static extern int LockWindowUpdate(int param);

    /// <summary>
    /// Win32 call; the value -1 attaches the process to the console of its parent process.
    /// </summary>
    [DllImport("kernel32.dll")]
    private static extern bool AttachConsole(int param);

    /// <summary>
    /// Built once, when the type is first used, as a run of spaces whose count is _g178._g184.
    /// Later changes to _g178._g184 do not update it; only the _g1811 setter replaces it.
    /// </summary>
    private static string indentPrefix = "".PadLeft(_g178._g184, ' ');


    /// <summary>
    /// Marker text. _g1812 writes it over source lines it has already consumed, and then skips any
    /// line equal to it, so a source line that is exactly this text is dropped too.
    /// </summary>
    internal const string _g1783 = "ignore";
    internal const string _g1784 = "TangibleTempFlag_";
    internal const string Copyright_LorriVik_g1785 = "TangibleBypassFurtherConversion";
    internal const string _g1786 = "Tangible_doc_comment_start";
    internal const string _g1787 = "Tangible_doc_comment_body";
    internal const string _g1788 = "Tangible_doc_comment_end";

    /// <summary>
    /// One row of a collection-type table. The lookups below match a type name against both
    /// FullName and AlternateName and use the flags to decide the answer.
    /// </summary>
    private class CollectionTypeInfo
    {
        public string FullName;
        public string AlternateName;
        public bool IsGenericType;
        public bool AlternateNameIsAmbiguous;
        public bool HasIndexer;
        public CollectionTypeInfo(string fullName, bool isGenericType, bool alternateNameIsAmbiguous, bool hasIndexer)
        {
            FullName = fullName;
            // AlternateName is always computed from FullName by _g1477._g1501, so the tables list
            // only full names.
            AlternateName = _g1477._g1501(FullName);
            IsGenericType = isGenericType;
            AlternateNameIsAmbiguous = alternateNameIsAmbiguous;
            HasIndexer = hasIndexer;
        }
    }
    /// <summary>
    /// C# collection table. Constructor arguments are: full name, generic, alternate name
    /// ambiguous, indexed. For example, IList is generic and indexed, but its alternate name is
    /// marked ambiguous, so the generic lookups answer false when IList is matched only by that
    /// name.
    /// </summary>
    private static readonly List<CollectionTypeInfo> csharpCollectionTypes = new List<CollectionTypeInfo>()
    {
        new CollectionTypeInfo("System.Collections.Generic.List", true, false, true),
        new CollectionTypeInfo("System.Collections.Generic.IList", true, true, true),
        new CollectionTypeInfo("System.Collections.Generic.Dictionary", true, false, true),
        new CollectionTypeInfo("System.Collections.Generic.IDictionary", true, true, true),
        new CollectionTypeInfo("System.Collections.Generic.SortedDictionary", true, false, true),
        new CollectionTypeInfo("System.Collections.ObjectModel.Collection", true, false, true),
        new CollectionTypeInfo("System.Collections.Generic.HashSet", true, false, false),
        new CollectionTypeInfo("System.Collections.Generic.ICollection", true, true, false),
        new CollectionTypeInfo("System.Collections.Generic.LinkedList", true, false, false),
        new CollectionTypeInfo("System.Collections.Generic.Queue", true, true, false),
        new CollectionTypeInfo("System.Collections.Generic.Stack", true, true, false),
        new CollectionTypeInfo("System.Collections.Generic.IComparer", true, true, false),
        new CollectionTypeInfo("System.Collections.Generic.IEnumerable", true, true, false),
        new CollectionTypeInfo("System.Collections.Generic.IEnumerator", true, true, false),

        new CollectionTypeInfo("System.Collections.ArrayList", false, true, true),
        new CollectionTypeInfo("System.Collections.Hashtable", false, true, true),

        new CollectionTypeInfo("System.Text.StringBuilder", false, true, true),
    };

    /// <summary>
    /// Java collection table. No entry marks its alternate name as ambiguous, so a match by either
    /// name counts fully in _g1801.
    /// </summary>
    private static readonly List<CollectionTypeInfo> javaCollectionTypes = new List<CollectionTypeInfo>()
    {
        new CollectionTypeInfo("java.util.AbstractList", true, false, true),
        new CollectionTypeInfo("java.util.ArrayList", true, false, true),
        new CollectionTypeInfo("java.util.List", true, false, true),
        new CollectionTypeInfo("java.util.Vector", true, false, true),
        new CollectionTypeInfo("java.util.Collection", true, false, true),
        new CollectionTypeInfo("java.util.Map", true, false, true),
        new CollectionTypeInfo("java.util.HashMap", true, false, true),
        new CollectionTypeInfo("java.util.Hashtable", true, false, true),
        new CollectionTypeInfo("java.util.TreeMap", true, false, true),

        new CollectionTypeInfo("java.util.HashSet", true, false, false),
        new CollectionTypeInfo("java.util.Stack", true, false, false),
        new CollectionTypeInfo("java.util.LinkedList", true, false, false),
        new CollectionTypeInfo("java.util.Iterable", true, false, false),
        new CollectionTypeInfo("java.util.Iterator", true, false, false),
        new CollectionTypeInfo("java.util.Comparator", true, false, false),

        new CollectionTypeInfo("java.lang.StringBuilder", true, false, false),
    };
    /// <summary>
    /// C++ standard-library table, looked up by _g1802. Only map, unordered_map and vector are
    /// marked as indexed.
    /// </summary>
    private static readonly List<CollectionTypeInfo> cplusCollectionTypes = new List<CollectionTypeInfo>()
    {
        new CollectionTypeInfo("std::map", true, false, true),
        new CollectionTypeInfo("std::unordered_map", true, false, true),
        new CollectionTypeInfo("std::vector", true, false, true),
        new CollectionTypeInfo("std::stack", true, false, false),
        new CollectionTypeInfo("std::queue", true, false, false),
        new CollectionTypeInfo("std::list", true, false, false),
        new CollectionTypeInfo("std::pair", true, false, false),
    };

    /// <summary>
    /// Both fields are set by _g1796 and read by _g1797. _g1797 reads
    /// appHelpProvider.HelpNamespace, so it throws NullReferenceException if _g1796 has not been
    /// called first.
    /// </summary>
    private static HelpProvider appHelpProvider;
    private static Form helpForm;



    internal static void Copyright_LorriVik_g1795()
    {
        // The return value is ignored. When there is no parent console the call just fails and the
        // process carries on without one.
        AttachConsole(-1);
    }

    internal static void _g1796(HelpProvider helpProvider, Form form)
    { appHelpProvider = helpProvider; helpForm = form; }

    internal static void _g1797(string topic)
    {
        // A null topic opens the help file at its default page. Any other value opens that named
        // topic.
        if (topic == null)
        { Help.ShowHelp(helpForm, appHelpProvider.HelpNamespace); }
        else
        { Help.ShowHelp(helpForm, appHelpProvider.HelpNamespace, HelpNavigator.Topic, topic); }
    }

    /// <summary>
    /// True when typeName equals either name of an indexed C# entry. Unlike the generic lookups
    /// below, ambiguity is ignored here, so non-generic ArrayList and Hashtable, and StringBuilder,
    /// also count.
    /// </summary>
    internal static bool _g1798(string typeName)
    {
        foreach (CollectionTypeInfo collectionType in csharpCollectionTypes)
        {
            if (collectionType.HasIndexer)
            {
                if (collectionType.AlternateName == typeName || collectionType.FullName == typeName)
                { return true; }
            }
        }
        return false;
    }
    /// <summary>
    /// True when typeName names a generic C# entry. The first entry that matches decides the
    /// result: a full-name match returns true, and an alternate-name match returns true only if
    /// that name is not ambiguous. Example: the alternate name of Queue returns false at once, and
    /// no later entry is examined.
    /// </summary>
    internal static bool _g1799(string typeName)
    {
        foreach (CollectionTypeInfo collectionType in csharpCollectionTypes)
        {
            if (collectionType.IsGenericType)
            {
                if (collectionType.FullName == typeName)
                { return true; }
                else if (collectionType.AlternateName == typeName)
                { return !collectionType.AlternateNameIsAmbiguous; }
            }
        }
        return false;
    }
    /// <summary>
    /// Same first-match rule as _g1799, but only entries that are both generic and indexed are
    /// considered. HashSet, for example, never matches.
    /// </summary>
    internal static bool Copyright_LorriVik_g1800(string typeName)
    {
        foreach (CollectionTypeInfo collectionType in csharpCollectionTypes)
        {
            if (collectionType.IsGenericType && collectionType.HasIndexer)
            {
                if (collectionType.FullName == typeName)
                { return true; }
                else if (collectionType.AlternateName == typeName)
                { return !collectionType.AlternateNameIsAmbiguous; }
            }
        }
        return false;
    }
    /// <summary>
    /// Java version of the generic-and-indexed lookup. Because no Java entry is ambiguous, any name
    /// match among the nine indexed entries returns true.
    /// </summary>
    internal static bool _g1801(string typeName)
    {
        foreach (CollectionTypeInfo collectionType in javaCollectionTypes)
        {
            if (collectionType.IsGenericType && collectionType.HasIndexer)
            {
                if (collectionType.FullName == typeName)
                { return true; }
                else if (collectionType.AlternateName == typeName)
                { return !collectionType.AlternateNameIsAmbiguous; }
            }
        }
        return false;
    }
    /// <summary>
    /// C++ version of the generic-and-indexed lookup, over the three indexed entries of the C++
    /// table.
    /// </summary>
    internal static bool _g1802(string typeName)
    {
        foreach (CollectionTypeInfo collectionType in cplusCollectionTypes)
        {
            if (collectionType.IsGenericType && collectionType.HasIndexer)
            {
                if (collectionType.FullName == typeName)
                { return true; }
                else if (collectionType.AlternateName == typeName)
                { return !collectionType.AlternateNameIsAmbiguous; }
            }
        }
        return false;
    }

    /// <summary>
    /// Fixed method name, returned on each read.
    /// </summary>
    internal static string _g1803
    { get { return "InitializeInstanceFields"; } }


    internal static void _g1804(ListView listView)
    {
        // BeginUpdate holds off repainting while the rows are recoloured. EndUpdate runs in
        // finally, so drawing resumes even if recolouring throws.
        listView.BeginUpdate();
        try
        {
            for (int i = 0; i < listView.Items.Count; i++)
            {
                // Even rows (0, 2, 4, ...) use the system window colour and odd rows use light
                // blue, which gives alternating row stripes.
                if (i % 2 == 0)
                { listView.Items[i].BackColor = SystemColors.Window; }
                else
                { listView.Items[i].BackColor = Color.LightBlue; }
            }
        }
        finally
        { listView.EndUpdate(); }
    }

    /// <summary>
    /// Returns the top item without removing it. A null or empty stack yields an empty string
    /// instead of throwing.
    /// </summary>
    internal static string Copyright_LorriVik_g1805(Stack<string> stack)
    {
        if (stack != null && stack.Count > 0)
        { return stack.Peek(); }
        else
        { return ""; }
    }

    /// <summary>
    /// Maps each character to one digit: 'o' becomes 1, '.' becomes 5, 'b' becomes 2, and any other
    /// character becomes 0. The result is as long as the input; for example "ob.x" gives "1250". A
    /// null text throws.
    /// </summary>
    [DebuggerHidden]
    internal static string _g1806(string text)
    {
        string result = "";
        char[] charArray;
        charArray = text.ToCharArray(0, text.Length);

        for (int i = 0; i < charArray.Length; i++)
        {
            if (charArray[i] == 'o')
            { result += "1"; }
            else if (charArray[i] == '.')
            { result += "5"; }
            else if (charArray[i] == 'b')
            { result += "2"; }
            else
            { result += "0"; }
        }
        return result;
    }

    /// <summary>
    /// Reverses the characters one by one, so "abc" becomes "cba". An empty string returns empty.
    /// </summary>
    [DebuggerHidden]
    static string ReverseString(string text)
    {
        char[] charArray;
        charArray = text.ToCharArray(0, text.Length);
        string result = "";
        Array.Reverse(charArray);

        for (int i = 0; i < charArray.Length; i++)
        { result += charArray[i].ToString(); }
        return result;
    }

    /// <summary>
    /// Removes N characters from each end of text, where N is the length of the _g1104 constant. It
    /// then keeps every other remaining character with _g1808 and reverses the result. Example with
    /// N = 2: "XXabcdeYY" gives "abcde", then "ace", then "eca". Text shorter than 2N makes
    /// Substring throw.
    /// </summary>
    [DebuggerHidden]
    internal static string _g1807(string text)
    {
        int offset = _g1104.Copyright_LorriVik_g1150.Length;
        string str = text.Substring(offset, text.Length - (offset + offset));
        return ReverseString(_g1808(str));
    }

    [DebuggerHidden]
    internal static string _g1808(string text)
    {
        string scrambledStr = "";
        bool doAddChar = false;
        for (int i = 0; i < text.Length; i++)
        {
            doAddChar = !doAddChar;
            if (doAddChar == true)
            { scrambledStr += text[i].ToString(); }
        }
        return scrambledStr;
    }

    /// <summary>
    /// Returns true only for a 15-character string in which each position passes a fixed chain of
    /// digit, letter, ordering and primality checks; the first failed check makes it return false.
    /// Numeric values come from _g1207._g1219 and primality from IsPrime. A null key throws on the
    /// Length check.
    /// </summary>
    [DebuggerHidden]
    internal static bool _g1809(string key)
    {
        if (key.Length == 15 && char.IsDigit(key[0]) && char.IsDigit(key[1]) && char.IsDigit(key[2]))
        {
            if (_g1207._g1219(key[0].ToString()) > _g1207._g1219(key[1].ToString()) && _g1207._g1219(key[1].ToString()) > _g1207._g1219(key[2].ToString()) && char.IsDigit(key[3]) && char.IsDigit(key[4]))
            {
                string strNum = key.Substring(3, 2);
                if (IsPrime(_g1207._g1219(strNum)))
                {
                    if (_g887.Copyright_LorriVik_g890(key[5]) && _g887.Copyright_LorriVik_g890(key[6]) && char.IsDigit(key[7]) && char.IsDigit(key[8]))
                    {
                        string strMonth = key.Substring(7, 2);
                        if (IsPrime(_g1207._g1219(strMonth)))
                        {
                            if (_g1207._g1219(key[9].ToString()) % 2 == 0 && _g887.Copyright_LorriVik_g890(key[10]) && _g887.Copyright_LorriVik_g890(key[11]) && _g887.Copyright_LorriVik_g890(key[12]) && _g1207._g1219(key[13].ToString()) < _g1207._g1219(key[14].ToString()))
                            { if (IsPrime(_g1207._g1219(key[0].ToString() + key[14].ToString()))) { return true; } }
                        }
                    }
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Replaces the box content with text and colours it: keywords blue, strings dark red, comments
    /// green. Colours are applied one line at a time, in a fixed order, with later selections
    /// overwriting earlier ones. Keywords come first. On the code path, green from the comment
    /// token is applied before strings, and strings are searched only up to that token, so string
    /// colour wins in the code part of the line. Text after the comment token stays green.
    /// </summary>
    internal static void Copyright_LorriVik_g1810(RichTextBox richTextBox, string text, Dictionary<string, string> keywords, List<string> extraKeywords, string commentToken, bool cStyleSyntax)
    {
        // Stops the control repainting during hundreds of Select and SelectionColor calls. The
        // finally block always releases it with 0.
        LockWindowUpdate(richTextBox.Handle.ToInt32());
        richTextBox.Clear();

        // A line break is appended, then the text is read back from the control. A RichTextBox
        // stores line breaks as '\n', so the character positions of the local copy then match the
        // control's own indexes, which every Select call relies on.
        richTextBox.Text = text + Copyright_LorriVik_g1615.Copyright_LorriVik_g1620;
        text = richTextBox.Text;

        try
        {
            bool isVB = _g1984.Copyright_LorriVik_g1990 == CodeLanguage.VBCode;
            bool isCSharpOrVB = _g1984._g1989 == CodeLanguage.CSharpCode || _g1984._g1989 == CodeLanguage.VBCode;
            bool isJava = _g1984._g1989 == CodeLanguage.JavaCode || _g1984.Copyright_LorriVik_g1990 == CodeLanguage.JavaCode;
            bool isCPlus = _g1984._g1989 == CodeLanguage.CPlusCode;

            if (cStyleSyntax == true)
            {
                int offset;
                offset = -1;

                // Each escaped quote \" that passes the _g1641 check is overwritten with "**" in
                // the local copy only. The length stays the same, so positions still match the
                // control, and HighlightStrings no longer treats the escaped quote as the end of a
                // string.
                while ((offset = _g1599.Copyright_LorriVik_g1605(text, "\\\"", offset + 1)) > -1)
                {
                    if (Copyright_LorriVik_g1615._g1641(text, offset + 1) == true)
                    {
                        Copyright_LorriVik_g1615._g1644(ref text, offset, 2, "**");
                    }
                }
            }
            bool multiLineCommentStartFound = false;
            // startPos holds the index of the '\n' before the current line, and -1 for the first
            // line. The line's characters run from startPos+1 to endPos-1.
            int startPos = -1;
            int endPos;
            do
            {
                endPos = _g1599.Copyright_LorriVik_g1610(text, '\n', startPos + 1);
                string currLine;
                if (endPos == -1)
                { currLine = text.Substring(startPos + 1); }
                else
                { currLine = text.Substring(startPos + 1, (endPos - startPos) - 1); }

                if (currLine.Length > 0)
                {
                    int foundIdx = -1;
                    bool singleLineComment = false;

                    if (cStyleSyntax == true && multiLineCommentStartFound == false && isVB == false)
                    {
                        foundIdx = Copyright_LorriVik_g1615.Copyright_LorriVik_g1655(currLine, "/*", 0, false, true);
                        multiLineCommentStartFound = (foundIdx > -1 && ((foundIdx - 1) <= -1 || !(currLine[foundIdx - 1] == '/')));
                        if (multiLineCommentStartFound == true)
                        { singleLineComment = _g1599._g1603(currLine.TrimStart(), "/*"); }
                    }

                    bool lineContainsQuoteChar = false;
                    // The name is misleading: this is the result of the _g1603 test of the trimmed
                    // line against the comment token. When it is true, the whole line is treated
                    // as a comment.
                    if (singleLineComment == false)
                    { lineContainsQuoteChar = _g1599._g1603(currLine.TrimStart(), commentToken); }

                    if (multiLineCommentStartFound == true || lineContainsQuoteChar == true)
                    {
                        int openCommentPos;
                        if (multiLineCommentStartFound == true)
                        {
                            if (singleLineComment == false)
                            {
                                HighlightKeywords(keywords, richTextBox, currLine, commentToken, cStyleSyntax, startPos, extraKeywords);
                                HighlightStrings(richTextBox, text, ref currLine, foundIdx, cStyleSyntax, isCSharpOrVB, isJava, isCPlus, ref startPos, ref endPos);
                            }

                            openCommentPos = _g1599.Copyright_LorriVik_g1605(currLine, "*/");

                            if (openCommentPos > -1 && (openCommentPos + 2) < currLine.Length && _g1599._g1603(currLine.Substring(openCommentPos + 2), "/*") == true)
                            { openCommentPos = _g1599.Copyright_LorriVik_g1605(currLine, "*/", openCommentPos + 2); }
                        }
                        else
                        { openCommentPos = -1; }

                        if (lineContainsQuoteChar == true || singleLineComment == true)
                        {
                            if (openCommentPos == -1)
                            { richTextBox.Select(startPos + 1, currLine.Length); }
                            else
                            { richTextBox.Select(startPos + 1, (openCommentPos + "*/".Length)); }
                        }
                        else if (multiLineCommentStartFound == true)
                        {
                            if (openCommentPos == -1)
                            { richTextBox.Select((startPos + 1 + foundIdx), (currLine.Length - foundIdx)); }
                            else
                            { richTextBox.Select((startPos + 1 + foundIdx), (openCommentPos + "*/".Length - foundIdx)); }
                        }
                        richTextBox.SelectionColor = Color.Green;

                        // A block comment that closes on this line clears the state. Without this,
                        // every following line would be painted green.
                        if (multiLineCommentStartFound == true && openCommentPos > -1)
                        { multiLineCommentStartFound = false; }
                    }
                    else
                    {
                        HighlightKeywords(keywords, richTextBox, currLine, commentToken, cStyleSyntax, startPos, extraKeywords);

                        // Finds the first comment token on the line. From there to the end of the
                        // line is painted green, and the position is passed on so HighlightStrings
                        // stops before it.
                        int foundPos = Copyright_LorriVik_g1615.Copyright_LorriVik_g1655(currLine, commentToken, 0, true, true);
                        if (foundPos > -1)
                        {
                            richTextBox.Select(foundPos + startPos + 1, currLine.Length - foundPos);
                            richTextBox.SelectionColor = Color.Green;
                        }

                        // HighlightStrings can move startPos and endPos forward (they are passed
                        // by ref) when a string continues onto later lines, so the loop resumes
                        // after the lines it has used.
                        HighlightStrings(richTextBox, text, ref currLine, foundPos, cStyleSyntax, isCSharpOrVB, isJava, isCPlus, ref startPos, ref endPos);
                    }
                }

                // Moves to the next line. The loop ends after the last line, when endPos is -1, or
                // once the position passes 100000 characters, so text beyond that point keeps its
                // default colour.
                startPos = endPos;

            } while (startPos <= 100000 && startPos > -1);
            // Clears the selection so that no highlighted range is left selected.
            richTextBox.Select(0, 0);
        }
        finally { LockWindowUpdate(0); }
    }
    /// <summary>
    /// Paints dark red each string literal on currLine that starts before commentPos. How the
    /// closing quote is found depends on the language: in Java and C++ it is the next quote. In
    /// C#/VB a doubled quote "" counts as part of the string. In C#/VB and other non-Java, non-C++
    /// languages, a string with no closing quote runs on into the following lines.
    /// </summary>
    static void HighlightStrings(RichTextBox richTextBox, string text, ref string currLine, int commentPos, bool cStyleSyntax,
    bool isCSharpOrVB, bool isJava, bool isCPlus,
    ref int lineStartPos, ref int lineEndPos)
    {
        int foundPos = -1;
        while (foundPos < (currLine.Length - 1))
        {
            foundPos = _g1599.Copyright_LorriVik_g1605(currLine, "\"", foundPos + 1);
            // A quote at or after the comment position is part of the comment, so scanning stops
            // and the comment keeps its green.
            if (foundPos == -1 || (commentPos != -1 && foundPos >= commentPos))
            { break; }

            // In C-style languages the quote inside a character literal '"' is skipped, because it
            // does not start a string.
            if (cStyleSyntax == false || foundPos <= 0 || (foundPos + 1) >= currLine.Length ||
            currLine[foundPos - 1] != '\'' ||
            currLine[foundPos + 1] != '\'')
            {
                int endingFoundPos = -1;
                if (isJava == true || isCPlus == true)
                { endingFoundPos = _g1599.Copyright_LorriVik_g1605(currLine, "\"", foundPos + 1); }
                else
                {
                    bool outerLoopBreakNeeded = false;
                    int currFoundPos = foundPos;
                    while (true)
                    {
                        // Searches for the next quote after the current candidate. Example in
                        // C#/VB: in "a""b", the quote at index 2 is followed by another quote, so
                        // both are skipped together and the search goes on from index 4.
                        currFoundPos = _g1599.Copyright_LorriVik_g1605(currLine, "\"", currFoundPos + 1);
                        // No closing quote on this line: the rest of the line is painted and the
                        // string is followed onto later lines until one contains a quote.
                        if (currFoundPos == -1)
                        {
                            outerLoopBreakNeeded = true;
                            richTextBox.Select(foundPos + lineStartPos + 1, currLine.Length - foundPos);
                            richTextBox.SelectionColor = Color.DarkRed;
                            do
                            {
                                // The current line is the last one, so the string runs to the end
                                // of the text. Setting foundPos to the line length ends the outer
                                // loop.
                                if (lineEndPos == -1)
                                {
                                    foundPos = currLine.Length;
                                    break;
                                }
                                lineStartPos = lineEndPos;
                                lineEndPos = _g1599.Copyright_LorriVik_g1610(text, '\n', lineStartPos + 1);
                                if (lineEndPos == -1)
                                { currLine = text.Substring(lineStartPos + 1); }
                                else
                                { currLine = text.Substring(lineStartPos + 1, (lineEndPos - lineStartPos) - 1); }

                                // On continuation lines each doubled quote is hidden as "**" so
                                // that it is not taken as the closing quote. This changes only the
                                // local line; the control's text is unchanged.
                                currLine = currLine.Replace("\"\"", "**");

                                currFoundPos = _g1599.Copyright_LorriVik_g1605(currLine, "\"", 0);
                                if (currFoundPos > -1)
                                {
                                    // Paints from the start of the continuation line through the
                                    // closing quote. The search then resumes after that quote on
                                    // this new line, which is also the line the caller now sees.
                                    richTextBox.Select(lineStartPos + 1, currFoundPos + 1);
                                    richTextBox.SelectionColor = Color.DarkRed;

                                    foundPos = currFoundPos;
                                    endingFoundPos = foundPos;
                                    break;
                                }
                                else
                                {
                                    richTextBox.Select(lineStartPos + 1, currLine.Length);
                                    richTextBox.SelectionColor = Color.DarkRed;
                                }
                            } while (lineStartPos > -1);
                            // outerLoopBreakNeeded makes the outer loop restart from the position
                            // reached on the new line, without painting the range below a second
                            // time.
                            break;
                        }
                        else if (isCSharpOrVB == false)
                        { endingFoundPos = currFoundPos; }
                        else if ((currFoundPos + 1) == currLine.Length)
                        { endingFoundPos = currFoundPos; }
                        else if (currLine[currFoundPos + 1] != '"')
                        { endingFoundPos = currFoundPos; }
                        else
                        {
                            currFoundPos++;
                            continue;
                        }
                        break;
                    }
                    if (outerLoopBreakNeeded == true)
                    { continue; }
                }

                // Paints from the opening to the closing quote, both included, and continues after
                // the closing quote. Example: in x = "ab", the quotes at 4 and 7 give a
                // 4-character range.
                if (endingFoundPos > -1)
                {
                    richTextBox.Select(foundPos + lineStartPos + 1, 1 + endingFoundPos - foundPos);
                    richTextBox.SelectionColor = Color.DarkRed;

                    foundPos = endingFoundPos;
                }
            }
        }
    }

    /// <summary>
    /// Colours every key of keywords and then every item of extraKeywords, if that list is not
    /// null. The dictionary values are not used here.
    /// </summary>
    static void HighlightKeywords(Dictionary<string, string> keywords, RichTextBox richTextBox, string currLine, string commentToken, bool cStyleSyntax, int lineStartPos, List<string> extraKeywords)
    {
        foreach (string keyword in keywords.Keys)
        { HighlightWord(richTextBox, currLine, keyword, commentToken, cStyleSyntax, lineStartPos); }

        if (extraKeywords != null)
        {
            foreach (string keyword in extraKeywords)
            { HighlightWord(richTextBox, currLine, keyword, commentToken, cStyleSyntax, lineStartPos); }
        }
    }

    /// <summary>
    /// Paints each match of word that _g1658 finds on the line, starting each new search one past
    /// the last match.
    /// </summary>
    static void HighlightWord(RichTextBox richTextBox, string currLine, string word, string commentToken, bool cStyleSyntax, int lineStartPos)
    {
        int foundPos = -1;
        while ((foundPos = Copyright_LorriVik_g1615._g1658(currLine, word, foundPos + 1, false, cStyleSyntax)) > -1)
        {
            // In languages that are not C-style, a word directly after '[' is left uncoloured, so
            // a bracketed name such as [End] is not shown as a keyword.
            if (cStyleSyntax == true || foundPos <= 0 || currLine[foundPos - 1] != '[')
            {
                richTextBox.Select(foundPos + lineStartPos + 1, word.Length);
                richTextBox.SelectionColor = Color.Blue;
            }
        }
    }

    /// <summary>
    /// Trial division by 2 up to the square root, testing whether each quotient is a whole number.
    /// Example: 21 gives 10.5 for 2 and 7 for 3, so it returns false. 0 and 1 never enter the loop
    /// and return true.
    /// </summary>
    [DebuggerHidden]
    static bool IsPrime(int number)
    {
        double sqr = Math.Sqrt(number);
        for (int i = 2; i <= sqr; i++)
        {
            double quotient = number / (double)i;
            if (Math.Floor(quotient) == quotient)
            { return false; }
        }
        return true;
    }

    /// <summary>
    /// Read and write access to the indent string built from _g178._g184.
    /// </summary>
    internal static string _g1811
    {
        get { return indentPrefix; }
        set { indentPrefix = value; }
    }

    /// <summary>
    /// Rewrites //-comment blocks that are wrapped in the tag named by _g178._g186. Each block's
    /// inner text is passed through _g2037._g2046 and written back as "//" lines. All other lines
    /// are copied unchanged. An empty tag name returns source as it is.
    /// </summary>
    internal static string _g1812(string source)
    {
        string tagName = _g178._g186;
        if (tagName.Length == 0)
        { return source; }

        StringBuilder result = new StringBuilder();
        string startStr = "<" + tagName + ">";
        string endStr = "</" + tagName + ">";
        string[] srcLines = Copyright_LorriVik_g1615._g1624(source);

        for (int i = 0; i < srcLines.Length; i++)
        {
            // Lines are compared without a trailing '\r', so sources with "\r\n" line ends also
            // match the marker and the comment tests.
            string currLine = srcLines[i].TrimEnd('\r');
            if (currLine == _g1783)
            { continue; }

            // Only lines that pass the _g1603 test against "//" after trimming are checked for the
            // start tag. Code lines pass straight through.
            if (currLine.Trim().Length > 0 && _g1599._g1603(currLine.TrimStart(), "//"))
            {
                int startPos = Copyright_LorriVik_g1615.Copyright_LorriVik_g1655(currLine, startStr, 0, false, true);
                if (startPos > -1)
                {
                    bool needsClose = false;
                    bool hasEndTag = false;
                    string docStr = "";
                    // Collects the following comment lines up to the one holding the end tag. Each
                    // consumed line is marked so the outer loop skips it. A non-comment line in
                    // between ends the collection and is kept.
                    for (int j = i; j < srcLines.Length; j++)
                    {
                        // The first line is always taken. Each following line is taken only while
                        // it is a non-blank // line. Text is appended with no separator, so the
                        // lines of the block are joined into one string.
                        if (j == i || (srcLines[j].Trim().Length > 0 && _g1599._g1603(srcLines[j].TrimStart(), "//")))
                        {
                            int startCommentIdx = _g1599.Copyright_LorriVik_g1605(srcLines[j], "//");
                            int endWritingsIdx = Copyright_LorriVik_g1615.Copyright_LorriVik_g1655(srcLines[j], endStr, 0, false, true);
                            if (endWritingsIdx > -1)
                            {
                                if (j == i)
                                {
                                    hasEndTag = true;
                                    // Start and end tags are on the same line: docStr is the text
                                    // between them. For "// <t>abc</t>", docStr is "abc" and both
                                    // needsClose and hasEndTag become true.
                                    docStr = srcLines[j].Substring(0, endWritingsIdx).Substring(startPos + startStr.Length);
                                    if (docStr.Trim().Length > 0)
                                    { needsClose = true; }
                                }
                                else
                                {
                                    // On a later line, the text between "//" and the end tag is
                                    // appended. hasEndTag is set only if that text is not blank,
                                    // so a bare end tag is moved to a line of its own in the
                                    // output.
                                    string str = srcLines[j].Substring(0, endWritingsIdx).Substring(startCommentIdx + "//".Length);
                                    if (str.Trim().Length > 0)
                                    {
                                        hasEndTag = true;
                                        docStr += str;
                                    }
                                    else
                                    { docStr += str; }
                                }
                                // The line with the end tag is marked consumed before the break,
                                // because the break skips the marking at the bottom of the loop.
                                srcLines[j] = _g1783;
                                break;
                            }
                            else
                            {
                                if (j == i)
                                {
                                    docStr = srcLines[j].Substring(startPos + startStr.Length);
                                    if (docStr.Trim().Length > 0)
                                    { needsClose = true; }
                                }
                                else
                                { docStr += srcLines[j].Substring(startCommentIdx + "//".Length); }
                            }
                        }
                        else
                        { break; }
                        srcLines[j] = _g1783;
                    }

                    // Called before the doc text is transformed; the order of these two calls is
                    // kept.
                    Copyright_LorriVik_g1930._g1857();

                    string finalDocStr = _g2037._g2046(docStr, false, "");
                    // A block whose transformed text is empty disappears from the output entirely,
                    // tags included.
                    if (finalDocStr.Length > 0)
                    {
                        if (result.Length != 0)
                        { result.Append(Copyright_LorriVik_g1615.Copyright_LorriVik_g1620); }
                        // The output line starts at "//" with no leading whitespace, so
                        // indentation before the original comment is not kept.
                        result.Append("//" + startStr);

                        string[] docLines = Copyright_LorriVik_g1615._g1624(finalDocStr);
                        for (int j = 0; j < docLines.Length; j++)
                        {
                            // When the start line had text after the tag, the first transformed
                            // line continues that line. Every other line starts a new "//" line.
                            if (j > 0 || !needsClose)
                            { result.Append(Copyright_LorriVik_g1615.Copyright_LorriVik_g1620 + "//"); }
                            result.Append(docLines[j].TrimEnd('\r'));
                        }

                        // The end tag goes on the last text line only if the source had text
                        // before it. Otherwise the end tag gets its own "//" line.
                        if (hasEndTag)
                        { result.Append(endStr); }
                        else
                        { result.Append(Copyright_LorriVik_g1615.Copyright_LorriVik_g1620 + "//" + endStr); }
                    }
                    continue;
                }
            }
            if (i == 0)
            { result.Append(currLine); }
            else
            { result.Append(Copyright_LorriVik_g1615.Copyright_LorriVik_g1620 + currLine); }
        }
        return result.ToString();
    }
    /// <summary>
    /// True when the trimmed expression passes any one of a series of independent checks; false if
    /// none of them pass. The first passing check decides, so the order only changes how much work
    /// is done. A null expression throws on Trim.
    /// </summary>
    internal static bool _g1813(string expression)
    {
        expression = expression.Trim();

        if (Copyright_LorriVik_g1615._g1633(expression) == true)
        { return true; }

        if (expression == _g2076._g2149)
        { return true; }

        // Returns true when _g1638 rejects the expression against the set of digits, '.', spaces,
        // arithmetic operators and parentheses.
        if (Copyright_LorriVik_g1615._g1638(expression, ".0123456789 +-*/()") == false)
        { return true; }

        if (Copyright_LorriVik_g1615._g1634(expression) == true)
        { return true; }

        if (Copyright_LorriVik_g1615._g1631(expression) == true)
        { return true; }

        // The _g1632 check is applied only when either language setting is OtherLang.
        if (_g1984._g1989 == CodeLanguage.OtherLang || _g1984.Copyright_LorriVik_g1990 == CodeLanguage.OtherLang)
        {
            if (Copyright_LorriVik_g1615._g1632(expression) == true)
            { return true; }
        }

        if (_g1207._g1209(expression) == true)
        { return true; }

        if (_g1207._g1228(expression) == true)
        { return true; }

        if (_g1207._g1229(expression) == true)
        { return true; }

        if (_g1207.Copyright_LorriVik_g1230(expression) == true)
        { return true; }

        if (_g1984.Copyright_LorriVik_g1990 != CodeLanguage.JavaCode && _g1599.Copyright_LorriVik_g1610(expression, '.') > -1)
        {
            bool containsEnum = _g1599._g1604(expression, "Missing.Value") || _g1599._g1604(expression, "Type.Missing") || _g1599._g1604(expression, "IntPtr.Zero");
            if (containsEnum == true)
            { return true; }
        }

        if (_g1984.Copyright_LorriVik_g2005(expression) == true)
        { return true; }

        return false;
    }
    /// <summary>
    /// Adds a text column. A width of 0 hides the column instead of sizing it. Programmatic sort
    /// mode means a header click does not sort the rows by itself; sorting is left to code.
    /// </summary>
    internal static void _g1814(DataGridView grid, string headerText, int width, int maxInputLength, bool wrapText)
    {
        DataGridViewTextBoxColumn column = new DataGridViewTextBoxColumn();
        column.HeaderText = headerText;
        if (width == 0)
        { column.Visible = false; }
        else
        { column.Width = width; }
        column.MaxInputLength = maxInputLength;
        column.SortMode = DataGridViewColumnSortMode.Programmatic;
        if (wrapText == true)
        { column.DefaultCellStyle.WrapMode = DataGridViewTriState.True; }
        grid.Columns.Add(column);
    }

    /// <summary>
    /// Same as the overload above, but also sets the column's ReadOnly state.
    /// </summary>
    internal static void _g1814(DataGridView grid, string headerText, int width, int maxInputLength, bool wrapText, bool readOnly)
    {
        DataGridViewTextBoxColumn column = new DataGridViewTextBoxColumn();
        column.HeaderText = headerText;
        if (width == 0)
        { column.Visible = false; }
        else
        { column.Width = width; }
        column.MaxInputLength = maxInputLength;
        column.SortMode = DataGridViewColumnSortMode.Programmatic;
        column.ReadOnly = readOnly;
        if (wrapText == true)
        { column.DefaultCellStyle.WrapMode = DataGridViewTriState.True; }
        grid.Columns.Add(column);
    }
    /// <summary>
    /// Same as the read-only overload, plus left-middle alignment for the header text. The
    /// alignment is set after the column has been added to the grid.
    /// </summary>
    internal static void _g1816(DataGridView grid, string headerText, int width, int maxInputLength, bool wrapText, bool readOnly)
    {
        DataGridViewTextBoxColumn column = new DataGridViewTextBoxColumn();
        column.HeaderText = headerText;
        if (width == 0)
        { column.Visible = false; }
        else
        { column.Width = width; }
        column.MaxInputLength = maxInputLength;
        column.SortMode = DataGridViewColumnSortMode.Programmatic;
        column.ReadOnly = readOnly;
        if (wrapText == true)
        { column.DefaultCellStyle.WrapMode = DataGridViewTriState.True; }
        grid.Columns.Add(column);

        column.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
    }
    /// <summary>
    /// Adds a check box column. A width of 0 hides it, and sorting is left to code.
    /// </summary>
    internal static void _g1817(DataGridView grid, string headerText, int width)
    {
        DataGridViewCheckBoxColumn column = new DataGridViewCheckBoxColumn();
        column.HeaderText = headerText;
        if (width == 0)
        { column.Visible = false; }
        else
        { column.Width = width; }
        column.SortMode = DataGridViewColumnSortMode.Programmatic;
        grid.Columns.Add(column);
    }
    /// <summary>
    /// Adds a combo box column whose list holds items in the given order. A null items array
    /// throws.
    /// </summary>
    internal static void _g1818(DataGridView grid, string headerText, int width, string[] items)
    {
        DataGridViewComboBoxColumn column = new DataGridViewComboBoxColumn();
        column.HeaderText = headerText;
        if (width == 0)
        { column.Visible = false; }
        else
        { column.Width = width; }
        for (int i = 0; i < items.Length; i++)
        { column.Items.Add(items[i]); }
        column.SortMode = DataGridViewColumnSortMode.Programmatic;
        grid.Columns.Add(column);
    }

    /// <summary>
    /// Adds a button column that shows buttonText on every row, because UseColumnTextForButtonValue
    /// ignores the cell values. A width of 0 hides it.
    /// </summary>
    internal static void _g1819(DataGridView grid, string headerText, string buttonText, int width)
    {
        DataGridViewButtonColumn column = new DataGridViewButtonColumn();
        column.HeaderText = headerText;
        column.Text = buttonText;
        column.UseColumnTextForButtonValue = true;
        if (width == 0)
        { column.Visible = false; }
        else
        { column.Width = width; }
        grid.Columns.Add(column);
    }

    /// <summary>
    /// Base name for generated temporary variables. It is a mutable static field, so a change
    /// affects every later name.
    /// </summary>
    internal static string Copyright_LorriVik_g1820 = "tempVar";

    /// <summary>
    /// Counts generated names since the last _g1822 call.
    /// </summary>
    static int tempVarCounter;
    /// <summary>
    /// Each read has side effects: it bumps the counter and returns the first free name, skipping
    /// any name for which _g2332._g1418 returns true. Count 1 gives the bare base name, and higher
    /// counts add the number. Example: first read "tempVar", second "tempVar2"; if "tempVar" is
    /// already taken, the first read gives "tempVar2".
    /// </summary>
    internal static string _g1821
    {
        get
        {
            tempVarCounter++;
            string name;
            while (_g2332._g1418(name = Copyright_LorriVik_g1820 + (tempVarCounter > 1 ? tempVarCounter.ToString() : "")))
            { tempVarCounter++; }
            return name;
        }
    }

    /// <summary>
    /// Resets numbering, so the next read of _g1821 starts again from the bare base name.
    /// </summary>
    internal static void _g1822()
    { tempVarCounter = 0; }
    internal static void _g1823(ref string line)
    {
        // Curly double quotes are first swapped for a plain placeholder word by the _g1645 helper,
        // and then each placeholder becomes a straight quote. Any placeholder word already in the
        // line is turned into a quote as well.
        Copyright_LorriVik_g1615.Copyright_LorriVik_g1645(ref line, "”", "WeirdChar", true, true, true);
        Copyright_LorriVik_g1615.Copyright_LorriVik_g1645(ref line, "“", "WeirdChar", true, true, true);
        line = line.Replace("WeirdChar", "\"");
    }
    /// <summary>
    /// When _g1254._g1262 is set, only 1 returns true; otherwise only 0 does. Every other value
    /// returns false.
    /// </summary>
    internal static bool _g1824(int value)
    {
        if (_g1254._g1262 == true)
        {
            if (value == 1)
            { return true; }
        }
        else
        {
            if (value == 0)
            { return true; }
        }
        return false;
    }
    /// <summary>
    /// Returns the ordinal word for 1 to 15 and an empty string for any other value, including 0
    /// and negative numbers.
    /// </summary>
    internal static string Copyright_LorriVik_g1825(int i)
    {
        switch (i)
        {
            case 1:
                return "First";
            case 2:
                return "Second";
            case 3:
                return "Third";
            case 4:
                return "Fourth";
            case 5:
                return "Fifth";
            case 6:
                return "Sixth";
            case 7:
                return "Seventh";
            case 8:
                return "Eighth";
            case 9:
                return "Ninth";
            case 10:
                return "Tenth";
            case 11:
                return "Eleventh";
            case 12:
                return "Twelfth";
            case 13:
                return "Thirteenth";
            case 14:
                return "Fourteenth";
            case 15:
                return "Fifthteenth";
            default:
                return "";
        }
    }
    /// <summary>
    /// Decides whether the parentheses at openParenPos begin a cast, such as "(int)x". On success
    /// it returns the close position, the trimmed type and the text after the cast. line is passed
    /// by ref and can be changed even when the result is false.
    /// </summary>
    internal static bool _g1826(ref string line, int openParenPos, out int closeParenPos, out string castType, out string afterCast)
    {
        closeParenPos = -1;
        castType = "";
        afterCast = "";

        if (openParenPos == -1)
        { return false; }

        // Finds the matching round close parenthesis. If there is no match, it cannot be a cast.
        int closePos = _g144.Copyright_LorriVik_g150(line, openParenPos, _g143.Round);
        if (closePos == -1)
        { return false; }

        // The close parenthesis must not be the last character, because a cast needs an operand
        // after it.
        if (closePos + 2 > line.Length)
        { return false; }

        castType = _g144.Copyright_LorriVik_g145(line, openParenPos, closePos).Trim();

        if (castType.Length == 0)
        { return false; }

        // Set when the preceding character is '(', ',', '=' or '?'. In those positions the later
        // rejection of a following "Where" is skipped.
        bool MyCode_could_not_recognize_cast_block_beginning_because_the_previous_char_will_not_allow_a_cast = false;

        if (openParenPos != 0)
        {
            char prevChar = Copyright_LorriVik_g1615._g1681(line, openParenPos - 1);

            switch (prevChar)
            {
                case '(':
                case ',':
                case '=':
                case '?':
                    MyCode_could_not_recognize_cast_block_beginning_because_the_previous_char_will_not_allow_a_cast = true;
                    break;
                // A preceding ']' means an indexing or attribute result is being called, not a
                // cast.
                case ']':
                    return false;
                // After a '>', the cast is rejected when _g144._g164 reports a match for that
                // angle bracket.
                case '>':
                    {
                        int anglePos = _g1599._g1613(line, '>', openParenPos - 1);
                        if (_g144._g164(line, anglePos) > -1)
                        { return false; }
                        break;
                    }
                case ')':
                    {
                        // After a ')', a cast is accepted only under the C# or Java setting, and
                        // only when the word before the earlier group is "Function" or "Sub". Any
                        // other case returns false.
                        if (_g1984.Copyright_LorriVik_g1990 == CodeLanguage.CSharpCode || _g1984.Copyright_LorriVik_g1990 == CodeLanguage.JavaCode)
                        {
                            int parenPos = _g1599._g1613(line, ')', openParenPos);
                            int prevOpenParenPos = _g144._g151(line, parenPos, _g143.Round);
                            if (prevOpenParenPos > -1)
                            {
                                string prevWord = _g887._g893(line.Substring(0, prevOpenParenPos));
                                if (prevWord != "Function" && prevWord != "Sub")
                                { return false; }
                            }
                            else
                            { return false; }
                        }
                        else
                        { return false; }
                        break;
                    }
                default:
                    {
                        // A letter just before the parenthesis usually means a method call such as
                        // foo(x). Under C# the words where, by, equals and group (any case) are
                        // allowed, since a cast can follow them. A digit before it always rejects.
                        if (_g887.Copyright_LorriVik_g890(prevChar) == true)
                        {
                            string prevWord = _g887._g893(line.Substring(0, openParenPos));
                            if (_g1984.Copyright_LorriVik_g1990 == CodeLanguage.CSharpCode)
                            {
                                if (prevWord.ToLower() != "where" && prevWord.ToLower() != "by" && prevWord.ToLower() != "equals" && prevWord.ToLower() != "group")
                                { return false; }
                            }
                            else
                            { return false; }
                        }
                        else if (Char.IsDigit(prevChar) == true)
                        { return false; }
                        break;
                    }
            }
        }

        string tempStr = _g887._g897(castType);
        string tempStr2 = _g1599.Copyright_LorriVik_g1600(castType);

        bool isTheBeginningOfACast = false;
        // The type must reduce to a single name as given by _g887._g897. Outside Java, trailing
        // '*' and '&' are also accepted and removed from castType. Array types are accepted when
        // the '[' closes at the last character, and generic types when the angle bracket has a
        // match.
        if (castType == tempStr)
        { isTheBeginningOfACast = true; }
        else if (_g1984.Copyright_LorriVik_g1990 != CodeLanguage.JavaCode && tempStr2.TrimEnd('*', '&', ' ') == tempStr)
        {
            isTheBeginningOfACast = true;
            castType = tempStr;
        }
        else if (_g1599._g1603(tempStr2, tempStr + "["))
        {
            int bracketPosition = _g1599.Copyright_LorriVik_g1610(castType, '[');
            int closeBracketPos = _g144._g162(castType, bracketPosition, _g143.Square);
            if (closeBracketPos > -1 && closeBracketPos == castType.Length - 1)
            { isTheBeginningOfACast = true; }
        }
        else if (_g1599._g1603(tempStr2, tempStr + "<"))
        {
            if (_g144._g163(tempStr2, _g1599.Copyright_LorriVik_g1610(tempStr2, '<')) > -1)
            { isTheBeginningOfACast = true; }
        }

        if (isTheBeginningOfACast == false)
        { return false; }

        // Joins ") &H" into ")&H" in line, whatever the final result.
        Copyright_LorriVik_g1615.Copyright_LorriVik_g1645(ref line, ") &H", ")&H", true, true, false);

        char afterCharPos = Copyright_LorriVik_g1615._g1679(line, closePos + 1);
        // A cast followed by a bare decimal gets a leading zero: "(double).5" becomes
        // "(double)0.5". The insertion is after closePos, so closePos stays valid.
        if (afterCharPos == '.')
        {
            int dotPos = _g1599.Copyright_LorriVik_g1610(line, '.', closePos);
            if (Char.IsDigit(line[dotPos + 1]) == true)
            { line = line.Insert(dotPos, "0"); }
        }

        afterCast = _g1477.Copyright_LorriVik_g1520(line, closePos);

        // An empty remainder, or one that passes the _g1603 test against " -", rejects the cast:
        // "(a) - b" is read as a subtraction.
        if (afterCast.Length == 0 || _g1599._g1603(afterCast, " -"))
        { return false; }

        if (MyCode_could_not_recognize_cast_block_beginning_because_the_previous_char_will_not_allow_a_cast == false)
        {
            string tempStr3 = _g887._g897(afterCast);
            if (tempStr3 == "Where")
            { return false; }
        }

        closeParenPos = closePos; return true;
    }

    internal static string _g1829(string methodName)
    {
        // Every "System." is removed first, so "System.Convert.ToInt32" and "Convert.ToInt32" give
        // the same result.
        methodName = methodName.Replace("System.", "");

        switch (methodName)
        {
            case "Convert.ToInt32":
            case "Int32.Parse":
            case "int.Parse":
                return _g1707.Copyright_LorriVik_g1745(PrimitiveType.Int);
            case "Convert.ToUInt32":
            case "UInt32.Parse":
            case "uint.Parse":
                return _g1707.Copyright_LorriVik_g1745(PrimitiveType.UnsignedInt);
            case "Convert.ToInt64":
            case "Int64.Parse":
            case "long.Parse":
                return _g1707.Copyright_LorriVik_g1745(PrimitiveType.Long);
            case "Convert.ToUInt64":
            case "UInt64.Parse":
            case "ulong.Parse":
                return _g1707.Copyright_LorriVik_g1745(PrimitiveType.UnsignedLong);
            case "Convert.ToInt16":
            case "Int16.Parse":
            case "short.Parse":
                return _g1707.Copyright_LorriVik_g1745(PrimitiveType.Short);
            case "Convert.ToUInt16":
            case "UInt16.Parse":
            case "ushort.Parse":
                return _g1707.Copyright_LorriVik_g1745(PrimitiveType.UnsignedShort);
            case "Convert.ToBoolean":
            case "Boolean.Parse":
            case "bool.Parse":
                return _g1707.Copyright_LorriVik_g1745(PrimitiveType.Boolean);
            case "Convert.ToString":
                return _g1707.Copyright_LorriVik_g1745(PrimitiveType.String);
            case "Convert.ToDouble":
            case "Double.Parse":
            case "double.Parse":
                return _g1707.Copyright_LorriVik_g1745(PrimitiveType.Double);
            case "Convert.ToSingle":
            case "Single.Parse":
            case "float.Parse":
                return _g1707.Copyright_LorriVik_g1745(PrimitiveType.Float);
            case "Convert.ToChar":
            case "Char.Parse":
            case "char.Parse":
                return _g1707.Copyright_LorriVik_g1745(PrimitiveType.Char);
            case "Convert.ToDateTime":
            case "DateTime.Parse":
                return _g1707.Copyright_LorriVik_g1745(PrimitiveType.Date);
            case "Convert.ToByte":
            case "Byte.Parse":
            case "byte.Parse":
                return _g1707.Copyright_LorriVik_g1745(PrimitiveType.Byte);
            case "Convert.ToSByte":
            case "SByte.Parse":
            case "sbyte.Parse":
                return _g1707.Copyright_LorriVik_g1745(PrimitiveType.SByte);
            case "Convert.ToDecimal":
            case "Decimal.Parse":
            case "decimal.Parse":
                return _g1707.Copyright_LorriVik_g1745(PrimitiveType.Decimal);
            default:
                return "";
        }
    }

    /// <summary>
    /// Finds each _g2076._g2152 token that is followed by a named call and hands the call to
    /// CSharpToJavaConverter.JavaType._g2221, which rewrites line in place. A token followed directly by '(' or '=' is
    /// skipped. converted reports only the last call handled.
    /// </summary>
    internal static void Copyright_LorriVik_g1830(ref string line, List<string> names, int index, StringBuilder builder, out bool converted)
    {
        // converted is reset here and then overwritten by each handled call, so only the last
        // call's result reaches the caller.
        converted = false;
        int foundTemplateInstanceIdx = -1;
        // Finds each token occurrence with _g1658, starting each search one past the previous hit.
        // The continue statements inside the switch go on to the next occurrence.
        while ((foundTemplateInstanceIdx = Copyright_LorriVik_g1615._g1658(line, _g2076._g2152, foundTemplateInstanceIdx + 1, false, true)) > -1)
        {
            int templateInstanceEnd = foundTemplateInstanceIdx + _g2076._g2152.Length;
            // A token at the very end of the line has nothing after it to convert.
            if (templateInstanceEnd != line.Length)
            {
                char callFuncChar = Copyright_LorriVik_g1615._g1679(line, templateInstanceEnd);
                switch (callFuncChar)
                {
                    case '(':
                    case '=':
                        continue;
                }

                // The function name is taken from the text that starts one character after the
                // token, skipping the single character that follows it.
                string explicitCallFuncName = _g887._g897(line.Substring(templateInstanceEnd + 1));
                if (explicitCallFuncName.Length != 0)
                {
                    int openParenBeforeTokenPos = _g1599.Copyright_LorriVik_g1610(line, '(', foundTemplateInstanceIdx);
                    if (openParenBeforeTokenPos != -1)
                    {
                        int endFnc = _g1599.Copyright_LorriVik_g1605(line, explicitCallFuncName, templateInstanceEnd + 1);

                        char charAfterFnc = Copyright_LorriVik_g1615._g1679(line, endFnc + explicitCallFuncName.Length);
                        string templateParams;
                        int openParenAfterTokenPos;
                        if (charAfterFnc == '<')
                        {
                            // With generic arguments, templateParams keeps the whole "<...>" text,
                            // brackets included. The closing '>' must be followed directly by '(';
                            // otherwise the occurrence is skipped.
                            int templateStart = _g1599.Copyright_LorriVik_g1610(line, '<', endFnc + explicitCallFuncName.Length);
                            int templateEnd = _g144._g163(line, templateStart);

                            if (Copyright_LorriVik_g1615._g1679(line, templateEnd + 1) != '(')
                            { continue; }

                            openParenAfterTokenPos = _g1599.Copyright_LorriVik_g1610(line, '(', templateEnd + 1);
                            templateParams = line.Substring(templateStart, (1 + templateEnd) - templateStart);
                        }
                        else if (charAfterFnc == '(')
                        {
                            openParenAfterTokenPos = openParenBeforeTokenPos;
                            templateParams = "";
                        }
                        else
                        { continue; }

                        int closeParenBeforePos;
                        int closeParenAfterPos;
                        // _g1477._g1514 can adjust the line and the positions through its ref and
                        // out arguments. The call is converted only when it returns true.
                        if (_g1477._g1514(ref line, ref foundTemplateInstanceIdx, ref openParenAfterTokenPos, out closeParenBeforePos, out closeParenAfterPos))
                        {
                            CSharpToJavaConverter.JavaType funcCall = new CSharpToJavaConverter.JavaType(explicitCallFuncName, "", templateParams, "", false, -1, -1, false);
                            int possibleParamParenBeforePos = closeParenAfterPos + 1;
                            string possibleExplicitCallFuncName = _g887._g897(line.Substring(possibleParamParenBeforePos + 1));
                            int endPossibleExplicitFnc = (possibleParamParenBeforePos + 1) + possibleExplicitCallFuncName.Length;
                            // Tells the converter whether the name after the closing parenthesis
                            // is itself called, that is, directly followed by '('.
                            bool followedByParenthesis = (endPossibleExplicitFnc < line.Length && Copyright_LorriVik_g1615._g1679(line, endPossibleExplicitFnc) == '(');
                            funcCall._g2221(ref line, "", followedByParenthesis, ref closeParenBeforePos, ref possibleParamParenBeforePos, "", false, names, ref index, builder, out converted);
                        }
                    }
                }
            }
        }
    }



    /// <summary>
    /// Calls to these empty methods are left out of the compiled callers unless the DEBUG symbol is
    /// defined.
    /// </summary>
    [Conditional("DEBUG")]
    internal static void _g1839()
    { }
    [Conditional("DEBUG")]
    internal static void Copyright_LorriVik_g1840(bool condition)
    { }

    /// <summary>
    /// Finds a class name and splits it into three parts. templateIndex &gt; -1 takes priority and
    /// reads templateText, or failing that typeText. Otherwise contextText is looked up at
    /// contextIndex. The ref parts are changed only on success, and false leaves them as they were.
    /// </summary>
    internal static bool _g1841(bool useAlternateLookup, string templateText, string typeText, int templateIndex, string contextText, int contextIndex, ref string firstPart, ref string secondPart, ref string thirdPart)
    {
        string classNameStr;
        if (templateIndex > -1)
        {
            if (templateText.Length > 0)
            { classNameStr = _g1477._g1494(templateText, templateIndex); }
            else if (typeText.Length > 0)
            {
                string foundFirst, foundSecond, foundThird;
                // When _g1707._g131 succeeds, it supplies all three parts directly and no further
                // splitting is done.
                if (_g1707._g131(typeText, true, out foundFirst, out foundSecond, out foundThird) == true)
                {
                    firstPart = foundFirst;
                    secondPart = foundSecond;
                    thirdPart = foundThird;
                    return true;
                }
                else
                { classNameStr = ""; }
            }
            else
            { classNameStr = ""; }
        }
        else if (contextIndex > -1 && contextText.Length > 0)
        {
            // useAlternateLookup chooses which of the two _g2332 lookups reads the class name from
            // the context.
            if (useAlternateLookup == true)
            { classNameStr = _g2332._g1447(contextText, contextIndex); }
            else
            { classNameStr = _g2332.Copyright_LorriVik_g1445(contextText, contextIndex); }
        }
        else
        { classNameStr = ""; }

        if (classNameStr.Length > 0)
        {
            string prefix;
            // A name containing '(' is split by _g1486, and any other name by the _g1485 helper.
            if (_g1599.Copyright_LorriVik_g1610(classNameStr, '(') > -1)
            { _g1477._g1486(classNameStr, out firstPart, out secondPart, out prefix); }
            else
            { _g1477.Copyright_LorriVik_g1485(classNameStr, out firstPart, out secondPart, out prefix); }
            // The prefix is put in front of whatever thirdPart already held, so the caller's
            // earlier value is kept after it.
            thirdPart = prefix + thirdPart;
            return true;
        }
        return false;
    }
    /// <summary>
    /// Index of the first type whose short Name (namespace not included) equals className exactly,
    /// or -1. A null or empty array gives -1.
    /// </summary>
    internal static int _g1843(Type[] types, string className)
    {
        if (types != null && types.Length > 0)
        {
            for (int j = 0; j < types.Length; j++)
            {
                if (types[j].Name == className) //exact class found
                { return j; }
            }
        }
        return -1;
    }
    /// <summary>
    /// Finds where paramName sits in a generic parameter list. Example: "&lt;K, V&gt;" with "V"
    /// gives 1. A string not both starting with '&lt;' and ending with '&gt;', an empty string, or
    /// a missing name gives -1.
    /// </summary>
    internal static int _g1844(string templateStr, string paramName)
    {
        if (templateStr.Length > 0)
        {
            string tempTemplateStr;
            if (templateStr[0] == '<' && templateStr[templateStr.Length - 1] == '>')
            { tempTemplateStr = templateStr.Substring(1, templateStr.Length - 2).Trim(); }
            else
            { return -1; }

            // Parameters are split with _g1653 on ',' and trimmed before the comparison.
            string[] results = Copyright_LorriVik_g1615._g1653(tempTemplateStr, ',');
            for (int i = 0; i < results.Length; i++)
            {
                if (paramName == results[i].Trim())
                { return i; }
            }
        }
        return -1;
    }

    /// <summary>
    /// Fixed placeholder text, returned on each read.
    /// </summary>
    internal static string _g1847
    { get { return "<class name>"; } }

    /// <summary>
    /// Null and empty lists count as equal to each other. Two non-null lists are equal when they
    /// have the same count and the elements match pairwise by Equals, in order; for example [1,2]
    /// and [2,1] are not equal.
    /// </summary>
    internal static bool TwoListsAreBothEmptyOrHaveIdenticalContents<T>(List<T> list1, List<T> list2)
    {
        if (list1 == null && list2 == null)
        { return true; }

        if (list1 == null && list2.Count == 0)
        { return true; }

        if (list2 == null && list1.Count == 0)
        { return true; }

        if (list1 == null || list2 == null)
        { return false; }

        if (list1.Count == list2.Count)
        {
            for (int i = 0; i < list1.Count; i++)
            {
                if (list1[i].Equals(list2[i]) == false)
                { return false; }
            }
            return true;
        }
        return false;
    }

    /// <summary>
    /// Returns the index just past "The latest build is ", searched only after the heading that
    /// names productName, or -1 when the phrase is not found.
    /// </summary>
    internal static int Copyright_LorriVik_g1845(string pageText, string productName)
    {
        string tempStr = "The current version of <b>" + productName + "</b>";
        int startPos = _g1599.Copyright_LorriVik_g1605(pageText, tempStr);
        int curPos = _g1599.Copyright_LorriVik_g1605(pageText, "The latest build is ", startPos);

        if (curPos > -1)
        { return (curPos + "The latest build is ".Length); }
        else
        { return -1; }
    }

    /// <summary>
    /// Removes or replaces each separatorChar that sits between the digits of a numeric literal.
    /// Example with '\'' and '\0': "x = 1'000" becomes "x = 1000". Separators in identifiers or
    /// character literals are left alone. A '\0' replacementChar means removal.
    /// </summary>
    internal static void _g1846(ref string line, char separatorChar, char replacementChar)
    {
        int i = -1;
        while ((i = Copyright_LorriVik_g1615.Copyright_LorriVik_g1655(line, separatorChar, i + 1)) > -1)
        {
            // Only separators at index 2 or later are examined, and the backward scan stops before
            // index 0, so the first character of the line is never looked at.
            if (i > 1) //there needs to be an integer char in front of this one
            {
                // A separator in the last position ends the whole method, and any separators
                // before it that were not yet handled stay as they are.
                if (i == (line.Length - 1))
                {
                    return;
                }
                bool needsConversion = true;
                bool gotHexLetter = false;
                bool candidateIsHex = false;
                int j;
                // Walks back over the number before the separator. A backslash shows that a '\''
                // separator is a character literal. A letter outside the _g1207._g1232 set stops
                // the walk: it is accepted as a hex number only after a "0x" prefix that starts
                // the line or follows a character that cannot be part of a name. A "0b" prefix
                // also stops it.
                for (j = i - 1; j > 0; j--)
                {
                    char startCh = line[j];
                    if (startCh == replacementChar)
                    { continue; }
                    else if (separatorChar == '\'' && startCh == '\\')
                    {
                        needsConversion = false; break;
                    }
                    else if (!Char.IsDigit(startCh))
                    {
                        if (j == i - 1)
                        {
                            if (_g1599.Copyright_LorriVik_g1610(_g1207._g1232, startCh) == -1)
                            { needsConversion = false; break; }
                        }

                        if (_g887.Copyright_LorriVik_g890(startCh) == false)
                        { break; }

                        if (_g1599.Copyright_LorriVik_g1610(_g1207._g1232, startCh) == -1)
                        {
                            if ((startCh == 'X' || startCh == 'x') && j > 0 && line[j - 1] == '0')
                            {
                                if (j - 1 == 0)
                                { candidateIsHex = true; }
                                else
                                {
                                    char prevVarCh = line[j - 2];
                                    if (_g887.Copyright_LorriVik_g890(prevVarCh) == false && prevVarCh != '_' && !Char.IsDigit(prevVarCh))
                                    { candidateIsHex = true; }
                                }
                            }
                            if (candidateIsHex == false)
                            { needsConversion = false; }
                            break;
                        }

                        bool candIsBin = false;
                        if ((startCh == 'B' || startCh == 'b') && j > 0 && line[j - 1] == '0')
                        {
                            if (j - 1 == 0)
                            { candIsBin = true; }
                            else
                            {
                                char prevVarCh = line[j - 2];
                                if (_g887.Copyright_LorriVik_g890(prevVarCh) == false && prevVarCh != '_' && !Char.IsDigit(prevVarCh))
                                { candIsBin = true; }
                            }
                        }
                        if (candIsBin == true)
                        { break; }
                        gotHexLetter = true;
                    }
                }
                // Letters from the set before the separator, without a hex prefix, mean an
                // identifier such as abc'1, not a number.
                if (gotHexLetter == true && candidateIsHex == false)
                { needsConversion = false; }

                bool endOfNumIsPointless = needsConversion;
                if (needsConversion == true)
                {
                    // Walks forward. A type suffix (f, d, l, u, or hex letters for hex numbers)
                    // ends the number normally. Any other letter, or a non-digit right after the
                    // separator, means the separator is not inside a literal.
                    for (int k = i + 1; k < line.Length; k++)
                    {
                        char currCh = line[k];
                        if (currCh == separatorChar)
                        { continue; }
                        else if (_g887.Copyright_LorriVik_g890(currCh) == true)
                        {
                            if ((candidateIsHex == false && (currCh == 'f' || currCh == 'F' || currCh == 'd' || currCh == 'D')) ||
                                currCh == 'l' || currCh == 'L' || currCh == 'u' || currCh == 'U')
                            { break; }

                            if (candidateIsHex == true && _g1599.Copyright_LorriVik_g1610(_g1207._g1232, currCh) > -1)
                            { continue; }

                            endOfNumIsPointless = false;
                            break;
                        }
                        else if (Char.IsDigit(currCh) == false)
                        {
                            if (k != (i + 1))
                            { break; }
                            else
                            {
                                endOfNumIsPointless = false;
                                break;
                            }
                        }
                    }
                    if (endOfNumIsPointless == true)
                    {
                        if (replacementChar == '\0')
                        {
                            // Removing a character shifts the rest of the line left, so i moves
                            // back one and the next search starts at the character that took the
                            // separator's place.
                            line = line.Remove(i, 1);
                            i--;
                        }
                        else
                        { Copyright_LorriVik_g1615._g1644(ref line, i, 1, replacementChar.ToString()); }
                    }
                }

                // When the separator was not handled, i moves past the rest of the current word or
                // number (letters, digits, '.', '_'), so the same literal is not examined again.
                if (needsConversion == false || endOfNumIsPointless == false)
                {
                    do
                    { i++; } while (!(i == line.Length || (!_g887.Copyright_LorriVik_g890(line[i]) && !Char.IsDigit(line[i]) && line[i] != '.' && line[i] != '_')));
                }
            }
        }
    }
}
