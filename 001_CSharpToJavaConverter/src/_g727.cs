/// <summary>
/// The generic type helpers under a _g build name (GenericTypeIndexing, as _g739); each member
/// calls GenericTypeIndexing.
/// </summary>
internal static class _g727
{
    internal static bool _g731(bool fromInvocation, string typeArgs, GenericTypeIndexes indexes, string methodText, ref string typeName, ref string genericArgs, ref string typeSuffix) { return JavaConverter.GenericTypeIndexing.ResolveType(fromInvocation, typeArgs, indexes, methodText, ref typeName, ref genericArgs, ref typeSuffix); }
    internal static int _g737(string genericArgs) { return JavaConverter.GenericTypeIndexing.GetTypeArgumentCount(genericArgs); }
    internal static string _g744(string genericArgs) { return JavaConverter.GenericTypeIndexing.GetElementTypeArgument(genericArgs); }
}
