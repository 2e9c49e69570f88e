/// <summary>
/// The state of the type scan under the name the declaration records of CSharpToJavaConverter
/// (TypeClasses.cs, MethodClasses.cs, ExpressionInfo.cs) read it by: _g1152 the package of the
/// code being converted, which is its namespace. Each member reads the existing one.
/// </summary>
internal static partial class _g1112
{
	internal static string _g1152 => ConversionContext.CurrentNamespace;
}
