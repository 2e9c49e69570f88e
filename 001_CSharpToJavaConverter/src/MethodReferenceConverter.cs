/*
 * Keeps static registries of methods, properties, constructors, delegate-typed members and
 * interfaces gathered from the source, and uses them to rewrite each line during conversion.
 * Collection comes first: CollectMethod, CollectMethodHeader, CollectDelegate, CollectInterface,
 * AddDelegateMember and the AddExternal members fill the registries. The Convert methods then find
 * calls and references on a line and rewrite them through ConvertMethodReferences, ConvertCall,
 * ConvertArguments and ConvertDelegateCalls. That rewriting covers qualifiers, constructor
 * chaining, ref/out temporaries, delegate wrapping, typed nulls, default values, renames and
 * invoke calls. The Convert methods take the line by ref and report failure through an abort flag
 * that callers must check before going on. Clear resets everything except local delegates, which
 * ClearLocalDelegates and RemoveOutOfScope manage separately.
 */
using System;
using System.Collections.Generic;
using System.Text;

/// <summary>
/// All registries are static fields shared by every caller, so collected data stays in place until
/// Clear or ClearLocalDelegates empties it.
/// </summary>
internal static class MethodReferenceConverter
{
    /// <summary>
    /// Removes only the first local delegate whose name matches exactly. AddDelegateMember calls it
    /// before adding a local of the same name, so a redeclared local replaces the earlier entry.
    /// </summary>
    static void RemoveLocalDelegate(string name)
    {
        for (int i = 0; i < localDelegates.Count; i++)
        {
            if (localDelegates[i].Name == name)
            {
                localDelegates.RemoveAt(i);
                // Stopping after the first match is enough for entries added through
                // AddDelegateMember, because each name is removed there before it is added again.
                break;
            }
        }
    }

    /// <summary>
    /// Hands the depth and the local delegate list to ScopeHelper. Each DelegateMember carries the
    /// depth it was registered with, taken from AddDelegateMember's depth argument.
    /// </summary>
    internal static void RemoveOutOfScope(int depth)
    {
        ScopeHelper.RemoveOutOfScope(depth, localDelegates);
    }

    /// <summary>
    /// Sorts an expression into one category by trying the checks in a fixed order: literal or
    /// generic expression, then bare identifier, then indexed access ending in ']', then call
    /// ending in ')'. Only one of the main flags is set. isStaticReference is only ever set
    /// together with the isMethodReference check. An expression that matches none of the shapes
    /// leaves every flag false.
    /// </summary>
    internal static void ClassifyExpression(string line, string expression, out bool isLiteral, out bool isMethodReference, out bool isStaticReference, out bool isConversion, out bool isLocalMethodReference, out bool isIndexed)
    {
        // Every out flag is assigned up front because several branches return early and C#
        // requires all out parameters to be set.
        isLiteral = false;
        isMethodReference = false;
        isStaticReference = false;
        isConversion = false;
        isLocalMethodReference = false;
        isIndexed = false;

        // Generic expressions are treated like literals, so nothing else is checked for them.
        isLiteral = GenericsHelper.IsGenericExpression(expression) || TypeNameHelper.IsLiteral(expression);

        if (isLiteral)
        {
            return;
        }

        if (IdentifierHelper.IsIdentifier(expression))
        {
            // A delegate variable is never reported as a method reference, even when a collected
            // method has the same name. It is only flagged as a local method reference when its
            // last identifier names a local delegate created from a method reference.
            if (IsDelegateVariable(expression))
            {
                string identifier = IdentifierHelper.GetLastIdentifier(expression);
                if (IsLocalMethodReference(identifier))
                {
                    isLocalMethodReference = true;
                }
                return;
            }
            // DeclarationParser decides the method-reference case and also reports through
            // isStaticReference whether the reference is static.
            isMethodReference = DeclarationParser.IsMethodReference(expression, out isStaticReference);
        }
        else if (StringSearch.EndsWith(expression, ']'))
        {
            // Indexed expressions are only flagged; their contents are not examined.
            isIndexed = true;
        }
        else if (StringSearch.EndsWith(expression, ')'))
        {
            // Finds the '(' that matches the final ')'. For "Convert.ToInt32(x)" that is index 15,
            // so target becomes "Convert.ToInt32".
            int index = BracketHelper.FindOpening(expression, expression.Length - 1, BracketKind.Round);
            if (index > -1)
            {
                string target = expression.Substring(0, index);
                // Any callee text containing "Convert.To" counts as a conversion, whatever follows
                // it.
                if (StringSearch.IndexOf(target, "Convert.To") > -1)
                {
                    isConversion = true;
                }
                else if (IsConversionMethod(expression))
                {
                    isConversion = true;
                }
                else
                {
                    isMethodReference = DeclarationParser.IsMethodReference(expression, out isStaticReference);
                    if (!isMethodReference)
                    {
                        string identifier = IdentifierHelper.GetLastIdentifier(target);
                        // The retry only runs when the last identifier of the callee starts with
                        // the ThisQualifier text. Replace removes that identifier's prefix
                        // everywhere it appears in the expression, and the unqualified form is
                        // checked again.
                        if (StringSearch.StartsWith(identifier, Keywords.ThisQualifier))
                        {
                            string unqualified = identifier.Substring(Keywords.ThisQualifier.Length);
                            isMethodReference = DeclarationParser.IsMethodReference(expression.Replace(identifier, unqualified), out isStaticReference);
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Rewrites calls to members of the current class as recorded in classMethods under
    /// CurrentContext.ClassName. Each member gets its call name from TypeRegistry.GetCallName and
    /// goes through ConvertMethodReferences in ClassMethods mode. needsReturnSplit collects results
    /// across all members. A return statement is split at most once, after every member has been
    /// processed.
    /// </summary>
    internal static void ConvertClassMethodReferences(ref string line, System.Text.StringBuilder output, string baseClassName, string className, bool isInSetter, List<string> lines, int lineNumber, ref int lineIndex, bool isStaticContext, Dictionary<string, int> variableScopes, string returnTypeName, string currentMethod, out bool abort)
    {
        abort = false;

        if (classMethods.Count > 0)
        {
            string currentClass = CurrentContext.ClassName;
            if (classMethods.ContainsKey(currentClass))
            {
                bool needsReturnSplit = false;
                MethodScope scope = MethodScope.ClassLevel;
                MethodSearchKind searchKind = MethodSearchKind.ClassMethods;
                List<CollectedMethod> methods = classMethods[currentClass];
                for (int i = 0; i < methods.Count; i++)
                {
                    // Constructors are only processed when they are public; every other member is
                    // processed whatever its access.
                    if (!methods[i].IsConstructor || methods[i].IsPublic)
                    {
                        string callName = TypeRegistry.GetCallName(line, methods[i], className, baseClassName);
                        ConvertMethodReferences(ref line, methods[i], callName, searchKind, scope, className, baseClassName, isInSetter, isStaticContext, output, lines, lineNumber, ref lineIndex, variableScopes, ref needsReturnSplit, out abort, false);
                        // On abort the line may already be partly rewritten; it is returned as it
                        // stands and no later members are tried.
                        if (abort) return;
                    }
                }
                // TrimStart with an empty array trims white space, so an indented "return " still
                // matches. The split only happens when some conversion asked for it.
                if (needsReturnSplit && StringSearch.StartsWith(line.TrimStart(new char[0]), Keywords.Return + " ")) TempVariableHelper.SplitReturnStatement(ref line, lines, ref lineIndex, returnTypeName);
            }
        }
    }

    /// <summary>
    /// Handles instance members of the enclosing class from inside a nested class. Both the class
    /// name and the class path must contain a dot. The outer class is everything before the last
    /// dot, so "Outer.Inner" gives "Outer".
    /// </summary>
    internal static void ConvertOuterClassInstanceMethodReferences(ref string line, System.Text.StringBuilder output, string baseClassName, string className, bool isInSetter, List<string> lines, int lineNumber, ref int lineIndex, bool isStaticContext, Dictionary<string, int> variableScopes, string returnTypeName, string currentMethod, out bool abort)
    {
        abort = false;

        if (classMethods.Count > 0)
        {
            string outerClass = CurrentContext.ClassName;
            if (StringSearch.IndexOf(outerClass, '.') > -1 && StringSearch.IndexOf(CurrentContext.ClassPath, '.') > -1)
            {
                int lastDot = StringSearch.LastIndexOf(outerClass, '.');
                outerClass = outerClass.Substring(0, lastDot);
                if (classMethods.ContainsKey(outerClass))
                {
                    bool needsReturnSplit = false;
                    // Outer instance members are searched with Global scope rather than
                    // ClassLevel, unlike the current-class and outer-static passes.
                    MethodScope scope = MethodScope.Global;
                    MethodSearchKind searchKind = MethodSearchKind.OuterClassInstanceMethods;
                    List<CollectedMethod> methods = classMethods[outerClass];
                    for (int i = 0; i < methods.Count; i++)
                    {
                        // Only public or protected, non-static, non-constructor members of the
                        // outer class are converted here; static ones are handled by
                        // ConvertOuterClassStaticMethodReferences.
                        if (methods[i].IsPublic || methods[i].IsProtected)
                        {
                            if (!methods[i].IsStatic && !methods[i].IsConstructor)
                            {
                                string callName = TypeRegistry.GetCallName(line, methods[i], className, baseClassName);
                                ConvertMethodReferences(ref line, methods[i], callName, searchKind, scope, className, baseClassName, isInSetter, isStaticContext, output, lines, lineNumber, ref lineIndex, variableScopes, ref needsReturnSplit, out abort, false);
                                if (abort) return;
                            }
                        }
                    }
                    if (needsReturnSplit && StringSearch.StartsWith(line.TrimStart(new char[0]), Keywords.Return + " ")) TempVariableHelper.SplitReturnStatement(ref line, lines, ref lineIndex, returnTypeName);
                }
            }
        }
    }

    /// <summary>
    /// Converts calls to static members of the enclosing class. The guard checks only that the
    /// class path contains a dot; the outer name is then cut from the class name at its last dot.
    /// </summary>
    internal static void ConvertOuterClassStaticMethodReferences(ref string line, System.Text.StringBuilder output, string baseClassName, string className, bool isInSetter, List<string> lines, int lineNumber, ref int lineIndex, bool isStaticContext, Dictionary<string, int> variableScopes, string returnTypeName, string currentMethod, out bool abort)
    {
        abort = false;

        if (classMethods.Count > 0 && StringSearch.IndexOf(CurrentContext.ClassPath, '.') > -1)
        {
            string currentClass = CurrentContext.ClassName;
            int lastDot = StringSearch.LastIndexOf(currentClass, '.');
            string outerClass = currentClass.Substring(0, lastDot);
            if (classMethods.ContainsKey(outerClass))
            {
                bool needsReturnSplit = false;
                MethodScope scope = MethodScope.ClassLevel;
                MethodSearchKind searchKind = MethodSearchKind.OuterClassStaticMethods;
                // className is replaced by the outer class name, so GetCallName and the class
                // match in ConvertMethodReferences both work against the outer class. For
                // OuterClassStaticMethods, that match also accepts a className ending in "." plus
                // the method's class.
                className = outerClass;
                List<CollectedMethod> methods = classMethods[outerClass];
                for (int i = 0; i < methods.Count; i++)
                {
                    if (methods[i].IsStatic && !methods[i].IsConstructor)
                    {
                        string callName = TypeRegistry.GetCallName(line, methods[i], className, baseClassName);
                        ConvertMethodReferences(ref line, methods[i], callName, searchKind, scope, className, baseClassName, isInSetter, isStaticContext, output, lines, lineNumber, ref lineIndex, variableScopes, ref needsReturnSplit, out abort, false);
                        if (abort) return;
                    }
                }
                if (needsReturnSplit && StringSearch.StartsWith(line.TrimStart(new char[0]), Keywords.Return + " ")) TempVariableHelper.SplitReturnStatement(ref line, lines, ref lineIndex, returnTypeName);
            }
        }
    }

    /// <summary>
    /// Runs four passes over the line against the global method registry. The first is "this("
    /// constructor chaining, the second "base(" chaining, the third each type after "new", and the
    /// last each identifier that follows a dot. Any pass can abort and end the whole method with
    /// the line partly rewritten.
    /// </summary>
    internal static void ConvertGlobalMethodReferences(ref string line, System.Text.StringBuilder output, string baseClassName, string className, bool isInSetter, List<string> lines, int lineNumber, ref int lineIndex, bool isStaticContext, Dictionary<string, int> variableScopes, string returnTypeName, string currentMethod, out bool abort)
    {
        abort = false;

        if (globalMethods.Count == 0)
        {
            return;
        }

        bool needsReturnSplit = false;
        MethodScope scope = MethodScope.Global;
        MethodSearchKind searchKind = MethodSearchKind.GlobalMethods;

        // The this pass only runs when the line contains "this(" and does not contain the class
        // name. Constructors are stored in globalMethods under their class name, because a
        // constructor's name equals its class, so they are looked up by className.
        if (className.Length > 0 && CodeSearch.IndexOfText(line, Keywords.This + "(", 0, false, true) > -1 && CodeSearch.IndexOf(line, className, 0, false, true) == -1)
        {
            List<CollectedMethod> methods = globalMethods.Get(className);
            if (methods != null)
            {
                foreach (CollectedMethod method in methods)
                {
                    if (method.ClassName == className)
                    {
                        // Passing Keywords.This as the search name makes ConvertMethodReferences
                        // look for "this(...)" calls, but convert them with the constructor's
                        // parameter list.
                        ConvertMethodReferences(ref line, method, Keywords.This, searchKind, MethodScope.ClassLevel, className, baseClassName, isInSetter, isStaticContext, output, lines, lineNumber, ref lineIndex, variableScopes, ref needsReturnSplit, out abort, false);
                        if (abort) return;
                    }
                }
            }
        }

        // Same as the this pass, but for "base(" calls matched against constructors registered
        // under the base class name.
        if (baseClassName.Length > 0 && CodeSearch.IndexOfText(line, Keywords.Base + "(", 0, false, true) > -1 && CodeSearch.IndexOf(line, baseClassName, 0, false, true) == -1)
        {
            List<CollectedMethod> methods = globalMethods.Get(baseClassName);
            if (methods != null)
            {
                foreach (CollectedMethod method in methods)
                {
                    if (method.ClassName == baseClassName)
                    {
                        ConvertMethodReferences(ref line, method, Keywords.Base, searchKind, MethodScope.ClassLevel, className, baseClassName, isInSetter, isStaticContext, output, lines, lineNumber, ref lineIndex, variableScopes, ref needsReturnSplit, out abort, false);
                        if (abort) return;
                    }
                }
            }
        }

        // Records each type name already handled on this line, so a type constructed twice is
        // processed once. The dictionary is only created once a type is found.
        Dictionary<string, string> constructedTypes = null;

        int newIndex = -1;
        // Each search starts one past the previous hit. A skipped duplicate still moves on, so the
        // loop always makes progress.
        while ((newIndex = CodeSearch.IndexOfText(line, Keywords.New, newIndex + 1, false, true)) > -1)
        {
            int typeStart = newIndex + Keywords.New.Length;
            string typeName = IdentifierHelper.GetTypeName(line.Substring(typeStart));
            if (typeName.Length > 0)
            {
                if (constructedTypes == null)
                {
                    constructedTypes = new Dictionary<string, string>();
                    constructedTypes.Add(typeName, null);
                }
                else
                {
                    if (constructedTypes.ContainsKey(typeName))
                    {
                        continue;
                    }
                    constructedTypes.Add(typeName, null);
                }
                // Generic arguments are removed for the registry lookup. TypeNameComparer.Matches
                // then compares the full name, arguments included, with each constructor's owner
                // type.
                string baseTypeName = TypeNameHelper.RemoveGenericArguments(typeName);
                List<CollectedMethod> constructors = globalMethods.Get(baseTypeName);
                if (constructors != null)
                {
                    // The flag is reset for every constructed type, so the return split after this
                    // loop reflects only that type's constructors.
                    needsReturnSplit = false;
                    foreach (CollectedMethod method in constructors)
                    {
                        if (method.IsConstructor && TypeNameComparer.Matches(typeName, method.OwnerType))
                        {
                            ConvertMethodReferences(ref line, method, method.Name, searchKind, MethodScope.ClassLevel, className, baseClassName, isInSetter, isStaticContext, output, lines, lineNumber, ref lineIndex, variableScopes, ref needsReturnSplit, out abort, false);
                            if (abort) return;
                        }
                    }
                    if (needsReturnSplit && StringSearch.StartsWith(line.TrimStart(new char[0]), Keywords.Return + " ")) TempVariableHelper.SplitReturnStatement(ref line, lines, ref lineIndex, returnTypeName);
                }
            }
        }

        // Holds the member names after dots already handled on this line, so each distinct name is
        // looked up once.
        Dictionary<string, string> memberNames = null;

        int dotIndex = -1;
        while ((dotIndex = CodeSearch.IndexOf(line, '.', dotIndex + 1)) > -1)
        {
            // A dot as the last character has no member after it, so the pass ends there.
            if (dotIndex == line.Length - 1)
            {
                return;
            }
            int memberStart = dotIndex + 1;
            string memberName = IdentifierHelper.GetFirstIdentifier(line.Substring(memberStart));
            if (memberName.Length == 0)
            {
                // No identifier follows this dot, so there is nothing to look up; the search goes
                // on from the next character.
                continue;
            }
            if (memberNames == null)
            {
                memberNames = new Dictionary<string, string>();
                memberNames.Add(memberName, null);
            }
            else
            {
                if (memberNames.ContainsKey(memberName))
                {
                    continue;
                }
                memberNames.Add(memberName, null);
            }
            // The global registry is keyed by member name, so every public non-constructor member
            // with this name is tried, whatever class it belongs to. ConvertMethodReferences then
            // uses the call finder to check owner and signature.
            List<CollectedMethod> methods = globalMethods.Get(memberName);
            if (methods != null)
            {
                needsReturnSplit = false;
                foreach (CollectedMethod method in methods)
                {
                    if (!method.IsConstructor)
                    {
                        ConvertMethodReferences(ref line, method, method.Name, searchKind, scope, className, baseClassName, isInSetter, isStaticContext, output, lines, lineNumber, ref lineIndex, variableScopes, ref needsReturnSplit, out abort, false);
                        if (abort) return;
                    }
                }
                if (needsReturnSplit && StringSearch.StartsWith(line.TrimStart(new char[0]), Keywords.Return + " ")) TempVariableHelper.SplitReturnStatement(ref line, lines, ref lineIndex, returnTypeName);
            }
            // Moves the search to the last letter of the name. With a dot at 3 and "Foo" at 4 to
            // 6, dotIndex becomes 5 and the next search starts at 6.
            dotIndex += memberName.Length - 1;
        }
    }

    /// <summary>
    /// Passes the extension method registry to ExtensionMethodHelper, which does the rewriting.
    /// </summary>
    internal static void ConvertExtensionMethodCalls(ref string line, string className, bool isStaticContext)
    {
        ExtensionMethodHelper.ConvertCalls(ref line, className, isStaticContext, extensionMethods);
    }

    /// <summary>
    /// Core rewrite for one collected member. It first decides whether the member is a class-level
    /// member or belongs to another class, and does nothing if it is neither. It then runs up to
    /// four scans of the line: calls for ConvertCall, an alias wrap for generic delegate returns,
    /// type-argument conversion with renames, and, when convertInvoke is set, insertion of
    /// ".invoke". Each scan walks the line from the start with CallFinder.FindNextCall.
    /// </summary>
    static void ConvertMethodReferences(ref string line, CollectedMethod method, string name, MethodSearchKind searchKind, MethodScope scope, string className, string baseClassName, bool isInSetter, bool isStaticContext, System.Text.StringBuilder output, List<string> lines, int lineNumber, ref int lineIndex, Dictionary<string, int> variableScopes, ref bool needsReturnSplit, out bool abort, bool convertInvoke)
    {
        abort = false;

        // Indexers are never rewritten here.
        if (method.IsIndexer)
        {
            return;
        }

        // Cheap text check: if the name does not appear at all, none of the scans can match.
        if (CodeSearch.IndexOf(line, name, 0, false, true) == -1)
        {
            return;
        }

        // Inside a property setter, the name "value" is the implicit parameter, not a member, so
        // it is left alone.
        if (isInSetter && name == Keywords.Value)
        {
            return;
        }

        bool isClassLevel = false;
        bool isOtherClass = false;
        // Only the current-class and outer-static searches can make a member class-level. The
        // current-class search needs an exact class match. The outer-static search also accepts a
        // suffix match, so className "Outer.Inner" matches a method of class "Inner".
        if (searchKind == MethodSearchKind.ClassMethods || searchKind == MethodSearchKind.OuterClassStaticMethods)
        {
            bool matchesClass;
            if (searchKind == MethodSearchKind.ClassMethods)
            {
                matchesClass = className == method.ClassName;
            }
            else
            {
                matchesClass = className == method.ClassName || StringSearch.EndsWith(className, "." + method.ClassName);
            }
            // The base class check runs only when the class check failed. It accepts either an
            // exact match or a match on the last dotted part.
            bool matchesBaseClass = !matchesClass && (baseClassName == method.ClassName || StringSearch.EndsWith(baseClassName, "." + method.ClassName));
            if (matchesClass || matchesBaseClass)
            {
                isClassLevel = true;
            }
        }
        else if (searchKind == MethodSearchKind.DelegateVariable)
        {
            isOtherClass = true;
        }
        else if (method.ClassName.Length > 0)
        {
            isOtherClass = true;
        }

        if (isClassLevel || isOtherClass)
        {
            // BeginStatementSplit and EndStatementSplit bracket the call scan for members that
            // need it; the closing call must run even when no call was found.
            if (method.RequiresStatementSplit)
            {
                StatementHelper.BeginStatementSplit(ref line, lines, lineNumber);
            }

            int position = -1;
            string qualifier;
            string typeArguments;
            int start;
            int end;

            // Class-level members are searched with ClassLevel scope and others with the caller's
            // scope. FindNextCall returns the name position and reports the call's qualifier and
            // its start and end through out parameters.
            while ((position = CallFinder.FindNextCall(line, name, isClassLevel ? MethodScope.ClassLevel : scope, position, method.IsStatic, method.OwnerType, method.HasTypeArguments, method.OwnerTypeArguments, method.IsDelegateType, out qualifier, out typeArguments, className, out start, out end, method.Signature, false, isStaticContext, CodeOrigin.UserCode)) > -1)
            {
                // For members of another class, a call qualified with the this keyword is not
                // converted.
                if (!isOtherClass || qualifier != Keywords.This)
                {
                    if (searchKind == MethodSearchKind.ClassMethods && !method.IsDelegateType && !method.IsConstructor)
                    {
                        // Only ordinary current-class methods, not delegates or constructors, get
                        // a qualifier added. QualifyCall updates qualifier and positions by ref,
                        // so ConvertCall sees the shifted offsets.
                        ConversionHelper.QualifyCall(ref line, name, method.IsStatic, method.OwnerType, ref qualifier, ref start, ref position, ref end);
                    }
                    // Constructors are treated as class-level by ConvertCall even when found
                    // through the global search.
                    ConvertCall(ref line, ref position, ref start, ref end, name, method, isClassLevel || method.IsConstructor, output, lines, ref lineIndex, variableScopes, ref needsReturnSplit);
                }
            }

            if (method.RequiresStatementSplit)
            {
                StatementHelper.EndStatementSplit(ref line, lines, lineNumber);
            }

            // *** Create an alias for the trailing generic type parameters if applicable ***
            if (method.ReturnType != null && method.IsDelegateType && method.HasGenericReturn)
            {
                // The alias is the member name with Keywords.AliasPrefix in front. Only the first
                // "alias(" call on the line is wrapped, for function and action return types
                // alike.
                string alias = Keywords.AliasPrefix + name;
                if (method.ReturnType.IsFunction)
                {
                    int callIndex = CodeSearch.IndexOf(line, alias + "(", 0, false, true);
                    if (callIndex > -1)
                    {
                        string callQualifier;
                        // When the call is a member access, the qualifier text before it is
                        // trimmed so its start can be found again.
                        if (IdentifierHelper.IsMemberAccess(line, callIndex))
                        {
                            callQualifier = TypeNameHelper.GetQualifier(line, callIndex - 1).Trim();
                        }
                        else
                        {
                            callQualifier = "";
                        }
                        int openIndex = StringSearch.IndexOf(line, '(', callIndex);
                        int closeIndex = BracketHelper.FindClosing(line, openIndex, BracketKind.Round);
                        if (closeIndex > -1)
                        {
                            int wrapStart;
                            if (callQualifier.Length == 0)
                            {
                                wrapStart = callIndex;
                            }
                            else
                            {
                                // Searching backwards from the call finds the qualifier's start,
                                // so the wrap covers "qualifier.alias(...)" and not just the call.
                                wrapStart = StringSearch.LastIndexOf(line, callQualifier, callIndex);
                            }
                            // End is one past the matching ')', so the whole argument list is
                            // inside the wrap.
                            int wrapEnd = closeIndex + 1;
                            StatementHelper.WrapFunctionCall(ref line, alias, true, ref wrapStart, ref wrapEnd);
                        }
                    }
                }
                else if (method.ReturnType.IsAction)
                {
                    int actionIndex = CodeSearch.IndexOf(line, alias + "(", 0, false, true);
                    if (actionIndex > -1)
                    {
                        string actionQualifier;
                        if (IdentifierHelper.IsMemberAccess(line, actionIndex))
                        {
                            actionQualifier = TypeNameHelper.GetQualifier(line, actionIndex - 1).Trim();
                        }
                        else
                        {
                            actionQualifier = "";
                        }
                        int actionOpen = StringSearch.IndexOf(line, '(', actionIndex);
                        int actionClose = BracketHelper.FindClosing(line, actionOpen, BracketKind.Round);
                        if (actionClose > -1)
                        {
                            int actionStart;
                            if (actionQualifier.Length == 0)
                            {
                                actionStart = actionIndex;
                            }
                            else
                            {
                                actionStart = StringSearch.LastIndexOf(line, actionQualifier, actionIndex);
                            }
                            int actionEnd = actionClose + 1;
                            StatementHelper.WrapActionCall(ref line, alias, true, ref actionStart, ref actionEnd);
                        }
                    }
                }
                else if (method.ReturnType.HasGenericParameters)
                {
                    // A return type with generic parameters that is neither a function nor an
                    // action gets a type-argument alias instead of a wrap.
                    ConversionHelper.AddTypeArgumentAlias(ref line, alias, method.ReturnType.GenericParameters);
                }
            }

            string searchName;
            // Members that need a qualifier are searched under the ThisQualifier form of the name
            // in this scan.
            if (method.RequiresQualifier)
            {
                searchName = Keywords.ThisQualifier + name;
            }
            else
            {
                searchName = name;
            }

            position = -1;
            // The signature says whether the call yields a value (a delegate counts as one),
            // whether it is a constructor, and its total and required parameter counts, so
            // FindNextCall can reject calls with the wrong shape.
            CallSignature signature = new CallSignature(
                method.ReturnsValue || method.IsDelegateType,
                method.IsConstructor,
                false,
                (method.ParameterCount > 0), method.ParameterCount, method.RequiredParameterCount);
            while ((position = CallFinder.FindNextCall(line, searchName, isClassLevel ? MethodScope.ClassLevel : scope, position, method.IsStatic, method.OwnerType, method.HasTypeArguments, method.OwnerTypeArguments, false, out qualifier, out typeArguments, className, out start, out end, signature, false, isStaticContext, CodeOrigin.UserCode)) > -1)
            {
                // Type arguments are converted for members that return a value, and for qualified
                // delegate members. Conversion can insert text before the call. position moves by
                // the same amount: if start moves from 10 to 15, position moves 5 as well.
                if (method.ReturnType != null && (method.ReturnsValue || (method.IsDelegateType && method.RequiresQualifier)))
                {
                    int previousStart = start;
                    method.ReturnType.ConvertTypeArguments(ref line, qualifier, true, ref start, ref end, typeArguments, method.IsStatic, lines, ref lineIndex, output, out abort);
                    if (abort) return;
                    position = position + (start - previousStart);
                }

                // Both renames check that the name still sits at position, because earlier edits
                // may have moved text. The NewName rename also skips constructors and names that
                // StatementHelper treats as library methods.
                if (method.RenameWithCasing)
                {
                    if (position < line.Length && StringSearch.StartsWith(line.Substring(position), name))
                    {
                        CodeSearch.ReplaceAt(ref line, position, name.Length, NameFormatter.Format(name));
                    }
                }
                else if (method.IsRenamed && !method.IsConstructor && position < line.Length && StringSearch.StartsWith(line.Substring(position), name) && !StatementHelper.IsLibraryMethod(name))
                {
                    CodeSearch.ReplaceAt(ref line, position, name.Length, method.NewName);
                }
            }

            // Only ConvertDelegateCalls sets convertInvoke, to turn delegate invocations into
            // calls of the invoke method.
            if (convertInvoke)
            {
                position = -1;

                while ((position = CallFinder.FindNextCall(line, name, scope, position, method.IsStatic, method.OwnerType, method.HasTypeArguments, method.OwnerTypeArguments, false, out qualifier, out typeArguments, className, out start, out end, method.Signature, false, isStaticContext, CodeOrigin.UserCode)) > -1)
                {
                    if (!isOtherClass || qualifier != Keywords.This)
                    {
                        // For an explicit "x.Invoke" search name, ReplaceAll lowers every
                        // ".Invoke" the helper matches on the line. Otherwise ".invoke" goes right
                        // after the name, so "handler(x)" becomes "handler.invoke(x)".
                        if (StringSearch.EndsWith(name, ".Invoke"))
                        {
                            CodeSearch.ReplaceAll(ref line, ".Invoke", ".invoke", true, false, true);
                        }
                        else
                        {
                            line = line.Insert(position + name.Length, ".invoke");
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Rewrites one call found by ConvertMethodReferences. Delegate-typed members get a delegate
    /// instance and possibly an invoke call. Other members with a parameter list get their argument
    /// text converted by ConvertArguments and written back in place. position, start and end are by
    /// ref, so the caller's scan resumes from the adjusted offsets.
    /// </summary>
    static void ConvertCall(ref string line, ref int position, ref int start, ref int end, string name, CollectedMethod method, bool isClassLevel, System.Text.StringBuilder output, List<string> lines, ref int lineIndex, Dictionary<string, int> variableScopes, ref bool needsReturnSplit)
    {
        // The qualifier is the last identifier before the dot that precedes the name; it is empty
        // when the name is not a member access.
        bool hasQualifier = IdentifierHelper.IsMemberAccess(line, position);
        string qualifier;
        if (hasQualifier)
        {
            qualifier = IdentifierHelper.GetLastIdentifier(line.Substring(0, position - 1));
            CodeSearch.LastIndexOf(line, qualifier + ".", position, false, true);
        }
        else
        {
            qualifier = "";
        }

        if (method.IsDelegateType && !method.IsIndexer)
        {
            // Whether the member is expression-bodied is taken from the current line and passed
            // on, so CreateInstance can shape the generated code to fit.
            DelegateInstanceHelper.CreateInstance(ref line, name, ref position, ref start, qualifier, method.ReturnType.DelegateName, lines, ref lineIndex, output, LineParser.IsExpressionBodied(line));

            // An invoke call is appended for delegates of non-built-in types, or for all delegates
            // when delegates are converted to interfaces.
            if (!method.ReturnType.IsBuiltIn || ConversionOptions.ConvertDelegatesToInterfaces)
            {
                FunctionalInterfaceHelper.AppendInvokeCall(ref line, name, position, method.RequiresQualifier, method.HasGenericReturn, method.ReturnType.HasGenericParameters, ref end);
            }
        }
        else if (method.Parameters != null)
        {
            string typeArguments;
            // Finds the '(' of the call and reports any explicit type arguments written between
            // the name and the list.
            int argumentsStart = TypeNameHelper.FindArgumentList(line, position, name, out typeArguments);
            if (argumentsStart == -1)
            {
                // No argument list means a bare member reference, which is left unchanged.
                return;
            }

            // check for ()
            int argumentsEnd = BracketHelper.FindClosing(line, argumentsStart, BracketKind.Round);
            if (argumentsEnd == -1)
            {
                return;
            }

            string arguments = BracketHelper.GetContents(line, argumentsStart, argumentsEnd);

            // An empty argument list needs no conversion.
            if (arguments.Length > 0)
            {
                // The original length is kept because ConvertArguments may change the line before
                // the call, but the replacement must cover exactly the old argument text.
                int originalLength = arguments.Length;
                int offset;

                string convertedArguments = ConvertArguments(ref line, arguments, method.ParameterCount, method.RequiredParameterCount, name,
                   out offset, method.Parameters,
                   output, lines, ref lineIndex, variableScopes, ref needsReturnSplit,
                   qualifier, typeArguments);

                // An empty result leaves the call unchanged, for example when there are more
                // arguments than parameters.
                if (convertedArguments.Length == 0)
                {
                    return;
                }

                // A non-zero offset means temporary declarations were inserted into the line ahead
                // of the call. The argument start and the name position are shifted by that
                // amount.
                if (offset != 0)
                {
                    argumentsStart += offset;
                    position = position + offset;
                }

                // Replaces the text right after '(' with the converted arguments, leaving both
                // brackets in place.
                CodeSearch.ReplaceAt(ref line, argumentsStart + 1, originalLength, convertedArguments);
            }
        }
    }

    /// <summary>
    /// Builds the converted argument text for one call. It rejects calls with more arguments than
    /// parameters and puts named arguments into parameter order. It then converts each argument by
    /// position: defaults for empty optional slots, temporaries for ref/out, delegate construction
    /// for method references and lambdas, and typed nulls. offset reports how many characters were
    /// inserted into the line before the call.
    /// </summary>
    static string ConvertArguments(ref string line, string arguments, int parameterCount, int requiredParameterCount, string name, out int offset, List<MethodParameter> parameters, System.Text.StringBuilder output, List<string> lines, ref int lineIndex, Dictionary<string, int> variableScopes, ref bool needsReturnSplit, string qualifier, string typeArguments)
    {
        offset = 0;
        string[] argumentList = CodeSearch.Split(arguments, ',');

        if (argumentList.Length > parameterCount)
        {
            // Returning "" tells ConvertCall to leave the call unchanged.
            return "";
        }

        // After named arguments are reordered, the text is split again so argumentList follows
        // parameter order.
        if (ArgumentHelper.ReorderNamedArguments(ref arguments, parameterCount, parameters))
        {
            argumentList = CodeSearch.Split(arguments, ',');
        }

        string result = "";

        bool hasOptionalParameters = parameterCount > requiredParameterCount;

        for (int i = 0; i < argumentList.Length; i++)
        {
            argumentList[i] = argumentList[i].Trim();

            // An empty slot is only filled with the parameter's default when the method has
            // optional parameters.
            if (hasOptionalParameters && argumentList[i].Length == 0)
            {
                argumentList[i] = parameters[i].DefaultValue;
            }

            string argument = argumentList[i];
            string typeName = parameters[i].TypeName;
            string parameterTypeArguments = parameters[i].TypeArguments;
            string arraySuffix = parameters[i].ArraySuffix;
            // Replaces a generic parameter type with the concrete type, using the call's type
            // arguments, the argument or the qualifier. This only changes the local type copies,
            // not the stored parameter.
            GenericsHelper.ResolveParameterType(false, typeArguments, argument, parameters[i].GenericIndex, qualifier, parameters[i].TypeIndex, ref typeName, ref parameterTypeArguments, ref arraySuffix);

            // Arguments that already start with "tempRef_" were converted earlier and are not
            // wrapped again.
            if ((parameters[i].IsRef || parameters[i].IsOut) && !StringSearch.StartsWith(argumentList[i], "tempRef_"))
            {
                bool isStripped = true;
                if (StringSearch.StartsWith(argumentList[i], Keywords.Ref + " "))
                {
                    argumentList[i] = argumentList[i].Substring(Keywords.Ref.Length + 1);
                }
                else if (StringSearch.StartsWith(argumentList[i], Keywords.Out + " "))
                {
                    argumentList[i] = argumentList[i].Substring(Keywords.Out.Length + 1);
                }
                else
                {
                    isStripped = false;
                }

                // A temporary is only created when a ref or out keyword was actually removed. Its
                // type is built from the resolved type, type arguments and array suffix. The call
                // may insert a declaration before the call and raise offset.
                if (isStripped)
                {
                    string tempArgument = argumentList[i];
                    // Create a temp declaration before the method call.
                    TempVariableHelper.CreateTempVariable(ref tempArgument, argument, typeName + parameterTypeArguments + arraySuffix, ref line, ref offset,
                        output, lines, ref lineIndex, variableScopes, ref needsReturnSplit);
                    argumentList[i] = tempArgument;
                }
            }
            else if (parameters[i].DelegateInfo != null)
            {
                bool isMethodReference = false;

                if (IdentifierHelper.IsIdentifier(argumentList[i]))
                {
                    isMethodReference = true;
                }
                else if (CodeSearch.StartsWithWord(argumentList[i], "delegate", false, true))
                {
                    isMethodReference = true;
                }
                else if (argumentList[i].Contains("=>"))
                {
                    if (StringSearch.StartsWith(argumentList[i], '('))
                    {
                        isMethodReference = true;
                    }
                    else
                    {
                        int arrowIndex = StringSearch.IndexOf(argumentList[i], "=>");
                        if (IdentifierHelper.IsIdentifier(argumentList[i].Substring(0, arrowIndex).TrimEnd(new char[0])))
                        {
                            isMethodReference = true;
                        }
                    }
                }

                if (isMethodReference)
                {
                    // Create a temp method delegate object
                    string delegateTypeArguments = typeArguments.Length > 0 ? typeArguments : parameters[i].TypeArguments;

                    // A delegate type declared in a different class is qualified with that class.
                    // Argument "OnDone" for parameter type "Callback" declared in "Owner" becomes
                    // "new Owner.Callback(OnDone)"; inside Owner itself it becomes "new
                    // Callback(OnDone)".
                    if (parameters[i].DelegateInfo.DeclaringClass.Length > 0 && parameters[i].DelegateInfo.DeclaringClass != CurrentContext.GetClassName())
                    {
                        argumentList[i] = "new " + parameters[i].DelegateInfo.DeclaringClass + "." + typeName + delegateTypeArguments + "(" + argumentList[i] + ")";
                    }
                    else
                    {
                        argumentList[i] = "new " + typeName + delegateTypeArguments + "(" + argumentList[i] + ")";
                    }
                }
            }

            // A bare null for a non-array parameter is replaced with a typed null, built from the
            // resolved parameter type.
            if (argumentList[i] == "null" && arraySuffix.Length == 0)
            {
                argumentList[i] = ConversionHelper.GetTypedNull(typeName, parameterTypeArguments, false);
            }

            // Arguments are joined with ", "; no separator follows the last one.
            if (i == argumentList.Length - 1)
            {
                result += argumentList[i];
            }
            else
            {
                result = result + argumentList[i] + ", ";
            }
        }

        return result;
    }

    /// <summary>
    /// Compares a newly collected member with same-named members already collected for the current
    /// class. When the parameter counts make the two overloads compatible, it clears the ref/out
    /// flags and delegate information that differ at each position. Those parameters then get no
    /// temporaries or delegate wrapping from ConvertArguments. The parameter objects are changed in
    /// place on both members.
    /// </summary>
    static void ReconcileOverloads(CollectedMethod method, Dictionary<string, List<CollectedMethod>> methodsByClass)
    {
        string currentClass = CurrentContext.ClassName;

        // A member without parameters is never reconciled. It runs before the new member is added,
        // so it never compares a member with itself.
        if (method.Parameters != null && method.Parameters.Count > 0 && methodsByClass.ContainsKey(currentClass))
        {
            foreach (CollectedMethod existing in methodsByClass[currentClass])
            {
                if (existing.Parameters != null)
                {
                    // Existing (a, b = 0) has 2 parameters, 1 required; a new (a) has 1, 1
                    // required. Since 2 >= 1 and 1 <= 1, the two are compared.
                    bool isCompatible = existing.ParameterCount >= method.RequiredParameterCount && existing.RequiredParameterCount <= method.RequiredParameterCount;
                    if (isCompatible && existing.Name == method.Name)
                    {
                        // Only positions present in both lists are compared.
                        for (int i = 0; i < method.Parameters.Count && i < existing.Parameters.Count; i++)
                        {
                            if (method.Parameters[i].IsRef != existing.Parameters[i].IsRef)
                            {
                                existing.Parameters[i].IsRef = false;
                                method.Parameters[i].IsRef = false;
                            }

                            if (method.Parameters[i].IsOut != existing.Parameters[i].IsOut)
                            {
                                existing.Parameters[i].IsOut = false;
                                method.Parameters[i].IsOut = false;
                            }

                            // The delegate information is cleared when exactly one side has it, or
                            // when both have it but DelegateDeclaration.AreEquivalent says they
                            // differ.
                            if ((method.Parameters[i].DelegateInfo != null && existing.Parameters[i].DelegateInfo == null) || (method.Parameters[i].DelegateInfo == null && existing.Parameters[i].DelegateInfo != null) ||
                                (method.Parameters[i].DelegateInfo != null && existing.Parameters[i].DelegateInfo != null && !DelegateDeclaration.AreEquivalent(method.Parameters[i].DelegateInfo, existing.Parameters[i].DelegateInfo)))
                            {
                                existing.Parameters[i].DelegateInfo = null;
                                method.Parameters[i].DelegateInfo = null;
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Clears only the local delegate list; the class and global registries stay.
    /// </summary>
    internal static void ClearLocalDelegates()
    {
        localDelegates.Clear();
    }

    /// <summary>
    /// Resets every registry except localDelegates, which needs ClearLocalDelegates.
    /// </summary>
    internal static void Clear()
    {
        interfaceNamespaces.Clear();
        globalDelegates.Clear();
        classDelegates.Clear();
        globalMethods.Clear();
        classMethods.Clear();
        extensionMethods.Clear();
    }

    /// <summary>
    /// Reads the parameter list from a declaration: the square brackets after "this" for indexers,
    /// otherwise the first round brackets. "(int a, string b = \"x\")" gives parameterCount 2,
    /// requiredParameterCount 1, with b's default text "\"x\"". An empty list leaves parameters
    /// null rather than an empty list, so callers check for null.
    /// </summary>
    static void ParseParameters(string declaration, bool isIndexer, string genericParameters, out int parameterCount, out int requiredParameterCount, out List<MethodParameter> parameters)
    {
        parameterCount = 0;
        requiredParameterCount = 0;
        parameters = null;
        string parameterText = "";
        // parameterCount counts all parameters, requiredParameterCount counts those without default values
        if (isIndexer)
        {
            int indexerIndex = StringSearch.IndexOf(declaration, "this[");
            if (indexerIndex > -1)
            {
                // Points just past "this", at the '['. If "this[" starts at 10, the bracket is at
                // 14.
                int bracketIndex = indexerIndex + "this".Length;
                if (bracketIndex > -1)
                {
                    parameterText = BracketHelper.GetContents(declaration, bracketIndex, BracketKind.Square).Trim();
                }
            }
        }
        else
        {
            int parenIndex = StringSearch.IndexOf(declaration, '(');
            if (parenIndex > -1)
            {
                parameterText = BracketHelper.GetContents(declaration, parenIndex, BracketKind.Round).Trim();
            }
        }

        if (parameterText.Length > 0)
        {
            // A "__arglist" list is stored as a single required parameter with that name and type,
            // with no generic or type index.
            if (parameterText == "__arglist")
            {
                parameterCount = 1;
                requiredParameterCount = 1;
                parameters = new List<MethodParameter>();
                parameters.Add(new MethodParameter("__arglist",
                                false, false, "", "__arglist", "", "", -1, -1, null));
                return;
            }

            string[] parameterList = CodeSearch.Split(parameterText, ',');
            // Every comma-separated piece counts as a parameter; required ones are counted
            // separately as they are parsed.
            parameterCount = parameterList.Length;

            parameters = new List<MethodParameter>();

            for (int i = 0; i < parameterList.Length; i++)
            {
                if (StringSearch.StartsWith(parameterList[i].TrimStart(new char[0]), '['))
                {
                    // Attributes in front of a parameter are removed before it is parsed.
                    ScopeHelper.RemoveAttributes(ref parameterList[i]);
                }

                string modifier, parameterName, typeName, typeArguments, arraySuffix;
                bool isParams, hasDefault;
                DeclarationParser.ParseParameter(parameterList[i], out modifier, out parameterName, out typeName, out arraySuffix, out isParams, out typeArguments, out hasDefault);
                string defaultValue = "";
                if (hasDefault)
                {
                    // The default value is everything after the first '=' in the raw piece,
                    // trimmed.
                    int equalsIndex = StringSearch.IndexOf(parameterList[i], '=');
                    defaultValue = parameterList[i].Substring(equalsIndex + 1).Trim();
                }
                else
                {
                    requiredParameterCount = requiredParameterCount + 1;
                }

                bool isRef = false;
                bool isOut = false;
                if (modifier == Keywords.Ref)
                {
                    isRef = true;
                }
                else if (modifier == Keywords.Out)
                {
                    isOut = true;
                }

                // A type that is one of the method's own generic parameters gets a generic index.
                // Otherwise it may get an index among the current class's type parameters, and the
                // other index is -1.
                int genericIndex = GenericsHelper.IndexOfTypeParameter(genericParameters, typeName);
                int typeIndex;
                if (genericIndex == -1)
                {
                    typeIndex = CurrentContext.GetTypeParameterIndex(typeName);
                }
                else
                {
                    typeIndex = -1;
                }
                // Delegate information is looked up by type name and number of type arguments, so
                // Handler and Handler<T> are told apart.
                parameters.Add(new MethodParameter(parameterName, isRef, isOut, defaultValue, typeName, arraySuffix, typeArguments, typeIndex, genericIndex, TypeRegistry.FindDelegateDeclaration(typeName, TypeNameHelper.CountTypeArguments(typeArguments))));
            }
        }
    }

    /// <summary>
    /// Passes the four strings and all registries, together with the type table, to
    /// MethodLookup.Load.
    /// </summary>
    internal static void Load(string first, string second, string third, string fourth)
    {
        MethodLookup.Load(first, second, third, fourth, TypeRegistry.Types, classDelegates, globalDelegates, classMethods, globalMethods);
    }

    /// <summary>
    /// Records one member declaration. An operator is only added to its type's list of operators,
    /// and only when the current class is a known type and the operator kind can be converted. Any
    /// other member goes to AddMethod under the given class or the current class. A name equal to
    /// the current class inside a class counts as a constructor, except for abstract method
    /// headers.
    /// </summary>
    internal static void CollectMethod(string line, bool useGivenClass, string className, string baseClassName, List<string> lines, int lineNumber, LineKind lineKind, Dictionary<string, TypeInfo> types)
    {
        if (LineParser.IsOperator(line))
        {
            if (types.ContainsKey(CurrentContext.ClassName))
            {
                OperatorKind operatorKind = ConversionHelper.GetOperatorKind(line);
                if (operatorKind != OperatorKind.OpNotConverted)
                {
                    // The operator list is created lazily, so a type without converted operators
                    // keeps a null list.
                    if (types[CurrentContext.ClassName].Operators == null)
                    {
                        types[CurrentContext.ClassName].Operators = new List<OperatorOverload>();
                    }
                    types[CurrentContext.ClassName].Operators.Add(new OperatorOverload(operatorKind));
                }
            }
        }
        else
        {
            string name = LineParser.GetMemberName(line, false);
            if (name.Length > 0)
            {
                bool isIndexer = LineParser.IsIndexer(line);
                if (useGivenClass)
                {
                    // Members added for a given class are never treated as constructors, and their
                    // accessors are read from the same line.
                    AddMethod(LineParser.GetAccessModifier(line), name, className, line, false, baseClassName, isIndexer, lines, lineNumber, true);
                }
                else
                {
                    string currentClass = CurrentContext.GetClassName();
                    if (lineKind == LineKind.AbstractMethodHeader)
                    {
                        AddMethod(LineParser.GetAccessModifier(line), name, currentClass, line, false, baseClassName, isIndexer, lines, lineNumber, true);
                    }
                    else
                    {
                        bool isConstructor = CurrentContext.ClassDepth > 0 && name == currentClass;
                        AddMethod(LineParser.GetAccessModifier(line), name, currentClass, line, isConstructor, baseClassName, isIndexer, lines, lineNumber, false);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Adds a header-only member for the current class, never as a constructor or indexer, with
    /// accessors read from the same line.
    /// </summary>
    internal static void CollectMethodHeader(string line, string baseClassName, List<string> lines, int lineNumber)
    {
        string name = LineParser.GetMemberName(line, false);
        if (name.Length > 0)
        {
            AddMethod(LineParser.GetAccessModifier(line), name, CurrentContext.GetClassName(),
                line, false, baseClassName, false, lines, lineNumber, true);
        }
    }

    /// <summary>
    /// Records a delegate type declaration with its parameters. Private delegates are stored per
    /// class under their plain name; others are stored under the class-qualified name, such as
    /// "Outer.Handler", with the declaring class set. Keys also carry the number of type
    /// parameters, and the first declaration for a key wins. delegateNames collects every delegate
    /// name seen.
    /// </summary>
    internal static void CollectDelegate(string line, string delegateName, List<string> lines, int lineNumber, Dictionary<string, string> delegateNames, Dictionary<string, Dictionary<TypeKey, DelegateDeclaration>> privateDelegates, Dictionary<TypeKey, DelegateDeclaration> delegates)
    {
        DelegateDeclaration declaration;

        StatementHelper.ParseDelegateDeclaration(line, delegateName, lines, lineNumber, out declaration);

        // Parameter counts and the parameter list are written straight into the declaration
        // fields. A delegate without parameters keeps a null list.
        ParseParameters(line, false, "", out declaration.ParameterCount, out declaration.RequiredParameterCount, out declaration.Parameters);

        string typeParameters = LineParser.GetTypeParameters(line);
        int typeParameterCount;
        if (typeParameters.Length > 0)
        {
            typeParameterCount = TypeNameHelper.CountTypeArguments(typeParameters);
        }
        else
        {
            typeParameterCount = 0;
        }

        if (LineParser.GetAccessModifier(line) == Keywords.Private)
        {
            string currentClass = CurrentContext.ClassName;

            if (!privateDelegates.ContainsKey(currentClass))
            {
                privateDelegates.Add(currentClass, new Dictionary<TypeKey, DelegateDeclaration>());
            }

            TypeKey key = new TypeKey(delegateName, typeParameterCount);

            if (!privateDelegates[currentClass].ContainsKey(key))
            {
                privateDelegates[currentClass].Add(key, declaration);
            }
        }
        else
        {
            // DeclaringClass is what ConvertArguments uses to write "new Owner.Type(...)" for
            // delegates declared elsewhere.
            declaration.DeclaringClass = CurrentContext.GetClassName();

            string currentClass = CurrentContext.ClassName;

            TypeKey key;
            // Outside any class, the key is the bare delegate name.
            if (currentClass.Length > 0)
            {
                key = new TypeKey(currentClass + "." + delegateName, typeParameterCount);
            }
            else
            {
                key = new TypeKey(delegateName, typeParameterCount);
            }

            if (!delegates.ContainsKey(key))
            {
                delegates.Add(key, declaration);
            }
        }
        if (!delegateNames.ContainsKey(delegateName))
        {
            delegateNames.Add(delegateName, null);
        }
    }

    /// <summary>
    /// Registers an interface. Non-private interfaces map to their namespace, and the first
    /// namespace seen for a name is kept. A new type name is also added to the type table and to
    /// its namespace's list. An import of the interface's namespace is added for the current
    /// namespace every time, even when the type was already known.
    /// </summary>
    internal static void CollectInterface(string line, string namespaceName, string typeName, Dictionary<string, TypeInfo> types, Dictionary<string, List<string>> typesByNamespace)
    {
        if (LineParser.GetAccessModifier(line) != Keywords.Private && !interfaceNamespaces.ContainsKey(typeName))
        {
            interfaceNamespaces.Add(typeName, namespaceName);
        }
        if (!types.ContainsKey(typeName))
        {
            types.Add(
                typeName,
                new TypeInfo(namespaceName, TypeKind.InterfaceType, LineParser.GetBaseTypes(line)));

            if (!typesByNamespace.ContainsKey(namespaceName))
            {
                typesByNamespace.Add(namespaceName, new List<string>());
            }

            typesByNamespace[namespaceName].Add(typeName);
        }

        ImportTracker.AddImport(CurrentContext.Namespace, namespaceName, "");
    }

    /// <summary>
    /// Registers a delegate-typed variable or field. Class members go into the current class list,
    /// and those neither private nor protected are also indexed globally by name. Locals replace
    /// any earlier local with the same name. A Java reserved word is flagged unless it is this or
    /// base. The name conflict check only runs for names longer than one character.
    /// </summary>
    internal static void AddDelegateMember(string name, string className, bool isClassMember, string accessModifier, string typeArguments, bool isStatic, string arraySuffix, bool isMethodReference, bool isProtected, string typeName, bool isReadOnly, int depth, bool isBuiltIn)
    {
        if (name.Length == 0)
        {
            return;
        }

        bool isPrivate = accessModifier == Keywords.Private;
        bool isReserved = JavaKeywords.IsReserved(name) && name != Keywords.This && name != Keywords.Base;
        bool hasConflict = false;
        string replacement = "";
        if (name.Length > 1)
        {
            hasConflict = NameConflicts.HasConflict(name);
            if (hasConflict)
            {
                replacement = NameConflicts.GetReplacement(name);
            }
        }

        DelegateMember member = new DelegateMember(name, className, isPrivate, typeName, typeArguments, arraySuffix, isStatic, isMethodReference, isProtected, isReadOnly, depth, isBuiltIn, isReserved, hasConflict, replacement);

        if (isClassMember)
        {
            string currentClass = CurrentContext.ClassName;
            if (!classDelegates.ContainsKey(currentClass))
            {
                classDelegates.Add(currentClass, new List<DelegateMember>());
            }
            classDelegates[currentClass].Add(member);

            if (!isPrivate && !isProtected)
            {
                globalDelegates.Add(member, name);
            }
        }
        else
        {
            if (IsLocalDelegate(name))
            {
                RemoveLocalDelegate(name);
            }
            localDelegates.Add(member);
        }
    }

    /// <summary>
    /// Records a member declaration as a CollectedMethod. A line with a parameter list is a method,
    /// otherwise a property. Constructors and abstract or extern lines are neither, and get no
    /// return type reference. Overloads are reconciled before storing. Extension methods go into
    /// the extension registry; everything else goes under CurrentContext.ClassName, not the
    /// className argument. Public and internal members are also indexed globally by name.
    /// </summary>
    static void AddMethod(string accessModifier, string name, string className, string line, bool isConstructor, string baseClassName, bool isIndexer, List<string> lines, int lineNumber, bool accessorsOnSameLine)
    {
        if (name.Length == 0)
        {
            return;
        }

        bool isPrivate = accessModifier == Keywords.Private;
        bool isStatic = DeclarationParser.IsStatic(line);
        // protected is only recognised when it is the exact modifier text; a private member is
        // never protected.
        bool isProtected = !isPrivate && accessModifier == "protected";
        bool isMethod = false;
        bool isProperty = false;
        if (!isConstructor && CodeSearch.IndexOfText(line, Keywords.Abstract, 0, false, true) == -1 && CodeSearch.IndexOfText(line, Keywords.Extern, 0, false, true) == -1)
        {
            int parameterListIndex = LineParser.FindParameterList(line);
            if (parameterListIndex > -1)
            {
                isMethod = true;
                isProperty = false;
            }
            else
            {
                isMethod = false;
                isProperty = true;
            }
        }

        // Properties never get the reserved-word flag, and only methods and other non-property,
        // non-constructor members longer than one character are checked for name conflicts.
        bool isReserved = !isProperty && JavaKeywords.IsReserved(name);
        bool hasConflict = false;
        string replacement = "";
        if (name.Length > 1 && !isProperty && !isConstructor)
        {
            hasConflict = NameConflicts.HasConflict(name);
            if (hasConflict)
            {
                replacement = NameConflicts.GetReplacement(name);
            }
        }

        string returnType = LineParser.GetReturnType(line);

        string typeName;
        string arraySuffix;
        string typeArguments;
        TypeNameHelper.SplitTypeName(returnType, out typeName, out typeArguments, out arraySuffix);

        string genericParameters = "";
        int typeParameterIndex;
        if (!isProperty)
        {
            int parenIndex = StringSearch.IndexOf(line, '(');
            // Method type parameters are taken from the angle brackets just before '(': "T
            // Get<T>(int i)" gives "<T>", and the return type T then has type parameter index 0.
            if (parenIndex > -1 && CodeSearch.CharAt(line, parenIndex - 1) == '>')
            {
                int closeIndex = StringSearch.LastIndexOf(line, '>', parenIndex - 1);
                int openIndex = BracketHelper.FindOpeningAngle(line, closeIndex);
                if (openIndex > -1)
                {
                    genericParameters = line.Substring(openIndex, 1 + closeIndex - openIndex);
                }
            }
            typeParameterIndex = GenericsHelper.IndexOfTypeParameter(genericParameters, typeName);
        }
        else
        {
            typeParameterIndex = -1;
        }

        TypeReference returnTypeReference;
        if (isMethod || isProperty)
        {
            returnTypeReference = new TypeReference(
                typeName, CurrentContext.Namespace,
                typeArguments, arraySuffix, false,
                CurrentContext.GetTypeParameterIndex(typeName), typeParameterIndex, false);
        }
        else
        {
            returnTypeReference = null;
        }

        bool hasSetter = false;
        bool hasGetter = false;

        if (accessorsOnSameLine)
        {
            // Finds the curly block ending at the line's end, as in "int X { get; set; }", and
            // reads which accessors it holds.
            int openIndex = BracketHelper.FindOpening(line, line.Length - 1, BracketKind.Curly);
            if (openIndex > -1)
            {
                int closeIndex = BracketHelper.FindClosing(line, openIndex, BracketKind.Curly);
                string accessors = line.Substring(openIndex, 1 + closeIndex - openIndex);
                LineParser.AnalyzeAccessors(accessors, out hasSetter, out hasGetter);
            }
        }
        else if (isProperty)
        {
            bool getterResult, setterResult;
            int getterLine, setterLine;
            // For a property whose accessors are on later lines, FindAccessors searches from this
            // line. hasGetter and hasSetter are set when the matching result is false.
            LineParser.FindAccessors(lines, lineNumber, out getterResult, out setterResult, out getterLine, out setterLine);

            if (!getterResult)
            {
                hasGetter = true;
            }
            if (!setterResult)
            {
                hasSetter = true;
            }
        }

        int parameterCount = 0;
        int requiredParameterCount = 0;
        List<MethodParameter> parameters = null;
        if (line.Length > 0)
        {
            ParseParameters(line, isIndexer, genericParameters, out parameterCount, out requiredParameterCount, out parameters);
        }

        CollectedMethod method = new CollectedMethod(
            name, className,
            isIndexer,
            returnTypeReference,
            isPrivate, isProtected, isProperty, isMethod, isConstructor, isStatic,
            hasSetter, hasGetter, parameterCount, requiredParameterCount, parameters,
            isReserved, hasConflict, replacement
            );

        ReconcileOverloads(method, classMethods);

        // A static member whose line contains "(this " is an extension method. It is stored in the
        // extension registry instead of classMethods, but the full method still goes into
        // globalMethods below.
        bool isExtensionMethod = isStatic && CodeSearch.IndexOfText(line, "(" + Keywords.This + " ", 0, false, true) > -1;
        if (isExtensionMethod)
        {
            List<MethodParameter> remainingParameters = new List<MethodParameter>();
            remainingParameters.AddRange(parameters);
            // The this parameter is dropped. "static int Twice(this int x, int y)" gives an
            // extension with 1 parameter and 1 required, owned by "int".
            remainingParameters.RemoveAt(0);

            CollectedMethod extensionMethod = new CollectedMethod(
                name, parameters[0].TypeName,
                isIndexer,
                returnTypeReference,
                isPrivate, isProtected, isProperty, isMethod, false, false,
                hasSetter, hasGetter, parameterCount - 1, requiredParameterCount - 1, remainingParameters,
                isReserved, hasConflict, replacement);

            // The owner type becomes the extended type, which ExtensionMethodHelper matches
            // against receivers. The previous owner is kept in OriginalOwnerType, and the extended
            // parameter's array suffix and type arguments go into the signature.
            extensionMethod.OriginalOwnerType = extensionMethod.OwnerType;
            extensionMethod.OwnerType = parameters[0].TypeName;
            extensionMethod.Signature.ArraySuffix = parameters[0].ArraySuffix;
            extensionMethod.HasTypeArguments = parameters[0].TypeArguments.Length > 0;

            extensionMethods.Add(extensionMethod, name);
        }
        else
        {
            string currentClass = CurrentContext.ClassName;
            if (!classMethods.ContainsKey(currentClass))
            {
                classMethods.Add(currentClass, new List<CollectedMethod>());
            }
            classMethods[currentClass].Add(method);
        }

        // The unreduced method is what is registered globally, including for extension methods.
        if (!isPrivate && !method.IsProtected)
        {
            globalMethods.Add(method, name);
        }
    }

    /// <summary>
    /// Converts uses of delegate-typed members of the current class whose names appear on the line,
    /// with ClassLevel scope. In a setter, a member named value is skipped. The first abort ends
    /// the loop.
    /// </summary>
    internal static void ConvertClassDelegateCalls(ref string line, bool isInSetter, string className, System.Text.StringBuilder output, List<string> lines, int lineNumber, ref int lineIndex, bool isStaticContext, out bool abort, Dictionary<string, int> variableScopes, string returnTypeName)
    {
        abort = false;

        if (classDelegates.Count == 0)
        {
            return;
        }

        string currentClass = CurrentContext.ClassName;
        List<DelegateMember> members;
        if (classDelegates.ContainsKey(currentClass))
        {
            members = classDelegates[currentClass];
        }
        else
        {
            return;
        }

        for (int i = 0; i < members.Count; i++)
        {
            if (CodeSearch.IndexOf(line, members[i].Name, 0, false, true) != -1)
            {
                if (!isInSetter || members[i].Name != Keywords.Value)
                {
                    ConvertDelegateCalls(ref line, members[i], MethodScope.ClassLevel, output, lines, lineNumber, ref lineIndex, className, isStaticContext, out abort, variableScopes, returnTypeName);
                    if (abort) return;
                }
            }
        }
    }

    /// <summary>
    /// From a nested class, converts non-static public or protected delegate members of the
    /// enclosing class with Global scope. The class name and the class path must both contain a
    /// dot.
    /// </summary>
    internal static void ConvertOuterClassInstanceDelegateCalls(ref string line, bool isInSetter, string className, System.Text.StringBuilder output, List<string> lines, int lineNumber, ref int lineIndex, bool isStaticContext, out bool abort, Dictionary<string, int> variableScopes, string returnTypeName)
    {
        abort = false;

        if (classDelegates.Count == 0)
        {
            return;
        }

        string outerClass = CurrentContext.ClassName;
        if (!(outerClass.Contains(".") && CurrentContext.ClassPath.Contains(".")))
        {
            return;
        }

        int lastDot = StringSearch.LastIndexOf(outerClass, '.');
        outerClass = outerClass.Substring(0, lastDot);
        if (!classDelegates.ContainsKey(outerClass))
        {
            return;
        }

        List<DelegateMember> members = classDelegates[outerClass];
        for (int i = 0; i < members.Count; i++)
        {
            if (members[i].IsPublic || members[i].IsProtected)
            {
                if (!members[i].IsStatic && CodeSearch.IndexOf(line, members[i].Name, 0, false, true) != -1)
                {
                    if (!isInSetter || members[i].Name != Keywords.Value)
                    {
                        ConvertDelegateCalls(ref line, members[i], MethodScope.Global, output, lines, lineNumber, ref lineIndex, className, isStaticContext, out abort, variableScopes, returnTypeName);
                        if (abort) return;
                    }
                }
            }
        }
    }

    /// <summary>
    /// From a nested class, converts static delegate members of the enclosing class with ClassLevel
    /// scope. Only the class path is checked for a dot before the outer name is cut from the class
    /// name.
    /// </summary>
    internal static void ConvertOuterClassStaticDelegateCalls(ref string line, bool isInSetter, string className, System.Text.StringBuilder output, List<string> lines, int lineNumber, ref int lineIndex, bool isStaticContext, out bool abort, Dictionary<string, int> variableScopes, string returnTypeName)
    {
        abort = false;

        if (classDelegates.Count > 0 && CurrentContext.ClassPath.Contains("."))
        {
            string currentClass = CurrentContext.ClassName;
            int lastDot = StringSearch.LastIndexOf(currentClass, '.');
            string outerClass = currentClass.Substring(0, lastDot);
            if (classDelegates.ContainsKey(outerClass))
            {
                List<DelegateMember> members = classDelegates[outerClass];
                for (int i = 0; i < members.Count; i++)
                {
                    if (members[i].IsStatic && CodeSearch.IndexOf(line, members[i].Name, 0, false, true) != -1)
                    {
                        if (!isInSetter || members[i].Name != Keywords.Value)
                        {
                            ConvertDelegateCalls(ref line, members[i], MethodScope.ClassLevel, output, lines, lineNumber, ref lineIndex, className, isStaticContext, out abort, variableScopes, returnTypeName);
                            if (abort) return;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Converts every local delegate whose name appears on the line, with Local scope, in the order
    /// the locals were registered.
    /// </summary>
    internal static void ConvertLocalDelegateCalls(ref string line, bool isInSetter, string className, System.Text.StringBuilder output, List<string> lines, int lineNumber, ref int lineIndex, bool isStaticContext, out bool abort, Dictionary<string, int> variableScopes, string returnTypeName)
    {
        abort = false;

        for (int i = 0; i < localDelegates.Count; i++)
        {
            if (CodeSearch.IndexOf(line, localDelegates[i].Name, 0, false, true) != -1)
            {
                ConvertDelegateCalls(ref line, localDelegates[i], MethodScope.Local, output, lines, lineNumber, ref lineIndex, className, isStaticContext, out abort, variableScopes, returnTypeName);
                if (abort) return;
            }
        }
    }

    /// <summary>
    /// Looks up each distinct identifier that follows a dot in the global delegate registry and
    /// converts every member found under that name. Deduplication and skipping work as in
    /// ConvertGlobalMethodReferences. A trailing dot ends the pass.
    /// </summary>
    internal static void ConvertGlobalDelegateCalls(ref string line, bool isInSetter, string className, System.Text.StringBuilder output, List<string> lines, int lineNumber, ref int lineIndex, bool isStaticContext, out bool abort, Dictionary<string, int> variableScopes, string returnTypeName)
    {
        abort = false;

        if (globalDelegates.Count == 0)
        {
            return;
        }

        Dictionary<string, string> memberNames = null;
        int dotIndex = -1;
        while ((dotIndex = CodeSearch.IndexOf(line, '.', dotIndex + 1)) > -1)
        {
            if (dotIndex == line.Length - 1)
            {
                return;
            }
            int memberStart = dotIndex + 1;
            string memberName = IdentifierHelper.GetFirstIdentifier(line.Substring(memberStart));
            if (memberName.Length != 0)
            {
                if (memberNames == null)
                {
                    memberNames = new Dictionary<string, string>();
                    memberNames.Add(memberName, null);
                }
                else
                {
                    if (memberNames.ContainsKey(memberName))
                    {
                        continue;
                    }
                    memberNames.Add(memberName, null);
                }
                if (!isInSetter || memberName != Keywords.Value)
                {
                    List<DelegateMember> members = globalDelegates.Get(memberName);
                    if (members != null)
                    {
                        foreach (DelegateMember member in members)
                        {
                            ConvertDelegateCalls(ref line, member, MethodScope.Global, output, lines, lineNumber, ref lineIndex, className, isStaticContext, out abort, variableScopes, returnTypeName);
                            if (abort) return;
                        }
                    }
                    // The skip past the name only happens when the name was examined; a value name
                    // inside a setter is not skipped over.
                    dotIndex += memberName.Length - 1;
                }
            }
        }
    }

    /// <summary>
    /// Converts every reference to one delegate member. For each reference it converts the delegate
    /// type's arguments, keeps position in step with any text inserted before start, and applies
    /// casing or NewName renames. If the member has an invoke method, explicit "name.Invoke" calls
    /// are rewritten first and plain "name(...)" calls second, both with convertInvoke set, and a
    /// return statement is split if either asked for it.
    /// </summary>
    static void ConvertDelegateCalls(ref string line, DelegateMember member, MethodScope scope, System.Text.StringBuilder output, List<string> lines, int lineNumber, ref int lineIndex, string className, bool isStaticContext, out bool abort, Dictionary<string, int> variableScopes, string returnTypeName)
    {
        abort = false;
        int position = -1;
        int start, end;
        string qualifier;
        while ((position = CallFinder.FindNextReference(line, member.Name, scope, position, member.IsStatic, member.OwnerType, member.HasTypeArguments, member.OwnerTypeArguments, out qualifier, className, out start, out end, false, isStaticContext, CodeOrigin.UserCode)) > -1)
        {
            int previousStart = start;
            member.DelegateType.ConvertTypeArguments(ref line, qualifier, false, ref start, ref end, "", member.IsStatic, lines, ref lineIndex, output, out abort);
            if (abort) return;
            // Keeps position on the name after type-argument text is inserted or removed before
            // it: if start moves by 4, position moves by 4.
            position += start - previousStart;
            if (member.RenameWithCasing)
            {
                if (position < line.Length && StringSearch.StartsWith(line.Substring(position), member.Name))
                {
                    CodeSearch.ReplaceAt(ref line, position, member.Name.Length, NameFormatter.Format(member.Name));
                }
            }
            else if (member.IsRenamed && position < line.Length && StringSearch.StartsWith(line.Substring(position), member.Name))
            {
                CodeSearch.ReplaceAt(ref line, position, member.Name.Length, member.NewName);
            }
        }

        if (member.InvokeMethod != null)
        {
            bool needsReturnSplit = false;
            ConvertMethodReferences(ref line, member.InvokeMethod, member.Name + ".Invoke", MethodSearchKind.DelegateVariable, scope, className, "", false, isStaticContext, output, lines, lineNumber, ref lineIndex, variableScopes, ref needsReturnSplit, out abort, true);
            if (abort) return;
            ConvertMethodReferences(ref line, member.InvokeMethod, member.Name, MethodSearchKind.DelegateVariable, scope, className, "", false, isStaticContext, output, lines, lineNumber, ref lineIndex, variableScopes, ref needsReturnSplit, out abort, true);
            if (abort) return;
            if (needsReturnSplit && StringSearch.StartsWith(line.TrimStart(new char[0]), Keywords.Return + " ")) TempVariableHelper.SplitReturnStatement(ref line, lines, ref lineIndex, returnTypeName);
        }
    }

    /// <summary>
    /// An exact name match is tried first; otherwise every registered interface name is compared
    /// with TypeNameComparer, so the cost grows with the number of interfaces.
    /// </summary>
    internal static bool IsInterface(string typeName)
    {
        if (interfaceNamespaces.ContainsKey(typeName))
        {
            return true;
        }

        foreach (string interfaceName in interfaceNamespaces.Keys)
        {
            if (TypeNameComparer.Matches(typeName, interfaceName))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Returns the operator list of a class or struct type and sets found. An exact key that is not
    /// a class or struct does not fall back to the scan, so found is false for it. Without an exact
    /// key, the first class or struct key that matches in the namespace and imports wins. found can
    /// be true with a null list, since operator lists are created lazily.
    /// </summary>
    internal static List<OperatorOverload> GetOperators(string typeName, string namespaceName, out bool found)
    {
        Dictionary<string, TypeInfo> types = TypeRegistry.Types;
        if (types != null)
        {
            if (types.ContainsKey(typeName))
            {
                if (types[typeName].Kind == TypeKind.ClassType || types[typeName].Kind == TypeKind.StructType)
                {
                    found = true;
                    return types[typeName].Operators;
                }
            }
            else
            {
                foreach (string key in types.Keys)
                {
                    if (types[key].Kind == TypeKind.ClassType || types[key].Kind == TypeKind.StructType)
                    {
                        if (TypeNameComparer.Matches(typeName, key, namespaceName, ImportTracker.Imports))
                        {
                            found = true;
                            return types[key].Operators;
                        }
                    }
                }
            }
        }
        found = false;
        return null;
    }

    /// <summary>
    /// Registers a method from an external member list under the current class. Its return type is
    /// recorded only when the member's return type has non-empty generic parameters. When the
    /// member refers to a class type parameter and the context has an argument at that index, that
    /// argument is used as the type and the type is no longer marked built-in. The required
    /// parameter count equals the total, so no parameter is treated as optional.
    /// </summary>
    internal static void AddExternalMethod(ExternalMember member, string className, bool isBuiltIn)
    {
        bool hasReturnType;
        if (member.ReturnType == null)
        {
            hasReturnType = false;
        }
        else if (member.ReturnType.GenericParameters.Length > 0)
        {
            hasReturnType = true;
        }
        else
        {
            hasReturnType = false;
        }

        string typeName, typeArguments, arraySuffix;
        if (hasReturnType)
        {
            if (member.TypeIndex > -1)
            {
                string typeArgument = CurrentContext.GetTypeArgument(member.TypeIndex);
                if (typeArgument.Length > 0)
                {
                    TypeNameHelper.SplitTypeName(typeArgument, out typeName, out typeArguments, out arraySuffix);
                    isBuiltIn = false;
                }
                else
                {
                    typeName = member.ReturnType.TypeName;
                    typeArguments = "";
                    arraySuffix = "";
                }
            }
            else
            {
                typeName = member.ReturnType.TypeName;
                typeArguments = member.ReturnType.TypeArguments;
                arraySuffix = member.ReturnType.ArraySuffix;
            }
        }
        else
        {
            typeName = "";
            typeArguments = "";
            arraySuffix = "";
        }

        TypeReference returnType;
        if (hasReturnType)
        {
            returnType = new TypeReference(typeName, CurrentContext.Namespace, typeArguments, arraySuffix, member.ReturnType.IsNullable, CurrentContext.GetTypeParameterIndex(typeName), -1, isBuiltIn);
        }
        else
        {
            returnType = null;
        }

        CollectedMethod method = new CollectedMethod(member.Name, className, false, returnType, member.IsProtected, member.IsProtected, false, hasReturnType, false, member.IsStatic, false, false, member.ParameterCount, member.ParameterCount, member.Parameters, false, false, "");

        string currentClass = CurrentContext.ClassName;
        if (!classMethods.ContainsKey(currentClass))
        {
            classMethods.Add(currentClass, new List<CollectedMethod>());
        }
        classMethods[currentClass].Add(method);

        // Protected members and members from extension classes are not indexed globally.
        if (!method.IsProtected && !ExtensionMethodHelper.IsExtensionClass(member.DeclaringType))
        {
            globalMethods.Add(method, member.Name);
        }

        List<InheritedMember> inheritedMembers;
        // Static members are also added to the inherited members registered for className, when
        // InheritanceRegistry has an entry for it.
        if (member.IsStatic && !ExtensionMethodHelper.IsExtensionClass(member.DeclaringType) && InheritanceRegistry.TryGetMembers(className, out inheritedMembers))
        {
            inheritedMembers.Add(new InheritedMember(member.Name, false, false, hasReturnType, (member.ParameterCount > 0), member.ParameterCount, member.ParameterCount, false, member.ReturnType != null && member.ReturnType.IsFunctional));
        }
    }

    /// <summary>
    /// Registers an external property under the current class, with no parameters and a null
    /// parameter list. It gets a setter only when the member is not read-only and is never marked
    /// as having a getter. The return type is substituted through the type index as in
    /// AddExternalMethod.
    /// </summary>
    internal static void AddExternalProperty(ExternalMember member, string className, bool isBuiltIn)
    {
        string typeName, typeArguments, arraySuffix;
        if (member.TypeIndex > -1)
        {
            string typeArgument = CurrentContext.GetTypeArgument(member.TypeIndex);
            if (typeArgument.Length > 0)
            {
                TypeNameHelper.SplitTypeName(typeArgument, out typeName, out typeArguments, out arraySuffix);
                isBuiltIn = false;
            }
            else
            {
                typeName = member.ReturnType.TypeName;
                typeArguments = "";
                arraySuffix = "";
            }
        }
        else
        {
            typeName = member.ReturnType.TypeName;
            typeArguments = member.ReturnType.TypeArguments;
            arraySuffix = member.ReturnType.ArraySuffix;
        }

        TypeReference returnType = new TypeReference(typeName, CurrentContext.Namespace, typeArguments, arraySuffix, member.ReturnType.IsNullable, CurrentContext.GetTypeParameterIndex(typeName), -1, isBuiltIn);
        CollectedMethod property = new CollectedMethod(member.Name, className, false, returnType, member.IsProtected, member.IsProtected, true, false, false, member.IsStatic, !member.IsReadOnly, false, 0, 0, null, false, false, "");

        string currentClass = CurrentContext.ClassName;
        if (!classMethods.ContainsKey(currentClass))
        {
            classMethods.Add(currentClass, new List<CollectedMethod>());
        }
        classMethods[currentClass].Add(property);

        if (!property.IsProtected && !ExtensionMethodHelper.IsExtensionClass(member.DeclaringType))
        {
            globalMethods.Add(property, property.Name);
        }

        List<InheritedMember> inheritedMembers;
        if (member.IsStatic && !ExtensionMethodHelper.IsExtensionClass(member.DeclaringType) && InheritanceRegistry.TryGetMembers(className, out inheritedMembers))
        {
            inheritedMembers.Add(new InheritedMember(member.Name, false, true, false, false, 0, 0, false, member.ReturnType.IsFunctional));
        }
    }

    /// <summary>
    /// Registers an external field as a class delegate member through AddDelegateMember, with
    /// access "protected" or "public" and depth 0. Public fields therefore also go into the global
    /// delegate index. Static fields are added to className's inherited members when that registry
    /// has them.
    /// </summary>
    internal static void AddExternalField(ExternalMember member, string className, bool isBuiltIn)
    {
        string typeName, typeArguments, arraySuffix;
        if (member.TypeIndex > -1)
        {
            string typeArgument = CurrentContext.GetTypeArgument(member.TypeIndex);
            if (typeArgument.Length > 0)
            {
                TypeNameHelper.SplitTypeName(typeArgument, out typeName, out typeArguments, out arraySuffix);
                isBuiltIn = false;
            }
            else
            {
                typeName = member.ReturnType.TypeName;
                typeArguments = "";
                arraySuffix = "";
            }
        }
        else
        {
            typeName = member.ReturnType.TypeName;
            typeArguments = member.ReturnType.TypeArguments;
            arraySuffix = member.ReturnType.ArraySuffix;
        }

        AddDelegateMember(member.Name, className, true, member.IsProtected ? "protected" : "public", typeArguments, member.IsStatic, arraySuffix, false, member.IsProtected, typeName, false, 0, isBuiltIn);

        List<InheritedMember> inheritedMembers;
        if (member.IsStatic && InheritanceRegistry.TryGetMembers(className, out inheritedMembers))
        {
            inheritedMembers.Add(new InheritedMember(member.Name, true, false, false, false, 0, 0, false, member.ReturnType.IsFunctional));
        }
    }

    /// <summary>
    /// Returns the live list stored for the current class, so changes to it affect the registry;
    /// null when the class has no delegate members.
    /// </summary>
    internal static List<DelegateMember> ClassDelegateMembers
    {
        get
        {
            if (classDelegates.Count > 0)
            {
                string currentClass = CurrentContext.ClassName;
                if (classDelegates.ContainsKey(currentClass))
                {
                    return classDelegates[currentClass];
                }
            }
            return null;
        }
    }

    /// <summary>
    /// True when a delegate-typed member with this name belongs to the given type, compared without
    /// generic arguments, so "Box&lt;int&gt;" matches a member of "Box&lt;T&gt;". The global
    /// registry is tried first, then the current class list, where the name is compared as well.
    /// </summary>
    internal static bool IsDelegateMethod(string name, string typeName)
    {
        if (IdentifierHelper.IsIdentifier(name))
        {
            string baseTypeName = TypeNameHelper.RemoveGenericArguments(typeName);

            List<CollectedMethod> methods = globalMethods.Get(name);
            if (methods != null)
            {
                foreach (CollectedMethod method in methods)
                {
                    if (method.IsDelegateType && baseTypeName == TypeNameHelper.RemoveGenericArguments(method.ClassName))
                    {
                        return true;
                    }
                }
            }
            if (classMethods.Count > 0)
            {
                string currentClass = CurrentContext.ClassName;
                if (classMethods.ContainsKey(currentClass))
                {
                    List<CollectedMethod> currentMethods = classMethods[currentClass];
                    for (int i = 0; i < currentMethods.Count; i++)
                    {
                        if (currentMethods[i].IsDelegateType && baseTypeName == TypeNameHelper.RemoveGenericArguments(currentMethods[i].ClassName) && currentMethods[i].Name == name)
                        {
                            return true;
                        }
                    }
                }
            }
        }
        return false;
    }

    /// <summary>
    /// These lookups pass the private registries to MethodLookup or TypeRegistry and return what
    /// those helpers return.
    /// </summary>
    internal static bool IsClassMethod(string name)
    {
        return MethodLookup.IsClassMethod(name, classMethods);
    }

    internal static bool IsMethod(string name)
    {
        return MethodLookup.IsMethod(name, classMethods, globalMethods);
    }

    internal static bool IsClassMember(string name)
    {
        return MethodLookup.IsClassMember(name, classMethods);
    }

    internal static bool IsMethod(string name, out bool hasGenericReturn)
    {
        return MethodLookup.IsMethod(name, classMethods, globalMethods, out hasGenericReturn);
    }

    internal static bool IsMethod(string name, out bool hasGenericReturn, out string className)
    {
        return MethodLookup.IsMethod(name, classMethods, globalMethods, out hasGenericReturn, out className);
    }

    /// <summary>
    /// ClassifyExpression calls this with a whole call expression, not just a name.
    /// </summary>
    static bool IsConversionMethod(string name)
    {
        return MethodLookup.IsConversionMethod(name, classMethods, globalMethods);
    }

    internal static bool IsGenericMethod(string name)
    {
        return MethodLookup.IsGenericMethod(name, classMethods, globalMethods);
    }

    internal static bool IsVoidMethod(string name)
    {
        return MethodLookup.IsVoidMethod(name, classMethods, globalMethods);
    }

    internal static string GetMethodReturnType(string name)
    {
        return MethodLookup.GetMethodReturnType(name, classMethods, globalMethods);
    }

    internal static string GetMethodDeclaringClass(string name)
    {
        return MethodLookup.GetMethodDeclaringClass(name, classMethods, globalMethods);
    }

    internal static bool IsMethodOrDelegate(string name)
    {
        return MethodLookup.IsMethodOrDelegate(name, classMethods, globalMethods, localDelegates, classDelegates, globalDelegates);
    }

    internal static bool TryGetMethodType(string name, out string typeName, out string typeArguments, out string arraySuffix)
    {
        return MethodLookup.TryGetMethodType(name, out typeName, out typeArguments, out arraySuffix, classMethods, globalMethods);
    }

    internal static bool TryGetDelegateType(string name, out string typeName, out string typeArguments, out string arraySuffix)
    {
        return MethodLookup.TryGetDelegateType(name, out typeName, out typeArguments, out arraySuffix, localDelegates, classDelegates, globalDelegates);
    }

    internal static DelegateMember FindDelegateMember(string name)
    {
        return MethodLookup.FindDelegateMember(name, localDelegates, classDelegates, globalDelegates);
    }

    internal static string GetReturnTypeName(string name, int typeIndex)
    {
        return MethodLookup.GetReturnTypeName(name, localDelegates, classDelegates, globalDelegates, classMethods, globalMethods, typeIndex);
    }

    internal static string GetParameterTypeName(string name, int typeIndex)
    {
        return MethodLookup.GetParameterTypeName(name, localDelegates, classDelegates, globalDelegates, classMethods, globalMethods, typeIndex);
    }

    internal static bool IsDelegateField(string name)
    {
        return MethodLookup.IsDelegateField(name, localDelegates, classDelegates, globalDelegates, TypeRegistry.ClassDelegateFields, TypeRegistry.GlobalDelegateFields);
    }

    internal static bool ContainsLocalDelegateCall(string line)
    {
        return TypeRegistry.ContainsLocalDelegateCall(line, localDelegates);
    }

    internal static void CollectLocalDelegateCalls(string line, List<DelegateMember> foundDelegates)
    {
        TypeRegistry.CollectLocalDelegateCalls(line, localDelegates, foundDelegates);
    }

    internal static bool IsLocalDelegate(string name)
    {
        return MethodLookup.IsLocalDelegate(name, localDelegates);
    }

    /// <summary>
    /// Only locals registered with the method-reference flag in AddDelegateMember count; class and
    /// global delegates are not checked.
    /// </summary>
    internal static bool IsLocalMethodReference(string name)
    {
        if (localDelegates.Count > 0 && IdentifierHelper.IsIdentifier(name))
        {
            for (int i = 0; i < localDelegates.Count; i++)
            {
                if (localDelegates[i].Name == name && localDelegates[i].IsMethodReference)
                {
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Checks only the current class, and only its public or protected delegate members.
    /// </summary>
    internal static bool IsAccessibleClassDelegate(string name)
    {
        if (classDelegates.Count > 0 && IdentifierHelper.IsIdentifier(name))
        {
            string currentClass = CurrentContext.ClassName;
            if (classDelegates.ContainsKey(currentClass))
            {
                List<DelegateMember> members = classDelegates[currentClass];
                for (int i = 0; i < members.Count; i++)
                {
                    if (members[i].IsPublic || members[i].IsProtected)
                    {
                        if (members[i].Name == name)
                        {
                            return true;
                        }
                    }
                }
            }
        }
        return false;
    }

    internal static string GetDelegateTypeName(string name)
    {
        return MethodLookup.GetDelegateTypeName(name, localDelegates, classDelegates, globalDelegates);
    }

    internal static bool IsDelegateInvocation(string name)
    {
        return MethodLookup.IsDelegateInvocation(name, localDelegates, classDelegates, globalDelegates);
    }

    internal static bool IsDelegateVariable(string name)
    {
        return MethodLookup.IsDelegateVariable(name, localDelegates, classDelegates, globalDelegates);
    }

    internal static bool IsClassDelegate(string name)
    {
        return MethodLookup.IsClassDelegate(name, classDelegates);
    }

    internal static bool IsClassDelegate(string name, out bool isStatic)
    {
        return MethodLookup.IsClassDelegate(name, out isStatic, classDelegates);
    }

    internal static bool IsMemberName(string name)
    {
        return MethodLookup.IsMemberName(name, classMethods, globalMethods, localDelegates, classDelegates, globalDelegates, TypeRegistry.ClassDelegateFields, TypeRegistry.GlobalDelegateFields);
    }

    internal static bool IsNestedType(string typeName, string otherTypeName)
    {
        return TypeRegistry.IsNestedType(typeName, otherTypeName);
    }

    internal static bool IsKnownType(string typeName)
    {
        return TypeRegistry.IsKnownType(typeName);
    }

    internal static bool IsKnownType(string typeName, out string fullName, out TypeKind kind)
    {
        return TypeRegistry.IsKnownType(typeName, out fullName, out kind);
    }

    internal static string GetTypeNamespace(string typeName)
    {
        return TypeRegistry.GetTypeNamespace(typeName);
    }

    internal static TypeInfo FindType(string typeName, out string fullName, string namespaceName, List<List<string>> imports)
    {
        return TypeRegistry.FindType(typeName, out fullName, namespaceName, imports);
    }

    /// <summary>
    /// Resolves the full type name and returns the live member list stored under it in
    /// classMethods; null unless the type is a known interface with collected members.
    /// </summary>
    internal static List<CollectedMethod> GetInterfaceMethods(string typeName)
    {
        string fullName;
        TypeKind kind;
        bool isKnown = IsKnownType(typeName, out fullName, out kind);
        if (isKnown && kind == TypeKind.InterfaceType && classMethods.ContainsKey(fullName))
        {
            return classMethods[fullName];
        }

        return null;
    }

    /// <summary>
    /// Interface name to namespace, filled by CollectInterface for non-private interfaces;
    /// IsInterface reads it.
    /// </summary>
    private static Dictionary<string, string> interfaceNamespaces = new Dictionary<string, string>();
    /// <summary>
    /// Delegate-typed locals of the code being converted. ScopeHelper trims it by depth, and only
    /// ClearLocalDelegates empties it completely.
    /// </summary>
    private static List<DelegateMember> localDelegates = new List<DelegateMember>();
    /// <summary>
    /// Class name to the delegate-typed members declared in it, including external fields.
    /// </summary>
    private static Dictionary<string, List<DelegateMember>> classDelegates = new Dictionary<string, List<DelegateMember>>();
    /// <summary>
    /// Delegate members that are neither private nor protected, indexed by member name for the
    /// dotted-member pass.
    /// </summary>
    private static MultiDictionary<DelegateMember> globalDelegates = new MultiDictionary<DelegateMember>();
    /// <summary>
    /// Class name, taken from CurrentContext.ClassName at collection time, to its methods,
    /// properties, constructors and external members; extension methods are not stored here.
    /// </summary>
    private static Dictionary<string, List<CollectedMethod>> classMethods = new Dictionary<string, List<CollectedMethod>>();
    /// <summary>
    /// Members that are neither private nor protected, indexed by name. Constructors are found
    /// under their class name because their name equals it.
    /// </summary>
    private static MultiDictionary<CollectedMethod> globalMethods = new MultiDictionary<CollectedMethod>();
    /// <summary>
    /// Extension methods indexed by name, each with the extended type as its owner and the this
    /// parameter removed.
    /// </summary>
    private static MultiDictionary<CollectedMethod> extensionMethods = new MultiDictionary<CollectedMethod>();
}
