/*
 * Edits the IndentationOptions settings. The constructor copies the stored length and the tab or
 * space choice into the controls, and SaveOptions writes them back. The length label's wording
 * follows the selected radio button.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

internal class ctlIndentation : UserControl
{
	private GroupBox groupBox1;
	private Label lblIndentType;
	private RadioButton optSpaces;
	private RadioButton optTabs;
	private Label lblIndentLength;
	private NumericUpDown numTabSize;
	private System.ComponentModel.IContainer components;

	public ctlIndentation()
	{
		InitializeComponent();
		// The stored length must lie in the 2 to 8 range that InitializeComponent sets on
		// numTabSize.
		numTabSize.Value = (decimal)IndentationOptions.IndentLength;
		if (IndentationOptions.UseTabs)
			optTabs.Checked = true;
		else
			optSpaces.Checked = true;
		// This call is needed because optTabs starts checked. When tabs are stored, setting it
		// again raises no CheckedChanged, so the label would keep its designer text.
		UpdateIndentLengthLabel();
	}

	public void SaveOptions()
	{
		IndentationOptions.IndentLength = (int)numTabSize.Value;
		IndentationOptions.UseTabs = optTabs.Checked;
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing)
			if (components != null)
				components.Dispose();
		base.Dispose(disposing);
	}

	private void InitializeComponent()
	{
		groupBox1 = new GroupBox();
		lblIndentType = new Label();
		optSpaces = new RadioButton();
		optTabs = new RadioButton();
		lblIndentLength = new Label();
		numTabSize = new NumericUpDown();
		groupBox1.SuspendLayout();
		((ISupportInitialize)numTabSize).BeginInit();
		SuspendLayout();
		// 
		// groupBox1
		// 
		groupBox1.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right));
		groupBox1.Controls.Add(lblIndentType);
		groupBox1.Controls.Add(optSpaces);
		groupBox1.Controls.Add(optTabs);
		groupBox1.Controls.Add(lblIndentLength);
		groupBox1.Controls.Add(numTabSize);
		groupBox1.Location = new Point(3, 3);
		groupBox1.Name = "groupBox1";
		groupBox1.Size = new Size(289, 78);
		groupBox1.TabIndex = 1;
		groupBox1.TabStop = false;
		groupBox1.Text = "Indentation";
		// 
		// lblIndentType
		// 
		lblIndentType.Location = new Point(8, 25);
		lblIndentType.Name = "lblIndentType";
		lblIndentType.Size = new Size(122, 16);
		lblIndentType.TabIndex = 0;
		lblIndentType.Text = "Preferred type:";
		// 
		// optSpaces
		// 
		optSpaces.Location = new Point(209, 21);
		optSpaces.Name = "optSpaces";
		optSpaces.Size = new Size(78, 21);
		optSpaces.TabIndex = 2;
		optSpaces.Text = "Spaces";
		// 
		// optTabs
		// 
		optTabs.Checked = true;
		optTabs.Location = new Point(137, 21);
		optTabs.Name = "optTabs";
		optTabs.Size = new Size(69, 21);
		optTabs.TabIndex = 1;
		optTabs.TabStop = true;
		optTabs.Text = "Tabs";
		optTabs.CheckedChanged += new EventHandler(optTabs_CheckedChanged);
		// 
		// lblIndentLength
		// 
		lblIndentLength.Location = new Point(8, 51);
		lblIndentLength.Name = "lblIndentLength";
		lblIndentLength.Size = new Size(232, 16);
		lblIndentLength.TabIndex = 3;
		lblIndentLength.Text = "Indentation length in spaces:";
		// 
		// numTabSize
		// 
		numTabSize.Anchor = ((AnchorStyles)(AnchorStyles.Top | AnchorStyles.Right));
		numTabSize.Location = new Point(241, 48);
		numTabSize.Maximum = new decimal(new int[] {8, 0, 0, 0});
		numTabSize.Minimum = new decimal(new int[] {2, 0, 0, 0});
		numTabSize.Name = "numTabSize";
		numTabSize.Size = new Size(36, 20);
		numTabSize.TabIndex = 4;
		numTabSize.Value = new decimal(new int[] {4, 0, 0, 0});
		// 
		// ctlIndentation
		// 
		AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
		Controls.Add(groupBox1);
		Name = "ctlIndentation";
		Size = new Size(295, 84);
		groupBox1.ResumeLayout(false);
		((ISupportInitialize)numTabSize).EndInit();
		ResumeLayout(false);
	}

	private void optTabs_CheckedChanged(object sender, EventArgs e)
	{
		UpdateIndentLengthLabel();
	}

	private void UpdateIndentLengthLabel()
	{
		if (optTabs.Checked)
			lblIndentLength.Text = "Replace this many spaces with a tab:";
		else
			lblIndentLength.Text = "Replace a tab with this many spaces:";
	}
}
