/// <summary>
/// The declaration parsing helpers under the name HelperMethods uses; _g1943.cs, the other version
/// of those members, calls the same helpers at the same places through _g214. Each member calls
/// CSharpTests, or ConversionContext for the interface test.
/// </summary>
internal static class SignatureHelper
{
	internal static string GetAccessModifier(string statement) => CSharpTests.GetAccessModifier(statement);
	internal static string GetDeclaredType(string statement) => CSharpTests.GetDeclaredType(statement);
	internal static int GetParameterListStart(string text) => CSharpTests.FindParameterListStart(text);
	internal static void AnalyzeAccessors(string accessors, out bool setterMissing, out bool getterMissing) => CSharpTests.GetAutoPropertyAccess(accessors, out setterMissing, out getterMissing);
	internal static string GetMethodName(string statement) => CSharpTests.GetMemberName(statement, false);
	internal static void ParseParameter(string parameter, out string name, out string typeArguments, out string type, out string arraySuffix, out string modifiers, out bool isVoidPointer, out string defaultValue, out bool isArgList) => CSharpTests.SplitParameter(parameter, out name, out typeArguments, out type, out arraySuffix, out modifiers, out isVoidPointer, out defaultValue, out isArgList);
	internal static void SplitTypeDeclaration(string header, out string declaration, out string typeParameters, out string baseTypes, out string constraints) => CSharpTests.SplitTypeHeader(header, out declaration, out typeParameters, out baseTypes, out constraints);
	internal static bool IsInterfaceName(string typeName) => ConversionContext.IsInterfaceName(typeName);
	internal static string GetForEachDeclaration(string statement, int parenIndex, out int inIndex) => CSharpTests.GetForeachVariable(statement, parenIndex, out inIndex);
}
