/*
 * Edits the renaming token in ConversionSettings and whether it is applied as a suffix or a
 * prefix. The constructor loads the current values, ValidateSettings checks the entered token, and
 * SaveSettings stores the trimmed token and the chosen position without checking it again.
 */
using System;
using System.Windows.Forms;

internal class ctlRenamingToken : UserControl {
	public ctlRenamingToken() {
		InitializeComponent();
		txtRenamingToken.Text = ConversionSettings.RenamingToken;
		// The designer checks Suffix by default, so Prefix is set explicitly when the setting says
		// prefix.
		if (ConversionSettings.RenamingTokenIsSuffix) {
			optRenamingSuffix.Checked = true;
		} else {
			optRenamingPrefix.Checked = true;
		}
	}
	protected override void Dispose(bool disposing) {
		if (disposing && components != null) {
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	private GroupBox groupBox3;
	private TextBox txtRenamingToken;
	private RadioButton optRenamingPrefix;
	private RadioButton optRenamingSuffix;
	private System.ComponentModel.IContainer components;

	private void InitializeComponent() {
		groupBox3 = new System.Windows.Forms.GroupBox();
		optRenamingPrefix = new System.Windows.Forms.RadioButton();
		optRenamingSuffix = new System.Windows.Forms.RadioButton();
		txtRenamingToken = new System.Windows.Forms.TextBox();
		groupBox3.SuspendLayout();
		this.SuspendLayout();
		//
		//groupBox3
		//
		groupBox3.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
		groupBox3.Controls.Add(optRenamingPrefix);
		groupBox3.Controls.Add(optRenamingSuffix);
		groupBox3.Controls.Add(txtRenamingToken);
		groupBox3.Location = new System.Drawing.Point(3, 3);
		groupBox3.Name = "groupBox3";
		groupBox3.Size = new System.Drawing.Size(294, 54);
		groupBox3.TabIndex = 3;
		groupBox3.TabStop = false;
		groupBox3.Text = "Renaming Token";
		//
		//optRenamingPrefix
		//
		optRenamingPrefix.Location = new System.Drawing.Point(213, 21);
		optRenamingPrefix.Name = "optRenamingPrefix";
		optRenamingPrefix.Size = new System.Drawing.Size(74, 21);
		optRenamingPrefix.TabIndex = 2;
		optRenamingPrefix.Text = "Prefix";
		//
		//optRenamingSuffix
		//
		optRenamingSuffix.Checked = true;
		optRenamingSuffix.Location = new System.Drawing.Point(138, 21);
		optRenamingSuffix.Name = "optRenamingSuffix";
		optRenamingSuffix.Size = new System.Drawing.Size(69, 21);
		optRenamingSuffix.TabIndex = 1;
		optRenamingSuffix.TabStop = true;
		optRenamingSuffix.Text = "Suffix";
		//
		//txtRenamingToken
		//
		txtRenamingToken.Location = new System.Drawing.Point(22, 23);
		txtRenamingToken.Name = "txtRenamingToken";
		txtRenamingToken.Size = new System.Drawing.Size(86, 20);
		txtRenamingToken.TabIndex = 0;
		//
		//ctlRenamingToken
		//
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
		this.Controls.Add(groupBox3);
		this.Name = "ctlRenamingToken";
		this.Size = new System.Drawing.Size(300, 60);
		groupBox3.ResumeLayout(false);
		groupBox3.PerformLayout();
		this.ResumeLayout(false);

	}

	public bool ValidateSettings() {
		// The trimmed text must be non-empty and pass IdentifierHelper.IsValidIdentifier. On
		// failure the user is warned, the box gets focus and false is returned.
		if (txtRenamingToken.Text.Trim().Length == 0 || !IdentifierHelper.IsValidIdentifier(txtRenamingToken.Text.Trim())) {
			MessageBox.Show(this, "Enter a renaming token identifier", Application.ProductName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
			txtRenamingToken.Focus();
			return false;
		}

		return true;
	}

	public void SaveSettings() {
		ConversionSettings.RenamingToken = txtRenamingToken.Text.Trim();
		// Prefix mode is stored only indirectly, as Suffix being unchecked.
		ConversionSettings.RenamingTokenIsSuffix = optRenamingSuffix.Checked;
	}
}
