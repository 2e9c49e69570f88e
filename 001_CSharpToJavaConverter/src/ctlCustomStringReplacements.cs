/*
 * Lets the user edit an ordered list of string replacements in a grid. LoadControl fills the grid
 * and its headers through GridUtil, and the save and load methods hand the same grid back to
 * GridUtil. Add, Delete, Up and Down change rows in place. After each change, UpdateButtonsEnabled
 * checks whether any row exists, and UpdateUpDownButtonEnabled checks where the first selected
 * cell sits; RowEnter also calls the latter.
 */
using System;
using System.Windows.Forms;

internal partial class ctlCustomStringReplacements : UserControl
{
	public ctlCustomStringReplacements()
	{
		InitializeComponent();
	}

	internal void LoadControl()
	{
		GridUtil.LoadStringReplacementsFromResources(grdReplacements);
		GridUtil.SetColumnHeaders(grdReplacements);
		UpdateButtonsEnabled();
		// Up and Down start disabled whatever was loaded; they are re-evaluated only when a row is
		// entered or a button changes the list.
		cmdUp.Enabled = false;
		cmdDown.Enabled = false;
	}

	public bool SaveStringReplacementsToFile()
	{
		return GridUtil.SaveStringReplacementsToFile(grdReplacements);
	}
	
	//load the replacements using the standard method.
	public void LoadStringReplacementsFromFile()
	{
		GridUtil.LoadStringReplacementsFromFile(grdReplacements);
	}

	/// <summary>
	/// Delete depends only on the row count, not on the selection.
	/// </summary>
	private void UpdateButtonsEnabled()
	{
		if (grdReplacements.Rows.Count > 0) {
			cmdDeleteCustomReplacement.Enabled = true;
		} else {
			cmdDeleteCustomReplacement.Enabled = false;
		}
	}

	private void cmdAddCustomReplacment_Click(System.Object sender, System.EventArgs e)
	{
		// With no current row, a blank row is appended and row 0 is selected. Otherwise the blank
		// row goes in at the current index, which pushes the current row down; for example,
		// current row 2 of 4 becomes row 3 and the new row 2 is selected.
		if (grdReplacements.CurrentRow == null) {
			grdReplacements.Rows.Add(1);
			GridUtil.SelectRow(grdReplacements, 0);
		} else {
			int index = grdReplacements.CurrentRow.Index;
			grdReplacements.Rows.Insert(index, 1);
			GridUtil.SelectRow(grdReplacements, index);
		}
		UpdateButtonsEnabled();
		UpdateUpDownButtonEnabled();
	}

	private void cmdDeleteCustomReplacement_Click(System.Object sender, System.EventArgs e)
	{
		// After a removal both button groups are refreshed, since the count and the selection may
		// have changed.
		if (grdReplacements.CurrentRow != null) {
			grdReplacements.Rows.RemoveAt(grdReplacements.CurrentRow.Index);
			UpdateButtonsEnabled();
			UpdateUpDownButtonEnabled();
		}
	}

	private void cmdUp_Click(object sender, EventArgs e)
	{
		DataGridViewRow rowToMove = null;
		int rowIndex = 0;
		int colIndex = 0;

		try {
			if (grdReplacements.SelectedCells.Count > 0) {
				rowIndex = grdReplacements.SelectedCells[0].OwningRow.Index;
				if (rowIndex == 0)
					return;
				//else, ok to proceed

				colIndex = grdReplacements.SelectedCells[0].OwningColumn.Index;

				rowToMove = grdReplacements.Rows[rowIndex];
				// The grid is disabled while the row is detached so the remove and insert are not
				// interrupted by row events. An exception in this block puts the row back,
				// re-enables the grid and is shown to the user.
				grdReplacements.Enabled = false;
				grdReplacements.Rows.RemoveAt(rowIndex);
				grdReplacements.Rows.Insert(rowIndex - 1, rowToMove);
				grdReplacements.Enabled = true;

				grdReplacements.ClearSelection();
				// Selection follows the moved row in the same column; row 3, column 1 moving up
				// ends at row 2, column 1.
				grdReplacements.Rows[rowIndex - 1].Cells[colIndex].Selected = true;
				UpdateUpDownButtonEnabled();
			}
		} catch (Exception ex) {
			// A row that was removed but not yet reinserted has no owning grid, so it goes back at
			// its old index.
			if (rowToMove != null && rowToMove.DataGridView == null)
				grdReplacements.Rows.Insert(rowIndex, rowToMove);
			grdReplacements.Enabled = true;
			MessageBox.Show(ex.Message);
		}
	}

	private void cmdDown_Click(object sender, EventArgs e)
	{
		DataGridViewRow rowToMove = null;
		int rowIndex = 0;
		int colIndex = 0;

		try {
			if (grdReplacements.SelectedCells.Count > 0) {
				rowIndex = grdReplacements.SelectedCells[0].OwningRow.Index;

				// The last row cannot move down; with 5 rows, index 4 returns here.
				if (rowIndex == grdReplacements.Rows.Count - 1)
					return;
				//else, ok to proceed

				colIndex = grdReplacements.SelectedCells[0].OwningColumn.Index;

				rowToMove = grdReplacements.Rows[rowIndex];
				grdReplacements.Enabled = false;
				// Once the row is removed the gap closes, so inserting at index + 1 places it just
				// past its old neighbour: [A,B,C,D] with B moved becomes [A,C,B,D].
				grdReplacements.Rows.RemoveAt(rowIndex);
				grdReplacements.Rows.Insert(rowIndex + 1, rowToMove);
				grdReplacements.Enabled = true;

				grdReplacements.ClearSelection();
				grdReplacements.Rows[rowIndex + 1].Cells[colIndex].Selected = true;
				UpdateUpDownButtonEnabled();
			}
		} catch (Exception ex) {
			if (rowToMove != null && rowToMove.DataGridView == null)
				grdReplacements.Rows.Insert(rowIndex, rowToMove);
			grdReplacements.Enabled = true;
			MessageBox.Show(ex.Message);
		}
	}

	private void grdReplacements_RowEnter(object sender, DataGridViewCellEventArgs e)
	{
		UpdateUpDownButtonEnabled();
	}

	private void UpdateUpDownButtonEnabled()
	{
		int count = grdReplacements.Rows.Count;

		// With zero or one row there is nothing to reorder.
		if (count <= 1) {
			cmdUp.Enabled = false;
			cmdDown.Enabled = false;
		} else if (grdReplacements.SelectedCells.Count == 0) {
			//If you clear all of your spreadsheet entries, apparently the selected cells count becomes zero.
			//So let's check for this.
			cmdUp.Enabled = false;
			cmdDown.Enabled = false;
		} else {
			// The first selected cell's row decides: Down is off on the last row, Up is off on row
			// 0, and with 3 rows, row 1 enables both.
			int zeroBasedRowIndex = grdReplacements.SelectedCells[0].OwningRow.Index;
			if (zeroBasedRowIndex == count - 1) {
				cmdDown.Enabled = false;
			} else {
				cmdDown.Enabled = true;
			}
			if (zeroBasedRowIndex == 0) {
				cmdUp.Enabled = false;
			} else {
				cmdUp.Enabled = true;
			}
		}
	}

	private void chkExpandRows_CheckedChanged(object sender, EventArgs e)
	{
		// AllCells makes rows grow to fit their cell contents; None leaves heights fixed.
		if (chkExpandRows.Checked) {
			grdReplacements.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
		} else {
			grdReplacements.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.None;
		}
	}
}
