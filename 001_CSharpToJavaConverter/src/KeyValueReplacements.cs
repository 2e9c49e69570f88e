/// <summary>
/// Static holder for one method that takes a dictionary of replacement keys and values.
/// </summary>
internal static class KeyValueReplacements
{
    internal static void TextReplacementsFromKeyValuePairs(System.Collections.Generic.Dictionary<ReplacementKey, ReplacementValue> pairs)
    {//TextReplacementsFromKeyValuePairs
    }
}
