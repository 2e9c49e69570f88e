/*
 * Rewrites C#-style member accesses in the code text into Java forms, editing the string in place
 * through ref parameters. ConvertStringAndCollectionMembers is the broad pass. It finds string
 * literals and parenthesized concatenations that have a member after them, swaps each for a
 * placeholder, and hands it to ConvertStringMethod. It then rewrites Length, Keys, Count,
 * GetEnumerator, GetBytes and nullable Value patterns. ConvertStringMethod tries a fixed sequence
 * of string rewrites at one member position, and most branches return once one applies. Several
 * branches route calls into the StringHelper helper class and record that need through
 * HelperClassUsage.Require.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

internal static partial class MemberConversion
{
    /// <summary>
    /// expression is the receiver's text, expressionStart is where that text begins in code, and
    /// memberPosition is the index of the '.' that follows it. Helper-based branches replace
    /// everything from expressionStart through the closing parenthesis with
    /// StringHelper.method(expression, args). They then locate expression again inside the new text
    /// and reset both positions, so callers continue from there. expression must therefore match
    /// the code text exactly, because it is copied verbatim as the helper's first argument.
    /// </summary>
    internal static void ConvertStringMethod(ref string code, string expression, ref int expressionStart, ref int memberPosition)
    {
        // When memberPosition is at or past the end, no member follows the receiver, so this whole
        // group is skipped. The later checks repeat the same bounds test.
        if (memberPosition < code.Length)
        {
            // Matching is purely textual, so each spelling of the invariant-culture argument needs
            // its own entry. All of them map to Locale.ROOT.
            if (MemberReplacement.ReplaceMethodCall(ref code, memberPosition, "ToUpperInvariant()", "toUpperCase(java.util.Locale.ROOT)"))
                return;

            if (MemberReplacement.ReplaceMethodCall(ref code, memberPosition, "ToUpper(System.Globalization.CultureInfo.InvariantCulture)", "toUpperCase(java.util.Locale.ROOT)"))
                return;

            if (MemberReplacement.ReplaceMethodCall(ref code, memberPosition, "ToUpper(CultureInfo.InvariantCulture)", "toUpperCase(java.util.Locale.ROOT)"))
                return;

            if (MemberReplacement.ReplaceMethodCall(ref code, memberPosition, "ToLowerInvariant()", "toLowerCase(java.util.Locale.ROOT)"))
                return;

            if (MemberReplacement.ReplaceMethodCall(ref code, memberPosition, "ToLower(System.Globalization.CultureInfo.InvariantCulture)", "toLowerCase(java.util.Locale.ROOT)"))
                return;

            if (MemberReplacement.ReplaceMethodCall(ref code, memberPosition, "ToLower(CultureInfo.InvariantCulture)", "toLowerCase(java.util.Locale.ROOT)"))
                return;

            // Only a CompareTo with exactly one argument is renamed. Other argument counts fall
            // through to the later checks.
            if (MemberReplacement.ReplaceMethodCallWithArgumentCount(ref code, memberPosition, "CompareTo", "compareTo", 1))
                return;

            // C# CopyTo(sourceIndex, destination, destinationIndex, count) becomes Java
            // getChars(srcBegin, srcEnd, dst, dstBegin), which takes an end index instead of a
            // count. For example, s.CopyTo(2, buf, 0, 3) becomes s.getChars(2, 5, buf, 0).
            if (TextSearch.StartsWithText(code.Substring(memberPosition), ".CopyTo("))
            {
                int openParen = code.IndexOf('(', memberPosition);
                string argumentText = Brackets.GetContents(code, openParen, BracketType.Round).Trim();
                string[] arguments = CodeText.SplitArguments(argumentText, ',');

                // Calls without exactly four arguments are left alone here and fall through to the
                // later checks.
                if (arguments.Length == 4)
                {
                    int closeParen = Brackets.FindClosing(code, openParen, BracketType.Round);
                    string sourceIndex = arguments[0].Trim();
                    string count = arguments[3].Trim();

                    string sourceEnd;

                    DataKind sourceIndexKind;
                    DataKind countKind;
                    // The end index is folded into a number only when both sourceIndex and count
                    // are int literals. Otherwise it stays an expression: CopyTo(i, buf, 0, n)
                    // gives getChars(i, i + n, buf, 0).
                    if (Literals.TryGetLiteralKind(sourceIndex, out sourceIndexKind) && sourceIndexKind == DataKind.Int && Literals.TryGetLiteralKind(count, out countKind) && countKind == DataKind.Int)
                        sourceEnd = (Literals.ParseInteger(sourceIndex) + Literals.ParseInteger(count)).ToString();
                    else
                        sourceEnd = sourceIndex + " + " + count;

                    string destination = arguments[1].Trim();
                    string destinationIndex = arguments[2].Trim();
                    string javaArguments = sourceIndex + ", " + sourceEnd + ", " + destination + ", " + destinationIndex;

                    // The length 1 + closeParen - memberPosition covers the dot through the
                    // closing parenthesis inclusive, so the receiver text itself stays in place.
                    CodeText.ReplaceAt(ref code, memberPosition, 1 + closeParen - memberPosition, ".getChars(" + javaArguments + ")");
                    return;
                }
            }

            if (MemberReplacement.ReplaceMethodCall(ref code, memberPosition, "Contains", "contains"))
                return;

            // After renaming, the position of this call is passed to ConvertFollowingMembers with
            // the type System.String.
            if (MemberReplacement.ReplaceMethodCall(ref code, memberPosition, "Replace", "replace"))
            {
                ConvertFollowingMembers(ref code, "System.String", ref expressionStart, memberPosition);
                return;
            }

            if (MemberReplacement.ReplaceMethodCall(ref code, memberPosition, "Insert", "insert"))
            {
                ConvertFollowingMembers(ref code, "System.String", ref expressionStart, memberPosition);
                return;
            }

            // A parameterless Trim or trim call is left as it is, and the method returns without
            // trying any other rewrite.
            if (
                TextSearch.StartsWithText(code.Substring(memberPosition), ".Trim()")
                ||
                TextSearch.StartsWithText(code.Substring(memberPosition), ".trim()")
            )
            {
                return;
            }

            // An empty helperMethod means no trim variant matched. The parameterless TrimStart()
            // and TrimEnd() forms are tested before their "(" prefixes, because those prefixes
            // would also match the empty-argument calls.
            string helperMethod = "";
            bool hasArguments = false;

            if (TextSearch.StartsWithText(code.Substring(memberPosition), ".Trim(")
                || TextSearch.StartsWithText(code.Substring(memberPosition), ".trim("))
            {
                helperMethod = "trim";
                hasArguments = true;
            }
            else if (TextSearch.StartsWithText(code.Substring(memberPosition), ".TrimStart()"))
            {
                helperMethod = "trimStart";
                hasArguments = false;
            }
            else if (TextSearch.StartsWithText(code.Substring(memberPosition), ".TrimStart("))
            {
                helperMethod = "trimStart";
                hasArguments = true;
            }
            else if (TextSearch.StartsWithText(code.Substring(memberPosition), ".TrimEnd()"))
            {
                helperMethod = "trimEnd";
                hasArguments = false;
            }
            else if (TextSearch.StartsWithText(code.Substring(memberPosition), ".TrimEnd("))
            {
                helperMethod = "trimEnd";
                hasArguments = true;
            }
            // A matched trim variant becomes a static helper call taking the receiver first. For
            // example, s.TrimEnd('x') becomes StringHelper.trimEnd(s, 'x'), with the helper name
            // package-qualified.
            if (helperMethod.Length > 0)
            {
                int trimOpenParen = code.IndexOf('(', memberPosition);
                int trimCloseParen = Brackets.FindClosing(code, trimOpenParen, BracketType.Round);

                // With unbalanced parentheses the text is left unchanged. Require comes after this
                // check, so the helper class is not registered for a rewrite that never happened.
                if (trimCloseParen == -1)
                    return;

                HelperClassUsage.Require(HelperClass.StringHelper);

                if (hasArguments)
                {
                    string trimArguments = Brackets.GetContents(code, trimOpenParen, trimCloseParen).Trim();
                    CodeText.ReplaceAt(ref code, expressionStart, 1 + trimCloseParen - expressionStart, JavaTargetHelperClasses.StringHelperClassNamePackageQualified + "." + helperMethod + "(" + expression + ", " + trimArguments + ")");
                }
                else
                    CodeText.ReplaceAt(ref code, expressionStart, 1 + trimCloseParen - expressionStart, JavaTargetHelperClasses.StringHelperClassNamePackageQualified + "." + helperMethod + "(" + expression + ")");

                // The position passed is just past the qualified helper class name, which is the
                // dot before the helper method name.
                ConvertFollowingMembers(ref code, "System.String", ref expressionStart, expressionStart + JavaTargetHelperClasses.StringHelperClassNamePackageQualified.Length);

                // The receiver now sits inside the helper's argument list. expressionStart moves
                // forward to that occurrence, and memberPosition is set just after it.
                expressionStart = CodeText.IndexOfIdentifier(code, expression, expressionStart, false, true, false);
                memberPosition = expressionStart + expression.Length;
                return;
            }
        }

        // Same pattern as trim: s.PadLeft(5, ' ') becomes StringHelper.padLeft(s, 5, ' '). The
        // method returns even when the closing parenthesis is missing, leaving the text untouched.
        if (memberPosition < code.Length && TextSearch.StartsWithText(code.Substring(memberPosition), ".PadLeft("))
        {
            int padLeftOpenParen = code.IndexOf('(', memberPosition);
            int padLeftCloseParen = Brackets.FindClosing(code, padLeftOpenParen, BracketType.Round);

            if (padLeftCloseParen > -1)
            {
                string padLeftArguments = Brackets.GetContents(code, padLeftOpenParen, padLeftCloseParen).Trim();
                HelperClassUsage.Require(HelperClass.StringHelper);
                CodeText.ReplaceAt(ref code, expressionStart, 1 + padLeftCloseParen - expressionStart, JavaTargetHelperClasses.StringHelperClassNamePackageQualified + ".padLeft(" + expression + ", " + padLeftArguments + ")");

                ConvertFollowingMembers(ref code, "System.String", ref expressionStart, expressionStart + JavaTargetHelperClasses.StringHelperClassNamePackageQualified.Length);

                expressionStart = CodeText.IndexOfIdentifier(code, expression, expressionStart, false, true, false);
                memberPosition = expressionStart + expression.Length;
            }

            return;
        }

        if (memberPosition < code.Length && TextSearch.StartsWithText(code.Substring(memberPosition), ".PadRight("))
        {
            int padRightOpenParen = code.IndexOf('(', memberPosition);
            int padRightCloseParen = Brackets.FindClosing(code, padRightOpenParen, BracketType.Round);

            if (padRightCloseParen > -1)
            {
                string padRightArguments = Brackets.GetContents(code, padRightOpenParen, padRightCloseParen).Trim();
                HelperClassUsage.Require(HelperClass.StringHelper);
                CodeText.ReplaceAt(ref code, expressionStart, 1 + padRightCloseParen - expressionStart, JavaTargetHelperClasses.StringHelperClassNamePackageQualified + ".padRight(" + expression + ", " + padRightArguments + ")");

                ConvertFollowingMembers(ref code, "System.String", ref expressionStart, expressionStart + JavaTargetHelperClasses.StringHelperClassNamePackageQualified.Length);

                expressionStart = CodeText.IndexOfIdentifier(code, expression, expressionStart, false, true, false);
                memberPosition = expressionStart + expression.Length;
            }

            return;
        }

        // IndexOfAny and LastIndexOfAny are rewritten like PadLeft. Unlike the pad, remove and
        // trim branches, no ConvertFollowingMembers call follows them.
        if (memberPosition < code.Length && TextSearch.StartsWithText(code.Substring(memberPosition), ".IndexOfAny("))
        {
            int indexOfAnyOpenParen = code.IndexOf('(', memberPosition);
            int indexOfAnyCloseParen = Brackets.FindClosing(code, indexOfAnyOpenParen, BracketType.Round);

            if (indexOfAnyCloseParen > -1)
            {
                string indexOfAnyArguments = Brackets.GetContents(code, indexOfAnyOpenParen, indexOfAnyCloseParen).Trim();
                HelperClassUsage.Require(HelperClass.StringHelper);
                CodeText.ReplaceAt(ref code, expressionStart, 1 + indexOfAnyCloseParen - expressionStart, JavaTargetHelperClasses.StringHelperClassNamePackageQualified + ".indexOfAny(" + expression + ", " + indexOfAnyArguments + ")");

                expressionStart = CodeText.IndexOfIdentifier(code, expression, expressionStart, false, true, false);
                memberPosition = expressionStart + expression.Length;
            }

            return;
        }

        if (memberPosition < code.Length && TextSearch.StartsWithText(code.Substring(memberPosition), ".LastIndexOfAny("))
        {
            int lastIndexOfAnyOpenParen = code.IndexOf('(', memberPosition);
            int lastIndexOfAnyCloseParen = Brackets.FindClosing(code, lastIndexOfAnyOpenParen, BracketType.Round);

            if (lastIndexOfAnyCloseParen > -1)
            {
                string lastIndexOfAnyArguments = Brackets.GetContents(code, lastIndexOfAnyOpenParen, lastIndexOfAnyCloseParen).Trim();
                HelperClassUsage.Require(HelperClass.StringHelper);
                CodeText.ReplaceAt(ref code, expressionStart, 1 + lastIndexOfAnyCloseParen - expressionStart, JavaTargetHelperClasses.StringHelperClassNamePackageQualified + ".lastIndexOfAny(" + expression + ", " + lastIndexOfAnyArguments + ")");

                expressionStart = CodeText.IndexOfIdentifier(code, expression, expressionStart, false, true, false);
                memberPosition = expressionStart + expression.Length;
            }

            return;
        }

        if (memberPosition < code.Length && TextSearch.StartsWithText(code.Substring(memberPosition), ".LastIndexOf("))
        {
            int lastIndexOfOpenParen = code.IndexOf('(', memberPosition);
            int lastIndexOfCloseParen = Brackets.FindClosing(code, lastIndexOfOpenParen, BracketType.Round);

            if (lastIndexOfCloseParen > -1)
            {
                string lastIndexOfArguments = Brackets.GetContents(code, lastIndexOfOpenParen, lastIndexOfCloseParen).Trim();

                // Only the three-argument form goes to the helper. One- or two-argument
                // LastIndexOf calls are left as they are, and the method still returns, so they
                // never reach the common or remaining member handling.
                if (CodeText.SplitArguments(lastIndexOfArguments, ',').Length == 3)
                {
                    HelperClassUsage.Require(HelperClass.StringHelper);
                    CodeText.ReplaceAt(ref code, expressionStart, 1 + lastIndexOfCloseParen - expressionStart, JavaTargetHelperClasses.StringHelperClassNamePackageQualified + ".lastIndexOf(" + expression + ", " + lastIndexOfArguments + ")");

                    expressionStart = CodeText.IndexOfIdentifier(code, expression, expressionStart, false, true, false);
                    memberPosition = expressionStart + expression.Length;
                }
            }

            return;
        }

        // For example, s.Remove(1, 2) becomes StringHelper.remove(s, 1, 2). Chained members after
        // it are then passed on as string members.
        if (memberPosition < code.Length && TextSearch.StartsWithText(code.Substring(memberPosition), ".Remove("))
        {
            int removeOpenParen = code.IndexOf('(', memberPosition);
            int removeCloseParen = Brackets.FindClosing(code, removeOpenParen, BracketType.Round);

            if (removeCloseParen > -1)
            {
                string removeArguments = Brackets.GetContents(code, removeOpenParen, removeCloseParen).Trim();
                HelperClassUsage.Require(HelperClass.StringHelper);
                CodeText.ReplaceAt(ref code, expressionStart, 1 + removeCloseParen - expressionStart, JavaTargetHelperClasses.StringHelperClassNamePackageQualified + ".remove(" + expression + ", " + removeArguments + ")");

                ConvertFollowingMembers(ref code, "System.String", ref expressionStart, expressionStart + JavaTargetHelperClasses.StringHelperClassNamePackageQualified.Length);

                expressionStart = CodeText.IndexOfIdentifier(code, expression, expressionStart, false, true, false);
                memberPosition = expressionStart + expression.Length;
            }

            return;
        }

        if (memberPosition < code.Length && TextSearch.StartsWithText(code.Substring(memberPosition), ".Length"))
        {
            // The position handed over is one past the dot, so it points at the property name
            // itself.
            MemberReplacement.ConvertPropertyAt(ref code, "Length", "setLength", "length", memberPosition + 1);
            return;
        }

        // Anything still unmatched is tried as a member common to all objects, then as a static
        // member, both with DataKind.String.
        if (ObjectMemberConversion.ConvertCommonMember(ref code, expression, DataKind.String, false, ref expressionStart, ref memberPosition))
            return;

        if (ObjectMemberConversion.ConvertStaticMember(ref code, expression, DataKind.String, expressionStart, memberPosition))
            return;

        // Character indexing, as in the other versions of this conversion: s[i] becomes s.charAt(i).
        Java_Target.TargetSnippets.ConvertStringIndexer(ref code, memberPosition);

        // This runs after the indexer conversion for whatever member is left at memberPosition.
        ObjectMemberConversion.ConvertRemainingMember(ref code, memberPosition);
    }

    /// <summary>
    /// Only the parameterless form is matched. Replacing just ".Dispose" keeps the "()", so
    /// x.Dispose() becomes x.close().
    /// </summary>
    internal static void ConvertDispose(ref string code, int memberPosition)
    {
        if (memberPosition < code.Length && TextSearch.StartsWithText(code.Substring(memberPosition), ".Dispose()"))
            CodeText.ReplaceAt(ref code, memberPosition, ".Dispose".Length, ".close");
    }

    /// <summary>
    /// Runs two scans over the names in StringMembers. For each hit preceded by member access, the
    /// receiver is found with GetPrecedingOperand and its start with FindExpressionStart. The text
    /// from that start through the end of the member is passed to ConvertStringMethod as the
    /// expression, and the position just after it as memberPosition. ConvertStringMethod therefore
    /// works on whatever member is chained after that call.
    /// </summary>
    private static void ConvertStringMemberCalls(ref string code)
    {
        foreach (string methodName in StringMembers.StringMethodNames)
        {
            int methodIndex = -1;

            while ((methodIndex = CodeText.IndexOfCode(code, methodName, methodIndex + 1, false, false, false)) > -1)
            {
                if (StringFunctions.IsPrecededByMemberAccess(code, methodIndex))
                {
                    bool isCall = CodeText.NextNonSpaceChar(code, methodIndex + methodName.Length) == '(';

                    if (isCall)
                    {
                        int openParen = code.IndexOf('(', methodIndex);
                        int closeParen = Brackets.FindClosing(code, openParen, BracketType.Round);

                        // An unbalanced call returns from the whole method, so all remaining names
                        // and the property pass are skipped.
                        if (closeParen == -1)
                            return;

                        // Calls with an empty argument list are skipped in this method pass.
                        if (Brackets.GetContents(code, openParen, BracketType.Round).Trim().Length != 0)
                        {
                            int callEnd = closeParen + 1;
                            string target = ExpressionHelper.GetPrecedingOperand(code, methodIndex - 1, ExpressionOptions.None).Trim();
                            int targetStart = TextSearch.FindExpressionStart(code, target, methodIndex);
                            string callExpression = code.Substring(targetStart, callEnd - targetStart);
                            ConvertStringMethod(ref code, callExpression, ref targetStart, ref callEnd);
                        }
                    }
                }
            }
        }

        foreach (string memberName in StringMembers.StringPropertyNames)
        {
            int memberIndex = -1;

            while ((memberIndex = CodeText.IndexOfCode(code, memberName, memberIndex + 1, false, false, false)) > -1)
            {
                if (StringFunctions.IsPrecededByMemberAccess(code, memberIndex))
                {
                    bool isCall = CodeText.NextNonSpaceChar(code, memberIndex + memberName.Length) == '(';
                    int memberEnd;

                    // VB source may name these members with or without parentheses, so both forms
                    // are accepted and memberEnd falls after whichever ends the member. For other
                    // source languages, only occurrences followed by '(' are processed.
                    if (App.SourceLanguage == SourceLanguage.VBCode)
                    {
                        if (isCall)
                        {
                            int openParen = code.IndexOf('(', memberIndex);
                            int closeParen = Brackets.FindClosing(code, openParen, BracketType.Round);

                            if (closeParen == -1)
                                return;

                            memberEnd = closeParen + 1;
                        }
                        else
                            memberEnd = memberIndex + memberName.Length;
                    }
                    else
                    {
                        if (!isCall)
                            continue;

                        int callOpenParen = code.IndexOf('(', memberIndex);
                        int callCloseParen = Brackets.FindClosing(code, callOpenParen, BracketType.Round);

                        if (callCloseParen == -1)
                            return;

                        memberEnd = callCloseParen + 1;
                    }

                    string target = ExpressionHelper.GetPrecedingOperand(code, memberIndex - 1, ExpressionOptions.None).Trim();

                    // Receivers spelled as the char type name are excluded, so static members on
                    // Char are not treated as string members.
                    if (target != "char" && target != "System.Char" && target != "Char")
                    {
                        int targetStart = TextSearch.FindExpressionStart(code, target, memberIndex);
                        string memberExpression = code.Substring(targetStart, memberEnd - targetStart);
                        ConvertStringMethod(ref code, memberExpression, ref targetStart, ref memberEnd);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Matches only these exact texts of the encoding expression and maps each to a
    /// StandardCharsets constant. Encoding.Unicode maps to UTF_16LE because .NET's Unicode encoding
    /// is little-endian UTF-16. Any other text returns an empty string, which callers must check
    /// for.
    /// </summary>
    internal static string GetJavaCharset(string encoding)
    {
        switch (encoding)
        {
            case "System.Text.Encoding.UTF8":
            case "Encoding.UTF8":
                return "java.nio.charset.StandardCharsets.UTF_8";

            case "System.Text.Encoding.ASCII":
            case "Encoding.ASCII":
                return "java.nio.charset.StandardCharsets.US_ASCII";

            case "System.Text.Encoding.BigEndianUnicode":
            case "Encoding.BigEndianUnicode":
                return "java.nio.charset.StandardCharsets.UTF_16BE";

            case "System.Text.Encoding.Unicode":
            case "Encoding.Unicode":
                return "java.nio.charset.StandardCharsets.UTF_16LE";

            default:
                return "";
        }
    }

    /// <summary>
    /// Each key of _m28 is used verbatim as the charset argument, and each string in its list is a
    /// call text searched for with "(" appended. A one-argument call whose argument is a string
    /// expression becomes argument.getBytes(key). For example, a listed call C applied to a + b
    /// becomes (a + b).getBytes(key), wrapped when NeedsParentheses says so.
    /// </summary>
    private static void ConvertGetBytesCalls(ref string code)
    {
        foreach (string charset in _m28.Keys)
        {
            foreach (string getBytesCall in _m28[charset])
            {
                int callIndex = -1;

                while ((callIndex = CodeText.IndexOfIdentifier(code, getBytesCall + "(", callIndex + 1, false, true, false)) > -1)
                {
                    int openParen = code.IndexOf('(', callIndex + getBytesCall.Length);
                    int closeParen = Brackets.FindClosing(code, openParen, BracketType.Round);

                    // An unbalanced call ends the search for this call text only; the remaining
                    // call texts and keys are still processed.
                    if (closeParen == -1)
                        break;

                    string argumentText = Brackets.GetContents(code, openParen, closeParen).Trim();

                    // Calls with more than one argument are left unchanged.
                    if (CodeText.SplitArguments(argumentText, ',').Length == 1)
                    {
                        string argument = argumentText;

                        if (StringMembers.IsStringExpression(argument))
                        {
                            if (ExpressionHelper.NeedsParentheses(argument))
                                argument = "(" + argument + ")";

                            CodeText.ReplaceAt(ref code, callIndex, 1 + closeParen - callIndex, argument + ".getBytes(" + charset + ")");
                        }
                    }
                }
            }
        }
    }

    internal static void ConvertStringAndCollectionMembers(ref string code)
    {
        // MemberwiseClone is renamed only if the word appears and the converted code does not
        // declare its own method of that name.
        if (!ConversionSettings.IsRestricted || ConversionSettings.AllowCloneConversion)
        {
            if (TextSearch.IndexOfWord(code, "MemberwiseClone") > -1 && !Method_AST.IsMethodName("MemberwiseClone"))
            {
                CodeText.ReplaceAll(ref code, "MemberwiseClone()", "clone()", true, false, true);
                CodeText.ReplaceAll(ref code, "this.MemberwiseClone()", "this.clone()", true, false, true);
            }
        }

        // Walks every string literal. A literal qualifies when it is directly followed by '.', or
        // when it is part of a '+' concatenation inside parentheses that are themselves followed
        // by '.'. For example, ("a" + b).PadLeft(3) qualifies with the whole parenthesized text as
        // the expression.
        if (!ConversionSettings.IsRestricted || ConversionSettings.AllowStringLiteralConversion)
        {
            int literalStart = -1;

            while ((literalStart = CodeText.IndexOfCode(code, "\"", literalStart + 1, false, true, false)) > -1)
            {
                int literalEnd = CodeText.FindStringLiteralEnd(code, literalStart);

                // An unterminated literal returns from the whole method, skipping the Length,
                // GetBytes, collection and nullable passes below.
                if (literalEnd == -1)
                    return;

                if (literalEnd + 1 < code.Length)
                {
                    int memberPosition = -1;
                    string literalExpression = "";
                    int expressionStart = -1;

                    if (code[literalEnd + 1] == '.')
                    {
                        memberPosition = literalEnd + 1;
                        literalExpression = code.Substring(literalStart, 1 + literalEnd - literalStart);
                        expressionStart = literalStart;
                    }
                    else if (
                        CodeText.NextNonSpaceChar(code, literalEnd + 1) == '+'
                        || (literalStart > 0 && CodeText.PreviousNonSpaceChar(code, literalStart - 1) == '+'))
                    {
                        if (Brackets.IsEnclosed(code, literalStart, BracketType.Round))
                        {
                            int openParen = Brackets.FindEnclosingOpening(code, literalStart, BracketType.Round);

                            // The parentheses must not belong to a call or other identifier-led
                            // construct. Otherwise f("a" + b).x would be read as a member on the
                            // concatenation.
                            if (openParen <= 0 || !StringUtility.IsIdentifierPartCharacter(CodeText.PreviousNonSpaceChar(code, openParen - 1)))
                            {
                                int closeParen = Brackets.FindClosing(code, openParen, BracketType.Round);

                                if (closeParen > -1 && closeParen + 1 < code.Length && code[closeParen + 1] == '.')
                                {
                                    memberPosition = closeParen + 1;
                                    literalExpression = code.Substring(openParen, 1 + closeParen - openParen);
                                    expressionStart = openParen;
                                }
                            }
                        }
                    }

                    if (literalExpression.Length > 0)
                    {
                        // ToString on a literal or concatenation is simply dropped. continue skips
                        // the literalStart update.
                        if (TextSearch.StartsWithText(code.Substring(memberPosition), ".ToString()")
                            || TextSearch.StartsWithText(code.Substring(memberPosition), ".toString()"))
                        {
                            code = code.Remove(memberPosition, ".ToString()".Length);
                            continue;
                        }

                        // The receiver is swapped for the placeholder "uniquetempvar" so
                        // ConvertStringMethod sees a plain identifier. Afterwards every occurrence
                        // is restored, including one moved inside a helper call: "ab".PadLeft(5)
                        // becomes StringHelper.padLeft("ab", 5). The placeholder must not
                        // otherwise occur in the code, since all occurrences are replaced back.
                        CodeText.ReplaceAt(ref code, expressionStart, literalExpression.Length, "uniquetempvar");

                        int placeholderEnd = expressionStart + "uniquetempvar".Length;
                        ConvertStringMethod(ref code, "uniquetempvar", ref expressionStart, ref placeholderEnd);
                        CodeText.ReplaceAll(ref code, "uniquetempvar", literalExpression, true, false, true);
                    }
                }

                literalStart = literalEnd;
            }

            int lengthIndex = -1;

            // Converts a Length read on a parenthesized String cast. In ((String)x).Length,
            // lengthIndex points at ")" and lengthIndex + 2 skips ")." to the name, giving
            // ((String)x).length().
            while ((lengthIndex = CodeText.IndexOfCode(code, ").Length", lengthIndex + 1, false, true, false)) > -1)
            {
                int openParen = Brackets.FindOpening(code, lengthIndex, BracketType.Round);

                if (openParen > -1)
                {
                    string castText = Brackets.GetContents(code, openParen, BracketType.Round).Trim();

                    if (TextSearch.StartsWithText(castText, "(String)"))
                        CodeText.ReplaceAt(ref code, lengthIndex + 2, "Length".Length, "length()");
                }
            }
        }

        // In restricted mode the general passes below are skipped entirely.
        if (ConversionSettings.IsRestricted)
            return;

        // "<any>" applies these property conversions regardless of receiver type. Keys and Count
        // are given an empty setter name.
        MemberReplacement.ConvertProperty(ref code, "<any>", "Length", "setLength", "getLength", true);
        ConvertGetBytesCalls(ref code);
        CodeText.ReplaceAllText(ref code, ".GetEnumerator()", ".iterator()", true, false, true);
        MemberReplacement.ConvertProperty(ref code, "<any>", "Keys", "", "keySet", true);
        MemberReplacement.ConvertProperty(ref code, "<any>", "Count", "", "size", true);

        int valueIndex = -1;

        // Unwraps a Value read on a parenthesized nullable cast of one of these eight element
        // types. In ((Nullable<int>)x).Value, the later ").Value" is removed first so the earlier
        // opening parenthesis index stays valid, leaving (Nullable<int>)x.
        while ((valueIndex = CodeText.IndexOfCode(code, ").Value", valueIndex + 1, false, true, false)) > -1)
        {
            int valueOpenParen = Brackets.FindOpening(code, valueIndex, BracketType.Round);

            if (valueOpenParen > -1)
            {
                string castText = Brackets.GetContents(code, valueOpenParen, BracketType.Round).Trim();

                if (TextSearch.StartsWithText(castText, "(Nullable<"))
                {
                    if (
                        TextSearch.StartsWithText(castText, "(Nullable<boolean>")
                        || TextSearch.StartsWithText(castText, "(Nullable<byte>")
                        || TextSearch.StartsWithText(castText, "(Nullable<char>")
                        || TextSearch.StartsWithText(castText, "(Nullable<double>")
                        || TextSearch.StartsWithText(castText, "(Nullable<float>")
                        || TextSearch.StartsWithText(castText, "(Nullable<int>")
                        || TextSearch.StartsWithText(castText, "(Nullable<long>")
                        || TextSearch.StartsWithText(castText, "(Nullable<short>")
                    )
                    {
                        code = code.Remove(valueIndex, ").Value".Length);
                        code = code.Remove(valueOpenParen, 1);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Renames Compare only when it has exactly two arguments.
    /// </summary>
    internal static void ConvertCompare(ref string code, int expressionStart, int memberPosition)
    {
        MemberReplacement.ReplaceMethodCallWithArgumentCount(ref code, memberPosition,
            "Compare", "compare", 2);
    }

    /// <summary>
    /// Renames CompareTo only when it has exactly one argument.
    /// </summary>
    internal static void ConvertCompareTo(ref string code, int expressionStart, int memberPosition)
    {
        MemberReplacement.ReplaceMethodCallWithArgumentCount(ref code, memberPosition,
            "CompareTo", "compareTo", 1);
    }

    /// <summary>
    /// Returns true only when the specifier is a simple string literal (StringFunctions) and
    /// its second character is one of D, E, F, G or X in either case.
    /// </summary>
    internal static bool IsNumericFormatSpecifier(string specifier)
    {
        if (StringFunctions.IsSimpleStringLiteral(specifier))
        {
            // Index 1 is the first character after the opening quote. For example, "X4" yields
            // true and "N2" yields false.
            switch (specifier[1])
            {
                case 'D':
                case 'E':
                case 'F':
                case 'G':
                case 'X':
                case 'd':
                case 'e':
                case 'f':
                case 'g':
                case 'x':
                    return true;

                default:
                    return false;
            }
        }

        return false;
    }

    /// <summary>
    /// In Java, Map.Entry is an interface, so a new expression naming it cannot compile; such
    /// constructions are turned back to KeyValuePair. Nothing is changed in restricted mode.
    /// </summary>
    internal static void RestoreKeyValuePairConstruction(ref string code)
    {
        if (ConversionSettings.IsRestricted)
            return;

        CodeText.ReplaceAll(ref code, "new java.util.Map.Entry", "new KeyValuePair", true, false, true);
    }
}
