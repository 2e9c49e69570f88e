using System.Collections.Generic;
using System.Text;

/// <summary>
/// The member replacements under the name JavaType calls them by; each member calls
/// CSharpToJavaContext. A class without rules gets an empty list, since JavaType adds up the lists
/// of a type and its base types.
/// </summary>
internal static class NativeMethodsForObject
{
    internal static List<ReplacementItem> GetNativeMethodsInitializedForClass(string className, string typeArguments, UsingTypeAlias localType) { return CSharpToJavaContext.FindMemberReplacements(className, typeArguments, localType) ?? new List<ReplacementItem>(); }
    internal static bool ReplaceOnMatchingMethodName(ref string code, List<ReplacementItem> replacements, string callingCode, ref int startPosition, ref int endPosition, List<string> lines, ref int lineIndex, StringBuilder output, List<OperatorOverload> operatorOverloads) { return CSharpToJavaContext.Replace(ref code, replacements, callingCode, ref startPosition, ref endPosition, lines, ref lineIndex, output, operatorOverloads); }
}
