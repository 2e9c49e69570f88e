using System;

internal class frmPackageAndFileOptions : System.Windows.Forms.Form {
	private System.Windows.Forms.CheckBox chkApplyRenamingToCustomAssemblies;
	private System.Windows.Forms.TextBox txtPackageNameIfNoNamespaces;
	private System.Windows.Forms.Label label2;
	private System.ComponentModel.IContainer components;
	private System.Windows.Forms.CheckBox chkShowOriginalFileNameForTypesAndMethodDefinitions;
	private System.Windows.Forms.CheckBox chkBaseOutputFolderStructureOnPackageStructure;
	private System.Windows.Forms.CheckBox chkFilePerType;
	private System.Windows.Forms.GroupBox grpPackageRenaming;
	private System.Windows.Forms.TextBox txtPackagePrefix;
	private System.Windows.Forms.Label label1;
	private System.Windows.Forms.CheckBox chkPackageLowerCase;
	private System.Windows.Forms.Button cmdCancel;
	private System.Windows.Forms.Button cmdOK;
	public frmPackageAndFileOptions() {
		InitializeComponent();
		txtPackageNameIfNoNamespaces.Text = JavaTargetOptions.PackageNameIfNoNamespace;
		chkFilePerType.Checked = JavaTargetOptions.CreateOneFilePerType;
		chkBaseOutputFolderStructureOnPackageStructure.Checked = JavaTargetOptions.BaseOutputFolderStructureOnPackageStructureKey;
		chkFilePerType_CheckedChanged(null, EventArgs.Empty);
		chkPackageLowerCase.Checked = JavaTargetOptions.LowerCaseNamespacesWhenTranslating;
		txtPackagePrefix.Text = JavaTargetOptions.PackagesPrefix;
		chkShowOriginalFileNameForTypesAndMethodDefinitions.Visible = false;
		chkApplyRenamingToCustomAssemblies.Checked = JavaTargetOptions.ApplyRenamingToReferencedNonSystemAssemblies;
		int diff = chkShowOriginalFileNameForTypesAndMethodDefinitions.Height;
		grpPackageRenaming.Top -= diff;
		cmdCancel.Top -= diff;
		cmdOK.Top -= diff;
		Height -= diff;
	}
	private void chkFilePerType_CheckedChanged(object sender, EventArgs e) {
		chkBaseOutputFolderStructureOnPackageStructure.Enabled = chkFilePerType.Checked;
	}
	private void frmPackageAndFileOptions_HelpButtonClicked(object sender, System.ComponentModel.CancelEventArgs e) {
		JavaTranslator.openURL(JavaTranslator.WebsiteHelpURL + "#package-and-file-options");
		e.Cancel = true;
	}
	private void cmdOK_Click(object sender, EventArgs e) {
		String oldPackagesPrefix = JavaTargetOptions.PackagesPrefix;
		JavaTargetOptions.PackageNameIfNoNamespace = txtPackageNameIfNoNamespaces.Text.Trim().TrimEnd('.');
		JavaTargetOptions.CreateOneFilePerType = chkFilePerType.Checked;
		JavaTargetOptions.BaseOutputFolderStructureOnPackageStructureKey = chkBaseOutputFolderStructureOnPackageStructure.Checked;
		JavaTargetOptions.ApplyRenamingToReferencedNonSystemAssemblies = chkApplyRenamingToCustomAssemblies.Checked;
		JavaTargetOptions.LowerCaseNamespacesWhenTranslating = chkPackageLowerCase.Checked;
		JavaTargetOptions.PackagesPrefix = txtPackagePrefix.Text.Trim().TrimEnd('.');
		if (oldPackagesPrefix != JavaTargetOptions.PackagesPrefix) {
			ConversionForm.RemoveTrees();
		}
		DialogResult = System.Windows.Forms.DialogResult.OK;
		Close();
	}
	private void cmdCancel_Click(object sender, EventArgs e) {
		Close();
	}
	private void chkFilePerType_Click(object sender, EventArgs e) {
		chkFilePerType_CheckedChanged(null, EventArgs.Empty);
		this.chkBaseOutputFolderStructureOnPackageStructure.Checked = this.chkFilePerType.Checked;
	}
	protected override void Dispose(bool disposing) {
		if (disposing && (components != null)) {
			components.Dispose();
		}
		base.Dispose(disposing);
	}
	private void InitializeComponent() {
		this.chkShowOriginalFileNameForTypesAndMethodDefinitions = new System.Windows.Forms.CheckBox();
		this.chkBaseOutputFolderStructureOnPackageStructure = new System.Windows.Forms.CheckBox();
		this.chkFilePerType = new System.Windows.Forms.CheckBox();
		this.grpPackageRenaming = new System.Windows.Forms.GroupBox();
		this.chkApplyRenamingToCustomAssemblies = new System.Windows.Forms.CheckBox();
		this.txtPackagePrefix = new System.Windows.Forms.TextBox();
		this.label1 = new System.Windows.Forms.Label();
		this.chkPackageLowerCase = new System.Windows.Forms.CheckBox();
		this.cmdCancel = new System.Windows.Forms.Button();
		this.cmdOK = new System.Windows.Forms.Button();
		this.txtPackageNameIfNoNamespaces = new System.Windows.Forms.TextBox();
		this.label2 = new System.Windows.Forms.Label();
		this.grpPackageRenaming.SuspendLayout();
		this.SuspendLayout();
		// chkShowOriginalFileNameForTypesAndMethodDefinitions
		this.chkShowOriginalFileNameForTypesAndMethodDefinitions.Location = new System.Drawing.Point(12, 87);
		this.chkShowOriginalFileNameForTypesAndMethodDefinitions.Name = "chkShowOriginalFileNameForTypesAndMethodDefinitions";
		this.chkShowOriginalFileNameForTypesAndMethodDefinitions.Size = new System.Drawing.Size(516, 21);
		this.chkShowOriginalFileNameForTypesAndMethodDefinitions.TabIndex = 5;
		this.chkShowOriginalFileNameForTypesAndMethodDefinitions.Text = "Show the original file name for types and method definitions";
		this.chkShowOriginalFileNameForTypesAndMethodDefinitions.UseVisualStyleBackColor = true;
		// chkBaseOutputFolderStructureOnPackageStructure
		this.chkBaseOutputFolderStructureOnPackageStructure.Location = new System.Drawing.Point(12, 65);
		this.chkBaseOutputFolderStructureOnPackageStructure.Name = "chkBaseOutputFolderStructureOnPackageStructure";
		this.chkBaseOutputFolderStructureOnPackageStructure.Size = new System.Drawing.Size(571, 21);
		this.chkBaseOutputFolderStructureOnPackageStructure.TabIndex = 4;
		this.chkBaseOutputFolderStructureOnPackageStructure.Text = "Base output folder structure on package structure (standard Java practice)";
		this.chkBaseOutputFolderStructureOnPackageStructure.UseVisualStyleBackColor = true;
		// chkFilePerType
		this.chkFilePerType.Location = new System.Drawing.Point(12, 43);
		this.chkFilePerType.Name = "chkFilePerType";
		this.chkFilePerType.Size = new System.Drawing.Size(571, 21);
		this.chkFilePerType.TabIndex = 3;
		this.chkFilePerType.Text = "Place types in separate files named after the type (standard Java practice)";
		this.chkFilePerType.UseVisualStyleBackColor = true;
		this.chkFilePerType.CheckedChanged += new System.EventHandler(this.chkFilePerType_Click);
		// grpPackageRenaming
		this.grpPackageRenaming.BackColor = System.Drawing.Color.Transparent;
		this.grpPackageRenaming.Controls.Add(this.chkApplyRenamingToCustomAssemblies);
		this.grpPackageRenaming.Controls.Add(this.txtPackagePrefix);
		this.grpPackageRenaming.Controls.Add(this.label1);
		this.grpPackageRenaming.Controls.Add(this.chkPackageLowerCase);
		this.grpPackageRenaming.Location = new System.Drawing.Point(12, 124);
		this.grpPackageRenaming.Name = "grpPackageRenaming";
		this.grpPackageRenaming.Size = new System.Drawing.Size(571, 108);
		this.grpPackageRenaming.TabIndex = 6;
		this.grpPackageRenaming.TabStop = false;
		this.grpPackageRenaming.Text = "Package renaming";
		// chkApplyRenamingToCustomAssemblies
		this.chkApplyRenamingToCustomAssemblies.Location = new System.Drawing.Point(15, 75);
		this.chkApplyRenamingToCustomAssemblies.Name = "chkApplyRenamingToCustomAssemblies";
		this.chkApplyRenamingToCustomAssemblies.Size = new System.Drawing.Size(546, 21);
		this.chkApplyRenamingToCustomAssemblies.TabIndex = 3;
		this.chkApplyRenamingToCustomAssemblies.Text = "Apply to namespaces in referenced non-system assemblies";
		this.chkApplyRenamingToCustomAssemblies.UseMnemonic = false;
		this.chkApplyRenamingToCustomAssemblies.UseVisualStyleBackColor = true;
		// txtPackagePrefix
		this.txtPackagePrefix.Location = new System.Drawing.Point(341, 47);
		this.txtPackagePrefix.Name = "txtPackagePrefix";
		this.txtPackagePrefix.Size = new System.Drawing.Size(220, 22);
		this.txtPackagePrefix.TabIndex = 2;
		// label1
		this.label1.Location = new System.Drawing.Point(12, 49);
		this.label1.Name = "label1";
		this.label1.Size = new System.Drawing.Size(235, 17);
		this.label1.TabIndex = 1;
		this.label1.Text = "Added prefix qualifier:";
		// chkPackageLowerCase
		this.chkPackageLowerCase.Location = new System.Drawing.Point(15, 22);
		this.chkPackageLowerCase.Name = "chkPackageLowerCase";
		this.chkPackageLowerCase.Size = new System.Drawing.Size(358, 21);
		this.chkPackageLowerCase.TabIndex = 0;
		this.chkPackageLowerCase.Text = "Change namespaces to lower case";
		this.chkPackageLowerCase.UseMnemonic = false;
		this.chkPackageLowerCase.UseVisualStyleBackColor = true;
		// cmdCancel
		this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		this.cmdCancel.Location = new System.Drawing.Point(508, 247);
		this.cmdCancel.Name = "cmdCancel";
		this.cmdCancel.Size = new System.Drawing.Size(75, 23);
		this.cmdCancel.TabIndex = 8;
		this.cmdCancel.Text = "Cancel";
		this.cmdCancel.UseVisualStyleBackColor = true;
		this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
		// cmdOK
		this.cmdOK.Location = new System.Drawing.Point(428, 247);
		this.cmdOK.Name = "cmdOK";
		this.cmdOK.Size = new System.Drawing.Size(75, 23);
		this.cmdOK.TabIndex = 7;
		this.cmdOK.Text = "OK";
		this.cmdOK.UseVisualStyleBackColor = true;
		this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
		// txtPackageNameIfNoNamespaces
		this.txtPackageNameIfNoNamespaces.Location = new System.Drawing.Point(353, 10);
		this.txtPackageNameIfNoNamespaces.Name = "txtPackageNameIfNoNamespaces";
		this.txtPackageNameIfNoNamespaces.Size = new System.Drawing.Size(230, 22);
		this.txtPackageNameIfNoNamespaces.TabIndex = 2;
		// label2
		this.label2.Location = new System.Drawing.Point(12, 12);
		this.label2.Name = "label2";
		this.label2.Size = new System.Drawing.Size(335, 17);
		this.label2.TabIndex = 1;
		this.label2.Text = "Package name if namespace is absent:";
		// frmPackageAndFileOptions
		this.AcceptButton = this.cmdOK;
		this.AutoScaleDimensions = new System.Drawing.SizeF(120F, 120F);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
		this.BackColor = System.Drawing.SystemColors.Control;
		this.CancelButton = this.cmdCancel;
		this.ClientSize = new System.Drawing.Size(595, 282);
		this.Controls.Add(this.txtPackageNameIfNoNamespaces);
		this.Controls.Add(this.label2);
		this.Controls.Add(this.cmdCancel);
		this.Controls.Add(this.cmdOK);
		this.Controls.Add(this.chkBaseOutputFolderStructureOnPackageStructure);
		this.Controls.Add(this.chkFilePerType);
		this.Controls.Add(this.grpPackageRenaming);
		this.Controls.Add(this.chkShowOriginalFileNameForTypesAndMethodDefinitions);
		this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
		this.HelpButton = true;
		this.MaximizeBox = false;
		this.MinimizeBox = false;
		this.Name = "frmPackageAndFileOptions";
		this.ShowIcon = false;
		this.ShowInTaskbar = false;
		this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
		this.Text = "Package & File Options";
		this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.frmPackageAndFileOptions_HelpButtonClicked);
		this.grpPackageRenaming.ResumeLayout(false);
		this.grpPackageRenaming.PerformLayout();
		this.ResumeLayout(false);
		this.PerformLayout();
	}
}
