/*
 * Implements a modal options dialog for the converter. The constructor builds the controls, copies
 * settings from static members of other classes into them, and blocks in ShowDialog. It then
 * reports through its out parameter whether OK closed the dialog. The OK handler writes every
 * control back to those same members and has the child controls save their own state. Cancel
 * writes nothing back. The help links open help pages, and the file-per-type checkbox controls
 * whether the folder-structure checkbox is enabled.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

class frmOptions : Form
{
	/// <summary>
	/// Starts false and is set true only in cmdOK_Click, just before Close. Cancel, Escape and the
	/// window's close box therefore all leave it false.
	/// </summary>
	bool optionsAccepted;
	private System.Windows.Forms.Button cmdOK;
	private System.Windows.Forms.Button cmdCancel;
	private System.Windows.Forms.TabControl tabControl1;
	private System.Windows.Forms.TabPage tabMisc;
	private System.Windows.Forms.LinkLabel linkMiscHelp;
	private System.Windows.Forms.TabPage tabCodeFormatting;
	private System.Windows.Forms.LinkLabel linkFormattingHelp;
	private System.Windows.Forms.CheckBox chkSuppressNotesAndWarnings;
	private System.Windows.Forms.TabPage tabCustomStringReplacements;
	private System.Windows.Forms.LinkLabel linkCustomReplacements;
	private System.Windows.Forms.TextBox txtCodeInCommentsTag;
	private System.Windows.Forms.Label label9;
	private System.Windows.Forms.GroupBox groupBox6;
	private System.Windows.Forms.RadioButton optConvertDictionaryToHashMap;
	private System.Windows.Forms.RadioButton optConvertDictionaryToHashtable;
	private System.Windows.Forms.CheckBox chkLegacyForEachConversion;
	private System.Windows.Forms.CheckBox chkBypassAttributeConversion;
	private System.Windows.Forms.GroupBox groupBox2;
	private System.Windows.Forms.RadioButton optRegionRemove;
	private System.Windows.Forms.RadioButton optRegionComment;
	private System.Windows.Forms.CheckBox chkOmitFinalKeywordsOnMethods;
	private System.Windows.Forms.CheckBox chkUseHelperStringsEqualMethod;
	private System.Windows.Forms.CheckBox chkPostfixSelfIncrement;
	private System.Windows.Forms.TabPage tabCustomTypeAndMemberReplacements;
	private System.Windows.Forms.LinkLabel linkCustomMemberReplacements;
	private System.Windows.Forms.CheckBox chkAdjustSyntaxOfDotNetSystemTypeMemberReferences;
	private _a240 ctlBraces1;
	private _a272 ctlIndentation1;
	private _a265 ctlCustomStringReplacements1;
	private _a361 ctlTypeAndMemberReplacements1;
	private System.Windows.Forms.TabPage tabPackageAndFileOptions;
	private System.Windows.Forms.GroupBox groupBox1;
	private System.Windows.Forms.TextBox txtPackagePrefix;
	private System.Windows.Forms.Label label1;
	private System.Windows.Forms.CheckBox chkPackageLowerCase;
	private System.Windows.Forms.CheckBox chkFilePerType;
	private System.Windows.Forms.LinkLabel linkPackageAndFileOptions;
	private System.Windows.Forms.CheckBox chkBaseOutputFolderStructureOnPackageStructure;
	private System.Windows.Forms.GroupBox groupBox3;
	private System.Windows.Forms.CheckBox chkGenericTypeInference;
	private System.Windows.Forms.CheckBox chkSwitchOnStrings;
	private System.Windows.Forms.CheckBox chkAutomaticResourceManagement;
	private System.Windows.Forms.CheckBox chkBypassAssemblyResolutionDialogs;
	private System.ComponentModel.IContainer components;

	/// <summary>
	/// InitializeComponent must run first, because every control field is null until it does. The
	/// out value is assigned only after ShowDialog returns, so the caller learns the outcome only
	/// once the dialog has closed.
	/// </summary>
	internal frmOptions(out bool accepted)
	{
		InitializeComponent();

		_a61._a65(this);

		ctlTypeAndMemberReplacements1._a363(this);

		chkPostfixSelfIncrement.Checked = _a1343._a1345;

		// Any stored value other than "comment", null included, selects Remove. OK writes back
		// only "comment" or "remove".
		if (_a521._a527 == "comment")
			optRegionComment.Checked = true;
		else
			optRegionRemove.Checked = true;
		// Both radio buttons are set from one flag, so exactly one of them starts checked.
		optConvertDictionaryToHashtable.Checked = _a656._a660;
		optConvertDictionaryToHashMap.Checked = !_a656._a660;
		chkSwitchOnStrings.Checked = _a656._a657;
		chkGenericTypeInference.Checked = _a656._a658;
		chkAutomaticResourceManagement.Checked = _a656._a659;
		// If this changes the checkbox, chkFilePerType_CheckedChanged fires and copies its state
		// into the folder-structure checkbox. The stored folder value is therefore loaded on the
		// next line, after this one.
		chkFilePerType.Checked = _a656._a661;
		chkBaseOutputFolderStructureOnPackageStructure.Checked = _a656._a662;
		// Needed when chkFilePerType stays unchecked: no CheckedChanged event fires then, and the
		// folder option would otherwise remain enabled.
		EnableFolderStructureOption();
		chkPackageLowerCase.Checked = _a656._a664;
		txtPackagePrefix.Text=_a656._a665;
		chkOmitFinalKeywordsOnMethods.Checked = _a656._a663;
		chkLegacyForEachConversion.Checked = _a521._a526;
		chkBypassAttributeConversion.Checked = _a521._a524;
		chkUseHelperStringsEqualMethod.Checked = _a521._a525;
		chkAdjustSyntaxOfDotNetSystemTypeMemberReferences.Checked = _a1343._a1344;
		chkBypassAssemblyResolutionDialogs.Checked = _a397._a421;
		chkSuppressNotesAndWarnings.Checked = _a61._a69;
		txtCodeInCommentsTag.Text = _a61._a71;

		// Blocks until Close is called, with _a17._a37 as the owner window.
		ShowDialog(_a17._a37);
		accepted = optionsAccepted;
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && (components != null))
			components.Dispose();
		base.Dispose(disposing);
	}

	void InitializeComponent()
	{
		System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmOptions));
		this.cmdOK = new System.Windows.Forms.Button();
		this.cmdCancel = new System.Windows.Forms.Button();
		this.tabControl1 = new System.Windows.Forms.TabControl();
		this.tabCodeFormatting = new System.Windows.Forms.TabPage();
		this.ctlIndentation1 = new _a272();
		this.ctlBraces1 = new _a240();
		this.chkPostfixSelfIncrement = new System.Windows.Forms.CheckBox();
		this.linkFormattingHelp = new System.Windows.Forms.LinkLabel();
		this.tabCustomTypeAndMemberReplacements = new System.Windows.Forms.TabPage();
		this.ctlTypeAndMemberReplacements1 = new _a361();
		this.linkCustomMemberReplacements = new System.Windows.Forms.LinkLabel();
		this.tabCustomStringReplacements = new System.Windows.Forms.TabPage();
		this.ctlCustomStringReplacements1 = new _a265();
		this.linkCustomReplacements = new System.Windows.Forms.LinkLabel();
		this.tabPackageAndFileOptions = new System.Windows.Forms.TabPage();
		this.chkBaseOutputFolderStructureOnPackageStructure = new System.Windows.Forms.CheckBox();
		this.linkPackageAndFileOptions = new System.Windows.Forms.LinkLabel();
		this.chkFilePerType = new System.Windows.Forms.CheckBox();
		this.groupBox1 = new System.Windows.Forms.GroupBox();
		this.txtPackagePrefix = new System.Windows.Forms.TextBox();
		this.label1 = new System.Windows.Forms.Label();
		this.chkPackageLowerCase = new System.Windows.Forms.CheckBox();
		this.tabMisc = new System.Windows.Forms.TabPage();
		this.chkBypassAssemblyResolutionDialogs = new System.Windows.Forms.CheckBox();
		this.groupBox3 = new System.Windows.Forms.GroupBox();
		this.chkAutomaticResourceManagement = new System.Windows.Forms.CheckBox();
		this.chkGenericTypeInference = new System.Windows.Forms.CheckBox();
		this.chkSwitchOnStrings = new System.Windows.Forms.CheckBox();
		this.chkAdjustSyntaxOfDotNetSystemTypeMemberReferences = new System.Windows.Forms.CheckBox();
		this.chkUseHelperStringsEqualMethod = new System.Windows.Forms.CheckBox();
		this.chkOmitFinalKeywordsOnMethods = new System.Windows.Forms.CheckBox();
		this.groupBox2 = new System.Windows.Forms.GroupBox();
		this.optRegionRemove = new System.Windows.Forms.RadioButton();
		this.optRegionComment = new System.Windows.Forms.RadioButton();
		this.chkBypassAttributeConversion = new System.Windows.Forms.CheckBox();
		this.chkLegacyForEachConversion = new System.Windows.Forms.CheckBox();
		this.groupBox6 = new System.Windows.Forms.GroupBox();
		this.optConvertDictionaryToHashMap = new System.Windows.Forms.RadioButton();
		this.optConvertDictionaryToHashtable = new System.Windows.Forms.RadioButton();
		this.txtCodeInCommentsTag = new System.Windows.Forms.TextBox();
		this.label9 = new System.Windows.Forms.Label();
		this.chkSuppressNotesAndWarnings = new System.Windows.Forms.CheckBox();
		this.linkMiscHelp = new System.Windows.Forms.LinkLabel();
		this.tabControl1.SuspendLayout();
		this.tabCodeFormatting.SuspendLayout();
		this.tabCustomTypeAndMemberReplacements.SuspendLayout();
		this.tabCustomStringReplacements.SuspendLayout();
		this.tabPackageAndFileOptions.SuspendLayout();
		this.groupBox1.SuspendLayout();
		this.tabMisc.SuspendLayout();
		this.groupBox3.SuspendLayout();
		this.groupBox2.SuspendLayout();
		this.groupBox6.SuspendLayout();
		this.SuspendLayout();
		// 
		// cmdOK
		// 
		this.cmdOK.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
		this.cmdOK.Location = new System.Drawing.Point(485, 282);
		this.cmdOK.Name = "cmdOK";
		this.cmdOK.Size = new System.Drawing.Size(75, 23);
		this.cmdOK.TabIndex = 16;
		this.cmdOK.Text = "OK";
		this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
		// 
		// cmdCancel
		// 
		this.cmdCancel.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
		this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		this.cmdCancel.Location = new System.Drawing.Point(565, 282);
		this.cmdCancel.Name = "cmdCancel";
		this.cmdCancel.Size = new System.Drawing.Size(75, 23);
		this.cmdCancel.TabIndex = 17;
		this.cmdCancel.Text = "Cancel";
		this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
		// 
		// tabControl1
		// 
		this.tabControl1.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
					| System.Windows.Forms.AnchorStyles.Left)
					| System.Windows.Forms.AnchorStyles.Right);
		this.tabControl1.Controls.Add(this.tabCodeFormatting);
		this.tabControl1.Controls.Add(this.tabCustomTypeAndMemberReplacements);
		this.tabControl1.Controls.Add(this.tabCustomStringReplacements);
		this.tabControl1.Controls.Add(this.tabPackageAndFileOptions);
		this.tabControl1.Controls.Add(this.tabMisc);
		this.tabControl1.Location = new System.Drawing.Point(8, 8);
		this.tabControl1.Name = "tabControl1";
		this.tabControl1.SelectedIndex = 0;
		this.tabControl1.Size = new System.Drawing.Size(632, 269);
		this.tabControl1.TabIndex = 24;
		// 
		// tabCodeFormatting
		// 
		this.tabCodeFormatting.Controls.Add(this.ctlIndentation1);
		this.tabCodeFormatting.Controls.Add(this.ctlBraces1);
		this.tabCodeFormatting.Controls.Add(this.chkPostfixSelfIncrement);
		this.tabCodeFormatting.Controls.Add(this.linkFormattingHelp);
		this.tabCodeFormatting.Location = new System.Drawing.Point(4, 22);
		this.tabCodeFormatting.Name = "tabCodeFormatting";
		this.tabCodeFormatting.Size = new System.Drawing.Size(624, 243);
		this.tabCodeFormatting.TabIndex = 4;
		this.tabCodeFormatting.Text = "Code Formatting";
		this.tabCodeFormatting.UseVisualStyleBackColor = true;
		// 
		// ctlIndentation1
		// 
		this.ctlIndentation1.Location = new System.Drawing.Point(315, 6);
		this.ctlIndentation1.Name = "ctlIndentation1";
		this.ctlIndentation1.Size = new System.Drawing.Size(295, 80);
		this.ctlIndentation1.TabIndex = 1;
		// 
		// ctlBraces1
		// 
		this.ctlBraces1.Location = new System.Drawing.Point(6, 6);
		this.ctlBraces1.Name = "ctlBraces1";
		this.ctlBraces1.Size = new System.Drawing.Size(306, 148);
		this.ctlBraces1.TabIndex = 0;
		// 
		// chkPostfixSelfIncrement
		// 
		this.chkPostfixSelfIncrement.Location = new System.Drawing.Point(11, 166);
		this.chkPostfixSelfIncrement.Name = "chkPostfixSelfIncrement";
		this.chkPostfixSelfIncrement.Size = new System.Drawing.Size(476, 20);
		this.chkPostfixSelfIncrement.TabIndex = 3;
		this.chkPostfixSelfIncrement.Text = "Use postfix operator for self-increment && self-decrement (e.g., i++ instead of i" +
    " = i + 1)";
		// 
		// linkFormattingHelp
		// 
		this.linkFormattingHelp.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
		this.linkFormattingHelp.Image = ((System.Drawing.Image)(resources.GetObject("linkFormattingHelp.Image")));
		this.linkFormattingHelp.Location = new System.Drawing.Point(600, 216);
		this.linkFormattingHelp.Name = "linkFormattingHelp";
		this.linkFormattingHelp.Size = new System.Drawing.Size(16, 16);
		this.linkFormattingHelp.TabIndex = 4;
		this.linkFormattingHelp.Click += new System.EventHandler(this.linkFormattingHelp_Click);
		// 
		// tabCustomTypeAndMemberReplacements
		// 
		this.tabCustomTypeAndMemberReplacements.Controls.Add(this.ctlTypeAndMemberReplacements1);
		this.tabCustomTypeAndMemberReplacements.Controls.Add(this.linkCustomMemberReplacements);
		this.tabCustomTypeAndMemberReplacements.Location = new System.Drawing.Point(4, 22);
		this.tabCustomTypeAndMemberReplacements.Name = "tabCustomTypeAndMemberReplacements";
		this.tabCustomTypeAndMemberReplacements.Size = new System.Drawing.Size(619, 243);
		this.tabCustomTypeAndMemberReplacements.TabIndex = 6;
		this.tabCustomTypeAndMemberReplacements.Text = "Custom Type & Member Replacements";
		this.tabCustomTypeAndMemberReplacements.UseVisualStyleBackColor = true;
		// 
		// ctlTypeAndMemberReplacements1
		// 
		this.ctlTypeAndMemberReplacements1.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
					| System.Windows.Forms.AnchorStyles.Left)
					| System.Windows.Forms.AnchorStyles.Right);
		this.ctlTypeAndMemberReplacements1.Location = new System.Drawing.Point(4, 4);
		this.ctlTypeAndMemberReplacements1.Name = "ctlTypeAndMemberReplacements1";
		this.ctlTypeAndMemberReplacements1.Size = new System.Drawing.Size(614, 209);
		this.ctlTypeAndMemberReplacements1.TabIndex = 0;
		// 
		// linkCustomMemberReplacements
		// 
		this.linkCustomMemberReplacements.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
		this.linkCustomMemberReplacements.Image = ((System.Drawing.Image)(resources.GetObject("linkCustomMemberReplacements.Image")));
		this.linkCustomMemberReplacements.Location = new System.Drawing.Point(595, 216);
		this.linkCustomMemberReplacements.Name = "linkCustomMemberReplacements";
		this.linkCustomMemberReplacements.Size = new System.Drawing.Size(16, 16);
		this.linkCustomMemberReplacements.TabIndex = 1;
		this.linkCustomMemberReplacements.Click += new System.EventHandler(this.linkCustomMemberReplacements_Click);
		// 
		// tabCustomStringReplacements
		// 
		this.tabCustomStringReplacements.Controls.Add(this.ctlCustomStringReplacements1);
		this.tabCustomStringReplacements.Controls.Add(this.linkCustomReplacements);
		this.tabCustomStringReplacements.Location = new System.Drawing.Point(4, 22);
		this.tabCustomStringReplacements.Name = "tabCustomStringReplacements";
		this.tabCustomStringReplacements.Padding = new System.Windows.Forms.Padding(3);
		this.tabCustomStringReplacements.Size = new System.Drawing.Size(619, 243);
		this.tabCustomStringReplacements.TabIndex = 5;
		this.tabCustomStringReplacements.Text = "Custom String Replacements";
		this.tabCustomStringReplacements.UseVisualStyleBackColor = true;
		// 
		// ctlCustomStringReplacements1
		// 
		this.ctlCustomStringReplacements1.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
					| System.Windows.Forms.AnchorStyles.Left)
					| System.Windows.Forms.AnchorStyles.Right);
		this.ctlCustomStringReplacements1.Location = new System.Drawing.Point(4, 4);
		this.ctlCustomStringReplacements1.Name = "ctlCustomStringReplacements1";
		this.ctlCustomStringReplacements1.Size = new System.Drawing.Size(614, 209);
		this.ctlCustomStringReplacements1.TabIndex = 0;
		// 
		// linkCustomReplacements
		// 
		this.linkCustomReplacements.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
		this.linkCustomReplacements.Image = ((System.Drawing.Image)(resources.GetObject("linkCustomReplacements.Image")));
		this.linkCustomReplacements.Location = new System.Drawing.Point(595, 216);
		this.linkCustomReplacements.Name = "linkCustomReplacements";
		this.linkCustomReplacements.Size = new System.Drawing.Size(16, 16);
		this.linkCustomReplacements.TabIndex = 1;
		this.linkCustomReplacements.Click += new System.EventHandler(this.linkCustomReplacements_Click);
		// 
		// tabPackageAndFileOptions
		// 
		this.tabPackageAndFileOptions.Controls.Add(this.chkBaseOutputFolderStructureOnPackageStructure);
		this.tabPackageAndFileOptions.Controls.Add(this.linkPackageAndFileOptions);
		this.tabPackageAndFileOptions.Controls.Add(this.chkFilePerType);
		this.tabPackageAndFileOptions.Controls.Add(this.groupBox1);
		this.tabPackageAndFileOptions.Location = new System.Drawing.Point(4, 22);
		this.tabPackageAndFileOptions.Name = "tabPackageAndFileOptions";
		this.tabPackageAndFileOptions.Size = new System.Drawing.Size(619, 243);
		this.tabPackageAndFileOptions.TabIndex = 7;
		this.tabPackageAndFileOptions.Text = "Package && File Options";
		this.tabPackageAndFileOptions.UseVisualStyleBackColor = true;
		// 
		// chkBaseOutputFolderStructureOnPackageStructure
		// 
		this.chkBaseOutputFolderStructureOnPackageStructure.Location = new System.Drawing.Point(15, 39);
		this.chkBaseOutputFolderStructureOnPackageStructure.Name = "chkBaseOutputFolderStructureOnPackageStructure";
		this.chkBaseOutputFolderStructureOnPackageStructure.Size = new System.Drawing.Size(424, 20);
		this.chkBaseOutputFolderStructureOnPackageStructure.TabIndex = 1;
		this.chkBaseOutputFolderStructureOnPackageStructure.Text = "Base output folder structure on package structure (standard Java practice)";
		// 
		// linkPackageAndFileOptions
		// 
		this.linkPackageAndFileOptions.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
		this.linkPackageAndFileOptions.Image = ((System.Drawing.Image)(resources.GetObject("linkPackageAndFileOptions.Image")));
		this.linkPackageAndFileOptions.Location = new System.Drawing.Point(595, 216);
		this.linkPackageAndFileOptions.Name = "linkPackageAndFileOptions";
		this.linkPackageAndFileOptions.Size = new System.Drawing.Size(16, 16);
		this.linkPackageAndFileOptions.TabIndex = 3;
		this.linkPackageAndFileOptions.Click += new System.EventHandler(this.linkPackageAndFileOptions_Click);
		// 
		// chkFilePerType
		// 
		this.chkFilePerType.Location = new System.Drawing.Point(15, 13);
		this.chkFilePerType.Name = "chkFilePerType";
		this.chkFilePerType.Size = new System.Drawing.Size(424, 20);
		this.chkFilePerType.TabIndex = 0;
		this.chkFilePerType.Text = "Place types in separate files named after the type (standard Java practice)";
		this.chkFilePerType.CheckedChanged += new System.EventHandler(this.chkFilePerType_CheckedChanged);
		// 
		// groupBox1
		// 
		this.groupBox1.Controls.Add(this.txtPackagePrefix);
		this.groupBox1.Controls.Add(this.label1);
		this.groupBox1.Controls.Add(this.chkPackageLowerCase);
		this.groupBox1.Location = new System.Drawing.Point(15, 77);
		this.groupBox1.Name = "groupBox1";
		this.groupBox1.Size = new System.Drawing.Size(371, 73);
		this.groupBox1.TabIndex = 2;
		this.groupBox1.TabStop = false;
		this.groupBox1.Text = "Package Naming";
		// 
		// txtPackagePrefix
		// 
		this.txtPackagePrefix.Location = new System.Drawing.Point(187, 42);
		this.txtPackagePrefix.Name = "txtPackagePrefix";
		this.txtPackagePrefix.Size = new System.Drawing.Size(173, 20);
		this.txtPackagePrefix.TabIndex = 2;
		// 
		// label1
		// 
		this.label1.Location = new System.Drawing.Point(11, 45);
		this.label1.Name = "label1";
		this.label1.Size = new System.Drawing.Size(149, 20);
		this.label1.TabIndex = 1;
		this.label1.Text = "Added prefix qualifier:";
		// 
		// chkPackageLowerCase
		// 
		this.chkPackageLowerCase.Location = new System.Drawing.Point(14, 18);
		this.chkPackageLowerCase.Name = "chkPackageLowerCase";
		this.chkPackageLowerCase.Size = new System.Drawing.Size(192, 20);
		this.chkPackageLowerCase.TabIndex = 0;
		this.chkPackageLowerCase.Text = "Use lowercase namespace";
		this.chkPackageLowerCase.UseMnemonic = false;
		// 
		// tabMisc
		// 
		this.tabMisc.Controls.Add(this.chkBypassAssemblyResolutionDialogs);
		this.tabMisc.Controls.Add(this.groupBox3);
		this.tabMisc.Controls.Add(this.chkAdjustSyntaxOfDotNetSystemTypeMemberReferences);
		this.tabMisc.Controls.Add(this.chkUseHelperStringsEqualMethod);
		this.tabMisc.Controls.Add(this.chkOmitFinalKeywordsOnMethods);
		this.tabMisc.Controls.Add(this.groupBox2);
		this.tabMisc.Controls.Add(this.chkBypassAttributeConversion);
		this.tabMisc.Controls.Add(this.chkLegacyForEachConversion);
		this.tabMisc.Controls.Add(this.groupBox6);
		this.tabMisc.Controls.Add(this.txtCodeInCommentsTag);
		this.tabMisc.Controls.Add(this.label9);
		this.tabMisc.Controls.Add(this.chkSuppressNotesAndWarnings);
		this.tabMisc.Controls.Add(this.linkMiscHelp);
		this.tabMisc.Location = new System.Drawing.Point(4, 22);
		this.tabMisc.Name = "tabMisc";
		this.tabMisc.Size = new System.Drawing.Size(624, 243);
		this.tabMisc.TabIndex = 3;
		this.tabMisc.Text = "Misc";
		this.tabMisc.UseVisualStyleBackColor = true;
		// 
		// chkBypassAssemblyResolutionDialogs
		// 
		this.chkBypassAssemblyResolutionDialogs.Location = new System.Drawing.Point(296, 102);
		this.chkBypassAssemblyResolutionDialogs.Name = "chkBypassAssemblyResolutionDialogs";
		this.chkBypassAssemblyResolutionDialogs.Size = new System.Drawing.Size(328, 20);
		this.chkBypassAssemblyResolutionDialogs.TabIndex = 7;
		this.chkBypassAssemblyResolutionDialogs.Text = "Bypass assembly resolution dialogs if assemblies not found";
		// 
		// groupBox3
		// 
		this.groupBox3.Controls.Add(this.chkAutomaticResourceManagement);
		this.groupBox3.Controls.Add(this.chkGenericTypeInference);
		this.groupBox3.Controls.Add(this.chkSwitchOnStrings);
		this.groupBox3.Location = new System.Drawing.Point(8, 114);
		this.groupBox3.Name = "groupBox3";
		this.groupBox3.Size = new System.Drawing.Size(281, 87);
		this.groupBox3.TabIndex = 2;
		this.groupBox3.TabStop = false;
		this.groupBox3.Text = "Java 7 Features";
		// 
		// chkAutomaticResourceManagement
		// 
		this.chkAutomaticResourceManagement.Location = new System.Drawing.Point(10, 61);
		this.chkAutomaticResourceManagement.Name = "chkAutomaticResourceManagement";
		this.chkAutomaticResourceManagement.Size = new System.Drawing.Size(271, 20);
		this.chkAutomaticResourceManagement.TabIndex = 2;
		this.chkAutomaticResourceManagement.Text = "Convert \'using\' blocks to automatic resource mgt.";
		this.chkAutomaticResourceManagement.UseMnemonic = false;
		// 
		// chkGenericTypeInference
		// 
		this.chkGenericTypeInference.Location = new System.Drawing.Point(10, 41);
		this.chkGenericTypeInference.Name = "chkGenericTypeInference";
		this.chkGenericTypeInference.Size = new System.Drawing.Size(260, 20);
		this.chkGenericTypeInference.TabIndex = 1;
		this.chkGenericTypeInference.Text = "Use generic type inference (diamond syntax)";
		this.chkGenericTypeInference.UseMnemonic = false;
		// 
		// chkSwitchOnStrings
		// 
		this.chkSwitchOnStrings.Location = new System.Drawing.Point(10, 21);
		this.chkSwitchOnStrings.Name = "chkSwitchOnStrings";
		this.chkSwitchOnStrings.Size = new System.Drawing.Size(222, 20);
		this.chkSwitchOnStrings.TabIndex = 0;
		this.chkSwitchOnStrings.Text = "Allow switch on strings";
		this.chkSwitchOnStrings.UseMnemonic = false;
		// 
		// chkAdjustSyntaxOfDotNetSystemTypeMemberReferences
		// 
		this.chkAdjustSyntaxOfDotNetSystemTypeMemberReferences.Location = new System.Drawing.Point(296, 146);
		this.chkAdjustSyntaxOfDotNetSystemTypeMemberReferences.Name = "chkAdjustSyntaxOfDotNetSystemTypeMemberReferences";
		this.chkAdjustSyntaxOfDotNetSystemTypeMemberReferences.Size = new System.Drawing.Size(305, 20);
		this.chkAdjustSyntaxOfDotNetSystemTypeMemberReferences.TabIndex = 9;
		this.chkAdjustSyntaxOfDotNetSystemTypeMemberReferences.Text = "Adjust syntax of .NET system type member references";
		this.chkAdjustSyntaxOfDotNetSystemTypeMemberReferences.UseMnemonic = false;
		// 
		// chkUseHelperStringsEqualMethod
		// 
		this.chkUseHelperStringsEqualMethod.Location = new System.Drawing.Point(296, 58);
		this.chkUseHelperStringsEqualMethod.Name = "chkUseHelperStringsEqualMethod";
		this.chkUseHelperStringsEqualMethod.Size = new System.Drawing.Size(305, 20);
		this.chkUseHelperStringsEqualMethod.TabIndex = 5;
		this.chkUseHelperStringsEqualMethod.Text = "Use helper \'stringsEqual\' method to handle null strings";
		this.chkUseHelperStringsEqualMethod.UseMnemonic = false;
		// 
		// chkOmitFinalKeywordsOnMethods
		// 
		this.chkOmitFinalKeywordsOnMethods.Location = new System.Drawing.Point(296, 14);
		this.chkOmitFinalKeywordsOnMethods.Name = "chkOmitFinalKeywordsOnMethods";
		this.chkOmitFinalKeywordsOnMethods.Size = new System.Drawing.Size(305, 20);
		this.chkOmitFinalKeywordsOnMethods.TabIndex = 3;
		this.chkOmitFinalKeywordsOnMethods.Text = "Omit \'final\' keyword on methods if not explicitly \'sealed\'";
		this.chkOmitFinalKeywordsOnMethods.UseMnemonic = false;
		// 
		// groupBox2
		// 
		this.groupBox2.Controls.Add(this.optRegionRemove);
		this.groupBox2.Controls.Add(this.optRegionComment);
		this.groupBox2.Location = new System.Drawing.Point(8, 14);
		this.groupBox2.Name = "groupBox2";
		this.groupBox2.Size = new System.Drawing.Size(281, 44);
		this.groupBox2.TabIndex = 0;
		this.groupBox2.TabStop = false;
		this.groupBox2.Text = "Handling of \'Region\' Preprocessing Directives";
		// 
		// optRegionRemove
		// 
		this.optRegionRemove.Location = new System.Drawing.Point(162, 14);
		this.optRegionRemove.Name = "optRegionRemove";
		this.optRegionRemove.Size = new System.Drawing.Size(86, 24);
		this.optRegionRemove.TabIndex = 1;
		this.optRegionRemove.Text = "Remove";
		// 
		// optRegionComment
		// 
		this.optRegionComment.Location = new System.Drawing.Point(48, 14);
		this.optRegionComment.Name = "optRegionComment";
		this.optRegionComment.Size = new System.Drawing.Size(84, 24);
		this.optRegionComment.TabIndex = 0;
		this.optRegionComment.Text = "Comment";
		// 
		// chkBypassAttributeConversion
		// 
		this.chkBypassAttributeConversion.Location = new System.Drawing.Point(296, 80);
		this.chkBypassAttributeConversion.Name = "chkBypassAttributeConversion";
		this.chkBypassAttributeConversion.Size = new System.Drawing.Size(257, 20);
		this.chkBypassAttributeConversion.TabIndex = 6;
		this.chkBypassAttributeConversion.Text = "Bypass conversion of .NET attributes";
		this.chkBypassAttributeConversion.UseMnemonic = false;
		// 
		// chkLegacyForEachConversion
		// 
		this.chkLegacyForEachConversion.Location = new System.Drawing.Point(296, 36);
		this.chkLegacyForEachConversion.Name = "chkLegacyForEachConversion";
		this.chkLegacyForEachConversion.Size = new System.Drawing.Size(305, 20);
		this.chkLegacyForEachConversion.TabIndex = 4;
		this.chkLegacyForEachConversion.Text = "Convert \'foreach\' loops to their pre-Java 1.5 equivalents";
		this.chkLegacyForEachConversion.UseMnemonic = false;
		// 
		// groupBox6
		// 
		this.groupBox6.Controls.Add(this.optConvertDictionaryToHashMap);
		this.groupBox6.Controls.Add(this.optConvertDictionaryToHashtable);
		this.groupBox6.Location = new System.Drawing.Point(8, 64);
		this.groupBox6.Name = "groupBox6";
		this.groupBox6.Size = new System.Drawing.Size(281, 44);
		this.groupBox6.TabIndex = 1;
		this.groupBox6.TabStop = false;
		this.groupBox6.Text = "Conversion of Dictionary";
		// 
		// optConvertDictionaryToHashMap
		// 
		this.optConvertDictionaryToHashMap.Location = new System.Drawing.Point(48, 14);
		this.optConvertDictionaryToHashMap.Name = "optConvertDictionaryToHashMap";
		this.optConvertDictionaryToHashMap.Size = new System.Drawing.Size(85, 24);
		this.optConvertDictionaryToHashMap.TabIndex = 0;
		this.optConvertDictionaryToHashMap.Text = "HashMap";
		// 
		// optConvertDictionaryToHashtable
		// 
		this.optConvertDictionaryToHashtable.Location = new System.Drawing.Point(162, 14);
		this.optConvertDictionaryToHashtable.Name = "optConvertDictionaryToHashtable";
		this.optConvertDictionaryToHashtable.Size = new System.Drawing.Size(90, 24);
		this.optConvertDictionaryToHashtable.TabIndex = 1;
		this.optConvertDictionaryToHashtable.Text = "Hashtable";
		// 
		// txtCodeInCommentsTag
		// 
		this.txtCodeInCommentsTag.Location = new System.Drawing.Point(366, 210);
		this.txtCodeInCommentsTag.Name = "txtCodeInCommentsTag";
		this.txtCodeInCommentsTag.Size = new System.Drawing.Size(198, 20);
		this.txtCodeInCommentsTag.TabIndex = 11;
		// 
		// label9
		// 
		this.label9.Location = new System.Drawing.Point(7, 213);
		this.label9.Name = "label9";
		this.label9.Size = new System.Drawing.Size(350, 20);
		this.label9.TabIndex = 10;
		this.label9.Text = "Convert code in comments wrapped in the following xml tag:";
		// 
		// chkSuppressNotesAndWarnings
		// 
		this.chkSuppressNotesAndWarnings.Location = new System.Drawing.Point(296, 124);
		this.chkSuppressNotesAndWarnings.Name = "chkSuppressNotesAndWarnings";
		this.chkSuppressNotesAndWarnings.Size = new System.Drawing.Size(232, 20);
		this.chkSuppressNotesAndWarnings.TabIndex = 8;
		this.chkSuppressNotesAndWarnings.Text = "Suppress notes and warnings";
		this.chkSuppressNotesAndWarnings.UseMnemonic = false;
		// 
		// linkMiscHelp
		// 
		this.linkMiscHelp.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
		this.linkMiscHelp.Image = ((System.Drawing.Image)(resources.GetObject("linkMiscHelp.Image")));
		this.linkMiscHelp.Location = new System.Drawing.Point(600, 216);
		this.linkMiscHelp.Name = "linkMiscHelp";
		this.linkMiscHelp.Size = new System.Drawing.Size(16, 16);
		this.linkMiscHelp.TabIndex = 12;
		this.linkMiscHelp.Click += new System.EventHandler(this.linkMiscHelp_Click);
		// 
		// frmOptions
		// 
		this.AcceptButton = this.cmdOK;
		this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
		this.CancelButton = this.cmdCancel;
		this.ClientSize = new System.Drawing.Size(647, 311);
		this.Controls.Add(this.tabControl1);
		this.Controls.Add(this.cmdCancel);
		this.Controls.Add(this.cmdOK);
		this.MinimizeBox = false;
		this.Name = "frmOptions";
		this.ShowInTaskbar = false;
		this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
		this.Text = "C# to Java Converter Options";
		this.tabControl1.ResumeLayout(false);
		this.tabCodeFormatting.ResumeLayout(false);
		this.tabCustomTypeAndMemberReplacements.ResumeLayout(false);
		this.tabCustomStringReplacements.ResumeLayout(false);
		this.tabPackageAndFileOptions.ResumeLayout(false);
		this.groupBox1.ResumeLayout(false);
		this.groupBox1.PerformLayout();
		this.tabMisc.ResumeLayout(false);
		this.tabMisc.PerformLayout();
		this.groupBox3.ResumeLayout(false);
		this.groupBox2.ResumeLayout(false);
		this.groupBox6.ResumeLayout(false);
		this.ResumeLayout(false);

	}

	/// <summary>
	/// cmdCancel is also the form's CancelButton, so Escape reaches this too. No setting is written
	/// back.
	/// </summary>
	void cmdCancel_Click(object sender, System.EventArgs e)
	{
		Close();
	}

	void cmdOK_Click(object sender, System.EventArgs e)
	{
		// The form is passed to _a61._a66 before the child controls and individual fields are
		// saved.
		_a61._a66(this);

		ctlIndentation1._a274();

		ctlBraces1._a243();

		_a1343._a1345 = chkPostfixSelfIncrement.Checked;

		if (optRegionComment.Checked)
			_a521._a527 = "comment";
		else
			_a521._a527 = "remove";
		_a656._a660 = optConvertDictionaryToHashtable.Checked;
		_a656._a657 = chkSwitchOnStrings.Checked;
		_a656._a658 = chkGenericTypeInference.Checked;
		_a656._a659 = chkAutomaticResourceManagement.Checked;
		_a656._a661 = chkFilePerType.Checked;
		_a656._a662 = chkBaseOutputFolderStructureOnPackageStructure.Checked;
		_a656._a664 = chkPackageLowerCase.Checked;
		// Surrounding spaces are trimmed first, then trailing dots. For example, " my.pkg.. "
		// becomes "my.pkg", and a blank box stores an empty string.
		_a656._a665=txtPackagePrefix.Text.Trim().TrimEnd('.');
		_a656._a663 = chkOmitFinalKeywordsOnMethods.Checked;
		_a521._a526 = chkLegacyForEachConversion.Checked;
		_a521._a524 = chkBypassAttributeConversion.Checked;
		_a521._a525 = chkUseHelperStringsEqualMethod.Checked;
		_a1343._a1344 = chkAdjustSyntaxOfDotNetSystemTypeMemberReferences.Checked;
		_a397._a421 = chkBypassAssemblyResolutionDialogs.Checked;
		_a61._a69 = chkSuppressNotesAndWarnings.Checked;
		_a61._a71 = txtCodeInCommentsTag.Text.Trim();
		ctlCustomStringReplacements1._a267();
		ctlTypeAndMemberReplacements1._a364();

		// Must be set before Close, because the constructor reads it once ShowDialog returns.
		optionsAccepted = true;
		Close();
	}

	void linkMiscHelp_Click(object sender, System.EventArgs e)
	{
		// Each help link passes a relative page path to _a1107._a1132; the links differ only in
		// the page.
		_a1107._a1132("html\\hs70.htm");
	}

	void linkFormattingHelp_Click(object sender, System.EventArgs e)
	{
		_a1107._a1132("html\\hs65.htm");
	}

	void linkCustomReplacements_Click(object sender, System.EventArgs e)
	{
		_a1107._a1132("html\\hs55.htm");
	}

	void linkCustomMemberReplacements_Click(object sender, System.EventArgs e)
	{
		_a1107._a1132("html\\hs50.htm");
	}

	void linkPackageAndFileOptions_Click(object sender, System.EventArgs e)
	{
		_a1107._a1132("html\\hs30.htm");
	}

	/// <summary>
	/// The folder option follows this checkbox. Checking file-per-type enables and checks it;
	/// unchecking disables and clears it. Either way the user's earlier choice for the folder
	/// option is replaced.
	/// </summary>
	void chkFilePerType_CheckedChanged(object sender, System.EventArgs e)
	{
		EnableFolderStructureOption();
		chkBaseOutputFolderStructureOnPackageStructure.Checked = chkFilePerType.Checked;
	}

	/// <summary>
	/// Shared by the constructor and the CheckedChanged handler so that both apply the same enable
	/// rule.
	/// </summary>
	void EnableFolderStructureOption()
	{
		chkBaseOutputFolderStructureOnPackageStructure.Enabled = chkFilePerType.Checked;
	}
}
