/*
 * Keeps the shared, ordered list of user find-and-replace rules, loading it from the key/value
 * pairs in TorbeLio.StringReplacementsList when the class is first used and writing it back after
 * a grid edit. Each stored value packs the replacement and seven flags into an '@'-separated
 * string, with any '@' in the replacement swapped for the Ampersand token. PreOrPostConversion
 * picks the timing. Find terms without a newline, either real or written as backslash-n, run line
 * by line through the PerformSimpleReplacements overloads. Those with one run over the whole text
 * in the pre- and post-conversion passes. The grid methods fix a column order that the display,
 * default and save code index by number.
 */
using System;
using System.Collections.Generic;
using LorriVik;

internal static class Replacements {
    /// <summary>
    /// Text of the Timing combo items; saving compares a cell's text with PostConversion, so these
    /// strings decide the flag.
    /// </summary>
    private const String PostConversion = "Post-conversion";
    private const String PreConversion = "Pre-conversion";
    private const String StringReplacements = "String Replacements";
    /// <summary>
    /// Stands in for '@' inside saved replacement terms, since '@' separates the fields of each
    /// stored value; loading reverses the swap.
    /// </summary>
    private const String Ampersand = "TangibleTempAmpersand";
    
    /// <summary>
    /// Rules run in list order, each on the output of the ones before it, so order matters when
    /// terms overlap.
    /// </summary>
    internal static List<SimpleReplacement> SimpleReplacementsList = new List<SimpleReplacement>();

    /// <summary>
    /// Runs once before the class is first used, so the list is filled from settings without an
    /// explicit call.
    /// </summary>
    static Replacements() {
        GetStringReplacementsList();
    }

    internal static void GetStringReplacementsList() {
        // Clearing first lets the method be called again to reload without doubling the rules.
        SimpleReplacementsList.Clear();

        foreach (KeyValuePair<String, String> kvp in TorbeLio.StringReplacementsList) {
            String FindTerm = kvp.Key;

            // A saved value holds the replacement, then active, timing, match case, whole word,
            // comments, string literals and regex flags: eight parts.
            String[] Parts = kvp.Value.Split('@');

            // Six parts pass this test but match neither branch below, so such an entry adds no
            // rule; a part other than "true" or "false" makes Convert.ToBoolean throw.
            if (Parts.Length >= 6) {
                String ReplacementTerm = Parts[0].Replace(Ampersand, "@");

                if (Parts.Length == 8) { 
                    AddToSimpleReplacementsList(new SimpleReplacement(
                        FindTerm,
                        ReplacementTerm,
                        Convert.ToBoolean(Parts[1]),
                        Convert.ToBoolean(Parts[2]),
                        Convert.ToBoolean(Parts[3]),
                        Convert.ToBoolean(Parts[4]),
                        Convert.ToBoolean(Parts[5]),
                        Convert.ToBoolean(Parts[6]),
                        Convert.ToBoolean(Parts[7])));
                }
                else if (Parts.Length == 7) { 
                    // A seven-part value has no timing flag: it becomes post-conversion and the
                    // later parts shift down by one, so Parts[2] is match case and Parts[6] is
                    // regex.
                    AddToSimpleReplacementsList(new SimpleReplacement(
                        FindTerm,
                        ReplacementTerm,
                        Convert.ToBoolean(Parts[1]),
                        true,
                        Convert.ToBoolean(Parts[2]),
                        Convert.ToBoolean(Parts[3]),
                        Convert.ToBoolean(Parts[4]),
                        Convert.ToBoolean(Parts[5]),
                        Convert.ToBoolean(Parts[6])));
                }
            }
        }
    }

    internal static void AddToSimpleReplacementsList(SimpleReplacement SimpleReplacement) {
        SimpleReplacementsList.Add(SimpleReplacement);
    }

    /// <summary>
    /// Skips lines that are empty or hold only a trailing carriage return, and writes a line back
    /// only when PerformSimpleReplacements reports a change.
    /// </summary>
    internal static void RunSimpleReplacementsForComments(List<String> comments) {
        for (int i = 0; i < comments.Count; i++) {
            String commentLine = comments[i];

            if (commentLine.TrimEnd('\r').Length > 0) {
                String tempRef_commentLine = commentLine;
                if (PerformSimpleReplacements(ref tempRef_commentLine)) {
                    comments[i] = tempRef_commentLine;
                }
            }
        }
    }

    /// <summary>
    /// Applies the pre-conversion, single-line rules to one line and reports whether it changed;
    /// strings compare by value, so a replacement that yields identical text returns false.
    /// </summary>
    internal static bool PerformSimpleReplacements(ref String inputString) {
        String oldInputString = inputString;

        for (int i = 0; i < SimpleReplacementsList.Count; i++) {
            // Only rules with PreOrPostConversion false run here; post-conversion ones run in the
            // two-argument overload.
            if (!SimpleReplacementsList[i].PreOrPostConversion) {
                // A find term typed as "a\nb" with a backslash never fires on a single line; it is
                // left to the whole-text pass.
                if (SimpleReplacementsList[i].FindTerm.IndexOf("\\n", StringComparison.Ordinal) == -1 && SimpleReplacementsList[i].FindTerm.IndexOf("\n", StringComparison.Ordinal) == -1) {
                    SimpleReplacement sr = SimpleReplacementsList[i];
                    String replacement = TreatAsRegularString(sr.ReplacementTerm);

                    if (sr.FindTerm.Length > 0 && sr.Active) {
                        // A line whose first non-blank text is the
                        // LanguageSyntax.Comment_Double_Slash marker is changed only by rules that
                        // include comments.
                        if (!inputString.TrimStart().StartsWith(LanguageSyntax.Comment_Double_Slash, StringComparison.Ordinal) || sr.IncludeComments) {
                            if (sr.Regex) {
                                try {
                                    // With MatchCase off the pattern gets IgnoreCase; the find
                                    // term is a .NET regex pattern and the translated replacement
                                    // may use its substitutions such as $1.
                                    inputString = System.Text.RegularExpressions.Regex.Replace(inputString, sr.FindTerm, replacement, (System.Text.RegularExpressions.RegexOptions) ((sr.MatchCase) ? System.Text.RegularExpressions.RegexOptions.None : System.Text.RegularExpressions.RegexOptions.IgnoreCase));
                                } catch {
                                    // A bad pattern is reported and the loop goes on with the next
                                    // rule, leaving the line as it was before this rule.
                                    System.Windows.Forms.MessageBox.Show(ConversionDialog.Dialog, "The regex expression " + sr.FindTerm + " caused an exception.", System.Windows.Forms.Application.ProductName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                                }
                            }
                            else if (sr.IncludeStringLiterals) {
                                // Non-regex rules pick the helper by IncludeStringLiterals; both
                                // get MatchWholeWord inverted and MatchCase unchanged.
                                ConversionForm.ReplaceWholeWords(ref inputString, sr.FindTerm, replacement, true, !sr.MatchWholeWord, sr.MatchCase);
                            } else {
                                ConversionForm.ReplaceAllOccurances(ref inputString, sr.FindTerm, replacement, true, !sr.MatchWholeWord, sr.MatchCase);
                            }
                        }
                    }
                }
            }
        }

        return oldInputString != inputString;
    }

    /// <summary>
    /// Hands ConversionForm.CheckForControlCodes each escape text with its control character; the
    /// whole-text passes rely on the result to find a real newline in a term typed with "\n".
    /// </summary>
    private static String TreatAsRegularString(String replacementString) {
        ConversionForm.CheckForControlCodes(ref replacementString, "\\n", "\n", true, true, true);
        ConversionForm.CheckForControlCodes(ref replacementString, "\\r", "\r", true, true, true);
        ConversionForm.CheckForControlCodes(ref replacementString, "\\t", "\t", true, true, true);

        return replacementString;
    }

    /// <summary>
    /// Runs pre-conversion rules whose translated find term contains a newline over the whole input
    /// at once.
    /// </summary>
    internal static void PerformPreConversionSimpleReplacements(ref String inputString) {
        if (SimpleReplacementsList.Count > 0) {
            // Line endings become "\n" only when at least one rule exists, so an empty list leaves
            // the input unchanged.
            inputString = inputString.Replace("\r\n", "\n");
        }

        for (int i = 0; i < SimpleReplacementsList.Count; i++) {
            SimpleReplacement sr = SimpleReplacementsList[i];

            if (!sr.PreOrPostConversion) {
                String findTerm = TreatAsRegularString(sr.FindTerm);
                String replacement = TreatAsRegularString(sr.ReplacementTerm);

                if (findTerm.IndexOf("\n", StringComparison.Ordinal) > -1) {
                    // The term gets the same treatment: typed as "\r\n", it becomes carriage
                    // return plus newline after translation, then "\n", matching the normalized
                    // input.
                    findTerm = findTerm.Replace("\r\n", "\n");

                    if (findTerm.Length > 0 && sr.Active) {
                        if (sr.Regex) {
                            try {
                                inputString = System.Text.RegularExpressions.Regex.Replace(inputString, findTerm, replacement, (System.Text.RegularExpressions.RegexOptions) ((sr.MatchCase) ? System.Text.RegularExpressions.RegexOptions.None : System.Text.RegularExpressions.RegexOptions.IgnoreCase));
                            } catch {
                                System.Windows.Forms.MessageBox.Show(ConversionDialog.Dialog, "The regex expression " + findTerm + " caused an exception.", System.Windows.Forms.Application.ProductName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                            }
                        }
                        else if (sr.IncludeStringLiterals) {
                            ConversionForm.ReplaceWholeWords(ref inputString, findTerm, replacement, true, !sr.MatchWholeWord, sr.MatchCase);
                        } else {
                            ConversionForm.ReplaceAllOccurances(ref inputString, findTerm, replacement, true, !sr.MatchWholeWord, sr.MatchCase);
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Applies the post-conversion, single-line rules to a converted line. For rules that include
    /// comments, it also applies them to the line's text before conversion, when that text is not
    /// empty.
    /// </summary>
    internal static void PerformSimpleReplacements(ref String inputString, ref String inputStringBeforeConversion) {
        for (int i = 0; i < SimpleReplacementsList.Count; i++) {
            // This if has no braces; it governs only the next if, whose block holds the whole
            // body.
            if (SimpleReplacementsList[i].PreOrPostConversion)
              if (SimpleReplacementsList[i].FindTerm.IndexOf("\\n", StringComparison.Ordinal) == -1 && SimpleReplacementsList[i].FindTerm.IndexOf("\n", StringComparison.Ordinal) == -1) {
                    SimpleReplacement sr = SimpleReplacementsList[i];
                    String replacement = TreatAsRegularString(sr.ReplacementTerm);

                    if (sr.FindTerm.Length > 0 && sr.Active) {
                        if (!inputString.TrimStart().StartsWith(LanguageSyntax.Comment_Double_Slash, StringComparison.Ordinal) || sr.IncludeComments) {
                            if (sr.Regex) {
                                try {
                                    inputString = System.Text.RegularExpressions.Regex.Replace(inputString, sr.FindTerm, replacement, (System.Text.RegularExpressions.RegexOptions) ((sr.MatchCase) ? System.Text.RegularExpressions.RegexOptions.None : System.Text.RegularExpressions.RegexOptions.IgnoreCase));
                                } catch {
                                    System.Windows.Forms.MessageBox.Show(ConversionDialog.Dialog, "The regex expression " + sr.FindTerm + " caused an exception.", System.Windows.Forms.Application.ProductName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                                }
                            }
                            else if (sr.IncludeStringLiterals) {
                                ConversionForm.ReplaceWholeWords(ref inputString, sr.FindTerm, replacement, true, !sr.MatchWholeWord, sr.MatchCase);
                            } else {
                                ConversionForm.ReplaceAllOccurances(ref inputString, sr.FindTerm, replacement, true, !sr.MatchWholeWord, sr.MatchCase);
                            }

                            // The pre-conversion text is changed only by regex or by
                            // ReplaceAllOccurances; IncludeStringLiterals plays no part here.
                            if (sr.IncludeComments && inputStringBeforeConversion.Length > 0) {
                                if (sr.Regex) {
                                    try {
                                        inputStringBeforeConversion = System.Text.RegularExpressions.Regex.Replace(inputStringBeforeConversion, sr.FindTerm, replacement, (System.Text.RegularExpressions.RegexOptions) ((sr.MatchCase) ? System.Text.RegularExpressions.RegexOptions.None : System.Text.RegularExpressions.RegexOptions.IgnoreCase));
                                    } catch {
                                        System.Windows.Forms.MessageBox.Show(ConversionDialog.Dialog, "The regex expression " + sr.FindTerm + " caused an exception.", System.Windows.Forms.Application.ProductName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                                    }
                                } else {
                                    ConversionForm.ReplaceAllOccurances(ref inputStringBeforeConversion, sr.FindTerm, replacement, true, !sr.MatchWholeWord, sr.MatchCase);
                                }
                            }
                        }
                    }
                }
        }
    }

    /// <summary>
    /// Runs post-conversion rules with a newline in the translated find term over the whole
    /// converted text.
    /// </summary>
    internal static void PerformPostConversionSimpleReplacements(ref String inputString) {
        for (int i = 0; i < SimpleReplacementsList.Count; i++) {
            SimpleReplacement sr = SimpleReplacementsList[i];

            if (sr.PreOrPostConversion) {
                String findTerm = TreatAsRegularString(sr.FindTerm);
                String replacement = TreatAsRegularString(sr.ReplacementTerm);

                // Unlike the pre-conversion pass, neither the text nor the term has "\r\n" turned
                // into "\n" first, so a term with a bare "\n" needs the text to contain that exact
                // sequence.
                if (findTerm.IndexOf("\n", StringComparison.Ordinal) > -1 && findTerm.Length > 0 && sr.Active) {
                    if (sr.Regex) {
                        try {
                            inputString = System.Text.RegularExpressions.Regex.Replace(inputString, findTerm, replacement, (System.Text.RegularExpressions.RegexOptions) ((sr.MatchCase) ? System.Text.RegularExpressions.RegexOptions.None : System.Text.RegularExpressions.RegexOptions.IgnoreCase));
                        } catch {
                            System.Windows.Forms.MessageBox.Show(ConversionDialog.Dialog, "The regex expression " + findTerm + " caused an exception.", System.Windows.Forms.Application.ProductName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                        }
                    }
                    else if (sr.IncludeStringLiterals) {
                        ConversionForm.ReplaceWholeWords(ref inputString, findTerm, replacement, true, !sr.MatchWholeWord, sr.MatchCase);
                    } else {
                        ConversionForm.ReplaceAllOccurances(ref inputString, findTerm, replacement, true, !sr.MatchWholeWord, sr.MatchCase);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Builds the columns in a fixed order: Active 0, Regex 1, Find Term 2, Replacement Term 3,
    /// Timing 4, Match Case 5, Match Whole Word 6, Include Comments 7, Include String Literals 8.
    /// Every index-based cell access in this class relies on it.
    /// </summary>
    internal static void CreateStringReplacementsList(System.Windows.Forms.DataGridView Grid) {
        Grid.AllowUserToAddRows = false;
        Grid.AllowUserToDeleteRows = false;
        Grid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
        Grid.MultiSelect = false;
        Grid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.EnableResizing;
        Grid.ColumnHeadersDefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
        Grid.RowHeadersVisible = false;
        Grid.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnKeystroke;

        // The two kinds differ only in widths; column order is the same.
        if (ConversionDialog.TypeOfCSharp == ConversionDialog.CSharpType.Converter) {
            DataGridViewHelper.CreateCheckBoxColumn(Grid, "Active", 40);
            DataGridViewHelper.CreateCheckBoxColumn(Grid, "Regex", 40);
        } else {
            DataGridViewHelper.CreateCheckBoxColumn(Grid, "Active", 60);
            DataGridViewHelper.CreateCheckBoxColumn(Grid, "Regex", 60);
        }

        DataGridViewHelper.CreateTextColumn(Grid, "Find Term", 150, 200, true);
        DataGridViewHelper.CreateTextColumn(Grid, "Replacement Term", 150, 200, true);
        DataGridViewHelper.CreateComboBoxColumn(Grid, "Timing", 110, PostConversion, PreConversion);

        if (ConversionDialog.TypeOfCSharp == ConversionDialog.CSharpType.Converter) {
            DataGridViewHelper.CreateCheckBoxColumn(Grid, "Match Case", 70);
            DataGridViewHelper.CreateCheckBoxColumn(Grid, "Match Whole Word", 106);
            DataGridViewHelper.CreateCheckBoxColumn(Grid, "Include Comments", 105);
            DataGridViewHelper.CreateCheckBoxColumn(Grid, "Include String Literals", 115);
        } else {
            DataGridViewHelper.CreateCheckBoxColumn(Grid, "Match Case", 90);
            DataGridViewHelper.CreateCheckBoxColumn(Grid, "Match Whole Word", 130);
            DataGridViewHelper.CreateCheckBoxColumn(Grid, "Include Comments", 130);
            DataGridViewHelper.CreateCheckBoxColumn(Grid, "Include String Literals", 140);
        }

        for (int i = 0; i < Grid.Columns.Count; i++) {
            // A saved width is keyed by the section name plus the header text, as in "String
            // ReplacementsActive"; the default "0" keeps the width set above.
            int width = StringUtility.ParseInt(TorbeLio.GetUserValue(StringReplacements + Grid.Columns[i].HeaderText, "0"));

            if (width > 0) {
                Grid.Columns[i].Width = width;
            }
        }
    }

    /// <summary>
    /// Adds one row per rule, so row i shows rule i; this assumes the grid has no rows beforehand.
    /// </summary>
    internal static void DisplayReplacementTermsInGrid(System.Windows.Forms.DataGridView Grid) {
        List<SimpleReplacement> SimpleReplacements = SimpleReplacementsList;

        for (int i = 0; i < SimpleReplacements.Count; i++) {
            Grid.Rows.Add();

            Grid[2, i].Value = SimpleReplacements[i].FindTerm;
            Grid[3, i].Value = SimpleReplacements[i].ReplacementTerm;
            Grid[4, i].Value = (SimpleReplacements[i].PreOrPostConversion) ? PostConversion : PreConversion;
            Grid[0, i].Value = SimpleReplacements[i].Active;
            Grid[1, i].Value = SimpleReplacements[i].Regex;
            Grid[5, i].Value = SimpleReplacements[i].MatchCase;
            Grid[6, i].Value = SimpleReplacements[i].MatchWholeWord;
            Grid[7, i].Value = SimpleReplacements[i].IncludeComments;
            Grid[8, i].Value = SimpleReplacements[i].IncludeStringLiterals;
        }

        // With no rules the grid still gets one row with default flags for the user to fill in.
        if (Grid.Rows.Count == 0) {
            Grid.Rows.Add(1);
            SetDefaultRowValues(Grid, 0);
        }
    }

    /// <summary>
    /// Fills every check box and the Timing cell, leaving both term cells empty; saving unboxes
    /// those cells as bools and reads Timing as text, so any row with a find term needs them set.
    /// </summary>
    internal static void SetDefaultRowValues(System.Windows.Forms.DataGridView Grid, int row) {
        Grid[0, row].Value = true;
        Grid[1, row].Value = false;
        Grid[4, row].Value = PostConversion;
        Grid[5, row].Value = false;
        Grid[6, row].Value = false;
        Grid[7, row].Value = false;
        Grid[8, row].Value = false;
    }

    internal static void SaveColumnWidthValues(System.Windows.Forms.DataGridView Grid) {
        for (int i = 0; i < Grid.Columns.Count; i++) {
            int width = Grid.Columns[i].Width;

            // Widths of 20 or less are not stored, so a collapsed column does not overwrite a
            // saved width.
            if (width > 20) {
                TorbeLio.SetUserValue(StringReplacements + Grid.Columns[i].HeaderText, width.ToString());
            }
        }
    }

    /// <summary>
    /// Validates every regex row, then replaces the in-memory and stored rule lists with the grid's
    /// rows; if a pattern fails it returns false.
    /// </summary>
    internal static bool CheckRegexValidityAndSaveReplacementTermsList(System.Windows.Forms.DataGridView Grid) {
        for (int i = 0; i < Grid.Rows.Count; i++) {
            Object findTermValue = Grid[2, i].Value;

            if (findTermValue != null && findTermValue.ToString().Length > 0) {
                bool RegexValue = (Boolean) Grid[1, i].Value;

                if (RegexValue) {
                    Object replacementValue = Grid[3, i].Value;

                    if (replacementValue == null) {
                        replacementValue = "";
                    }

                    bool MatchCaseValue = (Boolean) Grid[5, i].Value;

                    try {
                        // A trial Replace on a short sample makes Regex parse the pattern, which
                        // is where an invalid one throws.
                        String InputString = "abc";
                        InputString = System.Text.RegularExpressions.Regex.Replace(InputString, findTermValue.ToString(), replacementValue.ToString(), (System.Text.RegularExpressions.RegexOptions) ((MatchCaseValue) ? System.Text.RegularExpressions.RegexOptions.None : System.Text.RegularExpressions.RegexOptions.IgnoreCase));
                    } catch {
                        System.Windows.Forms.MessageBox.Show("The regex expression " + findTermValue.ToString() + " caused an exception when tested.", System.Windows.Forms.Application.ProductName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                        return false;
                    }
                }
            }
        }

        // Reached only after every regex row passed, so a failed check leaves both lists as they
        // were.
        SimpleReplacementsList.Clear();

        for (int i = 0; i < Grid.Rows.Count; i++) {
            Object findTermValue = Grid[2, i].Value;

            // Rows with an empty find term are dropped, including an untouched default row.
            if (findTermValue != null && findTermValue.ToString().Length > 0) {
                Object replacementValue = Grid[3, i].Value;

                if (replacementValue == null) {
                    replacementValue = "";
                }

                bool ActiveValue = (Boolean) Grid[0, i].Value;
                // Any Timing text other than PostConversion counts as pre-conversion.
                bool PostConversionValue = Grid[4, i].Value.ToString() == PostConversion;
                bool MatchCaseValue = (Boolean) Grid[5, i].Value;
                bool RegexValue = (Boolean) Grid[1, i].Value;
                bool MatchWholeWordValue = (Boolean) Grid[6, i].Value;
                bool IncludeCommentsValue = (Boolean) Grid[7, i].Value;
                bool IncludeStringLiteralsValue = (Boolean) Grid[8, i].Value;

                AddToSimpleReplacementsList(new SimpleReplacement(findTermValue.ToString(),
                    replacementValue.ToString(), ActiveValue, PostConversionValue,
                    MatchCaseValue, MatchWholeWordValue, IncludeCommentsValue, IncludeStringLiteralsValue,
                    RegexValue));
            }
        }
            
        TorbeLio.StringReplacementsList.Clear();

        for (int i = 0; i < SimpleReplacementsList.Count; i++) {
            // Writes the eight-part layout GetStringReplacementsList reads back. ToLower gives
            // "true" or "false", and '@' in the replacement becomes the Ampersand token so it
            // cannot split the value. The find term is the key and is not escaped.
            String settingsValue = SimpleReplacementsList[i].ReplacementTerm.Replace("@", Ampersand) + "@" + 
            SimpleReplacementsList[i].Active.ToString().ToLower() + "@" + 
            SimpleReplacementsList[i].PreOrPostConversion.ToString().ToLower() + "@" + 
            SimpleReplacementsList[i].MatchCase.ToString().ToLower() + "@" + 
            SimpleReplacementsList[i].MatchWholeWord.ToString().ToLower() + "@" + 
            SimpleReplacementsList[i].IncludeComments.ToString().ToLower() + "@" + 
            SimpleReplacementsList[i].IncludeStringLiterals.ToString().ToLower() + "@" + 
            SimpleReplacementsList[i].Regex.ToString().ToLower();

            TorbeLio.StringReplacementsList.Add(new KeyValuePair<String, String>(SimpleReplacementsList[i].FindTerm, settingsValue));
        }

        return true;
    }
}
