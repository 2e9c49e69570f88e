/// <summary>
/// A record of _g2001, _g462.3, with the fields its callers read and set.
/// </summary>
internal class _g1949
{
	internal string Name;
	internal string ClassName;
	internal bool IsClassLevel;
	internal string FullTypeName;
	internal string TypeName;
	internal string ArraySuffix;
	internal bool IsStatic;
	internal bool IsConstant;
	internal bool IsProtected;
	internal bool IsReadOnly;
	internal int DeclarationLine;
	internal bool IsInterfaceType;
	internal bool IsFunctionType;
	internal string FunctionName;
	internal bool Value14;
	internal bool IsLinked;
	internal _g1947 FunctionKind;
	internal _g553 ValueKind;
	internal object _g1102;
	internal bool _g1103;
	internal object _g1951;
	internal bool _g1952;
	internal bool _g1954;
	internal bool _g1957;
	internal object _g1958;
	internal bool _g1959;
	internal _g1973 _g1961;
	internal object _g1962;
	internal string _g371;
	internal bool Copyright_LorriVik_g1165;
	internal string Copyright_LorriVik_g1955;
	internal int Copyright_LorriVik_g1960;

	internal _g1949(string name, string className, bool isClassLevel, string fullTypeName, string typeName, string arraySuffix, bool isStatic, bool isConstant, bool isProtected, bool isReadOnly, int declarationLine, bool isInterfaceType, bool isFunctionType, string functionName, bool value14, bool isLinked, _g1947 functionKind, _g553 valueKind)
	{
		Name = name;
		ClassName = className;
		IsClassLevel = isClassLevel;
		FullTypeName = fullTypeName;
		TypeName = typeName;
		ArraySuffix = arraySuffix;
		IsStatic = isStatic;
		IsConstant = isConstant;
		IsProtected = isProtected;
		IsReadOnly = isReadOnly;
		DeclarationLine = declarationLine;
		IsInterfaceType = isInterfaceType;
		IsFunctionType = isFunctionType;
		FunctionName = functionName;
		Value14 = value14;
		IsLinked = isLinked;
		FunctionKind = functionKind;
		ValueKind = valueKind;
	}
}
