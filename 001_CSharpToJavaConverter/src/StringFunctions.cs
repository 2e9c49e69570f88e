/*
 * Provides static text helpers that scan and rewrite lines of source code. They find words outside
 * string and character literals, match brackets, split at separators that lie outside groups, pull
 * leading or trailing identifiers, numbers and literals, and grow a whole operand left or right of
 * a position. Most searches rest on IsWholeWord, whose boundaries come from the wordDelimiters set
 * chosen by SetDelimiters. They also rest on IsInStringLiteral, which rescans the text from its
 * start on every call, and on IsInCharLiteral, which inspects only neighbouring characters.
 * Language rules are picked at each call by comparing z_a989.z_a1007 and z_a989.z_a1006 with
 * CodeLanguage values: VB doubles a quote to escape it, other languages escape with backslashes,
 * and the C++ setting adds '::' and '->' as member access. The members at the end forward to
 * existing helpers or to the extension-method class under other names.
 */
using System.Collections.Generic;
using System.Windows.Forms;

internal static class StringFunctions
{
    internal delegate bool IsLanguageKeywordFunction(string word);

    internal const char LineFeed = '\n';

    internal const char CarriageReturn = '\r';

    internal const string Tab = "\t";

    internal const string DoubleQuote = "\"";

    /// <summary>
    /// Carriage return followed by line feed, built in the static constructor; IsInLineComment
    /// searches for it to find where the current line begins.
    /// </summary>
    internal static readonly string NewLine;

    /// <summary>
    /// Characters that end a word. IsWholeWord, GetLeadingToken, GetTrailingToken and the
    /// bracket-token helpers read it, so whatever SetDelimiters last stored governs word matching
    /// for every caller. The VB set omits '!', '&amp;' and '%', so those characters join
    /// neighbouring text into one word there.
    /// </summary>
    private static string wordDelimiters;

    /// <summary>
    /// Backing value for StoredText; because the class is static there is one value shared by every
    /// caller, and it starts as an empty string.
    /// </summary>
    private static string storedText = "";

    /// <summary>
    /// Fixed once during type initialisation from Application.ProductName; when true, the
    /// identifier helpers take their bracket-aware branches, in which square-bracketed names can
    /// belong to an identifier.
    /// </summary>
    private static readonly bool isClearVB;

    /// <summary>
    /// Runs before any member is first used. The field wordDelimiters has no initialiser, so
    /// IsWholeWord and the token helpers depend on the SetDelimiters call made here.
    /// </summary>
    static StringFunctions()
    {
        char lastChar = '\r';
        NewLine = lastChar.ToString() + '\n'.ToString();

        // The delimiter set follows the value of z_a989.z_a1007 at this moment; if that value
        // changes later, SetDelimiters must be called again for word boundaries to follow it.
        SetDelimiters(z_a989.z_a1007);
        isClearVB = Application.ProductName == "Clear VB";
    }

    internal static string StoredText
    {
        get
        {
            return storedText;
        }
        set
        {
            storedText = value;
        }
    }

    /// <summary>
    /// Only CodeLanguage.VBCode gets its own set; every other language value, C++ and Java
    /// included, shares the default set. The choice affects all later word-boundary tests
    /// process-wide.
    /// </summary>
    internal static void SetDelimiters(CodeLanguage language)
    {
        switch (language)
        {
            case CodeLanguage.VBCode:
                wordDelimiters = "\n\r\t {}[]().=,/<>+*-;:\"~^|?'";
                break;
            default:
                wordDelimiters = "\n\r\t {}[]().=,/<>+*-;:\"!~^&|%?'";
                break;
        }
    }

    /// <summary>
    /// Splits on line feed whenever one is present, which leaves a carriage return at the end of
    /// each piece of CRLF text ("a\r\nb" gives "a\r" and "b"). Only text with no line feed at all
    /// is split on carriage returns. Text with neither comes back as one piece.
    /// </summary>
    internal static string[] SplitLines(string text)
    {
        if (text.IndexOf(LineFeed) > -1)
        {
            return text.Split(LineFeed);
        }
        return text.Split(CarriageReturn);
    }

    internal static bool EqualsIgnoreCase(string first, string second)
    {
        return string.Equals(first, second, System.StringComparison.OrdinalIgnoreCase);
    }

    /// <summary>
    /// Case-insensitive. The result is true only when the first match of word sits at position 0
    /// and also passes IsWholeWord, so "EndIf x" does not start with the word "End" but "End If"
    /// does. Literal context is not checked.
    /// </summary>
    internal static bool StartsWithWord(string text, string word)
    {
        int index = text.IndexOf(word, 0, System.StringComparison.OrdinalIgnoreCase);
        if (index != 0)
        {
            return false;
        }
        if (IsWholeWord(text, word, index))
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// With ignoreWordBoundary the test is a plain prefix check; otherwise the match at 0 must also
    /// pass IsWholeWord. caseSensitive chooses ordinal or ordinal-ignore-case comparison for both
    /// paths.
    /// </summary>
    internal static bool StartsWithWord(string text, string word, bool ignoreWordBoundary, bool caseSensitive)
    {
        if (caseSensitive)
        {
            if(ignoreWordBoundary)
            {
                return text.StartsWith(word, System.StringComparison.Ordinal);
            }

            int index = text.IndexOf(word, 0, System.StringComparison.Ordinal);
            if (index != 0)
            {
                return false;
            }

            if (IsWholeWord(text, word, index))
            {
                return true;
            }

            return false;
        }

        if (ignoreWordBoundary)
        {
            return text.StartsWith(word, System.StringComparison.OrdinalIgnoreCase);
        }

        int ignoreCaseIndex = text.IndexOf(word, 0, System.StringComparison.OrdinalIgnoreCase);
        if (ignoreCaseIndex != 0)
        {
            return false;
        }

        if (IsWholeWord(text, word, ignoreCaseIndex))
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Searches backward from the last character. The match counts only if it ends exactly at the
    /// end of text and passes IsWholeWord, so "MyEnd" does not end with the word "End", because 'y'
    /// before it is not a delimiter. Case is ignored.
    /// </summary>
    internal static bool EndsWithWord(string text, string word)
    {
        int index = text.LastIndexOf(word, text.Length - 1, System.StringComparison.OrdinalIgnoreCase);
        // The nearest match must start at Length - word.Length; a nearer match ending earlier, or
        // none, gives false.
        if (index == -1 || index != text.Length - word.Length)
        {
            return false;
        }
        if (IsWholeWord(text, word, index))
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Same choices as the four-argument StartsWithWord, applied at the end of text: a plain suffix
    /// test when boundaries are ignored, otherwise the match must end at the last character and
    /// pass IsWholeWord.
    /// </summary>
    internal static bool EndsWithWord(string text, string word, bool ignoreWordBoundary, bool caseSensitive)
    {
        if (caseSensitive)
        {
            if (ignoreWordBoundary)
            {
                return text.EndsWith(word, System.StringComparison.Ordinal);
            }

            int index = text.LastIndexOf(word, text.Length - 1, System.StringComparison.Ordinal);
            if (index == -1 || index != text.Length - word.Length)
            {
                return false;
            }

            if (IsWholeWord(text, word, index))
            {
                return true;
            }

            return false;
        }

        if (ignoreWordBoundary)
        {
            return text.EndsWith(word, System.StringComparison.OrdinalIgnoreCase);
        }

        int ignoreCaseIndex = text.LastIndexOf(word, text.Length - 1, System.StringComparison.OrdinalIgnoreCase);
        if (ignoreCaseIndex == -1 || ignoreCaseIndex != text.Length - word.Length)
        {
            return false;
        }

        if (IsWholeWord(text, word, ignoreCaseIndex))
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Both branches return the prefix that TrimStart removes, which covers any whitespace
    /// character and not just spaces. For example "\t  x" yields "\t  ", and text with no
    /// indentation yields an empty string.
    /// </summary>
    internal static string GetLeadingWhitespace(string text)
    {
        if (isClearVB)
        {
            int length = text.Length - text.TrimStart().Length;
            if (length > 0)
            {
                return text.Substring(0, length);
            }

            return "";
        }

        int whitespaceLength = text.Length - text.TrimStart().Length;
        if (whitespaceLength == 0)
        {
            return "";
        }
        return text.Substring(0, whitespaceLength);
    }

    /// <summary>
    /// Walks back from the end over digits, '.', '-' and exponent markers and returns the numeric
    /// tail, or the whole text if every character qualifies. Outside VB, "x = 1.5e-3" gives
    /// "1.5e-3". A minus followed by one space also stays attached, so "x - 5" gives "- 5". Which
    /// exponent rule applies depends on z_a989.z_a1007.
    /// </summary>
    internal static string GetTrailingNumber(string text)
    {
        for (int index = text.Length - 1; index > -1; index--)
        {
            // In VB only an uppercase E directly before a sign is stepped over together with that
            // sign. The extra decrement here, plus the loop's own decrement, skips both
            // characters.
            if (z_a989.z_a1007 == CodeLanguage.VBCode && index > 0 && text[index - 1] == 'E' && (text[index] == '+' || text[index] == '-'))
            {
                index--;
            }
            else
            {
                // Other languages accept e or E before a digit or a sign, so "2e5" and "2E+5" stay
                // whole; the continue skips the usual stop test for the pair.
                if(z_a989.z_a1007 != CodeLanguage.VBCode)
                {
                    if (index > 0)
                    {
                        if(text[index - 1] == 'E' || text[index - 1] == 'e')
                        {
                            if(char.IsDigit(text[index]) || text[index] == '+' || text[index] == '-')
                            {
                                index--;
                                continue;
                            }
                        }
                    }
                }

                // The first character that cannot belong to a number ends the scan. A space is
                // tolerated only when a minus sits directly before it, which keeps a spaced
                // negative sign.
                if (!char.IsDigit(text[index]) && text[index] != '.' && text[index] != '-' && (index == 0 || text.Substring(index - 1, 2) != "- "))
                {
                    // If the very last character already fails, the text has no trailing number.
                    if(index == text.Length - 1)
                    {
                        return "";
                    }
                    return text.Substring(index + 1);
                }
            }
        }

        // Reached only when every character qualified, and also for empty text.
        return text;
    }

    /// <summary>
    /// Accepts exactly three characters such as 'a', or four whose second character is a backslash,
    /// such as '\n'. Longer escapes are not accepted here.
    /// </summary>
    internal static bool IsCharLiteral(string text)
    {
        if ((text.Length == 3 || (text.Length == 4 && text[1] == '\\')) && text.StartsWith("'", System.StringComparison.Ordinal) && text.EndsWith("'", System.StringComparison.Ordinal))
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Whitespace around text is ignored. In any language this accepts a one-character string with
    /// a c or C suffix, such as "a"c. In VB it also accepts an unsuffixed three-character literal
    /// such as "a", four quote characters with or without the suffix, and a quoted pair of
    /// backslashes with or without the suffix.
    /// </summary>
    internal static bool IsCharacterStringLiteral(string text)
    {
        if (text.Trim().Length == 4 && EndsWithWord(text.Trim(), "C", true, false) && IsSimpleStringLiteral(text.Trim().Substring(0, 3)))
        {
            return true;
        }
        if (z_a989.z_a1007 == CodeLanguage.VBCode)
        {
            if (text.Trim().Length == 3 && IsSimpleStringLiteral(text.Trim().Substring(0, 3)))
            {
                return true;
            }
            if (text.Trim().Length == 5 && EndsWithWord(text.Trim(), "C", true, false) && text.Trim().Substring(0, 4) == "\"\"\"\"")
            {
                return true;
            }
            if (text.Trim().Length == 4 && text.Trim() == "\"\"\"\"")
            {
                return true;
            }
            if (text.Trim().Length == 5 && EndsWithWord(text.Trim(), "C", true, false) && text.Trim().Substring(0, 4) == "\"\\\\\"")
            {
                return true;
            }
            if (text.Trim().Length == 4 && text.Trim() == "\"\\\\\"")
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Only two words match, those held in z_a1125.z_a1191 and z_a1125.z_a1148. If either language
    /// value is VB the comparison ignores case by upper-casing both sides; otherwise it is exact.
    /// </summary>
    internal static bool IsSpecialLiteralKeyword(string word)
    {
        if (z_a989.z_a1007 == CodeLanguage.VBCode || z_a989.z_a1006 == CodeLanguage.VBCode)
        {
            if (word.ToUpper() == z_a1125.z_a1191.ToUpper())
            {
                return true;
            }
            if (word.ToUpper() == z_a1125.z_a1148.ToUpper())
            {
                return true;
            }
        }
        else
        {
            if (word == z_a1125.z_a1191)
            {
                return true;
            }
            if (word == z_a1125.z_a1148)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// True when text starts and ends with a double quote and no other quote lies between them, so
    /// "abc" qualifies but a VB doubled quote or an escaped quote inside does not. A pair of quotes
    /// with nothing between qualifies. A single quote character also qualifies, since it both
    /// starts and ends the text and its length is not above 2.
    /// </summary>
    internal static bool IsSimpleStringLiteral(string text)
    {
        if (text.StartsWith("\"", System.StringComparison.Ordinal) && text.EndsWith("\"", System.StringComparison.Ordinal))
        {
            if (text.Length > 2)
            {
                if(text.Substring(1, text.Length - 2).IndexOf("\"", 0, System.StringComparison.Ordinal) == -1)
                {
                    return true;
                }
                return false;
            }
            return true;
        }

        return false;
    }

    /// <summary>
    /// Trims, then requires that the bracket matching the first '(' is the last character. "(a +
    /// b)" passes; "(a) + (b)" fails because the first group closes at index 2, not at the end.
    /// </summary>
    internal static bool IsWhollyParenthesized(string text)
    {
        if (text.TrimStart().StartsWith("(", System.StringComparison.Ordinal) && FindClosingBracket(text.Trim(), 0, BracketType.Round) == text.Trim().Length - 1)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Removes at most one occurrence, and only at the very end.
    /// </summary>
    internal static void RemoveTrailingChar(ref string text, char character)
    {
        if (text.EndsWith(character.ToString(), System.StringComparison.Ordinal))
        {
            text = text.Substring(0, text.Length - 1);
        }
    }

    /// <summary>
    /// Looks for '.' outside literals from startIndex. Only when no '.' exists does the C++ setting
    /// try '::' and then '-&gt;', so a '.' anywhere later wins over an earlier '::'. When nothing
    /// is found, memberOperator is empty and operatorIndex is -1.
    /// </summary>
    internal static void FindMemberAccessOperator(string text, int startIndex, out string memberOperator, out int operatorIndex)
    {
        operatorIndex = IndexOfWord(text, ".", startIndex, true, true);
        if (operatorIndex > -1)
        {
            memberOperator = ".";
        }
        else if (z_a989.z_a1007 == CodeLanguage.CPlusCode || z_a989.z_a1006 == CodeLanguage.CPlusCode)
        {
            operatorIndex = IndexOfWord(text, "::", startIndex, true, true);
            if (operatorIndex > -1)
            {
                memberOperator = "::";
                return;
            }
            operatorIndex = IndexOfWord(text, "->", startIndex, true, true);
            if(operatorIndex > -1)
            {
                memberOperator = "->";
                return;
            }
            memberOperator = "";
        }
        else
        {
            memberOperator = "";
        }
    }

    /// <summary>
    /// Upper-cases the first character and each character that directly follows a space; other
    /// characters keep their case. A run of spaces just passes the flag along, so "the big  dog"
    /// becomes "The Big  Dog". Tabs do not count as spaces here.
    /// </summary>
    internal static string CapitalizeWords(string text)
    {
        bool afterSpace = false;
        for (int i = 0; i < text.Length; i++)
        {
            if (i == 0 || afterSpace)
            {
                text = text.Remove(i, 1).Insert(i, text[i].ToString().ToUpper());
            }
            if (text[i] == ' ')
            {
                afterSpace = true;
            }
            else
            {
                afterSpace = false;
            }
        }

        return text;
    }

    /// <summary>
    /// Looks only at the characters immediately before index: a '.', or with the C++ setting a
    /// two-character '::' or '-&gt;' ending at index - 1. Whitespace between operator and name is
    /// not skipped.
    /// </summary>
    internal static bool IsPrecededByMemberAccess(string text, int index)
    {
        if (index > 0 && text[index - 1] == '.')
        {
            return true;
        }
        if (z_a989.z_a1007 == CodeLanguage.CPlusCode || z_a989.z_a1006 == CodeLanguage.CPlusCode)
        {
            if (index > 1)
            {
                if ((text.Substring(index - 2, 2) == "::" || text.Substring(index - 2, 2) == "->"))
                {
                    return true;
                }
            }
        }

        return false;
    }

    /// <summary>
    /// Unlike the two-argument form, the C++ test looks at one character only: any ':' or '&gt;'
    /// right before index counts, lone ones included. operatorIndex is then set to index - 2, the
    /// start of a two-character operator that ends just before index.
    /// </summary>
    internal static bool IsPrecededByMemberAccess(string text, int index, out int operatorIndex)
    {
        if (index > 0)
        {
            if (text[index - 1] == '.')
            {
                operatorIndex = index - 1;
                return true;
            }
            if (z_a989.z_a1007 == CodeLanguage.CPlusCode || z_a989.z_a1006 == CodeLanguage.CPlusCode)
            {
                if (text[index - 1] == ':')
                {
                    operatorIndex = index - 2;
                    return true;
                }
                if (text[index - 1] == '>')
                {
                    operatorIndex = index - 2;
                    return true;
                }
            }
        }
        operatorIndex = -1;
        return false;
    }

    /// <summary>
    /// Returns true as soon as one character of text is missing from allowedChars; empty text gives
    /// false.
    /// </summary>
    internal static bool ContainsCharNotIn(string text, string allowedChars)
    {
        for (int i = 0; i < text.Length; i++)
        {
            if (allowedChars.IndexOf(text[i]) == -1)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Walks backward so that removing a character never shifts the positions still to be visited.
    /// </summary>
    internal static string KeepOnlyChars(string text, string allowedChars)
    {
        string result = text;
        for (int index = result.Length - 1; index > -1; index--)
        {
            if (allowedChars.IndexOf(result[index]) == -1)
            {
                result = result.Remove(index, 1);
            }
        }

        return result;
    }

    /// <summary>
    /// Keeps letters, digits and underscores from anywhere in text, so "a.b_c(1)" becomes "ab_c1".
    /// </summary>
    internal static string GetIdentifierChars(string text)
    {
        string result = "";
        for (int i = 0; i < text.Length; i++)
        {
            if (char.IsLetterOrDigit(text[i]) || text[i] == '_')
            {
                result += text[i].ToString();
            }
        }

        return result;
    }

    /// <summary>
    /// Walks backward from position to find the operand that ends just before it. It returns code
    /// from the operand's start up to but excluding position, so any whitespace between operand and
    /// position is kept. It chains names, dotted and C++ member access, call and index groups,
    /// generic argument lists, numbers and one string literal. Example: in "x = foo.bar(1) + 2"
    /// with position at '+', the ')' group is skipped back to '(', then "foo.bar" is taken, the '='
    /// stops the scan, and one space after it is dropped, giving "foo.bar(1) ".
    /// </summary>
    internal static string GetPrecedingExpression(string code, int position, bool allowKeywords)
    {
        if (position == 0)
        {
            return "";
        }

        bool isCPlus = z_a989.z_a1006 == CodeLanguage.CPlusCode || z_a989.z_a1007 == CodeLanguage.CPlusCode;
        char current = PreviousNonWhitespaceChar(code, position - 1);

        // Only an operand can end with one of these characters: a closing group, a quote, an
        // underscore, a digit or a letter. Anything else, such as an operator or a comma, means
        // there is no preceding expression.
        switch (current)
        {
            case ')':
            case ']':
            case '"':
            case '_':
            case '>':
                break;
            default:
                {
                    if (!char.IsDigit(current) && !char.IsLetter(current))
                    {
                        return "";
                    }
                    break;
                }
        }

        // index is the leftmost position absorbed so far and start is the chosen beginning.
        // previous is the last piece absorbed: '(', '[', '.', ':', '-', '<', or a word's first
        // character. afterWord marks that a bare name was just taken, so a second bare name to its
        // left ends the expression.
        bool afterWord = false;
        int index = position;
        int start = -1;
        char previous = '\0';
        while (true)
        {
            // current was read from the text just left of index, so this finds that same
            // character's position. Each branch below then moves index to the left end of the
            // piece it absorbs.
            index = code.LastIndexOf(current, index - 1);
            if (current == ')')
            {
                // A call or parenthesised group is skipped as a unit; an unmatched ')' makes the
                // whole result empty.
                index = FindOpeningBracket(code, index, BracketType.Round);
                if (index == -1)
                {
                    return "";
                }

                previous = '(';
            }
            else if (current == ']')
            {
                // Consecutive index groups such as a[1][2] are skipped together back to the first
                // '['.
                index = FindFirstOpeningBracketInChain(code, index, BracketType.Square);
                if (index == -1)
                {
                    return "";
                }

                previous = '[';
            }
            else if (current == '.')
            {
                previous = current;
            }
            else if (isCPlus && current == ':')
            {
                // With the C++ setting only '::' continues the chain; a single ':' ends the
                // expression just after it.
                if (index - 1 > -1 && code[index - 1] == ':')
                {
                    previous = ':';
                    index--;
                }
                else
                {
                    start = index + 1;
                    break;
                }
            }
            else if (current == '>')
            {
                // A '>' belongs to the operand when it ends a C++ '->' or closes a generic
                // argument list accepted by FindGenericOpening. Otherwise it is treated as an
                // operator, and the expression starts after it.
                int genericStart;
                if (isCPlus && index - 1 > -1 && code[index - 1] == '-')
                {
                    previous = '-';
                    index--;
                }
                else if ((genericStart = FindGenericOpening(code, index)) > -1)
                {
                    index = genericStart;
                    previous = '<';
                }
                else
                {
                    start = index + 1;
                    break;
                }
            }
            else if (char.IsLetter(current) || current == '_' || char.IsDigit(current))
            {
                // GetTrailingQualifiedIdentifier takes the whole dotted or C++-qualified name
                // ending here, so one step can absorb "a.b.c". When that name begins with a digit,
                // the text is re-read with GetTrailingNumber so decimal points and exponents stay
                // with the number.
                string word = GetTrailingQualifiedIdentifier(code.Substring(0, index + 1));
                if (char.IsDigit(current) && word.Length > 0 && char.IsDigit(word[0]))
                {
                    word = GetTrailingNumber(code.Substring(0, index + 1));
                }
                else if (!allowKeywords && z_a989.z_a1008(word) && word != z_a1125.z_a1201 && word != z_a1125.z_a1200 && !z_a439.z_a454(word) && previous != '.' && previous != '\0' && previous != '[' && (!isCPlus || (previous != ':' && previous != '-')))
                {
                    // A word that z_a989.z_a1008 accepts, that is none of the listed exclusions,
                    // and that stands left of a group rather than after '.', '[' or nothing, is
                    // left out when keywords are not allowed. start goes two past its last
                    // character, skipping one separator. For "Return (a)" with position at the
                    // end, the result is "(a)" if "Return" is such a word.
                    start = index + 2;
                    break;
                }

                // index moves to the word's first character, and previous becomes that character.
                index -= word.Length - 1;
                afterWord = true;

                previous = code[index];
                // A word that starts with '.' (for example ".y" read from "f(x).y") still needs
                // whatever is left of the dot, so afterWord is cleared and a preceding ')' or name
                // may join.
                if (word.StartsWith("."))
                {
                    afterWord = false;
                }
            }
            else if (current == '"')
            {
                // A string literal is the leftmost piece: its opening quote becomes start, so
                // nothing before it, not even a member access, is included.
                string literal = GetTrailingStringLiteral(code.Substring(0, index + 1));
                index -= literal.Length - 1;
                start = index;
                break;
            }
            else
            {
                // Any other character ends the expression just after it, and a single following
                // space is skipped.
                start = index + 1;
                if (code[start] != ' ')
                {
                    break;
                }
                start++;
                break;
            }

            // The scan stops at the start of text, or when only whitespace lies to the left.
            if (index == 0)
            {
                start = index;
                break;
            }
            current = PreviousNonWhitespaceChar(code, index - 1);
            if (current == '\0')
            {
                start = index;
                break;
            }
            // After a bare word, another identifier character to the left (as in "New Foo") means
            // two adjacent words, and the scan stops with only the right-hand word.
            if (afterWord)
            {
                if (char.IsLetter(current) || current == '_')
                {
                    start = index;
                    break;
                }
                // When z_a989.z_a1006 is VB and z_a989.z_a1007 is not Java, a ')' left of a word
                // ends the expression if its group follows text ending in "Function" or "Sub". A
                // parameter list after Function or Sub is therefore not joined to the word. Any
                // other ')' there lets the scan continue into the group.
                if (current == ')' && z_a989.z_a1006 == CodeLanguage.VBCode && z_a989.z_a1007 != CodeLanguage.JavaCode)
                {
                    int closing = code.LastIndexOf(')', index - 1);
                    if(closing > -1)
                    {
                        int opening = FindOpeningBracket(code, closing, BracketType.Round);
                        if(opening > -1)
                        {
                            if(code.Substring(0, opening).TrimEnd().EndsWith("Function") || code.Substring(0, opening).TrimEnd().EndsWith("Sub"))
                            {
                                start = index;
                                break;
                            }
                        }
                    }
                }
                else
                {
                    // Outside that VB case, a ']' or '}' directly left of a word ends the
                    // expression at the word.
                    if (current == ']' || current == '}')
                    {
                        start = index;
                        break;
                    }
                }
                afterWord = false;
            }
        }
        if (start > -1)
        {
            return code.Substring(start, position - start);
        }

        return "";
    }

    /// <summary>
    /// Walks forward from the character after position and returns the operand that starts there,
    /// from position + 1 through its last character, so whitespace right after position is
    /// included. It joins names, dotted and C++ member access, call and index groups, optional
    /// generic argument lists, numbers, and hex, string and char literals. Example: for "x =
    /// a.b(1);" with position at '=', the result is " a.b(1)": the name, then the call group, and
    /// then ';' ends the operand.
    /// </summary>
    internal static string GetFollowingExpression(string code, int position, bool allowGenerics, bool includeOperators)
    {
        // Nothing follows the last character. A position of -1 is accepted and means the operand
        // starts at the beginning of code.
        if (position == code.Length - 1)
        {
            return "";
        }

        bool isVB = z_a989.z_a1007 == CodeLanguage.VBCode || z_a989.z_a1006 == CodeLanguage.VBCode;
        bool isCPlus = z_a989.z_a1007 == CodeLanguage.CPlusCode || z_a989.z_a1006 == CodeLanguage.CPlusCode;
        // A comparison just before the operand lets arithmetic to its right join it. For "a == b +
        // c" with position at the second '=', the result is " b + c", because the '+' after b is
        // crossed.
        bool afterComparison = position > -1 && (code[position] == '=' || code[position] == '<' || code[position] == '>');

        if (!afterComparison)
        {
            if(isVB && position > 0)
            {
                afterComparison = (code[position] == '>' && code[position - 1] == '<');
            }
        }
        char current = NextNonWhitespaceChar(code, position + 1);
        bool isVBHex = false;
        // A VB hex literal starts with '&' followed by H or h. The flag lets '&' pass the start
        // test below and sends the literal to GetVBHexLiteralLength.
        if (isVB && current == '&' && position + 1 < code.Length - 1)
        {
            int ampersandIndex = code.IndexOf('&', position + 1);
            char afterAmpersand = code[ampersandIndex + 1];
            if (afterAmpersand.ToString().ToUpper() == "H")
            {
                isVBHex = true;
            }
        }

        // Only characters that can open an operand are accepted: '(', a digit, '-', a double
        // quote, an apostrophe, a letter, '@', '_', or a VB hex '&'.
        if (current != '(' && !char.IsDigit(current) && current != '-')
        {
            if (current != '"' && current != '\'' && !char.IsLetter(current) )
            {
                if (current != '@' && current != '_' && !isVBHex)
                {
                    return "";
                }
            }
        }

        // end is the last character included. previous is the last piece absorbed: ')', ']', '>',
        // '.', '-', ':', or a word's last character. afterTypeArguments remembers that the step
        // just taken was a VB "(Of ...)" list, after which a name is not joined.
        bool afterWord = false;
        int index = position;
        int end = -1;
        char previous = '\0';
        bool afterTypeArguments = false;

        while (true)
        {
            bool typeArgumentsHere = false;
            // current was read just right of index, so this locates it. Each branch then advances
            // index to the right end of what it absorbs.
            index = code.IndexOf(current, index + 1);
            if (current == '(')
            {
                // In VB, "(Of " opens type arguments; that group is skipped like a call but
                // flagged for the next step.
                if (isVB && code.Substring(index).StartsWith("(Of ", System.StringComparison.Ordinal))
                {
                    afterTypeArguments = true;
                    typeArgumentsHere = true;
                }

                // An unmatched '(' makes the whole result empty.
                index = FindClosingBracket(code, index, BracketType.Round);
                if (index == -1)
                {
                    return "";
                }

                previous = ')';
            }
            else if (current == '[')
            {
                // Consecutive index groups such as a[1][2] are taken together up to the last ']'.
                index = FindLastClosingBracketInChain(code, index, BracketType.Square);
                if (index == -1)
                {
                    return "";
                }

                previous = ']';
            }
            else
            {
                int genericEnd;
                // Taken only with allowGenerics, and only when FindGenericClosing accepts the '<'
                // as a type argument list. Otherwise '<' reaches the final else below and ends the
                // operand.
                if (allowGenerics && current == '<' && (genericEnd = FindGenericClosing(code, index)) > -1)
                {
                    index = genericEnd;
                    previous = '>';
                }
                else if (current == '.')
                {
                    previous = current;
                }
                else if (current == '-' && previous == '\0')
                {
                    previous = current;
                }
                else if (char.IsLetter(current) || current == '_' || (current == '@' && previous == '\0'))
                {
                    // A word that starts with z_a1125.z_a1203 or z_a1125.z_a1202 followed by a
                    // space, or the VB "AddressOf " prefix, is stepped over. The name after it is
                    // then read as the operand's word.
                    if (code.Substring(index).StartsWith(z_a1125.z_a1203 + " ", System.StringComparison.Ordinal))
                    {
                        index += 1 + z_a1125.z_a1203.Length;
                    }
                    else if (code.Substring(index).StartsWith(z_a1125.z_a1202 + " ", System.StringComparison.Ordinal))
                    {
                        index += 1 + z_a1125.z_a1202.Length;
                    }
                    else if (isVB && code.Substring(index).StartsWith("AddressOf ", System.StringComparison.OrdinalIgnoreCase))
                    {
                        index += 1 + "AddressOf".Length;
                    }
                    else if (previous == ']' || (allowGenerics && previous == '>') || (afterTypeArguments && previous == ')'))
                    {
                        // A name directly after an index group, an accepted generic list or a VB
                        // "(Of ...)" list is not joined. end steps back before the name and past
                        // one space.
                        end = index - 1;
                        if (code[end] != ' ')
                        {
                            break;
                        }
                        end--;
                        break;
                    }

                    // Reads the whole dotted or C++-qualified name that starts here.
                    string word = GetLeadingQualifiedIdentifier(code.Substring(index));
                    // After a call or parenthesised group, a following word that z_a989.z_a1008
                    // accepts ends the operand, unless it is one of the three listed exclusions.
                    if (previous == ')' )
                    {
                        if (z_a989.z_a1008(word) )
                        {
                            if(word != z_a1125.z_a1199 && word != z_a1125.z_a1201 && word != z_a1125.z_a1200)
                            {
                                end = index - 1;
                                if (code[end] != ' ')
                                {
                                    break;
                                }
                                end--;
                                break;
                            }
                        }

                        // Applies only when z_a5.z_a26 is set, both z_a989.z_a1009 and
                        // z_a989.z_a1010 are present, and an unqualified "from" occurs earlier in
                        // code. Then "Order" followed by "Order By", or a word either predicate
                        // accepts, ends the operand before it.
                        if (z_a5.z_a26)
                        {
                            if(z_a989.z_a1009 != null && z_a989.z_a1010 != null)
                            {
                                int fromIndex = IndexOfUnqualifiedWord(code, "from", 0, false, false);
                                if (fromIndex > -1 && fromIndex < index)
                                {
                                    if((EqualsIgnoreCase(word, "Order") && StartsWithWord(code.Substring(index).TrimStart(), "Order By")) || z_a989.z_a1009(word) || z_a989.z_a1010(word))
                                    {
                                        end = index - 1;
                                        if (code[end] != ' ')
                                        {
                                            break;
                                        }
                                        end--;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                    // index now points at the word's last character.
                    index += word.Length - 1;

                    // An operator after the word keeps the scan going: index moves onto the
                    // operator, and the next step reads the operand after it. After a comparison,
                    // + - * / qualify; with includeOperators, the wider set does.
                    bool operatorFollows = false;
                    if (index + 1 < code.Length)
                    {
                        if (afterComparison)
                        {
                            char nextChar = NextNonWhitespaceChar(code, index + 1);
                            if ("+-*/".IndexOf(nextChar) > -1)
                            {
                                int operatorIndex = code.IndexOf(nextChar, index + 1);
                                index = operatorIndex;
                                operatorFollows = true;
                            }
                        }

                        if (!operatorFollows)
                        {
                            if (includeOperators)
                            {
                                char nextChar = NextNonWhitespaceChar(code, index + 1);
                                if ("+-*/%^&|><=!".IndexOf(nextChar) > -1)
                                {
                                    int operatorIndex = code.IndexOf(nextChar, index + 1);
                                    index = operatorIndex;
                                    operatorFollows = true;
                                }
                            }
                        }
                    }

                    // Without an operator the word is complete, though the next step may still
                    // join a '.', '(' or '['.
                    if (!operatorFollows)
                    {
                        afterWord = true;
                        previous = code[index];
                    }
                }
                else
                {
                    // A 0x or 0X hex literal is always the last piece. After a ')' or ']' it is
                    // not joined, and the operand ends before it.
                    if (current == '0')
                    {
                        if (index < code.Length - 1)
                        {
                            char afterZero = code[index + 1];
                            if (afterZero.ToString().ToUpper() == "X")
                            {
                                if ((previous == ')' || previous == ']'))
                                {
                                    end = index - 1;
                                    if (code[end] != ' ')
                                    {
                                        break;
                                    }
                                    end--;
                                    break;
                                }
                                index += GetHexLiteralLength(code.Substring(index)) - 1;
                                end = index;
                                break;
                            }
                        }
                    }

                    // A VB &H literal ends the operand; after a ')' or ']' it is excluded, as in
                    // the 0x case.
                    if (isVBHex)
                    {
                        if ((previous == ')' || previous == ']'))
                        {
                            end = index - 1;
                            if (code[end] != ' ')
                            {
                                break;
                            }
                            end--;
                            break;
                        }
                        index += GetVBHexLiteralLength(code.Substring(index)) - 1;
                        end = index;
                        break;
                    }
                    else
                    {
                        // A number, or a minus followed by a digit as the very first piece, is
                        // measured by GetLeadingNumber. It ends the operand unless an operator
                        // follows, under the same rules as for words.
                        if (char.IsDigit(current) || (previous == '\0' && current == '-' && char.IsDigit(NextNonWhitespaceChar(code, index + 1))))
                        {
                            index += GetLeadingNumber(code.Substring(index)).Length - 1;

                            bool operatorFollows = false;
                            if (index + 1 < code.Length)
                            {
                                if (afterComparison)
                                {
                                    char nextChar = NextNonWhitespaceChar(code, index + 1);
                                    if ("+-*/".IndexOf(nextChar) > -1)
                                    {
                                        int operatorIndex = code.IndexOf(nextChar, index + 1);
                                        index = operatorIndex;
                                        operatorFollows = true;
                                    }
                                }

                                if (!operatorFollows)
                                {
                                    if (includeOperators)
                                    {
                                        char nextChar = NextNonWhitespaceChar(code, index + 1);
                                        if ("+-*/%^&|><=!".IndexOf(nextChar) > -1)
                                        {
                                            int operatorIndex = code.IndexOf(nextChar, index + 1);
                                            index = operatorIndex;
                                            operatorFollows = true;
                                        }
                                    }
                                }
                            }

                            if (!operatorFollows)
                            {
                                end = index;
                                break;
                            }
                        }
                        else if (current == '"')
                        {
                            // A string literal is measured by GetLeadingStringLiteral, and in VB a
                            // c or C suffix is then taken. A '.' right after it lets member access
                            // on the literal continue, and operators join under the same rules as
                            // for words.
                            index += GetLeadingStringLiteral(code.Substring(index)).Length - 1;

                            bool continues = false;
                            if (index + 1 < code.Length)
                            {
                                if (isVB && code[index + 1].ToString().ToUpper() == "C")
                                {
                                    index++;
                                }

                                if (index + 1 < code.Length)
                                {
                                    if (code[index + 1] == '.')
                                    {
                                        continues = true;
                                    }
                                    else if (afterComparison)
                                    {
                                        char nextChar = NextNonWhitespaceChar(code, index + 1);
                                        if ("+-*/".IndexOf(nextChar) > -1)
                                        {
                                            int operatorIndex = code.IndexOf(nextChar, index + 1);
                                            index = operatorIndex;
                                            continues = true;
                                        }
                                    }

                                    if (!continues)
                                    {
                                        if (includeOperators)
                                        {
                                            char nextChar = NextNonWhitespaceChar(code, index + 1);
                                            if ("+-*/%^&|><=!".IndexOf(nextChar) > -1)
                                            {
                                                int operatorIndex = code.IndexOf(nextChar, index + 1);
                                                index = operatorIndex;
                                                continues = true;
                                            }
                                        }
                                    }
                                }
                            }

                            if (!continues)
                            {
                                end = index;
                                break;
                            }
                        }
                        else if (current == '\'')
                        {
                            bool isCharLiteral;
                            // A char literal ends the operand unless a '.' follows directly. An
                            // apostrophe that does not open a recognised literal leaves index on
                            // it, and scanning continues with the next character.
                            int literalEnd = FindCharLiteralEnd(code, index);
                            if (literalEnd > -1)
                            {
                                isCharLiteral = true;
                                index = literalEnd;
                            }
                            else
                            {
                                isCharLiteral = false;
                            }
                            if (isCharLiteral && !(index + 1 < code.Length && code[index + 1] == '.'))
                            {
                                end = index;
                                break;
                            }
                        }
                        else if (isCPlus && current == ':')
                        {
                            // With the C++ setting '::' and '->' are absorbed; a lone ':' or '-'
                            // ends the operand just before it.
                            if (index + 1 < code.Length && code[index + 1] == ':')
                            {
                                previous = ':';
                                index++;
                            }
                            else
                            {
                                end = index - 1;
                                break;
                            }
                        }
                        else if (isCPlus && current == '-')
                        {
                            if (index + 1 < code.Length && code[index + 1] == '>')
                            {
                                previous = '>';
                                index++;
                            }
                            else
                            {
                                end = index - 1;
                                break;
                            }
                        }
                        else if (includeOperators && current == '=')
                        {
                            // With includeOperators an '=' is crossed; if another operator
                            // character follows it, index moves onto that character too.
                            char nextChar = NextNonWhitespaceChar(code, index + 1);
                            if ("+-*/%^&|><=!".IndexOf(nextChar) > -1)
                            {
                                int operatorIndex = code.IndexOf(nextChar, index + 1);
                                index = operatorIndex;
                            }
                        }
                        else
                        {
                            // Any other character ends the operand before it, dropping one space.
                            end = index - 1;
                            if (code[end] != ' ')
                            {
                                break;
                            }
                            end--;
                            break;
                        }
                    }
                }
            }

            // afterTypeArguments lasts for one step only.
            if (!typeArgumentsHere)
            {
                afterTypeArguments = false;
            }
            // The scan stops at the end of text, or when only whitespace remains.
            if (index == code.Length - 1)
            {
                end = index;
                break;
            }
            current = NextNonWhitespaceChar(code, index + 1);
            if (current == '\0')
            {
                end = index;
                break;
            }
            // Two names in a row, as in "a b", end the operand after the first name.
            if (afterWord)
            {
                if (char.IsLetter(current) || current == '_')
                {
                    end = index;
                    break;
                }
                afterWord = false;
            }
        }
        if (end > -1)
        {
            return code.Substring(position + 1, end - position);
        }

        return "";
    }

    /// <summary>
    /// Counts the characters after position that occur in z_a779.z_a830, up to the first one that
    /// does not; position itself is not counted. If the run reaches the end, the count is Length -
    /// position - 1.
    /// </summary>
    internal static int GetHexDigitCount(string text, int position)
    {
        for (int i = position + 1; i < text.Length; i++)
        {
            if (z_a779.z_a830.IndexOf(text[i]) == -1)
            {
                return i - position - 1;
            }
        }
        return text.Length - position - 1;
    }

    /// <summary>
    /// Tests a literal with a two-character prefix at position. The first character after the
    /// prefix must be 8 to F in either case, and the measured length must be exactly 10, the prefix
    /// plus eight following characters. When z_a989.z_a1006 is VB, the length also counts any
    /// '&amp;' or letter suffix, so a suffixed literal measures more than 10 and is not reported.
    /// </summary>
    internal static bool IsLongHexLiteral(string text, int position)
    {
        if (position + 2 < text.Length)
        {
            int length;
            switch (text[position + 2].ToString().ToUpper())
            {
                case "8":
                case "9":
                case "A":
                case "B":
                case "C":
                case "D":
                case "E":
                case "F":
                {
                    if (z_a989.z_a1006 == CodeLanguage.VBCode)
                    {
                        length = GetVBHexLiteralLength(text.Substring(position));
                    }
                    else
                    {
                        length = GetHexLiteralLength(text.Substring(position));
                    }
                    break;
                }
                default:
                    return false;
            }
            if (length == 10)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Returns the numeric literal at the start of text: an optional '-', optionally followed by
    /// one space, then digits and dots, an exponent, and at most one trailing letter. A first
    /// character other than a digit, dot or minus gives an empty string. Outside VB, "1.5e-3)"
    /// gives "1.5e-3"; in VB it stops at "1.5e". "10L + x" gives "10L".
    /// </summary>
    internal static string GetLeadingNumber(string text)
    {
        bool isNegative;
        if(text.Length > 0)
        { 
            if(text[0] == '-')
            {
                isNegative = true;
            }
            else
            {
                isNegative = false;
            }
        }
        else
        {
            isNegative = false;
        }

        for (int i = 0; i < text.Length; i++)
        {
            if (!char.IsDigit(text[i]) && text[i] != '.')
            {
                // A leading minus, and one space directly after it, are part of the number.
                if (i != 0 || !isNegative)
                {
                    if (i != 1 || !isNegative || text[1] != ' ')
                    {
                        if (i == 0)
                        {
                            return "";
                        }

                        if (char.IsLetter(text[i]))
                        {
                            // In VB only an uppercase E directly followed by a sign is read as an
                            // exponent, and the sign is skipped with it. Any other letter is kept
                            // as a one-letter suffix and ends the number.
                            if (z_a989.z_a1007 == CodeLanguage.VBCode)
                            { 
                                if (i + 1 < text.Length)
                                {
                                    if(text[i + 1] == '+' || text[i + 1] == '-')
                                    {
                                        if (text[i] == 'E')
                                        {
                                            i++;
                                            continue;
                                        }
                                    }
                                }

                                return text.Substring(0, i + 1);
                            }

                            // Elsewhere, e or E followed by a digit or a sign continues the
                            // number; any other letter is included and ends it.
                            if (i + 1 < text.Length)
                            {
                                if (char.IsDigit(text[i + 1]) || text[i + 1] == '+' || text[i + 1] == '-')
                                {
                                    if (text[i] == 'E' || text[i] == 'e')
                                    {
                                        i++;
                                        continue;
                                    }
                                }
                            }
                            return text.Substring(0, i + 1);
                        }

                        // Any other character ends the number and is excluded.
                        return text.Substring(0, i);
                    }
                }
            }
        }
        return text;
    }

    /// <summary>
    /// Length of a 0x or 0X literal at the start of text, counting the two-character prefix and the
    /// following characters found in z_a779.z_a830. Text without the prefix gives 0.
    /// </summary>
    internal static int GetHexLiteralLength(string text)
    {
        if (!text.StartsWith("0X") && !text.StartsWith("0x"))
        {
            return 0;
        }
        for (int i = 2; i < text.Length; i++)
        {
            if (z_a779.z_a830.IndexOf(text[i]) == -1)
            {
                return i;
            }
        }

        return text.Length;
    }

    /// <summary>
    /// Length of an &amp;H or &amp;h literal at the start of text, counting the prefix and the run
    /// of characters from z_a779.z_a830. After that run, a single '&amp;' is counted; otherwise any
    /// run of letters immediately following is counted as a suffix. Text without the prefix gives
    /// 0.
    /// </summary>
    internal static int GetVBHexLiteralLength(string text)
    {
        if (!text.StartsWith("&H") && !text.StartsWith("&h"))
        {
            return 0;
        }
        for (int i = 2; i < text.Length; i++)
        {
            if (z_a779.z_a830.IndexOf(text[i]) == -1)
            {
                if (text[i] == '&')
                {
                    return i + 1;
                }

                int suffixLength = 0;
                for (int j = i; j < text.Length; j++)
                {
                    if (!char.IsLetter(text[j]))
                    {
                        break;
                    }
                    suffixLength++;
                }
                return i + suffixLength;
            }
        }

        return text.Length;
    }

    /// <summary>
    /// Returns the string literal that opens text, quotes included, or the whole text if the
    /// literal never closes. When text does not start with a quote, only its first character is
    /// returned, so callers that add Length - 1 do not move. Empty text is not handled.
    /// </summary>
    internal static string GetLeadingStringLiteral(string text)
    {
        if (text[0] != '"')
        {
            return text[0].ToString();
        }

        int quoteIndex;
        if (z_a989.z_a1007 == CodeLanguage.VBCode || z_a989.z_a1006 == CodeLanguage.VBCode)
        {
            quoteIndex = 0;
            while ((quoteIndex = text.IndexOf('"', quoteIndex + 1)) > -1)
            {
                // In VB a doubled quote is content: for "a""b" & c the result is "a""b", because
                // the pair after a is skipped.
                if (quoteIndex < text.Length - 1 && text[quoteIndex + 1] == '"')
                {
                    quoteIndex++;
                }
                else
                {
                    return text.Substring(0, quoteIndex + 1);
                }
            }

            return text;
        }

        int escapedQuoteIndex = 0;
        // Other languages: the first quote not escaped by an odd run of backslashes closes the
        // literal.
        while ((escapedQuoteIndex = text.IndexOf('"', escapedQuoteIndex + 1)) > -1)
        {
            if (!IsEscaped(text, escapedQuoteIndex))
            {
                return text.Substring(0, escapedQuoteIndex + 1);
            }
        }

        return text;
    }

    /// <summary>
    /// Counts the backslashes directly before index: an odd count escapes the character. One
    /// backslash before a quote escapes it, two do not, and three do.
    /// </summary>
    internal static bool IsEscaped(string text, int index)
    {
        bool result = false;
        for (int i = index - 1; i > -1; i--)
        {
            if (text[i] != '\\')
            {
                break;
            }
            result = !result;
        }

        return result;
    }

    /// <summary>
    /// Mirror of GetLeadingStringLiteral from the end: text must end with a quote, or the result is
    /// empty. It walks back to the opening quote and returns from there, so for x = "a""b" in VB
    /// the result is "a""b". If no opening quote is found, the whole text is returned.
    /// </summary>
    internal static string GetTrailingStringLiteral(string text)
    {
        if (text[text.Length - 1] != '"')
        {
            return "";
        }

        int quoteIndex;
        if (z_a989.z_a1007 == CodeLanguage.VBCode || z_a989.z_a1006 == CodeLanguage.VBCode)
        {
            quoteIndex = text.Length - 1;
            while ((quoteIndex = text.LastIndexOf('"', quoteIndex - 1)) > -1)
            {
                // A quote with another quote directly before it is half of a doubled pair; both
                // are stepped over.
                if (quoteIndex > 0 && text[quoteIndex - 1] == '"')
                {
                    quoteIndex--;
                }
                else
                {
                    return text.Substring(quoteIndex);
                }
            }

            return text;
        }
        int escapedQuoteIndex = text.Length - 1;
        while ((escapedQuoteIndex = text.LastIndexOf('"', escapedQuoteIndex - 1)) > -1)
        {
            if (!IsEscaped(text, escapedQuoteIndex))
            {
                return text.Substring(escapedQuoteIndex);
            }
        }

        return text;
    }

    /// <summary>
    /// Same walk as GetTrailingStringLiteral but returns the opening quote's index. It returns -1
    /// when text does not end with a quote, and 0 both when the literal starts the text and when no
    /// opening quote is found.
    /// </summary>
    internal static int GetTrailingStringLiteralStart(string text)
    {
        if (text[text.Length - 1] != '"')
        {
            return -1;
        }

        int quoteIndex;
        if (z_a989.z_a1007 == CodeLanguage.VBCode || z_a989.z_a1006 == CodeLanguage.VBCode)
        {
            quoteIndex = text.Length - 1;
            while ((quoteIndex = text.LastIndexOf('"', quoteIndex - 1)) > -1)
            {
                if (quoteIndex > 0 && text[quoteIndex - 1] == '"')
                {
                    quoteIndex--;
                }
                else
                {
                    return quoteIndex;
                }
            }

            return 0;
        }

        int escapedQuoteIndex = text.Length - 1;
        while ((escapedQuoteIndex = text.LastIndexOf('"', escapedQuoteIndex - 1)) > -1)
        {
            if (IsEscaped(text, escapedQuoteIndex))
            {
                escapedQuoteIndex--;
            }
            else
            {
                return escapedQuoteIndex;
            }
        }

        return 0;
    }

    /// <summary>
    /// Removes length characters at index and inserts replacement there; index + length must lie
    /// within text.
    /// </summary>
    internal static void ReplaceAt(ref string text, int index, int length, string replacement)
    {
        text = text.Remove(index, length).Insert(index, replacement);
    }

    /// <summary>
    /// Matches are whole words, case-insensitive and outside literals, found by IndexOfWord. Each
    /// later search resumes just after the inserted text, so a newWord that contains oldWord is not
    /// matched again. Replacing a with (a) in "a * a" gives "(a) * (a)" and ends.
    /// </summary>
    internal static void ReplaceWord(ref string text, string oldWord, string newWord, bool replaceAll)
    {
        int index = IndexOfWord(text, oldWord, 0);
        if (index > -1)
        {
            if (replaceAll)
            {
                do
                {
                    text = text.Remove(index, oldWord.Length).Insert(index, newWord);
                    index = IndexOfWord(text, oldWord, index + newWord.Length);
                }
                while (index > -1);

                return;
            }
            text = text.Remove(index, oldWord.Length).Insert(index, newWord);
        }
    }

    /// <summary>
    /// Same loop, with the word-boundary and case options passed to every search.
    /// </summary>
    internal static void ReplaceWord(ref string text, string oldWord, string newWord, bool replaceAll, bool ignoreWordBoundary, bool caseSensitive)
    {
        int index = IndexOfWord(text, oldWord, 0, ignoreWordBoundary, caseSensitive);
        if (index > -1)
        {
            if (replaceAll)
            {
                do
                {
                    text = text.Remove(index, oldWord.Length).Insert(index, newWord);
                    index = IndexOfWord(text, oldWord, index + newWord.Length, ignoreWordBoundary, caseSensitive);
                }
                while (index > -1);

                return;
            }
            text = text.Remove(index, oldWord.Length).Insert(index, newWord);
        }
    }

    /// <summary>
    /// Uses IndexOfUnqualifiedWord, so occurrences directly after '.', or after '::' or '-&gt;'
    /// with the C++ setting, are left alone: replacing x in "a.x + x" changes only the second x.
    /// </summary>
    internal static void ReplaceUnqualifiedWord(ref string text, string oldWord, string newWord, bool replaceAll)
    {
        int index = IndexOfUnqualifiedWord(text, oldWord, 0);
        if (index > -1)
        {
            if (replaceAll)
            {
                do
                {
                    text = text.Remove(index, oldWord.Length).Insert(index, newWord);
                    index = IndexOfUnqualifiedWord(text, oldWord, index + newWord.Length);
                }
                while (index > -1);

                return;
            }
            text = text.Remove(index, oldWord.Length).Insert(index, newWord);
        }
    }

    /// <summary>
    /// Same loop, with the boundary and case options passed to every search.
    /// </summary>
    internal static void ReplaceUnqualifiedWord(ref string text, string oldWord, string newWord, bool replaceAll, bool ignoreWordBoundary, bool caseSensitive)
    {
        int index = IndexOfUnqualifiedWord(text, oldWord, 0, ignoreWordBoundary, caseSensitive);
        if (index > -1)
        {
            if (replaceAll)
            {
                do
                {
                    text = text.Remove(index, oldWord.Length).Insert(index, newWord);
                    index = IndexOfUnqualifiedWord(text, oldWord, index + newWord.Length, ignoreWordBoundary, caseSensitive);
                }
                while (index > -1);

                return;
            }
            text = text.Remove(index, oldWord.Length).Insert(index, newWord);
        }
    }

    /// <summary>
    /// Searches backward from the last character with LastIndexOfUnqualifiedWord, which rejects
    /// only a preceding '.', and replaces the single match found.
    /// </summary>
    internal static void ReplaceLastUnqualifiedWord(ref string text, string oldWord, string newWord)
    {
        int index = LastIndexOfUnqualifiedWord(text, oldWord, text.Length - 1);
        if (index > -1)
        {
            text = text.Remove(index, oldWord.Length).Insert(index, newWord);
        }
    }

    /// <summary>
    /// Matches inside string and char literals are replaced as well; only whole-word,
    /// case-insensitive matching applies.
    /// </summary>
    internal static void ReplaceWordIncludingLiterals(ref string text, string oldWord, string newWord, bool replaceAll)
    {
        int index = IndexOfWordIncludingLiterals(text, oldWord, 0);
        if (index > -1)
        {
            if (replaceAll)
            {
                do
                {
                    text = text.Remove(index, oldWord.Length).Insert(index, newWord);
                    index = IndexOfWordIncludingLiterals(text, oldWord, index + newWord.Length);
                }
                while (index > -1);

                return;
            }
            text = text.Remove(index, oldWord.Length).Insert(index, newWord);
        }
    }

    /// <summary>
    /// Same as the four-argument form, with boundary and case options.
    /// </summary>
    internal static void ReplaceWordIncludingLiterals(ref string text, string oldWord, string newWord, bool replaceAll, bool ignoreWordBoundary, bool caseSensitive)
    {
        int index = IndexOfWordIncludingLiterals(text, oldWord, 0, ignoreWordBoundary, caseSensitive);
        if (index > -1)
        {
            if (replaceAll)
            {
                do
                {
                    text = text.Remove(index, oldWord.Length).Insert(index, newWord);
                    index = IndexOfWordIncludingLiterals(text, oldWord, index + newWord.Length, ignoreWordBoundary, caseSensitive);
                }
                while (index > -1);

                return;
            }
            text = text.Remove(index, oldWord.Length).Insert(index, newWord);
        }
    }

    /// <summary>
    /// Works on its own copy of the string reference, so the caller's variable is not changed.
    /// </summary>
    internal static string GetReplacedWord(string text, string oldWord, string newWord, bool replaceAll)
    {
        ReplaceWord(ref text, oldWord, newWord, replaceAll);
        return text;
    }

    internal static string GetReplacedWord(string text, string oldWord, string newWord, bool replaceAll, bool ignoreWordBoundary, bool caseSensitive)
    {
        ReplaceWord(ref text, oldWord, newWord, replaceAll, ignoreWordBoundary, caseSensitive);
        return text;
    }

    /// <summary>
    /// Splits text at separator, but keeps separators that lie inside string literals, char
    /// literals (outside VB) and round, square or curly groups. Each piece keeps its surrounding
    /// spaces, and text with no usable separator comes back as a one-element array. Splitting f(a,
    /// b), [c, d] on ',' gives "f(a, b)" and " [c, d]".
    /// </summary>
    internal static string[] SplitOutsideGroups(string text, char separator)
    {
        List<string> parts = null;
        bool hasParts = false;
        int index = -1;
        int lastSeparator = -1;
        int partStart;
        bool isVB = z_a989.z_a1007 == CodeLanguage.VBCode || z_a989.z_a1006 == CodeLanguage.VBCode;

        while (true)
        {
            // partStart follows the last accepted separator, not the last one seen, so separators
            // skipped inside groups do not cut pieces.
            if (lastSeparator == -1)
            {
                partStart = 0;
            }
            else
            {
                partStart = lastSeparator + 1;
            }
            index = text.IndexOf(separator, index + 1);
            if (index <= -1)
            {
                break;
            }
            if (!isVB)
            {
                if (IsInCharLiteral(text, index))
                {
                    continue;
                }
            }
            // A separator inside a string jumps the search to the literal's closing quote. An
            // unterminated literal ends the search, and the rest becomes the last piece.
            if (IsInStringLiteral(text, index))
            {
                index = FindStringLiteralEnd(text, index);
                if (index != -1)
                {
                    continue;
                }
                break;
            }
            else if (IsInsideBrackets(text, index, BracketType.Round))
            {
                // FindClosingBracket starts at the separator with depth 1, so it finds the bracket
                // that closes the enclosing group, and the search resumes after it.
                index = FindClosingBracket(text, index, BracketType.Round);
                if (index != -1)
                {
                    continue;
                }
                break;
            }
            else if (IsInsideBrackets(text, index, BracketType.Square))
            {
                index = FindClosingBracket(text, index, BracketType.Square);
                if (index != -1)
                {
                    continue;
                }
                break;
            }
            else if (IsInsideBrackets(text, index, BracketType.Curly))
            {
                index = FindClosingBracket(text, index, BracketType.Curly);
                if (index != -1)
                {
                    continue;
                }
                break;
            }
            else
            {
                string part = text.Substring(partStart, index - partStart);
                // A piece that is only a single apostrophe is not cut off: partStart stays where
                // it was, so this separator becomes part of the next piece.
                if (!(part.Trim() == "'"))
                {
                    lastSeparator = index;
                    if (!hasParts)
                    {
                        parts = new List<string>();
                        hasParts = true;
                    }
                    parts.Add(part);
                }
            }
        }

        if (hasParts)
        {
            // The text after the last accepted separator is always the final piece, even when
            // empty.
            parts.Add(text.Substring(partStart));
            return parts.ToArray();
        }

        return new string[]
        {
            text
        };
    }

    /// <summary>
    /// Same splitting as SplitOutsideGroups, but separators inside angle-bracket groups are also
    /// kept, and that test comes first after the string test. "Dictionary&lt;int, string&gt; a, b"
    /// split on ',' gives "Dictionary&lt;int, string&gt; a" and " b". An angle group counts only
    /// when FindClosingBracket finds its '&gt;' past the separator.
    /// </summary>
    internal static string[] SplitOutsideGroupsAndAngles(string text, char separator)
    {
        string part = "";
        List<string> parts = new List<string>();
        int partCount = 0;
        int partStart;
        int index = -1;
        int lastSeparator = -1;
        bool isVB = z_a989.z_a1007 == CodeLanguage.VBCode || z_a989.z_a1006 == CodeLanguage.VBCode;

        while (true)
        {
            if (lastSeparator == -1)
            {
                partStart = 0;
            }
            else
            {
                partStart = lastSeparator + 1;
            }
            index = text.IndexOf(separator, index + 1);
            if (index <= -1)
            {
                break;
            }
            if (!isVB)
            {
                if (IsInCharLiteral(text, index))
                {
                    continue;
                }
            }
            if (IsInStringLiteral(text, index))
            {
                index = FindStringLiteralEnd(text, index);
                if (index != -1)
                {
                    continue;
                }
                break;
            }
            else if (IsInsideBrackets(text, index, BracketType.Angle))
            {
                index = FindClosingBracket(text, index, BracketType.Angle);
                if (index != -1)
                {
                    continue;
                }
                break;
            }
            else if (IsInsideBrackets(text, index, BracketType.Round))
            {
                index = FindClosingBracket(text, index, BracketType.Round);
                if (index != -1)
                {
                    continue;
                }
                break;
            }
            else if (IsInsideBrackets(text, index, BracketType.Square))
            {
                index = FindClosingBracket(text, index, BracketType.Square);
                if (index != -1)
                {
                    continue;
                }
                break;
            }
            else if (IsInsideBrackets(text, index, BracketType.Curly))
            {
                index = FindClosingBracket(text, index, BracketType.Curly);
                if (index != -1)
                {
                    continue;
                }
                break;
            }
            else
            {
                part = text.Substring(partStart, index - partStart);
                if (!(part.Trim() == "'"))
                {
                    partCount++;
                    lastSeparator = index;
                    parts.Add(part);
                }
            }
        }

        if (partCount > 0)
        {
            parts.Add(text.Substring(partStart));
            string[] result = new string[parts.Count];
            parts.CopyTo(result, 0);
            return result;
        }

        return new string[]
        {
            text
        };
    }

    /// <summary>
    /// Returns -1 for a start at or past the end, a word longer than text, or an empty word. A
    /// candidate must pass IsWholeWord unless ignoreWordBoundary is set, and must lie outside
    /// string literals and, except in VB, char literals. After a rejected candidate the search
    /// resumes one position later, so overlapping matches are still tried.
    /// </summary>
    internal static int IndexOfWord(string text, string word, int startIndex, bool ignoreWordBoundary, bool caseSensitive)
    {
        if (text.Length <= startIndex)
        {
            return -1;
        }
        if (text.Length < word.Length)
        {
            return -1;
        }
        if (word.Length == 0)
        {
            return -1;
        }

        bool isVB = z_a989.z_a1007 == CodeLanguage.VBCode || z_a989.z_a1006 == CodeLanguage.VBCode;
        int index;
        if(caseSensitive)
        {
            index = text.IndexOf(word, startIndex, System.StringComparison.Ordinal);
        }
        else
        {
            index = text.IndexOf(word, startIndex, System.StringComparison.OrdinalIgnoreCase);
        }
        while (true)
        {
            if (index == -1)
            {
                return -1;
            }
            if (ignoreWordBoundary || IsWholeWord(text, word, index))
            {
                if (!IsInStringLiteral(text, index) && (isVB || !IsInCharLiteral(text, index)))
                {
                    break;
                }
            }
            if(caseSensitive)
            {
                index = text.IndexOf(word, index + 1, System.StringComparison.Ordinal);
            }
            else
            {
                index = text.IndexOf(word, index + 1, System.StringComparison.OrdinalIgnoreCase);
            }
        }
        return index;
    }

    /// <summary>
    /// Like the five-argument IndexOfWord, but also rejects a match directly after '.', or after
    /// '::' or '-&gt;' with the C++ setting. Searching "Count" in "a.Count + Count" returns the
    /// second occurrence.
    /// </summary>
    internal static int IndexOfUnqualifiedWord(string text, string word, int startIndex, bool ignoreWordBoundary, bool caseSensitive)
    {
        if (text.Length <= startIndex)
        {
            return -1;
        }
        if (text.Length < word.Length)
        {
            return -1;
        }
        if (word.Length == 0)
        {
            return -1;
        }

        bool isCPlus = z_a989.z_a1007 == CodeLanguage.CPlusCode || z_a989.z_a1006 == CodeLanguage.CPlusCode;
        bool isVB = z_a989.z_a1007 == CodeLanguage.VBCode || z_a989.z_a1006 == CodeLanguage.VBCode;
        int index;
        if (caseSensitive)
        {
            index = text.IndexOf(word, startIndex, System.StringComparison.Ordinal);
        }
        else
        {
            index = text.IndexOf(word, startIndex, System.StringComparison.OrdinalIgnoreCase);
        }
        while (true)
        {
            if (index == -1)
            {
                return -1;
            }
            if (ignoreWordBoundary || IsWholeWord(text, word, index))
            {
                if (!IsInStringLiteral(text, index) && (isVB || !IsInCharLiteral(text, index)) && (index <= 0 || text[index - 1] != '.') && (!isCPlus || index <= 1 || !(text.Substring(index - 2, 2) == "::")) && (!isCPlus || index <= 1 || !(text.Substring(index - 2, 2) == "->")))
                {
                    break;
                }
            }
            if(caseSensitive)
            {
                index = text.IndexOf(word, index + 1, System.StringComparison.Ordinal);
            }
            else
            { 
                index = text.IndexOf(word, index + 1, System.StringComparison.OrdinalIgnoreCase);
            }
        }
        return index;
    }

    /// <summary>
    /// Case-insensitive substring test that ignores word boundaries but skips occurrences inside
    /// literals.
    /// </summary>
    internal static bool ContainsOutsideLiterals(string text, string value)
    {
        return IndexOfWord(text, value, 0, true, false) > -1;
    }

    /// <summary>
    /// Case-sensitive counterpart of ContainsOutsideLiterals.
    /// </summary>
    internal static bool ContainsOutsideLiteralsCaseSensitive(string text, string value)
    {
        return IndexOfWord(text, value, 0, true, true) > -1;
    }

    /// <summary>
    /// Case-insensitive, whole-word search outside string literals and, except in VB, char
    /// literals, with the same guards for start, length and empty word.
    /// </summary>
    internal static int IndexOfWord(string text, string word, int startIndex)
    {
        if (text.Length <= startIndex)
        {
            return -1;
        }
        if (text.Length < word.Length)
        {
            return -1;
        }
        if (word.Length == 0)
        {
            return -1;
        }

        bool isVB = z_a989.z_a1007 == CodeLanguage.VBCode || z_a989.z_a1006 == CodeLanguage.VBCode;
        int index = text.IndexOf(word, startIndex, System.StringComparison.OrdinalIgnoreCase);
        while (true)
        {
            if (index == -1)
            {
                return -1;
            }
            if (IsWholeWord(text, word, index) && !IsInStringLiteral(text, index) && (isVB || !IsInCharLiteral(text, index)))
            {
                break;
            }
            index = text.IndexOf(word, index + 1, System.StringComparison.OrdinalIgnoreCase);
        }
        return index;
    }

    /// <summary>
    /// Whole-word, case-insensitive search that does not test literals, so a match inside a quoted
    /// string counts.
    /// </summary>
    internal static int IndexOfWordIncludingLiterals(string text, string word, int startIndex)
    {
        if (text.Length <= startIndex)
        {
            return -1;
        }
        if (text.Length < word.Length)
        {
            return -1;
        }
        if (word.Length == 0)
        {
            return -1;
        }

        int index = text.IndexOf(word, startIndex, System.StringComparison.OrdinalIgnoreCase);
        while (true)
        {
            if (index == -1)
            {
                return -1;
            }
            if (IsWholeWord(text, word, index))
            {
                break;
            }
            index = text.IndexOf(word, index + 1, System.StringComparison.OrdinalIgnoreCase);
        }
        return index;
    }

    /// <summary>
    /// Same as above, with optional boundary skipping and case choice.
    /// </summary>
    internal static int IndexOfWordIncludingLiterals(string text, string word, int startIndex, bool ignoreWordBoundary, bool caseSensitive)
    {
        if (text.Length <= startIndex)
        {
            return -1;
        }
        if (text.Length < word.Length)
        {
            return -1;
        }
        if (word.Length == 0)
        {
            return -1;
        }
        int index;
        if (caseSensitive)
        {
            index = text.IndexOf(word, startIndex, System.StringComparison.Ordinal);
        }
        else
        {
            index = text.IndexOf(word, startIndex, System.StringComparison.OrdinalIgnoreCase);
        }
        while (true)
        {
            if (index == -1)
            {
                return -1;
            }
            if (ignoreWordBoundary || IsWholeWord(text, word, index))
            {
                break;
            }
            if (caseSensitive)
            {
                index = text.IndexOf(word, index + 1, System.StringComparison.Ordinal);
            }
            else
            {
                index = text.IndexOf(word, index + 1, System.StringComparison.OrdinalIgnoreCase);
            }
        }
        return index;
    }

    /// <summary>
    /// Three-argument form of the unqualified search: whole word, case-insensitive, outside
    /// literals, and not directly after '.', or after '::' or '-&gt;' with the C++ setting.
    /// </summary>
    internal static int IndexOfUnqualifiedWord(string text, string word, int startIndex)
    {
        if (text.Length <= startIndex)
        {
            return -1;
        }
        if (text.Length < word.Length)
        {
            return -1;
        }
        if (word.Length == 0)
        {
            return -1;
        }

        bool isVB = z_a989.z_a1007 == CodeLanguage.VBCode || z_a989.z_a1006 == CodeLanguage.VBCode;
        bool isCPlus = z_a989.z_a1007 == CodeLanguage.CPlusCode || z_a989.z_a1006 == CodeLanguage.CPlusCode;
        int index = text.IndexOf(word, startIndex, System.StringComparison.OrdinalIgnoreCase);
        while (true)
        {
            if (index == -1)
            {
                return -1;
            }
            if (IsWholeWord(text, word, index) && !IsInStringLiteral(text, index) && (isVB || !IsInCharLiteral(text, index)) && (index <= 0 || text[index - 1] != '.') && (!isCPlus || index <= 1 || !(text.Substring(index - 2, 2) == "::")) && (!isCPlus || index <= 1 || !(text.Substring(index - 2, 2) == "->")))
            {
                break;
            }
            index = text.IndexOf(word, index + 1, System.StringComparison.OrdinalIgnoreCase);
        }
        return index;
    }

    /// <summary>
    /// Scans positions index - 1 down to 1 for the opener of the group that contains index. A
    /// closer seen on the way must be balanced by an opener first, so in "f(a, g(b), c)" from the
    /// 'c' the '(' at 6 is passed and 1 is returned. Brackets are counted by character alone. Angle
    /// brackets, or index below 1, give -1.
    /// </summary>
    internal static int FindEnclosingOpeningBracket(string text, int index, BracketType bracket)
    {
        if (index < 1)
        {
            return -1;
        }
        int openingCount = 0;
        int closingCount = 0;
        if (bracket == BracketType.Round)
        {
            for (int i = index - 1; i > 0; i--)
            {
                if (text[i] == '(')
                {
                    // Equal counts mean every closer met so far has been balanced, so this opener
                    // encloses index.
                    if (openingCount == closingCount)
                    {
                        return i;
                    }
                    openingCount++;
                }
                else if (text[i] == ')')
                {
                    closingCount++;
                }
            }
        }
        else if (bracket == BracketType.Curly)
        {
            for (int i = index - 1; i > 0; i--)
            {
                if (text[i] == '{')
                {
                    if (openingCount == closingCount)
                    {
                        return i;
                    }
                    openingCount++;
                }
                else if (text[i] == '}')
                {
                    closingCount++;
                }
            }
        }
        else if (bracket == BracketType.Square)
        {
            for (int i = index - 1; i > 0; i--)
            {
                if (text[i] == '[')
                {
                    if (openingCount == closingCount)
                    {
                        return i;
                    }
                    openingCount++;
                }
                else if (text[i] == ']')
                {
                    closingCount++;
                }
            }
        }

        return -1;
    }

    /// <summary>
    /// Finds the bracket that closes the group containing openingIndex. Depth starts at 1 and the
    /// search begins after openingIndex, so the start may be the opening bracket itself or any
    /// position inside the group. Brackets inside literals are skipped through IndexOfWord. In
    /// "(a(b)c)" from 0, the inner '(' raises depth to 2, its ')' lowers it to 1, and the last ')'
    /// returns 6. Returns -1 when the group does not close.
    /// </summary>
    internal static int FindClosingBracket(string text, int openingIndex, BracketType bracket)
    {
        bool done = false;
        int depth = 1;
        int closing = -1;
        int opening = -1;
        int searchFrom = openingIndex;
        do
        {
            switch (bracket)
            {
                case BracketType.Round:
                    opening = IndexOfWord(text, "(", searchFrom + 1, true, true);
                    closing = IndexOfWord(text, ")", searchFrom + 1, true, true);
                    break;
                case BracketType.Square:
                    opening = IndexOfWord(text, "[", searchFrom + 1, true, true);
                    closing = IndexOfWord(text, "]", searchFrom + 1, true, true);
                    break;
                case BracketType.Curly:
                    opening = IndexOfWord(text, "{", searchFrom + 1, true, true);
                    closing = IndexOfWord(text, "}", searchFrom + 1, true, true);
                    break;
                case BracketType.Angle:
                    opening = IndexOfWord(text, "<", searchFrom + 1, true, true);
                    closing = IndexOfWord(text, ">", searchFrom + 1, true, true);
                    break;
            }
            // Whichever of the next opener and the next closer is nearer decides the step.
            if (opening > -1 && opening < closing)
            {
                if (opening < closing)
                {
                    depth++;
                    searchFrom = opening;
                }
            }
            else if (closing == -1)
            {
                done = true;
            }
            else
            {
                depth--;
                if (depth == 0)
                {
                    done = true;
                }
                else
                {
                    // A closer at the very end while depth is still above zero means the group
                    // never closes.
                    if (closing == text.Length - 1)
                    {
                        return -1;
                    }
                    searchFrom = closing;
                }
            }
        }
        while (!done);

        return closing;
    }

    /// <summary>
    /// Backward counterpart of FindClosingBracket: depth starts at 1 from closingIndex, a nearer
    /// closer adds depth and an opener removes it, and literals are skipped through
    /// LastIndexOfWord. It returns -1 when no match exists or when depth is still open at an opener
    /// found at index 0.
    /// </summary>
    internal static int FindOpeningBracket(string text, int closingIndex, BracketType bracket)
    {
        bool done = false;
        int depth = 1;
        int closing = -1;
        int opening = -1;
        int searchFrom = closingIndex;
        do
        {
            switch (bracket)
            {
                case BracketType.Round:
                    opening = LastIndexOfWord(text, "(", searchFrom - 1, true);
                    closing = LastIndexOfWord(text, ")", searchFrom - 1, true);
                    break;
                case BracketType.Square:
                    opening = LastIndexOfWord(text, "[", searchFrom - 1, true);
                    closing = LastIndexOfWord(text, "]", searchFrom - 1, true);
                    break;
                case BracketType.Curly:
                    opening = LastIndexOfWord(text, "{", searchFrom - 1, true);
                    closing = LastIndexOfWord(text, "}", searchFrom - 1, true);
                    break;
                case BracketType.Angle:
                    opening = LastIndexOfWord(text, "<", searchFrom - 1, true);
                    closing = LastIndexOfWord(text, ">", searchFrom - 1, true);
                    break;
            }
            if (closing > -1 && closing > opening)
            {
                depth++;
                searchFrom = closing;
            }
            else if (opening == -1)
            {
                done = true;
            }
            else
            {
                depth--;
                if (depth == 0)
                {
                    done = true;
                }
                else
                {
                    if (opening == 0)
                    {
                        return -1;
                    }
                    searchFrom = opening;
                }
            }
        }
        while (!done);

        return opening;
    }

    /// <summary>
    /// Trims trailing spaces and keeps the leading run of spaces as indentation. Every later run of
    /// spaces is collapsed to one, except inside string literals. "  a  =   b" becomes "  a = b",
    /// while a double space inside quotes survives.
    /// </summary>
    internal static void RemoveExtraSpaces(ref string text)
    {
        text = text.TrimEnd(' ');
        if (text.Length == 0)
        {
            return;
        }
        int indentLength = text.Length - text.TrimStart(' ').Length;
        int index = indentLength;
        while ((index = text.IndexOf("  ", index, System.StringComparison.Ordinal)) >  -1)
        {
            // Inside a literal the pair is kept and the search moves on by one character.
            if (IsInStringLiteral(text, index))
            {
                index++;
            }
            else
            {
                // One space is removed and the search repeats at the same index, so a run of n
                // spaces takes n - 1 passes.
                text = text.Remove(index, 1);
            }
        }

        return;
    }

    /// <summary>
    /// Same collapsing with two differences. The indentation skipped is any leading whitespace,
    /// tabs included, because TrimStart is called without arguments. changed reports whether a
    /// space was removed; trimming the end alone does not set it.
    /// </summary>
    internal static void RemoveExtraSpaces(ref string text, out bool changed)
    {
        changed = false;
        text = text.TrimEnd(' ');
        if (text.Length == 0)
        {
            return;
        }
        int indentLength = text.Length - text.TrimStart().Length;
        int index = indentLength;
        while ((index = text.IndexOf("  ", index)) > -1)
        {
            if (IsInStringLiteral(text, index))
            {
                index++;
            }
            else
            {
                text = text.Remove(index, 1);
                changed = true;
            }
        }
    }

    /// <summary>
    /// Backward counterpart of the three-argument IndexOfWord: from startIndex it returns the
    /// nearest whole-word, case-insensitive match outside literals. startIndex must lie inside
    /// text, or the result is -1.
    /// </summary>
    internal static int LastIndexOfWord(string text, string word, int startIndex)
    {
        if (text.Length <= startIndex)
        {
            return -1;
        }
        if (text.Length < word.Length)
        {
            return -1;
        }
        if (word.Length == 0)
        {
            return -1;
        }

        bool isVB = z_a989.z_a1007 == CodeLanguage.VBCode || z_a989.z_a1006 == CodeLanguage.VBCode;
        int index = text.LastIndexOf(word, startIndex, System.StringComparison.OrdinalIgnoreCase);
        while (true)
        {
            if (index == -1)
            {
                return -1;
            }
            if (IsWholeWord(text, word, index) && !IsInStringLiteral(text, index) && (isVB || !IsInCharLiteral(text, index)))
            {
                return index;
            }
            // Nothing lies left of index 0, so a rejected match there ends the search with -1.
            if (index <= 0)
            {
                break;
            }
            index = text.LastIndexOf(word, index - 1, System.StringComparison.OrdinalIgnoreCase);
        }
        return -1;
    }

    /// <summary>
    /// Like LastIndexOfWord, but also rejects a match directly after '.'. This overload does not
    /// check '::' or '-&gt;'.
    /// </summary>
    internal static int LastIndexOfUnqualifiedWord(string text, string word, int startIndex)
    {
        if (text.Length <= startIndex)
        {
            return -1;
        }
        if (text.Length < word.Length)
        {
            return -1;
        }
        if (word.Length == 0)
        {
            return -1;
        }

        bool isVB = z_a989.z_a1007 == CodeLanguage.VBCode || z_a989.z_a1006 == CodeLanguage.VBCode;
        int index = text.LastIndexOf(word, startIndex, System.StringComparison.OrdinalIgnoreCase);
        while (true)
        {
            if (index == -1)
            {
                return -1;
            }
            if (IsWholeWord(text, word, index) && !IsInStringLiteral(text, index) && (isVB || !IsInCharLiteral(text, index)) && (index <= 0 || text[index - 1] != '.'))
            {
                return index;
            }
            if (index <= 0)
            {
                break;
            }
            index = text.LastIndexOf(word, index - 1, System.StringComparison.OrdinalIgnoreCase);
        }
        return -1;
    }

    /// <summary>
    /// Backward search with the boundary and case options and all the qualification checks of the
    /// five-argument IndexOfUnqualifiedWord.
    /// </summary>
    internal static int LastIndexOfUnqualifiedWord(string text, string word, int startIndex, bool ignoreWordBoundary, bool caseSensitive)
    {
        if (text.Length <= startIndex)
        {
            return -1;
        }
        if (text.Length < word.Length)
        {
            return -1;
        }
        if (word.Length == 0)
        {
            return -1;
        }

        bool isVB = z_a989.z_a1007 == CodeLanguage.VBCode || z_a989.z_a1006 == CodeLanguage.VBCode;
        bool isCPlus = z_a989.z_a1007 == CodeLanguage.CPlusCode || z_a989.z_a1006 == CodeLanguage.CPlusCode;
        int index;
        if(caseSensitive)
        {
            index = text.LastIndexOf(word, startIndex, System.StringComparison.Ordinal);
        }
        else
        {
            index = text.LastIndexOf(word, startIndex, System.StringComparison.OrdinalIgnoreCase);
        }
        while (true)
        {
            if (index == -1)
            {
                return -1;
            }
            if (ignoreWordBoundary || IsWholeWord(text, word, index))
            {
                if (!IsInStringLiteral(text, index) && (isVB || !IsInCharLiteral(text, index)) && (index <= 0 || text[index - 1] != '.') && (!isCPlus || index <= 1 || !(text.Substring(index - 2, 2) == "::")) && (!isCPlus || index <= 1 || !(text.Substring(index - 2, 2) == "->")))
                {
                    return index;
                }
            }
            if (index <= 0)
            {
                break;
            }
            if(caseSensitive)
            { 
                index = text.LastIndexOf(word, index - 1, System.StringComparison.Ordinal);
            }
            else
            {
                index = text.LastIndexOf(word, index - 1, System.StringComparison.OrdinalIgnoreCase);
            }
        }
        return -1;
    }

    /// <summary>
    /// Backward, case-insensitive search in which ignoreWordBoundary lets matches sit inside longer
    /// words; literals are still skipped. FindOpeningBracket relies on this to locate single
    /// bracket characters.
    /// </summary>
    internal static int LastIndexOfWord(string text, string word, int startIndex, bool ignoreWordBoundary)
    {
        if (text.Length <= startIndex)
        {
            return -1;
        }
        if (text.Length < word.Length)
        {
            return -1;
        }
        if (word.Length == 0)
        {
            return -1;
        }

        bool isVB = z_a989.z_a1007 == CodeLanguage.VBCode || z_a989.z_a1006 == CodeLanguage.VBCode;
        int index = text.LastIndexOf(word, startIndex, System.StringComparison.OrdinalIgnoreCase);
        while (true)
        {
            if (index == -1)
            {
                return -1;
            }
            if (ignoreWordBoundary || IsWholeWord(text, word, index))
            {
                if (!IsInStringLiteral(text, index) && (isVB || !IsInCharLiteral(text, index)))
                {
                    return index;
                }
            }
            if (index <= 0)
            {
                break;
            }
            index = text.LastIndexOf(word, index - 1, System.StringComparison.OrdinalIgnoreCase);
        }
        return -1;
    }

    /// <summary>
    /// Same as the four-argument form, with caseSensitive choosing ordinal or ordinal-ignore-case
    /// comparison.
    /// </summary>
    internal static int LastIndexOfWord(string text, string word, int startIndex, bool ignoreWordBoundary, bool caseSensitive)
    {
        if (text.Length <= startIndex)
        {
            return -1;
        }
        if (text.Length < word.Length)
        {
            return -1;
        }
        if (word.Length == 0)
        {
            return -1;
        }

        bool isVB = z_a989.z_a1007 == CodeLanguage.VBCode || z_a989.z_a1006 == CodeLanguage.VBCode;
        int index;
        if (caseSensitive)
        {
            index = text.LastIndexOf(word, startIndex, System.StringComparison.Ordinal);
        }
        else
        {
            index = text.LastIndexOf(word, startIndex, System.StringComparison.OrdinalIgnoreCase);
        }
        while (true)
        {
            if (index == -1)
            {
                return -1;
            }
            if (ignoreWordBoundary || IsWholeWord(text, word, index))
            {
                if (!IsInStringLiteral(text, index) && (isVB || !IsInCharLiteral(text, index)))
                {
                    return index;
                }
            }
            if (index <= 0)
            {
                break;
            }

            if (caseSensitive)
            {
                index = text.LastIndexOf(word, index - 1, System.StringComparison.Ordinal);
            }
            else
            {
                index = text.LastIndexOf(word, index - 1, System.StringComparison.OrdinalIgnoreCase);
            }
        }
        return -1;
    }

    /// <summary>
    /// True when the last whole-word occurrence of z_a989.z_a992 outside literals, at or before
    /// index, lies after the last CRLF at or before index, which puts it on the same line. With no
    /// CRLF before index, any such occurrence counts.
    /// </summary>
    internal static bool IsInLineComment(string text, int index)
    {
        return LastIndexOfWord(text, z_a989.z_a992, index) > text.LastIndexOf(NewLine, index, System.StringComparison.Ordinal);
    }

    /// <summary>
    /// Recognises a position inside a quoted character by looking only at its neighbours. Three
    /// cases count: a character between two apostrophes ('a'); a backslash right after an
    /// apostrophe that has an apostrophe two places on, or x, 0, u or U next; and the character
    /// right after such a backslash. index must have a character on each side.
    /// </summary>
    internal static bool IsInCharLiteral(string text, int index)
    {
        if (index - 1 > -1 && index + 1 < text.Length)
        {
            if (text[index] == '\\')
            {
                if (text[index - 1] == '\'')
                {
                    if (index + 3 < text.Length)
                    {
                        if (text[index + 1] == 'x' || text[index + 1] == '0' || text[index + 1] == 'u' || text[index + 1] == 'U')
                        {
                            return true;
                        }
                    }

                    if (text[index + 2] == '\'')
                    {
                        return true;
                    }
                }
            }
            else if (text[index - 1] == '\\')
            {
                if (index - 2 > -1 && text[index - 2] == '\'')
                {
                    if (index + 2 < text.Length)
                    {
                        if (text[index] == 'x' || text[index] == '0' || text[index] == 'u' || text[index] == 'U')
                        {
                            return true;
                        }
                    }

                    if (text[index + 1] == '\'')
                    {
                        return true;
                    }
                }
            }
            else if (text[index - 1] == '\'' && text[index + 1] == '\'')
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Counts the quotes before index and reports whether an odd number of them open a literal.
    /// Only quotes before index count, so the opening quote itself reports false and the closing
    /// quote reports true. In VB every quote toggles, so a doubled quote toggles twice and leaves
    /// the state unchanged.
    /// </summary>
    internal static bool IsInStringLiteral(string text, int index)
    {
        // Quick exit when text has no double quote at all.
        if (text.IndexOf("\"", 0, System.StringComparison.Ordinal) > -1)
        {
            bool inside = false;

            if (z_a989.z_a1007 == CodeLanguage.VBCode || z_a989.z_a1006 == CodeLanguage.VBCode)
            {
                int quoteIndex = -1;
                while ((quoteIndex = text.IndexOf("\"", quoteIndex + 1, System.StringComparison.Ordinal)) < index && quoteIndex > -1)
                {
                    inside = !inside;
                }
            }
            else
            {
                int quoteIndex = -1;
                while ((quoteIndex = text.IndexOf("\"", quoteIndex + 1, System.StringComparison.Ordinal)) < index && quoteIndex > -1)
                {
                    if (!IsEscaped(text, quoteIndex))
                    {
                        // A quote with an apostrophe on each side is a char literal holding a
                        // quote, and does not toggle.
                        if (quoteIndex <= 0 || quoteIndex >= text.Length - 1 || text[quoteIndex - 1] != '\'' || text[quoteIndex + 1] != '\'')
                        {
                            inside = !inside;
                        }
                    }
                }
            }

            return inside;
        }
        return false;
    }

    internal static bool IsInLiteral(string text, int index)
    {
        return IsInCharLiteral(text, index) || IsInStringLiteral(text, index);
    }

    /// <summary>
    /// Applies the backslash-escape rule whatever the language values are. Char-literal positions
    /// count as inside, and each quote before index that is not escaped by an odd run of
    /// backslashes toggles the state. Unlike IsInStringLiteral, a quote between apostrophes is not
    /// exempt.
    /// </summary>
    internal static bool IsInEscapedStringLiteral(string text, int index)
    {
        if (IsInCharLiteral(text, index))
        {
            return true;
        }
        if (text.IndexOf(DoubleQuote, System.StringComparison.Ordinal) > -1)
        {
            bool inside = false;
            int quoteIndex = -1;
            while ((quoteIndex = text.IndexOf(DoubleQuote, quoteIndex + 1, System.StringComparison.Ordinal)) < index && quoteIndex > -1)
            {
                bool escaped = false;
                for (int i = quoteIndex - 1; i > -1; i--)
                {
                    if (text[i] != '\\')
                    {
                        break;
                    }
                    escaped = !escaped;
                }
                if (!escaped)
                {
                    inside = !inside;
                }
            }
            return inside;
        }
        return false;
    }

    /// <summary>
    /// index is the opening apostrophe. A plain character closes at index + 2 ('a'), and a
    /// one-letter escape closes at index + 3. An escape starting with x, 0, u or U closes at the
    /// next apostrophe after it, however far. Returns -1 when the expected apostrophe is missing.
    /// </summary>
    internal static int FindCharLiteralEnd(string text, int index)
    {
        if (index + 1 < text.Length && text[index + 1] == '\\')
        {
            if (index + 2 < text.Length)
            {
                if (text[index + 2] == 'x' || text[index + 2] == '0' || text[index + 2] == 'u' || text[index + 2] == 'U')
                {
                    return text.IndexOf('\'', index + 2);
                }
            }
            if (index + 3 < text.Length && text[index + 3] == '\'')
            {
                return index + 3;
            }
        }
        else
        {
            if (index + 2 < text.Length && text[index + 2] == '\'')
            {
                return index + 2;
            }
        }
        return -1;
    }

    /// <summary>
    /// Searches forward from index + 1 for the quote that closes the literal, so index may be the
    /// opening quote or any position inside the literal. VB skips doubled quotes; other languages
    /// skip quotes escaped by backslashes. Returns -1 when the literal is unterminated.
    /// </summary>
    internal static int FindStringLiteralEnd(string text, int index)
    {
        int quoteIndex;
        if (z_a989.z_a1006 == CodeLanguage.VBCode || z_a989.z_a1007 == CodeLanguage.VBCode)
        {
            quoteIndex = index;
            while ((quoteIndex = text.IndexOf('"', quoteIndex + 1)) > -1)
            {
                if (quoteIndex < text.Length - 1 && text[quoteIndex + 1] == '"')
                {
                    quoteIndex++;
                }
                else
                {
                    return quoteIndex;
                }
            }

            return -1;
        }
        int escapedQuoteIndex = index;
        while ((escapedQuoteIndex = text.IndexOf('"', escapedQuoteIndex + 1)) > -1)
        {
            if (!IsEscaped(text, escapedQuoteIndex))
            {
                return escapedQuoteIndex;
            }
        }

        return -1;
    }

    /// <summary>
    /// Same test as the three-argument form, limited to text from startIndex: brackets before
    /// startIndex are ignored. For angle brackets, reaching a '&lt;' before startIndex ends the
    /// search with false. A startIndex at or past the end gives false.
    /// </summary>
    internal static bool IsInsideBrackets(string text, int index, BracketType bracket, int startIndex)
    {
        if (text.Length <= startIndex)
        {
            return false;
        }
        int openingCount = 0;
        int closingCount = 0;
        switch (bracket)
        {
            case BracketType.Round:
                openingCount = CountOccurrences(text.Substring(startIndex, index - startIndex), "(", false);
                closingCount = CountOccurrences(text.Substring(startIndex, 1 + index - startIndex), ")", false);
                break;
            case BracketType.Square:
                openingCount = CountOccurrences(text.Substring(startIndex, index - startIndex), "[", false);
                closingCount = CountOccurrences(text.Substring(startIndex, 1 + index - startIndex), "]", false);
                break;
            case BracketType.Curly:
                openingCount = CountOccurrences(text.Substring(startIndex, index - startIndex), "{", false);
                closingCount = CountOccurrences(text.Substring(startIndex, 1 + index - startIndex), "}", false);
                break;
            case BracketType.Angle:
                {
                    // Each earlier '<' outside literals is tried in turn; the first whose matching
                    // '>' lies beyond index proves index is inside.
                    int opening = index;
                    while ((opening = LastIndexOfWord(text, "<", opening - 1, true)) > -1)
                    {
                        if (opening < startIndex)
                        {
                            return false;
                        }
                        int closing = FindClosingBracket(text, opening, BracketType.Angle);
                        if (closing > index)
                        {
                            return true;
                        }
                    }
                    return false;
                }
        }
        return openingCount > closingCount;
    }

    /// <summary>
    /// For round, square and curly brackets, true when more openers occur before index than closers
    /// up to and including index, both counted outside literals. In "f(a, b)" the ',' is inside and
    /// the final ')' is not. For angle brackets, true when some earlier '&lt;' outside literals has
    /// its matching '&gt;' after index. index 0 always gives false.
    /// </summary>
    internal static bool IsInsideBrackets(string text, int index, BracketType bracket)
    {
        if (index < 1)
        {
            return false;
        }
        int openingCount = 0;
        int closingCount = 0;
        switch (bracket)
        {
            case BracketType.Round:
                openingCount = CountOccurrences(text.Substring(0, index), "(", false);
                closingCount = CountOccurrences(text.Substring(0, index + 1), ")", false);
                break;
            case BracketType.Square:
                openingCount = CountOccurrences(text.Substring(0, index), "[", false);
                closingCount = CountOccurrences(text.Substring(0, index + 1), "]", false);
                break;
            case BracketType.Curly:
                openingCount = CountOccurrences(text.Substring(0, index), "{", false);
                closingCount = CountOccurrences(text.Substring(0, index + 1), "}", false);
                break;
            case BracketType.Angle:
                {
                    int opening = index;
                    while (opening > 0 && (opening = LastIndexOfWord(text, "<", opening - 1, true)) > -1)
                    {
                        int closing = FindClosingBracket(text, opening, BracketType.Angle);
                        if (closing > index)
                        {
                            return true;
                        }
                    }
                    return false;
                }
        }
        return openingCount > closingCount;
    }

    /// <summary>
    /// Counts bracket groups at the outer level. After each group the search resumes past its
    /// closer, so nested groups are not counted again: "a(b(c)) d(e)" gives 2. The first group that
    /// does not close stops the count. Unsupported bracket types give 0.
    /// </summary>
    internal static int CountBracketGroups(string text, BracketType bracket)
    {
        int count = 0;
        int index = -1;
        char opening;
        switch (bracket)
        {
            case BracketType.Round:
                opening = '(';
                break;
            case BracketType.Square:
                opening = '[';
                break;
            case BracketType.Angle:
                opening = '<';
                break;
            case BracketType.Curly:
                opening = '{';
                break;
            default:
                return 0;
        }
        while ((index = text.IndexOf(opening, index + 1)) > -1)
        {
            int closing = FindClosingBracket(text, index, bracket);
            if (closing == -1)
            {
                break;
            }
            count++;
            index = closing;
        }
        return count;
    }

    /// <summary>
    /// Returns each outer-level group with its brackets, for example "(b(c))" and "(e)" for
    /// "a(b(c)) d(e)". Returns null for an unsupported bracket type, and an empty list when no
    /// group closes.
    /// </summary>
    internal static List<string> GetBracketGroups(string text, BracketType bracket)
    {
        char opening;
        switch (bracket)
        {
            case BracketType.Round:
                opening = '(';
                break;
            case BracketType.Square:
                opening = '[';
                break;
            case BracketType.Angle:
                opening = '<';
                break;
            case BracketType.Curly:
                opening = '{';
                break;
            default:
                return null;
        }
        List<string> groups = new List<string>();
        int index = -1;
        int closing;
        while ((index = text.IndexOf(opening, index + 1)) > -1)
        {
            closing = FindClosingBracket(text, index, bracket);
            if (closing == -1)
            {
                break;
            }
            groups.Add(text.Substring(index, 1 + closing - index));
            index = closing;
        }
        return groups;
    }

    /// <summary>
    /// Counts ordinal matches of value; the search resumes one past each match, so overlapping
    /// matches count ("aa" in "aaa" gives 2). With includeLiterals false, a match inside a string
    /// jumps to the literal's end, and matches in char literals are skipped outside VB. An
    /// unterminated string stops the count.
    /// </summary>
    internal static int CountOccurrences(string text, string value, bool includeLiterals)
    {
        if (text.Length == 0)
        {
            return 0;
        }

        bool isVB = z_a989.z_a1007 == CodeLanguage.VBCode || z_a989.z_a1006 == CodeLanguage.VBCode;
        int count = 0;
        int index = -1;
        while (true)
        {
            index = text.IndexOf(value, index + 1, System.StringComparison.Ordinal);
            if (index <= -1)
            {
                break;
            }
            if (includeLiterals)
            {
                count++;
            }
            else
            {
                if (IsInStringLiteral(text, index))
                {
                    index = FindStringLiteralEnd(text, index);
                    if (index != -1)
                    {
                        continue;
                    }
                    break;
                }
                else if (!isVB)
                {
                    if (IsInCharLiteral(text, index))
                    {
                        continue;
                    }
                }
                count++;
            }
        }
        return count;
    }

    /// <summary>
    /// Returns '\0' when only whitespace remains or startIndex is at or past the end; callers treat
    /// that as end of text.
    /// </summary>
    internal static char NextNonWhitespaceChar(string text, int startIndex)
    {
        for (int i = startIndex; i < text.Length; i++)
        {
            if (!char.IsWhiteSpace(text[i]))
            {
                return text[i];
            }
        }

        return '\0';
    }

    /// <summary>
    /// Backward counterpart, returning '\0' when nothing but whitespace lies at or before
    /// startIndex; startIndex must be below Length.
    /// </summary>
    internal static char PreviousNonWhitespaceChar(string text, int startIndex)
    {
        for (int i = startIndex; i > -1; i--)
        {
            if (!char.IsWhiteSpace(text[i]))
            {
                return text[i];
            }
        }
        return '\0';
    }

    /// <summary>
    /// After trimming, returns everything up to the first whitespace, punctuation included: "Dim x
    /// = 1" gives "Dim" and "f(a, b)" gives "f(a,".
    /// </summary>
    internal static string GetFirstWord(string text)
    {
        text = text.Trim();
        for (int i = 0; i < text.Length; i++)
        {
            if (char.IsWhiteSpace(text[i]))
            {
                return text.Substring(0, i);
            }
        }
        return text;
    }

    /// <summary>
    /// After trimming, returns everything after the last whitespace: "return a + b;" gives "b;".
    /// </summary>
    internal static string GetLastWord(string text)
    {
        text = text.Trim();
        for (int i = text.Length - 1; i > -1; i--)
        {
            if (char.IsWhiteSpace(text[i]))
            {
                return text.Substring(i + 1);
            }
        }
        return text;
    }

    internal static string GetLeadingIdentifier(string text)
    {
        text = text.Trim();
        if (text.Length == 0)
        {
            return "";
        }
        if (!char.IsLetter(text, 0) && text[0] != '_' && text[0] != '@')
        {
            return "";
        }

        if (isClearVB)
        {
            for (int i = 1; i < text.Length; i++)
            {
                if (i == 0 && text[i] == '[')
                {
                    int closing = FindClosingBracket(text, i, BracketType.Square);
                    if (closing > -1)
                    {
                        i = closing;
                    }
                    else
                    {
                        return "";
                    }
                }
                else if (!char.IsLetterOrDigit(text, i) && text[i] != '_')
                {
                    return text.Substring(0, i);
                }
            }
        }
        else
        {
            for (int j = 1; j < text.Length; j++)
            {
                if (!char.IsLetterOrDigit(text, j) && text[j] != '_')
                {
                    return text.Substring(0, j);
                }
            }
        }
        return text;
    }

    /// <summary>
    /// Like GetLeadingIdentifier, but continues through '.' and, with the C++ setting, '::' and
    /// '-&gt;'. "a.b(c)" gives "a.b" and "p-&gt;x + 1" gives "p-&gt;x". A separator that ends the
    /// name stays in the result, so "a. b" gives "a.".
    /// </summary>
    internal static string GetLeadingQualifiedIdentifier(string text)
    {
        text = text.Trim();
        if (text.Length == 0)
        {
            return "";
        }
        if (!char.IsLetter(text, 0) && text[0] != '_' && text[0] != '@')
        {
            return "";
        }

        bool isCPlus = z_a989.z_a1007 == CodeLanguage.CPlusCode || z_a989.z_a1006 == CodeLanguage.CPlusCode;
        bool afterSeparator = false;

        for (int i = 1; i < text.Length; i++)
        {
            // In the bracket-aware branch, a bracketed group directly after a separator is taken
            // whole; if it never closes, the result is empty.
            if (isClearVB && ((i == 0 || afterSeparator) && text[i] == '['))
            {
                int closing = FindClosingBracket(text, i, BracketType.Square);
                if (closing > -1)
                {
                    i = closing;
                    continue;
                }
                return "";
            }
            else if (!char.IsLetterOrDigit(text, i) && text[i] != '_' && (!afterSeparator || text[i] != '@'))
            {
                // A '.' always continues the name, and an '@' is accepted only right after a
                // separator.
                if (text[i] == '.')
                {
                    afterSeparator = true;
                    continue;
                }
                else
                {
                    // With the C++ setting, '::' and '->' continue the name, and i skips the
                    // operator's second character.
                    if (isCPlus && i < text.Length - 1)
                    {
                        if (text.Substring(i, 2) == "::" || text.Substring(i, 2) == "->")
                        {
                            afterSeparator = true;
                            i++;
                            continue;
                        }
                        return text.Substring(0, i);
                    }
                    else
                    {
                        return text.Substring(0, i);
                    }
                }
            }
            afterSeparator = false;
        }

        return text;
    }

    /// <summary>
    /// Returns the text before the last '.', with leading whitespace trimmed, so "a.b.c" gives
    /// "a.b". No dot, or a dot only at index 0, gives an empty string. Literals and brackets are
    /// not considered.
    /// </summary>
    internal static string GetQualifier(string text)
    {
        int index = text.LastIndexOf('.');
        if (index > 0)
        {
            return text.Substring(0, index).TrimStart();
        }
        return "";
    }

    /// <summary>
    /// After trimming, takes the characters up to the first word delimiter other than '.', so
    /// "Foo.Bar(1)" gives "Foo.Bar". Text that starts with a delimiter gives an empty string. The
    /// result depends on the set from the last SetDelimiters call.
    /// </summary>
    internal static string GetLeadingToken(string text)
    {
        text = text.Trim();
        if(text.Length == 0)
        {
            return "";
        }
        int length = text.Length;
        for (int index = 0; index <= text.Length - 1; index++)
        {
            if (wordDelimiters.IndexOf(text[index]) > -1 && (text[index] != '.'))
            {
                length = index;
                break;
            }
        }
        if (length == 0)
        {
            return "";
        }
        return text.Substring(0, length).Trim();
    }

    internal static string GetTrailingIdentifier(string text)
    {
        text = text.Trim();
        if (text.Length == 0)
        {
            return "";
        }
        // Only when z_a989.z_a1006 is C++: text ending in '-' or ':' with a non-space before the
        // last character, such as "Foo::", loses all trailing '-' and ':' characters before the
        // scan, giving "Foo".
        if(z_a989.z_a1006 == CodeLanguage.CPlusCode)
        {
            if (text.EndsWith("-") || text.EndsWith(":"))
            {
                if(text.Length - 2 > 0 && text[text.Length - 2] != ' ')
                { 
                    text = text.TrimEnd(new char[] { '-', ':' });
                }
            }
        }

        int i;
        if (isClearVB)
        {
            for (i = text.Length - 1; i > -1; i--)
            {
                if (i == text.Length - 1 && text[i] == ']')
                {
                    int opening = FindOpeningBracket(text, i, BracketType.Square);
                    if (opening > -1)
                    {
                        i = opening;
                    }
                    else
                    {
                        return "";
                    }
                }
                else
                {
                    if (text[i] == '@')
                    {
                        return text.Substring(i);
                    }
                    if (!char.IsLetterOrDigit(text, i) && text[i] != '_')
                    {
                        return text.Substring(i + 1);
                    }
                }
            }
        }
        else
        {
            for (i = text.Length - 1; i > -1; i--)
            {
                if (text[i] == '@')
                {
                    return text.Substring(i);
                }
                if (!char.IsLetterOrDigit(text, i) && text[i] != '_')
                {
                    return text.Substring(i + 1);
                }
            }
        }

        return text;
    }

    /// <summary>
    /// Walks back over letters, digits, underscores, '.' and, with the C++ setting, '::' and
    /// '-&gt;', and returns the trailing qualified name. "x = a.b.c" gives "a.b.c". "f(x).y" gives
    /// ".y", because a dot stays when a non-identifier precedes it, while a '.' at index 0 is
    /// dropped. The trailing '-' or ':' trim needs z_a989.z_a1006.
    /// </summary>
    internal static string GetTrailingQualifiedIdentifier(string text)
    {
        text = text.Trim();
        if (text.Length == 0)
        {
            return "";
        }

        bool isCPlus;
        if (z_a989.z_a1006 == CodeLanguage.CPlusCode)
        {
            isCPlus = true;
            if ((text.EndsWith("-") || text.EndsWith(":")) && (text.Length - 2 > 0 && text[text.Length - 2] != ' '))
            {
                text = text.TrimEnd('-', ':');
            }
        }
        else if (z_a989.z_a1007 == CodeLanguage.CPlusCode)
        {
            isCPlus = true;
        }
        else
        {
            isCPlus = false;
        }

        bool beforeSeparator = false;
        int index;
        for (index = text.Length - 1; index > -1; index --)
        {
            // In the bracket-aware branch, a bracketed group at the end or just before a '.' is
            // skipped whole; if it never opens, the result is empty.
            if (isClearVB && ((index == text.Length - 1 || beforeSeparator) && text[index] == ']'))
            {
                int opening = FindOpeningBracket(text, index, BracketType.Square);
                if (opening > -1)
                {
                    index = opening;
                    continue;
                }
                return "";
            }
            if (!char.IsLetterOrDigit(text, index) && text[index] != '_')
            {
                // Stepping back one extra character moves the scan past the first half of '::' or
                // '->'.
                if (isCPlus && index > 0 && text.Substring(index - 1, 2) == "::")
                {
                    index--;
                }
                else if (isCPlus && index > 0 && text.Substring(index - 1, 2) == "->")
                {
                    index--;
                }
                else if (text[index] == '@')
                {
                    // An '@' starts the name only when index is above 1 and it does not follow
                    // '.', '::' or '->'; otherwise the scan continues past it.
                    if (index > 1 && text[index - 1] != '.' && (!isCPlus || text.Substring(index - 2, 2) != "::") && (!isCPlus || text.Substring(index - 2, 2) != "->"))
                    {
                        return text.Substring(index);
                    }
                }
                else if (index <= 0 || text[index] != '.')
                {
                    return text.Substring(index + 1);
                }
            }
            if(text[index] == '.')
            {
                beforeSeparator = true;
            }
            else
            {
                beforeSeparator = false;
            }
        }

        return text;
    }

    /// <summary>
    /// After trimming, takes the characters after the last word delimiter other than '.', so "x =
    /// Foo.Bar" gives "Foo.Bar". Text that ends in a delimiter gives an empty string.
    /// </summary>
    internal static string GetTrailingToken(string text)
    {
        text = text.Trim();
        if (text.Length == 0)
        {
            return "";
        }
        int length = text.Length;
        for (int i = text.Length - 1; i > -1; i--)
        {
            if (wordDelimiters.IndexOf(text[i]) > -1 && (text[i] != '.'))
            {
                length = text.Length - 1 - i;
                break;
            }
        }
        if (length == 0)
        {
            return "";
        }
        return text.Substring(text.Length - length, length).Trim();
    }

    /// <summary>
    /// Returns the text strictly between the bracket at openingIndex and its match. It is empty
    /// when the group does not close or holds nothing.
    /// </summary>
    internal static string GetBracketContents(string text, int openingIndex, BracketType bracket)
    {
        int closing = FindClosingBracket(text, openingIndex, bracket);
        if (closing > -1)
        {
            return text.Substring(openingIndex + 1, closing - openingIndex - 1);
        }
        return "";
    }

    /// <summary>
    /// Each side of the match is tested only when the word's own edge character is not a delimiter.
    /// In that case the neighbouring text character must be a delimiter, or the edge of text. "End"
    /// at 0 in "EndIf" fails, "(" always passes, and "x" in "a.x" passes because '.' is a
    /// delimiter, which is why the unqualified searches add their own '.' test.
    /// </summary>
    internal static bool IsWholeWord(string text, string word, int index)
    {
        if (index > 0 && wordDelimiters.IndexOf(word[0]) == -1 && wordDelimiters.IndexOf(text[index - 1]) == -1)
        {
            return false;
        }
        if (index + word.Length < text.Length && wordDelimiters.IndexOf(word[word.Length - 1]) == -1 && wordDelimiters.IndexOf(text[index + word.Length]) == -1)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Returns an empty string for a count of zero or below; otherwise count copies joined.
    /// </summary>
    internal static string Repeat(int count, string text)
    {
        string result = "";
        for (int i = 1; i <= count; i++)
        {
            result += text;
        }
        return result;
    }

    /// <summary>
    /// Net count of '(', '{' and '[' minus their closers in text before endIndex. String literals
    /// and quote-delimited character spans are skipped, so "f(a, \"(\", [b" measured to its end
    /// gives 2. A negative total, from more closers than openers, is reported as 0.
    /// </summary>
    internal static int GetOpenBracketDepth(string text, int endIndex)
    {
        int depth = 0;
        for (int i = 0; i < endIndex; i++)
        {
            if (!char.IsWhiteSpace(text[i]))
            {
                if (text[i].ToString() == DoubleQuote)
                {
                    // A string literal is skipped to its closing quote under the current
                    // language's quoting rule. An unterminated one stops the count with the depth
                    // reached so far.
                    i = FindStringLiteralEnd(text, i);
                    if (i == -1)
                    {
                        break;
                    }
                }
                else if (text[i] == '\'')
                {
                    // A character span is skipped to its closing apostrophe: one character after
                    // the opener, or two when the first is a backslash. Longer escapes end at the
                    // first apostrophe found from there.
                    if (text[i + 1] == '\\')
                    {
                        i++;
                    }
                    i = text.IndexOf('\'', i + 2);
                    if (i == -1)
                    {
                        break;
                    }
                }
                else if (text[i] == '(' || text[i] == '{' || text[i] == '[')
                {
                    depth++;
                }
                else if (text[i] == ')' || text[i] == '}' || text[i] == ']')
                {
                    depth--;
                }
            }
        }
        if (depth < 0)
        {
            return 0;
        }
        return depth;
    }

    /// <summary>
    /// Returns the '&gt;' matching the '&lt;' at openingIndex when the text between them passes
    /// IsTypeArgumentList; otherwise -1. "List&lt;int&gt; x" gives the index of '&gt;'. "a &lt;= b"
    /// and "a &lt; (b)" are rejected at once by the next-character test. Outside C++, "a &lt; b
    /// &amp;&amp; c &gt; d" is rejected by the character test.
    /// </summary>
    internal static int FindGenericClosing(string text, int openingIndex)
    {
        if (openingIndex < 0 || openingIndex >= text.Length || text[openingIndex] != '<')
        {
            return -1;
        }
        if (openingIndex + 1 < text.Length)
        {
            // A '(' or '=' right after '<' marks a comparison or a parenthesised operand, not type
            // arguments.
            char next = NextNonWhitespaceChar(text, openingIndex + 1);
            if (next == '(' || next == '=')
            {
                return -1;
            }
        }

        int closing = FindClosingBracket(text, openingIndex, BracketType.Angle);
        if (closing == -1)
        {
            return -1;
        }
        string typeArguments = text.Substring(openingIndex, 1 + closing - openingIndex);
        if (IsTypeArgumentList(typeArguments))
        {
            return closing;
        }
        return -1;
    }

    /// <summary>
    /// Backward counterpart: closingIndex must hold '&gt;' and be at least 1, and the enclosed text
    /// must pass IsTypeArgumentList.
    /// </summary>
    internal static int FindGenericOpening(string text, int closingIndex)
    {
        if (closingIndex < 1 || closingIndex >= text.Length || text[closingIndex] != '>')
        {
            return -1;
        }
        int opening = FindOpeningBracket(text, closingIndex, BracketType.Angle);
        if (opening == -1)
        {
            return -1;
        }
        string typeArguments = text.Substring(opening, 1 + closingIndex - opening);
        if (IsTypeArgumentList(typeArguments))
        {
            return opening;
        }
        return -1;
    }

    /// <summary>
    /// Accepts text made only of whitespace, letters, digits, '_', '&lt;', '&gt;', '.', ',', '['
    /// and ']'. VB adds '(' and ')'. C++ adds '^', '*', '&amp;', ':' and a single '='. Java adds
    /// '?' and a single '&amp;'. Any other character, or '==' with the C++ setting, or '&amp;&amp;'
    /// with the Java setting, rejects the text.
    /// </summary>
    private static bool IsTypeArgumentList(string text)
    {
        bool isCPlus = z_a989.z_a1007 == CodeLanguage.CPlusCode || z_a989.z_a1006 == CodeLanguage.CPlusCode;
        bool isVB = z_a989.z_a1007 == CodeLanguage.VBCode || z_a989.z_a1006 == CodeLanguage.VBCode;
        bool isJava = z_a989.z_a1007 == CodeLanguage.JavaCode || z_a989.z_a1006 == CodeLanguage.JavaCode;

        for (int i = 0; i < text.Length; i++)
        {
            // With the Java setting, '?' and a lone '&' pass straight away, and a doubled '&&'
            // rejects the text.
            if (isJava)
            {
                if (text[i] == '&')
                {
                    if (i + 1 >= text.Length || text[i + 1] != '&')
                    {
                        continue;
                    }
                    return false;
                }
                else if (text[i] == '?')
                {
                    continue;
                }
            }
            // With the C++ setting, an '=' passes unless another '=' follows; every other
            // character falls to the general character test.
            if (isCPlus && text[i] == '=')
            {
                if (i + 1 < text.Length && text[i + 1] == '=')
                {
                    return false;
                }
            }
            else if (!char.IsWhiteSpace(text[i]) && !char.IsLetterOrDigit(text[i]) && !(text[i] == '_') && !(text[i] == '<') && !(text[i] == '>') && !(text[i] == '.') && !(text[i] == ',') && !(text[i] == '[') && !(text[i] == ']') && (!isVB || (text[i] != '(' && text[i] != ')')) && (!isCPlus || (text[i] != '^' && text[i] != '*' && text[i] != '&' && text[i] != ':')))
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Starting from the group opened at openingIndex, follows further groups of the same kind that
    /// begin at the next non-whitespace character, and returns the last closer. For a[1] [2] = x
    /// from the first '[', it returns the second ']'. Curly groups are not chained. Any group that
    /// does not close gives -1.
    /// </summary>
    internal static int FindLastClosingBracketInChain(string text, int openingIndex, BracketType bracket)
    {
        if (openingIndex == -1)
        {
            return -1;
        }
        int closing = FindClosingBracket(text, openingIndex, bracket);
        string opening = "";
        switch (bracket)
        {
            case BracketType.Round:
                opening = "(";
                break;
            case BracketType.Square:
                opening = "[";
                break;
            case BracketType.Angle:
                opening = "<";
                break;
            default:
                return closing;
        }
        bool searching = true;
        while (searching)
        {
            if (closing == -1)
            {
                return -1;
            }
            if (text.Length > closing + 1)
            {
                if (NextNonWhitespaceChar(text, closing + 1).ToString() == opening)
                {
                    int nextOpening = text.IndexOf(opening, closing + 1, System.StringComparison.Ordinal);
                    closing = FindClosingBracket(text, nextOpening, bracket);
                }
                else
                {
                    searching = false;
                }
            }
            else
            {
                searching = false;
            }
        }
        return closing;
    }

    /// <summary>
    /// Backward counterpart for round, square and angle brackets. Only a closer immediately before
    /// the opener, with no whitespace between, extends the chain, so for a[1][2] from the final ']'
    /// the first '[' is returned. A group that does not open gives -1.
    /// </summary>
    internal static int FindFirstOpeningBracketInChain(string text, int closingIndex, BracketType bracket)
    {
        if (closingIndex == -1)
        {
            return -1;
        }
        int opening = FindOpeningBracket(text, closingIndex, bracket);
        string closing = "";
        switch (bracket)
        {
            case BracketType.Round:
                closing = ")";
                break;
            case BracketType.Square:
                closing = "]";
                break;
            case BracketType.Angle:
                closing = ">";
                break;
            default:
                return closingIndex;
        }
        bool searching = true;
        while (searching)
        {
            if (opening > 0)
            {
                if (text.Substring(opening - 1, 1) == closing)
                {
                    opening = FindOpeningBracket(text, opening - 1, bracket);
                }
                else
                {
                    searching = false;
                }
            }
            else
            {
                searching = false;
            }
        }
        return opening;
    }

    /// <summary>
    /// Like GetLeadingToken, but a '[' at position 0 does not end the token and a ']' ends it
    /// inclusively; here '.' does end the token. "[Name].x" gives "[Name]" and "a.b" gives "a".
    /// </summary>
    internal static string GetLeadingTokenWithBrackets(string text)
    {
        text = text.Trim();
        if (text.Length == 0)
        {
            return "";
        }
        int length = text.Length;
        for (int i = 0; i <= text.Length - 1; i++)
        {
            if (wordDelimiters.IndexOf(text[i]) > -1 && (i != 0 || text[i] != '['))
            {
                if (text[i] == ']')
                {
                    length = i + 1;
                    break;
                }
                length = i;
                break;
            }
        }
        if (length == 0)
        {
            return "";
        }
        return text.Substring(0, length).Trim();
    }

    /// <summary>
    /// Mirror of GetLeadingTokenWithBrackets: a final ']' is kept and the token runs back to the
    /// '[' inclusive, so "x = [Name]" gives "[Name]".
    /// </summary>
    internal static string GetTrailingTokenWithBrackets(string text)
    {
        text = text.Trim();

        if (text.Length == 0)
        {
            return "";
        }
        int length = text.Length;
        for (int i = text.Length - 1; i > -1; i--)
        {
            if (wordDelimiters.IndexOf(text[i]) > -1 && (i != text.Length - 1 || text[i] != ']'))
            {
                if (text[i] == '[')
                {
                    length = text.Length - i;
                    break;
                }
                length = text.Length - 1 - i;
                break;
            }
        }
        if (length == 0)
        {
            return "";
        }
        return text.Substring(text.Length - length, length).Trim();
    }

    /// <summary>
    /// Splits a member access into the member's name and the expression before the last dot, using
    /// GetFollowingExpression and GetPrecedingExpression as checks. For "a.b.Count()", memberName
    /// is "Count", qualifier is "a.b" and isMemberAccess is true. Without a dot, qualifier is empty
    /// and isMemberAccess is false.
    /// </summary>
    internal static void SplitMemberAccess(string expression, out string memberName, out string qualifier, out bool isMemberAccess)
    {
        expression = expression.Trim();
        if (z_a989.z_a1007 == CodeLanguage.CPlusCode || z_a989.z_a1006 == CodeLanguage.CPlusCode)
        {
            // C++ '::' and '->' are rewritten to '.', so the rest deals with one operator; the
            // returned qualifier then uses '.' as well.
            expression = expression.Replace("::", ".").Replace("->", ".");
        }
        // Trailing call arguments are removed first, then one trailing index group, so
        // "a.b.Items(0)" is examined as "a.b.Items" and "a.b[0]()" as "a.b".
        if (expression.EndsWith(")"))
        {
            int opening = FindOpeningBracket(expression, expression.Length - 1, BracketType.Round);
            if (opening > -1)
            {
                expression = expression.Substring(0, opening).TrimEnd();
            }
        }

        if (expression.EndsWith("]"))
        {
            int squareOpening = FindOpeningBracket(expression, expression.Length - 1, BracketType.Square);
            if (squareOpening > -1)
            {
                expression = expression.Substring(0, squareOpening).TrimEnd();
            }
        }

        int dotIndex = LastIndexOfWord(expression, ".", expression.Length - 1);
        if (dotIndex > -1)
        {
            memberName = GetLeadingIdentifier(expression.Substring(dotIndex + 1));
            // The access counts only when the whole text after the dot reads as one operand; "a.b
            // + c" fails, and all three outputs become empty or false.
            if (GetFollowingExpression(expression, dotIndex, false, false) == expression.Substring(dotIndex + 1))
            {
                isMemberAccess = true;
                qualifier = GetPrecedingExpression(expression, dotIndex, false);
                // A qualifier that starts with a parenthesised group followed by more text, such
                // as "(Foo)bar", keeps only the part after the group, "bar", and the method
                // returns with the values already set.
                if (qualifier.StartsWith("(", System.StringComparison.Ordinal))
                {
                    int closing = FindClosingBracket(qualifier, 0, BracketType.Round);
                    if (closing > -1 && closing != qualifier.Length - 1 && closing + 1 < qualifier.Length)
                    {
                        qualifier = qualifier.Substring(closing + 1).Trim();
                        return;
                    }
                }
            }
            else
            {
                memberName = "";
                isMemberAccess = false;
                qualifier = "";
                return;
            }
        }
        else
        {
            // Without a dot, memberName is the leading identifier only when the whole expression
            // reads as one operand. This is tested by putting a '.' in front and calling
            // GetFollowingExpression at that dot, so "Count" gives "Count" and "a + b" gives an
            // empty string.
            memberName = GetFollowingExpression("." + expression, 0, false, false) == expression ? GetLeadingIdentifier(expression) : "";
            isMemberAccess = false;
            qualifier = "";
        }
    }

    // Other names of these helpers that callers use; each calls the fullest existing member.
    internal static bool StartsWith(string inputString, string text) { return LorriVik.ExtensionMethods.StartsWith(inputString, text); }
    internal static bool StartsWith(string inputString, char c) { return LorriVik.ExtensionMethods.StartsWith(inputString, c); }
    internal static int IndexOf(string inputString, char c) { return LorriVik.ExtensionMethods.IndexOf(inputString, c); }
    internal static int IndexOf(string inputString, string substring) { return LorriVik.ExtensionMethods.IndexOf(inputString, substring); }
    internal static int IndexOf(string inputString, char c, int offset) { return LorriVik.ExtensionMethods.IndexOf(inputString, c, offset); }
    internal static int IndexOf(string inputString, string substring, int offset) { return LorriVik.ExtensionMethods.IndexOf(inputString, substring, offset); }
    internal static int IndexOfChar(string inputString, char c) { return LorriVik.ExtensionMethods.IndexOf(inputString, c); }
    internal static int IndexOfChar(string inputString, char c, int offset) { return LorriVik.ExtensionMethods.IndexOf(inputString, c, offset); }
    /// <summary>
    /// Replaces every occurrence case-sensitively as a whole word, skipping occurrences directly
    /// after '.', or after '::' or '-&gt;' with the C++ setting.
    /// </summary>
    internal static void ReplaceWholeWord(ref string text, string oldWord, string newWord) { StringFunctions.ReplaceUnqualifiedWord(ref text, oldWord, newWord, true, false, true); }
    internal static void ReplaceWholeWord(ref string text, string oldWord, string newWord, bool ignoreWordBoundary, bool caseSensitive) { StringFunctions.ReplaceUnqualifiedWord(ref text, oldWord, newWord, true, ignoreWordBoundary, caseSensitive); }
    internal static bool EndsWith(string inputString, string text) { return LorriVik.ExtensionMethods.EndsWith(inputString, text); }
    internal static bool EndsWith(string inputString, char c) { return LorriVik.ExtensionMethods.EndsWith(inputString, c); }
    internal static bool StartsWithChar(string inputString, char c) { return LorriVik.ExtensionMethods.StartsWith(inputString, c); }
    internal static void ReplaceRange(ref string text, int index, int length, string replacement) { StringFunctions.ReplaceAt(ref text, index, length, replacement); }
    /// <summary>
    /// Separators inside literals or inside round, square and curly groups are kept, as in
    /// SplitOutsideGroups.
    /// </summary>
    internal static string[] SplitArguments(string text, char separator) { return StringFunctions.SplitOutsideGroups(text, separator); }
    internal static bool EndsWithChar(string inputString, char c) { return LorriVik.ExtensionMethods.EndsWith(inputString, c); }
    internal static int LastIndexOf(string inputString, char c) { return LorriVik.ExtensionMethods.LastIndexOf(inputString, c); }
    internal static int LastIndexOf(string inputString, string substring) { return LorriVik.ExtensionMethods.LastIndexOf(inputString, substring); }
    internal static int LastIndexOf(string inputString, char c, int offset) { return LorriVik.ExtensionMethods.LastIndexOf(inputString, c, offset); }
    internal static int LastIndexOf(string inputString, string substring, int offset) { return LorriVik.ExtensionMethods.LastIndexOf(inputString, substring, offset); }
    internal static string RemoveWhitespace(string inputString) { return LorriVik.ExtensionMethods.StripSpaces(inputString); }
    internal static int LastIndexOfChar(string inputString, char c) { return LorriVik.ExtensionMethods.LastIndexOf(inputString, c); }
    internal static int LastIndexOfChar(string inputString, char c, int offset) { return LorriVik.ExtensionMethods.LastIndexOf(inputString, c, offset); }
    /// <summary>
    /// Whole-word, case-insensitive search that skips literals and qualified occurrences.
    /// </summary>
    internal static int IndexOfWholeWord(string text, string word, int startIndex) { return StringFunctions.IndexOfUnqualifiedWord(text, word, startIndex); }
    internal static int IndexOfWholeWord(string text, string word, int startIndex, bool ignoreWordBoundary, bool caseSensitive, bool option) { return StringFunctions.IndexOfUnqualifiedWord(text, word, startIndex, ignoreWordBoundary, caseSensitive); }
    internal static string LeadingWhiteSpace(string text) { return StringFunctions.GetLeadingWhitespace(text); }
    internal static string LeadingWhitespace(string text) { return StringFunctions.GetLeadingWhitespace(text); }
    internal static int IndexOfText(string inputString, string substring) { return LorriVik.ExtensionMethods.IndexOf(inputString, substring); }
    internal static int IndexOfText(string inputString, string substring, int offset) { return LorriVik.ExtensionMethods.IndexOf(inputString, substring, offset); }
    internal static int IndexOfIgnoringStrings(string text, char find, int start, bool ignoreBoundary) { return Utilities.IndexOfOutside(text, find, start, ignoreBoundary); }
    internal static int IndexOfIgnoringStrings(string text, string word, int startIndex, bool ignoreWordBoundary, bool caseSensitive, bool option) { return StringFunctions.IndexOfWord(text, word, startIndex, ignoreWordBoundary, caseSensitive); }
    internal static char NextNonSpaceChar(string text, int startIndex) { return StringFunctions.NextNonWhitespaceChar(text, startIndex); }
    internal static void ReplaceExpression(ref string text, string oldWord, string newWord, bool replaceAll, bool ignoreWordBoundary, bool caseSensitive) { StringFunctions.ReplaceWord(ref text, oldWord, newWord, replaceAll, ignoreWordBoundary, caseSensitive); }
    /// <summary>
    /// Unlike ReplaceWholeWord, this also rewrites occurrences that follow a member-access
    /// operator, since ReplaceWord has no qualification test.
    /// </summary>
    internal static void ReplaceText(ref string text, string oldWord, string newWord) { StringFunctions.ReplaceWord(ref text, oldWord, newWord, true, false, true); }
    internal static void ReplaceText(ref string text, string oldWord, string newWord, bool ignoreWordBoundary, bool caseSensitive) { StringFunctions.ReplaceWord(ref text, oldWord, newWord, true, ignoreWordBoundary, caseSensitive); }
    /// <summary>
    /// Case-sensitive test for the character outside string and char literals, ignoring word
    /// boundaries.
    /// </summary>
    internal static bool Contains(string text, char character) { return StringFunctions.ContainsOutsideLiteralsCaseSensitive(text, character.ToString()); }
    internal static string RemoveSpaces(string inputString) { return LorriVik.ExtensionMethods.StripSpaces(inputString); }
    internal static string RemoveWhiteSpace(string inputString) { return LorriVik.ExtensionMethods.StripSpaces(inputString); }
    /// <summary>
    /// Accepts only a quoted literal with no quote inside it, whether escaped or doubled.
    /// </summary>
    internal static bool IsStringLiteral(string text) { return StringFunctions.IsSimpleStringLiteral(text); }
    internal static char NextNonWhiteSpaceChar(string text, int startIndex) { return StringFunctions.NextNonWhitespaceChar(text, startIndex); }
    internal static char PreviousNonSpaceChar(string text, int startIndex) { return StringFunctions.PreviousNonWhitespaceChar(text, startIndex); }
    internal static char PreviousNonWhiteSpaceChar(string text, int startIndex) { return StringFunctions.PreviousNonWhitespaceChar(text, startIndex); }
    /// <summary>
    /// When replaceAll is false only the first unqualified match is replaced.
    /// </summary>
    internal static void ReplaceAll(ref string text, string oldWord, string newWord, bool replaceAll, bool ignoreWordBoundary, bool caseSensitive) { StringFunctions.ReplaceUnqualifiedWord(ref text, oldWord, newWord, replaceAll, ignoreWordBoundary, caseSensitive); }
    internal static string[] Split(string text, char separator) { return StringFunctions.SplitOutsideGroups(text, separator); }
    /// <summary>
    /// Always case-sensitive. The word boundary is checked unless ignoreWordBoundary is true, and
    /// leading whitespace in text is not skipped.
    /// </summary>
    internal static bool StartsWithIgnoringSpace(string text, string word, bool ignoreWordBoundary) { return StringFunctions.StartsWithWord(text, word, ignoreWordBoundary, true); }
}
