using System.Text;

/// <summary>
/// A converted file info as FolderConversion uses it, with the fields its callers read and set.
/// </summary>
internal class ConvertedFileInfo
{
	internal string ConvertedText;
	internal UTF8Encoding Value1;
	internal string Value2;
	internal object Encoding;
	internal string TargetFileName;

	internal ConvertedFileInfo(string convertedText, UTF8Encoding value1, string value2)
	{
		ConvertedText = convertedText;
		Value1 = value1;
		Value2 = value2;
	}
}
