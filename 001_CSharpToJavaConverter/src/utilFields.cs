/// <summary>
/// A field as the type store keeps it, with the class it belongs to and, for an inherited copy,
/// the classes it was inherited from.
/// </summary>
internal class utilFields
{
	internal string name = "";
	internal string className = "";
	internal string nameSpace = "";
	internal string fullClassName = "";
	internal string inheritedFrom = "";
	internal bool isStatic;
	internal bool isConst;
	internal bool isPrivate;
	internal bool isExplicitImplementation;
	internal variablesData Data;

	/// <summary>
	/// Shallow copy that shares Data with the original.
	/// </summary>
	internal utilFields Copy
	{
		get
		{
			return (utilFields)MemberwiseClone();
		}
	}
}
