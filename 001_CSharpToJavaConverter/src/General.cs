/*
 * Provides the static helpers a source-code converter shares. It parses and rewrites numeric
 * literals and their type suffixes, and scans line lists while skipping blanks, comments,
 * IGNORE_CODE placeholders, block comments and alternate preprocessor branches. It also fixes
 * indentation and operator spacing, rewrites doc-comment tags, splits type names, colors code in a
 * rich text box, builds grid columns and checks registration keys. Many methods read
 * ConverterSettings input or output language to pick their rules. Shared state sits in static
 * fields: the help provider and form (set by SetHelpProvider before ShowHelpIfWanted), TabString
 * (used by NTabs and FormatTabsToSpaces) and the temp-variable counter (reset by
 * ResetTempVariableCounter).
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Threading;
using System.Diagnostics;
using System.Net;
using System.Globalization;
using System.Drawing;

/// <summary>
/// Because the class is static, every field below is shared by all callers for the life of the
/// process; only the temp-variable counter and TabString have setters or resets here.
/// </summary>
static class General
{
    // ------------------------------------------------------------

    #region members

    // members

    internal const string IGNORE_CODE = "ignore";

    internal const string VARIABLE_TO_REPLACE = "TangibleTempFlag_";

    internal const string DOC_COMMENT_START = "Tangible_doc_comment_start";
    internal const string DOC_COMMENT_BODY = "Tangible_doc_comment_body";
    internal const string DOC_COMMENT_END = "Tangible_doc_comment_end";

    /// <summary>
    /// The value IndexOf-style searches return when nothing is found, so every "&gt;
    /// INT_INVALID_OFFSET" test below means "found".
    /// </summary>
    const int INT_INVALID_OFFSET = -1;

    /// <summary>
    /// Passing -1 to the Win32 AttachConsole call attaches to the console of the parent process.
    /// </summary>
    private const int ATTACH_PARENT_PROCESS = -1;

    /// <summary>
    /// Filled by the static constructor with six method names; the list is internal and mutable, so
    /// other code may read it or extend it.
    /// </summary>
    internal static List<string> m_generatedHelperClasses = new List<string>();

    /// <summary>
    /// Set only by SetHelpProvider; ShowHelpIfWanted reads helpProvider.HelpNamespace, so
    /// SetHelpProvider must run first.
    /// </summary>
    static HelpProvider helpProvider;
    static Form mainForm;

    /// <summary>
    /// Any of these characters makes IsValidIdentifier return false; '.', '_' and '@' are not in
    /// the set, so dotted names pass and '@' is tested separately.
    /// </summary>
    static char[] m_cCharsToRuleOutForIdentifiers = { ' ', '{', '}', '[', ']', '(', ')', '=', ',', '/', '<', '>', '+', '*', '-', ';', ':', '"', '^', '~', '#', '$', '%', '&', '|', '\'', '\\', '?' };

    /// <summary>
    /// Incremented by each read of TempVariableName and set back to zero by
    /// ResetTempVariableCounter.
    /// </summary>
    static int tempVarCounter = 0;

    /// <summary>
    /// ColorText passes the rich text box handle here to freeze redrawing while it recolors, then
    /// passes 0 to release it; the handle is narrowed to int.
    /// </summary>
    [DllImport("user32", EntryPoint = "LockWindowUpdate", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
    internal static extern int LockWindowUpdate(int hwndLock);

    /// <summary>
    /// Wrapped by the parameterless AttachConsole below, which always passes ATTACH_PARENT_PROCESS.
    /// </summary>
    [DllImport("kernel32.dll", EntryPoint = "AttachConsole")]
    private static extern bool AttachConsole(int processId);
    #endregion

    #region static constructor

    /// <summary>
    /// Runs once before the first use of any member of General, so the helper-name list is
    /// populated before anyone reads it.
    /// </summary>
    static General()
    {
        // initialize these lists:

        m_generatedHelperClasses.Add("Trim");
        m_generatedHelperClasses.Add("TrimEnd");
        m_generatedHelperClasses.Add("TrimStart");
        m_generatedHelperClasses.Add("ToUpper");
        m_generatedHelperClasses.Add("ToLower");
        m_generatedHelperClasses.Add("ToString");

    }

    #endregion

    // ------------------------------------------------------------

    #region public functions

    // -----------------
    // public static functions

    internal static void AttachConsole()
    {
        // Lets output written by this GUI process appear in the console it was launched from; the
        // Boolean result is discarded, so a failure to attach is silent.
        AttachConsole(ATTACH_PARENT_PROCESS);
    }

    /// <summary>
    /// Returns true if any listed character appears anywhere in the trimmed statement, not only in
    /// an operator position: "a/b" and "x != y" give true, "abc" gives false.
    /// </summary>
    internal static bool IsAssignmentOperator(string statement)
    {
        char[] assignmentCharacters = new char[] { '=', '/', '<', '>', '+', '*', '-', '^', '~', '&', '|', '\\', '?', '!' };

        if (statement.Trim().IndexOfAny(assignmentCharacters) > INT_INVALID_OFFSET)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// Decides whether the dot at offsetForDot starts a bare fraction such as ".5". It needs a
    /// digit right after the dot, and the character before it must not be a letter, digit, dot or
    /// underscore. The text before the dot must also not end in "e+" or "e-". For "x = .5" with the
    /// dot at 4, '5' follows and ' ' precedes, so the result is true; "a.5" gives false.
    /// offsetForDot must be at least 1 because the preceding character is read.
    /// </summary>
    internal static bool IsLanguageSupportedForScientificNotation(string snippet, int offsetForDot)
    {
        if (offsetForDot < snippet.Length - 1 && char.IsDigit(snippet[offsetForDot + 1])
            && !char.IsLetterOrDigit(snippet[offsetForDot - 1]) && snippet[offsetForDot - 1] != '.' && snippet[offsetForDot - 1] != '_'
            && !snippet.Substring(0, offsetForDot).EndsWith("e+") && !snippet.Substring(0, offsetForDot).EndsWith("e-"))
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// When cBlankSemiColons is 0 or 1, or the line does not end in an empty "{}" (optionally
    /// followed by ";"), the line is left alone. Otherwise everything from the last "{" onward is
    /// rebuilt from the string helper's NTABS output for "{" and for "}", and any trailing
    /// semicolon is kept.
    /// </summary>
    internal static void AddExtraSemicolonToEndIfNecessary(ref string line, int cBlankSemiColons)
    {
        if (cBlankSemiColons > 1)
        {
            bool hasSemiColonAtEnd = line.TrimEnd().EndsWith(";");
            // Removing spaces first lets "{ }" and "{ } ;" match as well as "{}".
            if (line.Trim().Replace(" ", "").EndsWith("{}" + (hasSemiColonAtEnd ? ";" : "")))
            {
                // Since the stripped line ends in "{}", the last "{" is the opening brace of that
                // empty block; the brace, the closing brace and any semicolon after it are all
                // discarded and rebuilt.
                int offset = line.LastIndexOf("{");
                line = line.Substring(0, offset) + TangibleStringBuilder.NTABS(cBlankSemiColons, "{") + TangibleStringBuilder.NTABS(cBlankSemiColons, "}") + (hasSemiColonAtEnd ? ";" : "");

            }
        }
    }

    /// <summary>
    /// Checks whether namespaceQualifiedMethodName is listed under containingType or under any
    /// dotted prefix of it, ending with the empty key. For "A.B.C" the keys tried are "A.B.C",
    /// "A.B", "A" and then "", so methods stored under "" apply everywhere.
    /// </summary>
    internal static bool FunctionIsValidHelperClass(string namespaceQualifiedMethodName,
        Dictionary<string, List<string>> hashDField2VPairDFunctions, string containingType)
    {
        // An empty dictionary can hold no match, so the prefix walk is skipped.
        if (hashDField2VPairDFunctions.Count == 0)
        {
            return false;
        }
        // See if the method is listed under the containing type or one of its containing namespaces.
        string containingNamespace = containingType;
        bool tryingContainingNamespace = true;
        do
        {
            if (hashDField2VPairDFunctions.ContainsKey(containingNamespace) && hashDField2VPairDFunctions[containingNamespace].Contains(namespaceQualifiedMethodName))
            {
                return true;
            }
            // Else, if we're here, see if we can shorten the containingNamespace and try again.
            // If we can't, then we've failed.
            if (containingNamespace.Length == 0)
            {
                // The empty key has just been checked on this pass, so there is nothing shorter to
                // try.
                tryingContainingNamespace = false;
            }
            else
            {
                // Dropping the last dotted segment moves one namespace level outward; with no dot
                // left, the next pass tries the empty key.
                int offset = containingNamespace.LastIndexOf('.');
                if (offset > INT_INVALID_OFFSET)
                {
                    containingNamespace = containingNamespace.Substring(0, offset);
                }
                else
                {
                    containingNamespace = "";
                }
            }

        } while (tryingContainingNamespace);
        return false;
    }

    /// <summary>
    /// Cuts the expression at its first '&lt;' and trims trailing whitespace, so "List&lt;int&gt;"
    /// becomes "List". Text after the '&lt;', including any square brackets, is dropped with it;
    /// with no '&lt;' the expression is unchanged.
    /// </summary>
    internal static void EliminateAngleAndSquareBrackets(ref string exp)
    {
        int offset = exp.IndexOf('<');
        if (offset > INT_INVALID_OFFSET)
        {
            exp = exp.Substring(0, offset).TrimEnd(new char[0]);
        }
    }

    /// <summary>
    /// For an expression that starts with a parenthesized group, returns the trimmed text after the
    /// matching ")". For example, "(int) x" gives "x". If the group is unmatched or runs to the end
    /// of the string, the input is returned unchanged.
    /// </summary>
    internal static string EliminateParenthesesFromType(string exp)
    {
        if (exp.StartsWith("(", StringComparison.Ordinal))
        {
            int offset = TangibleStringBuilder.GetIndexOfEndingGroupingSymbol(exp, 0, eGroupingType.Round);
            if (offset > INT_INVALID_OFFSET && offset != exp.Length - 1 && offset + 1 < exp.Length)
            {
                return exp.Substring(offset + 1).Trim();
            }
        }
        return exp;
    }

    /// <summary>
    /// Gives list rows alternating backgrounds: odd indexes light blue, even indexes the system
    /// window color. The two passes touch disjoint rows, so their order does not matter.
    /// </summary>
    internal static void PostProcessListViewForBackColor(ListView lv)
    {
        for (int i = 1; i < lv.Items.Count; i += 2)
        {
            lv.Items[i].BackColor = System.Drawing.Color.LightBlue;
        }

        for (int i = 0; i < lv.Items.Count; i += 2)
        {
            lv.Items[i].BackColor = System.Drawing.SystemColors.Window;
        }
    }

    // This allows us to convert integers to different formats, preserving the original number syntax.
    internal static void SwitchHexIntegerRepresentation(ref string snippet, string integerToSearchFor, string desiredPostFix)
    {
        // Prefixing each digit 0-9 means a suffix only matches when it directly follows a digit,
        // so the same letters inside ordinary words are left alone.
        for (int i = 0; i < 10; i++)
        {
            string searchFor = i.ToString() + integerToSearchFor;
            int offset = -1;
            // After a match, the search resumes one character further on; skipped matches
            // ("continue") and rewritten ones advance the same way.
            while ((offset = TangibleStringBuilder.IndexOf(snippet, searchFor, offset + 1, true, false)) > INT_INVALID_OFFSET)
            {
                // The numeral's first character, startOffset, is found by measuring what the
                // string helper's TrimRightAlpha leaves of the text up to and including the
                // matched digit. A numeral at position 0 (startOffset 0) is never rewritten.
                string numeralBeforeExtraZERO = TangibleStringBuilder.TrimRightAlpha(snippet.Substring(0, (offset + 1)));
                int startOffset = offset + 1 - numeralBeforeExtraZERO.Length;
                if (startOffset > 0)
                {
                    // A preceding underscore means the digits belong to an identifier such as
                    // "v_10L", so the suffix is not touched.
                    if (snippet[startOffset - 1] != '_')
                    {
                        bool charLetter = char.IsLetter(snippet[startOffset - 1]);
                        bool validLetter = false;
                        if (charLetter)
                        {
                            // The only letter allowed before the numeral is the 'x' of a "0x"
                            // prefix, so digits that end an identifier such as "ab10L" are
                            // skipped.
                            if (snippet[startOffset - 1] == 'x' || snippet[startOffset - 1] == 'X')
                            {
                                if (startOffset - 2 > 0)
                                {
                                    if (snippet[startOffset - 2] == '0')
                                    {
                                        // In a hex literal, a "suffix" that begins with a hex
                                        // digit (for example "F" after "0x1") is really part of
                                        // the number, so it is skipped.
                                        if (General.CharsUsedForModulusOperator.IndexOf(integerToSearchFor[0]) > INT_INVALID_OFFSET)
                                        {
                                            continue;
                                        }
                                        else
                                        {
                                            validLetter = true;
                                        }
                                    }
                                }
                            }
                        }
                        // The suffix is rewritten if the numeral starts after a non-letter, after
                        // a valid "0x" prefix, or with a sign character.
                        if (validLetter || !charLetter || snippet[startOffset] == '-' || snippet[startOffset] == '+')
                        {
                            if (desiredPostFix.Length == 0)
                            {
                                // Simply remove integerToSearchFor.
                                snippet = snippet.Remove(offset + 1, integerToSearchFor.Length);
                            }
                            else
                            {
                                // Replaces the suffix in place with desiredPostFix; the branch
                                // above removes it instead when the postfix is empty.
                                TangibleStringBuilder.Replace(ref snippet, offset + 1, integerToSearchFor.Length, desiredPostFix);
                            }
                        }
                    }
                }
            }
        }
    }

    // This allows us to convert U/L/UL.
    internal static void SwitchAssignmentTypeOperatorRepresentationForUL(ref string snippet, string typeOperatorToSearchFor, string desiredAssignmentTypeOperator)
    {
        // Works like SwitchHexIntegerRepresentation, but recognises the "&h" or "&H" prefix before
        // a numeral instead of "0x". When the new suffix is "D", it also inserts a space before
        // any sign that directly follows it.
        for (int i = 0; i < 10; i++)
        {
            string searchFor = "" + i + typeOperatorToSearchFor;
            int offset = -1;
            while ((offset = TangibleStringBuilder.IndexOf(snippet, searchFor, offset + 1, true, false)) > INT_INVALID_OFFSET)
            {
                // When searching for "U", a following 'L' in either case means the literal carries
                // a combined unsigned-long suffix, which this pass leaves intact.
                if (typeOperatorToSearchFor == "U" && (offset + 2 < snippet.Length && snippet[offset + 2].ToString().ToUpper() == "L"))
                {
                    continue; // this stays UL
                }

                // As in the hex variant, startOffset marks where the helper-trimmed numeral
                // begins; it must be past position 0 for any rewrite.
                string numeralBeforeExtraZERO = TangibleStringBuilder.TrimRightAlpha(snippet.Substring(0, (offset + 1)));
                int startOffset = offset + 1 - numeralBeforeExtraZERO.Length;
                if (startOffset > 0)
                {

                    if (snippet[startOffset - 1] != '_')
                    {
                        bool charLetter = char.IsLetter(snippet[startOffset - 1]);
                        bool validLetter = false;
                        if (charLetter)
                        {
                            // The only letter allowed before the numeral is the 'h' of an "&h"
                            // prefix; any other letter means the digits belong to an identifier.
                            if (snippet[startOffset - 1] == 'h' || snippet[startOffset - 1] == 'H')
                            {
                                if (startOffset - 2 > 0)
                                {
                                    if (snippet[startOffset - 2] == '&')
                                    {
                                        if (General.CharsUsedForModulusOperator.IndexOf(typeOperatorToSearchFor[0]) > INT_INVALID_OFFSET)
                                        {
                                            continue;
                                        }
                                        else validLetter = true;
                                    }
                                }
                            }
                        }
                        if (validLetter || !charLetter || snippet[startOffset] == '-' || snippet[startOffset] == '+')
                        {
                            // The suffix is swapped in place; because offset + 1 is where the old
                            // suffix began, offset + 2 is the character just after a one-character
                            // replacement.
                            TangibleStringBuilder.Replace(ref snippet, offset + 1, typeOperatorToSearchFor.Length, desiredAssignmentTypeOperator);
                            if (desiredAssignmentTypeOperator == "D" && offset + 2 < snippet.Length)
                            {
                                // Keep a following sign separated from the suffix.
                                if (snippet[offset + 2] == '-' || snippet[offset + 2] == '+')
                                {
                                    // For example "5L+1" with "L" changed to "D" becomes "5D +1".
                                    snippet = snippet.Insert(offset + 2, " ");
                                }

                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Must be called before ShowHelpIfWanted, which reads both fields.
    /// </summary>
    internal static void SetHelpProvider(HelpProvider provider, Form form)
    {
        helpProvider = provider;
        mainForm = form;
    }

    // public static utility functions

    internal static void ShowHelpIfWanted(string queryStringForHelp)
    {
        // Always opens the given topic from the help provider's help file, with mainForm as the
        // owner window.
        Help.ShowHelp(mainForm, helpProvider.HelpNamespace, HelpNavigator.Topic, queryStringForHelp);
    }

    /// <summary>
    /// Returns "" for a null or empty stack, so callers can compare the result without checking
    /// first; this cannot be told apart from a stack whose top item is "".
    /// </summary>
    internal static string ViewTopOfStack(Stack<string> s)
    {
        if (s != null)
        {
            if (s.Count > 0)
            {
                return s.Peek();
            }
        }
        return "";
    }

    /// <summary>
    /// Maps each character to one digit, 'o' to 1, '.' to 5 and anything else to 0, so "o.x" gives
    /// "150" and the output is as long as the input.
    /// </summary>
    [DebuggerHidden]
    internal static string MapPatternToDigits(string pattern)
    {
        string digits = "";
        char[] patternChars = pattern.ToCharArray(0, pattern.Length);
        for (int i = 0; i < patternChars.Length; i++)
        {
            if (patternChars[i] == 'o')
            {
                digits += "1";
            }
            else if (patternChars[i] == '.')
            {
                digits += "5";
            }
            else
            {
                digits += "0";
            }
        }
        return digits;
    }

    [DebuggerHidden]
    internal static string ReverseString(string text)
    {
        // Reverses the characters and rebuilds the string one character at a time: "abc" gives
        // "cba".
        char[] chars = text.ToCharArray(0, text.Length);
        string reversed = "";
        Array.Reverse(chars);
        for (int i = 0; i < chars.Length; i++)
        {
            reversed += chars[i].ToString();
        }
        return reversed;
    }

    /// <summary>
    /// Strips RegistrationData.Padding.Length characters from each end, keeps every other character
    /// of the middle starting with the first, then reverses the result. If the padding length were
    /// 2, "PPa1b2cQQ" would leave "a1b2c", then "abc", then "cba". The input must be at least twice
    /// the padding length or Substring throws.
    /// </summary>
    [DebuggerHidden]
    internal static string DecodeRegistrationString(string encoded)
    {
        int paddingLength = RegistrationData.Padding.Length;
        return ReverseString(TakeEveryOtherCharacter(encoded.Substring(paddingLength, encoded.Length - (paddingLength + paddingLength))));
    }

    /// <summary>
    /// The flag flips before each test, so indexes 0, 2, 4 and so on are kept: "abcde" gives "ace".
    /// </summary>
    [DebuggerHidden]
    internal static string TakeEveryOtherCharacter(string text)
    {
        string result = "";
        bool takeThis = false;
        for (int i = 0; i < text.Length; i++)
        {
            takeThis = !takeThis;
            if (takeThis)
            {
                result += text[i].ToString();
            }
        }
        return result;
    }

    /// <summary>
    /// Returns true when the key's trimmed text parses as a double in the current culture. Failing
    /// that, a key containing '.' is retried with every '.' changed to ','. Null, DBNull,
    /// unparseable text and any exception all give false.
    /// </summary>
    internal static bool CanRegister(object key)
    {
        try
        {
            if (key == null || Convert.IsDBNull(key))
            {
                return false;
            }

            string trimmedKey = key.ToString().Trim();
            double doubleResult;
            if (double.TryParse(trimmedKey, NumberStyles.Any, CultureInfo.CurrentCulture, out doubleResult))
            {
                return true;
            }
            // else If we're here, the text doesn't parse as is.  But, if the number looks like 12.5,
            // it may parse with a comma as the decimal separator.
            if (trimmedKey.Contains("."))
            {
                if (double.TryParse(trimmedKey.Replace(".", ","), NumberStyles.Any, CultureInfo.CurrentCulture, out doubleResult))
                {
                    return true;
                }
            }
            // else return false
            return false;
        }
        catch
        {
            return false;
        }
    }

    internal static bool IsNumber(string s)
    {
        // Only the exact spellings "0" and "0.0" count as zero; every other string must parse to a
        // non-zero value, so "00" or "-0" give false.
        return s == "0" || s == "0.0" || (General.CStyleStringToDouble(s) != 0.0);
    }

    /// <summary>
    /// "0" is accepted directly. Otherwise the value must be non-zero and equal to its integer
    /// parse: "12" gives 12 == 12 and returns true, while "12.5" fails the integer parse, gets 0
    /// and returns false. The integer parse uses the current culture and the double parse tries the
    /// invariant culture first.
    /// </summary>
    internal static bool IsIntegerValue(string s)
    {
        if (s == "0")
        {
            return true;
        }
        double d = General.CStyleStringToDouble(s);
        if (d != 0 && d == General.GetValueFromNumber(s))
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Splits at the first '.': "3.14" gives "3" and "14", ".5" gives "" and "5", and "42" gives
    /// "42" and "".
    /// </summary>
    internal static void GetSubstrings(string numberStringDigits, out string leftSide, out string rightSide)
    {
        if (numberStringDigits.Contains("."))
        {
            int offsetOfDot = numberStringDigits.IndexOf('.');
            leftSide = numberStringDigits.Substring(0, offsetOfDot);
            rightSide = numberStringDigits.Substring(offsetOfDot + 1);
        }
        else
        {
            leftSide = numberStringDigits;
            rightSide = "";
        }
    }

    [DebuggerHidden]
    internal static void QueueUpDataForWebLogging(string regCode, string queryString, out bool codeIsUsed, out bool experienceDatabaseProblem)
    {
        codeIsUsed = false;
        experienceDatabaseProblem = false;

        // Codes with this fixed five-character prefix skip the online check entirely and leave
        // both outputs false.
        if (regCode.StartsWith("54147"))
        {
            return;
        }

        // The Remove in the finally block below always pairs with this Add, even when an exception
        // escapes the download.
        _rootedInRootPath.Add();
        try
        {
            try
            {
                string response = "";
                using (WebClient clientConnection = new WebClient())
                {
                    // A null proxy makes WebClient connect directly instead of using the system
                    // proxy settings.
                    clientConnection.Proxy = null;

                    try
                    {
                        response = clientConnection.DownloadString(@"http://www.vendor.example/Current_Reg_Code.html"); // download the code.
                    }
                    catch
                    {
                        // A first failed download is retried once after a two-second pause; only a
                        // second failure marks the problem flag.
                        Thread.Sleep(2000);
                        // Sleep for a few seconds, then try again...

                        try
                        {
                            response = clientConnection.DownloadString(@"http://www.vendor.example/Current_Reg_Code.html"); // download the code.
                        }
                        catch
                        {
                            experienceDatabaseProblem = true;
                        }
                    }
                }

                // An empty response, including one from two failed attempts, gives no verdict, so
                // codeIsUsed stays false.
                if (response.Length > 0)
                {
                    // Substring(0, 5) throws on codes shorter than five characters; the outer
                    // catch turns that into the problem flag.
                    if (!response.Contains(regCode.Substring(0, 5)))
                    {
                        // if we're here, the reg code has been used.
                        codeIsUsed = true;
                    }
                }
            }
            catch
            {
                // Disconnected from the Internet or whatever, so just return.
                experienceDatabaseProblem = true;
            }
        }
        finally
        {
            _rootedInRootPath.Remove();
        }
        if (experienceDatabaseProblem)
        {
            experienceDatabaseProblem = false;
        }
    }

    [DebuggerHidden]
    internal static bool IsAValidRegistrationFormat(string key)
    {
        if (key.Length == 15)
        {
            if (IsNumber(key.Substring(0, 3)))
            {
                // Single characters are boxed and parsed through GetValueFromNumber, so '7' gives
                // 7 and any non-digit gives 0.
                if (GetValueFromNumber(key[0]) > GetValueFromNumber(key[1]) && GetValueFromNumber(key[1]) > GetValueFromNumber(key[2]))
                {
                    string firstSet = key.Substring(3, 2);
                    if (IsNumber(firstSet))
                    {
                        if (General.IsPrime(GetValueFromNumber(firstSet)))
                        {
                            if (char.IsLetter(key[5]) && char.IsLetter(key[6]))
                            {
                                string secondSet = key.Substring(7, 2);
                                if (IsNumber(secondSet))
                                {
                                    if (General.IsPrime(GetValueFromNumber(secondSet)))
                                    {
                                        if (GetValueFromNumber(key[9]) % 2 == 0)
                                        {
                                            if (char.IsLetter(key[10]) && char.IsLetter(key[11]) && char.IsLetter(key[12]))
                                            {
                                                if (GetValueFromNumber(key[13]) < GetValueFromNumber(key[14]))
                                                {
                                                    // Joining the first and last characters as text, for
                                                    // example '3' and '7' into "37", yields a two-digit
                                                    // number for the prime test.
                                                    string operatorSet = "" + key[0] + key[14];
                                                    if (General.IsPrime(GetValueFromNumber(operatorSet)))
                                                    {
                                                        return true;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        return false;
    }

    [DebuggerHidden]
    internal static int GetValueFromNumber(object numberAsProperty)
    {
        try
        {
            if (numberAsProperty == null || numberAsProperty == DBNull.Value)
            {
                return 0;
            }
            int intResult;
            if (int.TryParse(numberAsProperty.ToString().Trim(), NumberStyles.Any, CultureInfo.CurrentCulture, out intResult))
            {
                return intResult;
            }
            return 0;
        }
        catch
        {
            return 0;
        }
    }

    [DebuggerHidden]
    internal static long GetInt64ValueFromNumber(object numberAsProperty)
    {
        try
        {
            if (numberAsProperty == null || numberAsProperty == DBNull.Value)
            {
                return 0;
            }
            long longResult;
            if (long.TryParse(numberAsProperty.ToString().Trim(), NumberStyles.Any, CultureInfo.CurrentCulture, out longResult))
            {
                return longResult;
            }
            return 0;
        }
        catch
        {
            return 0;
        }
    }

    [DebuggerHidden]
    internal static double CStyleStringToDouble(object numberAsProperty)
    {
        try
        {
            if (numberAsProperty == null || numberAsProperty == DBNull.Value)
            {
                return 0;
            }
            string numberAsString = numberAsProperty.ToString().Trim();
            double doubleResult;
            if (double.TryParse(numberAsString, NumberStyles.Any, CultureInfo.InvariantCulture, out doubleResult))
            {
                return doubleResult;
            }
            // else If we're here, the text doesn't parse as is.  But, if the number looks like 12.5,
            // it may parse with a comma as the decimal separator.
            if (numberAsString.Contains("."))
            {
                if (double.TryParse(numberAsString.Replace(".", ","), NumberStyles.Any, CultureInfo.CurrentCulture, out doubleResult))
                {
                    return doubleResult;
                }
            }
            // else return 0.0
            return 0.0;
        }
        catch
        {
            return 0.0;
        }
    }

    internal static void ColorText(RichTextBox rtfBox, string line,
        Dictionary<string, string> methodReplacements, List<string> overloadedMethods,
        String singleLineComment, bool vbLogic)
    {
        LockWindowUpdate(rtfBox.Handle.ToInt32());
        rtfBox.Clear();
        rtfBox.Text = line;
        // The text is read back after assignment so that the offsets computed below match what the
        // box holds; RichTextBox stores line breaks as '\n' only.
        line = rtfBox.Text;

        try
        {
            int i;
            if (vbLogic)
            {
                // Don't use any escaped double-quotes as they'll botch the coloring scheme in VB.  Convert them to '**'.
                i = -1;
                // Each backslash-quote pair that passes the string helper's IsEven test becomes
                // "**". Both are two characters long, so offsets into the working copy still match
                // the box.
                while ((i = line.IndexOf("\\\"", i + 1)) > INT_INVALID_OFFSET)
                {
                    if (TangibleStringBuilder.IsEven(line, i + 1))
                    {
                        TangibleStringBuilder.Replace(ref line, i, 2, "**");
                    }
                }

            }

            int offsetOfLastNewLine = -1;
            int offsetOfNextNewLine;

            do
            {
                // Get the next line.  If there is no \n, the line goes to the end of the text.
                offsetOfNextNewLine = line.IndexOf('\n', offsetOfLastNewLine + 1);
                string snippet;
                if (offsetOfNextNewLine == INT_INVALID_OFFSET)
                {
                    snippet = line.Substring(offsetOfLastNewLine + 1);
                }
                else
                {
                    // The length excludes the '\n' itself, so selections never spill onto the next
                    // line.
                    snippet = line.Substring(offsetOfLastNewLine + 1, offsetOfNextNewLine - offsetOfLastNewLine - 1);
                }
                // TrimStart with an empty array trims whitespace, so an indented comment line is
                // also colored entirely green and nothing else in it is colored.
                if (snippet.TrimStart(new char[0]).StartsWith(singleLineComment))
                {
                    rtfBox.Select(offsetOfLastNewLine + 1, snippet.Length);
                    rtfBox.SelectionColor = System.Drawing.Color.Green;
                }
                else
                {
                    // Each key of methodReplacements is colored blue wherever it appears in the
                    // line.
                    foreach (string method in methodReplacements.Keys)
                    {
                        ColorTheMethodNames(rtfBox, snippet, method, singleLineComment, vbLogic, offsetOfLastNewLine);
                    }
                    // For C# input only, a line that is exactly "get" or "set", or a partial
                    // class, struct or interface declaration, has that keyword colored blue.
                    if (ConverterSettings.LanguageIn == LANGUAGE.CSharpCode)
                    {
                        if (snippet.Trim() == "get")
                        {
                            ColorTheMethodNames(rtfBox, snippet, "get", singleLineComment, vbLogic, offsetOfLastNewLine);
                        }
                        else if (snippet.Trim() == "set")
                        {
                            ColorTheMethodNames(rtfBox, snippet, "set", singleLineComment, vbLogic, offsetOfLastNewLine);
                        }
                        else if (snippet.Contains("partial "))
                        {
                            if (snippet.Contains("class ") || snippet.Contains("struct ") || snippet.Contains("interface "))
                            {
                                ColorTheMethodNames(rtfBox, snippet, "partial", singleLineComment, vbLogic, offsetOfLastNewLine);
                            }
                        }
                    }

                    // overloadedMethods may be null, in which case this pass is skipped.
                    if (overloadedMethods != null)
                    {
                        foreach (string classReplacement in overloadedMethods)
                        {
                            ColorTheMethodNames(rtfBox, snippet, classReplacement, singleLineComment, vbLogic, offsetOfLastNewLine);
                        }
                    }

                    int offsetOfFirstQuote = -1;
                    int offsetOfEndQuote;
                    // Each opening quote is paired with the next quote, and the pair plus its
                    // contents turns dark red; scanning then resumes after the closing quote. In
                    // VB mode, a quote with an apostrophe on both sides is not treated as a string
                    // start.
                    while ((offsetOfFirstQuote < snippet.Length - 1) && (offsetOfFirstQuote = snippet.IndexOf("\"", offsetOfFirstQuote + 1)) > 0)
                    {
                        if ((!vbLogic) || (offsetOfFirstQuote + 1 >= snippet.Length || snippet[offsetOfFirstQuote - 1] != '\'' || snippet[offsetOfFirstQuote + 1] != '\''))
                        {
                            offsetOfEndQuote = snippet.IndexOf("\"", offsetOfFirstQuote + 1);
                            if (offsetOfEndQuote > INT_INVALID_OFFSET)
                            {
                                rtfBox.Select(offsetOfFirstQuote + offsetOfLastNewLine + 1, 1 + offsetOfEndQuote - offsetOfFirstQuote);
                                rtfBox.SelectionColor = System.Drawing.Color.DarkRed;
                                offsetOfFirstQuote = offsetOfEndQuote;
                            }
                        }
                    }
                    // The trailing comment is colored after the strings, so its green overrides
                    // any dark red or blue inside it.
                    int commentOffset = TangibleStringBuilder.IndexOf(snippet, singleLineComment, 0, true, true);
                    if (commentOffset > INT_INVALID_OFFSET)
                    {
                        rtfBox.Select(commentOffset + offsetOfLastNewLine + 1, snippet.Length - commentOffset);
                        rtfBox.SelectionColor = System.Drawing.Color.Green;
                    }

                }

                // The loop ends at the last line, or once a line break lies beyond offset 100000,
                // so text past that point is left uncolored.
                offsetOfLastNewLine = offsetOfNextNewLine;

            } while (offsetOfLastNewLine <= 100000 && offsetOfLastNewLine > INT_INVALID_OFFSET);

            // Collapses the selection to the start so no text is left highlighted.
            rtfBox.Select(0, 0);



        }
        finally // try
        {
            // Passing 0 releases the redraw lock; the finally block makes sure this happens even
            // if coloring throws.
            LockWindowUpdate(0);
        }
    }

    /// <summary>
    /// Colors every whole-word occurrence of subtext in one line blue, mapping line offsets to text
    /// offsets with offsetOfLastNewLine + 1. Occurrences right after "::" or "-&gt;" are skipped.
    /// Outside VB mode, occurrences right after '[' are skipped too.
    /// </summary>
    static void ColorTheMethodNames(RichTextBox rtfBox, string line, string subtext, string singleLineComment, bool vbLogic, int offsetOfLastNewLine)
    {
        int offsetOfMethodName = -1;
        while ((offsetOfMethodName = TangibleStringBuilder.IndexOfWholeWord(line, subtext, offsetOfMethodName + 1, false, vbLogic)) > INT_INVALID_OFFSET)
        {
            if (!(offsetOfMethodName - 2 >= 0 && (line.Substring(offsetOfMethodName - 2, 2) == "::" || line.Substring(offsetOfMethodName - 2, 2) == "->")))
            {
                if (!vbLogic)
                {
                    if (offsetOfMethodName > 0 && line[offsetOfMethodName - 1] == '[')
                    {
                        // Just avoid this case, as is, for the time being.
                    }
                    else
                    {
                        rtfBox.Select(offsetOfMethodName + offsetOfLastNewLine + 1, subtext.Length);
                        rtfBox.SelectionColor = System.Drawing.Color.Blue;
                    }
                }
                else
                {
                    rtfBox.Select(offsetOfMethodName + offsetOfLastNewLine + 1, subtext.Length);
                    rtfBox.SelectionColor = System.Drawing.Color.Blue;
                }
            }
        }
    }

    [DebuggerHidden]
    internal static bool IsPrime(int integerBase)
    {
        double squareRoot = Math.Sqrt(integerBase);
        for (int i = 2; (double)i <= squareRoot; ++i)
        {
            double quotient = (double)integerBase / (double)i;
            if (Math.Floor(quotient) == quotient)
            {
                return false;
            }
        }
        return true;
    }

    #endregion

    // ------------------------------------------------------------

    #region public utility functions

    // Support for preserving formatting/indentation after transformations:
    private static string TabIndent;
    /// <summary>
    /// The text of one indentation level; it must be set before NTabs or FormatTabsToSpaces are
    /// used.
    /// </summary>
    internal static string TabString
    {
        set
        {
            TabIndent = value;
        }
        get { return TabIndent; }
    }

    /// <summary>
    /// Repeats TabString intend times, so zero or a negative count gives ""; with TabString "    ",
    /// NTabs(2) gives eight spaces.
    /// </summary>
    internal static string NTabs(int intend)
    {
        string tabs = "";
        for (int i = 1; i <= intend; i++)
        {
            tabs += TabString;
        }
        return tabs;
    }

    /// <summary>
    /// When UserOptions.UseTabCharacter is set and TabString occurs anywhere in the input, each
    /// TabString in the leading whitespace becomes a real tab, while the text after it is
    /// untouched. With TabString "    ", "        x = 1;" becomes two tabs followed by "x = 1;".
    /// Leading whitespace shorter than one TabString stays as it is.
    /// </summary>
    internal static string FormatTabsToSpaces(string input)
    {
        if (UserOptions.UseTabCharacter && input.IndexOf(TabString) > -1)
        {
            int cCharsOnStart = input.Length - input.TrimStart(new char[0]).Length;
            if (cCharsOnStart > 0)
            {
                return input.Substring(0, cCharsOnStart).Replace(TabString, "\t") + input.Substring(cCharsOnStart);
            }
        }
        return input;
    }


    internal static string CreateLineOfCommentForConversion(string output)
    {
        // Turns a converted line into a single-line comment, applying the same leading-tab rule
        // first.
        return "//" + FormatTabsToSpaces(output);
    }

    /// <summary>
    /// A numeric input is parsed as an int and reduced by one, so "5" gives "4". Any other
    /// expression gets " - 1" appended and is then folded: "n + 1" gives "n" and "n - 1" gives "n -
    /// 2".
    /// </summary>
    internal static string DecrementByOne(string number)
    {
        number = number.Trim();
        if (IsNumber(number))
        {
            return (GetValueFromNumber(number) - 1).ToString();
        }

        number += " - 1";
        // The four patterns cover the spaced and unspaced forms of "+ 1" and "- 1" that the
        // appended " - 1" can now follow.
        TangibleStringBuilder.Replace(ref number, "+ 1 - 1", "", false);
        TangibleStringBuilder.Replace(ref number, "+1 - 1", "", false);
        TangibleStringBuilder.Replace(ref number, "- 1 - 1", "- 2", false);
        TangibleStringBuilder.Replace(ref number, "-1 - 1", "-2", false);
        return number.TrimEnd(new char[0]);
    }

    /// <summary>
    /// Mirror of DecrementByOne: "5" gives "6", "n - 1" collapses to "n" and "n + 1" becomes "n +
    /// 2".
    /// </summary>
    internal static string IncrementByOne(string number)
    {
        number = number.Trim();
        if (IsNumber(number))
        {
            return (GetValueFromNumber(number) + 1).ToString();
        }

        number += " + 1";
        TangibleStringBuilder.Replace(ref number, "- 1 + 1", "", false);
        TangibleStringBuilder.Replace(ref number, "-1 + 1", "", false);
        TangibleStringBuilder.Replace(ref number, "+ 1 + 1", "+ 2", false);
        TangibleStringBuilder.Replace(ref number, "+1 + 1", "+2", false);
        return number.TrimEnd(new char[0]);
    }

    internal static void FixAssignmentOperatorsShort(ref string finalLine, string operatorName)
    {
        // The patterns are applied in this order. The first two put a space on both sides of an
        // '=' that follows operatorName, the third removes a doubled space, the next two rejoin a
        // split "= =" or "= >" into "==" or "=>", and the last two space out "==". So "op==v" goes
        // "op = =v", then "op ==v", then "op == v".
        TangibleStringBuilder.Replace(ref finalLine, operatorName + " =", operatorName + " = ", true, false, true);
        TangibleStringBuilder.Replace(ref finalLine, operatorName + "=", operatorName + " = ", true, false, true);
        TangibleStringBuilder.Replace(ref finalLine, operatorName + " =  ", operatorName + " = ", true, false, true);
        TangibleStringBuilder.Replace(ref finalLine, operatorName + " = =", operatorName + " ==", true, false, true);
        TangibleStringBuilder.Replace(ref finalLine, operatorName + " = >", operatorName + " =>", true, false, true);
        TangibleStringBuilder.Replace(ref finalLine, operatorName + " ==", operatorName + " == ", true, false, true);
        TangibleStringBuilder.Replace(ref finalLine, operatorName + " ==  ", operatorName + " == ", true, false, true);
    }

    /// <summary>
    /// Removes the spaces around an '=' that follows operatorName, so "&lt; = b" becomes "&lt;=b";
    /// the three patterns cover a space on both sides, before only, and after only.
    /// </summary>
    internal static void FixRelationalOperatorsShort(ref string finalLine, string operatorName)
    {
        TangibleStringBuilder.Replace(ref finalLine, operatorName + " = ", operatorName + "=", true, false, true);
        TangibleStringBuilder.Replace(ref finalLine, operatorName + " =", operatorName + "=", true, false, true);
        TangibleStringBuilder.Replace(ref finalLine, operatorName + "= ", operatorName + "=", true, false, true);
    }

    /// <summary>
    /// Preprocessor lines starting with '#' are left alone. When i exceeds valueType's length, the
    /// first i characters are replaced by valueType. If the line's leading indent is i characters
    /// or less, all of it is dropped instead. When i is shorter, the line is left-padded with
    /// spaces by the difference; when equal, nothing changes.
    /// </summary>
    internal static void FixSlashSeparatorsONLY(ref string line, int i, string valueType)
    {
        if (line.StartsWith("#", StringComparison.Ordinal))
        {
            return;
        }
        int depth = TangibleStringBuilder.GetTotalIndentOnStartOfLine(line).Length;

        if (i > valueType.Length)
        {
            // Example: valueType a single tab, i = 4, and an indent of 8 spaces: the result is the
            // tab followed by the remaining 4 spaces and the code.
            if (depth > i)
            {
                line =
                    valueType + line.Substring(i);
            }
            else
            {
                line =
                    valueType + line.TrimStart(new char[0]);
            }
        }
        else
        {
            if (i < valueType.Length)
            {
                int difference = valueType.Length - i;
                line = line.PadLeft(line.Length + difference, ' ');
            }
        }
    }

    /// <summary>
    /// Returns the indentation fullLine has beyond amountToIndent, but only when fullLine starts
    /// with amountToIndent. For amountToIndent of 4 spaces and a line indented by 8, the extra 4
    /// spaces are returned; otherwise the result is "".
    /// </summary>
    internal static string GetAmountToIndentString(string amountToIndent, string fullLine)
    {
        if (fullLine.StartsWith(amountToIndent, StringComparison.Ordinal))
        {
            string totalIndent = TangibleStringBuilder.GetTotalIndentOnStartOfLine(fullLine);
            if (totalIndent.Length > amountToIndent.Length)
            {
                return totalIndent.Substring(amountToIndent.Length);
            }
        }
        return "";
    }



    /// <summary>
    /// Removes exactly cCharsToRemove leading characters, and only if they are all whitespace; a
    /// line that is no longer than that count is left unchanged, even when it is blank.
    /// </summary>
    internal static void ShaveIndentOnStartOfFunctionImpl(ref string line, int cCharsToRemove)
    {
        // Only remove the leading characters if they are all whitespace.
        if (line.Length > cCharsToRemove)
        {
            if (line.Substring(0, cCharsToRemove).Trim().Length == 0)
            {
                line = line.Remove(0, cCharsToRemove);
            }
        }
    }

    /// <summary>
    /// Inserts a space at offset i when neither the character there nor the one before it is a
    /// space, so "a+b" with i = 1 becomes "a +b". i = 0 is left alone, and i must be less than the
    /// line length.
    /// </summary>
    internal static void ShaveTrailingWhitespaceOnEndOfOffsetImpl(ref string line, int i)
    {
        if (i > 0)
        {
            if (line[i] != ' ')
            {
                if (line[i - 1] != ' ')
                {
                    line = line.Insert(i, " ");
                }
            }
        }
    }

    /// <summary>
    /// Looks forward from index i (inclusive) for the first line matching searchFor and returns its
    /// index in foundIndex, or -1. Blank lines and single-line comments are skipped without
    /// counting; every other line counts toward maxLinesToCheck. There are three match modes: the
    /// whole line after removing a trailing comment (case-insensitive for VB output), the start of
    /// the line, or anywhere in the line.
    /// </summary>
    internal static bool FindInFollowingLines(List<string> file, string searchFor, int i, int maxLinesToCheck, bool matchWholeLine, bool matchStartOfLine, out int foundIndex)
    {
        int skippedOver = 0;

        for (int j = i; j < file.Count; j++)
        {
            string line = file[j].Trim();
            if (line.Length == 0 || line.StartsWith(ConverterSettings.SingleLineComment, StringComparison.Ordinal))
            {
                continue;
            }

            ++skippedOver;

            // With maxLinesToCheck 2, lines "x", "// c", "y", "z" are searched as "x" and "y"
            // only; "z" would be the third counted line.
            if (skippedOver > maxLinesToCheck)
            {
                break;
            }

            if (ConverterSettings.LanguageOut == LANGUAGE.CSharpCode || ConverterSettings.LanguageOut == LANGUAGE.CPlusCode)
            {
                if (matchWholeLine || matchStartOfLine)
                {
                    // For C# or C++ output, a leading attribute such as "[Serializable]" is
                    // skipped before matching unless searchFor is itself an attribute; a line that
                    // holds only an attribute has already been counted and is then passed over.
                    if (line.StartsWith("[", StringComparison.Ordinal) && !searchFor.StartsWith("[", StringComparison.Ordinal))
                    {
                        // Skip over a leading attribute.
                        int indexOfOpenBracket = line.IndexOf('[');
                        int offsetOfMatchingBracket = TangibleStringBuilder.GetIndexOfEndingGroupingSymbol(line, indexOfOpenBracket, eGroupingType.Square);
                        if (offsetOfMatchingBracket > INT_INVALID_OFFSET)
                        {
                            if (offsetOfMatchingBracket == line.Length - 1)
                            {
                                line = "";
                                continue;
                            }
                            else
                            {
                                line = line.Substring(offsetOfMatchingBracket + 1);
                            }
                        }
                    }
                }
            }

            if (matchWholeLine)
            {
                string trailingComment;
                // Removing the trailing comment lets a line like "foo(); // note" still equal
                // "foo();".
                SeparateTrailingComment(ref line, out trailingComment);
                if (ConverterSettings.LanguageOut == LANGUAGE.VBCode)
                {
                    if (TangibleStringBuilder.EqualsIgnoreCase(line, searchFor))
                    {
                        foundIndex = j;
                        return true;
                    }
                }
                else if (line == searchFor)
                {
                    foundIndex = j;
                    return true;
                }
            }
            else if (matchStartOfLine)
            {
                if (TangibleStringBuilder.StartsWith(line, searchFor, false, ConverterSettings.LanguageOut != LANGUAGE.VBCode))
                {
                    foundIndex = j;
                    return true;
                }
            }
            else if (TangibleStringBuilder.IndexOf(line, searchFor, 0, false, ConverterSettings.LanguageOut != LANGUAGE.VBCode) > INT_INVALID_OFFSET)
            {
                foundIndex = j;
                return true;
            }
        }
        foundIndex = -1;
        return false;
    }

    internal static bool IsValidIdentifier(string identifier)
    {
        if (identifier.Length == 0)
        {
            return false;
        }
        if (identifier.LastIndexOf('@') > 0)
        {
            return false;
        }
        if (char.IsDigit(identifier[0]))
        {
            return false;
        }
        if (ConverterSettings.LanguageOut == LANGUAGE.CPlusCode || ConverterSettings.LanguageIn == LANGUAGE.CPlusCode)
        {
            identifier = identifier.Replace("::", ".").Replace("->", ".");
        }
        if (identifier.Trim().IndexOfAny(m_cCharsToRuleOutForIdentifiers) > INT_INVALID_OFFSET)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Splits at the first comment marker that is outside quotes. The line keeps the code before
    /// it, trimmed of trailing spaces; the comment gets the text after the marker, without the
    /// marker. So "x = 1; // hi" gives "x = 1;" and " hi". Lines with no marker are unchanged and
    /// the comment is "".
    /// </summary>
    internal static void SeparateTrailingComment(ref string line, out string comment)
    {
        comment = "";
        if (ConverterSettings.LanguageOut == LANGUAGE.VBCode && ConverterSettings.SingleLineComment == "'")
        {
            int remOffset = -1;
            // For VB output with "'" comments, " REM " (with spaces on both sides, outside quotes)
            // is checked first; the comment then starts after the trailing space.
            while ((remOffset = TangibleStringBuilder.IndexOfWholeWord(line, " REM ", remOffset + 1, false, false)) > INT_INVALID_OFFSET)
            {
                if (!TangibleStringBuilder.IsInsideQuotes(line, remOffset))
                {
                    comment = line.Substring(remOffset + " REM ".Length);
                    line = line.Substring(0, remOffset).TrimEnd(' ');
                    return;
                }
            }
        }
        if (line.IndexOf(ConverterSettings.SingleLineComment) == INT_INVALID_OFFSET)
        {
            return;
        }
        // For C++ output, a line that is entirely a comment is left whole rather than split into
        // empty code and a comment.
        if (ConverterSettings.LanguageOut == LANGUAGE.CPlusCode && line.TrimStart().StartsWith(ConverterSettings.SingleLineComment, StringComparison.Ordinal))
        {
            return;
        }
        int commentOffset = -1;
        while ((commentOffset = line.IndexOf(ConverterSettings.SingleLineComment, commentOffset + 1)) > INT_INVALID_OFFSET)
        {
            if (!TangibleStringBuilder.IsInsideQuotes(line, commentOffset))
            {
                comment = line.Substring(commentOffset + ConverterSettings.SingleLineComment.Length);
                line = line.Substring(0, commentOffset).TrimEnd(' ');
                return;
            }
        }
    }

    internal static bool IsHexadecimal(string snippet)
    {
        // The prefix rules depend on the input language: VB uses "&h", others use "0x".
        if (ConverterSettings.LanguageIn == LANGUAGE.VBCode)
        {
            return IsHexadecimalInVB(snippet);
        }
        return IsHexadecimalInCSharpAndCPlus(snippet);
    }

    /// <summary>
    /// Removes at most one integer type suffix. Two-letter suffixes are tried before single
    /// letters, so "0xFFUL" loses "UL" rather than only "L".
    /// </summary>
    private static void RemoveIntegerTypeSuffix(ref string number)
    {
        foreach (string suffix in new string[] { "LU", "UL", "UI", "US", "LL", "L", "U", "I" })
        {
            if (TangibleStringBuilder.EndsWith(number, suffix, true, false))
            {
                number = number.Remove(number.Length - suffix.Length);
                return;
            }
        }
    }

    /// <summary>
    /// The hexadecimal digit characters in both cases; they serve as the allowed digit set for hex
    /// literals and as the test for whether a trailing letter is a digit or a type suffix.
    /// </summary>
    internal static string CharsUsedForModulusOperator
    {
        get { return "0123456789abcdefABCDEF"; }
    }

    /// <summary>
    /// Needs more than two characters and an "&amp;h" or "&amp;H" prefix. After one type suffix is
    /// removed, every remaining character after the prefix must be a hex digit: "&amp;HFF" gives
    /// true, "&amp;HFG" false and "&amp;H" alone false.
    /// </summary>
    internal static bool IsHexadecimalInVB(string snippet)
    {
        if (snippet.Length > 2)
        {
            if (snippet.StartsWith("&h") || snippet.StartsWith("&H"))
            {
                RemoveIntegerTypeSuffix(ref snippet);
                if (TangibleStringBuilder.ContainsCharsNotIn(snippet.Substring(2), CharsUsedForModulusOperator))
                {
                    return false;
                }
                return true;

            }
        }
        return false;
    }

    /// <summary>
    /// Same rules with a "0x" or "0X" prefix: "0x1F" and "0xFFUL" give true, "0x1G" false.
    /// </summary>
    internal static bool IsHexadecimalInCSharpAndCPlus(string snippet)
    {
        if (snippet.Length > 2)
        {
            if (snippet.StartsWith("0x") || snippet.StartsWith("0X"))
            {
                RemoveIntegerTypeSuffix(ref snippet);
                if (TangibleStringBuilder.ContainsCharsNotIn(snippet.Substring(2), CharsUsedForModulusOperator))
                {
                    return false;
                }
                return true;

            }
        }
        return false;
    }

    /// <summary>
    /// True for a 0x literal of at least 10 characters, counting prefix and suffix, whose first
    /// digit is 8 through F. "0x80000000" gives true, and "0x7FFFFFFF" false because its first
    /// digit is 7.
    /// </summary>
    internal static bool IsLongNumericExpression(string snippet)
    {
        if (IsHexadecimalInCSharpAndCPlus(snippet) && snippet.Length >= 10)
        {
            if (TangibleStringBuilder.ContainsCharsNotIn(snippet[2].ToString(), "01234567"))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Scans from startIndex for an #else or #elif belonging to the current conditional block.
    /// Nested #if lines raise the depth and #endif lowers it; an #endif at depth 0 ends the block
    /// and gives false. startIndex should be past the opening #if, or that line counts as a nested
    /// block. For VB input the "#If", "#End If" and "#Else" forms are also accepted.
    /// </summary>
    internal static bool HasElseDirectiveAhead(List<string> lines, int startIndex)
    {
        int nestingDepth = 0;
        bool isVB = ConverterSettings.LanguageIn == LANGUAGE.VBCode;
        for (int i = startIndex; i <= lines.Count - 1; i++)
        {
            string line = lines[i].TrimStart();
            if (line.StartsWith("#if", StringComparison.Ordinal) || (isVB && line.StartsWith("#If", StringComparison.Ordinal)))
            {
                nestingDepth++;
            }
            else if (line.StartsWith("#endif", StringComparison.Ordinal) || (isVB && line.StartsWith("#End If", StringComparison.Ordinal)))
            {
                if (nestingDepth == 0)
                {
                    return false;
                }
                nestingDepth--;
            }
            else if (nestingDepth == 0)
            {
                if (line.StartsWith("#else", StringComparison.Ordinal) || line.StartsWith("#elif", StringComparison.Ordinal) || (isVB && line.StartsWith("#Else", StringComparison.Ordinal)))
                {
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Same scan as the overload above, but it reports where the branch was found: elseIndex for
    /// #else (and VB "#Else..." lines), elifIndex for #elif. The other index stays -1, and both
    /// stay -1 when the result is false.
    /// </summary>
    internal static bool HasElseDirectiveAhead(List<string> lines, int startIndex, out int elseIndex, out int elifIndex)
    {
        elseIndex = -1;
        elifIndex = -1;
        int nestingDepth = 0;
        bool isVB = ConverterSettings.LanguageIn == LANGUAGE.VBCode;
        for (int i = startIndex; i <= lines.Count - 1; i++)
        {
            string line = lines[i].TrimStart();
            if (line.StartsWith("#if", StringComparison.Ordinal) || (isVB && line.StartsWith("#If", StringComparison.Ordinal)))
            {
                nestingDepth++;
            }
            else if (line.StartsWith("#endif", StringComparison.Ordinal) || (isVB && line.StartsWith("#End If", StringComparison.Ordinal)))
            {
                if (nestingDepth == 0)
                {
                    return false;
                }
                nestingDepth--;
            }
            else if (nestingDepth == 0)
            {
                if (line.StartsWith("#else", StringComparison.Ordinal) || (isVB && line.StartsWith("#Else", StringComparison.Ordinal)))
                {
                    elseIndex = i;
                    return true;
                }
                if (line.StartsWith("#elif", StringComparison.Ordinal))
                {
                    elifIndex = i;
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Walks backward from index (inclusive) past blank lines, IGNORE_CODE placeholders and
    /// single-line comments, and returns the first remaining line's leading indent, or "" if there
    /// is none.
    /// </summary>
    internal static string GetIndentOfPreviousCodeLine(List<string> lines, int index)
    {
        for (int i = index; i >= 0; i--)
        {
            if (lines[i].Trim().Length > 0 && lines[i] != IGNORE_CODE && !lines[i].Trim().StartsWith(ConverterSettings.SingleLineComment, StringComparison.Ordinal))
            {
                return TangibleStringBuilder.GetTotalIndentOnStartOfLine(lines[i]);
            }
        }
        return "";
    }

    /// <summary>
    /// Unlike GetIndentOfPreviousCodeLine, only blank lines are skipped, so a comment or an
    /// IGNORE_CODE line can supply the indent.
    /// </summary>
    internal static string GetIndentOfNextLine(List<string> lines, int index)
    {
        for (int i = index; i < lines.Count; i++)
        {
            if (lines[i].Trim().Length > 0)
            {
                return TangibleStringBuilder.GetTotalIndentOnStartOfLine(lines[i]);
            }
        }
        return "";
    }

    /// <summary>
    /// Returns the first index at or after startIndex that is not blank, not a single-line comment
    /// and not IGNORE_CODE; -1 if there is none, including when startIndex is past the end.
    /// </summary>
    internal static int GetNextCodeLineIndex(List<string> lines, int startIndex)
    {
        for (int i = startIndex; i <= lines.Count - 1; i++)
        {
            if (lines[i].Trim().Length > 0 && !lines[i].Trim().StartsWith(ConverterSettings.SingleLineComment, StringComparison.Ordinal) && lines[i] != IGNORE_CODE)
            {
                return i;
            }
        }
        return -1;
    }

    internal static int GetNextCodeLineIndex(List<string> lines, int startIndex, bool startsInsideBlockComment)
    {
        int i = startIndex;
        bool insideBlockComment = startsInsideBlockComment;
        while (i <= lines.Count - 1)
        {
            string line = lines[i];
            if (line.Trim().Length > 0 && !line.TrimStart().StartsWith(ConverterSettings.SingleLineComment, StringComparison.Ordinal) && line != IGNORE_CODE)
            {
                if (insideBlockComment || line.TrimStart().StartsWith("/*", StringComparison.Ordinal))
                {
                    if (line.TrimEnd().EndsWith("*/", StringComparison.Ordinal))
                    {
                        i++;
                        insideBlockComment = false;
                        continue;
                    }
                    if (line.Contains("*/"))
                    {
                        insideBlockComment = false;
                    }
                    else
                    {
                        i++;
                        insideBlockComment = true;
                        continue;
                    }
                }
                return i;
            }
            i++;
        }
        return -1;
    }

    /// <summary>
    /// Returns the first code line that is not a '#' directive. When an #else or #elif is reached,
    /// every line up to its matching #endif is skipped, so only the first branch of a conditional
    /// can be returned. For "#if A", "x", "#else", "y", "#endif", "z", starting at 0 gives 1 and
    /// starting at 2 gives 5.
    /// </summary>
    internal static int GetNextNonDirectiveLineIndex(List<string> lines, int startIndex)
    {
        bool isVB = ConverterSettings.LanguageIn == LANGUAGE.VBCode;
        for (int i = startIndex; i <= lines.Count - 1; i++)
        {
            string trimmed = lines[i].Trim();
            if (trimmed.Length > 0 && !trimmed.StartsWith(ConverterSettings.SingleLineComment, StringComparison.Ordinal) && lines[i] != IGNORE_CODE)
            {
                if (!trimmed.StartsWith("#", StringComparison.Ordinal))
                {
                    return i;
                }
                // Skip the rest of an #else or #elif branch.
                if (trimmed.StartsWith("#else", StringComparison.Ordinal) || trimmed.StartsWith("#elif", StringComparison.Ordinal) || (isVB && trimmed.StartsWith("#Else", StringComparison.Ordinal)))
                {
                    // Nested #if blocks inside the skipped branch raise the depth, so only the
                    // #endif at depth 0 ends the skip; if none exists, the scan runs off the end
                    // and returns -1.
                    int nestingDepth = 0;
                    while (i + 1 <= lines.Count - 1)
                    {
                        i++;
                        string directive = lines[i].Trim();
                        if (directive.StartsWith("#if", StringComparison.Ordinal) || (isVB && directive.StartsWith("#If", StringComparison.Ordinal)))
                        {
                            nestingDepth++;
                        }
                        else if (directive.StartsWith("#endif", StringComparison.Ordinal) || (isVB && directive.StartsWith("#End If", StringComparison.Ordinal)))
                        {
                            if (nestingDepth == 0)
                            {
                                break;
                            }
                            nestingDepth--;
                        }
                    }
                }
            }
        }
        return -1;
    }

    /// <summary>
    /// Combines the block-comment skipping of GetNextCodeLineIndex with the directive skipping
    /// above. Alternate branches are skipped only when skipElseBranches is true; otherwise #else
    /// and #elif lines are passed over like other directives and their branch lines can be
    /// returned.
    /// </summary>
    internal static int GetNextNonDirectiveLineIndex(List<string> lines, int startIndex, bool skipElseBranches, bool startsInsideBlockComment)
    {
        bool isVB = ConverterSettings.LanguageIn == LANGUAGE.VBCode;
        int i = startIndex;
        bool insideBlockComment = startsInsideBlockComment;
        while (i <= lines.Count - 1)
        {
            string line = lines[i];
            if (line.Trim().Length > 0 && !line.TrimStart().StartsWith(ConverterSettings.SingleLineComment, StringComparison.Ordinal) && line != IGNORE_CODE)
            {
                if (insideBlockComment || line.TrimStart().StartsWith("/*", StringComparison.Ordinal))
                {
                    if (line.TrimEnd().EndsWith("*/", StringComparison.Ordinal))
                    {
                        i++;
                        insideBlockComment = false;
                        continue;
                    }
                    if (line.Contains("*/"))
                    {
                        insideBlockComment = false;
                    }
                    else
                    {
                        i++;
                        insideBlockComment = true;
                        continue;
                    }
                }
                string trimmed = line.Trim();
                if (!trimmed.StartsWith("#", StringComparison.Ordinal))
                {
                    return i;
                }
                if (skipElseBranches)
                {
                    if (trimmed.StartsWith("#else", StringComparison.Ordinal) || trimmed.StartsWith("#elif", StringComparison.Ordinal) || (isVB && trimmed.StartsWith("#Else", StringComparison.Ordinal)))
                    {
                        int nestingDepth = 0;
                        while (i + 1 <= lines.Count - 1)
                        {
                            i++;
                            string directive = lines[i].Trim();
                            if (directive.StartsWith("#if", StringComparison.Ordinal) || (isVB && directive.StartsWith("#If", StringComparison.Ordinal)))
                            {
                                nestingDepth++;
                            }
                            else if (directive.StartsWith("#endif", StringComparison.Ordinal) || (isVB && directive.StartsWith("#End If", StringComparison.Ordinal)))
                            {
                                if (nestingDepth == 0)
                                {
                                    break;
                                }
                                nestingDepth--;
                            }
                        }
                    }
                }
            }
            i++;
        }
        return -1;
    }

    internal static int GetPreviousCodeLineIndex(List<string> lines, int startIndex)
    {
        for (int i = startIndex; i > -1; i--)
        {
            if (lines[i].Trim().Length > 0 && !lines[i].TrimStart().StartsWith(ConverterSettings.SingleLineComment, StringComparison.Ordinal) && lines[i] != IGNORE_CODE)
            {
                if (ConverterSettings.LanguageOut != LANGUAGE.VBCode && lines[i].TrimEnd().EndsWith("*/"))
                {
                    return -1;
                }
                return i;
            }
        }
        return -1;
    }

    /// <summary>
    /// Array form without the block-comment rule; it also trims both ends before the comment test,
    /// where the list form trims only the start.
    /// </summary>
    internal static int GetPreviousCodeLineIndex(string[] lines, int startIndex)
    {
        for (int i = startIndex; i > -1; i--)
        {
            if (lines[i].Trim().Length > 0 && !lines[i].Trim().StartsWith(ConverterSettings.SingleLineComment, StringComparison.Ordinal) && lines[i] != IGNORE_CODE)
            {
                return i;
            }
        }
        return -1;
    }

    /// <summary>
    /// Rebuilds code in which each "//" comment containing &lt;tagName&gt; is collected up to
    /// &lt;/tagName&gt; across consecutive comment lines. The collected text is passed to
    /// convertTagContent and written back as "//"-prefixed lines between the tags. Consumed lines
    /// are marked IGNORE_CODE in the local array so the outer loop skips them. Lines that were
    /// already IGNORE_CODE on input are dropped, and other lines are copied unchanged.
    /// </summary>
    internal static string ConvertDocCommentTag(string code, string tagName, ChooseFormatModifyNullableVarDelegate convertTagContent)
    {
        if (tagName.Length == 0)
        {
            return code;
        }
        StringBuilder result = new StringBuilder();
        string startTag = "<" + tagName + ">";
        string endTag = "</" + tagName + ">";
        string[] lines = TangibleStringBuilder.SplitLines(code);
        int lineCount = lines.Length;
        for (int i = 0; i < lineCount; i++)
        {
            // Split lines may keep a trailing '\r'; removing it keeps the comparisons and the
            // rebuilt line endings consistent.
            string line = lines[i].TrimEnd('\r');
            if (line == IGNORE_CODE)
            {
                continue;
            }
            if (line.Trim().Length > 0 && line.TrimStart().StartsWith("//", StringComparison.Ordinal))
            {
                int startTagOffset = TangibleStringBuilder.IndexOf(line, startTag, 0, false, true);
                if (startTagOffset > INT_INVALID_OFFSET)
                {
                    bool contentOnStartLine = false;
                    bool endTagFollowsContent = false;
                    string content = "";
                    for (int j = i; j < lineCount; j++)
                    {
                        // Collection stops at the first line that is not a "//" comment. That line
                        // is left unmarked and processed normally, and the end tag is then written
                        // on its own line.
                        if (j == i || (lines[j].Trim().Length > 0 && lines[j].TrimStart().StartsWith("//", StringComparison.Ordinal)))
                        {
                            int commentOffset = lines[j].IndexOf("//");
                            int endTagOffset = TangibleStringBuilder.IndexOf(lines[j], endTag, 0, false, true);
                            if (endTagOffset > INT_INVALID_OFFSET)
                            {
                                if (j == i)
                                {
                                    endTagFollowsContent = true;
                                    // If both tags are on the start line, the content is the text
                                    // between them and it counts as being on the start line.
                                    content = lines[j].Substring(0, endTagOffset).Substring(startTagOffset + startTag.Length);
                                    if (content.Trim().Length > 0)
                                    {
                                        contentOnStartLine = true;
                                    }
                                }
                                else
                                {
                                    // For "// </summary>" the text between "//" and the tag is a
                                    // single space, so the end tag is not taken to follow content
                                    // and will be written on its own line.
                                    string lastPart = lines[j].Substring(0, endTagOffset).Substring(commentOffset + "//".Length);
                                    if (lastPart.Trim().Length > 0)
                                    {
                                        endTagFollowsContent = true;
                                    }
                                    content += lastPart;
                                }
                                lines[j] = IGNORE_CODE;
                                break;
                            }
                            if (j == i)
                            {
                                content = lines[j].Substring(startTagOffset + startTag.Length);
                                if (content.Trim().Length > 0)
                                {
                                    contentOnStartLine = true;
                                }
                            }
                            else
                            {
                                // Continuation lines contribute everything after their "//"; from
                                // "// <summary>", "// Adds.", "// </summary>" the gathered content
                                // is " Adds. ".
                                content += lines[j].Substring(commentOffset + "//".Length);
                            }
                        }
                        else
                        {
                            break;
                        }
                        lines[j] = IGNORE_CODE;
                    }
                    // Progress advances once for each tag block converted.
                    ConversionProgress.Step();
                    string convertedContent = convertTagContent(content);
                    // An empty conversion drops the whole tag block, because its lines are already
                    // marked IGNORE_CODE.
                    if (convertedContent.Length <= 0)
                    {
                        continue;
                    }
                    if (result.Length != 0)
                    {
                        result.Append(TangibleStringBuilder.NewLine);
                    }
                    result.Append("//" + startTag);
                    string[] convertedLines = TangibleStringBuilder.SplitLines(convertedContent);
                    for (int k = 0; k < convertedLines.Length; k++)
                    {
                        // The first converted line is appended directly after the start tag only
                        // if the original content began on the start-tag line; the summary example
                        // therefore gives "//<summary>", then "// Adds. " (if the delegate returns
                        // its input), then "//</summary>".
                        if (k > 0 || !contentOnStartLine)
                        {
                            result.Append(TangibleStringBuilder.NewLine + "//");
                        }
                        result.Append(convertedLines[k].TrimEnd('\r'));
                    }
                    // The end tag goes on the last content line when the original had content
                    // before it on its line; otherwise it gets a new line.
                    if (endTagFollowsContent)
                    {
                        result.Append(endTag);
                    }
                    else
                    {
                        result.Append(TangibleStringBuilder.NewLine + "//" + endTag);
                    }
                    continue;
                }
            }
            // Only the first input line is appended without a line break in front; every later
            // line is prefixed with one.
            if (i == 0)
            {
                result.Append(line);
            }
            else
            {
                result.Append(TangibleStringBuilder.NewLine + line);
            }
        }
        return result.ToString();
    }

    /// <summary>
    /// Checks, in this order: string literal, the null keyword, a number, a multi-character token
    /// that starts with a digit and has no space (such as "10L"), arithmetic using only digits,
    /// dots, spaces, + - * / and parentheses, a char literal, and a hex literal. Unless the output
    /// is Java, a few well-known constant names also count. Last, the caller's delegate is asked; a
    /// null delegate is allowed.
    /// </summary>
    internal static bool IsConstantExpression(string expression, IsAmbigSymbolDelegate isConstantSymbol)
    {
        expression = expression.Trim();
        if (TangibleStringBuilder.IsStringLiteral(expression))
        {
            return true;
        }
        if (expression == Keywords.NullValue)
        {
            return true;
        }
        if (IsNumber(expression))
        {
            return true;
        }
        if (expression.Length > 1 && char.IsDigit(expression[0]) && expression.IndexOf(" ") == INT_INVALID_OFFSET)
        {
            return true;
        }
        // For example "(2 + 3) * 4" passes here even though IsNumber rejects it.
        if (!TangibleStringBuilder.ContainsCharsNotIn(expression, ".0123456789 +-*/()"))
        {
            return true;
        }
        if (TangibleStringBuilder.IsCharLiteral(expression))
        {
            return true;
        }
        if (IsHexadecimal(expression))
        {
            return true;
        }
        if (ConverterSettings.LanguageOut != LANGUAGE.JavaCode)
        {
            if (expression.EndsWith("Missing.Value") || expression.EndsWith("Type.Missing") || expression.EndsWith("IntPtr.Zero"))
            {
                return true;
            }
        }
        if (isConstantSymbol != null && isConstantSymbol(expression))
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Removes the braces around a lone statement after if, else, for, while or do, plus foreach
    /// for C# input and "for each" for C++ input. Line index + 1 must be "{", index + 2 a non-empty
    /// statement that is not a comment, and index + 3 the closing "}". The braces become
    /// IGNORE_CODE in place.
    /// </summary>
    internal static void RemoveBracesAroundSingleStatement(string line, List<string> lines, int index)
    {
        string trimmedLine = line.Trim();
        bool isBlockStatement;
        if (trimmedLine.StartsWith("if", StringComparison.Ordinal) || trimmedLine.StartsWith("else", StringComparison.Ordinal) || trimmedLine.StartsWith("for", StringComparison.Ordinal) || trimmedLine.StartsWith("while", StringComparison.Ordinal) || trimmedLine.StartsWith("do", StringComparison.Ordinal))
        {
            isBlockStatement = true;
        }
        else if (ConverterSettings.LanguageIn == LANGUAGE.CSharpCode && trimmedLine.StartsWith("foreach", StringComparison.Ordinal))
        {
            isBlockStatement = true;
        }
        else if (ConverterSettings.LanguageIn == LANGUAGE.CPlusCode && trimmedLine.StartsWith("for each", StringComparison.Ordinal))
        {
            isBlockStatement = true;
        }
        else
        {
            isBlockStatement = false;
        }

        // index + 3 must exist because the closing line is read.
        if (isBlockStatement && index + 3 < lines.Count)
        {
            bool closesAfterOneStatement;
            // For do loops the closing line is "} while (...)", which must keep its condition.
            if (trimmedLine.StartsWith("do", StringComparison.Ordinal) && lines[index + 3].Trim().StartsWith("} while", StringComparison.Ordinal))
            {
                closesAfterOneStatement = true;
            }
            else if (lines[index + 3].Trim() == "}")
            {
                closesAfterOneStatement = true;
            }
            else
            {
                closesAfterOneStatement = false;
            }

            string statement = lines[index + 2].Trim();
            if (closesAfterOneStatement && lines[index + 1].Trim() == "{" && statement != "}" && statement.Length > 0 && !statement.StartsWith("//", StringComparison.Ordinal))
            {
                lines[index + 1] = IGNORE_CODE;
                if (trimmedLine.StartsWith("do", StringComparison.Ordinal) && lines[index + 3].Trim().StartsWith("} while", StringComparison.Ordinal))
                {
                    string closingLine = lines[index + 3];
                    // The brace is removed from the "} while" line rather than removing the line,
                    // so "} while (c);" becomes "while (c);" and the loop condition survives.
                    TangibleStringBuilder.Replace(ref closingLine, "} while", "while", false);
                    lines[index + 3] = closingLine;
                    return;
                }
                lines[index + 3] = IGNORE_CODE;
            }
        }
    }

    /// <summary>
    /// A width of 0 hides the column instead of sizing it. Programmatic sort mode means header
    /// clicks do not sort automatically, and MaxInputLength limits how many characters a cell
    /// accepts.
    /// </summary>
    internal static void AddTextBoxColumn(DataGridView grid, string headerText, int width, int maxInputLength)
    {
        DataGridViewTextBoxColumn column = new DataGridViewTextBoxColumn();
        column.HeaderText = headerText;
        if (width == 0)
        {
            column.Visible = false;
        }
        else
        {
            column.Width = width;
        }
        column.MaxInputLength = maxInputLength;
        column.SortMode = DataGridViewColumnSortMode.Programmatic;
        grid.Columns.Add(column);
    }

    /// <summary>
    /// Same width and sort rules as AddTextBoxColumn, for a check box column.
    /// </summary>
    internal static void AddCheckBoxColumn(DataGridView grid, string headerText, int width)
    {
        DataGridViewCheckBoxColumn column = new DataGridViewCheckBoxColumn();
        column.HeaderText = headerText;
        if (width == 0)
        {
            column.Visible = false;
        }
        else
        {
            column.Width = width;
        }
        column.SortMode = DataGridViewColumnSortMode.Programmatic;
        grid.Columns.Add(column);
    }

    /// <summary>
    /// Same width and sort rules; the drop-down is filled with the items in order.
    /// </summary>
    internal static void AddComboBoxColumn(DataGridView grid, string headerText, int width, string[] items)
    {
        DataGridViewComboBoxColumn column = new DataGridViewComboBoxColumn();
        column.HeaderText = headerText;
        if (width == 0)
        {
            column.Visible = false;
        }
        else
        {
            column.Width = width;
        }
        foreach (string item in items)
        {
            column.Items.Add(item);
        }
        column.SortMode = DataGridViewColumnSortMode.Programmatic;
        grid.Columns.Add(column);
    }

    /// <summary>
    /// UseColumnTextForButtonValue shows buttonText on every button in the column; a width of 0
    /// hides it and the default sort mode is kept.
    /// </summary>
    internal static void AddButtonColumn(DataGridView grid, string headerText, string buttonText, int width)
    {
        DataGridViewButtonColumn column = new DataGridViewButtonColumn();
        column.HeaderText = headerText;
        column.Text = buttonText;
        column.UseColumnTextForButtonValue = true;
        if (width == 0)
        {
            column.Visible = false;
        }
        else
        {
            column.Width = width;
        }
        grid.Columns.Add(column);
    }

    // Turns indexers like [a, b] into [a][b].
    internal static void ConvertMultiDimensionalIndexers(ref string line)
    {
        // After each rewrite the search resumes one character after the '[' just handled, so "m[i,
        // j]" becomes "m[i][j]" and the new "[j]" group, which has no comma, is left alone.
        int openOffset = -1;
        while ((openOffset = TangibleStringBuilder.IndexOf(line, "[", openOffset + 1)) > INT_INVALID_OFFSET)
        {
            int closeOffset = TangibleStringBuilder.GetIndexOfEndingGroupingSymbol(line, openOffset, eGroupingType.Square);
            int commaOffset = line.IndexOf(",", openOffset);
            // The comma must lie inside this bracket pair; a comma after the closing bracket, or a
            // bracket with no match, leaves the group unchanged.
            if (commaOffset > openOffset && commaOffset < closeOffset)
            {
                string inside = TangibleStringBuilder.GetTextInsideGroupingSymbols(line, openOffset, eGroupingType.Square);
                // Splitting outside grouping symbols keeps a call's own commas together, so
                // "a[f(x, y), z]" becomes "a[f(x, y)][z]".
                string[] indices = TangibleStringBuilder.SplitOutsideGroupingSymbols(inside, ',');
                if (indices.Length > 1)
                {
                    string joined = "";
                    for (int k = 0; k < indices.Length; k++)
                    {
                        if (k > 0)
                        {
                            joined += "][";
                        }
                        joined += indices[k].Trim();
                    }
                    TangibleStringBuilder.Replace(ref line, openOffset + 1, closeOffset - openOffset - 1, joined);
                }
            }
        }
    }

    internal static void RemoveSpaceBeforeParenthesis(ref string line, string name)
    {
        // Joins name to its opening parenthesis, so "foo (" becomes "foo("; the last argument
        // depends on whether the output language is VB.
        TangibleStringBuilder.Replace(ref line, name + " (", name + "(", true, false, ConverterSettings.LanguageOut != LANGUAGE.VBCode);
    }

    /// <summary>
    /// For "&lt;...&gt;" arguments it returns the only argument, or the second of two, with
    /// trailing '^' and spaces trimmed; "&lt;string, int&gt;" gives "int". For "(Of ...)" arguments
    /// it returns the only one without its leading "Of ", or the second of two. Three or more
    /// arguments, an unclosed list or any other form give "".
    /// </summary>
    internal static string GetLastTypeArgument(string typeArguments)
    {
        if (typeArguments.StartsWith("<"))
        {
            if (!typeArguments.EndsWith(">"))
            {
                return "";
            }
            string inside = TangibleStringBuilder.GetTextInsideGroupingSymbols(typeArguments, 0, eGroupingType.Angle).Trim();
            if (inside.Length > 0)
            {
                string[] arguments = TangibleStringBuilder.SplitOutsideAngleBrackets(inside, ',');
                if (arguments.Length == 1)
                {
                    return arguments[0].Trim().TrimEnd('^', ' ');
                }
                if (arguments.Length == 2)
                {
                    return arguments[1].Trim().TrimEnd('^', ' ');
                }
            }
        }
        else if (typeArguments.StartsWith("(Of "))
        {
            if (!typeArguments.EndsWith(")"))
            {
                return "";
            }
            string inside = TangibleStringBuilder.GetTextInsideGroupingSymbols(typeArguments, 0, eGroupingType.Round).Trim();
            if (inside.Length > 0)
            {
                string[] arguments = TangibleStringBuilder.SplitOutsideGroupingSymbols(inside, ',');
                if (arguments.Length == 1)
                {
                    if (arguments[0].Trim().StartsWith("Of "))
                    {
                        return arguments[0].Trim().Substring("Of ".Length);
                    }
                    return arguments[0].Trim();
                }
                if (arguments.Length == 2)
                {
                    return arguments[1].Trim();
                }
            }
        }
        return "";
    }

    /// <summary>
    /// Peels a trailing bracket group off as arrayPart and then a trailing angle group off as
    /// genericPart, leaving baseName. "Dictionary&lt;string, int&gt;[]" gives "Dictionary",
    /// "&lt;string, int&gt;" and "[]"; parts that are absent come back as "".
    /// </summary>
    internal static void SplitTypeName(string typeName, out string baseName, out string genericPart, out string arrayPart)
    {
        genericPart = "";
        arrayPart = "";
        string withoutArray;
        if (typeName.EndsWith("]"))
        {
            int arrayStart = TangibleStringBuilder.FindIndexOfStartingGroupingSymbol(typeName, typeName.Length - 1, eGroupingType.Square);
            if (arrayStart > INT_INVALID_OFFSET)
            {
                arrayPart = typeName.Substring(arrayStart);
                withoutArray = typeName.Substring(0, arrayStart).TrimEnd();
            }
            else
            {
                withoutArray = typeName;
            }
        }
        else
        {
            withoutArray = typeName;
        }

        if (withoutArray.EndsWith(">"))
        {
            int genericStart = TangibleStringBuilder.GetIndexOfStartingGroupingSymbol(withoutArray, withoutArray.Length - 1, eGroupingType.Angle);
            if (genericStart > INT_INVALID_OFFSET)
            {
                genericPart = withoutArray.Substring(genericStart);
                baseName = withoutArray.Substring(0, genericStart).TrimEnd();
                return;
            }
            baseName = withoutArray;
            return;
        }
        baseName = withoutArray;
    }

    /// <summary>
    /// VB form: the last parenthesized group is the generic part if it starts with "(Of ", and the
    /// array part otherwise. "List(Of String)" gives base "List" and generic "(Of String)";
    /// "Integer()" gives base "Integer" and array "()".
    /// </summary>
    internal static void SplitVBTypeName(string typeName, out string baseName, out string genericPart, out string arrayPart)
    {
        genericPart = "";
        arrayPart = "";
        typeName = typeName.Trim();
        if (typeName.EndsWith(")"))
        {
            int groupStart = TangibleStringBuilder.FindIndexOfStartingGroupingSymbol(typeName, typeName.Length - 1, eGroupingType.Round);
            if (groupStart > INT_INVALID_OFFSET)
            {
                baseName = typeName.Substring(0, groupStart).TrimEnd();
                if (typeName.Substring(groupStart).StartsWith("(Of "))
                {
                    int groupEnd = TangibleStringBuilder.GetIndexOfEndingGroupingSymbol(typeName, groupStart, eGroupingType.Round);
                    genericPart = typeName.Substring(groupStart, 1 + groupEnd - groupStart);
                    if (groupEnd < typeName.Length - 1)
                    {
                        arrayPart = typeName.Substring(groupEnd + 1).TrimStart();
                    }
                }
                else
                {
                    baseName = typeName.Substring(0, groupStart).TrimEnd();
                    arrayPart = typeName.Substring(groupStart);
                }
            }
            else
            {
                baseName = typeName;
            }
        }
        else
        {
            baseName = typeName;
        }
    }

    /// <summary>
    /// Returns the closing index of the nth group in a chain of adjacent groups such as "a[1][2]"
    /// or "f(x)(y)", with whitespace allowed between them. For "a[1][2]" from index 1 with
    /// occurrence 2, the first group closes at 3 and '[' follows, so the second group closes at 6.
    /// The result is -1 when startIndex is -1 or the chain breaks early.
    /// </summary>
    internal static int GetIndexOfNthEndingGroupingSymbol(string text, int startIndex, eGroupingType groupingType, int occurrence)
    {
        if (startIndex == -1)
        {
            return -1;
        }
        string openingSymbol = "";
        // Only Round and Square set an opening symbol; for any other grouping type the chain test
        // cannot match, so only occurrence 1 can succeed.
        switch (groupingType)
        {
            case eGroupingType.Round:
                openingSymbol = "(";
                break;
            case eGroupingType.Square:
                openingSymbol = "[";
                break;
        }
        int currentStart = startIndex;
        for (int n = 1; n <= occurrence; n++)
        {
            int endIndex = TangibleStringBuilder.GetIndexOfEndingGroupingSymbol(text, currentStart, groupingType);
            if (n == occurrence)
            {
                return endIndex;
            }
            if (text.Length > endIndex + 1)
            {
                if (TangibleStringBuilder.GetNextNonWhitespaceChar(text, endIndex + 1).ToString() == openingSymbol)
                {
                    currentStart = text.IndexOf(openingSymbol, endIndex + 1, StringComparison.Ordinal);
                }
                else
                {
                    return -1;
                }
            }
            else
            {
                return -1;
            }
        }
        return -1;
    }

    /// <summary>
    /// Each read increments the counter, giving "tempVar", then "tempVar2", "tempVar3" and so on;
    /// call ResetTempVariableCounter to start again at "tempVar".
    /// </summary>
    internal static string TempVariableName
    {
        get
        {
            tempVarCounter++;
            return "tempVar" + (tempVarCounter > 1 ? tempVarCounter.ToString() : "");
        }
    }

    internal static void ResetTempVariableCounter()
    {
        tempVarCounter = 0;
    }

    /// <summary>
    /// Turns typographic double quotes into straight quotes in two steps, passing through the
    /// placeholder "WeirdChar".
    /// </summary>
    internal static void FormatCharConversion(ref string line)
    {
        TangibleStringBuilder.Replace(ref line, "”", "WeirdChar", true, true, true);
        TangibleStringBuilder.Replace(ref line, "“", "WeirdChar", true, true, true);
        line = line.Replace("WeirdChar", "\"");
    }

    /// <summary>
    /// True only for (hasMatch, exactly one match) or (no match, zero matches): (true, 1) and
    /// (false, 0) give true, while (true, 2) and (false, 1) give false.
    /// </summary>
    internal static bool IsDarwinEqual(bool hasMatch, int nMatch)
    {
        if (hasMatch)
        {
            if (nMatch == 1)
            {
                return true;
            }
        }
        else if (nMatch == 0)
        {
            return true;
        }
        return false;

    }

    // Removes a trailing ".get(...)" call.
    internal static bool TweakLogicForArticle(ref string line)
    {
        // If the line ends in a call whose opening parenthesis directly follows ".get", the whole
        // call, arguments included, is cut off, so "list.get(i)" becomes "list" and true is
        // returned. Lines that do not match are unchanged and give false.
        if (line.EndsWith(")"))
        {
            int indexOfOpenParentheses = TangibleStringBuilder.GetIndexOfStartingGroupingSymbol(line, line.Length - 1, eGroupingType.Round);
            if (indexOfOpenParentheses > INT_INVALID_OFFSET)
            {
                if (line.Substring(0, indexOfOpenParentheses).EndsWith(".get"))
                {
                    int startOffsetForDotGet = line.LastIndexOf(".get", indexOfOpenParentheses);
                    line = line.Substring(0, startOffsetForDotGet);
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// True when the first identifier, after an optional leading "(", is valid and is followed
    /// (after whitespace) by a single '=' that is not part of "==". "x = 5" gives true, while "x ==
    /// 5" and "x += 1" give false.
    /// </summary>
    internal static bool IsSimpleAssignment(string statement)
    {
        if (statement.StartsWith("("))
        {
            statement = statement.Substring(1).TrimStart();
        }
        string firstIdentifier = TangibleStringBuilder.GetFirstIdentifier(statement);
        if (IsValidIdentifier(firstIdentifier))
        {
            int identifierStart = statement.IndexOf(firstIdentifier);
            int identifierEnd = identifierStart + firstIdentifier.Length;
            if (statement.Substring(identifierEnd).TrimStart().StartsWith("="))
            {
                int equalsOffset = statement.IndexOf('=', identifierEnd);
                // A statement that ends right after the '=' also counts as an assignment, since
                // there is no second '=' to make it a comparison.
                if (equalsOffset + 1 >= statement.Length || statement[equalsOffset + 1] != '=')
                {
                    return true;
                }
            }
        }
        return false;
    }

    #endregion

    // user defined data structures

    #region user-defined structures

    internal delegate bool IsAmbigSymbolDelegate(string symbolForEvaluation);
    /// <summary>
    /// Used by ConvertDocCommentTag to transform the text gathered inside a tag; returning an empty
    /// string drops that tag block from the output.
    /// </summary>
    internal delegate string ChooseFormatModifyNullableVarDelegate(string varNameToModify);

    #endregion

}
