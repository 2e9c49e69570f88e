/// <summary>
/// The name Identifier uses for the two languages of the conversion that TargetLanguage holds: the
/// original program is the C# input and the source program the Java output.
/// </summary>
internal static class Conversion
{
    internal static CodeLanguage OriginalProgram => TargetLanguage.SourceCodeType;
    internal static CodeLanguage SourceProgram => TargetLanguage.TargetCodeType;
}
