using System.Collections.Generic;

/// <summary>
/// The name JavaHelperFunctions uses for what the running conversion knows: the source language
/// and the user types of the code; each member calls the existing one.
/// </summary>
internal static class ConvertCode
{
    internal static CodeLanguage ConversionLanguage { get { return TargetLanguage.SourceCodeType; } }
    internal static bool IsStructType(string typeName) { return CodeDetails.IsStruct(typeName); }
    internal static bool IsNumericTypedef(string typeName) { return SourceSettings.IsValueTypeAlias(typeName); }
    internal static int LastLineOfIfElseSequence(List<string> lines, int index) { return LocalExtensions.LastLineOfIfElseSequence(lines, index); }
}
