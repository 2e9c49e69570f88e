/// <summary>
/// The BufferedReader HelperMethods declares for a local file reader that is read line by line:
/// Reader is the entry itself when the variable is a file reader and null otherwise, and
/// BufferedReaderName is the name of the BufferedReader declared for it.
/// </summary>
internal partial class FieldData
{
	internal FieldData Reader => SpecialType == SpecialType.FileReader ? this : null;
	internal string BufferedReaderName = "";
}
