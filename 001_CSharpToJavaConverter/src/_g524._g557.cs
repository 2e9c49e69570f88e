/*
 * Rewrites C# framework member uses in a source string into Java equivalents, editing the text in
 * place through the ref parameter. Most steps find a token, locate its balanced round-bracket
 * argument list, split the arguments outside nested brackets and replace a text range. Each search
 * resumes one character past the previous match, so a rewritten call is not matched again at the
 * same position. ConversionScope gates the work: when restricted, at most the equality, string and
 * Boolean steps run before the method returns. Rewrites that call Java helper classes register
 * them through HelperClasses.Require, and TargetOptions.UseJavaTime chooses java.time or
 * java.util.Date output.
 */
using System;

	internal static partial class MemberConversions
	{
		/// <summary>
		/// Steps run in a fixed order because later searches depend on text that earlier ones
		/// produce; for example, the String.Concat search only sees calls written as
		/// System.String.Concat after they are shortened.
		/// </summary>
		internal static void ConvertFrameworkMembers(ref string code)
		{
			if (!ConversionScope.IsRestricted || ConversionScope.IncludesEquality)
			{
				// Every rewrite in this block matches a dotted name, so code without a '.' skips
				// the scans.
				if (code.IndexOf('.') > -1)
				{
					int referenceEqualsIndex = -1;
					// Turns Qualifier.ReferenceEquals(a, b) into a reference comparison. Calls
					// whose brackets do not close, are empty, or hold other than exactly two
					// top-level arguments are left as they are.
					while ((referenceEqualsIndex = TextHelper.FindToken(code, ".ReferenceEquals(", referenceEqualsIndex + 1, false, true, false)) > -1)
					{
						int openIndex = code.IndexOf('(', referenceEqualsIndex);
						int closeIndex = BracketHelper.FindClosingBracket(code, openIndex, BracketKind.Round);
						if (closeIndex > -1)
						{
							string arguments = BracketHelper.TextBetween(code, openIndex, closeIndex).Trim();
							if (arguments.Length > 0)
							{
								string[] parts = TextHelper.SplitOutsideBrackets(arguments, ',');
								if (parts.Length == 2)
								{
									// The qualifier text before ".ReferenceEquals" must be
									// non-empty, because its start position marks where the
									// replaced range begins.
									string qualifier = ExpressionHelper.PrecedingQualifier(code, referenceEqualsIndex, QualifierOptions.None);
									if (qualifier.Length > 0)
									{
										int start = PositionHelper.QualifierStart(code, qualifier, referenceEqualsIndex);
										// A '!' just before the qualifier is folded into the
										// result: "!Qualifier.ReferenceEquals(a, b)" becomes "a !=
										// b" by replacing from the '!' through the closing
										// bracket.
										if (start > 0 && TextHelper.PreviousNonSpaceChar(code, start - 1) == '!')
										{
											int bangIndex = code.LastIndexOf('!', start - 1);
											TextHelper.ReplaceRange(ref code, bangIndex, 1 + closeIndex - bangIndex, parts[0].Trim() + " != " + parts[1].Trim());
										}
										else
										{
											// Without a preceding '!',
											// "Qualifier.ReferenceEquals(a, b)" becomes "a == b".
											TextHelper.ReplaceRange(ref code, start, 1 + closeIndex - start, parts[0].Trim() + " == " + parts[1].Trim());
										}
									}
								}
							}
						}
					}

					int equalsIndex = -1;
					// Rewrites two-argument static-style Equals calls into Java instance equals
					// calls; single-argument x.Equals(y) calls fail the two-part check and are
					// left alone.
					while ((equalsIndex = TextHelper.FindToken(code, ".Equals(", equalsIndex + 1, false, true, false)) > -1)
					{
						int openIndex = code.IndexOf('(', equalsIndex);
						int closeIndex = BracketHelper.FindClosingBracket(code, openIndex, BracketKind.Round);
						if (closeIndex > -1)
						{
							string arguments = BracketHelper.TextBetween(code, openIndex, closeIndex).Trim();
							if (arguments.Length > 0)
							{
								string[] parts = TextHelper.SplitOutsideBrackets(arguments, ',');
								if (parts.Length == 2)
								{
									string qualifier = ExpressionHelper.PrecedingQualifier(code, equalsIndex, QualifierOptions.None);
									string receiverType, receiverGenerics, receiverArray;
									// The rewrite runs only when there is a qualifier and
									// IdentifierParser.TryParse rejects it; if TryParse accepts
									// the qualifier, the call is skipped.
									if (qualifier.Length > 0 && !IdentifierParser.TryParse(qualifier, true, out receiverType, out receiverGenerics, out receiverArray, false))
									{
										int start = PositionHelper.QualifierStart(code, qualifier, equalsIndex);
										string left = parts[0].Trim();
										string right = parts[1].Trim();
										// For "Qualifier.Equals(x, y)" the range from the
										// qualifier start through the closing bracket becomes
										// "x.equals(y)", so start still points at the first
										// argument afterwards.
										TextHelper.ReplaceRange(ref code, start, 1 + closeIndex - start, left + ".equals(" + right + ")");
										string name, memberPart, indexPart;
										// When the left operand is a bare local variable name,
										// with no member or index part, its reference is handed to
										// VariableTypes.ConvertReference along with its declared
										// type, wrapper type and field flag.
										if (IdentifierParser.TryParse(left, true, out name, out memberPart, out indexPart, false) && memberPart.Length == 0 && indexPart.Length == 0 && IdentifierParser.IsLocalVariable(name))
										{
											bool converted;
											// The span start..end covers exactly the left operand
											// as written into the new text, e.g. start 10 and "x"
											// give end 11.
											int end = start + left.Length;
											string declaredType = VariableTypes.DeclaredType(name);
											string wrapperType = WrapperTypeFor(name);
											bool isField = IdentifierParser.IsField(name);
											VariableTypes.ConvertReference(ref code, left, false, ref start, ref end, wrapperType, declaredType, isField, out converted);
										}
									}
								}
							}
						}
					}
				}
			}

			if (!ConversionScope.IsRestricted || ConversionScope.IncludesStrings)
			{
				if (code.IndexOf('.') > -1)
				{
					// Comparison and formatting conversions run before the Concat, IsNullOrEmpty,
					// Join and Empty rewrites below.
					ConvertStringComparisons(ref code);
					ConvertStringFormatting(ref code);

					// The qualified form is shortened first so the single "String.Concat(" search
					// below catches both spellings.
					TextHelper.ReplaceQualified(ref code, "System.String.Concat", "String.Concat", true, false, true);

					int concatIndex = -1;
					while ((concatIndex = TextHelper.FindQualifiedToken(code, "String.Concat(", concatIndex + 1, false, true, false)) > -1)
					{
						int openIndex = code.IndexOf('(', concatIndex);
						int closeIndex = BracketHelper.FindClosingBracket(code, openIndex, BracketKind.Round);
						if (closeIndex > -1)
						{
							string arguments = BracketHelper.TextBetween(code, openIndex, closeIndex).Trim();
							if (arguments.Length > 0)
							{
								string[] parts = TextHelper.SplitOutsideBrackets(arguments, ',');
								if (parts.Length == 2)
								{
									// Two-argument Concat becomes a '+' expression. Parentheses
									// are kept unless the call is clearly standalone; a call at
									// the very start of the code or ending at its last character
									// keeps them.
									bool needsParentheses = true;
									if (concatIndex > 0 && closeIndex + 1 < code.Length)
									{
										char previousChar = TextHelper.PreviousNonSpaceChar(code, concatIndex - 1);
										char nextChar = TextHelper.NextNonSpaceChar(code, closeIndex + 1);
										// "s = String.Concat(a, b);" has '=' before and ';' after,
										// so it becomes "s = a + b;" without brackets.
										if (previousChar == '=' && nextChar == ';')
										{
											needsParentheses = false;
										}
										else if (previousChar == '(' || previousChar == ',')
										{
											// A call that is a whole argument, such as
											// "f(String.Concat(a, b), c)", also needs no brackets,
											// giving "f(a + b, c)".
											if (nextChar == ',' || nextChar == ')')
											{
												needsParentheses = false;
											}
										}
									}
									if (needsParentheses)
									{
										// In other positions, such as "String.Concat(a,
										// b).Length", the sum is bracketed as "(a + b)" so the
										// following member or operator applies to the whole
										// result.
										TextHelper.ReplaceRange(ref code, concatIndex, 1 + closeIndex - concatIndex, "(" + parts[0].Trim() + " + " + parts[1].Trim() + ")");
									}
									else
									{
										TextHelper.ReplaceRange(ref code, concatIndex, 1 + closeIndex - concatIndex, parts[0].Trim() + " + " + parts[1].Trim());
									}
								}
							}
						}
					}

					// Both spellings are normalised to "String.IsNullOrEmpty" so one search
					// handles all three forms.
					TextHelper.ReplaceQualified(ref code, "System.String.IsNullOrEmpty", "String.IsNullOrEmpty", true, false, true);
					TextHelper.ReplaceQualified(ref code, "string.IsNullOrEmpty", "String.IsNullOrEmpty", true, false, true);
					int isNullOrEmptyIndex = -1;
					while ((isNullOrEmptyIndex = TextHelper.FindQualifiedToken(code, "String.IsNullOrEmpty(", isNullOrEmptyIndex + 1, false, true, false)) > -1)
					{
						int openIndex = code.IndexOf('(', isNullOrEmptyIndex);
						int closeIndex = BracketHelper.FindClosingBracket(code, openIndex, BracketKind.Round);
						if (closeIndex > -1)
						{
							string arguments = BracketHelper.TextBetween(code, openIndex, closeIndex).Trim();
							if (arguments.Length > 0 && TextHelper.SplitOutsideBrackets(arguments, ',').Length == 1)
							{
								HelperClasses.Require(RequiredHelper.StringHelper);
								// Only the method name, from the match up to the '(', is replaced;
								// the argument list is kept, and calls with other than one
								// argument are left untouched.
								TextHelper.ReplaceRange(ref code, isNullOrEmptyIndex, openIndex - isNullOrEmptyIndex, JavaTargetHelperClasses.StringHelperClassNamePackageQualified + ".isNullOrEmpty");
							}
						}
					}
					TextHelper.ReplaceQualified(ref code, "System.String.IsNullOrWhiteSpace", "String.IsNullOrWhiteSpace", true, false, true);
					TextHelper.ReplaceQualified(ref code, "string.IsNullOrWhiteSpace", "String.IsNullOrWhiteSpace", true, false, true);
					int isNullOrWhiteSpaceIndex = -1;
					while ((isNullOrWhiteSpaceIndex = TextHelper.FindQualifiedToken(code, "String.IsNullOrWhiteSpace(", isNullOrWhiteSpaceIndex + 1, false, true, false)) > -1)
					{
						int openIndex = code.IndexOf('(', isNullOrWhiteSpaceIndex);
						int closeIndex = BracketHelper.FindClosingBracket(code, openIndex, BracketKind.Round);
						if (closeIndex > -1)
						{
							string arguments = BracketHelper.TextBetween(code, openIndex, closeIndex).Trim();
							if (arguments.Length > 0 && TextHelper.SplitOutsideBrackets(arguments, ',').Length == 1)
							{
								HelperClasses.Require(RequiredHelper.StringHelper);
								// Same pattern as IsNullOrEmpty: one-argument calls get the
								// helper's isNullOrWhiteSpace name and the helper is registered.
								TextHelper.ReplaceRange(ref code, isNullOrWhiteSpaceIndex, openIndex - isNullOrWhiteSpaceIndex, JavaTargetHelperClasses.StringHelperClassNamePackageQualified + ".isNullOrWhiteSpace");
							}
						}
					}
					TextHelper.ReplaceQualified(ref code, "System.String.Join", "String.Join", true, false, true);
					TextHelper.ReplaceQualified(ref code, "string.Join", "String.Join", true, false, true);
					int joinIndex = -1;
					while ((joinIndex = TextHelper.FindQualifiedToken(code, "String.Join(", joinIndex + 1, false, true, false)) > -1)
					{
						int openIndex = code.IndexOf('(', joinIndex);
						int closeIndex = BracketHelper.FindClosingBracket(code, openIndex, BracketKind.Round);
						if (closeIndex > -1)
						{
							string arguments = BracketHelper.TextBetween(code, openIndex, closeIndex).Trim();
							// Join is redirected to the helper only with exactly two top-level
							// arguments; other overloads keep the String.Join name.
							if (arguments.Length > 0 && TextHelper.SplitOutsideBrackets(arguments, ',').Length == 2)
							{
								HelperClasses.Require(RequiredHelper.StringHelper);
								TextHelper.ReplaceRange(ref code, joinIndex, openIndex - joinIndex, JavaTargetHelperClasses.StringHelperClassNamePackageQualified + ".join");
							}
						}
					}

					// The longest qualified form is replaced first, so "System.String.Empty"
					// becomes a single empty literal.
					TextHelper.ReplaceQualified(ref code, "System.String.Empty", "\"\"", true, false, true);
					TextHelper.ReplaceQualified(ref code, "String.Empty", "\"\"", true, false, true);
					TextHelper.ReplaceQualified(ref code, "string.Empty", "\"\"", true, false, true);
				}
			}

			// Generic Boolean

			if (code.IndexOf('.') > -1)
			{
				// The Boolean constants are rewritten even in restricted scope, because this block
				// sits before the scope check below.
				TextHelper.ReplaceQualified(ref code, "Boolean.TrueString", "Boolean.TRUE.toString()", true, false, true);
				TextHelper.ReplaceQualified(ref code, "Boolean.FalseString", "Boolean.FALSE.toString()", true, false, true);
			}

			// In restricted scope nothing past this point runs: numeric, math, date, threading,
			// environment and array rewrites are all skipped.
			if (ConversionScope.IsRestricted)
			{
				return;
			}

			// Generic Numeric

			TextHelper.ReplaceQualified(ref code, "java.util.UUID.Parse", "java.util.UUID.fromString", true, false, true);

			// The fourth flag is false here, unlike most calls in this method.
			TextHelper.ReplaceQualified(ref code, "System.BitConverter.DoubleToInt64Bits", "Double.doubleToLongBits", false, false, true);
			TextHelper.ReplaceQualified(ref code, "BitConverter.DoubleToInt64Bits", "Double.doubleToLongBits", false, false, true);

			// Generic System

			TextHelper.ReplaceQualified(ref code, "System.GC.Collect()", "System.gc()", true, false, true);
			TextHelper.ReplaceQualified(ref code, "GC.Collect()", "System.gc()", true, false, true);

			TextHelper.ReplaceQualified(ref code, "System.GC.WaitForPendingFinalizers()", "System.runFinalization()", true, false, true);
			TextHelper.ReplaceQualified(ref code, "GC.WaitForPendingFinalizers()", "System.runFinalization()", true, false, true);

			// Numeric parsing and conversion rewrites run before the BigDecimal and BigInteger
			// constant and method rewrites.
			ConvertNumericParsing(ref code);

			ConvertNumericConversions(ref code);

			// Generic Math

			if (code.IndexOf('.') > -1)
			{
				TextHelper.ReplaceQualified(ref code, "java.math.BigDecimal.Zero", "java.math.BigDecimal.ZERO", true, false, true);
				TextHelper.ReplaceQualified(ref code, "java.math.BigDecimal.One", "java.math.BigDecimal.ONE", true, false, true);

				TextHelper.ReplaceQualified(ref code, "java.math.BigInteger.Zero", "java.math.BigInteger.ZERO", true, false, true);
				TextHelper.ReplaceQualified(ref code, "java.math.BigInteger.One", "java.math.BigInteger.ONE", true, false, true);

				int maxIndex = -1;
				// Static two-argument Max and Min become instance calls:
				// "java.math.BigInteger.Max(a, b)" becomes "a.max(b)".
				while ((maxIndex = TextHelper.FindQualifiedToken(code, "java.math.BigInteger.Max(", maxIndex + 1, false, true, false)) > -1)
				{
					int openIndex = code.IndexOf('(', maxIndex);
					int closeIndex = BracketHelper.FindClosingBracket(code, openIndex, BracketKind.Round);
					if (closeIndex > -1)
					{
						string arguments = BracketHelper.TextBetween(code, openIndex, closeIndex).Trim();
						if (arguments.Length > 0)
						{
							string[] parts = TextHelper.SplitOutsideBrackets(arguments, ',');
							if (parts.Length == 2)
							{
								TextHelper.ReplaceRange(ref code, maxIndex, 1 + closeIndex - maxIndex, parts[0].Trim() + ".max(" + parts[1].Trim() + ")");
							}
						}
					}
				}

				int minIndex = -1;
				while ((minIndex = TextHelper.FindQualifiedToken(code, "java.math.BigInteger.Min(", minIndex + 1, false, true, false)) > -1)
				{
					int openIndex = code.IndexOf('(', minIndex);
					int closeIndex = BracketHelper.FindClosingBracket(code, openIndex, BracketKind.Round);
					if (closeIndex > -1)
					{
						string arguments = BracketHelper.TextBetween(code, openIndex, closeIndex).Trim();
						if (arguments.Length > 0)
						{
							string[] parts = TextHelper.SplitOutsideBrackets(arguments, ',');
							if (parts.Length == 2)
							{
								TextHelper.ReplaceRange(ref code, minIndex, 1 + closeIndex - minIndex, parts[0].Trim() + ".min(" + parts[1].Trim() + ")");
							}
						}
					}
				}

				int parseIndex = -1;
				while ((parseIndex = TextHelper.FindQualifiedToken(code, "java.math.BigInteger.Parse(", parseIndex + 1, false, true, false)) > -1)
				{
					int openIndex = code.IndexOf('(', parseIndex);
					int closeIndex = BracketHelper.FindClosingBracket(code, openIndex, BracketKind.Round);
					// An unclosed bracket or an empty argument list returns from the whole method,
					// so no later step, including ConvertMathMethods and the date, threading and
					// array rewrites, runs on this code.
					if (closeIndex == -1)
					{
						return;
					}

					string arguments = BracketHelper.TextBetween(code, openIndex, closeIndex).Trim();
					if (arguments.Length == 0)
					{
						return;
					}

					string[] parts = TextHelper.SplitOutsideBrackets(arguments, ',');

					// Only a first argument accepted by TextHelper.IsConvertibleArgument is
					// rewritten into a constructor call.
					if (TextHelper.IsConvertibleArgument(parts[0].Trim()))
					{
						if (parts.Length == 1)
						{
							TextHelper.ReplaceRange(ref code, parseIndex, 1 + closeIndex - parseIndex, "new java.math.BigInteger(" + parts[0].Trim() + ")");
						}
						else if (parts.Length == 2)
						{
							// The number style maps to a radix: "Parse(s, NumberStyles.HexNumber)"
							// becomes "new java.math.BigInteger(s, 16)". Other styles or counts
							// leave the call unchanged, and the search moves on.
							if (parts[1].Trim() == "System.Globalization.NumberStyles.Integer" || parts[1].Trim() == "NumberStyles.Integer")
							{
								TextHelper.ReplaceRange(ref code, parseIndex, 1 + closeIndex - parseIndex, "new java.math.BigInteger(" + parts[0].Trim() + ", 10)");
							}
							else if (parts[1].Trim() == "System.Globalization.NumberStyles.HexNumber" || parts[1].Trim() == "NumberStyles.HexNumber")
							{
								TextHelper.ReplaceRange(ref code, parseIndex, 1 + closeIndex - parseIndex, "new java.math.BigInteger(" + parts[0].Trim() + ", 16)");
							}
						}
					}
				}
			}

			ConvertMathMethods(ref code);

			// Generic Date/Time

			if (code.IndexOf('.') > -1)
			{
				TextHelper.ReplaceQualified(ref code, "java.time.DayOfWeek.Sunday", "java.time.DayOfWeek.SUNDAY", true, false, true);
				TextHelper.ReplaceQualified(ref code, "java.time.DayOfWeek.Monday", "java.time.DayOfWeek.MONDAY", true, false, true);
				TextHelper.ReplaceQualified(ref code, "java.time.DayOfWeek.Tuesday", "java.time.DayOfWeek.TUESDAY", true, false, true);
				TextHelper.ReplaceQualified(ref code, "java.time.DayOfWeek.Wednesday", "java.time.DayOfWeek.WEDNESDAY", true, false, true);
				TextHelper.ReplaceQualified(ref code, "java.time.DayOfWeek.Thursday", "java.time.DayOfWeek.THURSDAY", true, false, true);
				TextHelper.ReplaceQualified(ref code, "java.time.DayOfWeek.Friday", "java.time.DayOfWeek.FRIDAY", true, false, true);
				TextHelper.ReplaceQualified(ref code, "java.time.DayOfWeek.Saturday", "java.time.DayOfWeek.SATURDAY", true, false, true);
			}

			if (code.IndexOf('.') > -1)
			{
				if (TargetOptions.UseJavaTime)
				{
					// The empty constructor must be rewritten before the "new LocalDateTime("
					// prefix rule; otherwise it would become "LocalDateTime.of()" instead of MIN.
					TextHelper.ReplaceQualified(ref code, "new java.time.LocalDateTime()", "java.time.LocalDateTime.MIN", true, false, true);
					TextHelper.ReplaceQualified(ref code, "new java.time.LocalDateTime(", "java.time.LocalDateTime.of(", true, false, true);
					TextHelper.ReplaceQualified(ref code, "java.time.LocalDateTime.Now", "java.time.LocalDateTime.now()", true, false, true);
					int nowIndex = -1;
					// Each now() call, including those produced by the Now rewrite just above, is
					// passed to ConvertNowReference. The index is passed by ref so the helper can
					// move the resume position after it edits the text.
					while ((nowIndex = TextHelper.FindQualifiedToken(code, "java.time.LocalDateTime.now()", nowIndex + 1, false, true, false)) > -1)
					{
						int nameEnd = nowIndex + "java.time.LocalDateTime.now".Length;
						ConvertNowReference(ref code, "System.DateTime", ref nowIndex, nameEnd);
					}

					TextHelper.ReplaceQualified(ref code, "java.time.LocalDateTime.MinValue", "java.time.LocalDateTime.MIN", true, false, true);
					TextHelper.ReplaceQualified(ref code, "java.time.LocalDateTime.MaxValue", "java.time.LocalDateTime.MAX", true, false, true);
				}
				else
				{
					// Order matters: the empty Date constructor becomes the epoch-zero form first,
					// then Now becomes "new java.util.Date()". In the reverse order, Now would end
					// up as Date(0).
					TextHelper.ReplaceQualified(ref code, "new java.util.Date()", "new java.util.Date(0)", true, false, true);
					TextHelper.ReplaceQualified(ref code, "java.util.Date.MinValue", "new java.util.Date(0)", true, false, true);
					TextHelper.ReplaceQualified(ref code, "java.util.Date.Now", "new java.util.Date()", true, false, true);
				}

				if (!TargetOptions.UseJavaTime)
				{
					// DaysInMonth method is not available in java.util.Date
					if (TextHelper.FindToken(code, "java.util.Date.DaysInMonth", 0, false, true, false) > -1)
					{
						// The helper class is registered only when a DaysInMonth reference was
						// found, so untouched code does not pull in the date helper.
						TextHelper.ReplaceQualified(ref code, "java.util.Date.DaysInMonth", JavaTargetHelperClasses.DateHelperClassNamePackageQualified + ".daysInMonth", true, false, true);
						HelperClasses.Require(RequiredHelper.DateHelper);
					}

					// .Today is not available in java.util.Date
					if (TextHelper.FindToken(code, "java.util.Date.Today", 0, false, true, false) > -1)
					{
						// Today is likewise mapped to the helper's today() call, and the helper is
						// registered only when a match exists.
						TextHelper.ReplaceQualified(ref code, "java.util.Date.Today", JavaTargetHelperClasses.DateHelperClassNamePackageQualified + ".today()", true, false, true);
						HelperClasses.Require(RequiredHelper.DateHelper);
					}

					int dateIndex = -1;
					// Scans every Date constructor left after the rewrites above, including those
					// just produced from Now and MinValue.
					while ((dateIndex = TextHelper.FindQualifiedToken(code, "new java.util.Date(", dateIndex + 1, false, true, false)) > -1)
					{
						int openIndex = code.IndexOf('(', dateIndex);
						int closeIndex = BracketHelper.FindClosingBracket(code, openIndex, BracketKind.Round);
						if (closeIndex > -1)
						{
							string arguments = BracketHelper.TextBetween(code, openIndex, closeIndex).Trim();
							if (arguments.Length > 0)
							{
								string[] parts = TextHelper.SplitOutsideBrackets(arguments, ',');
								// Three arguments are read as year, month and day, and six go to
								// the YMDHMS helper; the argument text is passed through
								// unchanged. Other counts, including the epoch-zero form, stay as
								// Date constructors.
								if (parts.Length == 3)
								{
									TextHelper.ReplaceRange(ref code, dateIndex, 1 + closeIndex - dateIndex, JavaTargetHelperClasses.DateHelperClassNamePackageQualified + ".dateForYMD(" + arguments + ")");
								}
								else if (parts.Length == 6)
								{
									TextHelper.ReplaceRange(ref code, dateIndex, 1 + closeIndex - dateIndex, JavaTargetHelperClasses.DateHelperClassNamePackageQualified + ".dateForYMDHMS(" + arguments + ")");
								}
							}
						}
					}
				}
			}

			// Generic Threading, Variable Environment / Time, and Array

			if (code.IndexOf('.') > -1)
			{
				// The fully qualified Sleep form is handled first so it collapses straight to
				// "Thread.sleep".
				TextHelper.ReplaceQualified(ref code, "System.Threading.Thread.Sleep", "Thread.sleep", true, false, true);
				TextHelper.ReplaceQualified(ref code, "Thread.Sleep", "Thread.sleep", true, false, true);

				// The CurrentThread.Sleep forms are rewritten only for VB source (as the other
				// versions of this step do), and they must go before the CurrentThread rewrite below,
				// which would otherwise turn them into Thread.currentThread().Sleep.
				if (App._g36 == CodeLanguage.VBCode)
				{
					TextHelper.ReplaceWord(ref code, "System.Threading.Thread.CurrentThread.Sleep", "Thread.sleep", false, false, true);
					TextHelper.ReplaceWord(ref code, "Thread.CurrentThread.Sleep", "Thread.sleep", false, false, true);
				}

				// CurrentThread becomes a call, since Java exposes the current thread through a
				// method: "Thread.CurrentThread" gives "Thread.currentThread()".
				TextHelper.ReplaceQualified(ref code, "System.Threading.Thread.CurrentThread", "Thread.currentThread()", true, false, true);
				TextHelper.ReplaceQualified(ref code, "Thread.CurrentThread", "Thread.currentThread()", true, false, true);

				// Environment lookups and Exit are redirected to the java.lang.System statics
				// through CallConverter.ReplaceCall.
				CallConverter.ReplaceCall(ref code, "System.Environment.GetEnvironmentVariable", "System.getenv", 1);
				CallConverter.ReplaceCall(ref code, "Environment.GetEnvironmentVariable", "System.getenv", 1);

				CallConverter.ReplaceCall(ref code, "System.Environment.Exit", "System.exit", 1);
				CallConverter.ReplaceCall(ref code, "Environment.Exit", "System.exit", 1);

				// NewLine becomes the call "System.lineSeparator()".
				TextHelper.ReplaceQualified(ref code, "System.Environment.NewLine", "System.lineSeparator()", true, false, true);
				TextHelper.ReplaceQualified(ref code, "Environment.NewLine", "System.lineSeparator()", true, false, true);

				TextHelper.ReplaceQualified(ref code, "System.Array.CreateInstance", "java.lang.reflect.Array.newInstance", true, false, true);
				TextHelper.ReplaceQualified(ref code, "Array.CreateInstance", "java.lang.reflect.Array.newInstance", true, false, true);

				// The Arrays.sort and Arrays.binarySearch output uses the unqualified Arrays name.
				TextHelper.ReplaceQualified(ref code, "System.Array.Sort", "Arrays.sort", true, false, true);
				TextHelper.ReplaceQualified(ref code, "Array.Sort", "Arrays.sort", true, false, true);

				TextHelper.ReplaceQualified(ref code, "System.Array.BinarySearch", "Arrays.binarySearch", true, false, true);
				TextHelper.ReplaceQualified(ref code, "Array.BinarySearch", "Arrays.binarySearch", true, false, true);

				TextHelper.ReplaceQualified(ref code, "System.Array.Copy", "System.arraycopy", true, false, true);
				// Copy is renamed first; the loop below then adjusts argument lists for the
				// renamed calls.
				TextHelper.ReplaceQualified(ref code, "Array.Copy", "System.arraycopy", true, false, true);
				int arrayCopyIndex = -1;
				// Only matches followed by '(' are treated as calls; a bare reference to the name
				// is left alone.
				while ((arrayCopyIndex = TextHelper.FindQualifiedToken(code, "System.arraycopy", arrayCopyIndex + 1, false, true, false)) > -1)
				{
					if (TextHelper.NextNonSpaceChar(code, arrayCopyIndex + "System.arraycopy".Length) == '(')
					{
						int openIndex = code.IndexOf('(', arrayCopyIndex);
						string arguments = BracketHelper.TextBetween(code, openIndex, BracketKind.Round).Trim();
						if (arguments.Length > 0)
						{
							string[] parts = TextHelper.SplitOutsideBrackets(arguments, ',');
							// The three-argument form gets zero offsets: "Array.Copy(src, dst, n)"
							// becomes "System.arraycopy(src, 0, dst, 0, n)". Five-argument calls
							// already match Java's order and are untouched.
							if (parts.Length == 3)
							{
								string newArguments = "";
								for (int partIndex = 0; partIndex < parts.Length; partIndex++)
								{
									if (partIndex > 0)
									{
										newArguments += ", ";
									}
									newArguments += parts[partIndex].Trim();
									if (partIndex == 0 || partIndex == 1)
									{
										newArguments += ", 0";
									}
								}
								// The closing bracket is found again here because this step only
								// had the argument text; only the text between the brackets is
								// replaced, so the name and brackets stay.
								int closeIndex = BracketHelper.FindClosingBracket(code, openIndex, BracketKind.Round);
								TextHelper.ReplaceRange(ref code, openIndex + 1, closeIndex - openIndex - 1, newArguments);
							}
						}
					}
				}
			}
		}
	}
