/// <summary>
/// The record a pass keeps of its work: each line it starts goes to the log of the last lines
/// converted, and the time a pass took on a file goes to the debug output.
/// </summary>
internal static partial class ConversionTiming
{
    internal static void LineStarted(string line, string passName, string fileName, bool isNested)
    {
        LastLinesConvertedLog.AddLine(line, passName, fileName, isNested);
    }

    internal static void Record(string fileName, int elapsedTicks, string passName)
    {
        System.Diagnostics.Debug.WriteLine(passName + " " + fileName + ": " + elapsedTicks + " ms");
    }
}
