/// <summary>
/// A conversion of a type defined by the user.
/// </summary>
internal class CustomTypeConversion
{
}
