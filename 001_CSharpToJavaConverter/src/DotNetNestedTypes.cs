using System.Collections.Generic;

/// <summary>
/// A dot net nested types as CommentConversionProcess uses it, with the fields its callers read and set.
/// </summary>
internal class DotNetNestedTypes
{
	internal List<string> NestedTypeNames;
	internal List<DotNetStubMember> StubMembers;
}
