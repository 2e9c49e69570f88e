/// <summary>
/// An enum info as CommonConversions uses it, with the fields its callers read and set.
/// </summary>
internal class EnumInfo
{
	internal bool IsFlags;
	internal string Name;
	internal bool UsesIntValues;
}
