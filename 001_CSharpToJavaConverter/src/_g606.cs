/// <summary>
/// The record of the lines a pass starts, under the name the type scans (_g272.cs) use: _g607
/// adds the line to the log of the last lines converted. Each member calls the existing one.
/// </summary>
internal static class _g606
{
	internal static void _g607(string line, string passName, string fileName, bool isNested) => LastLinesConvertedLog.AddLine(line, passName, fileName, isNested);
}
