using System.Collections.Generic;

/// <summary>
/// Line rewrites and the preprocessor state under their z_a build name (ConversionHelpers.LineRewrites.cs
/// order, z_a570 ConvertImplicitArrayCreation … z_a576 TrackPreprocessorState); each member calls
/// ConversionHelpers.
/// </summary>
internal static class z_a569
{
    internal static void z_a570(ref string line) { ConversionHelpers.ConvertImplicitArrayCreation(ref line); }
    internal static void z_a571(ref string line, List<string> lines, int index) { ConversionHelpers.CollapseAccessorBlock(ref line, lines, index); }
    internal static void z_a572(ref string line, out bool hasUnchecked) { ConversionHelpers.RemoveCheckedContext(ref line, out hasUnchecked); }
    internal static bool z_a575(string attribute) { return ConversionHelpers.IsAttributeTarget(attribute); }
    internal static void z_a576(string line, List<string> lines, int index, Stack<ConversionState> savedStates, ref ConversionState state) { ConversionHelpers.TrackPreprocessorState(line, lines, index, savedStates, ref state); }
}
