/*
 * Holds one method parameter. The constructor fills its name, out and ref flags, default value,
 * array suffix, type arguments and generic index data, and nine further fields stay null or false
 * until callers set them directly. The using directive serves only the List<object> field.
 */
using System.Collections.Generic;

/// <summary>
/// A parameter of a method, with its type and where it comes from among generic arguments.
/// </summary>
internal class _g1963
{
	internal string ParameterName;
	internal bool IsOut;
	internal bool IsRef;
	internal string DefaultArgVal;
	internal string Value4;
	internal string ArraySuffix;
	internal string TypeArguments;
	internal GenericTypeIndexes TypeInfo;
	/// <summary>
	/// Typed as this same class, so one parameter record can point at another; it is null until
	/// set.
	/// </summary>
	internal _g1963 _g123;
	internal string _g1556;
	internal string _g1794;
	internal bool _g1964;
	internal string _g1967;
	internal List<object> _g1968;
	internal string Copyright_LorriVik_g1115;
	internal object Copyright_LorriVik_g1645;
	internal bool Copyright_LorriVik_g1965;

	internal _g1963(string parameterName, bool isOut, bool isRef, string defaultArgVal, string value4, string arraySuffix, string typeArguments, GenericTypeIndexes typeInfo)
	{
		ParameterName = parameterName;
		IsOut = isOut;
		IsRef = isRef;
		DefaultArgVal = defaultArgVal;
		Value4 = value4;
		ArraySuffix = arraySuffix;
		TypeArguments = typeArguments;
		TypeInfo = typeInfo;
	}
}
