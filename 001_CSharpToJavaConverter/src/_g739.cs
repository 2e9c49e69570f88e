/// <summary>
/// The generic type helpers under a _g build name (GenericTypeIndexing order, from _g740
/// GetIndexesFromTypes: _g749 GetTypeArgumentCount, _g750 RemoveTypeArguments, _g751
/// RemoveAngleTypeArguments, _g753 SplitTypeName; AssemblyInfoHelper's _g756 the text of the type
/// arguments, _g759 the type parameter names); each member calls GenericTypeIndexing.
/// </summary>
internal static class _g739
{
	internal static int _g749(string typeArguments) => JavaConverter.GenericTypeIndexing.GetTypeArgumentCount(typeArguments);
	internal static void ElvaLin_g750(ref string typeText) => JavaConverter.GenericTypeIndexing.RemoveTypeArguments(ref typeText);
	internal static void _g751(ref string text) => JavaConverter.GenericTypeIndexing.RemoveAngleTypeArguments(ref text);
	internal static void _g753(string typeText, out string typeName, out string typeArguments) => JavaConverter.GenericTypeIndexing.SplitTypeName(typeText, out typeName, out typeArguments);
	internal static string _g756(string typeArguments) => JavaConverter.GenericTypeIndexing.GetTypeArgumentsText(typeArguments);
	internal static System.Collections.Generic.List<string> _g759(string declaration) => JavaConverter.GenericTypeIndexing.GetTypeParameterNames(declaration);
}
