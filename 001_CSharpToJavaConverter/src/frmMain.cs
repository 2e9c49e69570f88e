using System.Windows.Forms;

/// <summary>
/// The main window: the menu and toolbar on top, and the Snippet, Project and Folder tabs below.
/// </summary>
internal partial class frmMain : Form
{
	public frmMain()
	{
		this.InitializeComponent();
		this.InitializeProjectAndFolderTabs();
		this.InitializeSnippetTab();
		// The menu and toolbar come last: their commands go to the panes put on the tabs above.
		this.InitializeMenuAndToolbar();
	}

	// Each is written in the partial file of its part of the window (frmMain.Projects.cs,
	// frmMain.Snippet.cs, frmMain.Menu.cs).
	partial void InitializeProjectAndFolderTabs();
	partial void InitializeSnippetTab();
	partial void InitializeMenuAndToolbar();
}
