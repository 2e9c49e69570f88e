/*
 * Holds what is known about one declared delegate type and decides whether two such records share
 * a call shape. The constructor derives FullName from the current namespace and leaves Parameters,
 * RequiredParameters and IdentifierTypeTypeNames for callers to fill in. SameSignature compares
 * return and parameter details but ignores DelegateName, FullName and TypeParameters.
 */
using System.Collections.Generic;

internal class DelegateData
{
	internal string DelegateName;
	internal string FullName;
	internal int TypeParameters;
	internal string ReturnType;
	internal string ReturnFullName;
	internal string ReturnTypeArguments;
	internal string ParameterTypes;
	internal string TypeParameterNames;
	internal bool IsFunction;
	internal int Parameters;
	internal int RequiredParameters;
	internal List<IdentifierTypeTypeName> IdentifierTypeTypeNames;


	internal DelegateData(string delegateName, int typeParameters, string returnType, string returnTypeArguments, string parameterTypes, string typeParameterNames, bool isFunction, string returnFullName)
	{
		DelegateName = delegateName;
		string currentNamespace = CSharpGlobals.CurrentNamespace;
		// The namespace prefix is added only when one is set: namespace "A.B" with name "Foo"
		// gives "A.B.Foo", while an empty namespace gives just "Foo".
		FullName = currentNamespace.Length > 0 ? currentNamespace + "." + DelegateName : DelegateName;
		TypeParameters = typeParameters;
		ReturnType = returnType;
		ReturnTypeArguments = returnTypeArguments;
		ParameterTypes = parameterTypes;
		TypeParameterNames = typeParameterNames;
		IsFunction = isFunction;
		ReturnFullName = returnFullName;
	}

	internal static bool SameSignature(DelegateData first, DelegateData second)
	{
		// A null on either side counts as a mismatch, even when both are null.
		if (first == null || second == null)
		{
			return false;
		}

		return first.ReturnType == second.ReturnType
			&& first.ReturnFullName == second.ReturnFullName
			&& first.ReturnTypeArguments == second.ReturnTypeArguments
			&& first.ParameterTypes == second.ParameterTypes
			&& first.TypeParameterNames == second.TypeParameterNames
			&& first.IsFunction == second.IsFunction
			&& first.Parameters == second.Parameters
			&& first.RequiredParameters == second.RequiredParameters;
	}
}
