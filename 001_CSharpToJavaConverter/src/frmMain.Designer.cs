partial class frmMain
{
	private System.ComponentModel.IContainer components = null;

	protected override void Dispose(bool disposing)
	{
		if (disposing && this.components != null)
		{
			this.components.Dispose();
		}
		base.Dispose(disposing);
	}

	private void InitializeComponent()
	{
		this.tabControl = new System.Windows.Forms.TabControl();
		this.tabSnippet = new System.Windows.Forms.TabPage();
		this.tabProject = new System.Windows.Forms.TabPage();
		this.tabFolder = new System.Windows.Forms.TabPage();
		this.tabControl.SuspendLayout();
		this.SuspendLayout();
		//
		// tabControl
		//
		this.tabControl.Controls.Add(this.tabSnippet);
		this.tabControl.Controls.Add(this.tabProject);
		this.tabControl.Controls.Add(this.tabFolder);
		this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
		this.tabControl.Name = "tabControl";
		this.tabControl.SelectedIndex = 0;
		this.tabControl.TabIndex = 0;
		//
		// tabSnippet
		//
		this.tabSnippet.Name = "tabSnippet";
		this.tabSnippet.Text = "Snippet";
		//
		// tabProject
		//
		this.tabProject.Name = "tabProject";
		this.tabProject.Text = "Project";
		//
		// tabFolder
		//
		this.tabFolder.Name = "tabFolder";
		this.tabFolder.Text = "Folder";
		//
		// frmMain
		//
		this.ClientSize = new System.Drawing.Size(900, 600);
		this.Controls.Add(this.tabControl);
		this.Name = "frmMain";
		this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
		this.Text = "C# to Java Converter";
		this.tabControl.ResumeLayout(false);
		this.ResumeLayout(false);
	}

	internal System.Windows.Forms.TabControl tabControl;
	internal System.Windows.Forms.TabPage tabSnippet;
	internal System.Windows.Forms.TabPage tabProject;
	internal System.Windows.Forms.TabPage tabFolder;
}
