/// <summary>
/// A member of a type in a loaded assembly.
/// </summary>
internal class MemberReferenceHolder
{
}
