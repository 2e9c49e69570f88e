/// <summary>
/// The settings passed on when a remote element is replaced by its local mapping.
/// </summary>
internal class MergedConverterParameters
{
}
