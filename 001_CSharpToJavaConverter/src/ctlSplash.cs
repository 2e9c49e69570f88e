using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

public class ctlSplash : UserControl
{
    /// <summary>
    /// Set by Initialize, which must run before the license link or the OK button is clicked.
    /// </summary>
    private Form parentForm;
    private System.Windows.Forms.Label lblProduct;
    private System.Windows.Forms.Label lblRegistrationCodeLabel;
    private System.Windows.Forms.LinkLabel linkEUA;
    private System.Windows.Forms.Label lblVersion;
    private System.Windows.Forms.Button cmdOK;
    private System.Windows.Forms.Label lblCopyright;
    private System.Windows.Forms.Label lblWarning;
    private System.Windows.Forms.Label lblRegistrationCode;
    private System.ComponentModel.IContainer components;

    public ctlSplash()
    {
        InitializeComponent();
    }

    public void Initialize(Form form, bool showOkButton, string registrationCode)
    {
        parentForm = form;

        lblCopyright.Text = "Copyright © " + EUAText.CopyrightYearRange + " Brightwell Labs Inc.";

        int i = 0;
        string t = System.Windows.Forms.Application.ProductVersion;
        i = LorriVik.ExtensionMethods.LastIndexOf(t, '.');
        t = t.Substring(0, i);
        i = LorriVik.ExtensionMethods.LastIndexOf(t, '.');
        t = t.Substring(0, i);
        // Doubled ampersands make the labels show a literal '&' instead of treating it as a
        // mnemonic prefix.
        string t2 = System.Windows.Forms.Application.ProductName.Replace("&", "&&");

        lblVersion.Text = t2 + "  Version " + t + "                  Build date: " + ProductInfo.BuildDate;

        // The Free Edition hides both the caption and the code, so the registrationCode argument
        // is unused there.
        if (ProductInfo.Edition == ProductEdition.FreeEdition)
        {
            lblRegistrationCodeLabel.Visible = false;
            lblRegistrationCode.Visible = false;
        }
        else
        {
            lblRegistrationCode.Text = registrationCode;
        }

        // Editions other than Free and Standard leave lblProduct empty, since the designer gives
        // it no text.
        if (ProductInfo.Edition == ProductEdition.FreeEdition)
        {
            lblProduct.Text = "This is the Free Edition of " + t2;
        }
        else if (ProductInfo.Edition == ProductEdition.StandardEdition)
        {
            lblProduct.Text = "This is the Standard Edition of " + t2;
        }

        // Without the OK button the license link is hidden as well, leaving the panel purely
        // informational.
        if (showOkButton)
        {
            cmdOK.Visible = true;
        }
        else
        {
            linkEUA.Visible = false;
            cmdOK.Visible = false;
        }
    }

    public int OkButtonHeight
    {
        get
        {
            return cmdOK.Height;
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctlSplash));
            this.lblProduct = new System.Windows.Forms.Label();
            this.lblRegistrationCodeLabel = new System.Windows.Forms.Label();
            this.linkEUA = new System.Windows.Forms.LinkLabel();
            this.lblVersion = new System.Windows.Forms.Label();
            this.cmdOK = new System.Windows.Forms.Button();
            this.lblCopyright = new System.Windows.Forms.Label();
            this.lblWarning = new System.Windows.Forms.Label();
            this.lblRegistrationCode = new System.Windows.Forms.Label();
            this.SuspendLayout();
            //
            // lblProduct
            //
            this.lblProduct.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lblProduct.Location = new System.Drawing.Point(3, 75);
            this.lblProduct.Name = "lblProduct";
            this.lblProduct.Size = new System.Drawing.Size(502, 20);
            this.lblProduct.TabIndex = 2;
            //
            // lblRegistrationCodeLabel
            //
            this.lblRegistrationCodeLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblRegistrationCodeLabel.Location = new System.Drawing.Point(3, 109);
            this.lblRegistrationCodeLabel.Name = "lblRegistrationCodeLabel";
            this.lblRegistrationCodeLabel.Size = new System.Drawing.Size(137, 20);
            this.lblRegistrationCodeLabel.TabIndex = 3;
            this.lblRegistrationCodeLabel.Text = "Registration code:";
            //
            // linkEUA
            //
            this.linkEUA.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.linkEUA.Location = new System.Drawing.Point(3, 162);
            this.linkEUA.Name = "linkEUA";
            this.linkEUA.Size = new System.Drawing.Size(225, 16);
            this.linkEUA.TabIndex = 6;
            this.linkEUA.TabStop = true;
            this.linkEUA.Text = "Review License Agreement";
            this.linkEUA.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkEUA_LinkClicked);
            //
            // lblVersion
            //
            this.lblVersion.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lblVersion.Location = new System.Drawing.Point(3, 3);
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.Size = new System.Drawing.Size(502, 16);
            this.lblVersion.TabIndex = 0;
            //
            // cmdOK
            //
            this.cmdOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdOK.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdOK.Location = new System.Drawing.Point(417, 157);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(88, 23);
            this.cmdOK.TabIndex = 7;
            this.cmdOK.Text = "OK";
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
            //
            // lblCopyright
            //
            this.lblCopyright.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lblCopyright.Location = new System.Drawing.Point(3, 138);
            this.lblCopyright.Name = "lblCopyright";
            this.lblCopyright.Size = new System.Drawing.Size(502, 20);
            this.lblCopyright.TabIndex = 5;
            this.lblCopyright.Text = "Copyright <year range> Brightwell Labs Inc.";
            //
            // lblWarning
            //
            this.lblWarning.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lblWarning.Location = new System.Drawing.Point(3, 27);
            this.lblWarning.Name = "lblWarning";
            this.lblWarning.Size = new System.Drawing.Size(502, 44);
            this.lblWarning.TabIndex = 1;
            this.lblWarning.Text = resources.GetString("lblWarning.Text");
            //
            // lblRegistrationCode
            //
            this.lblRegistrationCode.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblRegistrationCode.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblRegistrationCode.Location = new System.Drawing.Point(146, 105);
            this.lblRegistrationCode.Name = "lblRegistrationCode";
            this.lblRegistrationCode.Size = new System.Drawing.Size(175, 20);
            this.lblRegistrationCode.TabIndex = 4;
            this.lblRegistrationCode.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            // ctlSplash
            //
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.lblRegistrationCode);
            this.Controls.Add(this.lblProduct);
            this.Controls.Add(this.lblRegistrationCodeLabel);
            this.Controls.Add(this.linkEUA);
            this.Controls.Add(this.lblVersion);
            this.Controls.Add(this.cmdOK);
            this.Controls.Add(this.lblCopyright);
            this.Controls.Add(this.lblWarning);
            this.Name = "ctlSplash";
            this.Size = new System.Drawing.Size(509, 184);
            this.ResumeLayout(false);
        }

    private void linkEUA_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
        // Marks the link visited, then constructs an EulaForm with the stored parent form; the new
        // instance is not kept here.
        linkEUA.LinkVisited = true;
        new EulaForm(parentForm);
    }

    private void cmdOK_Click(object sender, EventArgs e)
    {
        // Closes the stored host form, not just this control.
        parentForm.Close();
    }
}
