/// <summary>
/// A record of ClassReplacementEditor, TypeInfo, with the fields its callers read and set.
/// </summary>
internal class z_a475
{
	internal string z_a476;
	internal bool z_a477;
	internal bool z_a478;
	internal object z_a479;
}
