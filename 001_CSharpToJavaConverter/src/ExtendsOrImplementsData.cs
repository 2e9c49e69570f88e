using System.Collections.Generic;

/// <summary>
/// A base class or interface of a stored type, by short name, full name and namespace, with the
/// usings in force where the type was declared.
/// </summary>
internal class ExtendsOrImplementsData
{
	internal string parentclass = "";
	internal string parentFullName = "";
	internal string parentnamespace = "";
	internal List<List<string>> parentusings = new List<List<string>>();
}
