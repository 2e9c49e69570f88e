/*
 * Holds the formatting options for converted code and applies them to the text one line at a time.
 * Each bool property reads its option through TorbeLio.GetOptionValue, using a display-name
 * constant as the key and a string default, and writes back lowercase "true" or "false". The
 * formatting methods read these properties at the moment they run. DoFormatting_Statement works on
 * a line together with its neighbours in a shared list: it joins lines, overwrites the consumed
 * ones with the text "ignore", and can step curIdx back. DoFormatting_Operators rewrites a single
 * line by adjusting keyword spacing, unary operators, bracket padding and then binary operators.
 * The two DisplayPreview methods only build sample text for a TextBox from the bools passed to
 * them.
 */
namespace CSharpToJavaConverter {
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    
    
    /// <summary>
    /// The class keeps no state of its own beyond constant keys, so every option value lives in the
    /// store reached through TorbeLio.
    /// </summary>
    internal static class Settings_ConvertedCode {
        
        /// <summary>
        /// Each constant is the key passed to both GetOptionValue and SetOptionValue for one
        /// option, so changing its text changes which stored entry the getter and setter use.
        /// </summary>
        private const string SplitLines_Statement_Name = "Place while on same line as closing brace";
        
        private const string IndentBraces_Statement_Name = "Indent Braces";
        
        private const string OpeningBraces_Statement_Name = "Opening Braces on Statement Line";
        
        private const string IncludeBraces_Statement_Name = "Include Braces on Single Statement Blocks";
        
        private const string SplitLines_CurlyBrackets_Name = "Place else and catch on same line as closing brace";
        
        private const string SpaceInParens_Statement_Name = "Pad parenthesis contents";
        
        private const string SpaceInInitializerBraces_Statement_Name = "Pad brace initializers";
        
        private const string SpaceInBrackets_Statement_Name = "Pad bracket contents";
        
        private const string UnaryOperatorSpaces_Operators_Name = "Use spaces around unary operators";
        
        private const string BinaryOperatorSpace_Operators_Name = "Use spaces around binary operators";
        
        private const string SpaceAfterPrimaryKeyword_Statement_Name = "Use spaces after control flow keywords";
        
        // Statements
        internal static bool _SplitLines_Statement {
            get {
                // Convert.ToBoolean accepts "true" or "false" in any letter case and throws a
                // FormatException for any other text, so the stored value must keep that form. The
                // default here is "true".
                return System.Convert.ToBoolean(TorbeLio.GetOptionValue(SplitLines_Statement_Name, "true"));
            }
            set {
                // bool.ToString() gives "True" or "False", and lowering it matches the spelling of
                // the defaults passed to GetOptionValue.
                TorbeLio.SetOptionValue(SplitLines_Statement_Name, value.ToString().ToLower());
            }
        }
        
        internal static bool _IndentBraces_Statement {
            get {
                // Defaults to false, so braces stay at the statement's indentation unless the
                // option is turned on.
                return System.Convert.ToBoolean(TorbeLio.GetOptionValue(IndentBraces_Statement_Name, "false"));
            }
            set {
                TorbeLio.SetOptionValue(IndentBraces_Statement_Name, value.ToString().ToLower());
            }
        }
        
        internal static bool _OpeningBraces_Statement {
            get {
                return System.Convert.ToBoolean(TorbeLio.GetOptionValue(OpeningBraces_Statement_Name, "false"));
            }
            set {
                TorbeLio.SetOptionValue(OpeningBraces_Statement_Name, value.ToString().ToLower());
            }
        }
        
        internal static bool _IncludeBraces_Statement {
            get {
                // Defaults to true; none of the formatting methods shown here reads this property.
                return System.Convert.ToBoolean(TorbeLio.GetOptionValue(IncludeBraces_Statement_Name, "true"));
            }
            set {
                TorbeLio.SetOptionValue(IncludeBraces_Statement_Name, value.ToString().ToLower());
            }
        }
        
        internal static bool _SplitLines_CurlyBrackets {
            get {
                // When true, DoFormatting_Statement joins else, catch and finally lines onto a
                // preceding closing-brace line.
                return System.Convert.ToBoolean(TorbeLio.GetOptionValue(SplitLines_CurlyBrackets_Name, "false"));
            }
            set {
                TorbeLio.SetOptionValue(SplitLines_CurlyBrackets_Name, value.ToString().ToLower());
            }
        }
        
        // Opening Braces
        internal static void PlaceOpeningBraces_DisplayPreview(bool indentBraces, bool openingBraceOnStatementLine, bool showElse, TextBox tbPreview) {
            // Builds one of four fixed samples. indentBraces pushes the braces one tab to the
            // right, and openingBraceOnStatementLine chooses between "if (test) {" and a separate
            // "{" line. With the brace on the statement line, showElse appends " else {";
            // otherwise it appends just " else". For example, false, true, true gives "if (test)
            // {", a tab-indented "...", and then "} else {".
            if (indentBraces) {
                if (openingBraceOnStatementLine) {
                    tbPreview.Text = string.Concat("if (test) {", StringHelper.Newline, "\t...", StringHelper.Newline, "\t}", (showElse ? " else {" : ""));
                }
                else {
                    tbPreview.Text = string.Concat("if (test)", StringHelper.Newline, "\t{", StringHelper.Newline, "\t...", StringHelper.Newline, "\t}", (showElse ? " else" : ""));
                }
            }
            else {
                if (openingBraceOnStatementLine) {
                    tbPreview.Text = string.Concat("if (test) {", StringHelper.Newline, "\t...", StringHelper.Newline, "}", (showElse ? " else {" : ""));
                }
                else {
                    tbPreview.Text = string.Concat("if (test)", StringHelper.Newline, "{", StringHelper.Newline, "\t...", StringHelper.Newline, "}", (showElse ? " else" : ""));
                }
            }
        }
        
        /// <summary>
        /// Aligns a brace and the line that follows an anchor line. When the current line is a lone
        /// "{", the anchor is the last uncommented line before it. When frontOnly is set and the
        /// line is not a brace, the anchor is the current line itself. Both the current line and
        /// the line at LineNavigator.NextUncommentedIdx after the anchor are given the anchor's
        /// indent. If _IndentBraces_Statement is set, they get one extra tab.
        /// </summary>
        internal static void PlaceOpeningBraces(ref string line, List<string> lines, int curIdx, bool frontOnly) {
            // A lone brace at index 0 has no earlier line to align with. The frontOnly call needs
            // no earlier line, because its anchor is the current line.
            if (((curIdx == 0) 
                        && (frontOnly == false))) {
                return;
            }
            bool curOnlyHasCurlyBrace = (line.Trim() == "{");
            if (((frontOnly == true) 
                        || curOnlyHasCurlyBrace)) {
                string leadingSpace;
                int prevIdx;
                if (curOnlyHasCurlyBrace) {
                    prevIdx = (curIdx - 1);
                    // Comment lines between the brace and its statement are skipped; -1 means no
                    // uncommented line exists above.
                    prevIdx = CurlyBracketsConverter.LastUncommentedIdx(lines, prevIdx);
                    if ((prevIdx == -1)) {
                        return;
                    }
                    // A brace after "=>" opens a lambda body, and its placement is left as it is.
                    if (StringMatching.EndsWith(lines[prevIdx].TrimEnd(), "=>")) {
                        return;
                    }
                    // Two lone braces in a row leave no statement line to take the indent from.
                    if ((lines[prevIdx].Trim() == "{")) {
                        return;
                    }
                    leadingSpace = StringHelper.GetLeadingSpace(lines[prevIdx]);
                }
                else {
                    // In frontOnly mode the current line is the statement itself, so its own
                    // indent is the reference.
                    prevIdx = curIdx;
                    leadingSpace = StringHelper.GetLeadingSpace(line);
                }
                string leadingSpace_Cur = StringHelper.GetLeadingSpace(line);
                // A result of -1 skips all adjustment, including the change to the current line.
                int prevIdx_NextUncommented = LineNavigator.NextUncommentedIdx(lines, prevIdx);
                if ((prevIdx_NextUncommented > -1)) {
                    string leadingSpace_Prev = StringHelper.GetLeadingSpace(lines[prevIdx_NextUncommented]);
                    if (_IndentBraces_Statement) {
                        // Example with a four-space anchor: a current line also at four spaces
                        // gets a tab in front of its existing spaces. A current line at eight
                        // spaces is rebuilt as four spaces, a tab and the trimmed text.
                        if ((leadingSpace_Cur.Length == leadingSpace.Length)) {
                            line = (Indentation.Tab + line);
                        }
                        else {
                            line = ((leadingSpace + Indentation.Tab) 
                                        + (line.TrimStart()));
                        }
                        if ((leadingSpace_Prev.Length == leadingSpace.Length)) {
                            lines[prevIdx_NextUncommented] = (Indentation.Tab + lines[prevIdx_NextUncommented]);
                        }
                        else {
                            lines[prevIdx_NextUncommented] = ((leadingSpace + Indentation.Tab) 
                                        + (lines[prevIdx_NextUncommented].TrimStart()));
                        }
                    }
                    else {
                        // remove unnecessary leading space
                        if ((leadingSpace_Cur.Length != leadingSpace.Length)) {
                            // Example: with an anchor of "    if (x)" and a current line of "
                            // {", the result is "    {".
                            line = ((leadingSpace) 
                                        + (line.TrimStart()));
                        }
                        if ((leadingSpace_Prev.Length != leadingSpace.Length)) {
                            lines[prevIdx_NextUncommented] = ((leadingSpace) 
                                        + (lines[prevIdx_NextUncommented].TrimStart()));
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Runs in three steps on one line. First it joins or splits "} while (...);" according to
        /// _SplitLines_Statement. Next it pulls a lone "{" on the following line up onto the
        /// statement. Last it joins a following else, catch or finally line onto a "}" line. The
        /// out flag is true only when that last join has happened. In that case curIdx has also
        /// been decremented, so the caller can process the joined line again.
        /// </summary>
        internal static void DoFormatting_Statement(ref string line, List<string> lines, ref int curIdx, out bool result_applyRelextContinue) {
            result_applyRelextContinue = false;
            // for putting: } while () on last line formatting
            if (_SplitLines_Statement) {
                // The join needs a conversion mode other than None, a line that is only "}", and a
                // next line that starts with the word while and ends with ';'. For example, "}"
                // followed by "while (x);" becomes "} while (x);".
                if (((ConversionSettings.CurrentMode != ConversionMode.None) 
                            && (((curIdx + 1) < lines.Count) 
                            && ((line.Trim() == "}") 
                            && (StringHelper.StartsWithWord(lines[(curIdx + 1)].TrimStart(), Keywords.While, false, true)
                            && StringMatching.EndsWithChar(lines[(curIdx + 1)].TrimEnd(), ';')))))) {
                    // A trailing '\r' on the next line is dropped before that line is appended.
                    line = (line 
                                + (" " + lines[(curIdx + 1)].TrimStart().TrimEnd('\r')));
                    // The consumed line is overwritten with "ignore" rather than removed, so the
                    // indices of all later lines, and the caller's curIdx, stay valid.
                    lines[(curIdx + 1)] = "ignore";
                }
            }
            else {
                // With the option off, "} while" is split back onto two lines, and the while gets
                // the same leading space as the brace line.
                StringHelper.ReplaceWithNoCase(ref line, "} " + Keywords.While, "}" + StringHelper.Newline + StringHelper.GetLeadingSpace(line) + Keywords.While, false, false, true);
            }
            // The rest of the method only places braces and joins lines after a brace, so there is
            // nothing left to do when both options are off.
            if (((_OpeningBraces_Statement == false) 
                        && (_SplitLines_CurlyBrackets == false))) {
                return;
            }
            // skip if empty, a directive, a comment or an attribute
            if (((line.Trim().Length == 0) 
                        || ((line.TrimStart()[0] == '#') 
                        || (StringMatching.StartsWith(line.TrimStart(), "//") 
                        || (line.TrimStart()[0] == '['))))) {
                return;
            }
            // For example, "if (x)" followed by "{" becomes "if (x) {", and the brace line becomes
            // "ignore". PlaceOpeningBraces runs before " {" is appended, so it adjusts indentation
            // on the bare statement text.
            if (((_OpeningBraces_Statement 
                        && ((curIdx + 1) < lines.Count)) 
                        && (lines[(curIdx + 1)].Trim() == "{"))) {
                PlaceOpeningBraces(ref line, lines, curIdx, true);
                line = (line + " {");
                lines[(curIdx + 1)] = "ignore";
            }
            if (((_SplitLines_CurlyBrackets 
                        && (line.TrimStart() == "}")) 
                        && ((curIdx + 1) < lines.Count))) {
                // The trimmed next line is compared against a fixed set of forms. "else if" is
                // matched only with a single space, while catch is accepted both as "catch (" and
                // as "catch(".
                string movedLine = lines[(curIdx + 1)].Trim();
                if (((movedLine == "else") 
                            || (StringMatching.StartsWith(movedLine, "else if") 
                            || ((movedLine == "catch") 
                            || (StringMatching.StartsWith(movedLine, "catch (") 
                            || (StringMatching.StartsWith(movedLine, "catch(") 
                            || (movedLine == "finally"))))))) {
                    string commentsBetweenCatchAndBrace;
                    // Any comment text in the moved line is split off into
                    // commentsBetweenCatchAndBrace, so it can be placed at the end of the joined
                    // line.
                    CurlyBracketsConverter.SeperateCatchOrFinalComments(ref movedLine, out commentsBetweenCatchAndBrace);
                    // The join writes to lines[curIdx], the stored text, and not to the ref
                    // parameter line.
                    lines[curIdx] = ((lines[curIdx].TrimEnd() 
                                + (" " + movedLine)));
                    lines[(curIdx + 1)] = "ignore";
                    // For example, "}", "else" and "{" become "} else {", and both consumed lines
                    // become "ignore".
                    if ((_OpeningBraces_Statement 
                                && (((curIdx + 2) < lines.Count) 
                                && (lines[(curIdx + 2)].Trim() == "{")))) {
                        lines[curIdx] = (lines[curIdx] + " {");
                        lines[(curIdx + 2)] = "ignore";
                    }
                    // The comment is appended after any " {", because putting it earlier would
                    // turn the brace into comment text.
                    if ((commentsBetweenCatchAndBrace.Length > 0)) {
                        lines[curIdx] = (lines[curIdx] + (" //" 
                                        + commentsBetweenCatchAndBrace));
                    }
                    // go back so that the joined line is formatted again
                    curIdx--;
                    // The step back together with this flag lets the caller format the joined line
                    // again, for example to pull up a brace that now follows it.
                    result_applyRelextContinue = true;
                }
            }
        }
        
        // Spaces
        internal static bool _SpaceInParens_Statement {
            get {
                // Defaults to false; when turned on, DoFormatting_Operators pads the inside of
                // round brackets.
                return System.Convert.ToBoolean(TorbeLio.GetOptionValue(SpaceInParens_Statement_Name, "false"));
            }
            set {
                TorbeLio.SetOptionValue(SpaceInParens_Statement_Name, value.ToString().ToLower());
            }
        }
        
        internal static bool _SpaceInInitializerBraces_Statement {
            get {
                // Controls padding inside curly braces on a single line; it defaults to false.
                return System.Convert.ToBoolean(TorbeLio.GetOptionValue(SpaceInInitializerBraces_Statement_Name, "false"));
            }
            set {
                TorbeLio.SetOptionValue(SpaceInInitializerBraces_Statement_Name, value.ToString().ToLower());
            }
        }
        
        internal static bool _SpaceInBrackets_Statement {
            get {
                return System.Convert.ToBoolean(TorbeLio.GetOptionValue(SpaceInBrackets_Statement_Name, "false"));
            }
            set {
                TorbeLio.SetOptionValue(SpaceInBrackets_Statement_Name, value.ToString().ToLower());
            }
        }
        
        internal static bool _UnaryOperatorSpaces_Operators {
            get {
                // Defaults to false. DoFormatting_Operators passes this value to the "!", "~",
                // "++" and "--" passes.
                return System.Convert.ToBoolean(TorbeLio.GetOptionValue(UnaryOperatorSpaces_Operators_Name, "false"));
            }
            set {
                TorbeLio.SetOptionValue(UnaryOperatorSpaces_Operators_Name, value.ToString().ToLower());
            }
        }
        
        internal static bool _BinaryOperatorSpace_Operators {
            get {
                // Defaults to true and drives every binary and compound operator pass in
                // DoFormatting_Operators.
                return System.Convert.ToBoolean(TorbeLio.GetOptionValue(BinaryOperatorSpace_Operators_Name, "true"));
            }
            set {
                TorbeLio.SetOptionValue(BinaryOperatorSpace_Operators_Name, value.ToString().ToLower());
            }
        }
        
        internal static bool _SpaceAfterPrimaryKeyword_Statement {
            get {
                // Defaults to true, so "if(" is turned into "if (" unless the option is turned
                // off.
                return System.Convert.ToBoolean(TorbeLio.GetOptionValue(SpaceAfterPrimaryKeyword_Statement_Name, "true"));
            }
            set {
                TorbeLio.SetOptionValue(SpaceAfterPrimaryKeyword_Statement_Name, value.ToString().ToLower());
            }
        }
        
        internal static void InsideParenthesisOption_DisplayPreview(bool padParentheses, bool padBraceInitializers, bool padBrackets, bool spaceAroundUnaryOperators, bool spaceAroundBinaryOperators, bool spaceAfterControlFlowKeyword, TextBox tbPreview) {
            // Each flag maps to either one space or an empty string, and the sample is built by
            // concatenating these pieces.
            string parenPadding = (padParentheses ? " " : "");
            string bracePadding = (padBraceInitializers ? " " : "");
            string bracketPadding = (padBrackets ? " " : "");
            string unaryPadding = (spaceAroundUnaryOperators ? " " : "");
            string binaryPadding = (spaceAroundBinaryOperators ? " " : "");
            string keywordSpace = (spaceAfterControlFlowKeyword ? " " : "");
            // The extra space appears only when unary spacing is on and binary spacing is off, so
            // "=" and "~" stay apart. With those settings the line reads "i= ~ i+local[0];"; with
            // both settings off it reads "i=~i+local[0];".
            tbPreview.Text = "void SomeMethod(" + parenPadding + "int param" + parenPadding + ")" + StringHelper.Newline 
                        + "{" + StringHelper.Newline 
                        + "\tint[] local" + binaryPadding + "=" + binaryPadding + "{" + bracePadding + "1, 2, 3" + bracePadding + "};" + StringHelper.Newline 
                        + "\tif" + keywordSpace + "(" + parenPadding + "test" + parenPadding + ")" + StringHelper.Newline 
                        + "\t\ti" + binaryPadding + "=" + binaryPadding + ((spaceAroundUnaryOperators && (spaceAroundBinaryOperators == false)) ? " " : "") 
                        + "~" + unaryPadding + "i" + binaryPadding + "+" + binaryPadding + "local[" + bracketPadding + "0" + bracketPadding + "];" + StringHelper.Newline 
                        + "}";
        }
        
        /// <summary>
        /// Only lines with a '(' get keyword spacing. Unary operators come next, then padding
        /// inside ( [ {, and binary and compound operators last. Every operator pass scans the
        /// whole line again, so the run cost grows with the number of operators in the list.
        /// </summary>
        internal static void DoFormatting_Operators(ref string line) {
            // skip if empty, a directive, a comment or an attribute
            if (((line.Trim().Length == 0) 
                        || ((line.TrimStart()[0] == '#') 
                        || (StringMatching.StartsWith(line.TrimStart(), "//") 
                        || (line.TrimStart()[0] == '['))))) {
                return;
            }
            // handle spaces after control flow keywords
            if ((StringMatching.IndexOfChar(line, '(') > -1)) {
                // Every output language gets if, for, while, catch and switch. The further
                // keywords depend on ConversionSettings.OutputCode, and an output kind not listed
                // gets only the common five.
                if (_SpaceAfterPrimaryKeyword_Statement) {
                    StringHelper.ReplaceKeywordWithNoCase(ref line, "if(", "if (", true, false, true);
                    StringHelper.ReplaceKeywordWithNoCase(ref line, "for(", "for (", true, false, true);
                    StringHelper.ReplaceKeywordWithNoCase(ref line, "while(", "while (", true, false, true);
                    StringHelper.ReplaceKeywordWithNoCase(ref line, "catch(", "catch (", true, false, true);
                    StringHelper.ReplaceKeywordWithNoCase(ref line, "switch(", "switch (", true, false, true);
                    if ((ConversionSettings.OutputCode == CodeKind.CSharpCode)) {
                        StringHelper.ReplaceKeywordWithNoCase(ref line, "foreach(", "foreach (", true, false, true);
                        StringHelper.ReplaceKeywordWithNoCase(ref line, "using(", "using (", true, false, true);
                        StringHelper.ReplaceKeywordWithNoCase(ref line, "lock(", "lock (", true, false, true);
                    }
                    else if ((ConversionSettings.OutputCode == CodeKind.JavaCode)) {
                        StringHelper.ReplaceKeywordWithNoCase(ref line, "try(", "try (", true, false, true);
                        StringHelper.ReplaceKeywordWithNoCase(ref line, "synchronized(", "synchronized (", true, false, true);
                    }
                    else if ((ConversionSettings.OutputCode == CodeKind.CPlusCode)) {
                        StringHelper.ReplaceKeywordWithNoCase(ref line, "for each(", "for each (", true, false, true);
                    }
                }
                else {
                    // This mirrors the branch above, but removes the space between the keyword and
                    // "(" instead of adding it.
                    StringHelper.ReplaceKeywordWithNoCase(ref line, "if (", "if(", true, false, true);
                    StringHelper.ReplaceKeywordWithNoCase(ref line, "for (", "for(", true, false, true);
                    StringHelper.ReplaceKeywordWithNoCase(ref line, "while (", "while(", true, false, true);
                    StringHelper.ReplaceKeywordWithNoCase(ref line, "catch (", "catch(", true, false, true);
                    StringHelper.ReplaceKeywordWithNoCase(ref line, "switch (", "switch(", true, false, true);
                    if ((ConversionSettings.OutputCode == CodeKind.CSharpCode)) {
                        StringHelper.ReplaceKeywordWithNoCase(ref line, "foreach (", "foreach(", true, false, true);
                        StringHelper.ReplaceKeywordWithNoCase(ref line, "using (", "using(", true, false, true);
                        StringHelper.ReplaceKeywordWithNoCase(ref line, "lock (", "lock(", true, false, true);
                    }
                    else if ((ConversionSettings.OutputCode == CodeKind.JavaCode)) {
                        StringHelper.ReplaceKeywordWithNoCase(ref line, "try (", "try(", true, false, true);
                        StringHelper.ReplaceKeywordWithNoCase(ref line, "synchronized (", "synchronized(", true, false, true);
                    }
                    else if ((ConversionSettings.OutputCode == CodeKind.CPlusCode)) {
                        StringHelper.ReplaceKeywordWithNoCase(ref line, "for each (", "for each(", true, false, true);
                    }
                }
            }
            // Holds the _UnaryOperatorSpaces_Operators value. These passes use false for
            // spacingIsSurroundingUnaryOperator, so the operand-context checks in
            // RemoveSpacesAroundUnaryOperators are skipped for them.
            bool spaceAroundBinaryOperators = _UnaryOperatorSpaces_Operators;
            RemoveSpacesAroundUnaryOperators(ref line, "!", false, spaceAroundBinaryOperators);
            RemoveSpacesAroundUnaryOperators(ref line, "~", false, spaceAroundBinaryOperators);
            RemoveSpacesAroundUnaryOperators(ref line, "++", false, spaceAroundBinaryOperators);
            RemoveSpacesAroundUnaryOperators(ref line, "--", false, spaceAroundBinaryOperators);
            // padding inside grouping punctuators
            RemovePunctuators(ref line, '(', BracketType.Round, _SpaceInParens_Statement);
            RemovePunctuators(ref line, '[', BracketType.Square, _SpaceInBrackets_Statement);
            RemovePunctuators(ref line, '{', BracketType.Curly, _SpaceInInitializerBraces_Statement);
            // Single-character operators are processed before the compound ones. Every pass skips
            // any occurrence that touches another operator character, so a compound such as "+="
            // is spaced only by its own pass.
            bool spaceAroundBinaryOperators2 = _BinaryOperatorSpace_Operators;
            RemoveSpacesAroundUnaryOperators(ref line, "*", true, spaceAroundBinaryOperators2);
            RemoveSpacesAroundUnaryOperators(ref line, "&", true, spaceAroundBinaryOperators2);
            RemoveSpacesAroundUnaryOperators(ref line, "^", true, spaceAroundBinaryOperators2);
            RemoveSpacesAroundUnaryOperators(ref line, "%", true, spaceAroundBinaryOperators2);
            RemoveSpacesAroundUnaryOperators(ref line, "+", true, spaceAroundBinaryOperators2);
            RemoveSpacesAroundUnaryOperators(ref line, "+=", true, spaceAroundBinaryOperators2);
            RemoveSpacesAroundUnaryOperators(ref line, "-", true, spaceAroundBinaryOperators2);
            RemoveSpacesAroundUnaryOperators(ref line, "-=", true, spaceAroundBinaryOperators2);
            RemoveSpacesAroundUnaryOperators(ref line, "*=", true, spaceAroundBinaryOperators2);
            RemoveSpacesAroundUnaryOperators(ref line, "/", true, spaceAroundBinaryOperators2);
            RemoveSpacesAroundUnaryOperators(ref line, "/=", true, spaceAroundBinaryOperators2);
            RemoveSpacesAroundUnaryOperators(ref line, "&&", true, spaceAroundBinaryOperators2);
            RemoveSpacesAroundUnaryOperators(ref line, "&=", true, spaceAroundBinaryOperators2);
            RemoveSpacesAroundUnaryOperators(ref line, "|", true, spaceAroundBinaryOperators2);
            RemoveSpacesAroundUnaryOperators(ref line, "||", true, spaceAroundBinaryOperators2);
            RemoveSpacesAroundUnaryOperators(ref line, "|=", true, spaceAroundBinaryOperators2);
            RemoveSpacesAroundUnaryOperators(ref line, ">", true, spaceAroundBinaryOperators2);
            RemoveSpacesAroundUnaryOperators(ref line, ">=", true, spaceAroundBinaryOperators2);
            RemoveSpacesAroundUnaryOperators(ref line, ">>", true, spaceAroundBinaryOperators2);
            RemoveSpacesAroundUnaryOperators(ref line, ">>=", true, spaceAroundBinaryOperators2);
            RemoveSpacesAroundUnaryOperators(ref line, "<", true, spaceAroundBinaryOperators2);
            RemoveSpacesAroundUnaryOperators(ref line, "<=", true, spaceAroundBinaryOperators2);
            RemoveSpacesAroundUnaryOperators(ref line, "<<", true, spaceAroundBinaryOperators2);
            RemoveSpacesAroundUnaryOperators(ref line, "<<=", true, spaceAroundBinaryOperators2);
            RemoveSpacesAroundUnaryOperators(ref line, "!=", true, spaceAroundBinaryOperators2);
            RemoveSpacesAroundUnaryOperators(ref line, "%=", true, spaceAroundBinaryOperators2);
            RemoveSpacesAroundUnaryOperators(ref line, "^=", true, spaceAroundBinaryOperators2);
            RemoveSpacesAroundUnaryOperators(ref line, "->", true, spaceAroundBinaryOperators2);
            // The "=" pass leaves "==" alone: at the first '=' the next character is '=', and at
            // the second the previous one is. That leaves "==" to its own pass on the next line.
            RemoveSpacesAroundUnaryOperators(ref line, "=", true, spaceAroundBinaryOperators2);
            RemoveSpacesAroundUnaryOperators(ref line, "==", true, spaceAroundBinaryOperators2);
        }
        
        /// <summary>
        /// Walks each unquoted puncStart and finds its partner with
        /// BracketMatcher.FindClosingBracket. The method returns as soon as a pair has no partner
        /// or holds only whitespace, so any later pairs on the line stay untouched.
        /// </summary>
        private static void RemovePunctuators(ref string line, char puncStart, BracketType enumToUse, bool putSpaceIn) {
            // adds or removes the padding inside ( [ { pairs
            if ((line.Trim().Length < 3)) {
                return;
            }
            int startIdx = -1;
            while (((startIdx = StringHelper.IndexOfNotInQuotes(line, puncStart, (startIdx + 1))) > -1)) {
                // A punctuator in the last position has no content after it, and the search simply
                // moves on.
                if ((startIdx < (line.Length - 1))) {
                    int endIdx = BracketMatcher.FindClosingBracket(line, startIdx, enumToUse);
                    if ((endIdx == -1)) {
                        return;
                    }
                    // nothing but whitespace between the punctuators
                    if ((StringHelper.NextNonSpaceIndex(line, (startIdx + 1)) == endIdx)) {
                        return;
                    }
                    // The closing side is changed first, so startIdx still points at the opening
                    // punctuator when the opening side is changed. Example: "(a)" becomes "( a )".
                    // No space is added next to a comma, so "{1, 2,}" keeps its ",}".
                    if (putSpaceIn) {
                        if (((line[(endIdx - 1)] != ' ') 
                                    && (line[(endIdx - 1)] != ','))) {
                            line = line.Insert(endIdx, " ");
                        }
                        if (((line[(startIdx + 1)] != ' ') 
                                    && (line[(startIdx + 1)] != ','))) {
                            line = line.Insert((startIdx + 1), " ");
                        }
                    }
                    else {
                        // Only one space is removed on each side, so "(  a  )" becomes "( a )" and
                        // not "(a)".
                        if ((line[(endIdx - 1)] == ' ')) {
                            line = line.Remove((endIdx - 1), 1);
                        }
                        if ((line[(startIdx + 1)] == ' ')) {
                            line = line.Remove((startIdx + 1), 1);
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Finds each unquoted occurrence of the operator text and decides whether to add or remove
        /// spaces around it. Any occurrence that forms part of a longer operator is skipped, as are
        /// generics and, for binary passes, positions where the operator acts as a sign or cast.
        /// The loop ends when no match is found or a match falls at index 0. That keeps every read
        /// of line[nextUnaryIdx - 1] in range.
        /// </summary>
        private static void RemoveSpacesAroundUnaryOperators(ref string line, string unaryOpAsString, bool spacingIsSurroundingUnaryOperator, bool spaceAroundBinaryOperators) {
            int nextUnaryIdx = -1;
            while (((nextUnaryIdx < (line.Length - 1)) 
                        && ((nextUnaryIdx = StringHelper.IndexOfNotInQuotes(line, unaryOpAsString, (nextUnaryIdx + 1), false, true)) > 0))) {
                int unaryOpLen = unaryOpAsString.Length;
                // operator at the end of the line
                if (((nextUnaryIdx + unaryOpLen) == line.Length)) {
                    return;
                }
                // part of a longer operator
                if (DetermineIfIsCharBinaryOperator(line[(nextUnaryIdx - 1)])) {
                    if ((unaryOpAsString == "=")) {
                        continue;
                    }
                    if (((unaryOpAsString == "+") 
                                && (line[(nextUnaryIdx - 1)] == '+'))) {
                        continue;
                    }
                    if (((unaryOpAsString == "-") 
                                && (line[(nextUnaryIdx - 1)] == '-'))) {
                        continue;
                    }
                    if (((unaryOpAsString == "&") 
                                && (line[(nextUnaryIdx - 1)] == '&'))) {
                        continue;
                    }
                    if (((unaryOpAsString == "|") 
                                && (line[(nextUnaryIdx - 1)] == '|'))) {
                        continue;
                    }
                    if (((unaryOpAsString == "<") 
                                && (line[(nextUnaryIdx - 1)] == '<'))) {
                        continue;
                    }
                    if ((unaryOpAsString == ">")) {
                        if ((((line[(nextUnaryIdx - 1)] == '>') 
                                    || (line[(nextUnaryIdx - 1)] == '=')) 
                                    || (line[(nextUnaryIdx - 1)] == '-'))) {
                            continue;
                        }
                    }
                }
                // If the next character is an operator character, the match may be the head of a
                // longer operator. Examples: any operator followed by '=', "=" followed by '>',
                // "-" followed by '>', and doubled characters such as "&&". For instance, the "<"
                // pass skips the "<" in "a <= b".
                if (DetermineIfIsCharBinaryOperator(line[(nextUnaryIdx + unaryOpLen)])) {
                    if ((((line[(nextUnaryIdx + unaryOpLen)] == '=') 
                                || ((unaryOpAsString == "=") 
                                && (line[(nextUnaryIdx + unaryOpLen)] == '>'))) 
                                || (((unaryOpAsString == ">>") 
                                && (line[(nextUnaryIdx + unaryOpLen)] == '>')) 
                                || ((unaryOpAsString == "-") 
                                && (line[(nextUnaryIdx + unaryOpLen)] == '>'))))) {
                        continue;
                    }
                    if (((unaryOpAsString == "+") 
                                && (line[(nextUnaryIdx + unaryOpLen)] == '+'))) {
                        continue;
                    }
                    if (((unaryOpAsString == "-") 
                                && (line[(nextUnaryIdx + unaryOpLen)] == '-'))) {
                        continue;
                    }
                    if (((unaryOpAsString == "&") 
                                && (line[(nextUnaryIdx + unaryOpLen)] == '&'))) {
                        continue;
                    }
                    if (((unaryOpAsString == "|") 
                                && (line[(nextUnaryIdx + unaryOpLen)] == '|'))) {
                        continue;
                    }
                    if (((unaryOpAsString == "<") 
                                && (line[(nextUnaryIdx + unaryOpLen)] == '<'))) {
                        continue;
                    }
                    if ((unaryOpAsString == ">")) {
                        if ((line[(nextUnaryIdx + unaryOpLen)] == '>')) {
                            continue;
                        }
                    }
                }
                // These checks apply only to binary passes. They skip positions next to brackets,
                // commas or ':', after '.', and after another operator. They also skip exponent
                // signs such as the '-' in "1e-5", whose previous character is 'e' and whose next
                // character is a digit.
                if (spacingIsSurroundingUnaryOperator) {
                    char checkChar1 = StringHelper.NextNonSpaceChar(line, (nextUnaryIdx + unaryOpLen));
                    if (((checkChar1 == ')') 
                                || ((checkChar1 == ']') 
                                || ((checkChar1 == '}') 
                                || (checkChar1 == ','))))) {
                        continue;
                    }
                    char checkChar2 = StringHelper.PreviousNonSpaceChar(line, (nextUnaryIdx - 1));
                    if (((checkChar2 == '(') 
                                || ((checkChar2 == '[') 
                                || ((checkChar2 == '{') 
                                || ((checkChar2 == ',') 
                                || (checkChar2 == ':')))))) {
                        continue;
                    }
                    if (((checkChar2 == '.') 
                                || (DetermineIfIsCharBinaryOperator(checkChar2) 
                                || (((unaryOpAsString == "-") 
                                || (unaryOpAsString == "+")) 
                                && (((checkChar2 == 'e') 
                                || (checkChar2 == 'E')) 
                                && char.IsDigit(line[(nextUnaryIdx + 1)])))))) {
                        continue;
                    }
                    // A '-' right after a numeric cast, such as "x = (int)-1", is a sign and is
                    // skipped. So is any operator at the start of the line or right after the word
                    // return, as in "return -x".
                    string textBefore = line.Substring(0, nextUnaryIdx).Trim();
                    if ((((unaryOpAsString == "-") 
                                && ((checkChar2 == ')') 
                                && (StringMatching.EndsWith(textBefore, "(byte)") 
                                || (StringMatching.EndsWith(textBefore, "(sbyte)") 
                                || (StringMatching.EndsWith(textBefore, "(int)") 
                                || (StringMatching.EndsWith(textBefore, "(uint)") 
                                || (StringMatching.EndsWith(textBefore, "(short)") 
                                || (StringMatching.EndsWith(textBefore, "(ushort)") 
                                || (StringMatching.EndsWith(textBefore, "(long)") 
                                || StringMatching.EndsWith(textBefore, "(ulong)")))))))))) 
                                || ((textBefore.Length == 0) 
                                || (KeywordHelper.LastWord(textBefore) == "return")))) {
                        continue;
                    }
                }
                // for templates
                if (((unaryOpAsString == "<") 
                            || (unaryOpAsString == "<<"))) {
                    if ((BracketMatcher.FindClosingAngleBracket(line, nextUnaryIdx) > -1)) {
                        continue;
                    }
                }
                else if (((unaryOpAsString == ">") 
                            || (unaryOpAsString == ">>"))) {
                    if ((BracketMatcher.FindOpeningBracket(line, nextUnaryIdx, BracketType.Angle) > -1)) {
                        continue;
                    }
                }
                // The space after the operator is inserted first, so nextUnaryIdx still points at
                // the operator. After the space before it is inserted, the index is moved forward
                // by one. Example: "a+b" becomes "a+ b", then "a + b".
                if (spaceAroundBinaryOperators) {
                    if ((line[(nextUnaryIdx + unaryOpLen)] != ' ')) {
                        line = line.Insert((nextUnaryIdx + unaryOpLen), " ");
                    }
                    if ((line[(nextUnaryIdx - 1)] != ' ')) {
                        line = line.Insert(nextUnaryIdx, " ");
                        nextUnaryIdx++;
                    }
                }
                else {
                    // For "++" and "--", the space after is kept when the next non-space character
                    // is an operator. For example, "i++ + j" is not collapsed to "i+++j".
                    if ((line[(nextUnaryIdx + unaryOpLen)] == ' ')) {
                        if (((unaryOpAsString == "++") 
                                    || (unaryOpAsString == "--"))) {
                            char possibleVariable = StringHelper.NextNonSpaceChar(line, (nextUnaryIdx + unaryOpLen));
                            if (DetermineIfIsCharBinaryOperator(possibleVariable)) {
                                continue;
                            }
                        }
                        line = line.Remove((nextUnaryIdx + unaryOpLen), 1);
                    }
                    // The space before is kept when the character two positions back is a comma,
                    // ';' or an operator character. It is also kept when the text before is empty,
                    // ends with the word return, or ends with "operator". Example: "x = ! y"
                    // becomes "x = !y".
                    if ((line[(nextUnaryIdx - 1)] == ' ')) {
                        if ((((nextUnaryIdx - 2) <= -1) 
                                    || ((line[(nextUnaryIdx - 2)] != ',') 
                                    && ((line[(nextUnaryIdx - 2)] != ';') 
                                    && (DetermineIfIsCharBinaryOperator(line[(nextUnaryIdx - 2)]) == false))))) {
                            string stringToCheck1 = line.Substring(0, nextUnaryIdx).Trim();
                            if (((stringToCheck1.Length > 0) 
                                        && ((KeywordHelper.LastWord(stringToCheck1) != "return") 
                                        && (StringMatching.EndsWith(stringToCheck1, "operator") == false)))) {
                                line = line.Remove((nextUnaryIdx - 1), 1);
                                nextUnaryIdx--;
                            }
                        }
                    }
                }
                // This moves past the operator; the loop's own + 1 then starts the next search
                // right after it. Example: for "&&" at index 5, the index becomes 6 and the next
                // search starts at 7.
                nextUnaryIdx += (unaryOpLen - 1);
            }
        }
        
        /// <summary>
        /// Returns true for thirteen characters, including '!' and '~' but not '.'. The same set is
        /// used to recognise the edges of longer operators and to judge the context of unary
        /// positions.
        /// </summary>
        private static bool DetermineIfIsCharBinaryOperator(char character) {
            switch (character) {
                case '!':
                case '%':
                case '&':
                case '*':
                case '+':
                case '-':
                case '/':
                case '<':
                case '=':
                case '>':
                case '^':
                case '|':
                case '~':
                    return true;
                default:
                    return false;
            }
        }
    }
}
