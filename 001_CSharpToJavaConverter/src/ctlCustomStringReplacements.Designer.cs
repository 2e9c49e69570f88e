internal partial class ctlCustomStringReplacements : System.Windows.Forms.UserControl
{
    
    //UserControl overrides dispose to clean up the component list.
    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private System.Windows.Forms.Button cmdDeleteCustomReplacement;
    private System.Windows.Forms.Button cmdAddCustomReplacment;
    private System.Windows.Forms.DataGridView grdReplacements;
    private System.Windows.Forms.Button cmdUp;
    private System.Windows.Forms.Button cmdDown;
    private System.Windows.Forms.CheckBox chkExpandRows;
    private System.ComponentModel.IContainer components;

    private void InitializeComponent()
    {
    this.cmdDeleteCustomReplacement = new System.Windows.Forms.Button();
    this.cmdAddCustomReplacment = new System.Windows.Forms.Button();
    this.grdReplacements = new System.Windows.Forms.DataGridView();
    this.cmdUp = new System.Windows.Forms.Button();
    this.cmdDown = new System.Windows.Forms.Button();
    this.chkExpandRows = new System.Windows.Forms.CheckBox();
    ((System.ComponentModel.ISupportInitialize)(this.grdReplacements)).BeginInit();
    this.SuspendLayout();
    // 
    // cmdDeleteCustomReplacement
    // 
    this.cmdDeleteCustomReplacement.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
    this.cmdDeleteCustomReplacement.Location = new System.Drawing.Point(85, 240);
    this.cmdDeleteCustomReplacement.Name = "cmdDeleteCustomReplacement";
    this.cmdDeleteCustomReplacement.Size = new System.Drawing.Size(75, 23);
    this.cmdDeleteCustomReplacement.TabIndex = 2;
    this.cmdDeleteCustomReplacement.Text = "&Delete";
    this.cmdDeleteCustomReplacement.Tag = "3";
    this.cmdDeleteCustomReplacement.Click += new System.EventHandler(this.cmdDeleteCustomReplacement_Click);
    // 
    // cmdAddCustomReplacment
    // 
    this.cmdAddCustomReplacment.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
    this.cmdAddCustomReplacment.Location = new System.Drawing.Point(4, 240);
    this.cmdAddCustomReplacment.Name = "cmdAddCustomReplacment";
    this.cmdAddCustomReplacment.Size = new System.Drawing.Size(75, 23);
    this.cmdAddCustomReplacment.TabIndex = 1;
    this.cmdAddCustomReplacment.Text = "&Add";
    this.cmdAddCustomReplacment.Tag = "";
    this.cmdAddCustomReplacment.Click += new System.EventHandler(this.cmdAddCustomReplacment_Click);
    // 
    // grdReplacements
    // 
    this.grdReplacements.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
    this.grdReplacements.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
    this.grdReplacements.Location = new System.Drawing.Point(3, 3);
    this.grdReplacements.MultiSelect = false;
    this.grdReplacements.Name = "grdReplacements";
    this.grdReplacements.RowHeadersVisible = false;
    this.grdReplacements.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
    this.grdReplacements.Size = new System.Drawing.Size(597, 231);
    this.grdReplacements.TabIndex = 0;
    this.grdReplacements.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.grdReplacements_RowEnter);
    // 
    // cmdUp
    // 
    this.cmdUp.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
    this.cmdUp.Location = new System.Drawing.Point(487, 240);
    this.cmdUp.Name = "cmdUp";
    this.cmdUp.Size = new System.Drawing.Size(55, 23);
    this.cmdUp.TabIndex = 4;
    this.cmdUp.Tag = "";
    this.cmdUp.Text = "&Up";
    this.cmdUp.Click += new System.EventHandler(this.cmdUp_Click);
    // 
    // cmdDown
    // 
    this.cmdDown.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
    this.cmdDown.Location = new System.Drawing.Point(545, 240);
    this.cmdDown.Name = "cmdDown";
    this.cmdDown.Size = new System.Drawing.Size(55, 23);
    this.cmdDown.TabIndex = 5;
    this.cmdDown.Tag = "";
    this.cmdDown.Text = "Do&wn";
    this.cmdDown.Click += new System.EventHandler(this.cmdDown_Click);
    // 
    // chkExpandRows
    // 
    this.chkExpandRows.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
    this.chkExpandRows.Location = new System.Drawing.Point(204, 242);
    this.chkExpandRows.Name = "chkExpandRows";
    this.chkExpandRows.Size = new System.Drawing.Size(277, 24);
    this.chkExpandRows.TabIndex = 3;
    this.chkExpandRows.Text = "Expand rows to show contents";
    this.chkExpandRows.UseVisualStyleBackColor = true;
    this.chkExpandRows.Visible = false;
    this.chkExpandRows.CheckedChanged += new System.EventHandler(this.chkExpandRows_CheckedChanged);
    // 
    // ctlCustomStringReplacements
    // 
    this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
    this.Controls.Add(this.chkExpandRows);
    this.Controls.Add(this.cmdDown);
    this.Controls.Add(this.cmdUp);
    this.Controls.Add(this.cmdDeleteCustomReplacement);
    this.Controls.Add(this.cmdAddCustomReplacment);
    this.Controls.Add(this.grdReplacements);
    this.Name = "ctlCustomStringReplacements";
    this.Size = new System.Drawing.Size(605, 267);
    ((System.ComponentModel.ISupportInitialize)(this.grdReplacements)).EndInit();
    this.ResumeLayout(false);

    }
}
