using System;
using System.Diagnostics;
using System.IO;
using Xunit;

/// <summary>
/// Converting a project, a folder and a file from the command line, each run as a user runs it:
/// mono CSharpToJavaConverter.exe SOURCE TARGET (under xvfb-run, as the window is made first).
/// </summary>
public class ProjectConversionTests : IDisposable
{
	private readonly string dir = Path.Combine(Path.GetTempPath(), "c2j-projects-" + Guid.NewGuid().ToString("N"));

	public ProjectConversionTests() => Directory.CreateDirectory(dir);

	public void Dispose() => Directory.Delete(dir, true);

	private string Run(params string[] args)
	{
		string arguments = "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CSharpToJavaConverter.exe") + "\"";
		foreach (string arg in args)
			arguments += " \"" + arg + "\"";
		var start = new ProcessStartInfo("mono", arguments) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
		start.EnvironmentVariables["MONO_IOMAP"] = "all";
		using (var process = Process.Start(start))
		{
			string output = process.StandardOutput.ReadToEnd() + process.StandardError.ReadToEnd();
			process.WaitForExit();
			return output;
		}
	}

	private string Write(string name, string text)
	{
		string path = Path.Combine(dir, name);
		Directory.CreateDirectory(Path.GetDirectoryName(path));
		File.WriteAllText(path, text);
		return path;
	}

	private const string ClassA = "namespace Shapes\n{\n    public class Square\n    {\n        public int Side;\n        public int Area() { return Side * Side; }\n    }\n}\n";
	private const string ClassB = "namespace Shapes\n{\n    public class Circle\n    {\n        public double Radius;\n        public string Name() { return \"circle\"; }\n    }\n}\n";

	[Fact]
	public void AProjectWithTwoCodeFilesIsConvertedToAFolderOfJavaFiles()
	{
		Write(@"src/Square.cs", ClassA);
		Write(@"src/Circle.cs", ClassB);
		string project = Write(@"src/Shapes.csproj", "<Project ToolsVersion=\"4.0\" xmlns=\"http://schemas.microsoft.com/developer/msbuild/2003\">\n  <PropertyGroup>\n    <TargetFrameworkVersion>v4.0</TargetFrameworkVersion>\n  </PropertyGroup>\n  <ItemGroup>\n    <Compile Include=\"Square.cs\" />\n    <Compile Include=\"Circle.cs\" />\n  </ItemGroup>\n</Project>\n");
		string target = Path.Combine(dir, "out");

		Run(project, target);

		Assert.Contains("class Square", File.ReadAllText(Path.Combine(target, "Shapes", "Square.java")));
		Assert.Contains("class Circle", File.ReadAllText(Path.Combine(target, "Shapes", "Circle.java")));
	}

	[Fact]
	public void AFolderOfCodeFilesIsConvertedWithItsSubfolders()
	{
		Write(@"src/Square.cs", ClassA);
		Write(@"src/Round/Circle.cs", ClassB);
		string target = Path.Combine(dir, "out");

		Run(Path.Combine(dir, "src"), target);

		Assert.Contains("class Square", File.ReadAllText(Path.Combine(target, "Shapes", "Square.java")));
		Assert.Contains("class Circle", File.ReadAllText(Path.Combine(target, "Shapes", "Circle.java")));
	}

	[Fact]
	public void OneFileIsConvertedToTheOutputFile()
	{
		string source = Write("Square.cs", ClassA);
		string target = Path.Combine(dir, "Square.java");

		Run(source, target);

		string java = File.ReadAllText(target);
		Assert.Contains("class Square", java);
		Assert.Contains("int Area()", java);
	}

	[Fact]
	public void AListedFileThatDoesNotExistIsReportedAndLeftOut()
	{
		string source = Write("Square.cs", ClassA);
		string missing = Path.Combine(dir, "Missing.cs");
		string list = Write("files.txt", source + "\n" + missing);
		string target = Path.Combine(dir, "out");

		string output = Run(list, target);

		Assert.Contains("The file " + missing + " does not exist - omitting from conversion.", output);
		Assert.True(File.Exists(Path.Combine(target, "Shapes", "Square.java")));
		Assert.False(File.Exists(Path.Combine(target, "Shapes", "Missing.java")));
	}

	[Fact]
	public void ATargetFolderInsideTheSourceFolderIsRefused()
	{
		Write(@"src/Square.cs", ClassA);
		string source = Path.Combine(dir, "src");

		string output = Run(source, Path.Combine(source, "javaout"));

		Assert.Contains("The target folder cannot be within the C# folder.", output);
		Assert.False(Directory.Exists(Path.Combine(source, "javaout")));
	}
}