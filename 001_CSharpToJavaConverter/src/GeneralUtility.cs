/// <summary>
/// The name the helper class record uses for the output options: the line endings the formatting
/// pass writes and the byte order mark the encoding options set; each member calls the existing one.
/// </summary>
internal static class GeneralUtility
{
    internal static bool UseEnvironmentNewLineInsteadOfLineFeed { get { return NameConverter.UseUnixLineEndings; } }
    internal static bool Utf8PreambleBoolean { get { return UserSettings.IncludeBOMForUTF8Output; } }
}
