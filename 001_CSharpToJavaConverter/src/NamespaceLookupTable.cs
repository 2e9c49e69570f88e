/*
 * Rewrites .NET API uses inside a piece of source text into Java forms, editing the string in
 * place through a ref parameter. Split calls get a Java regex argument: a bracketed character
 * class built from char literals, a string expression, or a Pattern.quote wrapper when neither
 * applies. A limit of -1 is added in some cases. DateTime, DateTimeOffset and CountdownEvent
 * member accesses after a known variable are renamed or replaced. For DateTime,
 * ConvFlags.IsJavaTarget chooses between java.time getters and datePart calls on a date helper
 * class, and Init uses the same flag to pick the entries it registers.
 */
using System;
using System.Linq;

    internal static partial class NamespaceLookupTable
    {
        /// <summary>
        /// Walks every ".Split(" in text and rewrites its argument list in place. Each search
        /// starts one past the previous match, so the loop always moves forward, whether a call was
        /// rewritten, skipped by continue, or left alone.
        /// </summary>
        private static void ConvertRegexSplit(ref string text)
        {
            // Shortening the qualified static call first lets the EndsWith("Regex") test below
            // recognise the static form from the five characters before ".Split".
            StringHelper.ReplaceWholeWord(ref text, "System.Text.RegularExpressions.Regex.Split", "Regex.Split", true, false, true);

            // For VB text that mentions VisualBasic, only the shortening above is applied and no
            // Split call is converted.
            if (App.sourceLanguage == SourceLanguage.VBCode && text.Contains("VisualBasic"))
                return;

            int dotSplitIndex = -1;
            while ((dotSplitIndex = StringHelper.IndexOfWord(text, ".Split(", dotSplitIndex + 1, false, true, false)) > -1) // now that "System.Text.RegularExpressions.Regex.Split(" is changed to "Regex.Split", just consider ".Split" to find it
            {
                // The search starts at the match, so this is the parenthesis of ".Split(" itself.
                // A call whose closing parenthesis can't be found is skipped.
                int openParen = text.IndexOf('(', dotSplitIndex);
                int closeParen = ParenthesisHelper.FindClosingParen(text, openParen, BracketType.Round);
                if (closeParen > -1)
                {
                    string arguments = ParenthesisHelper.ExtractAll(text, openParen, closeParen).Trim();
                    // A call with an empty argument list is left unchanged.
                    if (arguments.Length > 0)
                    {
                        // The expression just before ".Split" is resolved to a type name. When it
                        // resolves to Regex or System.Text.RegularExpressions.Regex, this
                        // occurrence is skipped.
                        string typeBeforeDotSplit = ExpressionHelper.GetLastExpression(text.Substring(0, dotSplitIndex));
                        if (typeBeforeDotSplit.Length > 0)
                        {
                            string possibleFullyQualifiedType = ConversionHelper.GetFullyQualifiedTypeName(typeBeforeDotSplit, true);
                            if (possibleFullyQualifiedType.Length > 0 && (possibleFullyQualifiedType == "Regex" || possibleFullyQualifiedType == "System.Text.RegularExpressions.Regex"))
                                continue;
                        }

                        // The number of separated arguments decides which rewrite applies below.
                        string[] parameterList = StringHelper.SplitArguments(arguments, ',');
                        if (text.Substring(0, dotSplitIndex).EndsWith("Regex"))
                        {
                            // Only the two-argument static form Regex.Split(input, pattern) is
                            // rewritten, to input.split(pattern). Any other argument count leaves
                            // the call as written.
                            if (parameterList.Length == 2)
                            {
                                // The replacement spans from the "Regex" before the dot through
                                // the closing parenthesis, so the class name, the method name and
                                // both arguments are replaced at once.
                                int regexIndex = text.LastIndexOfOrdinal("Regex", dotSplitIndex);
                                string convertedArguments = parameterList[0].Trim() + ".split(" + parameterList[1].Trim() + ")";
                                StringHelper.ReplaceStartingAtIndexForCount(ref text, regexIndex, 1 + closeParen - regexIndex, convertedArguments);

                                // Keeps the next search past the newly written ".split(". In
                                // "Regex.Split(lineText, p)", dotSplitIndex sat 5 past regexIndex,
                                // but the new ".split" is 8 past it, so 3 is added. With a
                                // receiver of 5 or fewer characters, the index is already at or
                                // beyond it.
                                int additionalPaddingForVariableRegex = parameterList[0].Trim().Length - 5;
                                if (additionalPaddingForVariableRegex > 0)
                                    dotSplitIndex += additionalPaddingForVariableRegex;
                            }
                        }
                        else
                        {
                            // Instance Split on a string. First every argument is tried as a char
                            // literal to build a character class. The two fallbacks below are used
                            // when that fails.
                            string convertedArguments = "";
                            bool completed = true;
                            bool allPotentialCharactersConverted = false;
                            string characterSet = "\"["; // we are converting to a character range rather than a disjunction, such as [a-z] rather than (a|b|c)
                            // The first argument that is not a char literal sets completed to
                            // false and stops the loop, leaving characterSet unused.
                            for (int parameter = 0, parameterCount = parameterList.Length; parameter < parameterCount; parameter++)
                            {
                                string parameterFromList = parameterList[parameter].Trim();
                                if (App.sourceLanguage == SourceLanguage.VBCode)
                                {
                                    // In VB, an argument must be a literal or valid name starting
                                    // with a double quote. Its c or C char suffix is trimmed, so
                                    // "x"c becomes "x" before the quotes are removed.
                                    if (parameterFromList.IsValidVariableNameOrLiteral() && parameterFromList.StartsWith('"'))
                                        parameterFromList = parameterFromList.TrimEnd(new char[] { 'c', 'C' });
                                    else
                                    {
                                        completed = false;
                                        break;
                                    }
                                }
                                else
                                {
                                    // In C#, each argument must be wrapped in single quotes to
                                    // count as a char literal.
                                    if (!parameterFromList.StartsWith('\'') || !parameterFromList.EndsWith('\''))
                                    {
                                        completed = false;
                                        break;
                                    }
                                }

                                // The first and last characters (the quotes) are dropped.
                                // Backslashes are doubled so an escape such as '\t' is written as
                                // \\t in the Java string literal, and the regex still receives \t.
                                string parameterWithoutOutsideQuotes = parameterFromList.Substring(1, parameterFromList.Length - 2);
                                characterSet += parameterWithoutOutsideQuotes.Replace("\\", "\\\\");
                            }
                            // Example: s.Split(',', ';') yields "[,;]" inside double quotes, and
                            // ", -1" is appended further down.
                            if (completed)
                            {
                                characterSet += "]\"";
                                convertedArguments = characterSet;
                            }
                            else if (parameterList.Length == 1 || (parameterList.Length == 2 && ConversionHelper.IsLiteralInt(parameterList[1].Trim())))
                            {
                                // The single separator argument is turned into a string expression
                                // according to its shape. A char array initialiser becomes a
                                // character class. ToCharArray, a (char) cast and Convert.ToChar
                                // are stripped to their operand. String literals and expressions
                                // already producing strings are kept. Anything else gets
                                // .toString() appended.
                                string singleParameter = parameterList[0].Trim();
                                if (arguments.StartsWithWord("new char"))
                                {
                                    // The elements inside the braces of "new char" get the same
                                    // literal checks as the character-class loop above.
                                    int openCurly = StringHelper.IndexOfWord(singleParameter, '{', 0, false);
                                    if (openCurly > -1)
                                    {
                                        int closeCurly = ParenthesisHelper.FindClosingParen(singleParameter, openCurly, BracketType.Curly);
                                        if (closeCurly > -1)
                                        {
                                            string newCharCharacterArray = ParenthesisHelper.ExtractAll(singleParameter, openCurly, closeCurly).Trim();
                                            if (newCharCharacterArray.Length > 0)
                                            {
                                                convertedArguments = "\"[";
                                                allPotentialCharactersConverted = true;
                                                string[] individualCharacters = StringHelper.SplitArguments(newCharCharacterArray, ',');
                                                foreach (string character in individualCharacters)
                                                {
                                                    string characterEntry = character.Trim();
                                                    if (App.sourceLanguage == SourceLanguage.VBCode)
                                                    {
                                                        if (characterEntry.IsValidVariableNameOrLiteral())
                                                        {
                                                            if (characterEntry.EndsWith('c') || characterEntry.EndsWith('C'))
                                                                characterEntry = characterEntry.TrimEnd(new char[] { 'c', 'C' }).TrimEnd();
                                                        }
                                                        else
                                                        {
                                                            // A VB element that is not a valid name or literal
                                                            // stops the set. Entries that pass have their c or C
                                                            // suffix and trailing spaces trimmed before the
                                                            // first and last characters are removed.
                                                            allPotentialCharactersConverted = false;
                                                            break;
                                                        }
                                                    }
                                                    else
                                                    {
                                                        // A C# element must be wrapped in single quotes;
                                                        // otherwise the array can't become a character
                                                        // class.
                                                        if (!characterEntry.StartsWith('\'') || !characterEntry.EndsWith('\''))
                                                        {
                                                            allPotentialCharactersConverted = false;
                                                            break;
                                                        }
                                                    }

                                                    string characterWithoutOutsideQuotes = characterEntry.Substring(1, characterEntry.Length - 2);
                                                    convertedArguments += characterWithoutOutsideQuotes.Replace("\\", "\\\\");
                                                }
                                                // This continue sits outside the foreach, so it
                                                // skips the whole Split occurrence and leaves it
                                                // unconverted, not just the failing element.
                                                if (!allPotentialCharactersConverted)
                                                    continue;
                                                convertedArguments += "]\"";
                                            }
                                        }
                                    }
                                }
                                else if (singleParameter.EndsWith(".ToCharArray()"))
                                    convertedArguments = singleParameter.Substring(0, singleParameter.Length - ".ToCharArray()".Length);
                                else if (singleParameter.StartsWithWord("(char)"))
                                    convertedArguments = singleParameter.Substring("(char)".Length);
                                else if (singleParameter.StartsWithWord("Convert.ToChar(") || singleParameter.StartsWithWord("System.Convert.ToChar("))
                                {
                                    // The inner argument is taken only when the matching
                                    // parenthesis is the last character of the argument. Otherwise
                                    // convertedArguments stays empty and the call is left
                                    // unchanged.
                                    int openCharParen = singleParameter.IndexOf('(');
                                    int closeparen = ParenthesisHelper.FindClosingParen(singleParameter, openCharParen, BracketType.Round);
                                    if (closeparen > -1 && closeparen == singleParameter.Length - 1)
                                        convertedArguments = ParenthesisHelper.ExtractAll(singleParameter, openCharParen, closeparen).Trim();
                                }
                                else if (singleParameter.StartsWithWord("\""))
                                    convertedArguments = singleParameter;
                                else if (singleParameter.EndsWith(".ToString()") || singleParameter.EndsWith(".toString()") || singleParameter.EndsWith(".Text") || singleParameter.StartsWithWord("new String") || singleParameter == "null")
                                    convertedArguments = singleParameter;
                                else
                                    convertedArguments = singleParameter + ".toString()";

                                // In the two-argument form, the int literal count is passed on as
                                // the second Java argument.
                                if (parameterList.Length == 2)
                                    convertedArguments += ", " + parameterList[1].Trim();
                            }
                            // An empty convertedArguments means no strategy produced a separator,
                            // and the text is not touched.
                            if (convertedArguments.Length > 0)
                            {
                                // Separators that were not built as a character class are wrapped
                                // in Pattern.quote, so regex metacharacters in them, such as "."
                                // or "|", match literally.
                                if (!completed && !allPotentialCharactersConverted)
                                    convertedArguments = "java.util.regex.Pattern.quote(" + convertedArguments + ")";
                                // Java's split drops trailing empty strings unless the limit is
                                // negative. A limit of -1 is added when no count was given: one
                                // argument, or a complete char-literal set.
                                if (parameterList.Length == 1 || completed)
                                    convertedArguments += ", -1";

                                // Only the text between the parentheses is replaced. The receiver
                                // and the ".Split" name stay as they were.
                                StringHelper.ReplaceStartingAtIndexForCount(ref text, openParen + 1, closeParen - openParen - 1, convertedArguments);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Each type is entered under both its qualified and short name with the same translator
        /// arguments. The DayOfWeek entries are written only when IsJavaTarget is set; otherwise
        /// DateTime maps to java.util.Date.
        /// </summary>
        internal static void Init()
        {
            if (ConvFlags.IsJavaTarget)
            {
                _m2["System.DateTime"] = new NamespaceTranslator("System", "java.time.LocalDateTime", false);
                _m2["DateTime"] = new NamespaceTranslator("System", "java.time.LocalDateTime", false);
                _m2["System.DayOfWeek"] = new NamespaceTranslator("System", "java.time.DayOfWeek", false);
                _m2["DayOfWeek"] = new NamespaceTranslator("System", "java.time.DayOfWeek", false);
            }
            else
            {
                _m2["System.DateTime"] = new NamespaceTranslator("System", "java.util.Date", false);
                _m2["DateTime"] = new NamespaceTranslator("System", "java.util.Date", false);
            }
        }

        // DateTime
        internal static void ConvertDateTime(ref string text, string variableName, ref int startIndex, ref int remainingIndexesToSkip)
        {
            // ConvertDateTime first tries the shared BaseConv and then BaseConvOwned with
            // ConversionType.Date. If either reports the text as handled, nothing more is done.
            if (ConstructType.BaseConv(ref text, variableName, ConversionType.Date, false, ref startIndex, ref remainingIndexesToSkip))
                return;

            if (ConstructType.BaseConvOwned(ref text, variableName, ConversionType.Date, startIndex, remainingIndexesToSkip))
                return;

            // Each branch below matches member text starting at remainingIndexesToSkip and returns
            // after its rewrite. A member with no rewrite for the current target falls through
            // with text unchanged.
            if (remainingIndexesToSkip < text.Length) // if there are more words after the variable
            {
                if (ConvFlags.IsJavaTarget)
                {
                    // For the Java target, each AddX is renamed to plusX.
                    // ConvertInstanceMemberToDefaultJavaTimeClassName then runs with the DateTime
                    // type name. Only the first matching name is handled.
                    if (MemberConversion.ReplaceWord(ref text, remainingIndexesToSkip, "AddDays", "plusDays", 1))
                    {
                        ConvertInstanceMemberToDefaultJavaTimeClassName(ref text, "System.DateTime", ref startIndex, remainingIndexesToSkip);
                        return;
                    }
                    if (MemberConversion.ReplaceWord(ref text, remainingIndexesToSkip, "AddHours", "plusHours", 1))
                    {
                        ConvertInstanceMemberToDefaultJavaTimeClassName(ref text, "System.DateTime", ref startIndex, remainingIndexesToSkip);
                        return;
                    }
                    if (MemberConversion.ReplaceWord(ref text, remainingIndexesToSkip, "AddMinutes", "plusMinutes", 1))
                    {
                        ConvertInstanceMemberToDefaultJavaTimeClassName(ref text, "System.DateTime", ref startIndex, remainingIndexesToSkip);
                        return;
                    }
                    if (MemberConversion.ReplaceWord(ref text, remainingIndexesToSkip, "AddMonths", "plusMonths", 1))
                    {
                        ConvertInstanceMemberToDefaultJavaTimeClassName(ref text, "System.DateTime", ref startIndex, remainingIndexesToSkip);
                        return;
                    }
                    if (MemberConversion.ReplaceWord(ref text, remainingIndexesToSkip, "AddSeconds", "plusSeconds", 1))
                    {
                        ConvertInstanceMemberToDefaultJavaTimeClassName(ref text, "System.DateTime", ref startIndex, remainingIndexesToSkip);
                        return;
                    }
                    if (MemberConversion.ReplaceWord(ref text, remainingIndexesToSkip, "AddYears", "plusYears", 1))
                    {
                        ConvertInstanceMemberToDefaultJavaTimeClassName(ref text, "System.DateTime", ref startIndex, remainingIndexesToSkip);
                        return;
                    }
                }
                // DayOfWeek has only a Java-target rewrite, to getDayOfWeek(). For other targets
                // the member access is left as it is.
                if (text.Substring(remainingIndexesToSkip).StartsWithWord(".DayOfWeek"))
                {
                    if (ConvFlags.IsJavaTarget && MemberConversion.ReplaceWordAndFollow(ref text, remainingIndexesToSkip, "DayOfWeek", "getDayOfWeek()"))
                        return;
                }
                else if (text.Substring(remainingIndexesToSkip).StartsWithWord(".DayOfYear"))
                {
                    if (ConvFlags.IsJavaTarget)
                    {
                        if (MemberConversion.ReplaceWordAndFollow(ref text, remainingIndexesToSkip, "DayOfYear", "getDayOfYear()"))
                            return;
                    }
                    else
                    {
                        // remainingIndexesToSkip points at the dot, so adding the name length
                        // lands on its last letter. For "d.DayOfYear" with startIndex 0, endOfWord
                        // is 1 + 9 = 10, and the count 1 + 10 - 0 = 11 covers the whole
                        // expression. It is replaced by datePart(java.util.Calendar.DAY_OF_YEAR,
                        // d) on the helper class.
                        int endOfWord = remainingIndexesToSkip + "DayOfYear".Length;
                        StringHelper.ReplaceStartingAtIndexForCount(ref text, startIndex, 1 + endOfWord - startIndex, JavaTargetHelperClasses.DateHelperClassNamePackageQualified + ".datePart(java.util.Calendar.DAY_OF_YEAR, " + variableName + ")");
                        return;
                    }
                }
                else if (text.Substring(remainingIndexesToSkip).StartsWithWord(".Day"))
                {
                    if (ConvFlags.IsJavaTarget)
                    {
                        // The Java target maps Day to getDayOfMonth(), replacing the member and
                        // what follows it through ReplaceWordAndFollow.
                        if (MemberConversion.ReplaceWordAndFollow(ref text, remainingIndexesToSkip, "Day", "getDayOfMonth()"))
                            return;
                    }
                    else
                    {
                        int endOfWord = remainingIndexesToSkip + "Day".Length;
                        // Same span arithmetic as DayOfYear: for "d.Day" at 0, endOfWord is 1 + 3
                        // = 4, and 5 characters are replaced by the DAY_OF_MONTH datePart call.
                        StringHelper.ReplaceStartingAtIndexForCount(ref text, startIndex, 1 + endOfWord - startIndex, JavaTargetHelperClasses.DateHelperClassNamePackageQualified + ".datePart(java.util.Calendar.DAY_OF_MONTH, " + variableName + ")");
                        return;
                    }
                }
                else if (text.Substring(remainingIndexesToSkip).StartsWithWord(".Hour"))
                {
                    if (ConvFlags.IsJavaTarget)
                    {
                        if (MemberConversion.ReplaceWordAndFollow(ref text, remainingIndexesToSkip, "Hour", "getHour()"))
                            return;
                    }
                    else
                    {
                        int endOfWord = remainingIndexesToSkip + "Hour".Length;
                        // Hour reads java.util.Calendar.HOUR_OF_DAY through the helper's datePart,
                        // with the variable as the second argument.
                        StringHelper.ReplaceStartingAtIndexForCount(ref text, startIndex, 1 + endOfWord - startIndex, JavaTargetHelperClasses.DateHelperClassNamePackageQualified + ".datePart(java.util.Calendar.HOUR_OF_DAY, " + variableName + ")");
                        return;
                    }
                }
                else if (text.Substring(remainingIndexesToSkip).StartsWithWord(".Millisecond"))
                {
                    // For the Java target, Millisecond returns with the text unchanged. Only the
                    // other target rewrites it, to a MILLISECOND datePart call.
                    if (ConvFlags.IsJavaTarget)
                        return;
                    else
                    {
                        int endOfWord = remainingIndexesToSkip + "Millisecond".Length;
                        StringHelper.ReplaceStartingAtIndexForCount(ref text, startIndex, 1 + endOfWord - startIndex, JavaTargetHelperClasses.DateHelperClassNamePackageQualified + ".datePart(java.util.Calendar.MILLISECOND, " + variableName + ")");
                        return;
                    }
                }
                else if (text.Substring(remainingIndexesToSkip).StartsWithWord(".Minute"))
                {
                    if (ConvFlags.IsJavaTarget)
                    {
                        // Minute becomes getMinute() for the Java target; otherwise the variable
                        // and member are replaced by a MINUTE datePart call.
                        if (MemberConversion.ReplaceWordAndFollow(ref text, remainingIndexesToSkip, "Minute", "getMinute()"))
                            return;
                    }
                    else
                    {
                        int endOfWord = remainingIndexesToSkip + "Minute".Length;
                        StringHelper.ReplaceStartingAtIndexForCount(ref text, startIndex, 1 + endOfWord - startIndex, JavaTargetHelperClasses.DateHelperClassNamePackageQualified + ".datePart(java.util.Calendar.MINUTE, " + variableName + ")");
                        return;
                    }
                }
                else if (text.Substring(remainingIndexesToSkip).StartsWithWord(".Month"))
                {
                    if (ConvFlags.IsJavaTarget)
                    {
                        // The Java target maps Month to getMonthValue(). The other target uses
                        // datePart with java.util.Calendar.MONTH.
                        if (MemberConversion.ReplaceWordAndFollow(ref text, remainingIndexesToSkip, "Month", "getMonthValue()"))
                            return;
                    }
                    else
                    {
                        int endOfWord = remainingIndexesToSkip + "Month".Length;
                        StringHelper.ReplaceStartingAtIndexForCount(ref text, startIndex, 1 + endOfWord - startIndex, JavaTargetHelperClasses.DateHelperClassNamePackageQualified + ".datePart(java.util.Calendar.MONTH, " + variableName + ")");
                        return;
                    }
                }
                else if (text.Substring(remainingIndexesToSkip).StartsWithWord(".Second"))
                {
                    if (ConvFlags.IsJavaTarget)
                    {
                        // Second becomes getSecond() for the Java target, or a SECOND datePart
                        // call spanning from startIndex to the end of the name.
                        if (MemberConversion.ReplaceWordAndFollow(ref text, remainingIndexesToSkip, "Second", "getSecond()"))
                            return;
                    }
                    else
                    {
                        int endOfWord = remainingIndexesToSkip + "Second".Length;
                        StringHelper.ReplaceStartingAtIndexForCount(ref text, startIndex, 1 + endOfWord - startIndex, JavaTargetHelperClasses.DateHelperClassNamePackageQualified + ".datePart(java.util.Calendar.SECOND, " + variableName + ")");
                        return;
                    }
                }
                else if (text.Substring(remainingIndexesToSkip).StartsWithWord(".Year"))
                {
                    if (ConvFlags.IsJavaTarget)
                    {
                        // Year becomes getYear() for the Java target, or a YEAR datePart call
                        // otherwise.
                        if (MemberConversion.ReplaceWordAndFollow(ref text, remainingIndexesToSkip, "Year", "getYear()"))
                        return;
                    }
                    else
                    {
                        int endOfWord = remainingIndexesToSkip + "Year".Length;
                        StringHelper.ReplaceStartingAtIndexForCount(ref text, startIndex, 1 + endOfWord - startIndex, JavaTargetHelperClasses.DateHelperClassNamePackageQualified + ".datePart(java.util.Calendar.YEAR, " + variableName + ")");
                        return;
                    }
                }
                else if (text.Substring(remainingIndexesToSkip).StartsWithWord(".Ticks"))
                {
                    // Ticks is handled the same way for both targets. Only the ".Ticks" member is
                    // replaced, by ".getTime()", and the variable in front of it stays.
                    StringHelper.ReplaceStartingAtIndexForCount(ref text, remainingIndexesToSkip, ".Ticks".Length, ".getTime()");
                    return;
                }
            }
        }

        // DateTimeOffset
        internal static void ConvertDateTimeOffset(ref string text, string variableName, ref int startIndex, ref int remainingIndexesToSkip)
        {
            // CompareTo is renamed to compareTo before the shared base conversions run, which here
            // use ConversionType.None. BaseConvOwned is tried only when BaseConv did not handle
            // the text.
            if (MemberConversion.ReplaceWord(ref text, remainingIndexesToSkip, "CompareTo", "compareTo", 1))
                return;

            if (ConstructType.BaseConv(ref text, variableName, ConversionType.None, false, ref startIndex, ref remainingIndexesToSkip))
                return;

            ConstructType.BaseConvOwned(ref text, variableName, ConversionType.None, startIndex, remainingIndexesToSkip);
        }

        // CountdownEvent
        internal static void ConvertCountdownEvent(ref string text, string variableName, ref int startIndex, ref int remainingIndexesToSkip)
        {
            // Signal becomes countDown. When that renaming applies, CurrentCount is not tried;
            // otherwise CurrentCount is replaced by getCount(), and anything else is left
            // unchanged.
            if (MemberConversion.ReplaceWord(ref text, remainingIndexesToSkip, "Signal", "countDown", 0))
                return;

            MemberConversion.ReplaceWordAndFollow(ref text, remainingIndexesToSkip, "CurrentCount", "getCount()");
        }
    }
