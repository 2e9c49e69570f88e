namespace ElvaLin
{
	/// <summary>
	/// A qualifier that takes priority when a name is resolved.
	/// </summary>
	internal class PriorityQualifierItem
	{
	}
}
