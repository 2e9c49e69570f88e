/*
 * Helpers that rewrite C# source text toward Java while it is being converted. One helper appends
 * a Java clone() method that copies the current class's instance fields. Others insert narrowing
 * casts on int arguments, map collection and framework interface names to scope flags, and turn
 * `Guid(string)` into `java.util.UUID.fromString`. Two helpers turn `Thread` and `ThreadStart`
 * constructions into an anonymous class with `run()` or into the bare argument. The line-rewriting
 * helpers edit the current line through `ref` and, when a construct spans lines, also edit and
 * insert into the shared `lines` list at and after `lineIndex`.
 */
using System;
using System.Collections.Generic;
using System.Text;

internal static partial class Tangible_CsToJavaConverter
{
	/// <summary>
	/// Writes nothing unless `CurrentClass` has at least one non-static field not named this, base
	/// or super. Otherwise it appends a public clone() that builds a copy with the no-argument
	/// constructor, assigns each such field, and returns the copy. Members sit one `Indent` deeper
	/// than `indent`, and the body sits two deeper.
	/// </summary>
	internal static void appendCloneMethod(string className, StringBuilder output, string indent)
	{
		List<FieldDescriptor> fields = CurrentClass.Fields;
		if (fields != null)
		{
			// This first pass only checks whether any field would be copied, so a class with
			// nothing to copy gets no empty clone(). Its filter must match the one in the copy
			// loop below.
			bool hasInstanceFields = false;
			for (var enumerator = fields.GetEnumerator(); enumerator.MoveNext();)
			{
				var field = enumerator.Current;
				if (!field.IsStatic && field.Name != "this" && field.Name != "base" && field.Name != "super")
				{
					hasInstanceFields = true;
					break;
				}
			}
			if (!hasInstanceFields)
			{
				return;
			}
			output.Append(Tangible_Text.NewLine + Tangible_Text.NewLine + indent + Tangible_Tokenization.Indent + "public " + className + " clone()");
			output.Append(Tangible_Text.NewLine + indent + Tangible_Tokenization.Indent + "{");
			{
				string bodyIndent = indent + Tangible_Tokenization.Indent + Tangible_Tokenization.Indent;
				output.Append(Tangible_Text.NewLine + bodyIndent + className + " varCopy = new " + className + "();");
				output.Append(Tangible_Text.NewLine);
				for (var enumerator = fields.GetEnumerator(); enumerator.MoveNext();)
				{
					var field = enumerator.Current;
					if (!field.IsStatic && field.Name != "this" && field.Name != "base" && field.Name != "super")
					{
						// A field `items` whose type is cloneable becomes `varCopy.items =
						// this.items.clone();`. Any other field is copied by plain assignment.
						output.Append(Tangible_Text.NewLine + bodyIndent + "varCopy." + field.Name + " = this." + field.Name + (field.FieldType.IsCloneable ? ".clone()" : "") + ";");
					}
				}
				output.Append(Tangible_Text.NewLine);
				output.Append(Tangible_Text.NewLine + bodyIndent + "return varCopy;");
				output.Append(Tangible_Text.NewLine + indent + Tangible_Tokenization.Indent + "}");
			}
		}
	}
	/// <summary>
	/// Acts only for Byte, SByte, UnsignedShort and Short targets. It uses the first '(' at or
	/// after `startIndex`, and only when its matching ')' sits just before `endIndex` and the
	/// argument is inferred as int. `endIndex` grows by every inserted length so it still points
	/// just past the same ')'.
	/// </summary>
	internal static void castIntArgument(ref string line, TypeDescriptor targetType, int startIndex, ref int endIndex)
	{
		if (targetType.Kind == BasicType.Byte || targetType.Kind == BasicType.SByte || targetType.Kind == BasicType.UnsignedShort || targetType.Kind == BasicType.Short)
		{
			int openParen = line.IndexOf('(', startIndex);
			if (openParen > -1)
			{
				int closeParen = Tangible_InParens.FindClosing(line, openParen, InParens.Round);
				if (closeParen > -1 && closeParen + 1 == endIndex)
				{
					string argument = Tangible_InParens.Between(line, openParen, closeParen).Trim();
					if (argument.Length > 0)
					{
						BasicType argumentType = TypeResolver.InferType(argument);
						if (argumentType == BasicType.Int)
						{
							// For example, with a Short target, `f(a + b)` first becomes `f((a +
							// b))` if the argument needs parentheses (endIndex +2). It then
							// becomes `f((short)(a + b))` (endIndex +7).
							bool needsParentheses = CodeLines.NeedsParentheses(argument);
							if (needsParentheses)
							{
								// The ')' is inserted before the '(' because inserting at
								// openParen + 1 first would shift `closeParen` by one.
								line = line.Insert(closeParen, ")");
								line = line.Insert(openParen + 1, "(");
								endIndex = endIndex + 2;
							}
							// Byte and SByte both receive "(sbyte)", and UnsignedShort and Short
							// both receive "(short)".
							if (targetType.Kind == BasicType.Byte || targetType.Kind == BasicType.SByte)
							{
								line = line.Insert(openParen + 1, "(sbyte)");
								endIndex = endIndex + "(sbyte)".Length;
								return;
							}
							if (targetType.Kind == BasicType.UnsignedShort || targetType.Kind == BasicType.Short)
							{
								line = line.Insert(openParen + 1, "(short)");
								endIndex = endIndex + "(short)".Length;
							}
						}
					}
				}
			}
		}
	}
	/// <summary>
	/// Adds scope flags for known interface names, in both short and System-qualified form. Broader
	/// scopes are added alongside, so IDictionary adds Dictionary, Collection and
	/// GenericEnumerable. Unrecognized names add nothing, and repeated flags are absorbed by the
	/// set.
	/// </summary>
	internal static void addCollectionScopes(string typeName, int typeArgumentCount, HashSet<Scopes> scopes)
	{
		if (typeName == "IDictionary" || typeName == "System.Collections.Generic.IDictionary")
		{
			scopes.Add(Scopes.Dictionary);
			scopes.Add(Scopes.Collection);
			scopes.Add(Scopes.GenericEnumerable);
			return;
		}
		if (typeName == "IList" || typeName == "System.Collections.Generic.IList")
		{
			scopes.Add(Scopes.List);
			scopes.Add(Scopes.Collection);
			scopes.Add(Scopes.GenericEnumerable);
			return;
		}
		if (typeName == "ICollection" || typeName == "System.Collections.Generic.ICollection")
		{
			scopes.Add(Scopes.Collection);
			scopes.Add(Scopes.GenericEnumerable);
			return;
		}
		if (typeName == "ISet" || typeName == "System.Collections.Generic.ISet")
		{
			scopes.Add(Scopes.Collection);
			scopes.Add(Scopes.GenericEnumerable);
			return;
		}
		if (typeName == "System.Collections.Generic.IEnumerable")
		{
			scopes.Add(Scopes.GenericEnumerable);
			return;
		}
		if (typeName == "System.Collections.IEnumerable")
		{
			scopes.Add(Scopes.NonGenericEnumerable);
			return;
		}
		// A bare IEnumerable is ambiguous, so the type-argument count decides. `IEnumerable<T>`
		// with count 1 is generic, and a count of 0 means non-generic.
		if (typeName == "IEnumerable")
		{
			if (typeArgumentCount > 0)
			{
				scopes.Add(Scopes.GenericEnumerable);
				return;
			}
			scopes.Add(Scopes.NonGenericEnumerable);
			return;
		}
		if (typeName == "IComparer" || typeName == "System.Collections.Generic.IComparer")
		{
			scopes.Add(Scopes.Comparer);
			return;
		}
		if (typeName == "IComparable" || typeName == "System.IComparable")
		{
			scopes.Add(Scopes.Comparable);
			return;
		}
		if (typeName == "IDisposable" || typeName == "System.IDisposable")
		{
			scopes.Add(Scopes.Disposable);
		}
	}
	/// <summary>
	/// Qualifies a bare Guid first so that the scan below has to match only one spelling.
	/// </summary>
	internal static void handleGuid(ref string line)
	{
		if (csharp.using_.namespaceUsed("System") || ProjectOptions.ImplicitSystemUsing)
		{
			Tangible_Text.ReplaceWord(ref line, "Guid", "System.Guid", true, false, true);
		}
		int position = -1;
		// The search resumes at position + 1 after each match, so a replaced occurrence is not
		// matched again.
		while ((position = Tangible_Text.IndexOfWord(line, csharp.Type_info.skip + " System.Guid(", position + 1, false, true, false)) > -1)
		{
			int openParen = line.IndexOf('(', position);
			int closeParen = Tangible_InParens.FindClosing(line, openParen, InParens.Round);
			if (closeParen > -1)
			{
				string argument = Tangible_InParens.Between(line, openParen, closeParen).Trim();
				// The argument is split outside parentheses so that commas inside nested calls do
				// not count. Only a single string-expression argument is rewritten, and other Guid
				// constructions stay as they are.
				if (Tangible_Text.SplitOutsideParens(argument, ',').Length == 1 && TypeResolver.IsStringExpression(argument))
				{
					Tangible_Text.ReplaceRange(ref line, position, 1 + closeParen - position, "java.util.UUID.fromString(" + argument + ")");
				}
			}
		}
	}
	/// <summary>
	/// Handles two shapes. In the one-line shape, a single argument that is a method name becomes
	/// `Name();`, and `() =&gt; expr` becomes `expr;`. In the block-lambda shape, the parenthesis
	/// is left open on this line and the `{ ... }` body follows on later lines.
	/// </summary>
	internal static void handleThread(ref string line, List<string> lines, int lineIndex)
	{
		if (TypeResolver.ResolvesTo("Thread", "System.Threading.Thread"))
		{
			Tangible_Text.ReplaceWord(ref line, "new Thread", "new System.Threading.Thread", true, false, true);
		}
		int position = -1;
		while ((position = Tangible_Text.IndexOfWord(line, "new System.Threading.Thread(", position + 1, false, true, false)) > -1)
		{
			int openParen = line.IndexOf('(', position);
			int closeParen = Tangible_InParens.FindClosing(line, openParen, InParens.Round);
			if (closeParen > -1)
			{
				string argument = Tangible_InParens.Between(line, openParen, closeParen).Trim();
				if (Tangible_Text.SplitOutsideParens(argument, ',').Length == 1)
				{
					string runBody = "";
					if (CurrentClass.IsMethodName(argument))
					{
						runBody = argument + "();";
					}
					else if (InDeclaration.StartsWithCode(InDeclaration.RemoveWhitespace(argument), "()=>"))
					{
						int arrow = InDeclaration.IndexOfCode(argument, "=>");
						string expression = argument.Substring(arrow + "=>".Length).TrimStart();
						runBody = expression + ";";
					}
					if (runBody.Length > 0)
					{
						string indentation = Tangible_Text.LeadingWhitespace(line);
						// Everything from the '(' onward is dropped. For example, `new
						// Thread(Work);` becomes `new System.Threading.Thread()`, and the six
						// inserted lines supply the class body and the closing `};`.
						line = line.Remove(openParen) + "()";
						lines.Insert(lineIndex + 1, indentation + "{");
						lines.Insert(lineIndex + 2, indentation + Tangible_Tokenization.Indent + "public void run()");
						lines.Insert(lineIndex + 3, indentation + Tangible_Tokenization.Indent + "{");
						lines.Insert(lineIndex + 4, indentation + Tangible_Tokenization.Indent + Tangible_Tokenization.Indent + runBody);
						lines.Insert(lineIndex + 5, indentation + Tangible_Tokenization.Indent + "}");
						lines.Insert(lineIndex + 6, indentation + "};");
					}
				}
			}
			else if (InDeclaration.ContainsCode(line, "=>"))
			{
				int openBraceLine = CodeLines.NextCodeLine(lines, lineIndex + 1);
				if (openBraceLine > -1 && InDeclaration.StartsWithChar(lines[openBraceLine].TrimStart(), '{'))
				{
					int closeBraceLine = Blocks.FindClosingBrace(lines, openBraceLine);
					if (closeBraceLine > -1)
					{
						int closeParenLine;
						int closeBrace = lines[closeBraceLine].IndexOf('}');
						int followingLine;
						if (Tangible_Text.NextNonSpace(lines[closeBraceLine], closeBrace + 1) == ')')
						{
							closeParenLine = closeBraceLine;
							closeParen = lines[closeBraceLine].IndexOf(')', closeBrace + 1);
						}
						else
						{
							followingLine = CodeLines.NextCodeLine(lines, closeBraceLine + 1);
							if (followingLine == -1)
							{
								return;
							}
							if (InDeclaration.StartsWithChar(lines[followingLine].TrimStart(), ')'))
							{
								closeParenLine = followingLine;
								closeParen = lines[followingLine].IndexOf(')');
							}
							else
							{
								return;
							}
						}
						// Removes the ')' that closed the constructor call. If it was on a
						// separate line, that line's remainder is merged onto the brace line, and
						// the line itself is replaced with "ignore".
						lines[closeParenLine] = lines[closeParenLine].Remove(closeParen, 1);
						if (closeParenLine > closeBraceLine)
						{
							lines[closeBraceLine] = lines[closeBraceLine].TrimEnd() + lines[closeParenLine].TrimStart();
							lines[closeParenLine] = "ignore";
						}
						line = line.Remove(openParen) + "()";
						int bodyLine;
						// The body lines are indented one level because they now sit inside run()
						// within the anonymous class.
						for (bodyLine = openBraceLine + 1; bodyLine < closeBraceLine; bodyLine++)
						{
							lines[bodyLine] = Tangible_Tokenization.Indent + lines[bodyLine];
						}
						string indentation = Tangible_Text.LeadingWhitespace(line);
						// The closing brace is inserted before the two lines above it, because
						// those inserts would push `closeBraceLine` down by two.
						lines.Insert(closeBraceLine, indentation + Tangible_Tokenization.Indent + "}");
						lines.Insert(openBraceLine + 1, indentation + Tangible_Tokenization.Indent + "public void run()");
						lines.Insert(openBraceLine + 2, indentation + Tangible_Tokenization.Indent + "{");
					}
				}
			}
		}
	}
	/// <summary>
	/// A single-argument `new ThreadStart(Work)` is replaced by just `Work`. In the block-lambda
	/// form, the closing ')' after the body is removed in the same way as in handleThread, and the
	/// constructor prefix is stripped so that only the lambda remains.
	/// </summary>
	internal static void handleThreadStart(ref string line, List<string> lines, int lineIndex)
	{
		if (TypeResolver.ResolvesTo("ThreadStart", "System.Threading.ThreadStart"))
		{
			Tangible_Text.ReplaceWord(ref line, "new ThreadStart", "new System.Threading.ThreadStart", true, false, true);
		}
		int position = -1;
		while ((position = Tangible_Text.IndexOfWord(line, "new System.Threading.ThreadStart(", position + 1, false, true, false)) > -1)
		{
			int openParen = line.IndexOf('(', position);
			int closeParen = Tangible_InParens.FindClosing(line, openParen, InParens.Round);
			if (closeParen > -1)
			{
				string argument = Tangible_InParens.Between(line, openParen, closeParen).Trim();
				if (Tangible_Text.SplitOutsideParens(argument, ',').Length == 1)
				{
					Tangible_Text.ReplaceRange(ref line, position, 1 + closeParen - position, argument);
				}
			}
			else if (InDeclaration.ContainsCode(line, "=>"))
			{
				int openBraceLine = CodeLines.NextCodeLine(lines, lineIndex + 1);
				if (openBraceLine > -1 && InDeclaration.StartsWithChar(lines[openBraceLine].TrimStart(), '{'))
				{
					int closeBraceLine = Blocks.FindClosingBrace(lines, openBraceLine);
					if (closeBraceLine > -1)
					{
						int closeParenLine;
						int closeBrace = lines[closeBraceLine].IndexOf('}');
						if (Tangible_Text.NextNonSpace(lines[closeBraceLine], closeBrace + 1) == ')')
						{
							closeParenLine = closeBraceLine;
							closeParen = lines[closeBraceLine].IndexOf(')', closeBrace + 1);
						}
						else
						{
							int followingLine = CodeLines.NextCodeLine(lines, closeBraceLine + 1);
							if (followingLine == -1)
							{
								return;
							}
							if (InDeclaration.StartsWithChar(lines[followingLine].TrimStart(), ')'))
							{
								closeParenLine = followingLine;
								closeParen = lines[followingLine].IndexOf(')');
							}
							else
							{
								return;
							}
						}
						lines[closeParenLine] = lines[closeParenLine].Remove(closeParen, 1);
						// Removes `1 + openParen - position` characters, meaning the `new
						// System.Threading.ThreadStart(` prefix including its '('.
						line = line.Remove(position, 1 + openParen - position);
					}
				}
			}
		}
	}
	/// <summary>
	/// Qualified names and the short IntPtr, UIntPtr and Version names match directly. Short
	/// Cursor, HtmlDocument and SecurityIdentifier count only when the resolver maps them to the
	/// listed namespace type. Every other name returns false.
	/// </summary>
	internal static bool isSpecialFrameworkType(string typeName)
	{
		string name = typeName;
		if (name == "System.IntPtr" || name == "IntPtr")
		{
			return true;
		}
		if (name == "System.UIntPtr" || name == "UIntPtr")
		{
			return true;
		}
		if (name == "System.Version" || name == "Version")
		{
			return true;
		}
		if (name == "System.Windows.Forms.Cursor")
		{
			return true;
		}
		if (name == "Cursor")
		{
			return TypeResolver.ResolvesTo(typeName, "System.Windows.Forms.Cursor");
		}
		if (name == "System.Windows.Forms.HtmlDocument")
		{
			return true;
		}
		if (name == "HtmlDocument")
		{
			return TypeResolver.ResolvesTo(typeName, "System.Windows.Forms.HtmlDocument");
		}
		if (name == "System.Security.Principal.SecurityIdentifier")
		{
			return true;
		}
		if (name == "SecurityIdentifier")
		{
			return TypeResolver.ResolvesTo(typeName, "System.Security.Principal.SecurityIdentifier");
		}
		return false;
	}
	/// <summary>
	/// Pairs a type name with its replacement text and a Boolean option that defaults to false when
	/// omitted.
	/// </summary>
	private class TypeReplacement
	{
		internal string Original;
		internal string Replacement;
		internal bool Flag;
		internal TypeReplacement(string original, string replacement, bool flag = false)
		{
			Original = original;
			Replacement = replacement;
			Flag = flag;
		}
	}
	/// <summary>
	/// Holds a key with source and target strings, stored exactly as passed.
	/// </summary>
	private class MemberReplacement
	{
		internal string Key;
		internal string Source;
		internal string Target;
		internal MemberReplacement(string key, string source, string target)
		{
			Key = key;
			Source = source;
			Target = target;
		}
	}
}
