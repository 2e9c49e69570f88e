using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

internal partial class ctlBrowseConvertProgress : System.Windows.Forms.UserControl
{

#region Windows Form Designer generated code
	private void InitializeComponent()
	{
		this.components = new System.ComponentModel.Container();
		this.cmdConvert = new System.Windows.Forms.Button();
		this.txtSource = new System.Windows.Forms.TextBox();
		this.txtTarget = new System.Windows.Forms.TextBox();
		this.lblFile = new System.Windows.Forms.Label();
		this.lblProgress = new System.Windows.Forms.Label();
		this.cmdTargetBrowse = new System.Windows.Forms.Button();
		this.cmdSourceBrowse = new System.Windows.Forms.Button();
		this.prgProgress = new System.Windows.Forms.ProgressBar();
		this.lblTarget = new System.Windows.Forms.Label();
		this.lblSource = new System.Windows.Forms.Label();
		this.ToolTip1 = new System.Windows.Forms.ToolTip(this.components);
		this.lblPass = new System.Windows.Forms.Label();
		this.cmdCancel = new System.Windows.Forms.Button();
		this.SuspendLayout();
		//
		//cmdConvert
		//
		this.cmdConvert.Anchor = (System.Windows.Forms.AnchorStyles)(AnchorStyles.Top | AnchorStyles.Right);
		this.cmdConvert.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
		this.cmdConvert.Location = new System.Drawing.Point(658, 57);
		this.cmdConvert.Name = "cmdConvert";
		this.cmdConvert.Size = new System.Drawing.Size(64, 23);
		this.cmdConvert.TabIndex = 8;
		this.cmdConvert.Text = "Con&vert";
		this.cmdConvert.Click += new System.EventHandler(this.cmdConvert_Click);
		//
		//txtSource
		//
		this.txtSource.Anchor = (System.Windows.Forms.AnchorStyles)(AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
		this.txtSource.Location = new System.Drawing.Point(127, 3);
		this.txtSource.Name = "txtSource";
		this.txtSource.Size = new System.Drawing.Size(524, 20);
		this.txtSource.TabIndex = 1;
		this.txtSource.Enter += new System.EventHandler(this.txtSource_Enter);
		//
		//txtTarget
		//
		this.txtTarget.Anchor = (System.Windows.Forms.AnchorStyles)(AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
		this.txtTarget.Location = new System.Drawing.Point(127, 31);
		this.txtTarget.Name = "txtTarget";
		this.txtTarget.Size = new System.Drawing.Size(524, 20);
		this.txtTarget.TabIndex = 4;
		this.txtTarget.DoubleClick += new System.EventHandler(this.txtTarget_DoubleClick);
		this.txtTarget.Enter += new System.EventHandler(this.txtTarget_Enter);
		//
		//lblFile
		//
		this.lblFile.Anchor = (System.Windows.Forms.AnchorStyles)(AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
		this.lblFile.Location = new System.Drawing.Point(127, 87);
		this.lblFile.Name = "lblFile";
		this.lblFile.Size = new System.Drawing.Size(524, 16);
		this.lblFile.TabIndex = 10;
		this.lblFile.TextAlign = System.Drawing.ContentAlignment.TopRight;
		//
		//lblProgress
		//
		this.lblProgress.Location = new System.Drawing.Point(3, 63);
		this.lblProgress.Name = "lblProgress";
		this.lblProgress.Size = new System.Drawing.Size(112, 18);
		this.lblProgress.TabIndex = 6;
		this.lblProgress.Text = "Progress:";
		//
		//cmdTargetBrowse
		//
		this.cmdTargetBrowse.Anchor = (System.Windows.Forms.AnchorStyles)(AnchorStyles.Top | AnchorStyles.Right);
		this.cmdTargetBrowse.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
		this.cmdTargetBrowse.Location = new System.Drawing.Point(658, 29);
		this.cmdTargetBrowse.Name = "cmdTargetBrowse";
		this.cmdTargetBrowse.Size = new System.Drawing.Size(64, 23);
		this.cmdTargetBrowse.TabIndex = 5;
		this.cmdTargetBrowse.Text = "B&rowse...";
		this.cmdTargetBrowse.Click += new System.EventHandler(this.cmdTargetBrowse_Click);
		//
		//cmdSourceBrowse
		//
		this.cmdSourceBrowse.Anchor = (System.Windows.Forms.AnchorStyles)(AnchorStyles.Top | AnchorStyles.Right);
		this.cmdSourceBrowse.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
		this.cmdSourceBrowse.Location = new System.Drawing.Point(658, 1);
		this.cmdSourceBrowse.Name = "cmdSourceBrowse";
		this.cmdSourceBrowse.Size = new System.Drawing.Size(64, 23);
		this.cmdSourceBrowse.TabIndex = 2;
		this.cmdSourceBrowse.Text = "&Browse...";
		this.cmdSourceBrowse.UseVisualStyleBackColor = false;
		this.cmdSourceBrowse.Click += new System.EventHandler(this.cmdSourceBrowse_Click);
		//
		//prgProgress
		//
		this.prgProgress.Anchor = (System.Windows.Forms.AnchorStyles)(AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
		this.prgProgress.Location = new System.Drawing.Point(127, 59);
		this.prgProgress.Name = "prgProgress";
		this.prgProgress.Size = new System.Drawing.Size(524, 22);
		this.prgProgress.TabIndex = 7;
		//
		//lblTarget
		//
		this.lblTarget.Location = new System.Drawing.Point(3, 35);
		this.lblTarget.Name = "lblTarget";
		this.lblTarget.Size = new System.Drawing.Size(124, 18);
		this.lblTarget.TabIndex = 3;
		this.lblTarget.Text = "<target>";
		//
		//lblSource
		//
		this.lblSource.Location = new System.Drawing.Point(3, 7);
		this.lblSource.Name = "lblSource";
		this.lblSource.Size = new System.Drawing.Size(124, 18);
		this.lblSource.TabIndex = 0;
		this.lblSource.Text = "<source>";
		//
		//lblPass
		//
		this.lblPass.Location = new System.Drawing.Point(3, 87);
		this.lblPass.Name = "lblPass";
		this.lblPass.Size = new System.Drawing.Size(124, 18);
		this.lblPass.TabIndex = 9;
		//
		//cmdCancel
		//
		this.cmdCancel.Anchor = (System.Windows.Forms.AnchorStyles)(AnchorStyles.Top | AnchorStyles.Right);
		this.cmdCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
		this.cmdCancel.Location = new System.Drawing.Point(658, 82);
		this.cmdCancel.Name = "cmdCancel";
		this.cmdCancel.Size = new System.Drawing.Size(64, 23);
		this.cmdCancel.TabIndex = 11;
		this.cmdCancel.Text = "Cancel";
		this.cmdCancel.Visible = false;
		this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
		//
		//ctlBrowseConvertProgress
		//
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
		this.Controls.Add(this.cmdCancel);
		this.Controls.Add(this.lblPass);
		this.Controls.Add(this.cmdConvert);
		this.Controls.Add(this.txtSource);
		this.Controls.Add(this.txtTarget);
		this.Controls.Add(this.lblFile);
		this.Controls.Add(this.lblProgress);
		this.Controls.Add(this.cmdTargetBrowse);
		this.Controls.Add(this.cmdSourceBrowse);
		this.Controls.Add(this.prgProgress);
		this.Controls.Add(this.lblTarget);
		this.Controls.Add(this.lblSource);
		this.Name = "ctlBrowseConvertProgress";
		this.Size = new System.Drawing.Size(725, 107);
		this.ResumeLayout(false);
		this.PerformLayout();
	}
#endregion

	private System.Windows.Forms.Button cmdConvert;
	private System.Windows.Forms.TextBox txtSource;
	private System.Windows.Forms.TextBox txtTarget;
	private System.Windows.Forms.Label lblFile;
	private System.Windows.Forms.Label lblProgress;
	private System.Windows.Forms.Button cmdTargetBrowse;
	private System.Windows.Forms.Button cmdSourceBrowse;
	private System.Windows.Forms.ProgressBar prgProgress;
	private System.Windows.Forms.Label lblTarget;
	private System.Windows.Forms.Label lblSource;
	private System.Windows.Forms.ToolTip ToolTip1;
	private System.Windows.Forms.Label lblPass;
	private System.Windows.Forms.Button cmdCancel;
	private System.ComponentModel.IContainer components;
}
