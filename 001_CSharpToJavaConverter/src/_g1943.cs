/*
 * Converts C# source text into Java-style text, one line or code string per call, with one
 * internal static method per construct: string indexing, out/ref arguments, catch clauses, member
 * declarations, using directives, type tests with casts, type headers, field and local
 * declarations, for and foreach headers, using blocks, named arguments and enum members. Most
 * methods edit the text through a ref string. Several also insert lines into the caller's lines
 * list just after lineIndex, or append finished lines to a StringBuilder, so callers must keep
 * their own index in step. Constructs with no direct equivalent are reported through _g1104._g1126
 * and left partly converted.
 */
using System;
using System.Collections.Generic;
using System.Text;

/// <summary>
/// The class has no mutable state. Its only field is the KeywordReplacements table at the bottom,
/// which _g1954 reads in one direction and ElvaLin_g1010 in the other.
/// </summary>
internal static class _g1943
{
    #region METHODS

    /// <summary>
    /// Replaces C# indexing of strings with charAt calls, in four passes over the same text. The
    /// passes cover indexing after a string literal, after calls with empty parentheses to the
    /// names in _g1707._g1711, after calls with arguments to the names in _g1707._g1712, and after
    /// the bare names in _g1707.ElvaLin_g1710. Each rewrite turns the square brackets into
    /// parentheses and inserts ".charAt" before them, so `"abc"[1]` becomes `"abc".charAt(1)`.
    /// </summary>
    internal static void _g1944(ref string code)
    {
        // Starting at -1 makes the first search begin at position 0; every later search begins one
        // character after the previous match.
        var index = -1;
        int openIndex, closeIndex;
        // The pattern is a double quote directly followed by '[', the end of a string literal
        // being indexed. index lands on the quote, so the bracket sits at index + 1.
        while ( (index = _g1599.ElvaLin_g1605(code, "\"[", index + 1)) > -1)
        {
            openIndex = index + 1;
            // Positions for which ElvaLin_g1615._g1669 returns true are left untouched.
            if (!ElvaLin_g1615._g1669(code, openIndex))
            {
                // closeIndex is what _g144.ElvaLin_g150 returns for the square bracket at
                // openIndex. A result of -1 skips this match without any change.
                closeIndex = _g144.ElvaLin_g150(code, openIndex, _g143.Square);
                if (closeIndex > -1)
                {
                    // Both brackets are swapped one character for one before anything is inserted,
                    // so closeIndex still points at the ']' when the second swap runs. Inserting
                    // the seven characters of ".charAt" first would move it.
                    ElvaLin_g1615._g1644(ref code, openIndex, 1, "(");
                    ElvaLin_g1615._g1644(ref code, closeIndex, 1, ")");

                    // Inserting at openIndex puts ".charAt" right after the closing quote:
                    // `"ab"[i]` becomes `"ab"(i)`, then `"ab".charAt(i)`.
                    code = code.Insert(openIndex, ".charAt");
                }
            }
        }

        // Second pass: calls that take no arguments and are immediately indexed, e.g. `name()[2]`
        // becomes `name().charAt(2)`.
        foreach (var name in _g1707._g1711)
        {
            index = -1;
            // The search text is the name plus "(", so only call sites match. index is reset for
            // each name, so every name is scanned from the start of the text.
            while ( (index = ElvaLin_g1615.ElvaLin_g1655(code, name + "(", index + 1, false, true)) > -1)
            {
                // Matches for which _g887._g894 returns false are skipped.
                if (_g887._g894(code, index))
                {
                    openIndex = _g1599.ElvaLin_g1610(code, '(', index);
                    closeIndex = _g144.ElvaLin_g150(code, openIndex, _g143.Round);
                    // All four tests must hold: the parentheses close, the text between them is
                    // blank, a character follows the ')', and ElvaLin_g1615._g1679 reports '['
                    // there. The length test keeps closeIndex + 1 inside the string before that
                    // character is read.
                    if (closeIndex > -1  &&  _g144.ElvaLin_g145(code, openIndex, closeIndex).Trim().Length == 0  &&  closeIndex + 1 < code.Length  &&  ElvaLin_g1615._g1679(code, closeIndex + 1) == '[')
                    {
                        var bracketOpen = _g1599.ElvaLin_g1610(code, '[', closeIndex + 1);
                        var bracketClose = _g144.ElvaLin_g150(code, bracketOpen, _g143.Square);
                        // Empty brackets are left alone; only an index with content becomes a
                        // charAt argument.
                        if (bracketClose > -1  &&  _g144.ElvaLin_g145(code, bracketOpen, bracketClose).Trim().Length > 0)
                        {
                            // Same order as in the first pass: both brackets are swapped first and
                            // the insertion comes last, so bracketClose stays valid.
                            ElvaLin_g1615._g1644(ref code, bracketOpen, 1, "(");
                            ElvaLin_g1615._g1644(ref code, bracketClose, 1, ")");

                            code = code.Insert(bracketOpen, ".charAt");
                        }
                    }
                }
            }
        }


        // Third pass, the mirror of the second, but it requires a non-empty argument list.
        // `name(x)[0]` becomes `name(x).charAt(0)`, while `name()[0]` is handled only by the
        // second pass.
        foreach (var name in _g1707._g1712)
        {
            index = -1;
            while ( (index = ElvaLin_g1615.ElvaLin_g1655(code, name + "(", index + 1, false, true)) > -1)
            {
                if (_g887._g894(code, index))
                {
                    openIndex = _g1599.ElvaLin_g1610(code, '(', index);
                    closeIndex = _g144.ElvaLin_g150(code, openIndex, _g143.Round);
                    // The first text test is the only difference from the second pass: the
                    // argument text between the parentheses must be non-blank.
                    if (closeIndex > -1  &&  _g144.ElvaLin_g145(code, openIndex, closeIndex).Trim().Length > 0  &&  closeIndex + 1 < code.Length  &&  ElvaLin_g1615._g1679(code, closeIndex + 1) == '[')
                    {
                        var bracketOpen = _g1599.ElvaLin_g1610(code, '[', closeIndex + 1);
                        var bracketClose = _g144.ElvaLin_g150(code, bracketOpen, _g143.Square);
                        if (bracketClose > -1  &&  _g144.ElvaLin_g145(code, bracketOpen, bracketClose).Trim().Length > 0)
                        {
                            ElvaLin_g1615._g1644(ref code, bracketOpen, 1, "(");
                            ElvaLin_g1615._g1644(ref code, bracketClose, 1, ")");

                            code = code.Insert(bracketOpen, ".charAt");
                        }
                    }
                }
            }
        }


        // Fourth pass: the names in _g1707.ElvaLin_g1710 indexed directly, e.g. `name[i]` becomes
        // `name.charAt(i)`.
        foreach (var name in _g1707.ElvaLin_g1710)
        {
            index = -1;

            // The search text is the name followed at once by '[', so a name with a space before
            // its bracket does not match.
            while ( (index = ElvaLin_g1615.ElvaLin_g1655(code, name + "[", index + 1, false, true)) > -1)
            {
                if (_g887._g894(code, index))
                {
                    openIndex = _g1599.ElvaLin_g1610(code, '[', index);

                    closeIndex = _g144.ElvaLin_g150(code, openIndex, _g143.Square);
                    // As in the other passes, an empty index such as `name[]` is not rewritten.
                    if (closeIndex > -1 && _g144.ElvaLin_g145(code, openIndex, closeIndex).Trim().Length > 0)
                    {
                        ElvaLin_g1615._g1644(ref code, openIndex, 1, "(");
                        ElvaLin_g1615._g1644(ref code, closeIndex, 1, ")");

                        // The insertion comes after both swaps, so the two bracket positions used
                        // just before are still correct.
                        code = code.Insert(openIndex, ".charAt");
                    }
                }
            }
        }
    }

    internal static void ElvaLin_g1945(ref string line, StringBuilder output, List<string> lines, ref int lineIndex, Dictionary<string, int> lineShifts, string context)
    {
        // ElvaLin_g1930.ElvaLin_g1935 sets this through its ref parameter. It is checked after
        // both keywords to decide on the final _g1936 call.
        bool refObjectsCreated = false;

        // Both keywords go through identical steps; out is handled before ref.
        var keywords = new string[] {"out", "ref"};
        int k;
        for (k = 0; k < keywords.Length; k++)
        {
            bool unresolved = false;

            int position = -1;
            // Each search restarts one past the previous hit. The line is rewritten inside the
            // loop, so the search continues in the new text.
            while ( (position = ElvaLin_g1615._g1658(line, keywords[k], position + 1, false, true)) > -1)
            {
                // Only occurrences that _g144._g153 places inside round brackets are considered.
                if (_g144._g153(line, position, _g143.Round))
                {
                    // The keyword must start an argument: the character reported before it has to
                    // be '(' or ','.
                    char previous = ElvaLin_g1615._g1681(line, position - 1);
                    if (previous == '(' || previous == ',')
                    {
                        // argsStart is the round bracket that _g144._g147 reports for this
                        // position; -1 means none, and the occurrence is skipped.
                        var argsStart = _g144._g147(line, position, _g143.Round);

                        if (argsStart > -1)
                        {
                            var argsEnd = _g144.ElvaLin_g150(line, argsStart, _g143.Round);
                            if (argsEnd > -1)
                            {
                                var arguments = _g144.ElvaLin_g145(line, argsStart, argsEnd).Trim();
                                if (arguments.Length > 0)
                                {
                                    // Each part is one argument. The parts are joined again with
                                    // ", ", so spacing becomes uniform: `a,out b` comes back as
                                    // `a, ` followed by the converted b.
                                    var parts = ElvaLin_g1615._g1653(arguments, ',');

                                    string converted = "";

                                    for (int j = 0; j < parts.Length; j++)
                                    {
                                        if (j > 0)
                                        {
                                            converted += ", ";
                                        }

                                        var argument = parts[j].Trim();

                                        // The prefix test uses the two _g2076 constants each
                                        // followed by a space. Substring(4) then drops four
                                        // characters, the length of either keyword plus its space,
                                        // which leaves the argument expression.
                                        if (_g1599._g1603(argument, _g2076.ElvaLin_g2130 + " ") || _g1599._g1603(argument, _g2076._g2122 + " "))
                                        {
                                            var expression = argument.Substring(4);
                                            var variable = _g887._g897(expression);
                                            // A variable that already ends in "." +
                                            // RefObjectArgValueFieldName is cut back to the name
                                            // in front of it, so the type lookup uses the declared
                                            // variable rather than its value field.
                                            if (_g1599._g1604(variable, "." + JavaTargetHelperClasses.RefObjectArgValueFieldName))
                                            {
                                                variable = variable.Substring(0, variable.Length - ("." + JavaTargetHelperClasses.RefObjectArgValueFieldName).Length);
                                            }

                                            string typeName, genericPart, arrayPart;

                                            // typeName and genericPart feed the rewrite below. An
                                            // empty typeName means the variable's type is unknown
                                            // and the argument is kept as written.
                                            _g2332._g1451(variable, out typeName, out genericPart, out arrayPart);

                                            if (typeName.Length > 0)
                                            {
                                                string replacement = expression;

                                                // Any non-zero shift reported by the call is added
                                                // to argsStart and argsEnd. This keeps them on the
                                                // same brackets after the call has edited the line.
                                                int shift = 0;
                                                // The call receives replacement, line, lineIndex and
                                                // refObjectsCreated by ref, and output, lines and
                                                // lineShifts by reference. replacement comes back as
                                                // the text to use for this argument.
                                                ElvaLin_g1930.ElvaLin_g1935(ref replacement, argument, typeName + genericPart, ref line, ref shift, output, lines, ref lineIndex, lineShifts, ref refObjectsCreated);

                                                if (shift != 0)
                                                {
                                                    argsStart += shift;
                                                    argsEnd += shift;
                                                }

                                                converted += replacement;
                                            }
                                            else
                                            {
                                                converted += argument;

                                                unresolved = true;
                                            }
                                        }
                                        else
                                        {
                                            converted += argument;
                                        }
                                    }

                                    // Replaces exactly the text between the brackets, from
                                    // argsStart + 1 with length argsEnd - argsStart - 1. For
                                    // `f(out x)` the '(' is at 1 and the ')' at 7, so 5 characters
                                    // from position 2 are replaced, which is `out x`.
                                    ElvaLin_g1615._g1644(ref line, argsStart + 1, argsEnd - argsStart - 1, converted);
                                }
                            }
                        }
                    }
                }
            }

            if (unresolved)
            {
                // One comment per keyword, however many of its arguments were unresolved.
                _g1104._g1126(CommentKind.ToDo, "The following method call contained an unresolved '" + keywords[k] + "' keyword - these cannot be converted using the 'RefObject' helper class unless the method is within the code being modified:");
            }
        }

        // When an argument was rewritten and the trimmed line starts with _g2076._g2132 and a
        // space, ElvaLin_g1930._g1936 receives the final line, lines, lineIndex and context.
        if (refObjectsCreated && _g1599._g1603(line.TrimStart(new char[0]), _g2076._g2132 + " "))
        {
            ElvaLin_g1930._g1936(ref line, lines, ref lineIndex, context);
        }
    }

    /// <summary>
    /// Runs _g1477._g1518 over the line first, then renames the #undef directive to #undefine
    /// through ElvaLin_g1615.ElvaLin_g1645.
    /// </summary>
    internal static void _g1946(ref string line)
    {
        line = _g1477._g1518(line);

        ElvaLin_g1615.ElvaLin_g1645(ref line, "#undef", "#undefine", true, false, true);
    }

    /// <summary>
    /// Gives a declaration line a default modifier or collapses a modifier pair. When _g214._g228
    /// finds nothing and addDefault is true, _g2076._g2112 (nested) or _g2076._g2126 (top level) is
    /// placed before the trimmed text. Otherwise, a line containing _g2076._g2127 followed by
    /// _g2076._g2112 has that pair reduced to _g2127. Lines that have a modifier and no such pair
    /// are left unchanged.
    /// </summary>
    internal static void _g1947(ref string line, bool nested, bool addDefault)
    {
        if (_g214._g228(line).Length == 0)
        {
            if (addDefault)
            {
                if (nested)
                {
                    // The value of ElvaLin_g1615._g1622 stays in front, and the modifier goes
                    // between it and the trimmed remainder of the line.
                    line = ElvaLin_g1615._g1622(line) + _g2076._g2112 + " " + line.TrimStart(new char[0]);
                }
                else
                {
                    line = ElvaLin_g1615._g1622(line) + _g2076._g2126 + " " + line.TrimStart(new char[0]);
                }
            }
        }
        else if (ElvaLin_g1615._g1658(line, _g2076._g2127 + " " + _g2076._g2112, 0, false, true) > -1)
        {
            ElvaLin_g1615._g1647(ref line, _g2076._g2127 + " " + _g2076._g2112, _g2076._g2127, false, false, true);
        }
    }

    internal static void _g1948(ref string line, ref int catchCount, int depth, List<string> lines, int lineIndex)
    {
        var openIndex = _g1599.ElvaLin_g1610(line, '(');
        if (openIndex > -1)
        {
            _g144.ElvaLin_g150(line, openIndex, _g143.Round);
            if (openIndex > -1)
            {
                // declaration is the text inside the parentheses, for example a type followed by a
                // variable, or a type alone. A space means a variable name is present.
                var declaration = _g144.ElvaLin_g145(line, openIndex, _g143.Round).Trim();

                if (declaration.Contains(" "))
                {
                    string variable = _g887._g892(declaration);

                    // typeText is everything before the space that _g1599._g1613 reports. It is
                    // split into base, generic and array parts, and these register the variable at
                    // the given depth.
                    var spaceIndex = _g1599._g1613(declaration, ' ');
                    string typeText = declaration.Substring(0, spaceIndex).TrimEnd(new char[0]);
                    string baseType, genericPart, arrayPart;
                    _g1477.ElvaLin_g1485(typeText, out baseType, out genericPart, out arrayPart);

                    _g2332._g2351(variable, "", false, "", genericPart, false, arrayPart, false, false, baseType, false, depth, false);

                    // nextIndex is the line that _g1477._g1511 reports from lineIndex + 1 onward;
                    // -1 means none, and the line is left as is.
                    var nextIndex = _g1477._g1511(lines, lineIndex + 1, true);
                    if (nextIndex > -1)
                    {
                        var nextLine = lines[nextIndex].Trim();
                        // A next line that _g336._g382 accepts, or one starting with "when (" or
                        // "when(", counts as a catch filter. It is appended to this line and a
                        // CatchFilter notice is recorded.
                        if (_g336._g382(nextLine))
                        {
                            line = line + " " + nextLine;

                            // The merged line is overwritten with the text "ignore" rather than
                            // removed, so the list keeps its length and every index the caller
                            // holds stays valid.
                            lines[nextIndex] = "ignore";

                            _g1104._g1126(_g1103.CatchFilter);

                            return;
                        }
                        else if (_g1599._g1603(nextLine.TrimStart(new char[0]), "when (")  ||  _g1599._g1603(nextLine.TrimStart(new char[0]), "when("))
                        {
                            line = line + " " + nextLine;

                            lines[nextIndex] = "ignore";

                            _g1104._g1126(_g1103.CatchFilter);

                            return;
                        }
                    }
                }
                else
                {
                    // The generated names are "e", then "e2", "e3" for later clauses. catchCount
                    // is incremented first and a suffix is added only from 2 on. The caller owns
                    // the counter, so resetting it is up to the caller.
                    string variableName = "e";
                    // The line is rebuilt from the leading text, _g2076._g2083 (the constant
                    // _g1953 treats as a catch line), the declared type and the name. Anything
                    // after the original ')' is not carried over.
                    line = ElvaLin_g1615._g1622(line) + _g2076._g2083 + " (" + declaration + " " + variableName;
                    catchCount++;
                    if (catchCount > 1)
                    {
                        line = line + catchCount;
                    }
                    line = line + ")";
                }
            }
        }
    }

    /// <summary>
    /// Converts a member declaration line: constructor, static constructor, property or indexer,
    /// operator or ordinary method. Static constructors return early. Properties with accessors on
    /// the same line are expanded into get and set methods inserted into lines after lineIndex, and
    /// return early unless treated as a method. For methods and constructors it moves generic
    /// parameters, rewrites each parameter and rebuilds the signature. When optional parameters
    /// exist and _g1971.ElvaLin_g1975 is set, it appends forwarding overloads to output. blockType
    /// tells the caller what kind of block follows.
    /// </summary>
    internal static void _g1949(ref string line, string methodName, string typeName, bool isInterface, bool isAbstract, bool isAutoProperty, bool isExtern, List<string> refParameters, out _g2007 blockType, StringBuilder output, List<string> lines, int lineIndex, bool registerParameters, bool isStruct, out bool isStaticConstructor, bool isObsolete, out bool isConstructor, out string returnType, bool isSealed)
    {
        // refParameters is cleared here and refilled below with each by-ref parameter name, so it
        // describes only the current declaration.
        refParameters.Clear();
        isStaticConstructor = false;
        isConstructor = false;
        returnType = "";

        // _g1187._g1196 edits the line before any test, so every check below sees its result.
        _g1187._g1196(ref line);

        // isStatic is read before any modifier is rewritten; it later decides static backing
        // fields and the ElvaLin_g1950 exemption.
        bool isStatic = _g1984._g1998(line);

        // A line containing _g2076._g2121 is an operator and is never taken as a constructor.
        bool isOperator = ElvaLin_g1615._g1658(line, _g2076._g2121, 0, false, true) > -1;
        // Constructor test: not in an interface, the type name appears as a token, no operator
        // keyword, and methodName equals typeName, e.g. `Foo(int x)` inside type Foo. A static one
        // is a static constructor.
        if (!isInterface && typeName.Length > 0  &&  ElvaLin_g1615._g1658(line, typeName, 0, false, true) > -1  &&  ! isOperator  &&  typeName == methodName)
        {
            isConstructor = true;
            isStaticConstructor = isStatic;
        }
        else if (isStatic && typeName.Length == 0)
        {
            // This branch runs only for static members when typeName is empty. If the text before
            // '(' splits into exactly two words, e.g. `static Foo`, the line is taken as a static
            // constructor outside any type and reported.
            int openParen = _g1599.ElvaLin_g1610(line, '(');
            if (openParen > -1)
            {
                if (ElvaLin_g1615._g1653(line.Substring(0, openParen).Trim(), ' ').Length == 2)
                {
                    isConstructor = true;

                    isStaticConstructor = true;

                    _g1104._g1126(_g1103.ConstructorDeclaredOutsideOfType);
                }
            }
        }

        // Static constructors return as MethodBlock, with the line changed only by the _g1196
        // pass; no signature rewriting happens for them.
        if (isStaticConstructor)
        {
            blockType = _g2007.MethodBlock;
            return;
        }

        // Interface, abstract, auto-property and extern declarations have no body, so the rebuilt
        // signature gets a ';' at the end.
        bool endsWithSemicolon = isInterface || isAbstract || isAutoProperty || isExtern;

        // The type is read before any rewriting and is also the returnType out value. The property
        // code below uses it to find where the setter's prefix ends.
        string type = _g214._g251(line);
        returnType = type;

        // Both flags are read before _g2133 is replaced on the next line. They are passed to
        // ElvaLin_g1940 for properties whose accessors are not on this line.
        bool hasReadonly = ElvaLin_g1615._g1658(line, _g2076._g2133, 0, false, true) > -1;
        bool hasVirtual = ElvaLin_g1615._g1658(line, _g2076._g2123, 0, false, true) > -1;

        // Every _g2133 followed by a space becomes _g2099 followed by a space.
        ElvaLin_g1615._g1647(ref line, _g2076._g2133 + " ", _g2076._g2099 + " ", false, false, true);

        bool isMain;
        // Entry point test: a static, non-interface method named Main whose line contains "void
        // Main" or "int Main". It is renamed to main in the line and in methodName, so every later
        // step uses the new name.
        if (isStatic && ! isInterface && methodName == "Main" && (ElvaLin_g1615._g1658(line, "void Main", 0, false, true) > -1  ||  ElvaLin_g1615._g1658(line, "int Main", 0, false, true) > -1))
        {
            ElvaLin_g1615._g1647(ref line, "Main", "main", false, false, true);

            methodName = "main";

            isMain = true;
        }
        else
        {
            isMain = false;
        }

        // A missing access modifier defaults to _g2076._g2126, except in interfaces and for main.
        string accessModifier = _g214._g228(line);
        if (accessModifier.Length == 0  &&  ! isInterface  &&  ! isMain)
        {
            accessModifier = _g2076._g2126;
        }

        if (! isInterface)
        {
            // For main, _g1947 is told not to add a default, because addDefault is the negation of
            // isMain.
            _g1947(ref line, false, ! isMain);
        }

        string genericText = "";
        string typeParameters = "";

        // parenIndex is the parameter list's '(' as reported by _g214.ElvaLin_g245. A -1 from this
        // same call later marks the line as a property.
        int parenIndex = _g214.ElvaLin_g245(line);

        int angleOpen, angleClose;
        // The last '>' before the parameter list, or before the end of the line when there is
        // none, is taken as the end of a generic part. Its matching '<' is found from there.
        if (parenIndex == -1)
        {
            angleClose = ElvaLin_g1615._g1654(line, '>', line.Length - 1);
        }
        else
        {
            angleClose = ElvaLin_g1615._g1654(line, '>', parenIndex);
        }

        if (angleClose > -1)
        {
            angleOpen = _g144._g151(line, angleClose, _g143.Angle);
        }
        else
        {
            angleOpen = -1;
        }
        if (angleOpen > -1)
        {
            int genericEnd = _g144._g163(line, angleOpen);
            if (genericEnd > -1)
            {
                // The method's own type parameters sit directly before the '(' (touching it or one
                // space away), or end the line. For example, `public T Get<T>(int i)` yields
                // genericText "<T>" and the line becomes `public T Get(int i)`. The parameters are
                // put back before the return type when the signature is rebuilt.
                if (parenIndex == -1  &&  genericEnd == line.Length - 1  ||  parenIndex > -1  &&  (genericEnd == parenIndex - 1  ||  genericEnd == parenIndex - 2))
                {
                    genericText = line.Substring(angleOpen, 1 + genericEnd - angleOpen);

                    if (genericEnd != line.Length - 1)
                    {
                        line = line.Substring(0, angleOpen) + line.Substring(genericEnd + 1);
                    }
                    else
                    {
                        line = line.Substring(0, angleOpen);
                    }

                    typeParameters = genericText;

                    // A where clause is cut off the line, and its constraints are merged into
                    // typeParameters by ElvaLin_g1930._g1941; auto properties first lose a
                    // trailing ';'.
                    var whereIndex = ElvaLin_g1615._g1658(line, _g2076._g2147, 0, false, true);
                    if (whereIndex > -1)
                    {
                        var constraints = line.Substring(whereIndex).Trim();

                        if (isAutoProperty)
                        {
                            constraints = constraints.TrimEnd(new char[] {';'});
                        }

                        ElvaLin_g1930._g1941(ref typeParameters, constraints);

                        line = line.Substring(0, whereIndex).TrimEnd(new char[0]);
                    }
                }
                else if (genericEnd + 1 < line.Length && line[genericEnd + 1] != ' ')
                {
                    // A generic part elsewhere that is followed by something other than a space is
                    // handled here. Before '.' it is removed, so `IFoo<T>.Bar` becomes `IFoo.Bar`.
                    // Before anything other than '[' a space is inserted after it.
                    var nextChar = ElvaLin_g1615._g1679(line, genericEnd + 1);

                    if (nextChar == '.')
                    {
                        line = line.Substring(0, angleOpen) + line.Substring(genericEnd + 1);
                    }
                    else if (nextChar != '[')
                    {
                        line = line.Insert(genericEnd + 1, " ");
                    }
                }
            }
        }


        // If a '<' appears after the first character, a space is inserted after its matching '>'
        // when none follows. This can turn ">[" into "> [", which the setter lookup below allows
        // for.
        if (_g1599.ElvaLin_g1605(line, "<") > 0)
        {
            var lessIndex = _g1599.ElvaLin_g1605(line, "<");

            var greaterIndex = _g144._g163(line, lessIndex);
            if (greaterIndex > -1 && greaterIndex + 1 < line.Length && line[greaterIndex + 1] != ' ')
            {
                line = line.Insert(greaterIndex + 1, " ");
            }
        }

        bool isProperty;
        // A declaration counts as a property when it is not an operator, contains no _g2076._g2146
        // token and has no parameter list.
        if (! isOperator  &&  ElvaLin_g1615._g1658(line, _g2076._g2146, 0, false, true) == -1)
        {
            int propertyParen = _g214.ElvaLin_g245(line);
            if (propertyParen > -1)
            {
                isProperty = false;
            }
            else
            {
                isProperty = true;
            }
        }
        else
        {
            isProperty = false;
        }

        // Taken after all modifier edits; it becomes the indentation of the rebuilt signature.
        string indent = ElvaLin_g1615._g1622(line);

        if (isProperty)
        {
            // Properties return without reaching the signature code, unless the indexer branch
            // sets treatAsMethod.
            blockType = _g2007.PropertyBlock;

            bool treatAsMethod = false;

            // Accessors on the same line, e.g. `int X { get; set; }`, are expanded here; otherwise
            // the line goes to ElvaLin_g1930.ElvaLin_g1940.
            int braceOpen = _g1599.ElvaLin_g1610(line, '{');
            if (braceOpen > -1)
            {
                int braceClose = _g144.ElvaLin_g150(line, braceOpen, _g143.Curly);
                if (braceClose > -1)
                {
                    var accessors = line.Substring(braceOpen, 1 + braceClose - braceOpen);


                    bool isReadOnly, isWriteOnly;
                    // _g214._g252 reads the accessor block. A read-only property gets no setter
                    // and a write-only one gets no getter.
                    _g214._g252(accessors, out isReadOnly, out isWriteOnly);

                    var initializer = "";
                    // For an auto property, the text after '}' is its initializer: `{ get; set; }
                    // = 5;` leaves " = 5", which is appended straight after the backing field
                    // name. The line is then cut back to end at '}'.
                    if (isAutoProperty && braceClose < line.Length - 1)
                    {
                        initializer = line.Substring(braceClose + 1).TrimEnd(new char[] {';', ' '});

                        line = line.Substring(0, braceClose + 1).TrimEnd(new char[] {' '});
                    }
                    else
                    {
                        initializer = "";
                    }

                    // A ']' directly before '{' marks an indexer. The word before its '[' must end
                    // with _g2076._g2139; otherwise the declaration continues as a method through
                    // treatAsMethod.
                    if (ElvaLin_g1615._g1681(line, braceOpen - 1) == ']')
                    {
                        var closeBracket = _g1599._g1608(line, "]", braceOpen);

                        var openBracket = _g144._g151(line, closeBracket, _g143.Square);
                        if (openBracket > -1)
                        {
                            var lastWord = _g887._g893(line.Substring(0, openBracket));
                            if (_g1599._g1604(lastWord, _g2076._g2139))
                            {
                                // Generated methods are inserted one after another below
                                // lineIndex, so the getter comes first and the setter second.
                                var insertIndex = lineIndex;

                                var nameIndex = _g1599._g1608(line, lastWord, openBracket);

                                // indexParameters is the text inside the square brackets. It
                                // becomes the parameter list of both generated methods.
                                var indexParameters = _g144.ElvaLin_g145(line, openBracket, _g143.Square).Trim();

                                if (! isWriteOnly)
                                {
                                    // Getter: the text before the name, then _g2076._g2104 and the
                                    // _g2114 name passed through ElvaLin_g1615._g1636, with the
                                    // index parameters, ending in ';'. The line starts with
                                    // ElvaLin_g1615._g1623 instead of its original leading text.
                                    string getter = ElvaLin_g1615._g1623 + line.Substring(0, nameIndex).TrimStart(new char[0]) + _g2076._g2104 + ElvaLin_g1615._g1636(_g2076._g2114) + "(" + indexParameters + ");";

                                    // For an obsolete property, each generated method carries
                                    // [Obsolete()] after the ElvaLin_g1615._g1623 prefix.
                                    if (isObsolete)
                                    {
                                        getter = ElvaLin_g1615._g1623 + "[Obsolete()]" + getter.TrimStart(new char[0]);
                                    }

                                    insertIndex++;

                                    lines.Insert(insertIndex, getter);
                                }

                                if (! isReadOnly)
                                {
                                    // check for index location of SetValue method:

                                    var setterIndex = _g1599._g1608(line, type, nameIndex);

                                    string setter;
                                    // setterIndex is where the property type occurs, searched with
                                    // nameIndex. When it is found, the text before it is kept;
                                    // otherwise the untrimmed text before the name is used without
                                    // the ElvaLin_g1615._g1623 prefix.
                                    if (setterIndex > -1)
                                    {
                                        // Setter: the kept prefix, _g2146, then _g2134 joined to
                                        // the converted _g2114 name, and the index parameters
                                        // followed by a value parameter of the property type named
                                        // _g2076._g2144.
                                        setter = ElvaLin_g1615._g1623 + line.Substring(0, setterIndex).TrimStart(new char[0]) + _g2076._g2146 + " " + _g2076._g2134 + ElvaLin_g1615._g1636(_g2076._g2114) + "(" + indexParameters + ", " + type + " " + _g2076._g2144 + ");";
                                    }
                                    else
                                    {
                                        setter = line.Substring(0, nameIndex) + _g2076._g2146 + " " + _g2076._g2134 + ElvaLin_g1615._g1636(_g2076._g2114) + "(" + indexParameters + ", " + type + " " + _g2076._g2144 + ");";
                                    }

                                    if (isObsolete)
                                    {
                                        setter = ElvaLin_g1615._g1623 + "[Obsolete()]" + setter.TrimStart(new char[0]);
                                    }

                                    insertIndex++;

                                    lines.Insert(insertIndex, setter);
                                }
                            }
                            else
                            {
                                treatAsMethod = true;
                            }
                        }
                    }
                    else
                    {
                        // Ordinary property: propertyName is the word that _g887._g893 reads
                        // before '{'. A name with a '.' after its first character, such as
                        // `IFoo.Bar`, is shortened in the line to what _g887._g892 returns.
                        var propertyName = _g887._g893(line.Substring(0, braceOpen));
                        if (_g1599.ElvaLin_g1610(propertyName, '.') > 0)
                        {
                            string shortName = _g887._g892(propertyName);
                            ElvaLin_g1615._g1647(ref line, propertyName, shortName, false, false, true);
                            propertyName = shortName;
                        }

                        var fieldIndex = lineIndex;

                        // Auto properties get a backing field: a fixed prefix plus the name
                        // without '@'. It is inserted right after lineIndex with _g2076._g2126,
                        // with _g2076.ElvaLin_g2135 when the property is static, and with the type
                        // and any initializer.
                        string backingField = "";
                        if (isAutoProperty)
                        {
                            backingField = "norbeRix" + propertyName.TrimStart(new char[] {'@'});

                            fieldIndex++;

                            lines.Insert(fieldIndex, ElvaLin_g1615._g1623 + _g2076._g2126 + " " + (isStatic ? _g2076.ElvaLin_g2135 + " " : "") + type + " " + backingField + initializer + ";");
                        }

                        // namePosition anchors both generated methods, because the text before it
                        // is reused as their modifiers and type.
                        var namePosition = _g1599._g1608(line, propertyName, braceOpen);
                        if (! isWriteOnly)
                        {
                            // check for index location of GetValue method:

                            string getMethod = ElvaLin_g1615._g1623 + line.Substring(0, namePosition).TrimStart(new char[0]) + _g2076._g2104 + propertyName.TrimStart(new char[] {'@'}) + "()";

                            // The getter is the reused prefix, _g2076._g2104 and the name without
                            // '@', with empty parentheses. An auto-property getter gets a body
                            // that reads the backing field; other getters end in ';'.
                            if (isAutoProperty)
                            {
                                // An accessor-level modifier moves onto the generated getter.
                                // "private get;" turns _g2128 and _g2127 into _g2126, and
                                // "protected get;" turns _g2128 into _g2127.
                                if (line.Contains("private get;"))
                                {
                                    ElvaLin_g1615._g1647(ref getMethod, _g2076._g2128, _g2076._g2126, false, false, true);
                                    ElvaLin_g1615._g1647(ref getMethod, _g2076._g2127, _g2076._g2126, false, false, true);
                                }
                                else if (line.Contains("protected get;"))
                                {
                                    ElvaLin_g1615._g1647(ref getMethod, _g2076._g2128, _g2076._g2127, false, false, true);
                                }
                            }
                            else
                            {
                                getMethod = getMethod + ";";
                            }

                            if (isObsolete)
                            {
                                getMethod = ElvaLin_g1615._g1623 + "[Obsolete()]" + getMethod.TrimStart(new char[0]);
                            }

                            // fieldIndex advances with every insertion, so each new line goes
                            // below the previous one: field, getter and its body, setter and its
                            // body.
                            fieldIndex++;

                            lines.Insert(fieldIndex, getMethod);

                            if (isAutoProperty)
                            {
                                fieldIndex++;

                                // The auto-property getter body is '{', a line of _g1781._g1811
                                // followed by _g2132 and the backing field name, then '}'.
                                lines.Insert(fieldIndex, ElvaLin_g1615._g1623 + "{");

                                fieldIndex++;

                                lines.Insert(fieldIndex, ElvaLin_g1615._g1623 + _g1781._g1811 + _g2076._g2132 + " " + backingField + ";");

                                fieldIndex++;

                                lines.Insert(fieldIndex, ElvaLin_g1615._g1623 + "}");
                            }
                        }

                        if (! isReadOnly)
                        {
                            // check for index location of SetValue method:

                            int setPosition = _g1599._g1608(line, type, namePosition);

                            // If the type was not found after the name, a generic type is searched
                            // again with ">[" spaced as "> [", matching the space inserted after
                            // '>' earlier.
                            if (setPosition == -1 && _g1599.ElvaLin_g1610(type, '>') > -1)
                            {
                                setPosition = _g1599._g1608(line, type.Replace(">[", "> ["), namePosition);
                            }

                            string setMethod;
                            if (setPosition > -1)
                            {
                                // Setter: the reused prefix, _g2146, then _g2134 joined to the
                                // name without '@', with one parameter of the property type named
                                // _g2076._g2144.
                                setMethod = ElvaLin_g1615._g1623 + line.Substring(0, setPosition).TrimStart(new char[0]) + _g2076._g2146 + " " + _g2076._g2134 + propertyName.TrimStart(new char[] {'@'}) + "(" + type + " " + _g2076._g2144 + ")";

                                if (isAutoProperty)
                                {
                                    if (line.Contains("private set;"))
                                    {
                                        ElvaLin_g1615._g1647(ref setMethod, _g2076._g2128, _g2076._g2126, false, false, true);
                                        ElvaLin_g1615._g1647(ref setMethod, _g2076._g2127, _g2076._g2126, false, false, true);
                                    }
                                    else if (line.Contains("protected set;"))
                                    {
                                        ElvaLin_g1615._g1647(ref setMethod, _g2076._g2128, _g2076._g2127, false, false, true);
                                    }
                                }
                                else
                                {
                                    setMethod = setMethod + ";";
                                }
                            }
                            else
                            {
                                // Fallback when the type cannot be located: the untrimmed text
                                // before the name is reused, and the name keeps any '@'.
                                setMethod = line.Substring(0, namePosition) + _g2076._g2146 + " " + _g2076._g2134 + propertyName + "(" + type + " " + _g2076._g2144 + ");";
                            }

                            if (isObsolete)
                            {
                                setMethod = ElvaLin_g1615._g1623 + "[Obsolete()]" + setMethod.TrimStart(new char[0]);
                            }

                            fieldIndex++;

                            lines.Insert(fieldIndex, setMethod);

                            if (isAutoProperty)
                            {
                                fieldIndex++;

                                lines.Insert(fieldIndex, ElvaLin_g1615._g1623 + "{");

                                fieldIndex++;

                                // The auto-property setter body assigns _g2076._g2144 to the
                                // backing field.
                                lines.Insert(fieldIndex, ElvaLin_g1615._g1623 + _g1781._g1811 + backingField + " = " + _g2076._g2144 + ";");

                                fieldIndex++;

                                lines.Insert(fieldIndex, ElvaLin_g1615._g1623 + "}");
                            }
                        }
                    }
                }
            }
            else
            {
                // The accessors are not on this line, so the member details go to
                // ElvaLin_g1930.ElvaLin_g1940 together with lines and lineIndex. Whether
                // _g2076.ElvaLin_g2145 appears is passed as the abstract flag.
                bool isAbstractMember = ElvaLin_g1615._g1658(line, _g2076.ElvaLin_g2145, 0, false, true) > -1;

                // `X [` is normalised to `X[` (X being _g2076._g2139), so one search finds an
                // indexer. Its bracket contents become the parameters and its member name is
                // "Item".
                ElvaLin_g1615.ElvaLin_g1645(ref line, _g2076._g2139 + " [", _g2076._g2139 + "[", false, false, true);

                if (ElvaLin_g1615.ElvaLin_g1655(line, _g2076._g2139 + "[", 0, false, true) > -1)
                {
                    var itemIndex = ElvaLin_g1615.ElvaLin_g1655(line, _g2076._g2139 + "[", 0, false, true) + _g2076._g2139.Length;
                    var itemParameters = _g144.ElvaLin_g145(line, itemIndex, _g143.Square);
                    ElvaLin_g1930.ElvaLin_g1940(lines, lineIndex, "Item", type, itemParameters, accessModifier, ElvaLin_g1615._g1623, isAbstractMember, hasReadonly, hasVirtual, isObsolete, isStatic);
                }
                else
                {
                    var memberName = methodName;

                    ElvaLin_g1930.ElvaLin_g1940(lines, lineIndex, memberName, type, "", accessModifier, ElvaLin_g1615._g1623, isAbstractMember, hasReadonly, hasVirtual, isObsolete, isStatic);
                }
            }

            // An indexer whose name did not end in _g2139 continues as a method; every other
            // property returns here.
            if (treatAsMethod)
            {
                blockType = _g2007.MethodBlock;
            }
            else
            {
                return;
            }
        }
        else if (isOperator) // operator
        {
            blockType = _g2007.OperatorBlock;

            string operatorName = methodName;

            // Operators named true or false, and lines containing _g2108 or ElvaLin_g2095, are
            // reported as not converted and keep their text. Other operators are rewritten by
            // _g907._g927, and methodName is read again from the result.
            if (operatorName == "true"  ||  operatorName == "false"  ||  ElvaLin_g1615._g1658(line, _g2076._g2108, 0, false, true) > -1  ||  ElvaLin_g1615._g1658(line, _g2076.ElvaLin_g2095, 0, false, true) > -1)
            {
                _g1104._g1126(_g1103.OperatorOverloadNotConverted);
            }
            else
            {
                _g907._g927(ref line);

                methodName = _g214._g254(line, false);
            }
        }
        else
        {
            blockType = _g2007.MethodBlock;
        }

        // RemoveNewModifier applies to every declaration that reaches this point.
        RemoveNewModifier(ref line);

        // These stay null when the parameter list is empty. optionalCount then stays 0, so the
        // overload code that reads them never runs.
        string[] parameters = null;
        string[] parameterNames = null;
        string[] defaultValues = null;
        int optionalCount = 0;

        // paramsIndex is -1 when there is no parameter list; then only the renaming step after
        // this block applies.
        int paramsIndex = _g214.ElvaLin_g245(line);
        if (paramsIndex > -1)
        {
            var head = line.Substring(0, paramsIndex);
            head = head.TrimEnd(new char[0]);

            string trimmedHead = head.TrimStart(new char[0]);

            string declaredName = _g887._g893(trimmedHead);

            // If the name before '(' differs from methodName, for example after the Main or
            // operator rename, _g2126 becomes _g2128 and the declared name is replaced by
            // methodName. The positions are then recomputed because the line changed.
            if (declaredName != methodName)
            {
                ElvaLin_g1615._g1647(ref line, _g2076._g2126, _g2076._g2128, false, false, true);

                var oldName = declaredName;

                ElvaLin_g1615.ElvaLin_g1645(ref line, oldName, methodName, false, false, true);

                paramsIndex = _g214.ElvaLin_g245(line);
                head = line.Substring(0, paramsIndex);
                head = head.TrimEnd(new char[0]);

                trimmedHead = line.Substring(0, paramsIndex).Trim();
            }

            // Outside a type (empty typeName), a one-word head counts as a constructor. So does a
            // two-word head on a line with _g2076.ElvaLin_g2135 that _g907.ElvaLin_g950 accepts.
            // Both cases are reported.
            bool isOutsideConstructor = false;

            int wordCount = ElvaLin_g1615._g1653(trimmedHead, ' ').Length;
            if (typeName.Length == 0  &&  wordCount <= 2)
            {
                if (wordCount == 2)
                {
                    if (ElvaLin_g1615._g1658(line, _g2076.ElvaLin_g2135, 0, false, true) > -1)
                    {
                        if (_g907.ElvaLin_g950(line))
                        {
                            isOutsideConstructor = true;
                        }
                    }
                }
                else if (wordCount == 1)
                {
                    isOutsideConstructor = true;
                }


                if (isOutsideConstructor)
                {
                    _g1104._g1126(_g1103.ConstructorDeclaredOutsideOfType);

                    isConstructor = true;
                }
            }


            // prefix is the head without the method name at its end, e.g. "public static int" for
            // `public static int Add`. For methods, _g336._g374 takes the return type from its
            // end, and what remains are the modifiers.
            var prefix = trimmedHead.Substring(0, trimmedHead.Length - methodName.Length).Trim();

            string memberModifiers;
            if (isConstructor)
            {
                type = "";

                // Constructors have no return type, so the whole prefix is modifiers and type is
                // cleared.
                memberModifiers = prefix.Substring(0, prefix.Length).Trim();
            }
            else
            {
                type = _g336._g374(prefix);

                memberModifiers = prefix.Substring(0, prefix.Length - type.Length).Trim();
            }

            // Non-interface members with no modifiers left default to _g2076._g2126.
            if (memberModifiers.Length == 0 && !isInterface)
            {
                memberModifiers = _g2076._g2126;
            }

            string parameterList = "";
            var parameterText = _g144.ElvaLin_g145(line, paramsIndex, _g143.Round).Trim();
            if (parameterText.Length > 0)
            {
                // A leading _g2139 followed by a space is dropped from the parameter text before
                // splitting.
                bool isThisParameter = _g1599._g1603(parameterText, _g2076._g2139 + " ");
                if (isThisParameter)
                {
                    parameterText = parameterText.Substring(_g2076._g2139.Length + 1);
                }

                parameters = ElvaLin_g1615._g1653(parameterText, ',');
                int count = parameters.Length;
                parameterNames = new string[count];
                defaultValues = new string[count];

                // Each parameter is trimmed and broken down by _g214.ElvaLin_g260 into name,
                // generic part, type, array suffix, modifiers, by-ref flag, default value and an
                // __arglist flag.
                for (int k = 0; k < count; k++)
                {
                    parameters[k] = parameters[k].Trim();

                    string paramName, genericPart, paramType, arraySuffix, paramModifiers, defaultValue;
                    bool isByRef, isArgList;
                    _g214.ElvaLin_g260(parameters[k], out paramName, out genericPart, out paramType, out arraySuffix, out paramModifiers, out isByRef, out defaultValue, out isArgList);

                    parameterNames[k] = paramName;

                    // __arglist replaces the whole list and stops the loop, so no later parameter
                    // is converted.
                    if (isArgList)
                    {
                        parameterList = "__arglist";

                        _g1104._g1126(_g1103.ArgListKeyword);

                        break;
                    }
                    else if (paramType == "dynamic")
                    {
                        _g1104._g1126(_g1103.DynamicKeyword);
                    }

                    // A default value is counted and cut off the stored parameter: `int b = 1`
                    // leaves "int b" in parameters and "1" in defaultValues. The overload code
                    // below relies on both arrays.
                    if (defaultValue.Length > 0)
                    {
                        var equalsIndex = _g1599.ElvaLin_g1610(parameters[k], '=');
                        optionalCount++;
                        defaultValues[k] = parameters[k].Substring(equalsIndex + 1).Trim();
                        parameters[k] = parameters[k].Substring(0, equalsIndex).TrimEnd(new char[0]);
                    }


                    var javaType = _g1984._g1999(paramType);

                    // By-ref test: a _g2122 token counts unless an [Out] attribute is present, and
                    // an ElvaLin_g2130 token counts whenever found. The keyword is then removed
                    // from the modifiers and ElvaLin_g1615._g1662 is applied.
                    if (ElvaLin_g1615._g1658(paramModifiers, _g2076._g2122, 0, false, true) > -1  &&  ! ElvaLin_g1615._g1627(paramModifiers, "[Out", false, true)  &&  ! ElvaLin_g1615._g1627(paramModifiers, "[System.Runtime.InteropServices.Out", false, true))
                    {
                        isByRef = true;

                        ElvaLin_g1615._g1647(ref paramModifiers, _g2076._g2122, "", false, false, true);

                        ElvaLin_g1615._g1662(ref paramModifiers);
                    }
                    else if (ElvaLin_g1615._g1658(paramModifiers, _g2076.ElvaLin_g2130, 0, false, true) > -1)
                    {
                        isByRef = true;

                        ElvaLin_g1615._g1647(ref paramModifiers, _g2076.ElvaLin_g2130, "", false, false, true);

                        ElvaLin_g1615._g1662(ref paramModifiers);
                    }
                    else
                    {
                        // The flag from ElvaLin_g260 is overwritten here, so only these two
                        // modifier checks decide whether the parameter is wrapped.
                        isByRef = false;
                    }

                    // Attributes in the modifiers are extracted by ElvaLin_g1930._g1938 and
                    // reported with an Attributes notice.
                    if (_g1599._g1601(paramModifiers, '['))
                    {
                        string attributes;
                        bool firstFlag, secondFlag, thirdFlag, fourthFlag;
                        ElvaLin_g1930._g1938(ref paramModifiers, out attributes, out firstFlag, out secondFlag, out thirdFlag, out fourthFlag);

                        if (ElvaLin_g1615._g1627(_g1599.ElvaLin_g1600(attributes), "[param:", true, true))
                        {
                            attributes = "[" + attributes.Substring(_g1599.ElvaLin_g1605(attributes, ":") + 1).Trim();
                        }

                        _g1104._g1126(_g1103.Attributes);
                    }

                    bool isParams;
                    // A _g2124 modifier marks a variable-argument parameter and is removed from
                    // the modifiers.
                    if (ElvaLin_g1615._g1658(paramModifiers, _g2076._g2124, 0, false, true) > -1)
                    {
                        ElvaLin_g1615._g1647(ref paramModifiers, _g2076._g2124, "", false, false, true);

                        isParams = true;
                    }
                    else
                    {
                        isParams = false;
                    }


                    string javaName;

                    // Names flagged by _g971._g973 or ElvaLin_g990._g991 are renamed through
                    // _g971._g974 or _g178._g187. parameterNames keeps the original name, and the
                    // overload calls use it.
                    if (_g971._g973(paramName))
                    {
                        javaName = _g971._g974(paramName);
                    }
                    else if (ElvaLin_g990._g991(paramName))
                    {
                        javaName = _g178._g187(paramName);
                    }
                    else
                    {
                        javaName = paramName;
                    }

                    string parameter;
                    if (isParams)
                    {
                        // Varargs: the outermost array level becomes "...". For `T[] xs` the
                        // suffix is "[]" and the result is `T... xs`. For `T[][] xs`, "][" is at
                        // 1, so Substring(2) keeps "[]" and gives `T[]... xs`.
                        var doubleBracket = _g1599.ElvaLin_g1605(arraySuffix, "][");
                        if (doubleBracket > -1)
                        {
                            parameter = javaType + genericPart + arraySuffix.Substring(doubleBracket + 1) + "... " + javaName;
                        }
                        else
                        {
                            parameter = javaType + genericPart + "... " + javaName;
                        }
                    }
                    else if (isByRef)
                    {
                        // By-ref parameters are recorded in refParameters and wrapped in the
                        // RefObject helper type with their full type as its argument. The name
                        // joined to "." + RefObjectArgValueFieldName is registered at depth 0.
                        refParameters.Add(paramName);

                        parameter = (paramModifiers.Length > 0 ? paramModifiers + " " : "") + JavaTargetHelperClasses.RefObjectClassNamePackageQualified + "<" + javaType + genericPart + arraySuffix + "> " + javaName;

                        _g2332._g2351(paramName + "." + JavaTargetHelperClasses.RefObjectArgValueFieldName, "", false, "", genericPart, false, arraySuffix, false, false, paramType, false, 0, false);
                    }
                    else
                    {
                        parameter = (paramModifiers.Length > 0 ? paramModifiers + " " : "") + javaType + genericPart + arraySuffix + " " + javaName;
                    }


                    if (k == 0)
                    {
                        parameterList = parameter;
                    }
                    else
                    {
                        parameterList = parameterList + ", " + parameter;
                    }


                    // registerParameters controls registration of the plain parameter name only;
                    // the wrapped value name above is registered regardless.
                    if (registerParameters)
                    {
                        _g2332._g2351(paramName, "", false, "", genericPart, false, arraySuffix, false, false, paramType, false, 0, false);
                    }
                }
            }


            // Constructors are rebuilt from indentation, modifiers, name and converted parameters,
            // with no return type.
            if (isConstructor)
            {
                blockType = _g2007.MethodBlock;

                line = indent + (memberModifiers.Length > 0 ? memberModifiers + " " : "") + methodName + "(" + parameterList + ")";
            }
            else if (type == _g2076._g2146)
            {
                blockType = _g2007.MethodBlock;

                line = indent + (memberModifiers.Length > 0 ? memberModifiers + " " : "") + _g2076._g2146 + " " + methodName + "(" + parameterList + ")";

                // Method type parameters go directly before _g2146, e.g. `public <T> _g2146 M(T
                // x)`.
                if (typeParameters.Length > 0)
                {
                    // get location of 'void' and insert:
                    var voidIndex = ElvaLin_g1615._g1658(line, _g2076._g2146, 0, false, true);
                    if (voidIndex > -1)
                    {
                        line = line.Insert(voidIndex, typeParameters + " ");
                    }
                }
            }
            else
            {
                // Other return types are split, their base is converted by _g1984._g1999, and then
                // the generic and array parts are attached again.
                string baseType, returnGeneric, returnArray;
                _g1477.ElvaLin_g1485(type, out baseType, out returnGeneric, out returnArray);

                var javaReturnType = _g1984._g1999(baseType);

                var fullReturnType = javaReturnType + returnGeneric + returnArray;

                blockType = _g2007.MethodBlock;

                line = indent + (memberModifiers.Length > 0 ? memberModifiers + " " : "") + fullReturnType + " " + methodName + "(" + parameterList + ")";

                if (typeParameters.Length > 0)
                {
                    // The type parameters are inserted before the first place the full return type
                    // occurs in the rebuilt line.
                    var returnIndex = ElvaLin_g1615._g1658(line, fullReturnType, 0, false, true);
                    if (returnIndex > -1)
                    {
                        line = line.Insert(returnIndex, typeParameters + " ");
                    }
                }
            }

            // Applied after the rebuild, so declarations without a body end with ';'.
            if (endsWithSemicolon)
            {
                line = line + ";";
            }
        }

        // Method names flagged by _g971._g973 or ElvaLin_g990._g991 are renamed wherever they are
        // followed by '('. Constructors and operators keep their names.
        if (!isConstructor && !isOperator)
        {
            if (_g971._g973(methodName))
            {
                ElvaLin_g1615._g1647(ref line, methodName + "(", _g971._g974(methodName) + "(", false, false, true);
            }
            else if (ElvaLin_g990._g991(methodName))
            {
                ElvaLin_g1615._g1647(ref line, methodName + "(", _g178._g187(methodName) + "(", false, false, true);
            }
        }


        // javac: no overloaded equivalent in Java for methods with optional parameters:
        if (optionalCount > 0)
        {
            // With _g1971.ElvaLin_g1975 set, one forwarding overload per optional parameter is
            // appended to output, dropping parameters from the end; otherwise only a notice is
            // recorded.
            if (_g1971.ElvaLin_g1975)
            {
                var overloadParen = _g214.ElvaLin_g245(line);
                if (overloadParen > 0)
                {
                    _g1104._g1126(_g1103.OverloadedMethodsCreated);

                    var overloadIndent = ElvaLin_g1615._g1622(line);
                    var overloadHead = line.Substring(0, overloadParen).TrimEnd(new char[0]);

                    output.Append(ElvaLin_g1615.ElvaLin_g1620);

                    // Example with `int a, int b = 1, int c = 2` (optionalCount 2). Dropping one
                    // gives `(int a, int b)`, which calls with `a, b, 2`; dropping two gives `(int
                    // a)`, which calls with `a, 1, 2`. Signatures use the C# text kept in
                    // parameters, and calls use parameterNames and defaultValues.
                    for (var omitted = 1; omitted <= optionalCount; omitted++)
                    {
                        // _g1781._g1822 runs once for each generated overload, before its text is
                        // built.
                        _g1781._g1822();

                        var signatureArgs = "";
                        var callArgs = "";
                        var extra = "";
                        // keptCount is how many leading parameters stay in the signature; the
                        // remaining ones are passed as their default values.
                        var keptCount = parameters.Length - omitted;

                        int j;
                        for (j = 0; j < keptCount; j++)
                        {
                            if (j == 0)
                            {
                                signatureArgs = signatureArgs + parameters[j].Trim();
                                callArgs = callArgs + parameterNames[j];
                            }
                            else
                            {
                                signatureArgs = signatureArgs + ", " + parameters[j].Trim();
                                callArgs = callArgs + ", " + parameterNames[j];
                            }
                        }

                        for (j = keptCount; j < parameters.Length; j++)
                        {
                            if (j == 0)
                            {
                                callArgs = callArgs + defaultValues[j];
                            }
                            else
                            {
                                callArgs = callArgs + ", " + defaultValues[j];
                            }
                        }

                        // The overload reuses the rebuilt head up to '('. It is passed through
                        // ElvaLin_g1950 and ElvaLin_g1930._g1937 before it is written.
                        var overload = overloadHead + "(" + signatureArgs + ")";

                        ElvaLin_g1950(ref overload, isStatic, isConstructor, isSealed);

                        ElvaLin_g1930._g1937(ref overload);

                        // Interface and abstract overloads are written as declarations ending in
                        // ';' with no body.
                        if (isInterface || isAbstract)
                        {
                            output.Append(ElvaLin_g1615.ElvaLin_g1620 + overload + ";");
                        }
                        else
                        {
                            output.Append(ElvaLin_g1615.ElvaLin_g1620 + overload);

                            output.Append(ElvaLin_g1615.ElvaLin_g1620 + overloadIndent + "{");
                        }

                        if (!isInterface && !isAbstract)
                        {
                            string call;
                            if (isConstructor)
                            {
                                // Constructor overloads forward to the full constructor through
                                // _g2076._g2139 with the assembled arguments.
                                call = _g2076._g2139 + "(" + callArgs + ");";
                            }
                            else
                            {
                                if (extra.Length > 0)
                                {
                                    ElvaLin_g1930._g1937(ref extra);

                                    output.Append(extra);
                                }

                                // If the rebuilt line contains _g2146 between spaces, the call is
                                // a plain statement; otherwise its result is passed back with
                                // _g2132.
                                if (_g1599.ElvaLin_g1605(line, " " + _g2076._g2146 + " ", 0) >= 0)
                                {
                                    call = methodName + "(" + callArgs + ");";
                                }
                                else
                                {
                                    call = _g2076._g2132 + " " + methodName + "(" + callArgs + ");";
                                }
                            }

                            output.Append(ElvaLin_g1615.ElvaLin_g1620 + overloadIndent + _g1781._g1811 + call);

                            output.Append(ElvaLin_g1615.ElvaLin_g1620 + overloadIndent + "}" + ElvaLin_g1615.ElvaLin_g1620);
                        }
                    }

                    return;
                }
            }
            else
            {
                _g1104._g1126(_g1103.NoEquivalentToOptionalParameters);
            }
        }
    }

    /// <summary>
    /// Adds _g2076._g2099 after the access modifier of an overridable member, so `public _g2146
    /// M()` becomes `public _g2099 _g2146 M()`. Nothing changes for constructors, sealed or static
    /// members, or when _g971._g986 is set. Nothing changes either when the signature already has
    /// ElvaLin_g2145, _g2123 or _g2099, or when the modifier from _g907._g951 is empty or
    /// "private".
    /// </summary>
    internal static void ElvaLin_g1950(ref string signature, bool isStatic, bool isConstructor, bool isSealed)
    {
        if (isConstructor || isSealed || isStatic || _g971._g986)
            return;

        bool isAbstractMember = ElvaLin_g1615._g1658(signature, _g2076.ElvaLin_g2145, 0, false, true) > -1;
        bool hasVirtual = ElvaLin_g1615._g1658(signature, _g2076._g2123, 0, false, true) > -1;
        bool hasFinal = ElvaLin_g1615._g1658(signature, _g2076._g2099, 0, false, true) > -1;

        if ( !isAbstractMember  &&  !hasVirtual  &&  !hasFinal)
        {
            string modifier = _g907._g951(signature);
            if (modifier.Length > 0 && modifier != "private")
            {
                ElvaLin_g1615._g1647(ref signature, modifier, modifier + " " + _g2076._g2099, false, false, true);
            }
        }
    }

    /// <summary>
    /// Turns a using directive into an import, or marks it to be skipped or replaced. After the
    /// trailing ';' is dropped and "using " becomes "import ", an '=' separates alias and target.
    /// _g408.ElvaLin_g425 then decides whether the target is a type, a directive to skip, or
    /// neither. Types become static wildcard imports and other targets wildcard imports; aliases
    /// that differ from the type's own name, and all non-type aliases, replace the line and set
    /// isAlias.
    /// </summary>
    internal static void _g1951(ref string line, out bool skip, out string importName, out string alias, out bool isAlias, out string extra)
    {
        // alias is assigned in both branches below; extra is always left empty.
        skip = false;
        importName = "";
        isAlias = false;
        extra = "";

        line = line.TrimEnd(new char[] {';'});

        _g1599._g1603(line.TrimStart(new char[0]), "using static ");


        ElvaLin_g1615.ElvaLin_g1645(ref line, "using ", "import ", false, false, true);

        var equalsIndex = _g1599.ElvaLin_g1605(line, "=");
        bool hasAlias = equalsIndex > -1;

        if (hasAlias)
        {
            importName = line.Substring(equalsIndex + 1).Trim();
            // The alias is the text left of '=' with the seven characters of "import " removed.
            // `import Foo = A.B.Foo` gives alias "Foo" and importName "A.B.Foo".
            alias = line.Substring(0, equalsIndex).Trim().Substring(("import".Length + 1)).Trim();
        }
        else
        {
            // Without an alias, importName is the word _g887._g893 reads from the line.
            importName = _g887._g893(line);

            alias = "";
        }

        bool shouldSkip, isType;
        string typeInfo;
        _g408.ElvaLin_g425(importName, hasAlias, out shouldSkip, out isType, out typeInfo);

        if (isType)
        {
            if (hasAlias)
            {
                // An alias equal to the last name _g887._g892 returns adds nothing, so a plain
                // import is written and the method returns with its ';' already in place.
                if (alias == _g887._g892(importName))
                {
                    line = ElvaLin_g1615._g1622(line) + "import " + importName + ";";
                    return;
                }
                else
                {
                    // Java has no import aliases, so the line becomes _g1477.ElvaLin_g1495 of
                    // _g1104._g1139 and a TypeAliases notice is recorded.
                    line = _g1477.ElvaLin_g1495(_g1104._g1139);

                    _g1104._g1126(_g1103.TypeAliases);

                    isAlias = true;
                    return;
                }
            }
            else
            {
                // A type without an alias becomes `import static A.B.*`, which imports its
                // members; the ';' is added at the end.
                line = ElvaLin_g1615._g1622(line) + "import static " + importName + ".*";
            }
        }
        else if (shouldSkip)
        {
            // skip tells the caller to drop the directive; line keeps the partial rewrite made so
            // far.
            skip = true;
            return;
        }
        else
        {
            if (hasAlias)
            {
                line = _g1477.ElvaLin_g1495(_g1104._g1139);

                _g1104._g1126(_g1103.NamespaceAliases);

                isAlias = true;
                return;
            }
            else
            {
                // Otherwise `using A.B;` becomes `import A.B.*;` once the ';' is added below.
                line = ElvaLin_g1615._g1622(line) + "import " + importName + ".*";
            }
        }

        line = line + ";";
    }

    /// <summary>
    /// Rewrites each `expression _g2079 Type` on the line into a guarded cast, `(T)((v
    /// ElvaLin_g2110 T) ? v : null)`, where T is the Java type and v is the expression or a
    /// temporary. In a condition, a loop condition or a line _g214._g242 rejects, the expression is
    /// first stored in a temporary declared on its own output line. Where no temporary was made, a
    /// following `!= _g2119` comparison is collapsed into a plain instanceof test.
    /// </summary>
    internal static void _g1952(ref string line, StringBuilder output, List<string> lines, int lineIndex)
    {
        {
            var index = -1;

            while ( (index = ElvaLin_g1615._g1658(line, _g2076._g2079, index + 1, false, true)) > -1)
            {
                // expression is the operand before the token and typeText the type after it. A '?'
                // directly after the type is added, so a nullable type such as `int?` is replaced
                // in full.
                string expression = _g1477._g1519(line, index).Trim();

                string typeText = _g1477.ElvaLin_g1520(line, index + 2).Trim();
                var typeIndex = _g1599.ElvaLin_g1605(line, typeText, index + 2);
                if (typeIndex + typeText.Length < line.Length && line[typeIndex + typeText.Length] == '?')
                {
                    typeText = typeText + "?";
                }


                string baseType, genericPart, arrayPart;
                _g1477.ElvaLin_g1485(typeText, out baseType, out genericPart, out arrayPart);

                var javaType = _g1984._g1999(baseType);

                string variable;
                bool isCondition = _g336._g382(line);
                bool isLoopCondition = !isCondition && _g336._g383(line);
                bool declared = false;
                if (isCondition || isLoopCondition || !_g214._g242(line))
                {
                    // If the line already compares this exact expression and type against null, no
                    // temporary is made, and the comparison is collapsed below instead.
                    if (! line.Contains(expression + " " + _g2076._g2079 + " " + typeText + " != null"))
                    {
                        // The temporary's type comes from _g2332._g1444, or is "Object" for an
                        // expression ending in ')', or comes from _g1984._g2002. Without any of
                        // these the expression itself is used as v.
                        string expressionType = _g2332._g1444(expression);
                        if (expressionType.Length == 0)
                        {
                            if (_g1599._g1602(expression, ')'))
                            {
                                expressionType = "Object";
                            }
                            else
                            {
                                bool isValueType;
                                string resolvedType;
                                if (_g1984._g2002(expression, out isValueType, out resolvedType))
                                {
                                    expressionType = resolvedType;
                                }
                            }
                        }

                        if (expressionType.Length > 0)
                        {
                            var indent = ElvaLin_g1615._g1622(line);

                            // In a loop condition, _g336._g389 writes to output first, _g2092 is
                            // replaced by _g2106 in the line, and the line gains one _g1781._g1811
                            // level, matching the declaration's indentation.
                            if (isLoopCondition)
                            {
                                _g336._g389(output, lines, lineIndex, indent);

                                ElvaLin_g1615._g1647(ref line, _g2076._g2092, _g2076._g2106, false, false, true);

                                line = indent + _g1781._g1811 + line.TrimStart(new char[0]);
                            }

                            declared = true;

                            variable = _g1781._g1821;

                            // The value is the expression converted by _g2037._g2043. The
                            // declaration `Type name = value` is appended to output ahead of the
                            // current line.
                            var value = _g2037._g2043(expression + ";", true, false, null, true, "").Trim();

                            var declaration = indent + (isLoopCondition ? _g1781._g1811 : "") + expressionType + " " + variable + " = " + value;
                            output.Append(ElvaLin_g1615.ElvaLin_g1620 + declaration);
                        }
                        else
                        {
                            variable = expression;
                        }
                    }
                    else
                    {
                        variable = expression;
                    }
                }
                else
                {
                    variable = expression;
                }

                // Example: for `o _g2079 Foo` with no temporary, and Foo mapping to itself, the
                // text becomes `(Foo)((o ElvaLin_g2110 Foo) ? o : null)`.
                var cast = "(" + javaType + genericPart + arrayPart + ")((" + variable + " " + _g2076.ElvaLin_g2110 + " " + javaType + genericPart + arrayPart + ") ? " + variable + " : null)";

                ElvaLin_g1615.ElvaLin_g1645(ref line, expression + " " + _g2076._g2079 + " " + typeText, cast, false, false, true);

                // This runs only without a temporary. Spacing around `!= _g2119` is normalised
                // first, so `cast != _g2119` can be matched exactly and replaced by `expression
                // instanceof Type`.
                if (!declared)
                {
                    ElvaLin_g1615.ElvaLin_g1645(ref line, " !=" + _g2076._g2119, " != " + _g2076._g2119, true, false, true);
                    ElvaLin_g1615.ElvaLin_g1645(ref line, "!=" + _g2076._g2119, " != " + _g2076._g2119, true, false, true);

                    ElvaLin_g1615.ElvaLin_g1645(ref line, cast + " != " + _g2076._g2119, expression + " instanceof " + javaType + genericPart + arrayPart, false, false, true);
                }
            }
        }
    }

    /// <summary>
    /// Classifies a line that is a single keyword or brace and sets the matching ref flag. Flags
    /// are only ever set to true here, never cleared, so the caller accumulates them across lines.
    /// isKeyword is false when nothing matched. endsFlow is true for _g2132, _g2081, _g2086 and
    /// ElvaLin_g2140, and only _g2081 also sets hasBreak.
    /// </summary>
    internal static void _g1953(string line, out bool isKeyword, out bool endsFlow, ref bool hasTry, ref bool hasCatch, ref bool hasFinally, ref bool hasElse, ref bool hasDo, ref bool isChecked, ref bool isUnchecked, ref bool isUnsafe, ref bool isOpenBrace, ref bool isCloseBrace, ref bool hasBreak)
    {
        // Trailing ';' and spaces are removed before the comparison, e.g. "  }  ;" trims to "}".
        var text = line.TrimEnd(new char[] {';', ' '}).Trim();

        isKeyword = true;
        endsFlow = false;

        if (text == "{")
        {
            isOpenBrace = true;
        }
        else if (text == "}")
        {
            isCloseBrace = true;
        }
        else if (text == _g2076._g2091)
        {
            hasElse = true;
        }
        else if (text == _g2076._g2132)
        {
            endsFlow = true;
        }
        else if (text == _g2076._g2142)
        {
            hasTry = true;
        }
        else if (text == _g2076._g2083)
        {
            hasCatch = true;
        }
        else if (text == _g2076.ElvaLin_g2100)
        {
            hasFinally = true;
        }
        else if (text == _g2076._g2089)
        {
            hasDo = true;
        }
        else if (text == _g2076._g2081)
        {
            hasBreak = true;
            endsFlow = true;
        }
        else if (text == _g2076._g2086)
        {
            endsFlow = true;
        }
        else if (text == _g2076.ElvaLin_g2140)
        {
            endsFlow = true;
        }
        else if (text == "checked")
        {
            isChecked = true;
        }
        else if (text == "unchecked")
        {
            isUnchecked = true;
        }
        else if (text == "unsafe")
        {
            isUnsafe = true;
        }
        else
        {
            isKeyword = false;
        }
    }

    /// <summary>
    /// Applies KeywordReplacements forward and strips the "global::" qualifier, written with or
    /// without a space before "::". Then it runs ElvaLin_g725._g794 and ElvaLin_g725._g731 on the
    /// line, in that order.
    /// </summary>
    internal static void _g1954(ref string line)
    {
        foreach (var keyword in KeywordReplacements.Keys)
        {
            ElvaLin_g1615._g1647(ref line, keyword, KeywordReplacements[keyword], true, false, true);
        }

        ElvaLin_g1615._g1647(ref line, "global" + "::", "", true, false, true);
        ElvaLin_g1615._g1647(ref line, "global " + "::", "", true, false, true);


        ElvaLin_g725._g794(ref line);

        ElvaLin_g725._g731(ref line);
    }

    /// <summary>
    /// Reverses the keyword step of _g1954: every replacement value is turned back into its key,
    /// e.g. super back to base.
    /// </summary>
    internal static void ElvaLin_g1010(ref string line)
    {
        foreach (var replacement in KeywordReplacements)
        {
            ElvaLin_g1615._g1647(ref line, replacement.Value, replacement.Key, true, false, true);
        }
    }

    /// <summary>
    /// Drops a _g2118 member modifier and reports it. The position checked is the first one found
    /// from 0; a _g2118 directly after ':' or directly before '(' is left in place.
    /// </summary>
    private static void RemoveNewModifier(ref string line)
    {
        int newIndex = ElvaLin_g1615._g1658(line, _g2076._g2118, 0, false, true);

        if (newIndex > -1  &&  ElvaLin_g1615._g1681(line, newIndex - 1) != ':'  &&  ElvaLin_g1615._g1679(line, newIndex + _g2076._g2118.Length) != '(')
        {
            _g1104._g1126(_g1103.NoEquivalentToShadows);

            ElvaLin_g1615._g1647(ref line, _g2076._g2118 + " ", "", false, false, true);
        }
    }

    /// <summary>
    /// Header conversion shared by classes and other type kinds. It fixes modifiers, splits the
    /// line via _g214._g258 into header, type parameters, bases and constraints, strips variance
    /// keywords and merges constraints into the type parameters. For classes, the first base is the
    /// superclass after _g2096, or, when _g214._g94 accepts its name, the first of the types after
    /// ElvaLin_g2107. Other kinds put all bases after one keyword chosen by useExtends, and their
    /// out lists stay empty.
    /// </summary>
    private static void ConvertTypeHeader(ref string line, string typeName, bool isClass, bool useExtends, bool nested, out string baseClass, out bool hasBases, out bool isSealed, out List<string> baseTypes, out List<string> baseNames, out List<int> genericCounts)
    {
        baseClass = "";
        hasBases = false;
        isSealed = false;
        baseTypes = new List<string>();
        baseNames = new List<string>();
        genericCounts = new List<int>();

        // _g658._g681 and _g1947 run first, so a default modifier is in place before the sealing
        // checks.
        _g658._g681(ref line, typeName);

        _g1947(ref line, nested, true);

        RemoveNewModifier(ref line);

        if (isClass)
        {
            // For a nested class, ElvaLin_g2135 is replaced by _g2099 and isSealed is set.
            if (!isClass || nested)
            {
                if (ElvaLin_g1615._g1658(line, _g2076.ElvaLin_g2135, 0, false, true) > -1)
                {
                    ElvaLin_g1615._g1647(ref line, _g2076.ElvaLin_g2135 + " ", _g2076._g2099 + " ", false, false, true);

                    isSealed = true;
                }
            }

            // A _g2133 token is replaced by _g2099 and sets isSealed, for nested and top-level
            // classes alike.
            if (ElvaLin_g1615._g1658(line, _g2076._g2133, 0, false, true) > -1)
            {
                ElvaLin_g1615._g1647(ref line, _g2076._g2133, _g2076._g2099, false, false, true);

                isSealed = true;
            }
        }

        string header, typeParameters, bases, constraints;
        _g214._g258(line, out header, out typeParameters, out bases, out constraints);
        line = header;

        if (typeParameters.Length > 0)
        {
            // The variance markers "out " and "in " are removed from the type parameters and
            // reported, so `<out T>` becomes `<T>`.
            if (ElvaLin_g1615._g1658(typeParameters, "out ", 0, false, true) > -1 || ElvaLin_g1615._g1658(typeParameters, "in ", 0, false, true) > -1)
            {
                _g1104._g1126(_g1103.GenericCovarianceContravariance);

                ElvaLin_g1615._g1647(ref typeParameters, "out ", "", true, false, true);
                ElvaLin_g1615._g1647(ref typeParameters, "in ", "", true, false, true);
            }


            if (constraints.Length > 0)
            {
                ElvaLin_g1930._g1941(ref typeParameters, constraints);
            }
        }

        var inheritance = "";
        if (bases.Length > 0)
        {
            if (isClass)
            {
                var baseList = ElvaLin_g1615._g1653(bases, ',');
                // For `class A : B<X>, IC`, firstBase is "B<X>", firstName is "B", and
                // firstGenericCount is _g1477._g1528 of "<X>".
                var firstBase = baseList[0].Trim();
                string firstName;
                int firstGenericCount = 0;
                if (_g1599._g1602(firstBase, '>'))
                {
                    var firstAngle = _g144._g151(firstBase, firstBase.Length - 1, _g143.Angle);
                    if (firstAngle > -1)
                    {
                        string firstGeneric = firstBase.Substring(firstAngle);

                        firstGenericCount = _g1477._g1528(firstGeneric);

                        firstName = firstBase.Substring(0, firstAngle).TrimEnd(new char[0]);
                    }
                    else
                    {
                        firstName = firstBase;
                    }
                }
                else
                {
                    firstName = firstBase;
                }


                // When _g214._g94 accepts the first name, no superclass is written, and every
                // base, the first included, goes into the lists after ElvaLin_g2107.
                if (_g214._g94(firstName))
                {
                    hasBases = true;

                    inheritance = " " + _g2076.ElvaLin_g2107 + " " + bases;

                    baseTypes.Add(firstBase);


                    baseNames.Add(firstName);

                    genericCounts.Add(firstGenericCount);


                    for (var k = 1; k < baseList.Length; k++)
                    {
                        var baseEntry = baseList[k].Trim();

                        string entryName, entryGeneric;
                        if (_g1599._g1602(baseEntry, '>'))
                        {
                            int entryAngle = _g144._g151(baseEntry, baseEntry.Length - 1, _g143.Angle);
                            entryName = baseEntry.Substring(0, entryAngle).TrimEnd(new char[0]);
                            entryGeneric = baseEntry.Substring(entryAngle);
                        }
                        else
                        {
                            entryName = baseEntry;

                            entryGeneric = "";
                        }

                        baseTypes.Add(baseEntry);


                        baseNames.Add(entryName);

                        genericCounts.Add(_g1477._g1528(entryGeneric));
                    }
                }
                else
                {
                    // Otherwise the first base is the superclass and the rest follow
                    // ElvaLin_g2107. `class A : B, IC, ID` gives " _g2096 B ElvaLin_g2107 IC, ID",
                    // baseClass "B", hasBases true, and lists holding IC and ID.
                    hasBases = baseList.Length > 1;

                    baseClass = firstBase;

                    inheritance = " " + _g2076._g2096 + " " + baseClass;
                    if (hasBases)
                    {
                        inheritance = inheritance + " " + _g2076._g2107 + " ";
                        for (var k = 1; k < baseList.Length; k++)
                        {
                            if (k > 1)
                            {
                                inheritance = inheritance + ", ";
                            }

                            inheritance = inheritance + baseList[k].Trim();
                            var baseEntry = baseList[k].Trim();

                            string entryName, entryGeneric;
                            if (_g1599._g1602(baseEntry, '>'))
                            {
                                int entryAngle = _g144._g151(baseEntry, baseEntry.Length - 1, _g143.Angle);
                                entryName = baseEntry.Substring(0, entryAngle).TrimEnd(new char[0]);
                                entryGeneric = baseEntry.Substring(entryAngle);
                            }
                            else
                            {
                                entryName = baseEntry;

                                entryGeneric = "";
                            }

                            baseTypes.Add(baseEntry);


                            baseNames.Add(entryName);

                            genericCounts.Add(_g1477._g1528(entryGeneric));
                        }
                    }
                }
            }
            else
            {
                // Non-class kinds put the whole base list after _g2096 when useExtends is set, as
                // _g1959 passes it, and after ElvaLin_g2107 otherwise.
                if (useExtends)
                {
                    inheritance = " " + _g2076._g2096 + " " + bases;
                }
                else
                {
                    inheritance = " " + _g2076._g2107 + " " + bases;
                }

                hasBases = true;
            }
        }

        // The type parameters go straight after the header, followed by the inheritance clause,
        // and ElvaLin_g1615._g1662 runs on the result.
        line = line + typeParameters + inheritance;

        ElvaLin_g1615._g1662(ref line);
    }

    /// <summary>
    /// Header for a declaration using _g2076._g2136: that keyword becomes _g2099 followed by
    /// _g2084. The shared code then runs as a non-class with useExtends false, and a top-level type
    /// without ElvaLin_g2135 gets it before _g2084.
    /// </summary>
    internal static void _g1956(ref string line, string typeName, bool nested, out bool hasBases, out List<string> baseNames)
    {
        ElvaLin_g1615._g1647(ref line, _g2076._g2136 + " ", _g2076._g2099 + " " + _g2076._g2084 + " ", false, false, true);

        string baseClass;
        bool isSealed;
        List<string> baseTypes;
        List<int> genericCounts;
        ConvertTypeHeader(ref line, typeName, false, false, nested, out baseClass, out hasBases, out isSealed, out baseTypes, out baseNames, out genericCounts);

        if (!nested && ElvaLin_g1615._g1658(line, _g2076.ElvaLin_g2135, 0, false, true) == -1)
        {
            ElvaLin_g1615._g1647(ref line, _g2076._g2084, _g2076.ElvaLin_g2135 + " " + _g2076._g2084, false, false, true);
        }
    }

    /// <summary>
    /// Class header: the shared code runs with isClass true, then ElvaLin_g2135 is inserted before
    /// _g2084 when the type is not nested and lacks it.
    /// </summary>
    internal static void _g1957(ref string line, string typeName, bool nested, out string baseClass, out bool hasBases, out bool isSealed, out List<string> baseTypes, out List<string> baseNames, out List<int> genericCounts)
    {
        ConvertTypeHeader(ref line, typeName, true, false, nested, out baseClass, out hasBases, out isSealed, out baseTypes, out baseNames, out genericCounts);

        if (!nested && ElvaLin_g1615._g1658(line, _g2076.ElvaLin_g2135, 0, false, true) == -1)
        {
            ElvaLin_g1615._g1647(ref line, _g2076._g2084, _g2076.ElvaLin_g2135 + " " + _g2076._g2084, false, false, true);
        }
    }

    /// <summary>
    /// Header for a kind whose base list is dropped. The text after ':' goes to _g907._g918 and is
    /// removed from the line. With replaceKeyword, _g2093 becomes _g2084.
    /// </summary>
    internal static void _g1958(ref string line, bool nested, bool replaceKeyword)
    {
        _g1947(ref line, nested, true);

        var colonIndex = _g1599.ElvaLin_g1605(line, ":");
        if (colonIndex > -1)
        {
            var baseList = line.Substring(colonIndex + 1).Trim();

            _g907._g918(baseList);

            line = line.Substring(0, colonIndex);
        }

        RemoveNewModifier(ref line);

        if (replaceKeyword)
        {
            ElvaLin_g1615._g1647(ref line, _g2076._g2093, _g2076._g2084, false, false, true);
        }
    }

    /// <summary>
    /// Header with useExtends true, so all bases follow _g2096; the other out values are discarded.
    /// </summary>
    internal static void _g1959(ref string line, string typeName, bool nested, out List<string> baseNames)
    {
        string baseClass;
        bool hasBases, isSealed;
        List<string> baseTypes;
        List<int> genericCounts;
        ConvertTypeHeader(ref line, typeName, false, true, nested, out baseClass, out hasBases, out isSealed, out baseTypes, out baseNames, out genericCounts);
    }

    /// <summary>
    /// Replaces every _g2113 token with ElvaLin_g2110. A following name accepted by _g1707._g1721
    /// is first replaced with the form _g907._g946 returns. The name lies after the token, so
    /// changing it does not move index before the token itself is replaced.
    /// </summary>
    internal static void ElvaLin_g1960(ref string line)
    {
        var index = -1;
        while ( (index = ElvaLin_g1615._g1658(line, _g2076._g2113, index + 1, false, true)) > -1)
        {
            string name = _g1477.ElvaLin_g1520(line, index + _g2076._g2113.Length);

            if (name.Length > 0 && _g1707._g1721(name))
            {
                var nameIndex = _g1599.ElvaLin_g1605(line, name, index);

                ElvaLin_g1615._g1644(ref line, nameIndex, name.Length, _g907._g946(name));
            }


            ElvaLin_g1615._g1644(ref line, index, _g2076._g2113.Length, _g2076.ElvaLin_g2110);
        }
    }

    /// <summary>
    /// Turns `typeof(X)` into `X.class`. The span runs from the 't' of typeof to the matching ')':
    /// for "typeof(Foo)" starting at 0, that is 1 + 10 - 0 = 11 characters. An unmatched
    /// parenthesis leaves the occurrence as written.
    /// </summary>
    internal static void _g1961(ref string line)
    {
        var index = -1;
        while ((index = ElvaLin_g1615._g1658(line, "typeof(", index + 1, false, true)) > -1)
        {
            var openParen = _g1599.ElvaLin_g1610(line, '(', index);

            var closeParen = _g144.ElvaLin_g150(line, openParen, _g143.Round);
            if (closeParen > -1)
            {
                var typeText = _g144.ElvaLin_g145(line, openParen, closeParen);

                ElvaLin_g1615._g1644(ref line, index, 1 + closeParen - index, typeText + ".class");
            }
        }
    }

    /// <summary>
    /// Converts a field or local variable declaration. Fields get an access modifier and an
    /// optional transient marker, and const, _g2129 and a stray _g2118 are mapped.
    /// ElvaLin_g1930._g1942 then parses the type, the names and whether the type is implicit, and
    /// uninitialised declarations may get a default value. Names are registered only when
    /// skipTransient is set or the line is not a field. Finally, C# type names are replaced by Java
    /// ones.
    /// </summary>
    internal static void _g1962(ref string line, bool isField, string typeName, bool skipTransient, bool isStruct, List<string> lines, int lineIndex, int depth, bool markTransient)
    {
        string accessModifier;
        if (isField)
        {
            // With no modifier, _g2076._g2126 is assumed and "transient " goes at the start of the
            // trimmed line; with one, " transient" is added after it. Both cases need
            // markTransient set and skipTransient clear.
            accessModifier = _g214._g228(line);

            if (accessModifier.Length == 0)
            {
                accessModifier = _g2076._g2126;

                if (markTransient && !skipTransient)
                {
                    line = ElvaLin_g1615._g1622(line) + "transient " + line.TrimStart(new char[0]);
                }
            }
            else if (markTransient && !skipTransient)
            {
                ElvaLin_g1615._g1647(ref line, accessModifier, accessModifier + " transient", false, false, true);
            }

            _g1947(ref line, false, true);
        }
        else
        {
            accessModifier = "";
        }


        // Const fields become ElvaLin_g2135 plus _g2099; const locals become _g2099 alone.
        bool hasConst = ElvaLin_g1615._g1658(line, _g2076.ElvaLin_g2085, 0, false, true) > -1;

        if (isField)
        {
            if (hasConst)
            {
                ElvaLin_g1615._g1647(ref line, _g2076.ElvaLin_g2085, _g2076.ElvaLin_g2135 + " " + _g2076._g2099, false, false, true);
            }
            // A _g2129 field keeps it as _g2099 only when '=' is on the line; otherwise the
            // keyword and its space are removed.
            if (ElvaLin_g1615._g1658(line, _g2076._g2129, 0, false, true) > -1)
            {
                if (ElvaLin_g1615.ElvaLin_g1655(line, '=', 0) > -1)
                {
                    ElvaLin_g1615._g1647(ref line, _g2076._g2129, _g2076._g2099, false, false, true);
                }
                else
                {
                    ElvaLin_g1615._g1647(ref line, _g2076._g2129 + " ", "", false, false, true);
                }
            }
            // A _g2118 at position 0, or not preceded by '=', is removed and reported. Occurrences
            // after '=' or inside curly or round brackets stay.
            var newIndex = ElvaLin_g1615._g1658(line, _g2076._g2118, 0, false, true);

            if (newIndex > -1 && (newIndex == 0 || ElvaLin_g1615._g1681(line, newIndex - 1) != '=')  &&  ! _g144._g153(line, newIndex, _g143.Curly)  &&  ! _g144._g153(line, newIndex, _g143.Round))
            {
                _g1104._g1126(_g1103.NoEquivalentToShadows);

                ElvaLin_g1615._g1647(ref line, _g2076._g2118 + " ", "", false, false, true);
            }
        }
        else if (hasConst)
        {
            ElvaLin_g1615._g1647(ref line, _g2076.ElvaLin_g2085, _g2076._g2099, false, false, true);
        }

        bool hasStatic = ElvaLin_g1615._g1658(line, _g2076.ElvaLin_g2135, 0, false, true) > -1;

        string baseType, javaType, arraySuffix, genericPart;
        List<string> names;
        bool isImplicit;
        if (ElvaLin_g1930._g1942(line, isField, out baseType, out javaType, out arraySuffix, out names, out genericPart, out isImplicit))
        {
            if (baseType == "dynamic")
            {
                _g1104._g1126(_g1103.DynamicKeyword);
            }


            if (!hasConst)
            {
                // Declarations without '=' and without an array suffix may get a value. Types
                // accepted by _g658._g86 get the default from _g907._g959, and fields of a type
                // accepted by _g1984._g83 get the first element of `values()`. Locals used as `out
                // name` later, as found by _g336._g353 from the next line on, also get the
                // default.
                if (!line.Contains("=") && arraySuffix.Length == 0)
                {
                    bool initialize = false;

                    if (_g658._g86(javaType))
                    {
                        initialize = true;
                    }
                    else if (isField)
                    {
                        if (_g1984._g83(baseType))
                        {
                            // With javaType Color, `Color c;` becomes `Color c =
                            // Color.values()[0];`.
                            line = line.TrimEnd(new char[] {';'}) + " = " + javaType + ".values()[0];";
                        }
                    }
                    else if (_g336._g353(lines, "out " + names[0], lineIndex + 1, false, false, out var foundIndex, "", false))
                    {
                        initialize = true;
                    }

                    if (initialize)
                    {
                        line = line.TrimEnd(new char[] {';'}) + " = " + _g907._g959(javaType, genericPart, false) + ";";
                    }
                }
            }


            // Each declared name is registered with _g2332._g2351. Static fields are also recorded
            // through _g1373._g1377, with whether the line has _g2126 and whether the field is an
            // array.
            if (skipTransient || !isField)
            {
                for (var k = 0; k < names.Count; k++)
                {
                    _g2332._g2351(names[k], typeName, isField, accessModifier, genericPart, hasStatic, arraySuffix, false, accessModifier == "protected", baseType, hasConst, depth, false);

                    if (isField)
                    {
                        if (hasStatic)
                        {
                            bool isPrivate = ElvaLin_g1615._g1658(line, _g2076._g2126 + " ", 0, false, true) > -1;
                            _g1373._g1377(names[k], _g1254.ElvaLin_g1295, true, false, false, 0, 0, isPrivate, (arraySuffix.Length > 0));
                        }
                    }
                }
            }


            // An implicitly typed declaration has "var" replaced by the full Java type with its
            // generic and array parts.
            if (isImplicit)
            {
                ElvaLin_g1615._g1647(ref line, "var", javaType + genericPart + arraySuffix, true, false, true);
            }
            else
            {
                // Whole-word replacement of the base type can also hit a variable named like the
                // type or a generic argument, and the next two replacements restore those. With
                // base Foo and Java type Bar, `Foo Foo;` becomes `Bar Bar;` and then `Bar Foo;`.
                ElvaLin_g1615._g1647(ref line, baseType, javaType, true, false, true);
                ElvaLin_g1615._g1647(ref line, javaType + " " + javaType, javaType + " " + baseType, false, false, true);
                ElvaLin_g1615._g1647(ref line, "> " + javaType, "> " + baseType, false, false, true);

                // Lines with an initializer also go through _g907._g968 with the generic part.
                if (line.Contains("="))
                {
                    _g907._g968(ref line, genericPart);
                }
            }
        }
    }

    /// <summary>
    /// Converts the declaration in a for-loop header. _g336.ElvaLin_g370 splits the header,
    /// _g336._g371 reads the variable and type, the variable is registered at depth + 1, and the
    /// type text is replaced by the Java type. Without a type the line is unchanged.
    /// </summary>
    internal static void _g1963(ref string line, int depth)
    {
        string declaration, condition, rest;
        _g336.ElvaLin_g370(line, out declaration, out condition, out rest);

        string variable, typeText, value;
        _g336._g371(declaration, true, out variable, out typeText, out value);

        if (typeText.Length > 0)
        {
            string baseType, genericPart, arrayPart;
            _g1477.ElvaLin_g1485(typeText, out baseType, out genericPart, out arrayPart);

            var javaType = _g1984._g1999(baseType);

            _g2332._g2351(variable, "", false, "", genericPart, false, arrayPart, false, false, baseType, false, depth + 1, false);

            ElvaLin_g1615._g1647(ref line, typeText, javaType + genericPart + arrayPart, false, false, true);
        }
    }

    /// <summary>
    /// Converts a foreach header. Loops over a HashMap or Hashtable with a map-entry element get
    /// ".entrySet()" added, and implicit element types are filled in where they can be found. The
    /// loop variable is registered at depth + 1. Then either _g907._g957 rewrites the statement and
    /// produces extraLines, or the header becomes `_g2102 (Type x : collection)`.
    /// </summary>
    internal static void _g1964(ref string line, List<string> lines, int lineIndex, out string extraLines, int depth)
    {
        extraLines = "";

        var openParen = _g1599.ElvaLin_g1610(line, '(');
        int inIndex;
        var declaration = _g214._g273(line, openParen, out inIndex);

        // The collection is the text after _g2109, trimmed, with its last character (the closing
        // ')') removed: `foreach (var x in items)` gives "items".
        var collection = line.Substring(inIndex + _g2076._g2109.Length).Trim();
        collection = collection.Substring(0, collection.Length - 1);

        string baseType, javaType, arraySuffix;
        List<string> names;
        string genericPart;
        bool isImplicit;
        if (ElvaLin_g1930._g1942(declaration, false, out baseType, out javaType, out arraySuffix, out names, out genericPart, out isImplicit))
        {
            string collectionType = null;
            // An explicit java.util.Map.Entry element over a HashMap or Hashtable gets
            // ".entrySet()" before the final ')', but only when that ')' closes the header and is
            // the line's last character.
            if (javaType == "java.util.Map.Entry")
            {
                collectionType = _g1707.ElvaLin_g130(collection, true);
                if (collectionType != null)
                {
                    if (collectionType == "HashMap" || collectionType == "java.util.HashMap" || collectionType == "Hashtable" || collectionType == "java.util.Hashtable")
                    {
                        int closeParen = _g144.ElvaLin_g150(line, openParen, _g143.Round);
                        if (closeParen == line.Length - 1)
                        {
                            line = line.Insert(closeParen, ".entrySet()");
                        }
                    }
                }
            }


            // For var, a map-typed collection with generic arguments makes the loop variable a
            // java.util.Map.Entry with the same arguments. Any other collection takes the element
            // type found for `collection[0]`, and if that also fails, an ImplicitTyping notice is
            // recorded.
            if (isImplicit)
            {
                bool isMapEntry = false;

                string elementType, elementGeneric, elementArray;
                if (_g1707._g131(collection, true, out elementType, out elementGeneric, out elementArray))
                {
                    if (elementGeneric.Length > 0)
                    {
                        if (elementType == "HashMap" || elementType == "java.util.HashMap" || elementType == "Hashtable" || elementType == "java.util.Hashtable")
                        {
                            int mapParen = _g144.ElvaLin_g150(line, openParen, _g143.Round);
                            if (mapParen == line.Length - 1)
                            {
                                line = line.Insert(mapParen, ".entrySet()");
                            }

                            javaType = "java.util.Map.Entry";

                            baseType = "KeyValuePair";

                            genericPart = elementGeneric;

                            ElvaLin_g1615._g1647(ref line, "var", javaType + elementGeneric, false, false, true);

                            isMapEntry = true;
                        }
                    }
                }


                if (!isMapEntry)
                {
                    if (_g1707._g131(collection + "[0]", true, out elementType, out elementGeneric, out elementArray))
                    {
                        baseType = elementType;

                        genericPart = elementGeneric;

                        arraySuffix = elementArray;

                        ElvaLin_g1615._g1647(ref line, "var", elementType + elementGeneric + elementArray, false, false, true);
                    }
                    else
                    {
                        _g1104._g1126(_g1103.ImplicitTyping);
                    }
                }
            }


            // The loop variable, names[0], is registered at depth + 1.
            _g2332._g2351(names[0], "", false, "", genericPart, false, arraySuffix, true, false, baseType, false, depth + 1, false);
        }

        // With _g796._g802 set, _g907._g957 produces the replacement line and extraLines.
        // Otherwise the keyword pair _g2102 + ElvaLin_g2090 shortens to _g2102 and ` _g2109 `
        // becomes ` : `.
        if (_g796._g802)
        {
            string converted;
            _g907._g957(collection, ElvaLin_g1615._g1622(line), names[0], baseType, genericPart, lines, lineIndex, out converted, out extraLines);
            line = converted;

            _g1477._g1511(lines, lineIndex + 1, true);
        }
        else
        {
            ElvaLin_g1615.ElvaLin_g1645(ref line, _g2076._g2102 + _g2076.ElvaLin_g2090, _g2076._g2102, false, false, true);

            ElvaLin_g1615.ElvaLin_g1645(ref line, " " + _g2076._g2109 + " ", " : ", false, false, true);
        }
    }

    /// <summary>
    /// Replaces lock with synchronized through ElvaLin_g1615._g1647.
    /// </summary>
    internal static void ElvaLin_g1965(ref string line)
    {
        ElvaLin_g1615._g1647(ref line, "lock", "synchronized", false, false, true);
    }

    /// <summary>
    /// Converts a using statement. With useTryWithResources, the line becomes `try (r1; r2)`.
    /// Otherwise line is left unchanged and the caller gets two texts: tryBlock, with the line
    /// processed by _g1477.ElvaLin_g1495, each resource declaration, then _g2142 and an optional
    /// '{'; and finallyBlock, with '}', ElvaLin_g2100, '{' and one dispose() call per resource
    /// name.
    /// </summary>
    internal static void _g1966(ref string line, bool addBrace, bool useTryWithResources, out string tryBlock, out string finallyBlock)
    {
        finallyBlock = "";

        if (useTryWithResources)
        {
            tryBlock = "";
        }
        else
        {
            tryBlock = ElvaLin_g1615.ElvaLin_g1620 + _g1477.ElvaLin_g1495(line);

            _g1104._g1126(_g1103.UsingBlock);
        }


        var openParen = _g1599.ElvaLin_g1610(line, '(');
        if (openParen > -1)
        {
            var indent = ElvaLin_g1615._g1622(line);

            if (!useTryWithResources)
            {
                // finallyBlock opens with '}', so it closes the body that tryBlock opened before
                // ElvaLin_g2100 begins.
                finallyBlock = ElvaLin_g1615.ElvaLin_g1620 + indent + "}" + ElvaLin_g1615.ElvaLin_g1620 + indent + _g2076.ElvaLin_g2100 + ElvaLin_g1615.ElvaLin_g1620 + indent + "{";
            }

            var resourceText = _g144.ElvaLin_g145(line, openParen, _g143.Round).Trim();
            // Resources are split on commas. lastType carries the type of the previous
            // declaration, so a later `name = value` part is declared with it.
            var parts = ElvaLin_g1615._g1653(resourceText, ',');
            var lastType = "";
            var resources = "";
            for (var k = 0; k < parts.Length; k++)
            {
                if (useTryWithResources && k > 0)
                {
                    resources += "; ";
                }


                var part = parts[k].Trim();
                var disposeName = "";
                var name = _g887._g897(part);
                // Each part has one of three shapes: a bare name, disposed as written; `name =
                // value`, declared with lastType when one is known; or a full declaration or a
                // _g2118 expression.
                if (part == name)
                {
                    disposeName = name;

                    if (useTryWithResources)
                    {
                        resources += disposeName;
                    }
                }
                else if (_g1599._g1603(_g1599.ElvaLin_g1600(part), name + "="))
                {
                    disposeName = name;

                    string statement;
                    if (lastType.Length > 0)
                    {
                        statement = _g2037._g2043(indent + lastType + " " +  part + ";", true, false, null, true, "");
                    }
                    else
                    {
                        statement = _g2037._g2043(indent + part + ";", true, false, null, true, "");
                    }



                    if (useTryWithResources)
                    {
                        resources = resources + statement.TrimStart(new char[0]).TrimEnd(new char[] {';'});
                    }
                    else
                    {
                        tryBlock = tryBlock + ElvaLin_g1615.ElvaLin_g1620 + statement;
                    }
                }
                else
                {
                    string declaration;
                    // A part starting with _g2118 is assigned to a temporary named by
                    // _g1781._g1821, with a type read from the text after the keyword, and that
                    // temporary is the one disposed.
                    if (ElvaLin_g1615._g1627(part, _g2076._g2118, false, true))
                    {
                        name = _g887._g897(part.Substring(_g2076._g2118.Length));
                        disposeName = _g1781._g1821;

                        declaration = indent + name + " " + disposeName + " = " + part + ";";
                    }
                    else
                    {
                        declaration = indent + part + ";";

                        // For a generic declaration such as `List<T> x = ...`, lastType keeps
                        // `List<T>`, and the dispose name is read after the closing '>'.
                        if (_g1599._g1603(part, name + "<"))
                        {
                            var lessIndex = _g1599.ElvaLin_g1605(part, "<");

                            var greaterIndex = _g144._g163(part, lessIndex);
                            if (greaterIndex > -1)
                            {
                                disposeName = _g887._g896(part.Substring(greaterIndex + 1));
                                lastType = name + part.Substring(lessIndex, 1 + greaterIndex - lessIndex);
                            }
                            else
                            {
                                disposeName = "";

                                lastType = name;
                            }
                        }
                        else
                        {
                            disposeName = _g887._g896(part.Substring(name.Length));

                            lastType = name;
                        }
                    }


                    // Each declaration is converted by _g2037._g2043. In try-with-resources mode
                    // its trailing ';' is dropped, so the parts can be joined with "; ".
                    string converted = _g2037._g2043(declaration, true, false, null, true, "");

                    if (useTryWithResources)
                    {
                        resources = resources + converted.TrimStart(new char[0]).TrimEnd(new char[] {';'});
                    }
                    else
                    {
                        tryBlock = tryBlock + ElvaLin_g1615.ElvaLin_g1620 + converted;
                    }
                }

                // Only the try/finally form collects dispose calls; each is indented by
                // _g1781._g1811 beyond the line's indentation.
                if (disposeName.Length > 0 && !useTryWithResources)
                {
                    finallyBlock = finallyBlock + ElvaLin_g1615.ElvaLin_g1620 + indent + _g1781._g1811 + disposeName + ".dispose();";
                }
            }


            if (useTryWithResources)
            {
                line = indent + "try (" + resources + ")";
            }
            else
            {
                tryBlock = tryBlock + ElvaLin_g1615.ElvaLin_g1620 + indent + _g2076._g2142;

                if (addBrace)
                {
                    tryBlock = tryBlock + ElvaLin_g1615.ElvaLin_g1620 + indent + "{";
                }
            }
        }
    }

    /// <summary>
    /// Rewrites named arguments in calls on the line into positional order, using reflection on the
    /// target type. Each ':' inside round brackets is checked, and a '?' between the '(' and the
    /// ':' means a conditional expression, so that colon is skipped. The call must look like
    /// `target.Method(...)` with a target whose type resolves; otherwise unresolved is set and a
    /// notice recorded. A matching method with as many parameters as arguments lets _g1968 reorder
    /// them.
    /// </summary>
    internal static void _g1967(ref string line, out bool unresolved)
    {
        unresolved = false;

        // Lines without ':' are left alone, as are lines starting with _g2102, the keyword _g1964
        // leaves at the start of a loop header.
        if (_g1599.ElvaLin_g1605(line, ":") == -1)
        {
            return;
        }

        if (ElvaLin_g1615._g1627(line.TrimStart(new char[0]), _g2076._g2102, false, true))
        {
            return;
        }


        bool failed = false;

        var colonIndex = -1;
        while ((colonIndex = ElvaLin_g1615.ElvaLin_g1655(line, ':', colonIndex + 1)) > -1)
        {
            // A ':' at the very end of the line ends the whole pass, as does one outside any round
            // bracket.
            if (colonIndex == line.Length - 1)
            {
                return;
            }

            var openParen = _g144._g147(line, colonIndex, _g143.Round);
            if (openParen == -1)
            {
                return;
            }

            var questionIndex = ElvaLin_g1615.ElvaLin_g1655(line, '?', openParen);

            if (questionIndex > -1 && questionIndex < colonIndex)
            {
                continue; // for conditional expression - not named parameter
            }


            // methodName is the name before '('. It must be directly preceded by '.', at index 1
            // or later, and the text before that dot is the call target.
            string methodName = _g887._g892(line.Substring(0, openParen));

            if (methodName.Length == 0)
            {
                failed = true;

                break;
            }

            var dotIndex = openParen - methodName.Length - 1;

            if (dotIndex < 1 || line.Substring(dotIndex, 1) != ".")
            {
                failed = true;

                break;
            }

            var target = _g1477._g1519(line, dotIndex);

            if (target.Length == 0)
            {
                failed = true;

                break;
            }


            // The target's type is _g2332._g1456 applied to _g1477._g1488 of the target; an empty
            // result stops the scan as a failure.
            string targetType = _g2332._g1456(_g1477._g1488(target));

            if (targetType.Length == 0)
            {
                failed = true;

                break;
            }

            var simpleName = _g1477._g1501(targetType);

            // Every namespace that _g408._g421 lists for the simple name is tried. _g1297._g1301
            // decides whether namespace plus name matches the target type; the assemblies from
            // _g408._g422 are then loaded via _g658._g669 and searched with Assembly.GetType.
            var namespaces = _g408._g421(simpleName);
            var replaced = false;

            for (var k = 0; k < namespaces.Count; k++)
            {
                string qualifiedName = namespaces[k] + "." + simpleName;

                if (_g1297._g1301(targetType, qualifiedName))
                {
                    foreach (string assemblyName in _g408._g422(namespaces[k]))
                    {
                        if (assemblyName.Length == 0)
                        {
                            continue;
                        }

                        var assembly = _g658._g669(assemblyName);
                        if ((object)assembly == null)
                        {
                            continue;
                        }

                        var type = assembly.GetType(qualifiedName);
                        if ((type != null))
                        {
                            // Private, internal (IsAssembly) and special-name methods, such as
                            // property accessors, are not used.
                            var method = type.GetMethod(methodName, _g658._g689);
                            if ((method != null) && !method.IsPrivate && !method.IsAssembly && !method.IsSpecialName)
                            {
                                var parameters = method.GetParameters();
                                if (parameters.Length > 0)
                                {
                                    // determine if the number of specified parameters match and if the param has the name in the ':' syntax:

                                    var arguments = _g144.ElvaLin_g145(line, openParen, _g143.Round);
                                    var argumentParts = ElvaLin_g1615._g1653(arguments, ',');

                                    // Only calls passing exactly as many arguments as the method
                                    // declares are rewritten. Defaults from _g658._g683 are
                                    // collected for each optional parameter.
                                    if (argumentParts.Length == parameters.Length)
                                    {
                                        var parameterInfos = new List<_g2243>();

                                        for (var p = 0; p < parameters.Length; p++)
                                        {
                                            string defaultValue;
                                            if (parameters[p].IsOptional)
                                            {
                                                defaultValue = _g658._g683(parameters[p]);
                                            }
                                            else
                                            {
                                                defaultValue = "";
                                            }

                                            parameterInfos.Add(new _g2243(parameters[p].Name, false, false, defaultValue, "", "", "", -1, -1, null));
                                        }


                                        // originalLength is taken before _g1968 rewrites
                                        // arguments, so the splice replaces exactly the old text
                                        // after the '('.
                                        var originalLength = arguments.Length;


                                        if (_g1968(ref arguments, parameters.Length, parameterInfos))
                                        {
                                            // replace arguments if argument list in call was changed:

                                            ElvaLin_g1615._g1644(ref line, openParen + 1, originalLength, arguments);

                                            replaced = true;

                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }

                    if (replaced)
                    {
                        break;
                    }
                }
            }


            // The scan jumps to the call's ')', so other colons inside the same call are not
            // examined again. An unmatched '(' ends the pass without a notice.
            var closeParen = _g144.ElvaLin_g150(line, openParen, _g143.Round);
            if (closeParen == -1)
            {
                return;
            }

            colonIndex = closeParen;
        }

        if (failed)
        {
            unresolved = true;

            _g1104._g1126(_g1103.CouldNotResolveNamedParameters);
        }
    }

    /// <summary>
    /// Reorders one argument list by parameter name. It returns false with arguments untouched when
    /// there is no ':', and false with arguments emptied when a name matches no parameter.
    /// Otherwise each parameter, in declaration order, takes its named argument. Failing that, it
    /// takes the positional argument at its own index if that has no ':', or its default when no
    /// argument exists at that index. A parameter with no argument and no default ends the list.
    /// </summary>
    internal static bool _g1968(ref string arguments, int parameterCount, List<_g2243> parameters)
    {
        if (_g1599.ElvaLin_g1605(arguments, ":") >= 0)
        {
            // Removing the space before ':' lets `name :` match the `name:` prefix test below.
            var normalized = arguments.Replace(" :", ":");

            var parts = ElvaLin_g1615._g1653(normalized, ',');
            arguments = "";

            for (var k = 0; k < parts.Length; k++)
            {
                parts[k] = parts[k].Trim();

                var colonIndex = _g1599.ElvaLin_g1605(parts[k], ":");
                if (colonIndex > -1)
                {
                    string name = parts[k].Substring(0, colonIndex).Trim();

                    bool known = false;

                    for (var p = 0; p < parameterCount; p++)
                    {
                        if (parameters[p]._g626 == name)
                        {
                            known = true;

                            break;
                        }
                    }

                    if (!known)
                    {
                        return false;
                    }
                }
            }


            var found = false;

            // Example with parameters a, b, c and arguments `c: 3, a: 1, b: 2`: a finds "1", b "2"
            // and c "3", which gives "1, 2, 3, " until the trailing ", " is trimmed to "1, 2, 3".
            for (var p = 0; p < parameterCount; p++)
            {
                found = false;

                var parameterName = parameters[p]._g626;
                for (var k = 0; k < parts.Length; k++)
                {
                    if (ElvaLin_g1615._g1627(parts[k], parameterName + ":", true, true))
                    {
                        arguments = arguments + parts[k].Substring(parameterName.Length + ":".Length).Trim();

                        found = true;

                        break;
                    }
                }

                if (!found)
                {
                    if (parts.Length > p)
                    {
                        if (ElvaLin_g1615.ElvaLin_g1655(parts[p], ":", 0, false, true) == -1)
                        {
                            arguments = arguments + parts[p];
                        }
                    }
                    else
                    {
                        if (parameters[p]._g2248.Length > 0)
                        {
                            arguments = arguments + parameters[p]._g2248;
                        }
                        else
                        {
                            break;
                        }
                    }
                }


                arguments = arguments + ", ";
            }


            arguments = arguments.TrimEnd(new char[] {',', ' '});

            return true;
        }

        return false;
    }

    /// <summary>
    /// Converts one line of enum members. enumState carries values across calls: the last value
    /// (_g2069), whether any value has been set (_g2067), the output form (_g2066), and a
    /// name-to-value map (ElvaLin_g2070) that resolves references to earlier members. Each member
    /// is appended to output with ',' or ';' separators. Blank lines and lone braces are left to
    /// the caller with handled false.
    /// </summary>
    internal static void _g1969(ref string line, _g2048 enumState, StringBuilder output, List<string> lines, int lineIndex, ref bool pendingFlag, ref string pendingText, ref bool isObsolete, ref bool isDeprecated, ref string trailingComment, out bool handled)
    {
        handled = false;

        if (line.Trim().Length > 0 && line.Trim() != "{" && line.Trim() != "}")
        {
            var indent = ElvaLin_g1615._g1622(line);
            _g907._g918(line);

            _g1104.ElvaLin_g1120(output);

            // hasValues is true when this line has '='. For a line ending in ',', it is also true
            // when any later line before the one containing '}' has '='.
            bool hasValues = line.Contains("=");
            if (!hasValues && _g1599._g1602(line, ','))
            {
                for (var k = lineIndex + 1; k < lines.Count; k++)
                {
                    if (lines[k].TrimStart(new char[0]).Contains("}"))
                    {
                        break;
                    }
                    else if (lines[k].Contains("="))
                    {
                        hasValues = true;

                        break;
                    }
                }
            }

            // A line without a trailing ',' is the last one. A line whose next line starts with
            // '}' loses its ',' and is the last one too.
            var isLast = false;
            if (_g1599._g1602(line, ','))
            {
                var nextIndex = _g1477._g1511(lines, lineIndex + 1, true);
                if (nextIndex > -1 && _g1599._g1601(lines[nextIndex].TrimStart(new char[0]), '}'))
                {
                    line = line.TrimEnd(new char[] {','});

                    isLast = true;
                }
            }
            else
            {
                isLast = true;
            }


            // _g2037._g2047 runs with the pending text and flag before the members are split, then
            // _g1187._g1191 edits the line.
            _g2037._g2047(line, output, ref pendingText, ref pendingFlag);

            _g1187._g1191(ref line, out var changed);

            var members = ElvaLin_g1615._g1653(line, ',');
            for (var j = 0; j < members.Length; j++)
            {
                var member = members[j].Trim();

                if (member.Length == 0)
                {
                    continue;
                }


                string attributes;
                if (_g1599._g1601(member, '['))
                {
                    bool firstFlag, secondFlag;
                    // Attributes on a member update the caller's isObsolete and isDeprecated and
                    // are reported.
                    ElvaLin_g1930._g1938(ref member, out attributes, out isObsolete, out isDeprecated, out firstFlag, out secondFlag);
                }
                else
                {
                    attributes = "";
                }


                var memberName = _g887._g896(member);

                if (attributes.Length > 0)
                {
                    _g1104._g1126(_g1103.Attributes);

                    _g1104.ElvaLin_g1120(output);
                }


                var equalsIndex = _g1599.ElvaLin_g1605(member, "=");
                string converted;
                if (equalsIndex > -1)
                {
                    // An explicit value is rewritten using the map. `Prev + 1` or `Prev+1` becomes
                    // _g1207._g1227 of Prev's value, and any other mention of an earlier name is
                    // replaced by its value.
                    enumState._g2069 = member.Substring(equalsIndex + 1).TrimStart(new char[0]);

                    foreach (var entry in enumState.ElvaLin_g2070)
                    {
                        if (enumState._g2069 == entry.Key + " + 1" || enumState._g2069 == entry.Key + "+1")
                        {
                            enumState._g2069 = _g1207._g1227(entry.Value);
                        }
                        else
                        {
                            ElvaLin_g1615._g1647(ref enumState._g2069, entry.Key, entry.Value, true, false, true);
                        }
                    }

                    ElvaLin_g1930._g1937(ref enumState._g2069);

                    // There are two output forms. With _g2066 set, the member is a `public static
                    // final` field created with new and the value. Otherwise it is an enum
                    // constant `Name(value)`, so `A = 5` gives `A(5)`.
                    if (enumState._g2066)
                    {
                        converted = "public static final " + enumState._g2068 + " " + member.Substring(0, equalsIndex).Trim() + " = new " + enumState._g2068 + "(" + enumState._g2069 + ")";
                    }
                    else
                    {
                        converted = member.Substring(0, equalsIndex).TrimEnd(new char[0]) + "(" + enumState._g2069 + ")";
                    }


                    enumState._g2067 = true;
                }
                else if (hasValues && !enumState._g2067)
                {
                    // When some member of the enum has a value, the first member without one gets
                    // 0 explicitly: `A, B = 4` gives `A(0)`.
                    enumState._g2069 = "0";

                    converted = member + "(0)";

                    enumState._g2067 = true;
                }
                else if (enumState._g2069.Length > 0)
                {
                    // Later members without a value take _g1207._g1227 of the previous value,
                    // which then becomes the current value.
                    string nextValue = _g1207._g1227(enumState._g2069);

                    converted = member + "(" + nextValue + ")";

                    enumState._g2069 = nextValue;
                }
                else
                {
                    // When no values are in play, the member is written as a bare name.
                    converted = member;
                }



                // Only the first value seen for a name is stored; a duplicate name keeps the
                // earlier entry.
                if (!enumState.ElvaLin_g2070.ContainsKey(memberName))
                {
                    enumState.ElvaLin_g2070.Add(memberName, enumState._g2069);
                }


                // With _g2066 set, every member ends in ';'. Otherwise members are separated by
                // ',' and a single ';' follows the enum's last member.
                if (enumState._g2066)
                {
                    output.Append(ElvaLin_g1615.ElvaLin_g1620 + indent + converted + ";");
                }
                else if (j < members.Length - 1)
                {
                    output.Append(ElvaLin_g1615.ElvaLin_g1620 + indent + converted + ",");
                }
                else
                {
                    output.Append(ElvaLin_g1615.ElvaLin_g1620 + indent + converted);
                }
            }


            if (isLast && !enumState._g2066)
            {
                output.Append(";");
            }


            // A pending trailing comment is written after the line once and then cleared.
            if (trailingComment.Length > 0)
            {
                output.Append(" //" + trailingComment);

                trailingComment = "";
            }


            handled = true;
        }
    }

    /// <summary>
    /// Handles a cast followed by member access, `((T)x).M`. For each "((" the outer ')' is found;
    /// when it is followed by '.' and not by "=&gt;", the cast type is read from the inner
    /// brackets. If _g887._g891 accepts the type, a CSharpToJavaConverter.JavaType is built and its
    /// _g2221 performs the rewrite. The first successful conversion ends the method with converted
    /// true.
    /// </summary>
    internal static void ElvaLin_g1970(ref string line, List<string> lines, ref int lineIndex, StringBuilder output, out bool converted)
    {
        converted = false;

        if (_g1599.ElvaLin_g1610(line, '(') == -1)
        {
            return;
        }


        var openIndex = -1;
        while ((openIndex = ElvaLin_g1615.ElvaLin_g1655(line, "((", openIndex + 1, false, true)) > -1)
        {
            var closeIndex = _g144.ElvaLin_g150(line, openIndex, _g143.Round);
            if (closeIndex == -1)
            {
                return;
            }

            // Example: in `((Foo)obj).Bar()`, openIndex is the first '(', closeIndex is the ')'
            // after obj, afterIndex is the '.', and the cast type is "Foo".
            int afterIndex = closeIndex + 1;

            // A "=>" after the bracket marks a lambda parameter list, which is left alone.
            if (!_g1599._g1603(line.Substring(afterIndex).TrimStart(new char[0]), "=>") && ElvaLin_g1615._g1679(line, afterIndex) == '.')
            {
                string castType = _g144.ElvaLin_g145(line, openIndex + 1, _g143.Round).Trim();
                // An empty inner bracket ends the whole method, not just this match.
                if (castType.Length == 0)
                {
                    return;
                }

                string baseType, genericPart, arrayPart;
                _g1477.ElvaLin_g1485(castType, out baseType, out genericPart, out arrayPart);

                if (baseType.Length > 0 && _g887._g891(baseType))
                {
                    CSharpToJavaConverter.JavaType cast = new CSharpToJavaConverter.JavaType(baseType, "", genericPart, arrayPart, false, -1, -1, false);

                    cast._g2221(ref line, "", false, ref openIndex, ref afterIndex, "", false, lines, ref lineIndex, output, out converted);

                    if (converted)
                    {
                        return;
                    }
                }
            }
        }
    }

    #endregion


    /// <summary>
    /// Keyword pairs, applied key to value by _g1954 and value to key by ElvaLin_g1010. It holds
    /// the single pair base and super.
    /// </summary>
    private static readonly Dictionary<string, string> KeywordReplacements = new Dictionary<string, string>() { {"base", "super"} };
}
