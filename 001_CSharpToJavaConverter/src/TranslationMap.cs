/// <summary>
/// A rule that renames a type, or a member when IsMember is set, from its source name to its target
/// name; a disabled rule is skipped.
/// </summary>
internal class TranslationMap
{
	internal string SourceName = "";
	internal string TargetName = "";
	internal int ParameterCount;
	internal bool IsMember;
	internal bool IsDisabled;
}
