/*
 * Rewrites C# member references in a string of source code into Java forms through an ordered
 * series of text substitutions, each made in place through the ref parameter. ConvertCommonMembers
 * is the main pass: it handles assert statements, then constants, dates, strings, threads,
 * environment and array calls, and calls ConvertEnumMembers, ConvertFurtherMembers and
 * ConvertRemainingMembers at fixed points. ConvertArrayMembers is called by code that already
 * knows where an array expression starts and where its member access begins, and
 * ConvertReflectionMembers handles type and attribute calls. Order matters throughout, because
 * many steps match text that an earlier step produced. Some rewrites register helper classes with
 * HelperClassRegistry, and cases with no direct mapping are recorded in ConversionNotes.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace com.dorbevo.CSharpToJavaConverter
{
    internal static partial class DotNetMemberConverter
    {
        #region ConvertCommonMembers
		/// <summary>
		/// Runs every common rewrite on sourceCode in a fixed order; each later step may depend on
		/// the normalized text left by earlier ones, so steps should not be reordered casually.
		/// </summary>
		internal static void ConvertCommonMembers(ref string sourceCode)
		{
			// The assert rewrites test whether the whole string starts with the call, so they run
			// before any other replacement changes its text.
			ConvertDebugAssert(ref sourceCode);

			ConvertTestAsserts(ref sourceCode);

			// The search text already carries Java package names, so these lines only change the
			// member spelling to the Java constant names.
			StringFunctions.ReplaceWholeWord(ref sourceCode, "java.math.BigDecimal.Zero", "java.math.BigDecimal.ZERO");
			StringFunctions.ReplaceWholeWord(ref sourceCode, "java.math.BigDecimal.One", "java.math.BigDecimal.ONE");

			StringFunctions.ReplaceWholeWord(ref sourceCode, "Boolean.TrueString", "Boolean.TRUE.toString()");
			StringFunctions.ReplaceWholeWord(ref sourceCode, "Boolean.FalseString", "Boolean.FALSE.toString()");

			// The scan starts at -1 so the first search begins at index 0; each later search
			// begins one past the previous match, so a replaced call is not matched again.
			int prevIndex = -1;
			while ((prevIndex = StringFunctions.IndexOfWholeWord(sourceCode, "Object.Equals", prevIndex + 1)) > -1)
			{
				// Only call syntax is rewritten: the next non-space character after the name must
				// be an opening parenthesis.
				if (StringFunctions.NextNonSpaceChar(sourceCode, prevIndex + "Object.Equals".Length) == '(')
				{
					int firstOpenParenIndex = OrdinalString.IndexOf(sourceCode, '(', prevIndex);
					int closeParenIndex = BracketFunctions.FindCloseBracket(sourceCode, firstOpenParenIndex, BracketType.Round);
					if (closeParenIndex > -1)
					{
						string arguments = BracketFunctions.Contents(sourceCode, firstOpenParenIndex, closeParenIndex).Trim();
						if (arguments.Length > 0)
						{
							string[] argsArr = StringFunctions.SplitArguments(arguments, ',');
							// Only the two-argument form is mapped, for example Object.Equals(a,
							// b) becomes a.equals(b); the replaced range runs from the name
							// through the closing parenthesis, which is 1 + closeParenIndex -
							// prevIndex characters.
							if (argsArr.Length == 2)
							{
								string replacement = argsArr[0].Trim() + ".equals(" + argsArr[1].Trim() + ")"; // handles child classes that override equals()
								StringFunctions.ReplaceRange(ref sourceCode, prevIndex, 1 + closeParenIndex - prevIndex, replacement);
							}
						}
					}
				}
			}

			// Enum calls are converted here, between the Equals rewrite and the date rewrites.
			ConvertEnumMembers(ref sourceCode);

			StringFunctions.ReplaceWholeWord(ref sourceCode, "java.time.DayOfWeek.Sunday", "java.time.DayOfWeek.SUNDAY");
			StringFunctions.ReplaceWholeWord(ref sourceCode, "java.time.DayOfWeek.Monday", "java.time.DayOfWeek.MONDAY");
			StringFunctions.ReplaceWholeWord(ref sourceCode, "java.time.DayOfWeek.Tuesday", "java.time.DayOfWeek.TUESDAY");
			StringFunctions.ReplaceWholeWord(ref sourceCode, "java.time.DayOfWeek.Wednesday", "java.time.DayOfWeek.WEDNESDAY");
			StringFunctions.ReplaceWholeWord(ref sourceCode, "java.time.DayOfWeek.Thursday", "java.time.DayOfWeek.THURSDAY");
			StringFunctions.ReplaceWholeWord(ref sourceCode, "java.time.DayOfWeek.Friday", "java.time.DayOfWeek.FRIDAY");
			StringFunctions.ReplaceWholeWord(ref sourceCode, "java.time.DayOfWeek.Saturday", "java.time.DayOfWeek.SATURDAY");

			// The date rewrites depend on which Java date type the conversion targets.
			if (ConversionOptions.UseLocalDateTime) // now using LocalDateTime
{
				// The empty constructor is replaced before the generic "new ...(" pattern,
				// otherwise it would become LocalDateTime.of() with no arguments.
				StringFunctions.ReplaceWholeWord(ref sourceCode, "new java.time.LocalDateTime()", "java.time.LocalDateTime.MIN");
				StringFunctions.ReplaceWholeWord(ref sourceCode, "new java.time.LocalDateTime(", "java.time.LocalDateTime.of(");

				StringFunctions.ReplaceWholeWord(ref sourceCode, "java.time.LocalDateTime.Now", "java.time.LocalDateTime.now()");

				int currentIndex = -1;
				// For each now() call, endIndex points at its opening parenthesis, since
				// "java.time.LocalDateTime.now" is 27 characters long; a match at index 10 gives
				// endIndex 37, and any member chained after the call is converted as a
				// System.DateTime member.
				while ((currentIndex = StringFunctions.IndexOfWholeWord(sourceCode, "java.time.LocalDateTime.now()", currentIndex + 1)) > -1)
				{
					int endIndex = currentIndex + "java.time.LocalDateTime.now".Length;
					ConvertChainedMember(ref sourceCode, "System.DateTime", ref currentIndex, endIndex);
				}

				StringFunctions.ReplaceWholeWord(ref sourceCode, "java.time.LocalDateTime.MinValue", "java.time.LocalDateTime.MIN");
				StringFunctions.ReplaceWholeWord(ref sourceCode, "java.time.LocalDateTime.MaxValue", "java.time.LocalDateTime.MAX");
			}
			else
			{
				// The empty constructor becomes Date(0) before Now is rewritten, because the Now
				// replacement produces "new java.util.Date()", which must keep its meaning of the
				// current time.
				StringFunctions.ReplaceWholeWord(ref sourceCode, "new java.util.Date()", "new java.util.Date(0)");
				StringFunctions.ReplaceWholeWord(ref sourceCode, "java.util.Date.MinValue", "new java.util.Date(0)");
				StringFunctions.ReplaceWholeWord(ref sourceCode, "java.util.Date.Now", "new java.util.Date()");
			}

			// Same option as above, tested again; these helper-based rewrites apply only when
			// java.util.Date is the target.
			if (!ConversionOptions.UseLocalDateTime) // still using java.util.Date
			{
				// The helper class is registered only when the member actually occurs in the code.
				if (StringFunctions.IndexOfText(sourceCode, "java.util.Date.DaysInMonth") > -1)
				{
					StringFunctions.ReplaceWholeWord(ref sourceCode, "java.util.Date.DaysInMonth", JavaTargetHelperClasses.DotNetToJavaDateHelperClassNamePackageQualified + ".daysInMonth");
					HelperClassRegistry.Require(HelperClass.DotNetToJavaDateHelper);
				}

				if (StringFunctions.IndexOfText(sourceCode, "java.util.Date.Today") > -1)
				{
					StringFunctions.ReplaceWholeWord(ref sourceCode, "java.util.Date.Today", JavaTargetHelperClasses.DotNetToJavaDateHelperClassNamePackageQualified + ".today()");
					HelperClassRegistry.Require(HelperClass.DotNetToJavaDateHelper);
				}

				prevIndex = -1;
				// Three arguments map to dateForYMD and six to dateForYMDHMS, using the argument
				// text as it is. Other counts, and the "Date(0)" produced above, are left
				// unchanged.
				while ((prevIndex = StringFunctions.IndexOfWholeWord(sourceCode, "new java.util.Date(", prevIndex + 1)) > -1)
				{
					int firstOpenParenIndex = OrdinalString.IndexOf(sourceCode, '(', prevIndex);
					int closeParenIndex = BracketFunctions.FindCloseBracket(sourceCode, firstOpenParenIndex, BracketType.Round);
					if (closeParenIndex > -1)
					{
						string arguments = BracketFunctions.Contents(sourceCode, firstOpenParenIndex, closeParenIndex).Trim();
						if (arguments.Length > 0)
						{
							string[] argsArr = StringFunctions.SplitArguments(arguments, ',');
							// For example new java.util.Date(y, m, d) becomes the helper's
							// dateForYMD(y, m, d), covering the same range as the Equals rewrite.
							if (argsArr.Length == 3)
								StringFunctions.ReplaceRange(ref sourceCode, prevIndex, 1 + closeParenIndex - prevIndex, JavaTargetHelperClasses.DotNetToJavaDateHelperClassNamePackageQualified + ".dateForYMD(" + arguments + ")");
							else if (argsArr.Length == 6)
								StringFunctions.ReplaceRange(ref sourceCode, prevIndex, 1 + closeParenIndex - prevIndex, JavaTargetHelperClasses.DotNetToJavaDateHelperClassNamePackageQualified + ".dateForYMDHMS(" + arguments + ")");
						}
					}
				}
			}

			// These two passes run after the date rewrites and before the string, thread and array
			// rewrites below.
			ConvertFurtherMembers(ref sourceCode);

			ConvertRemainingMembers(ref sourceCode);

			// Both the qualified and the lowercase spelling are first reduced to
			// String.IsNullOrEmpty, so the loop needs to search for just one pattern.
			StringFunctions.ReplaceWholeWord(ref sourceCode, "System.String.IsNullOrEmpty", "String.IsNullOrEmpty");
			StringFunctions.ReplaceWholeWord(ref sourceCode, "string.IsNullOrEmpty", "String.IsNullOrEmpty");
			prevIndex = -1;
			while ((prevIndex = StringFunctions.IndexOfWholeWord(sourceCode, "String.IsNullOrEmpty(", prevIndex + 1)) > -1)
			{
				int firstOpenParenIndex = OrdinalString.IndexOf(sourceCode, '(', prevIndex);
				int closeParenIndex = BracketFunctions.FindCloseBracket(sourceCode, firstOpenParenIndex, BracketType.Round);
				if (closeParenIndex > -1)
				{
					string arguments = BracketFunctions.Contents(sourceCode, firstOpenParenIndex, closeParenIndex).Trim();
					// Only a call with exactly one argument is rewritten, and the helper is
					// registered only for such a call.
					if (arguments.Length > 0 && StringFunctions.SplitArguments(arguments, ',').Length == 1)
					{
						HelperClassRegistry.Require(HelperClass.DotNetToJavaStringHelper); // depends on DotNetToJavaStringHelper

						// Only the method name is replaced, from prevIndex up to the opening
						// parenthesis; the parentheses and arguments stay as they are.
						StringFunctions.ReplaceRange(ref sourceCode, prevIndex, firstOpenParenIndex - prevIndex, JavaTargetHelperClasses.DotNetToJavaStringHelperClassNamePackageQualified + ".isNullOrEmpty");
					}
				}
			}

			// Join is normalized and scanned the same way as IsNullOrEmpty, but only a call with
			// exactly two arguments is redirected to the helper's join.
			StringFunctions.ReplaceWholeWord(ref sourceCode, "System.String.Join", "String.Join");
			StringFunctions.ReplaceWholeWord(ref sourceCode, "string.Join", "String.Join");
			prevIndex = -1;
			while ((prevIndex = StringFunctions.IndexOfWholeWord(sourceCode, "String.Join(", prevIndex + 1)) > -1)
			{
				int firstOpenParenIndex = OrdinalString.IndexOf(sourceCode, '(', prevIndex);
				int closeParenIndex = BracketFunctions.FindCloseBracket(sourceCode, firstOpenParenIndex, BracketType.Round);
				if (closeParenIndex > -1)
				{
					string arguments = BracketFunctions.Contents(sourceCode, firstOpenParenIndex, closeParenIndex).Trim();
					if (arguments.Length > 0 && StringFunctions.SplitArguments(arguments, ',').Length == 2)
					{
						HelperClassRegistry.Require(HelperClass.DotNetToJavaStringHelper); // depends on DotNetToJavaStringHelper

						StringFunctions.ReplaceRange(ref sourceCode, prevIndex, firstOpenParenIndex - prevIndex, JavaTargetHelperClasses.DotNetToJavaStringHelperClassNamePackageQualified + ".join");
					}
				}
			}

			// In each pair below, the qualified form is replaced before the shorter one, so it is
			// consumed whole before the shorter pattern is searched.
			StringFunctions.ReplaceWholeWord(ref sourceCode, "System.String.Empty", "\"\"");
			StringFunctions.ReplaceWholeWord(ref sourceCode, "String.Empty", "\"\"");
			StringFunctions.ReplaceWholeWord(ref sourceCode, "string.Empty", "\"\"");

			StringFunctions.ReplaceWholeWord(ref sourceCode, "System.Threading.Thread.Sleep", "Thread.sleep");
			StringFunctions.ReplaceWholeWord(ref sourceCode, "Thread.Sleep", "Thread.sleep");
			// Uses plain text replacement rather than whole-word matching, and must run before the
			// CurrentThread replacement below; otherwise the text would already read
			// Thread.currentThread() and Sleep would be left behind.
			if (ConversionContext.SourceLanguage == SourceLanguageKind.CSharp) // dependent on the conversions above
{
				StringFunctions.ReplaceText(ref sourceCode, "System.Threading.Thread.CurrentThread.Sleep", "Thread.sleep", false, false);
				StringFunctions.ReplaceText(ref sourceCode, "Thread.CurrentThread.Sleep", "Thread.sleep", false, false);
			}

			StringFunctions.ReplaceWholeWord(ref sourceCode, "System.Threading.Thread.CurrentThread", "Thread.currentThread()");
			StringFunctions.ReplaceWholeWord(ref sourceCode, "Thread.CurrentThread", "Thread.currentThread()");

			MemberConversion.ReplaceMethodName(ref sourceCode, "System.Environment.Exit", "System.exit", 1);
			MemberConversion.ReplaceMethodName(ref sourceCode, "Environment.Exit", "System.exit", 1);

			// The property becomes a method call, so the replacement adds the parentheses.
			StringFunctions.ReplaceWholeWord(ref sourceCode, "System.Environment.NewLine", "System.lineSeparator()");
			StringFunctions.ReplaceWholeWord(ref sourceCode, "Environment.NewLine", "System.lineSeparator()");

			StringFunctions.ReplaceWholeWord(ref sourceCode, "System.Array.CreateInstance", "java.lang.reflect.Array.newInstance");
			StringFunctions.ReplaceWholeWord(ref sourceCode, "Array.CreateInstance", "java.lang.reflect.Array.newInstance");

			StringFunctions.ReplaceWholeWord(ref sourceCode, "System.Array.Sort", "Arrays.sort");
			StringFunctions.ReplaceWholeWord(ref sourceCode, "Array.Sort", "Arrays.sort");

			StringFunctions.ReplaceWholeWord(ref sourceCode, "System.Array.BinarySearch", "Arrays.binarySearch");
			StringFunctions.ReplaceWholeWord(ref sourceCode, "Array.BinarySearch", "Arrays.binarySearch");

			StringFunctions.ReplaceWholeWord(ref sourceCode, "System.Array.Equals", "Arrays.equals"); // consider using Arrays.deepEquals
			StringFunctions.ReplaceWholeWord(ref sourceCode, "Array.Equals", "Arrays.equals");

			// Both spellings become System.arraycopy first; the loop below then adjusts only the
			// three-argument form, since the five-argument form already has Java's argument order.
			StringFunctions.ReplaceWholeWord(ref sourceCode, "System.Array.Copy", "System.arraycopy");
			StringFunctions.ReplaceWholeWord(ref sourceCode, "Array.Copy", "System.arraycopy");
			prevIndex = -1;
			while ((prevIndex = StringFunctions.IndexOfWholeWord(sourceCode, "System.arraycopy", prevIndex + 1)) > -1)
			{
				if (StringFunctions.NextNonSpaceChar(sourceCode, prevIndex + "System.arraycopy".Length) == '(')
				{
					int firstOpenParenIndex = OrdinalString.IndexOf(sourceCode, '(', prevIndex);
					// This Contents overload finds the matching parenthesis itself; the closing
					// index is looked up separately below only when a replacement is made.
					string arguments = BracketFunctions.Contents(sourceCode, firstOpenParenIndex, BracketType.Round).Trim();
					if (arguments.Length > 0)
					{
						string[] argsArr = StringFunctions.SplitArguments(arguments, ',');

						if (argsArr.Length == 3) // Copy()
						{
							string replacement = "";
							int index;
							// Appends ", 0" after the first two arguments, so
							// System.arraycopy(src, dst, n) becomes System.arraycopy(src, 0, dst,
							// 0, n).
							for (index = 0; index < argsArr.Length; index++)
							{
								if (index > 0)
								{
									replacement += ", ";
								}

								replacement += argsArr[index].Trim();

								if (index == 0 || index == 1)
								{
									replacement += ", 0"; // source and destination are copied from index 0
								}
							}
							int lastCloseParenIndex = BracketFunctions.FindCloseBracket(sourceCode, firstOpenParenIndex, BracketType.Round);
							// Only the text between the parentheses is replaced, so the call name
							// and the parentheses themselves are kept.
							StringFunctions.ReplaceRange(ref sourceCode, firstOpenParenIndex + 1, lastCloseParenIndex - firstOpenParenIndex - 1, replacement);
						}
					}
				}
			}
		} // method: ConvertCommonMembers
        #endregion

        #region ConvertArrayMembers
		/// <summary>
		/// Converts one member access on an array: expressionStartIndex is where the array
		/// expression starts, memberIndex is where the access text starting with '.' begins, and
		/// rank is the number of dimensions. Each handled member returns at once, so at most one
		/// member is converted per call.
		/// </summary>
		internal static void ConvertArrayMembers(ref string sourceCode, string arrayName, int rank, ref int expressionStartIndex, ref int memberIndex)
		{
			// arr.CopyTo(dest, 5) becomes System.arraycopy(arr, 0, dest, 5, arr.length); the range
			// starts at expressionStartIndex, so the array expression is rewritten as part of the
			// call.
			if (memberIndex < sourceCode.Length && OrdinalString.StartsWith(sourceCode.Substring(memberIndex), ".CopyTo("))
			{
				int openParenIndex = OrdinalString.IndexOf(sourceCode, '(', memberIndex);
				int closeParenIndex = BracketFunctions.FindCloseBracket(sourceCode, openParenIndex, BracketType.Round);
				string arguments = BracketFunctions.Contents(sourceCode, openParenIndex, closeParenIndex).Trim();
				string[] argsArr = StringFunctions.SplitArguments(arguments, ',');
				if (argsArr.Length == 2)
				{
					string javaReplacement = "System.arraycopy(" + arrayName + ", 0, " + argsArr[0].Trim() + ", " + argsArr[1].Trim() + ", " + arrayName + ".length)";
					StringFunctions.ReplaceRange(ref sourceCode, expressionStartIndex, 1 + closeParenIndex - expressionStartIndex, javaReplacement);
				}

				// Returns even when the argument count is not two, leaving the call unchanged.
				return;
			}
			// ConvertPropertyAt and ConvertMethodAt return true when they changed the text, which
			// ends processing for this member.
			if (MemberConversion.ConvertPropertyAt(ref sourceCode, memberIndex, "Length", "length"))
				return;

			if (MemberConversion.ConvertMethodAt(ref sourceCode, memberIndex, "Clone", "clone", 0))
				return;

			string[] methodNames = new string[] {"GetUpperBound", "GetLength"};
			foreach (string methodName in methodNames)
			{
				if (memberIndex < sourceCode.Length && OrdinalString.StartsWith(sourceCode.Substring(memberIndex), "." + methodName))
				{
					if (StringFunctions.NextNonSpaceChar(sourceCode, memberIndex + ".".Length + methodName.Length) == '(')
					{
						int openParenIndex = OrdinalString.IndexOf(sourceCode, '(', memberIndex);
						int closeParenIndex = BracketFunctions.FindCloseBracket(sourceCode, openParenIndex, BracketType.Round);
						if (closeParenIndex > -1)
						{
							string arguments = BracketFunctions.Contents(sourceCode, openParenIndex, closeParenIndex).Trim();
							if (arguments.Length > 0 && StringFunctions.SplitArguments(arguments, ',').Length == 1)
							{
								string dimensionalizer = "";
								// A literal index n is turned into n "[0]" subscripts:
								// arr.GetLength(0) becomes arr.length, and arr.GetUpperBound(2)
								// becomes arr[0][0].length - 1. Any other argument leaves
								// dimensionalizer empty and produces a conversion note instead.
								if (arguments == "0")
								{
									if (methodName == "GetUpperBound")
										dimensionalizer = ".length - 1";
									else
										dimensionalizer = ".length";
								}
								else if (NumberFunctions.IsInteger(arguments))
								{
									int intArg = NumberFunctions.ToInteger(arguments);
									if (intArg > 0)
									{
										if (methodName == "GetUpperBound")
											dimensionalizer = StringFunctions.Repeat(intArg, "[0]") + ".length - 1";
										else
											dimensionalizer = StringFunctions.Repeat(intArg, "[0]") + ".length";
									}
								}

								if (dimensionalizer.Length > 0)
									StringFunctions.ReplaceRange(ref sourceCode, memberIndex, 1 + closeParenIndex - memberIndex, dimensionalizer);
								else
									ConversionNotes.Add(ConversionNote.UpperBoundOrGetLengthMethodCanOnlyBeConvertedWhenArgumentIsIntegerLiteral, methodName);
							}
						}
					}

					// Returns once the name has matched, whether or not a replacement was made, so
					// the remaining names are not tried.
					return;
				}
			}
			// GetLowerBound has no mapping: a note is recorded and the code is left as it was.
			if (memberIndex < sourceCode.Length && OrdinalString.StartsWith(sourceCode.Substring(memberIndex), ".GetLowerBound"))
			{
				ConversionNotes.Add(ConversionNote.NoEquivalentToGetLowerBound);
				return;
			}

			// Handles .Length after a partial subscript of a multidimensional array. With rank 2,
			// grid[i].Length has one bracket group, fewer than 2, so it becomes grid[i].length;
			// grid[i][j].Length has two groups and is left alone.
			if (rank > 1 && sourceCode.Contains(".Length"))
			{
				char openBracket = '[';
				char closeBracket = ']';
				BracketType bracketType = BracketType.Square;
				// Requires that a '[' is the next non-space character at memberIndex and that some
				// "].Length" appears somewhere in the code.
				if (sourceCode.Contains(closeBracket + ".Length") && StringFunctions.NextNonSpaceChar(sourceCode, memberIndex) == openBracket)
				{
					int openBracketIndex = OrdinalString.IndexOf(sourceCode, openBracket, memberIndex);
					int closeBracketIndex = BracketFunctions.FindLastCloseBracket(sourceCode, openBracketIndex, bracketType);
					// The .Length must follow the closing bracket, with any spaces between them
					// ignored.
					if (closeBracketIndex > -1 && closeBracketIndex + 1 < sourceCode.Length && StringFunctions.StartsWithIgnoringSpace(sourceCode.Substring(closeBracketIndex + 1), ".Length", false))
					{
						string subscriptStr = sourceCode.Substring(openBracketIndex, 1 + closeBracketIndex - openBracketIndex);
						if (BracketFunctions.CountGroups(subscriptStr, bracketType) < rank)
							StringFunctions.ReplaceRange(ref sourceCode, closeBracketIndex + 1, ".Length".Length, ".length");
					}
				}
			}
		} // method: ConvertArrayMembers
        #endregion

        #region ConvertEnumMembers
        /// <summary>
        /// Converts Enum.GetValues, Enum.GetName and Enum.Parse in three separate scans. GetValues
        /// and GetName need the enum type written as a ".class" argument and known to EnumTypes;
        /// Parse also accepts the type from a cast in front of the call.
        /// </summary>
        private static void ConvertEnumMembers(ref string sourceCode)
		{
			StringFunctions.ReplaceWholeWord(ref sourceCode, "System.Enum.GetValues", "Enum.GetValues");
			int prevIndex = -1;
			while ((prevIndex = StringFunctions.IndexOfWholeWord(sourceCode, "Enum.GetValues(", prevIndex + 1)) > -1)
			{
				int firstOpenParenIndex = OrdinalString.IndexOf(sourceCode, '(', prevIndex);
				int closeParenIndex = BracketFunctions.FindCloseBracket(sourceCode, firstOpenParenIndex, BracketType.Round);
				if (closeParenIndex > -1)
				{
					string arguments = BracketFunctions.Contents(sourceCode, firstOpenParenIndex, closeParenIndex).Trim();
					if (arguments.Length > 0)
					{
						string[] argsArr = StringFunctions.SplitArguments(arguments, ',');
						// For example Enum.GetValues(Color.class) becomes Color.values().
						if (argsArr.Length == 1 && OrdinalString.EndsWith(arguments, ".class"))
						{
							int indexOfClassMethod = OrdinalString.LastIndexOf(arguments, ".class");
							string enumType = arguments.Substring(0, indexOfClassMethod).TrimStart();
							if (EnumTypes.IsEnum(enumType))
							{
								string replacement = enumType + ".values()";
								StringFunctions.ReplaceRange(ref sourceCode, prevIndex, 1 + closeParenIndex - prevIndex, replacement);
							}
						}
					}
				}
			}

			StringFunctions.ReplaceWholeWord(ref sourceCode, "System.Enum.GetName", "Enum.GetName");
			prevIndex = -1;
			while ((prevIndex = StringFunctions.IndexOfWholeWord(sourceCode, "Enum.GetName(", prevIndex + 1)) > -1)
			{
				int firstOpenParenIndex = OrdinalString.IndexOf(sourceCode, '(', prevIndex);
				int closeParenIndex = BracketFunctions.FindCloseBracket(sourceCode, firstOpenParenIndex, BracketType.Round);
				if (closeParenIndex > -1)
				{
					string arguments = BracketFunctions.Contents(sourceCode, firstOpenParenIndex, closeParenIndex).Trim();
					if (arguments.Length > 0)
					{
						string[] argsArr = StringFunctions.SplitArguments(arguments, ',');
						if (argsArr.Length == 2 && OrdinalString.EndsWith(argsArr[0].TrimEnd(), ".class"))
						{
							int indexOfClassMethod = OrdinalString.LastIndexOf(argsArr[0], ".class");
							string enumType = argsArr[0].Substring(0, indexOfClassMethod).TrimStart();
							if (EnumTypes.IsEnum(enumType))
							{
								// If the value expression is already of the enum type, name() is
								// called on it directly; otherwise it is treated as an underlying
								// value, so Enum.GetName(Color.class, 2) becomes
								// Color.forValue(2).name().
								string value = TypeInference.GetExpressionType(argsArr[1].Trim(), true), replacement;
								if (value == enumType)
									replacement = argsArr[1].Trim() + ".name()";
								else
									replacement = enumType + ".forValue(" + argsArr[1].Trim() + ").name()";
								StringFunctions.ReplaceRange(ref sourceCode, prevIndex, 1 + closeParenIndex - prevIndex, replacement);
							}
						}
					}
				}
			}

			StringFunctions.ReplaceWholeWord(ref sourceCode, "System.Enum.Parse", "Enum.Parse");
			prevIndex = -1;
			while ((prevIndex = StringFunctions.IndexOfWholeWord(sourceCode, "Enum.Parse(", prevIndex + 1)) > -1)
			{
				int firstOpenParenIndex = OrdinalString.IndexOf(sourceCode, '(', prevIndex);
				string arguments = BracketFunctions.Contents(sourceCode, firstOpenParenIndex, BracketType.Round).Trim();
				if (arguments.Length > 0)
				{
					string[] argsArr = StringFunctions.SplitArguments(arguments, ',');
					if (argsArr.Length == 2 || argsArr.Length == 3) // the 3rd optional parameter is for ignoring case - can be ignored
{
						string enumType;
						string firstArg = argsArr[0].Trim();
						if (OrdinalString.EndsWith(firstArg, ".class"))
						{
							// Drops the ".class" suffix from the first argument to get the type
							// name.
							enumType = firstArg.Substring(0, firstArg.Length - ".class".Length);
						}
						else // the enum type may come from a preceding cast
{
							// Without a ".class" argument, the call must be preceded by a cast
							// such as (Color), found by taking the ')' just before the call and
							// its matching '('; otherwise this match is skipped.
							if (StringFunctions.PreviousNonSpaceChar(sourceCode, prevIndex - 1) != ')')
								continue;

							int prevCloseParenIndex = OrdinalString.LastIndexOfChar(sourceCode, ')', prevIndex);
							int prevOpenParenIndex = BracketFunctions.FindOpenBracket(sourceCode, prevCloseParenIndex, BracketType.Round);
							if (prevOpenParenIndex <= -1)
								continue;

							string prevArg = BracketFunctions.Contents(sourceCode, prevOpenParenIndex, prevCloseParenIndex).Trim();
							// The cast is accepted only when it names a type other than Enum or
							// System.Enum.
							if (!(prevArg != "Enum" && prevArg != "System.Enum" && ConversionContext.IsTypeName(prevArg)))
								continue;

							enumType = prevArg;
						}
						string secondArg = argsArr[1].Trim();
						int lastCloseParenIndex = BracketFunctions.FindCloseBracket(sourceCode, firstOpenParenIndex, BracketType.Round);
						// A string literal holding a number maps to forValue with the quotes
						// stripped by Substring(1, Length - 2), so Enum.Parse(Color.class, "2")
						// becomes Color.forValue(2); any other second argument goes to valueOf
						// unchanged.
						if (StringFunctions.IsStringLiteral(secondArg) && NumberFunctions.IsNumber(secondArg.Substring(1, secondArg.Length - 2)))
							StringFunctions.ReplaceRange(ref sourceCode, prevIndex, 1 + lastCloseParenIndex - prevIndex, enumType + ".forValue(" + secondArg.Substring(1, secondArg.Length - 2) + ")");
						else
							StringFunctions.ReplaceRange(ref sourceCode, prevIndex, 1 + lastCloseParenIndex - prevIndex, enumType + ".valueOf(" + secondArg + ")");

						// remove the cast that is no longer needed, for example: (MyEnum)Enum.Parse(...)
						if (OrdinalString.EndsWith(OrdinalString.TrimEnd(sourceCode.Substring(0, prevIndex)), "(" + enumType + ")") ||
							OrdinalString.EndsWith(OrdinalString.TrimEnd(sourceCode.Substring(0, prevIndex)), "(" + enumType + ")("))
						{
							// The cast ends at the last ')' before the call; its matching '(' is
							// found and the whole cast is removed, because forValue and valueOf
							// already return the enum type.
							int castingCloseParen = OrdinalString.LastIndexOfChar(sourceCode, ')', prevIndex - 1);
							int castingOpenParen = BracketFunctions.FindOpenBracket(sourceCode, castingCloseParen, BracketType.Round);
							if (castingOpenParen > -1)
								sourceCode = sourceCode.Remove(castingOpenParen, 1 + castingCloseParen - castingOpenParen);
						}

						// The ignore-case argument has been dropped from the output, so a note
						// records this.
						if (argsArr.Length == 3)
							ConversionNotes.Add(ConversionNote.NoIgnoreCaseParameterForEnumValueOf);
					}
				}
			}
		} // method: ConvertEnumMembers
        #endregion

		/// <summary>
		/// Converts reflection members: GetType calls, BaseType, Class.GetType, IsSubclassOf and
		/// GetCustomAttributes, each by its own replacement or scan.
		/// </summary>
		internal static void ConvertReflectionMembers(ref string sourceCode)
		{
			StringFunctions.ReplaceText(ref sourceCode, ".class.Assembly", ".class.getPackage()");

			// A bare GetType() is qualified with this before dotted calls are handled by the plain
			// text replacement that follows.
			StringFunctions.ReplaceWholeWord(ref sourceCode, "GetType()", "this.getClass()");
			StringFunctions.ReplaceText(ref sourceCode, ".GetType()", ".getClass()");

			int prevIndex = -1;
			// After each getClass() call, any member access that follows is converted as a member
			// of System.Type; j starts just after the closing parenthesis.
			while ((prevIndex = StringFunctions.IndexOfText(sourceCode, ".getClass()", prevIndex + 1)) > -1)
			{
				int firstOpenParenIndex = OrdinalString.IndexOf(sourceCode, '(', prevIndex);
				int closeParenIndex = BracketFunctions.FindCloseBracket(sourceCode, firstOpenParenIndex, BracketType.Round);
				if (closeParenIndex > -1)
				{
					TypeDescriptor typeInfo = new TypeDescriptor("System.Type", "", "", "", false, -1, -1, false);
					string prevExpr = ExpressionFunctions.GetPrecedingExpression(sourceCode, prevIndex);
					if (prevExpr.Length > 0)
					{
						// The start of the receiver is taken as the last occurrence of the
						// preceding expression's text before the call.
						int prevStartIndex = OrdinalString.LastIndexOf(sourceCode, prevExpr, prevIndex);
						int j = closeParenIndex + 1;
						int arrayNest = 0;
						bool checkIfLiteral;
						typeInfo.ConvertMemberAccess(ref sourceCode, "", true, ref prevStartIndex, ref j, "", false, null, ref arrayNest, null, out checkIfLiteral);
					}
				}
			}
			MemberConversion.ConvertPropertyToMethod(ref sourceCode, "<any>", "BaseType", "", "getSuperclass", true);

			StringFunctions.ReplaceWholeWord(ref sourceCode, "java.lang.Class.GetType(", "java.lang.Class.forName(");

			prevIndex = -1;
			// The operands are swapped: a.IsSubclassOf(b) becomes b.isAssignableFrom(a), covering
			// the range from the start of a through the closing parenthesis.
			while ((prevIndex = StringFunctions.IndexOfText(sourceCode, ".IsSubclassOf(", prevIndex + 1)) > -1)
			{
				int firstOpenParenIndex = OrdinalString.IndexOf(sourceCode, '(', prevIndex);
				int closeParenIndex = BracketFunctions.FindCloseBracket(sourceCode, firstOpenParenIndex, BracketType.Round);
				if (closeParenIndex > -1)
				{
					string argument = BracketFunctions.Contents(sourceCode, firstOpenParenIndex, closeParenIndex).Trim();
					string expr = ExpressionFunctions.GetPrecedingExpression(sourceCode, prevIndex).Trim();
					int prevStartIndex = OrdinalString.LastIndexOf(sourceCode, expr, prevIndex);

					StringFunctions.ReplaceRange(ref sourceCode, prevStartIndex, 1 + closeParenIndex - prevStartIndex, argument + ".isAssignableFrom(" + expr + ")");
				}
			}

			prevIndex = -1;
			while ((prevIndex = StringFunctions.IndexOfText(sourceCode, ".GetCustomAttributes(", prevIndex + 1)) > -1)
			{
				int firstOpenParenIndex = OrdinalString.IndexOf(sourceCode, '(', prevIndex);
				int closeParenIndex = BracketFunctions.FindCloseBracket(sourceCode, firstOpenParenIndex, BracketType.Round);
				if (closeParenIndex > -1)
				{
					string arguments = BracketFunctions.Contents(sourceCode, firstOpenParenIndex, closeParenIndex).Trim();
					// Only single-argument calls are converted; literal true or false picks the
					// method directly, and any other argument is kept as a runtime choice.
					if (arguments.Length > 0 && StringFunctions.SplitArguments(arguments, ',').Length == 1)
					{
						if (arguments == "true")
						{
							StringFunctions.ReplaceRange(ref sourceCode, prevIndex, 1 + closeParenIndex - prevIndex, ".getAnnotations()"); // Gets annotations inherited. Use Class.getDeclaredAnnotations to not include inherited annotations.
						}
						else if (arguments == "false")
						{
							StringFunctions.ReplaceRange(ref sourceCode, prevIndex, 1 + closeParenIndex - prevIndex, ".getDeclaredAnnotations()"); // Excludes inherited annotations.
						}
						else
						{
							string classObj = ExpressionFunctions.GetPrecedingExpression(sourceCode, prevIndex).Trim();
							if (classObj.Length > 0)
							{
								int classStartIndex = OrdinalString.LastIndexOf(sourceCode, classObj, prevIndex);

								// For example t.GetCustomAttributes(inherit) becomes (inherit ?
								// t.getAnnotations() : t.getDeclaredAnnotations()), with the
								// receiver repeated in both branches.
								string replacement = "(" + arguments + " ? " + classObj + ".getAnnotations() : " + classObj + ".getDeclaredAnnotations())";
								StringFunctions.ReplaceRange(ref sourceCode, classStartIndex, 1 + closeParenIndex - classStartIndex, replacement);
							}
						}
					}
				}
			}
		} // method: ConvertReflectionMembers

		/// <summary>
		/// Acts only when the whole string, after leading whitespace, is a single Debug.Assert call
		/// with one argument and one character after the closing parenthesis. For example "
		/// Debug.Assert(x &gt; 0);" becomes "    assert x &gt; 0;", keeping the indentation; calls
		/// with more than one argument are left unchanged.
		/// </summary>
		private static void ConvertDebugAssert(ref string sourceCode)
		{
			StringFunctions.ReplaceWholeWord(ref sourceCode, "System.Diagnostics.Debug.Assert", "Debug.Assert", false, false);
			// TrimStart with an empty character array trims leading whitespace, so indentation
			// does not stop the match.
			if (OrdinalString.StartsWith(sourceCode.TrimStart(new char[0]), "Debug.Assert("))
			{
				int firstOpenParenIndex = OrdinalString.IndexOf(sourceCode, '(');
				int closeParenIndex = BracketFunctions.FindCloseBracket(sourceCode, firstOpenParenIndex, BracketType.Round);
				if (closeParenIndex > -1)
				{
					if (closeParenIndex == sourceCode.Length - 2) // only the statement terminator follows
{
						string args = BracketFunctions.Contents(sourceCode, firstOpenParenIndex, closeParenIndex).Trim();
						if (args.Length > 0)
						{
							string[] argsArr = StringFunctions.SplitArguments(args, ',');

							if (argsArr.Length == 1)
								sourceCode = StringFunctions.LeadingWhitespace(sourceCode) + "assert " + args + ";";
						}
					}
				}
			}
		} // method: ConvertDebugAssert

		/// <summary>
		/// Rewrites single-statement assertion calls into Java assert statements: AreEqual and
		/// AreNotEqual compare two arguments with == or !=, IsTrue and IsFalse take one condition,
		/// and IsNull and IsNotNull compare one argument with null. Each block checks the start of
		/// the whole string, so once one block has rewritten it into "assert ...", no later block
		/// matches.
		/// </summary>
		private static void ConvertTestAsserts(ref string sourceCode)
		{
			// As in ConvertDebugAssert, the call must make up the whole statement, with only one
			// character after the closing parenthesis and the indentation kept.
			if (OrdinalString.StartsWith(sourceCode.TrimStart(new char[0]), "Assert.AreEqual("))
			{
				int firstOpenParenIndex = OrdinalString.IndexOf(sourceCode, '(');
				int closeParenIndex = BracketFunctions.FindCloseBracket(sourceCode, firstOpenParenIndex, BracketType.Round);
				if (closeParenIndex > -1)
				{
					if (closeParenIndex == sourceCode.Length - 2) // only the statement terminator follows
{
						string args = BracketFunctions.Contents(sourceCode, firstOpenParenIndex, closeParenIndex).Trim();
						if (args.Length > 0)
						{
							string[] argsArr = StringFunctions.SplitArguments(args, ',');

							// Assert.AreEqual(a, b); becomes assert a == b; and any other argument
							// count is left unchanged.
							if (argsArr.Length == 2)
								sourceCode = StringFunctions.LeadingWhitespace(sourceCode) + "assert " + argsArr[0].Trim() + " == " + argsArr[1].Trim() + ";";
						}
					}
				}
			}
			if (OrdinalString.StartsWith(sourceCode.TrimStart(new char[0]), "Assert.AreNotEqual("))
			{
				int firstOpenParenIndex = OrdinalString.IndexOf(sourceCode, '(');
				int closeParenIndex = BracketFunctions.FindCloseBracket(sourceCode, firstOpenParenIndex, BracketType.Round);
				if (closeParenIndex > -1)
				{
					if (closeParenIndex == sourceCode.Length - 2) // only the statement terminator follows
{
						string args = BracketFunctions.Contents(sourceCode, firstOpenParenIndex, closeParenIndex).Trim();
						if (args.Length > 0)
						{
							string[] argsArr = StringFunctions.SplitArguments(args, ',');

							// Assert.AreNotEqual(a, b); becomes assert a != b; under the same
							// single-statement rules.
							if (argsArr.Length == 2)
								sourceCode = StringFunctions.LeadingWhitespace(sourceCode) + "assert " + argsArr[0].Trim() + " != " + argsArr[1].Trim() + ";";
						}
					}
				}
			}

			if (OrdinalString.StartsWith(sourceCode.TrimStart(new char[0]), "Assert.IsTrue("))
			{
				int firstOpenParenIndex = OrdinalString.IndexOf(sourceCode, '(');
				int closeParenIndex = BracketFunctions.FindCloseBracket(sourceCode, firstOpenParenIndex, BracketType.Round);
				if (closeParenIndex > -1)
				{
					if (closeParenIndex == sourceCode.Length - 2) // only the statement terminator follows
{
						string args = BracketFunctions.Contents(sourceCode, firstOpenParenIndex, closeParenIndex).Trim();
						if (args.Length > 0)
						{
							string[] argsArr = StringFunctions.SplitArguments(args, ',');

							// Assert.IsTrue(cond); becomes assert cond; and a call with more than
							// one argument is left as it is.
							if (argsArr.Length == 1)
								sourceCode = StringFunctions.LeadingWhitespace(sourceCode) + "assert " + argsArr[0].Trim() + ";";
						}
					}
				}
			}
			if (OrdinalString.StartsWith(sourceCode.TrimStart(new char[0]), "Assert.IsFalse("))
			{
				int firstOpenParenIndex = OrdinalString.IndexOf(sourceCode, '(');
				int closeParenIndex = BracketFunctions.FindCloseBracket(sourceCode, firstOpenParenIndex, BracketType.Round);
				if (closeParenIndex > -1)
				{
					if (closeParenIndex == sourceCode.Length - 2) // only the statement terminator follows
{
						string args = BracketFunctions.Contents(sourceCode, firstOpenParenIndex, closeParenIndex).Trim();
						if (args.Length > 0)
						{
							string[] argsArr = StringFunctions.SplitArguments(args, ',');

							// The condition is wrapped in parentheses before negation so that
							// IsFalse(a || b) becomes assert !(a || b); rather than negating only
							// a.
							if (argsArr.Length == 1)
								sourceCode = StringFunctions.LeadingWhitespace(sourceCode) + "assert " + "!(" + argsArr[0].Trim() + ");";
						}
					}
				}
			}

			if (OrdinalString.StartsWith(sourceCode.TrimStart(new char[0]), "Assert.IsNull("))
			{
				int firstOpenParenIndex = OrdinalString.IndexOf(sourceCode, '(');
				int closeParenIndex = BracketFunctions.FindCloseBracket(sourceCode, firstOpenParenIndex, BracketType.Round);
				if (closeParenIndex > -1)
				{
					if (closeParenIndex == sourceCode.Length - 2) // only the statement terminator follows
{
						string args = BracketFunctions.Contents(sourceCode, firstOpenParenIndex, closeParenIndex).Trim();
						if (args.Length > 0)
						{
							string[] argsArr = StringFunctions.SplitArguments(args, ',');

							// Assert.IsNull(x); becomes assert x == null; for a single argument.
							if (argsArr.Length == 1)
								sourceCode = StringFunctions.LeadingWhitespace(sourceCode) + "assert " + argsArr[0].Trim() + " == null;";
						}
					}
				}
			}
			if (OrdinalString.StartsWith(sourceCode.TrimStart(new char[0]), "Assert.IsNotNull("))
			{
				int firstOpenParenIndex = OrdinalString.IndexOf(sourceCode, '(');
				int closeParenIndex = BracketFunctions.FindCloseBracket(sourceCode, firstOpenParenIndex, BracketType.Round);
				if (closeParenIndex > -1)
				{
					if (closeParenIndex == sourceCode.Length - 2) // only the statement terminator follows
{
						string args = BracketFunctions.Contents(sourceCode, firstOpenParenIndex, closeParenIndex).Trim();
						if (args.Length > 0)
						{
							string[] argsArr = StringFunctions.SplitArguments(args, ',');

							// Assert.IsNotNull(x); becomes assert x != null; for a single
							// argument.
							if (argsArr.Length == 1)
								sourceCode = StringFunctions.LeadingWhitespace(sourceCode) + "assert " + argsArr[0].Trim() + " != null;";
						}
					}
				}
			}
		} // method: ConvertTestAsserts
	}
}
