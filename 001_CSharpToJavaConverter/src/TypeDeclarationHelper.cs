/// <summary>
/// The type declaration tests under the name HelperMethods uses; _g1943.cs, the other version of
/// those members, calls _g658 at the same places. Each member calls AssemblyInfoHelper, or
/// TargetLanguage for structs.
/// </summary>
internal static class TypeDeclarationHelper
{
	internal static void ConvertTypeModifiers(ref string line, string typeName) => AssemblyInfoHelper.RemovePartialKeyword(ref line, typeName);
	internal static bool IsStructType(string typeName) => TargetLanguage.IsStruct(typeName);
	internal static bool IsDictionaryType(string typeName) => AssemblyInfoHelper.IsDictionaryType(typeName);
}
