/// <summary>
/// The generic type helpers under a _g build name (GenericTypeIndexing order, from _g740
/// GetIndexesFromTypes: _g749 GetTypeArgumentCount, _g750 RemoveTypeArguments, _g751
/// RemoveAngleTypeArguments, _g753 SplitTypeName; AssemblyInfoHelper's _g756 the text of the type
/// arguments, _g759 the type parameter names; AssemblyReference's Copyright_LorriVik_g740
/// GetIndexesFromTypes, _g741 InferTypeArguments, _g742 ResolveType, _g744 GetParameterIndexes);
/// each member calls GenericTypeIndexing.
/// </summary>
internal static class _g739
{
	// AssemblyReference passes the declaring type's type arguments before the method's; GenericTypeIndexing takes them the other way round.
	internal static GenericTypeIndexes Copyright_LorriVik_g740(System.Type[] typeGenericArgs, System.Type[] methodGenericArgs, string typeName, string genericArgs, string typeSuffix) => JavaConverter.GenericTypeIndexing.GetIndexesFromTypes(methodGenericArgs, typeGenericArgs, typeName, genericArgs, typeSuffix);
	internal static string _g741(string text, int start, int end, System.Collections.Generic.List<ParameterGenericData> parameters) => JavaConverter.GenericTypeIndexing.InferTypeArguments(text, start, end, parameters);
	internal static bool _g742(bool fromInvocation, string typeArgs, GenericTypeIndexes indexes, string methodText, ref string typeName, ref string genericArgs, ref string typeSuffix) => JavaConverter.GenericTypeIndexing.ResolveType(fromInvocation, typeArgs, indexes, methodText, ref typeName, ref genericArgs, ref typeSuffix);
	internal static bool _g744(System.Reflection.ParameterInfo parameter, string typeName, string genericArgs, string typeSuffix, System.Type[] methodGenericArgs, System.Type[] typeGenericArgs, out int typeIndex, out int typeArgIndex, out int methodTypeIndex, out int methodTypeArgIndex) => JavaConverter.GenericTypeIndexing.GetParameterIndexes(parameter, typeName, genericArgs, typeSuffix, typeGenericArgs, methodGenericArgs, out typeIndex, out typeArgIndex, out methodTypeIndex, out methodTypeArgIndex);
	internal static int _g749(string typeArguments) => JavaConverter.GenericTypeIndexing.GetTypeArgumentCount(typeArguments);
	internal static void ElvaLin_g750(ref string typeText) => JavaConverter.GenericTypeIndexing.RemoveTypeArguments(ref typeText);
	internal static void _g751(ref string text) => JavaConverter.GenericTypeIndexing.RemoveAngleTypeArguments(ref text);
	internal static void _g753(string typeText, out string typeName, out string typeArguments) => JavaConverter.GenericTypeIndexing.SplitTypeName(typeText, out typeName, out typeArguments);
	internal static string _g756(string typeArguments) => JavaConverter.GenericTypeIndexing.GetTypeArgumentsText(typeArguments);
	internal static System.Collections.Generic.List<string> _g759(string declaration) => JavaConverter.GenericTypeIndexing.GetTypeParameterNames(declaration);
}
