/// <summary>
/// An indexer of a library type.
/// </summary>
internal class IndexerEntry
{
}
