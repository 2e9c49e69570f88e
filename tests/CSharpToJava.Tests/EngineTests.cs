using System.Windows.Forms;
using Xunit;

/// <summary>
/// The conversion engine whole, through ConvertCSharpToJava.Convert as the snippet pane calls it.
/// </summary>
public class EngineTests
{
	// The window's conversion waits for its worker while it pumps this thread's messages (as on the
	// program's own window thread), so each test gets a Windows Forms context of its own.
	public EngineTests() => System.Threading.SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());

	private static string Convert(string code) => ConvertCSharpToJava.Convert(code, false, "");

	[Fact]
	public void AClassWithAPropertyAConstructorAForeachAndAStringComparisonBecomesJava()
	{
		string java = Convert("namespace Store\n{\n    public class Shop\n    {\n        public string Name { get; set; }\n        private List<string> items = new List<string>();\n        public Shop(string name)\n        {\n            Name = name;\n        }\n        public bool Has(string wanted)\n        {\n            foreach (string item in items)\n            {\n                if (item == wanted)\n                    return true;\n            }\n            return false;\n        }\n    }\n}");

		Assert.Contains("package Store;", java);
		Assert.Contains("public final String getName()", java);
		Assert.Contains("public final void setName(String value)", java);
		Assert.Contains("public Shop(String name)", java);
		Assert.Contains("for (String item : items)", java);
		Assert.Contains("wanted.equals(item)", java);
	}

	[Fact]
	public void ASnippetOfStatementsOnlyIsConvertedAsStatements()
	{
		string java = Convert("int total = 0;\nfor (int i = 0; i < 10; i++)\n{\n    total += i;\n}\nConsole.WriteLine(total);");

		Assert.Contains("System.out.println(total);", java);
		Assert.DoesNotContain("class", java);
	}

	[Fact]
	public void EmptyInputGivesEmptyOutput()
	{
		Assert.Equal("", Convert("").Trim());
	}
}
