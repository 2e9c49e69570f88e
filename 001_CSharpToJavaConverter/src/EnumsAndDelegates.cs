using System;
using System.Windows.Forms;

/// <summary>
/// None is first, so default(DataType) is None. Adding members before it would change that.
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

/// <summary>
/// This is the only public type in this file. The others are internal and visible only inside this
/// assembly.
/// </summary>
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

internal enum CodeSide
{
	OriginalCode,
	ConvertedCode
}

/// <summary>
/// Members take the values 0 to 8 in declaration order. If these values are used as grid column
/// indexes, reordering or inserting a member moves every later column.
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

internal enum Scope
{
	Local,
	ClassLevel,
	Global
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
	StandardEdition,
	// The other builds' names of the free (unregistered) edition.
	Free = FreeEdition,
	FreeNoCode = FreeEdition,
	Demo = FreeEdition,
	Individual = FreeEdition,
	Disabled = FreeEdition,
	WindowsAppSolution = FreeEdition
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
