using System;
using System.Collections.Generic;

/// <summary>
/// Process-wide lookup of known classes and their members, plus global methods (members with no
/// class) and the new classes found in the current project.
/// </summary>
internal static class ClassDatabase
{
	private static Dictionary<string, ClassInfo> classes = new Dictionary<string, ClassInfo>();
	private static ClassInfo globalMethods = new ClassInfo();
	private static List<string> newClasses = new List<string>();

	internal static void ClearNewClasses()
	{
		newClasses.Clear();
	}

	internal static void Clear()
	{
		// Global methods are always reset, whatever the source language.
		globalMethods = new ClassInfo(); //Clear the global methods database

		// With Java or C++ source every class is dropped; otherwise names starting with System,
		// Microsoft.Win32, Microsoft.VisualBasic or Microsoft.SqlServer are kept, including any
		// name such as "SystemTools" that only begins with "System".
		if ((LanguageSettings.SourceLanguage == CodeLanguage.JavaCode) || (LanguageSettings.SourceLanguage == CodeLanguage.CPlusCode))
		{
			classes.Clear();
		}
		else
		{
			//Clear the classes database, preserving System, Microsoft.Win32, Microsoft.VisualBasic, and Microsoft.SqlServer
			List<string> classesToRemove = new List<string>(); //Holds non-system assemblies for deletion
			// Keys are collected first, because removing from a Dictionary while enumerating its
			// Keys throws InvalidOperationException.
			foreach (string className in classes.Keys)
			{
				if (!(className.StartsWith("System", StringComparison.Ordinal) || className.StartsWith("Microsoft.Win32", StringComparison.Ordinal) || className.StartsWith("Microsoft.VisualBasic", StringComparison.Ordinal) || className.StartsWith("Microsoft.SqlServer", StringComparison.Ordinal)))
				{
					classesToRemove.Add(className);
				}
			}

			for (int i = 0; i < classesToRemove.Count; i++)
			{
				classes.Remove(classesToRemove[i]);
			}
		}
	}

	internal static bool ContainsClass(string className)
	{
		// C++ names are stored with dots, so "IO::File" is looked up as "IO.File".
		if (LanguageSettings.SourceLanguage == CodeLanguage.CPlusCode)
		{
			return classes.ContainsKey(className.Replace("::", "."));
		}

		if (LanguageSettings.TargetLanguage == CodeLanguage.CPlusCode)
		{
			// For C++ target the name is also tried under "System." unless the source is Java:
			// "IO::File" also matches "System.IO.File".
			return (classes.ContainsKey(className.Replace("::", ".")) || ((LanguageSettings.SourceLanguage != CodeLanguage.JavaCode) && classes.ContainsKey("System." + className.Replace("::", "."))));
		}
		else
		{
			return classes.ContainsKey(className);
		}
	}

	internal static void AddMember(string className, string memberName, string memberType)
	{
		// Null or empty class name goes to the global methods, and memberType is then ignored.
		if ((className == null) || (className.Length == 0))
		{
			globalMethods.AddMember(memberName);
			return;
		}

		if (!classes.ContainsKey(className))
		{
			classes.Add(className, new ClassInfo());
		}

		classes[className].AddMember(memberName);
		classes[className].AddMemberType(memberType);
	}

	internal static bool TryGetClassMember(string memberName, string className, out string result)
	{
		if (classes.ContainsKey(className))
		{
			if (classes[className].ContainsMember(memberName))
			{
				result = classes[className].GetMember(memberName);
				return true;
			}
		}

		// The result is an empty string, never null, when nothing matches.
		result = "";
		return false;
	}

	internal static bool TryGetGlobalMethod(string methodName, out string result)
	{
		if (globalMethods.ContainsMember(methodName))
		{
			result = globalMethods.GetMember(methodName);
			return true;
		}

		result = "";
		return false;
	}

	internal static List<string> GetClassesWithMember(string memberName)
	{
		List<string> matchingClasses = new List<string>();
		foreach (string className in classes.Keys)
		{
			if (classes[className].ContainsMember(memberName))
			{
				matchingClasses.Add(className);
			}
		}

		return matchingClasses;
	}

	internal static List<string> GetClassMembers(string className)
	{
		if (classes.ContainsKey(className))
		{
			return classes[className].Members;
		}

		return new List<string>();
	}

	internal static bool IsQualifiedMember(string qualifiedName)
	{
		// A name that is itself a class key is not a qualified member. Otherwise it is split at
		// the last dot: "System.Console.WriteLine" gives class "System.Console" and member
		// "WriteLine".
		if (!classes.ContainsKey(qualifiedName))
		{
			int dotPosition = qualifiedName.LastIndexOf('.');
			if (dotPosition > -1)
			{
				string className = qualifiedName.Substring(0, dotPosition);
				if (classes.ContainsKey(className))
				{
					string memberName = qualifiedName.Substring(dotPosition + 1);
					if (classes[className].ContainsMember(memberName))
					{
						return true;
					}
				}
			}
		}
		return false;
	}

	internal static void AddNewClass(string className, out bool isQualifiedMember)
	{
		// This overload stores the name unchanged, without the "::" replacement; neither overload
		// skips duplicates.
		newClasses.Add(className);
		isQualifiedMember = IsQualifiedMember(className);
	}

	internal static void AddNewClass(string className)
	{
		if (LanguageSettings.SourceLanguage == CodeLanguage.CPlusCode)
		{
			newClasses.Add(className.Replace("::", "."));
			return;
		}

		newClasses.Add(className);
	}

	internal static bool IsNewClass(string className)
	{
		// Exact, case-sensitive match against the stored form, so C++ names must be passed with
		// dots.
		return newClasses.Contains(className);
	}

	/// <summary>
	/// Are there any known new classes in the source project?
	/// </summary>
	internal static bool HasNewClasses
	{
		get
		{
			return newClasses.Count > 0;
		}
	}

	/// <summary>
	/// Get all new classes in the current project
	/// </summary>
	internal static List<string> NewClasses
	{
		get
		{
			List<string> result = new List<string>();
			result.AddRange(newClasses);
			return result;
		}
	}

	/// <summary>
	/// This property returns the new classes list wrapped in a list of lists
	/// </summary>
	internal static List<List<string>> NewClassLists
	{
		get
		{
			List<List<string>> result = new List<List<string>>();

			// add the new classes list
			result.Add(newClasses);

			return result;
		}
	}

	/// <summary>
	/// Output a copy of the list of new classes 
	/// </summary>
	internal static List<List<string>> NewClassListsCopy
	{
		get
		{
			List<string> copy = null;

			if (newClasses != null)
				copy = new List<string>(newClasses);

			List<List<string>> result = new List<List<string>>();

			result.Add(copy);

			return result;
		}
	}

	/// <summary>
	/// This public function resolves all new classes references to their fully qualified form
	/// </summary>
	/// <param name="code">The string to use for resolving new classes</param>
	internal static void ResolveNewClassReferences(ref string code)
	{
		// resolve using statements first since this form is more accurate than the generic regular expressions to follow
		if (ConversionOptions.RootNamespace.Length > 0)
		{
			// Example: class "Foo.Bar" with root namespace "App" gives the word "Foo" paired with
			// "App.Foo".
			List<string> resolvedRoots = new List<string>();
			foreach (string className in newClasses)
			{
				string rootName; // tmp class name
				int dotPosition = className.IndexOf('.');
				if (dotPosition > -1)
				{
					rootName = className.Substring(0, dotPosition);
				}
				else
				{
					rootName = className;
				}

				if (resolvedRoots.Contains(rootName))
				{
					continue;
				}
				resolvedRoots.Add(rootName);

				TextUtility.ReplaceWord(ref code, rootName, ConversionOptions.RootNamespace + "." + rootName, true, false, true);
			}
		}

		if (ConversionOptions.CorrectClassCase)
		{
			// Each class is tried whole, then with leading segments dropped, then with trailing
			// segments dropped: "App.Foo.Bar" gives "Foo.Bar" and "Bar", then "App.Foo" and "App".
			foreach (string className in classes.Keys)
			{
				string qualifiedName; // class to be pascal cased one way or another
				if (ConversionOptions.RootNamespace.Length > 0)
				{
					qualifiedName = ConversionOptions.RootNamespace + "." + className;
				}
				else
				{
					qualifiedName = className;
				}

				// plain direct case (case mismatch)
				TextUtility.ReplaceWord(ref code, qualifiedName, qualifiedName, true, false, true);

				// trimmed from left case (namespace removed)
				// theoretical bug: if two classes exist with two indentical base names within the same assembly,
				// the mention of the class is bound to be ambiguous, so there is no preferred resolution in this case,
				// because in general there really is no way to get the using statements that are in effect where this class is being used
				string partialName = qualifiedName;
				int dotPosition;
				while ((dotPosition = partialName.IndexOf('.')) > -1)
				{
					// change value of string passed in to update
					partialName = partialName.Substring(dotPosition + 1);

					// ensure the class doesn't already exist before resolving.
					if ((TextUtility.FindWord(code, partialName, 0, false, true) > -1) && ClassResolver.IsUnique(partialName, className, ClassSearchScope.NewClasses, NewClassLists))
					{
						TextUtility.ReplaceWord(ref code, partialName, partialName, true, false, true);
					}
				}

				// trimmed from right case (improper case)
				partialName = qualifiedName; // this prevents this second loop from tampering in the stuff in the first loop above
				while ((dotPosition = partialName.LastIndexOf('.')) > -1)
				{
					// change value of string passed in to update
					partialName = partialName.Substring(0, dotPosition);

					// unlike the left we can run through with the direct replacement method (most accurate so far)
					TextUtility.ReplaceWord(ref code, partialName, partialName, true, false, true);
				}
			}
		}
	}
}
