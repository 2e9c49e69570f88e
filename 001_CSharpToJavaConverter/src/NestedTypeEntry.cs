/// <summary>
/// A nested type entry as ExtensionMethods_cs.out uses it, with the fields its callers read and set.
/// </summary>
internal class NestedTypeEntry
{
	internal string DeclaringTypeFullName;
	internal string InheritedFrom;
	internal bool IsInherited;
	internal bool IsPrivate;

	/// <summary>
	/// Shallow copy.
	/// </summary>
	internal NestedTypeEntry Copy
	{
		get
		{
			return (NestedTypeEntry)MemberwiseClone();
		}
	}
}
