/// <summary>
/// A convert mapping as LibraryCallConversion uses it, with the fields its callers read and set.
/// </summary>
internal class ConvertMapping
{
	internal string JavaCastType;
	internal string JavaParseMethod;
	internal string SourceMethod;
}
