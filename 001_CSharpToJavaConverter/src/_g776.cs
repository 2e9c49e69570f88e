/*
 * Each property reads or writes one option through the option store's GetOptionValue and
 * SetOptionValue under a fixed display name. Booleans are stored as lowercase "true" or "false"
 * and read back with Convert.ToBoolean, and the second argument to GetOptionValue is the value
 * used when nothing is stored. Only the _g779 setter does extra work, calling into _g706 after
 * saving.
 */
using System;

    /// <summary>
    /// Conversion options stored as strings in TorbeLio under fixed display names. Renaming
    /// a name constant changes the stored key, so values saved under the old name are no longer
    /// read.
    /// </summary>
    internal static class _g776
    {
        /// <summary>
        /// _g777 and _g778 are the named values for _g783, and _g777 is its default.
        /// </summary>
        internal const string _g777 = "comment";
        internal const string _g778 = "remove";
        private const string DateTimeConversionOption = "Convert DateTime to LocalDateTime";
        private const string BypassAttributeOption = "Bypass Attribute Conversion";
        private const string StringEqualsHelperOption = "Use String Equals Helper Method";
        private const string LegacyForEachOption = "Legacy ForEach Conversion";
        private const string RegionHandlingOption = "Handling of Region";

        internal static bool _g779
        {
            // Defaults to true, so this conversion is on unless it is turned off.
            get { return Convert.ToBoolean(TorbeLio.GetOptionValue(_g776.DateTimeConversionOption, "true")); }
            // The value is lowercased before storing, so the getter's Convert.ToBoolean reads it
            // back; _g706 is called only after the new value is saved.
            set { TorbeLio.SetOptionValue(_g776.DateTimeConversionOption, value.ToString().ToLower()); _g706.Copyright_LorriVik_g750(); }
        }

        internal static bool ElvaLin_g780
        {
            get { return Convert.ToBoolean(TorbeLio.GetOptionValue(_g776.BypassAttributeOption, "false")); }
            set { TorbeLio.SetOptionValue(_g776.BypassAttributeOption, value.ToString().ToLower()); }
        }

        internal static bool _g781
        {
            get { return Convert.ToBoolean(TorbeLio.GetOptionValue(_g776.StringEqualsHelperOption, "false")); }
            set { TorbeLio.SetOptionValue(_g776.StringEqualsHelperOption, value.ToString().ToLower()); }
        }

        internal static bool _g782
        {
            get { return Convert.ToBoolean(TorbeLio.GetOptionValue(_g776.LegacyForEachOption, "false")); }
            set { TorbeLio.SetOptionValue(_g776.LegacyForEachOption, value.ToString().ToLower()); }
        }

        internal static string _g783
        {
            // The stored text is returned as is, without checking it against _g777 or _g778.
            get { return TorbeLio.GetOptionValue(_g776.RegionHandlingOption, _g776._g777); }
            set { TorbeLio.SetOptionValue(_g776.RegionHandlingOption, value); }
        }
    }
