/// <summary>
/// An event of a type outside the converted code.
/// </summary>
internal class ExternalEvent
{
}
