// Aliases of the "Records and data types" section of GlobalAliases.cs whose existing type is not in
// the build yet. Each line moves to that section when the file of its type joins the build.
global using Block = BlockInfo;
global using z_a1061 = BlockInfo;
global using CSToJavaClassInfo = ConversionState;
global using z_a1088 = ConversionState;
global using MethodReturnConverter = TargetType;
global using DelegateInfo = CSharpToJavaConverter.DelegateDefinition;
global using z_a1074 = TypeContext;
global using _g1593 = AssemblyReference;
global using _g331 = BlockTracker;
global using _a377 = EmptyConstructorInfo;
global using z_a204 = EmptyConstructorInfo;
global using _g436 = EmptyConstructorInfo;
global using CtlBrowseConvertProgress = ctlBrowseConvertProgress;
global using _g639 = frmAssemblyResolution;
global using RemoveGenericListMethod = z_a65.RemoveGenericListMethod;
global using ASPFileType = ProjConverter.ASPFileType;
global using ParameterType = TargetType;
global using z_a1206 = TypeDescriptor;
global using z_a1258 = VariableDeclaration;
global using _g732 = GenericTypeIndexes;
global using _g661 = GenericTypeIndexes;
global using GenericSlot = GenericTypeIndexes;
global using GenericTypeInfo = GenericTypeIndexes;
global using DotNetGenericInfo = GenericTypeIndexes;
global using GenericInfo = GenericTypeIndexes;
global using MethodVariable = GenericTypeIndexes;
