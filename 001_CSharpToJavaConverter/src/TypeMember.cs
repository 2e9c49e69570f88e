/// <summary>
/// A member of a nested type.
/// </summary>
internal class TypeMember
{
}
