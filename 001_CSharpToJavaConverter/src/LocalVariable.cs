/// <summary>
/// A local variable as Converter uses it, with the fields its callers read and set.
/// </summary>
internal class LocalVariable
{
	internal string QualifiedTypeName;
	internal int StartIndex;
	internal string TypeName;
}
