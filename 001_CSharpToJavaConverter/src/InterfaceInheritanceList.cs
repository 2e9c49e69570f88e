/// <summary>
/// The interfaces an interface inherits from.
/// </summary>
internal class InterfaceInheritanceList
{
}
