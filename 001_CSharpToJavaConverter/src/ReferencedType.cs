/// <summary>
/// A type found in a referenced assembly.
/// </summary>
internal class ReferencedType
{
}
