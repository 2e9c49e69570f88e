/// <summary>
/// Enumerates block kinds, from checked, unsafe and lock blocks through type, member, branch, loop
/// and exception-handling blocks; UnknownBlock is first, so it is the default value.
/// </summary>
internal enum CodeBlockType
{
	UnknownBlock,
	CheckedBlock,
	UncheckedBlock,
	FixedBlock,
	UnsafeBlock,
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
