/// <summary>
/// Another name the converters use for marking a Java helper class as needed; each member calls
/// the existing one.
/// </summary>
internal static partial class HelperClassUsage
{
    internal static void Add(HelperClass helperClass) { StaticListHelperMethodsDictionary.MarkClassAsUsed(helperClass); }
    internal static void Require(HelperClass helperClass) { StaticListHelperMethodsDictionary.MarkClassAsUsed(helperClass); }
    internal static void markUsed(HelperClass helperClass) { StaticListHelperMethodsDictionary.MarkClassAsUsed(helperClass); }
}
