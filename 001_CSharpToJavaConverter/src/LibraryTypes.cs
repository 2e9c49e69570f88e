using System.Collections.Generic;

/// <summary>
/// The type names of the libraries the project references, which ProjectTypes joins with the type
/// names the project identified (LibraryTypeNames, AllTypeNames). It calls the referenced store
/// TargetLanguage holds.
/// </summary>
internal static class LibraryTypes
{
	internal static List<string> TypeNames => TargetLanguage.ReferencedTypes.TypeNames;
}
