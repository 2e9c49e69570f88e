using System.Collections.Generic;

/// <summary>
/// A base type entry as ExtensionMethods_cs.out uses it, with the fields its callers read and set.
/// </summary>
internal class BaseTypeEntry
{
	internal TypeEntry Found;
	internal string FullName;
	internal string Key;
	internal string Scope;
	internal List<List<string>> Imports;
	internal TypeEntry TypeInfo => Found;

	internal BaseTypeEntry(TypeEntry found, string fullName, string key, string scope, List<List<string>> imports)
	{
		Found = found;
		FullName = fullName;
		Key = key;
		Scope = scope;
		Imports = imports;
	}
}
