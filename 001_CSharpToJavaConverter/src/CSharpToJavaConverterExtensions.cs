/// <summary>
/// Kinds of collection a declared type can be; every value is explicit, so reordering the members
/// never renumbers them.
/// </summary>
internal enum CollectionTypeKind : int
{
	ListType = 0,
	DictionaryType = 1,
	ArrayType = 2,
}

/// <summary>
/// How a declaration line was classified. Other is 0 and is the default value of an unset field.
/// </summary>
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

/// <summary>
/// Which unsigned integer width applies. NotApplicable is 0, so an unset value means signed or
/// non-integer.
/// </summary>
internal enum UnsignedIntegerType : int
{
	NotApplicable = 0,
	UnsignedByte = 1,
	UnsignedShort = 2,
	UnsignedInt = 3,
	UnsignedLong = 4,
}

/// <summary>
/// Where a referenced code element is declared: the user's source, a custom assembly or a system
/// assembly.
/// </summary>
internal enum CodeOrigin : int
{
	UserCode = 0,
	CustomAssemblyCode = 1,
	SystemAssemblyCode = 2,
}

internal enum CommentKind : int
{
	Note = 0,
	Warning = 1,
	ToDo = 2,
}

/// <summary>
/// Conversion problems reported to the user. Each member has an explicit number, so new issues
/// belong at the end and existing numbers stay fixed.
/// </summary>
internal enum ConversionIssue : int
{
	ThrowExpression = 0,
	RefReturnLocalOrMethodCall = 1,
	LocalFunction = 2,
	TupleReturningMethod = 3,
	OtherTupleUsage = 4,
	CaseWhenClause = 5,
	CasePatternVariable = 6,
	IsOperatorPatternVariable = 7,
	CSharpUnsafeCode = 8,
	CoalesceOperator = 9,
	NoEquivalentToChecked = 10,
	NoEquivalentToUnchecked = 11,
	ImplicitTyping = 12,
	GenericCovarianceContravariance = 13,
	NoEquivalentToAwait = 14,
	NoEquivalentToAsync = 15,
	MultipleUsesOfIncrementOrDecrementOperatorsOnProperties = 16,
	IncrementOrDecrementOperatorsOnPropertiesWithinControlStatements = 17,
	CatchFilter = 18,
	ObjectInitializerHasNoEquivalent = 19,
	Attributes = 20,
	NoEquivalentToModifier = 21,
	NoEquivalentToShadows = 22,
	OperatorOverloadNotConverted = 23,
	InterfaceMethodsWillNeedAdjustment = 24,
	PartialMethods = 25,
	NoGoto = 26,
	/// <summary>
	/// RightShiftReplaced and RightShiftNotReplaced are separate issues, so the report shows
	/// whether the shift was rewritten.
	/// </summary>
	RightShiftReplaced = 27,
	RightShiftNotReplaced = 28,
	CallsToPostIncrementAndPostIncrementInControlStatements = 29,
	KeywordSoChangeName = 30,
	NoPreprocessor = 31,
	NoUserDefinedValueTypes = 32,
	FollowingPackageShouldBeSavedToSeparateFile = 33,
	IteratorsOnlyConvertedWithinLoopContexts = 34,
	NoJavaConcurrentHashMapMethodEquivalent = 35,
	NoJavaTwoArgumentVersionOfRandomNextInt = 36,
	ListEqualsNotIdenticalToSequenceEqual = 37,
	ArrayEqualsNotIdenticalToSequenceEqual = 38,
	StreamReaderConstructorNotIdentical = 39,
	StreamWriterConstructorNotIdentical = 40,
	StreamAmbiguous = 41,
	FileStreamAmbiguous = 42,
	FileModeAmbiguous = 43,
	MemoryStreamAmbiguous = 44,
	ComparisonInvolvingNullableTypeInstances = 45,
	ArithmeticOperationInvolvingNullableTypeInstances = 46,
	BitwiseOperationInvolvingNullableTypeInstances = 47,
	NoEquivalentToGetLowerBound = 48,
	NoIgnoreCaseParameterForEnumValueOf = 49,
	NoEquivalentToMidpointRounding = 50,
	UpperBoundOrGetLengthMethodCanOnlyBeConvertedWhenArgumentIsIntegerLiteral = 51,
	FormatSpecifierIsNotConverted = 52,
	EventCannotBeConvertedToJava = 53,
	NoEquivalentToLINQ = 54,
	ConstructorDeclaredOutsideOfType = 55,
	ArgListKeyword = 56,
	DynamicKeyword = 57,
	OverloadedMethodsCreated = 58,
	NoEquivalentToOptionalParameters = 59,
	NamespaceAliases = 60,
	TypeAliases = 61,
	UsingBlock = 62,
	CouldNotResolveNamedParameters = 63,
	NoEquivalentToFixedBlocks = 64,
	NoEquivalentToExternAlias = 65,
	FixedSizeBuffers = 66,
	NoEquivalentToSizeOf = 67,
	SwitchConvertedToIfElse = 68,
	EventWireups = 69,
	StackAlloc = 70,
	YieldKeyword = 71,
	NoCheckedBlocks = 72,
	NoUncheckedBlocks = 73,
}

internal enum BracketKind : int
{
	Round = 0,
	Square = 1,
	Curly = 2,
	Angle = 3,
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
/// The names follow precedence order: each step adds the next looser group of operators
/// ("OrHigher"). A lower number binds tighter, and None (8) sorts after every real level.
/// </summary>
internal enum OperatorPrecedence : int
{
	UnaryOps = 0,
	MultiplicativeOrHigher = 1,
	AdditiveOrHigher = 2,
	BitShiftsOrHigher = 3,
	RelationalOrHigher = 4,
	EqualityOrHigher = 5,
	BitwiseOrHigher = 6,
	LogicalOrHigher = 7,
	None = 8,
}

/// <summary>
/// Versions rise with their numbers, from Version2 = 0 to Version4p5 = 4. None is 5, so a plain
/// "greater than" test also matches None.
/// </summary>
internal enum FrameworkVersion : int
{
	Version2 = 0,
	Version3 = 1,
	Version3p5 = 2,
	Version4 = 3,
	Version4p5 = 4,
	None = 5,
}

/// <summary>
/// None is 0 here, unlike DeclaredTypeKind and FrameworkVersion, where None is the last member.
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

internal enum CodeLanguage : int
{
	VBCode = 0,
	CPlusCode = 1,
	JavaCode = 2,
	CSharpCode = 3,
}

internal enum MemberKind : int
{
	None = 0,
	Fields = 1,
	Methods = 2,
	Properties = 3,
}

internal enum VariableScope : int
{
	Local = 0,
	ClassLevel = 1,
	Global = 2,
}

/// <summary>
/// Covers both declaration blocks and statement blocks. IfBlock and the other control blocks have
/// different numbers here than in ControlBlockKind.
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
/// A one-member enum for places that take an options value but have no options.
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
/// Two states: reading a header, then waiting for the brace that closes it.
/// </summary>
internal enum HeaderParseState : int
{
	HeaderState = 0,
	WaitingForClosingBrace = 1,
}

internal enum InterfaceKind : int
{
	GenericEnumerable = 0,
	NonGenericEnumerable = 1,
	Comparer = 2,
	Comparable = 3,
	Dictionary = 4,
	List = 5,
	Collection = 6,
	Disposable = 7,
}

/// <summary>
/// None is the last member (6), not 0, so a default value reads as InputStream.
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

/// <summary>
/// Helper classes the output may need. None is 0, and the list types each have their own member.
/// </summary>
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
	/// OpNotConverted marks an operator overload that has no converted form.
	/// </summary>
	OpNotConverted = 22,
}
