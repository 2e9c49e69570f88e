using System;
using System.Collections.Generic;

/// <summary>
/// The type facts JavaType reads under this name: the members of a type of the converted code that
/// are rewritten as get/set method calls (a ConstantConvertedToMethodCall each, filled by the
/// member scan under the type's name), and whether a Java name names a library type.
/// </summary>
internal static partial class TypeConversions
{
    internal static Dictionary<string, List<ConstantConvertedToMethodCall>> ConvertedConstants = new Dictionary<string, List<ConstantConvertedToMethodCall>>();

    internal static List<ConstantConvertedToMethodCall> GetConvertedConstants(string typeName)
    {
        List<ConstantConvertedToMethodCall> constants;
        return ConvertedConstants.TryGetValue(typeName, out constants) ? constants : null;
    }

    /// <summary>
    /// A Java library type is one the type map gave a "java." name, such as "java.util.ArrayList".
    /// </summary>
    internal static bool IsKnownJavaType(string javaTypeName)
    {
        return javaTypeName.StartsWith("java.", StringComparison.Ordinal);
    }
}
