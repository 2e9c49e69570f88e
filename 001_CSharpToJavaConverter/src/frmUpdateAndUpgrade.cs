/*
 * A modal dialog that compares the user's build date with the latest one and says where to get a
 * newer build. Its wording depends on the edition: free, not upgradable, or regular. The
 * constructor builds the controls, applies SetState and blocks in ShowDialog over the main form.
 * In the not-upgradable case, a button takes a new product key. Once the key is confirmed, the
 * license is reloaded and SetState runs again with the bypass box hidden.
 */
using System;
using System.Windows.Forms;

class frmUpdateAndUpgrade : Form
{
	internal frmUpdateAndUpgrade(bool shouldShowBypass)
	{
		InitializeComponent();

		SetState(shouldShowBypass);

		this.ShowDialog(AppUI.MainForm);
	}

	void SetState(bool shouldShowBypass)
	{
		if (App.isFreeEdition)
			this.Text = App.ProductName + " Updates";
		else if (App.isNotUpgradable)
			this.Text = App.ProductName + " Upgrades";
		else
			this.Text = App.ProductName + " Updates";

		this.chkBypassUpgradeNotification.Visible = shouldShowBypass;
		this.lblLatestBuildDate.Text = "The latest available build date is " + App.TheLatestBuildDate + ".";
		this.lblBuildDateOfUserVersion.Text = "The build date of the version you are using is " + App.UserBuildDate + ".";
		
		if (App.isFreeEdition)
		{
			// The ampersand is doubled because a label treats a single "&" as a mnemonic marker;
			// "&&" shows one literal ampersand.
			this.lblCaption.Text = "Install the latest Free Edition of " + App.ProductName.Replace("&", "&&") + " at:";
			this.linkUpdateOrUpgrade.Text = SharedURLs.Upgrade;
			this.lblRegCode.Visible = false;
			this.cmdRegCode.Visible = false;
		}
		else
		{
			// Removing the handler before adding it keeps exactly one attached when SetState runs
			// again after a key is entered.
			this.cmdRegCode.Click -= new EventHandler(cmdRegCode_Click);
			this.cmdRegCode.Click += new EventHandler(cmdRegCode_Click);
			if (App.isNotUpgradable)
			{
				this.lblCaption.Text = "Your one year of updates and support has expired - order an upgrade at:";
				this.linkUpdateOrUpgrade.Text = SharedURLs.UpdateOrUpgrade;
			}
			else
			{
				this.lblCaption.Text = "Install the latest build of " + App.ProductName.Replace("&", "&&") + " at:";
				this.linkUpdateOrUpgrade.Text = SharedURLs.InstallLatestBuild;
				this.lblRegCode.Visible = false;
				this.cmdRegCode.Visible = false;
			}
		}
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && (components != null))
			components.Dispose();
		base.Dispose(disposing);
	}

	void InitializeComponent()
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
		this.cmdClose.UseVisualStyleBackColor = true;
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
		this.cmdRegCode.UseVisualStyleBackColor = true;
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
		this.BackColor = System.Drawing.SystemColors.Control;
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

	void cmdClose_Click(object sender, EventArgs e)
	{
		// The choice is saved only while the box is visible, so once SetState(false) hides it,
		// nothing is stored.
		if (this.chkBypassUpgradeNotification.Visible)
			Settings.DontRemindAboutUpdateOrUpgrade = chkBypassUpgradeNotification.Checked;
		this.Close();
	}

	void linkUpdateOrUpgrade_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
	{
		this.linkUpdateOrUpgrade.LinkVisited = true;
		// Passes the link text to the shell, which opens it with the system's default handler.
		System.Diagnostics.Process.Start(this.linkUpdateOrUpgrade.Text);
	}

	[System.Diagnostics.DebuggerHidden]
	void cmdRegCode_Click(object sender, EventArgs e)
	{
		string productKeyFilePath;
		bool productKeyWasConfirmed;

		new frmManualKeySetup(this, true, out productKeyWasConfirmed, out productKeyFilePath);

		if (productKeyWasConfirmed)
		{
			App.SetUserLicenseDetails(productKeyFilePath);
			SetState(false);
		}
	}

	Label lblBuildDateOfUserVersion;
	Label lblCaption;
	Label lblLatestBuildDate;
	Label lblRegCode;
	LinkLabel linkUpdateOrUpgrade;
	Button cmdClose;
	Button cmdRegCode;
	CheckBox chkBypassUpgradeNotification;
	System.ComponentModel.Container components;
}
