/// <summary>
/// A type a statement refers to, once resolved.
/// </summary>
internal class ResolvedType
{
}
