/*
 * Declares the shared vocabulary for the converter's namespace: enumerations that classify scopes,
 * blocks, lines, types, operators and conversion issues, plus parameterless delegate types for
 * progress, abort and status callbacks. It holds no logic or state. Every enum uses int as its
 * underlying type with implicit numbering, so each member's value is its zero-based position in
 * the declaration.
 */
namespace CSharpToJavaConverter.CS
{
	/// <summary>
	/// Local is 0, so a zero-initialised VariableScope reads as Local.
	/// </summary>
	internal enum VariableScope : int {
		Local,
		ClassLevel,
		Global
	}

	/// <summary>
	/// A zero-initialised BlockParseState starts at HeaderState.
	/// </summary>
	internal enum BlockParseState : int {
		HeaderState,
		WaitingForClosingBrace,
		WaitingForStatement
	}

	internal delegate void ProgressHandler();
	/// <summary>
	/// Unlike the void delegates, this one returns a bool that the caller receives from the invoked
	/// handler.
	/// </summary>
	internal delegate bool AbortQueryHandler();

	internal enum CodeKind : int {
		OriginalCode,
		ConvertedCode
	}

	/// <summary>
	/// None is declared last (value 4), so default(TypeKind) is ClassType, not None; a field meant
	/// to start as "no kind" must be set to None explicitly.
	/// </summary>
	internal enum TypeKind : int {
		ClassType,
		StructType,
		InterfaceType,
		EnumType,
		None
	}

	/// <summary>
	/// As with TypeKind, None is last (value 5), so the default value is Version2.
	/// </summary>
	internal enum DotNetVersion : int {
		Version2,
		Version3,
		Version3p5,
		Version4,
		Version4p5,
		None
	}

	/// <summary>
	/// None is first (value 0), so zero-initialised fields and default(PrimitiveType) read as None.
	/// </summary>
	internal enum PrimitiveType : int {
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

	internal enum MemberCategory : int {
		None,
		Fields,
		Methods,
		Properties
	}

	/// <summary>
	/// Members are numbered 0 to 3 in declaration order; reordering them changes the values that
	/// any numeric comparison or stored value relies on.
	/// </summary>
	internal enum LookupPass : int {
		TypesIndexersAndAssemblyBaseClassMembers,
		BaseClasses,
		Members,
		UserBaseClassMembers
	}

	/// <summary>
	/// UnknownBlock is 0, so an unassigned BlockType reads as unknown.
	/// </summary>
	internal enum BlockType : int {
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

	internal enum MethodTarget : int {
		ClassMethods,
		GlobalMethods,
		OuterClassStaticMethods,
		OuterClassInstanceMethods,
		DelegateVariable
	}

	internal enum LineType : int {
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

	internal enum Edition : int {
		FreeEdition,
		StandardEdition
	}

	/// <summary>
	/// The only public type here, so it is the only one that can appear in signatures visible
	/// outside the assembly.
	/// </summary>
	public enum SourceType : int {
		FileSource,
		FolderSource
	}

	internal delegate void ConversionCallback();
	internal delegate void StatusCallback();
	/// <summary>
	/// Unlike the parameterless callbacks above it, this one passes a single Sample argument to its
	/// handler.
	/// </summary>
	internal delegate void SampleCallback(Sample sample);

	internal enum HelperClass : int {
		SystemActionAndFuncDelegates,
		RefObject,
		DotNetToJavaDateHelper,
		DotNetToJavaStringHelper,
		CSharpToJavaTryParseHelper,
		CSharpToJavaEventSimulation
	}

	/// <summary>
	/// OpNotConverted is last, at value 22, after the 22 named operators numbered 0 to 21.
	/// </summary>
	internal enum OperatorKind : int {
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

	internal enum CodeOrigin : int {
		UserCode,
		CustomAssemblyCode,
		SystemAssemblyCode
	}

	internal enum CommentKind : int {
		Note,
		Warning,
		ToDo
	}

	/// <summary>
	/// Inserting a member anywhere but the end shifts the numeric value of every member after it.
	/// </summary>
	internal enum ConversionIssue : int {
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
		UnsupportedFeature,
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
}
