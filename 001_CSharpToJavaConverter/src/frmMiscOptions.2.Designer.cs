using System;
using System.Drawing;
using System.Windows.Forms;

partial class frmMiscOptions : System.Windows.Forms.Form
{

	//Form overrides dispose to clean up the component list.
	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	private void InitializeComponent()
	{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMiscOptions));
			this.linkMiscHelp = new System.Windows.Forms.LinkLabel();
			this.cmdCancel = new System.Windows.Forms.Button();
			this.cmdOK = new System.Windows.Forms.Button();
			this.chkJavaLambdas = new System.Windows.Forms.CheckBox();
			this.chkBitMaskUnsignedReferences = new System.Windows.Forms.CheckBox();
			this.chkSyntaxOnlyConversion = new System.Windows.Forms.CheckBox();
			this.chkConvertString = new System.Windows.Forms.CheckBox();
			this.chkConvertObject = new System.Windows.Forms.CheckBox();
			this.chkConvertToLocalDateTime = new System.Windows.Forms.CheckBox();
			this.chkFunctionalInterfaceAnnotation = new System.Windows.Forms.CheckBox();
			this.chkAutomaticResourceManagement = new System.Windows.Forms.CheckBox();
			this.chkGenericTypeInference = new System.Windows.Forms.CheckBox();
			this.chkSwitchOnStrings = new System.Windows.Forms.CheckBox();
			this.chkAutomaticPropertiesToFields = new System.Windows.Forms.CheckBox();
			this.chkMethodOverloadsForOptionalParameters = new System.Windows.Forms.CheckBox();
			this.chkBypassAssemblyResolutionDialogs = new System.Windows.Forms.CheckBox();
			this.chkAdjustSyntaxOfDotNetSystemPropertyCalls = new System.Windows.Forms.CheckBox();
			this.chkUseHelperStringsEqualMethod = new System.Windows.Forms.CheckBox();
			this.chkOmitFinalKeywordsOnMethods = new System.Windows.Forms.CheckBox();
			this.chkBypassAttributeConversion = new System.Windows.Forms.CheckBox();
			this.chkLegacyForEachConversion = new System.Windows.Forms.CheckBox();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.optRegionRemove = new System.Windows.Forms.RadioButton();
			this.optRegionComment = new System.Windows.Forms.RadioButton();
			this.chkIdiomaticJavaNamingForTypeMembersAndLocals = new System.Windows.Forms.CheckBox();
			this.chkConvertEvents = new System.Windows.Forms.CheckBox();
			this.groupBox2.SuspendLayout();
			this.SuspendLayout();
			//
			//linkMiscHelp
			//
			this.linkMiscHelp.Anchor = (System.Windows.Forms.AnchorStyles) (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.linkMiscHelp.Image = (System.Drawing.Image) (resources.GetObject("linkMiscHelp.Image"));
			this.linkMiscHelp.Location = new System.Drawing.Point(674, 10);
			this.linkMiscHelp.Name = "linkMiscHelp";
			this.linkMiscHelp.Size = new System.Drawing.Size(16, 16);
			this.linkMiscHelp.TabIndex = 0;
			this.linkMiscHelp.Click += new System.EventHandler(this.linkMiscHelp_Click);
			//
			//cmdCancel
			//
			this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdCancel.Location = new System.Drawing.Point(618, 418);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new System.Drawing.Size(75, 23);
			this.cmdCancel.TabIndex = 23;
			this.cmdCancel.Text = "Cancel";
			this.cmdCancel.UseVisualStyleBackColor = true;
			this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
			//
			//cmdOK
			//
			this.cmdOK.Location = new System.Drawing.Point(538, 418);
			this.cmdOK.Name = "cmdOK";
			this.cmdOK.Size = new System.Drawing.Size(75, 23);
			this.cmdOK.TabIndex = 22;
			this.cmdOK.Text = "OK";
			this.cmdOK.UseVisualStyleBackColor = true;
			this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
			//
			//chkJavaLambdas
			//
			this.chkJavaLambdas.Location = new System.Drawing.Point(12, 174);
			this.chkJavaLambdas.Name = "chkJavaLambdas";
			this.chkJavaLambdas.Size = new System.Drawing.Size(315, 20);
			this.chkJavaLambdas.TabIndex = 9;
			this.chkJavaLambdas.Text = "Convert to Java lambdas";
			this.chkJavaLambdas.UseMnemonic = false;
			this.chkJavaLambdas.UseVisualStyleBackColor = true;
			//
			//chkBitMaskUnsignedReferences
			//
			this.chkBitMaskUnsignedReferences.Location = new System.Drawing.Point(12, 354);
			this.chkBitMaskUnsignedReferences.Name = "chkBitMaskUnsignedReferences";
			this.chkBitMaskUnsignedReferences.Size = new System.Drawing.Size(567, 20);
			this.chkBitMaskUnsignedReferences.TabIndex = 18;
			this.chkBitMaskUnsignedReferences.Text = "Use bitmasks to reproduce unsigned integer behavior for byte, ushort, & uint";
			this.chkBitMaskUnsignedReferences.UseMnemonic = false;
			this.chkBitMaskUnsignedReferences.UseVisualStyleBackColor = true;
			//
			//chkSyntaxOnlyConversion
			//
			this.chkSyntaxOnlyConversion.Location = new System.Drawing.Point(12, 72);
			this.chkSyntaxOnlyConversion.Name = "chkSyntaxOnlyConversion";
			this.chkSyntaxOnlyConversion.Size = new System.Drawing.Size(343, 20);
			this.chkSyntaxOnlyConversion.TabIndex = 4;
			this.chkSyntaxOnlyConversion.Text = "Syntax-only conversion";
			this.chkSyntaxOnlyConversion.UseMnemonic = false;
			this.chkSyntaxOnlyConversion.UseVisualStyleBackColor = true;
			this.chkSyntaxOnlyConversion.CheckedChanged += new System.EventHandler(this.chkSyntaxOnlyConversion_CheckedChanged);
			//
			//chkConvertString
			//
			this.chkConvertString.Location = new System.Drawing.Point(40, 112);
			this.chkConvertString.Name = "chkConvertString";
			this.chkConvertString.Size = new System.Drawing.Size(456, 20);
			this.chkConvertString.TabIndex = 6;
			this.chkConvertString.Text = "Add conversion of System.String to java.lang.String";
			this.chkConvertString.UseMnemonic = false;
			this.chkConvertString.UseVisualStyleBackColor = true;
			//
			//chkConvertObject
			//
			this.chkConvertObject.Location = new System.Drawing.Point(40, 92);
			this.chkConvertObject.Name = "chkConvertObject";
			this.chkConvertObject.Size = new System.Drawing.Size(456, 20);
			this.chkConvertObject.TabIndex = 5;
			this.chkConvertObject.Text = "Add conversion of System.Object to java.lang.Object";
			this.chkConvertObject.UseMnemonic = false;
			this.chkConvertObject.UseVisualStyleBackColor = true;
			//
			//chkConvertToLocalDateTime
			//
			this.chkConvertToLocalDateTime.Location = new System.Drawing.Point(12, 134);
			this.chkConvertToLocalDateTime.Name = "chkConvertToLocalDateTime";
			this.chkConvertToLocalDateTime.Size = new System.Drawing.Size(343, 20);
			this.chkConvertToLocalDateTime.TabIndex = 7;
			this.chkConvertToLocalDateTime.Text = "Convert DateTime to java.time.LocalDateTime";
			this.chkConvertToLocalDateTime.UseMnemonic = false;
			this.chkConvertToLocalDateTime.UseVisualStyleBackColor = true;
			//
			//chkFunctionalInterfaceAnnotation
			//
			this.chkFunctionalInterfaceAnnotation.Location = new System.Drawing.Point(12, 154);
			this.chkFunctionalInterfaceAnnotation.Name = "chkFunctionalInterfaceAnnotation";
			this.chkFunctionalInterfaceAnnotation.Size = new System.Drawing.Size(556, 20);
			this.chkFunctionalInterfaceAnnotation.TabIndex = 8;
			this.chkFunctionalInterfaceAnnotation.Text = "Add @FunctionalInterface annotation to interfaces created from delegates";
			this.chkFunctionalInterfaceAnnotation.UseMnemonic = false;
			this.chkFunctionalInterfaceAnnotation.UseVisualStyleBackColor = true;
			//
			//chkAutomaticResourceManagement
			//
			this.chkAutomaticResourceManagement.Location = new System.Drawing.Point(12, 52);
			this.chkAutomaticResourceManagement.Name = "chkAutomaticResourceManagement";
			this.chkAutomaticResourceManagement.Size = new System.Drawing.Size(361, 20);
			this.chkAutomaticResourceManagement.TabIndex = 3;
			this.chkAutomaticResourceManagement.Text = "Convert 'using' blocks to automatic resource mgt.";
			this.chkAutomaticResourceManagement.UseMnemonic = false;
			this.chkAutomaticResourceManagement.UseVisualStyleBackColor = true;
			//
			//chkGenericTypeInference
			//
			this.chkGenericTypeInference.Location = new System.Drawing.Point(12, 32);
			this.chkGenericTypeInference.Name = "chkGenericTypeInference";
			this.chkGenericTypeInference.Size = new System.Drawing.Size(343, 20);
			this.chkGenericTypeInference.TabIndex = 2;
			this.chkGenericTypeInference.Text = "Use generic type inference (diamond syntax)";
			this.chkGenericTypeInference.UseMnemonic = false;
			this.chkGenericTypeInference.UseVisualStyleBackColor = true;
			//
			//chkSwitchOnStrings
			//
			this.chkSwitchOnStrings.Location = new System.Drawing.Point(12, 12);
			this.chkSwitchOnStrings.Name = "chkSwitchOnStrings";
			this.chkSwitchOnStrings.Size = new System.Drawing.Size(222, 20);
			this.chkSwitchOnStrings.TabIndex = 1;
			this.chkSwitchOnStrings.Text = "Allow switch on strings";
			this.chkSwitchOnStrings.UseMnemonic = false;
			this.chkSwitchOnStrings.UseVisualStyleBackColor = true;
			//
			//chkAutomaticPropertiesToFields
			//
			this.chkAutomaticPropertiesToFields.Location = new System.Drawing.Point(12, 234);
			this.chkAutomaticPropertiesToFields.Name = "chkAutomaticPropertiesToFields";
			this.chkAutomaticPropertiesToFields.Size = new System.Drawing.Size(343, 20);
			this.chkAutomaticPropertiesToFields.TabIndex = 12;
			this.chkAutomaticPropertiesToFields.Text = "Convert automatic properties to fields";
			this.chkAutomaticPropertiesToFields.UseMnemonic = false;
			this.chkAutomaticPropertiesToFields.UseVisualStyleBackColor = true;
			//
			//chkMethodOverloadsForOptionalParameters
			//
			this.chkMethodOverloadsForOptionalParameters.Location = new System.Drawing.Point(12, 314);
			this.chkMethodOverloadsForOptionalParameters.Name = "chkMethodOverloadsForOptionalParameters";
			this.chkMethodOverloadsForOptionalParameters.Size = new System.Drawing.Size(372, 20);
			this.chkMethodOverloadsForOptionalParameters.TabIndex = 16;
			this.chkMethodOverloadsForOptionalParameters.Text = "Generate method overloads for optional parameters";
			this.chkMethodOverloadsForOptionalParameters.UseMnemonic = false;
			this.chkMethodOverloadsForOptionalParameters.UseVisualStyleBackColor = true;
			//
			//chkBypassAssemblyResolutionDialogs
			//
			this.chkBypassAssemblyResolutionDialogs.Location = new System.Drawing.Point(12, 214);
			this.chkBypassAssemblyResolutionDialogs.Name = "chkBypassAssemblyResolutionDialogs";
			this.chkBypassAssemblyResolutionDialogs.Size = new System.Drawing.Size(299, 20);
			this.chkBypassAssemblyResolutionDialogs.TabIndex = 11;
			this.chkBypassAssemblyResolutionDialogs.Text = "Bypass assembly resolution dialogs";
			this.chkBypassAssemblyResolutionDialogs.UseVisualStyleBackColor = true;
			//
			//chkAdjustSyntaxOfDotNetSystemPropertyCalls
			//
			this.chkAdjustSyntaxOfDotNetSystemPropertyCalls.Location = new System.Drawing.Point(12, 334);
			this.chkAdjustSyntaxOfDotNetSystemPropertyCalls.Name = "chkAdjustSyntaxOfDotNetSystemPropertyCalls";
			this.chkAdjustSyntaxOfDotNetSystemPropertyCalls.Size = new System.Drawing.Size(463, 20);
			this.chkAdjustSyntaxOfDotNetSystemPropertyCalls.TabIndex = 17;
			this.chkAdjustSyntaxOfDotNetSystemPropertyCalls.Text = "Adjust syntax of .NET Framework type property references";
			this.chkAdjustSyntaxOfDotNetSystemPropertyCalls.UseMnemonic = false;
			this.chkAdjustSyntaxOfDotNetSystemPropertyCalls.UseVisualStyleBackColor = true;
			//
			//chkUseHelperStringsEqualMethod
			//
			this.chkUseHelperStringsEqualMethod.Location = new System.Drawing.Point(12, 274);
			this.chkUseHelperStringsEqualMethod.Name = "chkUseHelperStringsEqualMethod";
			this.chkUseHelperStringsEqualMethod.Size = new System.Drawing.Size(372, 20);
			this.chkUseHelperStringsEqualMethod.TabIndex = 14;
			this.chkUseHelperStringsEqualMethod.Text = "Use helper 'stringsEqual' method to handle null strings";
			this.chkUseHelperStringsEqualMethod.UseMnemonic = false;
			this.chkUseHelperStringsEqualMethod.UseVisualStyleBackColor = true;
			//
			//chkOmitFinalKeywordsOnMethods
			//
			this.chkOmitFinalKeywordsOnMethods.Location = new System.Drawing.Point(12, 294);
			this.chkOmitFinalKeywordsOnMethods.Name = "chkOmitFinalKeywordsOnMethods";
			this.chkOmitFinalKeywordsOnMethods.Size = new System.Drawing.Size(372, 20);
			this.chkOmitFinalKeywordsOnMethods.TabIndex = 15;
			this.chkOmitFinalKeywordsOnMethods.Text = "Omit 'final' keyword on methods if not explicitly 'sealed'";
			this.chkOmitFinalKeywordsOnMethods.UseMnemonic = false;
			this.chkOmitFinalKeywordsOnMethods.UseVisualStyleBackColor = true;
			//
			//chkBypassAttributeConversion
			//
			this.chkBypassAttributeConversion.Location = new System.Drawing.Point(12, 194);
			this.chkBypassAttributeConversion.Name = "chkBypassAttributeConversion";
			this.chkBypassAttributeConversion.Size = new System.Drawing.Size(315, 20);
			this.chkBypassAttributeConversion.TabIndex = 10;
			this.chkBypassAttributeConversion.Text = "Bypass conversion of .NET attributes";
			this.chkBypassAttributeConversion.UseMnemonic = false;
			this.chkBypassAttributeConversion.UseVisualStyleBackColor = true;
			//
			//chkLegacyForEachConversion
			//
			this.chkLegacyForEachConversion.Location = new System.Drawing.Point(12, 254);
			this.chkLegacyForEachConversion.Name = "chkLegacyForEachConversion";
			this.chkLegacyForEachConversion.Size = new System.Drawing.Size(386, 20);
			this.chkLegacyForEachConversion.TabIndex = 13;
			this.chkLegacyForEachConversion.Text = "Convert 'foreach' loops to their pre-Java 1.5 equivalents";
			this.chkLegacyForEachConversion.UseMnemonic = false;
			this.chkLegacyForEachConversion.UseVisualStyleBackColor = true;
			//
			//groupBox2
			//
			this.groupBox2.BackColor = System.Drawing.Color.Transparent;
			this.groupBox2.Controls.Add(this.optRegionRemove);
			this.groupBox2.Controls.Add(this.optRegionComment);
			this.groupBox2.Location = new System.Drawing.Point(399, 30);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(294, 52);
			this.groupBox2.TabIndex = 21;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Handling of Preprocessor 'Region'";
			//
			//optRegionRemove
			//
			this.optRegionRemove.Location = new System.Drawing.Point(180, 20);
			this.optRegionRemove.Name = "optRegionRemove";
			this.optRegionRemove.Size = new System.Drawing.Size(108, 21);
			this.optRegionRemove.TabIndex = 1;
			this.optRegionRemove.Text = "Remove";
			this.optRegionRemove.UseVisualStyleBackColor = true;
			//
			//optRegionComment
			//
			this.optRegionComment.Location = new System.Drawing.Point(36, 20);
			this.optRegionComment.Name = "optRegionComment";
			this.optRegionComment.Size = new System.Drawing.Size(127, 21);
			this.optRegionComment.TabIndex = 0;
			this.optRegionComment.Text = "Comment";
			this.optRegionComment.UseVisualStyleBackColor = true;
			//
			//chkIdiomaticJavaNamingForTypeMembersAndLocals
			//
			this.chkIdiomaticJavaNamingForTypeMembersAndLocals.Location = new System.Drawing.Point(12, 374);
			this.chkIdiomaticJavaNamingForTypeMembersAndLocals.Name = "chkIdiomaticJavaNamingForTypeMembersAndLocals";
			this.chkIdiomaticJavaNamingForTypeMembersAndLocals.Size = new System.Drawing.Size(629, 20);
			this.chkIdiomaticJavaNamingForTypeMembersAndLocals.TabIndex = 19;
			this.chkIdiomaticJavaNamingForTypeMembersAndLocals.Text = "Use lower case first letter for methods, fields, parameters, & variables";
			this.chkIdiomaticJavaNamingForTypeMembersAndLocals.UseMnemonic = false;
			this.chkIdiomaticJavaNamingForTypeMembersAndLocals.UseVisualStyleBackColor = true;
			//
			//chkConvertEvents
			//
			this.chkConvertEvents.Location = new System.Drawing.Point(12, 394);
			this.chkConvertEvents.Name = "chkConvertEvents";
			this.chkConvertEvents.Size = new System.Drawing.Size(427, 20);
			this.chkConvertEvents.TabIndex = 20;
			this.chkConvertEvents.Text = "Convert events using a helper class";
			this.chkConvertEvents.UseVisualStyleBackColor = true;
			//
			//frmMiscOptions
			//
			this.AcceptButton = this.cmdOK;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.SystemColors.Control;
			this.CancelButton = this.cmdCancel;
			this.ClientSize = new System.Drawing.Size(702, 449);
			this.Controls.Add(this.chkConvertEvents);
			this.Controls.Add(this.chkIdiomaticJavaNamingForTypeMembersAndLocals);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.chkJavaLambdas);
			this.Controls.Add(this.chkBitMaskUnsignedReferences);
			this.Controls.Add(this.chkSyntaxOnlyConversion);
			this.Controls.Add(this.chkConvertString);
			this.Controls.Add(this.chkConvertObject);
			this.Controls.Add(this.chkConvertToLocalDateTime);
			this.Controls.Add(this.chkFunctionalInterfaceAnnotation);
			this.Controls.Add(this.chkAutomaticResourceManagement);
			this.Controls.Add(this.chkGenericTypeInference);
			this.Controls.Add(this.chkSwitchOnStrings);
			this.Controls.Add(this.chkAutomaticPropertiesToFields);
			this.Controls.Add(this.chkMethodOverloadsForOptionalParameters);
			this.Controls.Add(this.chkBypassAssemblyResolutionDialogs);
			this.Controls.Add(this.chkAdjustSyntaxOfDotNetSystemPropertyCalls);
			this.Controls.Add(this.chkUseHelperStringsEqualMethod);
			this.Controls.Add(this.chkOmitFinalKeywordsOnMethods);
			this.Controls.Add(this.chkBypassAttributeConversion);
			this.Controls.Add(this.chkLegacyForEachConversion);
			this.Controls.Add(this.cmdCancel);
			this.Controls.Add(this.cmdOK);
			this.Controls.Add(this.linkMiscHelp);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmMiscOptions";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Miscellaneous Options";
			this.groupBox2.ResumeLayout(false);
			this.ResumeLayout(false);

	}
	private System.Windows.Forms.LinkLabel linkMiscHelp;
	private System.Windows.Forms.Button cmdCancel;
	private System.Windows.Forms.Button cmdOK;
	private System.Windows.Forms.CheckBox chkJavaLambdas;
	private System.Windows.Forms.CheckBox chkBitMaskUnsignedReferences;
	private System.Windows.Forms.CheckBox chkSyntaxOnlyConversion;
	private System.Windows.Forms.CheckBox chkConvertString;
	private System.Windows.Forms.CheckBox chkConvertObject;
	private System.Windows.Forms.CheckBox chkConvertToLocalDateTime;
	private System.Windows.Forms.CheckBox chkFunctionalInterfaceAnnotation;
	private System.Windows.Forms.CheckBox chkAutomaticResourceManagement;
	private System.Windows.Forms.CheckBox chkGenericTypeInference;
	private System.Windows.Forms.CheckBox chkSwitchOnStrings;
	private System.Windows.Forms.CheckBox chkAutomaticPropertiesToFields;
	private System.Windows.Forms.CheckBox chkMethodOverloadsForOptionalParameters;
	private System.Windows.Forms.CheckBox chkBypassAssemblyResolutionDialogs;
	private System.Windows.Forms.CheckBox chkAdjustSyntaxOfDotNetSystemPropertyCalls;
	private System.Windows.Forms.CheckBox chkUseHelperStringsEqualMethod;
	private System.Windows.Forms.CheckBox chkOmitFinalKeywordsOnMethods;
	private System.Windows.Forms.CheckBox chkBypassAttributeConversion;
	private System.Windows.Forms.CheckBox chkLegacyForEachConversion;
	private System.Windows.Forms.GroupBox groupBox2;
	private System.Windows.Forms.RadioButton optRegionRemove;
	private System.Windows.Forms.RadioButton optRegionComment;
	private System.Windows.Forms.CheckBox chkIdiomaticJavaNamingForTypeMembersAndLocals;
	private System.Windows.Forms.CheckBox chkConvertEvents;
	private System.ComponentModel.IContainer components;
}
