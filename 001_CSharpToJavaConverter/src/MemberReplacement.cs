/// <summary>
/// A user's replacement of one member: SourceName becomes TargetName for calls with
/// ParameterCount arguments. Callers that rename members in code use the static members, each of
/// which calls the existing one in MemberConversion.
/// </summary>
internal class MemberReplacement
{
    internal string SourceName = "";
    internal string TargetName = "";
    internal int ParameterCount;
    internal bool IsStatic;
    internal bool IsField;

    internal static bool ReplaceMethodCall(ref string code, int index, string oldName, string newName) { return MemberConversion.ReplaceDelegateMember(ref code, index, oldName, newName); }
    internal static bool ReplaceMethodCallWithArgumentCount(ref string code, int index, string oldName, string newName, int argumentCount) { return MemberConversion.ReplaceMethodName(ref code, index, oldName, newName, argumentCount); }
    internal static void ConvertProperty(ref string code, string className, string propertyName, string setterName, string getterName, bool caseSensitive) { MemberConversion.ConvertPropertyReferences(ref code, className, propertyName, setterName, getterName, caseSensitive); }
    internal static void ConvertPropertyAt(ref string code, string propertyName, string setterName, string getterName, int nameIndex) { MemberConversion.ConvertPropertyAccess(ref code, propertyName, setterName, getterName, nameIndex); }
}
