/// <summary>
/// A record of z_a1309, with the fields its callers read and set.
/// </summary>
internal class z_a135
{
	internal string DeclaredClass;
	internal int z_a137;

	internal z_a135(string declaredClass)
	{
		DeclaredClass = declaredClass;
	}
}
