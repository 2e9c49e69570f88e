/// <summary>
/// The final pass's last step under the name the converter uses; it calls the existing one
/// (MemberConversion).
/// </summary>
internal static partial class StringLiteralConverter
{
    internal static void FinalizeStrings(ref string line) { MemberConversion.RestoreKeyValuePairConstruction(ref line); }
}
