/// <summary>
/// A tokenizer options as ParseSettings uses it, with the fields its callers read and set.
/// </summary>
internal class TokenizerOptions
{
	internal bool AllowUnsafeCode;
	internal bool CheckOverflow;
	internal bool StrictMode;
	internal bool Value3;
	internal int LanguageVersion;
	internal int TargetVersion;

	internal TokenizerOptions(bool allowUnsafeCode, bool checkOverflow, bool strictMode, bool value3, int languageVersion, int targetVersion)
	{
		AllowUnsafeCode = allowUnsafeCode;
		CheckOverflow = checkOverflow;
		StrictMode = strictMode;
		Value3 = value3;
		LanguageVersion = languageVersion;
		TargetVersion = targetVersion;
	}
}
