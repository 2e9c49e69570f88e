using System.Collections.Generic;
using System.Text;

/// <summary>
/// How a rule rewrites the code. Names are matched as whole words, case-sensitively, outside
/// string and char literals and line comments; a method or constructor rule applies only to calls
/// with exactly ctorOverloadArgCount arguments, and a field rule only where no call follows.
/// </summary>
internal partial class ReplacementItem
{
	/// <summary>
	/// A constructor rule: "new className(...)" becomes replaceWith followed by the same arguments,
	/// so "new Foo(a)" with "Bar.create" gives "Bar.create(a)".
	/// </summary>
	internal void Qualify(ref string csCode, string className)
	{
		int index = -1;
		while ((index = IndexOfCode(csCode, className, index + 1)) > -1)
		{
			if (StringFunctions.IsPrecededByMemberAccess(csCode, index))
			{
				continue;
			}

			string before = csCode.Substring(0, index).TrimEnd();
			if (!StringFunctions.EndsWithWord(before, "new", false, CSharpToJavaContext.Case_Sensitive))
			{
				continue;
			}

			int afterName = index + className.Length;
			if (CountArguments(csCode, afterName) != ctorOverloadArgCount)
			{
				continue;
			}

			int newIndex = before.Length - "new".Length;
			StringFunctions.ReplaceAt(ref csCode, newIndex, afterName - newIndex, replaceWith);
			index = newIndex + replaceWith.Length - 1;
		}
	}

	/// <summary>
	/// A static rule: "className.original" is rewritten from position on, and so is the class's
	/// short name where its namespace is one of namespaces. A qualified replaceWith takes the
	/// place of the whole reference ("Foo.Bar" with "Util.baz" gives "Util.baz"); a plain name
	/// replaces only the member ("Foo.Bar" with "baz" gives "Foo.baz").
	/// </summary>
	internal void ReplaceStatic(ref string csCode, string className, List<string> namespaces, int position, CodeOrigin origin)
	{
		ReplaceStaticReference(ref csCode, className, position);

		int dotIndex = className.LastIndexOf('.');
		if (dotIndex > -1 && namespaces != null && namespaces.Contains(className.Substring(0, dotIndex)))
		{
			ReplaceStaticReference(ref csCode, className.Substring(dotIndex + 1), position);
		}
	}

	private void ReplaceStaticReference(ref string csCode, string qualifier, int position)
	{
		string reference = qualifier + "." + original;
		string replacement = replaceWith.IndexOf('.') > -1 ? replaceWith : qualifier + "." + replaceWith;

		int index = (position > 0 ? position : 0) - 1;
		while ((index = IndexOfCode(csCode, reference, index + 1)) > -1)
		{
			if (StringFunctions.IsPrecededByMemberAccess(csCode, index) || !MatchesUse(csCode, index + reference.Length))
			{
				continue;
			}

			StringFunctions.ReplaceAt(ref csCode, index, reference.Length, replacement);
			index += replacement.Length - 1;
		}
	}

	/// <summary>
	/// An instance rule: the instance expression entireMemberName stands from methodLoc to
	/// openParenLoc, and ".original" must follow it. replaceWith takes the member's place
	/// ("x.Count" with "size()" gives "x.size()"), or, where it holds the word "instance", the
	/// place of the instance and the member, with the instance put in for that word ("s.IsEmpty"
	/// with "StringHelper.isEmpty(instance)" gives "StringHelper.isEmpty(s)"); openParenLoc then
	/// moves to the end of the new text. Returns true when the code was rewritten.
	/// </summary>
	internal bool Replace(ref string csCode, string entireMemberName, ref int methodLoc, ref int openParenLoc, List<string> argList, ref int argsBeforeLoc, StringBuilder collection, List<AbstractMemberModel> members)
	{
		string member = "." + original;
		if (openParenLoc < 0 || openParenLoc + member.Length > csCode.Length || string.CompareOrdinal(csCode, openParenLoc, member, 0, member.Length) != 0)
		{
			return false;
		}

		int afterName = openParenLoc + member.Length;
		if (!StringFunctions.IsWholeWord(csCode, original, openParenLoc + 1) || !MatchesUse(csCode, afterName))
		{
			return false;
		}

		if (StringFunctions.IndexOfWord(replaceWith, CSharpToJavaContext.Instance_Name, 0, false, CSharpToJavaContext.Case_Sensitive) > -1)
		{
			string replacement = replaceWith;
			StringFunctions.ReplaceWord(ref replacement, CSharpToJavaContext.Instance_Name, entireMemberName, true, false, CSharpToJavaContext.Case_Sensitive);
			StringFunctions.ReplaceAt(ref csCode, methodLoc, afterName - methodLoc, replacement);
			openParenLoc = methodLoc + replacement.Length;
		}
		else
		{
			StringFunctions.ReplaceAt(ref csCode, openParenLoc + 1, original.Length, replaceWith);
		}

		return true;
	}

	/// <summary>
	/// A method rule needs a call with the rule's argument count right after the name; a field
	/// rule needs no call there.
	/// </summary>
	private bool MatchesUse(string code, int afterName)
	{
		if (staticMethodReplacement)
		{
			return CountArguments(code, afterName) == ctorOverloadArgCount;
		}

		return StringFunctions.NextNonWhitespaceChar(code, afterName) != '(';
	}

	/// <summary>
	/// Counts the arguments of the call whose '(' follows afterName, after whitespace and any
	/// type arguments; -1 when no complete argument list follows.
	/// </summary>
	private static int CountArguments(string code, int afterName)
	{
		int index = afterName;
		while (index < code.Length && char.IsWhiteSpace(code[index]))
		{
			index++;
		}

		if (index < code.Length && code[index] == '<')
		{
			int closing = StringFunctions.FindGenericClosing(code, index);
			if (closing == -1)
			{
				return -1;
			}
			index = closing + 1;
			while (index < code.Length && char.IsWhiteSpace(code[index]))
			{
				index++;
			}
		}

		if (index >= code.Length || code[index] != '(')
		{
			return -1;
		}

		int closingParen = StringFunctions.FindClosingBracket(code, index, BracketType.Round);
		if (closingParen == -1)
		{
			return -1;
		}

		string arguments = code.Substring(index + 1, closingParen - index - 1).Trim();
		if (arguments.Length == 0)
		{
			return 0;
		}
		return StringFunctions.SplitOutsideGroups(arguments, ',').Length;
	}

	/// <summary>
	/// The next whole-word match of word from startIndex that lies outside literals and line
	/// comments, or -1.
	/// </summary>
	private static int IndexOfCode(string code, string word, int startIndex)
	{
		int index = startIndex - 1;
		while ((index = StringFunctions.IndexOfWord(code, word, index + 1, false, CSharpToJavaContext.Case_Sensitive)) > -1)
		{
			if (!StringFunctions.IsInLineComment(code, index))
			{
				return index;
			}
		}
		return -1;
	}
}
