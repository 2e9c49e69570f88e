/*
 * Shows three checkboxes for Java 7 conversion features, bound to JavaTargetOptions. LoadOptions
 * copies the stored flags in and SaveOptions writes them back.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

internal class ctlJava7Options : UserControl
{
	GroupBox groupBox3;
	private CheckBox chkAutomaticResourceManagement;
	private CheckBox chkGenericTypeInference;
	private System.Windows.Forms.CheckBox chkSwitchOnStrings;
	private System.ComponentModel.IContainer components;

	public ctlJava7Options()
	{
		InitializeComponent();
	}

	/// <summary>
	/// The constructor loads nothing, so the host must call this before showing the control.
	/// Otherwise every box shows its unchecked default.
	/// </summary>
	public void LoadOptions()
	{
		chkSwitchOnStrings.Checked = JavaTargetOptions.SwitchOnStrings;
		chkGenericTypeInference.Checked = JavaTargetOptions.GenericTypeInference;
		chkAutomaticResourceManagement.Checked = JavaTargetOptions.AutoResourceManagement;
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing)
			if (components != null)
				components.Dispose();
		base.Dispose(disposing);
	}
	private void InitializeComponent()
	{
		groupBox3 = new GroupBox();
		chkAutomaticResourceManagement = new System.Windows.Forms.CheckBox();
		chkGenericTypeInference = new System.Windows.Forms.CheckBox();
		chkSwitchOnStrings = new System.Windows.Forms.CheckBox();
		groupBox3.SuspendLayout();
		SuspendLayout();
		// 
		// groupBox3
		// 
		groupBox3.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right));
		groupBox3.Controls.Add(chkAutomaticResourceManagement);
		groupBox3.Controls.Add(chkGenericTypeInference);
		groupBox3.Controls.Add(chkSwitchOnStrings);
		groupBox3.Location = new Point(3, 3);
		groupBox3.Name = "groupBox3";
		groupBox3.Size = new Size(331, 88);
		groupBox3.TabIndex = 3;
		groupBox3.TabStop = false;
		groupBox3.Text = "Java 7 Features";
		// 
		// chkAutomaticResourceManagement
		// 
		chkAutomaticResourceManagement.Location = new Point(11, 59);
		chkAutomaticResourceManagement.Name = "chkAutomaticResourceManagement";
		chkAutomaticResourceManagement.Size = new Size(317, 20);
		chkAutomaticResourceManagement.TabIndex = 2;
		chkAutomaticResourceManagement.Text = "Convert 'using' blocks to automatic resource mgt.";
		chkAutomaticResourceManagement.UseMnemonic = false;
		// 
		// chkGenericTypeInference
		// 
		chkGenericTypeInference.Location = new Point(11, 39);
		chkGenericTypeInference.Name = "chkGenericTypeInference";
		chkGenericTypeInference.Size = new Size(313, 20);
		chkGenericTypeInference.TabIndex = 1;
		chkGenericTypeInference.Text = "Use generic type inference (diamond syntax)";
		chkGenericTypeInference.UseMnemonic = false;
		// 
		// chkSwitchOnStrings
		// 
		chkSwitchOnStrings.Location = new Point(11, 19);
		chkSwitchOnStrings.Name = "chkSwitchOnStrings";
		chkSwitchOnStrings.Size = new Size(222, 20);
		chkSwitchOnStrings.TabIndex = 0;
		chkSwitchOnStrings.Text = "Allow switch on strings";
		chkSwitchOnStrings.UseMnemonic = false;
		// 
		// ctlJava7Options
		// 
		AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
		Controls.Add(groupBox3);
		Name = "ctlJava7Options";
		Size = new Size(337, 94);
		groupBox3.ResumeLayout(false);
		ResumeLayout(false);
	}
    public void SaveOptions()
    {
        JavaTargetOptions.SwitchOnStrings = chkSwitchOnStrings.Checked;
		JavaTargetOptions.GenericTypeInference = chkGenericTypeInference.Checked;
		JavaTargetOptions.AutoResourceManagement = chkAutomaticResourceManagement.Checked;

    }

}
