/*
 * Character and string tests used to pick identifiers out of C# source text.
 * IsLetterOrCSharpPunctuation is the base test: it accepts letters, '$' and any character above
 * 0x7F, and rejects '\0'. The start and part tests add '_', '@' and digits on top of it. The
 * Get...Identifier methods scan left or right from one end of the string until a character fails
 * those tests. The Namespace variants also let '.' and a '@' after '.' through, so dotted names
 * come back whole.
 */
using System;
using System.Diagnostics;

internal static partial class StringUtility
{
    /// <summary>
    /// Characters whose presence anywhere in the trimmed text makes IsIdentifier return false; '.'
    /// and '@' are not in the set.
    /// </summary>
    private static readonly char[] CSharpPunctuation = new[] { ' ', '{', '}', '[', ']', '(', ')', '=', ',', '/', '<', '>', '+', '*', '-', ';', ':', '"', '^', '~', '#', '%', '&', '|', '\'', '\\', '?' };

    [DebuggerStepThrough]
    internal static bool IsIdentifierStartCharacter(char ch)
    {
        if (IsLetterOrCSharpPunctuation(ch))
        {
            return true;
        }

        // An identifier can start with the underscore or with the '@' character.
        if (ch == '_')
        {
            return true;
        }
        if (ch == '@')
        {
            return true;
        }

        return false;
    }

    [DebuggerStepThrough]
    internal static bool IsIdentifierPartCharacter(char ch)
    {
        // Unlike the start test, digits pass here and '@' does not.
        return IsLetterOrCSharpPunctuation(ch) || Char.IsDigit(ch) || ch == '_';
    }

    [DebuggerStepThrough]
    internal static bool IsLetterOrCSharpPunctuation(char ch)
    {
        if (ch == '\0')
        {
            return false;
        }

        if (ch == '$')
        {
            return true;
        }

        // Every character above 0x7F is accepted, whether or not it is a letter.
        if (ch > 0x7F)
        {
            return true;
        }

        return Char.IsLetter(ch);
    }

    [DebuggerStepThrough]
    internal static bool IsIdentifier(string text)
    {
        if (text.Length == 0)
        {
            return false;
        }

        // The last '@' in the text must either be the first character or follow a '.', as in
        // "@class" or "this.@class"; "a@b" fails here.
        var firstIndexOfAt = text.LastIndexOf('@');
        if (firstIndexOfAt > 0 && text[firstIndexOfAt - 1] != '.')
        {
            return false;
        }

        // Only the first character is checked for a digit, so "1a" fails but "a1" passes. Spaces
        // at either end are trimmed before the punctuation check, while inner spaces fail it.
        if (Char.IsDigit(text[0]))
        {
            return false;
        }

        if (text.Trim().IndexOfAny(CSharpPunctuation) > -1)
        {
            return false;
        }

        return true;
    }

    [DebuggerStepThrough]
    internal static string GetLeftIdentifier(string identifier)
    {
        // Scans back from the end past identifier characters. A '@' ends the scan and is kept in
        // the result; any other non-identifier character is dropped. Examples: "foo(bar " gives
        // "bar", "x @y" gives "@y", and a string made only of identifier characters comes back
        // unchanged.
        identifier = identifier.TrimEnd();
        if (identifier.Length == 0)
        {
            return "";
        }

        for (var i = identifier.Length - 1; i > -1; i--)
        {
            if (identifier[i] == '@')
            {
                return identifier.Substring(i);
            }

            if (!IsLetterOrCSharpPunctuation(identifier[i]) && !Char.IsDigit(identifier, i) && identifier[i] != '_')
            {
                return identifier.Substring(i + 1);
            }
        }

        return identifier;
    }

    [DebuggerStepThrough]
    internal static string GetLeftNamespaceIdentifier(string identifier)
    {
        identifier = identifier.TrimEnd();
        if (identifier.Length == 0)
        {
            return "";
        }

        for (var i = identifier.Length - 1; i > -1; i--)
        {
            if (!IsLetterOrCSharpPunctuation(identifier[i]) && !Char.IsDigit(identifier, i) && identifier[i] != '_')
            {
                // A '@' that is not preceded by '.' starts the identifier.
                if (identifier[i] == '@')
                {
                    // A '@' at index 0 or 1, or one right after '.', does not end the scan, so
                    // "a.@b" is returned whole.
                    if (i > 1 && identifier[i - 1] != '.')
                    {
                        return identifier.Substring(i);
                    }
                }
                // A '.' after the first character is still part of the identifier.
                else if (i <= 0 || identifier[i] != '.')
                {
                    return identifier.Substring(i + 1);
                }
            }
        }

        return identifier;
    }

    [DebuggerStepThrough]
    internal static bool IsLeftIdentifierPreceded(string identifier, int index)
    {
        // Tells whether the identifier starting at index directly follows a '.'. The overload
        // below also reports the dot's position, or -1 when there is none.
        if (index > 0 && identifier[index - 1] == '.')
        {
            return true;
        }
        return false;
    }

    [DebuggerStepThrough]
    internal static bool IsLeftIdentifierPreceded(string identifier, int index, out int followingIndex)
    {
        if (index > 0 && identifier[index - 1] == '.')
        {
            followingIndex = index - 1;
            return true;
        }
        followingIndex = -1;
        return false;
    }

    [DebuggerStepThrough]
    internal static string GetRightIdentifier(string identifier)
    {
        // Leading whitespace is removed, and the result is empty unless the first character can
        // start an identifier. Otherwise the text is cut at the first character that cannot
        // continue one. Example: " count + 1" gives "count".
        identifier = identifier.TrimStart();
        if (identifier.Length == 0)
        {
            return "";
        }
        if (!IsIdentifierStartCharacter(identifier[0]))
        {
            return "";
        }
        for (var i = 1; i < identifier.Length; i++)
        {
            if (!IsLetterOrCSharpPunctuation(identifier[i]) && !Char.IsDigit(identifier, i) && identifier[i] != '_')
            {
                return identifier.Substring(0, i);
            }
        }
        return identifier;
    }

    [DebuggerStepThrough]
    internal static string GetRightNamespaceIdentifier(string identifier)
    {
        identifier = identifier.TrimStart();
        if (identifier.Length == 0)
        {
            return "";
        }
        if (!IsIdentifierStartCharacter(identifier[0]))
        {
            return "";
        }
        // Tracks whether the previous character was '.', so that a '@' is kept only directly after
        // a dot. Example: "this.@var)" gives "this.@var", and "a.b(c)" gives "a.b".
        var wasLastCharacterDot = false;
        for (var i = 1; i < identifier.Length; i++)
        {
            if (!IsLetterOrCSharpPunctuation(identifier[i]) && !Char.IsDigit(identifier, i) && identifier[i] != '_')
            {
                // A '@' directly following a '.' is still part of the identifier (for example "this.@var").
                if (!wasLastCharacterDot || identifier[i] != '@')
                {
                    // A '.' is still part of the identifier.
                    if (identifier[i] == '.')
                    {
                        wasLastCharacterDot = true;
                        continue;
                    }

                    return identifier.Substring(0, i);
                }
            }
            wasLastCharacterDot = false;
        }
        return identifier;
    }

    [DebuggerStepThrough]
    internal static string GetFormattedIdentifierCharacters(string text)
    {
        // Keeps, in order, only the characters that IsIdentifierPartCharacter would accept. For
        // example, "a-b 1" gives "ab1", and an empty input gives "".
        var formattedIdentifier = "";

        for (var i = 0; i < text.Length; i++)
        {
            if (IsLetterOrCSharpPunctuation(text[i]) || Char.IsDigit(text[i]) || text[i] == '_')
            {
                formattedIdentifier += text[i];
            }
        }

        return formattedIdentifier;
    }
}
