using System.Collections.Generic;

/// <summary>
/// The type and base type names JavaType collects native methods for: the type itself and every
/// base type and interface the type scans found for it (TypeRegistry). Empty when the scans know
/// no base type.
/// </summary>
internal static partial class TypeHierarchy
{
    internal static List<string> GetTypeAndBaseTypeNames(string typeName, string typeArguments)
    {
        List<string> names = new List<string>();
        HashSet<BaseTypeInfo> baseTypes = TypeRegistry.GetBaseTypes(typeName, GenericTypeFunctions.GetTypeArguments(typeArguments));
        if (baseTypes.Count == 0)
            return names;
        names.Add(typeName);
        foreach (BaseTypeInfo baseType in baseTypes)
        {
            if (!names.Contains(baseType.Name))
                names.Add(baseType.Name);
        }
        return names;
    }
}
