/// <summary>
/// A record of _g706.Delegates.cs, _g272, _g524.CollectionsAndDelegateFields.cs and _g524.DelegateInstances.cs (which call it _g2088 and _g1746): a delegate
/// type's invoke signature, its parameter and argument lists, whether it returns a value, and its
/// type parameters, with the fields its callers read and set.
/// </summary>
internal partial class _g2263
{
	internal string _g2264;
	internal string _g2266;
	internal string _g2267;
	internal string _g2268;
	internal bool _g988;
	internal string ElvaLin_g2265;
	internal int TypeParameterCount;
	internal string OuterClassName;

	/// <summary>
	/// The form _g524._g588 builds from a delegate declaration: the name, the number of its type
	/// parameters, the type it is declared in, the invoke signature, the parameter list, the
	/// argument list, whether it returns a value, and the type parameter list.
	/// </summary>
	internal _g2263(string delegateName, int typeParameterCount, string outerClassName, string signature, string parameters, string arguments, bool returnsValue, string typeParameters)
	{
		_g2264 = delegateName;
		TypeParameterCount = typeParameterCount;
		OuterClassName = outerClassName;
		_g2266 = signature;
		_g2267 = parameters;
		_g2268 = arguments;
		_g988 = returnsValue;
		ElvaLin_g2265 = typeParameters;
	}

	// Other names the main pass uses for the fields above: the delegate's method signature and its
	// type parameters.
	internal ref string ReturnType => ref _g2266;
	internal ref string Parameters => ref ElvaLin_g2265;

	// The names _g524 uses for them.
	internal ref string _g1747 => ref ElvaLin_g2265;
	internal ref string _g1748 => ref _g2267;
	internal ref string _g1749 => ref _g2268;
	internal ref string Copyright_LorriVik_g1750 => ref _g2266;
	internal ref bool _g924 => ref _g988;

	// The names DelegateConverter uses for them.
	internal ref string GenericParameters => ref ElvaLin_g2265;
	internal ref bool HasReturnValue => ref _g988;
	internal ref string ParameterList => ref _g2267;
	internal ref string MethodSignature => ref _g2266;
	internal ref string ArgumentList => ref _g2268;
}
