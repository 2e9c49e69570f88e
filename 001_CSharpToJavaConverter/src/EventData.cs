/// <summary>
/// An event data as Method_AST uses it, with the fields its callers read and set.
/// </summary>
internal class EventData
{
	internal string EventName;
	internal ListenerSignature Listener;
	internal string DelegateType;
	internal string DeclaringType;
	internal bool IsStatic;
	internal bool IsPrivate;
	internal bool IsProtected;

	internal EventData(string eventName, ListenerSignature listener, string delegateType, string declaringType, bool isStatic, bool isPrivate, bool isProtected)
	{
		EventName = eventName;
		Listener = listener;
		DelegateType = delegateType;
		DeclaringType = declaringType;
		IsStatic = isStatic;
		IsPrivate = isPrivate;
		IsProtected = isProtected;
	}

	// Another name the callers use for the field above.
	internal ref string Name => ref EventName;
}
