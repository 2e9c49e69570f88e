/// <summary>
/// A record of z_a1309, with the fields its callers read and set.
/// </summary>
internal class z_a871
{
	internal string z_a200;
	internal bool z_a873;
	internal bool z_a874;
	internal string z_a875;
	internal bool z_a877;
	internal TypeInfo z_a878;
}
