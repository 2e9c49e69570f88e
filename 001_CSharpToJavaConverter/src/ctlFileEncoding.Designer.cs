internal partial class ctlFileEncoding : System.Windows.Forms.UserControl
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

    private System.Windows.Forms.GroupBox groupBox3;
    private System.Windows.Forms.RadioButton optOther;
    private System.Windows.Forms.RadioButton optWesternEuropean;
    private System.Windows.Forms.RadioButton optUTF8;
    private System.Windows.Forms.MaskedTextBox mskCodepage;
    private System.Windows.Forms.CheckBox chkIncludeBOMForUTF8;
    private System.ComponentModel.IContainer components;

    private void InitializeComponent()
    {
    this.groupBox3 = new System.Windows.Forms.GroupBox();
    this.chkIncludeBOMForUTF8 = new System.Windows.Forms.CheckBox();
    this.mskCodepage = new System.Windows.Forms.MaskedTextBox();
    this.optOther = new System.Windows.Forms.RadioButton();
    this.optWesternEuropean = new System.Windows.Forms.RadioButton();
    this.optUTF8 = new System.Windows.Forms.RadioButton();
    this.groupBox3.SuspendLayout();
    this.SuspendLayout();
    // 
    // groupBox3
    // 
    this.groupBox3.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
    this.groupBox3.Controls.Add(this.chkIncludeBOMForUTF8);
    this.groupBox3.Controls.Add(this.mskCodepage);
    this.groupBox3.Controls.Add(this.optOther);
    this.groupBox3.Controls.Add(this.optWesternEuropean);
    this.groupBox3.Controls.Add(this.optUTF8);
    this.groupBox3.Location = new System.Drawing.Point(3, 3);
    this.groupBox3.Name = "groupBox3";
    this.groupBox3.Size = new System.Drawing.Size(367, 121);
    this.groupBox3.TabIndex = 3;
    this.groupBox3.TabStop = false;
    this.groupBox3.Text = "Default File Encoding";
    // 
    // chkIncludeBOMForUTF8
    // 
    this.chkIncludeBOMForUTF8.Location = new System.Drawing.Point(42, 43);
    this.chkIncludeBOMForUTF8.Name = "chkIncludeBOMForUTF8";
    this.chkIncludeBOMForUTF8.Size = new System.Drawing.Size(319, 20);
    this.chkIncludeBOMForUTF8.TabIndex = 1;
    this.chkIncludeBOMForUTF8.Text = "Include byte order mark (BOM) for output";
    // 
    // mskCodepage
    // 
    this.mskCodepage.Location = new System.Drawing.Point(273, 89);
    this.mskCodepage.Mask = "00000";
    this.mskCodepage.Name = "mskCodepage";
    this.mskCodepage.Size = new System.Drawing.Size(84, 20);
    this.mskCodepage.TabIndex = 4;
    this.mskCodepage.ValidatingType = typeof(int);
    // 
    // optOther
    // 
    this.optOther.Location = new System.Drawing.Point(16, 89);
    this.optOther.Name = "optOther";
    this.optOther.Size = new System.Drawing.Size(224, 21);
    this.optOther.TabIndex = 3;
    this.optOther.Text = "Other codepage:";
    this.optOther.CheckedChanged += new System.EventHandler(this.optDefOther_CheckedChanged);
    // 
    // optWesternEuropean
    // 
    this.optWesternEuropean.Location = new System.Drawing.Point(16, 67);
    this.optWesternEuropean.Name = "optWesternEuropean";
    this.optWesternEuropean.Size = new System.Drawing.Size(345, 21);
    this.optWesternEuropean.TabIndex = 2;
    this.optWesternEuropean.Text = "Western European (Windows) - codepage 1252";
    // 
    // optUTF8
    // 
    this.optUTF8.Location = new System.Drawing.Point(16, 20);
    this.optUTF8.Name = "optUTF8";
    this.optUTF8.Size = new System.Drawing.Size(345, 21);
    this.optUTF8.TabIndex = 0;
    this.optUTF8.Text = "UTF-8 - codepage 65001";
    this.optUTF8.CheckedChanged += new System.EventHandler(this.optUTF8_CheckedChanged);
    // 
    // ctlFileEncoding
    // 
    this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
    this.Controls.Add(this.groupBox3);
    this.Name = "ctlFileEncoding";
    this.Size = new System.Drawing.Size(373, 127);
    this.groupBox3.ResumeLayout(false);
    this.groupBox3.PerformLayout();
    this.ResumeLayout(false);

    }
}
