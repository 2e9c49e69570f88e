/// <summary>
/// The name MemberConversions uses for the Java name of a type (SourceSettings); each member calls
/// the existing one.
/// </summary>
internal static class JavaTypeConverter
{
    internal static string ConvertTypeName(string typeName) { return SourceSettings.ConvertTypeName(typeName); }
}
