/// <summary>
/// The name the custom string replacements use for the main window, the owner of their messages,
/// and for the kind of product they run in: this one is a converter.
/// </summary>
internal static partial class ConversionDialog
{
    internal enum CSharpType
    {
        Converter,
    }

    internal static frmMain Dialog => Program.MainForm;
    internal static CSharpType TypeOfCSharp => CSharpType.Converter;
}
