/*
 * Holds a mutable Count, starting at zero, shared by reference.
 */
#region Imports


#endregion

internal class IntCounter
{
	internal int Count;
	
	internal IntCounter()
	{
		Count = 0;
	}
}
