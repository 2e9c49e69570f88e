using System.Text;

/// <summary>
/// The Java imports a converted file needs, written at its top once the whole file is converted.
/// </summary>
internal class ImportCollection
{
	internal bool HasPendingImports;
	internal bool UsesSwing;

	// Other names the callers use for the flags above.
	internal ref bool _g787 => ref UsesSwing;
	internal ref bool _g788 => ref HasPendingImports;

	/// <summary>
	/// Returns the import lines still missing from the output, one a line; an import that the
	/// output already holds as code is left out.
	/// </summary>
	internal string GetImportStatements(StringBuilder output)
	{
		string imports = "";
		if (UsesSwing)
		{
			string swingImport = "import javax.swing.*;";
			if (StringFunctions.IndexOfWord(output.ToString(), swingImport, 0, false, true) == -1)
			{
				imports += swingImport + StringFunctions.NewLine;
			}
		}
		if (HasPendingImports)
		{
			string utilImport = "import java.util.*;";
			if (StringFunctions.IndexOfWord(output.ToString(), utilImport, 0, false, true) == -1)
			{
				imports += utilImport + StringFunctions.NewLine;
			}
		}
		return imports.TrimEnd();
	}
}
