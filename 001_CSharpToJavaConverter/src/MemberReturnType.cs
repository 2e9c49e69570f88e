/// <summary>
/// A method or property of a library type by name, with the primitive type it returns; IsMember
/// tells a member called on a value from a static method.
/// </summary>
internal class MemberReturnType
{
	internal string Name;
	internal PrimitiveType Type;
	internal bool IsMember;

	internal MemberReturnType(string name, PrimitiveType type, bool isMember)
	{
		Name = name;
		Type = type;
		IsMember = isMember;
	}
}
