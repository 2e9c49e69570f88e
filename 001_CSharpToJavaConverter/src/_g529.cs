/// <summary>
/// The Java type that a .NET type name maps to, with the namespace the .NET name belongs to.
/// </summary>
internal class _g529
{
	internal string _g526; // .NET namespace
	internal string _g527; // Java type
	internal bool _g528; // the name also stands for a type of System.Collections

	internal _g529(string dotNetNamespace, string javaType, bool alsoNonGeneric)
	{
		_g526 = dotNetNamespace;
		_g527 = javaType;
		_g528 = alsoNonGeneric;
	}
}
