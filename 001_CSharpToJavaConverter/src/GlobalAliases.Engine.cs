// Aliases of the "Engine: preprocessing, type scans, line classification, conversion context and
// symbol registry" section of GlobalAliases.cs whose existing type is not in the build yet. Each
// line moves to that section when the file of its type joins the build.
global using CodeAnalysis = LocalExtensions;
global using AssemblyTypes = CSToJavaConverter.Parse.AssemblyInventory;
global using AspConversion = ProjConverter;
global using Identifier = CSharpToJavaConverter.Utility.Identifier;
global using z_a1281 = MemberDeclaration;
global using LineReference = VariableDeclaration;
