/// <summary>
/// A _g build's name of CodeDetails (_g272.cs), the types declared in the converted code, as
/// LanguageSettings and AssemblyInfoHelper use it: _g82 enums, _g84 structs, ElvaLin_g255 delegates
/// by name and type parameter count.
/// </summary>
internal static class _g249
{
	internal static bool _g82(string name) => CodeDetails.IsEnum(name);
	internal static bool _g84(string name) => CodeDetails.IsStruct(name);
	internal static bool ElvaLin_g255(string name, int parameterCount) => CodeDetails.IsDelegate(name, parameterCount);
}
