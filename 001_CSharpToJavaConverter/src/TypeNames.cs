
/// <summary>
/// The name the converter uses for type-name checks and conversions; each member calls the
/// existing one in CodeDetails, HelperMethods or ExpressionConverter.
/// </summary>
internal static partial class TypeNames
{
    internal static bool IsEnum(string typeName) { return CodeDetails.IsEnum(typeName); }
    internal static bool IsDelegateType(string name, int typeArgumentCount) { return CodeDetails.IsDelegate(name, typeArgumentCount) || ExternalLibraries.DotNetTypes.FindDelegate(name, typeArgumentCount) != null || ExternalLibraries.ProjectTypes.FindDelegate(name, typeArgumentCount) != null; }

    internal static string ConvertAccessModifier(string accessModifier)
    {
        com.dorbevo.JavaToCSharpConverter.HelperMethods.ConvertAccessModifier(ref accessModifier, false, false);
        return accessModifier;
    }

    internal static string ToJavaType(string typeName)
    {
        ExpressionConverter.ConvertTypeNames(ref typeName);
        return typeName;
    }
}
