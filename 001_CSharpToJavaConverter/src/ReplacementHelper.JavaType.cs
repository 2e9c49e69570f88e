using System.Collections.Generic;
using System.Text;

/// <summary>
/// The member conversions JavaType names that ReplacementHelper.cs lacked; each calls the existing
/// one for that type (the _g524 build's JavaType, _g1983, calls the same _g524 and _g706 members in
/// this order: wrapper, Guid, Object; the custom conversion is _g524's _g589).
/// </summary>
internal static partial class ReplacementHelper
{
    internal static bool ReplaceCustomConversionMethodCall(ref string code, int startPosition, int endPosition, CSharpToJavaConverter.JavaType type, List<string> lines, int lineIndex, StringBuilder output, ref bool handled) { return _g524._g589(ref code, startPosition, endPosition, type, lines, lineIndex, ref handled); }
    internal static void ReplaceWrapperMethodCall(ref string code, string callingCode, string wrapperTypeName, ref int startPosition, ref int endPosition) { _g524.AddCast(ref code, callingCode, wrapperTypeName, ref startPosition, ref endPosition); }
    internal static void ReplaceGuidMethodCall(ref string code, string callingCode, ref int startPosition, ref int endPosition) { _g706._g752(ref code, callingCode, ref startPosition, ref endPosition); }
    internal static void ReplaceObjectMethodCall(ref string code, bool isTarget, ref int startPosition, ref int endPosition) { _g524._g544(ref code, isTarget, ref startPosition, ref endPosition); }
    internal static void ReplaceComparatorMethodCall(ref string code, int startPosition, int endPosition) { MemberConversion.ConvertCompare(ref code, startPosition, endPosition); }
    internal static void ReplaceComparableMethodCall(ref string code, int startPosition, int endPosition) { MemberConversion.ConvertCompareTo(ref code, startPosition, endPosition); }
}
