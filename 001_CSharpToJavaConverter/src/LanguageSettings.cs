/*
 * Central settings for converting C# to Java: fixed extensions, language names and comment
 * markers, plus helpers that split a field or variable declaration into its parts and map C#
 * built-in type names to Java ones. Most IsKnown checks ask a primary lookup and then the two
 * tables under _g119, returning true on the first hit. The alias properties at the end return the
 * same values, so callers can use either name.
 */
using System;

internal static class LanguageSettings
{
	internal const string CommentMarker = LanguageSettings.LineCommentMarker;
	internal const string LineCommentMarker = "//";

	internal static readonly string CommentMarkerText = LanguageSettings.LineCommentMarker;
	internal static bool TargetFlag { get { return false; } }
	internal static CodeLanguage TargetCodeType { get { return CodeLanguage.JavaCode; } }
	internal static CodeLanguage SourceCodeType { get { return CodeLanguage.CSharpCode; } }
	internal static string TargetLanguageId { get { return "Java"; } }
	internal static string SourceExtension { get { return ".cs"; } }
	internal static string TargetExtension { get { return ".java"; } }
	internal static string SourceLanguageName { get { return "C#"; } }

	internal static bool IsKnownName(string name)
	{
		if (_g249._g82(name)) return true;
		if (_g119.ElvaLin_g120._g82(name)) return true;
		if (_g119._g121._g82(name)) return true;

		return false;
	}

	// name might be "abc<T>"
	internal static void ParseDeclaration(string declaration, out string accessModifier, out string name, out string typeName, out string arraySuffix, out bool hasModifier, out string typeParameters, out bool hasInitializer)
	{
		// Everything from the position found for '=' onward is dropped, so only the declaration
		// itself is split, and hasInitializer records that an initializer was present.
		int equalsPosition = _g1368._g1376(declaration, '=');
		if (equalsPosition > -1)
		{
			hasInitializer = true;
			declaration = declaration.Substring(0, equalsPosition).TrimEnd();
		}
		else
			hasInitializer = false;

		name = _g782._g788(declaration);
		// The name must end the declaration: its length is cut off the end, and the trimmed rest
		// is the type part together with any modifiers.
		string typePart = declaration.Substring(0, declaration.Length - name.Length).Trim();

		// Generic arguments are moved from the type part into typeParameters. For example, with
		// typePart "List<int>" and '<' at 4, an end index of 8 gives typeParameters "<int>", and
		// because 8 is the last index typePart becomes "List"; any text after the end index is
		// joined back on.
		int genericStart = _g1378._g1413(typePart, '<', 0);
		if (genericStart > -1)
		{
			int startOfParams = _g1378._g1413(typePart, '<', 0);
			if (genericStart == startOfParams)
			{
				int endOfParams = ElvaLin_g125._g142(typePart, genericStart);
				typeParameters = typePart.Substring(genericStart, 1 + endOfParams - genericStart);
				if (endOfParams != typePart.Length - 1)
					typePart = typePart.Substring(0, genericStart) + typePart.Substring(endOfParams + 1);
				else
					typePart = typePart.Substring(0, genericStart);
			}
			else
				typeParameters = "";
		}
		else
			typeParameters = "";

		if (_g1368._g1369(typePart) == _g1724._g1794 + "*")
		{
			typeName = _g1724._g1768;
			typePart = _g1724._g1768;
			arraySuffix = "";
		}
		else
		{
			// Array brackets are split off the base type: if "int[]" has '[' at 3, typeName is
			// "int" and arraySuffix is "[]".
			string baseType = _g294.ElvaLin_g325(typePart);
			int bracketPosition = _g1368._g1374(baseType, "[");
			if (bracketPosition > -1)
			{
				typeName = baseType.Substring(0, bracketPosition).Trim();
				arraySuffix = baseType.Substring(bracketPosition).Trim();
			}
			else
			{
				typeName = baseType;
				arraySuffix = "";
			}
		}
		// The text before typeName in the type part is searched for modifiers; typeName must not
		// be longer than typePart, or Substring throws.
		string s = typePart.Substring(0, typePart.Length - typeName.Length).Trim();
		// _g1778 wins over ElvaLin_g1770 when both occur, and when neither occurs accessModifier
		// is empty.
		if (_g1378._g1414(s, _g1724._g1778, 0, false, true) > -1)
			accessModifier = _g1724._g1778;
		else
			if (_g1378._g1414(s, _g1724.ElvaLin_g1770, 0, false, true) > -1)
				accessModifier = _g1724.ElvaLin_g1770;
			else
				accessModifier = "";
		hasModifier = _g1378._g1414(s, _g1724._g1772, 0, false, true) > -1;
	}

	internal static bool IsKnownType(string typeName)
	{
		// Returns false before any lookup when _g1453._g1482 matches; otherwise typeName can be
		// rewritten through ref, and the qualifier is taken from the rewritten name before the
		// four lookups run in order.
		if (_g1453._g1482(typeName)) return false;

		_g739.ElvaLin_g750(ref typeName);
		string qualifier = ElvaLin_g1270._g1288(typeName);
		if (CodeDetails.IsKnownType(typeName)) return true;
		if (_g1514._g1531(typeName)) return true;
		if (_g119.ElvaLin_g120._g72(typeName, qualifier)) return true;
		if (_g119._g121._g72(typeName, qualifier)) return true;
		return false;
	}

	internal static bool ContainsKeyword(string text)
	{
		return _g1378._g1414(text, _g1724._g1783, 0, false, true) > -1;
	}

	/// <summary>
	/// Two mapping tables are asked first, and an empty result means no mapping; only then are C#
	/// keyword types translated. Unsigned names come back unchanged (for example "ushort" stays
	/// "ushort"), as does any name that neither table nor the switch maps.
	/// </summary>
	internal static string ConvertTypeName(string typeName)
	{
		string converted = _g914._g919(typeName);
		if (converted.Length > 0) return converted;

		string mapped = _g608._g612(typeName);
		if (mapped.Length > 0) return mapped;

		switch (typeName)
		{
			case "bool":
				return "boolean";
			case "char":
				return "char";
			case "decimal":
				return "java.math.BigDecimal";
			case "double":
				return "double";
			case "float":
				return "float";
			case "int":
				return "int";
			case "long":
				return "long";
			case "object":
				return "Object";
			// Java's byte is already signed, so sbyte maps to byte.
			case "sbyte":
				return "byte";
			case "short":
				return "short";
			case "string":
				return "String";
			case "byte":
				return "byte";
			case "uint":
				return "uint";
			case "ulong":
				return "ulong";
			case "ushort":
				return "ushort";
			default:
				return typeName;
		}
	}

	/// <summary>
	/// Returns the input only when it is one of five accepted forms, including the two-word pair of
	/// ElvaLin_g1775 and ElvaLin_g1760; any other string, the empty string included, becomes
	/// _g1776.
	/// </summary>
	internal static string NormalizeModifier(string modifier)
	{
		if (modifier == _g1724._g1776) return _g1724._g1776;
		if (modifier == _g1724._g1774) return _g1724._g1774;
		if (modifier == _g1724.ElvaLin_g1760) return _g1724.ElvaLin_g1760;
		if (modifier == _g1724.ElvaLin_g1775 + " " + _g1724.ElvaLin_g1760) return _g1724.ElvaLin_g1775 + " " + _g1724.ElvaLin_g1760;
		if (modifier == _g1724.ElvaLin_g1775) return _g1724.ElvaLin_g1775;
		return _g1724._g1776;
	}

	/// <summary>
	/// The segment is the text between the keyword _g1742 plus one following character and the
	/// character just before the name. For example, a keyword at 0 with length 5 gives segmentStart
	/// 6, and a name at 12 takes Substring(6, 5) and trims it. A name placed before segmentStart +
	/// 1 makes the length negative, and Substring throws ArgumentOutOfRangeException.
	/// </summary>
	internal static void SplitDeclaration(string text, out string name, out string segment)
	{
		name = _g193.ElvaLin_g210(text);
		int namePosition = _g1368.ElvaLin_g1375(text, name);
		int segmentStart = _g1378._g1414(text, _g1724._g1742, 0, false, true) + _g1724._g1742.Length + 1;
		segment = text.Substring(segmentStart, namePosition - segmentStart - 1).Trim();
	}

	/// <summary>
	/// The _g119 tables are asked only when _g1908 misses, and _g121 is asked only when
	/// ElvaLin_g120 also misses. memberFlag ORs the flags from the lookups that ran, including the
	/// primary out value after a miss.
	/// </summary>
	internal static bool IsKnownMember(string name, out bool memberFlag)
	{
		bool primaryFlag;
		bool found = _g1908._g102(name, out primaryFlag);
		bool otherFlag = false;
		bool foundElsewhere = false;
		if (!found)
			foundElsewhere = _g119.ElvaLin_g120._g102(name, out otherFlag) || _g119._g121._g102(name, out otherFlag);

		memberFlag = otherFlag || primaryFlag;
		return found || foundElsewhere;
	}

	/// <summary>
	/// Uses the same lookup order as the two-argument overload; replacement keeps the value from
	/// the last lookup called, so after a full miss it comes from _g121.
	/// </summary>
	internal static bool IsKnownMember(string name, out bool memberFlag, out string replacement)
	{
		replacement = "";
		bool primaryFlag;
		bool found = _g1908._g102(name, out primaryFlag, out replacement);
		bool otherFlag = false;
		bool foundElsewhere = false;
		if (!found)
			foundElsewhere = _g119.ElvaLin_g120._g102(name, out otherFlag, out replacement) || _g119._g121._g102(name, out otherFlag, out replacement);

		memberFlag = otherFlag || primaryFlag;
		return found || foundElsewhere;
	}

	/// <summary>
	/// Only the _g249 lookup uses argumentCount; the two _g119 tables match on the name alone.
	/// </summary>
	internal static bool IsKnownCall(string name, int argumentCount)
	{
		if (_g249.ElvaLin_g255(name, argumentCount)) return true;
		if (_g119.ElvaLin_g120._g87(name)) return true;
		if (_g119._g121._g87(name)) return true;

		return false;
	}

	internal static bool IsKnownFunction(string name)
	{
		if (_g1908._g1264(name)) return true;
		if (_g119.ElvaLin_g120.ElvaLin_g80(name)) return true;
		if (_g119._g121.ElvaLin_g80(name)) return true;

		return false;
	}

	internal static bool IsKnownEntry(string name)
	{
		if (_g1908._g114(name)) return true;
		if (_g119.ElvaLin_g120._g114(name)) return true;
		if (_g119._g121._g114(name)) return true;

		return false;
	}

	// The names the other files use for the members above; the keyword checks are TargetLanguage's.
	internal static CodeLanguage outputLanguage => TargetCodeType;
	internal static CodeLanguage LanguageOut => TargetCodeType;
	internal static CodeLanguage TargetLanguage => TargetCodeType;
	internal static CodeLanguage inputLanguage => SourceCodeType;
	internal static CodeLanguage LanguageIn => SourceCodeType;
	internal static CodeLanguage SourceLanguage => SourceCodeType;
	internal static CodeLanguage CurrentCode => SourceCodeType;
	internal static string TargetLanguageName => TargetLanguageId;
	internal const string CommentStart = LanguageSettings.LineCommentMarker;
	internal static TextParser.IsLanguageKeywordFunction IsKeyword => global::TargetLanguage.KeywordCheck;
	internal static TextParser.IsLanguageKeywordFunction IsQueryKeyword => global::TargetLanguage.SecondaryKeywordCheck;
	internal static TextParser.IsLanguageKeywordFunction IsQueryClause => global::TargetLanguage.TertiaryKeywordCheck;
}
