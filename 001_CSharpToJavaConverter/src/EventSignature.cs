/// <summary>
/// An event signature as MemberTracker uses it, with the fields its callers read and set.
/// </summary>
internal class EventSignature
{
	internal string TypeParameters;
	internal string ParameterList;
	internal string ArgumentList;
	internal bool ReturnsValue;

	internal EventSignature(string typeParameters, string parameterList, string argumentList, bool returnsValue)
	{
		TypeParameters = typeParameters;
		ParameterList = parameterList;
		ArgumentList = argumentList;
		ReturnsValue = returnsValue;
	}
}
