/// <summary>
/// The type of one parameter of a delegate.
/// </summary>
internal class ParameterData
{
}
