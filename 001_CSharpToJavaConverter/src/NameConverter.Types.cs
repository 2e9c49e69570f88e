/// <summary>
/// The converted name of a base type named in a type header (CSharpTests and the type scans): a
/// generic type is named by its bare name and a trailing backtick, the mark the interface and base
/// lookups use for a generic base.
/// </summary>
internal static partial class NameConverter
{
    internal static string ConvertTypeName(string typeName, bool isGeneric)
    {
        if (!isGeneric)
            return typeName;
        int angleIndex = typeName.IndexOf('<');
        return (angleIndex > -1 ? typeName.Substring(0, angleIndex).TrimEnd() : typeName) + "`";
    }
}
