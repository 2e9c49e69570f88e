/// <summary>
/// A brace info as ConversionSupport uses it, with the fields its callers read and set.
/// </summary>
internal class BraceInfo
{
	internal string Header;
	internal BlockKind Kind;
	internal string Name;
	internal int OpeningLine;
	internal HeaderParseState State;
}
