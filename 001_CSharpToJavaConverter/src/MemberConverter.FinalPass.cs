using Java_Target;

/// <summary>
/// The final pass's steps under the names the converter uses; each member calls the existing one
/// (_g524, TargetSnippets, ConversionUtilities or AssemblyInfoHelper).
/// </summary>
internal static partial class MemberConverter
{
    internal static void ConvertComment(ref string line) { _g524._g582(ref line); }
    internal static void ConvertStringComparisons(ref string line) { TargetSnippets.ConvertStringComparisons(ref line); }
    internal static void FinalizeTypes(ref string line) { TargetSnippets.ConvertPrimitiveTypeArguments(ref line); }
    internal static void FinalizeModifiers(ref string line) { ConversionUtilities.ConvertMultiDimensionalIndexers(ref line); }
    internal static void FinalizeCalls(ref string line) { TargetSnippets.ConvertSubstringCalls(ref line); }
    internal static void FinalizeOperators(ref string line) { TargetSnippets.MoveGenericMethodArguments(ref line); }
    internal static void FinalizeCasts(ref string line) { TargetSnippets.ConvertRefObjectCasts(ref line); }
    internal static void FinalizeNames(ref string line) { AssemblyInfoHelper.ConvertNameOf(ref line); }
}
