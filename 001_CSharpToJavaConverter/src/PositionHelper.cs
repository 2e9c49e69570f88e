/// <summary>
/// The name MemberConversions uses for finding where a qualifier starts (LorriVik.ExtensionMethods,
/// as _g1451._g1459); each member calls the existing one.
/// </summary>
internal static class PositionHelper
{
    internal static int QualifierStart(string code, string qualifier, int index) { return LorriVik.ExtensionMethods.LastIndexOf(code, qualifier, index); }
}
