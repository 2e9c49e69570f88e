/// <summary>
/// An access options as RegularExpressionsHelper uses it, with the fields its callers read and set.
/// </summary>
internal class AccessOptions
{
	internal string TypeName;
	internal string TypeParameters;
	internal AccessOptions CreateCopy;
	internal bool HasOverride;
	internal bool KeepOriginalAccess;
	internal int MatchIndex;

	internal AccessOptions(string typeName, string typeParameters)
	{
		TypeName = typeName;
		TypeParameters = typeParameters;
	}
}
