/// <summary>
/// A delegate type entry as MemberTracker uses it, with the fields its callers read and set.
/// </summary>
internal class DelegateTypeEntry
{
	internal string Name;
	internal string FullName;
	internal int Value2;

	internal DelegateTypeEntry(string name, string fullName, int value2)
	{
		Name = name;
		FullName = fullName;
		Value2 = value2;
	}
}
