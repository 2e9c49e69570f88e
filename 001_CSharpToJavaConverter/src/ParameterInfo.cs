/// <summary>
/// A class representing a parameter to a method.
/// </summary>
internal partial class ParameterInfo
{
	/// <summary>
	/// The original C# parameter name
	/// </summary>
	internal string Name;

	/// <summary>
	/// Output or not.
	/// </summary>
	internal bool IsOut;

	/// <summary>
	/// Ref or output
	/// </summary>
	internal bool IsRefOrOut;

	/// <summary>
	/// The name to use in Java.
	/// </summary>
	internal string JavaName;

	/// <summary>
	/// The scope in which the parameter's type is resolved.
	/// </summary>
	internal string TypeScope;

	/// <summary>
	/// Use accessors
	/// </summary>
	internal bool UseAccessors;

	/// <summary>
	/// Type info
	/// </summary>
	internal TypeInfo ParameterType;

	/// <summary>
	/// Creates the parameter information.
	/// </summary>
	internal ParameterInfo(string name, string csharpType, bool isOut, bool isRefOrOut, string javaName, bool useAccessors, string typeScope, string genericText, string arrayText)
	{
		Name = name;
		IsOut = isOut;
		IsRefOrOut = isRefOrOut;
		JavaName = javaName;
		TypeScope = typeScope;
		UseAccessors = useAccessors;

		// An empty type name or System.Void yields an empty TypeInfo, so ParameterType is never
		// null and every flag on it stays false.
		if (csharpType.Length > 0 && csharpType != "System.Void")
		{
			// The type is resolved in the parameter's own scope and is never marked user defined
			// from here.
			ParameterType = new TypeInfo(csharpType, TypeScope, genericText, arrayText, false);
		}
		else
		{
			ParameterType = new TypeInfo();
		}
	}

	/// <summary>
	/// Converts onto a string for simple debugging info.
	/// </summary>
	/// <returns>
	/// The current instance converted to string.
	/// </returns>
	public override string ToString()
	{
		return Name;
	}
}
