/// <summary>
/// A project type as ctlBrowseConvertProgress uses it, with the fields its callers read and set.
/// </summary>
internal class ProjectType
{
	internal ProjectType FileSource;
	internal ProjectType FolderSource;
}
