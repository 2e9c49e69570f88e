/// <summary>
/// Holds one batch item's source file path, target file path and subfolder name.
/// </summary>
internal class BatchProcessingItem
{
	internal string SourcePath;
	internal string TargetPath;
	internal string SubFolder;
	internal BatchProcessingItem(string sourcePath, string targetPath, string subFolder)
	{
		SourcePath = sourcePath;
		TargetPath = targetPath;
		SubFolder = subFolder;
	}
}
