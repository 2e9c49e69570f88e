/*
 * Checks the C#-to-Java conversion end to end by passing C# source text to
 * ConvertCSharpToJava.Convert and asserting on parts of the Java text it returns. Each test writes
 * its input as one string with \n line ends. Where an expected fragment spans several lines, the
 * \r characters are first removed from the output so the fragment can use \n alone. The Convert
 * helper installs a fresh WindowsFormsSynchronizationContext before every call. Most checks use
 * Assert.Contains, so they pin only the fragments they name and leave the rest of the output free.
 */
using System.Windows.Forms;
using Xunit;

/// <summary>
/// The conversion engine whole, through ConvertCSharpToJava.Convert as the snippet pane calls it.
/// </summary>
public class EngineTests
{
	// The window's conversion waits for its worker while it pumps this thread's messages (as on the
	// program's own window thread), so each conversion gets a Windows Forms context of its own. It is
	// set in the test, not in the constructor, where xUnit's context would wrap it and wait for the
	// worker's end on a thread that no longer pumps.
	private static string Convert(string code)
	{
		// This runs on every call, so a test that converts twice replaces the first context with a
		// new one instead of reusing it.
		System.Threading.SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
		// Every test passes false and an empty string here, so the tests differ only in the code
		// they convert.
		return ConvertCSharpToJava.Convert(code, false, "");
	}

	[Fact]
	public void AClassWithAPropertyAConstructorAForeachAndAStringComparisonBecomesJava()
	{
		// Besides the property and loop, this checks the constructor body and the event raise. The
		// assignment Name = name must come out as the setter call setName(name). The null-checked
		// Changed(...) call must become a loop over Changed.listeners() that invokes each
		// listener.
		string java = Convert("using System;\nnamespace Store\n{\n    public class Shop\n    {\n        public event EventHandler Changed;\n        public string Name { get; set; }\n        private List<string> items = new List<string>();\n        public Shop(string name)\n        {\n            Name = name;\n            if (Changed != null)\n                Changed(this, EventArgs.Empty);\n        }\n        public bool Has(string wanted)\n        {\n            foreach (string item in items)\n            {\n                if (item == wanted)\n                    return true;\n            }\n            return false;\n        }\n    }\n}");

		Assert.Contains("package Store;", java);
		Assert.Contains("public final String getName()", java);
		Assert.Contains("public final void setName(String value)", java);
		Assert.Contains("public Shop(String name)", java);
		Assert.Contains("for (String item : items)", java);
		// The comparison item == wanted is written with the right operand as the receiver of
		// equals.
		Assert.Contains("wanted.equals(item)", java);
		Assert.Contains("public tangible.Event<tangible.EventHandler<tangible.EventArgs>> Changed = new tangible.Event<tangible.EventHandler<tangible.EventArgs>>();", java);
		Assert.Contains("setName(name);", java);
		Assert.Contains("for (tangible.EventHandler<tangible.EventArgs> listener : Changed.listeners())", java);
		Assert.Contains("listener.invoke(this, tangible.EventArgs.Empty);", java);

		// A call whose name begins with "do" is no do loop: its left operand of ?? is called once.
		string called = Convert("public class Shop\n{\n    private string Find() { return null; }\n    private void doShow(string s) { }\n    public void Run()\n    {\n        doShow(Find() ?? \"none\");\n    }\n}");
		// The left operand of ?? is held in tempVar, so Find() runs once and the ternary picks
		// tempVar when it is not null. Only the call line is pinned, not the declaration of
		// tempVar.
		Assert.Contains("doShow((tempVar != null) ? tempVar : \"none\");", called);
	}

	[Fact]
	public void DelegatesBecomeFunctionalInterfacesAndTheirCallsInvoke()
	{
		string java = Convert("using System;\nnamespace App\n{\n    public delegate void Handler(int x);\n    public class Worker\n    {\n        public event Handler Done;\n        public void Run(Handler h) { }\n        public void OnValue(int x) { }\n        public void Start(Worker other)\n        {\n            Run(OnValue);\n            other.Done += OnValue;\n            other.Done -= OnValue;\n            Func<int, int> twice = x => x * 2;\n            int y = twice(3);\n        }\n    }\n}");

		// The annotation must sit on the line directly before the interface, which is why \r is
		// removed before matching.
		Assert.Contains("@FunctionalInterface\npublic interface Handler", java.Replace("\r", ""));
		Assert.Contains("void invoke(int x);", java);
		// A method group passed where Handler is expected becomes a lambda that takes Handler's
		// own parameter list.
		Assert.Contains("Run((int x) -> OnValue(x));", java);
		// += adds the listener under the method's name as a string. The -= on the next check
		// removes it by that same name, so adding and removing pair up on "OnValue".
		Assert.Contains("other.Done.addListener(\"OnValue\", (int x) -> OnValue(x));", java);
		Assert.Contains("other.Done.removeListener(\"OnValue\");", java);
		// Func<int, int> maps to Func1Param with the boxed type Integer, because Java generics
		// take no primitive types. The lambda keeps its untyped parameter, and the call twice(3)
		// becomes twice.invoke(3).
		Assert.Contains("tangible.Func1Param<Integer, Integer> twice = x -> x * 2;", java);
		Assert.Contains("int y = twice.invoke(3);", java);
	}

	[Fact]
	public void EnumCastsUseTheEnumsValueMethods()
	{
		string java = Convert("namespace App\n{\n    public enum Color { Red, Green }\n    public class A\n    {\n        public Color Tone { get; set; }\n        public int M(Color c, int n)\n        {\n            Color d = (Color)n;\n            n = (int)Tone;\n            return (int)c + (int)Color.Green;\n        }\n    }\n}");

		// The casts go both ways. A cast from int to Color uses Color.forValue, and a cast from an
		// enum to int uses getValue(). For the property Tone, the value is first read through
		// getTone().
		Assert.Contains("Color d = Color.forValue(n);", java);
		Assert.Contains("n = getTone().getValue();", java);
		Assert.Contains("return c.getValue() + Color.Green.getValue();", java);
	}

	[Fact]
	public void IndexersAndPropertiesOfOtherObjectsBecomeMethodCalls()
	{
		string java = Convert("using System.Collections.Generic;\nnamespace App\n{\n    public class Row\n    {\n        public int this[int i] { get { return i; } set { } }\n    }\n    public class Square\n    {\n        public double Side { get; private set; }\n        public List<string> Marks { get; } = new List<string>();\n        public string Run(Square other, Row row, List<string> parts, Dictionary<string, int> map)\n        {\n            System.Collections.Specialized.NameValueCollection nv = new System.Collections.Specialized.NameValueCollection();\n            string a = nv[\"a\"];\n            other.Side = 3;\n            row[1] = row[2];\n            map[\"a\"] = map[\"b\"];\n            if (map.Count == 0)\n                map.Remove(\"a\");\n            SortedSet<int> ss = new SortedSet<int>();\n            ss.Add(2);\n            foreach (var part in parts)\n                other.Side += part.Length;\n            return parts[0];\n        }\n    }\n}");

		Assert.Contains("other.setSide(3);", java);
		// Both sides of the indexer assignment are converted, and the read row.getItem(2) becomes
		// the value argument of setItem.
		Assert.Contains("row.setItem(1, row.getItem(2));", java);
		Assert.Contains("map.put(\"a\", map.get(\"b\"));", java);
		// A comparison of Count with 0 becomes isEmpty() rather than size() == 0.
		Assert.Contains("if (map.isEmpty())", java);
		Assert.Contains("map.remove(\"a\");", java);
		Assert.Contains("ss.add(2);", java);
		Assert.Contains("for (String part : parts)", java);
		// Java has no property to add to, so the compound assignment expands to a set of the old
		// value plus the right side. part.Length becomes length(), and var part is typed String
		// from List<string>.
		Assert.Contains("other.setSide(other.getSide() + part.length());", java);
		Assert.Contains("return parts.get(0);", java);
		Assert.Contains("String a = nv.getItem(\"a\");", java);
		// A getter-only property with an initializer becomes a private field that keeps the
		// initializer, followed directly by its getter.
		Assert.Contains("\tprivate ArrayList<String> Marks = new ArrayList<String>();\n\tpublic final ArrayList<String> getMarks()\n", java.Replace("\r", ""));
		// No tab is directly followed by "= new", so the initializer is never left on a line of
		// its own.
		Assert.DoesNotContain("\t= new", java);

		// Row and Cell index each other, so each step's type decides the next. r is a Row, r[1] is
		// a Cell, [2] gives a Row and [3] gives a Cell. Each step becomes getItem, giving three
		// chained calls.
		string cyclic = Convert("public class Row { public Cell this[int i] { get { return null; } } }\npublic class Cell { public Row this[int i] { get { return null; } } }\npublic class User { public void Run(Row r) { Cell c = r[1][2][3]; } }");
		Assert.Contains("Cell c = r.getItem(1).getItem(2).getItem(3);", cyclic);
	}

	[Fact]
	public void HeadersKeepGenericArgumentsWholeAndAbstractOverloadsStayAbstract()
	{
		string java = Convert("using System;\nusing System.Collections.Generic;\nnamespace App\n{\n    public abstract class Base<A, B> { public abstract int F(string s = \"x\"); }\n    public class Table : Base<string, int>, IDisposable\n    {\n        public void Dispose() { }\n        public override int F(string s) { return 0; }\n        public int Get(Dictionary<string, int> d, int n) { return Get(new Dictionary<string, int>(), n); }\n    }\n}");

		// The base's generic arguments stay together and map to String and Integer. IDisposable
		// maps to java.io.Closeable.
		Assert.Contains("public class Table extends Base<String, Integer> implements java.io.Closeable", java);
		Assert.Contains("public final int Get(HashMap<String, Integer> d, int n)", java);
		Assert.Contains("return Get(new HashMap<String, Integer>(), n);", java);
		// The abstract method with the optional parameter s = "x" yields two abstract overloads:
		// this one without the parameter, and the next one with it.
		Assert.Contains("\tpublic abstract int F();", java);
		Assert.Contains("\tpublic abstract int F(String s);", java);
	}

	[Fact]
	public void ExtensionCallsNameTheirClassAndCollectionInitializersBecomeJava()
	{
		string java = Convert("using System.Collections.Generic;\nnamespace App\n{\n    public static class Ext\n    {\n        public static string Twice(this string s, int n) { return s + n; }\n    }\n    public class A\n    {\n        private static Dictionary<int, string> map = new Dictionary<int, string> { { 1, \"a\" } };\n        public string M(string label)\n        {\n            List<int> evens = new List<int> { 2, 4 };\n            return label.Twice(2);\n        }\n    }\n}");

		// The extension call becomes a static call on Ext, with the receiver label moved into the
		// first argument.
		Assert.Contains("return Ext.Twice(label, 2);", java);
		Assert.Contains("ArrayList<Integer> evens = new ArrayList<Integer>(Arrays.asList(new Integer[] {2, 4}));", java);
		// The dictionary initializer leaves the field with an empty HashMap, and its entry becomes
		// a separate put. Where the put is placed is not checked.
		Assert.Contains("private static HashMap<Integer, String> map = new HashMap<Integer, String>();", java);
		Assert.Contains("map.put(1, \"a\");", java);

		string removed = Convert("using System.Collections.Generic;\npublic class B\n{\n    public void M(List<int> list, int n)\n    {\n        list.RemoveRange(1, 2);\n        list.RemoveRange(n, 3);\n    }\n}");
		// RemoveRange(index, count) becomes subList(index, index + count).clear(). With 1 and 2
		// the end is folded to 3. With n and 3 it is written as 3 + n.
		Assert.Contains("list.subList(1, 3).clear();", removed);
		Assert.Contains("list.subList(n, 3 + n).clear();", removed);
	}

	[Fact]
	public void InterpolationAsCharIndexAndOutArgumentsBecomeJava()
	{
		string java = Convert("namespace Zoo\n{\n    public class Dog { }\n    public class A\n    {\n        private string name;\n        public char F(string text, object o)\n        {\n            string s = $\"{name} has {text.Length}\";\n            string t = $\"a {name}\" + string.Join(\",\", new[] { \"q\" });\n            Dog d = o as Dog;\n            int parsed;\n            if (int.TryParse(text, out parsed))\n                s = s + parsed;\n            else if (int.TryParse(s, out parsed))\n                s = s + parsed;\n            s = string.Format(\"{0:D3} {1:f2}\", parsed, 1.5);\n            bool rooted = System.IO.Path.IsPathRooted(text);\n            return text[0];\n        }\n    }\n}").Replace("\r", "");

		// Each interpolation hole becomes a numbered argument in order, so {name} gives %1$s and
		// {text.Length} gives %2$s.
		Assert.Contains("String s = String.format(\"%1$s has %2$s\", name, text.length());", java);
		Assert.Contains("String t = String.format(\"a %1$s\", name) + tangible.StringHelper.join(\",\", new String[] {\"q\"});", java);
		// The as cast keeps o in tempVar so it is read once, then yields tempVar when it passes
		// instanceof and null otherwise.
		Assert.Contains("\t\tObject tempVar = o;\n\t\tDog d = (Dog)((tempVar instanceof Dog) ? tempVar : null);", java);
		// The out argument is wrapped in a RefObject before the call. Its argValue is copied back
		// into parsed at the start of the if body.
		Assert.Contains("\t\tif (tangible.TryParseHelper.tryParseInt(text, tempRef_parsed))\n\t\t{\n\t\t\tparsed = tempRef_parsed.argValue;\n", java);
		// The else if splits into an else block, because the second wrapper, tempRef_parsed2, has
		// to be declared before its own if.
		Assert.Contains("\t\telse\n\t\t{\n\t\t\ttangible.RefObject<Integer> tempRef_parsed2 = new tangible.RefObject<Integer>(parsed);\n\t\t\tif (tangible.TryParseHelper.tryParseInt(s, tempRef_parsed2))\n", java);
		Assert.Contains("return text.charAt(0);", java);
		// Each format index gains one in Java, and D3 becomes 03d while f2 becomes .2f. So {0:D3}
		// gives %1$03d and {1:f2} gives %2$.2f.
		Assert.Contains("s = String.format(\"%1$03d %2$.2f\", parsed, 1.5);", java);
		Assert.Contains("boolean rooted = java.nio.file.Paths.get(text).getRoot() != null;", java);

		string formatted = Convert("public class A { public void F(System.Text.StringBuilder sb, int n, double d) { sb.AppendFormat(\"{0:D3} {1:F2}\", n, d); } }");
		// AppendFormat becomes append around String.format. The upper-case F2 gives the same .2f
		// as f2 does above.
		Assert.Contains("sb.append(String.format(\"%1$03d %2$.2f\", n, d));", formatted);

		string path = Convert("public class B\n{\n    private string p = @\"C:\\new\\table\";\n}");
		// The verbatim string's single backslashes are doubled in the Java literal.
		Assert.Contains("private String p = \"C:\\\\new\\\\table\";", path);
	}

	[Fact]
	public void BlockLambdasRectangularArraysAndLocalConstantsBecomeJava()
	{
		string java = Convert("using System;\nnamespace App\n{\n    public class A\n    {\n        public void Go(int n)\n        {\n            const int limit = 5;\n            Action<int> print = x =>\n            {\n                Console.WriteLine(x);\n            };\n            int[,] grid = new int[n, 3];\n            grid[1, 2] = limit;\n            string[] names = new string[2]\n            { \"a\", \"b\" };\n            int[,] pairs = new int[2, 1] { { 1 }, { 2 } };\n            int[][] jagged = new int[2][] { new int[1] { 1 }, new int[] { 2 } };\n            Array.ForEach(names, s =>\n            {\n                print(1);\n            });\n        }\n    }\n}").Replace("\r", "");

		Assert.Contains("\t\tfinal int limit = 5;", java);
		Assert.Contains("\t\ttangible.Action1Param<Integer> print = x ->\n\t\t{\n\t\t\tSystem.out.println(x);\n\t\t};", java);
		// A rectangular array becomes an array of arrays, so both the creation and the index
		// grid[1, 2] split into one bracket per dimension.
		Assert.Contains("int[][] grid = new int[n][3];", java);
		Assert.Contains("grid[1][2] = limit;", java);
		// A sized array with an initializer loses its size in Java, and the initializer on the
		// next line joins the declaration.
		Assert.Contains("String[] names = new String[] {\"a\", \"b\"};", java);
		Assert.Contains("int[][] pairs = new int[][]", java);
		Assert.Contains("int[][] jagged = new int[][]", java);
		Assert.Contains("new int[] {1},", java);
		// A delegate call inside a block lambda also becomes invoke, even one nested in another
		// call's argument.
		Assert.Contains("\t\t{\n\t\t\tprint.invoke(1);\n\t\t});", java);
	}

	[Fact]
	public void ExpressionBodiedPropertiesAndMethodsBecomeGettersAndBlocks()
	{
		string java = Convert("using System.Collections.Generic;\npublic class Bag\n{\n    private List<int> values = new List<int>();\n    public int Count => values.Count;\n    public int Twice(int x) => x * 2;\n    public int Use(Bag other) => other.Count;\n}").Replace("\r", "");

		// An expression-bodied property becomes a getter with a block that returns the expression.
		// values.Count becomes size().
		Assert.Contains("\tpublic final int getCount()\n\t{\n\t\treturn values.size();\n\t}", java);
		Assert.Contains("\tpublic final int Twice(int x)\n\t{\n\t\treturn x * 2;\n\t}", java);
		Assert.Contains("return other.getCount();", java);
	}

	[Fact]
	public void ExpressionBodiesOfConstructorsVoidMethodsAndThrowsAreStatementsAndLambdaFieldsStayFields()
	{
		string java = Convert("using System;\nnamespace App\n{\n    public class A\n    {\n        private int n;\n        private Func<int, int> twice = x => x * 2;\n        public A(int m) => n = m;\n        public void Set(int m) => n = m;\n        public int Fail() => throw new Exception();\n        public int this[int i] => i + n;\n    }\n}").Replace("\r", "");

		// A field holding a lambda stays a field; it is not turned into a method the way
		// expression-bodied members are.
		Assert.Contains("\tprivate tangible.Func1Param<Integer, Integer> twice = x -> x * 2;", java);
		Assert.Contains("\tpublic A(int m)\n\t{\n\t\tn = m;\n\t}", java);
		Assert.Contains("\tpublic final void Set(int m)\n\t{\n\t\tn = m;\n\t}", java);
		// An expression-bodied throw becomes a throw statement, and Exception maps to
		// RuntimeException.
		Assert.Contains("\tpublic final int Fail()\n\t{\n\t\tthrow new RuntimeException();\n\t}", java);
		Assert.Contains("\tpublic final int getItem(int i)\n\t{\n\t\treturn i + n;\n\t}", java);
	}

	[Fact]
	public void ExpressionBodiedAccessorsGetTheBodiesOfTheirLongForm()
	{
		string java = Convert("public class P\n{\n    private string name;\n    public string Name\n    {\n        get => name;\n        private set => name = value;\n    }\n    public string Title { get => name; set => name = value; }\n    public void Use(P other) { other.Title = Name; }\n}").Replace("\r", "");

		// The private setter is written without final, while the public getter keeps it.
		Assert.Contains("\tpublic final String getName()\n\t{\n\t\treturn name;\n\t}\n\tprivate void setName(String value)\n\t{\n\t\tname = value;\n\t}", java);
		Assert.Contains("\tpublic final String getTitle()\n\t{\n\t\treturn name;\n\t}\n\tpublic final void setTitle(String value)\n\t{\n\t\tname = value;\n\t}", java);
		Assert.Contains("other.setTitle(getName());", java);
	}

	[Fact]
	public void UsesOfADeclaredOperatorCallItsMethod()
	{
		string java = Convert("public class V\n{\n    public static V operator +(V a, V b) { return null; }\n    public static bool operator ==(V a, V b) { return true; }\n    public void M(V x, V y)\n    {\n        x = x + y;\n        bool b = x == y;\n    }\n}");

		// Uses of a declared operator become static calls on the declaring type, named OpAddition
		// for + and OpEquality for ==.
		Assert.Contains("x = V.OpAddition(x, y);", java);
		Assert.Contains("boolean b = V.OpEquality(x, y);", java);
	}

	[Fact]
	public void AStructBecomesAClassThatIsCopiedByClone()
	{
		string java = Convert("namespace App\n{\n    public struct Seg\n    {\n        public int A;\n    }\n    public class User\n    {\n        public void Run(Seg s)\n        {\n            Seg t = s;\n            Run(t);\n        }\n    }\n}").Replace("\r", "");

		Assert.Contains("public final class Seg", java);
		// clone copies each field into a new instance, one assignment per field.
		Assert.Contains("\tpublic Seg clone()\n\t{\n\t\tSeg varCopy = new Seg();\n\n\t\tvarCopy.A = this.A;\n\n\t\treturn varCopy;\n\t}", java);
		// Assigning a struct value and passing it as an argument both clone it, so the two names
		// never share one object.
		Assert.Contains("Seg t = s.clone();", java);
		Assert.Contains("Run(t.clone());", java);
	}

	[Fact]
	public void OnlyStructsAndOutArgumentsAreGivenAValueWhereTheDeclarationHasNone()
	{
		string java = Convert("public struct Seg { public int A; }\npublic class User\n{\n    private int count;\n    private Seg s;\n    public void Run()\n    {\n        int i;\n        int n;\n        int.TryParse(\"1\", out n);\n    }\n}");

		Assert.Contains("private int count;", java);
		// Only the struct field gets a created value; the int field count is left uninitialised.
		Assert.Contains("private Seg s = new Seg();", java);
		Assert.Contains("int i;", java);
		// n gets 0 because it is passed as out, while i, which is never passed as out, stays
		// uninitialised.
		Assert.Contains("int n = 0;", java);
	}

	[Fact]
	public void AConversionSeesNoTypesOfTheOneBefore()
	{
		// The first conversion declares a Box with an indexer, and the second declares a Box
		// without one.
		Convert("public class Box { public int this[int i] { get { return i; } set { } } }");
		string java = Convert("public class Box { public int Item(int i) { return i; } }\npublic class User { public void Run(Box b) { int v = b[1]; } }");

		// b[1] stays as written, which shows the indexer from the previous conversion was not
		// kept.
		Assert.Contains("int v = b[1];", java);
	}

	[Fact]
	public void SingleStatementBranchesAndLoopsGetBracesAndTheNamespaceBraceGoes()
	{
		string java = Convert("namespace App\n{\n    public class A\n    {\n        public int M(int x)\n        {\n            if (x == 1)\n                x = 2;\n            else\n                x = 3;\n            do\n                x++;\n            while (x < 10);\n            using (var w = new System.IO.StringWriter())\n            {\n            }\n            for (int i = 0; i < 3; i++)\n                if (x == 1)\n                    x = 2;\n                else\n                {\n                    x = 3;\n                    x = 4;\n                }\n            return x;\n        }\n    }\n}").Replace("\r", "");

		Assert.Contains("\t\tif (x == 1)\n\t\t{\n\t\t\tx = 2;\n\t\t}\n\t\telse\n\t\t{\n\t\t\tx = 3;\n\t\t}\n", java);
		// The do body gets braces, and while moves onto the line of the closing brace.
		Assert.Contains("\t\tdo\n\t\t{\n\t\t\tx++;\n\t\t} while (x < 10);\n", java);
		// using becomes try-with-resources, and var takes the type named after new.
		Assert.Contains("try (System.IO.StringWriter w = new System.IO.StringWriter())", java);
		Assert.Contains("\t\t\telse\n\t\t\t{\n\t\t\t\tx = 3;\n\t\t\t\tx = 4;\n\t\t\t}\n\t\t}\n", java);
		// The output ends with the class's closing brace and no namespace brace after it.
		Assert.EndsWith("\treturn x;\n\t}\n}", java.TrimEnd());
	}

	[Fact]
	public void DocCommentsBecomeJavadocAndKeywordNamesAreEscaped()
	{
		string java = Convert("namespace App\n{\n    public class A\n    {\n        /// <summary>Adds.</summary>\n        /// <param name=\"x\">the x</param>\n        public int Add(int x) { return x + @class; }\n        public int @class;\n        public string s = \"a@b\";\n    }\n}").Replace("\r", "");

		// The summary and param tags become one Javadoc block. The next check confirms no marker
		// text is left behind.
		Assert.Contains("\t/** Adds.\n\t @param x the x\n\t*/\n\tpublic final int Add(int x)", java);
		Assert.DoesNotContain("Tangible_doc_comment", java);
		// The escaped name @class becomes _class both where it is declared and where it is used,
		// while the @ inside the string literal stays.
		Assert.Contains("return x + _class;", java);
		Assert.Contains("public int _class;", java);
		Assert.Contains("\"a@b\"", java);
	}

	[Fact]
	public void ASnippetOfStatementsOnlyIsConvertedAsStatements()
	{
		string java = Convert("int total = 0;\nfor (int i = 0; i < 10; i++)\n{\n    total += i;\n}\nConsole.WriteLine(total);");

		Assert.Contains("System.out.println(total);", java);
		// Input with no type declaration is converted as plain statements, and no class is wrapped
		// around them.
		Assert.DoesNotContain("class", java);
	}

	[Fact]
	public void EmptyInputGivesEmptyOutput()
	{
		// Trim allows for whitespace in the output; any other text fails the test.
		Assert.Equal("", Convert("").Trim());
	}
}
