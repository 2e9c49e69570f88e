using System.Collections.Generic;

/// <summary>
/// A namespace api class api members as ApiAssembly uses it, with the fields its callers read and set.
/// </summary>
internal class NamespaceApiClassApiMembers
{
	internal List<ApiStaticMember> ApiMembersThatAreStatic;
}
