/// <summary>
/// The property access step the member tracker (Method_AST) calls under this name: a read becomes a
/// getter call, an assignment a setter call. It calls MemberConversion.
/// </summary>
internal static class PropertyAssignmentConverter
{
	internal static void ConvertAssignment(ref string code, string propertyName, int position, bool hasGetter, bool hasSetter, bool checkReference, ref int memberEnd) => MemberConversion.ConvertPropertyAccess(ref code, propertyName, position, hasGetter, hasSetter, checkReference, ref memberEnd);
}
