/*
 * Infers the type of a source-code expression held as text, using string heuristics, so conversion
 * code can ask whether an expression is a string, char, integral, boolean and so on.
 * TryGetExpressionType drives the work: it checks three static caches, splits on logical and
 * arithmetic operators and resolves each operand recursively, then tries text-only guesses
 * (InferSimpleType), conversion, Parse and cast forms, object creation, array initializers and
 * collection calls, and finally the variable and method lookups of Method_AST. Results are type
 * names spelled for ConversionSettings.TargetLanguage through GetTypeName, and GetPrimitiveType
 * maps any supported spelling back to a PrimitiveType. The caches are keyed by expression text and
 * record both hits and misses, and the source and target language settings steer many branches.
 */
using System;
using System.Collections.Generic;

internal static partial class ExpressionTypes
{
	/// <summary>
	/// Property names that IsIntegralMember types as int when the expression ends with "." plus one
	/// of them, as in "list.Count" or "ctl.Width".
	/// </summary>
	internal static readonly List<string> IntProperties;
	/// <summary>
	/// Integral-returning method names, each with its result type. IsIntegralMember walks them in
	/// list order and stops at the first name that ends the call target, so the earliest matching
	/// entry decides the type.
	/// </summary>
	internal static readonly List<MemberReturnType> IntegralMethods;
	/// <summary>
	/// Property suffixes that IsStringMember takes as string-valued, such as "label.Text"; the
	/// namespace names System.Text and System.Drawing.Text are excluded there, since they also end
	/// in ".Text".
	/// </summary>
	internal static readonly List<string> StringProperties;
	/// <summary>
	/// Calls matched only with empty parentheses, as in "s.Trim()". C# and Java spellings are both
	/// listed, and IsStringMember checks all of them whatever the source language.
	/// </summary>
	internal static readonly List<string> StringParameterlessMethods;
	/// <summary>
	/// Calls matched only when the argument list is non-empty, such as "s.Substring(1)". The
	/// parameterless forms are caught earlier through StringParameterlessMethods.
	/// </summary>
	internal static readonly List<string> StringMethods;
	/// <summary>
	/// Property suffixes that IsBooleanMember reads as boolean when the expression does not end in
	/// ')'.
	/// </summary>
	internal static readonly List<string> BooleanProperties;
	/// <summary>
	/// Calls that IsBooleanMember reads as boolean, but only with at least one argument, so
	/// "a.Equals(b)" qualifies and "a.Equals()" does not.
	/// </summary>
	internal static readonly List<string> BooleanMethods;
	/// <summary>
	/// Math calls whose result InferSimpleType takes to be the type of the first argument; each
	/// name is tried with both the "Math." and the "System.Math." prefix.
	/// </summary>
	internal static readonly HashSet<string> MathMethods;
	/// <summary>
	/// Lowercase counterparts, tried in a second pass and only with the plain "Math." prefix.
	/// </summary>
	internal static readonly HashSet<string> JavaMathMethods;

	/// <summary>
	/// Fills the lookup tables and creates the empty caches before any member of the class is used.
	/// List order matters for IntegralMethods, where the first suffix match wins.
	/// </summary>
	static ExpressionTypes()
	{
		MathMethods = new HashSet<string>();
		
		MathMethods.Add("Abs");
		MathMethods.Add("Ceiling");
		MathMethods.Add("DivRem");
		MathMethods.Add("Floor");
		MathMethods.Add("Max");
		MathMethods.Add("Min");
		MathMethods.Add("Round");
		MathMethods.Add("Truncate");

		JavaMathMethods = new HashSet<string>();
		
		JavaMathMethods.Add("abs");
		JavaMathMethods.Add("max");
		JavaMathMethods.Add("min");
		JavaMathMethods.Add("round");
		
		// Each cache maps trimmed expression text to the result of one stage. A null value records
		// that the stage found nothing, so that stage is skipped on later calls with the same
		// text.
		simpleTypeCache = new Dictionary<string, string>();
		conversionCache = new Dictionary<string, TypeParts>();
		creationCache = new Dictionary<string, TypeParts>();

		IntProperties = new List<string>();
		
		IntProperties.Add("Capacity");
		IntProperties.Add("Count");
		IntProperties.Add("Length");
		IntProperties.Add("Index");
		IntProperties.Add("Width");
		IntProperties.Add("Height");

		IntegralMethods = new List<MemberReturnType>();
		
		// Count appears both here, for "x.Count()", and among IntProperties, for "x.Count".
		IntegralMethods.Add(new MemberReturnType("Count", PrimitiveType.Int, true));
		IntegralMethods.Add(new MemberReturnType("ToInt16", PrimitiveType.Short, true));
		IntegralMethods.Add(new MemberReturnType("ToInt32", PrimitiveType.Int, true));
		IntegralMethods.Add(new MemberReturnType("ToInt64", PrimitiveType.Long, true));
		IntegralMethods.Add(new MemberReturnType("ToUInt16", PrimitiveType.UnsignedShort, true));
		IntegralMethods.Add(new MemberReturnType("ToUInt32", PrimitiveType.UnsignedInt, true));
		IntegralMethods.Add(new MemberReturnType("ToUInt64", PrimitiveType.UnsignedLong, true));
		IntegralMethods.Add(new MemberReturnType("IndexOf", PrimitiveType.Int, true));
		IntegralMethods.Add(new MemberReturnType("IndexOfAny", PrimitiveType.Int, true));
		IntegralMethods.Add(new MemberReturnType("LastIndexOf", PrimitiveType.Int, true));
		IntegralMethods.Add(new MemberReturnType("LastIndexOfAny", PrimitiveType.Int, true));
		IntegralMethods.Add(new MemberReturnType("getLength", PrimitiveType.Int, true));
		IntegralMethods.Add(new MemberReturnType("Integer.valueOf", PrimitiveType.Int, false));
		IntegralMethods.Add(new MemberReturnType("Short.valueOf", PrimitiveType.Short, false));
		IntegralMethods.Add(new MemberReturnType("Long.valueOf", PrimitiveType.Long, false));
		IntegralMethods.Add(new MemberReturnType("parseInt", PrimitiveType.Int, true));
		IntegralMethods.Add(new MemberReturnType("parseShort", PrimitiveType.Short, true));
		IntegralMethods.Add(new MemberReturnType("parseLong", PrimitiveType.Long, true));
		IntegralMethods.Add(new MemberReturnType("parseUInt", PrimitiveType.UnsignedInt, true));
		IntegralMethods.Add(new MemberReturnType("parseUShort", PrimitiveType.UnsignedShort, true));
		IntegralMethods.Add(new MemberReturnType("parseULong", PrimitiveType.UnsignedLong, true));
		IntegralMethods.Add(new MemberReturnType("indexOf", PrimitiveType.Int, true));
		IntegralMethods.Add(new MemberReturnType("lastIndexOf", PrimitiveType.Int, true));

		StringProperties = new List<string>();
		
		StringProperties.Add("Name");
		StringProperties.Add("Text");

		StringParameterlessMethods = new List<string>();
		
		StringParameterlessMethods.Add("Trim");
		StringParameterlessMethods.Add("TrimEnd");
		StringParameterlessMethods.Add("TrimStart");
		StringParameterlessMethods.Add("ToUpper");
		StringParameterlessMethods.Add("ToLower");
		StringParameterlessMethods.Add("ToString");
		StringParameterlessMethods.Add("trim");
		StringParameterlessMethods.Add("toLowerCase");
		StringParameterlessMethods.Add("toUpperCase");
		StringParameterlessMethods.Add("toString");

		StringMethods = new List<string>();
		
		StringMethods.Add("Substring");
		StringMethods.Add("Trim");
		StringMethods.Add("TrimEnd");
		StringMethods.Add("TrimStart");
		StringMethods.Add("ToString");
		StringMethods.Add("substring");

		BooleanProperties = new List<string>();
		
		BooleanProperties.Add("Enabled");
		BooleanProperties.Add("Visible");

		BooleanMethods = new List<string>();
		
		BooleanMethods.Add("Contains");
		BooleanMethods.Add("Equals");
		BooleanMethods.Add("Exists");
		BooleanMethods.Add("StartsWith");
		BooleanMethods.Add("EndsWith");
		BooleanMethods.Add("contains");
		BooleanMethods.Add("equals");
		BooleanMethods.Add("exists");
		BooleanMethods.Add("startsWith");
		BooleanMethods.Add("endsWith");
	}
   
	/// <summary>
	/// TryGetExpressionType tries these in this order and acts on the first one that SplitOutside
	/// breaks into more than one operand, so "a - b * c" is split at '-' before '*' is considered.
	/// </summary>
	private static readonly char[] BinaryOperators = new char[] { '-', '+', '/', '*', '&', '|', '^', '%' };
	/// <summary>
	/// Results of InferSimpleType keyed by expression text; null marks text that simple inference
	/// could not type.
	/// </summary>
	private static Dictionary<string, string> simpleTypeCache;
	/// <summary>
	/// Results of TryGetConversionType; null marks text with no recognized conversion, Parse or
	/// cast form.
	/// </summary>
	private static Dictionary<string, TypeParts> conversionCache;
	/// <summary>
	/// Results of ParseCreationType for "new " expressions; null marks text that is not such a
	/// creation.
	/// </summary>
	private static Dictionary<string, TypeParts> creationCache;

	/// <summary>
	/// True only when full inference yields char with no generic or array part, so an expression
	/// typed as a char array is rejected.
	/// </summary>
	internal static bool IsCharExpression(string expression)
	{
		string baseType, genericPart, arrayPart;

		if (TryGetExpressionType(expression, true, out baseType, out genericPart, out arrayPart))
		{
			if (GetPrimitiveType(baseType) == PrimitiveType.Char)
			{
				if (genericPart.Length == 0 && arrayPart.Length == 0)
				{
					return true;
				}
			}
		}
		
		return false;
	}

	/// <summary>
	/// Recognizes char-valued text without symbol lookup: char literals, indexing into text that
	/// LooksLikeString accepts, charAt or Chars calls, and Char.ToUpper or ToLower calls.
	/// </summary>
	private static bool LooksLikeChar(string expression)
	{
		if (ParseUtil.IsCharLiteral(expression))
		{
			return true;
		}

		// VB indexes with round brackets, so a trailing ')' counts as an index only for VB source.
		// "s.Trim()[0]" qualifies in any language, because its target "s.Trim()" is a recognized
		// string call.
		if (StringTests.EndsWithChar(expression, ']') || (StringTests.EndsWithChar(expression, ')') && ConversionSettings.SourceLanguage == CodeLanguage.VBCode))
		{
			int openIndex;

			if (StringTests.EndsWithChar(expression, ']'))
			{
				openIndex = Brackets.FindOpening(expression, expression.Length - 1, BracketKind.Square);
			}
			else
			{
				openIndex = Brackets.FindOpening(expression, expression.Length - 1, BracketKind.Round);
			}
		
			// An opening bracket at index 0 leaves nothing to index, so only a positive index is
			// accepted.
			if (openIndex > 0)
			{
				// TrimEnd with an empty array strips trailing whitespace.
				string target = expression.Substring(0, openIndex).TrimEnd(new char[]{});

				if (LooksLikeString(target))
				{
					return true;
				}
			}
		}

		if (StringTests.IndexOfChar(expression, '.') > -1 && expression[expression.Length - 1] == ')')
		{
			int openIndex = Brackets.FindOpening(expression, expression.Length - 1, BracketKind.Round);
			
			if (openIndex > -1)
			{
				// charAt is checked when Java is either side of the conversion and Chars when VB
				// is; those are the string indexers of Java and VB respectively.
				if (ConversionSettings.SourceLanguage == CodeLanguage.JavaCode || ConversionSettings.TargetLanguage == CodeLanguage.JavaCode)
				{
					if (StringTests.EndsWithText(expression.Substring(0, openIndex), ".charAt"))
					{
						return true;
					}
				}
				
				if (ConversionSettings.SourceLanguage == CodeLanguage.VBCode || ConversionSettings.TargetLanguage == CodeLanguage.VBCode)
				{
					if (StringTests.EndsWithText(expression.Substring(0, openIndex), ".Chars"))
					{
						return true;
					}
				}
			}
			
			// Dropping the "System." qualifier lets "System.Char.ToUpper(c)" match the unqualified
			// forms below.
			if (expression[0] == 'S')
			{
				ParseUtil.ReplaceText(ref expression, "System.", "", true, true, true);
			}
			
			if (expression[0] == 'C' || expression[0] == 'c')
			{
				if (StringTests.StartsWithText(expression, "Char.ToUpper(") || StringTests.StartsWithText(expression, "Char.ToLower(") || StringTests.StartsWithText(expression, "char.ToUpper(") || StringTests.StartsWithText(expression, "char.ToLower(") || StringTests.StartsWithText(expression, "Character.ToUpper(") || StringTests.StartsWithText(expression, "Character.ToLower("))
				{
					int parenIndex = StringTests.IndexOfChar(expression, '(');
					int closeIndex = Brackets.FindClosing(expression, parenIndex, BracketKind.Round);
					
					// The first call must close at the very end, so "Char.ToUpper(a) ==
					// Char.ToUpper(b)" is not taken as char: its first closing parenthesis comes
					// before the comparison.
					if (closeIndex > -1 && closeIndex == expression.Length - 1)
					{
						return true;
					}
				}
			}
		}

		return false;
	}

	/// <summary>
	/// Removes one pair of enclosing parentheses, and only when the '(' at index 0 is matched by
	/// the final ')': "(a + b)" becomes "a + b", while "(a) + (b)" is left as is because the first
	/// pair closes early. Expects a non-empty string.
	/// </summary>
	internal static void StripOuterParentheses(ref string expression)
	{
		if (expression[0] == '(' && expression[expression.Length - 1] == ')')
		{
			int closeIndex = Brackets.FindClosing(expression, 0, BracketKind.Round);
			
			if (closeIndex == expression.Length - 1)
			{
				expression = expression.Substring(1, expression.Length - 2).Trim();
			}
		}
	}
	
	/// <summary>
	/// Treats a leading '!', a comparison operator, a boolean literal or a known boolean member as
	/// boolean. skipOperators turns off the comparison scan, which InferSimpleType requests for
	/// "new" expressions whose angle brackets belong to generic types.
	/// </summary>
	private static bool LooksLikeBoolean(string expression, bool skipOperators)
	{
		if (expression[0] == '!')
		{
			return true;
		}
				
		if (!skipOperators)
		{
			int lessIndex = -1;
			
			// A '<' counts as a comparison unless it is half of "<<", lies inside parentheses, or
			// has a matching closing angle that makes it a generic argument list. "<=" counts,
			// because only a second '<' is skipped; a '<' in the last position is ignored.
			while ((lessIndex = ParseUtil.IndexOutside(expression, '<', lessIndex + 1)) > 0)
			{
				if (lessIndex < expression.Length - 1)
				{
					if (expression[lessIndex + 1] == '<')
					{
						// Step over the second '<' of a shift so it is not examined on its own.
						lessIndex++;
					}
					else if (!(Brackets.IsInside(expression, lessIndex, BracketKind.Round) || Brackets.FindClosingAngle(expression, lessIndex) > -1))
					{
						return true;
					}
				}
			}

			int greaterIndex = -1;
			
			// Mirrors the '<' scan. A '>' preceded by '=' or '-' belongs to "=>" or "->", and one
			// with a matching opening angle closes a generic list; neither is a comparison.
			while ((greaterIndex = ParseUtil.IndexOutside(expression, '>', greaterIndex + 1)) > 0)
			{
				if (greaterIndex < expression.Length - 1)
				{
					if (expression[greaterIndex + 1] == '>')
					{
						greaterIndex++;
					}
					else if (!(expression[greaterIndex - 1] == '=' || expression[greaterIndex - 1] == '-' || Brackets.IsInside(expression, greaterIndex, BracketKind.Round) || Brackets.FindOpeningAngle(expression, greaterIndex) > -1))
					{
						return true;
					}
				}
			}
		}
		
		if (ParseUtil.IsBooleanLiteral(expression))
		{
			return true;
		}

		if (IsBooleanMember(expression))
		{
			return true;
		}

		return false;
	}

	/// <summary>
	/// Only dotted member access is considered, so a bare identifier is never boolean here. A call
	/// needs non-empty arguments and a name from BooleanMethods; text not ending in ')' is checked
	/// against BooleanProperties.
	/// </summary>
	private static bool IsBooleanMember(string expression)
	{
		if (expression.Length == 0)
		{
			return false;
		}
		
		if (StringTests.IndexOfChar(expression, '.') == -1)
		{
			return false;
		}
					
		if (expression[expression.Length - 1] == ')')
		{
			int openIndex = Brackets.FindOpening(expression, expression.Length - 1, BracketKind.Round);

			if (openIndex > -1)
			{
				// The argument text between the parentheses found above, such as "b" for
				// "a.Equals(b)".
				string arguments = Brackets.Inner(expression, openIndex, BracketKind.Round).Trim();
				
				if (arguments.Length > 0)
				{
					string target = expression.Substring(0, openIndex).TrimEnd(new char[]{});

					foreach (string method in BooleanMethods)
					{
						if (StringTests.EndsWithText(target, "." + method))
						{
							return true;
						}
					}
				}
			}
		}
		else
		{
			foreach (string property in BooleanProperties)
			{
				if (StringTests.EndsWithText(expression, "." + property))
				{
					return true;
				}
			}
		}
		return false;
	}

	/// <summary>
	/// True only for a plain string result: full inference must give a name that GetPrimitiveType
	/// maps to String, with no generic or array suffix, so a string array is rejected.
	/// </summary>
	internal static bool IsStringExpression(string expression)
	{
		string baseType, genericPart, arrayPart;

		if (TryGetExpressionType(expression, true, out baseType, out genericPart, out arrayPart))
		{
			if (GetPrimitiveType(baseType) == PrimitiveType.String)
			{
				if (genericPart.Length == 0 && arrayPart.Length == 0)
				{
					return true;
				}
			}
		}
		
		return false;
	}

	/// <summary>
	/// Cheap string test used by InferSimpleType and by LooksLikeChar for index targets: a string
	/// literal or a recognized string member, with no symbol lookup.
	/// </summary>
	private static bool LooksLikeString(string expression)
	{
		if (ParseUtil.IsStringLiteral(expression))
		{
			return true;
		}

		if (IsStringMember(expression))
		{
			return true;
		}

		return false;
	}

	/// <summary>
	/// For calls the suffix tables are applied in two steps: the parameterless list when the text
	/// ends in "()", then StringMethods for calls with arguments. Text that is not a call is
	/// matched against StringProperties and Environment.NewLine.
	/// </summary>
	internal static bool IsStringMember(string expression)
	{
		if (expression.Length == 0)
		{
			return false;
		}
		
		if (StringTests.IndexOfChar(expression, '.') == -1)
		{
			return false;
		}

		// These namespace names end in ".Text" and would otherwise match the Text property.
		if (StringTests.StartsWithText(expression, "System"))
		{
			if (expression == "System.Text" || expression == "System.Drawing.Text")
			{
				return false;
			}
		}


		if (expression[expression.Length - 1] == ')')
		{
			if (StringTests.EndsWithText(expression, "()"))
			{
				foreach (string method in StringParameterlessMethods)
				{
					if (StringTests.EndsWithText(expression, "." + method + "()"))
					{
						return true;
					}
				}
			}
			
			// Also reached for "()" endings that missed the parameterless list; their empty
			// argument text then fails the next check, so "s.Substring()" is not typed as string.
			int openIndex = Brackets.FindOpening(expression, expression.Length - 1, BracketKind.Round);
			
			if (openIndex > -1)
			{
				string arguments = Brackets.Inner(expression, openIndex, BracketKind.Round).Trim();
				
				if (arguments.Length > 0)
				{
					string target = expression.Substring(0, openIndex).TrimEnd(new char[]{});

					foreach (string method in StringMethods)
					{
						if (StringTests.EndsWithText(target, "." + method))
						{
							return true;
						}
					}
				}
			}
		}
		else
		{
			foreach (string property in StringProperties)
			{
				if (StringTests.EndsWithText(expression, "." + property))
				{
					return true;
				}
			}
			
			if (expression == "Environment.NewLine" || expression == "System.Environment.NewLine")
			{
				return true;
			}
		}

		return false;
	}

	/// <summary>
	/// Accepts an integral type or Nullable of one, but no array suffix: an expression typed int or
	/// Nullable&lt;long&gt; qualifies, one typed int[] does not.
	/// </summary>
	internal static bool IsIntegralScalarExpression(string expression)
	{
		string baseType, genericPart, arrayPart;

		if (TryGetExpressionType(expression, true, out baseType, out genericPart, out arrayPart))
		{
			if (IsIntegralOrNullableIntegral(baseType, genericPart))
			{
				if (arrayPart.Length == 0)
				{
					return true;
				}
			}
		}
		
		return false;
	}
	/// <summary>
	/// Guesses an integral type from text alone: a top-level shift operator gives int, then a
	/// literal whose kind TryGetSuffixType reports, then a member from IntegralMethods or
	/// IntProperties. widestType is filled only while it is still None, so a wider type supplied by
	/// the caller is kept.
	/// </summary>
	private static bool LooksLikeIntegral(string expression, bool skipOperators, ref PrimitiveType widestType, out PrimitiveType type)
	{
		type = PrimitiveType.None;
		
		if (expression.Length == 0)
		{
			return false;
		}
		
		if (!skipOperators)
		{
			if (StringTests.IndexOfChar(expression, '>') > -1)
			{
				int shiftIndex = -1;
				
				// IndexOutside resumes after the previous hit. A shift counts only outside round
				// and square brackets and when no opening angle pairs with it, so a ">>" that
				// closes nested generics such as "List<List<int>>" is not taken as a shift.
				while ((shiftIndex = ParseUtil.IndexOutside(expression, ">>", shiftIndex + 1, false, true)) > -1)
				{
					if (!Brackets.IsInside(expression, shiftIndex, BracketKind.Round) && !Brackets.IsInside(expression, shiftIndex, BracketKind.Square) && Brackets.FindOpeningAngle(expression, shiftIndex) == -1)
					{
						type = PrimitiveType.Int;
						
						if (widestType == PrimitiveType.None)
						{
							widestType = type;
						}
						
						return true;
					}
				}
			}

			if (StringTests.IndexOfChar(expression, '<') > -1)
			{
				int shiftIndex = -1;
				
				while ((shiftIndex = ParseUtil.IndexOutside(expression, "<<", shiftIndex + 1, false, true)) > -1)
				{
					if (!Brackets.IsInside(expression, shiftIndex, BracketKind.Round) && !Brackets.IsInside(expression, shiftIndex, BracketKind.Square) && Brackets.FindClosingAngle(expression, shiftIndex) == -1)
					{
						type = PrimitiveType.Int;
						
						if (widestType == PrimitiveType.None)
						{
							widestType = type;
						}
						
						return true;
					}
				}
			}
		}
		
		// The suffix test runs before the member test, so a literal whose kind TryGetSuffixType
		// reports is typed by that kind.
		if (NumericLiterals.TryGetSuffixType(expression, out type))
		{
			if (widestType == PrimitiveType.None)
			{
				widestType = type;
			}
			
			return true;
		}
		if (IsIntegralMember(expression, out type))
		{
			if (widestType == PrimitiveType.None)
			{
				widestType = type;
			}
			
			return true;
		}
		else
		{
			return false;
		}
	}

	/// <summary>
	/// Merges an operand's integral type into the running widest type of an arithmetic expression.
	/// ULong absorbs everything, Long absorbs all but ULong, and UnsignedInt mixed with SByte,
	/// Short or Int yields Long, since neither int nor uint holds both ranges; other narrow mixes
	/// collapse to Int. For example, None then Short gives Int, Int then UnsignedInt gives Long,
	/// and None then UnsignedInt gives UnsignedInt.
	/// </summary>
	private static void Widen(PrimitiveType type, ref PrimitiveType widestType)
	{
		if (widestType != PrimitiveType.UnsignedLong)
		{
			if (type == PrimitiveType.UnsignedLong)
			{
				widestType = PrimitiveType.UnsignedLong;
			}
			else
			{
				if (widestType != PrimitiveType.Long)
				{
					if (type == PrimitiveType.Long)
					{
						widestType = PrimitiveType.Long;
					}
					else
					{
						if (widestType != PrimitiveType.UnsignedInt)
						{
							if (type == PrimitiveType.UnsignedInt)
							{
								if (widestType == PrimitiveType.SByte || widestType == PrimitiveType.Short || widestType == PrimitiveType.Int)
								{
									widestType = PrimitiveType.Long;
								}
								else
								{
									widestType = PrimitiveType.UnsignedInt;
								}
							}
							else
							{
								widestType = PrimitiveType.Int;
							}
						}
						else if (type == PrimitiveType.SByte || type == PrimitiveType.Short || type == PrimitiveType.Int)
						{
							widestType = PrimitiveType.Long;
						}
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Picks by a fixed rank, UnsignedLong over Long over UnsignedInt over Int over UnsignedShort
	/// over Short over Byte over SByte, without the sign promotion that Widen applies: (Int,
	/// UnsignedInt) gives UnsignedInt here but Long in Widen. When neither argument is in that list
	/// the result is Short.
	/// </summary>
	internal static PrimitiveType WiderIntegral(PrimitiveType first, PrimitiveType second)
	{
		if (first == PrimitiveType.UnsignedLong || second == PrimitiveType.UnsignedLong)
		{
			return PrimitiveType.UnsignedLong;
		}
		if (first == PrimitiveType.Long || second == PrimitiveType.Long)
		{
			return PrimitiveType.Long;
		}
		if (first == PrimitiveType.UnsignedInt || second == PrimitiveType.UnsignedInt)
		{
			return PrimitiveType.UnsignedInt;
		}
		if (first == PrimitiveType.Int || second == PrimitiveType.Int)
		{
			return PrimitiveType.Int;
		}
		if (first == PrimitiveType.UnsignedShort || second == PrimitiveType.UnsignedShort)
		{
			return PrimitiveType.UnsignedShort;
		}
		if (first == PrimitiveType.Short || second == PrimitiveType.Short)
		{
			return PrimitiveType.Short;
		}
		if (first == PrimitiveType.Byte || second == PrimitiveType.Byte)
		{
			return PrimitiveType.Byte;
		}
		if (first == PrimitiveType.SByte || second == PrimitiveType.SByte)
		{
			return PrimitiveType.SByte;
		}
		return PrimitiveType.Short;
	}
   	
	/// <summary>
	/// Matches the text against IntegralMethods when it ends in a call and against IntProperties
	/// otherwise, reporting the listed return type or int. Text containing '&lt;', '&gt;' or '='
	/// before the call is refused, so comparisons, assignments and generic calls are never typed as
	/// integral here.
	/// </summary>
	private static bool IsIntegralMember(string expression, out PrimitiveType type)
	{
		type = PrimitiveType.None;
		
		if (expression.Length == 0)
		{
			return false;
		}

		if (expression[expression.Length - 1] == ')')
		{
			int openIndex = Brackets.FindOpening(expression, expression.Length - 1, BracketKind.Round);
			
			if (openIndex == -1)
			{
				return false;
			}
			
			string target = expression.Substring(0, openIndex);
			
			if (StringTests.IndexOfChar(target, '<') == -1 && StringTests.IndexOfChar(target, '>') == -1 && StringTests.IndexOfChar(target, '=') == -1)
			{
				foreach (MemberReturnType method in IntegralMethods)
				{
					// Entries are tried in list order and the first hit wins: "s.IndexOf(c)" gives
					// Int and "Convert.ToInt64(x)" gives Long, because no earlier name ends that
					// target.
					if (StringTests.IndexOfChar(target, '.') > -1 && StringTests.EndsWithText(target, "." + method.Name))
					{
						type = method.Type;
						return true;
					}

					// An entry whose IsMember is false may match without a preceding dot, so a
					// qualified name such as "Integer.valueOf" matches the target
					// "Integer.valueOf" itself, which the dotted test above misses.
					if (!method.IsMember && StringTests.EndsWithText(target, method.Name))
					{
						type = method.Type;
						return true;
					}
				}
			}
		}
		else if (StringTests.IndexOfChar(expression, '<') == -1 && StringTests.IndexOfChar(expression, '>') == -1 && StringTests.IndexOfChar(expression, '=') == -1)
		{
			foreach (string property in IntProperties)
			{
				if (StringTests.EndsWithText(expression, "." + property))
				{
					type = PrimitiveType.Int;
					return true;
				}
			}
		}
				
		return false;
	}

	/// <summary>
	/// Also accepts any ".Value" access, whatever its owner, besides the integral members that
	/// IsIntegralMember knows.
	/// </summary>
	internal static bool IsNumericMemberOrValue(string expression)
	{
		PrimitiveType type;
		
		if (IsIntegralMember(expression, out type))
		{
			return true;
		}
		else
		{
			if (StringTests.EndsWithText(expression, ".Value"))
			{
				return true;
			}
		}
		
		return false;
	}

	/// <summary>
	/// Name-based: any spelling that GetPrimitiveType knows counts, such as "Int32", "Integer" or
	/// "UInteger".
	/// </summary>
	internal static bool IsIntegralType(string typeName)
	{
		return IsIntegralType(GetPrimitiveType(typeName));
	}
	
	/// <summary>
	/// Out form used by IsIntegralOrNullableIntegral; type is None whenever the name is not
	/// integral.
	/// </summary>
	private static bool IsIntegralType(string typeName, out PrimitiveType type)
	{
		PrimitiveType primitive = GetPrimitiveType(typeName);

		if (IsIntegralType(primitive))
		{
			type = primitive;
			return true;
		}
		
		type = PrimitiveType.None;
		return false;
	}
	
	/// <summary>
	/// The eight signed and unsigned integer kinds; Char, Decimal and the pointer-sized IntPtr
	/// kinds are not counted.
	/// </summary>
	internal static bool IsIntegralType(PrimitiveType type)
	{
		PrimitiveType primitive = type;
		
		if (primitive == PrimitiveType.Int)
		{
			return true;
		}
		if (primitive == PrimitiveType.Long)
		{
			return true;
		}
		if (primitive == PrimitiveType.Short)
		{
			return true;
		}
		if (primitive == PrimitiveType.Byte)
		{
			return true;
		}
		if (primitive == PrimitiveType.SByte)
		{
			return true;
		}
		if (primitive == PrimitiveType.UnsignedInt)
		{
			return true;
		}
		if (primitive == PrimitiveType.UnsignedLong)
		{
			return true;
		}
		if (primitive == PrimitiveType.UnsignedShort)
		{
			return true;
		}
		
		return false;
	}

	/// <summary>
	/// The integer kinds narrower than 32 bits; Char is not included.
	/// </summary>
	internal static bool IsSmallIntegralType(PrimitiveType type)
	{
		PrimitiveType primitive = type;
		
		if (primitive == PrimitiveType.Short || primitive == PrimitiveType.Byte || primitive == PrimitiveType.SByte || primitive == PrimitiveType.UnsignedShort)
		{
			return true;
		}
		
		return false;
	}

	internal static bool IsSmallIntegralType(string typeName)
	{
		PrimitiveType primitive = GetPrimitiveType(typeName);
		return IsSmallIntegralType(primitive);
	}

	/// <summary>
	/// Matches only these exact spellings; a generic argument list such as "&lt;int&gt;" must
	/// already be split off into the generic part.
	/// </summary>
	internal static bool IsNullableName(string typeName)
	{
		if (typeName.Length > 0)
		{
			if (typeName == "Nullable" || typeName == "System.Nullable")
			{
				return true;
			}
		}

		return false;
	}
	
	/// <summary>
	/// True only for Nullable with a numeric argument; an expression of plain, non-nullable numeric
	/// type gives false.
	/// </summary>
	internal static bool IsNullableNumericExpression(string expression)
	{
		string baseType, genericPart, arrayPart;

		if (TryGetExpressionType(expression, true, out baseType, out genericPart, out arrayPart))
		{
			if (IsNullableName(baseType))
			{
				string innerType = Generics.InnerType(genericPart);

				return IsNumericType(innerType);
			}
		}
		
		return false;
	}

	/// <summary>
	/// Unlike IsIntegralScalarExpression this ignores the array part, so an expression typed int[]
	/// also returns true.
	/// </summary>
	internal static bool IsIntegralTypedExpression(string expression)
	{
		string baseType, genericPart, arrayPart;

		if (TryGetExpressionType(expression, true, out baseType, out genericPart, out arrayPart))
		{
			if (IsIntegralOrNullableIntegral(baseType, genericPart))
			{
				return true;
			}
		}
		
		return false;
	}

	internal static bool IsIntegralOrNullableIntegral(string typeName, string genericPart)
	{
		PrimitiveType type;
		return IsIntegralOrNullableIntegral(typeName, genericPart, out type);
	}
	
	/// <summary>
	/// genericPart decides the path: when empty, typeName is the type itself; when not, it is
	/// accepted only under a Nullable name, with Generics.InnerType supplying the argument, so
	/// "List" with "&lt;int&gt;" gives false and type None.
	/// </summary>
	internal static bool IsIntegralOrNullableIntegral(string typeName, string genericPart, out PrimitiveType type)
	{
		string innerType;

		if (genericPart.Length > 0)
		{
			if (IsNullableName(typeName))
			{
				innerType = Generics.InnerType(genericPart);
			}
			else
			{
				type = PrimitiveType.None;
				return false;
			}
		}
		else
		{
			innerType = typeName;
		}
	
		return IsIntegralType(innerType, out type);
	}
	
	/// <summary>
	/// Same Nullable unwrapping as IsIntegralOrNullableIntegral, tested against Boolean.
	/// </summary>
	internal static bool IsBooleanOrNullableBoolean(string typeName, string genericPart)
	{
		string innerType;

		if (genericPart.Length > 0)
		{
			if (IsNullableName(typeName))
			{
				innerType = Generics.InnerType(genericPart);
			}
			else
			{
				return false;
			}
		}
		else
		{
			innerType = typeName;
		}
	
		if (GetPrimitiveType(innerType) == PrimitiveType.Boolean)
		{
			return true;
		}
		else
		{
			return false;
		}
	}
	
	/// <summary>
	/// Same Nullable unwrapping, tested against Char.
	/// </summary>
	internal static bool IsCharOrNullableChar(string typeName, string genericPart)
	{
		string innerType;

		if (genericPart.Length > 0)
		{
			if (IsNullableName(typeName))
			{
				innerType = Generics.InnerType(genericPart);
			}
			else
			{
				return false;
			}
		}
		else
		{
			innerType = typeName;
		}
	
		if (GetPrimitiveType(innerType) == PrimitiveType.Char)
		{
			return true;
		}
		else
		{
			return false;
		}
	}

	private static bool IsIntPtrName(string typeName)
	{
		if (typeName == "IntPtr" || typeName == "System.IntPtr")
		{
			return true;
		}

		return false;
	}
	
	private static bool IsUIntPtrName(string typeName)
	{
		if (typeName == "UIntPtr" || typeName == "System.UIntPtr")
		{
			return true;
		}

		return false;
	}

	/// <summary>
	/// Same Nullable unwrapping, matched against the two IntPtr spellings.
	/// </summary>
	internal static bool IsIntPtrOrNullableIntPtr(string typeName, string genericPart)
	{
		string innerType;

		if (genericPart.Length > 0)
		{
			if (IsNullableName(typeName))
			{
				innerType = Generics.InnerType(genericPart);
			}
			else
			{
				return false;
			}
		}
		else
		{
			innerType = typeName;
		}
	
		if (IsIntPtrName(innerType))
		{
			return true;
		}
		else
		{
			return false;
		}
	}

	internal static bool IsUIntPtrOrNullableUIntPtr(string typeName, string genericPart)
	{
		string innerType;

		if (genericPart.Length > 0)
		{
			if (IsNullableName(typeName))
			{
				innerType = Generics.InnerType(genericPart);
			}
			else
			{
				return false;
			}
		}
		else
		{
			innerType = typeName;
		}
	
		if (IsUIntPtrName(innerType))
		{
			return true;
		}
		else
		{
			return false;
		}
	}

	internal static bool IsNumericType(string typeName)
	{
		return IsNumericType(GetPrimitiveType(typeName));
	}
	
	/// <summary>
	/// The integral kinds plus Double, Float and Decimal; Char is not numeric here.
	/// </summary>
	internal static bool IsNumericType(PrimitiveType type)
	{
		PrimitiveType primitive = type;
		
		if (primitive == PrimitiveType.Int)
		{
			return true;
		}
		if (primitive == PrimitiveType.Long)
		{
			return true;
		}
		if (primitive == PrimitiveType.Short)
		{
			return true;
		}
		if (primitive == PrimitiveType.Byte)
		{
			return true;
		}
		if (primitive == PrimitiveType.SByte)
		{
			return true;
		}
		if (primitive == PrimitiveType.Double)
		{
			return true;
		}
		if (primitive == PrimitiveType.Float)
		{
			return true;
		}
		if (primitive == PrimitiveType.Decimal)
		{
			return true;
		}
		if (primitive == PrimitiveType.UnsignedInt)
		{
			return true;
		}
		if (primitive == PrimitiveType.UnsignedLong)
		{
			return true;
		}
		if (primitive == PrimitiveType.UnsignedShort)
		{
			return true;
		}
		
		return false;
	}

	/// <summary>
	/// Byte is listed as unsigned and SByte is not, as with the .NET types.
	/// </summary>
	internal static bool IsUnsignedType(string typeName)
	{
		if (GetPrimitiveType(typeName) == PrimitiveType.Byte || GetPrimitiveType(typeName) == PrimitiveType.UnsignedInt || GetPrimitiveType(typeName) == PrimitiveType.UnsignedLong || GetPrimitiveType(typeName) == PrimitiveType.UnsignedShort)
		{
			return true;
		}
		
		return false;
	}

	/// <summary>
	/// Any name GetPrimitiveType maps, which includes string, object and the date types, not only
	/// value types.
	/// </summary>
	internal static bool IsKnownType(string typeName)
	{
		if (GetPrimitiveType(typeName) != PrimitiveType.None)
		{
			return true;
		}
		
		return false;
	}

	internal static bool IsValueType(string typeName)
	{
		return IsValueType(GetPrimitiveType(typeName));
	}

	/// <summary>
	/// Recognizes only fully qualified names such as "System.Int32"; "int" returns false here but
	/// true from IsValueType.
	/// </summary>
	internal static bool IsSystemValueType(string typeName)
	{
		PrimitiveType primitive = GetSystemPrimitiveType(typeName);

		return IsValueType(primitive);
	}
	
	/// <summary>
	/// Date and the IntPtr kinds count as value types; String, Object and None do not.
	/// </summary>
	internal static bool IsValueType(PrimitiveType type)
	{
		if (IsIntegralType(type))
		{
			return true;
		}
		
		PrimitiveType primitive = type;

		if (primitive == PrimitiveType.Double)
		{
			return true;
		}
		if (primitive == PrimitiveType.Float)
		{
			return true;
		}
		if (primitive == PrimitiveType.Decimal)
		{
			return true;
		}
		if (primitive == PrimitiveType.Char)
		{
			return true;
		}
		if (primitive == PrimitiveType.Boolean)
		{
			return true;
		}
		if (primitive == PrimitiveType.Date)
		{
			return true;
		}
		if (primitive == PrimitiveType.IntPtr)
		{
			return true;
		}
		if (primitive == PrimitiveType.UIntPtr)
		{
			return true;
		}
		
		return false;
	}

	/// <summary>
	/// Maps any known spelling to its System name: "Integer", "int" and "Int32" all give
	/// "System.Int32", and "java.util.Date" gives "System.DateTime". Names already starting with
	/// "System." are returned unchecked, and unknown names give an empty string.
	/// </summary>
	internal static string ToSystemTypeName(string typeName)
	{
		if (typeName.Length == 0)
		{
			return "";
		}
		if (StringTests.StartsWithText(typeName, "System."))
		{
			return typeName;
		}

		PrimitiveType primitive = GetPrimitiveType(typeName);

		if (primitive == PrimitiveType.String)
		{
			return "System.String";
		}
		if (primitive == PrimitiveType.Boolean)
		{
			return "System.Boolean";
		}
		if (primitive == PrimitiveType.Byte)
		{
			return "System.Byte";
		}
		if (primitive == PrimitiveType.Char)
		{
			return "System.Char";
		}
		if (primitive == PrimitiveType.Date)
		{
			return "System.DateTime";
		}
		if (primitive == PrimitiveType.Decimal)
		{
			return "System.Decimal";
		}
		if (primitive == PrimitiveType.Double)
		{
			return "System.Double";
		}
		if (primitive == PrimitiveType.Float)
		{
			return "System.Single";
		}
		if (primitive == PrimitiveType.Int)
		{
			return "System.Int32";
		}
		if (primitive == PrimitiveType.Long)
		{
			return "System.Int64";
		}
		if (primitive == PrimitiveType.Object)
		{
			return "System.Object";
		}
		if (primitive == PrimitiveType.SByte)
		{
			return "System.SByte";
		}
		if (primitive == PrimitiveType.Short)
		{
			return "System.Int16";
		}
		if (primitive == PrimitiveType.UnsignedInt)
		{
			return "System.UInt32";
		}
		if (primitive == PrimitiveType.UnsignedLong)
		{
			return "System.UInt64";
		}
		if (primitive == PrimitiveType.UnsignedShort)
		{
			return "System.UInt16";
		}
		if (primitive == PrimitiveType.IntPtr)
		{
			return "System.IntPtr";
		}
		if (primitive == PrimitiveType.UIntPtr)
		{
			return "System.UIntPtr";
		}

		return "";
	}

	/// <summary>
	/// One table for the C#, VB, framework and Java spellings. A C# string switch compares
	/// ordinally and case-sensitively, so "INT" maps to None. Capitalized names such as "Long",
	/// "Short" and "Integer" serve both VB keywords and Java boxed types and map to the same kind.
	/// </summary>
	internal static PrimitiveType GetPrimitiveType(string typeName)
	{
		if (typeName.Length == 0)
		{
			return PrimitiveType.None;
		}

		switch (typeName)
		{
			case "Integer":
			case "int":
			case "Int32":
			case "System.Int32":
				{
					return PrimitiveType.Int;
				}
			case "Long":
			case "long":
			case "Int64":
			case "System.Int64":
				{
					return PrimitiveType.Long;
				}
			case "Short":
			case "short":
			case "Int16":
			case "System.Int16":
				{
					return PrimitiveType.Short;
				}
			case "Byte":
			case "byte":
			case "System.Byte":
				{
					return PrimitiveType.Byte;
				}
			case "SByte":
			case "sbyte":
			case "System.SByte":
				{
					return PrimitiveType.SByte;
				}
			case "Double":
			case "double":
			case "System.Double":
				{
					return PrimitiveType.Double;
				}
			case "Single":
			case "float":
			case "System.Single":
				{
					return PrimitiveType.Float;
				}
			case "Decimal":
			case "decimal":
			case "System.Decimal":
			// GetTypeName emits "java.math.BigDecimal" for a Java target, and this case maps that
			// name back to Decimal.
			case "BigDecimal":
			case "java.math.BigDecimal":
				{
					return PrimitiveType.Decimal;
				}
			case "Char":
			case "char":
			case "wchar_t":
			case "System.Char":
				{
					return PrimitiveType.Char;
				}
			case "String":
			case "string":
			case "System.String":
				{
					return PrimitiveType.String;
				}
			case "Boolean":
			case "boolean":
			case "bool":
			case "System.Boolean":
				{
					return PrimitiveType.Boolean;
				}
			case "Date":
			// The Java names that GetTypeName emits for Date map back here.
			case "java.util.Date":
			case "java.time.LocalDateTime":
			case "DateTime":
			case "System.DateTime":
				{
					return PrimitiveType.Date;
				}
			case "object":
			case "Object":
			case "System.Object":
				{
					return PrimitiveType.Object;
				}
			case "UInteger":
			case "UInt32":
			case "uint":
			case "System.UInt32":
				{
					return PrimitiveType.UnsignedInt;
				}
			case "ULong":
			case "UInt64":
			case "ulong":
			case "System.UInt64":
				{
					return PrimitiveType.UnsignedLong;
				}
			case "UShort":
			case "UInt16":
			case "ushort":
			case "System.UInt16":
				{
					return PrimitiveType.UnsignedShort;
				}
			case "IntPtr":
			case "System.IntPtr":
				{
					return PrimitiveType.IntPtr;
				}
			case "UIntPtr":
			case "System.UIntPtr":
				{
					return PrimitiveType.UIntPtr;
				}
			default:
				{
					return PrimitiveType.None;
				}
		}
	}
	
	/// <summary>
	/// Only the System-qualified names; keyword and short spellings give None.
	/// </summary>
	internal static PrimitiveType GetSystemPrimitiveType(string typeName)
	{
		if (typeName.Length == 0)
		{
			return PrimitiveType.None;
		}
		
		switch (typeName)
		{
			case "System.Int32":
				{
					return PrimitiveType.Int;
				}
			case "System.Int64":
				{
					return PrimitiveType.Long;
				}
			case "System.Int16":
				{
					return PrimitiveType.Short;
				}
			case "System.Byte":
				{
					return PrimitiveType.Byte;
				}
			case "System.SByte":
				{
					return PrimitiveType.SByte;
				}
			case "System.Double":
				{
					return PrimitiveType.Double;
				}
			case "System.Single":
				{
					return PrimitiveType.Float;
				}
			case "System.Decimal":
				{
					return PrimitiveType.Decimal;
				}
			case "System.Char":
				{
					return PrimitiveType.Char;
				}
			case "System.String":
				{
					return PrimitiveType.String;
				}
			case "System.Boolean":
				{
					return PrimitiveType.Boolean;
				}
			case "System.DateTime":
				{
					return PrimitiveType.Date;
				}
			case "System.Object":
				{
					return PrimitiveType.Object;
				}
			case "System.UInt32":
				{
					return PrimitiveType.UnsignedInt;
				}
			case "System.UInt64":
				{
					return PrimitiveType.UnsignedLong;
				}
			case "System.UInt16":
				{
					return PrimitiveType.UnsignedShort;
				}
			case "System.IntPtr":
				{
					return PrimitiveType.IntPtr;
				}
			case "System.UIntPtr":
				{
					return PrimitiveType.UIntPtr;
				}
			default:
				{
					return PrimitiveType.None;
				}
		}
	}

	/// <summary>
	/// Only the lowercase spellings listed: "boolean" returns true, while "bool" or "Integer"
	/// return false.
	/// </summary>
	internal static bool IsJavaPrimitiveKeyword(string typeName)
	{
		switch (typeName)
		{
			case "int":
				{
					return true;
				}
			case "long":
				{
					return true;
				}
			case "short":
				{
					return true;
				}
			case "byte":
				{
					return true;
				}
			case "sbyte":
				{
					return true;
				}
			case "double":
				{
					return true;
				}
			case "float":
				{
					return true;
				}
			case "char":
				{
					return true;
				}
			case "boolean":
				{
					return true;
				}
			default:
				{
					return false;
				}
		}
	}

	/// <summary>
	/// Spells a PrimitiveType for ConversionSettings.TargetLanguage; any other target falls to each
	/// case's final return. Kinds with no case, such as IntPtr, UIntPtr and None, give an empty
	/// string.
	/// </summary>
	internal static string GetTypeName(PrimitiveType type)
	{
		switch (type)
		{
			case PrimitiveType.Int:
				{
					if (ConversionSettings.TargetLanguage == CodeLanguage.VBCode)
					{
						return "Integer";
					}
					return "int";
				}
			case PrimitiveType.Long:
				{
					if (ConversionSettings.TargetLanguage == CodeLanguage.VBCode)
					{
						return "Long";
					}
					if (ConversionSettings.TargetLanguage == CodeLanguage.CPlusCode)
					{
						return "Int64";
					}
					return "long";
				}
			case PrimitiveType.Short:
				{
					if (ConversionSettings.TargetLanguage == CodeLanguage.VBCode)
					{
						return "Short";
					}
					return "short";
				}
			case PrimitiveType.Byte:
				{
					if (ConversionSettings.TargetLanguage == CodeLanguage.VBCode)
					{
						return "Byte";
					}
					if (ConversionSettings.TargetLanguage == CodeLanguage.JavaCode)
					{
						return "byte";
					}
					if (ConversionSettings.TargetLanguage == CodeLanguage.CPlusCode)
					{
						return "Byte";
					}
					return "byte";
				}
			case PrimitiveType.SByte:
				{
					if (ConversionSettings.TargetLanguage == CodeLanguage.VBCode)
					{
						return "SByte";
					}
					if (ConversionSettings.TargetLanguage == CodeLanguage.JavaCode)
					{
						return "sbyte";
					}
					if (ConversionSettings.TargetLanguage == CodeLanguage.CPlusCode)
					{
						return "SByte";
					}
					return "sbyte";
				}
			case PrimitiveType.Double:
				{
					if (ConversionSettings.TargetLanguage == CodeLanguage.VBCode)
					{
						return "Double";
					}
					return "double";
				}
			case PrimitiveType.Float:
				{
					if (ConversionSettings.TargetLanguage == CodeLanguage.VBCode)
					{
						return "Single";
					}
					return "float";
				}
			case PrimitiveType.Decimal:
				{
					if (ConversionSettings.TargetLanguage == CodeLanguage.VBCode || ConversionSettings.TargetLanguage == CodeLanguage.CPlusCode)
					{
						return "Decimal";
					}
					if (ConversionSettings.TargetLanguage == CodeLanguage.JavaCode)
					{
						return "java.math.BigDecimal";
					}
					return "decimal";
				}
			case PrimitiveType.Char:
				{
					if (ConversionSettings.TargetLanguage == CodeLanguage.VBCode)
					{
						return "Char";
					}
					if (ConversionSettings.TargetLanguage == CodeLanguage.CPlusCode)
					{
						return "Char";
					}
					return "char";
				}
			case PrimitiveType.String:
				{
					// String is spelled "string" only for a C# target; every other target gets
					// "String".
					if (ConversionSettings.TargetLanguage == CodeLanguage.CSharpCode)
					{
						return "string";
					}
					return "String";
				}
			case PrimitiveType.Boolean:
				{
					if (ConversionSettings.TargetLanguage == CodeLanguage.VBCode)
					{
						return "Boolean";
					}
					if (ConversionSettings.TargetLanguage == CodeLanguage.JavaCode)
					{
						return "boolean";
					}
					return "bool";
				}
			// Date does not look at the target language; it yields a Java type chosen by
			// ConvertDateTimeToLocalDateTime.
			case PrimitiveType.Date:
				{
					if (ConversionSettings.ConvertDateTimeToLocalDateTime)
					{
						return "java.time.LocalDateTime";
					}
					return "java.util.Date";
				}
			case PrimitiveType.Object:
				{
					if (ConversionSettings.TargetLanguage == CodeLanguage.CSharpCode)
					{
						return "object";
					}
					return "Object";
				}
			case PrimitiveType.UnsignedInt:
				{
					if (ConversionSettings.TargetLanguage == CodeLanguage.VBCode)
					{
						return "UInteger";
					}
					// For a Java target the unsigned kinds keep their C# keyword spellings.
					if (ConversionSettings.TargetLanguage == CodeLanguage.JavaCode)
					{
						return "uint";
					}
					if (ConversionSettings.TargetLanguage == CodeLanguage.CPlusCode)
					{
						return "UInt32";
					}
					return "uint";
				}
			case PrimitiveType.UnsignedLong:
				{
					if (ConversionSettings.TargetLanguage == CodeLanguage.VBCode)
					{
						return "ULong";
					}
					if (ConversionSettings.TargetLanguage == CodeLanguage.JavaCode)
					{
						return "ulong";
					}
					if (ConversionSettings.TargetLanguage == CodeLanguage.CPlusCode)
					{
						return "UInt64";
					}
					return "ulong";
				}
			case PrimitiveType.UnsignedShort:
				{
					if (ConversionSettings.TargetLanguage == CodeLanguage.VBCode)
					{
						return "UShort";
					}
					if (ConversionSettings.TargetLanguage == CodeLanguage.JavaCode)
					{
						return "ushort";
					}
					if (ConversionSettings.TargetLanguage == CodeLanguage.CPlusCode)
					{
						return "UInt16";
					}
					return "ushort";
				}
			default:
				{
					return "";
				}
		}
	}
	
	/// <summary>
	/// Only the listed System names are translated; others, including System.DateTime and
	/// System.IntPtr, come back unchanged.
	/// </summary>
	internal static string SystemToLanguageTypeName(string typeName)
	{
		switch (typeName)
		{
			case "System.String":
				{
					return GetTypeName(PrimitiveType.String);
				}
			case "System.Boolean":
				{
					return GetTypeName(PrimitiveType.Boolean);
				}
			case "System.Int32":
				{
					return GetTypeName(PrimitiveType.Int);
				}
			case "System.Int16":
				{
					return GetTypeName(PrimitiveType.Short);
				}
			case "System.Int64":
				{
					return GetTypeName(PrimitiveType.Long);
				}
			case "System.UInt32":
				{
					return GetTypeName(PrimitiveType.UnsignedInt);
				}
			case "System.UInt16":
				{
					return GetTypeName(PrimitiveType.UnsignedShort);
				}
			case "System.UInt64":
				{
					return GetTypeName(PrimitiveType.UnsignedLong);
				}
			case "System.Double":
				{
					return GetTypeName(PrimitiveType.Double);
				}
			case "System.Single":
				{
					return GetTypeName(PrimitiveType.Float);
				}
			case "System.Object":
				{
					return GetTypeName(PrimitiveType.Object);
				}
			case "System.Byte":
				{
					return GetTypeName(PrimitiveType.Byte);
				}
			case "System.SByte":
				{
					return GetTypeName(PrimitiveType.SByte);
				}
			case "System.Char":
				{
					return GetTypeName(PrimitiveType.Char);
				}
			case "System.Decimal":
				{
					return GetTypeName(PrimitiveType.Decimal);
				}
			default:
				{
					return typeName;
				}
		}
	}
	
	/// <summary>
	/// Chooses a kind by comparing NumericLiterals' readings of the same text: a real form or any
	/// '.' gives double, a larger double reading than ulong reading gives double, a positive ulong
	/// reading with a zero long reading gives ulong, a long reading above the int reading gives
	/// long, and everything else gives int.
	/// </summary>
	internal static string GetLiteralTypeName(string literal)
	{
		if (NumericLiterals.IsRealLiteral(literal))
		{
			return GetTypeName(PrimitiveType.Double);
		}
		
		if (StringTests.IndexOfChar(literal, '.') > -1)
		{
			return GetTypeName(PrimitiveType.Double);
		}
		
		if (NumericLiterals.DoubleValue(literal) > NumericLiterals.ULongValue(literal))
		{
			return GetTypeName(PrimitiveType.Double);
		}
		
		if (NumericLiterals.ULongValue(literal) > 0 && NumericLiterals.LongValue(literal) == 0L)
		{
			return GetTypeName(PrimitiveType.UnsignedLong);
		}
		
		if (NumericLiterals.LongValue(literal) > NumericLiterals.IntValue(literal))
		{
			return GetTypeName(PrimitiveType.Long);
		}
		
		return GetTypeName(PrimitiveType.Int);
	}

	/// <summary>
	/// Returns only the base name, dropping generic and array parts, so an expression typed
	/// List&lt;int&gt; yields "List"; an empty string means unresolved.
	/// </summary>
	internal static string GetExpressionTypeName(string expression, bool allowMembers)
	{
		string baseType, genericPart, arrayPart;

		if (TryGetExpressionType(expression, allowMembers, out baseType, out genericPart, out arrayPart))
		{
			return baseType;
		}
		
		return "";
	}
	
	/// <summary>
	/// Array-typed expressions give None, while a generic type keeps its base mapping;
	/// Nullable&lt;int&gt; therefore maps "Nullable" and also gives None.
	/// </summary>
	internal static PrimitiveType GetScalarExpressionType(string expression)
	{
		if (expression.Length == 0)
		{
			return PrimitiveType.None;
		}

		string baseType, genericPart, arrayPart;

		if (TryGetExpressionType(expression, true, out baseType, out genericPart, out arrayPart))
		{
			if (arrayPart.Length == 0)
			{
				return GetPrimitiveType(baseType);
			}
		}

		return PrimitiveType.None;
	}

	/// <summary>
	/// Unlike GetScalarExpressionType this ignores the array part, so an expression typed int[]
	/// gives Int.
	/// </summary>
	internal static PrimitiveType GetExpressionType(string expression)
	{
		return GetPrimitiveType(GetExpressionTypeName(expression, true));
	}

	/// <summary>
	/// Text-only inference that TryGetExpressionType tries before any symbol lookup. The checks run
	/// in a fixed order (boolean, string, char, integral, numeric literal, IntPtr or UIntPtr zero,
	/// clone calls, then Math calls) and the first hit decides, so a comparison that
	/// LooksLikeBoolean finds wins over an integral member. An empty string means nothing matched.
	/// </summary>
	private static string InferSimpleType(string expression, bool skipOperators)
	{
		if (LooksLikeBoolean(expression, skipOperators))
		{
			return GetTypeName(PrimitiveType.Boolean);
		}
		
		if (LooksLikeString(expression))
		{
			return GetTypeName(PrimitiveType.String);
		}
		
		if (LooksLikeChar(expression))
		{
			return  GetTypeName(PrimitiveType.Char);
		}

		PrimitiveType integralType;
		PrimitiveType widestType = PrimitiveType.None;
		
		if (LooksLikeIntegral(expression, skipOperators, ref widestType, out integralType))
		{
			// widestType starts as None, so LooksLikeIntegral sets it to the type it found.
			return GetTypeName(widestType);
		}

		PrimitiveType literalType;
		
		if (NumericLiterals.IsNumericLiteral(expression, out literalType))
		{
			// None means IsNumericLiteral gave no kind, so GetLiteralTypeName decides from the
			// literal's magnitude.
			if (literalType == PrimitiveType.None)
			{
				return GetLiteralTypeName(expression);
			}
			else
			{
				return GetTypeName(literalType);
			}
		}
		else
		{
			if (StringTests.IndexOfChar(expression, '.') > 0 && StringTests.EndsWithText(expression, ".Zero"))
			{
				// GetTypeName has no case for the pointer kinds, so their System names are
				// returned directly.
				if (expression == "IntPtr.Zero" || expression == "System.IntPtr.Zero")
				{
					return "System.IntPtr";
				}
				if (expression == "UIntPtr.Zero" || expression == "System.UIntPtr.Zero")
				{
					return "System.UIntPtr";
				}
			}
		}

		if (StringTests.IndexOfChar(expression, '(') > -1 && StringTests.EndsWithText(expression, "()"))
		{
			// A parameterless call ending in one of AssemblyInfoHelper.CloneMethodNames is typed
			// as object.
			foreach (string methodName in AssemblyInfoHelper.CloneMethodNames)
			{
				if (StringTests.EndsWithText(expression, methodName + "()"))
				{
					return GetTypeName(PrimitiveType.Object);
				}
			}
		}

		if (StringTests.IndexOfChar(expression, '(') > -1 && StringTests.IndexOfChar(expression, '.') > -1)
		{
			if (StringTests.StartsWithText(expression, "Math.") || StringTests.StartsWithText(expression, "System.Math."))
			{
				foreach (string mathMethod in MathMethods)
				{
					// The first argument decides the result, so "Math.Max(count, 0)" takes the
					// type of count. If that argument cannot be resolved, the empty name is
					// returned at once and the Java pass below is not tried.
					if (StringTests.StartsWithText(expression, "Math." + mathMethod + "(") || StringTests.StartsWithText(expression, "System.Math." + mathMethod + "("))
					{
						int openIndex = StringTests.IndexOfChar(expression, '(');
						int closeIndex = Brackets.FindClosing(expression, openIndex, BracketKind.Round);
						
						if (closeIndex > -1)
						{
							string arguments = Brackets.Inner(expression, openIndex, closeIndex).Trim();
							
							if (arguments.Length > 0)
							{
								string[] argumentList = ParseUtil.SplitOutside(arguments, ',');
								string firstArgument = argumentList[0];
								return GetExpressionTypeName(firstArgument, true);
							}
						}
					}
				}
			}
		}

		if (StringTests.IndexOfChar(expression, '(') > -1 && StringTests.IndexOfChar(expression, '.') > -1 && StringTests.StartsWithText(expression, "Math."))
		{
			// Only "Math."-prefixed calls reach this pass; a "System.Math." call is never matched
			// against the lowercase names.
			foreach (string mathMethod in JavaMathMethods)
			{
				if (StringTests.StartsWithText(expression, "Math." + mathMethod + "("))
				{
					int openIndex = StringTests.IndexOfChar(expression, '(');
					int closeIndex = Brackets.FindClosing(expression, openIndex, BracketKind.Round);
					
					if (closeIndex > -1)
					{
						string arguments = Brackets.Inner(expression, openIndex, closeIndex).Trim();
						
						if (arguments.Length > 0)
						{
							string[] argumentList = ParseUtil.SplitOutside(arguments, ',');
							string firstArgument = argumentList[0];
							return GetExpressionTypeName(firstArgument, true);
						}
					}
				}
			}
		}

		return "";
	}

	/// <summary>
	/// Resolves an expression's type as base name, generic suffix and array suffix. Stages run in
	/// order and the first success returns: cache hits, logical and arithmetic operators with
	/// recursion on each operand, InferSimpleType, conversion forms, object creation, array
	/// initializers, ToDictionary, ToList and ToArray calls, variable lookup, method lookup when
	/// allowMembers is set, and a final int guess for counters. The out values are meaningful only
	/// when it returns true.
	/// </summary>
	internal static bool TryGetExpressionType(string expression, bool allowMembers, out string baseType, out string genericPart, out string arrayPart)
	{
		baseType = "";
		genericPart = "";
		arrayPart = "";

		// The cache key is taken after trimming but before parentheses, signs and increments are
		// stripped, so "(x)" and "x" are cached separately.
		expression = expression.Trim();
		
		if (expression.Length == 0)
		{
			return false;
		}
		
		string cacheKey = expression;
		bool inSimpleCache = false;
		string cachedType;
		
		if (simpleTypeCache.TryGetValue(cacheKey, out cachedType))
		{
			inSimpleCache = true;
			
			// A cached null means simple inference already failed for this text; inSimpleCache
			// stays true so InferSimpleType is not rerun, but the later stages still are.
			if (cachedType != null)
			{
				baseType = cachedType;
				return true;
			}
		}
		
		bool inConversionCache;
		TypeParts cachedConversion;
		
		// The conversion and creation caches follow the same scheme: a non-null entry returns at
		// once, a null entry only skips its own stage.
		if (conversionCache.TryGetValue(cacheKey, out cachedConversion))
		{
			inConversionCache = true;
			
			if (cachedConversion != null)
			{
				baseType = cachedConversion.BaseType;
				genericPart = cachedConversion.GenericPart;
				arrayPart = cachedConversion.ArrayPart;
				return true;
			}
		}
		else
		{
			inConversionCache = false;
		}
		
		bool inCreationCache;
		TypeParts cachedCreation;
		
		if (creationCache.TryGetValue(cacheKey, out cachedCreation))
		{
			inCreationCache = true;
			
			if (cachedCreation != null)
			{
				baseType = cachedCreation.BaseType;
				genericPart = cachedCreation.GenericPart;
				arrayPart = cachedCreation.ArrayPart;
				return true;
			}
		}
		else
		{
			inCreationCache = false;
		}
		
		// Parentheses are stripped after the cache checks, so "(a + b)" is analyzed as "a + b" but
		// cached under its original text.
		StripOuterParentheses(ref expression);
		
		if (expression.Length == 0)
		{
			return false;
		}
		
		if (expression == Keywords.NullKeyword)
		{
			return false;
		}
		
		// For creation expressions the whole operator section below is skipped, so signs and
		// operators inside constructor arguments or array sizes do not split the expression.
		bool startsWithNew = StringTests.StartsWithText(expression, Keywords.NewKeyword + " ");
		bool hasUnaryOperator = false;
		bool hasIncrement = false;
		
		// A leading sign or '~' is dropped and remembered. The operand's own type is resolved; if
		// nothing resolves it, hasUnaryOperator allows the final int guess.
		if (expression[0] == '-' || expression[0] == '+')
		{
			expression = expression.Substring(1).TrimStart(new char[]{});
			hasUnaryOperator = true;
		}
		else if (expression[0] == '~')
		{
			expression = expression.Substring(1).TrimStart(new char[]{});
			hasUnaryOperator = true;
		}
		
		// Trailing "++" or "--" is removed in the same way. TrimEnd removes every trailing '+' or
		// '-', so "i++" becomes "i".
		if (StringTests.EndsWithText(expression, "++"))
		{
			expression = expression.TrimEnd(new char[] {'+'});
			hasIncrement = true;
		}
		else if (StringTests.EndsWithText(expression, "--"))
		{
			expression = expression.TrimEnd(new char[] {'-'});
			hasIncrement = true;
		}

		bool mayBeCounter;
		
		// An '=' found by IndexOutside marks an assignment or comparison, which rules out the
		// final int guess; a split at a binary operator rules it out too.
		if (ParseUtil.IndexOutside(expression, '=', 0) > -1)
		{
			mayBeCounter = false;
		}
		else
		{
			mayBeCounter = true;
		}
		
		if (!startsWithNew)
		{
			// Removes a '+' or '-' whose previous non-space character is an operator, turning "a *
			// -b" into "a * b" and "a - -b" into "a - b", so the sign is not taken as a binary
			// operator. Only signs after index 0 are examined.
			char[] signs = new char[]{'+', '-'};

			foreach (char sign in signs)
			{
				int signIndex = -1;
				
				while ((signIndex = StringTests.IndexOfChar(expression, sign, signIndex + 1)) > 0)
				{
					char previous = ParseUtil.PreviousNonSpace(expression, signIndex - 1);
					
					switch (previous)
					{
						case '*':
						case '+':
						case '-':
						case '/':
							{
								expression = expression.Remove(signIndex, 1);
								break;
							}
					}
				}
			}

			// A top-level "&&" or "||" outside parentheses makes the whole expression boolean
			// without examining its operands.
			int andIndex = ParseUtil.IndexOutside(expression, "&&", 0, false, true);

			if (andIndex > -1 && !Brackets.IsInside(expression, andIndex, BracketKind.Round))
			{
				baseType = GetTypeName(PrimitiveType.Boolean);
				return true;
			}
			
			int orIndex = ParseUtil.IndexOutside(expression, "||", 0, false, true);

			if (orIndex > -1 && !Brackets.IsInside(expression, orIndex, BracketKind.Round))
			{
				baseType = GetTypeName(PrimitiveType.Boolean);
				return true;
			}
			
			foreach (char binaryOperator in BinaryOperators)
			{
				// IndexOfChar > 0 ignores an operator at index 0, and SplitOutside must produce
				// more than one operand. For "a * 2.5" with an int a: there is no '-', '+' or '/',
				// so the split is at '*'; a widens integralType to Int, and if 2.5 resolves as
				// double, hasDouble is set and double is returned.
				if (StringTests.IndexOfChar(expression, binaryOperator) > 0)
				{
					string[] operands = ParseUtil.SplitOutside(expression, binaryOperator);

					if (operands.Length > 1)
					{
						if (binaryOperator == '-')
						{
							bool isArrow = false;
							
							// A later operand starting with '>' means the '-' is part of "->", not
							// subtraction, so this operator is skipped and the next one tried.
							for (int partIndex = 1; partIndex < operands.Length; partIndex++)
							{
								if (StringTests.StartsWithChar(operands[partIndex].TrimStart(new char[]{}), '>'))
								{
									isArrow = true;
									break;
								}
							}
							if (isArrow)
							{
								continue;
							}
						}
						
						// A real split rules out the final counter guess, even if this operator is
						// later abandoned.
						mayBeCounter = false;
						
						bool isBitwise = false;

						switch (binaryOperator)
						{
							case '&':
							case '^':
							case '|':
								{
									isBitwise = true;
									break;
								}
							case '/':
								{
									break;
								}
						}

						// These flags collect what the operands resolved to; they are declared per
						// operator, so each operator tried starts afresh.
						bool hasDouble = false;
						bool hasFloat = false;
						bool hasDecimal = false;
						bool unresolved = false;
						int charCount = 0;
						PrimitiveType integralType = PrimitiveType.None;

						for (int operandIndex = 0; operandIndex < operands.Length; operandIndex++)
						{
							// The recursive call writes straight into this method's out
							// parameters, so when one operand decides the result (a string under
							// '+' or '&', or a non-numeric first operand) its type is already in
							// place for the return.
							if (TryGetExpressionType(operands[operandIndex].Trim(), allowMembers, out baseType, out genericPart, out arrayPart))
							{
								if (genericPart.Length == 0 && arrayPart.Length == 0)
								{
									PrimitiveType operandType = GetPrimitiveType(baseType);
									
									// String concatenation: with '+', or with '&' as VB
									// concatenates, one string operand makes the whole expression
									// a string.
									if (operandType == PrimitiveType.String)
									{
										if (binaryOperator == '+' || binaryOperator == '&')
										{
											return true;
										}
									}
									
									if (operandType == PrimitiveType.Double)
									{
										hasDouble = true;
										continue;
									}
									else if (operandType == PrimitiveType.Float)
									{
										hasFloat = true;
										continue;
									}
									else if (operandType == PrimitiveType.Decimal)
									{
										hasDecimal = true;
										continue;
									}
									else if (IsIntegralType(operandType))
									{
										// Once a double or float operand has been seen, later
										// integral operands are not merged in; a floating type
										// wins below either way.
										if (hasDouble || hasFloat)
										{
											continue;
										}
										
										Widen(operandType, ref integralType);
										continue;
									}
									else if (operandType == PrimitiveType.Char)
									{
										charCount++;
										continue;
									}
									
									// A non-numeric type such as bool or a class type decides the
									// result only as the first typed operand; after numeric or
									// char operands it counts as unresolved.
									if (charCount == 0 && !hasDouble && !hasFloat && !hasDecimal && integralType == PrimitiveType.None)
									{
										return true;
									}
								}
							}
							
							// Any operand that fails to resolve, or that carries a generic or
							// array suffix, ends the scan.
							unresolved = true;
							break;
						}
						
						// With an unresolved operand, a double already seen still gives double and
						// a bitwise operator gives int; otherwise the operator loop is left and
						// the later stages try the whole text.
						if (unresolved)
						{
							if (hasDouble)
							{
								baseType = GetTypeName(PrimitiveType.Double);
								return true;
							}
							
							if (!isBitwise)
							{
								break;
							}
							
							baseType = GetTypeName(PrimitiveType.Int);
							return true;
						}
						
						// Among resolved numeric operands the priority is double, then float, then
						// decimal, then the widened integral type; Short and Long operands give
						// Long through Widen.
						if (hasDouble)
						{
							baseType = GetTypeName(PrimitiveType.Double);
							return true;
						}
						
						if (hasFloat)
						{
							baseType = GetTypeName(PrimitiveType.Float);
							return true;
						}
						
						if (hasDecimal)
						{
							baseType = GetTypeName(PrimitiveType.Decimal);
							return true;
						}

						if (integralType != PrimitiveType.None)
						{
							baseType = GetTypeName(integralType);
							return true;
						}

						// Only chars, as in 'a' + 'b', give int, in line with C# promoting char in
						// arithmetic.
						if (charCount == operands.Length)
						{
							baseType = GetTypeName(PrimitiveType.Int);
							return true;
						}
					}
				}
			}
		}

		if (!inSimpleCache)
		{
			// startsWithNew is passed as skipOperators so the angle brackets of a creation such as
			// "new List<int>()" are not read as comparisons or shifts.
			string simpleType = InferSimpleType(expression, startsWithNew);

			if (simpleType.Length > 0)
			{
				baseType = simpleType;
				// Dictionary.Add throws on a duplicate key; the key is new here, because an
				// existing entry would have set inSimpleCache.
				simpleTypeCache.Add(cacheKey, baseType);
				return true;
			}

			simpleTypeCache.Add(cacheKey, null);
		}

		// Conversion forms are tried only when the conversion cache holds no entry for this text,
		// and the outcome, hit or miss, is cached.
		if (!inConversionCache)
		{
			if (TryGetConversionType(expression, out baseType, out genericPart, out arrayPart))
			{
				conversionCache.Add(cacheKey, new TypeParts(baseType, genericPart, arrayPart));
				return true;
			}
			conversionCache.Add(cacheKey, null);
		}
		
		if (!inCreationCache)
		{
			// Anonymous "new {" objects are excluded and fall through; any other "new " text is
			// cached as a creation with whatever ParseCreationType returns, and true is returned.
			if (StringTests.StartsWithText(expression, "new ") && !StringTests.StartsWithText(expression, "new {"))
			{
				ParseCreationType(expression, out baseType, out genericPart, out arrayPart);
				creationCache.Add(cacheKey, new TypeParts(baseType, genericPart, arrayPart));
				return true;
			}
			creationCache.Add(cacheKey, null);
		}
		
		// Array initializers: text starting with '{', or, for C# source, the array-creation
		// keyword directly followed by '[' once whitespace is removed. The element type comes from
		// the first element and the rank from the count of leading braces.
		if (expression[0] == '{' || ConversionSettings.SourceLanguage == CodeLanguage.CSharpCode && StringTests.IndexOfChar(expression, '[') > -1 && StringTests.StartsWithText(StringTests.RemoveWhitespace(expression), Keywords.NewArrayKeyword + "["))
		{
			bool hasTrailingIndex = false;
			string initializer;
			
			if (ConversionSettings.SourceLanguage == CodeLanguage.CSharpCode)
			{
				// For C# the initializer is the text after the closing ']' and must begin with
				// '{'. When it ends in ']', an element is being indexed after the closing brace,
				// so the result is the element type with no array suffix.
				int squareOpen = StringTests.IndexOfChar(expression, '[');
				int squareClose = Brackets.FindClosing(expression, squareOpen, BracketKind.Square);
				
				if (squareClose == -1)
				{
					return false;
				}
				
				initializer = expression.Substring(squareClose + 1).TrimStart(new char[]{});
				
				if (!StringTests.StartsWithChar(initializer, '{'))
				{
					return false;
				}
				
				hasTrailingIndex = StringTests.EndsWithChar(initializer, ']');
			}
			else
			{
				initializer = expression;
			}

			int innermostBrace = 0;
			int rank = 1;

			// Counts the run of opening braces from index 1: "{{1, 2}, {3, 4}}" gives rank 2 and
			// innermostBrace 1, so the contents read are "1, 2" and the first element is "1".
			for (int braceIndex = 1; braceIndex < initializer.Length; braceIndex++)
			{
				if (!char.IsWhiteSpace(initializer[braceIndex]))
				{
					if (initializer[braceIndex] != '{')
					{
						break;
					}
					innermostBrace = braceIndex;
					rank++;
				}
			}

			string contents = Brackets.Inner(initializer, innermostBrace, BracketKind.Curly).Trim();
			
			if (contents.Length > 0)
			{
				string[] elements = ParseUtil.SplitOutside(contents, ',');
				string firstElement = elements[0].Trim();
				
				// VB anonymous-type elements ("new With") are left to the later stages.
				if (ConversionSettings.SourceLanguage != CodeLanguage.VBCode || !StringTests.StartsWithText(firstElement, "new With"))
				{
					string elementType;
					string elementGeneric;
					string elementArray;
					
					if (TryGetExpressionType(firstElement, true, out elementType, out elementGeneric, out elementArray))
					{
						baseType = elementType;
						genericPart = elementGeneric;
						
						if (!hasTrailingIndex)
						{
							arrayPart = elementArray;
						}
					}
					else
					{
						baseType = GetTypeName(PrimitiveType.Object);
					}
					// The suffix holds rank minus one commas in the source language's brackets:
					// rank 2 gives "[,]" for C# and "(,)" for VB. It is appended after the
					// element's own array suffix, so rank 1 with int[] elements gives "[][]".
					if (!hasTrailingIndex)
					{
						if (ConversionSettings.SourceLanguage == CodeLanguage.VBCode)
						{
							arrayPart = arrayPart + "(" + ParseUtil.Repeat(rank - 1, ",") + ")";
						}
						else
						{
							arrayPart = arrayPart + "[" + ParseUtil.Repeat(rank - 1, ",") + "]";
						}
					}
					
					return true;
				}
			}
		}

		if (StringTests.IndexOfChar(expression, '.') > -1 && expression[expression.Length - 1] == ')')
		{
			int openIndex = Brackets.FindOpening(expression, expression.Length - 1, BracketKind.Round);
			
			if (openIndex > -1)
			{
				string target = expression.Substring(0, openIndex).Trim();
				
				// The call target must be an identifier or the whole operand before '(', so a call
				// at the end of a larger expression does not type the whole text.
				if (Identifiers.IsIdentifier(target) || ExpressionHelper.GetPrecedingOperand(expression, openIndex, ExpressionFlags.None).Trim() == target)
				{
					if (StringTests.EndsWithText(target, ".ToDictionary"))
					{
						// These collection calls give only the collection shape; the element types
						// are not known, so object is used, written in the target language's
						// generic syntax.
						baseType = "Dictionary";
						
						if (ConversionSettings.TargetLanguage == CodeLanguage.CSharpCode)
						{
							genericPart = "<object, object>";
						}
						else if (ConversionSettings.TargetLanguage == CodeLanguage.VBCode)
						{
							genericPart = "(Of Object, Object)";
						}
						else
						{
							genericPart = "<Object, Object>";
						}
						return true;
					}
					
					if (StringTests.EndsWithText(target, ".ToList"))
					{
						baseType = "List";
						
						if (ConversionSettings.TargetLanguage == CodeLanguage.CSharpCode)
						{
							genericPart = "<object>";
						}
						else if (ConversionSettings.TargetLanguage == CodeLanguage.VBCode)
						{
							genericPart = "(Of Object)";
						}
						else
						{
							genericPart = "<Object>";
						}
						return true;
					}
					
					if (StringTests.EndsWithText(target, ".ToArray"))
					{
						baseType = GetTypeName(PrimitiveType.Object);
						
						if (ConversionSettings.TargetLanguage == CodeLanguage.VBCode)
						{
							arrayPart = "()";
						}
						else
						{
							arrayPart = "[]";
						}
						return true;
					}
				}
			}
		}

		if (StringTests.IndexOfChar(expression, '.') > -1 && StringTests.EndsWithText(expression, ".argvalue"))
		{
			// A ".argvalue" suffix is removed so the variable lookup sees the name in front of it.
			expression = expression.Substring(0, expression.Length - ".argvalue".Length);
		}

		// Method_AST supplies declared types: variables first, then, only when allowMembers is
		// true, method return types.
		if (Method_AST.TryGetVariableType(expression, out baseType, out genericPart, out arrayPart))
		{
			return true;
		}
		
		if (allowMembers && Method_AST.TryGetMethodReturnType(expression, out baseType, out genericPart, out arrayPart))
		{
			return true;
		}
		
		// Last resort: a signed, negated or incremented expression with no '=' and no binary
		// split, such as "-x" or "i++" whose operand is unknown, is taken to be int.
		if (mayBeCounter)
		{
			if (hasUnaryOperator || hasIncrement)
			{
				baseType = GetTypeName(PrimitiveType.Int);
				return true;
			}
		}

		return false;
	}
	
	/// <summary>
	/// Returns false only for the source and target pairs listed below; every other pair returns
	/// true, including floating or non-numeric kinds and any ULong, Double or Decimal target. For
	/// example (Byte, Short) fits, while (UnsignedShort, Short) and (Int, UnsignedInt) do not.
	/// </summary>
	internal static bool FitsInto(PrimitiveType source, PrimitiveType target)
	{
		if (target == PrimitiveType.SByte)
		{
			if (source == PrimitiveType.Int || source == PrimitiveType.Long || source == PrimitiveType.Short || source == PrimitiveType.Byte || source == PrimitiveType.UnsignedInt || source == PrimitiveType.UnsignedLong || source == PrimitiveType.UnsignedShort)
			{
				return false;
			}
		}
		else if (target == PrimitiveType.Byte)
		{
			if (source == PrimitiveType.Int || source == PrimitiveType.Long || source == PrimitiveType.Short || source == PrimitiveType.SByte || source == PrimitiveType.UnsignedInt || source == PrimitiveType.UnsignedLong || source == PrimitiveType.UnsignedShort)
			{
				return false;
			}
		}
		else if (target == PrimitiveType.Short)
		{
			if (source == PrimitiveType.Int || source == PrimitiveType.Long || source == PrimitiveType.UnsignedInt || source == PrimitiveType.UnsignedLong || source == PrimitiveType.UnsignedShort)
			{
				return false;
			}
		}
		else if (target == PrimitiveType.UnsignedShort)
		{
			if (source == PrimitiveType.Int || source == PrimitiveType.Long || source == PrimitiveType.Short || source == PrimitiveType.UnsignedInt || source == PrimitiveType.UnsignedLong)
			{
				return false;
			}
		}
		else if (target == PrimitiveType.Int)
		{
			if (source == PrimitiveType.Long || source == PrimitiveType.UnsignedInt || source == PrimitiveType.UnsignedLong)
			{
				return false;
			}
		}
		else if (target == PrimitiveType.UnsignedInt)
		{
			if (source == PrimitiveType.Int || source == PrimitiveType.Long || source == PrimitiveType.UnsignedLong || source == PrimitiveType.Short || source == PrimitiveType.SByte)
			{
				return false;
			}
		}
		else if (target == PrimitiveType.Long)
		{
			if (source == PrimitiveType.UnsignedLong)
			{
				return false;
			}
		}

		return true;
	}
	
	/// <summary>
	/// Splits creation text into its parts. The base name is what Identifiers.LeadingTypeName reads
	/// after the first space; a generic list directly after it becomes genericPart, and a following
	/// square bracket becomes arrayPart, filtered by KeepChars down to brackets and commas, so "[3,
	/// 4]" gives "[,]". Anything else after the name, such as a constructor argument list, leaves
	/// arrayPart empty.
	/// </summary>
	private static void ParseCreationType(string expression, out string baseType, out string genericPart, out string arrayPart)
	{
		genericPart = "";
		arrayPart = "";
		int spaceIndex = StringTests.IndexOfChar(expression, ' ');
		baseType = Identifiers.LeadingTypeName(expression.Substring(spaceIndex + 1));
		// The name is searched for from the space onward, so its position, not an earlier
		// occurrence, marks where the suffixes start.
		int typeIndex = StringTests.IndexOfText(expression, baseType, spaceIndex);
		int typeEnd = typeIndex + baseType.Length;
		int position = typeEnd;
		
		if (typeEnd < expression.Length)
		{
			char next = ParseUtil.NextNonSpace(expression, typeEnd);
			
			if (next == '<')
			{
				int angleOpen = StringTests.IndexOfChar(expression, '<', typeEnd);
				int angleClose = Brackets.FindClosingAngle(expression, angleOpen);

				if (angleClose == -1)
				{
					return;
				}
				
				genericPart = expression.Substring(angleOpen, 1 + angleClose - angleOpen);
				
				// A generic list that ends the text leaves no array suffix to read.
				if (angleClose + 1 == expression.Length)
				{
					return;
				}
				
				position = angleClose + 1;
				next = ParseUtil.NextNonSpace(expression, position);
			}
			if (next == '[')
			{
				int squareOpen = StringTests.IndexOfChar(expression, '[', position);
				int squareClose = Brackets.FindClosingSimple(expression, squareOpen, BracketKind.Square);
				
				if (squareClose > -1)
				{
					// An initializer followed by '[' means an element of the new array is indexed,
					// so the result is the element type and arrayPart stays empty; an unclosed
					// brace also leaves it empty.
					if (squareClose + 1 < expression.Length && ParseUtil.NextNonSpace(expression, squareClose + 1) == '{')
					{
						int curlyOpen = StringTests.IndexOfChar(expression, '{', squareClose + 1);
						int curlyClose = Brackets.FindClosing(expression, curlyOpen, BracketKind.Curly);
						
						if (curlyClose == -1)
						{
							return;
						}
						
						if (ParseUtil.NextNonSpace(expression, curlyClose + 1) == '[')
						{
							return;
						}
					}
					string rank = expression.Substring(squareOpen, 1 + squareClose - squareOpen);
					arrayPart = ParseUtil.KeepChars(rank, "[],");
				}
			}
		}
	}
	
	/// <summary>
	/// Recognizes text that names its own result type: Convert.ToX calls, Java parseX calls, .NET
	/// Parse calls and casts. Each call form must be a single call whose parentheses close at the
	/// very end, so "int.Parse(s) + 1" is not matched here. Text without any '(' is rejected at
	/// once.
	/// </summary>
	private static bool TryGetConversionType(string expression, out string baseType, out string genericPart, out string arrayPart)
	{
		baseType = "";
		genericPart = "";
		arrayPart = "";

		if (StringTests.IndexOfChar(expression, '(') == -1)
		{
			return false;
		}

		if (StringTests.IndexOfChar(expression, '.') > -1 && StringTests.StartsWithText(expression, "System."))
		{
			// The "System." prefix is dropped for every later test, including the cast check.
			expression = expression.Substring("System.".Length);
		}

		if (StringTests.IndexOfChar(expression, '.') > -1 && StringTests.StartsWithText(expression, "Convert.To"))
		{
			int dotIndex = StringTests.IndexOfChar(expression, '.');
			string methodName = Identifiers.LeadingIdentifier(expression.Substring(dotIndex + 1));
			
			// Convert methods not listed leave baseType empty and fall through to the next forms.
			switch (methodName)
			{
				case "ToString":
					{
						baseType = GetTypeName(PrimitiveType.String);
						break;
					}
				case "ToBoolean":
					{
						baseType = GetTypeName(PrimitiveType.Boolean);
						break;
					}
				case "ToDouble":
					{
						baseType = GetTypeName(PrimitiveType.Double);
						break;
					}
				case "ToSingle":
					{
						baseType = GetTypeName(PrimitiveType.Float);
						break;
					}
				case "ToChar":
					{
						baseType = GetTypeName(PrimitiveType.Char);
						break;
					}
				case "ToDateTime":
					{
						baseType = GetTypeName(PrimitiveType.Date);
						break;
					}
				case "ToDecimal":
					{
						baseType = GetTypeName(PrimitiveType.Decimal);
						break;
					}
				case "ToInt32":
					{
						baseType = GetTypeName(PrimitiveType.Int);
						break;
					}
				case "ToInt16":
					{
						baseType = GetTypeName(PrimitiveType.Short);
						break;
					}
				case "ToInt64":
					{
						baseType = GetTypeName(PrimitiveType.Long);
						break;
					}
				case "ToByte":
					{
						baseType = GetTypeName(PrimitiveType.Byte);
						break;
					}
				case "ToSByte":
					{
						baseType = GetTypeName(PrimitiveType.SByte);
						break;
					}
				case "ToUInt32":
					{
						baseType = GetTypeName(PrimitiveType.UnsignedInt);
						break;
					}
				case "ToUInt16":
					{
						baseType = GetTypeName(PrimitiveType.UnsignedShort);
						break;
					}
				case "ToUInt64":
					{
						baseType = GetTypeName(PrimitiveType.UnsignedLong);
						break;
					}
			}
			
			if (baseType.Length > 0)
			{
				int openIndex = StringTests.IndexOfChar(expression, '(');
				
				if (openIndex == -1)
				{
					return false;
				}
				
				int closeIndex = Brackets.FindClosing(expression, openIndex, BracketKind.Round);
				
				if (closeIndex != expression.Length - 1)
				{
					return false;
				}
				
				return true;
			}
		}

		if (StringTests.IndexOfChar(expression, '.') > -1 && StringTests.IndexOfText(expression, ".parse") > -1)
		{
			if (StringTests.StartsWithText(expression, "Boolean.parseBoolean("))
			{
				baseType = GetTypeName(PrimitiveType.Boolean);
			}
			else if (StringTests.StartsWithText(expression, "Double.parseDouble("))
			{
				baseType = GetTypeName(PrimitiveType.Double);
			}
			else if (StringTests.StartsWithText(expression, "Float.parseFloat("))
			{
				baseType = GetTypeName(PrimitiveType.Float);
			}
			else if (StringTests.StartsWithText(expression, "Integer.parseInt("))
			{
				baseType = GetTypeName(PrimitiveType.Int);
			}
			else if (StringTests.StartsWithText(expression, "Short.parseShort("))
			{
				baseType = GetTypeName(PrimitiveType.Short);
			}
			else if (StringTests.StartsWithText(expression, "Long.parseLong("))
			{
				baseType = GetTypeName(PrimitiveType.Long);
			}
			else if (StringTests.StartsWithText(expression, "UInteger.parseUInt("))
			{
				baseType = GetTypeName(PrimitiveType.UnsignedInt);
			}
			else if (StringTests.StartsWithText(expression, "UShort.parseUShort("))
			{
				baseType = GetTypeName(PrimitiveType.UnsignedShort);
			}
			else if (StringTests.StartsWithText(expression, "ULong.parseULong("))
			{
				baseType = GetTypeName(PrimitiveType.UnsignedLong);
			}
			else if (StringTests.StartsWithText(expression, "Byte.parseByte("))
			{
				baseType = GetTypeName(PrimitiveType.Byte);
			}
			else if (StringTests.StartsWithText(expression, "SByte.parseSByte("))
			{
				baseType = GetTypeName(PrimitiveType.SByte);
			}

			if (baseType.Length > 0)
			{
				int openIndex = StringTests.IndexOfChar(expression, '(');
				
				if (openIndex == -1)
				{
					return false;
				}
				
				int closeIndex = Brackets.FindClosing(expression, openIndex, BracketKind.Round);
				
				if (closeIndex != expression.Length - 1)
				{
					return false;
				}

				return true;
			}
		}

		if (StringTests.IndexOfChar(expression, '.') > -1 && StringTests.IndexOfText(expression, ".Parse") > -1)
		{
			if (StringTests.StartsWithText(expression, "bool.Parse(") || StringTests.StartsWithText(expression, "Boolean.Parse("))
			{
				baseType = GetTypeName(PrimitiveType.Boolean);
			}
			else if (StringTests.StartsWithText(expression, "double.Parse(") || StringTests.StartsWithText(expression, "Double.Parse("))
			{
				baseType = GetTypeName(PrimitiveType.Double);
			}
			else if (StringTests.StartsWithText(expression, "float.Parse(") || StringTests.StartsWithText(expression, "Single.Parse("))
			{
				baseType = GetTypeName(PrimitiveType.Float);
			}
			else if (StringTests.StartsWithText(expression, "char.Parse(") || StringTests.StartsWithText(expression, "Char.Parse("))
			{
				baseType = GetTypeName(PrimitiveType.Char);
			}
			else if (StringTests.StartsWithText(expression, "Date.Parse(") || StringTests.StartsWithText(expression, "DateTime.Parse("))
			{
				baseType = GetTypeName(PrimitiveType.Date);
			}
			else if (StringTests.StartsWithText(expression, "decimal.Parse(") || StringTests.StartsWithText(expression, "Decimal.Parse("))
			{
				baseType = GetTypeName(PrimitiveType.Decimal);
			}
			else if (StringTests.StartsWithText(expression, "int.Parse(") || StringTests.StartsWithText(expression, "Integer.Parse(") || StringTests.StartsWithText(expression, "Int32.Parse("))
			{
				baseType = GetTypeName(PrimitiveType.Int);
			}
			else if (StringTests.StartsWithText(expression, "short.Parse(") || StringTests.StartsWithText(expression, "Short.Parse(") || StringTests.StartsWithText(expression, "Int16.Parse("))
			{
				baseType = GetTypeName(PrimitiveType.Short);
			}
			else if (StringTests.StartsWithText(expression, "long.Parse(") || StringTests.StartsWithText(expression, "Long.Parse(") || StringTests.StartsWithText(expression, "Int64.Parse("))
			{
				baseType = GetTypeName(PrimitiveType.Long);
			}
			else if (StringTests.StartsWithText(expression, "byte.Parse(") || StringTests.StartsWithText(expression, "Byte.Parse("))
			{
				baseType = GetTypeName(PrimitiveType.Byte);
			}
			else if (StringTests.StartsWithText(expression, "sbyte.Parse(") || StringTests.StartsWithText(expression, "SByte.Parse("))
			{
				baseType = GetTypeName(PrimitiveType.SByte);
			}
			else if (StringTests.StartsWithText(expression, "uint.Parse(") || StringTests.StartsWithText(expression, "UInteger.Parse(") || StringTests.StartsWithText(expression, "UInt32.Parse("))
			{
				baseType = GetTypeName(PrimitiveType.UnsignedInt);
			}
			else if (StringTests.StartsWithText(expression, "ushort.Parse(") || StringTests.StartsWithText(expression, "UShort.Parse(") || StringTests.StartsWithText(expression, "UInt16.Parse("))
			{
				baseType = GetTypeName(PrimitiveType.UnsignedShort);
			}
			else if (StringTests.StartsWithText(expression, "ulong.Parse(") || StringTests.StartsWithText(expression, "ULong.Parse(") || StringTests.StartsWithText(expression, "UInt64.Parse("))
			{
				baseType = GetTypeName(PrimitiveType.UnsignedLong);
			}
			
			if (baseType.Length > 0)
			{
				int openIndex = StringTests.IndexOfChar(expression, '(');
				
				if (openIndex == -1)
				{
					return false;
				}
				
				int closeIndex = Brackets.FindClosing(expression, openIndex, BracketKind.Round);
				
				if (closeIndex != expression.Length - 1)
				{
					return false;
				}

				return true;
			}
		}

		// Casts: "(int)x" is a cast when the parenthesized text, minus any array and generic
		// suffix, is an identifier. "(x)" alone is not a cast, because its ')' is the last
		// character.
		if (expression[0] == '(')
		{
			int castClose = Brackets.FindClosing(expression, 0, BracketKind.Round);
			
			if (castClose == -1)
			{
				return false;
			}
			
			if (castClose == expression.Length - 1)
			{
				return false;
			}
			
			string castType = Brackets.Inner(expression, 0, castClose).Trim();
			
			if (castType.Length > 0)
			{
				string withoutArray;
				
				// For "(List<int>[])o" the identifier tested is "List", while the full
				// "List<int>[]" is what SplitTypeName divides into parts.
				if (castType[castType.Length - 1] == ']')
				{
					int squareOpen = Brackets.FindOpening(castType, castType.Length - 1, BracketKind.Square);
					withoutArray = castType.Substring(0, squareOpen).TrimEnd(new char[]{});
				}
				else
				{
					withoutArray = castType;
				}
				
				string typeName;
				
				if (withoutArray.Length > 0)
				{
					if (withoutArray[withoutArray.Length - 1] == '>')
					{
						int angleOpen = Brackets.FindOpening(withoutArray, withoutArray.Length - 1, BracketKind.Angle);
						typeName = withoutArray.Substring(0, angleOpen).TrimEnd(new char[]{});
					}
					else
					{
						typeName = withoutArray;
					}
					
					if (Identifiers.IsIdentifier(typeName))
					{
						string operand = expression.Substring(castClose + 1).Trim();
						
						// The text after the cast must be exactly one operand as ExpressionHelper
						// reads it, so "(int)x + y" is not typed as int here.
						if (operand != ExpressionHelper.GetFollowingOperand(operand, -1, ExpressionFlags.None).Trim())
						{
							return false;
						}
						
						CSharpToJavaConverter.ParsingHelper.SplitTypeName(castType, out baseType, out genericPart, out arrayPart);
						return true;
					}
				}
			}
		}
		
		return false;
	}
	
	/// <summary>
	/// Qualifies a type name in order: names already starting with "System." are kept, then the
	/// type registry, then the referenced assemblies' types, then the framework's. If nothing matches, the input is returned
	/// unchanged.
	/// </summary>
	internal static string ResolveQualifiedName(string typeName, int position)
	{
		if (StringTests.IndexOfChar(typeName, '.') > -1 && StringTests.StartsWithText(typeName, "System."))
		{
			return typeName;
		}
		
		KnownType typeInfo = null;

		bool found = TypeRegistry.TryFindType(typeName, position, out typeInfo);
		
		if (found)
		{
			return typeInfo.FullName;
		}

		// The same position is passed to each lookup; an empty result from the referenced-type and
		// framework lookups means not found.
		string resolved = TargetLanguage.ReferencedTypes.GetQualifiedName(typeName, position);
		
		if (resolved.Length > 0)
		{
			return resolved;
		}

		resolved = TargetLanguage.FrameworkTypes.GetQualifiedName(typeName, position);
		
		if (resolved.Length > 0)
		{
			return resolved;
		}
		
		return typeName;
	}
}
