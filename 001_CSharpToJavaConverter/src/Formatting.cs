/// <summary>
/// The name TargetSnippets uses for the layout of the code it writes: the indent of
/// ConversionUtilities, the name of a loop index, and the types whose indexer the converter knows
/// without looking it up.
/// </summary>
internal static class Formatting
{
    internal static string Indent { get { return ConversionUtilities.IndentString; } }

    /// <summary>
    /// The index of a for loop written for a foreach over an expression that gives no name of its
    /// own (a simple collection name gives one such as itemsIterator).
    /// </summary>
    internal const string DefaultIndexName = "index";

    /// <summary>
    /// StringBuilder (indexer Chars) and the list and dictionary types (indexer Item).
    /// </summary>
    internal static bool HasDefaultIndexer(string typeName)
    {
        return typeName == "StringBuilder" || typeName == "System.Text.StringBuilder" || _g524.ListTypes.Contains(typeName) || _g524.DictionaryTypes.Contains(typeName);
    }
}
