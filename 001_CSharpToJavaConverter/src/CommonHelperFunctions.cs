using System.Collections.Generic;

/// <summary>
/// The name JavaHelperFunctions uses for the general helpers of ConversionUtilities (and the
/// brace helper of BlockHelper); each member calls the existing one.
/// </summary>
internal static class CommonHelperFunctions
{
    internal static string Indent { get { return ConversionUtilities.IndentString; } }
    internal static string NewTempVariableName { get { return ConversionUtilities.NextTempVariableName; } }
    internal static void RemoveCommentFromCodeLine(ref string line, out string comment) { ConversionUtilities.SplitOffComment(ref line, out comment); }
    internal static bool IsInteger(string text) { return ConversionUtilities.IsIntegerLiteral(text); }
    internal static int ToInteger(string text) { return ConversionUtilities.ToInt(text); }
    internal static bool IsValidIdentifier(string name) { return ConversionUtilities.IsValidIdentifier(name); }

    /// <summary>
    /// Braces the statement at bodyIndex, the body of the block header just before it.
    /// </summary>
    internal static void EnsureBracedBlock(List<string> lines, int bodyIndex) { BlockHelper.AddMissingBraces(lines, bodyIndex - 1); }
}
