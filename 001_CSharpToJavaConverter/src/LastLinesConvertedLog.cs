/*
 * Keeps a rolling record of the most recent lines passed to AddLine, together with a description
 * of the file they came from, and writes that record to a text file next to the executable. Write
 * does nothing until AddLine has stored at least one line.
 */
using System.Collections.Generic;
using System.Windows.Forms;

internal static class LastLinesConvertedLog
{
    private readonly static string LastLinesConvertedLogFile = Application.ExecutablePath + "-last_lines_converted.txt";

    private static List<string> lastLines = new List<string>();

    private static string lastFileDescription = "";

    /// <summary>
    /// Once the list exceeds this count, the oldest lines are removed first, so Write outputs at
    /// most this many lines.
    /// </summary>
    private const int MaxLines = 75;

    static LastLinesConvertedLog()
    {
        LastLinesConvertedLogFile = Application.ExecutablePath + "-last_lines_converted.txt";
    }

    internal static void AddLine(string line, string projectFilePath, string convertedFilePath, bool snippet)
    {
        // The description is overwritten on every call, so only the file of the latest line is
        // reported.
        if (convertedFilePath.Length > 0)
            lastFileDescription = convertedFilePath + " - " + projectFilePath + (snippet ? "(recursive)" : "");
        else
            lastFileDescription = "snippet - " + projectFilePath + (snippet ? "(recursive)" : "");

        lastLines.Add(line);

        while (lastLines.Count > MaxLines)
            lastLines.RemoveAt(0);
    }

    internal static void Write()
    {
        if (lastLines.Count > 0)
        {
            string log = "";

            // Each line is preceded by a newline, so the log starts with an empty line.
            for (int i = 0; i < lastLines.Count; i++)
                log += StringConstants.NewLine + lastLines[i];
            
            log += StringConstants.NewLine + ProductStrings.LastFilePrefix + lastFileDescription;

            FileUtil.WriteTextFile(LastLinesConvertedLogFile, log, System.Text.Encoding.UTF8);
        }
    }
}
