/// <summary>
/// An using type alias as CSharpToJavaContext uses it, with the fields its callers read and set.
/// </summary>
internal class UsingTypeAlias
{
	internal string className;
	internal string typeArguments;

	// The name JavaType reads the class name under (its LocalTypeInformation).
	internal ref string CSharpName => ref className;
}
