/*
 * Classifies single source lines for a code converter and pulls parts out of declaration headings:
 * type, member and variable names, return types, base classes, generic lists, initializers and
 * modifiers. Each test is a text search on the line through helpers in z_a649 against tokens held
 * in z_a1125. The source language in z_a989.z_a1006 selects angle-bracket or "(Of ...)" generic
 * handling and the case sensitivity of some searches. z_a68 walks a whole code string and uses
 * z_a69, whose tests run in a fixed order so the first match wins, together with z_a92 and z_a94.
 * The class holds no state of its own and reads only static settings on z_a989.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

static class z_a65
{
	/// <summary>
	/// Marker text that z_a95 and z_a97 look for on the right side of "+=" and "-=" to recognise an
	/// anonymous-method handler.
	/// </summary>
	internal const string z_a66 = "AnonymousMethod";

	internal static string z_a67
	{
		// Rebuilt on every read, so a change to z_a989.z_a1011 shows up in the next message.
		get { return z_a989.z_a1011 + " does not allow specifying covariance or contravariance in a generic type list:"; }
	}

	/// <summary>
	/// Scans the code line by line and returns false as soon as a line rules the result out. Such
	/// lines are a '#' line starting with directive, a line starting with '[', a z_a92 match, a
	/// file-level declaration holding z_a1185 or z_a1179, or any classified kind other than Other.
	/// It returns true at the first z_a94 match, or when every line has been passed over.
	/// </summary>
	internal static bool z_a68(string code, string directive)
	{
		List<string> scLines = new List<string>();
		scLines.AddRange(z_a649.z_a657(code));

		for (int i = 0; i < scLines.Count; i++)
		{
			string tmp = scLines[i];
			string scl = tmp.TrimEnd('\r').Trim();
			// Lines of one character, such as a lone brace, are skipped, so they never decide the
			// result.
			if (scl.Length > 1)
			{
				if (scl[0] == '#')
				{
					// Other '#' lines neither end the scan nor go on to classification.
					if (scl.StartsWith(directive)) { return false; }
				}
				else
				{
					if (scl[0] == '[') { return false; }
					if (!scl.StartsWith("//"))
					{
						// The z_a92 test runs before z_a94, so a line that matches both returns
						// false.
						if (z_a92(scl)) { return false; }
						if (z_a94(scl)) { return true; }

						string sLeadingComment;
						// scl is replaced through ref before it is classified. The split-off
						// leading comment is not used here.
						z_a779.z_a828(ref scl, out sLeadingComment);
						// An empty class name makes IsMethodHeader use its no-class branch, where
						// a z_a94 match is not treated as a method. z_a145.z_a152 decides from the
						// surrounding lines whether this line opens a block.
						LineKind slt = z_a69(scl, z_a145.z_a152(scl, scLines, i), "");
						// A file-level declaration without either token falls through and the scan
						// continues.
						if (slt == LineKind.FileLevelDeclaration)
						{
							if (z_a649.z_a702(scl, z_a1125.z_a1185, 0, false, true) > -1)
							{
								return false;
							}
							else if (z_a649.z_a702(scl, z_a1125.z_a1179, 0, false, true) > -1)
							{
								return false;
							}
						}
						else if (slt != LineKind.Other)
						{
							return false;
						}
					}
				}
			}
		}
		return true;

	}

	/// <summary>
	/// Block-opening lines are tested for class, structure, interface, explicit event, enum,
	/// namespace and method header, in that order. The other lines are tested for abstract method,
	/// partial method, shorthand property, API, event, delegate and using, and then the assignment
	/// and declaration rules. Because the first hit is returned, a line that matches two tests gets
	/// the earlier kind.
	/// </summary>
	internal static LineKind z_a69(string line, bool opensBlock, string className)
	{
		if (opensBlock)
		{
			if (z_a71(line))
			{
				return LineKind.ClassHeader;
			}
			if (z_a72(line))
			{
				return LineKind.StructureHeader;
			}
			if (z_a73(line))
			{
				return LineKind.InterfaceHeader;
			}
			if (z_a75(line))
			{
				return LineKind.ExplicitEventHeader;
			}
			if (z_a74(line))
			{
				return LineKind.EnumHeader;
			}
			// The token must start the trimmed line and be followed by a space. z_a105 depends on
			// that prefix.
			if (line.Trim().StartsWith(z_a1125.z_a1166 + " "))
			{
				return LineKind.NamespaceStatement;
			}
			if (IsMethodHeader(line, className))
			{
				return LineKind.MethodHeader;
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
			if (z_a75(line))
			{
				return LineKind.EventDeclaration;
			}
			if (z_a76(line))
			{
				return LineKind.DelegateDeclaration;
			}
			if (line.Trim().StartsWith("using "))
			{
				return LineKind.UsingStatement;
			}
			// z_a701 returns the first '=' it finds, or -1 when there is none, and the text to its
			// left decides the kind.
			int iAssignStart = z_a649.z_a701(line, "=", 0);
			if (iAssignStart > -1 && z_a649.z_a740(line.Substring(0, iAssignStart).Trim()) == line.Substring(0, iAssignStart).Trim())
			{
				// It's just an assignment. Don't treat it as a file-level declaration.
				return LineKind.Other;
			}
			// The first '(' decides the result. With no '(' the line is a file-level declaration.
			// When an '=' comes before the '(', as in "x y = f(1);", it is still a declaration.
			// When the '(' comes first, as in "f(a = 1);", the line is Other.
			int iOpenParen = z_a649.z_a701(line, "(", 0);
			if (iOpenParen == -1)
			{
				return LineKind.FileLevelDeclaration;
			}
			else
			{
				if (iAssignStart > -1 && iAssignStart < iOpenParen)
				{
					return LineKind.FileLevelDeclaration;
				}
			}
		}
		return LineKind.Other;
	}

	/// <summary>
	/// True for the four type-header kinds only. Explicit event, namespace and method headers
	/// return false.
	/// </summary>
	internal static bool z_a70(LineKind lineType)
	{
		switch (lineType)
		{
			case LineKind.ClassHeader:
			case LineKind.StructureHeader:
			case LineKind.InterfaceHeader:
			case LineKind.EnumHeader:
				return true;
		}
		return false;
	}

	internal static bool z_a71(string line)
	{
		// The token only counts when it is at the start or when the character z_a649.z_a732
		// reports just before it is not ':'.
		int iClass = z_a649.z_a702(line, z_a1125.z_a1134, 0, false, true);
		if (iClass > -1)
		{
			if (iClass == 0 || z_a649.z_a732(line, iClass - 1) != ':')
			{
				return true;
			}
		}
		return false;
	}

	internal static bool z_a72(string line)
	{
		int iStructure = z_a649.z_a702(line, z_a1125.z_a1186, 0, false, true);
		if (iStructure > -1)
		{
			if (iStructure == 0 || z_a649.z_a732(line, iStructure - 1) != ':')
			{
				return true;
			}
		}
		return false;
	}

	internal static bool z_a73(string line)
	{
		// True whenever the token appears anywhere in the line. No check is made on the character
		// before it.
		if (z_a649.z_a702(line, z_a1125.z_a1161, 0, false, true) > -1)
		{
			return true;
		}
		return false;
	}

	internal static bool z_a74(string line)
	{
		if (z_a649.z_a702(line, z_a1125.z_a1143, 0, false, true) > -1)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// z_a69 uses this same test for ExplicitEventHeader on block-opening lines and for
	/// EventDeclaration on other lines.
	/// </summary>
	internal static bool z_a75(string line)
	{
		if (z_a649.z_a702(line, z_a1125.z_a1144, 0, false, true) > -1)
		{
			return true;
		}
		return false;
	}

	internal static bool z_a76(string line)
	{

		if (z_a649.z_a702(line, z_a1125.z_a1138, 0, false, true) > -1)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Requires z_a1127. The search that follows looks for z_a1134, and the line only counts when
	/// z_a1134 is absent or preceded by ':'.
	/// </summary>
	private static bool IsAbstractMethodHeader(string line)
	{
		if (z_a649.z_a702(line, z_a1125.z_a1127, 0, false, true) > -1)
		{
			int iAbstract = z_a649.z_a702(line, z_a1125.z_a1134, 0, false, true);
			if (iAbstract == -1 || z_a649.z_a732(line, iAbstract - 1) == ':')
			{
				return true;
			}
		}
		return false;
	}

	private static bool IsPartialMethodDefinition(string line)
	{
		// A line with z_a1175 counts unless it also holds z_a1134.
		if (z_a649.z_a702(line, z_a1125.z_a1175, 0, false, true) > -1 && z_a649.z_a702(line, z_a1125.z_a1134, 0, false, true) == -1)
		{
			return true;
		}
		return false;
	}

	private static bool IsApiDeclaration(string line)
	{
		int iAPIDef = z_a649.z_a702(line, z_a1125.z_a1147, 0, false, true);
		if (iAPIDef > -1)
		{
			// The search starts at the token, so the '(' must come after the token's start. A line
			// with no '(' there returns false.
			int iOpenParen = z_a649.z_a701(line, "(", iAPIDef);
			if (iOpenParen > iAPIDef)
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// One word before '(' means a constructor, destructor or call-like header. When className is
	/// given and does not match, control still reaches the final return true, so any single word
	/// before '(' counts. With no className, the only exception is a line z_a94 treats as a
	/// statement opener. Several words before '(' count unless a listed token or an assignment
	/// rules them out.
	/// </summary>
	private static bool IsMethodHeader(string line, string className)
	{
		int iOpenParen = z_a649.z_a701(line, "(", 0);
		if (iOpenParen > -1)
		{
			string sBeforeParen = line.Substring(0, iOpenParen).Trim();
			if (sBeforeParen.IndexOf(" ") == -1)
			{
				if (className.Length > 0)
				{
					// Accounts for constructors and destructors
					if (sBeforeParen == className)
					{
						return true;
					}
					else if (sBeforeParen == ("~"+className) || sBeforeParen == ("~ "+className))
					{ return true; }
				}
				else
				{
					if (sBeforeParen.StartsWith("~"))
					{
						return true;
					}
					else
					{
						if (z_a94(line))
						{
							return false;
						}
					}
				}
				return true;
			}
			else
			{
				// A heading made of exactly the z_a1142 text before the paren is not a method.
				if (sBeforeParen == z_a1125.z_a1142)
				{
					return false;
				}
				if (z_a649.z_a702(sBeforeParen, z_a1125.z_a1138, 0, false, true) > -1)
				{
					return false;
				}
				// An '=' is allowed when z_a1171 also appears before the paren.
				if (sBeforeParen.IndexOf("=") > -1 && sBeforeParen.IndexOf(z_a1125.z_a1171) == -1)
				{
					return false; // If it has "=", it can't be a method. It must be an assignment.
				}
				return true;
			}
		}
		else
		{
			// No open paren: a declaration with more than one word is treated as a method header.
			if (line.Trim().IndexOf(" ") == -1)
			{
				return false;
			}
			return true;
		}
	}

	/// <summary>
	/// True when the line, after trailing whitespace is removed, does not end in ')'.
	/// </summary>
	internal static bool z_a77(string line)
	{
		return !(line.TrimEnd().EndsWith(")"));
	}

	internal static bool z_a78(string line)
	{
		// Matches only when '[' directly follows the z_a1189 token.
		return z_a649.z_a702(line, z_a1125.z_a1189 + "[", 0, false, true) > -1;
	}

	internal static bool z_a79(string line)
	{
		return z_a649.z_a702(line, z_a1125.z_a1196, 0, false, true) == -1;
	}

	private static bool IsShortHandProperty(string line)
	{
		// Lines that hold z_a1127 are never shorthand properties here, so the abstract case is
		// left to IsAbstractMethodHeader.
		if (z_a649.z_a702(line, z_a1125.z_a1127, 0, false, true) == -1)
		{
			// Removing the spaces lets "{ X ; }" and "{X;}" both match the ";}" endings.
			string sNoSpaces = line.Trim().Replace(" ", "");
			return sNoSpaces.EndsWith(z_a1125.z_a1154 + ";}") || sNoSpaces.EndsWith(z_a1125.z_a1184 + ";}");
		}
		return false;
	}

	internal static bool z_a80(string line)
	{
		return z_a649.z_a702(line, z_a1125.z_a1171, 0, false, true) > -1;
	}

	/// <summary>
	/// Tests run in a fixed order and the first found token is returned. The z_a1177 + " " +
	/// z_a1162 pair is checked before either token alone, so a line holding both gets the combined
	/// text. The result is "" when no token is found.
	/// </summary>
	internal static string z_a81(string line)
	{
		if (z_a649.z_a702(line, z_a1125.z_a1178, 0, false, true) > -1)
		{
			return z_a1125.z_a1178;
		}
		else if (z_a649.z_a702(line, z_a1125.z_a1177 + " " + z_a1125.z_a1162, 0, false, true) > -1)
		{
			return z_a1125.z_a1177 + " " + z_a1125.z_a1162;
		}
		else if (z_a649.z_a702(line, z_a1125.z_a1177, 0, false, true) > -1)
		{
			return z_a1125.z_a1177;
		}
		else if (z_a649.z_a702(line, z_a1125.z_a1162, 0, false, true) > -1)
		{
			return z_a1125.z_a1162;
		}
		else if (z_a649.z_a702(line, z_a1125.z_a1176, 0, false, true) > -1)
		{
			return z_a1125.z_a1176;
		}
		return "";
	}

	/// <summary>
	/// Walks through each ':' from left to right. It stops at the first one whose preceding word
	/// has no '.' and is not preceded by z_a1197. If no colon qualifies, the loop runs out and -1
	/// is returned.
	/// </summary>
	internal static int z_a82(string heading)
	{
		int iColon = -1;
		while ((iColon = heading.IndexOf(":", iColon + 1)) > -1)
		{
			string sBeforeColon = z_a649.z_a740(heading.Substring(0, iColon));
			if (sBeforeColon.IndexOf(".") == -1 && z_a649.z_a739(heading.Substring(0, iColon - sBeforeColon.Length - 1)) != z_a1125.z_a1197)
			{
				// If it doesn't contain a period, assume it's not a package name qualifier (e.g. System.Windows.Forms::DialogResult)
				break;
			}
		}
		return iColon;
	}

	internal static string z_a83(string declaration)
	{
		// Everything left of the first '=' is passed to z_a739. Without an '=', trailing
		// semicolons are removed first.
		int iCharp = z_a649.z_a701(declaration, "=", 0);
		if (iCharp > -1)
		{
			return z_a649.z_a739(declaration.Substring(0, iCharp));
		}
		else
		{
			declaration = declaration.TrimEnd(new char[] { ';' });
			return z_a649.z_a739(declaration);
		}
	}

	internal static string z_a84(string heading)
	{
		// The name starts one character past the token, to skip the space, and z_a735 takes it
		// from there. The result is "" when the token followed by a space is absent.
		if (z_a649.z_a702(heading, z_a1125.z_a1134 + " ", 0) > -1)
		{
			int iStartName = z_a649.z_a702(heading, z_a1125.z_a1134 + " ", 0) + z_a1125.z_a1134.Length + 1;
			return z_a649.z_a735(heading.Substring(iStartName));
		}
		return "";
	}

	internal static string z_a85(string heading)
	{
		if (z_a649.z_a702(heading, z_a1125.z_a1186 + " ", 0) > -1)
		{
			int iStartName = z_a649.z_a702(heading, z_a1125.z_a1186 + " ", 0) + z_a1125.z_a1186.Length + 1;
			return z_a649.z_a735(heading.Substring(iStartName));
		}
		return "";
	}

	internal static string z_a86(string heading)
	{
		if (z_a649.z_a702(heading, z_a1125.z_a1161 + " ", 0) > -1)
		{
			int iStartName = z_a649.z_a702(heading, z_a1125.z_a1161 + " ", 0) + z_a1125.z_a1161.Length + 1;
			return z_a649.z_a735(heading.Substring(iStartName));
		}
		return "";
	}

	internal static string z_a86(string heading, out bool isGeneric)
	{
		if (z_a649.z_a702(heading, z_a1125.z_a1161 + " ", 0) > -1)
		{
			int iStartName = z_a649.z_a702(heading, z_a1125.z_a1161 + " ", 0) + z_a1125.z_a1161.Length + 1;
			string sVal = z_a649.z_a735(heading.Substring(iStartName));
			// isGeneric is set from the single character right after the name, so only a '<'
			// directly there counts.
			if (z_a649.z_a731(heading, iStartName + sVal.Length) == '<')
			{
				isGeneric = true;
			}
			else
			{
				isGeneric = false;
			}
			return sVal;
		}
		isGeneric = false;
		return "";
	}

	/// <summary>
	/// genericArgs is appended to and never cleared. It is only touched when the name is followed
	/// by '&lt;' and the bracket contents are not empty.
	/// </summary>
	internal static string z_a86(string heading, out bool isGeneric, List<string> genericArgs)
	{
		if (z_a649.z_a702(heading, z_a1125.z_a1161 + " ", 0) > -1)
		{
			int iStartName = z_a649.z_a702(heading, z_a1125.z_a1161 + " ", 0) + z_a1125.z_a1161.Length + 1;
			string sVal = z_a649.z_a735(heading.Substring(iStartName));
			if (z_a649.z_a731(heading, iStartName + sVal.Length) == '<')
			{
				isGeneric = true;
				int iStartAngle = heading.IndexOf('<', iStartName + sVal.Length);
				string sGenericList = z_a649.z_a742(heading, iStartAngle, BracketType.Angle).Trim();
				if (sGenericList.Length > 0)
				{
					// Splits on ',' through z_a700, and each argument is trimmed before it is
					// added.
					string[] saGenericArgs = z_a649.z_a700(sGenericList, ',');
					for (int i = 0; i < saGenericArgs.Length; i++)
					{
						genericArgs.Add(saGenericArgs[i].Trim());
					}
				}
			}
			else
			{
				isGeneric = false;
			}
			return sVal;
		}
		isGeneric = false;
		return "";
	}

	internal static string z_a89(string line)
	{
		// Uses the text before the first ':' when there is one, and otherwise the whole line.
		int iColon = z_a649.z_a701(line, ":", 0);
		if (iColon > -1)
		{
			return z_a649.z_a739(line.Substring(0, iColon));
		}
		else
		{
			return z_a649.z_a739(line);
		}
	}

	internal static string z_a90(string line)
	{
		// The line must contain '('. With -1 here, Substring throws.
		int iOpenParen = line.IndexOf("(");
		return z_a649.z_a740(line.Substring(0, iOpenParen));
	}

	/// <summary>
	/// Lets the caller strip a generic list from the line in place, using rules for its own
	/// language.
	/// </summary>
	internal delegate void RemoveGenericListMethod(ref string line);

	/// <summary>
	/// Decides whether a line is a variable declaration. Lines that start with the tokens z_a1155,
	/// z_a1190, z_a1182 or "yield" are rejected, and so is "delete " in C++ source. After the
	/// generic list is removed, a leading "volatile" or z_a1135 is dropped. The data type, with any
	/// [] part, must then be followed by exactly one space and a name. After the name may come the
	/// end of the line, ';', ',' or " =".
	/// </summary>
	internal static bool z_a91(string line, RemoveGenericListMethod removeGenericList)
	{
		line = line.Trim();

		if (z_a649.z_a659(line, z_a1125.z_a1155, false, true) ||
			z_a649.z_a659(line, z_a1125.z_a1190, false, true) ||
			z_a649.z_a659(line, z_a1125.z_a1182, false, false) ||
			z_a649.z_a659(line, "yield", false, true) ||
			z_a989.z_a1006 == CodeLanguage.CPlusCode && z_a649.z_a659(line, "delete ", false, true))
		{
			return false;
		}

		removeGenericList(ref line);

		if (z_a649.z_a702(line, "volatile", 0, false, true) == 0)
		{
			// e.g. private volatile int1 = 0;
			line = line.Substring("volatile".Length + 1);
		}
		else if (z_a649.z_a702(line, z_a1125.z_a1135, 0, false, true) == 0)
		{
			// e.g. const int1 = 0;
			line = line.Substring(z_a1125.z_a1135.Length + 1);
		}

		int iNextSpace;
		string sDataType;

		string sZero = z_a649.z_a736(line);
		// When '[' follows the first word, the data type runs to its matching ']'. An unmatched
		// bracket means the line is treated as a statement.
		if (z_a649.z_a731(line, sZero.Length) == '[')
		{
			int iStartArrayIndices = line.IndexOf("[");
			int iEndArrayIndices = z_a649.z_a748(line, iStartArrayIndices, BracketType.Square);
			if (iEndArrayIndices > -1)
			{
				sDataType = line.Substring(0, 1 + iEndArrayIndices);
				iNextSpace = z_a649.z_a701(line, " ", iEndArrayIndices);
			}
			else
			{
				// This is just a statement, which might have a function call with indices.
				return false;
			}
		}
		else
		{
			sDataType = sZero;
			iNextSpace = z_a649.z_a701(line, " ", 0);
		}
		
		// The first space must sit right at the end of the data type. Otherwise the line is not a
		// declaration.
		if (iNextSpace != sDataType.Length)
		{
			return false;
		}
		int iNextEquals = z_a649.z_a701(line, "=", iNextSpace);
		if (iNextEquals > -1)
		{
			// A space is inserted before a bare '='. For example, "int a=0" becomes "int a =0" and
			// then passes the " =" check below.
			if (line[iNextEquals - 1] != ' ')
			{
				line = line.Insert(iNextEquals, " ");
			}
		}
		int iSecondSpace = z_a649.z_a701(line, " ", iNextSpace + 1);
		
		// With a single space, the line passes only as "type name", "type name;" or "type
		// name,...". For example, with type "int" and name "a", "int a;" passes because the
		// trimmed text equals "int a".
		if (iSecondSpace == -1)
		{
			string sVar1 = z_a649.z_a735(line.Substring(iNextSpace + 1));

			// If variable name is perhaps only followed by a semicolon
			if (line.TrimEnd(new char[] { ';' }) == sDataType + " " + sVar1)
			{
				return true;
			}

			if (line.StartsWith(sDataType + " " + sVar1 + ","))
			{
				return true;
			}

			return false;
		}

		// First variable name follows the first space
		string sVar2 = z_a649.z_a735(line.Substring(iNextSpace + 1));
		if (line.StartsWith(sDataType + " " + sVar2 + " ="))
		{
			return true;
		}

		// With type "int" and name "a", both "int a, b" and "int a , b" pass.
		if (line.StartsWith(sDataType + " " + sVar2 + ",") ||
			line.StartsWith(sDataType + " " + sVar2 + " ,"))
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Tests the same four tokens as z_a81, anywhere in the line, with no order of preference.
	/// </summary>
	internal static bool z_a92(string line)
	{
		if (z_a649.z_a702(line, z_a1125.z_a1178, 0, false, true) > -1 ||
			z_a649.z_a702(line, z_a1125.z_a1177, 0, false, true) > -1 ||
			z_a649.z_a702(line, z_a1125.z_a1162, 0, false, true) > -1 ||
			z_a649.z_a702(line, z_a1125.z_a1176, 0, false, true) > -1)
		{
			return true;
		}
		return false;
	}

	internal static bool z_a93(List<string> lines, int lineIndex, out string indent)
	{
		indent = "";

		if (lineIndex > 0)
		{
			int iPreviousNonBlank = z_a779.z_a842(lines, lineIndex - 1);
			if (iPreviousNonBlank > -1)
			{
				string sTrimmed = lines[iPreviousNonBlank].Trim();
				if (sTrimmed.Length > 1 && (z_a94(sTrimmed)))
				{
					indent = z_a649.z_a663(lines[iPreviousNonBlank]);
					return true;
				}
			}
		}
		return false;
	}

	internal static bool z_a94(string line)
	{
		// Spaces are removed first, so "x (" and "x(" compare the same. For the same reason,
		// z_a1142 has its spaces removed before the comparison.
		string sNoSpaces = line.Trim().Replace(" ", "");
		if (sNoSpaces.StartsWith(z_a1125.z_a1156 + "(") ||
			sNoSpaces.StartsWith(z_a1125.z_a1142.Replace(" ", "") + "(") ||
			sNoSpaces.StartsWith(z_a1125.z_a1152 + "(") ||
			sNoSpaces.StartsWith(z_a1125.z_a1152 + z_a1125.z_a1140 + "(") ||
			sNoSpaces.StartsWith(z_a1125.z_a1198 + "(") ||
			z_a649.z_a659(sNoSpaces, z_a1125.z_a1139, false, true) ||
			z_a649.z_a659(sNoSpaces, z_a1125.z_a1141, false, true) ||
			z_a649.z_a659(sNoSpaces, z_a1125.z_a1154, false, true) ||
			z_a649.z_a659(sNoSpaces, z_a1125.z_a1184, false, true) ||
			z_a649.z_a659(sNoSpaces, z_a1125.z_a1192, false, true) ||
			z_a649.z_a659(sNoSpaces, z_a1125.z_a1133, false, true) ||
			z_a649.z_a659(sNoSpaces, z_a1125.z_a1150, false, true) ||
			sNoSpaces.StartsWith(z_a1125.z_a1188 + "(") ||
			sNoSpaces == "checked" ||
			sNoSpaces == "unchecked" ||
			sNoSpaces == "unsafe" ||
			z_a649.z_a659(sNoSpaces, z_a1125.z_a1128, false, true) ||
			z_a649.z_a659(sNoSpaces, z_a1125.z_a1181, false, true) ||
			sNoSpaces.StartsWith(z_a1125.z_a1193 + "(") ||
			sNoSpaces.StartsWith(z_a1125.z_a1165 + "(") ||
			sNoSpaces.StartsWith(z_a1125.z_a1151 + "("))
		{
			return true;
		}
		return false;
	}

	internal static bool z_a95(string line)
	{
		// Overload for callers that only need the yes or no answer.
		bool unused1;
		string unused2;
		return z_a95(line, out unused1, out unused2);
	}

	/// <summary>
	/// Recognises an event-handler addition. When "+=" is followed by z_a1168, with or without one
	/// space, the name after it is sRef and the handler is the text inside the next round brackets.
	/// Otherwise noHandlerRef is set and the right side is checked for the anonymous-method marker,
	/// Function or Sub forms, or text that z_a1309.z_a1318 accepts.
	/// </summary>
	internal static bool z_a95(string line, out bool noHandlerRef, out string handlerText)
	{
		noHandlerRef = false;
		handlerText = "";
		if (z_a649.z_a701(line, "+=", 0) == -1)
		{
			return false;
		}
		// Token searches are case-insensitive only when the source language is VB.
		bool cs = !(z_a989.z_a1006 == CodeLanguage.VBCode);
		int iAddHandlerRef = z_a649.z_a701(line, "+= " + z_a1125.z_a1168, 0, false, cs);
		if (iAddHandlerRef == -1)
		{
			iAddHandlerRef = z_a649.z_a701(line, "+=" + z_a1125.z_a1168, 0, false, cs);
		}
		if (iAddHandlerRef > -1)
		{
			int iStartOfAddHandler = z_a649.z_a702(line, z_a1125.z_a1168, iAddHandlerRef, false, cs);
			string sEventThing = z_a649.z_a736(line.Substring(iStartOfAddHandler + z_a1125.z_a1168.Length));
			string sRef = z_a649.z_a739(sEventThing);
			int iAnonymousMeth;
			iAnonymousMeth = line.IndexOf("(", iAddHandlerRef + 1);

			if (iAnonymousMeth > -1)
			{
				int iParenLimit = 0;
				#region Look for a method group conversion like += (Of Integer)(AddressOf Foo)
				// A leading "(Of ...)" group is skipped so that the handler text comes from the
				// next round bracket.
				if (z_a989.z_a1006 == CodeLanguage.CSharpCode && line.Substring(iAnonymousMeth).StartsWith("(Of "))
				{
					iParenLimit = z_a649.z_a710(line, iAnonymousMeth, BracketType.Round);
					if (iParenLimit > -1)
					{
						iAnonymousMeth = line.IndexOf("(", iParenLimit + 1);
					}
				}
				#endregion
				string sFollowingParen = z_a649.z_a742(line, iAnonymousMeth, BracketType.Round);

				// A handler reference accepted by z_a989.z_a1030, or one that ends in
				// "EventHandler", is enough. Otherwise the bracket contents must pass
				// z_a1309.z_a1318.
				if (z_a989.z_a1030(sRef) || sRef.EndsWith("EventHandler"))
				{
					// If sRef is {EventName}Handler or {Name}EventHandler, we're adding a method group.
					handlerText = sFollowingParen;
					return true;
				}
				if (z_a1309.z_a1318(sFollowingParen))
				{
					handlerText = sFollowingParen;
					return true;
				}
			}
		}
		else
		{
			#region Look for anonymous methods
			// No handler ref. Look for an anonymous method.
			noHandlerRef = true;
			iAddHandlerRef = z_a649.z_a701(line, "+=", 0);
			// There must be at least one character after "+=".
			if (iAddHandlerRef > -1 && iAddHandlerRef + 2 < line.Length)
			{
				string sNewRight = line.Substring(iAddHandlerRef + 2).Trim();
				if (z_a989.z_a1006 == CodeLanguage.CSharpCode)
				{
					// Both forms give text that starts at the marker. "AddressOf AnonymousMethod1"
					// loses its first ten characters. "(AddressOf AnonymousMethod1" also loses ten
					// characters, which leaves " AnonymousMethod1" with the space then trimmed
					// away by TrimStart's default whitespace trimming.
					string sAnon = "AddressOf " + z_a66;
					if (sNewRight.StartsWith(sAnon) || sNewRight.StartsWith("(" + sAnon))
					{
						handlerText = sNewRight.Substring("AddressOf ".Length).TrimStart(new char[] { });
						return true;
					}
					else if (z_a649.z_a659(sNewRight, "Function") || z_a649.z_a659(sNewRight, "(Function") || z_a649.z_a659(sNewRight, "Sub") || z_a649.z_a659(sNewRight, "(Sub"))
					{
						handlerText = sNewRight;
						return true;
					}
				}
				else
				{
					if (sNewRight.StartsWith(z_a66))
					{
						handlerText = sNewRight;
						return true;
					}
				}
				if (z_a1309.z_a1318(z_a649.z_a736(sNewRight)))
				{
					handlerText = sNewRight;
					return true;
				}
			}
			#endregion
		}
		return false;
	}



	internal static bool z_a97(string line)
	{
		bool unused1;
		string unused2;
		return z_a97(line, out unused1, out unused2);
	}

	/// <summary>
	/// Mirrors z_a95 for "-=". In C# source only the unparenthesised "AddressOf" marker form is
	/// accepted, and the Function and Sub checks are absent.
	/// </summary>
	internal static bool z_a97(string line, out bool noHandlerRef, out string handlerText)
	{
		noHandlerRef = false;
		handlerText = "";
		if (z_a649.z_a701(line, "-=", 0) == -1)
		{
			return false;
		}
		bool cs = !(z_a989.z_a1006 == CodeLanguage.VBCode);
		int iRemoveHandlerRef = z_a649.z_a701(line, "-= " + z_a1125.z_a1168, 0, false, cs);
		if (iRemoveHandlerRef == -1)
		{
			iRemoveHandlerRef = z_a649.z_a701(line, "-=" + z_a1125.z_a1168, 0, false, cs);
		}
		if (iRemoveHandlerRef > -1)
		{
			int iStartOfRemoveHandler = z_a649.z_a702(line, z_a1125.z_a1168, iRemoveHandlerRef, false, cs);
			string sEventThing = z_a649.z_a736(line.Substring(iStartOfRemoveHandler + z_a1125.z_a1168.Length));
			string sRef = z_a649.z_a739(sEventThing);
			int iAnonymousMeth;
			iAnonymousMeth = line.IndexOf("(", iRemoveHandlerRef + 1);

			if (iAnonymousMeth > -1)
			{
				int iParenLimit = 0;
				#region Look for a method group conversion like -= (Of Integer)(AddressOf Foo)
				if (z_a989.z_a1006 == CodeLanguage.CSharpCode && line.Substring(iAnonymousMeth).StartsWith("(Of "))
				{
					iParenLimit = z_a649.z_a710(line, iAnonymousMeth, BracketType.Round);
					if (iParenLimit > -1)
					{
						iAnonymousMeth = line.IndexOf("(", iParenLimit + 1);
					}
				}
				#endregion
				string sFollowingParen = z_a649.z_a742(line, iAnonymousMeth, BracketType.Round);

				if (z_a989.z_a1030(sRef) || sRef.EndsWith("EventHandler"))
				{
					// If sRef is {EventName}Handler or {Name}EventHandler, we're removing a method group.
					handlerText = sFollowingParen;
					return true;
				}
				if (z_a1309.z_a1318(sFollowingParen))
				{
					handlerText = sFollowingParen;
					return true;
				}
			}
		}
		else
		{
			#region Look for anonymous methods
			// No handler ref. Look for an anonymous method.
			noHandlerRef = true;
			iRemoveHandlerRef = z_a649.z_a701(line, "-=", 0);
			if (iRemoveHandlerRef > -1 && iRemoveHandlerRef + 2 < line.Length)
			{
				string sNewRight = line.Substring(iRemoveHandlerRef + 2).Trim();
				if (z_a989.z_a1006 == CodeLanguage.CSharpCode)
				{
					string sAnon = "AddressOf " + z_a66;
					if (sNewRight.StartsWith(sAnon))
					{
						handlerText = sNewRight.Substring("AddressOf ".Length).TrimStart(new char[] { });
						return true;
					}
				}
				else
				{
					if (sNewRight.StartsWith(z_a66))
					{
						handlerText = sNewRight;
						return true;
					}
				}
				if (z_a1309.z_a1318(z_a649.z_a736(sNewRight)))
				{
					handlerText = sNewRight;
					return true;
				}
			}
			#endregion
		}
		return false;
	}

	/// <summary>
	/// Returns the first '(' that z_a726 does not place inside curly braces, or -1 when there is
	/// none. In C# source an "(Of ...)" group with a matching close is skipped as a whole.
	/// </summary>
	internal static int z_a99(string line)
	{
		int iIndex = -1;
		while ((iIndex = z_a649.z_a701(line, "(", iIndex + 1)) > -1)
		{
			if (z_a989.z_a1006 == CodeLanguage.CSharpCode && z_a649.z_a701(line, "(Of ", iIndex) == iIndex)
			{
				int endOfCasting = z_a649.z_a710(line, iIndex, BracketType.Round);
				if (endOfCasting > -1)
				{
					iIndex = endOfCasting;
					continue;
				}
			}

			if (!z_a649.z_a726(line, iIndex, BracketType.Curly))
			{
				break;
			}
		}
		return iIndex;
	}

	/// <summary>
	/// Both searches start on the line after iLine. getterLine and setterLine come from
	/// z_a145.z_a159 whether the search succeeds or not.
	/// </summary>
	internal static void z_a100(List<string> scFull, int iLine, out bool hasGetter, out bool hasSetter, out int getterLine, out int setterLine)
	{
		if (z_a145.z_a159(scFull, z_a1125.z_a1154, iLine + 1, false, false, out getterLine, "", false))
			hasGetter = true;
		else
			hasGetter = false;

		if (z_a145.z_a159(scFull, z_a1125.z_a1184, iLine + 1, false, false, out setterLine, "", false))
		{
			hasSetter = true;
		}
		else
		{
			hasSetter = false;
		}
	}

	internal static Boolean z_a101(String line) {
		
		// Plain prefix tests after leading whitespace, with no check for a word boundary. A longer
		// word that begins with one of the five tokens also matches.
		return line.TrimStart().StartsWith(z_a1125.z_a1156) ||
			line.TrimStart().StartsWith(z_a1125.z_a1141) ||
			line.TrimStart().StartsWith(z_a1125.z_a1198) ||
			line.TrimStart().StartsWith(z_a1125.z_a1139) ||
			line.TrimStart().StartsWith(z_a1125.z_a1152);

	}

	internal static void z_a102(string line, bool toNativeCpp)
	{
		if (z_a989.z_a1006 == CodeLanguage.CSharpCode && z_a989.z_a1014)
		{
			return;
		}

		if (z_a649.z_a701(line, "=>", 0) > -1)
		{
			if (z_a989.z_a1006 == CodeLanguage.JavaCode)
			{
				z_a513.z_a526(CommentKind.ToDo, "Lambda expressions and anonymous methods are not converted by " + Application.ProductName + ":");
				return;
			}
			if (toNativeCpp)
			{
				// Only give this message when converting to C++.
				// The calling converter can set a flag to make anonymous functions and lambdas compile to native code.
				z_a513.z_a526(CommentKind.ToDo, "Lambda expressions and anonymous methods are not converted to native C++ unless the option to convert to C++0X lambdas is selected:");
				return;
			}
		}
		if (z_a649.z_a702(line, z_a1125.z_a1138, 0, false, true) > -1)
		{
			int iDelegateHead = z_a649.z_a702(line, z_a1125.z_a1138, 0, false, true);
			// The message is issued only when the token is directly followed by '(' or '{', or
			// when z_a731 returns '\0' at that position.
			switch (z_a649.z_a731(line, iDelegateHead + z_a1125.z_a1138.Length))
			{
				case '(':
				case '{':
				case '\0':
					if (z_a989.z_a1006 == CodeLanguage.JavaCode)
					{
						z_a513.z_a526(CommentKind.ToDo, "Lambda expressions and anonymous methods are not converted by " + Application.ProductName + ":");
						return;
					}
					if (toNativeCpp)
					{
						// Only give this message when converting to C++.
						// The calling conversion can set a flag to make anonymous functions and lambdas compile to native code.
						z_a513.z_a526(CommentKind.ToDo, "Lambda expressions and anonymous methods are not converted to native C++ unless the option to convert to C++0X lambdas is selected:");
						return;
					}
					// When the target is neither Java nor native C++, a general caution about
					// captured outer locals is given instead.
					z_a513.z_a526(CommentKind.ToDo, "Lambda expressions and anonymous methods are not converted by " + Application.ProductName + " if local variables of the outer method are referenced within the anonymous method:");
					break;
			}
		}
	}

	/// <summary>
	/// Returns a method heading's return type. The result is "" when z_a1196 or z_a1171 is present,
	/// for a destructor, and for a constructor whose name is followed directly by '('. After the
	/// indentation and modifiers it takes the data type, any generic group and any array brackets.
	/// In C# source each "(Of ...)" in the result is rewritten with angle brackets.
	/// </summary>
	internal static string z_a103(string heading)
	{
		if (z_a649.z_a702(heading, z_a1125.z_a1196, 0, false, true) > -1 || z_a649.z_a702(heading, z_a1125.z_a1171, 0, false, true) > -1)
		{
			return "";
		}
		bool bAnother = true;
		// While there's another modifier to skip.

		string sFlagToRemove;
		if (z_a989.z_a1006 == CodeLanguage.CSharpCode)
		{
			sFlagToRemove = z_a649.z_a672(z_a1125.z_a1168);
		}
		else
		{
			sFlagToRemove = z_a1125.z_a1168;
		}
		string[] saCheckObjCalls = {
			z_a1125.z_a1178,
			z_a1125.z_a1176,
			z_a1125.z_a1162,
			z_a1125.z_a1177,
			z_a1125.z_a1185,
			z_a1125.z_a1195,
			z_a1125.z_a1173,
			z_a1125.z_a1127,
			z_a1125.z_a1183,
			sFlagToRemove
		};

		// Scanning starts after the indentation that z_a663 returns.
		int iChecking = z_a649.z_a663(heading).Length;
		while (bAnother)
		{
			bool bFoundOne = false;
			// Every modifier is tried on each pass, and each match moves past the token plus one
			// space. Passes repeat until one finds nothing, so modifiers may appear in any order.
			for (int i = 0; i < saCheckObjCalls.Length; i++)
			{
				if (heading.Substring(iChecking).StartsWith(saCheckObjCalls[i]))
				{
					iChecking += saCheckObjCalls[i].Length + 1; // add one for the space
					bFoundOne = true;
				}
			}
			if (!bFoundOne)
			{
				bAnother = false;
			}
		}
		if (z_a649.z_a731(heading, iChecking) == '~')
		{
			// It's a destructor.
			return "";
		}
		string sDataType = z_a649.z_a736(heading.Substring(iChecking));
		// iOpenParen holds the start of the data type, not a parenthesis. The slices below begin
		// there.
		int iOpenParen = heading.IndexOf(sDataType, iChecking);
		iChecking = iOpenParen + sDataType.Length;

		if (z_a649.z_a731(heading, iChecking) == '<')
		{
			int iOpenAngle = heading.IndexOf("<", iOpenParen);
			int iCloseAngle = z_a649.z_a710(heading, iOpenAngle, BracketType.Angle);
			if (iCloseAngle > -1)
			{
				iChecking = iCloseAngle + 1;
			}
			else
			{
				// Only return up to the data type, leaving off any generic args.
				// This will still distinguish between methods that are overloaded with different data types.
				return heading.Substring(iOpenParen, iChecking - iOpenParen).Trim();
			}
		}
		if (z_a989.z_a1006 == CodeLanguage.CSharpCode && heading.Substring(iChecking).TrimStart().StartsWith("(Of "))
		{
			// Same as above
			int iOpenAngle = heading.IndexOf("(Of ", iChecking);
			int iCloseAngle = z_a649.z_a710(heading, iOpenAngle, BracketType.Round);
			if (iCloseAngle > -1)
			{
				iChecking = iCloseAngle + 1;
			}
			else
			{
				// Only return up to the data type, leaving off any generic args.
				// This will still distinguish between methods that are overloaded with different data types.
				return heading.Substring(iOpenParen, iChecking - iOpenParen).Trim();
			}
		}
		else if (z_a649.z_a731(heading, iChecking) == '(')
		{
			// No return type for constructors
			return "";
		}
		if (heading.Substring(iChecking).TrimStart().StartsWith("["))
		{
			int iArrayOpen = heading.IndexOf("[", iChecking);
			int iArrayClose = z_a649.z_a748(heading, iArrayOpen, BracketType.Square);
			if (iArrayClose > -1)
			{
				iChecking = iArrayClose + 1;
			}
			else
			{
				return heading.Substring(iOpenParen, iChecking - iOpenParen).Trim();
			}
		}

		string sRet = heading.Substring(iOpenParen, iChecking - iOpenParen).Trim();
		if (z_a989.z_a1006 == CodeLanguage.CSharpCode)
		{
			int iOpenAngle = -1;
			while ((iOpenAngle = sRet.IndexOf("(Of ", iOpenAngle + 1)) > -1)
			{
				int iCloseAngle = z_a649.z_a710(sRet, iOpenAngle, BracketType.Round);
				if (iCloseAngle > -1)
				{
					// The closing paren is replaced first, so that iOpenAngle stays valid while
					// "(Of " shrinks to "<". For example, "List(Of Integer)" becomes
					// "List<Integer>".
					z_a649.z_a689(ref sRet, iCloseAngle, 1, ">");
					z_a649.z_a689(ref sRet, iOpenAngle, "(Of ".Length, "<");
				}
			}
		}
		return sRet;
	}

	/// <summary>
	/// When the getter pattern z_a1154 + ";" is missing, the method returns early and missingSetter
	/// stays false, even if the setter pattern is missing too.
	/// </summary>
	internal static void z_a104(string line, out bool missingSetter, out bool missingGetter)
	{
		missingSetter = false;
		missingGetter = false;
		string sNoSpaces = line.Replace(" ", "");
		if (!sNoSpaces.Contains(z_a1125.z_a1154 + ";"))
		{
			missingGetter = true;
			return;
		}
		if (!sNoSpaces.Contains(z_a1125.z_a1184 + ";"))
		{
			missingSetter = true;
		}
	}

	internal static string z_a105(string line)
	{
		line = line.Trim();
		// The prefix length is removed without a check, so the line must start with z_a1166, as it
		// does for lines z_a69 marks NamespaceStatement.
		return line.Substring(z_a1125.z_a1166.Length).Trim();
	}

	/// <summary>
	/// Returns the member name from a heading after its generic list is removed. A '(' that comes
	/// before any '{' gives the method or constructor name. A heading ending in '}' gives a
	/// property name, or an indexer name when ']' comes just before the braces. A heading ending in
	/// ']' is an indexer. isQualified is set when z_a739 and z_a740 disagree on the name.
	/// </summary>
	internal static string z_a106(string heading, out bool isQualified, RemoveGenericListMethod removeGenericList)
	{
		removeGenericList(ref heading);

		// For methods, we need to know where the method name starts.
		int iOpenParen = heading.IndexOf("(");
		int iOpenCurly = heading.IndexOf("{");

		string sToReturn, sHeading;

		if (iOpenParen > -1)
		{
			if (iOpenCurly == -1 || iOpenParen < iOpenCurly)
			{
				// Accounts for both method declarations and constructors
				sToReturn = z_a649.z_a739(heading.Substring(0, iOpenParen));
				sHeading = z_a649.z_a740(heading.Substring(0, iOpenParen));
				isQualified = sToReturn != sHeading;
				return sToReturn;
			}
		}

		// For properties, we don't see an open paren.
		
		if (heading.EndsWith("}"))
		{
			// Getters and Setters have an open curly brace.
			int iOpenCurls = z_a649.z_a711(heading, heading.Length - 1, BracketType.Curly);
			isQualified = false;
			if (heading.Substring(0, iOpenCurls).TrimEnd().EndsWith("]"))
			{
				// If this is an indexer method:
				if (z_a989.z_a1006 == CodeLanguage.CSharpCode)
				{
					return "get_Item";
				}
				return z_a1125.z_a1189;
			}
			return z_a649.z_a739(heading.Substring(0, iOpenCurls));
		}
		else if (heading.EndsWith("]"))
		{
			// The getter/setter side cannot be told apart here, so C# source always gets
			// "get_Item".
			isQualified = z_a649.z_a701(heading, ".this[", 0, true, true) > -1;
			// We don't know if it's a getter or setter.
			if (z_a989.z_a1006 == CodeLanguage.CSharpCode)
			{
				return "get_Item";
			}
			return z_a1125.z_a1189;
		}
		
		string sFn = z_a649.z_a739(heading);
		string sName = z_a649.z_a740(heading);
		isQualified = sFn != sName;
		return sFn;
	}

	internal static string z_a106(string heading, RemoveGenericListMethod removeGenericList)
	{
		bool unused;
		return z_a106(heading, out unused, removeGenericList);
	}

	/// <summary>
	/// Stack.ToArray lists items in pop order, so the innermost enclosing loop is returned. The
	/// result is null for a null or empty stack or when no loop is open.
	/// </summary>
	internal static BlockInfo z_a108(Stack<BlockInfo> blocks)
	{
		if (blocks != null && blocks.Count > 0)
		{
			BlockInfo[] objStack = blocks.ToArray();
			for (int index = 0; index < objStack.Length; index++)
			{
				switch (objStack[index].z_a1062)
				{
					case BlockType.DoWhileBlock:
					case BlockType.WhileBlock:
					case BlockType.ForBlock:
					case BlockType.ForEachBlock:
						return objStack[index];
				}
			}
		}
		return null;
	}

	// Same as above, but a switch block also counts.

	internal static BlockInfo z_a109(Stack<BlockInfo> blocks)
	{
		if (blocks != null && blocks.Count > 0)
		{
			BlockInfo[] objStack = blocks.ToArray();
			for (int index = 0; index < objStack.Length; index++)
			{
				switch (objStack[index].z_a1062)
				{
					case BlockType.SwitchBlock:
					case BlockType.DoWhileBlock:
					case BlockType.WhileBlock:
					case BlockType.ForBlock:
					case BlockType.ForEachBlock:
						return objStack[index];
				}
			}
		}
		return null;
	}

	// Used to handle generic types in class declarations

	internal static void z_a110(string heading, out string name, out string genericParams, out string inheritance, out string constraints)
	{
		name = heading;
		genericParams = "";
		inheritance = "";
		constraints = "";

		// Handle any interface declaration and without assuming I'll find an open curly brace.
		int iIColon = z_a82(heading);
		if (iIColon > -1)
		{
			int iWhereColon = z_a649.z_a702(heading, z_a1125.z_a1197, iIColon, false, true);
			if (iWhereColon > -1)
			{

				inheritance = heading.Substring(iIColon + 1, iWhereColon - iIColon - 1).Trim();
				constraints = heading.Substring(iWhereColon).Trim();
			}
			else
			{
				inheritance = heading.Substring(iIColon + 1).Trim();
			}
			// The generic list is only taken when '>' is the character just before the colon. In
			// that case the name stops at the matching '<'.
			if (z_a649.z_a732(heading, iIColon - 1) == '>')
			{
				int iLastAngle = heading.LastIndexOf(">", iIColon);
				int iSecondAngle = z_a649.z_a711(heading, iLastAngle, BracketType.Angle);
				if (iSecondAngle > -1)
				{
					genericParams = heading.Substring(iSecondAngle, 1 + iLastAngle - iSecondAngle);
					name = heading.Substring(0, iSecondAngle).TrimEnd();
				}
			}
			else
			{
				name = heading.Substring(0, iIColon).TrimEnd();
			}
		}
		else
		{

			int iOpenAngle = heading.IndexOf("<");
			if (iOpenAngle > -1)
			{
				int iCloseAngle = z_a649.z_a710(heading, iOpenAngle, BracketType.Angle);
				if (iCloseAngle > -1)
				{
					genericParams = heading.Substring(iOpenAngle, 1 + iCloseAngle - iOpenAngle);
					if (iCloseAngle < heading.Length - 1)
					{
						name = heading.Substring(0, iOpenAngle).TrimEnd();
						constraints = heading.Substring(iCloseAngle + 1).Trim();
					}
					else
					{
						name = heading.Substring(0, iOpenAngle);
					}
				}
			}
		}
	}

	// Return the base class from the class heading.

	internal static string z_a111(string heading)
	{
		int iColon = z_a82(heading);
		if (iColon > -1)
		{
			// Eliminate generic params for the base class, and eliminate any "where" clause.
			string sInheritance;
			int iBaseClass;
			if (iColon > -1)
			{
				iBaseClass = z_a649.z_a702(heading, z_a1125.z_a1197, iColon, false, true);
				if (iBaseClass > -1)
				{
					sInheritance = heading.Substring(iColon + 1, iBaseClass - iColon - 1).Trim();
				}
				else
				{
					sInheritance = heading.Substring(iColon + 1).TrimStart();
				}
			}
			else
			{
				sInheritance = "";
			}

			// Splits the inheritance text on commas through z_a700, and only the first entry is
			// used.
			string[] publ = z_a649.z_a700(sInheritance, ',');
			string sRet = publ[0].Trim();
			if (sRet.EndsWith(">"))
			{
				int iFirstAngle = z_a649.z_a711(sRet, sRet.Length - 1, BracketType.Angle);
				if (iFirstAngle > -1)
				{
					sRet = sRet.Substring(0, iFirstAngle) + "`"; // Mark generic classes with a trailing backtick
				}
			}
			if (z_a989.z_a893(sRet))
			{
				return ""; // Return "" if the superclass is an interface.
			}

			string sRetName = publ[0].Trim();
			// Return the first base class listed.
			int iOpenAngle = sRetName.IndexOf("<");
			if (iOpenAngle > -1)
			{
				// Generic args. Important for VB.
				return sRetName.Substring(0, iOpenAngle).TrimEnd();
			}
			
			return publ[0].Trim();
		}
		return "";
	}

	/// <summary>
	/// Maps keyword type names to framework type names and re-attaches the suffix that
	/// z_a145.z_a186 split off. For example, if it yields "int" and "[]", the result is "Int32[]".
	/// "void" drops the suffix, and unlisted names pass through z_a739.
	/// </summary>
	internal static string z_a112(string dataType)
	{
		string sCSDT;
		string sEnd;
		z_a145.z_a186(dataType, out sCSDT, out sEnd);
		switch (sCSDT)
		{
			case "void":
				return "Void";
			case "string":
				return "String" + sEnd;
			case "float":
				return "Single" + sEnd;
			case "bool":
				return "Boolean" + sEnd;
			case "double":
				return "Double" + sEnd;
			case "byte":
				return "Byte" + sEnd;
			case "sbyte":
				return "SByte" + sEnd;
			case "char":
				return "Char" + sEnd;
			case "decimal":
				return "Decimal" + sEnd;
			case "object":
				return "Object" + sEnd;
			case "short":
				return "Int16" + sEnd;
			case "int":
				return "Int32" + sEnd;
			case "long":
				return "Int64" + sEnd;
			case "ushort":
				return "UInt16" + sEnd;
			case "uint":
				return "UInt32" + sEnd;
			case "ulong":
				return "UInt64" + sEnd;
		}
		return z_a649.z_a739(sCSDT) + sEnd;
	}

	/// <summary>
	/// Splits a declaration into its initializer, name, generic arguments, data type, array part
	/// and modifiers. Every out value is assigned on each path, and the "__arglist" and z_a1196 +
	/// "*" cases return early. The generic group is "(Of ...)" in C# source and "&lt;...&gt;"
	/// otherwise, and it is cut out of the type text before the type is resolved.
	/// </summary>
	internal static void z_a113(string declaration, out string varName, out string genericArgs, out string dataType, out string arrayPart, out string modifiers, out bool isInferred, out string initializer, out bool isArgList)
	{
		int iAssign = declaration.IndexOf('=');
		if (iAssign > -1)
		{
			// Make sure the equals sign is not in a lambda, such as (var1 = 5).
			if (!z_a649.z_a726(declaration, iAssign, BracketType.Round))
			{
				// The initializer keeps its '=' and gets one leading space. When the '=' sits
				// inside round brackets, the whole declaration is kept and the initializer is
				// empty.
				initializer = " " + declaration.Substring(iAssign).Trim();
				declaration = declaration.Substring(0, iAssign).TrimEnd();
			}
			else
			{
				initializer = "";
			}
		}
		else
		{
			initializer = "";
		}

		varName = z_a649.z_a740(declaration);
		if (varName == "__arglist")
		{
			isArgList = true;
			dataType = "__arglist";
			genericArgs = "";
			arrayPart = "";
			modifiers = "";
			isInferred = false;
			return;
		}

		isArgList = false;
		string sDT = declaration.Substring(0, declaration.Length - varName.Length).Trim();
		int iGenericThingy;
		if (z_a989.z_a1006 == CodeLanguage.CSharpCode)
		{
			iGenericThingy = z_a649.z_a701(sDT, "(Of ", 0);
			if (iGenericThingy > -1)
			{
				int iClose = z_a649.z_a710(sDT, iGenericThingy, BracketType.Round);
				genericArgs = sDT.Substring(iGenericThingy, 1 + iClose - iGenericThingy);
				if (iClose != sDT.Length - 1)
				{
					// Text after the generic group, such as array brackets, is joined back to the
					// type.
					sDT = sDT.Substring(0, iGenericThingy) + sDT.Substring(iClose + 1);
				}
				else
				{
					sDT = sDT.Substring(0, iGenericThingy);
				}
			}
			else
			{
				genericArgs = "";
			}
		}
		else
		{
			iGenericThingy = z_a649.z_a701(sDT, "<", 0);
			if (iGenericThingy > -1)
			{
				int iClose = z_a649.z_a710(sDT, iGenericThingy, BracketType.Angle);
				genericArgs = sDT.Substring(iGenericThingy, 1 + iClose - iGenericThingy);
				if (iClose != sDT.Length - 1)
				{
					sDT = sDT.Substring(0, iGenericThingy) + sDT.Substring(iClose + 1);
				}
				else
				{
					sDT = sDT.Substring(0, iGenericThingy);
				}
			}
			else
			{
				genericArgs = "";
			}
		}

		// A z_a1196 type followed by '*' is marked inferred. Its data type comes from z_a672
		// applied to z_a1170.
		if (sDT.Replace(" ", "") == z_a1125.z_a1196 + "*")
		{
			dataType = z_a649.z_a672(z_a1125.z_a1170);
			arrayPart = "";
			sDT = z_a1125.z_a1170;
			isInferred = true;
			modifiers = "";
			return;
		}
		string sFullDataT = z_a145.z_a174(sDT);
		// Everything from the first '[' on becomes arrayPart, and the rest is the data type.
		int iStartArray = sFullDataT.IndexOf("[");
		if (iStartArray > -1)
		{
			arrayPart = sFullDataT.Substring(iStartArray);
			dataType = sFullDataT.Substring(0, iStartArray);
		}
		else
		{
			arrayPart = "";
			dataType = sFullDataT;
		}
		// One word for the data type
		isInferred = false;
		// Modifiers are whatever comes before the resolved type. For example, if sDT is "ref int"
		// and z_a145.z_a174 returns "int", modifiers is "ref".
		modifiers = sDT.Substring(0, sDT.Length - sFullDataT.Length).Trim();
	}
}
