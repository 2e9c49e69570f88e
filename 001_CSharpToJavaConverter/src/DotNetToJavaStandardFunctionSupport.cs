/*
 * Rewrites one line of already partly converted source, in place through a ref string, so that
 * uses of .NET dictionary, Monitor, Random, BitArray, array and reflection members, plus decimal
 * and whole-number values, become Java equivalents. Most entry points take the index where the
 * member access begins and try a chain of MethodConversion.ConvertMethodName renames, stopping at
 * the first that reports success. Where a rename is not enough, the code finds the parenthesized
 * arguments with BracketUtilities, splits them with Utilities.Split and splices in a rebuilt
 * expression with Utilities.ReplaceRange. Methods that take startIndex and nextSearchStartIndex by
 * ref move them after an edit so the caller's scan resumes at the right place. Cases with no Java
 * counterpart add an entry to Warnings and leave the text alone.
 */
using System;
using System.Collections.Generic;

internal static partial class DotNetToJavaStandardFunctionSupport
{
    /// <summary>
    /// Renames dictionary members to their java.util.Map counterparts, trying each pattern in turn
    /// and returning at the first success. Longer forms such as "Values.GetEnumerator()" are tried
    /// before their bare prefix "Values", so the longer pattern gets the first chance. If nothing
    /// else matched, TryGetValue is expanded into a get expression.
    /// </summary>
    internal static void ProcessDictionaryMethods(ref string convertedLine, string dictionaryVariableName, bool classHasOtherMembers, int beforeMemberAccessStart, int memberNameStart)
    {
        if(MethodConversion.ConvertMethodName(ref convertedLine, memberNameStart, "Add(", "put("))
            return;
        // The hashtable handler runs after the Add rename; if it reports a conversion, no later
        // pattern is tried.
        if(ProcessHashtableMethods(ref convertedLine, dictionaryVariableName, beforeMemberAccessStart, memberNameStart))
            return;
        if(MethodConversion.ConvertMethodName(ref convertedLine, memberNameStart, "ContainsKey", "containsKey"))
            return;
        if(MethodConversion.ConvertMethodName(ref convertedLine, memberNameStart, "ContainsValue", "containsValue"))
            return;
        if(MethodConversion.ConvertMethodName(ref convertedLine, memberNameStart, "GetEnumerator()", "entrySet().iterator()"))
            return;
        if(MethodConversion.ConvertMethodName(ref convertedLine, memberNameStart, "Values.GetEnumerator()", "values().iterator()"))
            return;
        if(MethodConversion.ConvertMethodName(ref convertedLine, memberNameStart, "Values", "values()"))
            return;
        if(MethodConversion.ConvertMethodName(ref convertedLine, memberNameStart, "getValues()", "values()"))
            return;
        if(MethodConversion.ConvertMethodName(ref convertedLine, memberNameStart, "Keys.GetEnumerator()", "keySet().iterator()"))
            return;
        if(MethodConversion.ConvertMethodName(ref convertedLine, memberNameStart, "Keys", "keySet()"))
            return;
        if(MethodConversion.ConvertMethodName(ref convertedLine, memberNameStart, "getKeys()", "keySet()"))
            return;
        if(MethodConversion.ConvertMethodName(ref convertedLine, memberNameStart, "getItem(", "get("))
            return;
        if(MethodConversion.ConvertMethodName(ref convertedLine, memberNameStart, "setItem(", "put("))
            return;
        // These concurrent-dictionary members are only considered when classHasOtherMembers is set
        // and the character at memberNameStart is the '.' of the member access.
        if(classHasOtherMembers && memberNameStart < convertedLine.Length && convertedLine[memberNameStart] == '.')
        {
            if(MethodConversion.ConvertMethodName(ref convertedLine, memberNameStart, "IsEmpty", "isEmpty()"))
                return;
            if(MethodConversion.ConvertMethodName(ref convertedLine, memberNameStart, "GetOrAdd", "putIfAbsent", 2))
                return;
            // None of these five members has a direct replacement, so a warning is recorded and
            // the line is left unchanged. When classHasOtherMembers is set, this also returns
            // before the TryGetValue rewrite below.
            if(StringHelper.StartsWith(convertedLine.Substring(memberNameStart), ".AddOrUpdate(") || StringHelper.StartsWith(convertedLine.Substring(memberNameStart), ".TryAdd(") || StringHelper.StartsWith(convertedLine.Substring(memberNameStart), ".TryGetValue(") || StringHelper.StartsWith(convertedLine.Substring(memberNameStart), ".TryRemove(") || StringHelper.StartsWith(convertedLine.Substring(memberNameStart), ".TryUpdate("))
            {
                Warnings.Add(WarningMessageEnum.NoJavaConcurrentHashMapMethodEquivalent);
                return;
            }
        }
        // TryGetValue is rewritten only when it has exactly two arguments. For example, with a
        // pass-by option other than None, "if (d.TryGetValue(k, out v))" gives valName "v", and
        // the call becomes "d.containsKey(k) ? (v = d.get(k)) == v : false".
        if(memberNameStart < convertedLine.Length && StringHelper.StartsWith(convertedLine.Substring(memberNameStart), ".TryGetValue("))
        {
            int pStart = StringHelper.IndexOf(convertedLine, '(', memberNameStart);
            int pEnd = BracketUtilities.GetClosingIndex(convertedLine, pStart, BracketType.Round);
            if(pEnd > -1)
            {
                string inParentheses = BracketUtilities.GetTextBetween(convertedLine, pStart, pEnd).Trim();
                if(inParentheses.Length > 0)
                {
                    var parameters = Utilities.Split(inParentheses, ',');
                    if(parameters.Length == 2)
                    {
                        string key = parameters[0].Trim();
                        string val = parameters[1].Trim();
                        string valName;
                        // With option None the second argument is used as written. Otherwise it
                        // must start with "out ", and that prefix is cut off. Any other argument
                        // leaves valName empty, so nothing is replaced.
                        if(ConversionOptions.PassByModifierConversion == PassByModifierConversionEnum.None)
                            valName = val;
                        else if(StringHelper.StartsWith(val, "out "))
                            valName = val.Substring("out".Length + 1);
                        else
                            valName = "";
                        if(valName.Length > 0)
                        {
                            string getExpression;
                            // When the call starts the trimmed line, its result is not tested, so
                            // a plain assignment is enough: "d.TryGetValue(k, out v);" becomes "v
                            // = d.get(k);".
                            if(StringHelper.StartsWith(convertedLine.TrimStart(), dictionaryVariableName + ".TryGetValue("))
                                getExpression = valName + " = " + dictionaryVariableName + ".get(" + key + ")";
                            else
                            {
                                getExpression = dictionaryVariableName + ".containsKey(" + key + ") ? (" + valName + " = " + dictionaryVariableName + ".get(" + key + ")) == " + valName + " : false";
                                // A preceding '!' would otherwise negate only the containsKey
                                // test, so the whole conditional is wrapped in parentheses.
                                if(Utilities.GetChar(convertedLine, beforeMemberAccessStart - 1) == '!')
                                    getExpression = "(" + getExpression + ")";
                            }

                            // The range covers the text from the start of the dictionary
                            // expression through the closing parenthesis, inclusive; anything
                            // after it, such as a semicolon, is kept.
                            Utilities.ReplaceRange(ref convertedLine, beforeMemberAccessStart, 1 + pEnd - beforeMemberAccessStart, getExpression);
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Handles two situations around a Monitor member. The first is a Java primitive cast directly
    /// before or at startIndex, which is renamed to a flag name. The second is a whole-statement
    /// Monitor.Wait, Pulse or PulseAll call, which becomes a wait, notify or notifyAll call on the
    /// lock object.
    /// </summary>
    internal static void ProcessMonitorClass(ref string convertedLine, bool nearOtherUnconvertedCode, ref int startIndex, ref int nextSearchStartIndex)
    {
        string lineSoFar = convertedLine.Substring(0, startIndex).TrimEnd();
        bool castBeforeMember;
        // castBeforeMember is true only when the trimmed text before startIndex ends with one of
        // eight primitive casts such as "(int)".
        if(StringHelper.EndsWith(lineSoFar, ')'))
            castBeforeMember = StringHelper.EndsWith(lineSoFar, "(boolean)") || StringHelper.EndsWith(lineSoFar, "(byte)") || StringHelper.EndsWith(lineSoFar, "(char)") || StringHelper.EndsWith(lineSoFar, "(double)") || StringHelper.EndsWith(lineSoFar, "(float)") || StringHelper.EndsWith(lineSoFar, "(int)") || StringHelper.EndsWith(lineSoFar, "(long)") || StringHelper.EndsWith(lineSoFar, "(short)");
        else
            castBeforeMember = false;
        bool castAfterMember;
        if(castBeforeMember)
            castAfterMember = false;
        else
        {
            // Checked only when no cast was found before; the text from startIndex must itself
            // begin with one of the same eight casts.
            string lineFromMember = convertedLine.Substring(startIndex);
            if(StringHelper.Contains(lineFromMember, '('))
                castAfterMember = StringHelper.StartsWith(lineFromMember, "(boolean)") || StringHelper.StartsWith(lineFromMember, "(byte)") || StringHelper.StartsWith(lineFromMember, "(char)") || StringHelper.StartsWith(lineFromMember, "(double)") || StringHelper.StartsWith(lineFromMember, "(float)") || StringHelper.StartsWith(lineFromMember, "(int)") || StringHelper.StartsWith(lineFromMember, "(long)") || StringHelper.StartsWith(lineFromMember, "(short)");
            else
                castAfterMember = false;
        }
        if(castAfterMember || castBeforeMember)
        {
            int pStart, pEnd;
            if(castAfterMember)
            {
                pStart = StringHelper.IndexOf(convertedLine, '(', startIndex);
                pEnd = BracketUtilities.GetClosingIndex(convertedLine, pStart, BracketType.Round);
            }
            else
            {
                // For a cast before the member, the search runs backward from startIndex to the
                // cast's closing parenthesis, then to its matching opening one.
                pEnd = StringHelper.LastIndexOf(convertedLine, ')', startIndex);
                pStart = BracketUtilities.GetOpeningIndex(convertedLine, pEnd, BracketType.Round);
            }
            string type = convertedLine.Substring(pStart + 1, pEnd - pStart - 1).Trim();
            // With option None the flag name gets the "ConverterTempFlag_" prefix; otherwise the
            // simple type name is used alone.
            string flagName;
            if(ConversionOptions.PassByModifierConversion == PassByModifierConversionEnum.None)
                flagName = "ConverterTempFlag_" + TypeHelpers.SimpleTypeName(type);
            else
                flagName = TypeHelpers.SimpleTypeName(type);
            Utilities.ReplaceRange(ref convertedLine, pStart, 1 + pEnd - pStart, "(" + flagName + ")");
            int originalStartIndex = startIndex;
            // Both indexes shift by the change in length. For example, a 3-character type replaced
            // by a 20-character flag moves startIndex and nextSearchStartIndex forward by 17.
            startIndex += flagName.Length - type.Length;
            nextSearchStartIndex += startIndex - originalStartIndex;
        }
        else if(convertedLine.Contains("Monitor.") && !nearOtherUnconvertedCode && BracketUtilities.IsOpeningNext(convertedLine, startIndex, BracketType.Round))
        {
            int parametersStart = BracketUtilities.GetNextOpeningIndex(convertedLine, startIndex, BracketType.Round);
            if(parametersStart > -1)
            {
                int parametersEnd = BracketUtilities.GetClosingIndex(convertedLine, parametersStart, BracketType.Round);
                // The call must end the line, with at most a single ';' after its closing
                // parenthesis. Calls embedded in larger expressions are left alone.
                if(parametersEnd == convertedLine.Length - 1 || (parametersEnd == convertedLine.Length - 2 && convertedLine[convertedLine.Length - 1] == ';'))
                {
                    string inParentheses = BracketUtilities.GetTextBetween(convertedLine, parametersStart, parametersEnd).Trim();
                    if(inParentheses.Length > 0)
                    {
                        string trimmed = convertedLine.Trim();
                        // Whitespace is stripped from both the line and the arguments before
                        // comparing, so "Monitor.Wait( o )" still matches the exact expected form.
                        string trimmedWithoutSemicolons = StringHelper.RemoveWhitespace(trimmed.TrimEnd(new char[]{';'}));
                        string inParenthesesWithoutWhiteSpace = StringHelper.RemoveWhitespace(inParentheses);
                        if(trimmedWithoutSemicolons == "System.Threading.Monitor.Wait(" + inParenthesesWithoutWhiteSpace + ")" || trimmedWithoutSemicolons == "Monitor.Wait(" + inParenthesesWithoutWhiteSpace + ")")
                        {
                            var parameters = Utilities.Split(inParentheses, ',');
                            // One argument gives "o.wait()". Otherwise the first argument is the
                            // object and the second becomes the wait argument, e.g.
                            // "Monitor.Wait(o, 100);" becomes "o.wait(100);".
                            if(parameters.Length == 1)
                                convertedLine = Utilities.LeadingWhitespace(convertedLine) + inParentheses + ".wait()";
                            else
                                convertedLine = Utilities.LeadingWhitespace(convertedLine) + parameters[0].Trim() + ".wait(" + parameters[1].Trim() + ")";
                        }
                        else if(StandardHelpers.IsValidIdentifier(inParentheses))
                        {
                            // Pulse and PulseAll are rewritten only when their single argument is
                            // a valid identifier.
                            if(trimmedWithoutSemicolons == "System.Threading.Monitor.Pulse(" + inParenthesesWithoutWhiteSpace + ")" || trimmedWithoutSemicolons == "Monitor.Pulse(" + inParenthesesWithoutWhiteSpace + ")")
                                convertedLine = Utilities.LeadingWhitespace(convertedLine) + inParentheses + ".notify()";
                            else if(trimmedWithoutSemicolons == "System.Threading.Monitor.PulseAll(" + inParenthesesWithoutWhiteSpace + ")" || trimmedWithoutSemicolons == "Monitor.PulseAll(" + inParenthesesWithoutWhiteSpace + ")")
                                convertedLine = Utilities.LeadingWhitespace(convertedLine) + inParentheses + ".notifyAll()";
                        }
                        // The rebuilt line ends without a semicolon. One is added here.
                        if(!StringHelper.EndsWith(convertedLine, ';'))
                            convertedLine = convertedLine + ";";
                    }
                }
            }
        }
    }

    /// <summary>
    /// Converts Random members. Next becomes nextInt, NextDouble becomes nextDouble and NextBytes
    /// becomes nextBytes. The argument list of Next is adjusted only for the two-argument form.
    /// </summary>
    internal static void ConvertRandomMethodsAndProperties(ref string convertedLine, int memberNameStart)
    {
        if(MethodConversion.ConvertMethodName(ref convertedLine, memberNameStart, "Next", "nextInt"))
        {
            // The parenthesis is searched for after the rename, so it is found in the already
            // rewritten text.
            int pStart = StringHelper.IndexOf(convertedLine, '(', memberNameStart);
            int pEnd = BracketUtilities.GetClosingIndex(convertedLine, pStart, BracketType.Round);
            if(pEnd > -1)
            {
                string inParentheses = BracketUtilities.GetTextBetween(convertedLine, pStart, pEnd).Trim();
                if(inParentheses.Length > 0)
                {
                    var parameters = Utilities.Split(inParentheses, ',');
                    if(parameters.Length == 2)
                    {
                        // Only a lower bound of literal "0" can be dropped: "r.Next(0, 10)"
                        // becomes "r.nextInt(10)". Any other lower bound keeps both arguments and
                        // records a warning.
                        if(parameters[0].Trim() == "0")
                        {
                            string upperBoundArgument = parameters[1].Trim();
                            Utilities.ReplaceRange(ref convertedLine, pStart + 1, pEnd - pStart - 1, upperBoundArgument);
                        }
                        else
                            Warnings.Add(WarningMessageEnum.NoJavaTwoArgumentVersionOfRandomNextInt);
                    }
                }
            }
        }
        else if(MethodConversion.ConvertMethodName(ref convertedLine, memberNameStart, "NextDouble", "nextDouble"))
            return;
        else
            MethodConversion.ConvertMethodName(ref convertedLine, memberNameStart, "NextBytes", "nextBytes");
    }

    /// <summary>
    /// Despite the parameter name, this handles decimal values. A Floor, Ceiling or Truncate
    /// wrapper around the name becomes a BigDecimal setScale call, and an integer literal assigned
    /// to or passed as the value becomes "new java.math.BigDecimal(...)". Otherwise member access
    /// is converted through the decimal data handler.
    /// </summary>
    internal static void ProcessHashSetMethods(ref string convertedLine, string hashSetName, bool classHasOtherMembers, ref int startIndex, ref int nextSearchStartIndex)
    {
        int pStart, pEnd;

        // The name must sit directly inside parentheses, with '(' just before startIndex and ')'
        // at nextSearchStartIndex.
        if(nextSearchStartIndex < convertedLine.Length && Utilities.GetCharAt(convertedLine, nextSearchStartIndex) == ')' && startIndex > 0 && Utilities.GetChar(convertedLine, startIndex - 1) == '(')
        {
            pStart = StringHelper.LastIndexOf(convertedLine, '(', startIndex);
            pEnd = StringHelper.IndexOf(convertedLine, ')', nextSearchStartIndex);
            // GetTermBefore reads the dotted identifier just before the '(' and normalizes it
            // before the comparison.
            string cast = StandardHelpers.NormalizePrimitiveWrapperClassName(GetTermBefore(convertedLine, pStart));
            if(cast == "java.math.BigDecimal.Floor")
            {
                int castStart = StringHelper.LastIndexOfTerm(convertedLine, cast, pStart);
                // The text from the start of the wrapper term through its ')' is replaced, so
                // "T.Floor(d)" becomes "d.setScale(0, RoundingMode.FLOOR)". The indexes are then
                // set to the name, which now starts where the wrapper began.
                Utilities.ReplaceRange(ref convertedLine, castStart, 1 + pEnd - castStart, hashSetName + ".setScale(0, RoundingMode.FLOOR)");
                startIndex = castStart;
                nextSearchStartIndex = startIndex + hashSetName.Length;
                return;
            }
            else if(cast == "java.math.BigDecimal.Ceiling")
            {
                int castStart = StringHelper.LastIndexOfTerm(convertedLine, cast, pStart);
                Utilities.ReplaceRange(ref convertedLine, castStart, 1 + pEnd - castStart, hashSetName + ".setScale(0, RoundingMode.CEILING)");
                startIndex = castStart;
                nextSearchStartIndex = startIndex + hashSetName.Length;
                return;
            }
            else if(cast == "java.math.BigDecimal.Truncate")
            {
                int castStart = StringHelper.LastIndexOfTerm(convertedLine, cast, pStart);
                // Truncate maps to RoundingMode.DOWN, which drops the fraction toward zero, for
                // negative values as well.
                Utilities.ReplaceRange(ref convertedLine, castStart, 1 + pEnd - castStart, hashSetName + ".setScale(0, RoundingMode.DOWN)");
                startIndex = castStart;
                nextSearchStartIndex = startIndex + hashSetName.Length;
                return;
            }
        }

        // Since && binds tighter than ||, this means (classHasOtherMembers && starts with the
        // alias) || contains "." plus the alias.
        bool usesMathAlias = classHasOtherMembers && StringHelper.StartsWith(hashSetName, Accessibility.MathAlias) || hashSetName.Contains("." + Accessibility.MathAlias);
        string value = "";
        int index = -1;

        if(usesMathAlias)
        {
            // In the alias form the value is the contents of the last parenthesized group on the
            // line.
            int rParen = StringHelper.LastIndexOf(convertedLine, ')');
            pStart = BracketUtilities.GetOpeningIndex(convertedLine, rParen, BracketType.Round);
            if(pStart > -1)
            {
                value = BracketUtilities.GetTextBetween(convertedLine, pStart, rParen);
                index = StringHelper.IndexOfWord(convertedLine, value, pStart);
            }
        }
        else
        {
            Declarations.ProcessArrayDeclarationInitialization(ref convertedLine, hashSetName);
            // In the plain form a value is found only when " = " follows the name directly; the
            // first term after '=' becomes the value.
            if(StringHelper.StartsWith(convertedLine.Substring(nextSearchStartIndex), " = "))
            {
                int equalsIndex = StringHelper.IndexOf(convertedLine, '=', nextSearchStartIndex);
                value = Declarations.GetFirstTerm(convertedLine, equalsIndex).Trim();
                index = StringHelper.IndexOfWord(convertedLine, value, equalsIndex);
            }
        }

        // Once a value position is known, the method returns here whether or not the value was a
        // number. The member-access handling below is then skipped.
        if(index > -1)
        {
            bool valueIsNumber = false;
            bool valueIsIntegerLiteralWithLIndicator = false;
            string modifiedValue = value;

            if(ConversionsCommon.IsValidIntegerLiteral(value))
                valueIsNumber = true;
            else if(Conversions.IsValidLongIntegerLiteral(value))
            {
                valueIsIntegerLiteralWithLIndicator = true;
                valueIsNumber = true;
            }
            else if(Conversions.IsHexidecimalNotation(value) && Conversions.IsValidLongIntegerLiteral(value.Substring(0, value.Length - 1)))
            {
                valueIsIntegerLiteralWithLIndicator = true;
                valueIsNumber = true;
                modifiedValue = value.Substring(0, value.Length - 1);
            }

            if(valueIsNumber)
            {
                if(valueIsIntegerLiteralWithLIndicator)
                {
                    double doubleValue = Conversions.DoubleParse(modifiedValue);

                    // The value is parsed as a double. Above Int64.MaxValue (9223372036854775807)
                    // it is quoted, so the string constructor is used. Above Int32.MaxValue
                    // (2147483647) an L suffix is added, e.g. 3000000000 becomes 3000000000L.
                    if(doubleValue > Int64.MaxValue)
                        modifiedValue = "\"" + modifiedValue + "\"";
                    else if(doubleValue > Int32.MaxValue)
                        modifiedValue = modifiedValue + "L";
                }

                // Only the value's own characters are replaced, at the word position found
                // earlier.
                Utilities.ReplaceRange(ref convertedLine, index, value.Length, "new java.math.BigDecimal(" + modifiedValue + ")");
            }
            return;
        }

        if(!usesMathAlias)
        {
            // nameStart is a local that ProcessMemberAccess needs by ref; its final value is not
            // used here.
            int nameStart = 0;
            TypeHelpers.ProcessMemberAccess(ref convertedLine, hashSetName, "", TypeHelpers.DecimalDataHandler, null, ref nameStart, ref startIndex, ref nextSearchStartIndex);

            // If an implicitly referenced method was converted, the statement-requiring method
            // calls are not processed.
            if(ProcessImplicitlyReferencedHashSetMethod(ref convertedLine, hashSetName, PrimitiveDataTypeEnum.Decimal, ref startIndex, ref nextSearchStartIndex))
                return;

            ProcessMethodCallsRequiringStatements(ref convertedLine, hashSetName, PrimitiveDataTypeEnum.Decimal, startIndex, nextSearchStartIndex);
        }
    }

    /// <summary>
    /// Does the same for whole-number values: integer literals become "new
    /// java.math.BigInteger(...)", and other accesses go through the whole-number data handler.
    /// Unlike the decimal version, it has no rounding-wrapper step and no long or hexadecimal
    /// literal handling.
    /// </summary>
    internal static void ProcessHashMethodOfTypeSet(ref string convertedLine, string hashSetName, bool classHasOtherMembers, ref int startIndex, ref int nextSearchStartIndex)
    {
        string value = "";
        int index = -1;

        bool usesMathAlias = classHasOtherMembers && StringHelper.StartsWith(hashSetName, Accessibility.MathAlias) || hashSetName.Contains("." + Accessibility.MathAlias);

        if(usesMathAlias)
        {
            int rParen = StringHelper.LastIndexOf(convertedLine, ')');
            int pStart = BracketUtilities.GetOpeningIndex(convertedLine, rParen, BracketType.Round);
            if(pStart > -1)
            {
                value = BracketUtilities.GetTextBetween(convertedLine, pStart, rParen);
                index = StringHelper.IndexOfWord(convertedLine, value, pStart);
            }
        }
        else
        {
            Declarations.ProcessArrayDeclarationInitialization(ref convertedLine, hashSetName);
            if(StringHelper.StartsWith(convertedLine.Substring(nextSearchStartIndex), " = "))
            {
                int equalsIndex = StringHelper.IndexOf(convertedLine, '=', nextSearchStartIndex);
                value = Declarations.GetFirstTerm(convertedLine, equalsIndex).Trim();
                index = StringHelper.IndexOfWord(convertedLine, value, equalsIndex);
            }
        }

        if(index > -1)
        {
            if(ConversionsCommon.IsValidIntegerLiteral(value))
            {
                // With option None, a '@' directly after the literal is removed before it is
                // wrapped.
                if(ConversionOptions.PassByModifierConversion == PassByModifierConversionEnum.None && index + value.Length < convertedLine.Length && convertedLine[index + value.Length] == '@')
                    convertedLine = convertedLine.Remove(index + value.Length, 1);

                Utilities.ReplaceRange(ref convertedLine, index, value.Length, "new java.math.BigInteger(" + value + ")");
            }

            return;
        }

        if(!usesMathAlias)
        {
            int nameStart = 0;
            TypeHelpers.ProcessMemberAccess(ref convertedLine, hashSetName, "", TypeHelpers.WholeDataHandler, null, ref nameStart, ref startIndex, ref nextSearchStartIndex);

            if(ProcessImplicitlyReferencedHashSetMethod(ref convertedLine, hashSetName, PrimitiveDataTypeEnum.None, ref startIndex, ref nextSearchStartIndex))
                return;

            ProcessMethodCallsRequiringStatements(ref convertedLine, hashSetName, PrimitiveDataTypeEnum.None, startIndex, nextSearchStartIndex);
        }
    }

    /// <summary>
    /// Converts BitArray members to java.util.BitSet calls, but only when '.' directly follows the
    /// name. Unmatched or unsupported forms break out of the switch and leave the line unchanged.
    /// </summary>
    internal static void ProcessHashMethodOfTypeBitArray(ref string convertedLine, string hashSetName, ref int startIndex, ref int nextSearchStartIndex)
    {
        if(nextSearchStartIndex < convertedLine.Length - 1 && convertedLine[nextSearchStartIndex] == '.') // for the method only
        {
            int methodStart = nextSearchStartIndex + 1;
            string methodName = StandardHelpers.StripOverloadTypeIndicator(convertedLine.Substring(methodStart));
            if(methodName.Length == 0)
                return;

            int lParen, pEnd;
            string inParentheses;
            string[] parameters;
            int methodNameEnd;
            switch(methodName)
            {
                case "And":
                case "Or":
                case "Xor":
                    string testTerm = StringHelper.RemoveWhitespace(convertedLine);
                    // And, Or and Xor are only converted in the self-assignment form "x =
                    // x.And(y)", compared with all whitespace removed.
                    if(!StringHelper.StartsWith(testTerm, hashSetName + "=" + hashSetName + "." + methodName + "("))
                        break;

                    lParen = StringHelper.IndexOf(convertedLine, '(', nextSearchStartIndex);
                    inParentheses = BracketUtilities.GetTextBetween(convertedLine, lParen, BracketType.Round).Trim();

                    if(inParentheses.Length <= 0)
                        break;

                    parameters = Utilities.Split(inParentheses, ',');
                    if(parameters.Length == 1)
                    {
                        // The whole line is rebuilt as "x.and(y);" with its leading whitespace
                        // kept. The method name loses any leading '@' and is lower-cased to and,
                        // or or xor. The indexes are then searched again from the start of the new
                        // line.
                        convertedLine = Utilities.LeadingWhitespace(convertedLine) + hashSetName + "." + methodName.TrimStart('@').ToLower() + "(" + inParentheses + ");";
                        startIndex = Utilities.IndexOfWordOrRenamedCall(convertedLine, hashSetName, 0, false, true);
                        nextSearchStartIndex = startIndex + hashSetName.Length;
                        return;
                    }

                    break;
                case "Get":
                    if(MethodConversion.ConvertMethodName(ref convertedLine, nextSearchStartIndex, methodName, "get", 1))
                        return;
                    break;
                case "Not":
                    string assignmentTerm = StringHelper.RemoveWhitespace(convertedLine.TrimStart().TrimEnd(new char[]{';'}));
                    // Only the form "x = x.Not()" is converted. It becomes "x.flip(0, x.size());",
                    // which inverts every bit up to the size.
                    if(assignmentTerm == hashSetName + "=" + hashSetName + "." + methodName + "()")
                    {
                        convertedLine = Utilities.LeadingWhitespace(convertedLine) + hashSetName + ".flip(0, " + hashSetName + ".size());";
                        startIndex = Utilities.IndexOfWordOrRenamedCall(convertedLine, hashSetName, 0, false, true);
                        nextSearchStartIndex = startIndex + hashSetName.Length;
                        return;
                    }

                    break;
                case "Set":
                    methodNameEnd = StringHelper.IndexOf(convertedLine, '(', nextSearchStartIndex);
                    inParentheses = BracketUtilities.GetTextBetween(convertedLine, methodNameEnd, BracketType.Round).Trim();

                    if(inParentheses.Length <= 0)
                        break;

                    parameters = Utilities.Split(inParentheses, ',');
                    // Set is renamed only when it has exactly two arguments.
                    if(parameters.Length != 2)
                        break;

                    if(MethodConversion.ConvertMethodName(ref convertedLine, nextSearchStartIndex, methodName, "set", 2))
                        return;
                    break;
                case "SetAll":
                    methodNameEnd = StringHelper.IndexOf(convertedLine, '(', nextSearchStartIndex);
                    inParentheses = BracketUtilities.GetTextBetween(convertedLine, methodNameEnd, BracketType.Round).Trim();

                    if(inParentheses.Length <= 0)
                        break;

                    parameters = Utilities.Split(inParentheses, ',');
                    if(parameters.Length != 1)
                        break;

                    pEnd = BracketUtilities.GetClosingIndex(convertedLine, methodNameEnd, BracketType.Round);

                    // A literal "false" clears every bit. Any other argument becomes a range set,
                    // e.g. "b.SetAll(true)" becomes "b.set(0, b.size(), true)". The replaced text
                    // runs from just after the '.' through the closing parenthesis.
                    if(inParentheses == "false")
                        Utilities.ReplaceRange(ref convertedLine, methodStart, 1 + pEnd - methodStart, "clear()");
                    else
                        Utilities.ReplaceRange(ref convertedLine, methodStart, 1 + pEnd - methodStart, "set(0, " + hashSetName + ".size(), " + inParentheses + ")");
                    return;
                case "Count":
                    if(MethodConversion.ConvertMethodName(ref convertedLine, nextSearchStartIndex, methodName, "size()"))
                        return;
                    break;
                case "Length":
                    if(MethodConversion.ConvertMethodName(ref convertedLine, nextSearchStartIndex, methodName, "length()"))
                        return;
                    break;
                default:
                    return;
            }
        }
    }

    /// <summary>
    /// Array.SetValue( is renamed to set( and its arguments are left as written.
    /// </summary>
    internal static void ConvertArrayInstanceMethodsAndProperties(ref string convertedLine, int memberNameStart)
    {
        MethodConversion.ConvertMethodName(ref convertedLine, memberNameStart, "SetValue(", "set(");
    }

    /// <summary>
    /// Invoke on a constructor becomes newInstance with the same arguments.
    /// </summary>
    internal static void ConvertReflectionConstructorMethodName(ref string convertedLine, int memberNameStart)
    {
        MethodConversion.ConvertMethodName(ref convertedLine, memberNameStart, "Invoke(", "newInstance(");
    }

    /// <summary>
    /// Runs after GetFields, GetMethods, GetConstructors or GetNestedTypes has been renamed. It
    /// inspects a single argument made of BindingFlags values joined by '|'. When the flags add up
    /// to "all declared members", the call becomes the declared-member form with no arguments.
    /// </summary>
    private static void ConvertGetArrayOfMemberInfoMethodName(ref string convertedLine, int memberNameStart, string declaredMethodName, string inheritanceIndependentMethodName, bool hasBindingFlags)
    {
        int pStart = StringHelper.IndexOf(convertedLine, '(', memberNameStart);
        int pEnd = BracketUtilities.GetClosingIndex(convertedLine, pStart, BracketType.Round);
        string parameters = BracketUtilities.GetTextBetween(convertedLine, pStart, pEnd).Trim();
        // A lone flag with no '|', or more than one argument, leaves the renamed call as it is.
        if(parameters.Length > 0 && StringHelper.IndexOf(parameters, '|') > -1 && Utilities.Split(parameters, ',').Length == 1)
        {
            string[] individualParameters = Utilities.Split(parameters, '|');
            bool declaredOnlyFound = false, publicFound = false, nonPublicFound = false, instanceFound = false, staticFound = false;
            // Each recognized flag is accepted at most once. A repeated flag or any unrecognized
            // flag ends the method with no further change.
            for(int i = 0; i < individualParameters.Length; i++)
            {
                string parameter = individualParameters[i].Trim();
                if(hasBindingFlags && !declaredOnlyFound && (parameter == "BindingFlags.DeclaredOnly" || parameter == "System.Reflection.BindingFlags.DeclaredOnly"))
                {
                    declaredOnlyFound = true;
                    continue;
                }
                else if(hasBindingFlags && !instanceFound && (parameter == "BindingFlags.Instance" || parameter == "System.Reflection.BindingFlags.Instance"))
                {
                    instanceFound = true;
                    continue;
                }
                else if(hasBindingFlags && !staticFound && (parameter == "BindingFlags.Static" || parameter == "System.Reflection.BindingFlags.Static"))
                {
                    staticFound = true;
                    continue;
                }
                else if(!publicFound && (parameter == "BindingFlags.Public" || parameter == "System.Reflection.BindingFlags.Public"))
                {
                    publicFound = true;
                    continue;
                }
                else if(!nonPublicFound && (parameter == "BindingFlags.NonPublic" || parameter == "System.Reflection.BindingFlags.NonPublic"))
                {
                    nonPublicFound = true;
                    continue;
                }
                else
                    return;
            }
            // With hasBindingFlags, all five flags (DeclaredOnly, Public, NonPublic, Instance,
            // Static) must be present. Without it, only Public and NonPublic are allowed, and both
            // are needed. For example, ".getFields(<all five flags>)" becomes
            // ".getDeclaredFields()".
            if(hasBindingFlags)
            {
                if(declaredOnlyFound && publicFound && nonPublicFound && instanceFound && staticFound)
                    Utilities.ReplaceRange(ref convertedLine, memberNameStart + 1, pEnd - memberNameStart, inheritanceIndependentMethodName + "()");
            }
            else if(publicFound && nonPublicFound)
                Utilities.ReplaceRange(ref convertedLine, memberNameStart + 1, pEnd - memberNameStart, inheritanceIndependentMethodName + "()");
        }
    }


    /// <summary>
    /// Maps Type reflection members to java.lang.Class methods through a chain of renames that
    /// stops at the first match. The plural lookups are then checked for BindingFlags arguments
    /// that can be dropped.
    /// </summary>
    internal static void ConvertReflectionInformationMethodNames(ref string convertedLine, int memberNameStart)
    {
        if(MethodConversion.ConvertMethodName(ref convertedLine, memberNameStart, "GetField(", "getField("))
            return;
        else if(MethodConversion.ConvertMethodName(ref convertedLine, memberNameStart, "GetFields(", "getFields("))
        {
            ConvertGetArrayOfMemberInfoMethodName(ref convertedLine, memberNameStart, "getFields", "getDeclaredFields", true);
            return;
        }
        else if(MethodConversion.ConvertMethodName(ref convertedLine, memberNameStart, "GetMethod(", "getMethod("))
            return;
        else if(MethodConversion.ConvertMethodName(ref convertedLine, memberNameStart, "GetMethods(", "getMethods("))
        {
            ConvertGetArrayOfMemberInfoMethodName(ref convertedLine, memberNameStart, "getMethods", "getDeclaredMethods", true);
            return;
        }
        else if(MethodConversion.ConvertMethodName(ref convertedLine, memberNameStart, "GetConstructor(", "getConstructor("))
            return;
        else if(MethodConversion.ConvertMethodName(ref convertedLine, memberNameStart, "GetConstructors(", "getConstructors("))
        {
            ConvertGetArrayOfMemberInfoMethodName(ref convertedLine, memberNameStart, "getConstructors", "getDeclaredConstructors", true);
            return;
        }
        else if(MethodConversion.ConvertMethodName(ref convertedLine, memberNameStart, "Name", "getSimpleName()"))
            return;
        else if(MethodConversion.ConvertMethodName(ref convertedLine, memberNameStart, "BaseType", "getSuperclass()"))
            return;
        else if(MethodConversion.ConvertMethodName(ref convertedLine, memberNameStart, "DeclaringType", "getDeclaringClass()"))
            return;
        else if(MethodConversion.ConvertMethodName(ref convertedLine, memberNameStart, "GetElementType()", "getComponentType()"))
            return;
        else if(MethodConversion.ConvertMethodName(ref convertedLine, memberNameStart, "GetNestedTypes(", "getClasses("))
        {
            // GetNestedTypes passes false, so only the Public and NonPublic flags are accepted for
            // it.
            ConvertGetArrayOfMemberInfoMethodName(ref convertedLine, memberNameStart, "getClasses", "getDeclaredClasses", false);
            return;
        }
        else if(MethodConversion.ConvertMethodName(ref convertedLine, memberNameStart, "GetInterfaces()", "getInterfaces()"))
            return;
        else if(MethodConversion.ConvertMethodName(ref convertedLine, memberNameStart, "IsArray", "isArray()"))
            return;
        else if(MethodConversion.ConvertMethodName(ref convertedLine, memberNameStart, "IsAssignableFrom(", "isAssignableFrom("))
            return;
        else if(MethodConversion.ConvertMethodName(ref convertedLine, memberNameStart, "IsEnum", "isEnum()"))
            return;
        else if(MethodConversion.ConvertMethodName(ref convertedLine, memberNameStart, "IsInstanceOfType(", "isInstance("))
            return;
        else if(MethodConversion.ConvertMethodName(ref convertedLine, memberNameStart, "IsInterface", "isInterface()"))
            return;
        else
            MethodConversion.ConvertMethodName(ref convertedLine, memberNameStart, "IsPrimitive", "isPrimitive()");
    }

    /// <summary>
    /// Walks backward from end over letters, digits, '_', '.' and '@' and returns that run. For
    /// example, in "x = T.Floor(d)" with end at the '(', it returns "T.Floor". The result is empty
    /// when the character before end is none of these.
    /// </summary>
    private static string GetTermBefore(string line, int end)
    {
        int start = end;
        while(start > 0 && (char.IsLetterOrDigit(line[start - 1]) || line[start - 1] == '_' || line[start - 1] == '.' || line[start - 1] == '@'))
            start--;
        return line.Substring(start, end - start);
    }
}
