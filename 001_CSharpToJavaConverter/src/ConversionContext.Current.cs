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
}
