/// <summary>
/// Constants for reading and writing code files.
/// </summary>
static class Const
{
    /// <summary>
    /// Files without a byte-order mark are read in the default file encoding of the options
    /// (Packages &amp; Files), and the converted files are written in it.
    /// </summary>
    internal static int DefaultCodePage => UserSettings.DefaultOutputEncoding;

    /// <summary>
    /// Passed as UTF8Encoding's "emit identifier" argument, so UTF-8 files are written with a
    /// byte-order mark only when the options ask for one.
    /// </summary>
    internal static bool EncodeWithoutBOMHeader => UserSettings.IncludeBOMForUTF8Output;
}
