/// <summary>
/// One argument of a method call.
/// </summary>
internal class MethodArgument
{
}
