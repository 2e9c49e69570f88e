/// <summary>
/// A non-modal style search box that forwards the entered text and the two option checkboxes to a
/// caller-supplied delegate each time Find Next is pressed. It does not search and does not close
/// itself after a search, so Find Next can be pressed repeatedly. Enter triggers Find Next through
/// AcceptButton, and Escape closes the window through CancelButton.
/// </summary>
internal class FindDialog : System.Windows.Forms.Form
{
    // Required designer variable.
    System.Windows.Forms.Label label1;
    System.Windows.Forms.TextBox txtFind;
    System.Windows.Forms.Button cmdFind;
    System.Windows.Forms.Button cmdClose;
    System.Windows.Forms.CheckBox chkMatchCase;
    System.Windows.Forms.CheckBox chkMatchWholeWord;

    System.ComponentModel.Container components = null;

    FindDialog.SearchMethodDelegate searchMethod;

    /// <summary>
    /// The caller's title, last search text and option states are applied after
    /// InitializeComponent, so they override the designer defaults.
    /// </summary>
    internal FindDialog(string title, string findText, bool matchCase, bool matchWholeWord, FindDialog.SearchMethodDelegate searchMethod)
    {
        //
        // Required for Windows Form Designer support
        //
        InitializeComponent();

        this.Text = title;
        txtFind.Text = findText;
        chkMatchCase.Checked = matchCase;
        chkMatchWholeWord.Checked = matchWholeWord;
        this.searchMethod = searchMethod;
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        // The components container is only non-null when the designer adds components, so it is
        // disposed only in that case.
        if (disposing && (components != null))
        {
            components.Dispose();
        }

        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        this.label1 = new System.Windows.Forms.Label();
        this.txtFind = new System.Windows.Forms.TextBox();
        this.cmdFind = new System.Windows.Forms.Button();
        this.cmdClose = new System.Windows.Forms.Button();
        this.chkMatchCase = new System.Windows.Forms.CheckBox();
        this.chkMatchWholeWord = new System.Windows.Forms.CheckBox();
        this.SuspendLayout();

        this.label1.Location = new System.Drawing.Point(8, 12);
        this.label1.Name = "label1";
        this.label1.Size = new System.Drawing.Size(40, 16);
        this.label1.TabIndex = 0;
        this.label1.Text = "Find:";

        this.txtFind.Location = new System.Drawing.Point(52, 8);
        this.txtFind.Name = "txtFind";
        this.txtFind.Size = new System.Drawing.Size(264, 20);
        this.txtFind.TabIndex = 1;
        this.txtFind.Text = "";

        this.cmdFind.Location = new System.Drawing.Point(324, 8);
        this.cmdFind.Name = "cmdFind";
        this.cmdFind.Size = new System.Drawing.Size(75, 24);
        this.cmdFind.TabIndex = 2;
        this.cmdFind.Text = "&Find Next";
        this.cmdFind.Click += new System.EventHandler(this.cmdFind_Click);

        this.cmdClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this.cmdClose.Location = new System.Drawing.Point(324, 36);
        this.cmdClose.Name = "cmdClose";
        this.cmdClose.Size = new System.Drawing.Size(75, 24);
        this.cmdClose.TabIndex = 3;
        this.cmdClose.Text = "Close";
        this.cmdClose.Click += new System.EventHandler(this.cmdClose_Click);

        this.chkMatchCase.Location = new System.Drawing.Point(52, 36);
        this.chkMatchCase.Name = "chkMatchCase";
        this.chkMatchCase.Size = new System.Drawing.Size(104, 16);
        this.chkMatchCase.TabIndex = 4;
        this.chkMatchCase.Text = "Match &case";

        this.chkMatchWholeWord.Location = new System.Drawing.Point(160, 36);
        this.chkMatchWholeWord.Name = "chkMatchWholeWord";
        this.chkMatchWholeWord.Size = new System.Drawing.Size(132, 16);
        this.chkMatchWholeWord.TabIndex = 5;
        this.chkMatchWholeWord.Text = "Match &whole word";

        //
        // frmFind
        //
        this.AcceptButton = this.cmdFind;
        this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
        this.CancelButton = this.cmdClose;
        this.ClientSize = new System.Drawing.Size(406, 68);
        this.Controls.Add(this.chkMatchWholeWord);
        this.Controls.Add(this.chkMatchCase);
        this.Controls.Add(this.cmdClose);
        this.Controls.Add(this.cmdFind);
        this.Controls.Add(this.txtFind);
        this.Controls.Add(this.label1);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
        this.Name = "frmFind";
        this.ShowInTaskbar = false;
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
        this.Text = "Find";
        this.ResumeLayout(false);
    }

    private void cmdClose_Click(object sender, System.EventArgs e)
    {
        this.Close();
    }

    // The delegate method that should search for the text "findText"
    // in the main textbox, with matchCase and matchWholeWord specifying
    // whether the search should be done using a case-sensitive or
    // whole-word search.
    internal delegate void SearchMethodDelegate(string findText, bool matchCase, bool matchWholeWord);

    private void cmdFind_Click(object sender, System.EventArgs e)
    {
        // An empty term never reaches the delegate. The user gets a prompt and the focus returns
        // to the text box.
        if (txtFind.Text.Length == 0)
        {
            System.Windows.Forms.MessageBox.Show(this, "Enter a search term.", System.Windows.Forms.Application.ProductName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
            txtFind.Focus();
            return;
        }

        // Call the delegate method the user passed in passing the search text and the search options.
        searchMethod(txtFind.Text, chkMatchCase.Checked, chkMatchWholeWord.Checked);
    }
}
