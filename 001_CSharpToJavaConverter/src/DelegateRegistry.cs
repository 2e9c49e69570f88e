using System.Collections.Generic;

/// <summary>
/// The delegate types the member tracker (Method_AST) reads: those its delegate declarations record
/// (the private ones under the full name of the class that declares them, the others under their
/// own name), and, for a look-up by name, those the type scans recorded (CodeDetails).
/// </summary>
internal static class DelegateRegistry
{
	internal static readonly Dictionary<string, List<DelegateDeclaration>> LocalDelegates = new Dictionary<string, List<DelegateDeclaration>>();
	internal static readonly Dictionary<string, List<DelegateDeclaration>> ClassDelegates = new Dictionary<string, List<DelegateDeclaration>>();

	/// <summary>
	/// The delegate type of the name and number of type parameters, as the type scans recorded it
	/// (CodeDetails): one local to the current class first, then any other; null when none is.
	/// </summary>
	internal static DelegateDeclaration FindDelegate(string name, int typeParameterCount) => CodeDetails.GetDelegate(name, typeParameterCount);

	internal static bool IsLocalDelegateVariable(string name, List<FieldData> localVariables)
	{
		return localVariables.Exists(variable => variable.Name == name && variable.HoldsDelegate);
	}

	internal static void CopyLocalDelegates(string name, List<FieldData> localVariables, List<FieldData> target)
	{
		target.AddRange(localVariables.FindAll(variable => variable.Name == name && variable.HoldsDelegate));
	}
}
