/*
 * A modal dialog run inside its constructor: creating it shows it and blocks until it closes, and
 * then the out parameters carry the result.
 */
using System;
using System.Windows.Forms;

/// <summary>
/// The dialog in which a registration code is entered (from the update dialog's "..." button,
/// after an upgrade was ordered). Like UpdateAndUpgradeForm it shows itself modally from the
/// constructor; ok tells whether OK was pressed with a code entered, and registrationCode holds it.
/// </summary>
internal class RegistrationForm : Form
{
    private System.Windows.Forms.Label lblCaption;
    private System.Windows.Forms.TextBox txtRegCode;
    private System.Windows.Forms.Button cmdOK;
    private System.Windows.Forms.Button cmdCancel;

    internal RegistrationForm(bool isUpgrade, out bool ok, out string registrationCode)
    {
        // This must come first, because the caption is set on lblCaption, which exists only after
        // this call.
        InitializeComponent();
        this.Text = Application.ProductName + " Registration";
        if (isUpgrade)
            this.lblCaption.Text = "Enter the new registration code you received after ordering the upgrade:";
        else
            this.lblCaption.Text = "Enter your registration code:";
        // Text of only whitespace counts as empty, so OK with "   " entered gives ok false.
        ok = ShowDialog() == DialogResult.OK && this.txtRegCode.Text.Trim().Length > 0;
        // This is set even after Cancel, so callers must check ok first.
        registrationCode = this.txtRegCode.Text.Trim();
    }
    private void InitializeComponent()
    {
        this.lblCaption = new System.Windows.Forms.Label();
        this.txtRegCode = new System.Windows.Forms.TextBox();
        this.cmdOK = new System.Windows.Forms.Button();
        this.cmdCancel = new System.Windows.Forms.Button();
        this.SuspendLayout();
        // 
        // lblCaption
        // 
        this.lblCaption.Location = new System.Drawing.Point(12, 12);
        this.lblCaption.Name = "lblCaption";
        this.lblCaption.Size = new System.Drawing.Size(400, 17);
        this.lblCaption.TabIndex = 0;
        // 
        // txtRegCode
        // 
        this.txtRegCode.Location = new System.Drawing.Point(12, 34);
        this.txtRegCode.Name = "txtRegCode";
        this.txtRegCode.Size = new System.Drawing.Size(400, 20);
        this.txtRegCode.TabIndex = 1;
        // 
        // cmdOK
        // 
        this.cmdOK.DialogResult = System.Windows.Forms.DialogResult.OK;
        this.cmdOK.Location = new System.Drawing.Point(250, 66);
        this.cmdOK.Name = "cmdOK";
        this.cmdOK.Size = new System.Drawing.Size(75, 23);
        this.cmdOK.TabIndex = 2;
        this.cmdOK.Text = "OK";
        // 
        // cmdCancel
        // 
        this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this.cmdCancel.Location = new System.Drawing.Point(337, 66);
        this.cmdCancel.Name = "cmdCancel";
        this.cmdCancel.Size = new System.Drawing.Size(75, 23);
        this.cmdCancel.TabIndex = 3;
        this.cmdCancel.Text = "Cancel";
        // 
        // RegistrationForm
        // 
        this.AcceptButton = this.cmdOK;
        this.CancelButton = this.cmdCancel;
        this.ClientSize = new System.Drawing.Size(424, 101);
        this.Controls.Add(this.cmdCancel);
        this.Controls.Add(this.cmdOK);
        this.Controls.Add(this.txtRegCode);
        this.Controls.Add(this.lblCaption);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "RegistrationForm";
        this.ShowInTaskbar = false;
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        this.ResumeLayout(false);
        this.PerformLayout();
    }
}
