/// <summary>
/// A record of AssemblyReference, with the fields its callers read and set.
/// </summary>
internal class _g1874
{
	internal string Name;
	/// <summary>
	/// IsParamOut and IsParamRef are kept as separate flags, each set straight from its own
	/// constructor argument.
	/// </summary>
	internal bool IsParamOut;
	internal bool IsParamRef;
	internal string DefValue;
	internal string JavaParamTypeName;
	internal string TypeJavaArgument;
	internal string CsTypeName;
	internal GenericTypeIndexes ParamReturnType;
	internal Copyright_LorriVik_g1895 Value8;
	/// <summary>
	/// The eight fields from here down are not set by the constructor, so each starts as null or
	/// false until a caller assigns it.
	/// </summary>
	internal string _g1172;
	internal string _g1503;
	internal bool _g1876;
	internal bool _g1877;
	internal string _g1878;
	internal string _g546;
	internal GenericTypeIndexes Copyright_LorriVik_g1590;
	internal bool Copyright_LorriVik_g1875;

	/// <summary>
	/// Copies its nine arguments one-to-one into the first nine fields without checking them, so a
	/// null argument is stored as null.
	/// </summary>
	internal _g1874(string name, bool isParamOut, bool isParamRef, string defValue, string javaParamTypeName, string typeJavaArgument, string csTypeName, GenericTypeIndexes paramReturnType, Copyright_LorriVik_g1895 value8)
	{
		Name = name;
		IsParamOut = isParamOut;
		IsParamRef = isParamRef;
		DefValue = defValue;
		JavaParamTypeName = javaParamTypeName;
		TypeJavaArgument = typeJavaArgument;
		CsTypeName = csTypeName;
		ParamReturnType = paramReturnType;
		Value8 = value8;
	}
}
