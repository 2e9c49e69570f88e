internal partial class ctlConversionOfRegionToJava : System.Windows.Forms.UserControl
{

	/// <summary>
	/// Any stored value other than "comment", including an unset one, selects Remove.
	/// </summary>
	public ctlConversionOfRegionToJava()
	{
		InitializeComponent();

		// Add any initialization after the InitializeComponent() call
		if (CSCONV.gSettings.g_sConversionOfRegionToJava == "comment")
		{
			this.optRegionComment.Checked = true;
		}
		else
		{
			this.optRegionRemove.Checked = true;
		}
	}

	/// <summary>
	/// Writes back only one of the two strings, "comment" or "remove".
	/// </summary>
	public void StoreData()
	{
		if (this.optRegionComment.Checked)
		{
			CSCONV.gSettings.g_sConversionOfRegionToJava = "comment";
		}
		else
		{
			CSCONV.gSettings.g_sConversionOfRegionToJava = "remove";
		}
	}
}
