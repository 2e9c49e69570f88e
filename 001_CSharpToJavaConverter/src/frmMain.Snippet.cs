using System;
using System.Windows.Forms;

/// <summary>
/// The Snippet tab of the main window: the source and converted code of ctlSnippetConverter. The
/// window hands the menu and toolbar's edit commands on to the pane through the *Triggered events
/// the pane subscribes to, and the pane tells the window when Save, Select All and Find Again apply.
/// _g704 and Copyright_LorriVik_g705 are the _g build's names of the two texts.
/// </summary>
partial class frmMain
{
	private ctlSnippetConverter ctlSnippet;

	internal event ParametrizedDelegate CopyTriggered;
	internal event ParametrizedDelegate CutTriggered;
	internal event ParametrizedDelegate PasteTriggered;
	internal event ParametrizedDelegate UndoTriggered;
	internal event ParametrizedDelegate SelectAllTriggered;
	internal event ParametrizedDelegate ShortcutF3Triggered;
	internal event ParametrizedDelegate ShortcutF4Triggered;
	internal event ParametrizedDelegate SaveHumanCodeTriggered;

	/// <summary>
	/// Puts the pane on the Snippet tab; called once after InitializeComponent, since the pane's
	/// Initialize subscribes to the window's events each time it runs.
	/// </summary>
	private void InitializeSnippetTab()
	{
		this.ctlSnippet = new ctlSnippetConverter();
		this.ctlSnippet.Dock = DockStyle.Fill;
		this.tabSnippet.Controls.Add(this.ctlSnippet);
		this.ctlSnippet.Initialize(this);

		this.ctlSnippet.btnConvertClicked += this.ConvertSnippet;
		// The pane's Insert File command raises the event under this name.
		this.ctlSnippet.mnuSelectAllSourceCode += this.InsertFile;
		this.ctlSnippet.sampleSelected += this.LoadSample;
		this.Load += this.frmMain_LoadSnippet;
	}

	/// <summary>
	/// The samples go through AppUI.MainForm, which is set only after the window is made, and the
	/// saved splitter position is only right for the pane's width once the window is laid out.
	/// </summary>
	private void frmMain_LoadSnippet(object sender, EventArgs e)
	{
		SampleLoader.AddSampleMenuItems();
		this.ctlSnippet.loadSplitterPosition();
	}

	internal string _g704
	{
		get
		{
			return this.ctlSnippet.txtSourceCodeText;
		}
		set
		{
			this.ctlSnippet.txtSourceCodeText = value;
		}
	}

	/// <summary>
	/// Setting the converted text also sets what the menus offer for it (Save, Select All, Copy).
	/// </summary>
	internal string Copyright_LorriVik_g705
	{
		get
		{
			return this.ctlSnippet.txtTargetCodeText;
		}
		set
		{
			this.ctlSnippet.txtTargetCodeText = value;
			this.ctlSnippet.cutCopyEnableStatus();
		}
	}

	internal string SourceCode
	{
		set
		{
			this._g704 = value;
		}
	}

	internal void ShowConvertedCode(string convertedCode)
	{
		this.Copyright_LorriVik_g705 = convertedCode;
	}

	internal void AddSampleMenuItem(string name, Sample sample)
	{
		this.ctlSnippet.AddSampleSnippet(name, sample);
	}

	private void LoadSample(Sample sample)
	{
		this.tabControl.SelectedTab = this.tabSnippet;
		SampleLoader.LoadSample(true, sample);
	}

	/// <summary>
	/// Converts the source text into the converted text (Convert ▸ Snippet, the toolbar's Convert
	/// on this tab, the pane's own Convert). The licence's snippet limit is checked on the way.
	/// Convert is off and Cancel on while it runs.
	/// </summary>
	internal void ConvertSnippet()
	{
		this.tabControl.SelectedTab = this.tabSnippet;
		this.ctlSnippet.ProgressStatus = false;
		this.ctlMenuAndToolbar.SnippetConversionEnabled = false;
		try
		{
			_g1236._g1238("", false);
		}
		finally
		{
			this.ctlMenuAndToolbar.SnippetConversionEnabled = true;
			this.ctlSnippet.ProgressStatus = true;
		}
	}

	/// <summary>
	/// Reads a code file the user picks into the source text; the folder is offered again next time.
	/// </summary>
	private void InsertFile()
	{
		string filePath;
		string fileDirectory;
		if (CommonUtility.OpenSourceFile(TargetLanguage.SourceFileExtension, "*" + TargetLanguage.SourceFileExtension, this.ctlSnippet.txtSourceCodeRichTextBox, TangibleStatic.LastInsertFileDir, out filePath, out fileDirectory))
			TangibleStatic.LastInsertFileDir = fileDirectory;
	}

	internal void EnableFindNext()
	{
		this.ctlMenuAndToolbar.UpdateFindAgain();
	}

	internal void SetSaveEnabled(bool enabled)
	{
		this.ctlMenuAndToolbar.EnableSave(enabled);
	}

	internal void SetSelectAllConvertedCodeEnabled(bool enabled)
	{
		this.ctlMenuAndToolbar.EnableSelectAll(enabled);
	}

	// The menu and toolbar's edit commands, handed on to the subscribers (the pane).
	private void OnCopyTriggered()
	{
		if (this.CopyTriggered != null)
			this.CopyTriggered();
	}

	private void OnCutTriggered()
	{
		if (this.CutTriggered != null)
			this.CutTriggered();
	}

	private void OnPasteTriggered()
	{
		if (this.PasteTriggered != null)
			this.PasteTriggered();
	}

	private void OnUndoTriggered()
	{
		if (this.UndoTriggered != null)
			this.UndoTriggered();
	}

	private void OnSelectAllTriggered()
	{
		if (this.SelectAllTriggered != null)
			this.SelectAllTriggered();
	}

	private void OnShortcutF3Triggered()
	{
		if (this.ShortcutF3Triggered != null)
			this.ShortcutF3Triggered();
	}

	private void OnShortcutF4Triggered()
	{
		if (this.ShortcutF4Triggered != null)
			this.ShortcutF4Triggered();
	}

	private void OnSaveHumanCodeTriggered()
	{
		if (this.SaveHumanCodeTriggered != null)
			this.SaveHumanCodeTriggered();
	}
}
