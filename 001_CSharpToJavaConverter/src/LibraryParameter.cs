using System.Collections.Generic;

/// <summary>
/// A parameter of a library method, with its type and the types its arguments may also have.
/// </summary>
internal class LibraryParameter
{
	internal string Name;
	internal bool IsRef;
	internal bool IsOut;
	internal string DefaultValue;
	internal object Value4;
	internal string ArraySuffix;
	internal string TypeArguments;
	internal GenericTypeIndexes Slot;
	internal List<object> AlternateTypes;
	internal bool HasDefault;
	internal bool IsByRef;
	internal bool IsConvertible;
	internal string TypeName;

	internal LibraryParameter(string name, bool isRef, bool isOut, string defaultValue, object value4, string arraySuffix, string typeArguments, GenericTypeIndexes slot)
	{
		Name = name;
		IsRef = isRef;
		IsOut = isOut;
		DefaultValue = defaultValue;
		Value4 = value4;
		ArraySuffix = arraySuffix;
		TypeArguments = typeArguments;
		Slot = slot;
	}
}
