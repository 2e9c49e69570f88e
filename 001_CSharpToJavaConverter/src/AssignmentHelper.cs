/// <summary>
/// The assignment helpers under the names AssemblyInventory uses: the operator and value assigned
/// to a member, and the assignment rewritten as a call. Each member calls StringParseLibrary.
/// </summary>
internal static class AssignmentHelper
{
	internal static bool FindAssignment(string code, string name, int startIndex, out string assignmentOperator, out string value) => StringParseLibrary.ReplaceObjectAssignment(code, name, startIndex, out value, out assignmentOperator);
	internal static void ReplaceAssignment(ref string code, string name, int startIndex, string value, string assignmentOperator, string methodName) => StringParseLibrary.ReplaceAssignmentAtIndex(ref code, name, startIndex, assignmentOperator, value, methodName);
}
