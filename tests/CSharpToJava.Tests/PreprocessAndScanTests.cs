/*
 * Covers the early stages of the engine one at a time. Preprocess runs the cleanup pass on source
 * text. LineClassifier sorts lines and whole snippets by kind, and SourceScanner runs its lookup
 * passes over a file's lines. The scan results are read back from CodeDetails, whose static
 * methods hold what the scans registered. Because of that, the scan test depends on all four
 * passes having run before its assertions.
 */
using System.Collections.Generic;
using Xunit;

/// <summary>
/// The engine's first steps as ConvertCSharpToJava runs them: preprocessing (Preprocessor, which is
/// CSharpCodeCleanup's cleanup pass), the line classification (LineClassifier) and the type scans
/// (SourceScanner over CodeDetails).
/// </summary>
public class PreprocessAndScanTests
{
	private static string Preprocess(string code)
	{
		int lineCount;
		// The line count that Process reports is not used by these tests. The flags are the same
		// fixed ones for every test.
		return Preprocessor.Process(code, out lineCount, true, false, true, "");
	}

	[Fact]
	public void PreprocessingTurnsAVerbatimStringIntoARegularOne()
	{
		// In C# text the verbatim @"C:\temp" holds one backslash. After preprocessing, the regular
		// string has to escape it, so the result holds "C:\\temp" with a doubled backslash.
		string result = Preprocess("string path = @\"C:\\temp\";");
		Assert.DoesNotContain("@\"", result);
		Assert.Contains("\"C:\\\\temp\"", result);
	}

	[Fact]
	public void PreprocessingSpellsOutTheNullableShorthand()
	{
		Assert.Contains("Nullable<int> count", Preprocess("int? count = null;"));
	}

	[Fact]
	public void PreprocessingPutsTheAccessModifierFirst()
	{
		// "static public" is reordered to "public static". Only the modifier order changes, not
		// the rest of the header.
		Assert.Contains("public static void Run()", Preprocess("class A\n{\n    static public void Run()\n    {\n    }\n}"));
	}

	[Fact]
	public void PreprocessingNormalisesDirectives()
	{
		string result = Preprocess("#undef TRACE\nclass A\n{\n}");
		// The #undef directive comes out spelled "#undefine".
		Assert.Contains("#undefine TRACE", result);
	}

	[Fact]
	public void ASnippetOfStatementsIsToldApartFromATypeDeclaration()
	{
		// Two statement lines count as a snippet, while a class declaration does not.
		Assert.True(LineClassifier.IsStatementSnippet("int x = 1;\nx++;", "#define"));
		Assert.False(LineClassifier.IsStatementSnippet("class A\n{\n}", "#define"));
	}

	[Fact]
	public void LinesAreClassifiedByKind()
	{
		Assert.Equal(LineKind.ClassHeader, LineClassifier.GetLineType("public class Shape", true, ""));
		Assert.Equal(LineKind.StructureHeader, LineClassifier.GetLineType("public struct Point", true, ""));
		Assert.Equal(LineKind.InterfaceHeader, LineClassifier.GetLineType("public interface IShape", true, ""));
		Assert.Equal(LineKind.EnumHeader, LineClassifier.GetLineType("public enum Color", true, ""));
		Assert.Equal(LineKind.NamespaceStatement, LineClassifier.GetLineType("namespace Drawing", true, ""));
		// The third argument is the enclosing class name. Here it is "Shape", for a method header
		// inside that class.
		Assert.Equal(LineKind.MethodHeader, LineClassifier.GetLineType("public void Draw()", true, "Shape"));
		Assert.Equal(LineKind.DelegateDeclaration, LineClassifier.GetLineType("public delegate void Handler(int x);", false, ""));
		Assert.Equal(LineKind.UsingStatement, LineClassifier.GetLineType("using System;", false, ""));
		Assert.Equal(LineKind.Other, LineClassifier.GetLineType("x = 1;", false, ""));
	}

	[Fact]
	public void TheScansFindTheClassesEnumsStructsAndGenericTypesOfAFile()
	{
		string code = "namespace Drawing\n{\n    public delegate void Handler(int x);\n    public enum Color\n    {\n        Red\n    }\n    public struct Point\n    {\n    }\n    public class Box<T>\n    {\n    }\n    public class Shape\n    {\n    }\n}";
		// All four lookup passes run in turn, each over a fresh list split from the same code, so
		// a change one pass makes to its list cannot reach the next.
		foreach (LookupPass kind in new LookupPass[] { LookupPass.TypesIndexersAndAssemblyBaseClassMembers, LookupPass.BaseClasses, LookupPass.Members, LookupPass.UserBaseClassMembers })
		{
			List<string> lines = new List<string>(code.Split('\n'));
			SourceScanner.Scan(lines, kind, false, "Drawing.cs");
		}
		// The generic class Box<T> is known by its bare name "Box", without the type parameter.
		Assert.True(CodeDetails.IsKnownType("Shape"));
		Assert.True(CodeDetails.IsEnum("Color"));
		Assert.True(CodeDetails.IsStruct("Point"));
		Assert.True(CodeDetails.IsKnownType("Box"));
	}
}
