/// <summary>
/// A member of a class used by member replacements.
/// </summary>
internal class AbstractMemberModel
{
}
