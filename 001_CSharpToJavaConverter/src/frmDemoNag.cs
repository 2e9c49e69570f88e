/*
 * Modal dialog showing a given message, an ordering prompt, a link and a Close button. The
 * constructor builds the controls and then blocks in ShowDialog, owned by MainForm.Instance when
 * one exists, so creating the form is enough to display it.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

internal class frmDemoNag : Form
{
    private Button cmdClose;
    private LinkLabel linkTangible;
    private Label lblOrder;
    private Label lblMessage;
    private System.ComponentModel.Container components = null;

    internal frmDemoNag(string message)
    {
        InitializeComponent();

        this.Text = Application.ProductName + "";
        // A doubled '&' shows as a literal ampersand instead of marking a mnemonic.
        lblMessage.Text = message.Replace("&", "&&");
        lblOrder.Text = "To order the Standard Edition of " + Application.ProductName.Replace("&", "&&") + ", visit our website:";

        if (MainForm.Instance != null)
        {
            ShowDialog(MainForm.Instance);
        }
        else
        {
            ShowDialog();
        }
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
        this.lblMessage = new System.Windows.Forms.Label();
        this.cmdClose = new System.Windows.Forms.Button();
        this.linkTangible = new System.Windows.Forms.LinkLabel();
        this.lblOrder = new System.Windows.Forms.Label();
        this.SuspendLayout();
        //
        // lblMessage
        //
        this.lblMessage.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.lblMessage.Location = new System.Drawing.Point(8, 8);
        this.lblMessage.Name = "lblMessage";
        this.lblMessage.Size = new System.Drawing.Size(408, 28);
        this.lblMessage.TabIndex = 6;
        this.lblMessage.Text = "This is the Demo Edition of ...";
        //
        // cmdClose
        //
        this.cmdClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this.cmdClose.Location = new System.Drawing.Point(324, 64);
        this.cmdClose.Name = "cmdClose";
        this.cmdClose.Size = new System.Drawing.Size(92, 23);
        this.cmdClose.TabIndex = 8;
        this.cmdClose.Text = "Close";
        this.cmdClose.Click += new System.EventHandler(this.cmdClose_Click);
        //
        // linkTangible
        //
        this.linkTangible.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.linkTangible.Location = new System.Drawing.Point(8, 60);
        this.linkTangible.Name = "linkTangible";
        this.linkTangible.Size = new System.Drawing.Size(236, 16);
        this.linkTangible.TabIndex = 10;
        this.linkTangible.TabStop = true;
        this.linkTangible.Text = "www.converter-vendor.example";
        this.linkTangible.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkTangible_LinkClicked);
        //
        // lblOrder
        //
        this.lblOrder.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.lblOrder.Location = new System.Drawing.Point(8, 40);
        this.lblOrder.Name = "lblOrder";
        this.lblOrder.Size = new System.Drawing.Size(408, 16);
        this.lblOrder.TabIndex = 11;
        this.lblOrder.Text = "To order the Standard Edition of ..., visit our website:";
        //
        // frmDemoNag
        //
        this.AcceptButton = this.linkTangible;
        this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
        this.CancelButton = this.cmdClose;
        this.ClientSize = new System.Drawing.Size(424, 94);
        this.Controls.Add(this.lblOrder);
        this.Controls.Add(this.linkTangible);
        this.Controls.Add(this.cmdClose);
        this.Controls.Add(this.lblMessage);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "frmDemoNag";
        this.ShowInTaskbar = false;
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
        this.Text = "";
        this.ResumeLayout(false);
    }

    private void cmdClose_Click(object sender, EventArgs e)
    {
        Close();
    }

    private void linkTangible_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
        linkTangible.LinkVisited = true;
        // Opens the link text through the shell; LinkVisited is set first so the link shows as
        // visited.
        Process.Start("www.converter-vendor.example");
    }
}
