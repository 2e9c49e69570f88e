/// <summary>
/// Declares several small enumerations of option and state values. In each one, the first member is
/// the default value zero, such as ClassMethods here and HeaderState for the ASP code handling
/// state.
/// </summary>
internal enum CustomCodeCheckType
{
	ClassMethods,
	GlobalMethods,
	OuterClassStaticMethods
}

internal enum CompanyType
{
	Demo,
	Standard
}

internal enum ASPCodeHandlingState
{
	HeaderState,
	WaitingForClosingBrace,
	WaitingForStatement
}

internal enum RegexContextType
{
	Types,
	Members,
	BaseClassMembers
}

internal enum RegexDirection
{
	Forward,
	Reverse
}

internal enum VariableScopeType
{
	Local,
	ClassLevel,
	Global
}

internal enum ClassDefinitionType
{
	ClassType,
	StructType,
	InterfaceType
}

/// <summary>
/// Other is declared first, so a default-initialized value of this type is Other.
/// </summary>
internal enum StatementStartingLineTypes
{
	Other,
	AbstractMethodHeader,
	PartialMethodDefinition,
	ShortHandProperty,
	APIDeclaration,
	DelegateDeclaration,
	MethodHeader,
	ClassHeader,
	StructureHeader,
	InterfaceHeader,
	EnumHeader,
	EventDeclaration,
	ExplicitEventHeader,
	FileLevelDeclaration,
	UsingStatement,
	NamespaceStatement
}
