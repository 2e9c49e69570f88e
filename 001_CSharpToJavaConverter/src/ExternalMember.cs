using System.Collections.Generic;

/// <summary>
/// An external member as Method_AST and MethodReferenceConverter use it, with the fields its callers read and set.
/// </summary>
internal class ExternalMember
{
	internal string DeclaringType;
	internal bool IsMethod;
	internal bool IsProtected;
	internal bool IsReadOnly;
	internal bool IsStatic;
	internal bool IsWriteOnly;
	internal string Name;
	internal string Namespace;
	internal int OverloadIndex;
	internal int ParameterCount;
	internal List<ParameterInfo> Parameters;
	internal ReturnTypeInfo ReturnType;
	internal int TypeIndex;
	internal MethodVariable TypeReference;
}
