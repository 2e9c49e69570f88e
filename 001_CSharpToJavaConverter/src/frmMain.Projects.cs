using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

/// <summary>
/// The Project and Folder tabs of the main window: each holds a browse, convert and progress pane
/// above the conversion history. The members under _g names are the ones ProjectConverter and the
/// command line call on the window; the progress goes to the pane of the tab shown.
/// </summary>
partial class frmMain
{
	private ctlBrowseConvertProgress ctlProjectConvert;
	private CtlHistoryList ctlProjectHistory;
	private ctlBrowseConvertProgress ctlFolderConvert;
	private CtlHistoryList ctlFolderHistory;

	/// <summary>
	/// Puts the panes on the Project and Folder tabs; called once after InitializeComponent.
	/// </summary>
	private void InitializeProjectAndFolderTabs()
	{
		this.ctlProjectConvert = new ctlBrowseConvertProgress();
		this.ctlProjectHistory = new CtlHistoryList();
		this.ctlFolderConvert = new ctlBrowseConvertProgress();
		this.ctlFolderHistory = new CtlHistoryList();

		this.ctlProjectConvert.Dock = DockStyle.Top;
		this.ctlProjectHistory.Dock = DockStyle.Fill;
		this.ctlFolderConvert.Dock = DockStyle.Top;
		this.ctlFolderHistory.Dock = DockStyle.Fill;

		// The progress widgets are hidden before the panes go on the tabs: Mono does not lay out
		// hidden controls, so they keep the size they were designed with instead of the one of a
		// tab not yet laid out.
		this.ctlProjectConvert.SetProjectProperties(ProjectType.FileSource, TargetLanguage.SourceLanguageName + " Project:", TargetLanguage.TargetLanguageName + " Folder:");
		this.ctlFolderConvert.SetProjectProperties(ProjectType.FolderSource, TargetLanguage.SourceLanguageName + " Folder:", TargetLanguage.TargetLanguageName + " Folder:");

		// The pane docked at the top is added last, so it is laid out before the history fills the
		// rest of the tab.
		this.tabProject.Controls.Add(this.ctlProjectHistory);
		this.tabProject.Controls.Add(this.ctlProjectConvert);
		this.tabFolder.Controls.Add(this.ctlFolderHistory);
		this.tabFolder.Controls.Add(this.ctlFolderConvert);
		this.ctlProjectHistory.Initialize(this, this.ctlProjectConvert, true);
		this.ctlFolderHistory.Initialize(this, this.ctlFolderConvert, false);

		this.ctlProjectConvert.ConvertClick += this.ConvertProject;
		this.ctlFolderConvert.ConvertClick += this.ConvertFolder;
	}

	/// <summary>
	/// Converts the project of the Project tab (its Convert button; Convert ▸ Project).
	/// </summary>
	internal void ConvertProject()
	{
		this.tabControl.SelectedTab = this.tabProject;
		string message = "";
		_g1236._g1239(this.ctlProjectConvert.SourcePath, this.ctlProjectConvert.TargetPath, false, "", new List<string>(), new List<string>(), ref message);
		this.LoadHistoryLists();
	}

	/// <summary>
	/// Converts the folder of the Folder tab (its Convert button; Convert ▸ Folder).
	/// </summary>
	internal void ConvertFolder()
	{
		this.tabControl.SelectedTab = this.tabFolder;
		string message = "";
		_g1236.Copyright_LorriVik_g1240(this.ctlFolderConvert.SourcePath, this.ctlFolderConvert.TargetPath, new List<string>(), new List<string>(), ref message);
		this.LoadHistoryLists();
	}

	/// <summary>
	/// Both lists show the one history, so a conversion, or a removal from either list, reloads both.
	/// </summary>
	internal void LoadHistoryLists()
	{
		this.ctlProjectHistory.LoadHistory();
		this.ctlFolderHistory.LoadHistory();
	}

	private ctlBrowseConvertProgress CurrentBrowseConvertProgress => this.tabControl.SelectedTab == this.tabFolder ? this.ctlFolderConvert : this.ctlProjectConvert;

	internal string _g696 { set { this.ctlProjectConvert.SourcePath = value; this.tabControl.SelectedTab = this.tabProject; } }
	internal string _g697 { set { this.ctlFolderConvert.SourcePath = value; this.tabControl.SelectedTab = this.tabFolder; } }
	internal string _g698 { set { this.ctlProjectConvert.TargetPath = value; this.ctlFolderConvert.TargetPath = value; } }
	internal void _g699(int fileCount) => this.CurrentBrowseConvertProgress.InitializeProgressBar(fileCount);
	internal void Copyright_LorriVik_g700() => this.CurrentBrowseConvertProgress.HideProgressBar();
	internal void _g701(int totalCount) => this.CurrentBrowseConvertProgress.SetProgressMaxValue(totalCount);
	internal void _g702(string passHeading) => this.CurrentBrowseConvertProgress.SetPassLabelText(passHeading);
	internal void _g703(string fileName, int position) => this.CurrentBrowseConvertProgress.UpdateProgress(fileName, position);

	/// <summary>
	/// Tells how many lines were converted and in how many seconds: in a message box over the
	/// window, or on the console from the command line.
	/// </summary>
	internal void _g691(int startTicks, int lineCount)
	{
		int seconds = (Environment.TickCount - startTicks) / 1000;
		AppUI.DisplayToMessageBoxOrConsole("The conversion to " + TargetLanguage.TargetLanguageName + " is complete. " + Application.ProductName + " converted " + lineCount.ToString() + " lines of code in " + seconds.ToString() + (seconds == 1 ? " second." : " seconds."));
	}

	/// <summary>
	/// Lists the notes, warnings and to-do tasks left in the converted files of a history entry.
	/// </summary>
	internal void ShowNotesWarningsAndTasks(string destination)
	{
		List<string> files = new List<string>();
		if (Directory.Exists(destination))
			CommonUtility.GetFilesFromDirectory(destination, "*" + TargetLanguage.TargetFileExtension, files);
		new NotesAndWarningsForm(this, files);
	}
}
