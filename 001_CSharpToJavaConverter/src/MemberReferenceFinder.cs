/*
 * Finds, within one line of code, the next occurrence of a member or variable name that really
 * refers to the member searched for. FindMemberReference and FindVariableReference step through
 * the hits that _a987._a1039 returns, reject hits through IsExcludedMatch, and for class-level or
 * global scope also through TypeMatching.IsTypeMismatch. They return the hit's index plus its
 * qualifier and start and end span. Lookups of local, class and global variables go through
 * delegates read from _a1352, and many rules branch on the source language in _a1352._a1369.
 * IsArgumentMismatch separately checks a call expression's argument count.
 */
using System.Collections.Generic;

internal static class MemberReferenceFinder
{
	/// <summary>
	/// Each delegate may be null; every use below checks for null first and skips that test when it
	/// is.
	/// </summary>
	private static IsLocalVariableDelegate isLocalVariable = _a1352._a1360;

	private static IsCurrentClassVariableDelegate isCurrentClassVariable = _a1352._a1361;

	private static IsGlobalVariableOfClassDelegate isGlobalVariableOfClass = _a1352._a1362;

	private static ClassVariableTypeDelegate classVariableType = _a1352._a1363;

	private static LocalVariableTypeDelegate localVariableType = _a1352._a1364;

	private static VariableTypeDelegate variableType = _a1352._a1365;

	private static _a1366 isExcludedReference = _a1352._a1366;

	private static string GetQualifier(string line, int position)
	{
		// If the text starts with '(' and the index _a987._a1047 returns is not its last
		// character, only what follows that index is kept. For example, "(a)b" with index 2 gives
		// "b". Otherwise the whole text is the qualifier.
		string text = _a987._a1015(line, position - 1, false).Trim();
		if (text.StartsWith("(", System.StringComparison.Ordinal))
		{
			int closeIndex = _a987._a1047(text, 0, BracketType.Round);
			if (closeIndex == text.Length - 1)
			{
				return text;
			}
			return text.Substring(closeIndex + 1).TrimStart(new char[0]);
		}
		return text;
	}

	internal static int FindMemberReference(string line, string memberName, VariableScope scope, int startIndex, bool isStaticMember, string declaringTypeName, string declaringNamespace, bool isVariable, out string qualifier, string ownerTypeName, string currentTypeName, List<List<string>> typeHierarchy, out int matchStart, out int matchEnd, MemberMatchOptions options, bool allowCall, bool onlyAfterAssignment, CodeOrigin codeKind)
	{
		qualifier = "";
		matchStart = -1;
		matchEnd = -1;
		bool wholeWordOnly = true;
		int position = startIndex;
		// Each search starts one past the previous hit, so a hit exactly at startIndex is never
		// found; pass -1 to search from index 0. Here wholeWordOnly is always true.
		while ((position = _a987._a1039(line, memberName, position + 1, false, wholeWordOnly)) > -1)
		{
			// The outputs are reset for every candidate, so a rejected hit leaves nothing behind.
			// With no accepted hit, the method returns -1 with qualifier "" and both spans at -1.
			qualifier = "";
			matchStart = -1;
			matchEnd = -1;
			bool isQualified = _a987._a1010(line, position);
			if (IsExcludedMatch(line, position, memberName, false, allowCall, onlyAfterAssignment, ownerTypeName, codeKind, scope, options))
			{
				continue;
			}
			// matchEnd is the end of the name for variables, and one past the index _a987._a1047
			// gives for the opening '(' for calls. For example, in "x = Foo(a)", if it gives 9,
			// matchEnd is 10. A non-variable not followed by '(' keeps -1.
			if (isVariable)
			{
				matchEnd = position + memberName.Length;
			}
			else if (_a987._a1067(line, position + memberName.Length) == '(')
			{
				int openIndex = line.IndexOf('(', position + memberName.Length);
				matchEnd = 1 + _a987._a1047(line, openIndex, BracketType.Round);
			}
			// A qualified hit at ClassLevel or Global scope needs a non-empty qualifier that
			// passes the type check. Unlike FindVariableReference, a qualified hit at Local scope
			// is accepted.
			if (isQualified)
			{
				if (scope == VariableScope.ClassLevel || scope == VariableScope.Global)
				{
					qualifier = GetQualifier(line, position);
					if (qualifier.Length == 0)
					{
						continue;
					}
					// A true result from TypeMatching.IsTypeMismatch rejects the match.
					if (declaringTypeName.Length > 0 && TypeMatching.IsTypeMismatch(scope, declaringTypeName, isStaticMember, qualifier, ownerTypeName, currentTypeName, typeHierarchy, codeKind))
					{
						continue;
					}
				}
			}
			else if (scope == VariableScope.Global)
			{
				continue;
			}
			if (isQualified)
			{
				// For ClassLevel or Global scope, the span starts at the last occurrence of the
				// qualifier before the name, so it covers "qualifier.Name".
				matchStart = line.LastIndexOf(qualifier, position);
			}
			else
			{
				matchStart = position;
			}
			return position;
		}
		return -1;
	}

	internal static int FindVariableReference(string line, string variableName, VariableScope scope, int startIndex, bool isStaticMember, string declaringTypeName, string declaringNamespace, out string qualifier, string ownerTypeName, string currentTypeName, List<List<string>> typeHierarchy, out int matchStart, out int matchEnd, bool allowCall, bool onlyAfterAssignment, CodeOrigin codeKind)
	{
		qualifier = "";
		matchStart = -1;
		matchEnd = -1;
		bool wholeWordOnly = true;
		int position = startIndex;
		while ((position = _a987._a1039(line, variableName, position + 1, false, wholeWordOnly)) > -1)
		{
			qualifier = "";
			matchStart = -1;
			matchEnd = -1;
			if (IsExcludedMatch(line, position, variableName, true, allowCall, onlyAfterAssignment, ownerTypeName, codeKind, scope, null))
			{
				continue;
			}
			bool isQualified = _a987._a1010(line, position);
			// A qualified hit can never be a local variable, so Local scope rejects it.
			if (isQualified)
			{
				if (scope == VariableScope.Local)
				{
					continue;
				}
				if (scope == VariableScope.ClassLevel || scope == VariableScope.Global)
				{
					if ((qualifier = GetQualifier(line, position)).Length == 0)
					{
						continue;
					}
					if (declaringTypeName.Length > 0 && TypeMatching.IsTypeMismatch(scope, declaringTypeName, isStaticMember, qualifier, ownerTypeName, currentTypeName, typeHierarchy, codeKind))
					{
						continue;
					}
				}
			}
			else if (scope == VariableScope.Global)
			{
				continue;
			}
			if (isQualified)
			{
				matchStart = line.LastIndexOf(qualifier, position);
			}
			else
			{
				matchStart = position;
			}
			// Unlike FindMemberReference, the end is always the end of the name, even when a call
			// follows.
			matchEnd = position + variableName.Length;
			return position;
		}
		return -1;
	}

	/// <summary>
	/// Returns true when the hit at position must not count as a reference to name. It first
	/// gathers the qualifier text, the last qualifier part and the word before the hit, then
	/// applies the rules for self qualifiers, statement start, modifiers, the language's
	/// type-literal forms and, when options are given, scope and argument checks. isVariableSearch
	/// is true for FindVariableReference; otherwise options.IsVariable decides whether variable
	/// rules apply.
	/// </summary>
	internal static bool IsExcludedMatch(string line, int position, string name, bool isVariableSearch, bool allowCall, bool onlyAfterAssignment, string ownerTypeName, CodeOrigin codeKind, VariableScope scope, MemberMatchOptions options)
	{
		// For a member search restricted to after an assignment, the hit must follow the first '='
		// that _a987._a1039 reports. In "a = b.Foo()", '=' is at 2 and Foo at 6, so the hit is
		// kept; a line with no '=' rejects it.
		if (onlyAfterAssignment && !isVariableSearch)
		{
			int assignmentIndex = _a987._a1039(line, '=', 0, false);
			if (assignmentIndex == -1 || position < assignmentIndex)
			{
				return true;
			}
		}
		// '\0' stands in when the name ends the line, so the comparisons with '(' and '=' below
		// fail safely.
		char nextChar = ((position + name.Length < line.Length) ? _a987._a1067(line, position + name.Length) : '\0');
		string qualifierText;
		bool isQualified;
		string fullQualifier;
		string lastQualifierPart;
		string previousWord;
		int qualifierStart;
		// Hits at index 0 or 1 skip both qualifier parsing and the isExcludedReference callback,
		// leaving every qualifier value empty.
		if (position > 1)
		{
			if (isVariableSearch || (options != null && options.IsVariable))
			{
				if (isExcludedReference != null && isExcludedReference(line, name, position))
				{
					return true;
				}
			}
			int dotIndex;
			// The hit counts as qualified only when a '.' sits directly before the name.
			if (line[position - 1] == '.')
			{
				dotIndex = position - 1;
			}
			else
			{
				dotIndex = -1;
			}
			if (dotIndex > -1)
			{
				qualifierText = _a987._a1015(line, dotIndex, false).TrimEnd(new char[0]);
				if (qualifierText.Length > 0)
				{
					isQualified = true;
					qualifierStart = line.LastIndexOf(qualifierText, position - 1);
					previousWord = _a987._a1076(line.Substring(0, qualifierStart));
					// In user or custom-assembly code, a qualifier of "System" or one starting
					// with "System." always rejects the hit.
					if (codeKind == CodeOrigin.UserCode || codeKind == CodeOrigin.CustomAssemblyCode)
					{
						if (qualifierText == "System")
						{
							return true;
						}
						if (qualifierText.StartsWith("System.", System.StringComparison.Ordinal))
						{
							return true;
						}
					}
					qualifierText = _a1107._a1127(qualifierText);
					// The qualifier is split at its last dot and that part is passed through
					// _a987._a1071. For "a.b.c", lastDotIndex is 3, lastQualifierPart is
					// _a1071("c"), and fullQualifier is "a.b." followed by that part.
					int lastDotIndex = _a987._a1038(qualifierText, '.', qualifierText.Length - 1, false);
					if (lastDotIndex > -1)
					{
						lastQualifierPart = _a987._a1071(qualifierText.Substring(lastDotIndex + 1));
						fullQualifier = qualifierText.Substring(0, lastDotIndex) + "." + lastQualifierPart;
					}
					else
					{
						lastQualifierPart = _a987._a1071(qualifierText);
						fullQualifier = lastQualifierPart;
					}
					if (nextChar != '(' && nextChar != '=')
					{
						// Unless the name is called or assigned, a static reference as qualifier
						// rejects the match. This does not apply when the qualifier
						// ends in ')' or when the name is ToString or GetEnumerator.
						if (fullQualifier.Length > 0 && position > 1 && line[position - 2] != ')' && name != "ToString" && name != "GetEnumerator" && TargetLanguage.IsStaticReference(fullQualifier))
						{
							return true;
						}
					}
				}
				else
				{
					isQualified = false;
					fullQualifier = "";
					lastQualifierPart = "";
					previousWord = "";
					qualifierStart = position;
				}
			}
			else
			{
				qualifierText = _a987._a1015(line, position, false).TrimEnd(new char[0]);
				qualifierText = _a1107._a1127(qualifierText);
				isQualified = false;
				fullQualifier = "";
				lastQualifierPart = "";
				previousWord = _a987._a1076(qualifierText);
				qualifierStart = position;
			}
		}
		else
		{
			qualifierText = "";
			isQualified = false;
			fullQualifier = "";
			lastQualifierPart = "";
			previousWord = "";
			qualifierStart = position;
		}
		// With RequireSelfQualifier, an unqualified hit is kept only for "this", "super" or "base"
		// written at the start of the line, and any other hit needs _a1459._a1502 as its previous
		// word. Without the option, that same previous word rejects the hit.
		if (options != null && options.RequireSelfQualifier)
		{
			if (previousWord.Length == 0)
			{
				if (name != "this" && name != "super" && name != "base")
				{
					return true;
				}
				if (!line.TrimStart(new char[0]).StartsWith(name, System.StringComparison.Ordinal))
				{
					return true;
				}
			}
			else if (previousWord != _a1459._a1502)
			{
				return true;
			}
		}
		else if (previousWord.Length > 0 && previousWord == _a1459._a1502)
		{
			return true;
		}
		// A call search without chained access or a self qualifier needs the call to begin the
		// statement. Any text before the qualifier rejects it, except "for(" with spaces removed,
		// so "for (" also passes but "x = Foo()" fails.
		if (qualifierStart > 0 && !isVariableSearch && options != null && !options.IsVariable && !options.AllowChainedAccess && !options.RequireSelfQualifier)
		{
			string leadingText = line.Substring(0, qualifierStart).Trim();
			if (leadingText.Length > 0 && leadingText.Replace(" ", "") != "for(")
			{
				return true;
			}
		}
		if (previousWord.Length > 0)
		{
			if (previousWord == _a1459._a1510 || previousWord == _a1459._a1512 || previousWord == _a1459._a1496 || previousWord == _a1459._a1511)
			{
				return true;
			}
		}
		if (isVariableSearch || (options != null && options.IsVariable))
		{
			if (position + name.Length < line.Length)
			{
				// When _a987._a1061 holds for Angle brackets, a name between '<' or ',' on the
				// left and '>', ',' or '<' on the right is rejected, as in Map<name, T>.
				if (_a987._a1061(line, position, BracketType.Angle) && (nextChar == '>' || nextChar == ',' || nextChar == '<'))
				{
					char previousChar = _a987._a1068(line, position - 1);
					if (previousChar == '<' || previousChar == ',')
					{
						return true;
					}
				}
				string followingWord;
				// When a space follows the name, the next word is taken, and if it passes
				// _a1107._a1164 and is a known type, the hit is rejected.
				if (line[position + name.Length] == ' ')
				{
					followingWord = _a987._a1016(line, position + name.Length - 1, false, false).Trim();
				}
				else
				{
					followingWord = "";
				}
				if (followingWord.Length > 0 && _a1107._a1164(followingWord))
				{
					if (KnownMembers.IsKnownType(followingWord))
					{
						return true;
					}
				}
			}
			if (!isQualified && position > 1)
			{
				// The language's type-literal form rejects an unqualified hit: "::typeid" after it
				// in C++, ".class" after it in Java, "typeof(" before it in C#, and "GetType("
				// before it in VB.
				if (_a1352._a1369 == _a0.CPlusCode)
				{
					if (position + name.Length < line.Length && line.Substring(position + name.Length).StartsWith("::typeid", System.StringComparison.Ordinal))
					{
						return true;
					}
				}
				else if (_a1352._a1369 == _a0.JavaCode)
				{
					if (position + name.Length < line.Length && line.Substring(position + name.Length).StartsWith(".class", System.StringComparison.Ordinal))
					{
						return true;
					}
				}
				else if (_a1352._a1369 == _a0.CSharpCode)
				{
					if (line.Substring(0, position).TrimEnd(new char[0]).EndsWith("typeof(", System.StringComparison.Ordinal))
					{
						return true;
					}
				}
				else if (_a1352._a1369 == _a0.VBCode && line.Substring(0, position).TrimEnd(new char[0]).EndsWith("GetType(", System.StringComparison.Ordinal))
				{
					return true;
				}
				// With no word before the name and a letter right after it, the hit is kept only
				// when the following word is one of the language's operator words. For example, in
				// C# "name is" is kept, while "name foo" or an empty following word rejects.
				if (previousWord.Length == 0)
				{
					if (char.IsLetter(nextChar))
					{
						string nextWord = _a987._a1072(line.Substring(position + name.Length));
						if (nextWord.Length == 0)
						{
							return true;
						}
						bool isOperatorWord = false;
						if (_a1352._a1369 == _a0.CSharpCode)
						{
							if (nextWord == "is" || nextWord == "as" || nextWord == "in")
							{
								isOperatorWord = true;
							}
						}
						else if (_a1352._a1369 == _a0.VBCode)
						{
							switch (nextWord)
							{
							case "Is":
							case "IsNot":
							case "Or":
							case "OrElse":
							case "And":
							case "AndAlso":
							case "Then":
							case "In":
							case "As":
								isOperatorWord = true;
								break;
							}
						}
						else if (_a1352._a1369 == _a0.JavaCode)
						{
							if (nextWord == "instanceof" || nextWord == "is")
							{
								isOperatorWord = true;
							}
						}
						else if (_a1352._a1369 == _a0.CPlusCode && nextWord == "in")
						{
							isOperatorWord = true;
						}
						if (!isOperatorWord)
						{
							return true;
						}
					}
				}
				else
				{
					// When _a1352._a1370 is CodeLanguage.Default, a preceding "Of" rejects, compared
					// through _a987._a995.
					if (_a1352._a1370 == CodeLanguage.Default && _a987._a995(previousWord, "Of"))
					{
						return true;
					}
					// When _a1352._a1371 accepts the previous word, declaration and modifier words
					// reject the hit in each language. The word "new" or "New" rejects only when
					// options are given without RequireSelfQualifier.
					if (_a1352._a1371(previousWord))
					{
						if (_a1352._a1369 == _a0.VBCode)
						{
							if (options != null && !options.RequireSelfQualifier && previousWord == "New")
							{
								return true;
							}
							if (previousWord == "As" || previousWord == "Is" || previousWord == "IsNot")
							{
								return true;
							}
						}
						else
						{
							if (options != null && !options.RequireSelfQualifier && previousWord == "new")
							{
								return true;
							}
							if (previousWord == "public" || previousWord == "private" || previousWord == "protected" || previousWord == "static" || previousWord == "const" || previousWord == "abstract")
							{
								return true;
							}
							if (_a1352._a1369 == _a0.CSharpCode)
							{
								if (previousWord == "internal" || previousWord == "readonly" || previousWord == "is" || previousWord == "as" || previousWord == "sealed" || previousWord == "override")
								{
									return true;
								}
							}
							else if (_a1352._a1369 == _a0.CPlusCode)
							{
								if (previousWord == "internal" || previousWord == "initonly" || previousWord == "literal")
								{
									return true;
								}
							}
							else if (_a1352._a1369 == _a0.JavaCode)
							{
								if (previousWord == "instanceof" || previousWord == "is" || previousWord == "final")
								{
									return true;
								}
								string leadingText = line.Substring(0, position).Trim();
								if (leadingText.Replace(" ", "") == _a1459._a1486 + "(")
								{
									return true;
								}
							}
						}
					}
				}
			}
		}
		// A variable hit that is called rejects unless calls are allowed. A '<' after it needs an
		// earlier '=' when onlyAfterAssignment is set.
		if (isVariableSearch)
		{
			if (nextChar == '(')
			{
				if (!allowCall)
				{
					return true;
				}
			}
			else if (nextChar == '<' && onlyAfterAssignment)
			{
				int assignmentIndex = _a987._a1039(line, '=', 0, false);
				if (assignmentIndex == -1 || position < assignmentIndex)
				{
					return true;
				}
			}
			// An unqualified class-level name that is also a local variable is treated as the
			// local and rejected.
			if (!isQualified && scope == VariableScope.ClassLevel && isLocalVariable != null && isLocalVariable(name))
			{
				return true;
			}
		}
		if (options != null)
		{
			if (!options.SkipScopeChecks)
			{
				// A followed call without allowCall rejects variables, and rejects members when
				// _a987._a1078 from the '(' returns non-blank text.
				if (nextChar == '(' && !allowCall)
				{
					if (options.IsVariable)
					{
						return true;
					}
					int openIndex = line.IndexOf('(', position);
					if (_a987._a1078(line, openIndex, BracketType.Round).Trim().Length > 0)
					{
						return true;
					}
				}
				else
				{
					// This branch is also reached when a call follows and allowCall is true, so a
					// non-variable hit then rejects here.
					if (!options.IsVariable)
					{
						return true;
					}
					if (isQualified)
					{
						if (isCurrentClassVariable != null && isCurrentClassVariable(name, out var isInstanceVariable))
						{
							// A qualified class variable is rejected when it is an instance
							// variable and the qualifier's last part equals ownerTypeName. It is
							// also rejected when the full qualifier is _a1459._a1535 or
							// _a1459._a1534, or when the qualifier's class or local type is
							// ownerTypeName.
							if (isInstanceVariable && lastQualifierPart == ownerTypeName)
							{
								return true;
							}
							if (fullQualifier == _a1459._a1535 || fullQualifier == _a1459._a1534)
							{
								return true;
							}
							if ((classVariableType != null && classVariableType(lastQualifierPart, ownerTypeName) == ownerTypeName) || (localVariableType != null && localVariableType(lastQualifierPart) == ownerTypeName))
							{
								return true;
							}
						}
						else if (variableType != null && isGlobalVariableOfClass != null)
						{
							string qualifierTypeName = variableType(qualifierText);
							if (qualifierTypeName.Length > 0 && isGlobalVariableOfClass(name, qualifierTypeName))
							{
								return true;
							}
						}
					}
					else
					{
						// An unqualified hit that resolves to a local or current-class variable
						// rejects the search.
						if (isLocalVariable != null && isLocalVariable(name))
						{
							return true;
						}
						if (isCurrentClassVariable != null && isCurrentClassVariable(name, out var _))
						{
							return true;
						}
					}
				}
			}
			if (!options.IsVariable)
			{
				if (line.Length > position + name.Length)
				{
					string rest = line.Substring(position + name.Length);
					rest = rest.Trim();
					// The trimmed rest must start with '(', so "Foo (a)" passes, and IndexOf then
					// finds that bracket.
					if (!rest.StartsWith("(", System.StringComparison.Ordinal))
					{
						return true;
					}
					int openIndex = line.IndexOf('(', position);
					int closeIndex = _a987._a1047(line, openIndex, BracketType.Round);
					if (options.MaxArguments > 0)
					{
						string arguments = _a987._a1078(line, openIndex, closeIndex).Trim();
						// An empty argument text counts as 0; otherwise the count is the number of
						// pieces _a987._a1036 splits at commas. For example, "Foo(a, b)" with
						// MaxArguments 1 gives 2, which rejects the hit.
						int argumentCount = ((arguments.Length == 0) ? 0 : _a987._a1036(arguments, ',').Length);
						if (argumentCount > options.MaxArguments || argumentCount < options.MinArguments)
						{
							return true;
						}
					}
					// Without AllowChainedAccess, a '.' right after the closing bracket, as in
					// "Foo().Bar", rejects the hit.
					if (!options.AllowChainedAccess && closeIndex > -1 && closeIndex + 1 < line.Length && line[closeIndex + 1] == '.')
					{
						return true;
					}
				}
				else
				{
					return true;
				}
			}
		}
		return false;
	}

	/// <summary>
	/// Deletes every "(Of ...)" clause found after startIndex, from "(Of" through the index
	/// _a987._a1047 returns, so "List(Of T)" becomes "List". A clause with no index found stays,
	/// and the search moves on past it.
	/// </summary>
	private static void RemoveGenericOfClauses(ref string line, int startIndex)
	{
		int position = startIndex;
		while ((position = _a987._a1039(line, "(Of", position + 1)) > startIndex)
		{
			int closeIndex = _a987._a1047(line, position, BracketType.Round);
			if (closeIndex > -1)
			{
				line = line.Remove(position, 1 + closeIndex - position);
			}
		}
	}

	internal static bool IsArgumentMismatch(string expression, string memberName, bool isProperty, int maxArguments, int minArguments, bool isIndexer)
	{
		// Only expressions ending in ')' are checked; anything else returns false.
		if (expression.EndsWith(")", System.StringComparison.Ordinal))
		{
			// A property written with parentheses is a mismatch, except in Java or C++ where its
			// name starts with "get", since there properties appear as getter calls.
			if (isProperty && !isIndexer)
			{
				if (_a1352._a1369 == _a0.JavaCode || _a1352._a1369 == _a0.CPlusCode)
				{
					if (!memberName.StartsWith("get", System.StringComparison.Ordinal))
					{
						return true;
					}
				}
				else
				{
					return true;
				}
			}
			int openIndex = _a987._a1048(expression, expression.Length - 1, BracketType.Round);
			if (openIndex == -1)
			{
				return true;
			}
			string arguments = _a987._a1078(expression, openIndex, BracketType.Round).Trim();
			// Empty parentheses are a mismatch only when at least one argument is required. Any
			// arguments are a mismatch when maxArguments is 0.
			if (arguments.Length == 0)
			{
				if (minArguments > 0)
				{
					return true;
				}
			}
			else
			{
				if (maxArguments == 0)
				{
					return true;
				}
				string[] argumentList = _a987._a1037(arguments, ',');
				// For example, "Foo(a, b)" with minimum 1 and maximum 1 gives two pieces, which is
				// a mismatch.
				if (argumentList.Length < minArguments || argumentList.Length > maxArguments)
				{
					return true;
				}
			}
		}
		return false;
	}
}
