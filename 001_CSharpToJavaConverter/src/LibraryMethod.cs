/*
 * Holds one library method as plain mutable fields. The constructor fills eleven of them, and the
 * other four stay null or 0 until they are assigned directly.
 */
using System.Collections.Generic;

/// <summary>
/// A library method as ReflectedLibrary uses it, with the fields its callers read and set.
/// </summary>
internal class LibraryMethod
{
	internal string MappedName;
	internal string FullName;
	internal string Name;
	internal bool IsGenericType;
	internal bool HasReturn;
	internal bool IsStatic;
	internal bool ReturnsArray;
	internal int Length;
	internal int RequiredCount;
	/// <summary>
	/// This is the caller's list itself rather than a copy.
	/// </summary>
	internal List<LibraryParameter> Parameters;
	internal bool HasOverloadConflict;
	internal object Options;
	internal object OwnerIsGeneric;
	internal string OwnerType;
	/// <summary>
	/// The constructor does not set ParameterCount and does not take it from Parameters.Count, so
	/// the two can differ.
	/// </summary>
	internal int ParameterCount;

	internal LibraryMethod(string mappedName, string fullName, string name, bool isGenericType, bool hasReturn, bool isStatic, bool returnsArray, int length, int requiredCount, List<LibraryParameter> parameters, bool hasOverloadConflict)
	{
		MappedName = mappedName;
		FullName = fullName;
		Name = name;
		IsGenericType = isGenericType;
		HasReturn = hasReturn;
		IsStatic = isStatic;
		ReturnsArray = returnsArray;
		Length = length;
		RequiredCount = requiredCount;
		Parameters = parameters;
		HasOverloadConflict = hasOverloadConflict;
	}
}
