/// <summary>
/// The Java syntax helpers under the name HelperMethods uses; _g1943.cs, the other version of those
/// members, calls the same helpers at the same places through _g907. Each member calls
/// TargetSnippets, except IsStaticConstructorSignature, which had no holder.
/// </summary>
internal static class SyntaxHelper
{
	internal static void NoteUnsupportedSyntax(string code) => Java_Target.TargetSnippets.CheckForUnsignedTypes(code);
	internal static void ConvertOperatorDeclaration(ref string line) => Java_Target.TargetSnippets.ConvertOperatorMethodName(ref line);
	internal static string GetBoxedType(string typeName) => Java_Target.TargetSnippets.GetWrapperTypeName(typeName);
	internal static string GetAccessModifierText(string line) => Java_Target.TargetSnippets.GetAccessModifier(line);
	internal static string GetDefaultValue(string typeName, string typeArguments, bool isReferenceType) => Java_Target.TargetSnippets.GetDefaultValue(typeName, typeArguments, isReferenceType);
	internal static string GetDummyVariableName(string expression, bool useName, System.Collections.Generic.Dictionary<string, int> usedNames) => Java_Target.TargetSnippets.GetTempRefName(expression, useName, usedNames);
	internal static void ConvertInitializer(ref string line, string typeArguments) => Java_Target.TargetSnippets.ApplyDiamondOperator(ref line, typeArguments);

	/// <summary>
	/// A two-word signature outside any type, such as "static Name()", is a static constructor
	/// when one of its words is the static keyword.
	/// </summary>
	internal static bool IsStaticConstructorSignature(string signature) => TextSearch.IndexOfKeyword(signature, Keywords.Static, 0, false, true) > -1;
}
