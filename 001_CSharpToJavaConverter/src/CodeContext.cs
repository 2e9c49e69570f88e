using System.Collections.Generic;

/// <summary>
/// The context of the conversion (the type and namespace being converted, their type parameters
/// and the member being read) under the name the engine's main pass uses; each member calls
/// TypeInfo_2. CodeElement and ParsedCode keep the context they were read in under this type.
/// </summary>
internal class CodeContext
{
	internal static void Reset() => TypeInfo_2.Clear();
	internal static bool IsSnippet { get => TypeInfo_2.IsSnippet; set => TypeInfo_2.IsSnippet = value; }
	internal static void EnterType(string name, List<string> typeParameters, Dictionary<string, List<string>> constraints) => TypeInfo_2.PushType(name, typeParameters, constraints);
	internal static void ExitType() => TypeInfo_2.PopType();
	internal static string CurrentTypeName() => TypeInfo_2.CurrentType;
	internal static string TypeName => TypeInfo_2.QualifiedTypeName;
	internal static List<string> TypeParameters => TypeInfo_2.TypeParameters;
	internal static bool NestingPrefix(int typeDepth) => TypeInfo_2.IsOutermostType(typeDepth);
	internal static void SetBaseType(string baseClass, int arity) => TypeInfo_2.SetBaseType(baseClass, arity);
	internal static void SetInterfaces(List<string> interfaces) => TypeInfo_2.BaseTypes = interfaces;
	internal static void EnterNamespace(string name) => TypeInfo_2.PushNamespace(name);
	internal static void ExitNamespace() => TypeInfo_2.PopNamespace();
	internal static string Namespace => TypeInfo_2.FullNamespace;
	internal static int ExtraIndentLevels => TypeInfo_2.NamespaceCount;
	internal static void EnterMethod(string header) => TypeInfo_2.CurrentMember = header;
	internal static void ExitMethod() => TypeInfo_2.CurrentMember = "";
}
