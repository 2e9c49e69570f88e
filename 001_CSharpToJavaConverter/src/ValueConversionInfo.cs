/// <summary>
/// How a value is converted to a built-in type: the Java class that holds the value.
/// </summary>
internal class ValueConversionInfo
{
	internal string JavaTypeName;

	internal ValueConversionInfo(string javaTypeName)
	{
		JavaTypeName = javaTypeName;
	}
}
