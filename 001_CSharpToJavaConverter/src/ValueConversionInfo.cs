/// <summary>
/// How a value is converted to a built-in type.
/// </summary>
internal class ValueConversionInfo
{
}
