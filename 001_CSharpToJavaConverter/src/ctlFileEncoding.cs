/*
 * Shows and saves the default output encoding: UTF-8 with an optional byte order mark, codepage
 * 1252, or any codepage typed into a five-digit masked box. LoadControl maps the stored
 * UserSettings value onto the options, and SaveFileEncoding writes the choice back.
 */
using System;
using System.Windows.Forms;
using System.Text;

internal partial class ctlFileEncoding : UserControl
{
	public ctlFileEncoding()
	{
		InitializeComponent();
	}
	
	public void LoadControl()
	{
		switch (UserSettings.DefaultOutputEncoding) {
			case 65001:
				optUTF8.Checked = true;
				mskCodepage.Enabled = false;
				chkIncludeBOMForUTF8.Checked = UserSettings.IncludeBOMForUTF8Output;
				break;
			
			case 1252:
				optWesternEuropean.Checked = true;
				mskCodepage.Enabled = false;
			
				// Choosing 1252, here or on save, leaves the stored BOM setting unchanged.
				chkIncludeBOMForUTF8.Enabled = false;
				break;
			default:
				optOther.Checked = true;
				mskCodepage.Text = UserSettings.DefaultOutputEncoding.ToString();
				chkIncludeBOMForUTF8.Enabled = false;
				break;
		}
	}
	
	
	//return true if saved, false if there was an error, return true also if there was no change
	public bool SaveFileEncoding()
	{
		if (optUTF8.Checked) {
			UserSettings.DefaultOutputEncoding = 65001;
			UserSettings.IncludeBOMForUTF8Output = chkIncludeBOMForUTF8.Checked;
			return true;
		} else if (optWesternEuropean.Checked) {
			UserSettings.DefaultOutputEncoding = 1252;
			return true;
		} else if (mskCodepage.Text.Length > 0) {
			int desiredEncoding = 0;
			desiredEncoding = ConversionUtilities.ToInt(mskCodepage.Text);
		
			// The value must lie between 1 and 65534, and GetEncoding must accept it without
			// throwing; 437 is stored, while 0 or an unsupported number falls through to the
			// warning.
			if (desiredEncoding > 0 & desiredEncoding < ushort.MaxValue)  {//65,535
				Encoding enc = null;
				//see if the encoding is valid
				try {
					enc = System.Text.Encoding.GetEncoding(desiredEncoding);
					if (enc != null) {
						UserSettings.DefaultOutputEncoding = desiredEncoding;
						return true;
					}
				} catch {
					//do nothing
				}

			}
		}
		
		// Reached when Other has an empty or rejected value; false tells the caller nothing was
		// saved.
		MessageBox.Show("The encoding entered is not a valid code page.", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
		mskCodepage.Focus();
		return false;		
	}
	
	private void optDefOther_CheckedChanged(System.Object sender, System.EventArgs e)
	{
		mskCodepage.Enabled = optOther.Checked;
	}
	
	private void optUTF8_CheckedChanged(System.Object sender, System.EventArgs e)
	{
		chkIncludeBOMForUTF8.Enabled = optUTF8.Checked;
		
		if (optUTF8.Checked) {
			// Re-selecting UTF-8 restores the stored BOM value, which drops any unsaved tick.
			chkIncludeBOMForUTF8.Checked = UserSettings.IncludeBOMForUTF8Output;
		}
	}
}
