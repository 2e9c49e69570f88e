/// <summary>
/// The converter settings under a _g build name (ConverterSettings order); each member reads ConverterSettings.
/// </summary>
internal static class _g178
{
    internal static string _g182 { get { return ConverterSettings.OmitTag; } }
    internal static string _g183 { get { return ConverterSettings.CopyUnconvertedTag; } }
    internal static int _g184 { get { return ConverterSettings.TabSize; } }
    internal static string _g186 { get { return ConverterSettings.CodeInCommentsTag; } }
}
