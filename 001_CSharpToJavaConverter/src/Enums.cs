/// <summary>
/// Every enum here pins each value explicitly, so reordering members does not change the numbers.
/// Renumbering a member changes what any cast or stored int means.
/// </summary>
internal enum CodeLanguage : int
{
    VBCode = 0,
    CPlusCode = 1,
    JavaCode = 2,
    CSharpCode = 3,
    // Other builds' names of VBCode.
    VisualBasic = VBCode,
    VB = VBCode,
    VBNet = VBCode,
    MainForm_Organize = VBCode,
    Commented = VBCode,
    Default = VBCode,
    // Another build's name of CSharpCode.
    CSharp = CSharpCode,
}

internal enum LookupCategory : int
{
    TypesIndexersAndAssemblyBaseClassMembers = 0,
    BaseClasses = 1,
    Members = 2,
    UserBaseClassMembers = 3,
}

internal enum MemberKind : int
{
    None = 0,
    Fields = 1,
    Methods = 2,
    Properties = 3,
}

/// <summary>
/// default(JavaStreamType) is InputStream, not None, because None is 10 here. Assign None
/// explicitly when "no stream" is meant.
/// </summary>
internal enum JavaStreamType : int
{
    InputStream = 0,
    OutputStream = 1,
    FileInputStream = 2,
    FileOutputStream = 3,
    ByteArrayInputStream = 4,
    ByteArrayOutputStream = 5,
    FileReader = 6,
    FileWriter = 7,
    InputStreamReader = 8,
    OutputStreamWriter = 9,
    None = 10,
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
    // AssemblyInventory's names (InventorySource): an assembly loaded from a reference, and one of
    // the framework (passed through the preprocessor).
    Loaded = CustomAssemblyCode,
    Preprocessed = SystemAssemblyCode,
    // AssemblyReference's names (_g907): a referenced assembly, and mscorlib or another framework
    // assembly.
    ReferencedAssembly = CustomAssemblyCode,
    MsCorLib = SystemAssemblyCode,
}

internal enum ProjectGrouping : int
{
    Projects = 0,
    Folders = 1,
}

/// <summary>
/// None is last here, so default(TypeKind) is ClassType rather than None.
/// None is the last member, so default(TypeKind) and any unassigned field of this type is
/// ClassType, not None.
/// None comes last, so default(TypeKind) and an uninitialised field of this type equal ClassType,
/// not None. Check for None explicitly rather than relying on zero.
/// </summary>
internal enum TypeKind : int
{
    ClassType = 0,
    StructType = 1,
    InterfaceType = 2,
    EnumType = 3,
    None = 4,
}

/// <summary>
/// These values do not match BlockType, where IfBlock is 14 and not 1. Map between the two enums by
/// name, never by casting the number.
/// </summary>
internal enum ControlBlockType : int
{
    NoBlock = 0,
    IfBlock = 1,
    ElseIfBlock = 2,
    ForBlock = 3,
    WhileBlock = 4,
    DoWhileBlock = 5,
    SwitchBlock = 6,
    OtherBlock = 7,
    // Another build's name of NoBlock.
    None = NoBlock,
}

/// <summary>
/// Values rise as binding gets looser, from unary at 0 to None at 8, so a numeric comparison orders
/// two levels by how tightly they bind. Inserting a level means renumbering every level after it.
/// The names follow precedence order: each step adds the next looser group of operators
/// ("OrHigher"). A lower number binds tighter, and None (8) sorts after every real level.
/// </summary>
internal enum OperatorPrecedence : int
{
    /// <summary>
    /// Each "OrHigher" level includes all levels with smaller values.
    /// </summary>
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
/// Versions ascend with their values, so a numeric comparison tells whether one version is later
/// than another. None is 5, which is above every real version and also the largest value.
/// Versions rise with their numbers, from Version2 = 0 to Version4p5 = 4. None is 5, so a plain
/// "greater than" test also matches None.
/// None is last, so the default value is Version2. Members are in ascending version order, so
/// comparisons like "at least Version4" only hold while new versions are added before None in
/// order.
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
/// None is last here, so default(IndexerKind) is ArrayTypeTraits.
/// </summary>
internal enum IndexerKind : int
{
    ArrayTypeTraits = 0,
    GenericTypeWithIndexer = 1,
    NonGenericTypeWithIndexer = 2,
    None = 3,
}

/// <summary>
/// None is 0 here, so an uninitialized PrimitiveType reads as None. The unsigned and pointer-sized
/// kinds follow Object and are numbered 14 to 18.
/// </summary>
internal enum PrimitiveType : int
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

internal enum CodeView : int
{
    OriginalCode = 0,
    ConvertedCode = 1,
}

internal enum CollectionKind : int
{
    ListType = 0,
    DictionaryType = 1,
    ArrayType = 2,
}

/// <summary>
/// This is a read-only contract: implementers supply only getters.
/// Describes a generic type by its type-parameter count and its full name.
/// </summary>
internal interface IGenericTypeInfo
{
    /// <summary>
    /// TypeParams is a count of type parameters held as an int.
    /// </summary>
    int TypeParams
    {
        get;
    }

    string FullyQualifiedName
    {
        get;
    }
}

internal enum VariableScope : int
{
    Local = 0,
    ClassLevel = 1,
    Global = 2,
}

/// <summary>
/// The members run from 0 to 25 with no gaps. BlockType and ControlBlockType share member names but
/// not values.
/// </summary>
internal enum BlockType : int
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
    UnsafeBlock = 25,
}

/// <summary>
/// This enum has a single member, None, which is also the default value.
/// </summary>
internal enum NoneOption : int
{
    None = 0,
}

internal enum LineType : int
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
    FieldDeclaration = 13,
    UsingStatement = 14,
    NamespaceStatement = 15,
    PreservedMultilineStringFieldInitializer = 16,
}

/// <summary>
/// Two states: reading a header, then waiting for the brace that closes it.
/// </summary>
internal enum HeaderParseState : int
{
    HeaderState = 0,
    WaitingForClosingBrace = 1,
    WaitingForStatement = 2,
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

internal enum InputLocation : int
{
    SampleLocation = 0,
    FileLocation = 1,
}

/// <summary>
/// None is 0, so a default HelperClass requests no helper. The list helpers for each element type
/// are numbered 6 to 13.
/// </summary>
internal enum HelperClass : int
{
    None = 0,
    SystemActionAndFuncDelegates = 1,
    SystemEventHandler = 2,
    SystemEventArgs = 3,
    RefObject = 4,
    ListHelper = 5,
    IntegerLists = 6,
    ByteLists = 7,
    ShortLists = 8,
    LongLists = 9,
    FloatLists = 10,
    DoubleLists = 11,
    BooleanLists = 12,
    CharacterLists = 13,
    DateHelper = 14,
    StringHelper = 15,
    DotNetToJavaStringHelper = StringHelper,
    CSharpToJavaTryParseHelper = 16,
    CSharpToJavaEventSimulation = 17,
    FloatingPointToIntegerHelper = 18,
}

/// <summary>
/// NotApplicable is 0, so a default UnsignedType means the type is not unsigned.
/// </summary>
internal enum UnsignedType : int
{
    NotApplicable = 0,
    UnsignedByte = 1,
    UnsignedShort = 2,
    UnsignedInt = 3,
    UnsignedLong = 4,
}

/// <summary>
/// OpNotConverted is last at 22, after all real operators, rather than at 0.
/// default(OverloadedOperator) is therefore OpAddition.
/// </summary>
internal enum OverloadedOperator : int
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
    OpNotConverted = 22,
}

internal enum CommentKind : int
{
    Note = 0,
    Warning = 1,
    ToDo = 2,
}

/// <summary>
/// The values run from 0 to 90 with no gaps. Add new issues at the end so that existing numbers
/// keep their meaning.
/// Conversion problems reported to the user. Each member has an explicit number, so new issues
/// belong at the end and existing numbers stay fixed.
/// Values follow declaration order. Append new issues at the end so that stored or cast values of
/// existing members do not shift.
/// </summary>
internal enum ConversionIssue : int
{
    InvalidSyntax = 0,
    ComparisonInvolvingNullableTypeInstances = 1,
    ArithmeticOperationInvolvingNullableTypeInstances = 2,
    BitwiseOperationInvolvingNullableTypeInstances = 3,
    StatementInterruptedByPreprocessor = 4,
    DeconstructionDeclarations = 5,
    DeconstructionAssignments = 6,
    ThrowExpression = 7,
    RefReturnLocalOrMethodCall = 8,
    LocalFunction = 9,
    UnlistedFeature = 10,
    CaseWhenClause = 11,
    CasePatternVariable = 12,
    IsOperatorPatternVariable = 13,
    InParameter = 14,
    PrivateProtectedAccess = 15,
    ReadOnlyStruct = 16,
    RefStruct = 17,
    CSharpUnsafeCode = 18,
    CoalesceOperator = 19,
    NoEquivalentToChecked = 20,
    NoEquivalentToUnchecked = 21,
    TupleVariable = 22,
    TupleReturningMethod = 23,
    ImplicitTyping = 24,
    GenericCovarianceContravariance = 25,
    NoEquivalentToAwait = 26,
    NoEquivalentToAsync = 27,
    MultipleUsesOfIncrementOrDecrementOperatorsOnProperties = 28,
    IncrementOrDecrementOperatorsOnPropertiesWithinControlStatements = 29,
    CatchFilter = 30,
    ObjectInitializerHasNoEquivalent = 31,
    Attributes = 32,
    UnlistedIssue = 33,
    NoEquivalentToShadows = 34,
    OperatorOverloadNotConverted = 35,
    InterfaceMethodsWillNeedAdjustment = 36,
    PartialMethods = 37,
    NoGoto = 38,
    /// <summary>
    /// RightShiftReplaced and RightShiftNotReplaced are separate issues, so the report shows
    /// whether the shift was rewritten.
    /// </summary>
    RightShiftReplaced = 39,
    RightShiftNotReplaced = 40,
    CallsToPostIncrementAndPostIncrementInControlStatements = 41,
    KeywordSoChangeName = 42,
    NoPreprocessor = 43,
    NoUserDefinedValueTypes = 44,
    FollowingPackageShouldBeSavedToSeparateFile = 45,
    IteratorsOnlyConvertedWithinLoopContexts = 46,
    NoJavaConcurrentHashMapMethodEquivalent = 47,
    NoJavaTwoArgumentVersionOfRandomNextInt = 48,
    ListEqualsNotIdenticalToSequenceEqual = 49,
    ArrayEqualsNotIdenticalToSequenceEqual = 50,
    StreamReaderConstructorNotIdentical = 51,
    StreamWriterConstructorNotIdentical = 52,
    StreamAmbiguous = 53,
    FileStreamAmbiguous = 54,
    FileModeAmbiguous = 55,
    MemoryStreamAmbiguous = 56,
    NoEquivalentToGetLowerBound = 57,
    NoIgnoreCaseParameterForEnumValueOf = 58,
    NoEquivalentToMidpointRounding = 59,
    UpperBoundOrGetLengthMethodCanOnlyBeConvertedWhenArgumentIsIntegerLiteral = 60,
    FormatSpecifierIsNotConverted = 61,
    EventCannotBeConvertedToJava = 62,
    NoEquivalentToLINQ = 63,
    ConstructorDeclaredOutsideOfType = 64,
    ArgListKeyword = 65,
    DynamicKeyword = 66,
    OverloadedMethodsCreated = 67,
    NoEquivalentToOptionalParameters = 68,
    NamespaceAliases = 69,
    TypeAliases = 70,
    UsingBlock = 71,
    CouldNotResolveNamedParameters = 72,
    NoEquivalentToFixedBlocks = 73,
    NoEquivalentToExternAlias = 74,
    FixedSizeBuffers = 75,
    NoEquivalentToSizeOf = 76,
    SwitchConvertedToIfElse = 77,
    EventWireups = 78,
    StackAlloc = 79,
    YieldKeyword = 80,
    NoCheckedBlocks = 81,
    NoUncheckedBlocks = 82,
    OtherTupleUsage = 83,
    NoEquivalentToModifier = 84,
    MultipleInheritanceError = 85,
    OnlyBeginningOfFileNamespacesCanBeConvertedToPackage = 86,
    StaticConstructors = 87,
    EventsNotAvailable = 88,
    UnsignedTypes = 89,
    ConvertingTypeMight = 90,
}
