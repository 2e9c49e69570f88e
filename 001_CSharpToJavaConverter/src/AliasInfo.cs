/// <summary>
/// An alias info as ValueTypeInitializer uses it, with the fields its callers read and set.
/// </summary>
internal class AliasInfo
{
	internal string TargetName;
}
