namespace ElvaLin
{
	/// <summary>
	/// A method call whose overload is ambiguous.
	/// </summary>
	internal class MethodAmbiguityItem
	{
	}
}
