/*
 * Shows conversion history in a sortable list with a context menu, either for single conversions
 * or for whole projects. Nothing works until Initialize stores the parent form, the linked browse
 * control and the mode, and then loads the list; every handler returns early before that. Menu
 * actions read the selected row's first column as the source path and its second column as the
 * target path. They call TorbeLio to change the stored history and then ask the parent form to
 * reload the lists. Column clicks re-sort the rows and save the sort choice through
 * HistoryManager.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

internal class CtlHistoryList : UserControl
{
	private bool initialized = false;
	private frmMain parentForm = null;
	/// <summary>
	/// Chooses between project history and file history for loading, deleting, clearing and saving
	/// sort settings.
	/// </summary>
	private bool projectMode = false;
	private ListViewColumnSorter columnSorter = null;
	/// <summary>
	/// Receives the source and target paths when a row is double-clicked in file mode.
	/// </summary>
	private CtlBrowseConvertProgress browseConvertProgress = null;
	private System.Windows.Forms.Label lblOriginalMessages;
	private System.Windows.Forms.Label lblConversionHistory;
	private System.Windows.Forms.ListView lsvHistory;
	private System.Windows.Forms.ColumnHeader colSource;
	private System.Windows.Forms.ColumnHeader colDestination;
	private System.Windows.Forms.ColumnHeader colDateConverted;
	private System.Windows.Forms.ColumnHeader colNotes;
	private System.Windows.Forms.ColumnHeader colWarnings;
	private System.Windows.Forms.ColumnHeader colToDos;
	private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
	private System.Windows.Forms.ToolStripMenuItem mnuLaunchProject;
	private System.Windows.Forms.ToolStripMenuItem mnuViewDestinationFolder;
	private System.Windows.Forms.ToolStripMenuItem mnuNotesWarningsAndTasks;
	private System.Windows.Forms.ToolStripMenuItem mnuDeleteFromList;
	private System.Windows.Forms.ToolStripMenuItem mnuClearEntireList;
	private System.ComponentModel.IContainer components;

	/// <summary>
	/// The sorter is attached here, before Initialize, and the same instance is later passed to
	/// HistoryManager when rows are loaded.
	/// </summary>
	public CtlHistoryList()
	{
		InitializeComponent();

		this.columnSorter = new ListViewColumnSorter(this.lsvHistory);
		this.lsvHistory.ListViewItemSorter = this.columnSorter;
	}

	/// <summary>
	/// The initialized flag is set before LoadHistory runs, because LoadHistory returns without
	/// loading until it is set. Column headings are relabeled with the source and target language
	/// names, and the launch item is visible only in project mode.
	/// </summary>
	public void Initialize(frmMain frmParentForm, CtlBrowseConvertProgress ctlAssociatedBrowseConvertProgress, bool bProjectMode)
	{
		this.initialized = true;
		this.projectMode = bProjectMode;
		this.parentForm = frmParentForm;
		this.browseConvertProgress = ctlAssociatedBrowseConvertProgress;
		this.LoadHistory();

		this.mnuLaunchProject.Visible = bProjectMode;

		if (bProjectMode)
		{
			this.colSource.Text = "Original " + LanguageSettings.SourceLanguageName + " Project";
			this.colDestination.Text = "Converted " + LanguageSettings.TargetLanguageName + " Project";
		}
		else
		{
			this.colSource.Text = "Original " + LanguageSettings.SourceLanguageName + " Source";
			this.colDestination.Text = "Converted " + LanguageSettings.TargetLanguageName + " Results";
		}
	}

	[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2213:DisposableFieldsShouldBeDisposed", Justification="Designer controls disposal happens in Dispose() method.")]
	protected override void Dispose(bool disposing)
	{
		if (disposing && (this.components != null))
		{
			this.components.Dispose();
		}
		base.Dispose(disposing);
	}

	private void InitializeComponent()
	{
		this.components = new System.ComponentModel.Container();
		this.lblOriginalMessages = new System.Windows.Forms.Label();
		this.lblConversionHistory = new System.Windows.Forms.Label();
		this.lsvHistory = new System.Windows.Forms.ListView();
		this.colSource = new System.Windows.Forms.ColumnHeader();
		this.colDestination = new System.Windows.Forms.ColumnHeader();
		this.colDateConverted = new System.Windows.Forms.ColumnHeader();
		this.colNotes = new System.Windows.Forms.ColumnHeader();
		this.colWarnings = new System.Windows.Forms.ColumnHeader();
		this.colToDos = new System.Windows.Forms.ColumnHeader();
		this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
		this.mnuLaunchProject = new System.Windows.Forms.ToolStripMenuItem();
		this.mnuViewDestinationFolder = new System.Windows.Forms.ToolStripMenuItem();
		this.mnuNotesWarningsAndTasks = new System.Windows.Forms.ToolStripMenuItem();
		this.mnuDeleteFromList = new System.Windows.Forms.ToolStripMenuItem();
		this.mnuClearEntireList = new System.Windows.Forms.ToolStripMenuItem();
		this.contextMenuStrip1.SuspendLayout();
		this.SuspendLayout();
		// 
		// lblOriginalMessages
		// 
		this.lblOriginalMessages.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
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
		this.lsvHistory.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
		this.lsvHistory.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {this.colSource, this.colDestination, this.colDateConverted, this.colNotes, this.colWarnings, this.colToDos});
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
		// colSource
		// 
		this.colSource.Text = "Source";
		this.colSource.Width = 200;
		// 
		// colDestination
		// 
		this.colDestination.Text = "Destination";
		this.colDestination.Width = 200;
		// 
		// colDateConverted
		// 
		this.colDateConverted.Text = "Date Converted";
		this.colDateConverted.Width = 90;
		// 
		// colNotes
		// 
		this.colNotes.Text = "Notes";
		this.colNotes.Width = 66;
		// 
		// colWarnings
		// 
		this.colWarnings.Text = "Warnings";
		this.colWarnings.Width = 72;
		// 
		// colToDos
		// 
		this.colToDos.Text = "To Do Tasks";
		this.colToDos.Width = 81;
		// 
		// contextMenuStrip1
		// 
		this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {this.mnuLaunchProject, this.mnuViewDestinationFolder, this.mnuNotesWarningsAndTasks, this.mnuDeleteFromList, this.mnuClearEntireList});
		this.contextMenuStrip1.Name = "contextMenuStrip1";
		this.contextMenuStrip1.Size = new System.Drawing.Size(219, 136);
		this.contextMenuStrip1.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip1_Opening);
		// 
		// mnuLaunchProject
		// 
		this.mnuLaunchProject.Name = "mnuLaunchProject";
		this.mnuLaunchProject.Size = new System.Drawing.Size(218, 22);
		this.mnuLaunchProject.Text = "&Launch Project";
		this.mnuLaunchProject.Click += new System.EventHandler(this.mnuLaunchProject_Click);
		// 
		// mnuViewDestinationFolder
		// 
		this.mnuViewDestinationFolder.Name = "mnuViewDestinationFolder";
		this.mnuViewDestinationFolder.Size = new System.Drawing.Size(218, 22);
		this.mnuViewDestinationFolder.Text = "&View Target Folder...";
		this.mnuViewDestinationFolder.Click += new System.EventHandler(this.mnuViewDestinationFolder_Click);
		// 
		// mnuNotesWarningsAndTasks
		// 
		this.mnuNotesWarningsAndTasks.Name = "mnuNotesWarningsAndTasks";
		this.mnuNotesWarningsAndTasks.Size = new System.Drawing.Size(218, 22);
		this.mnuNotesWarningsAndTasks.Text = "&Notes, Warnings, && Tasks...";
		this.mnuNotesWarningsAndTasks.Click += new System.EventHandler(this.mnuNotesWarningsAndTasks_Click);
		// 
		// mnuDeleteFromList
		// 
		this.mnuDeleteFromList.Name = "mnuDeleteFromList";
		this.mnuDeleteFromList.Size = new System.Drawing.Size(218, 22);
		this.mnuDeleteFromList.Text = "&Remove from this List";
		this.mnuDeleteFromList.Click += new System.EventHandler(this.mnuDeleteFromList_Click);
		// 
		// mnuClearEntireList
		// 
		this.mnuClearEntireList.Name = "mnuClearEntireList";
		this.mnuClearEntireList.Size = new System.Drawing.Size(218, 22);
		this.mnuClearEntireList.Text = "&Clear Entire List";
		this.mnuClearEntireList.Click += new System.EventHandler(this.mnuClearEntireList_Click);
		// 
		// ctlHistoryList
		// 
		this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ContextMenuStrip = this.contextMenuStrip1;
		this.Controls.Add(this.lblOriginalMessages);
		this.Controls.Add(this.lblConversionHistory);
		this.Controls.Add(this.lsvHistory);
		this.Name = "ctlHistoryList";
		this.Size = new System.Drawing.Size(725, 221);
		this.contextMenuStrip1.ResumeLayout(false);
		this.ResumeLayout(false);
	}

	/// <summary>
	/// Picks the project history or the file history by mode; either one fills the same list view
	/// and uses the same sorter.
	/// </summary>
	public void LoadHistory()
	{
		if (!this.IsInitialized)
		{
			return;
		}

		if (this.projectMode)
		{
			HistoryManager.LoadProjectHistory(this.lsvHistory, this.columnSorter);
		}
		else
		{
			HistoryManager.LoadHistory(this.lsvHistory, this.columnSorter);
		}
	}

	/// <summary>
	/// Acts only when exactly one row is selected; column 1 holds the target path that is opened.
	/// </summary>
	private void mnuViewDestinationFolder_Click(object sender, EventArgs e)
	{
		if (!this.IsInitialized)
		{
			return;
		}

		if (this.lsvHistory.SelectedItems.Count == 1)
		{
			string destination = this.lsvHistory.SelectedItems[0].SubItems[1].Text;
			if (this.projectMode)
			{
				CommonUtility.OpenPathInExplorer(destination);
			}
			else
			{
				CommonUtility.OpenPathInExplorer(destination);
			}
		}
	}

	/// <summary>
	/// Passes the selected row's target path to the parent form, which shows that conversion's
	/// notes, warnings and tasks.
	/// </summary>
	private void mnuNotesWarningsAndTasks_Click(object sender, EventArgs e)
	{
		if (!this.IsInitialized)
		{
			return;
		}

		if (this.lsvHistory.SelectedItems.Count == 1)
		{
			string destination = this.lsvHistory.SelectedItems[0].SubItems[1].Text;
			this.parentForm.ShowNotesWarningsAndTasks(destination);
		}
	}

	private void mnuDeleteFromList_Click(object sender, EventArgs e)
	{
		if (!this.IsInitialized)
		{
			return;
		}

		if (this.lsvHistory.SelectedItems.Count > 0)
		{
			// Entries are removed from settings by their source text, and the lists are reloaded
			// once after the loop instead of removing items from SelectedItems while iterating it;
			// both lists show the one history, so both are reloaded.
			foreach (ListViewItem item in this.lsvHistory.SelectedItems)
			{
				if (this.projectMode)
				{
                    TorbeLio.DeleteHistoryProjectItem(item.SubItems[0].Text);
				}
				else
				{
                    TorbeLio.DeleteHistoryItem(item.SubItems[0].Text);
				}
			}
			this.parentForm.LoadHistoryLists();
		}
	}

	/// <summary>
	/// Clears the history for the current mode, then reloads through the parent form.
	/// </summary>
	private void mnuClearEntireList_Click(object sender, EventArgs e)
	{
		if (!this.IsInitialized)
		{
			return;
		}

		if (this.projectMode)
		{
            TorbeLio.ClearAllHistoryProjectItems();
		}
		else
		{
            TorbeLio.ClearAllHistoryItems();
		}
		this.parentForm.LoadHistoryLists();
	}

	private void lsvHistory_ColumnClick(object sender, ColumnClickEventArgs e)
	{
		if (!this.IsInitialized)
		{
			return;
		}

		// The sorter sets the new direction, and its Order is read after this call so the saved
		// direction matches the one on screen.
		this.columnSorter.SortByColumn(e.Column, false, true);

		if (this.projectMode)
		{
			// The sort column and direction are saved so the list opens sorted the same way next time.
			HistoryManager.ProjectSortColumn = e.Column;
			HistoryManager.ProjectSortDescending = (this.columnSorter.Order == SortOrder.Descending);
		}
		else
		{
			HistoryManager.SortColumn = e.Column;
			HistoryManager.SortDescending = (this.columnSorter.Order == SortOrder.Descending);
		}

        // Sorting moves rows, so the colors are applied again to keep the rows alternating.
        ConversionUtilities.AlternateRowColors(this.lsvHistory);
	}

	/// <summary>
	/// In file mode, a double-click copies the row's source and target paths into the browse
	/// control's path fields; in project mode it does nothing.
	/// </summary>
	private void lsvHistory_DoubleClick(object sender, EventArgs e)
	{
		if (!this.IsInitialized)
		{
			return;
		}

		if (!this.projectMode && this.lsvHistory.SelectedItems.Count == 1)
		{
			this.browseConvertProgress.SourcePath = this.lsvHistory.SelectedItems[0].SubItems[0].Text;
			this.browseConvertProgress.TargetPath = this.lsvHistory.SelectedItems[0].SubItems[1].Text;
		}
	}

	/// <summary>
	/// Sets which items are enabled before the menu opens: single-row actions need exactly one
	/// selected row, removal needs at least one, and clearing needs a nonempty list. Launch is
	/// changed only in project mode, where it is visible.
	/// </summary>
	private void contextMenuStrip1_Opening(object sender, System.ComponentModel.CancelEventArgs e)
	{
		if (!this.IsInitialized)
		{
			return;
		}

		bool singleSelection = (this.lsvHistory.SelectedItems.Count == 1);

		this.mnuViewDestinationFolder.Enabled = singleSelection;
		this.mnuNotesWarningsAndTasks.Enabled = singleSelection;

		if (this.projectMode)
		{
			this.mnuLaunchProject.Enabled = singleSelection;
		}

		this.mnuClearEntireList.Enabled = (this.lsvHistory.Items.Count > 0);
		this.mnuDeleteFromList.Enabled = (this.lsvHistory.SelectedItems.Count > 0);
	}

	/// <summary>
	/// Column 0 holds the project file path; the file is opened with its default shell handler if
	/// it exists, and otherwise a warning names the missing file.
	/// </summary>
	private void mnuLaunchProject_Click(object sender, EventArgs e)
	{
		if (!this.IsInitialized)
		{
			return;
		}

		if (this.lsvHistory.SelectedItems.Count == 1)
		{
			string projectFile = this.lsvHistory.SelectedItems[0].SubItems[0].Text;
			if (File.Exists(projectFile))
			{
				System.Diagnostics.Process.Start(projectFile);
			}
			else
			{
				MessageBox.Show(this, "The file " + projectFile + " could not be found.", System.Windows.Forms.Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
		}
	}

	/// <summary>
	/// True once Initialize has run; every handler checks it so nothing runs before the form and
	/// mode are set.
	/// </summary>
	private bool IsInitialized
	{
		get
		{
			if (this.initialized)
			{
				return true;
			}
			else
			{
				return false;
			}
		}
	}
}
