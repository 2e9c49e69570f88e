/*
 * Holds one delegate type's description in plain fields that callers read and set directly; the
 * constructor only copies each argument into the field of the same name, with no checks.
 */
using System.Collections.Generic;

/// <summary>
/// A dot net delegate as CommentConversionProcess uses it, with the fields its callers read and set.
/// </summary>
internal class DotNetDelegate
{
	internal string TypeFullName;
	internal int TypeGenericParameters;
	internal bool HasReturnType;
	internal string Constraints;
	internal string ParsableParams;
	internal string ParsableParamNames;
	internal string FullParams;
	internal int TotalRequiredParameters;
	internal int RequiredParameters;
	/// <summary>
	/// The list is stored as given, not copied, so later changes to it by whoever built it show
	/// here.
	/// </summary>
	internal List<DotNetParameter> DotNetParameters;

	/// <summary>
	/// Takes ten arguments by position and several share a type, so a swapped pair of strings or
	/// ints still compiles.
	/// </summary>
	internal DotNetDelegate(string typeFullName, int typeGenericParameters, bool hasReturnType, string constraints, string parsableParams, string parsableParamNames, string fullParams, int totalRequiredParameters, int requiredParameters, List<DotNetParameter> dotNetParameters)
	{
		TypeFullName = typeFullName;
		TypeGenericParameters = typeGenericParameters;
		HasReturnType = hasReturnType;
		Constraints = constraints;
		ParsableParams = parsableParams;
		ParsableParamNames = parsableParamNames;
		FullParams = fullParams;
		TotalRequiredParameters = totalRequiredParameters;
		RequiredParameters = requiredParameters;
		DotNetParameters = dotNetParameters;
	}
}
