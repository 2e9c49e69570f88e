/// <summary>
/// The name MemberConversions uses for renaming a call with a given argument count
/// (StringParseLibrary, as _a776._a788 and z_a546.z_a557); each member calls the existing one.
/// </summary>
internal static class CallConverter
{
    internal static bool ReplaceCall(ref string code, string methodName, string newMethodName, int argumentCount) { return StringParseLibrary.GlobalRenameMethod(ref code, methodName, newMethodName, argumentCount); }
}
