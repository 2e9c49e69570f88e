/*
 * Rewrites uses of overloaded operators in one source line into explicit method calls, and holds a
 * few related per-line helpers. _g814 gets a line, the span of an operand in it (startIndex
 * inclusive, endIndex exclusive) and a list of operator overloads. For each overload it looks for
 * that operator right after or right before the operand and splices in either typeName.method(a,
 * b) or a.method(b). It then recurses on the spliced text so chained operators are converted too.
 * Results come back through ref parameters, and a statement may be inserted into lines. _m10
 * supplies the operator text, while _g816, _g817, _g818 and _g819 each rewrite or test a single
 * line on their own.
 */
using System.Collections.Generic;

internal static partial class _g797 {
    /// <summary>
    /// startIndex and endIndex are kept pointing at the operand, or at the call that replaced it,
    /// after every rewrite, so later overloads in the loop test the updated line. A null lines list
    /// only disables the postfix increment and decrement rewrite. lineIndex is advanced only when a
    /// statement is inserted after the current line.
    /// </summary>
    internal static void _g814(ref string line, string operand, string typeName, List<OperatorOverload> overloads, List<string> lines, ref int lineIndex, ref int startIndex, ref int endIndex) {
        // Redundant parentheses around the operand are stripped first, e.g. "x = (v);" becomes "x
        // = v;", so the operator checks below see the operand next to its neighbours.
        if (_g1460._g1518(line, startIndex - 1) == '(' && _g1460._g1516(line, endIndex) == ')') {
            int openIndex = line.LastIndexOf('(', startIndex - 1);
            bool precededByOperand = false;
            if (openIndex - 1 > -1) {
                char previousChar = _g1460._g1518(line, openIndex - 1);
                // A letter, digit, '_', '>', ')' or ']' before the '(' means the parentheses
                // belong to a call, generic or index expression, so they must stay.
                if (_g775._g778(previousChar) || previousChar == '_' || char.IsDigit(previousChar) || previousChar == '>' || previousChar == ')' || previousChar == ']') {
                    precededByOperand = true;
                }
            }
            if (!precededByOperand) {
                int closeIndex = line.IndexOf(')', endIndex);
                // The pair is removed only when the ')' after the operand is the match of the '('
                // found before it, per _g122._g127, so "(v) + (w)" is not split apart.
                if (closeIndex == _g122._g127(line, openIndex, _g121.Round)) {
                    // The closing paren is removed first so openIndex, which lies before it, stays
                    // valid. Both indices then shift left by one, because one character before the
                    // operand is gone.
                    line = line.Remove(closeIndex, 1);
                    line = line.Remove(openIndex, 1);
                    startIndex -= 1;
                    endIndex -= 1;
                }
            }
        }
        foreach (var overload in overloads) {
            string operatorText = _m10(overload._g794);
            string methodName = overload._g795;
            // In Visual Basic mode _m10 yields keyword forms such as "And" or "<>", but for these
            // six kinds the symbol forms are what this method searches the line for.
            if (App._g36 == _g35.VisualBasic) {
                switch (overload._g794) {
                    case OperatorKind.OpLogicalNot: {
                        operatorText = "!";
                        break; }
                    case OperatorKind.OpInequality: {
                        operatorText = "!=";
                        break; }
                    case OperatorKind.OpBitwiseAnd: {
                        operatorText = "&";
                        break; }
                    case OperatorKind.OpBitwiseOr: {
                        operatorText = "|";
                        break; }
                    case OperatorKind.OpExclusiveOr: {
                        operatorText = "^";
                        break; }
                    case OperatorKind.OpOnesComplement: {
                        operatorText = "~";
                        break; }
                }
            }
            // For binary kinds, the operand is tried first as the left side (operator after it)
            // and then, for _g796 overloads, as the right side (operator before it).
            switch (overload._g794) {
                case OperatorKind.OpAddition:
                case OperatorKind.OpBitwiseAnd:
                case OperatorKind.OpBitwiseOr:
                case OperatorKind.OpDivision:
                case OperatorKind.OpEquality:
                case OperatorKind.OpExclusiveOr:
                case OperatorKind.OpGreaterThan:
                case OperatorKind.OpGreaterThanOrEqual:
                case OperatorKind.OpInequality:
                case OperatorKind.OpLeftShift:
                case OperatorKind.OpLessThan:
                case OperatorKind.OpLessThanOrEqual:
                case OperatorKind.OpModulus:
                case OperatorKind.OpMultiply:
                case OperatorKind.OpRightShift:
                case OperatorKind.OpSubtraction: {
                    if (_g1451._g1455(line.Substring(endIndex).TrimStart(), operatorText)) {
                        bool convertRight = true;
                        switch (overload._g794) {
                            case OperatorKind.OpAddition:
                            case OperatorKind.OpBitwiseAnd:
                            case OperatorKind.OpBitwiseOr:
                            case OperatorKind.OpDivision:
                            case OperatorKind.OpExclusiveOr:
                            case OperatorKind.OpLeftShift:
                            case OperatorKind.OpModulus:
                            case OperatorKind.OpMultiply:
                            case OperatorKind.OpRightShift:
                            case OperatorKind.OpSubtraction: {
                                // For arithmetic, bitwise and shift kinds, _g1341._g1354 gets the
                                // first chance to rewrite the line. When it returns true the whole
                                // method returns, so no remaining overload is tried.
                                if (_g1341._g1354(ref line, operand, operatorText, endIndex)) {
                                    return;
                                }
                                break; }
                        }
                        // A match is rejected when the operator is only the start of a longer one.
                        // For a '>' overload, "v >= 3" or "v >> 1" must not count as '>'. The same
                        // holds for '<' before "<<", "<=" or "<>", for '+' before "++" and for '-'
                        // before "--".
                        if (convertRight && overload._g794 == OperatorKind.OpGreaterThan) {
                            if (_g1451._g1455(line.Substring(endIndex).TrimStart(), ">>") || _g1451._g1455(line.Substring(endIndex).TrimStart(), ">=")) {
                                convertRight = false;
                            }
                        } else if (convertRight && overload._g794 == OperatorKind.OpLessThan) {
                            if (_g1451._g1455(line.Substring(endIndex).TrimStart(), "<<") || _g1451._g1455(line.Substring(endIndex).TrimStart(), "<=") || _g1451._g1455(line.Substring(endIndex).TrimStart(), "<>")) {
                                convertRight = false;
                            }
                        } else if (convertRight && overload._g794 == OperatorKind.OpAddition) {
                            if (_g1451._g1455(line.Substring(endIndex).TrimStart(), "++")) {
                                convertRight = false;
                            }
                        } else if (convertRight && overload._g794 == OperatorKind.OpSubtraction) {
                            if (_g1451._g1455(line.Substring(endIndex).TrimStart(), "--")) {
                                convertRight = false;
                            }
                        }
                        if (convertRight) {
                            int operatorIndex = _g1451._g1458(line, operatorText, endIndex);
                            int afterOperator = operatorIndex + operatorText.Length;
                            bool removedDereference = false;
                            // A '*' right after the operator is removed before the right operand
                            // is read, and the removal is remembered for the parenthesis cleanup
                            // below.
                            if (afterOperator < line.Length && _g1460._g1516(line, afterOperator) == '*') {
                                int starIndex = line.IndexOf('*', afterOperator);
                                line = line.Remove(starIndex, 1);
                                removedDereference = true;
                            }
                            // The right operand text is read by _g1341._g1380, starting from the
                            // last character of the operator.
                            string rightOperand = _g1341._g1380(line, afterOperator - 1, OperatorPrecedence.None);
                            // This break leaves the outer switch, so the overload is skipped
                            // entirely, including the left-side check, and the loop moves on to
                            // the next overload.
                            if (overload._g794 == OperatorKind.OpAddition && _g1543._g1554(rightOperand.Trim())) {
                                break;
                            }
                            if (rightOperand.Length > 0) {
                                // After a removed '*', parentheses wrapping the whole right
                                // operand, as in "(p)", are dropped from both the operand text and
                                // the line. The length check confirms that the matched pair spans
                                // exactly the trimmed operand.
                                if (removedDereference && _g1451._g1453(rightOperand.TrimStart(), '(') && _g1451._g1454(rightOperand.TrimEnd(), ')')) {
                                    int parenOpen = line.IndexOf('(', afterOperator - 1);
                                    int parenClose = _g122._g127(line, parenOpen, _g121.Round);
                                    if (parenClose + 1 - parenOpen == rightOperand.Trim().Length) {
                                        int innerOpen = rightOperand.IndexOf('(');
                                        int innerClose = rightOperand.LastIndexOf(')');
                                        rightOperand = rightOperand.Remove(innerClose, 1);
                                        rightOperand = rightOperand.Remove(innerOpen, 1);
                                        // Close before open again, so the earlier index is not
                                        // shifted.
                                        line = line.Remove(parenClose, 1);
                                        line = line.Remove(parenOpen, 1);
                                    }
                                }
                                // An == or != comparison against _g1906._g1979 is left as written.
                                if ((overload._g794 == OperatorKind.OpEquality || overload._g794 == OperatorKind.OpInequality) && rightOperand.Trim() == _g1906._g1979) {
                                    break;
                                }
                                // The replaced span runs from the operand's start through the last
                                // character of the right operand, so operandEnd is an inclusive
                                // index.
                                int operandIndex = _g1451._g1458(line, rightOperand, afterOperator);
                                int operandEnd = (operandIndex + rightOperand.Length) - 1;
                                string replacement;
                                // _g796 picks the form: true gives typeName.method(left, right),
                                // false gives left.method(right). With typeName "Vec" and method
                                // "Add", "x = a + b;" becomes "x = Vec.Add(a, b);" or "x =
                                // a.Add(b);".
                                if (overload._g796) {
                                    replacement = typeName + "." + methodName + "(" + operand + ", " + rightOperand.Trim() + ")";
                                } else {
                                    replacement = operand + "." + methodName + "(" + rightOperand.Trim() + ")";
                                }
                                _g1460._g1490(ref line, startIndex, (operandEnd + 1) - startIndex, replacement);
                                int nestedStart = startIndex;
                                int nestedEnd = startIndex + replacement.Length;
                                int originalStart = nestedStart;
                                // Recursing with the new call text as the operand converts chains.
                                // In "a + b + c", the call "Vec.Add(a, b)" is then followed by "+
                                // c" and becomes "Vec.Add(Vec.Add(a, b), c)".
                                _g814(ref line, replacement, typeName, overloads, lines, ref lineIndex, ref nestedStart, ref nestedEnd);
                                // If the recursive call stripped parentheses just before the call
                                // text, its start moved left, and startIndex is shifted by the
                                // same amount.
                                if (originalStart != nestedStart) {
                                    startIndex += nestedStart - originalStart;
                                }
                                int previousStart = startIndex;
                                // The operand is located again from startIndex; when _g1503
                                // returns -1, _g1506 searches from the saved position. endIndex is
                                // then rebuilt from the found start.
                                startIndex = _g1460._g1503(line, operand, startIndex, false, true, false);
                                if (startIndex == -1) {
                                    startIndex = _g1460._g1506(line, operand, previousStart, false, true);
                                }
                                endIndex = startIndex + operand.Length;
                            }
                        }
                    }
                    // The left-side form is tried only for overloads with _g796 set, and only when
                    // the text before the operand ends with the operator.
                    if (startIndex > 0 && _g1451._g1456(line.Substring(0, startIndex).TrimEnd(), operatorText) && overload._g796) {
                        bool convertLeft = true;
                        // When the operand is directly followed by '(', '.' or '[', it is only the
                        // head of a call, member access or index. The operator then applies to
                        // that larger expression and is not converted here.
                        if (endIndex < line.Length) {
                            char nextChar = _g1460._g1516(line, endIndex);
                            switch (nextChar) {
                                case '(': case '.':
                                case '[': {
                                    convertLeft = false;
                                    break; }
                            }
                        }
                        // This is the same longer-operator guard on the left side, e.g. a '>'
                        // overload is skipped when the text before ends with ">>" or ">=".
                        if (convertLeft && overload._g794 == OperatorKind.OpGreaterThan) {
                            if (_g1451._g1456(line.Substring(0, startIndex).TrimEnd(), ">>") || _g1451._g1456(line.Substring(0, startIndex).TrimEnd(), ">=")) {
                                convertLeft = false;
                            }
                        } else if (convertLeft && overload._g794 == OperatorKind.OpLessThan) {
                            if (_g1451._g1456(line.Substring(0, startIndex).TrimEnd(), "<<") || _g1451._g1456(line.Substring(0, startIndex).TrimEnd(), "<=") || _g1451._g1456(line.Substring(0, startIndex).TrimEnd(), "<>")) {
                                convertLeft = false;
                            }
                        } else if (convertLeft && overload._g794 == OperatorKind.OpAddition) {
                            if (_g1451._g1456(line.Substring(0, startIndex).TrimEnd(), "++")) {
                                convertLeft = false;
                            }
                        } else if (convertLeft && overload._g794 == OperatorKind.OpSubtraction) {
                            if (_g1451._g1456(line.Substring(0, startIndex).TrimEnd(), "--")) {
                                convertLeft = false;
                            }
                        }
                        if (convertLeft) {
                            // The left operand is read by _g1341._g1379 backwards from the
                            // operator position that _g1451._g1459 finds before the operand.
                            int leftOperatorIndex = _g1451._g1459(line, operatorText, startIndex - 1);
                            string leftOperand = _g1341._g1379(line, leftOperatorIndex, OperatorPrecedence.None);
                            // As on the right side, an addition whose left operand passes
                            // _g1543._g1554 is left alone, and == or != against _g1906._g1979
                            // breaks out of the outer switch.
                            if (overload._g794 != OperatorKind.OpAddition || !_g1543._g1554(leftOperand.Trim())) {
                                if (leftOperand.Length > 0) {
                                    if (overload._g794 == OperatorKind.OpEquality || overload._g794 == OperatorKind.OpInequality) {
                                        if (leftOperand.Trim() == _g1906._g1979) {
                                            break;
                                        }
                                    }
                                    int leftOperandIndex = _g1451._g1459(line, leftOperand, startIndex);
                                    int operandEndIndex = startIndex + operand.Length;
                                    string leftReplacement;
                                    if (overload._g796) {
                                        leftReplacement = typeName + "." + methodName + "(" + leftOperand.Trim() + ", " + operand + ")";
                                    } else {
                                        leftReplacement = operand + "." + methodName + "(" + leftOperand.Trim() + ")";
                                    }
                                    // The replaced span runs from the left operand's start up to
                                    // the operand's exclusive end, e.g. "x = b + a;" becomes "x =
                                    // Vec.Add(b, a);".
                                    _g1460._g1490(ref line, leftOperandIndex, operandEndIndex - leftOperandIndex, leftReplacement);
                                    int innerStart = leftOperandIndex;
                                    int innerEnd = leftOperandIndex + leftReplacement.Length;
                                    // Recursion converts further operators around the new call;
                                    // afterwards startIndex and endIndex are recomputed by
                                    // searching from leftOperandIndex.
                                    _g814(ref line, leftReplacement, typeName, overloads, lines, ref lineIndex, ref innerStart, ref innerEnd);
                                    startIndex = _g1460._g1503(line, operand, leftOperandIndex, false, true, false);
                                    if (startIndex == -1) {
                                        startIndex = _g1460._g1506(line, operand, leftOperandIndex, false, true);
                                    }
                                    endIndex = startIndex + operand.Length;
                                }
                            }
                        }
                    }
                    break; }
                // Prefix forms are detected by the operator text ending the line before the
                // operand. A postfix ++ or -- is handled only when no prefix match exists.
                case OperatorKind.OpDecrement:
                case OperatorKind.OpIncrement:
                case OperatorKind.OpLogicalNot:
                case OperatorKind.OpOnesComplement:
                case OperatorKind.OpUnaryNegation:
                case OperatorKind.OpUnaryPlus: {
                    if (_g1451._g1456(line.Substring(0, startIndex).TrimEnd(), operatorText)) {
                        char followingChar = _g1460._g1516(line, endIndex);
                        // A following '.' or '[' means the prefix applies to a longer expression,
                        // so this overload is skipped.
                        switch (followingChar) {
                            case '.': case '[':
                                continue;
                        }
                        // A '+' preceded by "++", or a '-' preceded by "--", is part of an
                        // increment or decrement, not a unary sign.
                        if (overload._g794 == OperatorKind.OpUnaryPlus) {
                            if (_g1451._g1456(line.Substring(0, startIndex).TrimEnd(), "++")) {
                                break;
                            }
                        } else if (overload._g794 == OperatorKind.OpUnaryNegation) {
                            if (_g1451._g1456(line.Substring(0, startIndex).TrimEnd(), "--")) {
                                break;
                            }
                        }
                        int unaryIndex = _g1451._g1459(line, operatorText, startIndex);
                        if (overload._g794 == OperatorKind.OpUnaryNegation || overload._g794 == OperatorKind.OpUnaryPlus) {
                            // For '+' and '-', a letter, digit, '_', ')' or ']' just before the
                            // operator makes it binary, as in "a -v", so the unary overload does
                            // not apply.
                            if (unaryIndex > 0) {
                                char precedingChar = _g1460._g1518(line, unaryIndex - 1);
                                if (_g775._g778(precedingChar) || char.IsDigit(precedingChar) || precedingChar == '_' || precedingChar == ')' || precedingChar == ']') {
                                    break;
                                }
                            }
                        }
                        // The span from the operator through the operand's end is replaced, e.g.
                        // "-v" becomes "Vec.Neg(v)" or "v.Neg()" depending on _g796.
                        if (overload._g796) {
                            _g1460._g1490(ref line, unaryIndex, (endIndex - unaryIndex), typeName + "." + methodName + "(" + operand + ")");
                        } else {
                            _g1460._g1490(ref line, unaryIndex, (endIndex - unaryIndex), operand + "." + methodName + "()");
                        }
                        startIndex = _g1460._g1503(line, operand, unaryIndex, false, true, false);
                        endIndex = startIndex + operand.Length;
                    } else if (overload._g794 == OperatorKind.OpIncrement || overload._g794 == OperatorKind.OpDecrement) {
                        // A postfix ++ or -- is rewritten only when the caller passed the lines
                        // list, because the last case below inserts a new line into it.
                        if (_g1451._g1455(line.Substring(endIndex).TrimStart(), operatorText) && lines != null) {
                            int postfixIndex = _g1451._g1458(line, operatorText, endIndex);
                            // When the statement is nothing but the operand and the operator, as
                            // in "v++;", the whole line is rebuilt as one call statement after the
                            // prefix that _g1460._g1467 returns for the line.
                            if (line.Remove(postfixIndex, operatorText.Length).Trim().TrimEnd(';') == operand) {
                                if (overload._g796) {
                                    line = _g1460._g1467(line) + typeName + "." + methodName + "(" + operand + ");";
                                    startIndex = _g1460._g1503(line, operand, startIndex, false, true, false);
                                    endIndex = startIndex + operand.Length;
                                } else {
                                    line = _g1460._g1467(line) + operand + "." + methodName + "();";
                                }
                            } else if (_g1460._g1472(line.TrimStart(), _g1906._g1932, false, true) && _g1460._g1518(line, startIndex - 1) == ';') {
                                int postfixEnd = postfixIndex + operatorText.Length;
                                if (overload._g796) {
                                    _g1460._g1490(ref line, startIndex, (postfixEnd - startIndex), typeName + "." + methodName + "(" + operand + ")");
                                    startIndex = _g1460._g1503(line, operand, startIndex, false, true, false);
                                    endIndex = startIndex + operand.Length;
                                } else {
                                    _g1460._g1490(ref line, startIndex, (postfixEnd - startIndex), operand + "." + methodName + "()");
                                }
                            } else {
                                string trimmedLine = line.TrimStart();
                                // For lines starting with any of these four keywords, the
                                // increment is not converted. _g996._g1012 records the case
                                // instead, and the line stays unchanged.
                                if (_g1460._g1472(trimmedLine, _g1906._g1936, false, true) || _g1460._g1472(trimmedLine, _g1906._g1922, false, true) || _g1460._g1472(trimmedLine, _g1906._g1978, false, true) || _g1460._g1472(trimmedLine, _g1906._g1932, false, true)) {
                                    _g996._g1012(_g994.CallsToPostIncrementAndPostIncrementInControlStatements);
                                } else {
                                    // Otherwise the operator is removed and the call becomes a new
                                    // statement after the current line, so the current line still
                                    // reads the old value, matching post-increment order.
                                    // lineIndex ends up pointing at the inserted statement.
                                    lineIndex += 1;
                                    int insertIndex = lineIndex;
                                    line = line.Remove(postfixIndex, operatorText.Length);
                                    string newLine;
                                    if (overload._g796) {
                                        newLine = _g1460._g1468 + typeName + "." + methodName + "(" + operand + ");";
                                    } else {
                                        newLine = _g1460._g1468 + operand + "." + methodName + "();";
                                    }
                                    lines.Insert(insertIndex, newLine);
                                }
                            }
                        }
                    }
                    break; }
            }
        }
    }

    /// <summary>
    /// When _g811 recognizes an operator kind in the line, _g1906._g1951 followed by a space and
    /// the operator text is replaced by the enum member's name. For example, with OpMultiply that
    /// keyword followed by " *" becomes "OpMultiply". A line for which _g811 returns OpNotConverted
    /// stays unchanged.
    /// </summary>
    internal static void _g816(ref string line) {
        OperatorKind op = _g811(line);
        if (op != OperatorKind.OpNotConverted) {
            string opName = op.ToString();
            line = line.Replace(_g1906._g1951 + " " + _m10(op), opName);
        }
    }

    /// <summary>
    /// Maps an operator kind to its source text, with And, Or, Xor, &lt;&gt; and Not in Visual
    /// Basic mode. Addition and unary plus both give "+", and subtraction and unary negation both
    /// give "-", so only the kind tells binary from unary. Kinds without a case, such as
    /// OpNotConverted, give an empty string.
    /// </summary>
    private static string _m10(OperatorKind op) {
        switch (op) {
            case OperatorKind.OpAddition: {
                return "+"; }
            case OperatorKind.OpBitwiseAnd: {
                if (App._g36 == _g35.VisualBasic) {
                    return "And";
                } else {
                    return "&";
                } }
            case OperatorKind.OpBitwiseOr: {
                if (App._g36 == _g35.VisualBasic) {
                    return "Or";
                } else {
                    return "|";
                } }
            case OperatorKind.OpDecrement: {
                return "--"; }
            case OperatorKind.OpDivision: {
                return "/"; }
            case OperatorKind.OpEquality: {
                return "=="; }
            case OperatorKind.OpExclusiveOr: {
                if (App._g36 == _g35.VisualBasic) {
                    return "Xor";
                } else {
                    return "^";
                } }
            case OperatorKind.OpGreaterThan: {
                return ">"; }
            case OperatorKind.OpGreaterThanOrEqual: {
                return ">="; }
            case OperatorKind.OpIncrement: {
                return "++"; }
            case OperatorKind.OpInequality: {
                if (App._g36 == _g35.VisualBasic) {
                    return "<>";
                } else {
                    return "!=";
                } }
            case OperatorKind.OpLeftShift: {
                return "<<"; }
            case OperatorKind.OpLessThan: {
                return "<"; }
            case OperatorKind.OpLessThanOrEqual: {
                return "<="; }
            case OperatorKind.OpLogicalNot: {
                if (App._g36 == _g35.VisualBasic) {
                    return "Not";
                } else {
                    return "!";
                } }
            case OperatorKind.OpModulus: {
                return "%"; }
            case OperatorKind.OpMultiply: {
                return "*"; }
            case OperatorKind.OpOnesComplement: {
                return "~"; }
            case OperatorKind.OpRightShift: {
                return ">>"; }
            case OperatorKind.OpSubtraction: {
                return "-"; }
            case OperatorKind.OpUnaryNegation: {
                return "-"; }
            case OperatorKind.OpUnaryPlus: {
                return "+"; }
        }
        return "";
    }

    /// <summary>
    /// The line is normalized by _g1451._g1452 and then tested by _g1451._g1455 against several
    /// keywords each followed directly by '(', including the literal "synchronized(". It is also
    /// tested by _g1460._g1472 against five more keywords. The method returns true on the first
    /// match and false otherwise. _g1906._g1922 is itself normalized before '(' is appended.
    /// </summary>
    internal static bool _g817(string line) {
        string normalized = _g1451._g1452(line);
        if (_g1451._g1455(normalized, _g1906._g1936 + "(") || _g1451._g1455(normalized, _g1451._g1452(_g1906._g1922) + "(") || _g1451._g1455(normalized, _g1906._g1932 + "(") || _g1451._g1455(normalized, _g1906._g1978 + "(") || _g1460._g1472(normalized, _g1906._g1919, false, true) || _g1460._g1472(normalized, _g1906._g1921, false, true) || _g1460._g1472(normalized, _g1906._g1972, false, true) || _g1460._g1472(normalized, _g1906._g1913, false, true) || _g1460._g1472(normalized, _g1906._g1930, false, true) || _g1451._g1455(normalized, _g1906._g1968 + "(") || _g1451._g1455(normalized, "synchronized(")) {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Finds the _g1906._g1912 keyword and takes the rest of the line, trimmed of ':' and spaces,
    /// as the label. When _g1341._g1385 accepts the label, its first and last characters are
    /// dropped and the line is rebuilt as prefix, keyword, a space, label and ':'. A line without
    /// the keyword returns unchanged.
    /// </summary>
    internal static void _g818(ref string line) {
        int keywordIndex = _g1451._g1458(line, _g1906._g1912);
        if (keywordIndex == -1) {
            return;
        }
        string label = line.Substring(keywordIndex + _g1906._g1912.Length).Trim().TrimEnd(':', ' ');
        if (_g1341._g1385(label)) {
            label = label.Substring(1, label.Length - 2);
            line = _g1460._g1467(line) + _g1906._g1912 + " " + label + ":";
        }
    }

    internal static void _g819(ref string line, string typeName, PrimitiveType typeCode, int startIndex, int endIndex) {
        // Primitive codes accepted by _g1543._g1574, except Decimal, plus Char use the wrapper
        // name from _g839. Any other type is handled only when _g287._g64 accepts its type name.
        if (_g1543._g1574(typeCode) && typeCode != PrimitiveType.Decimal || typeCode == PrimitiveType.Char) {
            string javaType = _g839(typeCode);
            // An empty name from _g839 leaves the line untouched.
            if (javaType.Length > 0) {
                // The replaced span includes endIndex, hence the length 1 + endIndex - startIndex;
                // start 4 and end 13 replace ten characters. A Byte size is written as the literal
                // 1, since Byte.SIZE / Byte.SIZE is one.
                if (javaType == "Byte") {
                    _g1460._g1490(ref line, startIndex, 1 + endIndex - startIndex, "1");
                    return;
                }
                // For a wrapper name W the text becomes "(W.SIZE / Byte.SIZE)", the bit size
                // divided by the eight bits of Byte.SIZE, which gives a byte count.
                _g1460._g1490(ref line, startIndex, 1 + endIndex - startIndex, "(" + javaType + ".SIZE / Byte.SIZE)");
            }
        } else if (_g287._g64(typeName)) {
            // Types accepted by _g287._g64 get the same size expression built from their own name.
            _g1460._g1490(ref line, startIndex, 1 + endIndex - startIndex, "(" + typeName + ".SIZE / Byte.SIZE)");
        }
    }
}
