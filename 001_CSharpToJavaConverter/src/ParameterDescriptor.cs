/// <summary>
/// A parameter of a package method.
/// </summary>
internal class ParameterDescriptor
{
}
