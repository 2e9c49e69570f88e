using System.Collections.Generic;

/// <summary>
/// A record of _g2001, with the fields its callers read and set.
/// </summary>
internal class _g1973
{
	internal string MethodName;
	internal string ClassName;
	internal bool IsIndexer;
	internal _g1883 DelegateInfo;
	internal bool IsStatic;
	internal bool IsProtected;
	internal bool IsAbstractDelegate;
	internal bool IsDelegateDeclaration;
	internal bool IsConstructor;
	internal bool _g1103;
	internal bool ThrowsChecked;
	internal bool ThrowsUnchecked;
	internal int ParameterCount;
	internal int RequiredCount;
	internal List<_g1963> Parameters;
	internal bool IsFunctionType;
	internal string FunctionName;
	internal bool IsLinked;
	internal _g1947 FunctionKind;
	internal bool _g1102;
	internal List<_g1963> _g1107;
	internal bool _g1108;
	internal object _g1109;
	internal object _g1646;
	internal string _g1731;
	internal object _g1951;
	internal bool _g1952;
	internal bool _g1954;
	internal bool _g1957;
	internal object _g1958;
	internal bool _g1974;
	internal bool _g1976;
	internal object _g1977;
	internal int _g1978;
	internal string _g371;
	internal bool _g849;
	internal bool _g851;
	internal int _g853;
	internal bool Copyright_LorriVik_g1165;
	internal string Copyright_LorriVik_g1955;
	internal bool Copyright_LorriVik_g1975;
	internal bool Copyright_LorriVik_g850;

	internal _g1973(string methodName, string className, bool isIndexer, _g1883 delegateInfo, bool isStatic, bool isProtected, bool isAbstractDelegate, bool isDelegateDeclaration, bool isConstructor, bool _g1103, bool throwsChecked, bool throwsUnchecked, int parameterCount, int requiredCount, List<_g1963> parameters, bool isFunctionType, string functionName, bool isLinked, _g1947 functionKind)
	{
		MethodName = methodName;
		ClassName = className;
		IsIndexer = isIndexer;
		DelegateInfo = delegateInfo;
		IsStatic = isStatic;
		IsProtected = isProtected;
		IsAbstractDelegate = isAbstractDelegate;
		IsDelegateDeclaration = isDelegateDeclaration;
		IsConstructor = isConstructor;
		_g1103 = _g1103;
		ThrowsChecked = throwsChecked;
		ThrowsUnchecked = throwsUnchecked;
		ParameterCount = parameterCount;
		RequiredCount = requiredCount;
		Parameters = parameters;
		IsFunctionType = isFunctionType;
		FunctionName = functionName;
		IsLinked = isLinked;
		FunctionKind = functionKind;
	}
}
