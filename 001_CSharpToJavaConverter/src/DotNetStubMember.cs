/// <summary>
/// A dot net stub member as CommentConversionProcess uses it, with the fields its callers read and set.
/// </summary>
internal class DotNetStubMember
{
	internal string MethodName;
	internal bool Value1;
	internal bool Value2;
	internal bool HasReturnType;
	internal bool Value4;
	internal int VarargsCount;
	internal int RequiredParameterCount;
	internal bool Value7;
	internal bool CommentStubFormatCondition;

	internal DotNetStubMember(string methodName, bool value1, bool value2, bool hasReturnType, bool value4, int varargsCount, int requiredParameterCount, bool value7, bool commentStubFormatCondition)
	{
		MethodName = methodName;
		Value1 = value1;
		Value2 = value2;
		HasReturnType = hasReturnType;
		Value4 = value4;
		VarargsCount = varargsCount;
		RequiredParameterCount = requiredParameterCount;
		Value7 = value7;
		CommentStubFormatCondition = commentStubFormatCondition;
	}
}
