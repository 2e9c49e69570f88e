// The context of the type being converted under the name Method_AST reads it by; each member
// calls TypeInfo_2. The class path is the chain of enclosing types, so a dot in it means a nested
// type.
internal partial class ConversionContext
{
    internal static string CurrentClassFullName => TypeInfo_2.QualifiedTypeName;
    internal static string CurrentClassPath => TypeInfo_2.FullTypeName;
    internal static string CurrentNamespace => TypeInfo_2.FullNamespace;
    internal static int ClassNestingLevel => TypeInfo_2.TypeCount - 1;
    internal static string GetCurrentClassName() => TypeInfo_2.CurrentType;

    /// <summary>
    /// Where the named type stands among the type parameters of the current type: itself, or as
    /// the element type of its type arguments; -1 for none.
    /// </summary>
    internal static void ResolveTypeIndices(string typeName, string typeArguments, out int typeIndex, out int typeArgumentIndex) => JavaConverter.GenericTypeIndexing.FindTypeParameter(TypeInfo_2.TypeParameters, typeName, typeArguments, out typeIndex, out typeArgumentIndex);

    /// <summary>
    /// The type argument at the index that the current type passes to its base class, as the
    /// type scans recorded it ("" when there is none), e.g. "int" at 0 for "class A : List&lt;int&gt;".
    /// </summary>
    internal static string GetGenericArgument(int index)
    {
        string fullName;
        KnownType type = CodeDetails.FindType(TypeInfo_2.CurrentType, out fullName, TypeInfo_2.FullNamespace, new System.Collections.Generic.List<System.Collections.Generic.List<string>>());
        if (type == null || type.BaseClass == null)
            return "";
        return JavaConverter.GenericTypeIndexing.GetTypeArgument(type.BaseClass.TypeArguments, index);
    }
}
