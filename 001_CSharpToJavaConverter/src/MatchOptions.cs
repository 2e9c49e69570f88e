/// <summary>
/// A match options as CodeRuleMatcher, ReflectedLibrary use it, with the fields its callers read and set.
/// </summary>
internal class MatchOptions
{
	internal bool Value0;
	internal bool Value1;
	internal bool Value2;
	internal bool Value3;
	internal int Value4;
	internal int Value5;
	internal bool Value6;
	internal bool AllowMemberAccessOnResult;
	internal bool HasParamsArgument;
	internal bool IsTypeRule;
	internal int MaxArguments;
	internal int MinArguments;
	internal bool RequiresSelfQualifier;
	internal object RuleContext;
	internal bool SkipArgumentCheck;

	internal MatchOptions(bool value0, bool value1, bool value2, bool value3, int value4, int value5, bool value6)
	{
		Value0 = value0;
		Value1 = value1;
		Value2 = value2;
		Value3 = value3;
		Value4 = value4;
		Value5 = value5;
		Value6 = value6;
	}
}
