/// <summary>
/// A method declared in a source file, with the type that contains it; an inherited copy keeps the
/// name it was first declared under.
/// </summary>
internal class MethodDeclInfo
{
	internal string Name = "";
	internal string InitialName = "";
	internal string ContainingTypeName = "";
	internal string FullContainingTypeName = "";
	internal bool IsNonStatic;
	internal bool IsPartialStub;
	internal bool IsMethod;
	internal TypeUse ReturnType;

	/// <summary>
	/// Shallow copy that shares the type with the original.
	/// </summary>
	internal MethodDeclInfo Duplicate
	{
		get
		{
			return (MethodDeclInfo)MemberwiseClone();
		}
	}
}
