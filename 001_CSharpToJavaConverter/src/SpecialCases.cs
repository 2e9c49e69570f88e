/*
 * Rewrites C# source lines for constructs that need special handling: a trailing brace block,
 * `await`, block comments and the `??` operator. PreserveMultilineComments walks a whole list of
 * lines and passes each one to ProcessCommentLine, with three ref flags carrying comment state
 * from one line to the next. The other public methods rewrite a single line passed by ref, or only
 * report a ConversionIssue. The `_multilineIndent` field is set when a block comment opens and
 * read on later calls for its continuation lines. Most branches check the `ElvaLin_g1650._g1654 ==
 * _g1651.Commented` mode, which decides whether comments become `//` lines or keep their text
 * behind MultilinePreserveMarker.
 */
using System;
using System.Collections.Generic;
using System.Text;

internal static class SpecialCases
{
    private const string MultilinePreserveMarker = "//Dorbevo multiline preserve";
    private const string ContinueCodeMarker = "//Dorbevo continue code after comment";

    private static string _multilineIndent = "";

    /// <summary>
    /// Runs only when `_g1368._g1371(line, '}')` holds and ElvaLin_g125._g131 finds a block start
    /// when scanning back from the last character. The line is then cut at that start and turned
    /// into a field declaration. It is left unchanged if the name before the block contains '.' or
    /// equals a member name of any type in typeDeclarations.
    /// </summary>
    internal static void HandleTrailingBlock(ref string line, ref LineType lineType, System.Collections.Generic.List<string> typeDeclarations)
    {
        if (_g1368._g1371(line, '}'))
        {
            // A result of -1 means no matching start was found, and the line and lineType stay as
            // they are.
            int blockStart = ElvaLin_g125._g131(line, line.Length - 1, _g124.Curly);
            if (blockStart > -1)
            {
                string name = _g782._g788(line.Substring(0, blockStart).TrimEnd());
                if (_g1368._g1376(name, '.') > -1) //treat "private int a.b{get..." as property, not an if statement; may be special interface property
                    return;
                if (typeDeclarations != null && typeDeclarations.Count > 0)
                {
                    //treat "interface aa{int bb{get...}}" as interface, not as if statement
                    string typeName;
                    string typeArguments;
                    System.Collections.Generic.List<_g1881> members;
                    foreach (string declaration in typeDeclarations)
                    {
                        // Each declaration is split into a type name and type arguments, and its
                        // members are looked up; a null member list is skipped.
                        _g739._g753(declaration, out typeName, out typeArguments);
                        members = _g1908._g93(typeName, _g739._g749(typeArguments));
                        if (members != null)
                        {
                            foreach (_g1881 member in members)
                            {
                                if (member._g524 == name)
                                    return;
                            }
                        }
                    }
                }
                // If blockStart is the index of the opening brace, "int x { get; set; }" becomes
                // "int x;".
                line = line.Substring(0, blockStart).TrimEnd() + ";";
                lineType = LineType.FieldDeclaration;
            }
        }
    }

    //Exception: await keyword has no equivalent
    internal static void CheckAwait(ref string line, LineType lineType)
    {
        // Only lines classified as LineType.Other are checked.
        if (lineType != LineType.Other)
            return;
        int awaitIndex = -1;
        // Starting from -1 makes the first search begin at index 0; each later search starts one
        // past the previous hit.
        while ((awaitIndex = _g1378._g1414(line, "await", awaitIndex + 1, false, true)) > -1)
        {
            if (_g193._g243(line, awaitIndex))
            {
                // The issue is reported at most once per line, for the first hit that passes
                // `_g193._g243`.
                _g979._g999(ConversionIssue.NoEquivalentToAwait);
                return;
            }
        }
    }

    //Exception: preserve multiline comments
    internal static void PreserveMultilineComments(System.Collections.Generic.List<string> lines)
    {
        _g294._g297(lines);
        bool inMultilineComment = false, isDocComment = false, keepCommented = false;
        int lineIndex = -1;
        // lineIndex starts at -1 and is increased before use, so indices 0..Count-1 are visited;
        // Count is read again on every pass, so lines inserted during processing are also visited.
        while (lineIndex < lines.Count - 1)
        {
            _g979._g994();
            lineIndex++;
            int currentIndex = lineIndex;
            // The stored line loses any trailing '\r' even when nothing else changes.
            string line = lines[lineIndex].TrimEnd('\r');
            if (!inMultilineComment)
            {
                if (_g1368._g1372(line.TrimStart(), "//"))
                    continue;
                else if (line.Trim() == "/**/")
                {
                    lines[lineIndex] = "ignore";
                    continue;
                }
            }

            // `currentIndex` is a copy, so lines that ProcessCommentLine inserts move only that
            // copy, not lineIndex.
            ProcessCommentLine(ref line, lines, ref currentIndex, ref inMultilineComment, ref isDocComment, ref keepCommented, out bool changed);
            _g979._g997(lines, lineIndex, out int insertedLines);
            // lineIndex is moved by the count from `_g979._g997` before the processed text is
            // written back.
            lineIndex += insertedLines;
            lines[lineIndex] = line;
        }
    }

    private static void ProcessCommentLine(ref string line, System.Collections.Generic.List<string> lines, ref int lineIndex, ref bool inMultilineComment, ref bool isDocComment, ref bool keepCommented, out bool changed)
    {
        changed = false;
        if (inMultilineComment)
        {
            //current line(s) are part of multiline comment        
            int commentEnd = _g1368._g1374(line, "*/"); //find end
            if (commentEnd > -1)
            {
                //comment is ending in the current line
                if (ElvaLin_g1650._g1654 == _g1651.Commented || keepCommented)
                {
                    _g1378.ElvaLin_g1405(ref line, commentEnd, 2, "");
                    if (isDocComment)
                        line = "///" + line;
                    else
                        line = "//" + line;
                }
                else if (_g1368._g1372(line, _multilineIndent))
                    line = _multilineIndent + MultilinePreserveMarker + line.Substring(_multilineIndent.Length);
                else
                    line = _g1378.ElvaLin_g1385(line) + MultilinePreserveMarker + line.TrimStart();

                changed = true;
                // All three flags are cleared, so the next line is handled as code again.
                inMultilineComment = false;
                isDocComment = false;
                keepCommented = false;
            }
            else
            {
                //comment is out of whole line
                if (ElvaLin_g1650._g1654 == _g1651.Commented || keepCommented)
                {
                    if (isDocComment)
                        line = "///" + line;
                    else
                        line = "//" + line;
                }
                else if (_g1368._g1372(line, _multilineIndent))
                    line = _multilineIndent + MultilinePreserveMarker + line.Substring(_multilineIndent.Length);
                else
                    line = _g1378.ElvaLin_g1385(line) + MultilinePreserveMarker + line.TrimStart();

                changed = true;
            }
        }
        else
        {
            if (_g1378._g1413(line, "/*", 0, false, true) > -1)
            {
                //comment is starting in the current line
                _multilineIndent = "";
                int lineCommentIndex = ElvaLin_g1270.ElvaLin_g1290(line);

                int commentStart = -1;
                while ((commentStart = _g1378._g1413(line, "/*", commentStart + 1, false, true)) > -1)
                {
                    if (lineCommentIndex <= -1 || lineCommentIndex >= commentStart)
                    {
                        bool atLineStart;
                        if (_g1368._g1372(line.TrimStart(), "/*"))
                            atLineStart = true; //preceded only by whitespace
                        else
                        {
                            //not preceded only by whitespace
                            if (line[commentStart - 1] == '/') //could be xml node /// <summary>
                                return;

                            atLineStart = false;
                        }

                        if (_g1368._g1372(line.Substring(commentStart), "/**"))
                            isDocComment = true;
                        int commentEnd = _g1368._g1374(line, "*/", commentStart + 2);

                        if (commentEnd > -1 && commentEnd + 2 < line.Length)
                        {
                            //do not treat a multiline comment as preserved, if the line contains nested ones
                            if (_g1368._g1372(line.Substring(commentEnd + 2), "/*"))
                                commentEnd = _g1368._g1374(line, "*/", commentEnd + 2);
                            else if (_g1368._g1372(line.Substring(commentEnd + 1), ContinueCodeMarker))
                                commentEnd = _g1368._g1374(line, "*/", commentEnd + ContinueCodeMarker.Length);
                        }

                        if (commentEnd == -1)
                        {
                            //* comment starts here, and the next lines would be also multiline comments
                            inMultilineComment = true;
                            if (atLineStart)
                            {
                                //if line starts with the comment all the way at the start of the line
                                if (ElvaLin_g1650._g1654 == _g1651.Commented || keepCommented)
                                {
                                    if (isDocComment)
                                        line = "///" + line.Remove(commentStart, 3);
                                    else
                                        line = "//" + line.Remove(commentStart, 2);
                                }
                                else
                                {
                                    string commentText = line.Remove(commentStart, 2).TrimStart();
                                    if (commentText.Length > 0 && commentText[0] == '<' && _g1368._g1372(commentText, "<" + _g157.ElvaLin_g165 + ">"))
                                    {
                                        //cases like:  /* < Summary
                                        line = "//" + line.Remove(commentStart, 2);
                                        keepCommented = true;
                                    }
                                    else
                                    {
                                        // Saved so that continuation lines starting with the same
                                        // indent get the marker at the same column.
                                        _multilineIndent = _g1378.ElvaLin_g1385(line);
                                        line = _g1378.ElvaLin_g1385(line) + MultilinePreserveMarker + line.TrimStart();
                                        commentStart += MultilinePreserveMarker.Length;
                                    }
                                }
                                changed = true;
                            }
                            else
                            {
                                if (_g1378._g1428(line, commentStart - 1) == '{')
                                {
                                    //case:  if (x == 1) { /* Multiline comment with if too
                                    int braceIndex = _g1368._g1377(line, '{', commentStart);

                                    string comment = line.Substring(commentStart);
                                    lineIndex++;
                                    lines.Insert(lineIndex, _g1378.ElvaLin_g1385(line) + "{");
                                    lineIndex++;
                                    lines.Insert(lineIndex, _g1378.ElvaLin_g1385(line) + comment);

                                    line = line.Substring(0, braceIndex).TrimEnd();
                                    inMultilineComment = false;
                                    isDocComment = false;
                                    return;
                                }

                                if (ElvaLin_g1650._g1654 == _g1651.Commented || keepCommented)
                                {
                                    if (isDocComment)
                                        _g1378.ElvaLin_g1405(ref line, commentStart, 3, "//''");
                                    else
                                        _g1378.ElvaLin_g1405(ref line, commentStart, 2, "//");
                                }
                                else
                                {
                                    line = line.Insert(commentStart, MultilinePreserveMarker);
                                    commentStart += MultilinePreserveMarker.Length;
                                }
                            }
                        }
                        else if (line.Length > commentEnd + 2 && line.Substring(commentEnd + 2).Trim().Length > 0)
                        {
                            //issues with code chars after the end of a multiline comment
                            if (atLineStart)
                                line = _g1378.ElvaLin_g1385(line) + line.Substring(commentEnd + 2).Trim();
                            else
                            {
                                // The comment is cut out of the middle of the line, and the result
                                // is passed to `_g1378._g1416`.
                                line = line.Substring(0, commentStart) + line.Substring(commentEnd + 2);
                                _g1378._g1416(ref line);
                            }
                            isDocComment = false;
                        }
                        else
                        {
                            //comments are just in the line, and depending on place of / *'s in the string, they have different constructs
                            if (atLineStart)
                            {
                                if (ElvaLin_g1650._g1654 == _g1651.Commented || keepCommented)
                                {
                                    _g1378.ElvaLin_g1405(ref line, commentEnd, 2, "");
                                    if (isDocComment)
                                        _g1378.ElvaLin_g1405(ref line, commentStart, 3, "///");
                                    else
                                        _g1378.ElvaLin_g1405(ref line, commentStart, 2, "//");
                                }
                                else
                                {
                                    line = _g1378.ElvaLin_g1385(line) + MultilinePreserveMarker + line.TrimStart();
                                    commentStart += MultilinePreserveMarker.Length;
                                }
                                changed = true;
                            }
                            else
                            {
                                _g1378.ElvaLin_g1405(ref line, commentEnd, 2, "");
                                if (isDocComment && ElvaLin_g1650._g1654 == _g1651.Commented)
                                    _g1378.ElvaLin_g1405(ref line, commentStart, 3, "//''");
                                else
                                {
                                    _g1378.ElvaLin_g1405(ref line, commentStart, 2, "//");

                                    // A ContinueCodeMarker left at the very end is cut off.
                                    if (_g1368._g1373(line, ContinueCodeMarker))
                                        line = line.Substring(0, line.Length - ContinueCodeMarker.Length);
                                }
                            }
                            isDocComment = false;
                        }
                    }
                }
            }
        }
    }

    //Exception: null coalescing operator
    internal static void ConvertNullCoalescing(ref string line, StringBuilder additionalLines, List<string> lines, int lineIndex)
    {
        // Starting at -2 makes the first search begin at index 0; each later search starts after
        // the previous operator.
        int operatorIndex = -2;
        while ((operatorIndex = _g1378._g1413(line, "??", operatorIndex + 2, true, true)) > -1)
        {
            string leftOperand = ElvaLin_g1270._g1303(line, operatorIndex, OperatorPrecedence.None).Trim();
            string rightOperand = ElvaLin_g1270._g1304(line, operatorIndex + 1, OperatorPrecedence.None).Trim();
            if (rightOperand.Length > 0)
            {
                // The space after `??` is inserted first so operatorIndex still points at the
                // operator for the second insert; "a??b" becomes "a ?? b", which the later
                // replacements need to match.
                if (line[operatorIndex + 2] != ' ')
                    line = line.Insert(operatorIndex + 2, " ");
                if (line[operatorIndex - 1] != ' ')
                    line = line.Insert(operatorIndex, " ");

                string testedOperand;
                // If ElvaLin_g1270.ElvaLin_g1310 holds, the left operand is put in parentheses
                // before "!= null" is added.
                if (ElvaLin_g1270.ElvaLin_g1310(leftOperand))
                    testedOperand = "(" + leftOperand + ")";
                else
                    testedOperand = leftOperand;

                bool replacedWithIf = false;
                if (ElvaLin_g1650._g1654 == _g1651.Commented)
                {
                    // In Commented mode the If form is used unless both
                    // `_g1368.ElvaLin_g1370(rightOperand, '(')` and
                    // `ElvaLin_g1270._g1289(rightOperand)` hold.
                    if (!_g1368.ElvaLin_g1370(rightOperand, '(') || !ElvaLin_g1270._g1289(rightOperand))
                    {
                        _g1378._g1406(ref line, leftOperand + " ?? " + rightOperand, "If(" + leftOperand + ", " + rightOperand + ")", true, false, true);
                        replacedWithIf = true;
                    }
                }
                if (!replacedWithIf)
                {
                    string tempName = "";
                    if (_g1368._g1371(leftOperand, ')') && additionalLines != null)
                    {
                        bool isDeclaration = _g294._g333(line);
                        bool isAssignment = !isDeclaration && _g294._g334(line);
                        bool isPropertyDeclaration = !isDeclaration && !isAssignment && _g294.ElvaLin_g335(line);
                        bool isKnownContext = isDeclaration || isAssignment || isPropertyDeclaration || _g193._g219(line);
                        // A temporary is used for a declaration, an assignment, a property
                        // declaration, or a line that none of the four checks recognizes; it is
                        // skipped for a line that only `_g193._g219` matches.
                        if (isDeclaration || isAssignment || isPropertyDeclaration || !isKnownContext)
                        {
                            string leftType = _g1908.ElvaLin_g1245(leftOperand);
                            // An empty type string means no temporary is created, and the inline
                            // conditional is used instead.
                            if (leftType.Length > 0)
                            {
                                string indent = _g1378.ElvaLin_g1385(line);
                                tempName = _g1514._g1553;
                                // For an assignment, `_g1514._g1544` is placed before the declared
                                // type.
                                string tempDeclaration = indent + (isAssignment ? _g1514._g1544 : "") + leftType + " " + tempName + " = " + leftOperand + ";";
                                if (lines != null)
                                {
                                    if (isPropertyDeclaration)
                                    {
                                        bool hasElse;
                                        // If hasElse is set, "{" is inserted at insertIndex, which
                                        // moves the existing line to insertIndex+1. The assignment
                                        // then goes at insertIndex+2 and "}" at insertIndex+3, so
                                        // both lines sit inside the new braces.
                                        int insertIndex = _g294._g312(lines, lineIndex, out hasElse);
                                        if (insertIndex > -1)
                                        {
                                            string tempAssignment = _g1378._g1386 + _g1514._g1544 + tempName + " = " + leftOperand + ";";
                                            if (hasElse)
                                            {
                                                //there's already an else clause here
                                                lines.Insert(insertIndex, _g1378._g1386 + "{");
                                                lines.Insert(insertIndex + 2, tempAssignment);
                                                lines.Insert(insertIndex + 3, _g1378._g1386 + "}");
                                            }
                                            else
                                                lines.Insert(insertIndex, tempAssignment);
                                        }
                                    }
                                    else if (isAssignment)
                                    {
                                        _g294.ElvaLin_g340(additionalLines, lines, lineIndex, indent);
                                        _g1378._g1407(ref line, _g1724.ElvaLin_g1740, _g1724._g1754, false, false, true);
                                        line = _g1514._g1544 + line;
                                    }
                                }
                                // The temporary's declaration is appended to additionalLines after
                                // `_g1378._g1383`, whether or not lines was given.
                                additionalLines.Append(_g1378._g1383 + tempDeclaration);
                            }
                        }
                    }
                    // With temporary T, "x = f() ?? b;" becomes "x = (T != null) ? T : b;".
                    // Without one, "x = a ?? b;" becomes "x = (a != null) ? a : b;".
                    if (tempName.Length > 0)
                        _g1378._g1406(ref line, leftOperand + " ?? " + rightOperand, "(" + tempName + " != null) ? " + tempName + " : " + rightOperand, false, false, true);
                    else
                        _g1378._g1406(ref line, leftOperand + " ?? " + rightOperand, "(" + testedOperand + " != null) ? " + leftOperand + " : " + rightOperand, false, false, true);
                }
                // The rewritten line is stored in `_g979._g1003` after each operator.
                _g979._g1003 = line;
            }
            else
            {
                _g979._g999(ConversionIssue.CoalesceOperator); //not supported: missing right operand
                return;
            }
        }
    }

}
