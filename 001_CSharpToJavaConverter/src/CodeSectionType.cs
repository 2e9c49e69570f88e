/// <summary>
/// Tells original code apart from converted code; OriginalCode is first, so it is the default
/// value.
/// </summary>
internal enum CodeSectionType
{
	OriginalCode,
	ConvertedCode
}
