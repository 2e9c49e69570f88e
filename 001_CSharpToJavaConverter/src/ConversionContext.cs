/*
 * Carries the working state of one conversion: the source text, an owner, the current
 * HeaderParseState, the result, pending and trailing text, and three flags. Callers build it with
 * one of two constructors and can take a separate snapshot through Copy, whose fields can then
 * change without touching this instance's fields.
 */
using System.Windows.Forms;

/// <summary>
/// Details about a running conversion.
/// </summary>
internal partial class ConversionContext
{
    internal string SourceText;             // orig string to convert

    internal _g1982 Owner;
    internal HeaderParseState State;
    internal string ResultText = "";
    internal bool IsHandled;
    internal string PendingText = "";
    internal string TrailingText = "";
    internal bool IsComplete;
    internal bool IsPreserved;

    internal ConversionContext(_g1982 owner, string sourceText)
    {
        Owner = owner;
        // With no state given, parsing begins in HeaderState.
        State = HeaderParseState.HeaderState;
        SourceText = sourceText;
    }

    internal ConversionContext(_g1982 owner, HeaderParseState state, string sourceText)
    {
        Owner = owner;
        State = state;
        SourceText = sourceText;
    }

    private ConversionContext()
    {}

    /// <summary>
    /// Returns a copy of this instance.
    /// </summary>
    internal ConversionContext Copy
    {
        // Every field is carried over; strings are immutable, so the copy's text fields change on
        // their own, while Owner still refers to the same object.
        get
        {
            ConversionContext argInfo = new ConversionContext();

            argInfo.Owner = Owner;
            argInfo.State = State;
            argInfo.ResultText = ResultText;
            argInfo.IsHandled = IsHandled;
            argInfo.PendingText = PendingText;
            argInfo.TrailingText = TrailingText;
            argInfo.IsComplete = IsComplete;

            // Unchanged.
            argInfo.SourceText = SourceText;
            argInfo.IsPreserved = IsPreserved;

            return argInfo;
        }
    }
}
