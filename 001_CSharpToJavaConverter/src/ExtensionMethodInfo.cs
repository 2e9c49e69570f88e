/// <summary>
/// An extension method known by name.
/// </summary>
internal class ExtensionMethodInfo
{
}
