/// <summary>
/// Named entry that keeps its owner; Flag, Items and MethodInfo stay unset until assigned after
/// construction.
/// </summary>
internal class NamedItem
{
    internal string Name;
    internal bool Flag;
    internal System.Collections.Generic.List<z_a386> Items;
    internal MethodDescriptor MethodInfo;
    internal z_a198 Owner;

    internal NamedItem(string name, z_a198 owner)
    {
        Name = name;
        Owner = owner;
    }
}
