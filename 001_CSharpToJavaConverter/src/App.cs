using System.Collections.Generic;
using System.Windows.Forms;

/// <summary>
/// The program-wide state and the licence checks under the names the _g build and the readable
/// files use. Each member calls the holder of that state: the languages are TargetLanguage's,
/// the licence is LicenseState's, the converting flag is UserSettings'. Only the cancel flag had
/// no holder, so it is kept here.
/// </summary>
internal static class App
{
	internal static bool CancelRequested;

	internal static CodeLanguage _g36 => global::TargetLanguage.SourceCodeType;
	internal static CodeLanguage SourceLanguage => global::TargetLanguage.SourceCodeType;
	internal static CodeLanguage sourceLanguage => global::TargetLanguage.SourceCodeType;
	internal static CodeLanguage CurrentConversionType => global::TargetLanguage.SourceCodeType;
	internal static CodeLanguage TargetLanguage => global::TargetLanguage.TargetCodeType;
	internal static string ProductName => Application.ProductName;
	internal static string _g38 => global::TargetLanguage.SourceFileExtension;

	internal static bool _g17 { get => UserSettings.IsConverting; set => UserSettings.IsConverting = value; }
	internal static bool IsConverting { get => UserSettings.IsConverting; set => UserSettings.IsConverting = value; }
	internal static bool _g18 { get => App.CancelRequested; set => App.CancelRequested = value; }
	internal static bool ElvaLin_g15 { get => App.CancelRequested; set => App.CancelRequested = value; }
	internal static bool IsCancelled => App.CancelRequested;
	internal static bool IsBatchMode => LicenseState.IsCommandLine;

	// The licence: the Demo edition or an evaluation copy is the limited one.
	internal static bool IsTrialVersion => LicenseState.Edition == Edition.Demo || LicenseState.IsEvaluation;
	internal static bool _g13 => App.IsTrialVersion;
	internal static bool _g12 => App.IsTrialVersion;
	internal static bool IsWithinTrialLimit(string sourceCode) => LicenseState.CheckSnippetLineLimit(StringFunctions.SplitLines(sourceCode).Length);
	internal static bool _g26(List<string> files, LicenseState.ConversionScope scope) => LicenseState.CheckFilesLineLimit(files, scope);
	internal static bool ElvaLin_g25(List<string> files, LicenseState.ConversionScope scope) => LicenseState.CheckFilesLineLimit(files, scope);
	// The Demo notice heads each converted file as a comment in the form of the conversion's notes.
	internal static string TrialNotice => "//" + ConversionNotes.NoteMarker + ConversionNotes.DemoEditionMessage;
	internal static bool isFreeEdition => LicenseState.Edition == Edition.Demo;
	internal static bool IsFreeEdition => LicenseState.Edition == Edition.Demo;
	internal static string RegistrationCode => LicenseState.RegistrationCode;
	internal static string BuildDate => LicenseState.CurrentVersion;
	internal static string UserBuildDate => LicenseState.CurrentVersion;
	internal static string TheLatestBuildDate => LicenseState.LatestBuildDate;
}
