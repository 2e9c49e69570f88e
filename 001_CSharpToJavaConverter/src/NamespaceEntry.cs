/// <summary>
/// A namespace entry as Parsing_And_Language_Infos uses it, with the fields its callers read and set.
/// </summary>
internal class NamespaceEntry
{
	internal string Name;
	internal int ProjectIndex;
}
