/// <summary>
/// Holds a rule's original member text, its ReplacementItemType and two discard flags, all set once
/// by the constructor; GetDisplayMessageKey builds a lookup key by appending a fixed suffix to the
/// MessageType name.
/// </summary>
internal class ReplacementEntry
{
    internal string original;
    internal ReplacementItemType itemType;
    internal bool discardType;
    internal bool discardLeadingArgument;

    internal ReplacementEntry(string original, ReplacementItemType itemType, bool discardType, bool discardLeadingArgument)
    {
        this.original = original;
        this.itemType = itemType;
        this.discardType = discardType;
        this.discardLeadingArgument = discardLeadingArgument;
    }

    internal static string GetDisplayMessageKey(MessageType messageType)
    {
        return messageType.ToString() + "-display message";
    }
}
