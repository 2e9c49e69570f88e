using System.Collections.Generic;

/// <summary>
/// A method or property as the type store keeps it, with the class it belongs to and, for an
/// inherited copy, the classes it was inherited from.
/// </summary>
internal class utilMethods
{
	internal string name = "";
	internal string className = "";
	internal string nameSpace = "";
	internal string fullClassName = "";
	internal string inheritedFrom = "";
	internal bool isStatic;
	internal bool isPrivate;
	internal bool isConstructor;
	internal bool isProperty;
	internal bool isExplicitImplementation;
	internal string parameterSignature = "";
	internal List<variablesData> parameters = new List<variablesData>();
	internal variablesData ReturnData;

	/// <summary>
	/// Shallow copy that shares ReturnData and the parameter list with the original.
	/// </summary>
	internal utilMethods Copy
	{
		get
		{
			return (utilMethods)MemberwiseClone();
		}
	}
}
