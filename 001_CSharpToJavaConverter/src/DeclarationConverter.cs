internal static partial class DeclarationConverter
{
    internal static void ConvertRefOutArguments(ref string line, System.Text.StringBuilder output, System.Collections.Generic.List<string> lines, ref int lineIndex, System.Collections.Generic.Dictionary<string, int> counters, string context, bool firstOption, bool secondOption, out bool lineChanged, string methodContext)
    {
        // This method handles "out" and "ref" arguments when calling a method.
        lineChanged = false;
        // Set through z_a937.z_a939 when it writes to output; it decides, after both scans,
        // whether z_a937.z_a940 must also see the line.
        bool outputAdded = false;

        string[] keywords = {"out", "ref"};
        for (int k = 0; k < keywords.Length; k++)
        {
            bool unresolved = false;
            int index = -1;
            // Each search starts one character past the previous hit, so the same occurrence is
            // not found again. Because the argument list may be rewritten inside the loop, the
            // next search runs on the updated text. A negative result ends the scan for this
            // keyword.
            while ((index = z_a649.z_a702(line, keywords[k], index + 1, false, true)) > -1)
            {
                // A keyword counts only when z_a726 accepts its position for round brackets. The
                // character z_a732 reports just before it must also be '(' or ',', so the keyword
                // begins an argument.
                if (z_a649.z_a726(line, index, BracketType.Round))
                {
                    char previous = z_a649.z_a732(line, index - 1);
                    // A keyword found after any other character is ignored, and the search moves
                    // on past it.
                    if (previous == '(' || previous == ',')
                    {
                        // openParen and closeParen bound the whole argument list of the call. The
                        // entire list between them is rebuilt, not only the keyword argument.
                        int openParen = z_a649.z_a709(line, index, BracketType.Round);
                        if (openParen > -1)
                        {
                            int closeParen = z_a649.z_a710(line, openParen, BracketType.Round);
                            if (closeParen > -1)
                            {
                                // An empty list, such as in "Foo()", has nothing to rewrite and is
                                // skipped.
                                string arguments = z_a649.z_a742(line, openParen, BracketType.Round).Trim();
                                if (arguments.Length > 0)
                                {
                                    // Splitting is done by z_a700 on commas. Each piece is handled
                                    // on its own and then joined back in its original order.
                                    string[] argumentItems = z_a649.z_a700(arguments, ',');
                                    string newArguments = "";
                                    // Rebuilt arguments are always joined with ", ", so the
                                    // spacing between arguments in the output is normalized
                                    // whatever the input had.
                                    for (int i = 0; i < argumentItems.Length; i++)
                                    {
                                        if (i > 0)
                                        {
                                            newArguments += ", ";
                                        }
                                        string argument = argumentItems[i].Trim();
                                        // Only an argument whose trimmed text begins with one of
                                        // the two keyword constants followed by a space is
                                        // rewritten. Every other argument is copied unchanged.
                                        if (argument.StartsWith(z_a1125.z_a1180 + " ") || argument.StartsWith(z_a1125.z_a1172 + " "))
                                        {
                                            // A C# out or ref argument.
                                            string expression = argument.Substring(4);
                                            // Determine if the expression being passed is a simple reference.
                                            string reference = z_a649.z_a736(expression);
                                            // This lets a by-reference parameter that was already
                                            // wrapped earlier be passed on again: it is looked up
                                            // under its own bare name.
                                            if (reference.EndsWith("." + JavaTargetHelperClasses.ArgValueName))
                                            {
                                                // arg1.Value -> arg1
                                                reference = reference.Substring(0, reference.Length - ("." + JavaTargetHelperClasses.ArgValueName).Length);
                                            }
                                            // A non-empty type from z_a1309.z_a1328 means the
                                            // reference is a recorded variable and can be
                                            // converted here. An empty result sends the argument
                                            // to the unresolved branch.
                                            string variableType = z_a1309.z_a1328(reference);
                                            if (variableType.Length > 0)
                                            {
                                                // Yes. (Don't use a RefObject)
                                                string variableSuffix = z_a1309.z_a1325(reference);
                                                // converted starts as the bare expression and is
                                                // replaced by z_a937.z_a939. shift receives how far
                                                // that call moved text in line, so the saved bracket
                                                // positions can be corrected before the list is
                                                // spliced back.
                                                string converted = expression;
                                                int shift = 0;
                                                z_a937.z_a939(ref converted, argument, variableType + variableSuffix, ref line, ref shift, output, lines, ref lineIndex, counters, context, firstOption, secondOption, ref lineChanged, ref outputAdded);
                                                // Without this correction, the final splice would
                                                // replace the wrong span whenever z_a937.z_a939
                                                // inserted text before the call. For example, 12
                                                // inserted characters move openParen from 20 to 32
                                                // and closeParen from 35 to 47.
                                                if (shift != 0)
                                                {
                                                    openParen += shift;
                                                    closeParen += shift;
                                                }
                                                // The rewritten argument takes the place of the
                                                // whole keyword argument, keyword included.
                                                newArguments += converted;
                                            }
                                            else
                                            {
                                                // No.
                                                newArguments += argument;
                                                unresolved = true;
                                            }
                                        }
                                        else
                                        {
                                            // Do nothing.
                                            newArguments += argument;
                                        }
                                    }
                                    // Replaces exactly the characters strictly between the
                                    // brackets. With '(' at 10 and ')' at 25, the 14 characters
                                    // starting at 11 are replaced by the rebuilt list.
                                    z_a649.z_a689(ref line, openParen + 1, closeParen - openParen - 1, newArguments);
                                }
                            }
                        }
                    }
                }
            }

            if (unresolved)
            {
                z_a513.z_a526(CommentKind.ToDo, "The following method call contained an unresolved '" + keywords[k] + "' keyword - these cannot be converted using the 'RefObject' helper class unless the method is within the code being modified:");
            }
        }

        // Runs only when something was written to output and the line, after its indentation,
        // begins with the keyword z_a1125.z_a1182 and a space. z_a937.z_a940 then gets the line,
        // the line list, the index and methodContext.
        if (outputAdded && line.TrimStart(new char[0]).StartsWith(z_a1125.z_a1182 + " "))
        {
            z_a937.z_a940(ref line, lines, ref lineIndex, methodContext);
        }
    }

    internal static void ConvertPreprocessorDirective(ref string line)
    {
        // This method handles the "#" and "#undef" keywords.
        if (line.TrimStart(new char[0]).StartsWith("# "))
        {
            // Only a line that begins with "# " after its indentation loses that space, so "# if"
            // becomes "#if".
            z_a649.z_a690(ref line, "# ", "#", false, false, true);
        }
        // This runs independently of the step above, so a line can receive both changes.
        z_a649.z_a690(ref line, "#undef", "#undefine", true, false, true);
    }

    /// <summary>
    /// Hands the line to z_a265.z_a310, which may rewrite it in place.
    /// </summary>
    internal static void ApplyLineConversion(ref string line)
    {
        z_a265.z_a310(ref line);
    }

    /// <summary>
    /// Adds a default access modifier when z_a65.z_a81 finds none. Nested types get z_a1125.z_a1162
    /// and others get z_a1125.z_a1176, inserted after the original indentation. When a modifier
    /// exists, the pair z_a1177 followed by z_a1162 is reduced to z_a1177 alone. With addDefault
    /// false and no modifier, the line is left unchanged.
    /// </summary>
    internal static void FixInternalModifier(ref string line, bool isNested, bool addDefault)
    {
        // Adds a default access modifier when there is none.
        if (z_a65.z_a81(line).Length == 0)
        {
            // The default modifier is added only when the caller asks for it. Every caller in this
            // class passes true.
            if (addDefault)
            {
                if (isNested)
                {
                    // The indentation from z_a649.z_a663 is kept and the rest of the line is
                    // left-trimmed, so the new modifier sits between them with exactly one space
                    // after it.
                    line = z_a649.z_a663(line) + z_a1125.z_a1162 + " " + line.TrimStart(new char[0]);
                }
                else
                {
                    line = z_a649.z_a663(line) + z_a1125.z_a1176 + " " + line.TrimStart(new char[0]);
                }
            }
        }
        else if (z_a649.z_a702(line, z_a1125.z_a1177 + " " + z_a1125.z_a1162, 0, false, true) > -1)
        {
            // The two-word modifier is found as one phrase, so z_a1177 or z_a1162 on its own is
            // not touched by this step.
            z_a649.z_a692(ref line, z_a1125.z_a1177 + " " + z_a1125.z_a1162, z_a1125.z_a1177, false, false, true);
        }
    }

    /// <summary>
    /// Rewrites one declaration line in place. It reports the line's kind through blockType,
    /// isConstructor, isStaticConstructor and returnType. The steps run in a fixed order:
    /// constructor detection, modifier and generics handling, then a split into property, operator
    /// or method. Properties with accessors insert getter and setter lines into lines after
    /// lineIndex and return early. Every other path rebuilds the line from its modifier, type, name
    /// and a converted parameter list. refParameters is cleared on entry and collects the names of
    /// by-reference parameters.
    /// </summary>
    internal static void ConvertMethodDeclaration(ref string line, string methodName, string className, bool inInterface, bool isAbstract, bool isAutoProperty, bool noBody, System.Collections.Generic.List<string> refParameters, out BlockType blockType, System.Collections.Generic.List<string> lines, int lineIndex, bool registerParameters, bool unusedOption, out bool isStaticConstructor, bool isObsolete, out bool isConstructor, out string returnType)
    {
        // This method converts a method, property, operator or constructor declaration.
        refParameters.Clear();
        // These outs are given defaults first, so the early return for static constructors still
        // leaves every out value assigned.
        isStaticConstructor = false;
        isConstructor = false;
        returnType = "";

        // isStatic is read from the original line, before any modifier is rewritten below.
        bool isStatic = z_a989.z_a1023(line);

        // A constructor requires all of the following: a known class name that occurs on the line,
        // a methodName equal to it, and no z_a1171 keyword, which is the keyword that marks
        // operators further down.
        if (className.Length > 0 && z_a649.z_a702(line, className, 0, false, true) > -1 && z_a649.z_a702(line, z_a1125.z_a1171, 0, false, true) == -1 && className == methodName)
        {
            isConstructor = true;
            isStaticConstructor = isStatic;
        }
        else if (isStatic && className.Length == 0)
        {
            // With no class name, a static declaration with exactly two space-separated words
            // before '(' is taken as a constructor outside its class. For example, "static Foo()"
            // gives two words, while "static void Foo()" gives three.
            int parenIndex = line.IndexOf("(");
            if (parenIndex > -1 && z_a649.z_a699(line.Substring(0, parenIndex).Trim(), ' ').Length == 2)
            {
                isConstructor = true;
                isStaticConstructor = true;
                z_a513.z_a526(CommentKind.Warning, "The following constructor is declared outside of its associated class:");
                z_a513.z_a532();
            }
        }

        // Static constructors leave here with the line untouched apart from any warning. None of
        // the later rewriting applies to them.
        if (isStaticConstructor)
        {
            blockType = BlockType.MethodBlock;
            return;
        }

        // Interface members, abstract members and auto-properties always end with ';'. For
        // anything else, noBody alone decides.
        bool needsSemicolon = (inInterface || isAbstract || isAutoProperty ? true : noBody);

        // returnType keeps the type exactly as z_a65.z_a103 read it, before any Java mapping, even
        // though typeName is changed again later.
        string typeName = z_a65.z_a103(line);
        returnType = typeName;

        // Both flags are taken before z_a1183 is replaced on the next line. hadExtern therefore
        // still reflects the original text when it is passed to z_a937.z_a946 for properties
        // without accessors.
        bool hadExtern = z_a649.z_a702(line, z_a1125.z_a1183, 0, false, true) > -1;
        bool hasOtherModifier = z_a649.z_a702(line, z_a1125.z_a1173, 0, false, true) > -1;

        // The keyword and its trailing space are replaced as one unit, so no double space is left
        // behind.
        z_a649.z_a692(ref line, z_a1125.z_a1183 + " ", z_a1125.z_a1149 + " ", false, false, true);

        // Main is renamed both in the text and in methodName. The later comparison of the declared
        // name with methodName then sees them as equal and does not rename it back.
        if (methodName == "Main")
        {
            z_a649.z_a692(ref line, "Main", "main", false, false, true);
            methodName = "main";
        }

        // accessModifier is captured before FixInternalModifier edits the line. Outside
        // interfaces, a missing modifier becomes z_a1125.z_a1176, and this value later feeds
        // z_a937.z_a946.
        string accessModifier = z_a65.z_a81(line);
        if (accessModifier.Length == 0 && !inInterface)
        {
            accessModifier = z_a1125.z_a1176;
        }

        // Interface members keep their modifiers as written, and no default is added to them.
        if (!inInterface)
        {
            FixInternalModifier(ref line, false, true); // Fix "internal".
        }

        string genericParameters = "";
        string genericDeclaration = "";

        // Finds the method's own type parameters. z_a714 looks for '>' from openParen, or from the
        // last character when there is no parameter list. z_a711 then finds the '<' that matches
        // it.
        int openParen = z_a65.z_a99(line); // Method declaration "(" opening.
        int angleOpen, angleClose;
        if (openParen == -1)
        {
            angleClose = z_a649.z_a714(line, ">", line.Length - 1);
        }
        else
        {
            angleClose = z_a649.z_a714(line, ">", openParen);
        }
        if (angleClose > -1)
        {
            angleOpen = z_a649.z_a711(line, angleClose, BracketType.Angle); // Matching opening "<"
        }
        else
        {
            angleOpen = -1;
        }

        // When no '>' was found, angleOpen stays -1 and all generics handling for the method name
        // is skipped.
        if (angleOpen > -1)
        {
            int angleEnd = z_a649.z_a710(line, angleOpen, BracketType.Angle); // Last matching ">".
            if (angleEnd > -1)
            {
                // The angle group counts as the method's type parameters only if it ends at the
                // end of the line, or right before '(' with at most one space between. For
                // example, in "T Get<T>(int i)" the '>' sits at openParen - 1.
                if ((openParen == -1 && angleEnd == line.Length - 1) || (openParen > -1 && (angleEnd == openParen - 1 || angleEnd == openParen - 2)))
                {
                    genericParameters = line.Substring(angleOpen, 1 + angleEnd - angleOpen);
                    if (angleEnd != line.Length - 1)
                    {
                        line = line.Substring(0, angleOpen) + line.Substring(angleEnd + 1);
                    }
                    else
                    {
                        line = line.Substring(0, angleOpen);
                    }
                    genericDeclaration = genericParameters;
                    // A constraint clause starting at z_a1197 is cut off the line and merged into
                    // genericDeclaration by z_a937.z_a947. Only genericDeclaration carries it into
                    // the final text.
                    int constraintIndex = z_a649.z_a702(line, z_a1125.z_a1197, 0, false, true);
                    if (constraintIndex > -1)
                    {
                        string constraint = line.Substring(constraintIndex).Trim();
                        // The clause's trailing ';' is dropped when one will be appended at the
                        // end anyway, so the line cannot end with two.
                        if (needsSemicolon)
                        {
                            constraint = constraint.TrimEnd(';');
                        }
                        z_a937.z_a947(ref genericDeclaration, constraint);
                        line = line.Substring(0, constraintIndex).TrimEnd(new char[0]);
                    }
                }
                else
                {
                    // Otherwise the angle group belongs to some other type on the line. A group
                    // directly followed by '.' (as read by z_a731) is a member reference and is
                    // removed. Any other group gets a space forced after its '>'.
                    if (angleEnd + 1 < line.Length && line[angleEnd + 1] != ' ')
                    {
                        if (z_a649.z_a731(line, angleEnd + 1) == '.')
                        {
                            // A member reference within a generics class or method.
                            line.Substring(angleOpen, 1 + angleEnd - angleOpen);
                            line = line.Substring(0, angleOpen) + line.Substring(angleEnd + 1);
                        }
                        else
                        {
                            // Ensure there is a space after the ">".
                            line = line.Insert(angleEnd + 1, " ");
                        }
                    }
                }
            }
        }

        // A '<' that remains anywhere but position 0, for instance in a generic return type, gets
        // a space after its matching '>'. This keeps the type and the name as separate words when
        // the line is split later.
        if (line.IndexOf("<") > 0)
        {
            int firstAngle = line.IndexOf("<");
            int firstAngleEnd = z_a649.z_a710(line, firstAngle, BracketType.Angle);
            if (firstAngleEnd > -1)
            {
                if (firstAngleEnd + 1 < line.Length)
                {
                    if (line[firstAngleEnd + 1] != ' ')
                    {
                        // Ensure there is a space after the ">".
                        line = line.Insert(firstAngleEnd + 1, " ");
                    }
                }
            }
        }

        // Determine if this is a method declaration or a property.
        bool isProperty;
        // A line is a property only when it has neither z_a1196 nor z_a1171 and does not end in
        // ')' or ');'. So "int Count { get; }" is a property, while "int Count()" is not.
        if (z_a649.z_a702(line, z_a1125.z_a1196, 0, false, true) == -1 && z_a649.z_a702(line, z_a1125.z_a1171, 0, false, true) == -1)
        {
            if (line.EndsWith(")") || line.EndsWith(");"))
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

        // indent is taken once here and reused for every rebuilt declaration below.
        string indent = z_a649.z_a663(line);
        if (isProperty)
        {
            // The method is probably a property.
            blockType = BlockType.PropertyBlock;
            bool treatAsMethod = false;
            // A closing '}' means the accessors are on this line. z_a711 finds the '{' that
            // matches it, and z_a65.z_a104 reads from that text which of getter and setter are
            // absent.
            if (line.EndsWith("}"))
            {
                // This property declaration has a get/set.
                int braceIndex = z_a649.z_a711(line, line.Length - 1, BracketType.Curly); // Inside most "{".
                if (braceIndex > -1)
                {
                    string accessors = line.Substring(braceIndex);
                    bool noSetter, noGetter;
                    z_a65.z_a104(accessors, out noSetter, out noGetter);
                    // A ']' just before the accessors marks an indexer. Its name must end with
                    // z_a1125.z_a1189; otherwise treatAsMethod sends the line on to method
                    // handling.
                    if (z_a649.z_a732(line, braceIndex - 1) == ']')
                    {
                        // We must be an indexed property.
                        int bracketClose = line.LastIndexOf("]", braceIndex);
                        int bracketOpen = z_a649.z_a711(line, bracketClose, BracketType.Square);
                        if (bracketOpen > -1)
                        {
                            string indexerName = z_a649.z_a740(line.Substring(0, bracketOpen));
                            if (indexerName.EndsWith(z_a1125.z_a1189))
                            {
                                // insertIndex is advanced before each insert, so the new lines
                                // follow lineIndex in order, with the getter above the setter.
                                int insertIndex = lineIndex;
                                int nameIndex = line.LastIndexOf(indexerName, bracketOpen);
                                string indexParameters = z_a649.z_a742(line, bracketOpen, BracketType.Square).Trim();
                                if (!noGetter)
                                {
                                    // The getter keeps the text before the indexer name, adds
                                    // z_a1154 and z_a672 of z_a1164, and passes the index
                                    // parameters unchanged. For example, parameters "int i" end
                                    // the line with "(int i);".
                                    string getter = line.Substring(0, nameIndex) + z_a1125.z_a1154 + z_a649.z_a672(z_a1125.z_a1164) + "(" + indexParameters + ");";
                                    if (isObsolete)
                                    {
                                        getter = z_a649.z_a655 + "[Obsolete()]" + getter.TrimStart(new char[0]);
                                    }
                                    insertIndex++;
                                    lines.Insert(insertIndex, getter);
                                }
                                if (!noSetter)
                                {
                                    // The setter takes the text before the type, then z_a1196 and
                                    // z_a1184 with the adjusted name. Its parameters are the index
                                    // parameters plus one of typeName named z_a1194. If typeName
                                    // cannot be found before the name, the whole prefix up to the
                                    // name is used instead.
                                    int typeIndex = line.LastIndexOf(typeName, nameIndex);
                                    string setter;
                                    if (typeIndex > -1)
                                    {
                                        setter = z_a649.z_a655 + line.Substring(0, typeIndex).TrimStart(new char[0]) + z_a1125.z_a1196 + " " + z_a1125.z_a1184 + z_a649.z_a672(z_a1125.z_a1164) + "(" + indexParameters + ", " + typeName + " " + z_a1125.z_a1194 + ");";
                                    }
                                    else
                                    {
                                        setter = line.Substring(0, nameIndex) + z_a1125.z_a1196 + " " + z_a1125.z_a1184 + z_a649.z_a672(z_a1125.z_a1164) + "(" + indexParameters + ", " + typeName + " " + z_a1125.z_a1194 + ");";
                                    }
                                    if (isObsolete)
                                    {
                                        setter = z_a649.z_a655 + "[Obsolete()]" + setter.TrimStart(new char[0]);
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
                        // A regular property.
                        string propertyName = z_a649.z_a740(line.Substring(0, braceIndex));
                        // For auto-properties, a backing field is inserted first. It is named
                        // "private" plus the property name without '@', so "@Name" gives
                        // "privateName", and it gets z_a1185 when the property is static.
                        int insertIndex = lineIndex;
                        string fieldName = "";
                        if (isAutoProperty)
                        {
                            fieldName = "private" + propertyName.TrimStart(new char[] {'@'});
                            insertIndex++;
                            lines.Insert(insertIndex, z_a649.z_a655 + z_a1125.z_a1176 + " " + (isStatic ? (z_a1125.z_a1185 + " ") : "") + typeName + " " + fieldName + ";");
                        }

                        // Searching backwards from the brace finds the property's own name even if
                        // the same text appears earlier on the line.
                        int nameIndex = line.LastIndexOf(propertyName, braceIndex);
                        if (!noGetter)
                        {
                            string getter = z_a649.z_a655 + line.Substring(0, nameIndex).TrimStart(new char[0]) + z_a1125.z_a1154 + propertyName.TrimStart(new char[] {'@'}) + "()";
                            // An auto-property's getter takes its modifier from the accessor:
                            // "private get;" turns both other modifiers into z_a1176, and
                            // "protected get;" turns z_a1178 into z_a1177. The getter then gets a
                            // body. Other properties just end with ';'.
                            if (isAutoProperty)
                            {
                                if (line.Contains("private get;"))
                                {
                                    z_a649.z_a692(ref getter, z_a1125.z_a1178, z_a1125.z_a1176, false, false, true);
                                    z_a649.z_a692(ref getter, z_a1125.z_a1177, z_a1125.z_a1176, false, false, true);
                                }
                                else if (line.Contains("protected get;"))
                                {
                                    z_a649.z_a692(ref getter, z_a1125.z_a1178, z_a1125.z_a1177, false, false, true);
                                }
                            }
                            else
                            {
                                getter += ";";
                            }
                            if (isObsolete)
                            {
                                getter = z_a649.z_a655 + "[Obsolete()]" + getter.TrimStart(new char[0]);
                            }
                            insertIndex++;
                            lines.Insert(insertIndex, getter);
                            // The body consists of three inserted lines: '{', the z_a1182
                            // statement with the backing field (prefixed by z_a779.z_a814), and
                            // '}'. Each is placed after the line before it.
                            if (isAutoProperty)
                            {
                                // We must be a complex property.
                                insertIndex++;
                                lines.Insert(insertIndex, z_a649.z_a655 + "{");
                                insertIndex++;
                                lines.Insert(insertIndex, z_a649.z_a655 + z_a779.z_a814 + z_a1125.z_a1182 + " " + fieldName + ";");
                                insertIndex++;
                                lines.Insert(insertIndex, z_a649.z_a655 + "}");
                            }
                        }

                        // The setter is built in the same way as the getter. Its single parameter
                        // is named z_a1194, and an auto-property's body assigns that parameter to
                        // the backing field.
                        if (!noSetter)
                        {
                            int typeIndex = line.LastIndexOf(typeName, nameIndex);
                            string setter;
                            if (typeIndex > -1)
                            {
                                setter = z_a649.z_a655 + line.Substring(0, typeIndex).TrimStart(new char[0]) + z_a1125.z_a1196 + " " + z_a1125.z_a1184 + propertyName.TrimStart(new char[] {'@'}) + "(" + typeName + " " + z_a1125.z_a1194 + ")";
                                if (isAutoProperty)
                                {
                                    if (line.Contains("private set;"))
                                    {
                                        z_a649.z_a692(ref setter, z_a1125.z_a1178, z_a1125.z_a1176, false, false, true);
                                        z_a649.z_a692(ref setter, z_a1125.z_a1177, z_a1125.z_a1176, false, false, true);
                                    }
                                    else if (line.Contains("protected set;"))
                                    {
                                        z_a649.z_a692(ref setter, z_a1125.z_a1178, z_a1125.z_a1177, false, false, true);
                                    }
                                }
                                else
                                {
                                    setter += ";";
                                }
                            }
                            else
                            {
                                // This is the fallback used when typeName is not found before the
                                // name. It keeps the prefix up to the name and uses propertyName
                                // as it stands, including any '@'.
                                setter = line.Substring(0, nameIndex) + z_a1125.z_a1196 + " " + z_a1125.z_a1184 + propertyName + "(" + typeName + " " + z_a1125.z_a1194 + ");";
                            }
                            if (isObsolete)
                            {
                                setter = z_a649.z_a655 + "[Obsolete()]" + setter.TrimStart(new char[0]);
                            }
                            insertIndex++;
                            lines.Insert(insertIndex, setter);
                            if (isAutoProperty)
                            {
                                // We must be a complex property.
                                insertIndex++;
                                lines.Insert(insertIndex, z_a649.z_a655 + "{");
                                insertIndex++;
                                lines.Insert(insertIndex, z_a649.z_a655 + z_a779.z_a814 + fieldName + " = " + z_a1125.z_a1194 + ";");
                                insertIndex++;
                                lines.Insert(insertIndex, z_a649.z_a655 + "}");
                            }
                        }
                    }
                }
            }
            else
            {
                // This property declaration has no get/set.
                bool hasExtraModifier = z_a649.z_a702(line, z_a1125.z_a1195, 0, false, true) > -1;
                // hasExtraModifier is read first. Then "z_a1189 [" is squeezed to "z_a1189[" so
                // that a single search below finds the indexer form.
                z_a649.z_a690(ref line, z_a1125.z_a1189 + " [", z_a1125.z_a1189 + "[", false, false, true);
                // Both branches hand the declaration to z_a937.z_a946 together with the modifiers
                // gathered earlier. Indexers pass the name "Item" and their bracket text, and
                // plain properties pass methodName and no parameters.
                if (z_a649.z_a701(line, z_a1125.z_a1189 + "[", 0, false, true) > -1)
                {
                    // We must be the initial declaration for an indexed property.
                    int indexerStart = z_a649.z_a701(line, z_a1125.z_a1189 + "[", 0, false, true) + z_a1125.z_a1189.Length;
                    string indexParameters = z_a649.z_a742(line, indexerStart, BracketType.Square);
                    z_a937.z_a946(lines, lineIndex, "Item", typeName, indexParameters, accessModifier, z_a649.z_a655, hasExtraModifier, hadExtern, hasOtherModifier, isObsolete, isStatic);
                }
                else
                {
                    string propertyName = methodName;
                    z_a937.z_a946(lines, lineIndex, propertyName, typeName, "", accessModifier, z_a649.z_a655, hasExtraModifier, hadExtern, hasOtherModifier, isObsolete, isStatic);
                }
            }

            // Only indexers that failed the name check continue as methods. Every other property
            // path stops here, leaving line as it was rewritten so far.
            if (treatAsMethod)
            {
                blockType = BlockType.MethodBlock;
            }
            else
            {
                return; // We've been interpreted as a property so don't process any more.
            }
        }
        else if (z_a649.z_a702(line, z_a1125.z_a1171, 0, false, true) > -1)
        {
            // We must be an operator method.
            blockType = BlockType.OperatorBlock;
            string operatorName = methodName;
            if (operatorName == "true" || operatorName == "false" || z_a649.z_a702(line, z_a1125.z_a1158, 0, false, true) > -1 || z_a649.z_a702(line, z_a1125.z_a1145, 0, false, true) > -1)
            {
                z_a513.z_a526(CommentKind.ToDo, z_a392.z_a401);
            }
            else
            {
                z_a392.z_a405(ref line);
                methodName = z_a65.z_a106(line, z_a145.z_a184);
            }
        }
        else
        {
            blockType = BlockType.MethodBlock;
        }

        // Special handling for the "unsafe" modifier:
        RemoveUnsafeModifier(ref line);

        RemoveNewModifier(ref line); // Fix "new".

        // Determine parameter list:
        int parameterStart = z_a65.z_a99(line);
        // z_a65.z_a99 gives the position of the parameter list's '('. Without one, nothing below
        // runs and the line keeps its earlier edits.
        if (parameterStart > -1)
        {
            string declaration = line.Substring(0, parameterStart).Trim();

            // Use the converted method name.
            string declaredName = z_a649.z_a740(declaration);
            // When the name in the text differs from methodName, for example after an operator was
            // renamed, the text is replaced. parameterStart is then recomputed, because the
            // replacement can change the length of the line.
            if (declaredName != methodName)
            {
                string oldName = declaredName;
                z_a649.z_a690(ref line, oldName, methodName, false, false, true);
                parameterStart = z_a65.z_a99(line);
                declaration = line.Substring(0, parameterStart).Trim();
            }

            bool outsideClass = false;
            // With no class name, one word before '(' is always a constructor, while two words
            // count only when z_a392.z_a425 accepts the line.
            int wordCount = z_a649.z_a699(declaration, ' ').Length;
            if (className.Length == 0 && wordCount <= 2)
            {
                if (wordCount == 2)
                {
                    int publicIndex = z_a649.z_a702(line, z_a1125.z_a1185, 0);
                    if (z_a392.z_a425(line))
                    {
                        outsideClass = true;
                    }
                }
                else if (wordCount == 1)
                {
                    outsideClass = true;
                }
                if (outsideClass)
                {
                    z_a513.z_a526(CommentKind.Warning, "The following constructor is declared outside of its associated class:");
                    z_a513.z_a532();
                    isConstructor = true;
                }
            }
            // prefix is everything before the name; for "public int Sum" it is "public int".
            // Constructors use all of it as the modifier. Otherwise z_a145.z_a174 supplies the
            // type, which is assumed to sit at the end of prefix, and the rest is the modifier.
            string prefix = declaration.Substring(0, declaration.Length - methodName.Length).Trim();

            // For constructors, typeName is emptied, so the rebuilt line below has no return type.
            if (isConstructor)
            {
                // We must be a constructor.
                typeName = "";
                accessModifier = prefix.Substring(0, prefix.Length).Trim();
            }
            else
            {
                typeName = z_a145.z_a174(prefix);
                accessModifier = prefix.Substring(0, prefix.Length - typeName.Length).Trim();
            }
            if (accessModifier.Length == 0 && !inInterface)
            {
                accessModifier = z_a1125.z_a1176;
            }

            string parameterList = "";
            // The text between the round brackets, trimmed; an empty list leaves parameterList as
            // "".
            string parameters = z_a649.z_a742(line, parameterStart, BracketType.Round).Trim();
            if (parameters.Length > 0)
            {
                // The z_a1189 keyword and its space are cut from the front of an extension
                // method's parameters, and the first parameter is then converted like any other.
                bool isExtension = parameters.StartsWith(z_a1125.z_a1189 + " ");
                if (isExtension)
                {
                    parameters = parameters.Substring(z_a1125.z_a1189.Length + 1);
                    z_a513.z_a526(CommentKind.ToDo, "Extension methods are not available in Java:");
                    z_a513.z_a532();
                }
                string[] parameterItems = z_a649.z_a700(parameters, ',');
                // count is fixed at the start; items are modified in place as they are processed.
                for (int count = parameterItems.Length, i = 0; i < count; i++)
                {
                    // "__arglist" replaces the whole list, and the break skips every later
                    // parameter.
                    if (parameterItems[i].Trim() == "__arglist")
                    {
                        // Special handling for the optional "__arglist" styled parameter.
                        parameterList = "__arglist";
                        z_a513.z_a526(CommentKind.ToDo, "There is no equivalent to the undocumented C# '__arglist' keyword in Java:");
                        break;
                    }
                    else
                    {
                        // Handle optional parameters.
                        int equalsIndex = parameterItems[i].IndexOf('=');
                        // An '=' that z_a726 places outside round brackets starts a default value,
                        // so "int x = 5" becomes "int x". An '=' inside brackets belongs to an
                        // attribute argument and is kept.
                        if (equalsIndex > -1)
                        {
                            if (!z_a649.z_a726(parameterItems[i], equalsIndex, BracketType.Round)) // Exclude 'attribute(s)'.
                            {
                                // Optional parameters are not supported in Java - warn about this.
                                z_a513.z_a526(CommentKind.ToDo, "C# optional parameters are not converted to Java:");
                                z_a513.z_a532();
                                parameterItems[i] = parameterItems[i].Substring(0, equalsIndex).TrimEnd(new char[0]);
                            }
                        }
                        // The name is what z_a740 returns for the item; the type is whatever text
                        // precedes it.
                        string parameterName = z_a649.z_a740(parameterItems[i]);
                        z_a392.z_a400(parameterName);
                        string parameterType = parameterItems[i].Substring(0, parameterItems[i].Length - parameterName.Length).Trim();
                        string genericArguments;
                        // Generic arguments are taken out of the type and kept apart, so they can
                        // be put back after the base type is mapped. For example, "List<int>"
                        // gives the type "List" and the arguments "<int>".
                        int genericStart = z_a649.z_a701(parameterType, "<", 0);
                        if (genericStart > -1) // Special handling for generics parameter type names.
                        {
                            int genericEnd = z_a649.z_a710(parameterType, genericStart, BracketType.Angle);
                            genericArguments = parameterType.Substring(genericStart, 1 + genericEnd - genericStart);
                            if (genericEnd != parameterType.Length - 1)
                            {
                                parameterType = parameterType.Substring(0, genericStart) + parameterType.Substring(genericEnd + 1);
                            }
                            else
                            {
                                parameterType = parameterType.Substring(0, genericStart);
                            }
                        }
                        else
                        {
                            genericArguments = "";
                        }
                        string baseType;
                        // A pointer to z_a1196, with spaces ignored, is mapped to z_a1170 for both
                        // the base and the full type.
                        if (parameterType.Replace(" ", "") == z_a1125.z_a1196 + "*")
                        {
                            baseType = z_a1125.z_a1170;
                            parameterType = z_a1125.z_a1170;
                        }
                        else
                        {
                            baseType = z_a145.z_a174(parameterType);
                        }
                        string typeBase, typeSuffix;
                        // z_a145.z_a186 splits the base type into a base and a suffix. Only the
                        // base goes through z_a989.z_a1024, and the suffix is kept as written.
                        z_a145.z_a186(baseType, out typeBase, out typeSuffix);
                        string javaType = z_a989.z_a1024(typeBase);
                        // modifiers is the text of the type before the base type, for example
                        // keywords or attributes.
                        string modifiers = parameterType.Substring(0, parameterType.Length - baseType.Length).Trim();

                        // Check for "out" and "ref" parameters:
                        bool byReference = false;
                        // z_a1172 makes the parameter by-reference unless an [Out] attribute is
                        // present, in either its short or full form. Otherwise z_a1180 is checked.
                        // In both cases the keyword is removed and z_a712 is applied to what is
                        // left.
                        if (z_a649.z_a702(modifiers, z_a1125.z_a1172, 0, false, true) > -1 && !z_a649.z_a659(modifiers, "[Out", false, true) && !z_a649.z_a659(modifiers, "[System.Runtime.InteropServices.Out", false, true))
                        {
                            byReference = true;
                            z_a649.z_a692(ref modifiers, z_a1125.z_a1172, "", false, false, true);
                            z_a649.z_a712(ref modifiers);
                        }
                        else if (z_a649.z_a702(modifiers, z_a1125.z_a1180, 0, false, true) > -1)
                        {
                            byReference = true;
                            z_a649.z_a692(ref modifiers, z_a1125.z_a1180, "", false, false, true);
                            z_a649.z_a712(ref modifiers);
                        }
                        else
                        {
                            byReference = false;
                        }

                        if (modifiers.StartsWith("["))
                        {
                            // Remove the attribute.
                            string attribute;
                            z_a937.z_a944(ref modifiers, out attribute, out _, out _);

                            // Remove the "param:" designator.
                            if (z_a649.z_a659(attribute.Replace(" ", ""), "[param:", true, true))
                            {
                                attribute = "[" + attribute.Substring(attribute.IndexOf(":") + 1).Trim();
                            }

                            z_a513.z_a526(CommentKind.ToDo, z_a1125.z_a1204);
                            z_a513.z_a532();
                        }

                        // Check for a variable argument list parameter.
                        bool isVarArgs;
                        // The z_a1174 modifier marks a variable argument list. It is removed, and
                        // the parameter is written with "..." after the Java type.
                        if (z_a649.z_a702(modifiers, z_a1125.z_a1174, 0, false, true) > -1)
                        {
                            z_a649.z_a692(ref modifiers, z_a1125.z_a1174, "", false);
                            isVarArgs = true;
                        }
                        else
                        {
                            isVarArgs = false;
                        }

                        string parameterText;
                        if (isVarArgs)
                        {
                            parameterText = javaType + "... " + parameterName;
                        }
                        else if (byReference) // Passed by reference.
                        {
                            // By-reference parameters are recorded in refParameters and wrapped as
                            // RefObjectClassName<type, generics, suffix>. The member form
                            // "name.ArgValueName" is registered with z_a1309.z_a1349, so later
                            // lookups of that form find its base type.
                            refParameters.Add(parameterName);
                            parameterText = (modifiers.Length > 0 ? (modifiers + " ") : "") + JavaTargetHelperClasses.RefObjectClassName + "<" + javaType + genericArguments + typeSuffix + "> " + parameterName;
                            z_a1309.z_a1349(parameterName + "." + JavaTargetHelperClasses.ArgValueName, "", "", false, "", genericArguments, false, typeSuffix, false, false, typeBase, false, false, 0);
                        }
                        else
                        {
                            parameterText = (modifiers.Length > 0 ? (modifiers + " ") : "") + javaType + genericArguments + typeSuffix + " " + parameterName;
                        }

                        // The first parameter starts the list, and each later one is appended
                        // after ", ".
                        if (i == 0)
                        {
                            parameterList = parameterText;
                        }
                        else
                        {
                            parameterList += ", " + parameterText;
                        }

                        // Plain names are registered only when the caller asks for it. The member
                        // form of a by-reference parameter is registered either way.
                        if (registerParameters)
                        {
                            z_a1309.z_a1349(parameterName, "", "", false, "", genericArguments, false, typeSuffix, false, false, typeBase, false, false, 0);
                        }
                    }
                }
            }
            // The declaration is rebuilt from its parts: indent, modifier, type, name and
            // parameter list. Anything else that was on the line is dropped. A modifier is written
            // only when it is non-empty, which is possible in interfaces.
            if (isConstructor)
            {
                // We must be a constructor.
                blockType = BlockType.MethodBlock;
                line = indent + (accessModifier.Length > 0 ? (accessModifier + " ") : "") + methodName + "(" + parameterList + ")";
            }
            else if (typeName == z_a1125.z_a1196)
            {
                // Special handling for void:
                blockType = BlockType.MethodBlock;
                line = indent + (accessModifier.Length > 0 ? (accessModifier + " ") : "") + z_a1125.z_a1196 + " " + methodName + "(" + parameterList + ")";
                // The method's type parameters, including any merged constraint, are inserted
                // before the first z_a1196 that z_a702 finds, followed by a space.
                if (genericDeclaration.Length > 0)
                {
                    // Prepend the generics parameter list.
                    int voidIndex = z_a649.z_a702(line, z_a1125.z_a1196, 0, false, true);
                    if (voidIndex > -1)
                    {
                        line = line.Insert(voidIndex, genericDeclaration + " ");
                    }
                }
            }
            else
            {
                // Special handling for generics:
                string returnBase, returnSuffix;
                z_a145.z_a186(typeName, out returnBase, out returnSuffix);
                string javaReturnBase = z_a989.z_a1024(returnBase);
                string javaReturnType = javaReturnBase + returnSuffix;
                blockType = BlockType.MethodBlock;
                line = indent + (accessModifier.Length > 0 ? (accessModifier + " ") : "") + javaReturnType + " " + methodName + "(" + parameterList + ")";
                // As with z_a1196, the type parameters go right before the first place where the
                // mapped return type occurs.
                if (genericDeclaration.Length > 0)
                {
                    // Prepend the generics parameter list.
                    int returnTypeIndex = z_a649.z_a702(line, javaReturnType, 0, false, true);
                    if (returnTypeIndex > -1)
                    {
                        line = line.Insert(returnTypeIndex, genericDeclaration + " ");
                    }
                }
            }
            // The semicolon is added only to rebuilt declarations. Properties return before this
            // point.
            if (needsSemicolon)
            {
                line += ";";
            }
        }
    }

    internal static void RemoveUnsafeModifier(ref string line)
    {
        // Remove the "unsafe" modifier.
        if (z_a649.z_a702(line, "unsafe", 0, false, true) > -1)
        {
            z_a649.z_a692(ref line, "unsafe ", "", false, false, true);
            z_a513.z_a532();
            z_a513.z_a526(CommentKind.ToDo, "There is no equivalent to the 'unsafe' modifier in Java:");
        }
    }

    internal static void ConvertUsingDirective(ref string line, out string importedNamespace, out string alias)
    {
        importedNamespace = "";
        alias = "";

        // The trailing ';' is removed first so that the namespace and alias do not carry it. It is
        // added back once at the end, except on the alias path.
        line = line.TrimEnd(';');

        // After this replacement, both the alias and the plain paths work with text that begins
        // with "import ".
        z_a649.z_a690(ref line, "using ", "import ", false);

        // An '=' marks an alias directive, such as "using Foo = Bar.Baz".
        int equalsIndex = line.IndexOf("=");
        bool isAlias = equalsIndex > -1;
        string aliasName = "";
        if (isAlias)
        {
            importedNamespace = line.Substring(equalsIndex + 1).Trim(); // The imported namespace.
            // aliasName is the text between "import" and '='. For "import Foo = Bar.Baz",
            // aliasName is "Foo" and the namespace is "Bar.Baz".
            aliasName = line.Substring(0, equalsIndex).Trim().Substring("import".Length + 1).Trim();
        }
        else
        {
            importedNamespace = z_a649.z_a740(line);
        }

        if (isAlias)
        {
            // z_a1038.z_a1053 receives the namespace by reference and can change it. The alias is
            // kept only when this succeeds and the alias equals z_a739 of the resulting namespace.
            bool isKnown = z_a1038.z_a1053(ref importedNamespace);
            if (isKnown && aliasName == z_a649.z_a739(importedNamespace))
            {
                // The alias itself is dropped, and a plain import of the whole namespace is
                // written with the original indentation.
                line = z_a649.z_a663(line) + "import " + importedNamespace;
            }
            else
            {
                // This line cannot be converted to Java so comment it out instead.
                line = z_a779.z_a817(z_a513.z_a531);
                z_a513.z_a526(CommentKind.Note, "There is no Java equivalent to C# namespace aliases:");
                alias = aliasName;
                return;
            }
        }
        else
        {
            // Plain directives import everything in the namespace through ".*". The namespace
            // comes from z_a740 of the rewritten line.
            line = z_a649.z_a663(line) + "import " + importedNamespace + ".*";
        }

        line += ";";
    }

    internal static void ConvertAsOperator(ref string line)
    {
    }

    /// <summary>
    /// Every occurrence of the z_a1129 keyword becomes a Java conditional cast built around
    /// z_a1160. In a conditional, in an else-if, or when z_a65.z_a94 rejects the line, a typed
    /// temporary declared on output holds the expression first, unless the line already has the
    /// exact "!= null" form. Without a temporary, a remaining "!= z_a1169" comparison on the
    /// conversion is collapsed into a single instanceof test.
    /// </summary>
    internal static void ConvertAsOperator(ref string line, System.Text.StringBuilder output, System.Collections.Generic.List<string> lines, int lineIndex)
    {
        // Converts the C# "as" operator.
        // Change: if (condition as SomeClass != null)
        // to: if (condition instanceof SomeClass)
        int index = -1;
        // The search resumes one past the previous hit on the rewritten line. The conversion text
        // does not contain the keyword, so a replaced occurrence is not found again.
        while ((index = z_a649.z_a702(line, z_a1125.z_a1129, index + 1, false, true)) > -1)
        {
            // The operand is read backwards from the keyword with z_a678. The type is read forward
            // by z_a679, starting two characters past the keyword's position.
            string expression = z_a649.z_a678(line, index, false).Trim();

            // Get the "as" class name.
            string asType = z_a649.z_a679(line, index + 2, true, false).Trim();
            int typeIndex = line.IndexOf(asType, index + 2);
            // A '?' directly after the type stays part of it, so "x as int?" keeps "int?" and its
            // suffix survives z_a145.z_a186.
            if (typeIndex + asType.Length < line.Length)
            {
                if (line[typeIndex + asType.Length] == '?')
                {
                    asType += "?";
                }
            }

            string suffix, baseName;
            z_a145.z_a186(asType, out baseName, out suffix);
            string javaType = z_a989.z_a1024(baseName);
            string operand;

            // isElseIf is only tested when the line is not already a plain conditional, so at most
            // one of the two flags is true.
            bool isConditional = z_a145.z_a179(line);
            bool isElseIf = !isConditional && z_a145.z_a180(line);
            bool usedTemporary = false;

            if (isConditional || isElseIf || !z_a65.z_a94(line))
            {
                // This is skipped when the line already reads "expression KW type != null". The
                // end of the method turns that form into an instanceof test, with no temporary
                // needed.
                if (!line.Contains(expression + " " + z_a1125.z_a1129 + " " + asType + " != null"))
                {
                    // The temporary's type comes from z_a1309.z_a1356. If that gives nothing, an
                    // expression ending in ')' uses Object, and anything else falls back to the
                    // initializer type from z_a989.z_a1028. If none of these yields a type, no
                    // temporary is made.
                    string variableType = z_a1309.z_a1356(expression);
                    if (variableType.Length == 0)
                    {
                        // It's probably a method - just use the System.Object class.
                        if (expression.EndsWith(")"))
                        {
                            variableType = "Object";
                        }
                        else
                        {
                            // Examine other variable types for their initialization.
                            string variableName = z_a649.z_a739(expression);
                            string initType;
                            if (z_a989.z_a1028(variableName, expression, out _, out initType))
                            {
                                variableType = initType;
                            }
                        }
                    }
                    if (variableType.Length > 0)
                    {
                        string indent = z_a649.z_a663(line);
                        // For an else-if, z_a145.z_a187 is called with output, lines, lineIndex,
                        // indent and z_a145.z_a163. The z_a1142 text is then replaced by z_a1156,
                        // and the line moves in by z_a779.z_a814. The temporary's declaration gets
                        // the same extra step.
                        if (isElseIf)
                        {
                            z_a145.z_a187(output, lines, lineIndex, indent, z_a145.z_a163);
                            z_a649.z_a692(ref line, z_a1125.z_a1142, z_a1125.z_a1156, false, false, true);
                            line = indent + z_a779.z_a814 + line.TrimStart(new char[0]);
                        }
                        usedTemporary = true;
                        operand = z_a779.z_a857; // "tmp"
                        // Produce: "SomeClass tmp = a.b();":
                        bool firstFlag, secondFlag;
                        // The expression is converted by z_a1082.z_a1083 as a statement, and the
                        // result is appended to output after z_a649.z_a654.
                        string initializer = z_a1082.z_a1083(expression + ";", true, true, null, true, out firstFlag, out secondFlag);
                        string declaration = indent + (isElseIf ? z_a779.z_a814 : "") + variableType + " " + operand + " = " + initializer.Trim();
                        output.Append(z_a649.z_a654 + declaration);
                    }
                    else
                    {
                        operand = expression;
                    }
                }
                else
                {
                    operand = expression;
                }
            }
            else
            {
                operand = expression;
            }

            // For operand "o", mapped type "Foo" and no suffix, this gives "(Foo)((o z_a1160 Foo)
            // ? o : null)". The operand appears twice, so with a temporary the two uses read the
            // stored value rather than the original expression.
            string conversion = "(" + javaType + suffix + ")((" + operand + " " + z_a1125.z_a1160 + " " + javaType + suffix + ") ? " + operand + " : null)";
            z_a649.z_a690(ref line, expression + " " + z_a1125.z_a1129 + " " + asType, conversion, false);

            // Remove redundant enclosing parentheses:
            if (line.Trim().StartsWith("(" + conversion + ")"))
            {
                // If the line starts with the whole conversion in an extra pair of brackets, that
                // outer pair is removed.
                z_a649.z_a690(ref line, "(" + conversion + ")", conversion, false);
            }

            // Only when no temporary is used: spaces around "!=" before z_a1169 are normalized.
            // After that, the exact text "conversion != z_a1169" can be matched and replaced with
            // "expression instanceof type".
            if (!usedTemporary)
            {
                // Optimization:
                z_a649.z_a690(ref line, " !=" + z_a1125.z_a1169, " != " + z_a1125.z_a1169, true);
                z_a649.z_a690(ref line, "!=" + z_a1125.z_a1169, " != " + z_a1125.z_a1169, true);
                z_a649.z_a690(ref line, conversion + " != " + z_a1125.z_a1169, expression + " instanceof " + javaType + suffix, false);
            }
        }
    }

    /// <summary>
    /// Matches a whole line against a fixed set of keywords and braces, and sets the flag that
    /// belongs to the one it matches. The ref flags are only ever set to true here, so values from
    /// earlier calls persist. isKeyword is false when nothing matches, and isStatement marks the
    /// keywords that stand as statements.
    /// </summary>
    internal static void ClassifyKeywordLine(string line, out bool isKeyword, out bool isStatement, ref bool isTry, ref bool isElse, ref bool isFinally, ref bool isDo, ref bool isOtherBlock, ref bool isChecked, ref bool isUnchecked, ref bool isUnsafe, ref bool isOpenBrace, ref bool isCloseBrace, ref bool isYield)
    {
        string text = line;
        // Trailing ';' and spaces are removed, then the surrounding whitespace, so "  { " and "{;"
        // both compare as "{".
        string keyword = text.TrimEnd(new char[] {';', ' '}).Trim();

        // Both outs are set first. Only the final else clears isKeyword, and only three matches
        // set isStatement.
        isKeyword = true;
        isStatement = false;

        if (keyword == "{")
        {
            isOpenBrace = true;
        }
        else if (keyword == "}")
        {
            isCloseBrace = true;
        }
        else if (keyword == z_a1125.z_a1141)
        {
            isDo = true;
        }
        else if (keyword == z_a1125.z_a1182)
        {
            isStatement = true;
        }
        else if (keyword == z_a1125.z_a1192)
        {
            isTry = true;
        }
        else if (keyword == z_a1125.z_a1133)
        {
            isElse = true;
        }
        else if (keyword == z_a1125.z_a1150)
        {
            isFinally = true;
        }
        else if (keyword == z_a1125.z_a1139)
        {
            isOtherBlock = true;
        }
        else if (keyword == z_a1125.z_a1131)
        {
            // This match is both a statement and a yield, so both flags are set.
            isYield = true;
            isStatement = true;
        }
        else if (keyword == z_a1125.z_a1136)
        {
            isStatement = true;
        }
        else if (keyword == z_a1125.z_a1190)
        {
            isStatement = true;
        }
        else if (keyword == "checked")
        {
            isChecked = true; // "checked"
        }
        else if (keyword == "unchecked")
        {
            isUnchecked = true; // "unchecked"
        }
        else if (keyword == "unsafe")
        {
            isUnsafe = true; // "unsafe"
        }
        else
        {
            isKeyword = false;
        }
    }

    internal static void ConvertKeywords(ref string line, out string extra, bool option)
    {
        extra = "";

        // ConvertNewBaseGlobal runs first, followed by z_a265.z_a271 and then z_a265.z_a270, each
        // on the result of the step before. extra is always returned empty.
        ConvertNewBaseGlobal(ref line);
        z_a265.z_a271(ref line);
        z_a265.z_a270(ref line);
    }

    /// <summary>
    /// Puts single spaces around '=' before the z_a1168 keyword. It then replaces "base" with
    /// "super" and deletes "global::", with or without a space before "::".
    /// </summary>
    private static void ConvertNewBaseGlobal(ref string line)
    {
        // Ensure spacing around "= new".
        z_a649.z_a690(ref line, " =" + z_a1125.z_a1168 + " ", " = " + z_a1125.z_a1168 + " ", true, false, true);
        // The " =" form is handled first. Once fixed it reads "= KW", which no longer matches "=KW
        // ", so no double space appears.
        z_a649.z_a690(ref line, "=" + z_a1125.z_a1168 + " ", " = " + z_a1125.z_a1168 + " ", true, false, true);

        z_a649.z_a692(ref line, "base", "super", true, false, true);
        z_a649.z_a692(ref line, "global::", "", true, false, true);
        z_a649.z_a692(ref line, "global ::", "", true, false, true);
    }

    private static void RemoveNewModifier(ref string line)
    {
        // A "new" modifier.
        int newIndex = z_a649.z_a702(line, z_a1125.z_a1168, 0);
        // Only the first occurrence z_a702 finds is tested. It counts as a declaration modifier
        // when the character before it is not ':' and the character after it is not '('. Then the
        // keyword and its space are removed, and a warning with z_a1125.z_a1205 is queued.
        if (newIndex > -1 && z_a649.z_a732(line, newIndex - 1) != ':' && z_a649.z_a731(line, newIndex + z_a1125.z_a1168.Length) != '(')
        {
            // Try to ensure that it is a declaration "new" modifier and not the C# "new" operator.
            z_a513.z_a526(CommentKind.Warning, z_a1125.z_a1205);
            z_a513.z_a532();
            z_a649.z_a692(ref line, z_a1125.z_a1168 + " ", "", false);
        }
    }

    /// <summary>
    /// Shared by the class, struct and interface conversions. After z_a218.z_a239 and the modifier
    /// fixes, z_a65.z_a110 splits the line into header, type parameters, bases and constraints. The
    /// line is rebuilt as header, then type parameters, then inheritance text, and passed through
    /// z_a712.
    /// </summary>
    private static void ConvertTypeDeclaration(ref string line, string typeName, bool isClass, bool isInterface, bool isNested, out string baseClass, out bool hasInterfaces, out bool modifierChanged)
    {
        baseClass = "";
        hasInterfaces = false;
        modifierChanged = false;

        z_a218.z_a239(ref line, typeName);

        FixInternalModifier(ref line, isNested, true);
        RemoveUnsafeModifier(ref line);

        RemoveNewModifier(ref line); // Fix "new".

        // Modifier rewrites apply to classes only. modifierChanged reports whether either of them
        // happened.
        if (isClass)
        {
            if (!isClass || isNested)
            {
                if (z_a649.z_a702(line, z_a1125.z_a1185, 0, false, true) > -1)
                {
                    z_a649.z_a692(ref line, z_a1125.z_a1185 + " ", z_a1125.z_a1149 + " ", false, false, true);
                    modifierChanged = true;
                }
            }

            if (z_a649.z_a702(line, z_a1125.z_a1183, 0, false, true) > -1)
            {
                z_a649.z_a692(ref line, z_a1125.z_a1183, z_a1125.z_a1149, false, false, true);
                modifierChanged = true;
            }
        }

        string header, typeParameters, bases, constraints;
        z_a65.z_a110(line, out header, out typeParameters, out bases, out constraints);
        line = header;

        if (typeParameters.Length > 0)
        {
            if (z_a649.z_a702(typeParameters, "out ", 0, false, true) > -1 || z_a649.z_a702(typeParameters, "in ", 0, false, true) > -1)
            {
                z_a513.z_a526(CommentKind.ToDo, z_a65.z_a67);
                z_a513.z_a532();
                z_a649.z_a692(ref typeParameters, "out ", "", true, false, true);
                z_a649.z_a692(ref typeParameters, "in ", "", true, false, true);
            }
            // Constraints are merged into the type parameter text by z_a937.z_a947. Constraints on
            // a type with no type parameters are dropped with the rest of the split line.
            if (constraints.Length > 0)
            {
                // Append the trailing constraints.
                z_a937.z_a947(ref typeParameters, constraints);
            }
        }

        string inheritance = "";
        if (bases.Length > 0)
        {
            if (isClass)
            {
                // For classes, the first base decides. A generic first base such as "Base<T>" is
                // tested as "Base`". If z_a989.z_a893 accepts it, every base goes after z_a1157.
                // Otherwise the first base, with its generics, becomes baseClass after z_a1146,
                // and the rest follow z_a1157; for example, "A, I1, I2" gives " z_a1146 A z_a1157
                // I1, I2".
                string[] baseItems = z_a649.z_a700(bases, ',');
                string firstBase = baseItems[0].Trim();
                if (firstBase.EndsWith(">"))
                {
                    // A generic is inherited from a generic.
                    int angleOpen = z_a649.z_a711(firstBase, firstBase.Length - 1, BracketType.Angle);
                    if (angleOpen > -1)
                    {
                        firstBase = firstBase.Substring(0, angleOpen).TrimEnd(new char[0]); // Remove the generics.
                        firstBase += "`"; // Add a dangling grave accent, meaning a generic is being inherited by a generic.
                    }
                }
                // The grave-accent form is used only for this test. baseClass and the inheritance
                // text take the base from baseItems with its generics intact.
                if (z_a989.z_a893(firstBase))
                {
                    hasInterfaces = true;
                    inheritance = " " + z_a1125.z_a1157 + " " + bases;
                }
                else
                {
                    hasInterfaces = (baseItems.Length > 1);
                    baseClass = baseItems[0].Trim();
                    inheritance = " " + z_a1125.z_a1146 + " " + baseClass;
                    if (hasInterfaces)
                    {
                        inheritance = inheritance + " " + z_a1125.z_a1157 + " ";
                        for (int i = 1; i < baseItems.Length; i++)
                        {
                            if (i > 1)
                            {
                                inheritance += ", ";
                            }
                            inheritance += baseItems[i].Trim();
                        }
                    }
                }
            }
            else
            {
                // For non-classes the whole base list is written unchanged. Interfaces put it
                // after z_a1146 and other types after z_a1157, and hasInterfaces is true in both
                // cases.
                if (isInterface)
                {
                    // Must be an interface:
                    inheritance = " " + z_a1125.z_a1146 + " " + bases;
                }
                else
                {
                    inheritance = " " + z_a1125.z_a1157 + " " + bases;
                }
                hasInterfaces = true;
            }
        }

        // typeParameters follows the header directly, so any spacing comes from the parts
        // themselves.
        line = line + typeParameters + inheritance;
        z_a649.z_a712(ref line);
    }

    internal static void ConvertStructDeclaration(ref string line, string typeName, bool isNested, out bool hasInterfaces)
    {
        // The struct keyword and its space become z_a1149 followed by z_a1134 before the shared
        // conversion runs. The check below can then find z_a1134.
        z_a649.z_a692(ref line, z_a1125.z_a1186 + " ", z_a1125.z_a1149 + " " + z_a1125.z_a1134 + " ", false);

        bool modifierChanged;
        ConvertTypeDeclaration(ref line, typeName, false, false, isNested, out _, out hasInterfaces, out modifierChanged);

        // A top-level type without z_a1185 gets it inserted before z_a1134. Nested types are left
        // as they are.
        if (!isNested && z_a649.z_a702(line, z_a1125.z_a1185, 0, false, true) == -1)
        {
            z_a649.z_a692(ref line, z_a1125.z_a1134, z_a1125.z_a1185 + " " + z_a1125.z_a1134, false, false, true);
        }
    }

    internal static void ConvertClassDeclaration(ref string line, string typeName, bool isNested, out string baseClass, out bool hasInterfaces, out bool modifierChanged)
    {
        // Classes take the base-class path in ConvertTypeDeclaration, so baseClass can be
        // non-empty only here.
        ConvertTypeDeclaration(ref line, typeName, true, false, isNested, out baseClass, out hasInterfaces, out modifierChanged);

        if (!isNested && z_a649.z_a702(line, z_a1125.z_a1185, 0, false, true) == -1)
        {
            z_a649.z_a692(ref line, z_a1125.z_a1134, z_a1125.z_a1185 + " " + z_a1125.z_a1134, false, false, true);
        }
    }

    internal static void ConvertEnumDeclaration(ref string line, bool isNested)
    {
        // Everything from the first ':' is dropped, which removes the underlying-type clause.
        // "enum Color : byte" becomes "enum Color ".
        FixInternalModifier(ref line, isNested, true); // Fix "internal".
        int colonIndex = line.IndexOf(":");
        if (colonIndex > -1)
        {
            line = line.Substring(0, colonIndex);
        }
        RemoveNewModifier(ref line); // Fix "new".
    }

    internal static void ConvertInterfaceDeclaration(ref string line, string typeName, bool isNested)
    {
        bool hasInterfaces, modifierChanged;
        // Interfaces put their bases after z_a1146. hasInterfaces and modifierChanged are computed
        // but not returned.
        ConvertTypeDeclaration(ref line, typeName, false, true, isNested, out _, out hasInterfaces, out modifierChanged);
    }

    internal static void ConvertIsOperator(ref string line)
    {
        // Convert the C# "is" operator to "instanceof".
        int index = -1;
        // Finds each occurrence of the z_a1163 keyword on the current line. The search resumes one
        // past it after the keyword has been replaced.
        while ((index = z_a649.z_a702(line, z_a1125.z_a1163, index + 1, false, true)) > -1)
        {
            string typeName = z_a649.z_a679(line, index + z_a1125.z_a1163.Length, false, false);
            // When z_a392.z_a422 accepts the type that follows, it is replaced by z_a392.z_a423's
            // result. The type is replaced before the keyword because it lies after the keyword,
            // so index still points at the keyword afterwards.
            if (typeName.Length > 0 && z_a392.z_a422(typeName))
            {
                // Primitive types are replaced by their wrapper types.
                int typeIndex = line.IndexOf(typeName, index);
                z_a649.z_a689(ref line, typeIndex, typeName.Length, z_a392.z_a423(typeName));
            }
            // The keyword is replaced in place by z_a1160, using its own length.
            z_a649.z_a689(ref line, index, z_a1125.z_a1163.Length, z_a1125.z_a1160);
        }
    }

    internal static void ConvertTypeof(ref string line)
    {
        // Convert keyword typeof(x) to the Java x.class version.
        z_a779.z_a852(ref line, "typeof");
        int index = -1;
        // z_a779.z_a852 prepares the line first. Then each "typeof(" together with its bracket
        // becomes the inner text plus ".class", so "typeof(String)" becomes "String.class".
        while ((index = z_a649.z_a702(line, "typeof(", index + 1)) > -1)
        {
            int openParen = line.IndexOf("(", index);
            int closeParen = z_a649.z_a710(line, openParen, BracketType.Round);
            // When the closing bracket is missing, this occurrence is left as written, and the
            // search continues past it.
            if (closeParen > -1)
            {
                string typeName = z_a649.z_a742(line, openParen, BracketType.Round);
                z_a649.z_a689(ref line, index, 1 + closeParen - index, typeName + ".class");
            }
        }
    }

    /// <summary>
    /// Handles both declarations and plain member references (isDeclaration false). Declarations
    /// get a default modifier, modifier rewrites and removal of a "new" modifier; references only
    /// get their z_a1135 rewrite. z_a937.z_a948 then parses the type and names. Uninitialized
    /// variables may receive an initializer, the names are registered, and the C# type on the line
    /// is replaced with the Java type.
    /// </summary>
    internal static void ConvertFieldDeclaration(ref string line, bool isDeclaration, string className, string methodName, bool registerVariables, bool unusedOption, System.Collections.Generic.List<string> lines, int lineIndex, int level)
    {
        // This method converts a field or variable declaration.
        string accessModifier;
        if (isDeclaration)
        {
            // A declaration without a modifier is registered with z_a1178. The line itself
            // receives FixInternalModifier's default of z_a1176.
            accessModifier = z_a65.z_a81(line);
            if (accessModifier.Length == 0)
            {
                accessModifier = z_a1125.z_a1178;
            }
            FixInternalModifier(ref line, false, true);
        }
        else
        {
            // We are just handling a member reference.
            accessModifier = "";
        }

        // isReadOnly is read once from the original text. It drives both the rewrite and the
        // initializer check below.
        bool isReadOnly = z_a649.z_a702(line, z_a1125.z_a1135, 0, false, true) > -1;
        if (isDeclaration)
        {
            if (isReadOnly)
            {
                z_a649.z_a692(ref line, z_a1125.z_a1135, z_a1125.z_a1185 + " " + z_a1125.z_a1149, false, false, true);
            }

            // z_a1179 becomes z_a1149 only when the line has an '=' initializer. Without one, the
            // keyword is removed entirely.
            if (z_a649.z_a702(line, z_a1125.z_a1179, 0, false, true) > -1)
            {
                if (z_a649.z_a701(line, "=", 0) > -1)
                {
                    z_a649.z_a692(ref line, z_a1125.z_a1179, z_a1125.z_a1149, false, false, true);
                }
                else
                {
                    z_a649.z_a692(ref line, z_a1125.z_a1179 + " ", "", false, false, true);
                }
            }

            // The keyword counts as a modifier only when it starts the line or does not follow
            // '=', and z_a726 places it outside both curly and round brackets. Then the keyword
            // and its space are removed, with a warning.
            int newIndex = z_a649.z_a702(line, z_a1125.z_a1168, 0, false, true);
            // new
            if (newIndex > -1 && (newIndex == 0 || z_a649.z_a732(line, newIndex - 1) != '=') && (!z_a649.z_a726(line, newIndex, BracketType.Curly) && !z_a649.z_a726(line, newIndex, BracketType.Round))) // Try to make sure that it is not the "new" operator.
            {
                z_a513.z_a526(CommentKind.Warning, z_a1125.z_a1205);
                z_a513.z_a532();
                z_a649.z_a692(ref line, z_a1125.z_a1168 + " ", "", false, false, true);
            }
        }
        else
        {
            if (isReadOnly)
            {
                z_a649.z_a692(ref line, z_a1125.z_a1135, z_a1125.z_a1149, false, false, true);
            }
        }

        bool isStatic = z_a649.z_a702(line, z_a1125.z_a1185, 0, false, true) > -1;

        string csType, javaType, suffix;
        System.Collections.Generic.List<string> names;
        string genericArguments;
        bool usesVar;
        if (z_a937.z_a948(line, isDeclaration, out csType, out javaType, out suffix, out names, out genericArguments, out usesVar))
        {
            if (csType == "dynamic")
            {
                z_a513.z_a526(CommentKind.ToDo, "There is no Java equivalent to the C# 'dynamic' keyword:");
            }

            // Initializers are added only when the line is not read-only, has no '=' and has no
            // suffix. Types accepted by z_a265.z_a311 always get a default from z_a392.z_a436. In
            // declarations, z_a989.z_a888 types get ".forValue(0)". For locals, the first name
            // being passed as "out name" on a later line (z_a145.z_a159 from lineIndex + 1) also
            // triggers a default.
            if (!isReadOnly && !line.Contains("=") && suffix.Length == 0)
            {
                bool needsInitializer = false;
                if (z_a265.z_a311(javaType))
                {
                    needsInitializer = true;
                }
                else if (isDeclaration)
                {
                    if (z_a989.z_a888(csType))
                    {
                        // Initialize the variable sufficiently to avoid Java compilation errors:
                        line = line.TrimEnd(new char[] {';'}) + " = " + javaType + ".forValue(0);";
                    }
                }
                else if (z_a145.z_a159(lines, "out " + names[0], lineIndex + 1, false, false, out _, "", false))
                {
                    needsInitializer = true;
                }
                if (needsInitializer)
                {
                    line = line.TrimEnd(new char[] {';'}) + " = " + z_a392.z_a436(javaType, genericArguments, false) + ";";
                }
            }

            // Every declared name is registered with the same type, generics and level. The
            // protected flag is set only when the captured modifier is exactly "protected".
            if (registerVariables || !isDeclaration)
            {
                for (int i = 0; i < names.Count; i++)
                {
                    z_a1309.z_a1349(names[i], className, methodName, isDeclaration, accessModifier, genericArguments, isStatic, suffix, false, accessModifier == "protected", csType, isReadOnly, false, level);
                }
            }

            // "var" is replaced by the full Java type with its generics and suffix, for example
            // "var x" becomes "List<T> x". Otherwise only the C# type text is swapped for the Java
            // type.
            if (usesVar)
            {
                z_a649.z_a692(ref line, "var", javaType + genericArguments + suffix, true, false, true);
            }
            else
            {
                z_a649.z_a692(ref line, csType, javaType, true, false, true);
            }
        }
    }

    internal static void ConvertPropertyType(ref string line, int level)
    {
        // Register the declared property and convert its type.
        string declaration, accessors, initializer;
        // z_a145.z_a171 splits the line into declaration, accessors and initializer. Only the
        // declaration is used, to find the name and type.
        z_a145.z_a171(line, out declaration, out accessors, out initializer);

        // Now determine the type:
        string propertyName, typeName;
        z_a145.z_a172(declaration, out propertyName, out typeName, out _, out _, out _);

        if (typeName.Length > 0)
        {
            string genericArguments = "";
            int angleIndex = typeName.IndexOf('<');
            // Generics from the first '<' onwards are split off, so "List<string>" gives "List"
            // and "<string>". Only the base is mapped and replaced, and the generic text on the
            // line stays as written.
            if (angleIndex > -1)
            {
                genericArguments = typeName.Substring(angleIndex);
                typeName = typeName.Substring(0, angleIndex).TrimEnd(new char[0]);
            }
            string javaType = z_a989.z_a1024(typeName);
            // The property is registered one level deeper than the caller's level.
            z_a1309.z_a1349(propertyName, "", "", false, "", genericArguments, false, "", false, false, typeName, false, false, level + 1);

            z_a649.z_a692(ref line, typeName, javaType, false, false, true);
        }
    }

    internal static void ConvertForeach(ref string line, System.Collections.Generic.List<string> lines, int lineIndex, out bool needsClosingBrace, out string trailer, int level)
    {
        // This method handles the special case of converting a foreach key/value pair over a dictionary to the Java
        // entrySet version.
        needsClosingBrace = false;
        trailer = "";

        int openParen = line.IndexOf("(");
        int inIndex = z_a649.z_a702(line, z_a1125.z_a1159, 0, false, true);
        // collection is the text after the z_a1159 keyword, minus its last character, the closing
        // ')'. declaration is the text between '(' and that keyword.
        string collection = line.Substring(inIndex + z_a1125.z_a1159.Length).Trim();
        collection = collection.Substring(0, collection.Length - 1);
        string declaration = line.Substring(openParen + 1, inIndex - openParen - 1).Trim();

        string csType, javaType, suffix;
        System.Collections.Generic.List<string> names;
        string genericArguments;
        bool usesVar;
        if (z_a937.z_a948(declaration, false, out csType, out javaType, out suffix, out names, out genericArguments, out usesVar))
        {
            // The loop variable is registered one level deeper than the loop itself. The
            // registration also passes true in the position that other calls leave false.
            z_a1309.z_a1349(names[0], "", "", false, "", genericArguments, false, suffix, true, false, csType, false, false, level + 1);

            // When the loop variable's Java type is java.util.Map.Entry and z_a989.z_a264 reports
            // one of the four listed map types, ".entrySet()" is inserted. This happens only when
            // the matching ')' is the last character of the line.
            if (javaType == "java.util.Map.Entry")
            {
                string collectionType = z_a989.z_a264(collection);
                if (collectionType == "HashMap" || collectionType == "java.util.HashMap" || collectionType == "Hashtable" || collectionType == "java.util.Hashtable")
                {
                    int closeParen = z_a649.z_a710(line, openParen, BracketType.Round);
                    if (closeParen == line.Length - 1)
                    {
                        line = line.Insert(closeParen, ".entrySet()");
                    }
                }
            }
        }
        // javaType is checked even when parsing failed, in which case the out value is whatever
        // z_a937.z_a948 left in it.
        if (javaType == "var")
        {
            z_a513.z_a526(CommentKind.ToDo, z_a989.z_a995);
        }

        // When z_a316.z_a323 is set, z_a392.z_a431 builds the whole loop header and a trailer.
        // needsClosingBrace tells the caller to close the loop itself when the next line found by
        // z_a779.z_a840 does not open a brace.
        if (z_a316.z_a323)
        {
            // Remove the "in" keyword and optimize when possible - it's usually
            // written: for (String albumID : albumIDs) {}:
            string converted;
            z_a392.z_a431(collection, z_a649.z_a663(line), names[0], csType, genericArguments, lines, lineIndex, out converted, out trailer);
            line = converted;
            int nextIndex = z_a779.z_a840(lines, lineIndex + 1);
            if (!lines[nextIndex].TrimStart(new char[0]).StartsWith("{"))
            {
                // We must be an unbraced optimized enhanced "for" loop - we need to add a "}" later.
                needsClosingBrace = true;
            }
        }
        else
        {
            // Otherwise the z_a1140 text following z_a1152 is dropped, and " KW " becomes " : ",
            // giving Java's enhanced for syntax.
            z_a649.z_a690(ref line, z_a1125.z_a1152 + z_a1125.z_a1140, z_a1125.z_a1152, false, false, true);
            z_a649.z_a690(ref line, " " + z_a1125.z_a1159 + " ", " : ", false, false, true);
        }
    }

    /// <summary>
    /// Replaces the keyword with "synchronized"; the bracketed lock target is kept as it is.
    /// </summary>
    internal static void ConvertLock(ref string line)
    {
        // Conversion for keyword "lock":
        z_a649.z_a692(ref line, "lock", "synchronized", false, false, true);
    }

    /// <summary>
    /// Builds the text that goes before and after a using statement. before holds the commented-out
    /// original, one declaration per resource, then z_a1192 and '{'. after closes that block, opens
    /// a z_a1150 block and calls dispose() on each named resource. Without a '(' on the line, only
    /// the commented original and the Note are produced.
    /// </summary>
    internal static void ConvertUsingBlock(ref string line, bool isBlock, out string before, out string after)
    {
        after = "";

        // Translate using.
        z_a513.z_a526(CommentKind.Note, "The following 'using' block is replaced by its Java equivalent:");
        before = z_a649.z_a654 + z_a779.z_a817(line);
        int openParen = line.IndexOf("(");
        if (openParen > -1)
        {
            string indent = z_a649.z_a663(line);

            // after starts by closing the try block and opening the z_a1150 block, so the dispose
            // calls run inside it.
            after = z_a649.z_a654 + indent + "}" + z_a649.z_a654 + indent + z_a1125.z_a1150 + z_a649.z_a654 + indent + "{";

            // Prepend the variables that are being opened:
            string resources = z_a649.z_a742(line, openParen, BracketType.Round);
            string[] resourceItems = z_a649.z_a699(resources, ',');
            string resourceType = "";

            // Resources are processed in order. resourceType carries the type of the last typed
            // resource forward to later assignment-only items.
            for (int i = 0; i < resourceItems.Length; i++)
            {
                string resource = resourceItems[i].Trim();
                string disposeName = ""; // No resource will be disposed unless specified below.
                // See if this is a named variable being opened, or an assignment from a method.
                string name = z_a649.z_a736(resource);
                // A bare name is only disposed. "name = expr" is also declared, using the
                // remembered resourceType when there is one.
                if (resource == name)
                {
                    // Variable has no assignment.
                    disposeName = name;
                }
                else if (resource.Replace(" ", "").StartsWith(name + "="))
                {
                    // Variable has an assignment.
                    disposeName = name;
                    if (resourceType.Length > 0)
                    {
                        before = before + z_a649.z_a654 + z_a1082.z_a1083(indent + resourceType + " " + resource + ";", true, true, null, true, out _, out _);
                    }
                    else
                    {
                        before = before + z_a649.z_a654 + z_a1082.z_a1083(indent + resource + ";", true, true, null, true, out _, out _);
                    }
                }
                else
                {
                    string declaration;
                    // A resource starting with z_a1168 is stored in the z_a779.z_a857 variable,
                    // typed by z_a736 of the text after the keyword.
                    if (z_a649.z_a659(resource, z_a1125.z_a1168))
                    {
                        // We must be opening a new object ("new").
                        name = z_a649.z_a736(resource.Substring(z_a1125.z_a1168.Length));
                        disposeName = z_a779.z_a857; // "tmp"
                        declaration = indent + name + " " + disposeName + " = " + resource + ";";
                    }
                    else
                    {
                        // We must be opening an object based on an existing type. Handle generics:
                        disposeName = z_a649.z_a735(resource.Substring(name.Length));
                        // A typed declaration is emitted as written. Its type, including the angle
                        // group when z_a746 finds the '>', is remembered for later items.
                        declaration = indent + resource + ";";
                        if (resource.StartsWith(name + "<"))
                        {
                            int angleOpen = resource.IndexOf("<");
                            int angleClose = z_a649.z_a746(resource, angleOpen);
                            if (angleClose > -1)
                            {
                                resourceType = name + resource.Substring(angleOpen, 1 + angleClose - angleOpen);
                            }
                            else
                            {
                                resourceType = name;
                            }
                        }
                        else
                        {
                            resourceType = name;
                        }
                    }
                    before = before + z_a649.z_a654 + z_a1082.z_a1083(declaration, true, true, null, true, out _, out _);
                }
                // A dispose call is appended only for resources that were given a name.
                if (disposeName.Length > 0)
                {
                    // Append disposal.
                    after += z_a649.z_a654 + indent + z_a779.z_a814 + disposeName + ".dispose();";
                }
            }

            before = before + z_a649.z_a654 + indent + z_a1125.z_a1192 + z_a649.z_a654 + indent + "{";

            // With isBlock false, an extra '}' closes the z_a1150 block. Otherwise the caller's
            // own closing brace does it.
            if (!isBlock)
            {
                after += z_a649.z_a654 + indent + "}";
            }
        }
    }

    internal static void ConvertNamedArguments(ref string line, out bool unresolved)
    {
        // This method handles named arguments in a method invocation.
        unresolved = false;

        // Check whether there are any named arguments at all:
        if (line.IndexOf(":") == -1)
        {
            return; // No named arguments
        }
        if (z_a649.z_a659(line.TrimStart(new char[0]), z_a1125.z_a1152, false, true))
        {
            return;
        }

        bool unresolvedFound = false;
        int colon = -1;

        // colon carries the scan position. After each call it is set to that call's closing
        // bracket, so the next search starts past it.
        while ((colon = z_a649.z_a701(line, ":", colon + 1)) > -1)
        {
            // A ':' that ends the line is not a named argument, so the scan stops.
            if (colon == line.Length - 1)
            {
                break;
            }

            // Get the invocation argument list:
            int openParen = z_a649.z_a709(line, colon, BracketType.Round);
            if (openParen == -1)
            {
                break;
            }

            // A '?' between '(' and the colon means a ?: conditional, so this colon is skipped,
            // and the search goes on from the next character.
            int question = line.IndexOf('?', openParen);
            if (question <= -1 || question >= colon)
            {
                string calledName = z_a649.z_a739(line.Substring(0, openParen));
                if (calledName.Length == 0)
                {
                    unresolvedFound = true;
                    break;
                }

                // Only member calls of the form "target.Name(" are handled. For "obj.Run(x: 1)",
                // the '.' sits at openParen - 4, since "Run" has 3 characters.
                int dotIndex = openParen - calledName.Length - 1;
                if (dotIndex < 1 || line.Substring(dotIndex, 1) != ".")
                {
                    unresolvedFound = true;
                    break;
                }

                string target = z_a649.z_a678(line, dotIndex, false);
                if (target.Length == 0)
                {
                    unresolvedFound = true;
                    break;
                }

                // The target is passed through z_a779.z_a792 before its type is looked up. An
                // unknown type ends the scan as unresolved.
                string targetType = z_a1309.z_a1328(z_a779.z_a792(target));
                if (targetType.Length == 0)
                {
                    unresolvedFound = true;
                    break;
                }

                string typeName = z_a649.z_a739(targetType);
                System.Collections.Generic.List<string> namespaces = z_a1038.z_a1048(typeName);
                bool converted = false;

                for (int i = 0; i < namespaces.Count; i++)
                {
                    string fullName = namespaces[i] + "." + typeName;
                    // Namespaces are tried in the order z_a1038.z_a1048 returns them. Only a full
                    // name that z_a592.z_a594 matches against targetType is loaded.
                    if (z_a592.z_a594(targetType, fullName, z_a577.z_a590, z_a1038.z_a1051))
                    {
                        foreach (string assemblyName in z_a1038.z_a1049(namespaces[i]))
                        {
                            if (assemblyName.Length == 0)
                            {
                                continue;
                            }

                            System.Reflection.Assembly assembly = z_a218.z_a229(assemblyName);
                            if (assembly == null)
                            {
                                continue;
                            }

                            System.Type type = assembly.GetType(fullName);
                            if (type == null)
                            {
                                continue;
                            }

                            // The method is looked up by name with z_a218.z_a249 as the binding
                            // flags. Methods that are private, internal (IsAssembly) or
                            // special-name are skipped.
                            System.Reflection.MethodInfo method = type.GetMethod(calledName, z_a218.z_a249);
                            if (method == null || method.IsPrivate || method.IsAssembly || method.IsSpecialName)
                            {
                                continue;
                            }

                            System.Reflection.ParameterInfo[] parameterInfos = method.GetParameters();
                            if (parameterInfos.Length == 0)
                            {
                                continue;
                            }

                            string arguments = z_a649.z_a742(line, openParen, BracketType.Round);
                            string[] argumentItems = z_a649.z_a699(arguments, ',');

                            // The counts must match exactly, so a call that leaves out optional
                            // parameters is not reordered here.
                            if (argumentItems.Length != parameterInfos.Length)
                            {
                                continue;
                            }

                            z_a1272[] parameters = new z_a1272[parameterInfos.Length];
                            for (int j = 0; j < parameterInfos.Length; j++)
                            {
                                parameters[j] = new z_a1272();
                                parameters[j].z_a1276 = parameterInfos[j].Name;
                                // Optional parameters get default text from z_a218.z_a241. Their
                                // type name has the reflection nested-type '+' changed to '.' and
                                // a trailing by-ref '&' removed. Generic types go through
                                // z_a218.z_a234 first.
                                if (parameterInfos[j].IsOptional)
                                {
                                    string defaultType;
                                    if (parameterInfos[j].ParameterType.IsGenericType)
                                    {
                                        defaultType = z_a218.z_a234(parameterInfos[j].ParameterType.ToString().Replace("+",
                                            ".")).TrimEnd('&');
                                    }
                                    else
                                    {
                                        defaultType = parameterInfos[j].ParameterType.ToString().Replace("+", ".").TrimEnd('&');
                                    }
                                    parameters[j].z_a1275 = z_a218.z_a241(parameterInfos[j], defaultType);
                                }
                            }

                            // The length is taken before reordering, so the splice replaces
                            // exactly the old argument text after '('.
                            int originalLength = arguments.Length;
                            if (ReorderNamedArguments(ref arguments, parameterInfos.Length, parameters, out _))
                            {
                                z_a649.z_a689(ref line, openParen + 1, originalLength, arguments);
                                converted = true;
                                break;
                            }
                        }

                        if (converted)
                        {
                            break;
                        }
                    }
                }
                {
                    // Whether or not a conversion happened, scanning continues after this call's
                    // ')'. Colons inside its arguments are not visited again, and a missing ')'
                    // ends the scan.
                    int closeParen = z_a649.z_a710(line, openParen, BracketType.Round);
                    if (closeParen == -1)
                    {
                        break;
                    }

                    colon = closeParen;
                }
            }
        }

        if (unresolvedFound)
        {
            unresolved = true;
            z_a513.z_a526(CommentKind.ToDo,
                "C# to Java Converter could not resolve the named parameters in the following line:");
            z_a513.z_a532();
        }
    }

    /// <summary>
    /// Reorders argument text to match the parameter order. It returns false when there is no ':'
    /// or when a name matches no parameter. positions gets one entry per item: the parameter index
    /// for named items and -1 for positional ones. For parameters (a, b) and arguments "b: 2, a:
    /// 1", the result is "1, 2" and positions is [1, 0].
    /// </summary>
    internal static bool ReorderNamedArguments(ref string arguments, int count, z_a1272[] parameters, out System.Collections.Generic.List<int> positions)
    {
        positions = null;
        if (arguments.IndexOf(":") >= 0)
        {
            // There are some named arguments:
            arguments = arguments.Replace(" :", ":");
            // " :" has already been squeezed to ":", so "x : 1" still matches the prefix "x:"
            // below.
            string[] items = z_a649.z_a699(arguments, ',');
            arguments = "";
            positions = new System.Collections.Generic.List<int>();
            for (var i = 0; i < items.Length; i++)
            {
                items[i] = items[i].Trim();
                int colon = items[i].IndexOf(":");
                if (colon > -1)
                {
                    string name = items[i].Substring(0, colon).Trim();
                    bool found = false;
                    // A name must equal a parameter name exactly; the first matching parameter is
                    // recorded.
                    for (var j = 0; j < count; j++)
                    {
                        // Match the complete parameter name:
                        if (parameters[j].z_a1276 == name)
                        {
                            found = true;
                            positions.Add(j);
                            break;
                        }
                    }
                    if (!found)
                    {
                        return false;
                    }
                }
                else
                {
                    positions.Add(-1);
                }
            }

            bool matched = false;
            for (var i = 0; i < count; i++)
            {
                matched = false;
                string parameterName = parameters[i].z_a1276;
                for (var j = 0; j < items.Length; j++)
                {
                    if (z_a649.z_a659(items[j], parameterName + ":", true, true))
                    {
                        // Cutting the parameter name plus one character leaves just the value: "a:
                        // 1" gives "1".
                        arguments = arguments + items[j].Substring(parameterName.Length + ":".Length).Trim();
                        matched = true;
                        break;
                    }
                }
                // matched is reset for each parameter, so one without a name match falls back to
                // a positional argument or a default.
                if (!matched)
                {
                    // Without a name match, the item at the same position is used when it is not
                    // itself named. Beyond the end of the items, the parameter's default is used.
                    // With neither, building stops at this parameter.
                    if (items.Length > i)
                    {
                        if (z_a649.z_a701(items[i], ":", 0, false, true) == -1)
                        {
                            arguments = arguments + items[i];
                        }
                    }
                    else if (parameters[i].z_a1275.Length > 0)
                    {
                        arguments = arguments + parameters[i].z_a1275;
                    }
                    else
                    {
                        break;
                    }
                }
                arguments = arguments + ", ";
            }

            // Every appended value was followed by ", ", so the final separator is trimmed off
            // here.
            arguments = arguments.TrimEnd(new char[] {',', ' '});
            return true;
        }
        return false;
    }

    /// <summary>
    /// For each z_a1168 keyword followed later on the line by '{', the object initializer is
    /// rewritten when z_a779.z_a827 accepts the type and every comma-separated item in the braces
    /// contains '='. The object is created in a temporary (z_a779.z_a857) on lines appended to
    /// output. Each item becomes a setter call or a field assignment. The span from the keyword
    /// through the closing '}' in line is then replaced by the temporary's name.
    /// </summary>
    internal static void ConvertObjectInitializer(ref string line, System.Text.StringBuilder output)
    {
        // Object initializer.
        int index = -1;
        while ((index = z_a649.z_a702(line, z_a1125.z_a1168, index + 1, false, true)) > -1)
        {
            int braceIndex = z_a649.z_a701(line, "{", index);
            if (braceIndex != -1)
            {
                int nameStart = index + z_a1125.z_a1168.Length;
                string creation = line.Substring(nameStart, braceIndex - nameStart).Trim();
                string arguments;
                int argumentStart;
                // A creation without arguments gets "()" added, so "new Foo { A = 1 }" is declared
                // as calling Foo's no-argument constructor.
                if (creation.EndsWith(")"))
                {
                    argumentStart = z_a649.z_a711(creation, creation.Length - 1, BracketType.Round);
                    arguments = creation.Substring(argumentStart);
                }
                else
                {
                    // The object has no arguments.
                    creation += "()";
                    arguments = "()";
                    braceIndex = z_a649.z_a701(line, "{", index);
                }

                int parenIndex = z_a649.z_a711(creation, creation.Length - 1, BracketType.Round); // "()"
                string typeName = "";
                string genericArguments = "";
                // For a generic type, the name and the angle group are split apart. The
                // declaration writes them back together on both sides of '='.
                if (creation.Substring(0, parenIndex).TrimEnd(new char[0]).EndsWith(">"))
                {
                    int angleClose = creation.LastIndexOf('>', parenIndex);
                    int angleOpen = z_a649.z_a711(creation, angleClose, BracketType.Angle);
                    if (angleOpen > -1)
                    {
                        typeName = creation.Substring(0, angleOpen).Trim();
                        genericArguments = creation.Substring(angleOpen, 1 + angleClose - angleOpen);
                    }
                }
                else
                {
                    typeName = creation.Substring(0, parenIndex).Trim();
                }

                if (typeName.Length == 0)
                {
                    z_a513.z_a526(CommentKind.ToDo, "This type of object initializer has no direct Java equivalent:");
                }
                else if (z_a779.z_a827(typeName))
                {
                    // Get the initializer expression:
                    string initializer = z_a649.z_a742(line, braceIndex, BracketType.Curly).Trim();
                    if (initializer.Length > 0)
                    {
                        int braceEnd = z_a649.z_a710(line, braceIndex, BracketType.Curly); // Ending "}".
                        if (braceEnd > -1)
                        {
                            // Only assignment statements are supported:
                            bool allAssignments = true;
                            System.Collections.Generic.List<string> assignments =
                                new System.Collections.Generic.List<string>();
                            string[] items = z_a649.z_a700(initializer, ','); // e.g. foo = "", bar = 23

                            for (int count = items.Length, i = 0; i < count; i++)
                            {
                                // Ensure each item is an assignment.
                                string item = items[i].Trim();
                                if (item.Contains("="))
                                {
                                    assignments.Add(item);
                                }
                                else
                                {
                                    allAssignments = false;
                                    break;
                                }
                            }

                            // A single item without '=' leaves the whole line unchanged. Otherwise
                            // the replacement covers 1 + braceEnd - index characters, from the
                            // keyword through '}'.
                            if (allAssignments)
                            {
                                // Get a temporary variable to use:
                                string tempName = z_a779.z_a857;
                                string indent =
                                    z_a779.z_a816(z_a649.z_a663(line)); // Inherit the indentation, and add step.

                                // Declare first:
                                output.Append(z_a649.z_a654 + indent + typeName + genericArguments + " " + tempName + " = new " + typeName + genericArguments + arguments + ";");

                                // Match assignments:
                                foreach (string assignment in assignments)
                                {
                                    int equalsIndex = assignment.IndexOf('=');
                                    string propertyName = assignment.Substring(0,
                                        equalsIndex).Trim(); // The named property.
                                    // A setter call "temp.z_a1184Name(value);" is used when any of
                                    // the three z_a886 lookups accepts the name for the type.
                                    // Otherwise the item is written as a field assignment.
                                    if (z_a1309.z_a886(propertyName, typeName) || z_a989.z_a993.z_a886(propertyName, typeName) || z_a989.z_a994.z_a886(propertyName, typeName))
                                    {
                                        string value = assignment.Substring(equalsIndex + 1).Trim(); // The value
                                        output.Append(z_a649.z_a654 + indent + tempName + "." + z_a1125.z_a1184 + propertyName + "(" + value + ");"); // "var.set<SomeProperty>(value)";
                                    }
                                    else
                                    {
                                        // The property must be a field.
                                        output.Append(z_a649.z_a654 + indent + tempName + "." + assignment + ";");
                                    }
                                }

                                // Replace the creation expression and initializer with the temporary variable:
                                z_a649.z_a689(ref line, index, 1 + braceEnd - index,
                                    tempName);
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Turns enum member lines into Java enum constants with constructor-style values. Blank lines
    /// and lone braces leave handled false. A value comes from an explicit '='. Otherwise it is 0
    /// for the first member when later members have values, or z_a779.z_a819 of the previous value,
    /// which enumInfo carries across calls. The last member ends with ';'.
    /// </summary>
    internal static void ConvertEnumMember(ref string line, ConversionState enumInfo, System.Text.StringBuilder output, System.Collections.Generic.List<string> lines, int lineIndex, ref bool inComment, ref string pendingComment, ref bool hasAttribute, ref bool attributeHandled, ref string trailingComment, out bool handled)
    {
        // This method converts enum member declarations:
        handled = false;
        if (line.Trim().Length > 0 && line.Trim() != "{" && line.Trim() != "}")
        {
            string indent = line;
            indent = z_a649.z_a663(indent);

            // If this line has no '=', the following lines are scanned up to one containing '}'.
            // Any '=' found on the way means numbering must start with this member.
            bool hasValues = line.Contains("=");
            int i;
            if (!hasValues && line.EndsWith(","))
            {
                for (i = lineIndex + 1; i < lines.Count; i++)
                {
                    if (lines[i].TrimStart(new char[0]).Contains("}"))
                    {
                        break;
                    }
                    else if (lines[i].Contains("="))
                    {
                        hasValues = true;
                        break;
                    }
                }
            }

            bool isLast = false;
            // The trailing comma is dropped when the next line from z_a779.z_a840 starts with '}'.
            // A line without a trailing comma is always treated as last.
            if (line.EndsWith(","))
            {
                int nextIndex = z_a779.z_a840(lines, lineIndex + 1);
                if (nextIndex > -1)
                {
                    if (lines[nextIndex].Trim().StartsWith("}"))
                    {
                        // Remove a trailing comma if this is the last element:
                        line = line.TrimEnd(',');
                        isLast = true;
                    }
                }
            }
            else
            {
                isLast = true;
            }

            z_a1082.z_a1087(line, output, ref pendingComment, ref inComment);

            z_a569.z_a572(ref line, out _);

            // A line can hold several members; empty pieces, for example after a trailing comma,
            // are skipped.
            string[] members = z_a649.z_a699(line, ',');

            for (int m = 0; m < members.Length; m++)
            {
                string member = members[m].Trim();
                if (member.Length == 0)
                {
                    continue;
                }

                string converted, attribute, nextValue;
                if (member.StartsWith("["))
                {
                    z_a937.z_a944(ref member, out attribute, out hasAttribute, out attributeHandled);
                }
                else
                {
                    attribute = "";
                }
                string memberName = z_a649.z_a735(member);
                // Member names accepted by z_a439.z_a447 get a leading '@'.
                if (z_a439.z_a447(memberName)) // Input: Then
                {
                    member = "@" + member; // Output: @Then
                }

                if (attribute.Length > 0)
                {
                    z_a513.z_a526(CommentKind.ToDo, z_a1125.z_a1204);
                    z_a513.z_a523(output);
                    output.Append(z_a649.z_a654 + indent + "//" + attribute);
                }

                // Handle values:
                int equalsIndex = member.IndexOf("=");
                // An explicit value is stored after z_a937.z_a941 for the members that follow;
                // "Red = 5" becomes "Red(5)". The z_a1102 flag marks that numbering has begun.
                if (equalsIndex > -1)
                {
                    // Keep the value available for the following members:
                    enumInfo.z_a1104 = member.Substring(equalsIndex + 1).TrimStart(new char[0]);
                    z_a937.z_a941(ref enumInfo.z_a1104);
                    converted = member.Substring(0, equalsIndex).TrimEnd(new char[0]) + "(" + enumInfo.z_a1104 + ")";
                    enumInfo.z_a1102 = true;
                }
                else if (hasValues && !enumInfo.z_a1102)
                {
                    // There is no value.
                    enumInfo.z_a1104 = "0";
                    // This applies only to the first member without a value when later members
                    // have one: "A" becomes "A(0)". Setting z_a1102 stops this branch from running
                    // again.
                    converted = member + "(0)";
                    enumInfo.z_a1102 = true;
                }
                else if (enumInfo.z_a1104.Length > 0)
                {
                    // Derive the value from the previous member's value.
                    nextValue = z_a779.z_a819(enumInfo.z_a1104);
                    // Each implicit value is z_a779.z_a819 of the stored one, and it is stored in
                    // turn. So after "Red = 5", "Green" gets z_a819's result for "5".
                    converted = member + "(" + nextValue + ")";
                    enumInfo.z_a1104 = nextValue;
                }
                else
                {
                    converted = member;
                }

                // Members are separated by commas, except the last one on the line. The line's own
                // ending is decided by isLast.
                if (m < members.Length - 1)
                {
                    output.Append(z_a649.z_a654 + indent + converted + ",");
                }
                else
                {
                    output.Append(z_a649.z_a654 + indent + converted);
                }
            }

            if (isLast)
            {
                output.Append(";");
            }
            // The trailing comment is appended once and then cleared, so it is not repeated on a
            // later member line.
            if (trailingComment.Length > 0)
            {
                output.Append(" //" + trailingComment);
                trailingComment = "";
            }

            handled = true;
        }
    }

    /// <summary>
    /// When z_a977.z_a980 is set, "x = x + 1;" and "x = x - 1;" are rewritten to "x++;" and "x--;",
    /// and "x += 1;" and "x -= 1;" are rewritten the same way. When the flag is off, the line is
    /// returned unchanged.
    /// </summary>
    internal static void OptimizeIncrements(ref string line)
    {
        // Post-translation optimizations:
        bool optimize = z_a977.z_a980;
        if (!optimize)
        {
            return;
        }

        // Left = Left +/- 1.
        int equalsIndex = z_a649.z_a701(line, "=", 0, false, true);
        if (equalsIndex > -1)
        {
            // left and right are split at the first '=' that z_a701 finds, and both sides are
            // trimmed.
            string left = line.Substring(0, equalsIndex).Trim();
            string right = line.Substring(equalsIndex + 1).Trim();
            // The right side begins with the left side so the operation is valid (not "Line = seq.Length - 1;"):
            if (right.StartsWith(left, System.StringComparison.Ordinal))
            {
                // z_a731 reads the character after the left side. For "i = i+1;" that character is
                // '+', the operand is "1;", and the line becomes "i++;" with its original
                // indentation.
                char operation = z_a649.z_a731(right, left.Length);
                switch (operation)
                {
                    case '+':
                    case '-':
                        int operatorIndex = z_a649.z_a701(right, operation.ToString(), left.Length, false, true);
                        if (operatorIndex > -1)
                        {
                            string operand = right.Substring(operatorIndex + 1).Trim();
                            if (operand == "1;")
                            {
                                if (operation == '+' || operation == '-')
                                {
                                    if (optimize)
                                    {
                                        line = z_a649.z_a663(line) + left + "" + operation + "" + operation + ";";
                                    }
                                }
                            }
                            // Once the operator is found, the method returns even if the operand
                            // is not "1;", so the compound forms below are not tried.
                            return;
                        }
                        break;
                }
            }
        }

        // +=1 to ++ or -=1 to --:
        if (line.EndsWith("1;", System.StringComparison.Ordinal))
        {
            // Spaces are ignored when testing the ending. The line is cut at the '+=' position
            // that z_a714 gives, so "count += 1;" becomes "count++;".
            if (z_a649.z_a661(line.Replace(" ", ""), "+=1;",
                false, true))
            {
                int plusIndex = z_a649.z_a714(line, "+=", line.Length - 1);
                if (optimize)
                {
                    line = line.Substring(0, plusIndex).TrimEnd(new char[0]) + "++;";
                }
            }
            else if (z_a649.z_a661(line.Replace(" ", ""), "-=1;", false, true))
            {
                // This mirrors the '+=' case: "count -= 1;" becomes "count--;".
                int minusIndex = z_a649.z_a714(line, "-=", line.Length - 1);
                if (optimize)
                {
                    line = line.Substring(0, minusIndex).TrimEnd(new char[0]) + "--;";
                }
            }
        }
    }
}
