/*
 * Keeps the converter's miscellaneous options as stored strings and lets the user edit them in a
 * modal dialog. Settings gives each option a typed property that reads through
 * TorbeLio.GetOptionValue with a default string and writes lowercase text back through
 * TorbeLio.SetOptionValue. The frmMiscOptions constructor copies the stored values from Settings,
 * JavaTargetOptions, ConversionSettings and AssemblyInfoHelper into the controls. cmdOK_Click
 * writes them back, while Cancel writes nothing. SetControlState ties the Object, String and
 * DateTime boxes to the syntax-only box, and it has to run before those boxes are loaded because
 * it forces some of them checked.
 */
using System;

internal static class Settings
{
	/// <summary>
	/// Each KEY_ string is the name a value is stored under, so renaming one leaves previously
	/// saved values unreachable through these properties.
	/// </summary>
	private const string KEY_ConvertAssemblyInfoAttributesToFields = "Convert AssemblyInfo attributes to fields";
	private const string KEY_ConvertEvents = "Convert events";
	private const string KEY_FooterText = "Add to top of files";
	private const string KEY_JavaLambdas = "Java Lambdas";
	private const string KEY_SyntaxOnlyConversion = "Syntax only conversion";
	private const string KEY_SyntaxOnlyConvertObject = "Syntax only convert object";
	private const string KEY_SyntaxOnlyConvertString = "Syntax only convert string";
	private const string KEY_ConvertAutomaticPropertiesToFields = "Convert automatic properties to fields";
	private const string KEY_SelfAssignmentPostfix = "Self Assignment Postfix";
	private const string KEY_MethodOverloadsForOptionalParameters = "Generate overloads for optional parameters";

	internal static bool ConvertAssemblyInfoAttributesToFields
	{
		// Convert.ToBoolean accepts "true" or "false" in any case and throws FormatException on
		// other text, so a stored value must stay one of those words.
		get { return System.Convert.ToBoolean(TorbeLio.GetOptionValue(KEY_ConvertAssemblyInfoAttributesToFields, "false")); }
		// bool.ToString gives "True" or "False", and ToLower stores "true" or "false" to match the
		// spelling of the defaults.
		set { TorbeLio.SetOptionValue(KEY_ConvertAssemblyInfoAttributesToFields, value.ToString().ToLower()); }
	}

	internal static bool ConvertEvents
	{
		// The second argument is this option's own default, which here is "true" rather than
		// "false".
		get { return System.Convert.ToBoolean(TorbeLio.GetOptionValue(KEY_ConvertEvents, "true")); }
		set { TorbeLio.SetOptionValue(KEY_ConvertEvents, value.ToString().ToLower()); }
	}

	internal static string Footer
	{
		// Plain text with an empty default, so no boolean conversion applies.
		get { return TorbeLio.GetOptionValue(KEY_FooterText, ""); }
		set { TorbeLio.SetOptionValue(KEY_FooterText, value); }
	}

	internal static bool JavaLambdas
	{
		get { return System.Convert.ToBoolean(TorbeLio.GetOptionValue(KEY_JavaLambdas, "true")); }
		set { TorbeLio.SetOptionValue(KEY_JavaLambdas, value.ToString().ToLower()); }
	}

	internal static bool SyntaxOnlyConversion
	{
		get { return System.Convert.ToBoolean(TorbeLio.GetOptionValue(KEY_SyntaxOnlyConversion, "false")); }
		set { TorbeLio.SetOptionValue(KEY_SyntaxOnlyConversion, value.ToString().ToLower()); }
	}

	internal static bool SyntaxOnlyConvertObject
	{
		get { return System.Convert.ToBoolean(TorbeLio.GetOptionValue(KEY_SyntaxOnlyConvertObject, "true")); }
		set { TorbeLio.SetOptionValue(KEY_SyntaxOnlyConvertObject, value.ToString().ToLower()); }
	}

	internal static bool SyntaxOnlyConvertString
	{
		get { return System.Convert.ToBoolean(TorbeLio.GetOptionValue(KEY_SyntaxOnlyConvertString, "false")); }
		set { TorbeLio.SetOptionValue(KEY_SyntaxOnlyConvertString, value.ToString().ToLower()); }
	}

	internal static bool ConvertAutomaticPropertiesToFields
	{
		get { return System.Convert.ToBoolean(TorbeLio.GetOptionValue(KEY_ConvertAutomaticPropertiesToFields, "false")); }
		set { TorbeLio.SetOptionValue(KEY_ConvertAutomaticPropertiesToFields, value.ToString().ToLower()); }
	}

	internal static bool SelfAssignmentPostfix
	{
		get { return System.Convert.ToBoolean(TorbeLio.GetOptionValue(KEY_SelfAssignmentPostfix, "false")); }
		set { TorbeLio.SetOptionValue(KEY_SelfAssignmentPostfix, value.ToString().ToLower()); }
	}

	internal static bool MethodOverloadsForOptionalParameters
	{
		get { return System.Convert.ToBoolean(TorbeLio.GetOptionValue(KEY_MethodOverloadsForOptionalParameters, "true")); }
		set { TorbeLio.SetOptionValue(KEY_MethodOverloadsForOptionalParameters, value.ToString().ToLower()); }
	}

	// The other options under the names the helper-class writers use.
	internal static bool UseJavaTime => ConversionSettings.ConvertDateTimeToLocalDateTime;
	internal static bool FileEncoding => UserSettings.IncludeBOMForUTF8Output;
}

/// <summary>
///  Summary description for frmMiscOptions.
/// </summary>
internal partial class frmMiscOptions : System.Windows.Forms.Form
{
	public frmMiscOptions()
	{
		//
		// Required for Windows Form Designer support
		//
		InitializeComponent();

		// Setting Checked raises CheckedChanged only when the value differs from the designer's
		// unchecked state, so the explicit SetControlState call below is what covers a stored
		// false.
		chkSyntaxOnlyConversion.Checked = Settings.SyntaxOnlyConversion;

		// This runs after the stored syntax-only value is loaded into chkSyntaxOnlyConversion.
		// The forced check it puts on chkConvertToLocalDateTime is replaced by
		// the load below.
		SetControlState();

		// SetControlState forces chkConvertObject checked when syntax-only is on, and this load
		// puts the stored value back; disabled boxes still show their stored value.
		chkConvertObject.Checked = Settings.SyntaxOnlyConvertObject;
		chkConvertString.Checked = Settings.SyntaxOnlyConvertString;

		chkSwitchOnStrings.Checked = JavaTargetOptions.AllowSwitchOnStrings;
		chkGenericTypeInference.Checked = JavaTargetOptions.AllowGenericTypeInference;
		chkAutomaticResourceManagement.Checked = JavaTargetOptions.AllowAutomaticResourceManagement;
		chkConvertToLocalDateTime.Checked = ConversionSettings.ConvertDateTimeToLocalDateTime;
		chkFunctionalInterfaceAnnotation.Checked = JavaTargetOptions.AllowFunctionalInterfaceAnnotation;

		chkJavaLambdas.Checked = Settings.JavaLambdas;
		chkMethodOverloadsForOptionalParameters.Checked = Settings.MethodOverloadsForOptionalParameters;

		chkOmitFinalKeywordsOnMethods.Checked = JavaTargetOptions.OmitFinalKeywordsOnMethods;

		chkBypassAttributeConversion.Checked = ConversionSettings.BypassAttributeConversion;
		chkUseHelperStringsEqualMethod.Checked = ConversionSettings.UseStringEqualsHelper;
		chkAdjustSyntaxOfDotNetSystemPropertyCalls.Checked = ConversionSettings.AdjustFrameworkPropertyCalls;

		chkAutomaticPropertiesToFields.Checked = Settings.ConvertAutomaticPropertiesToFields;

		chkBypassAssemblyResolutionDialogs.Checked = AssemblyInfoHelper.BypassResolutionDialogs;

		chkIdiomaticJavaNamingForTypeMembersAndLocals.Checked = JavaTargetOptions.IdiomaticJavaNamingForTypeMembersAndLocals;

		chkConvertEvents.Checked = Settings.ConvertEvents;
		chkConvertAssemblyInfoAttributesToFields.Checked = Settings.ConvertAssemblyInfoAttributesToFields;

		chkConvertGenericListMethodsUsingPredicates.Checked = JavaTargetOptions.ConvertGenericListMethodsUsingPredicates;

		// A single stored flag covers both Nullable choices, and false selects wrapper types.
		if (JavaTargetOptions.NullableToJavaOptional) optNullableToJavaOptional.Checked = true;
		else optNullableToWrapperTypes.Checked = true;

		// Bitmasking is tested first, so it wins if both stored flags are true, and both false
		// selects the corresponding signed type; for example, flags (false, true) select the next
		// larger signed type.
		if (JavaTargetOptions.UnsignedTypeToSignedWithBitmasking) optUnsignedTypeToSignedWithBitmasking.Checked = true;
		else if (JavaTargetOptions.UnsignedTypeToLargerSignedType) optUnsignedTypeToLargerSignedType.Checked = true;
		else optUnsignedTypeToCorrespondingSignedType.Checked = true;

		// Any stored value other than exactly "comment" selects Remove.
		if (ConversionSettings.RegionHandling == "comment") optRegionComment.Checked = true;
		else optRegionRemove.Checked = true;
	}

	private void cmdOK_Click(object sender, EventArgs e)
	{
		// This is stored first because the branch below reads it back through Settings.
		Settings.SyntaxOnlyConversion = this.chkSyntaxOnlyConversion.Checked;

		// In syntax-only mode the DateTime option is saved as false whatever its disabled box
		// shows; otherwise Object and String are saved as false even if their disabled boxes are
		// checked.
		if (Settings.SyntaxOnlyConversion)
		{
			Settings.SyntaxOnlyConvertObject = this.chkConvertObject.Checked;
			Settings.SyntaxOnlyConvertString = this.chkConvertString.Checked;
			ConversionSettings.ConvertDateTimeToLocalDateTime = false;
		}
		else
		{
			Settings.SyntaxOnlyConvertObject = false;
			Settings.SyntaxOnlyConvertString = false;
			ConversionSettings.ConvertDateTimeToLocalDateTime = chkConvertToLocalDateTime.Checked;
		}

		JavaTargetOptions.AllowSwitchOnStrings = chkSwitchOnStrings.Checked;
		JavaTargetOptions.AllowGenericTypeInference = chkGenericTypeInference.Checked;
		JavaTargetOptions.AllowAutomaticResourceManagement = chkAutomaticResourceManagement.Checked;
		JavaTargetOptions.AllowFunctionalInterfaceAnnotation = chkFunctionalInterfaceAnnotation.Checked;

		Settings.JavaLambdas = chkJavaLambdas.Checked;
		Settings.MethodOverloadsForOptionalParameters = chkMethodOverloadsForOptionalParameters.Checked;

		JavaTargetOptions.OmitFinalKeywordsOnMethods = chkOmitFinalKeywordsOnMethods.Checked;

		JavaTargetOptions.IdiomaticJavaNamingForTypeMembersAndLocals = chkIdiomaticJavaNamingForTypeMembersAndLocals.Checked;

		Settings.ConvertEvents = this.chkConvertEvents.Checked;
		Settings.ConvertAssemblyInfoAttributesToFields = this.chkConvertAssemblyInfoAttributesToFields.Checked;

		Settings.ConvertAutomaticPropertiesToFields = this.chkAutomaticPropertiesToFields.Checked;

		ConversionSettings.UseStringEqualsHelper = chkUseHelperStringsEqualMethod.Checked;
		ConversionSettings.BypassAttributeConversion = chkBypassAttributeConversion.Checked;
		AssemblyInfoHelper.BypassResolutionDialogs = chkBypassAssemblyResolutionDialogs.Checked;
		ConversionSettings.AdjustFrameworkPropertyCalls = chkAdjustSyntaxOfDotNetSystemPropertyCalls.Checked;

		JavaTargetOptions.ConvertGenericListMethodsUsingPredicates = this.chkConvertGenericListMethodsUsingPredicates.Checked;

		JavaTargetOptions.NullableToJavaOptional = optNullableToJavaOptional.Checked;

		// Two flags encode three radio choices, and panel2 keeps at most one of them true; both
		// false means the corresponding signed type, which matches the constructor's fallback.
		JavaTargetOptions.UnsignedTypeToSignedWithBitmasking = optUnsignedTypeToSignedWithBitmasking.Checked;
		JavaTargetOptions.UnsignedTypeToLargerSignedType = optUnsignedTypeToLargerSignedType.Checked;

		// Only "comment" and "remove" are written, and the constructor treats anything but
		// "comment" as Remove.
		if (optRegionComment.Checked) ConversionSettings.RegionHandling = "comment";
		else ConversionSettings.RegionHandling = "remove";

		// DialogResult OK lets the code that called ShowDialog tell that values were saved.
		this.DialogResult = System.Windows.Forms.DialogResult.OK;
		Close();
	}

	private void cmdCancel_Click(object sender, EventArgs e)
	{
		// Nothing is written here, so every stored option keeps its earlier value.
		Close();
	}

	private void frmMiscOptions_HelpButtonClicked(object sender, System.ComponentModel.CancelEventArgs e)
	{
		ConversionUtilities.ShowHelpTopic("html\\hs70.htm");
		// Setting Cancel stops Windows Forms from entering its context-help cursor mode after the
		// topic is shown.
		e.Cancel = true;
	}

	private void SetControlState()
	{
		// For example, checking syntax-only enables Object (forcing it checked) and String and
		// disables DateTime, while unchecking disables both and forces DateTime checked.
		bool syntaxOnly = chkSyntaxOnlyConversion.Checked;

		chkConvertObject.Enabled = syntaxOnly;
		if (syntaxOnly)
		{
			chkConvertObject.Checked = true;
		}

		// String is enabled along with Object but is not forced, so it keeps whatever value it
		// already had.
		chkConvertString.Enabled = syntaxOnly;

		chkConvertToLocalDateTime.Enabled = !syntaxOnly;
		if (!syntaxOnly)
		{
			chkConvertToLocalDateTime.Checked = true;
		}
	}

	private void chkSyntaxOnlyConversion_CheckedChanged(object sender, System.EventArgs e)
	{
		// This also runs when the constructor sets the box from stored settings, so its forced
		// checks can be overwritten by the loads that follow.
		SetControlState();
	}
}
