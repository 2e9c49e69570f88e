/*
 * Each test sets one option through a settings control's private fields, which the shared Field
 * helper reads by reflection, or through a static settings member. It then stores the option and
 * runs a fixed C# source through Convert, checking the Java text for the change. The options are
 * process-wide, so most tests put them back in a finally block. The assembly-wide setting in
 * MainWindowTests that turns off parallel tests keeps two tests from changing them at once.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Xunit;
using static MainWindowTests;

/// <summary>
/// Options set through the options dialog's own controls and store members change the next
/// conversion.
/// </summary>
public class OptionsTests
{
	// The window's conversion waits for its worker while it pumps this thread's messages (as on the
	// program's own window thread), so each conversion gets a Windows Forms context of its own. It is
	// set in the test, not in the constructor, where xUnit's context would wrap it and wait for the
	// worker's end on a thread that no longer pumps.
	private static string Convert(string code)
	{
		System.Threading.SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
		return ConvertCSharpToJava.Convert(code, true, "");
	}

	/// <summary>
	/// One method whose if block has its opening brace on a line of its own, so brace placement
	/// shows only as whether "if (x &gt; 0) {" appears.
	/// </summary>
	private const string Source = "class Program\n{\n    void Test(int x)\n    {\n        if (x > 0)\n        {\n            x = 0;\n        }\n    }\n}\n";

	[Fact]
	public void TheBracePlacementChosenInTheDialogChangesTheConvertedCode()
	{
		using (var braces = new ctlBraces())
		{
			// Each Checked change is followed by StoreData before Convert; the test relies on that
			// order for the choice to reach the conversion.
			Field<RadioButton>(braces, "optOpeningBracesOnSameLine").Checked = true;
			braces.StoreData();
			string sameLine = Convert(Source);
			Assert.Contains("if (x > 0) {", sameLine);

			Field<RadioButton>(braces, "optOpeningBracesOnSeparateLine").Checked = true;
			braces.StoreData();
			string separateLine = Convert(Source);
			// The condition must still be there, so the missing "{" on that line means the brace
			// moved rather than that the if was lost.
			Assert.DoesNotContain("if (x > 0) {", separateLine);
			Assert.Contains("if (x > 0)", separateLine);
		}
	}

	[Fact]
	public void ACustomStringReplacementEnteredInTheGridIsAppliedToTheConversion()
	{
		using (var replacements = new ctlCustomStringReplacements())
		{
			// The grid is loaded before the row is added, and row is then the index of the last
			// row.
			replacements.LoadControl();
			DataGridView grid = Field<DataGridView>(replacements, "grdReplacements");
			grid.Rows.Add(1);
			int row = grid.Rows.Count - 1;
			GridUtil.SelectRow(grid, row);
			// As the assertions show, column 2 holds the text to find and column 3 its
			// replacement: counter becomes total.
			grid[2, row].Value = "counter";
			grid[3, row].Value = "total";
			// The save must report success, since the replacement reaches the conversion only
			// through what it writes.
			Assert.True(replacements.SaveStringReplacementsToFile());
			try
			{
				string converted = Convert("class Program\n{\n    int counter = 1;\n}\n");
				Assert.Contains("total", converted);
				Assert.DoesNotContain("counter", converted);
			}
			finally
			{
				// Removing the row and saving again keeps the replacement out of later
				// conversions.
				grid.Rows.RemoveAt(row);
				replacements.SaveStringReplacementsToFile();
			}
		}
	}

	[Fact]
	public void TypeReplacementsStoredByTheReplacementsTabAreAppliedToTheConversionAndAQualifiedOneAlsoReplacesTheShortName()
	{
		using (var form = new Form())
		using (var typesAndMembers = new ctlTypeAndMemberReplacements())
		{
			// The private dictionaries below are read only after LoadSettings has filled them.
			typesAndMembers.LoadSettings(form);
			Dictionary<string, string> types = Field<Dictionary<string, string>>(typesAndMembers, "typeReplacements");
			types["Foo"] = "Bar";
			// The qualified name is stored, but the source writes the short StringBuilder after
			// its using, so the assertion below shows that the short name is replaced too.
			types["System.Text.StringBuilder"] = "StringBuffer";
			// A type that has member rules keeps its replacement when its delete is answered No.
			Dictionary<string, List<ReplacementItem>> members = Field<Dictionary<string, List<ReplacementItem>>>(typesAndMembers, "memberReplacements");
			members["Foo"] = new List<ReplacementItem> { new ReplacementItem("Count", false, false, false, 0, "size", false, false, false, "", 0, false, "") };
			form.Controls.Add(typesAndMembers);
			form.Show();
			// Selecting Foo makes it the entry that the delete button acts on.
			Field<ListView>(typesAndMembers, "lsvClasses").Items.Add("Foo").Selected = true;
			// The "&" is stripped because a button's text can carry a mnemonic marker.
			using (Answer(box => box.Controls.OfType<Button>().First(button => button.Text.Replace("&", "") == "No").PerformClick()))
				Field<Button>(typesAndMembers, "cmdDeleteClassName").PerformClick();
			// The edited dictionaries take effect only after this store.
			typesAndMembers.StoreCustomMemberReplacements();
			try
			{
				string converted = Convert("using System.Text;\nclass Program\n{\n    private StringBuilder sb = new StringBuilder();\n    void Test()\n    {\n        Foo f = null;\n    }\n}\n");
				Assert.Contains("Bar f = null;", converted);
				Assert.Contains("private StringBuffer sb = new StringBuffer();", converted);
			}
			finally
			{
				// The test entries are removed and stored again so that later conversions don't
				// see them.
				types.Remove("Foo");
				types.Remove("System.Text.StringBuilder");
				members.Remove("Foo");
				typesAndMembers.StoreCustomMemberReplacements();
			}
		}
	}

	[Fact]
	public void CodeOfAnOmittedTokenIsLeftOutAndCodeOfACopiedTokenIsCopiedUnconverted()
	{
		// As the Misc tab's OK stores the two token lists.
		ConverterSettings.OmitTag = "DEBUG";
		// Code under #if DEBUG is to be dropped, and code under #if TRACE copied as it stands.
		ConverterSettings.CopyUnconvertedTag = "TRACE";
		try
		{
			string converted = Convert("class Program\n{\n    void Test()\n    {\n#if DEBUG\n        Log(1);\n#endif\n#if TRACE\n        string  s = null;\n#endif\n    }\n}\n");
			Assert.DoesNotContain("Log(1)", converted);
			// Both #if blocks also lose their directive lines.
			Assert.DoesNotContain("#if", converted);
			// The lower-case "string" and the double space show that this line was copied without
			// conversion.
			Assert.Contains("string  s = null;", converted);
		}
		finally
		{
			ConverterSettings.OmitTag = "";
			ConverterSettings.CopyUnconvertedTag = "";
		}
	}

	[Fact]
	public void IndentationWithSpacesOfTheChosenWidthReplacesTheSourcesIndentation()
	{
		// The static values are kept so that the finally block can restore them.
		bool useTabs = IndentationOptions.UseTabs;
		int width = IndentationOptions.IndentLength;
		using (var indentation = new ctlIndentation())
		{
			Field<RadioButton>(indentation, "optSpaces").Checked = true;
			Field<NumericUpDown>(indentation, "numTabSize").Value = 2;
			indentation.SaveOptions();
			try
			{
				string converted = Convert("namespace Shapes\n{\n    public class Foo\n    {\n        private int x;\n    }\n}\n");
				// Dropping "\r" makes the split give exact lines whatever the line ending.
				string[] lines = converted.Replace("\r", "").Split('\n');
				Assert.Contains("public class Foo", lines);
				// The class sits at column 0 and its field at two spaces, so the namespace adds no
				// level and each level is two spaces wide.
				Assert.Contains("  private int x;", lines);
			}
			finally
			{
				IndentationOptions.UseTabs = useTabs;
				IndentationOptions.IndentLength = width;
			}
		}
	}

	[Fact]
	public void ACodeFileIsReadAndItsConversionWrittenInTheDefaultFileEncodingChosenInTheDialog()
	{
		// Code page 1250 is used both to write the source and to decode the output, so the check
		// holds only if both sides use it.
		Encoding centralEuropean = Encoding.GetEncoding(1250);
		string source = Path.Combine(Path.GetTempPath(), "c2j-encoding-" + Guid.NewGuid().ToString("N") + ".cs");
		string target = Path.ChangeExtension(source, ".java");
		File.WriteAllBytes(source, centralEuropean.GetBytes("class Foo\n{\n    private string s = \"\u0159\u00e9\";\n}\n"));
		int savedEncoding = UserSettings.DefaultOutputEncoding;
		using (var encoding = new ctlFileEncoding())
		using (var window = new frmMain())
		{
			Field<RadioButton>(encoding, "optOther").Checked = true;
			Field<MaskedTextBox>(encoding, "mskCodepage").Text = "1250";
			// SaveFileEncoding must accept the code page typed into the masked box, as it reports
			// by returning true.
			Assert.True(encoding.SaveFileEncoding());
			Program.MainForm = window;
			AppUI.IsCommandLine = true;
			try
			{
				// As "CSharpToJavaConverter.exe SOURCE TARGET": the file goes through the snippet
				// pane's conversion.
				ProjectConverter.RunCommandLine(new[] { source, target }, new List<string>(), new List<string>(), false);
				// The string literal's characters come back intact only if the target was written
				// in code page 1250.
				Assert.Contains("private String s = \"\u0159\u00e9\";", centralEuropean.GetString(File.ReadAllBytes(target)));
			}
			finally
			{
				// Command-line mode and the saved output encoding are reset so that later tests
				// run with the usual settings.
				AppUI.IsCommandLine = false;
				UserSettings.DefaultOutputEncoding = savedEncoding;
				File.Delete(source);
				File.Delete(target);
			}
		}
	}
}
