/// <summary>
/// A record of FrameworkTypeHelper, with the fields its callers read and set.
/// </summary>
internal class _a939
{
	internal string _a940;
	internal string _a941;

	internal _a939()
	{
	}
}
