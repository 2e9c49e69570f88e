using System.Collections.Generic;
using System.Text;

/// <summary>
/// The statement steps the main pass calls under this name; each member calls the existing one
/// (SpecialCases; the implicitly typed array step is ConversionHelpers').
/// </summary>
internal static class PropertyConverter
{
    internal static void ConvertAutoProperty(ref string line, ref LineType lineType, List<string> typeDeclarations) { SpecialCases.HandleTrailingBlock(ref line, ref lineType, typeDeclarations); }
    internal static void ConvertPropertyAccess(ref string line, LineType lineType) { SpecialCases.CheckAwait(ref line, lineType); }
    internal static void ConvertIndexerAccess(ref string line) { ConversionHelpers.ConvertImplicitArrayCreation(ref line); }
    internal static void ConvertPropertyAssignments(ref string line, ConversionState state, StringBuilder output, List<string> lines, int lineIndex) { SpecialCases.ConvertNullCoalescing(ref line, output, lines, lineIndex); }
}
