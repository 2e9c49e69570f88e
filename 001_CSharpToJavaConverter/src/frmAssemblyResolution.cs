/*
 * Modal dialog that lists the unresolved assembly references passed in and lets the user point
 * each one at a dll. The constructor fills the list and shows the dialog itself. It then hands the
 * user's continue-or-stop decision back through the ref parameter, so constructing the form is the
 * whole call. A file picked by double-click or the browse button is checked through
 * z_a989.z_a993.z_a883. If accepted, the entry moves to the resolved list and the path is recorded
 * with TorbeLio. Closing while entries remain unresolved asks whether to continue.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;

internal class frmAssemblyResolution : System.Windows.Forms.Form
{
    private string settingsKey;
    private string helpTopic;
    private System.Windows.Forms.ListView lsvResolved;
    private System.Windows.Forms.ListView lsvUnresolved;
    private System.Windows.Forms.TextBox txtAssemblyPath;
    private System.Windows.Forms.Button cmdAssemblyPath;
    private System.Windows.Forms.Button cmdClose;
    private System.Windows.Forms.Label lblIntro;
    private System.Windows.Forms.Label lblAssemblyPath;
    private System.Windows.Forms.ColumnHeader colUnresolved;
    private System.Windows.Forms.ColumnHeader colResolved;
    private System.Windows.Forms.LinkLabel linkHelp;
    private System.ComponentModel.Container components;
    /// <summary>
    /// Starts as true and is set only by the Closing handler; its value is copied out to the caller
    /// after the dialog returns.
    /// </summary>
    private bool continueConversion = true;

    internal frmAssemblyResolution(System.Windows.Forms.Form owner, string settingsKey, string projectName, List<SystemReferenceItem> unresolvedReferences, ref bool continueConversion, string helpTopic)
    {
        this.InitializeComponent();
        if (projectName.Length > 0)
        {
            this.Text = this.Text + " in " + projectName;
        }

        string productName;
        if (Application.ProductName.StartsWith("Instant C++"))
        {
            productName = "Instant C++";
        }
        else
        {
            productName = Application.ProductName;
        }
        // Ampersands are doubled because a Label treats a single & as a mnemonic marker and would
        // hide it.
        this.lblIntro.Text = "Some referenced assemblies could not be resolved by name or bin path alone. For the best possible conversion, specify the path where " + productName.Replace("&", "&&") + " can find the following assemblies referenced by the original project.";

        this.settingsKey = settingsKey;
        this.helpTopic = helpTopic;
        foreach (SystemReferenceItem reference in unresolvedReferences)
        {
            ListViewItem listViewItem = new ListViewItem();
            // The entry shows z_a605, or z_a606 when that is empty; with both empty the item has
            // no text. Tag holds z_a607, which is later cast to bool for the dll check.
            if (reference.z_a605.Length > 0)
            {
                listViewItem.Text = reference.z_a605;
            }
            else if (reference.z_a606.Length > 0)
            {
                listViewItem.Text = reference.z_a606;
            }
            listViewItem.Tag = reference.z_a607;
            this.lsvUnresolved.Items.Add(listViewItem);
        }
        // A lone entry is preselected so the browse button works without a click on the list
        // first.
        if (this.lsvUnresolved.Items.Count == 1)
        {
            this.lsvUnresolved.Items[0].Selected = true;
        }
        // ShowDialog blocks until the form closes, so the Closing handler has already set the
        // field by the time it is copied out.
        base.ShowDialog(owner);
        continueConversion = this.continueConversion;
    }


    protected override void Dispose(bool disposing)
    {
        if (disposing && this.components != null)
        {
            this.components.Dispose();
        }
        base.Dispose(disposing);
    }


    private void InitializeComponent()
    {
        ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(frmAssemblyResolution));
        this.lsvResolved = new ListView();
        this.colResolved = new ColumnHeader();
        this.lsvUnresolved = new ListView();
        this.colUnresolved = new ColumnHeader();
        this.txtAssemblyPath = new TextBox();
        this.lblAssemblyPath = new Label();
        this.cmdAssemblyPath = new Button();
        this.cmdClose = new Button();
        this.lblIntro = new Label();
        this.linkHelp = new LinkLabel();
        this.SuspendLayout();
        this.lsvResolved.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
        this.lsvResolved.Columns.AddRange(new ColumnHeader[] { this.colResolved });
        this.lsvResolved.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
        this.lsvResolved.Location = new System.Drawing.Point(8, 197);
        this.lsvResolved.MultiSelect = false;
        this.lsvResolved.Name = "lsvResolved";
        this.lsvResolved.Size = new System.Drawing.Size(553, 106);
        this.lsvResolved.TabIndex = 8;
        this.lsvResolved.UseCompatibleStateImageBehavior = false;
        this.lsvResolved.View = System.Windows.Forms.View.Details;
        this.colResolved.Text = "Resolved Assembly References";
        this.colResolved.Width = 545;
        this.lsvUnresolved.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
        this.lsvUnresolved.Columns.AddRange(new ColumnHeader[] { this.colUnresolved });
        this.lsvUnresolved.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
        this.lsvUnresolved.HideSelection = false;
        this.lsvUnresolved.Location = new System.Drawing.Point(8, 59);
        this.lsvUnresolved.MultiSelect = false;
        this.lsvUnresolved.Name = "lsvUnresolved";
        this.lsvUnresolved.Size = new System.Drawing.Size(553, 103);
        this.lsvUnresolved.TabIndex = 3;
        this.lsvUnresolved.UseCompatibleStateImageBehavior = false;
        this.lsvUnresolved.View = System.Windows.Forms.View.Details;
        this.lsvUnresolved.DoubleClick += new System.EventHandler(this.lsvUnresolved_DoubleClick);
        this.colUnresolved.Text = "Unresolved Assembly References";
        this.colUnresolved.Width = 545;
        this.txtAssemblyPath.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
        this.txtAssemblyPath.Location = new System.Drawing.Point(99, 169);
        this.txtAssemblyPath.Name = "txtAssemblyPath";
        this.txtAssemblyPath.ReadOnly = true;
        this.txtAssemblyPath.Size = new System.Drawing.Size(435, 20);
        this.txtAssemblyPath.TabIndex = 5;
        this.lblAssemblyPath.Location = new System.Drawing.Point(8, 173);
        this.lblAssemblyPath.Name = "lblAssemblyPath";
        this.lblAssemblyPath.Size = new System.Drawing.Size(88, 16);
        this.lblAssemblyPath.TabIndex = 4;
        this.lblAssemblyPath.Text = "Assembly path:";
        this.cmdAssemblyPath.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
        this.cmdAssemblyPath.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
        this.cmdAssemblyPath.Location = new System.Drawing.Point(537, 167);
        this.cmdAssemblyPath.Name = "cmdAssemblyPath";
        this.cmdAssemblyPath.Size = new System.Drawing.Size(24, 22);
        this.cmdAssemblyPath.TabIndex = 6;
        this.cmdAssemblyPath.Text = "...";
        this.cmdAssemblyPath.Click += new System.EventHandler(this.cmdAssemblyPath_Click);
        this.cmdClose.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
        this.cmdClose.DialogResult = System.Windows.Forms.DialogResult.OK;
        this.cmdClose.Location = new System.Drawing.Point(486, 309);
        this.cmdClose.Name = "cmdClose";
        this.cmdClose.Size = new System.Drawing.Size(75, 23);
        this.cmdClose.TabIndex = 9;
        this.cmdClose.Text = "Close";
        this.cmdClose.Click += new System.EventHandler(this.cmdClose_Click);
        this.lblIntro.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
        this.lblIntro.Location = new System.Drawing.Point(8, 8);
        this.lblIntro.Name = "lblIntro";
        this.lblIntro.Size = new System.Drawing.Size(454, 48);
        this.lblIntro.TabIndex = 0;
        this.lblIntro.Text = componentResourceManager.GetString("lblIntro.Text");
        this.linkHelp.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
        this.linkHelp.Image = (System.Drawing.Image)componentResourceManager.GetObject("linkHelp.Image");
        this.linkHelp.Location = new System.Drawing.Point(548, 8);
        this.linkHelp.Name = "linkHelp";
        this.linkHelp.Size = new System.Drawing.Size(16, 16);
        this.linkHelp.TabIndex = 1;
        this.linkHelp.Click += new System.EventHandler(this.linkHelp_Click);
        this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
        this.CancelButton = this.cmdClose;
        this.ClientSize = new System.Drawing.Size(570, 339);
        this.Controls.Add(this.linkHelp);
        this.Controls.Add(this.lblIntro);
        this.Controls.Add(this.cmdClose);
        this.Controls.Add(this.cmdAssemblyPath);
        this.Controls.Add(this.lblAssemblyPath);
        this.Controls.Add(this.txtAssemblyPath);
        this.Controls.Add(this.lsvResolved);
        this.Controls.Add(this.lsvUnresolved);
        this.MinimizeBox = false;
        this.MinimumSize = new System.Drawing.Size(500, 350);
        this.Name = "frmAssemblyResolution";
        this.ShowInTaskbar = false;
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
        this.Text = "Resolution of Assemblies Referenced";
        this.Closing += new System.ComponentModel.CancelEventHandler(this.frmAssemblyResolution_Closing);
        this.ResumeLayout(false);
        this.PerformLayout();
    }


    private void cmdClose_Click(object sender, System.EventArgs e)
    {
        this.Close();
    }


    private void cmdAssemblyPath_Click(object sender, System.EventArgs e)
    {
        this.ResolveSelectedAssembly();
    }


    private void frmAssemblyResolution_Closing(object sender, System.ComponentModel.CancelEventArgs e)
    {
        // Runs on every close, whether by the Close button, Escape through CancelButton, or the
        // title bar. Answering No stops the conversion.
        if (this.lsvUnresolved.Items.Count > 0)
        {
            if (MessageBox.Show(this, "Some assemblies have not been resolved. Continue with the conversion anyway?", Application.ProductName, MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                this.continueConversion = true;
                return;
            }
            this.continueConversion = false;
            return;
        }
        else
        {
            this.continueConversion = true;
        }
    }


    private void lsvUnresolved_DoubleClick(object sender, System.EventArgs e)
    {
        this.ResolveSelectedAssembly();
    }


    private void ResolveSelectedAssembly()
    {
        // Exactly one selected entry is required, since the chosen dll is tied to that entry.
        if (this.lsvUnresolved.SelectedItems.Count != 1)
        {
            MessageBox.Show(this, "Select an unresolved assembly.", Application.ProductName);
            this.lsvUnresolved.Focus();
            return;
        }

        OpenFileDialog fileDialog = new OpenFileDialog();
        fileDialog.DefaultExt = ".dll";
        fileDialog.Filter = "Assemblies (*.dll)|*.dll";
        fileDialog.RestoreDirectory = true;
        fileDialog.Title = "Select the dll for the assembly: " + this.lsvUnresolved.SelectedItems[0].Text;
        fileDialog.CheckFileExists = true;
        fileDialog.CheckPathExists = true;
        fileDialog.AddExtension = true;

        if (fileDialog.ShowDialog(this) == DialogResult.OK)
        {
            try
            {
                // Each exit from this try, including the catch, calls Remove once to balance this
                // Add.
                BusyCursor.Add();
                ListViewItem selectedItem = this.lsvUnresolved.SelectedItems[0];
                // z_a883 decides acceptance from the chosen path and the entry's Tag. A false
                // result or any exception leaves the entry unresolved and shows the same message.
                if (z_a989.z_a993.z_a883(fileDialog.FileName, (bool)selectedItem.Tag))
                {
                    this.txtAssemblyPath.Text = fileDialog.FileName;
                    this.lsvUnresolved.Items.Remove(selectedItem);
                    this.lsvResolved.Items.Add(selectedItem);

                    TorbeLio.AddResolvedAssembly(settingsKey, selectedItem.Text, txtAssemblyPath.Text);
                    TorbeLio.AddResolvedAssembly(TorbeLio.g_cLastUsed,
                        selectedItem.Text, txtAssemblyPath.Text);

                    FileInfo file = new FileInfo(fileDialog.FileName);
                    // Stores the chosen dll's folder in z_a218.z_a223.
                    z_a218.z_a223 = file.DirectoryName;
                    BusyCursor.Remove();
                    if (lsvUnresolved.Items.Count == 0)
                    {
                        MessageBox.Show(this, "All assemblies have been resolved.", Application.ProductName);
                        // With nothing left to resolve, browsing is disabled, and closing then
                        // continues without a prompt.
                        cmdAssemblyPath.Enabled = false;
                    }
                }
                else
                {
                    BusyCursor.Remove();
                    MessageBox.Show(this, "The file selected could not be loaded as an assembly.", Application.ProductName);
                }
            }
            catch
            {
                BusyCursor.Remove();
                MessageBox.Show(this, "The file selected could not be loaded as an assembly.", Application.ProductName);
            }
        }
    }


    private void linkHelp_Click(object sender, System.EventArgs e)
    {
        z_a779.z_a797(this.helpTopic);
    }
}
