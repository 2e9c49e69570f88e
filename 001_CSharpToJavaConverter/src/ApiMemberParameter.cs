/// <summary>
/// An api member parameter as ApiAssembly uses it, with the fields its callers read and set.
/// </summary>
internal class ApiMemberParameter
{
	internal string Name;
	internal bool ParameterIsReference;
	internal bool ParameterIsOut;
	internal string DefaultValue;
	internal string ParameterTypeName;
	internal string ParameterFullTypeName;
	internal string ParameterTypeNamespace;
	/// <summary>
	/// Value7, Value8 and Value9 are stored exactly as they are passed.
	/// </summary>
	internal int Value7;
	internal int Value8;
	internal object Value9;
	/// <summary>
	/// The constructor leaves these at false or null. ApiMethodParameterIsOut and
	/// ApiMethodParameterIsReference are separate from ParameterIsOut and ParameterIsReference, so
	/// setting one pair does not change the other.
	/// </summary>
	internal bool ApiMethodParameterIsOut;
	internal bool ApiMethodParameterIsReference;
	internal string FullTypeName;
	internal bool IsOptional;
	internal string ParameterTypeBody;
	internal string TypeNamespace;
	internal string TypePrefix;
	internal string TypeSuffix;

	/// <summary>
	/// Fills the first ten fields in declaration order. As with ApiMember, swapping two string or
	/// bool arguments compiles but stores them in the wrong fields.
	/// </summary>
	internal ApiMemberParameter(string name, bool parameterIsReference, bool parameterIsOut, string defaultValue, string parameterTypeName, string parameterFullTypeName, string parameterTypeNamespace, int value7, int value8, object value9)
	{
		Name = name;
		ParameterIsReference = parameterIsReference;
		ParameterIsOut = parameterIsOut;
		DefaultValue = defaultValue;
		ParameterTypeName = parameterTypeName;
		ParameterFullTypeName = parameterFullTypeName;
		ParameterTypeNamespace = parameterTypeNamespace;
		Value7 = value7;
		Value8 = value8;
		Value9 = value9;
	}
}
