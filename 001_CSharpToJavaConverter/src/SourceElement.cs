/// <summary>
/// An element of the source that an element record describes.
/// </summary>
internal class SourceElement
{
}
