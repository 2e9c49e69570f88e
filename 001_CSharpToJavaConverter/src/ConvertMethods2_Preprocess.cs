/*
 * Rewrites C# source lines before the main conversion. It turns block comments into single-line
 * comments or preserve-marked lines, reduces a line ending in a braced body to a declaration
 * ending in a semicolon, reports await, and expands the null-coalescing operator into a
 * conditional. The methods change either one line passed by ref or the shared line list, and they
 * can grow that list by inserting lines. ConvertMultilineComments walks the list and hands each
 * line to ConvertMultilineComment, carrying the open-comment and doc-comment flags from one line
 * to the next. The static multilineIndentation is also shared across those calls.
 */
using System.Collections.Generic;
using System.Text;

internal static class ConvertMethods2_Preprocess
{
    /// <summary>
    /// Handles only lines that end in "}" with a matching "{". The last word before the brace is
    /// kept out of the rewrite if it contains a dot or equals a converted type name from any using
    /// namespace. Otherwise the brace and body are dropped and ";" is appended, so "class A {}"
    /// becomes "class A;". The scope is then set to FileLevelDeclaration.
    /// </summary>
    internal static void ConvertImplicitTypeDeclarations(ref string line, ref FileLevelScope currentFileLevelScope, List<string> usings)
    {
        if (StringHelper.EndsWith(line, '}'))
        {
            int openBraceIndex = ConversionMethods.GetMatchingOpenBracketIndex(line, line.Length - 1, BracketType.Curly);
            if (openBraceIndex > -1)
            {
                string afterClassKeyword = WordHelper.GetLastWord(line.Substring(0, openBraceIndex).TrimEnd(new char[0]));
                if (StringHelper.IndexOf(afterClassKeyword, '.') > -1)
                    return;
                if (usings != null && usings.Count > 0)
                {
                    System.Collections.Generic.List<TypeNameConversion> conversions;
                    foreach (string ns in usings)
                    {
                        conversions = TypeNameConversionTable.GetConversions(ns);
                        if (conversions != null)
                        {
                            foreach (TypeNameConversion conversion in conversions)
                            {
                                if (conversion.ConvertedName == afterClassKeyword)
                                    return;
                            }
                        }
                    }
                }
                // Everything from the open brace on, body included, is discarded.
                line = line.Substring(0, openBraceIndex).TrimEnd(new char[0]) + ";";
                currentFileLevelScope = FileLevelScope.FileLevelDeclaration;
            }
        }
    }

    /// <summary>
    /// Runs only when the scope is None. The search restarts one past each hit so the loop always
    /// advances. It reports at most one error per line, stopping at the first match that
    /// SyntaxHelper confirms is the await keyword.
    /// </summary>
    internal static void ReportAwaitKeyword(ref string line, FileLevelScope currentFileLevelScope)
    {
        if (currentFileLevelScope != FileLevelScope.None)
            return;
        int index = -1;
        while ((index = LineHelper.IndexOfKeyword(line, "await", index + 1, false, true)) > -1)
        {
            if (SyntaxHelper.IsAwaitKeyword(line, index))
            {
                ErrorReporter.ReportError(ConversionError.NoEquivalentToAwait);
                return;
            }
        }
    }

    /// <summary>
    /// Brace counts for type declarations are computed once over the whole list before the scan.
    /// braceLevel is used as the line index; starting at -1 with a pre-increment, the first pass
    /// reads index 0. Count is read again on every pass because converting a comment can insert
    /// lines.
    /// </summary>
    internal static void ConvertMultilineComments(System.Collections.Generic.List<string> lineArray)
    {
        MethodsAndProperties.GetTypeDeclarationBraceCounts(lineArray);

        bool xmlComment = false;
        bool multilineComment = false;
        int braceLevel = - 1;
        while (braceLevel < lineArray.Count - 1)
        {
            ErrorReporter.SetErrorInformation();
            braceLevel++;
            int lineNumber = braceLevel;
            string csharpLine = lineArray[braceLevel].TrimEnd(new char[] {'\r'});
            string line = csharpLine;
            if (!multilineComment)
            {
                // Outside a comment, lines that are already "//" comments are skipped unchanged.
                // Inside a block comment they still get the preserve marker.
                if (StringHelper.StartsWith(csharpLine.TrimStart(new char[0]), "//"))
                    continue;
                // An empty block comment alone on a line is replaced with "ignore".
                if (csharpLine.Trim() == "/**/")
                {
                    lineArray[braceLevel] = "ignore";
                    continue;
                }
            }
            ConvertMultilineComment(ref line, lineArray, ref lineNumber, ref multilineComment, ref xmlComment, out bool ignore);

            // The converted text is written at the index of the processed line, before the step
            // from GetBraceLevelValues is applied.
            lineArray[braceLevel] = line;
            ErrorReporter.GetBraceLevelValues(lineArray, braceLevel, out int braceCount);
            // The index moves past the extra lines that GetBraceLevelValues reports, so those
            // lines are not converted here.
            braceLevel += braceCount;
        }
    }

    private static string multilineIndentation = "";
    private static void ConvertMultilineComment(ref string line, List<string> lineArray, ref int lineNumber, ref bool multilineComment, ref bool xmlComment, out bool ignore)
    {
        ignore = false;
        if (multilineComment)
        {
            int endIndex = StringHelper.IndexOf(line, "*/");
            if (endIndex > -1)
            {
                // If the line starts with the opening line's indentation, the marker goes right
                // after it. For example, with four spaces recorded, "      * x" becomes four
                // spaces, the marker, then "  * x".
                if (StringHelper.StartsWith(line, multilineIndentation))
                    line = multilineIndentation + "//Tangible multiline preserve" + line.Substring(multilineIndentation.Length);
                else
                    line = LineHelper.GetIndentation(line) + "//Tangible multiline preserve" + line.TrimStart(new char[0]);
                ignore = true;
                multilineComment = false;
                xmlComment = false;
                return;
            }
            else if (StringHelper.StartsWith(line, multilineIndentation))
                line = multilineIndentation + "//Tangible multiline preserve" + line.Substring(multilineIndentation.Length);
            else
                line = LineHelper.GetIndentation(line) + "//Tangible multiline preserve" + line.TrimStart(new char[0]);
            ignore = true;
            return;
        }
        if (LineHelper.IndexOfCode(line, "/*", 0, false, true) > -1)
        {
            multilineIndentation = "";
            int beginMultilineIndex = -1;
            // Each further search starts one past the previous opener, which the marker shifts
            // below keep ahead of the text already handled.
            while ((beginMultilineIndex = LineHelper.IndexOfCode(line, "/*", beginMultilineIndex + 1, false, true)) > -1)
            {
                bool comment;
                if (StringHelper.StartsWith(line.TrimStart(new char[0]), "/*"))
                    comment = true;
                else if (line[beginMultilineIndex - 1] == '/')
                    return;
                else
                    comment = false;
                if (StringHelper.StartsWith(line.Substring(beginMultilineIndex), "/**"))
                    xmlComment = true;
                int endMultilineIndex = StringHelper.IndexOf(line, "*/", beginMultilineIndex + 2);
                if (endMultilineIndex > -1 && endMultilineIndex + 2 < line.Length)
                {
                    if (StringHelper.StartsWith(line.Substring(endMultilineIndex + 2), "/*"))
                        endMultilineIndex = StringHelper.IndexOf(line, "*/", endMultilineIndex + 2);
                    else if (StringHelper.StartsWith(line.Substring(endMultilineIndex + 1), "//Tangible continue code after comment"))
                        endMultilineIndex = StringHelper.IndexOf(line, "*/", endMultilineIndex + "//Tangible continue code after comment".Length);
                }
                if (endMultilineIndex == -1)
                {
                    multilineComment = true;
                    if (comment)
                    {
                        multilineIndentation = LineHelper.GetIndentation(line);
                        line = LineHelper.GetIndentation(line) + "//Tangible multiline preserve" + line.TrimStart(new char[0]);
                        beginMultilineIndex += "//Tangible multiline preserve".Length;
                        ignore = true;
                    }
                    else if (LineHelper.GetPreviousNonSpaceChar(line, beginMultilineIndex - 1) == '{')
                    {
                        int openBraceIndex = line.LastIndexOf('{', beginMultilineIndex - 1);
                        string afterMultiline = line.Substring(beginMultilineIndex);
                        lineNumber++;
                        lineArray.Insert(lineNumber, LineHelper.GetIndentation(line) + "{");
                        lineNumber++;
                        lineArray.Insert(lineNumber, LineHelper.GetIndentation(line) + afterMultiline);
                        line = line.Substring(0, openBraceIndex).TrimEnd(new char[0]);
                        multilineComment = false;
                        xmlComment = false;
                        return;
                    }
                    else
                    {
                        line = line.Insert(beginMultilineIndex, "//Tangible multiline preserve");
                        beginMultilineIndex += "//Tangible multiline preserve".Length;
                    }
                }
                else if (line.Length > (endMultilineIndex + 2) && line.Substring(endMultilineIndex + 2).Trim().Length > 0)
                {
                    if (comment)
                        line = LineHelper.GetIndentation(line) + line.Substring(endMultilineIndex + 2).Trim();
                    else
                    {
                        line = line.Substring(0, beginMultilineIndex) + line.Substring(endMultilineIndex + 2);
                        LineHelper.NormalizeSpacing(ref line);
                    }
                    xmlComment = false;
                }
                else
                {
                    if (comment)
                    {
                        line = LineHelper.GetIndentation(line) + "//Tangible multiline preserve" + line.TrimStart(new char[0]);
                        beginMultilineIndex += "//Tangible multiline preserve".Length;
                        ignore = true;
                    }
                    else
                    {
                        LineHelper.RemoveCharactersFromString(ref line, endMultilineIndex, 2, "");
                        if (xmlComment && ConversionSettings.TargetLanguage == TargetLanguage.VisualBasic)
                            LineHelper.RemoveCharactersFromString(ref line, beginMultilineIndex, 3, "//''");
                        else
                        {
                            LineHelper.RemoveCharactersFromString(ref line, beginMultilineIndex, 2, "//");
                            if (StringHelper.EndsWith(line, "//Tangible continue code after comment"))
                                line = line.Substring(0, line.Length - "//Tangible continue code after comment".Length);
                        }
                    }
                    xmlComment = false;
                }
            }
        }
    }

    /// <summary>
    /// Rewrites each "a ?? b" into "(a != null) ? a : b". For Visual Basic with a simple right side
    /// it writes "If(a, b)" instead. When the left side ends with ")" and a builder is given, a
    /// typed temporary declared from the left side is used in the conditional, so the left
    /// expression appears once, in the declaration.
    /// </summary>
    internal static void ConvertNullCoalescingOperator(ref string line, StringBuilder builder, List<string> lineArray, int lineNumber)
    {
        // Starting at -2 makes the first search begin at 0. Each later search begins two past the
        // previous "??".
        int index = -2;
        while ((index = LineHelper.IndexOfCode(line, "??", index + 2, true, true)) > -1)
        {
            string left = MethodCallHelper.GetLeftExpressionBeginningAt(line, index).Trim();
            string right = MethodCallHelper.GetRightExpressionForPlusBeginningAt(line, index + 1).Trim();
            // An empty right side cannot be converted, so an error is reported and processing of
            // the line stops.
            if (right.Length > 0)
            {
                // The space after the operator is inserted first so that index still points at
                // "??" for the space before it. "a??b" becomes "a ?? b", which matches the text
                // that ReplaceExpression looks for.
                if (line[index + 2] != ' ')
                    line = line.Insert(index + 2, " ");
                if (line[index - 1] != ' ')
                    line = line.Insert(index, " ");
                string leftWrappedIfNeeded;
                if (MethodCallHelper.NeedsParentheses(left))
                    leftWrappedIfNeeded = "(" + left + ")";
                else
                    leftWrappedIfNeeded = left;
                if (ConversionSettings.TargetLanguage == TargetLanguage.VisualBasic && (!StringHelper.Contains(right, '(') || !MethodCallHelper.IsVariableOrMethodCall2(right)))
                {
                    LineHelper.ReplaceExpression(ref line, left + " ?? " + right, $"If({left}, {right})", true, false, true);
                }
                else
                {
                    string tempVariable = "";
                    if (StringHelper.EndsWith(left, ')') && builder != null)
                    {
                        bool isIf = MethodsAndProperties.IsIfStatement(line);
                        bool isElseIf = !isIf && MethodsAndProperties.IsElseIfStatement(line);
                        bool isWhile = !isIf && !isElseIf && MethodsAndProperties.IsWhileStatement(line);
                        bool isConditional = isIf || isElseIf || isWhile || SyntaxHelper.IsConditionalStatement(line);
                        // A temporary is used for if, else-if and while statements and for lines
                        // that are not conditional. Other conditional statements get the plain
                        // form.
                        if (isIf || isElseIf || isWhile || !isConditional)
                        {
                            string leftDataType = TypeNameConversionTable.GetDataType(left);
                            // A temporary is created only when the table gives a data type for the
                            // left expression; otherwise the plain conditional is used.
                            if (leftDataType.Length > 0)
                            {
                                string initialLine = LineHelper.GetIndentation(line);
                                tempVariable = ConversionConstants.TempVariableName;
                                // An else-if declaration gets one extra indent, to match the line
                                // that is turned into an indented "if" below.
                                string declaration = $"{initialLine}{(isElseIf ? ConversionConstants.Indent : "")}{leftDataType} {tempVariable} = {left};";
                                if (lineArray != null)
                                {
                                    // In a while loop the temporary must be set again at the end
                                    // of each pass; when the body has no closing brace of its own, a
                                    // new brace pair is added around the body and the assignment.
                                    if (isWhile)
                                    {
                                        int loopEndIndex = MethodsAndProperties.GetLoopEndIndex(lineArray, lineNumber, out bool hasClosingBrace);
                                        if (loopEndIndex > -1)
                                        {
                                            string assignment = LineHelper.Tab + ConversionConstants.Indent + tempVariable + " = " + left + ";";
                                            if (!hasClosingBrace)
                                            {
                                                // Inserting "{" at loopEndIndex moves the body
                                                // statement to loopEndIndex+1, so the assignment
                                                // lands at +2 and "}" at +3, wrapping both in one
                                                // block.
                                                lineArray.Insert(loopEndIndex, LineHelper.Tab + "{");
                                                lineArray.Insert(loopEndIndex + 2, assignment);
                                                lineArray.Insert(loopEndIndex + 3, LineHelper.Tab + "}");
                                            }
                                            else
                                                lineArray.Insert(loopEndIndex, assignment);
                                        }
                                    }
                                    else if (isElseIf)
                                    {
                                        // "else if" becomes "if" and the line is indented one
                                        // step, matching the extra indent of the temporary's
                                        // declaration.
                                        MethodsAndProperties.InitializeNullCoalescingVariableLine(builder, lineArray, lineNumber, initialLine);
                                        LineHelper.ReplaceKeyword(ref line, Keywords.ElseIf, Keywords.If, false, false, true);
                                        line = $"{ConversionConstants.Indent}{line}";
                                    }
                                }
                                // The declaration is appended to the builder after a newline; what
                                // the builder holds before this is not changed.
                                builder.Append(LineHelper.NewLine + declaration);
                            }
                        }
                    }
                    if (tempVariable.Length > 0)
                        LineHelper.ReplaceExpression(ref line, left + " ?? " + right, $"({tempVariable} != null) ? {tempVariable} : {right}", false, false, true);
                    else
                        LineHelper.ReplaceExpression(ref line, left + " ?? " + right, $"({leftWrappedIfNeeded} != null) ? {left} : {right}", false, false, true);
                }
                // ErrorReporter tracks the line as rewritten so far, after each replacement.
                ErrorReporter.CurrentLine = line;
            }
            else
            {
                ErrorReporter.ReportError(ConversionError.CoalesceOperator);
                return;
            }
        }
    }
}
