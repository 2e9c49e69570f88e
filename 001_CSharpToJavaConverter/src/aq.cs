/// <summary>
/// The obfuscated build's application helpers: the product name (which names the settings file)
/// and the path of the running program.
/// </summary>
internal static class aq
{
    internal static string vy() => System.Windows.Forms.Application.ProductName;
    internal static string vz() => System.Windows.Forms.Application.ExecutablePath;
}
