/*
 * Holds the type and member mappings the converter looks up while translating code. Each field,
 * property and method signature can be recorded twice: per parent in FieldMap, PropertyMap and
 * MethodMap, where only the first signature for a name is kept, and by bare name in the ByName
 * lists, where every registration is kept. Lookups from an expression go through FindMember, which
 * filters the by-name candidates by argument count and by declaring type against the parent or its
 * generic name. The type-level tables index full names under a short name. Their lookups try the
 * exact full name first, then test each full name registered under that short name with
 * ParameterHandler.IsSameOrSubTypes. ConvertMembers hands the per-parent members whose declaring
 * type matches to MemberConverter.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

class TokenMap
{
    /// <summary>
    /// Keyed by full type name. MappedTypeNames maps a short name to the full names registered
    /// under it, so that lookups can reject unknown short names before running any subtype test.
    /// </summary>
    private Dictionary<string, MappedType> MappedTypes;
    private Dictionary<string, List<string>> MappedTypeNames;
    /// <summary>
    /// Maps a mapped parent name to the parent names registered under it. ApiTypeMap is used only
    /// as a set of parent names, and this class only ever stores null values in it.
    /// </summary>
    private Dictionary<string, List<string>> IsApiTypeMapAvailable;
    private Dictionary<string, string> ApiTypeMap;
    private Dictionary<string, List<string>> IsTypeMapAvailable;
    private Dictionary<string, string> TypeMap;
    /// <summary>
    /// Maps a full type name to the indexer signatures found by reflection. IndexPropertyNames maps
    /// a short name to those full names.
    /// </summary>
    private Dictionary<string, List<PropertySignatureInfo>> IndexPropertyMap;
    private Dictionary<string, List<string>> IndexPropertyNames;
    /// <summary>
    /// Each list keeps every signature registered under a member name, across parents and
    /// overloads, in insertion order. FindMember scans these lists in that order, so the earliest
    /// registration that passes its checks wins.
    /// </summary>
    private Dictionary<string, List<MethodSignatureInfo>> FieldsByName;
    private Dictionary<string, List<MethodSignatureInfo>> PropertiesByName;
    private Dictionary<string, List<MethodSignatureInfo>> MethodsByName;
    /// <summary>
    /// Maps a parent, then a member name, to one signature. Only the first signature added for a
    /// name is kept, so later overloads with the same name are not stored here.
    /// </summary>
    private Dictionary<string, Dictionary<string, MethodSignatureInfo>> FieldMap;
    private Dictionary<string, Dictionary<string, MethodSignatureInfo>> PropertyMap;
    private Dictionary<string, Dictionary<string, MethodSignatureInfo>> MethodMap;

    public TokenMap()
    {
        MappedTypes = new Dictionary<string, MappedType>();
        MappedTypeNames = new Dictionary<string, List<string>>();
        IsApiTypeMapAvailable = new Dictionary<string, List<string>>();
        ApiTypeMap = new Dictionary<string, string>();
        IsTypeMapAvailable = new Dictionary<string, List<string>>();
        TypeMap = new Dictionary<string, string>();
        IndexPropertyMap = new Dictionary<string, List<PropertySignatureInfo>>();
        IndexPropertyNames = new Dictionary<string, List<string>>();
        FieldsByName = new Dictionary<string, List<MethodSignatureInfo>>();
        PropertiesByName = new Dictionary<string, List<MethodSignatureInfo>>();
        MethodsByName = new Dictionary<string, List<MethodSignatureInfo>>();
        FieldMap = new Dictionary<string, Dictionary<string, MethodSignatureInfo>>();
        PropertyMap = new Dictionary<string, Dictionary<string, MethodSignatureInfo>>();
        MethodMap = new Dictionary<string, Dictionary<string, MethodSignatureInfo>>();
    }

    /// <summary>
    /// A second field with the same name under the same parent is silently ignored. The first one
    /// registered stays.
    /// </summary>
    internal void AddField(string parent, MethodSignatureInfo method)
    {
        if (!FieldMap.ContainsKey(parent))
        {
            FieldMap.Add(parent, new Dictionary<string, MethodSignatureInfo>());
        }
        if (!FieldMap[parent].ContainsKey(method.Name))
        {
            FieldMap[parent].Add(method.Name, method);
        }
    }

    /// <summary>
    /// Appends without checking for duplicates. Registering the same signature twice leaves two
    /// candidates for FindMember.
    /// </summary>
    internal void AddFieldByName(MethodSignatureInfo method)
    {
        if (!FieldsByName.ContainsKey(method.Name))
        {
            FieldsByName.Add(method.Name, new List<MethodSignatureInfo>());
        }
        FieldsByName[method.Name].Add(method);
    }

    /// <summary>
    /// When isAlreadyTranslated is true nothing is recorded. HasProperty, GetProperty and
    /// ConvertMembers then never see the property, while AddPropertyByName is a separate call and
    /// is not affected.
    /// </summary>
    internal void AddProperty(string parent, MethodSignatureInfo method, bool isAlreadyTranslated)
    {
        if (!isAlreadyTranslated)
        {
            if (!PropertyMap.ContainsKey(parent))
            {
                PropertyMap.Add(parent, new Dictionary<string, MethodSignatureInfo>());
            }
            if (!PropertyMap[parent].ContainsKey(method.Name))
            {
                PropertyMap[parent].Add(method.Name, method);
            }
        }
    }

    internal void AddPropertyByName(MethodSignatureInfo method)
    {
        if (!PropertiesByName.ContainsKey(method.Name))
        {
            PropertiesByName.Add(method.Name, new List<MethodSignatureInfo>());
        }
        PropertiesByName[method.Name].Add(method);
    }

    /// <summary>
    /// Behaves like AddProperty: translated methods are skipped, and the first method registered
    /// under a name wins over later overloads.
    /// </summary>
    internal void AddMethod(string parent, MethodSignatureInfo method, bool isAlreadyTranslated)
    {
        if (!isAlreadyTranslated)
        {
            if (!MethodMap.ContainsKey(parent))
            {
                MethodMap.Add(parent, new Dictionary<string, MethodSignatureInfo>());
            }
            if (!MethodMap[parent].ContainsKey(method.Name))
            {
                MethodMap[parent].Add(method.Name, method);
            }
        }
    }

    internal void AddMethodByName(MethodSignatureInfo method)
    {
        if (!MethodsByName.ContainsKey(method.Name))
        {
            MethodsByName.Add(method.Name, new List<MethodSignatureInfo>());
        }
        MethodsByName[method.Name].Add(method);
    }

    /// <summary>
    /// Searches the by-name property candidates. If genericTypeName is null, FindMember may compute
    /// it and hand it back through the ref, so the caller can reuse it.
    /// </summary>
    internal MethodSignatureInfo FindProperty(string expression, string parent, ref string genericTypeName, string name)
    {
        return FindMember(
            expression,
            PropertiesByName,
            TokenType.Properties,
            parent,
            ref genericTypeName,
            name);
    }

    internal bool HasProperty(string name, string parent)
    {
        return PropertyMap.ContainsKey(parent) && PropertyMap[parent].ContainsKey(name);
    }

    /// <summary>
    /// Returns null when either the parent or the name is unknown.
    /// </summary>
    internal MethodSignatureInfo GetProperty(string name, string parent)
    {
        if (PropertyMap.ContainsKey(parent) && PropertyMap[parent].ContainsKey(name))
        {
            return PropertyMap[parent][name];
        }
        return null;
    }

    internal MethodSignatureInfo GetMethod(string name, string parent)
    {
        if (MethodMap.ContainsKey(parent) && MethodMap[parent].ContainsKey(name))
        {
            return MethodMap[parent][name];
        }
        return null;
    }

    /// <summary>
    /// A full name already present is ignored entirely, so a full name never appears twice in a
    /// short-name list. For example, adding "A.Foo" and then "B.Foo", both with the short name
    /// "Foo", gives MappedTypeNames["Foo"] = ["A.Foo", "B.Foo"].
    /// </summary>
    internal void AddMappedType(string fullName, string name)
    {
        if (!MappedTypes.ContainsKey(fullName))
        {
            MappedTypes.Add(fullName, new MappedType());
            if (!MappedTypeNames.ContainsKey(name))
            {
                MappedTypeNames.Add(name, new List<string>());
            }
            MappedTypeNames[name].Add(fullName);
        }
    }

    internal MappedType GetMappedType(string fullName)
    {
        if (MappedTypes.ContainsKey(fullName))
        {
            return MappedTypes[fullName];
        }
        return null;
    }

    /// <summary>
    /// The short name must be registered first. If it is not, the method returns null even when
    /// fullName itself is a registered key. After that it tries an exact full-name hit, then
    /// returns the first registered full name, in insertion order, that passes IsSameOrSubTypes.
    /// </summary>
    internal MappedType FindMappedType(string fullName, string name)
    {
        if (MappedTypeNames.ContainsKey(name))
        {
            if (MappedTypes.ContainsKey(fullName))
            {
                return MappedTypes[fullName];
            }
            foreach (string key in MappedTypeNames[name])
            {
                if (ParameterHandler.IsSameOrSubTypes(fullName, key, TypeResolver.DefaultUsings, TypeMatchMode.Any))
                {
                    return MappedTypes[key];
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Uses the same search as FindMappedType but returns the matched key, or an empty string when
    /// nothing matches.
    /// </summary>
    internal string FindMappedTypeName(string fullName, string name)
    {
        if (MappedTypeNames.ContainsKey(name))
        {
            if (MappedTypes.ContainsKey(fullName))
            {
                return fullName;
            }
            foreach (string key in MappedTypeNames[name])
            {
                if (ParameterHandler.IsSameOrSubTypes(fullName, key, TypeResolver.DefaultUsings, TypeMatchMode.Any))
                {
                    return key;
                }
            }
        }
        return "";
    }

    internal bool HasMappedTypeName(string name)
    {
        return MappedTypeNames.ContainsKey(name);
    }

    /// <summary>
    /// Uses the same search as FindMappedType but reports only whether a match exists.
    /// </summary>
    internal bool IsMappedType(string fullName, string name)
    {
        if (MappedTypeNames.ContainsKey(name))
        {
            if (MappedTypes.ContainsKey(fullName))
            {
                return true;
            }
            foreach (string key in MappedTypeNames[name])
            {
                if (ParameterHandler.IsSameOrSubTypes(fullName, key, TypeResolver.DefaultUsings, TypeMatchMode.Any))
                {
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// When resolveGenericNames is set and ReflectionHelper.TryGetGenericNames succeeds, the
    /// indexers are stored under the generic names it returns. For interfaces, Type.GetProperties
    /// does not return members of base interfaces. The loop therefore walks GetInterfaces and files
    /// the base interfaces' indexers under this type's names.
    /// </summary>
    internal void AddIndexProperties(Type type, string name, string fullName, bool resolveGenericNames)
    {
        string genericName, genericFullName;
        if (resolveGenericNames &&
            ReflectionHelper.TryGetGenericNames(type, name, fullName, out genericName, out genericFullName))
        {
            name = genericName;
            fullName = genericFullName;
        }
        AddIndexPropertiesOf(type, name, fullName);
        if (type.IsInterface)
        {
            foreach (Type baseInterface in type.GetInterfaces())
            {
                AddIndexPropertiesOf(baseInterface, name, fullName);
            }
        }
    }

    /// <summary>
    /// Adds the readable properties that take index parameters. Types that report no default
    /// members are skipped before any property is inspected.
    /// </summary>
    private void AddIndexPropertiesOf(Type type, string name, string fullName)
    {
        MemberInfo[] defaultMembers = type.GetDefaultMembers();
        if (defaultMembers == null || defaultMembers.Length == 0)
        {
            return;
        }
        MethodInfo getter;
        ParameterInfo[] indexParameters;
        string propertyTypeName;
        foreach (PropertyInfo property in type.GetProperties(ReflectionHelper.MemberBindingFlags))
        {
            getter = ReflectionHelper.GetGetter(property);
            if (getter != null)
            {
                indexParameters = property.GetIndexParameters();
                if (indexParameters != null && indexParameters.Length > 0 && IndexPropertyMap != null)
                {
                    // The list is created only here, and an entry is appended right after. Every
                    // list in IndexPropertyMap therefore has at least one element, which
                    // GetIndexPropertyName relies on.
                    if (!IndexPropertyMap.ContainsKey(fullName))
                    {
                        IndexPropertyMap.Add(fullName, new List<PropertySignatureInfo>());
                        if (!IndexPropertyNames.ContainsKey(name))
                        {
                            IndexPropertyNames.Add(name, new List<string>());
                        }
                        IndexPropertyNames[name].Add(fullName);
                    }
                    // Type.FullName is null for generic parameters and for open generic types. In
                    // that case the short name is used instead, for example "T".
                    if (property.PropertyType.FullName == null)
                    {
                        propertyTypeName = property.PropertyType.Name;
                    }
                    else
                    {
                        propertyTypeName = property.PropertyType.FullName;
                    }
                    // Stores the property name, the count of index parameters and the type name.
                    // There is no duplicate check, so adding the same type again repeats its
                    // entries.
                    IndexPropertyMap[fullName].Add(
                        new PropertySignatureInfo(property.Name, indexParameters.Length, propertyTypeName));
                }
            }
        }
    }

    /// <summary>
    /// Follows the same lookup order as IsMappedType, over the indexer tables.
    /// </summary>
    internal bool HasIndexProperty(string fullName, string name)
    {
        if (IndexPropertyNames.ContainsKey(name))
        {
            if (IndexPropertyMap.ContainsKey(fullName))
            {
                return true;
            }
            foreach (string key in IndexPropertyNames[name])
            {
                if (ParameterHandler.IsSameOrSubTypes(fullName, key, TypeResolver.DefaultUsings, TypeMatchMode.Any))
                {
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Returns the stored list itself, not a copy, so changes made by a caller affect the map.
    /// Returns null when nothing matches.
    /// </summary>
    internal List<PropertySignatureInfo> FindIndexProperties(string fullName, string name)
    {
        if (IndexPropertyNames.ContainsKey(name))
        {
            if (IndexPropertyMap.ContainsKey(fullName))
            {
                return IndexPropertyMap[fullName];
            }
            foreach (string key in IndexPropertyNames[name])
            {
                if (ParameterHandler.IsSameOrSubTypes(fullName, key, TypeResolver.DefaultUsings, TypeMatchMode.Any))
                {
                    return IndexPropertyMap[key];
                }
            }
        }
        return null;
    }

    internal List<PropertySignatureInfo> GetIndexProperties(string fullName)
    {
        if (IndexPropertyMap.ContainsKey(fullName))
        {
            return IndexPropertyMap[fullName];
        }
        return null;
    }

    /// <summary>
    /// Returns the name of the first indexer recorded for the type, or an empty string when the
    /// full name is unknown. No subtype fallback is tried.
    /// </summary>
    internal string GetIndexPropertyName(string fullName)
    {
        if (IndexPropertyMap.ContainsKey(fullName))
        {
            return IndexPropertyMap[fullName][0].Name;
        }
        return "";
    }

    /// <summary>
    /// Exposes the live dictionary rather than a copy.
    /// </summary>
    internal Dictionary<string, List<PropertySignatureInfo>> IndexProperties
    {
        get
        {
            return IndexPropertyMap;
        }
    }

    /// <summary>
    /// Appends parent to the list for mappedParent on every call. TypeMap only records parent as a
    /// key, with a null value.
    /// </summary>
    internal void AddType(string parent, string mappedParent)
    {
        if (!IsTypeMapAvailable.ContainsKey(mappedParent))
        {
            IsTypeMapAvailable.Add(mappedParent, new List<string>());
        }
        IsTypeMapAvailable[mappedParent].Add(parent);
        if (!TypeMap.ContainsKey(parent))
        {
            TypeMap.Add(parent, null);
        }
    }

    internal void AddApiType(string parent, string mappedParent)
    {
        if (!IsApiTypeMapAvailable.ContainsKey(mappedParent))
        {
            IsApiTypeMapAvailable.Add(mappedParent, new List<string>());
        }
        IsApiTypeMapAvailable[mappedParent].Add(parent);
        if (!ApiTypeMap.ContainsKey(parent))
        {
            ApiTypeMap.Add(parent, null);
        }
    }

    internal bool IsApiTypeMapAvailableFor(string name)
    {
        return IsApiTypeMapAvailable.ContainsKey(name);
    }

    /// <summary>
    /// The parent must be registered as a mapped parent. An exact hit on type is checked against
    /// the whole of ApiTypeMap, not just the names under this parent. The subtype fallback then
    /// scans only this parent's list.
    /// </summary>
    internal bool IsApiTypeMap(string type, string parent)
    {
        bool isType = false;
        if (IsApiTypeMapAvailable.ContainsKey(parent))
        {
            if (ApiTypeMap.ContainsKey(type))
            {
                return true;
            }
            foreach (string key in
                IsApiTypeMapAvailable[parent])
            {
                if (ParameterHandler.IsSameOrSubTypes(
                    type,
                    key,
                    TypeResolver.DefaultUsings,
                    TypeMatchMode.Any))
                {
                    isType = true;
                    break;
                }
            }
        }
        return isType;
    }

    internal bool IsApiType(string type)
    {
        return ApiTypeMap.ContainsKey(type);
    }

    internal bool IsTypeMapAvailableFor(string name)
    {
        return IsTypeMapAvailable.ContainsKey(name);
    }

    /// <summary>
    /// Follows the same order as IsApiTypeMap, using IsTypeMapAvailable and TypeMap.
    /// </summary>
    internal bool IsTypeMap(string type, string parent)
    {
        bool isType = false;
        if (IsTypeMapAvailable.ContainsKey(parent))
        {
            if(TypeMap.ContainsKey(type))
            {
                return true;
            }
            foreach (string key in IsTypeMapAvailable[parent])
            {
                if (ParameterHandler.IsSameOrSubTypes(type, key, TypeResolver.DefaultUsings, TypeMatchMode.Any))
                {
                    isType = true;
                    break;
                }
            }
        }
        return isType;
    }

    internal bool IsType(string type)
    {
        return TypeMap.ContainsKey(type);
    }

    /// <summary>
    /// Scans the parent's methods, then properties, then fields. An ordinal substring test of
    /// typeName against DeclaringType cheaply filters candidates. The first member, in enumeration
    /// order, that passes IsSameOrSubTypes fixes matchedType. Every later member, across all three
    /// maps, must then have exactly that declaring type. For example, with typeName "Foo", both
    /// "X.Foo" and "X.FooBar" pass the substring test, but once "X.Foo" has matched, members of
    /// "X.FooBar" are skipped. The method returns true when any member was converted.
    /// </summary>
    internal bool ConvertMembers(string typeName, string parent, string replacement, string usings, bool keepOriginal)
    {
        string matchedType = "";
        bool isMatch;

        if (MethodMap.ContainsKey(parent))
        {
            foreach (MethodSignatureInfo method in MethodMap[parent].Values)
            {
                if (method.DeclaringType.IndexOf(typeName, StringComparison.Ordinal) > -1)
                {
                    if (matchedType.Length > 0)
                    {
                        isMatch = method.DeclaringType == matchedType;
                    }
                    else if (ParameterHandler.IsSameOrSubTypes(typeName, method.DeclaringType, usings, TypeMatchMode.Any))
                    {
                        isMatch = true;
                        matchedType = method.DeclaringType;
                    }
                    else
                    {
                        isMatch = false;
                    }
                    if (isMatch)
                    {
                        MemberConverter.ConvertMethod(method, replacement, keepOriginal);
                    }
                }
            }
        }

        // matchedType carries over from the method scan, so properties must share the declaring
        // type that the methods fixed.
        if (PropertyMap.ContainsKey(parent))
        {
            foreach (MethodSignatureInfo property in PropertyMap[parent].Values)
            {
                if (property.DeclaringType.IndexOf(typeName, StringComparison.Ordinal) > -1)
                {
                    if (matchedType.Length > 0)
                    {
                        isMatch = property.DeclaringType == matchedType;
                    }
                    else if (ParameterHandler.IsSameOrSubTypes(typeName, property.DeclaringType, usings, TypeMatchMode.Any))
                    {
                        isMatch = true;
                        matchedType = property.DeclaringType;
                    }
                    else
                    {
                        isMatch = false;
                    }
                    if (isMatch)
                    {
                        MemberConverter.ConvertProperty(property, replacement, keepOriginal);
                    }
                }
            }
        }

        // matchedType still holds any declaring type fixed by the method or property scans.
        if (FieldMap.ContainsKey(parent))
        {
            foreach (MethodSignatureInfo field in FieldMap[parent].Values)
            {
                if (field.DeclaringType.IndexOf(typeName, StringComparison.Ordinal) > -1)
                {
                    if (matchedType.Length > 0)
                    {
                        isMatch = field.DeclaringType == matchedType;
                    }
                    else if (ParameterHandler.IsSameOrSubTypes(typeName, field.DeclaringType, usings, TypeMatchMode.Any))
                    {
                        isMatch = true;
                        matchedType = field.DeclaringType;
                    }
                    else
                    {
                        isMatch = false;
                    }
                    if (isMatch)
                    {
                        MemberConverter.ConvertField(field, replacement, keepOriginal);
                    }
                }
            }
        }
        return matchedType.Length > 0;
    }

    internal string GetMappedMember(
        string expression,
        string parent,
        ref string genericTypeName,
        string name,
        TokenType tokenType)
    {
        // isIndexer is whatever StripIndexer reports, and the call may rewrite expression through
        // the ref before the lookup. Any tokenType other than Fields or Methods searches
        // properties.
        bool isIndexer = TypeNameHelper.StripIndexer(ref expression);
        Dictionary<string, List<MethodSignatureInfo>> membersByName;
        if (tokenType == TokenType.Fields)
        {
            membersByName = FieldsByName;
        }
        else if (tokenType == TokenType.Methods)
        {
            membersByName = MethodsByName;
        }
        else
        {
            membersByName = PropertiesByName;
        }
        MethodSignatureInfo member = FindMember(expression, membersByName, tokenType, parent, ref genericTypeName, name);
        if (member != null)
        {
            // For indexed access the mapped type name is preferred. If GetMappedTypeName returns
            // an empty string, control falls through to the translated name at the end.
            if (isIndexer || expression.EndsWith("]", StringComparison.Ordinal))
            {
                string typeName = GetMappedTypeName(member);
                if (typeName.Length > 0)
                {
                    return typeName;
                }
            }
            else if (member.GenericParameterIndex > -1 && expression.IndexOf('.') > -1)
            {
                // A member typed by a generic parameter and reached through a dotted expression
                // resolves to the parent's generic argument at that index. If genericTypeName is
                // null or empty, or no argument is found, the result is an empty string, never the
                // translated name.
                if (genericTypeName != null && genericTypeName.Length > 0)
                {
                    string argument = MemberConverter.GetGenericArgument(parent, member.GenericParameterIndex);
                    if (argument.Length > 0)
                    {
                        return argument;
                    }
                    return "";
                }
                return "";
            }
            return member.Translation.TranslatedName;
        }
        return "";
    }

    /// <summary>
    /// Makes the same decisions as GetMappedMember but returns false where that method returns an
    /// empty string. Only the plain translated path fills mappedType; the indexer and
    /// generic-argument paths leave it empty.
    /// </summary>
    internal bool TryGetMappedMember(
        string expression,
        string parent,
        ref string genericTypeName,
        string name,
        out string mappedName,
        out string mappedType,
        TokenType tokenType)
    {
        mappedName = "";
        mappedType = "";
        bool isIndexer = TypeNameHelper.StripIndexer(ref expression);
        Dictionary<string, List<MethodSignatureInfo>> membersByName;
        if (tokenType == TokenType.Fields)
        {
            membersByName = FieldsByName;
        }
        else if (tokenType == TokenType.Methods)
        {
            membersByName = MethodsByName;
        }
        else
        {
            membersByName = PropertiesByName;
        }
        MethodSignatureInfo member = FindMember(expression, membersByName, tokenType, parent, ref genericTypeName, name);
        if (member != null)
        {
            if (isIndexer || expression.EndsWith("]", StringComparison.Ordinal))
            {
                string typeName = GetMappedTypeName(member);
                if (typeName.Length > 0)
                {
                    mappedName = typeName;
                    return true;
                }
            }
            else if (member.GenericParameterIndex > -1 && expression.IndexOf('.') > -1)
            {
                if (genericTypeName != null && genericTypeName.Length > 0)
                {
                    string argument = MemberConverter.GetGenericArgument(parent, member.GenericParameterIndex);
                    if (argument.Length > 0)
                    {
                        mappedName = argument;
                        return true;
                    }
                    return false;
                }
                return false;
            }
            mappedName = member.Translation.TranslatedName;
            mappedType = member.Translation.TranslatedType;
            return true;
        }
        return false;
    }

    /// <summary>
    /// Unlike the two lookups above, this passes expression to FindMember unchanged, without
    /// stripping an indexer.
    /// </summary>
    internal bool IsUnsupportedMember(
        string expression,
        string parent,
        ref string genericTypeName,
        string name,
        TokenType tokenType)
    {
        Dictionary<string, List<MethodSignatureInfo>> membersByName;
        if (tokenType == TokenType.Fields)
        {
            membersByName = FieldsByName;
        }
        else if (tokenType == TokenType.Methods)
        {
            membersByName = MethodsByName;
        }
        else
        {
            membersByName = PropertiesByName;
        }
        MethodSignatureInfo member = FindMember(expression, membersByName, tokenType, parent, ref genericTypeName, name);
        return member != null && member.Translation != null && member.Translation.IsUnsupported;
    }

    /// <summary>
    /// True only when the member's translation has a getter and no setter. Unknown members and
    /// members without a translation give false.
    /// </summary>
    internal bool IsReadOnlyMember(
        string expression,
        string parent,
        ref string genericTypeName,
        string name,
        TokenType tokenType)
    {
        Dictionary<string, List<MethodSignatureInfo>> membersByName;
        if (tokenType == TokenType.Fields)
        {
            membersByName = FieldsByName;
        }
        else if (tokenType == TokenType.Methods)
        {
            membersByName = MethodsByName;
        }
        else
        {
            membersByName = PropertiesByName;
        }
        MethodSignatureInfo member = FindMember(expression, membersByName, tokenType, parent, ref genericTypeName, name);
        return member != null && member.Translation != null &&
            (member.Translation.HasGetter && !member.Translation.HasSetter);
    }

    #region private methods

    /// <summary>
    /// Applies a priority order. Non-empty replacement text returns the translated name. Otherwise
    /// a non-empty translated type is converted and returned without its generic arguments, and if
    /// that conversion is empty the result is an empty string, with ReturnType never tried. Only
    /// when there is no translated type is ReturnType used.
    /// </summary>
    private static string GetMappedTypeName(MethodSignatureInfo member)
    {
        string translatedName = member.Translation.TranslatedName;
        string replacementText = member.Translation.ReplacementText;
        string translatedType = member.Translation.TranslatedType;
        if (replacementText.Length > 0)
        {
            return translatedName;
        }
        if (translatedType.Length > 0)
        {
            string convertedType = TypeNameHelper.ConvertTypeName(translatedType);
            if (convertedType.Length > 0)
            {
                // Keeps the text before the first '<'. For example, "List<String>" yields "List".
                int genericStart = convertedType.IndexOf('<');
                if (genericStart > -1)
                {
                    return convertedType.Substring(0, genericStart).Trim();
                }
                return convertedType;
            }
        }
        else if (member.ReturnType.Length > 0)
        {
            return member.ReturnType;
        }
        return "";
    }

    /// <summary>
    /// Returns the first by-name candidate that fits, or null when none does.
    /// </summary>
    private static MethodSignatureInfo FindMember(
        string expression,
        Dictionary<string, List<MethodSignatureInfo>> membersByName,
        TokenType tokenType,
        string parent,
        ref string genericTypeName,
        string name)
    {
        if (membersByName == null || membersByName.Count == 0)
        {
            return null;
        }
        // For Java and C++ targets, names may carry TokenConstants.MemberPrefix. Only these
        // targets accept a prefixed name or a property expression that looks like a call.
        bool isJavaOrCpp = ConversionSettings.Target == OutputLanguage.JavaCode ||
            ConversionSettings.Target == OutputLanguage.CPlusCode;
        // A property expression ending in ")" looks like a call. It is allowed only for Java or
        // C++ targets, and only when the name carries the member prefix; every other target
        // rejects it.
        if (tokenType == TokenType.Properties && expression.EndsWith(")", StringComparison.Ordinal))
        {
            if (isJavaOrCpp)
            {
                if (!name.StartsWith(TokenConstants.MemberPrefix, StringComparison.Ordinal))
                {
                    return null;
                }
            }
            else
            {
                return null;
            }
        }
        List<MethodSignatureInfo> candidates;
        if (membersByName.ContainsKey(name))
        {
            candidates = membersByName[name];
        }
        else if (isJavaOrCpp)
        {
            // The length check ensures the name is longer than the prefix, so the name left after
            // stripping the prefix is never empty.
            if (name.Length > TokenConstants.MemberPrefix.Length &&
                name.StartsWith(TokenConstants.MemberPrefix, StringComparison.Ordinal) &&
                membersByName.ContainsKey(name.Substring(TokenConstants.MemberPrefix.Length)))
            {
                candidates = membersByName[name.Substring(TokenConstants.MemberPrefix.Length)];
            }
            else
            {
                return null;
            }
        }
        else
        {
            return null;
        }
        for (int i = 0; i < candidates.Count; i++)
        {
            // Fields skip the argument check. Methods and properties must not be reported as
            // mismatched, with the candidate's parameter count passed as both bounds.
            if (tokenType == TokenType.Fields ||
                !ArgumentMatcher.HasMismatchedArguments(
                    expression,
                    name,
                    tokenType == TokenType.Properties,
                    candidates[i].ParameterCount,
                    candidates[i].ParameterCount,
                    true))
            {
                // Exact-match candidates are compared against the parent. All others are compared
                // against the parent's generic type name.
                if (candidates[i].IsExactTypeMatch)
                {
                    if (ParameterHandler.IsSameOrSubTypes(parent, candidates[i].DeclaringType, TypeResolver.DefaultUsings, TypeMatchMode.Any))
                    {
                        return candidates[i];
                    }
                }
                else
                {
                    // A null genericTypeName means it has not been computed yet. It is computed
                    // once and written back through the ref, so later candidates and the caller
                    // reuse it. An empty result means non-exact candidates never match.
                    if (genericTypeName == null)
                    {
                        genericTypeName = ReflectionHelper.GetGenericTypeName(parent);
                    }
                    if (genericTypeName.Length > 0 &&
                        ParameterHandler.IsSameOrSubTypes(genericTypeName, candidates[i].DeclaringType, TypeResolver.DefaultUsings, TypeMatchMode.Any))
                    {
                        return candidates[i];
                    }
                }
            }
        }
        return null;
    }

    #endregion
}
