using System;
using System.Collections.Generic;

/// <summary>
/// The type facts JavaType reads under this name: the members of a type of the converted code that
/// are rewritten as get/set method calls (a ConstantConvertedToMethodCall each: the indexers that
/// pass 0 of the type scans records under the type's full name, Copyright_LorriVik_g700), and
/// whether a Java name names a library type.
/// </summary>
internal static partial class TypeConversions
{
    internal static List<ConstantConvertedToMethodCall> GetConvertedConstants(string typeName)
    {
        string fullName = CodeDetails.GetFullTypeName(typeName);
        List<IndexerInfo> indexers = fullName.Length > 0 ? Copyright_LorriVik_g700.GetIndexers(fullName) : null;
        // Other types take TargetSnippets' indexers (the other JavaType, _g1983, reads _g797's):
        // the built-in Item of the list and dictionary types, Chars of StringBuilder, then the
        // symbol table's and the type stores'.
        if (indexers == null)
            indexers = Java_Target.TargetSnippets.GetIndexers(typeName);
        if (indexers == null)
            return null;
        List<ConstantConvertedToMethodCall> constants = new List<ConstantConvertedToMethodCall>();
        foreach (IndexerInfo indexer in indexers)
            constants.Add(new ConstantConvertedToMethodCall(indexer.Name, indexer.ParameterCount, "", indexer.TypeName, -1, ""));
        return constants;
    }

    /// <summary>
    /// A Java library type is one the type map gave a "java." name, such as "java.util.ArrayList".
    /// </summary>
    internal static bool IsKnownJavaType(string javaTypeName)
    {
        return javaTypeName.StartsWith("java.", StringComparison.Ordinal);
    }
}
