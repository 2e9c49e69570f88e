/*
 * Collects conversion messages per source file and answers whether a file or directory has any.
 * AddMessage files each message under the visitor's current file path key and records a
 * trailing-slash path in a second set. FileHasMessages and the two-argument GetMessages check that
 * set first and return early for paths not in it. Both collections are static, so messages from
 * earlier runs remain until ClearMessages resets them.
 */
using System.Collections.Generic;

internal static class CSConverterErrorLogging
{
    static Dictionary<string, List<ConversionWarning>> FilePathsToWarnings = new Dictionary<string, List<ConversionWarning>>();
    static HashSet<string> FilePathsWithMessages = new HashSet<string>();

    internal static void ClearMessages()
    {
        FilePathsToWarnings.Clear();
        FilePathsWithMessages.Clear();
    }

    internal static void AddMessage(int errorNum, int lineNum, string keyStr, string argStr, bool isWarning)
    {
        string filePathKey = CSharpToJavaConverterVisitors.CurrentFilePathKey;

        // The trailing-slash path is recorded only when a file key gets its first message; later
        // messages for that key skip this block.
        if (!FilePathsToWarnings.ContainsKey(filePathKey))
        {
            FilePathsToWarnings.Add(filePathKey, new List<ConversionWarning>());
            string endOfFilePathKey = CSharpToJavaConverterVisitors.GetPathWithTrailingSlash();

            if (!FilePathsWithMessages.Contains(endOfFilePathKey))
                FilePathsWithMessages.Add(endOfFilePathKey);
        }

        int keyIndex, keyLength;
        // Only keyIndex is passed on to the warning.
        CSharpToJavaConverterVisitors.GetStringIndexInNodeString(argStr, "", out keyIndex, out keyLength);

        FilePathsToWarnings[filePathKey].Add(new ConversionWarning(keyStr, errorNum, lineNum, argStr, keyIndex, isWarning, false));
    }

    internal static bool FileHasMessages(string filePathKey, string originalRootFilePath)
    {
        if (!FilePathsWithMessages.Contains(originalRootFilePath))
            return false;

        if (FilePathsToWarnings.ContainsKey(filePathKey))
            return true;

        // for a directory, see if any of the files within it have messages.
        foreach (string filePathKeyWithMessage in FilePathsToWarnings.Keys)
        {
            // A directory counts as having messages if any recorded file key lies inside it, so
            // every key is scanned until one matches.
            if (PathUtilities.DoesDirectoryContainItem(filePathKey, filePathKeyWithMessage))
                return true;
        }

        return false;
    }

    internal static List<ConversionWarning> GetMessages(string filePathKey, string originalRootFilePath)
    {
        if (!FilePathsWithMessages.Contains(originalRootFilePath))
            return null;

        return PathUtilities.GetValueByPathKey<List<ConversionWarning>>(filePathKey, FilePathsToWarnings);
    }

    internal static List<ConversionWarning> GetMessages(string filePathKey)
    {
        // Returns the stored list itself rather than a copy, so caller changes alter the log; null
        // means no messages for this key.
        if (FilePathsToWarnings.ContainsKey(filePathKey))
            return FilePathsToWarnings[filePathKey];

        return null;
    }
}

internal class MessageKeyAndLine
{
    public string MessageKeyString;
    public int LineNumber;

    public MessageKeyAndLine(string keyString, int lineNum)
    {
        MessageKeyString = keyString;
        LineNumber = lineNum;
    }
}
