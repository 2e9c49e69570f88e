/*
 * Dialog for editing four conversion settings: the text added to the top of every converted file,
 * plus three preprocessor or comment tags. The constructor loads the current values from
 * ConversionOptions and ConverterSettings, and only OK writes them back.
 */
using System;
using System.Windows.Forms;

namespace Prototype1.Symbols
{
    internal class frmPreAndPostConversionAdjustments : Form
    {

        private TextBox txtCopyUnconvertedTokens;
        private Label label7;
        private TextBox txtOmitFromConversionTokens;
        private Label label6;
        private TextBox txtCodeInCommentsTag;
        private Label label9;
        private Button cmdCancel;
        private Button cmdOK;
        private Label label3;
        private TextBox txtAddToTopOfFiles;
        private Label label2;
        private System.ComponentModel.IContainer components;

        public frmPreAndPostConversionAdjustments()
        {
            // InitializeComponent must run first, because the text boxes filled right after are
            // created there.
            InitializeComponent();

            txtAddToTopOfFiles.Text = ConversionOptions.AddToTopOfFiles;
            txtOmitFromConversionTokens.Text = ConverterSettings.OmitTag;
            txtCopyUnconvertedTokens.Text = ConverterSettings.CopyUnconvertedTag;
            txtCodeInCommentsTag.Text = ConverterSettings.CodeInCommentsTag;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void frmPreAndPostConversionAdjustments_HelpButtonClicked(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Opens the help page, then cancels the event so the form does not switch into its own
            // help-cursor mode.
            ConversionUtilities.ShowHelpTopic("html\\hs25.htm");
            e.Cancel = true;
        }

        private void cmdOK_Click(object sender, EventArgs e)
        {
            // The three tag values are trimmed before saving, while the top-of-files text is saved
            // exactly as typed, line breaks included.
            ConversionOptions.AddToTopOfFiles = txtAddToTopOfFiles.Text;
            ConverterSettings.OmitTag = txtOmitFromConversionTokens.Text.Trim();
            ConverterSettings.CopyUnconvertedTag = txtCopyUnconvertedTokens.Text.Trim();
            ConverterSettings.CodeInCommentsTag = txtCodeInCommentsTag.Text.Trim();

            DialogResult = DialogResult.OK;
            this.Close();
        }

        private void cmdCancel_Click(object sender, EventArgs e)
        {
            // Closes without touching the settings; the caller sees the Cancel result set on this
            // button.
            this.Close();
        }

        private void InitializeComponent()
        {
            this.txtCopyUnconvertedTokens = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.txtOmitFromConversionTokens = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.txtCodeInCommentsTag = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.cmdOK = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.txtAddToTopOfFiles = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            //
            //txtCopyUnconvertedTokens
            //
            this.txtCopyUnconvertedTokens.AcceptsReturn = true;
            this.txtCopyUnconvertedTokens.Location = new System.Drawing.Point(590, 123);
            this.txtCopyUnconvertedTokens.Name = "txtCopyUnconvertedTokens";
            this.txtCopyUnconvertedTokens.Size = new System.Drawing.Size(155, 22);
            this.txtCopyUnconvertedTokens.TabIndex = 7;
            //
            //label7
            //
            this.label7.Location = new System.Drawing.Point(12, 125);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(572, 17);
            this.label7.TabIndex = 6;
            this.label7.Text = "Copy code unconverted for these preprocessor tokens (semi-colon delimited):";
            //
            //txtOmitFromConversionTokens
            //
            this.txtOmitFromConversionTokens.Location = new System.Drawing.Point(590, 97);
            this.txtOmitFromConversionTokens.Name = "txtOmitFromConversionTokens";
            this.txtOmitFromConversionTokens.Size = new System.Drawing.Size(155, 22);
            this.txtOmitFromConversionTokens.TabIndex = 5;
            //
            //label6
            //
            this.label6.Location = new System.Drawing.Point(12, 99);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(564, 17);
            this.label6.TabIndex = 4;
            this.label6.Text = "Omit code regions for these preprocessor tokens (semi-colon delimited):";
            //
            //txtCodeInCommentsTag
            //
            this.txtCodeInCommentsTag.Location = new System.Drawing.Point(590, 149);
            this.txtCodeInCommentsTag.Name = "txtCodeInCommentsTag";
            this.txtCodeInCommentsTag.Size = new System.Drawing.Size(155, 22);
            this.txtCodeInCommentsTag.TabIndex = 9;
            //
            //label9
            //
            this.label9.Location = new System.Drawing.Point(12, 151);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(491, 17);
            this.label9.TabIndex = 8;
            this.label9.Text = "Convert code in comments wrapped in the following xml tag:";
            //
            //cmdCancel
            //
            this.cmdCancel.DialogResult = DialogResult.Cancel;
            this.cmdCancel.Location = new System.Drawing.Point(670, 191);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(75, 23);
            this.cmdCancel.TabIndex = 11;
            this.cmdCancel.Text = "Cancel";
            this.cmdCancel.UseVisualStyleBackColor = true;
            this.cmdCancel.Click += new EventHandler(this.cmdCancel_Click);
            //
            //cmdOK
            //
            this.cmdOK.Location = new System.Drawing.Point(590, 191);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(75, 23);
            this.cmdOK.TabIndex = 10;
            this.cmdOK.Text = "OK";
            this.cmdOK.UseVisualStyleBackColor = true;
            this.cmdOK.Click += new EventHandler(this.cmdOK_Click);
            //
            //label3
            //
            this.label3.Location = new System.Drawing.Point(12, 32);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(326, 17);
            this.label3.TabIndex = 2;
            this.label3.Text = "(e.g., import directives or comments)";
            //
            //txtAddToTopOfFiles
            //
            this.txtAddToTopOfFiles.AcceptsReturn = true;
            this.txtAddToTopOfFiles.Location = new System.Drawing.Point(486, 10);
            this.txtAddToTopOfFiles.Multiline = true;
            this.txtAddToTopOfFiles.Name = "txtAddToTopOfFiles";
            this.txtAddToTopOfFiles.Size = new System.Drawing.Size(259, 72);
            this.txtAddToTopOfFiles.TabIndex = 3;
            //
            //label2
            //
            this.label2.Location = new System.Drawing.Point(12, 12);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(468, 17);
            this.label2.TabIndex = 1;
            this.label2.Text = "Add to the top of all converted files (below 'package' statement):";
            //
            //frmPreAndPostConversionAdjustments
            //
            this.AcceptButton = this.cmdOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(120.0F, 120.0F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new System.Drawing.Size(758, 226);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtAddToTopOfFiles);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.cmdOK);
            this.Controls.Add(this.txtCopyUnconvertedTokens);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.txtOmitFromConversionTokens);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.txtCodeInCommentsTag);
            this.Controls.Add(this.label9);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.HelpButton = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmPreAndPostConversionAdjustments";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Pre & Post Conversion Adjustments";
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.frmPreAndPostConversionAdjustments_HelpButtonClicked);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
