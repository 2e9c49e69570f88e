/// <summary>
/// A generic class entry as DetRegistry uses it, with the fields its callers read and set.
/// </summary>
internal class GenericClassEntry
{
	internal string ClassName;
	internal int NumberOfParameters;
	internal string ClassNameWithPath;

	internal GenericClassEntry(string className, int numberOfParameters)
	{
		ClassName = className;
		NumberOfParameters = numberOfParameters;
	}
}
