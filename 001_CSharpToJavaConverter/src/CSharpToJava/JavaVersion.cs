/*
 * Rewrites single C# statements as text toward Java: brace placeholders in format strings become
 * printf-style specifiers, Nullable<T> loses its wrapper, char helpers map to Character methods,
 * collection initializers become Arrays.asList calls or put statements, and enum casts become
 * forValue or getValue calls. The methods work on one statement string and edit it by position,
 * using StringHelper, BasicStringHelper and DelimiterHelper to find whole words and matching
 * delimiters. Within a method, edits are usually made to the later part of the line first, so
 * positions found earlier stay valid. The enum methods ask ConversionContext which names are enum
 * types or values, and CollectionInitializer can insert extra statements into the caller's list
 * right after the current one.
 */
namespace CSharpToJava
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;

    internal static partial class JavaVersion
    {
        /// <summary>
        /// Converts a C# format string containing curly braces to Java.
        /// </summary>
        /// <param name="formatString">The string to convert.</param>
        /// <returns>The converted Java string.</returns>
        private static string ConvertFormatString(string formatString)
        {
            // all percents need to be escaped (in Java they have a different meaning):
            string str = formatString.Replace("%", "%%");

            // unquote string:
            if (BasicStringHelper.StartsWith(str, "\"") && BasicStringHelper.EndsWith(str, "\""))
                str = str.Substring(1, str.Length - 2);

            // replace any curly braces:
            int ndxCurly = -1;
            // Each pass finds the next '{' after the last one handled; after a replacement the
            // search resumes one past the start of the inserted Java specifier, so placeholders
            // are visited from left to right.
            while ((ndxCurly = BasicStringHelper.IndexOfChar(str, '{', ndxCurly + 1)) > -1)
            {
                // An escaped "{{" is cut down to a single '{', and the next search starts after
                // it, so the brace that is kept is not read as a placeholder.
                if (str[ndxCurly + 1] == '{')
                {
                    str = str.Remove(ndxCurly + 1, 1);
                }
                else
                {
                    // An unmatched '{' ends the conversion at once and returns the string as
                    // converted so far, so the "}}" unescaping and the requoting at the end are
                    // not reached.
                    int ndxCurlyCloseBrace = DelimiterHelper.FindClosingDelimiter(str, ndxCurly, DelimiterType.Curly);
                    if (ndxCurlyCloseBrace == -1)
                        return str;

                    // An empty "{}" likewise returns the string as converted so far.
                    string strCurlyContents = DelimiterHelper.GetContents(str, ndxCurly, ndxCurlyCloseBrace);
                    if (strCurlyContents.Length == 0)
                        return str;

                    // handle number:
                    int nIndex = -1;
                    // isFirstCharDigit is set once the end of the leading index is known, and
                    // ndxLastDigit then holds the position of that index's last character.
                    bool isFirstCharDigit = false;
                    int ndxLastDigit = -1;
                    // This scans the argument index at the front of the placeholder. Digits are
                    // skipped until a comma (the alignment follows), a colon (the format
                    // specifier follows) or the end of the contents is reached. Any other
                    // character leaves nIndex at -1.
                    for (int i = 0; i < strCurlyContents.Length; i++)
                    {
                        if (!Char.IsWhiteSpace(strCurlyContents[i]))
                        {
                            if (Char.IsDigit(strCurlyContents[i]))
                            {
                                // A digit that is not the last character only extends the index; a
                                // digit in the last position means the contents are nothing but an
                                // index, as in "{0}".
                                if (i != strCurlyContents.Length - 1) // in case the string ends in a digit
                                    continue;

                                isFirstCharDigit = true;
                                ndxLastDigit = i;
                            }
                            else if (strCurlyContents[i] == ',' || (strCurlyContents[i] == ':' && i > 0))
                            {
                                // For "0,-8:F2" the comma at position 1 gives ndxLastDigit 0. A
                                // colon at position 0, as in "{:F2}", is not taken as the end of
                                // an index and reaches the break instead.
                                isFirstCharDigit = true;
                                ndxLastDigit = i - 1;
                            }
                            else
                                break;

                            if (isFirstCharDigit)
                            {
                                // Example "{12:X}": the colon at position 2 gives Substring(0, 2)
                                // = "12", so nIndex is 12.
                                nIndex = NumberHelper.ToInteger(strCurlyContents.Substring(0, ndxLastDigit + 1));
                                // This removes the index and the comma, so "0,-8:F2" leaves
                                // "-8:F2" for the specifier parser. A colon is kept, so "0:F2"
                                // leaves ":F2".
                                strCurlyContents = strCurlyContents.Remove(0, strCurlyContents[i] == ':' ? i : i + 1);
                                break;
                            }
                        }
                    }

                    // handle format specifier:
                    bool isUnreadablePart = false;
                    // The specifier parse is a small state machine. state0 reads the alignment
                    // sign and digits until the first other character, state2 is switched on just
                    // after a colon to read the type letter, and state1 then collects the
                    // precision digits.
                    bool state0 = true;
                    string strAlignment = "";
                    bool state2 = false;
                    // Without a type letter the placeholder becomes a Java %s conversion; "{0}"
                    // ends as "%1$s".
                    char cTypeSpecifier = 's';
                    bool state1 = false;
                    string strPrecision = "";
                    bool isNegative = false;

                    // populate the Java arguments:
                    for (int i = 0; i < strCurlyContents.Length; i++)
                    {
                        if (!Char.IsWhiteSpace(strCurlyContents[i]))
                        {
                            if (state0)
                            {
                                // A '-' in the alignment, as in "-8", marks left alignment. Java
                                // writes this as a '-' flag in front of an unsigned width.
                                if (strCurlyContents[i] == '-')
                                    isNegative = true;
                                else if (Char.IsDigit(strCurlyContents[i]))
                                    strAlignment += strCurlyContents[i];
                                else
                                    state0 = false;
                            }
                            else if (state1)
                            {
                                // The first character that is not a digit ends the precision.
                                if (Char.IsDigit(strCurlyContents[i]))
                                    strPrecision += strCurlyContents[i];
                                else
                                    state1 = false;
                            }
                            else if (state2)
                            {
                                // A custom format made only of zeros becomes a zero-padded
                                // integer, while a lone "0" is reported as not converted and the
                                // placeholder is left as written.
                                if (strCurlyContents[i] == '0')
                                {
                                    if (StringHelper.AreEqual(strCurlyContents.Substring(i), "0"))
                                    {
                                        isUnreadablePart = true;
                                        break;
                                    }
                                    else
                                    {
                                        // For ":000" the zero is at position 1, so nCharCount is
                                        // 3. The alignment "0" set here is turned into the
                                        // zero-pad flag further down.
                                        int nCharCount = strCurlyContents.Length - i;
                                        cTypeSpecifier = 'd';
                                        strAlignment = "0";
                                        strPrecision = nCharCount.ToString();
                                        break;
                                    }
                                }

                                // State2 is left before the switch, so only the first character
                                // after the colon is read as the type letter; the digits after it
                                // go to state1 as the precision.
                                state2 = false;
                                state1 = true;
                                switch (strCurlyContents[i])
                                {
                                    case 'D':
                                    case 'd':
                                        cTypeSpecifier = 'd';
                                        break;

                                    case 'E':
                                        cTypeSpecifier = 'E';
                                        break;

                                    case 'e':
                                        cTypeSpecifier = 'e';
                                        break;

                                    case 'F':
                                    case 'f':
                                        cTypeSpecifier = 'f';
                                        break;

                                    // 'g' and 'G' map to Java's %s and %S, so general numeric
                                    // formatting becomes plain string output, upper-cased for 'G'.
                                    case 'g':
                                        cTypeSpecifier = 's';
                                        break;

                                    case 'G':
                                        cTypeSpecifier = 'S';
                                        break;

                                    case 'X':
                                        cTypeSpecifier = 'X';
                                        break;

                                    case 'x':
                                        cTypeSpecifier = 'x';
                                        break;

                                    // Any other letter, such as C#'s 'N' or 'P', has no mapping
                                    // here and marks the placeholder as not convertible.
                                    default:
                                        isUnreadablePart = true;
                                        break;
                                }

                                if (isUnreadablePart)
                                    break;
                            }

                            // This runs for every non-whitespace character after the state
                            // branches, so the colon that ends the alignment switches on the
                            // type-letter state for the next character.
                            if (strCurlyContents[i] == ':')
                                state2 = true;
                        }
                    }

                    // convert:
                    if (isUnreadablePart)
                        ConversionNotes.Add(Resources.FormatSpecifierIsNotConverted, strCurlyContents);
                    else
                    {
                        // A zero alignment with an integer or hex type is the zero-pad case:
                        // ":000" ends with alignment "03" and no precision, giving "%1$03d". With
                        // no precision, the lone "0" is dropped.
                        if ((cTypeSpecifier == 'd' || cTypeSpecifier == 'x' || cTypeSpecifier == 'X') && strAlignment == "0")
                        {
                            if (strPrecision.Length > 0)
                            {
                                strAlignment = "0" + strPrecision;
                                strPrecision = "";
                            }
                            else strAlignment = "";
                        }

                        // Worked example "{0,-8:F2}": nIndex 0, isNegative true, alignment "8",
                        // type 'f', precision "2", which gives "%1$-8.2f". The whole placeholder
                        // from '{' to '}' is then replaced by it.
                        string strFormat = DetermineStringFormat(nIndex, strAlignment, cTypeSpecifier, strPrecision, isNegative);

                        // replace in the string:
                        StringHelper.ReplaceAt(ref str, ndxCurly, 1 + ndxCurlyCloseBrace - ndxCurly, strFormat);
                    }
                }
            }

            // unescape doubled closing braces:
            str = str.Replace("}}", "}");

            // The result is requoted whether or not the input was quoted. Doubled "}}" were
            // reduced just above, since a brace is a plain character in a Java format string.
            return "\"" + str + "\"";
        }

        /// <summary>
        /// Determines the Java format for a string using parameters determined from the C# format.
        /// </summary>
        /// <param name="index">The zero-based argument index, or -1 if there is none.</param>
        /// <param name="alignment">The field width.</param>
        /// <param name="typeSpecifier">A character indicating a format.</param>
        /// <param name="precision">The precision of the format.</param>
        /// <param name="leftAlign">A flag indicating whether to left-align.</param>
        /// <returns>The string with formatting according to the provided parameters.</returns>
        private static string DetermineStringFormat(int index, string alignment, char typeSpecifier, string precision, bool leftAlign)
        {
            // The parts are appended in the order Java's format syntax expects: argument index,
            // flag, width, precision, conversion.
            string strFormat = "%";
            if (index > -1)
            {
                // Java argument indexes start at 1, so C# index 0 becomes "1$". With index -1, no
                // index is written and the specifier takes the next argument in order.
                int nIndexPlus1 = index + 1;
                strFormat += nIndexPlus1 + "$";
            }
            // leftAlign comes from a '-' in the C# alignment.
            if (leftAlign) // left align
                strFormat += "-";
            strFormat += alignment;
            // An empty precision adds nothing, so width and conversion sit together, as in
            // "%1$-8s".
            if (precision.Length > 0)
            {
                strFormat += "." + precision;
            }
            strFormat += typeSpecifier;

            return strFormat;
        }

        /// <summary>
        /// Strips the Nullable wrapper, so "Nullable&lt;int&gt; x;" becomes "int x;" and the bare
        /// type name is left.
        /// </summary>
        internal static void CsharpNullable(ref string line)
        {
            // remove explicit namespaces:
            StringHelper.ReplaceWholeWord(ref line, "System.Nullable<", "Nullable<", true, false, true);

            // remove angle brackets of Nullable<> (e.g., "Nullable<int> x;"):
            int ndx = -1;
            // Each pass finds the next "Nullable<" starting one past the previous match, after any
            // "System." qualifier has already been removed above.
            while ((ndx = StringHelper.IndexOfWholeWord(line, "Nullable<", ndx + 1, false, true)) > -1)
            {
                int ndxAngleBracket = BasicStringHelper.IndexOfChar(line, '<', ndx);
                int ndxClosingGreaterThan = DelimiterHelper.FindClosingAngleBracket(line, ndxAngleBracket);
                // The closing '>' is removed before the nine-character prefix, because removing
                // the prefix first would shift the '>' nine places to the left.
                line = line.Remove(ndxClosingGreaterThan, 1);
                line = line.Remove(ndx, "Nullable<".Length);
            }
        }

        /// <summary>
        /// Maps C# char helpers to Java's Character class and rewrites ConvertToUtf32 calls into
        /// codePointAt calls.
        /// </summary>
        private static void CharStatements(ref string line)
        {
            // System.Char and Char are turned into char first, so the char.X patterns below also
            // catch calls written as Char.X or System.Char.X.
            StringHelper.ReplaceWholeWord(ref line, "System.Char", "char", true, false, true);
            StringHelper.ReplaceWholeWord(ref line, "Char", "char", true, false, true);
            // IsControl maps to Character.isISOControl, the Java method that tests for control
            // characters.
            StringHelper.ReplaceWholeWord(ref line, "char.IsControl", "Character.isISOControl", true, false, true);
            StringHelper.ReplaceWholeWord(ref line, "char.IsDigit", "Character.isDigit", true, false, true);
            StringHelper.ReplaceWholeWord(ref line, "char.IsLetter", "Character.isLetter", true, false, true);
            StringHelper.ReplaceWholeWord(ref line, "char.IsLetterOrDigit", "Character.isLetterOrDigit", true, false, true);
            StringHelper.ReplaceWholeWord(ref line, "char.IsLower", "Character.isLowerCase", true, false, true);
            StringHelper.ReplaceWholeWord(ref line, "char.IsUpper", "Character.isUpperCase", true, false, true);
            StringHelper.ReplaceWholeWord(ref line, "char.IsWhiteSpace", "Character.isWhitespace", true, false, true);
            StringHelper.ReplaceWholeWord(ref line, "char.ToLower", "Character.toLowerCase", true, false, true);
            StringHelper.ReplaceWholeWord(ref line, "char.ToString", "Character.toString", true, false, true);
            StringHelper.ReplaceWholeWord(ref line, "char.ToUpper", "Character.toUpperCase", true, false, true);

            // char.ConvertToUtf32(high, low) => high.codePointAt(low):
            int ndxConvertToUtf32 = -1;
            // Each search starts one past the previous match. A call whose parentheses don't
            // close, or whose arguments don't split into exactly two, is left as written.
            while ((ndxConvertToUtf32 = StringHelper.IndexOfWholeWord(line, "char.ConvertToUtf32(", ndxConvertToUtf32 + 1, false, true)) > -1)
            {
                int ndxOpenParen = BasicStringHelper.IndexOfChar(line, '(', ndxConvertToUtf32);
                int ndxCloseParen = DelimiterHelper.FindClosingDelimiter(line, ndxOpenParen, DelimiterType.Round);
                if (ndxCloseParen > -1)
                {
                    string strArgs = DelimiterHelper.GetContents(line, ndxOpenParen, ndxCloseParen).Trim();
                    string[] charArgs = StringHelper.SplitTopLevel(strArgs, ',');
                    // Example: "char.ConvertToUtf32(hi, lo)" becomes "hi.codePointAt(lo)"; the
                    // replaced span runs from the call's first character through its closing
                    // parenthesis.
                    if (charArgs.Length == 2)
                        StringHelper.ReplaceAt(ref line, ndxConvertToUtf32, 1 + ndxCloseParen - ndxConvertToUtf32, charArgs[0].Trim() + ".codePointAt(" + charArgs[1].Trim() + ")");
                }
            }
        }

        /// <summary>
        /// Converts a collection initializer.
        /// </summary>
        /// <param name="line">The statement to convert.</param>
        /// <param name="statementsArray">The statements into which additional statements are inserted.</param>
        /// <param name="ndxStatement">The index of the current statement, advanced for each inserted statement.</param>
        internal static void CollectionInitializer(ref string line, List<string> statementsArray, ref int ndxStatement)
        {
            // Each name in ElvaLin_m0 is tried in turn. The switch below compares against
            // java.util names, so the search looks for the creation expression in its Java form.
            foreach (string strCollectionName in ElvaLin_m0)
            {
                string strSearchLimiter = "new " + strCollectionName;

                int ndxSearchLimiter = -1;
                // Each "new X" occurrence is handled in place. A delimiter that doesn't close
                // makes the method return, which stops the whole method rather than only this
                // occurrence.
                while ((ndxSearchLimiter = StringHelper.IndexOfWholeWord(line, strSearchLimiter, ndxSearchLimiter + 1, false, true)) > -1)
                {
                    int ndxAfterType;
                    string strTypeArgs;
                    // With generic arguments, the text after the type starts past the matching
                    // '>', and strTypeArgs keeps what lies between the angle brackets.
                    if (StringHelper.NextNonWhitespaceChar(line, ndxSearchLimiter + strSearchLimiter.Length) == '<')
                    {
                        int ndxTypeArgOpen = BasicStringHelper.IndexOfChar(line, '<', ndxSearchLimiter);
                        int ndxTypeArgClose = DelimiterHelper.FindClosingAngleBracket(line, ndxTypeArgOpen);
                        if (ndxTypeArgClose == -1)
                            return;

                        ndxAfterType = ndxTypeArgClose + 1;

                        strTypeArgs = DelimiterHelper.GetContents(line, ndxTypeArgOpen, ndxTypeArgClose).Trim();
                    }
                    else
                    {
                        ndxAfterType = ndxSearchLimiter + strSearchLimiter.Length;
                        strTypeArgs = "";
                    }

                    // A brace body right after the type, as in "new X<T> { 1, 2 }", is given an
                    // empty argument list, so both forms are handled by the parenthesis branch
                    // below.
                    if (StringHelper.NextNonWhitespaceChar(line, ndxAfterType) == '{')
                        line = line.Insert(ndxAfterType, "()");

                    if (StringHelper.NextNonWhitespaceChar(line, ndxAfterType) == '(')
                    {
                        int ndxParenOpen = BasicStringHelper.IndexOfChar(line, '(', ndxAfterType);
                        int ndxParenClose = DelimiterHelper.FindClosingDelimiter(line, ndxParenOpen, DelimiterType.Round);
                        if (ndxParenClose == -1)
                            return;

                        string strParams = DelimiterHelper.GetContents(line, ndxParenOpen, ndxParenClose).Trim();
                        // A single argument that is itself a creation expression is wrapped: "new
                        // X<String>(new String[] { "a" })" becomes "new
                        // X<String>(java.util.Arrays.asList(new String[] { "a" }))".
                        if (BasicStringHelper.StartsWith(strParams, "new "))
                        {
                            if (StringHelper.SplitTopLevel(strParams, ',').Length == 1) // a single array or collection argument
                            {
                                // The closing ')' is inserted first, at the end of the argument,
                                // so that ndxParenOpen and ndxNew, which lie before it, stay valid
                                // for the edits that follow.
                                line = line.Insert(ndxParenClose, ")");

                                int ndxNew = BasicStringHelper.IndexOf(line, "new ", ndxParenOpen);
                                // The type after the inner "new " is replaced by its Java name
                                // when TypeHelper accepts it and the conversion is not empty;
                                // otherwise it stays as written.
                                string strCollectionRef = ExpressionParser.GetNextAccess(line.Substring(ndxNew + "new ".Length));
                                if (TypeHelper.IsConvertibleType(strCollectionRef))
                                {
                                    string strConvertedRef = TypeConverter.ConvertType(strCollectionRef);
                                    if (strConvertedRef.Length > 0)
                                    {
                                        int ndxCollectionRef = BasicStringHelper.IndexOf(line, strCollectionRef, ndxNew);
                                        StringHelper.ReplaceAt(ref line, ndxCollectionRef, strCollectionRef.Length, strConvertedRef);
                                    }
                                }

                                // The asList prefix goes in last, at the leftmost position, so no
                                // position used above has moved.
                                line = line.Insert(ndxParenOpen + 1, "java.util.Arrays.asList(");
                            }
                        }
                        else if (strParams.Length == 0) // if no params, then the constructor is initializing fully.
                        {
                            // An empty argument list followed by '{' means the brace body holds
                            // all of the elements.
                            bool isConstructorInitializingFully = StringHelper.NextNonWhitespaceChar(line, ndxParenClose + 1) == '{';
                            if (isConstructorInitializingFully)
                            {
                                int ndxCurlyOpen = BasicStringHelper.IndexOfChar(line, '{', ndxParenClose);
                                int ndxCurlyClose = DelimiterHelper.FindClosingDelimiter(line, ndxCurlyOpen, DelimiterType.Curly);
                                if (ndxCurlyClose == -1)
                                    return;

                                switch (strCollectionName)
                                {
                                    // Example with element type T: "new java.util.ArrayList<T>()
                                    // {1, 2}" becomes "new
                                    // java.util.ArrayList<T>(java.util.Arrays.asList(new J[] {1,
                                    // 2}))", where J is T converted or T as written. Without type
                                    // arguments, J is Object. The edits run from right to left:
                                    // "))" after the '}', then the old ')' is removed, then the
                                    // prefix goes in after the '('.
                                    case "java.util.ArrayList":
                                    case "java.util.List":
                                    case "java.util.HashSet":
                                    case "java.util.Collection":
                                        string javaType;
                                        if (strTypeArgs.Length <= 0)
                                            javaType = "Object";
                                        else if (TypeHelper.IsConvertibleType(strTypeArgs))
                                            javaType = TypeConverter.ConvertType(strTypeArgs);
                                        else
                                            javaType = strTypeArgs;

                                        // An empty converted type gives up on this occurrence; the
                                        // continue moves on to the next "new X" search.
                                        if (javaType.Length <= 0)
                                            continue;

                                        line = line.Insert(ndxCurlyClose + 1, "))");
                                        line = line.Remove(ndxParenClose, 1);
                                        line = line.Insert(ndxParenOpen + 1, "java.util.Arrays.asList(new " + javaType + "[]");
                                        break;

                                    // Maps become put calls, which need a variable to call them
                                    // on. The text before "new" must end with '=', and the name
                                    // before that '=' must be a qualified identifier; otherwise
                                    // the occurrence is skipped.
                                    case "java.util.Map":
                                    case "java.util.HashMap":
                                    case "java.util.Hashtable":
                                    case "java.util.TreeMap":
                                        string entries = DelimiterHelper.GetContents(line, ndxCurlyOpen, DelimiterType.Curly).Trim();
                                        // An empty brace body is also skipped.
                                        if (entries.Length <= 0 || !BasicStringHelper.EndsWithChar(line.Substring(0, ndxSearchLimiter).TrimEnd(), '='))
                                            continue;

                                        // The inserted lines use the default indent, not the
                                        // indent of the current line.
                                        string strIndent = StringHelper.DefaultIndent;
                                        int ndxEqualsSign = BasicStringHelper.LastIndexOfChar(line, '=', ndxSearchLimiter);
                                        string strVarName = ExpressionParser.GetPreviousAccess(line.Substring(0, ndxEqualsSign).TrimEnd());
                                        if (strVarName.Length == 0 || !ExpressionParser.IsQualifiedIdentifier(strVarName))
                                            continue;

                                        // Every entry must be a braced pair such as {"a", 1}; a
                                        // single entry without braces leaves the whole initializer
                                        // unconverted.
                                        string[] collectionInitializers = StringHelper.SplitTopLevel(entries, ',');
                                        bool isEntryWithoutBraces = false;

                                        foreach (string strEntry in collectionInitializers)
                                        {
                                            if (!BasicStringHelper.StartsWithChar(strEntry.TrimStart(), '{') || !BasicStringHelper.EndsWithChar(strEntry.TrimEnd(), '}'))
                                            {
                                                isEntryWithoutBraces = true;
                                                break;
                                            }
                                        }

                                        if (!isEntryWithoutBraces)
                                        {
                                            bool isPlainStatement;
                                            // A field declaration can't hold statements. A static
                                            // field gets a static initializer block that holds the
                                            // put calls. A non-static declaration with an access
                                            // modifier is left unchanged. Anything else is treated
                                            // as a local statement and followed by put calls.
                                            bool isStaticField = StringHelper.IndexOfWholeWord(line, JavaModifiers.Static, 0, false, true) > -1;

                                            if (isStaticField)
                                            {
                                                isPlainStatement = false;

                                                // ndxStatement is advanced before each insert, so
                                                // the new statements follow the current one in
                                                // order, and the caller's index ends on the last
                                                // line inserted.
                                                ndxStatement++;
                                                statementsArray.Insert(ndxStatement, strIndent + JavaModifiers.Static);

                                                ndxStatement++;
                                                statementsArray.Insert(ndxStatement, strIndent + "{");
                                            }
                                            else if (StringHelper.IndexOfWholeWord(line, JavaModifiers.Public, 0, false, true) > -1 || StringHelper.IndexOfWholeWord(line, JavaModifiers.Protected, 0, false, true) > -1 || StringHelper.IndexOfWholeWord(line, JavaModifiers.Private, 0, false, true) > -1)
                                            {
                                                isPlainStatement = false;
                                            }
                                            else
                                            {
                                                isPlainStatement = true;
                                            }

                                            if (isStaticField || isPlainStatement)
                                            {
                                                for (int i = 0; i < collectionInitializers.Length; i++)
                                                {
                                                    string strCollectionInitializer = collectionInitializers[i].Trim();
                                                    // Example: the entry {"a", 1} loses its outer braces
                                                    // and becomes m.put("a", 1); inside a static block
                                                    // it is indented by one extra unit.
                                                    strCollectionInitializer = strCollectionInitializer.Substring(1, strCollectionInitializer.Length - 2).Trim(); // remove outer curly brackets
                                                    if (isStaticField)
                                                    {
                                                        ndxStatement++;
                                                        statementsArray.Insert(ndxStatement, strIndent + Indentation.Unit + strVarName + ".put(" + strCollectionInitializer + ");");
                                                    }
                                                    else if (isPlainStatement)
                                                    {
                                                        ndxStatement++;
                                                        statementsArray.Insert(ndxStatement, strIndent + strVarName + ".put(" + strCollectionInitializer + ");");
                                                    }
                                                }

                                                if (isStaticField)
                                                {
                                                    ndxStatement++;
                                                    statementsArray.Insert(ndxStatement, strIndent + "}");
                                                }

                                                // The brace body is cut from the declaration. "new
                                                // java.util.HashMap<K, V>() {...};" leaves "() ;",
                                                // and the trailing " ;" is tightened to ";".
                                                line = line.Remove(ndxCurlyOpen, 1 + ndxCurlyClose - ndxCurlyOpen).TrimEnd();
                                                if (BasicStringHelper.EndsWith(line, " ;"))
                                                    line = line.Substring(0, line.Length - 2) + ";";
                                            }
                                        }
                                        break;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Converts casts to enum types into calls to the enum's forValue method.
        /// </summary>
        /// <param name="line">The statement to convert.</param>
        internal static void CastsToEnums(ref string line)
        {
            int ndxOpenParen = -1;
            // Each '(' that IndexOfIgnoringLiterals reports is a candidate. It counts as an enum
            // cast only when the text inside is a qualified identifier that ConversionContext
            // knows as an enum type.
            while ((ndxOpenParen = StringHelper.IndexOfIgnoringLiterals(line, "(", ndxOpenParen + 1, false, true)) > -1)
            {
                int ndxCloseParen = DelimiterHelper.FindClosingDelimiter(line, ndxOpenParen, DelimiterType.Round);
                if (ndxCloseParen > -1)
                {
                    string strEnumType = DelimiterHelper.GetContents(line, ndxOpenParen, ndxCloseParen).Trim();
                    if (ExpressionParser.IsQualifiedIdentifier(strEnumType) && ConversionContext.IsEnumType(strEnumType))
                    {
                        int ndxAfterCast = ndxCloseParen + 1;

                        // a second cast to an integral type, e.g. "(MyEnum)(int)x":
                        if (StringHelper.NextNonWhitespaceChar(line, ndxAfterCast) == '(')
                        {
                            int ndxInnerOpen = BasicStringHelper.IndexOfChar(line, '(', ndxAfterCast);
                            int ndxInnerClose = DelimiterHelper.FindClosingDelimiter(line, ndxInnerOpen, DelimiterType.Round);
                            if (ndxInnerClose > -1)
                            {
                                string strInnerType = DelimiterHelper.GetContents(line, ndxInnerOpen, ndxInnerClose).Trim();
                                // "(MyEnum)(int)x" becomes "MyEnum.forValue((int)x)", keeping the
                                // integral cast inside the call. Only int, short and long are
                                // accepted as that inner cast.
                                if (strInnerType == "int" || strInnerType == "short" || strInnerType == "long")
                                {
                                    string strCastOperand = ExpressionHelper.GetFollowingExpression(line, ndxInnerClose);
                                    if (strCastOperand.Length > 0)
                                    {
                                        int ndxCastOperand = BasicStringHelper.IndexOf(line, strCastOperand, ndxInnerClose);
                                        int ndxCastOperandEnd = ndxCastOperand + strCastOperand.Length;
                                        StringHelper.ReplaceAt(ref line, ndxOpenParen, ndxCastOperandEnd - ndxOpenParen, strEnumType + ".forValue((" + strInnerType + ")" + strCastOperand.Trim() + ")");
                                        // The search then resumes one past this '(', inside the
                                        // rewritten call.
                                        continue;
                                    }
                                }
                            }
                        }

                        string strFollowing = ExpressionHelper.GetFollowingExpression(line, ndxCloseParen);
                        string strOperand = strFollowing.Trim();
                        if (strOperand.Length > 0)
                        {
                            // An operand wrapped in parentheses, as in "(MyEnum)(a + b)", is
                            // unwrapped only when its first '(' closes at its last character.
                            if (BasicStringHelper.StartsWithChar(strOperand, '('))
                            {
                                int ndxOperandClose = DelimiterHelper.FindClosingDelimiter(strOperand, 0, DelimiterType.Round);
                                if (ndxOperandClose == strOperand.Length - 1)
                                    strOperand = strOperand.Substring(1, ndxOperandClose - 1).Trim();
                            }

                            // Only an operand that TypeHelper judges integral is rewritten, so
                            // "(MyEnum)2" becomes "MyEnum.forValue(2)"; any other operand is left
                            // as written.
                            if (TypeHelper.IsIntegralExpression(strOperand))
                            {
                                int ndxFollowingEnd = BasicStringHelper.IndexOf(line, strFollowing, ndxCloseParen) + strFollowing.Length;
                                StringHelper.ReplaceAt(ref line, ndxOpenParen, ndxFollowingEnd - ndxOpenParen, strEnumType + ".forValue(" + strOperand + ")");
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Converts casts of enum values to integral or object types into calls to getValue.
        /// </summary>
        /// <param name="line">The statement to convert.</param>
        internal static void CastsFromEnums(ref string line)
        {
            // Each cast string in _m18 is searched for in turn, and each occurrence is tested
            // first as a cast of an enum cast and then as a cast of enum values.
            for (int ndxCastType = 0; ndxCastType < _m18.Length; ndxCastType++)
            {
                string strCast = _m18[ndxCastType];
                int ndxCast = -1;
                while ((ndxCast = StringHelper.IndexOfIgnoringLiterals(line, strCast, ndxCast + 1, false, true)) > -1)
                {
                    int ndxAfterCast = ndxCast + strCast.Length;
                    char nextChar = StringHelper.NextNonWhitespaceChar(line, ndxAfterCast);

                    // a cast followed by a cast to an enum type, e.g. "(int)(MyEnum)x":
                    if (nextChar == '(')
                    {
                        int ndxOpenParen = BasicStringHelper.IndexOfChar(line, '(', ndxAfterCast);
                        bool isDoubleParen;
                        // For "(int)((MyEnum)x)" the enum cast sits inside another parenthesis, so
                        // the scan steps one position in and records this for the cleanup below.
                        if (line[ndxOpenParen + 1] == '(')
                        {
                            ndxOpenParen++;
                            isDoubleParen = true;
                        }
                        else
                        {
                            isDoubleParen = false;
                        }

                        int ndxCloseParen = DelimiterHelper.FindClosingDelimiter(line, ndxOpenParen, DelimiterType.Round);
                        if (ndxCloseParen > -1)
                        {
                            string strEnumType = DelimiterHelper.GetContents(line, ndxOpenParen, ndxCloseParen).Trim();
                            if (ExpressionParser.IsQualifiedIdentifier(strEnumType) && ConversionContext.IsEnumType(strEnumType))
                            {
                                string strOperand = ExpressionHelper.GetFollowingExpression(line, ndxCloseParen);
                                if (strOperand.Length > 0)
                                {
                                    int ndxOperand = BasicStringHelper.IndexOf(line, strOperand, ndxCloseParen);
                                    int ndxOperandEnd = ndxOperand + strOperand.Length;

                                    char previousChar;
                                    // previousChar decides whether the rewrite needs parentheses
                                    // of its own: after '=', '(', ',' or '[' it stands alone, and
                                    // anywhere else, such as after '+', it is wrapped once more. A
                                    // cast at position 0 or 1 gets '\0' and so takes the extra
                                    // parentheses.
                                    if (ndxCast - 1 > 0)
                                        previousChar = StringHelper.PreviousNonWhitespaceChar(line, ndxCast - 1);
                                    else
                                        previousChar = '\0';

                                    if (previousChar == '=' || previousChar == '(' || previousChar == ',' || previousChar == '[')
                                    {
                                        // Example: "y = (int)(MyEnum)x" gives "y =
                                        // ((MyEnum)x).getValue()" and "a + (int)(MyEnum)x" gives
                                        // "a + (((MyEnum)x).getValue())". The right side is
                                        // inserted first, so ndxOpenParen stays valid.
                                        line = line.Insert(ndxOperandEnd, ").getValue()");
                                        line = line.Insert(ndxOpenParen, "(");
                                    }
                                    else
                                    {
                                        line = line.Insert(ndxOperandEnd, ").getValue())");
                                        line = line.Insert(ndxOpenParen, "((");
                                    }

                                    // "(int)" and "(Nullable<int>)" are removed because getValue()
                                    // already yields the value; other casts stay in front of it.
                                    if (strCast == "(int)" || strCast == "(Nullable<int>)")
                                        line = line.Remove(ndxCast, strCast.Length);

                                    // The cleanup below runs only for the nested-parenthesis form,
                                    // and only when the rewrite now starts with '('.
                                    if (!isDoubleParen || StringHelper.NextNonWhitespaceChar(line, ndxCast) != '(')
                                        continue;

                                    // remove redundant outer parentheses around the whole expression:
                                    int ndxOuterOpen = BasicStringHelper.IndexOfChar(line, '(', ndxCast);
                                    int ndxOuterClose = DelimiterHelper.FindClosingDelimiter(line, ndxOuterOpen, DelimiterType.Round);
                                    // The outer pair is dropped only when it ends the line: one
                                    // character before the end for C# source, and at the very end
                                    // for VB source.
                                    if ((ConversionContext.SourceCodeType == CodeType.CSharpCode && ndxOuterClose == line.Length - 2) || (ConversionContext.SourceCodeType == CodeType.VBCode && ndxOuterClose == line.Length - 1))
                                    {
                                        line = line.Remove(ndxOuterClose, 1);
                                        line = line.Remove(ndxOuterOpen, 1);
                                    }
                                    continue;
                                }
                            }
                        }

                        // When the parenthesized text is not an enum cast, the scan falls through
                        // with ndxAfterCast just past that '(', to try enum values instead.
                        ndxAfterCast = ndxOpenParen + 1;
                    }

                    bool isConverted = false;
                    if (nextChar == '(')
                    {
                        // parenthesized enum values, possibly combined with '|':
                        int ndxOpenParen = BasicStringHelper.IndexOfChar(line, '(', ndxAfterCast - 1);
                        // "(int)(Color.Red | Color.Blue)" becomes "Color.Red.getValue() |
                        // Color.Blue.getValue()"; for casts other than "(int)" the parentheses
                        // stay. One part that is not a known enum value leaves the text unchanged.
                        string strContents = DelimiterHelper.GetContents(line, ndxOpenParen, DelimiterType.Round).Trim();
                        string[] enumValues = StringHelper.SplitTopLevel(strContents, '|');
                        string strConverted = "";
                        bool isAllEnumValues = true;
                        for (int i = 0; i < enumValues.Length; i++)
                        {
                            string strEnumValue = enumValues[i].Trim();
                            if (i > 0)
                                strConverted += " | ";

                            if (ConversionContext.IsEnumValue(strEnumValue))
                                strConverted = strConverted + strEnumValue + ".getValue()";
                            else
                            {
                                isAllEnumValues = false;
                                break;
                            }
                        }

                        if (isAllEnumValues)
                        {
                            int ndxCloseParen = DelimiterHelper.FindClosingDelimiter(line, ndxOpenParen, DelimiterType.Round);
                            if (ndxCloseParen > -1)
                            {
                                if (strCast == "(int)")
                                    StringHelper.ReplaceAt(ref line, ndxOpenParen, 1 + ndxCloseParen - ndxOpenParen, strConverted);
                                else
                                    StringHelper.ReplaceAt(ref line, ndxOpenParen + 1, ndxCloseParen - ndxOpenParen - 1, strConverted);

                                isConverted = true;
                            }
                        }
                    }
                    else
                    {
                        // "(int)Color.Red" becomes "Color.Red.getValue()"; the whole operand must
                        // be a known enum value.
                        string strOperand = ExpressionHelper.GetFollowingExpression(line, ndxAfterCast - 1).Trim();
                        if (strOperand.Length > 0 && ConversionContext.IsEnumValue(strOperand))
                        {
                            int ndxOperand = BasicStringHelper.IndexOf(line, strOperand, ndxAfterCast);
                            line = line.Insert(ndxOperand + strOperand.Length, ".getValue()");
                            isConverted = true;
                        }
                    }

                    // Only "(int)" is removed here; other casts stay in front of the converted
                    // value.
                    if (isConverted && strCast == "(int)")
                        line = line.Remove(ndxCast, strCast.Length);
                }
            }
        }

        /// <summary>
        /// Converts a parenthesized cast followed by member access, e.g. "((T)x).Member", into a constructor call of the converted type.
        /// </summary>
        /// <param name="line">The statement to convert.</param>
        internal static void ParenthesizedCastAccess(ref string line)
        {
            int ndxOpenParen = -1;
            // Each "((" that IndexOfIgnoringLiterals reports starts a candidate, and unbalanced
            // parentheses stop the method.
            while ((ndxOpenParen = StringHelper.IndexOfIgnoringLiterals(line, "((", ndxOpenParen + 1, false, true)) > -1)
            {
                int ndxCloseParen = DelimiterHelper.FindClosingDelimiter(line, ndxOpenParen, DelimiterType.Round);
                if (ndxCloseParen == -1)
                    return;

                // The outer group must be followed by member access, as in "((T)x).m()". The
                // length check keeps the lookahead inside the line.
                if (ndxCloseParen + 1 < line.Length && StringHelper.NextNonWhitespaceChar(line, ndxCloseParen + 1) == '.')
                {
                    int ndxCastOpen = ndxOpenParen + 1;
                    int ndxCastClose = DelimiterHelper.FindClosingDelimiter(line, ndxCastOpen, DelimiterType.Round);
                    if (ndxCastClose == -1)
                        return;

                    string strCastType = DelimiterHelper.GetContents(line, ndxCastOpen, ndxCastClose).Trim();
                    // Only casts to a type that TypeHelper reports as a wrapper type are
                    // rewritten, into a constructor call of the converted Java type.
                    if (TypeHelper.IsWrapperType(strCastType))
                    {
                        string strJavaType = TypeConverter.ConvertType(strCastType);
                        string strOperand = line.Substring(ndxCastClose + 1, ndxCloseParen - ndxCastClose - 1).Trim();
                        if (BasicStringHelper.StartsWithChar(strOperand, '('))
                        {
                            int ndxOperandClose = DelimiterHelper.FindClosingDelimiter(strOperand, 0, DelimiterType.Round);
                            if (ndxOperandClose == strOperand.Length - 1)
                                strOperand = strOperand.Substring(1, strOperand.Length - 2).Trim();
                        }

                        // The span from the inner '(' up to, but not including, the outer ')' is
                        // replaced, so "((T)(a + b)).m()" becomes "(new J(a + b)).m()", where J is
                        // TypeConverter's name for T; the outer parentheses stay.
                        StringHelper.ReplaceAt(ref line, ndxCastOpen, ndxCloseParen - ndxCastOpen, "new " + strJavaType + "(" + strOperand + ")");
                    }
                }
            }
        }
    }
}
