using System.Collections.Generic;

/// <summary>
/// The library types as JavaType asks about them (as _g456's two type stores in the _g524 build):
/// DotNet reads the referenced assemblies' store, Java the framework store, both held by
/// TargetLanguage. Each store also lists the types whose == and != compare values (its special
/// operators), so a comparison of two of them becomes an equals call.
/// </summary>
internal static class TypeLibraries
{
    internal static class DotNet
    {
        internal static bool IsEnumType(string typeName) => TargetLanguage.ReferencedTypes.IsEnum(typeName);
        internal static bool HasCustomConversion(string typeName) { bool isStatic; return TargetLanguage.ReferencedTypes.IsDelegate(typeName, out isStatic); }
        internal static List<ConstantConvertedToMethodCall> GetConvertedConstants(string typeName) => TypeConversions.GetConvertedConstants(typeName);

        internal static List<string> TypesWithEqualityOperators => TargetLanguage.ReferencedTypes.SpecialOperators;
    }

    internal static class Java
    {
        internal static List<string> TypesWithEqualityOperators => TargetLanguage.FrameworkTypes.SpecialOperators;
    }
}
