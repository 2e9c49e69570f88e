using System.Collections.Generic;

/// <summary>
/// The library helpers the member tracker (Method_AST) calls under this name (the _g build's _g398,
/// AssemblyInfoHelper with the two type stores TargetLanguage holds): the .NET types and the types
/// of the assemblies the project references, the delegate look-up in either store (_g71, also
/// called by _g524 and DelegateConverter), the test for the two Windows Forms base types whose
/// members are not listed by name (the _g build's _g398._g441), and the conversion of extension
/// method calls, which AssemblyInfoHelper makes for the methods it is given in a name index.
/// </summary>
internal static class ExternalLibraries
{
	internal static AssemblyTypes DotNetTypes => TargetLanguage.FrameworkTypes;
	internal static AssemblyTypes ProjectTypes => TargetLanguage.ReferencedTypes;
	internal static DelegateDeclaration FindDelegate(this AssemblyTypes types, string name, int typeArgumentCount) => types._g71(name, typeArgumentCount);
	internal static bool IsFormOrControl(string typeName) => AssemblyInfoHelper.IsFormOrControl(typeName);

	internal static void ConvertExtensionMethodCalls(ref string code, string className, bool isStatic, Dictionary<string, List<MethodData>> extensionMethodsByName)
	{
		_g1443<MethodData> extensionMethods = new _g1443<MethodData>();
		foreach (KeyValuePair<string, List<MethodData>> entry in extensionMethodsByName)
		{
			foreach (MethodData method in entry.Value)
			{
				extensionMethods.Add(method, entry.Key);
			}
		}
		AssemblyInfoHelper.QualifyInstanceMethodCalls(ref code, className, isStatic, extensionMethods);
	}
}
