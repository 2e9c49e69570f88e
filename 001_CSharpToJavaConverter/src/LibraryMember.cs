/*
 * Holds one library member as plain mutable fields. The constructor fills fourteen of them from
 * its arguments, and the other six keep their default values until they are assigned directly.
 */
using System.Collections.Generic;

/// <summary>
/// A library member as ReflectedLibrary uses it, with the fields its callers read and set.
/// </summary>
internal class LibraryMember
{
	internal MemberKind Methods;
	internal string MappedName;
	internal string TypeName;
	internal bool IsProtected;
	internal bool IsStatic;
	internal string Name;
	internal bool IsGenericType;
	internal bool CanWrite;
	internal string TypeArguments;
	internal string ArraySuffix;
	/// <summary>
	/// This is the list passed to the constructor itself, not a copy, so later changes to that list
	/// show here.
	/// </summary>
	internal List<LibraryParameter> Parameters;
	internal GenericTypeIndexes Slot;
	internal bool HasReturn;
	internal bool IsSource;
	/// <summary>
	/// The constructor never sets this field, so it starts false even when an ArraySuffix is given;
	/// it is not derived from ArraySuffix.
	/// </summary>
	internal bool HasArraySuffix;
	internal object Options;
	internal object OwnerIsGeneric;
	internal string OwnerType;
	internal int ParameterCount;
	internal object Target;

	internal LibraryMember(MemberKind methods, string mappedName, string typeName, bool isProtected, bool isStatic, string name, bool isGenericType, bool canWrite, string typeArguments, string arraySuffix, List<LibraryParameter> parameters, GenericTypeIndexes slot, bool hasReturn, bool isSource)
	{
		Methods = methods;
		MappedName = mappedName;
		TypeName = typeName;
		IsProtected = isProtected;
		IsStatic = isStatic;
		Name = name;
		IsGenericType = isGenericType;
		CanWrite = canWrite;
		TypeArguments = typeArguments;
		ArraySuffix = arraySuffix;
		Parameters = parameters;
		Slot = slot;
		HasReturn = hasReturn;
		IsSource = isSource;
	}
}
