/// <summary>
/// An enum entry as TypeInfoCache uses it, with the fields its callers read and set.
/// </summary>
internal class EnumEntry
{
	internal string ContainingTypeName;
	internal string JavaName;
	internal string Name;
}
