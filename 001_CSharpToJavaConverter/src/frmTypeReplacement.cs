/*
 * A modal dialog that edits one type replacement: an original fully qualified type and an optional
 * replacement type. The constructor fills the controls, blocks in ShowDialog, then returns through
 * out parameters. These give whether OK passed validation, plus the trimmed and normalized texts,
 * or empty strings otherwise. cmdOK_Click runs its checks in order and stops at the first failure,
 * showing a message and focusing the box at fault. Only a full pass sets okClicked and the fields
 * the constructor reads after the dialog closes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

class frmTypeReplacement : Form
{
	bool okClicked;
	/// <summary>
	/// Type names already entered; OK checks new names against these for duplicates.
	/// </summary>
	List<string> types = new List<string>();
	/// <summary>
	/// The name being edited, which the duplicate check exempts so it can be saved unchanged.
	/// </summary>
	string originalFullyQualifiedType = "";
	string originalType = "";
	string replacementType = "";

	internal frmTypeReplacement(Form owner, List<string> types, out bool confirmed, string originalFullyQualifiedType, string replacementType, out string originalType, out string replacementTypeName)
	{
		InitializeComponent();

		this.types = types;
		this.originalFullyQualifiedType = originalFullyQualifiedType;
		this.txtOriginalType.Text = originalFullyQualifiedType;
		if (replacementType.Length > 0)
		{
			this.chkReplaceTypeName.Checked = true;
			this.txtReplacementType.Text = replacementType;
		}
		else
			this.chkReplaceTypeName.Checked = false;
		// Called explicitly because an unchecked box fires no CheckedChanged, which would leave
		// the replacement box enabled.
		this.SetReplacementTypeEnabledState();

		this.ShowDialog(owner);

		// okClicked is set only by a successful cmdOK_Click, so Cancel, Escape or the close box
		// all give confirmed false and empty strings.
		confirmed = this.okClicked;
		if (this.okClicked)
		{
			originalType = this.originalType;
			replacementTypeName = this.replacementType;
		}
		else
		{
			originalType = "";
			replacementTypeName = "";
		}
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && (components != null))
			components.Dispose();
		base.Dispose(disposing);
	}

	void InitializeComponent()
	{
		this.cmdCancel = new Button();
		this.cmdOK = new Button();
		this.txtOriginalType = new TextBox();
		this.lblOriginalType = new Label();
		this.chkReplaceTypeName = new CheckBox();
		this.txtReplacementType = new TextBox();
		this.lblReplacementType = new Label();
		this.SuspendLayout();
		// 
		// cmdCancel
		// 
		this.cmdCancel.Location = new System.Drawing.Point(313, 127);
		this.cmdCancel.Name = "cmdCancel";
		this.cmdCancel.Size = new System.Drawing.Size(75, 23);
		this.cmdCancel.TabIndex = 6;
		this.cmdCancel.Text = "Cancel";
		this.cmdCancel.UseVisualStyleBackColor = true;
		this.cmdCancel.Click += new System.EventHandler(this.cancel_Click);
		// 
		// cmdOK
		// 
		this.cmdOK.Location = new System.Drawing.Point(233, 127);
		this.cmdOK.Name = "cmdOK";
		this.cmdOK.Size = new System.Drawing.Size(75, 23);
		this.cmdOK.TabIndex = 5;
		this.cmdOK.Text = "OK";
		this.cmdOK.UseVisualStyleBackColor = true;
		this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
		// 
		// txtOriginalType
		// 
		this.txtOriginalType.Location = new System.Drawing.Point(9, 24);
		this.txtOriginalType.Name = "txtOriginalType";
		this.txtOriginalType.Size = new System.Drawing.Size(379, 20);
		this.txtOriginalType.TabIndex = 1;
		// 
		// lblOriginalType
		// 
		this.lblOriginalType.Location = new System.Drawing.Point(9, 8);
		this.lblOriginalType.Name = "lblOriginalType";
		this.lblOriginalType.Size = new System.Drawing.Size(351, 16);
		this.lblOriginalType.TabIndex = 0;
		this.lblOriginalType.Text = "&Fully qualified original type:";
		// 
		// chkReplaceTypeName
		// 
		this.chkReplaceTypeName.AutoSize = true;
		this.chkReplaceTypeName.Location = new System.Drawing.Point(12, 56);
		this.chkReplaceTypeName.Name = "chkReplaceTypeName";
		this.chkReplaceTypeName.Size = new System.Drawing.Size(173, 17);
		this.chkReplaceTypeName.TabIndex = 2;
		this.chkReplaceTypeName.Text = "Replace references to this &type";
		this.chkReplaceTypeName.UseVisualStyleBackColor = true;
		this.chkReplaceTypeName.CheckedChanged += new System.EventHandler(this.chkReplaceTypeName_CheckedChanged);
		// 
		// txtReplacementType
		// 
		this.txtReplacementType.Location = new System.Drawing.Point(9, 96);
		this.txtReplacementType.Name = "txtReplacementType";
		this.txtReplacementType.Size = new System.Drawing.Size(379, 20);
		this.txtReplacementType.TabIndex = 4;
		// 
		// lblReplacementType
		// 
		this.lblReplacementType.Location = new System.Drawing.Point(9, 80);
		this.lblReplacementType.Name = "lblReplacementType";
		this.lblReplacementType.Size = new System.Drawing.Size(351, 16);
		this.lblReplacementType.TabIndex = 3;
		this.lblReplacementType.Text = "&Replacement type:";
		// 
		// frmTypeReplacement
		// 
		this.AcceptButton = this.cmdOK;
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
		this.BackColor = System.Drawing.SystemColors.Control;
		this.CancelButton = this.cmdCancel;
		this.ClientSize = new System.Drawing.Size(394, 159);
		this.Controls.Add(this.txtReplacementType);
		this.Controls.Add(this.lblReplacementType);
		this.Controls.Add(this.chkReplaceTypeName);
		this.Controls.Add(this.txtOriginalType);
		this.Controls.Add(this.lblOriginalType);
		this.Controls.Add(this.cmdOK);
		this.Controls.Add(this.cmdCancel);
		this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
		this.MaximizeBox = false;
		this.MinimizeBox = false;
		this.Name = "frmTypeReplacement";
		this.ShowInTaskbar = false;
		this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
		this.Text = "Type Replacement";
		this.ResumeLayout(false);
		this.PerformLayout();
	}

	void cancel_Click(object sender, EventArgs e)
	{
		this.Close();
	}

	void cmdOK_Click(object sender, EventArgs e)
	{
		string originalTypeToValidate = this.txtOriginalType.Text.Trim();
		string replacementTypeToValidate = this.txtReplacementType.Text.Trim();

		if (originalTypeToValidate.Length == 0)
		{
			AppUI.DisplayMessageBox(this, "Enter an original fully qualified type name.");
			this.txtOriginalType.Focus();
			return;
		}

		// Rejects a name already in types unless it equals the name being edited; reopening "A.B"
		// and pressing OK unchanged passes.
		if (types.Contains(originalTypeToValidate) && originalTypeToValidate != originalFullyQualifiedType)
		{
			AppUI.DisplayMessageBox(this, "You have already entered a type with this name.");
			this.txtOriginalType.Focus();
			return;
		}

		if (this.chkReplaceTypeName.Checked && replacementTypeToValidate.Length == 0)
		{
			AppUI.DisplayMessageBox(this, "Enter a replacement type name.");
			this.txtReplacementType.Focus();
			return;
		}

		// Generic syntax must fit the language: VB uses round brackets, so "List<T>" fails under
		// VB and "List(Of T)" fails otherwise. The original is checked against
		// GeneralTargetLanguage, and the replacement below against TargetLanguage.
		if (TargetLanguages.GeneralTargetLanguage == TargetLanguage.VB && HelperFunctions.CountCharInstances(originalTypeToValidate, '<') > 0)
		{
			AppUI.DisplayMessageBox(this, "Specify the original type with a VB-format generic.");
			this.txtOriginalType.Focus();
			return;
		}
		else if (TargetLanguages.GeneralTargetLanguage != TargetLanguage.VB && HelperFunctions.CountCharInstances(originalTypeToValidate, '(') > 0)
		{
			AppUI.DisplayMessageBox(this, "Specify the original type with a " + TargetLanguages.GeneralTargetLanguageString + "-format generic.");
			this.txtOriginalType.Focus();
			return;
		}

		if (TargetLanguages.TargetLanguage == TargetLanguage.VB && HelperFunctions.CountCharInstances(replacementTypeToValidate, '<') > 0)
		{
			AppUI.DisplayMessageBox(this, "Specify the replacement type with a VB-format generic.");
			this.txtReplacementType.Focus();
			return;
		}
		else if (TargetLanguages.TargetLanguage != TargetLanguage.VB && HelperFunctions.CountCharInstances(replacementTypeToValidate, '(') > 0)
		{
			AppUI.DisplayMessageBox(this, "Specify the replacement type with a " + TargetLanguages.TargetLanguageString + "-format generic.");
			this.txtReplacementType.Focus();
			return;
		}

		// Spaces next to the '?' wildcard are squeezed out before validation and the squeezed form
		// is what gets stored. For example, "List < ? >" becomes "List <? >", then "List<? >",
		// then "List<?>".
		int placeholderCharCount = HelperFunctions.CountCharInstances(originalTypeToValidate, '?');
		if (placeholderCharCount > 0)
		{
			originalTypeToValidate = originalTypeToValidate.Replace("? ,", "?,");
			if (TargetLanguages.GeneralTargetLanguage == TargetLanguage.VB)
			{
				originalTypeToValidate = originalTypeToValidate.Replace("(Of?", "(Of ?");
				originalTypeToValidate = originalTypeToValidate.Replace(" (Of ?", "(Of ?");
				originalTypeToValidate = originalTypeToValidate.Replace("? )", "?)");
				originalTypeToValidate = originalTypeToValidate.Replace("?) ", "?)");
			}
			else
			{
				originalTypeToValidate = originalTypeToValidate.Replace("< ?", "<?");
				originalTypeToValidate = originalTypeToValidate.Replace(" <?", "<?");
				originalTypeToValidate = originalTypeToValidate.Replace("? >", "?>");
				originalTypeToValidate = originalTypeToValidate.Replace("?> ", "?>");
			}
			placeholderCharCount = HelperFunctions.CountCharInstances(originalTypeToValidate, '?');
			if (TargetLanguages.GeneralTargetLanguage == TargetLanguage.VB && ! GenericReplacer.IsReplaceablePlaceholderOrWildcard(originalTypeToValidate, placeholderCharCount, GenericDelimiter.Round) ||
				TargetLanguages.GeneralTargetLanguage != TargetLanguage.VB && ! GenericReplacer.IsReplaceablePlaceholderOrWildcard(originalTypeToValidate, placeholderCharCount, GenericDelimiter.Angle))
			{
				AppUI.DisplayMessageBox(this, "The wildcard character '?' can only be used to indicate a type in a generic type specifier.");
				this.txtOriginalType.Focus();
				return;
			}


			// The replacement is checked for wildcards only when the original has one; otherwise
			// the else branch below rejects any '?' in the replacement.
			int placeholderCharCount2 = HelperFunctions.CountCharInstances(replacementTypeToValidate, '?');
			if (placeholderCharCount2 > 0)
			{
				replacementTypeToValidate = replacementTypeToValidate.Replace("? ,", "?,");
				if (TargetLanguages.TargetLanguage == TargetLanguage.VB)
				{
					replacementTypeToValidate = replacementTypeToValidate.Replace("(Of?", "(Of ?");
					replacementTypeToValidate = replacementTypeToValidate.Replace(" (Of ?", "(Of ?");
					replacementTypeToValidate = replacementTypeToValidate.Replace("? )", "?)");
					replacementTypeToValidate = replacementTypeToValidate.Replace("?) ", "?)");
				}
				else
				{
					replacementTypeToValidate = replacementTypeToValidate.Replace("< ?", "<?");
					replacementTypeToValidate = replacementTypeToValidate.Replace(" <?", "<?");
					replacementTypeToValidate = replacementTypeToValidate.Replace("? >", "?>");
					replacementTypeToValidate = replacementTypeToValidate.Replace("?> ", "?>");
				}
				placeholderCharCount2 = HelperFunctions.CountCharInstances(replacementTypeToValidate, '?');
				if (TargetLanguages.TargetLanguage == TargetLanguage.VB && ! GenericReplacer.IsReplaceablePlaceholderOrWildcard(replacementTypeToValidate, placeholderCharCount2, GenericDelimiter.Round) ||
					TargetLanguages.TargetLanguage != TargetLanguage.VB && ! GenericReplacer.IsReplaceablePlaceholderOrWildcard(replacementTypeToValidate, placeholderCharCount2, GenericDelimiter.Angle))
				{
					AppUI.DisplayMessageBox(this, "The wildcard character '?' can only be used to indicate a type in a generic type specifier.");
					this.txtReplacementType.Focus();
					return;
				}

				string originalOuterType, originalTypeArity;
				string[] originalTypeParameters;
				ProcedureNodeList.SplitGenericType(originalTypeToValidate, out originalOuterType, out originalTypeArity, out originalTypeParameters);
				string replacementOuterType, replacementTypeArity;
				string[] replacementTypeParameters;
				ProcedureNodeList.SplitGenericType(replacementTypeToValidate, out replacementOuterType, out replacementTypeArity, out replacementTypeParameters);
				// Each "?" parameter in the replacement must match a "?" at the same index in the
				// original. For example, if the original splits into "?" and "String" and the
				// replacement into "String" and "?", index 1 fails. The check is skipped when
				// SplitGenericType gives null for either type.
				if (replacementTypeParameters != null && originalTypeParameters != null)
				{
					for (int i = 0; i < replacementTypeParameters.Length; ++ i)
					{
						if (replacementTypeParameters[i].Trim() == "?")
						{
							if (i >= originalTypeParameters.Length || originalTypeParameters[i].Trim() != "?")
							{
								AppUI.DisplayMessageBox(this, "The wildcard character '?' can only be used in the replacement generic type specifier in the same position as an original generic type specifier wildcard.");
								this.txtReplacementType.Focus();
								return;
							}
						}
					}
				}
			}
		}
		else if (HelperFunctions.CountCharInstances(replacementTypeToValidate, '?') > 0)
		{
			AppUI.DisplayMessageBox(this, "The wildcard character '?' can only be used in the replacement type if it is specified in the original type.");
			this.txtReplacementType.Focus();
			return;
		}


		// replacementType is empty when the box is unchecked, because
		// SetReplacementTypeEnabledState clears the text.
		this.okClicked = true;
		this.originalType = originalTypeToValidate;
		this.replacementType = replacementTypeToValidate;
		this.Close();
	}

	void chkReplaceTypeName_CheckedChanged(object sender, EventArgs e)
	{
		this.SetReplacementTypeEnabledState();
	}

	/// <summary>
	/// Unchecking the box also clears the replacement text, so a replacement typed earlier is
	/// discarded rather than returned.
	/// </summary>
	void SetReplacementTypeEnabledState()
	{
		this.lblReplacementType.Enabled = this.chkReplaceTypeName.Checked;
		if (this.chkReplaceTypeName.Checked)
			this.txtReplacementType.Enabled = true;
		else
		{
			this.txtReplacementType.Enabled = false;
			this.txtReplacementType.Text = "";
		}
	}

	Button cmdCancel;
	Button cmdOK;
	Label lblOriginalType;
	Label lblReplacementType;
	TextBox txtOriginalType;
	CheckBox chkReplaceTypeName;
	TextBox txtReplacementType;
	System.ComponentModel.Container components;
}
