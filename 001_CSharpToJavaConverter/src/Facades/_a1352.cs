/// <summary>
/// The _a build's name of TargetLanguage (z_a989.cs). Its members are numbered in TargetLanguage's
/// declaration order (_a1355 LineComment, _a1360 LocalVariableCheck … _a1366 CodeComparison,
/// _a1369 TargetCodeType, _a1370 SourceCodeType, _a1371 KeywordCheck, _a1374 TargetLanguageName,
/// _a1378 IncludeNotes).
/// </summary>
internal static class _a1352
{
	internal const string _a1355 = TargetLanguage.LineComment;
	internal static AssemblyTypes _a1356 => TargetLanguage.FrameworkTypes;
	internal static AssemblyTypes _a1357 => TargetLanguage.ReferencedTypes;
	internal static IsLocalVariableDelegate _a1360 => TargetLanguage.LocalVariableCheck;
	internal static IsCurrentClassVariableDelegate _a1361 => TargetLanguage.CurrentClassVariableCheck;
	internal static IsGlobalVariableOfClassDelegate _a1362 => TargetLanguage.GlobalVariableOfClassCheck;
	internal static ClassVariableTypeDelegate _a1363 => TargetLanguage.ClassVariableTypeLookup;
	internal static LocalVariableTypeDelegate _a1364 => TargetLanguage.LocalVariableTypeLookup;
	internal static VariableTypeDelegate _a1365 => TargetLanguage.VariableTypeLookup;
	internal static CodeComparisonDelegate _a1366 => TargetLanguage.CodeComparison;
	internal static CodeLanguage _a1369 => TargetLanguage.TargetCodeType;
	internal static CodeLanguage _a1370 => TargetLanguage.SourceCodeType;
	internal static TextParser.IsLanguageKeywordFunction _a1371 => TargetLanguage.KeywordCheck;
	internal static string _a1374 => TargetLanguage.TargetLanguageName;
	internal static bool _a1378 => TargetLanguage.IncludeNotes;
	internal static bool _a1240(string typeName) => TargetLanguage.IsInterface(typeName);
	internal static bool _a1247(string typeName) => TargetLanguage.IsTypeParameter(typeName);
}
