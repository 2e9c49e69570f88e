/*
 * Each CSCONV property forwards its get and set to the settings, state or form object that holds
 * the value, so nothing is stored here and a change made under either name is seen under both.
 * Most values pass through unchanged. g_bCSBraceOpenPositionIsNextLine is stored inverted, and the
 * last-project-folder properties can only be read.
 */
using System.Windows.Forms;

// The VB port's names of the program's state, used by the braces, region and project panes: the
// options (Settings_ConvertedCode's formatting options, which the formatting pass reads,
// ConversionSettings, UserSettings), the converting and cancel flags, the languages' names and the
// main window.
namespace CSCONV
{
	internal static class gSettings
	{
		/// <summary>
		/// This value is stored as its negation. Setting true writes false to
		/// _OpeningBraces_Statement, and the getter negates it back, so reading after a write
		/// returns the value that was set.
		/// </summary>
		internal static bool g_bCSBraceOpenPositionIsNextLine { get => !CSharpToJavaConverter.Settings_ConvertedCode._OpeningBraces_Statement; set => CSharpToJavaConverter.Settings_ConvertedCode._OpeningBraces_Statement = !value; }
		internal static bool g_bCSIndentBrace { get => CSharpToJavaConverter.Settings_ConvertedCode._IndentBraces_Statement; set => CSharpToJavaConverter.Settings_ConvertedCode._IndentBraces_Statement = value; }
		internal static bool C_bCSBracePlaceElseAndCatchOnSameLineAsClosingBrace { get => CSharpToJavaConverter.Settings_ConvertedCode._SplitLines_CurlyBrackets; set => CSharpToJavaConverter.Settings_ConvertedCode._SplitLines_CurlyBrackets = value; }
		internal static bool C_bCSBraceIncludeInSingleStatementBlocks { get => CSharpToJavaConverter.Settings_ConvertedCode._IncludeBraces_Statement; set => CSharpToJavaConverter.Settings_ConvertedCode._IncludeBraces_Statement = value; }
		internal static bool g_bCSBracePlaceWhileOnSameLineAsClosingBrace { get => CSharpToJavaConverter.Settings_ConvertedCode._SplitLines_Statement; set => CSharpToJavaConverter.Settings_ConvertedCode._SplitLines_Statement = value; }
		/// <summary>
		/// The three flags and the TextBox go in the same order to
		/// PlaceOpeningBraces_DisplayPreview. Here openingOnStatementLine has the stored sense, not
		/// the inverted sense of g_bCSBraceOpenPositionIsNextLine.
		/// </summary>
		internal static void UpdateBracesScheme(bool indentBraces, bool openingOnStatementLine, bool elseOnClosingBraceLine, TextBox sampleTextBox) => CSharpToJavaConverter.Settings_ConvertedCode.PlaceOpeningBraces_DisplayPreview(indentBraces, openingOnStatementLine, elseOnClosingBraceLine, sampleTextBox);
		internal static string g_sConversionOfRegionToJava { get => ConversionSettings.RegionHandling; set => ConversionSettings.RegionHandling = value; }
		internal static string g_sLastProjectFileDirSource => UserSettings.LastSourceProjectFolder;
		internal static string g_sLastProjectFileDirTarget => UserSettings.LastTargetFolder;
	}

	internal static class modConvert
	{
		internal static bool g_bConverting { get => UserSettings.IsConverting; set => UserSettings.IsConverting = value; }
		/// <summary>
		/// Cancel requests are read and written directly on App.CancelRequested, so setting the
		/// flag here is seen at once by code that checks App.
		/// </summary>
		internal static bool g_bCancelConvert { get => App.CancelRequested; set => App.CancelRequested = value; }
	}

	internal static class modOnDemandFuncs
	{
		/// <summary>
		/// These getters are evaluated on every access, so they reflect Program.MainForm and
		/// TargetLanguage as they are at the time of the call.
		/// </summary>
		internal static Form g_oFormMain => Program.MainForm;
		internal static CodeLanguage g_eSourceLanguage => TargetLanguage.SourceCodeType;
		internal static string g_sSourceLanguageName => TargetLanguage.SourceLanguageName;
		internal static string g_sTargetLanguageName => TargetLanguage.TargetLanguageName;
	}
}
