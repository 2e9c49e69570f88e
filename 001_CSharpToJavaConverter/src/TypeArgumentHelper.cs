using System.Collections.Generic;

/// <summary>
/// The type argument conversion HelperMethods uses for a type written in C#: each argument of
/// "&lt;...&gt;" is translated as a type name, with its own type arguments and array suffix, and a
/// primitive argument becomes its wrapper class, as Java generics need.
/// </summary>
internal static class TypeArgumentHelper
{
	internal static string ConvertTypeArguments(string typeArguments)
	{
		List<string> arguments = JavaConverter.GenericTypeIndexing.GetTypeArgumentList(typeArguments);
		if (arguments == null || arguments.Count == 0)
			return typeArguments;

		string converted = "";
		foreach (string argument in arguments)
		{
			string typeName, argumentTypeArguments, arraySuffix;
			TypeParser.SplitType(argument, out typeName, out argumentTypeArguments, out arraySuffix);
			if (converted.Length > 0)
				converted += ", ";
			converted += TypeTranslator.TranslateType(typeName) + ConvertTypeArguments(argumentTypeArguments) + arraySuffix;
		}
		converted = "<" + converted + ">";
		Java_Target.TargetSnippets.ConvertPrimitiveTypeArguments(ref converted);
		return converted;
	}
}
