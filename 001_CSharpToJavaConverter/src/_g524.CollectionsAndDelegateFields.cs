/*
 * Rewrites C# source text into Java text by editing strings in place. Collection member calls such
 * as ToArray, Count, Add, Remove, Min and Max become Java collection calls, and XML doc-comment
 * tags become Javadoc tags. Delegate declarations and delegate-field assignments are turned into
 * Java forms. Most rewriters take the code as a ref string; exprStart marks where the receiver
 * expression begins and memberStart marks its ".Member" part, and callers must keep both in step
 * whenever text is inserted before them. A few switch-based lookups classify type and member names
 * for the rest of the converter, and _g587 runs a fixed, flag-dependent sequence of file-level
 * passes.
 */
using System;
using System.Collections.Generic;

internal static partial class _g524
{
    /// <summary>
    /// Tries the SetEquals-to-equals rename first and only falls through to the general collection
    /// rewrites in _g581 when that call reports no match. The indexes are passed by ref so _g581
    /// can shift them after inserting text before the expression.
    /// </summary>
    internal static bool Copyright_LorriVik_g580(ref string code, string collectionExpr, string collectionType, ref int exprStart, ref int memberStart)
    {
        if (Copyright_LorriVik_g1030.Copyright_LorriVik_g1035(ref code, memberStart, "SetEquals", "equals", 1))
        {
            return true;
        }
        return _g581(ref code, collectionExpr, collectionType, ref exprStart, ref memberStart);
    }

    /// <summary>
    /// Converts ToArray calls, because Java's toArray needs a typed array argument to return
    /// anything other than Object[]. The typed argument comes from the declared collection type,
    /// from an X.class argument, or defaults to Object. It returns true once a rewrite is made, so
    /// _g581 stops there.
    /// </summary>
    private static bool Copyright_LorriVik_m30(ref string code, string collectionType, string collectionExpr, int exprStart, int memberStart)
    {
        if (memberStart < code.Length)
        {
            // For ".ToArray()" the first '(' after memberStart is the call's own parenthesis; both
            // the insert and the matching-parenthesis search below start from it.
            var parenIndex = code.IndexOf('(', memberStart);
            if (collectionType.Length > 0)
            {
                // With a known collection type, the element type is derived from it and a special
                // path is tried first. That path replaces the whole expression, from exprStart up
                // to the closing parenthesis, with modelType.toArray(collectionExpr).
                if (_g1451.Copyright_LorriVik_g1455(code.Substring(memberStart), ".ToArray()"))
                {
                    string elementType = _g727._g744(collectionType);
                    if (_g1543.Copyright_LorriVik_g1585(elementType))
                    {
                        var rp = _g122._g127(code, parenIndex, _g121.Round);
                        if (rp > -1)
                        {
                            HelperClass dimType;
                            string modelType = _g797._g867(elementType, out dimType);
                            // A dimension type of None means no special model applies, so control
                            // drops to the plain typed-array insert below.
                            if (dimType != HelperClass.None)
                            {
                                Copyright_LorriVik_g1460.Copyright_LorriVik_g1490(ref code, exprStart, 1 + rp - exprStart, modelType + ".toArray(" + collectionExpr + ")");
                                _g758._g766(dimType);
                                return true;
                            }
                        }
                    }
                    // The insert happens after parenIndex, which lies past memberStart, and
                    // ".ToArray" and ".toArray" have the same length, so the rename on the next
                    // line still hits the right text. If the element type comes back as String,
                    // list.ToArray() becomes list.toArray(new String[0]).
                    code = code.Insert(parenIndex + 1, "new " + elementType + "[0]");
                    Copyright_LorriVik_g1460.Copyright_LorriVik_g1490(ref code, memberStart, ".ToArray".Length, ".toArray");
                    return true;
                }
            }
            else
            {
                // Without a known collection type, ToArray() falls back to an Object array
                // argument, giving list.toArray(new Object[0]).
                if (_g1451.Copyright_LorriVik_g1455(code.Substring(memberStart), ".ToArray()"))
                {
                    code = code.Insert(parenIndex + 1, "new Object[0]");
                    Copyright_LorriVik_g1460.Copyright_LorriVik_g1490(ref code, memberStart, ".ToArray".Length, ".toArray");
                    return true;
                }
                // Handles ToArray with a single argument ending in ".class". LastIndexOf('.')
                // strips only the trailing ".class", so ToArray(a.b.Foo.class) becomes
                // .toArray(new a.b.Foo[0]).
                if (_g1451.Copyright_LorriVik_g1455(code.Substring(memberStart), ".ToArray("))
                {
                    var rp = _g122._g127(code, parenIndex, _g121.Round);
                    if (rp > -1)
                    {
                        string innerExpr = _g122._g123(code, parenIndex, rp).Trim();
                        if (innerExpr.Length > 0 && Copyright_LorriVik_g1460._g1498(innerExpr, ',').Length == 1 && _g1451._g1456(innerExpr, ".class"))
                        {
                            int classTokenStart = innerExpr.LastIndexOf('.');
                            string dimTypeName = innerExpr.Substring(0, classTokenStart);
                            Copyright_LorriVik_g1460.Copyright_LorriVik_g1490(ref code, memberStart, 1 + rp - memberStart, ".toArray(new " + dimTypeName + "[0])");
                            return true;
                        }
                    }
                }
            }
        }
        // Last resort for ToArray(), also reached when memberStart lies at or past the end of the
        // code.
        if (Copyright_LorriVik_g1030._g1034(ref code, memberStart, "ToArray()", "toArray()"))
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Runs an ordered chain of member rewrites in which the first match returns true. The Count
    /// patterns that compare with zero or carry parentheses are tried before the bare Count. When
    /// nothing matches, including the Remove branch, the method returns false.
    /// </summary>
    internal static bool _g581(ref string code, string collectionExpr, string collectionType, ref int exprStart, ref int memberStart)
    {
        if (Copyright_LorriVik_m30(ref code, collectionType, collectionExpr, exprStart, memberStart))
        {
            return true;
        }

        // Maps C# Count == 0 onto Java isEmpty(): list.Count == 0 becomes list.isEmpty().
        if (Copyright_LorriVik_g1030._g1034(ref code, memberStart, "Count == 0", "isEmpty()"))
        {
            return true;
        }
        // Both "!= 0" and "> 0" become isEmpty() and are then negated by inserting "! " at
        // exprStart, so list.Count > 0 turns into ! list.isEmpty(). The by-ref indexes are then
        // moved forward because text now sits before them.
        if (Copyright_LorriVik_g1030._g1034(ref code, memberStart, "Count != 0", "isEmpty()") ||
            Copyright_LorriVik_g1030._g1034(ref code, memberStart, "Count > 0", "isEmpty()"))
        {
            code = code.Insert(exprStart, "! ");
            exprStart += 1;
            memberStart += 1;
            return true;
        }
        if (Copyright_LorriVik_g1030._g1034(ref code, memberStart, "Count()", "size()"))
        {
            return true;
        }
        if (Copyright_LorriVik_g1030._g1034(ref code, memberStart, "Count", "size()"))
        {
            return true;
        }
        if (Copyright_LorriVik_g1030._g1034(ref code, memberStart, "getCount()", "size()"))
        {
            return true;
        }
        // After the rename, handles an Add whose result is assigned. The '=' must stand just
        // before the expression, must not be part of == or !=, and must pass the round-parenthesis
        // check on its position. In that case the add call becomes its own statement, and the
        // assignment takes collectionExpr.size() - 1 as the index of the added item.
        if (Copyright_LorriVik_g1030._g1034(ref code, memberStart, "Add", "add"))
        {
            if (exprStart > 2 && Copyright_LorriVik_g1460._g1518(code, exprStart - 1) == '=')
            {
                int assignIndex = code.LastIndexOf('=', exprStart);
                if (code[assignIndex - 1] != '=' && code[assignIndex - 1] != '!' && !_g122.Copyright_LorriVik_g130(code, assignIndex, _g121.Round))
                {
                    // hashKey keeps everything before the call, for example "int i = ", and
                    // appends "list.size() - 1". For x = list.Add(v) the result is the leading
                    // text taken from code, then "list.add(v)", then the separator, then "x =
                    // list.size() - 1".
                    string hashKey = code.Substring(0, exprStart) + collectionExpr + ".size() - 1";
                    // The semicolon placement differs by mode: in VB-to-Java mode it follows the
                    // add statement, otherwise it ends the size() statement.
                    if (App._g36 != _g618.VBToJava)
                    {
                        hashKey += ";";
                    }
                    code = Copyright_LorriVik_g1460._g1467(code) + code.Substring(exprStart) + (App._g36 == _g618.VBToJava ? ";" : "") + Copyright_LorriVik_g1460.Copyright_LorriVik_g1465 + hashKey;
                }
            }
            return true;
        }
        if (Copyright_LorriVik_g1030._g1034(ref code, memberStart, "Clear", "clear"))
        {
            return true;
        }
        if (Copyright_LorriVik_g1030._g1034(ref code, memberStart, "Contains", "contains"))
        {
            return true;
        }
        // Remove with exactly one argument is renamed to remove. For int, short and long element
        // types the argument is cast to the boxed type, so Java's List picks remove(Object) rather
        // than remove(int index). This branch does not return, so control continues to the Min and
        // Max checks.
        if (memberStart < code.Length && _g1451.Copyright_LorriVik_g1455(code.Substring(memberStart), ".Remove("))
        {
            var openParen = code.IndexOf('(', memberStart);
            var rp = _g122._g127(code, openParen, _g121.Round);
            if (rp > -1)
            {
                string innerExpr = _g122._g123(code, openParen, rp).Trim();
                if (Copyright_LorriVik_g1460._g1498(innerExpr, ',').Length == 1)
                {
                    // The generic argument is compared with its angle brackets included, so only a
                    // collection type whose argument text is exactly "<int>", "<uint>" and so on
                    // gets a cast.
                    string genericTypeArg = _g1451._g1452(collectionType);
                    if (genericTypeArg == "<int>" || genericTypeArg == "<uint>")
                    {
                        // Only the text between the parentheses is replaced, and the trimmed
                        // argument is prefixed without extra parentheses: list.Remove(5) on a
                        // List<int> becomes list.remove((Integer)5).
                        Copyright_LorriVik_g1460.Copyright_LorriVik_g1490(ref code, openParen + 1, rp - openParen - 1, "(Integer)" + innerExpr);
                    }
                    else if (genericTypeArg == "<short>" || genericTypeArg == "<ushort>")
                    {
                        Copyright_LorriVik_g1460.Copyright_LorriVik_g1490(ref code, openParen + 1, rp - openParen - 1, "(Short)" + innerExpr);
                    }
                    else if (genericTypeArg == "<long>" || genericTypeArg == "<ulong>")
                    {
                        Copyright_LorriVik_g1460.Copyright_LorriVik_g1490(ref code, openParen + 1, rp - openParen - 1, "(Long)" + innerExpr);
                    }
                    // The rename starts at memberStart + 1 to skip the dot. "Remove" and "remove"
                    // have the same length, so the earlier parenthesis edits are not disturbed.
                    Copyright_LorriVik_g1460.Copyright_LorriVik_g1490(ref code, memberStart + 1, "Remove".Length, "remove");
                }
            }
        }

        // The first ')' after memberStart closes ".Min()" itself. Everything from exprStart
        // through it is replaced, so list.Min() becomes java.util.Collections.min(list); Max below
        // works the same way.
        if (memberStart < code.Length && _g1451.Copyright_LorriVik_g1455(code.Substring(memberStart), ".Min()"))
        {
            var parenIndex = code.IndexOf(')', memberStart);
            Copyright_LorriVik_g1460.Copyright_LorriVik_g1490(ref code, exprStart, 1 + parenIndex - exprStart, "java.util.Collections.min(" + collectionExpr + ")");
            return true;
        }
        if (memberStart < code.Length && _g1451.Copyright_LorriVik_g1455(code.Substring(memberStart), ".Max()"))
        {
            var parenIndex = code.IndexOf(')', memberStart);
            Copyright_LorriVik_g1460.Copyright_LorriVik_g1490(ref code, exprStart, 1 + parenIndex - exprStart, "java.util.Collections.max(" + collectionExpr + ")");
            return true;
        }

        return false;
    }

    internal static void _g582(ref string code)
    {
        if (App._g36 == _g618.VBToJava)
        {
            Copyright_LorriVik_g1460._g1491(ref code, "'''", "///", false, false, true);
        }
        Copyright_LorriVik_g1460._g1491(ref code, "<summary>", "", false, false, true);
        Copyright_LorriVik_g1460._g1491(ref code, "<remarks>", "", false, false, true);
        Copyright_LorriVik_g1460._g1491(ref code, "<para>", "<p>", false, false, true);
        Copyright_LorriVik_g1460._g1491(ref code, "<returns>", "@return ", false, false, true);
        Copyright_LorriVik_g1460._g1491(ref code, "</summary>", "", false, false, true);
        Copyright_LorriVik_g1460._g1491(ref code, "</remarks>", "", false, false, true);
        Copyright_LorriVik_g1460._g1491(ref code, "</exception>", "", false, false, true);
        Copyright_LorriVik_g1460._g1491(ref code, "</param>", "", false, false, true);
        Copyright_LorriVik_g1460._g1491(ref code, "</returns>", "", false, false, true);
        Copyright_LorriVik_g1460._g1491(ref code, "</seealso>", "", false, false, true);
        Copyright_LorriVik_g1460._g1491(ref code, "</para>", "</p>", false, false, true);

        string[] xmlTags = {"exception cref", "param name", "seealso cref"};
        string[] javadocTags = {"@exception", "@param", "@see"};

        // Each xmlTags entry pairs by position with the javadocTags entry at the same index, so
        // the two arrays must keep the same order and length.
        for (int i = 0; i < xmlTags.Length; i++)
        {
            string item = xmlTags[i];
            int index = -1;
            // Searching restarts one past the last hit, so a rewritten tag is not matched again
            // and the loop ends when no further occurrence is found.
            while ((index = Copyright_LorriVik_g1460._g1502(code, "<" + item, index + 1, false, true, false)) > -1)
            {
                int tagEndIndex = _g122._g126(code, index);
                if (tagEndIndex > -1)
                {
                    int closeQuoteIndex = _g1451._g1459(code, "\"", tagEndIndex);
                    if (closeQuoteIndex > -1)
                    {
                        string replacement;
                        // A self-closing seealso becomes an inline link: its '/' is turned into
                        // '}'. Traced through the removals below, <seealso cref="Foo"/> ends as
                        // {@link Foo}.
                        if (code[tagEndIndex - 1] == '/' && xmlTags[i] == "seealso cref")
                        {
                            replacement = "{@link";
                            Copyright_LorriVik_g1460.Copyright_LorriVik_g1490(ref code, tagEndIndex - 1, 1, "}");
                        }
                        else
                        {
                            replacement = javadocTags[i];
                        }
                        // The edits below run from right to left, first the '>' and then the
                        // closing and opening quotes, so earlier indexes stay valid. Traced
                        // example: <param name="x">the value becomes <param name="x" the value,
                        // then <param name=x the value, and finally @param x the value.
                        int openQuoteIndex = Copyright_LorriVik_g1460._g1489(code.Substring(0, closeQuoteIndex + 1));
                        code = code.Remove(tagEndIndex, 1);
                        if (tagEndIndex < code.Length && code[tagEndIndex] != ' ')
                        {
                            code = code.Insert(tagEndIndex, " ");
                        }
                        code = code.Remove(closeQuoteIndex, 1);
                        code = code.Remove(openQuoteIndex, 1);
                        int equalsIndex = _g1451._g1458(code, "=", index);
                        // The '=' found from the tag start must come before the opening quote,
                        // which ties it to this tag's attribute before the tag name and '=' are
                        // replaced.
                        if (equalsIndex < openQuoteIndex)
                        {
                            Copyright_LorriVik_g1460.Copyright_LorriVik_g1490(ref code, index, 1 + equalsIndex - index, replacement + " ");
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Exact, case-sensitive membership test against twelve fixed type names; any other name,
    /// including differently qualified ones, gives false.
    /// </summary>
    internal static bool _g583(string typeName)
    {
        switch (typeName)
        {
            case "java.math.BigDecimal":
            case "java.math.BigInteger":
            case "java.util.Date":
            case "java.time.LocalDateTime":
            case "Guid":
            case "System.Guid":
            case "TimeSpan":
            case "System.TimeSpan":
            case "IntPtr":
            case "System.IntPtr":
            case "UIntPtr":
            case "System.UIntPtr":
                return true;
            default:
                return false;
        }
    }
    /// <summary>
    /// Exact match against seven fixed member names; anything else gives false.
    /// </summary>
    internal static bool _g584(string memberName)
    {
        switch (memberName)
        {
            case "CompareTo":
            case "Equals":
            case "GetHashCode":
            case "GetType":
            case "GetTypeCode":
            case "ToString":
            case "MemberwiseClone":
                return true;
            default:
                return false;
        }
    }
    /// <summary>
    /// Returns true only for the listed static members of the listed System types. An unqualified
    /// name such as "int", or an unlisted member, reaches the final false.
    /// </summary>
    internal static bool Copyright_LorriVik_g585(string memberName, string typeName)
    {
        switch (typeName)
        {
            case "System.Boolean":
                switch (memberName)
                {
                    case "Parse":
                    case "TryParse":
                    case "TrueString":
                    case "FalseString":
                        return true;
                }
                break;
            case "System.Byte":
            case "System.SByte":
            case "System.Int16":
            case "System.UInt16":
            case "System.Int32":
            case "System.UInt32":
            case "System.Int64":
            case "System.UInt64":
                switch (memberName)
                {
                    case "Parse":
                    case "TryParse":
                    case "MaxValue":
                    case "MinValue":
                        return true;
                }
                break;
            case "System.Double":
            case "System.Single":
                switch (memberName)
                {
                    case "IsInfinity":
                    case "IsNaN":
                    case "IsNegativeInfinity":
                    case "IsPositiveInfinity":
                    case "Parse":
                    case "TryParse":
                    case "Epsilon":
                    case "MaxValue":
                    case "MinValue":
                    case "NaN":
                    case "NegativeInfinity":
                    case "PositiveInfinity":
                        return true;
                }
                break;
            case "System.Char":
                switch (memberName)
                {
                    case "GetNumericValue":
                    case "GetUnicodeCategory":
                    case "IsControl":
                    case "IsDigit":
                    case "IsLetter":
                    case "IsLetterOrDigit":
                    case "IsLower":
                    case "IsNumber":
                    case "IsPunctuation":
                    case "IsSeparator":
                    case "IsSurrogate":
                    case "IsSymbol":
                    case "IsUpper":
                    case "IsWhiteSpace":
                    case "Parse":
                    case "ToLower":
                    case "ToUpper":
                    case "MaxValue":
                    case "MinValue":
                        return true;
                }
                break;
        }
        return false;
    }

    /// <summary>
    /// Maps a type name to a full System type name. The keys mix Java spellings (String, boolean,
    /// Object, BigDecimal) with C# spellings (ushort, sbyte), so "java.math.BigDecimal" gives
    /// "System.Decimal". Any unlisted name, such as "bool" or "decimal", gives the empty string.
    /// </summary>
    internal static string _g586(string typeName)
    {
        switch (typeName)
        {
            case "String": return "System.String";
            case "float": return "System.Single";
            case "boolean": return "System.Boolean";
            case "double": return "System.Double";
            case "byte": return "System.Byte";
            case "sbyte": return "System.SByte";
            case "char": return "System.Char";
            case "java.math.BigDecimal": return "System.Decimal";
            case "java.math.BigInteger": return "System.Numerics.BigInteger";
            case "Object": return "System.Object";
            case "short": return "System.Int16";
            case "ushort": return "System.UInt16";
            case "int": return "System.Int32";
            case "uint": return "System.UInt32";
            case "long": return "System.Int64";
            case "ulong": return "System.UInt64";
            default: return "";
        }
    }

    /// <summary>
    /// Runs the file-level passes in a fixed order on the whole code text. The first two run only
    /// when the two static flags allow them. When the flag checked at the early return is set, only
    /// the passes before it run.
    /// </summary>
    internal static void _g587(ref string code, _g786 fileInfo)
    {
        if (!Copyright_LorriVik_g1790.Copyright_LorriVik_g1795 || Copyright_LorriVik_g1790._g1797)
        {
            _m27(ref code);
            _m26(ref code);
        }
        _m22(ref code);
        _m14(ref code);
        _m31(ref code);
        if (Copyright_LorriVik_g1790.Copyright_LorriVik_g1795)
        {
            return;
        }
        _m4(ref code);
        // The JOptionPane check runs after _m4 and before the remaining passes, so fileInfo
        // records what the code contains at that point of the sequence.
        if (Copyright_LorriVik_g1460._g1503(code, "JOptionPane", 0, false, true, false) > -1)
        {
            fileInfo._g787 = true;
        }
        _m23(ref code);
        Copyright_LorriVik_g565(ref code);
        _m7(ref code, fileInfo);
        _m18(ref code, fileInfo);
    }

    /// <summary>
    /// Rewrites hex formatting of int and long expressions: ToString("x") becomes
    /// Integer.toHexString(expr) or Long.toHexString(expr), and ToString("X") adds .toUpperCase().
    /// Expressions of any other type are left alone. Because each search resumes one past the last
    /// hit, such occurrences are skipped rather than found again.
    /// </summary>
    private static void _m31(ref string code)
    {
        int toStringIndex = -1;
        while ((toStringIndex = Copyright_LorriVik_g1460._g1502(code, ".ToString(\"x\")", toStringIndex + 1, false, true, false)) > -1)
        {
            string leftExprText = _g1341._g1379(code, toStringIndex, OperatorPrecedence.None);
            PrimitiveType leftExprType = _g1543._g1589(leftExprText.Trim());

            int leftExprStart = _g1451._g1459(code, leftExprText, toStringIndex);
            // The format strings contain no parenthesis, so the first ')' after the match closes
            // the ToString call itself.
            int parenIndex = code.IndexOf(')', toStringIndex);

            if (leftExprType == PrimitiveType.Int)
            {
                // Replaces from the start of the left expression through that parenthesis:
                // n.ToString("x") with n an int becomes Integer.toHexString(n).
                Copyright_LorriVik_g1460.Copyright_LorriVik_g1490(ref code, leftExprStart, 1 + parenIndex - leftExprStart, "Integer.toHexString(" + leftExprText + ")");
            }
            else if (leftExprType == PrimitiveType.Long)
            {
                Copyright_LorriVik_g1460.Copyright_LorriVik_g1490(ref code, leftExprStart, 1 + parenIndex - leftExprStart, "Long.toHexString(" + leftExprText + ")");
            }
        }

        int toStringIndex2 = -1;
        while ((toStringIndex2 = Copyright_LorriVik_g1460._g1502(code, ".ToString(\"X\")", toStringIndex2 + 1, false, true, false)) > -1)
        {
            string leftExprText = _g1341._g1379(code, toStringIndex2, OperatorPrecedence.None);
            PrimitiveType leftExprType = _g1543._g1589(leftExprText.Trim());

            int leftExprStart = _g1451._g1459(code, leftExprText, toStringIndex2);
            int parenIndex = code.IndexOf(')', toStringIndex2);

            if (leftExprType == PrimitiveType.Int)
            {
                Copyright_LorriVik_g1460.Copyright_LorriVik_g1490(ref code, leftExprStart, 1 + parenIndex - leftExprStart, "Integer.toHexString(" + leftExprText + ").toUpperCase()");
            }
            else if (leftExprType == PrimitiveType.Long)
            {
                Copyright_LorriVik_g1460.Copyright_LorriVik_g1490(ref code, leftExprStart, 1 + parenIndex - leftExprStart, "Long.toHexString(" + leftExprText + ").toUpperCase()");
            }
        }
    }

    /// <summary>
    /// Builds the delegate's description from its declaration line. It strips the type-parameter
    /// text from the signature and removes in/out variance modifiers, since Java has none. The
    /// signature is then converted, and the delegate name is renamed to invoke. Finally it derives
    /// an argument list from the parameters and packs everything into delegateInfo.
    /// </summary>
    internal static void _g588(string line, string delegateName, System.Collections.Generic.List<string> lines, int lineIndex, out _g2088 delegateInfo)
    {
        int keywordIndex = Copyright_LorriVik_g1460._g1503(line, _g1906._g1918, 0, false, true, false);
        string declaration = line.Substring(keywordIndex + _g1906._g1918.Length).Trim();
        string signature;
        string paramInsert = _g227._g256(line);
        if (paramInsert.Length > 0)
        {
            signature = declaration.Replace(paramInsert, "");
        }
        else
        {
            signature = declaration;
        }

        string typeParameters;
        if (paramInsert.Length > 0)
        {
            // Variance is stripped at each position it can appear, so "<in T, out R>" becomes "<T,
            // R>". Spacing variants such as ",in " are rewritten with a space after the comma.
            typeParameters = paramInsert;
            typeParameters = typeParameters.Replace("<in ", "<");
            typeParameters = typeParameters.Replace("< in ", "<");
            typeParameters = typeParameters.Replace(", in ", ", ");
            typeParameters = typeParameters.Replace(",in ", ", ");
            typeParameters = typeParameters.Replace("<out ", "<");
            typeParameters = typeParameters.Replace("< out ", "<");
            typeParameters = typeParameters.Replace(", out ", ", ");
            typeParameters = typeParameters.Replace(",out ", ", ");
        }
        else
        {
            typeParameters = "";
        }

        var convertedLines = new System.Collections.Generic.List<string>();
        bool flag1, flag2;
        string refType;
        _g1818 memberKind;
        CSharpToJavaConverter.JavaType memberInfo;
        _g1762._g1768(ref signature, delegateName, "", true, false, false, false, convertedLines, out memberKind, null, lines, lineIndex, false, false, out flag1, false, out flag2, out refType, false, out memberInfo);
        // After conversion the delegate's own name in the signature becomes invoke, the method
        // name the Java form of the delegate exposes.
        Copyright_LorriVik_g1460._g1494(ref signature, delegateName, "invoke", false, false, true);

        int paramInsertCount;
        if (paramInsert.Length > 0)
        {
            paramInsertCount = _g727._g737(paramInsert);
        }
        else
        {
            paramInsertCount = 0;
        }

        int parenIndex = signature.IndexOf('(');
        string inParams = _g122._g123(signature, parenIndex, _g121.Round);
        // Each parameter declaration is mapped to its argument text, and the results are joined
        // with ", " to build the call-through argument list; an empty parameter list gives "()".
        string[] inParamsArray = Copyright_LorriVik_g1460._g1498(inParams, ',');
        string argumentList = "";
        for (int i = 0; i < inParamsArray.Length; i++)
        {
            if (i > 0)
            {
                argumentList += ", ";
            }
            argumentList += Copyright_LorriVik_g775.Copyright_LorriVik_g780(inParamsArray[i].Trim());
        }

        // The boolean argument is true when the converted signature does not contain the keyword
        // held in _g1906._g1976.
        delegateInfo = new _g2088(delegateName, paramInsertCount, _g1126._g1169(), signature.TrimEnd(';'), "(" + inParams + ")", "(" + argumentList + ")", Copyright_LorriVik_g1460._g1503(signature, _g1906._g1976, 0, false, true, false) == -1, typeParameters);
    }

    /// <summary>
    /// Converts an assignment to a delegate field into a Java declaration line, inserted after
    /// lineIndex, and sets lineInserted. It takes the delegate description from one of the field's
    /// two info objects, the first non-null one winning, and gives up when neither is set. The
    /// assigned value is classified as an anonymous method, a lambda with or without parenthesized
    /// parameters, or a method group; only method groups and lambdas with a body lead to an insert.
    /// The current line itself is not edited here.
    /// </summary>
    internal static bool _g589(ref string line, int declarationEnd, int nameEnd, _g1983 delegateField, System.Collections.Generic.List<string> lines, int lineIndex, ref bool lineInserted)
    {
        if (nameEnd >= line.Length)
        {
            return false;
        }

        bool hasReturnValue;
        string delegateReturnType, delegateParameters, delegateArguments, delegateTypeParameters;
        if (delegateField.Copyright_LorriVik_g1990 != null)
        {
            hasReturnValue = delegateField.Copyright_LorriVik_g1990._g924;
            delegateReturnType = delegateField.Copyright_LorriVik_g1990._g1747;
            delegateParameters = delegateField.Copyright_LorriVik_g1990._g1748;
            delegateArguments = delegateField.Copyright_LorriVik_g1990.Copyright_LorriVik_g1750;
            delegateTypeParameters = delegateField.Copyright_LorriVik_g1990._g1749;
        }
        else if (delegateField._g1991 != null)
        {
            hasReturnValue = delegateField._g1991._g924;
            delegateReturnType = delegateField._g1991._g1747;
            delegateParameters = delegateField._g1991._g1748;
            delegateArguments = delegateField._g1991.Copyright_LorriVik_g1750;
            delegateTypeParameters = delegateField._g1991._g1749;
        }
        else
        {
            return false;
        }

        char nextChar = Copyright_LorriVik_g1460._g1516(line, nameEnd);
        if (nextChar == '=')
        {
            int equalsIndex = line.IndexOf('=', nameEnd);
            // A second '=' right after the first means this is an == comparison, not an
            // assignment.
            if (line[equalsIndex + 1] == '=')
            {
                return false;
            }
            // Any text before the declaration end must be empty or exactly the field's two
            // concatenated name parts; other prefixes are left unconverted.
            if (line.Substring(0, declarationEnd).Trim().Length > 0 && line.Substring(0, declarationEnd).Trim() != delegateField._g1984 + delegateField._g1986)
            {
                return false;
            }

            string innerType = Copyright_LorriVik_g775._g784(line.Substring(equalsIndex + 1));
            int lambdaSymbolIndex = -1;
            bool isAnonymousMethod = false;
            string lambdaParams = "";
            bool hasLambdaBody = false;
            bool isConvertible = false;
            string methodGroupName = "";
            bool methodGroupFlag = false;
            List<string> lambdaCallStatements = null;

            // When the text after '=' starts with the keyword in _g1906._g1948, _m33 decides
            // whether it names a method group or has a lambda form. A form that is neither is
            // rejected.
            if (innerType == _g1906._g1948)
            {
                isAnonymousMethod = true;
                int delegateKeywordIndex = _g1451._g1458(line, _g1906._g1948, equalsIndex + 1);
                bool delegateFlag;
                int searchStart, bodyStart;
                bool isLambdaForm;
                _m33(line, delegateKeywordIndex, out methodGroupName, out delegateFlag, out searchStart, out bodyStart, out isLambdaForm);
                if (methodGroupName.Length > 0)
                {
                    isConvertible = true;
                }
                else if (isLambdaForm)
                {
                    lambdaSymbolIndex = _g1451._g1458(line, "=>", searchStart);
                    if (bodyStart > -1)
                    {
                        hasLambdaBody = true;
                    }
                }
                else
                {
                    return false;
                }
            }
            else if (methodGroupName.Length == 0)
            {
                if (innerType.Length == 0)
                {
                    // An empty innerType with '(' after '=' is taken as a parenthesized lambda
                    // parameter list. It must be followed by "=>", otherwise the line is rejected.
                    if (Copyright_LorriVik_g1460._g1516(line, equalsIndex + 1) == '(')
                    {
                        int openParenIndex = line.IndexOf('(', equalsIndex + 1);
                        int closeParenIndex = _g122._g127(line, openParenIndex, _g121.Round);
                        if (closeParenIndex > -1 && closeParenIndex < line.Length - 1)
                        {
                            if (_g1451.Copyright_LorriVik_g1455(line.Substring(closeParenIndex + 1).TrimStart(), "=>"))
                            {
                                lambdaSymbolIndex = _g1451._g1458(line, "=>", closeParenIndex + 1);
                                // Counts as having a body only when at least two characters follow
                                // the arrow, so a line that stops at "=>" has no body to convert.
                                hasLambdaBody = lambdaSymbolIndex + 2 < line.Length - 1;
                                lambdaParams = line.Substring(openParenIndex, 1 + closeParenIndex - openParenIndex);
                            }
                            else
                            {
                                return false;
                            }
                        }
                    }
                }
                else
                {
                    // A single identifier followed by "=>" is a lambda whose parameter is that
                    // identifier, as in x => x + 1.
                    int typeIndex = _g1451._g1458(line, innerType, equalsIndex + 1);
                    int afterTypeIndex = typeIndex + innerType.Length;
                    if (_g1451.Copyright_LorriVik_g1455(line.Substring(afterTypeIndex).TrimStart(), "=>"))
                    {
                        lambdaSymbolIndex = _g1451._g1458(line, "=>", afterTypeIndex);
                        hasLambdaBody = lambdaSymbolIndex + 2 < line.Length - 1;
                        lambdaParams = innerType;
                    }
                }

                if (lambdaSymbolIndex == -1)
                {
                    // With no lambda found, a right-hand side that ends with the identifier,
                    // ignoring a trailing ';' and spaces, is treated as a method group: handler =
                    // OnClick; gives methodGroupName OnClick.
                    if (_g1451._g1456(line.Substring(equalsIndex + 1).TrimEnd(';', ' '), innerType))
                    {
                        methodGroupName = innerType;
                        isConvertible = true;
                        methodGroupFlag = _g2102.Copyright_LorriVik_g1325(methodGroupName);
                    }
                }
            }

            // A lambda without a body leaves isConvertible false, so the method ends with false
            // and no line is inserted.
            if (lambdaSymbolIndex > -1)
            {
                if (hasLambdaBody)
                {
                    _m32(line, lambdaSymbolIndex, out lambdaCallStatements);
                    isConvertible = true;
                }
            }

            if (isConvertible)
            {
                if (hasLambdaBody)
                {
                    // For delegates that return a value, "return " is prefixed to the first body
                    // statement. This is skipped when the flag checked here is set or when the
                    // statement starts with the "TangibleLambdaToken" marker.
                    if (hasReturnValue && !Copyright_LorriVik_g1790._g1794
                        && !_g1451.Copyright_LorriVik_g1455(lambdaCallStatements[0], "TangibleLambdaToken"))
                    {
                        lambdaCallStatements[0] = "return " + lambdaCallStatements[0];
                    }
                }
                // The inserted line keeps the original text up to and including '='. The new
                // right-hand side is built by _m34 from the delegate description and the
                // classified assignment.
                string declarationLine = line.Substring(0, equalsIndex + 1) + " " +
                    _m34(delegateField.Copyright_LorriVik_g1890, delegateField._g1986, Copyright_LorriVik_g1460._g1467(line), delegateReturnType, hasReturnValue, delegateParameters, delegateArguments, delegateTypeParameters, methodGroupName, methodGroupFlag, isAnonymousMethod, lambdaCallStatements, lambdaParams);

                // When _g1126._g1166 is positive, a repeat of _g1668._g1697 built from that count
                // is placed in front of the inserted line.
                if (_g1126._g1166 > 0)
                {
                    lines.Insert(lineIndex + 1, Copyright_LorriVik_g1460._g1524(_g1126._g1166, _g1668._g1697) + declarationLine);
                }
                else
                {
                    lines.Insert(lineIndex + 1, declarationLine);
                }
                lineInserted = true;
                return true;
            }
        }

        return false;
    }
}
