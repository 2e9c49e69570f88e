/// <summary>
/// The first flag under the name AssemblyReference reads it by.
/// </summary>
partial class CommentMessageWithNodeInfo
{
	internal ref bool _g901 => ref firstFlag;
}
