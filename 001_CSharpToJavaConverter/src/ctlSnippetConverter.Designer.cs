internal partial class ctlSnippetConverter {
	private System.ComponentModel.IContainer components;
	private void InitializeComponent()
	{
		this.components = new System.ComponentModel.Container();
		System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(ctlSnippetConverter));
		this.txtTargetCode = new System.Windows.Forms.RichTextBox();
		this.contextMenuStrip3 = new System.Windows.Forms.ContextMenuStrip(this.components);
		this.mnuTargetSelectAndCopyAllRich = new System.Windows.Forms.ToolStripMenuItem();
		this.mnuTargetSelectAndCopyAllPlain = new System.Windows.Forms.ToolStripMenuItem();
		this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
		this.mnuTargetClear = new System.Windows.Forms.ToolStripMenuItem();
		this.mnuTargetCopyRich = new System.Windows.Forms.ToolStripMenuItem();
		this.mnuTargetCopyPlain = new System.Windows.Forms.ToolStripMenuItem();
		this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
		this.mnuTargetSave = new System.Windows.Forms.ToolStripMenuItem();
		this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
		this.mnuTargetFind = new System.Windows.Forms.ToolStripMenuItem();
		this.mnuScrollOriginalCodeToSamePosition = new System.Windows.Forms.ToolStripMenuItem();
		this.splitter1 = new System.Windows.Forms.Splitter();
		this.txtSourceCode = new System.Windows.Forms.RichTextBox();
		this.ctxSourceRightClickMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
		this.mnuSourceConvert = new System.Windows.Forms.ToolStripMenuItem();
		this.mnuSourceInsertFile = new System.Windows.Forms.ToolStripMenuItem();
		this.mnuSourceConvertFromClipboard = new System.Windows.Forms.ToolStripMenuItem();
		this.toolStripSeparator12 = new System.Windows.Forms.ToolStripSeparator();
		this.mnuCancelConversion = new System.Windows.Forms.ToolStripMenuItem();
		this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
		this.mnuSourceSelectAll = new System.Windows.Forms.ToolStripMenuItem();
		this.mnuSourceClear = new System.Windows.Forms.ToolStripMenuItem();
		this.mnuSeparatorBeforeSamples = new System.Windows.Forms.ToolStripSeparator();
		this.mnuSamples = new System.Windows.Forms.ToolStripMenuItem();
		this.mnuSamplesHidden = new System.Windows.Forms.ToolStripMenuItem();
		this.toolStripSeparator14 = new System.Windows.Forms.ToolStripSeparator();
		this.mnuSourceFind = new System.Windows.Forms.ToolStripMenuItem();
		this.mnuScrollConvertedCodeToSamePosition = new System.Windows.Forms.ToolStripMenuItem();
		this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
		this.mnuSourceCut = new System.Windows.Forms.ToolStripMenuItem();
		this.mnuSourceCopy = new System.Windows.Forms.ToolStripMenuItem();
		this.mnuSourcePaste = new System.Windows.Forms.ToolStripMenuItem();
		this.mnuSourceUndo = new System.Windows.Forms.ToolStripMenuItem();
		this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
		this.contextMenuStrip3.SuspendLayout();
		this.ctxSourceRightClickMenu.SuspendLayout();
		base.SuspendLayout();
		this.txtTargetCode.BackColor = System.Drawing.Color.White;
		this.txtTargetCode.ContextMenuStrip = this.contextMenuStrip3;
		this.txtTargetCode.DetectUrls = false;
		this.txtTargetCode.Dock = System.Windows.Forms.DockStyle.Fill;
		this.txtTargetCode.Font = new System.Drawing.Font("Courier New", 10f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
		this.txtTargetCode.HideSelection = false;
		this.txtTargetCode.Location = new System.Drawing.Point(364, 0);
		this.txtTargetCode.MaxLength = 0x1e8480;
		this.txtTargetCode.Name = "txtTargetCode";
		this.txtTargetCode.ReadOnly = true;
		this.txtTargetCode.Size = new System.Drawing.Size(360, 379);
		this.txtTargetCode.TabIndex = 40;
		this.txtTargetCode.Text = "";
		this.toolTip1.SetToolTip(this.txtTargetCode, "The converted output will appear in this window");
		this.txtTargetCode.WordWrap = false;
		this.txtTargetCode.Click += new System.EventHandler(this.txtTargetCode_Click);
		this.txtTargetCode.Enter += new System.EventHandler(this.txtTargetCode_Enter);
		System.Windows.Forms.ToolStripItemCollection items = this.contextMenuStrip3.Items;
		System.Windows.Forms.ToolStripItem[] items2 = new System.Windows.Forms.ToolStripItem[]
		{
			this.mnuTargetSelectAndCopyAllRich,
			this.mnuTargetSelectAndCopyAllPlain,
			this.toolStripSeparator1,
			this.mnuTargetClear,
			this.mnuTargetCopyRich,
			this.mnuTargetCopyPlain,
			this.toolStripSeparator2,
			this.mnuTargetSave,
			this.toolStripSeparator3,
			this.mnuTargetFind,
			this.mnuScrollOriginalCodeToSamePosition
		};
		items.AddRange(items2);
		this.contextMenuStrip3.Name = "contextMenuStrip1";
		this.contextMenuStrip3.Size = new System.Drawing.Size(313, 198);
		this.mnuTargetSelectAndCopyAllRich.Image = (System.Drawing.Image)componentResourceManager.GetObject("mnuTargetSelectAndCopyAllRich.Image");
		this.mnuTargetSelectAndCopyAllRich.Name = "mnuTargetSelectAndCopyAllRich";
		this.mnuTargetSelectAndCopyAllRich.Size = new System.Drawing.Size(312, 22);
		this.mnuTargetSelectAndCopyAllRich.Text = "Select && Copy &All Rich Text";
		this.mnuTargetSelectAndCopyAllRich.Click += new System.EventHandler(this.mnuTargetSelectAndCopyAllRich_Click);
		this.mnuTargetSelectAndCopyAllPlain.Name = "mnuTargetSelectAndCopyAllPlain";
		this.mnuTargetSelectAndCopyAllPlain.Size = new System.Drawing.Size(312, 22);
		this.mnuTargetSelectAndCopyAllPlain.Text = "Select && Copy All &Plain Text";
		this.mnuTargetSelectAndCopyAllPlain.Click += new System.EventHandler(this.mnuTargetSelectAndCopyAllPlain_Click);
		this.toolStripSeparator1.Name = "toolStripSeparator1";
		this.toolStripSeparator1.Size = new System.Drawing.Size(309, 6);
		this.mnuTargetClear.Image = (System.Drawing.Image)componentResourceManager.GetObject("mnuTargetClear.Image");
		this.mnuTargetClear.Name = "mnuTargetClear";
		this.mnuTargetClear.Size = new System.Drawing.Size(312, 22);
		this.mnuTargetClear.Text = "C&lear";
		this.mnuTargetClear.Click += new System.EventHandler(this.mnuTargetClear_Click);
		this.mnuTargetCopyRich.Name = "mnuTargetCopyRich";
		this.mnuTargetCopyRich.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C;
		this.mnuTargetCopyRich.Size = new System.Drawing.Size(312, 22);
		this.mnuTargetCopyRich.Text = "&Copy Selected Rich Text";
		this.mnuTargetCopyRich.Click += new System.EventHandler(this.mnuTargetCopyRich_Click);
		this.mnuTargetCopyPlain.Name = "mnuTargetCopyPlain";
		this.mnuTargetCopyPlain.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.T;
		this.mnuTargetCopyPlain.Size = new System.Drawing.Size(312, 22);
		this.mnuTargetCopyPlain.Text = "Copy Selected Plain &Text";
		this.mnuTargetCopyPlain.Click += new System.EventHandler(this.mnuTargetCopyPlain_Click);
		this.toolStripSeparator2.Name = "toolStripSeparator2";
		this.toolStripSeparator2.Size = new System.Drawing.Size(309, 6);
		this.mnuTargetSave.Image = (System.Drawing.Image)componentResourceManager.GetObject("mnuTargetSave.Image");
		this.mnuTargetSave.Name = "mnuTargetSave";
		this.mnuTargetSave.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S;
		this.mnuTargetSave.Size = new System.Drawing.Size(312, 22);
		this.mnuTargetSave.Text = "&Save...";
		this.mnuTargetSave.Click += new System.EventHandler(this.mnuTargetSave_Click);
		this.toolStripSeparator3.Name = "toolStripSeparator3";
		this.toolStripSeparator3.Size = new System.Drawing.Size(309, 6);
		this.mnuTargetFind.Image = (System.Drawing.Image)componentResourceManager.GetObject("mnuTargetFind.Image");
		this.mnuTargetFind.Name = "mnuTargetFind";
		this.mnuTargetFind.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.F;
		this.mnuTargetFind.Size = new System.Drawing.Size(312, 22);
		this.mnuTargetFind.Text = "&Find...";
		this.mnuTargetFind.Click += new System.EventHandler(this.mnuTargetFind_Click);
		this.mnuScrollOriginalCodeToSamePosition.Name = "mnuScrollOriginalCodeToSamePosition";
		this.mnuScrollOriginalCodeToSamePosition.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.P;
		this.mnuScrollOriginalCodeToSamePosition.Size = new System.Drawing.Size(312, 22);
		this.mnuScrollOriginalCodeToSamePosition.Text = "Sc&roll Original Code to Same Position";
		this.mnuScrollOriginalCodeToSamePosition.Click += new System.EventHandler(this.mnuScrollOriginalCodeToSamePosition_Click);
		this.splitter1.BackColor = System.Drawing.SystemColors.Control;
		this.splitter1.Location = new System.Drawing.Point(360, 0);
		this.splitter1.Name = "splitter1";
		this.splitter1.Size = new System.Drawing.Size(4, 379);
		this.splitter1.TabIndex = 39;
		this.splitter1.TabStop = false;
		this.txtSourceCode.AcceptsTab = true;
		this.txtSourceCode.BackColor = System.Drawing.Color.White;
		this.txtSourceCode.ContextMenuStrip = this.ctxSourceRightClickMenu;
		this.txtSourceCode.DetectUrls = false;
		this.txtSourceCode.Dock = System.Windows.Forms.DockStyle.Left;
		this.txtSourceCode.Font = new System.Drawing.Font("Courier New", 10f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
		this.txtSourceCode.HideSelection = false;
		this.txtSourceCode.Location = new System.Drawing.Point(0, 0);
		this.txtSourceCode.MaxLength = 0x1e8480;
		this.txtSourceCode.Name = "txtSourceCode";
		this.txtSourceCode.Size = new System.Drawing.Size(360, 379);
		this.txtSourceCode.TabIndex = 38;
		this.txtSourceCode.Text = "";
		this.toolTip1.SetToolTip(this.txtSourceCode, "Enter code to convert in this window");
		this.txtSourceCode.WordWrap = false;
		this.txtSourceCode.Click += new System.EventHandler(this.txtSourceCode_Click);
		this.txtSourceCode.Enter += new System.EventHandler(this.txtSourceCode_Enter);
		System.Windows.Forms.ToolStripItemCollection items3 = this.ctxSourceRightClickMenu.Items;
		System.Windows.Forms.ToolStripItem[] items4 = new System.Windows.Forms.ToolStripItem[]
		{
			this.mnuSourceConvert,
			this.mnuSourceInsertFile,
			this.mnuSourceConvertFromClipboard,
			this.toolStripSeparator12,
			this.mnuCancelConversion,
			this.toolStripSeparator4,
			this.mnuSourceSelectAll,
			this.mnuSourceClear,
			this.mnuSeparatorBeforeSamples,
			this.mnuSamples,
			this.toolStripSeparator14,
			this.mnuSourceFind,
			this.mnuScrollConvertedCodeToSamePosition,
			this.toolStripSeparator6,
			this.mnuSourceCut,
			this.mnuSourceCopy,
			this.mnuSourcePaste,
			this.mnuSourceUndo
		};
		items3.AddRange(items4);
		this.ctxSourceRightClickMenu.Name = "ctxSourceRightClickMenu";
		this.ctxSourceRightClickMenu.Size = new System.Drawing.Size(326, 320);
		this.mnuSourceConvert.Image = (System.Drawing.Image)componentResourceManager.GetObject("mnuSourceConvert.Image");
		this.mnuSourceConvert.Name = "mnuSourceConvert";
		this.mnuSourceConvert.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S;
		this.mnuSourceConvert.Size = new System.Drawing.Size(325, 22);
		this.mnuSourceConvert.Text = "Con&vert Snippet";
		this.mnuSourceConvert.Click += new System.EventHandler(this.mnuSourceConvert_Click);
		this.mnuSourceInsertFile.Image = (System.Drawing.Image)componentResourceManager.GetObject("mnuSourceInsertFile.Image");
		this.mnuSourceInsertFile.Name = "mnuSourceInsertFile";
		this.mnuSourceInsertFile.Size = new System.Drawing.Size(325, 22);
		this.mnuSourceInsertFile.Text = "&Insert File...";
		this.mnuSourceInsertFile.Click += new System.EventHandler(this.mnuSourceInsertFile_Click);
		this.mnuSourceConvertFromClipboard.Name = "mnuSourceConvertFromClipboard";
		this.mnuSourceConvertFromClipboard.ShortcutKeys = System.Windows.Forms.Keys.F5;
		this.mnuSourceConvertFromClipboard.Size = new System.Drawing.Size(325, 22);
		this.mnuSourceConvertFromClipboard.Text = "Co&nvert from Clipboard";
		this.mnuSourceConvertFromClipboard.Click += new System.EventHandler(this.mnuSourceConvertFromClipboard_Click);
		this.toolStripSeparator12.Name = "toolStripSeparator12";
		this.toolStripSeparator12.Size = new System.Drawing.Size(322, 6);
		this.mnuCancelConversion.Enabled = false;
		this.mnuCancelConversion.Image = (System.Drawing.Image)componentResourceManager.GetObject("mnuCancelConversion.Image");
		this.mnuCancelConversion.Name = "mnuCancelConversion";
		this.mnuCancelConversion.Size = new System.Drawing.Size(325, 22);
		this.mnuCancelConversion.Text = "Cancel the Conversion";
		this.mnuCancelConversion.Click += new System.EventHandler(this.mnuCancelConversion_Click);
		this.toolStripSeparator4.Name = "toolStripSeparator4";
		this.toolStripSeparator4.Size = new System.Drawing.Size(322, 6);
		this.mnuSourceSelectAll.Name = "mnuSourceSelectAll";
		this.mnuSourceSelectAll.Size = new System.Drawing.Size(325, 22);
		this.mnuSourceSelectAll.Text = "Select && Copy &All";
		this.mnuSourceSelectAll.Click += new System.EventHandler(this.mnuSourceSelectAll_Click);
		this.mnuSourceClear.Image = (System.Drawing.Image)componentResourceManager.GetObject("mnuSourceClear.Image");
		this.mnuSourceClear.Name = "mnuSourceClear";
		this.mnuSourceClear.Size = new System.Drawing.Size(325, 22);
		this.mnuSourceClear.Text = "C&lear";
		this.mnuSourceClear.Click += new System.EventHandler(this.mnuSourceClear_Click);
		this.mnuSeparatorBeforeSamples.Name = "mnuSeparatorBeforeSamples";
		this.mnuSeparatorBeforeSamples.Size = new System.Drawing.Size(322, 6);
		System.Windows.Forms.ToolStripItemCollection dropDownItems = this.mnuSamples.DropDownItems;
		System.Windows.Forms.ToolStripItem[] items5 = new System.Windows.Forms.ToolStripItem[]
		{
			this.mnuSamplesHidden
		};
		dropDownItems.AddRange(items5);
		this.mnuSamples.Name = "mnuSamples";
		this.mnuSamples.Size = new System.Drawing.Size(325, 22);
		this.mnuSamples.Text = "&Samples";
		this.mnuSamplesHidden.Name = "mnuSamplesHidden";
		this.mnuSamplesHidden.Size = new System.Drawing.Size(113, 22);
		this.mnuSamplesHidden.Text = "Hidden";
		this.toolStripSeparator14.Name = "toolStripSeparator14";
		this.toolStripSeparator14.Size = new System.Drawing.Size(322, 6);
		this.mnuSourceFind.Image = (System.Drawing.Image)componentResourceManager.GetObject("mnuSourceFind.Image");
		this.mnuSourceFind.Name = "mnuSourceFind";
		this.mnuSourceFind.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.F;
		this.mnuSourceFind.Size = new System.Drawing.Size(325, 22);
		this.mnuSourceFind.Text = "&Find...";
		this.mnuSourceFind.Click += new System.EventHandler(this.mnuSourceFind_Click);
		this.mnuScrollConvertedCodeToSamePosition.Name = "mnuScrollConvertedCodeToSamePosition";
		this.mnuScrollConvertedCodeToSamePosition.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.P;
		this.mnuScrollConvertedCodeToSamePosition.Size = new System.Drawing.Size(325, 22);
		this.mnuScrollConvertedCodeToSamePosition.Text = "Sc&roll Converted Code to Same Position";
		this.mnuScrollConvertedCodeToSamePosition.Click += new System.EventHandler(this.mnuScrollConvertedCodeToSamePosition_Click);
		this.toolStripSeparator6.Name = "toolStripSeparator6";
		this.toolStripSeparator6.Size = new System.Drawing.Size(322, 6);
		this.mnuSourceCut.Image = (System.Drawing.Image)componentResourceManager.GetObject("mnuSourceCut.Image");
		this.mnuSourceCut.Name = "mnuSourceCut";
		this.mnuSourceCut.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.X;
		this.mnuSourceCut.Size = new System.Drawing.Size(325, 22);
		this.mnuSourceCut.Text = "Cu&t";
		this.mnuSourceCut.Click += new System.EventHandler(this.mnuSourceCut_Click);
		this.mnuSourceCopy.Image = (System.Drawing.Image)componentResourceManager.GetObject("mnuSourceCopy.Image");
		this.mnuSourceCopy.Name = "mnuSourceCopy";
		this.mnuSourceCopy.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C;
		this.mnuSourceCopy.Size = new System.Drawing.Size(325, 22);
		this.mnuSourceCopy.Text = "&Copy";
		this.mnuSourceCopy.Click += new System.EventHandler(this.mnuSourceCopy_Click);
		this.mnuSourcePaste.Image = (System.Drawing.Image)componentResourceManager.GetObject("mnuSourcePaste.Image");
		this.mnuSourcePaste.Name = "mnuSourcePaste";
		this.mnuSourcePaste.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.V;
		this.mnuSourcePaste.Size = new System.Drawing.Size(325, 22);
		this.mnuSourcePaste.Text = "&Paste";
		this.mnuSourcePaste.Click += new System.EventHandler(this.mnuSourcePaste_Click);
		this.mnuSourceUndo.Name = "mnuSourceUndo";
		this.mnuSourceUndo.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Z;
		this.mnuSourceUndo.Size = new System.Drawing.Size(325, 22);
		this.mnuSourceUndo.Text = "&Undo";
		this.mnuSourceUndo.Click += new System.EventHandler(this.mnuSourceUndo_Click);
		this.toolTip1.Popup += new System.Windows.Forms.PopupEventHandler(this.toolTip1_Popup);
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
		base.Controls.Add(this.txtTargetCode);
		base.Controls.Add(this.splitter1);
		base.Controls.Add(this.txtSourceCode);
		base.Name = "ctlSnippetConverter";
		base.Size = new System.Drawing.Size(724, 379);
		this.contextMenuStrip3.ResumeLayout(false);
		this.ctxSourceRightClickMenu.ResumeLayout(false);
		base.ResumeLayout(false);
	}
	
	private System.Windows.Forms.RichTextBox txtTargetCode;
	private System.Windows.Forms.ContextMenuStrip contextMenuStrip3;
	private System.Windows.Forms.ToolStripMenuItem mnuTargetSelectAndCopyAllPlain;
	private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
	private System.Windows.Forms.ToolStripMenuItem mnuTargetClear;
	private System.Windows.Forms.ToolStripMenuItem mnuTargetCopyRich;
	private System.Windows.Forms.ToolStripMenuItem mnuTargetCopyPlain;
	private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
	private System.Windows.Forms.ToolStripMenuItem mnuTargetSave;
	private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
	private System.Windows.Forms.ToolStripMenuItem mnuTargetFind;
	private System.Windows.Forms.Splitter splitter1;
	private System.Windows.Forms.RichTextBox txtSourceCode;
	private System.Windows.Forms.ContextMenuStrip ctxSourceRightClickMenu;
	private System.Windows.Forms.ToolStripMenuItem mnuSourceConvert;
	private System.Windows.Forms.ToolStripMenuItem mnuSourceInsertFile;
	private System.Windows.Forms.ToolStripMenuItem mnuSourceConvertFromClipboard;
	private System.Windows.Forms.ToolStripSeparator toolStripSeparator12;
	private System.Windows.Forms.ToolStripMenuItem mnuCancelConversion;
	private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
	private System.Windows.Forms.ToolStripMenuItem mnuSourceSelectAll;
	private System.Windows.Forms.ToolStripMenuItem mnuSourceClear;
	private System.Windows.Forms.ToolStripSeparator mnuSeparatorBeforeSamples;
	private System.Windows.Forms.ToolStripMenuItem mnuSamples;
	private System.Windows.Forms.ToolStripSeparator toolStripSeparator14;
	private System.Windows.Forms.ToolStripMenuItem mnuSourceFind;
	private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
	private System.Windows.Forms.ToolStripMenuItem mnuSourceCut;
	private System.Windows.Forms.ToolStripMenuItem mnuSourceCopy;
	private System.Windows.Forms.ToolStripMenuItem mnuSourcePaste;
	private System.Windows.Forms.ToolStripMenuItem mnuSourceUndo;
	private System.Windows.Forms.ToolStripMenuItem mnuSamplesHidden;
	private System.Windows.Forms.ToolTip toolTip1;
	private System.Windows.Forms.ToolStripMenuItem mnuTargetSelectAndCopyAllRich;
	private System.Windows.Forms.ToolStripMenuItem mnuScrollOriginalCodeToSamePosition;
	private System.Windows.Forms.ToolStripMenuItem mnuScrollConvertedCodeToSamePosition;
}
