/// <summary>
/// A member call info as AssemblyInventory uses it, with the fields its callers read and set.
/// </summary>
internal class MemberCallInfo
{
	internal bool HasOptionalReturn;
	internal bool Value1;
	internal bool Value2;
	internal bool Value3;
	internal int OriginalArgumentCount;
	internal int InvokeRequiredParamIndex;

	internal MemberCallInfo(bool hasOptionalReturn, bool value1, bool value2, bool value3, int originalArgumentCount, int invokeRequiredParamIndex)
	{
		HasOptionalReturn = hasOptionalReturn;
		Value1 = value1;
		Value2 = value2;
		Value3 = value3;
		OriginalArgumentCount = originalArgumentCount;
		InvokeRequiredParamIndex = invokeRequiredParamIndex;
	}
}
