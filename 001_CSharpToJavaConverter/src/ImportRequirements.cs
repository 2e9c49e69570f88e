/// <summary>
/// An import requirements as LibraryCallConversion uses it, with the fields its callers read and set.
/// </summary>
internal class ImportRequirements
{
	internal bool RequiresNioFile;
}
