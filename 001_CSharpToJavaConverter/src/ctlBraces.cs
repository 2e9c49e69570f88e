internal partial class ctlBraces : System.Windows.Forms.UserControl
{

	/// <summary>
	/// Set to true during construction so that the CheckedChanged handlers, which fire as the
	/// controls are loaded from settings, do not rebuild the preview once per control.
	/// lof_UpdateScheme returns at once while this is set.
	/// </summary>
	private bool dontUpdate;

	public ctlBraces()
	{
		InitializeComponent();
		// Raised only after InitializeComponent has wired the handlers, so setting Checked below
		// fires them but they are ignored.
		this.dontUpdate = true;

		// Add any initialization after the InitializeComponent() call
		this.optOpeningBracesOnSameLine.Checked = !CSCONV.gSettings.g_bCSBraceOpenPositionIsNextLine;
		this.optOpeningBracesOnSeparateLine.Checked = CSCONV.gSettings.g_bCSBraceOpenPositionIsNextLine;
		this.chkIndentBraces.Checked = CSCONV.gSettings.g_bCSIndentBrace;
		this.chkPlaceElseAndCatchOnSameLineAsClosingBrace.Checked = CSCONV.gSettings.C_bCSBracePlaceElseAndCatchOnSameLineAsClosingBrace;
		this.chkPlaceWhileOnSameLineAsClosingBrace.Checked = CSCONV.gSettings.g_bCSBracePlaceWhileOnSameLineAsClosingBrace;
		this.chkIncludeBracesForSingleStatementBlocks.Checked = CSCONV.gSettings.C_bCSBraceIncludeInSingleStatementBlocks;

		// Cleared once every control holds its stored value, so the single call below builds the
		// preview from the complete state.
		this.dontUpdate = false;

		lof_UpdateScheme();
	}

	//Overrides dispose to clean up the component list.
	protected override void Dispose(bool disposing)
	{
		if (disposing)
		{
			if (components != null)
			{
				components.Dispose();
			}
		}
		base.Dispose(disposing);
	}

	public void SetTitle(string s)
	{
		this.grpTitle.Text = s;
	}

	/// <summary>
	/// Copies the control states back into the shared settings that the constructor read, so edits
	/// reach the settings only when the host calls this. The next-line setting comes from the
	/// separate-line radio button.
	/// </summary>
	public void StoreData()
	{
		CSCONV.gSettings.g_bCSBraceOpenPositionIsNextLine = this.optOpeningBracesOnSeparateLine.Checked;
		CSCONV.gSettings.g_bCSIndentBrace = this.chkIndentBraces.Checked;
		CSCONV.gSettings.C_bCSBracePlaceElseAndCatchOnSameLineAsClosingBrace = this.chkPlaceElseAndCatchOnSameLineAsClosingBrace.Checked;
		CSCONV.gSettings.g_bCSBracePlaceWhileOnSameLineAsClosingBrace = this.chkPlaceWhileOnSameLineAsClosingBrace.Checked;
		CSCONV.gSettings.C_bCSBraceIncludeInSingleStatementBlocks = this.chkIncludeBracesForSingleStatementBlocks.Checked;
	}

	/// <summary>
	/// Both radio buttons raise CheckedChanged on a switch, one clearing and one setting; the
	/// Checked test means only the newly selected one rebuilds the preview.
	/// </summary>
	private void optOpeningBracesOnSameLine_CheckedChanged(object eventSender, System.EventArgs eventArgs)
	{
		if (this.optOpeningBracesOnSameLine.Checked)
		{
			lof_UpdateScheme();
		}
	}

	private void optOpeningBracesOnSeparateLine_CheckedChanged(object eventSender, System.EventArgs eventArgs)
	{
		if (this.optOpeningBracesOnSeparateLine.Checked)
		{
			lof_UpdateScheme();
		}
	}

	private void chkIndentBraces_CheckedChanged(object eventSender, System.EventArgs eventArgs)
	{
		lof_UpdateScheme();
	}

	private void chkIncludeBracesForSingleStatementBlocks_CheckedChanged(object eventSender, System.EventArgs eventArgs)
	{
		lof_UpdateScheme();
	}

	private void chkPlaceElseAndCatchOnSameLineAsClosingBrace_CheckedChanged(object eventSender, System.EventArgs eventArgs)
	{
		lof_UpdateScheme();
	}

	/// <summary>
	/// When single-statement braces are enabled, the settings object writes the sample into the
	/// text box from the indent, same-line and else/catch flags. Otherwise a fixed brace-less if
	/// sample is shown.
	/// </summary>
	private void lof_UpdateScheme()
	{
		if (this.dontUpdate)
		{
			return;
		}

		if (this.chkIncludeBracesForSingleStatementBlocks.Checked)
		{
			CSCONV.gSettings.UpdateBracesScheme(this.chkIndentBraces.Checked, this.optOpeningBracesOnSameLine.Checked, this.chkPlaceElseAndCatchOnSameLineAsClosingBrace.Checked, this.txtBracesScheme);
		}
		else
		{
			this.txtBracesScheme.Text = "if (Test)" + StringFunctions.NewLine + "\t...";
		}
	}

}
