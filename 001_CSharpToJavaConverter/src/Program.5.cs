using System;
using System.Windows.Forms;

/// <summary>
/// Values follow declaration order. Append new issues at the end so that stored or cast values of
/// existing members do not shift.
/// </summary>
internal enum ConversionIssue
{
	CoalesceOperator,
	NoEquivalentToChecked,
	NoEquivalentToUnchecked,
	ImplicitTyping,
	GenericCovarianceContravariance,
	NoEquivalentToAwait,
	NoEquivalentToAsync,
	MultipleUsesOfIncrementOrDecrementOperatorsOnProperties,
	IncrementOrDecrementOperatorsOnPropertiesWithinControlStatements,
	CatchFilter,
	ObjectInitializerHasNoEquivalent,
	Attributes,
	StaticConstructors,
	NoEquivalentToShadows,
	OperatorOverloadNotConverted,
	InterfaceMethodsWillNeedAdjustment,
	PartialMethods,
	NoGoto,
	RightShiftReplaced,
	RightShiftNotReplaced,
	CallsToPostIncrementAndPostIncrementInControlStatements,
	KeywordSoChangeName,
	NoPreprocessor,
	NoUserDefinedValueTypes,
	EventsNotAvailable,
	OnlyBeginningOfFileNamespacesCanBeConvertedToPackage,
	IteratorsOnlyConvertedWithinLoopContexts,
	NoJavaConcurrentHashMapMethodEquivalent,
	NoJavaTwoArgumentVersionOfRandomNextInt,
	ComparisonInvolvingNullableTypeInstances,
	ArithmeticOperationInvolvingNullableTypeInstances,
	BitwiseOperationInvolvingNullableTypeInstances,
	NoEquivalentToGetLowerBound,
	NoIgnoreCaseParameterForEnumValueOf,
	NoEquivalentToMidpointRounding,
	FormatSpecifierIsNotConverted,
	UpperBoundOrGetLengthMethodCanOnlyBeConvertedWhenArgumentIsIntegerLiteral,
	NoEquivalentToLINQ,
	ConstructorDeclaredOutsideOfType,
	ArgListKeyword,
	DynamicKeyword,
	OverloadedMethodsCreated,
	NoEquivalentToOptionalParameters,
	NamespaceAliases,
	UsingBlock,
	CouldNotResolveNamedParameters,
	NoEquivalentToFixedBlocks,
	NoEquivalentToExternAlias,
	FixedSizeBuffers,
	NoEquivalentToSizeOf,
	SwitchConvertedToIfElse,
	EventWireups,
	StackAlloc,
	YieldKeyword,
	NoCheckedBlocks,
	NoUncheckedBlocks
}

/// <summary>
/// None comes last, so default(TypeKind) and an uninitialised field of this type equal ClassType,
/// not None. Check for None explicitly rather than relying on zero.
/// </summary>
internal enum TypeKind
{
	ClassType,
	StructType,
	InterfaceType,
	EnumType,
	None
}

/// <summary>
/// None is first, so default(DataType) is None. Adding members before it would change that.
/// </summary>
internal enum DataType
{
	None,
	Int,
	Long,
	Short,
	Byte,
	SByte,
	Double,
	Float,
	Decimal,
	Char,
	String,
	Boolean,
	Date,
	Object,
	UnsignedInt,
	UnsignedLong,
	UnsignedShort,
	IntPtr,
	UIntPtr
}

internal enum MemberKind
{
	None,
	Fields,
	Methods,
	Properties
}

internal enum SolutionItemKind
{
	Projects,
	Folders,
	ProjectsOrFolders
}

internal enum ParseState
{
	HeaderState,
	WaitingForClosingBrace,
	WaitingForStatement
}

public enum SourceKind
{
	FileSource,
	FolderSource
}

internal enum CppTarget
{
	CLI,
	Native
}

/// <summary>
/// OpNotConverted is last and holds no operator. Keep it last so ranges over the real operators end
/// before it.
/// </summary>
internal enum OperatorKind
{
	OpAddition,
	OpBitwiseAnd,
	OpBitwiseOr,
	OpDecrement,
	OpDivision,
	OpEquality,
	OpExclusiveOr,
	OpGreaterThan,
	OpGreaterThanOrEqual,
	OpIncrement,
	OpInequality,
	OpLeftShift,
	OpLessThan,
	OpLessThanOrEqual,
	OpLogicalNot,
	OpModulus,
	OpMultiply,
	OpOnesComplement,
	OpRightShift,
	OpSubtraction,
	OpUnaryNegation,
	OpUnaryPlus,
	OpNotConverted
}

internal enum CodeLanguage
{
	VBCode,
	CPlusCode,
	JavaCode,
	CSharpCode
}

internal enum CommentKind
{
	Note,
	Warning,
	ToDo
}

internal enum CodeSide
{
	OriginalCode,
	ConvertedCode
}

/// <summary>
/// None is last, so the default value is Version2. Members are in ascending version order, so
/// comparisons like "at least Version4" only hold while new versions are added before None in
/// order.
/// </summary>
internal enum FrameworkVersion
{
	Version2,
	Version3,
	Version3p5,
	Version4,
	Version4p5,
	None
}

/// <summary>
/// Members take the values 0 to 8 in declaration order. If these values are used as grid column
/// indexes, reordering or inserting a member moves every later column.
/// </summary>
internal enum ReplacementColumn
{
	ActiveColumn,
	RegexColumn,
	FindTextColumn,
	ReplacementTextColumn,
	TimingColumn,
	MatchCaseColumn,
	MatchWholeWordColumn,
	MatchInCommentsColumn,
	MatchInStringLiteralsColumn
}

internal enum Scope
{
	Local,
	ClassLevel,
	Global
}

internal enum BlockKind
{
	UnknownBlock,
	CheckedBlock,
	UncheckedBlock,
	FixedBlock,
	UnsafeBlock,
	MethodLambdaBlock,
	FieldLambdaBlock,
	LockBlock,
	UsingBlock,
	NamespaceBlock,
	ClassBlock,
	StructBlock,
	EnumBlock,
	InterfaceBlock,
	MethodBlock,
	PropertyBlock,
	OperatorBlock,
	IfBlock,
	ElseIfBlock,
	ElseBlock,
	SwitchBlock,
	DoWhileBlock,
	WhileBlock,
	ForBlock,
	ForEachBlock,
	TryBlock,
	CatchBlock,
	FinallyBlock
}

/// <summary>
/// FreeEdition is 0, so the default value is the free edition.
/// </summary>
internal enum Edition
{
	FreeEdition,
	StandardEdition
}

internal enum LineKind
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

internal enum MethodTarget
{
	ClassMethods,
	GlobalMethods,
	OuterClassStaticMethods,
	OuterClassInstanceMethods,
	DelegateVariable
}

internal delegate void NotifyHandler();

internal delegate void RefreshHandler();

internal delegate void ProgressHandler();

internal delegate void SampleHandler(Sample sample);

internal delegate void OptionsHandler(string text, bool option1, bool option2);

internal delegate bool CheckHandler();

internal enum HelperKind
{
	SystemActionAndFuncDelegates,
	RefObject,
	DotNetToJavaDateHelper,
	DotNetToJavaStringHelper
}

/// <summary>
/// NotApplicable is 0, so the default value means a type that is not unsigned.
/// </summary>
internal enum UnsignedKind
{
	NotApplicable,
	UnsignedByte,
	UnsignedShort,
	UnsignedInt,
	UnsignedLong
}
