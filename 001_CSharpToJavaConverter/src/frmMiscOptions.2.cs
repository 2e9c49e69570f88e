/*
 * Shows the miscellaneous Java conversion options as radio buttons and check boxes, loads them
 * from the option holders (Options, JavaTargetOptions, JavaTargetCommonOptions, GeneralOptions)
 * when the dialog is made, and writes them back only on OK. The syntax-only box governs others: it
 * enables the Convert Object and Convert String boxes, disables the Local Date-Time box, and
 * decides which of them OK stores. Cancel closes the dialog without writing anything.
 */
using System;
using System.Windows.Forms;

partial class frmMiscOptions : System.Windows.Forms.Form
{
	public frmMiscOptions():base()
	{

		InitializeComponent();
		AppUI.SetButtonImages(this.linkMiscHelp, this);

		// Any stored value other than "comment" selects Remove, while OK only ever writes back one
		// of the two values.
		if (JavaTargetOptions.RegionHandlingOption == "comment")
		{
			this.optRegionComment.Checked = true;
		}
		else
		{
			this.optRegionRemove.Checked = true;
		}

		//added here so that after form is initialized it will display user selection
		this.chkSyntaxOnlyConversion.Checked = Options.SyntaxOnlyConversionOption;
		// This call sets which dependent boxes are enabled, and it also forces Convert Object on
		// (syntax-only) or Local Date-Time on (otherwise). The saved values of those boxes are
		// therefore loaded after it, or the forced value would replace them.
		chkSyntaxOnlyConversion_CheckedChanged();
		this.chkConvertObject.Checked = Options.SyntaxOnlyConvertObjectOption;
		this.chkConvertString.Checked = Options.SyntaxOnlyConvertStringOption;
		this.chkBitMaskUnsignedReferences.Checked = JavaTargetCommonOptions.BitMaskUnsignedReferencesOption;
		this.chkFunctionalInterfaceAnnotation.Checked = JavaTargetCommonOptions.FunctionalInterfaceAnnotationOption;
		this.chkGenericTypeInference.Checked = JavaTargetCommonOptions.GenericTypeInferenceOption;
		this.chkConvertToLocalDateTime.Checked = JavaTargetOptions.ConvertToLocalDateTimeOption;
		this.chkAutomaticResourceManagement.Checked = JavaTargetCommonOptions.AutomaticResourceManagementOption;
		this.chkJavaLambdas.Checked = Options.JavaLambdasOption;
		this.chkMethodOverloadsForOptionalParameters.Checked = Options.AutomaticOverloadsForOptionalParametersOption;
		this.chkLegacyForEachConversion.Checked = JavaTargetOptions.PreJava15ForEachOption;
		this.chkOmitFinalKeywordsOnMethods.Checked = JavaTargetCommonOptions.OmitFinalKeywordsOnMethodsOption;
		this.chkUseHelperStringsEqualMethod.Checked = JavaTargetOptions.UseStringsEqualMethodOption;
		this.chkAdjustSyntaxOfDotNetSystemPropertyCalls.Checked = JavaTargetOptions.RoutePropertiesOption;
		this.chkConvertEvents.Checked = Options.EventOptionConvertEvents;
		this.chkBypassAttributeConversion.Checked = JavaTargetOptions.BypassAttributeConversionOption;
		this.chkBypassAssemblyResolutionDialogs.Checked = GeneralOptions.BypassAssemblyResolutionDialogsOption;
		this.chkAutomaticPropertiesToFields.Checked = Options.ConvertAutomaticPropertiesToFieldsOption;
		this.chkIdiomaticJavaNamingForTypeMembersAndLocals.Checked = JavaTargetCommonOptions.IdiomaticJavaNamingForTypeMembersAndLocalsOption;
		this.chkSwitchOnStrings.Checked = JavaTargetCommonOptions.SwitchOnStringsOption;

	}

	private void cmdOK_Click(object sender, System.EventArgs e)
	{
		if (this.optRegionComment.Checked == true)
		{
			JavaTargetOptions.RegionHandlingOption = "comment";
		}
		else
		{
			JavaTargetOptions.RegionHandlingOption = "remove";
		}
		Options.SyntaxOnlyConversionOption = this.chkSyntaxOnlyConversion.Checked;
		// When syntax-only is on, the disabled date-time box is stored as false. Otherwise the two
		// syntax-only boxes are stored as false whatever they show. For example, with syntax-only
		// off and Convert String still ticked from earlier, false is stored.
		if (Options.SyntaxOnlyConversionOption)
		{
			Options.SyntaxOnlyConvertObjectOption = this.chkConvertObject.Checked;
			Options.SyntaxOnlyConvertStringOption = this.chkConvertString.Checked;
			JavaTargetOptions.ConvertToLocalDateTimeOption = false;
		}
		else
		{
			Options.SyntaxOnlyConvertObjectOption = false;
			Options.SyntaxOnlyConvertStringOption = false;
			JavaTargetOptions.ConvertToLocalDateTimeOption = this.chkConvertToLocalDateTime.Checked;
		}
		JavaTargetCommonOptions.SwitchOnStringsOption = this.chkSwitchOnStrings.Checked;
		JavaTargetCommonOptions.GenericTypeInferenceOption = this.chkGenericTypeInference.Checked;
		JavaTargetCommonOptions.AutomaticResourceManagementOption = this.chkAutomaticResourceManagement.Checked;
		JavaTargetCommonOptions.FunctionalInterfaceAnnotationOption = this.chkFunctionalInterfaceAnnotation.Checked;
		JavaTargetCommonOptions.BitMaskUnsignedReferencesOption = this.chkBitMaskUnsignedReferences.Checked;
		Options.AutomaticOverloadsForOptionalParametersOption = this.chkMethodOverloadsForOptionalParameters.Checked;
		JavaTargetOptions.PreJava15ForEachOption = this.chkLegacyForEachConversion.Checked;
		JavaTargetOptions.UseStringsEqualMethodOption = this.chkUseHelperStringsEqualMethod.Checked;
		JavaTargetCommonOptions.OmitFinalKeywordsOnMethodsOption = this.chkOmitFinalKeywordsOnMethods.Checked;
		Options.JavaLambdasOption = this.chkJavaLambdas.Checked;
		JavaTargetOptions.RoutePropertiesOption = this.chkAdjustSyntaxOfDotNetSystemPropertyCalls.Checked;
		JavaTargetOptions.BypassAttributeConversionOption = this.chkBypassAttributeConversion.Checked;
		GeneralOptions.BypassAssemblyResolutionDialogsOption = this.chkBypassAssemblyResolutionDialogs.Checked;
		Options.ConvertAutomaticPropertiesToFieldsOption = this.chkAutomaticPropertiesToFields.Checked;
		JavaTargetCommonOptions.IdiomaticJavaNamingForTypeMembersAndLocalsOption = this.chkIdiomaticJavaNamingForTypeMembersAndLocals.Checked;
		Options.EventOptionConvertEvents = this.chkConvertEvents.Checked;
		// Only OK sets DialogResult to OK, so a caller can tell an accepted dialog from a closed
		// one.
		this.DialogResult = DialogResult.OK;
		this.Close();
	}

	private void cmdCancel_Click(object sender, System.EventArgs e)
	{
		// No option is written, so the stored values stay as they were before the dialog opened.
		this.Close();
	}

	private void linkMiscHelp_Click(object sender, System.EventArgs e)
	{
			AppUI.LaunchHelp("html\\hs70.htm");
	}

	/// <summary>
	/// This handler forwards to the parameterless overload, which the constructor also calls so
	/// that the loaded state gets the same enabling rule.
	/// </summary>
	private void chkSyntaxOnlyConversion_CheckedChanged(object sender, System.EventArgs e)
	{
		chkSyntaxOnlyConversion_CheckedChanged();
	}

	/// <summary>
	/// Ticking syntax-only turns Convert Object on, and unticking it turns Local Date-Time on. The
	/// user can still change either box while it is enabled. Convert String is only enabled or
	/// disabled, never ticked here.
	/// </summary>
	private void chkSyntaxOnlyConversion_CheckedChanged()
	{
		bool isSyntaxOnly = this.chkSyntaxOnlyConversion.Checked;

		this.chkConvertObject.Enabled = isSyntaxOnly;
		if (isSyntaxOnly == true)
		{
			this.chkConvertObject.Checked = true;
		}
		this.chkConvertString.Enabled = isSyntaxOnly;

		this.chkConvertToLocalDateTime.Enabled = !isSyntaxOnly;
		if (isSyntaxOnly == false)
		{
			this.chkConvertToLocalDateTime.Checked = true;
		}
	}
}
