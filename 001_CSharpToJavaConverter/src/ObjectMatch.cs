/// <summary>
/// How a member replacement treats the object before the member: Exact rewrites it only when the
/// object's text is the given object name.
/// </summary>
internal enum ObjectMatch
{
    Any,
    Exact,
}
