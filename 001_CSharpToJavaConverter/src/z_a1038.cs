/*
 * Lets code that uses z_a names reach CodeDOM_Utility's class traits, special-method look-ups and
 * mangled-exception lists. Members hold no state: arguments pass straight through in the same
 * order and results come straight back, so any shared state lives in CodeDOM_Utility.
 */
using System.Collections.Generic;
using ClassLibraryTest.z_TSLogicClasses;

/// <summary>
/// The namespace imports and class traits under their z_a build name (CodeDOM_Utility order,
/// z_a1045 ClearMangledExceptions … z_a1053 IsSpecialMethodOfClass); each member calls
/// CodeDOM_Utility.
/// </summary>
internal static class z_a1038
{
    internal static void z_a1045() { CodeDOM_Utility.ClearMangledExceptions(); }
    internal static void z_a118() { CodeDOM_Utility.Clear(); }
    internal static void z_a1047(string className, string methodName, string traitValue) { CodeDOM_Utility.AddClassTrait(className, methodName, traitValue); }
    internal static List<string> z_a1048(string methodName) { return CodeDOM_Utility.GetClassesWithSpecialMethod(methodName); }
    internal static List<string> z_a1049(string className) { return CodeDOM_Utility.GetTraitValues(className); }
    internal static void z_a1050(string name) { CodeDOM_Utility.AddMangledException(name); }
    internal static List<List<string>> z_a1051 { get { return CodeDOM_Utility.MangledExceptionLists; } }
    internal static List<List<string>> z_a1052 { get { return CodeDOM_Utility.MangledExceptionListsCopy; } }
    /// <summary>
    /// fullName is passed by ref, so any rewrite IsSpecialMethodOfClass makes to it lands in the
    /// caller's variable along with the bool result.
    /// </summary>
    internal static bool z_a1053(ref string fullName) { return CodeDOM_Utility.IsSpecialMethodOfClass(ref fullName); }
}
