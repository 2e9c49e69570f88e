using System.Collections.Generic;

/// <summary>
/// A record of AssemblyReference, with the fields its callers read and set. It is the member
/// the framework type map lists (Copyright_LorriVik_g625, _g523 in AssemblyReference's build).
/// </summary>
internal class Copyright_LorriVik_g1580 : Copyright_LorriVik_g625
{
	internal MemberKind Value0;
	internal string PropertyName;
	internal string PropertyParentTypeName;
	internal bool IsProtected;
	internal bool IsStatic;
	internal string Javatypename;
	internal bool IsGenericType;
	internal bool CanWrite;
	internal string TypeNamespace;
	internal string PropertyParentTypeJavaName;
	internal string TypejavaArguments;
	internal List<_g1874> MethodParameters;
	internal GenericTypeIndexes ReturnType;
	internal bool HasReturnType;
	internal bool IsMsCorLib;
	// The same values under the names AssemblyReference reads them by, and what the call
	// rewriting needs from them: the options to match a call with, and the type of the member.
	internal bool _g1199;
	internal bool _g1583;
	internal bool _g1584;
	internal bool _g1586;
	internal int _g1587;
	internal List<ParameterGenericData> _g1588;
	internal CommentMessageWithNodeInfo _g1591;
	internal _g1801 _g1592;
	internal string _g524;
	internal string Copyright_LorriVik_g1170;

	internal Copyright_LorriVik_g1580(MemberKind value0, string propertyName, string propertyParentTypeName, bool isProtected, bool isStatic, string javatypename, bool isGenericType, bool canWrite, string typeNamespace, string propertyParentTypeJavaName, string typejavaArguments, List<_g1874> methodParameters, GenericTypeIndexes returnType, bool hasReturnType, bool isMsCorLib)
	{
		Value0 = value0;
		PropertyName = propertyName;
		PropertyParentTypeName = propertyParentTypeName;
		IsProtected = isProtected;
		IsStatic = isStatic;
		Javatypename = javatypename;
		IsGenericType = isGenericType;
		CanWrite = canWrite;
		TypeNamespace = typeNamespace;
		PropertyParentTypeJavaName = propertyParentTypeJavaName;
		TypejavaArguments = typejavaArguments;
		MethodParameters = methodParameters;
		ReturnType = returnType;
		HasReturnType = hasReturnType;
		IsMsCorLib = isMsCorLib;
		_g524 = propertyName;
		_g1583 = isStatic;
		Copyright_LorriVik_g1170 = javatypename;
		_g1584 = isGenericType;
		_g1586 = canWrite;
		_g1587 = methodParameters == null ? 0 : methodParameters.Count;
		_g1199 = typejavaArguments.Length > 0;
		// The parameters in the form the type argument inference reads (only their indexes
		// among the type parameters are read there).
		if (methodParameters != null)
		{
			_g1588 = new List<ParameterGenericData>();
			foreach (_g1874 parameter in methodParameters)
				_g1588.Add(new ParameterGenericData(parameter.Name, parameter.IsParamOut, parameter.IsParamRef, parameter.DefValue, parameter.JavaParamTypeName, parameter.CsTypeName, parameter.TypeJavaArgument, parameter.ParamReturnType, false));
		}
		// Built like AssemblyReference's method signature options; a member without parameters
		// is matched with no argument list.
		_g1591 = new CommentMessageWithNodeInfo(hasReturnType, false, false, (_g1587 > 0), _g1587, _g1587, false);
		// A member without a type (a void method) has nothing to convert.
		if (propertyParentTypeName.Length > 0)
			_g1592 = new _g1801(propertyParentTypeName, typeNamespace, propertyParentTypeJavaName, typejavaArguments, false, returnType, false);
	}
}
