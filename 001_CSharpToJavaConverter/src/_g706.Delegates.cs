/*
 * Converts delegates and delegate-related type text into Java source. _m41 turns a delegate
 * expression or list of body lines into either a Java lambda (when _g948._g953 is set) or an
 * anonymous class that overrides the delegate signature, with generic parameters replaced by the
 * actual type arguments. _m42 qualifies bare Action and Func names for that anonymous-class form.
 * _g774 appends a one-method interface declaration for a delegate type. ElvaLin_g775 rewrites
 * collection enumerator and key/value collection type text, using _g1957._g1963 to choose VB, C++
 * or C-style generic and member syntax. _m43 hands the text after a parenthesized cast to a _g2127
 * converter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

    internal static partial class _g706
    {
        /// <summary>
        /// Returns "" when the expression is empty and bodyLines is null. Otherwise the body is
        /// either one statement made from the expression or the given lines. It is then wrapped as
        /// a lambda or as an anonymous class, depending on _g948._g953.
        /// </summary>
        private static string _m41(string typeName, string genericArguments, string indent, _g2263 delegateInfo, string expression, List<string> bodyLines)
        {
            if (_g1567._g1571(expression, "this."))
            {
                expression = expression.Substring("this.".Length);
            }
            // innerIndent is one level deeper than indent and holds the braces of the override
            // method or lambda block; bodyIndent is one level deeper again and holds the
            // statements.
            string innerIndent = indent + _g1764._g1786;
            string bodyIndent = innerIndent + _g1764._g1786;
            string body = "";
            if (expression.Length > 0)
            {
                // _g988 decides whether ElvaLin_g2050._g2106 and a space go before the expression,
                // and _g2268 is appended after it. Example: expression "x + 1" with _g988 true
                // gives bodyIndent + ElvaLin_g2050._g2106 + " x + 1" + _g2268 + ";".
                body =
                    bodyIndent +
                    (delegateInfo._g988 ? ElvaLin_g2050._g2106 + " " : "") +
                    expression + delegateInfo._g2268 + ";";
            }
            else
            {
                if (bodyLines != null)
                {
                    // Padding is worked out from the first line only and then added to every line,
                    // so the lines keep their indentation relative to each other. Example: a
                    // 12-character bodyIndent and a 4-character value for the first line give 8
                    // spaces of padding on each line.
                    string firstLine = _g1583.ElvaLin_g1590(bodyLines[0]);
                    string padding = "";
                    if (firstLine.Length < bodyIndent.Length) { padding = "".PadRight(bodyIndent.Length - firstLine.Length); }
                    body = "";
                    for (int lineIndex = 0; lineIndex < bodyLines.Count; lineIndex++)
                    {
                        // The separator goes only between lines, so the body neither starts nor
                        // ends with it.
                        if (lineIndex > 0) { body += _g1583._g1588; }
                        body += padding + bodyLines[lineIndex];
                    }
                }
                else
                {
                    return "";
                }
            }
            // Only the anonymous-class form uses typeName; the lambda form ignores it.
            _m42(ref typeName);
            string signature = delegateInfo._g2266;
            string lambdaHeader = delegateInfo._g2267;
            // Both generic lists have their first and last characters (the brackets) stripped and
            // are split on commas. Parameters are matched to arguments by position, and only when
            // the counts agree; otherwise the signature and lambda header keep the parameter
            // names. Example: ElvaLin_g2265 "<T>" with genericArguments "<int>" replaces T with
            // int in both the signature and the lambda header.
            if (delegateInfo.ElvaLin_g2265.Length > 0 && genericArguments.Length > 0)
            {
                string typeParameterList = delegateInfo.ElvaLin_g2265.Substring(1, delegateInfo.ElvaLin_g2265.Length - 2).Trim();
                string[] typeParameters = _g1583._g1621(typeParameterList, ',');
                string typeArgumentList = genericArguments.Substring(1, genericArguments.Length - 2).Trim();
                string[] typeArguments = _g1583._g1621(typeArgumentList, ',');
                if (typeParameters.Length == typeArguments.Length)
                {
                    for (int index = 0; index < typeParameters.Length; index++)
                    {
                        _g1583.ElvaLin_g1615(ref signature, typeParameters[index].Trim(), typeArguments[index].Trim(), true, false, true);
                        _g1583.ElvaLin_g1615(ref lambdaHeader, typeParameters[index].Trim(), typeArguments[index].Trim(), true, false, true);
                    }
                }
            }
            // When _g1643 finds no line separator in the body, the result is a one-line lambda,
            // "header -> statement". Otherwise the body is wrapped in a braced block at
            // innerIndent, closed with "};".
            if (_g948._g953)
            {
                if (_g1583._g1643(body, _g1583._g1588, false) == 0)
                {
                    return lambdaHeader + " -> " + body.Trim();
                }
                else
                {
                    return lambdaHeader + " ->" + _g1583._g1588 + innerIndent + "{" + _g1583._g1588 +
                        body + _g1583._g1588 + innerIndent + "}" + ";";
                }
            }
            else
            {
                // Builds "new Type<args>()" followed by a braced class body at indent, holding one
                // "public override" method with the substituted signature and the body at
                // bodyIndent.
                string result =
                    "new " + typeName + genericArguments + "()" + _g1583._g1588 + indent + "{" + _g1583._g1588 +
                    innerIndent + "public override " + signature + _g1583._g1588 +
                    innerIndent + "{" + _g1583._g1588 + body + _g1583._g1588 +
                    innerIndent + "}" + _g1583._g1588 +
                    indent + "}" + ";";
                return result;
            }
        }

        /// <summary>
        /// Only the four exact spellings Action, System.Action, Func and System.Func are rewritten.
        /// Each gets the JavaTargetHelperClasses package prefix plus whatever _g867._g872 returns
        /// for the name; every other name passes through unchanged.
        /// </summary>
        private static void _m42(ref string typeName)
        {
            if (typeName == "Action" || typeName == "System.Action" ||
                typeName == "Func" || typeName == "System.Func")
            {
                typeName = JavaTargetHelperClasses.HelperClassPackageName + "." + _g867._g872(typeName);
            }
        }

        /// <summary>
        /// Every append starts with the _g1588 separator, so the declaration begins on a new line
        /// after whatever output already holds. The annotation line comes first when _g948._g954 is
        /// set. The header line combines modifiers, the ElvaLin_g2050.ElvaLin_g2085 keyword, the
        /// name and genericParameters, and the single method signature sits one indent level inside
        /// the braces.
        /// </summary>
        internal static void _g774(string name, StringBuilder output, string indent, string modifiers, string methodSignature, string genericParameters)
        {
            if (_g948._g954)
            {
                output.Append(_g1583._g1588 + indent + "@@FunctionalInterface");
            }
            output.Append(_g1583._g1588 + indent + modifiers + " " + ElvaLin_g2050.ElvaLin_g2085 + " " + name + genericParameters);
            output.Append(_g1583._g1588 + indent + "{");
            output.Append
                (_g1583._g1588 + indent + _g1764._g1786 + methodSignature + ";");
            output.Append(_g1583._g1588 + indent + "}");
        }

        /// <summary>
        /// Rewrites code in place in four passes: List/LinkedList enumerators, Dictionary
        /// enumerators, KeyCollection/ValueCollection enumerators, then bare
        /// KeyCollection/ValueCollection. The third pass must run before the fourth. The fourth
        /// pass's pattern also matches the start of an enumerator type, so
        /// "Dictionary&lt;string,int&gt;.KeyCollection.Enumerator" would otherwise become
        /// "java.util.Set&lt;string&gt;.Enumerator".
        /// </summary>
        internal static void ElvaLin_g775(ref string code)
        {
            string[] collectionKinds = { "KeyCollection", "ValueCollection" };
            string genericOpen, genericClose;
            _g147 bracketKind;
            // VB writes generics as "(Of ...)", so its brackets are round. bracketKind is used
            // only by the backward bracket matching in the last two passes.
            if (_g1957._g1963 == CodeLanguage.VBCode)
            {
                genericOpen = "(Of ";
                genericClose = ")";
                bracketKind = _g147.Round;
            }
            else
            {
                genericOpen = "<";
                genericClose = ">";
                bracketKind = _g147.Angle;
            }
            string memberSeparator;
            if (_g1957._g1963 == CodeLanguage.CPlusCode) { memberSeparator = "::"; }
            else { memberSeparator = "."; }
            if (_g1567._g1573(code, "List") > -1 || _g1567._g1573(code, "LinkedList") > -1)
            {	// handle declaration like List<Type>.Enumerator myEnum
                if (_g1567._g1573(code, memberSeparator + "Enumerator") > -1)
                {
                    string[] ListKinds;
                    if (_g1957._g1963 == CodeLanguage.CPlusCode)
                    {
                        ListKinds = new string[] { "System::Collections::Generic::List", "List", "System::Collections::Generic::LinkedList", "LinkedList" };
                    }
                    else
                    {
                        ListKinds = new string[] { "System.Collections.Generic.List", "List", "System.Collections.Generic.LinkedList", "LinkedList" };
                    }
                    // Fully qualified names are tried before the short ones, so a qualified
                    // occurrence is replaced as a whole.
                    foreach (string typeName in ListKinds)
                    {
                        int position = -1;
                        // Each search restarts one past the previous hit, so the loop ends once no
                        // further occurrence is found.
                        while ((position = _g1583._g1626(code, typeName, position + 1, false, true)) > -1)
                        {
                            // Only occurrences followed, after optional whitespace, by the generic
                            // opening are considered.
                            if (_g1567._g1571(code.Substring(position + typeName.Length).TrimStart(), genericOpen))
                            {	// handle generic paren
                                // now find what should be the second, closing parenthesis:
                                int end = _g1567._g1573(code, genericOpen, position + typeName.Length);
                                int close1;
                                // VB matches its round "(Of" bracket with _g153; the other
                                // languages use _g164.
                                if (_g1957._g1963 == CodeLanguage.VBCode) { close1 = _g148._g153(code, end, _g147.Round); }
                                else { close1 = _g148._g164(code, end); }
                                // Replacement happens only when ElvaLin_g1595 confirms the
                                // separator plus "Enumerator" right after the closing bracket.
                                if (close1 > -1 && _g1583.ElvaLin_g1595(code.Substring(close1 + 1), memberSeparator + "Enumerator", false, !(_g1957._g1963 == CodeLanguage.VBCode)))
                                {
                                    // Example: code "List<int>.Enumerator e" gives position 0, end
                                    // 4 and close1 8. replaceEnd is then 8+1+10+1 = 20, generics
                                    // is "<int>", and the code becomes
                                    // "System.Collections.Generic.IEnumerator<int> e".
                                    int replaceEnd = close1 + memberSeparator.Length + "Enumerator".Length + 1;
                                    string generics = code.Substring(end, 1 + close1 - end);
                                    _g1583._g1612(ref code, position, replaceEnd - position,
                                        "System.Collections.Generic.IEnumerator" + generics);
                                }
                            }
                        }
                    }
                }
            }
            // Same scan as the List pass, but the original generic text, brackets included, is
            // nested inside DictionaryEntry. Example: "Dictionary<string, int>.Enumerator" becomes
            // "System.Collections.Generic.IEnumerator<System.Collections.DictionaryEntry<string,
            // int>>".
            if (_g1567._g1573(code, "Dictionary") > -1 && _g1567._g1573(code, memberSeparator + "Enumerator") > -1)
            {	// handle declaration like Dictionary<Key, Value>.Enumerator myEnum
                string[] ListKinds;
                if (_g1957._g1963 == CodeLanguage.CPlusCode)
                {
                    ListKinds = new string[] { "System::Collections::Generic::Dictionary", "Dictionary" };
                }
                else
                {
                    ListKinds = new string[] { "System.Collections.Generic.Dictionary", "Dictionary" };
                }
                foreach (string typeName in ListKinds)
                {
                    int position = -1;
                    while ((position = _g1583._g1626(code, typeName, position + 1, false, true)) > -1)
                    {
                        if (_g1567._g1571(code.Substring(position + typeName.Length).TrimStart(), genericOpen))
                        {	// handle generic paren
                            // now find what should be the second, closing parenthesis:
                            int end = _g1567._g1573(code, genericOpen, position + typeName.Length);
                            int close1;
                            if (_g1957._g1963 == CodeLanguage.VBCode) { close1 = _g148._g153(code, end, _g147.Round); }
                            else { close1 = _g148._g164(code, end); }
                            if (close1 > -1 && _g1583.ElvaLin_g1595(code.Substring(close1 + 1), memberSeparator + "Enumerator", false, !(_g1957._g1963 == CodeLanguage.VBCode)))
                            {
                                int replaceEnd = close1 + memberSeparator.Length + "Enumerator".Length + 1;
                                string generics = code.Substring(end, 1 + close1 - end);
                                _g1583._g1612(ref code, position, replaceEnd - position,
                                    "System.Collections.Generic.IEnumerator" + genericOpen + "System.Collections.DictionaryEntry" + generics + genericClose);
                            }
                        }
                    }
                }
            }

            // matchIndex lands on the closing bracket of the owner's type arguments, and _g154
            // walks back to its opening bracket. The name before that bracket fixes startIndex, so
            // the whole span from the owner name through "Enumerator" is replaced. The arguments
            // must split into exactly two: key for KeyCollection, value for ValueCollection.
            // Example: "Dictionary<string,int>.ValueCollection.Enumerator v" becomes
            // "System.Collections.Generic.IEnumerator<int> v".
            foreach (string collectionKind in collectionKinds)  // handle Dictionary KeyCollection Enumerator or ValueCollection Enumerator
            { // e.g., Dictionary<string,int>.ValueCollection.Enumerator v;
                int matchIndex = -1;
                while (true)
                {
                    matchIndex = _g1583._g1623(code, genericClose + memberSeparator + collectionKind + memberSeparator + "Enumerator", matchIndex + 1, false, true);
                    if (matchIndex < 0) { break; }
                    int closeIndex = _g1567._g1576(code, genericClose, matchIndex);
                    int openIndex = _g148._g154(code, closeIndex, bracketKind);
                    if (openIndex > -1)
                    {
                        string ownerName = _g867._g873(code.Substring(0, openIndex));
                        if (ownerName.Length > 0)
                        {
                            int startIndex = _g1567._g1576(code, ownerName, openIndex);
                            string typeArgumentText = _g148._g149(code, openIndex, closeIndex).Trim();
                            if (typeArgumentText.Length > 0)
                            {
                                if (_g1957._g1963 == CodeLanguage.VBCode)
                                {   // remove start of (Of
                                    typeArgumentText = typeArgumentText.Substring("Of ".Length);
                                }
                                string[] typeArguments = _g1583._g1621(typeArgumentText, ',');
                                if (typeArguments.Length == 2)
                                {
                                    string elementType;
                                    if (collectionKind == "KeyCollection")
                                    {
                                        elementType = typeArguments[0].Trim();
                                    }
                                    else
                                    {
                                        elementType = typeArguments[1].Trim();
                                    }
                                    string replacement;
                                    if (_g1957._g1963 == CodeLanguage.CPlusCode)
                                    {
                                        // C++ element types have trailing '^' and spaces trimmed
                                        // from the end.
                                        replacement = "System.Collections.Generic.IEnumerator" + genericOpen + elementType.TrimEnd("^ ".ToCharArray()) + genericClose;
                                    }
                                    else
                                    {
                                        replacement = "System.Collections.Generic.IEnumerator" + genericOpen + elementType + genericClose;
                                    }
                                    // replaceEnd is the index just past "Enumerator", measured
                                    // from the closing bracket at matchIndex.
                                    int replaceEnd = matchIndex + genericClose.Length + memberSeparator.Length + collectionKind.Length + memberSeparator.Length + "Enumerator".Length;
                                    _g1583._g1612(ref code, startIndex, replaceEnd - startIndex, replacement);
                                }
                            }
                        }
                    }
                }
            }
            // KeyCollection maps to java.util.Set of the key type and ValueCollection to
            // java.util.Collection of the value type. The replaced span ends right after the
            // collection name. Example: "Dictionary<string,int>.KeyCollection" becomes
            // "java.util.Set<string>".
            foreach (string collectionKind in collectionKinds)
            {
                // handle Dictionary KeyCollection v = t.<Dictionary<string,int>.KeyCollection>(name);
                // or v = t.Select<Dictionary<string,int>.ValueCollection, Dictionary<string,int>>(x => x);
                int matchIndex = -1;
                while (true)
                {
                    matchIndex = _g1583._g1623(code, genericClose + memberSeparator + collectionKind, matchIndex + 1, false, true);
                    if (matchIndex < 0) { break; }
                    int closeIndex = _g1567._g1576(code, genericClose, matchIndex);
                    int openIndex = _g148._g154(code, closeIndex, bracketKind);
                    if (openIndex > -1)
                    {
                        string ownerName = _g867._g873(code.Substring(0, openIndex));
                        if (ownerName.Length > 0)
                        {
                            int startIndex = _g1567._g1576(code, ownerName, openIndex);
                            string typeArgumentText = _g148._g149(code, openIndex, closeIndex).Trim();
                            if (typeArgumentText.Length > 0)
                            {
                                if (_g1957._g1963 == CodeLanguage.VBCode)
                                {   // remove start of (Of
                                    typeArgumentText = typeArgumentText.Substring("Of ".Length);
                                }
                                string[] typeArguments = _g1583._g1621(typeArgumentText, ',');
                                if (typeArguments.Length == 2)
                                {
                                    string elementType;
                                    string targetType;
                                    if (collectionKind == "KeyCollection")
                                    {
                                        elementType = typeArguments[0].Trim();
                                        targetType = "java.util.Set";
                                    }
                                    else
                                    {
                                        elementType = typeArguments[1].Trim();
                                        targetType = "java.util.Collection";
                                    }
                                    string replacement;
                                    if (_g1957._g1963 == CodeLanguage.CPlusCode)
                                    {
                                        replacement = targetType + genericOpen + elementType.TrimEnd(new char[] { '^', ' ' }) + genericClose;
                                    }
                                    else
                                    {
                                        replacement = targetType + genericOpen + elementType + genericClose;
                                    }
                                    int replaceEnd = matchIndex + genericClose.Length + memberSeparator.Length + collectionKind.Length;
                                    _g1583._g1612(ref code, startIndex, replaceEnd - startIndex, replacement);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Finds the first '(' at or after startIndex and its matching ')'. The conversion then
        /// starts just past that cast, with position passed by ref so the caller sees where it
        /// ended. If either parenthesis is not found, code and position are left as they are.
        /// </summary>
        private static void _m43(ref string code, string context, ref int position, int startIndex)
        {
            int openParen = _g1567._g1578(code, '(', startIndex);
            if (openParen > -1)
            { // (System.Func<int,bool>)(x => x != 2)
                int closeParen = _g148._g153(code, openParen, _g147.Round);
                if (closeParen > -1)
                {
                    int afterCast = closeParen + 1;
                    // A fresh converter is built on each call from context alone; every other
                    // constructor value is blank or default.
                    _g2127 converter = new _g2127(context, "", "", "", false, -1, -1, false);
                    int unusedIndex = -1;
                    bool unusedFlag;
                    converter._g2192(ref code, "", true, ref position, ref afterCast, "", false, null, ref unusedIndex, null, out unusedFlag);
                }
            }
        }

        /// <summary>
        /// Holds three strings set once by the constructor, with the third also readable through a
        /// get-only property.
        /// </summary>
        private class _g746
        {
            internal string _g743;
            internal string _g744;
            internal string ElvaLin_g745;
            internal string Copyright_LorriVik_g745 { get { return ElvaLin_g745; } }

            internal _g746(string first, string second, string third)
            {
                _g743 = first;
                _g744 = second;
                ElvaLin_g745 = third;
            }
        }
    }
