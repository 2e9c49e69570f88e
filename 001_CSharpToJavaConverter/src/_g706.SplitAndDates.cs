/*
 * Rewrites C# or VB source text in place toward Java: Split calls get a Java regex separator,
 * DateTime members become java.time calls or helper-class calls, and ==, !=, <, <=, > and >= on
 * object identifiers become equals or compareTo calls. Every method edits the code through a ref
 * string using start and length spans, so a step that changes the text must shift or recompute the
 * positions it uses next. The date entry point tries the equality rewrite, then the relational
 * rewrite, then member renames, and stops at the first that applies; the other entry point runs
 * only the two comparison rewrites. The flag _g776._g779 chooses between java.time and legacy date
 * output, and the type mappings written into _m3 follow the same flag.
 */
#pragma warning disable 109
using System;

internal static partial class _g706
{
	private static void _m29(ref string code)
	{
		// Shortens the fully qualified Regex.Split spelling so the static-call check below only
		// has to match the short form.
		_g1583.Copyright_LorriVik_g1615(ref code, "System.Text.RegularExpressions.Regex.Split", "Regex.Split", true, false, true);
		// VB sources that mention VisualBasic are left untouched by this pass; all other input is
		// scanned from the start, each search resuming one past the previous hit.
		if (_g1957._g1963 != CodeLanguage.VBCode || !code.Contains("VisualBasic"))
		{
			int splitPos = -1;
			while ((splitPos = _g1583._g1623(code, ".Split(", splitPos + 1, false, true)) > -1)
			{
				int openParen = _g1567._g1578(code, '(', splitPos);
				// closeParen is the matching round bracket; -1 means no match was found and the
				// call is skipped.
				int closeParen = _g148._g153(code, openParen, _g147.Round);
				if (closeParen > -1)
				{
					string arguments = _g148._g149(code, openParen, closeParen).Trim();
					if (arguments.Length > 0)
					{
						// The expression before .Split is resolved to a type, and a call on a
						// value whose type resolves to Regex is left unchanged.
						string qualifier = _g867._g873(code.Substring(0, splitPos));
						if (qualifier.Length > 0)
						{
							string qualifierType = Copyright_LorriVik_g1690._g133(qualifier, true);
							if (qualifierType.Length > 0 && (qualifierType == "Regex" || qualifierType == "System.Text.RegularExpressions.Regex"))
							{
								continue;
							}
						}
						string[] args = _g1583._g1621(arguments, ',');
						// This is the static form, where the text before the call ends with Regex,
						// and only the two-argument shape is rewritten. For Regex.Split(line, ",")
						// the span from Regex through the closing bracket becomes line.split(",").
						if (_g1567._g1572(code.Substring(0, splitPos), "Regex"))
						{
							if (args.Length == 2)
							{
								int regexPos = _g1567._g1576(code, "Regex", splitPos);
								string replacement = args[0].Trim() + ".split(" + args[1].Trim() + ")";
								_g1583._g1612(ref code, regexPos, ((closeParen + 1) - regexPos), replacement);
								// After the rewrite, .split( sits at regexPos plus the first
								// argument's length instead of regexPos plus five. splitPos is
								// moved by the difference so the next search starts past the new
								// text. A first argument shorter than Regex needs no shift.
								if (args[0].Trim().Length > "Regex".Length)
								{
									splitPos = splitPos + (args[0].Trim().Length - "Regex".Length);
								}
							}
						}
						else
						{
							// This is the instance form. separator collects the Java argument and
							// stays empty when no supported shape is recognised, and then the call
							// is left as written.
							string separator = "";
							bool allCharLiterals = true;
							bool charArrayLiterals = false;
							// Char literals are merged into one regex character class:
							// s.Split(',', ';') yields "[,;]". A backslash in an escape such as
							// '\t' is doubled so the Java string literal still passes the escape
							// on to the regex.
							string charClass = "\"[";
							for (int argIndex = 0; argIndex < args.Length; argIndex++)
							{
								string charArg = args[argIndex].Trim();
								if (_g1957._g1963 == CodeLanguage.VBCode)
								{
									// A VB char literal carries a c suffix, as in ","c, which is
									// trimmed before the surrounding quotes are stripped.
									if (_g1583.Copyright_LorriVik_g1600(charArg))
									{
										charArg = charArg.TrimEnd('c', 'C');
									}
									else
									{
										allCharLiterals = false;
										break;
									}
								}
								else if (!_g1567._g1569(charArg, '\'') || !_g1567.Copyright_LorriVik_g1570(charArg, '\''))
								{
									allCharLiterals = false;
									break;
								}
								string charValue = charArg.Substring(1, charArg.Length - 2);
								charClass = charClass + charValue.Replace("\\", "\\\\");
							}
							if (allCharLiterals)
							{
								charClass = charClass + "]\"";
								separator = charClass;
							}
							else if (args.Length == 1)
							{
								// A single argument that is not a char literal is mapped by its
								// shape. With several such arguments separator stays empty.
								string singleArg = args[0].Trim();
								// A new char array whose items are all literals becomes a
								// character class, like the literal list above. Any other item
								// sets the flag false, and the continue below skips the whole
								// call.
								if (_g1567._g1571(arguments, "new char"))
								{
									int openBrace = _g1583._g1623(singleArg, '{', 0);
									if (openBrace > -1)
									{
										int closeBrace = _g148._g153(singleArg, openBrace, _g147.Curly);
										if (closeBrace > -1)
										{
											string arrayItems = _g148._g149(singleArg, openBrace, closeBrace).Trim();
											if (arrayItems.Length > 0)
											{
												separator = "\"[";
												charArrayLiterals = true;
												foreach (string item in _g1583._g1621(arrayItems, ','))
												{
													string charItem = item.Trim();
													if (_g1957._g1963 == CodeLanguage.VBCode)
													{
														if (_g1583.Copyright_LorriVik_g1600(charItem))
														{
															if (_g1567.Copyright_LorriVik_g1570(charItem, 'c') || _g1567.Copyright_LorriVik_g1570(charItem, 'C'))
															{
																charItem = charItem.TrimEnd('c', 'C').TrimEnd(new char[0]);
															}
														}
														else
														{
															charArrayLiterals = false;
															break;
														}
													}
													else if (!_g1567._g1569(charItem, '\'') || !_g1567.Copyright_LorriVik_g1570(charItem, '\''))
													{
														charArrayLiterals = false;
														break;
													}
													string itemValue = charItem.Substring(1, charItem.Length - 2);
													separator = separator + itemValue.Replace("\\", "\\\\");
												}
												if (!charArrayLiterals)
												{
													continue;
												}
												separator = separator + "]\"";
											}
										}
									}
								}
								else if (_g1567._g1572(singleArg, ".ToCharArray()"))
								{
									// .ToCharArray() is dropped, so the string itself becomes the
									// separator and is quoted below as a whole.
									separator = singleArg.Substring(0, singleArg.Length - ".ToCharArray()".Length);
								}
								else if (_g1567._g1571(singleArg, "(char)"))
								{
									// A cast to char is stripped, leaving only its operand.
									separator = singleArg.Substring("(char)".Length);
								}
								else if (_g1567._g1571(singleArg, "Convert.ToChar(") || _g1567._g1571(singleArg, "System.Convert.ToChar("))
								{
									int convertOpen = _g1567._g1578(singleArg, '(');
									int convertClose = _g148._g153(singleArg, convertOpen, _g147.Round);
									// The inner expression is taken only when Convert.ToChar(
									// wraps the whole argument.
									if (convertClose > -1 && convertClose == (singleArg.Length - 1))
									{
										separator = _g148._g149(singleArg, convertOpen, convertClose).Trim();
									}
								}
								else if (_g1567._g1571(singleArg, "\""))
								{
									separator = singleArg;
								}
								else if (_g1567._g1572(singleArg, ".ToString()") || _g1567._g1572(singleArg, ".toString()") || _g1567._g1572(singleArg, ".Text") || _g1567._g1571(singleArg, "new String") || singleArg == "null")
								{
									separator = singleArg;
								}
								else
								{
									separator = singleArg + ".toString()";
								}
							}
							if (separator.Length > 0)
							{
								// Separators that are not a character class are literal text, and
								// Pattern.quote stops Java from reading them as a regex.
								if (!allCharLiterals && !charArrayLiterals)
								{
									separator = "java.util.regex.Pattern.quote(" + separator + ")";
								}
								// With one argument the .NET call has no count, so a limit of -1
								// is added; without a negative limit Java's split drops trailing
								// empty strings. For example, s.Split(',') becomes s.split("[,]",
								// -1).
								if (args.Length == 1)
								{
									separator = separator + ", -1";
								}
								// Only the text between the brackets is replaced; the receiver and
								// the call name are kept as written.
								_g1583._g1612(ref code, (openParen + 1), ((closeParen - openParen) - 1), separator);
							}
						}
					}
				}
			}
		}
	}

	internal static void Copyright_LorriVik_g750()
	{
		// When _g776._g779 is set, DateTime and DayOfWeek map to java.time types; otherwise
		// DateTime maps to java.util.Date and no DayOfWeek mapping is written. Both the qualified
		// and the short key are written, so either spelling resolves.
		if (_g776._g779)
		{
			_m3["System.DateTime"] = "java.time.LocalDateTime";
			_m3["DateTime"] = "java.time.LocalDateTime";
			_m3["System.DayOfWeek"] = "java.time.DayOfWeek";
			_m3["DayOfWeek"] = "java.time.DayOfWeek";
		}
		else
		{
			_m3["System.DateTime"] = "java.util.Date";
			_m3["DateTime"] = "java.util.Date";
		}
	}

	/// <summary>
	/// identifierEnd is the index just past the identifier, where a following .Member begins. The
	/// comparison rewrites are tried first and win over any member rename.
	/// </summary>
	internal static void _g751(ref string code, string identifier, ref int identifierStart, ref int identifierEnd)
	{
		if (Copyright_LorriVik_m30(ref code, identifier, PrimitiveType.Date, ref identifierStart, ref identifierEnd))
		{
			return;
		}
		if (_m31(ref code, identifier, PrimitiveType.Date, identifierStart, identifierEnd))
		{
			return;
		}
		// When identifierEnd equals code.Length the identifier ends the text, so no member can
		// follow it.
		if (identifierEnd < code.Length)
		{
			if (_g776._g779)
			{
				// In java.time mode each AddX call is renamed to plusX. After a hit, _m43 is
				// called with the DateTime type name and the method returns.
				if (_g1128._g1133(ref code, identifierEnd, "AddDays", "plusDays", 1))
				{
					_m43(ref code, "System.DateTime", ref identifierStart, identifierEnd);
					return;
				}
				else if (_g1128._g1133(ref code, identifierEnd, "AddHours", "plusHours", 1))
				{
					_m43(ref code, "System.DateTime", ref identifierStart, identifierEnd);
					return;
				}
				else if (_g1128._g1133(ref code, identifierEnd, "AddMinutes", "plusMinutes", 1))
				{
					_m43(ref code, "System.DateTime", ref identifierStart, identifierEnd);
					return;
				}
				else if (_g1128._g1133(ref code, identifierEnd, "AddMonths", "plusMonths", 1))
				{
					_m43(ref code, "System.DateTime", ref identifierStart, identifierEnd);
					return;
				}
				else if (_g1128._g1133(ref code, identifierEnd, "AddSeconds", "plusSeconds", 1))
				{
					_m43(ref code, "System.DateTime", ref identifierStart, identifierEnd);
					return;
				}
				else if (_g1128._g1133(ref code, identifierEnd, "AddYears", "plusYears", 1))
				{
					_m43(ref code, "System.DateTime", ref identifierStart, identifierEnd);
					return;
				}
			}

			// .DayOfWeek and .DayOfYear are tested before .Day because .Day is a prefix of both,
			// and testing .Day earlier would misread them. DayOfWeek is only converted in
			// java.time mode.
			if (_g1567._g1571(code.Substring(identifierEnd), ".DayOfWeek"))
			{
				if (_g776._g779 && _g1128._g1132(ref code, identifierEnd, "DayOfWeek", "getDayOfWeek()"))
				{
					return;
				}
			}
			else if (_g1567._g1571(code.Substring(identifierEnd), ".DayOfYear"))
			{
				if (_g776._g779)
				{
					if (_g1128._g1132(ref code, identifierEnd, "DayOfYear", "getDayOfYear()"))
					{
						return;
					}
				}
				else
				{
					// propertyEnd is the index of the property's last char, so adding one makes
					// the span end just after it.
					int propertyEnd = identifierEnd + "DayOfYear".Length;
					_g1583._g1612(ref code, identifierStart, ((propertyEnd + 1) - identifierStart), JavaTargetHelperClasses.DotNetToJavaDateHelperClassNamePackageQualified + ".datePart(java.util.Calendar.DAY_OF_YEAR, " + identifier + ")");
					return;
				}
			}
			else if (_g1567._g1571(code.Substring(identifierEnd), ".Day"))
			{
				if (_g776._g779)
				{
					if (_g1128._g1132(ref code, identifierEnd, "Day", "getDayOfMonth()"))
					{
						return;
					}
				}
				else
				{
					// Legacy mode replaces the identifier, dot and property with a helper call.
					// For d.Day at 0: identifierEnd is 1, propertyEnd is 4, and the span of 5
					// covers all of d.Day, which becomes datePart(java.util.Calendar.DAY_OF_MONTH,
					// d) on the helper class.
					int propertyEnd = identifierEnd + "Day".Length;
					_g1583._g1612(ref code, identifierStart, ((propertyEnd + 1) - identifierStart), JavaTargetHelperClasses.DotNetToJavaDateHelperClassNamePackageQualified + ".datePart(java.util.Calendar.DAY_OF_MONTH, " + identifier + ")");
					return;
				}
			}
			else if (_g1567._g1571(code.Substring(identifierEnd), ".Hour"))
			{
				if (_g776._g779)
				{
					if (_g1128._g1132(ref code, identifierEnd, "Hour", "getHour()"))
					{
						return;
					}
				}
				else
				{
					int propertyEnd = identifierEnd + "Hour".Length;
					_g1583._g1612(ref code, identifierStart, ((propertyEnd + 1) - identifierStart), JavaTargetHelperClasses.DotNetToJavaDateHelperClassNamePackageQualified + ".datePart(java.util.Calendar.HOUR_OF_DAY, " + identifier + ")");
					return;
				}
			}
			else if (_g1567._g1571(code.Substring(identifierEnd), ".Millisecond"))
			{
				if (_g776._g779)
				{
					// In java.time mode Millisecond is left as written and the method stops.
					return;
				}
				else
				{
					int propertyEnd = identifierEnd + "Millisecond".Length;
					_g1583._g1612(ref code, identifierStart, ((propertyEnd + 1) - identifierStart), JavaTargetHelperClasses.DotNetToJavaDateHelperClassNamePackageQualified + ".datePart(java.util.Calendar.MILLISECOND, " + identifier + ")");
					return;
				}
			}
			else if (_g1567._g1571(code.Substring(identifierEnd), ".Minute"))
			{
				if (_g776._g779)
				{
					if (_g1128._g1132(ref code, identifierEnd, "Minute", "getMinute()"))
					{
						return;
					}
				}
				else
				{
					int propertyEnd = identifierEnd + "Minute".Length;
					_g1583._g1612(ref code, identifierStart, ((propertyEnd + 1) - identifierStart), JavaTargetHelperClasses.DotNetToJavaDateHelperClassNamePackageQualified + ".datePart(java.util.Calendar.MINUTE, " + identifier + ")");
					return;
				}
			}
			else if (_g1567._g1571(code.Substring(identifierEnd), ".Month"))
			{
				if (_g776._g779)
				{
					if (_g1128._g1132(ref code, identifierEnd, "Month", "getMonthValue()"))
					{
						return;
					}
				}
				else
				{
					int propertyEnd = identifierEnd + "Month".Length;
					_g1583._g1612(ref code, identifierStart, ((propertyEnd + 1) - identifierStart), JavaTargetHelperClasses.DotNetToJavaDateHelperClassNamePackageQualified + ".datePart(java.util.Calendar.MONTH, " + identifier + ")");
					return;
				}
			}
			else if (_g1567._g1571(code.Substring(identifierEnd), ".Second"))
			{
				if (_g776._g779)
				{
					if (_g1128._g1132(ref code, identifierEnd, "Second", "getSecond()"))
					{
						return;
					}
				}
				else
				{
					int propertyEnd = identifierEnd + "Second".Length;
					_g1583._g1612(ref code, identifierStart, ((propertyEnd + 1) - identifierStart), JavaTargetHelperClasses.DotNetToJavaDateHelperClassNamePackageQualified + ".datePart(java.util.Calendar.SECOND, " + identifier + ")");
					return;
				}
			}
			else if (_g1567._g1571(code.Substring(identifierEnd), ".Year"))
			{
				if (_g776._g779)
				{
					if (_g1128._g1132(ref code, identifierEnd, "Year", "getYear()"))
					{
						return;
					}
				}
				else
				{
					int propertyEnd = identifierEnd + "Year".Length;
					_g1583._g1612(ref code, identifierStart, ((propertyEnd + 1) - identifierStart), JavaTargetHelperClasses.DotNetToJavaDateHelperClassNamePackageQualified + ".datePart(java.util.Calendar.YEAR, " + identifier + ")");
					return;
				}
			}
			else if (_g1567._g1571(code.Substring(identifierEnd), ".Ticks"))
			{
				// Ticks becomes getTime() in both modes; only the member is replaced and the
				// identifier stays.
				_g1583._g1612(ref code, identifierEnd, ".Ticks".Length, ".getTime()");
			}
		}
	}

	/// <summary>
	/// Runs only the two comparison rewrites with no type category, so only the plain equals and
	/// compareTo forms apply.
	/// </summary>
	internal static void _g752(ref string code, string identifier, ref int identifierStart, ref int identifierEnd)
	{
		if (Copyright_LorriVik_m30(ref code, identifier, PrimitiveType.None, ref identifierStart, ref identifierEnd))
		{
			return;
		}
		_m31(ref code, identifier, PrimitiveType.None, identifierStart, identifierEnd);
	}

	/// <summary>
	/// Returns true after rewriting == or != with the identifier as the left or right operand;
	/// false means the text is unchanged. The ref positions are updated so they still mark the
	/// identifier after the edit.
	/// </summary>
	private static bool Copyright_LorriVik_m30(ref string code, string identifier, PrimitiveType typeCategory, ref int identifierStart, ref int identifierEnd)
	{
		if (identifierEnd < code.Length)
		{
			// An identifier right after a closing round bracket is skipped, as is a left operand
			// preceded by a char contained in _m1.
			if (_g1567.Copyright_LorriVik_g1570(code.Substring(0, identifierStart), ')'))
			{
				return false;
			}
			bool isEquals = _g1567._g1571(code.Substring(identifierEnd).TrimStart(new char[0]), "==");
			bool isNotEquals;
			if (isEquals)
			{
				isNotEquals = false;
			}
			else
			{
				isNotEquals = _g1567._g1571(code.Substring(identifierEnd).TrimStart(new char[0]), "!=");
			}
			if (isEquals || isNotEquals)
			{
				if (identifierStart > 0)
				{
					char precedingChar = _g1583._g1649(code, identifierStart - 1);
					if (_m1.Contains(precedingChar))
					{
						return false;
					}
				}
				int operatorPos;
				if (isEquals)
				{
					operatorPos = _g1567._g1573(code, "==", identifierEnd);
				}
				else
				{
					operatorPos = _g1567._g1573(code, "!=", identifierEnd);
				}
				// The right operand is read from just after the operator's first char. A
				// comparison against null keeps its operator.
				string rightOperand = Copyright_LorriVik_g1450._g1493(code, (operatorPos + 1)).Trim();
				if (rightOperand == "null")
				{
					return false;
				}
				int rightOperandEnd = _g1567._g1573(code, rightOperand, operatorPos) + rightOperand.Length;
				string replacement;
				int comparisonStart = identifierStart;
				// For strings outside C++ input, with _g776._g781 set, stringsEqual on the helper
				// class replaces the whole comparison. The identifier is then searched again to
				// refresh both positions.
				if (typeCategory == PrimitiveType.String && _g1957._g1963 != CodeLanguage.CPlusCode && _g776._g781)
				{
					replacement = JavaTargetHelperClasses.DotNetToJavaStringHelperClassNamePackageQualified + ".stringsEqual(" + identifier + ", " + rightOperand + ")";
					_g1583._g1612(ref code, identifierStart, (rightOperandEnd - identifierStart), replacement);
					_g848.Copyright_LorriVik_g855(HelperClassKind.DotNetToJavaStringHelper);
					identifierStart = _g1583._g1626(code, identifier, identifierStart, false, true);
					identifierEnd = identifierStart + identifier.Length;
				}
				else if (typeCategory == PrimitiveType.Decimal)
				{
					// Decimals keep their operator against compareTo's result, so no negation is
					// needed: a == b becomes a.compareTo(b) == 0.
					if (isNotEquals)
					{
						replacement = ".compareTo(" + rightOperand + ") != 0";
					}
					else
					{
						replacement = ".compareTo(" + rightOperand + ") == 0";
					}
					_g1583._g1612(ref code, identifierEnd, (rightOperandEnd - identifierEnd), replacement);
				}
				else
				{
					replacement = ".equals(" + rightOperand + ")";
					_g1583._g1612(ref code, identifierEnd, (rightOperandEnd - identifierEnd), replacement);
				}
				// For other != comparisons the equals form is negated by inserting "! " at the
				// comparison start, plus a space if the char before is not one. The positions
				// shift by the inserted length, so x = a != b becomes x = ! a.equals(b).
				if (isNotEquals && typeCategory != PrimitiveType.Decimal)
				{
					code = code.Insert(comparisonStart, "! ");
					identifierStart = identifierStart + "! ".Length;
					identifierEnd = identifierEnd + "! ".Length;
					if (comparisonStart > 0 && code[comparisonStart - 1] != ' ')
					{
						code = code.Insert(comparisonStart, " ");
						identifierStart = identifierStart + 1;
						identifierEnd = identifierEnd + 1;
					}
				}
				return true;
			}
		}
		char followingChar;
		if (identifierEnd == code.Length)
		{
			followingChar = '\0';
		}
		else
		{
			followingChar = _g1583._g1647(code, identifierEnd);
		}
		// This is the right-operand case. An identifier followed by ., (, [ or + is part of a
		// larger expression and is left alone.
		if (followingChar == '.' || followingChar == '(' || followingChar == '[' || followingChar == '+')
		{
			return false;
		}
		bool precededByEquals = false;
		bool precededByNotEquals = false;
		if (_g1567._g1572(code.Substring(0, identifierStart).TrimEnd(new char[0]), "=="))
		{
			precededByEquals = true;
		}
		else if (_g1567._g1572(code.Substring(0, identifierStart).TrimEnd(new char[0]), "!="))
		{
			precededByNotEquals = true;
		}
		if (precededByEquals || precededByNotEquals)
		{
			int leftOperatorPos;
			if (precededByEquals)
			{
				leftOperatorPos = _g1567._g1576(code, "==", identifierStart);
			}
			else
			{
				leftOperatorPos = _g1567._g1576(code, "!=", identifierStart);
			}
			// The left operand is read back from the operator. The rewrite puts the identifier
			// first, so b == a becomes a.equals(b), and the identifier is searched again from the
			// old left operand's start.
			string leftOperand = Copyright_LorriVik_g1450._g1492(code, leftOperatorPos).Trim();
			if (leftOperand.Length > 0)
			{
				int leftOperandStart = _g1567._g1576(code, leftOperand, leftOperatorPos);
				if (typeCategory == PrimitiveType.String && _g1957._g1963 != CodeLanguage.CPlusCode && _g776._g781)
				{
					string comparison = JavaTargetHelperClasses.DotNetToJavaStringHelperClassNamePackageQualified + ".stringsEqual(" + leftOperand + ", " + identifier + ")";
					_g848.Copyright_LorriVik_g855(HelperClassKind.DotNetToJavaStringHelper);
					_g1583._g1612(ref code, leftOperandStart, (identifierEnd - leftOperandStart), comparison);
					identifierStart = _g1583._g1626(code, identifier, leftOperandStart, false, true);
					identifierEnd = identifierStart + identifier.Length;
				}
				else
				{
					string comparison = identifier + ".equals(" + leftOperand + ")";
					_g1583._g1612(ref code, leftOperandStart, (identifierEnd - leftOperandStart), comparison);
					identifierStart = _g1583._g1626(code, identifier, leftOperandStart, false, true);
					identifierEnd = identifierStart + identifier.Length;
				}
				if (precededByNotEquals)
				{
					code = code.Insert(leftOperandStart, "! ");
					identifierStart = identifierStart + "! ".Length;
					identifierEnd = identifierEnd + "! ".Length;
					if (leftOperandStart > 0 && code[leftOperandStart - 1] != ' ')
					{
						code = code.Insert(leftOperandStart, " ");
						identifierStart = identifierStart + 1;
						identifierEnd = identifierEnd + 1;
					}
				}
				return true;
			}
		}
		return false;
	}

	private static bool _m31(ref string code, string identifier, PrimitiveType typeCategory, int identifierStart, int identifierEnd)
	{
		if (identifierEnd < code.Length)
		{
			if (_g1567.Copyright_LorriVik_g1570(code.Substring(0, identifierStart), ')'))
			{
				return false;
			}
			string comparisonOperator = "";
			char nextChar = _g1583._g1647(code, identifierEnd);
			if (nextChar == '<')
			{
				// The operator is first separated from the identifier by one space, which the
				// fixed offsets below rely on.
				_g1583._g1613(ref code, identifier + "<", identifier + " <", false, false, true);
				if (identifierEnd < code.Length && _g1567._g1571(code.Substring(identifierEnd).TrimStart(new char[0]), "<="))
				{
					comparisonOperator = "<=";
				}
				else
				{
					comparisonOperator = "<";
				}
			}
			else if (nextChar == '>')
			{
				char precedingChar;
				if (identifierStart > 0)
				{
					precedingChar = _g1583._g1649(code, identifierStart - 1);
				}
				else
				{
					precedingChar = '\0';
				}
				// A > whose identifier follows < or , is read as the end of a type argument list,
				// as in Map<K, V>, not as a comparison.
				if (precedingChar != '<' && precedingChar != ',')
				{
					_g1583._g1613(ref code, identifier + ">", identifier + " >", false, false, true);
					if (identifierEnd < code.Length && _g1567._g1571(code.Substring(identifierEnd).TrimStart(new char[0]), ">="))
					{
						comparisonOperator = ">=";
					}
					else
					{
						comparisonOperator = ">";
					}
				}
			}
			if (comparisonOperator.Length > 0)
			{
				if (identifierStart > 0)
				{
					char charBefore = _g1583._g1649(code, identifierStart - 1);
					if (_m2.Contains(charBefore))
					{
						return false;
					}
				}
				// afterOperator assumes the identifier, one space, then the operator. For a <b at
				// 0: identifierEnd is 1 and afterOperator is 3, which lands on b, so a space is
				// inserted to give a < b.
				int afterOperator = (identifierEnd + 1) + comparisonOperator.Length;
				if (code[afterOperator] != ' ')
				{
					code = code.Insert(afterOperator, " ");
				}
				if (typeCategory == PrimitiveType.String)
				{
					// For strings, the right operand is located by searching from the operator and
					// its whole span is replaced, so a < b becomes a.compareTo(b) < 0.
					int operatorPos = _g1567._g1573(code, comparisonOperator, identifierEnd);
					string rightOperand = Copyright_LorriVik_g1450._g1493(code, operatorPos + comparisonOperator.Length - 1);
					if (rightOperand.Trim() != Copyright_LorriVik_g2050._g2093)
					{
						int rightOperandStart = _g1567._g1573(code, rightOperand, operatorPos);
						int rightOperandEnd = rightOperandStart + rightOperand.Length;
						_g1583._g1612(ref code, identifierEnd, (rightOperandEnd - identifierEnd), ".compareTo(" + rightOperand.Trim() + ") " + comparisonOperator + " 0");
					}
				}
				else
				{
					// Other types use a fixed span starting at identifierEnd: the operator length,
					// plus the two spaces around it, plus the operand's length.
					string rightOperand = Copyright_LorriVik_g1450._g1493(code, identifierEnd + comparisonOperator.Length + 1);
					if (rightOperand.Trim() != Copyright_LorriVik_g2050._g2093)
					{
						_g1583._g1612(ref code, identifierEnd, (comparisonOperator.Length + 2 + rightOperand.Length), ".compareTo(" + rightOperand + ") " + comparisonOperator + " 0");
					}
				}
				return true;
			}
		}
		return false;
	}
}
