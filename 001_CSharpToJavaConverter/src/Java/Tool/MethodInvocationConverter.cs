/*
 * Decides whether a textual match of a member name inside a line of code is a real use of that
 * member and, if so, where its qualifier starts and where the use ends.
 * DetermineRealMethodInvocations and DetermineRealMemberReferences walk forward through the
 * matches. They hand each match to IsNotRealReference, which rejects declarations, type uses,
 * object creations, names shadowed by variables, and calls whose shape does not fit the
 * RefactorFlags, then they return the first match that survives. Variable lookups come from seven
 * ConverterGlobals routines bound as delegates in the static constructor. Every language branch
 * reads ConverterGlobals.SourceLanguage and TargetLanguage at the moment of the call.
 */
using System;
using System.Collections.Generic;

namespace Java.Tool
{
    /// <summary>
    /// Stateless apart from the lookup delegates; every method works only on the string and flags
    /// it is given.
    /// </summary>
    internal static class MethodInvocationConverter
    {
        /// <summary>
        /// Lookups used only by IsNotRealReference; each use checks its delegate for null first, so
        /// a lookup left unset just skips the rule that needs it.
        /// </summary>
        private static IsLocalVariableDelegate isLocalVariable;
        private static IsCurrentClassVariableDelegate isCurrentClassVariable;
        private static IsGlobalVariableOfClassDelegate isGlobalVariableOfClass;
        private static ClassVariableTypeDelegate classVariableType;
        private static LocalVariableTypeDelegate localVariableType;
        private static VariableTypeDelegate variableType;
        private static IsFalsePositiveMethodInvocationDelegate isFalsePositiveMethodInvocation;

        /// <summary>
        /// Runs once, before any static member is first used, binding each delegate to the
        /// ConverterGlobals routine of the same role.
        /// </summary>
        static MethodInvocationConverter()
        {
            isLocalVariable = new IsLocalVariableDelegate(ConverterGlobals.IsLocalVariable);
            isCurrentClassVariable = new IsCurrentClassVariableDelegate(ConverterGlobals.IsCurrentClassVariable);
            isGlobalVariableOfClass = new IsGlobalVariableOfClassDelegate(ConverterGlobals.IsGlobalVariableOfClass);
            classVariableType = new ClassVariableTypeDelegate(ConverterGlobals.ClassVariableType);
            localVariableType = new LocalVariableTypeDelegate(ConverterGlobals.LocalVariableType);
            variableType = new VariableTypeDelegate(ConverterGlobals.VariableType);
            isFalsePositiveMethodInvocation = new IsFalsePositiveMethodInvocationDelegate(ConverterGlobals.IsFalsePositiveMethodInvocation);
        }

        /// <summary>
        /// Returns the index of the first match of searchStr after pos0 that survives
        /// IsNotRealReference and the qualifier checks, or -1; pass -1 as pos0 to scan from index
        /// 0. For that match, targetExpression holds its qualifier ending in its separator,
        /// targetExpressionStartPosition is where the qualifier (or the bare name) starts, and
        /// methodEndPosition is one past the name or one past its argument list.
        /// </summary>
        internal static int DetermineRealMethodInvocations(string str, string searchStr, MemberSerializationLevel memberSerializationLevel, int pos0, bool ignoreConstructors, string qualifyingString, bool isMethodExpression, out string targetExpression, string callingMethodsClassName, string callingMethodDeclaration, List<List<string>> classList, out int targetExpressionStartPosition, out int methodEndPosition, RefactorFlags refFlags, bool isRightHandSide, bool isClassLevelAssignment, AssemblyId assemblyId)
        {
            // Out values start empty, so a scan with no accepted match reports "", -1 and -1.
            targetExpression = "";
            targetExpressionStartPosition = -1;
            methodEndPosition = -1;
            int pos = pos0;
            // Each pass starts one past the previous match, so successive calls can resume from a
            // returned index; the last flag passed to the search differs for VB source.
            while ((pos = Utils.FindFirstUnquoted(str, searchStr, pos + 1, false, ConverterGlobals.SourceLanguage != Language.VBCode)) > -1)
            {
                // Reset on every match so values built for a rejected match never reach the
                // caller.
                targetExpression = "";
                targetExpressionStartPosition = -1;
                methodEndPosition = -1;
                // Read before the filter so the branches below know whether the name follows a
                // separator.
                bool foundDot = Utils.IsPreceededByDot(str, pos);
                if (!IsNotRealReference(str, pos, searchStr, false, isRightHandSide, isClassLevelAssignment, callingMethodsClassName, assemblyId, memberSerializationLevel, refFlags))
                {
                    // With isMethodExpression set, the span ends right after the name, except in
                    // VB source where a directly following '(' is examined.
                    if (isMethodExpression)
                    {
                        if (ConverterGlobals.SourceLanguage == Language.VBCode)
                        {
                            // VB may omit parentheses. For "x = Foo()" with Foo at 4, '(' sits at
                            // 7; if MaxParameterCount is 0 and ')' follows at 8, the end is 1 + 8
                            // = 9 and covers "Foo()". For "Foo(1)" on a member with no parameters,
                            // the end stays at 7 and "(1)" falls outside the span.
                            if (pos + searchStr.Length < str.Length && Utils.GetCharAtIndex(str, pos + searchStr.Length) == '(')
                            {
                                int nextParenPos = str.IndexOf('(', pos + searchStr.Length);
                                if (refFlags != null && refFlags.MaxParameterCount == 0)
                                {
                                    if (Utils.GetCharAtIndex(str, nextParenPos + 1) == ')')
                                    {
                                        methodEndPosition = 1 + str.IndexOf(')', nextParenPos + 1);
                                    }
                                    else
                                    {
                                        methodEndPosition = pos + searchStr.Length;
                                    }
                                }
                                else
                                {
                                    // When parameters are allowed, the span runs through the ')'
                                    // that matches the opening parenthesis.
                                    methodEndPosition = 1 + Utils.FindMatch(str, nextParenPos, SepChar.Round);
                                }
                            }
                            else
                            {
                                methodEndPosition = pos + searchStr.Length;
                            }
                        }
                        else
                        {
                            methodEndPosition = pos + searchStr.Length;
                        }
                    }
                    else
                    {
                        // Otherwise a directly following '(' pulls the whole argument list into
                        // the span; in non-VB source without one, methodEndPosition stays -1.
                        if (Utils.GetCharAtIndex(str, pos + searchStr.Length) == '(')
                        {
                            int nextParenPos = str.IndexOf('(', pos + searchStr.Length);
                            methodEndPosition = 1 + Utils.FindMatch(str, nextParenPos, SepChar.Round);
                        }
                        else
                        {
                            if (ConverterGlobals.SourceLanguage == Language.VBCode)
                            {
                                methodEndPosition = pos + searchStr.Length;
                            }
                        }
                    }
                    // Only ClassLevel and Global levels build a qualifier; at other levels a
                    // qualified match keeps an empty targetExpression.
                    if (foundDot)
                    {
                        if (memberSerializationLevel == MemberSerializationLevel.ClassLevel || memberSerializationLevel == MemberSerializationLevel.Global)
                        {
                            bool isColonColon = false;
                            bool isPointerArrow = false;
                            // With C++ on either side the separator may be "::" or "->", two
                            // characters long, so extraction starts at the first separator
                            // character instead of the one just before the name.
                            if (ConverterGlobals.TargetLanguage == Language.CPlusCode || ConverterGlobals.SourceLanguage == Language.CPlusCode)
                            {
                                if (str[pos - 1] == ':' && str[pos - 2] == ':')
                                {
                                    targetExpression = Utils.ExtractExpression(str, pos - 2, false).Trim();
                                    isColonColon = true;
                                }
                                else
                                {
                                    if (str[pos - 1] == '>' && str[pos - 2] == '-')
                                    {
                                        targetExpression = Utils.ExtractExpression(str, pos - 2, false).Trim();
                                        isPointerArrow = true;
                                    }
                                    else
                                    {
                                        targetExpression = Utils.ExtractExpression(str, pos - 1, false).Trim();
                                    }
                                }
                            }
                            else
                            {
                                targetExpression = Utils.ExtractExpression(str, pos - 1, false).Trim();
                            }
                            // A non-empty qualifyingString lets MemberResolver.IsMemberOfTarget
                            // veto the match, and the scan moves to the next occurrence.
                            if (qualifyingString.Length > 0 && MemberResolver.IsMemberOfTarget(memberSerializationLevel, qualifyingString, ignoreConstructors, targetExpression, callingMethodsClassName, callingMethodDeclaration, classList, assemblyId))
                            {
                                continue;
                            }
                            else
                            {
                                // The separator is put back, so a qualifier "p" read before "->"
                                // becomes "p->", and the LastIndexOf below locates qualifier and
                                // separator together.
                                if (isColonColon)
                                {
                                    targetExpression = targetExpression + "::";
                                }
                                else
                                {
                                    if (isPointerArrow)
                                    {
                                        targetExpression = targetExpression + "->";
                                    }
                                    else
                                    {
                                        targetExpression = targetExpression + ".";
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // Global level accepts only qualified matches; a bare name there is
                        // skipped.
                        if (memberSerializationLevel == MemberSerializationLevel.Global)
                        {
                            continue;
                        }
                    }
                    // A qualified match starts at the last occurrence of its qualifier at or
                    // before the name; a bare match starts at the name itself.
                    if (foundDot)
                    {
                        targetExpressionStartPosition = str.LastIndexOf(targetExpression, pos);
                    }
                    else
                    {
                        targetExpressionStartPosition = pos;
                    }
                    return pos;
                }
            }
            // Reached when no occurrence after pos0 survives the checks.
            return -1;
        }

        /// <summary>
        /// Same scan for field-style members: the filter runs with isFieldReference set and no
        /// RefactorFlags, so the shape rules are skipped. Local level keeps only bare names, and
        /// memberEndPosition is always one past the name because no argument list is taken in.
        /// </summary>
        internal static int DetermineRealMemberReferences(string str, string searchStr, MemberSerializationLevel memberSerializationLevel, int pos0, bool ignoreConstructors, string qualifyingString, out string targetExpression, string callingMethodsClassName, string callingMethodDeclaration, List<List<string>> classList, out int targetExpressionStartPosition, out int memberEndPosition, bool isRightHandSide, bool isClassLevelAssignment, AssemblyId assemblyId)
        {
            targetExpression = "";
            targetExpressionStartPosition = -1;
            memberEndPosition = -1;
            int pos = pos0;
            while ((pos = Utils.FindFirstUnquoted(str, searchStr, pos + 1, false, ConverterGlobals.SourceLanguage != Language.VBCode)) > -1)
            {
                targetExpression = "";
                targetExpressionStartPosition = -1;
                memberEndPosition = -1;
                // Unlike the method scan, qualification is read only after the filter has accepted
                // the match.
                if (!IsNotRealReference(str, pos, searchStr, true, isRightHandSide, isClassLevelAssignment, callingMethodsClassName, assemblyId, memberSerializationLevel, null))
                {
                    bool foundDot = Utils.IsPreceededByDot(str, pos);
                    if (foundDot)
                    {
                        // Local level accepts only bare names; qualified matches are skipped.
                        if (memberSerializationLevel == MemberSerializationLevel.Local)
                        {
                            continue;
                        }
                        if (memberSerializationLevel == MemberSerializationLevel.ClassLevel || memberSerializationLevel == MemberSerializationLevel.Global)
                        {
                            bool isColonColon = false;
                            bool isPointerArrow = false;
                            if (ConverterGlobals.TargetLanguage == Language.CPlusCode || ConverterGlobals.SourceLanguage == Language.CPlusCode)
                            {
                                if (str[pos - 1] == ':' && str[pos - 2] == ':')
                                {
                                    targetExpression = Utils.ExtractExpression(str, pos - 2, false).Trim();
                                    isColonColon = true;
                                }
                                else
                                {
                                    if (str[pos - 1] == '>' && str[pos - 2] == '-')
                                    {
                                        targetExpression = Utils.ExtractExpression(str, pos - 2, false).Trim();
                                        isPointerArrow = true;
                                    }
                                    else
                                    {
                                        targetExpression = Utils.ExtractExpression(str, pos - 1, false).Trim();
                                    }
                                }
                            }
                            else
                            {
                                targetExpression = Utils.ExtractExpression(str, pos - 1, false).Trim();
                            }
                            if (qualifyingString.Length > 0 && MemberResolver.IsMemberOfTarget(memberSerializationLevel, qualifyingString, ignoreConstructors, targetExpression, callingMethodsClassName, callingMethodDeclaration, classList, assemblyId))
                            {
                                continue;
                            }
                            else
                            {
                                if (isColonColon)
                                {
                                    targetExpression = targetExpression + "::";
                                }
                                else
                                {
                                    if (isPointerArrow)
                                    {
                                        targetExpression = targetExpression + "->";
                                    }
                                    else
                                    {
                                        targetExpression = targetExpression + ".";
                                    }
                                }
                            }
                        }
                        // Located from the qualifier built above, which ends in its separator.
                        targetExpressionStartPosition = str.LastIndexOf(targetExpression, pos);
                    }
                    else
                    {
                        if (memberSerializationLevel == MemberSerializationLevel.Global)
                        {
                            continue;
                        }
                        // A bare name at a non-Global level starts at the name itself.
                        targetExpressionStartPosition = pos;
                    }
                    memberEndPosition = pos + searchStr.Length;
                    return pos;
                }
            }
            return -1;
        }

        /// <summary>
        /// Returns true to reject the match of searchStr at pos and false to keep it as a real
        /// reference. It first gathers context: the qualifier before a '.', '::' or '-&gt;', that
        /// qualifier's last identifier, and the word before the target. It then applies a chain of
        /// rules, each returning true on its first match. A null refFlags skips every rule that
        /// reads the member's shape.
        /// </summary>
        internal static bool IsNotRealReference(string str, int pos, string searchStr, bool isFieldReference, bool isRightHandSide, bool isClassLevelAssignment, string callingMethodsClassName, AssemblyId assemblyId, MemberSerializationLevel memberSerializationLevel, RefactorFlags refFlags)
        {
            // Type argument lists after pos are removed only from this method's copy of str,
            // because str is passed by value; text at and before pos keeps its indices.
            if (ConverterGlobals.SourceLanguage == Language.VBCode)
            {
                RemoveTypeArgumentLists(ref str, pos);
            }
            // On a class-level assignment a method match must lie right of the first '='. In "int
            // x = Foo();" Foo at 8 lies past the '=' at 6 and passes; a line with no '=' rejects
            // every method match.
            if (isClassLevelAssignment && !isFieldReference)
            {
                int assignmentPos = Utils.FindFirstUnquoted(str, "=", 0);
                if (assignmentPos == -1 || pos < assignmentPos)
                {
                    return true;
                }
            }
            // The character right after the name drives most later rules: '(' for a call, '=' for
            // an assignment, '<' for type arguments.
            char nextChar = Utils.GetCharAtIndex(str, pos + searchStr.Length);
            string targetExpression;
            bool isDot;
            string targetIdentifier, previousWord;
            int targetStartPos;
            // Context needs two characters before the name, because the C++ test reads
            // Substring(pos - 2, 2); matches at index 0 or 1 get empty context.
            if (pos > 1)
            {
                // The ConverterGlobals false-positive test applies only to properties, field
                // references and VB members whose minimum parameter count is zero.
                if ((ConverterGlobals.SourceLanguage == Language.VBCode && refFlags != null && refFlags.MinParameterCount == 0) || (refFlags != null && refFlags.IsProperty || isFieldReference))
                {
                    if (isFalsePositiveMethodInvocation != null && isFalsePositiveMethodInvocation(str, searchStr, pos))
                    {
                        return true;
                    }
                }
                int separatorPos;
                // separatorPos marks the '.' or the first character of "::" or "->" (the latter
                // two only for a C++ target), or -1 when the name is bare.
                if (str[pos - 1] == '.')
                {
                    separatorPos = pos - 1;
                }
                else
                {
                    if (ConverterGlobals.TargetLanguage == Language.CPlusCode && (str.Substring(pos - 2, 2) == "::" || str.Substring(pos - 2, 2) == "->"))
                    {
                        separatorPos = pos - 2;
                    }
                    else
                    {
                        separatorPos = -1;
                    }
                }
                if (separatorPos > -1)
                {
                    targetExpression = Utils.ExtractExpression(str, separatorPos, false).TrimEnd();
                    // An empty qualifier counts as no qualifier and falls to the else branch
                    // below.
                    if (targetExpression.Length > 0)
                    {
                        isDot = true;
                        // previousWord is derived from the text before the whole qualifier, not
                        // from the text between qualifier and name.
                        targetStartPos = str.LastIndexOf(targetExpression, pos - 1);
                        previousWord = Utils.GetExpressionPreviousTo(str.Substring(0, targetStartPos));
                        // For Unknown or custom-assembly members, a qualifier of System, or one
                        // starting with "System." (or "System::" for a C++ target), rejects the
                        // match.
                        if (assemblyId == AssemblyId.Unknown || assemblyId == AssemblyId.CustomAssemblyCode)
                        {
                            if (targetExpression == "System")
                            {
                                return true;
                            }
                            if (targetExpression.StartsWith("System.", System.StringComparison.Ordinal))
                            {
                                return true;
                            }
                            if (ConverterGlobals.TargetLanguage == Language.CPlusCode && targetExpression.StartsWith("System::", System.StringComparison.Ordinal))
                            {
                                return true;
                            }
                        }
                        // Finds the last separator inside the stripped qualifier. For
                        // two-character C++ separators the position is moved onto their second
                        // character, so Substring(lastDotPosition + 1) skips both: in "a::b" the
                        // "::" at 1 gives 2, and the identifier is read from index 3.
                        targetExpression = ExpressionHelper.Strip(targetExpression);
                        int lastDotPosition;
                        if (ConverterGlobals.TargetLanguage == Language.CPlusCode)
                        {
                            int lastColonColonPosition = Utils.LastIndexOfUnquoted(targetExpression, "::", targetExpression.Length - 1);
                            int lastArrowPosition = Utils.LastIndexOfUnquoted(targetExpression, "->", targetExpression.Length - 1);
                            int lastPeriodPosition = Utils.LastIndexOfUnquoted(targetExpression, ".", targetExpression.Length - 1);
                            if (lastPeriodPosition > lastColonColonPosition && lastPeriodPosition > lastArrowPosition)
                            {
                                lastDotPosition = lastPeriodPosition;
                            }
                            else
                            {
                                if (lastArrowPosition > lastColonColonPosition && lastArrowPosition > lastPeriodPosition)
                                {
                                    lastDotPosition = lastArrowPosition + 1;
                                }
                                else
                                {
                                    if (lastColonColonPosition > lastArrowPosition && lastColonColonPosition > lastPeriodPosition)
                                    {
                                        lastDotPosition = lastColonColonPosition + 1;
                                    }
                                    else
                                    {
                                        // Reached only when the qualifier holds none of the three
                                        // separators, so the whole qualifier is used below.
                                        lastDotPosition = -1;
                                    }
                                }
                            }
                        }
                        else
                        {
                            lastDotPosition = Utils.LastIndexOfUnquoted(targetExpression, ".", targetExpression.Length - 1);
                        }
                        if (lastDotPosition > -1)
                        {
                            targetIdentifier = Utils.Right(targetExpression.Substring(lastDotPosition + 1));
                        }
                        else
                        {
                            targetIdentifier = Utils.Right(targetExpression);
                        }
                        // A qualified name followed by neither '(' nor '=' is rejected when
                        // IsLegalVariableName accepts the qualifier's last identifier and the
                        // character before the separator is not ')'. With a plain variable
                        // qualifier, "obj.Foo;" is rejected, while in "Get().Foo;" str[4] is ')'
                        // and the match is kept. ToString and GetEnumerator are never rejected
                        // here.
                        switch (nextChar)
                        {
                            case '(':
                                break;
                            case '=':
                                break;
                            default:
                                if (searchStr != "ToString" && searchStr != "GetEnumerator" && pos > 1 && str[pos - 2] != ')' && ConverterGlobals.IsLegalVariableName(targetIdentifier))
                                {
                                    return true;
                                }
                                break;
                        }
                    }
                    else
                    {
                        // A separator with nothing before it leaves the match unqualified.
                        isDot = false;
                        targetIdentifier = "";
                        previousWord = "";
                        targetStartPos = pos;
                    }
                }
                else
                {
                    // Bare name: the expression is extracted at pos itself, and previousWord comes
                    // from that stripped expression, not from the text before pos.
                    targetExpression = Utils.ExtractExpression(str, pos, false).TrimEnd();
                    targetExpression = ExpressionHelper.Strip(targetExpression);
                    isDot = false;
                    targetIdentifier = "";
                    previousWord = Utils.GetExpressionPreviousTo(targetExpression);
                    targetStartPos = pos;
                }
            }
            else
            {
                // With empty context, only rules that read nextChar, refFlags or the variable
                // lookups can still reject the match.
                targetExpression = "";
                isDot = false;
                targetIdentifier = "";
                previousWord = "";
                targetStartPos = pos;
            }
            // Constructor matches must follow new, compared without case for VB. With no previous
            // word only this, super or base is allowed, and only when the trimmed line begins with
            // it, as in "base(x);".
            if (refFlags != null && refFlags.IsConstructor)
            {
                if (previousWord.Length == 0)
                {
                    if (searchStr == "this" || searchStr == "super" || searchStr == "base")
                    {
                        if (!str.TrimStart().StartsWith(searchStr))
                        {
                            return true;
                        }
                    }
                    else
                    {
                        return true;
                    }
                }
                else if (ConverterGlobals.SourceLanguage == Language.VBCode)
                {
                    if (!Utils.CompareStringsIgnoreCase(previousWord, JavaConstants.NewKeyword))
                    {
                        return true;
                    }
                }
                else if (previousWord != JavaConstants.NewKeyword)
                {
                    return true;
                }
            }
            else if (previousWord.Length > 0)
            {
                if (ConverterGlobals.SourceLanguage == Language.VBCode)
                {
                    if (Utils.CompareStringsIgnoreCase(previousWord, JavaConstants.NewKeyword))
                    {
                        return true;
                    }
                }
                else if (previousWord == JavaConstants.NewKeyword)
                {
                    return true;
                }
            }
            // A method with no return value that is neither a property nor a constructor must
            // begin its statement: any non-blank text before its target, as in "x = DoIt();",
            // rejects it.
            if (targetStartPos > 0 && !isFieldReference && refFlags != null && !refFlags.IsProperty && !refFlags.HasReturnValue && !refFlags.IsConstructor && str.Substring(0, targetStartPos).Trim().Length > 0)
            {
                return true;
            }
            // An access modifier before the name marks a declaration, and VB AddressOf marks a
            // delegate reference; either rejects.
            if (previousWord.Length > 0)
            {
                if (ConverterGlobals.SourceLanguage == Language.VBCode)
                {
                    if (Utils.CompareStringsIgnoreCase(previousWord, JavaConstants.PrivateKeyword) || Utils.CompareStringsIgnoreCase(previousWord, JavaConstants.PublicKeyword) || Utils.CompareStringsIgnoreCase(previousWord, JavaConstants.InternalKeyword) || Utils.CompareStringsIgnoreCase(previousWord, JavaConstants.ProtectedKeyword))
                    {
                        return true;
                    }
                    if (Utils.CompareStringsIgnoreCase(previousWord, "addressof"))
                    {
                        return true;
                    }
                }
                else if (previousWord == JavaConstants.PrivateKeyword || previousWord == JavaConstants.PublicKeyword || previousWord == JavaConstants.InternalKeyword || previousWord == JavaConstants.ProtectedKeyword)
                {
                    return true;
                }
            }
            // Type-position rules, applied to properties, field references and VB members whose
            // minimum parameter count is zero.
            if ((ConverterGlobals.SourceLanguage == Language.VBCode && refFlags != null && refFlags.MinParameterCount == 0) || (refFlags != null && refFlags.IsProperty || isFieldReference))
            {
                if (pos + searchStr.Length < str.Length)
                {
                    char ch;
                    // Inside an unquoted angle-bracket list, a name between '<' or ',' and '>',
                    // ',' or '<' is a type argument, as Foo in "List<Foo>".
                    if (Utils.FindUnquoted(str, pos, SepChar.Angle))
                    {
                        if (nextChar == '>' || nextChar == ',' || nextChar == '<')
                        {
                            ch = Utils.GetCharAtPreviousNonSpaceIndex(str, pos - 1);
                            if (ch == '<' || ch == ',')
                            {
                                return true;
                            }
                        }
                    }
                    string param;
                    // For a C++ target with '^' right after the name, param is the expression
                    // extracted from that '^'.
                    if (ConverterGlobals.TargetLanguage == Language.CPlusCode && nextChar == '^')
                    {
                        int longDecPos = str.IndexOf('^', pos);
                        param = Utils.ExtractExpression(str, longDecPos, false, false).Trim();
                    }
                    else
                    {
                        // Otherwise, when a space follows the name, param is extracted around the
                        // name's last character; with no space it stays empty and the type test is
                        // skipped.
                        if (str[pos + searchStr.Length] == ' ')
                        {
                            param = Utils.ExtractExpression(str, pos + searchStr.Length - 1, false, false).Trim();
                        }
                        else
                        {
                            param = "";
                        }
                    }
                    // An identifier that TypeHeuristics rates as a type or type parameter rejects
                    // the match.
                    if (param.Length > 0 && ExpressionHelper.IsIdentifier(param))
                    {
                        if (TypeHeuristics.IsLikelyTypeParam(param) || TypeHeuristics.IsLikelyType(param))
                        {
                            return true;
                        }
                    }
                }
                // For bare names, a type operator of the target language marks a type use:
                // "::typeid" after the name for C++, ".class" after it for Java, "typeof(" before
                // it for C#, "GetType(" before it for VB.
                if (!isDot && pos > 1)
                {
                    if (ConverterGlobals.TargetLanguage == Language.CPlusCode)
                    {
                        if (pos + searchStr.Length < str.Length && str.Substring(pos + searchStr.Length).StartsWith("::typeid", System.StringComparison.Ordinal))
                        {
                            return true;
                        }
                    }
                    else
                    {
                        if (ConverterGlobals.TargetLanguage == Language.JavaCode)
                        {
                            if (pos + searchStr.Length < str.Length && str.Substring(pos + searchStr.Length).StartsWith(".class", System.StringComparison.Ordinal))
                            {
                                return true;
                            }
                        }
                        else
                        {
                            if (ConverterGlobals.TargetLanguage == Language.CSharpCode)
                            {
                                if (str.Substring(0, pos).TrimEnd().EndsWith("typeof(", System.StringComparison.Ordinal))
                                {
                                    return true;
                                }
                            }
                            else
                            {
                                if (ConverterGlobals.TargetLanguage == Language.VBCode && str.Substring(0, pos).TrimEnd().EndsWith("GetType(", System.StringComparison.Ordinal))
                                {
                                    return true;
                                }
                            }
                        }
                    }
                    // A letter right after the name is accepted only when the word read from there
                    // is an operator keyword of the target language listed below; an empty word or
                    // any other word rejects.
                    if (previousWord.Length == 0)
                    {
                        if (char.IsLetter(nextChar))
                        {
                            string nextWord = Utils.GetWordAtIndex(str.Substring(pos + searchStr.Length));
                            if (nextWord.Length == 0)
                            {
                                return true;
                            }
                            bool isLanguageKeyWord = false;
                            if (ConverterGlobals.TargetLanguage == Language.CSharpCode)
                            {
                                if (nextWord == "is" || nextWord == "as" || nextWord == "in")
                                {
                                    isLanguageKeyWord = true;
                                }
                            }
                            else if (ConverterGlobals.TargetLanguage == Language.VBCode)
                            {
                                if (nextWord == "Is" || nextWord == "IsNot" || nextWord == "Or" || nextWord == "OrElse" || nextWord == "And" || nextWord == "AndAlso" || nextWord == "Then" || nextWord == "In")
                                {
                                    isLanguageKeyWord = true;
                                }
                            }
                            else
                            {
                                if (ConverterGlobals.TargetLanguage == Language.JavaCode)
                                {
                                    if (nextWord == "instanceof" || nextWord == "is")
                                    {
                                        isLanguageKeyWord = true;
                                    }
                                }
                                else
                                {
                                    if (ConverterGlobals.TargetLanguage == Language.CPlusCode)
                                    {
                                        if (nextWord == "in")
                                        {
                                            isLanguageKeyWord = true;
                                        }
                                    }
                                }
                            }
                            if (!isLanguageKeyWord)
                            {
                                return true;
                            }
                        }
                    }
                    else
                    {
                        // VB "Of" before the name marks a type argument.
                        if (ConverterGlobals.SourceLanguage == Language.VBCode && Utils.CompareStringsIgnoreCase(previousWord, "Of"))
                        {
                            return true;
                        }
                        // After a language keyword, modifiers, type-test operators and, for
                        // non-constructors, new mark declarations or type uses; each target
                        // language adds its own words.
                        if (ConverterGlobals.IsPreviousTokenALanguageKeyword(previousWord))
                        {
                            if (ConverterGlobals.TargetLanguage == Language.VBCode)
                            {
                                if (previousWord == "As" || (refFlags != null && !refFlags.IsConstructor && previousWord == "New" || (previousWord == "Is" || previousWord == "IsNot")))
                                {
                                    return true;
                                }
                            }
                            else
                            {
                                if (previousWord == "public" || previousWord == "private" || previousWord == "protected" || (refFlags != null && !refFlags.IsConstructor && previousWord == "new" || (previousWord == "static" || previousWord == "const" || previousWord == "abstract")))
                                {
                                    return true;
                                }
                                else
                                {
                                    if (ConverterGlobals.TargetLanguage == Language.CSharpCode)
                                    {
                                        if (previousWord == "internal" || previousWord == "readonly" || previousWord == "is" || previousWord == "as" || previousWord == "sealed" || previousWord == "override")
                                        {
                                            return true;
                                        }
                                    }
                                    else
                                    {
                                        if (ConverterGlobals.TargetLanguage == Language.CPlusCode)
                                        {
                                            if (previousWord == "internal" || previousWord == "initonly" || previousWord == "literal")
                                            {
                                                return true;
                                            }
                                        }
                                        else
                                        {
                                            if (ConverterGlobals.TargetLanguage == Language.JavaCode)
                                            {
                                                if (previousWord == "instanceof" || previousWord == "is" || previousWord == "final")
                                                {
                                                    return true;
                                                }
                                                // A Java target also rejects a name that opens a for
                                                // header, as in "for (Foo x : items)", whose prefix
                                                // collapses to "for(".
                                                string prefix = str.Substring(0, pos).Trim();
                                                if (prefix.Replace(" ", "") == JavaConstants.ForKeyword + "(")
                                                {
                                                    return true;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Field references: a following '(' rejects unless on the right-hand side; a '<' left
            // of the first '=' of a class-level assignment rejects; a bare name at ClassLevel that
            // is also a local variable rejects, because the local hides the field.
            if (isFieldReference)
            {
                if (nextChar == '(')
                {
                    if (!isRightHandSide)
                    {
                        return true;
                    }
                }
                else
                {
                    if (nextChar == '<')
                    {
                        if (isClassLevelAssignment)
                        {
                            int eqPos = Utils.FindFirstUnquoted(str, "=", 0);
                            if (eqPos == -1 || pos < eqPos)
                            {
                                return true;
                            }
                        }
                    }
                }
                if (!isDot && memberSerializationLevel == MemberSerializationLevel.ClassLevel && isLocalVariable != null && isLocalVariable(searchStr))
                {
                    return true;
                }
            }
            // The remaining rules check the match against the member's shape in refFlags; field
            // references pass null and skip them.
            if (refFlags != null)
            {
                // For a non-indexer written with '(' on the left-hand side, a non-VB property
                // rejects outright, and any non-blank text inside the parentheses rejects too.
                if (!refFlags.IsIndexer)
                {
                    if (nextChar == '(' && !isRightHandSide)
                    {
                        if (refFlags.IsProperty && ConverterGlobals.SourceLanguage != Language.VBCode)
                        {
                            return true;
                        }
                        int begPos = str.IndexOf('(', pos);
                        if (Utils.ExtractExpression(str, begPos, SepChar.Round).Trim().Length > 0)
                        {
                            return true;
                        }
                    }
                    else
                    {
                        // Otherwise only properties survive in non-VB source.
                        if (!refFlags.IsProperty && ConverterGlobals.SourceLanguage != Language.VBCode)
                        {
                            return true;
                        }
                        if (isDot)
                        {
                            // When the name is also a variable of the current class, a qualifier
                            // reaching that class rejects the match: the class name for a static
                            // variable, this, super, or a variable whose class or local type is
                            // the calling class.
                            bool isStatic;
                            if (isCurrentClassVariable != null && isCurrentClassVariable(searchStr, out isStatic))
                            {
                                if (isStatic && targetIdentifier == callingMethodsClassName)
                                {
                                    return true;
                                }
                                if (targetIdentifier == JavaConstants.SelfReference || targetIdentifier == JavaConstants.BaseReference)
                                {
                                    return true;
                                }
                                if (classVariableType != null && classVariableType(targetIdentifier, callingMethodsClassName) == callingMethodsClassName || localVariableType != null && localVariableType(targetIdentifier) == callingMethodsClassName)
                                {
                                    return true;
                                }
                            }
                            else
                            {
                                // For any other qualifier, the match is rejected when the
                                // qualifier's type owns a global variable of this name.
                                if (variableType != null && isGlobalVariableOfClass != null)
                                {
                                    string targetTypeName = variableType(targetExpression);
                                    if (isGlobalVariableOfClass(searchStr, targetTypeName))
                                    {
                                        return true;
                                    }
                                }
                            }
                        }
                        else
                        {
                            // An unqualified name that is also a local or current-class variable
                            // refers to that variable, so the match is rejected.
                            if (isLocalVariable != null && isLocalVariable(searchStr))
                            {
                                return true;
                            }
                            bool isStaticMember;
                            if (isCurrentClassVariable != null && isCurrentClassVariable(searchStr, out isStaticMember))
                            {
                                return true;
                            }
                        }
                    }
                }
                // Method-only checks on the text after the name; property matches skip them.
                if (!refFlags.IsProperty)
                {
                    if (str.Length > pos + searchStr.Length)
                    {
                        string nextExpression = str.Substring(pos + searchStr.Length);
                        if (ConverterGlobals.SourceLanguage == Language.VBCode)
                        {
                            // In VB, a name followed by a space and then a local variable is
                            // rejected.
                            if (isLocalVariable != null && nextExpression.StartsWith(" ", System.StringComparison.Ordinal))
                            {
                                string word = Utils.Right(nextExpression);
                                if (isLocalVariable(word))
                                {
                                    return true;
                                }
                            }
                            nextExpression = nextExpression.Trim();
                            // A two-character operator ending in '=' decides at once. "Foo <= 3"
                            // rejects; "Foo == 3" and "Foo != 3" are kept for a member with a
                            // return value and rejected otherwise, skipping all later checks. A
                            // single '=' after the name rejects.
                            if (nextExpression.Length >= 2)
                            {
                                if (nextExpression[1] == '=')
                                {
                                    return nextExpression[0] != '=' && nextExpression[0] != '!' || !refFlags.HasReturnValue;
                                }
                                else
                                {
                                    if (nextExpression[0] == '=')
                                    {
                                        return true;
                                    }
                                }
                            }
                        }
                        else
                        {
                            nextExpression = nextExpression.Trim();
                        }
                        // With an argument list and MaxParameterCount above zero, the argument
                        // count must lie between MinParameterCount and MaxParameterCount: "()"
                        // counts 0, "(a, b)" splits on unquoted commas into 2.
                        if (nextExpression.StartsWith("(", System.StringComparison.Ordinal))
                        {
                            int begPos = str.IndexOf("(", pos);
                            if (refFlags.MaxParameterCount > 0)
                            {
                                string paramString = Utils.ExtractExpression(str, begPos, SepChar.Round).Trim();
                                int paramCount;
                                if (paramString.Length == 0)
                                {
                                    paramCount = 0;
                                }
                                else
                                {
                                    paramCount = Utils.SplitUnquoted(paramString, ',').Length;
                                }
                                if (paramCount > refFlags.MaxParameterCount || paramCount < refFlags.MinParameterCount)
                                {
                                    return true;
                                }
                            }
                            // A method with no return value cannot be the target of a member
                            // access, so '.', '->' or '::' after its closing parenthesis, as in
                            // "DoIt().x", rejects.
                            if (!refFlags.HasReturnValue)
                            {
                                int endOfParenPos = Utils.FindMatch(str, begPos, SepChar.Round);
                                if (endOfParenPos > -1 && endOfParenPos + 1 < str.Length && (str[endOfParenPos + 1] == '.' || str.Substring(endOfParenPos + 1).StartsWith("->") || str.Substring(endOfParenPos + 1).StartsWith("::")))
                                {
                                    return true;
                                }
                            }
                        }
                        else
                        {
                            // No argument list follows: VB keeps only members with no maximum
                            // parameter count that return a value, and other sources reject.
                            if (ConverterGlobals.SourceLanguage == Language.VBCode)
                            {
                                if (refFlags.MaxParameterCount > 0)
                                {
                                    return true;
                                }
                                if (!refFlags.HasReturnValue)
                                {
                                    return true;
                                }
                            }
                            else
                            {
                                return true;
                            }
                        }
                    }
                    else
                    {
                        // The name ends the text: VB rejects only an indexer with required
                        // parameters, and other sources always reject.
                        if (ConverterGlobals.SourceLanguage == Language.VBCode)
                        {
                            if (refFlags.IsIndexer && refFlags.MinParameterCount > 0)
                            {
                                return true;
                            }
                        }
                        else
                        {
                            return true;
                        }
                    }
                }
            }
            // No rule matched, so the match stands as a real reference.
            return false;
        }

        /// <summary>
        /// Deletes each "(Of ...)" group found after pos together with its matching ')'. In "Bar(Of
        /// Integer)()" with pos 0, the group at 3 closes at 14, twelve characters go, and "Bar()"
        /// remains. A group with no match is left in place, and the search moves past it.
        /// </summary>
        private static void RemoveTypeArgumentLists(ref string str, int pos)
        {
            int ofPos = pos;
            while ((ofPos = Utils.FindFirstUnquoted(str, "(Of", ofPos + 1)) > pos)
            {
                int endPos = Utils.FindMatch(str, ofPos, SepChar.Round);
                if (endPos > -1)
                {
                    str = str.Remove(ofPos, 1 + endPos - ofPos);
                }
            }
        }
    }
}
