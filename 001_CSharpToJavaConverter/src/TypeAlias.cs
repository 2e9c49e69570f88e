/// <summary>
/// A type alias as TargetLanguage uses it, with the fields its callers read and set.
/// </summary>
internal class TypeAlias
{
	internal string TargetName;
}
