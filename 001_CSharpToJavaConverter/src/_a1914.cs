using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Text;

internal class ReferenceMarker
{
}

/// <summary>
/// Resolved information about a specific type reference. This is an internal class and the members are named with this in mind.
/// </summary>
internal class ResolvedTypeReference
{
    /// <summary>
    /// The name of the type with any arguments resolved.
    /// </summary>
    internal string ResolvedName;

    /// <summary>
    /// Specifies that parameters need to be expanded.
    /// </summary>
    internal bool ExpandParameters;

    /// <summary>
    /// Specifies that is a field or constant is being referenced.
    /// </summary>
    internal bool IsFieldOrConstant;

    /// <summary>
    /// For field or constant types and conversion and global name scopes, we need to know the scope to correctly resolve.
    /// </summary>
    internal string Scope;

    /// <summary>
    /// This is a reference to the main resolved name in case we are self referencing, such as for a constructor.
    /// </summary>
    internal string SelfReferenceName;

    /// <summary>
    /// This indicates whether the type being referenced is in a namespace added by the source, called from the body.
    /// We need to know this because there may be collisions between these and resolved body namespaces.
    /// </summary>
    internal bool IsSourceNamespace;

    /// <summary>
    /// This specifies the last arguments separator index we extracted for the cache.
    /// </summary>
    internal int LastArgumentSeparatorIndex;

    /// <summary>
    /// Cached line arguments for any scope calls.
    /// </summary>
    internal List<_a1615> CachedLineArguments;

    /// <summary>
    /// For overloaded generic args these may be different.
    /// </summary>
    internal string OverloadGenericArgs;

    /// <summary>
    /// For special cases where we remove things like null args or bool, we set how many to modify args count in stored code.
    /// </summary>
    internal int ArgumentCountModifier;

    /// <summary>
    /// If the instanced has already been constructed.
    /// </summary>
    private bool _isConstructed;

    /// <summary>
    /// See corresponding type in <see cref="_a1540"/>.
    /// </summary>
    private string _typeName;

    /// <summary>
    /// Constructor information.
    /// </summary>
    private string _constructorName;

    /// <summary>
    /// Extension information.
    /// </summary>
    internal string ExtensionInfo;

    /// <summary>
    /// Whether it has an overload.
    /// </summary>
    private bool _hasOverload;

    /// <summary>
    /// Resolved type information cached.
    /// </summary>
    private _a1540 _resolvedInfo;

    internal ResolvedTypeReference(string resolvedName, string typeName, bool expandParameters, bool isFieldOrConstant,  string scope, bool isSourceNamespace, string selfReferenceName, string constructorName, string extensionInfo, List<_a1615> lineArguments, int argumentCountModifier, bool hasOverload)
    {
        ResolvedName = resolvedName;
        ExpandParameters = expandParameters;
        IsFieldOrConstant = isFieldOrConstant;
        Scope = scope;
        SelfReferenceName = selfReferenceName;
        IsSourceNamespace = isSourceNamespace;
        // The list is stored as given; later changes to it by the caller show through
        // CachedLineArguments.
        CachedLineArguments = lineArguments;
        if (lineArguments != null)
        {
            // For example, three cached line arguments give an index of 3. Without a list it stays
            // 0.
            LastArgumentSeparatorIndex = lineArguments.Count;
        }
        ArgumentCountModifier = argumentCountModifier;
        // _typeName must not be null. CreateResolvedInfo reads its Length, so a null name throws
        // on the first read of ResolvedInfo.
        _typeName = typeName;
        _hasOverload = hasOverload;
        _constructorName = constructorName;
        ExtensionInfo = extensionInfo;
    }

    /// <summary>
    /// Represents resolved type information. The instance is only created if not already. This should generally be much faster than constructing an instance for each usage.
    /// </summary>
    internal _a1540 ResolvedInfo
    {
        get
        {
            // The flag marks construction instead of a null check on _resolvedInfo. A void or
            // empty type name leaves _resolvedInfo null on purpose, and a null check would rebuild
            // it on every read.
            if (!_isConstructed)
            {
                CreateResolvedInfo();
                // This is set only after CreateResolvedInfo returns, so if creation throws, the
                // next read tries again.
                _isConstructed = true;
            }
            return _resolvedInfo;
        }
    }

    /// <summary>
    /// Actually creates the instance.
    /// </summary>
    private void CreateResolvedInfo()
    {
        // We can be a default/base type reference with a void return type, which will not have an instance.
        if (_typeName.Length > 0 && _typeName != "System.Void")
        {
            bool found = false;
            string cacheKey = "";

            // Try and find the reference for cloning if overload..
            if (_hasOverload)
            {
                // The key joins the type name, constructor name, extension info and argument count
                // modifier. For example, "Foo", "Bar", "Ext" and 1 give "FooBarExt1". A different
                // modifier gives a separate entry.
                cacheKey = _typeName + _constructorName + ExtensionInfo + ArgumentCountModifier.ToString();
                // OverloadCache is static, so its entries persist across every instance of this
                // class. NamespaceResolver.Reset does not clear it.
                if (OverloadCache.ContainsKey(cacheKey))
                {
                    // The cached instance is shared, not copied. Every reference with the same key
                    // holds the same object, so changes made through one are seen by all of them.
                    _resolvedInfo = OverloadCache[cacheKey];
                    found = true;
                }
            }

            if (!found)
            {
                // We can ignore the last arg separators since this is overload information not a method call.
                _resolvedInfo = new _a1540(_typeName, SelfReferenceName, _constructorName, ExtensionInfo, false, ArgumentCountModifier, _hasOverload);

                if (_hasOverload)
                {
                    // This is only reached when the key was absent, so Add cannot throw on a
                    // duplicate key here.
                    OverloadCache.Add(cacheKey, _resolvedInfo);
                }
            }

            // OverloadGenericArgs is set only here, on the first read of ResolvedInfo, and stays
            // null until then. It takes _a375 of the first entry, or an empty string when there
            // are none.
            if (_resolvedInfo._a1426 != null && _resolvedInfo._a1426.Count > 0)
            {
                OverloadGenericArgs = _resolvedInfo._a1426[0]._a375;
            }
            else
            {
                OverloadGenericArgs = "";
            }
        }
        else
        {
            // Empty type names and System.Void get no instance, so ResolvedInfo then returns null.
            _resolvedInfo = null;
            OverloadGenericArgs = "";
        }
    }

    /// <summary>
    /// A static cache to improve speed for overloaded retrievals.
    /// </summary>
    private static Dictionary<string, _a1540> OverloadCache = new Dictionary<string, _a1540>();
}

/// <summary>
/// Language resolver. This class maintains each set of namespaces to resolve under using statements. The results
/// are fully qualified class names that can be used to resolve any arbitrary language element that can be referenced.
/// </summary>
internal class NamespaceResolver
{
    /// <summary>
    /// Whether to pause member resolving while there are no file namespaces.
    /// </summary>
    private bool _pauseWithoutNamespaces;

    /// <summary>
    /// Updates the resolved namespaces when resolving is paused while there are no namespaces.
    /// </summary>
    internal void UpdateNamespaces(bool firstOption, bool secondOption)
    {
        if (_a1343._a1344 == true && _pauseWithoutNamespaces == true)
        {
            // secondOption is passed before firstOption; keep this order when changing either
            // signature. This runs only when both _a1343._a1344 and the pause setting are true.
            _a397._a444(_globalNamespaces, _allNamespaces, secondOption, firstOption);
        }
    }

    /// <summary>
    /// Resolved namespaces in the root (global) scope that need to be added for each file.
    /// </summary>
    private List<_a1259> _globalNamespaces = new List<_a1259>();

    /// <summary>
    /// All resolved namespaces, global and local scoped.
    /// </summary>
    private List<_a1259> _allNamespaces = new List<_a1259>();

    /// <summary>
    /// Caching dictionary to speed up member resolving.
    /// </summary>
    private Dictionary<string, bool> _familyCache = new Dictionary<string, bool>();

    /// <summary>
    /// Caching dictionary to speed up member resolving.
    /// </summary>
    private Dictionary<string, bool> _familyTypeCache = new Dictionary<string, bool>();

    /// <summary>
    /// Caching dictionary to speed up member resolving.
    /// </summary>
    private Dictionary<string, string> _methodCache = new Dictionary<string, string>();

    /// <summary>
    /// Caching dictionary to speed up member resolving.
    /// </summary>
    private Dictionary<string, bool> _memberNamespaceCache = new Dictionary<string, bool>();

    /// <summary>
    /// Caching dictionary to speed up member resolving.
    /// </summary>
    private Dictionary<string, bool> _memberNamespaceIgnoreCaseCache = new Dictionary<string, bool>();

    /// <summary>
    /// Caching dictionary to speed up member resolving.
    /// </summary>
    private Dictionary<string, string> _fieldCache = new Dictionary<string, string>();

    /// <summary>
    /// Caching dictionary to speed up member resolving.
    /// </summary>
    private Dictionary<string, string> _propertyCache = new Dictionary<string, string>();

    /// <summary>
    /// Caching dictionary to speed up member resolving.
    /// </summary>
    private Dictionary<string, bool> _resourceCache = new Dictionary<string, bool>();

    /// <summary>
    /// Constructor.
    /// </summary>
    /// <param name="pauseWithoutNamespaces">Whether to pause resolving while there are no namespaces.</param>
    internal NamespaceResolver(bool pauseWithoutNamespaces)
    {
        // The pause setting is fixed for the lifetime of the instance. While it is true and
        // _a1343._a1344 is false, nearly every query below returns a negative result: false, "",
        // null or an empty list.
        _pauseWithoutNamespaces = pauseWithoutNamespaces;
    }

    /// <summary>
    /// Resets all state.
    /// </summary>
    internal void Reset()
    {
        // Only the lookup caches are cleared. The namespace lists and the static overload cache in
        // ResolvedTypeReference are kept.
        _resourceCache.Clear();
        _familyCache.Clear();
        _familyTypeCache.Clear();
        _memberNamespaceCache.Clear();
        _memberNamespaceIgnoreCaseCache.Clear();
        _methodCache.Clear();
        _fieldCache.Clear();
        _propertyCache.Clear();
    }

    /// <summary>
    /// Clears out the current scoping, should be called for each new file.
    /// </summary>
    internal void ClearScope()
    {
        // Unlike the queries, this depends only on _a1343._a1344, not on the pause setting. It
        // leaves the lookup caches alone; Reset clears those.
        if (_a1343._a1344 == true)
        {
            _a397._a443(_globalNamespaces);
        }
    }

    /// <summary>
    /// Adds an namespace into the current scope. This is used mainly for extension namespaces,
    /// declared in assemblies and parsed only once. We also need to know whether it is a global scoped
    /// namespace (e.g file namespaces).
    /// </summary>
    /// <param name="nameSpace">A string containing a namespace.</param>
    internal bool AddNamespace(string nameSpace, bool isGlobal)
    {
        bool created;
        _a1259 resolved = new _a1259(nameSpace, isGlobal, out created);

        // When _a1259 reports it was not created, nothing is added and false is returned. The same
        // instance goes into both lists whatever isGlobal is, so every global namespace is also
        // searched through _allNamespaces.
        if (created == true && resolved != null)
        {
            _globalNamespaces.Add(resolved);
            _allNamespaces.Add(resolved);
            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// Pushes into the local scope.
    /// </summary>
    internal void PushScope()
    {
        // Only global namespaces take part in scope pushes; PopScope walks the same list.
        foreach (_a1259 nameSpace in _globalNamespaces)
        {
            nameSpace._a1273();
        }
    }

    /// <summary>
    /// Pops out of the local scope.
    /// </summary>
    internal void PopScope()
    {
        foreach (_a1259 nameSpace in _globalNamespaces)
        {
            nameSpace._a1274();
        }
    }

    /// <summary>
    /// Whether a name is within a specified namespace. This handles resolving in any direction - i.e if the
    /// name is shorter in length than the namespace name.
    /// </summary>
    /// <param name="typeName">A type name to be resolved.</param>
    /// <param name="namespaceName">A namespace to search within.</param>
    /// <returns>True or false.</returns>
    internal bool IsInNamespace(string typeName, string namespaceName)
    {
        if (_pauseWithoutNamespaces == true && _a1343._a1344 == false)
        {
            return false;
        }

        // The namespace name is cleaned once before the loop, not once per namespace.
        string cleanedNamespace = _a987._a1075(namespaceName);

        foreach (_a1259 nameSpace in _allNamespaces)
        {
            if (nameSpace._a870(typeName, cleanedNamespace) == true)
            {
                return true;
            }
        }
        
        return false;
    }

    /// <summary>
    /// Whether a name is within one of the resolved namespaces.
    /// </summary>
    /// <param name="name">The name to be searched for.</param>
    /// <returns>True or false.</returns>
    internal bool IsInResolvedNamespace(string name)
    {
        if (_pauseWithoutNamespaces == true && _a1343._a1344 == false)
        {
            return false;
        }

        // For example, "System.Text.StringBuilder" checks "System.Text". A name without a dot
        // returns false, and a null name throws.
        int lastDot = name.LastIndexOf('.');
        if (lastDot == -1)
        {
            return false;
        }

        string namespaceName = _a987._a1075(name.Substring(0, lastDot));
        // A name whose part before the last dot is empty, or cleans to nothing, has no namespace
        // to check.
        if (namespaceName.Length == 0)
        {
            return false;
        }

        if (IsInAnyScope(namespaceName) == true)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Whether it is in any of the scopes but not accounting for paused namespaces.
    /// </summary>
    /// <param name="name">The name to be searched for.</param>
    /// <returns>True or false.</returns>
    internal bool IsInAnyScope(string name)
    {
        if (_pauseWithoutNamespaces == true && _a1343._a1344 == false)
        {
            return false;
        }

        foreach (_a1259 nameSpace in _allNamespaces)
        {
            if (nameSpace._a892(name) == true)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Resolves to see if an express matches any of the namespaces in the stack.
    /// </summary>
    /// <param name="expression">Expression of a family type such as a property or method.</param>
    /// <returns>True or false.</returns>
    internal bool ResolveFamily(string expression)
    {
        if (_pauseWithoutNamespaces == true && _a1343._a1344 == false)
        {
            return false;
        }

        return _a397._a144(expression, _allNamespaces, _familyCache);
    }

    /// <summary>
    /// Similar to <see cref="ResolveFamily"/> except asserts whether this is for a constructor.
    /// </summary>
    internal bool ResolveConstructor(string expression)
    {
        if (_pauseWithoutNamespaces == true && _a1343._a1344 == false)
        {
            return false;
        }

        // This shares _familyCache with ResolveFamily, so an entry written by either is read by
        // both.
        return _a397._a451(expression, _allNamespaces, _familyCache);
    }

    /// <summary>
    /// Similar to resolved properties and methods, we resolve a family type - such as fields.
    /// </summary>
    internal bool ResolveFamilyType(string expression)
    {
        if (_pauseWithoutNamespaces == true && _a1343._a1344 == false)
        {
            return false;
        }
        return _a397._a143(expression, _allNamespaces, _familyTypeCache);
    }

    internal bool ResolveFamilyTypeVariant(string expression)
    {
        if (_pauseWithoutNamespaces == true && _a1343._a1344 == false)
        {
            return false;
        }
        // This shares _familyTypeCache with ResolveFamilyType, so an entry written by either is
        // read by both.
        return _a397._a453(expression, _allNamespaces, _familyTypeCache);
    }

    /// <summary>
    /// Similar to <see cref="ResolveFamily"/> except asserts whether this is for a specific function name, e.g GetType.
    /// </summary>
    internal bool IsFunction(string expression, string functionName)
    {
        if (_pauseWithoutNamespaces == true && _a1343._a1344 == false)
        {
            return false;
        }

        foreach (_a1259 nameSpace in _allNamespaces)
        {
            if (nameSpace._a459(expression, functionName) == true)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Similar to <see cref="ResolveFamily"/> except asserts whether this is for a specific function name, e.g GetType.
    /// </summary>
    internal List<_a371> GetFunctionMembers(string expression, string functionName)
    {
        if (_pauseWithoutNamespaces == true && _a1343._a1344 == false)
        {
            return null;
        }

        List<_a371> members;
        foreach (_a1259 nameSpace in _allNamespaces)
        {
            // The first namespace returning a non-null list wins, so the order in which namespaces
            // were added sets precedence. The result is null when none match.
            members = nameSpace._a460(expression, functionName);
            if (members != null)
            {
                return members;
            }
        }
        return null;
    }

    internal List<_a371> GetMembers(string expression)
    {
        if (_pauseWithoutNamespaces == true && _a1343._a1344 == false)
        {
            return null;
        }

        List<_a371> members;
        foreach (_a1259 nameSpace in _allNamespaces)
        {
            // The first namespace returning a non-null list wins; the result is null when none
            // match.
            members = nameSpace._a461(expression);
            if (members != null)
            {
                return members;
            }
        }
        return null;
    }

    /// <summary>
    /// Gets a list of all the resolved namespaces.
    /// </summary>
    internal List<string> ResolvedNamespaces
    {
        get
        {
            // A new list is built on every read. While paused it is empty, never null.
            List<string> result = new List<string>();
            if (_pauseWithoutNamespaces == true && _a1343._a1344 == false)
            {
                return result;
            }

            foreach (_a1259 nameSpace in _allNamespaces)
            {
                if (nameSpace._a1239 != null)
                {
                    result.AddRange(nameSpace._a1239);
                }
            }

            return result;
        }
    }


    internal bool HasMatch(string name)
    {
        if (_pauseWithoutNamespaces == true && _a1343._a1344 == false)
        {
            return false;
        }
        
        foreach (_a1259 nameSpace in _allNamespaces)
        {
            if (nameSpace._a1240(name) == true)
            {
                return true;
            }
        }

        return false;
    }

    internal void ResolveMethodCall(ref string line, StringBuilder output, List<string> lines, ref int position, bool option, string first, string second,
        Dictionary<string, int> counts, string third, string fourth, bool secondOption, bool thirdOption, out bool changed)
    {
        // Here changed is reset at the start. In the property, field and type variants it is
        // passed through by ref without a reset, so a value from an earlier call can carry over.
        changed = false;

        if (_pauseWithoutNamespaces == true && _a1343._a1344 == false)
        {
            return;
        }

        // A line without an opening parenthesis holds no call, so nothing is searched.
        if (line.IndexOf("(") == -1)
        {
            return;
        }

        int dotIndex = -1;
        // The search resumes after the current dot in the line as it now stands. A namespace may
        // rewrite line through ref, so text shifted before that point changes which dots are
        // visited.
        while ((dotIndex = _a987._a1039(line, '.', dotIndex + 1, true)) > -1)
        {
            // Do not use last string.
            if (dotIndex == line.Length - 1)
            {
                // A dot at the very end has no member after it and no later dot can follow, so the
                // scan ends.
                return;
            }

            string member = _a987._a1071(line.Substring(dotIndex + 1));
            if (member.Length == 0)
            {
                // There is no member name after this dot, so move on to the next dot.
                continue;
            }

            bool modified;
            foreach (_a1259 nameSpace in _allNamespaces)
            {
                if (nameSpace._a1241(ref line, output, lines, ref position, option, first, second, counts, third, fourth, secondOption, thirdOption, out modified, member, dotIndex + 1) == true)
                {
                    // A namespace that handled the member without modifying the line still ends
                    // the search for this dot, but changed is left as it was.
                    if (modified == false)
                    {
                        break;
                    }

                    changed = true;
                    break;
                }
            }
        }
    }

    internal void ResolvePropertyReferences(ref string line, bool option, string first, string second, StringBuilder output, List<string> lines,
        ref int position, ref bool changed)
    {
        if (_pauseWithoutNamespaces == true && _a1343._a1344 == false)
        {
            return;
        }

        int dotIndex = -1;
        while ((dotIndex = _a987._a1039(line, '.', dotIndex + 1, true)) > -1)
        {
            // Do not use last string.
            if (dotIndex == line.Length - 1)
            {
                return;
            }

            string member = _a987._a1071(line.Substring(dotIndex + 1));
            if (member.Length == 0)
            {
                continue;
            }

            foreach (_a1259 nameSpace in _allNamespaces)
            {
                if (nameSpace._a1242(ref line, option, first, second, output, lines, ref position, ref changed, member, dotIndex + 1) == true)
                {
                    break;
                }
            }            
        }
    }

    internal void ResolveFieldReferences(ref string line, bool option, string first, string second, StringBuilder output, List<string> lines,
        ref int position, ref bool changed)
    {
        if (_pauseWithoutNamespaces == true && _a1343._a1344 == false)
        {
            return;
        }

        int dotIndex = -1;
        while ((dotIndex = _a987._a1039(line, '.', dotIndex + 1, true)) > -1)
        {
            // Do not use last string.
            if (dotIndex == line.Length - 1)
            {
                return;
            }

            string member = _a987._a1071(line.Substring(dotIndex + 1));
            if (member.Length == 0)
            {
                continue;
            }

            foreach (_a1259 nameSpace in _allNamespaces)
            {
                if (nameSpace._a1243(ref line, option, first, second, output, lines, ref position, ref changed, member, dotIndex + 1) == true)
                {
                    break;
                }
            }            
        }
    }

    internal void ResolveTypeReferences(ref string line, bool option, string first, string second, StringBuilder output, List<string> lines,
        ref int position, ref bool changed)
    {
        if (_pauseWithoutNamespaces == true && _a1343._a1344 == false)
        {
            return;
        }

        int dotIndex = -1;
        while ((dotIndex = _a987._a1039(line, '.', dotIndex + 1, true)) > -1)
        {
            // Do not use last string.
            if (dotIndex == line.Length - 1)
            {
                return;
            }

            string member = _a987._a1071(line.Substring(dotIndex + 1));
            if (member.Length == 0)
            {
                continue;
            }

            foreach (_a1259 nameSpace in _allNamespaces)
            {
                if (nameSpace._a1244(ref line, option, first, second, output, lines, ref position, ref changed, member, dotIndex + 1) == true)
                {
                    break;
                }
            }            
        }
    }

    /// <summary>
    /// Resolves all full names in each namespace context, stopping at the first namespace that resolves them.
    /// </summary>
    internal void ResolveFullNames(string first, string second, string third, string fourth)
    {
        if (_pauseWithoutNamespaces == true && _a1343._a1344 == false)
        {
            return;
        }

        foreach (_a1259 nameSpace in _allNamespaces)
        {
            // The loop stops at the first namespace that resolves the names; later namespaces are
            // not consulted.
            if (nameSpace._a1245(first, second, third, fourth) == true)
            {
                return;
            }
        }
    }

    /// <summary>
    /// Resolves whether a full type exists within the currently resolved scope, checking local and remote and all namespaces.
    /// </summary>
    internal bool ResolveFullType(string expression, out bool flag)
    {
        flag = false;
        if (_pauseWithoutNamespaces == true && _a1343._a1344 == false)
        {
            return false;
        }

        string typeName;
        bool valid;
        string namespaceName;
        _a987._a1087(expression, out typeName, out namespaceName, out valid);
        // Either an invalid split or an empty type name ends the lookup.
        if (typeName.Length == 0 || valid == false)
        {
            return false;
        }

        // The namespace part must resolve to a non-empty name before any namespace is searched.
        string resolvedNamespace = _a1352._a436(namespaceName);
        if (resolvedNamespace.Length == 0)
        {
            return false;
        }

        bool found;
        foreach (_a1259 nameSpace in _allNamespaces)
        {
            if (nameSpace._a1246(typeName, resolvedNamespace, out found) == true)
            {
                // flag is taken only from the namespace that resolved the type; on every false
                // return it stays false.
                flag = found;
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Gets whether a specific type name has been resolved. This is used by the Resource Checker - we need to remove unclosed simple names from
    /// the list of resources to be applied, otherwise we can end up with too many extracted.
    /// </summary>
    internal bool IsTypeNameResolved(string typeName)
    {
        // There is no pause check here, so this answers even while the other queries are paused.
        foreach (_a1259 nameSpace in _allNamespaces)
        {
            if (nameSpace._a1247(typeName) == true)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Resolves whether a full type is part of the current scope, searching the resolved cache.
    /// </summary>
    /// <param name="expression">An expression; does not have to exclude the base namespace but if it does it has to
    /// be preceeded in the expression before the type.</param>
    /// <returns>True or false.</returns>
    internal bool IsTypeInScope(string expression, out bool flag)
    {
        flag = false;
        if (_pauseWithoutNamespaces == true && _a1343._a1344 == false)
        {
            return false;
        }

        string typeName;
        bool valid;
        string namespaceName;
        _a987._a1087(expression, out typeName, out namespaceName, out valid);
        if (valid == false || typeName.Length == 0)
        {
            return false;
        }

        // cached starts null and is passed by ref to every namespace, so a value stored during one
        // check is seen by the next.
        string cached = null;
        foreach (_a1259 nameSpace in _allNamespaces)
        {
            // Each namespace checked overwrites flag. After a false return it holds the value
            // written by the last namespace, not necessarily false.
            if (nameSpace._a1248(expression, namespaceName, ref cached, typeName, out flag) == true)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Special version that also returns the type when found in the current scope.
    /// </summary>
    internal bool IsTypeInScope(string expression, out bool flag, out string foundType)
    {
        flag = false;
        foundType = "";

        if (_pauseWithoutNamespaces == true && _a1343._a1344 == false)
        {
            return false;
        }

        string typeName;
        bool valid;
        string namespaceName;
        _a987._a1087(expression, out typeName, out namespaceName, out valid);
        if (valid == false || typeName.Length == 0)
        {
            return false;
        }

        string cached = null;
        foreach (_a1259 nameSpace in _allNamespaces)
        {
            if (nameSpace._a1248(expression, namespaceName, ref cached, typeName, out flag, out foundType) == true)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Resolves a member type (e.g. method, property or field).
    /// </summary>
    /// <param name="expression">An expression; does not have to exclude the base namespace but if it does it has to
    /// be preceeded in the expression before the type.</param>
    /// <returns>The resolved expression or a blank string if not resolved.</returns>
    internal string ResolveMethod(string expression)
    {
        if (_pauseWithoutNamespaces == true && _a1343._a1344 == false)
        {
            return "";
        }

        // Method, field and property lookups each keep their own cache; the WithParameters
        // variants take no cache.
        return _a397._a445(expression, _allNamespaces, _methodCache, _pauseWithoutNamespaces, MemberKind.Methods);
    }

    /// <summary>
    /// Resolves a method with a list of parameter types, and optional arguments.
    /// </summary>
    /// <param name="fullName">A fully qualified name.</param>
    /// <param name="resolved">The resolved method or blank string.</param>
    /// <param name="parameterTypes">A string map of parameter types.</param>
    /// <returns>True or false.</returns>
    internal bool ResolveMethodWithParameters(string fullName, out string resolved, out string parameterTypes)
    {
        if (_pauseWithoutNamespaces == true && _a1343._a1344 == false)
        {
            resolved = "";
            parameterTypes = "";
            return false;
        }

        return _a397._a446(fullName, _allNamespaces, MemberKind.Methods, out resolved, out parameterTypes);
    }

    /// <summary>
    /// Resolves a family reference namespace - such as method, property or field.
    /// We only need the namespace and when it exists this can be used.
    /// </summary>
    /// <param name="expression">An expression; does not have to exclude the base namespace but if it does it has to
    /// be preceeded in the expression before the type.</param>
    /// <returns>True or false.</returns>
    internal bool ResolveMemberNamespace(string expression)
    {
        if (_pauseWithoutNamespaces == true && _a1343._a1344 == false)
        {
            return false;
        }

        // Methods are tried before properties, then fields, all through one cache; the first kind
        // that matches decides the result.
        if (_a397._a447(expression, _allNamespaces, _memberNamespaceCache, _pauseWithoutNamespaces, MemberKind.Methods) == true)
        {
            return true;
        }

        if (_a397._a447(expression, _allNamespaces, _memberNamespaceCache, _pauseWithoutNamespaces, MemberKind.Properties) == true)
        {
            return true;
        }

        if (_a397._a447(expression, _allNamespaces, _memberNamespaceCache, _pauseWithoutNamespaces, MemberKind.Fields) == true)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Same as above but casing is ignored.
    /// </summary>
    internal bool ResolveMemberNamespaceIgnoreCase(string expression)
    {
        if (_pauseWithoutNamespaces == true && _a1343._a1344 == false)
        {
            return false;
        }

        // This uses the same order as ResolveMemberNamespace, but with its own ignore-case cache.
        if (_a397._a448(expression, _allNamespaces, _memberNamespaceIgnoreCaseCache, _pauseWithoutNamespaces, MemberKind.Methods) == true)
        {
            return true;
        }

        if (_a397._a448(expression, _allNamespaces, _memberNamespaceIgnoreCaseCache, _pauseWithoutNamespaces, MemberKind.Properties) == true)
        {
            return true;
        }

        if (_a397._a448(expression, _allNamespaces, _memberNamespaceIgnoreCaseCache, _pauseWithoutNamespaces, MemberKind.Fields) == true)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Resolves a field type and its scope. This is for types in the local scope, the active stack - they are not assumed
    /// to be close but should exist within somewhere. They will be the closest matching field anyway.
    /// </summary>
    internal string ResolveField(string expression)
    {
        if (_pauseWithoutNamespaces == true && _a1343._a1344 == false)
        {
            return "";
        }

        return _a397._a445(expression, _allNamespaces, _fieldCache, _pauseWithoutNamespaces, MemberKind.Fields);
    }

    /// <summary>
    /// Resolves a field in the resolved scope.
    /// </summary>
    internal bool ResolveFieldWithParameters(string fullName, out string resolved, out string parameterTypes)
    {
        if (_pauseWithoutNamespaces == true && _a1343._a1344 == false)
        {
            resolved = "";
            parameterTypes = "";
            return false;
        }

        return _a397._a446(fullName, _allNamespaces, MemberKind.Fields, out resolved, out parameterTypes);
    }    

    /// <summary>
    /// Same as all above but for properties.
    /// </summary>
    internal string ResolveProperty(string expression)
    {
        if (_pauseWithoutNamespaces == true && _a1343._a1344 == false)
        {
            return "";
        }
        return _a397._a445(expression, _allNamespaces, _propertyCache, _pauseWithoutNamespaces, MemberKind.Properties);
    }

    internal bool ResolvePropertyWithParameters(string fullName, out string resolved, out string parameterTypes)
    {
        if (_pauseWithoutNamespaces == true && _a1343._a1344 == false)
        {
            resolved = "";
            parameterTypes = "";
            return false;
        }
        return _a397._a446(fullName, _allNamespaces, MemberKind.Properties, out resolved, out parameterTypes);
    }

    /// <summary>
    /// Used for the resource checker.
    /// </summary>
    internal bool CheckResource(string expression)
    {
        // There is no pause check here, so the resource checker searches even while member
        // resolving is paused.
        return _a397._a449(expression, _allNamespaces, _resourceCache);
    }
}
