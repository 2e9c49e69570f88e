using System.Collections.Generic;

/// <summary>
/// The using imports of the code being read under the name SharedProjectHelper uses (z_a1038's
/// z_a1051 in the z_a build); CurrentUsings calls CodeDOM_Utility.
/// </summary>
internal static class UsingContext
{
	internal static List<List<string>> CurrentUsings => ClassLibraryTest.z_TSLogicClasses.CodeDOM_Utility.MangledExceptionLists;
}
