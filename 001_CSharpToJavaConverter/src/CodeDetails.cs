/// <summary>
/// Collects declarations from lines of C# source into static tables (nested types per container,
/// enums with their underlying types, flags enums and delegates) and answers lookups against them.
/// AcquireCodeDetails walks the lines once per call. It tracks classes, structs, methods,
/// interfaces and namespaces with stacks and brace-depth counters, and the AcquisitionPass argument
/// decides which registrations happen on that walk. The private Add helpers and the lookups key
/// entries by Scope.QualifiedName at the moment they run, so they depend on the scope pushes and
/// pops the walk makes. Lookups prefer entries of the current container before the top-level
/// tables. Reset empties every table.
/// </summary>
internal static class CodeDetails
{
    /// <summary>
    /// Returns the set itself, not a copy, so a caller that adds or removes names changes the
    /// table. It holds only qualified names registered through AddEnum; enums filed per container
    /// are in NestedEnumNames instead.
    /// </summary>
    internal static System.Collections.Generic.HashSet<string> EnumNames
    {
        get
        {
            return enumNames;
        }
    }
    /// <summary>
    /// Maps a container's qualified name to the simple names of enums declared in it. The list can
    /// hold the same name more than once, because AddNestedEnum appends without checking.
    /// </summary>
    internal static System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<string>> NestedEnumNames
    {
        get
        {
            return nestedEnumNames;
        }
    }
    /// <summary>
    /// Clears every table declared at the end of the class, NameCounts included. Scope, Imports,
    /// TypeRegistry and the other classes this code writes to are not touched here.
    /// </summary>
    internal static void Reset()
    {
        NameCounts.Clear();
        nestedTypes.Clear();
        enumNames.Clear();
        nestedEnumNames.Clear();
        nestedEnumTypes.Clear();
        flagsEnums.Clear();
        enumTypes.Clear();
        delegates.Clear();
        nestedDelegates.Clear();
    }
    /// <summary>
    /// Files typeName under the current Scope.QualifiedName. Every caller runs it before pushing
    /// the new type's scope (or, for enums, without pushing one), so the key is the enclosing type,
    /// not the nested type itself. For example, Inner declared while Outer is the current type is
    /// listed under Outer's qualified name.
    /// </summary>
    private static void AddNestedType(string typeName)
    {
        string container = Scope.QualifiedName;
        // Each container's list is created on first use, so a container key exists only when at
        // least one nested type was recorded for it.
        if (! nestedTypes.ContainsKey(container))
            nestedTypes.Add(container, new System.Collections.Generic.List<string>());
        nestedTypes[container].Add(typeName);
    }
    /// <summary>
    /// The lookup goes through TypeLookup.Find, so container matching follows that helper's rules
    /// rather than an exact dictionary key. The method returns true exactly when Find returned a
    /// list.
    /// </summary>
    internal static bool TryGetNestedTypes(string container, out System.Collections.Generic.List<string> nestedTypeNames)
    {
        nestedTypeNames = TypeLookup.Find<System.Collections.Generic.List<string>>(container, nestedTypes);
        return ! (nestedTypeNames == null);
    }
    /// <summary>
    /// Searches two tables in order. First it checks delegates nested in the current container,
    /// keyed exactly by Scope.QualifiedName and matched with the name as given. Then it checks
    /// top-level delegates, keyed by the name passed through Names.StripGenerics but matched with
    /// the full name. Either match also depends on parameterCount through TypeLookup.Find.
    /// </summary>
    private static DelegateInfo FindDelegate(string name, int parameterCount)
    {
        string plainName = Names.StripGenerics(name);
        // When no nested delegate has been recorded, the container lookup is skipped entirely.
        if (nestedDelegates.Count > 0)
        {
            string container = Scope.QualifiedName;
            if (nestedDelegates.ContainsKey(container))
            {
                DelegateInfo nestedDelegate = TypeLookup.Find<DelegateInfo>(name, parameterCount, nestedDelegates[container]);
                if (nestedDelegate != null)
                    return nestedDelegate;
            }
        }
        // A miss in the nested table falls through to the top-level table, so a top-level delegate
        // is found even while the scan or conversion is inside some container.
        if (delegates.ContainsKey(plainName))
        {
            DelegateInfo topLevelDelegate = TypeLookup.Find<DelegateInfo>(name, parameterCount, delegates[plainName]);
            if (topLevelDelegate != null)
                return topLevelDelegate;
        }
        // A null result means neither table matched. IsDelegate turns this into false, and
        // GetDelegate passes it to its caller.
        return null;
    }
    /// <summary>
    /// Convenience overload that runs the same lookup and discards the return type.
    /// </summary>
    internal static bool IsDelegate(string name, int parameterCount)
    {
        string ignoredReturnType;
        return IsDelegate(name, parameterCount, out ignoredReturnType);
    }
    /// <summary>
    /// On a match, the out value is the delegate's recorded return type.
    /// </summary>
    internal static bool IsDelegate(string name, int parameterCount, out string returnType)
    {
        DelegateInfo delegateInfo = FindDelegate(name, parameterCount);
        if (delegateInfo != null)
        {
            returnType = delegateInfo.ReturnType;
            return true;
        }
        // On a miss, returnType is set to an empty string rather than null, so callers can test
        // its Length without a null check.
        returnType = "";
        return false;
    }
    /// <summary>
    /// Same lookup as IsDelegate, but it hands back the whole DelegateInfo, which is null when
    /// nothing matched.
    /// </summary>
    internal static DelegateInfo GetDelegate(string name, int parameterCount)
    {
        return FindDelegate(name, parameterCount);
    }
    /// <summary>
    /// Registers an enum under container-qualified name: with Scope.QualifiedName "Shapes", enum
    /// Color becomes "Shapes.Color"; at top level it stays "Color". This is the same form the
    /// enum-member loop in AcquireCodeDetails builds, so member records and enum entries agree.
    /// </summary>
    private static void AddEnum(string enumName, PrimitiveType underlyingType, bool isFlags)
    {
        string container = Scope.QualifiedName;
        string qualifiedName;
        if (container.Length > 0)
            qualifiedName = container + "." + enumName;
        else
            qualifiedName = enumName;
        // Only the first registration of a qualified name counts. A later call with a different
        // underlying type or flags setting changes nothing.
        if (! enumNames.Contains(qualifiedName))
        {
            enumNames.Add(qualifiedName);
            if (! enumTypes.ContainsKey(qualifiedName))
                enumTypes.Add(qualifiedName, underlyingType);
            if (isFlags)
                flagsEnums.Add(qualifiedName);
        }
    }
    /// <summary>
    /// Files an enum under its container with its simple name. The name list always grows, but the
    /// type map keeps the first underlying type seen for that name. The flags entry uses the same
    /// qualified form as AddEnum, so IsFlagsEnum searches one set for both kinds.
    /// </summary>
    private static void AddNestedEnum(string enumName, PrimitiveType underlyingType, bool isFlags)
    {
        string container = Scope.QualifiedName;
        if (! nestedEnumNames.ContainsKey(container))
            nestedEnumNames.Add(container, new System.Collections.Generic.List<string>());
        // This appends without a duplicate check, so the same enum registered twice appears twice
        // in the list.
        nestedEnumNames[container].Add(enumName);
        if (! nestedEnumTypes.ContainsKey(container))
            nestedEnumTypes.Add(container, new System.Collections.Generic.Dictionary<string, PrimitiveType>());
        if (! nestedEnumTypes[container].ContainsKey(enumName))
            nestedEnumTypes[container].Add(enumName, underlyingType);
        // With an empty container, the plain enum name goes into flagsEnums, matching what AddEnum
        // stores at top level.
        if (isFlags)
            flagsEnums.Add(container.Length > 0 ? container + "." + enumName : enumName);
    }
    /// <summary>
    /// Looks first among enums filed under the current container by exact simple name, scanning
    /// that container's entries one by one. Otherwise it falls back to the qualified-name table
    /// through TypeLookup.Find. Enums filed under some other container are reached only if the
    /// fallback table also holds them.
    /// </summary>
    internal static PrimitiveType GetEnumType(string enumName)
    {
        if (nestedEnumTypes.Count > 0)
        {
            string container = Scope.QualifiedName;
            if (nestedEnumTypes.ContainsKey(container))
            {
                foreach (System.Collections.Generic.KeyValuePair<string, PrimitiveType> entry in nestedEnumTypes[container])
                {
                    if (entry.Key == enumName)
                        return entry.Value;
                }
            }
        }
        // The fallback table is filled only by AddEnum, so the result for an unknown name is
        // whatever TypeLookup.Find yields for a miss.
        return TypeLookup.Find<PrimitiveType>(enumName, enumTypes);
    }
    /// <summary>
    /// TypeNames.IsCandidate acts as a cheap filter before the registry lookup. A name the registry
    /// does not know gives false.
    /// </summary>
    internal static bool IsStruct(string name)
    {
        if (! TypeNames.IsCandidate(name))
            return false;
        TypeInfo typeInfo;
        return TypeRegistry.TryGet(name, out typeInfo) && typeInfo.Kind == TypeKind.StructType;
    }
    /// <summary>
    /// Enums are put into TypeRegistry at their header whichever enum table they go to, so this
    /// check covers both kinds.
    /// </summary>
    internal static bool IsEnum(string name)
    {
        if (! TypeNames.IsCandidate(name))
            return false;
        TypeInfo typeInfo;
        return TypeRegistry.TryGet(name, out typeInfo) && typeInfo.Kind == TypeKind.EnumType;
    }
    /// <summary>
    /// An exact hit in flagsEnums answers at once. Otherwise every stored name is compared through
    /// TypeLookup.IsNameMatch, so the cost grows with the number of flags enums. The loop lets a
    /// short name such as "Color" be tested against a stored "Shapes.Color" under that helper's
    /// matching rules.
    /// </summary>
    internal static bool IsFlagsEnum(string name)
    {
        if (! TypeNames.IsCandidate(name))
            return false;
        if (flagsEnums.Contains(name))
            return true;
        // Reached only when the exact lookup failed.
        foreach (string flagsEnum in flagsEnums)
        {
            if (TypeLookup.IsNameMatch(name, flagsEnum))
                return true;
        }
        return false;
    }
    /// <summary>
    /// Returns true at the first item whose Name TextSearch.IndexOfWord finds in text. An empty
    /// list gives false.
    /// </summary>
    internal static bool ContainsAnyName(string text, System.Collections.Generic.List<NamedItem> items)
    {
        for (int index = 0;index < items.Count;index ++)
        {
            if (TextSearch.IndexOfWord(text, 
            items[index].Name, 0, false, true, false) > -1)
            {
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// Appends every item whose Name occurs in text, in the order of items, skipping any already in
    /// found. List.Contains compares with NamedItem's default equality, so found keeps no two equal
    /// items.
    /// </summary>
    internal static void AddContainedItems(string text, 
    System.Collections.Generic.List<NamedItem> items, 
    System.Collections.Generic.List<NamedItem> found)
    {
        for (int index = 0;index < items.Count;index ++)
        {
            if (TextSearch.IndexOfWord(text, 
            items[index].Name, 
            0, false, true, false) > -1)
            {
                // This check keeps found free of repeats across several calls that share the same
                // list.
                if (! found.Contains(items[index]))
                    found.Add(items[index]);
            }
        }
    }
    /// <summary>
    /// Scans the given lines once. It skips markers, comments and blank lines, tracks attributes
    /// and braces, and then classifies each remaining line and dispatches on its LineKind. Nearly
    /// every registration is tied to one AcquisitionPass value, so the same lines scanned with
    /// different passes fill different tables. Type scopes are pushed on every pass, so qualified
    /// names match from pass to pass.
    /// </summary>
    internal static void AcquireCodeDetails(System.Collections.Generic.List<string> lines, 
    AcquisitionPass pass, bool startInsideMethod, string fileName)
    {
        // Elapsed milliseconds are measured from here and logged in the finally block, also when
        // the scan is cancelled or fails.
        int startTicks = System.Environment.TickCount;
        // Each call starts from an empty scope. IsAcquiring stays set until the finally block.
        Scope.Clear();
        Scope.IsAcquiring = true;
        // Holds one TypeScope per open class or struct; its BraceDepth counts braces opened since
        // the header. Interfaces are not pushed here, because they use insideInterface and
        // interfaceBraceDepth instead.
        System.Collections.Generic.Stack<TypeScope> typeScopes = new System.Collections.Generic.Stack<TypeScope>();
        bool insideMethod = startInsideMethod;
        // With startInsideMethod the opening brace has not been seen, so the depth starts at 1.
        // The first unmatched "}" then takes it to 0 and ends method mode.
        int methodBraceDepth = startInsideMethod ? 1 : 0;
        // Alias name to imported name, filled by using lines and applied to each later line before
        // classification. If an alias is declared twice, the first mapping is kept.
        System.Collections.Generic.Dictionary<string, string> aliases = new System.Collections.Generic.Dictionary<string, string>();
        bool insideEnum = false;
        string enumName = "";
        bool isFlags = false;
        // Set when an attribute line held nothing but attributes, so the flags result carries over
        // to the next line.
        bool flagsPending = false;
        // One NamespaceScope per open namespace. Entries are pushed together with
        // Scope.PushNamespace, so this stack and Scope's namespace depth move in step.
        System.Collections.Generic.Stack<NamespaceScope> namespaceScopes = new System.Collections.Generic.Stack<NamespaceScope>();
        bool insideInterface = false;
        int interfaceBraceDepth = 0;
        string interfaceName = "";
        // The Imports state is reset at the start of every call, so imports gathered by an earlier
        // call are not carried into this one.
        ConversionState.IsScanning = true;
        Imports.Reset();
        try
        {
            for (int lineIndex = 0;lineIndex < lines.Count;lineIndex ++)
            {
                // Cancellation is checked before each line, but only outside command-line mode.
                // The early return still runs the finally block.
                if (! AppUI.IsCommandLine)
                {
                    if (App.IsCancelled)
                        return;
                }
                string rawLine = lines[lineIndex];
                // Stripping trailing carriage returns lets later comparisons see the plain text;
                // for example "{\r" becomes "{" and is counted as an opening brace.
                char[] delimiter = new char[1];
                delimiter[0] = '\r';
                string line = rawLine.TrimEnd(delimiter);
                try
                {
                    // A line that is exactly "ignore" is skipped before tracing, so it leaves no
                    // trace output.
                    if (line == "ignore")
                        continue;
                    Diagnostics.TraceLine(line, "AcquireCodeDetailsPass(" + pass.ToString() + ")", fileName, false);
                    // Blank lines and lines starting with the line-comment token are dropped
                    // before Progress.Tick, so progress counts only lines that carry code.
                    if (0 == line.Trim().Length || LineText.StartsWithWord(line.TrimStart(), Syntax.LineComment))
                        continue;
                    Progress.Tick();
                    string comment;
                    // The trailing comment is split off before the text is stored as the current
                    // line or classified, so words inside a comment do not affect classification.
                    Names.SplitComment(ref line, out comment);
                    ConversionState.CurrentLine = line;
                    string trimmedLine = line.Trim();
                    // Lines made only of ')' and ';' characters are skipped. For example ");"
                    // trims to empty and is skipped, while "});" leaves "}" and goes on to the
                    // brace handling.
                    char[] delimiter1 = new char[2];
                    delimiter1[0] = ')';
                    delimiter1[1] = ';';
                    if (0 == trimmedLine.Trim(delimiter1).Length)
                        continue;
                    // isFlags holds for the line that carried the attribute, or for the next line
                    // after an attribute on a line of its own; otherwise it is reset on every line.
                    if (! flagsPending)
                        isFlags = false;
                    flagsPending = false;
                    // Flags is detected as the whole word "Flags" or "FlagsAttribute" anywhere in
                    // the attribute text. For example "[Flags]" alone on a line sets flagsPending
                    // and is skipped, so the next line "public enum Mask" is seen with isFlags
                    // true. "[Flags] enum Mask" has its attribute removed and goes on as "enum
                    // Mask". Lines starting with '#' are dropped entirely.
                    if (LineText.StartsWithChar(trimmedLine, '['))
                    {
                        isFlags = isFlags || TextSearch.IndexOfWord(trimmedLine, "Flags", 0, false, true, false) > -1 || TextSearch.IndexOfWord(trimmedLine, "FlagsAttribute", 0, false, true, false) > -1;
                        MemberSyntax.RemoveAttributes(ref line);
                        trimmedLine = line.Trim();
                        if (trimmedLine.Length == 0)
                        {
                            flagsPending = true;
                            continue;
                        }
                    }
                    else if (LineText.StartsWithChar(trimmedLine, '#'))
                        continue;
                    // A lone "{" raises every active counter at once: the innermost type scope,
                    // the method, the interface and the innermost namespace. For example, after a
                    // class header and its "{" the type depth is 1; a method header resets the
                    // method depth to 0, and its "{" makes method 1 and type 2. Only a line that
                    // is exactly "{" is counted here.
                    if (trimmedLine == "{")
                    {
                        if (typeScopes.Count > 0)
                            typeScopes.Peek().BraceDepth ++;
                        if (insideMethod)
                            methodBraceDepth ++;
                        if (insideInterface)
                            interfaceBraceDepth ++;
                        if (namespaceScopes.Count > 0)
                            namespaceScopes.Peek().BraceDepth ++;
                        continue;
                    }
                    // A closing brace always ends enum mode, then lowers each active counter.
                    // Continuing the example, the method's "}" gives type 1 and method 0, which
                    // leaves method mode, and the class's "}" gives type 0, which pops the class
                    // from both stacks.
                    if (MemberSyntax.IsClosingBrace(trimmedLine))
                    {
                        if (insideEnum)
                        {
                            insideEnum = false;
                            enumName = "";
                        }
                        // Only the innermost type scope is lowered. Braces of enums and of
                        // constructs without their own scope are counted here too, so opening and
                        // closing stay balanced.
                        if (typeScopes.Count > 0)
                        {
                            typeScopes.Peek().BraceDepth --;
                            if (typeScopes.Peek().BraceDepth == 0)
                            {
                                typeScopes.Pop();
                                Scope.PopType();
                            }
                        }
                        // Reaching 0 leaves method mode, so the next line is classified again.
                        if (insideMethod)
                        {
                            methodBraceDepth --;
                            if (methodBraceDepth == 0)
                                insideMethod = false;
                        }
                        // Interfaces are not on typeScopes, so their own scope is popped from
                        // Scope here when their depth returns to 0.
                        if (insideInterface)
                        {
                            interfaceBraceDepth --;
                            if (interfaceBraceDepth == 0)
                            {
                                insideInterface = false;
                                interfaceName = "";
                                Scope.PopType();
                            }
                        }
                        // The test uses Scope.NamespaceDepth, but the pop also relies on
                        // namespaceScopes holding a matching entry, since the two are pushed
                        // together in the NamespaceStatement case.
                        if (Scope.NamespaceDepth > 0)
                        {
                            namespaceScopes.Peek().BraceDepth --;
                            if (namespaceScopes.Peek().BraceDepth == 0)
                            {
                                Scope.PopNamespace();
                                namespaceScopes.Pop();
                            }
                        }
                        continue;
                    }
                    // Aliases are substituted before the multi-line merge and before
                    // classification, so aliased type names are classified under their target
                    // names.
                    TypeRegistry.ApplyAliases(ref line, aliases);
                    // The merge may join following lines into this one and extends comment by
                    // reference.
                    Comments.MergeMultiLine(ref line, lines, lineIndex, ref comment);
                    // While in an enum body, every remaining line is treated as part of the member
                    // list and never reaches the switch, on every pass. Member values are recorded
                    // only on the Members pass.
                    if (insideEnum)
                    {
                        if (pass == AcquisitionPass.Members && enumName.Length > 0 && line.Trim().Length > 0 && line.Trim() != "{")
                        {
                            bool hadComment;
                            Comments.Strip(ref line, out hadComment);
                            char[] delimiter2 = new char[2];
                            delimiter2[0] = ',';
                            delimiter2[1] = ' ';
                            // Trailing commas and spaces are trimmed first, so "A = 1, B," splits
                            // into "A = 1" and " B" with no empty last part.
                            foreach (string part in TextSearch.SplitOutsideBrackets(line.TrimEnd(delimiter2), ','))
                            {
                                string enumMember = part.Trim();
                                // Attributes on individual members are removed, and every value
                                // they yield is discarded.
                                if (LineText.StartsWithChar(enumMember, '['))
                                {
                                    string attributeText;
                                    bool unused1, unused2, unused3, unused4;
                                    DeclarationParser.RemoveAttributes(ref enumMember, out attributeText, out unused1, out unused2, out unused3, out unused4);
                                }
                                // Enums push no scope of their own, so Scope.QualifiedName is the
                                // container and this produces the same qualified name that AddEnum
                                // uses.
                                string qualifiedEnumName;
                                if (Scope.QualifiedName.Length > 0)
                                    qualifiedEnumName = Scope.QualifiedName + "." + enumName;
                                else
                                    qualifiedEnumName = enumName;
                                // The first '=' separates name and value, so "Red = 0x1" gives
                                // name "Red" and value "0x1", which goes through
                                // Names.ConvertValue; "Green" alone is recorded with a null value.
                                int equalsIndex = enumMember.IndexOf('=');
                                if (equalsIndex > -1)
                                {
                                    string memberName = enumMember.Substring(0, equalsIndex).Trim();
                                    string memberValue = enumMember.Substring(equalsIndex + 1).Trim();
                                    if (memberValue.Length > 0)
                                        memberValue = Names.ConvertValue(memberValue);
                                    Members.AddEnumValue(memberName, memberValue, qualifiedEnumName);
                                }
                                else
                                    Members.AddEnumValue(enumMember, null, qualifiedEnumName);
                            }
                        }
                        continue;
                    }
                    // Inside an interface, every line that is not an event is classified as a
                    // method header, properties and indexers included.
                    bool isMethodLike = false;
                    bool isInterfaceEvent = false;
                    if (insideInterface)
                    {
                        if (LineClassifier.IsEventLine(line))
                            isInterfaceEvent = true;
                        else
                            isMethodLike = true;
                    }
                    bool isExpressionBodied = false;
                    LineKind lineKind;
                    // Inside a method body, every line is Other, so declarations there are
                    // ignored; only the brace handling above still runs for them.
                    if (insideMethod)
                        lineKind = LineKind.Other;
                    else if (isMethodLike)
                        lineKind = LineKind.MethodHeader;
                    else if (isInterfaceEvent)
                        lineKind = LineKind.EventDeclaration;
                    else
                    {
                        isExpressionBodied = MemberSyntax.IsExpressionBodied(line, lines, lineIndex);
                        // An expression-bodied member with "=>" outside string literals is
                        // classified as a field or event, and unless the line ends with ";" method
                        // mode is entered at depth 0,
                        // so the braces of a lambda body on the following lines are counted as a
                        // method and ignored.
                        isMethodLike = isExpressionBodied && LineText.ContainsOutsideStrings(line, "=>");
                        // For example, "public int X => 5;" becomes a field and stays out of
                        // method mode. A "=>" line without a final ';' enters method mode with
                        // depth 0.
                        if (isMethodLike)
                        {
                            if (LineClassifier.IsEventLine(line))
                                lineKind = LineKind.EventDeclaration;
                            else
                                lineKind = LineKind.FieldDeclaration;
                            insideMethod = ! LineText.EndsWithChar(line.TrimEnd(), ';');
                            methodBraceDepth = 0;
                        }
                        else
                            lineKind = LineClassifier.Classify(line, isExpressionBodied, Scope.CurrentTypeName());
                        // Expansion is skipped when the property has a private accessor.
                        // AutoProperties.Expand may rewrite both the line and its kind, so the
                        // switch works on the expanded result.
                        if (lineKind == LineKind.ShortHandProperty && Options.ExpandAutoProperties)
                        {
                            if (LineText.IndexOfText(line, "private set") == -1 && LineText.IndexOfText(line, "private get") == -1)
                            {
                                AutoProperties.Expand(ref line, ref lineKind, null);
                            }
                        }
                    }
                    switch (lineKind)
                    {
                        // Properties are recorded only on the Members pass.
                        case LineKind.ShortHandProperty:
                            if (pass == AcquisitionPass.Members)
                                Members.AddProperty(line, lines, lineIndex);
                            break;
                        // Delegates are recorded only on the UserDeclarations pass, and only when
                        // a name was found. AddDelegate receives both tables and runs with the
                        // delegate pushed as the current member.
                        case LineKind.DelegateDeclaration:
                            string delegateName = LineClassifier.GetDelegateName(line);
                            if (delegateName.Length > 0 && pass == AcquisitionPass.UserDeclarations)
                            {
                                if (Scope.TrackTypeUsage)
                                    TypeUsage.Add(delegateName);
                                // The push and the matching pop keep the member scope balanced
                                // inside this case.
                                Scope.PushMember(line);
                                Members.AddDelegate(line, delegateName, lines, lineIndex, nestedDelegates, delegates);
                                Scope.PopMember();
                            }
                            break;
                        case LineKind.AbstractMethodHeader:
                        case LineKind.MethodHeader:
                            // Extern and partial method headers are converted in place, but they
                            // are neither pushed as members nor registered, and they do not enter
                            // method mode.
                            if (LineClassifier.IsExtern(line) || LineClassifier.IsPartial(line))
                            {
                                if (lineKind == LineKind.MethodHeader)
                                {
                                    if (isExpressionBodied)
                                        MemberSyntax.ConvertExpressionBody(ref line, lines, lineIndex);
                                    else
                                        line = Names.ConvertSignature(line);
                                }
                            }
                            else
                            {
                                // The member stays pushed while the pass-specific registration
                                // runs and is popped at the end of this branch, so the member
                                // scope always returns to its earlier state.
                                Scope.PushMember(line);
                                // Abstract headers and interface members have no body, so only a
                                // concrete method header outside an interface enters method mode.
                                // Depth 0 means its next "{" makes it 1.
                                if (lineKind == LineKind.MethodHeader && ! insideInterface)
                                {
                                    insideMethod = true;
                                    methodBraceDepth = 0;
                                }
                                if (pass == AcquisitionPass.UserDeclarations)
                                {
                                    string memberName = LineClassifier.GetMemberName(line);
                                    // Indexers that are not explicit implementations need both a
                                    // ']' and its matching '['. The name "this" is replaced by the
                                    // capitalized Item keyword, and the required and total
                                    // parameter counts and the return type are recorded with
                                    // Indexers.Add.
                                    if (! LineClassifier.IsExplicitImplementation(line) && LineClassifier.IsIndexer(line))
                                    {
                                        int closingBracketIndex = line.LastIndexOf(']');
                                        if (closingBracketIndex > -1)
                                        {
                                            int openingBracketIndex = Brackets.FindOpening(line, closingBracketIndex, BracketKind.Square);
                                            if (openingBracketIndex > -1)
                                            {
                                                if (memberName == Keywords.This)
                                                    memberName = TextSearch.Capitalize(Keywords.Item);
                                                int requiredCount;
                                                int totalCount;
                                                LineClassifier.CountParameters(line, true, out requiredCount, out totalCount);
                                                string indexerReturnType = LineClassifier.GetReturnType(line);
                                                Indexers.Add(requiredCount, totalCount, memberName, indexerReturnType, false);
                                            }
                                        }
                                    }
                                    // Static members other than the static constructor (name equal
                                    // to the current type name) are recorded. For example, "public
                                    // static int[] Parse(string s)" gives isPublic true (leading
                                    // "public"), a return value because the return type is
                                    // non-empty, and the array flag because "int[]" ends with ']'.
                                    bool isStatic = TextSearch.IndexOfWord(line, Keywords.Static, 0, false, true, false) > -1;
                                    if (isStatic)
                                    {
                                        bool isConstructor = memberName == Scope.CurrentTypeName();
                                        if (! isConstructor)
                                        {
                                            bool isPublic = LineText.StartsWithWord(line.TrimStart(), Keywords.Public);
                                            string returnType = LineClassifier.GetReturnType(line);
                                            int minCount;
                                            int maxCount;
                                            LineClassifier.CountParameters(line, false, out minCount, out maxCount);
                                            StaticMembers.AddMethod(memberName, Scope.QualifiedName, false, false, (returnType.Length > 0), minCount, maxCount, isPublic, LineText.EndsWithChar(returnType, ']'));
                                        }
                                    }
                                }
                                else if (pass == AcquisitionPass.Members)
                                    Members.AddMethod(line, insideInterface, interfaceName, lines, lineIndex, lineKind);
                                Scope.PopMember();
                            }
                            break;
                        // Name and type parameters are parsed on every pass, and a TypeScope and a
                        // Scope entry are pushed on every pass even when the name is empty, so the
                        // closing brace always finds something to pop.
                        case LineKind.ClassHeader:
                            string className = LineClassifier.GetClassName(line);
                            System.Collections.Generic.List<string> classTypeParameters;
                            System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<string>> classConstraints;
                            Generics.ParseTypeParameters(line, out classTypeParameters, out classConstraints);
                            if (pass == AcquisitionPass.UserDeclarations)
                            {
                                if (Scope.EnclosingTypeName.Length > 0)
                                    AddNestedType(className);
                            }
                            // The new TypeScope starts at depth 0, so the class's own "{" brings
                            // it to 1.
                            typeScopes.Push(new TypeScope());
                            Scope.PushType(className, classTypeParameters, classConstraints);
                            string baseType;
                            string baseTypeArguments;
                            System.Collections.Generic.List<TypeReference> interfaces;
                            System.Collections.Generic.List<string> baseTypeArgumentList;
                            System.Collections.Generic.List<string> typeParameters;
                            // The parsed base type and interface list feed the pass-specific steps
                            // below; SetBaseType runs on every pass.
                            LineClassifier.ParseTypeHeader(line, TypeKind.ClassType, out baseType, out interfaces, out baseTypeArguments, out baseTypeArgumentList, out typeParameters);
                            if (className.Length > 0)
                            {
                                // Scope gets its own copy of the type parameter list rather than
                                // the list ParseTypeHeader returned.
                                if (typeParameters != null)
                                {
                                    System.Collections.Generic.List<string> typeParameterCopy;
                                    typeParameterCopy = new System.Collections.Generic.List<string>();
                                    foreach (string typeParameter in typeParameters)
                                        typeParameterCopy.Add(typeParameter);
                                    Scope.SetTypeParameters(typeParameterCopy);
                                }
                                // The argument count comes from the base type's argument text and
                                // is passed to the scope and the hierarchy.
                                if (baseType.Length > 0)
                                {
                                    int baseTypeArgumentCount = Generics.CountTypeArguments(baseTypeArguments);
                                    Scope.SetBaseType(baseType, baseTypeArgumentCount);
                                    string baseTypeName = Names.StripGenerics(baseType);
                                    // Failures while importing base-class members are ignored, so
                                    // the rest of the class is still scanned.
                                    if (pass == AcquisitionPass.UserBaseClassMembers)
                                    {
                                        try
                                        {
                                            Members.AddBaseClassMembers(baseType, baseTypeName, baseTypeArguments);
                                        }
                                        catch
                                        {}
                                    }
                                    else if (pass == AcquisitionPass.UserDeclarations)
                                    {
                                        // On this pass the first listed base is added both to the
                                        // class hierarchy and to the interface hierarchy.
                                        try
                                        {
                                            Scope.BaseTypeArguments = baseTypeArgumentList;
                                            Hierarchy.Classes.Add(baseType, baseTypeName, className, baseTypeArgumentCount);
                                            Hierarchy.Interfaces.Add(baseType, baseTypeName, className, baseTypeArgumentCount);
                                        }
                                        catch
                                        {}
                                    }
                                    else if (pass == AcquisitionPass.BaseClasses)
                                    {
                                        if (baseType.Length > 0)
                                        {
                                            // The base class is recorded only when the registry's
                                            // current type is a class.
                                            TypeInfo currentType = TypeRegistry.Current;
                                            if (currentType != null && currentType.Kind == TypeKind.ClassType)
                                            {
                                                Hierarchy.AddBaseClass(baseType, baseTypeArguments);
                                                StaticMembers.SetBaseType(Scope.QualifiedName, baseType);
                                            }
                                        }
                                    }
                                }
                                // This is read after PushType, so it is the class's own qualified
                                // name, unlike the container key AddNestedType used above.
                                string qualifiedClassName = Scope.QualifiedName;
                                if (pass == AcquisitionPass.UserDeclarations)
                                {
                                    if (Scope.TrackTypeUsage)
                                        TypeUsage.Add(className);
                                    bool isPublicClass = LineText.StartsWithWord(line.TrimStart(), Keywords.Public);
                                    StaticMembers.AddType(qualifiedClassName, isPublicClass);
                                    // A registry entry is created only when TypeRegistry.Current
                                    // gives none, and it is stored under the simple class name.
                                    TypeInfo classInfo = TypeRegistry.Current;
                                    if (classInfo == null)
                                    {
                                        classInfo = new TypeInfo(className, qualifiedClassName, TypeKind.ClassType, Generics.GetTypeParameterList(line));
                                        TypeRegistry.Add(className, classInfo);
                                    }
                                    // The type is listed under the current namespace for import
                                    // handling.
                                    Imports.AddType(Scope.CurrentNamespace, className, "", false);
                                }
                                else if (pass == AcquisitionPass.BaseClasses)
                                {
                                    // The interface list is stored on the registry entry. The base
                                    // TypeReference carries the stripped name, the full text, a
                                    // generic name built from the argument count (0 when no list
                                    // was parsed) and the raw argument text.
                                    TypeInfo derivedInfo = TypeRegistry.Current;
                                    if (derivedInfo != null)
                                    {
                                        derivedInfo.Interfaces = interfaces;
                                        if (baseType.Length > 0)
                                        {
                                            string genericBaseName;
                                            if (baseTypeArgumentList != null)
                                                genericBaseName = TypeLookup.GetGenericName(baseType, baseTypeArgumentList.Count);
                                            else
                                                genericBaseName = TypeLookup.GetGenericName(baseType, 0);
                                            derivedInfo.BaseType = new TypeReference(Names.StripGenerics(baseType), baseType, genericBaseName, baseTypeArguments);
                                            if (Scope.TrackTypeUsage)
                                            {
                                                TypeUsage.Add(baseType);
                                                if (interfaces != null)
                                                {
                                                    foreach (TypeReference implemented in interfaces)
                                                        TypeUsage.Add(implemented.Name);
                                                }
                                            }
                                        }
                                    }
                                }
                                else if (pass == AcquisitionPass.Members)
                                {
                                    // Non-static classes get a "this" variable of the class type
                                    // and, when a base exists, a "super" variable of the base
                                    // type; static classes get neither.
                                    bool isStaticClass = TextSearch.IndexOfWord(line, Keywords.Static, 0, false, true, false) > -1;
                                    if (! isStaticClass)
                                    {
                                        Members.AddVariable("this", className, true, "private", "", false, "", false, false, className, false, 0, false, Modifiers.None);
                                        if (baseType.Length > 0)
                                            Members.AddVariable("super", className, true, "private", "", false, "", false, false, baseType, false, 0, false, Modifiers.None);
                                    }
                                }
                            }
                            break;
                        // Unlike classes, a struct pushes a scope only when a name was found.
                        // Without one, its braces are counted by the enclosing type scope instead.
                        case LineKind.StructureHeader:
                            string structName = LineClassifier.GetStructName(line);
                            if (structName.Length > 0)
                            {
                                System.Collections.Generic.List<string> structTypeParameters;
                                System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<string>> structConstraints;
                                Generics.ParseTypeParameters(line, out structTypeParameters, out structConstraints);
                                if (pass == AcquisitionPass.UserDeclarations)
                                {
                                    if (Scope.TrackTypeUsage)
                                        TypeUsage.Add(structName);
                                    string structContainer = Scope.QualifiedName;
                                    string qualifiedStructName = (structContainer.Length > 0 ? structContainer + "." : "") + structName;
                                    // The registry is searched by qualified name, and a new entry
                                    // is still stored under the simple name.
                                    TypeInfo structInfo = TypeRegistry.Find(qualifiedStructName);
                                    if (structInfo == null)
                                    {
                                        structInfo = new TypeInfo(structName, qualifiedStructName, TypeKind.StructType, Generics.GetTypeParameterList(line));
                                        TypeRegistry.Add(structName, structInfo);
                                    }
                                    bool isPublicStruct = LineText.StartsWithWord(line.TrimStart(), Keywords.Public);
                                    StaticMembers.AddType(qualifiedStructName, isPublicStruct);
                                    Imports.AddType(Scope.CurrentNamespace, structName, "", false);
                                    // The nested-type entry is written before PushType below, so
                                    // its key is the enclosing type.
                                    if (Scope.EnclosingTypeName.Length > 0)
                                        AddNestedType(structName);
                                }
                                // Structs get a "this" variable on the Members pass but never a
                                // "super" variable.
                                typeScopes.Push(new TypeScope());
                                Scope.PushType(structName, structTypeParameters, structConstraints);
                                if (pass == AcquisitionPass.Members)
                                    Members.AddVariable("this", structName, true, "private", "", false, "", false, false, structName, false, 0, false, Modifiers.None);
                            }
                            break;
                        // Interface mode starts even when no name is found, so the body lines are
                        // treated as members either way.
                        case LineKind.InterfaceHeader:
                            insideInterface = true;
                            interfaceName = LineClassifier.GetInterfaceName(line);
                            if (interfaceName.Length > 0)
                            {
                                string qualifiedInterfaceName;
                                if (Scope.QualifiedName.Length > 0)
                                    qualifiedInterfaceName = Scope.QualifiedName + "." + interfaceName;
                                else
                                    qualifiedInterfaceName = interfaceName;
                                System.Collections.Generic.List<string> interfaceTypeParameters;
                                System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<string>> interfaceConstraints;
                                Generics.ParseTypeParameters(line, out interfaceTypeParameters, out interfaceConstraints);
                                if (pass == AcquisitionPass.UserDeclarations)
                                {
                                    if (Scope.TrackTypeUsage)
                                        TypeUsage.Add(interfaceName);
                                    // The interface counts as generic when type-parameter parsing
                                    // returned a list.
                                    bool isGeneric = ! (interfaceTypeParameters == null);
                                    Members.AddInterface(line, interfaceName, qualifiedInterfaceName, isGeneric, interfaceTypeParameters);
                                    if (Scope.EnclosingTypeName.Length > 0)
                                        AddNestedType(interfaceName);
                                }
                                Scope.PushType(interfaceName, interfaceTypeParameters, interfaceConstraints);
                                // Base interfaces are read on three passes. UserBaseClassMembers
                                // imports their members, UserDeclarations records the hierarchy,
                                // and BaseClasses adds references to the registry entry. Failures
                                // in the first two are ignored for each interface.
                                if (pass == AcquisitionPass.UserBaseClassMembers || pass == AcquisitionPass.UserDeclarations || pass == AcquisitionPass.BaseClasses)
                                {
                                    string unusedBaseType;
                                    string unusedBaseTypeArguments;
                                    System.Collections.Generic.List<TypeReference> baseInterfaces;
                                    System.Collections.Generic.List<string> unusedArgumentList;
                                    System.Collections.Generic.List<string> unusedTypeParameters;
                                    LineClassifier.ParseTypeHeader(line, TypeKind.InterfaceType, out unusedBaseType, out baseInterfaces, out unusedBaseTypeArguments, out unusedArgumentList, out unusedTypeParameters);
                                    if (baseInterfaces != null)
                                    {
                                        foreach (TypeReference baseInterface in baseInterfaces)
                                        {
                                            if (pass == AcquisitionPass.UserBaseClassMembers)
                                            {
                                                try
                                                {
                                                    Members.AddInterfaceMembers(baseInterface.FullName, baseInterface.Name, baseInterface.TypeArguments);
                                                }
                                                catch
                                                {}
                                            }
                                            else if (pass == AcquisitionPass.UserDeclarations)
                                            {
                                                try
                                                {
                                                    Hierarchy.Interfaces.Add(baseInterface.FullName, baseInterface.Name, interfaceName, baseInterface.TypeArgumentCount);
                                                }
                                                catch
                                                {}
                                            }
                                            else if (pass == AcquisitionPass.BaseClasses)
                                            {
                                                // A new TypeReference is built from the parsed
                                                // fields rather than storing the parsed object
                                                // itself.
                                                TypeReference reference = new TypeReference(baseInterface.Name, baseInterface.FullName, baseInterface.GenericName, baseInterface.TypeArguments);
                                                TypeInfo currentInterface = TypeRegistry.Current;
                                                if (currentInterface != null)
                                                    currentInterface.Interfaces.Add(reference);
                                                if (Scope.TrackTypeUsage)
                                                    TypeUsage.Add(baseInterface.Name);
                                            }
                                        }
                                    }
                                }
                            }
                            break;
                        // Enum mode is entered on every pass so the member lines are consumed by
                        // the enum branch. Registration happens only on UserDeclarations.
                        case LineKind.EnumHeader:
                            insideEnum = true;
                            enumName = LineClassifier.GetEnumName(line);
                            if (enumName.Length > 0 && pass == AcquisitionPass.UserDeclarations)
                            {
                                if (Scope.TrackTypeUsage)
                                    TypeUsage.Add(enumName);
                                PrimitiveType underlyingType;
                                // The underlying type is the text after the first ':': "enum Mask
                                // : byte" parses "byte", and "enum Color" defaults to Int.
                                int colonIndex = line.IndexOf(':');
                                if (colonIndex > -1)
                                    underlyingType = TypeLookup.ParsePrimitiveType(line.Substring(colonIndex + 1).Trim());
                                else
                                    underlyingType = PrimitiveType.Int;
                                // A public enum, or one inside a type that is not private, is
                                // stored per container; everything else is stored under its
                                // qualified name. Both record the flags attribute.
                                if (LineClassifier.GetAccessModifier(line) == Keywords.Public || (typeScopes.Count > 0 && ! LineClassifier.IsPrivate(line)))
                                    AddNestedEnum(enumName, underlyingType, isFlags);
                                else
                                    AddEnum(enumName, underlyingType, isFlags);
                                // A registry entry, a nested-type entry when inside a type, and an
                                // import entry are added whichever table the enum went into.
                                string enumContainer = Scope.QualifiedName;
                                string qualifiedEnum;
                                if (enumContainer.Length > 0)
                                    qualifiedEnum = enumContainer + "." + enumName;
                                else
                                    qualifiedEnum = enumName;
                                TypeInfo enumInfo = new TypeInfo(enumName, qualifiedEnum, TypeKind.EnumType, null);
                                TypeRegistry.Add(enumName, enumInfo);
                                if (Scope.EnclosingTypeName.Length > 0)
                                    AddNestedType(enumName);
                                Imports.AddType(Scope.CurrentNamespace, enumName, "", false);
                            }
                            break;
                        // An explicit event header enters method mode, so the lines of its
                        // accessor bodies are ignored.
                        case LineKind.EventDeclaration:
                        case LineKind.ExplicitEventHeader:
                            if (lineKind == LineKind.ExplicitEventHeader)
                            {
                                insideMethod = true;
                                methodBraceDepth = 0;
                            }
                            // Only plain event declarations outside interfaces are recorded, on
                            // the Members pass.
                            if (pass == AcquisitionPass.Members && ! insideInterface && lineKind == LineKind.EventDeclaration)
                            {
                                string eventName;
                                string eventType;
                                LineClassifier.ParseEvent(line, out eventName, out eventType);
                                if (eventName.Length > 0)
                                {
                                    // No access modifier counts as public here: "event
                                    // EventHandler Changed;" gives an empty modifier, so the event
                                    // is passed as public. Protected is passed as a separate flag.
                                    string eventAccess = LineClassifier.GetAccessModifier(line);
                                    Members.AddEvent(line, eventName, eventType, Scope.QualifiedName, (TextSearch.IndexOfWord(line, Keywords.Static, 0, false, true, false) > -1), eventAccess == Keywords.Public || eventAccess.Length == 0, eventAccess == Keywords.Protected);
                                }
                            }
                            break;
                        // Fields are recorded only on the Members pass, through ConvertField.
                        case LineKind.FieldDeclaration:
                            if (pass == AcquisitionPass.Members)
                                DeclarationParser.ConvertField(ref line, true, Scope.CurrentTypeName(), true, false, lines, lineIndex, 0, false);
                            break;
                        // An alias using is kept for substitution on later lines, with the first
                        // definition winning. Any other using adds an import.
                        case LineKind.UsingStatement:
                            bool isStaticImport;
                            string importedName;
                            string aliasName;
                            bool hasCode;
                            DeclarationParser.ParseUsing(ref line, out isStaticImport, out importedName, out aliasName, out hasCode);
                            // An alias is stored only in the local map, so it applies only to
                            // later lines of this call.
                            if (aliasName.Length > 0)
                            {
                                if (! aliases.ContainsKey(aliasName))
                                    aliases.Add(aliasName, importedName);
                            }
                            else
                                Imports.AddImport(importedName);
                            break;
                        // The namespace is pushed on Scope and on the local stack with depth 0;
                        // its "{" raises that depth to 1.
                        case LineKind.NamespaceStatement:
                            string namespaceName = LineClassifier.GetNamespaceName(line);
                            Scope.PushNamespace(namespaceName);
                            namespaceScopes.Push(new NamespaceScope());
                            Imports.EnterNamespace(Scope.CurrentNamespace);
                            break;
                        case LineKind.Other:
                            break;
                    }
                }
                catch
                {}
            }
        }
        finally
        {
            // These flags and the timing log are handled on every exit: normal end, cancellation
            // return or an exception. An empty fileName is logged as "snippet".
            ConversionState.IsScanning = false;
            Scope.IsAcquiring = false;
            Diagnostics.LogTiming(fileName.Length > 0?fileName: "snippet", System.Environment.TickCount - startTicks, "ACD");
        }
    }
    /// <summary>
    /// Public and mutable; in this class it is only cleared, by Reset.
    /// </summary>
    internal static System.Collections.Generic.Dictionary<string, int> NameCounts = new System.Collections.Generic.Dictionary<string, int>();
    /// <summary>
    /// Container qualified name to simple names of the types nested in it, filled by AddNestedType.
    /// </summary>
    private static System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<string>> nestedTypes = new System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<string>>();
    /// <summary>
    /// Qualified names of enums registered through AddEnum, with no duplicates.
    /// </summary>
    private static System.Collections.Generic.HashSet<string> enumNames = new System.Collections.Generic.HashSet<string>();
    /// <summary>
    /// Qualified enum name to underlying type, written once per name by AddEnum.
    /// </summary>
    private static System.Collections.Generic.Dictionary<string, PrimitiveType> enumTypes = new System.Collections.Generic.Dictionary<string, PrimitiveType>();
    /// <summary>
    /// Container qualified name to enum simple names, filled by AddNestedEnum.
    /// </summary>
    private static System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<string>> nestedEnumNames = new System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<string>>();
    /// <summary>
    /// Container to a map of enum simple name to underlying type; the first type recorded for a
    /// name is kept.
    /// </summary>
    private static System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, PrimitiveType>> nestedEnumTypes = new System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, PrimitiveType>>();
    /// <summary>
    /// Qualified names of flags enums from both AddEnum and AddNestedEnum.
    /// </summary>
    private static System.Collections.Generic.HashSet<string> flagsEnums = new System.Collections.Generic.HashSet<string>();
    /// <summary>
    /// Top-level delegates keyed by generics-stripped name; each list can hold several entries that
    /// FindDelegate tells apart through parameterCount.
    /// </summary>
    private static System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<DelegateInfo>> delegates = new System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<DelegateInfo>>();
    /// <summary>
    /// Delegates keyed by their container's qualified name, searched before the top-level table.
    /// </summary>
    private static System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<DelegateInfo>> nestedDelegates = new System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<DelegateInfo>>();
}
