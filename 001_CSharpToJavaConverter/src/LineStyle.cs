/// <summary>
/// How ConversionNotes writes the original line: as the statement it was, or, when the output is
/// C#, as a comment without the trailing semicolons.
/// </summary>
internal enum LineStyle : int
{
    Statements = 0,
    Comments = 1,
}
