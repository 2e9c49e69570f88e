/// <summary>
/// The parameters of a package method for a given argument count.
/// </summary>
internal class MethodParamData
{
}
