/// <summary>
/// A record of AssemblyReference, MethodClasses, with the fields its callers read and set.
/// </summary>
internal class Copyright_LorriVik_g900
{
	internal bool HasReturnType;
	internal bool IsExtensionMethod;
	internal bool IsLambda;
	internal bool Value3;
	internal int ParamCount;
	internal int RequiredParamCount;
	internal bool Value6;

	internal Copyright_LorriVik_g900(bool hasReturnType, bool isExtensionMethod, bool isLambda, bool value3, int paramCount, int requiredParamCount, bool value6)
	{
		HasReturnType = hasReturnType;
		IsExtensionMethod = isExtensionMethod;
		IsLambda = isLambda;
		Value3 = value3;
		ParamCount = paramCount;
		RequiredParamCount = requiredParamCount;
		Value6 = value6;
	}
}
