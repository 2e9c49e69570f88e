using System;
using System.Collections.Generic;

/// <summary>
/// Static text helpers over plain strings. Searches return -1 or "" when nothing is found. Word
/// boundaries use Separators, and several methods read TargetLanguage and LicenseState each time they
/// run.
/// </summary>
static class Utilities {

    #region Constants
    internal const char LineFeed = '\n';
    internal const char CarriageReturn = '\r';
    internal const string Tab = "\t";
    internal const string Quote = "\"";

    internal static readonly string NewLine;
    static string Separators;
    const string Operators = "+-*/%^<>=!";
    /// <summary>
    /// Same as Operators plus '&amp;' and '|'. SkipOperator uses it when logical and comparison
    /// operators may continue an object.
    /// </summary>
    const string LogicalOperators = "+-*/%^&|><=!";
    #endregion

    #region Private Fields

    static string _context;

    #endregion

    /// <summary>
    /// Runs once, when Utilities is first used. Separators is chosen from
    /// TargetLanguage.SourceCodeType at that moment and is not recomputed if the code type changes
    /// later.
    /// </summary>
    static Utilities() {
        _context = "";

        // Always CR followed by LF, whatever the text itself uses.
        NewLine = '\r'.ToString() + '\n'.ToString();
        if (TargetLanguage.SourceCodeType == CodeType.CSharpCode) {
            // For C# code '!', '&' and '%' are not separators. A word touching them, as in "!x",
            // is then not at a word boundary.
            Separators = LineFeed.ToString() + CarriageReturn + Tab + " {}[]().=,/<>+*-;:\"~^|?'";
        } else {
            Separators = LineFeed.ToString() + CarriageReturn + Tab + " {}[]().=,/<>+*-;:\"!~^&|%?'";
        }
    }

    #region Properties

    internal static string Context {
        get {
            return _context;
        }
        set {
            _context = value;
        }
    }

    #endregion

    #region Public Methods

    #region String Methods

    /// <summary>
    /// Splits the text passed into its lines.
    /// </summary>
    internal static string[] SplitLines(string text) {
        // Any LF means the text is split on LF only, so CR LF text keeps a CR at the end of each
        // line: "a\r\nb" gives "a\r" and "b".
        if (text.IndexOf(LineFeed) > -1) {
            return text.Split(LineFeed);
        }
        return text.Split(CarriageReturn);
    }

    /// <summary>
    /// Lengths must match. Only letters may differ, and only by case. Other chars must be equal.
    /// </summary>
    internal static bool EqualsIgnoreCase(string text, string value) {
        if (text.Length != value.Length) {
            return false;
        }

        for (int i = 0; i < text.Length; i++) {
            if (text[i] != value[i]) {
                // If the current character of the passed value isn't equal
                // to the current character of the current string and it isn't
                // the same letter of a different case it is not equal
                if (char.IsLetter(text[i])) {
                    if (char.IsUpper(text[i])) {
                        if (char.ToLower(text[i]) != value[i]) {
                            return false;
                        }
                    } else {
                        if (char.ToUpper(text[i]) != value[i]) {
                            return false;
                        }
                    }
                } else {
                    return false;
                }
            }
        }
        return true;
    }

    /// <summary>
    /// Returns true if the string passed starts with the string specified ignoring case
    /// </summary>
    internal static bool StartsWithWord(string text, string value) {
        // After the prefix matches, the char after it must be a separator or the end of text.
        // "Order By" starts with the word "Order", but "OrderBy" does not.
        if (text.Length < value.Length) {
            return false;
        }

        for (int i = 0; i < value.Length; i++) {
            if (text[i] != value[i]) {
                // If the current character of the passed value isn't equal
                // to the current character of the current string and it isn't
                // the same letter of a different case it is not equal
                if (char.IsLetter(text[i])) {
                    if (char.IsUpper(text[i])) {
                        if (char.ToLower(text[i]) != value[i]) {
                            return false;
                        }
                    } else {
                        if (char.ToUpper(text[i]) != value[i]) {
                            return false;
                        }
                    }
                } else {
                    return false;
                }
            }
        }
        return IsWordBoundary(text, value, 0);
    }

    internal static bool StartsWithWord(string text, string value, bool ignoreBoundary, bool matchCase) {
        if (text.Length < value.Length) {
            return false;
        }

        if (matchCase) {
            for (int i = 0; i < value.Length; i++) {
                if (text[i] != value[i]) {
                    return false;
                }
            }
        } else {
            for (int i = 0; i < value.Length; i++) {
                if (text[i] != value[i]) {
                    // If the current character of the passed value isn't equal
                    // to the current character of the current string and it isn't
                    // the same letter of a different case it is not equal
                    if (char.IsLetter(text[i])) {
                        if (char.IsUpper(text[i])) {
                            if (char.ToLower(text[i]) != value[i]) {
                                return false;
                            }
                        } else {
                            if (char.ToUpper(text[i]) != value[i]) {
                                return false;
                            }
                        }
                    } else {
                        return false;
                    }
                }
            }
        }
        // With ignoreBoundary, a plain prefix match is enough.
        if (ignoreBoundary) {
            return true;
        }
        return IsWordBoundary(text, value, 0);
    }

    /// <summary>
    /// Returns true if the string passed ends with the string specified ignoring case
    /// </summary>
    internal static bool EndsWithWord(string text, string value) {
        // index is where value would begin. Text shorter than value gives false. The char before
        // index must be a separator, so "x.Count" ends with the word "Count".
        int index = text.Length - value.Length;

        if (index < 0) {
            return false;
        }

        for (int i = 0; i < value.Length; i++) {
            if (value[i] != text[index + i]) {
                // If the current character of the passed value isn't equal
                // to the current character of the current string and it isn't
                // the same letter of a different case it is not equal
                if (char.IsLetter(value[i])) {
                    if (char.IsUpper(value[i])) {
                        if (char.ToLower(value[i]) != text[index + i]) {
                            return false;
                        }
                    } else {
                        if (char.ToUpper(value[i]) != text[index + i]) {
                            return false;
                        }
                    }
                } else {
                    return false;
                }
            }
        }
        return IsWordBoundary(text, value, index);
    }

    internal static bool EndsWithWord(string text, string value, bool ignoreBoundary, bool matchCase) {
        int index = text.Length - value.Length;
        if (index < 0) {
            return false;
        }

        if (matchCase) {
            for (int i = 0; i < value.Length; i++) {
                if (value[i] != text[index + i]) {
                    return false;
                }
            }
        } else {
            for (int i = 0; i < value.Length; i++) {
                if (value[i] != text[index + i]) {
                    // If the current character of the passed value isn't equal
                    // to the current character of the current string and it isn't
                    // the same letter of a different case it is not equal
                    if (char.IsLetter(value[i])) {
                        if (char.IsUpper(value[i])) {
                            if (char.ToLower(value[i]) != text[index + i]) {
                                return false;
                            }
                        } else {
                            if (char.ToUpper(value[i]) != text[index + i]) {
                                return false;
                            }
                        }
                    } else {
                        return false;
                    }
                }
            }
        }
        if (ignoreBoundary) {
            return true;
        }
        return IsWordBoundary(text, value, index);
    }

    internal static string GetIndent(string text) {
        int temp = text.Length - text.TrimStart().Length;
        if (temp == 0) {
            return "";
        }
        return text.Substring(0, temp);
    }

    /// <summary>
    /// Removes non-numeric characters from the beginning of the passed
    /// value including E or e followed by anything and returns it.
    /// </summary>
    internal static string GetTrailingNumber(string text) {
        // Walks back from the end and returns the number at the end of text. An E or e directly
        // before a digit or sign is taken as an exponent, and both chars are stepped over.
        // Example: "x = 1.5E-3" gives "1.5E-3".
        bool _inExponent = false;
        for (int i = text.Length - 1; i > -1; i--) {
            //the x.e-3 type of format that vb6 allowed as number
            if (_inExponent && i > 0 && text[i - 1] == 'E') {
                if (text[i] == '+' || text[i] == '-') {
                    i--;
                    continue;
                }
            }
            // Make sure that the E is an exponent and it isn't used in some other
            // context
            if (!_inExponent && i > 0) {
                // The matching char and the E are both skipped: the i-- here plus the loop's own
                // i--.
                if (text[i - 1] == 'E' || text[i - 1] == 'e') {
                    if (char.IsDigit(text[i]) || text[i] == '+' || text[i] == '-') {
                        i--;
                        continue;
                    }
                }
            }
            if (!char.IsDigit(text[i]) && text[i] != '.' && text[i] != '-') {
                // If this is the first character of a negative number don't remove the -
                if (i == 0 || text.Substring(i - 1, 2) != "- ") {
                    // text ends in a non-numeric char, so there is no trailing number.
                    if (i == (text.Length - 1)) {
                        return "";
                    }
                    return text.Substring(i + 1);
                }
            }
        }
        // Every char was numeric, so the whole text is the number.
        return text;
    }

    internal static bool IsCharLiteral(string text) {
        if (text.Length == 0) {
            return false;
        }

        // Only a one-char literal like 'a' or a two-char escape like '\n' qualifies. Longer
        // escapes return false.
        if (text.Length == 3 || (text.Length == 4 && text[1] == '\\')) {
            if (text[0] == '\'' && text[text.Length - 1] == '\'') {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Returns true if the string passed is a valid char value. This is a char enclosed
    /// in quotes plus a c or C.
    /// </summary>
    internal static bool IsVbCharLiteral(string text) {
        text = text.Trim();

        if (text.Length == 0) {
            return false;
        }

        // Four chars: a quote, one non-quote char, a quote, then c or C.
        if (text.Length == 4) {
            if (text[text.Length - 1] == 'c' || text[text.Length - 1] == 'C') {
                if (IsStringLiteral(text.Substring(0, 3))) {
                    return true;
                }
            }
        }

        return false;
    }

    /// <summary>
    /// Returns true if the string passed is a valid Null/null or nothing/Nothing value.
    /// </summary>
    internal static bool IsNullLiteral(string text) {
        bool _equalsIgnored = false;
        if (_equalsIgnored) {
            if (EqualsIgnoreCase(text, Keywords.Null)) {
                return true;
            }
            if (EqualsIgnoreCase(text, Keywords.Nothing)) {
                return true;
            }
            return false;
        } else {
            // This comparison is exact and case-sensitive.
            if (text == Keywords.Null) {
                return true;
            }
            if (text == Keywords.Nothing) {
                return true;
            }
            return false;
        }
    }

    /// <summary>
    /// Returns true if the string passed is a valid string value. This is any
    /// string enclosed in quotes with no quotes inside.
    /// </summary>
    internal static bool IsStringLiteral(string text) {
        // A lone quote or "" counts. Any inner quote, even an escaped one, makes it false.
        if (text.StartsWith("\"", StringComparison.Ordinal) && text.EndsWith("\"", StringComparison.Ordinal)) {
            if (text.Length > 2) {
                if (text.Substring(1, text.Length - 2).IndexOf('"') == -1) {
                    return true;
                }
            } else {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Returns true if the whole string is enclosed in one set of parentheses
    /// </summary>
    internal static bool IsEnclosedInParens(string text) {
        // The first '(' must close on the last char after trimming. "(a)+(b)" is false and
        // "(a+(b))" is true.
        if (text.Trim().Length > 0 && text.TrimStart()[0] == '(' &&
            FindClosingGrouping(text.Trim(), 0, GroupingType.Round) == (text.Trim().Length - 1)) {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Removes the character passed to the end of the string. If character is not
    /// found at the end of the string nothing is done.
    /// </summary>
    internal static void RemoveTrailingChar(ref string text, char value) {
        // At most one trailing char is removed.
        if (text.EndsWith(value.ToString(), StringComparison.Ordinal)) {
            text = text.Substring(0, text.Length - 1);
        }
    }

    /// <summary>
    /// Returns the separator string that may exist after the object/type name
    /// </summary>
    internal static void GetSeparator(string text, int start, out string separator, out int index) {
        //First look for a . because that is most likely to be there
        index = IndexOfOutside(text, '.', start, true);
        // index is the first dot at or after start that is outside literals, or -1 when there is
        // none.
        if (index > -1) {
            //not likely for spaces so just look for the dot
            separator = ".";
        } else {
            separator = "";
        }
    }



    /// <summary>
    /// Capitalizes the beginning of every word in the string passed.
    /// </summary>
    internal static string CapitalizeWords(string text) {
        // Only a space starts a new word. "foo bar-baz" gives "Foo Bar-baz".
        bool _capNext = false;
        for (int pos = 0; pos < text.Length; pos++) {
            if (pos == 0 || _capNext) {
                text = text.Remove(pos, 1).Insert(pos, text[pos].ToString().ToUpper());
            }
            if (text[pos] == ' ') {
                _capNext = true;
            } else {
                _capNext = false;
            }
        }
        return text;
    }

    /// <summary>
    /// Returns truef if there is a '.' in front of the position passed
    /// </summary>
    internal static bool IsPrecededByDot(string text, int pos) {
        // Only the char directly before pos counts. Whitespace is not skipped.
        if (pos > 0 && text[pos - 1] == '.') {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Returns truef if there is a '.' in front of the position passed
    /// </summary>
    internal static bool IsPrecededByDot(string text, int pos, out int dotPos) {
        if (pos > 0 && text[pos - 1] == '.') {
            dotPos = pos - 1;
            return true;
        }
        dotPos = -1;
        return false;
    }

    internal static bool ContainsCharNotIn(string text, string allowed) {
        for (int i = 0; i < text.Length; i++) {
            if (allowed.IndexOf(text[i]) == -1) {
                return true;
            }
        }
        return false;
    }

    internal static string KeepChars(string text, string allowed) {
        string retval = text;
        // Walking backwards keeps the indexes not yet visited valid after each Remove.
        for (int i = retval.Length - 1; i > -1; i--) {
            if (allowed.IndexOf(retval[i]) == -1) {
                retval = retval.Remove(i, 1);
            }
        }
        return retval;
    }

    /// <summary>
    /// Every other char is dropped, so "a.b_c" gives "ab_c".
    /// </summary>
    internal static string GetIdentifierChars(string text) {
        string retval = "";
        for (int i = 0; i < text.Length; i++) {
            if (char.IsLetterOrDigit(text[i]) || text[i] == '_') {
                retval += text[i];
            }
        }
        return retval;
    }

    /// <summary>
    /// Returns an object or type name starting from the character preceding
    /// the position specified and going backwards to the first occurance
    /// of charactres that are valid for an object or type name. We have to
    /// handle optional whitespace between names and dots when searching
    /// because some code will have that.
    /// </summary>
    internal static string GetPrecedingObject(string text, int pos, bool includeKeywords) {
        // Walks backwards from pos and returns text.Substring(_end, pos - _end): the object or
        // type name that ends just before pos, including any whitespace between it and pos. pos
        // may equal text.Length. It returns "" when pos is 0, when the walk fails, or when the
        // nearest non-whitespace char before pos is not ) ] " _ > a letter or a digit. Example:
        // "a.b.Foo" with pos 3 gives "a.b".
        if (pos == 0) {
            return "";
        }

        bool _tryingFromDot = false;
        //get the character that is leading us to this separator
        char _position = PreviousNonWhiteSpace(text, pos - 1);
        switch (_position) {
            case ')':
            case ']':
            case '"':
            case '_':
            case '>':
                break;
            default:
                if (!char.IsDigit(_position) && !char.IsLetter(_position)) {
                    return "";
                }
                break;
        }

        bool _addSpace = false;
        // _last always holds the index of the char most recently found. LastIndexOf(_position,
        // _last - 1) gets the exact index of the char that PreviousNonWhiteSpace returned, because
        // only whitespace lies between the two.
        int _last = pos;
        int _end = -1;
        char _charBeforeSpace = '\0';
        while (true) {
            _last = text.LastIndexOf(_position, _last - 1);
            if (_position == ')') {
                // A call or cast group is taken whole, so "Foo(x)" comes back complete. An
                // unbalanced ')' makes the whole result "".
                _last = FindOpeningGrouping(text, _last, GroupingType.Round);
                if (_last == -1) {
                    return "";
                }
                _charBeforeSpace = '(';
            } else if (_position == ']') {
                // Chained indexers such as "a[1][2]" are taken together. They must touch, because
                // SkipGroupingsBackward does not skip whitespace between groups.
                _last = SkipGroupingsBackward(text, _last, GroupingType.Square);
                if (_last == -1) {
                    return "";
                }
                _charBeforeSpace = '[';
            } else if (_position == '.') {
                _charBeforeSpace = _position;
            } else if (_tryingFromDot && _position == ':') {
                // A C++ class::subname in a cast
                if (_last - 1 > -1 && text[_last - 1] == ':') {
                    _charBeforeSpace = ':';
                    _last--;
                } else {
                    _end = _last + 1;
                    break;
                }
            } else if (_position == '>') {
                if (_tryingFromDot && _last - 1 > -1 && text[_last - 1] == '-') {
                    _charBeforeSpace = '-';
                    _last--;
                } else {
                    int temp = 0;
                    // A '>' that closes generic arguments pulls them in, so "List<int>" stays
                    // whole. If no generic start matches, the '>' is treated as an operator and
                    // the name starts right after it.
                    if ((temp = FindGenericStart(text, _last)) > -1) {
                        _last = temp;
                        _charBeforeSpace = '<';
                    } else {
                        _end = _last + 1;
                        break;
                    }
                }
            } else if (char.IsLetter(_position) || _position == '_' || char.IsDigit(_position)) {
                // GetTrailingName trims its input, and _last sits on the name's last char.
                // Subtracting temp.Length - 1 below moves _last onto the name's first char.
                string temp = GetTrailingName(text.Substring(0, _last + 1));
                //You might have a floating point number with no digit before the dot
                if (char.IsDigit(_position) && temp.Length > 0 && char.IsDigit(temp[0])) {
                    // This will always return a number if it returns a
                    // number at all
                    temp = GetTrailingNumber(text.Substring(0, _last + 1));
                } else {
                    // If this might be a 'from' in a LINQ statement then don't
                    // include the from in the name
                    if (!includeKeywords && TargetLanguage.KeywordCheck(temp) && temp != Keywords.This && temp != Keywords.Base && !JavaHelperFunctions.IsPrimitiveType(temp) && _charBeforeSpace != '.' && _charBeforeSpace != '\0' && _charBeforeSpace != '[') {
                        if (_tryingFromDot && (_charBeforeSpace == ':' || _charBeforeSpace == '-')) {
                            //skip this because it is part of a class:: or obj->
                        } else {
                            // _last is the keyword's last char, +1 is the single space after it,
                            // and +2 is the first char already collected. The keyword is left out.
                            // Example: "return (x)" with pos 10 gives "(x)" when return is a
                            // keyword for TargetLanguage.
                            _end = _last + 2;
                            break;
                        }
                    }
                }
                _last -= temp.Length - 1;

                _addSpace = true;
                // _charBeforeSpace keeps the first char of the part collected so far. The keyword
                // test above uses it to see what follows a keyword.
                _charBeforeSpace = text[_last];

                if (temp.StartsWith(".", StringComparison.Ordinal)) {
                    _addSpace = false;
                }
            } else if (_position == '"') {
                // A string literal ends the walk at its opening quote, so text before a literal is
                // never joined to it.
                string temp = GetTrailingString(text.Substring(0, _last + 1));
                _last -= temp.Length - 1;
                _end = _last;
                break;
            } else {
                // if we didn't find one of the valid characters in an object name yet
                // so just assume this is the start of the name
                _end = _last + 1;
                // Any other char ends the name, which starts after that char and after one
                // following space. Example: "y = (a)" with pos 7 gives "(a)".
                if (text[_end] != ' ') {
                    break;
                }
                _end++;
                break;
            }

            if (_last == 0) {
                _end = _last;
                break;
            }

            _position = PreviousNonWhiteSpace(text, _last - 1);
            // PreviousNonWhiteSpace returns '\0' when only whitespace is left before _last.
            if (_position == 0) {
                _end = _last;
                break;
            }
            // After a name, a letter or _ before it (across whitespace) is a separate word, so
            // "int x" gives "x". The one exception is a preceding "new" plus exactly one space.
            // With Keywords.New of "new", "x = new Foo" gives "new Foo" (_end = 8 - 1 - 3 = 4).
            if (_addSpace) {
                if (char.IsLetter(_position) || _position == '_') {
                    //A preceding new keyword stays part of the name
                    if (_position == 'w' &&
                        text.Substring(0, _last).EndsWith(Keywords.New + " ", StringComparison.Ordinal)) {
                        _end = _last - 1 - Keywords.New.Length;
                        break;
                    }
                    _end = _last;
                    break;

                } else if (_position == ')') {
                    // In VB source, a name that follows the parameter list of a Function or Sub
                    // declaration is not joined to that list.
                    if (TargetLanguage.TargetCodeType == CodeLanguage.VBCode &&
                        TargetLanguage.SourceCodeType != CodeType.JavaCode) {
                        int close = text.LastIndexOf(')', _last - 1);
                        if (close > -1) {
                            int open = FindOpeningGrouping(text, close, GroupingType.Round);
                            if (open > -1 &&
                                (text.Substring(0, open).TrimEnd().EndsWith("Function", StringComparison.Ordinal) ||
                                 text.Substring(0, open).TrimEnd().EndsWith("Sub", StringComparison.Ordinal))) {
                                _end = _last;
                                break;
                            }
                        }
                    }
                } else if (_position == ']' ||
                           _position == '}') {
                    // A ']' or '}' followed by whitespace and then a name ends the object at the
                    // name.
                    _end = _last;
                    break;
                }
                _addSpace = false;
            }
        }
        // If _end is -1 something went wrong and we didn't find a name
        // so just return ""
        if (_end > -1) {
            return text.Substring(_end, pos - _end);
        }
        return "";
    }

    /// <summary>
    /// Returns the object that starts after pos, from pos + 1 through end, including any whitespace
    /// before it. pos may be -1 to start at text[0]. It returns "" when pos is the last char, when
    /// the next non-whitespace char cannot start an object, or when a group is unbalanced.
    /// </summary>
    internal static string GetFollowingObject(string text, int pos, bool allowGenerics, bool allowComparison) {
        if (pos == (text.Length - 1)) {
            return "";
        }

        bool _commaValid = false;
        bool _subscript = false;

        // When the char at pos is '=', '<' or '>', arithmetic operators after a name extend the
        // object. With pos 0, "= a + b" gives " a + b", but "=a b" gives "a".
        bool _afterOperator = pos > -1 && (text[pos] == '=' || text[pos] == '<' || text[pos] == '>');

        //look at the next character to see the start of the next object
        char position = NextNonWhiteSpace(text, pos + 1);

        // If the next character is a & in vb.net and is followed by a
        // H then this is a hex value ending in &
        bool _sent = false;
        if (_commaValid && position == '&' && pos + 1 < text.Length - 1) {
            int k = text.IndexOf('&', pos + 1);
            if (char.ToUpper(text[k + 1]) == 'H') {
                _sent = true;
            }
        }

        if (position == '(' ||
            char.IsDigit(position) ||
            position == '-' ||
            position == '"' ||
            position == '\'' ||
            char.IsLetter(position) ||
            position == '@' ||
            position == '_' ||
            _sent) {
            bool _addSpace = false;

            int last = pos;
            int end = -1;
            char charBeforeSpace = '\0';
            bool _tryingVBFrom = false;
            while (true) {
                bool _tempTryingVBFrom = false;
                // IndexOf gets the exact index of the char that NextNonWhiteSpace returned; only
                // whitespace lies between.
                last = text.IndexOf(position, last + 1);
                if (position == '(') {
                    //might be a vb.net (Of string, Int) in a parameter
                    if (_commaValid && text.Substring(last).StartsWith("(Of ", StringComparison.Ordinal)) {
                        _tryingVBFrom = true;
                        _tempTryingVBFrom = true;
                    }
                    last = FindClosingGrouping(text, last, GroupingType.Round);
                    if (last == -1) {
                        return "";
                    }
                    charBeforeSpace = ')';
                    // An operator after a closed group joins what follows it to the object, as
                    // allowed by _afterOperator and allowComparison.
                    if (SkipOperator(text, _afterOperator, allowComparison, ref last)) {
                        charBeforeSpace = text[last];
                    }
                } else if (position == '[') {
                    last = SkipGroupingsForward(text, last, GroupingType.Square);
                    if (last == -1) {
                        return "";
                    }
                    charBeforeSpace = ']';
                    if (SkipOperator(text, _afterOperator, allowComparison, ref last)) {
                        charBeforeSpace = text[last];
                    }
                } else {
                    int genericEnd = -1;
                    // Generic arguments are only taken with allowGenerics. Otherwise '<' falls
                    // through to the last branch and ends the object as a comparison.
                    if (allowGenerics && position == '<') {
                        genericEnd = FindGenericEnd(text, last);
                    }
                    if (genericEnd > -1) {
                        last = genericEnd;
                        charBeforeSpace = '>';
                    } else if (position == '.') {
                        charBeforeSpace = position;
                    } else if (position == '-' && charBeforeSpace == '\0') {
                        charBeforeSpace = position;
                    } else if (char.IsLetter(position) || position == '_' || (position == '@' && charBeforeSpace == '\0')) {
                        // A leading ref or new keyword plus one space is kept in the object. last
                        // moves to the first char of the name after it ("new Foo": 0 + 1 + 3 = 4).
                        if (text.Substring(last).StartsWith(Keywords.Ref + " ", StringComparison.Ordinal)) {
                            last += 1 + Keywords.Ref.Length;
                        } else if (text.Substring(last).StartsWith(Keywords.New + " ", StringComparison.Ordinal)) {
                            last += 1 + Keywords.New.Length;
                        } else if (_commaValid && IndexOfIgnoreCase(text.Substring(last), "AddressOf ", 0) == 0) {
                            last += 1 + "AddressOf".Length;
                        } else if (charBeforeSpace == ']' ||
                                   (allowGenerics && charBeforeSpace == '>') ||
                                   (_tryingVBFrom && charBeforeSpace == ')')) {
                            // A name right after ']', a generic '>', or a (Of ...) group is a new
                            // word. end drops the one space before it, so "x[0] y" with pos -1
                            // gives "x[0]".
                            end = last - 1;
                            if (text[end] != ' ') {
                                break;
                            }
                            end--;
                            break;
                        }

                        //Otherwise start figuring out what the next name is
                        string temp = GetQualifiedName(text.Substring(last));
                        // After a ')', which may be a cast or a grouped expression, a keyword
                        // other than TypeOf, This or Base ends the object.
                        if (charBeforeSpace == ')') {
                            if (TargetLanguage.KeywordCheck(temp) && temp != Keywords.TypeOf && temp != Keywords.This && temp != Keywords.Base) {
                                end = last - 1;
                                if (text[end] != ' ') {
                                    break;
                                }
                                end--;
                                break;
                            }
                            if (LicenseState.IsCSharpCPlusPair &&
                                TargetLanguage.SecondaryKeywordCheck != null &&
                                TargetLanguage.TertiaryKeywordCheck != null) {
                                // Inside a query, meaning "from" occurs before last, query
                                // keywords and clauses are not taken as names. "Order" counts only
                                // when "Order By" follows as a word.
                                int from = IndexOfMember(text, "from", 0, false, false);
                                if (from > -1 && from < last) {
                                    if ((EqualsIgnoreCase(temp, "Order") && StartsWithWord(text.Substring(last).TrimStart(), "Order By")) ||
                                        TargetLanguage.SecondaryKeywordCheck(temp) ||
                                        TargetLanguage.TertiaryKeywordCheck(temp)) {
                                        end = last - 1;
                                        if (text[end] != ' ') {
                                            break;
                                        }
                                        end--;
                                        break;
                                    }
                                }
                            }
                        }
                        // last moves onto the name's last char. With no operator after it,
                        // _addSpace makes a following space-separated word end the object.
                        last = last + temp.Length - 1;
                        if (!SkipOperator(text, _afterOperator, allowComparison, ref last)) {
                            _addSpace = true;
                            charBeforeSpace = text[last];
                        }
                    } else if (position == '0' && last < text.Length - 1 && char.ToUpper(text[last + 1]) == 'X') {
                        //A C# Hex value
                        if (charBeforeSpace == ')' ||
                            charBeforeSpace == ']') {
                            end = last - 1;
                            if (text[end] != ' ') {
                                break;
                            }
                            end--;
                            break;
                        } else {
                            last += GetHexLength(text.Substring(last)) - 1;
                            end = last;
                            break;
                        }
                    } else if (_sent) {
                        //A vb.net hex value
                        if (charBeforeSpace == ')' ||
                            charBeforeSpace == ']') {
                            end = last - 1;
                            if (text[end] != ' ') {
                                break;
                            }
                            end--;
                            break;
                        } else {
                            last += GetVbHexLength(text.Substring(last)) - 1;
                            end = last;
                            break;
                        }
                    } else if (char.IsDigit(position) || (charBeforeSpace == '\0' && position == '-' && char.IsDigit(NextNonWhiteSpace(text, last + 1)))) {
                        last += GetLeadingNumber(text.Substring(last)).Length - 1;
                        if (!SkipOperator(text, _afterOperator, allowComparison, ref last)) {
                            end = last;
                            break;
                        }
                    } else if (position == '"') {
                        last += GetLeadingString(text.Substring(last)).Length - 1;
                        bool _addColon = false;
                        if (last + 1 < text.Length) {
                            if (_commaValid &&
                                char.ToUpper(text[last + 1]) == 'C') {
                                last++;
                            }
                            if (last + 1 < text.Length) {
                                // A literal followed directly by '.' keeps going as member access,
                                // so "\"abc\".Length" is taken whole.
                                if (text[last + 1] == '.') {
                                    _addColon = true;
                                } else {
                                    _addColon = SkipOperator(text, _afterOperator, allowComparison, ref last);
                                }
                            }
                        }
                        if (!_addColon) {
                            end = last;
                            break;
                        }
                    } else if (position == '\'') {
                        //See if it has the new C# unicode notation for a char \u8765
                        int checkLast = FindCharEnd(text, last);
                        bool _charEndFound;
                        if (checkLast > -1) {
                            _charEndFound = true;
                            last = checkLast;
                        } else {
                            _charEndFound = false;
                        }

                        // A char literal ends the object unless a '.' follows it directly. If no
                        // closing quote is found, the loop carries on.
                        if (_charEndFound && (last + 1 >= text.Length ||
                            text[last + 1] != '.')) {
                            end = last;
                            break;
                        }
                    } else if (_subscript && position == ':') {
                        if (last + 1 < text.Length &&
                            text[last + 1] == ':') {
                            charBeforeSpace = ':';
                            last++;
                        } else {
                            end = last - 1;
                            break;
                        }
                    } else if (_subscript && position == '-') {
                        if (last + 1 < text.Length &&
                            text[last + 1] == '>') {
                            charBeforeSpace = '>';
                            last++;
                        } else {
                            end = last - 1;
                            break;
                        }
                    } else if (allowComparison && position == '=') {
                        //Check for cases lik x[y] = 4 or x?null:"";
                        char next = NextNonWhiteSpace(text, last + 1);
                        // With allowComparison, an operator char after '=' is jumped to so the
                        // comparison continues.
                        if (LogicalOperators.IndexOf(next) > -1) {
                            int index = text.IndexOf(next, last + 1);
                            last = index;
                        }
                    } else {
                        //If we found a space or some other kind of invalid character
                        //we are at the end of the object
                        end = last - 1;
                        // Any other char ends the object before it, and one space before that char
                        // is dropped too.
                        if (text[end] != ' ') {
                            break;
                        } else {
                            end--;
                            break;
                        }
                    }
                }
                // Only the name right after a (Of ...) group belongs to it
                if (!_tempTryingVBFrom) {
                    _tryingVBFrom = false;
                }

                if (last == text.Length - 1) {
                    end = last;
                    break;
                }
                // Otherwise we are still parsing the object, find the next position
                position = NextNonWhiteSpace(text, last + 1);
                if (position == 0) {
                    end = last;
                    break;
                }
                // _addSpace is set only after a name that no operator follows. Whitespace then a
                // letter or _ starts a new word and ends the object.
                if (_addSpace) {
                    //C# casts like (string)
                    if (char.IsLetter(position) || position == '_') {
                        end = last;
                        break;
                    }
                    _addSpace = false;
                }
            }
            if (end > -1) {
                // The result starts right after pos, so whitespace before the object is included.
                return text.Substring(pos + 1, end - pos);
            }
        }
        return "";
    }

    /// <summary>
    /// Moves pos onto the next operator char, across whitespace, and returns true. followOperators
    /// uses Operators. followLogicalOperators also accepts '&amp;' and '|'. Returns false at the
    /// end of text. Example: "a + b" with pos 0 moves pos to 2.
    /// </summary>
    private static bool SkipOperator(string text, bool followOperators, bool followLogicalOperators, ref int pos) {
        if (pos + 1 < text.Length) {
            if (followOperators) {
                //Look at the next character to see if there is an object
                //operator like + - * /
                char next = NextNonWhiteSpace(text, pos + 1);
                if (Operators.IndexOf(next) > -1) {
                    int index = text.IndexOf(next, pos + 1);
                    pos = index;
                    return true;
                }
            }
            if (followLogicalOperators) {
                //Look at the next character to see if there is an object
                //operator like + - * /
                char next = NextNonWhiteSpace(text, pos + 1);
                if (LogicalOperators.IndexOf(next) > -1) {
                    int index = text.IndexOf(next, pos + 1);
                    pos = index;
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Returns the length of the hex number with 0x
    /// </summary>
    internal static int GetHexDigitCount(string text, int start) {
        // Counting starts at start + 1 and stops at the first char not in CharacterSets.HexDigits.
        for (int i = start + 1; i < text.Length; i++) {
            if (CharacterSets.HexDigits.IndexOf(text[i]) == -1) {
                return i - start - 1;
            }
        }
        return text.Length - start - 2;
    }

    /// <summary>
    /// True when a hex literal has 8 digits with a first digit of 8 to F, so its high bit is set in
    /// 32 bits. "&amp;H" or "0x" plus 8 digits is length 10. "&amp;H80000000&amp;" has length 11,
    /// so it is not counted.
    /// </summary>
    internal static bool IsNegativeHex(string text, int pos) {
        //Make sure that if this is a case where &h-41940034 is found
        //that we don't treat the & as part of a hex number -4193004 but
        //as a negation operator (-) followed by a number string
        if (pos + 2 < text.Length) {
            switch (text[pos + 2].ToString().ToUpper()) {
                case "8":
                case "9":
                case "A":
                case "B":
                case "C":
                case "D":
                case "E":
                case "F":
                    int length;
                    if (TargetLanguage.TargetCodeType == CodeLanguage.VBCode) {
                        length = GetVbHexLength(text.Substring(pos));
                    } else {
                        length = GetHexLength(text.Substring(pos));
                    }
                    if (length == 10) {
                        return true;
                    }
                    break;
            }
        }
        return false;
    }

    /// <summary>
    /// Returns the double, float or numeric value starting at the
    /// beginning of the string passed. The string will end at
    /// the first character that is not a . or number.
    /// </summary>
    internal static string GetLeadingNumber(string text) {
        // Returns the number at the start of text, and "" when text[0] cannot start one. A leading
        // '-' is allowed, even with one space after it. One letter directly after the digits, such
        // as a type suffix, is kept: "10L)" gives "10L".
        bool _negInt;
        if (text.Length > 0 && text[0] == '-') {
            _negInt = true;
        } else {
            _negInt = false;
        }
        for (int i = 0; i < text.Length; i++) {
            if (!char.IsDigit(text[i]) &&
                text[i] != '.') {
                if (i != 0 || !_negInt) {
                    if (i != 1 || !_negInt || text[1] != ' ') {
                        if (i == 0) {
                            return "";
                        }
                        // This could be something like: Val(12.00e-16) which isn't
                        // a valid number in C#
                        if (char.IsLetter(text[i])) {
                            if (i + 1 < text.Length) {
                                if (char.IsDigit(text[i + 1]) ||
                                    text[i + 1] == '+' ||
                                    text[i + 1] == '-') {
                                    if (text[i] == 'E' || text[i] == 'e') {
                                        i++;
                                        continue;
                                    }
                                }
                            }
                            return text.Substring(0, i + 1);
                        } else {
                            return text.Substring(0, i);
                        }
                    }
                }
            }
        }
        return text;
    }

    /// <summary>
    /// Returns the hex number including the characters 0x followed by numbers.
    /// The string will start at the beginning and end at the first character
    /// that isn't a number (0123456789) or one of the letters a-f (regardess of
    /// case)
    /// </summary>
    internal static int GetHexLength(string text) {
        // Length including the "0x" prefix, up to the first char not in CharacterSets.HexDigits:
        // "0x10;" gives 4. Without the prefix it returns 0.
        if (!text.StartsWith("0X", StringComparison.Ordinal) &&
            !text.StartsWith("0x", StringComparison.Ordinal)) {
            return 0;
        }
        for (int i = 2; i < text.Length; i++) {
            if (CharacterSets.HexDigits.IndexOf(text[i]) == -1) {
                return i;
            }
        }
        return text.Length;
    }

    /// <summary>
    /// Returns the hex number including the characters &amp;H plus followed
    /// by numbers. The string will start at the beginning and end at
    /// the first character that isn't a number (0123456789) or one of
    /// the letters a-f (regardess of case)
    /// </summary>
    internal static int GetVbHexLength(string text) {
        // A trailing '&' is counted, so "&H10&" gives 5. Letters directly after the digits are
        // counted too. Without the "&H" prefix it returns 0.
        if (!text.StartsWith("&H", StringComparison.Ordinal) &&
            !text.StartsWith("&h", StringComparison.Ordinal)) {
            return 0;
        }
        for (int i = 2; i < text.Length; i++) {
            if (CharacterSets.HexDigits.IndexOf(text[i]) == -1) {
                if (text[i] == '&') {
                    return i + 1;
                } else {
                    int k = 0;
                    for (int m = i; m < text.Length; m++) {
                        if (char.IsLetter(text[m])) {
                            k++;
                        } else {
                            break;
                        }
                    }
                    return i + k;
                }
            }
        }
        return text.Length;
    }

    /// <summary>
    /// text must be non-empty, since text[0] throws otherwise. If text does not start with a quote,
    /// only its first char is returned. An unterminated literal returns the whole text.
    /// </summary>
    internal static string GetLeadingString(string text) {
        if (text[0] != '"') {
            return text[0].ToString();
        }

        bool _ignoreEscapes = false;
        if (_ignoreEscapes) {
            //Vb has "" for " 
            int _end = 0;
            while ((_end = text.IndexOf('"', _end + 1)) > -1) {
                if (_end < text.Length - 1 && text[_end + 1] == '"') {
                    _end++;
                } else {
                    return text.Substring(0, _end + 1);
                }
            }
        } else {
            //C#/Java uses \" for "
            int _end = 0;
            // The first quote after index 0 that has no odd run of backslashes before it closes
            // the literal.
            while ((_end = text.IndexOf('"', _end + 1)) > -1) {
                if (!IsEscaped(text, _end)) {
                    return text.Substring(0, _end + 1);
                }
            }
        }
        return text;
    }

    // used for string/char termination
    internal static bool IsEscaped(string text, int pos) {
        // Counts the backslashes directly before pos: an odd count means pos is escaped. With two
        // backslashes before a quote, the quote is not escaped.
        bool _esc = false;
        for (int i = pos - 1; i > -1; i--) {
            if (text[i] != '\\') {
                break;
            }
            _esc = !_esc;
        }
        return _esc;
    }
    /// <summary>
    /// Returns a quoted string starting at the end of the string passed.  The string will
    /// end at the first double quote before the end of the string (not counting the
    /// last character in the string.
    /// </summary>
    internal static string GetTrailingString(string text) {
        // text must be non-empty and end with a quote, or "" is returned. The opening quote is the
        // nearest earlier unescaped one. Example: "x = \"ab\"" gives "\"ab\"". If none is found,
        // the whole text is returned.
        if (text[text.Length - 1] != '"') {
            return "";
        }

        bool _ignoreEscapes = false;
        if (_ignoreEscapes) {
            //Vb has " for "" inside a string
            int _end = text.Length - 1;
            while ((_end = text.LastIndexOf('"', _end - 1)) > -1) {
                if (_end > 0 && text[_end - 1] == '"') {
                    _end--;
                } else {
                    return text.Substring(_end);
                }
            }
        } else {
            //C#/Java uses \" for "
            int _end = text.Length - 1;
            while ((_end = text.LastIndexOf('"', _end - 1)) > -1) {
                if (!IsEscaped(text, _end)) {
                    return text.Substring(_end);
                }
            }
        }
        return text;
    }

    /// <summary>
    /// Same search as GetTrailingString, but returns the opening quote's index. It is -1 when text
    /// does not end in a quote, and 0 when no opening quote is found.
    /// </summary>
    internal static int GetTrailingStringStart(string text) {
        if (text[text.Length - 1] != '"') {
            return -1;
        }

        bool _ignoreEscapes = false;
        if (_ignoreEscapes) {
            //Vb has " for "" inside a string
            int _end = text.Length - 1;
            while ((_end = text.LastIndexOf('"', _end - 1)) > -1) {
                if (_end > 0 && text[_end - 1] == '"') {
                    _end--;
                } else {
                    return _end;
                }
            }
        } else {
            //C#/Java uses \" for "
            int _end = text.Length - 1;
            while ((_end = text.LastIndexOf('"', _end - 1)) > -1) {
                if (IsEscaped(text, _end)) {
                    _end--;
                } else {
                    return _end;
                }
            }
        }
        return 0;
    }

    /// <summary>
    /// Replaces one string with another string using the position and length passed.
    /// </summary>
    internal static void ReplaceAt(ref string text, int start, int length, string replacement) {
        text = text.Remove(start, length).Insert(start, replacement);
    }

    /// <summary>
    /// Replaces one string with another string when the find string is found at the
    /// beginning of the string search and the search string has the same number of
    /// characters specified in findStr. Replaces all occurances found. This is
    /// somewhat faster since it can replace ignoring case and the length.
    /// </summary>
    internal static void ReplaceWord(ref string text, string find, string replacement, bool all) {
        // Matches are case-insensitive, whole words, and outside string and char literals. The
        // next search starts after the inserted replacement, so a replacement that contains find
        // is not matched again.
        int _pos = IndexOfOutside(text, find, 0);
        if (_pos > -1) {
            if (all) {
                do {
                    text = text.Remove(_pos, find.Length).Insert(_pos, replacement);
                    _pos = IndexOfOutside(text, find, _pos + replacement.Length);
                } while (_pos > -1);
            } else {
                text = text.Remove(_pos, find.Length).Insert(_pos, replacement);
            }
        }
    }

    internal static void ReplaceWord(ref string text, string find, string replacement, bool all, bool ignoreBoundary, bool matchCase) {
        int _pos = IndexOfOutside(text, find, 0, ignoreBoundary, matchCase);
        if (_pos > -1) {
            if (all) {
                do {
                    text = text.Remove(_pos, find.Length).Insert(_pos, replacement);
                    _pos = IndexOfOutside(text, find, _pos + replacement.Length, ignoreBoundary, matchCase);
                } while (_pos > -1);
            } else {
                text = text.Remove(_pos, find.Length).Insert(_pos, replacement);
            }
        }
    }

    /// <summary>
    /// Occurrences right after a '.' are left alone, so in "Foo + x.Foo" only the first is
    /// replaced.
    /// </summary>
    internal static void ReplaceMember(ref string text, string find, string replacement, bool all) {
        int _pos = IndexOfMember(text, find, 0);
        if (_pos > -1) {
            if (all) {
                do {
                    text = text.Remove(_pos, find.Length).Insert(_pos, replacement);
                    _pos = IndexOfMember(text, find, _pos + replacement.Length);
                } while (_pos > -1);
            } else {
                text = text.Remove(_pos, find.Length).Insert(_pos, replacement);
            }
        }
    }

    internal static void ReplaceMember(ref string text, string find, string replacement, bool all, bool ignoreBoundary, bool matchCase) {
        int _pos = IndexOfMember(text, find, 0, ignoreBoundary, matchCase);
        if (_pos > -1) {
            if (all) {
                do {
                    text = text.Remove(_pos, find.Length).Insert(_pos, replacement);
                    _pos = IndexOfMember(text, find, _pos + replacement.Length, ignoreBoundary, matchCase);
                } while (_pos > -1);
            } else {
                text = text.Remove(_pos, find.Length).Insert(_pos, replacement);
            }
        }
    }

    internal static void ReplaceLastMember(ref string text, string find, string replacement) {
        int _pos = LastIndexOfMember(text, find, text.Length - 1);
        if (_pos > -1) {
            text = text.Remove(_pos, find.Length).Insert(_pos, replacement);
        }
    }

    /// <summary>
    /// Replaces one string with another string when the find string is found anywhere in the
    /// string to search and the search string has the same number of
    /// characters specified in findStr. Replaces all occurances found. This is
    /// started faster and handles escape characters properly.
    /// </summary>
    internal static void ReplaceText(ref string text, string find, string replacement, bool all) {
        // IndexOfWord does not skip string or char literals, so text inside them is replaced too.
        int _pos = IndexOfWord(text, find, 0);
        if (_pos > -1) {
            if (all) {
                do {
                    text = text.Remove(_pos, find.Length).Insert(_pos, replacement);
                    _pos = IndexOfWord(text, find, _pos + replacement.Length);
                } while (_pos > -1);
            } else {
                text = text.Remove(_pos, find.Length).Insert(_pos, replacement);
            }
        }
    }

    internal static void ReplaceText(ref string text, string find, string replacement, bool all, bool ignoreBoundary, bool matchCase) {
        int _pos = IndexOfWord(text, find, 0, ignoreBoundary, matchCase);
        if (_pos > -1) {
            if (all) {
                do {
                    text = text.Remove(_pos, find.Length).Insert(_pos, replacement);
                    _pos = IndexOfWord(text, find, _pos + replacement.Length, ignoreBoundary, matchCase);
                } while (_pos > -1);
            } else {
                text = text.Remove(_pos, find.Length).Insert(_pos, replacement);
            }
        }
    }

    internal static string ReplaceWordIn(string text, string find, string replacement, bool all) {
        ReplaceWord(ref text, find, replacement, all);
        return text;
    }

    internal static string ReplaceWordIn(string text, string find, string replacement, bool all, bool ignoreBoundary, bool matchCase) {
        ReplaceWord(ref text, find, replacement, all, ignoreBoundary, matchCase);
        return text;
    }

    /// <summary>
    /// Returns an array of strings separate by strings with the separator passed.  This
    /// method is the same as a Split which is now included in .NET but it isn't found
    /// in .NET CF so both exist using this name.
    /// </summary>
    internal static string[] SplitOutside(string text, char separator) {
        // Splits on separator, except inside char or string literals or inside any open (), [] or
        // {} group. In those cases the scan jumps to the literal's or group's end. No separator
        // gives a one-element array holding text. A trailing separator gives a final "". Example:
        // "f(a,b),c" gives "f(a,b)" and "c".
        List<string> _splits = null;
        bool _found = false;
        int _last;
        int _pos = -1;
        int _prevPos = -1;
        bool _ignoreEscapes = false;

        while (true) {
            if (_prevPos == -1) {
                _last = 0;
            } else {
                _last = _prevPos + 1;
            }
            _pos = text.IndexOf(separator, _pos + 1);
            if (_pos > -1) {
                // If we've specified to ignore escape characters you can
                //safely skip the check below and just do the split
                if (!_ignoreEscapes) {
                    //Skip if we find the comma inside a character
                    if (IsInChar(text, _pos)) {
                        continue;
                    }
                }

                //Skip a string escape where the search string is inside a
                //string
                if (IsInString(text, _pos)) {
                    _pos = FindStringEnd(text, _pos);
                    if (_pos != -1) {
                        continue;
                    }
                    break;
                }
                //Skip a method call in a LINQ select, C# PropertyGroup attribute
                if (IsInGrouping(text, _pos, GroupingType.Round)) {
                    _pos = FindClosingGrouping(text, _pos, GroupingType.Round);
                    if (_pos != -1) {
                        continue;
                    }
                    break;
                }
                //Skip an array in a C# PropertyGroup attribute
                if (IsInGrouping(text, _pos, GroupingType.Square)) {
                    _pos = FindClosingGrouping(text, _pos, GroupingType.Square);
                    if (_pos != -1) {
                        continue;
                    }
                    break;
                }
                //Skip an array in a anonymous class
                if (IsInGrouping(text, _pos, GroupingType.Curly)) {
                    _pos = FindClosingGrouping(text, _pos, GroupingType.Curly);
                    if (_pos != -1) {
                        continue;
                    }
                    break;
                }

                string find = text.Substring(_last, _pos - _last);
                // A piece that is only "'" is not emitted and _prevPos is not moved, so it joins
                // the next piece.
                if (find.Trim() == "'") {
                    //C# has a bug with separating strings like this:
                    //    _replaceStrings = new string[] {":=",""","'"};
                    //so we fix it here
                    continue;
                }
                _prevPos = _pos;
                if (!_found) {
                    _splits = new List<string>();
                    _found = true;
                }
                _splits.Add(find);
                continue;
            }
            break;
        }
        if (_found) {
            _splits.Add(text.Substring(_last));
            return _splits.ToArray();
        } else {
            return new string[] { text };
        }
    }

    /// <summary>
    /// Same rules as SplitOutside, but separators inside &lt;...&gt; are skipped first, so
    /// "Map&lt;A,B&gt;,C" keeps "Map&lt;A,B&gt;" whole.
    /// </summary>
    internal static string[] SplitOutsideGenerics(string text, char separator) {
        string temp = "";
        List<string> _splits = new List<string>();
        int _num = 0;
        int _last;
        int _pos = -1;
        int _prevPos = -1;
        bool _ignoreEscapes = false;

        while (true) {
            if (_prevPos == -1) {
                _last = 0;
            } else {
                _last = _prevPos + 1;
            }
            _pos = text.IndexOf(separator, _pos + 1);
            if (_pos > -1) {
                // If we've specified to ignore escape characters you can
                //safely skip the check below and just do the split
                if (!_ignoreEscapes) {
                    //Skip if we find the comma inside a character
                    if (IsInChar(text, _pos)) {
                        continue;
                    }
                }

                //Skip a string escape where the search string is inside a
                //string
                if (IsInString(text, _pos)) {
                    _pos = FindStringEnd(text, _pos);
                    if (_pos != -1) {
                        continue;
                    }
                    break;
                }
                //Skip a Java generic
                if (IsInGrouping(text, _pos, GroupingType.Angle)) {
                    _pos = FindClosingGrouping(text, _pos, GroupingType.Angle);
                    if (_pos != -1) {
                        continue;
                    }
                    break;
                }
                //Skip a method call in a LINQ select, C# PropertyGroup attribute
                if (IsInGrouping(text, _pos, GroupingType.Round)) {
                    _pos = FindClosingGrouping(text, _pos, GroupingType.Round);
                    if (_pos != -1) {
                        continue;
                    }
                    break;
                }
                //Skip an array in a C# PropertyGroup attribute
                if (IsInGrouping(text, _pos, GroupingType.Square)) {
                    _pos = FindClosingGrouping(text, _pos, GroupingType.Square);
                    if (_pos != -1) {
                        continue;
                    }
                    break;
                }
                //Skip an array in a anonymous class
                if (IsInGrouping(text, _pos, GroupingType.Curly)) {
                    _pos = FindClosingGrouping(text, _pos, GroupingType.Curly);
                    if (_pos != -1) {
                        continue;
                    }
                    break;
                }

                temp = text.Substring(_last, _pos - _last);
                if (temp.Trim() == "'") {
                    //C# has a bug with separating strings like this:
                    //    _replaceStrings = new string[] {":=",""","'"};
                    //so we fix it here
                    continue;
                }
                _num++;
                _prevPos = _pos;
                _splits.Add(temp);
                continue;
            }
            break;
        }
        if (_num > 0) {
            _splits.Add(text.Substring(_last));
            string[] result = new string[_splits.Count];
            _splits.CopyTo(result, 0);
            return result;
        } else {
            return new string[] { text };
        }
    }

    /// <summary>
    /// Moves from a starting point backwards starting looking for the character passed
    /// until it finds that character not inside another grouping of parenthesis and
    /// returns  index of that character. It handles nested parentheses within
    /// parentheses or strings and characters. A return value of -1 indicates no
    /// matching character was found.
    /// </summary>
    internal static int LastIndexOfOutside(string text, char find, int start, bool ignoreBoundary) {
        // start must lie inside text. Without ignoreBoundary, a non-separator find needs
        // separators on both sides.
        if (start < 0 || find == '\0') {
            return -1;
        }
        if (text.Length <= start) {
            return -1;
        }
        int _pos = text.LastIndexOf(find, start);
        if (_pos == -1) {
            return -1;
        }

        do {
            if (ignoreBoundary || IsCharBoundary(text, find, _pos)) {
                if (!IsInString(text, _pos) &&
                    !IsInChar(text, _pos)) {
                    return _pos;
                }
            }
            if (_pos > 0) {
                _pos = text.LastIndexOf(find, _pos - 1);
            } else {
                break;
            }
        } while (_pos != -1);
        return -1;
    }

    /// <summary>
    /// Moves from a starting point forwards starting looking for the character passed
    /// until it finds that character not inside another grouping of parenthesis and
    /// returns  index of that character. It handles nested parentheses within
    /// parentheses or strings and characters. A return value of -1 indicates no
    /// matching character was found.
    /// </summary>
    internal static int IndexOfOutside(string text, char find, int start, bool ignoreBoundary) {
        if (start < 0 || find == '\0') {
            return -1;
        }
        if (text.Length < start + 1) {
            return -1;
        }
        int _pos = text.IndexOf(find, start);
        if (_pos == -1) {
            return -1;
        }

        do {
            if (ignoreBoundary || IsCharBoundary(text, find, _pos)) {
                if (!IsInString(text, _pos) &&
                    !IsInChar(text, _pos)) {
                    return _pos;
                }
            }
            // The match was on the last char, so nothing can follow it.
            if (text.Length < _pos + 2) {
                return -1;
            } else {
                _pos = text.IndexOf(find, _pos + 1);
            }
        } while (_pos != -1);
        return -1;
    }

    /// <summary>
    /// Finds find at or after start, comparing case exactly. It anchors on find's last char, then
    /// checks the earlier chars backwards. Returns -1 when fewer than find.Length chars remain.
    /// Example: "ab" in "xab" from 0 gives 1.
    /// </summary>
    private static int IndexOfOrdinal(string text, string find, int start) {
        int _findLen = find.Length;
        if (text.Length < start + _findLen) {
            return -1;
        }

        if (_findLen == 1) {
            return text.IndexOf(find[0], start);
        } else {
            // k starts at the last index a match beginning at start could end on, so a match never
            // begins before start.
            int k = start + _findLen - 1;
            while ((k = text.IndexOf(find[_findLen - 1], k)) > -1) {
                for (int i = 1; i < _findLen; i++) {
                    if (text[k - i] == find[_findLen - i - 1]) {
                        if (i == _findLen - 1) {
                            return k - _findLen + 1;
                        }
                    } else {
                        // A mismatch at the last char of text leaves no later candidate.
                        if (k == text.Length - 1) {
                            return -1;
                        } else {
                            break;
                        }
                    }
                }
                k++;
            }
            return -1;
        }
    }

    /// <summary>
    /// Same search as IndexOfOrdinal, but each letter of find also matches its other case in text.
    /// Non-letters must match exactly.
    /// </summary>
    private static int IndexOfIgnoreCase(string text, string find, int start) {
        int _findLen = find.Length;
        if (text.Length < start + _findLen) {
            return -1;
        }

        if (_findLen == 1) {
            return IndexOfCharIgnoreCase(text, find[0], start);
        } else {
            int k = start + _findLen - 1;
            while ((k = IndexOfCharIgnoreCase(text, find[_findLen - 1], k)) > -1) {
                for (int i = 1; i < _findLen; i++) {
                    int findIndex = _findLen - i - 1;
                    if (text[k - i] == find[findIndex]) {
                        if (i == _findLen - 1) {
                            return k - _findLen + 1;
                        }
                    } else if (char.IsLetter(find[findIndex])) {
                        if (char.IsUpper(find[findIndex])) {
                            if (text[k - i] == char.ToLower(find[findIndex])) {
                                if (i == _findLen - 1) {
                                    return k - _findLen + 1;
                                }
                            } else {
                                if (k == text.Length - 1) {
                                    return -1;
                                } else {
                                    break;
                                }
                            }
                        } else {
                            if (text[k - i] == char.ToUpper(find[findIndex])) {
                                if (i == _findLen - 1) {
                                    return k - _findLen + 1;
                                }
                            } else {
                                if (k == text.Length - 1) {
                                    return -1;
                                } else {
                                    break;
                                }
                            }
                        }
                    } else {
                        if (k == text.Length - 1) {
                            return -1;
                        } else {
                            break;
                        }
                    }
                }
                k++;
            }
            return -1;
        }
    }

    /// <summary>
    /// Returns the nearer of the two case forms of find at or after start. The other form is
    /// searched only before _result. Example: "aXbx" for 'x' from 0 gives 1.
    /// </summary>
    private static int IndexOfCharIgnoreCase(string text, char find, int start) {
        int _result = text.IndexOf(find, start);
        if (_result == start) {
            return _result;
        }
        if (char.IsLetter(find)) {
            if (_result == -1) {
                if (char.IsUpper(find)) {
                    return text.IndexOf(char.ToLower(find), start);
                } else {
                    return text.IndexOf(char.ToUpper(find), start);
                }
            } else {
                int other;
                if (char.IsUpper(find)) {
                    other = text.IndexOf(char.ToLower(find), start, _result - start);
                } else {
                    other = text.IndexOf(char.ToUpper(find), start, _result - start);
                }
                if (other > -1) {
                    return other;
                } else {
                    return _result;
                }
            }
        }
        return _result;
    }

    /// <summary>
    /// Finds find ending at or before start, comparing case exactly. It anchors on find's first
    /// char and checks forwards. start must be at least find.Length - 1 and less than text.Length.
    /// </summary>
    private static int LastIndexOfOrdinal(string text, string find, int start) {
        int _findLen = find.Length;
        if (start < _findLen - 1) {
            return -1;
        }
        if (text.Length <= start) {
            return -1;
        }

        if (_findLen == 1) {
            return text.LastIndexOf(find[0], start);
        } else {
            int k = start - _findLen + 1;
            while ((k = text.LastIndexOf(find[0], k)) > -1) {
                for (int i = 1; i < _findLen; i++) {
                    if (text[k + i] == find[i]) {
                        if (i == _findLen - 1) {
                            return k;
                        }
                    } else {
                        if (k == 0) {
                            return -1;
                        } else {
                            break;
                        }
                    }
                }
                k--;
            }
            return -1;
        }
    }

    /// <summary>
    /// Backward counterpart of IndexOfIgnoreCase, with the same letter folding on find's chars.
    /// </summary>
    private static int LastIndexOfIgnoreCase(string text, string find, int start) {
        int _findLen = find.Length;
        if (start < _findLen - 1) {
            return -1;
        }
        if (text.Length <= start) {
            return -1;
        }

        if (_findLen == 1) {
            return LastIndexOfCharIgnoreCase(text, find[0], start);
        } else {
            int k = start - _findLen + 1;
            while ((k = LastIndexOfCharIgnoreCase(text, find[0], k)) > -1) {
                for (int i = 1; i < _findLen; i++) {
                    if (text[k + i] == find[i]) {
                        if (i == _findLen - 1) {
                            return k;
                        }
                    } else if (char.IsLetter(find[i])) {
                        if (char.IsUpper(find[i])) {
                            if (text[k + i] == char.ToLower(find[i])) {
                                if (i == _findLen - 1) {
                                    return k;
                                }
                            } else {
                                if (k == 0) {
                                    return -1;
                                } else {
                                    break;
                                }
                            }
                        } else {
                            if (text[k + i] == char.ToUpper(find[i])) {
                                if (i == _findLen - 1) {
                                    return k;
                                }
                            } else {
                                if (k == 0) {
                                    return -1;
                                } else {
                                    break;
                                }
                            }
                        }
                    } else {
                        if (k == 0) {
                            return -1;
                        } else {
                            break;
                        }
                    }
                }
                k--;
            }
            return -1;
        }
    }

    /// <summary>
    /// LastIndexOf with a count searches only _result + 1 through start, so the other case form is
    /// taken only when it lies nearer to start.
    /// </summary>
    private static int LastIndexOfCharIgnoreCase(string text, char find, int start) {
        int _result = text.LastIndexOf(find, start);
        if (_result == start) {
            return _result;
        }
        if (char.IsLetter(find)) {
            if (_result == -1) {
                if (char.IsUpper(find)) {
                    return text.LastIndexOf(char.ToLower(find), start);
                } else {
                    return text.LastIndexOf(char.ToUpper(find), start);
                }
            } else {
                int other;
                if (char.IsUpper(find)) {
                    other = text.LastIndexOf(char.ToLower(find), start, start - _result);
                } else {
                    other = text.LastIndexOf(char.ToUpper(find), start, start - _result);
                }
                if (other > -1) {
                    return other;
                } else {
                    return _result;
                }
            }
        }
        return _result;
    }

    /// <summary>
    /// Moves from a starting point forwards starting looking for the string passed
    /// until it finds that string not inside another grouping of parenthesis and
    /// returns index of that character. It handles nested parentheses within
    /// parentheses or strings and characters. A return value of -1 indicates no
    /// matching character was found. The passed param. toUpper determines if the
    /// search is performed ignoring case by converting both strings to uppercase.
    /// </summary>
    internal static int IndexOfOutside(string text, string find, int start, bool ignoreBoundary, bool matchCase) {
        // Case is folded only when matchCase is false. Each candidate must also pass the boundary
        // test, unless ignoreBoundary is set, and lie outside string and char literals.
        if (start < 0 || find.Length == 0) {
            return -1;
        }
        int _pos;
        if (matchCase) {
            _pos = IndexOfOrdinal(text, find, start);
        } else {
            _pos = IndexOfIgnoreCase(text, find, start);
        }
        if (_pos == -1) {
            return -1;
        }

        do {
            if (ignoreBoundary || IsWordBoundary(text, find, _pos)) {
                if (!IsInString(text, _pos) &&
                    !IsInChar(text, _pos)) {
                    return _pos;
                }
            }
            if (matchCase) {
                _pos = IndexOfOrdinal(text, find, _pos + 1);
            } else {
                _pos = IndexOfIgnoreCase(text, find, _pos + 1);
            }
        } while (_pos != -1);
        return -1;
    }



    /// <summary>
    /// Moves from a starting point forwards starting looking for the string passed
    /// until it finds that string not inside another grouping of parenthesis and
    /// returns index of that character. It handles nested parentheses within
    /// parentheses or strings and characters. A return value of -1 indicates no
    /// matching character was found. The passed param. toUpper determines if the
    /// search is performed ignoring case by converting both strings to uppercase.
    /// </summary>
    internal static int IndexOfMember(string text, string find, int start, bool ignoreBoundary, bool matchCase) {
        if (start < 0 || find.Length == 0) {
            return -1;
        }
        int _pos;
        if (matchCase) {
            _pos = IndexOfOrdinal(text, find, start);
        } else {
            _pos = IndexOfIgnoreCase(text, find, start);
        }
        if (_pos == -1) {
            return -1;
        }

        do {
            // A match right after a '.' is a member of something else and is skipped. A match at
            // index 0 is always allowed.
            if (_pos <= 0 || text[_pos - 1] != '.') {
                if (ignoreBoundary || IsWordBoundary(text, find, _pos)) {
                    if (!IsInString(text, _pos) &&
                        !IsInChar(text, _pos)) {
                        return _pos;
                    }
                }
            }
            if (matchCase) {
                _pos = IndexOfOrdinal(text, find, _pos + 1);
            } else {
                _pos = IndexOfIgnoreCase(text, find, _pos + 1);
            }
        } while (_pos != -1);
        return -1;
    }

    /// <summary>
    /// Moves from a starting point forwards starting looking for the string passed
    /// until it finds that string not inside another grouping of parenthesis and
    /// returns  index of that character. It handles nested parentheses within
    /// parentheses or strings and characters. A return value of -1 indicates no
    /// matching character was found. The search is performed  by ignoring case by
    /// converting both strings to uppercase.
    /// </summary>
    internal static int IndexOfOutside(string text, string find, int start) {
        if (start < 0 || find.Length == 0) {
            return -1;
        }
        int _pos = IndexOfIgnoreCase(text, find, start);
        if (_pos == -1) {
            return -1;
        }

        do {
            if (IsWordBoundary(text, find, _pos) &&
                !IsInString(text, _pos) &&
                !IsInChar(text, _pos)) {
                return _pos;
            } else {
                _pos = IndexOfIgnoreCase(text, find, _pos + 1);
            }
        } while (_pos != -1);
        return -1;
    }

    /// <summary>
    /// Moves from a starting point forwards starting looking for the string passed
    /// until it finds that string and returns index of that character. The search is
    /// performed by ignoring case by converting both strings to uppercase.
    /// </summary>
    internal static int IndexOfWord(string text, string find, int start) {
        // Case-insensitive whole-word search with no check for string or char literals.
        if (start < 0 || find.Length == 0) {
            return -1;
        }
        int _index = IndexOfIgnoreCase(text, find, start);
        if (_index == -1) {
            return -1;
        }

        do {
            if (IsWordBoundary(text, find, _index)) {
                return _index;
            } else {
                _index = IndexOfIgnoreCase(text, find, _index + 1);
            }
        } while (_index != -1);
        return -1;
    }

    /// <summary>
    /// Moves from a starting point forwards starting looking for the string passed
    /// until it finds that string and returns index of that character. The passed
    /// param. toUpper determines if the search is performed ignoring case by
    /// converting both strings to uppercase.
    /// </summary>
    internal static int IndexOfWord(string text, string find, int start, bool ignoreBoundary, bool matchCase) {
        if (start < 0 || find.Length == 0) {
            return -1;
        }
        int _index;
        if (matchCase) {
            _index = IndexOfOrdinal(text, find, start);
        } else {
            _index = IndexOfIgnoreCase(text, find, start);
        }
        if (_index == -1) {
            return -1;
        }

        do {
            if (ignoreBoundary || IsWordBoundary(text, find, _index)) {
                return _index;
            } else {
                if (matchCase) {
                    _index = IndexOfOrdinal(text, find, _index + 1);
                } else {
                    _index = IndexOfIgnoreCase(text, find, _index + 1);
                }
            }
        } while (_index != -1);
        return -1;
    }

    /// <summary>
    /// Moves from a starting point forwards starting looking for the string passed
    /// until it finds that string and returns index of that character. The search is
    /// performed by ignoring case by converting both strings to uppercase. The
    /// passed param. toUpper determines if the search is performed ignoring case by
    /// converting both strings to uppercase. Works like IndexOf except only returns
    /// methods not strings, characters or within parens and doesn't return
    /// things followed by a .
    /// </summary>
    internal static int IndexOfMember(string text, string find, int start) {
        if (start < 0 || find.Length == 0) {
            return -1;
        }
        int _pos = IndexOfIgnoreCase(text, find, start);
        if (_pos == -1) {
            return -1;
        }

        do {
            if (_pos <= 0 || text[_pos - 1] != '.') {
                if (IsWordBoundary(text, find, _pos) &&
                    !IsInString(text, _pos) &&
                    !IsInChar(text, _pos)) {
                    return _pos;
                }
            }
            _pos = IndexOfIgnoreCase(text, find, _pos + 1);
        } while (_pos != -1);
        return -1;
    }

    /// <summary>
    /// Moves from a starting point backwards starting looking for the grouping
    /// character passed and returns the number of open groupings found before each
    /// matching closing grouping. It only counts the ones that matter, ignoring
    /// parenthesis or strings and characters. The grouping flag passed determines
    /// the grouping used -- parenthesis, curly brackets..etc A return value of
    /// -1 indicates no matching character was found.
    /// </summary>
    internal static int FindUnclosedGrouping(string text, int pos, GroupingType grouping) {
        // Scans back from pos - 1 and returns the first opener not balanced by a closer between it
        // and pos. Literals are not skipped. Example: "f(a(b)c" with pos 6 gives 1.
        if (pos < 1) {
            return -1;
        }
        int _openParens = 0;
        int _closeParens = 0;
        if (grouping == GroupingType.Round) {
            for (int i = pos - 1; i > 0; i--) {
                if (text[i] == '(') {
                    if (_openParens == _closeParens) {
                        return i;
                    }
                    _openParens++;
                } else if (text[i] == ')') {
                    _closeParens++;
                }
            }
        } else if (grouping == GroupingType.Curly) {
            for (int i = pos - 1; i > 0; i--) {
                if (text[i] == '{') {
                    if (_openParens == _closeParens) {
                        return i;
                    }
                    _openParens++;
                } else if (text[i] == '}') {
                    _closeParens++;
                }
            }
        } else if (grouping == GroupingType.Square) {
            for (int i = pos - 1; i > 0; i--) {
                if (text[i] == '[') {
                    if (_openParens == _closeParens) {
                        return i;
                    }
                    _openParens++;
                } else if (text[i] == ']') {
                    _closeParens++;
                }
            }
        }
        return -1;
    }

    /// <summary>
    /// Moves from a starting point forwards starting looking for the grouping
    /// character passed and returns the number of open groupings found before each
    /// matching closing grouping. It only counts the ones that matter, ignoring
    /// parenthesis or strings and characters. The grouping flag passed determines
    /// the grouping used -- parenthesis, curly brackets..etc A return value of
    /// -1 indicates no matching character was found.
    /// </summary>
    internal static int FindClosingGrouping(string text, int pos, GroupingType grouping) {
        // pos should be on the opening char, or inside the group. Opening and closing chars are
        // found with IndexOfOutside, so those inside string and char literals are not counted.
        // Returns the index of the matching closing char, or -1 when unbalanced. Example:
        // "(a(b))c" from 0 gives 5.
        bool _finished = false;
        int _numGroup = 1; //We start with the opening grouping already found
        int _endGrouping = -1;
        int _startGrouping = -1;
        int _newStart = pos;

        do {
            switch (grouping) {
                case GroupingType.Round:
                    _startGrouping = IndexOfOutside(text, '(', _newStart + 1, true);
                    _endGrouping = IndexOfOutside(text, ')', _newStart + 1, true);
                    break;
                case GroupingType.Square:
                    _startGrouping = IndexOfOutside(text, '[', _newStart + 1, true);
                    _endGrouping = IndexOfOutside(text, ']', _newStart + 1, true);
                    break;
                case GroupingType.Curly:
                    _startGrouping = IndexOfOutside(text, '{', _newStart + 1, true);
                    _endGrouping = IndexOfOutside(text, '}', _newStart + 1, true);
                    break;
                case GroupingType.Angle:
                    _startGrouping = IndexOfOutside(text, '<', _newStart + 1, true);
                    _endGrouping = IndexOfOutside(text, '>', _newStart + 1, true);
                    break;
            }
            // A nested opener comes before the next closer, so the depth goes up and the search
            // restarts from that opener.
            if (_startGrouping > -1 && _startGrouping < _endGrouping) {
                _numGroup++;
                _newStart = _startGrouping;
            } else if (_endGrouping == -1) {
                _finished = true;
            } else {
                //We found a ) so decrement the numGroup variable. If
                //numGroup becomes 0 after decrementing return otherwise
                //start looking again at index;
                _numGroup--;
                if (_numGroup == 0) {
                    _finished = true;
                } else {
                    // The closer is the last char and the depth is still above zero, so no match
                    // can follow.
                    if (_endGrouping == (text.Length - 1)) {
                        return -1;
                    }
                    _newStart = _endGrouping;
                }
            }
        } while (!_finished);
        return _endGrouping;
    }

    /// <summary>
    /// Moves from a starting point backwards starting looking for the grouping
    /// character passed and returns the number of open groupings found before each
    /// matching closing grouping. It only counts the ones that matter, ignoring
    /// parenthesis or strings and characters. The grouping flag passed determines
    /// the grouping used -- parenthesis, curly brackets..etc A return value of
    /// -1 indicates no matching character was found.
    /// </summary>
    internal static int FindOpeningGrouping(string text, int pos, GroupingType grouping) {
        // Mirror of FindClosingGrouping: pos is on the closing char, and the search goes backwards
        // for the opener at depth zero. Returns -1 when unbalanced.
        bool _finished = false;
        int _numGroup = 1; //We start with the opening grouping already found
        int _startGrouping = -1;
        int _endGrouping = -1;
        int _newStart = pos;

        do {
            switch (grouping) {
                case GroupingType.Round:
                    _startGrouping = LastIndexOfOutside(text, '(', _newStart - 1, true);
                    _endGrouping = LastIndexOfOutside(text, ')', _newStart - 1, true);
                    break;
                case GroupingType.Square:
                    _startGrouping = LastIndexOfOutside(text, '[', _newStart - 1, true);
                    _endGrouping = LastIndexOfOutside(text, ']', _newStart - 1, true);
                    break;
                case GroupingType.Curly:
                    _startGrouping = LastIndexOfOutside(text, '{', _newStart - 1, true);
                    _endGrouping = LastIndexOfOutside(text, '}', _newStart - 1, true);
                    break;
                case GroupingType.Angle:
                    _startGrouping = LastIndexOfOutside(text, '<', _newStart - 1, true);
                    _endGrouping = LastIndexOfOutside(text, '>', _newStart - 1, true);
                    break;
            }
            if (_endGrouping > -1 && _endGrouping > _startGrouping) {
                _numGroup++;
                _newStart = _endGrouping;
            } else if (_startGrouping == -1) {
                _finished = true;
            } else {
                //We found a ) so decrement the numGroup variable. If
                //numGroup becomes 0 after decrementing return otherwise
                //start looking again at index;
                _numGroup--;
                if (_numGroup == 0) {
                    _finished = true;
                } else {
                    // Reaching index 0 with depth still open means there is no matching opener.
                    if (_startGrouping == 0) {
                        return -1;
                    }
                    _newStart = _startGrouping;
                }
            }
        } while (!_finished);
        return _startGrouping;
    }

    /// <summary>
    /// Trailing spaces are removed and the leading indent is kept. Every run of spaces outside
    /// string literals becomes one. Example: "  a   b  " gives "  a b".
    /// </summary>
    internal static void CollapseSpaces(ref string text) {
        text = text.TrimEnd(' ');
        if (text.Length == 0) {
            return;
        }

        //Start positionwhere only one space is allowed so start after it
        int index = text.Length - text.TrimStart(' ').Length;
        // Removing one space and searching again from the same index shrinks a run until only one
        // space is left.
        while ((index = text.IndexOf("  ", index, StringComparison.Ordinal)) > -1) {
            if (IsInString(text, index)) {
                index++;
            } else {
                //Only remove one space at a time in case you have a bunch of
                //spaces in a row
                text = text.Remove(index, 1);
            }
        }
    }

    /// <summary>
    /// Moves from a starting point backwards starting looking for the search string
    /// passed and returns the  index of that string  that is not inside another
    /// grouping of parenthesis and returns index. It handles nested parentheses
    /// within parentheses or strings and characters. A return value of -1 indicates
    /// no matching character was found. It searches specifically for the search
    /// string (or of them if The search is performed ignoring case by converting
    /// both strings to uppercase.
    /// </summary>
    internal static int LastIndexOfOutside(string text, string find, int start) {
        // Case-insensitive whole-word search backwards from start, skipping matches inside string
        // or char literals.
        if (start < 0 || find.Length == 0) {
            return -1;
        }
        int _pos = LastIndexOfIgnoreCase(text, find, start);
        if (_pos == -1) {
            return -1;
        }

        do {
            if (IsWordBoundary(text, find, _pos) &&
                !IsInString(text, _pos) &&
                !IsInChar(text, _pos)) {
                return _pos;
            } else {
                if (_pos > 0) {
                    _pos = LastIndexOfIgnoreCase(text, find, _pos - 1);
                } else {
                    break;
                }
            }
        } while (_pos != -1);
        return -1;
    }

    /// <summary>
    /// Moves from a starting point backwards starting looking for the search string
    /// passed and returns the  index of that string  that is not inside another
    /// grouping of parenthesis and returns index. It handles nested parentheses
    /// within parentheses or strings and characters. A return value of -1 indicates
    /// no matching character was found. It searches specifically for the search
    /// string (or of them if The search is performed ignoring case by converting
    /// both strings to uppercase. This version of the function also checks to make
    /// sure we don't find something followed by a .
    /// </summary>
    internal static int LastIndexOfMember(string text, string find, int start) {
        if (start < 0 || find.Length == 0) {
            return -1;
        }
        int _pos = LastIndexOfIgnoreCase(text, find, start);
        if (_pos == -1) {
            return -1;
        }

        do {
            if (_pos <= 0 || text[_pos - 1] != '.') {
                if (IsWordBoundary(text, find, _pos) &&
                    !IsInString(text, _pos) &&
                    !IsInChar(text, _pos)) {
                    return _pos;
                }
            }
            if (_pos > 0) {
                _pos = LastIndexOfIgnoreCase(text, find, _pos - 1);
            } else {
                break;
            }
        } while (_pos != -1);
        return -1;
    }

    /// <summary>
    /// Moves from a starting point backwards starting looking for the search string
    /// passed and returns the  index of that string  that is not inside another
    /// grouping of parenthesis and returns index. It handles nested parentheses
    /// within parentheses or strings and characters. A return value of -1 indicates
    /// no matching character was found. It searches specifically for the search
    /// string (or of them if The search is performed ignoring case by converting
    /// both strings to uppercase. The passed param. toUpper determines if the
    /// search is performed ignoring case by converting both strings to uppercase.
    /// </summary>
    internal static int LastIndexOfMember(string text, string find, int start, bool ignoreBoundary, bool matchCase) {
        if (start < 0 || find.Length == 0) {
            return -1;
        }
        int _pos;
        if (matchCase) {
            _pos = LastIndexOfOrdinal(text, find, start);
        } else {
            _pos = LastIndexOfIgnoreCase(text, find, start);
        }
        if (_pos == -1) {
            return -1;
        }

        do {
            if (_pos <= 0 || text[_pos - 1] != '.') {
                if (ignoreBoundary || IsWordBoundary(text, find, _pos)) {
                    if (!IsInString(text, _pos) &&
                        !IsInChar(text, _pos)) {
                        return _pos;
                    }
                }
            }
            if (_pos > 0) {
                if (matchCase) {
                    _pos = LastIndexOfOrdinal(text, find, _pos - 1);
                } else {
                    _pos = LastIndexOfIgnoreCase(text, find, _pos - 1);
                }
            } else {
                break;
            }
        } while (_pos != -1);
        return -1;
    }

    /// <summary>
    /// Moves from a starting point backwards starting looking for the search string
    /// passed and returns the  index of that string  that is not inside another
    /// grouping of parenthesis and returns index. It handles nested parentheses
    /// within parentheses or strings and characters. A return value of -1 indicates
    /// no matching character was found. It searches specifically for the search
    /// string (or of them if The search is performed ignoring case by converting
    /// both strings to uppercase. The passed param. toUpper determines if the
    /// search is performed ignoring case by converting both strings to uppercase.
    /// </summary>
    internal static int LastIndexOfOutside(string text, string find, int start, bool ignoreBoundary, bool matchCase) {
        if (start < 0 || find.Length == 0) {
            return -1;
        }
        int _pos;
        if (matchCase) {
            _pos = LastIndexOfOrdinal(text, find, start);
        } else {
            _pos = LastIndexOfIgnoreCase(text, find, start);
        }
        if (_pos == -1) {
            return -1;
        }

        do {
            if (ignoreBoundary || IsWordBoundary(text, find, _pos)) {
                if (!IsInString(text, _pos) &&
                    !IsInChar(text, _pos)) {
                    return _pos;
                }
            }
            if (_pos > 0) {
                if (matchCase) {
                    _pos = LastIndexOfOrdinal(text, find, _pos - 1);
                } else {
                    _pos = LastIndexOfIgnoreCase(text, find, _pos - 1);
                }
            } else {
                break;
            }
        } while (_pos != -1);
        return -1;
    }

    /// <summary>
    /// Returns true if a comment starts on the same line before the
    /// index passed
    /// </summary>
    internal static bool IsInLineComment(string text, int pos) {
        // The comment start must come after the last CR LF at or before pos. With neither present
        // both sides are -1, which gives false.
        if (LastIndexOfOutside(text, TargetLanguage.LineComment, pos) > text.LastIndexOf(NewLine, pos, StringComparison.Ordinal)) {
            return true;
        }
        return false;
    }
    #endregion

    #region Quote Matching
    /// <summary>
    /// Returns whether the location passed is within a set of single quotes
    /// </summary>
    internal static bool IsInChar(string text, int pos) {
        if (pos - 1 > -1 && pos + 1 < text.Length) {
            if (text[pos] == '\\') {
                if (text[pos - 1] == '\'') {
                    if (pos + 3 < text.Length) {
                        if (text[pos + 1] == 'x' || text[pos + 1] == '0' || text[pos + 1] == 'u' || text[pos + 1] == 'U') {
                            return true;
                        }
                    }
                    if (text[pos + 2] == '\'') {
                        return true;
                    }
                }

            } else if (text[pos - 1] == '\\') {
                if (pos - 2 > -1 && text[pos - 2] == '\'') {
                    if (pos + 2 < text.Length) {
                        if (text[pos] == 'x' || text[pos] == '0' || text[pos] == 'u' || text[pos] == 'U') {
                            return true;
                        }
                    }
                    if (text[pos + 1] == '\'') {
                        return true;
                    }
                }
            } else if (
                text[pos - 1] == '\'' && text[pos + 1] == '\'') {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Returns whether the location passed is within a quoted string. It
    /// determines this by keeping track of open and closed quotes starting
    /// from the beginning of the string until it gets to the specified
    /// location.
    /// </summary>
    internal static bool IsInString(string text, int pos) {
        // Text with no quote at all can never be inside a string.
        if (text.IndexOf('"') > -1) {
            bool _inQuote = false;
            bool _doubledQuotes = false;
            if (_doubledQuotes) {
                int _i = -1;
                while ((_i = text.IndexOf('"', _i + 1)) < pos &&
                    _i > -1) {
                    _inQuote = !_inQuote;
                }
                return _inQuote;
            } else {
                //To be a regular quote the previous char must be part of a
                //character terminating string or the character before that could
                //also be a character
                int _i = -1;
                // Counts quotes before pos, skipping escaped ones and a quote written as a char
                // literal, so the opening quote of a literal is outside and its closing quote is
                // inside. Example: in "a \"b\" c", pos 3 and pos 4 are inside, pos 2 and pos 6 are
                // not.
                while ((_i = text.IndexOf('"', _i + 1)) < pos &&
                    _i > -1) {
                    if (!IsEscaped(text, _i)) {
                        //pop for the look behind because we could
                        //get 'a and "?" which would be bad
                        if (_i > 0 &&
                            _i < text.Length - 1 &&
                            text[_i - 1] == '\'' &&
                            text[_i + 1] == '\'') {
                            continue;
                        }
                        _inQuote = !_inQuote;
                    }
                }
                return _inQuote;
            }
        }
        return false;
    }

    /// <summary>
    /// Returns whether the start of the location passed is within a quoted string
    /// or is within a single quoted character
    /// </summary>
    internal static bool IsInStringOrChar(string text, int pos) {
        // The char check runs first.
        if (IsInChar(text, pos)) {
            return true;
        }
        if (IsInString(text, pos)) {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Returns whether the start of the location passed is within a quoted string
    /// </summary>
    internal static bool IsInEscapedString(string text, int pos) {
        // A backslash-escaped quote does not toggle the state. Unlike IsInString, a quote inside a
        // char literal still toggles it, while pos inside a char literal returns true.
        if (IsInChar(text, pos)) {
            return true;
        }
        if (text.IndexOf('"') > -1) {
            bool _inQuote = false;

            int _i = -1;
            while ((_i = text.IndexOf('"', _i + 1)) < pos &&
                _i > -1) {
                //must be escape character before it to be valid
                bool _esc = false;
                for (int j = _i - 1; j > -1; j--) {
                    if (text[j] != '\\') {
                        break;
                    }
                    _esc = !_esc;
                }
                if (!_esc) {
                    _inQuote = !_inQuote;
                }
            }
            return _inQuote;
        }
        return false;
    }

    internal static int FindCharEnd(string text, int pos) {
        // Find any c# unicode notation for chars like '\u8765'
        if (pos + 1 < text.Length && text[pos + 1] == '\\') {
            if (pos + 2 < text.Length) {
                if (text[pos + 2] == 'x' || text[pos + 2] == '0' || text[pos + 2] == 'u' || text[pos + 2] == 'U') {
                    return text.IndexOf('\'', pos + 2);
                }
            }
            if (pos + 3 < text.Length && text[pos + 3] == '\'') {
                return pos + 3;
            }
        } else if (pos + 2 < text.Length && text[pos + 2] == '\'') {
            return pos + 2;
        }
        return -1;
    }

    /// <summary>
    /// Moves from a starting point forwards starting looking for the string terminator
    /// until it finds that character and returns index. This method can handle both
    /// languages
    /// </summary>
    internal static int FindStringEnd(string text, int pos) {
        // Returns the first unescaped quote after pos, or -1 when the literal never closes. pos is
        // usually the opening quote.
        bool _ignoreEscapes = false;
        if (_ignoreEscapes) {
            //Vb has "" for " 
            int _end = pos;
            while ((_end = text.IndexOf('"', _end + 1)) > -1) {
                if (_end < text.Length - 1 && text[_end + 1] == '"') {
                    _end++;
                } else {
                    return _end;
                }
            }
        } else {
            //C#/Java uses \" for "
            int _end = pos;
            while ((_end = text.IndexOf('"', _end + 1)) > -1) {
                if (!IsEscaped(text, _end)) {
                    return _end;
                }
            }
        }
        return -1;
    }
    #endregion

    #region Grouping Methods

    /// <summary>
    /// Returns whether the passed position in the string is within the
    /// value specified in the grouping string.
    /// </summary>
    internal static bool IsInGrouping(string text, int pos, GroupingType grouping, int start) {
        // Opening chars are counted in [start, pos) and closing chars in [start, pos], so a
        // closing char at pos counts as outside. Example: "f(a)" is inside at 2 but not at 3.
        // Literals are skipped by CountOccurrences. Text no longer than start gives false.
        if (text.Length <= start) {
            return false;
        }
        int _open = 0;
        int _close = 0;
        switch (grouping) {
            case GroupingType.Round:
                _open = CountOccurrences(text.Substring(start, pos - start), '(', false);
                _close = CountOccurrences(text.Substring(start, 1 + pos - start), ')', false);
                break;
            case GroupingType.Square:
                _open = CountOccurrences(text.Substring(start, pos - start), '[', false);
                _close = CountOccurrences(text.Substring(start, 1 + pos - start), ']', false);
                break;
            case GroupingType.Curly:
                _open = CountOccurrences(text.Substring(start, pos - start), '{', false);
                _close = CountOccurrences(text.Substring(start, 1 + pos - start), '}', false);
                break;
            case GroupingType.Angle:
                int _pos = pos;
                // For '<', each earlier '<' is tried in turn. pos is inside when that '<' closes
                // after pos. Reaching a '<' before start gives false.
                while ((_pos = LastIndexOfOutside(text, '<', _pos - 1, true)) > -1) {
                    if (_pos < start) {
                        return false;
                    }
                    int close = FindClosingGrouping(text, _pos, GroupingType.Angle);
                    if (close > pos) {
                        return true;
                    }
                }
                return false;
        }
        if (_open > _close) {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Returns whether the passed position in the string is within the
    /// value specified in the grouping string.
    /// </summary>
    internal static bool IsInGrouping(string text, int pos, GroupingType grouping) {
        // Same counting from index 0. Index 0 is never inside anything.
        if (pos < 1) {
            return false;
        }
        int _open = 0;
        int _close = 0;
        switch (grouping) {
            case GroupingType.Round:
                _open = CountOccurrences(text.Substring(0, pos), '(', false);
                _close = CountOccurrences(text.Substring(0, pos + 1), ')', false);
                break;
            case GroupingType.Square:
                _open = CountOccurrences(text.Substring(0, pos), '[', false);
                _close = CountOccurrences(text.Substring(0, pos + 1), ']', false);
                break;
            case GroupingType.Curly:
                _open = CountOccurrences(text.Substring(0, pos), '{', false);
                _close = CountOccurrences(text.Substring(0, pos + 1), '}', false);
                break;
            case GroupingType.Angle:
                int _pos = pos;
                while (_pos > 0 && (_pos = LastIndexOfOutside(text, '<', _pos - 1, true)) > -1) {
                    int close = FindClosingGrouping(text, _pos, GroupingType.Angle);
                    if (close > pos) {
                        return true;
                    }
                }
                return false;
        }
        if (_open > _close) {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Returns how many times the character passed is used as a grouping
    /// starter. The method handles random una-balanced characters found
    /// in strings or characters or after a comment. The grouping flag passed
    /// determines the character used for the grouping
    /// </summary>
    internal static int CountGroupings(string text, GroupingType grouping) {

        // Counts top-level groups only, because each count jumps to the group's close. It stops at
        // the first unbalanced opener. Example: "(a(b))(c)" gives 2.
        int numfind = 0;
        int _pos = -1;
        char open;
        switch (grouping) {
            case GroupingType.Round:
                open = '(';
                break;
            case GroupingType.Square:
                open = '[';
                break;
            case GroupingType.Angle:
                open = '<';
                break;
            case GroupingType.Curly:
                open = '{';
                break;
            default:
                return 0;
        }
        while ((_pos = text.IndexOf(open, _pos + 1)) > -1) {
            int close = FindClosingGrouping(text, _pos, grouping);
            if (close == -1) {
                break;
            }
            numfind++;
            _pos = close;
        }
        return numfind;
    }

    /// <summary>
    /// Returns the strings in between the grouping character passed
    /// </summary>
    internal static List<string> GetGroupings(string text, GroupingType grouping) {
        // Each top-level group is returned with its brackets, stopping at the first unbalanced
        // one. An unknown grouping type gives null, not an empty list.
        char open;
        switch (grouping) {
            case GroupingType.Round:
                open = '(';
                break;
            case GroupingType.Square:
                open = '[';
                break;
            case GroupingType.Angle:
                open = '<';
                break;
            case GroupingType.Curly:
                open = '{';
                break;
            default:
                return null;
        }
        List<string> _strs = new List<string>();
        int _pos = -1;
        while ((_pos = text.IndexOf(open, _pos + 1)) > -1) {
            int close = FindClosingGrouping(text, _pos, grouping);
            if (close == -1) {
                break;
            }
            _strs.Add(text.Substring(_pos, 1 + close - _pos));
            _pos = close;
        }

        return _strs;
    }

    /// <summary>
    /// Returns the times the string passed was found before the string position
    /// </summary>
    internal static int CountOccurrences(string text, string find, bool countAll) {
        // With countAll every occurrence is counted. Otherwise those in string literals (jumping
        // to the literal's end) and in char literals are skipped. The search resumes one char
        // after each hit, so "aa" in "aaa" counts 2. Empty text gives 0.
        if (text.Length == 0) {
            return 0;
        }
        bool _inQuote = false;
        int _times = 0;
        int _pos = -1;
        while (true) {
            _pos = IndexOfOrdinal(text, find, _pos + 1);
            if (_pos > -1) {
                if (countAll) {
                    _times++;
                } else {
                    if (IsInString(text, _pos)) {
                        _pos = FindStringEnd(text, _pos);
                        if (_pos != -1) {
                            continue;
                        } else {
                            break;
                        }
                    }
                    if (!_inQuote) {
                        if (IsInChar(text, _pos)) {
                            continue;
                        }
                    }
                    _times++;
                }
                continue;
            } else {
                break;
            }
        }
        return _times;
    }


    /// <summary>
    /// Returns the times the string passed was found before the string position
    /// </summary>
    internal static int CountOccurrences(string text, char find, bool countAll) {
        // Char version of CountOccurrences, with the same skipping rules.
        if (text.Length == 0) {
            return 0;
        }
        bool _inQuote = false;
        int _times = 0;
        int _pos = -1;
        while (true) {
            _pos = text.IndexOf(find, _pos + 1);
            if (_pos > -1) {
                if (countAll) {
                    _times++;
                } else {
                    if (IsInString(text, _pos)) {
                        _pos = FindStringEnd(text, _pos);
                        if (_pos != -1) {
                            continue;
                        } else {
                            break;
                        }
                    }
                    if (!_inQuote) {
                        if (IsInChar(text, _pos)) {
                            continue;
                        }
                    }
                    _times++;
                }
                continue;
            } else {
                break;
            }
        }
        return _times;
    }

    /// <summary>
    /// Returns '\0' when only whitespace follows start, and callers test for 0.
    /// </summary>
    internal static char NextNonWhiteSpace(string text, int start) {
        for (int i = start; i < text.Length; i++) {
            if (!char.IsWhiteSpace(text[i])) {
                return text[i];
            }
        }
        return '\0';
    }
    /// <summary>
    /// start must be less than text.Length. Returns '\0' when only whitespace precedes, and callers
    /// test for 0.
    /// </summary>
    internal static char PreviousNonWhiteSpace(string text, int start) {
        for (int i = start; i > -1; i--) {
            if (!char.IsWhiteSpace(text[i])) {
                return text[i];
            }
        }
        return '\0';
    }
    #endregion

    #region Chopping Methods
    internal static string GetFirstWord(string text) {
        text = text.Trim();
        for (int i = 0; i < text.Length; i++) {
            if (char.IsWhiteSpace(text[i])) {
                return text.Substring(0, i);
            }
        }
        return text;
    }

    internal static string GetLastWord(string text) {
        text = text.Trim();
        for (int i = text.Length - 1; i > -1; i--) {
            if (char.IsWhiteSpace(text[i])) {
                return text.Substring(i + 1);
            }
        }
        return text;
    }

    internal static string GetIdentifier(string text) {
        text = text.Trim();
        if (text.Length == 0) {
            return "";
        }
        if (!char.IsLetter(text, 0) && text[0] != '_' && text[0] != '@') {
            return "";
        }

        for (int i = 1; i < text.Length; i++) {
            if (!char.IsLetterOrDigit(text, i) && text[i] != '_') {
                return text.Substring(0, i);
            }
        }
        return text;
    }

    internal static string GetQualifiedName(string text) {
        text = text.Trim();
        if (text.Length == 0) {
            return "";
        }
        if (!char.IsLetter(text, 0) && text[0] != '_' && text[0] != '@') {
            return "";
        }

        //Other languages have a :: or -> to separate levels of objects
        //in member names too.
        bool _allowScopeOperators = false;
        // Dots stay in the name, and an @ is allowed right after a dot. "a.@b c" gives "a.@b". A
        // trailing dot is kept.
        bool _lastCharWasDot = false;
        for (int i = 1; i < text.Length; i++) {
            if (!char.IsLetterOrDigit(text, i) && text[i] != '_') {
                if (_lastCharWasDot && text[i] == '@') {
                    _lastCharWasDot = false;
                    continue;
                } else if (text[i] == '.') {
                    _lastCharWasDot = true;
                    continue;
                } else if (_allowScopeOperators) {
                    if (i < text.Length - 1 &&
                        text[i] == ':' && text[i + 1] == ':') {
                        _lastCharWasDot = true;
                        i++;
                        continue;
                    } else if (i < text.Length - 1 &&
                        text[i] == '-' && text[i + 1] == '>') {
                        _lastCharWasDot = true;
                        i++;
                        continue;
                    } else {
                        return text.Substring(0, i);
                    }
                } else {
                    return text.Substring(0, i);
                }
            }
            _lastCharWasDot = false;
        }
        return text;
    }

    /// <summary>
    /// Returns the part of the type name passed before the last dot found
    /// </summary>
    internal static string GetQualifier(string text) {
        // "System.IO.File" gives "System.IO". A dot at index 0 or no dot gives "".
        int p = text.LastIndexOf('.');
        if (p > 0) {
            return text.Substring(0, p).TrimStart();
        } else {
            return "";
        }
    }

    /// <summary>
    /// Stops at the first separator other than '.', so "a.b(c)" gives "a.b". Text that starts with
    /// a separator gives "".
    /// </summary>
    internal static string GetLeadingExpression(string text) {
        text = text.Trim();
        if (text.Length == 0) {
            return "";
        }

        int k = text.Length;
        for (int i = 0; i <= text.Length - 1; i++) {
            if (Separators.IndexOf(text[i]) > -1 && text[i] != '.') {
                k = i;
                break;
            }
        }
        if (k == 0) {
            return "";
        }
        return text.Substring(0, k).Trim();
    }

    /// <summary>
    /// Returns the identifier at the end of the string passed, including
    /// a leading @
    /// </summary>
    internal static string GetTrailingIdentifier(string text) {
        text = text.Trim();
        if (text.Length == 0) {
            return "";
        }

        // An @ is included and ends the scan, so "x=@y" gives "@y".
        for (int i = text.Length - 1; i > -1; i--) {
            if (text[i] == '@') {
                return text.Substring(i);
            }
            if (!char.IsLetterOrDigit(text, i) && text[i] != '_') {
                return text.Substring(i + 1);
            }
        }
        return text;
    }

    /// <summary>
    /// Walks back over letters, digits, _ and dots not at index 0. "x = a.b" gives "a.b". An @ is
    /// taken when i &gt; 1 and it does not follow a dot.
    /// </summary>
    internal static string GetTrailingName(string text) {
        text = text.Trim();
        if (text.Length == 0) {
            return "";
        }

        //Other languages have a :: or -> to separate levels of objects
        //in member names too.
        bool _tryingCSharp = false;

        for (int i = text.Length - 1; i > -1; i--) {
            if (!char.IsLetterOrDigit(text, i) && text[i] != '_') {
                if (_tryingCSharp) {
                    if (i > 0 &&
                        text[i - 1] == ':' && text[i] == ':') {
                        i--;
                        continue;
                    } else if (i > 0 &&
                         text[i - 1] == '-' && text[i] == '>') {
                        i--;
                        continue;
                    } else if (text[i] == '@') {
                        //No @@foo and foo@bar
                        if (i > 1) {
                            if (text[i - 1] != '.' &&
                                (text[i - 2] != ':' || text[i - 1] != ':') && (text[i - 2] != '-' || text[i - 1] != '>')) {
                                return text.Substring(i);
                            }
                        }
                    } else if (i > 0 && text[i] == '.') {
                        continue;
                    } else {
                        return text.Substring(i + 1);
                    }
                } else if (text[i] == '@') {
                    if (i > 1) {
                        // back to back @@ not allowed else this might be someone
                        //typing an email address in a comment
                        if (text[i - 1] != '.') {
                            return text.Substring(i);
                        }
                    }
                } else if (i > 0 && text[i] == '.') {
                    continue;
                } else {
                    return text.Substring(i + 1);
                }
            }
        }
        return text;
    }

    /// <summary>
    /// Returns what follows the last separator other than '.'. "f(a.b" gives "a.b". Text that ends
    /// in a separator gives "".
    /// </summary>
    internal static string GetTrailingExpression(string text) {
        text = text.Trim();
        if (text.Length == 0) {
            return "";
        }

        int k = text.Length;
        for (int i = text.Length - 1; i > -1; i--) {
            if (Separators.IndexOf(text[i]) > -1 && text[i] != '.') {
                k = text.Length - 1 - i;
                break;
            }
        }
        if (k == 0) {
            return "";
        }
        return text.Substring(text.Length - k, k).Trim();
    }

    /// <summary>
    /// Returns the string for the first paren set at the location but doesn't actually
    /// remove that string from the original string
    /// </summary>
    internal static string GetGroupingContents(string text, int start, GroupingType grouping) {
        // start is the opening char. The brackets are left out: "(a,b)" gives "a,b". An unbalanced
        // group gives "".
        int i = FindClosingGrouping(text, start, grouping);
        if (i > -1) {
            return text.Substring(start + 1, i - start - 1);
        } else {
            return "";
        }
    }
    /// <summary>
    /// end is the closing char's index. -1 gives "".
    /// </summary>
    internal static string GetGroupingContents(string text, int start, int end) {
        if (end > -1) {
            return text.Substring(start + 1, end - start - 1);
        } else {
            return "";
        }
    }
    #endregion

    /// <summary>
    /// Returns true if the position found in the character is a valid position for
    /// something to be found e.g. it isn't preceded or followed by a letter or digit
    /// </summary>
    internal static bool IsWordBoundary(string text, string find, int pos) {
        // A side counts as a boundary when either find's edge char or the neighbouring text char
        // is in Separators. A find starting or ending with a separator always passes on that side.
        // Example: "Foo" in "x.Foo(" at 2 is true, and in "xFoo" at 1 it is false.
        if (pos > 0 && Separators.IndexOf(find[0]) == -1 && Separators.IndexOf(text[pos - 1]) == -1) {
            return false;
        }
        if (((pos + find.Length) < text.Length)) {
            if (Separators.IndexOf(find[find.Length - 1]) == -1 && Separators.IndexOf(text[pos + find.Length]) == -1) {
                return false;
            }
        }
        return true;
    }
    /// <summary>
    /// A find char that is itself a separator always passes. Any other char needs separators, or
    /// the text's ends, on both sides.
    /// </summary>
    static bool IsCharBoundary(string text, char find, int pos) {
        if (Separators.IndexOf(find) == -1) {
            if (pos > 0 && Separators.IndexOf(text[pos - 1]) == -1) {
                return false;
            }
            if ((pos + 1) < text.Length && Separators.IndexOf(text[pos + 1]) == -1) {
                return false;
            }
        }
        return true;
    }


    #region String Repition Methods

    /// <summary>
    /// Returns a string containing the string specified the number of times specified.
    /// </summary>
    internal static string Repeat(int count, string value) {
        // A count of 0 or less gives "".
        string _retval = "";
        for (int i = 1; i <= count; i++) {
            _retval += value;
        }
        return _retval;
    }
    #endregion

    #region Brace and Paren Matching OK

    /// <summary>
    /// Returns the number of parens or braces that were left open before the passed in position that was
    /// passed in
    /// </summary>
    internal static int CountOpenGroupings(string text, int pos) {
        // Counts unmatched (, { and [ before pos, skipping string and char literals. An excess of
        // closers is clamped to 0. Example: "(a[b" with pos 4 gives 2.
        int _retval = 0;
        for (int i = 0; i < pos; i++) {
            if (!char.IsWhiteSpace(text[i])) {
                if (text[i].ToString() == "\"") {
                    i = FindStringEnd(text, i);
                    if (i == -1) {
                        break;
                    }
                } else if (text[i] == '\'') {
                    // A backslash after the opening quote is an escape, so the closing quote is
                    // searched from past it.
                    if (i + 1 < text.Length && text[i + 1] == '\\') {
                        i++;
                    }
                    i = i + 2 <= text.Length ? text.IndexOf('\'', i + 2) : -1;
                    if (i == -1) {
                        break;
                    }
                } else if (text[i] == '(' || text[i] == '{' || text[i] == '[') {
                    _retval++;
                } else if (text[i] == ')' || text[i] == '}' || text[i] == ']') {
                    _retval--;
                }
            }
        }
        if (_retval < 0) {
            return 0;
        }
        return _retval;
    }
    #endregion

    /// <summary>
    /// A '&lt;' followed by '(' or '=' is treated as an operator. Otherwise the span up to the
    /// matching '&gt;' must pass IsGenericText. Returns the index of '&gt;', or -1.
    /// </summary>
    internal static int FindGenericEnd(string text, int pos) {
        if (pos < 0 || pos >= text.Length || text[pos] != '<') {
            return -1;
        }

        if ((pos + 1) < text.Length) {
            char c = NextNonWhiteSpace(text, pos + 1);
            if (c == '(' || c == '=') {
                return -1;
            }
        }

        int k = FindClosingGrouping(text, pos, GroupingType.Angle);
        if (k == -1) {
            return -1;
        }

        string temp = text.Substring(pos, 1 + k - pos);
        if (IsGenericText(temp)) {
            return k;
        }
        return -1;
    }

    /// <summary>
    /// pos must be a '&gt;' at index 1 or later. Returns the index of the matching '&lt;' when the
    /// span looks like generic arguments, or -1.
    /// </summary>
    internal static int FindGenericStart(string text, int pos) {
        if (pos < 1 || pos >= text.Length || text[pos] != '>') {
            return -1;
        }

        int k = FindOpeningGrouping(text, pos, GroupingType.Angle);
        if (k == -1) {
            return -1;
        }

        string temp = text.Substring(k, 1 + pos - k);
        if (IsGenericText(temp)) {
            return k;
        }
        return -1;
    }

    /// <summary>
    /// Accepts letters, digits, whitespace, _ &lt; &gt; . , [ ], a '?' and a single '&amp;'.
    /// "&amp;&amp;" or any other symbol rejects it. Example: "&lt; b + c &gt;" is not generic text,
    /// and "&lt;int?&gt;" is.
    /// </summary>
    static bool IsGenericText(string text) {
        bool _lessSeen = false;
        bool _roundSeen = false;
        bool _questionSeen = true;
        for (int i = 0; i < text.Length; i++) {
            if (_questionSeen) {
                if (text[i] == '&') {
                    if (i + 1 >= text.Length || text[i + 1] != '&') {
                        continue;
                    } else {
                        return false;
                    }
                } else if (text[i] == '?') {
                    continue;
                }
            }
            if (_lessSeen && text[i] == '=') {
                if (i + 1 < text.Length && text[i + 1] == '=') {
                    return false;
                }
            } else if (!char.IsWhiteSpace(text[i]) &&
                !char.IsLetterOrDigit(text[i]) &&
                text[i] != '_' &&
                text[i] != '<' &&
                text[i] != '>' &&
                text[i] != '.' &&
                text[i] != ',' &&
                text[i] != '[' &&
                text[i] != ']') {
                if (!_roundSeen || (text[i] != '(' && text[i] != ')')) {
                    if (!_lessSeen || (text[i] != '^' && text[i] != '*' &&
                        text[i] != '&' && text[i] != ':')) {
                        return false;
                    }
                }
            }
        }
        return true;
    }

    /// <summary>
    /// If the character at the position is a grouping symbol like ( then
    /// skip everything by the next grouping symbol so for (x == 1) (a == b)
    /// we would move before the ( for (a==b) but if we are at a+b+c( it
    /// doesn't move
    /// </summary>
    internal static int SkipGroupingsForward(string text, int pos, GroupingType grouping) {
        // Returns the close of the group at pos, then keeps taking further groups of the same kind
        // that follow after optional whitespace. "x[1] [2];" from 1 gives 7. Curly groups stop at
        // the first close.
        if (pos == -1) {
            return -1;
        }

        int j = FindClosingGrouping(text, pos, grouping);
        char m = '\0';

        switch (grouping) {
            case GroupingType.Round:
                m = '(';
                break;
            case GroupingType.Square:
                m = '[';
                break;
            case GroupingType.Angle:
                m = '<';
                break;
            default:
                return j;
        }

        bool _continue = true;
        while (_continue) {
            //If j is at the end we are in a line continuation, stop
            if (j == -1) {
                return -1;
            }
            if (text.Length > j + 1) {
                if (NextNonWhiteSpace(text, j + 1) == m) {
                    int next = text.IndexOf(m, j + 1);
                    j = FindClosingGrouping(text, next, grouping);
                } else {
                    _continue = false;
                }
            } else {
                _continue = false;
            }
        }
        return j;
    }

    /// <summary>
    /// The backward form only chains groups that touch. "a[1][2]" from 6 gives 1. For Curly it
    /// returns pos unchanged.
    /// </summary>
    internal static int SkipGroupingsBackward(string text, int pos, GroupingType grouping) {
        if (pos == -1) {
            return -1;
        }

        int j = FindOpeningGrouping(text, pos, grouping);
        char m = '\0';

        switch (grouping) {
            case GroupingType.Round:
                m = ')';
                break;
            case GroupingType.Square:
                m = ']';
                break;
            case GroupingType.Angle:
                m = '>';
                break;
            default:
                return pos;
        }

        bool _continue = true;
        while (_continue) {
            if (j > 0) {
                if (text[j - 1] == m) {
                    j = FindOpeningGrouping(text, j - 1, grouping);
                } else {
                    _continue = false;
                }
            } else {
                _continue = false;
            }
        }
        return j;
    }

    /// <summary>
    /// Splits an access such as "a.b.Foo(x)" into memberName "Foo" and objectName "a.b", after
    /// dropping trailing call arguments or an index. Text that is only a group, like "(x)", gives
    /// all empties.
    /// </summary>
    internal static void SplitMemberAccess(string text, out string memberName, out string objectName, out bool hasObject) {
        text = text.Trim();
        if (text.Length == 0) {
            memberName = "";
            objectName = "";
            hasObject = false;
            return;
        }
        if (text[text.Length - 1] == ')') {
            int k = FindOpeningGrouping(text, text.Length - 1, GroupingType.Round);
            if (k > -1) {
                if (k == 0) {
                    memberName = "";
                    hasObject = false;
                    objectName = "";
                    return;
                } else {
                    text = text.Substring(0, k).TrimEnd();
                }
            }
        } else if (text[text.Length - 1] == ']') {
            int k = FindOpeningGrouping(text, text.Length - 1, GroupingType.Square);
            if (k > -1) {
                text = text.Substring(0, k).TrimEnd();
            }

        }

        //Get the last member access
        int i = LastIndexOfOutside(text, '.', text.Length - 1, true);
        if (i > -1) {
            memberName = GetIdentifier(text.Substring(i + 1));
            //Make sure it isn't in parens, or member access itself is being edtied
            if (GetFollowingObject(text, i, false, false) == text.Substring(i + 1)) {
                hasObject = true;
                objectName = GetPrecedingObject(text, i, false);
                if (objectName.Length == 0) {
                    hasObject = false;
                    return;
                }
                // when you have (a=b).x the x goes with the (a=b)
                if (objectName[0] == '(') {
                    int k = FindClosingGrouping(objectName, 0, GroupingType.Round);
                    if (k > -1) {
                        if (k != objectName.Length - 1) {
                            if (k + 1 < objectName.Length) {
                                objectName = objectName.Substring(k + 1).Trim();
                                return;
                            }
                        }
                    }
                }
                return;
            } else {
                memberName = "";
                hasObject = false;
                objectName = "";
                return;
            }
        }

        // With no dot, memberName is filled only when the whole text reads as one object.
        if (GetFollowingObject("." + text, 0, false, false) != text) {
            memberName = "";
        } else {
            memberName = GetIdentifier(text);
        }
        hasObject = false;
        objectName = "";
    }
    #endregion

    // Other names of these helpers that callers use; each calls the fullest existing member.
    internal static void ReplaceRange(ref string text, int index, int length, string replacement) { StringFunctions.ReplaceAt(ref text, index, length, replacement); }
    internal static string[] Split(string text, char separator) { return StringFunctions.SplitOutsideGroups(text, separator); }
    internal static string LeadingWhitespace(string text) { return StringFunctions.GetLeadingWhitespace(text); }
    internal static char GetChar(string text, int startIndex) { return StringFunctions.PreviousNonWhitespaceChar(text, startIndex); }
    internal static int IndexOfWordOrRenamedCall(string text, string word, int startIndex, bool ignoreWordBoundary, bool caseSensitive) { return StringFunctions.IndexOfUnqualifiedWord(text, word, startIndex, ignoreWordBoundary, caseSensitive); }
    internal static char GetCharAt(string text, int startIndex) { return StringFunctions.NextNonWhitespaceChar(text, startIndex); }
}
