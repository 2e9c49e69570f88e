using System.Collections.Generic;

/// <summary>
/// A record of AssemblyReference, with the fields its callers read and set.
/// </summary>
internal class Copyright_LorriVik_g1580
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
	internal object _g1199;
	internal bool _g1583;
	internal object _g1584;
	internal bool _g1586;
	internal int _g1587;
	internal object _g1588;
	internal object _g1591;
	internal object _g1592;
	internal string _g524;
	internal object Copyright_LorriVik_g1170;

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
	}
}
