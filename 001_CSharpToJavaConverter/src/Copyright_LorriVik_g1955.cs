/*
 * Builds a fixed-size window showing an image and a _g593 control, serving either as a modal About
 * box or as a non-modal splash shown while the application loads. The constructor both lays the
 * form out and displays it, so creating an instance is enough to show it.
 */
using System; using System.Collections; using System.Collections.Generic; using System.Drawing; using System.IO; using System.Text; using System.Text.RegularExpressions; using System.Windows.Forms;

/// <summary>
/// Represents the SplashScreen for this application.
/// </summary>
internal class Copyright_LorriVik_g1955 : Form
{
    private System.Windows.Forms.PictureBox pictureBox1;
    private _g593 ctlSplash1;
    private System.ComponentModel.Container components;

    #region Windows Form Designer generated code

    internal Copyright_LorriVik_g1955(Form owner, bool isAbout, string details)
    {
        // This call is required by the Windows Form Designer.
        InitializeComponent();

        // The control receives this form, the mode and the details text before the form is shown.
        ctlSplash1.Copyright_LorriVik_g595(this, isAbout, details);

        if (isAbout)
        {
            this.Text = "About C# to Java Converter";
            TopMost = false;
            // ShowDialog blocks, so in About mode the constructor returns only after the user
            // closes the box.
            ShowDialog(owner);
        }
        else
        {
            this.Text = "Loading C# to Java Converter...";

            TopMost = true;
            ControlBox = false;

            Height = Height - ctlSplash1._g596;

            // Show is non-modal and Refresh paints at once, so the splash stays visible while the
            // caller keeps working on the same thread.
            Show();
            Refresh();
        }
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            if (components != null)
                components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Copyright_LorriVik_g1955));
        this.pictureBox1 = new System.Windows.Forms.PictureBox();
        this.ctlSplash1 = new _g593();
        ((System.ComponentModel.ISupportInitialize)this.pictureBox1).BeginInit();
        this.SuspendLayout();
        // 
        // pictureBox1
        // 
        this.pictureBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.pictureBox1.Image = (System.Drawing.Image)(resources.GetObject("pictureBox1.Image"));
        this.pictureBox1.Location = new System.Drawing.Point(8, 8);
        this.pictureBox1.Name = "pictureBox1";
        this.pictureBox1.Size = new System.Drawing.Size(456, 70);
        this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
        this.pictureBox1.TabIndex = 3;
        this.pictureBox1.TabStop = false;
        // 
        // ctlSplash1
        // 
        this.ctlSplash1.Location = new System.Drawing.Point(8, 84);
        this.ctlSplash1.Name = "ctlSplash1";
        this.ctlSplash1.Size = new System.Drawing.Size(456, 202);
        this.ctlSplash1.TabIndex = 4;
        // 
        // frmSplash
        // 
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
        this.BackColor = System.Drawing.SystemColors.Control;
        this.ClientSize = new System.Drawing.Size(473, 288);
        this.Controls.Add(this.ctlSplash1);
        this.Controls.Add(this.pictureBox1);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "frmSplash";
        this.ShowInTaskbar = false;
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
        this.Text = "C# to Java Converter";
        ((System.ComponentModel.ISupportInitialize)this.pictureBox1).EndInit();
        this.ResumeLayout(false);
        this.PerformLayout();
    }

    #endregion

}
