using System.Collections.Generic;

/// <summary>
/// The types the type scans found in the converted code, as JavaType asks for them: the type under
/// a name (TypeRegistry), and its declared operators as overloads. A ProjectTypeInfo is the
/// scans' KnownType.
/// </summary>
internal static class ProjectTypeTable
{
    internal static bool TryGetType(string typeName, out ProjectTypeInfo typeInfo)
    {
        typeInfo = TypeRegistry.FindType(typeName, 0);
        return typeInfo != null;
    }

    /// <summary>
    /// The operators the type declares, or null. A type of the converted code sets
    /// skipEqualityOperatorTest, since its own declarations say which operators it has.
    /// </summary>
    internal static List<OperatorOverload> GetOperatorOverloads(string typeName, string namespaceName, out bool skipEqualityOperatorTest)
    {
        KnownType type = TypeRegistry.FindType(typeName, 0);
        skipEqualityOperatorTest = type != null;
        if (type == null || type.Operators == null)
            return null;
        List<OperatorOverload> overloads = new List<OperatorOverload>();
        foreach (OperatorInfo declared in type.Operators)
            // Called as the static method the declaration becomes (ConvertOperatorMethodName), not as equals.
            overloads.Add(new OperatorOverload(declared.Operator, declared.Operator.ToString(), true));
        return overloads;
    }
}
