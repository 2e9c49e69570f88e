/// <summary>
/// A namespace a source file can see.
/// </summary>
internal class NamespaceKey
{
}
