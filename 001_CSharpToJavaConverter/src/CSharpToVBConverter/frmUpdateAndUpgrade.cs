/*
 * Modal dialog that compares the running build's date with the latest one reported by Updates and
 * shows where to get a newer build or an upgrade. The constructor picks the captions, link text
 * and visible controls from the edition and NeedsUpgrade, then blocks in ShowDialog. From there
 * the user can follow the link, save the notification preference on Close, or enter a new
 * registration code, which is parsed and handed to Updates after the dialog closes.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace CSharpToVBConverter
{
    class frmUpdateAndUpgrade : Form
    {
        /// <summary>
        /// Holds the RegCode passed in; cmdRegCode_Click compares it with the name parsed from a
        /// newly entered code.
        /// </summary>
        string _Registered;
        System.Windows.Forms.Button cmdClose;
        System.Windows.Forms.LinkLabel linkUpdateOrUpgrade;
        System.Windows.Forms.Label lblCaption;
        System.Windows.Forms.Button cmdRegCode;
        System.Windows.Forms.Label lblRegCode;
        System.Windows.Forms.Label lblBuildDateOfUserVersion;
        System.Windows.Forms.Label lblLatestBuildDate;
        System.Windows.Forms.Label lblDownloadInstructions;
        System.Windows.Forms.CheckBox chkBypassUpgradeNotification;
        System.ComponentModel.Container components = null;

        internal frmUpdateAndUpgrade(Form Owner, string ConverterName, bool NeedsUpgrade, string RegCode, string URL, bool ShowBypassCheckbox)
        {
            InitializeComponent();

            if (NeedsUpgrade)
            {
                this.Text = ConverterName + " Upgrades";
            }
            else
            {
                this.Text = ConverterName + " Updates";
            }

            this.chkBypassUpgradeNotification.Visible = ShowBypassCheckbox;

            _Registered = RegCode;

            this.lblLatestBuildDate.Text = "The latest available build date is " + Updates.LatestBuildDateString + ".";
            this.lblBuildDateOfUserVersion.Text = "The build date of the version you are using is " + Updates.UserBuildDateString + ".";
            // The Free edition is tested first, so it wins over NeedsUpgrade; only the upgrade
            // case keeps the registration-code label and button visible.
            if (Updates.ConverterEdition == Edition.Free)
            {
                // '&' is doubled so the label shows it literally instead of treating it as a
                // mnemonic prefix.
                this.lblCaption.Text = "Install the latest Free Edition of " + ConverterName.Replace("&", "&&") + " at:";
                this.lblDownloadInstructions.Visible = false;
                this.linkUpdateOrUpgrade.Text = Updates.LatestFreeVersionURL;
                this.lblRegCode.Visible = false;
                this.cmdRegCode.Visible = false;
            }
            else if (NeedsUpgrade)
            {
                this.lblCaption.Text = "Your one year of updates and support has expired - order an upgrade at:";
                this.linkUpdateOrUpgrade.Text = URL;
                this.lblDownloadInstructions.Text = "(After ordering enter your new registration code below)";
            }
            else
            {
                this.lblCaption.Text = "Install the latest build of " + ConverterName.Replace("&", "&&") + " at:";
                this.lblDownloadInstructions.Visible = false;
                this.linkUpdateOrUpgrade.Text = Updates.LatestBuildURL;
                this.lblRegCode.Visible = false;
                this.cmdRegCode.Visible = false;
            }

            ShowDialog(Owner);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        void InitializeComponent()
        {
            this.cmdClose = new System.Windows.Forms.Button();
            this.linkUpdateOrUpgrade = new System.Windows.Forms.LinkLabel();
            this.lblCaption = new System.Windows.Forms.Label();
            this.cmdRegCode = new System.Windows.Forms.Button();
            this.lblRegCode = new System.Windows.Forms.Label();
            this.lblBuildDateOfUserVersion = new System.Windows.Forms.Label();
            this.lblLatestBuildDate = new System.Windows.Forms.Label();
            this.lblDownloadInstructions = new System.Windows.Forms.Label();
            this.chkBypassUpgradeNotification = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // cmdClose
            // 
            this.cmdClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdClose.Location = new System.Drawing.Point(441, 135);
            this.cmdClose.Name = "cmdClose";
            this.cmdClose.Size = new System.Drawing.Size(81, 23);
            this.cmdClose.TabIndex = 10;
            this.cmdClose.Text = "Close";
            this.cmdClose.Click += new System.EventHandler(this.cmdClose_Click);
            // 
            // linkUpdateOrUpgrade
            // 
            this.linkUpdateOrUpgrade.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.linkUpdateOrUpgrade.Location = new System.Drawing.Point(12, 74);
            this.linkUpdateOrUpgrade.Name = "linkUpdateOrUpgrade";
            this.linkUpdateOrUpgrade.Size = new System.Drawing.Size(510, 17);
            this.linkUpdateOrUpgrade.TabIndex = 5;
            this.linkUpdateOrUpgrade.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkUpdateOrUpgrade_LinkClicked);
            // 
            // lblCaption
            // 
            this.lblCaption.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCaption.Location = new System.Drawing.Point(12, 56);
            this.lblCaption.Name = "lblCaption";
            this.lblCaption.Size = new System.Drawing.Size(510, 17);
            this.lblCaption.TabIndex = 4;
            // 
            // cmdRegCode
            // 
            this.cmdRegCode.Location = new System.Drawing.Point(202, 114);
            this.cmdRegCode.Name = "cmdRegCode";
            this.cmdRegCode.Size = new System.Drawing.Size(26, 23);
            this.cmdRegCode.TabIndex = 8;
            this.cmdRegCode.Text = "...";
            this.cmdRegCode.Click += new System.EventHandler(this.cmdRegCode_Click);
            // 
            // lblRegCode
            // 
            this.lblRegCode.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRegCode.Location = new System.Drawing.Point(12, 118);
            this.lblRegCode.Name = "lblRegCode";
            this.lblRegCode.Size = new System.Drawing.Size(189, 17);
            this.lblRegCode.TabIndex = 7;
            this.lblRegCode.Text = "Enter a new registration code:";
            // 
            // lblBuildDateOfUserVersion
            // 
            this.lblBuildDateOfUserVersion.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblBuildDateOfUserVersion.Location = new System.Drawing.Point(12, 33);
            this.lblBuildDateOfUserVersion.Name = "lblBuildDateOfUserVersion";
            this.lblBuildDateOfUserVersion.Size = new System.Drawing.Size(510, 17);
            this.lblBuildDateOfUserVersion.TabIndex = 1;
            // 
            // lblLatestBuildDate
            // 
            this.lblLatestBuildDate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLatestBuildDate.Location = new System.Drawing.Point(12, 10);
            this.lblLatestBuildDate.Name = "lblLatestBuildDate";
            this.lblLatestBuildDate.Size = new System.Drawing.Size(510, 17);
            this.lblLatestBuildDate.TabIndex = 0;
            // 
            // lblDownloadInstructions
            // 
            this.lblDownloadInstructions.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDownloadInstructions.Location = new System.Drawing.Point(12, 92);
            this.lblDownloadInstructions.Name = "lblDownloadInstructions";
            this.lblDownloadInstructions.Size = new System.Drawing.Size(510, 17);
            this.lblDownloadInstructions.TabIndex = 6;
            this.lblDownloadInstructions.Text = "(Download the new build, exit this application, and replace the .exe file)";
            // 
            // chkBypassUpgradeNotification
            // 
            this.chkBypassUpgradeNotification.AutoSize = true;
            this.chkBypassUpgradeNotification.Location = new System.Drawing.Point(15, 143);
            this.chkBypassUpgradeNotification.Name = "chkBypassUpgradeNotification";
            this.chkBypassUpgradeNotification.Size = new System.Drawing.Size(181, 17);
            this.chkBypassUpgradeNotification.TabIndex = 9;
            this.chkBypassUpgradeNotification.Text = "Don\'t show this notification again";
            this.chkBypassUpgradeNotification.UseVisualStyleBackColor = true;
            // 
            // frmUpdateAndUpgrade
            // 
            this.AcceptButton = this.linkUpdateOrUpgrade;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.cmdClose;
            this.ClientSize = new System.Drawing.Size(530, 165);
            this.Controls.Add(this.chkBypassUpgradeNotification);
            this.Controls.Add(this.lblDownloadInstructions);
            this.Controls.Add(this.lblLatestBuildDate);
            this.Controls.Add(this.lblBuildDateOfUserVersion);
            this.Controls.Add(this.lblRegCode);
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

        void cmdClose_Click(object eventSender, EventArgs eventArgs)
        {
            // The preference is written only when the checkbox was shown, so a hidden checkbox
            // leaves the stored setting unchanged.
            if (this.chkBypassUpgradeNotification.Visible)
            {
                UserSettings.BypassUpgradeNotification = chkBypassUpgradeNotification.Checked;
            }

            this.Close();
        }

        void linkUpdateOrUpgrade_LinkClicked(object eventSender, LinkLabelLinkClickedEventArgs eventArgs)
        {
            this.linkUpdateOrUpgrade.LinkVisited = true;
            // Starts whatever text the link shows, which the constructor set to a download or
            // order address.
            System.Diagnostics.Process.Start(this.linkUpdateOrUpgrade.Text);
        }

        void cmdRegCode_Click(object eventSender, EventArgs eventArgs)
        {
            bool OKayPushed;
            string RegCode;

            // Only the out parameters of this constructor are used; when OKayPushed is false,
            // nothing changes.
            new frmRegCode(true, out OKayPushed, out RegCode);
            if (!OKayPushed)
            {
                return;
            }

            string ReenteredName;
            string ReenteredHash;
            Registration.ParseRegistrationCode(RegCode, out ReenteredName, out ReenteredHash);
            // A code whose name part equals the value this dialog was opened with is refused.
            if (ReenteredName == _Registered)
            {
                MessageBox.Show(this, "Enter the new registration code you received after ordering the upgrade.", Application.ProductName,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // the new registration code is added to the converter file.
            this.Close();
            Updates.AddRegistrationCodeToConverterFile(ReenteredName, ReenteredHash, true);
        }
    }
}
