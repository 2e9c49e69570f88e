/*
 * Static helpers that scan source text for identifiers and dotted qualified names, either forward
 * from the start or backward from the end. They share one idea of an identifier character:
 * IsLetterOrUnicodeCharacter, plus digits, plus '_'. They differ in how they treat '.' and '@':
 * '@' may start a name, and in the dotted forms it may also follow a dot. IsQualifiedIdentifier
 * tests a whole string, while the Parse methods return the matched text, or an empty string when
 * the trimmed input is empty.
 */
using System;
using System.Diagnostics;

namespace CSharpToVBConverter
{
    static class TypeParsing
    {
        /// <summary>
        /// Characters that cannot appear inside a qualified identifier; IsQualifiedIdentifier
        /// rejects any trimmed string that contains one. '.' and '@' are absent from the list, so
        /// dotted and escaped names pass this test.
        /// </summary>
        static readonly char[] IdentifierEndChars = {' ', '{', '}', '[', ']', '(', ')', '=', ',', '/', '<', '>', '+', '*', '-', ';',
            ':', '\"', '^', '~', '#', '%', '&', '|', '\'', '\\', '?'};

        /// <summary>
        /// Accepts letter-like characters, '_' and, as a first character only, '@'. Digits are
        /// refused, so '1a' cannot start an identifier.
        /// </summary>
        [DebuggerStepThrough]
        internal static bool IsIdentifierFirstChar(char CodeChar)
        {
            if (IsLetterOrUnicodeCharacter(CodeChar))
            {
                return true;
            }

            if (CodeChar == '_')
            {
                return true;
            }

            if (CodeChar == '@')
            {
                // C#.
                return true;
            }

            return false;
        }

        /// <summary>
        /// Unlike IsIdentifierFirstChar, this accepts digits but not '@'.
        /// </summary>
        [DebuggerStepThrough]
        internal static bool IsIdentifierChar(char p)
        {
            return IsLetterOrUnicodeCharacter(p) || Char.IsDigit(p) || p == '_';
        }

        /// <summary>
        /// '\0' is refused first. '$' and every character above 127 count as letters, so any
        /// non-ASCII character, punctuation included, is treated as part of an identifier; the rest
        /// go to Char.IsLetter.
        /// </summary>
        [DebuggerStepThrough]
        internal static bool IsLetterOrUnicodeCharacter(char CodeChar)
        {
            if (CodeChar == '\0')
            {
                return false;
            }

            if (CodeChar == '$')
            {
                return true;
            }

            if (CodeChar > 127)
            {
                return true;
            }

            return Char.IsLetter(CodeChar);
        }

        [DebuggerStepThrough]
        internal static bool IsQualifiedIdentifier(string CodeConstruct)
        {
            if (CodeConstruct.Length == 0)
            {
                return false;
            }

            // Only the first '@' is checked: it must be at position 0 or directly after a dot, so
            // 'a.@b' passes and 'a@b' fails.
            int VBAtSignPos;
            VBAtSignPos = CodeConstruct.IndexOf('@', 0);
            if (VBAtSignPos > 0)
            {
                if (CodeConstruct[VBAtSignPos - 1] != '.')
                {
                    return false;
                }
            }

            // The leading-digit test reads the untrimmed string, while the end-character test
            // below trims first, so a space inside the name still fails: 'a b' is rejected.
            if (Char.IsDigit(CodeConstruct[0]))
            {
                return false;
            }

            if (CodeConstruct.Trim().IndexOfAny(IdentifierEndChars) > -1)
            {
                return false;
            }

            return true;
        }

        [DebuggerStepThrough]
        internal static string ParseBackwardForQualifiedIdentifier(string InputString)
        {
            InputString = InputString.TrimEnd();
            if (InputString.Length == 0)
            {
                return "";
            }

            // Scans from the end for the run of identifier characters. A '@' ends the scan but is
            // kept; a dot or any other character ends it and is dropped. Examples: 'x = foo.bar'
            // gives 'bar', and 'call @int' gives '@int'.
            for (int CharNum = InputString.Length - 1; CharNum > -1; CharNum--)
            {
                if (InputString[CharNum] == '@')
                {
                    return InputString.Substring(CharNum);
                }
                else if (! (IsLetterOrUnicodeCharacter(InputString[CharNum]) || Char.IsDigit(InputString, CharNum) || InputString[CharNum] == '_'))
                {
                    return InputString.Substring(CharNum + 1);
                }
            }

            return InputString;
        }

        [DebuggerStepThrough]
        internal static string ParseBackwardForDottedQualifiedIdentifier(string InputString)
        {
            InputString = InputString.TrimEnd();
            if (InputString.Length == 0)
            {
                return "";
            }

            // Like the method above but keeps dots, so 'x = a.b' gives 'a.b'. A '@' ends the scan,
            // and is kept, only beyond index 1 and when it does not follow a dot; otherwise
            // scanning goes past it, so 'x = a.@b' gives 'a.@b'. At index 0, any non-identifier
            // character, '.' included, is dropped.
            for (int CharNum = InputString.Length - 1; CharNum > -1; CharNum--)
            {
                if (! (IsLetterOrUnicodeCharacter(InputString[CharNum]) || Char.IsDigit(InputString, CharNum)
                    || InputString[CharNum] == '_'))
                {
                    if (InputString[CharNum] == '@')
                    {
                        if (CharNum > 1)
                        {
                            if (InputString[CharNum - 1] != '.')
                            {
                                return InputString.Substring(CharNum);
                            }
                        }
                    }
                    else if ((CharNum <= 0) || (InputString[CharNum] != '.'))
                    {
                        return InputString.Substring(CharNum + 1);
                    }
                }
            }

            return InputString;
        }

        /// <summary>
        /// Both overloads return false for index 0 without reading the string; the second also
        /// reports the dot's position, or -1 when there is none.
        /// </summary>
        [DebuggerStepThrough]
        internal static bool IsDotBeforeCurrentIndex(string InputString, int CurrentIndex)
        {
            if ((CurrentIndex > 0) && (InputString[CurrentIndex - 1] == '.'))
            {
                return true;
            }

            return false;
        }

        [DebuggerStepThrough]
        internal static bool IsDotBeforeCurrentIndex(string InputString, int CurrentIndex, out int DotIndex)
        {
            if ((CurrentIndex > 0) && (InputString[CurrentIndex - 1] == '.'))
            {
                DotIndex = CurrentIndex - 1;
                return true;
            }

            DotIndex = -1;
            return false;
        }

        [DebuggerStepThrough]
        internal static string ParseForIdentifier(string InputString)
        {
            InputString = InputString.TrimStart();
            if (InputString.Length == 0)
            {
                return "";
            }

            // '@' passes as a first character, so '@class x' gives '@class'; 'foo.bar' gives 'foo'
            // because a dot ends the run.
            if (! IsIdentifierFirstChar(InputString[0]))
            {
                return "";
            }

            for (int CharNum = 1; CharNum < InputString.Length; CharNum++)
            {
                if (! (IsLetterOrUnicodeCharacter(InputString[CharNum]) || Char.IsDigit(InputString, CharNum)
                    || InputString[CharNum] == '_'))
                {
                    return InputString.Substring(0, CharNum);
                }
            }

            return InputString;
        }

        [DebuggerStepThrough]
        internal static string ParseForQualifiedIdentifier(string InputString)
        {
            InputString = InputString.TrimStart();
            if (InputString.Length == 0)
            {
                return "";
            }

            if (! IsIdentifierFirstChar(InputString[0]))
            {
                return "";
            }

            // Tracks whether the last character was a dot, so '@' is accepted only straight after
            // one: 'a.@b c' gives 'a.@b', while 'a@b' gives 'a'. Every dot continues the scan, so
            // a trailing dot stays, as in 'a.b. x' giving 'a.b.'.
            bool PreviousCharIsDot = false;

            for (int CharNum = 1; CharNum < InputString.Length; CharNum++)
            {
                if (! (IsLetterOrUnicodeCharacter(InputString[CharNum]) || Char.IsDigit(InputString, CharNum)
                    || InputString[CharNum] == '_'))
                {
                    // an @ sign directly after a dot is part of the identifier.
                    if ((PreviousCharIsDot) && (InputString[CharNum] == '@'))
                    {
                        PreviousCharIsDot = false;
                        continue;
                    }

                    if (InputString[CharNum] == '.')
                    {
                        PreviousCharIsDot = true;
                        continue;
                    }

                    return InputString.Substring(0, CharNum);
                }

                PreviousCharIsDot = false;
            }

            return InputString;
        }

        [DebuggerStepThrough]
        internal static string RemoveNonIdentifierCharacters(string InputString)
        {
            // Keeps only identifier characters, dropping dots and '@', so 'a.@b' becomes 'ab'; an
            // empty input yields an empty string.
            string OutputString = "";
            int Index;
            for (Index = 0; Index < InputString.Length; Index++)
            {
                if (IsLetterOrUnicodeCharacter(InputString[Index]) || Char.IsDigit(InputString[Index]) ||
                    (InputString[Index] == '_'))
                {
                    OutputString += InputString[Index];
                }
            }

            return OutputString;
        }
    }
}
