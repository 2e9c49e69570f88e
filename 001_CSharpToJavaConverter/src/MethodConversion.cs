/*
 * Rewrites single lines of source text in place so that method calls, indexers, properties,
 * operators and casts take a different form. Each helper takes the line by ref, finds matches with
 * the z_a649 search helpers and splices new text into the line. Most loops restart each search one
 * past the last hit, while ConvertToCast walks backwards from the end. Assignment handling is
 * shared: ConvertMethod, ConvertMethodAt and ConvertIndexer ask FindAssignment or
 * FindIndexerAssignment for the operator and right-hand value, then pass both to
 * ConvertAssignment, which folds them into a setter call. Language-specific branches compare the
 * static fields z_a989.z_a1006 and z_a989.z_a1007 against CodeLanguage values.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

internal static class MethodConversion
{
    /// <summary>
    /// Sentinel type name meaning the receiver may be any expression; with it, ConvertMethod and
    /// ConvertPropertyToStaticMethod search for a dot plus the member name instead of a qualified
    /// name.
    /// </summary>
    internal const string AnyObject = "<any>";

    /// <summary>
    /// Renames a member only when the text at pos is a dot directly followed by name and
    /// z_a649.z_a743 accepts name at pos + 1. The dot is kept, because the replaced span starts at
    /// pos + 1 and is name.Length long. A pos at or past the end of the line returns false.
    /// </summary>
    internal static bool ReplaceExtendedMethod(ref string code, int pos, string name, string replacement)
    {
        if (pos < code.Length && code.Substring(pos).StartsWith("." + name) && z_a649.z_a743(code, name, pos + 1))
        {
            z_a649.z_a689(ref code, pos + 1, name.Length, replacement);
            return true;
        }
        return false;
    }

    /// <summary>
    /// Turns an indexer access into a method call. For code "a[i]" with start 1 and getMethod
    /// "get", the brackets become round and ".get" is inserted at the bracket, giving "a.get(i)".
    /// Empty brackets, or a comma-separated count other than argCount, leave the line unchanged.
    /// </summary>
    internal static void ConvertIndexer(ref string code, int start, int argCount, string getMethod, string setMethod)
    {
        int pos;
        // Only whitespace may stand between start and the opening bracket; anything else returns
        // without a change.
        if (start < code.Length && code.Substring(start).TrimStart().StartsWith("["))
        {
            pos = code.IndexOf('[', start);
            // A single space before the bracket is dropped so the later insert of the dot and
            // method name lands right after the receiver; pos moves back one to stay on the
            // bracket.
            if (pos != start && code[pos - 1] == ' ')
            {
                code = code.Remove(pos - 1, 1);
                pos--;
            }
        }
        else
        {
            return;
        }
        string content = z_a649.z_a742(code, pos, BracketType.Square);
        // The count is the number of parts z_a649.z_a699 yields for the content split on ','. For
        // example, "i, j" only matches argCount 2.
        if (content.Trim().Length > 0 && argCount == z_a649.z_a699(content, ',').Length)
        {
            int closePos = z_a649.z_a710(code, pos, BracketType.Square);
            if (closePos > -1)
            {
                string justification;
                string op;
                // The assignment test runs before the brackets are rewritten, because
                // FindIndexerAssignment looks for the matching closing square bracket.
                bool isAss = FindIndexerAssignment(code, pos, out justification, out op);
                // Each bracket is swapped for a single character, so closePos is still valid for
                // the second swap. The name is inserted only after both swaps, so neither offset
                // shifts before it is used.
                z_a649.z_a689(ref code, pos, 1, "(");
                z_a649.z_a689(ref code, closePos, 1, ")");
                if (isAss)
                {
                    code = code.Insert(pos, "." + setMethod);
                    // pos + 1 now points at the inserted setter name. ConvertAssignment replaces
                    // it with a setter call that carries the index arguments and the value.
                    ConvertAssignment(ref code, setMethod, pos + 1, op, justification, setMethod);
                    return;
                }
                code = code.Insert(pos, "." + getMethod);
            }
        }
    }

    /// <summary>
    /// Finds every occurrence of a member name and rewrites assignments to it into setter calls and
    /// reads of it into getter calls. The search text is ".name" for AnyObject, the bare name for
    /// an empty typeName, and "Type.name" otherwise. In each case startPos ends up on the first
    /// character of methodName.
    /// </summary>
    internal static void ConvertMethod(ref string code, string typeName, string methodName, string setMethod, string getMethod, bool strict)
    {
        string method;
        if (typeName == AnyObject)
        {
            method = "." + methodName;
        }
        else if (typeName.Length == 0)
        {
            method = methodName;
        }
        else
        {
            method = typeName + "." + methodName;
        }
        int pos = -1;
        while ((pos = z_a649.z_a701(code, method, pos + 1, false, strict)) > -1)
        {
            int startPos;
            if (typeName == AnyObject)
            {
                // With AnyObject, a dot preceded by a space is not treated as a member access.
                if (pos > 0 && code[pos - 1] == ' ') continue;
                startPos = pos + 1;
            }
            else if (typeName.Length > 0)
            {
                startPos = pos + typeName.Length + 1;
            }
            else
            {
                if (z_a649.z_a673(code, pos) == true) continue; // forget "static methods"
                startPos = pos;
            }
            string justification;
            string op;
            // FindAssignment is only consulted when a setter name is given; otherwise every hit is
            // handled as a read.
            if (setMethod.Length > 0 && FindAssignment(code, methodName, startPos, out justification, out op))
            {
                // probably right behind a statement like "x = x + method... "
                bool removedSemicolon;
                // The trailing semicolon is stripped from both the line and the value so the
                // setter's closing bracket comes before it. The semicolon is appended again after
                // the conversion.
                if (code.EndsWith(";", System.StringComparison.Ordinal))
                {
                    code = code.TrimEnd(';');
                    justification = justification.TrimEnd(';');
                    removedSemicolon = true;
                }
                else
                {
                    removedSemicolon = false;
                }

                ConvertAssignment(ref code, methodName, startPos, op, justification, setMethod);

                if (removedSemicolon)
                {
                    code = code + ";";
                }
            }
            else if (getMethod.Length > 0)
            {
                // n is the first index after the name. The getter is substituted only if the name
                // ends the line or z_a649.z_a731 does not report '(' at n, so calls that already
                // have brackets are not wrapped again.
                int n = startPos + methodName.Length;
                if (n == code.Length || z_a649.z_a731(code, n) != '(')
                {
                    z_a649.z_a689(ref code, startPos, methodName.Length, getMethod + "()"); // only after method name there could follow an bracket...
                }
            }
        }
    }

    /// <summary>
    /// Performs the same setter-or-getter decision as one pass of ConvertMethod's loop, but at a
    /// single position pos given by the caller, with no search and no type prefix.
    /// </summary>
    internal static void ConvertMethodAt(ref string code, string methodName, string setMethod, string getMethod, bool option, int pos)
    {
        string justification, op;
        if (setMethod.Length > 0 && FindAssignment(code, methodName, pos, out justification, out op))
        {
            bool removedSemicolon;
            if (code.EndsWith(";", System.StringComparison.Ordinal))
            {
                code = code.TrimEnd(';');
                justification = justification.TrimEnd(';');
                removedSemicolon = true;
            }
            else
            {
                removedSemicolon = false;
            }
            ConvertAssignment(ref code, methodName, pos, op, justification, setMethod);
            if (removedSemicolon)
            {
                code = code + ";";
            }
        }
        else if (getMethod.Length > 0)
        {
            int n = pos + methodName.Length;
            if (n == code.Length || z_a649.z_a731(code, n) != '(')
            {
                z_a649.z_a689(ref code, pos, methodName.Length, getMethod + "()");
            }
        }
    }

    // values += var.method (a + b)
    internal static void ConvertAssignment(ref string code, string methodName, int pos, string op, string value, string setMethod)
    {

        bool removedSemicolon = false;
        if (code.EndsWith(";", System.StringComparison.Ordinal))
        {
            code = code.TrimEnd(';');
            value = value.TrimEnd(';');
            removedSemicolon = true;
        }
        // z_a649.z_a701 searches for op from index 0, and everything from that point on is
        // discarded, since value already holds the right-hand side. pos must lie left of the
        // operator for the final replacement to hit the name.
        int p = z_a649.z_a701(code, op, 0);
        code = code.Substring(0, p).TrimEnd();
        // For compound operators, fullOp is the left-hand text as a whole; for "a.set(i) += 2" it
        // becomes "set(i, a.set(i) + 2)".
        string fullOp = code.Trim();
        string fa;
        string args;
        // A target ending in ')' carries arguments. i is its matching opening bracket from
        // z_a649.z_a711, and that bracket group is cut out because the setter call supplies its
        // own brackets.
        if (code[code.Length - 1] == ')')
        {
            int j = code.Length - 1;
            int i = z_a649.z_a711(code, j, BracketType.Round);
            fa = z_a649.z_a742(code, i, BracketType.Round).Trim();
            if (fa.Length > 0) args = fa + ", "; else args = "";
            code = code.Remove(i, 1 + j - i);
        }
        else
        {
            args = "";
        }
        string ws;
        switch (op)
        {
            case "=":
                ws = setMethod + "(" + args + value + ")";
                break;
            case "+=":
            case "-=":
            case "*=":
            case "/=":
                char c = op[0];
                ws = setMethod + "(" + args + fullOp + " " + c + " " + value + ")";
                break;
            // The callers in this class only pass operators that FindAssignment or
            // FindIndexerAssignment reported, and those are always one of the five handled above.
            default:
                return;
        }
        z_a649.z_a689(ref code, pos, methodName.Length, ws);
        if (removedSemicolon)
        {
            code = code + ";";
        }
    }

    /// <summary>
    /// Reports whether methodName at pos is the target of =, +=, -=, *= or /=, returning the
    /// operator and the trimmed text after it. For example, "x.Width += 5" with pos on "Width"
    /// gives "+=" and "5".
    /// </summary>
    internal static bool FindAssignment(string code, string methodName, int pos, out string value, out string assignOp)
    {
        value = "";
        assignOp = "";
        string op;

        // For Java input, the text before pos, shortened by the length of the usage string from
        // z_a649.z_a678 minus the name length, must be blank; otherwise the hit is not an
        // assignment.
        string usage = z_a649.z_a678(code, pos + methodName.Length, false);
        if (z_a989.z_a1007 == CodeLanguage.JavaCode && code.Substring(0, pos - (usage.Length - methodName.Length)).Trim().Length != 0)
        {
            return false;
        }
        // A single '=' counts only when it is not the start of "==", so "x.Width == 5" is a
        // comparison and not an assignment.
        if (code.Substring(pos + methodName.Length).Trim().StartsWith("=", System.StringComparison.Ordinal) && !code.Substring(pos + methodName.Length).Trim().StartsWith("==", System.StringComparison.Ordinal))
        {
            op = "=";
        }
        else if (code.Substring(pos + methodName.Length).Trim().StartsWith("+=", System.StringComparison.Ordinal))
        {
            op = "+=";
        }
        else if (code.Substring(pos + methodName.Length).Trim().StartsWith("-=", System.StringComparison.Ordinal))
        {
            op = "-=";
        }
        else if (code.Substring(pos + methodName.Length).Trim().StartsWith("*=", System.StringComparison.Ordinal))
        {
            op = "*=";
        }
        else if (code.Substring(pos + methodName.Length).Trim().StartsWith("/=", System.StringComparison.Ordinal))
        {
            op = "/=";
        }
        else
        {
            op = "";
        }
        if (op.Length > 0)
        {
            assignOp = op;
            // The operator is located again after the name so that value starts right after its
            // last character.
            int p = code.IndexOf(op, pos + methodName.Length);
            if (z_a989.z_a1007 == CodeLanguage.CSharpCode)
            {
                //statement like "x[5] = " 
                if (op == "=" && z_a649.z_a726(code, p, BracketType.Curly))
                {
                    // For C# input with '=', value is left empty when z_a649.z_a726 returns true
                    // for curly brackets at the operator, but the operator is still reported.
                    value = "";
                }
                else
                {
                    value = code.Substring(p + op.Length).Trim();
                }
            }
            else
            {
                value = code.Substring(p + op.Length).Trim();
            }
            return true;
        }
        else
        {
            return false;
        }
    }
    // sample: maxlength += 5

    internal static bool FindIndexerAssignment(string code, int pos, out string value, out string assignOp)
    {
        // Indexer counterpart of FindAssignment. pos is the opening square bracket, and the
        // operator is looked for after the matching closing bracket from z_a649.z_a710. If no
        // closing bracket is found (-1), the result is false. For example, "m[k] *= 3" gives "*="
        // and "3".
        value = "";
        assignOp = "";
        string op;
        string usage = z_a649.z_a678(code, pos, false);
        // For Java input, an indexer is only treated as an assignment when nothing but its
        // receiver stands before it.
        if (z_a989.z_a1007 == CodeLanguage.JavaCode && code.Substring(0, pos).Trim() != usage.Trim())
        {
            return false;
        }
        int p = z_a649.z_a710(code, pos, BracketType.Square);
        if (p > -1)
        {
            if (code.Substring(p + 1).Trim().StartsWith("=", System.StringComparison.Ordinal) && !code.Substring(p + 1).Trim().StartsWith("==", System.StringComparison.Ordinal))
            {
                op = "=";
            }
            else if (code.Substring(p + 1).Trim().StartsWith("+=", System.StringComparison.Ordinal))
            {
                op = "+=";
            }
            else if (code.Substring(p + 1).Trim().StartsWith("-=", System.StringComparison.Ordinal))
            {
                op = "-=";
            }
            else if (code.Substring(p + 1).Trim().StartsWith("*=", System.StringComparison.Ordinal))
            {
                op = "*=";
            }
            else if (code.Substring(p + 1).Trim().StartsWith("/=", System.StringComparison.Ordinal))
            {
                op = "/=";
            }
            else
            {
                op = "";
            }
            assignOp = op;
            if (op.Length > 0)
            {
                // The search for the operator starts after the closing bracket, so an operator
                // inside the index expression is not picked up.
                int opPos = code.IndexOf(op, p + 1);
                value = code.Substring(opPos + op.Length).Trim();
                return true;
            }
            else
            {
                return false;
            }
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// Turns a call with empty brackets at pos into a property access. For example, "GetCount()"
    /// with propertyName "Count" becomes "Count". Calls with arguments, or without a matching ')',
    /// stay as they are.
    /// </summary>
    internal static void MethodToProperty(ref string code, string methodName, int pos, string propertyName)
    {
        if (z_a649.z_a731(code, pos + methodName.Length) == '(')
        {
            int k = code.IndexOf('(', pos + methodName.Length);
            if (z_a649.z_a731(code, k + 1) == ')')
            {
                int j = z_a649.z_a710(code, k, BracketType.Round);
                if (j > -1)
                {
                    // The closing bracket is removed first so k, which lies to its left, keeps its
                    // index. The name is replaced last because both brackets lie after it.
                    code = code.Remove(j, 1);
                    code = code.Remove(k, 1);
                    z_a649.z_a689(ref code, pos, methodName.Length, propertyName);
                }
            }
        }
    }

    // sample Color.GetSaturation(obj) -> obj.getSaturation()
    internal static void ConvertStaticToInstance(ref string code, string methodName, string memberName, string castMethod, bool addBrackets)
    {
        // Each one-argument call methodName(arg) becomes arg.memberName, or
        // castMethod(arg).memberName when z_a779.z_a827 rejects the argument; addBrackets appends
        // "()". Calls with no arguments or several arguments are skipped.
        int p = -1;
        while ((p = z_a649.z_a701(code, methodName, p + 1, true, true)) > -1)
        {
            if (z_a649.z_a731(code, p + methodName.Length) == '(')
            {
                int k = z_a649.z_a701(code, "(", p);
                string fa = z_a649.z_a742(code, k, BracketType.Round).Trim();
                if (fa.Length > 0)
                {
                    string[] args = z_a649.z_a699(fa, ',');
                    if (args.Length == 1)
                    {
                        int m = z_a649.z_a710(code, k, BracketType.Round);
                        if (z_a779.z_a827(fa) == true)
                        {
                            // The replaced span runs from the name through the closing bracket;
                            // for "F(x)" with p 0 and m 3 that is 1 + 3 - 0 = 4 characters, the
                            // whole call.
                            z_a649.z_a689(ref code, p, 1 + m - p, fa + "." + memberName + (addBrackets ? "()" : ""));
                        }
                        else
                        {
                            //  to make casts convertible: Convert.ToString(object or primitiv) ->.met()
                            if (castMethod == "Convert.ToString" || castMethod == "String.valueOf")
                            {
                                // For the two string conversion methods, an argument accepted by
                                // z_a649.z_a668 is also used directly as the receiver, and
                                // continue skips the wrapped form.
                                if (z_a649.z_a668(fa))
                                {
                                    z_a649.z_a689(ref code, p, 1 + m - p, fa + "." + memberName + (addBrackets ? "()" : ""));
                                    continue;
                                }
                            }

                            z_a649.z_a689(ref code, p, 1 + m - p, castMethod + "(" + fa + ")." + memberName + (addBrackets ? "()" : ""));
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Renames every call of oldName whose argument count equals argCount and reports whether any
    /// call was renamed. "f()" matches only argCount 0, and "f(a, b)" matches only 2.
    /// </summary>
    internal static bool ReplaceMethodName(ref string code, string oldName, string newName, int argCount)
    {
        bool b = false;
        int p = -1;
        while ((p = z_a649.z_a702(code, oldName, p + 1, false, true)) > -1)
        {
            if (z_a649.z_a731(code, p + oldName.Length) == '(')
            {
                int k = code.IndexOf('(', p);
                string fa = z_a649.z_a742(code, k, BracketType.Round).Trim();
                // These two guards settle the empty cases directly instead of relying on how
                // z_a649.z_a699 splits an empty string.
                if (fa.Length == 0 && argCount > 0) continue;
                if (fa.Length > 0 && argCount == 0) continue;
                if (fa.Length == 0 && argCount == 0 || z_a649.z_a699(fa, ',').Length == argCount)
                {
                    z_a649.z_a689(ref code, p, oldName.Length, newName);
                    b = true;
                }
            }
        }
        return b;
    }

    /// <summary>
    /// Single-position form of ReplaceMethodName with the same argument-count rules; it reports
    /// nothing back.
    /// </summary>
    internal static void ReplaceMethodNameAt(ref string code, string oldName, int pos, string newName, int argCount)
    {
        if (z_a649.z_a731(code, pos + oldName.Length) == '(')
        {
            int k = code.IndexOf('(', pos);
            string fa = z_a649.z_a742(code, k, BracketType.Round).Trim();
            if (fa.Length == 0 && argCount > 0) return;
            if (fa.Length > 0 && argCount == 0) return;
            if (fa.Length == 0 && argCount == 0 || z_a649.z_a699(fa, ',').Length == argCount)
            {
                z_a649.z_a689(ref code, pos, oldName.Length, newName);
            }
        }
    }

    /// <summary>
    /// Replaces "receiver.Property" with "methodName(receiver)". An empty typeName returns at once.
    /// With VariableScope.StaticOnly and a real type name, only hits whose receiver is typeName
    /// itself are converted; AnyObject accepts any receiver.
    /// </summary>
    internal static void ConvertPropertyToStaticMethod(ref string code, string typeName, string propertyName, string methodName, VariableScope access)
    {
        string method;
        if (typeName == AnyObject)
        {
            method = "." + propertyName;
        }
        else
        {
            if (typeName.Length == 0)
            {
                return;
            }
            method = typeName + "." + propertyName;
        }
        int pos = -1;
        while ((pos = z_a649.z_a701(code, method, pos + 1, false, true)) > -1)
        {
            // p2 is the dot before the property name, and the receiver text is taken from
            // z_a649.z_a678 at that dot.
            int p2 = code.IndexOf('.', pos);
            // only setters and getter no other methodes with that name
            if (z_a989.z_a1007 != CodeLanguage.JavaCode && z_a649.z_a731(code, p2 + 1 + propertyName.Length) == '(') continue;
            string name = z_a649.z_a678(code, p2, false).Trim();
            if (name.Length > 0)
            {
                if (access != VariableScope.StaticOnly || typeName == AnyObject || name == typeName)
                {
                    // ss is the last occurrence of the receiver before the dot, and the span
                    // through se is replaced. For "p.Max" with the dot at 1, ss is 0 and se is 1 +
                    // 3 = 4, so all 5 characters are replaced.
                    int ss = code.LastIndexOf(name, p2);
                    int se = p2 + propertyName.Length;
                    z_a649.z_a689(ref code, ss, 1 + se - ss, methodName + "(" + name.Trim() + ")"); //max as name
                }
            }
        }
    }
    // in C# it is very usual to use properties, because they refres the view after setting /
    // getting the value, so a lot of methods are to convert to properties
    // e.g.: g.pagegraphicunit -> g.getPageUnit()

    internal static void ConvertPropertyToGetter(ref string code, string typeName, string propertyName, string methodName, VariableScope access)
    {
        // Only the property name after the dot is replaced with "methodName()"; the receiver text
        // stays as it is. With StaticOnly, hits whose receiver from z_a649.z_a678 differs from
        // typeName are skipped.
        int pos = -1;
        while ((pos = z_a649.z_a701(code, typeName + "." + propertyName, pos + 1, false, true)) > -1)
        {
            int p2 = code.IndexOf('.', pos);
            string name = z_a649.z_a678(code, p2, false).Trim();
            if (access == VariableScope.StaticOnly && name != typeName) continue;
            //don't convert methodes: p1.Width.GetHashCode() -> getWidth().GetHasCode()
            if (z_a989.z_a1007 != CodeLanguage.JavaCode && z_a649.z_a731(code, p2 + 1 + propertyName.Length) == '(') continue;
            z_a649.z_a689(ref code, p2 + 1, propertyName.Length, methodName + "()");
        }
    }

    /// <summary>
    /// Turns "receiver.methodName()" into "staticMethod(receiver)" and reports whether anything
    /// changed. Only calls with empty brackets match. When z_a989.z_a1006 is CPlusCode, the "-&gt;"
    /// member form is converted as well.
    /// </summary>
    internal static bool ConvertMethodToStaticCall(ref string code, string methodName, string staticMethod)
    {
        bool b = false;
        int pos = -1;
        while ((pos = z_a649.z_a701(code, "." + methodName + "()", pos + 1, false, true)) > -1)
        {
            string name = z_a649.z_a678(code, pos, false).Trim();
            if (name.Length > 0)
            {
                int s1 = code.LastIndexOf(name, pos);
                // s2 is the ')' of the first "()" at or after pos, so the span runs from the
                // receiver through that bracket. For "x.Len()" with pos 1, s1 is 0 and s2 is 6, so
                // 7 characters are replaced.
                int s2 = code.IndexOf("()", pos) + 1;
                z_a649.z_a689(ref code, s1, 1 + s2 - s1, staticMethod + "(" + name.Trim() + ")"); //max as name
                b = true;
            }
        }
        if (z_a989.z_a1006 == CodeLanguage.CPlusCode)
        {
            pos = -1;
            while ((pos = z_a649.z_a701(code, "->" + methodName + "()", pos + 1, false, true)) > -1)
            {
                string name = z_a649.z_a678(code, pos, false).Trim();
                if (name.Length > 0)
                {
                    int s1 = code.LastIndexOf(name, pos);
                    int s2 = code.IndexOf("()", pos) + 1;
                    z_a649.z_a689(ref code, s1, 1 + s2 - s1, staticMethod + "(" + name.Trim() + ")"); //max as name
                    b = true;
                }
            }
        }

        return b;
    }

    /// <summary>
    /// Renames calls of oldName that have empty brackets and drops those brackets. For example,
    /// "Now()" with newName "now" becomes "now". Returns whether any call changed.
    /// </summary>
    internal static bool ReplaceEmptyCall(ref string code, string oldName, string newName)
    {
        bool b = false;
        int p = -1;
        while ((p = z_a649.z_a702(code, oldName, p + 1, false, true)) > -1)
        {
            if (z_a649.z_a731(code, p + oldName.Length) == '(')
            {
                int k = code.IndexOf('(', p);
                string fa = z_a649.z_a742(code, k, BracketType.Round).Trim();
                if (fa.Length == 0)
                {
                    int l = z_a649.z_a710(code, k, BracketType.Round);
                    if (l > -1)
                    { // earse bracket
                        // The closing bracket goes first so the opening index k stays valid; the
                        // rename comes last because both brackets lie after p.
                        code = code.Remove(l, 1);
                        code = code.Remove(k, 1);
                    }
                    z_a649.z_a689(ref code, p, oldName.Length, newName);
                    b = true;
                }
            }
        }
        return b;
    }

    /// <summary>
    /// Turns "array.method(i)" at pos into an index access: "array(i)" when z_a989.z_a1006 is
    /// JavaCode, "array[i]" otherwise. Returns true whenever the text at pos starts with the call,
    /// even when an unmatched bracket or an argument count other than one leaves it unchanged.
    /// </summary>
    internal static bool ConvertIndexMethod(ref string code, string arrayName, int pos, string methodName)
    {
        if (code.Substring(pos).StartsWith(arrayName + "." + methodName + "("))
        {
            int k = code.IndexOf('(', pos + arrayName.Length + 1 + methodName.Length);
            int j = z_a649.z_a710(code, k, BracketType.Round);
            if (j > -1)
            {
                string fa = z_a649.z_a742(code, k, BracketType.Round).Trim();
                if (fa.Length > 0)
                {
                    string[] args = z_a649.z_a699(fa, ',');
                    if (args.Length == 1)
                    {
                        if (z_a989.z_a1006 == CodeLanguage.JavaCode)
                            z_a649.z_a689(ref code, pos, 1 + j - pos, arrayName + "(" + args[0].Trim() + ")");
                        else
                            z_a649.z_a689(ref code, pos, 1 + j - pos, arrayName + "[" + args[0].Trim() + "]");
                    }
                }
            }
            return true;
        }
        return false;
    }

    // Type.Method(value) -> Type.Property = value
    internal static bool ConvertSetterToAssignment(ref string code, string typeName, string methodName, string propertyName)
    {
        // Turns a one-argument setter call that ends the statement into an assignment, after
        // z_a779.z_a852 is applied to the line. The "Type.Method(" form is searched first. Only
        // when that fails and typeName is empty is the bare "Method(" searched, and staticM
        // records which form matched so the opening bracket is looked up at the right offset.
        z_a779.z_a852(ref code, methodName);
        int pos = z_a649.z_a701(code, typeName + "." + methodName + "(", 0, false, true);
        bool staticM;
        if (pos == -1 && typeName.Length == 0)
        {
            pos = z_a649.z_a701(code, methodName + "(", 0, false, true);
            staticM = false;
        }
        else
        {
            staticM = true;
        }
        if (pos > -1)
        {
            int op;
            if (staticM)
            {
                op = code.IndexOf('(', pos + typeName.Length + 1 + methodName.Length);
            }
            else
            {
                op = code.IndexOf('(', pos + methodName.Length);
            }

            int cp = z_a649.z_a710(code, op, BracketType.Round);
            if (cp > -1)
            {
                string fa = z_a649.z_a742(code, op, BracketType.Round).Trim();
                if (fa.Length > 0)
                {
                    string[] args = z_a649.z_a699(fa, ',');
                    if (args.Length == 1)
                    {
                        bool hack;
                        // The rewrite needs the closing bracket to be either the last character
                        // (Java) or the second to last. For example, in "T.SetX(5);" of length 10
                        // the ')' sits at 8, so the line becomes "T.X = 5;".
                        if (z_a989.z_a1006 == CodeLanguage.JavaCode && cp == code.Length - 1)
                        {
                            hack = true;
                        }
                        else if (cp == code.Length - 2)
                        {
                            hack = true;
                        }
                        else
                        {
                            hack = false;
                        }
                        if (hack)
                        {
                            if (staticM)
                            {
                                z_a649.z_a689(ref code, pos, 1 + cp - pos, typeName + "." + propertyName + " = " + fa);
                            }
                            else
                            {
                                z_a649.z_a689(ref code, pos, 1 + cp - pos, propertyName + " = " + fa);
                            }
                        }
                    }
                }
            }
            // True means a matching call was found, not that it was rewritten.
            return true;
        }

        return false;
    }

    /// <summary>
    /// Two-argument counterpart of ConvertSetterToAssignment. "array.method(i, v)" ending the
    /// statement becomes "array(i) = v" for JavaCode or "array[i] = v" otherwise, with the same
    /// end-of-line rule and the same meaning of the result.
    /// </summary>
    internal static bool ConvertIndexSetter(ref string code, string arrayName, string methodName)
    {
        z_a779.z_a852(ref code, methodName);
        int pos = z_a649.z_a701(code, arrayName + "." + methodName + "(", 0, false, true);
        if (pos > -1)
        {
            int op = code.IndexOf('(', pos + arrayName.Length + 1 + methodName.Length);
            int cp = z_a649.z_a710(code, op, BracketType.Round);
            if (cp > -1)
            {
                string fa = z_a649.z_a742(code, op, BracketType.Round).Trim();
                if (fa.Length > 0)
                {
                    string[] args = z_a649.z_a699(fa, ',');
                    if (args.Length == 2)
                    {
                        bool hack;
                        if (z_a989.z_a1006 == CodeLanguage.JavaCode && cp == code.Length - 1)
                        {
                            hack = true;
                        }
                        else if (cp == code.Length - 2)
                        {
                            hack = true;
                        }
                        else
                        {
                            hack = false;
                        }
                        if (hack)
                        {
                            if (z_a989.z_a1006 == CodeLanguage.JavaCode)
                            {
                                z_a649.z_a689(ref code, pos, 1 + cp - pos, arrayName + "(" + args[0].Trim() + ") = " + (args[1].Trim()));
                            }
                            else
                            {
                                z_a649.z_a689(ref code, pos, 1 + cp - pos, arrayName + "[" + args[0].Trim() + "] = " + (args[1].Trim()));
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
    /// Drops the call around its arguments. Each methodName call whose argument count matches
    /// argCount is replaced by its trimmed argument text, so "Wrap(a)" becomes "a". strict is
    /// passed on to the z_a649.z_a702 search.
    /// </summary>
    internal static void RemoveMethodCall(ref string code, string methodName, int argCount, bool strict)
    {
        z_a779.z_a852(ref code, methodName);
        int pos = -1;
        while ((pos = z_a649.z_a702(code, methodName + "(", pos + 1, false, strict)) > -1)
        {
            int p2 = code.IndexOf('(', pos);
            int p3 = z_a649.z_a710(code, p2, BracketType.Round);
            if (p3 > -1)
            {
                string fa = z_a649.z_a742(code, p2, BracketType.Round).Trim();
                if (fa.Length == 0 && argCount == 0 || z_a649.z_a699(fa, ',').Length == argCount)
                {
                    z_a649.z_a689(ref code, pos, 1 + p3 - pos, fa);
                }
            }
        }
    }

    // Method(value) -> (Type) value
    internal static void ConvertToCast(ref string code, string methodName, string typeName)
    {
        // Turns "Method(value)" into a cast to typeName, scanning backwards from the end with
        // z_a649.z_a714. Edits happen at or after each match, so earlier matches still to be
        // visited keep their positions. On CPlusCode the name becomes "safe_cast<Type>" and the
        // brackets stay; otherwise it becomes "(Type)".
        z_a779.z_a852(ref code, methodName);
        int pos = code.Length;
        while ((pos = z_a649.z_a714(code, methodName + "(", pos - 1)) > -1)
        {
            int openPos = code.IndexOf('(', pos);
            int closePos = z_a649.z_a710(code, openPos, BracketType.Round);
            // For example, "ToInt(x).Foo" is first wrapped as "(ToInt(x)).Foo" and then becomes
            // "((int)(x)).Foo". The closing insert comes first so pos is still valid, and pos++
            // steps past the new opening bracket onto the name.
            if (closePos > -1 && code.Length > closePos + 1 && code[closePos + 1] == '.')
            {
                // a member follows the call: put the whole cast in brackets
                code = code.Insert(closePos, ")");
                code = code.Insert(pos, "(");
                pos++;
            }
            else if (closePos > -1 && z_a989.z_a1006 != CodeLanguage.CPlusCode)
            {
                // The argument brackets are removed only when z_a779.z_a827 or z_a779.z_a804
                // accepts the argument; otherwise they stay after the cast.
                string fa = z_a649.z_a742(code, openPos, BracketType.Round).Trim();
                if (z_a779.z_a827(fa) || z_a779.z_a804(fa))
                {
                    code = code.Remove(closePos, 1);
                    code = code.Remove(openPos, 1);
                }
            }
            if (z_a989.z_a1006 == CodeLanguage.CPlusCode)
            {
                z_a649.z_a689(ref code, pos, methodName.Length, "safe_cast<" + typeName + ">");
            }
            else
            {
                z_a649.z_a689(ref code, pos, methodName.Length, "(" + typeName + ")");
            }
        }
    }

    /// <summary>
    /// Replaces each "left op right" with "(methodName(left, right))", adding extraArg as a third
    /// argument when it is not empty. The operands come from z_a649.z_a678 and z_a649.z_a679 around
    /// the operator, and the joined text v1 + op + v2 is handed to z_a649.z_a690 with the new call.
    /// </summary>
    internal static void ConvertOperatorToMethod(ref string code, string op, string methodName, string extraArg, bool strict, string macro)
    {
        int pos = -1;
        // The loop also stops once pos reaches the last character, so the next search never starts
        // past the end of the line.
        while (code.Length > pos + 1 && (pos = z_a649.z_a701(code, op, pos + 1, strict, false)) > -1)
        {
            // When macro is given, a hit is skipped if z_a649.z_a739 of the text before the
            // operator equals macro, ignoring case.
            if (macro.Length <= 0 || !(z_a649.z_a739(code.Substring(0, pos)).ToUpper() == macro.ToUpper()))
            {
                string v1 = z_a649.z_a678(code, pos, false);
                // An operator with a blank left or right operand is left unchanged.
                if (v1.Trim().Length != 0)
                {
                    //find right new operand (before at least the bracket was found)
                    string v2 = z_a649.z_a679(code, pos + op.Length - 1, false, false);
                    if (v2.Trim().Length != 0)
                    {
                        if (extraArg.Length > 0)
                        {
                            z_a649.z_a690(ref code, v1 + op + v2, "(" + methodName + "(" + v1.Trim() + ", " + v2.Trim() + ", " + extraArg + "))", false);

                        }
                        else
                        {
                            z_a649.z_a690(ref code, v1 + op + v2, "(" + methodName + "(" + v1.Trim() + ", " + v2.Trim() + "))", false);
                        }
                    }
                }
            }
        }
    }
}
