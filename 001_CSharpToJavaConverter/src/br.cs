/// <summary>
/// A br as TypeChainWalker uses it, with the fields its callers read and set.
/// </summary>
internal class br
{
	internal gw Resolved;
	internal string Text;
	internal string Key;
	internal bool Flag2;
	internal bool Flag3;
	internal bool Flag4;

	internal br(gw resolved, string text, string key, bool flag2, bool flag3, bool flag4)
	{
		Resolved = resolved;
		Text = text;
		Key = key;
		Flag2 = flag2;
		Flag3 = flag3;
		Flag4 = flag4;
	}
}
