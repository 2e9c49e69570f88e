/// <summary>
/// The name TargetSnippets uses for the type knowledge the conversion holds: the framework and
/// referenced-assembly type stores of TargetLanguage (_g456._g457 and _g458 in the _g build) and the
/// struct check of the converted code's types (CodeDetails); each member calls the existing one.
/// </summary>
internal static class ReferencedTypes
{
    internal static AssemblyTypes Framework { get { return TargetLanguage.FrameworkTypes; } }
    internal static AssemblyTypes References { get { return TargetLanguage.ReferencedTypes; } }
    internal static bool IsStruct(string typeName) { return CodeDetails.IsStruct(typeName); }
}
