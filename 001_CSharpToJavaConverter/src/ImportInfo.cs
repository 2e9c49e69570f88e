/// <summary>
/// An import info as Parsing_And_Language_Infos uses it, with the fields its callers read and set.
/// </summary>
internal class ImportInfo
{
	internal string Name;
	internal string NamespaceName;
	internal int ProjectIndex;
}
