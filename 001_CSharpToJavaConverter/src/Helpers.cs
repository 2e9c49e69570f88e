/// <summary>
/// The primitive type tests JavaType makes on Java type names; each member calls ExpressionTypes
/// (as _g1543 in the _g524 build): numeric means integral, the other primitives are the
/// non-integral value types, and a wrapper is a known type name.
/// </summary>
internal static class Helpers
{
    internal static bool IsNumericPrimitiveType(string typeName) => ExpressionTypes.IsIntegralType(typeName);
    internal static bool IsNonNumericPrimitiveType(string typeName) => ExpressionTypes.IsValueType(typeName);
    internal static bool IsPrimitiveWrapperType(string typeName) => ExpressionTypes.IsKnownType(typeName);
}
