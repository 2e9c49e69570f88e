/// <summary>
/// Runs a modal settings dialog for a C# to Java converter. The constructor copies the stored
/// values from GeneralOptions, BraceOptions, SyntaxOptions, ConversionOptions and the replacement
/// stores into the tab controls, then shows the dialog itself, so the caller only constructs the
/// form and reads the out flag. While the dialog is open, the handlers keep the brace preview, the
/// string-replacement grid and the two class/member list views in step, delegating list edits to
/// ReplacementListHelper over the shared classReplacements and memberReplacements dictionaries.
/// Only cmdOK_Click writes everything back and sets optionsSaved; any other way of closing leaves
/// the stored options untouched and reports false.
/// </summary>
internal class frmOptions : System.Windows.Forms.Form {
    private System.Windows.Forms.Button cmdOK;
    private System.Windows.Forms.Button cmdCancel;
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.TabControl tabControl1;
    private System.Windows.Forms.TabPage tabMisc;
    private System.Windows.Forms.CheckBox chkSuppressNotesAndWarnings;
    private System.Windows.Forms.LinkLabel linkCustomReplacements;
    private System.Windows.Forms.DataGridView grdReplacements;
    private System.Windows.Forms.LinkLabel linkMiscHelp;
    private System.Windows.Forms.TabPage tabCodeFormatting;
    private System.Windows.Forms.LinkLabel linkFormattingHelp;
    private System.Windows.Forms.GroupBox groupBox6;
    private System.Windows.Forms.RadioButton optConvertDictionaryToHashMap;
    private System.Windows.Forms.RadioButton optConvertDictionaryToHashtable;
    private System.Windows.Forms.TextBox txtCodeInCommentsTag;
    private System.Windows.Forms.Label label9;
    private System.Windows.Forms.GroupBox groupBox2;
    private System.Windows.Forms.RadioButton optRegionRemove;
    private System.Windows.Forms.RadioButton optRegionComment;
    private System.Windows.Forms.CheckBox chkOmitFinalKeywordsOnMethods;
    private System.Windows.Forms.CheckBox chkLegacyForEachConversion;
    private System.Windows.Forms.CheckBox chkBypassAttributeConversion;
    private System.Windows.Forms.CheckBox chkUseHelperStringsEqualMethod;
    private System.Windows.Forms.CheckBox chkPostfixSelfIncrement;
    private System.Windows.Forms.GroupBox groupBox3;
    private System.Windows.Forms.Label lblIndentType;
    private System.Windows.Forms.RadioButton optSpaces;
    private System.Windows.Forms.RadioButton optTabs;
    private System.Windows.Forms.Label lblIndentLength;
    private System.Windows.Forms.NumericUpDown numTabSize;
    private System.Windows.Forms.CheckBox chkFilePerType;
    private System.Windows.Forms.GroupBox groupBox4;
    private System.Windows.Forms.CheckBox chkIncludeBracesForSingleStatementBlocks;
    private System.Windows.Forms.TextBox txtBracesScheme;
    private System.Windows.Forms.CheckBox chkIndentBraces;
    private System.Windows.Forms.Label label7;
    private System.Windows.Forms.RadioButton optOpeningBracesOnSeparateLine;
    private System.Windows.Forms.RadioButton optOpeningBracesOnSameLine;
    private System.Windows.Forms.TabPage tabCustomTypeAndMemberReplacements;
    private System.Windows.Forms.LinkLabel linkCustomMemberReplacements;
    private System.Windows.Forms.Button cmdEditClassName;
    private System.Windows.Forms.Button cmdEditMember;
    private System.Windows.Forms.Button cmdDeleteMember;
    private System.Windows.Forms.Button cmdAddMember;
    private System.Windows.Forms.Label label3;
    private System.Windows.Forms.ListView lsvMembers;
    private System.Windows.Forms.ColumnHeader columnHeader1;
    private System.Windows.Forms.ColumnHeader columnHeader2;
    private System.Windows.Forms.ColumnHeader columnHeader3;
    private System.Windows.Forms.Button cmdDeleteClassName;
    private System.Windows.Forms.Button cmdAddClassName;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.ListView lsvClasses;
    private System.Windows.Forms.ColumnHeader columnHeader5;
    private System.Windows.Forms.ColumnHeader columnHeader6;
    /// <summary>
    /// Starts false and is set only in cmdOK_Click; the constructor copies it to its out parameter
    /// after the modal dialog returns.
    /// </summary>
    private bool optionsSaved;
    /// <summary>
    /// The empty dictionary is replaced in the constructor by MemberReplacements.Replacements, and
    /// that object is what the list helpers edit and what cmdOK_Click saves.
    /// </summary>
    private System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<MemberReplacement>> memberReplacements = new System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<MemberReplacement>>();
    private System.Windows.Forms.TabPage tabCustomStringReplacements;
    private System.Windows.Forms.Button cmdDeleteCustomReplacement;
    private System.Windows.Forms.Button cmdAddCustomReplacement;
    private System.Windows.Forms.CheckBox chkAdjustSyntaxOfDotNetSystemTypeMemberReferences;
    private System.Collections.Generic.Dictionary<string, string> classReplacements = new System.Collections.Generic.Dictionary<string, string>();
    /// <summary>
    /// The out flag is assigned only after ShowDialog returns, so it reflects how the user closed
    /// the dialog.
    /// </summary>
    internal frmOptions(out bool saved) {
        InitializeComponent();
        // NumericUpDown rejects values outside Minimum..Maximum (2..8, set in InitializeComponent)
        // with ArgumentOutOfRangeException, so a stored indent size outside that range makes
        // construction fail here.
        numTabSize.Value = GeneralOptions.IndentSize;
        if (GeneralOptions.UseTabs) {
            // Both indentation radios sit in groupBox3 and are mutually exclusive, so checking
            // optSpaces clears the designer default on optTabs.
            optTabs.Checked = true;
        } else {
            optSpaces.Checked = true;
        }
        // The two brace check boxes are set before the radios on purpose: whichever radio turns
        // true next raises CheckedChanged and builds the preview from these already loaded values.
        chkIndentBraces.Checked = BraceOptions.IndentBraces;
        chkIncludeBracesForSingleStatementBlocks.Checked = SyntaxOptions.BracesForSingleStatementBlocks;
        optOpeningBracesOnSameLine.Checked = BraceOptions.OpeningBraceOnSameLine;
        optOpeningBracesOnSeparateLine.Checked = !BraceOptions.OpeningBraceOnSameLine;
        chkFilePerType.Checked = ConversionOptions.FilePerType;
        chkPostfixSelfIncrement.Checked = SyntaxOptions.PostfixSelfIncrement;
        // Columns are set up before rows are loaded, because a DataGridView cannot hold rows until
        // it has columns; the button update then enables Delete only if rows were loaded.
        StringReplacementGrid.SetupColumns(grdReplacements);
        StringReplacementGrid.LoadRows(grdReplacements);
        UpdateCustomReplacementButtons();
        // Any stored value other than exactly "comment", including null, selects Remove;
        // cmdOK_Click writes back only "comment" or "remove".
        if (ConversionOptions.RegionHandling == "comment") {
            optRegionComment.Checked = true;
        } else {
            optRegionRemove.Checked = true;
        }
        optConvertDictionaryToHashtable.Checked = ConversionOptions.DictionaryToHashtable;
        optConvertDictionaryToHashMap.Checked = !ConversionOptions.DictionaryToHashtable;
        chkOmitFinalKeywordsOnMethods.Checked = ConversionOptions.OmitFinalOnMethods;
        chkLegacyForEachConversion.Checked = ConversionOptions.LegacyForEachConversion;
        chkBypassAttributeConversion.Checked = ConversionOptions.BypassAttributeConversion;
        chkUseHelperStringsEqualMethod.Checked = ConversionOptions.UseStringsEqualHelper;
        chkAdjustSyntaxOfDotNetSystemTypeMemberReferences.Checked = SyntaxOptions.AdjustSystemTypeMemberReferences;
        chkSuppressNotesAndWarnings.Checked = GeneralOptions.SuppressNotesAndWarnings;
        txtCodeInCommentsTag.Text = GeneralOptions.CodeInCommentsTag;
        classReplacements = ClassReplacements.Replacements;
        memberReplacements = MemberReplacements.Replacements;
        ReplacementListHelper.LoadClasses(lsvClasses);
        // Class edit/delete and all member buttons start disabled because nothing is selected yet;
        // lsvClasses_SelectedIndexChanged enables them.
        cmdEditClassName.Enabled = false;
        cmdDeleteClassName.Enabled = false;
        cmdAddMember.Enabled = false;
        cmdEditMember.Enabled = false;
        cmdDeleteMember.Enabled = false;
        // Blocks here until the dialog closes; Program.MainWindow is the owner, so the dialog
        // stays on top of it.
        this.ShowDialog(Program.MainWindow);
        saved = optionsSaved;
    }
    /// <summary>
    /// Disposes the designer component container only on an explicit dispose, then lets the base
    /// form release its controls.
    /// </summary>
    protected override void Dispose(bool disposing) {
        if (disposing && components != null) {
            components.Dispose();
        }
        base.Dispose(disposing);
    }
    /// <summary>
    /// Designer-generated layout: builds the four tabs and their controls, sets the 2..8 range for
    /// numTabSize, and wires every event handler below. AcceptButton and CancelButton map Enter to
    /// OK and Esc to Cancel.
    /// </summary>
    private void InitializeComponent() {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmOptions));
        this.cmdOK = new System.Windows.Forms.Button();
        this.cmdCancel = new System.Windows.Forms.Button();
        this.tabControl1 = new System.Windows.Forms.TabControl();
        this.tabCodeFormatting = new System.Windows.Forms.TabPage();
        this.groupBox4 = new System.Windows.Forms.GroupBox();
        this.chkIncludeBracesForSingleStatementBlocks = new System.Windows.Forms.CheckBox();
        this.txtBracesScheme = new System.Windows.Forms.TextBox();
        this.chkIndentBraces = new System.Windows.Forms.CheckBox();
        this.label7 = new System.Windows.Forms.Label();
        this.optOpeningBracesOnSeparateLine = new System.Windows.Forms.RadioButton();
        this.optOpeningBracesOnSameLine = new System.Windows.Forms.RadioButton();
        this.chkPostfixSelfIncrement = new System.Windows.Forms.CheckBox();
        this.groupBox3 = new System.Windows.Forms.GroupBox();
        this.lblIndentType = new System.Windows.Forms.Label();
        this.optSpaces = new System.Windows.Forms.RadioButton();
        this.optTabs = new System.Windows.Forms.RadioButton();
        this.lblIndentLength = new System.Windows.Forms.Label();
        this.numTabSize = new System.Windows.Forms.NumericUpDown();
        this.chkFilePerType = new System.Windows.Forms.CheckBox();
        this.linkFormattingHelp = new System.Windows.Forms.LinkLabel();
        this.tabCustomTypeAndMemberReplacements = new System.Windows.Forms.TabPage();
        this.linkCustomMemberReplacements = new System.Windows.Forms.LinkLabel();
        this.cmdEditClassName = new System.Windows.Forms.Button();
        this.cmdEditMember = new System.Windows.Forms.Button();
        this.cmdDeleteMember = new System.Windows.Forms.Button();
        this.cmdAddMember = new System.Windows.Forms.Button();
        this.label3 = new System.Windows.Forms.Label();
        this.lsvMembers = new System.Windows.Forms.ListView();
        this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
        this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
        this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
        this.cmdDeleteClassName = new System.Windows.Forms.Button();
        this.cmdAddClassName = new System.Windows.Forms.Button();
        this.label1 = new System.Windows.Forms.Label();
        this.lsvClasses = new System.Windows.Forms.ListView();
        this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
        this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
        this.tabCustomStringReplacements = new System.Windows.Forms.TabPage();
        this.cmdDeleteCustomReplacement = new System.Windows.Forms.Button();
        this.cmdAddCustomReplacement = new System.Windows.Forms.Button();
        this.linkCustomReplacements = new System.Windows.Forms.LinkLabel();
        this.grdReplacements = new System.Windows.Forms.DataGridView();
        this.tabMisc = new System.Windows.Forms.TabPage();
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
        this.chkAdjustSyntaxOfDotNetSystemTypeMemberReferences = new System.Windows.Forms.CheckBox();
        this.tabControl1.SuspendLayout();
        this.tabCodeFormatting.SuspendLayout();
        this.groupBox4.SuspendLayout();
        this.groupBox3.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.numTabSize)).BeginInit();
        this.tabCustomTypeAndMemberReplacements.SuspendLayout();
        this.tabCustomStringReplacements.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.grdReplacements)).BeginInit();
        this.tabMisc.SuspendLayout();
        this.groupBox2.SuspendLayout();
        this.groupBox6.SuspendLayout();
        this.SuspendLayout();
        // 
        // cmdOK
        // 
        this.cmdOK.Location = new System.Drawing.Point(465, 271);
        this.cmdOK.Name = "cmdOK";
        this.cmdOK.Size = new System.Drawing.Size(75, 23);
        this.cmdOK.TabIndex = 16;
        this.cmdOK.Text = "OK";
        this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
        // 
        // cmdCancel
        // 
        this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this.cmdCancel.Location = new System.Drawing.Point(545, 271);
        this.cmdCancel.Name = "cmdCancel";
        this.cmdCancel.Size = new System.Drawing.Size(75, 23);
        this.cmdCancel.TabIndex = 17;
        this.cmdCancel.Text = "Cancel";
        this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
        // 
        // tabControl1
        // 
        this.tabControl1.Controls.Add(this.tabCodeFormatting);
        this.tabControl1.Controls.Add(this.tabCustomTypeAndMemberReplacements);
        this.tabControl1.Controls.Add(this.tabCustomStringReplacements);
        this.tabControl1.Controls.Add(this.tabMisc);
        this.tabControl1.Location = new System.Drawing.Point(8, 8);
        this.tabControl1.Name = "tabControl1";
        this.tabControl1.SelectedIndex = 0;
        this.tabControl1.Size = new System.Drawing.Size(612, 257);
        this.tabControl1.TabIndex = 24;
        // 
        // tabCodeFormatting
        // 
        this.tabCodeFormatting.Controls.Add(this.groupBox4);
        this.tabCodeFormatting.Controls.Add(this.chkPostfixSelfIncrement);
        this.tabCodeFormatting.Controls.Add(this.groupBox3);
        this.tabCodeFormatting.Controls.Add(this.chkFilePerType);
        this.tabCodeFormatting.Controls.Add(this.linkFormattingHelp);
        this.tabCodeFormatting.Location = new System.Drawing.Point(4, 22);
        this.tabCodeFormatting.Name = "tabCodeFormatting";
        this.tabCodeFormatting.Size = new System.Drawing.Size(604, 231);
        this.tabCodeFormatting.TabIndex = 4;
        this.tabCodeFormatting.Text = "Code Formatting";
        this.tabCodeFormatting.UseVisualStyleBackColor = true;
        // 
        // groupBox4
        // 
        this.groupBox4.Controls.Add(this.chkIncludeBracesForSingleStatementBlocks);
        this.groupBox4.Controls.Add(this.txtBracesScheme);
        this.groupBox4.Controls.Add(this.chkIndentBraces);
        this.groupBox4.Controls.Add(this.label7);
        this.groupBox4.Controls.Add(this.optOpeningBracesOnSeparateLine);
        this.groupBox4.Controls.Add(this.optOpeningBracesOnSameLine);
        this.groupBox4.Location = new System.Drawing.Point(8, 58);
        this.groupBox4.Name = "groupBox4";
        this.groupBox4.Size = new System.Drawing.Size(296, 115);
        this.groupBox4.TabIndex = 1;
        this.groupBox4.TabStop = false;
        this.groupBox4.Text = "Placement of Braces";
        // 
        // chkIncludeBracesForSingleStatementBlocks
        // 
        this.chkIncludeBracesForSingleStatementBlocks.Location = new System.Drawing.Point(12, 88);
        this.chkIncludeBracesForSingleStatementBlocks.Name = "chkIncludeBracesForSingleStatementBlocks";
        this.chkIncludeBracesForSingleStatementBlocks.Size = new System.Drawing.Size(278, 20);
        this.chkIncludeBracesForSingleStatementBlocks.TabIndex = 4;
        this.chkIncludeBracesForSingleStatementBlocks.Text = "Use for single statement loops and if/else blocks";
        this.chkIncludeBracesForSingleStatementBlocks.CheckedChanged += new System.EventHandler(this.chkIncludeBracesForSingleStatementBlocks_CheckedChanged);
        // 
        // txtBracesScheme
        // 
        this.txtBracesScheme.BackColor = System.Drawing.SystemColors.Window;
        this.txtBracesScheme.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.txtBracesScheme.Location = new System.Drawing.Point(192, 20);
        this.txtBracesScheme.Multiline = true;
        this.txtBracesScheme.Name = "txtBracesScheme";
        this.txtBracesScheme.ReadOnly = true;
        this.txtBracesScheme.Size = new System.Drawing.Size(96, 64);
        this.txtBracesScheme.TabIndex = 5;
        // 
        // chkIndentBraces
        // 
        this.chkIndentBraces.Location = new System.Drawing.Point(12, 64);
        this.chkIndentBraces.Name = "chkIndentBraces";
        this.chkIndentBraces.Size = new System.Drawing.Size(119, 20);
        this.chkIndentBraces.TabIndex = 3;
        this.chkIndentBraces.Text = "Indent braces";
        this.chkIndentBraces.CheckedChanged += new System.EventHandler(this.chkIndentBraces_CheckedChanged);
        // 
        // label7
        // 
        this.label7.Location = new System.Drawing.Point(8, 20);
        this.label7.Name = "label7";
        this.label7.Size = new System.Drawing.Size(184, 16);
        this.label7.TabIndex = 0;
        this.label7.Text = "Opening brace relative to construct:";
        // 
        // optOpeningBracesOnSeparateLine
        // 
        this.optOpeningBracesOnSeparateLine.Location = new System.Drawing.Point(12, 36);
        this.optOpeningBracesOnSeparateLine.Name = "optOpeningBracesOnSeparateLine";
        this.optOpeningBracesOnSeparateLine.Size = new System.Drawing.Size(76, 24);
        this.optOpeningBracesOnSeparateLine.TabIndex = 1;
        this.optOpeningBracesOnSeparateLine.Text = "Next line";
        this.optOpeningBracesOnSeparateLine.CheckedChanged += new System.EventHandler(this.optOpeningBracesOnSeparateLine_CheckedChanged);
        // 
        // optOpeningBracesOnSameLine
        // 
        this.optOpeningBracesOnSameLine.Location = new System.Drawing.Point(92, 36);
        this.optOpeningBracesOnSameLine.Name = "optOpeningBracesOnSameLine";
        this.optOpeningBracesOnSameLine.Size = new System.Drawing.Size(76, 24);
        this.optOpeningBracesOnSameLine.TabIndex = 2;
        this.optOpeningBracesOnSameLine.Text = "Same line";
        this.optOpeningBracesOnSameLine.CheckedChanged += new System.EventHandler(this.optOpeningBracesOnSameLine_CheckedChanged);
        // 
        // chkPostfixSelfIncrement
        // 
        this.chkPostfixSelfIncrement.Location = new System.Drawing.Point(11, 207);
        this.chkPostfixSelfIncrement.Name = "chkPostfixSelfIncrement";
        this.chkPostfixSelfIncrement.Size = new System.Drawing.Size(476, 20);
        this.chkPostfixSelfIncrement.TabIndex = 3;
        this.chkPostfixSelfIncrement.Text = "Use postfix operator for self-increment && self-decrement (e.g., i++ instead of i " +
            "= i + 1)";
        // 
        // groupBox3
        // 
        this.groupBox3.Controls.Add(this.lblIndentType);
        this.groupBox3.Controls.Add(this.optSpaces);
        this.groupBox3.Controls.Add(this.optTabs);
        this.groupBox3.Controls.Add(this.lblIndentLength);
        this.groupBox3.Controls.Add(this.numTabSize);
        this.groupBox3.Location = new System.Drawing.Point(8, 12);
        this.groupBox3.Name = "groupBox3";
        this.groupBox3.Size = new System.Drawing.Size(588, 40);
        this.groupBox3.TabIndex = 0;
        this.groupBox3.TabStop = false;
        this.groupBox3.Text = "Indentation";
        // 
        // lblIndentType
        // 
        this.lblIndentType.Location = new System.Drawing.Point(23, 16);
        this.lblIndentType.Name = "lblIndentType";
        this.lblIndentType.Size = new System.Drawing.Size(153, 16);
        this.lblIndentType.TabIndex = 0;
        this.lblIndentType.Text = "Preferred indentation type:";
        // 
        // optSpaces
        // 
        this.optSpaces.Location = new System.Drawing.Point(259, 10);
        this.optSpaces.Name = "optSpaces";
        this.optSpaces.Size = new System.Drawing.Size(73, 24);
        this.optSpaces.TabIndex = 2;
        this.optSpaces.Text = "Spaces";
        // 
        // optTabs
        // 
        this.optTabs.Checked = true;
        this.optTabs.Location = new System.Drawing.Point(182, 10);
        this.optTabs.Name = "optTabs";
        this.optTabs.Size = new System.Drawing.Size(60, 24);
        this.optTabs.TabIndex = 1;
        this.optTabs.TabStop = true;
        this.optTabs.Text = "Tabs";
        // 
        // lblIndentLength
        // 
        this.lblIndentLength.Location = new System.Drawing.Point(371, 16);
        this.lblIndentLength.Name = "lblIndentLength";
        this.lblIndentLength.Size = new System.Drawing.Size(163, 16);
        this.lblIndentLength.TabIndex = 3;
        this.lblIndentLength.Text = "Preferred indentation length:";
        // 
        // numTabSize
        // 
        this.numTabSize.Location = new System.Drawing.Point(540, 14);
        this.numTabSize.Maximum = new decimal(new int[] {
            8,
            0,
            0,
            0});
        this.numTabSize.Minimum = new decimal(new int[] {
            2,
            0,
            0,
            0});
        this.numTabSize.Name = "numTabSize";
        this.numTabSize.Size = new System.Drawing.Size(40, 20);
        this.numTabSize.TabIndex = 4;
        this.numTabSize.Value = new decimal(new int[] {
            4,
            0,
            0,
            0});
        // 
        // chkFilePerType
        // 
        this.chkFilePerType.Location = new System.Drawing.Point(11, 185);
        this.chkFilePerType.Name = "chkFilePerType";
        this.chkFilePerType.Size = new System.Drawing.Size(424, 20);
        this.chkFilePerType.TabIndex = 2;
        this.chkFilePerType.Text = "Place types in separate files named after the type (standard Java practice)";
        // 
        // linkFormattingHelp
        // 
        this.linkFormattingHelp.Image = ((System.Drawing.Image)(resources.GetObject("linkFormattingHelp.Image")));
        this.linkFormattingHelp.Location = new System.Drawing.Point(580, 206);
        this.linkFormattingHelp.Name = "linkFormattingHelp";
        this.linkFormattingHelp.Size = new System.Drawing.Size(16, 16);
        this.linkFormattingHelp.TabIndex = 4;
        this.linkFormattingHelp.Click += new System.EventHandler(this.linkFormattingHelp_Click);
        // 
        // tabCustomTypeAndMemberReplacements
        // 
        this.tabCustomTypeAndMemberReplacements.Controls.Add(this.linkCustomMemberReplacements);
        this.tabCustomTypeAndMemberReplacements.Controls.Add(this.cmdEditClassName);
        this.tabCustomTypeAndMemberReplacements.Controls.Add(this.cmdEditMember);
        this.tabCustomTypeAndMemberReplacements.Controls.Add(this.cmdDeleteMember);
        this.tabCustomTypeAndMemberReplacements.Controls.Add(this.cmdAddMember);
        this.tabCustomTypeAndMemberReplacements.Controls.Add(this.label3);
        this.tabCustomTypeAndMemberReplacements.Controls.Add(this.lsvMembers);
        this.tabCustomTypeAndMemberReplacements.Controls.Add(this.cmdDeleteClassName);
        this.tabCustomTypeAndMemberReplacements.Controls.Add(this.cmdAddClassName);
        this.tabCustomTypeAndMemberReplacements.Controls.Add(this.label1);
        this.tabCustomTypeAndMemberReplacements.Controls.Add(this.lsvClasses);
        this.tabCustomTypeAndMemberReplacements.Location = new System.Drawing.Point(4, 22);
        this.tabCustomTypeAndMemberReplacements.Name = "tabCustomTypeAndMemberReplacements";
        this.tabCustomTypeAndMemberReplacements.Size = new System.Drawing.Size(604, 231);
        this.tabCustomTypeAndMemberReplacements.TabIndex = 6;
        this.tabCustomTypeAndMemberReplacements.Text = "Custom Type & Member Replacements";
        this.tabCustomTypeAndMemberReplacements.UseVisualStyleBackColor = true;
        // 
        // linkCustomMemberReplacements
        // 
        this.linkCustomMemberReplacements.Image = ((System.Drawing.Image)(resources.GetObject("linkCustomMemberReplacements.Image")));
        this.linkCustomMemberReplacements.Location = new System.Drawing.Point(580, 206);
        this.linkCustomMemberReplacements.Name = "linkCustomMemberReplacements";
        this.linkCustomMemberReplacements.Size = new System.Drawing.Size(16, 16);
        this.linkCustomMemberReplacements.TabIndex = 10;
        this.linkCustomMemberReplacements.Click += new System.EventHandler(this.linkCustomMemberReplacements_Click);
        // 
        // cmdEditClassName
        // 
        this.cmdEditClassName.Location = new System.Drawing.Point(82, 199);
        this.cmdEditClassName.Name = "cmdEditClassName";
        this.cmdEditClassName.Size = new System.Drawing.Size(75, 23);
        this.cmdEditClassName.TabIndex = 3;
        this.cmdEditClassName.Tag = "";
        this.cmdEditClassName.Text = "Edit...";
        this.cmdEditClassName.Click += new System.EventHandler(this.cmdEditClassName_Click);
        // 
        // cmdEditMember
        // 
        this.cmdEditMember.Location = new System.Drawing.Point(366, 199);
        this.cmdEditMember.Name = "cmdEditMember";
        this.cmdEditMember.Size = new System.Drawing.Size(75, 23);
        this.cmdEditMember.TabIndex = 8;
        this.cmdEditMember.Tag = "";
        this.cmdEditMember.Text = "Edit...";
        this.cmdEditMember.Click += new System.EventHandler(this.cmdEditMember_Click);
        // 
        // cmdDeleteMember
        // 
        this.cmdDeleteMember.Location = new System.Drawing.Point(442, 199);
        this.cmdDeleteMember.Name = "cmdDeleteMember";
        this.cmdDeleteMember.Size = new System.Drawing.Size(75, 23);
        this.cmdDeleteMember.TabIndex = 9;
        this.cmdDeleteMember.Tag = "3";
        this.cmdDeleteMember.Text = "Delete";
        this.cmdDeleteMember.Click += new System.EventHandler(this.cmdDeleteMember_Click);
        // 
        // cmdAddMember
        // 
        this.cmdAddMember.Location = new System.Drawing.Point(290, 199);
        this.cmdAddMember.Name = "cmdAddMember";
        this.cmdAddMember.Size = new System.Drawing.Size(75, 23);
        this.cmdAddMember.TabIndex = 7;
        this.cmdAddMember.Tag = "";
        this.cmdAddMember.Text = "Add...";
        this.cmdAddMember.Click += new System.EventHandler(this.cmdAddMember_Click);
        // 
        // label3
        // 
        this.label3.Location = new System.Drawing.Point(290, 10);
        this.label3.Name = "label3";
        this.label3.Size = new System.Drawing.Size(284, 16);
        this.label3.TabIndex = 5;
        this.label3.Text = "Class member references to replace:";
        // 
        // lsvMembers
        // 
        this.lsvMembers.Activation = System.Windows.Forms.ItemActivation.OneClick;
        this.lsvMembers.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3});
        this.lsvMembers.FullRowSelect = true;
        this.lsvMembers.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
        this.lsvMembers.HideSelection = false;
        this.lsvMembers.Location = new System.Drawing.Point(290, 29);
        this.lsvMembers.MultiSelect = false;
        this.lsvMembers.Name = "lsvMembers";
        this.lsvMembers.ShowItemToolTips = true;
        this.lsvMembers.Size = new System.Drawing.Size(308, 164);
        this.lsvMembers.Sorting = System.Windows.Forms.SortOrder.Ascending;
        this.lsvMembers.TabIndex = 6;
        this.lsvMembers.UseCompatibleStateImageBehavior = false;
        this.lsvMembers.View = System.Windows.Forms.View.Details;
        this.lsvMembers.SelectedIndexChanged += new System.EventHandler(this.lsvMembers_SelectedIndexChanged);
        this.lsvMembers.DoubleClick += new System.EventHandler(this.lsvMembers_DoubleClick);
        // 
        // columnHeader1
        // 
        this.columnHeader1.Text = "Member Name";
        this.columnHeader1.Width = 110;
        // 
        // columnHeader2
        // 
        this.columnHeader2.Text = "Member Type";
        this.columnHeader2.Width = 100;
        // 
        // columnHeader3
        // 
        this.columnHeader3.Text = "Expected Args";
        this.columnHeader3.Width = 90;
        // 
        // cmdDeleteClassName
        // 
        this.cmdDeleteClassName.Location = new System.Drawing.Point(158, 199);
        this.cmdDeleteClassName.Name = "cmdDeleteClassName";
        this.cmdDeleteClassName.Size = new System.Drawing.Size(75, 23);
        this.cmdDeleteClassName.TabIndex = 4;
        this.cmdDeleteClassName.Tag = "3";
        this.cmdDeleteClassName.Text = "Delete";
        this.cmdDeleteClassName.Click += new System.EventHandler(this.cmdDeleteClassName_Click);
        // 
        // cmdAddClassName
        // 
        this.cmdAddClassName.Location = new System.Drawing.Point(6, 199);
        this.cmdAddClassName.Name = "cmdAddClassName";
        this.cmdAddClassName.Size = new System.Drawing.Size(75, 23);
        this.cmdAddClassName.TabIndex = 2;
        this.cmdAddClassName.Tag = "";
        this.cmdAddClassName.Text = "Add...";
        this.cmdAddClassName.Click += new System.EventHandler(this.cmdAddClassName_Click);
        // 
        // label1
        // 
        this.label1.Location = new System.Drawing.Point(6, 10);
        this.label1.Name = "label1";
        this.label1.Size = new System.Drawing.Size(284, 16);
        this.label1.TabIndex = 0;
        this.label1.Text = "Full name of classes eligible for custom replacements:";
        // 
        // lsvClasses
        // 
        this.lsvClasses.Activation = System.Windows.Forms.ItemActivation.OneClick;
        this.lsvClasses.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader5,
            this.columnHeader6});
        this.lsvClasses.FullRowSelect = true;
        this.lsvClasses.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
        this.lsvClasses.HideSelection = false;
        this.lsvClasses.Location = new System.Drawing.Point(6, 29);
        this.lsvClasses.MultiSelect = false;
        this.lsvClasses.Name = "lsvClasses";
        this.lsvClasses.ShowItemToolTips = true;
        this.lsvClasses.Size = new System.Drawing.Size(281, 164);
        this.lsvClasses.Sorting = System.Windows.Forms.SortOrder.Ascending;
        this.lsvClasses.TabIndex = 1;
        this.lsvClasses.UseCompatibleStateImageBehavior = false;
        this.lsvClasses.View = System.Windows.Forms.View.Details;
        this.lsvClasses.SelectedIndexChanged += new System.EventHandler(this.lsvClasses_SelectedIndexChanged);
        this.lsvClasses.DoubleClick += new System.EventHandler(this.lsvClasses_DoubleClick);
        // 
        // columnHeader5
        // 
        this.columnHeader5.Text = "Original Class";
        this.columnHeader5.Width = 140;
        // 
        // columnHeader6
        // 
        this.columnHeader6.Text = "Replacement Class";
        this.columnHeader6.Width = 140;
        // 
        // tabCustomStringReplacements
        // 
        this.tabCustomStringReplacements.Controls.Add(this.cmdDeleteCustomReplacement);
        this.tabCustomStringReplacements.Controls.Add(this.cmdAddCustomReplacement);
        this.tabCustomStringReplacements.Controls.Add(this.linkCustomReplacements);
        this.tabCustomStringReplacements.Controls.Add(this.grdReplacements);
        this.tabCustomStringReplacements.Location = new System.Drawing.Point(4, 22);
        this.tabCustomStringReplacements.Name = "tabCustomStringReplacements";
        this.tabCustomStringReplacements.Padding = new System.Windows.Forms.Padding(3);
        this.tabCustomStringReplacements.Size = new System.Drawing.Size(604, 231);
        this.tabCustomStringReplacements.TabIndex = 5;
        this.tabCustomStringReplacements.Text = "Custom String Replacements";
        this.tabCustomStringReplacements.UseVisualStyleBackColor = true;
        // 
        // cmdDeleteCustomReplacement
        // 
        this.cmdDeleteCustomReplacement.Location = new System.Drawing.Point(87, 192);
        this.cmdDeleteCustomReplacement.Name = "cmdDeleteCustomReplacement";
        this.cmdDeleteCustomReplacement.Size = new System.Drawing.Size(75, 23);
        this.cmdDeleteCustomReplacement.TabIndex = 2;
        this.cmdDeleteCustomReplacement.Tag = "3";
        this.cmdDeleteCustomReplacement.Text = "&Delete";
        this.cmdDeleteCustomReplacement.Click += new System.EventHandler(this.cmdDeleteCustomReplacement_Click);
        // 
        // cmdAddCustomReplacment
        // 
        this.cmdAddCustomReplacement.Location = new System.Drawing.Point(6, 192);
        this.cmdAddCustomReplacement.Name = "cmdAddCustomReplacment";
        this.cmdAddCustomReplacement.Size = new System.Drawing.Size(75, 23);
        this.cmdAddCustomReplacement.TabIndex = 1;
        this.cmdAddCustomReplacement.Tag = "";
        this.cmdAddCustomReplacement.Text = "&Add";
        this.cmdAddCustomReplacement.Click += new System.EventHandler(this.cmdAddCustomReplacement_Click);
        // 
        // linkCustomReplacements
        // 
        this.linkCustomReplacements.Image = ((System.Drawing.Image)(resources.GetObject("linkCustomReplacements.Image")));
        this.linkCustomReplacements.Location = new System.Drawing.Point(580, 206);
        this.linkCustomReplacements.Name = "linkCustomReplacements";
        this.linkCustomReplacements.Size = new System.Drawing.Size(16, 16);
        this.linkCustomReplacements.TabIndex = 3;
        this.linkCustomReplacements.Click += new System.EventHandler(this.linkCustomReplacements_Click);
        // 
        // grdReplacements
        // 
        this.grdReplacements.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        this.grdReplacements.Location = new System.Drawing.Point(6, 6);
        this.grdReplacements.MultiSelect = false;
        this.grdReplacements.Name = "grdReplacements";
        this.grdReplacements.RowHeadersVisible = false;
        this.grdReplacements.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
        this.grdReplacements.Size = new System.Drawing.Size(592, 180);
        this.grdReplacements.TabIndex = 0;
        // 
        // tabMisc
        // 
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
        this.tabMisc.Size = new System.Drawing.Size(604, 231);
        this.tabMisc.TabIndex = 3;
        this.tabMisc.Text = "Misc";
        this.tabMisc.UseVisualStyleBackColor = true;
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
        this.groupBox2.TabIndex = 1;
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
        this.groupBox6.TabIndex = 2;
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
        this.txtCodeInCommentsTag.Location = new System.Drawing.Point(366, 167);
        this.txtCodeInCommentsTag.Name = "txtCodeInCommentsTag";
        this.txtCodeInCommentsTag.Size = new System.Drawing.Size(198, 20);
        this.txtCodeInCommentsTag.TabIndex = 10;
        // 
        // label9
        // 
        this.label9.Location = new System.Drawing.Point(7, 170);
        this.label9.Name = "label9";
        this.label9.Size = new System.Drawing.Size(350, 20);
        this.label9.TabIndex = 9;
        this.label9.Text = "Convert code in comments wrapped in the following xml tag:";
        // 
        // chkSuppressNotesAndWarnings
        // 
        this.chkSuppressNotesAndWarnings.Location = new System.Drawing.Point(296, 102);
        this.chkSuppressNotesAndWarnings.Name = "chkSuppressNotesAndWarnings";
        this.chkSuppressNotesAndWarnings.Size = new System.Drawing.Size(232, 20);
        this.chkSuppressNotesAndWarnings.TabIndex = 7;
        this.chkSuppressNotesAndWarnings.Text = "Suppress notes and warnings";
        this.chkSuppressNotesAndWarnings.UseMnemonic = false;
        // 
        // linkMiscHelp
        // 
        this.linkMiscHelp.Image = ((System.Drawing.Image)(resources.GetObject("linkMiscHelp.Image")));
        this.linkMiscHelp.Location = new System.Drawing.Point(580, 206);
        this.linkMiscHelp.Name = "linkMiscHelp";
        this.linkMiscHelp.Size = new System.Drawing.Size(16, 16);
        this.linkMiscHelp.TabIndex = 11;
        this.linkMiscHelp.Click += new System.EventHandler(this.linkMiscHelp_Click);
        // 
        // chkAdjustSyntaxOfDotNetSystemTypeMemberReferences
        // 
        this.chkAdjustSyntaxOfDotNetSystemTypeMemberReferences.Location = new System.Drawing.Point(296, 124);
        this.chkAdjustSyntaxOfDotNetSystemTypeMemberReferences.Name = "chkAdjustSyntaxOfDotNetSystemTypeMemberReferences";
        this.chkAdjustSyntaxOfDotNetSystemTypeMemberReferences.Size = new System.Drawing.Size(305, 20);
        this.chkAdjustSyntaxOfDotNetSystemTypeMemberReferences.TabIndex = 8;
        this.chkAdjustSyntaxOfDotNetSystemTypeMemberReferences.Text = "Adjust syntax of .NET system type member references";
        this.chkAdjustSyntaxOfDotNetSystemTypeMemberReferences.UseMnemonic = false;
        // 
        // frmOptions
        // 
        this.AcceptButton = this.cmdOK;
        this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
        this.CancelButton = this.cmdCancel;
        this.ClientSize = new System.Drawing.Size(628, 301);
        this.Controls.Add(this.tabControl1);
        this.Controls.Add(this.cmdCancel);
        this.Controls.Add(this.cmdOK);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "frmOptions";
        this.ShowInTaskbar = false;
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
        this.Text = "C# to Java Converter Conversion Options";
        this.tabControl1.ResumeLayout(false);
        this.tabCodeFormatting.ResumeLayout(false);
        this.groupBox4.ResumeLayout(false);
        this.groupBox4.PerformLayout();
        this.groupBox3.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.numTabSize)).EndInit();
        this.tabCustomTypeAndMemberReplacements.ResumeLayout(false);
        this.tabCustomStringReplacements.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.grdReplacements)).EndInit();
        this.tabMisc.ResumeLayout(false);
        this.tabMisc.PerformLayout();
        this.groupBox2.ResumeLayout(false);
        this.groupBox6.ResumeLayout(false);
        this.ResumeLayout(false);
    }
    /// <summary>
    /// cmdCancel also has DialogResult.Cancel, so the form would close anyway; optionsSaved stays
    /// false, so nothing is written back.
    /// </summary>
    private void cmdCancel_Click(object sender, System.EventArgs e) {
        Close();
    }
    private void cmdOK_Click(object sender, System.EventArgs e) {
        // The decimal-to-int cast cannot lose data because the control only allows whole numbers
        // from 2 to 8.
        GeneralOptions.IndentSize = (int)numTabSize.Value;
        GeneralOptions.UseTabs = optTabs.Checked;
        BraceOptions.IndentBraces = chkIndentBraces.Checked;
        BraceOptions.OpeningBraceOnSameLine = optOpeningBracesOnSameLine.Checked;
        SyntaxOptions.BracesForSingleStatementBlocks = chkIncludeBracesForSingleStatementBlocks.Checked;
        ConversionOptions.FilePerType = chkFilePerType.Checked;
        SyntaxOptions.PostfixSelfIncrement = chkPostfixSelfIncrement.Checked;
        // Region handling is stored as a string; Comment maps to "comment" and every other state
        // to "remove".
        if (optRegionComment.Checked) {
            ConversionOptions.RegionHandling = "comment";
        } else {
            ConversionOptions.RegionHandling = "remove";
        }
        ConversionOptions.DictionaryToHashtable = optConvertDictionaryToHashtable.Checked;
        ConversionOptions.OmitFinalOnMethods = chkOmitFinalKeywordsOnMethods.Checked;
        ConversionOptions.LegacyForEachConversion = chkLegacyForEachConversion.Checked;
        ConversionOptions.BypassAttributeConversion = chkBypassAttributeConversion.Checked;
        ConversionOptions.UseStringsEqualHelper = chkUseHelperStringsEqualMethod.Checked;
        SyntaxOptions.AdjustSystemTypeMemberReferences = chkAdjustSyntaxOfDotNetSystemTypeMemberReferences.Checked;
        GeneralOptions.SuppressNotesAndWarnings = chkSuppressNotesAndWarnings.Checked;
        // The tag is trimmed, so entering only spaces stores an empty string.
        GeneralOptions.CodeInCommentsTag = txtCodeInCommentsTag.Text.Trim();
        StringReplacementGrid.SaveRows(grdReplacements);
        ClassReplacements.Save(classReplacements);
        MemberReplacements.Save(memberReplacements);
        // Set before Close so the constructor, resuming after ShowDialog, reports the save through
        // its out parameter.
        optionsSaved = true;
        Close();
    }
    /// <summary>
    /// Each help link passes a fixed relative topic path to HelpViewer.ShowTopic; the icons share
    /// one position on their own tabs.
    /// </summary>
    private void linkMiscHelp_Click(object sender, System.EventArgs e) {
        HelpViewer.ShowTopic("html\\hs70.htm");
    }
    private void linkFormattingHelp_Click(object sender, System.EventArgs e) {
        HelpViewer.ShowTopic("html\\hs65.htm");
    }
    private void linkCustomReplacements_Click(object sender, System.EventArgs e) {
        HelpViewer.ShowTopic("html\\hs55.htm");
    }
    private void linkCustomMemberReplacements_Click(object sender, System.EventArgs e) {
        HelpViewer.ShowTopic("html\\hs50.htm");
    }
    /// <summary>
    /// With no current row, one row is appended and row 0 is initialized; otherwise the new row is
    /// inserted at the current row's index. For example, with row 2 current, the new row becomes
    /// row 2 and the old one moves to row 3.
    /// </summary>
    private void cmdAddCustomReplacement_Click(object sender, System.EventArgs e) {
        if (grdReplacements.CurrentRow == null) {
            grdReplacements.Rows.Add(1);
            StringReplacementGrid.InitializeRow(grdReplacements, 0);
        } else {
            int rowIndex = grdReplacements.CurrentRow.Index;
            grdReplacements.Rows.Insert(rowIndex, 1);
            StringReplacementGrid.InitializeRow(grdReplacements, rowIndex);
        }
        UpdateCustomReplacementButtons();
    }
    /// <summary>
    /// The null check keeps Delete from throwing when the grid has no current cell.
    /// </summary>
    private void cmdDeleteCustomReplacement_Click(object sender, System.EventArgs e) {
        if (grdReplacements.CurrentRow != null) {
            grdReplacements.Rows.RemoveAt(grdReplacements.CurrentRow.Index);
            UpdateCustomReplacementButtons();
        }
    }
    /// <summary>
    /// Keeps Delete enabled only while the grid holds at least one row; it is called after loading,
    /// adding and deleting.
    /// </summary>
    private void UpdateCustomReplacementButtons() {
        if (grdReplacements.Rows.Count > 0) {
            cmdDeleteCustomReplacement.Enabled = true;
        } else {
            cmdDeleteCustomReplacement.Enabled = false;
        }
    }
    /// <summary>
    /// CheckedChanged fires on both the radio being checked and the one being cleared; the Checked
    /// guard redraws the preview once per switch instead of twice.
    /// </summary>
    private void optOpeningBracesOnSeparateLine_CheckedChanged(object sender, System.EventArgs e) {
        if (optOpeningBracesOnSeparateLine.Checked) {
            UpdateBracesScheme();
        }
    }
    private void optOpeningBracesOnSameLine_CheckedChanged(object sender, System.EventArgs e) {
        if (optOpeningBracesOnSameLine.Checked) {
            UpdateBracesScheme();
        }
    }
    private void chkIndentBraces_CheckedChanged(object sender, System.EventArgs e) {
        UpdateBracesScheme();
    }
    private void chkIncludeBracesForSingleStatementBlocks_CheckedChanged(object sender, System.EventArgs e) {
        UpdateBracesScheme();
    }
    /// <summary>
    /// Builds a sample if-block from the three brace controls. For example, with single-statement
    /// braces on, indent on and next line chosen, the text is "if (Test)", "    {", "    ...", "
    /// }" on four lines. With single-statement braces off, only the two-line form without braces is
    /// shown, whatever the other two controls say.
    /// </summary>
    private void UpdateBracesScheme() {
        if (chkIncludeBracesForSingleStatementBlocks.Checked) {
            if (chkIndentBraces.Checked) {
                if (optOpeningBracesOnSameLine.Checked) {
                    txtBracesScheme.Text = "if (Test) {" + TextUtils.NewLine + "    ..." + TextUtils.NewLine + "    }";
                } else {
                    txtBracesScheme.Text = "if (Test)" + TextUtils.NewLine + "    {" + TextUtils.NewLine + "    ..." + TextUtils.NewLine + "    }";
                }
            } else {
                if (optOpeningBracesOnSameLine.Checked) {
                    txtBracesScheme.Text = "if (Test) {" + TextUtils.NewLine + "    ..." + TextUtils.NewLine + "}";
                } else {
                    txtBracesScheme.Text = "if (Test)" + TextUtils.NewLine + "{" + TextUtils.NewLine + "    ..." + TextUtils.NewLine + "}";
                }
            }
        } else {
            txtBracesScheme.Text = "if (Test)" + TextUtils.NewLine + "    ...";
        }
    }
    private void cmdAddClassName_Click(object sender, System.EventArgs e) {
        ReplacementListHelper.AddClass(this, lsvClasses, memberReplacements, classReplacements);
    }
    /// <summary>
    /// After a class is deleted, no class stays selected, so the member list is only cleared, not
    /// reloaded.
    /// </summary>
    private void cmdDeleteClassName_Click(object sender, System.EventArgs e) {
        if (ReplacementListHelper.DeleteClass(this, lsvClasses, memberReplacements, classReplacements)) {
            ClearMembers();
        }
    }
    /// <summary>
    /// When the helper returns true, the member list is rebuilt for the selected class so it shows
    /// the edited entry; double-clicking a class does the same.
    /// </summary>
    private void cmdEditClassName_Click(object sender, System.EventArgs e) {
        if (ReplacementListHelper.EditClass(this, lsvClasses, memberReplacements, classReplacements)) {
            ClearMembers();
            ReplacementListHelper.LoadMembers(lsvClasses, lsvMembers, memberReplacements);
        }
    }
    private void lsvClasses_DoubleClick(object sender, System.EventArgs e) {
        if (ReplacementListHelper.EditClass(this, lsvClasses, memberReplacements, classReplacements)) {
            ClearMembers();
            ReplacementListHelper.LoadMembers(lsvClasses, lsvMembers, memberReplacements);
        }
    }
    /// <summary>
    /// The member list is not cleared or reloaded here, so it shows whatever AddMember itself puts
    /// into lsvMembers.
    /// </summary>
    private void cmdAddMember_Click(object sender, System.EventArgs e) {
        ReplacementListHelper.AddMember(this, lsvClasses, lsvMembers, memberReplacements);
    }
    /// <summary>
    /// The member handlers clear and reload the member list only when the helper returns true.
    /// </summary>
    private void cmdDeleteMember_Click(object sender, System.EventArgs e) {
        if (ReplacementListHelper.DeleteMember(lsvClasses, lsvMembers, memberReplacements)) {
            ClearMembers();
            ReplacementListHelper.LoadMembers(lsvClasses, lsvMembers, memberReplacements);
        }
    }
    private void cmdEditMember_Click(object sender, System.EventArgs e) {
        if (ReplacementListHelper.EditMember(this, lsvClasses, lsvMembers, memberReplacements)) {
            ClearMembers();
            ReplacementListHelper.LoadMembers(lsvClasses, lsvMembers, memberReplacements);
        }
    }
    private void lsvMembers_DoubleClick(object sender, System.EventArgs e) {
        if (ReplacementListHelper.EditMember(this, lsvClasses, lsvMembers, memberReplacements)) {
            ClearMembers();
            ReplacementListHelper.LoadMembers(lsvClasses, lsvMembers, memberReplacements);
        }
    }
    /// <summary>
    /// After clearing, no member is selected, so member edit and delete are disabled until
    /// lsvMembers_SelectedIndexChanged enables them again.
    /// </summary>
    private void ClearMembers() {
        lsvMembers.Items.Clear();
        cmdEditMember.Enabled = false;
        cmdDeleteMember.Enabled = false;
    }
    /// <summary>
    /// Enables the class buttons and Add Member, then replaces the member list with the entries for
    /// the newly selected class.
    /// </summary>
    private void lsvClasses_SelectedIndexChanged(object sender, System.EventArgs e) {
        cmdAddMember.Enabled = true;
        cmdEditClassName.Enabled = true;
        cmdDeleteClassName.Enabled = true;
        ClearMembers();
        ReplacementListHelper.LoadMembers(lsvClasses, lsvMembers, memberReplacements);
    }
    /// <summary>
    /// Selecting a member enables its Edit and Delete buttons; ClearMembers disables them again.
    /// </summary>
    private void lsvMembers_SelectedIndexChanged(object sender, System.EventArgs e) {
        cmdEditMember.Enabled = true;
        cmdDeleteMember.Enabled = true;
    }
}
