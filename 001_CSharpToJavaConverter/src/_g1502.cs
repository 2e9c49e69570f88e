/// <summary>
/// A record of KnownTypeMappings, with the fields its callers read and set.
/// </summary>
internal class _g1502
{
	internal string MappedType;
	internal string MappedPackage;
	internal string MappedExtra;
	internal string _g1503;
	internal string _g546;
	internal string _g547;

	internal _g1502(string mappedType, string mappedPackage, string mappedExtra)
	{
		MappedType = mappedType;
		MappedPackage = mappedPackage;
		MappedExtra = mappedExtra;
	}
}
