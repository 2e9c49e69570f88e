/// <summary>
/// The parts of a snippet that TorbeLio stores a colour for (TorbeLio.GetDefaultColor gives each
/// one's default).
/// </summary>
internal enum SnippetColorItem
{
    Braces,
    Rounds,
    Contents,
    Comments,
    Keywords,
    Text
}
