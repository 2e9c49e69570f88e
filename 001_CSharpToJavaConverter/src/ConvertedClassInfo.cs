/// <summary>
/// A converted class info as TargetType uses it, with the fields its callers read and set.
/// </summary>
internal class ConvertedClassInfo
{
	internal string OuterClass;
}
