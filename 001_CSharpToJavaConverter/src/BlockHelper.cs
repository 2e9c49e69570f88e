using System.Collections.Generic;

/// <summary>
/// The name the main pass uses for the block helpers of _g336; each member calls the existing one.
/// ConvertExpressionBodiedMember, ConvertExpressionBodiedAccessor, AddMissingBraces and IsWhile have
/// no counterpart there and are written here.
/// </summary>
internal static class BlockHelper
{
    internal static bool HasBody(string line, List<string> lines, int lineIndex) { return _g336._g347(line, lines, lineIndex); }
    internal static void CommentOutBlock(ref string line, List<string> lines, int lineIndex) { _g336._g342(ref line, lines, lineIndex); }
    internal static bool IsIf(string line) { return _g336._g382(line); }
    internal static bool IsElseIf(string line) { return _g336._g383(line); }
    internal static bool IsFor(string line) { return _g336._g386(line); }
    internal static int FindClosingBrace(List<string> lines, int startLine) { return _g336.Copyright_LorriVik_g350(lines, startLine); }
    internal static bool FindLine(List<string> lines, string target, int startLine, bool exact, bool startsWith, out int foundLine, string excluded, bool ignoreBlockEnd) { return _g336._g353(lines, target, startLine, exact, startsWith, out foundLine, excluded, ignoreBlockEnd); }
    internal static void FormatLine(ref string line, out string trailing, out bool preserved, out bool continues) { _g336.Copyright_LorriVik_g395(ref line, out trailing, out preserved, out continues); }
    internal static bool IsDuplicateComment(List<string> lines, string comment, int lineIndex) { return _g336._g387(lines, comment, lineIndex); }

    /// <summary>
    /// An expression-bodied member ("int Count => values.Count;", "int Twice(int x) => x * 2;") gets
    /// the block of its long form on the lines after it, so that its header converts as that form
    /// does: a property or indexer gets a get accessor returning the expression, a method a body
    /// returning it, or running it for a void method, a constructor or a throw. A field whose
    /// initializer is a lambda ('=' before "=>") is left as it is.
    /// </summary>
    internal static void ConvertExpressionBodiedMember(ref string line, List<string> lines, int lineIndex)
    {
        int arrowIndex = ConvertCSharpAndJavaCommon.IndexOfCode(line, "=>", 0, false, true, false);
        string header = arrowIndex > 0 ? line.Substring(0, arrowIndex).TrimEnd() : "";
        int parenIndex = header.IndexOf('(');
        int equalsIndex = header.IndexOf('=');
        if (header.Trim().Length == 0 || !line.TrimEnd().EndsWith(";") || (equalsIndex > -1 && (parenIndex == -1 || equalsIndex < parenIndex)))
        {
            return;
        }
        string expression = line.Substring(arrowIndex + 2).Trim().TrimEnd(';').TrimEnd();
        // The line in the list keeps the indentation that the main pass takes off a snippet's lines.
        string indent = ConvertCSharpAndJavaCommon.LeadingWhitespace(lines[lineIndex]);
        string innerIndent = indent + ConversionHelper.Indent;
        bool isMethod = header.EndsWith(")");
        bool runsOnly = ConvertCSharpAndJavaCommon.StartsWithWord(expression, JavaKeyword.Throw, false, true) || (isMethod && (ConvertCSharpAndJavaCommon.IndexOfWord(header.Substring(0, parenIndex), JavaKeyword.Void, 0, false, true, false) > -1 || LineClassifier.GetMemberName(header) == CodeContext.CurrentTypeName()));
        string statement = (runsOnly ? "" : JavaKeyword.Return + " ") + expression + ";";
        if (isMethod)
        {
            lines.InsertRange(lineIndex + 1, new[] { indent + "{", innerIndent + statement, indent + "}" });
        }
        else
        {
            lines.InsertRange(lineIndex + 1, new[] { indent + "{", innerIndent + JavaKeyword.Get, innerIndent + "{", innerIndent + ConversionHelper.Indent + statement, innerIndent + "}", indent + "}" });
        }
        lines[lineIndex] = line = header;
    }

    /// <summary>
    /// An accessor with an expression body ("get => name;", "private set => name = value;") gets
    /// the block of its long form on the lines after it, so that it converts as that form does:
    /// the getter returns the expression, the setter (or a throw) runs it.
    /// </summary>
    internal static bool ConvertExpressionBodiedAccessor(ref string line, List<string> lines, int lineIndex)
    {
        int arrowIndex = ConvertCSharpAndJavaCommon.IndexOfCode(line, "=>", 0, false, true, false);
        string header = arrowIndex > 0 ? line.Substring(0, arrowIndex).TrimEnd() : "";
        string accessor = header.Substring(header.LastIndexOf(' ') + 1).Trim();
        if (accessor != JavaKeyword.Get && accessor != JavaKeyword.Set)
        {
            return false;
        }
        string expression = line.Substring(arrowIndex + 2).Trim().TrimEnd(';').TrimEnd();
        bool runsOnly = accessor == JavaKeyword.Set || ConvertCSharpAndJavaCommon.StartsWithWord(expression, JavaKeyword.Throw, false, true);
        string indent = ConvertCSharpAndJavaCommon.LeadingWhitespace(line);
        lines.InsertRange(lineIndex + 1, new[] { indent + "{", indent + ConversionHelper.Indent + (runsOnly ? "" : JavaKeyword.Return + " ") + expression + ";", indent + "}" });
        lines[lineIndex] = line = header;
        return true;
    }

    /// <summary>
    /// A while header is a loop unless it ends a do-while: "} while (...);", or "while (...);"
    /// right after the do block's body while the do block is still open.
    /// </summary>
    internal static bool IsWhile(string line, Stack<BlockInfo> blocks, out bool isWhileLoop, out bool isDoWhileEnd)
    {
        isDoWhileEnd = _g336.Copyright_LorriVik_g385(line) || (_g336._g384(line) && line.TrimEnd().EndsWith(";") && blocks.Count > 0 && blocks.Peek().Type == BlockType.DoWhileBlock);
        isWhileLoop = !isDoWhileEnd && _g336._g384(line);
        return isWhileLoop || isDoWhileEnd;
    }

    /// <summary>
    /// Puts braces around the single statement that follows the block header at lineIndex, so that
    /// every block the main pass opens is closed by a brace line. A nested header without braces is
    /// braced first, and an if statement keeps its else branches inside the new braces.
    /// </summary>
    internal static void AddMissingBraces(List<string> lines, int lineIndex)
    {
        int bodyIndex = _g1477._g1509(lines, lineIndex + 1);
        if (bodyIndex == -1 || lines[bodyIndex].TrimStart().StartsWith("{"))
        {
            return;
        }
        string body = lines[bodyIndex].Trim();
        int endIndex = bodyIndex;
        if (IsIf(body))
        {
            AddMissingBraces(lines, bodyIndex);
            endIndex = _g336._g358(lines, bodyIndex);
        }
        else if (IsFor(body) || body.StartsWith("foreach (") || body.StartsWith("foreach(") || (_g336._g384(body) && !body.EndsWith(";")) || body.StartsWith("lock (") || body.StartsWith("lock(") || body.StartsWith("using (") || body.StartsWith("using(") || body == "do")
        {
            AddMissingBraces(lines, bodyIndex);
            endIndex = FindClosingBrace(lines, bodyIndex + 1);
            if (body == "do" && endIndex > -1 && endIndex + 1 < lines.Count && _g336._g384(lines[endIndex + 1]))
            {
                endIndex++;
            }
        }
        if (endIndex == -1)
        {
            return;
        }
        string indent = ConvertCSharpAndJavaCommon.LeadingWhitespace(lines[lineIndex]);
        // The brace added for a do body closes on its while line: "} while (...);".
        int whileIndex = _g1477._g1509(lines, endIndex + 1);
        if (lines[lineIndex].Trim() == "do" && whileIndex > -1 && _g336._g384(lines[whileIndex]))
        {
            lines[whileIndex] = indent + "} " + lines[whileIndex].Trim();
        }
        else
        {
            lines.Insert(endIndex + 1, indent + "}");
        }
        lines.Insert(bodyIndex, indent + "{");
    }
}
