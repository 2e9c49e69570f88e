/// <summary>
/// Declares enumerations of named integer constants for classifying declaration lines, code and
/// control blocks, primitive and collection types, lookup scopes, Java stream kinds, helper classes
/// and operator overloads. Every value is written out explicitly and starts at zero. Only the
/// constants are defined here, with no members and no conversions between the enumerations.
/// </summary>
internal enum CollectionTypeKind : int
{
	ListType = 0,
	DictionaryType = 1,
	ArrayType = 2,
}

internal enum DeclarationLineType : int
{
	Other = 0,
	AbstractMethodHeader = 1,
	PartialMethodDefinition = 2,
	ShortHandProperty = 3,
	APIDeclaration = 4,
	DelegateDeclaration = 5,
	MethodHeader = 6,
	ClassHeader = 7,
	StructureHeader = 8,
	InterfaceHeader = 9,
	EnumHeader = 10,
	EventDeclaration = 11,
	ExplicitEventHeader = 12,
	FileLevelDeclaration = 13,
	UsingStatement = 14,
	NamespaceStatement = 15,
}

internal enum UnsignedIntegerType : int
{
	NotApplicable = 0,
	UnsignedByte = 1,
	UnsignedShort = 2,
	UnsignedInt = 3,
	UnsignedLong = 4,
}

internal enum SolutionGrouping : int
{
	Projects = 0,
	Folders = 1,
}

internal enum LookupScope : int
{
	TypesIndexersAndAssemblyBaseClassMembers = 0,
	BaseClasses = 1,
	Members = 2,
	UserBaseClassMembers = 3,
}

/// <summary>
/// An unset field of this type holds 0, which is ClassType rather than None (4).
/// </summary>
internal enum DeclaredTypeKind : int
{
	ClassType = 0,
	StructType = 1,
	InterfaceType = 2,
	EnumType = 3,
	None = 4,
}

internal enum ControlBlockKind : int
{
	NoBlock = 0,
	IfBlock = 1,
	ElseIfBlock = 2,
	ForBlock = 3,
	WhileBlock = 4,
	DoWhileBlock = 5,
	SwitchBlock = 6,
	OtherBlock = 7,
}

/// <summary>
/// Zero is None here, so a default-initialized value reads as no primitive type.
/// </summary>
internal enum PrimitiveTypeKind : int
{
	None = 0,
	Int = 1,
	Long = 2,
	Short = 3,
	Byte = 4,
	SByte = 5,
	Double = 6,
	Float = 7,
	Decimal = 8,
	Char = 9,
	String = 10,
	Boolean = 11,
	Date = 12,
	Object = 13,
	UnsignedInt = 14,
	UnsignedLong = 15,
	UnsignedShort = 16,
	IntPtr = 17,
	UIntPtr = 18,
}

internal enum DpiSetting : int
{
	DPIRegular = 0,
	DPILarge = 1,
	DPIExtraLarge = 2,
}

/// <summary>
/// Shares member names such as IfBlock with ControlBlockKind but not their values: IfBlock is 14
/// here and 1 there, so casting between the two enums by integer does not preserve meaning.
/// </summary>
internal enum CodeBlockKind : int
{
	UnknownBlock = 0,
	CheckedBlock = 1,
	UncheckedBlock = 2,
	FixedBlock = 3,
	LockBlock = 4,
	UsingBlock = 5,
	NamespaceBlock = 6,
	ClassBlock = 7,
	StructBlock = 8,
	EnumBlock = 9,
	InterfaceBlock = 10,
	MethodBlock = 11,
	PropertyBlock = 12,
	OperatorBlock = 13,
	IfBlock = 14,
	ElseIfBlock = 15,
	ElseBlock = 16,
	SwitchBlock = 17,
	DoWhileBlock = 18,
	WhileBlock = 19,
	ForBlock = 20,
	ForEachBlock = 21,
	TryBlock = 22,
	CatchBlock = 23,
	FinallyBlock = 24,
}

/// <summary>
/// Its only member is zero, so the default value of this type is None.
/// </summary>
internal enum NoOptions : int
{
	None = 0,
}

internal enum MethodReferenceKind : int
{
	ClassMethods = 0,
	GlobalMethods = 1,
	OuterClassStaticMethods = 2,
	OuterClassInstanceMethods = 3,
	DelegateVariable = 4,
}

/// <summary>
/// None sits at 6, so a default-initialized value is InputStream, not None.
/// </summary>
internal enum JavaStreamKind : int
{
	InputStream = 0,
	OutputStream = 1,
	FileInputStream = 2,
	FileOutputStream = 3,
	ByteArrayInputStream = 4,
	ByteArrayOutputStream = 5,
	None = 6,
}

internal enum HelperClassKind : int
{
	None = 0,
	SystemActionAndFuncDelegates = 1,
	SystemEventHandler = 2,
	SystemEventArgs = 3,
	RefObject = 4,
	IntegerLists = 5,
	ByteLists = 6,
	ShortLists = 7,
	LongLists = 8,
	FloatLists = 9,
	DoubleLists = 10,
	BooleanLists = 11,
	CharacterLists = 12,
	DotNetToJavaDateHelper = 13,
	DotNetToJavaStringHelper = 14,
	CSharpToJavaTryParseHelper = 15,
	CSharpToJavaEventSimulation = 16,
}

internal enum OperatorOverloadKind : int
{
	OpAddition = 0,
	OpBitwiseAnd = 1,
	OpBitwiseOr = 2,
	OpDecrement = 3,
	OpDivision = 4,
	OpEquality = 5,
	OpExclusiveOr = 6,
	OpGreaterThan = 7,
	OpGreaterThanOrEqual = 8,
	OpIncrement = 9,
	OpInequality = 10,
	OpLeftShift = 11,
	OpLessThan = 12,
	OpLessThanOrEqual = 13,
	OpLogicalNot = 14,
	OpModulus = 15,
	OpMultiply = 16,
	OpOnesComplement = 17,
	OpRightShift = 18,
	OpSubtraction = 19,
	OpUnaryNegation = 20,
	OpUnaryPlus = 21,
	/// <summary>
	/// OpNotConverted comes last at 22, after every named operator, so the default value is
	/// OpAddition.
	/// </summary>
	OpNotConverted = 22,
}
