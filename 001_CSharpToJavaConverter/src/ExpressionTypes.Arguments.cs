using System.Collections.Generic;

/// <summary>
/// The argument check the member tracker (Method_AST) makes when a method has overloads that differ
/// only in ref, out or parameter types, and the look-up of a table entry by a type name that may be
/// written short.
/// </summary>
internal static partial class ExpressionTypes
{
	/// <summary>
	/// Whether the argument can be passed to the parameter. A ref or out argument needs a ref or
	/// out parameter and the other way round. An argument whose type is known must have the
	/// parameter's type, a numeric type that fits into it, or at least not the type another
	/// overload takes at this position (the parameter's AlternativeTypes). An argument whose type
	/// cannot be told matches.
	/// </summary>
	internal static bool ArgumentMatchesParameter(string argument, ParameterInfo parameter)
	{
		bool isRef = StringFunctions.StartsWithWord(argument, "ref", false, true);
		bool isOut = StringFunctions.StartsWithWord(argument, "out", false, true);
		if (isRef != parameter.IsRef || isOut != parameter.IsOut)
		{
			return false;
		}
		if (isRef || isOut)
		{
			return true;
		}

		string typeName, genericArguments, arraySuffix;
		if (!TryGetExpressionType(argument, true, out typeName, out genericArguments, out arraySuffix) || typeName.Length == 0)
		{
			return true;
		}
		if (typeName == parameter.TypeName)
		{
			return arraySuffix == parameter.ArraySuffix;
		}

		PrimitiveType argumentType = GetPrimitiveType(typeName);
		PrimitiveType parameterType = GetPrimitiveType(parameter.TypeName);
		if (argumentType != PrimitiveType.None && parameterType != PrimitiveType.None && arraySuffix.Length == 0 && parameter.ArraySuffix.Length == 0)
		{
			if (argumentType == parameterType)
			{
				return true;
			}
			return IsNumericType(argumentType) && IsNumericType(parameterType) && FitsInto(argumentType, parameterType);
		}
		return !parameter.AlternativeTypes.Contains(typeName);
	}

	/// <summary>
	/// The entry whose key names the same type as name, compared as QualifiedNameMatcher compares
	/// type names (so "Colors" finds "App.UI.Colors"); the default value when none does.
	/// </summary>
	internal static T FindByShortName<T>(string name, Dictionary<string, T> table)
	{
		foreach (KeyValuePair<string, T> entry in table)
		{
			if (QualifiedNameMatcher.MatchesTypeName(name, entry.Key))
			{
				return entry.Value;
			}
		}
		return default(T);
	}
}
