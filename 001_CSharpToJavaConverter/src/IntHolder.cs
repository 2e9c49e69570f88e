/// <summary>
/// Wraps a single int so that it can be shared and changed by reference.
/// </summary>
internal class IntHolder
{
    internal int Value;
}
