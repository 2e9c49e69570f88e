using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

class frmSharedSplash : Form
{
    private PictureBox picLogo;
    private Label lblRegistrationCode;
    private Label lblProduct;
    private Label lblRegistrationCodeLabel;
    private LinkLabel linkEUA;
    private Label lblVersion;
    private Button cmdClose;
    private Label lblCopyright;
    private Label lblWarning;
    private Label lblBuildDate;
    private System.ComponentModel.Container components;

	internal frmSharedSplash(Form owner, bool isAboutBox)
	{
		InitializeComponent();

		InitializeLabels(isAboutBox);

		if (isAboutBox)
		{
			Text = "About " + App.ProductName;
			TopMost = false;
			// ShowDialog blocks until the user closes the box, so the constructor does not return
			// until then.
			ShowDialog(owner);
		}
		else
		{
			Text = "Loading " + App.ProductName + "...";
			TopMost = true;
			ControlBox = false;
			cmdClose.Visible = false;
			linkEUA.Visible = false;
			// The Close button row is hidden in splash mode, so its height is taken off the form.
			Height -= cmdClose.Height;
			Show();
			// Show alone returns before painting; Refresh paints the splash at once so it appears
			// while the caller keeps working.
			Refresh();
		}
	}

	private void InitializeLabels(bool isAboutBox)
	{
		lblCopyright.Text = "Copyright © " + EUAText.CopyrightYearRange + " Fabrikam Ltd.";

		int position = 0;
		String version = Application.ProductVersion;
		position = StringUtils.IndexOf(version, '.');
		version = version.Substring(0, position);

		// Doubling the ampersand makes the Label show a literal "&" instead of treating it as a
		// mnemonic prefix.
		String productName = App.ProductName.Replace("&", "&&");
		lblVersion.Text = productName + " (version " + version + ")";
		lblBuildDate.Text = "Build date: " + App.BuildDate;

		// The Free Edition hides both the registration code and its caption, because it has no
		// code to show.
		if (App.IsFreeEdition)
		{
			lblRegistrationCodeLabel.Visible = false;
			lblRegistrationCode.Visible = false;
			lblProduct.Text = "This is the Free Edition of " + productName;
		}
		else
		{
			lblRegistrationCode.Text = App.RegistrationCode;
			lblProduct.Text = "This is the Standard Edition of " + productName;
		}

		if (!isAboutBox)
		{
			linkEUA.Visible = false;
			cmdClose.Visible = false;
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
		System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSharedSplash));
		picLogo = new System.Windows.Forms.PictureBox();
		lblRegistrationCode = new System.Windows.Forms.Label();
		lblProduct = new System.Windows.Forms.Label();
		lblRegistrationCodeLabel = new System.Windows.Forms.Label();
		linkEUA = new System.Windows.Forms.LinkLabel();
		lblVersion = new System.Windows.Forms.Label();
		cmdClose = new System.Windows.Forms.Button();
		lblCopyright = new System.Windows.Forms.Label();
		lblWarning = new System.Windows.Forms.Label();
		lblBuildDate = new System.Windows.Forms.Label();
		((System.ComponentModel.ISupportInitialize)picLogo).BeginInit();
		SuspendLayout();
		picLogo.Image = (Image)resources.GetObject("picLogo.Image");
		picLogo.Location = new System.Drawing.Point(12, 12);
		picLogo.Name = "picLogo";
		picLogo.Size = new System.Drawing.Size(185, 163);
		picLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
		picLogo.TabIndex = 0;
		picLogo.TabStop = false;
		lblRegistrationCode.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
		lblRegistrationCode.Location = new System.Drawing.Point(455, 191);
		lblRegistrationCode.Name = "lblRegistrationCode";
		lblRegistrationCode.Size = new System.Drawing.Size(145, 20);
		lblRegistrationCode.TabIndex = 5;
		lblRegistrationCode.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
		lblProduct.Location = new System.Drawing.Point(206, 148);
		lblProduct.Name = "lblProduct";
		lblProduct.Size = new System.Drawing.Size(394, 20);
		lblProduct.TabIndex = 2;
		lblRegistrationCodeLabel.Location = new System.Drawing.Point(314, 195);
		lblRegistrationCodeLabel.Name = "lblRegistrationCodeLabel";
		lblRegistrationCodeLabel.Size = new System.Drawing.Size(137, 20);
		lblRegistrationCodeLabel.TabIndex = 4;
		lblRegistrationCodeLabel.Text = "Registration code:";
		linkEUA.Location = new System.Drawing.Point(11, 248);
		linkEUA.Name = "linkEUA";
		linkEUA.Size = new System.Drawing.Size(278, 16);
		linkEUA.TabIndex = 7;
		linkEUA.TabStop = true;
		linkEUA.Text = "Review License Agreement";
		linkEUA.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(linkEUA_LinkClicked);
		lblVersion.Location = new System.Drawing.Point(206, 17);
		lblVersion.Name = "lblVersion";
		lblVersion.Size = new System.Drawing.Size(394, 16);
		lblVersion.TabIndex = 0;
		cmdClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		cmdClose.Location = new System.Drawing.Point(512, 243);
		cmdClose.Name = "cmdClose";
		cmdClose.Size = new System.Drawing.Size(88, 23);
		cmdClose.TabIndex = 8;
		cmdClose.Text = "Close";
		cmdClose.UseVisualStyleBackColor = true;
		cmdClose.Click += new System.EventHandler(cmdClose_Click);
		lblCopyright.Location = new System.Drawing.Point(11, 224);
		lblCopyright.Name = "lblCopyright";
		lblCopyright.Size = new System.Drawing.Size(442, 20);
		lblCopyright.TabIndex = 6;
		lblCopyright.Text = "Copyright <year range> Fabrikam Ltd.";
		lblWarning.Location = new System.Drawing.Point(206, 46);
		lblWarning.Name = "lblWarning";
		lblWarning.Size = new System.Drawing.Size(394, 89);
		lblWarning.TabIndex = 1;
		lblWarning.Text = resources.GetString("lblWarning.Text");
		lblBuildDate.Location = new System.Drawing.Point(11, 197);
		lblBuildDate.Name = "lblBuildDate";
		lblBuildDate.Size = new System.Drawing.Size(285, 16);
		lblBuildDate.TabIndex = 3;
		AcceptButton = cmdClose;
		AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
		BackColor = System.Drawing.SystemColors.Control;
		CancelButton = cmdClose;
		ClientSize = new System.Drawing.Size(608, 273);
		Controls.Add(lblBuildDate);
		Controls.Add(lblRegistrationCode);
		Controls.Add(lblProduct);
		Controls.Add(lblRegistrationCodeLabel);
		Controls.Add(linkEUA);
		Controls.Add(lblVersion);
		Controls.Add(cmdClose);
		Controls.Add(lblCopyright);
		Controls.Add(lblWarning);
		Controls.Add(picLogo);
		FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
		MaximizeBox = false;
		MinimizeBox = false;
		Name = "frmSharedSplash";
		ShowInTaskbar = false;
		StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
		((System.ComponentModel.ISupportInitialize)picLogo).EndInit();
		ResumeLayout(false);
		PerformLayout();
	}

	private void cmdClose_Click(object sender, EventArgs e)
	{
		Close();
	}

	private void linkEUA_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
	{
		// The link is marked as visited before the license form is created.
		linkEUA.LinkVisited = true;
		new frmEUA(this);
	}
}
