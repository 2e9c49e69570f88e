using System;
using System.IO;

/// <summary>
/// The looser match of two file keys (CurrentConversion.FileNameHash) that
/// UnconvertedPublicCommentedCode falls back on when no key is equal.
/// </summary>
internal static class FileNameHashComparer
{
	/// <summary>
	/// True when both keys name the same file apart from its folder and extension, e.g. the Java
	/// file written for a C# file, ignoring case.
	/// </summary>
	internal static bool Matches(string fileNameHash, string otherFileNameHash) => string.Equals(Path.GetFileNameWithoutExtension(fileNameHash), Path.GetFileNameWithoutExtension(otherFileNameHash), StringComparison.OrdinalIgnoreCase);
}
