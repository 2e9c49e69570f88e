/*
 * Settings panel whose six checkboxes mirror the spacing flags held in FormattingOptions. The
 * constructor copies each flag into its checkbox, and any checkbox change redraws a read-only
 * preview by passing all six current states, plus the preview box, to
 * FormattingOptions.ShowSpacingSample. Edits stay local to the checkboxes until the owner calls
 * SaveOptions, which writes all six back.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

internal class ctlSpacingOptions : UserControl
{
    /// <summary>
    /// Stays true while the constructor assigns the Checked values, because each assignment raises
    /// CheckedChanged; UpdateSample ignores those events so the preview is not rebuilt from a
    /// half-loaded set of boxes.
    /// </summary>
    private bool isLoading = true;
    private System.Windows.Forms.GroupBox groupBox3;
    private System.Windows.Forms.CheckBox chkUseSpacesAroundUnaryOperators;
    private System.Windows.Forms.CheckBox chkUseSpacesAroundBinaryOperators;
    private System.Windows.Forms.CheckBox chkUseSpaceAfterKeywordsInControlFlow;
    private System.Windows.Forms.CheckBox chkPadBraceInitializers;
    private System.Windows.Forms.CheckBox chkPadBracketContents;
    private System.Windows.Forms.CheckBox chkPadParenthesisContents;
    /// <summary>
    /// Multiline, read-only, fixed-width (Courier New) box that ShowSpacingSample writes the
    /// preview into.
    /// </summary>
    private System.Windows.Forms.TextBox txtSelectedScheme;
    private System.ComponentModel.IContainer components;

    public ctlSpacingOptions()
    {
        InitializeComponent();

        chkPadParenthesisContents.Checked = FormattingOptions.PadParenthesisContents;
        chkPadBraceInitializers.Checked = FormattingOptions.PadBraceInitializers;
        chkPadBracketContents.Checked = FormattingOptions.PadBracketContents;
        chkUseSpacesAroundUnaryOperators.Checked = FormattingOptions.UseSpacesAroundUnaryOperators;
        chkUseSpacesAroundBinaryOperators.Checked = FormattingOptions.UseSpacesAroundBinaryOperators;
        chkUseSpaceAfterKeywordsInControlFlow.Checked = FormattingOptions.UseSpaceAfterControlFlowKeywords;

        // Cleared only after every checkbox holds its loaded value; the explicit UpdateSample call
        // then draws the first preview, which the suppressed events did not.
        isLoading = false;
        UpdateSample();
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.txtSelectedScheme = new System.Windows.Forms.TextBox();
            this.chkUseSpacesAroundUnaryOperators = new System.Windows.Forms.CheckBox();
            this.chkUseSpacesAroundBinaryOperators = new System.Windows.Forms.CheckBox();
            this.chkUseSpaceAfterKeywordsInControlFlow = new System.Windows.Forms.CheckBox();
            this.chkPadBraceInitializers = new System.Windows.Forms.CheckBox();
            this.chkPadBracketContents = new System.Windows.Forms.CheckBox();
            this.chkPadParenthesisContents = new System.Windows.Forms.CheckBox();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            //
            // groupBox3
            //
            this.groupBox3.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox3.Controls.Add(this.txtSelectedScheme);
            this.groupBox3.Controls.Add(this.chkUseSpacesAroundUnaryOperators);
            this.groupBox3.Controls.Add(this.chkUseSpacesAroundBinaryOperators);
            this.groupBox3.Controls.Add(this.chkUseSpaceAfterKeywordsInControlFlow);
            this.groupBox3.Controls.Add(this.chkPadBraceInitializers);
            this.groupBox3.Controls.Add(this.chkPadBracketContents);
            this.groupBox3.Controls.Add(this.chkPadParenthesisContents);
            this.groupBox3.Location = new System.Drawing.Point(3, 3);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(270, 263);
            this.groupBox3.TabIndex = 0;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Spacing";
            //
            // txtSelectedScheme
            //
            this.txtSelectedScheme.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSelectedScheme.BackColor = System.Drawing.SystemColors.Window;
            this.txtSelectedScheme.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtSelectedScheme.Location = new System.Drawing.Point(12, 148);
            this.txtSelectedScheme.Multiline = true;
            this.txtSelectedScheme.Name = "txtSelectedScheme";
            this.txtSelectedScheme.ReadOnly = true;
            this.txtSelectedScheme.Size = new System.Drawing.Size(247, 106);
            this.txtSelectedScheme.TabIndex = 6;
            //
            // chkUseSpacesAroundUnaryOperators
            //
            this.chkUseSpacesAroundUnaryOperators.AutoSize = true;
            this.chkUseSpacesAroundUnaryOperators.Location = new System.Drawing.Point(12, 83);
            this.chkUseSpacesAroundUnaryOperators.Name = "chkUseSpacesAroundUnaryOperators";
            this.chkUseSpacesAroundUnaryOperators.Size = new System.Drawing.Size(194, 17);
            this.chkUseSpacesAroundUnaryOperators.TabIndex = 3;
            this.chkUseSpacesAroundUnaryOperators.Text = "Use spaces around unary operators";
            this.chkUseSpacesAroundUnaryOperators.UseVisualStyleBackColor = true;
            this.chkUseSpacesAroundUnaryOperators.CheckedChanged += new System.EventHandler(this.chkUseSpacesAroundUnaryOperators_CheckedChanged);
            //
            // chkUseSpacesAroundBinaryOperators
            //
            this.chkUseSpacesAroundBinaryOperators.AutoSize = true;
            this.chkUseSpacesAroundBinaryOperators.Location = new System.Drawing.Point(12, 103);
            this.chkUseSpacesAroundBinaryOperators.Name = "chkUseSpacesAroundBinaryOperators";
            this.chkUseSpacesAroundBinaryOperators.Size = new System.Drawing.Size(196, 17);
            this.chkUseSpacesAroundBinaryOperators.TabIndex = 4;
            this.chkUseSpacesAroundBinaryOperators.Text = "Use spaces around binary operators";
            this.chkUseSpacesAroundBinaryOperators.UseVisualStyleBackColor = true;
            this.chkUseSpacesAroundBinaryOperators.CheckedChanged += new System.EventHandler(this.chkUseSpacesAroundBinaryOperators_CheckedChanged);
            //
            // chkUseSpaceAfterKeywordsInControlFlow
            //
            this.chkUseSpaceAfterKeywordsInControlFlow.AutoSize = true;
            this.chkUseSpaceAfterKeywordsInControlFlow.Location = new System.Drawing.Point(12, 123);
            this.chkUseSpaceAfterKeywordsInControlFlow.Name = "chkUseSpaceAfterKeywordsInControlFlow";
            this.chkUseSpaceAfterKeywordsInControlFlow.Size = new System.Drawing.Size(206, 17);
            this.chkUseSpaceAfterKeywordsInControlFlow.TabIndex = 5;
            this.chkUseSpaceAfterKeywordsInControlFlow.Text = "Use space after control flow keywords";
            this.chkUseSpaceAfterKeywordsInControlFlow.UseVisualStyleBackColor = true;
            this.chkUseSpaceAfterKeywordsInControlFlow.CheckedChanged += new System.EventHandler(this.chkUseSpaceAfterKeywordsInControlFlow_CheckedChanged);
            //
            // chkPadBraceInitializers
            //
            this.chkPadBraceInitializers.AutoSize = true;
            this.chkPadBraceInitializers.Location = new System.Drawing.Point(12, 43);
            this.chkPadBraceInitializers.Name = "chkPadBraceInitializers";
            this.chkPadBraceInitializers.Size = new System.Drawing.Size(181, 17);
            this.chkPadBraceInitializers.TabIndex = 1;
            this.chkPadBraceInitializers.Text = "Pad brace initializers with spaces";
            this.chkPadBraceInitializers.UseVisualStyleBackColor = true;
            this.chkPadBraceInitializers.CheckedChanged += new System.EventHandler(this.chkPadBraceInitializers_CheckedChanged);
            //
            // chkPadBracketContents
            //
            this.chkPadBracketContents.AutoSize = true;
            this.chkPadBracketContents.Location = new System.Drawing.Point(12, 63);
            this.chkPadBracketContents.Name = "chkPadBracketContents";
            this.chkPadBracketContents.Size = new System.Drawing.Size(187, 17);
            this.chkPadBracketContents.TabIndex = 2;
            this.chkPadBracketContents.Text = "Pad bracket contents with spaces";
            this.chkPadBracketContents.UseVisualStyleBackColor = true;
            this.chkPadBracketContents.CheckedChanged += new System.EventHandler(this.chkPadBracketContents_CheckedChanged);
            //
            // chkPadParenthesisContents
            //
            this.chkPadParenthesisContents.AutoSize = true;
            this.chkPadParenthesisContents.Location = new System.Drawing.Point(12, 23);
            this.chkPadParenthesisContents.Name = "chkPadParenthesisContents";
            this.chkPadParenthesisContents.Size = new System.Drawing.Size(205, 17);
            this.chkPadParenthesisContents.TabIndex = 0;
            this.chkPadParenthesisContents.Text = "Pad parenthesis contents with spaces";
            this.chkPadParenthesisContents.UseVisualStyleBackColor = true;
            this.chkPadParenthesisContents.CheckedChanged += new System.EventHandler(this.chkPadParenthesisContents_CheckedChanged);
            //
            // ctlSpacingOptions
            //
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.groupBox3);
            this.Name = "ctlSpacingOptions";
            this.Size = new System.Drawing.Size(276, 269);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.ResumeLayout(false);
        }

    /// <summary>
    /// Copies each checkbox into the matching FormattingOptions flag; until this is called, toggles
    /// made here change only the preview.
    /// </summary>
    public void SaveOptions()
    {
        FormattingOptions.PadParenthesisContents = chkPadParenthesisContents.Checked;
        FormattingOptions.PadBraceInitializers = chkPadBraceInitializers.Checked;
        FormattingOptions.PadBracketContents = chkPadBracketContents.Checked;
        FormattingOptions.UseSpacesAroundUnaryOperators = chkUseSpacesAroundUnaryOperators.Checked;
        FormattingOptions.UseSpacesAroundBinaryOperators = chkUseSpacesAroundBinaryOperators.Checked;
        FormattingOptions.UseSpaceAfterControlFlowKeywords = chkUseSpaceAfterKeywordsInControlFlow.Checked;
    }

    private void UpdateSample()
    {
        // Skips the preview while the constructor is still loading values.
        if (isLoading) return;

        FormattingOptions.ShowSpacingSample(chkPadParenthesisContents.Checked, chkPadBraceInitializers.Checked, 
            chkPadBracketContents.Checked, chkUseSpacesAroundUnaryOperators.Checked, chkUseSpacesAroundBinaryOperators.Checked, chkUseSpaceAfterKeywordsInControlFlow.Checked, txtSelectedScheme);
    }

    /// <summary>
    /// All six handlers do the same thing: a single toggle rebuilds the whole preview from all six
    /// current states.
    /// </summary>
    private void chkPadParenthesisContents_CheckedChanged(object sender, EventArgs e)
    {
        UpdateSample();
    }

    private void chkPadBraceInitializers_CheckedChanged(object sender, EventArgs e)
    {
        UpdateSample();
    }

    private void chkPadBracketContents_CheckedChanged(object sender, EventArgs e)
    {
        UpdateSample();
    }

    private void chkUseSpacesAroundUnaryOperators_CheckedChanged(object sender, EventArgs e)
    {
        UpdateSample();
    }

    private void chkUseSpacesAroundBinaryOperators_CheckedChanged(object sender, EventArgs e)
    {
        UpdateSample();
    }

    private void chkUseSpaceAfterKeywordsInControlFlow_CheckedChanged(object sender, EventArgs e)
    {
        UpdateSample();
    }
}
