/// <summary>
/// A local type information as JavaType uses it, with the fields its callers read and set.
/// </summary>
internal class LocalTypeInformation
{
	internal string CSharpName;
}
