/// <summary>
/// A method of an inventoried assembly type with its parameters.
/// </summary>
internal class MethodPlusParams
{
}
