/// <summary>
/// A Convert.ToX method, the Java type it produces and the Java method that replaces it.
/// </summary>
internal class _g503
{
	internal string Copyright_LorriVik_g500; // .NET method
	internal string _g501; // Java type
	internal string _g502; // Java method

	internal _g503(string dotNetMethod, string javaType, string javaMethod)
	{
		Copyright_LorriVik_g500 = dotNetMethod;
		_g501 = javaType;
		_g502 = javaMethod;
	}
}
