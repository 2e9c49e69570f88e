/*
 * Modal dialog that asks for a fully qualified original type name and an optional replacement type
 * name, and checks both before handing them back. The constructor fills the controls and then
 * blocks in ShowDialog. Only after the dialog closes does it copy the results into its out
 * parameters, and cmdOK_Click is the one place that sets okClicked and the result fields. The
 * checkbox drives UpdateReplacementControls, which disables and empties the replacement box when
 * unticked. Validation covers empty input, duplicates, generic syntax for the source and target
 * languages, and where the '?' wildcard may appear.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Drawing;

internal class TypeReplacementForm : Form
{
    private bool okClicked;
    private Button cmdCancel;
    private Button cmdOK;
    private TextBox txtOriginalType;
    private Label lblOriginalType;
    private CheckBox chkReplaceTypeName;
    private TextBox txtReplacementType;
    private Label lblReplacementType;
    private System.ComponentModel.Container components;
    /// <summary>
    /// Names already in use elsewhere. An original name found here is rejected unless it equals the
    /// name the dialog was opened with.
    /// </summary>
    private List<string> existingTypes = new List<string>();
    /// <summary>
    /// Name the dialog opened with, so confirming an existing entry without renaming it does not
    /// count as a duplicate.
    /// </summary>
    private string initialOriginalType = "";
    /// <summary>
    /// Trimmed and normalized values, set only when every check in cmdOK_Click passes; the
    /// constructor reads them after ShowDialog returns.
    /// </summary>
    private string resultOriginalType = "";
    private string resultReplacementType = "";
    internal TypeReplacementForm(Form owner, List<string> typeNames, out bool ok, string originalType, string replacementType, out string newOriginalType, out string newReplacementType)
    {
        InitializeComponent();
        existingTypes = typeNames;
        initialOriginalType = originalType;
        txtOriginalType.Text = originalType;
        txtOriginalType.Focus();
        // A non-empty incoming replacement ticks the checkbox; an empty one leaves the replacement
        // box disabled.
        if (replacementType.Length > 0)
        {
            chkReplaceTypeName.Checked = true;
            txtReplacementType.Text = replacementType;
        }
        else
        {
            chkReplaceTypeName.Checked = false;
        }
        // Called directly because setting Checked to false while it is already false raises no
        // CheckedChanged event, so the controls would otherwise keep their designer state.
        UpdateReplacementControls();
        // Blocks until the dialog closes. okClicked is still false here if the dialog was closed
        // any way other than a successful OK.
        ShowDialog(owner);
        ok = okClicked;
        if (okClicked)
        {
            newOriginalType = resultOriginalType;
            newReplacementType = resultReplacementType;
        }
        else
        {
            // A cancelled or closed dialog returns empty strings, not the values that were passed
            // in.
            newOriginalType = "";
            newReplacementType = "";
        }
    }
    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null) components.Dispose();
        base.Dispose(disposing);
    }
    private void InitializeComponent()
    {
        this.cmdCancel = new System.Windows.Forms.Button();
        this.cmdOK = new System.Windows.Forms.Button();
        this.txtOriginalType = new System.Windows.Forms.TextBox();
        this.lblOriginalType = new System.Windows.Forms.Label();
        this.chkReplaceTypeName = new System.Windows.Forms.CheckBox();
        this.txtReplacementType = new System.Windows.Forms.TextBox();
        this.lblReplacementType = new System.Windows.Forms.Label();
        this.SuspendLayout();
        // 
        // cmdCancel
        // 
        this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.OK;
        this.cmdCancel.Location = new System.Drawing.Point(313, 127);
        this.cmdCancel.Name = "cmdCancel";
        this.cmdCancel.Size = new System.Drawing.Size(75, 23);
        this.cmdCancel.TabIndex = 6;
        this.cmdCancel.Text = "Cancel";
        this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
        // 
        // cmdOK
        // 
        this.cmdOK.Location = new System.Drawing.Point(233, 127);
        this.cmdOK.Name = "cmdOK";
        this.cmdOK.Size = new System.Drawing.Size(75, 23);
        this.cmdOK.TabIndex = 5;
        this.cmdOK.Text = "OK";
        this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
        // 
        // txtOriginalType
        // 
        this.txtOriginalType.Location = new System.Drawing.Point(9, 24);
        this.txtOriginalType.Name = "txtOriginalType";
        this.txtOriginalType.Size = new System.Drawing.Size(379, 20);
        this.txtOriginalType.TabIndex = 1;
        this.txtOriginalType.Enter += new System.EventHandler(this.txtOriginalType_Enter);
        // 
        // lblOriginalType
        // 
        this.lblOriginalType.Location = new System.Drawing.Point(9, 8);
        this.lblOriginalType.Name = "lblOriginalType";
        this.lblOriginalType.Size = new System.Drawing.Size(351, 16);
        this.lblOriginalType.TabIndex = 0;
        this.lblOriginalType.Text = "Fully qualified original class:";
        // 
        // chkReplaceTypeName
        // 
        this.chkReplaceTypeName.AutoSize = true;
        this.chkReplaceTypeName.Location = new System.Drawing.Point(12, 56);
        this.chkReplaceTypeName.Name = "chkReplaceTypeName";
        this.chkReplaceTypeName.Size = new System.Drawing.Size(177, 17);
        this.chkReplaceTypeName.TabIndex = 2;
        this.chkReplaceTypeName.Text = "Replace references to this class";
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
        this.lblReplacementType.Text = "Replacement class:";
        // 
        // frmTypeReplacement
        // 
        this.AcceptButton = this.cmdOK;
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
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
        this.Text = "Enter Class";
        this.ResumeLayout(false);
        this.PerformLayout();

    }
    private void cmdCancel_Click(object sender, EventArgs e)
    {
        Close();
    }
    private void cmdOK_Click(object sender, EventArgs e)
    {
        // Both values are trimmed, so surrounding spaces never reach the duplicate check or the
        // results.
        string originalType = txtOriginalType.Text.Trim();
        string replacementType = this.txtReplacementType.Text.Trim();
        if (originalType.Length == 0)
        {
            MessageBox.Show(this, "Enter an original fully qualified type name.", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            txtOriginalType.Focus();
            return;
        }
        // Keeping the opening name is allowed; only switching to a different name that is already
        // listed is refused.
        if ((existingTypes.Contains(originalType)) && (originalType != initialOriginalType))
        {
            MessageBox.Show(this, "You have already entered a type with this name.", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            txtOriginalType.Focus();
            return;
        }
        if ((chkReplaceTypeName.Checked) && (replacementType.Length == 0))
        {
            MessageBox.Show(this, "Enter a replacement type name.", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            this.txtReplacementType.Focus();
            return;
        }
        // Generic syntax must match the language: a VB source writes generics as (Of ...), so '<'
        // is refused, and any other source uses angle brackets, so '(' is refused. The two checks
        // below apply the same rule to the replacement against the target language.
        if ((ConverterSettings.SourceLanguage == Language.VBCode) && (TextUtility.IndexOfChar(originalType, '<') > -1))
        {
            MessageBox.Show(this, "Specify the original type with a VB-format generic.", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            txtOriginalType.Focus();
            return;
        }
        if ((ConverterSettings.SourceLanguage != Language.VBCode) && (TextUtility.IndexOfChar(originalType, '(') > -1))
        {
            MessageBox.Show(this, "Specify the original type with a " + ConverterSettings.SourceLanguageName + "-format generic.", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            txtOriginalType.Focus();
            return;
        }
        if ((ConverterSettings.TargetLanguage == Language.VBCode) && (TextUtility.IndexOfChar(replacementType, '<') > -1))
        {
            MessageBox.Show(this, "Specify the replacement type with a VB-format generic.", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            this.txtReplacementType.Focus();
            return;
        }
        if ((ConverterSettings.TargetLanguage != Language.VBCode) && (TextUtility.IndexOfChar(replacementType, '(') > -1))
        {
            MessageBox.Show(this, "Specify the replacement type with a " + ConverterSettings.TargetLanguageName + "-format generic.", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            this.txtReplacementType.Focus();
            return;
        }
        // Wildcard rules apply only when the original contains '?'; a '?' in the replacement
        // without one in the original is refused in the else branch below.
        int originalWildcard = TextUtility.IndexOfChar(originalType, '?');
        if (originalWildcard > -1)
        {
            // Removes spaces around the wildcard so the later positional checks see one form. For
            // example, "List< ? >" becomes "List<? >" after the first angle replacement and
            // "List<?>" after the third.
            originalType = originalType.Replace("? ,", "?,");
            if (ConverterSettings.SourceLanguage == Language.VBCode)
            {
                // VB form example: "List (Of? )" becomes "List (Of ? )", then "List(Of ? )", then
                // "List(Of ?)".
                originalType = originalType.Replace("(Of?", "(Of ?");
                originalType = originalType.Replace(" (Of ?", "(Of ?");
                originalType = originalType.Replace("? )", "?)");
                originalType = originalType.Replace("?) ", "?)");
            }
            else
            {
                originalType = originalType.Replace("< ?", "<?");
                originalType = originalType.Replace(" <?", "<?");
                originalType = originalType.Replace("? >", "?>");
                originalType = originalType.Replace("?> ", "?>");
            }
            // Found again because normalization can shift its index. Only this first '?' is tested
            // for lying inside the generic brackets of the language.
            originalWildcard = TextUtility.IndexOfChar(originalType, '?');
            if (((ConverterSettings.SourceLanguage == Language.VBCode) && !BracketUtility.IsInsideBrackets(originalType, originalWildcard, BracketType.Round)) || ((ConverterSettings.SourceLanguage != Language.VBCode) && !BracketUtility.IsInsideBrackets(originalType, originalWildcard, BracketType.Angle)))
            {
                MessageBox.Show(this, "The wildcard character '?' can only be used to indicate a type in a generic type specifier.", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                txtOriginalType.Focus();
                return;
            }
            int replacementWildcard = TextUtility.IndexOfChar(replacementType, '?');
            if (replacementWildcard > -1)
            {
                replacementType = replacementType.Replace("? ,", "?,");
                if (ConverterSettings.TargetLanguage == Language.VBCode)
                {
                    replacementType = replacementType.Replace("(Of?", "(Of ?");
                    replacementType = replacementType.Replace(" (Of ?", "(Of ?");
                    replacementType = replacementType.Replace("? )", "?)");
                    replacementType = replacementType.Replace("?) ", "?)");
                }
                else
                {
                    replacementType = replacementType.Replace("< ?", "<?");
                    replacementType = replacementType.Replace(" <?", "<?");
                    replacementType = replacementType.Replace("? >", "?>");
                    replacementType = replacementType.Replace("?> ", "?>");
                }
                replacementWildcard = TextUtility.IndexOfChar(replacementType, '?');
                if (((ConverterSettings.TargetLanguage == Language.VBCode) && !BracketUtility.IsInsideBrackets(replacementType, replacementWildcard, BracketType.Round)) || ((ConverterSettings.TargetLanguage != Language.VBCode) && !BracketUtility.IsInsideBrackets(replacementType, replacementWildcard, BracketType.Angle)))
                {
                    MessageBox.Show(this, "The wildcard character '?' can only be used to indicate a type in a generic type specifier.", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    this.txtReplacementType.Focus();
                    return;
                }
                // Both names are split so that their generic arguments can be compared position by
                // position.
                string originalQualifier, originalName;
                string[] originalArguments;
                GenericTypeParser.Split(originalType, out originalQualifier, out originalName, out originalArguments);
                string replacementQualifier, replacementName;
                string[] replacementArguments;
                GenericTypeParser.Split(replacementType, out replacementQualifier, out replacementName, out replacementArguments);
                // A '?' in replacement argument i needs a '?' at the same index in the original.
                // For example, original arguments [?, int] and replacement arguments [int, ?] fail
                // at index 1, because the original has int there. A replacement with more
                // arguments than the original also fails at the first '?' past the end.
                if ((replacementArguments != null) && (originalArguments != null))
                {
                    for (int index = 0; index < replacementArguments.Length; index++)
                    {
                        if (replacementArguments[index].Trim() == "?")
                        {
                            if ((index >= originalArguments.Length) || (originalArguments[index].Trim() != "?"))
                            {
                                MessageBox.Show(this, "The wildcard character '?' can only be used in the replacement generic type specifier in the same position as an original generic type specifier wildcard.", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                this.txtReplacementType.Focus();
                                return;
                            }
                        }
                    }
                }
            }
        }
        else
            if (TextUtility.IndexOfChar(replacementType, '?') > -1)
            {
                MessageBox.Show(this, "The wildcard character '?' can only be used in the replacement type if it is specified in the original type.", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                this.txtReplacementType.Focus();
                return;
            }
        // Reached only after every check passes; the results hold the normalized strings, not the
        // raw text box contents.
        this.okClicked = true;
        this.resultOriginalType = originalType;
        this.resultReplacementType = replacementType;
        Close();
    }
    private void txtOriginalType_Enter(object sender, EventArgs e)
    {
        // Selects the whole name on entry, so typing replaces it instead of appending.
        txtOriginalType.SelectAll();
    }
    private void chkReplaceTypeName_CheckedChanged(object sender, EventArgs e)
    {
        UpdateReplacementControls();
    }
    private void UpdateReplacementControls()
    {
        this.lblReplacementType.Enabled = (chkReplaceTypeName.Checked);
        if (chkReplaceTypeName.Checked)
            txtReplacementType.Enabled = true;
        else
        {
            txtReplacementType.Enabled = false;
            // Clearing the text means an unticked checkbox always gives an empty replacement on
            // OK, even if text was typed earlier.
            txtReplacementType.Text = "";
        }
    }
}
