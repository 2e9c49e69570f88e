using System.Collections.Generic;

/// <summary>
/// A delegate type as the member tracker (Method_AST) keeps it under the name DelegateDeclaration:
/// its parameters as the tracker parses them from the declaration line, and its other names for
/// the fields the declaration is built with (_g524._g588): the type parameters, the typed
/// parameter list a listener lambda takes, the argument list its call passes on, and whether it
/// returns a value.
/// </summary>
internal partial class _g2263
{
	internal int ParameterCount;
	internal int RequiredParameterCount;
	internal List<ParameterInfo> ParameterInfos;

	internal ref string Name => ref _g2264;
	internal ref string TypeParameters => ref ElvaLin_g2265;
	internal ref string LambdaParameters => ref _g2267;
	internal ref string InvokeSuffix => ref _g2268;
	internal ref bool ReturnsValue => ref _g988;

	/// <summary>
	/// True when two delegate types take the same parameters and both return a value or both do
	/// not, so that an argument of one fits a parameter of the other.
	/// </summary>
	internal static bool SignaturesMatch(_g2263 first, _g2263 second)
	{
		if (first == null || second == null)
		{
			return first == second;
		}
		if (first._g988 != second._g988 || first.ParameterCount != second.ParameterCount)
		{
			return false;
		}
		if (first.ParameterInfos == null || second.ParameterInfos == null)
		{
			return first._g2267 == second._g2267;
		}
		for (int index = 0; index < first.ParameterInfos.Count && index < second.ParameterInfos.Count; index++)
		{
			ParameterInfo firstParameter = first.ParameterInfos[index];
			ParameterInfo secondParameter = second.ParameterInfos[index];
			if (firstParameter.TypeName + firstParameter.GenericArguments + firstParameter.ArraySuffix != secondParameter.TypeName + secondParameter.GenericArguments + secondParameter.ArraySuffix || firstParameter.IsRef != secondParameter.IsRef || firstParameter.IsOut != secondParameter.IsOut)
			{
				return false;
			}
		}
		return true;
	}
}
