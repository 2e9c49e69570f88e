/*
 * Exposes LineClassifier's line tests, header-name extractors and accessor scans under numbered
 * names. Each member forwards its arguments unchanged and hands back the classifier's result or
 * out values, so all behaviour lives in LineClassifier and nothing is stored here. Members that
 * share a number (z_a86, z_a95, z_a97, z_a106) are overloads that map to overloads of one
 * LineClassifier method, and the arguments given choose between them.
 */
using System.Collections.Generic;

/// <summary>
/// The z_a build's name of LineClassifier (LineClassifier.cs; z_a65.cs is that build's copy of it).
/// Its members are numbered in declaration order, from z_a66 AnonymousMethodPrefix to z_a113
/// ParseParameter (z_a68 ContainsOnlyStatements, z_a69 GetLineType, z_a106 GetMemberName).
/// </summary>
internal static class z_a65
{
	/// <summary>
	/// This is the callback type that z_a91 and z_a106 accept and pass straight on. It rewrites the
	/// line it is given through its ref parameter.
	/// </summary>
	internal delegate void RemoveGenericListMethod(ref string line);

	/// <summary>
	/// This is a property, not a copy, so each read returns LineClassifier's current message.
	/// </summary>
	internal static string z_a67 => LineClassifier.VarianceNotAllowedMessage;
	/// <summary>
	/// Both opensBlock and className reach GetLineType as given, so the same line can classify
	/// differently in another class or when it opens a block.
	/// </summary>
	internal static LineKind z_a69(string line, bool opensBlock, string className) => LineClassifier.GetLineType(line, opensBlock, className);
	internal static bool z_a71(string line) => LineClassifier.IsClassHeader(line);
	internal static bool z_a72(string line) => LineClassifier.IsStructHeader(line);
	internal static bool z_a73(string line) => LineClassifier.IsInterfaceHeader(line);
	internal static bool z_a74(string line) => LineClassifier.IsEnumHeader(line);
	internal static bool z_a75(string line) => LineClassifier.IsEventDeclaration(line);
	internal static bool z_a76(string line) => LineClassifier.IsDelegateDeclaration(line);
	internal static bool z_a78(string line) => LineClassifier.IsIndexerDeclaration(line);
	internal static bool z_a80(string line) => LineClassifier.IsOperatorDeclaration(line);
	internal static string z_a81(string line) => LineClassifier.GetAccessModifier(line);
	internal static string z_a84(string heading) => LineClassifier.GetClassName(heading);
	internal static string z_a85(string heading) => LineClassifier.GetStructName(heading);
	internal static string z_a86(string heading) => LineClassifier.GetInterfaceName(heading);
	/// <summary>
	/// The isGeneric out value is filled by the classifier. The three z_a86 overloads differ only
	/// in how much they report about generic parameters.
	/// </summary>
	internal static string z_a86(string heading, out bool isGeneric) => LineClassifier.GetInterfaceName(heading, out isGeneric);
	/// <summary>
	/// The genericArgs list is passed by reference, so any arguments the classifier adds to it are
	/// visible to the caller afterwards.
	/// </summary>
	internal static string z_a86(string heading, out bool isGeneric, List<string> genericArgs) => LineClassifier.GetInterfaceName(heading, out isGeneric, genericArgs);
	internal static string z_a89(string line) => LineClassifier.GetNameBeforeColon(line);
	internal static string z_a90(string line) => LineClassifier.GetNameBeforeLastParentheses(line);
	internal static bool z_a91(string line, RemoveGenericListMethod removeGenericList) => LineClassifier.IsFieldDeclaration(line, removeGenericList);
	internal static bool z_a92(string line) => LineClassifier.HasAccessModifier(line);
	/// <summary>
	/// Reads the list at lineIndex and returns the indent through the out parameter.
	/// </summary>
	internal static bool z_a93(List<string> lines, int lineIndex, out string indent) => LineClassifier.PreviousLineIsControlStatement(lines, lineIndex, out indent);
	internal static bool z_a94(string line) => LineClassifier.IsControlStatement(line);
	internal static bool z_a95(string line) => LineClassifier.IsEventSubscription(line);
	/// <summary>
	/// This overload also reports whether a handler reference is absent and the handler's text,
	/// while the overload above returns only the test.
	/// </summary>
	internal static bool z_a95(string line, out bool noHandlerRef, out string handlerText) => LineClassifier.IsEventSubscription(line, out noHandlerRef, out handlerText);
	internal static bool z_a97(string line) => LineClassifier.IsEventUnsubscription(line);
	/// <summary>
	/// This mirrors the z_a95 pair for unsubscription.
	/// </summary>
	internal static bool z_a97(string line, out bool noHandlerRef, out string handlerText) => LineClassifier.IsEventUnsubscription(line, out noHandlerRef, out handlerText);
	internal static int z_a99(string line) => LineClassifier.GetFirstMethodParenIndex(line);
	/// <summary>
	/// Scans from lineIndex and returns, through four out values, whether a getter and a setter
	/// exist and the line of each.
	/// </summary>
	internal static void z_a100(List<string> lines, int lineIndex, out bool hasGetter, out bool hasSetter, out int getterLine, out int setterLine) => LineClassifier.FindPropertyAccessors(lines, lineIndex, out hasGetter, out hasSetter, out getterLine, out setterLine);
	internal static void z_a102(string line, bool toNativeCpp) => LineClassifier.ContainsAnonymousMethod(line, toNativeCpp);
	internal static string z_a103(string heading) => LineClassifier.GetDelegateInstanceName(heading);
	internal static void z_a104(string line, out bool missingSetter, out bool missingGetter) => LineClassifier.GetAutoPropertyAccess(line, out missingSetter, out missingGetter);
	internal static string z_a105(string line) => LineClassifier.GetNamespaceName(line);
	/// <summary>
	/// Besides the name, this overload reports through isQualified whether the name was written
	/// qualified. The callback is handed to the classifier as well.
	/// </summary>
	internal static string z_a106(string heading, out bool isQualified, RemoveGenericListMethod removeGenericList) => LineClassifier.GetMemberName(heading, out isQualified, removeGenericList);
	internal static string z_a106(string heading, RemoveGenericListMethod removeGenericList) => LineClassifier.GetMemberName(heading, removeGenericList);
	/// <summary>
	/// Splits one type heading into its name, generic parameters, inheritance list and constraints,
	/// all as text.
	/// </summary>
	internal static void z_a110(string heading, out string name, out string genericParams, out string inheritance, out string constraints) => LineClassifier.SplitTypeHeader(heading, out name, out genericParams, out inheritance, out constraints);
	/// <summary>
	/// GetBaseTypeName's out value is discarded, so callers of z_a111 get only the returned name.
	/// </summary>
	internal static string z_a111(string heading) => LineClassifier.GetBaseTypeName(heading, out _);
}
