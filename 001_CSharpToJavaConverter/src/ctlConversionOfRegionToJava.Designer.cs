using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

internal partial class ctlConversionOfRegionToJava : System.Windows.Forms.UserControl
{

	//Overrides dispose to clean up the component list.
	protected override void Dispose(bool disposing)
	{
		if (disposing)
		{
			if (components != null)
			{
				components.Dispose();
			}
		}
		base.Dispose(disposing);
	}

#region Windows Form Designer generated code
	private void InitializeComponent()
	{
		this.groupBox2 = new System.Windows.Forms.GroupBox();
		this.optRegionRemove = new System.Windows.Forms.RadioButton();
		this.optRegionComment = new System.Windows.Forms.RadioButton();
		this.groupBox2.SuspendLayout();
		this.SuspendLayout();
		//
		//groupBox2
		//
		this.groupBox2.Anchor = (System.Windows.Forms.AnchorStyles)(AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
		this.groupBox2.Controls.Add(this.optRegionRemove);
		this.groupBox2.Controls.Add(this.optRegionComment);
		this.groupBox2.Location = new System.Drawing.Point(3, 3);
		this.groupBox2.Name = "groupBox2";
		this.groupBox2.Size = new System.Drawing.Size(294, 52);
		this.groupBox2.TabIndex = 2;
		this.groupBox2.TabStop = false;
		this.groupBox2.Text = "Handling of Preprocessor 'Region'";
		//
		//optRegionRemove
		//
		this.optRegionRemove.Location = new System.Drawing.Point(41, 21);
		this.optRegionRemove.Name = "optRegionRemove";
		this.optRegionRemove.Size = new System.Drawing.Size(108, 21);
		this.optRegionRemove.TabIndex = 0;
		this.optRegionRemove.Text = "Remove";
		//
		//optRegionComment
		//
		this.optRegionComment.Location = new System.Drawing.Point(159, 21);
		this.optRegionComment.Name = "optRegionComment";
		this.optRegionComment.Size = new System.Drawing.Size(122, 21);
		this.optRegionComment.TabIndex = 1;
		this.optRegionComment.Text = "Comment";
		//
		//ctlConversionOfRegionToJava
		//
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
		this.Controls.Add(this.groupBox2);
		this.Name = "ctlConversionOfRegionToJava";
		this.Size = new System.Drawing.Size(300, 58);
		this.groupBox2.ResumeLayout(false);
		this.ResumeLayout(false);
	}
#endregion

	private System.Windows.Forms.GroupBox groupBox2;
	private System.Windows.Forms.RadioButton optRegionRemove;
	private System.Windows.Forms.RadioButton optRegionComment;
	private System.ComponentModel.IContainer components;
}
