/// <summary>
/// The name some callers use for StringParseLibrary (its member numbers follow
/// StringParseLibrary's declaration order); each member calls the existing one.
/// </summary>
internal static class z_a546
{
    /// <summary>
    /// Each member forwards to the StringParseLibrary method of the matching name with its
    /// arguments in the same order. Here methodName is ref, so a replacement comes back in the
    /// caller's variable while the bool result is returned as is.
    /// </summary>
    internal static bool z_a548(ref string methodName, int startIndex, string objectName, string insertString) { return StringParseLibrary.ReplaceMethodAssignment(ref methodName, startIndex, objectName, insertString); }
    internal static void z_a549(ref string strBlock, int startIndex, int parameterCount, string strAdd1, string strAdd2) { StringParseLibrary.ArrayIndexersToLindexFunction(ref strBlock, startIndex, parameterCount, strAdd1, strAdd2); }
    /// <summary>
    /// The wholeWord flag is forwarded untouched; the wrapper applies no matching of its own.
    /// </summary>
    internal static void z_a550(ref string strBlock, string objectName, string newObjectName, string assignFunctionName, string newFunctionName, bool wholeWord) { StringParseLibrary.GlobalReplaceMethod(ref strBlock, objectName, newObjectName, assignFunctionName, newFunctionName, wholeWord); }
    internal static void z_a551(ref string strBlock, string objectName, string assignFunctionName, string newFunctionName, bool needsVariable, int startIndex) { StringParseLibrary.ReplaceAssignment(ref strBlock, objectName, assignFunctionName, newFunctionName, needsVariable, startIndex); }
    internal static void z_a552(ref string strBlock, string objectName, int startIndex, string assignObjectName, string assignValue, string destObjectName) { StringParseLibrary.ReplaceAssignmentAtIndex(ref strBlock, objectName, startIndex, assignObjectName, assignValue, destObjectName); }
    /// <summary>
    /// strBlock is passed by value, so this call cannot replace the caller's string; its results
    /// arrive only through the bool and the two out strings, which C# requires to be assigned on
    /// return.
    /// </summary>
    internal static bool z_a553(string strBlock, string objectName, int startIndex, out string rightObject, out string assignment) { return StringParseLibrary.ReplaceObjectAssignment(strBlock, objectName, startIndex, out rightObject, out assignment); }
    /// <summary>
    /// Unlike z_a553, strBlock is ref here, so a rename made by GlobalRenameMethod is visible to
    /// the caller, and the bool is returned unchanged.
    /// </summary>
    internal static bool z_a557(ref string strBlock, string methodName, string newMethodName, int parameterCount) { return StringParseLibrary.GlobalRenameMethod(ref strBlock, methodName, newMethodName, parameterCount); }
}
