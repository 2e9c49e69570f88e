/// <summary>
/// A struct info as ValueTypeInitializer uses it, with the fields its callers read and set.
/// </summary>
internal class StructInfo
{
	internal string Namespace;
}
