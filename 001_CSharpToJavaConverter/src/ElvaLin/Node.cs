namespace ElvaLin
{
	/// <summary>
	/// A node that has a context type.
	/// </summary>
	internal class Node
	{
	}
}
