/*
 * Rewrites single lines of converted source text. It decides whether a word found at a given
 * position counts as code to convert, and it rewrites member access: properties become get/set
 * method calls, indexers become method calls, and calls become casts, property assignments,
 * indexer expressions or object creation expressions, or the other way round. Each rewriting
 * method takes the text by ref and edits it in place with CodeText.ReplaceAt, Insert and Remove,
 * so index arithmetic later in a method depends on the edits made before it. Behaviour branches on
 * the static ConversionSettings.SourceLanguage and TargetLanguage, which must be set before any
 * call. IsPropertyAssignment and IsIndexerAssignment detect the operator and value that
 * ReplaceAssignmentWithSetMethod then folds into a set-method call.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace cs2vb_helpers
{
    /// <summary>
    /// Holds no mutable state. Every helper works only on the string and indexes it is given, plus
    /// the static conversion settings.
    /// </summary>
    internal static class ConverterCommon
    {
        /// <summary>
        /// Sentinel object name. When a caller passes it, ReplacePropertyWithMethods and
        /// ReplaceMethodWithTypeString search for "." + member, so the member is matched after any
        /// object expression rather than after one named object.
        /// </summary>
        internal const string AnyObject = "<any>";

        #region ContainsLegalVBCodeAtCurrentIndex

        /// <summary>
        /// Returns true when the word at index sits where VB allows a type. That means it is
        /// followed by "(Of ", or preceded by " As ", "New ", "(Of ", "GetType(", or " Is "/" IsNot
        /// " after a TypeOf. It also covers a later argument after a comma inside an "(Of " list or
        /// a CType, CTypeDynamic, TryCast or DirectCast call. Example: in "Dim x As Foo" with index
        /// at Foo, the prefix ends with " As ", so the result is true.
        /// </summary>
        internal static bool ContainsLegalVBCodeAtCurrentIndex(string text, int index, string word)
        {
            //Check for generic type argument:
            int nextIndex = index + word.Length;
            // Leading whitespace is trimmed first, so "List (Of T)" matches just as "List(Of T)"
            // does.
            if (nextIndex < text.Length && StringUtil.StartsWithOrdinal(text.Substring(nextIndex).TrimStart(), "(Of "))
                return true;

            // At index 0 there is no preceding text, so all the prefix checks are skipped.
            if (index > 0)
            {
                string textUpToIndexWord = text.Substring(0, index);

                if (CodeText.EndsWithText(textUpToIndexWord, " As ", false, false) || CodeText.EndsWithText(textUpToIndexWord, "New ", false, false) || CodeText.EndsWithText(textUpToIndexWord, "(Of ", false, true) || CodeText.EndsWithText(textUpToIndexWord, "GetType(", false, false))
                    return true;
                // TypeOf may appear anywhere earlier in the prefix, but the word must follow " Is
                // " or " IsNot " directly, as in "TypeOf o Is Foo".
                if (CodeText.IndexOfWord(textUpToIndexWord, "TypeOf", 0, false, false) > -1)
                {
                    if (CodeText.EndsWithText(textUpToIndexWord, " Is ", false, false) || CodeText.EndsWithText(textUpToIndexWord, " IsNot ", false, false))
                        return true;
                }
            }

            //Check for type argument within a cast operator or generic argument list:
            if (index > 0 && CodeText.CharBefore(text, index - 1) == ',' && BracketHelper.IsWithinBrackets(text, index, CodePart.Round))
            {
                // This is reached only for a word that follows a comma inside round brackets, so
                // it is a second or later argument. The enclosing "(" decides whether that
                // argument list is a type list.
                int openParenIndex = BracketHelper.GetEnclosingOpenIndex(text, index, CodePart.Round);
                if (openParenIndex > -1)
                {
                    // Example: "(Of String, Foo" with the word Foo. The enclosing parenthesis
                    // opens "(Of ", so the result is true.
                    if (CodeText.StartsWithText(text.Substring(openParenIndex), "(Of ", false, false))
                        return true;

                    // TrimEnd lets "CType (x, Foo)" match the same as "CType(x, Foo)".
                    string textUpToIndex = text.Substring(0, openParenIndex).TrimEnd();
                    if (CodeText.EndsWithText(textUpToIndex, "CType", false, false) || CodeText.EndsWithText(textUpToIndex, "CTypeDynamic", false, false) || CodeText.EndsWithText(textUpToIndex, "TryCast", false, false) || CodeText.EndsWithText(textUpToIndex, "DirectCast", false, false))
                        return true;
                }
            }

            return false;
        }

        #endregion

        #region ContainsLegalCodeAtCurrentIndex

        /// <summary>
        /// Decides whether the word at index may be converted. It looks for a reason the position
        /// is not legal and returns true when none is found. word is the form being searched for
        /// and originalWord the form as written. Both are compared against the preceding text.
        /// isNullConditional becomes true only on the early return for a word used before "?.".
        /// </summary>
        internal static bool ContainsLegalCodeAtCurrentIndex(string text, int index, string word, string originalWord, out bool isNullConditional)
        {
            // The out parameter must be assigned on every path, so it starts false and only the
            // null-conditional branch changes it.
            isNullConditional = false;

            // The VB check runs when VB is on either side. Its positive answer short-circuits all
            // the negative checks below.
            bool checkVBCode = ConversionSettings.SourceLanguage == CodeLanguage.VBCode || ConversionSettings.TargetLanguage == CodeLanguage.VBCode;
            if (checkVBCode && ContainsLegalVBCodeAtCurrentIndex(text, index, word))
                return true; //this is legal

            // The text before the word, shared by several of the prefix checks below.
            string textUpToIndexWord = text.Substring(0, index);
            int lastIndex = index + word.Length;
            // When the word ends the text, every check on the following character is skipped and
            // only the checks on the preceding character run.
            if (lastIndex < text.Length)
            {
                // This is the character immediately after the word; no whitespace is skipped, so
                // "x -" and "x-" are treated differently.
                char charFoundAfterIndex = CodeText.CharAt(text, lastIndex);

                //Check for decrement operator:
                if (charFoundAfterIndex == '-')
                    return false;

                // A '+' or '/' straight after the word is rejected. A '|' is rejected unless the
                // trimmed rest begins "||". Example: "x|= 1" returns false, while "x||y" goes on
                // to the next checks.
                switch (charFoundAfterIndex)
                {
                    //Check for compound assignment operator symbols:
                    case '+':
                    case '/':
                        return false;
                    case '|':
                        if (!StringUtil.StartsWithOrdinal(text.Substring(lastIndex).TrimStart(), "||"))
                            return false;
                        break;
                }

                // A '*', or an '&' that does not begin "&&", is rejected unless C++ is the source
                // or target language. In C++ conversions these characters fall through to the
                // remaining checks.
                if (charFoundAfterIndex == '*' || (charFoundAfterIndex == '&' && !StringUtil.StartsWithOrdinal(text.Substring(lastIndex).TrimStart(), "&&")))
                {
                    if (ConversionSettings.SourceLanguage != CodeLanguage.CPlusCode && ConversionSettings.TargetLanguage != CodeLanguage.CPlusCode)
                        return false; //pointer modifier and address-of expression are not legal in VB.NET
                }
                else if (charFoundAfterIndex == '(')
                {
                    // In C++ conversions "word(" is accepted only after new, after the return or
                    // throw forms listed, or directly after '='. Anywhere else it reads as a call
                    // and is rejected.
                    if (ConversionSettings.SourceLanguage == CodeLanguage.CPlusCode || ConversionSettings.TargetLanguage == CodeLanguage.CPlusCode)
                    {
                        if (!StringUtil.EndsWithOrdinal(textUpToIndexWord, LanguageKeywords.NewKeyword + " ") && !StringUtil.EndsWithOrdinal(textUpToIndexWord, "return ") && !StringUtil.EndsWithOrdinal(textUpToIndexWord, "return (") && !StringUtil.EndsWithOrdinal(textUpToIndexWord, "return(") && !StringUtil.EndsWithOrdinal(textUpToIndexWord, "throw ") && !StringUtil.EndsWithOrdinal(textUpToIndexWord, "throw (") && !StringUtil.EndsWithOrdinal(textUpToIndexWord, "throw(") && (index <= 0 || CodeText.CharBefore(text, index - 1) != '='))
                            return false;
                    }
                    else
                    {
                        // Outside C++ conversions "word(" is legal only as an object creation,
                        // that is, after the new keyword and a space.
                        if (!CodeText.EndsWithText(textUpToIndexWord, LanguageKeywords.NewKeyword + " ", false, true))
                            return false;
                    }
                }
                else if (charFoundAfterIndex == '<')
                {
                    // The search starts at lastIndex, where the '<' was just seen, and the
                    // matching '>' is then located.
                    int openAngleBracketIndex = StringUtil.IndexOfChar(text, '<', lastIndex);
                    int closeAngleBracketIndex = BracketHelper.GetMatchingCloseAngleIndex(text, openAngleBracketIndex);
                    // Example: "Foo<int>(" not preceded by new is taken as a generic method call
                    // and rejected. "new Foo<int>(" stays legal.
                    if (closeAngleBracketIndex > -1 && closeAngleBracketIndex + 1 < text.Length && CodeText.CharAt(text, closeAngleBracketIndex + 1) == '(' && !CodeText.EndsWithText(textUpToIndexWord, LanguageKeywords.NewKeyword + " ", false, true))
                        return false; //generic type argument, not a less than operator
                }
                else
                {
                    //VB.NET and C# code can contain the '?.' operator
                    if (charFoundAfterIndex == '.')
                    {
                        // Only VB and C# targets can keep the "?." operator, so only they report a
                        // null-conditional receiver.
                        if (ConversionSettings.TargetLanguage == CodeLanguage.VBCode || ConversionSettings.TargetLanguage == CodeLanguage.CSharpCode)
                        {
                            // An originalWord ending in '?' marks the word as the receiver of
                            // "?.". The method returns at once, skipping the remaining checks.
                            if (StringUtil.EndsWithChar(originalWord, '?'))
                            {
                                isNullConditional = true;
                                return true;
                            }
                        }
                    }

                    //Check for assignment operator within if block condition, for and while loops, and switch sections
                    if (charFoundAfterIndex == '=')
                    {
                        // '=' directly after the word is legal only at index 0 or after " As ". VB
                        // source matches " As " through CodeText, and a VB target matches it
                        // ordinally. Every other language pair rejects it.
                        if (ConversionSettings.SourceLanguage == CodeLanguage.VBCode)
                        {
                            if (index > 0 && !CodeText.EndsWithText(textUpToIndexWord, " As ", false, false))
                                return false;
                        }
                        else if (ConversionSettings.TargetLanguage == CodeLanguage.VBCode)
                        {
                            if (index > 0 && !StringUtil.EndsWithOrdinal(textUpToIndexWord, " As "))
                                return false;
                        }
                        else
                            return false;
                    }
                    else
                    {
                        // A '!' directly after the word, as in "x!=" or "x!", rejects it.
                        if (charFoundAfterIndex == '!')
                            return false;
                        // A '[' after the word is checked against the preceding character, unless
                        // the trimmed prefix ends with the new keyword, in which case array
                        // creation is allowed.
                        if (charFoundAfterIndex == '[' && index > 0 && !StringUtil.EndsWithOrdinal(textUpToIndexWord.TrimEnd(), LanguageKeywords.NewKeyword))
                        {
                            char charBeforeIndex = CodeText.CharBefore(text, index - 1);
                            //An open square bracket can be legal if preceded by:
                            //_ nothing
                            //_ "<"
                            //_ "("
                            //_ "."
                            //_ identifier character
                            //_ number
                            //_ "_"
                            switch (charBeforeIndex)
                            {
                                case '\0':
                                case '<':
                                case '(':
                                case '.':
                                    break;
                                default:
                                    // Any other preceding character rejects the word. Example: in
                                    // "a = Foo[0]" the character before Foo is a space, so the
                                    // result is false.
                                    if (!IdentifierHelper.IsIdentifierChar(charBeforeIndex) && !char.IsDigit(charBeforeIndex) && charBeforeIndex != '_')
                                        return false; //"[" not legal in any other context
                                    break;
                            }
                        }
                    }
                }

                // A word followed directly by " As " is the name being declared in a VB
                // declaration, not a use of the word, so it is rejected.
                if (ConversionSettings.SourceLanguage == CodeLanguage.VBCode)
                {
                    if (CodeText.StartsWithText(text.Substring(lastIndex), " As ", false, false))
                        return false;
                }
                else if (ConversionSettings.TargetLanguage == CodeLanguage.VBCode && StringUtil.StartsWithOrdinal(text.Substring(lastIndex), " As "))
                    return false;
            }

            // The checks from here look at the character just before the word. They apply even
            // when the word ends the text.
            if (index > 0)
            {
                char charBeforeIndex = CodeText.CharBefore(text, index - 1);
                // '^', '%', '*' or '&' directly before the word rejects it in C++ conversions. For
                // other languages these characters decide nothing here.
                if (charBeforeIndex == '^' || charBeforeIndex == '%' || charBeforeIndex == '*' || charBeforeIndex == '&')
                {
                    if (ConversionSettings.TargetLanguage == CodeLanguage.CPlusCode || ConversionSettings.SourceLanguage == CodeLanguage.CPlusCode)
                        return false; //pointer modifier and address-of expression are not legal in VB.NET
                }
                else if (charBeforeIndex == '>')
                {
                    //C++/CLI code might contain a dereferencing handle followed by a greater than operator, so this
                    //check determines whether the previous indirection operator is a generic type argument.
                    int closeAngleBracketIndex = StringUtil.LastIndexOfChar(text, '>', index - 1);
                    // Finds the '<' matching the last '>' before the word. When the text before
                    // that '<' ends with the word itself (either form), the word is rejected.
                    int openAngleBracketIndex = BracketHelper.GetMatchingOpenIndex(text, closeAngleBracketIndex, CodePart.Angle);
                    if (openAngleBracketIndex > -1)
                    {
                        string textBeforeAngleBrackets = text.Substring(0, openAngleBracketIndex).TrimEnd();
                        if (StringUtil.EndsWithOrdinal(textBeforeAngleBrackets, word) || StringUtil.EndsWithOrdinal(textBeforeAngleBrackets, originalWord))
                            return false;
                    }
                }
                else
                {
                    // The word written twice with a space between, such as "Foo Foo", is rejected.
                    if (StringUtil.EndsWithOrdinal(textUpToIndexWord, word + " ") || StringUtil.EndsWithOrdinal(textUpToIndexWord, originalWord + " "))
                        return false; //this is a pointer modifier, address-of operator, or a pointer dereference expression

                    // A word right after a type-declaring keyword is the name being declared, so
                    // it is rejected. VB source checks the VB keywords plus "struct". Other
                    // sources check the lower-case C-style keywords.
                    if (ConversionSettings.SourceLanguage == CodeLanguage.VBCode)
                    {
                        if (CodeText.EndsWithText(textUpToIndexWord.TrimEnd(), "Class", false, false) || CodeText.EndsWithText(textUpToIndexWord.TrimEnd(), "Structure", false, true) || CodeText.EndsWithText(textUpToIndexWord.TrimEnd(), "struct", false, true) || CodeText.EndsWithText(textUpToIndexWord.TrimEnd(), "Interface", false, false) || CodeText.EndsWithText(textUpToIndexWord.TrimEnd(), "Enum", false, false) || CodeText.EndsWithText(textUpToIndexWord.TrimEnd(), "Delegate", false, false))
                            return false;
                    }
                    else
                    {
                        if (CodeText.EndsWithText(textUpToIndexWord.TrimEnd(), "class", false, true) || CodeText.EndsWithText(textUpToIndexWord.TrimEnd(), "struct", false, true) || CodeText.EndsWithText(textUpToIndexWord.TrimEnd(), "interface", false, true) || CodeText.EndsWithText(textUpToIndexWord.TrimEnd(), "enum", false, true) || CodeText.EndsWithText(textUpToIndexWord.TrimEnd(), "delegate", false, true))
                            return false;
                    }
                }
            }

            // Reaching this point means no rejecting pattern matched.
            return true; //no reason found to determine the code is illegal
        }

        #endregion

        #region ReplaceOrInsertMethod

        /// <summary>
        /// Renames a member accessed at index, where text[index] is the dot. index + 1 skips the
        /// dot, so only the name is replaced. Example: ".Trim" at index 5 with newMethodName "trim"
        /// rewrites characters 6 to 9. Returns false and leaves the text alone when ".methodName"
        /// is not there or index is past the end.
        /// </summary>
        internal static bool ReplaceMethod(ref string text, int index, string methodName, string newMethodName)
        {
            if (index < text.Length && CodeText.StartsWithText(text.Substring(index), "." + methodName, false, true))
            {
                CodeText.ReplaceAt(ref text, index + 1, methodName.Length, newMethodName);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Like ReplaceMethod, but renames only when the call's argument count equals
        /// argumentCount. Example: ".Substring(1, 2)" with argumentCount 2 splits into two
        /// top-level parts and is renamed. ".Substring(1)" is left alone.
        /// </summary>
        internal static bool ReplaceMethodWithArgCount(ref string text, int index, string methodName, string newMethodName, int argumentCount)
        {
            //There must be an open parenthesis character in the string, and index cannot be past the
            //end of the string
            if (StringUtil.IndexOfChar(text, '(') > -1 && index < text.Length && CodeText.StartsWithText(text.Substring(index), "." + methodName + "(", false, true))
            {
                // The text at index starts with ".methodName(", so the first '(' from index is the
                // one that opens this call's argument list.
                int openParenIndex = StringUtil.IndexOfChar(text, '(', index);
                string argString = BracketHelper.GetEnclosedText(text, openParenIndex, CodePart.Round).Trim();

                //Check for if there are no arguments but the number of arguments is required to be greater than
                //zero for a match, or if there are arguments but the number of arguments required for a match
                //is zero; neither case results in a match
                if (argString.Length == 0 && argumentCount > 0)
                    return false;
                if (argString.Length > 0 && argumentCount == 0)
                    return false;

                // Zero arguments match only a count of 0. Otherwise the count is the number of
                // pieces CodeText.SplitTopLevel returns for ','.
                if ((argString.Length == 0 && argumentCount == 0) || CodeText.SplitTopLevel(argString, ',').Length == argumentCount)
                {
                    CodeText.ReplaceAt(ref text, index + 1, methodName.Length, newMethodName);
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Turns an indexer "obj[args]" with argumentCount arguments into "obj.get(args)", or into
        /// "obj.set(args, value)" when it is assigned. Worked example: "list[i] = x;" with index 4
        /// becomes "list(i) = x;", then "list.set(i) = x;". ReplaceAssignmentWithSetMethod then
        /// produces "list.set(i, x);". Nothing happens unless the trimmed text at index starts with
        /// '['.
        /// </summary>
        internal static void InsertIndexerMethod(ref string text, int index, int argumentCount, string getMethodName, string setMethodName)
        {
            int openBracketIndex;
            if (index < text.Length && StringUtil.StartsWithChar(text.Substring(index).TrimStart(), '['))
            {
                openBracketIndex = StringUtil.IndexOfChar(text, '[', index);
                // One space before '[' is removed, and the bracket index is shifted back, so "list
                // [i]" becomes "list[i]" and the inserted method name attaches to the object.
                if (openBracketIndex != index && text[openBracketIndex - 1] == ' ')
                {
                    text = text.Remove(openBracketIndex - 1, 1);
                    openBracketIndex -= 1;
                }
            }
            else
                return;

            string argString = BracketHelper.GetEnclosedText(text, openBracketIndex, CodePart.Square);
            // Empty brackets, or a different argument count, leave the text unchanged.
            if (argString.Trim().Length > 0 && argumentCount == CodeText.SplitTopLevel(argString, ',').Length)
            {
                int closeBracketIndex = BracketHelper.GetMatchingCloseIndex(text, openBracketIndex, CodePart.Square);
                if (closeBracketIndex > -1)
                {
                    string value, assignmentOperator;
                    // The assignment is detected before the brackets are replaced, because
                    // IsIndexerAssignment looks for the matching ']'.
                    bool isSet = IsIndexerAssignment(text, openBracketIndex, out value, out assignmentOperator);
                    // Both replacements keep the length at one character, so closeBracketIndex is
                    // still correct after the first one.
                    CodeText.ReplaceAt(ref text, openBracketIndex, 1, "(");
                    CodeText.ReplaceAt(ref text, closeBracketIndex, 1, ")");

                    if (isSet)
                    {
                        // The dot and name go in before "(". The member then starts at
                        // openBracketIndex + 1, just past the inserted dot, which is the index
                        // passed on for the set rewrite.
                        text = text.Insert(openBracketIndex, "." + setMethodName);
                        ReplaceAssignmentWithSetMethod(ref text, setMethodName, openBracketIndex + 1, assignmentOperator, value, setMethodName);
                        return;
                    }

                    // Read access: "list[i]" becomes "list" + "." + getMethodName + "(i)".
                    text = text.Insert(openBracketIndex, "." + getMethodName);
                }
            }
        }

        #endregion

        #region InsertOrReplaceMethodExceptAssignment

        /// <summary>
        /// When the trimmed text at dotIndex starts with "." + methodName and that name is not
        /// already called, replaces everything from startIndex through the end of the name with
        /// newMethodName(args). startIndex is then moved to just after the new "(". Example:
        /// "arr.length" with startIndex 0, dotIndex 3, newMethodName "len" and args "arr" becomes
        /// "len(arr)", and startIndex becomes 4. dotIndex is never changed.
        /// </summary>
        internal static void InsertOrReplaceMethodExceptAssignment(ref string text, string args, string methodName, string newMethodName, ref int startIndex, ref int dotIndex)
        {
            // A dot index at or past the end means there is nothing to inspect.
            if (dotIndex >= text.Length)
                return;

            //Check to see if a method with this name is already called with an open parenthesis.
            //The name of the method must come after a "." and there must not be an open parenthesis
            //after the method name.
            if (StringUtil.StartsWithOrdinal(text.Substring(dotIndex).TrimStart(), "." + methodName))
            {
                int indexAfterMatch = dotIndex + 1 + methodName.Length;
                // A name followed directly by '(' is already a method call and is left unchanged.
                if (indexAfterMatch < text.Length && CodeText.CharAt(text, indexAfterMatch) == '(')
                    return;

                //Replace the text from the start index up to the end of the method name with the new method call
                CodeText.ReplaceAt(ref text, startIndex, indexAfterMatch - startIndex, newMethodName + "(" + args + ")");

                startIndex = startIndex + (newMethodName.Length + 1);
            }
        }

        /// <summary>
        /// Finds every occurrence of the property and rewrites each one. An assignment becomes a
        /// set-method call, when setMethodName is non-empty. Any other use becomes getMethodName(),
        /// when getMethodName is non-empty. objectName chooses the search form: AnyObject searches
        /// for ".Prop", "" for the bare name, and anything else for "obj.Prop".
        /// </summary>
        internal static void ReplacePropertyWithMethods(ref string text, string objectName, string propertyName, string setMethodName, string getMethodName, bool wholeWordOnly)
        {
            string methodCheckString;
            if (objectName == AnyObject)
                methodCheckString = "." + propertyName;
            else if (objectName.Length == 0)
                methodCheckString = propertyName;
            else
                methodCheckString = objectName + "." + propertyName;

            int indexOfMatch = -1;
            // Each search resumes one past the last match, so text inserted by a replacement is
            // scanned again from that point.
            while ((indexOfMatch = CodeText.IndexOfText(text, methodCheckString, indexOfMatch + 1, false, wholeWordOnly)) > -1)
            {
                int indexOfPropertyName;

                if (objectName == AnyObject)
                {
                    // For AnyObject, a dot preceded by a space, as in " .Prop", is skipped,
                    // because no object expression sits right before it.
                    if (indexOfMatch > 0 && text[indexOfMatch - 1] == ' ')
                        continue;
                    // + 1 skips the dot, so the index points at the property name itself.
                    indexOfPropertyName = indexOfMatch + 1;
                }
                else if (objectName.Length > 0)
                    indexOfPropertyName = indexOfMatch + objectName.Length + 1;
                else
                {
                    //If there is no object name, make sure we are not in the middle of another identifier
                    if (IdentifierHelper.IsWithinIdentifier(text, indexOfMatch))
                        continue;
                    indexOfPropertyName = indexOfMatch;
                }

                //Check to see if the property is assigned to, in which case the set method is used.
                string value, assignmentOperator;
                bool semicolonAtEnd;
                int indexAfterPropertyName;
                // value receives everything after the operator, trimmed. Example: "obj.Count += 2"
                // gives operator "+=" and value "2".
                if (IsPropertyAssignment(text, propertyName, indexOfPropertyName, out value, out assignmentOperator))
                {
                    // With no set method name, an assignment to the property is left untouched.
                    if (setMethodName.Length > 0)
                    {
                        // TrimEnd removes every trailing ';' from the text and the value. Exactly
                        // one ';' is put back after the rewrite.
                        if (StringUtil.EndsWithChar(text, ';'))
                        {
                            text = text.TrimEnd(';');
                            value = value.TrimEnd(';');
                            semicolonAtEnd = true;
                        }
                        else
                            semicolonAtEnd = false;

                        ReplaceAssignmentWithSetMethod(ref text, propertyName, indexOfPropertyName, assignmentOperator, value, setMethodName);

                        if (semicolonAtEnd)
                            text = text + ";";
                    }
                }
                else if (getMethodName.Length > 0)
                {
                    //If the property is not assigned to, insert the get method with no args, as long as the name is not already
                    //being invoked as a method.
                    indexAfterPropertyName = indexOfPropertyName + propertyName.Length;
                    // Example: "obj.Count" with getMethodName "getCount" becomes "obj.getCount()".
                    // "obj.Count(" is left alone because it is already a call.
                    if (indexAfterPropertyName == text.Length || CodeText.CharAt(text, indexAfterPropertyName) != '(')
                        CodeText.ReplaceAt(ref text, indexOfPropertyName, propertyName.Length, getMethodName + "()");
                }
            }
        }

        /// <summary>
        /// Convenience overload. Whether a getter or setter exists comes from whether each name is
        /// non-empty. No property-reference check is made, and the end index is computed locally
        /// and then discarded.
        /// </summary>
        internal static void ReplacePropertyWithAccessorMethods(ref string text, string propertyName, string setMethodName, string getMethodName, int propertyIndex)
        {
            int indexAfterProperty = propertyIndex + propertyName.Length;
            ReplacePropertyWithAccessorMethods(ref text, propertyName, propertyIndex, (getMethodName.Length > 0), (setMethodName.Length > 0), getMethodName, setMethodName, false, ref indexAfterProperty);
        }

        /// <summary>
        /// Builds the accessor names from LanguageKeywords.GetPropertyPrefix and SetPropertyPrefix
        /// plus the property name. The caller's indexAfterProperty is updated when a getter call is
        /// inserted.
        /// </summary>
        internal static void ReplacePropertyWithAccessorMethods(ref string text, string propertyName, int propertyIndex, bool hasGetter, bool hasSetter, bool checkPropertyReference, ref int indexAfterProperty)
        {
            string getMethodName = LanguageKeywords.GetPropertyPrefix + propertyName;
            string setMethodName = LanguageKeywords.SetPropertyPrefix + propertyName;
            ReplacePropertyWithAccessorMethods(ref text, propertyName, propertyIndex, hasGetter, hasSetter, getMethodName, setMethodName, checkPropertyReference, ref indexAfterProperty);
        }

        /// <summary>
        /// Shared worker. An assignment becomes a set-method call when hasSetter is true. A read
        /// becomes getMethodName() when hasGetter is true and the name is not already followed by
        /// '('.
        /// </summary>
        private static void ReplacePropertyWithAccessorMethods(ref string text, string propertyName, int propertyIndex, bool hasGetter, bool hasSetter, string getMethodName, string setMethodName, bool checkPropertyReference, ref int indexAfterProperty)
        {
            string value, assignmentOperator;
            if (IsPropertyAssignment(text, propertyName, propertyIndex, out value, out assignmentOperator))
            {
                if (hasSetter)
                {
                    // For C# and VB sources, an assignment inside curly brackets is taken to be an
                    // object initializer entry and is left as it is.
                    if ((ConversionSettings.SourceLanguage == CodeLanguage.CSharpCode) || (ConversionSettings.SourceLanguage == CodeLanguage.VBCode))
                    {
                        //Stop processing if the property was used within an object initializer
                        if (BracketHelper.IsWithinBrackets(text, propertyIndex, CodePart.Curly))
                            return;
                    }

                    bool semicolonAtEnd;
                    if (StringUtil.EndsWithChar(text, ';'))
                    {
                        text = text.TrimEnd(';');
                        value = value.TrimEnd(';');
                        semicolonAtEnd = true;
                    }
                    else
                        semicolonAtEnd = false;

                    ReplaceAssignmentWithSetMethod(ref text, propertyName, propertyIndex, assignmentOperator, value, setMethodName);

                    if (semicolonAtEnd)
                    {
                        text = text + ";";
                        return;
                    }
                }
            }
            else if (hasGetter)
            {
                //Check to see if a property with this name is already invoked with an open parenthesis,
                //and therefore is already a method.
                if (indexAfterProperty == text.Length || CodeText.CharAt(text, indexAfterProperty) != '(')
                {
                    // When checkPropertyReference is set, PropertyHelper.IsPropertyReference must
                    // confirm that this position refers to the property, or nothing is replaced.
                    if (checkPropertyReference && !PropertyHelper.IsPropertyReference(text, propertyName, propertyIndex))
                        return;

                    CodeText.ReplaceAt(ref text, propertyIndex, propertyName.Length, getMethodName + "()");
                    // Keeps the caller's index past the property after the text grows. Example: a
                    // 7-character getter name replacing a 4-character property adds 7 - 4 + 2 = 5,
                    // the change from 4 to 9 characters.
                    indexAfterProperty = indexAfterProperty + (getMethodName.Length - propertyName.Length + "()".Length);
                }
            }
        }

        /// <summary>
        /// Rewrites "member = value", or a compound form such as "member += value", into a
        /// set-method call, keeping any argument list and trailing semicolon. Example: "obj.Count
        /// += 2" with setMethodName "setCount" and memberIndex 4 becomes "obj.setCount(obj.Count +
        /// 2)". Callers that already removed the semicolon simply skip the semicolon handling here.
        /// </summary>
        internal static void ReplaceAssignmentWithSetMethod(ref string text, string memberName, int memberIndex, string assignmentOperator, string value, string setMethodName)
        {
            bool hadSemicolonAtEnd = false;
            if (StringUtil.EndsWithChar(text, ';'))
            {
                text = text.TrimEnd(';');
                value = value.TrimEnd(';');
                hadSemicolonAtEnd = true;
            }

            //determine where the assignment operator is located, skipping any argument list after the member name
            int assignmentIndex;
            // When the member is followed by an argument list, the operator is searched for after
            // the matching ')', so an '=' inside the arguments is not taken for the assignment.
            int indexAfterMember = memberIndex + memberName.Length;
            if (CodeText.CharAt(text, indexAfterMember) == '(')
            {
                int indexOfMethodOpenParen = StringUtil.IndexOfChar(text, '(', indexAfterMember);
                int indexOfMatchingCloseParen = BracketHelper.GetMatchingCloseIndex(text, indexOfMethodOpenParen, CodePart.Round);

                if (indexOfMatchingCloseParen > -1)
                    assignmentIndex = CodeText.IndexOfText(text, assignmentOperator, indexOfMatchingCloseParen, false, true);
                else
                    assignmentIndex = CodeText.IndexOfText(text, assignmentOperator, indexAfterMember, false, true);
            }
            else
                assignmentIndex = CodeText.IndexOfText(text, assignmentOperator, indexAfterMember, false, true);

            // From here, text holds only the left-hand side, trimmed. Example: "list.set(i) = x"
            // becomes "list.set(i)".
            text = text.Substring(0, assignmentIndex).TrimEnd();
            // A copy of the left side, taken before its arguments are removed. It supplies the
            // current value in compound assignments.
            string currentValueExpression = text;

            //The set method may be used in identifier form
            if (StringUtil.StartsWithOrdinal(currentValueExpression.Substring(memberIndex), "set"))
                CodeText.ReplaceAt(ref currentValueExpression, memberIndex, 1, "g");

            // Trimmed only after the replacement above, so memberIndex still lined up with the
            // copy when the 's' was swapped for 'g'. Example: "list.set(i)" becomes "list.get(i)".
            currentValueExpression = currentValueExpression.TrimStart();

            string leadingArguments;
            // A trailing ')' means the member took arguments. They become the leading arguments of
            // the set call. Example: "(i)" gives "i, ", so "list[i] += x" ends as "list.set(i,
            // list.get(i) + x)".
            if (text[text.Length - 1] == ')')
            {
                int closeParenIndex = text.Length - 1;
                int openParenIndex = BracketHelper.GetMatchingOpenIndex(text, closeParenIndex, CodePart.Round);
                string args = BracketHelper.GetEnclosedText(text, openParenIndex, closeParenIndex).Trim();
                if (args.Length > 0)
                    leadingArguments = args + ", ";
                else
                    leadingArguments = "";
                // Removing "(args)" leaves the member name as the end of the text, so the
                // ReplaceAt below replaces just that name.
                text = text.Remove(openParenIndex, closeParenIndex + 1 - openParenIndex);
            }
            else
                leadingArguments = "";

            string methodCall;
            // Plain "=" passes the value straight through. A compound operator keeps its first
            // character between the current value and the new value, so "+=" yields "current +
            // value".
            switch (assignmentOperator)
            {
                case "=":
                    methodCall = setMethodName + "(" + leadingArguments + value + ")";
                    break;
                case "+=":
                case "-=":
                case "*=":
                case "/=":
                case "&=":
                case "|=":
                case "^=":
                    char opChar = assignmentOperator[0];
                    methodCall = setMethodName + "(" + leadingArguments + currentValueExpression + " " + opChar + " " + value + ")";
                    break;
                default:
                    return;
            }

            // The member name is replaced by the whole call. Everything before it, such as "obj.",
            // is kept.
            CodeText.ReplaceAt(ref text, memberIndex, memberName.Length, methodCall);

            if (hadSemicolonAtEnd)
                text = text + ";";
        }

        /// <summary>
        /// Reports whether the property at propertyIndex is the target of "=" or one of the
        /// compound operators, and returns the operator and the trimmed text after it. "==" is
        /// excluded, so comparisons are not treated as assignments. Each compound operator begins
        /// with a different character, so testing them in order cannot confuse one for another.
        /// </summary>
        internal static bool IsPropertyAssignment(string text, string propertyName, int propertyIndex, out string value, out string assignmentOperator)
        {
            //Set default out variables
            value = "";
            assignmentOperator = "";

            //In VB.NET, don't process if there is other text before the object expression
            string objectString = ExpressionHelper.GetObjectExpression(text, propertyIndex + propertyName.Length, ExpressionOptions.None);
            // For VB source, only whitespace may come before the object expression that ends at
            // the property. Example: if that expression is "obj.Prop", then "obj.Prop = 1" is an
            // assignment, while "If obj.Prop = 1" is not.
            if (ConversionSettings.SourceLanguage == CodeLanguage.VBCode)
            {
                if (text.Substring(0, propertyIndex - (objectString.Length - propertyName.Length)).Trim().Length != 0)
                    return false;
            }

            // Whitespace between the name and the operator is skipped, so "Prop = 1" and "Prop=1"
            // both match.
            string stringAfterPropertyName = text.Substring(propertyIndex + propertyName.Length).TrimStart();
            if (StringUtil.StartsWithChar(stringAfterPropertyName, '=') && !StringUtil.StartsWithOrdinal(stringAfterPropertyName, "=="))
                assignmentOperator = "=";
            else if (StringUtil.StartsWithOrdinal(stringAfterPropertyName, "+="))
                assignmentOperator = "+=";
            else if (StringUtil.StartsWithOrdinal(stringAfterPropertyName, "-="))
                assignmentOperator = "-=";
            else if (StringUtil.StartsWithOrdinal(stringAfterPropertyName, "*="))
                assignmentOperator = "*=";
            else if (StringUtil.StartsWithOrdinal(stringAfterPropertyName, "/="))
                assignmentOperator = "/=";
            else if (StringUtil.StartsWithOrdinal(stringAfterPropertyName, "&="))
                assignmentOperator = "&=";
            else if (StringUtil.StartsWithOrdinal(stringAfterPropertyName, "|="))
                assignmentOperator = "|=";
            else if (StringUtil.StartsWithOrdinal(stringAfterPropertyName, "^="))
                assignmentOperator = "^=";

            if (assignmentOperator.Length > 0)
            {
                // The first occurrence of the operator after the name is the one found after the
                // skipped whitespace. The value is everything after it.
                int assignmentOperatorIndex = StringUtil.IndexOfOrdinal(text, assignmentOperator, propertyIndex + propertyName.Length);
                // For C# source, an "=" inside curly brackets still counts as an assignment, but
                // with an empty value.
                if (ConversionSettings.SourceLanguage == CodeLanguage.CSharpCode)
                {
                    //No value is taken if the property was assigned within a C# object initializer
                    if (assignmentOperator == "=" && BracketHelper.IsWithinBrackets(text, assignmentOperatorIndex, CodePart.Curly))
                        value = "";
                    else
                        value = text.Substring(assignmentOperatorIndex + assignmentOperator.Length).Trim();
                }
                else
                    value = text.Substring(assignmentOperatorIndex + assignmentOperator.Length).Trim();
                return true;
            }

            return false;
        }

        /// <summary>
        /// Same operator detection as IsPropertyAssignment, but reading after the ']' that matches
        /// openBracketIndex. Without a matching ']' the answer is false, with an empty value and
        /// operator.
        /// </summary>
        internal static bool IsIndexerAssignment(string text, int openBracketIndex, out string value, out string assignmentOperator)
        {
            //Set default out variables
            value = "";
            assignmentOperator = "";

            string objectString = ExpressionHelper.GetObjectExpression(text, openBracketIndex, ExpressionOptions.None);
            if (ConversionSettings.SourceLanguage == CodeLanguage.VBCode)
            {
                // In VB, only text made of nothing but the object expression before the bracket is
                // treated as an assignment.
                if (text.Substring(0, openBracketIndex).Trim() != objectString.Trim())
                    return false;
            }

            int closeBracketIndex = BracketHelper.GetMatchingCloseIndex(text, openBracketIndex, CodePart.Square);
            if (closeBracketIndex > -1)
            {
                string stringAfterCloseBracket = text.Substring(closeBracketIndex + 1).TrimStart();
                if (StringUtil.StartsWithChar(stringAfterCloseBracket, '=') && !StringUtil.StartsWithOrdinal(stringAfterCloseBracket, "=="))
                    assignmentOperator = "=";
                else if (StringUtil.StartsWithOrdinal(stringAfterCloseBracket, "+="))
                    assignmentOperator = "+=";
                else if (StringUtil.StartsWithOrdinal(stringAfterCloseBracket, "-="))
                    assignmentOperator = "-=";
                else if (StringUtil.StartsWithOrdinal(stringAfterCloseBracket, "*="))
                    assignmentOperator = "*=";
                else if (StringUtil.StartsWithOrdinal(stringAfterCloseBracket, "/="))
                    assignmentOperator = "/=";
                else if (StringUtil.StartsWithOrdinal(stringAfterCloseBracket, "&="))
                    assignmentOperator = "&=";
                else if (StringUtil.StartsWithOrdinal(stringAfterCloseBracket, "|="))
                    assignmentOperator = "|=";
                else if (StringUtil.StartsWithOrdinal(stringAfterCloseBracket, "^="))
                    assignmentOperator = "^=";

                if (assignmentOperator.Length > 0)
                {
                    // The operator is located again by ordinal search from just past the ']', so
                    // the value starts right after it.
                    int assignmentOperatorIndex = StringUtil.IndexOfOrdinal(text, assignmentOperator, closeBracketIndex + 1);
                    value = text.Substring(assignmentOperatorIndex + assignmentOperator.Length).Trim();
                    return true;
                }
            }

            return false;
        }

        #endregion

        #region ReplaceMethodArgsWithMethodExceptAssingment

        /// <summary>
        /// Turns a one-argument call "Name(arg)" into a member access on the argument. Example:
        /// with newMethodName "G" and addParentheses true, "F(s)" becomes "s.G()" and "F(a + b)"
        /// becomes "(a + b).G()". Calls with no arguments or several top-level arguments are left
        /// unchanged.
        /// </summary>
        internal static void ReplaceMethodArgsWithMethod(ref string text, string methodName, string newMethodName, bool addParentheses)
        {
            int indexOfMatch = -1;
            while ((indexOfMatch = CodeText.IndexOfWord(text, methodName, indexOfMatch + 1, true, true)) > -1)
            {
                string argString;
                // A result of -1 means this occurrence of the name is not a call, so it is
                // skipped.
                int openParenIndex = ExpressionHelper.GetMethodCallOpenParenIndex(text, indexOfMatch, methodName, out argString);
                if (openParenIndex > -1)
                {
                    string args = BracketHelper.GetEnclosedText(text, openParenIndex, CodePart.Round).Trim();
                    if (args.Length > 0)
                    {
                        string[] valueParts = CodeText.SplitTopLevel(args, ',');

                        if (valueParts.Length == 1)
                        {
                            int closeParenIndex = BracketHelper.GetMatchingCloseIndex(text, openParenIndex, CodePart.Round);

                            // A simple identifier needs no extra parentheses. Any other expression
                            // is wrapped so the member access applies to the whole argument.
                            if (IdentifierHelper.IsSimpleIdentifier(args))
                                CodeText.ReplaceAt(ref text, indexOfMatch, closeParenIndex + 1 - indexOfMatch, args + "." + newMethodName + (addParentheses ? "()" : ""));
                            else
                                CodeText.ReplaceAt(ref text, indexOfMatch, closeParenIndex + 1 - indexOfMatch, "(" + args + ")." + newMethodName + (addParentheses ? "()" : ""));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Renames every call to methodName whose argument count matches, and returns true if at
        /// least one was renamed. An argumentCount of 0 or less matches only an empty argument
        /// list.
        /// </summary>
        internal static bool ReplaceMethodNameWithArgCount(ref string text, string methodName, string newMethodName, int argumentCount)
        {
            // Text without '(' cannot contain a call, so no scan is made.
            if (StringUtil.IndexOfChar(text, '(') == -1)
                return false;

            bool returnValue = false;
            int indexOfMatch = -1;
            while ((indexOfMatch = CodeText.IndexOfWord(text, methodName, indexOfMatch + 1, false, true)) > -1)
            {
                string argString;
                int openParenIndex = ExpressionHelper.GetMethodCallOpenParenIndex(text, indexOfMatch, methodName, out argString);
                if (openParenIndex > -1)
                {
                    string args = BracketHelper.GetEnclosedText(text, openParenIndex, CodePart.Round).Trim();

                    // Traced by case. Empty arguments with a positive count are skipped. Arguments
                    // with a count of 0 are skipped. Empty arguments with a count of 0 or less are
                    // renamed. Otherwise the top-level pieces must equal the count, which a
                    // negative count never does.
                    if (args.Length > 0 || argumentCount <= 0)
                    {
                        //Method should be ignored if empty args was expected and there are args
                        if (!(args.Length > 0 && argumentCount == 0))
                        {
                            //Ignore if the number of params is not what is required
                            if ((args.Length == 0 && argumentCount <= 0) || CodeText.SplitTopLevel(args, ',').Length == argumentCount)
                            {
                                CodeText.ReplaceAt(ref text, indexOfMatch, methodName.Length, newMethodName);
                                returnValue = true;
                            }
                        }
                    }
                }
            }

            return returnValue;
        }

        #endregion

        #region ReplaceMethodWithTypeString

        /// <summary>
        /// Rewrites "obj.Member" into "NewMethod(obj)". Example: "s.Length" with newMethodName
        /// "len" becomes "len(s)". With AnyObject any object expression qualifies, an empty
        /// objectName does nothing, and a named object must match when matching is SameName.
        /// </summary>
        internal static void ReplaceMethodWithTypeString(ref string text, string objectName, string memberName, string newMethodName, ObjectMatching matching)
        {
            string methodCheckString;
            if (objectName == AnyObject)
                methodCheckString = "." + memberName;
            else
            {
                if (objectName.Length == 0)
                    return;
                methodCheckString = objectName + "." + memberName;
            }

            int indexOfMatch = -1;
            while ((indexOfMatch = CodeText.IndexOfText(text, methodCheckString, indexOfMatch + 1, false, true)) > -1)
            {
                int indexOfDot = StringUtil.IndexOfChar(text, '.', indexOfMatch);

                //Skip members that are already invoked with parentheses, except in VB.NET
                if ((ConversionSettings.SourceLanguage == CodeLanguage.VBCode) || CodeText.CharAt(text, indexOfDot + 1 + memberName.Length) != '(')
                {
                    //Check for an object variable to the left of the member
                    string objectString = ExpressionHelper.GetObjectExpression(text, indexOfDot, ExpressionOptions.None).Trim();

                    // An empty object expression gives nothing to pass as the argument, so the
                    // match is skipped.
                    if (objectString.Length > 0)
                    {
                        if ((matching != ObjectMatching.SameName) || objectName == AnyObject || objectString == objectName)
                        {
                            // Searches backward from the dot for the object expression to find
                            // where the replaced span begins.
                            int firstIndexUsed = StringUtil.LastIndexOfOrdinal(text, objectString, indexOfDot);

                            //Replace the object and member with the new method, passing the object as its argument.
                            int lastIndexUsed = indexOfDot + memberName.Length;
                            // lastIndexUsed is the last character of the member name, hence the +
                            // 1 in the length.
                            CodeText.ReplaceAt(ref text, firstIndexUsed, lastIndexUsed + 1 - firstIndexUsed, newMethodName + "(" + objectString.Trim() + ")");
                        }
                    }
                }
            }
        }

        #endregion

        #region ReplaceMethodNameWithPseudoIndexer

        /// <summary>
        /// Replaces the member name in "obj.Member" with "NewName()", keeping the object and dot.
        /// Example: "a.Count" with newMethodName "size" becomes "a.size()". objectName is searched
        /// for literally, and with SameName matching the object expression before the dot must
        /// equal it.
        /// </summary>
        internal static void ReplaceMethodNameWithPseudoIndexer(ref string text, string objectName, string memberName, string newMethodName, ObjectMatching matching)
        {
            int indexOfMatch = -1;
            while ((indexOfMatch = CodeText.IndexOfText(text, objectName + "." + memberName, indexOfMatch + 1, false, true)) > -1)
            {
                int indexOfDot = StringUtil.IndexOfChar(text, '.', indexOfMatch);

                //Check for an object variable to the left of the member
                string objectString = ExpressionHelper.GetObjectExpression(text, indexOfDot, ExpressionOptions.None).Trim();

                // With a matching mode other than SameName, any object expression before the dot
                // is accepted.
                if ((matching != ObjectMatching.SameName) || objectString == objectName)
                {
                    //Skip members that are already invoked with parentheses, except in VB.NET
                    if ((ConversionSettings.SourceLanguage == CodeLanguage.VBCode) || CodeText.CharAt(text, indexOfDot + 1 + memberName.Length) != '(')
                        CodeText.ReplaceAt(ref text, indexOfDot + 1, memberName.Length, newMethodName + "()");
                }
            }
        }

        #endregion

        #region InstanceMethodCallIsReplaced

        /// <summary>
        /// Rewrites a parameterless instance call "obj.M()" into "NewMethod(obj)". For a C++ target
        /// it also rewrites "obj-&gt;M()". Returns true when any replacement was made. Example:
        /// "list.size()" with newMethodName "count" becomes "count(list)".
        /// </summary>
        internal static bool InstanceMethodCallIsReplaced(ref string text, string methodName, string newMethodName)
        {
            bool returnValue = false;
            int indexOfMatch = -1;
            while ((indexOfMatch = CodeText.IndexOfText(text, "." + methodName + "()", indexOfMatch + 1, false, true)) > -1)
            {
                //Check for an object variable to the left of the method
                string objectString = ExpressionHelper.GetObjectExpression(text, indexOfMatch, ExpressionOptions.None).Trim();

                if (objectString.Length > 0)
                {
                    // Searches backward from the match for the object expression to find where the
                    // replaced span starts.
                    int indexOfFirstWord = StringUtil.LastIndexOfOrdinal(text, objectString, indexOfMatch);

                    //Replace the object and the method call with the new method, passing the object as its argument.
                    int closeParenIndex = StringUtil.IndexOfOrdinal(text, "()", indexOfMatch) + 1;
                    // The index of "()" plus 1 is the ')', so the replaced span runs from the
                    // object through the closing parenthesis.
                    CodeText.ReplaceAt(ref text, indexOfFirstWord, closeParenIndex + 1 - indexOfFirstWord, newMethodName + "(" + objectString.Trim() + ")");
                    returnValue = true;
                }
            }

            //Check for member access via the '->' operator
            if (ConversionSettings.TargetLanguage == CodeLanguage.CPlusCode)
            {
                // The "->" form gets its own scan, starting again from the beginning of the
                // already rewritten text.
                indexOfMatch = -1;
                while ((indexOfMatch = CodeText.IndexOfText(text, "->" + methodName + "()", indexOfMatch + 1, false, true)) > -1)
                {
                    //Check for an object variable to the left of the method
                    string objectString = ExpressionHelper.GetObjectExpression(text, indexOfMatch, ExpressionOptions.None).Trim();

                    if (objectString.Length > 0)
                    {
                        int indexOfFirstWord = StringUtil.LastIndexOfOrdinal(text, objectString, indexOfMatch);

                        //Replace the object and the method call with the new method, passing the object as its argument.
                        int closeParenIndex = StringUtil.IndexOfOrdinal(text, "()", indexOfMatch) + 1;
                        CodeText.ReplaceAt(ref text, indexOfFirstWord, closeParenIndex + 1 - indexOfFirstWord, newMethodName + "(" + objectString.Trim() + ")");
                        returnValue = true;
                    }
                }
            }

            return returnValue;
        }

        #endregion

        #region MethodCallIsReplaced

        /// <summary>
        /// Replaces each empty-argument call "M()" with newText, dropping the parentheses. "M(x)"
        /// is left alone. Returns true if any call was replaced.
        /// </summary>
        internal static bool MethodCallIsReplaced(ref string text, string methodName, string newText)
        {
            bool returnValue = false;
            int indexOfMatch = -1;
            while ((indexOfMatch = CodeText.IndexOfWord(text, methodName, indexOfMatch + 1, false, true)) > -1)
            {
                string argString;
                int openParenIndex = ExpressionHelper.GetMethodCallOpenParenIndex(text, indexOfMatch, methodName, out argString);
                if (openParenIndex > -1)
                {
                    string args = BracketHelper.GetEnclosedText(text, openParenIndex, CodePart.Round).Trim();
                    if (args.Length == 0)
                    {
                        //Remove the empty argument list
                        int closeParenIndex = BracketHelper.GetMatchingCloseIndex(text, openParenIndex, CodePart.Round);
                        if (closeParenIndex > -1)
                        {
                            // The ')' is removed before the '(', so openParenIndex still points at
                            // the right character for the second removal. Both lie after the name,
                            // so indexOfMatch stays valid for the ReplaceAt.
                            text = text.Remove(closeParenIndex, 1);
                            text = text.Remove(openParenIndex, 1);
                        }

                        CodeText.ReplaceAt(ref text, indexOfMatch, methodName.Length, newText);
                        returnValue = true;
                    }
                }
            }

            return returnValue;
        }

        #endregion

        #region SingleArgMethodCallStartsWithText

        /// <summary>
        /// When the text at startIndex begins "obj.M(" and the call has exactly one argument, it
        /// becomes "obj(arg)" for a VB target or "obj[arg]" otherwise. Example: "map.get(k)"
        /// becomes "map[k]".
        /// </summary>
        internal static bool SingleArgMethodCallStartsWithText(ref string text, string objectName, int startIndex, string methodName)
        {
            if (StringUtil.StartsWithOrdinal(text.Substring(startIndex), objectName + "." + methodName + "("))
            {
                // Searching past the object, the dot and the method name lands on the call's own
                // '('.
                int openParenIndex = StringUtil.IndexOfChar(text, '(', startIndex + objectName.Length + 1 + methodName.Length);
                int closeParenIndex = BracketHelper.GetMatchingCloseIndex(text, openParenIndex, CodePart.Round);
                if (closeParenIndex > -1)
                {
                    string args = BracketHelper.GetEnclosedText(text, openParenIndex, closeParenIndex).Trim();
                    if (args.Length > 0)
                    {
                        string[] valueParts = CodeText.SplitTopLevel(args, ',');

                        if (valueParts.Length == 1)
                        {
                            if (ConversionSettings.TargetLanguage == CodeLanguage.VBCode)
                                CodeText.ReplaceAt(ref text, startIndex, closeParenIndex + 1 - startIndex, objectName + "(" + valueParts[0].Trim() + ")");
                            else
                                CodeText.ReplaceAt(ref text, startIndex, closeParenIndex + 1 - startIndex, objectName + "[" + valueParts[0].Trim() + "]");
                        }
                    }
                }

                // True whenever the prefix matched, even if the argument count meant nothing was
                // rewritten.
                return true;
            }

            return false;
        }

        #endregion

        #region SingleArgMethodCallEndsWithText

        /// <summary>
        /// Turns a whole-statement call "obj.SetX(v)" into the assignment "obj.X = v". Example:
        /// objectName "a", methodName "SetX", propertyName "X" turns "a.SetX(5);" into "a.X = 5;".
        /// Returns true only when the rewrite happens.
        /// </summary>
        internal static bool SingleArgMethodCallEndsWithText(ref string text, string objectName, string methodName, string propertyName)
        {
            int firstIndex = CodeText.IndexOfText(text, objectName + "." + methodName + "(", 0, false, true);

            bool hasObjectName;
            // With an empty objectName the first search looked for ".M(" after any object. If that
            // fails, a bare "M(" is accepted, but only at the start of the trimmed text.
            if (firstIndex == -1 && objectName.Length == 0)
            {
                if (!StringUtil.StartsWithOrdinal(text.TrimStart(), methodName + "("))
                    return false;
                firstIndex = CodeText.IndexOfText(text, methodName + "(", 0, false, true);
                hasObjectName = false;
            }
            else
            {
                // A named object must begin the trimmed text. This also rejects the case where the
                // named call was not found at all.
                if (objectName.Length > 0)
                {
                    if (!StringUtil.StartsWithOrdinal(text.TrimStart(), objectName + "." + methodName + "("))
                        return false;
                }
                else
                {
                    // With an empty objectName and ".M(" found, the object expression before that
                    // dot must begin the trimmed text.
                    string objectString = ExpressionHelper.GetObjectExpression(text, firstIndex, ExpressionOptions.None);
                    if (objectString.Length > 0)
                    {
                        if (!StringUtil.StartsWithOrdinal(text.TrimStart(), objectString + "." + methodName + "("))
                            return false;
                    }
                }
                // Also true for an empty objectName here. firstIndex then points at the dot, so
                // the '(' search start and the replacement text both still line up.
                hasObjectName = true;
            }

            if (firstIndex > -1)
            {
                int openParenIndex;

                if (hasObjectName)
                    openParenIndex = StringUtil.IndexOfChar(text, '(', firstIndex + objectName.Length + 1 + methodName.Length);
                else
                    openParenIndex = StringUtil.IndexOfChar(text, '(', firstIndex + methodName.Length);

                int closeParenIndex = BracketHelper.GetMatchingCloseIndex(text, openParenIndex, CodePart.Round);

                if (closeParenIndex > -1)
                {
                    string args = BracketHelper.GetEnclosedText(text, openParenIndex, closeParenIndex).Trim();
                    if (args.Length > 0)
                    {
                        string[] valueParts = CodeText.SplitTopLevel(args, ',');

                        if (valueParts.Length == 1)
                        {
                            //Make sure there is nothing after the "Method(...)" statement except for possibly
                            //a semicolon (for C#).
                            bool isWholeStatement;
                            // The call must end the text, or be followed by one trailing
                            // character, such as ';'. Example: "a.SetX(5);" has length 10 and its
                            // ')' at 8 = 10 - 2. For a VB target the ')' may also be the very last
                            // character.
                            if ((ConversionSettings.TargetLanguage == CodeLanguage.VBCode) && closeParenIndex == text.Length - 1)
                                isWholeStatement = true;
                            else if (closeParenIndex == text.Length - 2)
                                isWholeStatement = true;
                            else
                                isWholeStatement = false;

                            if (isWholeStatement)
                            {
                                if (hasObjectName)
                                    CodeText.ReplaceAt(ref text, firstIndex, closeParenIndex + 1 - firstIndex, objectName + "." + propertyName + " = " + args);
                                else
                                    CodeText.ReplaceAt(ref text, firstIndex, closeParenIndex + 1 - firstIndex, propertyName + " = " + args);

                                return true;
                            }
                        }
                    }
                }
            }

            return false;
        }

        #endregion

        #region IndexerSetMethodCallIsReplaced

        /// <summary>
        /// Turns a two-argument whole-statement call "obj.M(i, v)" into "obj[i] = v", or "obj(i) =
        /// v" for a VB target. Example: "list.set(0, x);" becomes "list[0] = x;".
        /// </summary>
        internal static bool IndexerSetMethodCallIsReplaced(ref string text, string objectName, string methodName)
        {
            int firstIndex = CodeText.IndexOfText(text, objectName + "." + methodName + "(", 0, false, true);
            if (firstIndex > -1)
            {
                int openParenIndex = StringUtil.IndexOfChar(text, '(', firstIndex + objectName.Length + 1 + methodName.Length);

                int closeParenIndex = BracketHelper.GetMatchingCloseIndex(text, openParenIndex, CodePart.Round);
                if (closeParenIndex > -1)
                {
                    string args = BracketHelper.GetEnclosedText(text, openParenIndex, closeParenIndex).Trim();
                    if (args.Length > 0)
                    {
                        string[] valueParts = CodeText.SplitTopLevel(args, ',');

                        if (valueParts.Length == 2)
                        {
                            //Make sure there is nothing after the "Method(...)" statement except for possibly
                            //a semicolon (for C#).
                            bool transformSetMethod;
                            if ((ConversionSettings.TargetLanguage == CodeLanguage.VBCode) && closeParenIndex == text.Length - 1)
                                transformSetMethod = true;
                            else if (closeParenIndex == text.Length - 2)
                                transformSetMethod = true;
                            else
                                transformSetMethod = false;

                            if (transformSetMethod)
                            {
                                if (ConversionSettings.TargetLanguage == CodeLanguage.VBCode)
                                    CodeText.ReplaceAt(ref text, firstIndex, closeParenIndex + 1 - firstIndex, objectName + "(" + valueParts[0].Trim() + ") = " + valueParts[1].Trim());
                                else
                                    CodeText.ReplaceAt(ref text, firstIndex, closeParenIndex + 1 - firstIndex, objectName + "[" + valueParts[0].Trim() + "] = " + valueParts[1].Trim());
                            }
                        }
                    }
                }

                // True whenever "obj.M(" was found, whether or not the argument count and position
                // allowed the rewrite.
                return true;
            }

            return false;
        }

        #endregion

        #region MethodArgListParenthesesAreRemoved

        /// <summary>
        /// Replaces each call "M(args)" whose argument count matches with just its arguments,
        /// dropping both the name and the parentheses. Example: "F(x)" with argumentCount 1 becomes
        /// "x". An empty call with argumentCount 0 is removed completely.
        /// </summary>
        internal static void MethodArgListParenthesesAreRemoved(ref string text, string methodName, int argumentCount, bool wholeWordOnly)
        {
            if (StringUtil.IndexOfChar(text, '(') > -1)
            {
                int indexOfMatch = -1;
                while ((indexOfMatch = CodeText.IndexOfWord(text, methodName + "(", indexOfMatch + 1, false, wholeWordOnly)) > -1)
                {
                    int openParenIndex = StringUtil.IndexOfChar(text, '(', indexOfMatch);
                    int closeParenIndex = BracketHelper.GetMatchingCloseIndex(text, openParenIndex, CodePart.Round);
                    if (closeParenIndex > -1)
                    {
                        string args = BracketHelper.GetEnclosedText(text, openParenIndex, closeParenIndex).Trim();
                        // The replacement uses the trimmed argument text, so spaces just inside
                        // the parentheses disappear.
                        if ((args.Length == 0 && argumentCount == 0) || (CodeText.SplitTopLevel(args, ',').Length == argumentCount))
                            CodeText.ReplaceAt(ref text, indexOfMatch, closeParenIndex + 1 - indexOfMatch, args);
                    }
                }
            }
        }

        #endregion

        #region MethodArgListParenthesesArePlaced

        /// <summary>
        /// Turns cast-style calls "M(x)" into "(Type)x", or "safe_cast&lt;Type&gt;(x)" for a C++
        /// target. Matches are scanned from the end of the text backward, so each edit only moves
        /// text after the occurrences still to be processed.
        /// </summary>
        internal static void MethodArgListParenthesesArePlaced(ref string text, string methodName, string typeName)
        {
            if (StringUtil.IndexOfChar(text, '(') > -1)
            {
                int indexOfMatch = text.Length;
                // Whole-word matching is requested only when the source is not VB. Each backward
                // search starts one before the last match.
                while (indexOfMatch > 0 && (indexOfMatch = CodeText.LastIndexOfText(text, methodName + "(", indexOfMatch - 1, false, ConversionSettings.SourceLanguage != CodeLanguage.VBCode)) > -1)
                {
                    int openParenIndex = StringUtil.IndexOfChar(text, '(', indexOfMatch);
                    int closeParenIndex = BracketHelper.GetMatchingCloseIndex(text, openParenIndex, CodePart.Round);

                    //If a member is accessed on the result, enclose the whole cast in parentheses
                    if (closeParenIndex > -1 && text.Length > closeParenIndex + 1 && text[closeParenIndex + 1] == '.')
                    {
                        // Inserting ")" at closeParenIndex puts it before the existing ')'.
                        // Example with method "M": "M(x).Foo" becomes "(M(x)).Foo", and after the
                        // cast rewrite below, "((T)(x)).Foo".
                        text = text.Insert(closeParenIndex, ")");
                        text = text.Insert(indexOfMatch, "(");
                        // The inserted "(" shifted the method name one place to the right.
                        indexOfMatch++;
                    }
                    else if (ConversionSettings.TargetLanguage != CodeLanguage.CPlusCode)
                    {
                        // Outside C++, the argument parentheses are dropped unless
                        // ExpressionHelper.RequiresParentheses says the argument needs them.
                        // Example: "M(x)" becomes "(T)x".
                        string args = BracketHelper.GetEnclosedText(text, openParenIndex, closeParenIndex).Trim();
                        if (!ExpressionHelper.RequiresParentheses(args))
                        {
                            text = text.Remove(closeParenIndex, 1);
                            text = text.Remove(openParenIndex, 1);
                        }
                    }

                    // A C++ target keeps the argument parentheses, so "M(x)" becomes
                    // "safe_cast<T>(x)".
                    if (ConversionSettings.TargetLanguage == CodeLanguage.CPlusCode)
                        CodeText.ReplaceAt(ref text, indexOfMatch, methodName.Length, "safe_cast<" + typeName + ">");
                    else
                        CodeText.ReplaceAt(ref text, indexOfMatch, methodName.Length, "(" + typeName + ")");
                }
            }
        }

        #endregion

        #region ReplaceMethodCallWithExpression

        /// <summary>
        /// Turns a call "M(args)" with a matching argument count into "(new Type(args)).Member",
        /// using LanguageKeywords.NewKeyword. Example: "M(a, b)" with argumentCount 2 becomes "(new
        /// T(a, b)).Member".
        /// </summary>
        internal static void ReplaceMethodCallWithExpression(ref string text, string methodName, string memberName, string typeName, int argumentCount)
        {
            if (StringUtil.IndexOfChar(text, '(') > -1)
            {
                int indexOfMatch = -1;
                while ((indexOfMatch = CodeText.IndexOfWord(text, methodName + "(", indexOfMatch + 1, false, true)) > -1)
                {
                    int openParenIndex = StringUtil.IndexOfChar(text, '(', indexOfMatch);
                    int closeParenIndex = BracketHelper.GetMatchingCloseIndex(text, openParenIndex, CodePart.Round);
                    if (closeParenIndex != -1)
                    {
                        string args = BracketHelper.GetEnclosedText(text, openParenIndex, closeParenIndex).Trim();
                        // An empty argument list is accepted only when argumentCount is 0 or less.
                        if (args.Length == 0)
                        {
                            if (argumentCount > 0)
                                continue;
                        }
                        else
                        {
                            string[] valueParts = CodeText.SplitTopLevel(args, ',');

                            if (valueParts.Length != argumentCount)
                                continue;
                        }

                        CodeText.ReplaceAt(ref text, indexOfMatch, closeParenIndex + 1 - indexOfMatch, "(" + LanguageKeywords.NewKeyword + " " + typeName + "(" + args + "))." + memberName);
                    }
                }
            }
        }

        /// <summary>
        /// Reverses ReplaceMethodCallWithExpression. "new T(args).Member", or "(new
        /// T(args)).Member", with a matching argument count, becomes "Method(args)".
        /// </summary>
        internal static void ReplaceObjectCreationMemberWithMethodCall(ref string text, string memberName, string methodName, string typeName, int argumentCount)
        {
            if (StringUtil.IndexOfChar(text, '(') > -1)
            {
                int indexOfMatch = -1;
                while ((indexOfMatch = CodeText.IndexOfWord(text, LanguageKeywords.NewKeyword + " " + typeName + "(", indexOfMatch + 1, false, false)) > -1)
                {
                    int openParenIndex = StringUtil.IndexOfChar(text, '(', indexOfMatch);
                    int closeParenIndex = BracketHelper.GetMatchingCloseIndex(text, openParenIndex, CodePart.Round);
                    // At least one character must follow the ')', since a member access is
                    // required after it.
                    if (closeParenIndex != -1 && closeParenIndex + 1 < text.Length)
                    {
                        int replaceIndex;
                        // A direct ".Member" is replaced starting at the new keyword. The
                        // parenthesized form requires a '(' just before "new", and the replacement
                        // then starts at that '('.
                        if (StringUtil.StartsWithOrdinal(text.Substring(closeParenIndex + 1), "." + memberName))
                            replaceIndex = indexOfMatch;
                        else if (StringUtil.StartsWithOrdinal(text.Substring(closeParenIndex + 1), ")." + memberName) && CodeText.CharBefore(text, indexOfMatch - 1) == '(')
                            replaceIndex = StringUtil.LastIndexOfChar(text, '(', indexOfMatch);
                        else
                            continue;

                        //This code converts text such as (new Type(args)).Member to Method(args).
                        int matchEndIndex = StringUtil.IndexOfOrdinal(text, memberName, closeParenIndex) + memberName.Length;
                        string args = BracketHelper.GetEnclosedText(text, openParenIndex, CodePart.Round).Trim();
                        if (args.Length == 0)
                        {
                            if (argumentCount > 0)
                                continue;
                        }
                        else
                        {
                            string[] valueParts = CodeText.SplitTopLevel(args, ',');

                            if (valueParts.Length != argumentCount)
                                continue;
                        }

                        // The span runs from replaceIndex to the end of the first occurrence of
                        // the member name after the ')'. Example: "(new T(a, b)).M" with
                        // argumentCount 2 becomes "F(a, b)".
                        CodeText.ReplaceAt(ref text, replaceIndex, matchEndIndex - replaceIndex, methodName + "(" + args + ")");
                    }
                }
            }
        }

        /// <summary>
        /// Renames both parts of "new T(args).Member", or "(new T(args)).Member", giving "new
        /// U(args).NewMember". Calls whose argument count does not match are skipped.
        /// </summary>
        internal static void ReplaceObjectCreationMember(ref string text, string typeName, string memberName, string newTypeName, string newMemberName, int argumentCount)
        {
            if (StringUtil.IndexOfChar(text, '(') > -1)
            {
                int indexOfMatch = -1;
                while ((indexOfMatch = CodeText.IndexOfWord(text, LanguageKeywords.NewKeyword + " " + typeName + "(", indexOfMatch + 1, false, false)) > -1)
                {
                    int openParenIndex = StringUtil.IndexOfChar(text, '(', indexOfMatch);
                    int closeParenIndex = BracketHelper.GetMatchingCloseIndex(text, openParenIndex, CodePart.Round);
                    if (closeParenIndex != -1 && closeParenIndex + 1 < text.Length)
                    {
                        string args = BracketHelper.GetEnclosedText(text, openParenIndex, closeParenIndex).Trim();
                        if (args.Length == 0)
                        {
                            if (argumentCount > 0)
                                continue;
                        }
                        else
                        {
                            string[] valueParts = CodeText.SplitTopLevel(args, ',');

                            if (valueParts.Length != argumentCount)
                                continue;
                        }

                        int replaceIndex;
                        // closeParenIndex + 2 skips ")." and closeParenIndex + 3 skips ")).", so
                        // each lands on the first character of the member name.
                        if (StringUtil.StartsWithOrdinal(text.Substring(closeParenIndex + 1), "." + memberName))
                            replaceIndex = closeParenIndex + 2;
                        else if (StringUtil.StartsWithOrdinal(text.Substring(closeParenIndex + 1), ")." + memberName))
                            replaceIndex = closeParenIndex + 3;
                        else
                            continue;

                        // The member is renamed first because it lies after the type name.
                        // Renaming the type afterwards cannot shift the member's index.
                        CodeText.ReplaceAt(ref text, replaceIndex, memberName.Length, newMemberName);
                        // The replaced span runs from the new keyword up to the '(', so "new T"
                        // becomes "new U", including any spaces before the parenthesis.
                        CodeText.ReplaceAt(ref text, indexOfMatch, openParenIndex - indexOfMatch, LanguageKeywords.NewKeyword + " " + newTypeName);
                    }
                }
            }
        }

        #endregion
    }
}
