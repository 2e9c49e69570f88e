/// <summary>
/// The Java target snippets under the name AssemblyInfoHelper uses (Java_Target.TargetSnippets):
/// _g73 the indexers of a type, _g838 the wrapper class of a primitive type. Each member calls the
/// existing one.
/// </summary>
internal static class _g799
{
	internal static System.Collections.Generic.List<IndexerInfo> _g73(string typeName) => Java_Target.TargetSnippets.GetIndexers(typeName);
	internal static string _g838(PrimitiveType type) => Java_Target.TargetSnippets.GetWrapperTypeName(type);
}
