/// <summary>
/// A parameter of a code element.
/// </summary>
internal class CodeParameter
{
}
