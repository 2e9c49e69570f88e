/*
 * Rewrites .NET string, collection and encoding member usages inside a C# source string into Java
 * equivalents, editing the text in place through ref parameters. replaceStringAndCollectionMembers
 * is the broad pass: it may turn MemberwiseClone into clone, runs each string literal (or
 * bracketed concatenation) that has a member access after it through handleStringReplacements via
 * a placeholder name, then renames general members such as Length, Keys, Count, GetEnumerator,
 * GetBytes and Nullable .Value. handleStringReplacements works from two positions, the start of
 * the instance expression and the dot after it, and tries patterns in a fixed order, stopping at
 * the first rewrite. Every edit shifts later text, so positions are searched again after each
 * replacement.
 */
namespace CSharpToJavaConverter
{
    internal static partial class StringMethodConversion
    {
        /// <summary>
        /// Dispatcher for one member access on a string instance. beginningOfMethodInvocation marks
        /// where stringInstanceCode starts in code, and positionInCode marks the '.' just after it.
        /// Rewrites that route through the string helper class turn "instance.Member(args)" into
        /// "Helper.member(instance, args)". Both positions are updated so the caller can continue
        /// scanning past the rewritten text. Example: with s at index 10 and ".PadLeft(5)" at 11,
        /// the text becomes "&lt;helper&gt;.padLeft(s, 5)" and positionInCode ends just after that
        /// s.
        /// </summary>
        internal static void handleStringReplacements(ref string code, string stringInstanceCode, ref int beginningOfMethodInvocation, ref int positionInCode)
        {
            // The simple renames and the Trim family only run while the dot is still inside the
            // text. Each replaceMethod call returns true only when it actually rewrote something,
            // and that ends the method.
            if (positionInCode < code.Length)
            {
                if (MemberReplacement.replaceMethod(ref code, positionInCode, "ToUpperInvariant()", "toUpperCase(java.util.Locale.US)"))
                { return; }

                if (MemberReplacement.replaceMethod(ref code, positionInCode, "ToUpper(System.Globalization.CultureInfo.InvariantCulture)", "toUpperCase(java.util.Locale.US)"))
                { return; }

                if (MemberReplacement.replaceMethod(ref code, positionInCode, "ToUpper(CultureInfo.InvariantCulture)", "toUpperCase(java.util.Locale.US)"))
                { return; }

                // Only a CompareTo call with exactly one argument is renamed. Calls with any other
                // argument count fall through to the later checks.
                if (MemberReplacement.replaceMethodWithArgumentCount(ref code, positionInCode, "CompareTo", "compareTo", 1))
                { return; }

                // String.CopyTo(sourceIndex, destination, destinationIndex, count) becomes Java's
                // getChars(srcBegin, srcEnd, dst, dstBegin). Java takes an end index rather than a
                // count, so the end has to be computed.
                if (StringSearch.stringBeginsWith(code.Substring(positionInCode), ".CopyTo("))
                {
                    int openingParen = StringSearch.indexOfFirstOccurrence(code, '(', positionInCode);
                    string invocationArgsString = Brackets.stringBetween(code, openingParen, BracketType.Round).Trim();  // inside parentheses
                    string[] args = CodeText.split(invocationArgsString, ',');
                    // Only the four-argument form is mapped. Any other argument count leaves the
                    // call for the checks that follow.
                    if (args.Length == 4)
                    {
                        int posOfClosingParen = Brackets.indexOfMatchingClosingBracket(code, openingParen, BracketType.Round);

                        string sourceStart = args[0].Trim();
                        string count = args[3].Trim();
                        string sourceEnd;

                        // add the arguments to form the source end, attempting to be pretty by using a number literal if possible
                        if (NumericLiterals.isNumericLiteral(sourceStart, out LiteralType sourceStartLiteralType) && sourceStartLiteralType == LiteralType.Int && NumericLiterals.isNumericLiteral(count, out LiteralType countLiteralType) && countLiteralType == LiteralType.Int)
                        {
                            // Both arguments are int literals, so the end index is folded into a
                            // single literal. Example: CopyTo(2, buf, 0, 3) gives a source end of
                            // "5".
                            sourceEnd = "" + (NumericLiterals.getIntegerValueFromIntegerString(sourceStart) + NumericLiterals.getIntegerValueFromIntegerString(count));
                        }
                        else
                        {
                            // Otherwise the end is emitted as an expression. Example: CopyTo(i,
                            // buf, 0, n) gives "i + n".
                            sourceEnd = sourceStart + " + " + count;
                        }

                        string sourceArray = args[1].Trim();
                        string destinationIndex = args[2].Trim();

                        // The arguments are reordered. Example: CopyTo(2, buf, 0, 3) becomes
                        // ".getChars(2, 5, buf, 0)".
                        string getCharsArgs = sourceStart + ", " + sourceEnd + ", " + sourceArray + ", " + destinationIndex;

                        // Replaces from the dot through the closing parenthesis, so the instance
                        // text before the dot is kept as it is.
                        CodeText.replace(ref code, positionInCode, (posOfClosingParen + 1) - positionInCode, ".getChars(" + getCharsArgs + ")");
                        return;
                    }
                }

                if (MemberReplacement.replaceMethod(ref code, positionInCode, "Contains", "contains"))
                { return; }

                // After the rename, the rest of the invocation is handed to doStringReplacements,
                // starting at the same dot position. Insert below does the same.
                if (MemberReplacement.replaceMethod(ref code, positionInCode, "Replace", "replace"))
                {
                    doStringReplacements(ref code, "System.String", ref beginningOfMethodInvocation, positionInCode);
                    return;
                }

                if (MemberReplacement.replaceMethod(ref code, positionInCode, "Insert", "insert"))
                {
                    doStringReplacements(ref code, "System.String", ref beginningOfMethodInvocation, positionInCode);
                    return;
                }

                // A Trim with no arguments, in either case, is left untouched. This check has to
                // come before the ".Trim(" prefix test below, because that prefix also matches
                // ".Trim()".
                if (StringSearch.stringBeginsWith(code.Substring(positionInCode), ".Trim()") || StringSearch.stringBeginsWith(code.Substring(positionInCode), ".trim()"))
                { return; }

                // Chooses which helper method to call and whether the original argument list is
                // passed on. Each empty-argument form is tested before its "(" prefix, so that
                // "()" is not treated as having arguments.
                string replacementMethodName = "";
                bool stringLiteralArg = false;
                if (StringSearch.stringBeginsWith(code.Substring(positionInCode), ".Trim(") || StringSearch.stringBeginsWith(code.Substring(positionInCode), ".trim("))
                {
                    replacementMethodName = "trim";
                    stringLiteralArg = true;
                }
                else if (StringSearch.stringBeginsWith(code.Substring(positionInCode), ".TrimStart()"))
                {
                    replacementMethodName = "trimStart";
                    stringLiteralArg = false;
                }
                else if (StringSearch.stringBeginsWith(code.Substring(positionInCode), ".TrimStart("))
                {
                    replacementMethodName = "trimStart";
                    stringLiteralArg = true;
                }
                else if (StringSearch.stringBeginsWith(code.Substring(positionInCode), ".TrimEnd()"))
                {
                    replacementMethodName = "trimEnd";
                    stringLiteralArg = false;
                }
                else if (StringSearch.stringBeginsWith(code.Substring(positionInCode), ".TrimEnd("))
                {
                    replacementMethodName = "trimEnd";
                    stringLiteralArg = true;
                }
                // An empty name means none of the Trim forms matched, so control moves on to the
                // Pad, IndexOfAny and other checks.
                if (replacementMethodName.Length > 0)
                {
                    int openingParen = StringSearch.indexOfFirstOccurrence(code, '(', positionInCode);
                    int closingParen = Brackets.indexOfMatchingClosingBracket(code, openingParen, BracketType.Round);
                    // If the parentheses are unbalanced, nothing is rewritten.
                    if (closingParen == -1)
                    { return; }

                    // Records that the output needs the string helper class, because the
                    // replacement below calls it.
                    HelperClasses.markAsUsed(HelperClass.DotNetToJavaStringHelper);

                    // Example: s.TrimEnd('x') becomes "<helper>.trimEnd(s, 'x')", while
                    // s.TrimEnd() becomes "<helper>.trimEnd(s)". The replacement covers everything
                    // from the start of the instance through the closing parenthesis.
                    if (stringLiteralArg)
                    {
                        string trimArgument = Brackets.stringBetween(code, openingParen, closingParen).Trim();
                        CodeText.replace(ref code, beginningOfMethodInvocation, (closingParen + 1) - beginningOfMethodInvocation, JavaTargetHelperClasses.DotNetToJavaStringHelperClassNamePackageQualified + "." + replacementMethodName + "(" + stringInstanceCode + ", " + trimArgument + ")");
                    }
                    else
                    {
                        CodeText.replace(ref code, beginningOfMethodInvocation, (closingParen + 1) - beginningOfMethodInvocation, JavaTargetHelperClasses.DotNetToJavaStringHelperClassNamePackageQualified + "." + replacementMethodName + "(" + stringInstanceCode + ")");
                    }
                    // Continues conversion inside the new helper call, starting just past the
                    // helper class name, so that members used inside the instance or its arguments
                    // are converted too.
                    doStringReplacements(ref code, "System.String", ref beginningOfMethodInvocation, beginningOfMethodInvocation + JavaTargetHelperClasses.DotNetToJavaStringHelperClassNamePackageQualified.Length);

                    // move positionInCode beyond the current instance in case the same string literal is an instance more than once on the same line, is necessary to avoid re-processing it
                    beginningOfMethodInvocation = CodeText.indexOfInstance(code, stringInstanceCode, beginningOfMethodInvocation, false, true);
                    positionInCode = beginningOfMethodInvocation + stringInstanceCode.Length;

                    return;
                }
            }


            // PadLeft is rewritten into a helper call with the instance as its first argument. The
            // method returns even when the closing parenthesis is missing, and in that case the
            // code stays unchanged.
            if (positionInCode < code.Length && StringSearch.stringBeginsWith(code.Substring(positionInCode), ".PadLeft("))
            {
                int openingParen = StringSearch.indexOfFirstOccurrence(code, '(', positionInCode);
                int posOfClosingParen = Brackets.indexOfMatchingClosingBracket(code, openingParen, BracketType.Round);
                if (posOfClosingParen > -1)
                {
                    string methodInvocationArgs = Brackets.stringBetween(code, openingParen, posOfClosingParen).Trim();  // inside parentheses

                    HelperClasses.markAsUsed(HelperClass.DotNetToJavaStringHelper);
                    // Example: s.PadLeft(5, '0') becomes "<helper>.padLeft(s, 5, '0')".
                    CodeText.replace(ref code, beginningOfMethodInvocation, (posOfClosingParen + 1) - beginningOfMethodInvocation, JavaTargetHelperClasses.DotNetToJavaStringHelperClassNamePackageQualified + ".padLeft(" + stringInstanceCode + ", " + methodInvocationArgs + ")");

                    doStringReplacements(ref code, "System.String", ref beginningOfMethodInvocation, beginningOfMethodInvocation + JavaTargetHelperClasses.DotNetToJavaStringHelperClassNamePackageQualified.Length);

                    // move positionInCode beyond the current instance in case the same string literal is an instance more than once on the same line, is necessary to avoid re-processing it
                    beginningOfMethodInvocation = CodeText.indexOfInstance(code, stringInstanceCode, beginningOfMethodInvocation, false, true);
                    positionInCode = beginningOfMethodInvocation + stringInstanceCode.Length;
                }
                return;
            }

            if (positionInCode < code.Length && StringSearch.stringBeginsWith(code.Substring(positionInCode), ".PadRight("))
            {
                int openingParen = StringSearch.indexOfFirstOccurrence(code, '(', positionInCode);
                int posOfClosingParen = Brackets.indexOfMatchingClosingBracket(code, openingParen, BracketType.Round);
                if (posOfClosingParen > -1)
                {
                    string methodInvocationArgs = Brackets.stringBetween(code, openingParen, posOfClosingParen).Trim();  // inside parentheses

                    HelperClasses.markAsUsed(HelperClass.DotNetToJavaStringHelper);
                    CodeText.replace(ref code, beginningOfMethodInvocation, (posOfClosingParen + 1) - beginningOfMethodInvocation, JavaTargetHelperClasses.DotNetToJavaStringHelperClassNamePackageQualified + ".padRight(" + stringInstanceCode + ", " + methodInvocationArgs + ")");

                    doStringReplacements(ref code, "System.String", ref beginningOfMethodInvocation, beginningOfMethodInvocation + JavaTargetHelperClasses.DotNetToJavaStringHelperClassNamePackageQualified.Length);

                    // move positionInCode beyond the current instance in case the same string literal is an instance more than once on the same line, is necessary to avoid re-processing it
                    beginningOfMethodInvocation = CodeText.indexOfInstance(code, stringInstanceCode, beginningOfMethodInvocation, false, true);
                    positionInCode = beginningOfMethodInvocation + stringInstanceCode.Length;
                }
                return;
            }

            // IndexOfAny and LastIndexOfAny get the same helper rewrite but skip the follow-up
            // doStringReplacements pass. LastIndexOfAny must be tested before LastIndexOf, because
            // ".LastIndexOf(" would not match it anyway, but the reverse prefix test would.
            if (positionInCode < code.Length && StringSearch.stringBeginsWith(code.Substring(positionInCode), ".IndexOfAny("))
            {
                int openingParen = StringSearch.indexOfFirstOccurrence(code, '(', positionInCode);
                int posOfClosingParen = Brackets.indexOfMatchingClosingBracket(code, openingParen, BracketType.Round);
                if (posOfClosingParen > -1)
                {
                    string methodInvocationArgs = Brackets.stringBetween(code, openingParen, posOfClosingParen).Trim();  // inside parentheses

                    HelperClasses.markAsUsed(HelperClass.DotNetToJavaStringHelper);
                    CodeText.replace(ref code, beginningOfMethodInvocation, (posOfClosingParen + 1) - beginningOfMethodInvocation, JavaTargetHelperClasses.DotNetToJavaStringHelperClassNamePackageQualified + ".indexOfAny(" + stringInstanceCode + ", " + methodInvocationArgs + ")");

                    // move positionInCode beyond the current instance in case the same string literal is an instance more than once on the same line, is necessary to avoid re-processing it
                    beginningOfMethodInvocation = CodeText.indexOfInstance(code, stringInstanceCode, beginningOfMethodInvocation, false, true);
                    positionInCode = beginningOfMethodInvocation + stringInstanceCode.Length;
                }
                return;
            }

            if (positionInCode < code.Length && StringSearch.stringBeginsWith(code.Substring(positionInCode), ".LastIndexOfAny("))
            {
                int openingParen = StringSearch.indexOfFirstOccurrence(code, '(', positionInCode);
                int posOfClosingParen = Brackets.indexOfMatchingClosingBracket(code, openingParen, BracketType.Round);
                if (posOfClosingParen > -1)
                {
                    string methodInvocationArgs = Brackets.stringBetween(code, openingParen, posOfClosingParen).Trim();  // inside parentheses

                    HelperClasses.markAsUsed(HelperClass.DotNetToJavaStringHelper);
                    CodeText.replace(ref code, beginningOfMethodInvocation, (posOfClosingParen + 1) - beginningOfMethodInvocation, JavaTargetHelperClasses.DotNetToJavaStringHelperClassNamePackageQualified + ".lastIndexOfAny(" + stringInstanceCode + ", " + methodInvocationArgs + ")");

                    // move positionInCode beyond the current instance in case the same string literal is an instance more than once on the same line, is necessary to avoid re-processing it
                    beginningOfMethodInvocation = CodeText.indexOfInstance(code, stringInstanceCode, beginningOfMethodInvocation, false, true);
                    positionInCode = beginningOfMethodInvocation + stringInstanceCode.Length;
                }
                return;
            }

            if (positionInCode < code.Length && StringSearch.stringBeginsWith(code.Substring(positionInCode), ".LastIndexOf("))
            {
                int openingParen = StringSearch.indexOfFirstOccurrence(code, '(', positionInCode);
                int posOfClosingParen = Brackets.indexOfMatchingClosingBracket(code, openingParen, BracketType.Round);
                if (posOfClosingParen > -1)
                {
                    string methodInvocationArgs = Brackets.stringBetween(code, openingParen, posOfClosingParen).Trim();  // inside parentheses
                    // Only the three-argument LastIndexOf goes through the helper. Example:
                    // s.LastIndexOf('a', 5, 3) becomes "<helper>.lastIndexOf(s, 'a', 5, 3)".
                    if (CodeText.split(methodInvocationArgs, ',').Length == 3)
                    {
                        HelperClasses.markAsUsed(HelperClass.DotNetToJavaStringHelper);

                        CodeText.replace(ref code, beginningOfMethodInvocation, (posOfClosingParen + 1) - beginningOfMethodInvocation, JavaTargetHelperClasses.DotNetToJavaStringHelperClassNamePackageQualified + ".lastIndexOf(" + stringInstanceCode + ", " + methodInvocationArgs + ")");

                        // move positionInCode beyond the current instance in case the same string literal is an instance more than once on the same line, is necessary to avoid re-processing it
                        beginningOfMethodInvocation = CodeText.indexOfInstance(code, stringInstanceCode, beginningOfMethodInvocation, false, true);
                        positionInCode = beginningOfMethodInvocation + stringInstanceCode.Length;
                    }
                }

                // Any other LastIndexOf form still ends processing here, unchanged.
                return;
            }

            if (positionInCode < code.Length && StringSearch.stringBeginsWith(code.Substring(positionInCode), ".Remove("))
            {
                int openingParen = StringSearch.indexOfFirstOccurrence(code, '(', positionInCode);
                int posOfClosingParen = Brackets.indexOfMatchingClosingBracket(code, openingParen, BracketType.Round);
                if (posOfClosingParen > -1)
                {
                    string methodInvocationArgs = Brackets.stringBetween(code, openingParen, posOfClosingParen).Trim();  // inside parentheses

                    HelperClasses.markAsUsed(HelperClass.DotNetToJavaStringHelper);
                    // Example: s.Remove(2, 3) becomes "<helper>.remove(s, 2, 3)". The text is then
                    // converted again after the helper name, as for PadLeft.
                    CodeText.replace(ref code, beginningOfMethodInvocation, (posOfClosingParen + 1) - beginningOfMethodInvocation, JavaTargetHelperClasses.DotNetToJavaStringHelperClassNamePackageQualified + ".remove(" + stringInstanceCode + ", " + methodInvocationArgs + ")");

                    doStringReplacements(ref code, "System.String", ref beginningOfMethodInvocation, beginningOfMethodInvocation + JavaTargetHelperClasses.DotNetToJavaStringHelperClassNamePackageQualified.Length);

                    // move positionInCode beyond the current instance in case the same string literal is an instance more than once on the same line, is necessary to avoid re-processing it
                    beginningOfMethodInvocation = CodeText.indexOfInstance(code, stringInstanceCode, beginningOfMethodInvocation, false, true);
                    positionInCode = beginningOfMethodInvocation + stringInstanceCode.Length;
                }
                return;
            }

            // The property rename starts one character past the dot, at the member name itself.
            // The names "setLength" and "length" are passed as the setter and getter replacements.
            if (positionInCode < code.Length && StringSearch.stringBeginsWith(code.Substring(positionInCode), ".Length"))
            {
                MemberReplacement.replacePropertyAt(ref code, "Length", "setLength", "length", positionInCode + 1);
                return;
            }

            // These two checks are tried last before the constructor fallback. A true result means
            // they handled the access.
            if (Replace_ContainsKey_And_ContainsValue(ref code, stringInstanceCode, LiteralType.String, ref beginningOfMethodInvocation, ref positionInCode))
            { return; }

            if (Replace_Contain_And_ContainsEqual(ref code, stringInstanceCode, LiteralType.String, beginningOfMethodInvocation, positionInCode))
            { return; }

            // Nothing string-specific matched, so constructor invocations at this position are
            // converted instead.
            TypeReplacement.replaceConstructorInvocations(ref code, positionInCode);
        }

        /// <summary>
        /// Renames only the ".Dispose" part of ".Dispose()" to ".close", which leaves the empty
        /// parentheses in place.
        /// </summary>
        internal static void handleDispose(ref string code, int positionInCode)
        {
            if (positionInCode < code.Length && StringSearch.stringBeginsWith(code.Substring(positionInCode), ".Dispose()"))
            {
                CodeText.replace(ref code, positionInCode, ".Dispose".Length, ".close");
            }
        }

        /// <summary>
        /// Treats the result of each string method call as a new string instance, so that member
        /// accesses chained after it go through handleStringReplacements. Example: in
        /// s.Substring(1).PadLeft(5), the instance is "s.Substring(1)" and positionInCode points at
        /// ".PadLeft(".
        /// </summary>
        private static void handleStringInstanceMembers(ref string code)
        {
            // Each search starts one character after the previous hit, and code may be rewritten
            // during the loop, so later hits are found in the updated text.
            foreach (string methodName in TypeNames.StringMethods)
            {
                int methodIndex = -1;
                while ((methodIndex = CodeText.indexOf(code, methodName, methodIndex + 1, false, false)) > -1)
                {
                    if (CharacterChecks.isMemberNameStart(code, methodIndex))
                    {
                        bool isInvocation = CodeText.charAt(code, methodIndex + methodName.Length) == '(';
                        if (isInvocation)
                        {
                            int openingParen = StringSearch.indexOfFirstOccurrence(code, '(', methodIndex);
                            int closingParen = Brackets.indexOfMatchingClosingBracket(code, openingParen, BracketType.Round);
                            // Unbalanced parentheses stop the whole pass, not just this name.
                            if (closingParen == -1)
                            { return; }

                            // Calls with empty argument lists are skipped in this loop.
                            if (Brackets.stringBetween(code, openingParen, BracketType.Round).Trim().Length != 0)
                            {
                                // The instance span runs from the start of the expression before
                                // the dot through the closing parenthesis of the call, and
                                // positionInCode points just after that parenthesis.
                                int positionInCode = closingParen + 1;
                                string precedingExpression = Expressions.getPrecedingExpression(code, methodIndex - 1, ExpressionOptions.None).Trim();
                                // Finds the last occurrence of the trimmed preceding expression
                                // before the member name, which gives the start offset of the
                                // instance.
                                int beginningOfInstance = StringSearch.lastIndexOfBefore(code, precedingExpression, methodIndex);
                                string stringInstanceCode = code.Substring(beginningOfInstance, positionInCode - beginningOfInstance);
                                handleStringReplacements(ref code, stringInstanceCode, ref beginningOfInstance, ref positionInCode);
                            }
                        }
                    }
                }
            }

            // StringMembers are handled like the methods above. For C# source, a non-invocation
            // such as a property also counts, and its instance ends right after the member name.
            foreach (string memberName in TypeNames.StringMembers)
            {
                int memberIndex = -1;
                while ((memberIndex = CodeText.indexOf(code, memberName, memberIndex + 1, false, false)) > -1)
                {
                    if (CharacterChecks.isMemberNameStart(code, memberIndex))
                    {
                        int positionInCode;
                        bool isInvocation = CodeText.charAt(code, memberIndex + memberName.Length) == '(';
                        if (ConversionSettings.SourceCodeType == CodeType.CSharpCode)
                        {
                            if (isInvocation)
                            {
                                int openingParen = StringSearch.indexOfFirstOccurrence(code, '(', memberIndex);
                                int closingParen = Brackets.indexOfMatchingClosingBracket(code, openingParen, BracketType.Round);
                                if (closingParen == -1)
                                { return; }
                                positionInCode = closingParen + 1;
                            }
                            else
                            {
                                positionInCode = memberIndex + memberName.Length;
                            }
                        }
                        else
                        {
                            // For other source types, only invocations are considered.
                            if (!isInvocation)
                            { continue; }

                            int openingParen = StringSearch.indexOfFirstOccurrence(code, '(', memberIndex);
                            int closingParen = Brackets.indexOfMatchingClosingBracket(code, openingParen, BracketType.Round);
                            if (closingParen == -1)
                            { return; }
                            positionInCode = closingParen + 1;
                        }

                        string precedingExpression = Expressions.getPrecedingExpression(code, memberIndex - 1, ExpressionOptions.None).Trim();
                        // Accesses made on the char type name are skipped, so that static char
                        // members are not treated as string instances.
                        if (precedingExpression != "char" && precedingExpression != "System.Char" && precedingExpression != "Char")
                        {
                            int beginningOfInstance = StringSearch.lastIndexOfBefore(code, precedingExpression, memberIndex);
                            string stringInstanceCode = code.Substring(beginningOfInstance, positionInCode - beginningOfInstance);
                            handleStringReplacements(ref code, stringInstanceCode, ref beginningOfInstance, ref positionInCode);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Maps a .NET Encoding expression to a Java StandardCharsets constant. The whole string
        /// must match exactly, in either the fully qualified or the short form.
        /// </summary>
        internal static string replaceEncoderIfNecessary(string code)
        {
            switch (code)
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
                // Any other input, including surrounding whitespace, yields an empty string.
                default:
                    return "";
            }
        }

        /// <summary>
        /// Each key of _m32 is inserted as the getBytes argument for every invocation name listed
        /// under that key. Example: "&lt;name&gt;(a + b)" becomes "(a + b).getBytes(&lt;key&gt;)".
        /// </summary>
        private static void handleGetBytes(ref string code)
        {
            foreach(string encoderString in _m32.Keys)
            {
                foreach(string methodInvocationName in _m32[encoderString])
                {
                    int methodInvocationStartIndex = -1;
                    // The search restarts one character past each match. Because a rewritten call
                    // no longer contains "<name>(", it is not matched again.
                    while ((methodInvocationStartIndex = CodeText.indexOfInstance(code, methodInvocationName + "(", methodInvocationStartIndex + 1, false, true)) > -1)
                    {
                        int openingParen = StringSearch.indexOfFirstOccurrence(code, '(', methodInvocationStartIndex + methodInvocationName.Length);
                        int closingParen = Brackets.indexOfMatchingClosingBracket(code, openingParen, BracketType.Round);
                        // Unbalanced parentheses stop the search for this name only.
                        if (closingParen == -1)
                        { break; }
                        string methodInvocationArgs = Brackets.stringBetween(code, openingParen, closingParen).Trim();
                        // Only single-argument calls whose argument is recognised as a string
                        // expression are rewritten. Anything else is left as it is.
                        if (CodeText.split(methodInvocationArgs, ',').Length == 1)
                        {
                            string encodingArg = methodInvocationArgs;
                            if (TypeNames.isStringExpression(encodingArg))
                            {
                                // The argument is wrapped only when needsParentheses says so, so
                                // that ".getBytes" binds to the whole expression.
                                if (Expressions.needsParentheses(encodingArg))
                                {
                                    encodingArg = "(" + encodingArg + ")";
                                }
                                CodeText.replace(ref code, methodInvocationStartIndex, (closingParen + 1) - methodInvocationStartIndex, encodingArg + ".getBytes(" + encoderString + ")");
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Main pass over a code string. Which parts run depends on
        /// ConversionOptions.SelectiveConversion and the individual conversion flags. The general
        /// renames after the string-literal pass run only when conversion is not selective.
        /// </summary>
        internal static void replaceStringAndCollectionMembers(ref string code)
        {
            if (!ConversionOptions.SelectiveConversion || ConversionOptions.ConvertMemberwiseClone)
            {
                // MemberwiseClone is converted only when it appears in the code and the user has
                // not defined a member of that name.
                if (StringSearch.indexOf(code, "MemberwiseClone") > -1 && !UserDefinedMembers.contains("MemberwiseClone"))
                {
                    CodeText.replaceForVariable(ref code, "MemberwiseClone()", "clone()", true, false, true);
                    CodeText.replaceForVariable(ref code, "this.MemberwiseClone()", "this.clone()", true, false, true);
                }
            }

            // The literal scanning below is skipped for C++ source. The cast-Length rewrite after
            // it still runs whenever string members are converted.
            if (!ConversionOptions.SelectiveConversion || ConversionOptions.ConvertStringMembers)
            {
                if (ConversionSettings.SourceCodeType != CodeType.CPlusCode)
                {
                    int closingQuoteIndex = -1;
                    // In this loop, closingQuoteIndex holds the position of an opening quote.
                    // indexOfClosingQuote finds where that literal ends, and the scan then resumes
                    // after it.
                    while ((closingQuoteIndex = CodeText.indexOf(code, "\"", closingQuoteIndex + 1, false, true)) > -1)
                    {
                        int closingQuoteIndex2 = CodeText.indexOfClosingQuote(code, closingQuoteIndex);
                        // An unterminated literal ends the whole method, so the later renames are
                        // skipped too.
                        if (closingQuoteIndex2 == -1)
                        { return; }

                        if (closingQuoteIndex2 + 1 < code.Length)
                        {
                            int whereToPutBrackets = -1;
                            string stringLiteralInstance = "";
                            int beginningOfInstance = -1;
                            // A literal directly followed by '.' is itself the instance. Example:
                            // in "ab".Trim(x), the instance is "\"ab\"".
                            if (code[closingQuoteIndex2 + 1] == '.')
                            {
                                whereToPutBrackets = closingQuoteIndex2 + 1; // after the closing quote
                                stringLiteralInstance = code.Substring(closingQuoteIndex, 1 + closingQuoteIndex2 - closingQuoteIndex);
                                beginningOfInstance = closingQuoteIndex;
                            }
                            else if (CodeText.charAt(code, closingQuoteIndex2 + 1) == '+' || (closingQuoteIndex > 0 && CodeText.previousChar(code, closingQuoteIndex - 1) == '+'))
                            {
                                // the string literal is concatenated with something
                                if (Brackets.isInsideBrackets(code, closingQuoteIndex, BracketType.Round))
                                {
                                    // For a literal that is concatenated, the enclosing round
                                    // brackets become the instance, but only when they are not the
                                    // argument list of a call, meaning no identifier character
                                    // comes before the "(". Example: ("a" + b).PadLeft(3).
                                    int squareOpeningParen = Brackets.indexOfEnclosingOpeningBracket(code, closingQuoteIndex, BracketType.Round);
                                    if (squareOpeningParen <= 0 || !CharacterChecks.isIdentifierChar(CodeText.previousChar(code, squareOpeningParen - 1)))
                                    {
                                        int squareClosingParen = Brackets.indexOfMatchingClosingBracket(code, squareOpeningParen, BracketType.Round);
                                        // The bracketed expression counts only when a member
                                        // access follows its closing parenthesis.
                                        if (squareClosingParen > -1 && squareClosingParen + 1 < code.Length && code[squareClosingParen + 1] == '.')
                                        {
                                            whereToPutBrackets = squareClosingParen + 1; // just after the closing bracket
                                            stringLiteralInstance = code.Substring(squareOpeningParen, 1 + (squareClosingParen - squareOpeningParen));
                                            beginningOfInstance = squareOpeningParen;
                                        }
                                    }
                                }
                            }

                            if (stringLiteralInstance.Length > 0)
                            {
                                // A ToString call on a string literal or concatenation is removed
                                // outright, since it does nothing.
                                if (StringSearch.stringBeginsWith(code.Substring(whereToPutBrackets), ".ToString()") || StringSearch.stringBeginsWith(code.Substring(whereToPutBrackets), ".toString()"))
                                {
                                    code = code.Remove(whereToPutBrackets, ".ToString()".Length);
                                    // Resumes the scan past the literal. The removal happens after
                                    // the literal, so its closing quote index stays valid.
                                    closingQuoteIndex = closingQuoteIndex2;
                                    continue;
                                }

                                // Swaps the instance for a placeholder identifier, so that
                                // handleStringReplacements and the code it calls work on a plain
                                // name rather than quoted or bracketed text.
                                CodeText.replace(ref code, beginningOfInstance, stringLiteralInstance.Length, "uniquetempvar");

                                // Points just past the placeholder, at the '.' that starts the
                                // member access.
                                int startPositionOfCopiedString = beginningOfInstance + "uniquetempvar".Length;

                                handleStringReplacements(ref code, "uniquetempvar", ref beginningOfInstance, ref startPositionOfCopiedString);

                                // Puts the original literal or bracketed expression back wherever
                                // the placeholder ended up, which may now be inside a helper call.
                                CodeText.replaceForVariable(ref code, "uniquetempvar", stringLiteralInstance, true, false, true);
                            }
                        }

                        // Moves on past the closing quote so that the next search finds the next
                        // literal.
                        closingQuoteIndex = closingQuoteIndex2;
                    }
                }

                // Rewrites Length after a parenthesised String cast. Example: ((String)x).Length
                // becomes ((String)x).length(), with matchIndex + 2 skipping over ").".
                int matchIndex = -1;
                while ((matchIndex = CodeText.indexOf(code, ").Length", matchIndex + 1, false, true)) > -1)
                {
                    int openingParen2 = Brackets.indexOfMatchingOpeningBracket(code, matchIndex, BracketType.Round);
                    if (openingParen2 > -1)
                    {
                        string toCastToString = Brackets.stringBetween(code, openingParen2, BracketType.Round).Trim();  // inside parentheses
                        if (StringSearch.stringBeginsWith(toCastToString, "(String)"))
                        {
                            CodeText.replace(ref code, matchIndex + 2, "Length".Length, "length()");
                        }
                    }
                }
            }

            // Selective conversion stops here. The renames below apply to any receiver and run
            // only in full conversion.
            if (ConversionOptions.SelectiveConversion)
            {
                return;
            }
            // Converts Length on any receiver to getLength, with setLength given as the setter
            // name.
            MemberReplacement.replaceProperty(ref code, "<any>", "Length", "setLength", "getLength", true);

            handleGetBytes(ref code);

            CodeText.replaceAll(ref code, ".GetEnumerator()", ".iterator()", true, false, true);

            // Keys has no setter, so an empty setter name is passed. Keys becomes keySet and Count
            // becomes size.
            MemberReplacement.replaceProperty(ref code, "<any>", "Keys", "", "keySet", true);
            MemberReplacement.replaceProperty(ref code, "<any>", "Count", "", "size", true);

            // Removes the .Value unwrap after a cast to a primitive Nullable. Example:
            // ((Nullable<int>)x).Value becomes (Nullable<int>)x. Casts to any other Nullable type
            // are left as they are.
            int index = -1;
            while ((index = CodeText.indexOf(code, ").Value", index + 1, false, true)) > -1)
            {
                int openingParen = Brackets.indexOfMatchingOpeningBracket(code, index, BracketType.Round);
                if (openingParen > -1)
                {
                    string possibleCastExpression = Brackets.stringBetween(code, openingParen, BracketType.Round).Trim();  // inside parentheses
                    if (StringSearch.stringBeginsWith(possibleCastExpression, "(Nullable<"))
                    {
                        if (StringSearch.stringBeginsWith(possibleCastExpression, "(Nullable<boolean>")
                            || StringSearch.stringBeginsWith(possibleCastExpression, "(Nullable<byte>")
                            || StringSearch.stringBeginsWith(possibleCastExpression, "(Nullable<char>")
                            || StringSearch.stringBeginsWith(possibleCastExpression, "(Nullable<double>")
                            || StringSearch.stringBeginsWith(possibleCastExpression, "(Nullable<float>")
                            || StringSearch.stringBeginsWith(possibleCastExpression, "(Nullable<int>")
                            || StringSearch.stringBeginsWith(possibleCastExpression, "(Nullable<long>")
                            || StringSearch.stringBeginsWith(possibleCastExpression, "(Nullable<short>"))
                        {
                            // The later text, ").Value", is removed before the earlier "(" so that
                            // openingParen still points at the right character.
                            code = code.Remove(index, ").Value".Length);
                            code = code.Remove(openingParen, 1);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Renames a two-argument Compare call found at methodInvocationStartIndex. Calls with any
        /// other argument count are left unchanged.
        /// </summary>
        internal static void handleCompareMethod(ref string code, int beginningOfInvocation, int methodInvocationStartIndex)
        {
            MemberReplacement.replaceMethodWithArgumentCount(ref code, methodInvocationStartIndex, "Compare", "compare", 2);
        }

        /// <summary>
        /// Renames a one-argument CompareTo call found at methodInvocationStartIndex.
        /// </summary>
        internal static void handleCompareToMethod(ref string code, int beginningOfInvocation, int methodInvocationStartIndex)
        {
            MemberReplacement.replaceMethodWithArgumentCount(ref code, methodInvocationStartIndex, "CompareTo", "compareTo", 1);
        }

        /// <summary>
        /// Returns true for a format item whose second character is one of D, E, F, G or X in
        /// either case. Every other letter, and any text that is not a format item, yields false.
        /// </summary>
        internal static bool isNumericFormatSpecifier(string code)
        {
            if (CodeText.isFormatItem(code))
            {
                char formatSpecifier = code[1];
                switch (formatSpecifier)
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
        /// Runs only in full conversion, and replaces the text "new java.util.Map.Entry" with "new
        /// KeyValuePair" wherever it appears as a whole token.
        /// </summary>
        internal static void replaceMapEntryCreation(ref string code)
        {
            if (!ConversionOptions.SelectiveConversion)
            {
                CodeText.replaceForVariable(ref code, "new java.util.Map.Entry", "new KeyValuePair", true, false, true);
            }
        }

        /// <summary>
        /// Delegates to replaceToArrayForInstance with the same arguments and returns its result.
        /// </summary>
        internal static bool replaceToArray(ref string code, string stringInstanceCode, string typeName, ref int beginningOfMethodInvocation, ref int positionInCode)
        {
            return replaceToArrayForInstance(ref code, stringInstanceCode, typeName, ref beginningOfMethodInvocation, ref positionInCode);
        }

        /// <summary>
        /// Rewrites a ToArray call at positionInCode, using typeName to pick the array element
        /// type. It returns true when something was rewritten.
        /// </summary>
        private static bool replaceToArrayWithElementType(ref string code, string typeName, string toReplaceWith, int beginningOfMethodInvocation, int positionInCode)
        {
            if (positionInCode < code.Length)
            {
                int openingParen = StringSearch.indexOfFirstOccurrence(code, '(', positionInCode);

                // With a known collection type, a primitive element type that has an array helper
                // becomes "<helper>.toArray(toReplaceWith)", covering the text from
                // beginningOfMethodInvocation through the closing parenthesis.
                if (typeName.Length > 0)
                {
                    if (StringSearch.stringBeginsWith(code.Substring(positionInCode), ".ToArray()"))
                    {
                        string elementType = GenericTypes.getElementType(typeName);
                        if (TypeNames.isPrimitiveType(elementType))
                        {
                            int closingParen = Brackets.indexOfMatchingClosingBracket(code, openingParen, BracketType.Round);
                            if (closingParen > -1)
                            {
                                HelperClass helperClass;
                                string helperClassName = TypeReplacement.getArrayHelper(elementType, out helperClass);
                                if (helperClass != HelperClass.None)
                                {
                                    CodeText.replace(ref code, beginningOfMethodInvocation, (closingParen + 1) - beginningOfMethodInvocation, helperClassName + ".toArray(" + toReplaceWith + ")");
                                    HelperClasses.markAsUsed(helperClass);
                                    beginningOfMethodInvocation = StringSearch.indexOf(code, toReplaceWith, beginningOfMethodInvocation);
                                    positionInCode = beginningOfMethodInvocation + toReplaceWith.Length;
                                    return true;
                                }
                            }
                        }
                        // Otherwise a typed empty array is placed inside the parentheses. Example:
                        // list.ToArray() becomes list.toArray(new String[0]). The insertion point
                        // lies after positionInCode, so the rename that follows still finds
                        // ".ToArray" there.
                        code = code.Insert(openingParen + 1, "new " + elementType + "[0]");
                        CodeText.replace(ref code, positionInCode, ".ToArray".Length, ".toArray");
                        return true;
                    }
                }
                else
                {
                    // Without a type name, the array element type falls back to Object.
                    if (StringSearch.stringBeginsWith(code.Substring(positionInCode), ".ToArray()"))
                    {
                        code = code.Insert(openingParen + 1, "new Object[0]");
                        CodeText.replace(ref code, positionInCode, ".ToArray".Length, ".toArray");
                        return true;
                    }
                    else if (StringSearch.stringBeginsWith(code.Substring(positionInCode), ".ToArray("))
                    {
                        int closingParen = Brackets.indexOfMatchingClosingBracket(code, openingParen, BracketType.Round);
                        if (closingParen > -1)
                        {
                            string arg = Brackets.stringBetween(code, openingParen, closingParen).Trim();
                            // A single class-literal argument is turned into a typed array.
                            // Example: .ToArray(Foo.class) becomes .toArray(new Foo[0]), with
                            // everything before the last dot kept as the type.
                            if (arg.Length > 0 && CodeText.split(arg, ',').Length == 1 && StringSearch.stringEndsWith(arg, ".class"))
                            {
                                int lastIndexOfDot = StringSearch.indexOfLastOccurrence(arg, '.');
                                string camelCasedTypeName = arg.Substring(0, lastIndexOfDot);
                                CodeText.replace(ref code, positionInCode, (closingParen + 1) - positionInCode, ".toArray(new " + camelCasedTypeName + "[0])");
                                return true;
                            }
                        }
                    }
                }
            }

            // Fallback used when no earlier branch returned: a plain rename of "ToArray()" at this
            // position.
            if (MemberReplacement.replaceMethod(ref code, positionInCode, "ToArray()", "toArray()"))
            { return true; }

            return false;
        }
    }
}
