/*
 * Passes TargetLanguage's settings, keyword checks, callbacks and type tests through under
 * numbered names, plus two symbol-type look-ups taken from SharedProjectHelper. The properties
 * read TargetLanguage on each access, so a value changed there is seen by the next call. The
 * delegate-typed members return the delegate itself rather than invoking it, so callers choose
 * when and with what to call it. Nothing is cached here.
 */
using System.Collections.Generic;

/// <summary>
/// The z_a build's name of TargetLanguage (z_a989.cs). Its members are numbered in TargetLanguage's
/// declaration order, from z_a992 LineComment to z_a1037 CodeEquals (z_a1006 TargetCodeType,
/// z_a1007 SourceCodeType).
/// </summary>
internal static class z_a989
{
	/// <summary>
	/// Being const, this value is written into each referencing site when that code is compiled,
	/// not read at run time.
	/// </summary>
	internal const string z_a992 = TargetLanguage.LineComment;
	/// <summary>
	/// These are the two type stores: the framework types, and the types of the referenced
	/// assemblies on the next line.
	/// </summary>
	internal static AssemblyTypes z_a993 => TargetLanguage.FrameworkTypes;
	internal static AssemblyTypes z_a994 => TargetLanguage.ReferencedTypes;
	internal static string z_a995 => TargetLanguage.ImplicitTypingNote;
	internal static CodeLanguage z_a1006 => TargetLanguage.TargetCodeType;
	internal static CodeLanguage z_a1007 => TargetLanguage.SourceCodeType;
	/// <summary>
	/// Each of these three returns a keyword-check function, primary, secondary and tertiary, for
	/// callers to invoke themselves.
	/// </summary>
	internal static TextParser.IsLanguageKeywordFunction z_a1008 => TargetLanguage.KeywordCheck;
	internal static TextParser.IsLanguageKeywordFunction z_a1009 => TargetLanguage.SecondaryKeywordCheck;
	internal static TextParser.IsLanguageKeywordFunction z_a1010 => TargetLanguage.TertiaryKeywordCheck;
	internal static string z_a1011 => TargetLanguage.TargetLanguageName;
	internal static string z_a1012 => TargetLanguage.TargetFileExtension;
	internal static string z_a1013 => TargetLanguage.SourceLanguageName;
	internal static bool z_a1014 => TargetLanguage.CaseSensitive;
	internal static bool z_a1015 => TargetLanguage.IncludeNotes;
	/// <summary>
	/// Returns TargetLanguage's callback for finding the last line of an if/else sequence. Calling
	/// it is left to the caller.
	/// </summary>
	internal static CodeAnalysis.LastLineOfIfElseSequenceDelegate z_a1018 => TargetLanguage.LastLineOfIfElseSequence;
	internal static bool z_a1019(string typeName) => TargetLanguage.IsStruct(typeName);
	/// <summary>
	/// All seven out values come from TargetLanguage.ParseDeclaration as that method sets them.
	/// </summary>
	internal static void z_a1021(string declaration, out string modifier, out string name, out string typeName, out string arrayDimensions, out bool isReadOnly, out string typeArguments, out bool hasAssignment) => TargetLanguage.ParseDeclaration(declaration, out modifier, out name, out typeName, out arrayDimensions, out isReadOnly, out typeArguments, out hasAssignment);
	internal static bool z_a1023(string declaration) => TargetLanguage.IsStaticDeclaration(declaration);
	internal static string z_a1024(string typeName) => TargetLanguage.ConvertTypeName(typeName);
	internal static string z_a1025(string keyword) => TargetLanguage.GetKeywordEquivalent(keyword);
	internal static void z_a1027(string declaration, out string name, out string returnType) => TargetLanguage.ParseDelegateDeclaration(declaration, out name, out returnType);
	internal static bool z_a1028(string declaration, string typeName, out bool isStatic) => TargetLanguage.IsDelegate(declaration, typeName, out isStatic);
	/// <summary>
	/// This overload additionally returns the delegate's full name. Otherwise it matches the
	/// z_a1028 overload above.
	/// </summary>
	internal static bool z_a1028(string declaration, string typeName, out bool isStatic, out string fullName) => TargetLanguage.IsDelegate(declaration, typeName, out isStatic, out fullName);
	internal static bool z_a1030(string typeName) => TargetLanguage.IsTypeParameter(typeName);
	internal static bool z_a1032(string code) => TargetLanguage.IsStaticReference(code);
	/// <summary>
	/// This is a handler object handed out as is, with no call made here.
	/// </summary>
	internal static AssemblyMemberReturnsType z_a1033 => TargetLanguage.MemberReturnsTypeHandler;
	internal static bool z_a1035(string expression) => TargetLanguage.IsIntegerExpression(expression);

	// Members that carry the number of a same-named member of another class of that build: z_a68
	// of LineClassifier (z_a65), z_a888 … z_a898 of AssemblyTypes, z_a263 and z_a264 of
	// SharedProjectHelper (z_a218), whose type look-ups they are.
	internal static bool z_a68(string code) => TargetLanguage.IsDefineDirective(code);
	/// <summary>
	/// The enum, indexer and interface tests take a type name and ask TargetLanguage about it.
	/// </summary>
	internal static bool z_a888(string typeName) => TargetLanguage.IsEnum(typeName);
	internal static bool z_a890(string typeName) => TargetLanguage.HasIndexer(typeName);
	internal static List<IndexerInfo> z_a891(string typeName) => TargetLanguage.GetIndexers(typeName);
	internal static bool z_a893(string typeName) => TargetLanguage.IsInterface(typeName);
	/// <summary>
	/// Reports whether the code names a property and, through isStatic, whether that property is
	/// static.
	/// </summary>
	internal static bool z_a898(string code, out bool isStatic) => TargetLanguage.IsProperty(code, out isStatic);
	/// <summary>
	/// These two look-ups come from SharedProjectHelper rather than TargetLanguage. The first goes
	/// through the local-symbol look-up and the second through the general symbol look-up.
	/// </summary>
	internal static string z_a263(string expression) => SharedProjectHelper.GetLocalSymbolTypeName(expression);
	internal static string z_a264(string expression) => SharedProjectHelper.GetSymbolTypeName(expression);
}
