/*
 * Edits Java package naming and output file layout in JavaTargetOptions. The constructor loads the
 * stored values, and SaveOptions trims the text fields and writes everything back. The
 * folder-structure checkbox is enabled only while file-per-type is checked, and it follows that
 * box whenever it is toggled.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

internal class ctlJavaTargetPackageAndFileOptions : UserControl
{
	GroupBox groupBox5;
	private TextBox txtPackagePrefix;
	private Label label1;
	private CheckBox chkPackageLowerCase;
	private CheckBox chkBaseOutputFolderStructureOnPackageStructure;
	private CheckBox chkFilePerType;
	private TextBox txtPackageNameIfNoNamespaces;
	private Label label2;
	private System.ComponentModel.IContainer components;
	public ctlJavaTargetPackageAndFileOptions()
	{
		InitializeComponent();
		chkPackageLowerCase.Checked = JavaTargetOptions.PackagesLowercase;
		txtPackagePrefix.Text = JavaTargetOptions.PackagesPrefix;
		txtPackageNameIfNoNamespaces.Text = JavaTargetOptions.PackageNameIfNoNamespace;
		chkFilePerType.Checked = JavaTargetOptions.FilePerType;
		// This is assigned after chkFilePerType. If that assignment raised CheckedChanged and
		// copied its value here, the stored value still wins.
		chkBaseOutputFolderStructureOnPackageStructure.Checked = JavaTargetOptions.BaseOutputFolderStructureOnPackageStructureKey;

		// This is needed when file-per-type loads unchecked. In that case no CheckedChanged fires,
		// so the folder box would otherwise stay enabled.
		UpdateFolderStructureOption();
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
		groupBox5 = new GroupBox();
		txtPackageNameIfNoNamespaces = new TextBox();
		label2 = new Label();
		txtPackagePrefix = new TextBox();
		label1 = new Label();
		chkPackageLowerCase = new System.Windows.Forms.CheckBox();
		chkBaseOutputFolderStructureOnPackageStructure = new System.Windows.Forms.CheckBox();
		chkFilePerType = new System.Windows.Forms.CheckBox();
		groupBox5.SuspendLayout();
		SuspendLayout();
		// 
		// groupBox5
		// 
		groupBox5.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right));
		groupBox5.Controls.Add(txtPackageNameIfNoNamespaces);
		groupBox5.Controls.Add(label2);
		groupBox5.Controls.Add(txtPackagePrefix);
		groupBox5.Controls.Add(label1);
		groupBox5.Controls.Add(chkPackageLowerCase);
		groupBox5.Location = new Point(3, 3);
		groupBox5.Name = "groupBox5";
		groupBox5.Size = new Size(472, 102);
		groupBox5.TabIndex = 0;
		groupBox5.TabStop = false;
		groupBox5.Text = "Package Naming";
		// 
		// txtPackageNameIfNoNamespaces
		// 
		txtPackageNameIfNoNamespaces.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right));
		txtPackageNameIfNoNamespaces.Location = new Point(268, 72);
		txtPackageNameIfNoNamespaces.Name = "txtPackageNameIfNoNamespaces";
		txtPackageNameIfNoNamespaces.Size = new Size(194, 20);
		txtPackageNameIfNoNamespaces.TabIndex = 4;
		// 
		// label2
		// 
		label2.Location = new Point(12, 75);
		label2.Name = "label2";
		label2.Size = new Size(256, 20);
		label2.TabIndex = 3;
		label2.Text = "Package name if no namespaces found:";
		// 
		// txtPackagePrefix
		// 
		txtPackagePrefix.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right));
		txtPackagePrefix.Location = new Point(268, 46);
		txtPackagePrefix.Name = "txtPackagePrefix";
		txtPackagePrefix.Size = new Size(194, 20);
		txtPackagePrefix.TabIndex = 2;
		// 
		// label1
		// 
		label1.Location = new Point(12, 49);
		label1.Name = "label1";
		label1.Size = new Size(171, 20);
		label1.TabIndex = 1;
		label1.Text = "Added prefix qualifier:";
		// 
		// chkPackageLowerCase
		// 
		chkPackageLowerCase.Location = new Point(15, 22);
		chkPackageLowerCase.Name = "chkPackageLowerCase";
		chkPackageLowerCase.Size = new Size(211, 20);
		chkPackageLowerCase.TabIndex = 0;
		chkPackageLowerCase.Text = "Use lowercase namespace";
		chkPackageLowerCase.UseMnemonic = false;
		// 
		// chkBaseOutputFolderStructureOnPackageStructure
		// 
		chkBaseOutputFolderStructureOnPackageStructure.Location = new Point(5, 140);
		chkBaseOutputFolderStructureOnPackageStructure.Name = "chkBaseOutputFolderStructureOnPackageStructure";
		chkBaseOutputFolderStructureOnPackageStructure.Size = new Size(470, 20);
		chkBaseOutputFolderStructureOnPackageStructure.TabIndex = 2;
		chkBaseOutputFolderStructureOnPackageStructure.Text = "Base output folder structure on package structure (standard Java practice)";
		// 
		// chkFilePerType
		// 
		chkFilePerType.Location = new Point(5, 114);
		chkFilePerType.Name = "chkFilePerType";
		chkFilePerType.Size = new Size(470, 20);
		chkFilePerType.TabIndex = 1;
		chkFilePerType.Text = "Place types in separate files named after the type (standard Java practice)";
		chkFilePerType.CheckedChanged += new EventHandler(chkFilePerType_CheckedChanged);
		// 
		// ctlJavaTargetPackageAndFileOptions
		// 
		AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
		Controls.Add(chkBaseOutputFolderStructureOnPackageStructure);
		Controls.Add(chkFilePerType);
		Controls.Add(groupBox5);
		Name = "ctlJavaTargetPackageAndFileOptions";
		Size = new Size(481, 170);
		groupBox5.ResumeLayout(false);
		groupBox5.PerformLayout();
		ResumeLayout(false);
	}
	public void SaveOptions()
	{
		JavaTargetOptions.PackagesLowercase = chkPackageLowerCase.Checked;
		// Spaces are trimmed first, then trailing dots, so " org.demo. " becomes "org.demo" and
		// "org.." becomes "org".
		JavaTargetOptions.PackagesPrefix = txtPackagePrefix.Text.Trim().TrimEnd(new char[1] { '.' });
		JavaTargetOptions.PackageNameIfNoNamespace = txtPackageNameIfNoNamespaces.Text.Trim();
		JavaTargetOptions.FilePerType = chkFilePerType.Checked;
		JavaTargetOptions.BaseOutputFolderStructureOnPackageStructureKey = chkBaseOutputFolderStructureOnPackageStructure.Checked;
	}

	private void UpdateFolderStructureOption()
	{
		chkBaseOutputFolderStructureOnPackageStructure.Enabled = chkFilePerType.Checked;
	}

	private void chkFilePerType_CheckedChanged(object sender, EventArgs e)
	{
		UpdateFolderStructureOption();
		// Toggling file-per-type resets the folder option to match, so unchecking it also clears
		// that choice.
		chkBaseOutputFolderStructureOnPackageStructure.Checked = chkFilePerType.Checked;
	}
}
