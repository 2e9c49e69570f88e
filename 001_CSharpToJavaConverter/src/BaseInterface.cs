/// <summary>
/// A base interface as ApiAssembly uses it, with the fields its callers read and set.
/// </summary>
internal class BaseInterface
{
	internal string OriginalClassName;
	internal string ConvertedClassName;
	internal int GenericArguments;

	internal BaseInterface(string originalClassName, string convertedClassName, int genericArguments)
	{
		OriginalClassName = originalClassName;
		ConvertedClassName = convertedClassName;
		GenericArguments = genericArguments;
	}
}
