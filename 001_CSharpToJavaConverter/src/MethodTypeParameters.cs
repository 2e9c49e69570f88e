/// <summary>
/// The type parameters of the method being converted, read from the header CodeContext.EnterMethod
/// recorded.
/// </summary>
internal static class MethodTypeParameters
{
	/// <summary>
	/// Where the named type stands among them: itself, or as the element type of its type
	/// arguments; -1 for none.
	/// </summary>
	internal static void FindIndexes(string typeName, string typeArguments, out int typeIndex, out int typeArgumentIndex) => JavaConverter.GenericTypeIndexing.FindTypeParameter(JavaConverter.GenericTypeIndexing.GetTypeParameterNames(CSharpTests.GetMethodTypeParameters(TypeInfo_2.CurrentMember)), typeName, typeArguments, out typeIndex, out typeArgumentIndex);
}
