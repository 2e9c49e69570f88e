using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Drawing;

internal class NotesAndWarningsForm : Form
{
	private ColumnHeader colFile;
	private ColumnHeader colLineNumber;
	private ColumnHeader colComment;
	private ListView lsvMessages;
	private Button cmdOutputToFile;
	private Button cmdClose;

	// Required designer variable
	private System.ComponentModel.Container components = null;
	
	internal NotesAndWarningsForm(Form owner, List<string> files)
	{
		InitializeComponent();
		
		// Each file is read whole and split into lines. A line is listed if any of the three
		// prefixes appears anywhere in it, so it does not have to start the line.
		for (int fileIndex = 0; fileIndex < files.Count; fileIndex++)
		{
			// get file contents
			string contents;
			CommonUtility.ReadTextFile(files[fileIndex], out contents);
			
			// get code lines
			string[] lines = StringHelper.SplitLines(contents);
			
			// find all lines with notes and warnings
			for (int lineIndex = 0; lineIndex < lines.Length; lineIndex++)
			{
				// if this line contains a message
				if (lines[lineIndex].IndexOf(MessagePrefixes.Note) > -1 || lines[lineIndex].IndexOf(MessagePrefixes.Warning) > -1 || lines[lineIndex].IndexOf(MessagePrefixes.ToDo) > -1)
				{
					// add item
					ListViewItem item = new ListViewItem(files[fileIndex]);
					// lineIndex counts from zero, so the first line of a file is shown as 1.
					item.SubItems.Add((lineIndex + 1).ToString());
					// Surrounding whitespace is removed so the Comment column shows the line
					// without its indentation.
					item.SubItems.Add(lines[lineIndex].TrimEnd('\r').Trim());
					lsvMessages.Items.Add(item);
				}
			}
		}
		
		// if there is data to show
		if (lsvMessages.Items.Count > 0)
		{
			// Building the form is what displays it, so the caller gets control back only after
			// the dialog closes. When there are no items, the form is never shown.
			ShowDialog(owner);
		}
		else
		{
			System.Windows.Forms.MessageBox.Show(owner, "There are no remaining notes, warnings, or todo tasks for this item.", System.Windows.Forms.Application.ProductName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
		}
	}

	// clean up any resources being used
	protected override void Dispose( bool disposing )
	{
		if( disposing )
		{
			if (components != null)
			{
				components.Dispose();
			}
		}
		base.Dispose( disposing );
	}
	
	#region Windows Form Designer generated code
	private void InitializeComponent()
	{
		lsvMessages = new ListView();
		colFile = new ColumnHeader();
		colLineNumber = new ColumnHeader();
		colComment = new ColumnHeader();
		cmdOutputToFile = new Button();
		cmdClose = new Button();
		this.SuspendLayout();
		// 
		// lsvMessages
		// 
		lsvMessages.Anchor = (((AnchorStyles.Top | AnchorStyles.Bottom) 
					| AnchorStyles.Left) 
					| AnchorStyles.Right);
		lsvMessages.Columns.AddRange(new ColumnHeader[] {
			colFile,
			colLineNumber,
			colComment});
		lsvMessages.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
		lsvMessages.Location = new Point(8, 8);
		lsvMessages.MultiSelect = false;
		lsvMessages.Name = "lsvMessages";
		lsvMessages.Size = new Size(680, 344);
		lsvMessages.Sorting = System.Windows.Forms.SortOrder.Ascending;
		lsvMessages.TabIndex = 0;
		lsvMessages.UseCompatibleStateImageBehavior = false;
		lsvMessages.View = System.Windows.Forms.View.Details;
		// 
		// colFile
		// 
		colFile.Text = "File";
		colFile.Width = 325;
		// 
		// colLineNumber
		// 
		colLineNumber.Text = "Line Number";
		colLineNumber.Width = 80;
		// 
		// colComment
		// 
		colComment.Text = "Comment";
		colComment.Width = 325;
		// 
		// cmdOutputToFile
		// 
		cmdOutputToFile.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
		cmdOutputToFile.Location = new Point(512, 360);
		cmdOutputToFile.Name = "cmdOutputToFile";
		cmdOutputToFile.Size = new Size(84, 23);
		cmdOutputToFile.TabIndex = 32;
		cmdOutputToFile.Text = "&Output to File";
		cmdOutputToFile.Click += new EventHandler(cmdOutputToFile_Click);
		// 
		// cmdClose
		// 
		cmdClose.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
		cmdClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		cmdClose.Location = new Point(604, 360);
		cmdClose.Name = "cmdClose";
		cmdClose.Size = new Size(84, 23);
		cmdClose.TabIndex = 33;
		cmdClose.Text = "Close";
		cmdClose.Click += new EventHandler(cmdClose_Click);
		// 
		// frmNotesAndWarnings
		// 
		AutoScaleBaseSize = new Size(5, 13);
		CancelButton = cmdClose;
		ClientSize = new Size(696, 390);
		Controls.Add(cmdOutputToFile);
		Controls.Add(cmdClose);
		Controls.Add(lsvMessages);
		MinimizeBox = false;
		this.Name = "frmNotesAndWarnings";
		ShowInTaskbar = false;
		StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
		this.Text = "Notes, Warnings, & ToDo Tasks";
		this.ResumeLayout(false);
	}
	#endregion
	
	private void cmdClose_Click(object sender, EventArgs e)
	{
		this.Close();
	}
	
	private void cmdOutputToFile_Click(object sender, EventArgs e)
	{
		// common file dialog instance
		SaveFileDialog dialog = new SaveFileDialog();
		dialog.DefaultExt = ".txt";
		dialog.Title = "Save Conversion Messages";
		dialog.Filter = "Log Files (*.txt)|*.txt|All Files (*.*)|*.*";
		dialog.RestoreDirectory = true;
		dialog.AddExtension = true;
		dialog.OverwritePrompt = true;
		
		// show dialog, exit if canceled
		if (dialog.ShowDialog(this) == DialogResult.OK)
		{
			// get file name
			string fileName = dialog.FileName;
			
			// get notes and warnings
			string log = "";
			// The labels are read from the column captions so that the log matches the list. Each
			// item becomes three labelled lines followed by a dashed separator line.
			string fileHeader = lsvMessages.Columns[0].Text;
			string lineHeader = lsvMessages.Columns[1].Text;
			string commentHeader = lsvMessages.Columns[2].Text;
			foreach (ListViewItem item in lsvMessages.Items)
			{
				log += fileHeader + ": " + item.SubItems[0].Text + StringHelper.LineBreak + lineHeader + ": " + item.SubItems[1].Text + StringHelper.LineBreak + commentHeader + ": " + item.SubItems[2].Text + StringHelper.LineBreak + "--------------------------------------------------------------------------------------" + StringHelper.LineBreak;
			}
			
			// save log
			CommonUtility.WriteTextFile(fileName, log, Encoding.Default);
		}
	}
}
