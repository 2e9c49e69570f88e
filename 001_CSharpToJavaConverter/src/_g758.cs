/// <summary>
/// A _g build's name of StaticListHelperMethodsDictionary (Program.cs: _g769 before the sixth pass,
/// _g772 after it); each member calls the existing one.
/// </summary>
internal static class _g758
{
	internal static void _g766(HelperClass helperClass) => StaticListHelperMethodsDictionary.MarkClassAsUsed(helperClass);
	internal static void _g769() => StaticListHelperMethodsDictionary.ClearClassesUsed();
	internal static void _g772(string folder) => StaticListHelperMethodsDictionary.WriteAllClasses(folder);
}
