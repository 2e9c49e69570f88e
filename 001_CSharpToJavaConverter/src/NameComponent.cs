/// <summary>
/// One part of a qualified type name.
/// </summary>
internal class NameComponent
{
}
