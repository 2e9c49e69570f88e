/// <summary>
/// An item whose generic type arguments are resolved by name.
/// </summary>
internal class _a1088
{
}
