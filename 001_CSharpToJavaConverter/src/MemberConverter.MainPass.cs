using System.Collections.Generic;
using System.Text;

/// <summary>
/// The member step of the main pass under the name the converter uses; it calls the existing one
/// (JavaHelperFunctions).
/// </summary>
internal static partial class MemberConverter
{
    /// <summary>
    /// The main pass keeps the loaded libraries in a set, so the static initializer is written
    /// only for a library the set does not hold yet.
    /// </summary>
    internal static void WriteNativeMethod(string line, string libraryName, HashSet<string> nativeLibraries, StringBuilder output)
    {
        if (nativeLibraries.Add(libraryName))
        {
            JavaHelperFunctions.InsertLoadLibrary(line, libraryName, new List<string>(), output);
        }
    }
}
