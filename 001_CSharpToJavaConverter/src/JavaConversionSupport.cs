/*
 * Converts pieces of C# source text into Java text and runs a command-line conversion. Lines are
 * handled as strings in lists, and several methods edit that list in place: they overwrite
 * entries, mark lines "ignore", or insert text before and after the current line. Parsing helpers
 * such as ParseDeclaration, ExtractAttributes and AddGenericConstraints return or rewrite text
 * through ref and out parameters. FindEnclosingBlock pops entries off the caller's block stack and
 * passes each to CheckBlock. ProcessCommandLine chooses a conversion path from the argument count
 * and, for a file list, calls Initialize before converting.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

internal static class JavaConversionSupport
{
    /// <summary>
    /// Makes eleven setup calls in a fixed sequence. ProcessCommandLine calls this after
    /// _g921.ElvaLin_g935 and before the file-list conversion starts.
    /// </summary>
    internal static void Initialize()
    {
        _g1179._g234();
        _g841._g843();
        _g731._g234();
        _g1166._g234();
        _g2001._g234();
        ElvaLin_g230._g234();
        _g457._g234();
        _g321._g234();
        _g1614._g843();
        _g692._g703();
        _g462._g466();
    }

    /// <summary>
    /// Teardown here consists of a single call on _g321.
    /// </summary>
    internal static void Cleanup()
    {
        _g321.ElvaLin_g325();
    }

    /// <summary>
    /// Saves through _g39 on two members of _g398, then calls ElvaLin_g1180 on _g1179.
    /// </summary>
    internal static void SaveState()
    {
        _g398.ElvaLin_g400._g39();
        _g398._g401._g39();
        _g1179.ElvaLin_g1180();
    }

    /// <summary>
    /// Restores through _g38 on the same two _g398 members and on _g1179, then also calls _g38 on
    /// _g1442 and _g856, which SaveState does not touch.
    /// </summary>
    internal static void LoadState()
    {
        _g398.ElvaLin_g400._g38();
        _g398._g401._g38();
        _g1179._g38();
        _g1442._g38();
        _g856._g38();
    }

    internal static void ResetTracking()
    {
        _g2001._g2007();
        _g1566._g1593();
    }

    /// <summary>
    /// Rewrites an argument passed by ref so Java can pass it through a holder object. A temporary
    /// holder is declared before the line, the call gets the holder's name, and an optional
    /// write-back after the line copies the holder's field back into the original target. Arguments
    /// that need none of this are left as they were.
    /// </summary>
    internal static void ConvertRefArgument(ref string argument, string calledMethod, string dataType, ref string line, ElvaLin_g1750 lineInfo, StringBuilder output, List<string> lines, ref int lineIndex, Dictionary<string, int> tempNames, ref bool insertedBefore, ref bool insertedAfter)
    {
        ControlBlockType blockType = _g1248._g1296(line, lineInfo);
        // An argument that already reads the holder's value field is unwrapped back to the holder
        // itself, and nothing else is done. For example, "x." plus the field name becomes "x".
        if (_g1353._g1358(argument, "." + JavaTargetHelperClasses.RefObjectArgValueFieldName))
        {
            // The amount removed is the length of the dot plus the length of the field name.
            argument = argument.Substring(0, argument.Length - (".".Length + JavaTargetHelperClasses.RefObjectArgValueFieldName.Length));
            return;
        }

        // Only these five block kinds get a temporary holder. For any other kind returned by
        // _g1248._g1296, the argument is left unchanged.
        if (blockType == ControlBlockType.NoBlock || blockType == ControlBlockType.IfBlock || blockType == ControlBlockType.ElseIfBlock || blockType == ControlBlockType.ForBlock || blockType == ControlBlockType.WhileBlock)
        {
            if (_g1353._g1358(argument, ".clone()"))
            {
                // Removes the 8 characters of ".clone()" (1 + 5 + 2), so the holder wraps the
                // original expression rather than a copy of it.
                argument = argument.Substring(0, argument.Length - (".".Length + "clone".Length + "()".Length));
            }
            bool isLiteral, isReadOnly, isPropertyCall, isIndexer, isMethodCall, isExpression;
            // The six flags describe the argument in the context of this line and the called
            // method. They decide below whether a holder is needed and which kind of write-back
            // follows.
            _g2001._g2002(line, calledMethod, out isLiteral, out isReadOnly, out isPropertyCall, out isIndexer, out isMethodCall, out isExpression);
            string replacement;
            bool needsTemp = _g709._g713(argument);
            // A plain variable that sets none of these flags keeps its text and gets no holder.
            if (needsTemp || isLiteral || isReadOnly || isIndexer || isMethodCall || isExpression)
            {
                // The flag passed to _g731._g787 is true only when a temporary is needed and the
                // argument is not read-only. The same tempNames dictionary is shared across calls.
                string tempName = _g731._g787(argument, (needsTemp && !isReadOnly), tempNames);
                // With dataType "int", temporary name "t" and argument "a+b", this gives the
                // package-qualified holder class with "<int> t = new", the class name again,
                // "<int>(a+b);".
                string declaration = JavaTargetHelperClasses.RefObjectClassNamePackageQualified + "<" + dataType + "> " + tempName + " = new " + JavaTargetHelperClasses.RefObjectClassNamePackageQualified + "<" + dataType + ">(" + argument + ");";
                declaration = _g1741.ElvaLin_g1745(declaration, true, false, null, true, "");
                replacement = tempName;
                string writeBack = "";
                // A property value cannot be assigned directly, so the write-back calls a setter
                // instead. The setter name is built from the member name, and the qualifier keeps
                // its trailing dot.
                if (isPropertyCall)
                {
                    string target = "";
                    int openIndex;
                    if (_g1353._g1356(argument, ')'))
                    {
                        // If the matching round bracket is not found, target stays empty.
                        openIndex = _g102._g108(argument, argument.Length - 1, BracketType.Round);
                        if (openIndex > -1)
                        {
                            target = argument.Substring(0, openIndex);
                        }
                    }
                    else
                    {
                        target = argument;
                    }
                    int dotIndex = _g1353._g1362(target, '.');
                    string memberName, qualifier;
                    if (dotIndex == -1)
                    {
                        memberName = target;
                        qualifier = "";
                    }
                    else
                    {
                        memberName = target.Substring(dotIndex + 1);
                        qualifier = target.Substring(0, dotIndex + 1);
                    }
                    string setterCall;
                    // When _g1353._g1357 matches the member name against _g1806._g1834, that
                    // leading part is swapped for _g1806._g1864. Otherwise _g1806._g1864 is simply
                    // put in front of the whole member name.
                    if (_g1353._g1357(memberName, _g1806._g1834))
                    {
                        setterCall = qualifier + _g1806._g1864 + memberName.Substring(_g1806._g1834.Length);
                    }
                    else
                    {
                        setterCall = qualifier + _g1806._g1864 + memberName;
                    }
                    writeBack = setterCall + "(" + tempName + "." + JavaTargetHelperClasses.RefObjectArgValueFieldName + ");";
                }
                else if (!isLiteral && !isIndexer && !isReadOnly)
                {
                    writeBack = argument + " = " + tempName + "." + JavaTargetHelperClasses.RefObjectArgValueFieldName + ";";
                }
                // The declaration is always inserted before the line. insertedBefore is passed
                // through so the caller can see the insertion.
                _g1248._g1297(ref line, blockType, output, declaration, lines, lineIndex, ref insertedBefore, "");
                if (writeBack.Length > 0)
                {
                    string trailing;
                    // Text held in lineInfo._g1763 is split into three parts. Each part is
                    // converted separately, and the joined result goes after the write-back
                    // statement.
                    if (lineInfo._g1763.Length > 0)
                    {
                        string typePart, modifierPart, commentPart;
                        _g1248.ElvaLin_g1255(lineInfo._g1763, out typePart, out modifierPart, out commentPart);
                        string convertedType = _g1698._g1712(typePart);
                        string convertedModifier = _g667._g683(modifierPart);
                        string convertedComment = _g1248._g1292(commentPart);
                        trailing = convertedType + convertedModifier + convertedComment;
                    }
                    else
                    {
                        trailing = "";
                    }
                    _g1248._g1298(ref line, blockType, lines, lineIndex, writeBack, trailing, ref insertedAfter);
                }
                // The call itself now passes the holder, so the write-back above can read any
                // change made through it.
                argument = replacement;
            }
        }
    }

    /// <summary>
    /// After _g462._g468 runs, four C# keywords are mapped to Java types: bool to boolean, decimal
    /// to java.math.BigDecimal, object to Object, and string to String.
    /// </summary>
    internal static void ConvertBuiltInTypes(ref string text)
    {
        _g462._g468(ref text);
        _g1363._g1393(ref text, "bool", "boolean", true, false, true);
        _g1363._g1393(ref text, "decimal", "java.math.BigDecimal", true, false, true);
        _g1363._g1393(ref text, "object", "Object", true, false, true);
        _g1363._g1393(ref text, "string", "String", true, false, true);
    }

    /// <summary>
    /// Removes the attribute text from the line and splits it on commas. When _g544._g549 is set,
    /// every part is kept. Otherwise Flags and Obsolete (four spellings each) and Serializable and
    /// NonSerialized (two spellings each) are turned into out flags and dropped from the text. Kept
    /// parts are wrapped in square brackets.
    /// </summary>
    internal static void ExtractAttributes(ref string line, out string attributes, out bool isObsolete, out bool isSerializable, out bool isNonSerialized, out bool isFlags)
    {
        isObsolete = false;
        isSerializable = false;
        isNonSerialized = false;
        isFlags = false;

        string attributeText;
        ElvaLin_g265._g271(ref line, out attributeText);
        string[] parts = _g1363._g1397(attributeText, ',');
        attributes = "";
        for (int i = 0; i < parts.Length; i++)
        {
            string part = parts[i].Trim();
            // In this branch nothing is dropped, so the position index alone decides where the
            // separator goes.
            if (_g544._g549)
            {
                if (i > 0)
                    attributes += ", ";
                attributes += part;
            }
            else
            {
                // Parts are matched on the name that _g709._g718 reads from them. If the first
                // part reads as "Obsolete" and a second part "X" matches no case, the result is
                // isObsolete true and attributes "[X]".
                switch (_g709._g718(part))
                {
                    case "Flags":
                    case "System.Flags":
                    case "FlagsAttribute":
                    case "System.FlagsAttribute":
                        isFlags = true;
                        continue;
                    case "Obsolete":
                    case "System.Obsolete":
                    case "ObsoleteAttribute":
                    case "System.ObsoleteAttribute":
                        isObsolete = true;
                        continue;
                    case "Serializable":
                    case "System.Serializable":
                        isSerializable = true;
                        continue;
                    case "NonSerialized":
                    case "System.NonSerialized":
                        isNonSerialized = true;
                        continue;
                }
                // The separator depends on what has already been added, so the text never begins
                // with ", " even if the first attribute was removed.
                if (attributes.Length > 0)
                    attributes += ", ";
                attributes += part;
            }
        }

        // If nothing is left, attributes stays empty and no keyword conversion runs.
        if (attributes.Length > 0)
        {
            attributes = "[" + attributes + "]";
        }
        else
        {
            return;
        }

        // The kept attribute text goes through the same keyword conversion as other code, so type
        // names inside attribute arguments are converted too.
        ConvertBuiltInTypes(ref attributes);
    }

    /// <summary>
    /// Pops blocks off the caller's stack; the shown code never pushes them back. Each popped block
    /// is recorded in a new queue entry that takes its two fields. The out flags are reset by every
    /// CheckBlock call, so they describe only the last block examined. For example, an if block
    /// that lets the search continue, followed by a class block, ends with inClass true.
    /// </summary>
    internal static void FindEnclosingBlock(Stack<_g1722> blocks, List<string> lines, int index, bool reprocessing, Queue<_g1718> visitedBlocks, out bool inClass, out bool inStruct, out bool inMethod, out bool inEnum, out bool inInterface, out bool inNamespace, ref bool checkEnum, ref bool checkInterface)
    {
        inClass = false;
        inStruct = false;
        inMethod = false;
        inEnum = false;
        inInterface = false;
        inNamespace = false;
        bool firstPass = true;
        // The queue is cleared on entry, so it only ever describes the blocks popped in this call.
        visitedBlocks.Clear();

        while (true)
        {
            // An empty stack ends the search with every flag still false.
            if (blocks.Count == 0)
                return;

            // The queue holds one entry per popped block, so once two blocks have been examined
            // the next iteration goes straight to the break, and only a single further block is
            // examined.
            if (visitedBlocks.Count < 2)
            {
                _g1718 entry = new _g1718();
                visitedBlocks.Enqueue(entry);

                _g1722 block = blocks.Pop();

                bool keepSearching;
                // The conditional expression passes reprocessing on the first pass only; the
                // further block is checked with false.
                CheckBlock(block, lines, index, (!firstPass ? false : reprocessing), out keepSearching, out inClass, out inStruct, out inMethod, out inEnum, out inInterface, out inNamespace, ref checkEnum, ref checkInterface);

                entry._g1719 = block._g1719;
                entry.ElvaLin_g1720 = block._g1724;

                // CheckBlock stops the search only for if/else-if or try/catch blocks whose next
                // line matches. Every other block lets the loop continue until the two-block
                // limit.
                if (keepSearching)
                {
                    firstPass = false;
                    continue;
                }
            }
            break;
        }
    }

    /// <summary>
    /// Sets the out flags for one block and decides whether the search should go on to the next
    /// block out. It first resets every flag and sets keepSearching to true.
    /// </summary>
    private static void CheckBlock(_g1722 block, List<string> lines, int index, bool reprocessing, out bool keepSearching, out bool inClass, out bool inStruct, out bool inMethod, out bool inEnum, out bool inInterface, out bool inNamespace, ref bool checkEnum, ref bool checkInterface)
    {
        inClass = false;
        inStruct = false;
        inMethod = false;
        inEnum = false;
        inInterface = false;
        inNamespace = false;
        keepSearching = true;

        // While reprocessing, a block not in the WaitingForClosingBrace state is skipped with
        // keepSearching still true.
        if (reprocessing && block._g1723 != _g261.WaitingForClosingBrace)
            return;

        int nextLine;
        switch (block._g1719)
        {
            case BlockType.IfBlock:
            case BlockType.ElseIfBlock:
                // _g1248._g1276 finds the line after index that is to be checked. A result of -1
                // means there is no such line, and the search continues.
                nextLine = _g1248._g1276(lines, index + 1);
                if (nextLine > -1 && _g1363.ElvaLin_g1375(lines[nextLine].Trim(), _g1806._g1821, false, true))
                {
                    keepSearching = false;
                }
                break;

            case BlockType.TryBlock:
            case BlockType.CatchBlock:
                nextLine = _g1248._g1276(lines, index + 1);
                // A try or catch block stops the search when the next line matches either
                // _g1806._g1813 or _g1806.ElvaLin_g1830.
                if (nextLine > -1 && (_g1363.ElvaLin_g1375(lines[nextLine].Trim(), _g1806._g1813, false, true) || _g1363.ElvaLin_g1375(lines[nextLine].Trim(), _g1806.ElvaLin_g1830, false, true)))
                {
                    keepSearching = false;
                }
                break;

            case BlockType.MethodBlock:
            case BlockType.OperatorBlock:
                inMethod = true;
                break;

            case BlockType.EnumBlock:
                // Entering an enum block clears the caller's checkEnum, and an interface block
                // likewise clears checkInterface below. Both are ref parameters, so the change
                // reaches the caller.
                checkEnum = false;
                inEnum = true;
                break;

            case BlockType.InterfaceBlock:
                checkInterface = false;
                inInterface = true;
                break;

            case BlockType.ClassBlock:
                inClass = true;
                break;

            case BlockType.StructBlock:
                inStruct = true;
                break;

            case BlockType.NamespaceBlock:
                inNamespace = true;
                break;
        }
    }

    /// <summary>
    /// Rewrites a C# property's get/set block in place as method declarations. The closing line
    /// found by ElvaLin_g265.ElvaLin_g275 and the first lone "{" become "ignore". The first getter
    /// line and the first setter line become declarations. Lines in accessor bodies are shifted
    /// left by the extra indentation. If endIndex is -1, the loop does not run and nothing is
    /// changed.
    /// </summary>
    internal static void ConvertPropertyAccessors(List<string> lines, int index, string propertyName, string dataType, string parameters, string accessModifier, string indent, bool isFinal, bool isSynchronized, bool isAbstract, bool isObsolete, bool isStatic)
    {
        int endIndex = ElvaLin_g265.ElvaLin_g275(lines, index);
        if (endIndex > -1)
            lines[endIndex] = "ignore";

        int indentLength = indent.Length;
        int accessorIndentLength = 0;

        // Each modifier is added with a trailing space, always in the order static, final,
        // synchronized, abstract.
        string modifiers = (isStatic ? _g1806.ElvaLin_g1865 + " " : "") + (isFinal ? _g1806.ElvaLin_g1875 + " " : "") + (isSynchronized ? _g1806._g1863 + " " : "") + (isAbstract ? _g1806._g1853 + " " : "");
        bool openingBraceFound = false;
        bool getterFound = false;
        bool setterFound = false;
        for (int i = index + 1; i < endIndex; i++)
        {
            string current = lines[i].TrimEnd();
            string comment;
            _g1248.ElvaLin_g1270(ref current, out comment);
            if (!openingBraceFound && current.Trim() == "{")
            {
                lines[i] = "ignore";
                openingBraceFound = true;
            }
            else
            {
                bool getterConverted = false;
                // A bare accessor keyword uses the property's own access modifier. A line that
                // only contains the keyword somewhere takes its modifier from _g171.ElvaLin_g190
                // instead.
                if (!getterFound && current.Trim() == _g1806._g1834)
                {
                    string getter = indent + accessModifier + " " + modifiers + dataType + " " + _g1806._g1834;
                    if (isObsolete)
                        getter = indent + "[Obsolete()]" + getter.TrimStart();
                    lines[i] = getter;
                    getterConverted = true;
                }
                else if (!getterFound && _g1363.ElvaLin_g1400(current, _g1806._g1834, 0, false, true) > -1)
                {
                    string accessorModifier = _g171.ElvaLin_g190(current);
                    string getter = indent + accessorModifier + " " + modifiers + dataType + " " + _g1806._g1834;
                    if (isObsolete)
                        getter = indent + "[Obsolete()]" + getter.TrimStart();
                    lines[i] = getter;
                    getterConverted = true;
                }

                if (getterConverted)
                {
                    getterFound = true;
                    accessorIndentLength = _g1363.ElvaLin_g1370(current).Length;
                    // A leading '@' is removed from the name. For "@Count" with no parameters, the
                    // getter ends in "Count()".
                    lines[i] += propertyName.TrimStart(new char[] { '@' }) + "(" + parameters + ")";
                }
                else
                {
                    bool setterConverted = false;
                    if (!setterFound && current.Trim() == _g1806._g1864)
                    {
                        string setter = indent + accessModifier + " " + modifiers + _g1806._g1876 + " " + _g1806._g1864;
                        if (isObsolete)
                            setter = indent + "[Obsolete()]" + setter.TrimStart();
                        lines[i] = setter;
                        setterConverted = true;
                    }
                    else if (!setterFound && _g1363.ElvaLin_g1400(current, _g1806._g1864, 0, false, true) > -1)
                    {
                        string accessorModifier = _g171.ElvaLin_g190(current);
                        string setter = indent + accessorModifier + " " + modifiers + _g1806._g1876 + " " + _g1806._g1864;
                        if (isObsolete)
                            setter = indent + "[Obsolete()]" + setter.TrimStart();
                        lines[i] = setter;
                        setterConverted = true;
                    }

                    if (setterConverted)
                    {
                        setterFound = true;
                        accessorIndentLength = _g1363.ElvaLin_g1370(current).Length;
                        // The setter takes the property's parameters first and then the value
                        // parameter. With parameters "int i" and dataType "String", this gives
                        // "Count(int i, String " followed by _g1806._g1874 and ")".
                        lines[i] += propertyName.TrimStart(new char[] { '@' }) + "(" + (parameters.Length > 0 ? parameters + ", " : "") + dataType + " " + _g1806._g1874 + ")";
                    }
                    else if (accessorIndentLength > indentLength)
                    {
                        int currentIndent = current.Length - current.TrimStart().Length;
                        int excessIndent = accessorIndentLength - indentLength;
                        if (currentIndent >= excessIndent)
                        {
                            int newIndent = currentIndent - excessIndent;
                            // Indentation is measured on the trimmed line with its comment split
                            // off. The rewrite, however, keeps the original line's full text,
                            // including that comment.
                            lines[i] = new string(' ', newIndent) + lines[i].TrimStart();
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Converts C# constraint clauses into Java bounds inside the type parameter list. Nothing
    /// changes unless _g1353._g1357 matches the declaration against _g1806._g1877.
    /// </summary>
    internal static void AddGenericConstraints(ref string typeParameters, string declaration)
    {
        if (!_g1353._g1357(declaration, _g1806._g1877))
            return;

        string result = "<";
        // Parameter names are the comma-separated contents of the first angle-bracket pair in
        // typeParameters.
        string[] parameterNames = _g1363._g1397(_g102._g103(typeParameters, 0, BracketType.Angle), ',');
        for (int i = 0; i < parameterNames.Length; i++)
        {
            string parameterName = parameterNames[i].Trim();
            if (i > 0)
                result += ", ";
            result += parameterName;

            // The clause text for a parameter starts after the first colon that follows the clause
            // keyword plus the name. It ends where the next clause keyword begins, or at the end
            // of the declaration.
            int clauseIndex = _g1363.ElvaLin_g1400(declaration, _g1806._g1877 + " " + parameterName, 0, false, true);
            if (clauseIndex > -1)
            {
                int colonIndex = _g1353._g1359(declaration, ":", clauseIndex);
                if (colonIndex > -1)
                {
                    string constraintText;
                    int nextClauseIndex = _g1363.ElvaLin_g1400(declaration, _g1806._g1877, colonIndex, false, true);
                    if (nextClauseIndex > -1)
                    {
                        constraintText = declaration.Substring(colonIndex + 1, nextClauseIndex - colonIndex - 1).Trim();
                    }
                    else
                    {
                        constraintText = declaration.Substring(colonIndex + 1).Trim();
                    }

                    if (constraintText.Length > 0)
                    {
                        string bounds = "";
                        string[] constraints = _g1363._g1397(constraintText, ',');
                        int boundCount = 0;
                        for (int j = 0; j < constraints.Length; j++)
                        {
                            string constraint = constraints[j].Trim();
                            if (constraint == "class")
                                continue;
                            if (constraint == "new()" || constraint == "struct")
                            {
                                _g921._g942(CommentKind.ToDo, "The C# '" + constraint + "' constraint has no equivalent in Java:");
                                _g921._g947();
                            }
                            else
                            {
                                boundCount++;
                                if (boundCount > 1)
                                {
                                    bounds += " & ";
                                }
                                // For T with constraints "class, Foo, Bar", the result is T, then
                                // _g1806._g1826, then "Foo & Bar". Parameters without clauses are
                                // kept bare.
                                bounds += constraint;
                            }
                        }

                        if (bounds.Length > 0)
                        {
                            result += " " + _g1806._g1826 + " " + bounds;
                        }
                    }
                }
            }
        }
        result += ">";
        typeParameters = result;
    }

    /// <summary>
    /// Splits a declaration line into a type, an optional generic part, an optional array part and
    /// one or more declared names. For var, the type is inferred from the initializer. It returns
    /// false when no type or name can be read, and out values set up to that point remain.
    /// </summary>
    internal static bool ParseDeclaration(string line, bool isField, List<string> lines, int index, out string declaredType, out string dataType, out string arrayPart, out List<string> names, out string genericPart, out bool isImplicitlyTyped, out _g553 specialType)
    {
        declaredType = "";
        dataType = "";
        arrayPart = "";
        names = new List<string>();
        genericPart = "";
        isImplicitlyTyped = false;
        specialType = _g553.None;

        line = line.Trim();
        int spaceIndex;
        string word;
        bool isModifier;
        // For fields, leading words are stripped while they match one of seven modifiers: six
        // _g1806 constants or "volatile". A word containing '<' is never treated as a modifier.
        // For other declarations, only _g1806._g1829 is stripped.
        if (isField)
        {
            while ((spaceIndex = _g1363._g1399(line, ' ', 0)) > -1)
            {
                word = line.Substring(0, spaceIndex);
                isModifier = false;
                if (!word.Contains("<"))
                    if (word == _g1806._g1858 || word == _g1806._g1856 || word == _g1806._g1842 || word == _g1806._g1857 || word == _g1806._g1829 || word == _g1806.ElvaLin_g1865 || word == "volatile")
                        isModifier = true;

                if (!isModifier)
                    break;

                line = line.Substring(word.Length + 1);
            }
        }
        else
        {
            while ((spaceIndex = _g1363._g1399(line, ' ', 0)) > -1)
            {
                word = line.Substring(0, spaceIndex);
                isModifier = false;
                if (word == _g1806._g1829)
                    isModifier = true;

                if (!isModifier)
                    break;

                line = line.Substring(word.Length + 1);
            }
        }

        declaredType = _g709._g718(line);
        if (declaredType.Length == 0)
        {
            return false;
        }

        string remainder = line.Substring(declaredType.Length);
        int openIndex;
        int closeIndex;
        if (_g1353.ElvaLin_g1355(remainder.TrimStart(), '<'))
        {
            openIndex = _g1363._g1399(remainder, '<', 0);
            if (openIndex > -1)
            {
                closeIndex = _g102._g119(remainder, openIndex);
                genericPart = "<" + _g102._g103(remainder, openIndex, closeIndex) + ">";

                // For a nested type after the generic arguments, such as "<K, V>.Inner x", the
                // generic part becomes "<K, V>." followed by what _g709._g718 reads.
                if (remainder.Length > closeIndex + 1 && remainder[closeIndex + 1] == '.')
                {
                    string nestedType = _g709._g718(remainder.Substring(closeIndex + 2));
                    genericPart += "." + nestedType;
                    // The nested name lies after closeIndex, so removing it first keeps openIndex
                    // and closeIndex valid for the removal on the next step.
                    remainder = remainder.Remove(closeIndex + 1, nestedType.Length + 1);
                }

                remainder = remainder.Remove(openIndex, 1 + closeIndex - openIndex);
            }
            else
                genericPart = "";
        }

        if (_g1353.ElvaLin_g1355(remainder.TrimStart(), '['))
        {
            openIndex = _g1353._g1361(remainder, '[');

            closeIndex = _g102._g118(remainder, openIndex, BracketType.Square);

            if (closeIndex > -1)
            {
                arrayPart = remainder.Substring(openIndex, 1 + closeIndex - openIndex);
                remainder = remainder.Substring(closeIndex + 1);
            }
        }
        else if (!_g1353.ElvaLin_g1355(remainder, ' '))
        {
            return false;
        }

        if (declaredType == "var")
        {
            isImplicitlyTyped = true;
            dataType = "var";
        }
        else
        {
            dataType = _g1698._g1712(declaredType);
        }

        string[] declarators;
        if (dataType == "var")
        {
            // A var declaration is not split on commas, so the whole remainder, including commas
            // inside its initializer, is one declarator.
            declarators = new string[] { remainder };
        }
        else
        {
            declarators = _g1363._g1397(remainder, ',');
        }

        for (int i = 0; i < declarators.Length; i++)
        {
            string declarator = declarators[i].Trim();
            string name = _g709._g717(declarator);
            if (name.Length == 0)
            {
                return false;
            }
            names.Add(name);

            if (dataType == "var")
            {
                string afterName = declarator.Trim().Substring(name.Length);
                if (_g1353.ElvaLin_g1355(afterName.TrimStart(), '='))
                {
                    int equalsIndex = _g1353._g1361(afterName, '=');
                    string initializer = afterName.Substring(equalsIndex + 1).Trim().TrimEnd(new char[] { ';' });
                    string inferredType, inferredGenerics, inferredArray;
                    // When inference succeeds, its type, generic and array parts replace the var
                    // values. When it fails, an ImplicitTyping issue is recorded and dataType
                    // stays "var".
                    if (_g1442._g97(initializer, true, out inferredType, out inferredGenerics, out inferredArray))
                    {
                        inferredType = _g462._g536(inferredType);
                        declaredType = inferredType;
                        dataType = inferredType;
                        genericPart = inferredGenerics;
                        arrayPart = inferredArray;
                    }
                    else
                    {
                        _g921._g942(ConversionIssue.ImplicitTyping);
                    }
                }
            }
            else if (dataType == declaredType)
            {
                specialType = _g554._g556(declaredType, name, lines, index);
                if (specialType != _g553.None)
                    dataType = _g554.ElvaLin_g555(specialType);
            }
        }

        return true;
    }

    /// <summary>
    /// Chooses a conversion from the argument count, not counting the last argument when
    /// hasTrailingArgument is set. Two arguments mean an input and an output. One argument is
    /// either a .csproj path, which is stored before returning, or a project group. Any other count
    /// does nothing.
    /// </summary>
    internal static void ProcessCommandLine(string[] args, List<string> extraArguments, List<string> errorMessages, bool hasTrailingArgument)
    {
        int argumentCount;
        if (hasTrailingArgument)
        {
            argumentCount = args.Length - 1;
        }
        else
        {
            argumentCount = args.Length;
        }
        if (argumentCount == 2)
        {
            if (_g1363._g1376(args[0].Trim(), ".csproj", false, false))
            {
                string projectPath = Path.GetFullPath(args[0].Trim());
                string outputPath = Path.GetFullPath(args[1].Trim());
                AppUI.MainForm._g641 = projectPath;
                AppUI.MainForm._g643 = outputPath;

                string result = "";
                ElvaLin_g1145._g1148(projectPath, outputPath, false, "", extraArguments, errorMessages, ref result);
            }
            else if (Directory.Exists(args[0].Trim()))
            {
                string inputFolder = Path.GetFullPath(args[0].Trim());
                string outputPath = Path.GetFullPath(args[1].Trim());
                AppUI.MainForm._g642 = inputFolder;
                AppUI.MainForm._g643 = outputPath;

                string result = "";
                ElvaLin_g1145._g1149(inputFolder, outputPath, extraArguments, errorMessages, ref result);
            }
            else if (File.Exists(args[0].Trim()))
            {
                string inputFile = Path.GetFullPath(args[0].Trim());

                string contents;
                // An input file whose name matches _g1698._g1706 is read and converted in one
                // step. The result is written to the second argument, and the method returns.
                if (_g1363._g1376(inputFile, _g1698._g1706, false, false))
                {
                    string importPath = Path.GetFullPath(args[0].Trim());
                    string outputPath = Path.GetFullPath(args[1].Trim());
                    _g124._g126 = Path.GetDirectoryName(importPath);

                    _g566._g568(importPath, out contents);

                    AppUI.MainForm._g649 = contents;

                    ElvaLin_g1145._g1147(false);
                    _g566._g576(outputPath, AppUI.MainForm.ElvaLin_g650);
                    return;
                }

                // Any other input file is read as a list of paths, one per line. Trailing '\r' is
                // removed from each path, and paths that do not exist are reported on the console
                // and skipped.
                _g566._g568(inputFile, out contents);
                List<string> listedFiles = new List<string>();
                listedFiles.AddRange(_g1363._g1372(contents));

                List<string> filesToConvert = new List<string>();
                int fileIndex;
                string filePath;
                for (fileIndex = 0; fileIndex < listedFiles.Count; fileIndex++)
                {
                    filePath = listedFiles[fileIndex].TrimEnd(new char[] { '\r' });
                    if (!filesToConvert.Contains(filePath))
                    {
                        filePath = Path.GetFullPath(filePath);

                        if (File.Exists(filePath))
                        {
                            filesToConvert.Add(filePath);
                        }
                        else
                        {
                            Console.WriteLine("The file " + filePath + " does not exist - omitting from conversion.");
                        }
                    }
                }

                string outputFolder = Path.GetFullPath(args[1].Trim());

                // If _g566._g583 fails for the output folder, nothing is converted.
                if (!_g566._g583(outputFolder, ""))
                    return;

                try
                {
                    int startTime = Environment.TickCount;

                    _g921.ElvaLin_g935();
                    Initialize();

                    if (App._g12)
                    {
                        // When App._g12 is set, App.ElvaLin_g25 must accept the file list or the
                        // run stops. The finally block still runs in that case.
                        if (!App.ElvaLin_g25(filesToConvert, _g1143.Folders))
                            return;
                    }

                    int issueCount;
                    _g1614._g1628(filesToConvert, "", outputFolder, out issueCount, null, errorMessages, false, false, "", true);

                    // App.ElvaLin_g15 marks a cancelled run. The finally block below clears it on
                    // every way out of the try, including the early returns.
                    if (App.ElvaLin_g15)
                    {
                        Console.WriteLine("The command line conversion was cancelled.");
                        return;
                    }

                    if (ElvaLin_g1145._g1151)
                    {
                        ElvaLin_g1145._g1153();
                    }
                    else
                    {
                        // The start tick count and the issue count go to _g636. The issue message
                        // is printed only when at least one issue was found.
                        AppUI.MainForm._g636(startTime, issueCount);
                        if (issueCount > 0)
                        {
                            Console.WriteLine(_g921._g949);
                            AppUI._g1499();
                        }
                    }
                }
                finally
                {
                    App.ElvaLin_g15 = false;
                }
            }
        }
        else if (argumentCount == 1)
        {
            string inputPath = args[0].Trim();
            if (_g1353._g1358(inputPath, ".csproj"))
            {
                AppUI.MainForm._g641 = Path.GetFullPath(inputPath);
                // A single .csproj argument only stores its full path and clears AppUI._g1494. No
                // conversion starts here.
                AppUI._g1494 = false;
                return;
            }
            else
            {
                string projectGroupPath = inputPath;

                if (TorbeLio.ProjectGroupExists(projectGroupPath))
                {
                    string result = "";
                    ElvaLin_g1145.ElvaLin_g1150(projectGroupPath, extraArguments, errorMessages, ref result);
                }
                else
                {
                    AppUI.DisplayToMessageBoxOrConsole("The project group specified does not exist.");
                }
            }
        }
    }
}
