using System.Collections.Generic;

/// <summary>
/// The interface test of a referenced assembly's interfaces (as ApiAssembly's build calls it, and
/// AssemblyReference under _g193's name): the interfaces are listed by Java (simple) name, each
/// with its full name and number of type parameters.
/// </summary>
internal static partial class TypeHierarchy
{
    /// <summary>
    /// A type name, simple or full and with or without type arguments, names an interface when an
    /// interface of that name has as many type parameters as the name has type arguments.
    /// </summary>
    internal static bool IsInterface(string typeName, Dictionary<string, List<_g1907>> interfaces)
    {
        string name;
        string typeArguments;
        JavaConverter.GenericTypeIndexing.SplitTypeName(typeName, out name, out typeArguments);
        int argumentCount = typeArguments.Length > 0 ? JavaConverter.GenericTypeIndexing.GetTypeArgumentCount(typeArguments) : 0;

        string simpleName = name.Substring(name.LastIndexOf('.') + 1);
        List<_g1907> candidates;
        if (!interfaces.TryGetValue(simpleName, out candidates))
            return false;

        foreach (_g1907 candidate in candidates)
        {
            if ((name == candidate.Javatypename || name == candidate.RefactoredTypeName) && candidate.GenericParamCount == argumentCount)
                return true;
        }
        return false;
    }
}
