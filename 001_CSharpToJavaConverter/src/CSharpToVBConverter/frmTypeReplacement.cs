/*
 * Modal dialog that asks for a fully qualified original type name and, optionally, a replacement
 * name. The constructor fills the controls, calls ShowDialog and, once the dialog closes, hands
 * back the results through its out parameters, so building the object is the whole call.
 * cmdOK_Click trims and normalizes both texts and validates them: non-empty, not a duplicate,
 * replacement present when requested, and correct wildcard shape. Any failed check shows a
 * message, focuses the offending box and leaves the dialog open. Cancel closes without setting
 * OKayPushed, so both outputs come back empty.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace CSharpToVBConverter
{
    internal class frmTypeReplacement : Form
    {
        /// <summary>
        /// Stands for the single type argument of a generic, as in 'List&lt;?&gt;' or 'List(Of ?)';
        /// at most one may appear in each name.
        /// </summary>
        const char WildcardCharacter = '?';

        /// <summary>
        /// Set only after every check in cmdOK_Click passes; the constructor reads it once
        /// ShowDialog returns.
        /// </summary>
        bool OKayPushed;
        System.Windows.Forms.Button cmdCancel;
        System.Windows.Forms.Button cmdOK;
        System.Windows.Forms.TextBox txtOriginalType;
        System.Windows.Forms.Label lblOriginalType;
        System.Windows.Forms.CheckBox chkReplaceTypeName;
        System.Windows.Forms.TextBox txtReplacementType;
        System.Windows.Forms.Label lblReplacementType;
        System.ComponentModel.Container components = null;
        /// <summary>
        /// Names already entered; the constructor replaces this default with the caller's list,
        /// which cmdOK_Click only reads for the duplicate check.
        /// </summary>
        List<string> _TypesEnteredPreviously = new List<string>();
        /// <summary>
        /// The name the dialog was opened with, so submitting it again unchanged is not reported as
        /// a duplicate.
        /// </summary>
        string _OriginalType = "";
        /// <summary>
        /// Trimmed and normalized texts saved by cmdOK_Click and copied to the out parameters.
        /// </summary>
        string m_OriginalTypeText = "";
        string m_ReplacementTypeText = "";

        internal frmTypeReplacement(Form Owner, List<string> TypesEnteredPreviously, out bool OKayPushed,
            string OriginalType, string OldReplacementType, out string OriginalTypeText, out string ReplacementTypeText)
        {
            InitializeComponent();

            _TypesEnteredPreviously = TypesEnteredPreviously;
            _OriginalType = OriginalType;

            this.txtOriginalType.Text = OriginalType;
            this.txtOriginalType.Focus();

            // A non-empty old replacement pre-checks the box. Setting Checked to true raises
            // CheckedChanged, which enables the replacement box before its text is set.
            if (OldReplacementType.Length > 0)
            {
                this.chkReplaceTypeName.Checked = true;
                this.txtReplacementType.Text = OldReplacementType;
            }
            else
            {
                this.chkReplaceTypeName.Checked = false;
            }

            // Needed because setting Checked to false on a box that starts unchecked raises no
            // CheckedChanged; without this call the replacement box would stay enabled.
            SetControlsStatus();

            // Blocks until the dialog closes through cmdOK_Click or Cancel.
            ShowDialog(Owner);

            // now that the dialog box has returned, return the value to the function's caller.

            OKayPushed = this.OKayPushed;
            if (this.OKayPushed)
            {
                OriginalTypeText = m_OriginalTypeText;
                ReplacementTypeText = m_ReplacementTypeText;
            }
            else
            {
                OriginalTypeText = "";
                ReplacementTypeText = "";
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets up layout and event wiring. AcceptButton maps Enter to cmdOK, and CancelButton maps
        /// Esc to cmdCancel.
        /// </summary>
        void InitializeComponent()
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

        void cmdCancel_Click(object eventSender, EventArgs eventArgs)
        {
            // Closes with OKayPushed still false, so the constructor returns empty strings.
            this.Close();
        }

        void cmdOK_Click(object eventSender, EventArgs eventArgs)
        {
            string OriginalType = this.txtOriginalType.Text.Trim();
            string ReplacementType = this.txtReplacementType.Text.Trim();

            if (OriginalType.Length == 0)
            {
                MessageBox.Show(this, "Enter an original fully qualified type name.", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                this.txtOriginalType.Focus();
                return;
            }

            // A name already in the list is refused unless it equals the name the dialog opened
            // with, so editing an entry without renaming it passes.
            if (_TypesEnteredPreviously.Contains(OriginalType))
            {
                if (OriginalType != _OriginalType)
                {
                    MessageBox.Show(this, "You have already entered a type with this name.", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    this.txtOriginalType.Focus();
                    return;
                }
            }

            // Checked only when replacing; with the box unchecked, SetControlsStatus has already
            // emptied the replacement text.
            if ((this.chkReplaceTypeName.Checked) && (ReplacementType.Length == 0))
            {
                MessageBox.Show(this, "Enter a replacement type name.", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                this.txtReplacementType.Focus();
                return;
            }

            int QuestionMarkPos = OriginalType.IndexOf(WildcardCharacter);

            // In the wildcard branch, spaces around the generic marker are collapsed first, so
            // that later checks can test the exact neighbours of '?'.
            if (QuestionMarkPos > -1)
            {
                // VB format.
                if (Types.Language == TypeLanguage.VB)
                {
                    // for VB.

                    OriginalType = OriginalType.Replace("(Of" + WildcardCharacter, "(Of " + WildcardCharacter);
                    // Runs after the line above has inserted the space, so 'List (Of?)' becomes
                    // 'List (Of ?)' and then 'List(Of ?)'.
                    OriginalType = OriginalType.Replace(" (Of " + WildcardCharacter, "(Of " + WildcardCharacter);
                    OriginalType = OriginalType.Replace(WildcardCharacter + " )", WildcardCharacter + ")");
                    OriginalType = OriginalType.Replace(WildcardCharacter + ") ", WildcardCharacter + ")");
                }
                else
                {
                    // for C#.

                    OriginalType = OriginalType.Replace("< " + WildcardCharacter, "<" + WildcardCharacter);
                    // The same two-step collapse in C# form: 'List < ?>' becomes 'List <?>' and
                    // then 'List<?>'.
                    OriginalType = OriginalType.Replace(" <" + WildcardCharacter, "<" + WildcardCharacter);
                    OriginalType = OriginalType.Replace(WildcardCharacter + " >", WildcardCharacter + ">");
                    OriginalType = OriginalType.Replace(WildcardCharacter + "> ", WildcardCharacter + ">");
                }

                // Recomputed because the replacements can shift the position of '?'.
                QuestionMarkPos = OriginalType.IndexOf(WildcardCharacter);

                if (Types.OriginalLanguage == TypeLanguage.VB)
                {
                    // for VB.

                    if ((QuestionMarkPos > 0) && (OriginalType[QuestionMarkPos - 1] == '<'))
                    {
                        MessageBox.Show(this, "Specify the original type with a VB-format wildcard generic.",
                            Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        this.txtOriginalType.Focus();
                        return;
                    }

                    // The first test guards the index reads after it. 'List(Of ?)' passes, but
                    // 'Dictionary(Of String, ?)' fails because the text before '?' ends in ', '
                    // rather than '(Of '.
                    if ((QuestionMarkPos + 1 >= OriginalType.Length) || (OriginalType[QuestionMarkPos + 1] != ')')
                        || (! StringFunctions.EndsWith(OriginalType.Substring(0, QuestionMarkPos), "(Of ")))
                    {
                        MessageBox.Show(this, "The wildcard character \'" + WildcardCharacter +
                            "\' can only be used to indicate a type in a single-type generic type specifier.", Application.ProductName,
                            MessageBoxButtons.OK, MessageBoxIcon.Information);
                        this.txtOriginalType.Focus();
                        return;
                    }
                }
                else
                {
                    // for C#.

                    if (StringFunctions.EndsWith(OriginalType.Substring(0, QuestionMarkPos), "(Of "))
                    {
                        MessageBox.Show(this, "Specify the original type with a " + Types.Format + "-format wildcard generic.",
                            Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        this.txtOriginalType.Focus();
                        return;
                    }

                    // Short-circuit order keeps both index reads inside the string: '?' at
                    // position 0 or at the end fails before any read. 'List<?>' passes, but
                    // 'Dictionary<string,?>' fails because ',' precedes '?'.
                    if ((QuestionMarkPos == 0) || (QuestionMarkPos + 1 >= OriginalType.Length)
                        || (OriginalType[QuestionMarkPos - 1] != '<') || (OriginalType[QuestionMarkPos + 1] != '>'))
                    {
                        MessageBox.Show(this, "The wildcard character \'" + WildcardCharacter +
                            "\' can only be used to indicate a type in a single-type generic type specifier.", Application.ProductName,
                            MessageBoxButtons.OK, MessageBoxIcon.Information);
                        this.txtOriginalType.Focus();
                        return;
                    }
                }

                // The shape checks above look only at the first '?', so a name such as 'A<?>.B<?>'
                // is refused here.
                if (Main.CountNumberOfCharactersInString(OriginalType, WildcardCharacter, false) > 1)
                {
                    MessageBox.Show(this, "The wildcard character \'" + WildcardCharacter + "\' can only be used once in the original type.",
                        Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    this.txtOriginalType.Focus();
                    return;
                }

                // the original type has a wildcard, so the replacement type can optionally have a wildcard generic.
                QuestionMarkPos = ReplacementType.IndexOf(WildcardCharacter);

                // The replacement gets the same normalization and shape checks, but every choice
                // here follows Types.Language; a replacement without '?' is accepted as it is.
                if (QuestionMarkPos > -1)
                {
                    // VB format.
                    if (Types.Language == TypeLanguage.VB)
                    {
                        // VB.

                        ReplacementType = ReplacementType.Replace("(Of" + WildcardCharacter, "(Of " + WildcardCharacter);
                        ReplacementType = ReplacementType.Replace(" (Of " + WildcardCharacter, "(Of " + WildcardCharacter);
                        ReplacementType = ReplacementType.Replace(WildcardCharacter + " )", WildcardCharacter + ")");
                        ReplacementType = ReplacementType.Replace(WildcardCharacter + ") ", WildcardCharacter + ")");
                    }
                    else
                    {
                        // C#.

                        ReplacementType = ReplacementType.Replace("< " + WildcardCharacter, "<" + WildcardCharacter);
                        ReplacementType = ReplacementType.Replace(" <" + WildcardCharacter, "<" + WildcardCharacter);
                        ReplacementType = ReplacementType.Replace(WildcardCharacter + " >", WildcardCharacter + ">");
                        ReplacementType = ReplacementType.Replace(WildcardCharacter + "> ", WildcardCharacter + ">");
                    }

                    QuestionMarkPos = ReplacementType.IndexOf(WildcardCharacter);

                    if (Types.Language == TypeLanguage.VB)
                    {
                        // VB.

                        if ((QuestionMarkPos > 0) && (ReplacementType[QuestionMarkPos - 1] == '<'))
                        {
                            MessageBox.Show(this, "Specify the replacement type with a VB-format wildcard generic.",
                                Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            this.txtReplacementType.Focus();
                            return;
                        }

                        if ((QuestionMarkPos + 1 >= ReplacementType.Length) || (ReplacementType[QuestionMarkPos + 1] != ')')
                            || (! StringFunctions.EndsWith(ReplacementType.Substring(0, QuestionMarkPos), "(Of ")))
                        {
                            MessageBox.Show(this, "The wildcard character \'" + WildcardCharacter +
                                "\' can only be used to indicate a type in a single-type generic type specifier.", Application.ProductName,
                                MessageBoxButtons.OK, MessageBoxIcon.Information);
                            this.txtReplacementType.Focus();
                            return;
                        }
                    }
                    else
                    {
                        // C#.

                        if (StringFunctions.EndsWith(ReplacementType.Substring(0, QuestionMarkPos), "(Of "))
                        {
                            MessageBox.Show(this, "Specify the replacement type with a " + Types.Format + "-format wildcard generic.",
                                Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            this.txtReplacementType.Focus();
                            return;
                        }

                        if ((QuestionMarkPos == 0) || (QuestionMarkPos + 1 >= ReplacementType.Length)
                            || (ReplacementType[QuestionMarkPos - 1] != '<') || (ReplacementType[QuestionMarkPos + 1] != '>'))
                        {
                            MessageBox.Show(this, "The wildcard character \'" + WildcardCharacter +
                                "\' can only be used to indicate a type in a single-type generic type specifier.", Application.ProductName,
                                MessageBoxButtons.OK, MessageBoxIcon.Information);
                            this.txtReplacementType.Focus();
                            return;
                        }
                    }

                    if (Main.CountNumberOfCharactersInString(ReplacementType, WildcardCharacter, false) > 1)
                    {
                        MessageBox.Show(this, "The wildcard character \'" + WildcardCharacter + "\' can only be used once in the replacement type.",
                            Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        this.txtReplacementType.Focus();
                        return;
                    }
                }
            }
            else
            {
                // Without a wildcard in the original, a '?' in the replacement is refused.
                if (ReplacementType.IndexOf(WildcardCharacter) > -1)
                {
                    MessageBox.Show(this, "The wildcard character \'" + WildcardCharacter +
                        "\' can only be used in the replacement type if it is specified in the original type.",
                        Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    this.txtReplacementType.Focus();
                    return;
                }
            }

            // Reached only when every check has passed; the stored texts are the normalized ones,
            // not the raw box contents.
            OKayPushed = true;
            m_OriginalTypeText = OriginalType;
            m_ReplacementTypeText = ReplacementType;

            this.Close();
        }

        void txtOriginalType_Enter(object eventSender, EventArgs eventArgs)
        {
            // Selecting the whole text on entry lets a typed name overwrite the pre-filled one.
            this.txtOriginalType.SelectAll();
        }

        void chkReplaceTypeName_CheckedChanged(object eventSender, EventArgs eventArgs)
        {
            SetControlsStatus();
        }

        /// <summary>
        /// Unchecking also clears the replacement text, so an unchecked box submits an empty
        /// replacement.
        /// </summary>
        void SetControlsStatus()
        {
            this.lblReplacementType.Enabled = this.chkReplaceTypeName.Checked;
            if (this.chkReplaceTypeName.Checked)
            {
                this.txtReplacementType.Enabled = true;
            }
            else
            {
                this.txtReplacementType.Enabled = false;
                this.txtReplacementType.Text = "";
            }
        }
    }
}
