/*
 * A Windows Forms panel of four check boxes for Java 8 conversion options, each tied to one
 * setting in Settings, JavaTargetOptions or ConversionSettings. InitializeComponent never sets
 * Checked, so every box starts unchecked. If StoreJava8Options runs before LoadSettings, it writes
 * false to all four settings.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// Like ctlJava7Options, this panel loads its values only when LoadSettings is called, and the
/// host calls StoreJava8Options to write them back.
/// </summary>
internal class ctlJava8Options : UserControl
{
	GroupBox groupBox3;
	private CheckBox chkJavaLambdas;
	private CheckBox chkFunctionalInterfaceAnnotation;
	private CheckBox chkConvertToLocalDateTime;
	private CheckBox chkNullableToJavaOptional;
	private System.ComponentModel.IContainer components;

	public ctlJava8Options()
	{
		InitializeComponent();
	}

	/// <summary>
	/// Each box reads the same setting that StoreJava8Options writes back. A new option needs a
	/// line in both methods.
	/// </summary>
	public void LoadSettings()
	{
		chkJavaLambdas.Checked = Settings.JavaLambdas;
		chkFunctionalInterfaceAnnotation.Checked = JavaTargetOptions.FunctionalInterfaceAnnotation;
		chkConvertToLocalDateTime.Checked = ConversionSettings.ConvertDateTimeToLocalDateTime;
		chkNullableToJavaOptional.Checked = JavaTargetOptions.UseOptional;
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing)
			if (components != null)
				components.Dispose();
		base.Dispose(disposing);
	}
	/// <summary>
	/// Designer layout only: the four boxes stack 20 pixels apart inside groupBox3, with tab order
	/// from top to bottom.
	/// </summary>
	private void InitializeComponent()
	{
		groupBox3 = new GroupBox();
		chkNullableToJavaOptional = new System.Windows.Forms.CheckBox();
		chkConvertToLocalDateTime = new System.Windows.Forms.CheckBox();
		chkFunctionalInterfaceAnnotation = new System.Windows.Forms.CheckBox();
		chkJavaLambdas = new System.Windows.Forms.CheckBox();
		groupBox3.SuspendLayout();
		SuspendLayout();
		// 
		// groupBox3
		// 
		groupBox3.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right));
		groupBox3.Controls.Add(chkNullableToJavaOptional);
		groupBox3.Controls.Add(chkConvertToLocalDateTime);
		groupBox3.Controls.Add(chkFunctionalInterfaceAnnotation);
		groupBox3.Controls.Add(chkJavaLambdas);
		groupBox3.Location = new Point(3, 3);
		groupBox3.Name = "groupBox3";
		groupBox3.Size = new Size(337, 112);
		groupBox3.TabIndex = 4;
		groupBox3.TabStop = false;
		groupBox3.Text = "Java 8 Features";
		// 
		// chkNullableToJavaOptional
		// 
		chkNullableToJavaOptional.Location = new Point(11, 79);
		chkNullableToJavaOptional.Name = "chkNullableToJavaOptional";
		chkNullableToJavaOptional.Size = new Size(317, 20);
		chkNullableToJavaOptional.TabIndex = 3;
		chkNullableToJavaOptional.Text = "Convert System.Nullable to java.util.Optional";
		chkNullableToJavaOptional.UseMnemonic = false;
		// 
		// chkConvertToLocalDateTime
		// 
		chkConvertToLocalDateTime.Location = new Point(11, 59);
		chkConvertToLocalDateTime.Name = "chkConvertToLocalDateTime";
		chkConvertToLocalDateTime.Size = new Size(317, 20);
		chkConvertToLocalDateTime.TabIndex = 2;
		chkConvertToLocalDateTime.Text = "Convert DateTime to java.time.LocalDateTime";
		chkConvertToLocalDateTime.UseMnemonic = false;
		// 
		// chkFunctionalInterfaceAnnotation
		// 
		chkFunctionalInterfaceAnnotation.Location = new Point(11, 39);
		chkFunctionalInterfaceAnnotation.Name = "chkFunctionalInterfaceAnnotation";
		chkFunctionalInterfaceAnnotation.Size = new Size(317, 20);
		chkFunctionalInterfaceAnnotation.TabIndex = 1;
		chkFunctionalInterfaceAnnotation.Text = "Add @FunctionalInterface annotation";
		chkFunctionalInterfaceAnnotation.UseMnemonic = false;
		// 
		// chkJavaLambdas
		// 
		chkJavaLambdas.Location = new Point(11, 19);
		chkJavaLambdas.Name = "chkJavaLambdas";
		chkJavaLambdas.Size = new Size(222, 20);
		chkJavaLambdas.TabIndex = 0;
		chkJavaLambdas.Text = "Convert to Java lambdas";
		chkJavaLambdas.UseMnemonic = false;
		// 
		// ctlJava8Options
		// 
		AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
		Controls.Add(groupBox3);
		Name = "ctlJava8Options";
		Size = new Size(343, 118);
		groupBox3.ResumeLayout(false);
		ResumeLayout(false);
	}
	public void StoreJava8Options()
	{
		Settings.JavaLambdas = chkJavaLambdas.Checked;
		JavaTargetOptions.FunctionalInterfaceAnnotation = chkFunctionalInterfaceAnnotation.Checked;
		ConversionSettings.ConvertDateTimeToLocalDateTime = chkConvertToLocalDateTime.Checked;
		JavaTargetOptions.UseOptional = chkNullableToJavaOptional.Checked;
	}

}
