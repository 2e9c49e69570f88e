/// <summary>
/// The _g build's paths of the conversion under way: the folder of the file converted from the
/// command line, which the save dialog opens at, and the source and target folders of a project or
/// folder conversion, which the browse dialogs open at. Each member calls the existing one.
/// </summary>
internal static class Copyright_LorriVik_g150
{
	internal static string _g152 { get => FilePaths.FileDirectory; set => FilePaths.FileDirectory = value; }
	internal static string _g153 { get => UserSettings.LastSourceProjectFolder; set => UserSettings.LastSourceProjectFolder = value; }
	internal static string _g154 { get => UserSettings.LastTargetFolder; set => UserSettings.LastTargetFolder = value; }
}
