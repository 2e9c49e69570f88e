using System.Collections.Generic;

/// <summary>
/// The type argument helpers under the name MemberLookup uses; each member calls
/// GenericTypeIndexing, except GetLastTypeArgument and ResolveQualifierTypeArgument, which had no
/// holder.
/// </summary>
internal static class GenericTypeFunctions
{
	internal static int CountTypeArguments(string typeArguments) => JavaConverter.GenericTypeIndexing.GetTypeArgumentCount(typeArguments);
	internal static List<string> GetTypeArguments(string typeArguments) => JavaConverter.GenericTypeIndexing.GetTypeArgumentList(typeArguments);
	internal static string GetTypeArgument(string typeArguments, int index) => JavaConverter.GenericTypeIndexing.GetTypeArgument(typeArguments, index);
	internal static bool ResolveMethodTypeParameter(string expression, TypeDescriptor returnType, out string typeName, out string typeArguments, out string arraySuffix) => JavaConverter.GenericTypeIndexing.TryGetMethodTypeArgument(expression, returnType.Generics.MethodTypeParameterIndex, out typeName, out typeArguments, out arraySuffix);

	/// <summary>
	/// The last type argument, so "&lt;String, Integer&gt;" gives "Integer"; "" when there is none.
	/// </summary>
	internal static string GetLastTypeArgument(string typeArguments)
	{
		List<string> arguments = GetTypeArguments(typeArguments);
		if (arguments == null || arguments.Count == 0)
			return "";
		return arguments[arguments.Count - 1].Trim();
	}

	/// <summary>
	/// Takes the type argument at the index from the declared type of the qualifier, so for "m.get"
	/// with m a Map&lt;String, Foo&gt; index 1 gives Foo. False when the qualifier's type is
	/// unknown or has no such argument.
	/// </summary>
	internal static bool ResolveQualifierTypeArgument(string qualifier, int typeParameterIndex, out string typeName, out string typeArguments, out string arraySuffix)
	{
		typeName = "";
		typeArguments = "";
		arraySuffix = "";
		string qualifierTypeName, qualifierTypeArguments, qualifierArraySuffix;
		if (qualifier.Length == 0 || !MemberLookup.GetMemberTypeParts(qualifier, out qualifierTypeName, out qualifierTypeArguments, out qualifierArraySuffix))
			return false;
		string argument = GetTypeArgument(qualifierTypeArguments, typeParameterIndex);
		if (argument.Length == 0)
			return false;
		TypeNameParser.SplitTypeName(argument, out typeName, out typeArguments, out arraySuffix);
		return true;
	}
}
