/// <summary>
/// A statement context as ConverterState uses it, with the fields its callers read and set.
/// </summary>
internal class StatementContext
{

	/// <summary>
	/// Shallow copy.
	/// </summary>
	internal StatementContext Clone
	{
		get
		{
			return (StatementContext)MemberwiseClone();
		}
	}
}
