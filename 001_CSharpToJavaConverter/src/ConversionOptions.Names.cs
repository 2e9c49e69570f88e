/// <summary>
/// The options under the names the other files use, each read from its holder: the languages
/// are TargetLanguage's, the notes flag UserSettings', the conversion options ConversionSettings',
/// the miscellaneous options Settings' and the Java options JavaTargetOptions'.
/// </summary>
internal partial class ConversionOptions
{
    /// <summary>
    /// IsCSharpCode tests only the source language. The next three properties return that same
    /// source language under other names.
    /// </summary>
    internal static bool IsCSharpCode => TargetLanguage.SourceCodeType == CodeLanguage.CSharpCode;
    internal static CodeLanguage ConvertFromLanguage => TargetLanguage.SourceCodeType;
    internal static CodeLanguage CurrentCodeType => TargetLanguage.SourceCodeType;
    internal static CodeLanguage SourceLanguage => TargetLanguage.SourceCodeType;
    internal static CodeLanguage ConvertToLanguage => TargetLanguage.TargetCodeType;
    internal static string SourceFileExtension => TargetLanguage.SourceFileExtension;
    /// <summary>
    /// IncludeNotes is the inverse of the stored suppress setting, so notes are included unless
    /// notes and warnings were turned off.
    /// </summary>
    internal static bool IncludeNotes => !UserSettings.SuppressNotesAndWarnings;
    internal static bool OmitOverrideAnnotations => UserSettings.OmitOverrideAnnotation;
    /// <summary>
    /// SelectiveConversion and ConvertPropertiesToMethods read the same syntax-only setting, with
    /// opposite sense. ConvertPropertiesToMethods is true exactly when SelectiveConversion is
    /// false.
    /// </summary>
    internal static bool SelectiveConversion => Settings.SyntaxOnlyConversion;
    internal static bool ConvertPropertiesToMethods => !Settings.SyntaxOnlyConversion;
    /// <summary>
    /// These two sub-options are read as stored; nothing here checks SyntaxOnlyConversion first.
    /// </summary>
    internal static bool ConvertMemberwiseClone => Settings.SyntaxOnlyConvertObject;
    internal static bool ConvertStringMembers => Settings.SyntaxOnlyConvertString;
    /// <summary>
    /// AddToTopOfFiles reads and writes the setting named Footer, so setting it changes that
    /// setting itself.
    /// </summary>
    internal static string AddToTopOfFiles { get => Settings.Footer; set => Settings.Footer = value; }
    /// <summary>
    /// UseLocalDateTime and UseJavaTime both return the LocalDateTime option and cannot be set
    /// here.
    /// </summary>
    internal static bool UseLocalDateTime => ConversionSettings.ConvertDateTimeToLocalDateTime;
    internal static bool UseJavaTime => ConversionSettings.ConvertDateTimeToLocalDateTime;
    /// <summary>
    /// DefaultUseStringHelper reads the same setting this property writes, so after a set it
    /// returns the new value.
    /// </summary>
    internal static bool UseHelperStringsEqualMethod { get => ConversionSettings.UseStringEqualsHelper; set => ConversionSettings.UseStringEqualsHelper = value; }
    internal static bool DefaultUseStringHelper => ConversionSettings.UseStringEqualsHelper;
    /// <summary>
    /// RegionHandling and the next two properties read and write ConversionSettings directly.
    /// </summary>
    internal static string RegionHandling { get => ConversionSettings.RegionHandling; set => ConversionSettings.RegionHandling = value; }
    internal static bool LegacyForEachConversion { get => ConversionSettings.LegacyForEachConversion; set => ConversionSettings.LegacyForEachConversion = value; }
    internal static bool BypassAttributeConversion { get => ConversionSettings.BypassAttributeConversion; set => ConversionSettings.BypassAttributeConversion = value; }
    /// <summary>
    /// None of the Java package and language options from here on can be set through these names;
    /// each only reads JavaTargetOptions.
    /// </summary>
    internal static string PackagePrefix => JavaTargetOptions.PackagesPrefix;
    internal static bool LowercasePackages => JavaTargetOptions.PackagesLowercase;
    internal static bool UseTryWithResources => JavaTargetOptions.AutoResourceManagement;
    internal static bool StringSwitchSupported => JavaTargetOptions.SwitchOnStrings;
    internal static bool DoNotAddFinal => JavaTargetOptions.OmitFinalKeywordOnMethods;
    internal static string PackageName => JavaTargetOptions.PackageNameIfNoNamespace;
}
