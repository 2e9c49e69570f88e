/*
 * Rewrites single lines of C#, VB or C++ source text into Java during conversion, using string
 * search and the Support, ControlFlowBraceCheck and CommonHelperFunctions utilities rather than a
 * parse tree. Many methods edit the current line through a ref parameter. Some also insert lines
 * into the caller's allLines list or append text to a preAppend builder, so callers must pass the
 * same list and index they are walking. Much of the behaviour depends on
 * ConvertCode.ConversionLanguage. GetOperatorType and BooleanOperatorToString recognise operator
 * overload declarations and their symbols, which InsertOperatorMethods and
 * ReplaceOperatorDeclaration turn into method calls and names; other members write Java
 * boilerplate into a StringBuilder or split finished code into one file per type.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

internal static class JavaHelperFunctions
{
    /// <summary>
    /// Prefix for generated temporary reference variable names. GetTempRefVariableName appends the
    /// type's short name and, from the second request on, a count. While the same name-count
    /// dictionary is passed in, type a.b.Point gives tempRef_Point and then tempRef_Point2.
    /// </summary>
    internal const string TempRefVariable = "tempRef_";
    /// <summary>
    /// Base name for exception variables that ConvertCatchStatements invents for catch clauses
    /// lacking one. The first in a scanned range gets e and later ones e2, e3 and so on, because
    /// the counter is local to each call.
    /// </summary>
    internal const string ExceptionVariable = "e";
    /// <summary>
    /// Method name that InsertClonedVariables appends as .clone() after an assigned or passed
    /// variable; InsertCloneableFunction writes the clone() signature as literal text instead.
    /// </summary>
    internal const string CloneMethod = "clone";

    /// <summary>
    /// A list of arithmetic operators for which there are equivalent method names.
    /// </summary>
    private static List<OperatorOverload> _operatorMethodNames = new List<OperatorOverload>
    {
        new OperatorOverload(OverloadableOperator.OpAddition, "add", false),
        new OperatorOverload(OverloadableOperator.OpMultiply, "multiply", false),
        new OperatorOverload(OverloadableOperator.OpDivision, "divide", false),
        new OperatorOverload(OverloadableOperator.OpSubtraction, "subtract", false),
        new OperatorOverload(OverloadableOperator.OpUnaryNegation, "negate", false)
    };

    /// <summary>
    /// Shows the user a message about variable names that are not allowed in Java.
    /// </summary>
    internal static void CheckVariableName(string VariableName)
    {
        if (Escapes.CheckKeyword(VariableName))
            ConversionErrorForm.Add(ErrorCode.ToDo, VariableName + " is a keyword in Java. Change the name:");
    }

    /// <summary>
    /// Gets the operator overload instructions header.
    /// </summary>
    internal static string OperatorOverloadInstructionsHeader
    {
        // Built on every read, so it carries whatever Application.ProductName reports for the
        // running WinForms assembly.
        get { return "The following operator overload is not converted by " + Application.ProductName + ":"; }
    }

    /// <summary>
    /// Gets the type of operator present in the line of code.
    /// </summary>
    internal static OverloadableOperator GetOperatorType(string lineOfCode)
    {
        // Classification is plain substring search for the operator keyword, a space and a symbol,
        // so longer symbols are tested before the shorter ones they contain. VB-only spellings
        // (Not, And, Or, Xor, <>, Mod) are tested in this branch, C-style ones in the else branch,
        // and symbols both share follow afterwards. The first match wins, and + and - are left to
        // the parameter-count test at the end.
        if (ConvertCode.ConversionLanguage == SourceLanguage.VBCode)
        {
            // VB writes the keyword capitalised, so it is lowered to Keywords.Operator before the
            // Contains tests. lineOfCode is a by-value parameter, so the caller's string keeps its
            // casing.
            Support.ReplaceKeyword(ref lineOfCode, Support.Capitalize(Keywords.Operator), Keywords.Operator, false, false, true);

            if (lineOfCode.Contains(Keywords.Operator + " Not"))
                return OverloadableOperator.OpLogicalNot;
            if (lineOfCode.Contains(Keywords.Operator + " And"))
                return OverloadableOperator.OpBitwiseAnd;
            if (lineOfCode.Contains(Keywords.Operator + " Or"))
                return OverloadableOperator.OpBitwiseOr;
            if (lineOfCode.Contains(Keywords.Operator + " Xor"))
                return OverloadableOperator.OpExclusiveOr;
            if (lineOfCode.Contains(Keywords.Operator + " <>"))
                return OverloadableOperator.OpInequality;
            // Both = and == are accepted as VB equality spellings.
            if (lineOfCode.Contains(Keywords.Operator + " =") ||
                lineOfCode.Contains(Keywords.Operator + " =="))
                return OverloadableOperator.OpEquality;
            if (lineOfCode.Contains(Keywords.Operator + " Mod") ||
                lineOfCode.Contains(Keywords.Operator + " %"))
                return OverloadableOperator.OpModulus;
        }
        else
        {
            // The text for operator + is a prefix of the text for operator ++, so ++ and -- must
            // be recognised here, before the parameter-count test below would read them as unary
            // plus or negation.
            if (lineOfCode.Contains(Keywords.Operator + " ++"))
                return OverloadableOperator.OpIncrement;
            if (lineOfCode.Contains(Keywords.Operator + " --"))
                return OverloadableOperator.OpDecrement;
            if (lineOfCode.Contains(Keywords.Operator + " =="))
                return OverloadableOperator.OpEquality;
            // != must be tested before ! because the text for operator != also contains the text
            // for operator !; in the other order an inequality overload would be classified as
            // logical not.
            if (lineOfCode.Contains(Keywords.Operator + " !="))
                return OverloadableOperator.OpInequality;
            if (lineOfCode.Contains(Keywords.Operator + " !"))
                return OverloadableOperator.OpLogicalNot;
            if (lineOfCode.Contains(Keywords.Operator + " ~"))
                return OverloadableOperator.OpOnesComplement;
            if (lineOfCode.Contains(Keywords.Operator + " %"))
                return OverloadableOperator.OpModulus;
            if (lineOfCode.Contains(Keywords.Operator + " &"))
                return OverloadableOperator.OpBitwiseAnd;
            if (lineOfCode.Contains(Keywords.Operator + " |"))
                return OverloadableOperator.OpBitwiseOr;
            if (lineOfCode.Contains(Keywords.Operator + " ^"))
                return OverloadableOperator.OpExclusiveOr;
        }

        // Symbols shared by both languages. Each two-character form comes before its one-character
        // prefix: operator <= contains operator <, so testing < first would turn a less-or-equal
        // overload into less-than. The same holds for <<, >> and >=.
        if (lineOfCode.Contains(Keywords.Operator + " *"))
            return OverloadableOperator.OpMultiply;
        if (lineOfCode.Contains(Keywords.Operator + " /"))
            return OverloadableOperator.OpDivision;
        if (lineOfCode.Contains(Keywords.Operator + " <<"))
            return OverloadableOperator.OpLeftShift;
        if (lineOfCode.Contains(Keywords.Operator + " <="))
            return OverloadableOperator.OpLessThanOrEqual;
        if (lineOfCode.Contains(Keywords.Operator + " <"))
            return OverloadableOperator.OpLessThan;
        if (lineOfCode.Contains(Keywords.Operator + " >>"))
            return OverloadableOperator.OpRightShift;
        if (lineOfCode.Contains(Keywords.Operator + " >="))
            return OverloadableOperator.OpGreaterThanOrEqual;
        if (lineOfCode.Contains(Keywords.Operator + " >"))
            return OverloadableOperator.OpGreaterThan;

        // + and - each name two overloads, so the parameter count decides. "operator +(Vec a, Vec
        // b)" has two comma-separated parameters and gives OpAddition; "operator -(Vec a)" has one
        // and gives OpUnaryNegation.
        int opPos = 0, opNegPos = 0;
        string args;
        string[] arrArgs;
        opPos = lineOfCode.IndexOf(Keywords.Operator + " +");
        opNegPos = lineOfCode.IndexOf(Keywords.Operator + " -");

        if (opPos > -1) // Test for Unary Plus (+i) or Addition (a +b).
        {
            // The first '(' after the operator starts the parameter list.
            // SubstringInBetweenTwoChars takes its contents and SplitWithRounding splits them on
            // commas. An empty list, or one with more than two entries, falls through to
            // OpNotConverted.
            int startOfArgs = lineOfCode.IndexOf('(', opPos);
            args = Support.SubstringInBetweenTwoChars(lineOfCode, startOfArgs, DelimiterType.Round);
            if (args.Length > 0)
            {
                arrArgs = Support.SplitWithRounding(args, ',');
                if (arrArgs.Length == 1)
                    return OverloadableOperator.OpUnaryPlus;
                if (arrArgs.Length == 2)
                    return OverloadableOperator.OpAddition;
            }
        }
        else if (opNegPos > -1) // Test for Unary Negation (-i) or Subtraction (c -b).
        {
            int startOfArgs = lineOfCode.IndexOf('(', opNegPos);
            args = Support.SubstringInBetweenTwoChars(lineOfCode, startOfArgs, DelimiterType.Round);
            if (args.Length > 0)
            {
                arrArgs = Support.SplitWithRounding(args, ',');
                if (arrArgs.Length == 1)
                    return OverloadableOperator.OpUnaryNegation;
                if (arrArgs.Length == 2)
                    return OverloadableOperator.OpSubtraction;
            }
        }

        // Reached when no symbol test matched or the +/- parameter count was neither one nor two;
        // BooleanOperatorToString maps this value to an empty string.
        return OverloadableOperator.OpNotConverted;
    }

    /// <summary>
    /// Gets a list of arithmetic operators for which there are equivalent method names.
    /// </summary>
    internal static List<OperatorOverload> OperatorMethodNames
    {
        // Returns the shared static list itself, not a copy, so anything a caller adds or removes
        // is seen by every later caller.
        get { return _operatorMethodNames; }
    }

    /// <summary>
    /// Replaces operators applied to a temporary reference variable with calls to the
    /// methods that implement the operator overloads.
    /// </summary>
    internal static void InsertOperatorMethods(ref string lineOfCode, string tempRefVariable,
        string typeName, List<OperatorOverload> listOfOperatorMethods, ref int pos, ref int operatorPos)
    {
        // pos must point at the start of tempRefVariable in lineOfCode, and operatorPos just past
        // it. Each overload in listOfOperatorMethods is tried in turn: binary ones look for their
        // symbol right after the variable, unary ones for it right before. A match replaces the
        // whole expression with a method call. pos and operatorPos are then moved onto the first
        // temp variable in the rewritten text, so later overloads in the loop and the caller work
        // from valid positions.
        string operatorSymbol;
        int opPos, endOfStatement, opEndPos;
        string statement;
        int statementPos;

        foreach (OperatorOverload item in listOfOperatorMethods)
        {
            // BooleanOperatorToString yields VB words such as And or <> for VB input. The matching
            // below is done against C-style symbols, so for VB those operators are swapped to !,
            // !=, &, | and ^.
            operatorSymbol = BooleanOperatorToString(item.Operator);

            if (ConvertCode.ConversionLanguage == SourceLanguage.VBCode)
            {
                if (item.Operator == OverloadableOperator.OpLogicalNot)
                    operatorSymbol = "!";
                else if (item.Operator == OverloadableOperator.OpInequality)
                    operatorSymbol = "!=";
                else if (item.Operator == OverloadableOperator.OpBitwiseAnd)
                    operatorSymbol = "&";
                else if (item.Operator == OverloadableOperator.OpBitwiseOr)
                    operatorSymbol = "|";
                else if (item.Operator == OverloadableOperator.OpExclusiveOr)
                    operatorSymbol = "^";
            }

            // The first group holds binary operators, which must follow the temp variable. The
            // second holds unary operators plus increment and decrement, which may precede it or,
            // for ++ and --, follow it.
            switch (item.Operator)
            {
                case OverloadableOperator.OpAddition:
                case OverloadableOperator.OpBitwiseAnd:
                case OverloadableOperator.OpBitwiseOr:
                case OverloadableOperator.OpDivision:
                case OverloadableOperator.OpEquality:
                case OverloadableOperator.OpExclusiveOr:
                case OverloadableOperator.OpGreaterThan:
                case OverloadableOperator.OpGreaterThanOrEqual:
                case OverloadableOperator.OpInequality:
                case OverloadableOperator.OpLeftShift:
                case OverloadableOperator.OpLessThan:
                case OverloadableOperator.OpLessThanOrEqual:
                case OverloadableOperator.OpModulus:
                case OverloadableOperator.OpMultiply:
                case OverloadableOperator.OpRightShift:
                case OverloadableOperator.OpSubtraction:
                    // TrimStart with an empty char array trims whitespace, so "tempRef_A  * b"
                    // still counts as starting with * at operatorPos.
                    if (lineOfCode.Substring(operatorPos).TrimStart(new char[0]).StartsWith(operatorSymbol))
                    {
                        // Stop looking at this code if it's one of the following overlooked situations.
                        if (item.Operator == OverloadableOperator.OpGreaterThan)
                        {
                            // > is a prefix of >> and >=, so those cases break out of the switch
                            // and leave the text to their own overload entries. Breaking and
                            // reaching the end of the switch both move on to the next overload.
                            if (lineOfCode.Substring(operatorPos).TrimStart(new char[0]).StartsWith(operatorSymbol + '>'))
                                break;
                            if (lineOfCode.Substring(operatorPos).TrimStart(new char[0]).StartsWith(operatorSymbol + '='))
                                break;
                        }
                        else if (item.Operator == OverloadableOperator.OpLessThan)
                        {
                            // < is a prefix of <<, <= and <>, so each of those is excluded before
                            // less-than is applied.
                            if (lineOfCode.Substring(operatorPos).TrimStart(new char[0]).StartsWith(operatorSymbol + '<'))
                                break;
                            if (lineOfCode.Substring(operatorPos).TrimStart(new char[0]).StartsWith(operatorSymbol + '='))
                                break;
                            if (lineOfCode.Substring(operatorPos).TrimStart(new char[0]).StartsWith(operatorSymbol + '>'))
                                break;
                        }
                        else if (item.Operator == OverloadableOperator.OpAddition)
                        {
                            if (lineOfCode.Substring(operatorPos).TrimStart(new char[0]).StartsWith(operatorSymbol + '+'))
                                break; // This is the Increment operator.
                        }
                        else if (item.Operator == OverloadableOperator.OpSubtraction)
                        {
                            if (lineOfCode.Substring(operatorPos).TrimStart(new char[0]).StartsWith(operatorSymbol + '-'))
                                break; // This is the Decrement operator.
                        }

                        // Example: in "tempRef_A * b", pos is 0 and operatorPos 9, so opPos is 10
                        // and opEndPos 11. GetRightOperand starts at index 10, the last character
                        // of the symbol, to read the operand b.
                        opPos = lineOfCode.IndexOf(operatorSymbol, operatorPos);
                        opEndPos = opPos + operatorSymbol.Length;
                        statement = Support.GetRightOperand(lineOfCode, opEndPos - 1, ConvertCode.ConversionLanguage == SourceLanguage.CSharpCode, false);

                        if ((item.Operator == OverloadableOperator.OpEquality || item.Operator == OverloadableOperator.OpInequality) &&
                            statement.Trim() == Keywords.Null) // Don't convert a comparison with null.
                            break;

                        // An empty right operand leaves the line as it is.
                        if (statement.Length > 0)
                        {
                            // The operand is found again from opEndPos, making endOfStatement its
                            // inclusive last index, so the replaced range runs from the variable
                            // through the operand. With typeName Vec and method add, "tempRef_v +
                            // w" becomes Vec.add(tempRef_v, w) for a static overload and
                            // tempRef_v.add(w) otherwise.
                            statementPos = lineOfCode.IndexOf(statement, opEndPos);
                            endOfStatement = statementPos + statement.Length - 1;

                            if (item.IsStatic)
                                Support.ReplaceRange(ref lineOfCode, pos, 1 + endOfStatement - pos, typeName + '.' + item.MethodName + "(" + tempRefVariable + ", " + statement.Trim() + ")");
                            else
                                Support.ReplaceRange(ref lineOfCode, pos, 1 + endOfStatement - pos, tempRefVariable + '.' + item.MethodName + "(" + statement.Trim() + ")");

                            pos = lineOfCode.IndexOf(tempRefVariable, pos); // Start looking at the first temp variable in this statement.
                            // operatorPos is recomputed from the new pos because the replacement
                            // shifted all later text; the next overload in the loop checks against
                            // these fresh positions.
                            operatorPos = pos + tempRefVariable.Length;
                        }
                    }
                    break;

                case OverloadableOperator.OpDecrement:
                case OverloadableOperator.OpIncrement:
                case OverloadableOperator.OpLogicalNot:
                case OverloadableOperator.OpOnesComplement:
                case OverloadableOperator.OpUnaryNegation:
                case OverloadableOperator.OpUnaryPlus:
                    // Unary form: the text before the variable, with trailing whitespace trimmed,
                    // ends with the symbol, as in "-tempRef_v" or "! tempRef_b".
                    if (lineOfCode.Substring(0, pos).TrimEnd(new char[0]).EndsWith(operatorSymbol))
                    {
                        char firstCharAfterTempVariable = Support.NextNonSpaceChar(lineOfCode, operatorPos);
                        // When the variable is followed by '.' or '[', the prefix operator applies
                        // to a member or element, not to the variable itself. A continue inside a
                        // switch continues the enclosing foreach, so this overload is skipped.
                        switch (firstCharAfterTempVariable)
                        {
                            case '.':
                            case '[':
                                continue;
                        }

                        if (item.Operator == OverloadableOperator.OpUnaryPlus)
                        {
                            // "++tempRef_v" also ends with + and "--tempRef_v" with -, so
                            // pre-increment and pre-decrement are kept out of the unary plus and
                            // negation rewrites.
                            if (lineOfCode.Substring(0, pos).TrimEnd(new char[0]).EndsWith("++"))
                                break;
                        }
                        else if (item.Operator == OverloadableOperator.OpUnaryNegation)
                        {
                            if (lineOfCode.Substring(0, pos).TrimEnd(new char[0]).EndsWith("--"))
                                break;
                        }

                        // Finds where the symbol starts before pos; the range from there up to
                        // operatorPos covers the operator and the variable.
                        opPos = lineOfCode.LastIndexOf(operatorSymbol, pos);

                        if ((item.Operator == OverloadableOperator.OpUnaryNegation || item.Operator == OverloadableOperator.OpUnaryPlus) && opPos > 0)
                        {
                            // The character before is not a unary plus/minus operator, but an addition/subtraction operator.
                            char charBeforeArgsStart = Support.PreviousNonSpaceChar(lineOfCode, opPos - 1);
                            // Examples: in "x = a -tempRef_v" the character before '-' is 'a', so
                            // this is subtraction and the unary rewrite is skipped. In "x =
                            // -tempRef_v" it is '=', so negation is rewritten. An opPos of 0 means
                            // the operator opens the line, and this test is skipped.
                            if (Char.IsLetterOrDigit(charBeforeArgsStart) || charBeforeArgsStart == '_' || charBeforeArgsStart == ')' || charBeforeArgsStart == ']')
                                break;
                        }

                        // With typeName Vec and method negate, "-tempRef_v" becomes
                        // Vec.negate(tempRef_v) for a static overload or tempRef_v.negate()
                        // otherwise.
                        if (item.IsStatic)
                            Support.ReplaceRange(ref lineOfCode, opPos, operatorPos - opPos, typeName + '.' + item.MethodName + "(" + tempRefVariable + ")");
                        else
                            Support.ReplaceRange(ref lineOfCode, opPos, operatorPos - opPos, tempRefVariable + '.' + item.MethodName + "()");

                        pos = lineOfCode.IndexOf(tempRefVariable, opPos); // Start looking at the first temp variable in this statement.
                        operatorPos = pos + tempRefVariable.Length;
                    }
                    else if (item.Operator == OverloadableOperator.OpDecrement || item.Operator == OverloadableOperator.OpIncrement)
                    {
                        // Postfix ++ or -- after the variable: the range from pos through the last
                        // symbol character is replaced with the static call form
                        // typeName.method(tempRef), whatever IsStatic says. For a method named
                        // increment, "tempRef_v++" becomes Vec.increment(tempRef_v).
                        if (lineOfCode.Substring(operatorPos).TrimStart(new char[0]).StartsWith(operatorSymbol))
                        {
                            opPos = lineOfCode.IndexOf(operatorSymbol, operatorPos);
                            opEndPos = opPos + operatorSymbol.Length - 1;
                            Support.ReplaceRange(ref lineOfCode, pos, 1 + opEndPos - pos, typeName + '.' + item.MethodName + "(" + tempRefVariable + ")");
                            pos = lineOfCode.IndexOf(tempRefVariable, pos); // Start looking at the first temp variable in this statement.
                            operatorPos = pos + tempRefVariable.Length;
                        }
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// Replaces the operator symbol in an operator declaration with the name of the operator.
    /// </summary>
    internal static void ReplaceOperatorDeclaration(ref string lineOfCode)
    {
        // The declaration's operator symbol is replaced by the enum name of its kind. "public
        // static Vec operator +(Vec a, Vec b)" classifies as OpAddition, so "operator +" becomes
        // OpAddition. For OpNotConverted the symbol text is empty, so the search text is just the
        // keyword and one space.
        OverloadableOperator op = GetOperatorType(lineOfCode);
        lineOfCode = lineOfCode.Replace(Keywords.Operator + " " + BooleanOperatorToString(op), op.ToString());
    }

    /// <summary>
    /// Gets the symbol of the specified operator.
    /// </summary>
    /// <param name="op">An operator to translate.</param>
    private static string BooleanOperatorToString(OverloadableOperator op)
    {
        // Gives the symbol text the source language uses. And, Or, Xor, Not and <> are returned
        // for VB, while equality is == for every language. Unary and binary plus share +, and
        // negation and subtraction share -, so the result alone cannot tell them apart.
        switch (op)
        {
            case OverloadableOperator.OpAddition:
                return "+";
            case OverloadableOperator.OpBitwiseAnd:
                return (ConvertCode.ConversionLanguage == SourceLanguage.VBCode ? "And" : "&");
            case OverloadableOperator.OpBitwiseOr:
                return (ConvertCode.ConversionLanguage == SourceLanguage.VBCode ? "Or" : "|");
            case OverloadableOperator.OpDecrement:
                return "--";
            case OverloadableOperator.OpDivision:
                return "/";
            case OverloadableOperator.OpEquality:
                return "==";
            case OverloadableOperator.OpExclusiveOr:
                return (ConvertCode.ConversionLanguage == SourceLanguage.VBCode ? "Xor" : "^");
            case OverloadableOperator.OpGreaterThan:
                return ">";
            case OverloadableOperator.OpGreaterThanOrEqual:
                return ">=";
            case OverloadableOperator.OpIncrement:
                return "++";
            case OverloadableOperator.OpInequality:
                return (ConvertCode.ConversionLanguage == SourceLanguage.VBCode ? "<>" : "!=");
            case OverloadableOperator.OpLeftShift:
                return "<<";
            case OverloadableOperator.OpLessThan:
                return "<";
            case OverloadableOperator.OpLessThanOrEqual:
                return "<=";
            case OverloadableOperator.OpLogicalNot:
                return (ConvertCode.ConversionLanguage == SourceLanguage.VBCode ? "Not" : "!");
            case OverloadableOperator.OpModulus:
                return "%";
            case OverloadableOperator.OpMultiply:
                return "*";
            case OverloadableOperator.OpOnesComplement:
                return "~";
            case OverloadableOperator.OpRightShift:
                return ">>";
            case OverloadableOperator.OpSubtraction:
                return "-";
            case OverloadableOperator.OpUnaryNegation:
                return "-";
            case OverloadableOperator.OpUnaryPlus:
                return "+";
            default:
                return "";
        }
    }

    /// <summary>
    /// Converts increment and decrement operators applied to properties into calls to the property's setter and getter.
    /// </summary>
    internal static void FixIncrementUnaryOperators(ref string lineOfCode, string propertyName,
        ref int propertyPos, List<OperatorOverload> listOfOperatorMethods, bool hasObjectQualifier,
        List<string> allLines, ref int lineIndex, StringBuilder preAppend, bool inControlStatement, out bool inLineAlreadyProcessed)
    {
        // Rewrites ++/-- on a property read through a getter and written through a setter, for C#
        // input only; VB returns at once. Each operator is handled only when no overload for it is
        // listed. A whole-statement use is replaced in place and flagged through
        // inLineAlreadyProcessed. A use inside a larger statement is removed from the line, and an
        // equivalent setter call is placed before or after it, with a boolean temp for if, else-if
        // and while conditions.
        inLineAlreadyProcessed = false;
        if (ConvertCode.ConversionLanguage == SourceLanguage.VBCode)
            return;

        // Both flags stay true when listOfOperatorMethods is null, so then both operators are
        // rewritten.
        bool incrementNotOverloaded = true;
        bool decrementNotOverloaded = true;

        if (listOfOperatorMethods != null)
        {
            foreach (OperatorOverload item in listOfOperatorMethods)
            {
                if (item.Operator == OverloadableOperator.OpIncrement)
                    incrementNotOverloaded = false;
                else if (item.Operator == OverloadableOperator.OpDecrement)
                    decrementNotOverloaded = false;
            }
        }

        // With both operators overloaded there is nothing to rewrite.
        if (!incrementNotOverloaded && !decrementNotOverloaded)
            return;

        string qualifier;
        int qualifierPos;
        // With a qualifier such as obj., GetLeftOperand reads the object before the property and
        // qualifierPos is where that text starts. A prefix operator is then looked for before the
        // qualifier rather than before the property name.
        if (hasObjectQualifier)
        {
            qualifier = Support.GetLeftOperand(lineOfCode, propertyPos - 1, false) + ".";
            qualifierPos = lineOfCode.LastIndexOf(qualifier, propertyPos);
        }
        else
        {
            qualifier = "";
            qualifierPos = propertyPos;
        }

        string indent = Support.GetIndentation(lineOfCode);

        if (incrementNotOverloaded)
        {
            // Spaces are removed before comparing, so "obj.Count ++ ;" and "++obj.Count;" both
            // count as a whole-statement increment. The line is replaced by a single setter call
            // taking the getter result plus 1, kept at the line's indentation, and processing
            // ends.
            string compactLine = lineOfCode.Trim().Replace(" ", "");
            if (compactLine == qualifier + propertyName + "++;" || compactLine == "++" + qualifier + propertyName + ";")
            {
                lineOfCode = indent + qualifier + Keywords.Set + propertyName + "(" + qualifier + Keywords.Get + propertyName + "() + 1);";
                inLineAlreadyProcessed = true;
                return;
            }
        }

        if (decrementNotOverloaded)
        {
            string compactLine = lineOfCode.Trim().Replace(" ", "");
            // Same whole-statement rewrite for --, subtracting 1.
            if (compactLine == qualifier + propertyName + "--;" || compactLine == "--" + qualifier + propertyName + ";")
            {
                lineOfCode = indent + qualifier + Keywords.Set + propertyName + "(" + qualifier + Keywords.Get + propertyName + "() - 1);";
                inLineAlreadyProcessed = true;
                return;
            }
        }

        bool postIncrement = false;
        bool preIncrement = false;
        bool postDecrement = false;
        bool preDecrement = false;
        bool isIncrement = false;
        int operatorIndex = -1;

        // Otherwise the operator is part of a larger expression. Postfix is checked first,
        // directly after the property name. Prefix only counts when ++ or -- sits immediately
        // before the qualifier with no space. In "x = ++obj.Count;", qualifierPos points at the o,
        // so operatorIndex is qualifierPos - 2.
        if (incrementNotOverloaded && lineOfCode.Substring(propertyPos + propertyName.Length).StartsWith("++"))
        {
            operatorIndex = propertyPos + propertyName.Length;
            postIncrement = true;
            isIncrement = true;
        }
        else if (decrementNotOverloaded && lineOfCode.Substring(propertyPos + propertyName.Length).StartsWith("--"))
        {
            operatorIndex = propertyPos + propertyName.Length;
            postDecrement = true;
        }
        else if (incrementNotOverloaded && lineOfCode.Substring(0, qualifierPos).EndsWith("++"))
        {
            operatorIndex = qualifierPos - "++".Length;
            preIncrement = true;
            isIncrement = true;
        }
        else if (decrementNotOverloaded && lineOfCode.Substring(0, qualifierPos).EndsWith("--"))
        {
            operatorIndex = qualifierPos - "--".Length;
            preDecrement = true;
        }

        if (!postIncrement && !postDecrement && !preIncrement && !preDecrement)
            return;

        // Occurrences of this qualified property with ++ or -- in either position are summed. More
        // than one cannot be expressed by the single removal and setter call below, so the line is
        // reported and left unchanged.
        if (Support.CountOccurrences(lineOfCode, qualifier + propertyName + "++", false) +
            Support.CountOccurrences(lineOfCode, "++" + qualifier + propertyName, false) +
            Support.CountOccurrences(lineOfCode, qualifier + propertyName + "--", false) +
            Support.CountOccurrences(lineOfCode, "--" + qualifier + propertyName, false) > 1)
        {
            ConversionErrorForm.Add(ErrorCode.ToDo, "Multiple uses of increment or decrement operators on properties must be converted manually:");
            return;
        }

        // Each test runs only when the earlier ones failed, so a line counts as at most one of if,
        // else-if and while.
        bool isIf = ControlFlowBraceCheck.IsIfStatement(lineOfCode);
        bool isElseIf = !isIf && ControlFlowBraceCheck.IsElseIfStatement(lineOfCode);
        bool isWhile = !isIf && !isElseIf && ControlFlowBraceCheck.IsWhileStatement(lineOfCode);

        // The rewrite below handles only if, else-if and while, so a use inside any other control
        // statement, as flagged by the caller's inControlStatement, is reported instead.
        if (inControlStatement && !isIf && !isElseIf && !isWhile)
        {
            ConversionErrorForm.Add(ErrorCode.ToDo, "Increment or decrement operators on properties within some control statements must be converted manually:");
            return;
        }

        // Two characters are cut at operatorIndex. For prefix forms the property moves left by
        // two, so propertyPos, a ref parameter, is adjusted to keep pointing at it for the caller.
        lineOfCode = lineOfCode.Remove(operatorIndex, 2); // Take out the '++' or '--'.
        if (preIncrement || preDecrement)
            propertyPos -= 2;

        // The setter call adds or subtracts 1 from the getter result and starts with
        // Support.InsertedLineMarker.
        string setterCall = Support.InsertedLineMarker + qualifier + Keywords.Set + propertyName + "(" + qualifier + Keywords.Get + propertyName + "() " +
            (isIncrement ? "+" : "-") + " 1);";

        // Java allows no statement between the branches of an if/else-if chain. For an else-if
        // line, ControlFlowBraceCheck.InsertBeforeIfElseSequence is therefore given the chain, the
        // marker and the delegate that finds the chain's last line.
        if (isElseIf)
            ControlFlowBraceCheck.InsertBeforeIfElseSequence(preAppend, allLines, lineIndex, Support.InsertedLineMarker,
                new ControlFlowBraceCheck.LastLineOfIfElseSequenceDelegate(ControlFlowBraceCheck.GetLastLineOfIfElseSequence));

        bool loopNeedsBraces = false;
        int loopEndIndex = -1;
        // For a while loop, GetLoopEndInsertIndex gives the position in allLines used for the
        // end-of-body inserts below, or -1, plus whether braces must be added there.
        if (isWhile)
            loopEndIndex = ControlFlowBraceCheck.GetLoopEndInsertIndex(allLines, lineIndex, out loopNeedsBraces);

        if (postIncrement || postDecrement)
        {
            // A postfix operator in a condition must let the test see the old value. The condition
            // is evaluated into a boolean temp first, the setter runs next, and the statement then
            // tests the temp. "if (obj.Count++ > 3)" becomes "boolean t = obj.Count > 3;", the
            // setter call, then "if (t)", each on its own line.
            if (isIf || isElseIf || isWhile)
            {
                // The condition is evaluated into a temporary variable before the property is changed.
                int openParenPos = lineOfCode.IndexOf('(');
                string condition = Support.SubstringInBetweenTwoChars(lineOfCode, openParenPos, DelimiterType.Round).Trim();
                int conditionPos = lineOfCode.IndexOf(condition, openParenPos);
                string tempVariable = CommonHelperFunctions.NewTempVariableName;
                string tempAssignment = tempVariable + " = " + condition + ";";

                if (isWhile)
                {
                    // For while, these three lines cover the first test. The assignment and setter
                    // are also inserted at the end of the body so they run again before every
                    // later test.
                    lineOfCode = indent + "boolean " + tempAssignment + Support.NewLine + setterCall + Support.NewLine +
                        indent + Keywords.While + " (" + tempVariable + ")";

                    if (loopEndIndex > -1)
                    {
                        if (loopNeedsBraces)
                        {
                            // Insertion order with braces: "{" goes at loopEndIndex, pushing the
                            // line that was there to loopEndIndex + 1, and the assignment, setter
                            // and "}" follow it. That line and the re-evaluation then sit in one
                            // block.
                            allLines.Insert(loopEndIndex, Support.InsertedLineMarker + "{");
                            allLines.Insert(loopEndIndex + 2, Support.InsertedLineMarker + CommonHelperFunctions.Indent + tempAssignment);
                            allLines.Insert(loopEndIndex + 3, CommonHelperFunctions.Indent + setterCall);
                            allLines.Insert(loopEndIndex + 4, Support.InsertedLineMarker + "}");
                        }
                        else
                        {
                            allLines.Insert(loopEndIndex, Support.InsertedLineMarker + CommonHelperFunctions.Indent + tempAssignment);
                            allLines.Insert(loopEndIndex + 1, CommonHelperFunctions.Indent + setterCall);
                        }
                    }
                }
                else
                {
                    // For else-if the rewritten lines get one extra indent level, and the
                    // condition is tested with a plain if on the temp.
                    string extraIndent = isElseIf ? CommonHelperFunctions.Indent : "";
                    lineOfCode = indent + extraIndent + "boolean " + tempAssignment + Support.NewLine + extraIndent + setterCall + Support.NewLine +
                        indent + extraIndent + Keywords.If + " (" + tempVariable + ")";
                }

                // propertyPos is shifted by how far the condition text moved. IndexOf finds the
                // first copy of the condition, the one in the boolean assignment, so the caller's
                // index lands on the property there.
                int newConditionPos = lineOfCode.IndexOf(condition);
                if (newConditionPos != conditionPos)
                    propertyPos = propertyPos + (newConditionPos - conditionPos);
            }
            else
            {
                // A postfix operator outside a condition needs the setter to run after the
                // statement. If earlier steps already split lineOfCode into several lines ending
                // in an if, else-if or while, the setter goes before that last line. Otherwise it
                // is inserted into allLines after the current line, and lineIndex, a ref
                // parameter, advances to it.
                bool inserted = false;
                int lastNewLinePos = lineOfCode.LastIndexOf(Support.NewLine);
                if (lastNewLinePos > -1)
                {
                    string lastLine = lineOfCode.Substring(lastNewLinePos + Support.NewLine.Length).TrimStart();
                    if (ControlFlowBraceCheck.IsIfStatement(lastLine) || ControlFlowBraceCheck.IsElseIfStatement(lastLine) || ControlFlowBraceCheck.IsWhileStatement(lastLine))
                    {
                        lineOfCode = lineOfCode.Insert(lastNewLinePos, Support.NewLine + setterCall);
                        inserted = true;
                    }
                }

                if (!inserted)
                {
                    lineIndex = lineIndex + 1;
                    allLines.Insert(lineIndex, setterCall);
                }
            }
        }
        else if (preIncrement || preDecrement)
        {
            // A prefix operator must let the statement see the new value, so the setter call is
            // appended to preAppend rather than placed after the line; for else-if it gets one
            // extra indent.
            preAppend.Append(Support.NewLine + (isElseIf ? CommonHelperFunctions.Indent : "") + setterCall);

            if (isWhile)
            {
                if (loopEndIndex > -1)
                {
                    if (loopNeedsBraces)
                    {
                        // These three inserts give "{", the line at loopEndIndex, the setter and
                        // "}". The closing brace and the setter both go at loopEndIndex + 1, with
                        // the setter pushing the brace down; the opening brace at loopEndIndex
                        // then shifts all of them by one.
                        allLines.Insert(loopEndIndex + 1, Support.InsertedLineMarker + "}");
                        allLines.Insert(loopEndIndex + 1, CommonHelperFunctions.Indent + setterCall);
                        allLines.Insert(loopEndIndex, Support.InsertedLineMarker + "{");
                    }
                    else
                        allLines.Insert(loopEndIndex, CommonHelperFunctions.Indent + setterCall);
                }
            }
            else if (isElseIf)
            {
                // The else-if becomes a plain if with one extra indent, matching the postfix
                // handling above; propertyPos shifts by how far the opening parenthesis moved.
                int openParenPos = lineOfCode.IndexOf('(');
                Support.ReplaceKeyword(ref lineOfCode, Keywords.ElseIf, Keywords.If, false, false, true);
                lineOfCode = indent + CommonHelperFunctions.Indent + lineOfCode.TrimStart();
                int newOpenParenPos = lineOfCode.IndexOf('(');
                if (newOpenParenPos != openParenPos)
                    propertyPos = propertyPos + (newOpenParenPos - openParenPos);
            }
        }
    }

    /// <summary>
    /// Determines whether the line starts a control statement.
    /// </summary>
    internal static bool IsControlStatement(string lineOfCode)
    {
        // All spaces are removed, so "if (" and "if(" compare alike, and the else-if keyword is
        // compared with its inner space removed. do, else, try, catch and finally go through
        // StartsWithKeyword because they take no parenthesis.
        string compactLine = lineOfCode.Trim().Replace(" ", "");
        if (compactLine.StartsWith(Keywords.If + "(") || compactLine.StartsWith(Keywords.ElseIf.Replace(" ", "") + "(") ||
            compactLine.StartsWith(Keywords.For + "(") || compactLine.StartsWith(Keywords.While + "(") ||
            Support.StartsWithKeyword(compactLine, Keywords.Do, false, true) || Support.StartsWithKeyword(compactLine, Keywords.Else, false, true) ||
            Support.StartsWithKeyword(compactLine, Keywords.Try, false, true) || Support.StartsWithKeyword(compactLine, Keywords.Catch, false, true) ||
            Support.StartsWithKeyword(compactLine, Keywords.Finally, false, true) || compactLine.StartsWith(Keywords.Switch + "(") ||
            compactLine.StartsWith("synchronized("))
            return true;

        return false;
    }

    /// <summary>
    /// Removes the parentheses around the expression of a case label.
    /// </summary>
    internal static void RemoveCaseLabelParentheses(ref string lineOfCode)
    {
        // "case (5):" gives the label "(5)", whose first parenthesis closes at the last character,
        // so the line becomes the indentation plus "case 5:". "case (a) + (b):" closes earlier and
        // stays as it is. So does "case (1): x++;", since only trailing colons and spaces are
        // trimmed.
        int casePos = lineOfCode.IndexOf(Keywords.Case);
        if (casePos == -1)
            return;

        string label = lineOfCode.Substring(casePos + Keywords.Case.Length).Trim().TrimEnd(':', ' ');
        if (label.StartsWith("(") && Support.FindIndexOfClosingDelimiter(label, 0, DelimiterType.Round) == label.Length - 1)
        {
            label = label.Substring(1, label.Length - 2);
            lineOfCode = Support.GetIndentation(lineOfCode) + Keywords.Case + " " + label + ":";
        }
    }

    /// <summary>
    /// Appends the members that map a Java enum to and from its integer values.
    /// </summary>
    internal static void AppendEnumValueMethods(StringBuilder finalCode, string lineOfCode, string enumName, bool hasExplicitValues)
    {
        // Writes Java enum members after the constants. With explicit values, each constant stores
        // its int in intValue and registers itself in a HashMap from the constructor; getValue
        // returns intValue and forValue looks the int up. Without them, getValue is ordinal() and
        // forValue indexes values(), so for constants Red, Blue, forValue(1) returns Blue. The map
        // is created lazily in a synchronized getter because Java runs enum constant constructors
        // before the enum's own static field initialisers.
        string indent = Support.GetIndentation(lineOfCode) + CommonHelperFunctions.Indent;

        if (finalCode.ToString().EndsWith(Support.NewLine))
            finalCode.Remove(finalCode.Length - 2, 2);
        finalCode.Append(Support.NewLine);

        if (hasExplicitValues)
        {
            finalCode.Append(Support.NewLine + indent + "private int intValue;");
            finalCode.Append(Support.NewLine + indent + "private static java.util.HashMap<Integer, " + enumName + "> mappings;");
            finalCode.Append(Support.NewLine + indent + "private synchronized static java.util.HashMap<Integer, " + enumName + "> getMappings()");
            finalCode.Append(Support.NewLine + indent + "{");
            finalCode.Append(Support.NewLine + indent + CommonHelperFunctions.Indent + "if (mappings == null)");
            finalCode.Append(Support.NewLine + indent + CommonHelperFunctions.Indent + "{");
            finalCode.Append(Support.NewLine + indent + CommonHelperFunctions.Indent + CommonHelperFunctions.Indent + "mappings = new java.util.HashMap<Integer, " + enumName + ">();");
            finalCode.Append(Support.NewLine + indent + CommonHelperFunctions.Indent + "}");
            finalCode.Append(Support.NewLine + indent + CommonHelperFunctions.Indent + "return mappings;");
            finalCode.Append(Support.NewLine + indent + "}");
            finalCode.Append(Support.NewLine);
            finalCode.Append(Support.NewLine + indent + "private " + enumName + "(int value)");
            finalCode.Append(Support.NewLine + indent + "{");
            finalCode.Append(Support.NewLine + indent + CommonHelperFunctions.Indent + "intValue = value;");
            finalCode.Append(Support.NewLine + indent + CommonHelperFunctions.Indent + enumName + ".getMappings().put(value, this);");
            finalCode.Append(Support.NewLine + indent + "}");
            finalCode.Append(Support.NewLine);
        }

        finalCode.Append(Support.NewLine + indent + "public int getValue()");
        finalCode.Append(Support.NewLine + indent + "{");
        if (hasExplicitValues)
            finalCode.Append(Support.NewLine + indent + CommonHelperFunctions.Indent + "return intValue;");
        else
            finalCode.Append(Support.NewLine + indent + CommonHelperFunctions.Indent + "return this.ordinal();");
        finalCode.Append(Support.NewLine + indent + "}");
        finalCode.Append(Support.NewLine);

        finalCode.Append(Support.NewLine + indent + "public static " + enumName + " forValue(int value)");
        finalCode.Append(Support.NewLine + indent + "{");
        if (hasExplicitValues)
            finalCode.Append(Support.NewLine + indent + CommonHelperFunctions.Indent + "return getMappings().get(value);");
        else
            finalCode.Append(Support.NewLine + indent + CommonHelperFunctions.Indent + "return values()[value];");
        finalCode.Append(Support.NewLine + indent + "}");
    }

    /// <summary>
    /// Gives untyped catch clauses an exception variable and rethrows the caught exception by name.
    /// </summary>
    internal static void ConvertCatchStatements(ref string lineOfCode, List<string> allLines, int tryStart, int tryEnd)
    {
        // Works on the entries of allLines strictly between tryStart and tryEnd, editing them in
        // place. A stack holds the catch blocks the scan is inside, so a bare rethrow can be given
        // the variable of the innermost one. Untyped catches get java.lang.Exception and a
        // generated name, typed catches without a name get a generated name, and named catches are
        // only recorded. A tryEnd of -1 means nothing happens.
        if (tryEnd > -1)
        {
            Stack<TryStatement> stackForTry = new Stack<TryStatement>();
            bool isVB = ConvertCode.ConversionLanguage == SourceLanguage.VBCode;
            int catchCounter = 0;

            for (int pos = tryStart + 1; pos < tryEnd; pos++)
            {
                string currentLineCode = allLines[pos].Trim();
                string comment;
                CommonHelperFunctions.RemoveCommentFromCodeLine(ref currentLineCode, out comment);

                // Brace tracking only runs inside a catch block. A catch starts with CountOfBraces
                // 0; a line holding only "{" increments it, and a closing-brace line decrements
                // it, popping at 1. The sequence catch, {, {, }, } gives counts 1, 2, 1 and then
                // the pop, so the catch's own opening brace must sit on its own line to be
                // counted. VB blocks close only on End Try.
                if (stackForTry.Count > 0)
                {
                    if (isVB)
                    {
                        if (Support.EqualsIgnoreCase(currentLineCode, "End Try"))
                        {
                            stackForTry.Pop();
                            continue;
                        }
                    }
                    else if (currentLineCode == "{") // add an extra count for a nested block
                    {
                        stackForTry.Peek().CountOfBraces++;
                        continue;
                    }
                    else if (ControlFlowBraceCheck.HasClosingCurlyBrace(currentLineCode))
                    {
                        if (stackForTry.Peek().CountOfBraces == 1)
                            stackForTry.Pop();
                        else
                            stackForTry.Peek().CountOfBraces--;
                        continue;
                    }
                }

                if ((!isVB && currentLineCode == "catch") ||
                    (isVB && Support.EqualsIgnoreCase(currentLineCode, "Catch")) ||
                    (ConvertCode.ConversionLanguage == SourceLanguage.CPlusCode && currentLineCode.Replace(" ", "") == Keywords.Catch + "(...)"))
                {
                    catchCounter++;
                    string exc;
                    // catchCounter is shared with typed catches that lack a name, so "catch" then
                    // "catch (IOException)" in one range get e and e2.
                    if (catchCounter == 1)
                        exc = ExceptionVariable;
                    else
                        exc = ExceptionVariable + catchCounter.ToString();

                    stackForTry.Push(new TryStatement("java.lang.Exception", exc));
                    if (isVB)
                        allLines[pos] = Support.GetIndentation(allLines[pos]) + "Catch " + exc + " As java.lang.Exception";
                    else
                        allLines[pos] = Support.GetIndentation(allLines[pos]) + "catch (java.lang.Exception " + exc + ")";

                    // The comment removed before matching is put back after the rewritten clause.
                    if (comment.Length > 0)
                        allLines[pos] += " //" + comment;
                }
                else if (Support.StartsWithKeyword(currentLineCode, Keywords.Catch, false, !isVB))
                {
                    // VB catches are recorded, not rewritten. "Catch ex As IOException" splits on
                    // spaces into ex, As and IOException, giving variable ex and type IOException.
                    // Any other part count keeps ex but uses the capitalised Object keyword as the
                    // type, and "Catch ex" without As gets RuntimeException.
                    if (isVB)
                    {
                        int catchPos = Support.IndexOfWord(currentLineCode, Keywords.Catch, 0);
                        int asPos = Support.IndexOfWord(currentLineCode, "As", catchPos);
                        string exc = "";
                        string t = "";
                        int startOfArgs = catchPos + Keywords.Catch.Length + 1;
                        if (asPos > -1)
                        {
                            string[] evalParts = currentLineCode.Substring(startOfArgs).Trim().Split(' ');
                            exc = evalParts[0];
                            if (evalParts.Length == 3)
                                t = evalParts[2].Trim();
                            else
                                t = Support.Capitalize(Keywords.Object);
                        }
                        else
                        {
                            exc = currentLineCode.Substring(startOfArgs).Trim();
                            t = "RuntimeException";
                        }

                        stackForTry.Push(new TryStatement(t, exc));
                    }
                    else if (currentLineCode.EndsWith(")"))
                    {
                        // For a C-style catch with a parameter list, the opening parenthesis is
                        // found from the final ')'. "IOException ex" gives type IOException and
                        // variable ex and leaves the line alone. "IOException" alone gets a
                        // generated name, so the line becomes catch (IOException e).
                        int catchPos = Support.FindIndexOfOpeningDelimiter(currentLineCode, currentLineCode.Length - 1, DelimiterType.Round);
                        if (catchPos > -1)
                        {
                            string catchDef = Support.SubstringInBetweenTwoChars(currentLineCode, catchPos, DelimiterType.Round).Trim();
                            string e, t;
                            if (catchDef.Contains(" "))
                            {
                                e = Support.GetLastWord(catchDef);
                                t = Support.GetFirstWord(catchDef);
                            }
                            else
                            {
                                e = ExceptionVariable;
                                t = catchDef;
                                catchCounter++;
                                if (catchCounter > 1)
                                    e += catchCounter.ToString();

                                allLines[pos] = Support.GetIndentation(allLines[pos]) + "catch (" + t + " " + e + ")";

                                if (comment.Length > 0)
                                    allLines[pos] += " //" + comment;
                            }
                            stackForTry.Push(new TryStatement(t, e));
                        }
                    }
                }
                else if (Support.StartsWithKeyword(currentLineCode, "throw", false, !isVB))
                {
                    // A bare rethrow gets the innermost tracked catch variable: "throw;" becomes
                    // "throw e;" and VB "Throw" becomes "Throw e". Outside any tracked catch the
                    // line is left as it is.
                    if ((!isVB && currentLineCode == "throw;") || (isVB && Support.EqualsIgnoreCase(currentLineCode, "Throw")))
                    {
                        if (stackForTry.Count > 0)
                        {
                            string variable = stackForTry.Peek().Variable;

                            if (isVB)
                                allLines[pos] = allLines[pos].TrimEnd() + " " + variable;
                            else
                                allLines[pos] = allLines[pos].TrimEnd().TrimEnd(';') + " " + variable + ";";

                            if (comment.Length > 0)
                                allLines[pos] += " //" + comment;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Appends a clone() call to an array or object that is assigned or passed as an argument.
    /// </summary>
    internal static void InsertClonedVariables(ref string lineOfCode, bool alreadyCloned, int pos, int posEnd)
    {
        // pos is the first index of the variable and posEnd the index just after it, where
        // .clone() is inserted. The copy is added when the variable is the whole right side of an
        // assignment or a whole call argument. Nothing happens when alreadyCloned is set or pos is
        // below 2.
        if (alreadyCloned)
            return;

        if (pos - 1 > 0)
        {
            char charBefore = Support.PreviousNonSpaceChar(lineOfCode, pos - 1);
            // For C++ a preceding & is an address-of, so the check moves to the character before
            // it; for other languages a preceding & ends the method.
            if (charBefore == '&')
            {
                if (ConvertCode.ConversionLanguage == SourceLanguage.CPlusCode)
                {
                    int ampersandPos = lineOfCode.LastIndexOf('&', pos - 1);
                    charBefore = Support.PreviousNonSpaceChar(lineOfCode, ampersandPos - 1);
                }
                else
                    return;
            }

            bool isAssignment = false;
            bool isArgument = false;
            // '=' counts as an assignment only when it is not the second character of == or !=.
            // The variable must also end the line or be followed by ';' or ':'. So "a = b;"
            // becomes "a = b.clone();" while "a == b" is left alone.
            if (charBefore == '=')
            {
                int equalsPos = lineOfCode.LastIndexOf('=', pos - 1);
                char charBeforeEquals = Support.PreviousNonSpaceChar(lineOfCode, equalsPos - 1);
                if (charBeforeEquals != '=' && charBeforeEquals != '!')
                {
                    if (posEnd < lineOfCode.Length)
                    {
                        char charAfter = Support.NextNonSpaceChar(lineOfCode, posEnd);
                        if (charAfter == ':' || charAfter == ';')
                            isAssignment = true;
                    }
                    else
                        isAssignment = true;
                }
            }
            else if (Support.IsWithinDelimiters(lineOfCode, pos, DelimiterType.Round))
            {
                // As an argument the variable must sit between '(' or ',' and ',' or ')'. In "f(b,
                // c)" with pos at b the line becomes "f(b.clone(), c)", but "f(b + 1)" is not
                // changed.
                if (charBefore == ',' || charBefore == '(')
                {
                    if (posEnd < lineOfCode.Length)
                    {
                        char charAfter = Support.NextNonSpaceChar(lineOfCode, posEnd);
                        if (charAfter == ',' || charAfter == ')')
                        {
                            int argsStart = Support.FindIndexOfEnclosingOpeningDelimiter(lineOfCode, pos, DelimiterType.Round);
                            if (argsStart > -1)
                            {
                                isArgument = true;
                                // Arguments passed to the constructor of the reference wrapper class are not cloned.
                                if (Support.PreviousNonSpaceChar(lineOfCode, argsStart - 1) == '>')
                                {
                                    // Detected by finding the angle-bracket group that ends just
                                    // before the argument list and checking that the text before
                                    // it ends with JavaTargetHelperClasses.RefObjectClassName.
                                    int closingAnglePos = lineOfCode.LastIndexOf('>', argsStart);
                                    int openingAnglePos = Support.FindIndexOfOpeningDelimiter(lineOfCode, closingAnglePos, DelimiterType.Angle);
                                    if (openingAnglePos > -1 && lineOfCode.Substring(0, openingAnglePos).TrimEnd().EndsWith(JavaTargetHelperClasses.RefObjectClassName))
                                        isArgument = false;
                                }
                            }
                        }
                    }
                }
            }

            if (isAssignment || isArgument)
                lineOfCode = lineOfCode.Insert(posEnd, "." + CloneMethod + "()");
        }
    }

    /// <summary>
    /// Appends a clone method that copies all non-static fields of the class.
    /// </summary>
    internal static void InsertCloneableFunction(string className, StringBuilder finalCode, string indent)
    {
        // Fields come from VarTypes.ClassDataTypes; nothing is written when that list is null or
        // every field in it is static. The emitted clone() builds the copy with a parameterless
        // constructor, so the class needs one, then assigns every instance field from this. Array
        // fields are copied with their own clone(); other fields share the reference.
        List<CSVariable> classFields = VarTypes.ClassDataTypes;
        if (classFields != null)
        {
            bool hasInstanceField = false;
            foreach (CSVariable item in classFields)
            {
                if (!item.IsStatic)
                {
                    hasInstanceField = true;
                    break;
                }
            }

            if (!hasInstanceField)
                return;

            finalCode.Append(Support.NewLine + Support.NewLine + indent + CommonHelperFunctions.Indent + "public " + className + " clone()");
            finalCode.Append(Support.NewLine + indent + CommonHelperFunctions.Indent + "{");

            string newIndentLevel = indent + CommonHelperFunctions.Indent + CommonHelperFunctions.Indent;

            finalCode.Append(Support.NewLine + newIndentLevel + className + " varCopy = new " + className + "();");

            finalCode.Append(Support.NewLine);
            foreach (CSVariable item in classFields)
            {
                if (!item.IsStatic)
                {
                    finalCode.Append(Support.NewLine + newIndentLevel + "varCopy." + item.Name + " = this." + item.Name +
                        (item.TypeInfo.IsArray ? ".clone()" : "") + ";");
                }
            }
            finalCode.Append(Support.NewLine);

            finalCode.Append(Support.NewLine + newIndentLevel + "return varCopy;");
            finalCode.Append(Support.NewLine + indent + CommonHelperFunctions.Indent + "}");
        }
    }

    /// <summary>
    /// Writes each top-level class, interface and enum of the converted code to its own file.
    /// </summary>
    internal static void SplitIntoTypeFiles(string code, string folderPath, List<string> writtenFiles, Encoding encoding, out bool inError)
    {
        // Walks the converted code line by line. package and import lines seen before the first
        // type form a header that is copied into every type file. Each class, interface or enum
        // declaration that opens a block is written to folder\Name.java together with the header,
        // any pending text before it and every line of its block. Lines outside type blocks go
        // into the next type's file, or are appended to the last file at the end. writtenFiles is
        // shared with the caller and keeps file names unique.
        inError = false;
        StringBuilder pendingText = new StringBuilder();
        string comment = "";
        string currentLine = "";
        int counter = -1;
        List<string> allLines = new List<string>();
        allLines.AddRange(Support.SplitLines(code));
        bool typeFound = false;
        bool hasPackage = false;
        bool hasImports = false;
        List<string> headerLines = new List<string>();
        string lastFilePath = "";

        // counter starts at -1 and is incremented first; after a block is written it jumps to the
        // block's last line, so the next pass starts after the block.
        while (counter < allLines.Count - 1)
        {
            counter++;
            currentLine = allLines[counter].TrimEnd('\r');

            try
            {
                // Blank or one-character lines such as a lone brace, // comments and # lines are
                // not analysed and go straight to pendingText.
                if (currentLine.Trim().Length > 1 && !currentLine.TrimStart().StartsWith("//") && !currentLine.TrimStart().StartsWith("#"))
                {
                    ConversionErrorForm.CurrentLine = currentLine;
                    // The trailing comment is removed for analysis and put back when the line is
                    // added to pendingText. Lines copied as part of a type block are taken from
                    // allLines with their comments intact.
                    CommonHelperFunctions.RemoveCommentFromCodeLine(ref currentLine, out comment);

                    if (!typeFound)
                    {
                        if (currentLine.TrimStart().StartsWith("package "))
                        {
                            headerLines.Add(currentLine);
                            hasPackage = true;
                            // Whitespace-only pending text is dropped when header lines arrive, so
                            // blank lines before the package or imports are not carried into the
                            // first file.
                            if (pendingText.Length > 0 && pendingText.ToString().Trim().Length == 0)
                                pendingText = new StringBuilder();
                            continue;
                        }

                        if (currentLine.TrimStart().StartsWith("import "))
                        {
                            // One empty line separates the package line from the first import.
                            if (hasPackage && !hasImports)
                                headerLines.Add("");
                            headerLines.Add(currentLine);
                            hasImports = true;
                            if (pendingText.Length > 0 && pendingText.ToString().Trim().Length == 0)
                                pendingText = new StringBuilder();
                            continue;
                        }
                    }

                    // Contains is a quick filter; the word-based tests then decide, class first,
                    // then interface, then enum.
                    if (currentLine.Contains(Keywords.Class) || currentLine.Contains(Keywords.Interface) || currentLine.Contains(Keywords.Enum))
                    {
                        string typeName;
                        if (IsClassDeclaration(currentLine))
                            typeName = GetClassName(currentLine);
                        else if (IsInterfaceDeclaration(currentLine))
                            typeName = GetInterfaceName(currentLine);
                        else if (IsEnumDeclaration(currentLine))
                            typeName = GetEnumName(currentLine);
                        else
                            typeName = "";

                        if (typeName.Length > 0)
                        {
                            // With Options.CheckTrailingBrace set, a declaration ending in "{"
                            // counts as opening a block even when OpensBlock says otherwise.
                            bool opensBlock = ControlFlowBraceCheck.OpensBlock(currentLine, allLines, counter);
                            if (!opensBlock && Options.CheckTrailingBrace)
                                opensBlock = currentLine.TrimEnd().EndsWith("{");

                            if (opensBlock)
                            {
                                int endOfBlock = ControlFlowBraceCheck.GetBlockEnd(allLines, counter);
                                // An unmatched block sets inError and stops at once. Files already
                                // written stay, and the remaining pending text is not written.
                                if (endOfBlock == -1)
                                {
                                    inError = true;
                                    return;
                                }

                                StringBuilder fileText = new StringBuilder();
                                if (headerLines.Count > 0)
                                {
                                    for (int i = 0; i < headerLines.Count; i++)
                                    {
                                        if (fileText.Length == 0)
                                            fileText.Append(headerLines[i]);
                                        else
                                            fileText.Append(Support.NewLine + headerLines[i]);
                                    }
                                    fileText.Append(Support.NewLine);
                                }

                                typeFound = true;
                                // Text gathered since the last type, such as comments above this
                                // declaration, goes between the header and the declaration and is
                                // then cleared.
                                if (pendingText.Length > 0)
                                {
                                    if (fileText.Length == 0)
                                        fileText.Append(pendingText.ToString());
                                    else
                                        fileText.Append(Support.NewLine + pendingText.ToString());
                                    pendingText = new StringBuilder();
                                }

                                for (int i = counter; i <= endOfBlock; i++)
                                {
                                    string blockLine = allLines[i].TrimEnd('\r');
                                    if (fileText.Length == 0)
                                        fileText.Append(blockLine);
                                    else
                                        fileText.Append(Support.NewLine + blockLine);
                                }

                                // Find a file name that has not been used yet.
                                string filePath = folderPath + "\\" + typeName;
                                // Suffixes count up until the path is not in writtenFiles: with
                                // Foo.java taken, the next Foo type goes to Foo1.java, then
                                // Foo2.java.
                                bool uniqueNameFound = false;
                                int suffix = 0;
                                while (!uniqueNameFound)
                                {
                                    string candidatePath;
                                    if (suffix == 0)
                                        candidatePath = filePath + ".java";
                                    else
                                        candidatePath = filePath + suffix.ToString() + ".java";

                                    if (writtenFiles.Contains(candidatePath))
                                        suffix++;
                                    else
                                    {
                                        uniqueNameFound = true;
                                        filePath = candidatePath;
                                    }
                                }

                                lastFilePath = filePath;
                                writtenFiles.Add(filePath);
                                CodeFileWriter.WriteToFile(lastFilePath, fileText.ToString(), encoding);
                                counter = endOfBlock;
                                continue;
                            }
                        }
                    }
                }

                // Any line not used as a header or type block, including a declaration line with
                // no block, is kept in pendingText with its comment put back.
                if (pendingText.Length == 0)
                    pendingText.Append(currentLine);
                else
                    pendingText.Append(Support.NewLine + currentLine);

                if (comment.Length > 0)
                {
                    pendingText.Append(" //" + comment);
                    comment = "";
                }
            }
            catch
            {
                ConversionErrorForm.ReportSeparately = false;
                ConversionErrorForm.AddToCode(pendingText, ErrorCode.ToDo, "The following line could not be converted:");
                pendingText.Append(Support.NewLine + ConversionErrorForm.CurrentLine);
            }
        }

        // Text after the last type is appended to the last written file; when no type file was
        // written, it is discarded.
        if (pendingText.Length > 0 && lastFilePath.Length > 0)
            CodeFileWriter.AppendToFile(lastFilePath, Support.NewLine + pendingText.ToString(), encoding);
    }

    private static bool IsClassDeclaration(string lineOfCode)
    {
        // A class word preceded by ':' is rejected, as in the generic constraint "where T :
        // class".
        int classPos = Support.IndexOfWord(lineOfCode, Keywords.Class, 0, false, true);
        if (classPos > -1)
        {
            if (classPos == 0 || Support.PreviousNonSpaceChar(lineOfCode, classPos - 1) != ':')
                return true;
        }
        return false;
    }

    private static bool IsInterfaceDeclaration(string lineOfCode)
    {
        if (Support.IndexOfWord(lineOfCode, Keywords.Interface, 0, false, true) > -1)
            return true;
        return false;
    }

    private static bool IsEnumDeclaration(string lineOfCode)
    {
        if (Support.IndexOfWord(lineOfCode, Keywords.Enum, 0, false, true) > -1)
            return true;
        return false;
    }

    private static string GetClassName(string lineOfCode)
    {
        // The name is the identifier GetLeadingIdentifier reads after "class ", e.g. Foo in
        // "public class Foo extends Bar". An empty result makes SplitIntoTypeFiles treat the line
        // as ordinary text.
        if (Support.IndexOfWord(lineOfCode, Keywords.Class + " ", 0) > -1)
        {
            int namePos = Support.IndexOfWord(lineOfCode, Keywords.Class + " ", 0) + Keywords.Class.Length + 1;
            return Support.GetLeadingIdentifier(lineOfCode.Substring(namePos));
        }
        return "";
    }

    private static string GetInterfaceName(string lineOfCode)
    {
        if (Support.IndexOfWord(lineOfCode, Keywords.Interface + " ", 0) > -1)
        {
            int namePos = Support.IndexOfWord(lineOfCode, Keywords.Interface + " ", 0) + Keywords.Interface.Length + 1;
            return Support.GetLeadingIdentifier(lineOfCode.Substring(namePos));
        }
        return "";
    }

    private static string GetEnumName(string lineOfCode)
    {
        // An enum with a base type, as in "enum Color : byte", is named by the last word before
        // the ':' found outside strings. Otherwise the last word of the line is used, after any
        // trailing '{' characters are trimmed.
        int colonPos = Support.IndexOfOutsideStrings(lineOfCode, ":", 0);
        if (colonPos > -1)
            return Support.GetLastWord(lineOfCode.Substring(0, colonPos));

        return Support.GetLastWord(lineOfCode.TrimEnd('{'));
    }

    /// <summary>
    /// Declares a variable for the current element of an enumerator loop when the element is used more than once in the loop.
    /// </summary>
    internal static void ConvertEnumeratorCurrent(string lineOfCode, List<string> allLines, int lineIndex)
    {
        // Handles loops driven by an enumerator's MoveNext call. When enumerator.Current appears
        // on two or more lines of the loop body, each use is replaced with a local named current.
        // A declaration reading the next element, typed from the enumerator's generic arguments,
        // is then inserted at the top of the body. Several uses on the same line count once.
        string memberAccess;
        if (ConvertCode.ConversionLanguage == SourceLanguage.CPlusCode)
            memberAccess = "->";
        else
            memberAccess = ".";

        string compactLine = lineOfCode.Trim().Replace(" ", "");
        // The compacted line, with trailing ')' removed, must end in the MoveNext call. "while
        // (it.MoveNext())" compacts to "while(it.MoveNext())", trims to "while(it.MoveNext(" and
        // matches; it is then read as the identifier before the last member access.
        if (compactLine.TrimEnd(')').EndsWith(memberAccess + "MoveNext("))
        {
            int memberAccessPos = lineOfCode.LastIndexOf(memberAccess);
            string enumeratorName = Support.GetPrecedingIdentifier(lineOfCode.Substring(0, memberAccessPos));
            if (enumeratorName.Length > 0)
            {
                string genericArgs = VarTypes.GetGenericArguments(enumeratorName);
                // Only enumerators whose generic arguments VarTypes knows, like <String>, are
                // handled, since the inserted local needs an element type.
                if (genericArgs.Length > 0 && genericArgs.StartsWith("<") && genericArgs.EndsWith(">"))
                {
                    bool bodyFound = false;
                    int bodyStart = -1;
                    int bodyEnd = -1;

                    if (ConvertCode.ConversionLanguage == SourceLanguage.VBCode)
                    {
                        // VB body: every later "do while" line opens a level, and every line that
                        // is exactly Loop once its comment is removed closes one. The Loop reached
                        // at level 1 ends this loop's body.
                        int nestingLevel = 1;
                        for (int i = lineIndex + 1; i < allLines.Count; i++)
                        {
                            string line = allLines[i].Trim();
                            if (Support.StartsWithKeyword(line, "do while"))
                                nestingLevel++;
                            else if (Support.StartsWithKeyword(line, "loop"))
                            {
                                string lineComment;
                                CommonHelperFunctions.RemoveCommentFromCodeLine(ref line, out lineComment);
                                if (line.Trim().ToUpper() == "LOOP")
                                {
                                    if (nestingLevel == 1)
                                    {
                                        bodyFound = true;
                                        bodyStart = lineIndex + 1;
                                        bodyEnd = i - 1;
                                        break;
                                    }
                                    nestingLevel--;
                                }
                            }
                        }
                    }
                    else
                    {
                        int openBraceLine;
                        if (ControlFlowBraceCheck.OpensBlock(lineOfCode, allLines, lineIndex) &&
                            ControlFlowBraceCheck.FindNextLine(allLines, "{", lineIndex + 1, true, false, out openBraceLine, "", false))
                        {
                            // C-style body: from the line after the "{" found from the next line
                            // onward, to the line before its closing brace. A GetBlockEnd result
                            // of -1 gives -2 and no body.
                            bodyEnd = ControlFlowBraceCheck.GetBlockEnd(allLines, openBraceLine) - 1;
                            if (bodyEnd > -1)
                            {
                                bodyFound = true;
                                bodyStart = openBraceLine + 1;
                            }
                        }
                    }

                    if (bodyFound)
                    {
                        // "<String>" becomes "String", the declared type of current.
                        genericArgs = genericArgs.Substring(1, genericArgs.Length - 2).Trim();
                        bool usedMoreThanOnce = false;
                        bool usedOnce = false;
                        for (int i = bodyStart; i <= bodyEnd; i++)
                        {
                            if (Support.IndexOfWord(allLines[i], enumeratorName + memberAccess + "Current", 0, false, true) > -1)
                            {
                                if (usedOnce)
                                {
                                    usedMoreThanOnce = true;
                                    break;
                                }
                                usedOnce = true;
                            }
                        }

                        if (usedMoreThanOnce)
                        {
                            string currentVariable = "current";
                            for (int i = bodyStart; i <= bodyEnd; i++)
                            {
                                string line = allLines[i];
                                Support.ReplaceKeyword(ref line, enumeratorName + memberAccess + "Current", currentVariable, true, false, true);
                                allLines[i] = line;
                            }

                            // Java's Iterator.next() advances on every call, so all uses share
                            // this one call. The declaration is inserted after the replacement
                            // pass, one indent level in, e.g. "String current = it.next();" for
                            // enumerator it with arguments <String>.
                            allLines.Insert(bodyStart, Support.InsertedLineMarker + CommonHelperFunctions.Indent + genericArgs + " " +
                                currentVariable + " = " + enumeratorName + ".next();");
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Changes the second argument of substring calls from a length to an end index.
    /// </summary>
    internal static void ConvertSubstringArguments(ref string lineOfCode)
    {
        // C#'s Substring takes a start and a length, while Java's substring takes a start and an
        // end index. A start of "0" needs no change, since the end then equals the length. Integer
        // literals are added: substring(2, 3) becomes substring(2, 5). A length of the form "n -
        // start" cancels: substring(i, n - i) becomes substring(i, n). Anything else becomes start
        // + length. A C++ line returning activestring.substring is skipped.
        if (ConvertCode.ConversionLanguage == SourceLanguage.CPlusCode && lineOfCode.TrimStart().StartsWith("return activestring.substring"))
            return;

        int substringPos = -1;
        // The search resumes one past each call found, so later calls in the same line are
        // converted too.
        while ((substringPos = Support.IndexOfOutsideStrings(lineOfCode, ".substring(", substringPos + 1, false, true)) > -1)
        {
            int startOfArgs = lineOfCode.IndexOf('(', substringPos);
            string args = Support.SubstringInBetweenTwoChars(lineOfCode, startOfArgs, DelimiterType.Round).Trim();
            if (args.Length > 0)
            {
                string[] arrArgs = Support.SplitWithRounding(args, ',');
                if (arrArgs.Length == 2)
                {
                    string startIndex = arrArgs[0].Trim();
                    string length = arrArgs[1].Trim();
                    if (startIndex != "0")
                    {
                        string endIndex;
                        if (CommonHelperFunctions.IsInteger(startIndex) && CommonHelperFunctions.IsInteger(length))
                            endIndex = (CommonHelperFunctions.ToInteger(startIndex) + CommonHelperFunctions.ToInteger(length)).ToString();
                        else
                        {
                            // Normalises the length so that "n-i" and "n  - i" both read "n - i"
                            // before searching for the start index.
                            Support.ReplaceText(ref length, "-" + startIndex, " - " + startIndex, false, false, true);
                            Support.ReplaceText(ref length, "  - " + startIndex, " - " + startIndex, false, false, true);
                            if (Support.IndexOfOutsideStrings(length, " - " + startIndex, 0, false, true) > -1)
                            {
                                Support.ReplaceText(ref length, " - " + startIndex, "", false, false, true);
                                endIndex = length;
                            }
                            else
                                endIndex = startIndex + " + " + length;
                        }

                        // All text between the call's parentheses is replaced with the new
                        // argument pair.
                        int endOfArgs = Support.FindIndexOfClosingDelimiter(lineOfCode, startOfArgs, DelimiterType.Round);
                        Support.ReplaceRange(ref lineOfCode, startOfArgs + 1, endOfArgs - startOfArgs - 1, startIndex + ", " + endIndex);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Replaces primitive type arguments of generic types with their wrapper types.
    /// </summary>
    internal static void ConvertGenericTypeArguments(ref string lineOfCode)
    {
        // Java type arguments cannot be primitives, so a primitive directly after '<' or directly
        // before '>' is replaced by its wrapper. "Map<int, String>" becomes "Map<Integer,
        // String>", and "List<char>" becomes "List<Character>".
        Support.ReplaceKeyword(ref lineOfCode, "<int", "<Integer", true, false, true);
        Support.ReplaceKeyword(ref lineOfCode, "<boolean", "<Boolean", true, false, true);
        Support.ReplaceKeyword(ref lineOfCode, "<double", "<Double", true, false, true);
        Support.ReplaceKeyword(ref lineOfCode, "<long", "<Long", true, false, true);
        Support.ReplaceKeyword(ref lineOfCode, "<short", "<Short", true, false, true);
        Support.ReplaceKeyword(ref lineOfCode, "<float", "<Float", true, false, true);
        Support.ReplaceKeyword(ref lineOfCode, "<char", "<Character", true, false, true);
        Support.ReplaceKeyword(ref lineOfCode, "<byte", "<Byte", true, false, true);
        Support.ReplaceKeyword(ref lineOfCode, "int>", "Integer>", true, false, true);
        Support.ReplaceKeyword(ref lineOfCode, "boolean>", "Boolean>", true, false, true);
        Support.ReplaceKeyword(ref lineOfCode, "double>", "Double>", true, false, true);
        Support.ReplaceKeyword(ref lineOfCode, "long>", "Long>", true, false, true);
        Support.ReplaceKeyword(ref lineOfCode, "short>", "Short>", true, false, true);
        Support.ReplaceKeyword(ref lineOfCode, "float>", "Float>", true, false, true);
        Support.ReplaceKeyword(ref lineOfCode, "char>", "Character>", true, false, true);
        Support.ReplaceKeyword(ref lineOfCode, "byte>", "Byte>", true, false, true);
    }

    /// <summary>
    /// Removes the array sizes in front of array initializers.
    /// </summary>
    internal static void RemoveArraySizesBeforeInitializers(ref string lineOfCode)
    {
        // Java rejects a size in brackets followed by an initializer, so "new int[3] {1, 2, 3}"
        // becomes "new int[] {1, 2, 3}". The loop visits each '{' outside strings and stops at the
        // first one that does not directly follow ']'.
        int bracePos = -1;
        while ((bracePos = Support.IndexOfOutsideStrings(lineOfCode, "{", bracePos + 1, false, true)) > -1 &&
            Support.PreviousNonSpaceChar(lineOfCode, bracePos - 1) == ']')
        {
            int closingBracketPos = lineOfCode.LastIndexOf(']', bracePos);
            int openingBracketPos = Support.FindIndexOfOpeningBracket(lineOfCode, closingBracketPos, DelimiterType.Square);
            if (openingBracketPos > -1)
            {
                string brackets = lineOfCode.Substring(openingBracketPos, 1 + closingBracketPos - openingBracketPos);
                string emptyBrackets = Support.ReplaceBracketGroups(brackets, "[]");
                Support.ReplaceRange(ref lineOfCode, openingBracketPos, 1 + closingBracketPos - openingBracketPos, emptyBrackets);
            }
        }
    }

    internal static bool IsPreprocessorDirective(string lineOfCode)
    {
        // The test is on the raw start of the line, so an indented directive only matches if the
        // caller strips leading whitespace first.
        if (lineOfCode.StartsWith("#if") || lineOfCode.StartsWith("#else") || lineOfCode.StartsWith("#elif") ||
            lineOfCode.StartsWith("#endif") || lineOfCode.StartsWith("#define") || lineOfCode.StartsWith("#undef"))
            return true;
        return false;
    }

    /// <summary>
    /// Converts members of the primitive types to the members of the Java wrapper classes.
    /// </summary>
    internal static void ConvertPrimitiveTypeMembers(ref string lineOfCode)
    {
        // Primitive names before a '.' become wrapper classes first, then .NET member names become
        // Java ones. "int.MaxValue" turns into "Integer.MaxValue" and then "Integer.MAX_VALUE", so
        // the two groups must stay in this order.
        Support.ReplaceKeyword(ref lineOfCode, "boolean.", "Boolean.", true, false, true);
        Support.ReplaceKeyword(ref lineOfCode, "short.", "Short.", true, false, true);
        Support.ReplaceKeyword(ref lineOfCode, "int.", "Integer.", true, false, true);
        Support.ReplaceKeyword(ref lineOfCode, "long.", "Long.", true, false, true);
        Support.ReplaceKeyword(ref lineOfCode, "double.", "Double.", true, false, true);
        Support.ReplaceKeyword(ref lineOfCode, "float.", "Float.", true, false, true);
        Support.ReplaceKeyword(ref lineOfCode, "char.", "Character.", true, false, true);
        Support.ReplaceKeyword(ref lineOfCode, "byte.", "Byte.", true, false, true);
        Support.ReplaceKeyword(ref lineOfCode, "Byte.MaxValue", "Byte.MAX_VALUE", true, false, true);
        Support.ReplaceKeyword(ref lineOfCode, "Character.MaxValue", "Character.MAX_VALUE", true, false, true);
        Support.ReplaceKeyword(ref lineOfCode, "Double.MaxValue", "Double.MAX_VALUE", true, false, true);
        Support.ReplaceKeyword(ref lineOfCode, "Float.MaxValue", "Float.MAX_VALUE", true, false, true);
        Support.ReplaceKeyword(ref lineOfCode, "Integer.MaxValue", "Integer.MAX_VALUE", true, false, true);
        Support.ReplaceKeyword(ref lineOfCode, "Long.MaxValue", "Long.MAX_VALUE", true, false, true);
        Support.ReplaceKeyword(ref lineOfCode, "Short.MaxValue", "Short.MAX_VALUE", true, false, true);
        Support.ReplaceKeyword(ref lineOfCode, "Byte.MinValue", "Byte.MIN_VALUE", true, false, true);
        Support.ReplaceKeyword(ref lineOfCode, "Character.MinValue", "Character.MIN_VALUE", true, false, true);
        // Java's Double.MIN_VALUE and Float.MIN_VALUE are the smallest positive values, while the
        // .NET MinValue is the most negative, so the negated MAX_VALUE is used instead.
        Support.ReplaceKeyword(ref lineOfCode, "Double.MinValue", "(-Double.MAX_VALUE)", true, false, true);
        Support.ReplaceKeyword(ref lineOfCode, "Float.MinValue", "(-Float.MAX_VALUE)", true, false, true);
        Support.ReplaceKeyword(ref lineOfCode, "Integer.MinValue", "Integer.MIN_VALUE", true, false, true);
        Support.ReplaceKeyword(ref lineOfCode, "Long.MinValue", "Long.MIN_VALUE", true, false, true);
        Support.ReplaceKeyword(ref lineOfCode, "Short.MinValue", "Short.MIN_VALUE", true, false, true);
        Support.ReplaceKeyword(ref lineOfCode, "Double.PositiveInfinity", "Double.POSITIVE_INFINITY", true, false, true);
        Support.ReplaceKeyword(ref lineOfCode, "Float.PositiveInfinity", "Float.POSITIVE_INFINITY", true, false, true);
        Support.ReplaceKeyword(ref lineOfCode, "Double.NegativeInfinity", "Double.NEGATIVE_INFINITY", true, false, true);
        Support.ReplaceKeyword(ref lineOfCode, "Float.NegativeInfinity", "Float.NEGATIVE_INFINITY", true, false, true);
        // IsInfinity maps to isInfinite; the NaN tests only change case.
        Support.ReplaceKeyword(ref lineOfCode, "Double.IsInfinity", "Double.isInfinite", true, false, true);
        Support.ReplaceKeyword(ref lineOfCode, "Float.IsInfinity", "Float.isInfinite", true, false, true);
        Support.ReplaceKeyword(ref lineOfCode, "Double.IsNaN", "Double.isNaN", true, false, true);
        Support.ReplaceKeyword(ref lineOfCode, "Float.IsNaN", "Float.isNaN", true, false, true);
    }

    internal static bool IsIntegerType(string typeName)
    {
        // Integer primitives only; char is counted by IsSimpleType and IsPrimitiveType but not
        // here.
        if (typeName == "int" || typeName == "short" || typeName == "long" || typeName == "byte")
            return true;
        return false;
    }

    internal static bool IsSimpleType(string typeName)
    {
        // Simple types are the integer types plus String, boolean, double, java.math.BigDecimal,
        // Object, float and char; GetDefaultValue has a fixed literal for each.
        if (IsIntegerType(typeName))
            return true;

        switch (typeName)
        {
            case "String":
            case "boolean":
            case "double":
            case "java.math.BigDecimal":
            case "Object":
            case "float":
            case "char":
                return true;
            default:
                return false;
        }
    }

    internal static bool IsPrimitiveType(string typeName)
    {
        // The eight Java primitive types, each of which GetWrapperType maps to a wrapper class
        // name.
        switch (typeName)
        {
            case "int":
            case "short":
            case "long":
            case "boolean":
            case "double":
            case "float":
            case "char":
            case "byte":
                return true;
            default:
                return false;
        }
    }

    internal static string GetWrapperType(string typeName)
    {
        // Any name other than a primitive gives an empty string.
        switch (typeName)
        {
            case "float":
                return "Float";
            case "boolean":
                return "Boolean";
            case "double":
                return "Double";
            case "byte":
                return "Byte";
            case "char":
                return "Character";
            case "short":
                return "Short";
            case "int":
                return "Integer";
            case "long":
                return "Long";
            default:
                return "";
        }
    }

    internal static string GetWrapperTypeDefaultValue(string wrapperType)
    {
        // Default literal, as Java source text, for a wrapper class name; the Character entry
        // yields the Java char literal for the zero character. Any other name gives an empty
        // string.
        switch (wrapperType)
        {
            case "Float":
                return "0F";
            case "Boolean":
                return "false";
            case "Double":
                return "0D";
            case "Byte":
                return "0";
            case "Character":
                return "'\\0'";
            case "Short":
                return "0";
            case "Integer":
                return "0";
            case "Long":
                return "0L";
            default:
                return "";
        }
    }

    internal static bool StartsWithAccessModifier(string lineOfCode)
    {
        // The modifier must be followed by a space once leading whitespace is trimmed, so "public
        // int x" matches but "publicX" does not.
        if (lineOfCode.TrimStart().StartsWith(Keywords.Private + " ") || lineOfCode.TrimStart().StartsWith(Keywords.Public + " ") ||
            lineOfCode.TrimStart().StartsWith(Keywords.Protected + " ") || lineOfCode.TrimStart().StartsWith(Keywords.Internal + " "))
            return true;
        return false;
    }

    internal static string GetAccessModifier(string lineOfCode)
    {
        // Checked in order: public, private, then protected internal before internal and
        // protected, so "protected internal int x;" returns the combined modifier rather than
        // either half.
        if (Support.IndexOfWord(lineOfCode, Keywords.Public, 0, false, true) > -1)
            return Keywords.Public;
        if (Support.IndexOfWord(lineOfCode, Keywords.Private, 0, false, true) > -1)
            return Keywords.Private;
        if (Support.IndexOfWord(lineOfCode, Keywords.Protected + " " + Keywords.Internal, 0, false, true) > -1)
            return Keywords.Protected + " " + Keywords.Internal;
        if (Support.IndexOfWord(lineOfCode, Keywords.Internal, 0, false, true) > -1)
            return Keywords.Internal;
        if (Support.IndexOfWord(lineOfCode, Keywords.Protected, 0, false, true) > -1)
            return Keywords.Protected;
        return "";
    }

    /// <summary>
    /// Accesses the value of reference parameters through the wrapper class.
    /// </summary>
    internal static void AppendArgValueToRefParameters(ref string lineOfCode, List<string> refParameters)
    {
        // Every use of each reference parameter name is redirected to the value held in its
        // wrapper: the name, a '.', then JavaTargetHelperClasses.ArgValueName.
        foreach (string parameter in refParameters)
            Support.ReplaceKeyword(ref lineOfCode, parameter, parameter + "." + JavaTargetHelperClasses.ArgValueName, true, false, true);
    }

    /// <summary>
    /// Converts hexadecimal escape sequences in literals to four digit unicode escape sequences.
    /// </summary>
    internal static void ConvertHexEscapeSequences(ref string lineOfCode)
    {
        char[] escapeChars = new char[] { 'x', 'u' };
        for (int i = 0; i < escapeChars.Length; i++)
        {
            int escapePos = -1;
            while (escapePos + 1 < lineOfCode.Length && (escapePos = lineOfCode.IndexOf("\\" + escapeChars[i].ToString(), escapePos + 1)) > 0)
            {
                if (lineOfCode.Length < escapePos + 2)
                    return;

                if (Support.IsInsideStringLiteral(lineOfCode, escapePos) || Support.IsInsideCharLiteral(lineOfCode, escapePos))
                {
                    int digitCount = Support.CountHexDigits(lineOfCode, escapePos + 1);
                    if (digitCount > 0)
                    {
                        if (escapeChars[i] == 'x' && lineOfCode.Length > escapePos + 2)
                            Support.ReplaceRange(ref lineOfCode, escapePos + 1, 1, "u");
                        if (digitCount < 4)
                            lineOfCode = lineOfCode.Insert(escapePos + 2, new string('0', 4 - digitCount));
                    }
                }
            }
        }
    }

    /// <summary>
    /// Moves the type arguments of generic method calls in front of the method name.
    /// </summary>
    internal static void MoveGenericMethodTypeArguments(ref string lineOfCode)
    {
        // C# puts type arguments after a method name, Java puts them after the dot before it:
        // "obj.Convert<int>(x)" becomes "obj.<int>Convert(x)". Each ">(" outside strings is
        // checked. The identifier before '<' must contain a dot, and a name preceded by new is
        // left alone because that is a constructor call.
        int closingAnglePos = -1;
        while ((closingAnglePos = Support.IndexOfOutsideStrings(lineOfCode, ">(", closingAnglePos + 1)) > -1)
        {
            int openingAnglePos = Support.FindIndexOfOpeningDelimiter(lineOfCode, closingAnglePos, DelimiterType.Angle);
            if (openingAnglePos > -1)
            {
                string methodName = Support.GetPrecedingIdentifier(lineOfCode.Substring(0, openingAnglePos));
                if (methodName.Length > 0 && methodName.LastIndexOf(".") > -1)
                {
                    int methodPos = lineOfCode.LastIndexOf(methodName, openingAnglePos);
                    if (Support.GetPrecedingIdentifier(lineOfCode.Substring(0, methodPos)) != Keywords.New)
                    {
                        int dotPos = lineOfCode.LastIndexOf(".", openingAnglePos);
                        string typeArguments = lineOfCode.Substring(openingAnglePos, 1 + closingAnglePos - openingAnglePos);
                        lineOfCode = lineOfCode.Remove(openingAnglePos, 1 + closingAnglePos - openingAnglePos);
                        lineOfCode = lineOfCode.Insert(dotPos + 1, typeArguments);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Converts equality comparisons with string literals to calls to equals.
    /// </summary>
    internal static void ConvertStringComparisons(ref string lineOfCode)
    {
        // Java == on strings compares references, so comparisons with a literal on the right
        // become equals calls: s == "a" becomes s.equals("a"), and s != "a" becomes !
        // s.equals("a"). A literal followed by '.', '(' or '[' is part of a larger operand and is
        // skipped. After each rewrite the scan resumes at the end of the literal in the new text.
        int quotePos = -1;
        while ((quotePos = lineOfCode.IndexOf("\"", quotePos + 1)) > -1)
        {
            bool isEquality = lineOfCode.Substring(0, quotePos).TrimEnd().EndsWith("==");
            bool isInequality;
            if (isEquality)
                isInequality = false;
            else
                isInequality = lineOfCode.Substring(0, quotePos).TrimEnd().EndsWith("!=");

            int endQuotePos = Support.FindEndOfStringLiteral(lineOfCode, quotePos);
            if (endQuotePos <= -1)
                break;

            if (isEquality || isInequality)
            {
                char nextChar;
                if (endQuotePos + 1 == lineOfCode.Length)
                    nextChar = '\0';
                else
                    nextChar = Support.NextNonSpaceChar(lineOfCode, endQuotePos + 1);

                if (nextChar == '.' || nextChar == '(' || nextChar == '[')
                    quotePos = endQuotePos;
                else
                {
                    int equalsPos = lineOfCode.LastIndexOf('=', quotePos);
                    string rightOperand = Support.GetRightOperand(lineOfCode, equalsPos, true, false);
                    int rightOperandPos = lineOfCode.IndexOf(rightOperand, equalsPos);
                    int rightOperandEnd = rightOperandPos + rightOperand.Length;

                    if (isEquality)
                    {
                        int operatorPos = lineOfCode.LastIndexOf("==", quotePos);
                        lineOfCode = lineOfCode.Substring(0, operatorPos).TrimEnd() + ".equals(" + rightOperand.Trim() + ")" + lineOfCode.Substring(rightOperandEnd);
                        quotePos = lineOfCode.IndexOf("\"", operatorPos);
                        quotePos = Support.FindEndOfStringLiteral(lineOfCode, quotePos);
                    }
                    else
                    {
                        // Inequality trace: "if (s != "a")" first becomes "if (s.equals("a"))",
                        // then " ! " is inserted before s, giving "if ( ! s.equals("a"))".
                        // operatorPos moves 3 for the inserted characters, and a doubled space
                        // before ! is collapsed. Without a left operand the literal is skipped.
                        int operatorPos = lineOfCode.LastIndexOf("!=", quotePos);
                        string leftOperand = Support.GetLeftOperand(lineOfCode, operatorPos, false).Trim();
                        if (leftOperand.Length > 0)
                        {
                            lineOfCode = lineOfCode.Substring(0, operatorPos).TrimEnd() + ".equals(" + rightOperand.Trim() + ")" + lineOfCode.Substring(rightOperandEnd);
                            int leftOperandPos = lineOfCode.LastIndexOf(leftOperand, operatorPos);
                            lineOfCode = lineOfCode.Insert(leftOperandPos, " ! ");
                            operatorPos += 3;
                            Support.ReplaceText(ref lineOfCode, "  ! ", " ! ", false);
                            quotePos = lineOfCode.IndexOf("\"", operatorPos);
                            quotePos = Support.FindEndOfStringLiteral(lineOfCode, quotePos);
                        }
                        else
                            quotePos = endQuotePos;
                    }
                }
            }
            else
                quotePos = endQuotePos;
        }
    }

    /// <summary>
    /// Builds the for statement and element assignment that iterate over a collection with a Java iterator.
    /// </summary>
    internal static void ConvertForEachToIterator(string collection, string indent, string variableName, string variableType,
        string genericArgs, List<string> allLines, int lineIndex, out string forStatement, out string elementAssignment)
    {
        // Builds a Java iterator loop for a foreach. For collection items and genericArgs <String>
        // the header is "for (java.util.Iterator<String> itemsIterator = items.iterator();
        // itemsIterator.hasNext();)". Only a plain identifier without dots gives the iterator its
        // own name; anything else uses iterator.
        string iteratorName;
        if (CommonHelperFunctions.IsValidIdentifier(collection) && !collection.Contains("."))
            iteratorName = collection + "Iterator";
        else
            iteratorName = "iterator";

        forStatement = indent + Keywords.For + " (java.util.Iterator" + genericArgs + " " + iteratorName + " = " + collection +
            ".iterator(); " + iteratorName + ".hasNext();)";

        // EnsureBracedBlock is applied to the line after the loop header before the element
        // assignment is built.
        CommonHelperFunctions.EnsureBracedBlock(allLines, lineIndex + 1);

        // With generic arguments next() already returns the element type; without them its result
        // is cast, e.g. "Foo item = (Foo)(itemsIterator.next());".
        if (genericArgs.Length > 0)
            elementAssignment = indent + CommonHelperFunctions.Indent + variableType + genericArgs + " " + variableName + " = " + iteratorName + ".next();";
        else
            elementAssignment = indent + CommonHelperFunctions.Indent + variableType + " " + variableName + " = (" + variableType + ")(" + iteratorName + ".next());";
    }

    /// <summary>
    /// Converts calls to the string Remove method to substring calls.
    /// </summary>
    internal static void ConvertStringRemove(ref string lineOfCode, string target, int targetPos, int methodPos,
        StringBuilder preAppend, bool inControlStatement)
    {
        // Java strings have no Remove, so calls become substring expressions. One argument keeps
        // the prefix: s.Remove(3) becomes s.substring(0, 3). Two arguments join the text before
        // and after the removed run: s.Remove(2, 3) becomes s.substring(0, 2) + s.substring(5).
        int startOfArgs = lineOfCode.IndexOf('(', methodPos);
        int endOfArgs = Support.FindIndexOfClosingDelimiter(lineOfCode, startOfArgs, DelimiterType.Round);
        string args = Support.SubstringInBetweenTwoChars(lineOfCode, startOfArgs, DelimiterType.Round).Trim();
        if (args.Length > 0)
        {
            string[] arrArgs = Support.SplitWithRounding(args, ',');
            if (arrArgs.Length == 1)
            {
                Support.ReplaceRange(ref lineOfCode, methodPos, 1 + endOfArgs - methodPos, ".substring(0, " + arrArgs[0].Trim() + ")");
                return;
            }

            if (arrArgs.Length == 2)
            {
                bool followedByMemberAccess = endOfArgs + 1 < lineOfCode.Length && Support.NextNonSpaceChar(lineOfCode, endOfArgs + 1) == '.';
                int startIndex = CommonHelperFunctions.ToInteger(arrArgs[0].Trim());
                int count = CommonHelperFunctions.ToInteger(arrArgs[1].Trim());
                string endIndex;
                // The end index is folded into a number only when ToInteger gives positive values
                // for both arguments. Otherwise it is written as start + count, and "x - 1 + 1"
                // collapses to x.
                if (startIndex > 0 && count > 0)
                    endIndex = (startIndex + count).ToString();
                else
                {
                    endIndex = arrArgs[0].Trim() + " + " + arrArgs[1].Trim();
                    if (endIndex.Replace(" ", "").EndsWith("-1+1"))
                    {
                        int minusPos = endIndex.LastIndexOf('-');
                        endIndex = endIndex.Substring(0, minusPos).TrimEnd();
                    }
                }

                string source;
                // A target ending in ')' is a call. It is stored once in a String temp added to
                // preAppend and read twice from there, unless the line sits in a control statement
                // other than if, where the call text is repeated.
                if (target.EndsWith(")") && (!inControlStatement || ControlFlowBraceCheck.IsIfStatement(lineOfCode)))
                {
                    // Evaluate a method call only once.
                    source = CommonHelperFunctions.NewTempVariableName;
                    preAppend.Append(Support.NewLine + Support.GetIndentation(lineOfCode) + "String " + source + " = " + target + ";");
                }
                else
                    source = target;

                // The whole target.Remove(...) text is replaced. When a '.' follows, the
                // concatenation is wrapped in parentheses so the member applies to the joined
                // string.
                Support.ReplaceRange(ref lineOfCode, targetPos, 1 + endOfArgs - targetPos,
                    (followedByMemberAccess ? "(" : "") + source + ".substring(0, " + arrArgs[0].Trim() + ") + " + source +
                    ".substring(" + endIndex + ")" + (followedByMemberAccess ? ")" : ""));
            }
        }
    }

    /// <summary>
    /// Adds a static initializer that loads a native library, once per library.
    /// </summary>
    internal static void InsertLoadLibrary(string lineOfCode, string libraryName, List<string> loadedLibraries, StringBuilder finalCode)
    {
        // loadedLibraries is owned by the caller and makes each library load once per list. The
        // block is static { System.loadLibrary(libraryName); } with libraryName inserted as given,
        // so it must already be Java expression text such as a quoted literal.
        if (!loadedLibraries.Contains(libraryName))
        {
            loadedLibraries.Add(libraryName);
            string indent = Support.GetIndentation(lineOfCode);
            finalCode.Append(Support.NewLine + indent + Keywords.Static);
            finalCode.Append(Support.NewLine + indent + "{");
            finalCode.Append(Support.NewLine + indent + CommonHelperFunctions.Indent + "System.loadLibrary(" + libraryName + ");");
            finalCode.Append(Support.NewLine + indent + "}");
        }
    }

    internal static void ApplyReplacements(ref string lineOfCode, Dictionary<string, string> replacements)
    {
        // Keys are replaced in the dictionary's enumeration order, which Dictionary does not
        // define, so no key should appear inside another key's replacement value.
        foreach (string key in replacements.Keys)
            Support.ReplaceKeyword(ref lineOfCode, key, replacements[key], true, false, true);
    }

    /// <summary>
    /// Declares the reader for console input before the first statement that reads from the console.
    /// </summary>
    internal static void InsertConsoleReader(ref string lineOfCode, StringBuilder preAppend, List<string> allLines, int lineIndex,
        ref bool readerDeclared, ref bool importsNeeded)
    {
        // Declares a BufferedReader named in over System.in, once. readerDeclared and
        // importsNeeded, both ref, record that this was done and that imports are needed, and the
        // declaration goes into preAppend. For an else-if line the chain is prepared with
        // InsertBeforeIfElseSequence, and the line becomes a plain if with one extra indent.
        if (readerDeclared)
            return;

        bool isElseIf = lineOfCode.TrimStart().StartsWith(Keywords.ElseIf);
        string declaration = Support.GetIndentation(lineOfCode) + (isElseIf ? CommonHelperFunctions.Indent : "") +
            "BufferedReader in = new BufferedReader(new InputStreamReader(System.in));";

        if (isElseIf)
        {
            ControlFlowBraceCheck.InsertBeforeIfElseSequence(preAppend, allLines, lineIndex, Support.GetIndentation(lineOfCode), ConvertCode.LastLineOfIfElseSequence);
            Support.ReplaceKeyword(ref lineOfCode, Keywords.ElseIf, Keywords.If, false, false, true);
            lineOfCode = CommonHelperFunctions.Indent + lineOfCode;
        }

        preAppend.Append(Support.NewLine + declaration);
        readerDeclared = true;
        importsNeeded = true;
    }

    /// <summary>
    /// Gets the default value of a variable of the specified type.
    /// </summary>
    internal static string GetDefaultValue(string typeName, string genericArgs, bool isReferenceType)
    {
        // Integer types and the listed names give fixed literals, and other reference types give
        // null. Non-reference names fall through: java.util.Date gets the epoch Date, a struct
        // gets a new instance with its generic arguments, a numeric typedef gets 0, and anything
        // else null.
        if (IsIntegerType(typeName))
            return "0";

        switch (typeName)
        {
            case "String":
                return "null";
            case "boolean":
                return "false";
            case "double":
                return "0";
            case "Object":
                return "null";
            case "java.math.BigDecimal":
                return "new java.math.BigDecimal(0)";
            case "float":
                return "0F";
            case "char":
                return "'\\0'";
            default:
                if (isReferenceType)
                    return "null";
                break;
        }

        if (typeName == "java.util.Date")
            return "new java.util.Date(0)";
        if (ConvertCode.IsStructType(typeName))
            return "new " + typeName + genericArgs + "()";
        if (ConvertCode.IsNumericTypedef(typeName))
            return "0";
        return "null";
    }

    /// <summary>
    /// Gets a unique name for a temporary reference variable of the specified type.
    /// </summary>
    internal static string GetTempRefVariableName(string typeName, bool useTypeName, Dictionary<string, int> nameCounts)
    {
        // Names are counted per base name in the caller's nameCounts. With useTypeName,
        // "System.Text.StringBuilder" gives the base StringBuilder, so the first request returns
        // tempRef_StringBuilder and the second tempRef_StringBuilder2. A name ending in '.' is
        // used whole; without useTypeName the base is Object.
        string baseName;
        if (useTypeName)
        {
            int dotPos = typeName.LastIndexOf('.');
            if (dotPos > -1 && dotPos < typeName.Length - 1)
                baseName = typeName.Substring(dotPos + 1);
            else
                baseName = typeName;
        }
        else
            baseName = "Object";

        if (nameCounts.ContainsKey(baseName))
            nameCounts[baseName] = nameCounts[baseName] + 1;
        else
            nameCounts.Add(baseName, 1);

        return TempRefVariable + baseName + (nameCounts[baseName] == 1 ? "" : nameCounts[baseName].ToString());
    }

    /// <summary>
    /// Determines whether the enum name at the specified position is used as a value of the enum.
    /// </summary>
    internal static bool IsEnumValueReference(string lineOfCode, string enumName, int pos)
    {
        // Returns false after typeof(. After a '.', forValue and valueOf give false, and so does
        // any other member followed by something other than '(' or '[' unless it is one of the
        // listed names. When GetFirstWord reads the member name, "Color.forValue(1)" and
        // "Color.Red;" give false, while "Color.Parse(s)" and a bare "Color;" give true.
        if (lineOfCode.Substring(0, pos).Replace(" ", "").EndsWith("typeof("))
            return false;

        int afterNamePos = pos + enumName.Length;
        if (afterNamePos + 1 < lineOfCode.Length && lineOfCode[afterNamePos] == '.')
        {
            string memberName = Support.GetFirstWord(lineOfCode.Substring(afterNamePos + 1));
            if (memberName == "forValue" || memberName == "valueOf")
                return false;

            int afterMemberPos = afterNamePos + 1 + memberName.Length;
            if (afterMemberPos < lineOfCode.Length && lineOfCode[afterMemberPos] != '(' && lineOfCode[afterMemberPos] != '[' &&
                memberName != "getValue" && memberName != "HasValue" && memberName != "CompareTo" && memberName != "compareTo" &&
                memberName != "Equals" && memberName != "GetHashCode" && memberName != "GetType" && memberName != "GetTypeCode" &&
                memberName != "ToString")
                return false;
        }

        return true;
    }

    /// <summary>
    /// One tracked catch block for ConvertCatchStatements: its exception type, the variable a bare
    /// rethrow is given, and the number of open braces seen inside it.
    /// </summary>
    private class TryStatement
    {
        internal string ExceptionType;
        internal string Variable;
        internal int CountOfBraces;

        internal TryStatement(string exceptionType, string variable)
        {
            ExceptionType = exceptionType;
            Variable = variable;
        }
    }
}
