/*
 * Holds one member's data as plain fields. The constructor fills the first fifteen fields in the
 * order of its parameters. The last eight fields, from ClassIsGeneric to ParameterCount, keep
 * null, false or 0 until a caller assigns them.
 */
using System.Collections.Generic;

/// <summary>
/// An api member as ApiAssembly uses it, with the fields its callers read and set.
/// </summary>
internal class ApiMember
{
	internal MemberKind Methods;
	internal string PropertyName;
	internal string PropertyTypeName;
	internal bool MemberIsProtected;
	internal bool MemberIsStatic;
	internal string ConvertedClassName_;
	internal bool IsGenericType;
	internal bool CanWrite;
	internal string TypeNamespace_;
	internal string PropertyTypeNamespace;
	internal string PropertyFullTypeName;
	/// <summary>
	/// The list reference passed in is stored as is, so later changes the caller makes to that list
	/// also show through this field.
	/// </summary>
	internal List<ApiMemberParameter> MemberVariables;
	internal int Value12;
	internal int GenericIndex;
	internal bool IsFileString;
	/// <summary>
	/// No constructor sets these. IsStatic and IsWritable are separate storage from MemberIsStatic
	/// and CanWrite, so writing one does not change the other.
	/// </summary>
	internal object ClassIsGeneric;
	internal object Conversion;
	internal string FullClassName;
	internal bool HasFullTypeName;
	internal bool IsStatic;
	internal bool IsWritable;
	internal string Name;
	internal int ParameterCount;

	/// <summary>
	/// Arguments map one to one, in order, onto the fields above. Several parameters share a type
	/// (string, bool, int), so two swapped arguments still compile but land in each other's fields.
	/// </summary>
	internal ApiMember(MemberKind methods, string propertyName, string propertyTypeName, bool memberIsProtected, bool memberIsStatic, string convertedClassName_, bool isGenericType, bool canWrite, string typeNamespace_, string propertyTypeNamespace, string propertyFullTypeName, List<ApiMemberParameter> memberVariables, int value12, int genericIndex, bool isFileString)
	{
		Methods = methods;
		PropertyName = propertyName;
		PropertyTypeName = propertyTypeName;
		MemberIsProtected = memberIsProtected;
		MemberIsStatic = memberIsStatic;
		ConvertedClassName_ = convertedClassName_;
		IsGenericType = isGenericType;
		CanWrite = canWrite;
		TypeNamespace_ = typeNamespace_;
		PropertyTypeNamespace = propertyTypeNamespace;
		PropertyFullTypeName = propertyFullTypeName;
		MemberVariables = memberVariables;
		Value12 = value12;
		GenericIndex = genericIndex;
		IsFileString = isFileString;
	}
}
