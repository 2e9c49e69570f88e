/// <summary>
/// The signature of a member of a class.
/// </summary>
internal class MemberSignature
{
}
