using System;
using System.Collections.Generic;

/// <summary>
/// Names kept in a list, each with a second name given with it: the classes of one namespace with
/// their superclasses, or the members of a class with their types. A name is found whatever its
/// case, and GetClass gives it as it was added.
/// </summary>
internal class NamespaceData
{
	internal List<string> classes = new List<string>();
	private List<string> superClasses = new List<string>();

	internal void AddClass(string className)
	{
		classes.Add(className);
		superClasses.Add("");
	}

	/// <summary>
	/// Sets the superclass of the class added last.
	/// </summary>
	internal void SetSuperClass(string superClass)
	{
		superClasses[superClasses.Count - 1] = superClass;
	}

	internal bool contains(string className)
	{
		return GetClass(className).Length > 0;
	}

	internal string GetClass(string className)
	{
		foreach (string knownClass in classes)
		{
			if (string.Equals(knownClass, className, StringComparison.OrdinalIgnoreCase))
			{
				return knownClass;
			}
		}
		return "";
	}

	// Other names the callers use for the members above.
	internal List<string> Members => classes;
	internal List<string> PossiblePropertyNamesFound => classes;
	internal void AddMember(string name) => AddClass(name);
	internal void Add(string name) => AddClass(name);
	internal void AddPossiblePropertyName(string name) => AddClass(name);
	internal void AddMemberType(string typeName) => SetSuperClass(typeName);
	internal bool ContainsMember(string name) => contains(name);
	internal bool IsAMatch(string name) => contains(name);
	internal string GetMember(string name) => GetClass(name);
	internal string GetPropertyName(string name) => GetClass(name);
}
