/*
 * Holds stateless helpers that rewrite one C# source line at a time toward Java, each taking the
 * current line by ref and changing it in place. Several also insert new lines into the shared
 * `lines` list, or replace consumed lines with the text "ignore", and move a caller-held index
 * forward so that later processing lands on the inserted lines. Constructs such as
 * checked/unchecked, async, case patterns and named arguments are stripped or reshaped, and a
 * _g994 value is passed to _g996._g1012 for each one. ResolveNamedArguments finds the called
 * method through reflection and hands its parameters to ReorderNamedArguments, which rebuilds the
 * argument text in declaration order. Property reads and writes are emitted as calls built from
 * the prefixes _g1906._g1934 and _g1906._g1964 followed by the property name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
/// <summary>
/// Has no fields, so every helper depends only on its arguments and on the static lookups it calls.
/// </summary>
internal static class StatementConversionHelper
{
    /// <summary>
    /// Returns the first mapping list found under the full member name, or null when none of the
    /// three lookups knows it. parameterCount is used only by the two library lookups, so a
    /// MemberMappingsMap entry matches whatever the argument count is.
    /// </summary>
    internal static List<MemberMappings> FindKnownMembers(string qualifier, int parameterCount, string memberName)
    {
        List<MemberMappings> members;
        // With qualifier "Math" and memberName "Max" the key is "Math.Max". With an empty
        // qualifier the key is just "Max", with no leading dot.
        string fullName = (qualifier.Length > 0 ? qualifier + "." : "") + memberName;
        // The lookups run in a fixed order, so a MemberMappingsMap entry shadows any library entry
        // with the same full name, and Primary shadows Secondary.
        if (MemberMappingsMap.TryGetMemberMappings(fullName, out members))
            return members;
        if (LibraryMappings.Primary.TryGetMemberMappings(fullName, parameterCount, out members))
            return members;
        if (LibraryMappings.Secondary.TryGetMemberMappings(fullName, parameterCount, out members))
            return members;
        return null;
    }

    /// <summary>
    /// Splits a two-target assignment when the middle target is accepted by
    /// Method_AST.IsMethodName. For example, "x = P = 5;" keeps "P = 5;" on the current line and
    /// inserts "x = P;" right after it. Returns true only when the line was split. Only the last
    /// two '=' signs are looked at.
    /// </summary>
    internal static bool SplitChainedAssignment(ref string line, List<string> lines, int lineIndex, ref int insertIndex, bool skip)
    {
        // A skip request, a line with no '=', or a line that IsFollowedByBlock reports is followed
        // by a block is left alone and returns false.
        if (!skip && line.Contains("=") && !LocalExtensions.IsFollowedByBlock(line, lines, lineIndex))
        {
            // The result is treated as the index of the last '=', with -1 meaning none. The
            // _g122.ElvaLin_g130 test with _g121.Curly must also fail before the split goes ahead.
            int lastEquals = ElvaLin_g1460._g1501(line, '=', line.Length - 1);
            if (lastEquals > -1 && !_g122.ElvaLin_g130(line, lastEquals, _g121.Curly))
            {
                // An '=' preceded by '=', '!', '<' or '>' belongs to ==, !=, <= or >=, so it is
                // not an assignment and the line is left as it is.
                char charBeforeLast = line[lastEquals - 1];
                if (charBeforeLast != '=' && charBeforeLast != '!' && charBeforeLast != '<' && charBeforeLast != '>')
                {
                    // The search resumes just before the last '=' to find the assignment to its
                    // left, and applies the same comparison-operator exclusion to it.
                    int previousEquals = ElvaLin_g1460._g1501(line, '=', lastEquals - 1);
                    if (previousEquals > -1 && !_g122.ElvaLin_g130(line, previousEquals, _g121.Curly))
                    {
                        char charBeforePrevious = line[previousEquals - 1];
                        if (charBeforePrevious != '=' && charBeforePrevious != '!' && charBeforePrevious != '<' && charBeforePrevious != '>')
                        {
                            // This expression ends at the last '='. In "x = P = 5;" it is "P", the
                            // target that receives the value first.
                            string middleTarget = _g1341._g1379(line, lastEquals, OperatorPrecedence.None).Trim();
                            if (middleTarget.Length > 0)
                            {
                                bool isProperty;
                                // For an indexed target such as "Items[i]", the trailing bracket
                                // group is dropped and only "Items" is tested. If no opening
                                // bracket is found, the whole text is tested.
                                if (_g1451._g1454(middleTarget, ']'))
                                {
                                    string arrayName;
                                    int bracketStart = _g122._g129(middleTarget, middleTarget.Length - 1, _g121.Square);
                                    if (bracketStart > -1)
                                        arrayName = middleTarget.Substring(0, bracketStart).TrimEnd();
                                    else
                                        arrayName = middleTarget;
                                    isProperty = Method_AST.IsMethodName(arrayName);
                                }
                                else
                                {
                                    ElvaLin_g775.ElvaLin_g780(middleTarget);
                                    // For a plain target, the out flag from IsMethodName decides.
                                    // When the name is not recognised at all, the line is not
                                    // split.
                                    if (Method_AST.IsMethodName(middleTarget, out bool isPropertyResult))
                                        isProperty = isPropertyResult;
                                    else
                                        isProperty = false;
                                }
                                if (isProperty)
                                {
                                    // insertIndex is advanced before the insert, so the caller's
                                    // index points at the line just added, and further inserts
                                    // follow it in order.
                                    insertIndex++;
                                    // The inserted line is the original line up to the last '=',
                                    // ending in a new ';'. That gives "x = P;", which reads the
                                    // target back after it has been assigned.
                                    lines.Insert(insertIndex, ElvaLin_g1460._g1468 + line.Substring(0, lastEquals).Trim() + ";");
                                    // The current line keeps its leading text from _g1467 and
                                    // everything after the first '=', so "    x = P = 5;" becomes
                                    // "    P = 5;".
                                    line = ElvaLin_g1460._g1467(line) + line.Substring(previousEquals + 1).TrimStart();
                                    return true;
                                }
                            }
                        }
                    }
                }
            }
        }
        // Falls through to false in every case where any one of the checks above rejected the
        // line.
        return false;
    }

    /// <summary>
    /// Strips a `when` guard from a case label, then checks whether the label declares a pattern
    /// variable. Each construct that is found passes its own _g994 value to _g996._g1012. Only the
    /// `when` part changes the line; the pattern check only reports.
    /// </summary>
    internal static void HandleCasePatterns(ref string line)
    {
        int whenIndex = ElvaLin_g1460._g1503(line, "when", 0, false, true);
        if (whenIndex > -1)
        {
            // The guard text is taken only to test that it is not empty. "case int n when n > 0:"
            // is cut back to "case int n", which also drops the colon after the guard.
            var whenCondition = line.Substring(whenIndex + "when".Length).TrimStart().TrimEnd(':', ' ');
            if (whenCondition.Length > 0)
            {
                line = line.Substring(0, whenIndex).TrimEnd();
                _g996._g1012(_g994.CaseWhenClause);
            }
        }

        // This is part of a pattern-matching switch-case.
        // Switch-case patterns are supported in C#, but not in Java.
        // Here are 2 examples.
        // Case 1:
        // case var pattern:
        // Case 2:
        // case Foo pattern:
        int caseIndex = _g1451._g1458(line, _g1906._g1912, 0);
        // After the keyword text, the label is trimmed of spaces and colons. "case Foo f:" gives
        // "Foo f".
        var caseText = line.Substring(caseIndex + _g1906._g1912.Length).TrimStart().TrimEnd(':', ' ');
        // A space is required, so single-token labels such as "case 5:" skip the check. A ';' is
        // appended so that _g1341._g1383 tests the label as if it were a declaration statement.
        if (caseText.IndexOf(' ') > -1 && _g1341._g1383(caseText + ";", out bool isDeclaration))
        {
            string typeName = _g1341.ElvaLin_g1380(caseText);
            if (typeName.Length > 0)
            {
                // Whatever follows the type name is the pattern variable. The report is made only
                // when that text is not empty.
                string variableName = caseText.Substring(typeName.Length).TrimStart();
                if (variableName.Length > 0)
                    _g996._g1012(_g994.CasePatternVariable);
            }
        }
    }

    /// <summary>
    /// Collapses a property whose accessors sit on separate lines into one line. With A =
    /// _g1906._g1934 and B = _g1906._g1964, the lines "int Foo", "{", "A;", "B;", "}" become "int
    /// Foo {A;B;}", and the lines it consumed are replaced with "ignore". If an accessor starts
    /// with '[', the lines are expanded instead of joined. When the expected shape is not met,
    /// nothing changes.
    /// </summary>
    internal static void JoinAutoPropertyLines(ref string line, List<string> lines, int lineIndex, ref string trailingComment)
    {
        // Needs at least three more lines and a candidate line of more than one character. The two
        // _g1502 searches must both return -1 for '{' and for ';', so lines that already open a
        // block or end a statement are skipped.
        if (lineIndex + 3 < lines.Count && line.Trim().Length > 1 && ElvaLin_g1460._g1502(line, '{', 0, false) == -1 && ElvaLin_g1460._g1502(line, ';', 0, false) == -1)
        {
            int bracketStart, bracketEnd;
            // A '(' means a method rather than a property, except inside a leading attribute. For
            // "[X(1)] int Foo", the search for '(' starts after the attribute's closing ']'.
            if (_g1451._g1453(line.TrimStart(), '['))
            {
                bracketStart = line.IndexOf('[');
                bracketEnd = _g122._g138(line, bracketStart, _g121.Square);
                if (line.IndexOf('(', bracketEnd) > -1)
                    return;
            }
            else if (line.IndexOf('(') > -1)
                return;
            // Each following line is fetched through _g1341._g1369. A -1 at any step abandons the
            // join with nothing changed.
            int nextIndex = _g1341._g1369(lines, lineIndex + 1);
            if (nextIndex == -1)
                return;
            string nextLine = lines[nextIndex].Trim();
            // Any comment split off by _g1341._g1366 is kept in `comment`, and only the comment
            // from the last line read is merged at the end.
            _g1341._g1366(ref nextLine, out string comment);
            if (nextLine == "{" && nextIndex + 1 < lines.Count)
            {
                string joined = line + " {";
                nextIndex = _g1341._g1369(lines, nextIndex + 1);
                if (nextIndex == -1)
                    return;
                nextLine = lines[nextIndex].Trim();
                _g1341._g1366(ref nextLine, out comment);
                // "A ;" is normalised to "A;" so that the _g1473 test below matches either
                // spacing.
                ElvaLin_g1460._g1491(ref nextLine, _g1906._g1934 + " ;", _g1906._g1934 + ";");
                bool hasGetter = ElvaLin_g1460._g1473(nextLine, _g1906._g1934 + ";", false);
                bool hasSetter;
                // Only one accessor is recognised per line. Once A is found, B is looked for on
                // the next line, and the reverse when the first accessor is B.
                if (hasGetter)
                    hasSetter = false;
                else
                {
                    ElvaLin_g1460._g1491(ref nextLine, _g1906._g1964 + " ;", _g1906._g1964 + ";");
                    hasSetter = ElvaLin_g1460._g1473(nextLine, _g1906._g1964 + ";", false);
                }
                if (hasGetter || hasSetter)
                {
                    if (nextIndex + 1 < lines.Count)
                    {
                        bool hasAttributes = false;
                        int firstAccessorIndex = nextIndex;
                        // An accessor starting with '[' carries an attribute, which cannot survive
                        // the one-line form. This sends the method down the expansion branch
                        // below.
                        if (_g1451._g1453(nextLine, '['))
                            hasAttributes = true;
                        joined += nextLine;
                        nextIndex = _g1341._g1369(lines, nextIndex + 1);
                        if (nextIndex == -1)
                            return;
                        nextLine = lines[nextIndex].Trim();
                        _g1341._g1366(ref nextLine, out comment);
                        int secondAccessorIndex = -1;
                        if (hasGetter)
                        {
                            ElvaLin_g1460._g1491(ref nextLine, _g1906._g1964 + " ;",
                                _g1906._g1964 + ";");
                            hasSetter = ElvaLin_g1460._g1473(nextLine, _g1906._g1964 + ";", false);
                            if (hasSetter)
                            {
                                secondAccessorIndex = nextIndex;
                                if (_g1451._g1453(nextLine, '['))
                                    hasAttributes = true;
                            }
                        }
                        else if (hasSetter)
                        {
                            ElvaLin_g1460._g1491(ref nextLine, _g1906._g1934 + " ;",
                                _g1906._g1934 + ";");
                            hasGetter = ElvaLin_g1460._g1473(nextLine, _g1906._g1934 + ";", false);
                            if (hasGetter)
                            {
                                secondAccessorIndex = nextIndex;
                                if (_g1451._g1453(nextLine, '['))
                                    hasAttributes = true;
                            }
                        }
                        // Each accessor loses its ';' and gets "{" and "}" lines of its own. The
                        // second accessor is expanded first, because inserting after it does not
                        // move firstAccessorIndex, while the reverse order would.
                        if (hasAttributes)
                        {
                            string indent = ElvaLin_g1460._g1467(lines[firstAccessorIndex]);
                            if (secondAccessorIndex > -1)
                            {
                                lines[secondAccessorIndex] = lines[secondAccessorIndex].TrimEnd(';');
                                lines.Insert(secondAccessorIndex + 1, indent + "{");
                                lines.Insert(secondAccessorIndex + 2, indent + "}");
                            }
                            lines[firstAccessorIndex] = lines[firstAccessorIndex].TrimEnd(';');
                            lines.Insert(firstAccessorIndex + 1, indent + "{");
                            lines.Insert(firstAccessorIndex + 2, indent + "}");
                            // Removes the text _g1906._g1927 plus a space from the declaration
                            // line. The method returns here without joining.
                            ElvaLin_g1460._g1494(ref line, _g1906._g1927 + " ", "");
                            return;
                        }
                        // When both accessors were found, the second is appended and one more line
                        // is read for the closing brace. With only one accessor, nextLine already
                        // holds the line after it.
                        if (hasGetter)
                        {
                            if (hasSetter)
                            {
                                joined += nextLine;

                                nextIndex = _g1341._g1369(lines, nextIndex + 1);
                                if (nextIndex == -1)
                                    return;
                                nextLine = lines[nextIndex].Trim();
                                _g1341._g1366(ref nextLine, out comment);
                            }
                        }
                        // The join is accepted only at a closing "}" or "};", or at a line that
                        // starts with "}=" once _g1451._g1452 has been applied, as in "} = 5;",
                        // which is appended whole to carry the initializer.
                        var isClosingBrace = nextLine == "}" || nextLine == "};";
                        var hasInitializer = !isClosingBrace && _g1451.ElvaLin_g1455(_g1451._g1452(nextLine), "}=");
                        if (isClosingBrace || hasInitializer)
                        {
                            if (isClosingBrace)
                                line = joined + "}";
                            else
                                line = joined + nextLine;
                            // A comment from the final line is merged into the caller's trailing
                            // comment, joined with " - " when there is already one.
                            if (comment.Length > 0)
                            {
                                if (trailingComment.Length > 0)
                                    trailingComment = trailingComment + " - " + comment;
                                else
                                    trailingComment = comment;
                            }
                            // Consumed lines become "ignore" rather than being removed, so the
                            // list length and the caller's indices stay valid.
                            for (int i = lineIndex + 1;
                                    i <= nextIndex;
                                    i++)
                                lines[i] = "ignore";
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Removes each checked( ... ) and unchecked( ... ) wrapper but keeps the inner expression, so
    /// "x = checked(a + b);" becomes "x = a + b;". Each keyword found passes a _g994 value to
    /// _g996._g1012, and hasUnchecked is true only when unchecked( was present.
    /// </summary>
    internal static void RemoveCheckedExpressions(ref string line, out bool hasUnchecked)
    {
        hasUnchecked = false;
        if (ElvaLin_g1460._g1503(line, "checked(", 0, false, true) > -1)
        {
            _g996._g1012(_g994.NoEquivalentToChecked);
            int keywordIndex = -1;
            // Each search resumes one character after the previous match in the already shortened
            // line, so nested or repeated wrappers are all removed.
            while ((keywordIndex = ElvaLin_g1460._g1503(line, "checked(", keywordIndex + 1, false, true)) > -1)
            {
                // The matching ')' is found from the '(' right after the keyword. If no match is
                // found, that occurrence is left in place and the search moves past it.
                int openParen = line.IndexOf('(', keywordIndex);
                int closeParen = _g122._g127(line, openParen, _g121.Round);
                if (closeParen > -1)
                {
                    // The closing parenthesis is removed before the keyword. Removing the keyword
                    // first would shift closeParen left and delete the wrong character.
                    line = line.Remove(closeParen, 1);
                    line = line.Remove(keywordIndex, "checked(".Length);
                }
            }
        }
        if (ElvaLin_g1460._g1503(line, "unchecked(", 0, false, true) > -1)
        {
            _g996._g1012(_g994.NoEquivalentToUnchecked);
            hasUnchecked = true;
            int keywordIndex = -1;
            while ((keywordIndex = ElvaLin_g1460._g1503(line, "unchecked(",
                    keywordIndex + 1, false, true)) > -1)
            {
                int openParen = line.IndexOf('(', keywordIndex);
                int closeParen = _g122._g127(line, openParen, _g121.Round);
                if (closeParen > -1)
                {
                    line = line.Remove(closeParen, 1);
                    line = line.Remove(keywordIndex,
                        "unchecked(".Length);
                }
            }
        }
    }

    /// <summary>
    /// Drops the "async " modifier from a declaration. For example, "public async Task Run()"
    /// becomes "public Task Run()".
    /// </summary>
    internal static void RemoveAsyncModifier(ref string line)
    {
        int asyncIndex = ElvaLin_g1460._g1503(line, "async ", 0, false, true);
        if (asyncIndex > -1)
        {
            int openParen = line.IndexOf('(');
            if (openParen > -1)
            {
                // An "async " after the first '(' sits inside an argument list, not in the
                // declaration's modifiers, so it is kept.
                if (asyncIndex > openParen)
                    return;
                // When _g1516 reports '(' after the keyword, as in "async (x) => ...", the keyword
                // belongs to a lambda and is kept. A line with no '(' at all always loses the
                // keyword.
                if (ElvaLin_g1460._g1516(line, asyncIndex + "async".Length) == '(')
                    return;
            }
            line = line.Remove(asyncIndex, "async ".Length);
            _g996._g1012(_g994.NoEquivalentToAsync);
        }
    }

    /// <summary>
    /// Rewrites ++ and -- on a property into explicit reads and writes. An operator that the type
    /// overloads, as shown by operatorOverloads, is left alone. qualifierStart, nameStart and
    /// nameEnd are positions in the line that the caller keeps, and they are updated after every
    /// rewrite that moves the name.
    /// </summary>
    internal static void ConvertPropertyIncrementOrDecrement(ref string line, _g1852 blockContext, string propertyName, ref int qualifierStart, ref int nameStart, ref int nameEnd, string qualifier, List<OperatorOverload> operatorOverloads, List<string> lines, ref int lineIndex, StringBuilder output, string propertyType)
    {
        bool convertIncrement = true;
        bool convertDecrement = true;
        if (operatorOverloads != null)
        {
            foreach (var overload in operatorOverloads)
            {
                // An overload for one operator suppresses conversion of that operator only. With
                // both overloaded, nothing is done.
                if (overload._g794 == OperatorKind.OpIncrement)
                    convertIncrement = false;
                else if (overload._g794 == OperatorKind.OpDecrement)
                    convertDecrement = false;
            }
        }
        if (convertIncrement || convertDecrement)
        {
            string prefix;
            if (qualifier.Length > 0)
                prefix = qualifier + ".";
            else
                prefix = "";
            string indent = ElvaLin_g1460._g1467(line);
            if (convertIncrement)
            {
                // The whole statement is just the operator and the property, compared after
                // _g1451._g1452. It becomes a plain assignment, so "obj.Count++;" turns into
                // "obj.Count = obj.Count + 1;".
                if (_g1451._g1452(line) == prefix + propertyName + "++;" ||
                        _g1451._g1452(line) == "++" + prefix + propertyName + ";")
                {
                    bool isPrefixIncrement = _g1451.ElvaLin_g1455(line.TrimStart(), "++");
                    line = indent + prefix + propertyName + " = " + prefix + propertyName + " + 1;";
                    // In the prefix form, the "++" that stood before the name is gone, so the
                    // stored positions are recomputed by searching the new line.
                    if (isPrefixIncrement)
                    {
                        if (prefix.Length > 0)
                        {
                            qualifierStart = ElvaLin_g1460._g1503(line, prefix, 0, false, true);
                            nameStart = _g1451._g1458(line, propertyName, qualifierStart + prefix.Length);
                        }
                        else
                        {
                            qualifierStart = ElvaLin_g1460._g1503(line, propertyName, 0, false, true);
                            nameStart = qualifierStart;
                        }
                        nameEnd = nameStart + propertyName.Length;
                    }
                    return;
                }
            }
            if (convertDecrement)
            {
                if (_g1451._g1452(line) == prefix + propertyName + "--;" ||
                        _g1451._g1452(line) == "--" + prefix + propertyName + ";")
                {
                    bool isPrefixDecrement = _g1451.ElvaLin_g1455(line.TrimStart(), "--");
                    line = indent + prefix + propertyName + " = " + prefix + propertyName + " - 1;";
                    if (isPrefixDecrement)
                    {
                        if (prefix.Length > 0)
                        {
                            qualifierStart = ElvaLin_g1460._g1503(line, prefix, 0, false, true);
                            nameStart = _g1451._g1458(line, propertyName, qualifierStart + prefix.Length);
                        }
                        else
                        {
                            qualifierStart = ElvaLin_g1460._g1503(line, propertyName, 0, false, true);
                            nameStart = qualifierStart;
                        }
                        nameEnd = nameStart + propertyName.Length;
                    }
                    return;
                }
            }
            bool postIncrement = false;
            bool preIncrement = false;
            bool postDecrement = false;
            bool preDecrement = false;
            bool isIncrement = false;
            int operatorIndex = -1;
            // In an expression, a postfix operator directly follows the name, and a prefix
            // operator must sit directly before qualifierStart, which is why operatorIndex is
            // qualifierStart minus two.
            if (convertIncrement && _g1451.ElvaLin_g1455(line.Substring(nameStart + propertyName.Length), "++"))
            {
                operatorIndex = nameStart + propertyName.Length;
                postIncrement = true;
                isIncrement = true;
            }
            else if (convertDecrement && _g1451.ElvaLin_g1455(line.Substring(nameStart + propertyName.Length), "--"))
            {
                operatorIndex = nameStart + propertyName.Length;
                postDecrement = true;
            }
            else if (convertIncrement && _g1451._g1456(line.Substring(0, qualifierStart), "++"))
            {
                operatorIndex = qualifierStart - "++".Length;
                preIncrement = true;
                isIncrement = true;
            }
            else if (convertDecrement && _g1451._g1456(line.Substring(0, qualifierStart), "--"))
            {
                operatorIndex = qualifierStart - "--".Length;
                preDecrement = true;
            }
            if (postIncrement || postDecrement || preIncrement || preDecrement)
            {
                // More than one increment or decrement of this property on the line cannot be
                // split into ordered statements. That case is reported, and the line is left
                // unchanged.
                if (ElvaLin_g1460._g1514(line, prefix + propertyName + "++", false) +
                        ElvaLin_g1460._g1514(line, "++" + prefix + propertyName, false) +
                        ElvaLin_g1460._g1514(line, prefix + propertyName + "--", false) +
                        ElvaLin_g1460._g1514(line, "--" + prefix + propertyName, false) > 1)
                {
                    _g996._g1012(_g994.MultipleUsesOfIncrementOrDecrementOperatorsOnProperties);
                    return;
                }
                ControlBlockType blockType = _g1341._g1393(line, blockContext);
                // A postfix form in a do-while or switch block, or any form in an OtherBlock, has
                // no position where a separate setter statement can be placed. These are reported
                // and left unchanged.
                if ((blockType == ControlBlockType.DoWhileBlock && (postIncrement || postDecrement)) ||
                        (blockType == ControlBlockType.SwitchBlock && (postIncrement || postDecrement)) ||
                        blockType == ControlBlockType.OtherBlock)
                {
                    _g996._g1012(_g994.IncrementOrDecrementOperatorsOnPropertiesWithinControlStatements);
                    return;
                }
                // Removing the two operator characters leaves the plain property read in the
                // expression. For a prefix operator every stored position moves left by two.
                line = line.Remove(operatorIndex, 2);
                if (preIncrement || preDecrement)
                {
                    nameStart = nameStart - 2;
                    qualifierStart = qualifierStart - 2;
                    nameEnd = nameStart + propertyName.Length;
                }
                string getterPrefix = _g1906._g1934;
                string setterPrefix = _g1906._g1964;
                string setterCall;
                // Java widens byte and short arithmetic to int, so sbyte and byte results are cast
                // back with (byte), and short and ushort results with (short), before they go to
                // the setter. For an int property "Count" on "obj", the call is
                // obj.BCount(obj.ACount() + 1), where A and B are the getter and setter prefixes.
                switch (propertyType)
                {
                    case "sbyte":
                    case "byte":
                        setterCall = prefix + setterPrefix + propertyName + "((byte)(" + prefix + getterPrefix + propertyName + "() " + (isIncrement ? "+" : "-") + " 1));";
                        break;
                    case "short":
                    case "ushort":
                        setterCall = prefix + setterPrefix + propertyName + "((short)(" + prefix + getterPrefix + propertyName + "() " + (isIncrement ? "+" : "-") + " 1));";
                        break;
                    default:
                        setterCall = prefix + setterPrefix + propertyName + "(" + prefix + getterPrefix + propertyName + "() " + (isIncrement ? "+" : "-") + " 1);";
                        break;
                }
                // A prefix operator has its setter call handed to _g1341._g1394. If that call
                // reports an insertion and the first '(' moved, every stored position shifts by
                // the same amount.
                if (preIncrement || preDecrement)
                {
                    int parenBefore = line.IndexOf('(');
                    bool inserted = false;
                    _g1341._g1394(ref line, blockType, output, setterCall,
                        lines, lineIndex, ref inserted, setterCall);
                    if (inserted)
                    {
                        int parenAfter = line.IndexOf('(');
                        if (parenAfter != parenBefore)
                        {
                            nameStart = nameStart + (parenAfter - parenBefore);
                            qualifierStart = qualifierStart + (parenAfter - parenBefore);
                            nameEnd = nameStart + propertyName.Length;
                            return;
                        }
                    }
                }
                else if (postIncrement || postDecrement)
                {
                    bool appended = false;
                    _g1341.ElvaLin_g1395(ref line, blockType, lines, lineIndex, setterCall,
                        propertyType, ref appended);
                    if (appended)
                    {
                        int previousNameStart = nameStart;
                        nameStart = ElvaLin_g1460._g1502(line, propertyName, 0, false, true);
                        if (nameStart == -1)
                            return;
                        qualifierStart = qualifierStart + (nameStart - previousNameStart);
                        nameEnd = nameStart + propertyName.Length;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Expands object initializers. "Foo f = new Foo { A = 1 };" keeps "Foo f = new Foo();" on the
    /// line and adds lines that set each member through f. Outside an assignment, a temporary
    /// variable is declared, the members are set on it, and the original expression is replaced by
    /// that variable, so "Use(new Foo { A = 1 });" becomes a declaration, a member line and
    /// "Use(tmp);".
    /// </summary>
    internal static void ConvertObjectInitializer(ref string line, List<string> lines, ref int lineIndex)
    {
        int newIndex = -1;
        while ((newIndex = ElvaLin_g1460._g1503(line, _g1906._g1948,
                newIndex + 1, false, true)) > -1)
        {
            string typeName = "";
            string typeArguments = "";
            string constructorArguments = "";
            string initializerBody = "";
            string assignedVariable = "";
            int closingBrace = -1;
            string leftSide = line.Substring(0, newIndex).Trim();
            bool isAssignment;
            // Counts as an assignment only when the text before the keyword ends with '=' and has
            // no '(', so initializers passed as call arguments use the temporary-variable path.
            if (_g1451._g1454(leftSide, '=') && leftSide.IndexOf('(') == -1)
            {
                assignedVariable = ElvaLin_g775._g781(leftSide.TrimEnd('=', ' '));
                isAssignment = assignedVariable.Length > 0;
            }
            else
            {
                assignedVariable = "";
                isAssignment = false;
            }
            int openingBrace = ElvaLin_g1460._g1502(line, '{', newIndex, false);
            if (openingBrace > -1)
            {
                int typeStart = newIndex + _g1906._g1948.Length;
                string typeText = line.Substring(typeStart, openingBrace - typeStart).Trim();
                // Trailing constructor arguments are split off. Without them, "()" is supplied, so
                // "new Foo {" is built as if it were "new Foo() {".
                if (_g1451._g1454(typeText, ')'))
                {
                    int argumentsStart = _g122._g128(typeText, typeText.Length - 1, _g121.Round);
                    constructorArguments = typeText.Substring(argumentsStart);
                }
                else
                {
                    typeText = typeText + "()";
                    constructorArguments = "()";
                }
                int parenIndex = _g122._g128(typeText, typeText.Length - 1, _g121.Round);
                // Generic arguments are taken from the angle-bracket group before the parenthesis.
                // "List<int>()" gives typeName "List" and typeArguments "<int>".
                if (_g1451._g1454(typeText.Substring(0, parenIndex).TrimEnd(), '>'))
                {
                    int angleEnd = typeText.LastIndexOf('>', parenIndex);
                    int angleStart = _g122._g128(typeText, angleEnd, _g121.Angle);
                    if (angleStart > -1)
                    {
                        typeName = typeText.Substring(0, angleStart).Trim();
                        typeArguments = typeText.Substring(angleStart,
                            1 + angleEnd - angleStart);
                    }
                }
                else
                    typeName = typeText.Substring(0, parenIndex).Trim();
                // A target-typed "new() { ... }" leaves typeText "()" and an empty type name. That
                // case is reported and the loop moves to the next occurrence.
                if (typeName.Length == 0)
                {
                    _g996._g1012(_g994.ObjectInitializerHasNoEquivalent);
                    continue;
                }
                closingBrace = _g122._g127(line, openingBrace, _g121.Curly);
                if (closingBrace > -1)
                {
                    initializerBody = _g122._g123(line, openingBrace, closingBrace).Trim();
                    // An empty body gives nothing to expand. An unmatched '{' ends the whole
                    // method, because the body cannot be delimited.
                    if (initializerBody.Length == 0) continue;
                }
                else return;
            }
            bool allAssignments = true;
            List<string> assignments = new List<String>();
            // Every comma-separated part must be a member assignment. A part with no '=', or with
            // a lambda "=>", means a collection or other initializer, and the line is left
            // unchanged.
            foreach (string part in ElvaLin_g1460._g1498(initializerBody, ','))
            {
                string assignment = part.Trim();
                int equalsIndex = assignment.IndexOf('=');
                if (equalsIndex > -1 && !_g122.ElvaLin_g130(assignment, equalsIndex, _g121.Curly) && !assignment.Contains("=>"))
                {
                    assignments.Add(assignment);
                    continue;
                }
                else
                {
                    allAssignments = false;
                    break;
                }
            }
            if (allAssignments)
            {
                string tempVariable = "";
                var originalLine = line;
                int originalNewIndex = newIndex;
                if (isAssignment)
                    line = ElvaLin_g1460._g1467(line) + leftSide + " new " + typeName + typeArguments + constructorArguments + ";";
                else
                {
                    // Each call reads a fresh name from ConversionUtilities.NextTempVariableName,
                    // so several initializers never share a temporary.
                    tempVariable = ConversionUtilities.NextTempVariableName;
                    line = ElvaLin_g1460._g1467(line) + typeName + typeArguments + " " + tempVariable + " = new " + typeName + typeArguments + constructorArguments + ";";
                }
                // The search position is reset to the keyword in the rewritten line, which no
                // longer has braces, so the next pass of the loop starts beyond it.
                newIndex = ElvaLin_g1460._g1503(line, _g1906._g1948, 0, false, true);
                foreach (string assignment in assignments)
                {
                    int equalsIndex = assignment.IndexOf('=');
                    string memberName = assignment.Substring(0, equalsIndex).Trim();
                    // Members known as properties from any of the three sources become setter
                    // calls on the target. Other members become field assignments such as "f.A =
                    // 1;".
                    if (Method_AST.IsPropertyOf(memberName, typeName) ||
                            _g456._g457.HasProperty(memberName, typeName) ||
                            _g456._g458.HasProperty(memberName, typeName))
                    {
                        string value = assignment.Substring(equalsIndex + 1).Trim();
                        // lineIndex advances before each insert, so the member lines keep their
                        // source order and the caller's index ends on the last inserted line.
                        lineIndex++;
                        if (isAssignment)
                            lines.Insert(lineIndex, ElvaLin_g1460._g1468 + assignedVariable + "." + _g1906._g1964 + memberName + "(" + value + ");");
                        else
                            lines.Insert(lineIndex, ElvaLin_g1460._g1468 + tempVariable + "." + _g1906._g1964 + memberName + "(" + value + ");");
                    }
                    else
                    {
                        lineIndex++;
                        if (isAssignment)
                            lines.Insert(lineIndex, ElvaLin_g1460._g1468 + assignedVariable + "." + assignment + ";");
                        else
                            lines.Insert(lineIndex, ElvaLin_g1460._g1468 + tempVariable + "." + assignment + ";");
                    }
                }
                if (!isAssignment)
                {
                    // The whole span from the keyword to the closing brace is replaced with the
                    // temporary in the saved original line.
                    ElvaLin_g1460.ElvaLin_g1490(ref originalLine, originalNewIndex, 1 + closingBrace - originalNewIndex, tempVariable);
                    // When what remains is only the temporary itself, such as "tmp;", it is not
                    // inserted. Otherwise it is inserted after the member lines so it runs once
                    // they are set.
                    if (originalLine.Trim().TrimEnd(';', ' ') == tempVariable)
                        originalLine = "";
                    else
                    {
                        lineIndex++;
                        lines.Insert(lineIndex, ElvaLin_g1460._g1468 + originalLine.TrimStart());
                    }
                }
            }
        }
    }

    /// <summary>
    /// Rebuilds a named-argument list in parameter order and returns true only when it changed the
    /// text. With parameters (a, b, c = 3) and arguments "b: 2, a: 1", the result is "1, 2, 3". It
    /// returns false when there is no ':', when no argument is named, or when a name matches none
    /// of the first parameterCount parameters.
    /// </summary>
    internal static bool ReorderNamedArguments(ref string arguments, int parameterCount, List<ParameterInfo> parameters)
    {
        if (arguments.IndexOf(':') >= 0)
        {
            // " :" is collapsed to ":" so that the "name:" prefix test below works whatever the
            // spacing.
            arguments = arguments.Replace(" :", ":");
            string[] parts = ElvaLin_g1460._g1498(arguments, ',');
            string result = "";
            int namedCount = 0;
            for (int i = 0; i < parts.Length; i++)
            {
                parts[i] = parts[i].Trim();
                int colonIndex = parts[i].IndexOf(':');
                if (colonIndex > -1)
                {
                    string name = parts[i].Substring(0, colonIndex).Trim();
                    // A part containing '?' is taken as a conditional expression whose ':' is not
                    // a name separator, so it is neither validated nor counted.
                    if (name.IndexOf('?') <= -1)
                    {
                        bool found = false;
                        for (int j = 0; j < parameterCount; j++)
                        {
                            if (parameters[j]._g428 == name)
                            {
                                found = true;
                                break;
                            }
                        }
                        if (!found)
                            return false;
                        namedCount++;
                    }
                }
            }
            if (namedCount == 0)
                return false;
            bool matched = false;
            for (int i = 0; i < parameterCount; i++)
            {
                string parameterName = parameters[i]._g428;
                matched = false;
                for (int j = 0; j < parts.Length; j++)
                {
                    // Each parameter takes the argument written as "name:", with the name and
                    // colon removed from the copied value. In the example, parameter a takes "1".
                    if (ElvaLin_g1460._g1472(parts[j], parameterName + ":", true, true))
                    {
                        result += parts[j].Substring(parameterName.Length + ":".Length).Trim();
                        matched = true;
                        break;
                    }
                }
                // The matched flag is reset for each parameter, so a parameter without a named
                // match takes its positional argument or its default value here.
                if (!matched)
                {
                    // Without a named match, the argument at the same position is used, but only
                    // if it is not itself named. Past the end of the argument list, the
                    // parameter's _g2066 text is used, and the loop stops at the first parameter
                    // where that text is empty.
                    if (parts.Length > i)
                    {
                        if (ElvaLin_g1460._g1502(parts[i], ":", 0, false, true) == -1)
                            result += parts[i];
                    }
                    else
                    {
                        if (parameters[i]._g2066.Length <= 0)
                            break;
                        result += parameters[i]._g2066;
                    }
                }
                result += ", ";
            }
            // Each parameter appended ", ", so the trailing separator is trimmed. "1, 2, 3, "
            // becomes "1, 2, 3".
            arguments = result.TrimEnd(',', ' ');
            return true;
        }
        return false;
    }

    /// <summary>
    /// Resolves named arguments in method calls of the form target.Method(...) by finding the
    /// method through reflection and reordering its arguments. A call that cannot be traced to a
    /// typed target sets unresolved, passes CouldNotResolveNamedParameters to _g996._g1012, and
    /// stops the scan. A method that is not found leaves the call unchanged, and nothing is
    /// reported.
    /// </summary>
    internal static void ResolveNamedArguments(ref string line, out bool unresolved)
    {
        unresolved = false;
        if (line.IndexOf(':') == -1)
            return;
        // A line starting with _g1906._g1932 is returned at once, with nothing resolved and
        // nothing reported.
        if (ElvaLin_g1460._g1472(line.TrimStart(), _g1906._g1932, false, true))
            return;
        bool couldNotResolve = false;
        int colonIndex = -1;
        while ((colonIndex = ElvaLin_g1460._g1502(line, ':', colonIndex + 1, false)) > -1)
        {
            if (colonIndex == line.Length - 1)
                return;
            // A "::" pair is stepped over whole, so neither of its colons is treated as a named
            // argument.
            if (line[colonIndex + 1] == ':')
                colonIndex++;
            else
            {
                // The colon must lie inside a parenthesised list. If _g122._g124 finds no
                // enclosing '(', scanning stops without a report.
                int openParen = _g122._g124(line, colonIndex, _g121.Round);
                if (openParen == -1)
                    return;
                int questionIndex = ElvaLin_g1460._g1502(line, '?', openParen, false);
                // A '?' between the '(' and the colon means the colon belongs to a conditional
                // expression. The call is left alone, and the scan continues from the next ':'.
                if (questionIndex <= -1 || questionIndex >= colonIndex)
                {
                    string methodName = ElvaLin_g775.ElvaLin_g780(line.Substring(0, openParen));
                    if (methodName.Length == 0)
                    {
                        couldNotResolve = true;
                        break;
                    }
                    int dotIndex = openParen - methodName.Length - 1;
                    // The method name must be preceded by '.', with at least one character before
                    // it, so that a target expression exists whose type can be looked up.
                    if (dotIndex < 1 || line.Substring(dotIndex, 1) != ".")
                    {
                        couldNotResolve = true;
                        break;
                    }
                    string targetExpression = _g1341._g1379(line, dotIndex, OperatorPrecedence.None);
                    if (targetExpression.Length == 0)
                    {
                        couldNotResolve = true;
                        break;
                    }
                    string targetType = Method_AST.GetVariableTypeName(targetExpression);
                    if (targetType.Length == 0)
                    {
                        couldNotResolve = true;
                        break;
                    }
                    string simpleTypeName = _g1341._g1363(targetType);
                    List<string> namespaces = ProjectTypes.GetProjectTypeKeysForType(simpleTypeName);
                    bool resolved = false;
                    // Each namespace that ProjectTypes lists for the simple type name is tried in
                    // turn. Only one that _g1543._g1596 accepts against the target's type is
                    // searched for assemblies.
                    for (int i = 0; i < namespaces.Count; i++)
                    {
                        string fullTypeName = namespaces[i] + "." + simpleTypeName;
                        if (_g1543._g1596(targetType, fullTypeName))
                        {
                            IEnumerable<string> assemblyNames = ProjectTypes.GetAssembliesForNamespace(namespaces[i]);
                            foreach (string assemblyName in assemblyNames)
                            {
                                if (assemblyName.Length != 0)
                                {
                                    Assembly assembly = _g456._g468(assemblyName);
                                    if (assembly != null)
                                    {
                                        Type type = assembly.GetType(fullTypeName);
                                        if (type != null)
                                        {
                                            int argumentCount = ElvaLin_g1460._g1498(_g122._g123(line, openParen, _g121.Round), ',').Length;
                                            // A method is matched by name and by parameter count
                                            // equal to the number of comma-separated arguments.
                                            // Private, internal and special-name methods, such as
                                            // property accessors and operators, are rejected.
                                            MethodInfo method = type.GetMethods(_g456._g488).FirstOrDefault(m => m.Name == methodName && m.GetParameters().Length == argumentCount);
                                            if (method != null && !method.IsPrivate && !method.IsAssembly && !method.IsSpecialName)
                                            {
                                                System.Reflection.ParameterInfo[] parameterInfos = method.GetParameters();
                                                if (parameterInfos.Length != 0)
                                                {
                                                    string argumentText = _g122._g123(line, openParen, _g121.Round);
                                                    string[] arguments = ElvaLin_g1460._g1498(argumentText, ',');
                                                    if (arguments.Length == parameterInfos.Length)
                                                    {
                                                        List<ParameterInfo> parameters = new List<ParameterInfo>();
                                                        for (int k = 0; k < parameterInfos.Length; k++)
                                                        {
                                                            string defaultValue;
                                                            // Optional parameters keep the default text from
                                                            // _g456._g482, so ReorderNamedArguments can fill
                                                            // omitted trailing arguments.
                                                            if (parameterInfos[k].IsOptional)
                                                                defaultValue = _g456._g482(parameterInfos[k]);
                                                            else
                                                                defaultValue = "";
                                                            parameters.Add(new ParameterInfo(parameterInfos[k].Name, false, false, defaultValue, "", "", "", new GenericTypeIndexes(), false));
                                                        }
                                                        // The original argument length is saved before
                                                        // ReorderNamedArguments replaces argumentText,
                                                        // because the splice must remove exactly the old
                                                        // text after the '('.
                                                        int originalLength = argumentText.Length;
                                                        if (ReorderNamedArguments(ref argumentText, parameterInfos.Length, parameters))
                                                        {
                                                            ElvaLin_g1460.ElvaLin_g1490(ref line, openParen + 1, originalLength, argumentText);
                                                            resolved = true;
                                                            break;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            if (resolved)
                                break;
                        }
                    }
                    // The scan jumps to the closing parenthesis of this call, so the other colons
                    // in the same argument list are not processed again.
                    int closeParen = _g122._g127(line, openParen, _g121.Round);
                    if (closeParen == -1)
                        return;
                    colonIndex = closeParen;
                }
            }
        }
        if (couldNotResolve)
        {
            unresolved = true;
            _g996._g1012(_g994.CouldNotResolveNamedParameters);
        }
    }

    /// <summary>
    /// Turns inline out declarations into a separate declaration before the call. With K =
    /// _g1906._g1952, the argument "K int n" becomes "K n", and "int n;" is handed to _g1341._g1394
    /// for placement. A call whose parentheses are followed by "=&gt;" stops the scan, since it is
    /// a lambda parameter list.
    /// </summary>
    internal static void ConvertOutVariableDeclarations(ref string line, StringBuilder output, List<string> lines, int lineIndex, _g1852 blockContext)
    {
        int openParen = -1;
        while ((openParen = ElvaLin_g1460._g1502(line, '(', openParen + 1, false)) > -1)
        {
            int closeParen = _g122._g127(line, openParen, _g121.Round);
            if (closeParen == -1)
                return;
            if (closeParen + 1 < line.Length && _g1451.ElvaLin_g1455(line.Substring(closeParen + 1).TrimStart(), "=>"))
                return;
            string argumentText = _g122._g123(line, openParen, closeParen).Trim();
            if (argumentText.Length > 0)
            {
                bool changed = false;
                string newArguments = "";
                string[] arguments = ElvaLin_g1460._g1498(argumentText, ',');
                for (int i = 0; i < arguments.Length; i++)
                {
                    if (i > 0)
                        newArguments += ", ";
                    string argument = arguments[i].Trim();
                    if (_g1451.ElvaLin_g1455(argument, _g1906._g1952 + " "))
                    {
                        string[] words = ElvaLin_g1460._g1498(argument, ' ');
                        // Only exactly three words are converted, which is the keyword, the type
                        // and the name. "K n" with no type, or a longer form, is copied as it is.
                        if (words.Length == 3)
                        {
                            changed = true;
                            string typeName = words[1].Trim();
                            string variableName = words[2].Trim();
                            string outArgument = _g1906._g1952 + " " + variableName;
                            newArguments += outArgument;
                            string declaration;
                            // A var declaration has no initializer to take its type from, so it is
                            // declared as Object.
                            if (typeName == "var") declaration = "Object " + variableName + ";";
                            else declaration = typeName + " " + variableName +
                                        ";";
                            ControlBlockType blockType = _g1341._g1393(line, blockContext);
                            bool inserted = false;
                            _g1341._g1394(ref line, blockType, output, declaration,
                                lines, lineIndex, ref inserted, "");
                            // The inserted declaration may shift the line, so the '(' is found
                            // again searching back from its old index, and its matching ')' is
                            // recomputed before the arguments are spliced back.
                            openParen = line.LastIndexOf('(', openParen);
                            closeParen = _g122._g127(line, openParen, _g121.Round);
                        }
                        else
                            newArguments += argument;
                    }
                    else
                       newArguments += argument;
                }
                if (changed)
                {
                    ElvaLin_g1460.ElvaLin_g1490(ref line, openParen + 1, closeParen - openParen - 1, newArguments);
                }
            }
        }
    }
}
