using System.Collections.Generic;

/// <summary>
/// The type checks JavaType makes under this name: the Java name of a C# type or keyword
/// (TargetLanguage.ConvertTypeName), and the enum and delegate checks of the type scans (CodeDetails); a
/// delegate type's calls get a custom conversion.
/// </summary>
internal static partial class TypeHelper
{
    internal static bool IsKnownEnum(string typeName) => CodeDetails.IsEnum(typeName);
    internal static bool HasCustomConversion(string typeName, int typeArgumentCount) => CodeDetails.IsDelegate(typeName, typeArgumentCount);

    /// <summary>
    /// The mapped Java name, or the name itself when the type map has none, so "List" gives
    /// "java.util.ArrayList" and a project type keeps its name.
    /// </summary>
    internal static string GetJavaTypeNameFromCSharpName(string typeName)
    {
        string javaTypeName = TargetLanguage.ConvertTypeName(typeName);
        return javaTypeName.Length > 0 ? javaTypeName : typeName;
    }
}
