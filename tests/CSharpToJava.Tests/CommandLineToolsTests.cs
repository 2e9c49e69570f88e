/*
 * Runs the DelegateToJava and Regx tools as separate mono processes on a rules file and an input
 * file in a fresh temporary folder. The assertions show that each tool rewrites the input file in
 * place. Run writes both files, starts the tool with their paths, joins its standard output and
 * error, waits for the exit, and returns that text with the input file as it was left. Each test
 * then checks the message and the rewritten file.
 */
using System;
using System.Diagnostics;
using System.IO;
using Xunit;

/// <summary>The two command-line tools, each run as a user runs it: mono TOOL.exe RULES FILE.</summary>
public class CommandLineToolsTests : IDisposable
{
	/// <summary>
	/// A new GUID per test instance keeps parallel or leftover runs from sharing the folder.
	/// Dispose deletes it recursively.
	/// </summary>
	private readonly string dir = Path.Combine(Path.GetTempPath(), "c2j-tools-" + Guid.NewGuid().ToString("N"));

	public CommandLineToolsTests() => Directory.CreateDirectory(dir);

	public void Dispose() => Directory.Delete(dir, true);

	private (string output, string file) Run(string tool, string rules, string text)
	{
		string rulesPath = Path.Combine(dir, "rules.txt"), filePath = Path.Combine(dir, "Input.cs");
		File.WriteAllText(rulesPath, rules);
		File.WriteAllText(filePath, text);
		// The tool is found beside the test assembly, and every path is quoted so that folders
		// with spaces stay single arguments.
		var start = new ProcessStartInfo("mono", $"\"{Path.Combine(AppDomain.CurrentDomain.BaseDirectory, tool + ".exe")}\" \"{rulesPath}\" \"{filePath}\"")
		{ UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
		using (var process = Process.Start(start))
		{
			// Standard error is appended after standard output, so a test can look for a failure
			// message such as an exception name in either stream.
			string output = process.StandardOutput.ReadToEnd() + process.StandardError.ReadToEnd();
			process.WaitForExit();
			return (output, File.ReadAllText(filePath));
		}
	}

	/// <summary>
	/// Two methods, each closed by a brace with its own end comment, give the header and footer
	/// rules two blocks to match.
	/// </summary>
	private const string TwoBlocks = "class A\n{\n    void M() {\n        if (x) { y(); }\n    } // end M\n    void N() {\n        z();\n    } // end N\n}\n";

	[Fact]
	public void DelegateToJavaRewritesEachBlockWithABareBraceFooter()
	{
		// The header pattern "void (\w+)\(\) " matches "void M() " and "void N() ". ${0} takes the
		// first captured group, so the header becomes "function M() {". The footer is a bare "}",
		// so each "} // end M" line keeps its comment.
		var (output, file) = Run("DelegateToJava", "#HeaderPattern\nvoid (\\w+)\\(\\) \n\n#Header\nfunction ${0}() {#Content\n\n#Footer\n}\n", TwoBlocks);
		Assert.Equal("Proceed Input.cs", output.Trim());
		Assert.Equal("class A\n{\n    function M() {\n        if (x) { y(); }\n    } // end M\n    function N() {\n        z();\n    } // end N\n}\n", file);
	}

	[Fact]
	public void DelegateToJavaFillsTheFooterFromARegexFooter()
	{
		// The footer pattern "// end (\w+)" captures M from "} // end M", and the footer "} //
		// ${0} done" turns the line into "} // M done".
		var (_, file) = Run("DelegateToJava", "#HeaderPattern\nvoid (\\w+)\\(\\) \n\n#Header\nfunction ${0}() {#Content\n\n#FooterPattern\n// end (\\w+)\n\n#Footer\n} // ${0} done\n", TwoBlocks);
		Assert.Equal("class A\n{\n    function M() {\n        if (x) { y(); }\n    } // M done\n    function N() {\n        z();\n    } // N done\n}\n", file);
	}

	[Fact]
	public void DelegateToJavaWithoutHeaderPatternFailsAndLeavesTheFile()
	{
		// Rules without #HeaderPattern make the tool fail with NotSupportedException, and the
		// input file stays byte for byte as written.
		var (output, file) = Run("DelegateToJava", "#Header\nx\n", TwoBlocks);
		Assert.Contains("NotSupportedException", output);
		Assert.Equal(TwoBlocks, file);
	}

	[Fact]
	public void RegxAppliesRulesInOrderWithOptionsAndMultiLineReplacements()
	{
		// Rules are separated by blank lines and applied in order. First "int x;" becomes "long
		// x;". Then the @IgnoreCase rule matches "long x" against "LONG X" and replaces it with
		// the two lines "long y" and "long x", keeping the ";". Last, Console.WriteLine becomes
		// System.out.println.
		var (output, file) = Run("Regx", "int\nlong\n\n@IgnoreCase\nLONG X\nlong y\nlong x\n\nConsole\\.WriteLine\nSystem.out.println\n", "int x;\nConsole.WriteLine(x);\n");
		Assert.Equal("Proceed Input.cs", output.Trim());
		Assert.Equal("long y\nlong x;\nSystem.out.println(x);\n", file);

		// A replacement line equal to the last one still ends with its newline.
		(_, file) = Run("Regx", "x\na\nb\na\n", "x\n");
		Assert.Equal("a\nb\na\n", file);
	}

	[Fact]
	public void RegxReportsAnUnknownOptionAndLeavesTheFile()
	{
		// An unknown @ option stops the run with its name in the output, before any rule changes
		// the file.
		var (output, file) = Run("Regx", "@NoSuchOption\nint\nlong\n", "int x;\n");
		Assert.Contains("NoSuchOption", output);
		Assert.Equal("int x;\n", file);
	}
}
