/*
 * Finds occurrences of a member or type name in a line of source text and decides whether each one
 * is a real match for a conversion rule. FindMatch and FindClassCodeMatch scan forward with
 * CodeText.IndexOfInCode and send every hit through IsInvalidMatch. For each hit that passes, they
 * work out the qualifier before a period and the start and end of the matched span. IsInvalidMatch
 * is a chain of rejection tests, and the first test that fires decides the result.
 * SplitMemberReference and IsValidMemberForm work on their own on a single member reference: the
 * first splits it into qualifier and name, the second checks its shape and argument count against
 * a member kind. The class holds no fields, so results depend only on the arguments and on the
 * static TargetLanguage settings that IsInvalidMatch reads.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

internal static class CodeRuleMatcher
{

    // Returns -1 if no valid match is found.
    internal static int FindMatch(string source, string searchText, SearchScope scope, int startIndex, bool isStaticRule, string requiredQualifier, bool allowDerived, string qualifierNamespace, bool matchNameOnly, out string qualifier, out string typeArguments, string contextName, out int matchStart, out int matchEnd, MatchOptions options, bool isCall, bool requireAssignment, CodeSource codeSource)
    {
        // The out values are set before the loop so that the final -1 return still leaves them
        // defined. typeArguments is written again only when a candidate takes the argument-list
        // branch.
        qualifier = "";
        typeArguments = "";
        matchStart = -1;
        matchEnd = -1;
        var checkInCode = true;
        // The search starts at startIndex + 1, so a caller that wants to scan from the first
        // character passes -1. After a rejected hit the next search begins one character past it.
        var index = startIndex;
        while ((index = CodeText.IndexOfInCode(source, searchText, index + 1, false, checkInCode)) > -1)
        {
            // Qualifier and span are cleared for each candidate so that a rejected hit leaves no
            // partial span behind.
            qualifier = "";
            matchStart = -1;
            matchEnd = -1;
            // Passing inClassCode as false turns on the check at the top of IsInvalidMatch that
            // the name must lie after the first '=' when requireAssignment is set.
            if (!IsInvalidMatch(source, index, searchText, false, isCall, requireAssignment, contextName, codeSource, scope, options, isStaticRule))
            {
                // In name-only mode the span ends right after the name. Otherwise the name must be
                // followed by an argument list and the span runs through its closing round
                // bracket. For example, "Foo(a, b).x" with the name at 0 has its list at 3 and its
                // close at 8, so matchEnd is 9.
                if (matchNameOnly)
                {
                    matchEnd = index + searchText.Length;
                }
                else
                {
                    int argumentListStart = Expressions.FindArgumentListStart(source, index, searchText, out typeArguments);
                    if (argumentListStart > -1)
                    {
                        matchEnd = 1 + Brackets.FindClosing(source, argumentListStart, BracketKind.Round);
                    }
                    else
                    {
                        // A name with no argument list ends the whole search with -1 here. The
                        // later checks use continue and try the next occurrence instead.
                        return -1;
                    }
                    // If the closing position does not lie past the name, the search also ends
                    // with -1 and no span is returned.
                    if (matchEnd <= index)
                    {
                        return -1;
                    }
                }

                // A period right before the name means a qualified access. The qualifier is only
                // read and tested for ClassLevel and Global scopes, and only when the rule does
                // not require the self qualifier.
                if (Words.IsPrecededByPeriod(source, index))
                {
                    if (options == null || !options.RequiresSelfQualifier)
                    {
                        if (scope == SearchScope.ClassLevel || scope == SearchScope.Global)
                        {
                            qualifier = QualifiedNameMatcher.GetTrailingExpression(source, index);
                            if (qualifier.Length == 0)
                            {
                                continue;
                            }

                            // With no required qualifier, a member reached through a type name
                            // that is neither called nor assigned is skipped. With a required
                            // qualifier, the hit is skipped when IsDistinctMember reports that the
                            // qualifier names a different member.
                            if (requiredQualifier.Length == 0)
                            {
                                if (IsStaticMemberAccess(source, qualifier, searchText, index))
                                {
                                    continue;
                                }
                            }
                            else if (QualifiedNameMatcher.IsDistinctMember(scope, requiredQualifier, allowDerived, qualifierNamespace, isStaticRule, qualifier, contextName, codeSource, options == null ? "" : options.ArraySuffix))
                            {
                                continue;
                            }
                        }
                    }
                    // The span starts at the last occurrence of the qualifier text before the
                    // name, so it covers "qualifier.name".
                    matchStart = TextSearch.LastIndexOf(source, qualifier, index - 1);
                }
                else
                {
                    // Global-scope rules only accept qualified references, so a bare name is
                    // passed over.
                    if (scope == SearchScope.Global)
                    {
                        continue;
                    }
                    matchStart = index;
                }

                // The return value is the position of the name itself. The start of the qualified
                // span is reported through matchStart instead.
                return index;
            }
        }
        return -1;
    }

    // Returns -1 if no valid match is found.
    internal static int FindClassCodeMatch(string source, string searchText, SearchScope scope, int startIndex, bool isStaticRule, string requiredQualifier, bool allowDerived, string qualifierNamespace, out string qualifier, string contextName, out int matchStart, out int matchEnd, bool isCall, bool requireAssignment, CodeSource codeSource)
    {
        qualifier = "";
        matchStart = -1;
        matchEnd = -1;
        var checkInCode = true;
        var index = startIndex;
        while ((index = CodeText.IndexOfInCode(source, searchText, index + 1, false, checkInCode)) > -1)
        {
            qualifier = "";
            matchStart = -1;
            matchEnd = -1;
            // Class code is checked with inClassCode true and no MatchOptions, so none of the
            // option-driven tests in IsInvalidMatch apply here.
            if (!IsInvalidMatch(source, index, searchText, true, isCall, requireAssignment, contextName, codeSource, scope, null, isStaticRule))
            {
                if (Words.IsPrecededByPeriod(source, index))
                {
                    // Local-scope rules never accept a qualified name and go on to the next
                    // occurrence.
                    switch (scope)
                    {
                        case SearchScope.Local:
                            continue;

                        case SearchScope.ClassLevel:
                        case SearchScope.Global:
                            {
                                qualifier = QualifiedNameMatcher.GetTrailingExpression(source, index);
                                if (qualifier.Length == 0)
                                {
                                    continue;
                                }

                                if (requiredQualifier.Length == 0)
                                {
                                    if (!IsStaticMemberAccess(source, qualifier, searchText, index))
                                    {
                                        // This break leaves only the switch, not the loop, so the
                                        // hit is accepted and its span is set below.
                                        break;
                                    }

                                    continue;
                                }

                                // Here the qualifier is tested against the required qualifier with
                                // no array suffix.
                                if (QualifiedNameMatcher.IsDistinctMember(scope, requiredQualifier, allowDerived, qualifierNamespace, isStaticRule, qualifier, contextName, codeSource, ""))
                                {
                                    continue;
                                }

                                break;
                            }
                    }

                    // Only ClassLevel and Global hits reach this point, so the qualifier was
                    // computed and the span starts at it.
                    matchStart = TextSearch.LastIndexOf(source, qualifier, index - 1);
                }
                else
                {
                    if (scope == SearchScope.Global)
                    {
                        continue;
                    }
                    matchStart = index;
                }

                // In class code the span always ends at the end of the name; no argument list is
                // taken into it.
                matchEnd = index + searchText.Length;
                return index;
            }
        }
        return -1;
    }

    // Returns false if the match is valid.
    internal static bool IsInvalidMatch(string source, int index, string searchText, bool inClassCode, bool isCall, bool requireAssignment, string contextName, CodeSource codeSource, SearchScope scope, MatchOptions options, bool isStaticRule)
    {
        // Outside class code, a requireAssignment rule only matches on the right side of the first
        // '=' in the line. For example, in "x = Foo()" the name is at 4 and '=' at 2, so the hit
        // goes on. In "Foo = 1" the name is at 0, before 2, so it is rejected.
        int equalsIndex;
        if (requireAssignment && !inClassCode)
        {
            equalsIndex = CodeText.IndexOfInCode(source, '=', 0);
            if (equalsIndex == -1 || index < equalsIndex)
            {
                return true;
            }
        }

        // nextChar is the first non-space character after the name, or '\0' when the name ends the
        // text.
        char nextChar = default;
        int openIndex;
        int closeIndex;
        if (index + searchText.Length < source.Length)
        {
            nextChar = CodeText.NextNonSpaceChar(source, index + searchText.Length);
            // For non-type rules, a type-argument list after the name is cut out of the local copy
            // of source so that nextChar sees what follows it. For example, "Get<int>(x)" yields
            // '(' instead of '<'. The cut lies after the name, so index stays valid.
            if (nextChar == '<' && options != null && !options.IsTypeRule)
            {
                openIndex = TextSearch.IndexOf(source, '<', index + searchText.Length);
                closeIndex = Brackets.FindClosingAngle(source, openIndex);
                if (closeIndex > -1)
                {
                    source = source.Remove(openIndex, 1 + closeIndex - openIndex);
                    nextChar = CodeText.NextNonSpaceChar(source, index + searchText.Length);
                }
            }
        }
        else
        {
            nextChar = '\0';
        }

        string qualifierText;
        bool hasQualifier;
        string fullQualifier, qualifierName, precedingWord;
        int namespaceLength, periodIndex, lastPeriodIndex, qualifierStart;
        // Positions 0 and 1 get no qualifier and no preceding word.
        if (index > 1)
        {
            // Only a period directly before the name, with no space between, marks a qualifier.
            if (source[index - 1] == '.')
            {
                periodIndex = index - 1;
            }
            else
            {
                periodIndex = -1;
            }

            if (periodIndex > -1)
            {
                qualifierText = Expressions.GetPrecedingExpression(source, periodIndex, ExpressionFlags.None).TrimEnd();
                if (qualifierText.Length > 0)
                {
                    hasQualifier = true;
                    // Self-qualifier rules drop a leading self keyword and its space from the
                    // qualifier text, so the later checks see only the rest.
                    if (options != null && options.RequiresSelfQualifier && TextSearch.StartsWith(qualifierText, Keywords.SelfReference + " "))
                    {
                        qualifierText = qualifierText.Substring(Keywords.SelfReference.Length + 1);
                    }

                    // The word just before the qualifier becomes precedingWord, which the modifier
                    // and keyword tests below use.
                    qualifierStart = TextSearch.LastIndexOf(source, qualifierText, index - 1);
                    precedingWord = Words.GetLastWord(source.Substring(0, qualifierStart));
                    // A qualifier that is exactly "System" always rejects the hit. One that starts
                    // with "System." rejects it unless the code comes from a system assembly.
                    // Testing the first character first skips both comparisons for most
                    // qualifiers.
                    if (qualifierText[0] == 'S')
                    {
                        if (qualifierText == "System")
                        {
                            return true;
                        }
                        if (codeSource != CodeSource.SystemAssemblyCode && (TextSearch.IndexOf(qualifierText, '.') > -1 && TextSearch.StartsWith(qualifierText, "System.")))
                        {
                            return true;
                        }
                    }

                    // The qualifier is split at its last period, and the final segment is reduced
                    // by Words.GetMemberName. For example, "a.b.Items" has its last period at 3,
                    // so fullQualifier is "a.b." plus the reduced "Items".
                    lastPeriodIndex = CodeText.LastIndexOfInCode(qualifierText, '.', qualifierText.Length - 1);
                    namespaceLength = lastPeriodIndex;
                    if (lastPeriodIndex > -1)
                    {
                        qualifierName = Words.GetMemberName(qualifierText.Substring(lastPeriodIndex + 1));
                        fullQualifier = qualifierText.Substring(0, namespaceLength) + "." + qualifierName;
                    }
                    else
                    {
                        qualifierName = Words.GetMemberName(qualifierText);
                        fullQualifier = qualifierName;
                    }
                }
                else
                {
                    hasQualifier = false;
                    fullQualifier = "";
                    qualifierName = "";
                    precedingWord = "";
                    qualifierStart = index;
                }
            }
            else
            {
                // With no period, precedingWord is the last word of the expression before the
                // name, and the qualifier fields stay empty.
                qualifierText = Expressions.GetPrecedingExpression(source, index, ExpressionFlags.None).TrimEnd();
                if (qualifierText.Length > 0)
                {
                    precedingWord = Words.GetLastWord(qualifierText);
                }
                else
                {
                    precedingWord = "";
                }

                hasQualifier = false;
                fullQualifier = "";
                qualifierName = "";
                qualifierStart = index;
            }
        }
        else
        {
            qualifierText = "";
            hasQualifier = false;
            fullQualifier = "";
            qualifierName = "";
            precedingWord = "";
            qualifierStart = index;
        }

        // Self-qualifier rules only match a name written after the self keyword. The names "this",
        // "super" and "base" are the exception: they are accepted without a preceding word when
        // the trimmed line starts with them.
        if (options != null && options.RequiresSelfQualifier)
        {
            if (precedingWord.Length == 0)
            {
                switch (searchText)
                {
                    case "this":
                    case "super":
                    case "base":
                        {
                            if (TextSearch.StartsWith(source.TrimStart(), searchText))
                            {
                                break;
                            }
                            return true;
                        }

                    default:
                        {
                            return true;
                        }
                }
            }
            else
            {
                // The preceding word must be the self reference keyword.
                if (precedingWord != Keywords.SelfReference)
                {
                    return true;
                }
            }
        }
        else
        {
            // The preceding word must not be the self reference keyword.
            if (precedingWord.Length > 0 && precedingWord == Keywords.SelfReference)
            {
                return true;
            }
        }

        // Statement-level call rules that are not type rules, allow no member access on the result
        // and need no self qualifier may have nothing before them except a for header. For
        // example, "for (i = 0; " keeps the hit, because the text up to its first '(' with spaces
        // removed is "for(". In "x = Foo()" the text "x =" has no '(' and is rejected.
        if (qualifierStart > 0 && (!inClassCode && options != null && (!options.IsTypeRule && (!options.AllowMemberAccessOnResult && !options.RequiresSelfQualifier))))
        {
            var precedingText = source.Substring(0, qualifierStart).Trim();
            if (precedingText.Length > 0)
            {
                // Only a for statement header may precede the match.
                if (!(TextSearch.IndexOf(precedingText, '(') > -1 && TextSearch.RemoveWhitespace(precedingText.Substring(0, TextSearch.IndexOf(precedingText, '(') + 1)) == "for("))
                {
                    return true;
                }
            }
        }

        // A declaration modifier or type-test keyword before the name rejects it. This is only
        // checked when TargetLanguage.KeywordCheck accepts the preceding word.
        if (precedingWord.Length > 0 && TargetLanguage.KeywordCheck(precedingWord))
        {
            switch (precedingWord)
            {
                case "private":
                case "public":
                case "protected":
                case "static":
                case "const":
                case "abstract":
                    return true;
            }
            switch (precedingWord)
            {
                case "instanceof":
                case "is":
                case "final":
                    return true;
            }
        }

        if (inClassCode || (options != null && options.IsTypeRule))
        {
            if (index > 1 && TargetLanguage.CodeEquals(source, searchText, index))
            {
                return true;
            }

            if (index + searchText.Length < source.Length)
            {
                // A name that sits inside angle brackets, comes right after '<' or ',', and is
                // followed by '>', ',' or '<' is a type argument and is rejected. In "List<Foo>"
                // the name Foo has '<' before it and '>' after it.
                if (nextChar == '>' || nextChar == ',' || nextChar == '<')
                {
                    if (TextSearch.IndexOf(source, '<') > -1 && Brackets.IsInside(source, index, BracketKind.Angle))
                    {
                        char previousChar = CodeText.PreviousNonSpaceChar(source, index - 1);
                        if (previousChar == '<' || previousChar == ',')
                        {
                            return true;
                        }
                    }
                }

                // For assignment rules, a name (or a dotted name starting with it) that is
                // followed by a space and then a word KnownMembers.IsKnownType accepts is
                // rejected.
                if (requireAssignment)
                {
                    if (source[index + searchText.Length] == ' ')
                    {
                        var followingText = Expressions.GetFollowingExpression(source, index + searchText.Length - 1, ExpressionFlags.None).Trim();
                        if (followingText.Length > 0 && Words.IsWord(followingText) && KnownMembers.IsKnownType(followingText))
                        {
                            return true;
                        }
                    }
                    else if (source[index + searchText.Length] == '.')
                    {
                        var memberText = Expressions.GetFollowingExpression(source, index - 1, ExpressionFlags.None).Trim();
                        if (memberText.Length > 0 && index + memberText.Length < source.Length && source[index + memberText.Length] == ' ')
                        {
                            var followingText = Expressions.GetFollowingExpression(source, index + memberText.Length - 1, ExpressionFlags.None).Trim();
                            if (followingText.Length > 0 && Words.IsWord(followingText) && KnownMembers.IsKnownType(followingText))
                            {
                                return true;
                            }
                        }
                    }
                }
            }

            // An unqualified name used as the operand of typeof(, GetType(, ::typeid or .class is
            // rejected when either the source or the target language uses that form. The excluded
            // forms ".typeof(" and ".GetType(" are member calls and do not count.
            if (!hasQualifier && index > 1)
            {
                if (TargetLanguage.SourceCodeType == CodeLanguage.CSharpCode || TargetLanguage.TargetCodeType == CodeLanguage.CSharpCode)
                {
                    if (CodeText.PreviousNonSpaceChar(source, index - 1) == '(' && (TextSearch.EndsWith(source.Substring(0, index).TrimEnd(), "typeof(") && !TextSearch.EndsWith(source.Substring(0, index).TrimEnd(), ".typeof(")))
                    {
                        return true;
                    }
                }

                if (TargetLanguage.SourceCodeType == CodeLanguage.VBCode || TargetLanguage.TargetCodeType == CodeLanguage.VBCode)
                {
                    if (CodeText.PreviousNonSpaceChar(source, index - 1) == '(' && (TextSearch.EndsWith(source.Substring(0, index).TrimEnd(), "GetType(") && !TextSearch.EndsWith(source.Substring(0, index).TrimEnd(), ".GetType(")))
                    {
                        return true;
                    }
                }

                if (TargetLanguage.SourceCodeType == CodeLanguage.CPlusCode || TargetLanguage.TargetCodeType == CodeLanguage.CPlusCode)
                {
                    if (index + searchText.Length < source.Length && source[index + searchText.Length] == ':' && TextSearch.StartsWith(source.Substring(index + searchText.Length), "::typeid"))
                    {
                        return true;
                    }
                }

                if (TargetLanguage.SourceCodeType == CodeLanguage.JavaCode || TargetLanguage.TargetCodeType == CodeLanguage.JavaCode)
                {
                    if (index + searchText.Length < source.Length && source[index + searchText.Length] == '.' && TextSearch.StartsWith(source.Substring(index + searchText.Length), ".class"))
                    {
                        return true;
                    }
                }

                // A bare name with no preceding word that is followed by a separator must then be
                // followed by an operator word of the target language, or by "Is" or "IsNot" when
                // the source is VB. For example, with a C# target, "Foo is Bar" keeps the hit but
                // "Foo Bar" is rejected. No following word at all is also rejected.
                if (precedingWord.Length == 0 && Words.IsSeparator(nextChar))
                {
                    var followingWord = Words.GetFirstWord(source.Substring(index + searchText.Length));
                    if (followingWord.Length == 0)
                    {
                        return true;
                    }

                    var isOperatorWord = false;
                    if (TargetLanguage.TargetCodeType == CodeLanguage.CSharpCode)
                    {
                        switch (followingWord)
                        {
                            case "is":
                            case "as":
                            case "in":
                                {
                                    isOperatorWord = true;
                                    break;
                                }
                        }
                    }
                    else if (TargetLanguage.TargetCodeType == CodeLanguage.VBCode)
                    {
                        switch (followingWord)
                        {
                            case "Is":
                            case "IsNot":
                            case "Or":
                            case "OrElse":
                            case "And":
                            case "AndAlso":
                            case "Then":
                            case "In":
                            case "As":
                                {
                                    isOperatorWord = true;
                                    break;
                                }
                        }
                    }
                    else if (TargetLanguage.TargetCodeType == CodeLanguage.JavaCode)
                    {
                        switch (followingWord)
                        {
                            case "instanceof":
                            case "is":
                                {
                                    isOperatorWord = true;
                                    break;
                                }
                        }
                    }
                    else if (TargetLanguage.TargetCodeType == CodeLanguage.CPlusCode)
                    {
                        switch (followingWord)
                        {
                            case "in":
                                {
                                    isOperatorWord = true;
                                    break;
                                }
                        }
                    }

                    if (!isOperatorWord)
                    {
                        if (TargetLanguage.SourceCodeType == CodeLanguage.VBCode)
                        {
                            switch (followingWord)
                            {
                                case "Is":
                                case "IsNot":
                                    {
                                        isOperatorWord = true;
                                        break;
                                    }
                            }
                        }

                        if (!isOperatorWord)
                        {
                            return true;
                        }
                    }
                }
            }
        }

        if (inClassCode)
        {
            // In class code, a name followed by '(' is rejected unless the rule is a call. A name
            // followed by '<' in an assignment rule must lie after the first '='.
            switch (nextChar)
            {
                case '(':
                    {
                        if (!isCall)
                        {
                            return true;
                        }

                        break;
                    }

                case '<':
                    {
                        if (requireAssignment)
                        {
                            equalsIndex = CodeText.IndexOfInCode(source, '=', 0);
                            if (equalsIndex == -1 || index < equalsIndex)
                            {
                                return true;
                            }
                        }

                        break;
                    }
            }

            // An unqualified class-level name that KnownMembers reports as a method is rejected.
            if (!hasQualifier && scope == SearchScope.ClassLevel && KnownMembers.IsKnownMethod(searchText))
            {
                return true;
            }
        }

        if (options != null)
        {
            if (!options.SkipArgumentCheck)
            {
                // A name followed by '(' in a non-call rule is always rejected for type rules. For
                // other rules it is rejected only when the brackets hold something, so an empty
                // "()" passes.
                if (nextChar == '(' && !isCall)
                {
                    if (options.IsTypeRule)
                    {
                        return true;
                    }
                    openIndex = TextSearch.IndexOf(source, '(', index);
                    if (Brackets.GetContents(source, openIndex, BracketKind.Round).Trim().Length > 0)
                    {
                        return true;
                    }
                }
                else if (nextChar != '(')
                {
                    // A name not followed by '(' is rejected for non-type rules. For type rules it
                    // is rejected when the qualified name is a known type, or when the bare name
                    // is a known method or property.
                    if (!options.IsTypeRule)
                    {
                        return true;
                    }
                    if (hasQualifier)
                    {
                        if (KnownMembers.IsKnownType(fullQualifier + "." + searchText))
                        {
                            return true;
                        }
                    }
                    else
                    {
                        if (KnownMembers.IsKnownMethod(searchText))
                        {
                            return true;
                        }
                        if (KnownMembers.IsKnownProperty(searchText, out _))
                        {
                            return true;
                        }
                    }
                }
            }

            // Non-type rules need an argument list and, when MaxArguments is above 0, an argument
            // count in range. The count comes from a comma split, and empty brackets count as 0.
            // For example, with MinArguments 2 and MaxArguments 3, "f(a)" is rejected and so is
            // "f(a,b,c,d)".
            if (!options.IsTypeRule)
            {
                if (source.Length > index + searchText.Length)
                {
                    var argumentListStart = Expressions.FindArgumentListStart(source, index, searchText, out _);
                    if (argumentListStart > -1)
                    {
                        if (options.MaxArguments > 0)
                        {
                            var argumentListEnd = Brackets.FindClosing(source, argumentListStart, BracketKind.Round);
                            var arguments = Brackets.GetContents(source, argumentListStart, argumentListEnd).Trim();
                            int argumentCount;
                            if (arguments.Length == 0)
                            {
                                argumentCount = 0;
                            }
                            else
                            {
                                argumentCount = CodeText.SplitInCode(arguments, ',').Length;
                            }

                            // With a params argument only the lower bound applies, and it is
                            // reduced by one. With MinArguments 2, "f(a)" gives 1, which is not
                            // below 1, so the hit is accepted.
                            if (options.HasParamsArgument)
                            {
                                if (argumentCount < options.MinArguments - 1)
                                {
                                    return true;
                                }
                            }
                            else if (argumentCount > options.MaxArguments || argumentCount < options.MinArguments)
                            {
                                return true;
                            }
                        }
                        // Unless member access on the result is allowed, a '.' directly after the
                        // closing bracket, as in "f(x).y", rejects the hit.
                        if (!options.AllowMemberAccessOnResult)
                        {
                            var closingIndex = Brackets.FindClosing(source, argumentListStart, BracketKind.Round);
                            if (closingIndex > -1 && closingIndex + 1 < source.Length && source[closingIndex + 1] == '.')
                            {
                                return true;
                            }
                        }
                    }
                    else
                    {
                        // A missing argument list, or a name at the very end of the text, rejects
                        // a non-type rule.
                        return true;
                    }
                }
                else
                {
                    return true;
                }
            }
        }

        return false;
    }

    // Splits a member reference into its member name and its qualifier.
    internal static void SplitMemberReference(ref string source, out string memberName, out string qualifier, out bool isQualified, out bool hadGetCall)
    {
        // All out values are set first so that each early return leaves an empty name and an
        // unqualified result.
        memberName = "";
        qualifier = "";
        isQualified = false;
        hadGetCall = false;

        // source is passed by ref, so the caller gets back the trimmed text with any trailing get
        // call removed.
        source = source.Trim();
        if (source.Length == 0)
        {
            return;
        }

        hadGetCall = RemoveGetCall(ref source);

        char firstChar = source[0];
        // Only text that starts with a word character or '(' can name a member.
        if (!Words.IsWordStartChar(firstChar) && firstChar != '(')
        {
            return;
        }

        int closingIndex;
        char followingChar;
        // A leading bracket group followed by a word, as in "(T)x", returns with an empty member
        // name.
        if (firstChar == '(')
        {
            closingIndex = Brackets.FindClosing(source, 0, BracketKind.Round);
            if (closingIndex > -1 && closingIndex < source.Length - 1)
            {
                followingChar = CodeText.NextNonSpaceChar(source, closingIndex + 1);
                if (Words.IsWordStartChar(followingChar))
                {
                    return;
                }
            }
        }

        // The trailing parts are stripped in order, indexer, then argument list, then type
        // arguments. For example, "a.b.Items[0]" becomes "a.b.Items", and "x.Get<T>()" becomes
        // "x.Get".
        string memberText = source;
        if (memberText[memberText.Length - 1] == ']')
        {
            var indexerStart = Brackets.FindIndexerStart(memberText, memberText.Length - 1, BracketKind.Square);
            if (indexerStart > 0)
            {
                memberText = memberText.Substring(0, indexerStart).TrimEnd();
            }
            else
            {
                // A trailing ']' with no usable opening bracket, or a ')' below, leaves the name
                // empty.
                return;
            }
        }

        if (memberText[memberText.Length - 1] == ')')
        {
            var argumentListStart = Brackets.FindOpening(memberText, memberText.Length - 1, BracketKind.Round);
            if (argumentListStart > 0)
            {
                memberText = memberText.Substring(0, argumentListStart).TrimEnd();
            }
            else
            {
                return;
            }
        }

        if (memberText.Length > 0 && memberText[memberText.Length - 1] == '>')
        {
            var typeArgumentStart = Brackets.FindOpeningAngle(memberText, memberText.Length - 1);
            if (typeArgumentStart > -1)
            {
                memberText = memberText.Substring(0, typeArgumentStart).TrimEnd();
            }
        }

        // The text is split at the last period found by CodeText.LastIndexOfInCode. It is only
        // used when everything after that period is one expression. For example, "a.b.Items" gives
        // memberName from "Items", qualifier "a.b", and isQualified true.
        var periodIndex = CodeText.LastIndexOfInCode(memberText, '.', memberText.Length - 1);
        if (periodIndex > -1)
        {
            if (Expressions.GetFollowingExpression(memberText, periodIndex, ExpressionFlags.None) == memberText.Substring(periodIndex + 1))
            {
                memberName = Words.GetMemberName(memberText.Substring(periodIndex + 1));
                qualifier = Expressions.GetPrecedingExpression(memberText, periodIndex, ExpressionFlags.None);
                if (qualifier.Length > 0)
                {
                    // A preceding expression shorter than the text before the period means the
                    // qualifier is not a single expression, so the member name is cleared.
                    if (qualifier.Length < memberText.Substring(0, periodIndex).Length)
                    {
                        memberName = "";
                        return;
                    }

                    isQualified = true;
                    // When the qualifier starts with a bracket group and the closing bracket is
                    // not its last character, the qualifier becomes the trimmed text after that
                    // bracket.
                    if (qualifier[0] == '(' && CodeText.NextNonSpaceChar(qualifier, 0) != '(')
                    {
                        var castEnd = Brackets.FindClosing(qualifier, 0, BracketKind.Round);
                        if (castEnd > -1 && castEnd != qualifier.Length - 1 && castEnd + 1 < qualifier.Length)
                        {
                            qualifier = qualifier.Substring(castEnd + 1).Trim();
                            return;
                        }
                    }
                }
            }

            return;
        }

        // Unqualified text only yields a member name when the whole of it is one following
        // expression.
        if (Expressions.GetFollowingExpression(memberText, -1, ExpressionFlags.None) == memberText)
        {
            memberName = Words.GetMemberName(memberText);
        }
    }

    // Removes a trailing ".get(...)" call; returns true if one was removed.
    private static bool RemoveGetCall(ref string source)
    {
        // A trailing argument list preceded by ".get" is removed together with ".get". For
        // example, "a.get(0)" becomes "a" and the method returns true.
        if (source.Length > 0 && source[source.Length - 1] == ')')
        {
            int argumentListStart = Brackets.FindOpening(source, source.Length - 1, BracketKind.Round);
            if (argumentListStart > -1 && TextSearch.EndsWith(source.Substring(0, argumentListStart), ".get"))
            {
                int getIndex = TextSearch.LastIndexOf(source, ".get", argumentListStart);
                source = source.Substring(0, getIndex);
                return true;
            }
        }
        return false;
    }

    // Checks that a member reference has the form and argument count of the given member kind.
    internal static bool IsValidMemberForm(string source, MemberKind memberKind, string memberName, int maxArguments, int minArguments, bool allowPropertyCall, out bool hasIndexer)
    {
        // hasIndexer is set from a trailing ']' before the other tests. The indexer is stripped
        // only when its start lies past position 0.
        hasIndexer = false;
        if (source.Length == 0)
        {
            return false;
        }

        if (source[source.Length - 1] == ']')
        {
            var indexerStart = Brackets.FindIndexerStart(source, source.Length - 1, BracketKind.Square);
            if (indexerStart > 0)
            {
                source = source.Substring(0, indexerStart).TrimEnd();
            }

            hasIndexer = true;
        }

        // The call test runs after the indexer is stripped, so "a.Items[0]" does not count as a
        // call.
        var isCall = source[source.Length - 1] == ')';

        // Fields don't have parens.
        if (isCall)
        {
            if (memberKind == MemberKind.Fields)
            {
                return false;
            }
            // A property written as a call is accepted only when allowPropertyCall is set or the
            // member name starts with "get".
            if (memberKind == MemberKind.Properties && !allowPropertyCall && !TextSearch.StartsWith(memberName, "get"))
            {
                return false;
            }
        }
        // Methods have parens.
        else if (memberKind == MemberKind.Methods)
        {
            return false;
        }

        // Properties and methods must not have too many or too few arguments.
        if (memberKind == MemberKind.Methods || memberKind == MemberKind.Properties)
        {
            if (isCall)
            {
                var argumentListStart = Brackets.FindOpening(source, source.Length - 1, BracketKind.Round);
                if (argumentListStart == -1)
                {
                    return false;
                }
                var arguments = Brackets.GetContents(source, argumentListStart, BracketKind.Round).Trim();
                // Empty brackets pass unless minArguments is above 0. When maxArguments is 0,
                // non-empty brackets are allowed only for an indexed property. Otherwise the
                // comma-split count must lie between minArguments and maxArguments, so "f(a,b)"
                // passes with a range of 1 to 2.
                if (arguments.Length == 0)
                {
                    if (minArguments > 0)
                    {
                        return false;
                    }
                }
                else if (maxArguments == 0)
                {
                    if (!hasIndexer || memberKind != MemberKind.Properties)
                    {
                        return false;
                    }
                }
                else
                {
                    int argumentCount = CodeText.SplitInCode(arguments, ',').Length;
                    if (argumentCount < minArguments || argumentCount > maxArguments)
                    {
                        return false;
                    }
                }
            }
            else if (memberKind == MemberKind.Methods)
            {
                return false;
            }
        }

        return true;
    }

    // Returns true if the match is a member accessed through a type name that is neither called nor assigned.
    private static bool IsStaticMemberAccess(string source, string qualifier, string searchText, int index)
    {
        char nextChar;
        // nextChar is the first non-space character after the name, or '\0' at the end of the
        // text.
        if (index + searchText.Length < source.Length)
        {
            nextChar = CodeText.NextNonSpaceChar(source, index + searchText.Length);
        }
        else
        {
            nextChar = '\0';
        }

        // A name followed by '(' or '=' is a call or an assignment and never counts as a static
        // access.
        switch (nextChar)
        {
            case '(':
            case '=':
                break;

            default:
                {
                    // Otherwise the access counts as static only when the character two before the
                    // name is not ')', the name is not ToString or GetEnumerator, and
                    // TargetLanguage.IsStaticReference accepts the qualifier. The ')' test
                    // excludes a call result such as "f().x".
                    if (index > 1 && source[index - 2] != ')' && searchText != "ToString" && searchText != "GetEnumerator" && TargetLanguage.IsStaticReference(qualifier))
                    {
                        return true;
                    }

                    break;
                }
        }
        return false;
    }

}
