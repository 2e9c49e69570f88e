/// <summary>
/// Pairs a name with a TypeKind and optionally carries a flag, a list of OperatorOverload entries
/// and a MethodDescriptor.
/// </summary>
internal class NamedItem
{
    internal string Name;
    internal bool Flag;
    internal System.Collections.Generic.List<OperatorOverload> Items;
    internal MethodDescriptor MethodInfo;
    internal TypeKind Owner;

    internal NamedItem(string name, TypeKind owner)
    {
        Name = name;
        Owner = owner;
    }
}
