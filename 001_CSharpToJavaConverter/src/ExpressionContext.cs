/*
 * Holds one expression being converted: its original and current text, two position flags, a
 * modified flag, and lists of _g609 modifiers and _g1017 members. Copy returns a snapshot with its
 * own modifiers list but the same members list.
 */
using System; using System.Collections.Generic; using System.Text; using System.Text.RegularExpressions;

/// <summary>
/// Details about a running conversion.
/// </summary>
internal class ExpressionContext
{
    internal string SourceText;             // orig string to convert
    internal string CurrentText;

    internal bool IsPrimary;
    internal bool IsInner;

    internal bool IsModified;
    internal System.Collections.Generic.List<_g609> Modifiers = new System.Collections.Generic.List<_g609>();
    internal System.Collections.Generic.List<_g1017> Members = new System.Collections.Generic.List<_g1017>();

    internal ExpressionContext(string sourceText, string currentText, bool isPrimary, bool isInner)
    {
        SourceText = sourceText;
        CurrentText = currentText;
        IsPrimary = isPrimary;
        IsInner = isInner;

        // The empty list from the field initializer is replaced by whatever the helper returns for
        // SourceText, which is passed as both arguments.
        Modifiers = Copyright_LorriVik_g700._g76(SourceText, SourceText);
    }

    private ExpressionContext()
    {}

    /// <summary>
    /// Returns a copy of this instance.
    /// </summary>
    internal ExpressionContext Copy
    {
        get
        {
            ExpressionContext argInfo = new ExpressionContext();

            // When Modifiers is null or empty, the copy keeps its own fresh empty list.
            if (Modifiers != null && Modifiers.Count > 0)
            {
                _g609[] newModifiers = new _g609[Modifiers.Count];
                Modifiers.CopyTo(newModifiers, 0);
                argInfo.Modifiers.AddRange(newModifiers);
            }

            argInfo.IsPrimary = IsPrimary;
            argInfo.SourceText = SourceText;
            argInfo.CurrentText = CurrentText;
            argInfo.IsInner = IsInner;

            argInfo.IsModified = IsModified;
            // Members is shared rather than duplicated, so adding to it through either instance
            // shows up in both.
            argInfo.Members = Members;

            return argInfo;
        }
    }
}
