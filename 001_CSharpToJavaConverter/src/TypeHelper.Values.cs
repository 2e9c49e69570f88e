// The member of TypeHelper TargetType uses to tell a value that can never be null: a literal of a
// built-in type or a newly created object.
internal static partial class TypeHelper
{
    internal static bool IsNonNullValue(string value)
    {
        value = value.Trim();
        if (NumericLiterals.IsNumber(value) || StringFunctions.IsSimpleStringLiteral(value))
        {
            return true;
        }
        if (value.Length > 2 && value[0] == '\'' && value[value.Length - 1] == '\'')
        {
            return true;
        }
        return value == Keywords.True || value == Keywords.False || value.StartsWith(Keywords.New + " ", System.StringComparison.Ordinal);
    }
}
