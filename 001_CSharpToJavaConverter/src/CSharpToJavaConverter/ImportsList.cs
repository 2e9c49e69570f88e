/*
 * Records the imports seen during conversion without duplicates and maps each one to a package
 * taken from the shared static packageString. Lookups report whether a type was imported and
 * return its mapped package, or an empty string if there is none. Static import strings are queued
 * separately, also without duplicates.
 */
namespace CSharpToJavaConverter {
	using System.Linq;
	using System.Collections.Generic;
	using System.Windows.Forms;

	internal class ImportsList
	{
		private List<string> ListOfAllImports = new List<string>();
		private Dictionary<string, string> PackageFromSingleTypeImports = new Dictionary<string, string>();

		internal void AddImport(string importString)
		{
			if (!ListOfAllImports.Contains(importString))
			{
				ListOfAllImports.Add(importString);
			}

			var PackageStringAfterLastDotAndReallyEntireRestOfIt = ConcurrentStaticsStringsCharacterSetting.packageString;
			// With an empty package string the import is listed but gets no package mapping.
			if (PackageStringAfterLastDotAndReallyEntireRestOfIt.Length > 0)
			{
				if (PackageStringAfterLastDotAndReallyEntireRestOfIt == importString)
				{
					return;
				}
				// The cut is at the string's last dot. For example, package "a.b.Foo" with import
				// "Foo" maps to "a.b".
				if (PackageStringAfterLastDotAndReallyEntireRestOfIt.Contains("." + importString))
				{
					PackageStringAfterLastDotAndReallyEntireRestOfIt = PackageStringAfterLastDotAndReallyEntireRestOfIt.Substring(0, PackageStringAfterLastDotAndReallyEntireRestOfIt.LastIndexOf('.'));
				}
				// The first package recorded for a type is kept, and later calls do not overwrite
				// it.
				if (!PackageFromSingleTypeImports.ContainsKey(importString))
				{
					PackageFromSingleTypeImports.Add(importString, PackageStringAfterLastDotAndReallyEntireRestOfIt);
				}
			}
		}

		internal void AddToIndividualStaticImportsOrDie(string potentialStaticImportString)
		{
			if (!IndividualStaticImportsToBeAdded.Contains(potentialStaticImportString))
			{
				IndividualStaticImportsToBeAdded.Add(potentialStaticImportString);
			}
		}

		internal bool ImportsTypeExists(string typeName)
		{
			return ListOfAllImports.Contains(typeName);
		}

		internal string GetImportingPackageForTypeAssumingTypeImportedIndividually(string typeName)
		{
			if (PackageFromSingleTypeImports.ContainsKey(typeName))
			{
				return PackageFromSingleTypeImports[typeName];
			}
			else
			{
				return ""; //package could not be found
			}
		}
		internal List<string> IndividualStaticImportsToBeAdded = new List<string>();
	}
}
