/*
 * Calls the single steps of the expression conversion directly on one C# line each and checks the
 * rewritten line. The steps are member and method renaming, property setters, type names, cast
 * functions and TryParse calls. Most steps take the line by ref and a start index into it, and a
 * step that does not apply leaves the line unchanged.
 */
using Xunit;

/// <summary>
/// The member-replacement primitives and type-name steps the expression conversion rests on, as
/// the converter calls them on a C# line.
/// </summary>
public class ExpressionTests
{
	[Fact]
	public void AStringLengthBecomesALengthCall()
	{
		string line = "int n = s.Length;";
		// The index of the '.' before the member is the start position, so only the member
		// following that dot is looked at.
		MemberReplacer.ReplaceMember(ref line, line.IndexOf('.'), "Length", "length()");
		Assert.Equal("int n = s.length();", line);
	}

	[Fact]
	public void SubstringIsRenamedOnlyWhenItsArgumentCountMatches()
	{
		string line = "t = s.Substring(1, 2);";
		// The last argument is the expected argument count. The call has two arguments, so asking
		// for 1 returns false and leaves the line untouched, while 2 renames it.
		Assert.False(MemberReplacer.ReplaceMethod(ref line, line.IndexOf('.'), "Substring", "substring", 1));
		Assert.Equal("t = s.Substring(1, 2);", line);
		Assert.True(MemberReplacer.ReplaceMethod(ref line, line.IndexOf('.'), "Substring", "substring", 2));
		Assert.Equal("t = s.substring(1, 2);", line);
	}

	[Fact]
	public void IndexOfBecomesIndexOf()
	{
		string line = "i = s.IndexOf(\"x\");";
		MemberReplacement.ReplaceMethodCall(ref line, line.IndexOf('.'), "IndexOf", "indexOf");
		Assert.Equal("i = s.indexOf(\"x\");", line);
	}

	[Fact]
	public void AListCountBecomesSize()
	{
		string line = "n = items.Count;";
		MemberReplacer.ReplaceMember(ref line, line.IndexOf('.'), "Count", "size()");
		Assert.Equal("n = items.size();", line);
	}

	[Fact]
	public void AnAssignedPropertyBecomesASetterCall()
	{
		string line = "sb.Capacity = 10;";
		string value, assignmentOperator;
		// 3 is where "Capacity" starts, since "sb." is three characters long. The value and
		// operator found here are passed back in to build the setter call "ensureCapacity(10)".
		Assert.True(MemberReplacer.TryGetPropertyAssignment(line, "Capacity", 3, out value, out assignmentOperator));
		MemberReplacer.ConvertPropertyAssignment(ref line, "Capacity", 3, assignmentOperator, value, "ensureCapacity");
		Assert.Equal("sb.ensureCapacity(10);", line);
	}

	[Fact]
	public void ADictionaryTypeNameBeforeItsTypeArgumentsBecomesHashMap()
	{
		string line = "Dictionary<string, int> d;";
		// Only the type name is replaced. The type arguments stay as written, "string, int"
		// included.
		ConversionUtility.ConvertToWholeWordValue(ref line, 0, "Dictionary", "java.util.HashMap");
		Assert.Equal("java.util.HashMap<string, int> d;", line);
	}

	[Fact]
	public void ACastFunctionBecomesACast()
	{
		string line = "c = Convert.ToChar(x);";
		// The function name and its parentheses give way to a cast: "Convert.ToChar(x)" becomes
		// "(char)x".
		_g959.Copyright_LorriVik_g985(ref line, "Convert.ToChar", "char");
		Assert.Equal("c = (char)x;", line);
	}

	[Fact]
	public void TryParseWithAnOutArgumentGoesToTheHelperClass()
	{
		string line = "ok = int.TryParse(s, out n);";
		MemberConverter.ConvertOutParameters(ref line);
		// Only "int.TryParse" is replaced, with the helper class's package, class name and
		// tryParseInt. The arguments, "out n" included, are left as they were.
		Assert.Equal("ok = " + JavaTargetHelperClasses.HelperClassPackageName + "." + JavaTargetHelperClasses.CSharpToJavaTryParseHelperClassName + ".tryParseInt(s, out n);", line);
	}
}
