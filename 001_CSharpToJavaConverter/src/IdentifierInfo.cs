/// <summary>
/// An identifier info as StreamHelper uses it, with the fields its callers read and set.
/// </summary>
internal class IdentifierInfo
{
	internal object Declaration;
}
