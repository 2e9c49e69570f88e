/// <summary>
/// The name MemberConversions uses for the wrapper and helper-class tables of TargetSnippets; each
/// member calls the existing one. RemoveNullableMarker has no counterpart and is written here.
/// </summary>
internal static class JavaTypeMapper
{
    internal static string GetUnboxingMethod(string wrapperType) { return Java_Target.TargetSnippets.GetUnboxingMethod(wrapperType); }
    internal static string GetDefaultValue(string typeName) { return Java_Target.TargetSnippets.GetWrapperDefaultValue(Java_Target.TargetSnippets.GetWrapperTypeName(typeName)); }
    internal static string GetArrayHelperClass(string elementType, out HelperClass helperClass) { return Java_Target.TargetSnippets.GetPrimitiveListsHelperClass(elementType, out helperClass); }

    /// <summary>
    /// Gives the underlying type of a nullable type: "int?" and "Nullable&lt;int&gt;" both give
    /// "int". Any other name is left as it is.
    /// </summary>
    internal static void RemoveNullableMarker(ref string typeName)
    {
        typeName = typeName.Trim();
        if (typeName.EndsWith("?"))
        {
            typeName = typeName.Substring(0, typeName.Length - 1).TrimEnd();
            return;
        }

        string baseName, typeArguments, arraySuffix;
        CSharpToJavaConverter.ParsingHelper.SplitTypeName(typeName, out baseName, out typeArguments, out arraySuffix);
        if ((baseName == "Nullable" || baseName == "System.Nullable") && typeArguments.Length > 0 && arraySuffix.Length == 0)
        {
            typeName = JavaConverter.GenericTypeIndexing.GetElementTypeArgument(typeArguments);
        }
    }
}
