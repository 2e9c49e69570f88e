/// <summary>
/// The first flag under the name AssemblyReference reads it by (Copyright_LorriVik_g900 is this
/// class in its build).
/// </summary>
partial class CommentMessageWithNodeInfo
{
	internal ref bool _g901 => ref firstFlag;
}
