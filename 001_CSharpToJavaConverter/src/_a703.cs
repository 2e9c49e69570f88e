/// <summary>
/// A replacement of a member of a C# type.
/// </summary>
internal class _a703
{
}
