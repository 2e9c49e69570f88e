/*
 * Stores the converter's on/off options and supplies static helpers for reading C# declarations
 * and mapping their types to Java. The option properties save each flag as a lower-case string
 * under its display name. Most boolean helpers in CommentStarts ask several recognizers in turn,
 * such as SingleQuotedString, CommonLanguage, LanguageTokens.Java and LanguageTokens.CSharp, and
 * stop at the first one that returns true. SeparateTokenIntoModifiersTypenameValue breaks a
 * declaration token into its modifiers, template, type, array suffix and assignment flag.
 * SimpleLine and SpecialLine are plain holders for output line text, and SpecialLine also tracks
 * whether its header and footer are done.
 */
using System;
using System.Text;

using System.Windows.Forms;


using System.Reflection;

/// <summary>
/// Each option is stored through TorbeLio as a lower-case "true"/"false" string under its display
/// name and read back with Convert.ToBoolean. The second argument to GetOptionValue is the default
/// when nothing is stored yet, so only GenerateOverloads starts out enabled.
/// </summary>
static partial class Options
{
	public static bool ConvertAutoProperties
	{
		get { return Convert.ToBoolean(TorbeLio.GetOptionValue("Convert automatic properties to fields", "false")); }
		set { TorbeLio.SetOptionValue("Convert automatic properties to fields", value.ToString().ToLower()); }
	}
	public static bool AdjustSyntaxForDotNetSystemCalls
	{
		get { return Convert.ToBoolean(TorbeLio.GetOptionValue("Adjust syntax for .net system calls", "false")); }
		set { TorbeLio.SetOptionValue("Adjust syntax for .net system calls", value.ToString().ToLower()); }
	}
	public static bool SelfAssignmentPostfix
	{
		get { return Convert.ToBoolean(TorbeLio.GetOptionValue("Self Assignment Postfix", "false")); }
		set { TorbeLio.SetOptionValue("Self Assignment Postfix", value.ToString().ToLower()); }
	}
	public static bool GenerateOverloads
	{
		get { return Convert.ToBoolean(TorbeLio.GetOptionValue("Generate overloads for optional parameters", "true")); }
		set { TorbeLio.SetOptionValue("Generate overloads for optional parameters", value.ToString().ToLower()); }
	}
}

static class CommentStarts
{
	public const string Single = "//";
	public const string Multiple = "//";
	public static readonly string SINGLE_JAVA_COMMENT = "//";

	public static bool HasNestedComments { get { return false; } }

	public static PreprocessorDirectives JavaCode { get { return PreprocessorDirectives.JavaCode; } }
	public static PreprocessorDirectives CSharpCode { get { return PreprocessorDirectives.CSharpCode; } }

	public static string JAVA { get { return "Java"; } }
	public static string CS { get { return ".cs"; } }
	public static string JAVA_EXT { get { return ".java"; } }
	public static string CSHARP { get { return "C#"; } }

	/// <summary>
	/// Because the checks short-circuit, the Java and C# recognizers run only when the
	/// quoted-string check fails, and the result is true if any one of the three matches.
	/// </summary>
	public static bool IsSingleComment(string line)
	{
		if (SingleQuotedString.IsStartOf(line))
			return true;
		if (LanguageTokens.Java.IsStartOf(line))
			return true;
		if (LanguageTokens.CSharp.IsStartOf(line))
			return true;
		return false;
	}

	/// <summary>
	/// Everything from the first '=' onward is dropped before parsing, so an initializer never
	/// reaches the type or modifier analysis. Only the first template is taken out, so the first
	/// word left in the token is the bare type name.
	/// </summary>
	public static void SeparateTokenIntoModifiersTypenameValue(string token, out string modifiers, out string rest, out string type, out string arraySuffix, out bool isStatic, out string template, out bool hasAssignment)
	{
		int equalsPos = CommentStrings.IndexOfChar(token, '=');
		if (equalsPos > -1)
		{
			hasAssignment = true;
			token = (token.Substring(0, equalsPos)).TrimEnd();
		}
		else
			hasAssignment = false;

		// rest is the trailing part given by TokenEnding.EndingStringPart, and first is whatever
		// comes before it, trimmed.
		rest = TokenEnding.EndingStringPart(token);
		string first = token.Substring(0, token.Length - rest.Length).Trim();

		int templateStart = StringContains.IndexOf(first, '<', 0);
		int templateEnd;
		if (templateStart > -1)
		{
			templateEnd = StringContains.IndexOf(first, '<', 0);
			if (templateStart == templateEnd)
			{
				// ending is used as the index of the closing character, because the template is
				// ending + 1 - templateStart characters long. For "public List<int>" with '<' at
				// 11 and ending at 15, template is "<int>" and first becomes "public List".
				int ending = TemplateBrackets.PositionOfEndingOfTemplate(first, templateStart);
				template = first.Substring(templateStart, ending + 1 - templateStart);
				// If the template is not at the end of first, the text before and after it is
				// joined. If it is at the end, first is cut at the '<'.
				if (ending != (first.Length - 1))
				{
					first = first.Substring(0, templateStart) + first.Substring(ending + 1); // first word which is data type may be a template!
				}
				else
				{
					first = first.Substring(0, templateStart);
				}
			}
			else
				template = "";
		}
		else
			template = "";

		string typeToken;
		int indexBracket;
		// For a pointer declaration, first is set to the type itself, so modifiersPlus below comes
		// out empty: modifiers is "" and isStatic is false.
		if (CommentStrings.BeforeFirstBalancedChars(first) == Keywords.Pointer + "*")
		{
			type = Keywords.PointerType;
			first = Keywords.PointerType;
			arraySuffix = "";
		}
		else
		{
			typeToken = WordParser.FirstWord(first);
			indexBracket = CommentStrings.IndexOf(typeToken, "[");

			// The type word is split at its first '[': "int[]" gives type "int" and arraySuffix
			// "[]".
			if (indexBracket > -1)
			{
				type = typeToken.Substring(0, indexBracket).Trim();
				arraySuffix = typeToken.Substring(indexBracket).Trim();
			}
			else
			{
				type = typeToken;
				arraySuffix = "";
			}
		}
		// Takes the leading characters of first, as many as first has beyond the length of type,
		// and treats them as the modifier text.
		string modifiersPlus = first.Substring(0, first.Length - type.Length).Trim();

		// Only one access modifier is reported, and Public wins over Protected. Any other
		// modifier, such as private or internal, gives "".
		if (StringContains.IsContainedIn(modifiersPlus, Keywords.Public, 0, false, true) > -1)
		{
			modifiers = Keywords.Public;
		}
		else if (StringContains.IsContainedIn(modifiersPlus, Keywords.Protected, 0, false, true) > -1)
		{
			modifiers = Keywords.Protected;
		}
		else
		{
			modifiers = "";
		}

		isStatic = StringContains.IsContainedIn(modifiersPlus, Keywords.Static, 0, false, true) > -1;
	}

	/// <summary>
	/// Method lines are rejected before the ref call to SpacesOutBrackets reformats type, so every
	/// later check sees the spaced-out text.
	/// </summary>
	public static bool IsTypeTemplate(string type)
	{
		if (PreprocessorDirectivesManager.IsMethodLine(type))
			return false;
		Generics.SpacesOutBrackets(ref type);
		string first = Generics.BeforeBrackets(type);
		if (Generic.IsTemplate(type, first))
			return true;
		if (Lookahead.IsStartOf(type))
			return true;
		if (LanguageTokens.Java.IsStartOf(type, first))
			return true;
		if (LanguageTokens.CSharp.IsStartOf(type, first))
			return true;
		return false;
	}

	public static bool IsArrayTokenStart(string line)
	{
		return StringContains.IsContainedIn(line, Keywords.Array, 0, false, true) > -1;
	}

	/// <summary>
	/// Lookup runs in three stages: TypeReplacements, then SystemTypes.ToJava, then the built-in
	/// switch. An empty string from either of the first two counts as no match. With no
	/// replacement, "decimal" becomes "java.math.BigDecimal".
	/// </summary>
	public static string ConvertDataType(string type)
	{
		string replacement = TypeReplacements.Lookup(type);
		if (replacement.Length > 0)
			return replacement;

		string result = "";
		string systemType = SystemTypes.ToJava(type);
		if (systemType.Length > 0)
			result = systemType;

		if (result.Length == 0)
		{
			switch (type)
			{
				case "bool":
					result = "boolean";
					break;
				case "char":
					result = "char";
					break;
				case "decimal":
					result = "java.math.BigDecimal";
					break;
				case "double":
					result = "double";
					break;
				case "float":
					result = "float";
					break;
				case "int":
					result = "int";
					break;
				case "long":
					result = "long";
					break;
				case "object":
					result = "Object";
					break;
				case "sbyte":
					result = "sbyte";
					break;
				case "short":
					result = "short";
					break;
				case "string":
					result = "String";
					break;
				case "byte":
					result = "byte";
					break;
				case "uint":
					result = "uint";
					break;
				case "ulong":
					result = "ulong";
					break;
				case "ushort":
					result = "ushort";
					break;
				// Any name not listed, such as a user class, is returned unchanged.
				default:
					result = type;
					break;
			}
		}
		return result;
	}

	/// <summary>
	/// Returns the input when it equals one of the five keyword forms checked. Every other type,
	/// for example "int", collapses to Keywords.Var.
	/// </summary>
	public static string Adjust(string type)
	{
		if (type == Keywords.Var)
			return Keywords.Var;
		if (type == Keywords.Dynamic)
			return Keywords.Dynamic;
		if (type == Keywords.Object)
			return Keywords.Object;
		if (type == Keywords.Params + " " + Keywords.Object)
			return Keywords.Params + " " + Keywords.Object;
		if (type == Keywords.Params)
			return Keywords.Params;
		return Keywords.Var;
	}
	public static void ExtractVariableDeclarationComponents(string phrase, out string modifiers, out string type)
	{
		modifiers = DeclarationStrings.BeforeCommentAssignement(phrase);

		int endArguments = CommentStrings.ClosingIndex(phrase, modifiers);
		// type is taken from one character past the end of the Keywords.Operator match up to one
		// character before endArguments.
		int startArguments = StringContains.IsContainedIn(phrase, Keywords.Operator, 0, false, true) + Keywords.Operator.Length + 1;
		type = phrase.Substring(startArguments, endArguments - startArguments - 1).Trim();
	}

	/// <summary>
	/// The language-specific checks run only when CommonLanguage finds no private modifier.
	/// private_Optional comes from their out value when it is true, and otherwise from the common
	/// check. The method returns true if either check matched.
	/// </summary>
	public static bool IsPrivateModifier(string line, out bool private_Optional)
	{
		bool overloadingTest1;
		bool result1 = CommonLanguage.ContainsPrivateModifier(line, out overloadingTest1);
		bool isJavaModifierPrivate = false;
		bool result2 = (result1 == false) && (LanguageTokens.Java.IsModifierPrivate(line, out isJavaModifierPrivate) || LanguageTokens.CSharp.IsModifierPrivate(line, out isJavaModifierPrivate));
		private_Optional = isJavaModifierPrivate ? true : overloadingTest1;
		if (result2 == false)
			return result1;
		return true;
	}
	/// <summary>
	/// Same logic as the overload above, but it also passes back restToken from whichever check ran
	/// last.
	/// </summary>
	public static bool IsPrivateModifier(string line, out bool private_Optional, out string restToken)
	{
		restToken = "";
		bool overloadingTest1;
		bool result1 = CommonLanguage.ContainsPrivateModifier(line, out overloadingTest1, out restToken);
		bool isJavaModifierPrivate = false;
		bool result2 = (result1 == false) && (LanguageTokens.Java.IsModifierPrivate(line, out isJavaModifierPrivate, out restToken) || LanguageTokens.CSharp.IsModifierPrivate(line, out isJavaModifierPrivate, out restToken));
		private_Optional = isJavaModifierPrivate ? true : overloadingTest1;
		if (result2 == false)
			return result1;
		return true;
	}

	/// <summary>
	/// Only the quoted-string check uses positionIndex. The language checks look at the whole line.
	/// </summary>
	public static bool ContainsOnPosition(string sourceLine, int positionIndex)
	{
		if (SingleQuotedString.ContainsPosition(sourceLine, positionIndex))
			return true;
		if (LanguageTokens.Java.ContainsOnPosition(sourceLine))
			return true;
		if (LanguageTokens.CSharp.ContainsOnPosition(sourceLine))
			return true;
		return false;
	}

	public static bool PreInLine(string line)
	{
		if (CommonLanguage.IsDirectiveStart(line))
			return true;

		if (LanguageTokens.Java.IsPreProcessorStart(line))
			return true;

		if (LanguageTokens.CSharp.IsPreProcessorStart(line))
			return true;

		return false;
	}

	public static bool AttributeInLine(string line)
	{
		if (CommonLanguage.AttributeInLine(line))
			return true;
		if (LanguageTokens.Java.AttributeInLine(line))
			return true;
		if (LanguageTokens.CSharp.AttributeInLine(line))
			return true;
		return false;
	}
}

class SimpleLine
{
	public string Text;
	public SpecialLineTokenType tokenType;
	public string TokenFromSource;
	public bool is_b_Related;
	/// <summary>
	/// Appends nothing when Text is empty.
	/// </summary>
	public void AppendTo(StringBuilder output)
	{
		if (Text.Length > 0)
		{
			output.Append(Text);
		}
	}
	public SimpleLine()
	{
	}
}

class SpecialLine
{
	public SpecialLineTokenType tokenType;
	public stateOfLineMoreWork State;
	public bool HeaderDone;
	public bool FooterDone;
	public string TokenFromSource;
	public bool is_b_Related;
	public string HeaderText = "";
	public string BodyText = "";
	public string FooterText = "";
	/// <summary>
	/// New lines start in HeaderState unless a state is passed to the other constructor.
	/// </summary>
	public SpecialLine(SpecialLineTokenType the_tokenType, string tokenFromSource)
	{
		this.tokenType = the_tokenType;
		this.State = stateOfLineMoreWork.HeaderState;
		this.TokenFromSource = tokenFromSource;
	}
	public SpecialLine(SpecialLineTokenType the_tokenType, stateOfLineMoreWork the_state, string tokenFromSource)
	{
		this.tokenType = the_tokenType;
		this.State = the_state;
		this.TokenFromSource = tokenFromSource;
	}
	/// <summary>
	/// Used only by Clone, which sets every field itself.
	/// </summary>
	private SpecialLine()
	{
	}
	/// <summary>
	/// Each read builds a new field-by-field copy, so changes to the copy's text or flags do not
	/// affect the original.
	/// </summary>
	public SpecialLine Clone
	{
		get
		{
			SpecialLine newCopy = new SpecialLine();
			newCopy.tokenType = this.tokenType;
			newCopy.State = this.State;
			newCopy.HeaderText = this.HeaderText;
			newCopy.HeaderDone = this.HeaderDone;
			newCopy.BodyText = this.BodyText;
			newCopy.FooterText = this.FooterText;
			newCopy.FooterDone = this.FooterDone;
			newCopy.TokenFromSource = this.TokenFromSource;
			newCopy.is_b_Related = this.is_b_Related;
			return newCopy;
		}
	}
}
