using System.Collections.Generic;

/// <summary>
/// The delegate types the member tracker (Method_AST) records from the delegate declarations the
/// scans find: the private ones under the full name of the class that declares them, the others
/// under their own name.
/// </summary>
internal static class DelegateRegistry
{
	internal static readonly Dictionary<string, List<DelegateDeclaration>> LocalDelegates = new Dictionary<string, List<DelegateDeclaration>>();
	internal static readonly Dictionary<string, List<DelegateDeclaration>> ClassDelegates = new Dictionary<string, List<DelegateDeclaration>>();

	/// <summary>
	/// The delegate type of the name and number of type parameters: one private to the current
	/// class first, then any other; null when none is recorded.
	/// </summary>
	internal static DelegateDeclaration FindDelegate(string name, int typeParameterCount)
	{
		List<DelegateDeclaration> declarations;
		if (LocalDelegates.TryGetValue(ConversionContext.CurrentClassFullName, out declarations))
		{
			foreach (DelegateDeclaration declaration in declarations)
			{
				if (declaration.Name == name && declaration.TypeParameterCount == typeParameterCount)
				{
					return declaration;
				}
			}
		}
		if (ClassDelegates.TryGetValue(name, out declarations))
		{
			foreach (DelegateDeclaration declaration in declarations)
			{
				if (declaration.TypeParameterCount == typeParameterCount)
				{
					return declaration;
				}
			}
		}
		return null;
	}

	internal static bool IsLocalDelegateVariable(string name, List<FieldData> localVariables)
	{
		return localVariables.Exists(variable => variable.Name == name && variable.HoldsDelegate);
	}

	internal static void CopyLocalDelegates(string name, List<FieldData> localVariables, List<FieldData> target)
	{
		target.AddRange(localVariables.FindAll(variable => variable.Name == name && variable.HoldsDelegate));
	}
}
