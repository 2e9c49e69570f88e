/// <summary>
/// A method that implements an interface member explicitly; Handled is set once the dispatching
/// method for its name has been written.
/// </summary>
internal class ExplicitImplementation
{
	internal string InterfaceName;
	internal string MethodName;
	internal bool Handled;
}
