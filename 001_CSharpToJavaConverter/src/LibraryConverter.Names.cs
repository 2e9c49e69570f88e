using System.Collections.Generic;

// The members LibraryConverter.cs uses under other names; each calls or reads the existing one.
internal static partial class LibraryConverter
{
    private static Dictionary<string, string> _m16 { get { return _g462.UnicodeCategoryNames; } }
    private static bool _g518(string formatString) { return MemberConversion.IsNumericFormatSpecifier(formatString); }
}
