using System;
using System.Collections.Generic;

/// <summary>
/// The types of one referenced assembly and their members, as AssemblyReference loads them by
/// reflection (NamespaceApiClasses in ApiAssembly's build). Types are kept by lookup (full) name
/// and number of type arguments; members are kept per type under the type's Java (simple) name,
/// which is the name AssemblyReference adds them under. A qualifier in code is looked up as a
/// full name first, then as a simple name, then inside the mapped namespace when one is given.
/// </summary>
internal class _g1173
{
    private Dictionary<string, _g1578> types = new Dictionary<string, _g1578>();
    private Dictionary<string, string> javaNames = new Dictionary<string, string>();
    private Dictionary<string, string> lookupNames = new Dictionary<string, string>();
    private HashSet<string> enums = new HashSet<string>();
    private HashSet<string> structs = new HashSet<string>();
    private Dictionary<string, string> baseTypes = new Dictionary<string, string>();
    private Dictionary<string, List<Copyright_LorriVik_g1580>> fields = new Dictionary<string, List<Copyright_LorriVik_g1580>>();
    private Dictionary<string, List<Copyright_LorriVik_g1580>> properties = new Dictionary<string, List<Copyright_LorriVik_g1580>>();
    private Dictionary<string, List<Copyright_LorriVik_g1580>> methods = new Dictionary<string, List<Copyright_LorriVik_g1580>>();
    private Dictionary<string, List<Copyright_LorriVik_g1580>> orderedMembers = new Dictionary<string, List<Copyright_LorriVik_g1580>>();

    private static string TypeKey(string lookupName, int genericCount)
    {
        return lookupName + "`" + genericCount;
    }

    /// <summary>
    /// Registers a type by its lookup name and number of type arguments. The first registration of
    /// a key is kept.
    /// </summary>
    internal void _g1063(string lookupName, string javaName, int genericCount)
    {
        string key = TypeKey(lookupName, genericCount);
        if (!types.ContainsKey(key))
        {
            _g1578 type = new _g1578();
            type.Copyright_LorriVik_g1190 = new List<_g1194>();
            types.Add(key, type);
        }
        if (!javaNames.ContainsKey(lookupName))
            javaNames.Add(lookupName, javaName);
        if (!lookupNames.ContainsKey(javaName))
            lookupNames.Add(javaName, lookupName);
    }

    internal void _g1186(string lookupName, string javaName)
    {
        enums.Add(lookupName);
    }

    internal void _g1184(string lookupName, string javaName)
    {
        structs.Add(lookupName);
    }

    /// <summary>
    /// Records the base type of a class, struct or interface, so that members declared in a base
    /// type are found through the derived type.
    /// </summary>
    internal void _g1182(Type type, string javaName, string lookupName, bool primaryIsNetStandard)
    {
        if (type.BaseType == null || baseTypes.ContainsKey(javaName))
            return;
        string baseName;
        string baseLookupName;
        _g551._g588(type, out baseName, out baseLookupName);
        if (baseName.Length > 0)
            baseTypes.Add(javaName, baseName);
    }

    /// <summary>
    /// The record of a type (its static members); null when the type is not registered.
    /// </summary>
    internal _g1578 _g274(string lookupName, int genericCount)
    {
        _g1578 type;
        if (types.TryGetValue(TypeKey(lookupName, genericCount), out type))
            return type;
        return null;
    }

    private static void AddMember(Dictionary<string, List<Copyright_LorriVik_g1580>> table, string key, Copyright_LorriVik_g1580 member)
    {
        List<Copyright_LorriVik_g1580> members;
        if (!table.TryGetValue(key, out members))
        {
            members = new List<Copyright_LorriVik_g1580>();
            table.Add(key, members);
        }
        members.Add(member);
    }

    /// <summary>
    /// The members that code may access, by member name.
    /// </summary>
    internal void _g1174(Copyright_LorriVik_g1580 member)
    {
        AddMember(orderedMembers, member._g524, member);
    }

    internal void Copyright_LorriVik_g1175(string javaName, Copyright_LorriVik_g1580 member)
    {
        AddMember(fields, javaName, member);
    }

    internal void _g1176(string javaName, Copyright_LorriVik_g1580 member, bool isAbstract)
    {
        AddMember(properties, javaName, member);
    }

    internal void _g1177(string javaName, Copyright_LorriVik_g1580 member, bool isAbstract)
    {
        AddMember(methods, javaName, member);
    }

    /// <summary>
    /// The Java name a type name stands for: the name itself when members are kept under it, else
    /// the Java name of the lookup name.
    /// </summary>
    private string JavaNameOf(string typeName)
    {
        if (typeName == null || typeName.Length == 0)
            return null;
        string javaName;
        if (javaNames.TryGetValue(typeName, out javaName))
            return javaName;
        if (lookupNames.ContainsKey(typeName))
            return typeName;
        return null;
    }

    /// <summary>
    /// The member of the given name declared by the type or one of its base types.
    /// </summary>
    private Copyright_LorriVik_g1580 FindMember(Dictionary<string, List<Copyright_LorriVik_g1580>> table, string typeName, string memberName)
    {
        string javaName = JavaNameOf(typeName);
        while (javaName != null)
        {
            List<Copyright_LorriVik_g1580> members;
            if (table.TryGetValue(javaName, out members))
            {
                foreach (Copyright_LorriVik_g1580 member in members)
                {
                    if (member._g524 == memberName)
                        return member;
                }
            }
            string baseName;
            if (!baseTypes.TryGetValue(javaName, out baseName) || baseName == javaName)
                break;
            javaName = JavaNameOf(baseName);
        }
        return null;
    }

    private Copyright_LorriVik_g1580 FindMember(string typeName, string memberName)
    {
        Copyright_LorriVik_g1580 member = FindMember(properties, typeName, memberName);
        if (member == null)
            member = FindMember(fields, typeName, memberName);
        if (member == null)
            member = FindMember(methods, typeName, memberName);
        return member;
    }

    /// <summary>
    /// The member of a qualified expression: the qualifier is taken as a type, by its own name or
    /// inside the mapped namespace. With a qualifier that must be a type (strict), only static
    /// members count.
    /// </summary>
    private Copyright_LorriVik_g1580 FindQualifiedMember(string memberName, ref string mappedNamespace, string qualifier, bool strict)
    {
        Copyright_LorriVik_g1580 member = FindMember(qualifier, memberName);
        if (member == null && mappedNamespace != null && mappedNamespace.Length > 0)
            member = FindMember(mappedNamespace + "." + qualifier, memberName);
        if (member != null && strict && !member._g1583)
            return null;
        return member;
    }

    internal bool _g68(string javaName, string methodName)
    {
        return FindMember(methods, javaName, methodName) != null;
    }

    internal bool _g81(string propertyOrMethodName)
    {
        return orderedMembers.ContainsKey(propertyOrMethodName);
    }

    internal bool _g82(string javaName, string methodName)
    {
        return FindMember(properties, javaName, methodName) != null || FindMember(methods, javaName, methodName) != null;
    }

    internal bool _g83(string propertyName)
    {
        foreach (List<Copyright_LorriVik_g1580> members in properties.Values)
        {
            foreach (Copyright_LorriVik_g1580 member in members)
            {
                if (member._g524 == propertyName)
                    return true;
            }
        }
        return false;
    }

    internal bool _g84(string javaName, string propertyName)
    {
        return FindMember(properties, javaName, propertyName) != null;
    }

    internal bool Copyright_LorriVik_g85(string fieldName)
    {
        foreach (List<Copyright_LorriVik_g1580> members in fields.Values)
        {
            foreach (Copyright_LorriVik_g1580 member in members)
            {
                if (member._g524 == fieldName)
                    return true;
            }
        }
        return false;
    }

    internal bool _g72(string javaName, string fieldName)
    {
        return FindMember(fields, javaName, fieldName) != null;
    }

    /// <summary>
    /// The fields of the given name of a type; null when there are none.
    /// </summary>
    internal List<_g523> _g73(string javaName, string fieldName)
    {
        List<_g523> found = null;
        string key = JavaNameOf(javaName);
        List<Copyright_LorriVik_g1580> members;
        if (key != null && fields.TryGetValue(key, out members))
        {
            foreach (Copyright_LorriVik_g1580 member in members)
            {
                if (member._g524 != fieldName)
                    continue;
                if (found == null)
                    found = new List<_g523>();
                found.Add(member);
            }
        }
        return found;
    }

    /// <summary>
    /// All fields of a type; null when there are none.
    /// </summary>
    internal List<_g523> _g74(string javaName)
    {
        string key = JavaNameOf(javaName);
        List<Copyright_LorriVik_g1580> members;
        if (key != null && fields.TryGetValue(key, out members))
            return new List<_g523>(members);
        return null;
    }

    internal bool _g102(string expression, string memberName, ref string mappedNamespace, string qualifier, out bool isStatic)
    {
        string typeArgument;
        return _g102(expression, memberName, ref mappedNamespace, qualifier, out isStatic, out typeArgument);
    }

    internal bool _g102(string expression, string memberName, ref string mappedNamespace, string qualifier, out bool isStatic, out string typeArgument)
    {
        Copyright_LorriVik_g1580 member = FindQualifiedMember(memberName, ref mappedNamespace, qualifier, false);
        if (member == null)
        {
            isStatic = false;
            typeArgument = "";
            return false;
        }
        isStatic = member._g1583;
        typeArgument = member.PropertyParentTypeName;
        return true;
    }

    internal bool _g103(string expression, string memberName, ref string mappedNamespace, string qualifier, bool strict)
    {
        return FindQualifiedMember(memberName, ref mappedNamespace, qualifier, strict) != null;
    }

    internal bool _g114(string expression, string memberName, string qualifier, ref string mappedNamespace, bool strict)
    {
        return FindQualifiedMember(memberName, ref mappedNamespace, qualifier, strict) != null;
    }

    /// <summary>
    /// The type of the member of a qualified expression, split into its name, type arguments and
    /// array suffix.
    /// </summary>
    internal bool _g116(string expression, string memberName, ref string mappedNamespace, string qualifier, out string typeName, out string typeArguments, out string arraySuffix, bool strict)
    {
        Copyright_LorriVik_g1580 member = FindQualifiedMember(memberName, ref mappedNamespace, qualifier, strict);
        if (member == null || member.PropertyParentTypeName.Length == 0)
        {
            typeName = "";
            typeArguments = "";
            arraySuffix = "";
            return false;
        }
        typeName = member.PropertyParentTypeName;
        typeArguments = member.PropertyParentTypeJavaName;
        arraySuffix = member.TypejavaArguments;
        return true;
    }

    /// <summary>
    /// Whether the namespace holds a type of the given name.
    /// </summary>
    internal bool _g1187(string expression, string namespaceName, string typeName, bool isMsCorLib)
    {
        return JavaNameOf(namespaceName + "." + typeName) != null;
    }

    internal bool _g118(string typeName, int genericCount)
    {
        string lookupName;
        return _g118(typeName, genericCount, out lookupName);
    }

    /// <summary>
    /// Whether a type of the given (full or Java) name and number of type arguments is registered;
    /// lookupName is its full name, or empty.
    /// </summary>
    internal bool _g118(string typeName, int genericCount, out string lookupName)
    {
        lookupName = _g104(typeName, genericCount);
        return lookupName.Length > 0;
    }

    internal string _g104(string typeName, int genericCount)
    {
        if (types.ContainsKey(TypeKey(typeName, genericCount)))
            return typeName;
        string lookupName;
        if (lookupNames.TryGetValue(typeName, out lookupName) && types.ContainsKey(TypeKey(lookupName, genericCount)))
            return lookupName;
        return "";
    }
}
