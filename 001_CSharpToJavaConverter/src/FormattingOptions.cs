/*
 * Exposes the brace and spacing options of CSharpToJavaConverter.Settings_ConvertedCode under
 * other names. Each property reads its field directly, and the six spacing options also write it
 * directly, so nothing is copied and a change made through either name shows in the other at once.
 */
using System.Windows.Forms;

/// <summary>
/// The name the spacing options and the converters use for the formatting options of
/// CSharpToJavaConverter.Settings_ConvertedCode; each member calls the existing one.
/// </summary>
internal static partial class FormattingOptions
{
    internal static bool PadParenthesisContents { get { return CSharpToJavaConverter.Settings_ConvertedCode._SpaceInParens_Statement; } set { CSharpToJavaConverter.Settings_ConvertedCode._SpaceInParens_Statement = value; } }
    internal static bool PadBraceInitializers { get { return CSharpToJavaConverter.Settings_ConvertedCode._SpaceInInitializerBraces_Statement; } set { CSharpToJavaConverter.Settings_ConvertedCode._SpaceInInitializerBraces_Statement = value; } }
    internal static bool PadBracketContents { get { return CSharpToJavaConverter.Settings_ConvertedCode._SpaceInBrackets_Statement; } set { CSharpToJavaConverter.Settings_ConvertedCode._SpaceInBrackets_Statement = value; } }
    internal static bool UseSpacesAroundUnaryOperators { get { return CSharpToJavaConverter.Settings_ConvertedCode._UnaryOperatorSpaces_Operators; } set { CSharpToJavaConverter.Settings_ConvertedCode._UnaryOperatorSpaces_Operators = value; } }
    internal static bool UseSpacesAroundBinaryOperators { get { return CSharpToJavaConverter.Settings_ConvertedCode._BinaryOperatorSpace_Operators; } set { CSharpToJavaConverter.Settings_ConvertedCode._BinaryOperatorSpace_Operators = value; } }
    internal static bool UseSpaceAfterControlFlowKeywords { get { return CSharpToJavaConverter.Settings_ConvertedCode._SpaceAfterPrimaryKeyword_Statement; } set { CSharpToJavaConverter.Settings_ConvertedCode._SpaceAfterPrimaryKeyword_Statement = value; } }
    /// <summary>
    /// The flags are positional and all bool, so they must be passed in the order of the properties
    /// above: parentheses first, control-flow keyword last. A swap still compiles but previews the
    /// wrong option.
    /// </summary>
    internal static void ShowSpacingSample(bool padParentheses, bool padBraceInitializers, bool padBrackets, bool spaceAroundUnaryOperators, bool spaceAroundBinaryOperators, bool spaceAfterControlFlowKeyword, TextBox sampleTextBox) { CSharpToJavaConverter.Settings_ConvertedCode.InsideParenthesisOption_DisplayPreview(padParentheses, padBraceInitializers, padBrackets, spaceAroundUnaryOperators, spaceAroundBinaryOperators, spaceAfterControlFlowKeyword, sampleTextBox); }
    /// <summary>
    /// IndentBraces and AddBraces have no setter, so these two can only be read through this class.
    /// </summary>
    internal static bool IndentBraces { get { return CSharpToJavaConverter.Settings_ConvertedCode._IndentBraces_Statement; } }
    /// <summary>
    /// Reads the same field as Formatter.KeepBlankLines, so the two names always agree.
    /// </summary>
    internal static bool AddBraces { get { return CSharpToJavaConverter.Settings_ConvertedCode._IncludeBraces_Statement; } }
    /// <summary>
    /// Same value as Formatting.Indent; both read ConversionUtilities.IndentString.
    /// </summary>
    internal static string IndentString { get { return ConversionUtilities.IndentString; } }
}
