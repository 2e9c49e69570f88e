/// <summary>
/// The replacement used when a member of a type is assigned to.
/// </summary>
internal class ReplacementIfAssignmentUsed
{
}
