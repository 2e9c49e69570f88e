/// <summary>
/// The value conversions TargetType applies for the built-in types: a numeric literal assigned to
/// a decimal becomes a BigDecimal, a value of type object is cast through the Java wrapper class of
/// the target type, and an unsigned value assigned to a wider signed type is masked as
/// TargetSnippets masks it.
/// </summary>
internal static class NumericConversions
{
    internal static bool TryGetConversion(string typeName, out ValueConversionInfo conversion)
    {
        if (ExpressionTypes.GetPrimitiveType(typeName) == PrimitiveType.Decimal)
        {
            conversion = new ValueConversionInfo("java.math.BigDecimal");
            return true;
        }
        conversion = null;
        return false;
    }

    /// <summary>
    /// Only a numeric literal is wrapped, through the string constructor so that its digits are
    /// kept exactly: 1.5m becomes new java.math.BigDecimal("1.5").
    /// </summary>
    internal static bool ApplyConversion(ref string value, ValueConversionInfo conversion)
    {
        string literal = value.Trim();
        if (conversion == null || !NumericLiterals.IsNumber(literal))
        {
            return false;
        }
        if (NumericLiterals.HasDecimalSuffix(literal))
        {
            literal = literal.Substring(0, literal.Length - 1);
        }
        value = "new " + conversion.JavaTypeName + "(\"" + literal + "\")";
        return true;
    }

    internal static string GetCastType(string typeName) { return Java_Target.TargetSnippets.GetWrapperTypeName(typeName); }

    internal static bool ConvertUnsignedValue(PrimitiveType targetType, string genericArguments, string arrayRank, ref string value)
    {
        string original = value;
        Java_Target.TargetSnippets.MaskUnsignedAssignment(targetType, genericArguments, arrayRank, ref value);
        return value != original;
    }
}
