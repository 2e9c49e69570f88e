/// <summary>
/// A class mapping as TargetType uses it, with the fields its callers read and set.
/// </summary>
internal class ClassMapping
{
	internal string JavaName;
}
