/*
 * Modal dialog for either an update or an upgrade, filled in and shown entirely by the
 * constructor. It shows the running build date next to the latest one from ProductInfo, plus a
 * link that the shell opens when clicked. Free editions and the update case hide the
 * registration-code controls, so only a paid upgrade reaches cmdRegCode_Click. That handler checks
 * the installed build's age, gets a new code through RegistrationForm, closes the dialog and
 * applies the code.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Diagnostics;

internal class UpdateAndUpgradeForm : Form
{
    private string currentRegistrationCode;
    private System.Windows.Forms.Button cmdClose;
    private System.Windows.Forms.LinkLabel linkUpdateOrUpgrade;
    private System.Windows.Forms.Label lblCaption;
    private System.Windows.Forms.Button cmdRegCode;
    private System.Windows.Forms.Label lblBuildDateOfUserVersion;
    private System.Windows.Forms.Label lblLatestBuildDate;
    private System.Windows.Forms.CheckBox chkBypassUpgradeNotification;
    private System.Windows.Forms.Label lblRegCode;
    private System.ComponentModel.Container components;
    internal UpdateAndUpgradeForm(Form owner, string productName, bool isUpgrade, string registrationCode, string upgradeUrl, bool showBypassOption)
    {
        InitializeComponent();
        if (isUpgrade)
            this.Text = productName + " Upgrades";
        else
            this.Text = productName + " Updates";
        this.chkBypassUpgradeNotification.Visible = showBypassOption;
        this.currentRegistrationCode = registrationCode;
        this.lblLatestBuildDate.Text = "The latest available build date is " + ProductInfo.LatestBuildDate + ".";
        this.lblBuildDateOfUserVersion.Text = "The build date of the version you are using is " + ProductInfo.BuildDate + ".";
        // Edition comes before isUpgrade: a Free edition always gets the free download link, even
        // when isUpgrade is true.
        if (ProductInfo.Edition == EditionType.Free)
        {
            // Doubling & stops the label from treating it as a mnemonic prefix, so it shows
            // literally.
            this.lblCaption.Text = "Install the latest Free Edition of " + productName.Replace("&", "&&") + " at:";
            this.linkUpdateOrUpgrade.Text = ProductInfo.FreeEditionUrl;
            this.lblRegCode.Visible = false;
            this.cmdRegCode.Visible = false;
        }
        else
            if (isUpgrade)
            {
                this.lblCaption.Text = "Your one year of updates and support has expired - order an upgrade at:";
                this.linkUpdateOrUpgrade.Text = upgradeUrl;
            }
            else
            {
                this.lblCaption.Text = "Install the latest build of " + productName.Replace("&", "&&") + " at:";
                this.linkUpdateOrUpgrade.Text = ProductInfo.LatestBuildUrl;
                this.lblRegCode.Visible = false;
                this.cmdRegCode.Visible = false;
            }
        ShowDialog(owner);
    }
    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null) components.Dispose();
        base.Dispose(disposing);
    }
    private void InitializeComponent()
    {
        this.cmdClose = new System.Windows.Forms.Button();
        this.linkUpdateOrUpgrade = new System.Windows.Forms.LinkLabel();
        this.lblCaption = new System.Windows.Forms.Label();
        this.cmdRegCode = new System.Windows.Forms.Button();
        this.lblBuildDateOfUserVersion = new System.Windows.Forms.Label();
        this.lblLatestBuildDate = new System.Windows.Forms.Label();
        this.chkBypassUpgradeNotification = new System.Windows.Forms.CheckBox();
        this.lblRegCode = new System.Windows.Forms.Label();
        this.SuspendLayout();
        // 
        // cmdClose
        // 
        this.cmdClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this.cmdClose.Location = new System.Drawing.Point(459, 151);
        this.cmdClose.Name = "cmdClose";
        this.cmdClose.Size = new System.Drawing.Size(81, 23);
        this.cmdClose.TabIndex = 7;
        this.cmdClose.Text = "Close";
        this.cmdClose.Click += new System.EventHandler(this.cmdClose_Click);
        // 
        // linkUpdateOrUpgrade
        // 
        this.linkUpdateOrUpgrade.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.linkUpdateOrUpgrade.Location = new System.Drawing.Point(12, 74);
        this.linkUpdateOrUpgrade.Name = "linkUpdateOrUpgrade";
        this.linkUpdateOrUpgrade.Size = new System.Drawing.Size(528, 17);
        this.linkUpdateOrUpgrade.TabIndex = 3;
        this.linkUpdateOrUpgrade.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkUpdateOrUpgrade_LinkClicked);
        // 
        // lblCaption
        // 
        this.lblCaption.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.lblCaption.Location = new System.Drawing.Point(12, 56);
        this.lblCaption.Name = "lblCaption";
        this.lblCaption.Size = new System.Drawing.Size(528, 17);
        this.lblCaption.TabIndex = 2;
        // 
        // cmdRegCode
        // 
        this.cmdRegCode.Location = new System.Drawing.Point(459, 113);
        this.cmdRegCode.Name = "cmdRegCode";
        this.cmdRegCode.Size = new System.Drawing.Size(26, 23);
        this.cmdRegCode.TabIndex = 5;
        this.cmdRegCode.Text = "...";
        this.cmdRegCode.Click += new System.EventHandler(this.cmdRegCode_Click);
        // 
        // lblBuildDateOfUserVersion
        // 
        this.lblBuildDateOfUserVersion.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.lblBuildDateOfUserVersion.Location = new System.Drawing.Point(12, 33);
        this.lblBuildDateOfUserVersion.Name = "lblBuildDateOfUserVersion";
        this.lblBuildDateOfUserVersion.Size = new System.Drawing.Size(528, 17);
        this.lblBuildDateOfUserVersion.TabIndex = 1;
        // 
        // lblLatestBuildDate
        // 
        this.lblLatestBuildDate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.lblLatestBuildDate.Location = new System.Drawing.Point(12, 10);
        this.lblLatestBuildDate.Name = "lblLatestBuildDate";
        this.lblLatestBuildDate.Size = new System.Drawing.Size(528, 17);
        this.lblLatestBuildDate.TabIndex = 0;
        // 
        // chkBypassUpgradeNotification
        // 
        this.chkBypassUpgradeNotification.AutoSize = true;
        this.chkBypassUpgradeNotification.Location = new System.Drawing.Point(15, 156);
        this.chkBypassUpgradeNotification.Name = "chkBypassUpgradeNotification";
        this.chkBypassUpgradeNotification.Size = new System.Drawing.Size(181, 17);
        this.chkBypassUpgradeNotification.TabIndex = 6;
        this.chkBypassUpgradeNotification.Text = "Don\'t show this notification again";
        this.chkBypassUpgradeNotification.UseVisualStyleBackColor = true;
        // 
        // lblRegCode
        // 
        this.lblRegCode.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.lblRegCode.Location = new System.Drawing.Point(12, 106);
        this.lblRegCode.Name = "lblRegCode";
        this.lblRegCode.Size = new System.Drawing.Size(417, 40);
        this.lblRegCode.TabIndex = 4;
        this.lblRegCode.Text = "Once you have ordered the upgrade, install the new build first and then click this" +
            " button to enter your new registration code:";
        // 
        // frmUpdateAndUpgrade
        // 
        this.AcceptButton = this.linkUpdateOrUpgrade;
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
        this.CancelButton = this.cmdClose;
        this.ClientSize = new System.Drawing.Size(553, 186);
        this.Controls.Add(this.lblRegCode);
        this.Controls.Add(this.chkBypassUpgradeNotification);
        this.Controls.Add(this.lblLatestBuildDate);
        this.Controls.Add(this.lblBuildDateOfUserVersion);
        this.Controls.Add(this.cmdRegCode);
        this.Controls.Add(this.lblCaption);
        this.Controls.Add(this.linkUpdateOrUpgrade);
        this.Controls.Add(this.cmdClose);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "frmUpdateAndUpgrade";
        this.ShowInTaskbar = false;
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
        this.Text = "Updates";
        this.ResumeLayout(false);
        this.PerformLayout();
    }
    private void cmdClose_Click(object sender, EventArgs e)
    {
        // When the checkbox is hidden, the stored option is left unchanged.
        if (chkBypassUpgradeNotification.Visible) UserOptions.BypassUpgradeNotification = chkBypassUpgradeNotification.Checked; 
        Close();
    }
    private void linkUpdateOrUpgrade_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
        linkUpdateOrUpgrade.LinkVisited = true;
        // The link text is also the target passed to the shell.
        System.Diagnostics.Process.Start(linkUpdateOrUpgrade.Text);
    }
    private void cmdRegCode_Click(object sender, EventArgs e)
    {
        long nowTicks, threeMonthsTicks;
        bool ok;
        string newCode;
        nowTicks = System.DateTime.Now.Ticks;
        // This is the length of the next three calendar months. The test below therefore asks
        // whether the build date lies more than that span before now, meaning the newer build has
        // not been installed yet.
        threeMonthsTicks = System.DateTime.Now.AddMonths(3).Ticks - nowTicks;
        if (ProductInfo.BuildDateTicks < nowTicks - threeMonthsTicks)
        {
            MessageBox.Show(this, "Please first install the latest build of the converter from the link you received after ordering the upgrade.", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            return;
        }
        new RegistrationForm(true, out ok, out newCode);
        if (!ok) return;
        // Re-entering the current code is refused; only a different code gets applied.
        if (newCode == currentRegistrationCode)
        {
            MessageBox.Show(this, "Enter the new registration code you received after ordering the upgrade.", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Stop);
            return;
        }
        Close();
        ProductInfo.ApplyRegistrationCode(newCode, true);
    }
}
