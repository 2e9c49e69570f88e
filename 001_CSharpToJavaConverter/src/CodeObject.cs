using System.Collections.Generic;

/// <summary>
/// A class or struct being converted: its name, its base type, the interfaces it is known to
/// implement and what has been gathered about its members so far.
/// </summary>
internal class CodeObject
{
	internal string Name;
	internal string BaseClassName;
	internal string BaseDeclaration;
	internal string BaseFullName;
	internal int BaseArity;
	internal bool IsStruct;
	internal bool IsStatic;
	internal bool IsFinal;
	internal HashSet<BaseTypeInfo> BaseTypes;
	internal HashSet<InterfaceKind> Interfaces = new HashSet<InterfaceKind>();
	internal Dictionary<string, string> GenericTypeMap = new Dictionary<string, string>();
	internal List<string> PropertyNames = new List<string>();
	internal List<TypeParameter> TypeParameters;
	internal bool ExtensionHelperWritten;

	/// <summary>
	/// The interface kinds are taken from the interfaces in the header and from the base types
	/// found for the type, so an inherited IDisposable counts as well.
	/// </summary>
	internal CodeObject(string name, string baseClassName, string baseDeclaration, string baseFullName, int baseArity, bool isStruct, bool isStatic, bool isFinal, List<string> interfaces, HashSet<BaseTypeInfo> baseTypes)
	{
		Name = name;
		BaseClassName = baseClassName;
		BaseDeclaration = baseDeclaration;
		BaseFullName = baseFullName;
		BaseArity = baseArity;
		IsStruct = isStruct;
		IsStatic = isStatic;
		IsFinal = isFinal;
		BaseTypes = baseTypes;
		// The indexers the type declares, which the main pass turns into get and set calls.
		TypeParameters = TargetLanguage.GetIndexers(name);
		if (interfaces != null)
		{
			foreach (string interfaceDeclaration in interfaces)
			{
				int angleIndex = interfaceDeclaration.IndexOf('<');
				if (angleIndex > -1)
				{
					string typeArguments = StringFunctions.GetBracketContents(interfaceDeclaration, angleIndex, BracketType.Angle);
					_g462.AddInterfaceKinds(interfaceDeclaration.Substring(0, angleIndex).Trim(), StringFunctions.SplitOutsideGroupsAndAngles(typeArguments, ',').Length, Interfaces);
				}
				else
				{
					_g462.AddInterfaceKinds(interfaceDeclaration.Trim(), 0, Interfaces);
				}
			}
		}
		foreach (BaseTypeInfo baseType in baseTypes)
		{
			int typeArgumentCount = baseType.IsGeneric ? StringFunctions.SplitOutsideGroupsAndAngles(StringFunctions.GetBracketContents(baseType.TypeArguments, 0, BracketType.Angle), ',').Length : 0;
			_g462.AddInterfaceKinds(baseType.Name, typeArgumentCount, Interfaces);
		}
	}
}
