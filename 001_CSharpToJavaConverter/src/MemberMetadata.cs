using System.Collections.Generic;

/// <summary>
/// A member metadata as MemberTracker uses it, with the fields its callers read and set.
/// </summary>
internal class MemberMetadata
{
	internal bool CanWrite;
	internal bool IsNonPublic;
	internal bool IsStatic;
	internal string MetadataName;
	internal string Name;
	internal int ParameterCount;
	internal List<ParameterEntry> Parameters;
	internal string ReturnType;
	internal object TypeInfo;
}
