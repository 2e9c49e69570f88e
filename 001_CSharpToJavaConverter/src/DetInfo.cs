/// <summary>
/// What is known about the type a Det describes: where it comes from, its short name, whether it is
/// a class or abstract, and a default member; Alternate is the other description of the same type.
/// </summary>
internal class DetInfo
{
	internal string ShallowName = "";
	internal string AssemblyName = "";
	internal string NamespaceName = "";
	internal bool IsClass;
	internal bool IsAbstract;
	internal bool HasDefaultMember;
	internal int GenericParameterIndex = -1;
	internal DetInfo Alternate;
}
