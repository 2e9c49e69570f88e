partial class frmMiscOptions
{
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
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
        this.cmdCancel = new System.Windows.Forms.Button();
        this.cmdOK = new System.Windows.Forms.Button();
        this.chkJavaLambdas = new System.Windows.Forms.CheckBox();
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
        this.chkIdiomaticJavaNamingForTypeMembersAndLocals = new System.Windows.Forms.CheckBox();
        this.chkConvertEvents = new System.Windows.Forms.CheckBox();
        this.chkConvertAssemblyInfoAttributesToFields = new System.Windows.Forms.CheckBox();
        this.chkConvertGenericListMethodsUsingPredicates = new System.Windows.Forms.CheckBox();
        this.lblArgumentBecomingInstanceObject = new System.Windows.Forms.Label();
        this.panel1 = new System.Windows.Forms.Panel();
        this.optRegionRemove = new System.Windows.Forms.RadioButton();
        this.optRegionComment = new System.Windows.Forms.RadioButton();
        this.panel4 = new System.Windows.Forms.Panel();
        this.optNullableToJavaOptional = new System.Windows.Forms.RadioButton();
        this.optNullableToWrapperTypes = new System.Windows.Forms.RadioButton();
        this.label2 = new System.Windows.Forms.Label();
        this.panel2 = new System.Windows.Forms.Panel();
        this.optUnsignedTypeToLargerSignedType = new System.Windows.Forms.RadioButton();
        this.optUnsignedTypeToCorrespondingSignedType = new System.Windows.Forms.RadioButton();
        this.optUnsignedTypeToSignedWithBitmasking = new System.Windows.Forms.RadioButton();
        this.label3 = new System.Windows.Forms.Label();
        this.panel1.SuspendLayout();
        this.panel4.SuspendLayout();
        this.panel2.SuspendLayout();
        this.SuspendLayout();
        // 
        // cmdCancel
        // 
        this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this.cmdCancel.Location = new System.Drawing.Point(637, 717);
        this.cmdCancel.Name = "cmdCancel";
        this.cmdCancel.Size = new System.Drawing.Size(75, 23);
        this.cmdCancel.TabIndex = 31;
        this.cmdCancel.Text = "Cancel";
        this.cmdCancel.UseVisualStyleBackColor = true;
        this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
        // 
        // cmdOK
        // 
        this.cmdOK.Location = new System.Drawing.Point(557, 717);
        this.cmdOK.Name = "cmdOK";
        this.cmdOK.Size = new System.Drawing.Size(75, 23);
        this.cmdOK.TabIndex = 30;
        this.cmdOK.Text = "OK";
        this.cmdOK.UseVisualStyleBackColor = true;
        this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
        // 
        // chkJavaLambdas
        // 
        this.chkJavaLambdas.Location = new System.Drawing.Point(12, 194);
        this.chkJavaLambdas.Name = "chkJavaLambdas";
        this.chkJavaLambdas.Size = new System.Drawing.Size(315, 21);
        this.chkJavaLambdas.TabIndex = 9;
        this.chkJavaLambdas.Text = "Convert to Java lambdas";
        this.chkJavaLambdas.UseMnemonic = false;
        this.chkJavaLambdas.UseVisualStyleBackColor = true;
        // 
        // chkSyntaxOnlyConversion
        // 
        this.chkSyntaxOnlyConversion.Location = new System.Drawing.Point(12, 78);
        this.chkSyntaxOnlyConversion.Name = "chkSyntaxOnlyConversion";
        this.chkSyntaxOnlyConversion.Size = new System.Drawing.Size(343, 21);
        this.chkSyntaxOnlyConversion.TabIndex = 4;
        this.chkSyntaxOnlyConversion.Text = "Syntax-only conversion";
        this.chkSyntaxOnlyConversion.UseMnemonic = false;
        this.chkSyntaxOnlyConversion.UseVisualStyleBackColor = true;
        this.chkSyntaxOnlyConversion.CheckedChanged += new System.EventHandler(this.chkSyntaxOnlyConversion_CheckedChanged);
        // 
        // chkConvertString
        // 
        this.chkConvertString.Location = new System.Drawing.Point(40, 122);
        this.chkConvertString.Name = "chkConvertString";
        this.chkConvertString.Size = new System.Drawing.Size(456, 21);
        this.chkConvertString.TabIndex = 6;
        this.chkConvertString.Text = "Add conversion of System.String to java.lang.String";
        this.chkConvertString.UseMnemonic = false;
        this.chkConvertString.UseVisualStyleBackColor = true;
        // 
        // chkConvertObject
        // 
        this.chkConvertObject.Location = new System.Drawing.Point(40, 100);
        this.chkConvertObject.Name = "chkConvertObject";
        this.chkConvertObject.Size = new System.Drawing.Size(478, 21);
        this.chkConvertObject.TabIndex = 5;
        this.chkConvertObject.Text = "Add conversion of System.Object to java.lang.Object";
        this.chkConvertObject.UseMnemonic = false;
        this.chkConvertObject.UseVisualStyleBackColor = true;
        // 
        // chkConvertToLocalDateTime
        // 
        this.chkConvertToLocalDateTime.Location = new System.Drawing.Point(12, 146);
        this.chkConvertToLocalDateTime.Name = "chkConvertToLocalDateTime";
        this.chkConvertToLocalDateTime.Size = new System.Drawing.Size(427, 21);
        this.chkConvertToLocalDateTime.TabIndex = 7;
        this.chkConvertToLocalDateTime.Text = "Convert DateTime to java.time.LocalDateTime";
        this.chkConvertToLocalDateTime.UseMnemonic = false;
        this.chkConvertToLocalDateTime.UseVisualStyleBackColor = true;
        // 
        // chkFunctionalInterfaceAnnotation
        // 
        this.chkFunctionalInterfaceAnnotation.Location = new System.Drawing.Point(12, 172);
        this.chkFunctionalInterfaceAnnotation.Name = "chkFunctionalInterfaceAnnotation";
        this.chkFunctionalInterfaceAnnotation.Size = new System.Drawing.Size(599, 21);
        this.chkFunctionalInterfaceAnnotation.TabIndex = 8;
        this.chkFunctionalInterfaceAnnotation.Text = "Add @FunctionalInterface annotation to interfaces created from delegates";
        this.chkFunctionalInterfaceAnnotation.UseMnemonic = false;
        this.chkFunctionalInterfaceAnnotation.UseVisualStyleBackColor = true;
        // 
        // chkAutomaticResourceManagement
        // 
        this.chkAutomaticResourceManagement.Location = new System.Drawing.Point(12, 56);
        this.chkAutomaticResourceManagement.Name = "chkAutomaticResourceManagement";
        this.chkAutomaticResourceManagement.Size = new System.Drawing.Size(427, 21);
        this.chkAutomaticResourceManagement.TabIndex = 3;
        this.chkAutomaticResourceManagement.Text = "Convert 'using' blocks to automatic resource mgt.";
        this.chkAutomaticResourceManagement.UseMnemonic = false;
        this.chkAutomaticResourceManagement.UseVisualStyleBackColor = true;
        // 
        // chkGenericTypeInference
        // 
        this.chkGenericTypeInference.Location = new System.Drawing.Point(12, 34);
        this.chkGenericTypeInference.Name = "chkGenericTypeInference";
        this.chkGenericTypeInference.Size = new System.Drawing.Size(396, 21);
        this.chkGenericTypeInference.TabIndex = 2;
        this.chkGenericTypeInference.Text = "Use generic type inference (diamond syntax)";
        this.chkGenericTypeInference.UseMnemonic = false;
        this.chkGenericTypeInference.UseVisualStyleBackColor = true;
        // 
        // chkSwitchOnStrings
        // 
        this.chkSwitchOnStrings.Location = new System.Drawing.Point(12, 12);
        this.chkSwitchOnStrings.Name = "chkSwitchOnStrings";
        this.chkSwitchOnStrings.Size = new System.Drawing.Size(255, 21);
        this.chkSwitchOnStrings.TabIndex = 1;
        this.chkSwitchOnStrings.Text = "Allow switch on strings";
        this.chkSwitchOnStrings.UseMnemonic = false;
        this.chkSwitchOnStrings.UseVisualStyleBackColor = true;
        // 
        // chkAutomaticPropertiesToFields
        // 
        this.chkAutomaticPropertiesToFields.Location = new System.Drawing.Point(12, 260);
        this.chkAutomaticPropertiesToFields.Name = "chkAutomaticPropertiesToFields";
        this.chkAutomaticPropertiesToFields.Size = new System.Drawing.Size(343, 21);
        this.chkAutomaticPropertiesToFields.TabIndex = 12;
        this.chkAutomaticPropertiesToFields.Text = "Convert automatic properties to fields";
        this.chkAutomaticPropertiesToFields.UseMnemonic = false;
        this.chkAutomaticPropertiesToFields.UseVisualStyleBackColor = true;
        // 
        // chkMethodOverloadsForOptionalParameters
        // 
        this.chkMethodOverloadsForOptionalParameters.Location = new System.Drawing.Point(12, 326);
        this.chkMethodOverloadsForOptionalParameters.Name = "chkMethodOverloadsForOptionalParameters";
        this.chkMethodOverloadsForOptionalParameters.Size = new System.Drawing.Size(484, 21);
        this.chkMethodOverloadsForOptionalParameters.TabIndex = 16;
        this.chkMethodOverloadsForOptionalParameters.Text = "Generate method overloads for optional parameters";
        this.chkMethodOverloadsForOptionalParameters.UseMnemonic = false;
        this.chkMethodOverloadsForOptionalParameters.UseVisualStyleBackColor = true;
        // 
        // chkBypassAssemblyResolutionDialogs
        // 
        this.chkBypassAssemblyResolutionDialogs.Location = new System.Drawing.Point(12, 238);
        this.chkBypassAssemblyResolutionDialogs.Name = "chkBypassAssemblyResolutionDialogs";
        this.chkBypassAssemblyResolutionDialogs.Size = new System.Drawing.Size(354, 21);
        this.chkBypassAssemblyResolutionDialogs.TabIndex = 11;
        this.chkBypassAssemblyResolutionDialogs.Text = "Bypass assembly resolution dialogs";
        this.chkBypassAssemblyResolutionDialogs.UseVisualStyleBackColor = true;
        // 
        // chkAdjustSyntaxOfDotNetSystemPropertyCalls
        // 
        this.chkAdjustSyntaxOfDotNetSystemPropertyCalls.Location = new System.Drawing.Point(12, 348);
        this.chkAdjustSyntaxOfDotNetSystemPropertyCalls.Name = "chkAdjustSyntaxOfDotNetSystemPropertyCalls";
        this.chkAdjustSyntaxOfDotNetSystemPropertyCalls.Size = new System.Drawing.Size(513, 21);
        this.chkAdjustSyntaxOfDotNetSystemPropertyCalls.TabIndex = 17;
        this.chkAdjustSyntaxOfDotNetSystemPropertyCalls.Text = "Adjust syntax of .NET Framework type property references";
        this.chkAdjustSyntaxOfDotNetSystemPropertyCalls.UseMnemonic = false;
        this.chkAdjustSyntaxOfDotNetSystemPropertyCalls.UseVisualStyleBackColor = true;
        // 
        // chkUseHelperStringsEqualMethod
        // 
        this.chkUseHelperStringsEqualMethod.Location = new System.Drawing.Point(12, 282);
        this.chkUseHelperStringsEqualMethod.Name = "chkUseHelperStringsEqualMethod";
        this.chkUseHelperStringsEqualMethod.Size = new System.Drawing.Size(498, 21);
        this.chkUseHelperStringsEqualMethod.TabIndex = 14;
        this.chkUseHelperStringsEqualMethod.Text = "Use helper 'stringsEqual' method to handle null strings";
        this.chkUseHelperStringsEqualMethod.UseMnemonic = false;
        this.chkUseHelperStringsEqualMethod.UseVisualStyleBackColor = true;
        // 
        // chkOmitFinalKeywordsOnMethods
        // 
        this.chkOmitFinalKeywordsOnMethods.Location = new System.Drawing.Point(12, 304);
        this.chkOmitFinalKeywordsOnMethods.Name = "chkOmitFinalKeywordsOnMethods";
        this.chkOmitFinalKeywordsOnMethods.Size = new System.Drawing.Size(506, 21);
        this.chkOmitFinalKeywordsOnMethods.TabIndex = 15;
        this.chkOmitFinalKeywordsOnMethods.Text = "Omit 'final' keyword on methods if not explicitly 'sealed'";
        this.chkOmitFinalKeywordsOnMethods.UseMnemonic = false;
        this.chkOmitFinalKeywordsOnMethods.UseVisualStyleBackColor = true;
        // 
        // chkBypassAttributeConversion
        // 
        this.chkBypassAttributeConversion.Location = new System.Drawing.Point(12, 216);
        this.chkBypassAttributeConversion.Name = "chkBypassAttributeConversion";
        this.chkBypassAttributeConversion.Size = new System.Drawing.Size(375, 21);
        this.chkBypassAttributeConversion.TabIndex = 10;
        this.chkBypassAttributeConversion.Text = "Bypass conversion of .NET attributes";
        this.chkBypassAttributeConversion.UseMnemonic = false;
        this.chkBypassAttributeConversion.UseVisualStyleBackColor = true;
        // 
        // chkIdiomaticJavaNamingForTypeMembersAndLocals
        // 
        this.chkIdiomaticJavaNamingForTypeMembersAndLocals.Location = new System.Drawing.Point(12, 370);
        this.chkIdiomaticJavaNamingForTypeMembersAndLocals.Name = "chkIdiomaticJavaNamingForTypeMembersAndLocals";
        this.chkIdiomaticJavaNamingForTypeMembersAndLocals.Size = new System.Drawing.Size(567, 21);
        this.chkIdiomaticJavaNamingForTypeMembersAndLocals.TabIndex = 19;
        this.chkIdiomaticJavaNamingForTypeMembersAndLocals.Text = "Use lower case first letter for methods, fields, parameters, & variables";
        this.chkIdiomaticJavaNamingForTypeMembersAndLocals.UseMnemonic = false;
        this.chkIdiomaticJavaNamingForTypeMembersAndLocals.UseVisualStyleBackColor = true;
        // 
        // chkConvertEvents
        // 
        this.chkConvertEvents.Location = new System.Drawing.Point(12, 392);
        this.chkConvertEvents.Name = "chkConvertEvents";
        this.chkConvertEvents.Size = new System.Drawing.Size(427, 21);
        this.chkConvertEvents.TabIndex = 20;
        this.chkConvertEvents.Text = "Convert events using a helper class";
        this.chkConvertEvents.UseVisualStyleBackColor = true;
        // 
        // chkConvertAssemblyInfoAttributesToFields
        // 
        this.chkConvertAssemblyInfoAttributesToFields.Location = new System.Drawing.Point(12, 414);
        this.chkConvertAssemblyInfoAttributesToFields.Name = "chkConvertAssemblyInfoAttributesToFields";
        this.chkConvertAssemblyInfoAttributesToFields.Size = new System.Drawing.Size(427, 21);
        this.chkConvertAssemblyInfoAttributesToFields.TabIndex = 21;
        this.chkConvertAssemblyInfoAttributesToFields.Text = "Convert AssemblyInfo attributes to fields";
        this.chkConvertAssemblyInfoAttributesToFields.UseVisualStyleBackColor = true;
        // 
        // chkConvertGenericListMethodsUsingPredicates
        // 
        this.chkConvertGenericListMethodsUsingPredicates.Location = new System.Drawing.Point(12, 436);
        this.chkConvertGenericListMethodsUsingPredicates.Name = "chkConvertGenericListMethodsUsingPredicates";
        this.chkConvertGenericListMethodsUsingPredicates.Size = new System.Drawing.Size(599, 21);
        this.chkConvertGenericListMethodsUsingPredicates.TabIndex = 22;
        this.chkConvertGenericListMethodsUsingPredicates.Text = "Convert generic List methods which have System.Predicate parameters";
        this.chkConvertGenericListMethodsUsingPredicates.UseVisualStyleBackColor = true;
        // 
        // lblArgumentBecomingInstanceObject
        // 
        this.lblArgumentBecomingInstanceObject.Location = new System.Drawing.Point(12, 680);
        this.lblArgumentBecomingInstanceObject.Name = "lblArgumentBecomingInstanceObject";
        this.lblArgumentBecomingInstanceObject.Size = new System.Drawing.Size(255, 17);
        this.lblArgumentBecomingInstanceObject.TabIndex = 28;
        this.lblArgumentBecomingInstanceObject.Text = "Handling of preprocessor '#region':";
        // 
        // panel1
        // 
        this.panel1.Controls.Add(this.optRegionRemove);
        this.panel1.Controls.Add(this.optRegionComment);
        this.panel1.Location = new System.Drawing.Point(273, 674);
        this.panel1.Name = "panel1";
        this.panel1.Size = new System.Drawing.Size(237, 28);
        this.panel1.TabIndex = 29;
        // 
        // optRegionRemove
        // 
        this.optRegionRemove.Location = new System.Drawing.Point(122, 3);
        this.optRegionRemove.Name = "optRegionRemove";
        this.optRegionRemove.Size = new System.Drawing.Size(104, 21);
        this.optRegionRemove.TabIndex = 1;
        this.optRegionRemove.Text = "Remove";
        this.optRegionRemove.UseVisualStyleBackColor = true;
        // 
        // optRegionComment
        // 
        this.optRegionComment.Location = new System.Drawing.Point(5, 3);
        this.optRegionComment.Name = "optRegionComment";
        this.optRegionComment.Size = new System.Drawing.Size(109, 21);
        this.optRegionComment.TabIndex = 0;
        this.optRegionComment.Text = "Comment";
        this.optRegionComment.UseVisualStyleBackColor = true;
        // 
        // panel4
        // 
        this.panel4.Controls.Add(this.optNullableToJavaOptional);
        this.panel4.Controls.Add(this.optNullableToWrapperTypes);
        this.panel4.Location = new System.Drawing.Point(34, 489);
        this.panel4.Name = "panel4";
        this.panel4.Size = new System.Drawing.Size(678, 62);
        this.panel4.TabIndex = 25;
        // 
        // optNullableToJavaOptional
        // 
        this.optNullableToJavaOptional.Location = new System.Drawing.Point(12, 5);
        this.optNullableToJavaOptional.Name = "optNullableToJavaOptional";
        this.optNullableToJavaOptional.Size = new System.Drawing.Size(294, 21);
        this.optNullableToJavaOptional.TabIndex = 0;
        this.optNullableToJavaOptional.Text = "Convert to java.util.Optional";
        this.optNullableToJavaOptional.UseVisualStyleBackColor = true;
        // 
        // optNullableToWrapperTypes
        // 
        this.optNullableToWrapperTypes.Location = new System.Drawing.Point(12, 27);
        this.optNullableToWrapperTypes.Name = "optNullableToWrapperTypes";
        this.optNullableToWrapperTypes.Size = new System.Drawing.Size(654, 21);
        this.optNullableToWrapperTypes.TabIndex = 1;
        this.optNullableToWrapperTypes.Text = "Convert to wrapper types if the type argument is primitive (e.g., Nullable<int> -" + "> Integer)";
        this.optNullableToWrapperTypes.UseVisualStyleBackColor = true;
        // 
        // label2
        // 
        this.label2.Location = new System.Drawing.Point(12, 469);
        this.label2.Name = "label2";
        this.label2.Size = new System.Drawing.Size(328, 17);
        this.label2.TabIndex = 24;
        this.label2.Text = "Conversion of System.Nullable:";
        // 
        // panel2
        // 
        this.panel2.Controls.Add(this.optUnsignedTypeToLargerSignedType);
        this.panel2.Controls.Add(this.optUnsignedTypeToCorrespondingSignedType);
        this.panel2.Controls.Add(this.optUnsignedTypeToSignedWithBitmasking);
        this.panel2.Location = new System.Drawing.Point(34, 580);
        this.panel2.Name = "panel2";
        this.panel2.Size = new System.Drawing.Size(678, 82);
        this.panel2.TabIndex = 27;
        // 
        // optUnsignedTypeToLargerSignedType
        // 
        this.optUnsignedTypeToLargerSignedType.Location = new System.Drawing.Point(12, 49);
        this.optUnsignedTypeToLargerSignedType.Name = "optUnsignedTypeToLargerSignedType";
        this.optUnsignedTypeToLargerSignedType.Size = new System.Drawing.Size(403, 21);
        this.optUnsignedTypeToLargerSignedType.TabIndex = 2;
        this.optUnsignedTypeToLargerSignedType.Text = "Convert to the next larger signed type";
        this.optUnsignedTypeToLargerSignedType.UseVisualStyleBackColor = true;
        // 
        // optUnsignedTypeToCorrespondingSignedType
        // 
        this.optUnsignedTypeToCorrespondingSignedType.Location = new System.Drawing.Point(12, 5);
        this.optUnsignedTypeToCorrespondingSignedType.Name = "optUnsignedTypeToCorrespondingSignedType";
        this.optUnsignedTypeToCorrespondingSignedType.Size = new System.Drawing.Size(403, 21);
        this.optUnsignedTypeToCorrespondingSignedType.TabIndex = 0;
        this.optUnsignedTypeToCorrespondingSignedType.Text = "Convert to the corresponding signed type";
        this.optUnsignedTypeToCorrespondingSignedType.UseVisualStyleBackColor = true;
        // 
        // optUnsignedTypeToSignedWithBitmasking
        // 
        this.optUnsignedTypeToSignedWithBitmasking.Location = new System.Drawing.Point(12, 27);
        this.optUnsignedTypeToSignedWithBitmasking.Name = "optUnsignedTypeToSignedWithBitmasking";
        this.optUnsignedTypeToSignedWithBitmasking.Size = new System.Drawing.Size(648, 21);
        this.optUnsignedTypeToSignedWithBitmasking.TabIndex = 1;
        this.optUnsignedTypeToSignedWithBitmasking.Text = "Convert to the corresponding signed type with bitmasking";
        this.optUnsignedTypeToSignedWithBitmasking.UseVisualStyleBackColor = true;
        // 
        // label3
        // 
        this.label3.Location = new System.Drawing.Point(12, 560);
        this.label3.Name = "label3";
        this.label3.Size = new System.Drawing.Size(386, 17);
        this.label3.TabIndex = 26;
        this.label3.Text = "Conversion of unsigned integer types:";
        // 
        // frmMiscOptions
        // 
        this.AcceptButton = this.cmdOK;
        this.AutoScaleDimensions = new System.Drawing.SizeF(120F, 120F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
        this.BackColor = System.Drawing.SystemColors.Control;
        this.CancelButton = this.cmdCancel;
        this.ClientSize = new System.Drawing.Size(724, 751);
        this.Controls.Add(this.panel2);
        this.Controls.Add(this.label3);
        this.Controls.Add(this.panel4);
        this.Controls.Add(this.label2);
        this.Controls.Add(this.panel1);
        this.Controls.Add(this.lblArgumentBecomingInstanceObject);
        this.Controls.Add(this.chkConvertGenericListMethodsUsingPredicates);
        this.Controls.Add(this.chkConvertAssemblyInfoAttributesToFields);
        this.Controls.Add(this.chkConvertEvents);
        this.Controls.Add(this.chkIdiomaticJavaNamingForTypeMembersAndLocals);
        this.Controls.Add(this.chkJavaLambdas);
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
        this.Controls.Add(this.cmdCancel);
        this.Controls.Add(this.cmdOK);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
        this.HelpButton = true;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "frmMiscOptions";
        this.ShowIcon = false;
        this.ShowInTaskbar = false;
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
        this.Text = "Miscellaneous Options";
        this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.frmMiscOptions_HelpButtonClicked);
        this.panel1.ResumeLayout(false);
        this.panel4.ResumeLayout(false);
        this.panel2.ResumeLayout(false);
        this.ResumeLayout(false);
    }

    private System.Windows.Forms.Button cmdCancel;
    private System.Windows.Forms.Button cmdOK;
    private System.Windows.Forms.CheckBox chkJavaLambdas;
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
    private System.Windows.Forms.CheckBox chkIdiomaticJavaNamingForTypeMembersAndLocals;
    private System.Windows.Forms.CheckBox chkConvertEvents;
    private System.Windows.Forms.CheckBox chkConvertAssemblyInfoAttributesToFields;
    private System.Windows.Forms.CheckBox chkConvertGenericListMethodsUsingPredicates;
    private System.Windows.Forms.Label lblArgumentBecomingInstanceObject;
    private System.Windows.Forms.Panel panel1;
    private System.Windows.Forms.RadioButton optRegionRemove;
    private System.Windows.Forms.RadioButton optRegionComment;
    private System.Windows.Forms.Panel panel4;
    private System.Windows.Forms.RadioButton optNullableToJavaOptional;
    private System.Windows.Forms.RadioButton optNullableToWrapperTypes;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.Panel panel2;
    private System.Windows.Forms.RadioButton optUnsignedTypeToLargerSignedType;
    private System.Windows.Forms.RadioButton optUnsignedTypeToCorrespondingSignedType;
    private System.Windows.Forms.RadioButton optUnsignedTypeToSignedWithBitmasking;
    private System.Windows.Forms.Label label3;
}
