/// <summary>
/// The name ExpressionConverter uses for members of MemberConversion; each member calls the
/// existing one, except ConvertToWholeWordValue, which has no copy of its own.
/// </summary>
internal static class ConversionUtility
{
    internal static bool ConvertMethodNameOnly(ref string code, int index, string oldName, string newName) { return MemberConversion.ReplaceDelegateMember(ref code, index, oldName, newName); }
    internal static bool ExtractName_And_AssignmentValue_FromCurrentPropertyAssignmentIfApplicable(string code, string name, int nameIndex, out string value, out string assignmentOperator) { return MemberConversion.IsAssignment(code, name, nameIndex, out value, out assignmentOperator); }
    internal static void ConvertPropertySet(ref string code, string propertyName, int nameIndex, string assignmentOperator, string value, string setterName) { MemberConversion.ConvertToSetter(ref code, propertyName, nameIndex, assignmentOperator, value, setterName); }

    /// <summary>
    /// Replaces the type name at index with its Java name when IsConvertibleReference accepts the
    /// occurrence; a nullable occurrence drops the '?' from the Java name.
    /// </summary>
    internal static void ConvertToWholeWordValue(ref string code, int index, string typeName, string javaName)
    {
        bool isNullable;
        if (MemberConversion.IsConvertibleReference(code, index, typeName, javaName, out isNullable))
        {
            StringFunctions.ReplaceAt(ref code, index, typeName.Length, isNullable ? javaName.TrimEnd('?') : javaName);
        }
    }
}
