/// <summary>
/// The member conversions of the current file under the names AssemblyInventory uses: a member
/// called on a value of a primitive type, and the properties and fields a declared class inherits
/// from an assembly type. Each member calls z_a1309.
/// </summary>
internal static class MemberTranslator
{
	internal static void TranslateChain(ref string line, string name, ref int position, string memberOwner, string wrapperType, out bool replaced, int openIndex, int closeIndex) => z_a1309.z_a1359(ref line, name, ref position, memberOwner, wrapperType, out replaced, openIndex, closeIndex);
	internal static void RegisterProperty(MemberData member, string className, string namespaceName) => z_a1309.z_a1370(member, className, namespaceName);
	internal static void RegisterField(MemberData member, string className, string namespaceName) => z_a1309.z_a1371(member, className, namespaceName);
}
