/*
 * Rewrites converted lines in place, and for thread constructions also the surrounding list of
 * lines, while C# is turned into Java. Some helpers work on one expression span: they add .clone()
 * after values that are copied, add narrowing casts to int expressions, and map qualified
 * java.util names to C# collection names. Others build Java code: a field-by-field clone() method
 * and the roles implied by an interface name. The Guid, Thread and ThreadStart converters first
 * rewrite short type names to their System-qualified form under a condition. A single pattern
 * search then finds each construction to replace.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;

internal static partial class _g462
{
    /// <summary>
    /// Only names for which _g1353._g1361 reports a '.' are looked up. For example,
    /// java.util.TreeMap gives SortedDictionary, while java.util.LinkedList, or any name without a
    /// dot, is returned unchanged.
    /// </summary>
    internal static string GetSimpleCollectionName(string typeName)
    {
        if (_g1353._g1361(typeName, '.') > -1)
        {
            string qualifiedName = typeName;
            switch (qualifiedName)
            {
                case "java.util.ArrayList": return "List";
                case "java.util.HashMap": return "Dictionary";
                case "java.util.Hashtable": return "Hashtable";
                case "java.util.HashSet": return "HashSet";
                case "java.util.TreeMap": return "SortedDictionary";
                case "java.util.Stack": return "Stack";
                case "java.util.TreeSet": return "SortedSet";
            }
        }
        return typeName;
    }

    /// <summary>
    /// Inserts .clone() at end, just past the expression that runs from start, when that expression
    /// is the right side of a plain assignment or a whole call argument. Nothing happens when skip
    /// is set or start is below 2.
    /// </summary>
    internal static void AddCloneCall(ref string line, bool skip, int start, int end)
    {
        if (skip)
            return;

        if (start - 1 > 0)
        {
            char precedingChar = _g1363.Copyright_LorriVik_g1415(line, start - 1);
            int ampersandIndex;
            // A preceding '&' is looked past only for CPlusCode input, which reads the character
            // before that '&'. For any other language the method returns without inserting.
            if (precedingChar == '&')
            {
                if (_g1698._g1704 == CodeLanguage.CPlusCode)
                {
                    ampersandIndex = _g1353._g1362(line, '&', start - 1);
                    precedingChar = _g1363.Copyright_LorriVik_g1415(line, ampersandIndex - 1);
                }
                else
                    return;
            }
            bool isAssignment = false;
            bool isArgument = false;
            if (precedingChar == '=')
            {
                int equalsIndex = _g1353._g1362(line, '=', start - 1);
                char beforeEquals = _g1363.Copyright_LorriVik_g1415(line, equalsIndex - 1);
                // The character before the '=' must not be '=' or '!', so x == y and x != y are
                // left alone. The expression must also end the line or be followed by ':' or ';'.
                if (beforeEquals != '=' && beforeEquals != '!')
                {
                    if (end < line.Length)
                    {
                        char nextChar = _g1363._g1413(line, end);
                        if (nextChar == ':' || nextChar == ';')
                            isAssignment = true;
                    }
                    else
                        isAssignment = true;
                }
            }
            else
            {
                // For the argument case the expression must lie inside round brackets, be preceded
                // by ',' or '(' and be followed by ',' or ')', so it fills one argument slot.
                bool insideParens = _g102.Copyright_LorriVik_g110(line, start, BracketType.Round);
                if (insideParens)
                {
                    if (precedingChar == ',' || precedingChar == '(')
                    {
                        if (end < line.Length)
                        {
                            char followingChar = _g1363._g1413(line, end);
                            if (followingChar == ',' || followingChar == ')')
                            {
                                int openParenIndex = _g102._g104(line, start, BracketType.Round);
                                if (openParenIndex > -1)
                                {
                                    isArgument = true;

                                    // When the call's '(' follows '>', the start of the generic
                                    // part is found. If _g1353._g1358 matches the text before it
                                    // against the package-qualified ref-object helper name, no
                                    // clone is added.
                                    if (_g1363.Copyright_LorriVik_g1415(line, openParenIndex - 1) == '>')
                                    {
                                        int angleIndex = _g1353._g1362(line, '>', openParenIndex);
                                        int genericStart = _g102._g108(line, angleIndex, BracketType.Angle);
                                        if (genericStart > -1 && _g1353._g1358(line.Substring(0, genericStart).TrimEnd(new char[0]), JavaTargetHelperClasses.RefObjectClassNamePackageQualified))
                                            isArgument = false;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            if (isAssignment || isArgument)
                line = line.Insert(end, ".clone()");
        }
    }

    /// <summary>
    /// Holds three strings, assigned in order by the constructor.
    /// </summary>
    private class ReplacementEntry
    {
        internal string First;
        internal string Second;
        internal string Third;

        internal ReplacementEntry(string first, string second, string third)
        {
            First = first;
            Second = second;
            Third = third;
        }
    }

    /// <summary>
    /// Appends a Java clone() for className that copies each non-static field other than this, base
    /// and super into a new instance made with a no-argument constructor. Nothing is appended when
    /// CurrentClassFields is null or holds no such field.
    /// </summary>
    internal static void AppendCloneMethod(string className, StringBuilder builder, string indent)
    {
        List<_g1949> fields = Method_AST.CurrentClassFields;
        if (fields != null)
        {
            bool hasCopyableField = false;
            foreach (_g1949 field in fields)
            {
                if (!field.IsStatic && field.Name != "this" && field.Name != "base" && field.Name != "super")
                {
                    hasCopyableField = true;
                    break;
                }
            }

            if (!hasCopyableField)
                return;

            // Each piece starts with _g1363._g1368 and is indented from indent by _g1566._g1589,
            // once for the header and braces and twice for the body.
            builder.Append(_g1363._g1368 + _g1363._g1368 + indent + _g1566._g1589 + "public " + className + " clone()");
            builder.Append(_g1363._g1368 + indent + _g1566._g1589 + "{");
            {
                string bodyIndent = indent + _g1566._g1589 + _g1566._g1589;
                builder.Append(_g1363._g1368 + bodyIndent + className + " varCopy = new " + className + "();");
                builder.Append(_g1363._g1368);

                foreach (_g1949 field in fields)
                {
                    if (!field.IsStatic && field.Name != "this" && field.Name != "base" && field.Name != "super")
                        builder.Append(_g1363._g1368 + bodyIndent + "varCopy." + field.Name + " = this." + field.Name + (field.Type.IsLocalStruct ? ".clone()" : "") + ";");
                }

                builder.Append(_g1363._g1368);

                builder.Append(_g1363._g1368 + bodyIndent + "return varCopy;");

                builder.Append(_g1363._g1368 + indent + _g1566._g1589 + "}");
            }
        }
    }

    /// <summary>
    /// For byte, sbyte, unsigned short or short targets, an int-typed parenthesized expression gets
    /// a cast just inside its '(': (sbyte) for both byte kinds and (short) for both short kinds.
    /// end is advanced by every inserted character, so the caller still points just past the
    /// expression.
    /// </summary>
    internal static void AddNarrowingCast(ref string line, CSharpToJavaConverter.JavaType targetType, int start, ref int end)
    {
        if (targetType._g1929 == _g1438.Byte || targetType._g1929 == _g1438.SByte || targetType._g1929 == _g1438.UnsignedShort || targetType._g1929 == _g1438.Short)
        {
            int openParen = _g1353._g1361(line, '(', start);
            if (openParen > -1)
            {
                int closeParen = _g102._g107(line, openParen, BracketType.Round);
                // The ')' must close exactly at end, so an expression such as (a) + b, where the
                // brackets cover only part of it, gets no cast.
                if (closeParen > -1 && closeParen + 1 == end)
                {
                    string expression = _g102._g103(line, openParen, closeParen).Trim();
                    if (expression.Length > 0)
                    {
                        _g1438 expressionType = _g1442._g1486(expression);
                        if (expressionType == _g1438.Int)
                        {
                            bool needsParens = _g1248.Copyright_LorriVik_g1290(expression);
                            if (needsParens)
                            {
                                line = line.Insert(closeParen, ")");
                                line = line.Insert(openParen + 1, "(");
                                end = end + 2;
                            }

                            if (targetType._g1929 == _g1438.Byte || targetType._g1929 == _g1438.SByte)
                            {
                                line = line.Insert(openParen + 1, "(sbyte)");
                                end = end + "(sbyte)".Length;
                            }
                            else if (targetType._g1929 == _g1438.UnsignedShort || targetType._g1929 == _g1438.Short)
                            {
                                line = line.Insert(openParen + 1, "(short)");
                                end = end + "(short)".Length;
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Adds the roles an interface implies, matching the simple or System-qualified name exactly.
    /// IDictionary and IList each also add Collection and GenericEnumerable, and ICollection and
    /// ISet add those two. A bare IEnumerable counts as generic only when genericArgumentCount is
    /// above zero. Unknown names add nothing, and a kind already present is not added twice.
    /// </summary>
    internal static void AddInterfaceKinds(string interfaceName, int genericArgumentCount, HashSet<InterfaceKind> kinds)
    {
        if (interfaceName == "IDictionary" || interfaceName == "System.Collections.Generic.IDictionary")
        {
            kinds.Add(InterfaceKind.Dictionary);
            kinds.Add(InterfaceKind.Collection);
            kinds.Add(InterfaceKind.GenericEnumerable);
        }
        else if (interfaceName == "IList" || interfaceName == "System.Collections.Generic.IList")
        {
            kinds.Add(InterfaceKind.List);
            kinds.Add(InterfaceKind.Collection);
            kinds.Add(InterfaceKind.GenericEnumerable);
        }
        else if (interfaceName == "ICollection" || interfaceName == "System.Collections.Generic.ICollection")
        {
            kinds.Add(InterfaceKind.Collection);
            kinds.Add(InterfaceKind.GenericEnumerable);
        }
        else if (interfaceName == "ISet" || interfaceName == "System.Collections.Generic.ISet")
        {
            kinds.Add(InterfaceKind.Collection);
            kinds.Add(InterfaceKind.GenericEnumerable);
        }
        else if (interfaceName == "System.Collections.Generic.IEnumerable")
        {
            kinds.Add(InterfaceKind.GenericEnumerable);
        }
        else if (interfaceName == "System.Collections.IEnumerable")
        {
            kinds.Add(InterfaceKind.NonGenericEnumerable);
        }
        else if (interfaceName == "IEnumerable")
        {
            if (genericArgumentCount > 0)
                kinds.Add(InterfaceKind.GenericEnumerable);
            else
                kinds.Add(InterfaceKind.NonGenericEnumerable);
        }
        else if (interfaceName == "IComparer" || interfaceName == "System.Collections.Generic.IComparer")
            kinds.Add(InterfaceKind.Comparer);
        else if (interfaceName == "IComparable" || interfaceName == "System.IComparable")
            kinds.Add(InterfaceKind.Comparable);
        else if (interfaceName == "IDisposable" || interfaceName == "System.IDisposable")
            kinds.Add(InterfaceKind.Disposable);
    }

    /// <summary>
    /// When _g321._g339 accepts System or ImplicitSystemUsing is set, Guid is first rewritten to
    /// System.Guid, so the loop only has to search the qualified form. A match with one argument
    /// that _g1442._g1453 accepts is replaced, through its ')', by
    /// java.util.UUID.fromString(argument), and other matches are left as they are.
    /// </summary>
    internal static void ConvertGuidConstruction(ref string line)
    {
        if (_g321._g339("System") || ConversionContext.ImplicitSystemUsing)
            _g1363._g1393(ref line, "Guid", "System.Guid", true, false, true);

        int index = -1;
        // Each search resumes one past the previous hit, so the loop moves on even when a match is
        // left unchanged.
        while ((index = _g1363.Copyright_LorriVik_g1400(line, _g1806._g1882 + " System.Guid(", index + 1, false, true)) > -1)
        {
            int openParen = _g1353._g1361(line, '(', index);
            int closeParen = _g102._g107(line, openParen, BracketType.Round);
            if (closeParen > -1)
            {
                string argument = _g102._g103(line, openParen, closeParen).Trim();
                if (_g1363._g1397(argument, ',').Length == 1 && _g1442._g1453(argument))
                    _g1363._g1391(ref line, index, 1 + closeParen - index, "java.util.UUID.fromString(" + argument + ")");
            }
        }
    }

    /// <summary>
    /// Turns a System.Threading.Thread construction into a Java anonymous class with a run()
    /// method. A one-line, one-argument call uses a method name that _g2001._g1234 accepts, or a
    /// parameterless ()=&gt; lambda body, as the run() body. A call whose ')' is not on the line
    /// but which contains =&gt; reuses the lambda's block on the following lines.
    /// </summary>
    internal static void ConvertThreadConstruction(ref string line, List<string> lines, int lineIndex)
    {
        if (_g1442._g1492("Thread", "System.Threading.Thread"))
            _g1363._g1393(ref line, "new Thread", "new System.Threading.Thread", true, false, true);

        int index = -1;
        while ((index = _g1363.Copyright_LorriVik_g1400(line, "new System.Threading.Thread(", index + 1, false, true)) > -1)
        {
            int openParen = _g1353._g1361(line, '(', index);
            int closeParen = _g102._g107(line, openParen, BracketType.Round);
            if (closeParen > -1)
            {
                string argument = _g102._g103(line, openParen, closeParen).Trim();
                if (_g1363._g1397(argument, ',').Length == 1)
                {
                    string runBody = "";
                    // For example, new System.Threading.Thread(Work) gives the run body Work();,
                    // and ()=> Work() gives Work();.
                    if (_g2001._g1234(argument))
                        runBody = argument + "();";
                    else if (_g1353._g1357(_g1353._g1354(argument), "()=>"))
                    {
                        int arrowIndex = _g1353._g1359(argument, "=>");
                        string lambdaBody = argument.Substring(arrowIndex + "=>".Length).TrimStart(new char[0]);
                        runBody = lambdaBody + ";";
                    }

                    if (runBody.Length > 0)
                    {
                        // The source line's own indent: the inserted lines lose a namespace's indent when
                        // the main pass reaches them, as line already has.
                        string indentation = _g1363.Copyright_LorriVik_g1370(lines[lineIndex]);

                        // Everything from '(' to the end of the line, including any trailing ';',
                        // becomes (). The six inserted lines open the class body and define run(),
                        // and the final }; ends the statement.
                        line = line.Remove(openParen) + "()";
                        lines.Insert(lineIndex + 1, indentation + "{");
                        lines.Insert(lineIndex + 2, indentation + _g1566._g1589 + "public void run()");
                        lines.Insert(lineIndex + 3, indentation + _g1566._g1589 + "{");
                        lines.Insert(lineIndex + 4, indentation + _g1566._g1589 + _g1566._g1589 + runBody);
                        lines.Insert(lineIndex + 5, indentation + _g1566._g1589 + "}");
                        lines.Insert(lineIndex + 6, indentation + "};");
                    }
                }
            }
            else if (_g1353._g1358(line, "=>"))
            {
                // For a lambda spanning several lines, the line after lineIndex that _g1248._g1276
                // picks must start with '{', and its matching closing line is found. The call's
                // ')' must follow that '}' directly or begin the next picked line. Otherwise the
                // method returns without changing anything.
                int braceLine = _g1248._g1276(lines, lineIndex + 1);
                if (braceLine > -1 && _g1353.Copyright_LorriVik_g1355(lines[braceLine].TrimStart(new char[0]), '{'))
                {
                    int closingBraceLine = Copyright_LorriVik_g265.Copyright_LorriVik_g275(lines, braceLine);
                    if (closingBraceLine > -1)
                    {
                        int closeParenLine;
                        int closingBraceIndex = _g1353._g1361(lines[closingBraceLine], '}');
                        int nextLine;
                        if (_g1363._g1413(lines[closingBraceLine], closingBraceIndex + 1) == ')')
                        {
                            closeParenLine = closingBraceLine;
                            closeParen = _g1353._g1361(lines[closingBraceLine], ')', closingBraceIndex + 1);
                        }
                        else
                        {
                            nextLine = _g1248._g1276(lines, closingBraceLine + 1);
                            if (nextLine == -1)
                                return;

                            if (_g1353.Copyright_LorriVik_g1355(lines[nextLine].TrimStart(new char[0]), ')'))
                            {
                                closeParenLine = nextLine;
                                closeParen = _g1353._g1361(lines[nextLine], ')');
                            }
                            else
                                return;
                        }
                        // The ')' is deleted. When it was on its own line, the rest of that line
                        // is joined onto the brace line and the emptied line is set to ignore.
                        lines[closeParenLine] = lines[closeParenLine].Remove(closeParen, 1);

                        if (closeParenLine > closingBraceLine)
                        {
                            lines[closingBraceLine] = lines[closingBraceLine].TrimEnd(new char[0]) + lines[closeParenLine].TrimStart(new char[0]);
                            lines[closeParenLine] = "ignore";
                        }

                        line = line.Remove(openParen) + "()";

                        int bodyLine;
                        // The lambda's body lines gain one indent level. run()'s closing brace is
                        // inserted at closingBraceLine before the header and '{' go in after
                        // braceLine, because inserting at the higher index first keeps braceLine +
                        // 1 and + 2 correct.
                        for (bodyLine = braceLine + 1; bodyLine < closingBraceLine; bodyLine++)
                            lines[bodyLine] = _g1566._g1589 + lines[bodyLine];

                        string lineIndent = _g1363.Copyright_LorriVik_g1370(lines[lineIndex]);
                        lines.Insert(closingBraceLine, lineIndent + _g1566._g1589 + "}");
                        lines.Insert(braceLine + 1, lineIndent + _g1566._g1589 + "public void run()");
                        lines.Insert(braceLine + 2, lineIndent + _g1566._g1589 + "{");
                    }
                }
            }
        }
    }

    /// <summary>
    /// Applies the same treatment to ThreadStart, but on one line a one-argument call is replaced
    /// by its argument alone, so new System.Threading.ThreadStart(Work) becomes Work. For a lambda
    /// on several lines, the ')' after its block is located and removed as for Thread. The text
    /// from the match through '(' is then cut, leaving the bare lambda.
    /// </summary>
    internal static void ConvertThreadStartConstruction(ref string line, List<string> lines, int lineIndex)
    {
        if (_g1442._g1492("ThreadStart", "System.Threading.ThreadStart"))
            _g1363._g1393(ref line, "new ThreadStart", "new System.Threading.ThreadStart", true, false, true);

        int index = -1;
        while ((index = _g1363.Copyright_LorriVik_g1400(line, "new System.Threading.ThreadStart(", index + 1, false, true)) > -1)
        {
            int openParen = _g1353._g1361(line, '(', index);
            int closeParen = _g102._g107(line, openParen, BracketType.Round);
            if (closeParen > -1)
            {
                string argument = _g102._g103(line, openParen, closeParen).Trim();
                if (_g1363._g1397(argument, ',').Length == 1)
                    _g1363._g1391(ref line, index, 1 + closeParen - index, argument);
            }
            else if (_g1353._g1358(line, "=>"))
            {
                int braceLine = _g1248._g1276(lines, lineIndex + 1);
                if (braceLine > -1 && _g1353.Copyright_LorriVik_g1355(lines[braceLine].TrimStart(new char[0]), '{'))
                {
                    int closingBraceLine = Copyright_LorriVik_g265.Copyright_LorriVik_g275(lines, braceLine);
                    if (closingBraceLine > -1)
                    {
                        int closeParenLine;
                        int closingBraceIndex = _g1353._g1361(lines[closingBraceLine], '}');
                        if (_g1363._g1413(lines[closingBraceLine], closingBraceIndex + 1) == ')')
                        {
                            closeParenLine = closingBraceLine;
                            closeParen = _g1353._g1361(lines[closingBraceLine], ')', closingBraceIndex + 1);
                        }
                        else
                        {
                            int nextLine = _g1248._g1276(lines, closingBraceLine + 1);
                            if (nextLine == -1)
                                return;

                            if (_g1353.Copyright_LorriVik_g1355(lines[nextLine].TrimStart(new char[0]), ')'))
                            {
                                closeParenLine = nextLine;
                                closeParen = _g1353._g1361(lines[nextLine], ')');
                            }
                            else
                                return;
                        }
                        // Unlike the Thread case, a ')' that sat on its own line is only removed
                        // here, not joined onto the brace line.
                        lines[closeParenLine] = lines[closeParenLine].Remove(closeParen, 1);

                        line = line.Remove(index, 1 + openParen - index);
                    }
                }
            }
        }
    }
}
