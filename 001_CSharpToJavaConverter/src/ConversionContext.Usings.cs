/// <summary>
/// The import setting the library-call conversions (_g462) read from the conversion context.
/// </summary>
internal partial class ConversionContext
{
    /// <summary>
    /// Whether the project imports System in every file without a using directive (the implicit
    /// usings of SDK projects), so that short System names such as Guid are taken as System's even
    /// where no using line names System. Off until the project conversion sets it.
    /// </summary>
    internal static bool ImplicitSystemUsing;
}
