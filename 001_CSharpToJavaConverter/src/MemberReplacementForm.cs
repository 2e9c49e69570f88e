/*
 * Edits one member replacement rule of a class in a modal dialog. Add starts from a blank
 * ReplacementItem and Modify starts from a copy of the caller's rule. ShowItem then loads that
 * class's other rules and fills the controls from the item. On OK, cmdOK_Click checks the name,
 * the replacement and clashes with the other rules, and only then writes the fields back and sets
 * okClicked. Add and Modify read okClicked once ShowDialog returns. The fields item, initialItem
 * and classReplacements carry the state between these steps.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

/// <summary>
/// Dialog for one member replacement rule of a class: the member, its kind, its argument count and
/// what replaces it. Add and Modify show it modally and return the rule only when OK passed every
/// check.
/// </summary>
internal class MemberReplacementForm : Form
{
    /// <summary>
    /// Set only by an OK that passes every check; Cancel or closing the window leaves it false.
    /// </summary>
    private bool okClicked;
    private ReplacementItem item;
    /// <summary>
    /// The caller's rule in Modify and null in Add; the clash check skips it by reference.
    /// </summary>
    private ReplacementItem initialItem;
    /// <summary>
    /// The other rules of the same class; it stays empty when the class has none, so no clash can
    /// be found.
    /// </summary>
    private List<ReplacementItem> classReplacements = new List<ReplacementItem>();
    private Button cmdCancel;
    private Button cmdOK;
    private Label lblOriginal;
    private TextBox txtOriginal;
    private GroupBox grpMemberType;
    private RadioButton optInstanceMethod;
    private RadioButton optInstanceField;
    private RadioButton optStaticMethod;
    private RadioButton optStaticField;
    private RadioButton optConstructor;
    private Label lblArgumentCount;
    private NumericUpDown numArgumentCount;
    private Label lblReplaceWith;
    private TextBox txtReplaceWith;
    private System.ComponentModel.Container components;

    internal MemberReplacementForm(bool adding)
    {
        InitializeComponent();
        if (adding)
            Text = "Add Member Replacement";
        else
            Text = "Edit Member Replacement";
    }

    /// <summary>
    /// Returns the new rule, or null when the dialog was cancelled.
    /// </summary>
    internal ReplacementItem Add(Form owner, Dictionary<string, List<ReplacementItem>> memberReplacements, string fullClassName)
    {
        // Nothing is stored in memberReplacements here; the caller keeps the returned rule.
        item = new ReplacementItem("", true, true, false, 0, "", false, false, false, "", 0, false, "");
        ShowItem(memberReplacements, fullClassName);
        ShowDialog(owner);
        if (okClicked)
            return item;
        return null;
    }

    /// <summary>
    /// Edits a copy of the rule; the caller's rule is replaced by it only when OK is clicked.
    /// </summary>
    internal bool Modify(Form owner, ref ReplacementItem memberReplacement, Dictionary<string, List<ReplacementItem>> memberReplacements, string fullClassName)
    {
        initialItem = memberReplacement;
        item = memberReplacement.Copy;
        ShowItem(memberReplacements, fullClassName);
        ShowDialog(owner);
        // On OK the ref parameter is pointed at the edited copy, while initialItem still holds the
        // old object.
        if (okClicked)
            memberReplacement = item;
        return okClicked;
    }

    private void ShowItem(Dictionary<string, List<ReplacementItem>> memberReplacements, string fullClassName)
    {
        if (memberReplacements.ContainsKey(fullClassName))
            classReplacements = memberReplacements[fullClassName];
        lblOriginal.Text = "Member of " + fullClassName + ":";
        txtOriginal.Text = item.original;
        // The flag pair is read as the class list shows it: with the instance flag set, the method
        // flag tells method from field; otherwise the constructor flag comes first.
        if (item.instanceMethodReplacement)
        {
            if (item.staticMethodReplacement)
                optInstanceMethod.Checked = true;
            else
                optInstanceField.Checked = true;
        }
        else if (item.ctorReplacement)
            optConstructor.Checked = true;
        else if (item.staticMethodReplacement)
            optStaticMethod.Checked = true;
        else
            optStaticField.Checked = true;
        // The control allows 0 to 99, so a stored count outside that range makes this assignment
        // throw.
        numArgumentCount.Value = item.ctorOverloadArgCount;
        txtReplaceWith.Text = item.replaceWith;
        // Checking a radio button above may raise CheckedChanged before the count is loaded, so
        // this call zeroes the count again for field kinds.
        UpdateControls();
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
        this.lblOriginal = new System.Windows.Forms.Label();
        this.txtOriginal = new System.Windows.Forms.TextBox();
        this.grpMemberType = new System.Windows.Forms.GroupBox();
        this.optInstanceMethod = new System.Windows.Forms.RadioButton();
        this.optInstanceField = new System.Windows.Forms.RadioButton();
        this.optStaticMethod = new System.Windows.Forms.RadioButton();
        this.optStaticField = new System.Windows.Forms.RadioButton();
        this.optConstructor = new System.Windows.Forms.RadioButton();
        this.lblArgumentCount = new System.Windows.Forms.Label();
        this.numArgumentCount = new System.Windows.Forms.NumericUpDown();
        this.lblReplaceWith = new System.Windows.Forms.Label();
        this.txtReplaceWith = new System.Windows.Forms.TextBox();
        this.grpMemberType.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.numArgumentCount)).BeginInit();
        this.SuspendLayout();
        // 
        // lblOriginal
        // 
        this.lblOriginal.Location = new System.Drawing.Point(9, 8);
        this.lblOriginal.Name = "lblOriginal";
        this.lblOriginal.Size = new System.Drawing.Size(379, 16);
        this.lblOriginal.TabIndex = 0;
        this.lblOriginal.Text = "Member:";
        // 
        // txtOriginal
        // 
        this.txtOriginal.Location = new System.Drawing.Point(9, 24);
        this.txtOriginal.Name = "txtOriginal";
        this.txtOriginal.Size = new System.Drawing.Size(379, 20);
        this.txtOriginal.TabIndex = 1;
        // 
        // grpMemberType
        // 
        this.grpMemberType.Controls.Add(this.optInstanceMethod);
        this.grpMemberType.Controls.Add(this.optInstanceField);
        this.grpMemberType.Controls.Add(this.optStaticMethod);
        this.grpMemberType.Controls.Add(this.optStaticField);
        this.grpMemberType.Controls.Add(this.optConstructor);
        this.grpMemberType.Location = new System.Drawing.Point(9, 52);
        this.grpMemberType.Name = "grpMemberType";
        this.grpMemberType.Size = new System.Drawing.Size(379, 72);
        this.grpMemberType.TabIndex = 2;
        this.grpMemberType.TabStop = false;
        this.grpMemberType.Text = "Member type";
        // 
        // optInstanceMethod
        // 
        this.optInstanceMethod.Location = new System.Drawing.Point(11, 19);
        this.optInstanceMethod.Name = "optInstanceMethod";
        this.optInstanceMethod.Size = new System.Drawing.Size(120, 20);
        this.optInstanceMethod.TabIndex = 0;
        this.optInstanceMethod.Text = "Instance method";
        this.optInstanceMethod.CheckedChanged += new System.EventHandler(this.optMemberType_CheckedChanged);
        // 
        // optInstanceField
        // 
        this.optInstanceField.Location = new System.Drawing.Point(11, 43);
        this.optInstanceField.Name = "optInstanceField";
        this.optInstanceField.Size = new System.Drawing.Size(120, 20);
        this.optInstanceField.TabIndex = 1;
        this.optInstanceField.Text = "Instance field";
        this.optInstanceField.CheckedChanged += new System.EventHandler(this.optMemberType_CheckedChanged);
        // 
        // optStaticMethod
        // 
        this.optStaticMethod.Location = new System.Drawing.Point(137, 19);
        this.optStaticMethod.Name = "optStaticMethod";
        this.optStaticMethod.Size = new System.Drawing.Size(110, 20);
        this.optStaticMethod.TabIndex = 2;
        this.optStaticMethod.Text = "Static method";
        this.optStaticMethod.CheckedChanged += new System.EventHandler(this.optMemberType_CheckedChanged);
        // 
        // optStaticField
        // 
        this.optStaticField.Location = new System.Drawing.Point(137, 43);
        this.optStaticField.Name = "optStaticField";
        this.optStaticField.Size = new System.Drawing.Size(110, 20);
        this.optStaticField.TabIndex = 3;
        this.optStaticField.Text = "Static field";
        this.optStaticField.CheckedChanged += new System.EventHandler(this.optMemberType_CheckedChanged);
        // 
        // optConstructor
        // 
        this.optConstructor.Location = new System.Drawing.Point(253, 19);
        this.optConstructor.Name = "optConstructor";
        this.optConstructor.Size = new System.Drawing.Size(110, 20);
        this.optConstructor.TabIndex = 4;
        this.optConstructor.Text = "Constructor";
        this.optConstructor.CheckedChanged += new System.EventHandler(this.optMemberType_CheckedChanged);
        // 
        // lblArgumentCount
        // 
        this.lblArgumentCount.Location = new System.Drawing.Point(9, 134);
        this.lblArgumentCount.Name = "lblArgumentCount";
        this.lblArgumentCount.Size = new System.Drawing.Size(200, 16);
        this.lblArgumentCount.TabIndex = 3;
        this.lblArgumentCount.Text = "Number of arguments:";
        // 
        // numArgumentCount
        // 
        this.numArgumentCount.Location = new System.Drawing.Point(215, 131);
        this.numArgumentCount.Maximum = new decimal(new int[] {99, 0, 0, 0});
        this.numArgumentCount.Name = "numArgumentCount";
        this.numArgumentCount.Size = new System.Drawing.Size(48, 20);
        this.numArgumentCount.TabIndex = 4;
        // 
        // lblReplaceWith
        // 
        this.lblReplaceWith.Location = new System.Drawing.Point(9, 160);
        this.lblReplaceWith.Name = "lblReplaceWith";
        this.lblReplaceWith.Size = new System.Drawing.Size(379, 16);
        this.lblReplaceWith.TabIndex = 5;
        this.lblReplaceWith.Text = "Replace with:";
        // 
        // txtReplaceWith
        // 
        this.txtReplaceWith.Location = new System.Drawing.Point(9, 176);
        this.txtReplaceWith.Name = "txtReplaceWith";
        this.txtReplaceWith.Size = new System.Drawing.Size(379, 20);
        this.txtReplaceWith.TabIndex = 6;
        // 
        // cmdOK
        // 
        this.cmdOK.Location = new System.Drawing.Point(233, 208);
        this.cmdOK.Name = "cmdOK";
        this.cmdOK.Size = new System.Drawing.Size(75, 23);
        this.cmdOK.TabIndex = 7;
        this.cmdOK.Text = "OK";
        this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
        // 
        // cmdCancel
        // 
        this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this.cmdCancel.Location = new System.Drawing.Point(313, 208);
        this.cmdCancel.Name = "cmdCancel";
        this.cmdCancel.Size = new System.Drawing.Size(75, 23);
        this.cmdCancel.TabIndex = 8;
        this.cmdCancel.Text = "Cancel";
        this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
        // 
        // MemberReplacementForm
        // 
        this.AcceptButton = this.cmdOK;
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
        this.CancelButton = this.cmdCancel;
        this.ClientSize = new System.Drawing.Size(394, 240);
        this.Controls.Add(this.txtReplaceWith);
        this.Controls.Add(this.lblReplaceWith);
        this.Controls.Add(this.numArgumentCount);
        this.Controls.Add(this.lblArgumentCount);
        this.Controls.Add(this.grpMemberType);
        this.Controls.Add(this.txtOriginal);
        this.Controls.Add(this.lblOriginal);
        this.Controls.Add(this.cmdOK);
        this.Controls.Add(this.cmdCancel);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "MemberReplacementForm";
        this.ShowInTaskbar = false;
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
        this.grpMemberType.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.numArgumentCount)).EndInit();
        this.ResumeLayout(false);
        this.PerformLayout();
    }

    private void cmdCancel_Click(object sender, EventArgs e)
    {
        // Closes without setting okClicked, so Add returns null and Modify returns false.
        Close();
    }

    private void cmdOK_Click(object sender, EventArgs e)
    {
        string original = txtOriginal.Text.Trim();
        string replaceWith = txtReplaceWith.Text.Trim();
        // These flags encode the kind: Static field gives all three false, Constructor sets only
        // ctorFlag, and Instance method sets instanceFlag and methodFlag.
        bool instanceFlag = optInstanceMethod.Checked || optInstanceField.Checked;
        bool methodFlag = optInstanceMethod.Checked || optStaticMethod.Checked;
        bool ctorFlag = optConstructor.Checked;
        int argumentCount = (int)numArgumentCount.Value;
        // A constructor rule may have an empty name; every other kind needs one.
        if (!ctorFlag && original.Length == 0)
        {
            MessageBox.Show(this, "Enter the name of the member to replace.", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            txtOriginal.Focus();
            return;
        }
        if (replaceWith.Length == 0)
        {
            MessageBox.Show(this, "Enter the replacement.", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            txtReplaceWith.Focus();
            return;
        }
        // Constructor rules are told apart by their argument count alone, other rules by name,
        // kind and count; the rule being edited is not compared with itself.
        foreach (ReplacementItem other in classReplacements)
        {
            if (other == initialItem)
                continue;
            // For example, two instance methods named Foo with 2 arguments clash, but Foo with 2
            // and Foo with 3 do not. Names are compared with a case-sensitive ==.
            if ((ctorFlag && other.ctorReplacement && other.ctorOverloadArgCount == argumentCount) || (!ctorFlag && !other.ctorReplacement && other.original == original && other.instanceMethodReplacement == instanceFlag && other.staticMethodReplacement == methodFlag && other.ctorOverloadArgCount == argumentCount))
            {
                MessageBox.Show(this, "You have already entered a replacement for this member.", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                txtOriginal.Focus();
                return;
            }
        }
        // The fields are written only after every check passes, so a rejected OK leaves item as it
        // was.
        item.original = original;
        item.instanceMethodReplacement = instanceFlag;
        item.staticMethodReplacement = methodFlag;
        item.ctorReplacement = ctorFlag;
        item.ctorOverloadArgCount = argumentCount;
        item.replaceWith = replaceWith;
        // okClicked is set before Close because Add and Modify read it as soon as ShowDialog
        // returns.
        okClicked = true;
        Close();
    }

    private void optMemberType_CheckedChanged(object sender, EventArgs e)
    {
        UpdateControls();
    }

    /// <summary>
    /// The argument count applies to methods and constructors; fields take none.
    /// </summary>
    private void UpdateControls()
    {
        // For example, choosing Instance field sets the count to 0, and switching back to a method
        // kind leaves it at 0.
        bool takesArguments = !(optInstanceField.Checked || optStaticField.Checked);
        lblArgumentCount.Enabled = takesArguments;
        numArgumentCount.Enabled = takesArguments;
        if (!takesArguments)
            numArgumentCount.Value = 0;
    }
}
