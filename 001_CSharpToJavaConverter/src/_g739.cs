/// <summary>
/// The generic type helpers under a _g build name (GenericTypeIndexing order, from _g740
/// GetIndexesFromTypes: _g749 GetTypeArgumentCount, _g750 RemoveTypeArguments, _g751
/// RemoveAngleTypeArguments, _g753 SplitTypeName); each member calls GenericTypeIndexing.
/// </summary>
internal static class _g739
{
	internal static int _g749(string typeArguments) => JavaConverter.GenericTypeIndexing.GetTypeArgumentCount(typeArguments);
	internal static void ElvaLin_g750(ref string typeText) => JavaConverter.GenericTypeIndexing.RemoveTypeArguments(ref typeText);
	internal static void _g751(ref string text) => JavaConverter.GenericTypeIndexing.RemoveAngleTypeArguments(ref text);
	internal static void _g753(string typeText, out string typeName, out string typeArguments) => JavaConverter.GenericTypeIndexing.SplitTypeName(typeText, out typeName, out typeArguments);
}
