/*
 * Snapshots the three text box contents and the project folder, along with the statement-ending
 * and line-continuation settings read from their static holders.
 */
namespace Copyright_LorriVik
{
	using System.Collections.Generic;
	using System.Windows.Forms;
	class SaveSettings
	{
		internal string codeTextBoxText;
		internal string csharpVariablesTextBoxText;
		internal string javaVariablesTextBoxText;
		internal string currentProjectFolderLocation;
		internal bool hasProjectFolder;
		internal int projectFolderIndex;
		internal string statementEndPunctuation;
		internal List<List<string>> endLineEndOfStatementCompensations;
		internal SaveSettings(string codeTextBoxText, string csharpVariablesTextBoxText, string javaVariablesTextBoxText, string currentProjectFolderLocation)
		{
			this.codeTextBoxText = codeTextBoxText;
			this.csharpVariablesTextBoxText = csharpVariablesTextBoxText;
			this.javaVariablesTextBoxText = javaVariablesTextBoxText;
			// An empty location means there is no project folder. The location must not be null,
			// because its Length is read.
			this.hasProjectFolder = currentProjectFolderLocation.Length > 0;
			this.projectFolderIndex = ProjectFolders.GetFolderIndex(currentProjectFolderLocation);
			this.currentProjectFolderLocation = currentProjectFolderLocation;
			this.statementEndPunctuation = StatementEndings.statementEndPunctuation;
			// Only the list reference is copied, so any later change to the shared list also shows
			// in this snapshot.
			this.endLineEndOfStatementCompensations = LineContinuations.endLineEndOfStatementCompensations;
		}
	}
} // end of namespace
