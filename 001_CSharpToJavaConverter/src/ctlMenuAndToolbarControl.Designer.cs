partial class ctlMenuAndToolbarControl
{
	private System.ComponentModel.IContainer components = null;

	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	#region Component Designer generated code

	private void InitializeComponent()
	{
		System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctlMenuAndToolbarControl));
		menuStrip1 = new System.Windows.Forms.MenuStrip();
		toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
		mnuSave = new System.Windows.Forms.ToolStripMenuItem();
		toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
		mnuExportSettingsToBackupFile = new System.Windows.Forms.ToolStripMenuItem();
		mnuImportSettingsFromBackupFile = new System.Windows.Forms.ToolStripMenuItem();
		toolStripSeparator15 = new System.Windows.Forms.ToolStripSeparator();
		mnuExit = new System.Windows.Forms.ToolStripMenuItem();
		toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
		mnuCut = new System.Windows.Forms.ToolStripMenuItem();
		mnuCopy = new System.Windows.Forms.ToolStripMenuItem();
		mnuPaste = new System.Windows.Forms.ToolStripMenuItem();
		mnuUndo = new System.Windows.Forms.ToolStripMenuItem();
		toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
		mnuClear = new System.Windows.Forms.ToolStripMenuItem();
		mnuSelectConvertedCode = new System.Windows.Forms.ToolStripMenuItem();
		toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
		mnuInsertFile = new System.Windows.Forms.ToolStripMenuItem();
		toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
		mnuFind = new System.Windows.Forms.ToolStripMenuItem();
		mnuFindAgain = new System.Windows.Forms.ToolStripMenuItem();
		toolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
		mnuOptions = new System.Windows.Forms.ToolStripMenuItem();
		mnuConversionGroups = new System.Windows.Forms.ToolStripMenuItem();
		toolStripMenuItem4 = new System.Windows.Forms.ToolStripMenuItem();
		mnuConvertProject = new System.Windows.Forms.ToolStripMenuItem();
		mnuConvertSnippet = new System.Windows.Forms.ToolStripMenuItem();
		mnuConvertFolder = new System.Windows.Forms.ToolStripMenuItem();
		mnuConvertASPSnippet = new System.Windows.Forms.ToolStripMenuItem();
		mnuQuickFolderConvert = new System.Windows.Forms.ToolStripMenuItem();
		mnuConvertGroup = new System.Windows.Forms.ToolStripMenuItem();
		mnuTests = new System.Windows.Forms.ToolStripMenuItem();
		helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		mnuHelpContents = new System.Windows.Forms.ToolStripMenuItem();
		toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
		mnuOrderStandardEdition = new System.Windows.Forms.ToolStripMenuItem();
		mnuSeparatorAfterOrderItem = new System.Windows.Forms.ToolStripSeparator();
		mnuUpdates = new System.Windows.Forms.ToolStripMenuItem();
		toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
		mnuAbout = new System.Windows.Forms.ToolStripMenuItem();
		toolStrip1 = new System.Windows.Forms.ToolStrip();
		tbConvert = new System.Windows.Forms.ToolStripButton();
		tbConvertSeparator = new System.Windows.Forms.ToolStripSeparator();
		tbClear = new System.Windows.Forms.ToolStripButton();
		tbGroups = new System.Windows.Forms.ToolStripButton();
		tbInsertFile = new System.Windows.Forms.ToolStripButton();
		tbSelectAll = new System.Windows.Forms.ToolStripButton();
		tbSave = new System.Windows.Forms.ToolStripButton();
		tbFind = new System.Windows.Forms.ToolStripButton();
		tbSeparator1 = new System.Windows.Forms.ToolStripSeparator();
		tbOptions = new System.Windows.Forms.ToolStripButton();
		tbHelp = new System.Windows.Forms.ToolStripButton();
		tbSeparator2 = new System.Windows.Forms.ToolStripSeparator();
		tbOutputLabel = new System.Windows.Forms.ToolStripLabel();
		cboOutputStructure = new System.Windows.Forms.ToolStripComboBox();
		cboOutputLanguage = new System.Windows.Forms.ToolStripComboBox();
		menuStrip1.SuspendLayout();
		toolStrip1.SuspendLayout();
		SuspendLayout();
		//
		// menuStrip1
		//
		menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			toolStripMenuItem1,
			toolStripMenuItem2,
			toolStripMenuItem3,
			toolStripMenuItem4,
			helpToolStripMenuItem});
		menuStrip1.Location = new System.Drawing.Point(0, 0);
		menuStrip1.Name = "menuStrip1";
		menuStrip1.Size = new System.Drawing.Size(513, 24);
		menuStrip1.TabIndex = 43;
		menuStrip1.Text = "menuStrip1";
		//
		// toolStripMenuItem1
		//
		toolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			mnuSave,
			toolStripSeparator8,
			mnuExportSettingsToBackupFile,
			mnuImportSettingsFromBackupFile,
			toolStripSeparator15,
			mnuExit});
		toolStripMenuItem1.Name = "toolStripMenuItem1";
		toolStripMenuItem1.Size = new System.Drawing.Size(37, 20);
		toolStripMenuItem1.Text = "&File";
		//
		// mnuSave
		//
		mnuSave.Image = (System.Drawing.Image)resources.GetObject("mnuSave.Image");
		mnuSave.Name = "mnuSave";
		mnuSave.Size = new System.Drawing.Size(256, 22);
		mnuSave.Text = "&Save Snippet...";
		mnuSave.Click += new System.EventHandler(mnuSave_Click);
		//
		// toolStripSeparator8
		//
		toolStripSeparator8.Name = "toolStripSeparator8";
		toolStripSeparator8.Size = new System.Drawing.Size(253, 6);
		//
		// mnuExportSettingsToBackupFile
		//
		mnuExportSettingsToBackupFile.Name = "mnuExportSettingsToBackupFile";
		mnuExportSettingsToBackupFile.Size = new System.Drawing.Size(256, 22);
		mnuExportSettingsToBackupFile.Text = "&Export Settings to Backup File...";
		mnuExportSettingsToBackupFile.Click += new System.EventHandler(mnuExportSettingsToBackupFile_Click);
		//
		// mnuImportSettingsFromBackupFile
		//
		mnuImportSettingsFromBackupFile.Name = "mnuImportSettingsFromBackupFile";
		mnuImportSettingsFromBackupFile.Size = new System.Drawing.Size(256, 22);
		mnuImportSettingsFromBackupFile.Text = "&Import Settings from Backup File...";
		mnuImportSettingsFromBackupFile.Click += new System.EventHandler(mnuImportSettingsFromBackupFile_Click);
		//
		// toolStripSeparator15
		//
		toolStripSeparator15.Name = "toolStripSeparator15";
		toolStripSeparator15.Size = new System.Drawing.Size(253, 6);
		//
		// mnuExit
		//
		mnuExit.Name = "mnuExit";
		mnuExit.Size = new System.Drawing.Size(256, 22);
		mnuExit.Text = "E&xit";
		mnuExit.Click += new System.EventHandler(mnuExit_Click);
		//
		// toolStripMenuItem2
		//
		toolStripMenuItem2.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			mnuCut,
			mnuCopy,
			mnuPaste,
			mnuUndo,
			toolStripSeparator9,
			mnuClear,
			mnuSelectConvertedCode,
			toolStripSeparator10,
			mnuInsertFile,
			toolStripSeparator5,
			mnuFind,
			mnuFindAgain});
		toolStripMenuItem2.Name = "toolStripMenuItem2";
		toolStripMenuItem2.Size = new System.Drawing.Size(39, 20);
		toolStripMenuItem2.Text = "&Edit";
		//
		// mnuCut
		//
		mnuCut.Name = "mnuCut";
		mnuCut.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.X;
		mnuCut.Size = new System.Drawing.Size(255, 22);
		mnuCut.Text = "Cu&t";
		mnuCut.Click += new System.EventHandler(mnuCut_Click);
		//
		// mnuCopy
		//
		mnuCopy.Name = "mnuCopy";
		mnuCopy.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C;
		mnuCopy.Size = new System.Drawing.Size(255, 22);
		mnuCopy.Text = "&Copy";
		mnuCopy.Click += new System.EventHandler(mnuCopy_Click);
		//
		// mnuPaste
		//
		mnuPaste.Name = "mnuPaste";
		mnuPaste.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.V;
		mnuPaste.Size = new System.Drawing.Size(255, 22);
		mnuPaste.Text = "&Paste";
		mnuPaste.Click += new System.EventHandler(mnuPaste_Click);
		//
		// mnuUndo
		//
		mnuUndo.Name = "mnuUndo";
		mnuUndo.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Z;
		mnuUndo.Size = new System.Drawing.Size(255, 22);
		mnuUndo.Text = "&Undo";
		mnuUndo.Click += new System.EventHandler(mnuUndo_Click);
		//
		// toolStripSeparator9
		//
		toolStripSeparator9.Name = "toolStripSeparator9";
		toolStripSeparator9.Size = new System.Drawing.Size(252, 6);
		//
		// mnuClear
		//
		mnuClear.Image = (System.Drawing.Image)resources.GetObject("mnuClear.Image");
		mnuClear.Name = "mnuClear";
		mnuClear.Size = new System.Drawing.Size(255, 22);
		mnuClear.Text = "C&lear all Text";
		mnuClear.Click += new System.EventHandler(mnuClear_Click);
		//
		// mnuSelectConvertedCode
		//
		mnuSelectConvertedCode.Image = (System.Drawing.Image)resources.GetObject("mnuSelectConvertedCode.Image");
		mnuSelectConvertedCode.Name = "mnuSelectConvertedCode";
		mnuSelectConvertedCode.Size = new System.Drawing.Size(255, 22);
		mnuSelectConvertedCode.Text = "Select && Copy &All Converted Code";
		mnuSelectConvertedCode.Click += new System.EventHandler(mnuSelectConvertedCode_Click);
		//
		// toolStripSeparator10
		//
		toolStripSeparator10.Name = "toolStripSeparator10";
		toolStripSeparator10.Size = new System.Drawing.Size(252, 6);
		//
		// mnuInsertFile
		//
		mnuInsertFile.Image = (System.Drawing.Image)resources.GetObject("mnuInsertFile.Image");
		mnuInsertFile.Name = "mnuInsertFile";
		mnuInsertFile.Size = new System.Drawing.Size(255, 22);
		mnuInsertFile.Text = "&Insert File...";
		mnuInsertFile.Click += new System.EventHandler(mnuInsertFile_Click);
		//
		// toolStripSeparator5
		//
		toolStripSeparator5.Name = "toolStripSeparator5";
		toolStripSeparator5.Size = new System.Drawing.Size(252, 6);
		//
		// mnuFind
		//
		mnuFind.Image = (System.Drawing.Image)resources.GetObject("mnuFind.Image");
		mnuFind.Name = "mnuFind";
		mnuFind.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.F;
		mnuFind.Size = new System.Drawing.Size(255, 22);
		mnuFind.Text = "&Find...";
		mnuFind.Click += new System.EventHandler(mnuFind_Click);
		//
		// mnuFindAgain
		//
		mnuFindAgain.Name = "mnuFindAgain";
		mnuFindAgain.ShortcutKeys = System.Windows.Forms.Keys.F3;
		mnuFindAgain.Size = new System.Drawing.Size(255, 22);
		mnuFindAgain.Text = "Find Again";
		mnuFindAgain.Click += new System.EventHandler(mnuFindAgain_Click);
		//
		// toolStripMenuItem3
		//
		toolStripMenuItem3.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			mnuOptions,
			mnuConversionGroups});
		toolStripMenuItem3.Name = "toolStripMenuItem3";
		toolStripMenuItem3.Size = new System.Drawing.Size(48, 20);
		toolStripMenuItem3.Text = "&Tools";
		//
		// mnuOptions
		//
		mnuOptions.Image = (System.Drawing.Image)resources.GetObject("mnuOptions.Image");
		mnuOptions.Name = "mnuOptions";
		mnuOptions.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O;
		mnuOptions.Size = new System.Drawing.Size(184, 22);
		mnuOptions.Text = "&Options...";
		mnuOptions.Click += new System.EventHandler(mnuOptions_Click);
		//
		// mnuConversionGroups
		//
		mnuConversionGroups.Image = (System.Drawing.Image)resources.GetObject("mnuConversionGroups.Image");
		mnuConversionGroups.Name = "mnuConversionGroups";
		mnuConversionGroups.Size = new System.Drawing.Size(184, 22);
		mnuConversionGroups.Text = "&Conversion Groups...";
		mnuConversionGroups.Click += new System.EventHandler(mnuConversionGroups_Click);
		//
		// toolStripMenuItem4
		//
		toolStripMenuItem4.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			mnuConvertProject,
			mnuConvertSnippet,
			mnuConvertFolder,
			mnuConvertASPSnippet,
			mnuQuickFolderConvert,
			mnuConvertGroup,
			mnuTests});
		toolStripMenuItem4.Name = "toolStripMenuItem4";
		toolStripMenuItem4.Size = new System.Drawing.Size(61, 20);
		toolStripMenuItem4.Text = "&Convert";
		//
		// mnuConvertProject
		//
		mnuConvertProject.Name = "mnuConvertProject";
		mnuConvertProject.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.P;
		mnuConvertProject.Size = new System.Drawing.Size(225, 22);
		mnuConvertProject.Text = "Convert &Project";
		mnuConvertProject.Click += new System.EventHandler(mnuConvertProject_Click);
		//
		// mnuConvertSnippet
		//
		mnuConvertSnippet.Name = "mnuConvertSnippet";
		mnuConvertSnippet.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S;
		mnuConvertSnippet.Size = new System.Drawing.Size(225, 22);
		mnuConvertSnippet.Text = "Convert &Snippet";
		mnuConvertSnippet.Click += new System.EventHandler(mnuConvertSnippet_Click);
		//
		// mnuConvertFolder
		//
		mnuConvertFolder.Name = "mnuConvertFolder";
		mnuConvertFolder.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.F;
		mnuConvertFolder.Size = new System.Drawing.Size(225, 22);
		mnuConvertFolder.Text = "Convert &Folder";
		mnuConvertFolder.Click += new System.EventHandler(mnuConvertFolder_Click);
		//
		// mnuConvertASPSnippet
		//
		mnuConvertASPSnippet.Name = "mnuConvertASPSnippet";
		mnuConvertASPSnippet.Size = new System.Drawing.Size(225, 22);
		mnuConvertASPSnippet.Text = "Convert &ASP.NET Snippet";
		mnuConvertASPSnippet.Click += new System.EventHandler(mnuConvertASPSnippet_Click);
		//
		// mnuQuickFolderConvert
		//
		mnuQuickFolderConvert.Name = "mnuQuickFolderConvert";
		mnuQuickFolderConvert.ShortcutKeys = System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.Q;
		mnuQuickFolderConvert.Size = new System.Drawing.Size(225, 22);
		mnuQuickFolderConvert.Text = "Quick Folder Convert";
		mnuQuickFolderConvert.Visible = false;
		mnuQuickFolderConvert.Click += new System.EventHandler(mnuQuickFolderConvert_Click);
		//
		// mnuConvertGroup
		//
		mnuConvertGroup.Name = "mnuConvertGroup";
		mnuConvertGroup.Size = new System.Drawing.Size(225, 22);
		mnuConvertGroup.Text = "Convert &Group";
		//
		// mnuTests
		//
		mnuTests.Name = "mnuTests";
		mnuTests.Size = new System.Drawing.Size(225, 22);
		mnuTests.Text = "Tests";
		//
		// helpToolStripMenuItem
		//
		helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			mnuHelpContents,
			toolStripSeparator1,
			mnuOrderStandardEdition,
			mnuSeparatorAfterOrderItem,
			mnuUpdates,
			toolStripSeparator11,
			mnuAbout});
		helpToolStripMenuItem.Name = "helpToolStripMenuItem";
		helpToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
		helpToolStripMenuItem.Text = "&Help";
		//
		// mnuHelpContents
		//
		mnuHelpContents.Image = (System.Drawing.Image)resources.GetObject("mnuHelpContents.Image");
		mnuHelpContents.Name = "mnuHelpContents";
		mnuHelpContents.ShortcutKeys = System.Windows.Forms.Keys.F1;
		mnuHelpContents.Size = new System.Drawing.Size(203, 22);
		mnuHelpContents.Text = "Help &Contents...";
		mnuHelpContents.Click += new System.EventHandler(mnuHelpContents_Click);
		//
		// toolStripSeparator1
		//
		toolStripSeparator1.Name = "toolStripSeparator1";
		toolStripSeparator1.Size = new System.Drawing.Size(200, 6);
		//
		// mnuOrderStandardEdition
		//
		mnuOrderStandardEdition.Name = "mnuOrderStandardEdition";
		mnuOrderStandardEdition.Size = new System.Drawing.Size(203, 22);
		mnuOrderStandardEdition.Text = "&Order Standard Edition...";
		mnuOrderStandardEdition.Click += new System.EventHandler(mnuOrderStandardEdition_Click);
		//
		// mnuSeparatorAfterOrderItem
		//
		mnuSeparatorAfterOrderItem.Name = "mnuSeparatorAfterOrderItem";
		mnuSeparatorAfterOrderItem.Size = new System.Drawing.Size(200, 6);
		//
		// mnuUpdates
		//
		mnuUpdates.Name = "mnuUpdates";
		mnuUpdates.Size = new System.Drawing.Size(203, 22);
		mnuUpdates.Text = "&Updates...";
		mnuUpdates.Click += new System.EventHandler(mnuUpdates_Click);
		//
		// toolStripSeparator11
		//
		toolStripSeparator11.Name = "toolStripSeparator11";
		toolStripSeparator11.Size = new System.Drawing.Size(200, 6);
		//
		// mnuAbout
		//
		mnuAbout.Name = "mnuAbout";
		mnuAbout.Size = new System.Drawing.Size(203, 22);
		mnuAbout.Text = "&About...";
		mnuAbout.Click += new System.EventHandler(mnuAbout_Click);
		//
		// toolStrip1
		//
		toolStrip1.AllowMerge = false;
		toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
		toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			tbConvert,
			tbConvertSeparator,
			tbClear,
			tbGroups,
			tbInsertFile,
			tbSelectAll,
			tbSave,
			tbFind,
			tbSeparator1,
			tbOptions,
			tbHelp,
			tbSeparator2,
			tbOutputLabel,
			cboOutputStructure,
			cboOutputLanguage});
		toolStrip1.Location = new System.Drawing.Point(0, 24);
		toolStrip1.Name = "toolStrip1";
		toolStrip1.Size = new System.Drawing.Size(513, 25);
		toolStrip1.TabIndex = 44;
		toolStrip1.Text = "toolStrip1";
		toolStrip1.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(toolStrip1_ItemClicked);
		toolStrip1.DoubleClick += new System.EventHandler(toolStrip1_DoubleClick);
		//
		// tbConvert
		//
		tbConvert.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
		tbConvert.Image = (System.Drawing.Image)resources.GetObject("tbConvert.Image");
		tbConvert.ImageTransparentColor = System.Drawing.Color.Magenta;
		tbConvert.Name = "tbConvert";
		tbConvert.Size = new System.Drawing.Size(23, 22);
		tbConvert.ToolTipText = "Convert Code";
		//
		// tbConvertSeparator
		//
		tbConvertSeparator.Name = "tbConvertSeparator";
		tbConvertSeparator.Size = new System.Drawing.Size(6, 25);
		//
		// tbClear
		//
		tbClear.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
		tbClear.Image = (System.Drawing.Image)resources.GetObject("tbClear.Image");
		tbClear.ImageTransparentColor = System.Drawing.Color.Magenta;
		tbClear.Name = "tbClear";
		tbClear.Size = new System.Drawing.Size(23, 22);
		tbClear.ToolTipText = "Clear all Text";
		//
		// tbGroups
		//
		tbGroups.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
		tbGroups.Image = (System.Drawing.Image)resources.GetObject("tbGroups.Image");
		tbGroups.ImageTransparentColor = System.Drawing.Color.Magenta;
		tbGroups.Name = "tbGroups";
		tbGroups.Size = new System.Drawing.Size(23, 22);
		tbGroups.ToolTipText = "Conversion Groups";
		//
		// tbInsertFile
		//
		tbInsertFile.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
		tbInsertFile.Image = (System.Drawing.Image)resources.GetObject("tbInsertFile.Image");
		tbInsertFile.ImageTransparentColor = System.Drawing.Color.Magenta;
		tbInsertFile.Name = "tbInsertFile";
		tbInsertFile.Size = new System.Drawing.Size(23, 22);
		tbInsertFile.ToolTipText = "Insert File";
		//
		// tbSelectAll
		//
		tbSelectAll.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
		tbSelectAll.Image = (System.Drawing.Image)resources.GetObject("tbSelectAll.Image");
		tbSelectAll.ImageTransparentColor = System.Drawing.Color.Magenta;
		tbSelectAll.Name = "tbSelectAll";
		tbSelectAll.Size = new System.Drawing.Size(23, 22);
		tbSelectAll.ToolTipText = "Select and Copy All Converted Code";
		//
		// tbSave
		//
		tbSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
		tbSave.Image = (System.Drawing.Image)resources.GetObject("tbSave.Image");
		tbSave.ImageTransparentColor = System.Drawing.Color.Magenta;
		tbSave.Name = "tbSave";
		tbSave.Size = new System.Drawing.Size(23, 22);
		tbSave.ToolTipText = "Save Converted Snippet";
		//
		// tbFind
		//
		tbFind.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
		tbFind.Image = (System.Drawing.Image)resources.GetObject("tbFind.Image");
		tbFind.ImageTransparentColor = System.Drawing.Color.Magenta;
		tbFind.Name = "tbFind";
		tbFind.Size = new System.Drawing.Size(23, 22);
		tbFind.ToolTipText = "Find";
		//
		// tbSeparator1
		//
		tbSeparator1.Name = "tbSeparator1";
		tbSeparator1.Size = new System.Drawing.Size(6, 25);
		//
		// tbOptions
		//
		tbOptions.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
		tbOptions.Image = (System.Drawing.Image)resources.GetObject("tbOptions.Image");
		tbOptions.ImageTransparentColor = System.Drawing.Color.Magenta;
		tbOptions.Name = "tbOptions";
		tbOptions.Size = new System.Drawing.Size(23, 22);
		tbOptions.ToolTipText = "Conversion Options";
		//
		// tbHelp
		//
		tbHelp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
		tbHelp.Image = (System.Drawing.Image)resources.GetObject("tbHelp.Image");
		tbHelp.ImageTransparentColor = System.Drawing.Color.Magenta;
		tbHelp.Name = "tbHelp";
		tbHelp.Size = new System.Drawing.Size(23, 22);
		tbHelp.ToolTipText = "Help for the Current Tab";
		//
		// tbSeparator2
		//
		tbSeparator2.Name = "tbSeparator2";
		tbSeparator2.Size = new System.Drawing.Size(6, 25);
		//
		// tbOutputLabel
		//
		tbOutputLabel.Name = "tbOutputLabel";
		tbOutputLabel.Size = new System.Drawing.Size(48, 22);
		tbOutputLabel.Text = "Output:";
		//
		// cboOutputStructure
		//
		cboOutputStructure.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		cboOutputStructure.FlatStyle = System.Windows.Forms.FlatStyle.System;
		cboOutputStructure.Name = "cboOutputStructure";
		cboOutputStructure.Size = new System.Drawing.Size(112, 25);
		cboOutputStructure.SelectedIndexChanged += new System.EventHandler(cboOutputStructure_SelectedIndexChanged);
		//
		// cboOutputLanguage
		//
		cboOutputLanguage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		cboOutputLanguage.FlatStyle = System.Windows.Forms.FlatStyle.System;
		cboOutputLanguage.Items.AddRange(new object[] {
			"C++/CLI",
			"Native C++"});
		cboOutputLanguage.Name = "cboOutputLanguage";
		cboOutputLanguage.Size = new System.Drawing.Size(112, 25);
		cboOutputLanguage.SelectedIndexChanged += new System.EventHandler(cboOutputLanguage_SelectedIndexChanged);
		//
		// ctlMenuAndToolbarControl
		//
		AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
		AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		Controls.Add(toolStrip1);
		Controls.Add(menuStrip1);
		Name = "ctlMenuAndToolbarControl";
		Size = new System.Drawing.Size(513, 48);
		menuStrip1.ResumeLayout(false);
		menuStrip1.PerformLayout();
		toolStrip1.ResumeLayout(false);
		toolStrip1.PerformLayout();
		ResumeLayout(false);
		PerformLayout();
	}

	#endregion

	private System.Windows.Forms.ToolStrip toolStrip1;
	private System.Windows.Forms.ToolStripButton tbConvert;
	private System.Windows.Forms.ToolStripButton tbClear;
	private System.Windows.Forms.ToolStripButton tbGroups;
	private System.Windows.Forms.ToolStripButton tbInsertFile;
	private System.Windows.Forms.ToolStripButton tbSelectAll;
	private System.Windows.Forms.ToolStripButton tbSave;
	private System.Windows.Forms.ToolStripButton tbFind;
	private System.Windows.Forms.ToolStripSeparator tbSeparator1;
	private System.Windows.Forms.ToolStripButton tbOptions;
	private System.Windows.Forms.ToolStripButton tbHelp;
	private System.Windows.Forms.ToolStripSeparator tbSeparator2;
	private System.Windows.Forms.ToolStripLabel tbOutputLabel;
	private System.Windows.Forms.ToolStripComboBox cboOutputStructure;
	private System.Windows.Forms.ToolStripComboBox cboOutputLanguage;
	private System.Windows.Forms.ToolStripSeparator tbConvertSeparator;
	private System.Windows.Forms.MenuStrip menuStrip1;
	private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
	private System.Windows.Forms.ToolStripMenuItem mnuSave;
	private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
	private System.Windows.Forms.ToolStripMenuItem mnuExportSettingsToBackupFile;
	private System.Windows.Forms.ToolStripMenuItem mnuImportSettingsFromBackupFile;
	private System.Windows.Forms.ToolStripSeparator toolStripSeparator15;
	private System.Windows.Forms.ToolStripMenuItem mnuExit;
	private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem2;
	private System.Windows.Forms.ToolStripMenuItem mnuCut;
	private System.Windows.Forms.ToolStripMenuItem mnuCopy;
	private System.Windows.Forms.ToolStripMenuItem mnuPaste;
	private System.Windows.Forms.ToolStripMenuItem mnuUndo;
	private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
	private System.Windows.Forms.ToolStripMenuItem mnuClear;
	private System.Windows.Forms.ToolStripMenuItem mnuSelectConvertedCode;
	private System.Windows.Forms.ToolStripSeparator toolStripSeparator10;
	private System.Windows.Forms.ToolStripMenuItem mnuInsertFile;
	private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
	private System.Windows.Forms.ToolStripMenuItem mnuFind;
	private System.Windows.Forms.ToolStripMenuItem mnuFindAgain;
	private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem3;
	private System.Windows.Forms.ToolStripMenuItem mnuOptions;
	private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem4;
	private System.Windows.Forms.ToolStripMenuItem mnuConvertFolder;
	private System.Windows.Forms.ToolStripMenuItem mnuConvertSnippet;
	private System.Windows.Forms.ToolStripMenuItem mnuQuickFolderConvert;
	private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
	private System.Windows.Forms.ToolStripMenuItem mnuHelpContents;
	private System.Windows.Forms.ToolStripSeparator mnuSeparatorAfterOrderItem;
	private System.Windows.Forms.ToolStripMenuItem mnuUpdates;
	private System.Windows.Forms.ToolStripSeparator toolStripSeparator11;
	private System.Windows.Forms.ToolStripMenuItem mnuAbout;
	private System.Windows.Forms.ToolStripMenuItem mnuConversionGroups;
	private System.Windows.Forms.ToolStripMenuItem mnuConvertGroup;
	private System.Windows.Forms.ToolStripMenuItem mnuTests;
	private System.Windows.Forms.ToolStripMenuItem mnuConvertProject;
	private System.Windows.Forms.ToolStripMenuItem mnuConvertASPSnippet;
	private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
	private System.Windows.Forms.ToolStripMenuItem mnuOrderStandardEdition;
}
