internal partial class ctlHistoryList : System.Windows.Forms.UserControl
{
	//UserControl overrides dispose to clean up the component list.
	protected override void Dispose(bool disposing)
	{
	  if (disposing && (components != null)) {
	    components.Dispose();
	  }
	  base.Dispose(disposing);
	}

	private ListViewColumnSorter Sorter;

	//column sorting needs to be turn on/off on the lsvHistory control
	//use this to signify if the control has been loaded
	private bool IsRunning
	{
		get {
			if (IsLoaded) {
				return true;
			} else {
				return false;
			}
		}
	}
	private bool IsLoaded = false;
	private System.Windows.Forms.Label lblOriginalMessages;
	private System.Windows.Forms.Label lblConversionHistory;
	private System.Windows.Forms.ListView lsvHistory;
	private System.Windows.Forms.ColumnHeader colHistSource;
	private System.Windows.Forms.ColumnHeader colHistDestination;
	private System.Windows.Forms.ColumnHeader colHistDate;
	private System.Windows.Forms.ColumnHeader colHistNotes;
	private System.Windows.Forms.ColumnHeader colHistWarnings;
	private System.Windows.Forms.ColumnHeader colHistToDoTasks;
	private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
	private System.Windows.Forms.ToolStripMenuItem mnuLaunchProject;
	private System.Windows.Forms.ToolStripMenuItem mnuViewDestinationFolder;
	private System.Windows.Forms.ToolStripMenuItem mnuConversionMessages;
	private System.Windows.Forms.ToolStripMenuItem mnuClearEntireList;
	private System.Windows.Forms.ToolStripMenuItem mnuCompareConvertedCodeToOriginalCode;
	private System.Windows.Forms.ToolStripMenuItem mnuDeleteFromList;
	private System.ComponentModel.IContainer components;

	private void InitializeComponent()
	{
	this.components = new System.ComponentModel.Container();
	this.lblOriginalMessages = new System.Windows.Forms.Label();
	this.lblConversionHistory = new System.Windows.Forms.Label();
	this.lsvHistory = new System.Windows.Forms.ListView();
	this.colHistSource = new System.Windows.Forms.ColumnHeader();
	this.colHistDestination = new System.Windows.Forms.ColumnHeader();
	this.colHistDate = new System.Windows.Forms.ColumnHeader();
	this.colHistNotes = new System.Windows.Forms.ColumnHeader();
	this.colHistWarnings = new System.Windows.Forms.ColumnHeader();
	this.colHistToDoTasks = new System.Windows.Forms.ColumnHeader();
	this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
	this.mnuLaunchProject = new System.Windows.Forms.ToolStripMenuItem();
	this.mnuViewDestinationFolder = new System.Windows.Forms.ToolStripMenuItem();
	this.mnuCompareConvertedCodeToOriginalCode = new System.Windows.Forms.ToolStripMenuItem();
	this.mnuConversionMessages = new System.Windows.Forms.ToolStripMenuItem();
	this.mnuDeleteFromList = new System.Windows.Forms.ToolStripMenuItem();
	this.mnuClearEntireList = new System.Windows.Forms.ToolStripMenuItem();
	this.contextMenuStrip1.SuspendLayout();
	this.SuspendLayout();
	// 
	// lblOriginalMessages
	// 
	this.lblOriginalMessages.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
	this.lblOriginalMessages.ForeColor = System.Drawing.SystemColors.ControlText;
	this.lblOriginalMessages.Location = new System.Drawing.Point(484, 3);
	this.lblOriginalMessages.Name = "lblOriginalMessages";
	this.lblOriginalMessages.Size = new System.Drawing.Size(238, 16);
	this.lblOriginalMessages.TabIndex = 17;
	this.lblOriginalMessages.Text = "Original conversion messages:";
	this.lblOriginalMessages.TextAlign = System.Drawing.ContentAlignment.TopRight;
	// 
	// lblConversionHistory
	// 
	this.lblConversionHistory.ForeColor = System.Drawing.SystemColors.ControlText;
	this.lblConversionHistory.Location = new System.Drawing.Point(3, 3);
	this.lblConversionHistory.Name = "lblConversionHistory";
	this.lblConversionHistory.Size = new System.Drawing.Size(152, 16);
	this.lblConversionHistory.TabIndex = 16;
	this.lblConversionHistory.Text = "Conversion history:";
	// 
	// lsvHistory
	// 
	this.lsvHistory.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
	this.lsvHistory.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
	this.colHistSource,
	this.colHistDestination,
	this.colHistDate,
	this.colHistNotes,
	this.colHistWarnings,
	this.colHistToDoTasks});
	this.lsvHistory.FullRowSelect = true;
	this.lsvHistory.Location = new System.Drawing.Point(3, 19);
	this.lsvHistory.Name = "lsvHistory";
	this.lsvHistory.Size = new System.Drawing.Size(719, 198);
	this.lsvHistory.Sorting = System.Windows.Forms.SortOrder.Ascending;
	this.lsvHistory.TabIndex = 18;
	this.lsvHistory.UseCompatibleStateImageBehavior = false;
	this.lsvHistory.View = System.Windows.Forms.View.Details;
	this.lsvHistory.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lsvHistory_ColumnClick);
	this.lsvHistory.DoubleClick += new System.EventHandler(this.lsvHistory_DoubleClick);
	// 
	// colHistSource
	// 
	this.colHistSource.Text = "Source";
	this.colHistSource.Width = 190;
	// 
	// colHistDestination
	// 
	this.colHistDestination.Text = "Destination";
	this.colHistDestination.Width = 190;
	// 
	// colHistDate
	// 
	this.colHistDate.Text = "Date Converted";
	this.colHistDate.Width = 106;
	// 
	// colHistNotes
	// 
	this.colHistNotes.Text = "Notes";
	this.colHistNotes.Width = 61;
	// 
	// colHistWarnings
	// 
	this.colHistWarnings.Text = "Warnings";
	this.colHistWarnings.Width = 70;
	// 
	// colHistToDoTasks
	// 
	this.colHistToDoTasks.Text = "To Do Tasks";
	this.colHistToDoTasks.Width = 92;
	// 
	// contextMenuStrip1
	// 
	this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
	this.mnuLaunchProject,
	this.mnuViewDestinationFolder,
	this.mnuCompareConvertedCodeToOriginalCode,
	this.mnuConversionMessages,
	this.mnuDeleteFromList,
	this.mnuClearEntireList});
	this.contextMenuStrip1.Name = "contextMenuStrip1";
	this.contextMenuStrip1.Size = new System.Drawing.Size(312, 158);
	this.contextMenuStrip1.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip1_Opening);
	// 
	// mnuLaunchProject
	// 
	this.mnuLaunchProject.Name = "mnuLaunchProject";
	this.mnuLaunchProject.Size = new System.Drawing.Size(311, 22);
	this.mnuLaunchProject.Text = "&Launch Project";
	this.mnuLaunchProject.Click += new System.EventHandler(this.mnuLaunchProject_Click);
	// 
	// mnuViewDestinationFolder
	// 
	this.mnuViewDestinationFolder.Name = "mnuViewDestinationFolder";
	this.mnuViewDestinationFolder.Size = new System.Drawing.Size(311, 22);
	this.mnuViewDestinationFolder.Text = "&View Target Folder...";
	this.mnuViewDestinationFolder.Click += new System.EventHandler(this.mnuViewDestinationFolder_Click);
	// 
	// mnuCompareConvertedCodeToOriginalCode
	// 
	this.mnuCompareConvertedCodeToOriginalCode.Name = "mnuCompareConvertedCodeToOriginalCode";
	this.mnuCompareConvertedCodeToOriginalCode.Size = new System.Drawing.Size(311, 22);
	this.mnuCompareConvertedCodeToOriginalCode.Text = "&Compare Converted Code to Original Code...";
	this.mnuCompareConvertedCodeToOriginalCode.Click += new System.EventHandler(this.mnuCompareConvertedCodeToOriginalCode_Click);
	// 
	// mnuConversionMessages
	// 
	this.mnuConversionMessages.Name = "mnuConversionMessages";
	this.mnuConversionMessages.Size = new System.Drawing.Size(311, 22);
	this.mnuConversionMessages.Text = "Remaining Conversion &Messages...";
	this.mnuConversionMessages.Click += new System.EventHandler(this.mnuConversionMessages_Click);
	// 
	// mnuDeleteFromList
	// 
	this.mnuDeleteFromList.Name = "mnuDeleteFromList";
	this.mnuDeleteFromList.Size = new System.Drawing.Size(311, 22);
	this.mnuDeleteFromList.Text = "&Remove from this List";
	this.mnuDeleteFromList.Click += new System.EventHandler(this.mnuDeleteFromList_Click);
	// 
	// mnuClearEntireList
	// 
	this.mnuClearEntireList.Name = "mnuClearEntireList";
	this.mnuClearEntireList.Size = new System.Drawing.Size(311, 22);
	this.mnuClearEntireList.Text = "Clear Entire List";
	this.mnuClearEntireList.Click += new System.EventHandler(this.mnuClearEntireList_Click);
	// 
	// ctlHistoryList
	// 
	this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
	this.ContextMenuStrip = this.contextMenuStrip1;
	this.Controls.Add(this.lblOriginalMessages);
	this.Controls.Add(this.lblConversionHistory);
	this.Controls.Add(this.lsvHistory);
	this.Name = "ctlHistoryList";
	this.Size = new System.Drawing.Size(725, 221);
	this.contextMenuStrip1.ResumeLayout(false);
	this.ResumeLayout(false);

	}
}
