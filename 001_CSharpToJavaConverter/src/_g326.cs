/// <summary>
/// The member syntax tests under the name the type scans (_g272.cs) use: _g339 a line that closes
/// a block (LocalExtensions.IsClosingBrace). Each member calls the existing one.
/// </summary>
internal static class _g326
{
	internal static bool _g339(string line) => LocalExtensions.IsClosingBrace(line);
}
