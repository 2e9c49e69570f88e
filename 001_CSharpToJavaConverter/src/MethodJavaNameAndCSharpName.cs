/// <summary>
/// A method java name and c sharp name as JavaType uses it, with the fields its callers read and set.
/// </summary>
internal class MethodJavaNameAndCSharpName
{
	internal string CSharpName;
	internal bool IsStatic;
	internal bool IsUncertain;
	internal string JavaName;
	internal int ParameterCount;
}
