/// <summary>
/// The stack of packages and types being read, under its z_a build name (TypeInfo_2.cs order,
/// z_a578 IsActive … z_a591 QualifiedTypeName); each member calls TypeInfo_2.
/// </summary>
internal static class z_a577
{
    internal static bool z_a578 { get { return TypeInfo_2.IsActive; } set { TypeInfo_2.IsActive = value; } }
    internal static void z_a579() { TypeInfo_2.Clear(); }
    internal static int z_a580 { get { return TypeInfo_2.TypeCount; } }
    internal static void z_a581(string name) { TypeInfo_2.PushType(name); }
    internal static string z_a582() { return TypeInfo_2.PopType(); }
    internal static int z_a583 { get { return TypeInfo_2.NamespaceCount; } }
    internal static void z_a584(string name) { TypeInfo_2.PushNamespace(name); }
    internal static string z_a585() { return TypeInfo_2.PopNamespace(); }
    internal static string z_a586 { get { return TypeInfo_2.CurrentType; } }
    internal static string z_a587 { get { return TypeInfo_2.FullTypeName; } }
    internal static string z_a590 { get { return TypeInfo_2.FullNamespace; } }
    internal static string z_a591 { get { return TypeInfo_2.QualifiedTypeName; } }
}
