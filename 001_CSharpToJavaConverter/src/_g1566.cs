/// <summary>
/// The name some callers use for the indent string and the generic collection type names.
/// </summary>
internal static class _g1566
{
    internal static string _g1589 { get { return ConversionUtilities.IndentString; } }

    /// <summary>
    /// True for the generic collection types, whose names are converted only where their type
    /// argument list follows.
    /// </summary>
    internal static bool CopyrightDorbevoSoftware_Solutions_g1580(string typeName)
    {
        switch (typeName)
        {
            case "List":
            case "System.Collections.Generic.List":
            case "Dictionary":
            case "System.Collections.Generic.Dictionary":
            case "SortedDictionary":
            case "System.Collections.Generic.SortedDictionary":
            case "HashSet":
            case "System.Collections.Generic.HashSet":
            case "LinkedList":
            case "System.Collections.Generic.LinkedList":
            case "System.Collections.Generic.Queue":
            case "System.Collections.Generic.Stack":
            case "System.Collections.Generic.ICollection":
            case "System.Collections.Generic.IComparer":
            case "System.Collections.Generic.IEnumerable":
            case "System.Collections.Generic.IDictionary":
            case "System.Collections.Generic.IEnumerator":
            case "System.Collections.Generic.IList":
                return true;
            default:
                return false;
        }
    }
}
