/// <summary>
/// The registry of the project's types and using imports under another _g build name (ProjectTypes
/// order, as _g396); each member calls ProjectTypes: _g339 whether a namespace is imported.
/// </summary>
internal static class _g321
{
	internal static bool _g339(string namespaceName) => ProjectTypes.KnownTypeWasIdentified(namespaceName);
}
