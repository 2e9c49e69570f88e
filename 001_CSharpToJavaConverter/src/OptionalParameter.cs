/// <summary>
/// An optional parameter of a package method.
/// </summary>
internal class OptionalParameter
{
}
