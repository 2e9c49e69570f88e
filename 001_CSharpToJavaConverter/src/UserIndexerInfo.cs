/// <summary>
/// An indexer of a user type.
/// </summary>
internal class UserIndexerInfo
{
}
