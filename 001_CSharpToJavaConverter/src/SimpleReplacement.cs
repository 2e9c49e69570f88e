/*
 * Holds one user-defined find-and-replace rule as mutable fields set by the constructor, with
 * ref-returning aliases that read and write the same fields under other names.
 */
using System;

internal class SimpleReplacement {
    internal String FindTerm;
    internal String ReplacementTerm;
    internal bool Active;
    /// <summary>
    /// True marks a rule applied after conversion; Replacements maps true to its Post-conversion
    /// timing when loading, showing and saving rules.
    /// </summary>
    internal bool PreOrPostConversion;
    internal bool MatchCase;
    internal bool MatchWholeWord;
    internal bool IncludeComments;
    internal bool IncludeStringLiterals;
    internal bool Regex;

    internal SimpleReplacement(String findTerm, String replacementTerm, bool active, bool preOrPostConversion, bool matchCase, bool matchWholeWord, bool includeComments, bool includeStringLiterals, bool regex) {
        FindTerm = findTerm;
        ReplacementTerm = replacementTerm;
        Active = active;
        PreOrPostConversion = preOrPostConversion;
        MatchCase = matchCase;
        MatchWholeWord = matchWholeWord;
        IncludeComments = includeComments;
        IncludeStringLiterals = includeStringLiterals;
        Regex = regex;
    }

    // Other names the callers use for the fields above.
    internal ref String From => ref FindTerm;
    /// <summary>
    /// Each alias returns a reference, so assigning through it, as in To = "x", changes
    /// ReplacementTerm itself.
    /// </summary>
    internal ref String To => ref ReplacementTerm;
    internal ref bool ApplyAfterConversion => ref PreOrPostConversion;
    internal ref bool WholeWordMatchOnly => ref MatchWholeWord;
}
