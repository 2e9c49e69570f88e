/*
 * Edits the brace-placement options. The constructor loads four _a233 values into the radio
 * buttons and check boxes and hides the single-statement option in some _a1352 modes. Every change
 * event redraws a read-only preview in txtBracesScheme. SaveSettings writes the controls back, but
 * writes the single-statement value only while its box is shown.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

internal class ctlBraces : System.Windows.Forms.UserControl
{
	private bool m_bShowSingleStatementOption;
	private System.Windows.Forms.GroupBox grpTitle;
	private System.Windows.Forms.CheckBox chkPlaceElseAndCatchOnSameLineAsClosingBrace;
	private System.Windows.Forms.CheckBox chkIncludeBracesForSingleStatementBlocks;
	private System.Windows.Forms.TextBox txtBracesScheme;
	private System.Windows.Forms.CheckBox chkIndentBraces;
	private System.Windows.Forms.Label label7;
	private System.Windows.Forms.RadioButton optOpeningBracesOnSeparateLine;
	private System.Windows.Forms.RadioButton optOpeningBracesOnSameLine;

	/// <summary> 
	/// Required designer variable.
	/// </summary>
	private System.ComponentModel.IContainer components = null;

	public ctlBraces() : base()
	{

		//This call is required by the Windows.Forms Designer.
		InitializeComponent();

		// The handlers are already attached by InitializeComponent, so these assignments can
		// redraw the preview. That happens before m_bShowSingleStatementOption is decided, while
		// it is still false.
		optOpeningBracesOnSameLine.Checked = _a233._a235;
		optOpeningBracesOnSeparateLine.Checked = !_a233._a235;
		chkIndentBraces.Checked = _a233._a234;
		chkPlaceElseAndCatchOnSameLineAsClosingBrace.Checked = _a233._a237;
		// && binds tighter than ||, so the option is hidden when _a1370 is CPlusCode, or when
		// _a1369 is CPlusCode and _a1370 is not COriginal.
		if (_a1352._a1370 == _a0.CPlusCode || _a1352._a1369 == _a0.CPlusCode && _a1352._a1370 != _a0.COriginal)
		{
			m_bShowSingleStatementOption = false;
		}
		else
		{
			m_bShowSingleStatementOption = true;
		}
		if (m_bShowSingleStatementOption)
		{
			chkIncludeBracesForSingleStatementBlocks.Checked = _a233._a236;
		}
		else
		{
			// The else/catch box moves into the freed slot, and the group and the control shrink
			// by the hidden box's height.
			chkIncludeBracesForSingleStatementBlocks.Visible = false;
			chkPlaceElseAndCatchOnSameLineAsClosingBrace.Top = chkIncludeBracesForSingleStatementBlocks.Top;
			int iDiff = chkIncludeBracesForSingleStatementBlocks.Height;
			grpTitle.Height -= iDiff;
			this.Height -= iDiff;
		}

	}

	//UserControl overrides dispose to clean up the component list.
	protected override void Dispose(bool disposing)
	{
		if (disposing)
		{
			if (components != null)
			{
				components.Dispose();
			}
		}
		base.Dispose(disposing);
	}

	//NOTE: The following procedure is required by the Windows Form Designer
	//It can be modified using the Windows Form Designer.  
	//Do not modify it using the code editor.
	private void InitializeComponent()
	{
		this.grpTitle = new System.Windows.Forms.GroupBox();
		this.chkPlaceElseAndCatchOnSameLineAsClosingBrace = new System.Windows.Forms.CheckBox();
		this.chkIncludeBracesForSingleStatementBlocks = new System.Windows.Forms.CheckBox();
		this.txtBracesScheme = new System.Windows.Forms.TextBox();
		this.chkIndentBraces = new System.Windows.Forms.CheckBox();
		this.label7 = new System.Windows.Forms.Label();
		this.optOpeningBracesOnSeparateLine = new System.Windows.Forms.RadioButton();
		this.optOpeningBracesOnSameLine = new System.Windows.Forms.RadioButton();
		this.grpTitle.SuspendLayout();
		this.SuspendLayout();
		// 
		// grpTitle
		// 
		this.grpTitle.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
		this.grpTitle.Controls.Add(this.chkPlaceElseAndCatchOnSameLineAsClosingBrace);
		this.grpTitle.Controls.Add(this.chkIncludeBracesForSingleStatementBlocks);
		this.grpTitle.Controls.Add(this.txtBracesScheme);
		this.grpTitle.Controls.Add(this.chkIndentBraces);
		this.grpTitle.Controls.Add(this.label7);
		this.grpTitle.Controls.Add(this.optOpeningBracesOnSeparateLine);
		this.grpTitle.Controls.Add(this.optOpeningBracesOnSameLine);
		this.grpTitle.Location = new System.Drawing.Point(3, 3);
		this.grpTitle.Name = "grpTitle";
		this.grpTitle.Size = new System.Drawing.Size(296, 138);
		this.grpTitle.TabIndex = 2;
		this.grpTitle.TabStop = false;
		this.grpTitle.Text = "Placement of Braces";
		// 
		// chkPlaceElseAndCatchOnSameLineAsClosingBrace
		// 
		this.chkPlaceElseAndCatchOnSameLineAsClosingBrace.Location = new System.Drawing.Point(12, 110);
		this.chkPlaceElseAndCatchOnSameLineAsClosingBrace.Name = "chkPlaceElseAndCatchOnSameLineAsClosingBrace";
		this.chkPlaceElseAndCatchOnSameLineAsClosingBrace.Size = new System.Drawing.Size(284, 20);
		this.chkPlaceElseAndCatchOnSameLineAsClosingBrace.TabIndex = 5;
		this.chkPlaceElseAndCatchOnSameLineAsClosingBrace.Text = "Place \'else\' && \'catch\' on same line as closing brace";
		this.chkPlaceElseAndCatchOnSameLineAsClosingBrace.CheckedChanged += new System.EventHandler(chkPlaceElseAndCatchOnSameLineAsClosingBrace_CheckedChanged);
		// 
		// chkIncludeBracesForSingleStatementBlocks
		// 
		this.chkIncludeBracesForSingleStatementBlocks.Location = new System.Drawing.Point(12, 90);
		this.chkIncludeBracesForSingleStatementBlocks.Name = "chkIncludeBracesForSingleStatementBlocks";
		this.chkIncludeBracesForSingleStatementBlocks.Size = new System.Drawing.Size(278, 20);
		this.chkIncludeBracesForSingleStatementBlocks.TabIndex = 4;
		this.chkIncludeBracesForSingleStatementBlocks.Text = "Use for single statement loops and if/else blocks";
		this.chkIncludeBracesForSingleStatementBlocks.CheckedChanged += new System.EventHandler(chkIncludeBracesForSingleStatementBlocks_CheckedChanged);
		// 
		// txtBracesScheme
		// 
		this.txtBracesScheme.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
		this.txtBracesScheme.BackColor = System.Drawing.SystemColors.Window;
		this.txtBracesScheme.Font = new System.Drawing.Font("Courier New", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.txtBracesScheme.Location = new System.Drawing.Point(192, 20);
		this.txtBracesScheme.Multiline = true;
		this.txtBracesScheme.Name = "txtBracesScheme";
		this.txtBracesScheme.ReadOnly = true;
		this.txtBracesScheme.Size = new System.Drawing.Size(96, 64);
		this.txtBracesScheme.TabIndex = 6;
		// 
		// chkIndentBraces
		// 
		this.chkIndentBraces.Location = new System.Drawing.Point(12, 70);
		this.chkIndentBraces.Name = "chkIndentBraces";
		this.chkIndentBraces.Size = new System.Drawing.Size(119, 20);
		this.chkIndentBraces.TabIndex = 3;
		this.chkIndentBraces.Text = "Indent braces";
		this.chkIndentBraces.CheckedChanged += new System.EventHandler(chkIndentBraces_CheckedChanged);
		// 
		// label7
		// 
		this.label7.Location = new System.Drawing.Point(8, 20);
		this.label7.Name = "label7";
		this.label7.Size = new System.Drawing.Size(184, 16);
		this.label7.TabIndex = 0;
		this.label7.Text = "Opening brace relative to construct:";
		// 
		// optOpeningBracesOnSeparateLine
		// 
		this.optOpeningBracesOnSeparateLine.Location = new System.Drawing.Point(12, 36);
		this.optOpeningBracesOnSeparateLine.Name = "optOpeningBracesOnSeparateLine";
		this.optOpeningBracesOnSeparateLine.Size = new System.Drawing.Size(76, 24);
		this.optOpeningBracesOnSeparateLine.TabIndex = 1;
		this.optOpeningBracesOnSeparateLine.Text = "Next line";
		this.optOpeningBracesOnSeparateLine.CheckedChanged += new System.EventHandler(optOpeningBracesOnSeparateLine_CheckedChanged);
		// 
		// optOpeningBracesOnSameLine
		// 
		this.optOpeningBracesOnSameLine.Location = new System.Drawing.Point(92, 36);
		this.optOpeningBracesOnSameLine.Name = "optOpeningBracesOnSameLine";
		this.optOpeningBracesOnSameLine.Size = new System.Drawing.Size(76, 24);
		this.optOpeningBracesOnSameLine.TabIndex = 2;
		this.optOpeningBracesOnSameLine.Text = "Same line";
		this.optOpeningBracesOnSameLine.CheckedChanged += new System.EventHandler(optOpeningBracesOnSameLine_CheckedChanged);
		// 
		// ctlBraces
		// 
		this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.Controls.Add(this.grpTitle);
		this.Name = "ctlBraces";
		this.Size = new System.Drawing.Size(306, 148);
		this.grpTitle.ResumeLayout(false);
		this.grpTitle.PerformLayout();
		this.ResumeLayout(false);

	}

	public void SetTitle(string sTitle)
	{
		grpTitle.Text = sTitle;
	}

	public void SaveSettings()
	{
		_a233._a235 = optOpeningBracesOnSameLine.Checked;
		_a233._a234 = chkIndentBraces.Checked;
		_a233._a237 = chkPlaceElseAndCatchOnSameLineAsClosingBrace.Checked;
		if (m_bShowSingleStatementOption)
		{
			_a233._a236 = chkIncludeBracesForSingleStatementBlocks.Checked;
		}
	}

	private void optOpeningBracesOnSeparateLine_CheckedChanged(System.Object eventSender, System.EventArgs eventArgs)
	{
		// Switching the radio pair fires both handlers; only the newly checked one redraws, so the
		// preview is built once.
		if (optOpeningBracesOnSeparateLine.Checked)
		{
			ShowBracesScheme();
		}
	}

	private void optOpeningBracesOnSameLine_CheckedChanged(System.Object eventSender, System.EventArgs eventArgs)
	{
		if (optOpeningBracesOnSameLine.Checked)
		{
			ShowBracesScheme();
		}
	}

	private void chkIndentBraces_CheckedChanged(System.Object eventSender, System.EventArgs eventArgs)
	{
		ShowBracesScheme();
	}

	private void chkIncludeBracesForSingleStatementBlocks_CheckedChanged(System.Object eventSender, System.EventArgs eventArgs)
	{
		ShowBracesScheme();
	}

	private void chkPlaceElseAndCatchOnSameLineAsClosingBrace_CheckedChanged(System.Object eventSender, System.EventArgs eventArgs)
	{
		ShowBracesScheme();
	}

	private void ShowBracesScheme()
	{
		// With the option hidden, the preview is built as if braces were always included.
		// Otherwise, when the box is unchecked, a fixed unbraced sample is shown.
		if (chkIncludeBracesForSingleStatementBlocks.Checked || !m_bShowSingleStatementOption)
		{
			_a233._a238(chkIndentBraces.Checked, optOpeningBracesOnSameLine.Checked, chkPlaceElseAndCatchOnSameLineAsClosingBrace.Checked, txtBracesScheme);
		}
		else
		{
			txtBracesScheme.Text = "if (Test)" + _a987._a992 +
				"    ...";
		}
	}


}
