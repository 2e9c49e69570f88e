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
}
