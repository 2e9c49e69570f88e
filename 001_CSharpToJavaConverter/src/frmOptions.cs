/*
 * Shows a modal options dialog for the converter. The constructor fills every control from the
 * stored settings, blocks in ShowDialog, and reports through its out parameter whether OK finished
 * storing them. OK writes the controls back in a fixed order and stops at the first failing step
 * with the dialog still open; steps that ran before the failure stay stored. Cancel stores no
 * option, but it saves the window size and reloads the string replacements from their file.
 */
using System;
using System.Windows.Forms;

internal class frmOptions : Form
{
    /// <summary>
    /// Stays false unless cmdOK_Click reaches its end, so closing by Cancel, Escape or the title
    /// bar reports no change.
    /// </summary>
    private bool optionsSaved;

    private Button cmdOK;
    private Button cmdCancel;
    private TabControl tabControl1;
    private TabPage tabMisc;
    private LinkLabel linkMiscHelp;
    private TabPage tabCodeFormatting;
    private LinkLabel linkFormattingHelp;
    private TabPage tabCustomStringReplacements;
    private LinkLabel linkCustomReplacements;
    private TextBox txtCodeInCommentsTag;
    private Label label9;
    private CheckBox chkLegacyForEachConversion;
    private CheckBox chkBypassAttributeConversion;
    private CheckBox chkOmitFinalKeywordsOnMethods;
    private CheckBox chkUseHelperStringsEqualMethod;
    private TabPage tabTypeAndMemberReplacements;
    private LinkLabel linkCustomMemberReplacements;
    private CheckBox chkAdjustSyntaxOfDotNetSystemTypeMemberReferences;
    private ctlBraces ctlBraces1;
    private ctlIndentation ctlIndentation1;
    private ctlCustomStringReplacements ctlCustomStringReplacements1;
    private ctlTypeAndMemberReplacements ctlTypeAndMemberReplacements1;
    private TabPage tabPackagesAndFiles;
    private LinkLabel linkPackageAndFileOptions;
    private CheckBox chkBypassAssemblyResolutionDialogs;
    private ctlConversionOfRegionToJava ctlConversionOfRegionToJava1;
    private ctlJavaTargetPackageAndFileOptions ctlJavaTargetPackageAndFileOptions1;
    private ctlRenamingToken ctlRenamingToken1;
    private ctlSpacingOptions ctlSpacingOptions1;
    private CheckBox chkMethodOverloadsForOptionalParameters;
    private CheckBox chkIdiomaticJavaNaming;
    private TabPage tabMessages;
    private LinkLabel linkMessages;
    private ctlMessageActivation ctlMessageActivation1;
    private ctlJava7Options ctlJava7Options1;
    private ctlJava8Options ctlJava8Options1;
    private ctlFileEncoding ctlFileEncoding1;
    private CheckBox chkAutomaticPropertiesToFields;
    private TextBox txtCopyUnconvertedTokens;
    private Label label7;
    private TextBox txtOmitFromConversionTokens;
    private Label label6;
    private System.ComponentModel.IContainer components;

    /// <summary>
    /// ShowDialog does not return until the dialog closes, so constructing the form both shows it
    /// and waits for the user before the out value is assigned.
    /// </summary>
    internal frmOptions(out bool settingsChanged)
    {
        // Must run first, because every control used below is created in InitializeComponent and
        // would be null before it.
        InitializeComponent();

        ConverterSettings.SetOptionsSize(this);

        chkIdiomaticJavaNaming.Checked = JavaTargetOptions.ConvertToIdiomaticJavaNaming;

        ctlTypeAndMemberReplacements1.LoadSettings(this);
        ctlCustomStringReplacements1.LoadControl();
        ctlMessageActivation1.LoadSettings();
        ctlJava7Options1.LoadOptions();
        ctlJava8Options1.LoadSettings();
        ctlFileEncoding1.LoadControl();

        chkMethodOverloadsForOptionalParameters.Checked = GlobalSettings.MethodOverloadsForOptionalParameters;
        chkOmitFinalKeywordsOnMethods.Checked = JavaTargetOptions.OmitFinalKeywordsOnMethods;
        chkLegacyForEachConversion.Checked = ConversionOptions.LegacyForEachConversion;
        chkBypassAttributeConversion.Checked = ConversionOptions.BypassAttributeConversion;
        chkUseHelperStringsEqualMethod.Checked = ConversionOptions.UseHelperStringsEqualMethod;
        chkAdjustSyntaxOfDotNetSystemTypeMemberReferences.Checked = GlobalSettings.AdjustSyntaxOfDotNetSystemCalls;
        chkAutomaticPropertiesToFields.Checked = GlobalSettings.AutomaticPropertiesToFields;

        chkBypassAssemblyResolutionDialogs.Checked = AssemblyInfoHelper.BypassResolutionDialogs;

        txtOmitFromConversionTokens.Text = ConverterSettings.OmitTag;
        txtCopyUnconvertedTokens.Text = ConverterSettings.CopyUnconvertedTag;
        txtCodeInCommentsTag.Text = ConverterSettings.CodeInCommentsTag;

        // AppState.MainWindow becomes the owner, so the dialog stays above it and blocks input to
        // it while open.
        ShowDialog(AppState.MainWindow);

        settingsChanged = optionsSaved;
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }

        base.Dispose(disposing);
    }

    /// <summary>
    /// cmdCancel carries DialogResult.Cancel and is the CancelButton, so it and the Escape key
    /// close the dialog after cmdCancel_Click. cmdOK has no DialogResult and is the AcceptButton,
    /// so Enter runs cmdOK_Click, and the dialog closes only when that method calls Close.
    /// </summary>
    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources =
            new System.ComponentModel.ComponentResourceManager(typeof(frmOptions));

        cmdOK = new Button();
        cmdCancel = new Button();
        tabControl1 = new TabControl();
        tabCodeFormatting = new TabPage();
        chkIdiomaticJavaNaming = new CheckBox();
        ctlSpacingOptions1 = new ctlSpacingOptions();
        ctlRenamingToken1 = new ctlRenamingToken();
        ctlIndentation1 = new ctlIndentation();
        ctlBraces1 = new ctlBraces();
        linkFormattingHelp = new LinkLabel();
        tabTypeAndMemberReplacements = new TabPage();
        ctlTypeAndMemberReplacements1 = new ctlTypeAndMemberReplacements();
        linkCustomMemberReplacements = new LinkLabel();
        tabCustomStringReplacements = new TabPage();
        ctlCustomStringReplacements1 = new ctlCustomStringReplacements();
        linkCustomReplacements = new LinkLabel();
        tabPackagesAndFiles = new TabPage();
        ctlFileEncoding1 = new ctlFileEncoding();
        ctlJavaTargetPackageAndFileOptions1 = new ctlJavaTargetPackageAndFileOptions();
        linkPackageAndFileOptions = new LinkLabel();
        tabMessages = new TabPage();
        linkMessages = new LinkLabel();
        ctlMessageActivation1 = new ctlMessageActivation();
        tabMisc = new TabPage();
        chkAutomaticPropertiesToFields = new CheckBox();
        ctlJava8Options1 = new ctlJava8Options();
        ctlJava7Options1 = new ctlJava7Options();
        chkMethodOverloadsForOptionalParameters = new CheckBox();
        chkBypassAssemblyResolutionDialogs = new CheckBox();
        chkAdjustSyntaxOfDotNetSystemTypeMemberReferences = new CheckBox();
        chkUseHelperStringsEqualMethod = new CheckBox();
        chkOmitFinalKeywordsOnMethods = new CheckBox();
        chkBypassAttributeConversion = new CheckBox();
        chkLegacyForEachConversion = new CheckBox();
        txtCodeInCommentsTag = new TextBox();
        label9 = new Label();
        linkMiscHelp = new LinkLabel();
        ctlConversionOfRegionToJava1 = new ctlConversionOfRegionToJava();
        txtCopyUnconvertedTokens = new TextBox();
        label7 = new Label();
        txtOmitFromConversionTokens = new TextBox();
        label6 = new Label();
        tabControl1.SuspendLayout();
        tabCodeFormatting.SuspendLayout();
        tabTypeAndMemberReplacements.SuspendLayout();
        tabCustomStringReplacements.SuspendLayout();
        tabPackagesAndFiles.SuspendLayout();
        tabMessages.SuspendLayout();
        tabMisc.SuspendLayout();
        SuspendLayout();

        cmdOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        cmdOK.Location = new System.Drawing.Point(563, 411);
        cmdOK.Name = "cmdOK";
        cmdOK.Size = new System.Drawing.Size(75, 23);
        cmdOK.TabIndex = 16;
        cmdOK.Text = "OK";
        cmdOK.Click += new EventHandler(cmdOK_Click);

        cmdCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        cmdCancel.DialogResult = DialogResult.Cancel;
        cmdCancel.Location = new System.Drawing.Point(643, 411);
        cmdCancel.Name = "cmdCancel";
        cmdCancel.Size = new System.Drawing.Size(75, 23);
        cmdCancel.TabIndex = 17;
        cmdCancel.Text = "Cancel";
        cmdCancel.Click += new EventHandler(cmdCancel_Click);

        tabControl1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        tabControl1.Controls.Add(tabCodeFormatting);
        tabControl1.Controls.Add(tabTypeAndMemberReplacements);
        tabControl1.Controls.Add(tabCustomStringReplacements);
        tabControl1.Controls.Add(tabPackagesAndFiles);
        tabControl1.Controls.Add(tabMessages);
        tabControl1.Controls.Add(tabMisc);
        tabControl1.Location = new System.Drawing.Point(8, 8);
        tabControl1.Name = "tabControl1";
        tabControl1.SelectedIndex = 0;
        tabControl1.Size = new System.Drawing.Size(710, 398);
        tabControl1.TabIndex = 24;

        tabCodeFormatting.Controls.Add(chkIdiomaticJavaNaming);
        tabCodeFormatting.Controls.Add(ctlSpacingOptions1);
        tabCodeFormatting.Controls.Add(ctlRenamingToken1);
        tabCodeFormatting.Controls.Add(ctlIndentation1);
        tabCodeFormatting.Controls.Add(ctlBraces1);
        tabCodeFormatting.Controls.Add(linkFormattingHelp);
        tabCodeFormatting.Location = new System.Drawing.Point(4, 22);
        tabCodeFormatting.Name = "tabCodeFormatting";
        tabCodeFormatting.Size = new System.Drawing.Size(702, 372);
        tabCodeFormatting.TabIndex = 4;
        tabCodeFormatting.Text = "Code Formatting";
        tabCodeFormatting.UseVisualStyleBackColor = true;

        chkIdiomaticJavaNaming.Location = new System.Drawing.Point(30, 339);
        chkIdiomaticJavaNaming.Name ="chkIdiomaticJavaNaming";
        chkIdiomaticJavaNaming.Size = new System.Drawing.Size(497, 20);
        chkIdiomaticJavaNaming.TabIndex = 4;
        chkIdiomaticJavaNaming.Text = "Use standard Java naming for methods & variables (lower camel case)";
        chkIdiomaticJavaNaming.UseMnemonic = false;

        ctlSpacingOptions1.Location = new System.Drawing.Point(364, 12);
        ctlSpacingOptions1.Name = "ctlSpacingOptions1";
        ctlSpacingOptions1.Size = new System.Drawing.Size(276, 272);
        ctlSpacingOptions1.TabIndex = 3;

        ctlRenamingToken1.Location = new System.Drawing.Point(26, 266);
        ctlRenamingToken1.Name = "ctlRenamingToken1";
        ctlRenamingToken1.Size = new System.Drawing.Size(306, 60);
        ctlRenamingToken1.TabIndex = 2;

        ctlIndentation1.Location = new System.Drawing.Point(26, 183);
        ctlIndentation1.Name = "ctlIndentation1";
        ctlIndentation1.Size = new System.Drawing.Size(306, 84);
        ctlIndentation1.TabIndex = 1;

        ctlBraces1.Location = new System.Drawing.Point(26, 12);
        ctlBraces1.Name = "ctlBraces1";
        ctlBraces1.Size = new System.Drawing.Size(306, 172);
        ctlBraces1.TabIndex = 0;

        linkFormattingHelp.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        linkFormattingHelp.Image = ((System.Drawing.Image)(resources.GetObject("linkFormattingHelp.Image")));
        linkFormattingHelp.Location = new System.Drawing.Point(678, 345);
        linkFormattingHelp.Name = "linkFormattingHelp";
        linkFormattingHelp.Size = new System.Drawing.Size(16, 16);
        linkFormattingHelp.TabIndex = 5;
        linkFormattingHelp.Click += new EventHandler(linkFormattingHelp_Click);

        tabTypeAndMemberReplacements.Controls.Add(ctlTypeAndMemberReplacements1);
        tabTypeAndMemberReplacements.Controls.Add(linkCustomMemberReplacements);
        tabTypeAndMemberReplacements.Location = new System.Drawing.Point(4, 22);
        tabTypeAndMemberReplacements.Name = "tabTypeAndMemberReplacements";
        tabTypeAndMemberReplacements.Size = new System.Drawing.Size(702, 372);
        tabTypeAndMemberReplacements.TabIndex = 6;
        tabTypeAndMemberReplacements.Text = "Type && Member Replacements";
        tabTypeAndMemberReplacements.UseVisualStyleBackColor = true;

        ctlTypeAndMemberReplacements1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom;
        ctlTypeAndMemberReplacements1.Anchor |= AnchorStyles.Right | AnchorStyles.Left;
        ctlTypeAndMemberReplacements1.Location = new System.Drawing.Point(4, 4);
        ctlTypeAndMemberReplacements1.Name = "ctlTypeAndMemberReplacements1";
        ctlTypeAndMemberReplacements1.Size = new System.Drawing.Size(698, 338);
        ctlTypeAndMemberReplacements1.TabIndex = 0;

        linkCustomMemberReplacements.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        linkCustomMemberReplacements.Image = ((System.Drawing.Image)(resources.GetObject("linkCustomMemberReplacements.Image")));
        linkCustomMemberReplacements.Location = new System.Drawing.Point(678, 345);
        linkCustomMemberReplacements.Name = "linkCustomMemberReplacements";
        linkCustomMemberReplacements.Size = new System.Drawing.Size(16, 16);
        linkCustomMemberReplacements.TabIndex = 1;
        linkCustomMemberReplacements.Click += new EventHandler(linkCustomMemberReplacements_Click);

        tabCustomStringReplacements.Controls.Add(ctlCustomStringReplacements1);
        tabCustomStringReplacements.Controls.Add(linkCustomReplacements);
        tabCustomStringReplacements.Location = new System.Drawing.Point(4, 22);
        tabCustomStringReplacements.Name = "tabCustomStringReplacements";
        tabCustomStringReplacements.Padding = new Padding(3);
        tabCustomStringReplacements.Size = new System.Drawing.Size(702, 372);
        tabCustomStringReplacements.TabIndex = 5;
        tabCustomStringReplacements.Text = "Custom String Replacements";
        tabCustomStringReplacements.UseVisualStyleBackColor = true;

        ctlCustomStringReplacements1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom;
        ctlCustomStringReplacements1.Anchor |= AnchorStyles.Right | AnchorStyles.Left;
        ctlCustomStringReplacements1.Location = new System.Drawing.Point(4, 4);
        ctlCustomStringReplacements1.Name = "ctlCustomStringReplacements1";
        ctlCustomStringReplacements1.Size = new System.Drawing.Size(695, 338);
        ctlCustomStringReplacements1.TabIndex = 0;

        linkCustomReplacements.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        linkCustomReplacements.Image = ((System.Drawing.Image)(resources.GetObject("linkCustomReplacements.Image")));
        linkCustomReplacements.Location = new System.Drawing.Point(678, 345);
        linkCustomReplacements.Name = "linkCustomReplacements";
        linkCustomReplacements.Size = new System.Drawing.Size(16, 16);
        linkCustomReplacements.TabIndex = 1;
        linkCustomReplacements.Click += new EventHandler(linkCustomReplacements_Click);

        tabPackagesAndFiles.Controls.Add(ctlFileEncoding1);
        tabPackagesAndFiles.Controls.Add(ctlJavaTargetPackageAndFileOptions1);
        tabPackagesAndFiles.Controls.Add(linkPackageAndFileOptions);
        tabPackagesAndFiles.Location = new System.Drawing.Point(4, 22);
        tabPackagesAndFiles.Name = "tabPackagesAndFiles";
        tabPackagesAndFiles.Size = new System.Drawing.Size(702, 372);
        tabPackagesAndFiles.TabIndex = 7;
        tabPackagesAndFiles.Text = "Packages && Files";
        tabPackagesAndFiles.UseVisualStyleBackColor = true;

        ctlFileEncoding1.Location = new System.Drawing.Point(11, 20);
        ctlFileEncoding1.Name = "ctlFileEncoding1";
        ctlFileEncoding1.Size = new System.Drawing.Size(373, 127);
        ctlFileEncoding1.TabIndex = 0;

        ctlJavaTargetPackageAndFileOptions1.Location = new System.Drawing.Point(11, 165);
        ctlJavaTargetPackageAndFileOptions1.Name = "ctlJavaTargetPackageAndFileOptions1";
        ctlJavaTargetPackageAndFileOptions1.Size = new System.Drawing.Size(461, 167);
        ctlJavaTargetPackageAndFileOptions1.TabIndex = 1;

        linkPackageAndFileOptions.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        linkPackageAndFileOptions.Image = ((System.Drawing.Image)(resources.GetObject("linkPackageAndFileOptions.Image")));
        linkPackageAndFileOptions.Location = new System.Drawing.Point(678, 345);
        linkPackageAndFileOptions.Name = "linkPackageAndFileOptions";
        linkPackageAndFileOptions.Size = new System.Drawing.Size(16, 16);
        linkPackageAndFileOptions.TabIndex = 2;
        linkPackageAndFileOptions.Click += new EventHandler(linkPackageAndFileOptions_Click);

        tabMessages.Controls.Add(linkMessages);
        tabMessages.Controls.Add(ctlMessageActivation1);
        tabMessages.Location = new System.Drawing.Point(4, 22);
        tabMessages.Name = "tabMessages";
        tabMessages.Size = new System.Drawing.Size(702, 372);
        tabMessages.TabIndex = 8;
        tabMessages.Text = "Messages";
        tabMessages.UseVisualStyleBackColor = true;

        linkMessages.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        linkMessages.Image = ((System.Drawing.Image)(resources.GetObject("linkMessages.Image")));
        linkMessages.Location = new System.Drawing.Point(678, 345);
        linkMessages.Name = "linkMessages";
        linkMessages.Size = new System.Drawing.Size(16, 16);
        linkMessages.TabIndex = 1;
        linkMessages.Click += new EventHandler(linkMessages_Click);

        ctlMessageActivation1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom;
        ctlMessageActivation1.Anchor |= AnchorStyles.Right | AnchorStyles.Left;
        ctlMessageActivation1.Location = new System.Drawing.Point(4, 4);
        ctlMessageActivation1.Name = "ctlMessageActivation1";
        ctlMessageActivation1.Size = new System.Drawing.Size(695, 338);
        ctlMessageActivation1.TabIndex = 0;

        tabMisc.Controls.Add(txtCopyUnconvertedTokens);
        tabMisc.Controls.Add(label7);
        tabMisc.Controls.Add(txtOmitFromConversionTokens);
        tabMisc.Controls.Add(label6);
        tabMisc.Controls.Add(chkAutomaticPropertiesToFields);
        tabMisc.Controls.Add(ctlJava8Options1);
        tabMisc.Controls.Add(ctlJava7Options1);
        tabMisc.Controls.Add(chkMethodOverloadsForOptionalParameters);
        tabMisc.Controls.Add(chkBypassAssemblyResolutionDialogs);
        tabMisc.Controls.Add(chkAdjustSyntaxOfDotNetSystemTypeMemberReferences);
        tabMisc.Controls.Add(chkUseHelperStringsEqualMethod);
        tabMisc.Controls.Add(chkOmitFinalKeywordsOnMethods);
        tabMisc.Controls.Add(chkBypassAttributeConversion);
        tabMisc.Controls.Add(chkLegacyForEachConversion);
        tabMisc.Controls.Add(txtCodeInCommentsTag);
        tabMisc.Controls.Add(label9);
        tabMisc.Controls.Add(linkMiscHelp);
        tabMisc.Controls.Add(ctlConversionOfRegionToJava1);
        tabMisc.Location = new System.Drawing.Point(4, 22);
        tabMisc.Name = "tabMisc";
        tabMisc.Size = new System.Drawing.Size(702, 372);
        tabMisc.TabIndex = 3;
        tabMisc.Text = "Misc";
        tabMisc.UseVisualStyleBackColor = true;

        chkAutomaticPropertiesToFields.Location = new System.Drawing.Point(13, 152);
        chkAutomaticPropertiesToFields.Name = "chkAutomaticPropertiesToFields";
        chkAutomaticPropertiesToFields.Size = new System.Drawing.Size(343, 20);
        chkAutomaticPropertiesToFields.TabIndex = 4;
        chkAutomaticPropertiesToFields.Text = "Convert automatic properties to fields";
        chkAutomaticPropertiesToFields.UseMnemonic = false;

        ctlJava8Options1.Location = new System.Drawing.Point(353, 5);
        ctlJava8Options1.Name = "ctlJava8Options1";
        ctlJava8Options1.Size = new System.Drawing.Size(343, 118);
        ctlJava8Options1.TabIndex = 1;

        ctlJava7Options1.Location = new System.Drawing.Point(7, 5);
        ctlJava7Options1.Name = "ctlJava7Options1";
        ctlJava7Options1.Size = new System.Drawing.Size(343, 94);
        ctlJava7Options1.TabIndex = 0;

        chkMethodOverloadsForOptionalParameters.Location = new System.Drawing.Point(13, 240);
        chkMethodOverloadsForOptionalParameters.Name = "chkMethodOverloadsForOptionalParameters";
        chkMethodOverloadsForOptionalParameters.Size = new System.Drawing.Size(362, 20);
        chkMethodOverloadsForOptionalParameters.TabIndex = 8;
        chkMethodOverloadsForOptionalParameters.Text = "Generate method overloads for optional parameters";
        chkMethodOverloadsForOptionalParameters.UseMnemonic = false;

        chkBypassAssemblyResolutionDialogs.Location = new System.Drawing.Point(13, 130);
        chkBypassAssemblyResolutionDialogs.Name = "chkBypassAssemblyResolutionDialogs";
        chkBypassAssemblyResolutionDialogs.Size = new System.Drawing.Size(299, 20);
        chkBypassAssemblyResolutionDialogs.TabIndex = 3;
        chkBypassAssemblyResolutionDialogs.Text = "Bypass assembly resolution dialogs";

        chkAdjustSyntaxOfDotNetSystemTypeMemberReferences.Location = new System.Drawing.Point(13, 262);
        chkAdjustSyntaxOfDotNetSystemTypeMemberReferences.Name = "chkAdjustSyntaxOfDotNetSystemTypeMemberReferences";
        chkAdjustSyntaxOfDotNetSystemTypeMemberReferences.Size = new System.Drawing.Size(394, 20);
        chkAdjustSyntaxOfDotNetSystemTypeMemberReferences.TabIndex = 9;
        chkAdjustSyntaxOfDotNetSystemTypeMemberReferences.Text = "Adjust syntax of .NET system type member references";
        chkAdjustSyntaxOfDotNetSystemTypeMemberReferences.UseMnemonic = false;

        chkUseHelperStringsEqualMethod.Location = new System.Drawing.Point(13, 196);
        chkUseHelperStringsEqualMethod.Name = "chkUseHelperStringsEqualMethod";
        chkUseHelperStringsEqualMethod.Size = new System.Drawing.Size(372, 20);
        chkUseHelperStringsEqualMethod.TabIndex = 6;
        chkUseHelperStringsEqualMethod.Text = "Use helper 'stringsEqual' method to handle null strings";
        chkUseHelperStringsEqualMethod.UseMnemonic = false;

        chkOmitFinalKeywordsOnMethods.Location = new System.Drawing.Point(13, 218);
        chkOmitFinalKeywordsOnMethods.Name = "chkOmitFinalKeywordsOnMethods";
        chkOmitFinalKeywordsOnMethods.Size = new System.Drawing.Size(372, 20);
        chkOmitFinalKeywordsOnMethods.TabIndex = 7;
        chkOmitFinalKeywordsOnMethods.Text = "Omit 'final' keyword on methods if not explicitly 'sealed'";
        chkOmitFinalKeywordsOnMethods.UseMnemonic = false;

        chkBypassAttributeConversion.Location = new System.Drawing.Point(13, 108);
        chkBypassAttributeConversion.Name = "chkBypassAttributeConversion";
        chkBypassAttributeConversion.Size = new System.Drawing.Size(315, 20);
        chkBypassAttributeConversion.TabIndex = 2;
        chkBypassAttributeConversion.Text = "Bypass conversion of .NET attributes";
        chkBypassAttributeConversion.UseMnemonic = false;

        chkLegacyForEachConversion.Location = new System.Drawing.Point(13, 174);
        chkLegacyForEachConversion.Name = "chkLegacyForEachConversion";
        chkLegacyForEachConversion.Size = new System.Drawing.Size(372, 20);
        chkLegacyForEachConversion.TabIndex = 5;
        chkLegacyForEachConversion.Text = "Convert 'foreach' loops to their pre-Java 1.5 equivalents";
        chkLegacyForEachConversion.UseMnemonic = false;

        txtCodeInCommentsTag.Location = new System.Drawing.Point(482, 342);
        txtCodeInCommentsTag.Name = "txtCodeInCommentsTag";
        txtCodeInCommentsTag.Size = new System.Drawing.Size(178, 20);
        txtCodeInCommentsTag.TabIndex = 16;

        label9.Location = new System.Drawing.Point(10, 345);
        label9.Name = "label9";
        label9.Size = new System.Drawing.Size(424, 20);
        label9.TabIndex = 15;
        label9.Text = "Convert code in comments wrapped in the following xml tag:";

        linkMiscHelp.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        linkMiscHelp.Image = ((System.Drawing.Image)(resources.GetObject("linkMiscHelp.Image")));
        linkMiscHelp.Location = new System.Drawing.Point(678, 345);
        linkMiscHelp.Name = "linkMiscHelp";
        linkMiscHelp.Size = new System.Drawing.Size(16, 16);
        linkMiscHelp.TabIndex = 17;
        linkMiscHelp.Click += new EventHandler(linkMiscHelp_Click);

        ctlConversionOfRegionToJava1.Location = new System.Drawing.Point(405, 133);
        ctlConversionOfRegionToJava1.Name = "ctlConversionOfRegionToJava1";
        ctlConversionOfRegionToJava1.Size = new System.Drawing.Size(290, 58);
        ctlConversionOfRegionToJava1.TabIndex = 10;

        txtCopyUnconvertedTokens.AcceptsReturn = true;
        txtCopyUnconvertedTokens.Location = new System.Drawing.Point(482, 317);
        txtCopyUnconvertedTokens.Name = "txtCopyUnconvertedTokens";
        txtCopyUnconvertedTokens.Size = new System.Drawing.Size(178, 20);
        txtCopyUnconvertedTokens.TabIndex = 14;

        label7.Location = new System.Drawing.Point(10, 320);
        label7.Name = "label7";
        label7.Size = new System.Drawing.Size(466, 20);
        label7.TabIndex = 13;
        label7.Text = "Copy code unconverted for these preprocessor tokens (semi-colon delimited):";

        txtOmitFromConversionTokens.Location = new System.Drawing.Point(482, 292);
        txtOmitFromConversionTokens.Name = "txtOmitFromConversionTokens";
        txtOmitFromConversionTokens.Size = new System.Drawing.Size(178, 20);
        txtOmitFromConversionTokens.TabIndex = 12;

        label6.Location = new System.Drawing.Point(10, 295);
        label6.Name = "label6";
        label6.Size = new System.Drawing.Size(466, 20);
        label6.TabIndex = 11;
        label6.Text = "Omit code regions for these preprocessor tokens (semi-colon delimited):";

        AcceptButton = cmdOK;
        AutoScaleMode = AutoScaleMode.None;
        CancelButton = cmdCancel;
        ClientSize = new System.Drawing.Size(725, 440);
        Controls.Add(tabControl1);
        Controls.Add(cmdCancel);
        Controls.Add(cmdOK);
        MinimizeBox = false;
        Name = "frmOptions";
        ShowIcon = false;
        ShowInTaskbar = false;
        StartPosition = FormStartPosition.CenterScreen;
        Text = "C# to Java Converter Options";

        tabControl1.ResumeLayout(false);
        tabCodeFormatting.ResumeLayout(false);
        tabTypeAndMemberReplacements.ResumeLayout(false);
        tabCustomStringReplacements.ResumeLayout(false);
        tabPackagesAndFiles.ResumeLayout(false);
        tabMessages.ResumeLayout(false);
        tabMisc.ResumeLayout(false);
        tabMisc.PerformLayout();
        ResumeLayout(false);

    }

    /// <summary>
    /// Cancel stores no option, but still keeps the dialog's size and the string replacement grid's
    /// column widths.
    /// </summary>
    private void cmdCancel_Click(object sender, EventArgs e)
    {
        ConverterSettings.SaveOptionsSize(this);

        // Rereading the file drops any unsaved edits in the replacement grid, so the next opening
        // shows only what is stored.
        ctlCustomStringReplacements1.LoadStringReplacementsFromFile();

        Close();
    }

    private void cmdOK_Click(object sender, EventArgs e)
    {
        // While the application is busy, OK stores nothing and the dialog stays open.
        if (AppState.IsBusy)
        {
            return;
        }

        ConverterSettings.SaveOptionsSize(this);

        // A failed save returns before any other option is stored and leaves the dialog open for
        // correction.
        if (!ctlCustomStringReplacements1.SaveStringReplacementsToFile())
        {
            return;
        }
        ctlCustomStringReplacements1.LoadStringReplacementsFromFile();

        // Runs after the string replacements are stored, so a failure here keeps them while storing
        // nothing more.
        if (!ctlRenamingToken1.ValidateSettings())
        {
            return;
        }
        ctlRenamingToken1.SaveSettings();

        // By now the string replacements and the renaming token are already stored, so a failed
        // encoding save leaves those changes in place.
        if (!ctlFileEncoding1.SaveFileEncoding())
        {
            return;
        }

        // None of the remaining steps can end the method early, so from here every option is
        // stored and the dialog closes.
        ctlIndentation1.SaveOptions();

        ctlBraces1.StoreData();
        ctlSpacingOptions1.SaveOptions();

        JavaTargetOptions.ConvertToIdiomaticJavaNaming = chkIdiomaticJavaNaming.Checked;
        ctlConversionOfRegionToJava1.StoreData();

        ctlJava7Options1.SaveOptions();
        ctlJava8Options1.StoreJava8Options();

        ctlJavaTargetPackageAndFileOptions1.SaveOptions();

        ctlMessageActivation1.SaveSettings();

        GlobalSettings.MethodOverloadsForOptionalParameters = chkMethodOverloadsForOptionalParameters.Checked;

        JavaTargetOptions.OmitFinalKeywordsOnMethods = chkOmitFinalKeywordsOnMethods.Checked;
        ConversionOptions.LegacyForEachConversion = chkLegacyForEachConversion.Checked;
        ConversionOptions.BypassAttributeConversion = chkBypassAttributeConversion.Checked;
        ConversionOptions.UseHelperStringsEqualMethod = chkUseHelperStringsEqualMethod.Checked;
        GlobalSettings.AdjustSyntaxOfDotNetSystemCalls = chkAdjustSyntaxOfDotNetSystemTypeMemberReferences.Checked;
        GlobalSettings.AutomaticPropertiesToFields = chkAutomaticPropertiesToFields.Checked;

        AssemblyInfoHelper.BypassResolutionDialogs = chkBypassAssemblyResolutionDialogs.Checked;

        // Only outer whitespace is trimmed; spaces inside, such as around the semicolons in the
        // token lists, are stored as typed.
        ConverterSettings.OmitTag = txtOmitFromConversionTokens.Text.Trim();
        ConverterSettings.CopyUnconvertedTag = txtCopyUnconvertedTokens.Text.Trim();
        ConverterSettings.CodeInCommentsTag = txtCodeInCommentsTag.Text.Trim();

        ctlTypeAndMemberReplacements1.StoreCustomMemberReplacements();

        // Set only after every store has run, so the constructor's out parameter is true only for
        // a complete save.
        optionsSaved = true;

        Close();
    }

    /// <summary>
    /// Each help icon opens the page for its own tab, and the paths are relative with backslash
    /// separators.
    /// </summary>
    private void linkFormattingHelp_Click(object sender, EventArgs e)
    {
        HelpViewer.ShowHelpTopic("html\\hs65.htm");
    }

    private void linkMiscHelp_Click(object sender, EventArgs e)
    {
        HelpViewer.ShowHelpTopic("html\\hs70.htm");
    }

    private void linkPackageAndFileOptions_Click(object sender, EventArgs e)
    {
        HelpViewer.ShowHelpTopic("html\\hs30.htm");
    }

    private void linkCustomReplacements_Click(object sender, EventArgs e)
    {
        HelpViewer.ShowHelpTopic("html\\hs55.htm");
    }

    private void linkMessages_Click(object sender, EventArgs e)
    {
        HelpViewer.ShowHelpTopic("html\\hs75.htm");
    }

    private void linkCustomMemberReplacements_Click(object sender, EventArgs e)
    {
        HelpViewer.ShowHelpTopic("html\\hs50.htm");
    }
}
