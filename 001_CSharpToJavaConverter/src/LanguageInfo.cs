/*
 * Answers C#-to-Java questions for the converter: fixed language names and extensions, whether a
 * name is a known, generic-capable, interface, option or attribute type, and how C# type names map
 * to Java. Most checks consult _g2274 or _g272 first and then the two lookups nested under _g139,
 * returning at the first hit, so lookup order decides precedence. ParseTypeDeclaration and
 * ParseDeclaration split declaration text into parts through out parameters.
 */
using System; using System.Collections.Generic; using System.Text; using System.Text.RegularExpressions;

/// <summary>
/// Language-specific settings and helpers for this project.
/// </summary>
internal static class LanguageInfo
{
    #region Header
    internal const string FileHeader = "//";
    #endregion

    #region Global Variables
    /// <summary>
    /// A fixed false for this language pair.
    /// </summary>
    internal static bool AlternateMode { get { return false; } }
    #endregion

    #region Misc.
    internal const string CommentPrefix = "//";

    internal static CodeLanguage TargetCodeKind { get { return CodeLanguage.JavaCode; } }
    internal static CodeLanguage SourceCodeKind { get { return CodeLanguage.CSharpCode; } }
    internal static string TargetLanguageName { get { return "Java"; } }
    internal static string SourceExtension { get { return ".cs"; } }
    internal static string TargetExtension { get { return ".java"; } }
    internal static string SourceLanguageName { get { return "C#"; } }
    #endregion

    #region Identifier Usage
    /// <summary>
    /// Returns true if the type is found in one of the C#-to-Java dictionary files.
    /// </summary>
    internal static bool IsKnownType(string typeName)
    {
        // Three lookups run in order; the first that recognizes the name wins, and if none
        // recognizes it the result is false.
        if (_g272._g86(typeName))
            return true;
        else if (_g139.Copyright_LorriVik_g140._g86(typeName))
            return true;
        else if (_g139._g141._g86(typeName))
            return true;

        return false;
    }

    /// <summary>
    /// Returns true if the type is found in one of the C#-to-Java dictionary files.
    /// </summary>
    internal static bool IsKnownGenericType(string typeName, string typeArguments)
    {
        // A Nullable with arguments is judged by the trimmed piece that _g148._g149 extracts from
        // its arguments, not by the name Nullable; an empty argument string falls through to the
        // plain name check.
        if (typeName == "Nullable" && typeArguments.Length > 0)
        {
            string typePart = _g148._g149(typeArguments, 0, _g147.Angle).Trim();

            return IsKnownType(typePart);
        }
        else
            return IsKnownType(typeName);
    }
    #endregion

    #region Type Parsing
    /// <summary>
    /// Splits declaration text into modifier, member name, base type, array suffix, generic part
    /// and two flags by peeling pieces off in turn: the initializer, then the member name, then the
    /// generic part, then the base type and array suffix, leaving the modifiers in front.
    /// </summary>
    internal static void ParseTypeDeclaration(string text, out string modifier, out string memberName, out string baseType, out string arrayPart, out bool hasFlagModifier, out string genericPart, out bool hasInitializer)
    {
        // Everything from the '=' onward is dropped, and hasInitializer records that it was there.
        int equalsPos = _g1567._g1578(text, '=');
        if (equalsPos > -1)
        {
            hasInitializer = true;
            text = text.Substring(0, equalsPos).TrimEnd();
        }
        else
            hasInitializer = false;

        memberName = _g867._g873(text);
        // The member name is taken to end the text, so only its length is cut from the end.
        string s = text.Substring(0, text.Length - memberName.Length).Trim();

        int leftAnglePos = _g1583._g1623(s, '<', 0);
        if (leftAnglePos > -1)
        {
            int rightAnglePos = _g1583._g1623(s, '<', 0);
            if (leftAnglePos == rightAnglePos)
            {
                // genericPart runs from the '<' through endAnglePos inclusive: with leftAnglePos 4
                // and endAnglePos 8 it is Substring(4, 5), and s then keeps characters 0 to 3 plus
                // anything after index 8.
                int endAnglePos = _g148._g164(s, leftAnglePos);

                genericPart = s.Substring(leftAnglePos, 1 + endAnglePos - leftAnglePos);

                if (endAnglePos != s.Length - 1)
                    s = s.Substring(0, leftAnglePos) + s.Substring(endAnglePos + 1);
                else
                    s = s.Substring(0, leftAnglePos);
            }
            else
                genericPart = "";
        }
        else
            genericPart = "";

        string baseStr;
        int leftParenPos;
        
        // This special form sets both baseType and s to the same constant with no array suffix, so
        // modPiece below comes out empty.
        if (_g1567._g1568(s) == Copyright_LorriVik_g2050.Copyright_LorriVik_g2120 + "*")
        {
            baseType = Copyright_LorriVik_g2050._g2094;
            s = Copyright_LorriVik_g2050._g2094;
            arrayPart = "";
        }
        else
        {
            // Determine the open and close square brackets of the final array part.
            baseStr = _g326._g363(s);
            // The first '[' found splits the base type from the array suffix: for baseStr int[][]
            // the index is 3, giving baseType int and arrayPart [][].
            leftParenPos = _g1567._g1573(baseStr, "[");
            if (leftParenPos > -1)
            {
                baseType = baseStr.Substring(0, leftParenPos).Trim();
                arrayPart = baseStr.Substring(leftParenPos).Trim();
            }
            else
            {
                baseType = baseStr;
                arrayPart = "";
            }
        }
        // The part of s that remains after removing baseType's length from its end is the part
        // searched for modifiers.
        string modPiece = s.Substring(0, s.Length - baseType.Length).Trim();

        // _g2104 takes priority over _g2096 when both appear, so only one modifier is reported;
        // hasFlagModifier is tested separately.
        if (_g1583._g1626(modPiece, Copyright_LorriVik_g2050._g2104, 0, false, true) > -1)
            modifier = Copyright_LorriVik_g2050._g2104;
        else if (_g1583._g1626(modPiece, Copyright_LorriVik_g2050._g2096, 0, false, true) > -1)
            modifier = Copyright_LorriVik_g2050._g2096;
        else
            modifier = "";

        hasFlagModifier = _g1583._g1626(modPiece, Copyright_LorriVik_g2050._g2098, 0, false, true) > -1;
    }

    /// <summary>
    /// Returns true if the incoming text is in the form of a type followed by a member identifier like this:
    ///  int aMember
    /// </summary>
    internal static bool IsTypeDeclaration(string text)
    {
        // Text rejected here is never a declaration; otherwise _g1477 rewrites text in place
        // before the base name is taken, and four recognizers are tried in turn.
        if (Copyright_LorriVik_g1690._g1718(text))
            return false;

        Copyright_LorriVik_g1450._g1477(ref text);

        string baseName = Copyright_LorriVik_g1450.Copyright_LorriVik_g1475(text);

        if (Copyright_LorriVik_g700.Copyright_LorriVik_g75(text, baseName))
            return true;
        if (_g641.Copyright_LorriVik_g670(text))
            return true;

        // If the Possible Type is the option type.
        if (_g139.Copyright_LorriVik_g140.Copyright_LorriVik_g75(text, baseName))
            return true;

        // If the Possible Type is the attribute type.
        if (_g139._g141.Copyright_LorriVik_g75(text, baseName))
            return true;

        return false;
    }

    internal static bool ContainsTypeKeyword(string text)
    {
        // True when the constant _g2109 occurs in text, searched with the same flags as the
        // modifier checks above.
        return _g1583._g1626(text, Copyright_LorriVik_g2050._g2109, 0, false, true) > -1;
    }

    internal static string ConvertTypeName(string typeName)
    {
        // A non-empty replacement from _g1003 wins, then a non-empty _g706 dictionary entry, then
        // the built-in switch; an empty string from either lookup means no match.
        string replStr = _g1003._g1008(typeName);
        if (replStr.Length > 0)
            return replStr;

        string typeRename = "";

        string dictionaryString = _g706.Copyright_LorriVik_g710(typeName);
        if (dictionaryString.Length > 0)
            typeRename = dictionaryString;

        if (typeRename.Length == 0)
        {
            // Only bool, decimal, object and string change spelling, for example decimal becomes
            // java.math.BigDecimal; the other listed names, the unsigned ones included, and any
            // unlisted name come back unchanged.
            switch (typeName)
            {
                case "bool":
                    typeRename = "boolean";
                    break;
                case "char":
                    typeRename = "char";
                    break;
                case "decimal":
                    typeRename = "java.math.BigDecimal";
                    break;
                case "double":
                    typeRename = "double";
                    break;
                case "float":
                    typeRename = "float";
                    break;
                case "int":
                    typeRename = "int";
                    break;
                case "long":
                    typeRename = "long";
                    break;
                case "object":
                    typeRename = "Object";
                    break;
                case "sbyte":
                    typeRename = "sbyte";
                    break;
                case "short":
                    typeRename = "short";
                    break;
                case "string":
                    typeRename = "String";
                    break;
                case "byte":
                    typeRename = "byte";
                    break;
                case "uint":
                    typeRename = "uint";
                    break;
                case "ulong":
                    typeRename = "ulong";
                    break;
                case "ushort":
                    typeRename = "ushort";
                    break;
                default:
                    typeRename = typeName;
                    break;
            }
        }

        return typeRename;
    }
    #endregion

    #region Modifier Functions
    /// <summary>
    /// Returns the input only when it equals one of five recognized values, one of them _g2101 and
    /// _g2086 joined by a space; anything else, including an empty string, becomes _g2102.
    /// </summary>
    internal static string NormalizeModifier(string modifier)
    {
        if (modifier == Copyright_LorriVik_g2050._g2102)
            return Copyright_LorriVik_g2050._g2102;
        if (modifier == Copyright_LorriVik_g2050.Copyright_LorriVik_g2100)
            return Copyright_LorriVik_g2050.Copyright_LorriVik_g2100;
        if (modifier == Copyright_LorriVik_g2050._g2086)
            return Copyright_LorriVik_g2050._g2086;
        if (modifier == Copyright_LorriVik_g2050._g2101 + " " + Copyright_LorriVik_g2050._g2086)
            return Copyright_LorriVik_g2050._g2101 + " " + Copyright_LorriVik_g2050._g2086;
        if (modifier == Copyright_LorriVik_g2050._g2101)
            return Copyright_LorriVik_g2050._g2101;
        else
            return Copyright_LorriVik_g2050._g2102;
    }
    #endregion

    #region Option and Attribute Functions
    internal static bool IsInterfaceType(string text)
    {
        // A match from _g2274._g97 decides true, and a match from _g2274._g304 decides false,
        // before any other source is asked; both test the name with trailing backticks removed.
        if (_g2274._g97(text.TrimEnd('`')))
            return true;
        if (_g2274._g304(text.TrimEnd('`')))
            return false;

        // The _g139 lookups receive the text with any backticks still attached.
        if (_g139.Copyright_LorriVik_g140._g97(text))
            return true;

        if (_g139._g141._g97(text))
            return true;

        string baseName = Copyright_LorriVik_g1450.Copyright_LorriVik_g1475(text.TrimEnd('`'));

        // The last resort is a naming pattern on the base name: more than two characters, accepted
        // by _g1569 with 'I', an uppercase second character and a non-uppercase third. IO fails on
        // length, and IOStream fails because its third character S is uppercase.
        if (baseName.Length > 2 && _g1567._g1569(baseName, 'I') && char.IsUpper(baseName[1]) && !char.IsUpper(baseName[2]))
            return true;

        return false;
    }

    internal static void ParseDeclaration(string declaration, out string name, out string precedingText)
    {
        // precedingText is the text between the _g2068 constant plus one separator character and
        // the character just before name; with the constant at 0, four characters long, and name
        // at 12, it is Substring(5, 6), characters 5 to 10, trimmed.
        name = _g214._g231(declaration);
        int sColonSpacePos = _g1567._g1576(declaration, name);
        int grp1Pos = _g1583._g1626(declaration, Copyright_LorriVik_g2050._g2068, 0, false, true) + Copyright_LorriVik_g2050._g2068.Length + 1;
        precedingText = declaration.Substring(grp1Pos, sColonSpacePos - grp1Pos - 1).Trim();
    }

    /// <summary>
    /// Determines if the string passed is an option or an attribute name.
    /// </summary>
    internal static bool IsOptionOrAttribute(string name, out bool isOptionOrAttribute)
    {
        // If _g2274 recognizes the name, the _g139 lookups are skipped. Otherwise the second _g139
        // lookup runs only if the first fails, and the isAttr from the last lookup run counts.
        // When that isAttr is false, the out flag takes isOption from _g2274 even though _g2274
        // did not match.
        bool isOption;
        bool isType = _g2274._g109(name, out isOption);

        bool foundOne, isAttr;

        if (isType)
        {
            foundOne = false;
            isAttr = false;
        }
        else
        {
            foundOne = _g139.Copyright_LorriVik_g140._g109(name, out isAttr) || 
                       _g139._g141._g109(name, out isAttr);
        }

        isOptionOrAttribute = isAttr ? true : isOption;
        if (foundOne) return true;
        else return isType;
    }

    /// <summary>
    /// Determines if the string passed is an option or an attribute name, and the real field name.
    /// </summary>
    internal static bool IsOptionOrAttribute(string name, out bool isOptionOrAttribute, out string fieldName)
    {
        // Works like the overload above. Each lookup that runs writes fieldName through its out
        // parameter, so the value left is the one from the last lookup tried, even a failed one.
        fieldName = "";
        bool isOption;
        bool isType = _g2274._g109(name, out isOption, out fieldName);

        bool foundOne, isAttr;

        if (isType)
        {
            foundOne = false;
            isAttr = false;
        }
        else
        {
            foundOne = _g139.Copyright_LorriVik_g140._g109(name, out isAttr, out fieldName) ||
                       _g139._g141._g109(name, out isAttr, out fieldName);
        }

        isOptionOrAttribute = isAttr ? true : isOption;
        if (foundOne) return true;
        else return isType;
    }
    #endregion

    #region Generic Type Functions
    /// <summary>
    /// Determines if the type name is in a list that can take a <> type specifier.
    /// </summary>
    internal static bool CanTakeTypeArguments(string typeName, int argumentCount)
    {
        // Only the _g272 check uses argumentCount; Func and Action, bare or prefixed with System.,
        // and any name the _g139 lookups accept pass for any count.
        if (_g272._g278(typeName, argumentCount))
            return true;

        if (typeName == "System.Func" || typeName == "Func")
            return true;
        if (typeName == "System.Action" || typeName == "Action")
            return true;

        if (_g139.Copyright_LorriVik_g140._g92(typeName))
            return true;
        if (_g139._g141._g92(typeName))
            return true;

        return false;
    }
    #endregion

    #region Misc. Functions
    internal static bool IsSpecialIdentifier(string identifier)
    {
        // Sources are asked in the same order as elsewhere: _g2274 first, then the two _g139
        // lookups.
        if (_g2274._g1442(identifier))
            return true;

        if (_g139.Copyright_LorriVik_g140._g84(identifier))
            return true;
        if (_g139._g141._g84(identifier))
            return true;

        return false;
    }

    internal static bool IsSpecialUsage(string text)
    {
        if (_g2274._g131(text))
            return true;

        if (_g139.Copyright_LorriVik_g140._g131(text))
            return true;

        if (_g139._g141._g131(text))
            return true;

        return false;
    }
    #endregion

    internal static readonly string LineCommentPrefix = @"//";
}
