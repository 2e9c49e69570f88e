/// <summary>
/// The current type context under the name TargetLanguage (z_a989.cs) uses: Key is the qualified
/// name of the type being read, which keys the per-type symbol lists, and Path its namespace.
/// </summary>
internal static class CurrentFile
{
	internal static string Key => TypeInfo_2.QualifiedTypeName;
	internal static string Path => TypeInfo_2.FullNamespace;
}
