/// <summary>
/// Another name of TargetLanguage's languages, its variable look-ups and its keyword check.
/// </summary>
internal static class ConverterGlobals
{
	/// <summary>
	/// Each property is expression-bodied, so every read returns TargetLanguage's value at that
	/// moment. The global:: prefix is needed because, inside this class, TargetLanguage names the
	/// property declared below.
	/// </summary>
	internal static CodeLanguage SourceLanguage => global::TargetLanguage.SourceCodeType;
	internal static CodeLanguage TargetLanguage => global::TargetLanguage.TargetCodeType;
	/// <summary>
	/// Each delegate property returns whatever delegate TargetLanguage holds when it is read, so a
	/// delegate stored there later is seen by the next read.
	/// </summary>
	internal static IsLocalVariableDelegate IsLocalVariable => global::TargetLanguage.LocalVariableCheck;
	internal static IsCurrentClassVariableDelegate IsCurrentClassVariable => global::TargetLanguage.CurrentClassVariableCheck;
	internal static IsGlobalVariableOfClassDelegate IsGlobalVariableOfClass => global::TargetLanguage.GlobalVariableOfClassCheck;
	internal static ClassVariableTypeDelegate ClassVariableType => global::TargetLanguage.ClassVariableTypeLookup;
	internal static LocalVariableTypeDelegate LocalVariableType => global::TargetLanguage.LocalVariableTypeLookup;
	internal static VariableTypeDelegate VariableType => global::TargetLanguage.VariableTypeLookup;
	/// <summary>
	/// The delegate type is the one nested in TextParser, not a top-level delegate like the others.
	/// </summary>
	internal static TextParser.IsLanguageKeywordFunction IsPreviousTokenALanguageKeyword => global::TargetLanguage.KeywordCheck;
}
