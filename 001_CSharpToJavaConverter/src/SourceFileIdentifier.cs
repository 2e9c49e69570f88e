/*
 * Decides which Java import lines a converted file still needs. Three flags, set directly or
 * through the ref aliases below, each select one fixed import line. GetImportsString then returns
 * only those lines that are not already found in the given output text.
 */
using System.Collections.Generic;
using System.Text;

internal class SourceFileIdentifier
{
    public bool UsesSwingTypes;
    public bool UsesUtilTypes;
    public bool UsesNioFileTypes;

    /// <summary>
    /// Candidates are gathered in a fixed order: swing, util, nio.file. Those kept are joined with
    /// StringHelper.NewLine, and the result is "" when none remain. Example: with util and nio.file
    /// set and the output already containing "import java.util.*;", the result is just "import
    /// java.nio.file.*;".
    /// </summary>
    public string GetImportsString(StringBuilder csharpResult)
    {
        var importsString = new List<string>();
        if (UsesSwingTypes)
        {
            importsString.Add("import javax.swing.*;");
        }
        if (UsesUtilTypes)
        {
            importsString.Add("import java.util.*;");
        }
        if (UsesNioFileTypes)
        {
            importsString.Add("import java.nio.file.*;");
        }

        var csharpResultString = csharpResult.ToString();

        var result = "";

        foreach (var importString in importsString)
        {
            var importStringIndex = StringHelper.IndexOfIgnoreCase(csharpResultString, importString, 0, false, true, false);
            if (importStringIndex == -1)
            {
                if (result.Length > 0)
                {
                    result += StringHelper.NewLine;
                }

                result += importString;
            }
        }
        return result;
    }

    // Other names the callers use for this class's flags and its import lines: the main pass's
    // (ImportCollection) and those of the _g524 (_g786) and _g462 builds.
    internal ref bool UsesSwing => ref UsesSwingTypes;
    /// <summary>
    /// Each alias returns a reference to one of the three fields, so assigning through it changes
    /// that flag directly. For example, setting HasPendingImports to true makes GetImportsString
    /// add the java.util import.
    /// </summary>
    internal ref bool HasPendingImports => ref UsesUtilTypes;
    internal ref bool _g787 => ref UsesSwingTypes;
    internal ref bool _g788 => ref UsesUtilTypes;
    internal ref bool _g722 => ref UsesUtilTypes;
    internal ref bool _g723 => ref UsesNioFileTypes;
    internal string GetImportStatements(StringBuilder output) => GetImportsString(output);
}
