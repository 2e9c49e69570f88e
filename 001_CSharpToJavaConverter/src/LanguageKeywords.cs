/// <summary>
/// The name StringParseLibrary uses for the keyword table (Keywords); each member reads the existing
/// one.
/// </summary>
internal static class LanguageKeywords
{
    internal static string NewObjectWord => Keywords.New;
}
