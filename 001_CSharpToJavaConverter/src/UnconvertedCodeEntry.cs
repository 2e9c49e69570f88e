/// <summary>
/// An unconverted code entry as UnconvertedPublicCommentedCodeAndHelperInfoClasses uses it, with the fields its callers read and set.
/// </summary>
internal class UnconvertedCodeEntry
{
	internal string ConvertedHintText;
	internal int LineNumber;
	internal int CharacterPosition;
	internal string UnconvertedCode;
	internal object Value4;
	internal bool LeaveAsIs;

	internal UnconvertedCodeEntry(string convertedHintText, int lineNumber, int characterPosition, string unconvertedCode, object value4, bool leaveAsIs)
	{
		ConvertedHintText = convertedHintText;
		LineNumber = lineNumber;
		CharacterPosition = characterPosition;
		UnconvertedCode = unconvertedCode;
		Value4 = value4;
		LeaveAsIs = leaveAsIs;
	}
}
