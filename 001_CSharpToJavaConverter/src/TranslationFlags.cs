/// <summary>
/// A translation flags as Statement uses it, with the fields its callers read and set.
/// </summary>
internal class TranslationFlags
{
	internal bool joptionpaneUsed;
}
