/*
 * Lets code that uses z_a names call JavaTargetConversion's line rewrites and type predicates.
 * Most members take the line by ref, so the rewritten text replaces the caller's string in place.
 * Several also take startIndex and endIndex by ref, which lets the callee move the span the caller
 * is working on. Flags such as usesStringHelper travel by ref too, so a value the conversion sets
 * is what the caller sees afterwards.
 */
using System.Collections.Generic;
using System.Text;

/// <summary>
/// The Java target conversions under their z_a build name (JavaTargetConversion order, z_a266
/// UpdateDictionaryMapping … z_a315 ConvertLine); each member calls JavaTargetConversion.
/// </summary>
internal static class z_a265
{
    /// <summary>
    /// Takes no arguments and returns nothing, so whatever UpdateDictionaryMapping does can only
    /// show through state outside this call.
    /// </summary>
    internal static void z_a266() { JavaTargetConversion.UpdateDictionaryMapping(); }
    internal static void z_a269(ref string line) { JavaTargetConversion.ConvertTypeNames(ref line); }
    internal static void z_a270(ref string line) { JavaTargetConversion.PrepareMethodNames(ref line); }
    internal static void z_a271(ref string line) { JavaTargetConversion.ConvertEnumerators(ref line); }
    internal static void z_a272(ref string line, int memberIndex) { JavaTargetConversion.ConvertThreadMember(ref line, memberIndex); }
    /// <summary>
    /// startIndex and endIndex are by ref, so after a cast is inserted, the caller's indices hold
    /// whatever positions InsertObjectCast leaves them at.
    /// </summary>
    internal static void z_a273(ref string line, string variableName, string typeName, ref int startIndex, ref int endIndex) { JavaTargetConversion.InsertObjectCast(ref line, variableName, typeName, ref startIndex, ref endIndex); }
    /// <summary>
    /// variableIndex and memberIndex go by value, so positions the callee computes inside the line
    /// do not flow back; only the rewritten line does.
    /// </summary>
    internal static void z_a274(ref string line, string variableName, int variableIndex, int memberIndex) { JavaTargetConversion.ConvertStringBuilderMember(ref line, variableName, variableIndex, memberIndex); }
    internal static void z_a275(ref string line, int memberIndex) { JavaTargetConversion.ConvertCollectionMember(ref line, memberIndex); }
    internal static void z_a276(ref string line, int memberIndex) { JavaTargetConversion.ConvertExceptionMember(ref line, memberIndex); }
    internal static void z_a277(ref string line, int memberIndex) { JavaTargetConversion.ConvertLinkedListMember(ref line, memberIndex); }
    internal static void z_a278(ref string line, int memberIndex) { JavaTargetConversion.ConvertStackMember(ref line, memberIndex); }
    internal static void z_a279(ref string line, int memberIndex) { JavaTargetConversion.ConvertEnumeratorMember(ref line, memberIndex); }
    internal static void z_a280(ref string line, string variableName, int variableIndex, int memberIndex) { JavaTargetConversion.ConvertDictionaryMember(ref line, variableName, variableIndex, memberIndex); }
    /// <summary>
    /// skipMonitorCalls is passed as given to ConvertPrimitiveWrapperCast; the span indices come
    /// back through ref, as in z_a273.
    /// </summary>
    internal static void z_a281(ref string line, bool skipMonitorCalls, ref int startIndex, ref int endIndex) { JavaTargetConversion.ConvertPrimitiveWrapperCast(ref line, skipMonitorCalls, ref startIndex, ref endIndex); }
    internal static void z_a282(ref string line, int memberIndex) { JavaTargetConversion.ConvertRandomMember(ref line, memberIndex); }
    internal static void z_a283(ref string line, string expression, bool isStaticReference, ref int startIndex, ref int endIndex) { JavaTargetConversion.ConvertDecimalUsage(ref line, expression, isStaticReference, ref startIndex, ref endIndex); }
    internal static void z_a284(ref string line, int memberIndex) { JavaTargetConversion.ConvertFieldInfoMember(ref line, memberIndex); }
    internal static void z_a285(ref string line, int memberIndex) { JavaTargetConversion.ConvertConstructorInfoMember(ref line, memberIndex); }
    internal static void z_a286(ref string line, int memberIndex) { JavaTargetConversion.ConvertTypeMember(ref line, memberIndex); }
    /// <summary>
    /// Both delegates are JavaTargetConversion's own types and go through unwrapped; output is a
    /// StringBuilder reference, so text the callee appends lands in the caller's builder.
    /// </summary>
    internal static void z_a287(ref string line, string variableName, string typeArguments, bool isNullable, bool isMethodCall, StringBuilder output, string typeName, JavaTargetConversion.VariableReturnsNullableDelegate variableReturnsNullable, JavaTargetConversion.MethodReturnsNullableDelegate methodReturnsNullable, ref int startIndex, ref int endIndex) { JavaTargetConversion.ConvertNullableUsage(ref line, variableName, typeArguments, isNullable, isMethodCall, output, typeName, variableReturnsNullable, methodReturnsNullable, ref startIndex, ref endIndex); }
    internal static void z_a288(ref string line, int memberIndex, string typeArguments) { JavaTargetConversion.ConvertListMember(ref line, memberIndex, typeArguments); }
    internal static void z_a291(ref string line) { JavaTargetConversion.RemoveNullableWrappers(ref line); }
    /// <summary>
    /// lineIndex is by ref here, so the callee can move the caller's position in lines while it
    /// handles an initializer.
    /// </summary>
    internal static void z_a293(ref string line, List<string> lines, ref int lineIndex) { JavaTargetConversion.ConvertCollectionInitializers(ref line, lines, ref lineIndex); }
    internal static void z_a294(ref string line) { JavaTargetConversion.ConvertEnumCasts(ref line); }
    internal static void z_a295(ref string line) { JavaTargetConversion.ConvertEnumToIntCasts(ref line); }
    internal static void z_a296(ref string line) { JavaTargetConversion.ConvertWrapperCasts(ref line); }
    internal static void z_a297(ref string line, ref bool usesStringHelper) { JavaTargetConversion.ConvertStaticMethods(ref line, ref usesStringHelper); }
    internal static void z_a298(ref string line) { JavaTargetConversion.ConvertReflection(ref line); }
    /// <summary>
    /// Unlike z_a273 and z_a283, z_a303 and z_a304 take startIndex and endIndex by value, so a span
    /// change made inside does not return to the caller; only line does.
    /// </summary>
    internal static void z_a303(ref string line, string expression, int startIndex, int endIndex) { JavaTargetConversion.ConvertEqualityUsage(ref line, expression, startIndex, endIndex); }
    internal static void z_a304(ref string line, string expression, int startIndex, int endIndex) { JavaTargetConversion.ConvertComparableUsage(ref line, expression, startIndex, endIndex); }
    /// <summary>
    /// usesStringHelper is by ref, so once the callee sets it, the caller's flag holds that value;
    /// isDeclaredString goes in by value.
    /// </summary>
    internal static void z_a305(ref string line, string expression, StringBuilder output, ref int startIndex, ref int endIndex, ref bool usesStringHelper, bool isDeclaredString) { JavaTargetConversion.ConvertStringMember(ref line, expression, output, ref startIndex, ref endIndex, ref usesStringHelper, isDeclaredString); }
    internal static void z_a307(ref string line, StringBuilder output, ref bool usesStringHelper, bool isDeclaredString) { JavaTargetConversion.ConvertCommonMembers(ref line, output, ref usesStringHelper, isDeclaredString); }
    /// <summary>
    /// z_a308 and z_a311 to z_a313 only return the callee's bool and can change nothing passed in,
    /// because all their arguments are strings passed by value.
    /// </summary>
    internal static bool z_a308(string arguments) { return JavaTargetConversion.IsNumericFormatArgument(arguments); }
    internal static void z_a309(ref string line) { JavaTargetConversion.RestoreKeyValuePairConstruction(ref line); }
    internal static void z_a310(ref string line) { JavaTargetConversion.ConvertDocComments(ref line); }
    internal static bool z_a311(string typeName) { return JavaTargetConversion.IsValueObjectType(typeName); }
    internal static bool z_a312(string methodName) { return JavaTargetConversion.IsObjectMethodName(methodName); }
    internal static bool z_a313(string memberName, string typeName) { return JavaTargetConversion.IsStaticPrimitiveMember(memberName, typeName); }
    internal static string z_a314(string javaTypeName) { return JavaTargetConversion.GetDotNetPrimitiveName(javaTypeName); }
    /// <summary>
    /// Takes four flags by ref, so one call can update usesStringHelper, usesOptionPane,
    /// needsReaderImports and readerCreated together. lineIndex goes by value, so unlike z_a293
    /// this call cannot move the caller's place in lines.
    /// </summary>
    internal static void z_a315(ref string line, ref bool usesStringHelper, ref bool usesOptionPane, ref bool needsReaderImports, ref bool readerCreated, StringBuilder output, List<string> lines, int lineIndex, bool isDeclaredString) { JavaTargetConversion.ConvertLine(ref line, ref usesStringHelper, ref usesOptionPane, ref needsReaderImports, ref readerCreated, output, lines, lineIndex, isDeclaredString); }
}
