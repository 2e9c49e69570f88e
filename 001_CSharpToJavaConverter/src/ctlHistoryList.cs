/*
 * Shows the conversion history in a sortable list view with context-menu actions. LoadControl
 * keeps the two forms, creates the sorter, fills the list through ConversionHistory and titles the
 * columns by language. Every handler returns early until LoadControl has set IsLoaded. Subitem 0
 * of each item holds the source path and subitem 1 the destination, and the actions read these
 * paths back.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Windows.Forms;

internal partial class ctlHistoryList : UserControl
{
	private frmMain appMainForm;
	private frmConvertCode frmConvert;

	public ctlHistoryList()
	{
		InitializeComponent();
	}

	public void LoadControl(frmMain mainForm, frmConvertCode convertCodeForm)
	{
		IsLoaded = true;

		appMainForm = mainForm;
		frmConvert = convertCodeForm;
		// The sorter must exist before LoadHistoryList, which passes it to PopulateListView.
		Sorter = new ListViewColumnSorter(lsvHistory);
		mnuCompareConvertedCodeToOriginalCode.Visible = false;

		LoadHistoryList();

		mnuLaunchProject.Visible = false;

		//update the column header titles
		colHistSource.Text = "Original " + ModuleSettings.SourceLanguage + " Source";
		colHistDestination.Text = "Converted " + ModuleSettings.TargetLanguage + " Results";
	}

	public void LoadHistoryList()
	{
		if (!IsRunning)
			return;

		ConversionHistory.PopulateListView(lsvHistory, Sorter);
	}

	private void mnuCompareConvertedCodeToOriginalCode_Click(object sender, System.EventArgs e)
	{
	}

	private void mnuViewDestinationFolder_Click(object sender, System.EventArgs e)
	{
		if (!IsRunning)
			return;

		// Needs exactly one selected item; the Opening handler disables this entry otherwise.
		if (lsvHistory.SelectedItems.Count == 1) {
			string destination = lsvHistory.SelectedItems[0].SubItems[1].Text;
			FolderUtil.ViewDestinationFolder(destination);
		}
	}

	private void mnuConversionMessages_Click(object sender, System.EventArgs e)
	{
		if (!IsRunning)
			return;

		if (lsvHistory.SelectedItems.Count == 1) {
			string destination = lsvHistory.SelectedItems[0].SubItems[1].Text;
			frmMessages.ViewExistingMessages(destination);
		}
	}

	private void mnuDeleteFromList_Click(object sender, System.EventArgs e)
	{
		if (!IsRunning)
			return;

		if (lsvHistory.SelectedItems.Count > 0) {
			// Entries are deleted by source path, and the list is rebuilt once after the loop.
			foreach (ListViewItem lvi in lsvHistory.SelectedItems) {
				//write it out to the collection
				TorbeLio.DeleteHistoryItem(lvi.SubItems[0].Text);
			}

			//refresh the list
			LoadHistoryList();
		}
	}

	private void mnuClearEntireList_Click(object sender, System.EventArgs e)
	{
		if (!IsRunning)
			return;

		TorbeLio.ClearAllHistoryItems();
		LoadHistoryList();
	}

	private void lsvHistory_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
	{
		if (!IsRunning)
			return;

		// After each header click, the column and resulting direction are copied into
		// ConversionHistory and the layout is saved.
		Sorter.SortByColumn(e.Column, false, true);

		ConversionHistory.SortColumn = e.Column;
		ConversionHistory.SortDescending = Sorter.Order == SortOrder.Descending;
		ListViewLayout.SaveLayout(lsvHistory);
	}

	private void lsvHistory_DoubleClick(object sender, System.EventArgs e)
	{
		if (!IsRunning)
			return;

		//Show the last preview code clicked on.
		if (lsvHistory.SelectedItems.Count == 1) {
			// Only records both paths on the convert form; nothing is opened here.
			frmConvert.lastPreviewSourceFileInProcess = lsvHistory.SelectedItems[0].SubItems[0].Text;
			frmConvert.lastPreviewDestinationFile = lsvHistory.SelectedItems[0].SubItems[1].Text;
		}
	}

	private void contextMenuStrip1_Opening(object sender, System.ComponentModel.CancelEventArgs e)
	{
		if (!IsRunning)
			return;

		bool oneItemSelected = lsvHistory.SelectedItems.Count == 1;

		mnuViewDestinationFolder.Enabled = oneItemSelected;
		mnuConversionMessages.Enabled = oneItemSelected;
		mnuClearEntireList.Enabled = lsvHistory.Items.Count > 0;
		mnuDeleteFromList.Enabled = lsvHistory.SelectedItems.Count > 0;
	}

	private void mnuLaunchProject_Click(object sender, System.EventArgs e)
	{
		if (!IsRunning)
			return;

		if (lsvHistory.SelectedItems.Count == 1) {
			string destination = lsvHistory.SelectedItems[0].SubItems[1].Text;
			// A folder path fails File.Exists and gets the warning.
			if (System.IO.File.Exists(destination)) {
				System.Diagnostics.Process.Start(destination);
			} else {
				MessageBox.Show(this, "The file " + destination + " could not be found.", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}
	}
}
