/// <summary>
/// Holds two strings, both starting empty, and an IsSet flag.
/// </summary>
internal class StringPair
{
    internal string FirstValue = "";
    internal string SecondValue = "";
    internal bool IsSet;

    public StringPair()
    {
    }
}
