/*
 * Rewrites .NET date and comparison expressions on a named target inside a code string into Java
 * forms. The assignment method tries equality rewrites first, then relational comparisons, and
 * only then maps date methods and properties after the target. For C# sources these become
 * java.time style calls such as plusDays or getYear(); otherwise they become datePart calls on the
 * date helper class. The code and both indexes are passed by ref: assignmentIndex marks where the
 * target starts and nextTokenIndex marks the position just after it. The equality routine moves
 * both indexes whenever it inserts text, so callers keep pointing at the same target.
 */
using System;

internal static partial class DotNetToJavaMethodSupport
{
	/// <summary>
	/// Each stage returns as soon as one rewrite succeeds, so a date operand is rewritten at most
	/// once per call.
	/// </summary>
	internal static void DotNetToJavaDateHelperMethodSupportAssignment(ref string code, string target, ref int assignmentIndex, ref int nextTokenIndex)
	{
		// Equality runs first because it can rewrite the target and shift both indexes, which the
		// later stages rely on.
		if (DotNetToJavaMethodSupport.DotNetToJavaDateSpecialCasesEqualityTests(ref code, target, DataType.Date, ref assignmentIndex, ref nextTokenIndex))
		{
			return;
		}
		// The comparison routine receives the indexes by value, so any spacing it inserts is not
		// reflected back into assignmentIndex or nextTokenIndex here.
		if (DotNetToJavaMethodSupport.DotNetToJavaDateComparisonTests(ref code, target, DataType.Date, assignmentIndex, nextTokenIndex))
		{
			return;
		}

		// When the target ends the code, no member follows it and nothing further is rewritten.
		if (nextTokenIndex < code.Length)
		{
			// Each successful method rename hands the rest of the call to the general
			// instance-method support as a System.DateTime member, then stops.
			if (ConversionOptions.IsCSharpCode)
			{
				if (MemberReplacer.ReplaceMethod(ref code, nextTokenIndex, "AddDays", "plusDays", 1))
				{
					DotNetClassInstanceMethodSupportAssignment(ref code, "System.DateTime", ref assignmentIndex, nextTokenIndex);
					return;
				}
				if (MemberReplacer.ReplaceMethod(ref code, nextTokenIndex, "AddHours", "plusHours", 1))
				{
					DotNetClassInstanceMethodSupportAssignment(ref code, "System.DateTime", ref assignmentIndex, nextTokenIndex);
					return;
				}
				if (MemberReplacer.ReplaceMethod(ref code, nextTokenIndex, "AddMinutes", "plusMinutes", 1))
				{
					DotNetClassInstanceMethodSupportAssignment(ref code, "System.DateTime", ref assignmentIndex, nextTokenIndex);
					return;
				}
				if (MemberReplacer.ReplaceMethod(ref code, nextTokenIndex, "AddMonths", "plusMonths", 1))
				{
					DotNetClassInstanceMethodSupportAssignment(ref code, "System.DateTime", ref assignmentIndex, nextTokenIndex);
					return;
				}
				if (MemberReplacer.ReplaceMethod(ref code, nextTokenIndex, "AddSeconds", "plusSeconds", 1))
				{
					DotNetClassInstanceMethodSupportAssignment(ref code, "System.DateTime", ref assignmentIndex, nextTokenIndex);
					return;
				}
				if (MemberReplacer.ReplaceMethod(ref code, nextTokenIndex, "AddYears", "plusYears", 1))
				{
					DotNetClassInstanceMethodSupportAssignment(ref code, "System.DateTime", ref assignmentIndex, nextTokenIndex);
					return;
				}
			}

			// ".DayOfWeek" and ".DayOfYear" must be tested before ".Day", because a StartsWith on
			// ".Day" would also match them. For non-C# code, DayOfWeek has no mapping and is left
			// unchanged.
			if (StringFunctions.StartsWith(code.Substring(nextTokenIndex), ".DayOfWeek"))
			{
				if (ConversionOptions.IsCSharpCode)
				{
					if (MemberReplacer.ReplaceProperty(ref code, nextTokenIndex, "DayOfWeek", "getDayOfWeek()"))
					{
						return;
					}
				}
			}
			else if (StringFunctions.StartsWith(code.Substring(nextTokenIndex), ".DayOfYear"))
			{
				if (ConversionOptions.IsCSharpCode)
				{
					if (MemberReplacer.ReplaceProperty(ref code, nextTokenIndex, "DayOfYear", "getDayOfYear()"))
					{
						return;
					}
				}
				else
				{
					// Despite its name, lengthOfOriginalValue is the end index of the property
					// name. For example, "x = d.DayOfYear" with target "d" has assignmentIndex 4
					// and nextTokenIndex 5, giving 5+9=14 and a count of 1+14-4=11. That count
					// covers exactly "d.DayOfYear", which is replaced by the helper's datePart
					// call on d.
					int lengthOfOriginalValue = nextTokenIndex + "DayOfYear".Length;
					CodeEditing.Replace(ref code, assignmentIndex, 1 + lengthOfOriginalValue - assignmentIndex, JavaTargetHelperClasses.DotNetToJavaDateHelperClassNamePackageQualified + ".datePart(java.util.Calendar.DAY_OF_YEAR, " + target + ")");
				}
			}
			else if (StringFunctions.StartsWith(code.Substring(nextTokenIndex), ".Day"))
			{
				if (ConversionOptions.IsCSharpCode)
				{
					if (MemberReplacer.ReplaceProperty(ref code, nextTokenIndex, "Day", "getDayOfMonth()"))
					{
						return;
					}
				}
				else
				{
					// The same span arithmetic applies. For "x = d.Day", 5+3=8 and 1+8-4=5 cover
					// "d.Day".
					int lengthOfOriginalValue = nextTokenIndex + "Day".Length;
					CodeEditing.Replace(ref code, assignmentIndex, 1 + lengthOfOriginalValue - assignmentIndex, JavaTargetHelperClasses.DotNetToJavaDateHelperClassNamePackageQualified + ".datePart(java.util.Calendar.DAY_OF_MONTH, " + target + ")");
				}
			}
			else if (StringFunctions.StartsWith(code.Substring(nextTokenIndex), ".Hour"))
			{
				if (ConversionOptions.IsCSharpCode)
				{
					if (MemberReplacer.ReplaceProperty(ref code, nextTokenIndex, "Hour", "getHour()"))
					{
						return;
					}
				}
				else
				{
					int lengthOfOriginalValue = nextTokenIndex + "Hour".Length;
					CodeEditing.Replace(ref code, assignmentIndex, 1 + lengthOfOriginalValue - assignmentIndex, JavaTargetHelperClasses.DotNetToJavaDateHelperClassNamePackageQualified + ".datePart(java.util.Calendar.HOUR_OF_DAY, " + target + ")");
				}
			}
			else if (StringFunctions.StartsWith(code.Substring(nextTokenIndex), ".Millisecond"))
			{
				// For C# code, Millisecond returns without any edit.
				if (ConversionOptions.IsCSharpCode)
				{
					return;
				}
				else
				{
					int lengthOfOriginalValue = nextTokenIndex + "Millisecond".Length;
					CodeEditing.Replace(ref code, assignmentIndex, 1 + lengthOfOriginalValue - assignmentIndex, JavaTargetHelperClasses.DotNetToJavaDateHelperClassNamePackageQualified + ".datePart(java.util.Calendar.MILLISECOND, " + target + ")");
				}
			}
			else if (StringFunctions.StartsWith(code.Substring(nextTokenIndex), ".Minute"))
			{
				if (ConversionOptions.IsCSharpCode)
				{
					if (MemberReplacer.ReplaceProperty(ref code, nextTokenIndex, "Minute", "getMinute()"))
					{
						return;
					}
				}
				else
				{
					int lengthOfOriginalValue = nextTokenIndex + "Minute".Length;
					CodeEditing.Replace(ref code, assignmentIndex, 1 + lengthOfOriginalValue - assignmentIndex, JavaTargetHelperClasses.DotNetToJavaDateHelperClassNamePackageQualified + ".datePart(java.util.Calendar.MINUTE, " + target + ")");
				}
			}
			else if (StringFunctions.StartsWith(code.Substring(nextTokenIndex), ".Month"))
			{
				if (ConversionOptions.IsCSharpCode)
				{
					if (MemberReplacer.ReplaceProperty(ref code, nextTokenIndex, "Month", "getMonthValue()"))
					{
						return;
					}
				}
				else
				{
					int lengthOfOriginalValue = nextTokenIndex + "Month".Length;
					CodeEditing.Replace(ref code, assignmentIndex, 1 + lengthOfOriginalValue - assignmentIndex, JavaTargetHelperClasses.DotNetToJavaDateHelperClassNamePackageQualified + ".datePart(java.util.Calendar.MONTH, " + target + ")");
				}
			}
			else if (StringFunctions.StartsWith(code.Substring(nextTokenIndex), ".Second"))
			{
				if (ConversionOptions.IsCSharpCode)
				{
					if (MemberReplacer.ReplaceProperty(ref code, nextTokenIndex, "Second", "getSecond()"))
					{
						return;
					}
				}
				else
				{
					int lengthOfOriginalValue = nextTokenIndex + "Second".Length;
					CodeEditing.Replace(ref code, assignmentIndex, 1 + lengthOfOriginalValue - assignmentIndex, JavaTargetHelperClasses.DotNetToJavaDateHelperClassNamePackageQualified + ".datePart(java.util.Calendar.SECOND, " + target + ")");
				}
			}
			else if (StringFunctions.StartsWith(code.Substring(nextTokenIndex), ".Year"))
			{
				if (ConversionOptions.IsCSharpCode)
				{
					if (MemberReplacer.ReplaceProperty(ref code, nextTokenIndex, "Year", "getYear()"))
					{
						return;
					}
				}
				else
				{
					int lengthOfOriginalValue = nextTokenIndex + "Year".Length;
					CodeEditing.Replace(ref code, assignmentIndex, 1 + lengthOfOriginalValue - assignmentIndex, JavaTargetHelperClasses.DotNetToJavaDateHelperClassNamePackageQualified + ".datePart(java.util.Calendar.YEAR, " + target + ")");
				}
			}
			else if (StringFunctions.StartsWith(code.Substring(nextTokenIndex), ".Ticks"))
			{
				// Ticks is renamed in both modes, and only the member is replaced, so the target
				// text stays in place.
				CodeEditing.Replace(ref code, nextTokenIndex, ".Ticks".Length, ".getTime()");
			}
		}
	}

	/// <summary>
	/// DataType.None skips the string and decimal branches, so only equals and compareTo forms can
	/// result. The comparison result is ignored because nothing follows it.
	/// </summary>
	internal static void DotNetToJavaDateHelperMethodCreationSupportFollowingEqualityComparsion(ref string code, string target, ref int assignmentIndex, ref int nextTokenIndex)
	{
		if (DotNetToJavaMethodSupport.DotNetToJavaDateSpecialCasesEqualityTests(ref code, target, DataType.None, ref assignmentIndex, ref nextTokenIndex))
		{
			return;
		}
		DotNetToJavaMethodSupport.DotNetToJavaDateComparisonTests(ref code, target, DataType.None, assignmentIndex, nextTokenIndex);
	}

	/// <summary>
	/// Handles two layouts: a ==/!= operator after the target (forward), or one before it
	/// (prepended). Returns true only when code was rewritten.
	/// </summary>
	internal static bool DotNetToJavaDateSpecialCasesEqualityTests(ref string code, string target, DataType targetType, ref int assignmentIndex, ref int nextTokenIndex)
	{
		if (nextTokenIndex < code.Length)
		{
			// Any ')' in the text before the target disables the forward rewrite.
			if (StringFunctions.Contains(code.Substring(0, assignmentIndex), ')'))
			{
				return false;
			}
			// TrimStart with an empty array trims whitespace, so "a  == b" still counts as an
			// equality.
			bool handleEquals = StringFunctions.StartsWith(code.Substring(nextTokenIndex).TrimStart(new char[0]), "==");
			bool handleNotEquals;
			if(handleEquals)
			{
				handleNotEquals = false;
			}
			else
			{
				handleNotEquals = StringFunctions.StartsWith(code.Substring(nextTokenIndex).TrimStart(new char[0]), "!=");
			}
			if (handleEquals || handleNotEquals)
			{
				if (assignmentIndex > 0)
				{
					// When the character before the target is in _m1, the expression is left
					// untouched.
					char argCharPreceding = CodeEditing.GetCharBefore(code, assignmentIndex - 1);
					if (DotNetToJavaMethodSupport._m1.Contains(argCharPreceding))
					{
						return false;
					}
				}

				int tokenIndex;
				if (handleEquals)
				{
					tokenIndex = StringFunctions.IndexOf(code, "==", nextTokenIndex);
				}
				else
				{
					tokenIndex = StringFunctions.IndexOf(code, "!=", nextTokenIndex);
				}

				// Reading starts at the operator's second character, and the right operand is
				// trimmed. A comparison with the null literal stays as a plain ==/!= test.
				string stringToHandle = ExpressionParser.GetCodeAfter(code, tokenIndex + 1, ExpressionStopOptions.None).Trim();
				if (stringToHandle == "null")
				{
					return false;
				}
				// The operand's end is found by searching for its text from the operator onward.
				int endIndexOfString = StringFunctions.IndexOf(code, stringToHandle, tokenIndex) + stringToHandle.Length;
				int comparisonStart = assignmentIndex;

				// The whole span from the target to the operand end is replaced. For example, "a
				// == b" becomes "<string helper>.stringsEqual(a, b)". The indexes are then
				// re-found on "a" inside the call.
				if (targetType == DataType.String && CompilerSettings.CompilerToUse != CodeLanguage.CPlusCode && ConversionOptions.DefaultUseStringHelper)
				{
					string replacement = JavaTargetHelperClasses.DotNetToJavaStringHelperClassNamePackageQualified + ".stringsEqual(" + target + ", " + stringToHandle + ")";
					CodeEditing.Replace(ref code, assignmentIndex, endIndexOfString - assignmentIndex, replacement);
					HelperClasses.UpdateHelperClassesIfApplicable(HelperClassType.DotNetToJavaStringHelper);
					assignmentIndex = CodeEditing.GetCodeStartIndex(code, target, assignmentIndex, false, true);
					nextTokenIndex = assignmentIndex + target.Length;
				}
				else if (targetType == DataType.Decimal)
				{
					// Decimals keep the operator inside the test. For example, "m != n" becomes
					// "m.compareTo(n) != 0", so no "!" prefix is added later.
					string replacement;
					if (handleNotEquals)
					{
						replacement = ".compareTo(" + stringToHandle + ") != 0";
					}
					else
					{
						replacement = ".compareTo(" + stringToHandle + ") == 0";
					}
					CodeEditing.Replace(ref code, nextTokenIndex, endIndexOfString - nextTokenIndex, replacement);
				}
				else
				{
					// Only the text after the target is replaced, so "a == b" becomes
					// "a.equals(b)" and the indexes stay valid.
					string replacement = ".equals(" + stringToHandle + ")";
					CodeEditing.Replace(ref code, nextTokenIndex, endIndexOfString - nextTokenIndex, replacement);
				}

				// For !=, "! " is inserted at the original start, and both indexes shift by 2. If
				// a non-space character such as '(' precedes that position, an extra space is
				// added, giving "( ! a.equals(b)".
				if (handleNotEquals && targetType != DataType.Decimal)
				{
					code = code.Insert(comparisonStart, "! ");
					assignmentIndex = assignmentIndex + "! ".Length;
					nextTokenIndex = nextTokenIndex + "! ".Length;
					if (comparisonStart > 0 && code[comparisonStart - 1] != ' ')
					{
						code = code.Insert(comparisonStart, " ");
						assignmentIndex = assignmentIndex + 1;
						nextTokenIndex = nextTokenIndex + 1;
					}
				}
				return true;
			}
		}

		// This second phase handles an operator placed before the target. '\0' stands in for a
		// target at the very end of the code.
		char charFollowing;
		if (nextTokenIndex == code.Length)
		{
			charFollowing = '\0';
		}
		else
		{
			charFollowing = CodeEditing.GetCharAt(code, nextTokenIndex);
		}
		// A target followed by '.', '(', '[' or '+' belongs to a larger expression and is not
		// treated as a plain operand.
		if (charFollowing == '.' || charFollowing == '(' || charFollowing == '[' || charFollowing == '+')
		{
			return false;
		}

		bool prependedHandleEquals = false;
		bool prependedHandleNotEquals = false;
		// Trailing whitespace is trimmed, so "b == a" and "b ==a" both match.
		if (StringFunctions.EndsWith(code.Substring(0, assignmentIndex).TrimEnd(new char[0]), "=="))
		{
			prependedHandleEquals = true;
		}
		else if (StringFunctions.EndsWith(code.Substring(0, assignmentIndex).TrimEnd(new char[0]), "!="))
		{
			prependedHandleNotEquals = true;
		}
		if (prependedHandleEquals || prependedHandleNotEquals)
		{
			int tokenIndex;
			if (prependedHandleEquals)
			{
				tokenIndex = StringFunctions.LastIndexOf(code, "==", assignmentIndex);
			}
			else
			{
				tokenIndex = StringFunctions.LastIndexOf(code, "!=", assignmentIndex);
			}

			// The left operand is read back from the operator. An empty result leaves the code
			// unchanged.
			string stringToHandle = ExpressionParser.GetCodeBefore(code, tokenIndex, ExpressionStopOptions.None).Trim();
			if (stringToHandle.Length > 0)
			{
				// startIndexOfString is where replacement begins. The span runs up to
				// nextTokenIndex, covering the operand, the operator and the target.
				int startIndexOfString = StringFunctions.LastIndexOf(code, stringToHandle, tokenIndex);
				if (targetType == DataType.String && CompilerSettings.CompilerToUse != CodeLanguage.CPlusCode && ConversionOptions.DefaultUseStringHelper)
				{
					// The argument order keeps the source order, so "b == a" becomes
					// "stringsEqual(b, a)".
					string replacement = JavaTargetHelperClasses.DotNetToJavaStringHelperClassNamePackageQualified + ".stringsEqual(" + stringToHandle + ", " + target + ")";
					HelperClasses.UpdateHelperClassesIfApplicable(HelperClassType.DotNetToJavaStringHelper);
					CodeEditing.Replace(ref code, startIndexOfString, nextTokenIndex - startIndexOfString, replacement);
					assignmentIndex = CodeEditing.GetCodeStartIndex(code, target, startIndexOfString, false, true);
					nextTokenIndex = assignmentIndex + target.Length;
				}
				else if (targetType == DataType.Decimal)
				{
					// Decimals keep the operator inside the compareTo test, as in the forward form,
					// so no "!" prefix is needed for them.
					string replacement;
					if (prependedHandleNotEquals)
					{
						replacement = target + ".compareTo(" + stringToHandle + ") != 0";
					}
					else
					{
						replacement = target + ".compareTo(" + stringToHandle + ") == 0";
					}
					CodeEditing.Replace(ref code, startIndexOfString, nextTokenIndex - startIndexOfString, replacement);
					assignmentIndex = CodeEditing.GetCodeStartIndex(code, target, startIndexOfString, false, true);
					nextTokenIndex = assignmentIndex + target.Length;
				}
				else
				{
					// The target is moved to the front. With target "a", "b == a" becomes
					// "a.equals(b)", and the indexes are re-found on the new "a".
					string replacement = target + ".equals(" + stringToHandle + ")";
					CodeEditing.Replace(ref code, startIndexOfString, nextTokenIndex - startIndexOfString, replacement);
					assignmentIndex = CodeEditing.GetCodeStartIndex(code, target, startIndexOfString, false, true);
					nextTokenIndex = assignmentIndex + target.Length;
				}
				// Negation works as in the forward form but is anchored at the start of the
				// replaced text.
				if (prependedHandleNotEquals && targetType != DataType.Decimal)
				{
					code = code.Insert(startIndexOfString, "! ");
					assignmentIndex = assignmentIndex + "! ".Length;
					nextTokenIndex = nextTokenIndex + "! ".Length;
					if (startIndexOfString > 0 && code[startIndexOfString - 1] != ' ')
					{
						code = code.Insert(startIndexOfString, " ");
						assignmentIndex = assignmentIndex + 1;
						nextTokenIndex = nextTokenIndex + 1;
					}
				}
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Rewrites &lt;, &lt;=, &gt; and &gt;= after the target into compareTo(...) tested against 0.
	/// Returns true once an operator is recognized, even when the operand is null and only spacing
	/// changed.
	/// </summary>
	internal static bool DotNetToJavaDateComparisonTests(ref string code, string target, DataType targetType, int assignmentIndex, int nextTokenIndex)
	{
		if (nextTokenIndex < code.Length)
		{
			// As with equality, a ')' before the target disables the rewrite.
			if (StringFunctions.Contains(code.Substring(0, assignmentIndex), ')'))
			{
				return false;
			}

			string prefixString = "";

			char cAhead = CodeEditing.GetCharAt(code, nextTokenIndex);
			if (cAhead == '<')
			{
				// Shift operators are excluded so that "d << 2" is not treated as a comparison.
				if (StringFunctions.StartsWith(code.Substring(nextTokenIndex).TrimStart(new char[0]), "<<"))
				{
					return false;
				}
				// A space is forced between the target and '<', because the later index arithmetic
				// assumes exactly one character between nextTokenIndex and the operator.
				CodeEditing.ReplaceToken(ref code, target + "<", target + " <", false, false, true);
				if (nextTokenIndex < code.Length && StringFunctions.StartsWith(code.Substring(nextTokenIndex).TrimStart(new char[0]), "<="))
				{
					prefixString = "<=";
				}
				else
				{
					prefixString = "<";
				}
			}
			else if (cAhead == '>')
			{
				if (StringFunctions.StartsWith(code.Substring(nextTokenIndex).TrimStart(new char[0]), ">>"))
				{
					return false;
				}
				char argCharPreceding;
				if (assignmentIndex > 0)
				{
					argCharPreceding = CodeEditing.GetCharBefore(code, assignmentIndex - 1);
				}
				else
				{
					argCharPreceding = '\0';
				}
				// A '>' after a target that follows '<' or ',' is skipped, as in text like List<T>
				// or Dictionary<K, T>. In that case prefixString stays empty.
				if (argCharPreceding != '<' && argCharPreceding != ',')
				{
					CodeEditing.ReplaceToken(ref code, target + ">", target + " >", false, false, true);
					if (nextTokenIndex < code.Length && StringFunctions.StartsWith(code.Substring(nextTokenIndex).TrimStart(new char[0]), ">="))
					{
						prefixString = ">=";
					}
					else
					{
						prefixString = ">";
					}
				}
			}

			if (prefixString.Length > 0)
			{
				if (assignmentIndex > 0)
				{
					char argCharPreceding = CodeEditing.GetCharBefore(code, assignmentIndex - 1);
					// A preceding character found in _m2 cancels the rewrite.
					if (DotNetToJavaMethodSupport._m2.Contains(argCharPreceding))
					{
						return false;
					}
				}

				// The position after the space and the operator must hold a space. For example,
				// "d<e" with target "d" at 0 becomes "d <e", and then code[3]='e', so a space is
				// inserted to give "d < e".
				int indexFollowingSpace = nextTokenIndex + 1 + prefixString.Length;
				if (code[indexFollowingSpace] != ' ')
				{
					code = code.Insert(indexFollowingSpace, " ");
				}

				if (targetType == DataType.String)
				{
					// The string branch locates the operator and operand by search and trims the
					// operand inside compareTo.
					int tokenIndex = StringFunctions.IndexOf(code, prefixString, nextTokenIndex);
					string stringToHandle = ExpressionParser.GetCodeAfter(code, tokenIndex + prefixString.Length - 1, ExpressionStopOptions.None);
					if (stringToHandle.Trim() != CodeConstants.NullLiteral)
					{
						int startIndexOfString = StringFunctions.IndexOf(code, stringToHandle, tokenIndex);
						int endIndexOfString = startIndexOfString + stringToHandle.Length;
						CodeEditing.Replace(ref code, nextTokenIndex, endIndexOfString - nextTokenIndex, ".compareTo(" + stringToHandle.Trim() + ") " + prefixString + " 0");
					}
				}
				else
				{
					// The operand starts after the space, the operator and the following space.
					// The replaced length, prefix+2+operand, spans those same characters.
					// Continuing the example, "d < e" becomes "d.compareTo(e) < 0".
					string stringToHandle = ExpressionParser.GetCodeAfter(code, nextTokenIndex + prefixString.Length + 1, ExpressionStopOptions.None);
					if (stringToHandle.Trim() != CodeConstants.NullLiteral)
					{
						CodeEditing.Replace(ref code, nextTokenIndex, prefixString.Length + 2 + stringToHandle.Length, ".compareTo(" + stringToHandle + ") " + prefixString + " 0");
					}
				}
				return true;
			}
		}
		return false;
	}
}
