using System.Collections.Generic;

/// <summary>
/// The static members of a class, per class name, which the member tracker (Method_AST) extends
/// with the static members of the referenced types it adds, for a class that has an entry (the
/// _g build's _g1166; the other trackers call it StaticImports and InheritanceRegistry).
/// </summary>
internal static class ClassMembers
{
	private static readonly Dictionary<string, List<ClassMemberInfo>> membersByClass = new Dictionary<string, List<ClassMemberInfo>>();

	internal static bool TryGetMembers(string className, out List<ClassMemberInfo> members) => membersByClass.TryGetValue(className, out members);
}
