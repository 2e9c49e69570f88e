/// <summary>
/// The custom conversions TargetType tries before its built-in rules; the type's own custom
/// conversion (JavaType.CustomConversion, a delegate type of the converted code) is the one that
/// exists.
/// </summary>
internal static class CustomConversions
{
	/// <summary>
	/// A method named where a value of a delegate type is expected becomes an instance of that
	/// delegate, built as a delegate field's assignment builds it (_g524._g589): "OnValue" for a
	/// Handler(int x) gives "(int x) -> OnValue(x)".
	/// </summary>
	internal static bool TryConvert(TargetType target, ref string value, string genericArguments, bool addCasts)
	{
		if (!target.IsDelegate || !Method_AST.IsMethodName(value))
			return false;
		_g2263 declaration = target.Delegate;
		value = _g524._m34(target.TypeName, genericArguments.Length > 0 ? genericArguments : target.GenericArguments, "", declaration.ElvaLin_g2265, declaration._g988, declaration._g2267, declaration._g2266, declaration._g2268, value, true, false, null, "").TrimEnd(';');
		return true;
	}
}
