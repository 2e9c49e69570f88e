/// <summary>
/// A _g build's name of TargetLanguage (z_a989.cs): _g1653 LineComment, _g1654 TargetCodeType,
/// Copyright_LorriVik_g1655 SourceCodeType.
/// </summary>
internal static class Copyright_LorriVik_g1650
{
	internal const string _g1653 = TargetLanguage.LineComment;
	internal static CodeLanguage _g1654 => TargetLanguage.TargetCodeType;
	internal static CodeLanguage Copyright_LorriVik_g1655 => TargetLanguage.SourceCodeType;
}
