/// <summary>
/// A variable declared in a source file, with the type that contains it; an inherited copy keeps the
/// name it was first declared under.
/// </summary>
internal class VariableDeclInfo
{
	internal string Name = "";
	internal string InitialName = "";
	internal string ContainingTypeName = "";
	internal string FullContainingTypeName = "";
	internal bool IsNonStatic;
	internal bool IsPartialStub;
	internal TypeUse TypeUse;

	/// <summary>
	/// Shallow copy that shares the type with the original.
	/// </summary>
	internal VariableDeclInfo Duplicate
	{
		get
		{
			return (VariableDeclInfo)MemberwiseClone();
		}
	}
}
