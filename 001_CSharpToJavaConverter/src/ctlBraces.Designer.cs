using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

internal partial class ctlBraces : System.Windows.Forms.UserControl
{

#region Windows Form Designer generated code
	private void InitializeComponent()
	{
		this.grpTitle = new System.Windows.Forms.GroupBox();
		this.chkPlaceElseAndCatchOnSameLineAsClosingBrace = new System.Windows.Forms.CheckBox();
		this.chkIncludeBracesForSingleStatementBlocks = new System.Windows.Forms.CheckBox();
		this.chkPlaceWhileOnSameLineAsClosingBrace = new System.Windows.Forms.CheckBox();
		this.txtBracesScheme = new System.Windows.Forms.TextBox();
		this.chkIndentBraces = new System.Windows.Forms.CheckBox();
		this.label7 = new System.Windows.Forms.Label();
		this.optOpeningBracesOnSeparateLine = new System.Windows.Forms.RadioButton();
		this.optOpeningBracesOnSameLine = new System.Windows.Forms.RadioButton();
		this.grpTitle.SuspendLayout();
		this.SuspendLayout();
		//
		//grpTitle
		//
		this.grpTitle.Anchor = (System.Windows.Forms.AnchorStyles)(AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
		this.grpTitle.Controls.Add(this.chkPlaceWhileOnSameLineAsClosingBrace);
		this.grpTitle.Controls.Add(this.chkPlaceElseAndCatchOnSameLineAsClosingBrace);
		this.grpTitle.Controls.Add(this.chkIncludeBracesForSingleStatementBlocks);
		this.grpTitle.Controls.Add(this.txtBracesScheme);
		this.grpTitle.Controls.Add(this.chkIndentBraces);
		this.grpTitle.Controls.Add(this.label7);
		this.grpTitle.Controls.Add(this.optOpeningBracesOnSeparateLine);
		this.grpTitle.Controls.Add(this.optOpeningBracesOnSameLine);
		this.grpTitle.Location = new System.Drawing.Point(3, 3);
		this.grpTitle.Name = "grpTitle";
		this.grpTitle.Size = new System.Drawing.Size(314, 164);
		this.grpTitle.TabIndex = 2;
		this.grpTitle.TabStop = false;
		this.grpTitle.Text = "Placement of Braces";
		//
		//chkPlaceElseAndCatchOnSameLineAsClosingBrace
		//
		this.chkPlaceElseAndCatchOnSameLineAsClosingBrace.Location = new System.Drawing.Point(12, 120);
		this.chkPlaceElseAndCatchOnSameLineAsClosingBrace.Name = "chkPlaceElseAndCatchOnSameLineAsClosingBrace";
		this.chkPlaceElseAndCatchOnSameLineAsClosingBrace.Size = new System.Drawing.Size(294, 20);
		this.chkPlaceElseAndCatchOnSameLineAsClosingBrace.TabIndex = 5;
		this.chkPlaceElseAndCatchOnSameLineAsClosingBrace.Text = "Place else/catch/finally on closing brace line";
		this.chkPlaceElseAndCatchOnSameLineAsClosingBrace.CheckedChanged += new System.EventHandler(this.chkPlaceElseAndCatchOnSameLineAsClosingBrace_CheckedChanged);
		//
		//chkIncludeBracesForSingleStatementBlocks
		//
		this.chkIncludeBracesForSingleStatementBlocks.Location = new System.Drawing.Point(12, 100);
		this.chkIncludeBracesForSingleStatementBlocks.Name = "chkIncludeBracesForSingleStatementBlocks";
		this.chkIncludeBracesForSingleStatementBlocks.Size = new System.Drawing.Size(294, 20);
		this.chkIncludeBracesForSingleStatementBlocks.TabIndex = 4;
		this.chkIncludeBracesForSingleStatementBlocks.Text = "Use for single statement loops and if/else";
		this.chkIncludeBracesForSingleStatementBlocks.CheckedChanged += new System.EventHandler(this.chkIncludeBracesForSingleStatementBlocks_CheckedChanged);
		//
		//chkPlaceWhileOnSameLineAsClosingBrace
		//
		this.chkPlaceWhileOnSameLineAsClosingBrace.Location = new System.Drawing.Point(12, 140);
		this.chkPlaceWhileOnSameLineAsClosingBrace.Name = "chkPlaceWhileOnSameLineAsClosingBrace";
		this.chkPlaceWhileOnSameLineAsClosingBrace.Size = new System.Drawing.Size(294, 20);
		this.chkPlaceWhileOnSameLineAsClosingBrace.TabIndex = 6;
		this.chkPlaceWhileOnSameLineAsClosingBrace.Text = "Place 'while' on closing brace line of do-while";
		//
		//txtBracesScheme
		//
		this.txtBracesScheme.Anchor = (System.Windows.Forms.AnchorStyles)(AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
		this.txtBracesScheme.BackColor = System.Drawing.SystemColors.Window;
		this.txtBracesScheme.Font = new System.Drawing.Font("Courier New", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
		this.txtBracesScheme.Location = new System.Drawing.Point(204, 20);
		this.txtBracesScheme.Multiline = true;
		this.txtBracesScheme.Name = "txtBracesScheme";
		this.txtBracesScheme.ReadOnly = true;
		this.txtBracesScheme.Size = new System.Drawing.Size(102, 74);
		this.txtBracesScheme.TabIndex = 6;
		//
		//chkIndentBraces
		//
		this.chkIndentBraces.Location = new System.Drawing.Point(12, 80);
		this.chkIndentBraces.Name = "chkIndentBraces";
		this.chkIndentBraces.Size = new System.Drawing.Size(145, 20);
		this.chkIndentBraces.TabIndex = 3;
		this.chkIndentBraces.Text = "Indent braces";
		this.chkIndentBraces.CheckedChanged += new System.EventHandler(this.chkIndentBraces_CheckedChanged);
		//
		//label7
		//
		this.label7.Location = new System.Drawing.Point(8, 20);
		this.label7.Name = "label7";
		this.label7.Size = new System.Drawing.Size(194, 16);
		this.label7.TabIndex = 0;
		this.label7.Text = "Opening brace position:";
		//
		//optOpeningBracesOnSeparateLine
		//
		this.optOpeningBracesOnSeparateLine.Location = new System.Drawing.Point(12, 39);
		this.optOpeningBracesOnSeparateLine.Name = "optOpeningBracesOnSeparateLine";
		this.optOpeningBracesOnSeparateLine.Size = new System.Drawing.Size(90, 21);
		this.optOpeningBracesOnSeparateLine.TabIndex = 1;
		this.optOpeningBracesOnSeparateLine.Text = "Next line";
		this.optOpeningBracesOnSeparateLine.CheckedChanged += new System.EventHandler(this.optOpeningBracesOnSeparateLine_CheckedChanged);
		//
		//optOpeningBracesOnSameLine
		//
		this.optOpeningBracesOnSameLine.Location = new System.Drawing.Point(108, 39);
		this.optOpeningBracesOnSameLine.Name = "optOpeningBracesOnSameLine";
		this.optOpeningBracesOnSameLine.Size = new System.Drawing.Size(94, 21);
		this.optOpeningBracesOnSameLine.TabIndex = 2;
		this.optOpeningBracesOnSameLine.Text = "Same line";
		this.optOpeningBracesOnSameLine.CheckedChanged += new System.EventHandler(this.optOpeningBracesOnSameLine_CheckedChanged);
		//
		//ctlBraces
		//
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
		this.Controls.Add(this.grpTitle);
		this.Name = "ctlBraces";
		this.Size = new System.Drawing.Size(320, 170);
		this.grpTitle.ResumeLayout(false);
		this.grpTitle.PerformLayout();
		this.ResumeLayout(false);
	}
#endregion

	private System.Windows.Forms.GroupBox grpTitle;
	private System.Windows.Forms.CheckBox chkPlaceElseAndCatchOnSameLineAsClosingBrace;
	private System.Windows.Forms.CheckBox chkIncludeBracesForSingleStatementBlocks;
	private System.Windows.Forms.TextBox txtBracesScheme;
	private System.Windows.Forms.CheckBox chkIndentBraces;
	private System.Windows.Forms.Label label7;
	private System.Windows.Forms.RadioButton optOpeningBracesOnSeparateLine;
	private System.Windows.Forms.RadioButton optOpeningBracesOnSameLine;
	private System.Windows.Forms.CheckBox chkPlaceWhileOnSameLineAsClosingBrace;
	private System.ComponentModel.IContainer components;
}
