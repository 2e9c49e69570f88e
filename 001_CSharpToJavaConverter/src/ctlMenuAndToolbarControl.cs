/*
 * Hosts the main window's menu bar and toolbar, and passes each user click on to the host as a
 * parameterless event, so this control holds none of the conversion logic. After construction the
 * host must call SetupMenuAndToolbar. That call shows or hides items by edition and by source and
 * target language, and checks whether a newer build exists. EnterSnippetMode and
 * EnterProjectOrFolderMode then switch which editing items are usable and which tooltip and menu
 * texts describe Convert and Clear. The ...ConversionEnabled setters flip Convert and Cancel as a
 * pair while a conversion runs. Most handlers return at once in designer mode, so the Visual
 * Studio designer never reaches the edition, settings or process calls.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using System.Windows.Forms;

/// <summary>
/// Besides raising the events below, the handlers call dorbevo_Tools, TorbeLio and WebSiteHelper
/// directly, or launch URLs through the shell.
/// </summary>
internal class ctlMenuAndToolbarControl : UserControl
{
    /// <summary>
    /// Only stored and returned through LinkedControl; nothing else in this class reads it.
    /// </summary>
    private ctlLinkedControl m_LinkedControl;
    private ToolStrip toolStrip1;
    private ToolStripButton tbConvert;
    private ToolStripButton tbClear;
    private ToolStripButton tbGroups;
    private ToolStripButton tbInsertFile;
    private ToolStripButton tbSelectAll;
    private ToolStripButton tbSave;
    private ToolStripButton tbFind;
    private ToolStripSeparator tbSeparator1;
    private ToolStripButton tbOptions;
    private ToolStripButton tbHelp;
    private ToolStripSeparator tbSeparator2;
    private ToolStripLabel tbOutputLabel;
    private ToolStripComboBox cboOutputStructure;
    private ToolStripComboBox cboOutputLanguage;
    private ToolStripSeparator tbConvertSeparator;
    private MenuStrip menuStrip1;
    private ToolStripMenuItem toolStripMenuItem1;
    private ToolStripMenuItem mnuSave;
    private ToolStripSeparator toolStripSeparator8;
    private ToolStripMenuItem mnuExportSettingsToBackupFile;
    private ToolStripMenuItem mnuImportSettingsFromBackupFile;
    private ToolStripSeparator toolStripSeparator15;
    private ToolStripMenuItem mnuExit;
    private ToolStripMenuItem toolStripMenuItem2;
    private ToolStripMenuItem mnuCut;
    private ToolStripMenuItem mnuCopy;
    private ToolStripMenuItem mnuPaste;
    private ToolStripMenuItem mnuUndo;
    private ToolStripSeparator toolStripSeparator9;
    private ToolStripMenuItem mnuClear;
    private ToolStripMenuItem mnuSelectConvertedCode;
    private ToolStripSeparator toolStripSeparator10;
    private ToolStripMenuItem mnuInsertFile;
    private ToolStripSeparator toolStripSeparator5;
    private ToolStripMenuItem mnuFind;
    private ToolStripMenuItem mnuFindAgain;
    private ToolStripMenuItem toolStripMenuItem3;
    private ToolStripMenuItem mnuOptions;
    private ToolStripMenuItem toolStripMenuItem4;
    private ToolStripMenuItem mnuConvertFolder;
    private ToolStripMenuItem mnuConvertSnippet;
    private ToolStripMenuItem mnuQuickFolderConvert;
    private ToolStripMenuItem helpToolStripMenuItem;
    private ToolStripMenuItem mnuHelpContents;
    private ToolStripSeparator mnuSeparatorAfterOrderItem;
    private ToolStripMenuItem mnuUpdates;
    private ToolStripSeparator toolStripSeparator11;
    private ToolStripMenuItem mnuAbout;
    private ToolStripMenuItem mnuConversionGroups;
    private ToolStripMenuItem mnuConvertGroup;
    private ToolStripMenuItem mnuTests;
    private ToolStripMenuItem mnuConvertProject;
    private ToolStripMenuItem mnuConvertASPSnippet;
    private ToolStripSeparator toolStripSeparator1;
    private ToolStripMenuItem mnuOrderStandardEdition;
    private ToolStripSeparator toolStripSeparator2;
    private ToolStripMenuItem mnuVisitUsOnFacebook;
    private ToolStripMenuItem mnuWebSite;
    private ToolStripMenuItem mnuContactSupport;
    private ToolStripButton tbPurchaseStandard;
    private ToolStripButton tbCancel;
    private ToolStripButton tbNewBuild;
    private ToolStripButton tbPaste;
    private IContainer components;

    /// <summary>
    /// Starts true and is only exposed through IsActive; no handler here checks it.
    /// </summary>
    private bool m_blnActive = true;

    /// <summary>
    /// Every event is raised with no arguments and only after a null check, so a click whose event
    /// has no subscriber does nothing.
    /// </summary>
    public event ToolStripButtonClickedEventHandler btnConvert_Click;

    public event ToolStripButtonClickedEventHandler btnSelectSourceCode_Click;

    public event ToolStripButtonClickedEventHandler btnInsertFile_Click;

    public event ToolStripButtonClickedEventHandler btnSavePrimaryOutput_Click;

    public event ToolStripButtonClickedEventHandler btnFind_Click;

    public event ToolStripButtonClickedEventHandler btnPaste_Click;

    public event ToolStripButtonClickedEventHandler btnHelpButton_Click;

    /// <summary>
    /// Raised both by the toolbar's groups button and by the Tools menu's Conversion Groups item.
    /// </summary>
    public event ToolStripButtonClickedEventHandler btnConversionGroups_Click;

    public event ToolStripButtonClickedEventHandler btnConvertProject_Click;

    /// <summary>
    /// Also raised by the ASP.NET snippet menu item, which has no event of its own.
    /// </summary>
    public event ToolStripButtonClickedEventHandler btnConvertSnippet_Click;

    public event ToolStripButtonClickedEventHandler btnConvertFolder_Click;

    /// <summary>
    /// Its only source, the Quick Folder Convert menu item, is hidden by both the designer and
    /// SetupMenuAndToolbar.
    /// </summary>
    public event ToolStripButtonClickedEventHandler btnQuickFolderConvert_Click;

    public event ToolStripButtonClickedEventHandler btnClearAll_Click;

    public event ToolStripButtonClickedEventHandler btnOptions_Click;

    public event ToolStripButtonClickedEventHandler btnFindAgain_Click;

    public event ToolStripButtonClickedEventHandler btnExit_Click;

    public event ToolStripButtonClickedEventHandler btnCut_Click;

    public event ToolStripButtonClickedEventHandler btnCopy_Click;

    public event ToolStripButtonClickedEventHandler btnUndo_Click;

    /// <summary>
    /// Builds only the designer layout; texts that depend on language and edition stay generic
    /// until SetupMenuAndToolbar runs.
    /// </summary>
    public ctlMenuAndToolbarControl()
    {
        InitializeComponent();
    }

    internal void SetupMenuAndToolbar()
    {
        mnuConvertASPSnippet.Visible = false;
        // The edition is read only at run time; any edition other than the free one hides all
        // three purchase items, in the menu and on the toolbar.
        if (!DesignMode && dorbevo_Tools.Edition != Edition.FreeEdition)
        {
            mnuOrderStandardEdition.Visible = false;
            mnuSeparatorAfterOrderItem.Visible = false;
            tbPurchaseStandard.Visible = false;
        }

        // Replaces the generic designer texts with the configured language names; the '&' before
        // "Save" marks the menu access key.
        mnuSave.Text = "&Save " + ConverterInfo.TargetLanguageName + " Output...";
        tbSave.ToolTipText = "Save " + ConverterInfo.TargetLanguageName + " output";
        tbConvert.ToolTipText = "Convert " + ConverterInfo.SourceLanguageName + " code";
        tbConvertSeparator.Visible = false;

        // Convert Project is offered only for C# or VB source; Tests is hidden in both branches.
        if (ConverterInfo.SourceLanguage == CodeType.CSharpCode || ConverterInfo.SourceLanguage == CodeType.VBCode)
        {
            mnuConvertProject.Visible = true;
            mnuTests.Visible = false;
        }
        else
        {
            mnuConvertProject.Visible = false;
            mnuTests.Visible = false;
        }

        // Doubling ampersands makes the product name show literally instead of turning a letter
        // into a mnemonic, e.g. "A&B" becomes "A&&B" and displays as "A&B".
        mnuAbout.Text = "&About " + Application.ProductName.Replace("&", "&&") + "...";

        // Group features stay visible only when the source is C# or VB and the target is not Java.
        if ((ConverterInfo.SourceLanguage != CodeType.CSharpCode && ConverterInfo.SourceLanguage != CodeType.VBCode) || ConverterInfo.TargetLanguage == CodeType.JavaCode)
        {
            mnuConversionGroups.Visible = false;
            mnuConvertGroup.Visible = false;
            tbGroups.Visible = false;
        }

        // The build check reads values from dorbevo_Tools, so it is skipped in the designer.
        if (!DesignMode)
            NewBuildCheck();

        // The output selectors are hidden in every case, which leaves their SelectedIndexChanged
        // handlers unreachable.
        cboOutputLanguage.Visible = false;
        tbOutputLabel.Visible = false;
        tbSeparator2.Visible = false;
        cboOutputStructure.Visible = false;
        mnuQuickFolderConvert.Visible = false;
    }

    /// <summary>
    /// Shows tbNewBuild only when both build strings are non-empty, differ from the "&lt;not
    /// available&gt;" placeholder, parse as dates, and the latest is strictly later than the
    /// current one. Equal dates keep it hidden. Every other path falls through to the final line,
    /// so a button shown earlier is hidden again when the data stops qualifying.
    /// </summary>
    private void NewBuildCheck()
    {
        string strLatestBuildDate = dorbevo_Tools.strLatestBuildDate;
        if (strLatestBuildDate.Length > 0 && strLatestBuildDate != "<not available>")
        {
            string strCurrentBuildDate = dorbevo_Tools.strCurrentBuildDate;
            if (strCurrentBuildDate.Length > 0 && strCurrentBuildDate != "<not available>")
            {
                DateTime dtLatestBuild;
                DateTime dtCurrentBuild;
                if (DateTime.TryParse(strLatestBuildDate, out dtLatestBuild) && DateTime.TryParse(strCurrentBuildDate, out dtCurrentBuild) && dtLatestBuild > dtCurrentBuild)
                {
                    tbNewBuild.Visible = true;
                    return;
                }
            }
        }

        tbNewBuild.Visible = false;
    }

    /// <summary>
    /// components holds only designer-created components; base.Dispose releases the child controls,
    /// including both strips.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// The order inside each AddRange array sets the display order. All toolbar buttons share one
    /// ItemClicked dispatcher instead of having their own Click handlers. tbPurchaseStandard is the
    /// exception: it has its own Click handler, and the dispatcher has no branch for it.
    /// </summary>
    private void InitializeComponent()
    {
        ComponentResourceManager resources = new ComponentResourceManager(typeof(ctlMenuAndToolbarControl));
        menuStrip1 = new MenuStrip();
        toolStripMenuItem1 = new ToolStripMenuItem();
        mnuSave = new ToolStripMenuItem();
        toolStripSeparator8 = new ToolStripSeparator();
        mnuExportSettingsToBackupFile = new ToolStripMenuItem();
        mnuImportSettingsFromBackupFile = new ToolStripMenuItem();
        toolStripSeparator15 = new ToolStripSeparator();
        mnuExit = new ToolStripMenuItem();
        toolStripMenuItem2 = new ToolStripMenuItem();
        mnuCut = new ToolStripMenuItem();
        mnuCopy = new ToolStripMenuItem();
        mnuPaste = new ToolStripMenuItem();
        mnuUndo = new ToolStripMenuItem();
        toolStripSeparator9 = new ToolStripSeparator();
        mnuClear = new ToolStripMenuItem();
        mnuSelectConvertedCode = new ToolStripMenuItem();
        toolStripSeparator10 = new ToolStripSeparator();
        mnuInsertFile = new ToolStripMenuItem();
        toolStripSeparator5 = new ToolStripSeparator();
        mnuFind = new ToolStripMenuItem();
        mnuFindAgain = new ToolStripMenuItem();
        toolStripMenuItem3 = new ToolStripMenuItem();
        mnuOptions = new ToolStripMenuItem();
        mnuConversionGroups = new ToolStripMenuItem();
        toolStripMenuItem4 = new ToolStripMenuItem();
        mnuConvertProject = new ToolStripMenuItem();
        mnuConvertSnippet = new ToolStripMenuItem();
        mnuConvertFolder = new ToolStripMenuItem();
        mnuConvertASPSnippet = new ToolStripMenuItem();
        mnuQuickFolderConvert = new ToolStripMenuItem();
        mnuConvertGroup = new ToolStripMenuItem();
        mnuTests = new ToolStripMenuItem();
        helpToolStripMenuItem = new ToolStripMenuItem();
        mnuHelpContents = new ToolStripMenuItem();
        toolStripSeparator1 = new ToolStripSeparator();
        mnuOrderStandardEdition = new ToolStripMenuItem();
        mnuSeparatorAfterOrderItem = new ToolStripSeparator();
        mnuUpdates = new ToolStripMenuItem();
        toolStripSeparator2 = new ToolStripSeparator();
        mnuWebSite = new ToolStripMenuItem();
        mnuVisitUsOnFacebook = new ToolStripMenuItem();
        mnuContactSupport = new ToolStripMenuItem();
        toolStripSeparator11 = new ToolStripSeparator();
        mnuAbout = new ToolStripMenuItem();
        toolStrip1 = new ToolStrip();
        tbConvert = new ToolStripButton();
        tbCancel = new ToolStripButton();
        tbConvertSeparator = new ToolStripSeparator();
        tbClear = new ToolStripButton();
        tbGroups = new ToolStripButton();
        tbPaste = new ToolStripButton();
        tbInsertFile = new ToolStripButton();
        tbSelectAll = new ToolStripButton();
        tbSave = new ToolStripButton();
        tbFind = new ToolStripButton();
        tbSeparator1 = new ToolStripSeparator();
        tbOptions = new ToolStripButton();
        tbHelp = new ToolStripButton();
        tbNewBuild = new ToolStripButton();
        tbSeparator2 = new ToolStripSeparator();
        tbOutputLabel = new ToolStripLabel();
        cboOutputStructure = new ToolStripComboBox();
        cboOutputLanguage = new ToolStripComboBox();
        tbPurchaseStandard = new ToolStripButton();
        menuStrip1.SuspendLayout();
        toolStrip1.SuspendLayout();
        SuspendLayout();
        //
        // menuStrip1
        //
        menuStrip1.Items.AddRange(new ToolStripItem[] {
            toolStripMenuItem1,
            toolStripMenuItem2,
            toolStripMenuItem3,
            toolStripMenuItem4,
            helpToolStripMenuItem});
        menuStrip1.Location = new Point(0, 0);
        menuStrip1.Name = "menuStrip1";
        menuStrip1.Size = new Size(799, 24);
        menuStrip1.TabIndex = 43;
        menuStrip1.Text = "menuStrip1";
        //
        // toolStripMenuItem1
        //
        toolStripMenuItem1.DropDownItems.AddRange(new ToolStripItem[] {
            mnuSave,
            toolStripSeparator8,
            mnuExportSettingsToBackupFile,
            mnuImportSettingsFromBackupFile,
            toolStripSeparator15,
            mnuExit});
        toolStripMenuItem1.Name = "toolStripMenuItem1";
        toolStripMenuItem1.Size = new Size(37, 20);
        toolStripMenuItem1.Text = "&File";
        //
        // mnuSave
        //
        mnuSave.Image = (Image)resources.GetObject("mnuSave.Image");
        mnuSave.Name = "mnuSave";
        mnuSave.Size = new Size(256, 22);
        mnuSave.Text = "&Save Output...";
        mnuSave.Click += new EventHandler(mnuSave_Click);
        //
        // toolStripSeparator8
        //
        toolStripSeparator8.Name = "toolStripSeparator8";
        toolStripSeparator8.Size = new Size(253, 6);
        //
        // mnuExportSettingsToBackupFile
        //
        mnuExportSettingsToBackupFile.Name = "mnuExportSettingsToBackupFile";
        mnuExportSettingsToBackupFile.Size = new Size(256, 22);
        mnuExportSettingsToBackupFile.Text = "&Export Settings to Backup File...";
        mnuExportSettingsToBackupFile.Click += new EventHandler(btnExportSettingsToBackupFile_Click);
        //
        // mnuImportSettingsFromBackupFile
        //
        mnuImportSettingsFromBackupFile.Name = "mnuImportSettingsFromBackupFile";
        mnuImportSettingsFromBackupFile.Size = new Size(256, 22);
        mnuImportSettingsFromBackupFile.Text = "&Import Settings from Backup File...";
        mnuImportSettingsFromBackupFile.Click += new EventHandler(btnImportSettingsFromBackupFile_Click);
        //
        // toolStripSeparator15
        //
        toolStripSeparator15.Name = "toolStripSeparator15";
        toolStripSeparator15.Size = new Size(253, 6);
        //
        // mnuExit
        //
        mnuExit.Name = "mnuExit";
        mnuExit.Size = new Size(256, 22);
        mnuExit.Text = "E&xit";
        mnuExit.Click += new EventHandler(mnuExit_Click);
        //
        // toolStripMenuItem2
        //
        toolStripMenuItem2.DropDownItems.AddRange(new ToolStripItem[] {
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
        toolStripMenuItem2.Size = new Size(39, 20);
        toolStripMenuItem2.Text = "&Edit";
        //
        // mnuCut
        //
        mnuCut.Image = (Image)resources.GetObject("mnuCut.Image");
        mnuCut.Name = "mnuCut";
        mnuCut.ShortcutKeys = Keys.Control | Keys.X;
        mnuCut.Size = new Size(255, 22);
        mnuCut.Text = "Cu&t";
        mnuCut.Click += new EventHandler(mnuCut_Click);
        //
        // mnuCopy
        //
        mnuCopy.Image = (Image)resources.GetObject("mnuCopy.Image");
        mnuCopy.Name = "mnuCopy";
        mnuCopy.ShortcutKeys = Keys.Control | Keys.C;
        mnuCopy.Size = new Size(255, 22);
        mnuCopy.Text = "&Copy";
        mnuCopy.Click += new EventHandler(mnuCopy_Click);
        //
        // mnuPaste
        //
        mnuPaste.Image = (Image)resources.GetObject("mnuPaste.Image");
        mnuPaste.Name = "mnuPaste";
        mnuPaste.ShortcutKeys = Keys.Control | Keys.V;
        mnuPaste.Size = new Size(255, 22);
        mnuPaste.Text = "&Paste";
        mnuPaste.Click += new EventHandler(mnuPaste_Click);
        //
        // mnuUndo
        //
        mnuUndo.Name = "mnuUndo";
        mnuUndo.ShortcutKeys = Keys.Control | Keys.Z;
        mnuUndo.Size = new Size(255, 22);
        mnuUndo.Text = "&Undo";
        mnuUndo.Click += new EventHandler(mnuUndo_Click);
        //
        // toolStripSeparator9
        //
        toolStripSeparator9.Name = "toolStripSeparator9";
        toolStripSeparator9.Size = new Size(252, 6);
        //
        // mnuClear
        //
        mnuClear.Image = (Image)resources.GetObject("mnuClear.Image");
        mnuClear.Name = "mnuClear";
        mnuClear.Size = new Size(255, 22);
        mnuClear.Text = "C&lear all Text";
        mnuClear.Click += new EventHandler(mnuClearAllTextClick);
        //
        // mnuSelectConvertedCode
        //
        mnuSelectConvertedCode.Image = (Image)resources.GetObject("mnuSelectConvertedCode.Image");
        mnuSelectConvertedCode.Name = "mnuSelectConvertedCode";
        mnuSelectConvertedCode.Size = new Size(255, 22);
        mnuSelectConvertedCode.Text = "Select && Copy &All Converted Code";
        mnuSelectConvertedCode.Click += new EventHandler(mnuSelectConvertedCode_Click);
        //
        // toolStripSeparator10
        //
        toolStripSeparator10.Name = "toolStripSeparator10";
        toolStripSeparator10.Size = new Size(252, 6);
        //
        // mnuInsertFile
        //
        mnuInsertFile.Image = (Image)resources.GetObject("mnuInsertFile.Image");
        mnuInsertFile.Name = "mnuInsertFile";
        mnuInsertFile.Size = new Size(255, 22);
        mnuInsertFile.Text = "&Insert File...";
        mnuInsertFile.Click += new EventHandler(mnuInsertFile_Click);
        //
        // toolStripSeparator5
        //
        toolStripSeparator5.Name = "toolStripSeparator5";
        toolStripSeparator5.Size = new Size(252, 6);
        //
        // mnuFind
        //
        mnuFind.Image = (Image)resources.GetObject("mnuFind.Image");
        mnuFind.Name = "mnuFind";
        mnuFind.ShortcutKeys = Keys.Control | Keys.F;
        mnuFind.Size = new Size(255, 22);
        mnuFind.Text = "&Find...";
        mnuFind.Click += new EventHandler(mnuFind_Click);
        //
        // mnuFindAgain
        //
        mnuFindAgain.Name = "mnuFindAgain";
        mnuFindAgain.ShortcutKeys = Keys.F3;
        mnuFindAgain.Size = new Size(255, 22);
        mnuFindAgain.Text = "Find Again";
        mnuFindAgain.Click += new EventHandler(mnuFindAgain_Click);
        //
        // toolStripMenuItem3
        //
        toolStripMenuItem3.DropDownItems.AddRange(new ToolStripItem[] {
            mnuOptions,
            mnuConversionGroups});
        toolStripMenuItem3.Name = "toolStripMenuItem3";
        toolStripMenuItem3.Size = new Size(47, 20);
        toolStripMenuItem3.Text = "&Tools";
        //
        // mnuOptions
        //
        mnuOptions.Image = (Image)resources.GetObject("mnuOptions.Image");
        mnuOptions.Name = "mnuOptions";
        mnuOptions.ShortcutKeys = Keys.Control | Keys.O;
        mnuOptions.Size = new Size(184, 22);
        mnuOptions.Text = "&Options...";
        mnuOptions.Click += new EventHandler(mnuOptions_Click);
        //
        // mnuConversionGroups
        //
        mnuConversionGroups.Image = (Image)resources.GetObject("mnuConversionGroups.Image");
        mnuConversionGroups.Name = "mnuConversionGroups";
        mnuConversionGroups.Size = new Size(184, 22);
        mnuConversionGroups.Text = "&Conversion Groups...";
        mnuConversionGroups.Click += new EventHandler(mnuConversionGroups_Click);
        //
        // toolStripMenuItem4
        //
        toolStripMenuItem4.DropDownItems.AddRange(new ToolStripItem[] {
            mnuConvertProject,
            mnuConvertSnippet,
            mnuConvertFolder,
            mnuConvertASPSnippet,
            mnuQuickFolderConvert,
            mnuConvertGroup,
            mnuTests});
        toolStripMenuItem4.Name = "toolStripMenuItem4";
        toolStripMenuItem4.Size = new Size(61, 20);
        toolStripMenuItem4.Text = "&Convert";
        //
        // mnuConvertProject
        //
        mnuConvertProject.Name = "mnuConvertProject";
        mnuConvertProject.ShortcutKeys = Keys.Control | Keys.P;
        mnuConvertProject.Size = new Size(225, 22);
        mnuConvertProject.Text = "Convert &Project";
        mnuConvertProject.Click += new EventHandler(mnuConvertProject_Click);
        //
        // mnuConvertSnippet
        //
        mnuConvertSnippet.Name = "mnuConvertSnippet";
        mnuConvertSnippet.ShortcutKeys = Keys.Control | Keys.S;
        mnuConvertSnippet.Size = new Size(225, 22);
        mnuConvertSnippet.Text = "Convert &Snippet";
        mnuConvertSnippet.Click += new EventHandler(mnuConvertSnippet_Click);
        //
        // mnuConvertFolder
        //
        mnuConvertFolder.Name = "mnuConvertFolder";
        mnuConvertFolder.ShortcutKeys = Keys.Control | Keys.F;
        mnuConvertFolder.Size = new Size(225, 22);
        mnuConvertFolder.Text = "Convert &Folder";
        mnuConvertFolder.Click += new EventHandler(mnuConvertFolder_Click);
        //
        // mnuConvertASPSnippet
        //
        mnuConvertASPSnippet.Name = "mnuConvertASPSnippet";
        mnuConvertASPSnippet.Size = new Size(225, 22);
        mnuConvertASPSnippet.Text = "Convert &ASP.NET Snippet";
        mnuConvertASPSnippet.Click += new EventHandler(mnuConvertASP_Click);
        //
        // mnuQuickFolderConvert
        //
        mnuQuickFolderConvert.Name = "mnuQuickFolderConvert";
        mnuQuickFolderConvert.ShortcutKeys = Keys.Alt | Keys.Q;
        mnuQuickFolderConvert.Size = new Size(225, 22);
        mnuQuickFolderConvert.Text = "Quick Folder Convert";
        mnuQuickFolderConvert.Visible = false;
        mnuQuickFolderConvert.Click += new EventHandler(mnuQuickFolderConvert_Click);
        //
        // mnuConvertGroup
        //
        mnuConvertGroup.Name = "mnuConvertGroup";
        mnuConvertGroup.Size = new Size(225, 22);
        mnuConvertGroup.Text = "Convert &Group";
        //
        // mnuTests
        //
        mnuTests.Name = "mnuTests";
        mnuTests.Size = new Size(225, 22);
        mnuTests.Text = "Tests";
        //
        // helpToolStripMenuItem
        //
        helpToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            mnuHelpContents,
            toolStripSeparator1,
            mnuOrderStandardEdition,
            mnuSeparatorAfterOrderItem,
            mnuUpdates,
            toolStripSeparator2,
            mnuWebSite,
            mnuVisitUsOnFacebook,
            mnuContactSupport,
            toolStripSeparator11,
            mnuAbout});
        helpToolStripMenuItem.Name = "helpToolStripMenuItem";
        helpToolStripMenuItem.Size = new Size(44, 20);
        helpToolStripMenuItem.Text = "&Help";
        //
        // mnuHelpContents
        //
        mnuHelpContents.Image = (Image)resources.GetObject("mnuHelpContents.Image");
        mnuHelpContents.Name = "mnuHelpContents";
        mnuHelpContents.ShortcutKeys = Keys.F1;
        mnuHelpContents.Size = new Size(223, 22);
        mnuHelpContents.Text = "&Help Contents...";
        mnuHelpContents.Click += new EventHandler(mnuContents_Click);
        //
        // toolStripSeparator1
        //
        toolStripSeparator1.Name = "toolStripSeparator1";
        toolStripSeparator1.Size = new Size(220, 6);
        //
        // mnuOrderStandardEdition
        //
        mnuOrderStandardEdition.Image = (Image)resources.GetObject("mnuOrderStandardEdition.Image");
        mnuOrderStandardEdition.Name = "mnuOrderStandardEdition";
        mnuOrderStandardEdition.Size = new Size(223, 22);
        mnuOrderStandardEdition.Text = "&Order the Standard Edition...";
        mnuOrderStandardEdition.Click += new EventHandler(mnuOrderVBNetPro_Click);
        //
        // mnuSeparatorAfterOrderItem
        //
        mnuSeparatorAfterOrderItem.Name = "mnuSeparatorAfterOrderItem";
        mnuSeparatorAfterOrderItem.Size = new Size(220, 6);
        //
        // mnuUpdates
        //
        mnuUpdates.Image = (Image)resources.GetObject("mnuUpdates.Image");
        mnuUpdates.Name = "mnuUpdates";
        mnuUpdates.Size = new Size(223, 22);
        mnuUpdates.Text = "&Updates...";
        mnuUpdates.Click += new EventHandler(mnuUpdates_Click);
        //
        // toolStripSeparator2
        //
        toolStripSeparator2.Name = "toolStripSeparator2";
        toolStripSeparator2.Size = new Size(220, 6);
        //
        // mnuWebSite
        //
        mnuWebSite.Name = "mnuWebSite";
        mnuWebSite.Size = new Size(223, 22);
        mnuWebSite.Text = "Our &Web Site...";
        mnuWebSite.Click += new EventHandler(mnuWebsite_Click);
        //
        // mnuVisitUsOnFacebook
        //
        mnuVisitUsOnFacebook.Name = "mnuVisitUsOnFacebook";
        mnuVisitUsOnFacebook.Size = new Size(223, 22);
        mnuVisitUsOnFacebook.Text = "&Visit Us on Facebook...";
        mnuVisitUsOnFacebook.Click += new EventHandler(mnuVisitUsOnFacebook_Click);
        //
        // mnuContactSupport
        //
        mnuContactSupport.Name = "mnuContactSupport";
        mnuContactSupport.Size = new Size(223, 22);
        mnuContactSupport.Text = "&Contact Support...";
        mnuContactSupport.Click += new EventHandler(mnuContactSupport_Click);
        //
        // toolStripSeparator11
        //
        toolStripSeparator11.Name = "toolStripSeparator11";
        toolStripSeparator11.Size = new Size(220, 6);
        //
        // mnuAbout
        //
        mnuAbout.Name = "mnuAbout";
        mnuAbout.Size = new Size(223, 22);
        mnuAbout.Text = "&About...";
        mnuAbout.Click += new EventHandler(mnuAbout_Click);
        //
        // toolStrip1
        //
        toolStrip1.AllowMerge = false;
        toolStrip1.GripStyle = ToolStripGripStyle.Hidden;
        toolStrip1.Items.AddRange(new ToolStripItem[] {
            tbConvert,
            tbCancel,
            tbConvertSeparator,
            tbPaste,
            tbInsertFile,
            tbSelectAll,
            tbClear,
            tbGroups,
            tbSave,
            tbFind,
            tbSeparator1,
            tbOptions,
            tbHelp,
            tbNewBuild,
            tbSeparator2,
            tbOutputLabel,
            cboOutputStructure,
            cboOutputLanguage,
            tbPurchaseStandard});
        toolStrip1.Location = new Point(0, 24);
        toolStrip1.Name = "toolStrip1";
        toolStrip1.Size = new Size(799, 25);
        toolStrip1.TabIndex = 44;
        toolStrip1.Text = "toolStrip1";
        toolStrip1.ItemClicked += new ToolStripItemClickedEventHandler(toolStripButtons_Click);
        //
        // tbConvert
        //
        tbConvert.DisplayStyle = ToolStripItemDisplayStyle.Image;
        tbConvert.Image = (Image)resources.GetObject("tbConvert.Image");
        tbConvert.ImageTransparentColor = Color.Magenta;
        tbConvert.Name = "tbConvert";
        tbConvert.Size = new Size(23, 22);
        tbConvert.ToolTipText = "Convert code";
        //
        // tbCancel
        //
        tbCancel.DisplayStyle = ToolStripItemDisplayStyle.Image;
        tbCancel.Enabled = false;
        tbCancel.Image = (Image)resources.GetObject("tbCancel.Image");
        tbCancel.ImageTransparentColor = Color.Magenta;
        tbCancel.Name = "tbCancel";
        tbCancel.Size = new Size(23, 22);
        tbCancel.ToolTipText = "Cancel the conversion";
        //
        // tbConvertSeparator
        //
        tbConvertSeparator.Name = "tbConvertSeparator";
        tbConvertSeparator.Size = new Size(6, 25);
        //
        // tbClear
        //
        tbClear.DisplayStyle = ToolStripItemDisplayStyle.Image;
        tbClear.Image = (Image)resources.GetObject("tbClear.Image");
        tbClear.ImageTransparentColor = Color.Magenta;
        tbClear.Name = "tbClear";
        tbClear.Size = new Size(23, 22);
        tbClear.ToolTipText = "Clear all text";
        //
        // tbGroups
        //
        tbGroups.DisplayStyle = ToolStripItemDisplayStyle.Image;
        tbGroups.Image = (Image)resources.GetObject("tbGroups.Image");
        tbGroups.ImageTransparentColor = Color.Magenta;
        tbGroups.Name = "tbGroups";
        tbGroups.Size = new Size(23, 22);
        tbGroups.ToolTipText = "Conversion groups";
        //
        // tbPaste
        //
        tbPaste.DisplayStyle = ToolStripItemDisplayStyle.Image;
        tbPaste.Image = (Image)resources.GetObject("tbPaste.Image");
        tbPaste.ImageTransparentColor = Color.Magenta;
        tbPaste.Name = "tbPaste";
        tbPaste.Size = new Size(23, 22);
        tbPaste.ToolTipText = "Paste code snippet";
        //
        // tbInsertFile
        //
        tbInsertFile.DisplayStyle = ToolStripItemDisplayStyle.Image;
        tbInsertFile.Image = (Image)resources.GetObject("tbInsertFile.Image");
        tbInsertFile.ImageTransparentColor = Color.Magenta;
        tbInsertFile.Name = "tbInsertFile";
        tbInsertFile.Size = new Size(23, 22);
        tbInsertFile.ToolTipText = "Insert file";
        //
        // tbSelectAll
        //
        tbSelectAll.DisplayStyle = ToolStripItemDisplayStyle.Image;
        tbSelectAll.Image = (Image)resources.GetObject("tbSelectAll.Image");
        tbSelectAll.ImageTransparentColor = Color.Magenta;
        tbSelectAll.Name = "tbSelectAll";
        tbSelectAll.Size = new Size(23, 22);
        tbSelectAll.ToolTipText = "Select and copy all converted code";
        //
        // tbSave
        //
        tbSave.DisplayStyle = ToolStripItemDisplayStyle.Image;
        tbSave.Image = (Image)resources.GetObject("tbSave.Image");
        tbSave.ImageTransparentColor = Color.Magenta;
        tbSave.Name = "tbSave";
        tbSave.Size = new Size(23, 22);
        tbSave.ToolTipText = "Save converted output";
        //
        // tbFind
        //
        tbFind.DisplayStyle = ToolStripItemDisplayStyle.Image;
        tbFind.Image = (Image)resources.GetObject("tbFind.Image");
        tbFind.ImageTransparentColor = Color.Magenta;
        tbFind.Name = "tbFind";
        tbFind.Size = new Size(23, 22);
        tbFind.ToolTipText = "Find";
        //
        // tbSeparator1
        //
        tbSeparator1.Name = "tbSeparator1";
        tbSeparator1.Size = new Size(6, 25);
        //
        // tbOptions
        //
        tbOptions.DisplayStyle = ToolStripItemDisplayStyle.Image;
        tbOptions.Image = (Image)resources.GetObject("tbOptions.Image");
        tbOptions.ImageTransparentColor = Color.Magenta;
        tbOptions.Name = "tbOptions";
        tbOptions.Size = new Size(23, 22);
        tbOptions.ToolTipText = "Conversion options";
        //
        // tbHelp
        //
        tbHelp.DisplayStyle = ToolStripItemDisplayStyle.Image;
        tbHelp.Image = (Image)resources.GetObject("tbHelp.Image");
        tbHelp.ImageTransparentColor = Color.Magenta;
        tbHelp.Name = "tbHelp";
        tbHelp.Size = new Size(23, 22);
        tbHelp.ToolTipText = "Help for the current tab";
        //
        // tbNewBuild
        //
        tbNewBuild.DisplayStyle = ToolStripItemDisplayStyle.Image;
        tbNewBuild.Image = (Image)resources.GetObject("tbNewBuild.Image");
        tbNewBuild.ImageTransparentColor = Color.Magenta;
        tbNewBuild.Name = "tbNewBuild";
        tbNewBuild.Size = new Size(23, 22);
        tbNewBuild.ToolTipText = "Update to the newest build";
        //
        // tbSeparator2
        //
        tbSeparator2.Name = "tbSeparator2";
        tbSeparator2.Size = new Size(6, 25);
        //
        // tbOutputLabel
        //
        tbOutputLabel.Name = "tbOutputLabel";
        tbOutputLabel.Size = new Size(48, 22);
        tbOutputLabel.Text = "Output:";
        //
        // cboOutputStructure
        //
        cboOutputStructure.DropDownStyle = ComboBoxStyle.DropDownList;
        cboOutputStructure.FlatStyle = FlatStyle.System;
        cboOutputStructure.Name = "cboOutputStructure";
        cboOutputStructure.Size = new Size(140, 25);
        cboOutputStructure.SelectedIndexChanged += new EventHandler(cboOutputStructure_SelectedIndexChanged);
        //
        // cboOutputLanguage
        //
        cboOutputLanguage.DropDownStyle = ComboBoxStyle.DropDownList;
        cboOutputLanguage.FlatStyle = FlatStyle.System;
        cboOutputLanguage.Name = "cboOutputLanguage";
        cboOutputLanguage.Size = new Size(112, 25);
        cboOutputLanguage.SelectedIndexChanged += new EventHandler(cboOutputLanguage_SelectedIndexChanged);
        //
        // tbPurchaseStandard
        //
        tbPurchaseStandard.Alignment = ToolStripItemAlignment.Right;
        tbPurchaseStandard.AutoToolTip = false;
        tbPurchaseStandard.Image = (Image)resources.GetObject("tbPurchaseStandard.Image");
        tbPurchaseStandard.ImageTransparentColor = Color.Magenta;
        tbPurchaseStandard.Name = "tbPurchaseStandard";
        tbPurchaseStandard.Size = new Size(167, 22);
        tbPurchaseStandard.Text = "Order the Standard Edition";
        tbPurchaseStandard.Click += new EventHandler(tbPurchaseVBNetPro_Click);
        //
        // ctlMenuAndToolbarControl
        //
        AutoScaleMode = AutoScaleMode.None;
        Controls.Add(toolStrip1);
        Controls.Add(menuStrip1);
        Name = "ctlMenuAndToolbarControl";
        Size = new Size(799, 54);
        menuStrip1.ResumeLayout(false);
        menuStrip1.PerformLayout();
        toolStrip1.ResumeLayout(false);
        toolStrip1.PerformLayout();
        ResumeLayout(false);
        PerformLayout();
    }

    private void ShowProjectItems(bool blnShow)
    {
    }

    /// <summary>
    /// Snippet-only toolbar buttons are hidden, while the matching menu items stay visible but
    /// disabled. Select-all and Save menu items are turned off here in both modes; only
    /// EnableSelectAll and EnableSave turn them back on.
    /// </summary>
    private void SetSnippetItemsVisible(bool blnSnippetMode)
    {
        tbPaste.Visible = blnSnippetMode;
        tbInsertFile.Visible = blnSnippetMode;
        tbSelectAll.Visible = blnSnippetMode;
        tbSave.Visible = blnSnippetMode;
        tbFind.Visible = blnSnippetMode;
        mnuPaste.Enabled = blnSnippetMode;
        mnuInsertFile.Enabled = blnSnippetMode;
        mnuSelectConvertedCode.Enabled = false;
        mnuSave.Enabled = false;
        mnuFind.Enabled = blnSnippetMode;
        // Find Again needs a previous search, so it stays off until a search term has been entered.
        mnuFindAgain.Enabled = blnSnippetMode && CodeSearch.SearchTerm.Length > 0;
        mnuCut.Enabled = blnSnippetMode;
        mnuCopy.Enabled = blnSnippetMode;
        mnuPaste.Enabled = blnSnippetMode;
        mnuUndo.Enabled = blnSnippetMode;
    }

    /// <summary>
    /// SnippetMode is cleared first, which only disables its menu item. SetProjectOrFolderMode then
    /// writes the project or folder texts, because the texts change only in a setter that receives
    /// true.
    /// </summary>
    public void EnterProjectOrFolderMode(bool blnProject)
    {
        if (DesignMode)
            return;

        SnippetMode = false;
        SetProjectOrFolderMode(blnProject);
        SetSnippetItemsVisible(false);
        ShowProjectItems(true);
    }

    /// <summary>
    /// Setting Folder and Project mode to false only disables their menu items; their texts are
    /// left for the true SnippetMode setter to overwrite.
    /// </summary>
    public void EnterSnippetMode()
    {
        if (DesignMode)
            return;

        FolderMode = false;
        SnippetMode = true;
        ProjectMode = false;
        SetSnippetItemsVisible(true);
        ShowProjectItems(false);
    }

    /// <summary>
    /// Exactly one of ProjectMode and FolderMode ends up true. Whichever receives true supplies the
    /// Convert and Clear texts.
    /// </summary>
    public void SetProjectOrFolderMode(bool blnProject)
    {
        if (DesignMode)
            return;

        if (blnProject)
        {
            ProjectMode = true;
            FolderMode = false;
            return;
        }

        ProjectMode = false;
        FolderMode = true;
    }

    /// <summary>
    /// Write-only. False disables Convert and enables Cancel, as while a conversion runs; true
    /// restores both. It also sets the project menu item, which the ProjectMode setter also writes,
    /// so the last write wins.
    /// </summary>
    public bool ProjectConversionEnabled
    {
        set
        {
            SetConvertButtonsEnabled(value);
            mnuConvertProject.Enabled = value;
        }
    }

    public bool SnippetConversionEnabled
    {
        set
        {
            SetConvertButtonsEnabled(value);
            mnuConvertSnippet.Enabled = value;
        }
    }

    public bool FolderConversionEnabled
    {
        set
        {
            SetConvertButtonsEnabled(value);
            mnuConvertFolder.Enabled = value;
        }
    }

    /// <summary>
    /// Cancel is always the opposite of Convert; the designer starts it disabled so it cannot be
    /// clicked before a conversion begins.
    /// </summary>
    private void SetConvertButtonsEnabled(bool blnEnabled)
    {
        tbConvert.Enabled = blnEnabled;
        tbCancel.Enabled = !blnEnabled;
    }

    /// <summary>
    /// False only disables the menu item and leaves the previous texts in place. The menu text uses
    /// "&amp;&amp;" to show a single ampersand, while ToolTipText shows '&amp;' literally.
    /// </summary>
    private bool ProjectMode
    {
        set
        {
            mnuConvertProject.Enabled = value;
            if (value)
            {
                tbConvert.ToolTipText = "Convert project";
                tbClear.ToolTipText = "Clear source & target";
                mnuClear.Text = "Clear Source && Target";
            }
        }
    }

    private bool SnippetMode
    {
        set
        {
            mnuConvertSnippet.Enabled = value;
            if (value)
            {
                tbConvert.ToolTipText = "Convert snippet";
                tbClear.ToolTipText = "Clear original & converted code";
                mnuClear.Text = "Clear Original && Converted Code";
            }
        }
    }

    private bool FolderMode
    {
        set
        {
            mnuConvertFolder.Enabled = value;
            if (value)
            {
                tbConvert.ToolTipText = "Convert folder";
                tbClear.ToolTipText = "Clear source & target folders";
                mnuClear.Text = "Clear Source && Target Folders";
            }
        }
    }

    /// <summary>
    /// Keeps the toolbar button and the menu item in step, since both raise
    /// btnSelectSourceCode_Click.
    /// </summary>
    public void EnableSelectAll(bool blnEnabled)
    {
        tbSelectAll.Enabled = blnEnabled;
        mnuSelectConvertedCode.Enabled = blnEnabled;
    }

    /// <summary>
    /// Keeps the toolbar button and the menu item in step, since both raise
    /// btnSavePrimaryOutput_Click.
    /// </summary>
    public void EnableSave(bool blnEnabled)
    {
        tbSave.Enabled = blnEnabled;
        mnuSave.Enabled = blnEnabled;
    }

    /// <summary>
    /// An empty search term disables Find Again; any non-empty term enables it.
    /// </summary>
    public void UpdateFindAgain()
    {
        mnuFindAgain.Enabled = CodeSearch.SearchTerm.Length > 0;
    }

    public bool IsActive
    {
        get
        {
            return m_blnActive;
        }
        set
        {
            m_blnActive = value;
        }
    }

    public ctlLinkedControl LinkedControl
    {
        get
        {
            return m_LinkedControl;
        }
        set
        {
            m_LinkedControl = value;
        }
    }

    private void btnExportSettingsToBackupFile_Click(object sender, EventArgs e)
    {
        if (DesignMode)
            return;

        TorbeLio.ExportToBackupFile();
    }
    /// <summary>
    /// Settings are re-applied to the main window right after import. The cast requires
    /// dorbevo_Tools.frmThis to be a frmMain.
    /// </summary>
    private void btnImportSettingsFromBackupFile_Click(object sender, EventArgs e)
    {
        if (DesignMode)
            return;

        TorbeLio.ImportFromBackupFile();
        dorbevo_Tools.ApplyUpdatedSettings((frmMain) dorbevo_Tools.frmThis);
    }

    /// <summary>
    /// Runs the web check, then re-evaluates the build dates if the new-build button is still
    /// hidden, so the button can appear without a restart if the check changed them.
    /// </summary>
    private void mnuUpdates_Click(object sender, EventArgs e)
    {
        if (DesignMode)
            return;

        dorbevo_Tools.CheckWebForNewBuild(false);

        if (!tbNewBuild.Visible)
            NewBuildCheck();
    }

    /// <summary>
    /// One handler serves the whole toolbar. The first branch whose item matches runs, and a
    /// matching button with no subscriber is ignored. Cancel raises no event; it only sets the
    /// blnCancelConversion flag in dorbevo_Tools.
    /// </summary>
    private void toolStripButtons_Click(object sender, ToolStripItemClickedEventArgs e)
    {
        if (DesignMode)
            return;

        if (e.ClickedItem == tbConvert && btnConvert_Click != null)
        {
            btnConvert_Click();
        }
        else if (e.ClickedItem == tbCancel)
        {
            dorbevo_Tools.blnCancelConversion = true;
        }
        else if (e.ClickedItem == tbSelectAll && btnSelectSourceCode_Click != null)
        {
            btnSelectSourceCode_Click();
        }
        else if (e.ClickedItem == tbHelp && btnHelpButton_Click != null)
        {
            btnHelpButton_Click();
        }
        else if (e.ClickedItem == tbGroups && btnConversionGroups_Click != null)
        {
            btnConversionGroups_Click();
        }
        else if (e.ClickedItem == tbClear && btnClearAll_Click != null)
        {
            btnClearAll_Click();
        }
        else if (e.ClickedItem == tbPaste && btnPaste_Click != null)
        {
            btnPaste_Click();
        }
        else if (e.ClickedItem == tbInsertFile && btnInsertFile_Click != null)
        {
            btnInsertFile_Click();
        }
        else if (e.ClickedItem == tbSave && btnSavePrimaryOutput_Click != null)
        {
            btnSavePrimaryOutput_Click();
        }
        else if (e.ClickedItem == tbFind && btnFind_Click != null)
        {
            btnFind_Click();
        }
        else if (e.ClickedItem == tbOptions && btnOptions_Click != null)
        {
            btnOptions_Click();
        }
        else if (e.ClickedItem == tbNewBuild)
        {
            // The free edition opens the update location; other editions either run the web check
            // again when direct download is set, or open the web location.
            if (dorbevo_Tools.Edition == Edition.FreeEdition)
            {
                Process.Start(dorbevo_Tools.strUpdateLocation);
            }
            else if (dorbevo_Tools.blnDirectDownload)
            {
                dorbevo_Tools.CheckWebForNewBuild(false);
            }
            else
            {
                Process.Start(dorbevo_Tools.strWebLocation);
            }
        }
    }



    /// <summary>
    /// This and the menu handlers after it raise the same events as the matching toolbar buttons,
    /// so both routes reach the same host code.
    /// </summary>
    private void mnuSave_Click(object sender, EventArgs e)
    {
        if (DesignMode)
            return;

        if (btnSavePrimaryOutput_Click != null)
        {
            btnSavePrimaryOutput_Click();
        }
    }

    /// <summary>
    /// Raises an event instead of closing anything, which leaves shutdown to the subscriber.
    /// </summary>
    private void mnuExit_Click(object sender, EventArgs e)
    {
        if (DesignMode)
            return;

        if (btnExit_Click != null)
        {
            btnExit_Click();
        }
    }

    private void mnuCut_Click(object sender, EventArgs e)
    {
        if (DesignMode)
            return;

        if (btnCut_Click != null)
        {
            btnCut_Click();
        }
    }

    private void mnuCopy_Click(object sender, EventArgs e)
    {
        if (DesignMode)
            return;

        if (btnCopy_Click != null)
        {
            btnCopy_Click();
        }
    }

    private void mnuPaste_Click(object sender, EventArgs e)
    {
        if (DesignMode)
            return;

        if (btnPaste_Click != null)
        {
            btnPaste_Click();
        }
    }

    private void mnuUndo_Click(object sender, EventArgs e)
    {
        if (DesignMode)
            return;

        if (btnUndo_Click != null)
        {
            btnUndo_Click();
        }
    }

    /// <summary>
    /// Shares btnClearAll_Click with tbClear; the host decides what "all" covers in the current
    /// mode.
    /// </summary>
    private void mnuClearAllTextClick(object sender, EventArgs e)
    {
        if (DesignMode)
            return;

        if (btnClearAll_Click != null)
        {
            btnClearAll_Click();
        }
    }

    /// <summary>
    /// Raises btnSelectSourceCode_Click, the same event the select-all toolbar button uses.
    /// </summary>
    private void mnuSelectConvertedCode_Click(object sender, EventArgs e)
    {
        if (DesignMode)
            return;

        if (btnSelectSourceCode_Click != null)
        {
            btnSelectSourceCode_Click();
        }
    }

    private void mnuInsertFile_Click(object sender, EventArgs e)
    {
        if (DesignMode)
            return;

        if (btnInsertFile_Click != null)
        {
            btnInsertFile_Click();
        }
    }

    private void mnuFind_Click(object sender, EventArgs e)
    {
        if (DesignMode)
            return;

        if (btnFind_Click != null)
        {
            btnFind_Click();
        }
    }

    private void mnuFindAgain_Click(object sender, EventArgs e)
    {
        if (DesignMode)
            return;

        if (btnFindAgain_Click != null)
        {
            btnFindAgain_Click();
        }
    }

    private void mnuOptions_Click(object sender, EventArgs e)
    {
        if (DesignMode)
            return;

        if (btnOptions_Click != null)
        {
            btnOptions_Click();
        }
    }

    private void mnuConversionGroups_Click(object sender, EventArgs e)
    {
        if (DesignMode)
            return;

        if (btnConversionGroups_Click != null)
        {
            btnConversionGroups_Click();
        }
    }

    private void mnuConvertProject_Click(object sender, EventArgs e)
    {
        if (DesignMode)
            return;

        if (btnConvertProject_Click != null)
        {
            btnConvertProject_Click();
        }
    }

    private void mnuConvertSnippet_Click(object sender, EventArgs e)
    {
        if (DesignMode)
            return;

        if (btnConvertSnippet_Click != null)
        {
            btnConvertSnippet_Click();
        }
    }

    /// <summary>
    /// Routes to the ordinary snippet event; the item is hidden by SetupMenuAndToolbar anyway.
    /// </summary>
    private void mnuConvertASP_Click(object sender, EventArgs e)
    {
        if (DesignMode)
            return;

        if (btnConvertSnippet_Click != null)
        {
            btnConvertSnippet_Click();
        }
    }

    private void mnuConvertFolder_Click(object sender, EventArgs e)
    {
        if (DesignMode)
            return;

        if (btnConvertFolder_Click != null)
        {
            btnConvertFolder_Click();
        }
    }

    private void mnuQuickFolderConvert_Click(object sender, EventArgs e)
    {
        if (DesignMode)
            return;

        if (btnQuickFolderConvert_Click != null)
        {
            btnQuickFolderConvert_Click();
        }
    }

    /// <summary>
    /// Rebuilds the Convert Group submenu from scratch, with one item per name in
    /// TorbeLio.SortedProjectGroups, in that order. Passing handler.Invoke makes each new item the
    /// sender, so the handler can tell groups apart by the clicked item, e.g. its Text.
    /// </summary>
    public void RebuildMenuItemsConvertGroup(EventHandler handler)
    {
        if (DesignMode)
            return;

        bool blnGroupedItemsExist = false;
        mnuConvertGroup.DropDownItems.Clear();

        var groups = TorbeLio.SortedProjectGroups;
        for (int i = 0; i < groups.Count; i += 1)
        {
            mnuConvertGroup.DropDownItems.Add(groups[i], null, handler.Invoke);
            blnGroupedItemsExist = true;
        }

        // The flag is set only inside the loop, so an empty group list leaves the submenu
        // disabled; e.g. three groups give three items and an enabled menu.
        mnuConvertGroup.Enabled = blnGroupedItemsExist;
    }

    /// <summary>
    /// Help opens in the browser through WebSiteHelper instead of a local help file.
    /// </summary>
    private void mnuContents_Click(object sender, EventArgs e)
    {
        if (DesignMode)
            return;

        WebSiteHelper.OpenUrl(WebSiteHelper.HelpUrl);
    }

    private void mnuAbout_Click(object sender, EventArgs e)
    {
        if (DesignMode)
            return;

        // The about box shows the registration code under the build date.
        new SplashForm(dorbevo_Tools.frmThis, true, LicenseState.RegistrationCode);
    }

    /// <summary>
    /// Does nothing on selection; SetupMenuAndToolbar keeps this combo box hidden.
    /// </summary>
    private void cboOutputStructure_SelectedIndexChanged(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// Does nothing on selection; SetupMenuAndToolbar keeps this combo box hidden.
    /// </summary>
    private void cboOutputLanguage_SelectedIndexChanged(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// The menu item and tbPurchaseStandard both go through PurchaseVBCS, so they open the same
    /// page.
    /// </summary>
    private void mnuOrderVBNetPro_Click(object sender, EventArgs e)
    {
        if (DesignMode)
            return;

        PurchaseVBCS();
    }

    /// <summary>
    /// Process.Start with a web address hands it to the default browser through the shell.
    /// </summary>
    private void mnuVisitUsOnFacebook_Click(object sender, EventArgs e)
    {
        if (DesignMode)
            return;

        Process.Start("https://www.facebook.com/ExampleVendorPage");
    }

    private void mnuWebsite_Click(object sender, EventArgs e)
    {
        if (DesignMode)
            return;

        Process.Start(dorbevo_Tools.strWebsiteLocation);
    }

    /// <summary>
    /// A mailto address passed to Process.Start opens the default mail client with the recipient
    /// filled in.
    /// </summary>
    private void mnuContactSupport_Click(object sender, EventArgs e)
    {
        Process.Start("mailto:support@vendor.example");
    }

    /// <summary>
    /// The toolbar purchase button, which SetupMenuAndToolbar hides in any edition other than the
    /// free one.
    /// </summary>
    private void tbPurchaseVBNetPro_Click(object sender, EventArgs e)
    {
        if (DesignMode)
            return;

        PurchaseVBCS();
    }

    /// <summary>
    /// Opens strVBNetProLocation from dorbevo_Tools through the shell's default handler.
    /// </summary>
    private void PurchaseVBCS()
    {
        Process.Start(dorbevo_Tools.strVBNetProLocation);
    }
}
