/*
 * Builds the application's menu bar and toolbar. The constructor adapts their items and labels to
 * the product name, the edition and the current source and destination languages, and then passes
 * each click on to a parameterless event that the host subscribes to. The control does no
 * conversion work itself; each handler checks for a subscriber first, so a click with no
 * subscriber does nothing. For C++ output, two static flags are loaded from stored user values,
 * shown in two toolbar combo boxes, and written back whenever the selection changes. Other code
 * reads them through the static properties, and every instance shares them.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;

internal partial class ctlMenuAndToolbarControl : UserControl
{
	/// <summary>
	/// Keys passed to TorbeLio.GetUserValue and SetUserValue; renaming either one would make the
	/// control stop finding values saved under the old key.
	/// </summary>
	private const string OutputHeaderFilesOnlySetting = "Output Header Files Only";
	private const string OutputCPlusCLISetting = "Output CPlusPlusCLI";

	/// <summary>
	/// Both flags are static and default to true; they change only when the destination is C++,
	/// when the combo selection changes, or through the static setters.
	/// </summary>
	private static bool headerFilesOnly = true;
	private static bool outputCPlusCLI = true;

	public ctlMenuAndToolbarControl()
	{
		InitializeComponent();

		string appName = Application.ProductName;
		// Only these two product names relabel the project item; every other product hides the
		// ASP.NET snippet item instead.
		if (appName == "Instant C#" || appName == "Instant VB")
		{
			mnuConvertProject.Text = "Convert &Project or Solution";
		}
		else
		{
			mnuConvertASPSnippet.Visible = false;
		}
		if (ProgramInfo.Edition != ProductEdition.Free)
		{
			mnuOrderStandardEdition.Visible = false;
			mnuSeparatorAfterOrderItem.Visible = false;
		}

		mnuSave.Text = "&Save " + ConversionLanguages.DestinationString + " Snippet...";
		tbSave.ToolTipText = "Save " + ConversionLanguages.DestinationString + " Snippet";
		tbConvert.ToolTipText = "Convert " + ConversionLanguages.SourceString + " Code";

		tbConvertSeparator.Visible = false;
		// The Tests item is hidden in both branches; only the visibility of the project item
		// depends on the source language.
		if (ConversionLanguages.SourceConversion == CodeType.CSharpCode || ConversionLanguages.SourceConversion == CodeType.NONE)
		{
			mnuConvertProject.Visible = true;
			mnuTests.Visible = false;
		}
		else
		{
			mnuConvertProject.Visible = false;
			mnuTests.Visible = false;
		}

		// Doubling each ampersand makes an & in the product name show literally instead of marking
		// the next character as a mnemonic.
		mnuAbout.Text = "&About " + appName.Replace("&", "&&") + "...";

		// Groups are hidden when the source is neither C# nor NONE, or when the destination is
		// Java.
		if ((ConversionLanguages.SourceConversion != CodeType.CSharpCode && ConversionLanguages.SourceConversion != CodeType.NONE) || ConversionLanguages.DestinationConversion == CodeType.JavaCode)
		{
			mnuConversionGroups.Visible = false;
			mnuConvertGroup.Visible = false;
			tbGroups.Visible = false;
		}

		if (ConversionLanguages.DestinationConversion == CodeType.CPlusCode)
		{
			// When no value is stored, the default is "false" for Java source and "true"
			// otherwise; Convert.ToBoolean throws if the stored string is not a boolean.
			outputCPlusCLI = Convert.ToBoolean(TorbeLio.GetUserValue(OutputCPlusCLISetting, (ConversionLanguages.SourceConversion == CodeType.JavaCode ? "false" : "true")));
			// The items of cboOutputLanguage already exist from InitializeComponent. Changing the
			// selection here runs cboOutputLanguage_SelectedIndexChanged, which saves the value
			// again; no subscriber is attached yet, so no event is raised.
			SelectCPlusCLiOrCPlus();
			cboOutputStructure.Items.AddRange(new object[] { "Header files only", ".h and .cpp files" });
			headerFilesOnly = Convert.ToBoolean(TorbeLio.GetUserValue(OutputHeaderFilesOnlySetting, "true"));
			// If the flag is true, this selects "Header files only" (index 0); if false, it
			// selects the first other item (index 1, ".h and .cpp files"). That selection change
			// also saves the flag through the structure handler.
			for (int i = 0; i < cboOutputStructure.Items.Count; i++)
			{
				if ((headerFilesOnly && cboOutputStructure.Items[i].ToString() == "Header files only")
					|| (!headerFilesOnly && cboOutputStructure.Items[i].ToString() != "Header files only"))
				{
					cboOutputStructure.SelectedIndex = i;
					break;
				}
			}
		}
		else
		{
			// For any other destination, the output label, separator and both combo boxes are
			// hidden, and the flags keep whatever values they already had.
			cboOutputLanguage.Visible = false;
			cboOutputStructure.Visible = false;
			tbOutputLabel.Visible = false;
			tbSeparator2.Visible = false;
		}

		mnuQuickFolderConvert.Visible = false;
	}

	#region Properties

	/// <summary>
	/// The host toggles single items through these write-only setters instead of reaching into the
	/// private designer fields.
	/// </summary>
	public bool ConvertProjectEnabled
	{
		set
		{
			mnuConvertProject.Enabled = value;
		}
	}
	public bool ConvertSnippetEnabled
	{
		set
		{
			mnuConvertSnippet.Enabled = value;
		}
	}
	public bool ConvertFolderEnabled
	{
		set
		{
			mnuConvertFolder.Enabled = value;
		}
	}
	public bool ConvertASPEnabled
	{
		set
		{
			mnuConvertASPSnippet.Enabled = value;
		}
	}
	public bool ConvertEnabled
	{
		set
		{
			tbConvert.Enabled = value;
		}
	}
	public string ConvertToolTip
	{
		set
		{
			tbConvert.ToolTipText = value;
		}
	}
	public bool InsertFileButtonVisible
	{
		set
		{
			tbInsertFile.Visible = value;
		}
	}
	public bool InsertFileEnabled
	{
		set
		{
			mnuInsertFile.Enabled = value;
		}
	}
	public bool SelectAllOutputTextButtonVisible
	{
		set
		{
			tbSelectAll.Visible = value;
		}
	}
	public bool SelectAllOutputTextEnabled
	{
		set
		{
			tbSelectAll.Enabled = value;
		}
	}
	public bool SelectAllConvertedCodeMenuEnabled
	{
		set
		{
			mnuSelectConvertedCode.Enabled = value;
		}
	}
	public bool SaveButtonVisible
	{
		set
		{
			tbSave.Visible = value;
		}
	}
	public bool SaveButtonEnabled
	{
		set
		{
			tbSave.Enabled = value;
		}
	}
	public bool Save_ConvertedSnippetMenuEnabled
	{
		set
		{
			mnuSave.Enabled = value;
		}
	}
	public bool FindButtonVisible
	{
		set
		{
			tbFind.Visible = value;
		}
	}
	public bool FindButtonEnabled
	{
		set
		{
			tbFind.Enabled = value;
		}
	}
	public bool FindEnabled
	{
		set
		{
			mnuFind.Enabled = value;
		}
	}
	public bool FindAgainEnabled
	{
		set
		{
			mnuFindAgain.Enabled = value;
		}
	}
	/// <summary>
	/// False disables both group menu items and hides the button. True enables the Convert Group
	/// submenu only when it has at least one entry, for example after UpdateConversionGroupsList
	/// has added any.
	/// </summary>
	public bool ConversionGroups_Visible
	{
		set
		{
			tbGroups.Visible = value;
			mnuConversionGroups.Enabled = value;
			if (value)
			{
				mnuConvertGroup.Enabled = mnuConvertGroup.DropDownItems.Count > 0;
			}
			else
			{
				mnuConvertGroup.Enabled = false;
			}
		}
	}
	/// <summary>
	/// All four edit items are switched together; there is no setter for just one of them.
	/// </summary>
	public bool UndoSelectAll_CutCopyPaste_Enabled
	{
		set
		{
			mnuCut.Enabled = value;
			mnuCopy.Enabled = value;
			mnuPaste.Enabled = value;
			mnuUndo.Enabled = value;
		}
	}

	/// <summary>
	/// These setters change only the flag. They do not update the combo selection or the stored
	/// value, so after setting OutputCPlusCLI call SelectCPlusCLiOrCPlus to show it.
	/// </summary>
	public static bool HeaderFilesOnly
	{
		get
		{
			return headerFilesOnly;
		}
		set
		{
			headerFilesOnly = value;
		}
	}
	public static bool OutputCPlusCLI
	{
		get
		{
			return outputCPlusCLI;
		}
		set
		{
			outputCPlusCLI = value;
		}
	}
	/// <summary>
	/// When the flag is true this selects "C++/CLI"; otherwise it selects the first item with other
	/// text, which is "Native C++". An empty list selects nothing. If the index changes, the change
	/// handler saves the value and raises OutputLanguageChanged.
	/// </summary>
	public void SelectCPlusCLiOrCPlus()
	{
		for (int i = 0; i < cboOutputLanguage.Items.Count; i++)
		{
			if ((OutputCPlusCLI && cboOutputLanguage.Items[i].ToString() == "C++/CLI")
				|| (!OutputCPlusCLI && cboOutputLanguage.Items[i].ToString() != "C++/CLI"))
			{
				cboOutputLanguage.SelectedIndex = i;
				break;
			}
		}
	}
	#endregion

	#region Events

	/// <summary>
	/// Every event is raised with no arguments, so a subscriber learns only which action was
	/// requested.
	/// </summary>
	public event MenuAndToolbarEvent SaveSnippet;

	public event MenuAndToolbarEvent ConvertCode;

	public event MenuAndToolbarEvent ConvertProject;

	public event MenuAndToolbarEvent ConvertSnippet;

	public event MenuAndToolbarEvent ConvertFolder;

	public event MenuAndToolbarEvent QuickFolderConvert;

	public event MenuAndToolbarEvent SelectAllConvertedCode;

	public event MenuAndToolbarEvent HelpForCurrentTab;

	public event MenuAndToolbarEvent HelpContents;

	public event MenuAndToolbarEvent ConversionGroups;

	public event MenuAndToolbarEvent ClearAllText;

	public event MenuAndToolbarEvent InsertFile;

	public event MenuAndToolbarEvent Find;

	public event MenuAndToolbarEvent FindAgain;

	public event MenuAndToolbarEvent OutputLanguageChanged;

	public event MenuAndToolbarEvent OutputStructureChanged;

	public event MenuAndToolbarEvent ConversionOptions;

	public event MenuAndToolbarEvent ExitApplication;

	public event MenuAndToolbarEvent Cut;

	public event MenuAndToolbarEvent Copy;

	public event MenuAndToolbarEvent Paste;

	public event MenuAndToolbarEvent Undo;

	public event MenuAndToolbarEvent About;
	#endregion

	#region Methods

	#region Respond to Menu Events

	private bool diagnosticsRequested;
	/// <summary>
	/// The first double-click outside diagnostics mode only sets diagnosticsRequested; the next one
	/// asks whether to enter the mode. The flag is never cleared, so after that each double-click
	/// asks to enter or to leave.
	/// </summary>
	private void toolStrip1_DoubleClick(object sender, EventArgs e)
	{
		if (DiagnosticSettings.DiagnosticsMode)
		{
			if (MessageBox.Show(this, "Leave diagnostics mode?", Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
			{
				DiagnosticSettings.DiagnosticsMode = false;
			}
		}
		else if (diagnosticsRequested)
		{
			if (MessageBox.Show(this, "Enter diagnostics mode?", Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
			{
				DiagnosticSettings.DiagnosticsMode = true;
			}
		}
		else
		{
			diagnosticsRequested = true;
		}
	}

	//File
	private void mnuExportSettingsToBackupFile_Click(object sender, EventArgs e)
	{
		TorbeLio.ExportToBackupFile();
	}

	private void mnuImportSettingsFromBackupFile_Click(object sender, EventArgs e)
	{
		TorbeLio.ImportFromBackupFile();
	}

	//Help
	private void mnuUpdates_Click(object sender, EventArgs e)
	{
		ProgramInfo.CheckForUpdates();
	}
	#endregion

	/// <summary>
	/// The clicked item is compared with each button in turn, and the first match that has a
	/// subscriber is raised. The label, the separators and the combo boxes match nothing.
	/// </summary>
	private void toolStrip1_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
	{
		if (e.ClickedItem == tbConvert && ConvertCode != null)
		{
			ConvertCode();
		}
		else if (e.ClickedItem == tbSelectAll && SelectAllConvertedCode != null)
		{
			SelectAllConvertedCode();
		}
		else if (e.ClickedItem == tbHelp && HelpForCurrentTab != null)
		{
			HelpForCurrentTab();
		}
		else if (e.ClickedItem == tbGroups && ConversionGroups != null)
		{
			ConversionGroups();
		}
		else if (e.ClickedItem == tbClear && ClearAllText != null)
		{
			ClearAllText();
		}
		else if (e.ClickedItem == tbInsertFile && InsertFile != null)
		{
			InsertFile();
		}
		else if (e.ClickedItem == tbSave && SaveSnippet != null)
		{
			SaveSnippet();
		}
		else if (e.ClickedItem == tbFind && Find != null)
		{
			Find();
		}
		else if (e.ClickedItem == tbOptions && ConversionOptions != null)
		{
			ConversionOptions();
		}
	}

	private void mnuSave_Click(object sender, EventArgs e)
	{
		if (SaveSnippet != null)
		{
			SaveSnippet();
		}
	}

	private void mnuExit_Click(object sender, EventArgs e)
	{
		if (ExitApplication != null)
		{
			ExitApplication();
		}
	}

	private void mnuCut_Click(object sender, EventArgs e)
	{
		if (Cut != null)
		{
			Cut();
		}
	}

	private void mnuCopy_Click(object sender, EventArgs e)
	{
		if (Copy != null)
		{
			Copy();
		}
	}

	private void mnuPaste_Click(object sender, EventArgs e)
	{
		if (Paste != null)
		{
			Paste();
		}
	}

	private void mnuUndo_Click(object sender, EventArgs e)
	{
		if (Undo != null)
		{
			Undo();
		}
	}

	private void mnuClear_Click(object sender, EventArgs e)
	{
		if (ClearAllText != null)
		{
			ClearAllText();
		}
	}

	private void mnuSelectConvertedCode_Click(object sender, EventArgs e)
	{
		if (SelectAllConvertedCode != null)
		{
			SelectAllConvertedCode();
		}
	}

	private void mnuInsertFile_Click(object sender, EventArgs e)
	{
		if (InsertFile != null)
		{
			InsertFile();
		}
	}

	private void mnuFind_Click(object sender, EventArgs e)
	{
		if (Find != null)
		{
			Find();
		}
	}

	private void mnuFindAgain_Click(object sender, EventArgs e)
	{
		if (FindAgain != null)
		{
			FindAgain();
		}
	}

	private void mnuOptions_Click(object sender, EventArgs e)
	{
		if (ConversionOptions != null)
		{
			ConversionOptions();
		}
	}

	private void mnuConversionGroups_Click(object sender, EventArgs e)
	{
		if (ConversionGroups != null)
		{
			ConversionGroups();
		}
	}

	private void mnuConvertProject_Click(object sender, EventArgs e)
	{
		if (ConvertProject != null)
		{
			ConvertProject();
		}
	}

	private void mnuConvertSnippet_Click(object sender, EventArgs e)
	{
		if (ConvertSnippet != null)
		{
			ConvertSnippet();
		}
	}

	private void mnuConvertASPSnippet_Click(object sender, EventArgs e)
	{
		// The ASP.NET snippet item raises the same ConvertSnippet event as the plain snippet item,
		// so the subscriber cannot tell the two apart.
		if (ConvertSnippet != null)
		{
			ConvertSnippet();
		}
	}

	private void mnuConvertFolder_Click(object sender, EventArgs e)
	{
		if (ConvertFolder != null)
		{
			ConvertFolder();
		}
	}

	private void mnuQuickFolderConvert_Click(object sender, EventArgs e)
	{
		if (QuickFolderConvert != null)
		{
			QuickFolderConvert();
		}
	}

	private void mnuHelpContents_Click(object sender, EventArgs e)
	{
		if (HelpContents != null)
		{
			HelpContents();
		}
	}

	private void mnuAbout_Click(object sender, EventArgs e)
	{
		if (About != null)
		{
			About();
		}
	}

	/// <summary>
	/// Rebuilds the Convert Group submenu from TorbeLio.SortedProjectGroups, in that order, with
	/// each key as the item text. Every item shares the given handler, which can read the key from
	/// the sender's text. An empty list leaves the submenu disabled. Call this again whenever the
	/// groups change.
	/// </summary>
	public void UpdateConversionGroupsList(EventHandler oMethodToRespondToConvertGroupClick)
	{
		bool itemAdded = false;
		mnuConvertGroup.DropDownItems.Clear();
		List<string> groupKeys = TorbeLio.SortedProjectGroups;
		for (int i = 0; i < groupKeys.Count; i++)
		{
			mnuConvertGroup.DropDownItems.Add(groupKeys[i], null, oMethodToRespondToConvertGroupClick);
			itemAdded = true;
		}
		mnuConvertGroup.Enabled = itemAdded;
	}

	private void cboOutputStructure_SelectedIndexChanged(object sender, EventArgs e)
	{
		// Any item other than "Header files only" counts as .h and .cpp output.
		if (cboOutputStructure.SelectedItem.ToString() == "Header files only")
		{
			headerFilesOnly = true;
		}
		else
		{
			headerFilesOnly = false;
		}

		// bool.ToString stores "True" or "False", which Convert.ToBoolean reads back in the
		// constructor.
		TorbeLio.SetUserValue(OutputHeaderFilesOnlySetting, headerFilesOnly.ToString());

		if (OutputStructureChanged != null)
		{
			OutputStructureChanged();
		}
	}

	private void cboOutputLanguage_SelectedIndexChanged(object sender, EventArgs e)
	{
		// Any item other than "C++/CLI" counts as native C++; the result is saved and announced in
		// the same way as the structure choice.
		if (cboOutputLanguage.SelectedItem.ToString() == "C++/CLI")
		{
			outputCPlusCLI = true;
		}
		else
		{
			outputCPlusCLI = false;
		}

		TorbeLio.SetUserValue(OutputCPlusCLISetting, outputCPlusCLI.ToString());

		if (OutputLanguageChanged != null)
		{
			OutputLanguageChanged();
		}
	}

	private void mnuOrderStandardEdition_Click(object sender, EventArgs e)
	{
		// Passes the order page address to the shell. The item is hidden in every edition except
		// the free one.
		Process.Start("www.vendor.example/Order/Order.htm");
	}

	#endregion
}
