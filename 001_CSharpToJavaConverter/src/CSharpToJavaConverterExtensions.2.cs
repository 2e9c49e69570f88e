internal delegate T ValueTransformer<T>(T value);

internal delegate void StatusUpdateHandler(string message, bool isError, bool isDone);

/// <summary>
/// Describes a generic type by its type-parameter count and its full name.
/// </summary>
internal interface IGenericTypeInfo
{
	int TypeParams
	{
		get;
	}

	string FullyQualifiedName
	{
		get;
	}
}
