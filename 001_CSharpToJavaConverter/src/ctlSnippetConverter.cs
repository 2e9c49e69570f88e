/*
 * Hosts a two-pane editor: the user types or pastes code on the left, and converted output is
 * shown read-only on the right. The control does no conversion itself; it raises btnConvertClicked
 * and related events for its owner, and the owner writes the result back through
 * txtTargetCodeText. Initialize must be called first, because it stores the main form and
 * subscribes to that form's shortcut events, and most handlers do nothing until it has run. While
 * a conversion runs, the owner sets ProgressStatus. After the output changes, cutCopyEnableStatus
 * brings the output menus and the main form's Save and Select All items in line with whether the
 * output is blank.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
internal partial class ctlSnippetConverter : UserControl

{
	/// <summary>
	/// Set only by Initialize; until then most public methods and menu handlers return without
	/// acting.
	/// </summary>
	private bool _initialized;
	private frmAppMain _frmAppMain;
	/// <summary>
	/// Passed to CommonUtility.SaveResultsHelper when the output is saved.
	/// </summary>
	private bool _selectionInitialized;
	public ctlSnippetConverter()
	{
		this.InitializeComponent();
		// The designer adds this placeholder item to the Samples submenu; hiding it leaves only
		// the entries added later through AddSampleSnippet and AddSampleSnippets.
		this.mnuSamplesHidden.Visible = false;
	}
	
	/// <summary>
	/// Runs the main overload, then always sets _selectionInitialized to true. It hides the Samples
	/// menu and the plain-text copy items, and drops "Rich" from the remaining copy captions.
	/// </summary>
	public void Initialize(frmAppMain frmMainIn, bool selectionInitialized)
	{
		this.Initialize(frmMainIn);
		this._selectionInitialized = true;
		this.mnuSeparatorBeforeSamples.Visible = false;
		this.mnuSamples.Visible = false;
		this.mnuTargetCopyPlain.Visible = false;
		this.mnuTargetSelectAndCopyAllPlain.Visible = false;
		this.mnuTargetSelectAndCopyAllRich.Text = "Select && Copy &All";
		this.mnuTargetCopyRich.Text = "&Copy Selected Text";
	}
	
	
	/// <summary>
	/// Every call adds another subscription to each event, so calling it twice would run each
	/// handler twice per shortcut. Save is wired to the main form only for non-CPlusCode targets;
	/// for CPlusCode, mnuTargetSave_Click raises mnuSaveTriggered instead.
	/// </summary>
	public void Initialize(frmAppMain frmMainIn)
	{
		this._initialized = true;
		this._frmAppMain = frmMainIn;
		this._frmAppMain.CopyTriggered += this.copy;
		this._frmAppMain.CutTriggered += this.cut;
		this._frmAppMain.ShortcutF3Triggered += this.continueFinding;
		this._frmAppMain.ShortcutF4Triggered += this.findInActiveBox;
		this._frmAppMain.PasteTriggered += this.PasteText;
		this._frmAppMain.SelectAllTriggered += this.txtTargetSelectAll;
		this._frmAppMain.UndoTriggered += this.undo;
		if (ConverterInfo.TargetLanguage != LanguageConversionTarget.CPlusCode)
		{
			this._frmAppMain.SaveHumanCodeTriggered += this.save;
		}
	}
	
	protected override void Dispose(bool disposing)
	{
		if (disposing && this.components != null)
		{
			this.components.Dispose();
		}
		base.Dispose(disposing);
	}
	
	/// <summary>
	/// true means idle: Convert is enabled, Cancel is disabled and the wait cursor is off; false
	/// means the reverse. DoEvents processes pending messages so the menu and cursor change takes
	/// effect at once.
	/// </summary>
	public bool ProgressStatus
	{
		set
		{
			this.mnuSourceConvert.Enabled = value;
			this.mnuCancelConversion.Enabled = !value;
			this.txtSourceCode.UseWaitCursor = !value;
			Application.DoEvents();
		}
	}
	public event ParametrizedDelegate btnConvertClicked;
	public event ParametrizedDelegate mnuSelectAllSourceCode;
	public event ParametrizedDelegate mnuSaveTriggered;
	public event ParametrizedMethod sampleSelected;
	/// <summary>
	/// The Sample is read from the item's Tag, which AddSampleSnippet and AddSampleSnippets set
	/// when they create the item.
	/// </summary>
	private void sample_Click(object sender, EventArgs e)
	{
		if (this.sampleSelected != null)
		{
			this.sampleSelected((Sample)((ToolStripItem)sender).Tag);
		}
	}
	public void AddSampleSnippet(string name, Sample sample)
	{
		ToolStripItem toolStripItem = this.mnuSamples.DropDownItems.Add(name, null, new EventHandler(this.sample_Click));
		toolStripItem.Tag = sample;
	}
	
	/// <summary>
	/// Builds a submenu named name that has no click handler of its own, with one clickable child
	/// per dictionary entry. The cast relies on the drop-down creating menu items for text entries.
	/// </summary>
	public void AddSampleSnippets(string name, Dictionary<string, Sample> samples)
	{
		ToolStripItem toolStripItem = this.mnuSamples.DropDownItems.Add(name, null, null);
		foreach (KeyValuePair<string, Sample> current in samples)
		{
			ToolStripItem toolStripItem2 = ((ToolStripMenuItem)toolStripItem).DropDownItems.Add(current.Key, null, new EventHandler(this.sample_Click));
			toolStripItem2.Tag = current.Value;
		}
	}
	
	private void txtSourceCode_Enter(object sender, EventArgs e)
	{
		if (!this._initialized)
		{
			return;
		}
		CodeSearch.SearchWindow = this.txtSourceCode;
	}
	
	/// <summary>
	/// Clearing the source selection matters because copy() prefers a source selection; without
	/// this, a shortcut copy made while in the output pane could copy stale source text.
	/// </summary>
	private void txtTargetCode_Enter(object sender, EventArgs e)
	{
		if (!this._initialized)
		{
			return;
		}
		this.txtSourceCode.SelectionLength = 0;
		CodeSearch.SearchWindow = this.txtTargetCode;
	}
	
	private void txtSourceCode_Click(object sender, EventArgs e)
	{
	}
	
	private void txtTargetCode_Click(object sender, EventArgs e)
	{
	}
	
	private void mnuSourceConvert_Click(object sender, EventArgs e)
	{
		if (!this._initialized)
		{
			return;
		}
		if (this.btnConvertClicked != null)
		{
			this.btnConvertClicked();
		}
	}
	
	private void mnuSourceInsertFile_Click(object sender, EventArgs e)
	{
		if (!this._initialized)
		{
			return;
		}
		if (this.mnuSelectAllSourceCode != null)
		{
			this.mnuSelectAllSourceCode();
		}
	}
	
	/// <summary>
	/// Clears both panes and refreshes menu state, which disables the output items because the
	/// output is now empty. It then pastes, and asks for a conversion only if the paste produced
	/// text.
	/// </summary>
	private void mnuSourceConvertFromClipboard_Click(object sender, EventArgs e)
	{
		if (!this._initialized)
		{
			return;
		}
		this.txtTargetCode.Clear();
		this.cutCopyEnableStatus();
		this.txtSourceCode.Clear();
		this.PasteText();
		if (this.txtSourceCode.Text.Length > 0 && this.btnConvertClicked != null)
		{
			this.btnConvertClicked();
		}
	}
	
	/// <summary>
	/// No _initialized guard here; it only sets the shared flag, and stopping the work is left to
	/// whatever reads App.CancelRequested.
	/// </summary>
	private void mnuCancelConversion_Click(object sender, EventArgs e)
	{
		App.CancelRequested = true;
	}
	
	private void mnuSourceSelectAll_Click(object sender, EventArgs e)
	{
		if (!this._initialized)
		{
			return;
		}
		this.txtSourceCode.Focus();
		this.txtSourceCode.SelectAll();
		this.txtSourceCode.Copy();
	}
	
	private void mnuSourceClear_Click(object sender, EventArgs e)
	{
		if (!this._initialized)
		{
			return;
		}
		this.txtSourceCode.Clear();
		this.txtSourceCode.Focus();
	}
	
	private void mnuSourceFind_Click(object sender, EventArgs e)
	{
		if (!this._initialized)
		{
			return;
		}
		this.find(this.txtSourceCode);
	}
	
	private void mnuSourceCut_Click(object sender, EventArgs e)
	{
		if (!this._initialized)
		{
			return;
		}
		this.cut();
	}
	
	public void cut()
	{
		if (!this._initialized)
		{
			return;
		}
		this.txtSourceCode.Cut();
	}
	
	/// <summary>
	/// Copies the source selection if there is one, otherwise the output selection, and does
	/// nothing when neither pane has a selection.
	/// </summary>
	public void copy()
	{
		if (!this._initialized)
		{
			return;
		}
		if (this.txtSourceCode.SelectionLength > 0)
		{
			this.txtSourceCode.Copy();
			return;
		}
		if (this.txtTargetCode.SelectionLength > 0)
		{
			this.txtTargetCode.Copy();
		}
	}
	
	private void mnuSourceCopy_Click(object sender, EventArgs e)
	{
		if (!this._initialized)
		{
			return;
		}
		this.txtSourceCode.Copy();
	}
	
	private void mnuSourcePaste_Click(object sender, EventArgs e)
	{
		if (!this._initialized)
		{
			return;
		}
		this.PasteText();
	}
	
	public void PasteText()
	{
		if (!this._initialized)
		{
			return;
		}
		// Pasting as Unicode text brings in only the characters, not any rich formatting held on
		// the clipboard.
		DataFormats.Format format = DataFormats.GetFormat(DataFormats.UnicodeText);
		this.txtSourceCode.Paste(format);
	}
	
	private void mnuSourceUndo_Click(object sender, EventArgs e)
	{
		if (!this._initialized)
		{
			return;
		}
		this.txtSourceCode.Undo();
	}
	
	public void undo()
	{
		if (!this._initialized)
		{
			return;
		}
		this.txtSourceCode.Undo();
	}
	
	public void ClearAll()
	{
		if (!this._initialized)
		{
			return;
		}
		this.txtTargetCode.Clear();
		this.txtSourceCode.Clear();
	}
	
	public void ClearTarget()
	{
		this.txtTargetCode.Clear();
	}
	private void mnuTargetSelectAndCopyAllRich_Click(object sender, EventArgs e)
	{
		if (!this._initialized)
		{
			return;
		}
		this.txtTargetSelectAll();
	}
	
	public void focusOnSource()
	{
		if (!this._initialized)
		{
			return;
		}
		this.txtSourceCode.Focus();
	}
	
	public void txtTargetSelectAll()
	{
		if (!this._initialized)
		{
			return;
		}
		this.txtTargetCode.SelectAll();
		this.txtTargetCode.Copy();
	}
	
	private void mnuTargetSelectAndCopyAllPlain_Click(object sender, EventArgs e)
	{
		if (!this._initialized)
		{
			return;
		}
		this.txtTargetCode.SelectAll();
		// RichTextBox.Text separates lines with '\n' alone, so each one is replaced with
		// StringConstants.NewLine before the text goes to the clipboard.
		Clipboard.SetDataObject(this.txtTargetCode.Text.Replace('\n'.ToString(), StringConstants.NewLine));
	}
	
	private void mnuTargetClear_Click(object sender, EventArgs e)
	{
		if (!this._initialized)
		{
			return;
		}
		this.txtTargetCode.Clear();
		this.cutCopyEnableStatus();
	}
	
	private void mnuTargetCopyRich_Click(object sender, EventArgs e)
	{
		if (!this._initialized)
		{
			return;
		}
		this.txtTargetCode.Copy();
	}
	
	private void mnuTargetCopyPlain_Click(object sender, EventArgs e)
	{
		if (!this._initialized)
		{
			return;
		}
		Clipboard.SetDataObject(this.txtTargetCode.SelectedText.Replace('\n'.ToString(), StringConstants.NewLine));
	}
	
	private void mnuTargetSave_Click(object sender, EventArgs e)
	{
		if (!this._initialized)
		{
			return;
		}
		// For CPlusCode the owner handles saving when it subscribes to mnuSaveTriggered; in every
		// other case, this control saves the output text itself.
		if (ConverterInfo.TargetLanguage == LanguageConversionTarget.CPlusCode && this.mnuSaveTriggered != null)
		{
			this.mnuSaveTriggered();
			return;
		}
		this.save();
	}
	
	private void mnuTargetFind_Click(object sender, EventArgs e)
	{
		if (!this._initialized)
		{
			return;
		}
		this.find(this.txtTargetCode);
	}
	
	public void save()
	{
		if (!this._initialized)
		{
			return;
		}
		CommonUtility.SaveResultsHelper("", this.txtTargetCode.Text, this._selectionInitialized);
	}
	
	/// <summary>
	/// Passing null makes find() pick whichever pane has focus.
	/// </summary>
	public void findInActiveBox()
	{
		if (!this._initialized)
		{
			return;
		}
		this.find(null);
	}
	
	public void continueFinding()
	{
		if (!this._initialized)
		{
			return;
		}
		// F3 repeats the last search only after a search term has been entered.
		if (CodeSearch.SearchTerm.Length > 0)
		{
			CodeSearch.FindAgain();
		}
	}
	
	private void find(RichTextBox txtToFindIn)
	{
		if (!this._initialized)
		{
			return;
		}
		RichTextBox richTextBox;
		// With no box given, the source pane is searched only if it has focus; every other case,
		// including no focus at all, falls back to the output pane.
		if (txtToFindIn == null)
		{
			if (this.txtSourceCode.Focused)
			{
				richTextBox = this.txtSourceCode;
			}
			else
			{
				richTextBox = this.txtTargetCode;
			}
		}
		else
		{
			richTextBox = txtToFindIn;
		}
		CodeSectionType contentType;
		if (richTextBox == this.txtSourceCode)
		{
			contentType = CodeSectionType.OriginalCode;
		}
		else
		{
			contentType = CodeSectionType.ConvertedCode;
		}
		CodeSearch.ShowFindDialog(richTextBox, contentType);
		// Lets the main form enable Find Next once a search has started.
		this._frmAppMain.EnableFindNext();
	}
	
	private void mnuScrollOriginalCodeToSamePosition_Click(object sender, EventArgs e)
	{
		this.scrollToSamePosition(this.txtTargetCode, this.txtSourceCode);
	}
	
	private void mnuScrollConvertedCodeToSamePosition_Click(object sender, EventArgs e)
	{
		this.scrollToSamePosition(this.txtSourceCode, this.txtTargetCode);
	}
	
	/// <summary>
	/// Maps the caret by its fraction through the text. For example, a caret at 250 in a
	/// 1000-character source gives 0.25, which lands at Floor(0.25 × 800) = 200 in an 800-character
	/// output. It does nothing if either box is empty, which also avoids dividing by zero.
	/// </summary>
	private void scrollToSamePosition(RichTextBox txtFromBox, RichTextBox txtToBox)
	{
		if (!this._initialized)
		{
			return;
		}
		if (txtFromBox.Text.Length > 0 && txtToBox.Text.Length > 0)
		{
			double num = (double)txtFromBox.SelectionStart / (double)txtFromBox.Text.Length;
			txtToBox.SelectionStart = (int)Math.Floor(num * (double)txtToBox.Text.Length);
			txtToBox.Focus();
			txtToBox.ScrollToCaret();
		}
	}
	
	public string txtSourceCodeText
	{
		get
		{
			return this.txtSourceCode.Text;
		}
		set
		{
			this.txtSourceCode.Text = value;
			// The caret is moved to the start so a newly loaded text shows from its top; an empty
			// value skips this step.
			if (value.Length > 0)
			{
				this.txtSourceCode.SelectionStart = 0;
			}
		}
	}
	
	public RichTextBox txtSourceCodeRichTextBox
	{
		get
		{
			return this.txtSourceCode;
		}
	}
	
	public string txtTargetCodeText
	{
		get
		{
			return this.txtTargetCode.Text;
		}
		set
		{
			this.txtTargetCode.Text = value;
		}
	}
	
	public RichTextBox txtTargetCodeRichTextBox
	{
		get
		{
			return this.txtTargetCode;
		}
	}
	
	public void loadSplitterPosition()
	{
		if (!this._initialized)
		{
			return;
		}
		// Reads the saved width, using the current width as the default. The value is applied only
		// if it leaves more than 100 pixels of the control for the splitter and output. For
		// example, at a control width of 724, a saved 650 is ignored because it is not under 624,
		// while a saved 400 is applied.
		int num = ConversionUtilities.ToInt(TorbeLio.GetUserValue("Source Pane Width", this.txtSourceCode.Width.ToString()));
		if (num < this.Width - 100)
		{
			this.txtSourceCode.Width = num;
		}
	}
	
	public void saveSplitterPosition()
	{
		if (!this._initialized)
		{
			return;
		}
		TorbeLio.SetUserValue("Source Pane Width", this.txtSourceCode.Width.ToString());
	}
	
	public void cutCopyEnableStatus()
	{
		if (!this._initialized)
		{
			return;
		}
		// Output that is only whitespace counts as empty. The source pane's "scroll to same
		// position" item is also tied to the output, because the scroll needs text in both panes.
		bool flag = this.txtTargetCode.Text.Trim().Length > 0;
		this.mnuTargetSave.Enabled = flag;
		this._frmAppMain.SetSaveEnabled(flag);
		this.mnuTargetSelectAndCopyAllRich.Enabled = flag;
		this.mnuTargetSelectAndCopyAllPlain.Enabled = flag;
		this._frmAppMain.SetSelectAllConvertedCodeEnabled(flag);
		this.mnuTargetCopyRich.Enabled = flag;
		this.mnuTargetCopyPlain.Enabled = flag;
		this.mnuTargetClear.Enabled = flag;
		this.mnuTargetFind.Enabled = flag;
		this.mnuScrollOriginalCodeToSamePosition.Enabled = flag;
		this.mnuScrollConvertedCodeToSamePosition.Enabled = flag;
	}
	
	private void toolTip1_Popup(object sender, PopupEventArgs e)
	{
		// Tooltips are suppressed for both panes once the source pane has any text, so they appear
		// only while it is empty.
		if (this.txtSourceCode.Text.Length > 0)
		{
			e.Cancel = true;
		}
	}
}
