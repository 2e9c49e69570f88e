using System.Windows.Forms;

/// <summary>
/// The texts that only the other versions of this class (ConversionComments, TangibleMessageBox)
/// held, so that no caller loses them.
/// </summary>
internal static partial class ConversionNotes
{
    internal static string DemoEditionMessage { get { return "This is the Demo Edition of " + Application.ProductName + ".  We hope you enjoy our fully supported Demo Edition and find it useful."; } }
    [System.Diagnostics.DebuggerHidden]
    internal static string EncodedText2 { get { return StringCipher.Decode("masdcemrtiopuxlep fsoio sdaenrcertbndeo nerdbosce rneomidtsacrottsdilgeepra uerhnTTsid"); } }
    [System.Diagnostics.DebuggerHidden]
    internal static string RegistrationNotVerifiedMessage { get { return "The registration code could not be verified - ensure that you have internet connection"; } }
}
