/// <summary>
/// An event entry as MemberTracker uses it, with the fields its callers read and set.
/// </summary>
internal class EventEntry
{
	internal string Name;
	internal EventSignature Signature;
	internal string HandlerType;
	internal string QualifierType;
	internal bool IsStatic;
	internal bool IsPrivate;
	internal bool IsProtected;

	internal EventEntry(string name, EventSignature signature, string handlerType, string qualifierType, bool isStatic, bool isPrivate, bool isProtected)
	{
		Name = name;
		Signature = signature;
		HandlerType = handlerType;
		QualifierType = qualifierType;
		IsStatic = isStatic;
		IsPrivate = isPrivate;
		IsProtected = isProtected;
	}
}
