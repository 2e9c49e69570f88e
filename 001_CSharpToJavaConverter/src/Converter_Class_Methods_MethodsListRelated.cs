/*
 * Rewrites one C# member access that follows a variable into Java text, editing the shared string
 * code in place. Convert_QuestionOrColon handles nullable-value members (HasValue, Value,
 * GetValueOrDefault), and ConvertListDotMethodsOrDotProperties handles List members. Both work
 * from two positions: prevCharPos, where var starts, and indexForEach, just after var, where the
 * member access starts. A replacement starting at prevCharPos swallows var and rebuilds the whole
 * expression, while one starting at indexForEach keeps var in place. Where the rewritten text
 * moves var, the ref positions are reset so the caller can keep scanning, and JavaTargetOptions
 * flags choose which Java form is produced.
 */
using System;
using System.Collections.Generic;

internal static partial class Converter_Class_Methods_MethodsListRelated
{
    /// <summary>
    /// Handles a member access on a nullable-value variable. When
    /// CorrectlyConvertSignificantOptionalOrBooleanOperations is set, members map to Optional-style
    /// calls (isPresent, get, orElse); otherwise they become null checks, direct reads or getValue
    /// calls. HasValue always returns once rewritten. A Value access that finds nothing to convert
    /// falls through to the generic nullable conversions at the end.
    /// </summary>
    internal static void Convert_QuestionOrColon(ref string code, string var, string listTypeParameterString, bool collectionTypeArgumentOmitted, bool canBeNull, string elementTypeArgument, string defaultValueJavaElementType, ref int prevCharPos, ref int indexForEach)
    {
        // With no element type argument and a value that cannot be null, a statement semicolon is
        // inserted before any member is examined, and the result replaces code.
        if (collectionTypeArgumentOmitted && !canBeNull)
            code = CSharpToJavaConverter.InsertStatementSemicolon(code, prevCharPos, indexForEach);

        // The length guard keeps Substring from being asked to start beyond the end of code.
        if (indexForEach < code.Length && Common.StartsWith(code.Substring(indexForEach), ".HasValue"))
        {
            // Removes a redundant " == true" after .HasValue, so the replacements below see only
            // the bare .HasValue and write one test.
            StringHelper.ReplaceText(ref code, ".HasValue == true", ".HasValue", true, false, true);
            if (JavaTargetOptions.CorrectlyConvertSignificantOptionalOrBooleanOperations)
                StringHelper.ReplaceSection(ref code, indexForEach, ".HasValue".Length, ".isPresent()");
            else if (prevCharPos > 0 && StringHelper.CharAt(code, prevCharPos - 1) == '!')
            {
                // Negated form: for "!x.HasValue" with prevCharPos 1 and indexForEach 2, the '!'
                // is found at 0 and length is (2 + 9 - 1) - 0 + 1 = 11, the whole expression,
                // which becomes "x == null".
                var notSymbolIndex = code.LastIndexOf('!', prevCharPos);
                var length = (indexForEach + ".HasValue".Length - 1) - notSymbolIndex + 1;
                StringHelper.ReplaceSection(ref code, notSymbolIndex, length, var + " == null");
                // The replacement now starts where the '!' was, so both positions are moved back
                // to bracket var again.
                prevCharPos = notSymbolIndex;
                indexForEach = prevCharPos + var.Length;
            }
            else
                StringHelper.ReplaceSection(ref code, indexForEach, ".HasValue".Length, " != null");
            // Nothing else in this method applies to a HasValue access once it has been rewritten.
            return;
        }

        if (indexForEach < code.Length && Common.StartsWith(code.Substring(indexForEach), ".Value"))
        {
            if (JavaTargetOptions.CorrectlyConvertSignificantOptionalOrBooleanOperations)
            {
                // Returns only if the rename happened; otherwise control falls through to the
                // checks below.
                if (MethodsAndPropertiesLibraryRelated.ConvertMethodNameInvocationIfItExists(ref code, indexForEach, "Value", "get()"))
                    return;
            }
            else
            {
                if (collectionTypeArgumentOmitted)
                {
                    // The returned name is empty when the element type has no mapping, in which
                    // case .Value is left as it is.
                    var javaCompareToMethodName = VariableHelperRelated.GetOptionalJavaCompareToMethodName(elementTypeArgument);
                    if (javaCompareToMethodName.Length > 0)
                    {
                        // With a mapped name m, "x.Value.CompareTo(y)" becomes
                        // "x.m().compareTo(y)", keeping the original argument list, and a bare
                        // "x.Value" becomes "x.m()".
                        if (Common.StartsWith(code.Substring(indexForEach), ".Value.CompareTo("))
                            StringHelper.ReplaceSection(ref code, indexForEach, ".Value.CompareTo".Length, "." + javaCompareToMethodName + "().compareTo");
                        else
                            StringHelper.ReplaceSection(ref code, indexForEach, ".Value".Length, "." + javaCompareToMethodName + "()");
                    }
                    // Returns even when no name was found, so a variable without a type argument
                    // never reaches the getValue rename or the generic conversions.
                    return;
                }

                if (canBeNull)
                {
                    // A nullable variable is used directly, so "x.Value" simply becomes "x".
                    code = code.Remove(indexForEach, ".Value".Length);
                    return;
                }

                // Returns only when the rename to getValue() happened.
                if (MethodsAndPropertiesLibraryRelated.ConvertMethodNameInvocationIfItExists(ref code, indexForEach, "Value", "getValue()"))
                    return;
            }
        }

        // Only this branch excludes the generic conversions in the else-if chain below.
        if (indexForEach < code.Length && Common.StartsWith(code.Substring(indexForEach), ".GetValueOrDefault("))
        {
            if (JavaTargetOptions.CorrectlyConvertSignificantOptionalOrBooleanOperations)
            {
                // The no-argument form is tried first so it receives the element type's default
                // value, for example "x.GetValueOrDefault()" becomes "x.orElse(D)". The second
                // call renames only the name and keeps a given argument. Both results are ignored.
                if (MethodsAndPropertiesLibraryRelated.ConvertMethodNameInvocationIfItExists(ref code, indexForEach, "GetValueOrDefault()", "orElse(" + defaultValueJavaElementType + ")")) { }
                else if (MethodsAndPropertiesLibraryRelated.ConvertMethodNameInvocationIfItExists(ref code, indexForEach, "GetValueOrDefault", "orElse")) { }
            }
            else
            {
                var javaCompareToMethodName = VariableHelperRelated.GetOptionalJavaCompareToMethodName(elementTypeArgument);
                if (javaCompareToMethodName.Length > 0)
                {
                    // If the round bracket after the name has no match, the text is left
                    // untouched.
                    var openParenIndex = code.IndexOf('(', indexForEach);
                    var closingParenIndex = BracketSkipperRelated.FindMatchingBracket(code, openParenIndex, BracketType.Round);
                    if (closingParenIndex == -1)
                        return;

                    var argList = BracketSkipperRelated.GetBracketContents(code, openParenIndex, closingParenIndex).Trim();
                    // For "x.GetValueOrDefault()" with prevCharPos at x, the span from x through
                    // ')' becomes "(x == null ? D : x.m())", where D is
                    // defaultValueJavaElementType and m the compare-to name.
                    if (argList.Length == 0)
                        StringHelper.ReplaceSection(ref code, prevCharPos, 1 + closingParenIndex - prevCharPos, "(" + var + " == null ? " + defaultValueJavaElementType + " : " + var + "." + javaCompareToMethodName + "())");
                    else
                    {
                        // Exactly one argument is used as the fallback value in place of D. Two or
                        // more arguments leave the call unchanged.
                        if (StringHelper.GetArguments(argList, ',').Length == 1)
                            StringHelper.ReplaceSection(ref code, prevCharPos, 1 + closingParenIndex - prevCharPos, "(" + var + " == null ? " + argList + " : " + var + "." + javaCompareToMethodName + "())");
                    }
                }
            }
        }
        else if (!canBeNull && VariableHelperRelated.ConvertNullableInvocation(ref code, var, DataType.None, true, ref prevCharPos, ref indexForEach)) { }
        else if (!collectionTypeArgumentOmitted && !canBeNull)
            VariableHelperRelated.ConvertNullableMember(ref code, var, DataType.None, prevCharPos, indexForEach);
    }

    /// <summary>
    /// Rewrites one List member access that follows var. Checks run in a fixed order and most
    /// return after the first match. Removing ToList, and the AddRange, InsertRange, Reverse and
    /// Sort rewrites, can fall through to the later checks, which then see the already rewritten
    /// text.
    /// </summary>
    internal static void ConvertListDotMethodsOrDotProperties(ref string code, string var, string listTypeParameterString, ref int prevCharPos, ref int indexForEach)
    {
        // Strips ".ToList()" and keeps going, so "x.ToList().ForEach(" is handled as "x.ForEach("
        // and becomes "x.forEach(".
        if (indexForEach < code.Length && Common.StartsWith(code.Substring(indexForEach), ".ToList()"))
            code = code.Remove(indexForEach, ".ToList()".Length);

        if (MethodsAndPropertiesLibraryRelated.ConvertMethodNameInvocationIfItExists(ref code, indexForEach, "ForEach(", "forEach("))
            return;
        // The trailing 1 is passed through to the library call. A converted SequenceEqual also
        // records the ListEqualsNotIdenticalToSequenceEqual project notification.
        if (MethodsAndPropertiesLibraryRelated.ConvertMethodNameInvocation(ref code, indexForEach, "SequenceEqual", "equals", 1))
        {
            ConvertingProjectNotificationsHandler.AddConvertingProjectNotification(SpecialNotice.ListEqualsNotIdenticalToSequenceEqual);
            return;
        }
        // LINQ-style members are delegated, with the positions passed by ref so that method can
        // move them.
        if (ConvertListLinqMethods(ref code, var, listTypeParameterString, ref prevCharPos, ref indexForEach))
            return;
        if (MethodsAndPropertiesLibraryRelated.ConvertMethodNameInvocationIfItExists(ref code, indexForEach, "TrimExcess()", "trimToSize()"))
            return;
        // indexForEach + 1 skips the dot so the helpers see the property name itself. Only a usage
        // that IsPropertyUsage recognises becomes an ensureCapacity call; the method returns
        // either way, so other Capacity text is left as it is.
        if (indexForEach < code.Length && Common.StartsWith(code.Substring(indexForEach), ".Capacity"))
        {
            if (MethodsAndPropertiesLibraryRelated.IsPropertyUsage(code, "Capacity", indexForEach + 1, out var operatorText, out var valueText))
                MethodsAndPropertiesLibraryRelated.ConvertPropertyToMethod(ref code, "Capacity", indexForEach + 1, valueText, operatorText, "ensureCapacity");
            return;
        }
        if (MethodsAndPropertiesLibraryRelated.ConvertMethodNameInvocationIfItExists(ref code, indexForEach, "getItem(", "get("))
            return;
        if (MethodsAndPropertiesLibraryRelated.ConvertMethodNameInvocationIfItExists(ref code, indexForEach, "setItem(", "set("))
            return;

        // AddRange is rewritten only when the bracket matches and there is exactly one argument.
        if (indexForEach < code.Length && Common.StartsWith(code.Substring(indexForEach), ".AddRange("))
        {
            var openParenIndex = code.IndexOf('(', indexForEach);
            var closingParenIndex = BracketSkipperRelated.FindMatchingBracket(code, openParenIndex, BracketType.Round);
            if (closingParenIndex > -1)
            {
                var argList = BracketSkipperRelated.GetBracketContents(code, openParenIndex, closingParenIndex).Trim();
                if (StringHelper.GetArguments(argList, ',').Length == 1)
                {
                    // When the argument ends in a method call, the expression before that call
                    // decides the output. Otherwise only the name is changed: ".AddRange(a)"
                    // becomes ".addAll(a)".
                    if (CSharpToJavaConverter.splitOnLastMethodCall(argList, true, out var exprPreDot, out _, out var methodName, false) && methodName.Length > 0)
                    {
                        if (CSharpToJavaConverter.isPrimitiveArray(exprPreDot))
                        {
                            var exprPreDotJavaEquivalent = VariableHelperRelated.GetPrimitiveArrayInvocationJavaEquivalent(exprPreDot, out var classType);
                            if (classType != HelperClassType.None)
                            {
                                // The whole "x.AddRange(...)" is replaced by a static helper call
                                // that takes the argument and then x, so var no longer starts at
                                // prevCharPos.
                                StringHelper.ReplaceSection(ref code, prevCharPos, 1 + closingParenIndex - prevCharPos,
                                    exprPreDotJavaEquivalent + "." + JavaTargetHelperClasses.AddPrimitiveArrayToListMethodName + "(" + argList + ", " + var + ")");

                                SpecialCaseHelperClassUsageFinder.AddHelperClass(classType);
                                // Both positions are recomputed from the rewritten text so they
                                // bracket var again before returning.
                                prevCharPos = Common.skipWhiteSpaceAndMatchingLogicalBracketsForward(code, var, prevCharPos);
                                indexForEach = prevCharPos + var.Length;
                                return;
                            }
                        }
                        else
                        {
                            // A non-primitive source keeps x and becomes
                            // ".addAll(java.util.Arrays.asList(arg))".
                            StringHelper.ReplaceSection(ref code, indexForEach, 1 + closingParenIndex - indexForEach,
                                ".addAll(java.util.Arrays.asList(" + argList + "))");
                        }
                    }
                    else
                        StringHelper.ReplaceSection(ref code, indexForEach, ".AddRange".Length, ".addAll");
                }
            }
        }

        // Same scheme as AddRange, but it needs exactly two arguments, the insertion index and the
        // collection. The index is passed first to the helper or to addAll.
        if (indexForEach < code.Length && Common.StartsWith(code.Substring(indexForEach), ".InsertRange("))
        {
            var openParenIndex = code.IndexOf('(', indexForEach);
            var closingParenIndex = BracketSkipperRelated.FindMatchingBracket(code, openParenIndex, BracketType.Round);
            if (closingParenIndex > -1)
            {
                var argList = BracketSkipperRelated.GetBracketContents(code, openParenIndex, closingParenIndex).Trim();
                var args = StringHelper.GetArguments(argList, ',');
                if (args.Length == 2)
                {
                    var index = args[0].Trim();
                    var collection = args[1].Trim();
                    if (CSharpToJavaConverter.splitOnLastMethodCall(collection, true, out var exprPreDot, out _, out var methodName, false) && methodName.Length > 0)
                    {
                        if (CSharpToJavaConverter.isPrimitiveArray(exprPreDot))
                        {
                            var exprPreDotJavaEquivalent = VariableHelperRelated.GetPrimitiveArrayInvocationJavaEquivalent(exprPreDot, out var classType);
                            if (classType != HelperClassType.None)
                            {
                                // For example, "x.InsertRange(i, a.M())" becomes the helper call
                                // with arguments (i, a.M(), x).
                                StringHelper.ReplaceSection(ref code, prevCharPos, 1 + closingParenIndex - prevCharPos,
                                    exprPreDotJavaEquivalent + "." + JavaTargetHelperClasses.AddPrimitiveArrayToListMethodName + "(" + index + ", " + collection + ", " + var + ")");

                                SpecialCaseHelperClassUsageFinder.AddHelperClass(classType);
                                // Positions are recomputed because var now sits inside the helper
                                // call's argument list.
                                prevCharPos = Common.skipWhiteSpaceAndMatchingLogicalBracketsForward(code, var, prevCharPos);
                                indexForEach = prevCharPos + var.Length;
                                return;
                            }
                        }
                        else
                        {
                            StringHelper.ReplaceSection(ref code, indexForEach, 1 + closingParenIndex - indexForEach,
                                ".addAll(" + index + ", java.util.Arrays.asList(" + collection + "))");
                        }
                    }
                    else
                        StringHelper.ReplaceSection(ref code, indexForEach, ".InsertRange".Length, ".addAll");
                }
            }
        }

        // The prefix check guarantees that the first ')' after indexForEach closes "Reverse()".
        // "x.Reverse()" becomes "java.util.Collections.reverse(x)".
        if (indexForEach < code.Length && Common.StartsWith(code.Substring(indexForEach), ".Reverse()"))
        {
            var closeParenIndex = code.IndexOf(')', indexForEach);
            StringHelper.ReplaceSection(ref code, prevCharPos, 1 + closeParenIndex - prevCharPos,
                "java.util.Collections.reverse(" + var + ")");
        }

        if (indexForEach < code.Length && Common.StartsWith(code.Substring(indexForEach), ".Sort("))
        {
            var openParenIndex = code.IndexOf('(', indexForEach);
            var closingParenIndex = BracketSkipperRelated.FindMatchingBracket(code, openParenIndex, BracketType.Round);
            if (closingParenIndex > -1)
            {
                // Only the text through '(' is replaced, so the original arguments and ')' stay.
                // "x.Sort(c)" becomes "java.util.Collections.sort(x, c)" and "x.Sort()" becomes
                // "java.util.Collections.sort(x)".
                var replacement = "java.util.Collections.sort(" + var;
                var argList = BracketSkipperRelated.GetBracketContents(code, openParenIndex, closingParenIndex).Trim();
                if (argList.Length > 0)
                    replacement += ", ";

                StringHelper.ReplaceSection(ref code, prevCharPos, 1 + openParenIndex - prevCharPos, replacement);
            }
        }

        // Plain renames with unchanged arguments; each returns once its name matched.
        if (MethodsAndPropertiesLibraryRelated.ConvertMethodNameInvocationIfItExists(ref code, indexForEach, "RemoveAt", "remove"))
            return;
        if (MethodsAndPropertiesLibraryRelated.ConvertMethodNameInvocationIfItExists(ref code, indexForEach, "Insert", "add"))
            return;
        if (MethodsAndPropertiesLibraryRelated.ConvertMethodNameInvocationIfItExists(ref code, indexForEach, "IndexOf", "indexOf"))
            return;
        if (MethodsAndPropertiesLibraryRelated.ConvertMethodNameInvocationIfItExists(ref code, indexForEach, "LastIndexOf", "lastIndexOf"))
            return;
        // "x.First()" becomes "x.get(0)".
        if (MethodsAndPropertiesLibraryRelated.ConvertMethodNameInvocationIfItExists(ref code, indexForEach, "First()", "get(0)"))
            return;
        // "x.Last()" becomes "x.get(x.size() - 1)", repeating var to compute the last index.
        if (MethodsAndPropertiesLibraryRelated.ConvertMethodNameInvocationIfItExists(ref code, indexForEach, "Last()", "get(" + var + ".size() - 1)"))
            return;

        // C# passes (index, count) but the output passes (from, to), so the second argument
        // becomes index + count.
        if (indexForEach < code.Length && Common.StartsWith(code.Substring(indexForEach), ".RemoveRange("))
        {
            var openParenIndex = code.IndexOf('(', indexForEach);
            var argList = BracketSkipperRelated.GetBracketContents(code, openParenIndex, BracketType.Round).Trim();
            if (argList.Length > 0)
            {
                var args = StringHelper.GetArguments(argList, ',');
                if (args.Length == 2)
                {
                    var p0 = args[0].Trim();
                    var p1 = args[1].Trim();
                    string newParam1;
                    // When both arguments are classified as Int, their values are added into one
                    // number: RemoveRange(2, 3) gives removeRange(2, 5).
                    if (Converter_Expression_ArithmeticExpressions.isIntegerType(p0, out var expr0Type) && expr0Type == DataType.Int
                        && Converter_Expression_ArithmeticExpressions.isIntegerType(p1, out var expr1Type) && expr1Type == DataType.Int)
                    {
                        var value1 = Converter_Expression_ArithmeticExpressions.GetIntegerLiteralValue(p1);
                        var value0 = Converter_Expression_ArithmeticExpressions.GetIntegerLiteralValue(p0);
                        var sum = value1 + value0;
                        newParam1 = sum.ToString();
                    }
                    else
                        newParam1 = p1 + " + " + p0;

                    string newDim = p0 + ", " + newParam1;
                    var closingParenIndex = BracketSkipperRelated.FindMatchingBracket(code, openParenIndex, BracketType.Round);
                    // The argument list lies after the name, so replacing it first leaves
                    // indexForEach valid for the rename that follows.
                    StringHelper.ReplaceSection(ref code, openParenIndex + 1, closingParenIndex - openParenIndex - 1, newDim);

                    StringHelper.ReplaceSection(ref code, indexForEach, ".RemoveRange".Length, ".removeRange");
                }
            }
            // Returns even when the argument count is not two, leaving such calls unchanged.
            return;
        }

        // These members become calls on the package-qualified list helper class, and only when
        // ConvertListMethodsUsingHelperClass is set. Each prefix includes '(', so ".Find(" cannot
        // match ".FindAll(" or ".FindLast(", and ".FindLast(" cannot match ".FindLastIndex(".
        if (indexForEach < code.Length && JavaTargetOptions.ConvertListMethodsUsingHelperClass)
        {
            if (Common.StartsWith(code.Substring(indexForEach), ".Exists("))
            {
                var openParenIndex = code.IndexOf('(', indexForEach);
                var argList = BracketSkipperRelated.GetBracketContents(code, openParenIndex, BracketType.Round).Trim();
                if (argList.Length > 0 && StringHelper.GetArguments(argList, ',').Length == 1)
                {
                    var closingParenIndex = BracketSkipperRelated.FindMatchingBracket(code, openParenIndex, BracketType.Round);
                    // The span from var through ')' is replaced: "x.Exists(p)" becomes
                    // "<helper>.exists(x, p)". The helper class is then registered so it is
                    // emitted with the output.
                    StringHelper.ReplaceSection(ref code, prevCharPos, 1 + closingParenIndex - prevCharPos,
                        JavaTargetHelperClasses.ListHelperClassNamePackageQualified + ".exists(" + var + ", " + argList + ")");
                    SpecialCaseHelperClassUsageFinder.AddHelperClass(HelperClassType.ListHelper);
                }
            }
            else if (Common.StartsWith(code.Substring(indexForEach), ".Find("))
            {
                var openParenIndex = code.IndexOf('(', indexForEach);
                var argList = BracketSkipperRelated.GetBracketContents(code, openParenIndex, BracketType.Round).Trim();
                if (argList.Length > 0 && StringHelper.GetArguments(argList, ',').Length == 1)
                {
                    var closingParenIndex = BracketSkipperRelated.FindMatchingBracket(code, openParenIndex, BracketType.Round);
                    // Same pattern as Exists, for a single predicate argument.
                    StringHelper.ReplaceSection(ref code, prevCharPos, 1 + closingParenIndex - prevCharPos,
                        JavaTargetHelperClasses.ListHelperClassNamePackageQualified + ".find(" + var + ", " + argList + ")");
                    SpecialCaseHelperClassUsageFinder.AddHelperClass(HelperClassType.ListHelper);
                }
            }
            else if (Common.StartsWith(code.Substring(indexForEach), ".FindAll("))
            {
                var openParenIndex = code.IndexOf('(', indexForEach);
                var argList = BracketSkipperRelated.GetBracketContents(code, openParenIndex, BracketType.Round).Trim();
                if (argList.Length > 0 && StringHelper.GetArguments(argList, ',').Length == 1)
                {
                    var closingParenIndex = BracketSkipperRelated.FindMatchingBracket(code, openParenIndex, BracketType.Round);
                    // Same pattern as Exists, for a single predicate argument.
                    StringHelper.ReplaceSection(ref code, prevCharPos, 1 + closingParenIndex - prevCharPos,
                        JavaTargetHelperClasses.ListHelperClassNamePackageQualified + ".findAll(" + var + ", " + argList + ")");
                    SpecialCaseHelperClassUsageFinder.AddHelperClass(HelperClassType.ListHelper);
                }
            }
            else if (Common.StartsWith(code.Substring(indexForEach), ".FindIndex("))
            {
                var openParenIndex = code.IndexOf('(', indexForEach);
                var argList = BracketSkipperRelated.GetBracketContents(code, openParenIndex, BracketType.Round).Trim();
                if (argList.Length > 0)
                {
                    var args = StringHelper.GetArguments(argList, ',');
                    // One to three arguments are allowed and passed through unchanged after var.
                    if (args.Length == 1 || args.Length == 2 || args.Length == 3)
                    {
                        var closingParenIndex = BracketSkipperRelated.FindMatchingBracket(code, openParenIndex, BracketType.Round);
                        StringHelper.ReplaceSection(ref code, prevCharPos, 1 + closingParenIndex - prevCharPos,
                            JavaTargetHelperClasses.ListHelperClassNamePackageQualified + ".findIndex(" + var + ", " + argList + ")");

                        SpecialCaseHelperClassUsageFinder.AddHelperClass(HelperClassType.ListHelper);
                    }
                }
            }
            else if (Common.StartsWith(code.Substring(indexForEach), ".FindLast("))
            {
                var openParenIndex = code.IndexOf('(', indexForEach);
                var argList = BracketSkipperRelated.GetBracketContents(code, openParenIndex, BracketType.Round).Trim();
                if (argList.Length > 0 && StringHelper.GetArguments(argList, ',').Length == 1)
                {
                    var closingParenIndex = BracketSkipperRelated.FindMatchingBracket(code, openParenIndex, BracketType.Round);
                    StringHelper.ReplaceSection(ref code, prevCharPos, 1 + closingParenIndex - prevCharPos,
                        JavaTargetHelperClasses.ListHelperClassNamePackageQualified + ".findLast(" + var + ", " + argList + ")");

                    SpecialCaseHelperClassUsageFinder.AddHelperClass(HelperClassType.ListHelper);
                }
            }
            else if (Common.StartsWith(code.Substring(indexForEach), ".FindLastIndex("))
            {
                var openParenIndex = code.IndexOf('(', indexForEach);
                var argList = BracketSkipperRelated.GetBracketContents(code, openParenIndex, BracketType.Round).Trim();
                if (argList.Length > 0)
                {
                    var args = StringHelper.GetArguments(argList, ',');
                    // One to three arguments are allowed and passed through unchanged after var.
                    if (args.Length == 1 || args.Length == 2 || args.Length == 3)
                    {
                        var closingParenIndex = BracketSkipperRelated.FindMatchingBracket(code, openParenIndex, BracketType.Round);
                        StringHelper.ReplaceSection(ref code, prevCharPos, 1 + closingParenIndex - prevCharPos,
                            JavaTargetHelperClasses.ListHelperClassNamePackageQualified + ".findLastIndex(" + var + ", " + argList + ")");

                        SpecialCaseHelperClassUsageFinder.AddHelperClass(HelperClassType.ListHelper);
                    }
                    // Returns whenever the argument list is non-empty, whether or not it was
                    // converted.
                    return;
                }
            }
            else if (Common.StartsWith(code.Substring(indexForEach), ".RemoveAll("))
            {
                var openParenIndex = code.IndexOf('(', indexForEach);
                var argList = BracketSkipperRelated.GetBracketContents(code, openParenIndex, BracketType.Round).Trim();
                if (argList.Length > 0 && StringHelper.GetArguments(argList, ',').Length == 1)
                {
                    var closingParenIndex = BracketSkipperRelated.FindMatchingBracket(code, openParenIndex, BracketType.Round);
                    // Single-argument RemoveAll becomes a helper call with var as the first
                    // argument.
                    StringHelper.ReplaceSection(ref code, prevCharPos, 1 + closingParenIndex - prevCharPos,
                        JavaTargetHelperClasses.ListHelperClassNamePackageQualified + ".removeAll(" + var + ", " + argList + ")");

                    SpecialCaseHelperClassUsageFinder.AddHelperClass(HelperClassType.ListHelper);
                }
            }
            else if (Common.StartsWith(code.Substring(indexForEach), ".TrueForAll("))
            {
                var openParenIndex = code.IndexOf('(', indexForEach);
                var argList = BracketSkipperRelated.GetBracketContents(code, openParenIndex, BracketType.Round).Trim();
                if (argList.Length > 0 && StringHelper.GetArguments(argList, ',').Length == 1)
                {
                    var closingParenIndex = BracketSkipperRelated.FindMatchingBracket(code, openParenIndex, BracketType.Round);
                    // Single-argument TrueForAll becomes a helper call with var as the first
                    // argument.
                    StringHelper.ReplaceSection(ref code, prevCharPos, 1 + closingParenIndex - prevCharPos,
                        JavaTargetHelperClasses.ListHelperClassNamePackageQualified + ".trueForAll(" + var + ", " + argList + ")");

                    SpecialCaseHelperClassUsageFinder.AddHelperClass(HelperClassType.ListHelper);
                }
            }
        }
    }
}
