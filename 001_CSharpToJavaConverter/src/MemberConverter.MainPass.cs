using System.Collections.Generic;
using System.Text;

/// <summary>
/// The member steps of the main pass under the names the converter uses: the native method
/// calls the existing one (JavaHelperFunctions); the throw expression note is written here.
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

    /// <summary>
    /// A throw expression, as in "x ?? throw new ArgumentNullException()", "c ? a : throw ..." or
    /// "=> throw ...", has no Java form; the line keeps it and gets the note. A throw statement is
    /// left alone.
    /// </summary>
    internal static void ConvertThrow(ref string line)
    {
        int throwIndex = StringFunctions.IndexOfUnqualifiedWord(line, Java.Tool.JavaConstants.ThrowKeyword, 0, false, true);
        if (throwIndex < 1)
            return;
        string before = line.Substring(0, throwIndex).TrimEnd();
        if (before.EndsWith("?") || before.EndsWith("=>") || before.EndsWith(":") && before.IndexOf('?') > -1)
        {
            Warnings.Add(Warning.ThrowExpression);
        }
    }
}
