/// <summary>
/// The obfuscated build's hidden-string lookup: ct.aza(id) gave the text stored under id in that
/// build's own resources, which are not part of this source. Nothing here holds or decodes those
/// texts; every id gives an empty string, so the callers run with the hidden parts left blank.
/// </summary>
internal static class ct
{
    internal static string aza(int id)
    {
        return string.Empty;
    }
}
