/// <summary>
/// The name ExpressionConverter uses for its checks on the names it is about to translate: a
/// name the code declares as a type, a variable or a method is not a .NET type name.
/// </summary>
internal static class TranslationHelper
{
    internal static bool IsUserDefinedType(string typeName) { return CodeDetails.IsKnownType(typeName); }

    /// <summary>
    /// True for a local variable or a field of the current class.
    /// </summary>
    internal static bool IsGenericMethod(string name)
    {
        bool isStatic;
        return SymbolTable.IsLocalVariable(name) || SymbolTable.IsCurrentClassVariable(name, out isStatic);
    }

    /// <summary>
    /// True for a method of the current class.
    /// </summary>
    internal static bool IsKeyValuePair(string name) { return z_a1309.z_a126(name); }
}
