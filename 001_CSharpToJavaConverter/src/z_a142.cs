/// <summary>
/// A record of CSharpCodeCleanup, z_a1309, with the fields its callers read and set.
/// </summary>
internal class z_a142
{
	internal int z_a143;

	internal z_a142()
	{
	}
}
