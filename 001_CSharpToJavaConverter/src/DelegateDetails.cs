/// <summary>
/// A delegate details as DelegateConverter uses it, with the fields its callers read and set.
/// </summary>
internal class DelegateDetails
{
	internal string ArgumentList;
	internal string GenericParameters;
	internal bool HasReturnValue;
	internal string MethodSignature;
	internal string ParameterList;
}
