/// <summary>
/// How a member access is bound to a package member.
/// </summary>
internal class Binding
{
}
