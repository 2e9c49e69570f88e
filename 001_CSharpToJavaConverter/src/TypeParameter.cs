/// <summary>
/// A generic type parameter with its constraint.
/// </summary>
internal class TypeParameter
{
	internal string Name;
	internal string Constraint;
}
