/// <summary>
/// The type declaration tests under the name HelperMethods uses; _g1943.cs, the other version of
/// those members, calls _g658 at the same places. Each member calls AssemblyInfoHelper, or for
/// structs CodeDetails as ConvertCode.IsStructType does: the source's own structs, which become
/// Java classes and so need a value; a primitive is never null and keeps no initializer ("int i;"),
/// as the samples' stored Java shows.
/// </summary>
internal static class TypeDeclarationHelper
{
	internal static void ConvertTypeModifiers(ref string line, string typeName) => AssemblyInfoHelper.RemovePartialKeyword(ref line, typeName);
	internal static bool IsStructType(string typeName) => CodeDetails.IsStruct(typeName);
	internal static bool IsDictionaryType(string typeName) => AssemblyInfoHelper.IsDictionaryType(typeName);
}
