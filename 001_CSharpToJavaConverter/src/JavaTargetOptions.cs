/*
 * Reads and writes the Java conversion settings as text values held by TorbeLio under fixed key
 * strings. Boolean options are written as lowercase "true" or "false" and read back with
 * Convert.ToBoolean; each getter passes its own default text to GetOptionValue. String options
 * pass through unchanged. Helper class folders are stored per group under a key that ends with the
 * group name. The alias members at the end read and write the same keys under other names, so a
 * change made through any of them is seen through all of them.
 */
using System;

internal static class JavaTargetOptions
{
	private const string m_cHelperClassFolderKey = "Helper class folder in group conversion";

	/// <summary>
	/// Appends " - " and the group name to the base text, so group "Core" uses the key "Helper
	/// class folder in group conversion - Core" and each group keeps its own folder.
	/// </summary>
	private static string GetHelperClassFolderKey(string groupName)
	{
		return "Helper class folder in group conversion - " + groupName;
	}

	/// <summary>
	/// Returns the folder stored for the group, passing an empty default text to GetOptionValue.
	/// </summary>
	internal static string GetHelperClassFolder(string groupName)
	{
		return TorbeLio.GetOptionValue(GetHelperClassFolderKey(groupName), "");
	}

	internal static void SetHelperClassFolder(string groupName, string folder)
	{
		TorbeLio.SetOptionValue(GetHelperClassFolderKey(groupName), folder);
	}

	/// <summary>
	/// Drops the group's key through RemoveOptionValue instead of storing an empty folder.
	/// </summary>
	internal static void RemoveHelperClassFolder(string groupName)
	{
		TorbeLio.RemoveOptionValue(GetHelperClassFolderKey(groupName));
	}

	/// <summary>
	/// The getters and setters look values up by these exact texts, so editing one means values
	/// saved under the old text are no longer read.
	/// </summary>
	private const string m_cConvertGenericListMethodsKey = "Convert generic list methods using predicates";
	private const string m_cUseOptionalKey = "Use java.util.Optional";
	private const string m_cBitMaskUnsignedReferencesKey = "Bit mask unsigned references";
	private const string m_cUnsignedTypesToLargerSignedKey = "Unsigned types to next larger signed type";
	private const string m_cPackagesLowercaseKey = "Packages Lowercase";
	private const string m_cApplyNamespaceRenamingKey = "Apply namespace renaming to custom assemblies";
	private const string m_cIdiomaticJavaNamingKey = "Convert to idiomatic Java naming";
	private const string m_cFunctionalInterfaceAnnotationKey = "Functional Interface Annotation";
	private const string m_cSwitchOnStringsKey = "Switch on Strings";
	private const string m_cGenericTypeInferenceKey = "Generic Type Inference";
	private const string m_cAutoResourceManagementKey = "Auto Resource Mgt";
	private const string m_cFilePerTypeKey = "File per Type";
	private const string m_cBaseOutputFolderOnPackageKey = "Base output folder structure on package structure";
	private const string m_cPackagesPrefixKey = "Packages Prefix";
	private const string m_cPackageNameIfNoNamespaceKey = "Package name if no namespace";
	private const string m_cOmitFinalOnMethodsKey = "Omit Final Keyword on Methods";

	/// <summary>
	/// Defaults to true. Convert.ToBoolean accepts "true" or "false" in any letter case and throws
	/// FormatException on any other stored text. The setter writes value.ToString().ToLower(),
	/// which always parses back.
	/// </summary>
	internal static bool ConvertGenericListMethodsUsingPredicates
	{
		get
		{
			return System.Convert.ToBoolean(TorbeLio.GetOptionValue(m_cConvertGenericListMethodsKey, "true"));
		}

		set
		{
			TorbeLio.SetOptionValue(m_cConvertGenericListMethodsKey, value.ToString().ToLower());
		}
	}

	/// <summary>
	/// Defaults to true. When a nullable value is compared with null, the equality conversion reads
	/// this to produce isPresent() tests.
	/// </summary>
	internal static bool UseOptional
	{
		get
		{
			return System.Convert.ToBoolean(TorbeLio.GetOptionValue(m_cUseOptionalKey, "true"));
		}

		set
		{
			TorbeLio.SetOptionValue(m_cUseOptionalKey, value.ToString().ToLower());
		}
	}

	/// <summary>
	/// Defaults to false, as does UnsignedTypesToNextLargerSignedType. ConvertUnsignedTypes is true
	/// when either of them is on.
	/// </summary>
	internal static bool BitMaskUnsignedReferences
	{
		get
		{
			return System.Convert.ToBoolean(TorbeLio.GetOptionValue(m_cBitMaskUnsignedReferencesKey, "false"));
		}

		set
		{
			TorbeLio.SetOptionValue(m_cBitMaskUnsignedReferencesKey, value.ToString().ToLower());
		}
	}

	internal static bool UnsignedTypesToNextLargerSignedType
	{
		get
		{
			return System.Convert.ToBoolean(TorbeLio.GetOptionValue(m_cUnsignedTypesToLargerSignedKey, "false"));
		}

		set
		{
			TorbeLio.SetOptionValue(m_cUnsignedTypesToLargerSignedKey, value.ToString().ToLower());
		}
	}

	/// <summary>
	/// Defaults to false. LowerCasePackageNames, SimplerImports and LowCaseForFilesAndNamespacesKey
	/// all read this same key.
	/// </summary>
	internal static bool PackagesLowercase
	{
		get
		{
			return System.Convert.ToBoolean(TorbeLio.GetOptionValue(m_cPackagesLowercaseKey, "false"));
		}

		set
		{
			TorbeLio.SetOptionValue(m_cPackagesLowercaseKey, value.ToString().ToLower());
		}
	}

	internal static bool ApplyNamespaceRenamingToCustomAssemblies
	{
		get
		{
			return System.Convert.ToBoolean(TorbeLio.GetOptionValue(m_cApplyNamespaceRenamingKey, "true"));
		}

		set
		{
			TorbeLio.SetOptionValue(m_cApplyNamespaceRenamingKey, value.ToString().ToLower());
		}
	}

	/// <summary>
	/// Defaults to false, and while it is off ShouldConvertToIdiomaticName returns false for every
	/// name.
	/// </summary>
	internal static bool ConvertToIdiomaticJavaNaming
	{
		get
		{
			return System.Convert.ToBoolean(TorbeLio.GetOptionValue(m_cIdiomaticJavaNamingKey, "false"));
		}

		set
		{
			TorbeLio.SetOptionValue(m_cIdiomaticJavaNamingKey, value.ToString().ToLower());
		}
	}

	/// <summary>
	/// True only when the naming option is on, the name has at least two characters, it starts with
	/// an uppercase letter, and _g524._g566 returns false for it. "Count" can qualify; "X" is too
	/// short and "count" starts lowercase. Because the option and length tests run first, name[0]
	/// is never read for an empty name. A null name throws NullReferenceException once the option
	/// is on.
	/// </summary>
	internal static bool ShouldConvertToIdiomaticName(string name)
	{
		return ConvertToIdiomaticJavaNaming && name.Length > 1 && char.IsUpper(name[0]) && !_g524._g566(name);
	}

	/// <summary>
	/// Lowercases only the first character, using culture-sensitive ToLower, and keeps the rest.
	/// "Count" becomes "count" and "URL" becomes "uRL". An empty name throws
	/// IndexOutOfRangeException at name[0].
	/// </summary>
	internal static string LowerFirstCharacter(string name)
	{
		return name[0].ToString().ToLower() + name.Substring(1);
	}

	/// <summary>
	/// Works like LowerFirstCharacter in the other direction: "count" becomes "Count", and an empty
	/// name throws the same way.
	/// </summary>
	internal static string UpperFirstCharacter(string name)
	{
		return name[0].ToString().ToUpper() + name.Substring(1);
	}

	internal static bool FunctionalInterfaceAnnotation
	{
		get
		{
			return System.Convert.ToBoolean(TorbeLio.GetOptionValue(m_cFunctionalInterfaceAnnotationKey, "true"));
		}

		set
		{
			TorbeLio.SetOptionValue(m_cFunctionalInterfaceAnnotationKey, value.ToString().ToLower());
		}
	}

	internal static bool SwitchOnStrings
	{
		get
		{
			return System.Convert.ToBoolean(TorbeLio.GetOptionValue(m_cSwitchOnStringsKey, "true"));
		}

		set
		{
			TorbeLio.SetOptionValue(m_cSwitchOnStringsKey, value.ToString().ToLower());
		}
	}

	internal static bool GenericTypeInference
	{
		get
		{
			return System.Convert.ToBoolean(TorbeLio.GetOptionValue(m_cGenericTypeInferenceKey, "false"));
		}

		set
		{
			TorbeLio.SetOptionValue(m_cGenericTypeInferenceKey, value.ToString().ToLower());
		}
	}

	internal static bool AutoResourceManagement
	{
		get
		{
			return System.Convert.ToBoolean(TorbeLio.GetOptionValue(m_cAutoResourceManagementKey, "true"));
		}

		set
		{
			TorbeLio.SetOptionValue(m_cAutoResourceManagementKey, value.ToString().ToLower());
		}
	}

	/// <summary>
	/// Defaults to true. WarnSeparatePackages returns its negation.
	/// </summary>
	internal static bool FilePerType
	{
		get
		{
			return System.Convert.ToBoolean(TorbeLio.GetOptionValue(m_cFilePerTypeKey, "true"));
		}

		set
		{
			TorbeLio.SetOptionValue(m_cFilePerTypeKey, value.ToString().ToLower());
		}
	}

	/// <summary>
	/// Despite its name this holds the option value itself, which defaults to true.
	/// </summary>
	internal static bool BaseOutputFolderStructureOnPackageStructureKey
	{
		get
		{
			return System.Convert.ToBoolean(TorbeLio.GetOptionValue(m_cBaseOutputFolderOnPackageKey, "true"));
		}

		set
		{
			TorbeLio.SetOptionValue(m_cBaseOutputFolderOnPackageKey, value.ToString().ToLower());
		}
	}

	/// <summary>
	/// The text is stored as given, with no change of case and no trimming, and an empty default
	/// text is passed to GetOptionValue.
	/// </summary>
	internal static string PackagesPrefix
	{
		get
		{
			return TorbeLio.GetOptionValue(m_cPackagesPrefixKey, "");
		}

		set
		{
			TorbeLio.SetOptionValue(m_cPackagesPrefixKey, value);
		}
	}

	internal static string PackageNameIfNoNamespace
	{
		get
		{
			return TorbeLio.GetOptionValue(m_cPackageNameIfNoNamespaceKey, "");
		}

		set
		{
			TorbeLio.SetOptionValue(m_cPackageNameIfNoNamespaceKey, value);
		}
	}

	/// <summary>
	/// Defaults to false. OmitFinalKeywordsOnMethods, OmitFinalKeywordsOnMethodsOption and
	/// OmitFinalMethods read this same key.
	/// </summary>
	internal static bool OmitFinalKeywordOnMethods
	{
		get
		{
			return System.Convert.ToBoolean(TorbeLio.GetOptionValue(m_cOmitFinalOnMethodsKey, "false"));
		}

		set
		{
			TorbeLio.SetOptionValue(m_cOmitFinalOnMethodsKey, value.ToString().ToLower());
		}
	}

	// The names the other files use for the options above (JavaTargetCommonOptions is another
	// name of this class; _g876, Copyright_LorriVik_g885 and _g889 are the _g build's numbers of
	// UseOptional, FunctionalInterfaceAnnotation and FilePerType, _g806 and _g807 another build's
	// of ShouldConvertToIdiomaticName and LowerFirstCharacter).
	internal static bool UseTryWithResources => AutoResourceManagement;
	/// <summary>
	/// An alias setter writes the same key as the original property, so setting
	/// AllowAutomaticResourceManagement to false also makes UseTryWithResources return false.
	/// </summary>
	internal static bool AllowAutomaticResourceManagement { get => AutoResourceManagement; set => AutoResourceManagement = value; }
	internal static bool AutomaticResourceManagementOption { get => AutoResourceManagement; set => AutoResourceManagement = value; }
	internal static bool OmitFinalKeywordsOnMethods { get => OmitFinalKeywordOnMethods; set => OmitFinalKeywordOnMethods = value; }
	internal static bool OmitFinalKeywordsOnMethodsOption { get => OmitFinalKeywordOnMethods; set => OmitFinalKeywordOnMethods = value; }
	/// <summary>
	/// A getter-only alias cannot change the option; use the original property or a read/write
	/// alias for that.
	/// </summary>
	internal static bool OmitFinalMethods => OmitFinalKeywordOnMethods;
	internal static bool NullableToJavaOptional { get => UseOptional; set => UseOptional = value; }
	internal static bool ConvertNullable => UseOptional;
	internal static bool _g876 => UseOptional;
	internal static bool IdiomaticJavaNamingForTypeMembersAndLocals { get => ConvertToIdiomaticJavaNaming; set => ConvertToIdiomaticJavaNaming = value; }
	internal static bool IdiomaticJavaNamingForTypeMembersAndLocalsOption { get => ConvertToIdiomaticJavaNaming; set => ConvertToIdiomaticJavaNaming = value; }
	internal static bool _g806(string name) => ShouldConvertToIdiomaticName(name);
	internal static string _g807(string name) => LowerFirstCharacter(name);
	internal static string DefaultPackage => PackageNameIfNoNamespace;
	internal static string PackageNameIfNoNamespaces { get => PackageNameIfNoNamespace; set => PackageNameIfNoNamespace = value; }
	internal static bool AllowSwitchOnStrings { get => SwitchOnStrings; set => SwitchOnStrings = value; }
	internal static bool SwitchOnStringsOption { get => SwitchOnStrings; set => SwitchOnStrings = value; }
	internal static bool KeepStringSwitch => SwitchOnStrings;
	internal static bool AllowGenericTypeInference { get => GenericTypeInference; set => GenericTypeInference = value; }
	internal static bool GenericTypeInferenceOption { get => GenericTypeInference; set => GenericTypeInference = value; }
	internal static bool UseDiamondOperator => GenericTypeInference;
	internal static bool AllowFunctionalInterfaceAnnotation { get => FunctionalInterfaceAnnotation; set => FunctionalInterfaceAnnotation = value; }
	internal static bool FunctionalInterfaceAnnotationOption { get => FunctionalInterfaceAnnotation; set => FunctionalInterfaceAnnotation = value; }
	internal static bool AddFunctionalInterfaceAnnotation => FunctionalInterfaceAnnotation;
	internal static bool Copyright_LorriVik_g885 => FunctionalInterfaceAnnotation;
	/// <summary>
	/// The only alias that reads Settings.JavaLambdas instead of a key held by this class.
	/// </summary>
	internal static bool UseLambdas => Settings.JavaLambdas;
	internal static bool UnsignedTypeToSignedWithBitmasking { get => BitMaskUnsignedReferences; set => BitMaskUnsignedReferences = value; }
	internal static bool BitMaskUnsignedReferencesOption { get => BitMaskUnsignedReferences; set => BitMaskUnsignedReferences = value; }
	internal static bool UnsignedMasking => BitMaskUnsignedReferences;
	internal static bool UnsignedTypeToLargerSignedType { get => UnsignedTypesToNextLargerSignedType; set => UnsignedTypesToNextLargerSignedType = value; }
	/// <summary>
	/// With masking off and next-larger-type on, this gives true; it is false only when both are
	/// off.
	/// </summary>
	internal static bool ConvertUnsignedTypes => BitMaskUnsignedReferences || UnsignedTypesToNextLargerSignedType;
	internal static bool LowerCasePackageNames => PackagesLowercase;
	internal static string PackagePrefix => PackagesPrefix;
	internal static bool SimplerImports => PackagesLowercase;
	internal static bool LowCaseForFilesAndNamespacesKey { get => PackagesLowercase; set => PackagesLowercase = value; }
	internal static bool UseSingleFileKey { get => FilePerType; set => FilePerType = value; }
	internal static bool _g889 => FilePerType;
	/// <summary>
	/// True exactly when file-per-type output is off.
	/// </summary>
	internal static bool WarnSeparatePackages => !FilePerType;
	/// <summary>
	/// Runs the same test as ShouldConvertToIdiomaticName, and GetRenamedIdentifier likewise
	/// changes only the first character.
	/// </summary>
	internal static bool IsRenamedIdentifier(string name) => ShouldConvertToIdiomaticName(name);
	internal static string GetRenamedIdentifier(string name) => LowerFirstCharacter(name);
	internal static bool ApplyToOtherAssembliesKey { get => ApplyNamespaceRenamingToCustomAssemblies; set => ApplyNamespaceRenamingToCustomAssemblies = value; }
}
