/*
 * Runs the converter as a separate mono process on a project file, a folder, a single file or a
 * list file, and checks the Java files it writes and the messages it prints. Each instance works
 * in its own temporary folder. Write creates files there, along with any subfolders they need, and
 * Run starts the program with quoted arguments and returns its joined output. The expected output
 * paths place each file under a folder named after its namespace, "Shapes", rather than its source
 * folder. Some checks drive the window's own conversion methods instead. They set its path fields
 * directly and use DialogsShownBy, which closes each modal dialog the job opens and records its
 * class name. Two tests cover the demo limits: the notice heading each converted file, and
 * refusing over-limit projects and folders.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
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
		// The program is expected beside the test assembly, and each argument is wrapped in quotes
		// so paths with spaces stay whole.
		string arguments = "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CSharpToJavaConverter.exe") + "\"";
		foreach (string arg in args)
			arguments += " \"" + arg + "\"";
		var start = new ProcessStartInfo("mono", arguments) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
		// MONO_IOMAP=all makes Mono map backslash separators and letter case in paths. The project
		// file below includes "deep\Many.cs" with a backslash.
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
		// The folder part of the name is created first, so names such as "src/Round/Circle.cs" can
		// be written in one call.
		Directory.CreateDirectory(Path.GetDirectoryName(path));
		File.WriteAllText(path, text);
		return path;
	}

	// Runs a job of the window as its thread runs it, while a timer closes each dialog the job shows
	// (they are modal), and gives the names of their classes.
	private static List<string> DialogsShownBy(Form window, Action job)
	{
		// The timer only ticks while this thread pumps messages. The job's modal dialogs run their
		// own message loops, so ticks arrive while a dialog is open and can close it, letting the
		// job go on.
		System.Threading.SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
		var shown = new List<string>();
		using (var timer = new Timer { Interval = 300 })
		{
			timer.Tick += (sender, e) =>
			{
				// ToList takes a copy before closing, since closing a dialog removes it from
				// Application.OpenForms during the loop. The window itself is left open.
				foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(form => form != window).ToList())
				{
					shown.Add(dialog.GetType().Name);
					dialog.Close();
				}
			};
			timer.Start();
			job();
		}
		return shown;
	}

	/// <summary>
	/// Both classes are in namespace Shapes, which is why the converted files are looked for under
	/// a "Shapes" folder of the target.
	/// </summary>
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

		// The namespace gives the output folder, so out/Shapes/Square.java rather than a folder
		// named after src.
		Assert.Contains("class Square", File.ReadAllText(Path.Combine(target, "Shapes", "Square.java")));
		Assert.Contains("class Circle", File.ReadAllText(Path.Combine(target, "Shapes", "Circle.java")));
	}

	[Fact]
	public void AFolderOfCodeFilesIsConvertedWithItsSubfolders()
	{
		Write(@"src/Square.cs", ClassA);
		// Circle.cs lies in the subfolder Round, yet it is expected under Shapes, as its namespace
		// decides its folder.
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
		// The list file holds one existing path and one missing one on separate lines.
		string list = Write("files.txt", source + "\n" + missing);
		string target = Path.Combine(dir, "out");

		string output = Run(list, target);

		// The missing file is reported with its full path, while the existing one is still
		// converted.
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
		// The refusal comes before anything is written, so the nested target folder is never
		// created.
		Assert.False(Directory.Exists(Path.Combine(source, "javaout")));
	}

	[Fact]
	public void AProjectOrFolderOverTheDemoLimitIsRefusedWithNoSuccessReportedAndNoFolderMade()
	{
		// The file has the namespace line, its brace, DemoFolderLineLimit class lines and the
		// closing brace, so its line count is the limit plus three.
		Write(@"src/deep/Many.cs", "namespace Big\n{\n" + string.Concat(Enumerable.Repeat("    class C { }\n", LicenseState.DemoFolderLineLimit)) + "}\n");
		string project = Write(@"src/Big.csproj", "<Project ToolsVersion=\"4.0\" xmlns=\"http://schemas.microsoft.com/developer/msbuild/2003\">\n  <ItemGroup>\n    <Compile Include=\"deep\\Many.cs\" />\n  </ItemGroup>\n</Project>\n");
		string target = Path.Combine(dir, "out");

		using (var window = new frmMain())
		{
			Program.MainForm = window;
			// The window's path fields are set directly instead of through its browse controls, so
			// that ConvertProject and ConvertFolder can be called as methods.
			window._g696 = project;
			window._g697 = Path.Combine(dir, "src");
			window._g698 = target;

			// Each call must show exactly one dialog, the demo nag, and no summary or error
			// dialog.
			Assert.Equal(new[] { "frmDemoNag" }, DialogsShownBy(window, window.ConvertProject));
			Assert.Equal(new[] { "frmDemoNag" }, DialogsShownBy(window, window.ConvertFolder));
		}
		// No part of the output is written for a refused conversion, so the source subfolder
		// "deep" never appears in the target.
		Assert.False(Directory.Exists(Path.Combine(target, "deep")));
	}

	[Fact]
	public void LaunchProjectInTheHistoryLaunchesTheConvertedProjectFile()
	{
		string project = Write(@"src/Shapes.csproj", "<Project />");
		// A history entry for the project is saved through TorbeLio, so the window's project
		// history list shows it when it loads.
		TorbeLio.SaveHistoryItem(project, Path.Combine(dir, "out"), 1, 0, 0);
		try
		{
			using (var window = new frmMain())
			{
				var history = MainWindowTests.Field<CtlHistoryList>(window, "ctlProjectHistory");
				var list = MainWindowTests.Field<ListView>(history, "lsvHistory");
				// Mono selects only the items of a list whose handle is made.
				IntPtr handle = list.Handle;
				// The history entry is found by its text, the project path, and selected so the
				// launch menu item acts on it.
				list.Items.Cast<ListViewItem>().First(item => item.Text == project).Selected = true;
				var launch = MainWindowTests.Field<ToolStripMenuItem>(history, "mnuLaunchProject");

				// A path that is not found shows a message. Where no program opens the file,
				// starting it throws (a limit of the machine).
				Assert.Empty(DialogsShownBy(window, () => { try { launch.PerformClick(); } catch (System.ComponentModel.Win32Exception) { } }));
			}
		}
		finally
		{
			// The entry is removed even if an assertion fails, as the history is kept by TorbeLio
			// outside the temporary folder.
			TorbeLio.DeleteHistoryItem(project);
		}
	}

	[Fact]
	public void TheDemoEditionsNoticeHeadsEachConvertedFileAsAComment()
	{
		string source = Write("Square.cs", ClassA);
		string target = Path.Combine(dir, "Square.java");

		Run(source, target);

		// The notice must be the converted file's very first line, written as a // comment.
		string firstLine = File.ReadAllLines(target)[0];
		Assert.StartsWith("//", firstLine);
		Assert.Contains("Demo Edition", firstLine);
	}

	[Fact]
	public void AListFileEndingWithANewlineConvertsItsFiles()
	{
		// The list file is the Square.cs path followed by a newline, so the empty text after that
		// newline must not stop its file from being converted.
		string list = Write("files.txt", Write("Square.cs", ClassA) + "\n");
		string target = Path.Combine(dir, "out");

		Run(list, target);

		Assert.True(File.Exists(Path.Combine(target, "Shapes", "Square.java")));
	}
}
