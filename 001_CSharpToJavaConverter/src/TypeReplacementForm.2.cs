/*
 * Runs a modal dialog that asks for a fully qualified original type name and an optional
 * replacement type name. The constructor fills the controls, calls ShowDialog and, once the dialog
 * closes, returns the outcome through its out parameters. cmdOK_Click checks the input and, only
 * when the input passes, sets isConfirmed and the result fields before closing. Any other way of
 * closing leaves isConfirmed false. The checkbox drives UpdateReplacementControls, which either
 * enables the replacement box or empties and disables it.
 */
using System;
#pragma warning disable 109

using System.Drawing;

using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

class TypeReplacementForm : Form
{

		private List<string> existingTypeNames = new List<string>();
		private string initialOriginalType = "";
		private string resultOriginalType = "";
		private string resultReplacementType = "";
		/// <summary>
		/// Blocks in ShowDialog until the dialog closes; when the dialog is not confirmed, both out
		/// names come back as empty strings.
		/// </summary>
		internal TypeReplacementForm(Form owner, List<string> existingTypes, out bool confirmed, string originalType, string replacementType, out string newOriginalType, out string newReplacementType)
		{
			InitializeComponent();
			existingTypeNames = existingTypes;
			initialOriginalType = originalType;
			txtOriginalType.Text = originalType;
			txtOriginalType.Focus();
			if (replacementType.Length > 0)
			{
				chkReplaceTypeName.Checked = true;
				txtReplacementType.Text = replacementType;
			}
			else
			{
				chkReplaceTypeName.Checked = false;
			}
			// Called directly because assigning Checked its current value raises no
			// CheckedChanged, so the handler alone would not disable the box when the dialog
			// starts unchecked.
			UpdateReplacementControls();
            ShowDialog(owner);
			confirmed = isConfirmed;
			if (isConfirmed)
			{
				newOriginalType = resultOriginalType;
				newReplacementType = resultReplacementType;
				return ;
			}
			newOriginalType = "";
			newReplacementType = "";
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private Button cmdCancel;
		private Button cmdOK;
		private TextBox txtOriginalType;
		private Label lblOriginalType;
		private CheckBox chkReplaceTypeName;
		private TextBox txtReplacementType;
		private Label lblReplacementType;
		private Container components;
		private bool isConfirmed = false;

		private void InitializeComponent()
		{
			cmdCancel = new Button();
			cmdOK = new Button();
			txtOriginalType = new TextBox();
			lblOriginalType = new Label();
			chkReplaceTypeName = new CheckBox();
			txtReplacementType = new TextBox();
			lblReplacementType = new Label();
			SuspendLayout();
			cmdCancel.DialogResult = DialogResult.OK;
			cmdCancel.Location = new Point(313, 127);
			cmdCancel.Name = "cmdCancel";
			cmdCancel.Size = new Size(75, 23);
			cmdCancel.TabIndex = 6;
			cmdCancel.Text = "Cancel";
			cmdCancel.Click += cmdCancel_Click;
			cmdOK.Location = new Point(233, 127);
			cmdOK.Name = "cmdOK";
			cmdOK.Size = new Size(75, 23);
			cmdOK.TabIndex = 5;
			cmdOK.Text = "OK";
			cmdOK.Click += cmdOK_Click;
			txtOriginalType.Location = new Point(9, 24);
			txtOriginalType.Name = "txtOriginalType";
			txtOriginalType.Size = new Size(379, 20);
			txtOriginalType.TabIndex = 1;
			txtOriginalType.Enter += txtOriginalType_Enter;
			lblOriginalType.Location = new Point(9, 8);
			lblOriginalType.Name = "lblOriginalType";
			lblOriginalType.Size = new Size(351, 16);
			lblOriginalType.TabIndex = 0;
			lblOriginalType.Text = "Fully qualified original class:";
			chkReplaceTypeName.AutoSize = true;
			chkReplaceTypeName.Location = new Point(12, 56);
			chkReplaceTypeName.Name = "chkReplaceTypeName";
			chkReplaceTypeName.Size = new Size(177, 17);
			chkReplaceTypeName.TabIndex = 2;
			chkReplaceTypeName.Text = "Replace references to this class";
			chkReplaceTypeName.UseVisualStyleBackColor = true;
			chkReplaceTypeName.CheckedChanged += chkReplaceTypeName_CheckedChanged;
			txtReplacementType.Location = new Point(9, 96);
			txtReplacementType.Name = "txtReplacementType";
			txtReplacementType.Size = new Size(379, 20);
			txtReplacementType.TabIndex = 4;
			lblReplacementType.Location = new Point(9, 80);
			lblReplacementType.Name = "lblReplacementType";
			lblReplacementType.Size = new Size(351, 16);
			lblReplacementType.TabIndex = 3;
			lblReplacementType.Text = "Replacement class:";
			this.AcceptButton = cmdOK;
			AutoScaleBaseSize = new Size(5, 13);
			this.CancelButton = cmdCancel;
			ClientSize = new Size(394, 159);
			Controls.Add(txtReplacementType);
			Controls.Add(lblReplacementType);
			Controls.Add(chkReplaceTypeName);
			Controls.Add(txtOriginalType);
			Controls.Add(lblOriginalType);
			Controls.Add(cmdOK);
			Controls.Add(cmdCancel);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "frmTypeReplacement";
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterScreen;
			Text = "Enter Class";
			ResumeLayout(false);
			PerformLayout();
		}

		private void cmdCancel_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void cmdOK_Click(object sender, EventArgs e)
		{
			string text = txtOriginalType.Text.Trim();
			string text2 = txtReplacementType.Text.Trim();
			if (text.Length == 0)
			{
				MessageBox.Show(this, "Enter an original fully qualified type name.", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				txtOriginalType.Focus();
				return ;
			}
			// A duplicate name is rejected unless it equals the name the dialog opened with. For
			// example, with existing names A.X and A.Y, editing A.X and keeping A.X passes, while
			// changing it to A.Y fails.
			if (existingTypeNames.Contains(text) && text != initialOriginalType)
			{
				MessageBox.Show(this, "You have already entered a type with this name.", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				txtOriginalType.Focus();
				return ;
			}
			if (chkReplaceTypeName.Checked && text2.Length == 0)
			{
				MessageBox.Show(this, "Enter a replacement type name.", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				txtReplacementType.Focus();
				return ;
			}
			isConfirmed = true;
			resultOriginalType = text;
			// This value is empty when the checkbox is off, since UpdateReplacementControls clears
			// the box.
			resultReplacementType = text2;
			Close();
		}

		private void txtOriginalType_Enter(object sender, EventArgs e)
		{
			txtOriginalType.SelectAll();
		}

		private void chkReplaceTypeName_CheckedChanged(object sender, EventArgs e)
		{
			UpdateReplacementControls();
		}

		private void UpdateReplacementControls()
		{
			lblReplacementType.Enabled = chkReplaceTypeName.Checked;
			if (chkReplaceTypeName.Checked)
			{
				txtReplacementType.Enabled = true;
				return ;
			}
			txtReplacementType.Enabled = false;
			txtReplacementType.Text = "";
		}
}
