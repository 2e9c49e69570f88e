/// <summary>
/// The custom conversions TargetType tries before its built-in rules; the type's own custom
/// conversion (JavaType.CustomConversion) is the one that exists.
/// </summary>
internal static class CustomConversions
{
	internal static bool TryConvert(TargetType target, ref string value, string genericArguments, bool addCasts) => false;
}
