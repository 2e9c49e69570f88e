/// <summary>
/// An using resolution as _g1534 uses it, with the fields its callers read and set.
/// </summary>
internal class UsingResolution
{
	internal string Name;
	internal int ScopeId;
	internal NameAddress Target;
}
