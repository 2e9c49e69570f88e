// Aliases of the "Engine: preprocessing, type scans, line classification, conversion context and
// symbol registry" section of GlobalAliases.cs whose existing type is not in the build yet. Each
// line moves to that section when the file of its type joins the build.
global using CodeAnalysis = LocalExtensions;
global using AssemblyTypes = CSToJavaConverter.Parse.AssemblyInventory;
global using AspConversion = ProjConverter;
global using Identifier = CSharpToJavaConverter.Utility.Identifier;
global using z_a1281 = MemberDeclaration;
global using LineReference = VariableDeclaration;
// Main pass: declarations, statements, blocks and locals (issue 10), waiting for their types to join the build.
global using _g1852 = ConversionState;
// Main pass helpers (ctx).
global using _g1648 = ControlBlockType;
// Main pass helpers (ctx2).
global using _g1949 = FieldData;
global using MethodDeclInfo = MemberDeclaration;
global using VariableDeclInfo = VariableDeclaration;
global using TypeUse = TypeInfo;
global using _g1862 = FieldData;
global using GenericMethodData = ExplicitImplementation;
global using _g786 = SourceFileIdentifier;
global using MessagePrefixes = CommentMarkers;
// Engine driver and member tracker (issues 9 and 10, drv2), waiting for their types to join the build.
global using ElvaLin_g125 = Copyright_LorriVik_g125;
global using ElvaLin_g1650 = Copyright_LorriVik_g1650;
global using ElvaLin_g1270 = Copyright_LorriVik_g1270;
global using _g1881 = MethodData;
global using JavaOptions = JavaTargetOptions;
global using _g2223 = FieldData;
global using ParameterGenericData = ParameterInfo;
global using _g721 = GenericTypeIndexes;
global using _g2062 = ParameterInfo;
global using SourceLanguageKind = CodeLanguage;
global using ProjectTypeInfo = KnownType;
global using ReplacementIfAssignmentUsed = UnsignedKind;
global using _a1 = CodeLanguage;
global using _g1886 = AssemblyReference;
global using UserOptions = UserSettings;
global using CustomTypeConversion = _g2263;
global using _g1362 = _g1194;
global using _g523 = Copyright_LorriVik_g625;
global using WaitCursor = BusyCursor;
