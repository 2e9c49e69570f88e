/*
 * Shows a fixed-size dialog for editing four pre- and post-conversion settings. The constructor
 * builds the controls and then fills the text boxes from the current settings. OK writes the boxes
 * back, sets DialogResult.OK and closes; Cancel closes without writing anything. The upper
 * multi-line box reads and writes
 * GlobalSettings.PreAndPostConversionSettings.AddStringToEndOfFiles, while the other three use
 * AppSettings.PreAndPostConversionSettings.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ElvaLin;

namespace ElvaLin
{
    internal class frmPreAndPostConversionAdjustments : Form
    {
        private System.Windows.Forms.TextBox txtCopyUnconvertedTokens;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox txtOmitFromConversionTokens;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txtCodeInCommentsTag;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.LinkLabel linkPreAndPostConversionHelp;
        private System.Windows.Forms.Button cmdCancel;
        private System.Windows.Forms.Button cmdOK;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtAddToTopOfFiles;
        private System.Windows.Forms.Label label2;
        private System.ComponentModel.IContainer components = null;

        public frmPreAndPostConversionAdjustments()
        {
            InitializeComponent();
            // This must follow InitializeComponent, because the link label does not exist until
            // that call has created it.
            AppUI.SetHandCursor(linkPreAndPostConversionHelp, this);

            this.txtAddToTopOfFiles.Text = GlobalSettings.PreAndPostConversionSettings.AddStringToEndOfFiles;
            this.txtOmitFromConversionTokens.Text = ElvaLin.AppSettings.PreAndPostConversionSettings.OmitCodeTokens;
            this.txtCopyUnconvertedTokens.Text = ElvaLin.AppSettings.PreAndPostConversionSettings.CopyCodeUnconvertedTokens;
            this.txtCodeInCommentsTag.Text = ElvaLin.AppSettings.PreAndPostConversionSettings.CodeInCommentsTag;
        }

        protected override void Dispose(bool disposing)
        {
            // components is disposed only on an explicit Dispose, not when called from a finalizer
            // with disposing false.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void linkPreAndPostConversionHelp_Click(System.Object sender, System.EventArgs e)
        {
            AppUI.OpenUrl("html\\hs25.htm");
        }

        private void cmdOK_Click(System.Object sender, System.EventArgs e)
        {
            // This value is stored as typed, while the three token settings below are trimmed
            // first.
            GlobalSettings.PreAndPostConversionSettings.AddStringToEndOfFiles = this.txtAddToTopOfFiles.Text;
            ElvaLin.AppSettings.PreAndPostConversionSettings.OmitCodeTokens = this.txtOmitFromConversionTokens.Text.Trim();
            ElvaLin.AppSettings.PreAndPostConversionSettings.CopyCodeUnconvertedTokens = this.txtCopyUnconvertedTokens.Text.Trim();
            ElvaLin.AppSettings.PreAndPostConversionSettings.CodeInCommentsTag = this.txtCodeInCommentsTag.Text.Trim();
            // cmdOK has no DialogResult set in InitializeComponent, so OK is set here before
            // closing; cmdCancel already has DialogResult.Cancel there.
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Close();
        }

        private void cmdCancel_Click(System.Object sender, System.EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Creates and places all controls and wires the Click handlers. AcceptButton and
        /// CancelButton map the Enter and Escape keys to OK and Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPreAndPostConversionAdjustments));
            this.txtCopyUnconvertedTokens = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.txtOmitFromConversionTokens = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.txtCodeInCommentsTag = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.linkPreAndPostConversionHelp = new System.Windows.Forms.LinkLabel();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.cmdOK = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.txtAddToTopOfFiles = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // txtCopyUnconvertedTokens
            // 
            this.txtCopyUnconvertedTokens.AcceptsReturn = true;
            this.txtCopyUnconvertedTokens.Location = new System.Drawing.Point(505, 129);
            this.txtCopyUnconvertedTokens.Name = "txtCopyUnconvertedTokens";
            this.txtCopyUnconvertedTokens.Size = new System.Drawing.Size(169, 20);
            this.txtCopyUnconvertedTokens.TabIndex = 7;
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(12, 132);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(487, 20);
            this.label7.TabIndex = 6;
            this.label7.Text = "Copy code unconverted for these preprocessor tokens (semi-colon delimited):";
            // 
            // txtOmitFromConversionTokens
            // 
            this.txtOmitFromConversionTokens.Location = new System.Drawing.Point(505, 104);
            this.txtOmitFromConversionTokens.Name = "txtOmitFromConversionTokens";
            this.txtOmitFromConversionTokens.Size = new System.Drawing.Size(169, 20);
            this.txtOmitFromConversionTokens.TabIndex = 5;
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(12, 107);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(487, 20);
            this.label6.TabIndex = 4;
            this.label6.Text = "Omit code regions for these preprocessor tokens (semi-colon delimited):";
            // 
            // txtCodeInCommentsTag
            // 
            this.txtCodeInCommentsTag.Location = new System.Drawing.Point(505, 154);
            this.txtCodeInCommentsTag.Name = "txtCodeInCommentsTag";
            this.txtCodeInCommentsTag.Size = new System.Drawing.Size(169, 20);
            this.txtCodeInCommentsTag.TabIndex = 9;
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(12, 157);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(440, 20);
            this.label9.TabIndex = 8;
            this.label9.Text = "Convert code in comments wrapped in the following xml tag:";
            // 
            // linkPreAndPostConversionHelp
            // 
            this.linkPreAndPostConversionHelp.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.linkPreAndPostConversionHelp.Image = (System.Drawing.Image)resources.GetObject("linkPreAndPostConversionHelp.Image");
            this.linkPreAndPostConversionHelp.Location = new System.Drawing.Point(654, 10);
            this.linkPreAndPostConversionHelp.Name = "linkPreAndPostConversionHelp";
            this.linkPreAndPostConversionHelp.Size = new System.Drawing.Size(16, 16);
            this.linkPreAndPostConversionHelp.TabIndex = 0;
            this.linkPreAndPostConversionHelp.Click += new System.EventHandler(this.linkPreAndPostConversionHelp_Click);
            // 
            // cmdCancel
            // 
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Location = new System.Drawing.Point(599, 195);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(75, 23);
            this.cmdCancel.TabIndex = 11;
            this.cmdCancel.Text = "Cancel";
            this.cmdCancel.UseVisualStyleBackColor = true;
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // cmdOK
            // 
            this.cmdOK.Location = new System.Drawing.Point(519, 195);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(75, 23);
            this.cmdOK.TabIndex = 10;
            this.cmdOK.Text = "OK";
            this.cmdOK.UseVisualStyleBackColor = true;
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(12, 58);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(326, 20);
            this.label3.TabIndex = 2;
            this.label3.Text = "(e.g., import directives or comments)";
            // 
            // txtAddToTopOfFiles
            // 
            this.txtAddToTopOfFiles.AcceptsReturn = true;
            this.txtAddToTopOfFiles.Location = new System.Drawing.Point(415, 38);
            this.txtAddToTopOfFiles.Multiline = true;
            this.txtAddToTopOfFiles.Name = "txtAddToTopOfFiles";
            this.txtAddToTopOfFiles.Size = new System.Drawing.Size(259, 48);
            this.txtAddToTopOfFiles.TabIndex = 3;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(12, 38);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(400, 20);
            this.label2.TabIndex = 1;
            this.label2.Text = "Add to the top of all converted files (below 'package' statement):";
            // 
            // frmPreAndPostConversionAdjustments
            // 
            this.AcceptButton = this.cmdOK;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new System.Drawing.Size(683, 228);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtAddToTopOfFiles);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.cmdOK);
            this.Controls.Add(this.linkPreAndPostConversionHelp);
            this.Controls.Add(this.txtCopyUnconvertedTokens);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.txtOmitFromConversionTokens);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.txtCodeInCommentsTag);
            this.Controls.Add(this.label9);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmPreAndPostConversionAdjustments";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Pre & Post Conversion Adjustments";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
