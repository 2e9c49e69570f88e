/*
 * Rewrites single source lines during conversion; each method takes the current line by ref and
 * edits it in place. Several methods also read neighbouring entries of the shared lines list.
 * Lines they fold into the current one are overwritten with the marker "ignore".
 * ConvertAnonymousMethods returns each generated method through generatedMethods and numbers those
 * methods per class in the shared z_a114.z_a115 table. TrackPreprocessorState keeps a stack of
 * ConversionState snapshots in step with #if nesting, so each #else branch restarts from the state
 * seen at the #if.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

internal static partial class ConversionHelpers
{
	/// <summary>
	/// Handles each z_a1125.z_a1168 text followed by "[...]" and a brace initializer by inserting
	/// an explicit element type after it; in VB with z_a989.z_a1015 set, it removes that text and
	/// the brackets instead. The type comes from the first initializer item, else from the angle
	/// brackets of an enclosing generic call, else Object.
	/// </summary>
	internal static void ConvertImplicitArrayCreation(ref string line)
	{
		// Folds the spaced form into the unspaced one so the search below matches both spellings.
		z_a649.z_a692(ref line, z_a1125.z_a1168 + " [", z_a1125.z_a1168 + "[", true, false, false);
		int position = -1;
		// Each search resumes one past the last match. After an insertion the z_a1125.z_a1168 text
		// is no longer directly followed by "[", so the same occurrence is not matched again.
		while ((position = z_a649.z_a702(line, z_a1125.z_a1168 + "[", position + 1)) > -1)
		{
			int closeBracket;
			// Only occurrences where z_a649.z_a731 gives '{' for the position after the closing
			// square bracket are rewritten; all others are left alone.
			if ((closeBracket = z_a649.z_a710(line, position + z_a1125.z_a1168.Length, BracketType.Square)) != -1 && z_a649.z_a731(line, closeBracket + 1) == '{')
			{
				if (z_a989.z_a1006 == CodeLanguage.VBCode && z_a989.z_a1015)
				{
					// Removes from the match start through the closing square bracket inclusive,
					// hence the length 1 + closeBracket - position.
					line = line.Remove(position, 1 + closeBracket - position);
					z_a649.z_a712(ref line);
				}
				else
				{
					int openBrace = z_a649.z_a701(line, "{", closeBracket);
					int lastBrace = openBrace;
					int charIndex;
					// Steps over further opening braces so nested initializers are read at their
					// innermost first level: for "{ {1, 2}, {3} }" lastBrace ends on the second
					// brace and the first item is taken from "1, 2".
					for (charIndex = openBrace + 1; charIndex < line.Length; charIndex++)
					{
						if (!char.IsWhiteSpace(line[charIndex]))
						{
							if (line[charIndex] != '{')
							{
								break;
							}
							lastBrace = charIndex;
						}
					}
					string initializer = z_a649.z_a742(line, lastBrace, BracketType.Curly).Trim();
					// An empty initializer such as "{}" offers no item to infer from, so nothing
					// is inserted.
					if (initializer.Length > 0)
					{
						string[] items = z_a649.z_a699(initializer, ',');
						string firstItem = items[0].Trim();
						string elementType;
						string genericPart;
						string arrayPart;
						z_a218.z_a254(firstItem, out elementType, out genericPart, out arrayPart);
						if (elementType.Length == 0)
						{
							// Spaces are stripped before the test, so "Foo<T>(" and "Foo < T > ("
							// both qualify; the angle-bracket contents are used only when
							// z_a218.z_a246 accepts the word before them.
							if (line.Substring(0, position).Replace(" ", "").EndsWith(">("))
							{
								int closeAngle = line.LastIndexOf('>', position);
								int openAngle = z_a649.z_a711(line, closeAngle, BracketType.Angle);
								if (openAngle > -1)
								{
									string precedingWord = z_a649.z_a740(line.Substring(0, openAngle));
									if (z_a218.z_a246(precedingWord))
									{
										elementType = z_a649.z_a742(line, openAngle, BracketType.Angle).Trim();
									}
								}
							}
							if (elementType.Length == 0)
							{
								elementType = "Object";
							}
						}
						if (elementType.Length > 0)
						{
							// The insertion point is the "[" itself, so the line reads:
							// z_a1125.z_a1168 text, a space, element type, generic part, array
							// part, then the original brackets and initializer.
							line = line.Insert(position + z_a1125.z_a1168.Length, " " + elementType + genericPart + arrayPart);
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Joins a declaration line, its "{" line, one or two lines holding z_a1125.z_a1154; or
	/// z_a1125.z_a1184; (in either order) and the "}" line into one line of the form declaration
	/// {X;Y;}. Nothing changes unless the whole pattern matches.
	/// </summary>
	internal static void CollapseAccessorBlock(ref string line, List<string> lines, int index)
	{
		// Needs at least three lines after index; a line that already holds a brace or semicolon
		// is left as it is.
		if (index + 3 < lines.Count && line.Trim().Length > 1 && line.IndexOf("{") == -1 && line.IndexOf(";") == -1)
		{
			int bracketStart;
			int bracketEnd;
			// A leading square-bracket group is skipped before looking for "(". Any parenthesis
			// after that group, or anywhere in an unbracketed line, ends the attempt.
			if (line.Trim().StartsWith("["))
			{
				bracketStart = line.IndexOf("[");
				bracketEnd = z_a649.z_a748(line, bracketStart, BracketType.Square);
				if (line.IndexOf("(", bracketEnd) > -1)
				{
					return;
				}
			}
			else if (line.IndexOf("(") > -1)
			{
				return;
			}
			// z_a779.z_a838 returns -1 when no following line is found; every such step below
			// returns there, with lines still untouched.
			int next = z_a779.z_a838(lines, index + 1, false);
			if (next == -1)
			{
				return;
			}
			string nextLine = lines[next].Trim();
			string comment;
			// Trailing comments are split off before comparing. comment is overwritten at each
			// step, so only the one taken from the closing-brace line is appended to the result.
			z_a779.z_a828(ref nextLine, out comment);
			if (nextLine == "{" && next + 1 < lines.Count)
			{
				string combined = line + " {";
				next = z_a779.z_a838(lines, next + 1, false);
				if (next == -1)
				{
					return;
				}
				nextLine = lines[next].Trim();
				z_a779.z_a828(ref nextLine, out comment);
				// The form with a space before the semicolon is normalized first, so both
				// spellings are recognised.
				z_a649.z_a690(ref nextLine, z_a1125.z_a1154 + " ;", z_a1125.z_a1154 + ";", false, false, true);
				bool firstAccessor = z_a649.z_a661(nextLine, z_a1125.z_a1154 + ";", false, true);
				bool secondAccessor;
				if (firstAccessor)
				{
					secondAccessor = false;
				}
				else
				{
					z_a649.z_a690(ref nextLine, z_a1125.z_a1184 + " ;", z_a1125.z_a1184 + ";", false, false, true);
					secondAccessor = z_a649.z_a661(nextLine, z_a1125.z_a1184 + ";", false, true);
				}
				if (firstAccessor || secondAccessor)
				{
					if (next + 1 < lines.Count)
					{
						combined += nextLine;
						next = z_a779.z_a838(lines, next + 1, false);
						if (next == -1)
						{
							return;
						}
						nextLine = lines[next].Trim();
						z_a779.z_a828(ref nextLine, out comment);
						// The second line is checked for whichever of the two forms was not found
						// on the first line.
						if (firstAccessor)
						{
							z_a649.z_a690(ref nextLine, z_a1125.z_a1184 + " ;", z_a1125.z_a1184 + ";", false, false, true);
							secondAccessor = z_a649.z_a661(nextLine, z_a1125.z_a1184 + ";", false, true);
						}
						else if (secondAccessor)
						{
							z_a649.z_a690(ref nextLine, z_a1125.z_a1154 + " ;", z_a1125.z_a1154 + ";", false, false, true);
							firstAccessor = z_a649.z_a661(nextLine, z_a1125.z_a1154 + ";", false, true);
						}
						if (firstAccessor)
						{
							if (secondAccessor)
							{
								combined += nextLine;
								next = z_a779.z_a838(lines, next + 1, false);
								if (next == -1)
								{
									return;
								}
								nextLine = lines[next].Trim();
								z_a779.z_a828(ref nextLine, out comment);
							}
						}
						// The line is replaced only when the block closes right after the accepted
						// lines; the absorbed lines from index + 1 through the "}" line become
						// "ignore".
						if (nextLine == "}")
						{
							line = combined + "}";
							if (comment.Length > 0)
							{
								line = line + " //" + comment;
							}
							for (int ignoreIndex = index + 1; ignoreIndex <= next; ignoreIndex++)
							{
								lines[ignoreIndex] = "ignore";
							}
						}
					}
				}
			}
		}
	}

	internal static void RemoveCheckedContext(ref string line, out bool hasUnchecked)
	{
		hasUnchecked = false;
		if (z_a649.z_a702(line, "checked(", 0, false, true) > -1)
		{
			z_a513.z_a526(CommentKind.ToDo, "There is no " + z_a989.z_a1011 + " equivalent to 'checked' in this context:");
			z_a513.z_a532();
			int position = -1;
			while ((position = z_a649.z_a702(line, "checked(", position + 1, false, true)) > -1)
			{
				int openParen = line.IndexOf('(', position);
				int closeParen = z_a649.z_a710(line, openParen, BracketType.Round);
				if (closeParen > -1)
				{
					// The closing parenthesis is removed first because it lies to the right, so
					// position stays valid: "x = checked(a + b);" becomes "x = a + b;".
					line = line.Remove(closeParen, 1);
					line = line.Remove(position, "checked(".Length);
				}
			}
		}
		if (z_a649.z_a702(line, "unchecked(", 0, false, true) > -1)
		{
			z_a513.z_a526(CommentKind.ToDo, "There is no " + z_a989.z_a1011 + " equivalent to 'unchecked' in this context:");
			z_a513.z_a532();
			hasUnchecked = true;
			int position = -1;
			while ((position = z_a649.z_a702(line, "unchecked(", position + 1, false, true)) > -1)
			{
				int openParen = line.IndexOf('(', position);
				int closeParen = z_a649.z_a710(line, openParen, BracketType.Round);
				// When no matching parenthesis is found nothing is removed, and the search moves
				// on from the next position.
				if (closeParen > -1)
				{
					line = line.Remove(closeParen, 1);
					line = line.Remove(position, "unchecked(".Length);
				}
			}
		}
	}

	/// <summary>
	/// Turns each z_a1125.z_a1138 expression whose body spans openLine to closeLine into a private
	/// method named AnonymousMethodN, added to generatedMethods, and replaces the expression with a
	/// reference to it. An occurrence whose body line is flagged by z_a1309.z_a133 is left
	/// unconverted.
	/// </summary>
	internal static void ConvertAnonymousMethods(ref string line, List<string> lines, int index, List<List<string>> generatedMethods, bool addModifier, string className)
	{
		int position = -1;
		while (position < line.Length + 1 && (position = z_a649.z_a702(line, z_a1125.z_a1138, position + 1, false, true)) > -1)
		{
			int openLine;
			if (z_a145.z_a152(line, lines, index, out openLine))
			{
				int closeLine = z_a145.z_a156(lines, openLine);
				if (closeLine > -1)
				{
					char nextChar = z_a649.z_a731(line, position + z_a1125.z_a1138.Length);
					// A missing parameter list becomes "()" or, when z_a989.z_a1014 is false, the
					// sender/e pair shown below.
					if (nextChar != '(')
					{
						if (z_a989.z_a1014)
						{
							line = line.Insert(position + z_a1125.z_a1138.Length, "()");
						}
						else
						{
							line = line.Insert(position + z_a1125.z_a1138.Length, "(Object sender, System.EventArgs e)");
						}
					}
					int openParen = z_a649.z_a701(line, "(", position);
					int closeParen = z_a649.z_a710(line, openParen, BracketType.Round);
					if (closeParen > -1)
					{
						string parameters = z_a649.z_a742(line, openParen, BracketType.Round).Trim();
						string arguments = "";
						bool lambdaStyle = z_a989.z_a1006 == CodeLanguage.VBCode && z_a989.z_a1014;
						// A part without a space has no type and gets "object": "x, y" becomes
						// "object x, object y", with arguments "x, y". The rebuilt list replaces
						// parameters only if some part received that type.
						if (parameters.Length > 0)
						{
							string typedParameters = "";
							bool addedTypes = false;
							string[] parameterParts = z_a649.z_a699(parameters, ',');
							for (int partIndex = 0; partIndex < parameterParts.Length; partIndex++)
							{
								if (partIndex > 0)
								{
									typedParameters += ", ";
									arguments += ", ";
								}
								if (parameterParts[partIndex].Trim().Contains(" "))
								{
									arguments += z_a649.z_a739(parameterParts[partIndex]);
									typedParameters += parameterParts[partIndex].Trim();
								}
								else
								{
									addedTypes = true;
									typedParameters = typedParameters + "object " + parameterParts[partIndex].Trim();
									arguments += parameterParts[partIndex].Trim();
								}
							}
							if (addedTypes)
							{
								parameters = typedParameters;
							}
						}
						string callArguments = arguments;
						string returnType = "";
						// The delegate name is consulted only when the match is not inside round
						// brackets; a resolved type is accepted if z_a989.z_a1030 approves it or
						// if it ends with "EventHandler".
						if (!z_a649.z_a726(line, position, BracketType.Round))
						{
							string delegateName = z_a649.z_a736(line);
							if (delegateName.Length > 0)
							{
								returnType = z_a1309.z_a1362(delegateName);
							}
							if (returnType.Length == 0)
							{
								string resolvedType = z_a649.z_a739(z_a1309.z_a1327(delegateName));
								if (resolvedType.Length > 0 && z_a989.z_a1030(resolvedType) || resolvedType.EndsWith("EventHandler"))
								{
									returnType = resolvedType;
								}
							}
						}
						bool unknownReturn = false;
						bool noReturn = false;
						if (returnType.Length == 0)
						{
							int returnLine;
							if (z_a989.z_a1006 == CodeLanguage.VBCode)
							{
								if (z_a145.z_a159(lines, z_a649.z_a672(z_a1125.z_a1182), openLine, false, true, out returnLine, "", false))
								{
									returnType = z_a1125.z_a1170;
									unknownReturn = true;
								}
								else
								{
									noReturn = true;
								}
							}
							else if (z_a145.z_a159(lines, z_a1125.z_a1182, openLine, false, true, out returnLine, "", false))
							{
								returnType = z_a1125.z_a1170;
								unknownReturn = true;
							}
							else
							{
								noReturn = true;
							}
						}
						if (returnType.Length == 0)
						{
							// In VB lambda style a body without a return gets type Object, and a
							// final "Nothing" return is appended further down, so the method still
							// yields a value.
							if (noReturn && z_a989.z_a1006 == CodeLanguage.VBCode && z_a989.z_a1014)
							{
								returnType = "Object";
							}
							else
							{
								returnType = z_a1125.z_a1196;
							}
						}
						bool notConvertible = false;
						List<string> body = new List<string>();
						List<VariableDeclaration> captured = new List<VariableDeclaration>();
						// Only lines strictly between the two brace lines are copied; blank lines
						// and lines starting with // are skipped.
						for (int bodyIndex = openLine + 1; bodyIndex < closeLine; bodyIndex++)
						{
							string bodyLine = lines[bodyIndex].TrimEnd(new char[0]);
							if (bodyLine.TrimStart(new char[0]).Length != 0 && !bodyLine.TrimStart(new char[0]).StartsWith("//"))
							{
								if (lambdaStyle)
								{
									// In lambda style, variables reported by z_a1309.z_a134 are
									// collected so they can be passed as extra parameters.
									z_a1309.z_a134(bodyLine, captured);
								}
								else if (z_a1309.z_a133(bodyLine))
								{
									notConvertible = true;
									break;
								}
								z_a779.z_a822(ref bodyLine, z_a649.z_a663(line).Length, "");
								body.Add(bodyLine);
							}
						}
						if (!notConvertible)
						{
							string signature = "(" + parameters;
							// Captured variables go into the signature, with parentheses in their
							// type text turned into square brackets, and into callArguments. They
							// are not added to arguments, so the lambda's own parameter list stays
							// as declared.
							if (lambdaStyle)
							{
								foreach (VariableDeclaration variable in captured)
								{
									if (signature != "(")
									{
										signature += ", ";
									}
									signature = signature + variable.z_a1269.z_a1207 + variable.z_a1269.z_a206 + variable.z_a1269.z_a1214.Replace("(", "[").Replace(")", "]") + " " + variable.z_a200;
									if (callArguments.Length > 0)
									{
										callArguments += ", ";
									}
									callArguments += variable.z_a200;
								}
							}
							signature += ")";
							List<string> methodLines = new List<string>();
							methodLines.Add("");
							if (unknownReturn)
							{
								z_a513.z_a528(methodLines, CommentKind.ToDo, "The return type of this anonymous method could not be determined by " + System.Windows.Forms.Application.ProductName + ":");
							}
							// Numbering is per class key and starts at 1, so the second method
							// generated for class Form1 is AnonymousMethod2. A blank class name
							// uses the key "implicit class", and counts persist in z_a114.z_a115
							// across calls.
							if (className.Length == 0)
							{
								className = "implicit class";
							}
							if (!z_a114.z_a115.ContainsKey(className))
							{
								z_a114.z_a115.Add(className, 0);
							}
							z_a114.z_a115[className] = z_a114.z_a115[className] + 1;
							string methodName = "AnonymousMethod" + z_a114.z_a115[className].ToString();
							methodLines.Add("private " + (addModifier ? z_a1125.z_a1185 + " " : "") + returnType + " " + methodName + signature);
							methodLines.Add("{");
							if (body.Count > 0)
							{
								methodLines.AddRange(body);
							}
							if (noReturn && z_a989.z_a1006 == CodeLanguage.VBCode && z_a989.z_a1014)
							{
								methodLines.Add(z_a779.z_a814 + z_a649.z_a672(z_a1125.z_a1182) + " Nothing;");
							}
							methodLines.Add("}");
							generatedMethods.Add(methodLines);
							// The span from the match start through its closing parenthesis
							// becomes a lambda calling the new method, an AddressOf reference, or
							// the bare method name.
							if (z_a989.z_a1006 == CodeLanguage.VBCode)
							{
								if (z_a989.z_a1014)
								{
									z_a649.z_a689(ref line, position, 1 + closeParen - position, "(" + arguments + ") => " + methodName + "(" + callArguments + ")");
								}
								else
								{
									z_a649.z_a689(ref line, position, 1 + closeParen - position, "AddressOf " + methodName);
								}
							}
							else
							{
								z_a649.z_a689(ref line, position, 1 + closeParen - position, methodName);
							}
							// Both brace lines and everything between them become "ignore", since
							// that text now lives in the generated method.
							for (int ignoreIndex = openLine; ignoreIndex <= closeLine; ignoreIndex++)
							{
								lines[ignoreIndex] = "ignore";
							}
						}
						// A following line that starts with "," or ")" continues the enclosing
						// expression, so it is pulled onto this line and marked "ignore".
						if (!notConvertible && closeLine + 1 < lines.Count)
						{
							string followingLine = lines[closeLine + 1].Trim();
							if (followingLine.StartsWith(",") || followingLine.StartsWith(")"))
							{
								line = line.TrimEnd(new char[0]) + followingLine;
								lines[closeLine + 1] = "ignore";
							}
						}
						if (!notConvertible)
						{
							// A semicolon is added unless the line already ends with one, ends
							// with the z_a1125.z_a1138 text, or ends with a parenthesized group
							// placed right after that text.
							bool endsWithKeyword = false;
							if (line.EndsWith(z_a1125.z_a1138))
							{
								endsWithKeyword = true;
							}
							else if (line.EndsWith(")"))
							{
								int openIndex = z_a649.z_a711(line, line.Length - 1, BracketType.Round);
								if (openIndex > -1 && line.Substring(0, openIndex).TrimEnd(new char[0]).EndsWith(z_a1125.z_a1138))
								{
									endsWithKeyword = true;
								}
							}
							if (!endsWithKeyword && !line.EndsWith(";"))
							{
								line = line.TrimEnd(new char[0]) + ";";
							}
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Fully qualifies the eight DialogResult members when the base type name ends in "Form" and
	/// neither z_a114.z_a121 nor z_a989.z_a993.z_a888 reports DialogResult. C++ output uses ::
	/// separators and returns before the dotted replacements run.
	/// </summary>
	internal static void QualifyDialogResult(ref string line, string baseType)
	{
		if (!line.Contains("DialogResult"))
		{
			return;
		}
		if (baseType.EndsWith("Form") && !z_a114.z_a121("DialogResult") && !z_a989.z_a993.z_a888("DialogResult"))
		{
			if (z_a989.z_a1006 == CodeLanguage.CPlusCode)
			{
				z_a649.z_a692(ref line, "DialogResult.Abort", "System::Windows::Forms::DialogResult::Abort", true);
				z_a649.z_a692(ref line, "DialogResult.Cancel", "System::Windows::Forms::DialogResult::Cancel", true);
				z_a649.z_a692(ref line, "DialogResult.Ignore", "System::Windows::Forms::DialogResult::Ignore", true);
				z_a649.z_a692(ref line, "DialogResult.No", "System::Windows::Forms::DialogResult::No", true);
				z_a649.z_a692(ref line, "DialogResult.None", "System::Windows::Forms::DialogResult::None", true);
				z_a649.z_a692(ref line, "DialogResult.OK", "System::Windows::Forms::DialogResult::OK", true);
				z_a649.z_a692(ref line, "DialogResult.Retry", "System::Windows::Forms::DialogResult::Retry", true);
				z_a649.z_a692(ref line, "DialogResult.Yes", "System::Windows::Forms::DialogResult::Yes", true);
				return;
			}
			z_a649.z_a692(ref line, "DialogResult.Abort", "System.Windows.Forms.DialogResult.Abort", true);
			z_a649.z_a692(ref line, "DialogResult.Cancel", "System.Windows.Forms.DialogResult.Cancel", true);
			z_a649.z_a692(ref line, "DialogResult.Ignore", "System.Windows.Forms.DialogResult.Ignore", true);
			z_a649.z_a692(ref line, "DialogResult.No", "System.Windows.Forms.DialogResult.No", true);
			z_a649.z_a692(ref line, "DialogResult.None", "System.Windows.Forms.DialogResult.None", true);
			z_a649.z_a692(ref line, "DialogResult.OK", "System.Windows.Forms.DialogResult.OK", true);
			z_a649.z_a692(ref line, "DialogResult.Retry", "System.Windows.Forms.DialogResult.Retry", true);
			z_a649.z_a692(ref line, "DialogResult.Yes", "System.Windows.Forms.DialogResult.Yes", true);
		}
	}

	/// <summary>
	/// Tests an attribute text against the property, method, type, field and event targets via
	/// z_a649.z_a659. The VB '&lt;' and then '[' are trimmed first, so "[field: X]" is tested as
	/// "field: X]".
	/// </summary>
	internal static bool IsAttributeTarget(string attribute)
	{
		if (z_a989.z_a1006 == CodeLanguage.VBCode)
		{
			attribute = attribute.TrimStart(new char[]
			{
				'<'
			});
		}
		attribute = attribute.TrimStart(new char[]
		{
			'['
		});
		return z_a649.z_a659(attribute, "property:", true, true) || z_a649.z_a659(attribute, "method:", true, true) || z_a649.z_a659(attribute, "type:", true, true) || z_a649.z_a659(attribute, "field:", true, true) || z_a649.z_a659(attribute, "event:", true, true);
	}

	/// <summary>
	/// Keeps savedStates level with #if nesting. Every #if pushes either a clone or null, and every
	/// #endif pops one entry, so depth stays matched even when nothing was saved.
	/// </summary>
	internal static void TrackPreprocessorState(string line, List<string> lines, int index, Stack<ConversionState> savedStates, ref ConversionState state)
	{
		if (line.StartsWith("#if") || (z_a989.z_a1006 == CodeLanguage.VBCode && line.StartsWith("#If")))
		{
			// A snapshot is taken only when z_a779.z_a834 approves the lines after the #if; null
			// keeps the level without one.
			if (z_a779.z_a834(lines, index + 1))
			{
				savedStates.Push(state.Clone);
				return;
			}
			savedStates.Push(null);
			return;
		}
		else if (line.StartsWith("#else") || line.StartsWith("#elif") || (z_a989.z_a1006 == CodeLanguage.VBCode && line.StartsWith("#Else")))
		{
			// Each else branch restarts from a fresh clone, leaving the saved copy intact for a
			// later #elif or #else. The VB "#ElseIf" also matches the "#Else" prefix.
			if (savedStates.Count > 0 && savedStates.Peek() != null)
			{
				state = savedStates.Peek().Clone;
				return;
			}
		}
		else if (line.StartsWith("#endif") || (z_a989.z_a1006 == CodeLanguage.VBCode && line.StartsWith("#End If")))
		{
			// After #endif the state keeps whatever the last branch produced.
			if (savedStates.Count > 0)
			{
				savedStates.Pop();
				return;
			}
		}
	}
}
