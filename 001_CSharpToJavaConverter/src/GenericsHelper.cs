/*
 * Forwards the generic type helpers the member tracker needs to JavaConverter.GenericTypeIndexing,
 * one call per member, so each result is exactly that of the called method.
 */
using System.Collections.Generic;

/// <summary>
/// The generic type helpers the member tracker (Method_AST) uses under this name; each member calls
/// GenericTypeIndexing.
/// </summary>
internal static class GenericsHelper
{
	internal static string InferTypeArguments(string text, int start, int end, List<ParameterInfo> parameters) => JavaConverter.GenericTypeIndexing.InferTypeArguments(text, start, end, parameters);
	/// <summary>
	/// The type name, generic arguments and array suffix are passed by ref, so the called method
	/// can replace the values the caller passed in.
	/// </summary>
	internal static void ResolveGenericType(bool fromInvocation, string typeArguments, MethodVariable indexes, string qualifier, ref string typeName, ref string genericArguments, ref string arraySuffix) => JavaConverter.GenericTypeIndexing.ResolveType(fromInvocation, typeArguments, indexes, qualifier, ref typeName, ref genericArguments, ref arraySuffix);
	internal static void SplitGenericType(string typeText, out string typeName, out string typeArguments) => JavaConverter.GenericTypeIndexing.SplitTypeName(typeText, out typeName, out typeArguments);
	internal static int CountTypeArguments(string typeArguments) => JavaConverter.GenericTypeIndexing.GetTypeArgumentCount(typeArguments);
}
