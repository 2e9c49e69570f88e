/*
 * Exposes the converter's user options as static properties that go through TorbeLio on every get
 * and set, plus helpers that recase names for Java style. Boolean options are written as lowercase
 * "true" or "false" and read back with Convert.ToBoolean, which throws FormatException for any
 * stored text other than those words, ignoring case and surrounding white space. String options
 * are stored and returned without parsing. The second argument each boolean getter passes is
 * "false" for naming, type inference, lowercase packages and omit-final, and "true" for the
 * others.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Diagnostics;

/// <summary>
/// Each option is kept through TorbeLio as a string under its display-text key, so renaming a key
/// constant orphans values saved under the old name.
/// </summary>
internal static class JavaConversionSettings
{
	#region Convert to idiomatic Java naming

	private const string IdiomaticJavaNaming = @"Convert to idiomatic Java naming";

	internal static bool IdiomaticJavaNamingOption
	{
		get => Convert.ToBoolean(TorbeLio.GetOptionValue(IdiomaticJavaNaming, "false"));
		// bool.ToString gives "True" or "False"; lowering it keeps stored text in the same form as
		// the literals the getters pass to GetOptionValue.
		set => TorbeLio.SetOptionValue(IdiomaticJavaNaming, value.ToString().ToLower());
	}

	internal static bool IsIdiomaticVariableOrMemberName(string name)
	{
		// The && chain stops early: with the option off this returns false without touching name,
		// even if it is null, and the length test leaves one-character names such as "X"
		// unchanged. With the option on, "Count" passes and is lowered to "count", while a name
		// that JavaKeywords reports as a keyword is left alone.
		return IdiomaticJavaNamingOption && name.Length > 1 && char.IsUpper(name[0]) && !JavaKeywords.IsKeyword(name);
	}

	internal static string ToIdiomaticVariableOrMemberName(string name)
	{
		// Expects a non-empty name, since name[0] throws on an empty string; it checks neither the
		// option nor keywords, as that test lives in IsIdiomaticVariableOrMemberName.
		return name[0].ToString().ToLower() + name.Substring(1);
	}

	internal static string ToIdiomaticTypeName(string name)
	{
		// The same shape in the other direction, e.g. "myType" becomes "MyType"; it also needs a
		// non-empty name and applies no option or keyword check.
		return name[0].ToString().ToUpper() + name.Substring(1);
	}

	#endregion

	#region Java Lambdas

	private const string JavaLambdas = @"Java Lambdas";

	internal static bool JavaLambdasOption
	{
		get => Convert.ToBoolean(TorbeLio.GetOptionValue(JavaLambdas, "true"));
		set => TorbeLio.SetOptionValue(JavaLambdas, value.ToString().ToLower());
	}

	#endregion

	#region Functional Interface Annotation

	private const string FunctionalInterfaceAnnotation = @"Functional Interface Annotation";

	internal static bool FunctionalInterfaceAnnotationOption
	{
		get => Convert.ToBoolean(TorbeLio.GetOptionValue(FunctionalInterfaceAnnotation, "true"));
		set => TorbeLio.SetOptionValue(FunctionalInterfaceAnnotation, value.ToString().ToLower());
	}

	#endregion

	#region Switch on Strings

	private const string ConvertSwitchOnStrings = @"Switch on Strings";

	internal static bool ConvertSwitchOnStringsOption
	{
		get => Convert.ToBoolean(TorbeLio.GetOptionValue(ConvertSwitchOnStrings, "true"));
		set => TorbeLio.SetOptionValue(ConvertSwitchOnStrings, value.ToString().ToLower());
	}

	#endregion

	#region Generic Type Inference

	private const string UseGenericTypeInference = @"Generic Type Inference";

	internal static bool UseGenericTypeInferenceOption
	{
		get => Convert.ToBoolean(TorbeLio.GetOptionValue(UseGenericTypeInference, "false"));
		set => TorbeLio.SetOptionValue(UseGenericTypeInference, value.ToString().ToLower());
	}

	#endregion

	#region Auto Resource Mgt

	private const string AutomaticResourceManagement = @"Auto Resource Mgt";

	internal static bool AutomaticResourceManagementOption
	{
		get => Convert.ToBoolean(TorbeLio.GetOptionValue(AutomaticResourceManagement, "true"));
		set => TorbeLio.SetOptionValue(AutomaticResourceManagement, value.ToString().ToLower());
	}

	#endregion

	#region File per Type

	private const string OneFilePerType = @"File per Type";

	internal static bool OneFilePerTypeOption
	{
		get => Convert.ToBoolean(TorbeLio.GetOptionValue(OneFilePerType, "true"));
		set => TorbeLio.SetOptionValue(OneFilePerType, value.ToString().ToLower());
	}

	#endregion

	#region Base output folder structure on package structure

	private const string JavaDirStructure = @"Base output folder structure on package structure";

	internal static bool JavaDirStructureOption
	{
		get => Convert.ToBoolean(TorbeLio.GetOptionValue(JavaDirStructure, "true"));
		set => TorbeLio.SetOptionValue(JavaDirStructure, value.ToString().ToLower());
	}

	#endregion

	#region Packages Lowercase

	private const string LowercasePackages = @"Packages Lowercase";

	internal static bool LowercasePackagesOption
	{
		get => Convert.ToBoolean(TorbeLio.GetOptionValue(LowercasePackages, "false"));
		set => TorbeLio.SetOptionValue(LowercasePackages, value.ToString().ToLower());
	}

	#endregion

	#region Packages Prefix

	private const string PackagesPrefix = @"Packages Prefix";

	internal static string PackagesPrefixOption
	{
		get => TorbeLio.GetOptionValue(PackagesPrefix, "");
		set => TorbeLio.SetOptionValue(PackagesPrefix, value);
	}

	#endregion

	#region Package name if no namespace

	private const string PackageName = @"Package name if no namespace";

	internal static string PackageNameOption
	{
		get => TorbeLio.GetOptionValue(PackageName, "");
		set => TorbeLio.SetOptionValue(PackageName, value);
	}

	#endregion

	#region Omit Final Keyword on Methods

	private const string OmitFinalKeyword = @"Omit Final Keyword on Methods";

	internal static bool OmitFinalKeywordOption
	{
		get => Convert.ToBoolean(TorbeLio.GetOptionValue(OmitFinalKeyword, "false"));
		set => TorbeLio.SetOptionValue(OmitFinalKeyword, value.ToString().ToLower());
	}

	#endregion
}
