/// <summary>
/// Declares a same-type value transform and a three-flag status callback.
/// </summary>
internal delegate T ValueTransformer<T>(T value);

internal delegate void StatusUpdateHandler(string message, bool isError, bool isDone);
