/// <summary>
/// Infers the type of an expression held as source text, and maps between primitive type spellings,
/// System names and keywords of the configured target language (C#, Visual Basic, Java or C++).
/// TryGetExpressionType is the hub. It checks the caches, strips wrapping syntax, splits on logical
/// and arithmetic operators and calls itself on each operand. If that gives no answer, it tries in
/// turn text heuristics (InferSimpleType and its LooksLike helpers), conversion calls and casts,
/// new expressions, array initializers, a few collection calls, DeclaredVariables and finally
/// TypeResolver. The public Is… predicates call it with member resolution on, then test the result
/// against the PrimitiveType tables. All state is static: the name lists, which the static
/// constructor extends once, and the result caches.
/// </summary>
internal static class ExpressionTypes
{
	/// <summary>
	/// IsIntegerMember treats a dotted access ending in one of these names as int, for example
	/// "list.Count" or "bmp.Width". The receiver's own type is never checked, so any receiver
	/// qualifies.
	/// </summary>
	internal static readonly System.Collections.Generic.List<string> IntegerPropertyNames = new System.Collections.Generic.List<string> {"Capacity", "Count", "Length", "Index", "Width", "Height"};
	/// <summary>
	/// Each entry pairs a method name with the integer type its call yields. IsIntegerMember
	/// returns the type of the first entry that matches, so the order of this list decides between
	/// overlapping names. Names that themselves contain a dot, such as the "Integer.valueOf" added
	/// by the static constructor, are matched without a leading dot.
	/// </summary>
	internal static readonly System.Collections.Generic.List<MemberReturnType> IntegerMethods = new System.Collections.Generic.List<MemberReturnType> {new MemberReturnType("Count", PrimitiveType.Int), new MemberReturnType("ToInt16", PrimitiveType.Short), new MemberReturnType("ToInt32", PrimitiveType.Int), new MemberReturnType("ToInt64", PrimitiveType.Long), new MemberReturnType("ToUInt16", PrimitiveType.UnsignedShort), new MemberReturnType("ToUInt32", PrimitiveType.UnsignedInt), new MemberReturnType("ToUInt64", PrimitiveType.UnsignedLong), new MemberReturnType("IndexOf", PrimitiveType.Int), new MemberReturnType("IndexOfAny", PrimitiveType.Int), new MemberReturnType("LastIndexOf", PrimitiveType.Int), new MemberReturnType("LastIndexOfAny", PrimitiveType.Int)};
	/// <summary>
	/// IsStringMember treats "x.Name" and "x.Text" as strings. Because of this, it refuses the
	/// namespace spellings "System.Text" and "System.Drawing.Text" before it reaches this list.
	/// </summary>
	internal static readonly System.Collections.Generic.List<string> StringPropertyNames = new System.Collections.Generic.List<string> {"Name", "Text"};
	/// <summary>
	/// These names match only as "." + name + "()", with nothing between the parentheses. The
	/// static constructor adds the Java spellings.
	/// </summary>
	internal static readonly System.Collections.Generic.List<string> StringParameterlessMethods = new System.Collections.Generic.List<string> {"Trim", "TrimEnd", "TrimStart", "ToUpper", "ToLower", "ToString"};
	/// <summary>
	/// These names are compared with the text before a call whose argument list is non-empty. So
	/// "s.Substring(2)" qualifies and "s.Substring()" does not.
	/// </summary>
	internal static readonly System.Collections.Generic.List<string> StringMethods = new System.Collections.Generic.List<string> {"Substring", "Trim", "TrimEnd", "TrimStart", "ToString"};
	/// <summary>
	/// IsBooleanMember treats a non-call ending in ".Enabled" or ".Visible" as boolean, whatever
	/// the receiver.
	/// </summary>
	internal static readonly System.Collections.Generic.List<string> BooleanPropertyNames = new System.Collections.Generic.List<string> {"Enabled", "Visible"};
	/// <summary>
	/// These methods count as boolean only when called with at least one argument, as in
	/// "a.StartsWith(b)". The Java lowercase forms are appended by the static constructor.
	/// </summary>
	internal static readonly System.Collections.Generic.List<string> BooleanMethods = new System.Collections.Generic.List<string> {"Contains", "Equals", "Exists", "StartsWith", "EndsWith"};
	/// <summary>
	/// TryGetExpressionType scans these in this order. The first operator that splits the
	/// expression into more than one operand outside brackets decides the analysis. For "a - b * c"
	/// the operands are "a" and "b * c", and the second one is then resolved recursively, where '*'
	/// splits it.
	/// </summary>
	private static readonly char[] BinaryOperators = new char[] {'-', '+', '/', '*', '&', '|', '^', '%'};
	/// <summary>
	/// These caches are shared, unsynchronised Dictionary instances keyed on the source and target
	/// languages and the expression text,
	/// and nothing here ever clears them. Their results depend on the language settings and the
	/// variables in effect when each entry was first written.
	/// </summary>
	private static readonly System.Collections.Generic.Dictionary<string, string> simpleTypeCache = new System.Collections.Generic.Dictionary<string, string>();
	/// <summary>
	/// Holds the outcome of TryGetConversionCallType per key. A null value records that this step
	/// was tried and found nothing, so later calls with the same key skip it.
	/// </summary>
	private static readonly System.Collections.Generic.Dictionary<string, ExpressionTypeInfo> conversionTypeCache = new System.Collections.Generic.Dictionary<string, ExpressionTypeInfo>();
	/// <summary>
	/// Uses the same scheme for ParseNewExpression. A null entry records that the expression did
	/// not start with "new ", or that it began with "new {".
	/// </summary>
	private static readonly System.Collections.Generic.Dictionary<string, ExpressionTypeInfo> newExpressionTypeCache = new System.Collections.Generic.Dictionary<string, ExpressionTypeInfo>();


	/// <summary>
	/// The field initializers run before this body, so these Add calls extend the lists built above
	/// with Java spellings. The lists are shared and mutable, so any later addition changes every
	/// match that follows.
	/// </summary>
	static ExpressionTypes()
	{
		IntegerMethods.Add(new MemberReturnType("getLength", PrimitiveType.Int));
		IntegerMethods.Add(new MemberReturnType("Integer.valueOf", PrimitiveType.Int));
		IntegerMethods.Add(new MemberReturnType("Short.valueOf", PrimitiveType.Short));
		IntegerMethods.Add(new MemberReturnType("Long.valueOf", PrimitiveType.Long));
		IntegerMethods.Add(new MemberReturnType("parseInt", PrimitiveType.Int));
		IntegerMethods.Add(new MemberReturnType("parseShort", PrimitiveType.Short));
		IntegerMethods.Add(new MemberReturnType("parseLong", PrimitiveType.Long));
		IntegerMethods.Add(new MemberReturnType("parseUInt", PrimitiveType.UnsignedInt));
		IntegerMethods.Add(new MemberReturnType("parseUShort", PrimitiveType.UnsignedShort));
		IntegerMethods.Add(new MemberReturnType("parseULong", PrimitiveType.UnsignedLong));
		IntegerMethods.Add(new MemberReturnType("indexOf", PrimitiveType.Int));
		IntegerMethods.Add(new MemberReturnType("lastIndexOf", PrimitiveType.Int));

		StringParameterlessMethods.Add("trim");
		StringParameterlessMethods.Add("toLowerCase");
		StringParameterlessMethods.Add("toUpperCase");
		StringParameterlessMethods.Add("toString");

		StringMethods.Add("substring");

		BooleanMethods.Add("contains");
		BooleanMethods.Add("equals");
		BooleanMethods.Add("exists");
		BooleanMethods.Add("startsWith");
		BooleanMethods.Add("endsWith");
	}
	/// <summary>
	/// The full type is resolved with member lookup, and only a plain char is accepted. A char
	/// array, or a generic type such as Nullable&lt;char&gt;, gives false because both extra parts
	/// must be empty.
	/// </summary>
	internal static bool IsCharExpression(string expression)
	{
		string typeName, genericPart, arrayPart;
			if (TryGetExpressionType(expression, true, out typeName, out genericPart, out arrayPart) && GetPrimitiveType(typeName) == PrimitiveType.Char && genericPart.Length == 0 && arrayPart.Length == 0)
				return true;
			return false;
	}

	/// <summary>
	/// Guesses char from the text alone. It accepts a char literal, an index into something that
	/// looks like a string, a charAt or Chars call, or a Char.ToUpper/ToLower-style call that spans
	/// the whole expression. The expression must be non-empty, because its first and last
	/// characters are read without a length check.
	/// </summary>
	private static bool LooksLikeChar(string expression)
	{
        if (CodeStringHelper.IsCharLiteral(expression))
        {
            return true;
        }
		// The && binds tighter than the ||. A trailing ']' is therefore examined in every source
		// language, while a trailing ')' counts as an index only for Visual Basic source. Example:
		// in "name.Text[0]" the bracket opens after "name.Text", which IsStringMember accepts, so
		// the result is char.
		if (StringHelper.EndsWithChar(expression, ']') || StringHelper.EndsWithChar(expression, ')') && ConversionSettings.SourceLanguage == CodeLanguage.VisualBasicCode)
		{
            int openIndex;
			if (StringHelper.EndsWithChar(expression, ']'))
				openIndex = BracketHelper.FindOpeningBracket(expression, expression.Length - 1, BracketType.Square);
			else
				openIndex = BracketHelper.FindOpeningBracket(expression, expression.Length - 1, BracketType.Round);
			// openIndex must be above zero so that some text precedes the bracket. A bracket at
			// index 0 has no indexed receiver.
			if (openIndex > 0)
			{
                string indexedExpression = expression.Substring(0, openIndex).TrimEnd();
				if (LooksLikeString(indexedExpression))
					return true;
			}
		}
		// Handles calls on a dotted receiver. The text before the final argument list is compared
		// with the Java accessor charAt and the Visual Basic accessor Chars, and each is tested
		// only when its language is the source or the target.
		if (StringHelper.IndexOfChar(expression, '.') > -1 && expression[expression.Length - 1] == ')')
		{
			int openIndex = BracketHelper.FindOpeningBracket(expression, expression.Length - 1, BracketType.Round);
			if (openIndex > -1)
			{
				if (ConversionSettings.SourceLanguage == CodeLanguage.JavaCode || ConversionSettings.TargetLanguage == CodeLanguage.JavaCode)
				{
					if (StringHelper.EndsWith(expression.Substring(0, openIndex), ".charAt"))
						return true;
				}
				if (ConversionSettings.SourceLanguage == CodeLanguage.VisualBasicCode || ConversionSettings.TargetLanguage == CodeLanguage.VisualBasicCode)
				{
					if (StringHelper.EndsWith(expression.Substring(0, openIndex), ".Chars"))
						return true;
				}
			}
			// A leading "System." is dropped so that "System.Char.ToUpper(c)" matches the same
			// prefixes as "Char.ToUpper(c)".
			if (expression[0] == 'S')
				CodeStringHelper.ReplaceWord(ref expression, "System.", "", true, true, true);
			if (expression[0] == 'C' || expression[0] == 'c')
			{
				if (StringHelper.StartsWith(expression, "Char.ToUpper(") || StringHelper.StartsWith(expression, "Char.ToLower(") || StringHelper.StartsWith(expression, "char.ToUpper(") || StringHelper.StartsWith(expression, "char.ToLower(") || StringHelper.StartsWith(expression, "Character.ToUpper(") || StringHelper.StartsWith(expression, "Character.ToLower("))
				{
					// The call must close at the last character. "Char.ToUpper(c).ToString()"
					// closes earlier and is not taken as char here.
					int argumentsOpen = StringHelper.IndexOfChar(expression, '(');
					int argumentsClose = BracketHelper.FindClosingBracket(expression, argumentsOpen, BracketType.Round);
					if (argumentsClose > -1 && argumentsClose == expression.Length - 1)
						return true;
				}
			}
		}
		return false;
	}

	/// <summary>
	/// Strips one pair of parentheses, and only when the pair encloses the whole text. "(a + b)"
	/// becomes "a + b", while "(a) + (b)" is left alone because the bracket opened at 0 closes
	/// before the end. An empty string would fail on the first index.
	/// </summary>
	private static void RemoveEnclosingParentheses(ref string expression)
	{
		if (expression[0] == '(' && expression[expression.Length - 1] == ')')
		{
            int closeIndex = BracketHelper.FindClosingBracket(expression, 0, BracketType.Round);
			if (closeIndex == expression.Length - 1)
				expression = expression.Substring(1, expression.Length - 2).Trim();
		}
	}

	/// <summary>
	/// Decides boolean from the text. It accepts a leading '!', a comparison operator outside round
	/// brackets, a true/false literal, or a member that IsBooleanMember recognises. When isCast is
	/// set the comparison scan is skipped.
	/// </summary>
	private static bool LooksLikeBoolean(string expression, bool isCast)
	{
		if (expression[0] == '!')
			return true;
		if (!isCast)
		{
            // The loop condition is "> 0", so a '<' at index 0 is never examined, and the loop
            // ends when no further '<' exists. A '<' followed by another '<' is a shift and is
            // stepped over. A '<' outside parentheses with no matching closing angle is a
            // comparison, not a generic list. So "a < b" and "a <= b" give true, while "List<int>"
            // does not.
            for (int lessThanIndex = -1; (lessThanIndex = CodeStringHelper.IndexOfOutsideLiterals(expression, '<', lessThanIndex + 1)) > 0;)
			{
                if (lessThanIndex < expression.Length - 1)
				{
					if (expression[lessThanIndex + 1] == '<')
						lessThanIndex++;
					else if (!BracketHelper.IsInsideBrackets(expression, lessThanIndex, BracketType.Round) && BracketHelper.FindClosingAngle(expression, lessThanIndex) == -1)
						return true;
				}
			}
			
            // The same test is applied to '>'. A '>' at the very end is ignored, ">>" is stepped
            // over, and a '>' preceded by '=' or '-' is skipped, so "x => x.Id" and "p->q" are not
            // comparisons. A '>' that closes a generic argument list is also skipped.
            for (int greaterThanIndex = -1; (greaterThanIndex = CodeStringHelper.IndexOfOutsideLiterals(expression, '>', greaterThanIndex + 1)) > 0;)
			{
                if (greaterThanIndex < expression.Length - 1)
				{
					if (expression[greaterThanIndex + 1] == '>')
						greaterThanIndex++;
					else if (expression[greaterThanIndex - 1] != '=' && expression[greaterThanIndex - 1] != '-' && !BracketHelper.IsInsideBrackets(expression, greaterThanIndex, BracketType.Round) && BracketHelper.FindOpeningAngle(expression, greaterThanIndex) == -1)
						return true;
				}
			}	
		}
		if (CodeStringHelper.IsBooleanLiteral(expression))
			return true;
		if (IsBooleanMember(expression))
			return true;
		return false;
	}

	/// <summary>
	/// The expression must contain a dot. A call must have non-empty arguments and end in one of
	/// BooleanMethods, and a non-call must end in one of BooleanPropertyNames. "s.Contains(x)"
	/// gives true; "s.Contains()" and the undotted "flag" give false.
	/// </summary>
	private static bool IsBooleanMember(string memberExpression)
	{
		if (memberExpression.Length == 0)
			return false;
		if (StringHelper.IndexOfChar(memberExpression, '.') == -1)
			return false;
		if (memberExpression[memberExpression.Length - 1] == ')')
		{
			int openIndex = BracketHelper.FindOpeningBracket(memberExpression, memberExpression.Length - 1, BracketType.Round);
			if (openIndex > -1)
			{
				string arguments = BracketHelper.GetBracketContents(memberExpression, openIndex, BracketType.Round).Trim();
				if (arguments.Length > 0)
				{
					string beforeCall = memberExpression.Substring(0, openIndex).TrimEnd();
					foreach (string methodName in BooleanMethods)
						if (StringHelper.EndsWith(beforeCall, "." + methodName))
							return true;
				}
			}
		}
		else
		{
			foreach (string propertyName in BooleanPropertyNames)
				if (StringHelper.EndsWith(memberExpression, "." + propertyName))
					return true;
		}
        return false;
	}
	/// <summary>
	/// Only an exact string type passes. A string array, or any type with a generic part, fails.
	/// </summary>
	internal static bool IsStringExpression(string expression)
	{
		string typeName, genericPart, arrayPart;
			if (TryGetExpressionType(expression, true, out typeName, out genericPart, out arrayPart) && GetPrimitiveType(typeName) == PrimitiveType.String && genericPart.Length == 0 && arrayPart.Length == 0)
				return true;
			return false;
	}

	/// <summary>
	/// A purely textual test: a string literal, or a member that IsStringMember accepts. Declared
	/// variables are not consulted here.
	/// </summary>
	private static bool LooksLikeString(string expression)
	{
        if (CodeStringHelper.IsStringLiteral(expression))
		{
			return true;
		}
		if (IsStringMember(expression))
			return true;
        return false;
	}

	/// <summary>
	/// Checks run in this order. First the two namespace names are refused, since their ".Text"
	/// ending would otherwise match StringPropertyNames. Then a "()" call is matched against
	/// StringParameterlessMethods and a call with arguments against StringMethods. Finally a
	/// non-call is matched against the property names and Environment.NewLine.
	/// </summary>
	internal static bool IsStringMember(string memberExpression)
	{
		if (memberExpression.Length == 0)
			return false;
		if (StringHelper.IndexOfChar(memberExpression, '.') == -1)
			return false;
		if (StringHelper.StartsWith(memberExpression, "System"))
		{
			if (memberExpression == "System.Text" || memberExpression == "System.Drawing.Text")
				return false;
		}
		if (memberExpression[memberExpression.Length - 1] == ')')
		{
			// When a "()" call matches no parameterless name, control still reaches the argument
			// check below. Its empty argument list then fails that check, so "x.Foo()" ends as
			// false.
			if (StringHelper.EndsWith(memberExpression, "()"))
			{
				foreach (string methodName in StringParameterlessMethods)
					if (StringHelper.EndsWith(memberExpression, "." + methodName + "()"))
						return true;
			}
			int openIndex = BracketHelper.FindOpeningBracket(memberExpression, memberExpression.Length - 1, BracketType.Round);
			if (openIndex > -1)
			{
				string arguments = BracketHelper.GetBracketContents(memberExpression, openIndex, BracketType.Round).Trim();
				if (arguments.Length > 0)
				{
					string beforeCall = memberExpression.Substring(0, openIndex).TrimEnd();
					foreach (string methodName in StringMethods)
						if (StringHelper.EndsWith(beforeCall, "." + methodName))
							return true;
				}
			}
		}
		else
		{
			foreach (string propertyName in StringPropertyNames)
				if (StringHelper.EndsWith(memberExpression, "." + propertyName))
					return true;
			if (memberExpression == "Environment.NewLine" || memberExpression == "System.Environment.NewLine")
				return true;
		}
		return false;
	}
	/// <summary>
	/// Accepts an integer primitive, or a Nullable wrapping one, as decided by
	/// IsIntegerOrNullableInteger. Any array is rejected.
	/// </summary>
	internal static bool IsIntegerExpression(string expression)
	{
		string typeName, genericPart, arrayPart;
			if (TryGetExpressionType(expression, true, out typeName, out genericPart, out arrayPart) && IsIntegerOrNullableInteger(typeName, genericPart) && arrayPart.Length == 0)
				return true;
			return false;
	}

	/// <summary>
	/// Detects integers from text. integerType receives the kind found. widestType is written only
	/// while it is still None, so a value the caller chose earlier survives. The order of checks
	/// is: a shift operator outside brackets, then NumericLiteralHelper.IsIntegerConversion, then
	/// IsIntegerMember.
	/// </summary>
	private static bool LooksLikeInteger(string expression, bool isCast, ref PrimitiveType widestType, out PrimitiveType integerType)
	{
		integerType = PrimitiveType.None;
		if (expression.Length == 0)
			return false;
		if (!isCast)
		{
			// The IndexOfChar test avoids the literal-aware scan when there is no '>' at all. A
			// ">>" counts as a shift only outside round and square brackets, and only when
			// FindOpeningAngle finds no generic list that it closes. So "x >> 2" gives int, while
			// the end of "List<List<int>>" does not.
			if (StringHelper.IndexOfChar(expression, '>') > -1)
			{
                for (int shiftIndex = -1; (shiftIndex = CodeStringHelper.IndexOfOutsideLiterals(expression, ">>", shiftIndex + 1, false, true)) > -1;)
				{
					if (!BracketHelper.IsInsideBrackets(expression, shiftIndex, BracketType.Round) && !BracketHelper.IsInsideBrackets(expression, shiftIndex, BracketType.Square) && BracketHelper.FindOpeningAngle(expression, shiftIndex) == -1)
					{
						integerType = PrimitiveType.Int;
						if (widestType == PrimitiveType.None)
							widestType = integerType;
						return true;
					}
				}
			}
			
			// Mirrors the shift check for "<<". FindClosingAngle is used to reject the opening of
			// a generic argument list.
			if (StringHelper.IndexOfChar(expression, '<') > -1)
			{
                for (int shiftIndex = -1; (shiftIndex = CodeStringHelper.IndexOfOutsideLiterals(expression, "<<", shiftIndex + 1, false, true)) > -1;)
				{
					if (!BracketHelper.IsInsideBrackets(expression, shiftIndex, BracketType.Round) && !BracketHelper.IsInsideBrackets(expression, shiftIndex, BracketType.Square) && BracketHelper.FindClosingAngle(expression, shiftIndex) == -1)
					{
						integerType = PrimitiveType.Int;
						if (widestType == PrimitiveType.None)
							widestType = integerType;
						return true;
					}
				}
			}
		}
		if (NumericLiteralHelper.IsIntegerConversion(expression, out integerType))
		{
			if (widestType == PrimitiveType.None)
				widestType = integerType;
			return true;
		}
		if (IsIntegerMember(expression, out integerType))
		{
			if (widestType == PrimitiveType.None)
				widestType = integerType;
			return true;
		}
        return false;
	}

	/// <summary>
	/// Folds one operand's integer type into the running widest type of a binary expression.
	/// Traces: None with Short gives Int; Int with UnsignedInt gives Long; UnsignedInt with Int
	/// gives Long; UnsignedInt with Byte stays UnsignedInt; None with UnsignedInt gives
	/// UnsignedInt; Long with UnsignedInt stays Long; anything with UnsignedLong gives
	/// UnsignedLong.
	/// </summary>
	private static void WidenIntegerType(PrimitiveType operandType, ref PrimitiveType widestType)
	{
		if (widestType != PrimitiveType.UnsignedLong)
		{
			if (operandType == PrimitiveType.UnsignedLong)
			{
				widestType = PrimitiveType.UnsignedLong;
			}
			else if(widestType != PrimitiveType.Long)
			{
				if (operandType == PrimitiveType.Long)
				{
					widestType = PrimitiveType.Long;
				}
				else if(widestType != PrimitiveType.UnsignedInt)
				{
					if (operandType == PrimitiveType.UnsignedInt)
					{
						// A signed running type (SByte, Short or Int) meeting an unsigned int
						// becomes Long. Any other running type, including None, becomes
						// UnsignedInt.
						if (widestType == PrimitiveType.SByte || widestType == PrimitiveType.Short || widestType == PrimitiveType.Int)
							widestType = PrimitiveType.Long;
						else
							widestType = PrimitiveType.UnsignedInt;
					}
					else
					{
						// Any operand narrower than unsigned int that is not Long or UnsignedLong
						// (Int, Short, Byte, SByte, UnsignedShort) sets the running type to Int.
						// This matches the way small integral operands promote to int in C#
						// arithmetic.
						widestType = PrimitiveType.Int;
					}
				}
				else if (operandType == PrimitiveType.SByte || operandType == PrimitiveType.Short || operandType == PrimitiveType.Int)
				{
					// The running type is already UnsignedInt here, so a signed operand pushes the
					// result to Long; an unsigned small operand leaves it at UnsignedInt.
					widestType = PrimitiveType.Long;
				}
			}
		}
	}

	/// <summary>
	/// Picks the wider type by fixed precedence: unsigned long, long, unsigned int, int, unsigned
	/// short, short, byte, sbyte. The first of these that either argument holds wins, so (Byte,
	/// UnsignedShort) gives UnsignedShort. When neither argument is any of them, for example (None,
	/// None), the result is Short.
	/// </summary>
	internal static PrimitiveType GetWiderIntegerType(PrimitiveType first, PrimitiveType second)
	{
		if (first == PrimitiveType.UnsignedLong || second == PrimitiveType.UnsignedLong)
			return PrimitiveType.UnsignedLong;
		if (first == PrimitiveType.Long || second == PrimitiveType.Long)
			return PrimitiveType.Long;
		if (first == PrimitiveType.UnsignedInt || second == PrimitiveType.UnsignedInt)
			return PrimitiveType.UnsignedInt;
		if (first == PrimitiveType.Int || second == PrimitiveType.Int)
			return PrimitiveType.Int;
		if (first == PrimitiveType.UnsignedShort || second == PrimitiveType.UnsignedShort)
			return PrimitiveType.UnsignedShort;
		if (first == PrimitiveType.Short || second == PrimitiveType.Short)
			return PrimitiveType.Short;
		if (first == PrimitiveType.Byte || second == PrimitiveType.Byte)
			return PrimitiveType.Byte;
		if (first == PrimitiveType.SByte || second == PrimitiveType.SByte)
			return PrimitiveType.SByte;
		return PrimitiveType.Short;
	}

	/// <summary>
	/// The expression must contain a dot. For a call, the text before the final argument list must
	/// contain no '&lt;', '&gt;' or '=', which keeps comparisons, assignments and generic calls
	/// out; arguments are optional. A non-call is subject to the same character test and gives Int
	/// when it ends in an integer property. Example: "s.IndexOf(c)" gives Int, and "x.Length &gt;
	/// 0" is refused because of its '&gt;'.
	/// </summary>
	private static bool IsIntegerMember(string memberExpression, out PrimitiveType integerType)
	{
		integerType = PrimitiveType.None;
		if (memberExpression.Length == 0)
			return false;
		if (StringHelper.IndexOfChar(memberExpression, '.') == -1)
			return false;
		if (memberExpression[memberExpression.Length - 1] == ')')
		{
            int openIndex = BracketHelper.FindOpeningBracket(memberExpression, memberExpression.Length - 1, BracketType.Round);
			if (openIndex == -1)
				return false;
			string beforeCall = memberExpression.Substring(0, openIndex);
			if (StringHelper.IndexOfChar(beforeCall, '<') == -1 && StringHelper.IndexOfChar(beforeCall, '>') == -1 && StringHelper.IndexOfChar(beforeCall, '=') == -1)
			{
				foreach (MemberReturnType method in IntegerMethods)
				{
					if (StringHelper.EndsWith(beforeCall, "." + method.Name))
					{
						integerType = method.Type;
						return true;
					}
					// A name that already contains a dot is matched without a leading dot.
					// "Integer.valueOf(s)" has "Integer.valueOf" before the call, which fails the
					// ".Integer.valueOf" test but passes this one.
					if (StringHelper.IndexOfChar(method.Name, '.') > -1 && StringHelper.EndsWith(beforeCall, method.Name))
					{
						integerType = method.Type;
						return true;
					}
				}
			}
		}
		else if (StringHelper.IndexOfChar(memberExpression, '<') == -1 && StringHelper.IndexOfChar(memberExpression, '>') == -1 && StringHelper.IndexOfChar(memberExpression, '=') == -1)
		{
			foreach (string propertyName in IntegerPropertyNames)
			{
				if (StringHelper.EndsWith(memberExpression, "." + propertyName))
				{
					integerType = PrimitiveType.Int;
					return true;
				}
			}
		}
        return false;
	}
	/// <summary>
	/// Returns true for a known integer member, or for any text ending in ".Value" whatever the
	/// receiver.
	/// </summary>
	internal static bool IsIntegerOrValueMember(string expression)
	{
		PrimitiveType integerType;
		if (IsIntegerMember(expression, out integerType))
			return true;
        if (StringHelper.EndsWith(expression, ".Value"))
			return true;
		return false;
	}
	internal static bool IsIntegerType(string typeName)
	{
		return IsIntegerType(GetPrimitiveType(typeName));
	}

	/// <summary>
	/// This private overload also reports the matching kind, or None when there is no match;
	/// IsIntegerOrNullableInteger relies on it.
	/// </summary>
	private static bool IsIntegerType(string typeName, out PrimitiveType integerType)
	{
        PrimitiveType primitiveType = GetPrimitiveType(typeName);
		if (IsIntegerType(primitiveType))
		{
			integerType = primitiveType;
			return true;
		}
		integerType = PrimitiveType.None;
		return false;
	}

	/// <summary>
	/// The eight integer kinds. Char is deliberately not among them, so char operands are counted
	/// separately during binary analysis.
	/// </summary>
	internal static bool IsIntegerType(PrimitiveType primitiveType)
	{
        PrimitiveType type = primitiveType;
        switch (type)
        {
            case PrimitiveType.Int:
            case PrimitiveType.Long:
            case PrimitiveType.Short:
            case PrimitiveType.Byte:
            case PrimitiveType.SByte:
            case PrimitiveType.UnsignedInt:
            case PrimitiveType.UnsignedLong:
            case PrimitiveType.UnsignedShort:
                return true;
            default:
                return false;
        }
	}

	/// <summary>
	/// Kinds narrower than int. Int, UnsignedInt and the 64-bit kinds are excluded.
	/// </summary>
	internal static bool IsSmallIntegerType(PrimitiveType primitiveType)
	{
        PrimitiveType type = primitiveType;
        switch (type)
        {
            case PrimitiveType.Short:
            case PrimitiveType.Byte:
            case PrimitiveType.SByte:
            case PrimitiveType.UnsignedShort:
                return true;
            default:
                return false;
        }
	}

	internal static bool IsSmallIntegerType(string typeName)
	{
		PrimitiveType primitiveType = GetPrimitiveType(typeName);
		return IsSmallIntegerType(primitiveType);
	}

	/// <summary>
	/// This is an exact match on the bare name. Callers pass any generic arguments in a separate
	/// string.
	/// </summary>
	internal static bool IsNullableName(string typeName)
	{
		return typeName.Length > 0 && (typeName == "Nullable" || typeName == "System.Nullable");
	}
	/// <summary>
	/// Unlike IsIntegerExpression, the array part is not checked here, so an expression typed int[]
	/// also counts.
	/// </summary>
	internal static bool IsIntegerTypedExpression(string expression)
	{
		string typeName, genericPart, arrayPart;
		return TryGetExpressionType(expression, true, out typeName, out genericPart, out arrayPart) && IsIntegerOrNullableInteger(typeName, genericPart);
	}

	internal static bool IsIntegerOrNullableInteger(string typeName, string genericArguments)
	{
		PrimitiveType integerType;
		return IsIntegerOrNullableInteger(typeName, genericArguments, out integerType);
	}

	/// <summary>
	/// A non-empty generic part is accepted only on Nullable. Its first generic argument, as
	/// TypeNameHelper extracts it, is then tested, so "List" with "&lt;int&gt;" fails. With no
	/// generic part, the name itself is tested.
	/// </summary>
	internal static bool IsIntegerOrNullableInteger(string typeName, string genericArguments, out PrimitiveType integerType)
	{
        string underlyingType;
		if (genericArguments.Length > 0)
		{
			if (IsNullableName(typeName))
				underlyingType = TypeNameHelper.GetFirstGenericArgument(genericArguments);
			else
			{
				integerType = PrimitiveType.None;
				return false;
			}
		}
		else
			underlyingType = typeName;
		return IsIntegerType(underlyingType, out integerType);
	}

	/// <summary>
	/// Uses the same Nullable unwrapping as IsIntegerOrNullableInteger, tested against Boolean. The
	/// Char, IntPtr and UIntPtr variants below repeat the same pattern.
	/// </summary>
	internal static bool IsBooleanOrNullableBoolean(string typeName, string genericArguments)
	{
        string underlyingType;
		if (genericArguments.Length > 0)
		{
			if (IsNullableName(typeName))
				underlyingType = TypeNameHelper.GetFirstGenericArgument(genericArguments);
			else
				return false;
		}
		else
			underlyingType = typeName;
		return GetPrimitiveType(underlyingType) == PrimitiveType.Boolean;
	}

	internal static bool IsCharOrNullableChar(string typeName, string genericArguments)
	{
        string underlyingType;
		if (genericArguments.Length > 0)
		{
			if (IsNullableName(typeName))
				underlyingType = TypeNameHelper.GetFirstGenericArgument(genericArguments);
			else
				return false;
		}
		else
			underlyingType = typeName;
		return GetPrimitiveType(underlyingType) == PrimitiveType.Char;
	}

	private static bool IsIntPtrName(string typeName)
	{
		return typeName == "IntPtr" || typeName == "System.IntPtr";
	}

	private static bool IsUIntPtrName(string typeName)
	{
		return typeName == "UIntPtr" || typeName == "System.UIntPtr";
	}

	internal static bool IsIntPtrOrNullableIntPtr(string typeName, string genericArguments)
	{
        string underlyingType;
        if (genericArguments.Length > 0)
		{
			if (IsNullableName(typeName))
				underlyingType = TypeNameHelper.GetFirstGenericArgument(genericArguments);
			else
				return false;
		}
		else
			underlyingType = typeName;
		return IsIntPtrName(underlyingType);
	}

	internal static bool IsUIntPtrOrNullableUIntPtr(string typeName, string genericArguments)
	{
        string underlyingType;
		if (genericArguments.Length > 0)
		{
			if (IsNullableName(typeName))
				underlyingType = TypeNameHelper.GetFirstGenericArgument(genericArguments);
			else
				return false;
		}
		else
			underlyingType = typeName;
		return IsUIntPtrName(underlyingType);
	}

	/// <summary>
	/// Covers the integer kinds plus Double, Float and Decimal. Char, Boolean, Date, Object,
	/// String, IntPtr and UIntPtr are not numeric.
	/// </summary>
	internal static bool IsNumericType(string typeName)
	{
		return IsNumericType(GetPrimitiveType(typeName));
	}

	internal static bool IsNumericType(PrimitiveType primitiveType)
	{
        PrimitiveType type = primitiveType;
        switch (type)
        {
            case PrimitiveType.Int:
            case PrimitiveType.Long:
            case PrimitiveType.Short:
            case PrimitiveType.Byte:
            case PrimitiveType.SByte:
            case PrimitiveType.Double:
            case PrimitiveType.Float:
            case PrimitiveType.Decimal:
            case PrimitiveType.UnsignedInt:
            case PrimitiveType.UnsignedLong:
            case PrimitiveType.UnsignedShort:
                return true;
            case PrimitiveType.Char:
            case PrimitiveType.Boolean:
            case PrimitiveType.Date:
            case PrimitiveType.Object:
            default:
                return false;
        }
	}

	/// <summary>
	/// Byte counts as unsigned and SByte does not. A name that GetPrimitiveType does not know gives
	/// false.
	/// </summary>
	internal static bool IsUnsignedType(string typeName)
	{
        PrimitiveType type = GetPrimitiveType(typeName);
        switch (type)
        {
            case PrimitiveType.Byte:
            case PrimitiveType.UnsignedInt:
            case PrimitiveType.UnsignedLong:
            case PrimitiveType.UnsignedShort:
                return true;
            default:
                return false;
        }
	}

	/// <summary>
	/// True for any name GetPrimitiveType knows. That includes String, Object, Date, IntPtr and
	/// UIntPtr as well as the numeric kinds.
	/// </summary>
	internal static bool IsPrimitiveTypeName(string typeName)
	{
		return !(GetPrimitiveType(typeName) == PrimitiveType.None);
	}

	internal static bool IsValueType(string typeName)
	{
		return IsValueType(GetPrimitiveType(typeName));
	}

	/// <summary>
	/// Only full System names are understood here, so "System.Int32" is a value type while "int"
	/// gives false. IsValueType(string) handles keyword spellings.
	/// </summary>
	internal static bool IsValueTypeFullName(string systemTypeName)
	{
		PrimitiveType primitiveType = GetPrimitiveTypeFromSystemName(systemTypeName);
		return IsValueType(primitiveType);
	}

	/// <summary>
	/// Covers the integer kinds plus the floating, decimal, char, boolean, date and pointer-sized
	/// kinds. String and Object give false.
	/// </summary>
	private static bool IsValueType(PrimitiveType primitiveType)
	{
		if (IsIntegerType(primitiveType))
			return true;
		PrimitiveType type = primitiveType;
        switch (type)
        {
            case PrimitiveType.Double:
            case PrimitiveType.Float:
            case PrimitiveType.Decimal:
            case PrimitiveType.Char:
            case PrimitiveType.Boolean:
            case PrimitiveType.Date:
            case PrimitiveType.IntPtr:
            case PrimitiveType.UIntPtr:
                return true;
            default:
                return false;
        }
	}

	/// <summary>
	/// A name already starting with "System." is returned unchanged and is not validated. Other
	/// names go through GetPrimitiveType, so "int", "Integer" and "Int32" all give "System.Int32".
	/// Empty input or a non-primitive name gives an empty string.
	/// </summary>
	internal static string GetSystemTypeName(string typeName)
	{
		if (typeName.Length == 0)
			return "";
		if (StringHelper.StartsWith(typeName, "System."))
			return typeName;
        switch (GetPrimitiveType(typeName))
        {
            case PrimitiveType.String:
                return "System.String";
            case PrimitiveType.Boolean:
                return "System.Boolean";
            case PrimitiveType.Byte:
                return "System.Byte";
            case PrimitiveType.Char:
                return "System.Char";
            case PrimitiveType.Date:
                return "System.DateTime";
            case PrimitiveType.Decimal:
                return "System.Decimal";
            case PrimitiveType.Double:
                return "System.Double";
            case PrimitiveType.Float:
                return "System.Single";
            case PrimitiveType.Int:
                return "System.Int32";
            case PrimitiveType.Long:
                return "System.Int64";
            case PrimitiveType.Object:
                return "System.Object";
            case PrimitiveType.SByte:
                return "System.SByte";
            case PrimitiveType.Short:
                return "System.Int16";
            case PrimitiveType.UnsignedInt:
                return "System.UInt32";
            case PrimitiveType.UnsignedLong:
                return "System.UInt64";
            case PrimitiveType.UnsignedShort:
                return "System.UInt16";
            case PrimitiveType.IntPtr:
                return "System.IntPtr";
            case PrimitiveType.UIntPtr:
                return "System.UIntPtr";
            default:
                return "";
        }
	}

	/// <summary>
	/// A case-sensitive exact match over C#, Visual Basic, Java and .NET spellings, with no
	/// trimming, so " int" is unknown. Java types fold into .NET kinds: BigDecimal becomes Decimal,
	/// and java.util.Date and java.time.LocalDateTime become Date. "String" serves both C# and
	/// Java. "Single" and "float" map to Float, but "Float" itself is not listed.
	/// </summary>
	internal static PrimitiveType GetPrimitiveType(string typeName)
	{
		if (typeName.Length == 0)
			return PrimitiveType.None;
        switch (typeName)
        {
            case "Integer":
            case "int":
            case "Int32":
            case "System.Int32":
                return PrimitiveType.Int;
            case "Long":
            case "long":
            case "Int64":
            case "System.Int64":
                return PrimitiveType.Long;
            case "Short":
            case "short":
            case "Int16":
            case "System.Int16":
                return PrimitiveType.Short;
            case "Byte":
            case "byte":
            case "System.Byte":
                return PrimitiveType.Byte;
            case "SByte":
            case "sbyte":
            case "System.SByte":
                return PrimitiveType.SByte;
            case "Double":
            case "double":
            case "System.Double":
                return PrimitiveType.Double;
            case "Single":
            case "float":
            case "System.Single":
                return PrimitiveType.Float;
            case "Decimal":
            case "decimal":
            case "System.Decimal":
            case "BigDecimal":
            case "java.math.BigDecimal":
                return PrimitiveType.Decimal;
            case "Char":
            case "char":
            case "wchar_t":
            case "System.Char":
                return PrimitiveType.Char;
            case "String":
            case "string":
            case "System.String":
                return PrimitiveType.String;
            case "Boolean":
            case "boolean":
            case "bool":
            case "System.Boolean":
                return PrimitiveType.Boolean;
            case "Date":
            case "java.util.Date":
            case "java.time.LocalDateTime":
            case "DateTime":
            case "System.DateTime":
                return PrimitiveType.Date;
            case "object":
            case "Object":
            case "System.Object":
                return PrimitiveType.Object;
            case "UInteger":
            case "UInt32":
            case "uint":
            case "System.UInt32":
                return PrimitiveType.UnsignedInt;
            case "ULong":
            case "UInt64":
            case "ulong":
            case "System.UInt64":
                return PrimitiveType.UnsignedLong;
            case "UShort":
            case "UInt16":
            case "ushort":
            case "System.UInt16":
                return PrimitiveType.UnsignedShort;
            case "IntPtr":
            case "System.IntPtr":
                return PrimitiveType.IntPtr;
            case "UIntPtr":
            case "System.UIntPtr":
                return PrimitiveType.UIntPtr;
            default:
                return PrimitiveType.None;
        }
	}

	/// <summary>
	/// Accepts only System-qualified names, so "int", "Integer" or "Int32" all give None here.
	/// </summary>
	internal static PrimitiveType GetPrimitiveTypeFromSystemName(string systemTypeName)
	{
		if (systemTypeName.Length == 0)
			return PrimitiveType.None;
        switch (systemTypeName)
        {
            case "System.Int32":
                return PrimitiveType.Int;
            case "System.Int64":
                return PrimitiveType.Long;
            case "System.Int16":
                return PrimitiveType.Short;
            case "System.Byte":
                return PrimitiveType.Byte;
            case "System.SByte":
                return PrimitiveType.SByte;
            case "System.Double":
                return PrimitiveType.Double;
            case "System.Single":
                return PrimitiveType.Float;
            case "System.Decimal":
                return PrimitiveType.Decimal;
            case "System.Char":
                return PrimitiveType.Char;
            case "System.String":
                return PrimitiveType.String;
            case "System.Boolean":
                return PrimitiveType.Boolean;
            case "System.DateTime":
                return PrimitiveType.Date;
            case "System.Object":
                return PrimitiveType.Object;
            case "System.UInt32":
                return PrimitiveType.UnsignedInt;
            case "System.UInt64":
                return PrimitiveType.UnsignedLong;
            case "System.UInt16":
                return PrimitiveType.UnsignedShort;
            case "System.IntPtr":
                return PrimitiveType.IntPtr;
            case "System.UIntPtr":
                return PrimitiveType.UIntPtr;
            default:
                return PrimitiveType.None;
        }
	}

	/// <summary>
	/// Recognises lowercase keywords only. It includes "sbyte" and "boolean" but not "bool" or
	/// "string".
	/// </summary>
	internal static bool IsJavaPrimitiveKeyword(string typeName)
	{
        switch (typeName)
        {
            case "int":
                return true;
            case "long":
                return true;
            case "short":
                return true;
            case "byte":
                return true;
            case "sbyte":
                return true;
            case "double":
                return true;
            case "float":
                return true;
            case "char":
                return true;
            case "boolean":
                return true;
            default:
                return false;
        }
	}

	/// <summary>
	/// Spells a primitive kind in ConversionSettings.TargetLanguage. For any target not named in a
	/// case, the final return of that case gives the lowercase C#-style keyword. Date ignores the
	/// target language and depends only on JavaOptions.UseJavaTime. None, IntPtr and UIntPtr reach
	/// the default and give an empty string.
	/// </summary>
	internal static string GetTypeKeyword(PrimitiveType primitiveType)
	{
        PrimitiveType type = primitiveType;
        switch (type)
        {
            case PrimitiveType.Int:
                if (ConversionSettings.TargetLanguage == CodeLanguage.VisualBasicCode)
                    return "Integer";
                return "int";
            case PrimitiveType.Long:
                if (ConversionSettings.TargetLanguage == CodeLanguage.VisualBasicCode)
                    return "Long";
                // A C++ target spells the 64-bit signed kind "Int64"; Java and C# targets fall
                // through to "long".
                if (ConversionSettings.TargetLanguage == CodeLanguage.CPlusCode)
                    return "Int64";
                return "long";
            case PrimitiveType.Short:
                if (ConversionSettings.TargetLanguage == CodeLanguage.VisualBasicCode)
                    return "Short";
                return "short";
            case PrimitiveType.Byte:
                if (ConversionSettings.TargetLanguage == CodeLanguage.VisualBasicCode)
                    return "Byte";
                if (ConversionSettings.TargetLanguage == CodeLanguage.JavaCode)
                    return "byte";
                if (ConversionSettings.TargetLanguage == CodeLanguage.CPlusCode)
                    return "Byte";
                return "byte";
            case PrimitiveType.SByte:
                if (ConversionSettings.TargetLanguage == CodeLanguage.VisualBasicCode)
                    return "SByte";
                if (ConversionSettings.TargetLanguage == CodeLanguage.JavaCode)
                    return "sbyte";
                if (ConversionSettings.TargetLanguage == CodeLanguage.CPlusCode)
                    return "SByte";
                return "sbyte";
            case PrimitiveType.Double:
                if (ConversionSettings.TargetLanguage == CodeLanguage.VisualBasicCode)
                    return "Double";
                return "double";
            case PrimitiveType.Float:
                if (ConversionSettings.TargetLanguage == CodeLanguage.VisualBasicCode)
                    return "Single";
                return "float";
            case PrimitiveType.Decimal:
                // A Java target gets the fully qualified "java.math.BigDecimal", which
                // GetPrimitiveType maps back to Decimal.
                if (ConversionSettings.TargetLanguage == CodeLanguage.VisualBasicCode || ConversionSettings.TargetLanguage == CodeLanguage.CPlusCode)
                    return "Decimal";
                if (ConversionSettings.TargetLanguage == CodeLanguage.JavaCode)
                    return "java.math.BigDecimal";
                return "decimal";
            case PrimitiveType.Char:
                if (ConversionSettings.TargetLanguage == CodeLanguage.VisualBasicCode)
                    return "Char";
                if (ConversionSettings.TargetLanguage == CodeLanguage.CPlusCode)
                    return "Char";
                return "char";
            case PrimitiveType.String:
                // Only a C# target gets lowercase "string"; Java, Visual Basic and C++ targets all
                // get "String".
                if (ConversionSettings.TargetLanguage == CodeLanguage.CSharpCode)
                    return "string";
                return "String";
            case PrimitiveType.Boolean:
                if (ConversionSettings.TargetLanguage == CodeLanguage.VisualBasicCode)
                    return "Boolean";
                if (ConversionSettings.TargetLanguage == CodeLanguage.JavaCode)
                    return "boolean";
                return "bool";
            case PrimitiveType.Date:
                if (JavaOptions.UseJavaTime)
                    return "java.time.LocalDateTime";
                return "java.util.Date";
            case PrimitiveType.Object:
                if (ConversionSettings.TargetLanguage == CodeLanguage.CSharpCode)
                    return "object";
                return "Object";
            case PrimitiveType.UnsignedInt:
                if (ConversionSettings.TargetLanguage == CodeLanguage.VisualBasicCode)
                    return "UInteger";
                if (ConversionSettings.TargetLanguage == CodeLanguage.JavaCode)
                    return "uint";
                if (ConversionSettings.TargetLanguage == CodeLanguage.CPlusCode)
                    return "UInt32";
                return "uint";
            case PrimitiveType.UnsignedLong:
                if (ConversionSettings.TargetLanguage == CodeLanguage.VisualBasicCode)
                    return "ULong";
                if (ConversionSettings.TargetLanguage == CodeLanguage.JavaCode)
                    return "ulong";
                if (ConversionSettings.TargetLanguage == CodeLanguage.CPlusCode)
                    return "UInt64";
                return "ulong";
            case PrimitiveType.UnsignedShort:
                if (ConversionSettings.TargetLanguage == CodeLanguage.VisualBasicCode)
                    return "UShort";
                if (ConversionSettings.TargetLanguage == CodeLanguage.JavaCode)
                    return "ushort";
                if (ConversionSettings.TargetLanguage == CodeLanguage.CPlusCode)
                    return "UInt16";
                return "ushort";
            default:
                return "";
        }
	}

	/// <summary>
	/// Maps System names to target keywords through GetTypeKeyword. System.DateTime, System.IntPtr,
	/// System.UIntPtr and any other name come back unchanged.
	/// </summary>
	internal static string SystemNameToKeyword(string systemTypeName)
	{
        switch (systemTypeName)
        {
            case "System.String":
                return GetTypeKeyword(PrimitiveType.String);
            case "System.Boolean":
                return GetTypeKeyword(PrimitiveType.Boolean);
            case "System.Int32":
                return GetTypeKeyword(PrimitiveType.Int);
            case "System.Int16":
                return GetTypeKeyword(PrimitiveType.Short);
            case "System.Int64":
                return GetTypeKeyword(PrimitiveType.Long);
            case "System.UInt32":
                return GetTypeKeyword(PrimitiveType.UnsignedInt);
            case "System.UInt16":
                return GetTypeKeyword(PrimitiveType.UnsignedShort);
            case "System.UInt64":
                return GetTypeKeyword(PrimitiveType.UnsignedLong);
            case "System.Double":
                return GetTypeKeyword(PrimitiveType.Double);
            case "System.Single":
                return GetTypeKeyword(PrimitiveType.Float);
            case "System.Object":
                return GetTypeKeyword(PrimitiveType.Object);
            case "System.Byte":
                return GetTypeKeyword(PrimitiveType.Byte);
            case "System.SByte":
                return GetTypeKeyword(PrimitiveType.SByte);
            case "System.Char":
                return GetTypeKeyword(PrimitiveType.Char);
            case "System.Decimal":
                return GetTypeKeyword(PrimitiveType.Decimal);
            default:
                return systemTypeName;
        }
	}

	/// <summary>
	/// Chooses a keyword by successive tests. A floating-point literal, or any '.', gives double. A
	/// double parse larger than the unsigned-long parse also gives double. A positive unsigned-long
	/// parse with a zero signed-long parse gives unsigned long. A long parse larger than the int
	/// parse gives long. Anything left is int. The outcome for out-of-range literals follows from
	/// the values the NumericLiteralHelper parse methods return for them.
	/// </summary>
	internal static string GetNumericLiteralType(string literal)
	{
		if (NumericLiteralHelper.IsFloatingPointLiteral(literal))
			return GetTypeKeyword(PrimitiveType.Double);
		if (StringHelper.IndexOfChar(literal, '.') > -1)
			return GetTypeKeyword(PrimitiveType.Double);
		if (NumericLiteralHelper.ParseDouble(literal) > NumericLiteralHelper.ParseUnsignedLong(literal))
			return GetTypeKeyword(PrimitiveType.Double);
		if (NumericLiteralHelper.ParseUnsignedLong(literal) > 0 && NumericLiteralHelper.ParseLong(literal) == 0)
			return GetTypeKeyword(PrimitiveType.UnsignedLong);
		if (NumericLiteralHelper.ParseLong(literal) > NumericLiteralHelper.ParseInt(literal))
			return GetTypeKeyword(PrimitiveType.Long);
		return GetTypeKeyword(PrimitiveType.Int);
	}
	/// <summary>
	/// Returns only the base name, dropping the generic and array parts, so an expression typed
	/// List&lt;int&gt; gives "List". The result is empty when nothing resolves.
	/// </summary>
	internal static string GetExpressionTypeName(string expression, bool resolveMembers)
	{
        string typeName, genericPart, arrayPart;
		if (TryGetExpressionType(expression, resolveMembers, out typeName, out genericPart, out arrayPart))
			return typeName;
		return "";
	}

	/// <summary>
	/// Returns None for arrays. For generics only the base name is mapped, so Nullable&lt;int&gt;
	/// maps "Nullable" and also gives None.
	/// </summary>
	internal static PrimitiveType GetNonArrayPrimitiveType(string expression)
	{
		if (expression.Length == 0)
			return PrimitiveType.None;
        string genericPart, arrayPart;
        string typeName;
        if (TryGetExpressionType(expression, true, out typeName, out genericPart, out arrayPart) && arrayPart.Length == 0)
			return GetPrimitiveType(typeName);
		return PrimitiveType.None;
	}

	/// <summary>
	/// There is no array check here: an expression typed int[] still gives Int, because only the
	/// base name is mapped.
	/// </summary>
	internal static PrimitiveType GetExpressionPrimitiveType(string expression)
	{
		return GetPrimitiveType(GetExpressionTypeName(expression, true));
	}
    
	/// <summary>
	/// Makes text-only guesses in a fixed order and returns a target keyword or an empty string.
	/// The order matters: "!s.Trim()" is boolean because of its '!', although IsStringMember would
	/// also accept it as a string. An empty result is what TryGetExpressionType stores as a null
	/// cache entry.
	/// </summary>
	private static string InferSimpleType(string expression, bool isCast)
	{
        if (LooksLikeBoolean(expression, isCast))
			return GetTypeKeyword(PrimitiveType.Boolean);
		if (LooksLikeString(expression))
			return GetTypeKeyword(PrimitiveType.String);
		if (LooksLikeChar(expression))
			return GetTypeKeyword(PrimitiveType.Char);
        // widestType starts at None, so LooksLikeInteger sets it to the single kind it detects,
        // and that kind becomes the keyword.
        PrimitiveType integerType, widestType = PrimitiveType.None;
		if (LooksLikeInteger(expression, isCast, ref widestType, out integerType))
			return GetTypeKeyword(widestType);
        PrimitiveType literalType;
		// When IsNumericLiteral reports a kind, that kind is used. When it reports None,
		// GetNumericLiteralType sizes the literal by its value.
		if (NumericLiteralHelper.IsNumericLiteral(expression, out literalType))
		{
			if (literalType != PrimitiveType.None)
				return GetTypeKeyword(literalType);
			return GetNumericLiteralType(expression);
		}
		// IntPtr.Zero and UIntPtr.Zero return System names rather than keywords, because
		// GetTypeKeyword has no spelling for those kinds.
		if (StringHelper.IndexOfChar(expression, '.') > 0 && StringHelper.EndsWith(expression, ".Zero"))
		{
			if (expression == "IntPtr.Zero" || expression == "System.IntPtr.Zero")
				return "System.IntPtr";
			if (expression == "UIntPtr.Zero" || expression == "System.UIntPtr.Zero")
				return "System.UIntPtr";
		}
		// A parameterless call ending in a name from ObjectMethodNames.Names is typed as object.
		if (StringHelper.IndexOfChar(expression, '(') > -1 && StringHelper.EndsWith(expression, "()"))
		{
			foreach (string methodName in ObjectMethodNames.Names)
				if (StringHelper.EndsWith(expression, methodName + "()"))
					return GetTypeKeyword(PrimitiveType.Object);
		}
		return "";
	}
	/// <summary>
	/// Resolves an expression into a base type name, a generic part and an array part, all
	/// initially empty. It tries the caches first, then the operator analysis (whose results are
	/// not cached), then three cached inference steps. After those come array initializers, some
	/// collection calls, DeclaredVariables and, when resolveMembers is set, TypeResolver. It calls
	/// itself on binary operands and on the first element of an array initializer.
	/// </summary>
	internal static bool TryGetExpressionType(string expression, bool resolveMembers, out string typeName, out string genericPart, out string arrayPart)
	{
		typeName = "";
		genericPart = "";
		arrayPart = "";
		expression = expression.Trim();
		if (expression.Length == 0)
			return false;

		// The cache key is the source and target languages plus the trimmed expression taken
		// before the parentheses, unary signs and increment suffixes are removed. As a result "(x)"
		// and "x" are cached under separate keys.
		string cacheKey = ConversionSettings.SourceLanguage + "|" + ConversionSettings.TargetLanguage + "|" + expression;
		// Each of the three cache flags records whether that step's outcome is already known. A
		// known success returns at once; a known failure only causes that one step to be skipped
		// further down.
		bool inSimpleTypeCache = false;

		if (simpleTypeCache.TryGetValue(cacheKey, out string cachedTypeName))
		{
			inSimpleTypeCache = true;

			// A null value means simple inference already failed for this key. The search goes on
			// to the conversion cache instead of returning.
			if (cachedTypeName != null)
			{
				typeName = cachedTypeName;
				return true;
			}
		}

		bool inConversionTypeCache;

		// All cache hits return before the operator analysis below. This is consistent because
		// entries are only written after that analysis has fallen through for the same key.
		if (conversionTypeCache.TryGetValue(cacheKey, out ExpressionTypeInfo conversionInfo))
		{
			inConversionTypeCache = true;

			if (conversionInfo != null)
			{
				typeName = conversionInfo.TypeName;
				genericPart = conversionInfo.GenericPart;
				arrayPart = conversionInfo.ArrayPart;
				return true;
			}
		}
            else
		{
			inConversionTypeCache = false;
		}

		bool inNewExpressionTypeCache;

		if (newExpressionTypeCache.TryGetValue(cacheKey, out ExpressionTypeInfo newExpressionInfo))
		{
			inNewExpressionTypeCache = true;

			if (newExpressionInfo != null)
			{
				typeName = newExpressionInfo.TypeName;
				genericPart = newExpressionInfo.GenericPart;
				arrayPart = newExpressionInfo.ArrayPart;
				return true;
			}
		}
		else
		{
			inNewExpressionTypeCache = false;
		}

		// From this point the working expression can differ from the text used in the cache key.
		RemoveEnclosingParentheses(ref expression);
		if (expression.Length == 0)
			return false;
		// The converter's null placeholder has no type, so it fails at once.
		if (expression == LanguageKeywords.NullPlaceholder)
			return false;
		// Cast expressions skip the sign collapsing and all operator splitting below, and reach
		// the inference steps with isCast set.
		bool isCast = StringHelper.StartsWith(expression, LanguageKeywords.CastKeyword + " ");
		bool hasUnaryPrefix = false;
		bool hasIncrementSuffix = false;
		// One leading sign or '~' is removed and remembered. A plain operand such as "-x" that
		// nothing else identifies ends as int at the bottom of this method.
		if (expression[0] == '-' || expression[0] == '+')
		{
			expression = expression.Substring(1).TrimStart();
			hasUnaryPrefix = true;
		}
		else if (expression[0] == '~')
		{
			expression = expression.Substring(1).TrimStart();
			hasUnaryPrefix = true;
		}
		// TrimEnd removes every trailing '+' (or '-'), so "i++" becomes "i".
		if (StringHelper.EndsWith(expression, "++"))
		{
			expression = expression.TrimEnd(new char[] {'+'});
			hasIncrementSuffix = true;
		}
		else if (StringHelper.EndsWith(expression, "--"))
		{
			expression = expression.TrimEnd(new char[] {'-'});
			hasIncrementSuffix = true;
		}
        bool isPlainOperand;
        char[] unaryOperators;
        int operatorIndex;
        char previousChar;
        int andIndex;
        int orIndex;
        string[] operands;
		// An '=' outside literals marks an assignment or equality. This rules out the int fallback
		// for signed or incremented operands at the end.
		if (CodeStringHelper.IndexOfOutsideLiterals(expression, '=', 0) > -1)
		{
			isPlainOperand = false;
		}
		else
		{
			isPlainOperand = true;
		}
		if (!isCast)
		{
			// Removes a sign that follows another arithmetic operator, so "a * -b" becomes "a *
			// b". The binary split then sees two operands instead of an empty one. The search
			// starts past index 0 and continues from just after each position it examined.
			unaryOperators = new char[] {'+', '-'};
			foreach (char unaryOperator in unaryOperators)
			{
				operatorIndex = -1;
				while ((operatorIndex = StringHelper.IndexOfChar(expression, unaryOperator, operatorIndex + 1)) > 0)
				{
					previousChar = CodeStringHelper.PreviousNonSpaceChar(expression, operatorIndex - 1);
					switch (previousChar)
					{
						case '*':
						case '+':
						case '-':
						case '/':
							expression = expression.Remove(operatorIndex, 1);
							break;
					}
				}
			}
			// A top-level && or || makes the whole expression boolean. One inside round brackets,
			// as in "f(a && b)", does not decide anything.
			andIndex = CodeStringHelper.IndexOfOutsideLiterals(expression, "&&", 0, false, true);
			if (andIndex > -1)
			{
				if (!BracketHelper.IsInsideBrackets(expression, andIndex, BracketType.Round))
				{
					typeName = GetTypeKeyword(PrimitiveType.Boolean);
					return true;
				}
			}
			orIndex = CodeStringHelper.IndexOfOutsideLiterals(expression, "||", 0, false, true);
			if (orIndex > -1)
			{
				if (!BracketHelper.IsInsideBrackets(expression, orIndex, BracketType.Round))
				{
					typeName = GetTypeKeyword(PrimitiveType.Boolean);
					return true;
				}
			}
			// An operator must sit at index above 0, so an operator in first position alone never
			// triggers a split.
			foreach (char binaryOperator in BinaryOperators)
			{
				if (StringHelper.IndexOfChar(expression, binaryOperator) > 0)
				{
					operands = CodeStringHelper.SplitOutsideBrackets(expression, binaryOperator);
					if (operands.Length > 1)
					{
						// A '-' whose following operand starts with '>' is part of "->", not a
						// subtraction. That operator is passed over and the next operator in
						// BinaryOperators is tried.
						if (binaryOperator == '-')
						{
							bool isArrow = false;
							for (int operandIndex = 1; operandIndex < operands.Length; operandIndex++)
							{
								if (StringHelper.StartsWithChar(operands[operandIndex].TrimStart(), '>'))
								{
									isArrow = true;
									break;
								}
							}
							if (isArrow)
								continue;
						}
						isPlainOperand = false;
						// Bitwise operators still yield int when an operand cannot be resolved,
						// whereas the other operators give up on the split.
						bool isBitwise = false;
						switch (binaryOperator)
						{
							case '&':
							case '^':
							case '|':
								isBitwise = true;
								break;
						}
						bool hasUnresolvedOperand = false;
						bool hasDouble = false;
						bool hasFloat = false;
						int charCount = 0;
						PrimitiveType widestIntegerType = PrimitiveType.None;
						// Each operand is resolved recursively. A string operand makes the whole
						// expression a string at once, leaving typeName as that operand's keyword.
						// A double or float operand is remembered, integer operands widen the
						// running type, and chars are counted.
						for (int operandIndex = 0; operandIndex < operands.Length; operandIndex++)
						{
							if (TryGetExpressionType(operands[operandIndex].Trim(), resolveMembers, out typeName, out genericPart, out arrayPart))
							{
								if (genericPart.Length == 0 && arrayPart.Length == 0)
								{
									PrimitiveType operandType = GetPrimitiveType(typeName);
									if (operandType == PrimitiveType.String)
									{
										return true;
									}
									else if (operandType == PrimitiveType.Double)
									{
										hasDouble = true;
									}
									else if (operandType == PrimitiveType.Float)
									{
										hasFloat = true;
									}
									else if (IsIntegerType(operandType))
									{
										// Once a double or float has been seen, integer operands
										// cannot change the result, so they are not widened.
										if (hasDouble || hasFloat)
											continue;
										WidenIntegerType(operandType, ref widestIntegerType);
									}
									else if (operandType == PrimitiveType.Char)
									{
										charCount++;
									}
									else if (charCount == 0 && !hasDouble && !hasFloat && widestIntegerType == PrimitiveType.None)
									{
										return true;
									}
									else
									{
										hasUnresolvedOperand = true;
										break;
									}
								}
								else
								{
									// An operand with a generic or array part is treated as
									// unresolved, so "a + list" stops the split.
									hasUnresolvedOperand = true;
									break;
								}
							}
							else
							{
								hasUnresolvedOperand = true;
								break;
							}
						}
						// An unresolved split for a non-bitwise operator breaks out of the
						// operator loop, so no other operator is tried. The whole text then goes
						// on to the inference steps.
						if (hasUnresolvedOperand)
						{
							if (isBitwise)
							{
								typeName = GetTypeKeyword(PrimitiveType.Int);
								return true;
							}
							break;
						}
						else
						{
							// Priority is double, then float, then the widest integer, then int
							// when every operand is a char. "a + 1.5", with a declared int and 1.5
							// resolving to double, gives double. "'a' + 'b'" counts two chars out
							// of two operands and gives int.
							if (hasDouble)
							{
								typeName = GetTypeKeyword(PrimitiveType.Double);
							}
							else if (hasFloat)
							{
								typeName = GetTypeKeyword(PrimitiveType.Float);
							}
							else if (widestIntegerType != PrimitiveType.None)
							{
								typeName = GetTypeKeyword(widestIntegerType);
							}
							else if (charCount == operands.Length)
							{
								typeName = GetTypeKeyword(PrimitiveType.Int);
							}
							return true;
						}
					}
				}
			}
		}

		// These are the three cached steps. Each runs only when its cache has no entry for this
		// key, and it stores either its result or null. Add is used, so the key must still be
		// absent from that dictionary when the entry is written.
		if (!inSimpleTypeCache)
		{
			string simpleTypeName = InferSimpleType(expression, isCast);

			if (simpleTypeName.Length > 0)
			{
				typeName = simpleTypeName;

				simpleTypeCache.Add(cacheKey, typeName);

				return true;
			}
			else
			{
				simpleTypeCache.Add(cacheKey, null);
			}
		}

		if (!inConversionTypeCache)
		{
			// Conversion and parse calls and casts are typed from their spelling. A hit stores all
			// three parts.
			if (TryGetConversionCallType(expression, out typeName, out genericPart, out arrayPart))
			{
				conversionTypeCache.Add(cacheKey, new ExpressionTypeInfo(typeName, genericPart, arrayPart));

				return true;
			}
			else
			{
				conversionTypeCache.Add(cacheKey, null);
			}
		}

		if (!inNewExpressionTypeCache)
		{
			// Any expression starting with "new ", except an anonymous "new {", is typed by
			// ParseNewExpression and always counts as resolved.
			if (StringHelper.StartsWith(expression, "new ") && !StringHelper.StartsWith(expression, "new {"))
			{
				ParseNewExpression(expression, out typeName, out genericPart, out arrayPart);

				newExpressionTypeCache.Add(cacheKey, new ExpressionTypeInfo(typeName, genericPart, arrayPart));

				return true;
			}
			else
			{
				newExpressionTypeCache.Add(cacheKey, null);
			}
		}

		// Handles array initializers: a bare "{...}" in any source language, or C# "new[] {...}"
		// with spacing ignored. In C#, the text after the closing ']' must start with '{'. A
		// trailing ']' after the braces marks an element access.
		if (expression[0] == '{' || ConversionSettings.SourceLanguage == CodeLanguage.CSharpCode && StringHelper.IndexOfChar(expression, '[') > -1 && StringHelper.StartsWith(StringHelper.RemoveWhitespace(expression), LanguageKeywords.New + "["))
		{
            bool isIndexed = false;
			string initializer;
			if (ConversionSettings.SourceLanguage == CodeLanguage.CSharpCode)
			{
                int openSquare = StringHelper.IndexOfChar(expression, '[');
                int closeSquare = BracketHelper.FindClosingBracket(expression, openSquare, BracketType.Square);
				if (closeSquare == -1)
					return false;

				initializer = expression.Substring(closeSquare + 1).TrimStart();
				if (!StringHelper.StartsWithChar(initializer, '{'))
					return false;
				isIndexed = StringHelper.EndsWithChar(initializer, ']');
			}
			else
			{
				initializer = expression;
			}
            // Counts nested opening braces directly after the first one to find the rank. For
            // "{{1, 2}, {3, 4}}" the second '{' is at index 1, so rank is 2 and the innermost
            // brace is at index 1. Its contents "1, 2" give the first element "1", which resolves
            // to int, and arrayPart becomes "[,]", or "(,)" for Visual Basic source.
            int innermostBraceIndex = 0;
            int rank = 1;
            for (int charIndex = 1; charIndex < initializer.Length; charIndex++)
			{
				if (!char.IsWhiteSpace(initializer[charIndex]))
				{
					if (initializer[charIndex] != '{')
						break;
					
					innermostBraceIndex = charIndex;
					
					rank++;
				}
			}
			// Only the first row's contents are read, and an empty initializer skips typing
			// entirely, leaving the later lookups to try.
			string contents = BracketHelper.GetBracketContents(initializer, innermostBraceIndex, BracketType.Curly).Trim();
			if (contents.Length > 0)
			{
                string[] elements = CodeStringHelper.SplitOutsideBrackets(contents, ',');
				string firstElement = elements[0].Trim();

				// an anonymous type declaration has the syntax of "new With { Type1 member1, Type2 member2, ...}" or it has an object initializer "new With { .member1 = value1, .member2 = value2, ...}"
				if (ConversionSettings.SourceLanguage != CodeLanguage.VisualBasicCode || !StringHelper.StartsWith(firstElement, "new With"))
				{
					// Only the first element is typed. An unresolved first element makes the array
					// an object array.
					string elementTypeName, elementGenericPart, elementArrayPart;
					if (TryGetExpressionType(firstElement, true, out elementTypeName, out elementGenericPart, out elementArrayPart))
					{
						typeName = elementTypeName;
						genericPart = elementGenericPart;

						// When the initializer is indexed, arrayPart stays empty, so even an
						// element that is itself an array is reported without its array part.
						if (!isIndexed)
							arrayPart = elementArrayPart;
					}
					else
					{
						typeName = GetTypeKeyword(PrimitiveType.Object);
					}

					if (!isIndexed)
					{
						if (ConversionSettings.SourceLanguage == CodeLanguage.VisualBasicCode)
							arrayPart = arrayPart + "(" + CodeStringHelper.RepeatString(rank - 1, ",") + ")";
						else
							arrayPart = arrayPart + "[" + CodeStringHelper.RepeatString(rank - 1, ",") + "]";
					}

					return true;
				}
			}
		}
		// Handles a call such as "q.ToList()" whose target is an identifier path. ToDictionary,
		// ToList and ToArray results are given object elements in the target language's generic or
		// array syntax, because element types are not inferred here.
		if (StringHelper.IndexOfChar(expression, '.') > -1 && expression[expression.Length - 1] == ')')
		{
            int openIndex = BracketHelper.FindOpeningBracket(expression, expression.Length - 1, BracketType.Round);
			if (openIndex > -1)
			{
                string callTarget = expression.Substring(0, openIndex).Trim();
				if (IdentifierHelper.IsIdentifier(callTarget) || TypeNameHelper.GetExpressionBefore(expression, openIndex).Trim() == callTarget)
				{
					if (StringHelper.EndsWith(callTarget, ".ToDictionary"))
					{
						typeName = "Dictionary";
						if (ConversionSettings.TargetLanguage == CodeLanguage.CSharpCode)
							genericPart = "<object, object>";
						else if (ConversionSettings.TargetLanguage == CodeLanguage.VisualBasicCode)
							genericPart = "(Of Object, Object)";
						else
							genericPart = "<Object, Object>";

						return true;
					}
					else if (StringHelper.EndsWith(callTarget, ".ToList"))
					{
						typeName = "List";
						if (ConversionSettings.TargetLanguage == CodeLanguage.CSharpCode)
							genericPart = "<object>";
						else if (ConversionSettings.TargetLanguage == CodeLanguage.VisualBasicCode)
							genericPart = "(Of Object)";
						else
							genericPart = "<Object>";

						return true;
					}
					else if (StringHelper.EndsWith(callTarget, ".ToArray"))
					{
						typeName = GetTypeKeyword(PrimitiveType.Object);
						if (ConversionSettings.TargetLanguage == CodeLanguage.VisualBasicCode)
							arrayPart = "()";
						else
							arrayPart = "[]";

						return true;
					}
				}
			}
		}
		// A trailing ".argvalue" is stripped through ArgValueHelper before the variable and member
		// lookups.
		if (StringHelper.IndexOfChar(expression, '.') > -1 && StringHelper.EndsWith(expression, ".argvalue"))
			expression = ArgValueHelper.StripArgValue(expression);
		// Declared variables are consulted before TypeResolver, so a local declaration wins over a
		// resolved member for the same text.
		if (DeclaredVariables.TryGetExpressionType(expression, out typeName, out genericPart, out arrayPart))
			return true;
		if (resolveMembers && TypeResolver.TryGetExpressionType(expression, out typeName, out genericPart, out arrayPart))
			return true;
        // As a last resort, a lone operand that had a sign, a '~', "++" or "--", and that nothing
        // else identifies, is taken to be int.
        if (isPlainOperand)
		{
			if (hasUnaryPrefix || hasIncrementSuffix)
			{
                typeName = GetTypeKeyword(PrimitiveType.Int);
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Answers whether an integer source can be assigned to the target without a cast. Only the
	/// integer sources listed under each target need a cast: an Int target rejects Long,
	/// UnsignedInt and UnsignedLong, and a Long target rejects only UnsignedLong. Any other target,
	/// and any non-integer source such as Double, gives true.
	/// </summary>
	internal static bool CanAssignWithoutCast(PrimitiveType sourceType, PrimitiveType targetType)
	{
        if (targetType == PrimitiveType.SByte)
		{
            PrimitiveType source = sourceType;
            switch (source)
            {
                case PrimitiveType.Int:
                case PrimitiveType.Long:
                case PrimitiveType.Short:
                case PrimitiveType.Byte:
                case PrimitiveType.UnsignedInt:
                case PrimitiveType.UnsignedLong:
                case PrimitiveType.UnsignedShort:
                    return false;
            }
		}
		else if (targetType == PrimitiveType.Byte)
		{
            PrimitiveType source = sourceType;
            switch (source)
            {
                case PrimitiveType.Byte:
                    break;
                case PrimitiveType.Int:
                case PrimitiveType.Long:
                case PrimitiveType.Short:
                case PrimitiveType.SByte:
                case PrimitiveType.UnsignedInt:
                case PrimitiveType.UnsignedLong:
                case PrimitiveType.UnsignedShort:
                    return false;
            }
		}
		else if (targetType == PrimitiveType.Short)
		{
            PrimitiveType source = sourceType;
            switch (source)
            {
                case PrimitiveType.Int:
                case PrimitiveType.Long:
                case PrimitiveType.UnsignedInt:
                case PrimitiveType.UnsignedLong:
                case PrimitiveType.UnsignedShort:
                    return false;
            }
		}
		else if (targetType == PrimitiveType.UnsignedShort)
		{
            PrimitiveType source = sourceType;
            switch (source)
            {
                case PrimitiveType.Int:
                case PrimitiveType.Long:
                case PrimitiveType.Short:
                case PrimitiveType.UnsignedInt:
                case PrimitiveType.UnsignedLong:
                    return false;
            }
		}
		else if (targetType == PrimitiveType.Int)
		{
            PrimitiveType source = sourceType;
            switch (source)
            {
                case PrimitiveType.Long:
                case PrimitiveType.UnsignedInt:
                case PrimitiveType.UnsignedLong:
                    return false;
            }
		}
		else if (targetType == PrimitiveType.UnsignedInt)
		{
            PrimitiveType source = sourceType;
            switch (source)
            {
                case PrimitiveType.Int:
                case PrimitiveType.Long:
                case PrimitiveType.UnsignedLong:
                    return false;
            }
		}
		else if (targetType == PrimitiveType.Long)
		{
            PrimitiveType source = sourceType;
			if (source == PrimitiveType.UnsignedLong)
				return false;
		}
		return true;
	}

	/// <summary>
	/// Splits "new T&lt;...&gt;[...]" into its parts. The type name is the leading qualified name
	/// after the first space; it is located again in the text to find what follows it. "new
	/// List&lt;int&gt;[3]" gives genericPart "&lt;int&gt;" and arrayPart "[]", since only bracket
	/// and comma characters of the dimensions are kept. "new int[2, 3]" gives "[,]". An early
	/// return keeps whatever parts were found so far.
	/// </summary>
	private static void ParseNewExpression(string expression, out string typeName, out string genericPart, out string arrayPart)
	{
		genericPart = "";
		arrayPart = "";
        int spaceIndex = StringHelper.IndexOfChar(expression, ' ');
		typeName = IdentifierHelper.GetLeadingQualifiedName(expression.Substring(spaceIndex + 1));
        int typeNameIndex = StringHelper.IndexOfString(expression, typeName, spaceIndex);
        int typeNameEnd = typeNameIndex + typeName.Length;
        int suffixStart = typeNameEnd;
		if (typeNameEnd < expression.Length)
		{
            char nextChar = CodeStringHelper.NextNonSpaceChar(expression, typeNameEnd);
			if (nextChar == '<')
			{
                int openAngle = StringHelper.IndexOfChar(expression, '<', typeNameEnd);
                int closeAngle = BracketHelper.FindClosingAngle(expression, openAngle);
				if (closeAngle == -1)
					return;
				genericPart = expression.Substring(openAngle, 1 + closeAngle - openAngle);
				if (closeAngle + 1 == expression.Length)
					return;
				suffixStart = closeAngle + 1;
				nextChar = CodeStringHelper.NextNonSpaceChar(expression, suffixStart);
			}
			if (nextChar == '[')
			{
                int openSquare = StringHelper.IndexOfChar(expression, '[', suffixStart);
                int closeSquare = BracketHelper.FindClosingBracketOrEnd(expression, openSquare, BracketType.Square);
				if (closeSquare > -1)
				{
					// An array creation with an initializer that is followed by '[' is being
					// indexed, as in "new int[] {1, 2}[0]". In that case arrayPart stays empty and
					// only the element type is reported.
					if (closeSquare + 1 < expression.Length && CodeStringHelper.NextNonSpaceChar(expression, closeSquare + 1) == '{')
					{
                        int openBrace = StringHelper.IndexOfChar(expression, '{', closeSquare + 1);
                        int closeBrace = BracketHelper.FindClosingBracket(expression, openBrace, BracketType.Curly);
						if (closeBrace == -1)
							return;
						if (CodeStringHelper.NextNonSpaceChar(expression, closeBrace + 1) == '[')
							return;
					}
                    string dimensions = expression.Substring(openSquare, 1 + closeSquare - openSquare);
					arrayPart = CodeStringHelper.KeepOnlyChars(dimensions, "[" + "]" + ",");
				}
			}
		}
	}

	/// <summary>
	/// Types conversion calls, parse calls and casts by their spelling alone, after dropping a
	/// leading "System.". Convert.ToX calls, Java parseX calls and .NET Parse calls count only when
	/// the call's closing parenthesis is the last character, so "Convert.ToInt32(s).ToString()" is
	/// refused. Casts are examined last.
	/// </summary>
	private static bool TryGetConversionCallType(string expression, out string typeName, out string genericPart, out string arrayPart)
	{
		typeName = "";
		genericPart = "";
		arrayPart = "";
		if (StringHelper.IndexOfChar(expression, '(') == -1)
			return false;
		if (StringHelper.IndexOfChar(expression, '.') > -1 && StringHelper.StartsWith(expression, "System."))
			expression = expression.Substring("System.".Length);
		if (StringHelper.IndexOfChar(expression, '.') > -1 && StringHelper.StartsWith(expression, "Convert.To"))
		{
            // The method name is the identifier after the first dot. A name missing from the
            // switch leaves typeName empty, and the method continues with the parse checks.
            int dotIndex = StringHelper.IndexOfChar(expression, '.');
            string methodName = IdentifierHelper.GetLeadingIdentifier(expression.Substring(dotIndex + 1));
			switch (methodName)
			{
				case "ToString":
                    typeName = GetTypeKeyword(PrimitiveType.String);
					break;
				case "ToBoolean":
                    typeName = GetTypeKeyword(PrimitiveType.Boolean);
					break;
				case "ToDouble":
                    typeName = GetTypeKeyword(PrimitiveType.Double);
					break;
				case "ToSingle":
                    typeName = GetTypeKeyword(PrimitiveType.Float);
					break;
				case "ToChar":
                    typeName = GetTypeKeyword(PrimitiveType.Char);
					break;
				case "ToDateTime":
                    typeName = GetTypeKeyword(PrimitiveType.Date);
					break;
				case "ToDecimal":
                    typeName = GetTypeKeyword(PrimitiveType.Decimal);
					break;
				case "ToInt32":
                    typeName = GetTypeKeyword(PrimitiveType.Int);
					break;
				case "ToInt16":
                    typeName = GetTypeKeyword(PrimitiveType.Short);
					break;
				case "ToInt64":
                    typeName = GetTypeKeyword(PrimitiveType.Long);
					break;
				case "ToByte":
                    typeName = GetTypeKeyword(PrimitiveType.Byte);
					break;
				case "ToSByte":
                    typeName = GetTypeKeyword(PrimitiveType.SByte);
					break;
				case "ToUInt32":
                    typeName = GetTypeKeyword(PrimitiveType.UnsignedInt);
					break;
				case "ToUInt16":
                    typeName = GetTypeKeyword(PrimitiveType.UnsignedShort);
					break;
				case "ToUInt64":
                    typeName = GetTypeKeyword(PrimitiveType.UnsignedLong);
					break;
			}
			if (typeName.Length > 0)
			{
                int openIndex = StringHelper.IndexOfChar(expression, '(');
				if (openIndex == -1)
					return false;
                int closeIndex = BracketHelper.FindClosingBracket(expression, openIndex, BracketType.Round);
				if (closeIndex != expression.Length - 1)
					return false;
				return true;
			}
		}
		// Java parse methods are matched on the full "Type.parseType(" prefix, so a mismatched
		// pair such as "Integer.parseLong(" matches none of them.
		if (StringHelper.IndexOfChar(expression, '.') > -1 && StringHelper.IndexOfString(expression, ".parse") > -1)
		{
			if (StringHelper.StartsWith(expression, "Boolean.parseBoolean("))
			{
                typeName = GetTypeKeyword(PrimitiveType.Boolean);
			}
			else if (StringHelper.StartsWith(expression, "Double.parseDouble("))
			{
                typeName = GetTypeKeyword(PrimitiveType.Double);
			}
			else if (StringHelper.StartsWith(expression, "Float.parseFloat("))
			{
                typeName = GetTypeKeyword(PrimitiveType.Float);
			}
			else if (StringHelper.StartsWith(expression, "Integer.parseInt("))
			{
                typeName = GetTypeKeyword(PrimitiveType.Int);
			}
			else if (StringHelper.StartsWith(expression, "Short.parseShort("))
			{
                typeName = GetTypeKeyword(PrimitiveType.Short);
			}
			else if (StringHelper.StartsWith(expression, "Long.parseLong("))
			{
                typeName = GetTypeKeyword(PrimitiveType.Long);
			}
			else if (StringHelper.StartsWith(expression, "UInteger.parseUInt("))
			{
                typeName = GetTypeKeyword(PrimitiveType.UnsignedInt);
			}
			else if (StringHelper.StartsWith(expression, "UShort.parseUShort("))
			{
                typeName = GetTypeKeyword(PrimitiveType.UnsignedShort);
			}
			else if (StringHelper.StartsWith(expression, "ULong.parseULong("))
			{
                typeName = GetTypeKeyword(PrimitiveType.UnsignedLong);
			}
			else if (StringHelper.StartsWith(expression, "Byte.parseByte("))
			{
                typeName = GetTypeKeyword(PrimitiveType.Byte);
			}
			else if (StringHelper.StartsWith(expression, "SByte.parseSByte("))
			{
                typeName = GetTypeKeyword(PrimitiveType.SByte);
			}

			if (typeName.Length > 0)
			{
                int openIndex = StringHelper.IndexOfChar(expression, '(');
				if (openIndex == -1)
					return false;
                int closeIndex = BracketHelper.FindClosingBracket(expression, openIndex, BracketType.Round);
				if (closeIndex != expression.Length - 1)
					return false;
				return true;
			}
		}
		// Handles .NET and Visual Basic Parse calls written with either the keyword or the class
		// name as receiver.
		if (StringHelper.IndexOfChar(expression, '.') > -1 && StringHelper.IndexOfString(expression, ".Parse") > -1)
		{
			if (StringHelper.StartsWith(expression, "bool.Parse(") || StringHelper.StartsWith(expression, "Boolean.Parse("))
			{
                typeName = GetTypeKeyword(PrimitiveType.Boolean);
			}
			else if (StringHelper.StartsWith(expression, "double.Parse(") || StringHelper.StartsWith(expression, "Double.Parse("))
			{
                typeName = GetTypeKeyword(PrimitiveType.Double);
			}
			else if (StringHelper.StartsWith(expression, "float.Parse(") || StringHelper.StartsWith(expression, "Single.Parse("))
			{
                typeName = GetTypeKeyword(PrimitiveType.Float);
			}
			else if (StringHelper.StartsWith(expression, "char.Parse(") || StringHelper.StartsWith(expression, "Char.Parse("))
			{
                typeName = GetTypeKeyword(PrimitiveType.Char);
			}
			else if (StringHelper.StartsWith(expression, "Date.Parse(") || StringHelper.StartsWith(expression, "DateTime.Parse("))
			{
                typeName = GetTypeKeyword(PrimitiveType.Date);
			}
			else if (StringHelper.StartsWith(expression, "decimal.Parse(") || StringHelper.StartsWith(expression, "Decimal.Parse("))
			{
                typeName = GetTypeKeyword(PrimitiveType.Decimal);
			}
			else if (StringHelper.StartsWith(expression, "int.Parse(") || StringHelper.StartsWith(expression, "Integer.Parse(") || StringHelper.StartsWith(expression, "Int32.Parse("))
			{
                typeName = GetTypeKeyword(PrimitiveType.Int);
			}
			else if (StringHelper.StartsWith(expression, "short.Parse(") || StringHelper.StartsWith(expression, "Short.Parse(") || StringHelper.StartsWith(expression, "Int16.Parse("))
			{
                typeName = GetTypeKeyword(PrimitiveType.Short);
			}
			else if (StringHelper.StartsWith(expression, "long.Parse(") || StringHelper.StartsWith(expression, "Long.Parse(") || StringHelper.StartsWith(expression, "Int64.Parse("))
			{
                typeName = GetTypeKeyword(PrimitiveType.Long);
			}
			else if (StringHelper.StartsWith(expression, "byte.Parse(") || StringHelper.StartsWith(expression, "Byte.Parse("))
			{
                typeName = GetTypeKeyword(PrimitiveType.Byte);
			}
			else if (StringHelper.StartsWith(expression, "sbyte.Parse(") || StringHelper.StartsWith(expression, "SByte.Parse("))
			{
                typeName = GetTypeKeyword(PrimitiveType.SByte);
			}
			else if (StringHelper.StartsWith(expression, "uint.Parse(") || StringHelper.StartsWith(expression, "UInteger.Parse(") || StringHelper.StartsWith(expression, "UInt32.Parse("))
			{
                typeName = GetTypeKeyword(PrimitiveType.UnsignedInt);
			}
			else if (StringHelper.StartsWith(expression, "ushort.Parse(") || StringHelper.StartsWith(expression, "UShort.Parse(") || StringHelper.StartsWith(expression, "UInt16.Parse("))
			{
                typeName = GetTypeKeyword(PrimitiveType.UnsignedShort);
			}
			else if (StringHelper.StartsWith(expression, "ulong.Parse(") || StringHelper.StartsWith(expression, "ULong.Parse(") || StringHelper.StartsWith(expression, "UInt64.Parse("))
			{
                typeName = GetTypeKeyword(PrimitiveType.UnsignedLong);
			}

			if (typeName.Length > 0)
			{
                int openIndex = StringHelper.IndexOfChar(expression, '(');
				if (openIndex == -1)
					return false;
                int closeIndex = BracketHelper.FindClosingBracket(expression, openIndex, BracketType.Round);
				if (closeIndex != expression.Length - 1)
					return false;
				return true;
			}
		}
		// Handles a cast "(T)x". The parentheses must close before the end, otherwise the text is
		// only parenthesised. T is cut back past trailing array brackets and generic arguments to
		// a base name that must be an identifier. The operand must be one leading operand:
		// "(int)x" gives int, while "(int)x + y" is refused because the leading operand does not
		// span the rest.
		if (expression[0] == '(')
		{
            int castClose = BracketHelper.FindClosingBracket(expression, 0, BracketType.Round);
			if (castClose == -1)
				return false;
			if (castClose == expression.Length - 1)
				return false;
            string castType = BracketHelper.GetBracketContents(expression, 0, castClose).Trim();
			if (castType.Length > 0)
			{
                string withoutArray;
				if (castType[castType.Length - 1] == ']')
				{
                    int arrayOpen = BracketHelper.FindOpeningBracket(castType, castType.Length - 1, BracketType.Square);
					withoutArray = castType.Substring(0, arrayOpen).TrimEnd();
				}
				else
					withoutArray = castType;
				if (withoutArray.Length > 0)
				{
                    string baseTypeName;
					if (withoutArray[withoutArray.Length - 1] == '>')
					{
                        int genericOpen = BracketHelper.FindOpeningBracket(withoutArray, withoutArray.Length - 1, BracketType.Angle);
						baseTypeName = withoutArray.Substring(0, genericOpen).TrimEnd();
					}
					else
						baseTypeName = withoutArray;
					if (IdentifierHelper.IsIdentifier(baseTypeName))
					{
                        string castOperand = expression.Substring(castClose + 1).Trim();
                        if (castOperand != TypeNameHelper.GetLeadingOperand(castOperand, -1).Trim())
							return false;
						// SplitTypeName fills all three parts, so a cast to a generic array type
						// reports its generic and array parts as well.
						TypeNameHelper.SplitTypeName(castType, out typeName, out genericPart, out arrayPart);
						return true;
					}
				}
			}
		}
		return false;
	}
	/// <summary>
	/// Qualifies a type name. A name already beginning with "System." passes through. Otherwise a
	/// TypeAliases match gives its full name, then local types are checked, then referenced types,
	/// each lookup using the generic parameter count. An unknown name comes back unchanged. Because
	/// local types are checked first, they shadow referenced types with the same name and arity.
	/// </summary>
	internal static string GetFullTypeName(string typeName, int genericParameterCount)
	{
		if (StringHelper.IndexOfChar(typeName, '.') > -1 && StringHelper.StartsWith(typeName, "System."))
			return typeName;

        TypeAlias alias;

        bool isAlias = TypeAliases.TryGetAlias(typeName, out alias);

		if (isAlias)
			return 	alias.FullName;

        string qualifiedName = TypeResolver.LocalTypes.GetQualifiedName(typeName, genericParameterCount);
		if (qualifiedName.Length > 0)
			return qualifiedName;
		qualifiedName = TypeResolver.ReferencedTypes.GetQualifiedName(typeName, genericParameterCount);
		if (qualifiedName.Length > 0)
			return qualifiedName;
		return typeName;
	}
}
