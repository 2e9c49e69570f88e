/// <summary>
/// A record of AssemblyReference, with the fields its callers read and set.
/// </summary>
internal class _g1907
{
	internal string Javatypename;
	internal string RefactoredTypeName;
	internal int GenericParamCount;

	internal _g1907(string javatypename, string refactoredTypeName, int genericParamCount)
	{
		Javatypename = javatypename;
		RefactoredTypeName = refactoredTypeName;
		GenericParamCount = genericParamCount;
	}
}
