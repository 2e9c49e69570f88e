/// <summary>
/// Constants for reading and writing code files.
/// </summary>
static class Const
{
    /// <summary>
    /// Files without a byte-order mark are read in the Western European (Windows) code page, the
    /// converter's other encoding beside UTF-8.
    /// </summary>
    internal const int DefaultCodePage = 1252;

    /// <summary>
    /// Passed as UTF8Encoding's "emit identifier" argument, so UTF-8 files are written without a
    /// byte-order mark.
    /// </summary>
    internal const bool EncodeWithoutBOMHeader = false;
}
