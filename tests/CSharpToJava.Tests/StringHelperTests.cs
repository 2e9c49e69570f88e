/*
 * Each test calls one string helper directly on a short literal and compares the exact text or
 * index it returns, with no window or settings involved. As the ReplaceWord cases vary them, its
 * fourth argument chooses all matches over the first only. The fifth drops the word-boundary check
 * and the sixth makes the match case-sensitive.
 */
using Xunit;

/// <summary>
/// The code-aware string helpers the conversion passes rest on (StringFunctions, StringExtensions and
/// the ordinal LorriVik.ExtensionMethods), as the converter calls them on C# source.
/// </summary>
public class StringHelperTests
{
	[Fact]
	public void ReplaceWordLeavesStringAndCharLiteralsAlone()
	{
		string code = "x = Foo + \"Foo\" + 'F' + Foo;";
		StringFunctions.ReplaceWord(ref code, "Foo", "Bar", true, false, true);
		// The quoted "Foo" and the char literal 'F' are left unchanged; only the two bare words
		// are replaced.
		Assert.Equal("x = Bar + \"Foo\" + 'F' + Bar;", code);
	}

	[Fact]
	public void ReplaceWordMatchesWholeWordsUnlessTheBoundaryIsIgnored()
	{
		string whole = "Foo FooBar";
		StringFunctions.ReplaceWord(ref whole, "Foo", "X", true, false, true);
		Assert.Equal("X FooBar", whole);

		string anywhere = "Foo FooBar";
		StringFunctions.ReplaceWord(ref anywhere, "Foo", "X", true, true, true);
		Assert.Equal("X XBar", anywhere);
	}

	[Fact]
	public void ReplaceWordHonoursTheCaseAndReplaceAllOptions()
	{
		string exact = "foo Foo FOO";
		StringFunctions.ReplaceWord(ref exact, "Foo", "X", true, false, true);
		Assert.Equal("foo X FOO", exact);

		string anyCase = "foo Foo FOO";
		StringFunctions.ReplaceWord(ref anyCase, "Foo", "X", true, false, false);
		Assert.Equal("X X X", anyCase);

		string first = "a + a";
		StringFunctions.ReplaceWord(ref first, "a", "b", false, false, true);
		Assert.Equal("b + a", first);
	}

	[Fact]
	public void ReplaceUnqualifiedWordSkipsMemberAccess()
	{
		string code = "Foo.Foo + a.Foo";
		StringFunctions.ReplaceUnqualifiedWord(ref code, "Foo", "X", true, false, true);
		// Only the first Foo is replaced; the Foo after "Foo." and the one after "a." follow a dot
		// and stay.
		Assert.Equal("X.Foo + a.Foo", code);
	}

	[Fact]
	public void LineCommentsAndLiteralsAreRecognised()
	{
		string code = "a = b; // b \"c\"";
		// The first b is at index 4, before the "//"; the last is inside the comment.
		Assert.False(StringFunctions.IsInLineComment(code, code.IndexOf('b')));
		Assert.True(StringFunctions.IsInLineComment(code, code.LastIndexOf('b')));
		// Quotes inside a line comment still count as a string literal for IsInStringLiteral.
		Assert.True(StringFunctions.IsInStringLiteral(code, code.IndexOf('c')));
		// Index 5 is the c between the quotes of 'c'.
		Assert.True(StringFunctions.IsInCharLiteral("x = 'c';", 5));
		Assert.True(StringHelper.IsCharLiteral("'\\x41'"));
	}

	[Fact]
	public void ReplaceAtReplacesARange()
	{
		string text = "abcdef";
		// Three characters from index 1 ("bcd") are replaced by "XY", giving "aXYef".
		StringFunctions.ReplaceAt(ref text, 1, 3, "XY");
		Assert.Equal("aXYef", text);
	}

	[Fact]
	public void SplitOutsideGroupsKeepsBracketsAndLiteralsWhole()
	{
		// The split happens only at commas at the top level, and each piece keeps its leading
		// space.
		Assert.Equal(new[] { "f(a, b)", " c[1, 2]", " \"x, y\"", " {p, q}" }, StringFunctions.SplitOutsideGroups("f(a, b), c[1, 2], \"x, y\", {p, q}", ','));
		// The angle-aware variant also keeps the comma inside <K, V> in one piece.
		Assert.Equal(new[] { "Dictionary<K, V> d", " int x" }, StringFunctions.SplitOutsideGroupsAndAngles("Dictionary<K, V> d, int x", ','));
		Assert.Equal(new[] { "single" }, StringFunctions.SplitOutsideGroups("single", ','));
	}

	[Fact]
	public void FindClosingBracketMatchesEachKind()
	{
		Assert.Equal(7, StringFunctions.FindClosingBracket("a(b(c)d)e", 1, BracketType.Round));
		Assert.Equal(5, StringFunctions.FindClosingBracket("[x[y]]", 0, BracketType.Square));
		Assert.Equal(5, StringFunctions.FindClosingBracket("{ {} }", 0, BracketType.Curly));
		Assert.Equal(5, StringFunctions.FindClosingBracket("<A<B>>", 0, BracketType.Angle));
		// The ")" inside the string literal at index 3 is skipped, so the match is the closing
		// bracket at index 8.
		Assert.Equal(8, StringFunctions.FindClosingBracket("f(\")\", x)", 1, BracketType.Round));
		// An unclosed bracket yields -1.
		Assert.Equal(-1, StringFunctions.FindClosingBracket("f(x", 1, BracketType.Round));
	}

	[Fact]
	public void FindOpeningBracketMatchesEachKindBackwards()
	{
		Assert.Equal(1, StringFunctions.FindOpeningBracket("a(b(c)d)e", 7, BracketType.Round));
		Assert.Equal(0, StringFunctions.FindOpeningBracket("[x[y]]", 5, BracketType.Square));
		Assert.Equal(0, StringFunctions.FindOpeningBracket("{ {} }", 5, BracketType.Curly));
		Assert.Equal(0, StringFunctions.FindOpeningBracket("<A<B>>", 5, BracketType.Angle));
	}

	[Fact]
	public void BracketContentsAndGenericLists()
	{
		Assert.Equal("a, (b)", StringFunctions.GetBracketContents("f(a, (b))", 1, BracketType.Round));
		// Both ends are exclusive: index 1 is "(" and index 6 is ")", leaving "a, b".
		Assert.Equal("a, b", StringExtensions.SubstringInBetween("f(a, b)", 1, 6));
		Assert.Equal(5, StringExtensions.FindMatchingCloseParenthesis("(a(b))c", 0));
		// The outer "<" at 4 is closed by the second ">" at index 21; the inner generic closes at
		// 20.
		Assert.Equal(21, StringFunctions.FindGenericClosing("List<Dictionary<K, V>> x", 4));
		Assert.Equal(4, StringFunctions.FindGenericOpening("List<Dictionary<K, V>> x", 21));
	}

	[Fact]
	public void IndexOfWordFindsTextOutsideLiterals()
	{
		// The quoted x at index 5 is skipped, so the bare x at 10 is found.
		Assert.Equal(10, StringFunctions.IndexOfWord("s = \"x\" + x;", "x", 0, false, true));
		Assert.Equal(-1, StringFunctions.IndexOfWord("s = \"x\";", "x", 0, false, true));
		// The x at 2 follows "a." and is passed over, so the result is 6.
		Assert.Equal(6, StringFunctions.IndexOfUnqualifiedWord("a.x + x", "x", 0, false, true));
		Assert.Equal(-1, StringFunctions.IndexOfWord("xy", "x", 0, false, true));
	}

	[Fact]
	public void OrdinalHelpersReturnMinusOneOrFalseOnShortInput()
	{
		// A start index past the end of "abc" gives -1.
		Assert.Equal(-1, LorriVik.ExtensionMethods.IndexOf("abc", "c", 5));
		// "abcabc" has c at 2 and 5, and a search from 3 finds 5.
		Assert.Equal(5, LorriVik.ExtensionMethods.IndexOf("abcabc", 'c', 3));
		Assert.False(LorriVik.ExtensionMethods.StartsWith("", 'x'));
		Assert.True(LorriVik.ExtensionMethods.EndsWith("abc", "bc"));
		// Inner spaces are removed as well as the outer ones.
		Assert.Equal("ab", LorriVik.ExtensionMethods.StripSpaces(" a b "));
	}
}
