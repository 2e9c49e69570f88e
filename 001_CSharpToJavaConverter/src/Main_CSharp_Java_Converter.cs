using System;
using System.Windows.Forms;

internal enum CommentKind
{
	Note,
	Warning,
	ToDo
}
internal enum LookupPass
{
	TypesIndexersAndAssemblyBaseClassMembers,
	BaseClasses,
	Members,
	UserBaseClassMembers
}
internal enum ParseState
{
	HeaderState,
	WaitingForClosingBrace,
	WaitingForStatement
}
internal enum CodeOrigin
{
	UserCode,
	CustomAssemblyCode,
	SystemAssemblyCode
}
internal enum ConversionIssue
{
	CSharpUnsafeCode,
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
	MultipleInheritanceError,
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
	UpperBoundOrGetLengthMethodCanOnlyBeConvertedWhenArgumentIsIntegerLiteral,
	FormatSpecifierIsNotConverted,
	EventCannotBeConvertedToJava,
	NoEquivalentToLINQ,
	ConstructorDeclaredOutsideOfType,
	ArgListKeyword,
	DynamicKeyword,
	OverloadedMethodsCreated,
	NoEquivalentToOptionalParameters,
	NamespaceAliases,
	TypeAliases,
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
internal enum CodeView
{
	OriginalCode,
	ConvertedCode
}
/// <summary>
/// None is the last member, so default(TypeKind) and any unassigned field of this type is
/// ClassType, not None.
/// </summary>
internal enum TypeKind
{
	ClassType,
	StructType,
	InterfaceType,
	EnumType,
	None
}
internal enum BracketKind
{
	Round,
	Square,
	Curly,
	Angle
}
/// <summary>
/// Members take the values 0 to 8 in declaration order. Reordering or inserting a member changes
/// the integer that every later column name maps to.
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
/// <summary>
/// None is 0, so default(DataType) is None. Values follow declaration order, so inserting a member
/// shifts every later value.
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
internal enum ScopeLevel
{
	Local,
	ClassLevel,
	Global
}
internal enum MemberKind
{
	None,
	Fields,
	Methods,
	Properties
}
/// <summary>
/// UnknownBlock is 0 and is therefore the value of any BlockKind that was never assigned.
/// </summary>
internal enum BlockKind
{
	UnknownBlock,
	CheckedBlock,
	UncheckedBlock,
	FixedBlock,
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
internal enum MethodOrigin
{
	ClassMethods,
	GlobalMethods,
	OuterClassStaticMethods,
	OuterClassInstanceMethods,
	DelegateVariable
}
/// <summary>
/// This is the only public type in this file. The others are internal and visible only inside this
/// assembly.
/// </summary>
public enum SourceKind
{
	FileSource,
	FolderSource
}
internal enum CodeFlavor
{
	CLI,
	Native
}
internal delegate void ActionHandler();
internal delegate void SampleHandler(Sample sample);
internal delegate void MessageHandler(string message, bool firstFlag, bool secondFlag);
internal delegate bool ConditionHandler();
/// <summary>
/// NotApplicable is 0, so an unassigned UnsignedKind reads as NotApplicable.
/// </summary>
internal enum UnsignedKind
{
	NotApplicable,
	UnsignedByte,
	UnsignedShort,
	UnsignedInt,
	UnsignedLong
}
