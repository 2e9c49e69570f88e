/*
 * Shows the agreement text from the form's resources in a read-only scrolling box as a modal
 * dialog; OK is both the accept and the cancel button, so Enter and Esc both close it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// The licence agreement, opened from the about box's "Review License Agreement" link. Like the
/// other dialogs it shows itself from its constructor; the agreement text is a resource.
/// </summary>
internal class EulaForm : Form
{
    private System.Windows.Forms.TextBox txtAgreement;
    private System.Windows.Forms.Button cmdOK;
    private System.ComponentModel.Container components = null;

    internal EulaForm(Form owner)
    {
        InitializeComponent();

        // Runs modally here, so constructing the form blocks until it closes.
        this.ShowDialog(owner);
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
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EulaForm));
        this.txtAgreement = new System.Windows.Forms.TextBox();
        this.cmdOK = new System.Windows.Forms.Button();
        this.SuspendLayout();
        //
        // txtAgreement
        //
        this.txtAgreement.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                    | System.Windows.Forms.AnchorStyles.Left)
                    | System.Windows.Forms.AnchorStyles.Right)));
        this.txtAgreement.BackColor = System.Drawing.SystemColors.Window;
        this.txtAgreement.Location = new System.Drawing.Point(8, 8);
        this.txtAgreement.Multiline = true;
        this.txtAgreement.Name = "txtAgreement";
        this.txtAgreement.ReadOnly = true;
        this.txtAgreement.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
        this.txtAgreement.Size = new System.Drawing.Size(496, 320);
        this.txtAgreement.TabIndex = 1;
        this.txtAgreement.Text = resources.GetString("txtAgreement.Text");
        //
        // cmdOK
        //
        this.cmdOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.cmdOK.DialogResult = System.Windows.Forms.DialogResult.OK;
        this.cmdOK.Location = new System.Drawing.Point(429, 336);
        this.cmdOK.Name = "cmdOK";
        this.cmdOK.Size = new System.Drawing.Size(75, 24);
        this.cmdOK.TabIndex = 0;
        this.cmdOK.Text = "OK";
        //
        // EulaForm
        //
        this.AcceptButton = this.cmdOK;
        this.CancelButton = this.cmdOK;
        this.ClientSize = new System.Drawing.Size(512, 368);
        this.Controls.Add(this.cmdOK);
        this.Controls.Add(this.txtAgreement);
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "EulaForm";
        this.ShowInTaskbar = false;
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        this.Text = "License Agreement";
        this.ResumeLayout(false);
        this.PerformLayout();
    }
}
