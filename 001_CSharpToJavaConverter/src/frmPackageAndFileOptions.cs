/// <summary>
/// Dialog that loads the Java target's package and file settings from JavaTargetCommonOptions into
/// its controls and writes them back only when OK is clicked. The constructor copies each stored
/// value into a control, then hides one checkbox and moves the lower controls and the form up to
/// close the gap it leaves. OK trims both text entries, stores every value, and resets
/// TargetSnippets when the package prefix changed. Cancel closes without writing anything.
/// </summary>
internal class frmPackageAndFileOptions : System.Windows.Forms.Form {
    private System.Windows.Forms.CheckBox chkApplyRenamingToCustomAssemblies;
    private System.Windows.Forms.TextBox   txtPackageNameIfNoNamespaces;
    private System.Windows.Forms.Label label2;
    private System.ComponentModel.IContainer components = null;
    private System.Windows.Forms.LinkLabel linkPackageAndFileOptions;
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
        //This call is required by the Windows Form Designer.
        InitializeComponent();

        //Add any initialization after the InitializeComponent() call
        AppUI.SetupHelpLink(linkPackageAndFileOptions, this);
        txtPackageNameIfNoNamespaces.Text = JavaTargetCommonOptions.PackageNameIfNoNamespaces;
        chkFilePerType.Checked = JavaTargetCommonOptions.UseSingleFileKey;
        // This runs after chkFilePerType is set because that assignment can fire
        // chkFilePerType_CheckedChanged, which copies its state onto this checkbox; writing the
        // stored value afterwards keeps it.
        chkBaseOutputFolderStructureOnPackageStructure.Checked = JavaTargetCommonOptions.BaseOutputFolderStructureOnPackageStructureKey;
        UpdateControlStates();
        chkPackageLowerCase.Checked = JavaTargetCommonOptions.LowCaseForFilesAndNamespacesKey;
        txtPackagePrefix.Text = JavaTargetCommonOptions.PackagesPrefix;

        chkShowOriginalFileNameForTypesAndMethodDefinitions.Visible = false;

        chkApplyRenamingToCustomAssemblies.Checked = JavaTargetCommonOptions.ApplyToOtherAssembliesKey;

        // The hidden checkbox still holds its row, so the group box, both buttons and the form
        // move up by its height; with the designer's 20 pixels the group goes from 134 to 114.
        int height = chkShowOriginalFileNameForTypesAndMethodDefinitions.Height;
        grpPackageRenaming.Top -= height;
        cmdOK.Top -= height;
        cmdCancel.Top -= height;
        this.Height -= height;
    }

    private void UpdateControlStates() {
        // The folder-structure option can only be changed while file-per-type output is on.
        chkBaseOutputFolderStructureOnPackageStructure.Enabled = chkFilePerType.Checked;
    }

    private void linkPackageAndFileOptions_Click(object sender, System.EventArgs e) {
        AppUI.ShowHelp("html\\hs30.htm");
    }

    private void cmdOK_Click(object sender, System.EventArgs e) {
        string previousPackagesPrefix = JavaTargetCommonOptions.PackagesPrefix;

        // Whitespace is trimmed first, then every trailing dot, so " org.demo.. " is stored as
        // "org.demo".
        JavaTargetCommonOptions.PackageNameIfNoNamespaces = txtPackageNameIfNoNamespaces.Text.Trim().TrimEnd('.');

        JavaTargetCommonOptions.UseSingleFileKey = chkFilePerType.Checked;
        JavaTargetCommonOptions.BaseOutputFolderStructureOnPackageStructureKey = chkBaseOutputFolderStructureOnPackageStructure.Checked;

        JavaTargetCommonOptions.ApplyToOtherAssembliesKey = chkApplyRenamingToCustomAssemblies.Checked;
        JavaTargetCommonOptions.LowCaseForFilesAndNamespacesKey = chkPackageLowerCase.Checked;
        JavaTargetCommonOptions.PackagesPrefix = txtPackagePrefix.Text.Trim().TrimEnd('.');

        // The comparison uses the trimmed value, so entering "x." when "x" is stored does not
        // reset the snippets.
        if (previousPackagesPrefix != JavaTargetCommonOptions.PackagesPrefix)
            Java_Target.TargetSnippets.Reset();

        DialogResult = System.Windows.Forms.DialogResult.OK;
        Close();
    }

    private void cmdCancel_Click(object sender, System.EventArgs e) {
        // cmdCancel's DialogResult is Cancel, so the dialog reports Cancel and no option is
        // written.
        Close();
    }

    private void chkFilePerType_CheckedChanged(object sender, System.EventArgs e) {
        UpdateControlStates();
        // Turning file-per-type off also clears the folder-structure option, and turning it on
        // checks it.
        chkBaseOutputFolderStructureOnPackageStructure.Checked = chkFilePerType.Checked;
    }

    protected override void Dispose(bool disposing) {
        if (disposing && components != null)
            components.Dispose();
        base.Dispose(disposing);
    }

    private void InitializeComponent() {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPackageAndFileOptions));
        this.linkPackageAndFileOptions = new System.Windows.Forms.LinkLabel();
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
        //
        //linkPackageAndFileOptions
        //
        this.linkPackageAndFileOptions.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.linkPackageAndFileOptions.Image = ((System.Drawing.Image)(resources.GetObject("linkPackageAndFileOptions.Image")));
        this.linkPackageAndFileOptions.Location = new System.Drawing.Point(475, 10);
        this.linkPackageAndFileOptions.Name = "linkPackageAndFileOptions";
        this.linkPackageAndFileOptions.Size = new System.Drawing.Size(16, 16);
        this.linkPackageAndFileOptions.TabIndex = 0;
        this.linkPackageAndFileOptions.Click += new System.EventHandler(this.linkPackageAndFileOptions_Click);
        //
        //chkShowOriginalFileNameForTypesAndMethodDefinitions
        //
        this.chkShowOriginalFileNameForTypesAndMethodDefinitions.Location = new System.Drawing.Point(15, 102);
        this.chkShowOriginalFileNameForTypesAndMethodDefinitions.Name = "chkShowOriginalFileNameForTypesAndMethodDefinitions";
        this.chkShowOriginalFileNameForTypesAndMethodDefinitions.Size = new System.Drawing.Size(477, 20);
        this.chkShowOriginalFileNameForTypesAndMethodDefinitions.TabIndex = 5;
        this.chkShowOriginalFileNameForTypesAndMethodDefinitions.Text = "Show the original file name for types and method definitions";
        this.chkShowOriginalFileNameForTypesAndMethodDefinitions.UseVisualStyleBackColor = true;
        //
        //chkBaseOutputFolderStructureOnPackageStructure
        //
        this.chkBaseOutputFolderStructureOnPackageStructure.Location = new System.Drawing.Point(15, 82);
        this.chkBaseOutputFolderStructureOnPackageStructure.Name = "chkBaseOutputFolderStructureOnPackageStructure";
        this.chkBaseOutputFolderStructureOnPackageStructure.Size = new System.Drawing.Size(477, 20);
        this.chkBaseOutputFolderStructureOnPackageStructure.TabIndex = 4;
        this.chkBaseOutputFolderStructureOnPackageStructure.Text = "Base output folder structure on package structure (standard Java practice)";
        this.chkBaseOutputFolderStructureOnPackageStructure.UseVisualStyleBackColor = true;
        //
        //chkFilePerType
        //
        this.chkFilePerType.Location = new System.Drawing.Point(15, 62);
        this.chkFilePerType.Name = "chkFilePerType";
        this.chkFilePerType.Size = new System.Drawing.Size(477, 20);
        this.chkFilePerType.TabIndex = 3;
        this.chkFilePerType.Text = "Place types in separate files named after the type (standard Java practice)";
        this.chkFilePerType.UseVisualStyleBackColor = true;
        this.chkFilePerType.CheckedChanged += new System.EventHandler(this.chkFilePerType_CheckedChanged);
        //
        //grpPackageRenaming
        //
        this.grpPackageRenaming.BackColor = System.Drawing.Color.Transparent;
        this.grpPackageRenaming.Controls.Add(this.chkApplyRenamingToCustomAssemblies);
        this.grpPackageRenaming.Controls.Add(this.txtPackagePrefix);
        this.grpPackageRenaming.Controls.Add(this.label1);
        this.grpPackageRenaming.Controls.Add(this.chkPackageLowerCase);
        this.grpPackageRenaming.Location = new System.Drawing.Point(12, 134);
        this.grpPackageRenaming.Name = "grpPackageRenaming";
        this.grpPackageRenaming.Size = new System.Drawing.Size(479, 102);
        this.grpPackageRenaming.TabIndex = 6;
        this.grpPackageRenaming.TabStop = false;
        this.grpPackageRenaming.Text = "Package Renaming";
        //
        //chkApplyRenamingToCustomAssemblies
        //
        this.chkApplyRenamingToCustomAssemblies.Location = new System.Drawing.Point(15, 72);
        this.chkApplyRenamingToCustomAssemblies.Name = "chkApplyRenamingToCustomAssemblies";
        this.chkApplyRenamingToCustomAssemblies.Size = new System.Drawing.Size(458, 20);
        this.chkApplyRenamingToCustomAssemblies.TabIndex = 3;
        this.chkApplyRenamingToCustomAssemblies.Text = "Apply to namespaces in referenced non-system assemblies";
        this.chkApplyRenamingToCustomAssemblies.UseMnemonic = false;
        this.chkApplyRenamingToCustomAssemblies.UseVisualStyleBackColor = true;
        //
        //txtPackagePrefix
        //
        this.txtPackagePrefix.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
        this.txtPackagePrefix.Location = new System.Drawing.Point(268, 46);
        this.txtPackagePrefix.Name = "txtPackagePrefix";
        this.txtPackagePrefix.Size = new System.Drawing.Size(201, 20);
        this.txtPackagePrefix.TabIndex = 2;
        //
        //label1
        //
        this.label1.Location = new System.Drawing.Point(12, 49);
        this.label1.Name = "label1";
        this.label1.Size = new System.Drawing.Size(191, 20);
        this.label1.TabIndex = 1;
        this.label1.Text = "Added prefix qualifier:";
        //
        //chkPackageLowerCase
        //
        this.chkPackageLowerCase.Location = new System.Drawing.Point(15, 22);
        this.chkPackageLowerCase.Name = "chkPackageLowerCase";
        this.chkPackageLowerCase.Size = new System.Drawing.Size(303, 20);
        this.chkPackageLowerCase.TabIndex = 0;
        this.chkPackageLowerCase.Text = "Change namespaces to lower case";
        this.chkPackageLowerCase.UseMnemonic = false;
        this.chkPackageLowerCase.UseVisualStyleBackColor = true;
        //
        //cmdCancel
        //
        this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this.cmdCancel.Location = new System.Drawing.Point(416, 250);
        this.cmdCancel.Name = "cmdCancel";
        this.cmdCancel.Size = new System.Drawing.Size(75, 23);
        this.cmdCancel.TabIndex = 8;
        this.cmdCancel.Text = "Cancel";
        this.cmdCancel.UseVisualStyleBackColor = true;
        this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
        //
        //cmdOK
        //
        this.cmdOK.Location = new System.Drawing.Point(336, 250);
        this.cmdOK.Name = "cmdOK";
        this.cmdOK.Size = new System.Drawing.Size(75, 23);
        this.cmdOK.TabIndex = 7;
        this.cmdOK.Text = "OK";
        this.cmdOK.UseVisualStyleBackColor = true;
        this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
        //
        //txtPackageNameIfNoNamespaces
        //
        this.txtPackageNameIfNoNamespaces.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
        this.txtPackageNameIfNoNamespaces.Location = new System.Drawing.Point(280, 32);
        this.txtPackageNameIfNoNamespaces.Name = "txtPackageNameIfNoNamespaces";
        this.txtPackageNameIfNoNamespaces.Size = new System.Drawing.Size(201, 20);
        this.txtPackageNameIfNoNamespaces.TabIndex = 2;
        //
        //label2
        //
        this.label2.Location = new System.Drawing.Point(12, 35);
        this.label2.Name = "label2";
        this.label2.Size = new System.Drawing.Size(263, 20);
        this.label2.TabIndex = 1;
        this.label2.Text = "Package name if namespace is absent:";
        //
        //frmPackageAndFileOptions
        //
        this.AcceptButton = this.cmdOK;
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
        this.BackColor = System.Drawing.SystemColors.Control;
        this.CancelButton = this.cmdCancel;
        this.ClientSize = new System.Drawing.Size(503, 283);
        this.Controls.Add(this.txtPackageNameIfNoNamespaces);
        this.Controls.Add(this.label2);
        this.Controls.Add(this.cmdCancel);
        this.Controls.Add(this.cmdOK);
        this.Controls.Add(this.chkBaseOutputFolderStructureOnPackageStructure);
        this.Controls.Add(this.chkFilePerType);
        this.Controls.Add(this.grpPackageRenaming);
        this.Controls.Add(this.chkShowOriginalFileNameForTypesAndMethodDefinitions);
        this.Controls.Add(this.linkPackageAndFileOptions);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "frmPackageAndFileOptions";
        this.ShowIcon = false;
        this.ShowInTaskbar = false;
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
        this.Text = "Package & File Options";
        this.grpPackageRenaming.ResumeLayout(false);
        this.grpPackageRenaming.PerformLayout();
        this.ResumeLayout(false);
        this.PerformLayout();
    }
}
