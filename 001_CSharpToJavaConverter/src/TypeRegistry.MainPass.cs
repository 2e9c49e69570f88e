using System;
using System.Collections.Generic;

// The main pass's lookups of the types the scans found (CodeDetails) and its handling of the
// aliases of using directives.
static partial class TypeRegistry
{
    internal static void ApplyAliases(ref string line, Dictionary<string, string> aliases) { MemberLookup.CsToJavaReplacements(ref line, aliases); }
    internal static void QualifyAliases(ref string line, Dictionary<string, string> aliases) { MemberLookup.Cs2JavaReverseReplacements(ref line, aliases); }

    /// <summary>
    /// The type the scans found under the name, in the current namespace; its full name is kept on
    /// it. Null for a type the source does not declare.
    /// </summary>
    internal static KnownType FindType(string name, int typeParameterCount)
    {
        string fullName;
        KnownType type = CodeDetails.FindType(name, out fullName, CodeContext.Namespace, new List<List<string>>());
        if (type != null)
        {
            type.FullName = fullName;
        }
        return type;
    }

    /// <summary>
    /// Adds the base types and interfaces of the type and, in turn, of each of them.
    /// </summary>
    internal static void CollectBaseTypes(string typeName, List<string> typeParameters, HashSet<BaseTypeInfo> baseTypes)
    {
        List<BaseTypeInfo> directBaseTypes = CodeDetails.GetBaseTypes(typeName);
        if (directBaseTypes == null)
            return;
        foreach (BaseTypeInfo baseType in directBaseTypes)
        {
            if (baseTypes.Add(baseType))
            {
                CollectBaseTypes(baseType.Name, null, baseTypes);
            }
        }
    }

    internal static HashSet<BaseTypeInfo> GetBaseTypes(string typeName, List<string> typeParameters)
    {
        HashSet<BaseTypeInfo> baseTypes = new HashSet<BaseTypeInfo>();
        CollectBaseTypes(typeName, typeParameters, baseTypes);
        return baseTypes;
    }
}
