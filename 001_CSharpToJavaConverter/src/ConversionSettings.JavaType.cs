/// <summary>
/// The options JavaType reads: whether native methods are collected for the type alone, stored
/// like the other options (off unless set), and the project name types are resolved in, which is
/// the namespace being converted.
/// </summary>
internal static partial class ConversionSettings
{
    private const string NativeMethodsForTypeOnlyKey = "Native Methods For Type Only";
    internal static bool NativeMethodsForTypeOnly { get => System.Convert.ToBoolean(TorbeLio.GetOptionValue(NativeMethodsForTypeOnlyKey, "false")); set => TorbeLio.SetOptionValue(NativeMethodsForTypeOnlyKey, value.ToString().ToLower()); }
    internal static string ProjectName => ConversionContext.CurrentNamespace;
}
