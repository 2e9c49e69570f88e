/*
 * Builds the table of warning messages the converter can report and reads or writes persisted
 * converter settings. FillDictionary adds one WarningInfo per Warnings key into a dictionary
 * supplied by the caller. The settings properties keep each option as text through TorbeLio,
 * passing a key constant and a default on every read. Booleans are written in lowercase and parsed
 * back with Convert.ToBoolean. Setting DateTimeToLocalDateTime also tells the main form about the
 * change.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// Contains all the warning choices.
/// </summary>
static class JavaWarnings
{
    /// <summary>
    /// Dictionary.Add throws if a key is already present, so this can run only once on a given
    /// dictionary, and only if that dictionary holds none of these keys.
    /// </summary>
    internal static void FillDictionary(Dictionary<Warnings, WarningInfo> Info)
    {
        Info.Add(Warnings.IteratorsOnlyConvertedWithinLoopContexts, new WarningInfo(".NET iterators are only converted within the context of 'while' and 'for' loops:", WarningType.ToDo));
        Info.Add(Warnings.NoJavaConcurrentHashMapMethodEquivalent, new WarningInfo("There is no Java ConcurrentHashMap equivalent to this .NET ConcurrentDictionary method:", WarningType.ToDo));
        Info.Add(Warnings.NoJavaTwoArgumentVersionOfRandomNextInt, new WarningInfo("There is no two-argument version of 'nextInt' in Java:", WarningType.ToDo));
        Info.Add(Warnings.ComparisonInvolvingNullableTypeInstances, new WarningInfo("Comparisons involving nullable type instances are not converted to null-value logic:", WarningType.ToDo));
        Info.Add(Warnings.ArithmeticOperationInvolvingNullableTypeInstances, new WarningInfo("Arithmetic operations involving nullable type instances are not converted to null-value logic:", WarningType.ToDo));
        Info.Add(Warnings.BitwiseOperationInvolvingNullableTypeInstances, new WarningInfo("Bitwise operations involving nullable type instances are not converted to null-value logic:", WarningType.ToDo));
        Info.Add(Warnings.NoEquivalentToGetLowerBound, new WarningInfo("There is no equivalent to 'GetLowerBound' in Java:", WarningType.ToDo));
        // Unlike the other entries, this one uses WarningType.Warning and passes two further true
        // arguments.
        Info.Add(Warnings.NoIgnoreCaseParameterForEnumValueOf, new WarningInfo("Java does not have an 'ignoreCase' parameter for the static 'valueOf' method of enum types:", WarningType.Warning, true, true));
        Info.Add(Warnings.NoEquivalentToMidpointRounding, new WarningInfo("There is no equivalent in Java to Math.Round used with MidpointRounding:", WarningType.ToDo));
        Info.Add(Warnings.UpperBoundOrGetLengthMethodCanOnlyBeConvertedWhenArgumentIsIntegerLiteral, new WarningInfo("The .NET '...' method can only be converted when the argument is an integer literal:", WarningType.ToDo));
        // Language.LongName is joined into the text when this method runs, so the stored message
        // keeps the name it had at that moment.
        Info.Add(Warnings.FormatSpecifierIsNotConverted, new WarningInfo("The '...' format specifier is not converted to " + Language.LongName + ":", WarningType.ToDo));
    }
}

/// <summary>
/// Contains all the settings categories and setting options.
/// </summary>
static class SettingsOptions
{
    /// <summary>
    /// Comment is the default returned for RegionHandling, and Remove is the other named value for
    /// that option.
    /// </summary>
    internal const string Comment = "comment";
    internal const string Remove = "remove";

    /// <summary>
    /// These texts are the keys given to TorbeLio, and each property reads and writes under the
    /// same key. Renaming one changes which stored value its property sees.
    /// </summary>
    private const string OptionDateTimeToLocalDateTime = "Convert DateTime to LocalDateTime";
    private const string OptionBypassAttributeConversion = "Bypass Attribute Conversion";
    private const string OptionStringEqualsHelperMethod = "Use String Equals Helper Method";
    private const string OptionLegacyForEachLoopConversion = "Legacy ForEach Conversion";
    private const string OptionRegionHandling = "Handling of Region";

    /// <summary>
    /// Gets or sets whether DateTime use is conditionally converted to LocalDateTime.
    /// </summary>
    internal static bool DateTimeToLocalDateTime
    {
        // Convert.ToBoolean accepts "true" or "false" in any letter case and throws
        // FormatException on any other text, so a stored value that is not one of these fails on
        // read.
        get { return Convert.ToBoolean(TorbeLio.GetOptionValue(SettingsOptions.OptionDateTimeToLocalDateTime, "true")); }
        set
        {
            // bool.ToString gives "True" or "False", and ToLower turns that into "true" or
            // "false", the same form as the defaults used in the getters.
            TorbeLio.SetOptionValue(SettingsOptions.OptionDateTimeToLocalDateTime, value.ToString().ToLower());
            // The form is notified only after the new value has been stored.
            CSharpToJavaForm.ChangeDateTimeToLocalDateTime();
        }
    }

    /// <summary>
    /// Gets or sets whether attributes should be left commented-out when not being automatically converted.
    /// </summary>
    internal static bool BypassAttributeConversion
    {
        get { return Convert.ToBoolean(TorbeLio.GetOptionValue(SettingsOptions.OptionBypassAttributeConversion, "false")); }
        set { TorbeLio.SetOptionValue(SettingsOptions.OptionBypassAttributeConversion, value.ToString().ToLower()); }
    }

    /// <summary>
    /// Gets or sets whether a string equals helper method should be used when a native method is not available.
    /// </summary>
    internal static bool StringEqualsHelperMethod
    {
        get { return Convert.ToBoolean(TorbeLio.GetOptionValue(SettingsOptions.OptionStringEqualsHelperMethod, "false")); }
        set { TorbeLio.SetOptionValue(SettingsOptions.OptionStringEqualsHelperMethod, value.ToString().ToLower()); }
    }

    /// <summary>
    /// Gets or sets whether to use the legacy ForEach loop conversion.
    /// </summary>
    internal static bool LegacyForEachLoopConversion
    {
        get { return Convert.ToBoolean(TorbeLio.GetOptionValue(SettingsOptions.OptionLegacyForEachLoopConversion, "false")); }
        set { TorbeLio.SetOptionValue(SettingsOptions.OptionLegacyForEachLoopConversion, value.ToString().ToLower()); }
    }

    /// <summary>
    /// Gets or sets how the region directives are handled.
    /// </summary>
    internal static string RegionHandling
    {
        // The setter stores any string unchanged, and nothing here limits the value to Comment or
        // Remove.
        get { return TorbeLio.GetOptionValue(SettingsOptions.OptionRegionHandling, Comment); }
        set { TorbeLio.SetOptionValue(SettingsOptions.OptionRegionHandling, value); }
    }
}
