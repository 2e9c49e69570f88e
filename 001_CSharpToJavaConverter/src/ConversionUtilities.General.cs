/*
 * Shared static helpers for a source-to-source converter. They cover marker constants, small name
 * tables filled by the static constructor, text-only tests that classify literals and expressions,
 * routines that rewrite one line in place through ref parameters, scanners that walk a
 * List<string> of lines, and WinForms helpers for grids, help and syntax colouring. Many results
 * depend on the shared values _a1352._a1369 and _a1352._a1370 compared with _a0 members, and the
 * scanners treat lines starting with _a1352._a1355 as comments. Lines are dropped by overwriting
 * them with IgnoreLine rather than removing them, so list indexes stay valid and later scans pass
 * over them. The temporary-variable counter is shared state that lasts until
 * ResetTempVariableCounter clears it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Diagnostics;
using System.Windows.Forms;
using System.Text;
using System.Runtime.InteropServices;


internal static partial class ConversionUtilities
{
    /// <summary>
    /// Text written over a line in place of deleting it. GetPreviousIndentation, FindNextCodeLine,
    /// FindPreviousCodeLine and ConvertTaggedComments compare whole lines against it exactly, so
    /// only an untrimmed, unpadded copy counts as ignored.
    /// </summary>
    internal const string IgnoreLine = "ignore";
    internal const string TempFlag = "ConverterTempFlag_"; //not quite as unique as I would like, but at least it's something, and cuts down on the number of characters that were causing conversion problems
    internal const string BypassFurtherConversionFlag = "ConverterBypassFurtherConversion";
    internal const string DocCommentStartFlag = "Converter_doc_comment_start";
    internal const string DocCommentBodyFlag = "Converter_doc_comment_body";
    internal const string DocCommentEndFlag = "Converter_doc_comment_end";

    /// <summary>
    /// Keyed by method name. The static constructor registers three names, each with the value 0.
    /// </summary>
    internal static Dictionary<string, int> ObjectReturningMethods = new Dictionary<string, int>(); //GetType is already handled
    internal static List<string> StringProperties = new List<string>(); //used to make sure string conversions go smoothly
    internal static List<string> StringReturningMethods = new List<string>(); //stuff that shouldn't be converted to string, cause it's already a string
    internal static List<string> StringOnlyMethods = new List<string>(); //stuff that has to have a string method invoked on it to be converted to a string

    /// <summary>
    /// Holds one indentation level. GetIndentation repeats it, ConvertLeadingSpacesToTabs swaps it
    /// for a tab, and IndentString can replace it after the static constructor has built it.
    /// </summary>
    private static string indentString; //it shouldn't matter how many spaces are in the tab if we pad with ' ' instead of '\t'
    /// <summary>
    /// Same value that string.IndexOf uses for a miss. The Find* scanners return it when no line
    /// qualifies, and FindMatchingLine puts it in foundIndex.
    /// </summary>
    private const int NotFound = -1;
    /// <summary>
    /// ReplaceNumericSuffix and ReplaceVBNumericSuffix loop over these ten characters and build one
    /// "digit + suffix" search pattern for each.
    /// </summary>
    private static char[] digits = new char[] { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9' };
    /// <summary>
    /// Set together with helpForm by SetHelpProvider. ShowHelpTopic reads HelpNamespace from it, so
    /// SetHelpProvider must run before the first help request.
    /// </summary>
    private static HelpProvider helpProvider;
    private static Form helpForm;
    /// <summary>
    /// IsValidIdentifier rejects a trimmed name that holds any of these characters. '.' and '@' are
    /// absent, so dotted names pass here and '@' is checked separately.
    /// </summary>
    private static char[] m_cCharsToRuleOutForIdentifiers = new char[] { ' ', '{', '}', '[', ']', '(', ')', '=', ',', '/', '<', '>', '+', '*', '-', ';', ':', '\"', '^', '~', '#', '$', '%', '&', '|', '\'', '\\', '?' };
    /// <summary>
    /// NextTempVariableName increments this before building a name, so the first name issued after
    /// a reset corresponds to 1.
    /// </summary>
    private static int tempVariableCounter = 0; //used to make the names of temporary variables unique
    /// <summary>
    /// ColorizeCode passes the text box handle here to freeze repainting while it makes many
    /// Select/SelectionColor calls, and passes 0 in its finally block to release the lock.
    /// </summary>
    [DllImport("user32", CharSet = CharSet.Ansi, SetLastError = true, ExactSpelling = true)]
    internal static extern int LockWindowUpdate(int hWnd);
    [DllImport("kernel32.dll")]
    private static extern bool AttachConsole(int processId);

    /// <summary>
    /// Runs once before the class is first used. It fills the name tables and builds indentString
    /// from _a61._a67, so that value must already be set when any member of this class is first
    /// touched.
    /// </summary>
    static ConversionUtilities()
    {
        ObjectReturningMethods.Add("Clone", 0);
        ObjectReturningMethods.Add("GetObject", 0);
        ObjectReturningMethods.Add("MemberwiseClone", 0);

        StringProperties.Add("Name");
        StringProperties.Add("Text");

        // Trim, TrimEnd and TrimStart are added here and also to StringOnlyMethods below, so the
        // two lists overlap.
        StringReturningMethods.Add("Trim");
        StringReturningMethods.Add("TrimEnd");
        StringReturningMethods.Add("TrimStart");
        StringReturningMethods.Add("ToUpper");
        StringReturningMethods.Add("ToLower");
        StringReturningMethods.Add("ToString");

        StringOnlyMethods.Add("Substring");
        StringOnlyMethods.Add("Trim");
        StringOnlyMethods.Add("TrimEnd");
        StringOnlyMethods.Add("TrimStart");

        // PadLeft on an empty string yields _a61._a67 spaces. For example, a value of 4 gives "
        // ". A negative value would throw here, inside the type initializer.
        indentString = "".PadLeft(_a61._a67, ' ');
    }

    /// <summary>
    /// -1 is the Win32 value for "the parent process", so console output goes to the window the
    /// tool was started from. The result is ignored: with no parent console this does nothing.
    /// Where kernel32 has no AttachConsole (Mono off Windows), the program already writes to the
    /// console it was started from.
    /// </summary>
    internal static void AttachToParentConsole()
    {
        try
        {
            AttachConsole(-1);
        }
        catch (EntryPointNotFoundException)
        {
        }
    }

    /// <summary>
    /// Reports whether any operator character appears anywhere in the line, not just at a token
    /// boundary. For example, "x = 1" and "i++" are true, while "a.b" and "Foo()" are false.
    /// Because '!' is in the set, "!flag" counts as well.
    /// </summary>
    internal static bool ContainsOperator(string line)
    {
        char[] characters = new char[] { '=', '/', '<', '>', '+', '*', '-', '^', '~', '&', '|', '\\', '?', '!' }; //no @;:

        if (line.Trim().IndexOfAny(characters) > -1)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Ordinal, case-sensitive suffix test. It requires at least one '.', so a bare "Count" is
    /// false while "list.Count" is true. The lowercase getter forms such as "s.length()" are
    /// accepted only when _a1352._a1370 equals _a0.JavaCode.
    /// </summary>
    internal static bool EndsWithIntegerProperty(string expression)
    {
        // Cheap early exit: every suffix tested below begins with '.', so a dot-free expression
        // can never match.
        if (expression.IndexOf('.') == -1) { return false; }

        if (expression.EndsWith(".Length", StringComparison.Ordinal) || expression.EndsWith(".Count", StringComparison.Ordinal) || expression.EndsWith(".Width", StringComparison.Ordinal) || expression.EndsWith(".Height", StringComparison.Ordinal) || expression.EndsWith(".Index", StringComparison.Ordinal))
        {
            return true;
        }
        else if (_a1352._a1370 == _a0.JavaCode && expression.EndsWith("()", StringComparison.Ordinal))
        {
            if (expression.EndsWith(".length()", StringComparison.Ordinal) || expression.EndsWith(".count()", StringComparison.Ordinal) || expression.EndsWith(".width()", StringComparison.Ordinal) || expression.EndsWith(".height()", StringComparison.Ordinal) || expression.EndsWith(".index()", StringComparison.Ordinal))
            {
                return true;
            }
        }
        return false;
    }

    //all the basic types can have ".Value" appended to them in nullable types, but lets just be safe, this should at the very least cover int
    internal static bool EndsWithIntegerPropertyOrValue(string expression)
    {
        return EndsWithIntegerProperty(expression) || expression.EndsWith(".Value", StringComparison.Ordinal);
    }

    internal static bool IsIntegralConversion(string expression)
    {
        // The "System.Convert." branch is exclusive with the plain "Convert." branch. A
        // non-integral System.Convert call gives no match here and falls through to the remaining
        // tests.
        if (expression.StartsWith("System.Convert.", StringComparison.Ordinal))
        {
            if (expression.StartsWith("System.Convert.ToInt", StringComparison.Ordinal) || expression.StartsWith("System.Convert.ToByte", StringComparison.Ordinal) || expression.StartsWith("System.Convert.ToSByte", StringComparison.Ordinal))
            {
                return true;
            }
        }
        else if (expression.StartsWith("Convert.", StringComparison.Ordinal))
        {
            if (expression.StartsWith("Convert.ToInt", StringComparison.Ordinal) || expression.StartsWith("Convert.ToByte", StringComparison.Ordinal) || expression.StartsWith("Convert.ToSByte", StringComparison.Ordinal))
            {
                return true;
            }
        }

        // This test reads _a1352._a1369, while EndsWithIntegerProperty reads _a1352._a1370, so the
        // two can differ in the same run.
        if (_a1352._a1369 == _a0.JavaCode && expression.Contains(".parse"))
        {
            if (expression.StartsWith("Integer.parseInt", StringComparison.Ordinal) || expression.StartsWith("Short.parseShort", StringComparison.Ordinal) || expression.StartsWith("Long.parseLong", StringComparison.Ordinal) || expression.StartsWith("Byte.parseByte", StringComparison.Ordinal))
            {
                return true;
            }
        }

        // The Contains check is only a fast filter; the StartsWith tests below decide. The keyword
        // and framework-name spellings are each accepted, with or without the "System." prefix.
        if (expression.Contains(".Parse"))
        {
            if (expression.StartsWith("int.Parse", StringComparison.Ordinal) || expression.StartsWith("Int32.Parse", StringComparison.Ordinal) || expression.StartsWith("System.Int32.Parse", StringComparison.Ordinal))
            {
                return true;
            }
            if (expression.StartsWith("short.Parse", StringComparison.Ordinal) || expression.StartsWith("Int16.Parse", StringComparison.Ordinal) || expression.StartsWith("System.Int16.Parse", StringComparison.Ordinal))
            {
                return true;
            }
            if (expression.StartsWith("long.Parse", StringComparison.Ordinal) || expression.StartsWith("Int64.Parse", StringComparison.Ordinal) || expression.StartsWith("System.Int64.Parse", StringComparison.Ordinal))
            {
                return true;
            }
            if (expression.StartsWith("byte.Parse", StringComparison.Ordinal) || expression.StartsWith("Byte.Parse", StringComparison.Ordinal) || expression.StartsWith("System.Byte.Parse", StringComparison.Ordinal))
            {
                return true;
            }
            if (expression.StartsWith("sbyte.Parse", StringComparison.Ordinal) || expression.StartsWith("SByte.Parse", StringComparison.Ordinal) || expression.StartsWith("System.SByte.Parse", StringComparison.Ordinal))
            {
                return true;
            }
        }

        // Cast syntax. Leading '(' and spaces are stripped, so "((int)x" and "( int)x" both reduce
        // to a text starting with "int)". A space before the closing parenthesis, as in "(int )x",
        // is not matched.
        if (expression.StartsWith("(", StringComparison.Ordinal))
        {
            string temp = expression.TrimStart('(', ' ');

            if (temp.StartsWith("int)", StringComparison.Ordinal) || temp.StartsWith("short)", StringComparison.Ordinal) || temp.StartsWith("long)", StringComparison.Ordinal))
            {
                return true;
            }
            if (temp.StartsWith("uint)", StringComparison.Ordinal) || temp.StartsWith("ushort)", StringComparison.Ordinal) || temp.StartsWith("ulong)", StringComparison.Ordinal))
            {
                return true;
            }
            if (temp.StartsWith("byte)", StringComparison.Ordinal) || temp.StartsWith("sbyte)", StringComparison.Ordinal))
            {
                return true;
            }

            // The VB-cased names are checked only when the running product's name equals this
            // exact string.
            if (Application.ProductName == "C++ to VB Converter") //vb uses these as well
            {
                if (temp.StartsWith("Integer)", StringComparison.Ordinal) || temp.StartsWith("Short)", StringComparison.Ordinal) || temp.StartsWith("Long)", StringComparison.Ordinal))
                {
                    return true;
                }
                if (temp.StartsWith("UInteger)", StringComparison.Ordinal) || temp.StartsWith("UShort)", StringComparison.Ordinal) || temp.StartsWith("ULong)", StringComparison.Ordinal))
                {
                    return true;
                }
                if (temp.StartsWith("Byte)", StringComparison.Ordinal) || temp.StartsWith("SByte)", StringComparison.Ordinal))
                {
                    return true;
                }
            }
        }

        // C++ safe_cast is recognised only when _a1352._a1369 equals _a0.CPlusCode, both bare and
        // wrapped in one leading '('. Only int, short and long targets count.
        if (_a1352._a1369 == _a0.CPlusCode)
        {
            if (expression.StartsWith("safe_cast", StringComparison.Ordinal))
            {
                if (expression.StartsWith("safe_cast<int>", StringComparison.Ordinal) || expression.StartsWith("safe_cast<short>", StringComparison.Ordinal) || expression.StartsWith("safe_cast<long>", StringComparison.Ordinal))
                {
                    return true;
                }
            }
            else if (expression.StartsWith("(safe_cast", StringComparison.Ordinal))
            {
                if (expression.StartsWith("(safe_cast<int>", StringComparison.Ordinal) || expression.StartsWith("(safe_cast<short>", StringComparison.Ordinal) || expression.StartsWith("(safe_cast<long>", StringComparison.Ordinal))
                {
                    return true;
                }
            }
        }

        return false;
    }

    /// <summary>
    /// Expects index to point at a '+' or '-'. It returns true when a digit follows and the
    /// character before is not a letter, digit, '.' or '_', and the text before does not end in
    /// "e+" or "e-". For example, in "x = -5" at the '-' the result is true, and in "a-5" it is
    /// false. index must be at least 1, since line[index - 1] is read once the first two tests
    /// pass.
    /// </summary>
    internal static bool IsSignedNumberStart(string line, int index)
    {
        if (index < line.Length - 1 && char.IsDigit(line[index + 1]) && !char.IsLetterOrDigit(line[index - 1]) && line[index - 1] != '.' && line[index - 1] != '_' && !line.Substring(0, index).EndsWith("e+", StringComparison.Ordinal) && !line.Substring(0, index).EndsWith("e-", StringComparison.Ordinal))
        {
            return true;
        }

        return false;
    }

    //expand a trailing empty initializer into nested braces for multidimensional arrays
    internal static void ExpandEmptyArrayInitializer(ref string line, int rank)
    {
        if (rank > 1)
        {
            // The semicolon is remembered because the Substring below drops everything from the
            // last '{' onward, including a trailing ';', and it is added back at the end.
            bool addEndingSemicolon = line.TrimEnd().EndsWith(";", StringComparison.Ordinal);

            // Spaces are removed before the comparison, so "{ }" and "{ } ;" are treated like "{}"
            // and "{};".
            if (line.Trim().Replace(" ", "").EndsWith("{}" + (addEndingSemicolon ? ";" : ""), StringComparison.Ordinal))
            {
                int index = line.LastIndexOf('{');
                line = line.Substring(0, index) + _a987._a1081(rank, "{") + _a987._a1081(rank, "}") + (addEndingSemicolon ? ";" : "");
            }
        }
    }

    /// <summary>
    /// Looks up the name that _a987._a1075 extracts from expression under className, then under
    /// each enclosing dotted prefix, and finally under the "" key. For example, with className
    /// "Outer.Inner" it tries "Outer.Inner", then "Outer", then "". An empty dictionary returns
    /// false at once.
    /// </summary>
    internal static bool IsMemberInClassScope(string expression, Dictionary<string, List<string>> membersByClass, string className)
    {
        if (membersByClass.Count == 0)
        {
            return false;
        }

        string tempClassname = className;
        string tempLhs = _a987._a1075(expression);

        bool bRepeat = true;
        do
        {
            if (membersByClass.ContainsKey(tempClassname) && membersByClass[tempClassname].Contains(tempLhs))
            {
                return true;
            }

            // The "" key has now been tried, so the walk ends. Without this stop the loop would
            // keep probing "" forever.
            if (tempClassname.Length == 0)
            {
                bRepeat = false;
            }
            else
            {
                int lastPeriod = tempClassname.LastIndexOf('.');

                if (lastPeriod > -1)
                {
                    tempClassname = tempClassname.Substring(0, lastPeriod);
                }
                else
                {
                    tempClassname = "";
                }
            }
        } while (bRepeat);

        return false;
    }

    /// <summary>
    /// Cuts at the first '&lt;' and trims, so "List&lt;int&gt;" and "Dictionary &lt;K, V&gt;"
    /// become "List" and "Dictionary". Any text after the generic part, such as "[]", is lost as
    /// well. A name without '&lt;' is left unchanged.
    /// </summary>
    internal static void RemoveGenericArguments(ref string typeName)
    {
        int indexOfAngle = typeName.IndexOf('<');

        if (indexOfAngle > -1)
        {
            typeName = typeName.Substring(0, indexOfAngle).TrimEnd();
        }
    }

    /// <summary>
    /// Returns the trimmed text after a leading parenthesised group whose end is found by
    /// _a987._a1047. When _a987._a1047 ends the group before the final character, "(int) x" yields
    /// "x". When the group reaches the final character, as in "(a + b)", or no closing parenthesis
    /// is found, the input comes back unchanged.
    /// </summary>
    internal static string GetTextAfterLeadingParentheses(string expression)
    {
        if (expression.StartsWith("(", StringComparison.Ordinal))
        {
            int indexOfClosingParen = _a987._a1047(expression, 0, BracketType.Round);

            if (indexOfClosingParen > -1 && indexOfClosingParen != expression.Length - 1 && indexOfClosingParen + 1 < expression.Length)
            {
                return expression.Substring(indexOfClosingParen + 1).Trim();
            }
        }

        return expression;
    }

    /// <summary>
    /// Paints odd-indexed rows light blue and resets even-indexed rows to the window colour. Both
    /// passes are needed so that rows moved by sorting or insertion lose a stale colour.
    /// </summary>
    internal static void AlternateRowColors(ListView listView)
    {
        for (int i = 1; i < listView.Items.Count; i += 2)
        {
            listView.Items[i].BackColor = Color.LightBlue;
        }
        for (int i = 0; i < listView.Items.Count; i += 2)
        {
            listView.Items[i].BackColor = SystemColors.Window;
        }
    }

    /// <summary>
    /// Rewrites numeric-literal suffixes such as "5u". It searches for each digit followed by
    /// oldSuffix, finds where that number starts, and replaces or removes the suffix only when the
    /// number is not glued to an identifier, unless it is a 0x hex literal or the number text
    /// starts with a sign. The matched digit sits at i and the suffix at i + 1.
    /// </summary>
    internal static void ReplaceNumericSuffix(ref string line, string oldSuffix, string newSuffix)
    {
        // Digits absent from the line are skipped, which avoids a search for their patterns.
        foreach (char c in digits)
        {
            if (line.IndexOf(c) != -1)
            {
                string toMatch = c + oldSuffix;
                int i = -1;

                // The search resumes one past the previous match on the already edited line, so
                // removals before the resume point do not cause a skip.
                while ((i = _a987._a1039(line, toMatch, i + 1, true, false)) > -1)
                {
                    // numberString is taken from _a987._a1001 over the text up to and including
                    // the digit, and charsToRemoveFromStart is the column where it begins. For
                    // example, if "x = 15u" yields "15" with the digit at i = 5, then
                    // charsToRemoveFromStart = 6 - 2 = 4.
                    string numberString = _a987._a1001(line.Substring(0, i + 1));
                    int charsToRemoveFromStart = (i + 1) - numberString.Length;

                    // A number starting at column 0 is never rewritten, because this test needs a
                    // character before it.
                    if (charsToRemoveFromStart > 0 && line[charsToRemoveFromStart - 1] != '_') //no such thing as "8u_"
                    {
                        // A letter directly before the number usually means the digits belong to
                        // an identifier such as "item5u". The only letters allowed through are the
                        // x or X of a hex prefix.
                        bool hexExceptionGiven = char.IsLetter(line[charsToRemoveFromStart - 1]);
                        bool hexTakesPrecedence = false;
                        if (hexExceptionGiven == true)
                        {
                            if (line[charsToRemoveFromStart - 1] == 'x' || line[charsToRemoveFromStart - 1] == 'X')
                            {
                                // The x must be preceded by '0' to count as a hex prefix.
                                if (charsToRemoveFromStart - 2 > 0 && line[charsToRemoveFromStart - 2] == '0')
                                {
                                    // Inside a hex literal, a suffix whose first letter is itself
                                    // a hex digit is part of the number, so that match is left
                                    // alone.
                                    if (HexDigits.IndexOf(oldSuffix[0]) > -1)
                                    {
                                        continue; //that is, this should *not* be a valid hex number, so skip this iteration.
                                    }

                                    hexTakesPrecedence = true;
                                }
                            }
                        }
                        // The replacement runs if it is a hex literal, if no letter precedes the
                        // number, or if the number text starts with '-' or '+'. The trailing
                        // comment's "5testu" is the case that fails all three.
                        if (hexTakesPrecedence || !hexExceptionGiven || line[charsToRemoveFromStart] == '-' || line[charsToRemoveFromStart] == '+') //allow "u-" and "l-" and "u+" and "l+", reject "5testu"
                        {
                            //do the replacement
                            if (newSuffix.Length == 0)
                            {
                                // An empty newSuffix simply deletes the old suffix, for example
                                // turning "5u" into "5".
                                line = line.Remove(i + 1, oldSuffix.Length);
                            }
                            else
                            {
                                _a987._a1026(ref line, i + 1, oldSuffix.Length, newSuffix);
                            }
                        }
                    }
                }
            }
        }
    }

    //note that if oldSuffix is "U" and it encounters "UL" it leaves "UL" without doing anything
    internal static void ReplaceVBNumericSuffix(ref string line, string oldSuffix, string newSuffix)
    {
        foreach (char c in digits)
        {
            if (line.IndexOf(c) != -1)
            {
                string toMatch = c + oldSuffix;
                int i = -1;

                while ((i = _a987._a1039(line, toMatch, i + 1, true, false)) > -1)
                {
                    // With oldSuffix "U", a match followed by 'L' in either case is passed over,
                    // so "5UL" keeps its two-letter suffix for a later pass.
                    if (oldSuffix == "U" && i + 2 < line.Length && char.ToUpper(line[i + 2]) == 'L') //pass over these, so they can be converted to UL or LU
                    {
                        //nothing, this iteration of code is skipped
                    }
                    else
                    {
                        string numberString = _a987._a1001(line.Substring(0, i + 1));
                        int charsToRemoveFromStart = (i + 1) - numberString.Length;

                        if (charsToRemoveFromStart > 0 && line[charsToRemoveFromStart - 1] != '_') //no such thing as "8u_"
                        {
                            bool hexExceptionGiven = char.IsLetter(line[charsToRemoveFromStart - 1]);
                            bool hexTakesPrecedence = false;
                            if (hexExceptionGiven == true)
                            {
                                if (line[charsToRemoveFromStart - 1] == 'h' || line[charsToRemoveFromStart - 1] == 'H')
                                {
                                    if (charsToRemoveFromStart - 2 > 0 && line[charsToRemoveFromStart - 2] == '&')
                                    {
                                        if (HexDigits.IndexOf(oldSuffix[0]) > -1)
                                        {
                                            continue; //that is, this should *not* be a valid hex number, so skip this iteration.
                                        }

                                        hexTakesPrecedence = true;
                                    }
                                }
                            }
                            // Same acceptance rule as in ReplaceNumericSuffix.
                            if (hexTakesPrecedence || !hexExceptionGiven || line[charsToRemoveFromStart] == '-' || line[charsToRemoveFromStart] == '+') //allow "u-" and "l-" and "u+" and "l+", reject "5testu"
                            {
                                //do the replacement
                                _a987._a1026(ref line, i + 1, oldSuffix.Length, newSuffix);

                                //if it's a 'D' in a double literal, add a space after the "D" if there's a "-" or "+" right after it
                                if (newSuffix == "D" && i + 2 < line.Length)
                                {
                                    // This check assumes newSuffix sits alone at i + 1, which
                                    // holds only for the one-character "D" tested above. For
                                    // example, "1D-x" becomes "1D -x".
                                    if (line[i + 2] == '-' || line[i + 2] == '+')
                                    {
                                        line = line.Insert(i + 2, " ");
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }

    internal static void SetHelpProvider(HelpProvider provider, Form form)
    {
        helpProvider = provider;
        helpForm = form;
    }

    /// <summary>
    /// Opens topic in the help file named by helpProvider.HelpNamespace, with helpForm as the
    /// parent. Both fields come from SetHelpProvider.
    /// </summary>
    internal static void ShowHelpTopic(string topic)
    {
        Help.ShowHelp(helpForm, helpProvider.HelpNamespace, HelpNavigator.Topic, topic);
    }

    /// <summary>
    /// Returns "" for a null or empty stack instead of letting Peek throw.
    /// </summary>
    internal static string PeekOrEmpty(Stack<string> stack)
    {
        if (stack != null && stack.Count > 0)
        {
            return stack.Peek();
        }
        else
        {
            return "";
        }
    }

    [DebuggerHidden]
    internal static string EncodeDotsAndOs(string text)
    {
        string temp = "";
        char[] chars = text.ToCharArray(0, text.Length);

        for (int i = 0; i < chars.Length; i++)
        {
            if (chars[i] == 'o')
            {
                temp += "1";
            }
            else if (chars[i] == '.')
            {
                temp += "5";
            }
            else
            {
                temp += "0";
            }
        }

        return temp;
    }

    [DebuggerHidden]
    internal static string ReverseString(string text)
    {
        char[] charArray = text.ToCharArray(0, text.Length);
        string temp = "";

        Array.Reverse(charArray);

        for (int i = 0; i < charArray.Length; i++)
        {
            temp += charArray[i];
        }

        return temp;
    }

    [DebuggerHidden]
    internal static string UnscrambleText(string text)
    {
        // j characters are dropped from each end of text, so text must be at least 2 * j long or
        // Substring throws.
        int j = _a741._a772.Length;
        // Trims both ends, keeps every other character from the first, then reverses. For example,
        // if j were 1, "xabcdey" becomes "abcde", then "ace", then "eca".
        return ReverseString(TakeEveryOtherCharacter(text.Substring(j, text.Length - (j + j))));
    }

    [DebuggerHidden]
    internal static string TakeEveryOtherCharacter(string text)
    {
        string temp = "";
        bool takeCharacter = false;

        for (int i = 0; i < text.Length; i++)
        {
            takeCharacter = !takeCharacter;

            if (takeCharacter)
            {
                temp += text[i];
            }
        }

        return temp;
    }

    /// <summary>
    /// True when the trimmed ToString text parses as a double. NumberStyles.Any also admits
    /// thousands separators, currency symbols, parentheses and exponents, so "(5)" and "1e3" count.
    /// null and DBNull are false, and any exception is reported as false.
    /// </summary>
    internal static bool IsNumeric(object value)
    {
        try
        {
            if (value == null || Convert.IsDBNull(value))
            {
                return false;
            }

            string text = value.ToString().Trim();
            double a;

            if (double.TryParse(text, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.CurrentCulture, out a))
            {
                return true;
            }

            // Second try for cultures that reject the '.' form: every '.' is swapped for ',' and
            // the text is parsed again.
            if (text.IndexOf('.') > -1 && double.TryParse(text.Replace('.', ','), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.CurrentCulture, out a))
            {
                return true;
            }

            return false;
        }
        catch
        {
            return false;
        }
    }

    internal static bool IsNumericLiteral(string text)
    {
        return text == "0" || text == "0.0" || ToDouble(text) != 0;
    }

    /// <summary>
    /// Needs an 'e' or 'E' found by _a987._a1039 (lowercase is tried first). It is then rejected
    /// when _a987._a1012 reports true for text against the digit, sign, dot and exponent set, or
    /// when the letter is last. Otherwise it is accepted when a sign or digit follows, so "1e5" and
    /// "2E-3" pass and "1e" fails.
    /// </summary>
    internal static bool IsScientificNotation(string text)
    {
        int i = _a987._a1039(text, 'e', 0, true);
        if (i == -1)
        {
            i = _a987._a1039(text, 'E', 0, true);
        }
        if (i == -1)
        {
            return false;
        }
        // The explicit character list keeps words that merely contain an 'e' out of this test.
        if (_a987._a1012(text, "-+eE.0123456789"))
        {
            return false;
        }
        if (i == text.Length - 1)
        {
            return false;
        }
        if (text[i + 1] == '+' || text[i + 1] == '-' || char.IsDigit(text[i + 1]))
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// True for "0", or when the parsed double is nonzero and equals the int parse. For example,
    /// "42" gives 42 == 42, so true. "3000000000" overflows int, so ToInt returns 0 and the result
    /// is false.
    /// </summary>
    internal static bool IsIntegerLiteral(string text)
    {
        if (text == "0")
        {
            return true;
        }
        if (text.Length > 1)
        {
            // Strips one trailing 'L' or 'l' and re-checks, so "7L" is tested as "7". A lone "L"
            // is not stripped because of the length guard.
            if (text.EndsWith("L") || text.EndsWith("l"))
            {
                return IsIntegerLiteral(text.Substring(0, text.Length - 1));
            }
        }

        double originalDouble = ToDouble(text);
        if ((originalDouble != 0) && (originalDouble == ToInt(text)))
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Accepts any text that parses to a nonzero double, so integers such as "5" count too. Only
    /// the two zero spellings below are accepted for zero.
    /// </summary>
    internal static bool IsDoubleLiteral(string text)
    {
        if (text == "0" || text == "0.0")
        {
            return true;
        }
        if (text.Length > 1)
        {
            // One trailing 'D' or 'd' is removed before re-checking, so "2.5D" is tested as "2.5".
            if (text.EndsWith("D") || text.EndsWith("d"))
            {
                return IsDoubleLiteral(text.Substring(0, text.Length - 1));
            }
        }

        double originalDouble = ToDouble(text);
        if (originalDouble != 0)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Splits at the first '.' only, so "a.b.c" gives "a" and "b.c". Text without a dot gives the
    /// whole text and "".
    /// </summary>
    internal static void SplitAtFirstDot(string text, out string beforeDot, out string afterDot)
    {
        if (text.Contains("."))
        {
            int dot = text.IndexOf('.');
            beforeDot = text.Substring(0, dot);
            afterDot = text.Substring(dot + 1);
        }
        else
        {
            beforeDot = text;
            afterDot = "";
        }
    }

    internal static void CheckKnownProblemCases(string expression, string line, out bool firstCase, out bool secondCase)
    {
        firstCase = false;
        secondCase = false;
    }

    [DebuggerHidden]
    internal static bool IsValidRegistrationKey(string key)
    {
        if (key.Length == 15 && IsNumericLiteral(key.Substring(0, 3)) && ToInt(key[0]) > ToInt(key[1]) && ToInt(key[1]) > ToInt(key[2]))
        {
            string temp = key.Substring(3, 2);

            if (IsNumericLiteral(temp) && IsPrime(ToInt(temp)))
            {
                if (char.IsLetter(key[5]) && char.IsLetter(key[6]))
                {
                    string temp2 = key.Substring(7, 2);

                    if (IsNumericLiteral(temp2) && IsPrime(ToInt(temp2)) && ToInt(key[9]) % 2 == 0)
                    {
                        if (char.IsLetter(key[10]) && char.IsLetter(key[11]) && char.IsLetter(key[12]) && ToInt(key[13]) < ToInt(key[14]))
                        {
                            // The last test joins the first and last characters into a
                            // two-character number and requires it to pass IsPrime.
                            if (IsPrime(ToInt(key[0] + "" + key[14])))
                            {
                                return true;
                            }
                        }
                    }
                }
            }
        }

        return false;
    }

    [DebuggerHidden]
    internal static int ToInt(object value)
    {
        try
        {
            if (value == null || Convert.IsDBNull(value))
            {
                return 0;
            }
            else
            {
                int integer;

                if (int.TryParse(value.ToString().Trim(), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.CurrentCulture, out integer))
                {
                    return integer;
                }
                else
                {
                    return 0;
                }
            }
        }
        catch
        {
            return 0;
        }
    }

    [DebuggerHidden]
    internal static long ToLong(object value)
    {
        try
        {
            if (value == null || Convert.IsDBNull(value))
            {
                return 0;
            }
            else
            {
                long lng;

                if (long.TryParse(value.ToString().Trim(), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.CurrentCulture, out lng))
                {
                    return lng;
                }
                else
                {
                    return 0;
                }
            }
        }
        catch
        {
            return 0;
        }
    }

    [DebuggerHidden]
    internal static double ToDouble(object value)
    {
        try
        {
            if (value == null || Convert.IsDBNull(value))
            {
                return 0;
            }

            string text = value.ToString().Trim();
            double a;

            //prefer #.# to #,# if the outcome is ambiguous
            if (double.TryParse(text, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.CurrentCulture, out a))
            {
                return a;
            }

            // '.' is swapped for ',' only after the current-culture parse fails, which keeps the
            // preference stated above.
            if (text.IndexOf('.') > -1 && double.TryParse(text.Replace('.', ','), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.CurrentCulture, out a))
            {
                return a;
            }

            return 0;
        }
        catch
        {
            return 0;
        }
    }

    /// <summary>
    /// Loads code into the text box and colours it line by line. Comments and block comments are
    /// green, dictionary keys and extraKeywords are blue, and quoted strings are dark red. Offsets
    /// passed to Select are line offset plus start + 1, where start is the index of the previous
    /// '\n'. Block-comment state carries from one line to the next in bIsBlockComment.
    /// </summary>
    internal static void ColorizeCode(RichTextBox textBox, string code, Dictionary<string, string> keywords, List<string> extraKeywords, string commentDelimiter, bool isCStyle)
    {
        // Freezes repainting for the whole pass; the finally block below always releases it, even
        // if colouring throws.
        LockWindowUpdate(textBox.Handle.ToInt32());

        textBox.Clear();
        // code is read back from the box so that the indexes computed below match the box's own
        // text, which Select works on.
        textBox.Text = code;
        code = textBox.Text;

        try
        {
            //escaped quotes are masked so they don't throw off the string colorization
            if (isCStyle)
            {
                // Each backslash-quote pair for which _a987._a1023 reports true is replaced by two
                // '*' characters in the local copy only. The length is unchanged, so every offset
                // still lines up with the box, and those quotes cannot pair up as string
                // delimiters.
                int i = -1;
                while ((i = code.IndexOf("\\\"", i + 1)) > -1)
                {
                    if (_a987._a1023(code, i + 1))
                    {
                        _a987._a1026(ref code, i, 2, "**");
                    }
                }
            }

            // For VB the block-comment scan is skipped entirely.
            bool bVB = (_a1352._a1370 == _a0.VBCode);
            bool bIsBlockComment = false;

            int start = -1;

            do
            {
                // start is -1 for the first line and then the index of the previous '\n', so start
                // + 1 is always the first character of the current line.
                int lineBreak = code.IndexOf('\n', start + 1);
                string line;
                if (lineBreak == -1)
                {
                    line = code.Substring(start + 1);
                }
                else
                {
                    line = code.Substring(start + 1, lineBreak - start - 1);
                }

                if (line.Length > 0)
                {
                    int blockCommentFlag = -1;
                    bool bStartingBlockComment = false;

                    // A new block comment is looked for only when not already inside one.
                    if (isCStyle && !bIsBlockComment && !bVB)
                    {
                        blockCommentFlag = _a987._a1039(line, "/*", 0);
                        bIsBlockComment = (blockCommentFlag > -1 && (blockCommentFlag - 1 <= -1 || line[blockCommentFlag - 1] != '/'));

                        if (bIsBlockComment)
                        {
                            bStartingBlockComment = line.TrimStart().StartsWith("/*", StringComparison.Ordinal);
                        }
                    }

                    // A line comment is recognised only when the line begins with the delimiter.
                    // Trailing comments after code are coloured later, at commentFlag.
                    bool bComment = (bStartingBlockComment == false && line.TrimStart().StartsWith(commentDelimiter, StringComparison.Ordinal));

                    if (bIsBlockComment || bComment)
                    {
                        int endBlockCommentFlag;

                        if (bIsBlockComment)
                        {
                            endBlockCommentFlag = line.IndexOf("*/");
                            if (endBlockCommentFlag > -1 && endBlockCommentFlag + 2 < line.Length && line.Substring(endBlockCommentFlag + 2).StartsWith("/*"))
                            {
                                endBlockCommentFlag = line.IndexOf("*/", endBlockCommentFlag + 2);
                            }
                        }
                        else
                        {
                            endBlockCommentFlag = -1;
                        }

                        if (bComment || bStartingBlockComment)
                        {
                            if (endBlockCommentFlag == -1)
                            {
                                textBox.Select(start + 1, line.Length);
                            }
                            else
                            {
                                textBox.Select(start + 1, endBlockCommentFlag + "*/".Length);
                            }
                        }
                        else if (bIsBlockComment)
                        {
                            if (endBlockCommentFlag == -1)
                            {
                                textBox.Select(start + 1 + blockCommentFlag, line.Length - blockCommentFlag);
                            }
                            else
                            {
                                textBox.Select(start + 1 + blockCommentFlag, endBlockCommentFlag + "*/".Length - blockCommentFlag);
                            }
                        }

                        textBox.SelectionColor = Color.Green;

                        // Once the block closes on this line, the next line is scanned as code
                        // again.
                        if (bIsBlockComment && endBlockCommentFlag > -1)
                        {
                            bIsBlockComment = false;
                        }
                    }
                    else
                    {
                        // Keywords are coloured in dictionary-key order. Later matches, and the
                        // string and comment passes after them, overwrite earlier colours on the
                        // same characters.
                        foreach (string word in keywords.Keys)
                        {
                            color(textBox, line, word, commentDelimiter, isCStyle, start);
                        }

                        // The contextual words get, set and partial are coloured only when
                        // _a1352._a1369 equals _a0.CSharpCode. get and set are coloured only when
                        // alone on a line, and partial only on a class, struct or interface line.
                        if (_a1352._a1369 == _a0.CSharpCode)
                        {
                            if (line.Trim() == "get")
                            {
                                color(textBox, line, "get", commentDelimiter, isCStyle, start);
                            }
                            else if (line.Trim() == "set")
                            {
                                color(textBox, line, "set", commentDelimiter, isCStyle, start);
                            }
                            else if (line.Contains("partial "))
                            {
                                if (line.Contains("class ") || line.Contains("struct ") || line.Contains("interface "))
                                {
                                    color(textBox, line, "partial", commentDelimiter, isCStyle, start);
                                }
                            }
                        }

                        if (extraKeywords != null)
                        {
                            foreach (string word in extraKeywords)
                            {
                                color(textBox, line, word, commentDelimiter, isCStyle, start);
                            }
                        }

                        // Pairs quotes from left to right and colours each pair, including both
                        // quotes. An unpaired last quote is left uncoloured. The loop condition
                        // requires an index above 0, so a quote at column 0 ends the loop.
                        int firstQuote = -1;
                        while (firstQuote < line.Length - 1 && (firstQuote = line.IndexOf("\"", firstQuote + 1)) > 0)
                        {
                            if (isCStyle && firstQuote + 1 < line.Length) //if it's a quote character literal, skip it
                            {
                                // In C-style code, a quote written between single quotes is a
                                // character literal and is not treated as the start of a string.
                                if (line[firstQuote - 1] == '\'' && line[firstQuote + 1] == '\'')
                                {
                                    continue;
                                }
                            }

                            int secondQuote = line.IndexOf("\"", firstQuote + 1);
                            if (secondQuote > -1)
                            {
                                textBox.Select(firstQuote + start + 1, 1 + secondQuote - firstQuote);
                                textBox.SelectionColor = Color.DarkRed;
                                firstQuote = secondQuote;
                            }
                        }

                        // Trailing comments are coloured last, so they override any keyword or
                        // string colour placed after the delimiter.
                        int commentFlag = _a987._a1039(line, commentDelimiter, 0, true, true);
                        if (commentFlag > -1)
                        {
                            textBox.Select(commentFlag + start + 1, line.Length - commentFlag);
                            textBox.SelectionColor = Color.Green;
                        }
                    }
                }

                start = lineBreak;
            }
            while (start <= 100000 && start > -1); //avoid infinite loop

            // Collapses the selection to the start so nothing stays highlighted after colouring.
            textBox.Select(0, 0);
        }
        finally
        {
            LockWindowUpdate(0);
        }
    }

    /// <summary>
    /// Colours every match that _a987._a1041 finds for word on the line blue. In non-C-style code,
    /// a match directly after '[' is left uncoloured.
    /// </summary>
    private static void color(RichTextBox textBox, string line, string word, string commentDelimiter, bool isCStyle, int lineStart)
    {
        int index = -1;

        while ((index = _a987._a1041(line, word, index + 1, false, isCStyle)) > -1)
        {
            if (isCStyle || index <= 0 || line[index - 1] != '[')
            {
                textBox.Select(index + lineStart + 1, word.Length);
                textBox.SelectionColor = Color.Blue;
            }
        }
    }

    [DebuggerHidden]
    internal static bool IsPrime(int number)
    {
        double num2 = Math.Sqrt(number);
        for (int i = 2; i <= num2; i++)
        {
            double num3 = ((double)number) / ((double)i);
            if (Math.Floor(num3) == num3)
            {
                return false;
            }
        }
        return true;
    }

    internal static string IndentString
    {
        get { return indentString; }
        set { indentString = value; }
    }

    /// <summary>
    /// Concatenates IndentString level times, so level 3 with four spaces gives 12 spaces. A level
    /// of 0 or below gives "".
    /// </summary>
    internal static string GetIndentation(int level)
    {
        string temp = "";

        for (int i = 1; i <= level; i++)
        {
            temp += IndentString;
        }

        return temp;
    }

    //converts spaces from the beginning of the line into tabs, only in certain conditions
    internal static string ConvertLeadingSpacesToTabs(string line)
    {
        if (_a61._a68 && line.IndexOf(IndentString) > -1)
        {
            int firstNonSpace = line.Length - line.TrimStart().Length;

            if (firstNonSpace > 0)
            {
                return line.Substring(0, firstNonSpace).Replace(IndentString, "\t") + line.Substring(firstNonSpace);
            }
        }

        return line;
    }

    /// <summary>
    /// The "//" goes before the indentation, so any tabs made from leading spaces sit after the
    /// comment marker.
    /// </summary>
    internal static string CommentOut(string line)
    {
        return "//" + ConvertLeadingSpacesToTabs(line);
    }

    /// <summary>
    /// A numeric literal is decremented through ToInt, so "5" gives "4". Anything else gets " - 1"
    /// appended. The four _a987._a1027 calls then pair that " - 1" with a directly preceding "+ 1"
    /// or "+1" (replacement empty) or "- 1" or "-1" (replacement "- 2" or "-2"), and TrimEnd drops
    /// the space left before an emptied pattern.
    /// </summary>
    internal static string SubtractOne(string expression)
    {
        expression = expression.Trim();

        if (IsNumericLiteral(expression))
        {
            return (ToInt(expression) - 1).ToString();
        }
        else
        {
            expression += " - 1";

            _a987._a1027(ref expression, "+ 1 - 1", "", false);
            _a987._a1027(ref expression, "+1 - 1", "", false);
            _a987._a1027(ref expression, "- 1 - 1", "- 2", false);
            _a987._a1027(ref expression, "-1 - 1", "-2", false);

            return expression.TrimEnd();
        }
    }

    /// <summary>
    /// Mirror of SubtractOne: a literal is incremented, so "5" gives "6". Otherwise " + 1" is
    /// appended and merged with a preceding "- 1" or "+ 1" in the same way.
    /// </summary>
    internal static string AddOne(string expression)
    {
        expression = expression.Trim();

        if (IsNumericLiteral(expression))
        {
            return (ToInt(expression) + 1).ToString();
        }
        else
        {
            expression += " + 1";

            _a987._a1027(ref expression, "- 1 + 1", "", false);
            _a987._a1027(ref expression, "-1 + 1", "", false);
            _a987._a1027(ref expression, "+ 1 + 1", "+ 2", false);
            _a987._a1027(ref expression, "+1 + 1", "+2", false);

            return expression.TrimEnd();
        }
    }

    /// <summary>
    /// Applies only when the line has '=' and _a987._a1039 reports the identifier in it. The
    /// replacement pairs run in a fixed order: the first two put a space on each side of '=', and
    /// the later pairs turn the resulting "= =" and "= &gt;" back into "==" and "=&gt;" and
    /// collapse doubled spaces. Reordering the calls would change the result.
    /// </summary>
    internal static void PadAssignmentOperator(ref string line, string identifier)
    {
        if (line.IndexOf('=') > -1 && _a987._a1039(line, identifier, 0, false, true) > -1)
        {
            _a987._a1027(ref line, identifier + " =", identifier + " = ", true, false, true);
            _a987._a1027(ref line, identifier + "=", identifier + " = ", true, false, true);
            _a987._a1027(ref line, identifier + " =  ", identifier + " = ", true, false, true);
            _a987._a1027(ref line, identifier + " = =", identifier + " ==", true, false, true);
            _a987._a1027(ref line, identifier + " = >", identifier + " =>", true, false, true);
            _a987._a1027(ref line, identifier + " ==", identifier + " == ", true, false, true);
            _a987._a1027(ref line, identifier + " ==  ", identifier + " == ", true, false, true);
        }
    }

    /// <summary>
    /// Reverse of PadAssignmentOperator: all three spacings of "identifier =" collapse to
    /// "identifier=", under the same '=' and identifier precondition.
    /// </summary>
    internal static void UnpadAssignmentOperator(ref string line, string identifier)
    {
        if (line.IndexOf('=') > -1 && _a987._a1039(line, identifier, 0, false, true) > -1)
        {
            _a987._a1027(ref line, identifier + " = ", identifier + "=", true, false, true);
            _a987._a1027(ref line, identifier + " =", identifier + "=", true, false, true);
            _a987._a1027(ref line, identifier + "= ", identifier + "=", true, false, true);
        }
    }

    //Replaces the first originalIndentation characters of indentation in line with newIndentation
    internal static void AlignIndentation(ref string line, int originalIndentation, string newIndentation)
    {
        if (line.StartsWith("#", StringComparison.Ordinal))
        {
            return;
        }

        int lineIndentation = _a987._a1000(line).Length;

        // Shrinking: a line indented deeper than originalIndentation keeps its extra indentation,
        // so original 8, new 4 spaces and a 10-space line give 4 + 2 spaces. A shallower line is
        // re-indented to exactly newIndentation.
        if (originalIndentation > newIndentation.Length)
        {
            if (lineIndentation > originalIndentation)
            {
                line = newIndentation + line.Substring(originalIndentation);
            }
            else
            {
                line = newIndentation + line.TrimStart();
            }
        }
        else if (originalIndentation < newIndentation.Length)
        {
            // Growing only adds the length difference as spaces in front of the line. The
            // characters of newIndentation are not copied, so a tab in it still counts as one
            // space here.
            int spaces = newIndentation.Length - originalIndentation;
            line = line.PadLeft(line.Length + spaces, ' ');
        }
    }

    //returns the part of the indentation of line that goes beyond baseIndentation
    internal static string GetExtraIndentation(string baseIndentation, string line)
    {
        if (line.StartsWith(baseIndentation, StringComparison.Ordinal))
        {
            string temp = _a987._a1000(line);

            if (temp.Length > baseIndentation.Length)
            {
                return temp.Substring(baseIndentation.Length);
            }
        }

        return "";
    }

    internal static void RemoveLeadingWhitespace(ref string line, int count)
    {
        // Removes exactly count characters only if they are all whitespace and the line is longer
        // than count. A line made of exactly count spaces is left as it is.
        if (line.Length > count && line.Substring(0, count).Trim().Length == 0)
        {
            line = line.Remove(0, count);
        }
    }

    /// <summary>
    /// Never inserts at index 0, and index must be below line.Length because line[index] is read.
    /// </summary>
    internal static void InsertSpaceIfNeeded(ref string line, int index)
    {
        if (index > 0 && line[index] != ' ' && line[index - 1] != ' ')
        {
            line = line.Insert(index, " ");
        }
    }

    internal static bool FindMatchingLine(List<string> lines, string target, int startIndex, int maxLines, bool matchIdentifier, bool matchExpression, out int foundIndex)
    {
        int j = 0;

        for (int i = startIndex; i < lines.Count; i++)
        {
            string current = lines[i].Trim();
            j++;

            // j is incremented before this check, so the line that would be number maxLines + 1 is
            // never examined.
            if (j > maxLines)
            {
                break;
            }

            // Blank lines and lines starting with _a1352._a1355 never match but still use up
            // maxLines.
            if (current.Length != 0 && !current.StartsWith(_a1352._a1355, StringComparison.Ordinal))
            {
                if (_a1352._a1370 == _a0.CSharpCode || _a1352._a1370 == _a0.CPlusCode)
                {
                    if (matchIdentifier || matchExpression)
                    {
                        // In C# and C++ a leading [...] group is removed before comparing, unless
                        // the target itself starts with '['. A line that is only such a group is
                        // skipped.
                        if (current.StartsWith("[", StringComparison.Ordinal) && !target.StartsWith("[", StringComparison.Ordinal)) //could be an attribute to the variable
                        {
                            int openBracket = current.IndexOf('[');
                            int correspondingClosingBracket = _a987._a1047(current, openBracket, BracketType.Square);
                            if (correspondingClosingBracket > -1)
                            {
                                if (correspondingClosingBracket == current.Length - 1)
                                {
                                    current = "";
                                    continue;
                                }
                                else
                                {
                                    current = current.Substring(correspondingClosingBracket + 1);
                                }
                            }
                        }
                    }
                }

                // The comment is split off before the identifier test, so "x = 1; // note" is
                // compared as its code part only. VB goes through _a987._a995, and the other
                // languages need an exact ordinal match.
                if (matchIdentifier) //we need to match the roundtrip identifier
                {
                    string temp3;
                    SplitOffComment(ref current, out temp3);

                    if (_a1352._a1370 == _a0.VBCode)
                    {
                        if (_a987._a995(current, target))
                        {
                            foundIndex = i;
                            return true;
                        }
                    }
                    else //C++, C#, and Java
                    {
                        if (current.Length == target.Length && current == target)
                        {
                            foundIndex = i;
                            return true;
                        }
                    }
                }
                else if (matchExpression) //we need to match the roundtrip expression
                {
                    if (_a987._a996(current, target, false, _a1352._a1370 != _a0.VBCode))
                    {
                        foundIndex = i;
                        return true;
                    }
                }
                else if (_a987._a1039(current, target, 0, false, _a1352._a1370 != _a0.VBCode) > -1)
                {
                    foundIndex = i;
                    return true;
                }
            }
        }

        foundIndex = NotFound;
        return false;
    }

    internal static bool IsValidIdentifier(string name)
    {
        if (name.Length == 0)
        {
            return false;
        }

        if (name.LastIndexOf('@') > 0)
        {
            return false;
        }

        if (char.IsDigit(name[0]))
        {
            return false;
        }

        if (name.Trim().IndexOfAny(m_cCharsToRuleOutForIdentifiers) > -1)
        {
            return false;
        }

        return true;
    }


    /// <summary>
    /// Splits the first unprotected comment off the line, leaving the code with trailing spaces
    /// trimmed and the comment text without its marker. When nothing qualifies, line is unchanged
    /// and comment stays "".
    /// </summary>
    internal static void SplitOffComment(ref string line, out string comment)
    {
        comment = "";

        // For VB with "'" as the marker, an unprotected " REM " is tried first and wins over any
        // "'" on the line.
        if (_a1352._a1370 == _a0.VBCode && _a1352._a1355 == "'")
        {
            int index = -1;
            while ((index = _a987._a1041(line, " REM ", index + 1, false, false)) > -1)
            {
                // An occurrence for which _a987._a1056 reports true is passed over, and the search
                // continues after it.
                if (!_a987._a1056(line, index))
                {
                    comment = line.Substring(index + " REM ".Length);
                    line = line.Substring(0, index).TrimEnd(' ');
                    return;
                }
            }
        }

        // Fast exit when the marker never occurs.
        if (line.IndexOf(_a1352._a1355) == -1)
        {
            return;
        }

        // In C++ a line that is entirely a comment is left whole, and comment stays "".
        if (_a1352._a1370 == _a0.CPlusCode && line.TrimStart().StartsWith(_a1352._a1355, StringComparison.Ordinal))
        {
            return;
        }

        int index2 = -1;
        // For example, with marker "//", "x = 1 // set" gives line "x = 1" and comment " set" when
        // that occurrence is not passed over.
        while ((index2 = line.IndexOf(_a1352._a1355, index2 + 1)) > -1)
        {
            if (!_a987._a1056(line, index2))
            {
                comment = line.Substring(index2 + _a1352._a1355.Length);
                line = line.Substring(0, index2).TrimEnd(' ');
                return;
            }
        }

        return;
    }

    /// <summary>
    /// Dispatches on _a1352._a1369: VB uses the "&amp;H" form and everything else the "0x" form.
    /// </summary>
    internal static bool IsHexLiteral(string literal)
    {
        if (_a1352._a1369 == _a0.VBCode)
        {
            return IsVBHexLiteral(literal);
        }
        else //C-style hex numbers
        {
            return IsCHexLiteral(literal);
        }
    }

    /// <summary>
    /// Strips at most one suffix. Two-character suffixes are tried before the one-character ones,
    /// so a literal ending in "UL" reaches the "UL" branch before "L" could strip only its last
    /// letter.
    /// </summary>
    private static void trimNumberSuffix(ref string literal)
    {
        if (_a987._a998(literal, "LU", true, false))
        {
            literal = literal.Remove(literal.Length - 2);
        }
        //these (the reversed iterations) should never be used, but people are always capable of surprising me
        else if (_a987._a998(literal, "UL", true, false))
        {
            literal = literal.Remove(literal.Length - 2);
        }
        else if (_a987._a998(literal, "UI", true, false))
        {
            literal = literal.Remove(literal.Length - 2);
        }
        else if (_a987._a998(literal, "US", true, false))
        {
            literal = literal.Remove(literal.Length - 2);
        }
        else if (_a987._a998(literal, "LL", true, false))
        {
            literal = literal.Remove(literal.Length - 2);
        }
        else if (_a987._a998(literal, "L", true, false))
        {
            literal = literal.Remove(literal.Length - 1);
        }
        else if (_a987._a998(literal, "U", true, false))
        {
            literal = literal.Remove(literal.Length - 1);
        }
        else if (_a987._a998(literal, "I", true, false))
        {
            literal = literal.Remove(literal.Length - 1);
        }
    }

    /// <summary>
    /// Both letter cases are included, so any mix of hex-digit case is accepted.
    /// </summary>
    internal static string HexDigits
    {
        get { return "0123456789abcdefABCDEF"; }
    }

    /// <summary>
    /// Needs more than two characters, so "&amp;H" alone is false. The prefix test is ordinal,
    /// accepting "&amp;h" or "&amp;H", and the suffix is stripped before the digits after the
    /// prefix are checked.
    /// </summary>
    internal static bool IsVBHexLiteral(string literal)
    {
        if (literal.Length > 2)
        {
            if (literal.StartsWith("&h", StringComparison.Ordinal) || literal.StartsWith("&H", StringComparison.Ordinal))
            {
                trimNumberSuffix(ref literal); //VB supports UL as a suffix in addition to LU

                // The literal is rejected when _a987._a1012 reports true for the digits after the
                // prefix against HexDigits.
                if (_a987._a1012(literal.Substring(2), HexDigits))
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }

        return false;
    }

    /// <summary>
    /// Same rules as IsVBHexLiteral with "0x" or "0X" as the prefix.
    /// </summary>
    internal static bool IsCHexLiteral(string literal)
    {
        if (literal.Length > 2)
        {
            if (literal.StartsWith("0x", StringComparison.Ordinal) || literal.StartsWith("0X", StringComparison.Ordinal))
            {
                trimNumberSuffix(ref literal);

                if (_a987._a1012(literal.Substring(2), HexDigits)) //have to avoid 0x being detected as hex in 0x-45, since the - invalidates it
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }

        return false;
    }

    internal static bool IsHexLiteralWithHighBitSet(string literal)
    {
        // Needs a valid C hex literal at least ten characters long, such as "0x" plus eight
        // digits. The result then depends only on _a987._a1012 applied to the first digit after
        // "0x" against "01234567".
        if (IsCHexLiteral(literal) && literal.Length >= 10)
        {
            if (_a987._a1012(literal[2].ToString(), "01234567"))
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// startIndex should be just after the opening #if, because any #if met is counted as a nested
    /// level. The method returns true at the first #else or #elif at depth 0 and false at the
    /// #endif that closes the current level or at the end of the list.
    /// </summary>
    internal static bool HasElseDirective(List<string> lines, int startIndex)
    {
        int endifCount = 0;

        int i = startIndex;
        if (_a1352._a1369 == _a0.VBCode)
        {
            string line;

            for (; i <= lines.Count - 1; i++)
            {
                line = lines[i].Trim();

                // Nested #if lines raise the depth, so alternate branches inside them are not
                // taken as this block's own.
                if (line.StartsWith("#If", StringComparison.Ordinal) || line.StartsWith("#if", StringComparison.Ordinal))
                {
                    endifCount++;
                    continue;
                }

                if (line.StartsWith("#End If", StringComparison.Ordinal) || line.StartsWith("#endif", StringComparison.Ordinal))
                {
                    // A closing directive at depth 0 ends the current block without an else.
                    if (endifCount == 0)
                    {
                        return false;
                    }

                    endifCount--;
                    continue;
                }

                if (endifCount == 0)
                {
                    if (line.StartsWith("#Else", StringComparison.Ordinal) || line.StartsWith("#else", StringComparison.Ordinal) || line.StartsWith("#elif", StringComparison.Ordinal))
                    {
                        return true;
                    }
                }
            }
        }
        else
        {
            for (; i <= lines.Count - 1; i++)
            {
                // Outside VB all spaces are removed first, so "# else" and "#  endif" match. Since
                // "#ifdef" and "#ifndef" also start with "#if", they count as nesting.
                string line = lines[i].TrimStart().Replace(" ", "");

                if (line.StartsWith("#if", StringComparison.Ordinal))
                {
                    endifCount++;
                    continue;
                }

                if (line.StartsWith("#endif", StringComparison.Ordinal))
                {
                    if (endifCount == 0)
                    {
                        return false;
                    }

                    endifCount--;
                    continue;
                }

                if (endifCount == 0)
                {
                    if (line.StartsWith("#else", StringComparison.Ordinal) || line.StartsWith("#elif", StringComparison.Ordinal))
                    {
                        return true;
                    }
                }
            }
        }

        return false;
    }

    /// <summary>
    /// Same scan as the overload above, also reporting which line ended it: elseIndex for #else,
    /// elifIndex for #elif. Both are -1 when the result is false.
    /// </summary>
    internal static bool HasElseDirective(List<string> lines, int startIndex, out int elseIndex, out int elifIndex)
    {
        elseIndex = -1;
        elifIndex = -1;
        int endifCount = 0;

        int i = startIndex;
        if (_a1352._a1369 == _a0.VBCode)
        {
            string line;

            for (; i <= lines.Count - 1; i++)
            {
                line = lines[i].Trim();

                if (line.StartsWith("#If", StringComparison.Ordinal) || line.StartsWith("#if", StringComparison.Ordinal))
                {
                    endifCount++;
                    continue;
                }

                if (line.StartsWith("#End If", StringComparison.Ordinal) || line.StartsWith("#endif", StringComparison.Ordinal))
                {
                    if (endifCount == 0)
                    {
                        return false;
                    }

                    endifCount--;
                    continue;
                }

                if (endifCount == 0)
                {
                    if (line.StartsWith("#Else", StringComparison.Ordinal) || line.StartsWith("#else", StringComparison.Ordinal))
                    {
                        elseIndex = i;
                        return true;
                    }
                    else if (line.StartsWith("#elif", StringComparison.Ordinal))
                    {
                        elifIndex = i;
                        return true;
                    }
                }
            }
        }
        else
        {
            for (; i <= lines.Count - 1; i++)
            {
                string line = lines[i].TrimStart().Replace(" ", "");

                if (line.StartsWith("#if", StringComparison.Ordinal))
                {
                    endifCount++;
                    continue;
                }

                if (line.StartsWith("#endif", StringComparison.Ordinal))
                {
                    if (endifCount == 0)
                    {
                        return false;
                    }

                    endifCount--;
                    continue;
                }

                if (endifCount == 0)
                {
                    if (line.StartsWith("#else", StringComparison.Ordinal))
                    {
                        elseIndex = i;
                        return true;
                    }
                    else if (line.StartsWith("#elif", StringComparison.Ordinal))
                    {
                        elifIndex = i;
                        return true;
                    }
                }
            }
        }

        return false;
    }

    /// <summary>
    /// Walks backward from index inclusive and returns the _a987._a1000 result of the first line
    /// that is not blank, not IgnoreLine and not a comment-marker line. It returns "" if none is
    /// found.
    /// </summary>
    internal static string GetPreviousIndentation(List<string> lines, int index)
    {
        for (int i = index; i >= 0; i--)
        {
            if (lines[i].Trim().Length > 0 && lines[i] != IgnoreLine && !lines[i].Trim().StartsWith(_a1352._a1355, StringComparison.Ordinal))
            {
                return _a987._a1000(lines[i]);
            }
        }

        return "";
    }

    /// <summary>
    /// Unlike GetPreviousIndentation, only blank lines are passed over here; IgnoreLine and comment
    /// lines are returned as they are.
    /// </summary>
    internal static string GetNextIndentation(List<string> lines, int index)
    {
        for (int i = index; i < lines.Count; i++)
        {
            if (lines[i].Trim().Length > 0)
            {
                return _a987._a1000(lines[i]);
            }
        }

        return "";
    }

    /// <summary>
    /// Returns the index of the first line from startIndex that is not blank, not a comment-marker
    /// line and not IgnoreLine, or NotFound.
    /// </summary>
    internal static int FindNextCodeLine(List<string> lines, int startIndex)
    {
        int i = startIndex;
        bool flag = false;

        for (; i <= lines.Count - 1; i++)
        {
            if (lines[i].Trim().Length > 0 && !lines[i].Trim().StartsWith(_a1352._a1355, StringComparison.Ordinal) && lines[i] != IgnoreLine)
            {
                flag = true;
                break;
            }
        }

        if (flag)
        {
            return i;
        }
        else
        {
            return NotFound;
        }
    }

    /// <summary>
    /// Works like FindNextCodeLine, but also passes over the lines of block comments.
    /// startsInsideBlockComment tells whether startIndex lies inside one. A line that ends a block
    /// comment and still holds code after it is returned.
    /// </summary>
    internal static int FindNextCodeLine(List<string> lines, int startIndex, bool startsInsideBlockComment)
    {
        bool insideBlockComment = startsInsideBlockComment;

        for (int i = startIndex; i <= lines.Count - 1; i++)
        {
            string trimmedLine = lines[i].Trim();

            if (trimmedLine.Length > 0 && !trimmedLine.StartsWith(_a1352._a1355, StringComparison.Ordinal) && lines[i] != IgnoreLine)
            {
                if (insideBlockComment || trimmedLine.StartsWith("/*", StringComparison.Ordinal))
                {
                    insideBlockComment = !trimmedLine.Contains("*/");

                    if (insideBlockComment || trimmedLine.EndsWith("*/", StringComparison.Ordinal))
                    {
                        continue;
                    }
                }

                return i;
            }
        }

        return NotFound;
    }

    /// <summary>
    /// Like FindNextNonDirectiveLine, but it also passes over lines starting with "&lt;%" or
    /// "%&gt;". For example, with "#if A", "x;", "#else", "y;", "#endif", "z;", starting at 0
    /// returns 1, and starting at 2 with skipAlternateBranches returns 5.
    /// </summary>
    internal static int FindNextStatementLine(List<string> lines, int startIndex, bool skipAlternateBranches)
    {
        int i = startIndex;
        bool flag = false;

        for (; i <= lines.Count - 1; i++)
        {
            string trimmedLine = lines[i].Trim();

            if (trimmedLine.Length > 0 && !trimmedLine.StartsWith(_a1352._a1355, StringComparison.Ordinal) && lines[i] != IgnoreLine && !trimmedLine.StartsWith("%>", StringComparison.Ordinal) && !trimmedLine.StartsWith("<%", StringComparison.Ordinal))
            {
                // Any line starting with '#' is a directive and is never returned.
                if (!trimmedLine.StartsWith("#", StringComparison.Ordinal))
                {
                    flag = true;
                    break;
                }

                // At an #else or #elif, i is moved to its matching #endif, and the for-loop's i++
                // then steps past it. Without a matching #endif the scan runs to the end and
                // NotFound is returned.
                if (skipAlternateBranches) //skip past #else and #elif statements to their corresponding #endif
                {
                    if (_a1352._a1369 == _a0.VBCode)
                    {
                        if (trimmedLine.StartsWith("#Else", StringComparison.Ordinal) || trimmedLine.StartsWith("#else", StringComparison.Ordinal) || trimmedLine.StartsWith("#elif", StringComparison.Ordinal))
                        {
                            int depth = 0;

                            // depth counts #if lines nested inside the skipped branch, so only the
                            // #endif at depth 0 ends the skip.
                            while (i + 1 <= lines.Count - 1)
                            {
                                i++;

                                if (lines[i].TrimStart().StartsWith("#If", StringComparison.Ordinal) || lines[i].TrimStart().StartsWith("#if", StringComparison.Ordinal))
                                {
                                    depth++;
                                }

                                if (lines[i].TrimStart().StartsWith("#End If", StringComparison.Ordinal) || lines[i].TrimStart().StartsWith("#endif", StringComparison.Ordinal))
                                {
                                    if (depth == 0)
                                    {
                                        break;
                                    }
                                    else
                                    {
                                        depth--;
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        if (trimmedLine.Replace(" ", "").StartsWith("#else", StringComparison.Ordinal) || trimmedLine.Replace(" ", "").StartsWith("#elif", StringComparison.Ordinal))
                        {
                            int depth = 0;

                            while (i + 1 <= lines.Count - 1)
                            {
                                i++;

                                if (lines[i].TrimStart().Replace(" ", "").StartsWith("#if", StringComparison.Ordinal))
                                {
                                    depth++;
                                }
                                else if (lines[i].TrimStart().Replace(" ", "").StartsWith("#endif", StringComparison.Ordinal))
                                {
                                    if (depth == 0)
                                    {
                                        break;
                                    }
                                    else
                                    {
                                        depth--;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        if (flag)
        {
            return i;
        }
        else
        {
            return NotFound;
        }
    }

    /// <summary>
    /// Returns the first line from startIndex that is not blank, a comment-marker line, IgnoreLine
    /// or a '#' directive. When skipAlternateBranches is set, #else and #elif branches are jumped
    /// over to their #endif, just as in FindNextStatementLine.
    /// </summary>
    internal static int FindNextNonDirectiveLine(List<string> lines, int startIndex, bool skipAlternateBranches)
    {
        int i = startIndex;
        bool flag = false;

        for (; i <= lines.Count - 1; i++)
        {
            string trimmedLine = lines[i].Trim();

            if (trimmedLine.Length > 0 && !trimmedLine.StartsWith(_a1352._a1355, StringComparison.Ordinal) && lines[i] != IgnoreLine)
            {
                if (!trimmedLine.StartsWith("#", StringComparison.Ordinal))
                {
                    flag = true;
                    break;
                }

                if (skipAlternateBranches) //skip past #else and #elif statements to their corresponding #endif
                {
                    if (_a1352._a1369 == _a0.VBCode)
                    {
                        if (trimmedLine.StartsWith("#Else", StringComparison.Ordinal) || trimmedLine.StartsWith("#else", StringComparison.Ordinal) || trimmedLine.StartsWith("#elif", StringComparison.Ordinal))
                        {
                            int depth = 0;

                            while (i + 1 <= lines.Count - 1)
                            {
                                i++;

                                if (lines[i].TrimStart().StartsWith("#If", StringComparison.Ordinal) || lines[i].TrimStart().StartsWith("#if", StringComparison.Ordinal))
                                {
                                    depth++;
                                }

                                if (lines[i].TrimStart().StartsWith("#End If", StringComparison.Ordinal) || lines[i].TrimStart().StartsWith("#endif", StringComparison.Ordinal))
                                {
                                    if (depth == 0)
                                    {
                                        break;
                                    }
                                    else
                                    {
                                        depth--;
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        if (trimmedLine.Replace(" ", "").StartsWith("#else", StringComparison.Ordinal) || trimmedLine.Replace(" ", "").StartsWith("#elif", StringComparison.Ordinal))
                        {
                            int depth = 0;

                            while (i + 1 <= lines.Count - 1)
                            {
                                i++;

                                if (lines[i].TrimStart().Replace(" ", "").StartsWith("#if", StringComparison.Ordinal))
                                {
                                    depth++;
                                }
                                else if (lines[i].TrimStart().Replace(" ", "").StartsWith("#endif", StringComparison.Ordinal))
                                {
                                    if (depth == 0)
                                    {
                                        break;
                                    }
                                    else
                                    {
                                        depth--;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        if (flag)
        {
            return i;
        }
        else
        {
            return NotFound;
        }
    }

    /// <summary>
    /// FindNextNonDirectiveLine that also passes over block comments, as FindNextCodeLine's
    /// block-comment overload does.
    /// </summary>
    internal static int FindNextNonDirectiveLine(List<string> lines, int startIndex, bool skipAlternateBranches, bool startsInsideBlockComment)
    {
        // Alternates the two scans until a line is found that is neither inside a block comment
        // nor a directive. After a directive run, the block-comment scan restarts with
        // insideBlockComment false.
        int i = FindNextCodeLine(lines, startIndex, startsInsideBlockComment);

        while (i != NotFound && lines[i].Trim().StartsWith("#", StringComparison.Ordinal))
        {
            i = FindNextNonDirectiveLine(lines, i, skipAlternateBranches);

            if (i != NotFound)
            {
                i = FindNextCodeLine(lines, i, false);
            }
        }

        return i;
    }

    internal static int FindPreviousCodeLine(List<string> lines, int startIndex)
    {
        int i = startIndex;
        bool flag = false;

        for (; i > -1; i--)
        {
            string current = lines[i].Trim();

            if (current.Length > 0 && !current.StartsWith(_a1352._a1355, StringComparison.Ordinal) && lines[i] != IgnoreLine)
            {
                if (_a1352._a1370 != _a0.VBCode && current.EndsWith("*/", StringComparison.Ordinal))
                {
                    return NotFound;
                }

                flag = true;
                break;
            }
        }

        if (flag)
        {
            return i;
        }
        else
        {
            return NotFound;
        }
    }

    internal static int FindPreviousCodeLine(string[] lines, int startIndex)
    {
        int i = startIndex;
        bool flag = false;

        for (; i > -1; i--)
        {
            if (lines[i].Trim().Length > 0 && !lines[i].Trim().StartsWith(_a1352._a1355, StringComparison.Ordinal) && lines[i] != IgnoreLine)
            {
                flag = true;
                break;
            }
        }

        if (flag)
        {
            return i;
        }
        else
        {
            return NotFound;
        }
    }

    //text in code comments enclosed in XML-style tags named tagName is run through converter
    internal static string ConvertTaggedComments(string code, string tagName, MangledTermFunction converter)
    {
        if (tagName.Length == 0)
        {
            return code;
        }

        StringBuilder temp = new StringBuilder();
        string tagOpen = "<" + tagName + ">";
        string tagClose = "</" + tagName + ">";
        // Each consumed line is overwritten with IgnoreLine in this array, so the outer loop drops
        // it when it gets there.
        string[] lines = _a987._a994(code);

        for (int lineCount = lines.Length, i = 0; i < lineCount; i++)
        {
            // A trailing '\r' is removed before the IgnoreLine comparison and before output.
            string line = lines[i].TrimEnd(new char[] { '\r' });

            if (line == IgnoreLine)
            {
                continue;
            }

            // Only lines that begin with "//" after indentation are searched for the opening tag;
            // all other lines are copied through.
            if (line.Trim().Length > 0 && line.TrimStart().StartsWith("//", StringComparison.Ordinal))
            {
                int indexOfMatchedTag = _a987._a1039(line, tagOpen, 0, false, true);

                if (indexOfMatchedTag > -1)
                {
                    bool bLeadingWhitespaceAfterMatchedTag = false;
                    bool bEncounteredMatchedTag = false;
                    string inputString = "";

                    // Collects the text from the opening tag up to the closing tag across the
                    // following comment lines, up to the first code line. Every line visited before
                    // it, including the one holding the closing tag, is marked IgnoreLine.
                    for (int k = i; k < lineCount; k++)
                    {
                        // After the tag line, only non-blank "//" lines are collected. A blank
                        // line is consumed silently, and the first code line ends the run without
                        // being consumed.
                        if (k == i || (lines[k].Trim().Length > 0 && lines[k].TrimStart().StartsWith("//", StringComparison.Ordinal)))
                        {
                            int indexOfStartSlash = lines[k].IndexOf("//");

                            int endTag = _a987._a1039(lines[k], tagClose, 0, false, true);
                            if (endTag > -1)
                            {
                                if (k == i)
                                {
                                    bEncounteredMatchedTag = true;

                                    // Opening and closing tags on one line: the text between them
                                    // is the whole input.
                                    inputString = lines[k].Substring(0, endTag).Substring(indexOfMatchedTag + tagOpen.Length);

                                    if (inputString.Trim().Length > 0) //this information is necessary later on for lining up the code output
                                    {
                                        bLeadingWhitespaceAfterMatchedTag = true;
                                    }
                                }
                                else
                                {
                                    // Text between "//" and the closing tag is appended.
                                    // bEncounteredMatchedTag is set only when that text is not
                                    // blank, and it decides below whether the closing tag shares
                                    // the last output line.
                                    string temp3 = lines[k].Substring(0, endTag).Substring(indexOfStartSlash + "//".Length);

                                    if (temp3.Trim().Length > 0)
                                    {
                                        bEncounteredMatchedTag = true;
                                        inputString += temp3;
                                    }
                                    else
                                    {
                                        inputString += temp3;
                                    }
                                }

                                lines[k] = IgnoreLine;
                                break;
                            }

                            if (k == i)
                            {
                                inputString = lines[k].Substring(indexOfMatchedTag + tagOpen.Length);

                                if (inputString.Trim().Length > 0)
                                {
                                    bLeadingWhitespaceAfterMatchedTag = true;
                                }
                            }
                            else
                            {
                                // Continuation lines are appended with no line break between them,
                                // so the converter receives one joined string.
                                inputString += lines[k].Substring(indexOfStartSlash + "//".Length);
                            }
                        }
                        else if (lines[k].Trim().Length > 0)
                        {
                            break;
                        }

                        lines[k] = IgnoreLine;
                    }

                    // Called once for each tagged block, just before its converter call.
                    ConversionHelper.Initialize();
                    string outputString = converter(inputString);

                    // An empty converter result writes nothing, so the whole tagged block
                    // disappears from the output.
                    if (outputString.Length > 0)
                    {
                        if (temp.Length != 0)
                        {
                            temp.Append(_a987._a992);
                        }

                        // Output lines start at column 0 with "//"; the original indentation of
                        // the comment is not kept.
                        temp.Append("//" + tagOpen);

                        string[] lines2 = _a987._a994(outputString);

                        for (int k = 0; k < lines2.Length; k++)
                        {
                            // The first converted line stays on the opening-tag line only when
                            // text followed the tag there; every other line starts a new "//"
                            // line.
                            if (k > 0 || !bLeadingWhitespaceAfterMatchedTag)
                            {
                                temp.Append(_a987._a992 + "//");
                            }

                            temp.Append(lines2[k].TrimEnd(new char[] { '\r' }));
                        }

                        // When the closing tag was missing, or sat alone on its line, it gets its
                        // own "//" line; otherwise it is glued to the last converted line.
                        if (!bEncounteredMatchedTag)
                        {
                            temp.Append(_a987._a992 + "//" + tagClose);
                        }
                        else
                        {
                            temp.Append(tagClose);
                        }
                    }
                }
                else
                {
                    // Separators go only between lines, so the result has no leading line break.
                    if (i == 0)
                    {
                        temp.Append(line);
                    }
                    else
                    {
                        temp.Append(_a987._a992 + line);
                    }
                }
            }
            else
            {
                if (i == 0)
                {
                    temp.Append(line);
                }
                else
                {
                    temp.Append(_a987._a992 + line);
                }
            }
        }

        return temp.ToString();
    }

    /// <summary>
    /// Trims the expression, then runs a chain of tests in which any success returns true. The
    /// tests cover helper checks, numeric and hex literals, digit-led tokens without spaces,
    /// arithmetic on numeric text, and a few well-known framework constants. additionalTest is
    /// consulted last, only if every other test fails.
    /// </summary>
    internal static bool IsConstantExpression(string expression, IsLocalVariableDelegate additionalTest)
    {
        expression = expression.Trim();

        if (_a987._a1004(expression))
        {
            return true;
        }

        if (expression == _a1459._a1533)
        {
            return true;
        }

        if (IsNumericLiteral(expression))
        {
            return true;
        }

        // Any spaceless token of two or more characters that starts with a digit counts, such as
        // "10f" or "0x1F".
        if (expression.Length > 1 && char.IsDigit(expression[0]) && expression.IndexOf(' ') == NotFound)
        {
            return true;
        }

        if (!_a987._a1012(expression, ".0123456789 +-*/()")) //simple arithmetic on numeric constants
        {
            return true;
        }

        if (_a987._a1005(expression))
        {
            return true;
        }

        // Which of _a987._a1002 or _a987._a1003 is used depends on whether _a1352._a1369 equals
        // _a0.VBCode.
        if (_a1352._a1369 != _a0.VBCode && _a987._a1002(expression))
        {
            return true;
        }

        if (_a1352._a1369 == _a0.VBCode && _a987._a1003(expression))
        {
            return true;
        }

        if (IsHexLiteral(expression))
        {
            return true;
        }

        // Missing.Value, Type.Missing and IntPtr.Zero count only when _a1352._a1370 is not
        // _a0.JavaCode.
        if (_a1352._a1370 != _a0.JavaCode && (expression.EndsWith("Missing.Value", StringComparison.Ordinal) || expression.EndsWith("Type.Missing", StringComparison.Ordinal) || expression.EndsWith("IntPtr.Zero", StringComparison.Ordinal)))
        {
            return true;
        }

        if (additionalTest != null && additionalTest(expression))
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Acts on a four-line pattern at index: a control header, "{" alone, one non-blank,
    /// non-comment statement that is not "}", then "}" alone, or "} while" after a do. The braces
    /// are turned into IgnoreLine rather than removed, so indexes stay stable. For example, "if
    /// (a)", "{", "x();", "}" keeps only the header and "x();".
    /// </summary>
    internal static void RemoveBracesAroundSingleStatement(string line, List<string> lines, int index)
    {
        string temp = line.Trim();
        bool flag;

        // C# foreach and C++ for each are recognised only for their matching _a1352._a1369 value.
        if (temp.StartsWith("if", StringComparison.Ordinal) || temp.StartsWith("else", StringComparison.Ordinal) || temp.StartsWith("for", StringComparison.Ordinal) || temp.StartsWith("while", StringComparison.Ordinal) || temp.StartsWith("do", StringComparison.Ordinal))
        {
            flag = true;
        }
        else if (_a1352._a1369 == _a0.CSharpCode && temp.StartsWith("foreach", StringComparison.Ordinal))
        {
            flag = true;
        }
        else if (_a1352._a1369 == _a0.CPlusCode && temp.StartsWith("for each", StringComparison.Ordinal))
        {
            flag = true;
        }
        else
        {
            flag = false;
        }

        // Needs three lines after index, so a header near the end of the list is left alone.
        if (flag && index + 3 < lines.Count)
        {
            bool flag2;

            if (temp.StartsWith("do", StringComparison.Ordinal) && lines[index + 3].Trim().StartsWith("} while", StringComparison.Ordinal))
            {
                flag2 = true;
            }
            else if (lines[index + 3].Trim() == "}")
            {
                flag2 = true;
            }
            else
            {
                flag2 = false;
            }

            if (flag2 && lines[index + 1].Trim() == "{" && lines[index + 2].Trim() != "}" && lines[index + 2].Trim().Length > 0 && !lines[index + 2].Trim().StartsWith("//", StringComparison.Ordinal))
            {
                lines[index + 1] = IgnoreLine;

                if (temp.StartsWith("do", StringComparison.Ordinal))
                {
                    string final = lines[index + 3];

                    // For a do loop the closing line also holds the condition, so "} while" is
                    // passed to _a987._a1027 to become "while" instead of being dropped.
                    _a987._a1027(ref final, "} while", "while", false);

                    lines[index + 3] = final;
                }
                else
                {
                    lines[index + 3] = IgnoreLine;
                }
            }
        }
    }

    /// <summary>
    /// A width of 0 adds the column hidden. Programmatic sort mode means header clicks do not sort
    /// this column by themselves.
    /// </summary>
    internal static void AddTextBoxColumn(DataGridView grid, string header, int width, int maxInputLength, bool wrap)
    {
        DataGridViewTextBoxColumn column = new DataGridViewTextBoxColumn();
        column.HeaderText = header;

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


        if (wrap)
        {
            column.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
        }

        grid.Columns.Add(column);
    }

    /// <summary>
    /// Same width and sort conventions as AddTextBoxColumn, with no input length or wrap settings.
    /// </summary>
    internal static void AddCheckBoxColumn(DataGridView grid, string header, int width)
    {
        DataGridViewCheckBoxColumn column = new DataGridViewCheckBoxColumn();
        column.HeaderText = header;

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
    /// Same width and sort conventions. The combo items are added in array order.
    /// </summary>
    internal static void AddComboBoxColumn(DataGridView grid, string header, int width, string[] items)
    {
        DataGridViewComboBoxColumn column = new DataGridViewComboBoxColumn();
        column.HeaderText = header;

        if (width == 0)
        {
            column.Visible = false;
        }
        else
        {
            column.Width = width;
        }

        for (int i = 0; i < items.Length; i++)
        {
            column.Items.Add(items[i]);
        }

        column.SortMode = DataGridViewColumnSortMode.Programmatic;
        grid.Columns.Add(column);
    }

    /// <summary>
    /// UseColumnTextForButtonValue makes every cell show buttonText instead of its own value.
    /// </summary>
    internal static void AddButtonColumn(DataGridView grid, string header, string buttonText, int width)
    {
        DataGridViewButtonColumn column = new DataGridViewButtonColumn();
        column.HeaderText = header;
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

    /// <summary>
    /// Rewrites each bracket group that holds a comma into chained indexers: "a[i, j]" becomes
    /// "a[i][j]", with each part trimmed. Groups without a comma inside their closing bracket,
    /// including groups with no closing bracket found, are left alone.
    /// </summary>
    internal static void ConvertMultiDimensionalIndexers(ref string line)
    {
        int openBracket = -1;

        // The scan resumes after each '[', so the new '[' inserted by a rewrite is visited too. It
        // holds no comma from this split and stays unchanged.
        while ((openBracket = _a987._a1039(line, '[', openBracket + 1, false)) > -1)
        {
            int closeBracket = _a987._a1047(line, openBracket, BracketType.Square);
            int comma = line.IndexOf(',', openBracket);

            if (comma > openBracket && comma < closeBracket)
            {
                string oldTemp = _a987._a1078(line, openBracket, closeBracket);

                string[] rhs = _a987._a1036(oldTemp, ',');

                if (rhs.Length > 1)
                {
                    string newTemp = "";

                    for (int i = 0; i < rhs.Length; i++)
                    {
                        if (i > 0)
                        {
                            newTemp += "][";
                        }

                        newTemp += rhs[i].Trim();
                    }

                    _a987._a1026(ref line, openBracket + 1, closeBracket - openBracket - 1, newTemp);
                }
            }
        }
    }

    /// <summary>
    /// Only lines containing '(' are touched. The last argument passed to _a987._a1027 is true only
    /// when _a1352._a1370 is not _a0.VBCode.
    /// </summary>
    internal static void RemoveSpaceBeforeParenthesis(ref string line, string name)
    {
        if (line.IndexOf('(') > -1)
        {
            _a987._a1027(ref line, name + " (", name + "(", true, false, _a1352._a1370 != _a0.VBCode);
        }
    }

    /// <summary>
    /// Reads angle-bracket or "(Of ...)" type arguments. One argument gives that argument, two give
    /// the second, and any other count or a missing closing bracket gives "". In the angle form a
    /// trailing '^' is trimmed from the result.
    /// </summary>
    internal static string GetGenericTypeArgument(string typeArguments)
    {
        if (typeArguments.StartsWith("<", StringComparison.Ordinal))
        {
            if (!typeArguments.EndsWith(">", StringComparison.Ordinal))
            {
                return "";
            }

            string temp = _a987._a1078(typeArguments, 0, BracketType.Angle).Trim();

            if (temp.Length > 0)
            {
                // The returned part comes from _a987._a1037 in the angle form and _a987._a1036 in
                // the "(Of" form.
                string[] temp2 = _a987._a1037(temp, ',');

                if (temp2.Length == 1)
                {
                    return temp2[0].Trim().TrimEnd('^', ' ');
                }
                else if (temp2.Length == 2)
                {
                    return temp2[1].Trim().TrimEnd('^', ' ');
                }
            }
        }
        else if (typeArguments.StartsWith("(Of ", StringComparison.Ordinal))
        {
            if (!typeArguments.EndsWith(")", StringComparison.Ordinal))
            {
                return "";
            }

            string temp = _a987._a1078(typeArguments, 0, BracketType.Round).Trim();

            if (temp.Length > 0)
            {
                string[] temp2 = _a987._a1036(temp, ',');

                if (temp2.Length == 1)
                {
                    // Only the first VB part carries "Of ", so it is stripped there; a second part
                    // is returned as it is.
                    if (temp2[0].Trim().StartsWith("Of ", StringComparison.Ordinal))
                    {
                        return temp2[0].Trim().Substring("Of ".Length);
                    }
                    else
                    {
                        return temp2[0].Trim();
                    }
                }
                else if (temp2.Length == 2)
                {
                    return temp2[1].Trim();
                }
            }
        }

        return "";
    }

    /// <summary>
    /// Peels an array part off the end first, then a generic part, each from the position that the
    /// helper call returns. Each part keeps its brackets, and with no trailing ']' or '&gt;' the
    /// whole name is baseType and both parts are "".
    /// </summary>
    internal static void SplitCppTypeName(string typeName, out string baseType, out string genericPart, out string arrayPart)
    {
        genericPart = ""; //in this case the C++ angle brackets
        arrayPart = ""; //in this case the square brackets

        string temp;

        // Array brackets are checked first because they come after the generic part in the name.
        if (typeName.EndsWith("]", StringComparison.Ordinal))
        {
            int closeBracket = _a987._a1086(typeName, typeName.Length - 1, BracketType.Square);

            if (closeBracket > -1)
            {
                arrayPart = typeName.Substring(closeBracket);
                temp = typeName.Substring(0, closeBracket).TrimEnd();
            }
            else
            {
                temp = typeName;
            }
        }
        else
        {
            temp = typeName;
        }

        if (temp.EndsWith(">", StringComparison.Ordinal))
        {
            int closeAngle = _a987._a1048(temp, temp.Length - 1, BracketType.Angle);

            if (closeAngle > -1)
            {
                genericPart = temp.Substring(closeAngle);
                baseType = temp.Substring(0, closeAngle).TrimEnd();
            }
            else
            {
                baseType = temp;
            }
        }
        else
        {
            baseType = temp;
        }
    }

    /// <summary>
    /// Trims the name, then splits from the position that _a987._a1086 returns for the final ')'.
    /// If that tail starts with "(Of ", it becomes genericPart up to the bracket that _a987._a1047
    /// finds, and anything after is parameters; any other tail is parameters. A name not ending in
    /// ')' is returned whole as baseType.
    /// </summary>
    internal static void SplitVBTypeName(string typeName, out string baseType, out string genericPart, out string parameters)
    {
        genericPart = ""; //in this case the VB angle brackets
        parameters = ""; //in this case the parameters

        typeName = typeName.Trim();

        if (typeName.EndsWith(")", StringComparison.Ordinal))
        {
            int closeBracket = _a987._a1086(typeName, typeName.Length - 1, BracketType.Round);

            if (closeBracket > -1)
            {
                baseType = typeName.Substring(0, closeBracket).TrimEnd();

                if (typeName.Substring(closeBracket).StartsWith("(Of ", StringComparison.Ordinal))
                {
                    int closeBracket2 = _a987._a1047(typeName, closeBracket, BracketType.Round);

                    genericPart = typeName.Substring(closeBracket, (1 + closeBracket2) - closeBracket);

                    if (closeBracket2 < typeName.Length - 1)
                    {
                        parameters = typeName.Substring(closeBracket2 + 1).TrimStart();
                    }
                }
                else
                {
                    baseType = typeName.Substring(0, closeBracket).TrimEnd();
                    parameters = typeName.Substring(closeBracket);
                }
            }
            else
            {
                baseType = typeName;
            }
        }
        else
        {
            baseType = typeName;
        }
    }

    /// <summary>
    /// Finds the closing bracket of the dimension-th of several adjacent bracket groups starting at
    /// openIndex. For example, in "a[1][2]" dimension 2 follows the first group into the second.
    /// Any gap where _a987._a1067 after a group is not the same open bracket gives NotFound, as
    /// does a dimension of 0 or less.
    /// </summary>
    internal static int FindClosingBracketOfDimension(string line, int openIndex, BracketType bracketType, int dimension)
    {
        if (openIndex == NotFound)
        {
            return NotFound;
        }

        // Only round and square brackets set openBracket; for any other type it stays '\0', so a
        // second dimension cannot match.
        char openBracket = '\0';

        switch (bracketType)
        {
            case (BracketType.Round):
                openBracket = '(';
                break;
            case (BracketType.Square):
                openBracket = '[';
                break;
        }

        int effectiveIndex = openIndex;

        for (int i = 1; i <= dimension; i++)
        {
            int nextBracket = _a987._a1047(line, effectiveIndex, bracketType);

            if (i == dimension) //if we've broken down the brackets to the correct number
            {
                return nextBracket;
            }
            else
            {
                if (line.Length > nextBracket + 1)
                {
                    if (_a987._a1067(line, nextBracket + 1) == openBracket)
                    {
                        effectiveIndex = line.IndexOf(openBracket, nextBracket + 1);
                    }
                    else
                    {
                        return NotFound;
                    }
                }
                else
                {
                    return NotFound;
                }
            }
        }

        return NotFound;
    }

    /// <summary>
    /// Each read takes the next number: "tempVar", then "tempVar2", "tempVar3" and so on.
    /// "tempVar1" is never produced, and just reading the property uses up a name.
    /// </summary>
    internal static string NextTempVariableName
    {
        get
        {
            tempVariableCounter++;
            return "tempVar" + (tempVariableCounter > 1 ? tempVariableCounter.ToString() : "");
        }
    }

    /// <summary>
    /// Restarts naming so the next name is "tempVar" again.
    /// </summary>
    internal static void ResetTempVariableCounter()
    {
        tempVariableCounter = 0;
    }

    /// <summary>
    /// Both curly double quotes become a placeholder through _a987._a1027, and every placeholder
    /// then becomes a straight double quote.
    /// </summary>
    internal static void ReplaceSmartQuotes(ref string line)
    {
        _a987._a1027(ref line, "”", "WeirdChar", true, true, true); //try to catch unicode compatibility problem
        _a987._a1027(ref line, "“", "WeirdChar", true, true, true);
        line = line.Replace("WeirdChar", "\"");
    }

    /// <summary>
    /// True only for the pairs (true, 1) and (false, 0); every other combination is false.
    /// </summary>
    internal static bool IsMatchingIncrementForm(bool isIncrement, int form)
    {
        if (isIncrement) //increment
        {
            if (form == 1) //postfix/prefix
            {
                return true;
            }
        }
        else if (form == 0) //postfix/prefix
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// When the expression ends in a call whose name ends with ".get", everything from ".get"
    /// onward is removed, including its arguments. For example, "list.get(i)" gives "list", and
    /// true reports that a change was made.
    /// </summary>
    internal static bool RemoveGetCall(ref string expression)
    {
        if (expression.EndsWith(")", StringComparison.Ordinal))
        {
            int openBracket = _a987._a1048(expression, expression.Length - 1, BracketType.Round);

            if (openBracket > -1)
            {
                if (expression.Substring(0, openBracket).EndsWith(".get", StringComparison.Ordinal))
                {
                    int index = expression.LastIndexOf(".get", openBracket);
                    expression = expression.Substring(0, index);
                    return true; 
                }
            }
        }

        return false;
    }

    internal static bool IsSimpleAssignment(string expression)
    {
        // One leading '(' is dropped so that "(x = 5)" is tested like "x = 5".
        if (expression.StartsWith("(", StringComparison.Ordinal))
        {
            expression = expression.Substring(1).TrimStart();
        }

        string temp = _a987._a1072(expression);

        if (IsValidIdentifier(temp))
        {
            int index = expression.IndexOf(temp, StringComparison.Ordinal);
            int index2 = index + temp.Length;

            // The first non-space after the name must be '=' and the character after it must not
            // be '=', so "x = 5" is true while "x == 5", "x += 1" and "x <= 5" are false.
            if (expression.Substring(index2).TrimStart().StartsWith("=", StringComparison.Ordinal))
            {
                int index3 = expression.IndexOf('=', index2);
                if (expression[index3 + 1] != '=')
                {
                    return true;
                }
            }
        }

        return false;
    }

    /// <summary>
    /// Returns the capitalised ordinal word for 1 to 15, and "" for any other number.
    /// </summary>
    internal static string GetOrdinalWord(int number)
    {
        switch (number)
        {
            case 1:
                return "First";
            case 2:
                return "Second";
            case 3:
                return "Third";
            case 4:
                return "Fourth";
            case 5:
                return "Fifth";
            case 6:
                return "Sixth";
            case 7:
                return "Seventh";
            case 8:
                return "Eighth";
            case 9:
                return "Ninth";
            case 10:
                return "Tenth";
            case 11:
                return "Eleventh";
            case 12:
                return "Twelfth";
            case 13:
                return "Thirteenth";
            case 14:
                return "Fourteenth";
            case 15:
                return "Fifteenth";
            default:
                return "";
        }
    }
}
