/*
 * Records and answers questions about the types declared in C# source lines. Each call to
 * AcquireCodeDetails walks a list of lines for one DetailsPass, counting braces so that it knows
 * which type, namespace, interface or skipped body it is in. Depending on the pass, it registers
 * user types, enums (global, nested and flags), base classes and interfaces, or passes methods,
 * events, properties and fields to other registries. The static collections here keep their
 * contents across passes and files until Clear runs, so later passes can read what earlier ones
 * stored. The query methods read these collections, and most of them simply forward the userTypes
 * map to UserTypeLookup.
 */
using System;
using System.Collections.Generic;
using System.Text;

/// <summary>
/// Holds only static state, so a single registry is shared by every pass and file. Call Clear
/// before converting an unrelated set of sources.
/// </summary>
static class UserTypeRegistry
{
    // User defined types
    private static Dictionary<string, List<UserType>> userTypes = new Dictionary<string, List<UserType>>();
    /// <summary>
    /// Cleared by Clear together with the other collections, but nothing in this class adds to it.
    /// </summary>
    internal static Dictionary<string, int> EnumMemberCounts = new Dictionary<string, int>();

    // Converted to read-only properties

    private static HashSet<string> globalEnums = new HashSet<string>();
    /// <summary>
    /// Holds enum names qualified by the enclosing class when one is current, for example
    /// Outer.Color, and the bare name when there is none.
    /// </summary>
    internal static HashSet<string> GlobalEnums {
        get { return globalEnums; }
    }

    /// <summary>
    /// Keyed by the name of the class that was current when the enum was declared, and the empty
    /// string when none was. Each value lists short enum names in declaration order and may contain
    /// duplicates.
    /// </summary>
    private static Dictionary<string, List<string>> nestedEnums = new Dictionary<string, List<string>>();
    internal static Dictionary<string, List<string>> NestedEnums {
        get { return nestedEnums; }
    }

    // Enums marked with the Flags attribute
    private static HashSet<string> flagsEnums = new HashSet<string>();

    /// <summary>
    /// Resets all seven collections, including the two type-name entry maps declared further down.
    /// Run it before a new conversion, or types from the earlier run would still count as user
    /// types.
    /// </summary>
    internal static void Clear()
    {
        userTypes.Clear();
        EnumMemberCounts.Clear();
        globalEnums.Clear();
        nestedEnums.Clear();
        flagsEnums.Clear();
        typeNameEntries.Clear();
        nestedTypeNameEntries.Clear();
    }

    /// <summary>
    /// Returns the live dictionary rather than a copy, so callers that change it change the
    /// registry.
    /// </summary>
    internal static Dictionary<string, List<UserType>> Types
    {
        get { return userTypes; }
    }

    /// <summary>
    /// Keyed by the name with generic arguments stripped. In this class the two entry maps are
    /// handed only to MemberRegistry.AddDelegate during the types pass, and lookups happen in
    /// FindTypeNameEntry.
    /// </summary>
    private static Dictionary<string, List<TypeNameEntry>> typeNameEntries = new Dictionary<string, List<TypeNameEntry>>();
    /// <summary>
    /// Keyed by the name of the class that was current at registration, so nested entries are found
    /// only while that same class is current.
    /// </summary>
    private static Dictionary<string, List<TypeNameEntry>> nestedTypeNameEntries = new Dictionary<string, List<TypeNameEntry>>();

    /// <summary>
    /// Searches entries nested in the current class first, so a nested name hides a global one with
    /// the same base name and generic arity. An entry must have exactly genericArgCount parameters.
    /// A plain name with no generic part (its length equals the stripped base name) takes the first
    /// nested entry with that base name. Otherwise the name has to match the entry's full name
    /// through NameMatcher. Returns null when neither map has a match.
    /// </summary>
    private static TypeNameEntry FindTypeNameEntry(string typeName, int genericArgCount)
    {
        string baseName = GenericTypeHelper.StripGenericArguments(typeName);

        // Skipping the lookup of the current class name when no nested entries exist keeps the
        // common case cheap.
        if (nestedTypeNameEntries.Count > 0)
        {
            string currentClass = ConversionContext.CurrentClassName;
            if (nestedTypeNameEntries.ContainsKey(currentClass))
            {
                foreach (TypeNameEntry entry in nestedTypeNameEntries[currentClass])
                {
                    if (entry.GenericArgCount == genericArgCount && entry.BaseName == baseName)
                    {
                        // When stripping changed nothing, the name carries no generic arguments to
                        // compare, so the base name and arity are enough.
                        if (typeName.Length == baseName.Length)
                            return entry;
                        else if (NameMatcher.IsMatch(typeName, entry.FullName))
                            return entry;
                    }
                }
            }
        }

        if (typeNameEntries.ContainsKey(baseName))
        {
            foreach (TypeNameEntry entry in typeNameEntries[baseName])
            {
                if (entry.GenericArgCount == genericArgCount)
                {
                    // In the global map the base name already matches through the dictionary key,
                    // so an exact full-name match or a NameMatcher match decides.
                    if (entry.FullName == typeName || (NameMatcher.IsMatch(typeName, entry.FullName)))
                        return entry;
                }
            }
        }
        return null;
    }

    internal static bool TryGetTypeName(string typeName, int genericArgCount)
    {
        string fullName;
        // Same lookup as the three-argument form, with the resolved full name thrown away.
        return TryGetTypeName(typeName, genericArgCount, out fullName);
    }

    internal static bool TryGetTypeName(string typeName, int genericArgCount, out string fullName)
    {
        TypeNameEntry entry = FindTypeNameEntry(typeName, genericArgCount);
        if (entry != null)
        {
            fullName = entry.FullName;
            return true;
        }
        else
        {
            // On a miss fullName is set to the empty string, never null, so callers can test
            // Length safely.
            fullName = "";
            return false;
        }
    }

    /// <summary>
    /// Exposes the whole entry for callers that need more than the full name. It uses the same
    /// nested-first search.
    /// </summary>
    internal static TypeNameEntry GetTypeNameEntry(string typeName, int genericArgCount)
    {
        return FindTypeNameEntry(typeName, genericArgCount);
    }
    /// <summary>
    /// Qualifies the enum with the current class when there is one and ignores a name that is
    /// already registered. A flags marker is recorded only on first registration, so a later
    /// duplicate declaration cannot add one.
    /// </summary>
    private static void AddGlobalEnum(string enumName, bool isFlags)
    {
        string currentClass = ConversionContext.CurrentClassName;
        if (currentClass.Length > 0)
        {
            // Example: enum Color declared inside class Shape is stored as Shape.Color. A later
            // Color in another class becomes Other.Color, so the two do not collide.
            if (!globalEnums.Contains(currentClass + "." + enumName))
            {
                globalEnums.Add(currentClass + "." + enumName);
                if (isFlags)
                    flagsEnums.Add(currentClass + "." + enumName);
            }
        }
        else
        {
            if (!globalEnums.Contains(enumName))
            {
                globalEnums.Add(enumName);
                if (isFlags)
                    flagsEnums.Add(enumName);
            }
        }
    }

    // Separated to avoid Dictionary add/remove errors - this is only called from within a pass
    private static void AddNestedEnum(string enumName, bool isFlags)
    {
        // Reads the class that is current when the enum header is processed, so this must be
        // called before the enum's own scope changes the context.
        string currentClass = ConversionContext.CurrentClassName;
        if (!nestedEnums.ContainsKey(currentClass))
            nestedEnums.Add(currentClass, new List<string>());
        // Unlike AddGlobalEnum, this does not check for duplicates, so the same enum seen again in
        // another call is added to the list again.
        nestedEnums[currentClass].Add(enumName);
        if (isFlags)
            flagsEnums.Add(currentClass.Length > 0 ? currentClass + "." + enumName : enumName);
    }

    /// <summary>
    /// Rejects text that cannot be a type name before it searches, then looks the name up through
    /// UserTypeLookup.Exists and checks the kind of the UserType it returns.
    /// </summary>
    internal static bool IsStruct(string typeName)
    {
        if (!IdentifierHelper.IsPossibleTypeName(typeName))
            return false;

        UserType type;
        return (Exists(typeName, out type))
            && type.Kind == TypeKind.StructType;
    }

    /// <summary>
    /// Same two steps as IsStruct, but it checks for the enum kind. Enum UserType entries are
    /// created only in the types pass of AcquireCodeDetails, so before that pass this returns
    /// false.
    /// </summary>
    internal static bool IsEnum(string typeName)
    {
        if (!IdentifierHelper.IsPossibleTypeName(typeName))
            return false;

        UserType type;
        return (Exists(typeName, out type))
            && type.Kind == TypeKind.EnumType;
    }

    /// <summary>
    /// Tries an exact lookup in the flags set first. Only on a miss does it scan every flags name
    /// with NameMatcher, so the cost grows with the number of flags enums.
    /// </summary>
    internal static bool IsFlagsEnum(string typeName)
    {
        if (!IdentifierHelper.IsPossibleTypeName(typeName))
            return false;

        if ((flagsEnums.Contains(typeName)))
            return true;

        foreach (string flagsEnum in flagsEnums)
        {
            if ((NameMatcher.IsMatch(typeName, flagsEnum)))
                return true;
        }
        return false;
    }

    /// <summary>
    /// Returns true as soon as any item's name occurs as a whole word in the line. An empty item
    /// list gives false.
    /// </summary>
    internal static bool ContainsAny(string line, List<NamedItem> items)
    {
        for (int index = 0; index < items.Count; index++)
        {
            if ((TextSearch.IndexOfWord(line, items[index].Name, 0, false, true) > -1))
                return true;
        }

        return false;
    }

    /// <summary>
    /// Appends each item whose name occurs as a whole word in the line, and skips items that found
    /// already contains. Existing contents of found are kept, so the result builds up over repeated
    /// calls.
    /// </summary>
    internal static void AddContained(string line, List<NamedItem> items, List<NamedItem> found)
    {
        for (int index = 0; index < items.Count; index++)
        {
            if ((TextSearch.IndexOfWord(line, items[index].Name, 0, false, true) > -1) && !found.Contains(items[index]))
                found.Add(items[index]);
        }
    }

    /// <summary>
    /// Substitutes the Object or Exception keyword only for a variable that has a declared type,
    /// whose name equals the given object or exception name, whose declared type is that same name,
    /// and whose name does not appear as a word outside string literals in the line. In every other
    /// case the variable's own name comes back unchanged.
    /// </summary>
    internal static string ResolveTypeName(string line, VariableInfo variable, string objectName, string exceptionName)
    {
        if (variable.HasDeclaredType)
        {
            // if it's the string, but it isn't within the line
            if (variable.Name == objectName && (TextSearch.IndexOfWordOutsideStrings(line, objectName, 0, false, true) == -1))
            {
                // but it is the string in the declaration
                if (variable.DeclaredType == objectName)
                {
                    // then reference the Object class
                    return Keywords.Object;
                }
            }
            else if (variable.Name == exceptionName && (TextSearch.IndexOfWordOutsideStrings(line, exceptionName, 0, false, true) == -1))
            {
                // but it is the string in the declaration
                if (variable.DeclaredType == exceptionName)
                {
                    // then reference the Exception class
                    return Keywords.Exception;
                }
            }
        }

        return variable.Name;
    }

    /// <summary>
    /// Makes one pass over the lines for the given DetailsPass. Work that differs between passes
    /// happens in the pass checks inside each line type. Inside this method, UserType entries are
    /// created only in the TypesIndexersAndAssemblyBaseClassMembers pass, so the BaseClasses pass
    /// can attach interfaces and base classes only to types that pass has already registered.
    /// startSkipping begins in a skipped body, for lines taken from inside a member.
    /// </summary>
    internal static void AcquireCodeDetails(List<string> lines, DetailsPass pass, bool startSkipping, string fileName)
    {
        // Clears the class and namespace context so that a pass starts at file level, whatever the
        // previous call left behind.
        ConversionContext.Reset();
        ConversionContext.IsAcquiringDetails = true;

        // Holds one entry per open class or struct. Each entry counts the lone brace lines seen
        // since its header, and the type is exited when the count returns to zero.
        Stack<TypeScope> typeScopes = new Stack<TypeScope>();
        bool skipping = startSkipping;
        // Starting at depth 1 means the first unmatched closing brace ends the skipped body that
        // the caller said it began in.
        int skipDepth = startSkipping ? 1 : 0;
        // Holds the aliases from using statements seen so far in this pass, so an alias affects
        // only the lines that follow it.
        Dictionary<string, string> usingAliases = new Dictionary<string, string>();
        bool inEnum = false;
        string enumName = "";
        bool isFlags = false;
        bool flagsPending = false;
        Stack<NamespaceScope> namespaceScopes = new Stack<NamespaceScope>();
        bool inInterface = false;
        int interfaceDepth = 0;
        string interfaceName = "";

        // Set before the try so that the finally below always clears it, even on an early return
        // for cancellation.
        LineContext.IsInPass = true;
        DynamicTypeTracker.Reset();
        try {
        for (int lineIndex = 0; lineIndex < lines.Count; lineIndex++)
        {
            // Returning here still runs the finally block, so the pass and acquiring flags are
            // reset after a cancel.
            if (!ConversionState.IgnoreCancel && ConversionState.CancelRequested)
                return;

            string rawLine = lines[lineIndex];
            // Strips carriage returns left by splitting Windows line endings, so the brace and
            // character tests below see the real last character.
            string line = rawLine.TrimEnd('\r');

            // Any exception raised while handling one line is caught at the end of this block, and
            // processing continues with the next line.
            try {
            // A line whose whole content is the word ignore is passed over, even before progress
            // is reported.
            if (line == "ignore")
                continue;
            Progress.Report(line, "AcquireCodeDetailsPass(" + pass.ToString() + ")", fileName, false);
            // Blank lines and lines that start with a line comment carry no declarations. They are
            // skipped before the trailing-comment split.
            if (line.Trim().Length == 0 || (TextHelper.StartsWithWord(line.TrimStart(), CommentTokens.LineComment)))
                continue;
            string comment;
            // Removing the trailing comment first keeps braces, attributes and keywords inside
            // comments from being counted.
            GenericTypeHelper.SplitTrailingComment(ref line, out comment);
            LineContext.CurrentLine = line;

            string text = line.Trim();
            if (text.Trim(')', ';').Length == 0)   // e.g.: ');'
                continue;

            // isFlags is reset on every line except one that follows an attribute-only line, so
            // it reaches an enum when the [Flags] attribute sits on or directly above the header.
            if (!flagsPending)
                isFlags = false;
            flagsPending = false;

            // For an attribute line, flags are detected first and the attributes are then removed,
            // so the rest of the line is classified normally. Example: [Flags] enum Mode leaves
            // enum Mode with isFlags true, while a bare [Flags] line leaves nothing and carries
            // the flag to the next line.
            if (TextHelper.StartsWithChar(text, '['))
            {
                isFlags = isFlags || (TextSearch.IndexOfWord(text, ("Flags"), 0, false, true) > -1 || (TextSearch.IndexOfWord(text, ("FlagsAttribute"), 0, false, true) > -1));
                LineClassifier.RemoveAttributes(ref line);
                text = line.Trim();   // text changes also
                if (text.Length == 0)   // e.g. [Flags]
                {
                    flagsPending = true;
                    continue;
                }
            }
            else if (TextHelper.StartsWithChar(text, '#'))
            {
                // e.g.  #endregion
                continue;
            }

            // Only a line that is a lone opening brace raises depths. Every scope that is open at
            // the moment (type, skipped body, interface and namespace) counts it, so each can tell
            // when its own closing brace arrives.
            if (text == "{")
            {
                if (typeScopes.Count > 0)
                    typeScopes.Peek().Depth += 1;   // entering a nested scope

                if (skipping)
                    skipDepth += 1;   // entering a nested scope

                if (inInterface)
                    interfaceDepth += 1;   // entering a nested scope

                if (namespaceScopes.Count > 0)
                    namespaceScopes.Peek().Depth += 1;   // entering a nested scope
                continue;
            }
            else if (LineClassifier.IsClosingBrace(text))
            {
                // Any closing brace ends enum member capture, because enum bodies hold no nested
                // braces.
                if (inEnum)   // end of the enum
                {
                    inEnum = false;
                    enumName = "";
                }

                // Each active scope counts the closing brace down independently. A type scope that
                // reaches zero is popped, and the context goes back to the enclosing type.
                if (typeScopes.Count > 0)
                {
                    typeScopes.Peek().Depth -= 1;
                    if (typeScopes.Peek().Depth == 0)   // no nested scope remaining
                    {
                        // exiting the class
                        typeScopes.Pop();
                        // Pairs with the EnterType call made when the class or struct header was
                        // read, so the enclosing class name becomes current again.
                        ConversionContext.ExitType();  // restore the last known values
                    }
                }

                if (skipping)
                {
                    // Once skipDepth reaches zero, the body of the method, accessor or fat-arrow
                    // member is finished and normal classification resumes on the next line.
                    skipDepth -= 1;
                    if (skipDepth == 0)      // no nested scope remaining
                    {
                        // exiting the skipped body
                        skipping = false;
                    }
                }

                if (inInterface)
                {
                    // The interface is exited on its own counter because interfaces are not pushed
                    // onto typeScopes.
                    interfaceDepth -= 1;
                    if (interfaceDepth == 0)      // no nested scope remaining
                    {
                        // exiting the interface
                        inInterface = false;
                        interfaceName = "";
                        ConversionContext.ExitType();  // restore the last known values
                    }
                }

                // Checks the context's namespace depth rather than the local stack. The closing
                // brace pops the innermost namespace only when its own brace count reaches zero.
                if (ConversionContext.NamespaceDepth > 0)      // the same number of curly brackets as namespaces
                {
                    namespaceScopes.Peek().Depth -= 1;
                    if (namespaceScopes.Peek().Depth == 0)
                    {
                        ConversionContext.ExitNamespace();
                        namespaceScopes.Pop();
                    }
                }
                continue;
            }
            else
            {
                // apply the using aliases, then join continued lines
                UserTypeLookup.ApplyUsingAliases(ref line, usingAliases);
                // Aliases are applied before continued lines are joined, so only the first
                // physical line has its aliases replaced here.
                PreprocessorHelper.JoinContinuedLines(ref line, lines, lineIndex, ref comment);
            }

            // Once an enum header has been seen, every line up to its closing brace is treated as
            // member text and is never classified as a declaration.
            if (inEnum)   // Capture members if we're in an enum
            {
                // Members are recorded only in the Members pass, so the types pass only notes the
                // enum's name and where it sits.
                if (pass == DetailsPass.Members && enumName.Length > 0 && line.Trim().Length > 0 && line.Trim() != "{")
                {
                    // enum names can have conditional compilation statements intermingled

                    bool hasDirectives;
                    PreprocessorHelper.RemoveConditionalDirectives(ref line, out hasDirectives);

                    // Trailing commas and spaces are trimmed before splitting, so A = 1, B, gives
                    // the pieces A = 1 and B, and a comma inside brackets does not split a member.
                    foreach (string member in TextSearch.SplitOutsideBrackets(line.TrimEnd(',', ' '), ','))   // C# can have 2 or more members on a line
                    {
                        string attributeText;
                        bool attributeFlagA;
                        bool attributeFlagB;
                        bool attributeFlagC;
                        bool attributeFlagD;
                        int equalsIndex;
                        string memberName;

                        string memberText = member.Trim();

                        // Attributes on a single member are removed first, so the name that
                        // follows is read without them. The parsed attribute values themselves are
                        // not used.
                        if (TextHelper.StartsWithChar(memberText, '['))
                            AttributeParser.Extract(ref memberText, out attributeText, out attributeFlagA, out attributeFlagB, out attributeFlagC, out attributeFlagD);

                        // The equals sign is looked for outside brackets, so one inside a
                        // bracketed initializer does not cut the name short.
                        equalsIndex = TextHelper.IndexOfOutsideBrackets(memberText, '=');

                        if (equalsIndex > -1)     // if naming the value of this member, by index:
                            memberName = memberText.Substring(0, equalsIndex).Trim();    // get the member name
                        else
                            memberName = memberText;  // get the member name


                        // Qualified the same way as AddGlobalEnum qualifies the enum name, so a
                        // member of Color inside Shape is registered under Shape.Color.
                        string enumFullTypeName = ((ConversionContext.CurrentClassName.Length > 0) ? (ConversionContext.CurrentClassName + "." + enumName) : enumName);
                        MemberRegistry.AddEnumMember(memberName, enumFullTypeName);
                    }
                }
            }
            else
            {
                bool isMethod = false;
                bool isEvent = false;

                // Inside an interface body every line other than an event counts as a method
                // header, because interface members have no bodies to skip.
                if (inInterface)
                {
                    if (DeclarationParser.IsEventDeclaration(line))
                        isEvent = true;
                    else
                        isMethod = true;
                }

                bool isFatArrow = false;
                LineType lineType;

                // A skipped body is not classified at all, so local declarations inside methods
                // and accessors are never registered as types or members.
                if (skipping)
                    lineType = LineType.Other;    // within a skipped body
                else if (isMethod)
                    lineType = LineType.MethodHeader;
                else if(isEvent)
                    lineType = LineType.EventDeclaration;
                else
                {
                    bool isDeclaration = LineClassifier.IsDeclarationLine(line, lines, lineIndex);

                    // Only a declaration that contains => is treated as a fat-arrow member. An
                    // arrow in ordinary code lines does not count.
                    isFatArrow = isDeclaration  && (TextHelper.Contains(line, "=>"));   // Contains

                    if (isFatArrow)
                    {
                        if (DeclarationParser.IsEventDeclaration(line))
                            lineType = LineType.EventDeclaration;
                        else
                            lineType = LineType.FileLevelDeclaration;
                        // Depth is set to 0, not 1, because the declaration's own "{" on the next
                        // line raises it to 1; a one-line fat arrow member ending in ';' has no
                        // brace, so it is not skipped.
                        if (!TextHelper.EndsWithChar(line.TrimEnd(), ';'))
                        {
                            skipping = true;    // skip the fat arrow property or fat arrow delegate
                            skipDepth = 0;
                        }
                    }
                    else
                    {
                        lineType = DeclarationParser.GetLineType(line, isDeclaration, ConversionContext.CurrentTypeName());

                        // convert auto properties unless an accessor is private
                        if (lineType == LineType.ShortHandProperty && Options.ConvertAutoProperties && TextHelper.IndexOf(line, "private set") == -1 && TextHelper.IndexOf(line, "private get") == -1)
                        {
                            AutoPropertyConverter.Convert(ref line, ref lineType, null);
                        }
                    }
                }

                switch (lineType)
                {
                    case LineType.ShortHandProperty:

                        // Shorthand properties are recorded only in the Members pass. Other passes
                        // ignore them.
                        if (pass == DetailsPass.Members)
                            MemberRegistry.AddShortHandProperty(line, lines, lineIndex);
                        break;

                    case LineType.DelegateDeclaration:

                        string delegateName = DeclarationParser.GetDelegateName(line);

                        // Delegates are registered in the types pass, along with both type-name
                        // entry maps, so the delegate names become findable through
                        // TryGetTypeName.
                        if (delegateName.Length > 0 && pass == DetailsPass.TypesIndexersAndAssemblyBaseClassMembers)
                        {
                            MemberRegistry.AddDelegate(line, delegateName, lines, lineIndex, nestedTypeNameEntries, typeNameEntries);
                        }
                        break;

                    case LineType.AbstractMethodHeader:
                    case LineType.MethodHeader:

                        // Interface methods and abstract headers have no body, so only concrete
                        // method headers start a skip. Depth 0 lets the body's own brace raise it
                        // to 1.
                        if (lineType == LineType.MethodHeader && !inInterface)
                        {
                            skipping = true;    // skip the method body, or fat arrow message, since it may have interface declarations that we don't need to know about
                            skipDepth = 0;
                        }

                        if (pass == DetailsPass.TypesIndexersAndAssemblyBaseClassMembers)
                        {
                            string returnType = DeclarationParser.GetReturnType(line, false);

                            // Array-returning methods, but not indexers, are recorded with their
                            // parameter counts only when the last ] has a matching [. An Object
                            // return type is replaced by the formatted array element type.
                            if (!DeclarationParser.IsIndexer(line) && DeclarationParser.ReturnsArray(line))
                            {
                                int closingBracket = TextHelper.LastIndexOfChar(line, ']');

                                if (closingBracket > -1 && (BracketMatcher.FindOpening(line, closingBracket, BracketKind.Square) > -1))
                                {
                                    if (returnType == Keywords.Object)
                                        returnType = TextSearch.FormatTypeName(Keywords.ArrayElementType);

                                    int minParameters;
                                    int maxParameters;
                                    DeclarationParser.GetParameterCounts(line, true, out minParameters, out maxParameters);
                                    string parameters = DeclarationParser.GetParameters(line);   // parameters; don't have to be the exact parameters
                                    ArrayMethods.Add(minParameters, maxParameters, returnType, parameters, false);
                                }
                            }


                            // Only methods carrying the overload marker are added to the type
                            // catalog, and not those that return the current type name. The last
                            // argument is true when the parameter list ends in ].
                            bool hasMarker = TextSearch.IndexOfWord(line, (Keywords.OverloadMarker), 0, false, true) > -1;
                            if (hasMarker)
                            {
                                bool returnsCurrentType = (returnType == ConversionContext.CurrentTypeName());
                                if (!returnsCurrentType)
                                {
                                    bool isPrivate = TextHelper.StartsWithWord(line.TrimStart(), Keywords.Private);
                                    string parameterList = DeclarationParser.GetParameters(line);    // parameters
                                    int minCount;
                                    int maxCount;
                                    DeclarationParser.GetParameterCounts(line, false, out minCount, out maxCount);
                                    TypeCatalog.AddMethod(returnType, ConversionContext.CurrentClassName, false, false, (parameterList.Length > 0), minCount, maxCount, isPrivate, TextHelper.EndsWithChar(parameterList, ']'));
                                }
                            }
                        }
                        else if (pass == DetailsPass.Members)
                        {
                            // In the Members pass the method is registered with the current
                            // interface name, which is empty outside an interface.
                            MemberRegistry.AddMethod(line, inInterface, interfaceName, lines, lineIndex, lineType, userTypes);
                        }
                        break;

                    case LineType.ClassHeader:

                        // The type is entered in the context before inheritance is read, so
                        // ConversionContext.CurrentClassName below refers to this class and
                        // includes any enclosing class.
                        string className = DeclarationParser.GetClassName(line);    // class name

                        List<string> classTypeParameters;
                        Dictionary<string, List<string>> classConstraints;
                        GenericParameterParser.Parse(line, out classTypeParameters, out classConstraints);

                        // The scope is pushed even when the class name is empty, so its closing
                        // brace still pops a matching entry.
                        typeScopes.Push(new TypeScope());
                        ConversionContext.EnterType((className), classTypeParameters, classConstraints);

                        string baseClass;
                        List<TypeReference> interfaces;
                        string baseQualifier;
                        List<string> baseTypeArguments;
                        List<string> interfaceNames;

                        DeclarationParser.GetInheritance(line, TypeKind.ClassType, out baseClass, out interfaces, out baseQualifier, out baseTypeArguments, out interfaceNames);

                        if (className.Length > 0)
                        {
                            // The interface names are copied into a new list before they are
                            // stored in the context.
                            if (interfaceNames != null)
                            {
                                List<string> interfaceNameList = new List<string>();
                                foreach (string interfaceNameItem in interfaceNames)
                                    interfaceNameList.Add(interfaceNameItem);
                                ConversionContext.SetInterfaceNames(interfaceNameList);
                            }

                            if (baseClass.Length > 0)
                            {
                                ConversionContext.SetBaseClass(baseClass, baseQualifier);

                                string baseName = GenericTypeHelper.StripGenericArguments(baseClass);  // strip any generic type argument string, and enclosing classes

                                if (pass == DetailsPass.UserBaseClassMembers)
                                {
                                    try
                                    {
                                        // Errors while loading base class members are swallowed,
                                        // so an unresolved base class does not stop the pass.
                                        MemberRegistry.AddBaseClassMembers(baseClass, baseName, baseQualifier);
                                    }
                                    catch { }
                                }
                                else if (pass == DetailsPass.TypesIndexersAndAssemblyBaseClassMembers)
                                {
                                    try
                                    {
                                        ConversionContext.BaseClassTypeArguments = baseTypeArguments;
                                        TypeHierarchy.Classes.Add(baseClass, baseName, className);
                                        TypeHierarchy.AllTypes.Add(baseClass, baseName, className);
                                    }
                                    catch { }
                                }
                                else if (pass == DetailsPass.BaseClasses && baseClass.Length > 0)   // the base class
                                {
                                    UserType structCandidate = UserTypeLookup.FindCurrent(userTypes);

                                    // The base class and the catalog's other definitions of this
                                    // class name are marked as classes only when the current
                                    // type's kind is still Unknown.
                                    if (structCandidate != null && structCandidate.Kind == TypeKind.Unknown)
                                    {
                                        // Now that we know it's a class, mark it as a class
                                        StructRegistry.MarkAsClass(baseClass, baseQualifier);

                                        // Bookkeeping for the other definitions of this current class name
                                        TypeCatalog.MarkAsClass(ConversionContext.CurrentClassName, baseClass);
                                    }
                                }
                            }

                            string currentClass = ConversionContext.CurrentClassName;

                            if (pass == DetailsPass.TypesIndexersAndAssemblyBaseClassMembers)
                            {
                                bool isPrivateClass = TextHelper.StartsWithWord(line.TrimStart(), Keywords.Private);
                                // Registers the qualified class name, marked private when the line
                                // starts with the private keyword.
                                TypeCatalog.AddType(currentClass, isPrivateClass);

                                UserType classType = UserTypeLookup.FindCurrent(userTypes);

                                // A class already registered under the same qualified context is
                                // reused, so running the types pass again does not add a
                                // duplicate.
                                if (classType == null)
                                {
                                    // Entries are keyed by the short name but hold the qualified
                                    // name, so Outer.Inner is stored under Inner.
                                    if (!userTypes.ContainsKey(className))
                                        userTypes.Add(className, new List<UserType>());

                                    classType = new UserType(className, currentClass, TypeKind.ClassType, GenericParameterParser.GetTypeParameterText(line));
                                    userTypes[className].Add(classType);
                                }

                                DynamicTypeTracker.AddType(ConversionContext.CurrentNamespace, className, "");
                            }
                            else if (pass == DetailsPass.BaseClasses)   // the interfaces
                            {
                                UserType existingType = UserTypeLookup.FindCurrent(userTypes);
                                if (existingType != null)
                                {
                                    // Replaces the interface list recorded for this class with the
                                    // one parsed from the header in this pass.
                                    existingType.Interfaces = interfaces;

                                    if (baseClass.Length > 0)    // the base class
                                    {
                                        string genericBaseName;
                                        if (baseTypeArguments != null)
                                            genericBaseName = TypeNameHelper.GetGenericName(baseClass, baseTypeArguments.Count);
                                        else
                                            genericBaseName = TypeNameHelper.GetGenericName(baseClass, 0);
                                        existingType.BaseClass = new TypeReference(GenericTypeHelper.StripGenericArguments(baseClass), baseClass, genericBaseName, baseQualifier);
                                    }
                                }
                            }
                            else if (pass == DetailsPass.Members)
                            {
                                bool classHasMarker = TextSearch.IndexOfWord(line, (Keywords.OverloadMarker), 0, false, true) > -1;
                                // Classes whose header carries the overload marker get no this or
                                // super variables. The super variable is added only when there is
                                // a base class.
                                if (!classHasMarker)
                                {
                                    MemberRegistry.AddVariable("this", className, true, "private", "", false, "", false, false, className, false, 0, false);
                                    if (baseClass.Length > 0)
                                        MemberRegistry.AddVariable("super", className, true, "private", "", false, "", false, false, baseClass, false, 0, false);
                                }
                            }
                        }

                        break;

                    case LineType.StructureHeader:

                        // The struct name is read and qualified before EnterType runs, so
                        // structParent is the enclosing class and not the struct itself.
                        string structName = DeclarationParser.GetStructName(line);  // name

                        if (structName.Length > 0)
                        {
                            List<string> structTypeParameters;
                            Dictionary<string, List<string>> structConstraints;
                            GenericParameterParser.Parse(line, out structTypeParameters, out structConstraints);    // then generic type arguments

                            if (pass == DetailsPass.TypesIndexersAndAssemblyBaseClassMembers)
                            {
                                string structParent = ConversionContext.CurrentClassName;
                                string structFullName = (structParent.Length > 0 ? structParent + "." : "") + structName;

                                // Looks the struct up by its qualified name, so structs with the
                                // same short name in different parents are kept apart.
                                UserType structType = UserTypeLookup.FindByFullName(structFullName, userTypes);

                                if (structType == null)
                                {
                                    if (!userTypes.ContainsKey(structName))
                                        userTypes.Add(structName, new List<UserType>());

                                    structType = new UserType(structName, structFullName, TypeKind.StructType, GenericParameterParser.GetTypeParameterText(line));
                                    userTypes[structName].Add(structType);
                                }

                                bool isPrivateStruct = TextHelper.StartsWithWord(line.TrimStart(), Keywords.Private);
                                TypeCatalog.AddType(structFullName, isPrivateStruct);

                                DynamicTypeTracker.AddType(ConversionContext.CurrentNamespace, structName, "");
                            }

                            // The scope is pushed only when the struct name is non-empty, so a
                            // struct header whose name cannot be read opens no scope.
                            typeScopes.Push(new TypeScope());
                            ConversionContext.EnterType((structName), structTypeParameters, structConstraints);

                            if (pass == DetailsPass.Members)
                                MemberRegistry.AddVariable("this", structName, true, "private", "", false, "", false, false, structName, false, 0, false);
                        }
                        break;

                    case LineType.InterfaceHeader:

                        // inInterface is set even when the name cannot be read, so the lines that
                        // follow are still treated as interface members until the matching brace.
                        inInterface = true;

                        interfaceName = DeclarationParser.GetInterfaceName(line);
                        if (interfaceName.Length > 0)
                        {
                            string interfaceParent = ConversionContext.CurrentClassName;
                            string interfaceFullName = (interfaceParent.Length > 0 ? interfaceParent + "." : "") + interfaceName;

                            List<string> interfaceTypeParameters;
                            Dictionary<string, List<string>> interfaceConstraints;
                            GenericParameterParser.Parse(line, out interfaceTypeParameters, out interfaceConstraints);

                            if (pass == DetailsPass.TypesIndexersAndAssemblyBaseClassMembers)   // new interface declaration
                            {
                                // The interface counts as generic whenever the parser returned a
                                // type-parameter list.
                                bool isGeneric = interfaceTypeParameters != null;

                                MemberRegistry.AddInterface(line, interfaceName, interfaceFullName, isGeneric, userTypes, interfaceTypeParameters);
                            }

                            // Entered in every pass so that member lines see the interface as the
                            // current type. The exit comes from the interface depth counter, not
                            // from typeScopes.
                            ConversionContext.EnterType((interfaceName), interfaceTypeParameters, interfaceConstraints);

                            // The Members pass does not read what the interface extends.
                            if (pass == DetailsPass.UserBaseClassMembers || pass == DetailsPass.TypesIndexersAndAssemblyBaseClassMembers || pass == DetailsPass.BaseClasses)   // need to get the "extends" declarations within the interface
                            {
                                string extendsBase;
                                List<TypeReference> extendedInterfaces;
                                string extendsQualifier;
                                List<string> extendsTypeArguments;
                                List<string> extendsNames;

                                DeclarationParser.GetInheritance(line, TypeKind.InterfaceType, out extendsBase, out extendedInterfaces, out extendsQualifier, out extendsTypeArguments, out extendsNames);

                                if (extendedInterfaces != null)
                                {
                                    foreach (TypeReference extended in extendedInterfaces)
                                    {
                                        if (pass == DetailsPass.UserBaseClassMembers)
                                        {
                                            try
                                            {
                                                // Errors while loading members of an extended
                                                // interface are swallowed, so one unresolved
                                                // interface does not stop the others.
                                                MemberRegistry.AddInterfaceMembers(extended.FullName, extended.BaseName, extended.Qualifier);
                                            }
                                            catch { }
                                        }
                                        else if (pass == DetailsPass.TypesIndexersAndAssemblyBaseClassMembers)
                                        {
                                            try
                                            {
                                                TypeHierarchy.AllTypes.Add(extended.FullName, extended.BaseName, interfaceName);
                                            }
                                            catch { }
                                        }
                                        else if (pass == DetailsPass.BaseClasses)
                                        {
                                            // A new TypeReference is built from the extended
                                            // interface's fields before it is added to the current
                                            // interface's list.
                                            TypeReference reference = new TypeReference(extended.BaseName, extended.FullName, extended.GenericName, extended.Qualifier);

                                            UserType currentInterface = UserTypeLookup.FindCurrent(userTypes);

                                            // The extended interface is appended without a
                                            // duplicate check, so running this pass twice lists it
                                            // twice.
                                            if (currentInterface != null)
                                                currentInterface.Interfaces.Add(reference);
                                        }
                                    }
                                }
                            }
                        }
                        break;
                    case LineType.EnumHeader:
                        // inEnum is set in every pass, so all passes skip enum member lines in the
                        // same way.
                        inEnum = true;

                        enumName = DeclarationParser.GetEnumName(line);
                        if (enumName.Length > 0)
                        {
                            if (pass == DetailsPass.TypesIndexersAndAssemblyBaseClassMembers)
                            {
                                // An enum is treated as nested when it is private, or when it is
                                // declared inside a type without being public. Example: enum Color
                                // with no modifier inside class Shape is stored in nestedEnums
                                // under Shape, while public enum Color inside Shape becomes the
                                // global name Shape.Color.
                                if (DeclarationParser.GetAccessModifier(line) == Keywords.Private || (typeScopes.Count > 0 && !DeclarationParser.IsPublic(line)))
                                {
                                    // nested enum
                                    AddNestedEnum(enumName, isFlags);
                                }
                                else
                                {
                                    // global enum
                                    AddGlobalEnum(enumName, isFlags);
                                }

                                string enumParent = ConversionContext.CurrentClassName;
                                string enumFullName = enumParent.Length > 0 ? enumParent + "." + enumName : enumName;

                                // A UserType is added for every enum header seen in the types
                                // pass, under its short name, with the qualified name kept on the
                                // entry.
                                if (!userTypes.ContainsKey(enumName))
                                    userTypes.Add(enumName, new List<UserType>());

                                UserType enumType = new UserType(enumName, enumFullName, TypeKind.EnumType, null);
                                userTypes[enumName].Add(enumType);

                                DynamicTypeTracker.AddType(ConversionContext.CurrentNamespace, enumName, "");
                            }
                        }
                        break;

                    case LineType.EventDeclaration:
                    case LineType.ExplicitEventHeader:

                        // Explicit event accessors have bodies, so they are skipped like method
                        // bodies, with depth 0 waiting for the opening brace.
                        if (lineType == LineType.ExplicitEventHeader)
                        {
                            skipping = true;    // skip the event accessors
                            skipDepth = 0;
                        }

                        // skip this handling within an interface
                        if (pass == DetailsPass.Members && !inInterface && lineType == LineType.EventDeclaration)
                        {
                            string eventName;
                            string eventType;
                            DeclarationParser.GetEventNameAndType(line, out eventName, out eventType);
                            if (eventName.Length > 0)
                            {
                                string eventAccess = DeclarationParser.GetAccessModifier(line);
                                MemberRegistry.AddEvent(line, eventName, eventType, ConversionContext.CurrentClassName, (TextSearch.IndexOfWord(line, (Keywords.OverloadMarker), 0, false, true) > -1), ((eventAccess == Keywords.Private) || eventAccess.Length == 0), (eventAccess == Keywords.Protected));
                            }
                        }
                        break;

                    case LineType.FileLevelDeclaration:

                        // Fields are handed to the declaration converter in the Members pass, with
                        // the current type name as their owner.
                        if (pass == DetailsPass.Members)
                            DeclarationConverter.ProcessFieldDeclaration(ref line, true, ConversionContext.CurrentTypeName(), true, false, lines, lineIndex, 0, false);
                        break;

                    case LineType.UsingStatement:

                        string usingName;
                        string usingRest;
                        bool isStaticUsing;
                        string usingAlias;
                        bool usingFlag;

                        DeclarationConverter.ParseUsing(ref line, out isStaticUsing, out usingName, out usingAlias, out usingFlag, out usingRest);

                        if (usingAlias.Length > 0)
                        {
                            // For an alias, only the first mapping is kept. Other usings are
                            // recorded as namespaces to search.
                            if (!usingAliases.ContainsKey(usingAlias))    // the same normal C# using keyword can be listed multiple times in C#.  Need the first one.
                                usingAliases.Add(usingAlias, usingName);
                        }
                        else
                            DynamicTypeTracker.AddUsing(usingName);
                        break;

                    case LineType.NamespaceStatement:

                        string namespaceName = DeclarationParser.GetNamespaceName(line);

                        // The namespace is entered in the context, and a scope is pushed whose
                        // brace count decides when the namespace ends.
                        ConversionContext.EnterNamespace(namespaceName);
                        namespaceScopes.Push(new NamespaceScope());

                        DynamicTypeTracker.AddNamespace(ConversionContext.CurrentNamespace);
                        break;
                }
            }
            }
            catch { }
        }
        } finally {
            // Runs on normal completion and on a cancel return, so later non-pass code does not
            // see stale pass flags.
            LineContext.IsInPass = false;
            ConversionContext.IsAcquiringDetails = false;
        }
    }

    internal static bool Implements(string typeName, int genericArgCount, string interfaceName)
    {
        // Looks the type up in the registered user types by name and generic arity.
        return UserTypeLookup.Implements(typeName, genericArgCount, interfaceName, userTypes);
    }

    internal static List<TypeReference> GetInterfaces(string typeName, int genericArgCount)
    {
        return UserTypeLookup.GetInterfaces(typeName, genericArgCount, userTypes);
    }

    /// <summary>
    /// Resolves the name against the current namespace and the given using lists, and returns the
    /// qualified name through fullName.
    /// </summary>
    internal static UserType FindType(string typeName, int genericArgCount, out string fullName, string namespaceName, List<List<string>> usingLists)
    {
        return UserTypeLookup.FindType(typeName, genericArgCount, userTypes, out fullName, namespaceName, usingLists);
    }

    internal static UserType FindType(string typeName, int genericArgCount)
    {
        return UserTypeLookup.FindType(typeName, genericArgCount, userTypes);
    }

    /// <summary>
    /// Forwards every filter flag unchanged, together with the registered types.
    /// </summary>
    internal static bool IsUserType(string typeName, int genericArgCount, bool checkNested, string scope, bool strict)
    {
        return UserTypeLookup.IsUserType(typeName, genericArgCount, checkNested, scope, strict, userTypes);
    }

    internal static bool Exists(string typeName)
    {
        return UserTypeLookup.Exists(typeName, userTypes);
    }

    internal static bool Exists(string typeName, int genericArgCount)
    {
        return UserTypeLookup.Exists(typeName, genericArgCount, userTypes);
    }

    /// <summary>
    /// IsStruct and IsEnum use this form to get the found type's kind.
    /// </summary>
    internal static bool Exists(string typeName, out UserType type)
    {
        return UserTypeLookup.Exists(typeName, userTypes, out type);
    }

    internal static bool Exists(string typeName, int genericArgCount, out UserType type)
    {
        return UserTypeLookup.Exists(typeName, genericArgCount, userTypes, out type);
    }

    internal static TypeReference GetBaseClass(string typeName, int genericArgCount)
    {
        // Returns the base class reference that the BaseClasses pass stored on the matching
        // UserType.
        return UserTypeLookup.GetBaseClass(typeName, genericArgCount, userTypes);
    }

    internal static List<string> GetTypeParameters(string typeName, int genericArgCount)
    {
        return UserTypeLookup.GetTypeParameters(typeName, genericArgCount, userTypes);
    }

    internal static bool InheritsFrom(string typeName, int genericArgCount, string baseName)
    {
        // The check runs on the types, interfaces and base classes recorded by the passes above,
        // so results depend on which passes have run.
        return UserTypeLookup.InheritsFrom(typeName, genericArgCount, baseName, userTypes);
    }
}
