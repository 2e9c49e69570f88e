/*
 * Classifies single lines of source text for a line-based converter and pulls names, type
 * parameters, base types and parameter parts out of header text. It tells type, method, field,
 * property, event, delegate, namespace and control-statement lines apart. Most tests search the
 * line for texts held in _a1459 with _a987._a1041 or _a987._a1039 and decide from the index they
 * return. GetLineType runs these tests in a fixed order, so the first one that matches decides the
 * kind, and ContainsOnlyStatements applies GetLineType line by line to a whole snippet. Several
 * members branch on _a1352._a1369 to handle the VB and C++ settings, and the members at the end
 * forward to other helpers or add entries to Warnings.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

static class LineClassifier
{
	/// <summary>
	/// IsEventSubscription and IsEventUnsubscription match a handler whose right side starts with
	/// this text; their VB branches test the literal "AddressOf AnonymousMethod" form instead.
	/// </summary>
	internal const string AnonymousMethodPrefix = "AnonymousMethod";

	internal static string VarianceNotAllowedMessage
	{
		get
		{
			// Built again from _a1352._a1374 on every read, so it follows any change to that
			// value.
			return _a1352._a1374 + " does not allow specifying covariance or contravariance in a generic type list:";
		}
	}

	/// <summary>
	/// Scans the snippet split by _a987._a994 and stops at the first line that decides.
	/// Declaration-like lines return false: a directive starting with directivePrefix, an attribute
	/// line, an access modifier, or a classified kind other than Other or an allowed file-level
	/// line. A line ending in "=&gt;" or a control statement returns true. If no line decides,
	/// including for an empty snippet, the result is true.
	/// </summary>
	internal static bool ContainsOnlyStatements(string code, string directivePrefix)
	{
		List<string> lines = new List<string>();
		lines.AddRange(_a987._a994(code));
		for (int lineIndex = 0; lineIndex < lines.Count; lineIndex++)
		{
			string line = lines[lineIndex];
			string trimmedLine, removedText;
			LineKind lineType;
			trimmedLine = line.TrimEnd('\r').Trim();
			// Lines of zero or one character, such as a lone brace, never decide the result.
			if (trimmedLine.Length > 1)
			{
				if (trimmedLine[0] == '#')
				{
					// Directives that do not start with directivePrefix are skipped and do not end
					// the scan.
					if (trimmedLine.StartsWith(directivePrefix, StringComparison.Ordinal))
					{
						return false;
					}
				}
				else
				{
					if (trimmedLine[0] == '[')
					{
						return false;
					}
					// Comment lines are skipped.
					if (!trimmedLine.StartsWith("//", StringComparison.Ordinal))
					{
						// The first such line ends the scan with true, so declarations on later
						// lines are never examined.
						if (trimmedLine.EndsWith("=>", StringComparison.Ordinal))
						{
							return true;
						}
						if (HasAccessModifier(trimmedLine))
						{
							return false;
						}
						if (IsControlStatement(trimmedLine))
						{
							return true;
						}
						// trimmedLine is rewritten in place by _a1107._a1165 before it is
						// classified.
						_a1107._a1165(ref trimmedLine, out removedText);
						// The empty type name sends IsMethodHeader down its branch for lines with
						// no known type name, and _a157._a167 decides which half of GetLineType
						// runs.
						lineType = GetLineType(trimmedLine, _a157._a167(trimmedLine, lines, lineIndex), "");
						// A file-level declaration still counts as a statement unless it holds the
						// text _a1459._a1519 or _a1459._a1513.
						if (lineType == LineKind.FileLevelDeclaration)
						{
							if (_a987._a1041(trimmedLine, _a1459._a1519, 0, false, true) > -1)
							{
								return false;
							}
							if (_a987._a1041(trimmedLine, _a1459._a1513, 0, false, true) > -1)
							{
								return false;
							}
						}
						else if (lineType != LineKind.Other)
						{
							// Any other kind, such as a header, property, event, delegate or using
							// line, marks the snippet as declarations.
							return false;
						}
					}
				}
			}
		}
		return true;
	}

	/// <summary>
	/// When isBlockStart is true, the header tests run in the order class, struct, interface,
	/// event, enum, namespace, method, then a trailing "=&gt;". When it is false, the order is
	/// abstract method, partial method, short-hand property, API, event, delegate, using,
	/// assignment, then parenthesis checks. A line no test claims is Other, so the order decides
	/// which kind a line matching several tests gets.
	/// </summary>
	internal static LineKind GetLineType(string line, bool isBlockStart, string typeName)
	{
		if (isBlockStart)
		{
			if (IsClassHeader(line))
			{
				return LineKind.ClassHeader;
			}
			if (IsStructHeader(line))
			{
				return LineKind.StructureHeader;
			}
			if (IsInterfaceHeader(line))
			{
				return LineKind.InterfaceHeader;
			}
			// Because this comes before the enum and method tests, a block-starting line with the
			// event text is an explicit event header even if it also has parentheses.
			if (IsEventDeclaration(line))
			{
				return LineKind.ExplicitEventHeader;
			}
			if (IsEnumHeader(line))
			{
				return LineKind.EnumHeader;
			}
			// The namespace text must be followed by a space at the very start of the trimmed
			// line, not merely appear somewhere in it.
			if (line.Trim().StartsWith(_a1459._a1500 + " ", StringComparison.Ordinal))
			{
				return LineKind.NamespaceStatement;
			}
			// typeName lets IsMethodHeader recognise a constructor or destructor, whose only word
			// before the parenthesis is the type's name.
			if (IsMethodHeader(line, typeName))
			{
				return LineKind.MethodHeader;
			}
			if (line.EndsWith("=>", StringComparison.Ordinal))
			{
				return LineKind.FileLevelDeclaration;
			}
		}
		else
		{
			if (IsAbstractMethodHeader(line))
			{
				return LineKind.AbstractMethodHeader;
			}
			if (IsPartialMethodDefinition(line))
			{
				return LineKind.PartialMethodDefinition;
			}
			if (IsShortHandProperty(line))
			{
				return LineKind.ShortHandProperty;
			}
			if (IsApiDeclaration(line))
			{
				return LineKind.APIDeclaration;
			}
			if (IsEventDeclaration(line))
			{
				return LineKind.EventDeclaration;
			}
			if (IsDelegateDeclaration(line))
			{
				return LineKind.DelegateDeclaration;
			}
			if (line.Trim().StartsWith("using ", StringComparison.Ordinal))
			{
				return LineKind.UsingStatement;
			}
			// Only the first '=' is used, as found by _a987._a1039.
			int equalsIndex = _a987._a1039(line, "=", 0);
			// When the text left of the '=' equals what _a987._a1076 returns for it, the line is
			// treated as an assignment and classified Other.
			if (equalsIndex > -1 && _a987._a1076(line.Substring(0, equalsIndex).Trim()) == line.Substring(0, equalsIndex).Trim())
			{
				return LineKind.Other;
			}
			int parenIndex = _a987._a1039(line, "(", 0);
			// A line without any '(' that reached this point is taken as a file-level declaration.
			if (parenIndex == -1)
			{
				return LineKind.FileLevelDeclaration;
			}
			// An '=' that comes before the first '(' marks a declaration with an initializer, such
			// as one set from a method call, rather than a call statement.
			if (equalsIndex > -1 && equalsIndex < parenIndex)
			{
				return LineKind.FileLevelDeclaration;
			}
		}
		return LineKind.Other;
	}

	/// <summary>
	/// Covers only class, struct, interface and enum headers; namespace, event and method headers
	/// give false.
	/// </summary>
	internal static bool IsTypeHeader(LineKind lineType)
	{
		switch (lineType)
		{
			case LineKind.ClassHeader:
				return true;
			case LineKind.StructureHeader:
				return true;
			case LineKind.InterfaceHeader:
				return true;
			case LineKind.EnumHeader:
				return true;
			default:
				return false;
		}
	}

	internal static bool IsClassHeader(string line)
	{
		int keywordIndex = _a987._a1041(line, _a1459._a1468, 0, false, true);
		if (keywordIndex > -1)
		{
			// The keywordIndex == 0 test comes first, so the character before the text is read
			// only when there is one. A ':' directly before the text rejects the match.
			if (keywordIndex == 0 || _a987._a1068(line, keywordIndex - 1) != ':')
			{
				return true;
			}
		}
		return false;
	}

	internal static bool IsStructHeader(string line)
	{
		// Same test as IsClassHeader applied to _a1459._a1520, with the same ':' exclusion.
		int keywordIndex = _a987._a1041(line, _a1459._a1520, 0, false, true);
		if (keywordIndex > -1)
		{
			if (keywordIndex == 0 || _a987._a1068(line, keywordIndex - 1) != ':')
			{
				return true;
			}
		}
		return false;
	}

	internal static bool IsInterfaceHeader(string line)
	{
		if (_a987._a1041(line, _a1459._a1495, 0, false, true) > -1)
		{
			return true;
		}
		return false;
	}

	internal static bool IsEnumHeader(string line)
	{
		if (_a987._a1041(line, _a1459._a1477, 0, false, true) > -1)
		{
			return true;
		}
		return false;
	}

	internal static bool IsEventDeclaration(string line)
	{
		// GetLineType calls this in both of its branches; a block start gives ExplicitEventHeader
		// and any other line gives EventDeclaration.
		if (_a987._a1041(line, _a1459._a1478, 0, false, true) > -1)
		{
			return true;
		}
		return false;
	}

	internal static bool IsDelegateDeclaration(string line)
	{
		if (_a987._a1041(line, _a1459._a1472, 0, false, true) > -1)
		{
			return true;
		}
		return false;
	}

	private static bool IsAbstractMethodHeader(string line)
	{
		// A line with _a1459._a1461 counts unless it also holds _a1459._a1468 not preceded by ':'.
		// This is the same test IsClassHeader uses, so a matching type header is not taken for a
		// method.
		if (_a987._a1041(line, _a1459._a1461, 0, false, true) > -1)
		{
			int classIndex = _a987._a1041(line, _a1459._a1468, 0, false, true);
			if (classIndex == -1 || _a987._a1068(line, classIndex - 1) == ':')
			{
				return true;
			}
		}
		return false;
	}

	private static bool IsPartialMethodDefinition(string line)
	{
		// True for lines with _a1459._a1509 but without _a1459._a1468, so a partial type header is
		// excluded.
		if (_a987._a1041(line, _a1459._a1509, 0, false, true) > -1 && _a987._a1041(line, _a1459._a1468, 0, false, true) == -1)
		{
			return true;
		}
		return false;
	}

	private static bool IsApiDeclaration(string line)
	{
		int keywordIndex = _a987._a1041(line, _a1459._a1481, 0, false, true);
		if (keywordIndex > -1)
		{
			// The '(' search starts at the matched text, so only a parenthesis after _a1459._a1481
			// counts.
			int parenIndex = _a987._a1039(line, "(", keywordIndex);
			if (parenIndex > keywordIndex)
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// With a '(', a single word before it generally gives true; with more words, a few exclusions
	/// give false. Without a '(', the result is true exactly when the trimmed line contains a
	/// space, so "int Count" gives true and "Count" alone gives false.
	/// </summary>
	private static bool IsMethodHeader(string line, string typeName)
	{
		int parenIndex = _a987._a1039(line, "(", 0);
		if (parenIndex > -1)
		{
			string beforeParen = line.Substring(0, parenIndex).Trim();
			// Only a single word, with no space, stands before the parenthesis here.
			if (beforeParen.IndexOf(" ") == -1)
			{
				if (typeName.Length > 0)
				{
					if (beforeParen == typeName)
					{
						return true;
					}
					if (beforeParen == "~" + typeName)
					{
						return true;
					}
					if (beforeParen == "~ " + typeName)
					{
						return true;
					}
				}
				else
				{
					// With no type name, a word starting with '~' is accepted at once, before the
					// control-statement check.
					if (beforeParen.StartsWith("~", StringComparison.Ordinal))
					{
						return true;
					}
					// Only with an empty typeName can a control statement make a single-word line
					// return false.
					if (IsControlStatement(line))
					{
						return false;
					}
				}
				// Reached by every single-word case not returned above, including a word that
				// differs from a non-empty typeName.
				return true;
			}
			// A multi-word prefix equal to _a1459._a1476, or containing _a1459._a1472, is not a
			// method header.
			if (beforeParen == _a1459._a1476)
			{
				return false;
			}
			if (_a987._a1041(beforeParen, _a1459._a1472, 0, false, true) > -1)
			{
				return false;
			}
			// An '=' before the parenthesis means an assignment, unless the prefix also holds
			// _a1459._a1505.
			if (beforeParen.IndexOf("=") > -1 && beforeParen.IndexOf(_a1459._a1505) == -1)
			{
				return false;
			}
			return true;
		}
		// Trim removes only the ends of the line, so any inner space makes the line count as a
		// header.
		if (line.Trim().IndexOf(" ") == -1)
		{
			return false;
		}
		return true;
	}

	internal static bool IsIndexerDeclaration(string line)
	{
		// The text _a1459._a1523 must be followed directly by '[' to match.
		return _a987._a1041(line, _a1459._a1523 + "[", 0, false, true) > -1;
	}

	internal static bool HasNoVoidKeyword(string line)
	{
		return _a987._a1041(line, _a1459._a1530, 0, false, true) == -1;
	}

	private static bool IsShortHandProperty(string line)
	{
		if (_a987._a1041(line, _a1459._a1461, 0, false, true) == -1)
		{
			// The removal step below is what makes spacing inside the braces irrelevant.
			string compactLine = line.Trim().Replace(" ", "");
			// Spaces are removed first, so spacing inside the braces does not matter. Lines
			// containing _a1459._a1461 are never short-hand properties.
			// An auto-property with an initial value, as in "{get;set;}=0", counts as well.
			return compactLine.EndsWith(_a1459._a1488 + ";}", StringComparison.Ordinal) || compactLine.EndsWith(_a1459._a1518 + ";}", StringComparison.Ordinal) || compactLine.IndexOf(_a1459._a1488 + ";}=", StringComparison.Ordinal) > -1 || compactLine.IndexOf(_a1459._a1518 + ";}=", StringComparison.Ordinal) > -1;
		}
		return false;
	}

	internal static bool IsOperatorDeclaration(string line)
	{
		return _a987._a1041(line, _a1459._a1505, 0, false, true) > -1;
	}

	/// <summary>
	/// The combined text _a1459._a1511 + " " + _a1459._a1496 is tested before either part alone, so
	/// the two-word form is returned whole. _a1459._a1512 is tested first of all, and an empty
	/// string means none of the texts was found.
	/// </summary>
	internal static string GetAccessModifier(string line)
	{
		if (_a987._a1041(line, _a1459._a1512, 0, false, true) > -1)
		{
			return _a1459._a1512;
		}
		if (_a987._a1041(line, _a1459._a1511 + " " + _a1459._a1496, 0, false, true) > -1)
		{
			return _a1459._a1511 + " " + _a1459._a1496;
		}
		if (_a987._a1041(line, _a1459._a1511, 0, false, true) > -1)
		{
			return _a1459._a1511;
		}
		if (_a987._a1041(line, _a1459._a1496, 0, false, true) > -1)
		{
			return _a1459._a1496;
		}
		if (_a987._a1041(line, _a1459._a1510, 0, false, true) > -1)
		{
			return _a1459._a1510;
		}
		return "";
	}

	/// <summary>
	/// Visits each ':' from left to right and stops at the first whose preceding last word has no
	/// '.' and is not preceded by _a1459._a1531. This skips colons inside constraint clauses. When
	/// no colon qualifies, IndexOf returns -1, which ends the loop, so -1 is returned.
	/// </summary>
	internal static int GetBaseListColonIndex(string header)
	{
		int colonIndex = -1;
		while ((colonIndex = header.IndexOf(":", colonIndex + 1)) > -1)
		{
			string lastWord = _a987._a1076(header.Substring(0, colonIndex));
			if (lastWord.IndexOf(".") == -1 && _a987._a1075(header.Substring(0, colonIndex - lastWord.Length - 1)) != _a1459._a1531)
			{
				break;
			}
		}
		return colonIndex;
	}

	internal static string GetFieldName(string line)
	{
		// With an '=', only the text before it is passed to _a987._a1075; without one, trailing
		// ';' characters are removed first.
		int equalsIndex = _a987._a1039(line, "=", 0);
		if (equalsIndex > -1)
		{
			return _a987._a1075(line.Substring(0, equalsIndex));
		}
		line = line.TrimEnd(';');
		return _a987._a1075(line);
	}

	internal static string GetClassName(string line)
	{
		if (_a987._a1041(line, _a1459._a1468 + " ", 0) > -1)
		{
			// The name starts just past the matched text and its trailing space. _a987._a1071
			// reads the name from there, and the same search is repeated to find the start.
			int nameIndex = _a987._a1041(line, _a1459._a1468 + " ", 0) + _a1459._a1468.Length + 1;
			return _a987._a1071(line.Substring(nameIndex));
		}
		return "";
	}

	internal static string GetStructName(string line)
	{
		if (_a987._a1041(line, _a1459._a1520 + " ", 0) > -1)
		{
			// Same steps as GetClassName, applied to the text _a1459._a1520.
			int nameIndex = _a987._a1041(line, _a1459._a1520 + " ", 0) + _a1459._a1520.Length + 1;
			return _a987._a1071(line.Substring(nameIndex));
		}
		return "";
	}

	internal static string GetInterfaceName(string line)
	{
		if (_a987._a1041(line, _a1459._a1495 + " ", 0) > -1)
		{
			// Same steps as GetClassName, applied to the text _a1459._a1495.
			int nameIndex = _a987._a1041(line, _a1459._a1495 + " ", 0) + _a1459._a1495.Length + 1;
			return _a987._a1071(line.Substring(nameIndex));
		}
		return "";
	}

	internal static string GetInterfaceName(string line, out bool isGeneric)
	{
		if (_a987._a1041(line, _a1459._a1495 + " ", 0) > -1)
		{
			int nameIndex = _a987._a1041(line, _a1459._a1495 + " ", 0) + _a1459._a1495.Length + 1;
			string name = _a987._a1071(line.Substring(nameIndex));
			// The name counts as generic only when the character read by _a987._a1067 directly
			// after the name is '<'.
			if (_a987._a1067(line, nameIndex + name.Length) == '<')
			{
				isGeneric = true;
			}
			else
			{
				isGeneric = false;
			}
			return name;
		}
		isGeneric = false;
		return "";
	}

	/// <summary>
	/// Like the two-output overload, but it also appends each trimmed type parameter to the
	/// caller's list. That list must not be null and is never cleared first. An empty text between
	/// the angle brackets adds nothing.
	/// </summary>
	internal static string GetInterfaceName(string line, out bool isGeneric, List<string> typeParameters)
	{
		if (_a987._a1041(line, _a1459._a1495 + " ", 0) > -1)
		{
			int nameIndex = _a987._a1041(line, _a1459._a1495 + " ", 0) + _a1459._a1495.Length + 1;
			string name = _a987._a1071(line.Substring(nameIndex));
			if (_a987._a1067(line, nameIndex + name.Length) == '<')
			{
				isGeneric = true;
				int angleIndex = line.IndexOf('<', nameIndex + name.Length);
				// The '<' is searched from the end of the name, so a '<' earlier in the line is
				// not used.
				string typeParameterText = _a987._a1078(line, angleIndex, BracketType.Angle).Trim();
				if (typeParameterText.Length > 0)
				{
					string[] parts = _a987._a1037(typeParameterText, ',');
					for (int i = 0; i < parts.Length; i++)
					{
						typeParameters.Add(parts[i].Trim());
					}
				}
			}
			else
			{
				isGeneric = false;
			}
			return name;
		}
		isGeneric = false;
		return "";
	}

	internal static string GetNameBeforeColon(string line)
	{
		// Cuts at the first ':' as found by _a987._a1039, if any, and passes the rest of the work
		// to _a987._a1075; GetEnumName forwards here.
		int colonIndex = _a987._a1039(line, ":", 0);
		if (colonIndex > -1)
		{
			return _a987._a1075(line.Substring(0, colonIndex));
		}
		return _a987._a1075(line);
	}

	/// <summary>
	/// Finds the last ')' and its matching '(' with _a987._a1048, then takes the last word before
	/// that '('. If a '&gt;' sits just before the '(', the whole generic list is skipped first.
	/// Returns an empty string when the line has no ')'. GetDelegateName forwards here.
	/// </summary>
	internal static string GetNameBeforeLastParentheses(string line)
	{
		int closeIndex = line.LastIndexOf(')');
		if (closeIndex == -1)
		{
			return "";
		}
		int openIndex = _a987._a1048(line, closeIndex, BracketType.Round);
		if (_a987._a1068(line, openIndex - 1) == '>')
		{
			int angleCloseIndex = line.LastIndexOf('>', openIndex - 1);
			int angleOpenIndex = _a987._a1048(line, angleCloseIndex, BracketType.Angle);
			return _a987._a1076(line.Substring(0, angleOpenIndex));
		}
		return _a987._a1076(line.Substring(0, openIndex));
	}

	/// <summary>
	/// The line must start with the type and the name, optionally after one leading modifier text.
	/// An '=' initializer or a ',' may follow the name. Lines that start with the excluded texts,
	/// with "yield", or with "delete " under the C++ setting are rejected first.
	/// </summary>
	internal static bool IsFieldDeclaration(string line, RemoveGenericListMethod removeGenericList)
	{
		line = line.Trim();
		if (_a987._a996(line, _a1459._a1489, false, true) || _a987._a996(line, _a1459._a1524, false, true) || _a987._a996(line, _a1459._a1516, false, false) || _a987._a996(line, "yield", false, true) || (_a1352._a1369 == _a0.CPlusCode && _a987._a996(line, "delete ", false, true)))
		{
			return false;
		}
		// removeGenericList rewrites the line, so the type comparisons below see the type without
		// its generic arguments.
		removeGenericList(ref line);
		if (_a987._a1041(line, "volatile", 0, false, true) == 0)
		{
			// Only one of the two leading texts is stripped, together with the single character
			// after it.
			line = line.Substring("volatile".Length + 1);
		}
		else if (_a987._a1041(line, _a1459._a1469, 0, false, true) == 0)
		{
			line = line.Substring(_a1459._a1469.Length + 1);
		}
		int spaceIndex;
		string typeName;
		string firstWord = _a987._a1072(line);
		// When a '[' follows the first word, the type runs up to the matching ']' found by
		// _a987._a1085, so an array type is treated as one word. An unmatched bracket rejects the
		// line.
		if (_a987._a1067(line, firstWord.Length) == '[')
		{
			int bracketIndex = line.IndexOf('[');
			int bracketEndIndex = _a987._a1085(line, bracketIndex, BracketType.Square);
			if (bracketEndIndex > -1)
			{
				typeName = line.Substring(0, 1 + bracketEndIndex);
				spaceIndex = _a987._a1039(line, " ", bracketEndIndex);
			}
			else
			{
				return false;
			}
		}
		else
		{
			typeName = firstWord;
			spaceIndex = _a987._a1039(line, " ", 0);
		}
		// The first space must come directly after the type; anything else between them rejects
		// the line.
		if (spaceIndex != typeName.Length)
		{
			return false;
		}
		int equalsIndex = _a987._a1039(line, "=", spaceIndex);
		// A space is inserted before a tight '=', so "int x= 1" is then compared in the form "int
		// x =".
		if (equalsIndex > -1 && line[equalsIndex - 1] != ' ')
		{
			line = line.Insert(equalsIndex, " ");
		}
		int nextSpaceIndex = _a987._a1039(line, " ", spaceIndex + 1);
		string fieldName;
		// With no space after the name, the line minus its ';' must be just the type, one space
		// and the name. For "int count;" the type is "int", its first space is at 3, which equals
		// its length, and "int count" matches.
		if (nextSpaceIndex == -1)
		{
			fieldName = _a987._a1071(line.Substring(spaceIndex + 1));
			if (line.TrimEnd(';') == typeName + " " + fieldName)
			{
				return true;
			}
			if (line.StartsWith(typeName + " " + fieldName + ",", StringComparison.Ordinal))
			{
				return true;
			}
			return false;
		}
		else
		{
			fieldName = _a987._a1071(line.Substring(spaceIndex + 1));
			// With more text after the name, it must continue with " =" or with a comma.
			if (line.StartsWith(typeName + " " + fieldName + " =", StringComparison.Ordinal))
			{
				return true;
			}
			if (line.StartsWith(typeName + " " + fieldName + ",", StringComparison.Ordinal) || line.StartsWith(typeName + " " + fieldName + " ,", StringComparison.Ordinal))
			{
				return true;
			}
			return false;
		}
	}

	internal static bool HasAccessModifier(string line)
	{
		// Tests the same four texts as GetAccessModifier, but only for presence.
		return _a987._a1041(line, _a1459._a1512, 0, false, true) > -1 || _a987._a1041(line, _a1459._a1511, 0, false, true) > -1 || _a987._a1041(line, _a1459._a1496, 0, false, true) > -1 || _a987._a1041(line, _a1459._a1510, 0, false, true) > -1;
	}

	internal static bool PreviousLineIsControlStatement(List<string> lines, int lineIndex, out string indentation)
	{
		indentation = "";
		if (lineIndex > 0)
		{
			// _a1107._a1178 picks the line to check, starting from the one just before lineIndex.
			// A result of -1 means there is none.
			int previousIndex = _a1107._a1178(lines, lineIndex - 1);
			if (previousIndex > -1)
			{
				string previousLine = lines[previousIndex].Trim();
				// Lines of one character or fewer are never control statements, and indentation
				// stays empty when the result is false.
				if (previousLine.Length > 1 && IsControlStatement(previousLine))
				{
					indentation = _a987._a1000(lines[previousIndex]);
					return true;
				}
			}
		}
		return false;
	}

	internal static bool IsControlStatement(string line)
	{
		// Every space is removed first, so "x (" and "x(" compare alike. This is also why the
		// space-holding text _a1459._a1476 is compacted before it is compared.
		string compactLine = line.Trim().Replace(" ", "");
		// Some texts must be followed directly by '(', others only have to lead the line as
		// checked by _a987._a996, and the bare words checked, unchecked and unsafe must make up
		// the whole line.
		if (compactLine.StartsWith(_a1459._a1490 + "(", StringComparison.Ordinal) || compactLine.StartsWith(_a1459._a1476.Replace(" ", "") + "(", StringComparison.Ordinal) || compactLine.StartsWith(_a1459._a1486 + "(", StringComparison.Ordinal) || compactLine.StartsWith(_a1459._a1486 + _a1459._a1474 + "(", StringComparison.Ordinal) || compactLine.StartsWith(_a1459._a1532 + "(", StringComparison.Ordinal) || _a987._a996(compactLine, _a1459._a1473, false, true) || _a987._a996(compactLine, _a1459._a1475, false, true) || _a987._a996(compactLine, _a1459._a1488, false, true) || _a987._a996(compactLine, _a1459._a1518, false, true) || _a987._a996(compactLine, _a1459._a1526, false, true) || _a987._a996(compactLine, _a1459._a1467, false, true) || _a987._a996(compactLine, _a1459._a1484, false, true) || compactLine.StartsWith(_a1459._a1522 + "(", StringComparison.Ordinal) || compactLine == "checked" || compactLine == "unchecked" || compactLine == "unsafe" || _a987._a996(compactLine, _a1459._a1462, false, true) || _a987._a996(compactLine, _a1459._a1515, false, true) || compactLine.StartsWith(_a1459._a1527 + "(", StringComparison.Ordinal) || compactLine.StartsWith(_a1459._a1499 + "(", StringComparison.Ordinal) || compactLine.StartsWith(_a1459._a1485 + "(", StringComparison.Ordinal))
		{
			return true;
		}
		return false;
	}

	internal static bool IsEventSubscription(string line)
	{
		bool isMethodGroup;
		string handler;
		return IsEventSubscription(line, out isMethodGroup, out handler);
	}

	/// <summary>
	/// Two forms are accepted. The first is "+=" followed by _a1459._a1502 and a parenthesised
	/// argument, in four spacings. The second is a handler given directly after "+=". handler
	/// receives the argument text or the right side. isMethodGroup is set for the second form even
	/// when the result is then false.
	/// </summary>
	internal static bool IsEventSubscription(string line, out bool isMethodGroup, out string handler)
	{
		isMethodGroup = false;
		handler = "";
		if (_a987._a1039(line, "+=", 0) == -1)
		{
			return false;
		}
		// Matching ignores letter case only under the VB setting.
		bool caseSensitive = _a1352._a1369 != _a0.VBCode;
		int operatorIndex;
		operatorIndex = _a987._a1039(line, "+= " + _a1459._a1502, 0, false, caseSensitive);
		if (operatorIndex == -1)
		{
			operatorIndex = _a987._a1039(line, "+=" + _a1459._a1502, 0, false, caseSensitive);
		}
		if (operatorIndex == -1)
		{
			operatorIndex = _a987._a1039(line, "+= (" + _a1459._a1502, 0, false, caseSensitive);
		}
		if (operatorIndex == -1)
		{
			operatorIndex = _a987._a1039(line, "+=(" + _a1459._a1502, 0, false, caseSensitive);
		}
		if (operatorIndex > -1)
		{
			int newIndex = _a987._a1041(line, _a1459._a1502, operatorIndex, false, caseSensitive);
			int parenIndex = line.IndexOf('(', newIndex);
			if (parenIndex > -1)
			{
				// Under VB, a leading "(Of ...)" group belongs to the type, so the argument list
				// is the next '(' after it.
				if (_a1352._a1369 == _a0.VBCode && line.Substring(parenIndex).StartsWith("(Of ", StringComparison.Ordinal))
				{
					int closeIndex = _a987._a1047(line, parenIndex, BracketType.Round);
					if (closeIndex > -1)
					{
						parenIndex = line.IndexOf('(', closeIndex + 1);
					}
				}
				string arguments = _a987._a1078(line, parenIndex, BracketType.Round);
				string delegateType = _a987._a1072(line.Substring(newIndex + _a1459._a1502.Length));
				// The handler is accepted when the delegate type passes _a1352._a1247 or ends with
				// "EventHandler". Failing that, it is accepted when the argument text itself
				// passes _a1663._a1696.
				if (_a1352._a1247(delegateType) || delegateType.EndsWith("EventHandler", StringComparison.Ordinal))
				{
					handler = arguments;
					return true;
				}
				if (_a1663._a1696(arguments))
				{
					handler = arguments;
					return true;
				}
			}
		}
		else
		{
			isMethodGroup = true;
			operatorIndex = _a987._a1039(line, "+=", 0);
			// Something must follow "+=" for the right side to be read.
			if (operatorIndex > -1 && operatorIndex + 2 < line.Length)
			{
				string rightSide = line.Substring(operatorIndex + 2).Trim();
				if (_a1352._a1369 == _a0.VBCode)
				{
					if (rightSide.StartsWith("AddressOf AnonymousMethod", StringComparison.Ordinal) || rightSide.StartsWith("(AddressOf AnonymousMethod", StringComparison.Ordinal))
					{
						handler = rightSide.Substring("AddressOf ".Length).TrimStart();
						return true;
					}
					// VB inline Function or Sub lambdas, bare or in parentheses, count as handlers
					// as written.
					if (_a987._a996(rightSide, "Function") || _a987._a996(rightSide, "(Function") || _a987._a996(rightSide, "Sub") || _a987._a996(rightSide, "(Sub"))
					{
						handler = rightSide;
						return true;
					}
				}
				else
				{
					if (rightSide.StartsWith(AnonymousMethodPrefix, StringComparison.Ordinal))
					{
						handler = rightSide;
						return true;
					}
				}
				// A right side accepted by neither prefix check still counts when its first word
				// passes _a1663._a1696.
				string firstWord = _a987._a1072(rightSide);
				if (firstWord.Length > 0 && _a1663._a1696(firstWord))
				{
					handler = rightSide;
					return true;
				}
			}
		}
		return false;
	}

	internal static bool IsEventUnsubscription(string line)
	{
		bool isMethodGroup;
		string handler;
		return IsEventUnsubscription(line, out isMethodGroup, out handler);
	}

	/// <summary>
	/// Same steps as IsEventSubscription with "-=". Its VB branch accepts the plain "AddressOf
	/// AnonymousMethod" prefix and does not check inline Function or Sub lambdas.
	/// </summary>
	internal static bool IsEventUnsubscription(string line, out bool isMethodGroup, out string handler)
	{
		isMethodGroup = false;
		handler = "";
		if (_a987._a1039(line, "-=", 0) == -1)
		{
			return false;
		}
		bool caseSensitive = _a1352._a1369 != _a0.VBCode;
		int operatorIndex;
		operatorIndex = _a987._a1039(line, "-= " + _a1459._a1502, 0, false, caseSensitive);
		if (operatorIndex == -1)
		{
			operatorIndex = _a987._a1039(line, "-=" + _a1459._a1502, 0, false, caseSensitive);
		}
		if (operatorIndex == -1)
		{
			operatorIndex = _a987._a1039(line, "-= (" + _a1459._a1502, 0, false, caseSensitive);
		}
		if (operatorIndex == -1)
		{
			operatorIndex = _a987._a1039(line, "-=(" + _a1459._a1502, 0, false, caseSensitive);
		}
		if (operatorIndex > -1)
		{
			int newIndex = _a987._a1041(line, _a1459._a1502, operatorIndex, false, caseSensitive);
			int parenIndex = line.IndexOf('(', newIndex);
			if (parenIndex > -1)
			{
				if (_a1352._a1369 == _a0.VBCode && line.Substring(parenIndex).StartsWith("(Of ", StringComparison.Ordinal))
				{
					int closeIndex = _a987._a1047(line, parenIndex, BracketType.Round);
					if (closeIndex > -1)
					{
						parenIndex = line.IndexOf('(', closeIndex + 1);
					}
				}
				string arguments = _a987._a1078(line, parenIndex, BracketType.Round);
				string delegateType = _a987._a1072(line.Substring(newIndex + _a1459._a1502.Length));
				if (_a1352._a1247(delegateType) || delegateType.EndsWith("EventHandler", StringComparison.Ordinal))
				{
					handler = arguments;
					return true;
				}
				if (_a1663._a1696(arguments))
				{
					handler = arguments;
					return true;
				}
			}
		}
		else
		{
			isMethodGroup = true;
			operatorIndex = _a987._a1039(line, "-=", 0);
			if (operatorIndex > -1 && operatorIndex + 2 < line.Length)
			{
				string rightSide = line.Substring(operatorIndex + 2).Trim();
				if (_a1352._a1369 == _a0.VBCode)
				{
					if (rightSide.StartsWith("AddressOf AnonymousMethod", StringComparison.Ordinal))
					{
						handler = rightSide.Substring("AddressOf ".Length).TrimStart();
						return true;
					}
				}
				else
				{
					if (rightSide.StartsWith(AnonymousMethodPrefix, StringComparison.Ordinal))
					{
						handler = rightSide;
						return true;
					}
				}
				string firstWord = _a987._a1072(rightSide);
				if (firstWord.Length > 0 && _a1663._a1696(firstWord))
				{
					handler = rightSide;
					return true;
				}
			}
		}
		return false;
	}

	/// <summary>
	/// Walks each '(' from the start and returns the first one that _a987._a1061 rejects for curly
	/// brackets. Under VB, each "(Of ...)" group is skipped whole. Returns -1 when there is no '('
	/// or when a VB group has no closing ')'.
	/// </summary>
	internal static int GetFirstMethodParenIndex(string line)
	{
		int parenIndex = -1;
		while ((parenIndex = _a987._a1039(line, "(", parenIndex + 1)) > -1)
		{
			if (_a1352._a1369 == _a0.VBCode && _a987._a1039(line, "(Of ", parenIndex) == parenIndex)
			{
				int closeIndex = _a987._a1047(line, parenIndex, BracketType.Round);
				if (closeIndex == -1)
				{
					return -1;
				}
				// After the jump, the loop's +1 resumes the search just past the group's closing
				// parenthesis.
				parenIndex = closeIndex;
				continue;
			}
			else if (!_a987._a1061(line, parenIndex, BracketType.Curly))
			{
				break;
			}
		}
		return parenIndex;
	}

	/// <summary>
	/// The two searches through _a157._a173 run independently from the line after lineIndex. A
	/// property can therefore report one accessor, both or neither, each with its own index.
	/// </summary>
	internal static void FindPropertyAccessors(List<string> lines, int lineIndex, out bool hasGetter, out bool hasSetter, out int getterIndex, out int setterIndex)
	{
		if (_a157._a173(lines, _a1459._a1488, lineIndex + 1, false, false, out getterIndex, "", false))
		{
			hasGetter = true;
		}
		else
		{
			hasGetter = false;
		}
		if (_a157._a173(lines, _a1459._a1518, lineIndex + 1, false, false, out setterIndex, "", false))
		{
			hasSetter = true;
		}
		else
		{
			hasSetter = false;
		}
	}

	/// <summary>
	/// Only leading whitespace is removed here. Unlike IsControlStatement, inner spaces stay and no
	/// '(' is required.
	/// </summary>
	internal static bool StartsWithControlKeyword(string line)
	{
		if (line.TrimStart().StartsWith(_a1459._a1490, StringComparison.Ordinal))
		{
			return true;
		}
		if (line.TrimStart().StartsWith(_a1459._a1475, StringComparison.Ordinal))
		{
			return true;
		}
		if (line.TrimStart().StartsWith(_a1459._a1532, StringComparison.Ordinal))
		{
			return true;
		}
		if (line.TrimStart().StartsWith(_a1459._a1473, StringComparison.Ordinal))
		{
			return true;
		}
		if (line.TrimStart().StartsWith(_a1459._a1486, StringComparison.Ordinal))
		{
			return true;
		}
		return false;
	}

	internal static bool ContainsAnonymousMethod(string line, bool nativeTarget)
	{
		if (_a1352._a1369 == _a0.VBCode && _a1352._a1378)
		{
			return false;
		}
		if (_a987._a1039(line, "=>", 0) > -1)
		{
			if (_a1352._a1369 == _a0.JavaCode)
			{
				return true;
			}
			// A non-native target with "=>" but no delegate text falls through to the test below
			// and can still return false.
			if (nativeTarget)
			{
				_a741._a755(CommentKind.ToDo, "Lambda expressions and anonymous methods are not converted to native C++ unless the option to convert to C++0x lambdas is selected:");
				return true;
			}
		}
		if (_a987._a1041(line, _a1459._a1472, 0, false, true) > -1)
		{
			int keywordIndex = _a987._a1041(line, _a1459._a1472, 0, false, true);
			char nextChar = _a987._a1067(line, keywordIndex + _a1459._a1472.Length);
			switch (nextChar)
			{
				case '(':
				case '{':
				case '\0':
					if (_a1352._a1369 != _a0.JavaCode)
					{
						if (nativeTarget)
						{
							_a741._a755(CommentKind.ToDo, "Lambda expressions and anonymous methods are not converted to native C++ unless the option to convert to C++0x lambdas is selected:");
						}
						else
						{
							_a741._a755(CommentKind.ToDo, "Lambda expressions and anonymous methods are not converted by " + Application.ProductName + " if local variables of the outer method are referenced within the anonymous method:");
						}
					}
					return true;
			}
		}
		return false;
	}

	internal static string GetDelegateInstanceName(string line)
	{
		// Lines holding _a1459._a1530 or _a1459._a1505 give an empty result.
		if (_a987._a1041(line, _a1459._a1530, 0, false, true) > -1 || _a987._a1041(line, _a1459._a1505, 0, false, true) > -1)
		{
			return "";
		}
		bool searching = true;
		string newKeyword;
		if (_a1352._a1369 == _a0.VBCode)
		{
			// Under VB, the new text is the version returned by _a987._a1009.
			newKeyword = _a987._a1009(_a1459._a1502);
		}
		else
		{
			newKeyword = _a1459._a1502;
		}
		string[] modifiers = new string[10] { _a1459._a1512, _a1459._a1510, _a1459._a1496, _a1459._a1511, _a1459._a1519, _a1459._a1529, _a1459._a1507, _a1459._a1461, _a1459._a1517, newKeyword };
		int position = _a987._a1000(line).Length;
		// Each pass tries all ten modifier texts at the current position and steps past any match
		// plus one separator. The loop repeats until a pass finds none, so modifiers are skipped
		// in any order.
		while (searching)
		{
			bool found = false;
			for (int i = 0; i < modifiers.Length; i++)
			{
				if (line.Substring(position).StartsWith(modifiers[i], StringComparison.Ordinal))
				{
					position += modifiers[i].Length + 1;
					found = true;
				}
			}
			if (!found)
			{
				searching = false;
			}
		}
		// A '~' after the modifiers means a destructor, which has no instance name.
		if (_a987._a1067(line, position) == '~')
		{
			return "";
		}
		string name = _a987._a1072(line.Substring(position));
		int nameIndex = line.IndexOf(name, position);
		position = nameIndex + name.Length;
		if (_a987._a1067(line, position) == '<')
		{
			int angleIndex = line.IndexOf("<", nameIndex);
			int angleEndIndex = _a987._a1047(line, angleIndex, BracketType.Angle);
			if (angleEndIndex > -1)
			{
				position = angleEndIndex + 1;
			}
			else
			{
				// With an unmatched '<', only the name itself is returned.
				return line.Substring(nameIndex, position - nameIndex).Trim();
			}
		}
		if (_a1352._a1369 == _a0.VBCode && line.Substring(position).TrimStart().StartsWith("(Of ", StringComparison.Ordinal))
		{
			int ofIndex = line.IndexOf("(Of ", position);
			int ofEndIndex = _a987._a1047(line, ofIndex, BracketType.Round);
			if (ofEndIndex > -1)
			{
				position = ofEndIndex + 1;
			}
			else
			{
				return line.Substring(nameIndex, position - nameIndex).Trim();
			}
		}
		else if (_a987._a1067(line, position) == '(')
		{
			return "";
		}
		// An array bracket after the name is kept as part of the result.
		if (line.Substring(position).TrimStart().StartsWith("[", StringComparison.Ordinal))
		{
			int bracketIndex = line.IndexOf('[', position);
			int bracketEndIndex = _a987._a1085(line, bracketIndex, BracketType.Square);
			if (bracketEndIndex > -1)
			{
				position = bracketEndIndex + 1;
			}
			else
			{
				return line.Substring(nameIndex, position - nameIndex).Trim();
			}
		}
		string result = line.Substring(nameIndex, position - nameIndex).Trim();
		if (_a1352._a1369 == _a0.VBCode)
		{
			// Each VB "(Of X)" is rewritten as "<X>". The closing parenthesis is replaced before
			// the opening one, so the edit after ofIndex leaves that index valid.
			int ofIndex = -1;
			while ((ofIndex = result.IndexOf("(Of ", ofIndex + 1)) > -1)
			{
				int closeIndex = _a987._a1047(result, ofIndex, BracketType.Round);
				if (closeIndex > -1)
				{
					_a987._a1026(ref result, closeIndex, 1, ">");
					_a987._a1026(ref result, ofIndex, "(Of ".Length, "<");
				}
			}
		}
		return result;
	}

	internal static void GetAutoPropertyAccess(string line, out bool isReadOnly, out bool isWriteOnly)
	{
		isReadOnly = false;
		isWriteOnly = false;
		// Spaces are removed first, so the text must be followed directly by ';' to count. When
		// the _a1459._a1488 form is missing, the property is write-only and isReadOnly stays false
		// even if the other form is missing too.
		string compactLine = line.Replace(" ", "");
		if (!compactLine.Contains(_a1459._a1488 + ";"))
		{
			isWriteOnly = true;
			return;
		}
		if (!compactLine.Contains(_a1459._a1518 + ";"))
		{
			isReadOnly = true;
		}
	}

	internal static string GetNamespaceName(string line)
	{
		// The trimmed line must start with _a1459._a1500, as GetLineType checks before it reports
		// a namespace.
		return line.Trim().Substring(_a1459._a1500.Length).Trim();
	}

	/// <summary>
	/// removeGenericList runs first, so generic arguments never shape the name. With a '(' before
	/// any '{', the name comes from the text before the '('. Otherwise the line is treated as a
	/// property or indexer. isQualified is true when _a987._a1075 and _a987._a1076 give different
	/// results for the same text.
	/// </summary>
	internal static string GetMemberName(string line, out bool isQualified, RemoveGenericListMethod removeGenericList)
	{
		removeGenericList(ref line);
		int parenIndex = line.IndexOf('(');
		int curlyIndex = line.IndexOf('{');
		if (parenIndex > -1)
		{
			if (curlyIndex == -1 || parenIndex < curlyIndex)
			{
				string name = _a987._a1075(line.Substring(0, parenIndex));
				string lastWord = _a987._a1076(line.Substring(0, parenIndex));
				isQualified = name != lastWord;
				return name;
			}
		}
		int curlyOpenIndex;
		if (line.EndsWith("}", StringComparison.Ordinal))
		{
			// The matching '{' for the trailing '}' is found with _a987._a1048. A ']' just before
			// it marks an indexer, whose name is "get_Item" under VB and _a1459._a1523 otherwise.
			curlyOpenIndex = _a987._a1048(line, line.Length - 1, BracketType.Curly);
			isQualified = false;
			if (line.Substring(0, curlyOpenIndex).TrimEnd().EndsWith("]", StringComparison.Ordinal))
			{
				if (_a1352._a1369 == _a0.VBCode)
				{
					return "get_Item";
				}
				return _a1459._a1523;
			}
			return _a987._a1075(line.Substring(0, curlyOpenIndex));
		}
		else if (line.EndsWith("]", StringComparison.Ordinal))
		{
			// An indexer counts as qualified only when ".this[" appears in it.
			isQualified = _a987._a1039(line, ".this[", 0, true, true) > -1;
			if (_a1352._a1369 == _a0.VBCode)
			{
				return "get_Item";
			}
			return _a1459._a1523;
		}
		string memberName = _a987._a1075(line);
		string finalWord = _a987._a1076(line);
		isQualified = memberName != finalWord;
		return memberName;
	}

	internal static string GetMemberName(string line, RemoveGenericListMethod removeGenericList)
	{
		bool isQualified;
		return GetMemberName(line, out isQualified, removeGenericList);
	}

	internal static _a1408 GetInnermostLoop(Stack<_a1408> blocks)
	{
		if (blocks != null && blocks.Count > 0)
		{
			// Stack<T>.ToArray lists items in pop order, top first, so the first loop found is the
			// innermost. The result is null for a null or empty stack, or when no loop is open.
			_a1408[] blockArray = blocks.ToArray();
			for (int i = 0; i < blockArray.Length; i++)
			{
				switch (blockArray[i]._a1409)
				{
					case BlockType.DoWhileBlock:
						return blockArray[i];
					case BlockType.WhileBlock:
						return blockArray[i];
					case BlockType.ForBlock:
						return blockArray[i];
					case BlockType.ForEachBlock:
						return blockArray[i];
				}
			}
		}
		return null;
	}

	internal static _a1408 GetInnermostBreakableBlock(Stack<_a1408> blocks)
	{
		if (blocks != null && blocks.Count > 0)
		{
			_a1408[] blockArray = blocks.ToArray();
			for (int i = 0; i < blockArray.Length; i++)
			{
				// Same search as GetInnermostLoop, except that a switch block also stops it.
				switch (blockArray[i]._a1409)
				{
					case BlockType.SwitchBlock:
						return blockArray[i];
					case BlockType.DoWhileBlock:
						return blockArray[i];
					case BlockType.WhileBlock:
						return blockArray[i];
					case BlockType.ForBlock:
						return blockArray[i];
					case BlockType.ForEachBlock:
						return blockArray[i];
				}
			}
		}
		return null;
	}

	/// <summary>
	/// name starts as the whole header and the other outputs start empty. With a base-list colon,
	/// the text after it is split at _a1459._a1531 into base types and constraints. Type parameters
	/// are taken only when a '&gt;' sits directly before the colon. Without a colon, the first
	/// '&lt;' to its matching '&gt;' becomes the type parameters, and any text after that becomes
	/// constraints.
	/// </summary>
	internal static void SplitTypeHeader(string header, out string name, out string typeParameters, out string baseTypes, out string constraints)
	{
		name = header;
		typeParameters = "";
		baseTypes = "";
		constraints = "";
		int colonIndex = GetBaseListColonIndex(header);
		if (colonIndex > -1)
		{
			int whereIndex = _a987._a1041(header, _a1459._a1531, colonIndex, false, true);
			if (whereIndex > -1)
			{
				baseTypes = header.Substring(colonIndex + 1, whereIndex - colonIndex - 1).Trim();
				constraints = header.Substring(whereIndex).Trim();
			}
			else
			{
				baseTypes = header.Substring(colonIndex + 1).Trim();
			}
			if (_a987._a1068(header, colonIndex - 1) == '>')
			{
				int angleEndIndex = header.LastIndexOf(">", colonIndex);
				int angleStartIndex = _a987._a1048(header, angleEndIndex, BracketType.Angle);
				// If no matching '<' is found, name stays the whole header.
				if (angleStartIndex > -1)
				{
					typeParameters = header.Substring(angleStartIndex, 1 + angleEndIndex - angleStartIndex);
					name = header.Substring(0, angleStartIndex).TrimEnd();
					return;
				}
			}
			else
			{
				name = header.Substring(0, colonIndex).TrimEnd();
				return;
			}
		}
		else
		{
			int angleIndex = header.IndexOf("<");
			if (angleIndex > -1)
			{
				// We need to skip nested references like <T, BarList<T>> etc.
				int closeIndex = _a987._a1047(header, angleIndex, BracketType.Angle);
				if (closeIndex > -1)
				{
					typeParameters = header.Substring(angleIndex, 1 + closeIndex - angleIndex);
					// Only when text follows the '>' are the name trimmed and the constraints
					// filled.
					if (closeIndex < header.Length - 1)
					{
						name = header.Substring(0, angleIndex).TrimEnd();
						constraints = header.Substring(closeIndex + 1).Trim();
						return;
					}
					name = header.Substring(0, angleIndex);
				}
			}
		}
	}

	internal static string GetBaseTypeName(string header, out List<string> typeParameters)
	{
		// typeParameters stays null unless the first base type is generic.
		typeParameters = null;
		int colonIndex = GetBaseListColonIndex(header);
		if (colonIndex > -1)
		{
			string baseList;
			int whereIndex;
			if (colonIndex > -1)
			{
				whereIndex = _a987._a1041(header, _a1459._a1531, colonIndex, false, true);
				if (whereIndex > -1)
				{
					baseList = header.Substring(colonIndex + 1, whereIndex - colonIndex - 1).Trim();
				}
				else
				{
					baseList = header.Substring(colonIndex + 1).TrimStart();
				}
			}
			else
			{
				baseList = "";
			}
			// Only the first entry of the base list is used.
			string[] baseTypes = _a987._a1037(baseList, ',');
			string firstBase;
			int angleIndex;
			firstBase = baseTypes[0].Trim();
			if (firstBase.EndsWith(">", StringComparison.Ordinal))
			{
				angleIndex = _a987._a1048(firstBase, firstBase.Length - 1, BracketType.Angle);
				if (angleIndex > -1)
				{
					// A generic first base is tested in its "Name`" form. If _a1352._a1240 accepts
					// it, the result is an empty string.
					firstBase = firstBase.Substring(0, angleIndex) + "`";
				}
			}
			if (_a1352._a1240(firstBase))
			{
				return "";
			}
			string baseType = baseTypes[0].Trim();
			int typeParameterIndex = baseType.IndexOf("<");
			if (typeParameterIndex > -1)
			{
				typeParameters = GetTypeParameters(baseType);
				return baseType.Substring(0, typeParameterIndex).TrimEnd();
			}
			return baseTypes[0].Trim();
		}
		return "";
	}

	internal static string GetFrameworkTypeName(string typeText)
	{
		string typeName, suffix;
		// _a157._a201 splits the text into a name and a suffix. The built-in C# aliases map to
		// framework names with the suffix added again, so if it gives "int" and "[]", the result
		// is "Int32[]". "void" always returns "Void" without the suffix.
		_a157._a201(typeText, out typeName, out suffix);
		switch (typeName)
		{
			case "void":
				return "Void";
			case "string":
				return "String" + suffix;
			case "float":
				return "Single" + suffix;
			case "bool":
				return "Boolean" + suffix;
			case "double":
				return "Double" + suffix;
			case "byte":
				return "Byte" + suffix;
			case "sbyte":
				return "SByte" + suffix;
			case "char":
				return "Char" + suffix;
			case "decimal":
				return "Decimal" + suffix;
			case "object":
				return "Object" + suffix;
			case "short":
				return "Int16" + suffix;
			case "int":
				return "Int32" + suffix;
			case "long":
				return "Int64" + suffix;
			case "ushort":
				return "UInt16" + suffix;
			case "uint":
				return "UInt32" + suffix;
			case "ulong":
				return "UInt64" + suffix;
		}
		// Any other name is passed to _a987._a1075 before the suffix is appended.
		return _a987._a1075(typeName) + suffix;
	}

	internal static void ParseParameter(string parameter, out string name, out string typeArguments, out string typeName, out string arraySuffix, out string modifiers, out bool isVoidPointer, out string defaultValue, out bool isArgList)
	{
		int equalsIndex = parameter.IndexOf('=');
		// An '=' counts as a default value only when _a987._a1061 rejects it for round brackets.
		if (equalsIndex > -1 && !_a987._a1061(parameter, equalsIndex, BracketType.Round))
		{
			// defaultValue keeps a leading space and the trimmed '=' part, as in " = null".
			defaultValue = " " + parameter.Substring(equalsIndex).Trim();
			parameter = parameter.Substring(0, equalsIndex).TrimEnd();
		}
		else
		{
			defaultValue = "";
		}
		name = _a987._a1076(parameter);
		// "__arglist" fills every output with fixed values and returns early.
		if (name == "__arglist")
		{
			isArgList = true;
			typeName = "__arglist";
			typeArguments = "";
			arraySuffix = "";
			modifiers = "";
			isVoidPointer = false;
			return;
		}
		else
		{
			isArgList = false;
		}
		string typeText = parameter.Substring(0, parameter.Length - name.Length).Trim();
		// Type arguments are cut out of the type text, as a VB "(Of ...)" group or a '<...>' list.
		// Any text after them is joined back on, so the modifier and array parts stay in place.
		if (_a1352._a1369 == _a0.VBCode)
		{
			int ofIndex = _a987._a1039(typeText, "(Of ", 0);
			if (ofIndex > -1)
			{
				int ofEndIndex = _a987._a1047(typeText, ofIndex, BracketType.Round);
				typeArguments = typeText.Substring(ofIndex, 1 + ofEndIndex - ofIndex);
				if (ofEndIndex != typeText.Length - 1)
				{
					typeText = typeText.Substring(0, ofIndex) + typeText.Substring(ofEndIndex + 1);
				}
				else
				{
					typeText = typeText.Substring(0, ofIndex);
				}
			}
			else
			{
				typeArguments = "";
			}
		}
		else
		{
			int angleIndex = _a987._a1039(typeText, "<", 0);
			if (angleIndex > -1)
			{
				int angleEndIndex = _a987._a1047(typeText, angleIndex, BracketType.Angle);
				typeArguments = typeText.Substring(angleIndex, 1 + angleEndIndex - angleIndex);
				if (angleEndIndex != typeText.Length - 1)
				{
					typeText = typeText.Substring(0, angleIndex) + typeText.Substring(angleEndIndex + 1);
				}
				else
				{
					typeText = typeText.Substring(0, angleIndex);
				}
			}
			else
			{
				typeArguments = "";
			}
		}
		// The pointer form built from _a1459._a1530 and '*' is matched ignoring spaces. It returns
		// the _a987._a1009 form of _a1459._a1504 as the type name.
		if (typeText.Replace(" ", "") == _a1459._a1530 + "*")
		{
			typeName = _a987._a1009(_a1459._a1504);
			arraySuffix = "";
			typeText = _a1459._a1504;
			isVoidPointer = true;
			modifiers = "";
			return;
		}
		string baseType = _a157._a190(typeText);
		int bracketIndex = baseType.IndexOf('[');
		if (bracketIndex > -1)
		{
			// The array suffix starts at the first '[' of the base type from _a157._a190.
			arraySuffix = baseType.Substring(bracketIndex);
			typeName = baseType.Substring(0, bracketIndex);
		}
		else
		{
			arraySuffix = "";
			typeName = baseType;
		}
		isVoidPointer = false;
		// modifiers is the text in front of the base type. For "ref int[] values", if _a157._a190
		// gives "int[]", typeName is "int", arraySuffix is "[]" and modifiers is "ref".
		modifiers = typeText.Substring(0, typeText.Length - baseType.Length).Trim();
	}

	internal static List<string> GetTypeParameters(string header)
	{
		int angleIndex = _a987._a1039(header, "<", 0);
		if (angleIndex == -1)
		{
			return null;
		}
		int colonIndex = header.IndexOf(':');
		// A '<' that appears only after the first ':' belongs to the base list, so the result is
		// null rather than the base's arguments.
		if (colonIndex > -1 && angleIndex > colonIndex)
		{
			return null;
		}
		int angleEndIndex = _a987._a1047(header, angleIndex, BracketType.Angle);
		// The result is null for a missing or unmatched '<', and a list otherwise.
		if (angleEndIndex == -1)
		    return null;
			
		List<string> parameters = new List<string>();
		string parameterText = _a987._a1078(header, angleIndex, angleEndIndex);
		foreach (string item in _a987._a1036(parameterText, ','))
		{
			// The type parameter may be of form IComparer<in T> or IComparer<out T> so we need
			// to get rid of any "in " and "out " texts appearing as prefix.
			string typeParameter = item.Trim();
			if (typeParameter.StartsWith("out ", StringComparison.Ordinal))
				typeParameter = typeParameter.Substring("out ".Length );
			else if (typeParameter.StartsWith("in ", StringComparison.Ordinal))
				typeParameter = typeParameter.Substring("in ".Length );
			parameters.Add(typeParameter);
		}
		return parameters;
	}

	// Other names the engine's main pass uses for the members above.
	internal static bool IsStatementSnippet(string code, string directivePrefix) => ContainsOnlyStatements(code, directivePrefix);
	/// <summary>
	/// Uses LocalExtensions.RemoveGenericArguments as the step that removes generic arguments.
	/// </summary>
	internal static string GetMemberName(string line) => GetMemberName(line, LocalExtensions.RemoveGenericArguments);
	// A line ending in "=>" opens a lambda whose block follows (as ContainsOnlyStatements reads it), never a method.
	internal static bool IsMethodDeclaration(string line, string typeName) => !line.TrimEnd().EndsWith("=>", StringComparison.Ordinal) && IsMethodHeader(line, typeName);
	internal static int GetParameterStart(string line) => GetFirstMethodParenIndex(line);
	internal static string GetEnumName(string line) => GetNameBeforeColon(line);
	internal static string GetDelegateName(string line) => GetNameBeforeLastParentheses(line);

	// The main pass's members that CSharpTests, the C# tests of the other build (directly or through
	// _g171), _g611 and StatementConversionHelper hold; the line kinds of both enums have the same
	// values.
	internal static LineType Classify(string line, bool hasBody, string className) => (LineType)GetLineType(line, hasBody, className);
	internal static string GetDelegateTypeParameters(string line) => CSharpTests.GetMethodTypeParameters(line);
	internal static bool IsEventSubscription(string line, bool allowLambda) => CSharpTests.IsEventSubscription(line, allowLambda);
	/// <summary>
	/// A parenIndex of -1 passes an empty text, so the counts are those of an empty list.
	/// </summary>
	internal static void GetParameterRange(string line, int parenIndex, out int parameterCount, out int requiredParameterCount) => CSharpTests.CountParameters(parenIndex > -1 ? line.Substring(parenIndex) : "", false, out parameterCount, out requiredParameterCount);
	internal static void TrackStatement(string line) => _g611._g616(line);
	internal static void ConvertStatementKeywords(ref string line) => StatementConversionHelper.RemoveAsyncModifier(ref line);

	/// <summary>
	/// Forwards to _g171._g212; the result comes entirely from that call.
	/// </summary>
	internal static string GetMemberName(string line, out bool isExplicitImplementation, out string interfaceName) => _g171._g212(line, out isExplicitImplementation, out interfaceName);

	/// <summary>
	/// True for a line holding C# 'unsafe' code, which is not converted; the note is added for each
	/// such line.
	/// </summary>
	internal static bool HasUnconvertibleSyntax(string line)
	{
		// Every call that finds the text adds the CSharpUnsafeCode warning, even for a line
		// already reported.
		if (_a987._a1041(line, "unsafe", 0, false, true) > -1)
		{
			Warnings.Add(Warning.CSharpUnsafeCode);
			return true;
		}
		return false;
	}

	/// <summary>
	/// True for a member whose type is a tuple, as in "(int, string) Find(". A name, not the
	/// "where" of a constraint, follows the type's parentheses.
	/// </summary>
	internal static bool ReturnsTuple(string line)
	{
		// In "(int, string) Find(", if this returns 0, the matching ')' is at 12 and the rest
		// "Find(" starts with a letter, so the result is true. In "void Find(int a)" the rest
		// after ')' is empty, so the result is false.
		int parenIndex = GetFirstMethodParenIndex(line);
		if (parenIndex == -1)
		{
			return false;
		}
		int closeIndex = _a987._a1047(line, parenIndex, BracketType.Round);
		if (closeIndex == -1)
		{
			return false;
		}
		string rest = line.Substring(closeIndex + 1).TrimStart();
		return rest.Length > 0 && (char.IsLetter(rest[0]) || rest[0] == '_') && !_a987._a996(rest, _a1459._a1531, false, true);
	}

	/// <summary>
	/// True for a member that returns by reference, as in "ref int Find(" or "ref readonly".
	/// </summary>
	internal static bool HasRefReturn(string line)
	{
		int parenIndex = GetFirstMethodParenIndex(line);
		// Only the text before the first method parenthesis is searched, so a ref parameter does
		// not count.
		string header = parenIndex > -1 ? line.Substring(0, parenIndex) : line;
		return _a987._a1041(header, Java.Tool.JavaConstants.RefKeyword, 0, false, true) > -1;
	}

	/// <summary>
	/// The event name and its delegate type from an event declaration: the type is the text
	/// between "event" and the last occurrence of the name.
	/// </summary>
	internal static void ParseEventDeclaration(string line, out string eventName, out string eventType)
	{
		// With no name from GetFieldName, eventType stays empty.
		eventName = GetFieldName(line);
		eventType = "";
		if (eventName.Length > 0)
		{
			int eventIndex = _a987._a1041(line, _a1459._a1478, 0, false, true);
			if (eventIndex > -1)
			{
				// The last occurrence of the name is used, so the same text appearing earlier
				// inside the type does not cut it short.
				int nameIndex = line.LastIndexOf(eventName, StringComparison.Ordinal);
				int typeStart = eventIndex + _a1459._a1478.Length;
				eventType = line.Substring(typeStart, nameIndex - typeStart).Trim();
			}
		}
	}

	/// <summary>
	/// True for a statement Java has no form for, which is kept as written with its note: a
	/// deconstruction, as in "var (x, y) = point;" or "(x, y) = (y, x);", or a ref local, as in
	/// "ref int item = ref items[0];".
	/// </summary>
	internal static bool IsUnsupportedStatement(string line)
	{
		string statement = line.Trim();
		// Both spacings of "var (" report a deconstruction declaration.
		if (statement.StartsWith("var (", StringComparison.Ordinal) || statement.StartsWith("var(", StringComparison.Ordinal))
		{
			Warnings.Add(Warning.DeconstructionDeclarations);
			return true;
		}
		if (statement.StartsWith("(", StringComparison.Ordinal))
		{
			int closeIndex = _a987._a1047(statement, 0, BracketType.Round);
			// The text after the matching ')' must start with '=' but not "==", so a comparison
			// such as "(a) == b" is not taken as a deconstruction.
			if (closeIndex > -1 && statement.Substring(closeIndex + 1).TrimStart().StartsWith("=", StringComparison.Ordinal) && !statement.Substring(closeIndex + 1).TrimStart().StartsWith("==", StringComparison.Ordinal))
			{
				Warnings.Add(Warning.DeconstructionAssignments);
				return true;
			}
		}
		// Any statement led by the ref text is reported; each match adds its warning.
		if (_a987._a996(statement, Java.Tool.JavaConstants.RefKeyword, false, true))
		{
			Warnings.Add(Warning.RefReturnLocalOrMethodCall);
			return true;
		}
		return false;
	}
}
