using System.Collections.Generic;

// The private members ExpressionConverter.cs calls; the other versions of this class hold them
// under other names (_g462._g507, _g462._g521, _g706._m43).
static partial class ExpressionConverter
{
    /// <summary>
    /// Adds the date types, whose Java names follow the java.time option, and the types that
    /// map to Java interfaces and classes of their own.
    /// </summary>
    private static void AddOtherTranslatedTypes()
    {
        if (ConversionSettings.UseJavaTime)
        {
            TypesOutputDifferently["System.DateTime"] = "java.time.LocalDateTime";
            TypesOutputDifferently["DateTime"] = "java.time.LocalDateTime";
            TypesOutputDifferently["System.DayOfWeek"] = "java.time.DayOfWeek";
            TypesOutputDifferently["DayOfWeek"] = "java.time.DayOfWeek";
        }
        else
        {
            TypesOutputDifferently["System.DateTime"] = "java.util.Date";
            TypesOutputDifferently["DateTime"] = "java.util.Date";
        }
        TypesOutputDifferently.Add("System.IDisposable", "java.io.Closeable");
        TypesOutputDifferently.Add("IDisposable", "java.io.Closeable");
        TypesOutputDifferently.Add("System.Threading.ThreadStart", "java.lang.Runnable");
        TypesOutputDifferently.Add("ThreadStart", "java.lang.Runnable");
        TypesOutputDifferently.Add("System.Guid", "java.util.UUID");
        TypesOutputDifferently.Add("Guid", "java.util.UUID");
    }

    /// <summary>
    /// Renames the member at memberAccessIndex by the method-name table, or turns a Length
    /// property into length(). True when the member was converted.
    /// </summary>
    private static bool ConvertMethodCallsAndLengthPropertyIfApplicable(ref string item, string identifier, int startIndex, int memberAccessIndex)
    {
        foreach (KeyValuePair<string, string> mapping in _methodNameMappings)
        {
            if (ConversionUtility.ConvertMethodNameOnly(ref item, memberAccessIndex, mapping.Key + "(", mapping.Value + "("))
                return true;
        }
        return ConversionUtility.ConvertMethodNameOnly(ref item, memberAccessIndex, "Length", "length()");
    }

    /// <summary>
    /// After a call on a value of typeName has been converted, converts the member chained after
    /// the call as a member of the same type, as _g706 does (so sb.Insert(0, a).Append(b) is
    /// converted whole).
    /// </summary>
    private static void AddUtilityImports(ref string item, string typeName, ref int startIndex, int memberAccessIndex) { _g706.ConvertCallResultMember(ref item, typeName, ref startIndex, memberAccessIndex); }

    private static string ConvertFormatString(string formatLiteral) { return LibraryConverter.ConvertFormatString(formatLiteral); }
}
