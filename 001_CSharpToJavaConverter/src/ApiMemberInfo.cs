/// <summary>
/// A member of an API type.
/// </summary>
internal class ApiMemberInfo
{
}
