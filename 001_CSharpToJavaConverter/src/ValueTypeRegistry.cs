/// <summary>
/// The name TargetSnippets uses for the value-type check of the user's types: the enums, which get
/// a SIZE constant (as _g797._g819 asks _g287._g64); each member calls the existing one.
/// </summary>
internal static class ValueTypeRegistry
{
    internal static bool IsValueType(string typeName) { return CodeDetails.IsEnum(typeName); }
}
