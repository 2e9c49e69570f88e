/// <summary>
/// The name some callers use for StringParseLibrary (its member numbers follow
/// StringParseLibrary's declaration order); each member calls the existing one.
/// </summary>
internal static class _a776
{
    /// <summary>
    /// Every wrapper keeps its target's argument order and ref use. The first string is the text
    /// changed in place, except in _a784, which takes it by value.
    /// </summary>
    internal static void _a778(ref string theSource, int startIndex, string searchString, string insertString) { StringParseLibrary.InsertAfter(ref theSource, startIndex, searchString, insertString); }
    internal static bool _a779(ref string methodName, int startIndex, string objectName, string insertString) { return StringParseLibrary.ReplaceMethodAssignment(ref methodName, startIndex, objectName, insertString); }
    /// <summary>
    /// The parameter count and the two added strings are passed unchanged, with no check on their
    /// range here.
    /// </summary>
    internal static void _a780(ref string strBlock, int startIndex, int parameterCount, string strAdd1, string strAdd2) { StringParseLibrary.ArrayIndexersToLindexFunction(ref strBlock, startIndex, parameterCount, strAdd1, strAdd2); }
    internal static void _a781(ref string strBlock, string objectName, string newObjectName, string assignFunctionName, string newFunctionName, bool wholeWord) { StringParseLibrary.GlobalReplaceMethod(ref strBlock, objectName, newObjectName, assignFunctionName, newFunctionName, wholeWord); }
    /// <summary>
    /// Here startIndex comes last, unlike _a778, _a779, _a783 and _a789, where it comes second or
    /// third.
    /// </summary>
    internal static void _a782(ref string strBlock, string objectName, string assignFunctionName, string newFunctionName, bool needsVariable, int startIndex) { StringParseLibrary.ReplaceAssignment(ref strBlock, objectName, assignFunctionName, newFunctionName, needsVariable, startIndex); }
    internal static void _a783(ref string strBlock, string objectName, int startIndex, string assignObjectName, string assignValue, string destObjectName) { StringParseLibrary.ReplaceAssignmentAtIndex(ref strBlock, objectName, startIndex, assignObjectName, assignValue, destObjectName); }
    /// <summary>
    /// strBlock is passed by value, so the caller's string is never changed here; the results come
    /// back only through the bool and the two out strings.
    /// </summary>
    internal static bool _a784(string strBlock, string objectName, int startIndex, out string rightObject, out string assignment) { return StringParseLibrary.ReplaceObjectAssignment(strBlock, objectName, startIndex, out rightObject, out assignment); }
    /// <summary>
    /// _a788 returns the target's bool, while _a789 on the next line, which also takes a
    /// startIndex, returns nothing.
    /// </summary>
    internal static bool _a788(ref string strBlock, string methodName, string newMethodName, int parameterCount) { return StringParseLibrary.GlobalRenameMethod(ref strBlock, methodName, newMethodName, parameterCount); }
    internal static void _a789(ref string strBlock, string methodName, int startIndex, string newMethodName, int parameterCount) { StringParseLibrary.RenameMethodAtIndex(ref strBlock, methodName, startIndex, newMethodName, parameterCount); }
    /// <summary>
    /// _a801 and _a803 both change strBlock in place through ref.
    /// </summary>
    internal static void _a801(ref string strBlock, string sourceType, string strAdd) { StringParseLibrary.GlobalReplaceFunctionWithCast(ref strBlock, sourceType, strAdd); }
    internal static void _a803(ref string strBlock, string functionName, string memberName, string typeName, int parameterCount) { StringParseLibrary.GlobalReplaceFunctionWithNewObject(ref strBlock, functionName, memberName, typeName, parameterCount); }
    /// <summary>
    /// All six arguments are passed in order, and source is the only one passed by ref.
    /// </summary>
    internal static void _a805(ref string source, string sourceType, string strAdd, string strCast, string memberReplacement, int parameterCount) { StringParseLibrary.GlobalReplaceConstructorMember(ref source, sourceType, strAdd, strCast, memberReplacement, parameterCount); }
}
