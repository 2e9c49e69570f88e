/*
 * Rewrites fragments of source text while code is converted between the VB, C# and C++ styles
 * named by CodeType, changing the string passed by ref in place. Nearly every method first locates
 * a name, member or call with StringSearchLibrary helpers, then checks what surrounds it (a
 * following parenthesis, an assignment operator, a matching bracket, the argument count) before
 * calling ReplaceStatement. The Global methods repeat this in a loop, restarting each search one
 * character after the previous match. Several branches read the shared ParseEnvironment.InputCode
 * and OutputCode settings, so those must be set before any call. Assignments become setter calls
 * in two stages: ReplaceObjectAssignment or IndexAssignmentVariables find the operator and
 * right-hand side, then ReplaceAssignmentAtIndex rebuilds the statement.
 */
using System;
using System.Collections.Generic;

internal static class StringParseLibrary
{
	#region Insert

    /// <summary>
    /// Sentinel object name meaning "after any object": GlobalReplacePropertyWithFunction compares
    /// against this constant, and GlobalReplaceMethod compares against the same literal text, and
    /// both then search only for "." plus the member name.
    /// </summary>
    internal const string Any = "<any>";
    /// <summary>
    /// Replaces the searchString occurrence at startIndex with insertString unless the surrounding
    /// text shows the rewrite must not happen. The guards look at what follows: a parenthesis, a
    /// member access, "-&gt;" or " As ". They also look at what precedes: a pointer or reference
    /// mark, a generic head, or either string already followed by a space. Only when every guard
    /// passes does the final ReplaceStatement run.
    /// </summary>
    internal static void InsertAfter(ref string theSource, int startIndex, string searchString, string insertString)
    {
        // First index after the matched text; the checks on following text run only when something
        // follows the match.
        int indexToInsertAt = (startIndex + searchString.Length);
        if (indexToInsertAt < theSource.Length)
        {
            char nextChar = StringSearchLibrary.NextChar(theSource, indexToInsertAt);
            if (nextChar == '(')
            {
                // When the output is VB, a following parenthesis never blocks the replacement; the
                // checks below apply only to other output languages.
                if (ParseEnvironment.OutputCode != CodeType.VBCode)
                {
                    if (ParseEnvironment.InputCode == CodeType.VBCode)
                    {
                        // For VB input, a name right after " Function ", " Sub " or " Property "
                        // is the declared member and is left as it is.
                        string strippedSource = theSource.Substring(0, startIndex);
                        if (strippedSource.EndsWith(" Function ") || strippedSource.EndsWith(" Sub ") || strippedSource.EndsWith(" Property "))
                        {
                            // this is a method declaration
                            // parentheses need to stay here
                            return;
                        }
                    }
                    else
                    {
                        // For other input languages, a name followed by '(' is left alone unless
                        // it comes right after NewObjectWord and a space, or, when C++ is the
                        // input or output, right after '='. Those two contexts are the only calls
                        // that still get rewritten.
                        if (!theSource.Substring(0, startIndex).EndsWith(LanguageKeywords.NewObjectWord + " ")
                            && !((ParseEnvironment.OutputCode == CodeType.CPlusCode || ParseEnvironment.InputCode == CodeType.CPlusCode) && StringSearchLibrary.PreviousChar(theSource, startIndex - 1) == '='))
                        {
                            // this is a method call
                            // parentheses need to stay here
                            return;
                        }
                    }
                }
            }
            else
            {
                // A match followed by a member access, with VB or C# input and an insertString
                // ending in '?', gets insertString without its trailing '?', for example "int?"
                // becomes "int" in front of the dot.
                if (nextChar == '.')
                {
                    if ((ParseEnvironment.InputCode == CodeType.VBCode || ParseEnvironment.InputCode == CodeType.CSharpCode))
                    {
                        if (insertString.EndsWith("?"))
                        {
                            StringSearchLibrary.ReplaceStatement(ref theSource, startIndex, searchString.Length, insertString.TrimEnd('?'));
                            return;
                        }
                    }
                }
                if (ParseEnvironment.InputCode == CodeType.CPlusCode)
                {
                    // In C++ input, a name followed by "->" is a pointer used for member access
                    // and is left unchanged.
                    if (nextChar == '-' && theSource.Substring(indexToInsertAt).StartsWith("->"))
                    {
                        return;
                    }
                }
            }
            // In VB input, a name followed by " As " is the name in an As clause and is not
            // replaced.
            if (ParseEnvironment.InputCode == CodeType.VBCode && theSource.Substring(indexToInsertAt).StartsWith(" As "))
            {
                return;
            }
        }
        // The checks on preceding text run only when the match is not at the very start of the
        // source.
        if (startIndex > 0)
        {
            char previousChar = StringSearchLibrary.PreviousChar(theSource, startIndex - 1);
            // A '^', '*' or '&' before the match leaves it unchanged when C++ is either the input
            // or the output language.
            if (previousChar == '^' || previousChar == '*' || previousChar == '&')
            {
                if (ParseEnvironment.InputCode == CodeType.CPlusCode || ParseEnvironment.OutputCode == CodeType.CPlusCode)
                {
                    return;
                }
            }
            else if (previousChar == '>')
            {
                // When the match follows a closing '>', this finds the '<' that opens that bracket
                // pair. If the text before it already ends with searchString or insertString, the
                // match is left alone.
                int i = theSource.LastIndexOf('>', startIndex - 1);
                int j = StringSearchLibrary.FindOpeningDelimiter(theSource, i, BracketTypes.Angle);
                if (j > -1)
                {
                    // TrimEnd with an empty array trims trailing whitespace, so spaces between the
                    // name and '<' do not prevent the comparison.
                    string strippedSource = theSource.Substring(0, j).TrimEnd(new char[0]);
                    if (strippedSource.EndsWith(searchString) || strippedSource.EndsWith(insertString))
                    {
                        return;
                    }
                }
            }
            else if (theSource.Substring(0, startIndex).EndsWith(searchString + " ")
                || theSource.Substring(0, startIndex).EndsWith(insertString + " "))
            {
                return;
            }
        }
        // Reached only when no guard returned; the whole searchString span is overwritten with
        // insertString.
        StringSearchLibrary.ReplaceStatement(ref theSource, startIndex, searchString.Length, insertString);
    }
	#endregion
	
	#region Replace parentheses
	
    /// <summary>
    /// startIndex must be the index of the dot. When "." + objectName follows there as a whole
    /// word, only the name after the dot is replaced and true is returned. Any other text returns
    /// false and leaves methodName unchanged.
    /// </summary>
    internal static bool ReplaceMethodAssignment(ref string methodName, int startIndex, string objectName, string insertString)
    {
        if (startIndex < methodName.Length && methodName.Substring(startIndex).StartsWith("." + objectName, StringComparison.Ordinal))
        {
            // method assignment
            if (StringFunctions.IsWholeWord(methodName, objectName, startIndex + 1))
            {
                StringSearchLibrary.ReplaceStatement(ref methodName, startIndex + 1, objectName.Length, insertString);
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// Turns an indexer such as "a[i]" into a method call when it has exactly parameterCount
    /// arguments. A read becomes "a.strAdd1(i)". An assigned indexer such as "a[i] = 5" becomes
    /// "a(i) = 5", then "a.strAdd2(i) = 5", and ReplaceAssignmentAtIndex finally makes it
    /// "a.strAdd2(i, 5)". An indexer that is absent or empty leaves strBlock as it was.
    /// </summary>
    internal static void ArrayIndexersToLindexFunction(ref string strBlock, int startIndex, int parameterCount, string strAdd1, string strAdd2)
    {
        int parenthesesStartIndex;
        // Proceeds only when the first non-whitespace text at startIndex is '['; TrimStart with an
        // empty array trims whitespace.
        if (startIndex < strBlock.Length && strBlock.Substring(startIndex).TrimStart(new char[0]).StartsWith("[", StringComparison.Ordinal))
        {
            parenthesesStartIndex = strBlock.IndexOf('[', startIndex);
            // When '[' is not right at startIndex, one space directly before it is removed and the
            // index is shifted back by one. If several spaces separate them, only the last one
            // goes.
            if (parenthesesStartIndex != startIndex)
            {
                // means that there is a space between an array identifier and its parentheses
                if (strBlock[parenthesesStartIndex - 1] == ' ')
                {
                    strBlock = strBlock.Remove(parenthesesStartIndex - 1, 1);
                    parenthesesStartIndex -= 1;
                }
            }
        }
        else
        {
            return;
        }
        string parentheses = StringSearchLibrary.FindContainedString(strBlock, parenthesesStartIndex, BracketTypes.Square);
        // An empty "[]" has no arguments to convert and is left untouched.
        if (parentheses.Trim().Length > 0)
        {
            if (parameterCount == StringSearchLibrary.Parse(parentheses, ',').Length)
            {
                int parenthesesEndIndex = StringSearchLibrary.FindMatchingDelimiter(strBlock, parenthesesStartIndex, BracketTypes.Square);
                if (parenthesesEndIndex > -1)
                {
                    string assignedValue, assignment;
                    // The assignment must be detected while the square brackets still exist,
                    // because IndexAssignmentVariables locates the closing ']' to find the
                    // operator after it.
                    bool assignMethodIndex = StringParseLibrary.IndexAssignmentVariables(strBlock, parenthesesStartIndex, out assignedValue, out assignment);
                    // Each bracket is swapped for a single character, so lengths do not change and
                    // parenthesesEndIndex still points at the closing bracket for the second swap.
                    StringSearchLibrary.ReplaceStatement(ref strBlock, parenthesesStartIndex, 1, "(");
                    StringSearchLibrary.ReplaceStatement(ref strBlock, parenthesesEndIndex, 1, ")");
                    if (assignMethodIndex)
                    {
                        // The member name is inserted before the '(', so it begins at
                        // parenthesesStartIndex + 1, which is the index passed on to
                        // ReplaceAssignmentAtIndex.
                        strBlock = strBlock.Insert(parenthesesStartIndex, "." + strAdd2);
                        StringParseLibrary.ReplaceAssignmentAtIndex(ref strBlock, strAdd2, parenthesesStartIndex + 1, assignment, assignedValue, strAdd2);
                    }
                    else
                    {
                        strBlock = strBlock.Insert(parenthesesStartIndex, "." + strAdd1);
                    }
                }
            }
        }
    }
    /// <summary>
    /// Finds every occurrence of the member newObjectName and rewrites it. Where the member is the
    /// target of an assignment and assignFunctionName is set, the assignment becomes a setter call.
    /// Otherwise, when newFunctionName is set, the member becomes a parameterless call. With
    /// objectName "&lt;any&gt;", "Text", "setText" and "getText", "x.Text = y;" becomes
    /// "x.setText(y);" and "z = x.Text;" becomes "z = x.getText();".
    /// </summary>
    internal static void GlobalReplaceMethod(ref string strBlock, string objectName, string newObjectName, string assignFunctionName, string newFunctionName, bool wholeWord)
    {
        string searchString;
        // The search text depends on objectName: "<any>" looks for "." plus the member, an empty
        // name looks for the bare member, and anything else looks for "object.member".
        if (objectName == "<any>")
        {
            searchString = "." + newObjectName;
        }
        else if (objectName.Length == 0)
        {
            searchString = newObjectName;
        }
        else
        {
            searchString = objectName + "." + newObjectName;
        }
        // Starting at -1 makes the first search begin at index 0; each later search begins one
        // character past the previous match.
        int objIndex = -1;
        while ((objIndex = StringSearchLibrary.FindWholeWord(strBlock, searchString, objIndex + 1, false, wholeWord)) > -1)
        {
            int startIndex;
            if (objectName == "<any>")
            {
                // In "<any>" mode a dot preceded by a space has no object in front of it and is
                // skipped; otherwise startIndex moves past the dot onto the member name.
                if (objIndex > 0 && strBlock[objIndex - 1] == ' ')
                {
                    continue;
                }
                startIndex = objIndex + 1;
            }
            else if (objectName.Length > 0)
            {
                // For a named object, startIndex skips the object name and its dot so that it
                // points at the member name.
                startIndex = objIndex + objectName.Length + 1;
            }
            else
            {
                // In bare-name mode, a match that is part of a longer word is skipped.
                if (CharacterHelper.IsInsideWord(strBlock, objIndex))
                {
                    continue;
                }
                startIndex = objIndex;
            }
            string assignValue, assignment;
            bool test;
            int parentheseIndex;
            if (assignFunctionName.Length > 0 && StringParseLibrary.ReplaceObjectAssignment(strBlock, newObjectName, startIndex, out assignValue, out assignment))
            {
                // A trailing semicolon is removed from both the block and the assigned value
                // before the rewrite, so the rebuilt call does not contain it, and it is
                // reattached afterwards.
                if (strBlock.EndsWith(";", StringComparison.Ordinal))
                {
                    strBlock = strBlock.TrimEnd(new char[] { ';' });
                    assignValue = assignValue.TrimEnd(new char[] { ';' });
                    test = true;
                }
                else
                {
                    test = false;
                }
                StringParseLibrary.ReplaceAssignmentAtIndex(ref strBlock, newObjectName, startIndex, assignment, assignValue, assignFunctionName);
                if (test)
                {
                    strBlock = strBlock + ";";
                }
            }
            else if (newFunctionName.Length > 0)
            {
                // parentheseIndex is just past the member name. The name is replaced by
                // newFunctionName + "()" only when it ends the text or is not already followed by
                // '(', so existing calls keep their arguments.
                parentheseIndex = startIndex + newObjectName.Length;
                if (parentheseIndex == strBlock.Length || StringSearchLibrary.NextChar(strBlock, parentheseIndex) != '(')
                {
                    StringSearchLibrary.ReplaceStatement(ref strBlock, startIndex, newObjectName.Length, newFunctionName + "()");
                }
            }
        }
    }
    /// <summary>
    /// Performs the same assignment-or-getter rewrite as one iteration of GlobalReplaceMethod, but
    /// only at the single position startIndex, which must point at objectName.
    /// </summary>
    internal static void ReplaceAssignment(ref string strBlock, string objectName, string assignFunctionName, string newFunctionName, bool needsVariable, int startIndex)
    {
        string assignValue, assignment;
        if (assignFunctionName.Length > 0 && StringParseLibrary.ReplaceObjectAssignment(strBlock, objectName, startIndex, out assignValue, out assignment))
        {
            bool test;
            if (strBlock.EndsWith(";", StringComparison.Ordinal))
            {
                strBlock = strBlock.TrimEnd(new char[] { ';' });
                assignValue = assignValue.TrimEnd(new char[] { ';' });
                test = true;
            }
            else
            {
                test = false;
            }
            StringParseLibrary.ReplaceAssignmentAtIndex(ref strBlock, objectName, startIndex, assignment, assignValue, assignFunctionName);
            if (test)
            {
                strBlock = strBlock + ";";
            }
        }
        else if (newFunctionName.Length > 0)
        {
            int parentheseIndex = startIndex + objectName.Length;
            if (parentheseIndex == strBlock.Length || StringSearchLibrary.NextChar(strBlock, parentheseIndex) != '(')
            {
                StringSearchLibrary.ReplaceStatement(ref strBlock, startIndex, objectName.Length, newFunctionName + "()");
            }
        }
    }
    /// <summary>
    /// Rebuilds "left op value" as a call to destObjectName. For "=", "x.Text = y" with startIndex
    /// 2 becomes "x.setText(y)". For a compound operator, "x.Count += 2" becomes
    /// "x.setCount(x.Count + 2)", because the whole left side is repeated inside the call.
    /// Arguments already in parentheses at the end of the left side, such as the "(i)" left by
    /// ArrayIndexersToLindexFunction, are moved in front of the value.
    /// </summary>
    internal static void ReplaceAssignmentAtIndex(ref string strBlock, string objectName, int startIndex, string assignObjectName, string assignValue, string destObjectName)
    {
        bool test = false;
        if (strBlock.EndsWith(";", StringComparison.Ordinal))
        {
            strBlock = strBlock.TrimEnd(new char[] { ';' });
            assignValue = assignValue.TrimEnd(new char[] { ';' });
            test = true;
        }
        // The operator is expected in strBlock. Everything from its first whole-word occurrence
        // onward is cut off, so strBlock keeps only the trimmed left side and assignValue supplies
        // the right side.
        int i = StringSearchLibrary.FindWholeWord(strBlock, assignObjectName, 0);
        strBlock = strBlock.Substring(0, i).TrimEnd(new char[0]);
        string strippedSource = strBlock.Trim();
        int parenthesesEndIndex, parenthesesStartIndex;
        string objInnerSource, objInnerValue;
        // A left side ending in ')' has its parenthesized list removed; for example "a.set(i)"
        // leaves "a.set", and its contents "i" become the leading argument "i, ".
        if (strBlock[strBlock.Length - 1] == ')')
        {
            parenthesesEndIndex = strBlock.Length - 1;
            parenthesesStartIndex = StringSearchLibrary.FindOpeningDelimiter(strBlock, parenthesesEndIndex, BracketTypes.Round);
            objInnerSource = StringSearchLibrary.FindContainedString(strBlock, parenthesesStartIndex, parenthesesEndIndex).Trim();
            if (objInnerSource.Length > 0)
            {
                objInnerValue = objInnerSource + ", ";
            }
            else
            {
                objInnerValue = "";
            }
            strBlock = strBlock.Remove(parenthesesStartIndex, 1 + parenthesesEndIndex - parenthesesStartIndex);
        }
        else
        {
            objInnerValue = "";
        }
        string assignment;
        if (assignObjectName == "=")
        {
            assignment = destObjectName + "(" + objInnerValue + assignValue + ")";
        }
        else if (assignObjectName == "+=" || assignObjectName == "-=" || assignObjectName == "*=" || assignObjectName == "/=")
        {
            // The operator's first character becomes the binary operator, so "-=" produces "left -
            // value". Operators other than the five listed return without building a call.
            char arithmeticString = assignObjectName[0];
            assignment = destObjectName + "(" + objInnerValue + strippedSource + " " + arithmeticString + " " + assignValue + ")";
        }
        else
        {
            return;
        }
        // startIndex must still lie inside the shortened left side, because the member name found
        // there is overwritten with the built call.
        StringSearchLibrary.ReplaceStatement(ref strBlock, startIndex, objectName.Length, assignment);
        if (test)
        {
            strBlock = strBlock + ";";
        }
    }
    /// <summary>
    /// Decides whether objectName at startIndex is the target of "=", "+=", "-=", "*=" or "/=". If
    /// so, it returns true with the operator in assignment and the trimmed text after the operator
    /// in rightObject. Otherwise both outputs are empty and the result is false.
    /// </summary>
    internal static bool ReplaceObjectAssignment(string strBlock, string objectName, int startIndex, out string rightObject, out string assignment)
    {
        rightObject  = "";
        assignment = "";
        // previousObject is the expression ending at the member name. The subtraction gives the
        // index where that expression starts, and for VB output the text before that index must be
        // blank, meaning the assignment starts the statement.
        string previousObject = StringSearchLibrary.Before(strBlock, startIndex + objectName.Length, false);
        if (ParseEnvironment.OutputCode == CodeType.VBCode
            && strBlock.Substring(0, startIndex - (previousObject.Length - objectName.Length)).Trim().Length != 0)
        {
            return false;
        }
        else if (strBlock.Substring(startIndex + objectName.Length).Trim().StartsWith("=", StringComparison.Ordinal)
            && !strBlock.Substring(startIndex + objectName.Length).Trim().StartsWith("==", StringComparison.Ordinal))
        {
            assignment = "=";
        }
        else if (strBlock.Substring(startIndex + objectName.Length).Trim().StartsWith("+=", StringComparison.Ordinal))
        {
            assignment = "+=";
        }
        else if (strBlock.Substring(startIndex + objectName.Length).Trim().StartsWith("-=", StringComparison.Ordinal))
        {
            assignment = "-=";
        }
        else if (strBlock.Substring(startIndex + objectName.Length).Trim().StartsWith("*=", StringComparison.Ordinal))
        {
            assignment = "*=";
        }
        else if (strBlock.Substring(startIndex + objectName.Length).Trim().StartsWith("/=", StringComparison.Ordinal))
        {
            assignment = "/=";
        }
        if (assignment.Length > 0)
        {
            // The first occurrence of the operator after the name is the detected one, since only
            // whitespace separates the name from it.
            int equalsIndex = strBlock.IndexOf(assignment, startIndex + objectName.Length);
            if (ParseEnvironment.OutputCode == CodeType.CSharpCode)
            {
                // For C# output, a plain "=" that lies inside curly braces still counts as an
                // assignment but yields an empty right side.
                if (assignment == "=" && StringSearchLibrary.IsInside(strBlock, equalsIndex, BracketTypes.Curly))
                {
                    rightObject = "";
                }
                else
                {
                    rightObject = strBlock.Substring(equalsIndex + assignment.Length).Trim();
                }
            }
            else
            {
                rightObject = strBlock.Substring(equalsIndex + assignment.Length).Trim();
            }
            return true;
        }
        return false;
    }
    /// <summary>
    /// Performs the same operator detection as ReplaceObjectAssignment for an indexer. startIndex
    /// must be the '[' index, and the operator is looked for after its matching ']'. The result is
    /// false when no matching bracket exists.
    /// </summary>
    internal static bool IndexAssignmentVariables(string source, int startIndex, out string rightObject, out string assignment)
    {
        rightObject = "";
        assignment = "";
        string previousObject = StringSearchLibrary.Before(source, startIndex, false);
        // For VB output, the indexer counts as an assignment target only when nothing but the
        // preceding object expression stands before the bracket.
        if (ParseEnvironment.OutputCode == CodeType.VBCode
            && source.Substring(0, startIndex).Trim() != previousObject.Trim())
        {
            return false;
        }
        else
        {
            int i = StringSearchLibrary.FindMatchingDelimiter(source, startIndex, BracketTypes.Square);
            if (i > -1)
            {
                // this source contains an index
                if (source.Substring(i + 1).Trim().StartsWith("=", StringComparison.Ordinal)
                    && !source.Substring(i + 1).Trim().StartsWith("==", StringComparison.Ordinal))
                {
                    assignment = "=";
                }
                else if (source.Substring(i + 1).Trim().StartsWith("+=", StringComparison.Ordinal))
                {
                    assignment = "+=";
                }
                else if (source.Substring(i + 1).Trim().StartsWith("-=", StringComparison.Ordinal))
                {
                    assignment = "-=";
                }
                else if (source.Substring(i + 1).Trim().StartsWith("*=", StringComparison.Ordinal))
                {
                    assignment = "*=";
                }
                else if (source.Substring(i + 1).Trim().StartsWith("/=", StringComparison.Ordinal))
                {
                    assignment = "/=";
                }
                if (assignment.Length > 0)
                {
                    // The search starts just after ']', where only whitespace precedes the
                    // operator, so its first occurrence is the operator itself.
                    int equalsIndex = source.IndexOf(assignment, i + 1);
                    rightObject = source.Substring(equalsIndex + assignment.Length).Trim();
                    return true;
                }
            }
        }
        return false;
    }
    /// <summary>
    /// When objectName at startIndex is followed by empty parentheses, both parentheses are removed
    /// and the name is replaced by strAdd, so "x.Count()" with strAdd "Size" becomes "x.Size". Any
    /// argument inside the parentheses leaves the text unchanged.
    /// </summary>
    internal static void ReplaceParameterlessMethod(ref string strBlock, string objectName, int startIndex, string strAdd)
    {
        if (StringSearchLibrary.NextChar(strBlock, startIndex + objectName.Length) == '(')
        {
            int objParenthesesIndex = strBlock.IndexOf('(', startIndex + objectName.Length);
            if (StringSearchLibrary.NextChar(strBlock, objParenthesesIndex + 1) == ')')
            {
                int objClosingParenthesesIndex = StringSearchLibrary.FindMatchingDelimiter(strBlock, objParenthesesIndex, BracketTypes.Round);
                if (objClosingParenthesesIndex > -1)
                {
                    // The closing parenthesis is removed first so that the opening index stays
                    // valid; both lie after the name, so startIndex is unaffected.
                    strBlock = strBlock.Remove(objClosingParenthesesIndex, 1);
                    strBlock = strBlock.Remove(objParenthesesIndex, 1);
                    StringSearchLibrary.ReplaceStatement(ref strBlock, startIndex, objectName.Length, strAdd);
                }
            }
        }
    }
    /// <summary>
    /// Replaces a one-argument call "functionName(arg)" with a member access on the argument. With
    /// member "length", converter "String.valueOf" and addParentheses, Len("abc") becomes
    /// "abc".length(). A non-string argument n becomes String.valueOf(n).length(). Empty argument
    /// lists and lists with more than one argument are skipped.
    /// </summary>
    internal static void GlobalReplaceFunctionWithMember(ref string strBlock, string functionName, string memberName, string converterName, bool addParentheses)
    {
        int objIndex = -1;
        while ((objIndex = StringSearchLibrary.FindWholeWord(strBlock, functionName, objIndex + 1, true, true)) > -1)
        {
            if (StringSearchLibrary.NextChar(strBlock, objIndex + functionName.Length) == '(')
            {
                // This is the '(' directly after the name, since NextChar has just confirmed that
                // one follows.
                int parenthesesIndex = strBlock.IndexOf('(', objIndex);
                string parentheseString = StringSearchLibrary.FindContainedString(strBlock, parenthesesIndex, BracketTypes.Round).Trim();
                if (parentheseString.Length > 0 && StringSearchLibrary.Parse(parentheseString, ',').Length == 1)
                {
                    int closingIndex = StringSearchLibrary.FindMatchingDelimiter(strBlock, parenthesesIndex, BracketTypes.Round);
                    string memberCall = "." + memberName + (addParentheses ? "()" : "");
                    // Quoted literals, and string expressions when the converter is a string
                    // conversion, already have the member, so the converter call is not wrapped
                    // around them.
                    if (StringPreparationLibrary.IsAQuote(parentheseString)
                        || ((converterName == "Convert.ToString" || converterName == "String.valueOf") && ExpressionTypes.IsStringExpression(parentheseString)))
                    {
                        // the value can call the member itself
                        StringSearchLibrary.ReplaceStatement(ref strBlock, objIndex, 1 + closingIndex - objIndex, parentheseString + memberCall);
                    }
                    else
                    {
                        StringSearchLibrary.ReplaceStatement(ref strBlock, objIndex, 1 + closingIndex - objIndex, converterName + "(" + parentheseString + ")" + memberCall);
                    }
                }
            }
        }
    }
    /// <summary>
    /// Renames methodName to newMethodName wherever it is called with exactly parameterCount
    /// arguments, and returns true if at least one call was renamed. Names not followed by '(' are
    /// ignored. Only the name is replaced, so the argument list stays as it was.
    /// </summary>
    internal static bool GlobalRenameMethod(ref string strBlock, string methodName, string newMethodName, int parameterCount)
    {
        bool replaced = false;
        int objIndex = -1;
        while ((objIndex = StringSearchLibrary.FindWholeWordInCode(strBlock, methodName, objIndex + 1, false, true)) > -1)
        {
            if (StringSearchLibrary.NextChar(strBlock, objIndex + methodName.Length) == '(')
            {
                int parenthesesIndex = strBlock.IndexOf('(', objIndex);
                string parentheseString = StringSearchLibrary.FindContainedString(strBlock, parenthesesIndex, BracketTypes.Round).Trim();
                // An empty argument list matches only parameterCount 0, and a non-empty list never
                // matches 0.
                if (parentheseString.Length == 0 && parameterCount > 0)
                {
                    continue;
                }
                else if (parentheseString.Length > 0 && parameterCount == 0)
                {
                    continue;
                }
                // The && binds before the ||, so this reads as "both empty and zero, or the
                // comma-separated count equals parameterCount".
                if (parentheseString.Length == 0 && parameterCount == 0 || StringSearchLibrary.Parse(parentheseString, ',').Length == parameterCount)
                {
                    StringSearchLibrary.ReplaceStatement(ref strBlock, objIndex, methodName.Length, newMethodName);
                    replaced = true;
                }
            }
        }
        return replaced;
    }
    /// <summary>
    /// Applies the same argument-count check and rename as GlobalRenameMethod, but only to the call
    /// starting at startIndex, which must point at methodName.
    /// </summary>
    internal static void RenameMethodAtIndex(ref string strBlock, string methodName, int startIndex, string newMethodName, int parameterCount)
    {
        if (StringSearchLibrary.NextChar(strBlock, startIndex + methodName.Length) == '(')
        {
            int parenthesesIndex = strBlock.IndexOf('(', startIndex);
            string parentheseString = StringSearchLibrary.FindContainedString(strBlock, parenthesesIndex, BracketTypes.Round).Trim();
            if (parentheseString.Length == 0 && parameterCount > 0)
            {
                return;
            }
            else if (parentheseString.Length > 0 && parameterCount == 0)
            {
                return;
            }
            if (parentheseString.Length == 0 && parameterCount == 0 || StringSearchLibrary.Parse(parentheseString, ',').Length == parameterCount)
            {
                StringSearchLibrary.ReplaceStatement(ref strBlock, startIndex, methodName.Length, newMethodName);
            }
        }
    }
    /// <summary>
    /// Replaces "object.property" with "functionName(object)"; for example, with Any, "Length" and
    /// "len", "s.Length" becomes "len(s)". An empty objectName returns without changes. With
    /// ObjectMatch.Exact and a named object, the expression before the dot must equal objectName.
    /// </summary>
    internal static void GlobalReplacePropertyWithFunction(ref string strBlock, string objectName, string propertyName, string functionName, ObjectMatch matchMode)
    {
        string searchString;
        if (objectName == Any)
        {
            searchString = "." + propertyName;
        }
        else if (objectName.Length == 0)
        {
            return;
        }
        else
        {
            searchString = objectName + "." + propertyName;
        }
        int objIndex = -1;
        while ((objIndex = StringSearchLibrary.FindWholeWord(strBlock, searchString, objIndex + 1, false, true)) > -1)
        {
            int periodIndex = strBlock.IndexOf('.', objIndex);
            // For non-VB output, a property followed by '(' is a method call and is skipped; for
            // VB output no such check is made.
            if (ParseEnvironment.OutputCode == CodeType.VBCode || StringSearchLibrary.NextChar(strBlock, periodIndex + 1 + propertyName.Length) != '(')
            {
                string objectString = StringSearchLibrary.Before(strBlock, periodIndex, false).Trim();
                if (objectString.Length > 0)
                {
                    if (matchMode != ObjectMatch.Exact || objectName == Any || objectString == objectName)
                    {
                        // objectIndex is where the object expression starts. endIndex is the last
                        // character of the property name, so the replaced span covers the object
                        // through the property.
                        int objectIndex = strBlock.LastIndexOf(objectString, periodIndex);
                        int endIndex = periodIndex + propertyName.Length;
                        StringSearchLibrary.ReplaceStatement(ref strBlock, objectIndex, 1 + endIndex - objectIndex, functionName + "(" + objectString + ")");
                    }
                }
            }
        }
    }
    /// <summary>
    /// Appends call parentheses to a property: "obj.Prop" becomes "obj.methodName()". Only the
    /// property name is overwritten, so the object text stays. objectName is searched literally
    /// here, with no Any handling. Exact mode requires the text before the dot to equal objectName.
    /// </summary>
    internal static void GlobalReplacePropertyWithMethod(ref string strBlock, string objectName, string propertyName, string methodName, ObjectMatch matchMode)
    {
        int objIndex = -1;
        while ((objIndex = StringSearchLibrary.FindWholeWord(strBlock, objectName + "." + propertyName, objIndex + 1, false, true)) > -1)
        {
            int periodIndex = strBlock.IndexOf('.', objIndex);
            string objectString = StringSearchLibrary.Before(strBlock, periodIndex, false).Trim();
            if (matchMode != ObjectMatch.Exact || objectString == objectName)
            {
                if (ParseEnvironment.OutputCode == CodeType.VBCode || StringSearchLibrary.NextChar(strBlock, periodIndex + 1 + propertyName.Length) != '(')
                {
                    StringSearchLibrary.ReplaceStatement(ref strBlock, periodIndex + 1, propertyName.Length, methodName + "()");
                }
            }
        }
    }
    /// <summary>
    /// Turns a parameterless member call "obj.method()" into "functionName(obj)", for example
    /// "s.ToUpper()" becoming "upper(s)". For C++ input, "obj-&gt;method()" is rewritten the same
    /// way. The result is true if any call was rewritten.
    /// </summary>
    internal static bool GlobalReplaceMethodWithFunction(ref string strBlock, string methodName, string functionName)
    {
        bool replaced = false;
        int objIndex = -1;
        while ((objIndex = StringSearchLibrary.FindWholeWord(strBlock, "." + methodName + "()", objIndex + 1, false, true)) > -1)
        {
            string objectString = StringSearchLibrary.Before(strBlock, objIndex, false).Trim();
            if (objectString.Length > 0)
            {
                int objectIndex = strBlock.LastIndexOf(objectString, objIndex);
                // IndexOf("()") + 1 is the index of the ')', so the replaced span runs from the
                // object's start through the closing parenthesis.
                int closingIndex = strBlock.IndexOf("()", objIndex) + 1;
                StringSearchLibrary.ReplaceStatement(ref strBlock, objectIndex, 1 + closingIndex - objectIndex, functionName + "(" + objectString + ")");
                replaced = true;
            }
        }
        if (ParseEnvironment.InputCode == CodeType.CPlusCode)
        {
            // pointer member access
            objIndex = -1;
            while ((objIndex = StringSearchLibrary.FindWholeWord(strBlock, "->" + methodName + "()", objIndex + 1, false, true)) > -1)
            {
                string objectString = StringSearchLibrary.Before(strBlock, objIndex, false).Trim();
                if (objectString.Length > 0)
                {
                    int objectIndex = strBlock.LastIndexOf(objectString, objIndex);
                    int closingIndex = strBlock.IndexOf("()", objIndex) + 1;
                    StringSearchLibrary.ReplaceStatement(ref strBlock, objectIndex, 1 + closingIndex - objectIndex, functionName + "(" + objectString + ")");
                    replaced = true;
                }
            }
        }
        return replaced;
    }
    /// <summary>
    /// Renames calls to methodName that have an empty argument list and drops the parentheses, so
    /// "name()" becomes "newMethodName". If the matching ')' is not found, the name is still
    /// renamed but the '(' remains. The result is true if anything changed.
    /// </summary>
    internal static bool GlobalReplaceParameterlessMethod(ref string strBlock, string methodName, string newMethodName)
    {
        bool replaced = false;
        int objIndex = -1;
        while ((objIndex = StringSearchLibrary.FindWholeWordInCode(strBlock, methodName, objIndex + 1, false, true)) > -1)
        {
            if (StringSearchLibrary.NextChar(strBlock, objIndex + methodName.Length) == '(')
            {
                int parenthesesIndex = strBlock.IndexOf('(', objIndex);
                string parentheseString = StringSearchLibrary.FindContainedString(strBlock, parenthesesIndex, BracketTypes.Round).Trim();
                if (parentheseString.Length == 0)
                {
                    int closingIndex = StringSearchLibrary.FindMatchingDelimiter(strBlock, parenthesesIndex, BracketTypes.Round);
                    if (closingIndex > -1)
                    {
                        // The closing parenthesis is removed before the opening one so that
                        // parenthesesIndex still points at the '('; both follow the name, so
                        // objIndex stays valid.
                        strBlock = strBlock.Remove(closingIndex, 1);
                        strBlock = strBlock.Remove(parenthesesIndex, 1);
                    }
                    StringSearchLibrary.ReplaceStatement(ref strBlock, objIndex, methodName.Length, newMethodName);
                    replaced = true;
                }
            }
        }
        return replaced;
    }
    /// <summary>
    /// When the text at startIndex begins with "obj.method(", a single argument turns the call into
    /// indexer syntax. "list.get(i)" becomes "list(i)" for VB input and "list[i]" otherwise. True
    /// is returned whenever the prefix matches, even when no rewrite happened because of a missing
    /// ')', no arguments or several arguments.
    /// </summary>
    internal static bool ReplaceIndexerMethodAtIndex(ref string strBlock, string objectName, int startIndex, string methodName)
    {
        if (strBlock.Substring(startIndex).StartsWith(objectName + "." + methodName + "(", StringComparison.Ordinal))
        {
            int parenthesesIndex = strBlock.IndexOf('(', startIndex + objectName.Length + 1 + methodName.Length);
            int closingIndex = StringSearchLibrary.FindMatchingDelimiter(strBlock, parenthesesIndex, BracketTypes.Round);
            if (closingIndex > -1)
            {
                string parentheseString = StringSearchLibrary.FindContainedString(strBlock, parenthesesIndex, closingIndex).Trim();
                if (parentheseString.Length > 0)
                {
                    string[] parameters = StringSearchLibrary.Parse(parentheseString, ',');
                    if (parameters.Length == 1)
                    {
                        if (ParseEnvironment.InputCode == CodeType.VBCode)
                        {
                            StringSearchLibrary.ReplaceStatement(ref strBlock, startIndex, 1 + closingIndex - startIndex, objectName + "(" + parameters[0].Trim() + ")");
                        }
                        else
                        {
                            StringSearchLibrary.ReplaceStatement(ref strBlock, startIndex, 1 + closingIndex - startIndex, objectName + "[" + parameters[0].Trim() + "]");
                        }
                    }
                }
            }
            return true;
        }
        return false;
    }
    /// <summary>
    /// Turns a one-argument setter call that forms the whole statement into a property assignment.
    /// With an empty objectName, "x.setName(n);" has objIndex at the dot and becomes "x.Name = n;".
    /// True means a call was located, whether or not it was rewritten; false means the block does
    /// not start with the call.
    /// </summary>
    internal static bool ReplaceSetterMethod(ref string strBlock, string objectName, string methodName, string propertyName)
    {
        int objIndex = StringSearchLibrary.FindWholeWord(strBlock, objectName + "." + methodName + "(", 0, false, true);
        bool hasObject;
        // With no ".method(" found and no object name, the block must start with the bare call,
        // and the result will have no object prefix.
        if (objIndex == -1 && objectName.Length == 0)
        {
            if (!strBlock.TrimStart(new char[0]).StartsWith(methodName + "(", StringComparison.Ordinal))
            {
                return false;
            }
            objIndex = StringSearchLibrary.FindWholeWord(strBlock, methodName + "(", 0, false, true);
            hasObject = false;
        }
        else
        {
            if (objectName.Length > 0)
            {
                if (!strBlock.TrimStart(new char[0]).StartsWith(objectName + "." + methodName + "(", StringComparison.Ordinal))
                {
                    return false;
                }
            }
            else
            {
                // With an empty objectName, the dotted call was found, and the text before the dot
                // must be exactly what the block starts with.
                string objectString = StringSearchLibrary.Before(strBlock, objIndex, false);
                if (objectString.Length > 0)
                {
                    if (!strBlock.TrimStart(new char[0]).StartsWith(objectString + "." + methodName + "(", StringComparison.Ordinal))
                    {
                        return false;
                    }
                }
            }
            hasObject = true;
        }
        if (objIndex > -1)
        {
            int parenthesesIndex;
            if (hasObject)
            {
                parenthesesIndex = strBlock.IndexOf('(', objIndex + objectName.Length + 1 + methodName.Length);
            }
            else
            {
                parenthesesIndex = strBlock.IndexOf('(', objIndex + methodName.Length);
            }
            int closingIndex = StringSearchLibrary.FindMatchingDelimiter(strBlock, parenthesesIndex, BracketTypes.Round);
            if (closingIndex > -1)
            {
                string parentheseString = StringSearchLibrary.FindContainedString(strBlock, parenthesesIndex, closingIndex).Trim();
                if (parentheseString.Length > 0 && StringSearchLibrary.Parse(parentheseString, ',').Length == 1)
                {
                    bool statementEnd;
                    // The call counts as the whole statement when its ')' ends the text (VB input)
                    // or is followed by one final character such as ';' (any input); otherwise
                    // nothing is replaced.
                    if (ParseEnvironment.InputCode == CodeType.VBCode
                        && closingIndex == strBlock.Length - 1)
                    {
                        statementEnd = true;
                    }
                    else if (closingIndex == strBlock.Length - 2)
                    {
                        statementEnd = true;
                    }
                    else
                    {
                        statementEnd = false;
                    }
                    if (statementEnd)
                    {
                        if (hasObject)
                        {
                            // The replacement starts at objIndex, so with an empty objectName the
                            // object text before the dot is kept and only ".setName(n)" is
                            // rewritten.
                            StringSearchLibrary.ReplaceStatement(ref strBlock, objIndex, 1 + closingIndex - objIndex, objectName + "." + propertyName + " = " + parentheseString);
                        }
                        else
                        {
                            StringSearchLibrary.ReplaceStatement(ref strBlock, objIndex, 1 + closingIndex - objIndex, propertyName + " = " + parentheseString);
                        }
                    }
                }
            }
            return true;
        }
        return false;
    }
    /// <summary>
    /// Turns a two-argument setter call "obj.strAdd(i, v)" that forms the whole statement into an
    /// indexed assignment. For VB input it becomes "obj(i) = v", otherwise "obj[i] = v". True means
    /// the call text was found, whether or not it was rewritten.
    /// </summary>
    internal static bool ReplaceIndexedSetterMethod(ref string strBlock, string objectName, string strAdd)
    {
        int objIndex = StringSearchLibrary.FindWholeWord(strBlock, objectName + "." + strAdd + "(", 0, false, true);
        if (objIndex > -1)
        {
            int replaceWholeWordIndex = strBlock.IndexOf('(', objIndex + objectName.Length + 1 + strAdd.Length);
            int closingIndex = StringSearchLibrary.FindMatchingDelimiter(strBlock, replaceWholeWordIndex, BracketTypes.Round);
            if (closingIndex > -1)
            {
                string parentheseString = StringSearchLibrary.FindContainedString(strBlock, replaceWholeWordIndex, closingIndex).Trim();
                if (parentheseString.Length > 0)
                {
                    string[] parameters = StringSearchLibrary.Parse(parentheseString, ',');
                    if (parameters.Length == 2)
                    {
                        bool blankParameters;
                        // Same whole-statement test as in ReplaceSetterMethod: the ')' must be the
                        // last character for VB input, or the second to last for any input.
                        if (ParseEnvironment.InputCode == CodeType.VBCode
                            && closingIndex == strBlock.Length - 1)
                        {
                            blankParameters = true;
                        }
                        else if (closingIndex == strBlock.Length - 2)
                        {
                            blankParameters = true;
                        }
                        else
                        {
                            blankParameters = false;
                        }
                        if (blankParameters)
                        {
                            if (ParseEnvironment.InputCode == CodeType.VBCode)
                            {
                                StringSearchLibrary.ReplaceStatement(ref strBlock, objIndex, 1 + closingIndex - objIndex, objectName + "(" + parameters[0].Trim() + ") = " + parameters[1].Trim());
                            }
                            else
                            {
                                StringSearchLibrary.ReplaceStatement(ref strBlock, objIndex, 1 + closingIndex - objIndex, objectName + "[" + parameters[0].Trim() + "] = " + parameters[1].Trim());
                            }
                        }
                    }
                }
            }
            return true;
        }
        return false;
    }
    /// <summary>
    /// Removes a call wrapper and keeps its contents: "name(a)" becomes "a" when the argument count
    /// equals parameterCount. An empty call "name()" becomes empty text when parameterCount is 0.
    /// </summary>
    internal static void GlobalRemoveMethodCall(ref string strBlock, string objectName, int parameterCount, bool isWholeWord)
    {
        int objIndex = -1;
        while ((objIndex = StringSearchLibrary.FindWholeWordInCode(strBlock, objectName + "(", objIndex + 1, false, isWholeWord)) > -1)
        {
            int objParenthesesIndex = strBlock.IndexOf('(', objIndex);
            int objClosingParenthesesIndex = StringSearchLibrary.FindMatchingDelimiter(strBlock, objParenthesesIndex, BracketTypes.Round);
            if (objClosingParenthesesIndex > -1)
            {
                string innerString = StringSearchLibrary.FindContainedString(strBlock, objParenthesesIndex, objClosingParenthesesIndex).Trim();
                if (innerString.Length == 0 && parameterCount == 0 || StringSearchLibrary.Parse(innerString, ',').Length == parameterCount)
                {
                    StringSearchLibrary.ReplaceStatement(ref strBlock, objIndex, 1 + objClosingParenthesesIndex - objIndex, innerString);
                }
            }
        }
    }
    /// <summary>
    /// Replaces conversion calls "sourceType(x)" with cast syntax, "(strAdd)x" or, for C++ input,
    /// "safe_cast&lt;strAdd&gt;(x)". The search runs backwards from the end, and every edit lies at
    /// or after index, so earlier positions stay valid for the next search at index - 1.
    /// </summary>
    internal static void GlobalReplaceFunctionWithCast(ref string strBlock, string sourceType, string strAdd)
    {
        int index = strBlock.Length;
        while (index > 0 && (index = StringSearchLibrary.FindLastWholeWord(strBlock, sourceType + "(", index - 1)) > -1)
        {
            int parenthesesIndex = strBlock.IndexOf('(', index);
            int closingIndex = StringSearchLibrary.FindMatchingDelimiter(strBlock, parenthesesIndex, BracketTypes.Round);

            // if index occurs where there's .functioncall() 
            if (closingIndex > -1 && strBlock.Length > closingIndex + 1 &&
                strBlock[closingIndex + 1] == '.')
            {
                // A call followed by a member access is wrapped in parentheses so that the cast
                // applies before the dot. ")" goes before the existing ')' and "(" goes at index,
                // so "T(x).y" becomes "((U)(x)).y". index moves forward by one to stay on the
                // name.
                strBlock = strBlock.Insert(closingIndex, ")");
                strBlock = strBlock.Insert(index, "(");
                index++;
            }
            else if (ParseEnvironment.InputCode != CodeType.CPlusCode)
            {
                string sourceString = StringSearchLibrary.FindContainedString(strBlock, parenthesesIndex, closingIndex).Trim();
                // A quoted or numeric argument needs no parentheses, so "T(5)" becomes "(U)5";
                // other arguments keep them, as in "(U)(a + b)".
                if (StringPreparationLibrary.IsAQuote(sourceString) || NumericLiterals.IsNumber(sourceString))
                {
                    strBlock = strBlock.Remove(closingIndex, 1);
                    strBlock = strBlock.Remove(parenthesesIndex, 1);
                }
            }
            if (ParseEnvironment.InputCode == CodeType.CPlusCode)
            {
                StringSearchLibrary.ReplaceStatement(ref strBlock, index, sourceType.Length, "safe_cast<" + strAdd + ">");
            }
            else
            {
                StringSearchLibrary.ReplaceStatement(ref strBlock, index, sourceType.Length, "(" + strAdd + ")");
            }
        }
    }
    /// <summary>
    /// Rewrites an infix occurrence "left objObjectName right" as "(replaceWholeWord(left,
    /// right))". When replaceWholeWordChar is given, it becomes a third argument. For example "a ^
    /// b" with "Math.Pow" would become "(Math.Pow(a, b))". Matches with a blank operand on either
    /// side, or whose preceding text ends with avoidChar, are skipped.
    /// </summary>
    internal static void GlobalReplaceAfterChar(ref string objStrBlock, string objObjectName, string replaceWholeWord, string replaceWholeWordChar, bool blank, string avoidChar)
    {
        int objIndex = -1;
        // The loop also stops once the previous match reaches the last character, so no search
        // starts past the end.
        while (objStrBlock.Length > objIndex + 1 && (objIndex = StringSearchLibrary.FindWholeWord(objStrBlock, objObjectName, objIndex + 1, blank, false)) > -1)
        {
            if (avoidChar.Length <= 0 || !objStrBlock.Substring(0, objIndex).TrimEnd().EndsWith(avoidChar, StringComparison.Ordinal))
            {
                string objParentheses = StringSearchLibrary.Before(objStrBlock, objIndex, false);
                if (objParentheses.Trim().Length != 0)
                {
                    // After starts at the last character of the match and collects the right
                    // operand.
                    string secondParentheseString = StringSearchLibrary.After(objStrBlock, objIndex + objObjectName.Length - 1, false, false);
                    if (secondParentheseString.Trim().Length != 0)
                    {
                        if (replaceWholeWordChar.Length > 0)
                        {
                            StringSearchLibrary.ReplaceStatement(ref objStrBlock, 
                                objParentheses + objObjectName + secondParentheseString, 
                                "(" + replaceWholeWord + "(" + 
                                objParentheses.Trim() + ", " + secondParentheseString.Trim() + ", " + replaceWholeWordChar + "))", false);
                        }
                        else
                        {
                            StringSearchLibrary.ReplaceStatement(ref objStrBlock, 
                                objParentheses + objObjectName + secondParentheseString, 
                                "(" + replaceWholeWord + "(" + 
                                objParentheses.Trim() + ", " + secondParentheseString.Trim() + "))", false);
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// Replaces "functionName(args)" with "(NewObjectWord typeName(args)).memberName" when the
    /// argument count matches. Calls with no matching ')' are skipped. An empty argument list is
    /// accepted only when parameterCount is 0.
    /// </summary>
    internal static void GlobalReplaceFunctionWithNewObject(ref string strBlock, string functionName, string memberName, string typeName, int parameterCount)
    {
        int objIndex = -1;
        while ((objIndex = StringSearchLibrary.FindWholeWordInCode(strBlock, functionName + "(", objIndex + 1, false, true)) > -1)
        {
            int parenthesesIndex = strBlock.IndexOf('(', objIndex);
            int closingIndex = StringSearchLibrary.FindMatchingDelimiter(strBlock, parenthesesIndex, BracketTypes.Round);
            if (closingIndex == -1)
            {
                continue;
            }
            string parentheseString = StringSearchLibrary.FindContainedString(strBlock, parenthesesIndex, closingIndex).Trim();
            if (parentheseString.Length == 0 && parameterCount > 0)
            {
                continue;
            }
            else if (parentheseString.Length > 0 && StringSearchLibrary.Parse(parentheseString, ',').Length != parameterCount)
            {
                continue;
            }
            StringSearchLibrary.ReplaceStatement(ref strBlock, objIndex, 1 + closingIndex - objIndex,
                "(" + LanguageKeywords.NewObjectWord + " " + typeName + "(" + parentheseString + "))." + memberName);
        }
    }
    /// <summary>
    /// Collapses a constructor followed by a member into a function call. "new Foo(a).bar" and
    /// "(new Foo(a)).bar" both become "functionName(a)". The search uses the literal "new ". A
    /// constructor whose ')' is missing or ends the text, or that is not followed by the member, is
    /// skipped.
    /// </summary>
    internal static void GlobalReplaceConstructor(ref string objStrBlock, string memberName, string functionName, string objString, int parameterCount)
    {
        int objIndex = -1;
        while ((objIndex = StringSearchLibrary.FindWholeWordInCode(objStrBlock, "new " + objString + "(", objIndex + 1, false, false)) > -1)
        {
            int parenthesesIndex = objStrBlock.IndexOf('(', objIndex);
            int closingParenthesesIndex = StringSearchLibrary.FindMatchingDelimiter(objStrBlock, parenthesesIndex, BracketTypes.Round);
            if (closingParenthesesIndex == -1 || closingParenthesesIndex + 1 >= objStrBlock.Length)
            {
                continue;
            }

            // accommodates for [new Object().getClass()] syntax
            int innerIndex;
            if (objStrBlock.Substring(closingParenthesesIndex + 1).StartsWith("." + memberName, StringComparison.Ordinal))
            {
                // innerIndex is where the replacement starts: at "new" for the plain form, or at
                // the enclosing '(' for the parenthesized form.
                innerIndex = objIndex;
            }
            else if (objStrBlock.Substring(closingParenthesesIndex + 1).StartsWith(")." + memberName, StringComparison.Ordinal) && StringSearchLibrary.PreviousChar(objStrBlock, objIndex - 1) == '(')
            {
                int innerParenthesesIndex = objStrBlock.LastIndexOf('(', objIndex);
                innerIndex = innerParenthesesIndex;
            }
            else
            {
                continue;
            }
            // funcIndex is the index just past the member name, so the replaced span runs from
            // innerIndex through the member name.
            int funcIndex = objStrBlock.IndexOf(memberName, closingParenthesesIndex, StringComparison.Ordinal) + memberName.Length;
            string parentheseString = StringSearchLibrary.FindContainedString(objStrBlock, parenthesesIndex, BracketTypes.Round).Trim();
            if (parentheseString.Length == 0 && parameterCount > 0)
            {
                continue;
            }
            else if (parentheseString.Length > 0 && StringSearchLibrary.Parse(parentheseString, ',').Length != parameterCount)
            {
                continue;
            }
            StringSearchLibrary.ReplaceStatement(ref objStrBlock, innerIndex, funcIndex - innerIndex, functionName + "(" + parentheseString + ")");
        }
    }
    /// <summary>
    /// For "new sourceType(args).strAdd" or "(new sourceType(args)).strAdd" with the expected
    /// argument count, swaps the member for memberReplacement and the constructor head for
    /// NewObjectWord plus strCast. For example "new Object().getClass" becomes "new
    /// object().GetType" when NewObjectWord is "new".
    /// </summary>
    internal static void GlobalReplaceConstructorMember(ref string source, string sourceType, string strAdd, string strCast, string memberReplacement, int parameterCount)
    {
        int index = -1;
        while ((index = StringSearchLibrary.FindWholeWordInCode(source, "new " + sourceType + "(", index + 1, false, false)) > -1)
        {
            int sourceParenthesesIndex = source.IndexOf('(', index);
            int sourceClosingParenthesesIndex = StringSearchLibrary.FindMatchingDelimiter(source, sourceParenthesesIndex, BracketTypes.Round);
            if (sourceClosingParenthesesIndex == -1 || sourceClosingParenthesesIndex + 1 >= source.Length)
            {
                continue;
            }

            string parameterString = StringSearchLibrary.FindContainedString(source, sourceParenthesesIndex, sourceClosingParenthesesIndex).Trim();
            if (parameterString.Length == 0 && parameterCount > 0)
            {
                continue;
            }
            else if (parameterString.Length > 0 && StringSearchLibrary.Parse(parameterString, ',').Length != parameterCount)
            {
                continue;
            }
            // accommodates for [new Object().getClass()] syntax
            int memberStartIndex;
            if (source.Substring(sourceClosingParenthesesIndex + 1).StartsWith("." + strAdd, StringComparison.Ordinal))
            {
                // memberStartIndex skips ".", or ")." in the parenthesized form, so it points at
                // the member name.
                memberStartIndex = sourceClosingParenthesesIndex + 2;
            }
            else if (source.Substring(sourceClosingParenthesesIndex + 1).StartsWith(")." + strAdd, StringComparison.Ordinal))
            {
                memberStartIndex = sourceClosingParenthesesIndex + 3;
            }
            else
            {
                continue;
            }
            // replace the getClass part of [new Object().getClass()]
            StringSearchLibrary.ReplaceStatement(ref source, memberStartIndex, strAdd.Length, memberReplacement);

            // replace the created type
            StringSearchLibrary.ReplaceStatement(ref source, index, sourceParenthesesIndex - index, LanguageKeywords.NewObjectWord + " " + strCast);
        }
    }
    #endregion
}
