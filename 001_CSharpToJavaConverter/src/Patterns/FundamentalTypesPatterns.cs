/*
 * Rewrites C# source text in place into Java forms for two constructs: collection constructions
 * that have an initializer list or a single instantiating argument, and parenthesized casts to
 * fundamental types followed by member access. Both methods take the code by ref, scan it with an
 * index that moves one past each match, and rely on grouping helpers to find matching brackets and
 * their contents. An unmatched bracket makes a method return at once, so edits made before it stay
 * in the text.
 */
using System;
using System.Collections.Generic;

namespace Patterns
{
    internal static partial class FundamentalTypesPatterns
    {
        /// <summary>
        /// Loops over the type-name list and finds each "new Type" occurrence. List types become
        /// java.util.Arrays.asList wrappers and map types become java.util.Map.ofEntries calls.
        /// Each insert or removal shifts later positions, so indices are adjusted or searched again
        /// after the edits that move them.
        /// </summary>
        internal static void ConvertCollectionInitializers(ref string code)
        {
            foreach (string type in Copyright_LorriVik_m0)
            {
                string pattern = "new " + type;

                int start = -1;
                // Searching from start + 1 moves past the current match even when nothing was
                // rewritten, so the loop cannot stall on one occurrence.
                while ((start = StringExtensions.IndexOfInCode(code, pattern, start + 1, false, true, false)) > -1)
                {
                    int statementStart;
                    String generic;
                    // A '<' right after the type name means generic arguments. For "new
                    // java.util.List<string>{...}" the generic text is "string", and the statement
                    // continues after the matching '>'.
                    if (StringExtensions.CharAt(code, start + pattern.Length) == '<')
                    {
                        int indexOfTypeStart = code.IndexOf('<', start);
                        int indexOfTypeEnd = Grouping.FindClosingAngleBracket(code, indexOfTypeStart);
                        // This return ends the whole conversion, including the type names not yet
                        // processed.
                        if (indexOfTypeEnd == -1)
                            return;
                        statementStart = indexOfTypeEnd + 1;
                        generic = Grouping.GetGroupContents(code, indexOfTypeStart, indexOfTypeEnd).Trim();
                    }
                    else
                    {
                        statementStart = start + pattern.Length;
                        generic = "";
                    }

                    if (StringExtensions.CharAt(code, statementStart) == '{')
                    {
                        // Adding "()" gives an initializer without an argument list the same shape
                        // as one with arguments, so the next block handles both.
                        code = code.Insert(statementStart, "()");
                    }

                    //By not using "else if," the following is performed on the "(" that gets inserted above.
                    if (StringExtensions.CharAt(code, statementStart) == '(')
                    {
                        int start2 = code.IndexOf('(', statementStart);
                        int end2 = Grouping.FindClosingBracket(code, start2, GroupingType.Round);
                        if (end2 == -1)
                            return;

                        //Check for a single constructor argument that is itself an instantiation:
                        string intBrackets = Grouping.GetGroupContents(code, start2, end2).Trim();
                        if (TextMatching.StartsWithText(intBrackets, "new "))
                        {
                            // The argument is wrapped only when it is the sole argument outside
                            // nested groupings. Otherwise the text is left as it is.
                            if (StringExtensions.SplitOutsideGroupings(intBrackets, ',').Length == 1)
                            {
                                // The ')' is inserted at the later position first, so start2 is
                                // still valid for the asList insert after it. Together they turn
                                // "(new X())" into "(java.util.Arrays.asList(new X()))".
                                code = code.Insert(end2, ")"); //Add closing parenthesis after the argument

                                int quantifierExpressionStart = TextMatching.IndexOfText(code, "new ", start2);
                                string quantifierExpression = ArrayPatterns.GetQuantifierExpression(code.Substring(quantifierExpressionStart + "new ".Length));
                                // The type after "new" in the argument is replaced only when it is
                                // convertible and the mapping returns a non-empty Java name.
                                if (TypeChecks.IsConvertibleExpression(quantifierExpression))
                                {
                                    string replacement = TypeMapping.GetJavaType(quantifierExpression);
                                    if (replacement.Length > 0)
                                    {
                                        int index = TextMatching.IndexOfText(code, quantifierExpression, quantifierExpressionStart);
                                        StringExtensions.ReplaceRange(ref code, index, quantifierExpression.Length, replacement);
                                    }
                                }

                                code = code.Insert(start2 + 1, "java.util.Arrays.asList("); //Wrap the argument in a list
                            }
                        }
                        else
                        {
                            //Check for an initializer list:
                            bool isBoolean = (StringExtensions.CharAt(code, end2 + 1) == '{');
                            // Being true here means a '{' follows the argument list directly,
                            // which marks an initializer list.
                            if (isBoolean)
                            {
                                //Remove constructor arguments, if they exist:
                                if (intBrackets.Length > 0)
                                {
                                    // After the contents are removed, start2 + 1 is the ')'
                                    // itself, so end2 is set to that position.
                                    code = code.Remove(start2 + 1, end2 - start2 - 1);
                                    end2 = start2 + 1;
                                }

                                int start3 = code.IndexOf('{', end2);
                                int end3 = Grouping.FindClosingBracket(code, start3, GroupingType.Curly);
                                if (end3 == -1)
                                    return;

                                switch (type)
                                {
                                    case "java.util.ArrayList":
                                    case "java.util.List":
                                    case "java.util.Collection":
                                    {
                                        if (generic.Length > 0)
                                            CollectionConversion.ConvertNestedCollectionsAndMaps(ref code, generic, GenericType.ListType, start3, ref end3);

                                        // The steps run in a set order. For "( ){1, 2}" the steps
                                        // give "( ){1, 2}))", then "( {1, 2}))", then
                                        // "(java.util.Arrays.asList( {1, 2}))". The braces are
                                        // then found again because they have moved, and they are
                                        // removed together with the space before them, giving
                                        // "(java.util.Arrays.asList(1, 2))".
                                        code = code.Insert(end3 + 1, "))");
                                        code = code.Remove(end2, 1);
                                        code = code.Insert(start2 + 1, "java.util.Arrays.asList(");
                                        start3 = code.IndexOf('{', start2);
                                        end3 = Grouping.FindClosingBracket(code, start3, GroupingType.Curly);
                                        code = code.Remove(end3, 1);
                                        code = code.Remove(start3, 1);
                                        if (start3 > 0 && code[start3 - 1] == ' ')
                                            code = code.Remove(start3 - 1, 1);
                                        break;
                                    }
                                    case "java.util.Map":
                                    case "java.util.HashMap":
                                    case "java.util.Hashtable":
                                    case "java.util.TreeMap":
                                    {
                                        if (generic.Length > 0)
                                        {
                                            // Nested conversion is given only the value type, and
                                            // only when there are exactly two generic arguments.
                                            string[] types = StringExtensions.SplitOutsideGroupings(generic, ',');
                                            if (types.Length == 2)
                                                CollectionConversion.ConvertNestedCollectionsAndMaps(ref code, types[1].Trim(), GenericType.DictionaryType, start3, ref end3);
                                        }

                                        string entries = Grouping.GetGroupContents(code, start3, GroupingType.Curly).Trim();
                                        if (entries.Length > 0)
                                        {
                                            string[] pairs = StringExtensions.SplitOutsideGroupings(entries, ',');

                                            bool hasMap = false;
                                            foreach (string t in pairs)
                                            {
                                                // The rewrite happens only when every entry is a
                                                // brace-enclosed pair. One entry of any other shape
                                                // sets the flag, and the initializer is left
                                                // unchanged.
                                                if (!TextMatching.StartsWithChar(t.TrimStart(), '{') || !TextMatching.EndsWithChar(t.TrimEnd(), '}'))
                                                {
                                                    hasMap = true;
                                                    break;
                                                }
                                            }

                                            if (!hasMap)
                                            {
                                                string replacement = "";
                                                for (int k = 0; k < pairs.Length; k++)
                                                {
                                                    string pair = pairs[k].Trim();
                                                    // The outer braces are stripped, so {"a", 1} becomes
                                                    // java.util.Map.entry("a", 1).
                                                    pair = pair.Substring(1, pair.Length - 2).Trim();
                                                    if (k > 0)
                                                        replacement += ", ";
                                                    replacement += "java.util.Map.entry(" + pair + ")";
                                                }
                                                // The text from the '(' through the initializer's
                                                // closing '}' is replaced. For example,
                                                // (){{"a",1},{"b",2}} becomes
                                                // (java.util.Map.ofEntries(java.util.Map.entry("a",1),
                                                // java.util.Map.entry("b",2))).
                                                StringExtensions.ReplaceRange(ref code, start2, 1 + end3 - start2, "(java.util.Map.ofEntries(" + replacement + "))");
                                            }
                                        }
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Looks for "((" where the outer group is followed by '.', as in "((int)x).ToString()".
        /// When the inner group names a fundamental type, the cast is rewritten in Java form.
        /// </summary>
        internal static void ConvertFundamentalTypeCasts(ref string code)
        {
            int start = -1;
            while ((start = StringExtensions.IndexOfInCodeExact(code, "((", start + 1, false, true, false)) > -1)
            {
                int backPar = Grouping.FindClosingBracket(code, start, GroupingType.Round);
                if (backPar == -1)
                    return;

                // A cast that is not followed by member access is not rewritten, and the scan
                // moves on.
                if (backPar + 1 < code.Length && StringExtensions.CharAt(code, backPar + 1) == '.')
                {
                    int start2 = start + 1;
                    int end2 = Grouping.FindClosingBracket(code, start2, GroupingType.Round);
                    if (end2 == -1)
                        return;

                    string type = Grouping.GetGroupContents(code, start2, end2).Trim();
                    if (TypeChecks.IsFundamentalType(type))
                    {
                        string javaType = TypeMapping.GetJavaType(type);
                        // The value is the text between the cast's ')' and the outer ')'. In
                        // "((int)(a))" it is "(a)" before its enclosing parentheses are stripped.
                        string value = code.Substring(end2 + 1, backPar - end2 - 1).Trim();
                        value = Expressions.RemoveEnclosingParentheses(value).Trim(); //Remove any enclosing parentheses from the value.

                        // A char cast followed by ".ToString()" is replaced up to the ')' of that
                        // call. "((char)c).ToString()" becomes "String.valueOf((char)c)", and a
                        // mathematical value is parenthesized first so the cast covers all of it.
                        // Any other fundamental type is replaced from the inner '(' up to the
                        // outer ')' with "new <javaType>(value)", keeping the outer parentheses
                        // and the member access.
                        if (type == "char" && TextMatching.StartsWithText(code.Substring(backPar + 1), ".ToString()"))
                        {
                            int backPar2 = code.IndexOf(')', backPar + 1);
                            if (Expressions.IsMathematicalExpression(value))
                                value = "(" + value + ")";
                            StringExtensions.ReplaceRange(ref code, start, 1 + backPar2 - start, "String.valueOf((char)" + value + ")");
                        }
                        else
                            StringExtensions.ReplaceRange(ref code, start2, backPar - start2, "new " + javaType + "(" + value + ")");
                    }
                }
            }
        }
    }
}
