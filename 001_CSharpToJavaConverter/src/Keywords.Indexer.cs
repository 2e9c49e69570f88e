/// <summary>
/// The name an indexer is registered under in the member tables, so "getItem" finds it.
/// </summary>
internal static partial class Keywords
{
	internal static string IndexerName => Item;
}
