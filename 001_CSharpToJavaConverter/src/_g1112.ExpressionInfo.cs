/// <summary>
/// The member of the type scan state ExpressionInfo (CSharpToJavaConverter/ExpressionInfo.cs) reads
/// besides those of _g1112.MethodClasses.cs: _g1127 where a declared type stands among the type
/// parameters of the method being read. It calls the existing one.
/// </summary>
internal static partial class _g1112
{
	internal static void _g1127(string typeName, string typeArguments, out int typeIndex, out int typeArgumentIndex) => MethodTypeParameters.FindIndexes(typeName, typeArguments, out typeIndex, out typeArgumentIndex);
}
