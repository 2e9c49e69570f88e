using System;
using System.Windows.Forms;

/// <summary>
/// The menu and toolbar on top of the main window (ctlMenuAndToolbarControl): its commands come to
/// the window as events and go to the pane of the tab shown; the tab shown sets its mode.
/// </summary>
partial class frmMain
{
	private ctlMenuAndToolbarControl ctlMenuAndToolbar;

	/// <summary>
	/// Puts the menu and toolbar on top; called once after the tabs' panes are on.
	/// </summary>
	private void InitializeMenuAndToolbar()
	{
		this.ctlMenuAndToolbar = new ctlMenuAndToolbarControl();
		this.ctlMenuAndToolbar.Dock = DockStyle.Top;
		this.ctlMenuAndToolbar.LinkedControl = this;
		// Added after the tabs, so it is laid out first and the tabs fill the rest of the window.
		this.Controls.Add(this.ctlMenuAndToolbar);

		this.ctlMenuAndToolbar.btnConvert_Click += this.ConvertCurrentTab;
		this.ctlMenuAndToolbar.btnConvertSnippet_Click += this.ConvertSnippet;
		this.ctlMenuAndToolbar.btnConvertProject_Click += this.ConvertProject;
		this.ctlMenuAndToolbar.btnConvertFolder_Click += this.ConvertFolder;
		this.ctlMenuAndToolbar.btnClearAll_Click += this.ClearCurrentTab;
		this.ctlMenuAndToolbar.btnInsertFile_Click += this.InsertFile;
		this.ctlMenuAndToolbar.btnOptions_Click += this.ShowOptions;
		this.ctlMenuAndToolbar.btnHelpButton_Click += this.ShowHelp;
		this.ctlMenuAndToolbar.btnExit_Click += this.Close;

		this.ctlMenuAndToolbar.btnCopy_Click += this.OnCopyTriggered;
		this.ctlMenuAndToolbar.btnCut_Click += this.OnCutTriggered;
		this.ctlMenuAndToolbar.btnPaste_Click += this.OnPasteTriggered;
		this.ctlMenuAndToolbar.btnUndo_Click += this.OnUndoTriggered;
		this.ctlMenuAndToolbar.btnSelectSourceCode_Click += this.OnSelectAllTriggered;
		this.ctlMenuAndToolbar.btnFindAgain_Click += this.OnShortcutF3Triggered;
		this.ctlMenuAndToolbar.btnFind_Click += this.OnShortcutF4Triggered;
		this.ctlMenuAndToolbar.btnSavePrimaryOutput_Click += this.OnSaveHumanCodeTriggered;

		this.tabControl.SelectedIndexChanged += this.tabControl_SelectedIndexChanged;
		this.Load += this.frmMain_LoadMenu;
		this.FormClosing += this.frmMain_FormClosing;
	}

	/// <summary>
	/// The menu is set up once the edition is known, which Program.Main settles after making the
	/// window.
	/// </summary>
	private void frmMain_LoadMenu(object sender, EventArgs e)
	{
		// The help links of the dialogs open their topics through this provider.
		HelpProvider helpProvider = new HelpProvider();
		helpProvider.HelpNamespace = WebSiteHelper.HelpUrl;
		ConversionUtilities.SetHelpProvider(helpProvider, this);

		this.ctlMenuAndToolbar.SetupMenuAndToolbar();
		this.tabControl_SelectedIndexChanged(this, EventArgs.Empty);
	}

	private void tabControl_SelectedIndexChanged(object sender, EventArgs e)
	{
		if (this.tabControl.SelectedTab == this.tabSnippet)
		{
			this.ctlMenuAndToolbar.EnterSnippetMode();
			// Snippet mode turns Save and Select All off; the converted text turns them back on.
			this.ctlSnippet.cutCopyEnableStatus();
		}
		else
		{
			this.ctlMenuAndToolbar.EnterProjectOrFolderMode(this.tabControl.SelectedTab == this.tabProject);
		}
	}

	private void ConvertCurrentTab()
	{
		if (this.tabControl.SelectedTab == this.tabSnippet)
			this.ConvertSnippet();
		else if (this.tabControl.SelectedTab == this.tabProject)
			this.ConvertProject();
		else
			this.ConvertFolder();
	}

	private void ClearCurrentTab()
	{
		if (this.tabControl.SelectedTab == this.tabSnippet)
		{
			this.ctlSnippet.ClearAll();
			this.ctlSnippet.cutCopyEnableStatus();
		}
		else
		{
			this.CurrentBrowseConvertProgress.ClearPathFields();
		}
	}

	/// <summary>
	/// Tools ▸ Options: the dialog shows itself, and the window takes up the settings saved by OK.
	/// </summary>
	private void ShowOptions()
	{
		bool changed;
		new frmOptions(out changed);
		if (changed)
			dorbevo_Tools.ApplyUpdatedSettings(this);
	}

	private void ShowHelp()
	{
		WebSiteHelper.OpenUrl(WebSiteHelper.HelpUrl);
	}

	/// <summary>
	/// After new options or an imported backup of the settings: the history lists show the stored
	/// history again.
	/// </summary>
	internal void RefreshSettings()
	{
		this.LoadHistoryLists();
	}

	/// <summary>
	/// Closing the window (File ▸ Exit, or its close box) saves its place and the settings.
	/// </summary>
	private void frmMain_FormClosing(object sender, FormClosingEventArgs e)
	{
		WindowSettings.SaveMainWindow(this);
		this.ctlSnippet.saveSplitterPosition();
		TorbeLio.SaveToStoragePath();
	}
}
