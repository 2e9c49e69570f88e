using System;
using System.Collections.Generic;
using System.Windows.Forms;

internal class ctlMessageActivation : UserControl {
	public ctlMessageActivation() {
		InitializeComponent();
	}
	internal void LoadSettings() {
		txtNotePrefix.Text = ConversionSettings.NotePrefix;
		txtWarningPrefix.Text = ConversionSettings.WarningPrefix;
		txtToDoPrefix.Text = ConversionSettings.ToDoPrefix;
		// SetupGrid must run before FillGrid, because FillGrid writes cells by column index 0 to 4
		// and those columns only exist once SetupGrid has added them.
		SetupGrid(grdMessages);
		FillGrid(grdMessages);
	}

	protected override void Dispose(bool disposing) {
		if (disposing && components != null) {
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	private DataGridView grdMessages;
	private Button cmdMessagesSetToDefaults;
	private Button cmdMessagesDisplayNone;
	private Button cmdMessagesDisplayAll;
	private TextBox txtNotePrefix;
	private Label label1;
	private Label label2;
	private TextBox txtWarningPrefix;
	private Label label3;
	private TextBox txtToDoPrefix;
	private enum MessageGridColumn {
		DispayColumn = 0,
		TypeColumn = 1,
		TextColumn = 2,
		MessageEnumColumn = 3,
		DefaultValueColumn = 4
	}

	private System.ComponentModel.IContainer components;

	private void InitializeComponent() {
		grdMessages = new System.Windows.Forms.DataGridView();
		cmdMessagesSetToDefaults = new System.Windows.Forms.Button();
		cmdMessagesDisplayNone = new System.Windows.Forms.Button();
		cmdMessagesDisplayAll = new System.Windows.Forms.Button();
		txtNotePrefix = new System.Windows.Forms.TextBox();
		label1 = new System.Windows.Forms.Label();
		label2 = new System.Windows.Forms.Label();
		txtWarningPrefix = new System.Windows.Forms.TextBox();
		label3 = new System.Windows.Forms.Label();
		txtToDoPrefix = new System.Windows.Forms.TextBox();
		((System.ComponentModel.ISupportInitialize)grdMessages).BeginInit();
		this.SuspendLayout();
		//
		//grdMessages
		//
		grdMessages.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
		grdMessages.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
		grdMessages.Location = new System.Drawing.Point(3, 89);
		grdMessages.MultiSelect = false;
		grdMessages.Name = "grdMessages";
		grdMessages.RowHeadersVisible = false;
		grdMessages.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
		grdMessages.Size = new System.Drawing.Size(597, 145);
		grdMessages.TabIndex = 6;
		//
		//cmdMessagesSetToDefaults
		//
		cmdMessagesSetToDefaults.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
		cmdMessagesSetToDefaults.Location = new System.Drawing.Point(196, 240);
		cmdMessagesSetToDefaults.Name = "cmdMessagesSetToDefaults";
		cmdMessagesSetToDefaults.Size = new System.Drawing.Size(96, 23);
		cmdMessagesSetToDefaults.TabIndex = 9;
		cmdMessagesSetToDefaults.Tag = "";
		cmdMessagesSetToDefaults.Text = "Set to &Defaults";
		cmdMessagesSetToDefaults.Click += new System.EventHandler(cmdMessagesSetToDefaults_Click);
		//
		//cmdMessagesDisplayNone
		//
		cmdMessagesDisplayNone.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
		cmdMessagesDisplayNone.Location = new System.Drawing.Point(98, 240);
		cmdMessagesDisplayNone.Name = "cmdMessagesDisplayNone";
		cmdMessagesDisplayNone.Size = new System.Drawing.Size(92, 23);
		cmdMessagesDisplayNone.TabIndex = 8;
		cmdMessagesDisplayNone.Tag = "";
		cmdMessagesDisplayNone.Text = "Display &None";
		cmdMessagesDisplayNone.Click += new System.EventHandler(cmdMessagesDisplayNone_Click);
		//
		//cmdMessagesDisplayAll
		//
		cmdMessagesDisplayAll.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
		cmdMessagesDisplayAll.Location = new System.Drawing.Point(4, 240);
		cmdMessagesDisplayAll.Name = "cmdMessagesDisplayAll";
		cmdMessagesDisplayAll.Size = new System.Drawing.Size(88, 23);
		cmdMessagesDisplayAll.TabIndex = 7;
		cmdMessagesDisplayAll.Tag = "";
		cmdMessagesDisplayAll.Text = "Display &All";
		cmdMessagesDisplayAll.Click += new System.EventHandler(cmdMessagesDisplayAll_Click);
		//
		//txtNotePrefix
		//
		txtNotePrefix.Location = new System.Drawing.Point(139, 8);
		txtNotePrefix.Name = "txtNotePrefix";
		txtNotePrefix.Size = new System.Drawing.Size(281, 20);
		txtNotePrefix.TabIndex = 1;
		//
		//label1
		//
		label1.Location = new System.Drawing.Point(6, 12);
		label1.Name = "label1";
		label1.Size = new System.Drawing.Size(127, 20);
		label1.TabIndex = 0;
		label1.Text = "Note prefix:";
		//
		//label2
		//
		label2.Location = new System.Drawing.Point(6, 38);
		label2.Name = "label2";
		label2.Size = new System.Drawing.Size(127, 20);
		label2.TabIndex = 2;
		label2.Text = "Warning prefix:";
		//
		//txtWarningPrefix
		//
		txtWarningPrefix.Location = new System.Drawing.Point(139, 34);
		txtWarningPrefix.Name = "txtWarningPrefix";
		txtWarningPrefix.Size = new System.Drawing.Size(281, 20);
		txtWarningPrefix.TabIndex = 3;
		//
		//label3
		//
		label3.Location = new System.Drawing.Point(6, 64);
		label3.Name = "label3";
		label3.Size = new System.Drawing.Size(127, 20);
		label3.TabIndex = 4;
		label3.Text = "ToDo prefix:";
		//
		//txtToDoPrefix
		//
		txtToDoPrefix.Location = new System.Drawing.Point(139, 60);
		txtToDoPrefix.Name = "txtToDoPrefix";
		txtToDoPrefix.Size = new System.Drawing.Size(281, 20);
		txtToDoPrefix.TabIndex = 5;
		//
		//ctlMessageActivation
		//
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
		this.Controls.Add(label3);
		this.Controls.Add(txtToDoPrefix);
		this.Controls.Add(label2);
		this.Controls.Add(txtWarningPrefix);
		this.Controls.Add(label1);
		this.Controls.Add(txtNotePrefix);
		this.Controls.Add(cmdMessagesSetToDefaults);
		this.Controls.Add(cmdMessagesDisplayNone);
		this.Controls.Add(cmdMessagesDisplayAll);
		this.Controls.Add(grdMessages);
		this.Name = "ctlMessageActivation";
		this.Size = new System.Drawing.Size(605, 264);
		((System.ComponentModel.ISupportInitialize)grdMessages).EndInit();
		this.ResumeLayout(false);
		this.PerformLayout();

	}

	public void SaveSettings() {
		ConversionSettings.NotePrefix = txtNotePrefix.Text;
		ConversionSettings.WarningPrefix = txtWarningPrefix.Text;
		ConversionSettings.ToDoPrefix = txtToDoPrefix.Text;

		SaveGrid(grdMessages);
	}

	private static void SetupGrid(DataGridView grid) {
		grid.AllowUserToAddRows = false;
		grid.AllowUserToDeleteRows = false;
		grid.SelectionMode = DataGridViewSelectionMode.CellSelect;
		grid.MultiSelect = false;
		grid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.EnableResizing;
		grid.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
		grid.RowHeadersVisible = false;
		grid.EditMode = DataGridViewEditMode.EditOnKeystroke;

		GridHelper.AddCheckBoxColumn(grid, "Display", 60);
		GridHelper.AddTextBoxColumn(grid, "Type", 80, 20, true, true);
		GridHelper.AddMultiLineTextBoxColumn(grid, "Message", 1000, 300, true, true);
		GridHelper.AddTextBoxColumn(grid, "enum", 0, 200, false, true);
		GridHelper.AddTextBoxColumn(grid, "default", 0, 200, false, true);
	}

	private static void FillGrid(DataGridView grid) {
		Dictionary<MessageKind, ConversionMessage> messages = MessageCatalog.Messages;
		// Starting at -1 and incrementing before each Rows.Add keeps row equal to the index of the
		// row just added, as long as the grid starts with no rows.
		int row = -1;

		foreach (MessageKind kind in messages.Keys) {
			row++;

			grid.Rows.Add();

			grid[0, row].Value = MessageCatalog.IsDisplayed(kind);
			grid[1, row].Value = messages[kind].Category.ToString();
			// Trailing colons and periods are stripped for display only, so "Value is null:" is
			// shown as "Value is null".
			grid[2, row].Value = messages[kind].Text.TrimEnd(':', '.');
			grid[3, row].Value = kind.ToString();
			grid[4, row].Value = messages[kind].DefaultDisplay;
		}

		// Sorting by message text reorders the rows, so later code finds each message through the
		// enum name in column 3 rather than by its position.
		grid.Sort(grid.Columns[2], System.ComponentModel.ListSortDirection.Ascending);
	}

	private static void SaveGrid(DataGridView grid) {
		for (int row = 0; row < grid.Rows.Count; row++) {
			// The message kind is rebuilt from the enum name text that FillGrid stored in column
			// 3.
			MessageKind kind = (MessageKind)System.Enum.Parse(typeof(MessageKind), Convert.ToString(grid[3, row].Value));
			bool defaultDisplay = (bool)grid[4, row].Value;
			bool display = (bool)grid[0, row].Value;

			// Only choices that differ from the default are stored. A row that matches its default
			// has its option removed, and any other row is written as "true" or "false".
			if (defaultDisplay == display) {
				TorbeLio.RemoveOptionValue(ConversionMessage.GetOptionName(kind));
			} else {
				TorbeLio.SetOptionValue(ConversionMessage.GetOptionName(kind), display.ToString().ToLower());
			}
		}
	}

	private void cmdMessagesDisplayAll_Click(object sender, EventArgs e) {
		for (int i = 0; i < grdMessages.Rows.Count; i++) {
			grdMessages[0, i].Value = true;
		}
	}

	private void cmdMessagesDisplayNone_Click(object sender, EventArgs e) {
		for (int i = 0; i < grdMessages.Rows.Count; i++) {
			grdMessages[0, i].Value = false;
		}
	}

	private void cmdMessagesSetToDefaults_Click(object sender, EventArgs e) {
		for (int i = 0; i < grdMessages.Rows.Count; i++) {
			// Column 4 still holds the DefaultDisplay value that FillGrid copied in, so each
			// checkbox is reset to that value.
			bool defaultDisplay = (bool)grdMessages[4, i].Value;

			grdMessages[0, i].Value = defaultDisplay;
		}
	}
}
