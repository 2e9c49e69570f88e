using System;
using System.Collections.Generic;

/// <summary>
/// A class to store C# type and member information and the files where they're located.
/// </summary>
internal class TypeInfoCache
{
    /// <summary>
    /// Add the given member object to the local members Dictionary, keyed by its name.
    /// </summary>
    /// <param name="member"> The member object. </param>
    internal void AddMember(MemberEntry member)
    {
        // Several members can share a name, so each name maps to a list that keeps them in
        // insertion order.
        if (!members.ContainsKey(member.Name))
            members.Add(member.Name, new List<MemberEntry>());
        members[member.Name].Add(member);
    }

    /// <summary>
    /// Add the static class object of the given file name to the local static classes dictionary.
    /// </summary>
    internal void AddStaticClass(string fileName, MemberEntry staticClass)
    {
        // Duplicates are ignored: the first entry with a given name in a file is kept.
        if (!staticClasses.ContainsKey(fileName))
            staticClasses.Add(fileName, new Dictionary<string, MemberEntry>());
        if (!staticClasses[fileName].ContainsKey(staticClass.Name))
            staticClasses[fileName].Add(staticClass.Name, staticClass);
    }

    /// <summary>
    /// Add the local class object with the given file name to the local classes dictionary,
    /// for outside use in other files.
    /// Only if the class is not an anonymous type.
    /// </summary>
    internal void AddClass(string fileName, MemberEntry classEntry, bool isAnonymous)
    {
        // Anonymous types are never recorded, so they cannot be found from other files.
        if (!isAnonymous)
        {
            if (!classes.ContainsKey(fileName))
                classes.Add(fileName, new Dictionary<string, MemberEntry>());
            if (!classes[fileName].ContainsKey(classEntry.Name))
                classes[fileName].Add(classEntry.Name, classEntry);
        }
    }

    /// <summary>
    /// Add the local delegate object with the given file name to the local delegates dictionary,
    /// for outside use in other files.
    /// Only if the delegate is not an anonymous type.
    /// </summary>
    internal void AddDelegate(string fileName, MemberEntry delegateEntry, bool isAnonymous)
    {
        // Anonymous delegates are never recorded. For a given name, the first delegate in a file
        // wins.
        if (!isAnonymous)
        {
            if (!delegates.ContainsKey(fileName))
                delegates.Add(fileName, new Dictionary<string, MemberEntry>());
            if (!delegates[fileName].ContainsKey(delegateEntry.Name))
                delegates[fileName].Add(delegateEntry.Name, delegateEntry);
        }
    }

    /// <summary>
    /// Add the local enum object with the given file name to the local enums dictionary,
    /// for outside use in other files.
    /// </summary>
    internal void AddEnum(string fileName, EnumEntry enumEntry)
    {
        if (!enums.ContainsKey(fileName))
            enums.Add(fileName, new Dictionary<string, EnumEntry>());
        // The first enum with a given name in a file is kept, and later duplicates are dropped.
        if (!enums[fileName].ContainsKey(enumEntry.Name))
            enums[fileName].Add(enumEntry.Name, enumEntry);
    }

    /// <summary>
    /// Outputs whether the method name is in the list of known C# methods.
    /// </summary>
    /// <param name="usageScope"> The scope where the method is used. </param>
    /// <param name="typeName"> This method's type name. </param>
    /// <param name="resolvedTypeName"> This method's resolved type name. </param>
    /// <param name="memberName"> The C# method name. </param>
    /// <returns> Returns whether the method name is in the list of C# methods. </returns>
    internal bool IsKnownMethod(string usageScope, string typeName, ref string resolvedTypeName, string memberName)
    {
        bool isHidden;
        MemberEntry type = FindMember(usageScope, MemberKind.Methods, typeName, ref resolvedTypeName, memberName, false, out isHidden);
        
        // A member that is found but hidden in the usage scope counts as unknown here.
        if (isHidden)
            return false;
        
        return type != null;
    }

    /// <summary>
    /// Outputs whether the property name is in the list of C# property names and gets the corresponding read only value.
    /// </summary>
    /// <param name="usageScope"> The scope where the property is used. </param>
    /// <param name="typeName"> This property's type name. </param>
    /// <param name="resolvedTypeName"> This property's resolved type name. </param>
    /// <param name="memberName"> The C# property name. </param>
    /// <param name="isReadOnly"> This property's read only value. </param>
    /// <returns> Returns whether the property name is in the list of C# property names. </returns>
    internal bool IsKnownProperty(string usageScope, string typeName, ref string resolvedTypeName, string memberName, out bool isReadOnly)
    {
        isReadOnly = false;

        bool isHidden;
        MemberEntry type = FindMember(usageScope, MemberKind.Properties, typeName, ref resolvedTypeName, memberName, false, out isHidden);

        // A hidden match counts as unknown, and isReadOnly stays false.
        if (isHidden)
            return false;

        if (type != null)
        {
            isReadOnly = type.IsReadOnly;
            return true;
        }

        return false;
    }

    /// <summary>
    /// Outputs whether the property name is in the list of C# property names and gets the corresponding read only value and type string.
    /// </summary>
    /// <param name="usageScope"> The scope where the property is used. </param>
    /// <param name="typeName"> This property's type name. </param>
    /// <param name="resolvedTypeName"> This property's resolved type name. </param>
    /// <param name="memberName"> The C# property name. </param>
    /// <param name="isReadOnly"> This property's read only value. </param>
    /// <param name="javaTypeName"> This property's Java type name. </param>
    /// <returns> Returns whether the property name is in the list of C# property names. </returns>
    internal bool IsKnownProperty(string usageScope, string typeName, ref string resolvedTypeName, string memberName, out bool isReadOnly, out string javaTypeName)
    {
        isReadOnly = false;
        javaTypeName = "";

        bool isHidden;
        MemberEntry type = FindMember(usageScope, MemberKind.Properties, typeName, ref resolvedTypeName, memberName, false, out isHidden);

        // A hidden match counts as unknown, and the outputs keep their reset values of false and
        // empty.
        if (isHidden)
            return false;

        if (type != null)
        {
            isReadOnly = type.IsReadOnly;
            javaTypeName = type.Declaration.JavaTypeName;
            return true;
        }

        return false;
    }

    /// <summary>
    /// Outputs whether the class name is in the list of local classes of the given file.
    /// </summary>
    /// <param name="className"> The C# class name. </param>
    /// <param name="fileName"> The C# file name where the class is found. </param>
    /// <returns> Returns whether the class name is in the list of local classes. </returns>
    internal bool IsLocalClass(string className, string fileName)
    {
        return (classes.ContainsKey(fileName) && classes[fileName].ContainsKey(className));
    }

    /// <summary>
    /// Outputs whether the member refers to a type.
    /// </summary>
    /// <param name="usageScope"> The scope where the member is used. </param>
    /// <param name="typeName"> The member's type name. </param>
    /// <param name="memberName"> The member name. </param>
    /// <param name="resolvedTypeName"> The member's resolved type name. </param>
    /// <param name="constantsOnly"> Whether only constants are considered. </param>
    /// <returns> Returns whether the member refers to a type. </returns>
    internal bool IsTypeMember(string usageScope, string typeName, string memberName, ref string resolvedTypeName, bool constantsOnly)
    {
        bool isHidden;
        MemberEntry found = FindMember(usageScope, MemberKind.None, typeName, ref resolvedTypeName, memberName, constantsOnly, out isHidden);

        // With constantsOnly, the answer comes from the declaration's parent when one exists;
        // otherwise it comes from the declaration itself.
        if (found != null && found.Declaration != null)
            return (constantsOnly && found.Declaration.Parent != null) ? found.Declaration.Parent.IsTypeReference : found.Declaration.IsTypeReference;

        return false;
    }

    /// <summary>
    /// Add the given type name and position to the local generic types dictionary for use elsewhere.
    /// </summary>
    internal void AddGenericType(string typeName, string fileName, int position)
    {
        if (!genericTypes.ContainsKey(fileName))
            genericTypes.Add(fileName, new List<GenericTypeEntry>());
        // Duplicates are not filtered, and lookups return the first entry that matches.
        genericTypes[fileName].Add(new GenericTypeEntry(typeName, position));
    }

    /// <summary>
    /// Gets the exact same type from the generic types list based only on the type name itself and its position.
    /// </summary>
    /// <returns> The matching generic type entry. </returns>
    private GenericTypeEntry FindExactGenericType(string typeName, int position)
    {
        // The lists of all files are searched, since AddGenericType keys them by file name.
        string unqualifiedName = TypeNameHelper.GetUnqualifiedName(typeName);
        foreach (List<GenericTypeEntry> fileGenericTypes in genericTypes.Values)
        {
            foreach (GenericTypeEntry genericType in fileGenericTypes)
            {
                if (genericType.Position == position && genericType.TypeName == typeName)
                    return genericType;
            }
        }
        return null;
    }

    /// <summary>
    /// Gets the matching type from the generic types list based on the type name and its position.
    /// </summary>
    /// <returns> The matching generic type entry. </returns>
    private GenericTypeEntry FindGenericType(string typeName, int position)
    {
        string unqualifiedName = TypeNameHelper.GetUnqualifiedName(typeName);
        foreach (List<GenericTypeEntry> fileGenericTypes in genericTypes.Values)
        {
            foreach (GenericTypeEntry genericType in fileGenericTypes)
            {
                if (genericType.Position == position)
                {
                    // Unlike FindExactGenericType, this also accepts a qualified-name match at the
                    // same position.
                    if (genericType.TypeName == typeName || NameMatcher.IsQualifiedMatch(typeName, genericType.TypeName))
                        return genericType;
                }
            }
        }
        return null;
    }

    internal GenericTypeEntry
        GetExactGenericType(string typeName, int position)
    {
        return FindExactGenericType(typeName, position);
    }

    /// <summary>
    /// Gets the matching generic type name, based on the position.
    /// </summary>
    /// <param name="typeName"> The C# type name. </param>
    /// <param name="position"> The position of the generic type. </param>
    /// <returns> Returns the matching type name, or an empty string. </returns>
    internal string
        GetGenericTypeName(string typeName, int position)
    {
        GenericTypeEntry generic = FindGenericType(typeName, position);
        if (generic != null)
            return generic.TypeName;
        return "";
    }

    /// <summary>
    /// Outputs whether generic types are stored for the given file name.
    /// </summary>
    /// <param name="fileName"> The file name. </param>
    /// <returns> Returns whether generic types are stored for the file name. </returns>
    internal bool HasGenericTypes(string fileName)
    {
        return genericTypes.ContainsKey(fileName);
    }

    /// <summary>
    /// Outputs whether the type name is in the list of generic types at the given position.
    /// </summary>
    /// <param name="typeName"> The C# type name. </param>
    /// <param name="position"> The position of the generic type. </param>
    /// <returns> Returns whether the type name is in the list of generic types. </returns>
    internal bool IsGenericType(string typeName, int position)
    {
        return FindGenericType(typeName, position) != null;
    }
    
    /// <summary>
    /// Outputs whether the type name is in the list of generic types and gets the matching type name,
    /// based on the position.
    /// </summary>
    /// <param name="typeName"> The C# type name. </param>
    /// <param name="position"> The position of the generic type. </param>
    /// <param name="matchingTypeName"> The matching type name. </param>
    /// <returns> Returns whether the type name is in the list of generic types. </returns>
    internal bool IsGenericType(string typeName, int position, out string matchingTypeName)
    {
        GenericTypeEntry generic = FindGenericType(typeName, position);
        if (generic != null)
        {
            matchingTypeName = generic.TypeName;
            return true;
        }
        else
        {
            matchingTypeName = "";
            return false;
        }
    }

    /// <summary>
    /// Add the indexers of the given type (and of its interfaces, for an interface) for use elsewhere.
    /// </summary>
    /// <param name="type"> The type. </param>
    /// <param name="fileName"> The file name the type is stored under. </param>
    /// <param name="typeName"> The type's name. </param>
    /// <param name="resolveNames"> Whether the names are resolved from the type. </param>
    internal void AddIndexers(Type type, string fileName, string typeName, bool resolveNames)
    {
        string fullName;
        string simpleName;

        // When the names can be resolved from the type, they replace the passed file and type
        // names. Otherwise the caller's names are kept.
        if (resolveNames && ReflectionHelper.TryGetTypeNames(type, fileName, typeName, out fullName, out simpleName))
        {
            fileName = fullName;
            typeName = simpleName;
        }

        AddDefaultIndexers(type, fileName, typeName, resolveNames);

        // An interface also takes indexers declared on the interfaces it inherits. All of them are
        // stored under the same type name.
        if (type.IsInterface)
        {
            Type[] interfaces = type.GetInterfaces();

            foreach (Type inlineType in interfaces)
                AddDefaultIndexers(inlineType, fileName, typeName, resolveNames);
        }
    }

    /// <summary>
    /// Add the indexer information from the given type object to the local type indexers dictionary.
    /// </summary>
    private void AddDefaultIndexers(Type type, string fileName, string typeName, bool resolveNames)
    {
        System.Reflection.MemberInfo[] defaults = type.GetDefaultMembers();
        // Types without default members have no indexers, so reflection over the properties is
        // skipped.
        if (defaults == null || defaults.Length == 0)
            return;

        foreach (System.Reflection.PropertyInfo info in type.GetProperties(ReflectionHelper.PropertyFlags))
        {
            System.Reflection.MethodInfo getter = ReflectionHelper.GetGetMethod(info);
            // Write-only properties are skipped. Only indexers with a getter are recorded.
            if (getter == null)
                continue;

            System.Reflection.ParameterInfo[] indexResults = info.GetIndexParameters();
            if (indexResults != null && indexResults.Length > 0)
            {
                string outerType1;
                string innerType;
                string outerType2;
                ReflectionHelper.GetTypeNameParts(info.PropertyType, out outerType1, out innerType, out outerType2);

                string javaFullName;
                // Full generics handling converts the type arguments and the suffix. Otherwise the
                // three parts are joined unchanged.
                if (ConversionOptions.GenericsHandling == GenericsHandlingMode.Full)
                    javaFullName = outerType1 + GenericTypeConverter.ConvertTypeArguments(innerType) + TypeNameHelper.ConvertTypeSuffix(outerType2);
                else
                    javaFullName = outerType1 + innerType + outerType2;

                // Only the last index parameter can carry a params array, so only that one is
                // checked.
                bool paramArray = System.Attribute.IsDefined(indexResults[indexResults.Length - 1], typeof(System.ParamArrayAttribute));

                // A type name is recorded for a file only the first time it gets indexers. If the
                // same type is later added under another file, it is not listed for that file.
                if (!indexers.ContainsKey(typeName))
                {
                    indexers.Add(typeName, new List<IndexerInfo>());
                    if (!indexerTypesByFile.ContainsKey(fileName))
                        indexerTypesByFile.Add(fileName, new List<string>());
                    indexerTypesByFile[fileName].Add(typeName);
                }
                // The minimum and maximum argument counts are both the index parameter count. The
                // generic position is -1 when the property type is not a generic parameter.
                indexers[typeName].Add(new IndexerInfo(info.Name, indexResults.Length, indexResults.Length, javaFullName, info.PropertyType.IsGenericParameter ? info.PropertyType.GenericParameterPosition : -1, paramArray));

                // Without name resolution, the scan stops once the stored count equals the number
                // of default members. The stored count includes indexers from earlier calls, so
                // the loop can stop early.
                if (indexers[typeName].Count == defaults.Length && !resolveNames)
                    break;
            }
        }
    }

    /// <summary>
    /// Outputs whether the type name has stored indexers for the given file.
    /// </summary>
    /// <param name="typeName"> The type name of an object that is being accessed with an index. </param>
    /// <param name="fileName"> The file name that is requesting the data. </param>
    /// <returns> Returns whether the type has stored indexers. </returns>
    internal bool HasIndexers(string typeName, string fileName)
    {
        if (indexerTypesByFile.ContainsKey(fileName))
        {
            // The type-name lookup is global. The file only has to have some indexers recorded,
            // not necessarily for this type.
            if (indexers.ContainsKey(typeName))
                return true;

            foreach (string file_name in indexerTypesByFile[fileName])
                if (NameMatcher.IsQualifiedMatch(typeName, file_name))
                    return true;
        }
        return false;
    }
    
    /// <summary>
    /// Gets the indexer counts and types for the type name if the type is contained in the indexers Dictionary.
    /// </summary>
    /// <param name="typeName"> The type name of an object that is being accessed with an index. </param>
    /// <param name="fileName"> The file name that is requesting the data. </param>
    /// <returns> Returns the list of indexer counts and types. </returns>
    internal List<IndexerInfo> GetIndexers(string typeName, string fileName)
    {
        if (indexerTypesByFile.ContainsKey(fileName))
        {
            if (indexers.ContainsKey(typeName))
                return indexers[typeName];

            // A qualified-name match falls back to the stored short type name, which is also the
            // key into the indexers dictionary.
            foreach (string file_name in indexerTypesByFile[fileName])
                if (NameMatcher.IsQualifiedMatch(typeName, file_name))
                    return indexers[file_name];
        }
        return null;
    }

    /// <summary>
    /// Gets the indexer counts and types for the type name if the type is contained in the indexers Dictionary.
    /// </summary>
    /// <param name="typeName"> The type name of an object that is being accessed with an index. </param>
    /// <returns> Returns the list of indexer counts and types. </returns>
    internal List<IndexerInfo> GetIndexersByType(string typeName)
    {
        if (indexers.ContainsKey(typeName))
            return indexers[typeName];

        return null;
    }

    /// <summary>
    /// Gets the type name of the first indexer stored for the given type, or an empty string.
    /// </summary>
    internal string GetIndexerTypeName(string typeName)
    {
        if (indexers.ContainsKey(typeName))
            return indexers[typeName][0].TypeName;

        return "";
    }
    
    internal Dictionary<string,List<IndexerInfo>>
        Indexers
    {
        get { return indexers; }
    }

    /// <summary>
    /// Adds enum type names to their own list, in a Dictionary, where the key is the file name and
    /// the value is the list of enum type names.
    /// </summary>
    internal void AddEnumType(string enumTypeName, string fileName)
    {
        if (!enumTypes.ContainsKey(fileName))
            enumTypes.Add(fileName, new List<string>());

        // Duplicate names are allowed. Lookups only test for presence.
        enumTypes[fileName].Add(enumTypeName);
    }

    /// <summary>
    /// Gets whether the file name is contained in the enum types dictionary.
    /// </summary>
    internal bool HasEnumTypes(string fileName)
    {
        return enumTypes.ContainsKey(fileName);
    }

    /// <summary>
    /// Gets whether the name is contained in the collection of enum type names for the specified file name.
    /// </summary>
    internal bool IsEnumType(string enumTypeName, string fileName)
    {
        if (enumTypes.ContainsKey(fileName))
        {
            foreach (string enum_name in enumTypes[fileName])
            {
                if (enumTypeName == enum_name)
                    return true;

                if (NameMatcher.IsQualifiedMatch(enumTypeName, enum_name))
                    return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Gets whether the enum type name is contained in the list of any file.
    /// </summary>
    /// <param name="enumTypeName"> The enum type name. </param>
    /// <returns> Returns whether the enum type is contained in the dictionary. </returns>
    internal bool IsKnownEnumType(string enumTypeName)
    {
        // The lists of all files are searched, since AddEnumType keys them by file name.
        foreach (List<string> fileEnumTypes in enumTypes.Values)
        {
            if (fileEnumTypes.Contains(enumTypeName))
                return true;
        }
        return false;
    }

    /// <summary>
    /// Adds enum member names to their own list, in a Dictionary, where the key is the file name and
    /// the value is the list of enum member names.
    /// </summary>
    internal void AddEnumMember(string enumMemberName, string fileName)
    {
        if (!enumMembers.ContainsKey(fileName))
            enumMembers.Add(fileName, new List<string>());
        // Duplicate names are allowed. Lookups only test for presence.
        enumMembers[fileName].Add(enumMemberName);
    }

    /// <summary>
    /// Gets whether the file name is contained in the enum members dictionary.
    /// </summary>
    internal bool HasEnumMembers(string fileName)
    {
        return enumMembers.ContainsKey(fileName);
    }

    /// <summary>
    /// Gets whether the name is contained in the collection of enum member names for the specified file name.
    /// </summary>
    internal bool IsEnumMember(string enumMemberName, string fileName)
    {
        if (enumMembers.ContainsKey(fileName))
        {
            foreach (string enum_name in enumMembers[fileName])
            {
                if (enumMemberName == enum_name)
                    return true;

                if (NameMatcher.IsQualifiedMatch(enumMemberName, enum_name))
                    return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Gets whether the enum member name is contained in the list of any file.
    /// </summary>
    /// <param name="enumMemberName"> The enum member name. </param>
    /// <returns> Returns whether the enum member is contained in the dictionary. </returns>
    internal bool IsKnownEnumMember(string enumMemberName)
    {
        // The lists of all files are searched, since AddEnumMember keys them by file name.
        foreach (List<string> fileEnumMembers in enumMembers.Values)
        {
            if (fileEnumMembers.Contains(enumMemberName))
                return true;
        }
        return false;
    }
    
    /// <summary>
    /// Registers the delegates, classes, static classes and enums of the given file that are declared in the given type.
    /// </summary>
    /// <param name="typeName"> The type name. </param>
    /// <param name="fileName"> The file name that is requesting the data. </param>
    /// <param name="targetFileName"> The other file name. </param>
    /// <param name="bothWays"> Whether the registration applies both ways. </param>
    /// <returns> Returns whether a matching declaring type was found. </returns>
    internal bool RegisterNestedTypes(string typeName, string fileName, string targetFileName, bool bothWays)
    {
        // The first containing type that qualifies is remembered across all four collections.
        // After that, only entries whose containing type equals it exactly are registered.
        string currentClassNameFound = "";
        if (delegates.ContainsKey(fileName))
        {
            Dictionary<string, MemberEntry> fileDelegates = delegates[fileName];
            foreach (string key in fileDelegates.Keys)
            {
                // A word-level containment check is a cheap prefilter before the exact or
                // qualified comparison.
                if (StringHelper.IndexOfWord(fileDelegates[key].ContainingTypeName, typeName) > -1)
                {
                    bool be_at_declaration_level;
                    if (currentClassNameFound.Length > 0)
                    {
                        if (fileDelegates[key].ContainingTypeName == currentClassNameFound)
                            be_at_declaration_level = true;
                        else
                            be_at_declaration_level = false;
                    }
                    else if (NameMatcher.IsQualifiedMatch(typeName, fileDelegates[key].ContainingTypeName))
                    {
                        be_at_declaration_level = true;
                        currentClassNameFound = fileDelegates[key].ContainingTypeName;
                    }
                    else
                        be_at_declaration_level = false;

                    if (be_at_declaration_level)
                        ConversionContext.AddDelegate(fileDelegates[key], targetFileName, bothWays);
                }
            }
        }
        if (classes.ContainsKey(fileName))
        {
            Dictionary<string, MemberEntry> fileClasses = classes[fileName];
            foreach (string key in fileClasses.Keys)
            {
                if (StringHelper.IndexOfWord(fileClasses[key].ContainingTypeName, typeName) > -1)
                {
                    bool be_at_declaration_level;
                    if (currentClassNameFound.Length > 0)
                    {
                        if (fileClasses[key].ContainingTypeName == currentClassNameFound)
                            be_at_declaration_level = true;
                        else
                            be_at_declaration_level = false;
                    }
                    else if (NameMatcher.IsQualifiedMatch(typeName, fileClasses[key].ContainingTypeName))
                    {
                        be_at_declaration_level = true;
                        currentClassNameFound = fileClasses[key].ContainingTypeName;
                    }
                    else
                        be_at_declaration_level = false;

                    if (be_at_declaration_level)
                        ConversionContext.AddClass(fileClasses[key], targetFileName, bothWays);
                }
            }
        }
        if (staticClasses.ContainsKey(fileName))
        {
            Dictionary<string, MemberEntry> static_classes = staticClasses[fileName];
            foreach (string key in static_classes.Keys)
            {
                if (StringHelper.IndexOfWord(static_classes[key].ContainingTypeName, typeName) > -1)
                {
                    bool be_at_declaration_level;
                    if (currentClassNameFound.Length > 0)
                    {
                        if (static_classes[key].ContainingTypeName == currentClassNameFound)
                            be_at_declaration_level = true;
                        else
                            be_at_declaration_level = false;
                    }
                    else if (NameMatcher.IsQualifiedMatch(typeName, static_classes[key].ContainingTypeName))
                    {
                        be_at_declaration_level = true;
                        currentClassNameFound = static_classes[key].ContainingTypeName;
                    }
                    else
                        be_at_declaration_level = false;

                    if (be_at_declaration_level)
                        ConversionContext.AddStaticClass(static_classes[key], targetFileName, bothWays);
                }
            }
        }
        if (enums.ContainsKey(fileName))
        {
            Dictionary<string, EnumEntry> fileEnums = enums[fileName];
            foreach (string key in fileEnums.Keys)
            {
                if (StringHelper.IndexOfWord(fileEnums[key].ContainingTypeName, typeName) > -1)
                {
                    bool be_at_declaration_level;
                    if (currentClassNameFound.Length > 0)
                    {
                        if (fileEnums[key].ContainingTypeName == currentClassNameFound)
                            be_at_declaration_level = true;
                        else
                            be_at_declaration_level = false;
                    }
                    else if (NameMatcher.IsQualifiedMatch(typeName, fileEnums[key].ContainingTypeName))
                    {
                        be_at_declaration_level = true;
                        currentClassNameFound = fileEnums[key].ContainingTypeName;
                    }
                    else
                        be_at_declaration_level = false;

                    if (be_at_declaration_level)
                        ConversionContext.AddEnum(fileEnums[key], targetFileName);
                }
            }
        }
        // True once any declaring type matched, even if only one entry was registered.
        return currentClassNameFound.Length > 0;
    }

    /// <summary>
    /// Gets the Java name of the enum with the given name in the given file.
    /// </summary>
    /// <param name="fileName"> The file name. </param>
    /// <param name="enumName"> The enum name. </param>
    /// <returns> Returns the Java name of the enum, or an empty string. </returns>
    internal string GetEnumJavaName(string fileName, string enumName)
    {
        // When the file is known but lacks the enum, the search stops there. The qualified-name
        // search over other files runs only for unknown file names, and it stops at the first
        // matching file.
        if (enums.ContainsKey(fileName))
        {
            if (enums[fileName].ContainsKey(enumName))
                return enums[fileName][enumName].JavaName;
        }
        else
        {
            foreach (string file_name in enums.Keys)
                if (NameMatcher.IsQualifiedMatch(fileName, file_name))
                {
                    if (enums[file_name].ContainsKey(enumName))
                        return enums[file_name][enumName].JavaName;
                    else
                        break;
                }
        }
        return "";
    }

    /// <summary>
    /// Outputs whether the given member is known, and gets the parts of its type name.
    /// </summary>
    /// <param name="usageScope"> The scope where the member is used. </param>
    /// <param name="typeName"> The member's type name. </param>
    /// <param name="resolvedTypeName"> The member's resolved type name. </param>
    /// <param name="memberName"> The member name. </param>
    /// <param name="typePrefix"> The first part of the type name. </param>
    /// <param name="typeArguments"> The middle part of the type name. </param>
    /// <param name="typeSuffix"> The last part of the type name. </param>
    /// <param name="constantsOnly"> Whether only constants are considered. </param>
    /// <returns> Returns whether the member is known. </returns>
    internal bool TryGetMemberType(string usageScope, string typeName, ref string resolvedTypeName, string memberName, out string typePrefix, out string typeArguments, out string typeSuffix, bool constantsOnly)
    {
        typePrefix = "";
        typeArguments = "";
        typeSuffix = "";

        // An empty usage scope returns false before lookup. FindMember would also reject it.
        if (usageScope.Length == 0)
            return false;

        bool isHidden;
        MemberEntry result = FindMember(usageScope, MemberKind.None, typeName, ref resolvedTypeName, memberName, constantsOnly, out isHidden);

        if (result != null)
        {
            // Constants and hidden members take their parts from the stored type strings. If that
            // fails, the code falls through to the declaration defaults at the end.
            if (constantsOnly || isHidden)
            {
                string outerType1;
                string innerType;
                string outerType2;
                if (TryGetTypeParts(result, out outerType1, out innerType, out outerType2))
                {
                    typePrefix = outerType1;
                    typeArguments = innerType;
                    typeSuffix = outerType2;

                    return true;
                }
            }
            else if (result.Declaration.GenericInfo.TypeParameterIndex > -1)
            {
                string outerType1;
                string innerType;
                string outerType2;
                if (GenericTypeConverter.TryGetGenericTypeParts(usageScope, result.Declaration, out outerType1, out innerType, out outerType2))
                {
                    typePrefix = outerType1;
                    typeArguments = innerType;
                    typeSuffix = outerType2;

                    return true;
                }
            }
            else
            {
                string outerType1;
                string innerType;
                string outerType2;
                // A member tied to a generic parameter position takes its type from the matching
                // type argument of typeName. This needs a non-empty resolved type name.
                if (result.GenericInfo.ParameterPosition > -1 && resolvedTypeName != null && resolvedTypeName.Length > 0 && GenericTypeConverter.TryGetTypeArgumentParts(typeName, result.GenericInfo.ParameterPosition, out outerType1, out innerType, out outerType2))
                {
                    typePrefix = outerType1;
                    typeArguments = innerType;
                    typeSuffix = outerType2;

                    return true;
                }
            }

            // The fallback puts the Java, C# and qualified type names into the prefix, arguments
            // and suffix outputs, in that order.
            typePrefix = result.Declaration.JavaTypeName;
            typeArguments = result.Declaration.CSharpTypeName;
            typeSuffix = result.Declaration.QualifiedTypeName;

            return true;
        }
        return false;
    }

    /// <summary>
    /// Outputs whether the given member is a constant that is not read only.
    /// </summary>
    /// <param name="usageScope"> The scope where the member is used. </param>
    /// <param name="typeName"> The member's type name. </param>
    /// <param name="resolvedTypeName"> The member's resolved type name. </param>
    /// <param name="memberName"> The member name. </param>
    /// <param name="constantsOnly"> Whether only constants are considered. </param>
    /// <returns> Returns whether the member is a constant. </returns>
    internal bool IsConstantMember(string usageScope, string typeName, ref string resolvedTypeName, string memberName, bool constantsOnly)
    {
        bool isHidden;
        MemberEntry type = FindMember(usageScope, MemberKind.None, typeName, ref resolvedTypeName, memberName, constantsOnly, out isHidden);

        if (type != null && type.Declaration != null)
        {
            // With constantsOnly, the parent declaration decides. A read-only field is never
            // reported as a constant.
            if (constantsOnly && type.Declaration.Parent != null)
                return type.Declaration.Parent.IsConstant && !type.Declaration.Parent.IsReadOnlyField;
            else
                return type.Declaration.IsConstant && !type.Declaration.IsReadOnlyField;
        }
        return false;
    }

    /// <summary>
    /// Finds the stored member with the given name that matches the usage scope, kind and type.
    /// </summary>
    /// <param name="usageScope"> The scope where the member is used. </param>
    /// <param name="kind"> The member kind to search for, or None for any kind. </param>
    /// <param name="typeName"> The type name of the object the member belongs to. </param>
    /// <param name="resolvedTypeName"> The resolved type name, resolved here when null. </param>
    /// <param name="memberName"> The member name. </param>
    /// <param name="constantsOnly"> Whether only constants are considered. </param>
    /// <param name="isHidden"> Whether the found member is hidden in the usage scope. </param>
    /// <returns> Returns the member object, when found. </returns>
    private MemberEntry FindMember(string usageScope, MemberKind kind, string typeName, ref string resolvedTypeName, string memberName, bool constantsOnly, out bool isHidden)
    {
        // Cleared first so every early return below reports the member as not hidden.
        isHidden = false;

        if (members == null || members.Count == 0)
            return null;

        if (usageScope.Length == 0)
            return null;

        List<MemberEntry> types;
        // A name with no exact entry is retried without its first three characters when it starts
        // with the getter prefix word, so a getter-style call can find the property stored under
        // its bare name. The length check keeps the substring non-empty.
        if (members.ContainsKey(memberName))
            types = members[memberName];
        else
        {
            string prefix = JavaNames.GetterPrefix;
            if (memberName.Length > 3 && StringHelper.StartsWithWord(memberName, prefix) && members.ContainsKey(memberName.Substring(3)))
                types = members[memberName.Substring(3)];
            else
                return null;
        }

        // The first entry that passes every test wins, so entries added earlier for the same name
        // take precedence over later ones.
        for (int n = 0; n < types.Count; n++)
        {
            if (kind == MemberKind.None || kind == types[n].Kind)
            {
                bool hidden;
                if (MemberMatcher.IsMatch(usageScope, types[n].Kind, memberName, types[n].Scope, types[n].Scope, true, out hidden))
                {
                    if (!constantsOnly || types[n].Declaration.IsConstant)
                    {
                        // A hidden member is still accepted when it is a read-only field or a
                        // constant; callers then see isHidden set to true.
                        if (!hidden || types[n].Declaration.IsReadOnlyField || types[n].Declaration.IsConstant)
                        {
                            // Static members are matched against the type name as written, while
                            // instance members are matched against the resolved type name.
                            if (types[n].IsStatic)
                            {
                                if (NameMatcher.IsQualifiedMatch(typeName, types[n].ContainingTypeName))
                                {
                                    isHidden = hidden;
                                    return types[n];
                                }
                            }
                            else
                            {
                                // The type name is resolved at most once per call and written back
                                // through the ref argument, so callers that pass null get the
                                // resolved name and later calls can reuse it.
                                if (resolvedTypeName == null)
                                    resolvedTypeName = TypeResolver.ResolveTypeName(typeName, true);

                                // An empty resolved name never matches an instance member.
                                if (resolvedTypeName.Length > 0 && NameMatcher.IsQualifiedMatch(resolvedTypeName, types[n].ContainingTypeName))
                                {
                                    isHidden = hidden;
                                    return types[n];
                                }
                            }
                        }
                    }
                }
            }
        }

        return null;
    }

    /// <summary>
    /// Try and create the outputted strings from the appropriate type object.
    /// </summary>
    /// <returns> Returns whether or not it can retrieve the strings. </returns>
    private bool TryGetTypeParts(MemberEntry member, out string typePrefix, out string typeArguments, out string typeSuffix)
    {
        typePrefix = "";
        typeArguments = "";
        typeSuffix = "";

        string javaTypeName = member.Declaration.JavaTypeName;
        string qualifiedTypeName = member.Declaration.QualifiedTypeName;
        string csharpTypeName = member.Declaration.CSharpTypeName;

        // The checks run in order of preference. A qualified name returns only the Java name as
        // the prefix. Otherwise the C# name is converted and split into three parts. Otherwise the
        // member's own type name is used.
        if (qualifiedTypeName.Length > 0)
        {
            typePrefix = javaTypeName;
            return true;
        }
        else if (csharpTypeName.Length > 0)
        {
            string typeName = GenericTypeConverter.GetJavaTypeName(csharpTypeName);
            if (typeName.Length > 0)
            {
                TypeNameHelper.SplitTypeName(typeName, out typePrefix, out typeArguments, out typeSuffix);
                return true;
            }
        }
        else if (member.TypeName.Length > 0)
        {
            typePrefix = member.TypeName;
            return true;
        }
        return false;
    }

    private Dictionary<string, List<GenericTypeEntry>> genericTypes = new Dictionary<string, List<GenericTypeEntry>>();
    private Dictionary<string, List<string>> enumTypes = new Dictionary<string, List<string>>();
    private Dictionary<string, List<string>> enumMembers = new Dictionary<string, List<string>>();
    private Dictionary<string, List<IndexerInfo>> indexers = new Dictionary<string, List<IndexerInfo>>();
    private Dictionary<string, List<string>> indexerTypesByFile = new Dictionary<string, List<string>>();
    private Dictionary<string, List<MemberEntry>> members = new Dictionary<string, List<MemberEntry>>();
    private Dictionary<string, Dictionary<string, MemberEntry>> staticClasses = new Dictionary<string, Dictionary<string, MemberEntry>>();
    private Dictionary<string, Dictionary<string, MemberEntry>> classes = new Dictionary<string, Dictionary<string, MemberEntry>>();
    private Dictionary<string, Dictionary<string, MemberEntry>> delegates = new Dictionary<string, Dictionary<string, MemberEntry>>();
    private Dictionary<string, Dictionary<string, EnumEntry>> enums = new Dictionary<string, Dictionary<string, EnumEntry>>();
}
