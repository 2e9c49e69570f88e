using System;
using System.Collections.Generic;

/// <summary>
/// A conversion logic as FolderConversion uses it, with the fields its callers read and set.
/// </summary>
internal class ConversionLogic
{
	internal List<string> SourceFilesList;
	internal string Source;
	internal string Target;
	internal object Value3;
	internal bool Value4;
	internal bool Value5;
	internal string Value6;
	internal bool Value7;
	internal Action Convert;
	internal List<ConvertedFileInfo> ConvertedFileInfos;
	internal int ErrorCount;

	internal ConversionLogic(List<string> sourceFilesList, string source, string target, object value3, bool value4, bool value5, string value6, bool value7)
	{
		SourceFilesList = sourceFilesList;
		Source = source;
		Target = target;
		Value3 = value3;
		Value4 = value4;
		Value5 = value5;
		Value6 = value6;
		Value7 = value7;
	}
}
