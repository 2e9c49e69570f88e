/// <summary>
/// A record of ClassReplacementEditor, with the fields its callers read and set.
/// </summary>
internal class z_a377
{
	internal Windows.Forms.Form Owner;
	internal object Value1;
	internal out bool Accepted;
	internal string Original;
	internal string Replacement;
	internal out string NewOriginal;
	internal out string NewReplacement;

	internal z_a377(Windows.Forms.Form owner, object value1, out bool accepted, string original, string replacement, out string newOriginal, out string newReplacement)
	{
		Owner = owner;
		Value1 = value1;
		Accepted = accepted;
		Original = original;
		Replacement = replacement;
		NewOriginal = newOriginal;
		NewReplacement = newReplacement;
	}
}
