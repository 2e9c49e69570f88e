// The context of the type being converted under the names MemberLookup (ExtensionMethods_cs.out.cs),
// SharedProjectHelper and CSharpTests read it by; each member calls TypeInfo_2, or the type scans
// (CodeDetails) and TargetLanguage for the source language, delegates and interfaces. The current type's name is its
// key, qualified by namespace and enclosing types; its scope is that key without the type itself.
internal partial class ConversionContext
{
    internal static string CurrentTypeName => TypeInfo_2.QualifiedTypeName;
    internal static string CurrentTypeKey => TypeInfo_2.QualifiedTypeName;
    internal static string CurrentInitialName => TypeInfo_2.FullNamespace;
    internal static int NamespaceDepth => TypeInfo_2.NamespaceCount;
    internal static int CurrentTypeParameterCount => TypeInfo_2.TypeParameters.Count;
    internal static CodeLanguage Language => TargetLanguage.SourceCodeType;
    internal static bool IsDelegateType(string typeName, int typeArgumentCount) => CodeDetails.IsDelegate(typeName, typeArgumentCount);
    internal static bool IsInterfaceName(string typeName) => TargetLanguage.IsInterface(typeName);

    /// <summary>
    /// The enclosing types of the current type, outermost first, e.g. "Outer" inside Outer.Inner;
    /// "" for a top-level type.
    /// </summary>
    internal static string CurrentOuterTypeNames
    {
        get
        {
            string typePath = TypeInfo_2.FullTypeName;
            int lastDot = typePath.LastIndexOf('.');
            return lastDot > -1 ? typePath.Substring(0, lastDot) : "";
        }
    }

    /// <summary>
    /// The namespace and enclosing types the current type is declared in, e.g. "A.B.Outer" for
    /// Outer.Inner in namespace A.B.
    /// </summary>
    internal static string CurrentScopeName
    {
        get
        {
            string outerTypeNames = CurrentOuterTypeNames;
            if (outerTypeNames.Length == 0)
                return TypeInfo_2.FullNamespace;
            if (NamespaceDepth == 0)
                return outerTypeNames;
            return TypeInfo_2.FullNamespace + "." + outerTypeNames;
        }
    }

    /// <summary>
    /// True when qualifiedName is name declared in the current type or one of its enclosing types,
    /// so that the bare name reaches it from here.
    /// </summary>
    internal static bool IsNestedTypeName(string name, string qualifiedName)
    {
        string scope = TypeInfo_2.QualifiedTypeName;
        string outerNamespace = TypeInfo_2.FullNamespace;
        while (name.Length > 0 && scope.Length > outerNamespace.Length)
        {
            if (qualifiedName == scope + "." + name)
                return true;
            int lastDot = scope.LastIndexOf('.');
            if (lastDot == -1)
                break;
            scope = scope.Substring(0, lastDot);
        }
        return false;
    }
}
