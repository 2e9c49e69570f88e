/*
 * A fixed-size dialog that shows an image above a ctlSplash control, either as an About box or as
 * a loading screen. The constructor builds the controls, initializes the splash control, and then
 * shows the form modally or without a control box.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

internal class SplashForm : Form
{
	private PictureBox pictureBox1;
	private ctlSplash ctlSplash1;
	private Container components;

	internal SplashForm(Form owner, bool isAbout, string programName)
	{
		InitializeComponent();

		ctlSplash1.Initialize(this, isAbout, programName);

		if (isAbout) // About
		{
			this.Text = "About C# to Java Converter";
			this.TopMost = false;
			// ShowDialog blocks, so the constructor does not return until the About box is closed.
			this.ShowDialog(owner);
		}
		else // progress bar
		{
			this.Text = "Loading C# to Java Converter...";
			this.TopMost = true;
			this.ControlBox = false;
			// In the loading screen the height shrinks by the splash control's OK-button height.
			this.Height -= ctlSplash1.OkButtonHeight;
			this.Show();
			this.Refresh();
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
		ComponentResourceManager resources = new ComponentResourceManager(typeof(SplashForm));
		this.pictureBox1 = new PictureBox();
		this.ctlSplash1 = new ctlSplash();
		((ISupportInitialize)this.pictureBox1).BeginInit();
		this.SuspendLayout();
		//
		// pictureBox1
		//
		this.pictureBox1.BorderStyle = BorderStyle.FixedSingle;
		this.pictureBox1.Image = (Image)resources.GetObject("pictureBox1.Image");
		this.pictureBox1.Location = new Point(8, 8);
		this.pictureBox1.Name = "pictureBox1";
		this.pictureBox1.Size = new Size(456, 70);
		this.pictureBox1.SizeMode = PictureBoxSizeMode.AutoSize;
		this.pictureBox1.TabIndex = 3;
		this.pictureBox1.TabStop = false;
		//
		// ctlSplash1
		//
		this.ctlSplash1.Location = new Point(8, 84);
		this.ctlSplash1.Name = "ctlSplash1";
		this.ctlSplash1.Size = new Size(456, 202);
		this.ctlSplash1.TabIndex = 4;
		//
		// frmSplash
		//
		this.AutoScaleMode = AutoScaleMode.None;
		this.BackColor = SystemColors.Control;
		this.ClientSize = new Size(473, 288);
		this.Controls.Add(this.ctlSplash1);
		this.Controls.Add(this.pictureBox1);
		this.FormBorderStyle = FormBorderStyle.FixedDialog;
		this.MaximizeBox = false;
		this.MinimizeBox = false;
		this.Name = "frmSplash";
		this.ShowInTaskbar = false;
		this.StartPosition = FormStartPosition.CenterScreen;
		this.Text = "C# to Java Converter";
		((ISupportInitialize)this.pictureBox1).EndInit();
		this.ResumeLayout(false);
		this.PerformLayout();
	}
}
