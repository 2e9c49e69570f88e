/// <summary>
/// The name some callers use for CodeLanguage, whose first member, VBCode, they read as _g1629.
/// </summary>
internal static class _g1628
{
    internal const CodeLanguage _g1629 = CodeLanguage.VBCode;
}
