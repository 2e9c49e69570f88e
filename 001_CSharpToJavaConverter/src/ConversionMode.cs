/// <summary>
/// Whether a conversion is running; the formatting joins a do-while's closing brace and its
/// "while" only while one is.
/// </summary>
internal enum ConversionMode : int
{
    None = 0,
    Converting = 1,
}
