/// <summary>
/// The two tests Parameter (CSharpToJavaConverter/MethodClasses.cs) makes on its indexes, in the
/// order GenericTypeIndexing searches: _g737 whether the type is one of the declaring type's
/// generic parameters or arguments, _g738 whether it is one of the method's.
/// </summary>
internal partial class GenericTypeIndexes
{
	internal bool _g737 => TypeIndex > -1 || TypeArgIndex > -1;
	internal bool _g738 => MethodTypeIndex > -1 || MethodTypeArgIndex > -1;
}
