/*
 * Exposes converter options as static properties stored through TorbeLio.GetOptionValue and
 * TorbeLio.SetOptionValue under fixed key strings. The boolean getters pass a default string and
 * parse the result with Convert.ToBoolean, and the setters write back lowercase text. The
 * framework-property getter falls back to an older key, and the DateTime setter triggers
 * _g462._g507 after saving.
 */
using System;
using System.Windows.Forms;

internal static partial class ConversionSettings
{
    /// <summary>
    /// RegionHandling passes RegionHandlingComment as its default, and its setter stores any string
    /// it is given without checking it against these values.
    /// </summary>
    internal const string RegionHandlingComment = "comment";
    internal const string RegionHandlingRemove = "remove";
    internal const string RegionComment = "comment";
    internal const string RegionRemove = "remove";
    private const string AdjustPropertyCallsKey = "Adjust syntax for .net framework property calls";
    private const string UseStringEqualsHelperKey = "Use String Equals Helper Method";
    const string AdjustFrameworkPropertyCallsKey = "Adjust syntax for .net framework property calls";
    const string ConvertDateTimeKey = "Convert DateTime to LocalDateTime";
    const string BypassAttributeConversionKey = "Bypass Attribute Conversion";
    const string StringEqualsHelperKey = "Use String Equals Helper Method";
    const string LegacyForEachKey = "Legacy ForEach Conversion";
    const string RegionHandlingKey = "Handling of Region";

    internal static bool AdjustFrameworkPropertyCalls
    {
        get
        {
            // If the returned text equals the default passed in, the value is read from the older
            // system-calls key with a false default. Any other text is parsed directly, and
            // anything other than true or false makes Convert.ToBoolean throw FormatException.
            string value = TorbeLio.GetOptionValue(AdjustFrameworkPropertyCallsKey, "<REiS> ");
            if (value == "<REiS> ")
                return Convert.ToBoolean(TorbeLio.GetOptionValue("Adjust syntax for .net system calls", "false"));
            else
                return Convert.ToBoolean(value);
        }

        set
        {
            // bool.ToString gives True or False, so lowercasing stores true or false.
            // Convert.ToBoolean ignores case when it reads them back.
            TorbeLio.SetOptionValue(AdjustFrameworkPropertyCallsKey, value.ToString().ToLower());
        }
    }

    internal static bool ConvertDateTimeToLocalDateTime
    {
        get
        {
            return Convert.ToBoolean(TorbeLio.GetOptionValue(ConvertDateTimeKey, "true"));
        }

        set
        {
            TorbeLio.SetOptionValue(ConvertDateTimeKey, value.ToString().ToLower());
            // This setting change also calls _g462._g507 right after saving.
            // Date/time mappings depend on this option and are rebuilt whenever it changes.
            _g462._g507();
        }
    }

    internal static bool BypassAttributeConversion
    {
        get
        {
            return Convert.ToBoolean(TorbeLio.GetOptionValue(BypassAttributeConversionKey, "false"));
        }

        set
        {
            TorbeLio.SetOptionValue(BypassAttributeConversionKey, value.ToString().ToLower());
        }
    }

    internal static bool UseStringEqualsHelper
    {
        get
        {
            return Convert.ToBoolean(TorbeLio.GetOptionValue(StringEqualsHelperKey, "false"));
        }

        set
        {
            TorbeLio.SetOptionValue(StringEqualsHelperKey, value.ToString().ToLower());
        }
    }

    internal static bool LegacyForEachConversion
    {
        get
        {
            return Convert.ToBoolean(TorbeLio.GetOptionValue(LegacyForEachKey, "false"));
        }

        set
        {
            TorbeLio.SetOptionValue(LegacyForEachKey, value.ToString().ToLower());
        }
    }

    internal static string RegionHandling
    {
        get
        {
            return TorbeLio.GetOptionValue(RegionHandlingKey, RegionHandlingComment);
        }

        set
        {
            TorbeLio.SetOptionValue(RegionHandlingKey, value);
        }
    }
}
