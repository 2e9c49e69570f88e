/// <summary>
/// The conversion under way as UnconvertedPublicCommentedCode keys its entries: the file by its
/// name in lower case (ConversionContext.CurrentFileName, "" for a snippet), the project by the
/// source folder that the project or folder conversion records (UserSettings), and the code by its
/// text without whitespace, so that entries match whatever the layout.
/// </summary>
internal static class CurrentConversion
{
	internal static string FileNameHash => ConversionContext.CurrentFileName.ToLowerInvariant();
	internal static string GetProjectFilePath() => UserSettings.LastSourceProjectFolder;
	internal static string NormalizeCode(string code) => StringFunctions.RemoveWhitespace(code);
}
