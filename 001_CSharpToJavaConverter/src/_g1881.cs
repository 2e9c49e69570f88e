/// <summary>
/// A record of SpecialCases, AssemblyInfoHelper, with the fields its callers read and set.
/// </summary>
internal class _g1881
{
	internal string _g524;
}
