using System.Collections.Generic;

/// <summary>
/// A library type as ReflectedLibrary uses it, with the fields its callers read and set.
/// </summary>
internal class LibraryType
{
	internal List<StaticMember> StaticMembers;
}
