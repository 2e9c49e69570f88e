/// <summary>
/// The collection tests JavaType makes before it reads an element type (as _g1668 in the _g524
/// build): an indexed collection is a list-like type (SharedProjectHelper), a keyed one a
/// dictionary (AssemblyInfoHelper).
/// </summary>
internal static class LocalTypeHelper
{
    internal static bool IsIndexedCollection(string typeName) => SharedProjectHelper.IsArrayList(typeName);
    internal static bool IsKeyedCollection(string typeName) => AssemblyInfoHelper.IsDictionaryType(typeName);
}
