using System.Windows.Forms;

// The VB port's names of the program's state, used by the braces, region and project panes: the
// options (BraceStyleOptions, ConversionSettings, UserSettings), the converting and cancel flags,
// the languages' names and the main window.
namespace CSCONV
{
	internal static class gSettings
	{
		internal static bool g_bCSBraceOpenPositionIsNextLine { get => BraceStyleOptions.OpeningBracesOnStatementLine; set => BraceStyleOptions.OpeningBracesOnStatementLine = value; }
		internal static bool g_bCSIndentBrace { get => BraceStyleOptions.IndentBraces; set => BraceStyleOptions.IndentBraces = value; }
		internal static bool C_bCSBracePlaceElseAndCatchOnSameLineAsClosingBrace { get => BraceStyleOptions.ElseAndCatchOnClosingBraceLine; set => BraceStyleOptions.ElseAndCatchOnClosingBraceLine = value; }
		internal static bool C_bCSBraceIncludeInSingleStatementBlocks { get => BraceStyleOptions.IncludeBracesOnSingleStatementBlocks; set => BraceStyleOptions.IncludeBracesOnSingleStatementBlocks = value; }
		internal static bool g_bCSBracePlaceWhileOnSameLineAsClosingBrace { get => BraceStyleOptions.WhileOnClosingBraceLine; set => BraceStyleOptions.WhileOnClosingBraceLine = value; }
		internal static void UpdateBracesScheme(bool indentBraces, bool openingOnStatementLine, bool elseOnClosingBraceLine, TextBox sampleTextBox) => BraceStyleOptions.ShowBraceSample(indentBraces, openingOnStatementLine, elseOnClosingBraceLine, sampleTextBox);
		internal static string g_sConversionOfRegionToJava { get => ConversionSettings.RegionHandling; set => ConversionSettings.RegionHandling = value; }
		internal static string g_sLastProjectFileDirSource => UserSettings.LastSourceProjectFolder;
		internal static string g_sLastProjectFileDirTarget => UserSettings.LastTargetFolder;
	}

	internal static class modConvert
	{
		internal static bool g_bConverting { get => UserSettings.IsConverting; set => UserSettings.IsConverting = value; }
		internal static bool g_bCancelConvert { get => App.CancelRequested; set => App.CancelRequested = value; }
	}

	internal static class modOnDemandFuncs
	{
		internal static Form g_oFormMain => Program.MainForm;
		internal static string g_sSourceLanguageName => TargetLanguage.SourceLanguageName;
		internal static string g_sTargetLanguageName => TargetLanguage.TargetLanguageName;
	}
}
