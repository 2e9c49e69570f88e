// Aliases of the "Expressions, member and library calls, type names (issue 11)" section of
// GlobalAliases.cs whose existing type is not in the build yet. Each line moves to that section
// when the file of its type joins the build.
global using _g775 = Copyright_LorriVik_g775;
global using ElvaLin_g775 = Copyright_LorriVik_g775;
// (lib2) The progress pane under the name SystemReferencer uses.
global using CSThreadedClass = ctlBrowseConvertProgress;
global using CodeConverter = ConvertCSharpToJava;
global using CSVariable = FieldData;
global using ImportCollection = SourceFileIdentifier;
global using Copyright_LorriVik_g720 = SourceFileIdentifier;
global using HelperClassRegistry = HelperClassUsage;
global using TargetOptions = ConversionOptions;
global using _g1657 = CSharpToJavaConverter.JavaType;
global using _g2049 = FieldData;
global using MethodCallConverter = CSharpToJavaConverter.JavaType;
global using ConversionFlags = JavaStreamType;
global using _g1983 = CSharpToJavaConverter.JavaType;
